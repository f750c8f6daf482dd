/*
 * Menu handlers that, unless called with _AutoRun set, test the local user's type with the
 * administrator check, show a refusal message and return if it fails. Otherwise each one casts
 * frmMain to Form and shows a DevExpress wait form over it. It then builds one tool form, closes
 * the wait form and shows the tool modally. The wait form therefore covers only the tool form's
 * construction, not the time the dialog stays open.
 */
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;

namespace SolvoRio.LorviRel.EMS_Module
{
    /// <summary>
    /// Menu action that opens the purge screen. Like the other database tools it checks for an
    /// administrator first.
    /// </summary>
    public class EMS_Tools
    {
        public static void Purge_Records(object frmMain)
        {
            if (!SolvoRio.RA_CheckCode.UserAccount.is_Administrator(SolvoRio.RA_UserAccount.Local_User.User_Type))
            {
                MessageBox.Show(SolvoRio.RA_UserAccount.Local_User.User_Name + ", \n\b " +
                                " you don't have user access right for this option ",
                                "User Account Level ");
                return;
            }

            // The cast happens only after the access check passes, so a refused user never needs a
            // valid form. A non-null argument that is not a Form throws InvalidCastException here.
            Form MDI_Main = (Form)frmMain;
            // SetWaitFormDescription goes through SplashScreenManager.Default, so it must follow
            // ShowForm; calling it before any wait form is shown would have nothing to update.
            SplashScreenManager.ShowForm(MDI_Main, typeof(WaitForm1), true, true, false);
            SplashScreenManager.Default.SetWaitFormDescription("Opening Purge Records");
            Form MyForm = new SolvoRio.DBSync_Tools.EMS_Module.Purge_AllRecord();
            SplashScreenManager.CloseForm(false);
            // ShowDialog blocks until the tool form closes. A form shown modally is not disposed
            // when it closes, which is why Dispose is called explicitly afterwards.
            MyForm.ShowDialog();
            MyForm.Dispose();

        }
    }

    /// <summary>
    /// Opens the database sync and table creation tools. The two SQL_Table overloads differ in that
    /// the second hands _AutoRun to the form and can bypass the access check.
    /// </summary>
    public class DB_Sync
    {
        public static void SQL_Table(object frmMain)
        {

            if (!SolvoRio.RA_CheckCode.UserAccount.is_Administrator(SolvoRio.RA_UserAccount.Local_User.User_Type))
            {
                MessageBox.Show(SolvoRio.RA_UserAccount.Local_User.User_Name + ", \n\b " +
                                " you don't have user access right for this option ",
                                "User Account Level ");
                return;
            }
            else
            {

                Form MDI_Main = (Form)frmMain;
                SplashScreenManager.ShowForm(MDI_Main, typeof(WaitForm1), true, true, false);
                SplashScreenManager.Default.SetWaitFormDescription("Opening DB Tables ");
                Form MyForm = new SolvoRio.DBSync_Tools.EMS_Module.Database_Sync();
                SplashScreenManager.CloseForm(false);
                MyForm.ShowDialog();
                MyForm.Dispose();

            }
        }//End Sub 

        /// <summary>
        /// When _AutoRun is true the administrator check is skipped entirely, so the caller alone
        /// decides whether a non-administrator reaches the sync form. The flag is also passed to
        /// the Database_Sync constructor, and the wait text here is "Opening SQL DBSync" rather
        /// than "Opening DB Tables ".
        /// </summary>
        public static void SQL_Table(object frmMain, bool _AutoRun)
        {
            if (!_AutoRun)
            {
                if (!SolvoRio.RA_CheckCode.UserAccount.is_Administrator(SolvoRio.RA_UserAccount.Local_User.User_Type))
                {
                    MessageBox.Show(SolvoRio.RA_UserAccount.Local_User.User_Name + ", \n\b " +
                                    " you don't have user access right for this option ",
                                    "User Account Level ");
                    return;
                }
            }

            Form MDI_Main = (Form)frmMain;
            SplashScreenManager.ShowForm(MDI_Main, typeof(WaitForm1), true, true, false);
            SplashScreenManager.Default.SetWaitFormDescription("Opening SQL DBSync");
            Form MyForm = new SolvoRio.DBSync_Tools.EMS_Module.Database_Sync(_AutoRun);
            SplashScreenManager.CloseForm(false);
            MyForm.ShowDialog();
            MyForm.Dispose();
        }//End Sub 

        /// <summary>
        /// Same access check and wait text as the one-argument SQL_Table, but it builds a
        /// Create_SQLTable form instead of Database_Sync.
        /// </summary>
        public static void Create_SQLTable(object frmMain)
        {

            if (!SolvoRio.RA_CheckCode.UserAccount.is_Administrator(SolvoRio.RA_UserAccount.Local_User.User_Type))
            {
                MessageBox.Show(SolvoRio.RA_UserAccount.Local_User.User_Name + ", \n\b " +
                                " you don't have user access right for this option ",
                                "User Account Level ");
                return;
            }
            else
            {

                Form MDI_Main = (Form)frmMain;
                SplashScreenManager.ShowForm(MDI_Main, typeof(WaitForm1), true, true, false);
                SplashScreenManager.Default.SetWaitFormDescription("Opening DB Tables ");
                Form MyForm = new SolvoRio.DBSync_Tools.EMS_Module.Create_SQLTable();
                SplashScreenManager.CloseForm(false);
                MyForm.ShowDialog();
                MyForm.Dispose();

            }
        }//End Sub 
    }
}
