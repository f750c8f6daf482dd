/*
 * Holds T-SQL column definitions for two amendment tables: a house document amendment header and
 * an extra-details table. Each string starts with its own table name, so it reads as the body of a
 * CREATE TABLE. Both sit in the nested SQL_Struct class, and every constructor is empty. The two
 * tables share Amend_JobNo and Amend_GUID, with no key declared between them.
 */
namespace SolvoRio.TalviVan
{
    public class EMS_House
    {
        public EMS_House()
        {
        }

        public class SQL_Struct
        {
            public SQL_Struct()
            {

            }

            /// <summary>
            /// Hse_JobNo is the only NOT NULL column. Amend_Remark is ntext, and Open_Date and
            /// Trx_Date are separate datetime columns in the same row.
            /// </summary>
            public static string AmendHse_Header = "Amend_HouseDoc ( [BranchID][nchar](5) NULL, "+
                                                    "[Hse_JobNo] [nchar] (10) NOT NULL, "+
                                                    " [Amend_JobNo] [nchar] (10) NULL, [Open_Date] [datetime] NULL, " +
                                                    "[Decl_Type] [nchar] (1) NULL, "+
                                                    " [Ocean_DocNo] [nchar] (35) NULL, [House_DocNo] [nchar] (35) NULL, " +
                                                    "[Amend_For] [nchar] (10) NULL, "+
                                                    " [Amend_Type] [nchar] (10) NULL, [Amend_Remark] [ntext] NULL, "+
                                                    " [Amend_GUID] [nchar] (35) NULL, "+
                                                    " [HseDoc_GUID] [nchar] (35) NULL, [By_UserID] [nchar] (10) NULL, "+
                                                    " [By_UserName] [nchar] (35) NULL, "+
                                                    " [Trx_Date] [datetime] NULL, [SCN_No] [nchar] (35) NULL )";

            /// <summary>
            /// No column is NOT NULL, so a row can exist without any job number. The uC_ and SMK_
            /// groups each hold a registration status and an MFT number, and uC_UniqueNo allows 100
            /// characters.
            /// </summary>
            public static string AmendHse_Extra = "AmendExt_HouseDoc ( [BranchID][nchar](5) NULL, "+
                                                    "[Amend_JobNo] [nchar] (10) NULL, " +
                                                    " [House_DocNo] [nchar] (35) NULL, " +
                                                    "[Amend_GUID] [nchar] (35) NULL, "+
                                                    "[uC_RegStatus] [nchar] (10) NULL, " +
                                                    " [uC_MFTNo] [nchar] (35) NULL, [uC_UniqueNo] [nchar] (100) NULL, " +
                                                    "[SMK_RegStatus] [nchar] (10) NULL, " +
                                                    " [SMK_MFTNo] [nchar] (35) NULL, [SMK_BGMNo] [nchar] (35) NULL )";
        }
               
    }
}
