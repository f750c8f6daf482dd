/*
 * Starts the host. Main copies the project, company and user values from the appSettings of
 * App.config into the static globals, and sets the path of the DB_Sync DLL beside the executable;
 * then it runs the main window. The window's title reads those globals, so they must be set before
 * the window is built. Each button passes the window itself to one of the module's entry points.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SolvoRio.LorviRel.EMS_Module;

namespace Example_Host
{
    /// <summary>
    /// The host's main window: sets the shared globals from App.config, then offers the four menu
    /// actions, each called with the window itself.
    /// </summary>
    public class frmMain : Form
    {
        public frmMain()
        {
            Text = "Example host - " + SolvoRio.RA_Global.SystemValue.ProjectID + " - " + SolvoRio.RA_UserAccount.Local_User.User_Name;
            ClientSize = new Size(260, 200);
            Add_Button("Purge Records", delegate { EMS_Tools.Purge_Records(this); });
            Add_Button("Sync Databases", delegate { DB_Sync.SQL_Table(this); });
            Add_Button("Sync Databases (auto run)", delegate { DB_Sync.SQL_Table(this, true); });
            Add_Button("Create History Tables", delegate { DB_Sync.Create_SQLTable(this); });
        }

        private void Add_Button(string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            // Each button is placed by how many controls the form already has: the first sits at y
            // 20, the second at 62 and the fourth at 146. The 34-pixel buttons leave an 8-pixel
            // gap, and the fourth ends at 180, inside the 200-pixel client height.
            button.SetBounds(20, 20 + 42 * Controls.Count, 220, 34);
            button.Click += click;
            Controls.Add(button);
        }

        [STAThread]
        public static void Main()
        {
            // A key missing from appSettings comes back as null, so these globals, which start as
            // "", can become null here.
            SolvoRio.RA_Global.SystemValue.ProjectID = ConfigurationManager.AppSettings["ProjectID"];
            SolvoRio.RA_Global.SystemValue.DBSync_DLL = Path.Combine(Application.StartupPath, "SolvoRio.CE_EMS.DB_Sync.dll");
            SolvoRio.RA_Global.CompanyInfo.ROC_No = ConfigurationManager.AppSettings["ROC_No"];
            SolvoRio.RA_UserAccount.Local_User.User_Name = ConfigurationManager.AppSettings["User_Name"];
            SolvoRio.RA_UserAccount.Local_User.User_Type = ConfigurationManager.AppSettings["User_Type"];
            Application.EnableVisualStyles();
            Application.Run(new frmMain());
        }
    }
}
