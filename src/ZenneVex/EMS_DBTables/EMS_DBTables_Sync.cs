/*
 * Names and column layouts for fifteen tables covering code lists, NOC submissions, manifest
 * amendments, journey and port details, nil-cargo declarations, trade document responses, shared
 * response status and an XML file queue. Table_Name holds each physical name as a constant.
 * Table_Structure holds a column list that begins at the opening parenthesis, so a full definition
 * is the name followed by its layout. For example, Table_Name.SA_XMLQueue +
 * Table_Structure.SA_XMLQueue starts "XMLFile_Queue ( [FileName]...". Thirteen pairs share a
 * member name; the two trade document response pairs do not, and nothing in code ties the classes
 * together.
 */
using System;

namespace SolvoRio.ZenneVex.EMS_DBTables
{
    /// <summary>
    /// Constants are compiled into the code that reads them, so changing a value means rebuilding
    /// every user. Several values differ from their member names; for example, My_PortOperator is
    /// Table3Code and NOCSubmit_Header is MFT_NOCHeader.
    /// </summary>
    public class Table_Name
    {

        public const string My_PortOperator = "Table3Code";
        public const string STA_Code = "STACode";

        public const string CELC_TableForm = "CELC_TableForm";
        public const string Port_TableID = "Port_TableID";

        /// <summary>
        /// Both NOC table names carry an MFT_ prefix that their member names lack. Table_Structure
        /// keeps their layouts under the member names NOCSubmit_Header and NOCSubmit_AgentBL.
        /// </summary>
        public const string NOCSubmit_Header = "MFT_NOCHeader";
        public const string NOCSubmit_AgentBL = "MFT_NOCAgentBL";

        public const string MFTAmend_Header = "MFTAmend_Header";
        public const string Journey_PortOpr = "Journey_PortOpr";

        public const string NilCargo_JourneySCN = "NilCargo_JourneySCN";
        public const string NilCargo_Resp = "NilCargo_Resp";

        /// <summary>
        /// These members are named TradeDocResp_Header and TradeDocResp_Trx here but
        /// TradeDoc_RespHeader and TradeDoc_RespTrx in Table_Structure, so their layouts cannot be
        /// found by matching member names. The header's table name is TradeDoc_Response.
        /// </summary>
        public const string TradeDocResp_Header = "TradeDoc_Response";
        public const string TradeDocResp_Trx = "TradeDoc_RespTrx";

        public const string MFT_ControlSCN = "MFT_ControlSCN";
        public const string Share_RespStatus = "Share_RespStatus";

        /// <summary>
        /// SA_XMLQueue maps to the table XMLFile_Queue, whose layout is
        /// Table_Structure.SA_XMLQueue.
        /// </summary>
        public const string SA_XMLQueue = "XMLFile_Queue";
    }

    /// <summary>
    /// Every field is a public static string rather than a constant or read-only field, so any code
    /// can replace a layout at run time. Each one begins with an opening parenthesis and carries no
    /// table name.
    /// </summary>
    public class Table_Structure
    {
        public Table_Structure()
        {
        }

        /// <summary>
        /// Four short, nullable code columns for the table named Table3Code. TYPE allows 3
        /// characters, and CODE and SUB_CODE allow 10 each.
        /// </summary>
        public static string My_PortOperator = " ([TYPE][nchar](3) NULL, " +
                                        "[CODE] [nchar] (10) NULL, "+
                                        " [DESCRIPTION] [nchar] (35) NULL, "+
                                        "[SUB_CODE] [nchar] (10) NULL "+
                                        ")";

        /// <summary>
        /// Description and Notes are ntext, which holds large text but cannot be used with = or
        /// ORDER BY. CODE is a 25-character nchar padded with trailing spaces.
        /// </summary>
        public static string STA_Code = " ([CODE][nchar](25) NULL, " +
                                        "[Description] [ntext] NULL, "+
                                        " [Notes] [ntext] NULL "+
                                        ")";

        /// <summary>
        /// The only layout here that uses nvarchar, which is not space-padded, for TYPE, CODE and
        /// DESCRIPTION. It is also the only one with two NOT NULL columns. The \t before ValueNo is
        /// a tab, which SQL treats as whitespace.
        /// </summary>
        public static string CELC_TableForm = " ([TYPE][nvarchar](3) NOT NULL, " +
                                           " [CODE] [nvarchar] (10) NOT NULL,  " +
                                           " [DESCRIPTION] [nvarchar] (50) NULL, " +
                                           "[ValueType] [nchar] (1) NULL, "+
                                            "\t[ValueNo] [nchar] (10) NULL " +
                                            ") ";

