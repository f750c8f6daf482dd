/*
 * Runs the sync form's Begin_Syncronization by reflection against SystemDB and TableDB, which are
 * emptied before each test. It then checks which tables and columns are left for each project ID.
 * The form's list box acts as the log: tests read it to see whether a run created or patched
 * anything and to match the failure counter. The last test checks that Update_DLLVersion writes
 * the version only to the profile row whose ROC number matches the encoded company value.
 */
using System.Linq;
using NUnit.Framework;
using SolvoRio.DBSync_Tools.EMS_Module;
using SolvoRio.RA_Global;
using static DBSync_Tests.Form_Access;

namespace DBSync_Tests
{
    [TestFixture]
    public class SyncTests
    {
        [SetUp]
        public void Reset()
        {
            // Every test starts with no tables in the three databases, so creation is always seen
            // from scratch.
            Db.Drop_All_Tables();
        }

        [Test]
        public void FF_Sync_Creates_The_FF_Tables_And_A_Second_Run_Creates_Nothing()
        {
            SystemValue.ProjectID = "uCustomsFF";
            using (Database_Sync form = new Database_Sync())
            {
                // Called directly without showing the form; the log list box still fills.
                Call(form, "Begin_Syncronization");
                foreach (string table in new[] { "EMS_Profile", "EMS_LICENSE", "HseTradeDoc_RespTrx", "HseTradeDoc_RespHeader",
                    "Cancel_TradeDoc_Extra", "HseDoc_Correction", "HseShare_SendLog", "NOC_CT", "NOC_Apply", "Amend_HouseDoc",
                    "AmendExt_HouseDoc", "XMLFile_Queue" })
                    Assert.IsTrue(Db.Table_Exists("SystemDB", table), table);
                // The FF sync also creates a table in TableDB, not only in SystemDB.
                Assert.IsTrue(Db.Table_Exists("TableDB", "CountryLocation"));
                CollectionAssert.Contains(Db.Columns("SystemDB", "HseShare_SendLog"), "RecGUID");
                CollectionAssert.Contains(Db.Columns("SystemDB", "Amend_HouseDoc"), "SendCode");

                // Log lines from the first run are skipped, so only the second run is checked; any
                // creation or patch line there would mean a rerun changes the schema.
                int first = Log(form).Count;
                Call(form, "Begin_Syncronization");
                Assert.IsFalse(Log(form).Skip(first).Any(l => l.Contains("Creating :") || l.Contains("Patch Applied")));
            }
        }

        [Test]
        public void SA_Sync_Creates_The_SA_And_TableCenter_Tables()
        {
            SystemValue.ProjectID = "uCustoms_SA";
            using (Database_Sync form = new Database_Sync())
            {
                Call(form, "Begin_Syncronization");
                foreach (string table in new[] { "EMS_Profile", "EMS_LICENSE", "MFT_NOCHeader", "MFT_NOCAgentBL", "MFTAmend_Header",
                    "Journey_PortOpr", "NilCargo_JourneySCN", "NilCargo_Resp", "TradeDoc_Response", "TradeDoc_RespTrx", "MFT_ControlSCN", "Share_RespStatus" })
                    Assert.IsTrue(Db.Table_Exists("SystemDB", table), table);
                foreach (string table in new[] { "Table3Code", "STACode", "CELC_TableForm", "Port_TableID", "ShippingAgent",
                    "VESSEL_Details", "VesselID", "uVesselID", "SCN_Journey", "STATION", "Vessel_Agents", "uCustomsTableID",
                    "UOMUnit", "StorageLocation" })
                    Assert.IsTrue(Db.Table_Exists("TableDB", table), table);
                // NOC_Apply belongs to the FF set, so an SA run is expected not to create it.
                Assert.IsFalse(Db.Table_Exists("SystemDB", "NOC_Apply"));
                Assert.AreEqual(new[] { "CodeID", "Vessel_Name", "Call_Sign", "Vsl_Project", "SMK_VslType" }, Db.Columns("TableDB", "VESSEL_Details"));
                // Last_Update is created as a date column.
                Assert.AreEqual("datetime", Db.Column_Type("TableDB", "VesselID", "Last_Update"));

                // A second run keeps the dates of the column that is already a date column.
                Db.Execute("TableDB", "INSERT INTO VesselID (CodeID, Last_Update) VALUES ('V1', '2026-01-02')");
                // A dated row is inserted before this rerun; the existing date column and its
                // value must come through unchanged.
                Call(form, "Begin_Syncronization");
                Assert.AreEqual("2026-01-02", Db.Query("TableDB", "SELECT Last_Update FROM VesselID").Single()[0]);
            }
        }

