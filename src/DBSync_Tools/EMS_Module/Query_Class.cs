/*
 * Maps a task or table name to the SQL text that applies it, mostly CREATE TABLE statements whose
 * column lists come from structure strings in other libraries. Each method switches on the name
 * and returns an empty string for names it does not know, so callers must treat an empty string as
 * nothing to run. GetQuery_CreateTables uses the global ProjectID as a second key to choose which
 * project's list to search. GetQuery_CreateControl chooses between the two system-control tables.
 */
namespace SolvoRio.DBSync_Tools.EMS_Module
{
    public class Query_Class
    {
        /// <summary>
        /// Returns one fixed statement per task; "CREATE_PKFA_LicNo" and unknown names both give an
        /// empty string. The Event_Key statement adds a nullable nchar(35) column, and SQL Server
        /// rejects it when that column already exists, so callers need to check for the column
        /// before running it.
        /// </summary>
        public string Get_Query(string sTask_Name)
        {
            string sqlstr = "";
            switch (sTask_Name)
            {
                case "Job_FollowUp_Event_Key":
                    sqlstr = "Alter Table Job_FollowUp Add Event_Key nchar(35) null ";
                    break;
                case "CREATE_PKFA_LicNo":
                    break;

                case "CREATE_ZBC_RespCode":
                    // Concatenates to "CREATE TABLE ZBC_RespCode ( [Code] [nchar](3) NULL,
                    // [Description] [nchar](45) NULL )".
                    sqlstr = "CREATE TABLE ZBC_RespCode ";
                    sqlstr = sqlstr + "( ";
                    sqlstr = sqlstr + "[Code] [nchar](3) NULL, ";
                    sqlstr = sqlstr + "[Description] [nchar](45) NULL ";
                    sqlstr = sqlstr + ")";

                    break;
            }
            return sqlstr;
        }

        #region TableCenter
        public string GetQuery_CreateTables(string _TableName)
        {
            string _SQL = "";

            // Only two project IDs are handled; any other ProjectID yields an empty string for
            // every table name.
            switch (SolvoRio.RA_Global.SystemValue.ProjectID)
            {
                case "uCustoms_SA":
                    _SQL = GetQuery_CreateTable_EMSSA(_TableName);
                    // For uCustoms_SA the SA list is searched first and the uCustoms list only
                    // when the name is not found there. So "StorageLocation" resolves through the
                    // fallback, while "STACode" never reaches it.
                    if (string.IsNullOrEmpty(_SQL))
                    {
                        _SQL = CreateQuery_uCustoms(_TableName);
                    }
                    break;
                case "uCustomsFF":
                    _SQL = GetQuery_CreateTable_EMSFF(_TableName);
                    break;
            }
            return _SQL;
        }

