/*
 * Db runs SQL directly against the configured databases, and Form_Access reaches a form's private
 * members and answers its modal dialogs. Db.Query is the single path to the database: Execute,
 * Columns, Column_Type, Table_Exists and Drop_All_Tables all build on it, reading schema from
 * information_schema.columns. Drive relies on a WinForms timer started before the blocking call,
 * which keeps ticking inside the modal loop that call opens. Each tick lets a step see and act on
 * the dialog shown.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DBSync_Tests
{
    /// <summary>
    /// Reads and writes the stand-in's databases straight through SqlClient, with the connection
    /// strings of this assembly's config file.
    /// </summary>
    public static class Db
    {
        /// <summary>
        /// The history database has no config entry; its connection string is SystemDB's with this
        /// catalog instead.
        /// </summary>
        public const string HistoryDB = "TestHistoryDB";

        public static string ConnectionString(string name)
        {
            if (name == HistoryDB)
            {
                // SystemDB's server and login settings are kept; only Initial Catalog changes.
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(ConnectionString("SystemDB"));
                builder.InitialCatalog = HistoryDB;
                return builder.ConnectionString;
            }
            // A name missing from the config gives a null entry, and reading ConnectionString from
            // it throws.
            return ConfigurationManager.ConnectionStrings[name].ConnectionString;
        }

        public static List<object[]> Query(string db, string sql, params object[] args)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString(db)))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                // Arguments bind by position to @p0, @p1 and so on, so the SQL must use those
                // names in that order.
                for (int i = 0; i < args.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, args[i]);
                connection.Open();
                List<object[]> rows = new List<object[]>();
                // ExecuteReader also runs statements that return no rows, which is how Execute can
                // reuse Query.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        // Each row is a new array in column order; NULL values arrive as
                        // DBNull.Value.
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
                return rows;
            }
        }

        public static void Execute(string db, string sql, params object[] args)
        {
            Query(db, sql, args);
        }

        /// <summary>Column names of the table, in order.</summary>
        public static List<string> Columns(string db, string table)
        {
            // Matches on table name only, across every schema of the connection's catalog.
            return Query(db, "SELECT column_name FROM information_schema.columns WHERE table_name = @p0 ORDER BY ordinal_position", table)
                .Select(r => r[0].ToString()).ToList();
        }

        public static string Column_Type(string db, string table, string column)
        {
            // Single throws when the column does not exist.
            object[] row = Query(db, "SELECT data_type, character_maximum_length FROM information_schema.columns WHERE table_name = @p0 AND column_name = @p1", table, column).Single();
            // Character types carry a length, for example nchar with 20 gives "nchar(20)"; types
            // without one, such as datetime, give just the name.
            return row[1] is DBNull ? row[0].ToString() : row[0] + "(" + row[1] + ")";
        }

        public static bool Table_Exists(string db, string table)
        {
            // A table counts as present when it has at least one column listed.
            return Columns(db, table).Count > 0;
        }

        public static void Drop_All_Tables()
        {
            // The history database is cleared as well, and each name is dropped as it was read.
            foreach (string db in new[] { "SystemDB", "TableDB", HistoryDB })
                foreach (object[] row in Query(db, "SELECT DISTINCT table_name FROM information_schema.columns"))
                    Execute(db, "DROP TABLE " + row[0]);
        }
    }

    /// <summary>Reaches the forms' private members, as their buttons do.</summary>
    public static class Form_Access
    {
        public static object Call(object form, string method)
        {
            // Searches public and non-public instance methods by name and calls the match with no
            // arguments; an overloaded name makes GetMethod throw.
            return form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, null);
        }

        public static T Field<T>(object form, string field)
        {
            // Finds private instance fields declared on the runtime type itself, not on its base
            // classes.
            return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        public static List<string> Log(Form form)
        {
            // The list box named listBox1 is read as the run log, with each item as text.
            return Field<ListBox>(form, "listBox1").Items.Cast<object>().Select(i => i.ToString()).ToList();
        }

        /// <summary>
        /// Runs start, which opens modal dialogs, and calls step on a timer tick with the newest
        /// visible form, until start returns. A step must not block: it posts its clicks.
        /// </summary>
        public static void Drive(Action start, Action<Form> step)
        {
            // A WinForms timer ticks on the UI thread, including inside a modal dialog's message
            // loop, which is what lets step run while start is blocked.
            Timer timer = new Timer();
            timer.Interval = 150;
            timer.Tick += delegate
            {
                // The last visible open form is taken as the dialog on top.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (top == null)
                    return;
                // The timer is stopped while step runs, so the next tick cannot re-enter a step
                // still in progress.
                timer.Stop();
                step(top);
                timer.Start();
            };
            timer.Start();
            try
            {
                // Returns only after every dialog that start opened has been closed.
                start();
            }
            finally
            {
                // Disposing stops the timer, so no step runs after start returns.
                timer.Dispose();
            }
        }

        /// <summary>The message of a message box form, read from its text fields.</summary>
        public static string Message_Text(Form box)
        {
            // Joins every private string field of the box in field order; the tests only check
            // that the expected text is contained in the result.
            return string.Join(" ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
        }
    }
}