        /// <summary>
        /// SetCode, TypeCode and CODE allow 10 characters each, with a 60-character DESCRIPTION.
        /// Every column accepts NULL.
        /// </summary>
        public static string Port_TableID = " ( [SetCode][nchar](10) NULL, " +
                                    "[TypeCode] [nchar] (10) NULL, " +
                                    " [CODE] [nchar] (10) NULL, " +
                                    "[DESCRIPTION] [nchar] (60) NULL " +
                                    ") ";


        /// <summary>
        /// Job_No is the one required column. FromAgent_Type holds only 2 characters, against 10
        /// for ToAgent_Type in NOCSubmit_AgentBL, so the same value may not fit both.
        /// </summary>
        public static string NOCSubmit_Header = " ( [BranchID][nchar](5) NULL, " +
                                    "[Job_No] [nchar] (10) NOT NULL, " +
                                    " [uC_MFTNo] [nchar] (35) NULL, " +
                                    "[Open_Date] [datetime] NULL, " +
                                    " [Decl_Type] [nchar] (1) NULL, "+ 
                                    "[FromAgent_Type] [nchar] (2) NULL, " +
                                    " [FromAgent_Code] [nchar] (10) NULL, "+
                                    "[FromAgent_Name] [nchar] (35) NULL, " +
                                    " [FromAgent_uCustomsID] [nchar] (17) NULL, " +
                                    "[SCN_No] [nchar] (35) NULL, " +
                                    " [Journey_No] [nchar] (35) NULL, " +
                                    "[MFT_JobNo] [nchar] (10) NULL, "+
                                    " [NOC_GUID] [nchar] (35) NULL " +
                                    ") ";

        /// <summary>
        /// Shares Job_No, uC_MFTNo and NOC_GUID with NOCSubmit_Header, with no key declared.
        /// With_CT and With_Vehicle are bit flags that also accept NULL besides 0 and 1.
        /// </summary>
        public static string NOCSubmit_AgentBL = " ( [BranchID][nchar](5) NULL, " +
                                    "[Job_No] [nchar] (10) NOT NULL, " +
                                    " [uC_MFTNo] [nchar] (35) NULL, " +
                                    "[NOC_GUID] [nchar] (35) NULL, " +
                                    " [ToAgent_Type] [nchar] (10) NULL, " +
                                    "[ToAgent_Code] [nchar] (10) NULL, " +
                                    " [ToAgent_Name] [nchar] (35) NULL, " +
                                    "[ToAgent_uCustomsID] [nchar] (17) NULL, " +
                                    " [TradeDoc_No] [nchar] (35) NULL, " +
                                    "[TradeDoc_Date] [datetime] NULL, " +
                                    " [AgentBL_GUID] [nchar] (35) NULL, " +
                                    "[With_CT] [bit] NULL, " +
                                    "[With_Vehicle] [bit] NULL, " +
                                    " [Trade_Term] [nchar] (1) NULL " +
                                    ") ";

        /// <summary>
        /// Decl_Type is nchar(2) here, while NOCSubmit_Header, TradeDoc_RespHeader and
        /// TradeDoc_RespTrx use nchar(1). The manifest moment is split into the datetime uCMFT_Date
        /// and the 10-character text uCMFT_Time.
        /// </summary>
        public static string MFTAmend_Header = " ( [BranchID] [nchar](5) NULL, " +
                                    "[Job_No][nchar](10) NOT NULL, " +
                                    " [Open_Date] [datetime] NULL, " +
                                    "[Msg_Type] [nchar] (10) NULL, " +
                                    " [Decl_Type] [nchar] (2) NULL, " +
                                    "[MFT_JobNo] [nchar] (10) NULL, " +
                                    " [MFT_GUID] [nchar] (35) NULL, "+
                                    "[uC_MFTNo] [nchar] (35) NULL, " +
                                    " [uCMFT_Date] [datetime] NULL, " +
                                    "[uCMFT_Time] [nchar] (10) NULL, " +
                                    " [UserID] [nchar] (10) NULL, " +
                                    "[UserName] [nchar] (35) NULL, " +
                                    " [SCN_No] [nchar] (35) NULL, " +
                                    "[Journey_No] [nchar] (35) NULL, " +
                                    " [Amend_GUID] [nchar] (35) NULL " + 
                                    ") ";

