/*
 * Holds T-SQL column definitions for three tables tied to house documents: a send log, a NOC
 * container list and a NOC application. All three are public static strings in the nested
 * Table_Struct class, read as SyncSQL_House.Table_Struct.<name>. The outer and inner constructors
 * do nothing. The layouts are not all built the same way: two strings already begin with their
 * table name and one does not, so the text a caller places before each one differs.
 */
namespace SolvoRio.CALVIVIO
{
    public class SyncSQL_House
    {
        public SyncSQL_House()
        {
        }

        public class Table_Struct
        {
            public Table_Struct()
            {
            }


            /// <summary>
            /// Unlike NOC_CT and NOC_Apply below, this string begins at the parenthesis, so its
            /// table name has to be supplied separately. Trx_JobNo is its one NOT NULL column. The
            /// send moment is split into a datetime Send_Date and a ten-character Send_Time text.
            /// </summary>
            public static string HseShare_SendLog = " ( [BranchID][nchar](5) NULL, " +
                                                "[Trx_JobNo] [nchar] (10) NOT NULL, " +
                                                " [Ocean_DocNo] [nchar] (35) NULL, " +
                                                "[House_DocNo] [nchar] (35) NULL, " +
                                                "[Hse_GUID] [nchar] (35) NULL, " +
                                                " [Trade_Type] [nchar] (1) NULL, "+
                                                "[Trx_Module] [nchar] (10) NULL, "+
                                                "[Trx_GUID] [nchar] (35) NULL, "+
                                                " [By_UserID] [nchar] (10) NULL, "+
                                                "[By_UserName] [nchar] (35) NULL, "+
                                                "  [Send_Date] [datetime] NULL, " +
                                                "[Send_Time] [nchar] (10) NULL, " +
                                                "[Send_Code] [nchar] (35) NULL "+
                                                ")";
            /// <summary>
            /// Starts with the table name NOC_CT, so it forms the whole part of a CREATE TABLE
            /// after the keywords. NOC_JobNo is the only required column. NOC_JobNo and NOC_GUID
            /// also appear in NOC_Apply, but no key or foreign key is declared, so nothing in the
            /// schema ties the rows together.
            /// </summary>
            public static string NOC_CT = "NOC_CT ( [BranchID][nchar](5) NULL, " +
                                            "[NOC_JobNo] [nchar] (10) NOT NULL, " +
                                            " [NOC_GUID] [nchar] (35) NULL, " +
                                            " [CT_No] [nchar] (17) NULL, " +
                                            "[CT_Size] [nchar] (4) NULL, " +
                                            "[is_ISOType] [bit] NULL, " +
                                            " [ISO_SizeType] [nchar] (4) NULL, " +
                                            "[Load_Type] [nchar] (3) NULL " +
                                            ")";

            /// <summary>
            /// Also carries its own table name; having no space before the parenthesis is accepted
            /// by T-SQL. Of its 25 columns only NOC_JobNo is NOT NULL. Remark is ntext, which
            /// cannot be compared with = or sorted on. The nchar columns come back padded with
            /// spaces to their declared length: a 3-character CE_JobNo, for example, reads back as
            /// 10 characters.
            /// </summary>
            public static string NOC_Apply = "NOC_Apply( [BranchID] [nchar] (5) NULL, " +
                                            "[NOC_JobNo] [nchar] (10) NOT NULL, " +
                                            "[Decl_Type] [nchar] (1) NULL,  " +
                                            " [Journey_No] [nchar] (35) NULL, " +
                                            "[SCN_No] [nchar] (35) NULL, " +
                                            "[Open_Date] [datetime] NULL,  " +
                                            " [Agent_Type] [nchar] (10) NULL, " +
                                            "[Agent_ROC] [nchar] (20) NULL, " +
                                            "[Agent_OnlineID] [nchar] (10) NULL,  " +
                                            " [Agent_Name] [nchar] (35) NULL, " +
                                            "[Agent_uCustomsID] [nchar] (17) NULL, " +
                                            "[Ocean_DocNo] [nchar] (35) NULL, " +
                                            " [House_DocNo] [nchar] (35) NULL, " +
                                            "[Remark] [ntext] NULL, " +
                                            "[NOC_GUID] [nchar] (35) NULL, " +
                                            "[Sending] [bit] NULL, " +
                                            " [Send_Date] [datetime] NULL, " +
                                            "[Send_Time] [nchar] (10) NULL, " +
                                            "[Hse_GUID] [nchar] (35) NULL, " +
                                            " [CE_JobNo] [nchar] (10) NULL, " +
                                            "[Sender_Name] [nchar] (35) NULL, " +
                                            "[Sender_OnlineID] [nchar] (10) NULL, " +
                                            " [With_eMail] [bit] NULL, " +
                                            "[Recv_eMail] [nchar] (50) NULL, " +
                                            "[Recv_Name] [nchar] (35) NULL " +
                                            ")";
        }



    }
}
