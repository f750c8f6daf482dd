using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace SolvoRio.Library.DBLayer
{
    /// <summary>
    /// One SQL Server connection, opened by the name of a connection string in the host's config
    /// file (connectionStrings section).
    /// </summary>
    public class DBLayer_Connection
    {
        public SqlConnection MSSQLConnection = new SqlConnection();

        /// <summary>
        /// Opens the named connection string; false where the name is not configured or the server
        /// refuses. An open connection is closed first, so the same object can be opened again.
        /// </summary>
        public bool Open_DBConnection(string sConnection_Name)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings[sConnection_Name];
            if (setting == null)
            {
                return false;
            }
            try
            {
                MSSQLConnection.Close();
                MSSQLConnection.ConnectionString = setting.ConnectionString;
                MSSQLConnection.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the statement; a statement the server rejects, or an empty one, throws.
        /// </summary>
        public bool DBExecuteNonQuery(string sqlstr)
        {
            using (SqlCommand command = new SqlCommand(sqlstr, MSSQLConnection))
            {
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Fills the table of that name in the data set with the rows of the query.
        /// </summary>
        public void GetTableRecords(string sTable_Name, string sqlstr, ref DataSet sSet)
        {
            using (SqlDataAdapter adapter = new SqlDataAdapter(sqlstr, MSSQLConnection))
            {
                adapter.Fill(sSet, sTable_Name);
            }
        }
    }

    /// <summary>
    /// A connection and the data set that a lookup fills, handed between the record helpers.
    /// </summary>
    public class DBLayer_Value
    {
        public DBLayer_Connection DBConnect;
        public DataSet DBDataset;
    }

    /// <summary>
    /// A link record: whether it was found, and the history database that it names.
    /// </summary>
    public class RA_PathInfo
    {
        public bool Status_OK = false;
        public string History_DB = "";
    }
}
