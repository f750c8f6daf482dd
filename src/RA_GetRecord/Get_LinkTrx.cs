using System;
using System.Data;
using System.Data.SqlClient;
using SolvoRio.Library.DBLayer;

namespace SolvoRio.RA_GetRecord.Integration
{
    /// <summary>
    /// Reads the link records of TableDB's System_Link table (schema/System_Link.sql).
    /// </summary>
    public class Get_LinkTrx
    {
        /// <summary>
        /// The link record of the section, read into DBV.DBDataset; Status_OK is false where there
        /// is none, it names no history database, or the query fails.
        /// </summary>
        public static RA_PathInfo SystemLink_Record(string sSection, DBLayer_Connection _DBConnect, ref DBLayer_Value DBV)
        {
            RA_PathInfo RA_Obj = new RA_PathInfo();
            try
            {
                using (SqlCommand command = new SqlCommand("SELECT History_DB FROM System_Link WHERE Section = @Section", _DBConnect.MSSQLConnection))
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    command.Parameters.AddWithValue("@Section", sSection);
                    adapter.Fill(DBV.DBDataset, "System_Link");
                }
                DataTable table = DBV.DBDataset.Tables["System_Link"];
                if (table.Rows.Count > 0)
                {
                    RA_Obj.History_DB = Convert.ToString(table.Rows[0]["History_DB"]).Trim();
                    RA_Obj.Status_OK = RA_Obj.History_DB != "";
                }
            }
            catch (Exception)
            {
                RA_Obj.Status_OK = false;
            }
            return RA_Obj;
        }
    }
}
