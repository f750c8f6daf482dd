/*
 * Deletes every row from a fixed set of transaction tables once the user enters the purge pin and
 * confirms. butSync_Click checks the pin and asks for confirmation. Begin_PurgeAll then opens the
 * SystemDB connection, and Zap_Tables chooses the table list from SystemValue.ProjectID.
 * DeleteRecord issues one delete per table on that shared connection. Every step is written to the
 * status list through UpdateUI, and iFailed decides the wording of the closing message box.
 */
using System;
using System.Text;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SolvoRio.Library.DBLayer;
using System.Data.SqlClient;
using System.Threading;
using SolvoRio.RA_TableName;
using SolvoRio.RA_TableName.EMS_House;
using SolvoRio.RA_TableName.uCustomsHse;
using SolvoRio.RA_Global;
using SolvoRio.RA_HandlingControlsValues;


namespace SolvoRio.DBSync_Tools.EMS_Module
{
    public partial class Purge_AllRecord : DevExpress.XtraEditors.XtraForm
    {
        #region Variable declarations
        General General_Class = new General();
        /// <summary>
        /// One connection serves the whole run: Begin_PurgeAll opens it before any DeleteRecord
        /// call and closes it after the table list finishes.
        /// </summary>
        DBLayer_Connection Trx_DBConnect = new DBLayer_Connection();
        /// <summary>
        /// Reset at the start of each purge run; iFailed drives the warning versus information box
        /// at the end, and counts a working database that will not open.
        /// </summary>
        int iSuccess = 0;
        int iFailed = 0;
        public bool lCheck_Remark = false;
        /// <summary>
        /// Set only by the lHomeScreen constructor; when true, the Load handler starts the form
        /// with Exit disabled.
        /// </summary>
        private bool lMustRun_DBSync = false;
        #endregion /// Variable declarations

        #region Public Class
        public Purge_AllRecord()
        {
            InitializeComponent();

            string sMajor = "";
            string sMinor = "";
            string sBuild = "";
            string sRevision = "";
            string sError = "";

            // The title shows whatever four version parts this call leaves in the strings, read
            // from the DB_Sync DLL in the startup folder.
            General_Class.GetFileVersion(Application.StartupPath + "\\" + "SolvoRio.CE_EMS.DB_Sync.DLL", ref sMajor, ref sMinor, ref sBuild, ref sRevision, ref sError);
            this.Text = string.Format("Database Syncronization Tools {0}.{1}.{2}.{3}", sMajor, sMinor, sBuild, sRevision);
        }

        public Purge_AllRecord(bool lHomeScreen)
        {
            // Records whether the form was opened from the home screen; the rest matches the
            // default constructor.
            lMustRun_DBSync = lHomeScreen;
            InitializeComponent();

            string sMajor = "";
            string sMinor = "";
            string sBuild = "";
            string sRevision = "";
            string sError = "";

            General_Class.GetFileVersion(Application.StartupPath + "\\" + "SolvoRio.CE_EMS.DB_Sync.DLL", ref sMajor, ref sMinor, ref sBuild, ref sRevision, ref sError);
            this.Text = string.Format("Database Syncronization Tools {0}.{1}.{2}.{3}", sMajor, sMinor, sBuild, sRevision);
        }

        #endregion

        #region Events Handler
        private void Purge_AllRecord_Load(object sender, EventArgs e)
        {
            if (lMustRun_DBSync)
            {
                butExit.Enabled = false;
            }
            else
            { 
                butExit.Enabled = true;
            }

            txtPassword.Focus();
        }

