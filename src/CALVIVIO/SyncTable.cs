namespace SolvoRio.CALVIVIO
{
    /// <summary>
    /// Column lists of the TableCenter and system control tables.
    /// </summary>
    public class SyncTable
    {
        public class TableCenter
        {
            /// <summary>
            /// Each text begins with its table name, so callers write only "CREATE TABLE " before it.
            /// Vessel_ID and Code are the old names that Patch_TableCenter renames to CodeID.
            /// </summary>
            public class TableStruct
            {
                public static string ShippingAgent = "ShippingAgent ( [CODE] [nchar] (10) NULL, [DESCRIPTION] [nchar] (60) NULL )";
                public static string VslProfile = "VESSEL_Details ( [Vessel_ID] [nchar] (10) NULL, [Vessel_Name] [nchar] (35) NULL, [Call_Sign] [nchar] (10) NULL )";
                public static string VesselID = "VesselID ( [Code] [nchar] (10) NULL, [DESCRIPTION] [nchar] (60) NULL, [Last_Update] [nchar] (10) NULL )";
                public static string uVesselID = "uVesselID ( [Code] [nchar] (10) NULL, [Vessel_Name] [nchar] (35) NULL )";
                public static string SCN_Journey = "SCN_Journey ( [SCN_No] [nchar] (35) NULL, [Vessel_ID] [nchar] (10) NULL, [Journey_No] [nchar] (35) NULL )";
                public static string C_Station = "STATION ( [CODE] [nchar] (3) NULL, [DESCRIPTION] [nchar] (60) NULL )";
                public static string Vessel_Agents = "Vessel_Agents ( [Vessel_ID] [nchar] (10) NULL, [Agent_Code] [nchar] (10) NULL )";
                public static string uCustomsTableID = "uCustomsTableID ( [SetCode] [nchar] (10) NULL, [CODE] [nchar] (10) NULL, [DESCRIPTION] [nchar] (60) NULL )";
                public static string UOM_Unit = "UOMUnit ( [CODE] [nchar] (3) NULL, [DESCRIPTION] [nchar] (35) NULL )";
            }
        }

        public class uCustoms
        {
            public class TableCenter
            {
                public static string StorageLocation = "StorageLocation ( [CODE] [nchar] (10) NULL, [DESCRIPTION] [nchar] (60) NULL )";
            }
        }

        public class SystemControl
        {
            /// <summary>
            /// Column lists beginning " (": the table name is written before them. ROC_No holds
            /// RASecurity.EnDecrypt of the company's registration number.
            /// </summary>
            public class SQL_Struct
            {
                public static string RA_Profile = " ( [Company_Name] [nchar] (60) NULL, [ROC_No] [nchar] (50) NULL, [DLL_Control] [nchar] (100) NULL )";
                public static string RA_License = " ( [ROC_No] [nchar] (50) NULL )";
            }
        }
    }
}