        /// <summary>
        /// ETA_Time and ETD_Time are nchar(5) here but nchar(10) in NilCargo_JourneySCN and
        /// MFT_ControlSCN, so a time longer than five characters from those tables will not fit.
        /// Port_Opr is nchar(10) here against char(10) there.
        /// </summary>
        public static string Journey_PortOpr = " ( [BranchID][nchar](5) NULL, " +
                                    "[Job_No] [nchar] (10) NOT NULL, " +
                                    " [Port_Opr] [nchar] (10) NULL, "+
                                    "[Customs_Station] [nchar] (3) NULL, " +
                                    " [Pilotage_TugBoat] [nchar] (10) NULL, "+
                                    "[Port_Yard] [nchar] (6) NULL, " +
                                    " [ETA_Date] [datetime] NULL, " +
                                    "[ETA_Time] [nchar] (5) NULL, " +
                                    " [ETD_Date] [datetime] NULL, " +
                                    "[ETD_Time] [nchar] (5) NULL, " +
                                    " [Line_No] [nchar] (1) NULL, "+
                                    "[Rec_GUID] [nchar] (35) NULL "+
                                    ") ";

        /// <summary>
        /// Has the same thirteen columns, with the same types, as MFT_ControlSCN, plus BranchID and
        /// a required Job_No in front. Port_Opr is char, not nchar, so it stores non-Unicode text.
        /// </summary>
        public static string NilCargo_JourneySCN = " ( [BranchID] [nchar](5) NULL, " +
                                    "[Job_No][nchar](10) NOT NULL, " +
                                    " [SCN_No] [nchar] (35) NULL, " +
                                    "[Vessel_ID] [nchar] (10) NULL, " +
                                    " [Vessel_Name] [nchar] (35) NULL, " +
                                    "[Call_Sign] [nchar] (10) NULL, " +
                                    " [Voy_No] [nchar] (35) NULL, " +
                                    "[ETA_Date] [datetime] NULL, " +
                                    " [ETA_Time] [nchar] (10) NULL, " +
                                    "[ETD_Date] [datetime] NULL, " +
                                    " [ETD_Time] [nchar] (10) NULL, " +
                                    "[JourneyNo_Import] [nchar] (35) NULL, "+
                                    " [JourneyNo_Export] [nchar] (35) NULL, " +
                                    "[Port_Opr] [char](10) NULL, " +
                                    " [At_Port] [nchar] (5) NULL " +
                                    ") ";

        /// <summary>
        /// The host moment keeps a separate 10-character Host_Time beside Host_Date, while
        /// uC_RespDate is a single datetime. Host_Remark and uC_Remarks are ntext, and
        /// uC_StatusDesc allows only 15 characters.
        /// </summary>
        public static string NilCargo_Resp = " ( [BranchID][nchar](5) NULL, " +
                                    "[Job_No] [nchar] (10) NOT NULL, " +
                                    " [Decl_Type] [nchar] (2) NULL, "+
                                    "[SCN_No] [nchar] (35) NULL, " +
                                    " [Send_Code] [nchar] (35) NULL, " +
                                    "[Host_Status] [nchar] (15) NULL, " +
                                    " [Host_Time] [nchar] (10) NULL, " +
                                    "[Host_Date] [datetime] NULL, " +
                                    " [Host_Remark] [ntext] NULL, " +
                                    "[MFT_GUID] [nchar] (35) NULL, " +
                                    " [uC_MFTNo] [nchar] (35) NULL, " +
                                    "[uC_RespDate] [datetime] NULL, " +
                                    " [uC_Remarks] [ntext] NULL, " +
                                    "[uC_MFTStatus] [nchar] (15) NULL, " +
                                    " [uC_CodeStatus] [nchar] (10) NULL, " +
                                    "[uC_StatusDesc] [nchar] (15) NULL, "+
				                    " [Journey_No] [nchar] (35) NULL "+ 
                                    ")";

        /// <summary>
        /// Job_No is required. TradeDoc_No is 25 characters here while NOCSubmit_AgentBL allows 35,
        /// and uC_MFTNo is 50 against 35 in the NOC and amendment layouts.
        /// </summary>
        public static string TradeDoc_RespHeader = " ( [BranchID][nchar](5) NULL, " +
                                               "[Job_No] [nchar] (10) NOT NULL, " +
                                               " [Decl_Type] [nchar] (1) NULL, " +
                                               "[BatchID] [nchar] (35) NULL, " +
                                               " [TradeDoc_No] [nchar] (25) NULL, " +
                                               "[TradeDoc_GUID] [nchar] (35) NULL, " +
                                               " [MFT_GUID] [nchar] (35) NULL, " +
                                               "[Rec_GUID] [nchar] (35) NULL, " +
                                               " [uC_Status] [nchar] (10) NULL, " +
                                               "[uC_StatusDesc] [nchar] (35) NULL, " +
                                               " [uC_SecurityCode] [nchar] (35) NULL, " +
                                               "[uC_MFTNo] [nchar] (50) NULL, " +
                                               " [uC_BLStatus] [nchar] (35) NULL "+
                                               ") ";