        private void butSync_Click(object sender, EventArgs e)
        {
            // Trim drops leading and trailing spaces, so " pin " matches the same as "pin".
            string sPin = Editor_Get.String_Value(txtPassword).Trim();

            if (sPin != "<PURGE_PIN>")
            {
                MessageBox.Show("Invalida Pin Code", "Validated");
                txtPassword.Focus();
            }
            else
            {
                DialogResult MyDialogResult;

                // Answering No skips the purge, but Exit is still enabled below because the pin
                // was accepted.
                MyDialogResult = MessageBox.Show("Confirm Delete All Trx Records. \n Do you want to continue?", "Syncronization", MessageBoxButtons.YesNo);

                if (MyDialogResult == DialogResult.Yes)
                {
                    UpdateUI("Syncronization Started");
                    // Runs synchronously on the UI thread, so the form stays unresponsive until
                    // every delete and the one-second sleep have finished.
                    Begin_PurgeAll();
                    System.Threading.Thread.Sleep(1000);
                    UpdateUI("Syncronization Ended");

                    // Both branches show the same count; only the icon differs, a warning when at
                    // least one error occurred.
                    if (iFailed > 0)
                    {
                        MessageBox.Show("Syncronization completed with " + iFailed.ToString() + " error(s)", "Syncronization", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show(string.Format("Syncronization completed with {0} error(s)", iFailed), "Syncronization", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                // Enabled after any correct pin, whichever answer was given, so a home-screen
                // caller can leave only once the pin has been accepted.
                butExit.Enabled = true;
            }
        }

        private void butExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion /// Events Handler

        #region Functions

        private delegate void UpdateUIDelegate(string value);
         
        private void UpdateUI(string value)
        {
            // When called from another thread, Invoke marshals the call onto the UI thread and
            // waits until the helper has run.
            if (this.InvokeRequired)
                this.Invoke(new UpdateUIDelegate(UpdateUIHelper), new object[] { value });
            else
                UpdateUIHelper(value);
        }

        // Callback helper function
        private void UpdateUIHelper(string value)
        {
            // Prefixes the text with the current time in the machine culture's default format,
            // e.g. "[time]  Working DB connected".
            value = "[" + System.DateTime.Now.ToString() + "]  " + value;

            listBox1.Items.Add(new StringBuilder(value));
            // Selecting the last item scrolls the list so the newest line stays in view.
            listBox1.SelectedIndex = listBox1.Items.Count - 1;            
        }
        
        private void Begin_PurgeAll()
        {
            bool DBConnected = false;

            // Counters restart on each run, so the closing message reflects this purge only.
            iSuccess = 0;
            iFailed = 0;

            // On a failed open nothing is deleted and the error is counted for the final message.
            DBConnected = Trx_DBConnect.Open_DBConnection("SystemDB");
            if (!DBConnected)
            {
                iFailed++;
                UpdateUI("Failed to open Working DB connection");
            }
            else
            {
                UpdateUI("Working DB connected");

                Zap_Tables();

                UpdateUI("+++++++++++++++++++++++++++++++++++++");
                // Closed only on the path where the open succeeded.
                Trx_DBConnect.MSSQLConnection.Close();
            }
        }
        
        private void Zap_Tables()
        {
            // Only "uCustomsFF" has a table list; any other project id opens and closes the
            // connection without deleting anything and without counting an error.
            switch (SystemValue.ProjectID)
            {
                case "uCustomsFF":
                    PurgeRecords_EMS_FF();
                    break;
            }
        }
        
        private void DeleteRecord(string _TableName)
        {
            // Has no WHERE clause, so every row in the named table is removed; the log line is
            // written once the call returns.
            string SQLString = " Delete from " + _TableName;
            Trx_DBConnect.DBExecuteNonQuery(SQLString);
            UpdateUI(string.Format("--------> Delete : {0} Applied", _TableName));
        }

        private void PurgeRecords_EMS_FF()
        {
            // Tables are cleared one statement at a time, in this order.
            DeleteRecord(RA_TableName.uCustomsHse.HouseDoc_Trx.Header_Trx);

            DeleteRecord(RA_TableName.uCustomsHse.HouseDoc_Trx.Job_Trader);

            DeleteRecord(RA_TableName.uCustomsHse.HouseDoc_Trx.Cargo_Shipment);

            DeleteRecord(RA_TableName.uCustomsHse.HouseDoc_Trx.Item_CargoItem);

            DeleteRecord(RA_TableName.uCustomsHse.HouseDoc_Trx.Item_Container);

            DeleteRecord(RA_TableName.uCustomsHse.HouseDoc_Trx.Item_Vehicle);

            DeleteRecord(RA_TableName.uCustomsHse.HouseDoc_Trx.Item_DG);


            // The send log comes from the EMS_House table names, while the other tables come from
            // uCustomsHse.
            DeleteRecord(RA_TableName.EMS_House.ResponseTrx.Send_Log);

            DeleteRecord(RA_TableName.uCustomsHse.House_MFT.MFT_Header);

            DeleteRecord(RA_TableName.uCustomsHse.House_MFT.S_Agent);

            DeleteRecord(RA_TableName.uCustomsHse.House_MFT.Journey_SCN);
        }

        #endregion /// Functions
    }

}
