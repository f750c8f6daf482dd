/*
 * Provides a WinForms tool that runs only after a Yes confirmation. It opens the working SystemDB
 * connection, finds the uCustomsFF history database through a TableDB link lookup, and creates
 * each listed history table that is missing. Every step is logged to a timestamped list. All the
 * work runs on the UI thread inside the button handler. The shared counters iSuccess and iFailed
 * are reset at the start of each run and read afterwards for the summary box.
 */
using System.Data;
using System.Drawing;
using DevExpress.XtraEditors;

using System;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SolvoRio.DBSync_Tools.EMS_Module
{
    public class Create_SQLTable : DevExpress.XtraEditors.XtraForm
    {
        private ListBox listBox1;
        private SimpleButton butSync;
        private GroupControl groupControl1;
        private SimpleButton butExit;
        private GroupControl groupControl_State;
        /// <summary>
        /// Supplies the version lookup used for the title and the table-existence probe used before
        /// each create.
        /// </summary>
        private General General_Class = new General();
        /// <summary>
        /// Working connection opened against "SystemDB"; its database name is put into each history
        /// script, and it is closed at the end of Begin_CreateSQLTable.
        /// </summary>
        private SolvoRio.Library.DBLayer.DBLayer_Connection Trx_DBConnect =
            new SolvoRio.Library.DBLayer.DBLayer_Connection();
        /// <summary>
        /// Opened against "TableDB" and passed only to the link lookup that locates the history
        /// database.
        /// </summary>
        private SolvoRio.Library.DBLayer.DBLayer_Connection Table_DBConnect =
            new SolvoRio.Library.DBLayer.DBLayer_Connection();
        /// <summary>
        /// Per-run tallies: a table that already exists or is created counts as a success, while
        /// connection failures and failed creates count as failures; only iFailed is reported to
        /// the user.
        /// </summary>
        private int iSuccess = 0;
        private int iFailed = 0;
        public bool lCheck_Remark = false;
        /// <summary>
        /// Set from the constructor; when true, the Load handler disables Exit.
        /// </summary>
        private bool lMustRun_DBSync = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Lets UpdateUI hand a log line to the UI thread through Control.Invoke.
        /// </summary>
        delegate void UpdateUIDelegate(string value);
        public Create_SQLTable() : this(false)
        {
        }
        /// <summary>
        /// Puts the version of the sync DLL beside the executable into the title. When the file is
        /// missing every part stays empty, so the title ends in "...".
        /// </summary>
        public Create_SQLTable(bool lHomeScreen)
        {
            lMustRun_DBSync = lHomeScreen;
            InitializeComponent();
            string strMajor = "";
            string strMinor = "";
            string strBuild = "";
            string strRevision = "";
            string strError = "";
            General_Class.GetFileVersion(Application.StartupPath +
                "\\SolvoRio.CE_EMS.DB_Sync.DLL", ref strMajor, ref strMinor,
                ref strBuild, ref strRevision, ref strError);
            this.Text = string.Format("Database Syncronization Tools {0}.{1}.{2}.{3}", strMajor, strMinor, strBuild, strRevision);
        }

        private void Create_SQLTable_Load(object sender, EventArgs e)
        {
            // ControlBox is false in the designer, so with Exit disabled the form has no close
            // control until butSync_Click enables it again.
            if (lMustRun_DBSync)
            {
                butExit.Enabled = false;
            }
            else
            {
                butExit.Enabled = true;
            }
        }

        private void butSync_Click(object sender, EventArgs e)
        {
            // Answering No skips the whole run but still reaches the line below that enables Exit.
            DialogResult dialog = MessageBox.Show("Confirm To Create History Records. \n Do you want to continue?",
                "Syncronization", MessageBoxButtons.YesNo);
            if (dialog == DialogResult.Yes)
            {
                UpdateUI("Syncronization Started");

                // Runs synchronously on the UI thread, so every table has been attempted before
                // the next line; the one-second sleep then holds the UI before the closing log
                // line.
                Begin_CreateSQLTable();
                Thread.Sleep(1000);
                UpdateUI("Syncronization Ended");
                // Both branches report the same count; only the icon differs, a warning when at
                // least one step failed.
                if (iFailed > 0)
                {
                    MessageBox.Show("Syncronization completed with " + iFailed.ToString() + " error(s)", "Syncronization",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(string.Format("Syncronization completed with {0} error(s)", iFailed), "Syncronization",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            butExit.Enabled = true;
        }

        private void butExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Callable from any thread: off the UI thread it blocks in Invoke until UpdateUIHelper has
        /// run there, otherwise it adds the line directly.
        /// </summary>
        void UpdateUI(string value)
        {
            if (this.InvokeRequired)
                this.Invoke(new UpdateUIDelegate(UpdateUIHelper), value);
            else
                UpdateUIHelper(value);
        }
        /// <summary>
        /// Prefixes the local time in brackets and adds the text as a StringBuilder, which the list
        /// shows through ToString. It then selects the new last item so the list scrolls to it.
        /// </summary>
        void UpdateUIHelper(string value)
        {
            value = "[" + System.DateTime.Now.ToString() + "]  " + value;
            listBox1.Items.Add(new StringBuilder(value));
            listBox1.SelectedIndex = listBox1.Items.Count - 1;
        }


        /// <summary>
        /// Resets both counters so the summary covers this run only. A failed SystemDB open counts
        /// one failure and skips all table work.
        /// </summary>
        private void Begin_CreateSQLTable()
        {
            bool lConn = false;
            iSuccess = 0;
            iFailed = 0;

            lConn = this.Trx_DBConnect.Open_DBConnection("SystemDB");
            if (!lConn)
            {
                iFailed++;
                UpdateUI("Failed to open Working DB connection");
            }
            else
            {
                UpdateUI("Working DB connected");

                this.Table_DBConnect.Open_DBConnection("TableDB");

                CreateNew_WorkTables();

                UpdateUI("+++++++++++++++++++++++++++++++++++++");

                // Both connections are closed here; closing happens only on the branch where they
                // were opened.
                Trx_DBConnect.MSSQLConnection.Close();
                Table_DBConnect.MSSQLConnection.Close();
            }
        }

        /// <summary>
        /// Builds its own DBLayer_Value with a fresh connection and dataset. The link lookup fills
        /// it for section "uCustomsFF", then History_TrxTable prepares the history connection in
        /// DBV.DBConnect for the creates.
        /// </summary>
        private void CreateNew_WorkTables()
        {
            UpdateUI("--> Sync History SQLTable");

            SolvoRio.Library.DBLayer.DBLayer_Value DBV =new SolvoRio.Library.DBLayer.DBLayer_Value();
            SolvoRio.Library.DBLayer.DBLayer_Connection DBConnect =
                new SolvoRio.Library.DBLayer.DBLayer_Connection();
             System.Data.DataSet m_dSet = new System.Data.DataSet();
            DBV.DBConnect = DBConnect;
            DBV.DBDataset = m_dSet;

            string RA_Section = "uCustomsFF";
            SolvoRio.Library.DBLayer.RA_PathInfo RA_Obj = SolvoRio.RA_GetRecord.Integration.Get_LinkTrx.SystemLink_Record(RA_Section, Table_DBConnect, ref DBV);
            // A failed lookup returns here with nothing logged or counted.
            if (!RA_Obj.Status_OK)
            { return; }

            // A false result counts one failure and returns before any create and before
            // DBV.DBConnect is closed.
            if (!SolvoRio.CALVIVIO.ServerAccess.History_TrxTable(RA_Obj, ref DBV))
            {
                iFailed++;
                UpdateUI("Failed to open History DB connection");
                return;
            }

            #region Create History Trx
            // Each call is independent, because a failure is caught and counted inside
            // Create_HistoryTables, so all thirteen tables in this list are still attempted.
            Create_HistoryTables("HisHseTradeDoc_Record", DBV.DBConnect, Trx_DBConnect);
            Create_HistoryTables("HisHseTradeDoc_BP", DBV.DBConnect, Trx_DBConnect);
            Create_HistoryTables("HisHseTradeDoc_Shipment", DBV.DBConnect, Trx_DBConnect);
            Create_HistoryTables("HisHseTradeDoc_ItemCT", DBV.DBConnect, Trx_DBConnect);
            Create_HistoryTables("HisHseTradeDoc_ItemVehicle", DBV.DBConnect, Trx_DBConnect);
            Create_HistoryTables("HisHseTradeDoc_ItemDG", DBV.DBConnect, Trx_DBConnect);
            Create_HistoryTables("HisHseTradeDoc_ItemRecord", DBV.DBConnect, Trx_DBConnect);

            Create_HistoryTables("HisHseMFT_Header", DBV.DBConnect, Trx_DBConnect);
            Create_HistoryTables("HisHseMFT_SA", DBV.DBConnect, Trx_DBConnect);
            Create_HistoryTables("HisHseMFT_Journey", DBV.DBConnect, Trx_DBConnect);


            //Response
            Create_HistoryTables("HisHseTradeDoc_RespHeader", DBV.DBConnect, Trx_DBConnect);
            Create_HistoryTables("HisHseTradeDoc_RespTrx", DBV.DBConnect, Trx_DBConnect);
            Create_HistoryTables("HisHseTradeDoc_Send", DBV.DBConnect, Trx_DBConnect);
            #endregion
            DBV.DBConnect.MSSQLConnection.Close();
        }

        /// <summary>
        /// Removes every row of the named table on the working connection, since the statement has
        /// no WHERE clause, then logs it.
        /// </summary>
        private void DeleteRecord(string _TableName)
        {
            string sqlstr = " Delete from " + _TableName;
            Trx_DBConnect.DBExecuteNonQuery(sqlstr);
            UpdateUI(string.Format("--------> Delete : {0} Applied", _TableName));
        }

        /// <summary>
        /// Looks for the table on the history connection and creates it only when it is absent. A
        /// rerun therefore changes nothing, and an existing table still counts as a success without
        /// a log line.
        /// </summary>
        private void Create_HistoryTables(string sTable_Name, SolvoRio.Library.DBLayer.DBLayer_Connection _DBConnect, SolvoRio.Library.DBLayer.DBLayer_Connection _TrxConnect)
        {
            try
            {
                if (!General_Class.Check_Table_Exist(_DBConnect, sTable_Name))
                {
                    // Every "#" in the script becomes the working connection's database name, so
                    // the script can refer to that database.
                    string SQLstr = SolvoRio.RA_DBSync.Get_SQLQuery.History_Value(sTable_Name);
                    SQLstr = SQLstr.Replace("#", _TrxConnect.MSSQLConnection.Database);
                    // A false result is turned into an exception so the catch below handles it
                    // like any other error and logs the failing SQL text.
                    if (_DBConnect.DBExecuteNonQuery(SQLstr) == false)
                    {
                        throw new Exception("Not applied : " + SQLstr);
                    }
                    UpdateUI(string.Format("--------> Creating : {0} Applied", sTable_Name));
                }
                iSuccess++;
            }
            catch (Exception ex)
            {
                iFailed++;
                UpdateUI("--------> Failed to apply patch : " + ex.Message);
            }
        }
        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the status list so it fills the form, with the button panel docked on the
        /// right; the Load, Exit and sync handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Create_SQLTable));
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl_State = new DevExpress.XtraEditors.GroupControl();
            this.butExit = new DevExpress.XtraEditors.SimpleButton();
            this.butSync = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_State)).BeginInit();
            this.groupControl_State.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(2, 23);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(603, 296);
            this.listBox1.TabIndex = 1;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.butExit);
            this.groupControl1.Controls.Add(this.butSync);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupControl1.Location = new System.Drawing.Point(607, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(113, 321);
            this.groupControl1.TabIndex = 3;
            // 
            // groupControl_State
            // 
            this.groupControl_State.Controls.Add(this.listBox1);
            this.groupControl_State.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl_State.Location = new System.Drawing.Point(0, 0);
            this.groupControl_State.Name = "groupControl_State";
            this.groupControl_State.Size = new System.Drawing.Size(607, 321);
            this.groupControl_State.TabIndex = 4;
            this.groupControl_State.Text = "Status";
            // 
            // butExit
            // 
            this.butExit.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("butExit.ImageOptions.Image")));
            this.butExit.Location = new System.Drawing.Point(6, 123);
            this.butExit.Name = "butExit";
            this.butExit.Size = new System.Drawing.Size(98, 56);
            this.butExit.TabIndex = 3;
            this.butExit.Text = "Exit";
            this.butExit.Click += new System.EventHandler(this.butExit_Click);
            // 
            // butSync
            // 
            this.butSync.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("butSync.ImageOptions.Image")));
            this.butSync.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.butSync.Location = new System.Drawing.Point(6, 41);
            this.butSync.Name = "butSync";
            this.butSync.Size = new System.Drawing.Size(98, 62);
            this.butSync.TabIndex = 2;
            this.butSync.Text = "Create HistoryTrx";
            this.butSync.Click += new System.EventHandler(this.butSync_Click);
            // 
            // Create_SQLTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 321);
            this.ControlBox = false;
            this.Controls.Add(this.groupControl_State);
            this.Controls.Add(this.groupControl1);
            this.Name = "Create_SQLTable";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Database Syncronization Tools";
            this.Load += new System.EventHandler(this.Create_SQLTable_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_State)).EndInit();
            this.groupControl_State.ResumeLayout(false);
            this.ResumeLayout(false);

        }




        #endregion
    }
}
