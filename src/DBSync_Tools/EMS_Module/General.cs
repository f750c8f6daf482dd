/*
 * Collects helpers for reading a file's version and for probing a SQL Server database: whether a
 * column, column type, table or matching row exists, and whether a table has rows. Five of the
 * probes build SQL text and run it through the connection's GetTableRecords into a named table of
 * a new DataSet. They answer from that table's row count. Check_Field_Type instead runs a
 * parameterised command on the connection's MSSQLConnection. Each probe catches every exception
 * and returns its default, so a failure looks the same as a negative answer.
 */
using System;
using System.Text;

namespace SolvoRio.DBSync_Tools.EMS_Module
{
    public class General
    {
        public void GetFileVersion(string filename, ref string sMajor, ref string sMinor, ref string sBuild, ref string sRevision, ref string errmsg)
        {
            try
            {
                sMajor = "";
                sMinor = "";
                sBuild = "";
                sRevision = "";
                errmsg = "";
                if (System.IO.File.Exists(filename))
                {

                    System.Diagnostics.FileVersionInfo myFI = System.Diagnostics.FileVersionInfo.GetVersionInfo(filename);
                    sMajor = myFI.FileMajorPart.ToString();
                    sMinor = myFI.FileMinorPart.ToString();
                    sBuild = myFI.FileBuildPart.ToString();
                    sRevision = myFI.FilePrivatePart.ToString();
                }
                else
                {
                    errmsg = "File not found.";
                }
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
            }
        }

        /// <summary>
        /// Used on values placed between single quotes in SQL text: each quote is doubled, so it's
        /// becomes it''s, and null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Matches column and table name in information_schema.columns with no schema filter, so a
        /// table of that name in any schema the connection sees answers true.
        /// </summary>
        public bool Check_Field_Exist(SolvoRio.Library.DBLayer.DBLayer_Connection DBConnect,
    string sTable_Name, string sField_Name)
        {
            bool Check_Field_Exist = false;
            System.Data.DataSet sSet = new System.Data.DataSet();
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();

            sqlstr.AppendLine("SELECT column_name FROM information_schema.columns WHERE column_name ='" + SqlText(sField_Name) + "'");
            sqlstr.AppendLine("AND table_name = '" + SqlText(sTable_Name) + "'");

            try
            {
                DBConnect.GetTableRecords("FIELD_CHECK", sqlstr.ToString(), ref sSet);
                // If no FIELD_CHECK table was added, the DataSet indexer yields null; the
                // exception this causes is caught and the answer is false.
                if (sSet.Tables["FIELD_CHECK"].Rows.Count > 0)
                {
                    Check_Field_Exist = true;
                }
                else
                {
                }
            }
            catch (Exception)
            {
                Check_Field_Exist = false;
            }
            return Check_Field_Exist;
        }

        /// <summary>
        /// True only where the column exists with that data type, such as "datetime"; a query
        /// failure answers false.
        /// </summary>
        public bool Check_Field_Type(SolvoRio.Library.DBLayer.DBLayer_Connection DBConnect,
    string sTable_Name, string sField_Name, string sField_Type)
        {
            bool Check_Field_Type = false;

            try
            {
                // Uses MSSQLConnection as it stands, so it must already be open, and a closed
                // connection throws into the catch, giving false. data_type holds the bare type
                // name, such as "nchar" rather than "nchar(3)".
                using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(
                    "SELECT column_name FROM information_schema.columns WHERE table_name = @Table_Name" +
                    " AND column_name = @Field_Name AND data_type = @Field_Type", DBConnect.MSSQLConnection))
                {
                    command.Parameters.AddWithValue("@Table_Name", sTable_Name);
                    command.Parameters.AddWithValue("@Field_Name", sField_Name);
                    command.Parameters.AddWithValue("@Field_Type", sField_Type);
                    // ExecuteScalar gives null when no row matches, so any returned column name
                    // means the column has that type.
                    Check_Field_Type = command.ExecuteScalar() != null;
                }
            }
            catch (Exception)
            {
                Check_Field_Type = false;
            }
            return Check_Field_Type;
        }

