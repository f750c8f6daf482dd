/*
 * Calls three menu entry points against a bare host Form, with the user's name and type set in
 * static globals before each test. The dialogs these calls open are modal, so each test answers
 * them through Form_Access.Drive. Its step callback is handed the newest visible form and either
 * records and closes it or posts a button click. Sign_In resets the user to a non-administrator,
 * so a test that needs another type sets it itself.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using NUnit.Framework;
using SolvoRio.DBSync_Tools.EMS_Module;
using SolvoRio.LorviRel.EMS_Module;
using SolvoRio.RA_Global;
using SolvoRio.RA_UserAccount;
using static DBSync_Tests.Form_Access;

namespace DBSync_Tests
{
    /// <summary>The menu actions, as the host's main window calls them.</summary>
    [TestFixture]
    public class MenuTests
    {
        /// <summary>
        /// Host window passed to every menu call; it is recreated in Sign_In and disposed in
        /// Close_Host, so each test gets its own.
        /// </summary>
        Form frmMain;

        [SetUp]
        public void Sign_In()
        {
            frmMain = new Form();
            SystemValue.ProjectID = "uCustomsFF";
            Local_User.User_Name = "Ali";
            Local_User.User_Type = "User";
        }

        [TearDown]
        public void Close_Host()
        {
            frmMain.Dispose();
        }

        [Test]
        public void A_User_Who_Is_Not_An_Administrator_Is_Refused()
        {
            List<string> seen = new List<string>();
            // Each action is expected to open one refusal box, which step records and closes, so
            // the three actions give three entries.
            System.Action[] actions = { () => DB_Sync.SQL_Table(frmMain), () => DB_Sync.Create_SQLTable(frmMain), () => EMS_Tools.Purge_Records(frmMain) };
            foreach (System.Action action in actions)
                Drive(action, form =>
                {
                    seen.Add(form.GetType().Name + ": " + form.Text + ": " + Message_Text(form));
                    form.Close();
                });
            // A count other than three means an action opened no box or more than one box.
            Assert.AreEqual(3, seen.Count);
            foreach (string text in seen)
            {
                StringAssert.Contains("User Account Level", text);
                StringAssert.Contains("Ali, \n\b  you don't have user access right for this option", text);
            }
        }

        [Test]
        public void Auto_Run_Keeps_Exit_Disabled_Until_Sync_Is_Pressed()
        {
            Local_User.User_Type = "User";
            List<bool> exitEnabled = new List<bool>();
            bool answered = false;
            string title = null;
            // With the auto-run flag, the form is expected to open with Exit disabled. On the
            // first sighting, step posts a Sync click. Any other form seen meanwhile is a question
            // box, which is answered No. After that answer, the next sighting of the sync form
            // closes it.
            Drive(() => DB_Sync.SQL_Table(frmMain, true), form =>
            {
                Database_Sync sync = form as Database_Sync;
                if (sync == null)
                {
                    answered = true;
                    form.DialogResult = DialogResult.No;
                    return;
                }
                // The timer ticks every 150 ms, so one entry is added per tick while the form is
                // up: the first is the state before Sync, the last the state after it.
                exitEnabled.Add(Field<Control>(sync, "butExit").Enabled);
                title = sync.Text;
                if (answered)
                    sync.Close();
                else if (exitEnabled.Count == 1)
                    sync.BeginInvoke(new MethodInvoker(Field<Button>(sync, "butSync").PerformClick));
            });
            Assert.IsFalse(exitEnabled[0]);
            Assert.IsTrue(exitEnabled[exitEnabled.Count - 1]);
            Assert.AreEqual("Database Syncronization Tools 1.0.0.0uCustomsFF", title);
        }

        [Test]
        public void A_Wrong_Purge_Pin_Is_Refused()
        {
            Local_User.User_Type = "Administrator";
            string message = null;
            // The purge form is given a PIN and Sync is posted. The refusal box that follows is
            // recorded and closed, and the next sighting of the purge form closes it so
            // Purge_Records returns.
            Drive(() => EMS_Tools.Purge_Records(frmMain), form =>
            {
                Purge_AllRecord purge = form as Purge_AllRecord;
                if (purge == null)
                {
                    message = form.Text + ": " + Message_Text(form);
                    form.Close();
                }
                else if (message == null)
                {
                    Field<Control>(purge, "txtPassword").Text = "0000";
                    // BeginInvoke lets step return at once; a direct click would block this tick
                    // inside the modal refusal box.
                    purge.BeginInvoke(new MethodInvoker(Field<Button>(purge, "butSync").PerformClick));
                }
                else
                    purge.Close();
            });
            StringAssert.Contains("Invalida Pin Code", message);
        }
    }
}
