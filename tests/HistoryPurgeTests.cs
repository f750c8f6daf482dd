/*
 * Checks the history-table creation and the purge against real databases. Before each test, every
 * table is dropped, eleven house tables and two response tables are made in SystemDB with one row
 * each, and the System_Link schema is loaded into TableDB. The forms' method and counter fields
 * are named as strings in Call and Field, so the compiler does not catch a rename of those
 * members.
 */
using System.IO;
using System.Linq;
using NUnit.Framework;
using SolvoRio.DBSync_Tools.EMS_Module;
using SolvoRio.RA_Global;
using static DBSync_Tests.Form_Access;

namespace DBSync_Tests
{
    [TestFixture]
    public class HistoryPurgeTests
    {
        static readonly string[] HouseTables = { "HseTradeDoc_Record", "HseTradeDoc_BP", "HseTradeDoc_Shipment", "HseTradeDoc_ItemRecord",
            "HseTradeDoc_ItemCT", "HseTradeDoc_ItemVehicle", "HseTradeDoc_ItemDG", "HseShare_SendLog", "HseMFT_Header", "HseMFT_SA", "HseMFT_Journey" };
        static readonly string[] ResponseTables = { "HseTradeDoc_RespHeader", "HseTradeDoc_RespTrx" };

        [SetUp]
        public void Make_House_Tables()
        {
            Db.Drop_All_Tables();
            foreach (string table in HouseTables.Concat(ResponseTables))
            {
                // Each table gets a note column named after itself, so every table's column list
                // differs. The column comparison below therefore shows that each history table
                // copies its own live table.
                Db.Execute("SystemDB", "CREATE TABLE " + table + " ( [Job_No] [nchar] (10) NULL, [" + table + "_Note] [ntext] NULL )");
                Db.Execute("SystemDB", "INSERT INTO " + table + " (Job_No) VALUES ('J0001')");
            }
            // The path climbs four folders from the test output folder to the schema folder, so
            // moving the build output breaks it.
            Db.Execute("TableDB", File.ReadAllText(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "../../../../schema/System_Link.sql")));
        }

        [Test]
        public void Create_HistoryTrx_Makes_Each_His_Table_With_The_Live_Columns()
        {
            // A history database that will not open counts as an error.
            Db.Execute("TableDB", "INSERT INTO System_Link (Section, History_DB) VALUES (@p0, @p1)", "uCustomsFF", "NoFolder/HistoryDB");
            using (Create_SQLTable form = new Create_SQLTable())
            {
                Call(form, "Begin_CreateSQLTable");
                // A history database that fails to open counts as one failure, not one per table.
                Assert.AreEqual(1, Field<int>(form, "iFailed"));
            }
            Db.Execute("TableDB", "UPDATE System_Link SET History_DB = @p0", Db.HistoryDB);
            using (Create_SQLTable form = new Create_SQLTable())
            {
                Call(form, "Begin_CreateSQLTable");
                // Thirteen: one history table for each of the eleven house tables and the two
                // response tables.
                Assert.AreEqual(13, Field<int>(form, "iSuccess"));
                Assert.AreEqual(0, Field<int>(form, "iFailed"));
            }
            string[] live = HouseTables.Concat(ResponseTables).ToArray();
            string[] history = { "HisHseTradeDoc_Record", "HisHseTradeDoc_BP", "HisHseTradeDoc_Shipment", "HisHseTradeDoc_ItemRecord",
                "HisHseTradeDoc_ItemCT", "HisHseTradeDoc_ItemVehicle", "HisHseTradeDoc_ItemDG", "HisHseTradeDoc_Send", "HisHseMFT_Header",
                "HisHseMFT_SA", "HisHseMFT_Journey", "HisHseTradeDoc_RespHeader", "HisHseTradeDoc_RespTrx" };
            for (int i = 0; i < history.Length; i++)
            {
                // The live and history arrays are paired by position, so HseShare_SendLog, the
                // eighth, pairs with HisHseTradeDoc_Send. Only the structure is copied and not the
                // row, as the next check shows.
                Assert.AreEqual(Db.Columns("SystemDB", live[i]), Db.Columns(Db.HistoryDB, history[i]), history[i]);
                Assert.AreEqual(0, Db.Query(Db.HistoryDB, "SELECT * FROM " + history[i]).Count);
            }
        }

        [Test]
        public void Create_HistoryTrx_Without_A_Link_Record_Tries_No_Table()
        {
            using (Create_SQLTable form = new Create_SQLTable())
            {
                Call(form, "Begin_CreateSQLTable");
                // With no link record, no table is attempted, and the missing record is not
                // counted as a failure either.
                Assert.AreEqual(0, Field<int>(form, "iSuccess") + Field<int>(form, "iFailed"));
            }
            Assert.AreEqual(0, Db.Query(Db.HistoryDB, "SELECT DISTINCT table_name FROM information_schema.columns").Count);
        }

        [Test]
        public void Purge_Empties_The_House_Tables_Of_uCustomsFF()
        {
            SystemValue.ProjectID = "uCustomsFF";
            using (Purge_AllRecord form = new Purge_AllRecord())
            {
                Call(form, "Begin_PurgeAll");
                // One delete line is logged per house table. The response tables keep their row,
                // as the last check shows.
                Assert.AreEqual(HouseTables.Length, Log(form).Count(l => l.Contains("--------> Delete :")));
            }
            foreach (string table in HouseTables)
                Assert.AreEqual(0, Db.Query("SystemDB", "SELECT * FROM " + table).Count, table);
            Assert.AreEqual(1, Db.Query("SystemDB", "SELECT * FROM HseTradeDoc_RespHeader").Count);
        }
    }
}