        /// <summary>
        /// Two styles coexist here. Some cases write the table name after CREATE TABLE and append
        /// only the column part. Others append a structure string straight after "CREATE TABLE ",
        /// and that string must then begin with the table name for the statement to be valid.
        /// </summary>
        public string GetQuery_CreateTable_EMSFF(string _TableName)
        {
            string _SQL = "";
            switch (_TableName)
            {
                case "XMLFile_Queue":
                    _SQL = "CREATE TABLE XMLFile_Queue" + ZenneVex.EMS_DBTables.Table_Structure.SA_XMLQueue;
                    break;

                case "HseTradeDoc_RespTrx":
                    _SQL = "CREATE TABLE HseTradeDoc_RespTrx" + TalviVan.uCustomsFF.SQL_Struct.Hse_RespTrx;
                    break;

                case "HseTradeDoc_RespHeader":
                    _SQL = "CREATE TABLE HseTradeDoc_RespHeader" + TalviVan.uCustomsFF.SQL_Struct.Hse_RespHeader;
                    break;


                case "Cancel_TradeDoc_Extra":
                    _SQL = "CREATE TABLE Cancel_TradeDoc_Extra" + TalviVan.uCustomsFF.SQL_Struct.Cancel_HseDoc_Extra;
                    break;

                case "HseDoc_Correction":
                    _SQL = "CREATE TABLE HseDoc_Correction" + TalviVan.uCustomsFF.SQL_Struct.HouseDoc_Correction;
                    break;

                case "CountryLocation":
                    _SQL = "CREATE TABLE CountryLocation" + TalviVan.uCustomsFF.SQL_Struct.Country_Location;
                    break;

                case "HseShare_SendLog":
                    _SQL = "CREATE TABLE HseShare_SendLog" + CALVIVIO.SyncSQL_House.Table_Struct.HseShare_SendLog;
                    break;


                // The case key is not written into the SQL here; the created table takes whatever
                // name the NOC_CT string starts with, as in the cases below.
                case "NOC_CT":
                    _SQL = "CREATE TABLE " + CALVIVIO.SyncSQL_House.Table_Struct.NOC_CT;
                    break;

                case "NOC_Apply":
                    _SQL = "CREATE TABLE " + CALVIVIO.SyncSQL_House.Table_Struct.NOC_Apply;
                    break;

                case "Amend_HouseDoc":
                    _SQL = "CREATE TABLE " + TalviVan.EMS_House.SQL_Struct.AmendHse_Header;
                    break;

                case "AmendExt_HouseDoc":
                    _SQL = "CREATE TABLE " + TalviVan.EMS_House.SQL_Struct.AmendHse_Extra;
                    break;
            }
            return _SQL;
        }

        /// <summary>
        /// Holds the tables shared by uCustoms projects; GetQuery_CreateTables reaches it only as
        /// the fallback for uCustoms_SA.
        /// </summary>
        public string CreateQuery_uCustoms(string _TableName)
        {
            string _SQL = "";
            switch (_TableName)
            {
                case "StorageLocation":
                    _SQL = "CREATE TABLE " + CALVIVIO.SyncTable.uCustoms.TableCenter.StorageLocation;
                    break;
            }
            return _SQL;
        }