        /// <summary>
        /// Treats a table as present when information_schema.columns lists any column for that
        /// name. Views are listed there too, so a view of the same name also answers true.
        /// </summary>
        public bool Check_Table_Exist(SolvoRio.Library.DBLayer.DBLayer_Connection DBConnect,
         string sTable_Name)
        {
            bool Check_Table_Exist = false;
            System.Data.DataSet sSet = new System.Data.DataSet();
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();

            sqlstr.AppendLine("SELECT column_name FROM information_schema.columns WHERE");
            sqlstr.AppendLine("table_name = '" + SqlText(sTable_Name) + "'");

            try
            {
                DBConnect.GetTableRecords("TABLE_CHECK", sqlstr.ToString(), ref sSet);
                if (sSet.Tables["TABLE_CHECK"].Rows.Count > 0)
                {
                    Check_Table_Exist = true;
                }
                else
                {
                }
            }
            catch (Exception)
            {
                Check_Table_Exist = false;
            }
            return Check_Table_Exist;
        }

        /// <summary>
        /// The table and field names go into the text as given and only the value is quoted, so the
        /// names must already be valid SQL identifiers. Any matching row answers true.
        /// </summary>
        public bool Check_Record_Exist(SolvoRio.Library.DBLayer.DBLayer_Connection DBConnect,
          string sTable_Name, string sField_Name, string sRecord)
        {
            bool Check_Record_Exist = false;
            System.Data.DataSet sSet = new System.Data.DataSet();
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();

            sqlstr.AppendLine("SELECT * FROM " + sTable_Name + "");
            sqlstr.AppendLine("WHERE " + sField_Name + " ='" + SqlText(sRecord) + "'");

            try
            {
                DBConnect.GetTableRecords("RECORD_CHECK", sqlstr.ToString(), ref sSet);
                if (sSet.Tables["RECORD_CHECK"].Rows.Count > 0)
                {
                    Check_Record_Exist = true;
                }
                else
                {
                }
            }
            catch (Exception)
            {
                Check_Record_Exist = false;
            }
            return Check_Record_Exist;
        }

        /// <summary>
        /// Same as Check_Record_Exist with a second equality joined by AND; for A = '1' and B =
        /// '2', only rows matching both count.
        /// </summary>
        public bool Check_Record_Exist_2Keys(SolvoRio.Library.DBLayer.DBLayer_Connection DBConnect,
          string sTable_Name, string sField_Name, string sRecord, string sField_Name2, string sRecord2)
        {
            bool Check_Record_Exist = false;
            System.Data.DataSet sSet = new System.Data.DataSet();
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();

            sqlstr.AppendLine("SELECT * FROM " + sTable_Name + "");
            sqlstr.AppendLine("WHERE " + sField_Name + " ='" + SqlText(sRecord) + "'");
            sqlstr.AppendLine("AND " + sField_Name2 + " ='" + SqlText(sRecord2) + "'");

            try
            {
                DBConnect.GetTableRecords("RECORD_CHECK", sqlstr.ToString(), ref sSet);
                if (sSet.Tables["RECORD_CHECK"].Rows.Count > 0)
                {
                    Check_Record_Exist = true;
                }
                else
                {
                }
            }
            catch (Exception)
            {
                Check_Record_Exist = false;
            }
            return Check_Record_Exist;
        }

        /// <summary>
        /// Starts from true, and only a returned row makes it false, so a failing query, such as
        /// one on a missing table, reports the table as empty. It fetches the whole table just to
        /// count its rows.
        /// </summary>
        public bool Check_Table_Empty(SolvoRio.Library.DBLayer.DBLayer_Connection DBConnect,
          string sTable_Name)
        {
            bool Check_Table_Empty = true;
            System.Data.DataSet sSet = new System.Data.DataSet();
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();

            sqlstr.AppendLine("SELECT * FROM " + sTable_Name + "");

            try
            {
                DBConnect.GetTableRecords("RECORD_CHECK", sqlstr.ToString(), ref sSet);
                if (sSet.Tables["RECORD_CHECK"].Rows.Count > 0)
                {
                    Check_Table_Empty = false;
                }
                else
                {
                }
            }
            catch (Exception)
            {
                Check_Table_Empty = true;
            }
            return Check_Table_Empty;
        }
    }
}
