/*
 * Checks the query builders and database helpers without opening forms. Query_Class chooses CREATE
 * TABLE text by both table name and the static SystemValue.ProjectID, so the first test switches
 * the project between assertions. Unknown names or projects give an empty string. The last test
 * builds a real table in SystemDB and runs General's checks against it, then against a missing
 * table to show each check's fallback value.
 */
using NUnit.Framework;
using SolvoRio.DBSync_Tools.EMS_Module;
using SolvoRio.Library.DBLayer;
using SolvoRio.RA_DBSync;
using SolvoRio.RA_Global;

namespace DBSync_Tests
{
    [TestFixture]
    public class RuleTests
    {
        [Test]
        public void CreateTables_Follows_The_Project_And_Gives_Empty_For_Unknown_Names()
        {
            Query_Class query = new Query_Class();
            SystemValue.ProjectID = "uCustomsFF";
            // Under the FF project, FF tables get create text, while an SA-only table gives "".
            StringAssert.StartsWith("CREATE TABLE NOC_CT ( [BranchID]", query.GetQuery_CreateTables("NOC_CT"));
            StringAssert.StartsWith("CREATE TABLE XMLFile_Queue ( [FileName]", query.GetQuery_CreateTables("XMLFile_Queue"));
            Assert.AreEqual("", query.GetQuery_CreateTables("StorageLocation"));
            // Switching the project flips which names are known: SA tables now resolve and the FF
            // table gives "".
            SystemValue.ProjectID = "uCustoms_SA";
            StringAssert.StartsWith("CREATE TABLE VESSEL_Details (", query.GetQuery_CreateTables("VESSEL_Details"));
            StringAssert.StartsWith("CREATE TABLE StorageLocation (", query.GetQuery_CreateTables("StorageLocation"));
            Assert.AreEqual("", query.GetQuery_CreateTables("NOC_CT"));
            Assert.AreEqual("", query.GetQuery_CreateTables(""));
            // A project matching neither gives "", even for a name the FF project knows.
            SystemValue.ProjectID = "Other";
            Assert.AreEqual("", query.GetQuery_CreateTables("NOC_CT"));
        }

        [Test]
        public void Control_Task_And_Index_Queries()
        {
            Query_Class query = new Query_Class();
            StringAssert.StartsWith("CREATE TABLE EMS_LICENSE (", query.GetQuery_CreateControl("EMS_LICENSE"));
            // Any name other than EMS_LICENSE falls back to the EMS_Profile text, which includes
            // the DLL_Control column that Update_DLLVersion writes.
            StringAssert.StartsWith("CREATE TABLE EMS_Profile (", query.GetQuery_CreateControl("anything"));
            StringAssert.Contains("DLL_Control", query.GetQuery_CreateControl("EMS_Profile"));
            Assert.AreEqual("Alter Table Job_FollowUp Add Event_Key nchar(35) null ", query.Get_Query("Job_FollowUp_Event_Key"));
            // A task name Get_Query recognises can still give "", just like an unknown name.
            Assert.AreEqual("", query.Get_Query("CREATE_PKFA_LicNo"));
            Assert.AreEqual("", query.Get_Query("Unknown"));
            Assert.AreEqual("", query.GetQuery_CreateIndex("NOC_CT"));
        }

        [Test]
        public void History_Value_Copies_The_Live_Table_Layout()
        {
            // Select top 0 into creates the history table with the live table's columns and no
            // rows. The live table is not always the history name minus His: HisHseTradeDoc_Send
            // copies HseShare_SendLog.
            Assert.AreEqual("Select top 0 * into HisHseTradeDoc_BP from #.dbo.HseTradeDoc_BP ", Get_SQLQuery.History_Value("HisHseTradeDoc_BP"));
            Assert.AreEqual("Select top 0 * into HisHseTradeDoc_Send from #.dbo.HseShare_SendLog ", Get_SQLQuery.History_Value("HisHseTradeDoc_Send"));
            // A name without the history prefix, or null, gives "".
            Assert.AreEqual("", Get_SQLQuery.History_Value("HseTradeDoc_BP"));
            Assert.AreEqual("", Get_SQLQuery.History_Value(null));
        }

        [Test]
        public void Only_An_Administrator_Is_An_Administrator()
        {
            // Surrounding spaces and letter case are ignored, and null is not an administrator.
            Assert.IsTrue(SolvoRio.RA_CheckCode.UserAccount.is_Administrator(" administrator "));
            Assert.IsFalse(SolvoRio.RA_CheckCode.UserAccount.is_Administrator("User"));
            Assert.IsFalse(SolvoRio.RA_CheckCode.UserAccount.is_Administrator(null));
        }

        [Test]
        public void Open_DBConnection_Of_An_Unconfigured_Name_Is_False()
        {
            // A connection name with no configuration entry gives false.
            Assert.IsFalse(new DBLayer_Connection().Open_DBConnection("NoSuchDB"));
        }

        [Test]
        public void General_Checks_Answer_From_The_Database_And_Default_On_Failure()
        {
            // Starts from empty databases so that Probe is created fresh.
            Db.Drop_All_Tables();
            Db.Execute("SystemDB", "CREATE TABLE Probe ( [Code] [nchar] (5) NULL, [Kind] [nchar] (5) NULL )");
            Db.Execute("SystemDB", "INSERT INTO Probe (Code, Kind) VALUES ('A1', 'K1')");
            DBLayer_Connection connection = new DBLayer_Connection();
            Assert.IsTrue(connection.Open_DBConnection("SystemDB"));
            General general = new General();
            // The table and column names match here regardless of case (probe, CODE).
            Assert.IsTrue(general.Check_Field_Exist(connection, "probe", "CODE"));
            Assert.IsFalse(general.Check_Field_Exist(connection, "Probe", "Other"));
            Assert.IsTrue(general.Check_Table_Exist(connection, "Probe"));
            Assert.IsTrue(general.Check_Record_Exist(connection, "Probe", "Code", "A1"));
            // Both key pairs must match; changing only Kind to K2 makes the check false.
            Assert.IsTrue(general.Check_Record_Exist_2Keys(connection, "Probe", "Code", "A1", "Kind", "K1"));
            Assert.IsFalse(general.Check_Record_Exist_2Keys(connection, "Probe", "Code", "A1", "Kind", "K2"));
            Assert.IsFalse(general.Check_Table_Empty(connection, "Probe"));
            // A query on a missing table fails: each check gives its default.
            Assert.IsFalse(general.Check_Record_Exist(connection, "Missing", "Code", "A1"));
            Assert.IsFalse(general.Check_Record_Exist_2Keys(connection, "Missing", "Code", "A1", "Kind", "K1"));
            // Check_Table_Empty falls back to true when its query fails, the opposite of the exist
            // checks.
            Assert.IsTrue(general.Check_Table_Empty(connection, "Missing"));
            // The test closes the connection that Open_DBConnection opened.
            connection.MSSQLConnection.Close();
        }
    }
}