        [Test]
        public void FF_Patch_Renames_Drops_And_Resizes_Old_Columns_And_Counts_A_Missing_Table()
        {
            // Old layouts of three FF tables are created, one with a row, to see how the patch
            // treats existing columns and data.
            Db.Execute("SystemDB", "CREATE TABLE NOC_Apply ( [BranchID] [nchar] (5) NULL, [Job_No] [nchar] (10) NOT NULL, [Agent_Code] [nchar] (10) NULL )");
            Db.Execute("SystemDB", "INSERT INTO NOC_Apply (BranchID, Job_No, Agent_Code) VALUES ('B1', 'J0001', 'AG1')");
            Db.Execute("SystemDB", "CREATE TABLE Cancel_TradeDoc_Extra ( [Hse_JobNo] [nchar] (10) NOT NULL, [uC_MFTNo] [nchar] (35) NULL )");
            Db.Execute("SystemDB", "CREATE TABLE Cancel_TradeDoc_Header ( [Sub_JobNo] [nchar] (10) NULL, [Job_No] [nchar] (10) NULL, [uC_MFTNo] [nchar] (35) NULL )");
            SystemValue.ProjectID = "uCustomsFF";
            using (Database_Sync form = new Database_Sync())
            {
                Call(form, "Begin_Syncronization");

                // Job_No becomes NOC_JobNo and Agent_Code becomes Agent_ROC, keeping the row's
                // values; the other listed columns are added after them.
                Assert.AreEqual(new[] { "BranchID", "NOC_JobNo", "Agent_ROC", "Sender_Name", "Sender_OnlineID", "With_eMail", "Recv_eMail", "Recv_Name" },
                    Db.Columns("SystemDB", "NOC_Apply"));
                // Agent_ROC is widened from 10 to 20 characters.
                Assert.AreEqual("nchar(20)", Db.Column_Type("SystemDB", "NOC_Apply", "Agent_ROC"));
                object[] row = Db.Query("SystemDB", "SELECT NOC_JobNo, Agent_ROC FROM NOC_Apply").Single();
                Assert.AreEqual(new object[] { "J0001", "AG1" }, row);
                // uC_MFTNo is widened from 35 to 100 characters.
                Assert.AreEqual("nchar(100)", Db.Column_Type("SystemDB", "Cancel_TradeDoc_Extra", "uC_MFTNo"));
                // The header's old Sub_JobNo, Job_No and uC_MFTNo columns no longer appear.
                Assert.AreEqual(new[] { "Cancel_JobNo", "Hse_JobNo", "CancelFor", "Send_Date" }, Db.Columns("SystemDB", "Cancel_TradeDoc_Header"));

                // HseMFT_Header is not made by this sync, so adding its columns fails.
                int failed = Field<int>(form, "iFailed");
                Assert.AreEqual(Log(form).Count(l => l.Contains("Failed to apply patch")), failed);
                Assert.IsTrue(Log(form).Any(l => l.Contains("Failed to apply patch") && l.Contains("HseMFT_Header")));
            }
        }

        [Test]
        public void Update_DLLVersion_Stamps_The_Profile_Row_Of_The_Encoded_ROC_No()
        {
            SystemValue.ProjectID = "uCustomsFF";
            // The version is read from this DLL file, and the test expects 1.0.0.0.
            SystemValue.DBSync_DLL = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "SolvoRio.CE_EMS.DB_Sync.dll");
            // The matching row stores the encoded trimmed number, so this padded value must be
            // trimmed before it is encoded and compared.
            CompanyInfo.ROC_No = " 123456-A ";
            Db.Execute("SystemDB", new Query_Class().GetQuery_CreateControl("EMS_Profile"));
            Db.Execute("SystemDB", "INSERT INTO EMS_Profile (Company_Name, ROC_No) VALUES ('Ours', @p0)", SolvoRio.Library_Resources.RASecurity.EnDecrypt("123456-A"));
            // A row holding the plain number must not match, showing that the lookup compares
            // encoded values.
            Db.Execute("SystemDB", "INSERT INTO EMS_Profile (Company_Name, ROC_No) VALUES ('Plain', '123456-A')");
            using (Database_Sync form = new Database_Sync())
            {
                Assert.IsTrue(form.Update_DLLVersion());
            }
            var rows = Db.Query("SystemDB", "SELECT Company_Name, DLL_Control FROM EMS_Profile ORDER BY Company_Name");
            Assert.AreEqual(new object[] { "Ours", "1.0.0.0" }, rows[0]);
            // The plain row's DLL_Control stays NULL.
            Assert.AreEqual(System.DBNull.Value, rows[1][1]);
        }
    }
}
