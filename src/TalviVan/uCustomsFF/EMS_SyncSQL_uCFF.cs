/*
 * Pairs table names with column definitions for five tables: house document response headers and
 * fault lines, cancellation extras, corrections, and a country/location code list. TableName holds
 * the names and SQL_Struct holds, under the same member names, column lists that begin at the
 * opening parenthesis. A full definition is the name from one class followed by the string from
 * the other. For example, TableName.Hse_RespTrx + SQL_Struct.Hse_RespTrx gives
 * "HseTradeDoc_RespTrx ( [BranchID]...". Nothing in either class enforces that pairing.
 */
using System;

namespace SolvoRio.TalviVan.uCustomsFF
{
    /// <summary>
    /// Being const, these values are copied at compile time into any assembly that uses them, so
    /// renaming a table means rebuilding those assemblies. Every value differs from its member
    /// name; for example, Country_Location is CountryLocation and HouseDoc_Correction is
    /// HseDoc_Correction.
    /// </summary>
    public class TableName
    {
        public const string Country_Location = "CountryLocation";
        public const string Hse_RespTrx = "HseTradeDoc_RespTrx";
        public const string Hse_RespHeader = "HseTradeDoc_RespHeader";
        public const string Cancel_HseDoc_Extra = "Cancel_TradeDoc_Extra";
        public const string HouseDoc_Correction = "HseDoc_Correction";
    }

    /// <summary>
    /// The instance constructor is empty; every member is a static string read without an instance.
    /// </summary>
    public class SQL_Struct
    {
        public SQL_Struct()
        {
        }

        /// <summary>
        /// Job_No is the only NOT NULL column. A row holds one set of fault columns: a code, a
        /// value of up to 100 characters and a description of up to 200. HseBL_GUID, HseMFT_GUID
        /// and Resp_BatchID are stored alongside them.
        /// </summary>
        public static string Hse_RespTrx = " ( [BranchID][nchar](5) NULL, " +
                                    "[Job_No] [nchar] (10) NOT NULL, " +
                                    "[Decl_Type] [nchar] (1) NULL, " +
                                    " [Ocean_DocNo] [nchar] (35) NULL, [House_DocNo] [nchar] (35) NULL, "+
                                    "[HseBL_GUID] [nchar] (35) NULL, " +
                                    " [HseMFT_GUID] [nchar] (35) NULL, "+
                                    "[Fault_Code] [nchar] (10) NULL, "+ 
                                    "[Fault_Value] [nchar] (100) NULL, " +
                                    " [Fault_Desc] [nchar] (200) NULL,"+ 
                                    " [uC_RespDate] [datetime] NULL, "+ 
                                    "[uC_RespTime] [nchar] (10) NULL, " +
                                    " [Resp_BatchID] [nchar] (100) NULL, "+ 
                                    "[Rec_Guid] [nchar] (35) NULL " +
                                    ") ";
        /// <summary>
        /// Unlike the fault table, Job_No here allows NULL, so no column is required. Resp_BatchID,
        /// HseBL_GUID and HseMFT_GUID have the same sizes as in Hse_RespTrx, but no key joins the
        /// two tables.
        /// </summary>
        public static string Hse_RespHeader = " ( [BranchID] [nchar](5) NULL, "+
                                    "[Job_No][nchar](10) NULL," +
                                    " [Decl_Type] [nchar] (1) NULL, " +
                                    " [Resp_BatchID] [nchar] (100) NULL,"+
                                    " [Ocean_DocNo] [nchar] (35) NULL, " +
                                    "[House_DocNo] [nchar] (35) NULL, " +
                                    " [HseBL_GUID] [nchar] (35) NULL, "+ 
                                    "[HseMFT_GUID] [nchar] (35) NULL, "+ 
                                    "[uC_Status] [nchar] (10) NULL, "+
                                    " [uC_StatusDesc] [nchar] (200) NULL, "+ 
                                    "[uC_RespDate] [datetime] NULL, "+ 
                                    "[uC_RespTime] [nchar] (10) NULL " +
                                    ")";

        /// <summary>
        /// Holds two parallel status groups, uC_ and SMK_, each with a status and an MFT number.
        /// uC_MFTNo is nchar(100) while SMK_MFTNo is nchar(35), so a value longer than 35
        /// characters fits only the first.
        /// </summary>
        public static string Cancel_HseDoc_Extra = " ( [BranchID][nchar](5) NULL, " +
                                            "[Hse_JobNo] [nchar] (10) NOT NULL, " +
                                            " [Cancel_JobNo] [nchar] (10) NULL, "+
                                            "[House_DocNo] [nchar] (35) NULL, "+ 
                                            "[uC_Status] [nchar] (10) NULL, "+
                                            " [uC_MFTNo] [nchar] (100) NULL, "+ 
                                            "[uC_UniRefNo] [nchar] (100) NULL, "+ 
                                            "[SMK_Status] [nchar] (10) NULL, "+
                                            " [SMK_MFTNo] [nchar] (35) NULL, "+ 
                                            "[SMK_BGMNo] [nchar] (35) NULL, " +
                                            " [Cancel_GUID] [nchar] (35) NULL " +
                                            ")";


        /// <summary>
        /// Hse_JobNo is the only required column. Shipment_Mode holds a single character.
        /// </summary>
        public static string HouseDoc_Correction = " ( [BranchID][nchar](5) NULL, " +
                                                "[Hse_JobNo] [nchar] (10) NOT NULL, " +
                                                " [Ocean_DocNo] [nchar] (35) NULL, " +
                                                "[House_DocNo] [nchar] (35) NULL, "+ 
                                                "[Hse_GUID] [nchar] (35) NULL, " +
                                                " [Shipment_Mode] [nchar] (1) NULL, "+ 
                                                "[Trx_Type] [nchar] (10) NULL, " +
                                                "[Trx_GUID] [nchar] (35) NULL, "+ 
                                                " [Trx_JobNo] [nchar] (10) NULL, "+ 
                                                "[Trx_For] [nchar] (10) NULL " +
                                                " )";

        /// <summary>
        /// No column is NOT NULL. Code holds up to 20 characters and DESCRIPTION up to 60, both
        /// padded with trailing spaces to those lengths.
        /// </summary>
        public static string Country_Location = " ( [Type][nchar](3) NULL, " +
                                                    "[Code] [nchar] (20) NULL, " +
                                                    " [DESCRIPTION] [nchar] (60) NULL, " +
                                                    "[Code_Type] [nchar] (10) NULL, " +
                                                    " [Rec_GUID] [nchar] (35) NULL " +
                                                    ") ";


    }
}
