/*
 * Brings two databases up to the schema this program expects, from a dialog that logs each step
 * with a timestamp. A Yes to the backup prompt runs Begin_Syncronization. It opens the work
 * connection, creates missing tables and applies the column patches picked by
 * RA_Global.SystemValue.ProjectID. It then opens the table-center connection and does the same
 * there, and finally writes the DLL version into the profile table. Each table and column helper
 * first checks whether its target exists, so a repeated run skips most steps, and each helper adds
 * one to iSuccess or iFailed, which the click handler reports. The shared Sync_DBLayer carries the
 * connection that the column helpers use, so each patch method must point it at its own database
 * before its first helper call.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Text;
using DevExpress.XtraEditors;


using System.Threading;
using SolvoRio.DBSync_Tools.EMS_Module;
using SolvoRio.RA_DBSync;
using SolvoRio.Library.DBLayer;
using SolvoRio.Library_Resources;


namespace SolvoRio.DBSync_Tools.EMS_Module
{
    public partial class Database_Sync : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Gives the existence checks for tables, columns and column types, and reads the file
        /// version used in the window title.
        /// </summary>
        General General_Class = new General();
        /// <summary>
        /// Supplies the CREATE scripts for Create_NewTables and Create_SystemTable, looked up by
        /// table name.
        /// </summary>
        Query_Class Query_Class = new Query_Class();

        /// <summary>
        /// Work database connection, opened with the "SystemDB" key. It is used for table creation,
        /// the work-table patches and the DLL version update.
        /// </summary>
        DBLayer_Connection Trx_DBConnect = new SolvoRio.Library.DBLayer.DBLayer_Connection();
        /// <summary>
        /// Table-center connection, opened with the "TableDB" key. It is used only by
        /// Create_TablesCenter and Patch_TableCenter.
        /// </summary>
        DBLayer_Connection Table_DBConnect = new SolvoRio.Library.DBLayer.DBLayer_Connection();
        /// <summary>
        /// Shared carrier for the column helpers, which read the connection from its DBConnect. The
        /// SA and FF patch methods set DBConnect to Trx_DBConnect and Patch_TableCenter sets it to
        /// Table_DBConnect, so it always points at whichever database was patched last.
        /// </summary>
        DBLayer_Value Sync_DBLayer = new SolvoRio.Library.DBLayer.DBLayer_Value();

        /// <summary>
        /// Outcome counters for one run. Begin_Syncronization sets both to zero, and each create or
        /// column helper adds one to exactly one of them, depending on whether it reached its end
        /// or its catch block.
        /// </summary>
        int iSuccess = 0;
        int iFailed = 0;

        public bool lCheck_Remark = false;
        
        /// <summary>
        /// When true, the Exit button starts disabled. Together with ControlBox being false in the
        /// designer, the user then cannot close the form until the sync button has been clicked.
        /// </summary>
        bool lMustRun_DBSync  = false;

        /// <summary>
        /// Plain constructor: lMustRun_DBSync stays false, so Exit is enabled when the form loads.
        /// </summary>
        public Database_Sync()
        {
            InitializeComponent();

            string s_Major = "";
            string s_Minor = "";
            String s_Build = "";
            string s_Revision = "";
            string s_Error = "";

            // GetFileVersion fills the four version parts for the window title. s_Error is
            // filled but not used.
            General_Class.GetFileVersion(Application.StartupPath + "\\SolvoRio.CE_EMS.DB_Sync.DLL",
                                         ref s_Major, ref s_Minor, ref s_Build, ref s_Revision, ref s_Error);

            this.Text = string.Format("Database Syncronization Tools {0}.{1}.{2}.{3}", s_Major, s_Minor, s_Build, s_Revision);
        }


        /// <summary>
        /// Same as the plain constructor, except that it records whether Exit must stay disabled
        /// until a sync is attempted.
        /// </summary>
        public Database_Sync(bool lHomeScreen)
        {

            // Set before InitializeComponent so the flag is already in place when the Load event
            // reads it.
            lMustRun_DBSync = lHomeScreen;
            InitializeComponent();

            string s_Major = "";
            string s_Minor = "";
            String s_Build = "";
            string s_Revision = "";
            string s_Error = "";

            // Reads the same DLL version as the plain constructor. The filled s_Error is not read
            // here either.
            General_Class.GetFileVersion(Application.StartupPath + "\\SolvoRio.CE_EMS.DB_Sync.DLL",
                                         ref s_Major, ref s_Minor, ref s_Build, ref s_Revision, ref s_Error);

            this.Text = string.Format("Database Syncronization Tools {0}.{1}.{2}.{3}", s_Major, s_Minor, s_Build, s_Revision);
        }

        /// <summary>
        /// Runs after the constructor has set the title and lMustRun_DBSync, so it can rely on
        /// both.
        /// </summary>
        void Database_Sync_Load(object sender, EventArgs e)
        {
            // A form opened with true cannot be left through Exit until butSync_Click re-enables
            // the button.
            if (lMustRun_DBSync == true)
            {
                butExit.Enabled = false;
            }
            else
            {
                butExit.Enabled = true; 
            }

            this.Text = this.Text + SolvoRio.RA_Global.SystemValue.ProjectID;
        }

        /// <summary>
        /// Runs the whole sync on the UI thread, so the form stays busy until Begin_Syncronization
        /// returns.
        /// </summary>
        void butSync_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Please backup your database before synchronizing." + 
                                                        "Do you want to continue?", "Syncronization", MessageBoxButtons.YesNo);

            // Any answer other than Yes skips the sync entirely and goes straight to re-enabling
            // Exit.
            if (dialogResult == DialogResult.Yes)
            {
                UpdateUI("Syncronization Started");
                // Resets iSuccess and iFailed and then fills them, so the check below sees only
                // this run's failures.
                Begin_Syncronization();
                // Blocks the UI thread for one second between the end of the sync and the "Ended"
                // log line.
                System.Threading.Thread.Sleep(1000);
                UpdateUI("Syncronization Ended");

                // Both branches show the same count text. Only the icon differs: a warning when at
                // least one step failed, an asterisk when none did. For example, three failures
                // show "Syncronization completed with 3 error(s)" with the warning icon.
                if (iFailed > 0)
                {
                    MessageBox.Show("Syncronization completed with " + iFailed.ToString() + " error(s)", "Syncronization", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else {
                    MessageBox.Show(string.Format("Syncronization completed with {0} error(s)", iFailed), "Syncronization", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
               
            }

            // Runs for both Yes and No, so a single click on the sync button always releases a
            // form opened with lMustRun_DBSync set to true.
            butExit.Enabled = true;
        }

        void butExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Event to update the UI - Text Control
        /// <summary>
        /// Signature used to marshal a log line to the UI thread through Control.Invoke.
        /// </summary>
        delegate void UpdateUIDelegate(String value);

        /// <summary>
        /// Entry point for every log line. It works whether it is called on the UI thread or on
        /// another thread.
        /// </summary>
        void UpdateUI(String value)
        {
            // Invoke is synchronous, so a caller on a worker thread waits until the line has been
            // added to the list.
            if (this.InvokeRequired)
                this.Invoke(new UpdateUIDelegate(UpdateUIHelper), new Object[] { value });
            else
                UpdateUIHelper(value);
        }
        void UpdateUIHelper(String value)
        {
            // Prefixes the local time, formatted by DateTime.ToString in the current culture,
            // followed by two spaces. For example, "Syncronization Started" becomes "[<date time>]
            // Syncronization Started".
            value = "[" + DateTime.Now.ToString() + "]  " + value;
            // The list shows each item's ToString, and a StringBuilder's ToString is the text it
            // holds, so the line appears as written.
            listBox1.Items.Add(new StringBuilder(value) );
            // Selecting the newest item scrolls the list so that the latest log line stays in
            // view.
            listBox1.SelectedIndex = listBox1.Items.Count - 1;
        }
        #endregion

        #region Table SA Patch

        /// <summary>
        /// Column patches for the work database, run when WorkTable_Menu matches the ProjectID for
        /// SA. Each add is skipped when the column already exists, so running it again repeats no
        /// DDL. Begin_Syncronization runs Create_NewTables before this method, so tables that the
        /// create scripts make are already present when their columns are checked.
        /// </summary>
        void SA_PatchWorkTable()
        {
            // DBLayer
            Sync_DBLayer.DBConnect = Trx_DBConnect;
            // TableStruct
            RA_SyncTable Table_RA;
            // One RA_SyncTable is reused for every DBSync_Add_Column call below. Each use sets all
            // five fields and then calls Set_Query again, so that no table, column or query value
            // is left over from the previous use.
            Table_RA = new RA_SyncTable();


            // Holds the Sync_Value built by the RA_DBSync factories. It is overwritten before each
            // SQL_AddColumn call.
            RA_DBSync.Sync_Value Sync_Value;

            string sTable_Name = "";

            #region EMS_LIC
            // Start EMS_LICENSE            
            sTable_Name = RA_LicensInfo.License_Profile;
            // The license-profile table name comes from RA_LicensInfo, the same source
            // For_uCustomsSA uses to create that table.
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "uCustomsID", "17");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            // The Date factory takes no size argument, unlike the Char factory.
            Sync_Value = RA_DBSync.Add_Column.Date_Value(sTable_Name, "UManger_Date");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region Patch EMS_Profile Table

            // Start EMS_Profile          
            sTable_Name = RA_LicensInfo.Company_Profile;
            Sync_Value = RA_DBSync.Add_Column.Date_Value(sTable_Name, "UManger_Date");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion



            #region  Journey_Amend
            //Journey_Amend
            Table_RA.Table_Name = "Journey_Amend";
            // Uses the RA_SyncTable path. DBSync_Add_Column runs the Query that Set_Query has just
            // filled in, and it uses the same existence check as SQL_AddColumn.
            Table_RA.Column_Name = "OrgPort_Station";
            Table_RA.Column_Type = "NCHAR";
            Table_RA.Column_Size = "3";
            Table_RA.Action = "ADD";
            // Set_Query returns the struct that is kept, so its result must be assigned back
            // before Query is read.
            Table_RA = Table_RA.Set_Query(Table_RA);
            DBSync_Add_Column(Table_RA, Sync_DBLayer);

            Table_RA.Table_Name = "Journey_Amend";
            Table_RA.Column_Name = "NextPort_Station";
            Table_RA.Column_Type = "NCHAR";
            Table_RA.Column_Size = "3";
            Table_RA.Action = "ADD";
            Table_RA = Table_RA.Set_Query(Table_RA);
            DBSync_Add_Column(Table_RA, Sync_DBLayer);

            Table_RA.Table_Name = "Journey_Amend";
            Table_RA.Column_Name = "LastCallPort_Station";
            Table_RA.Column_Type = "NCHAR";
            Table_RA.Column_Size = "3";
            Table_RA.Action = "ADD";
            Table_RA = Table_RA.Set_Query(Table_RA);
            DBSync_Add_Column(Table_RA, Sync_DBLayer);

            #endregion

            #region Journey_Trx

            #region Journey_Others
            // This table mixes both add styles. Both go through Check_Field_Exist, so the order of
            // the two adds does not matter.
            sTable_Name = "Journey_Others";
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Terminal_Yard", "6");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Table_RA.Table_Name = "Journey_Others";
            Table_RA.Column_Name = "Customs_Station";
            Table_RA.Column_Type = "nChar";
            Table_RA.Column_Size = "3";
            Table_RA.Action = "ADD";
            Table_RA = Table_RA.Set_Query(Table_RA);
            DBSync_Add_Column(Table_RA, Sync_DBLayer);

            #endregion

            #region Journey_Arrival
            // Journey_Arrival
            sTable_Name = "Journey_Arrival";
            // Seven Char columns follow on the same table, each with its own existence check. A
            // failure on one adds to iFailed, and the remaining columns are still attempted.
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Terminal_Yard", "6");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "ArrvPort_Station", "3");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "ArrvPort_StationDesc", "50");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "OrgPort_Station", "3");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "OrgPort_StationDesc", "50");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "NextPort_Station", "3");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "NextPort_StationDesc", "50");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region Journey_LastCall
            // Journey_LastCall
            sTable_Name = "Journey_LastCall";
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "LastCallPort_Station", "3");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "LastCallPort_StationDesc", "50");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region Journey_Header
            // Journey_Header
            sTable_Name = "Journey_Header";
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SMK_VslNationality", "2");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region Journey_Send
            // Journey_Send
            sTable_Name = "Journey_Send";
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Host_Status", "15");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Host_Time", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Date_Value(sTable_Name, "Host_Date");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            // The nText factory also takes a size argument, here "350", just like the Char
            // factory.
            Sync_Value = RA_DBSync.Add_Column.nText_Value(sTable_Name, "Host_Remark", "350");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion





            #endregion

            #region MFT Patch

            #region MFT_Header
            // MFT_Header
            Table_RA.Table_Name = "MFT_Header";
            // The INT column gets a size of "10" like the others. Set_Query decides what becomes
            // of that size in the query.
            Table_RA.Column_Name = "Ttl_TradeDoc";
            Table_RA.Column_Type = "INT";
            Table_RA.Column_Size = "10";
            Table_RA.Action = "ADD";
            Table_RA = Table_RA.Set_Query(Table_RA);
            DBSync_Add_Column(Table_RA, Sync_DBLayer);


            sTable_Name = "MFT_Header";
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SA_AgentCode", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region MFT_Journey
            // MFT_Journey
            sTable_Name = "MFT_Journey";
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Vsl_Nationality", "2");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SMK_TerminalYard", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);



            // This is a different table, MFT_Journey2. It falls inside the MFT_Journey region only
            // because of where the code is placed.
            sTable_Name = "MFT_Journey2";
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Discharge_Port", "5");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region Nil_MFT
            // Nil_MFT
            sTable_Name = "Nil_MFT";
            // Nil_MFT receives thirteen columns in a row. On an up-to-date database each call only
            // runs its check and adds one to iSuccess, without writing a log line.
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Host_Status", "20");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Date_Value(sTable_Name, "Host_Date");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Host_Time", "8");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.nText_Value(sTable_Name, "Host_Remark", "350");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SA_AgentCode", "6");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "uC_MFTNo", "35");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Date_Value(sTable_Name, "uC_Date");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "uC_Time", "5");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "uC_Status", "15");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "uC_CodeStatus", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);


            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SMK_RegNo", "20");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SMK_Status", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Date_Value(sTable_Name, "SMK_Date");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SMK_Time", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region TradeDoc_Header
            // Several of these TradeDoc_Header columns share names and sizes with the Nil_MFT ones
            // above, but each table is checked on its own.
            sTable_Name = "TradeDoc_Header";
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SMK_Status", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SMK_RegNo", "20");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Date_Value(sTable_Name, "SMK_Date");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SMK_Time", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SCN_No", "35");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Journey_No", "35");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "LoadPort_Station", "3");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "FinalDest_Station", "3");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);


            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SMK_CargoClass", "1");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SMK_CountryOrigin", "2");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion



            #region TradeDoc_BPartner
            sTable_Name = "TradeDoc_BPartner";
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Org_Type", "1");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion


            #region TradeDoc_Container
            sTable_Name = "TradeDoc_Container";
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SMK_CTStatus", "1");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region TradeDoc_ItemBLInfo


            #region  SQL

            #region SQL - With_DG
            // The table name is set once here and reused by every add up to SMK_CargoClass. The
            // region markers do not reset it.
            sTable_Name = "TradeDoc_ItemBLInfo";

            // The Bit factory takes only the table and column names.
            Sync_Value = RA_DBSync.Add_Column.Bit_Value(sTable_Name, "With_DG");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region SQL - With_STA
            Sync_Value = RA_DBSync.Add_Column.Bit_Value(sTable_Name, "With_STA");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region SQL - IMO_Class
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "IMO_Class", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region SQL - UNDG_No
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "UNDG_No", "4");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region SQL - Flash_Point
            // The Decimal factory receives its size as text, here a single number.
            Sync_Value = RA_DBSync.Add_Column.Decimal_Value(sTable_Name, "Flash_Point", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region SQL - STA_Code
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "STA_Code", "25");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region SQL - STA_HS
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "STA_HS", "13");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region SQL - Volumn_Value
            // Here the size text holds two numbers separated by a comma, "18,4", and is passed on
            // as it stands.
            Sync_Value = RA_DBSync.Add_Column.Decimal_Value(sTable_Name, "Volumn_Value", "18,4");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region SQL - Volumn_Unit
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Volumn_Unit", "3");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region SQL - Cargo_Mark
            Sync_Value = RA_DBSync.Add_Column.nText_Value(sTable_Name, "Cargo_Mark", "350");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region SQL - SMK_CargoClass
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SMK_CargoClass", "1");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #endregion

            #endregion

            #region TradeDoc_ItemContainer
            // The same SMK_CTStatus column is also added to TradeDoc_Container above, each table
            // checked on its own.
            sTable_Name = "TradeDoc_ItemContainer";
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SMK_CTStatus", "1");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion
            #endregion







        }

        #endregion

        #region Table FF Patch
        /// <summary>
        /// Column patches for the work database, run when WorkTable_Menu matches the ProjectID for
        /// FF. It follows the same pattern as SA_PatchWorkTable but also renames, drops and resizes
        /// columns. Those steps run only while their column exists, so what a second run does
        /// depends on the state the first run left.
        /// </summary>
        void FF_PatchWorkTable()
        {
            // DBLayer
            Sync_DBLayer.DBConnect = Trx_DBConnect;

            // TableStruct
            RA_SyncTable Table_RA;
            Table_RA = new RA_SyncTable();

            // DB/Table Sync
            SolvoRio.RA_DBSync.Sync_Value Sync_Value;

            string sTable_Name = "";

            // EMS_LICENSE
            sTable_Name = RA_ApplClass.uCustomsFF.System_Table.License_Table;
            // The license and profile table names come from RA_ApplClass, the same names
            // FF_Create_Tables uses to create these tables.
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "uCustomsID", "17");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            // EMS_Profile
            sTable_Name = RA_ApplClass.uCustomsFF.System_Table.Profile_Table;
            Sync_Value = RA_DBSync.Add_Column.Date_Value(sTable_Name, "UManger_Date");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            // Adds DLL_Control with size "100" to the FF profile table.
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "DLL_Control", "100");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            #region MFT_Header
            // MFT


            sTable_Name = RA_TableName.uCustomsHse.House_MFT.MFT_Header;
            // MFT table columns added one after another. Each pair of lines builds a Sync_Value
            // and applies it at once, so none of them can reuse a stale value.
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Host_Status", "20");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            Sync_Value = RA_DBSync.Add_Column.Date_Value(sTable_Name, "Host_Date");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Host_Time", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            Sync_Value = RA_DBSync.Add_Column.nText_Value(sTable_Name, "Host_Remark", "350");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "uC_MFTNo", "35");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "uC_StatusID", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Date_Value(sTable_Name, "uCMFT_Date");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "uCMFT_Time", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Date_Value(sTable_Name, "uC_RespDate");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "uC_RespTime", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            // uC_MFTNo was already added above with size 35; it is widened to 50 here.
            Sync_Value = RA_DBSync.Alter_Column.For_Char(sTable_Name, "uC_MFTNo", "50");
            // SQL_AlterSize checks only that uC_MFTNo exists, not its current size, so this ALTER
            // runs and is logged on every sync, not just the first one.
            SQL_AlterSize(Sync_Value, Sync_DBLayer);


            #endregion

            // Header columns that store amend and cancel flags and their GUIDs, added in turn.
            sTable_Name = RA_TableName.uCustomsHse.HouseDoc_Trx.Header_Trx; ;
            Sync_Value = RA_DBSync.Add_Column.Bit_Value(sTable_Name, "Set_Amend");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Amend_GUID", "35");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Cancel_GUID", "35");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            Sync_Value = RA_DBSync.Add_Column.Bit_Value(sTable_Name, "Set_Cancel");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);



            // Address columns added to the job-trader table.
            sTable_Name = RA_TableName.uCustomsHse.HouseDoc_Trx.Job_Trader;
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "State", "35");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "City", "35");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Post_Code", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            sTable_Name = RA_TableName.uCustomsHse.HouseDoc_Trx.Item_CargoItem;
            // Same "18,4" size text as Volumn_Value in the SA patch.
            Sync_Value = RA_DBSync.Add_Column.Decimal_Value(sTable_Name, "Vol_Value", "18,4");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Vol_Unit", "3");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            // MFT - Response


            sTable_Name = RA_TableName.EMS_House.ResponseTrx.Resp_Header;
            // Columns for the response header table, which FF_Create_Tables creates under the name
            // HseTradeDoc_RespHeader when it is missing.
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SMK_BGMNo", "35");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "uC_Unique_BLNo", "80");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SMK_Time", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Date_Value(sTable_Name, "SMK_Date");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SMK_RegNo", "35");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SMK_Status", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            // Fault and batch columns for the response detail table.
            sTable_Name = RA_TableName.EMS_House.ResponseTrx.Resp_Trx;
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Fault_Desc", "200");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Fault_Value", "100");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Fault_Code", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Rec_Guid", "35");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Resp_BatchID", "100");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);


            // Table Cancel (Response)
            //Cancel_TradeDoc_Header

            sTable_Name = RA_TableName.EMS_House.RectifyTrx.Cancel_Header; ;
            // Steps on the cancel header: two adds, two renames and a drop. Each step checks the
            // live schema on its own, so a run that stops halfway can be picked up by the next
            // run.
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "CancelFor", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Date_Value(sTable_Name, "Send_Date");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            // SQL_RenameColumn runs only while the column in Column_Name exists. Once the rename
            // has been applied, later runs find nothing to do and count a success.
            Sync_Value = RA_DBSync.Rename_Column.For_Char(sTable_Name, "Sub_JobNo", "Cancel_JobNo");
            SQL_RenameColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Rename_Column.For_Char(sTable_Name, "Job_No", "Hse_JobNo");
            SQL_RenameColumn(Sync_Value, Sync_DBLayer);

            // Removes uC_MFTNo from the cancel header when it is present. Any data in that column
            // is lost.
            Sync_Value = RA_DBSync.Drop_Column.All_Type(sTable_Name, "uC_MFTNo");
            SQL_DropColumn(Sync_Value, Sync_DBLayer);

            //Cancel_TradeDoc_Extra
            sTable_Name = RA_TableName.EMS_House.RectifyTrx.Cancel_Extra; ;
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "C_Station", "3");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            // The cancel-extra table keeps uC_MFTNo and resizes it to "100". Like every
            // SQL_AlterSize call, this runs again on each sync while the column exists.
            Sync_Value = RA_DBSync.Alter_Column.For_Char(sTable_Name, "uC_MFTNo", "100");
            SQL_AlterSize(Sync_Value, Sync_DBLayer);



            // TradeDoc
            // Amendment
            sTable_Name = "Amend_HouseDoc";
            // Amend_HouseDoc is created by FF_Create_Tables when it is missing, before these adds
            // are checked.
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SCN_No", "35");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "HseMFT_GUID", "35");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            // Send Log
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SendCode", "35");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Date_Value(sTable_Name, "SendDate");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Bit_Value(sTable_Name, "Sending");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            // Send Log
            sTable_Name = "HseShare_SendLog";
            // HseShare_SendLog is also one of the tables that FF_Create_Tables creates.
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "RecGUID", "35");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            // NOC_Apply
            sTable_Name = "NOC_Apply";
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Sender_Name", "35");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Sender_OnlineID", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Bit_Value(sTable_Name, "With_eMail");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Recv_eMail", "50");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Recv_Name", "35");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            // The two renames come before the resize below, so that the ALTER on Agent_ROC is
            // attempted in the same run in which Agent_Code is renamed.
            Sync_Value = RA_DBSync.Rename_Column.All_Type(sTable_Name, "Job_No", "NOC_JobNo");
            SQL_RenameColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Rename_Column.All_Type(sTable_Name, "Agent_Code", "Agent_ROC");
            SQL_RenameColumn(Sync_Value, Sync_DBLayer);

            // If Agent_ROC does not exist, for example because the rename failed, SQL_AlterSize
            // skips the statement and counts a success.
            Sync_Value = RA_DBSync.Alter_Column.For_Char(sTable_Name, "Agent_ROC", "20");
            SQL_AlterSize(Sync_Value, Sync_DBLayer);






        }

        #endregion

        #region Patch_TableCenter

        /// <summary>
        /// Column patches for the table-center database. It must run after Table_DBConnect has been
        /// opened, which Begin_Syncronization does only on a successful "TableDB" open, and after
        /// Create_TablesCenter, so that new tables already exist.
        /// </summary>
        void Patch_TableCenter()
        {
            // This line and the closing line frame the table-center entries in the log, in the
            // same way as the work-table lines in Begin_Syncronization.
            UpdateUI("-> Patching TableCenter Table");
            // DBLayer
            Sync_DBLayer.DBConnect = Table_DBConnect;

            // DB/Table Sync            
            SolvoRio.RA_DBSync.Sync_Value Sync_Value;

            RA_SyncTable Table_RA;
            Table_RA = new RA_SyncTable();

            UpdateUI("----> [ TABLE CENTER ] ");
            string sTable_Name = "UserAccount";
            // Adds the UserAccount login columns first, using the Sync_Value style.
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Declarant", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Bit_Value(sTable_Name, "For_uCustoms");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "uCustoms_Login", "50");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            #region ShippingAgent, Agent_Forwarder
            // Both agent tables get the same uCustomsID column through the RA_SyncTable path.
            // Table_RA is refilled and Set_Query is called again for the second table.
            Table_RA.Table_Name = "ShippingAgent";
            Table_RA.Column_Name = "uCustomsID";
            Table_RA.Column_Type = "NCHAR";
            Table_RA.Column_Size = "17";
            Table_RA.Action = "ADD";
            Table_RA = Table_RA.Set_Query(Table_RA);
            DBSync_Add_Column(Table_RA, Sync_DBLayer);

            Table_RA.Table_Name = "Agent_Forwarder";
            Table_RA.Column_Name = "uCustomsID";
            Table_RA.Column_Type = "NCHAR";
            Table_RA.Column_Size = "17";
            Table_RA.Action = "ADD";
            Table_RA = Table_RA.Set_Query(Table_RA);
            DBSync_Add_Column(Table_RA, Sync_DBLayer);
            #endregion

            #region Biz_Partner
            sTable_Name = "Biz_Partner";

            // Biz_Partner gets the same uCustomsID size, "17", as the agent tables.
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "uCustomsID", "17");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "C_Station", "3");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region VesselTables

            #region VESSEL Details
            // VESSEL
            sTable_Name = "VESSEL_Details";
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Vsl_Project", "1");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "SMK_VslType", "2");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            // The vessel tables below each rename an old ID column to CodeID: Vessel_ID here, and
            // Code in uVesselID and VesselID.
            Sync_Value = RA_DBSync.Rename_Column.For_Char(sTable_Name, "Vessel_ID", "CodeID");
            SQL_RenameColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region uVesselID
            //uVesselID
            sTable_Name = "uVesselID";
            Sync_Value = RA_DBSync.Add_Column.Date_Value(sTable_Name, "Submit_Date");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            // Runs between two adds on uVesselID. Renames and adds are independent steps, so their
            // order does not affect the result here.
            Sync_Value = RA_DBSync.Rename_Column.For_Char(sTable_Name, "Code", "CodeID");
            SQL_RenameColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "VoyNo", "20");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "ShipFlag", "2");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #region VesselID
            // VesselID
            sTable_Name = "VesselID";
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Vsl_Type", "4");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            // The order matters here. Last_Update is dropped first, while it is not yet a date
            // column, and then added again below as one, so an existing Last_Update column of
            // another type is replaced once. The data of that old column is lost.
            Sync_Value = RA_DBSync.Drop_Column.All_Type(sTable_Name, "Last_Update");
            // If Last_Update is missing, SQL_DropColumn's own existence check skips the statement
            // and only adds one to iSuccess.
            if (General_Class.Check_Field_Type(Sync_DBLayer.DBConnect, sTable_Name, "Last_Update", "datetime") == false)
            {
                SQL_DropColumn(Sync_Value, Sync_DBLayer);
            }

            // This rename is independent of the Last_Update handling around it.
            Sync_Value = RA_DBSync.Rename_Column.For_Char(sTable_Name, "Code", "CodeID");
            SQL_RenameColumn(Sync_Value, Sync_DBLayer);

            // This runs after the drop above, so the column always exists afterwards. On a later
            // run it is already a date column and is left alone, so Last_Update values survive a
            // sync.
            Sync_Value = RA_DBSync.Add_Column.Date_Value(sTable_Name, "Last_Update");
            // If the drop above failed, the column still exists, so this add is skipped and the
            // old column type stays.
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Bit_Value(sTable_Name, "Been_Use");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            #endregion

            #region PORT_TableID


            // Port_TableID is created by Create_TablesCenter when it is missing, so this add sees
            // the new table.
            sTable_Name = "Port_TableID";
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "PortCode", "5");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);


            #endregion

            #region SCN_Journey

            sTable_Name = "SCN_Journey";
            // The two date columns use the Sync_Value style, and the four NCHAR columns below use
            // the RA_SyncTable style. Both check the column before adding it.
            Sync_Value = RA_DBSync.Add_Column.Date_Value(sTable_Name, "ATA_Date");  //  ARivalDate
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Date_Value(sTable_Name, "ATD_Date");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            // Table_RA still holds the values from the agent tables. Setting all five fields and
            // calling Set_Query replaces them.
            Table_RA.Table_Name = "SCN_Journey";
            Table_RA.Column_Name = "ATA_Time";
            Table_RA.Column_Type = "NCHAR";
            Table_RA.Column_Size = "5";
            Table_RA.Action = "ADD";
            Table_RA = Table_RA.Set_Query(Table_RA);
            DBSync_Add_Column(Table_RA, Sync_DBLayer);

            Table_RA.Table_Name = "SCN_Journey";
            Table_RA.Column_Name = "ATD_Time";
            Table_RA.Column_Type = "NCHAR";
            Table_RA.Column_Size = "5";
            Table_RA.Action = "ADD";
            Table_RA = Table_RA.Set_Query(Table_RA);
            DBSync_Add_Column(Table_RA, Sync_DBLayer);


            Table_RA.Table_Name = "SCN_Journey";
            Table_RA.Column_Name = "Journey_Status";
            Table_RA.Column_Type = "NCHAR";
            Table_RA.Column_Size = "10";
            Table_RA.Action = "ADD";
            Table_RA = Table_RA.Set_Query(Table_RA);
            DBSync_Add_Column(Table_RA, Sync_DBLayer);


            Table_RA.Table_Name = "SCN_Journey";
            Table_RA.Column_Name = "Entry_Station";
            Table_RA.Column_Type = "NCHAR";
            Table_RA.Column_Size = "3";
            Table_RA.Action = "ADD";
            Table_RA = Table_RA.Set_Query(Table_RA);
            DBSync_Add_Column(Table_RA, Sync_DBLayer);




            // The table name is set again because the RA_SyncTable blocks above do not touch
            // sTable_Name. It still holds "SCN_Journey" from the earlier assignment.
            sTable_Name = "SCN_Journey";
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Exit_Station", "3");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Bit_Value(sTable_Name, "Multi_Call");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            #endregion

            #region STATION

            sTable_Name = "STATION";
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "ISOPort", "5");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);


            #endregion

            #region LocalTrader

            sTable_Name = "LocalTrader";
            Sync_Value = RA_DBSync.Add_Column.Bit_Value(sTable_Name, "uC_Register");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "uC_OrgType", "1");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);

            #endregion

            #region CountryLocation
            sTable_Name = "CountryLocation";
            // Resizes CountryLocation.Code to "50" on every sync while the column exists.
            Sync_Value = RA_DBSync.Alter_Column.For_Char(sTable_Name, "Code", "50");
            SQL_AlterSize(Sync_Value, Sync_DBLayer);
            #endregion


            #region Add Extra Column

            // Add Extra Column
            sTable_Name = RA_TableName.TableCenter.PortShip.Terminal_Yard.SQL_Table;
            // The table name comes from RA_TableName rather than from a literal.
            Sync_Value = RA_DBSync.Add_Column.Char_Value(sTable_Name, "Extra_Column", "10");
            SQL_AddColumn(Sync_Value, Sync_DBLayer);
            #endregion

            sTable_Name = "TC_ControlID";
            // Resizes SQL_Table in TC_ControlID on every sync while the column exists.
            Sync_Value = RA_DBSync.Alter_Column.For_Char(sTable_Name, "SQL_Table", "50");
            SQL_AlterSize(Sync_Value, Sync_DBLayer);
            
            // Logged even when some steps above failed. Failures show only as their own log lines
            // and in iFailed.
            UpdateUI("-> TableCenter Table Completed");
        }

        #endregion

        #region WorkTable_Menu
        /// <summary>
        /// Chooses the work-table patch by project ID. Any other ID matches no case, so no
        /// work-table columns are patched.
        /// </summary>
        void WorkTable_Menu()
        {
            // Create_NewTables uses the same two IDs, so tables and columns for one project are
            // never mixed with the other's.
            switch (RA_Global.SystemValue.ProjectID)
            {
                case "uCustoms_SA":   SA_PatchWorkTable();     break;
                case "uCustomsFF":   FF_PatchWorkTable();     break;
            }

        }
        #endregion

        #region Begin_Syncronization
        /// <summary>
        /// Runs the whole sync in order: open the work database, create its tables, patch its
        /// columns, open the table-center database, create and patch its tables, and write the DLL
        /// version. It does not catch exceptions; each helper handles its own.
        /// </summary>
        void Begin_Syncronization()
        {
            bool lConn = false;
            // Both counters are reset so that the count shown after the run covers only this run.
            this.iSuccess = 0;
            this.iFailed = 0;

            // Open_DBConnection returns a bool instead of throwing, and the result decides whether
            // anything else runs.
            lConn = Trx_DBConnect.Open_DBConnection("SystemDB");

            if (lConn == false)
            {
                // A failed work-database open counts as a single failure. The early return skips
                // the table center, the version update and the closing of both connections.
                this.iFailed = iFailed + 1;
                UpdateUI("Failed to open Working DB connection");
                // Returns before anything is written, so the user sees "completed with 1
                // error(s)".
                return;
            }
            
            #region WorkTable
            // Patch Tables - WorkTable

            UpdateUI("-> Patching Working Table");

            // Tables are created before the column patches run, so a table made by its script here
            // is already there when WorkTable_Menu checks its columns.
            Create_NewTables();
            // All work-table patches run through Trx_DBConnect, which was opened above.
            WorkTable_Menu();


            UpdateUI("-> Working Table Completed");

            UpdateUI("+++++++++++++++++++++++++++++++++++++");
            // table
            lConn = Table_DBConnect.Open_DBConnection("TableDB");
            if (lConn == false)
            {
                // The table center is skipped in this case, and the run counts one failure.
                this.iFailed = iFailed + 1;
                UpdateUI("Failed to open TableCenter DB connection");
            }
            else
            {
                // Creates the missing table-center tables first, so that Patch_TableCenter can add
                // columns to them.
                Create_TablesCenter();
                Patch_TableCenter();
            }
            #endregion
            // The bool result is discarded, so a failed version update does not change iSuccess or
            // iFailed and is not logged.
            Update_DLLVersion();

            // Both connections are closed here, and only when the work-database open succeeded.
            Trx_DBConnect.MSSQLConnection.Close();
            Table_DBConnect.MSSQLConnection.Close();
        }
        #endregion

        #region Update_DLLVersion()
        /// <summary>
        /// Writes the sync DLL's version into DLL_Control of the company-profile row whose ROC_No
        /// matches. It opens the "SystemDB" connection itself and returns the result of the UPDATE,
        /// or false when that connection cannot be opened.
        /// </summary>
        public bool Update_DLLVersion()
        {
            // Open_DBConnection is called on Trx_DBConnect again here, and this connection is
            // later closed by Begin_Syncronization.
            bool lConn = Trx_DBConnect.Open_DBConnection("SystemDB");

            if (lConn == false)
            {
                // Nothing is written when the connection cannot be opened.
                return false;
            }

            // Reads the version of the DLL file that RA_Global.SystemValue.DBSync_DLL names.
            string sAppVersion = RA_Tools.General.Get_DLL_Version(RA_Global.SystemValue.DBSync_DLL);
            // The registration number is trimmed before it goes through EnDecrypt.
            string s_RegNo = RA_Global.CompanyInfo.ROC_No.Trim();

            if (string.IsNullOrEmpty(s_RegNo))
            {
                s_RegNo = RA_Global.CompanyInfo.ROC_No.Trim();
            }


            // The WHERE clause compares ROC_No with the output of RASecurity.EnDecrypt, so it
            // matches only rows that store the value in that form. A null becomes "", and each
            // single quote is doubled to keep the literal whole: a version of 1.0'2 is written as
            // '1.0''2'.
            string sSql_ = " Update " + RA_LicensInfo.Company_Profile +
                            " Set DLL_Control ='"+ (sAppVersion ?? "").Replace("'", "''") + "'" +
                            "  where ROC_No ='" + (RASecurity.EnDecrypt(s_RegNo) ?? "").Replace("'", "''") + "'";

            // Returns the bool from DBExecuteNonQuery unchanged, so whether an UPDATE that matches
            // no row counts as true depends on that method.
            return Trx_DBConnect.DBExecuteNonQuery(sSql_);
        }
        #endregion

        #region Create New Table

        #region Create_NewTables()
        /// <summary>
        /// Creates the missing work tables for the current ProjectID, then the shared ones. It runs
        /// before WorkTable_Menu so that the patches can reach new tables.
        /// </summary>
        void Create_NewTables()
        {
            // An ID that matches neither case creates no project tables, but the common table
            // below is still checked.
            switch (RA_Global.SystemValue.ProjectID)
            {
                case "uCustoms_SA":
                    For_uCustomsSA();
                    break;
                case "uCustomsFF":
                    FF_Create_Tables();
                    break;
            }

            // Runs for every project ID, including IDs that match no case above.
            Create_NewTables("XMLFile_Queue", Trx_DBConnect);   // Common Table
        }
        #endregion

        #region FF_Create_Tables()
        /// <summary>
        /// Creates the FF system tables with the control scripts, then the FF work tables with the
        /// table scripts, all on the work database.
        /// </summary>
        void FF_Create_Tables()
        {
            // The profile and license tables go through Create_SystemTable, which takes its script
            // from GetQuery_CreateControl instead of GetQuery_CreateTables.
            Create_SystemTable(RA_ApplClass.uCustomsFF.System_Table.Profile_Table, Trx_DBConnect);
            Create_SystemTable(RA_ApplClass.uCustomsFF.System_Table.License_Table, Trx_DBConnect);

            Create_NewTables("HseTradeDoc_RespTrx", Trx_DBConnect);
            Create_NewTables("HseTradeDoc_RespHeader", Trx_DBConnect);

          

            Create_NewTables("Cancel_TradeDoc_Extra", Trx_DBConnect);

            Create_NewTables("HseDoc_Correction", Trx_DBConnect);
            // Send Log
            Create_NewTables("HseShare_SendLog", Trx_DBConnect);

            Create_NewTables("NOC_CT", Trx_DBConnect);
            Create_NewTables("NOC_Apply", Trx_DBConnect);
            // Amendment
            Create_NewTables("Amend_HouseDoc", Trx_DBConnect);
            Create_NewTables("AmendExt_HouseDoc", Trx_DBConnect);
        }
        #endregion

        #region For_uCustomsSA()
        /// <summary>
        /// Creates the SA system tables and then the SA work tables, all on the work database. Each
        /// one is created only if it is missing.
        /// </summary>
        void For_uCustomsSA()
        {

            #region System Tables
            // Uses the same RA_LicensInfo names that SA_PatchWorkTable patches and that
            // Update_DLLVersion writes to.
            Create_SystemTable(RA_LicensInfo.Company_Profile, Trx_DBConnect);
            Create_SystemTable(RA_LicensInfo.License_Profile, Trx_DBConnect);

            #endregion

            #region Customs/Trx/MFT
            Create_NewTables("MFT_NOCHeader", Trx_DBConnect);
            Create_NewTables("MFT_NOCAgentBL", Trx_DBConnect);
            // MFT - Amendment


            Create_NewTables("MFTAmend_Header", Trx_DBConnect);
            #endregion

            #region Customs/Trx/Journey

            Create_NewTables("Journey_PortOpr", Trx_DBConnect);
            #endregion

            Create_NewTables("NilCargo_JourneySCN", Trx_DBConnect);
            Create_NewTables("NilCargo_Resp", Trx_DBConnect);

            #region uCustomsSA

            Create_NewTables("TradeDoc_Response", Trx_DBConnect);
            Create_NewTables("TradeDoc_RespTrx", Trx_DBConnect);

            Create_NewTables("MFT_ControlSCN", Trx_DBConnect);
            Create_NewTables("Share_RespStatus", Trx_DBConnect);
            #endregion
        }
        #endregion

        #region Create_TablesCenter()
        /// <summary>
        /// Creates the missing table-center tables on Table_DBConnect. It is called only after that
        /// connection has opened.
        /// </summary>
        void Create_TablesCenter()
        {
            // Each call is independent. A failed create adds to iFailed, and the remaining tables
            // are still attempted.
            Create_NewTables("Table3Code", Table_DBConnect);
            Create_NewTables("STACode", Table_DBConnect);

            Create_NewTables("CELC_TableForm", Table_DBConnect);
            Create_NewTables("Port_TableID", Table_DBConnect);
            Create_NewTables("CountryLocation", Table_DBConnect);


            Create_NewTables("ShippingAgent", Table_DBConnect);

            Create_NewTables("VESSEL_Details", Table_DBConnect);
            Create_NewTables("VesselID", Table_DBConnect);
            Create_NewTables("uVesselID", Table_DBConnect);

            // SCN Tables
            Create_NewTables("SCN_Journey", Table_DBConnect);

            Create_NewTables("STATION", Table_DBConnect);
            Create_NewTables("Vessel_Agents", Table_DBConnect);

            Create_NewTables("uCustomsTableID", Table_DBConnect);
            Create_NewTables("UOMUnit", Table_DBConnect);

            Create_NewTables("StorageLocation", Table_DBConnect);
        }
        #endregion

        #region Create_NewTables()
        /// <summary>
        /// Creates a table from the script returned by GetQuery_CreateTables, but only when the
        /// table is missing. An existing table counts as a success and is not logged. A failed
        /// statement, thrown or returned as false, adds to iFailed.
        /// </summary>
        void Create_NewTables(string sTable_Name, DBLayer_Connection _DBConnect)
        {
            string sLog_Text = "";
            bool lExcquery = false;

            try
            {
                // Only missing tables are created. For an existing table no statement runs,
                // nothing is logged, and iSuccess still goes up by one.
                if (General_Class.Check_Table_Exist(_DBConnect, sTable_Name) == false)
                {
                    // GetQuery_CreateTables returns the script for this table name.
                    lExcquery = _DBConnect.DBExecuteNonQuery(Query_Class.GetQuery_CreateTables(sTable_Name));
                    if (lExcquery == false)
                    {
                        // Turns a false result into an exception so that both kinds of failure
                        // reach the same catch. For example, a failed create of NOC_CT is logged
                        // as "--------> Failed to apply patch : Not applied : CREATE TABLE
                        // NOC_CT".
                        throw new Exception("Not applied : CREATE TABLE " + sTable_Name);
                    }


                    sLog_Text = string.Format(@"--------> Creating : {0} Applied",
                                                                                 sTable_Name);

                    UpdateUI(sLog_Text);
                }
                else
                { 

                }

                // Reached both after a successful create and when the table already exists. Both
                // count as a success.
                this.iSuccess = iSuccess + 1;
            }
            catch (Exception ex)
            {
                // Also catches exceptions from the existence check, so a failed check counts as a
                // failed create.
                this.iFailed = iFailed + 1;
                UpdateUI("--------> Failed to apply patch : " + ex.Message);
            }
        }
        #endregion

        #region Create_SystemTable()
        /// <summary>
        /// Same flow as Create_NewTables, but the script comes from GetQuery_CreateControl. It is
        /// used for the profile and license tables of both projects.
        /// </summary>
        void Create_SystemTable(string sTable_Name, DBLayer_Connection _DBConnect)
        {
            string sLog_Text = "";
            bool lExcquery = false;

            try
            {
                if (General_Class.Check_Table_Exist(_DBConnect, sTable_Name) == false)
                {
                    // The script for this table name comes from the control-table query.
                    lExcquery = _DBConnect.DBExecuteNonQuery(Query_Class.GetQuery_CreateControl(sTable_Name));
                    if (lExcquery == false)
                    {
                        throw new Exception("Not applied : CREATE TABLE " + sTable_Name);
                    }


                    sLog_Text = string.Format(@"--------> Creating : {0} Applied",
                                                                                 sTable_Name);

                    UpdateUI(sLog_Text);
                }
                else
                {

                }

                // An existing system table counts as a success without a log line, just as in
                // Create_NewTables.
                this.iSuccess = iSuccess + 1;
            }
            catch (Exception ex)
            {
                this.iFailed = iFailed + 1;
                UpdateUI("--------> Failed to apply patch : " + ex.Message);
            }
        }
        #endregion

        #endregion

        #region [DBSync] Check Column Exist

        #region DBSync_Add_Column
        /// <summary>
        /// Adds a column described by an RA_SyncTable. Set_Query must have been called first so
        /// that Query is filled in. The existence check is General_Class.Check_Field_Exist, as in
        /// the Sync_Value helpers below.
        /// </summary>
        void DBSync_Add_Column(RA_SyncTable _TableStruct, DBLayer_Value _DBLayer)
        {
            string sLog_Text = "";

            try
            {
                // A statement that fails, whether DBExecuteNonQuery throws or returns false, is
                // counted as a failure and logged, in all these helpers.
                if (General_Class.Check_Field_Exist(_DBLayer.DBConnect, _TableStruct.Table_Name, _TableStruct.Column_Name) == false)
                {
                    if (_DBLayer.DBConnect.DBExecuteNonQuery(_TableStruct.Query) == false)
                    {
                        throw new Exception("Not applied : " + _TableStruct.Query);
                    }

                    sLog_Text = string.Format("----> {0} - Add {1} Patch Applied ",
                                                                                       _TableStruct.Table_Name, _TableStruct.Column_Name);
                    UpdateUI(sLog_Text);
                }
                else { }
                this.iSuccess = iSuccess + 1;
            }
            catch (Exception ex)
            {
                this.iFailed = iFailed + 1;
                UpdateUI("--------> Failed to apply patch : " + ex.Message);
            }
        }
        #endregion


        /// <summary>
        /// Drops a column only when it exists. A missing column counts as a success, so running it
        /// again does nothing. Any data in the dropped column is lost.
        /// </summary>
        void SQL_DropColumn(RA_DBSync.Sync_Value _Value, DBLayer_Value _DBLayer)
        {
            string sLog_Text = "";

            try
            {
               
                // This check is the opposite of the one in SQL_AddColumn: here the statement runs
                // only when the column is present.
                if (General_Class.Check_Field_Exist(_DBLayer.DBConnect, _Value.Table_Name, _Value.Column_Name) == true)
                {
                    if (_DBLayer.DBConnect.DBExecuteNonQuery(_Value.Query) == false)
                    {
                        throw new Exception("Not applied : " + _Value.Query);
                    }

                    sLog_Text = string.Format("----> {0} - Drop {1} Patch Applied ",
                                                                                       _Value.Table_Name, _Value.Column_Name);
                    UpdateUI(sLog_Text);
                }

                // Reached both after a drop and when there was nothing to drop.
                this.iSuccess = iSuccess + 1;
            }
            catch (Exception ex)
            {
                this.iFailed = iFailed + 1;
                UpdateUI("--------> Failed to apply patch : " + ex.Message);
            }
        }


        /// <summary>
        /// Adds the column in _Value.Query when Check_Field_Exist reports it missing. An existing
        /// column counts as a success without a log line, so repeated runs only log new columns.
        /// </summary>
        void SQL_AddColumn(RA_DBSync.Sync_Value _Value, DBLayer_Value _DBLayer)
        {
            string sLog_Text = "";

            try
            {
                // The check is by name only. An existing column of another type or size is left as
                // it is.
                if (General_Class.Check_Field_Exist(_DBLayer.DBConnect, _Value.Table_Name, _Value.Column_Name) == false)
                {
                    if (_DBLayer.DBConnect.DBExecuteNonQuery(_Value.Query) == false)
                    {
                        throw new Exception("Not applied : " + _Value.Query);
                    }

                    sLog_Text = string.Format("----> {0} - Add {1} Patch Applied ",
                                                                                       _Value.Table_Name, _Value.Column_Name);
                    UpdateUI(sLog_Text);
                }

                // Once this line is reached, the call counts as a success whether it added the
                // column or skipped it.
                this.iSuccess = iSuccess + 1;
            }
            catch (Exception ex)
            {
                this.iFailed = iFailed + 1;
                UpdateUI("--------> Failed to apply patch : " + ex.Message);
            }
        }

        /// <summary>
        /// Runs the rename query only while the column named in _Value.Column_Name exists. After
        /// the rename has been applied, later runs skip it and count a success.
        /// </summary>
        void SQL_RenameColumn(RA_DBSync.Sync_Value _Value,DBLayer_Value _DBLayer)
        {
            string sLog_Text = "";

            try
            {
                // The log line names Column_Name, the same column that this check looks for.
                if (General_Class.Check_Field_Exist(_DBLayer.DBConnect, _Value.Table_Name, _Value.Column_Name) == true)
                {
                    if (_DBLayer.DBConnect.DBExecuteNonQuery(_Value.Query) == false)
                    {
                        throw new Exception("Not applied : " + _Value.Query);
                    }

                    sLog_Text = string.Format("----> {0} - Rename {1} Applied ",
                                                                                       _Value.Table_Name, _Value.Column_Name);
                    UpdateUI(sLog_Text);
                }

                this.iSuccess = iSuccess + 1;
            }
            catch (Exception ex)
            {
                this.iFailed = iFailed + 1;
                UpdateUI("--------> Failed to apply patch : " + ex.Message);
            }
        }


        /// <summary>
        /// Runs the resize query whenever the column exists. The current size is never compared, so
        /// the statement runs and writes a log line on every sync, not only when the size changes.
        /// </summary>
        void SQL_AlterSize(RA_DBSync.Sync_Value _Value, DBLayer_Value _DBLayer)
        {
            string sLog_Text = "";

            try
            {
                // A missing column, for example one that has not been renamed yet, is skipped and
                // counts as a success.
                if (General_Class.Check_Field_Exist(_DBLayer.DBConnect, _Value.Table_Name, _Value.Column_Name) == true)
                {
                    if (_DBLayer.DBConnect.DBExecuteNonQuery(_Value.Query) == false)
                    {
                        throw new Exception("Not applied : " + _Value.Query);
                    }

                    sLog_Text = string.Format("----> {0} - Alter Size {1}  ",
                                                            _Value.Table_Name, _Value.Column_Name);
                    UpdateUI(sLog_Text);
                }

                // A resize that the database accepts counts as a success here, and so does a
                // skipped resize.
                this.iSuccess = iSuccess + 1;
            }
            catch (Exception ex)
            {
                this.iFailed = iFailed + 1;
                UpdateUI("--------> Failed to apply patch : " + ex.Message);
            }
        }
        #endregion




    }
}