        /// <summary>
        /// Shares BatchID, TradeDoc_GUID and MFT_GUID with TradeDoc_RespHeader but declares no key.
        /// The \t before Rec_GUID is whitespace to SQL, and Fault_Descr is capped at 100
        /// characters.
        /// </summary>
        public static string TradeDoc_RespTrx = " ( [BranchID][nchar](5) NULL," +
                                                "[Job_No] [nchar] (10) NOT NULL, " +
                                                " [BatchID] [nchar] (35) NULL, " +
                                                "[Decl_Type] [nchar] (1) NULL, " +
                                                " [TradeDoc_No] [nchar] (25) NULL, " +
                                                "[TradeDoc_GUID] [nchar] (35) NULL, " +
                                                " [MFT_GUID] [nchar] (35) NULL," +
				                                "\t[Rec_GUID] [nchar] (35) NULL, " +
                                                " [Fault_Code] [nchar] (10) NULL, " +
                                                "[Fault_Category] [nchar] (10) NULL, " +
                                                " [Fault_Value] [nchar] (100) NULL," +
                                                "[Fault_Descr] [nchar] (100) NULL "+
                                                ") ";

        /// <summary>
        /// Carries no BranchID or Job_No and has no required column, so nothing in the layout stops
        /// two rows from having the same SCN_No.
        /// </summary>
        public static string MFT_ControlSCN = " ( [SCN_No][nchar](35) NULL, " +
                                            "[Vessel_ID] [nchar] (10) NULL, "+
                                            " [Vessel_Name] [nchar] (35) NULL, " +
                                            "[Call_Sign] [nchar] (10) NULL, " +
                                            " [Voy_No] [nchar] (35) NULL, " +
                                            "[ETA_Date] [datetime] NULL, " +
                                            " [ETA_Time] [nchar] (10) NULL, " +
                                            "[ETD_Date] [datetime] NULL, " +
                                            " [ETD_Time] [nchar] (10) NULL, " +
                                            "[JourneyNo_Import] [nchar] (35) NULL, "+
                                            " [JourneyNo_Export] [nchar] (35) NULL,"+
                                            "\t[Port_Opr] [char](10) NULL, "+
                                            " [At_Port] [nchar] (5) NULL "+
                                            ")";

        /// <summary>
        /// No column is required, since Job_No here allows NULL. BatchID is 50 characters rather
        /// than 35, and Fault_Descr is char(350), which is non-Unicode and padded to 350
        /// characters.
        /// </summary>
        public static string Share_RespStatus = " ( [BranchID][nchar](5) NULL, " +
                                                "[Job_No] [nchar] (10) NULL, " +
                                                " [Module_ID] [nchar] (10) NULL, " +
                                                "[MFT_GUID] [nchar] (35) NULL, "+
                                                " [BatchID] [nchar] (50) NULL, " +
                                                "[Rec_GUID] [nchar] (35) NULL, " +
                                                " [uC_Status] [nchar] (10) NULL, " +
                                                "[Fault_Value] [nchar] (35) NULL, " +
                                                " [Fault_Code] [nchar] (10) NULL, " +
                                                "[Fault_Descr] [char](350) NULL "+
                                                ")";

        /// <summary>
        /// Queue rows have no BranchID and no required column. FileName allows 100 characters while
        /// XML_File allows only 10, and Download_Date is the one datetime column.
        /// </summary>
        public static string SA_XMLQueue = " ( [FileName][nchar](100) NULL, " +
                                    "[eDoc_GUID] [nchar] (35) NULL, " +
                                    "[eDoc_Type] [nchar] (10) NULL, " +
                                    " [Doc_Type] [nchar] (20) NULL,"+
                                    "\t[Doc_No] [nchar] (35) NULL,"+
                                    "[Status] [nchar] (20) NULL, " +
                                    " [Send_Code] [nchar] (35) NULL, " +
                                    "[Rec_GUID] [nchar] (35) NULL, " +
                                    " [Download_Date] [datetime] NULL, " +
                                    "[XML_File] [nchar] (10) NULL " +
                                    ")";
    }
}
