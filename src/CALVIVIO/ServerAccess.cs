using System;
using System.Configuration;
using System.Data.SqlClient;
using SolvoRio.Library.DBLayer;

namespace SolvoRio.CALVIVIO
{
    public class ServerAccess
    {
        /// <summary>
        /// Opens the history database that the link record names, on the server of the SystemDB
        /// connection string, and points DBV.DBConnect at it; false where it won't open.
        /// </summary>
        public static bool History_TrxTable(RA_PathInfo RA_Obj, ref DBLayer_Value DBV)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["SystemDB"];
            if (setting == null || !RA_Obj.Status_OK)
            {
                return false;
            }
            DBLayer_Connection History_DBConnect = new DBLayer_Connection();
            try
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(setting.ConnectionString);
                builder.InitialCatalog = RA_Obj.History_DB;
                History_DBConnect.MSSQLConnection.ConnectionString = builder.ConnectionString;
                History_DBConnect.MSSQLConnection.Open();
            }
            catch (Exception)
            {
                return false;
            }
            DBV.DBConnect = History_DBConnect;
            return true;
        }
    }
}