        /// <summary>
        /// The case key and the structure name do not always match: "Table3Code" uses
        /// My_PortOperator and "TradeDoc_Response" uses TradeDoc_RespHeader. From ShippingAgent on,
        /// the created name comes from the structure string rather than the key.
        /// </summary>
        public string GetQuery_CreateTable_EMSSA(string _TableName)
        {
            string _SQL = "";
            switch (_TableName)
            {
                case "Table3Code":
                    _SQL = "CREATE TABLE Table3Code" + ZenneVex.EMS_DBTables.Table_Structure.My_PortOperator;
                    break;
                case "STACode":
                    _SQL = "CREATE TABLE STACode" + ZenneVex.EMS_DBTables.Table_Structure.STA_Code;
                    break;
                case "CELC_TableForm":
                    _SQL = "CREATE TABLE CELC_TableForm" + ZenneVex.EMS_DBTables.Table_Structure.CELC_TableForm;
                    break;
                case "Port_TableID":
                    _SQL = "CREATE TABLE Port_TableID" + ZenneVex.EMS_DBTables.Table_Structure.Port_TableID;
                    break;
                case "MFT_NOCHeader":
                    _SQL = "CREATE TABLE MFT_NOCHeader" + ZenneVex.EMS_DBTables.Table_Structure.NOCSubmit_Header;
                    break;
                case "MFT_NOCAgentBL":
                    _SQL = "CREATE TABLE MFT_NOCAgentBL" + ZenneVex.EMS_DBTables.Table_Structure.NOCSubmit_AgentBL;
                    break;
                case "MFTAmend_Header":
                    _SQL = "CREATE TABLE MFTAmend_Header" + ZenneVex.EMS_DBTables.Table_Structure.MFTAmend_Header;
                    break;
                case "Journey_PortOpr":
                    _SQL = "CREATE TABLE Journey_PortOpr" + ZenneVex.EMS_DBTables.Table_Structure.Journey_PortOpr;
                    break;
                case "NilCargo_JourneySCN":
                    _SQL = "CREATE TABLE NilCargo_JourneySCN" + ZenneVex.EMS_DBTables.Table_Structure.NilCargo_JourneySCN;
                    break;
                case "NilCargo_Resp":
                    _SQL = "CREATE TABLE NilCargo_Resp" + ZenneVex.EMS_DBTables.Table_Structure.NilCargo_Resp;
                    break;
                case "TradeDoc_Response":
                    _SQL = "CREATE TABLE TradeDoc_Response" + ZenneVex.EMS_DBTables.Table_Structure.TradeDoc_RespHeader;
                    break;
                case "TradeDoc_RespTrx":
                    _SQL = "CREATE TABLE TradeDoc_RespTrx" + ZenneVex.EMS_DBTables.Table_Structure.TradeDoc_RespTrx;
                    break;
                case "MFT_ControlSCN":
                    _SQL = "CREATE TABLE MFT_ControlSCN" + ZenneVex.EMS_DBTables.Table_Structure.MFT_ControlSCN;
                    break;
                case "Share_RespStatus":
                    _SQL = "CREATE TABLE Share_RespStatus" + ZenneVex.EMS_DBTables.Table_Structure.Share_RespStatus;
                    break;
                case "ShippingAgent":
                    _SQL = "CREATE TABLE " + CALVIVIO.SyncTable.TableCenter.TableStruct.ShippingAgent;
                    break;

                case "VESSEL_Details":
                    _SQL = "CREATE TABLE " + CALVIVIO.SyncTable.TableCenter.TableStruct.VslProfile;
                    break;

                case "VesselID":
                    _SQL = "CREATE TABLE " + CALVIVIO.SyncTable.TableCenter.TableStruct.VesselID;
                    break;

                case "uVesselID":
                    _SQL = "CREATE TABLE " + CALVIVIO.SyncTable.TableCenter.TableStruct.uVesselID;
                    break;

                case "SCN_Journey":
                    _SQL = "CREATE TABLE " + CALVIVIO.SyncTable.TableCenter.TableStruct.SCN_Journey;
                    break;

                case "STATION":
                    _SQL = "CREATE TABLE " + CALVIVIO.SyncTable.TableCenter.TableStruct.C_Station;
                    break;

                case "Vessel_Agents":
                    _SQL = "CREATE TABLE " + CALVIVIO.SyncTable.TableCenter.TableStruct.Vessel_Agents;
                    break;

                case "uCustomsTableID":
                    _SQL = "CREATE TABLE " + CALVIVIO.SyncTable.TableCenter.TableStruct.uCustomsTableID;
                    break;
                case "UOMUnit":
                    _SQL = "CREATE TABLE " + CALVIVIO.SyncTable.TableCenter.TableStruct.UOM_Unit;
                    break;
            }
            return _SQL;
        }

        public string GetQuery_CreateIndex(string _TableName)
        {
            string _SQL = "";
            switch (_TableName)
            {
  
            }
            return _SQL;
        }
        #endregion

        #region SystemControl
        /// <summary>
        /// Only an exact match with License_Profile builds the license table. Any other name,
        /// including one that names neither table, builds the company profile table, so the result
        /// always starts with "CREATE TABLE ".
        /// </summary>
        public string GetQuery_CreateControl(string _TableName)
        {
            string _SQL = "";
            if (_TableName == SolvoRio.Library_Resources.RA_LicensInfo.License_Profile)
            {
                _SQL = "CREATE TABLE " + SolvoRio.Library_Resources.RA_LicensInfo.License_Profile + CALVIVIO.SyncTable.SystemControl.SQL_Struct.RA_License;
            }
            else
            {
                _SQL = "CREATE TABLE " + SolvoRio.Library_Resources.RA_LicensInfo.Company_Profile + CALVIVIO.SyncTable.SystemControl.SQL_Struct.RA_Profile;
            }
            return _SQL;
        }

        #endregion
    }
}
