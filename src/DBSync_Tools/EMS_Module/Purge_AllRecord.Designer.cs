namespace SolvoRio.DBSync_Tools.EMS_Module
{
    partial class Purge_AllRecord
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Purge_AllRecord));
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.butExit = new DevExpress.XtraEditors.SimpleButton();
            this.butSync = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl_State = new DevExpress.XtraEditors.GroupControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_State)).BeginInit();
            this.groupControl_State.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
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
            this.groupControl1.Controls.Add(this.txtPassword);
            this.groupControl1.Controls.Add(this.butExit);
            this.groupControl1.Controls.Add(this.butSync);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupControl1.Location = new System.Drawing.Point(607, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(113, 321);
            this.groupControl1.TabIndex = 3;
            // 
            // butExit
            // 
            this.butExit.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("butExit.ImageOptions.Image")));
            this.butExit.Location = new System.Drawing.Point(6, 173);
            this.butExit.Name = "butExit";
            this.butExit.Size = new System.Drawing.Size(98, 56);
            this.butExit.TabIndex = 3;
            this.butExit.Text = "Exit";
            this.butExit.Click += new System.EventHandler(this.butExit_Click);
            // 
            // butSync
            // 
            this.butSync.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("butSync.ImageOptions.Image")));
            this.butSync.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.butSync.Location = new System.Drawing.Point(6, 91);
            this.butSync.Name = "butSync";
            this.butSync.Size = new System.Drawing.Size(98, 62);
            this.butSync.TabIndex = 2;
            this.butSync.Text = "Purge Trx Record";
            this.butSync.Click += new System.EventHandler(this.butSync_Click);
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
            // txtPassword
            // 
            this.txtPassword.EnterMoveNextControl = true;
            this.txtPassword.Location = new System.Drawing.Point(6, 54);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.MaxLength = 20;
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(98, 20);
            this.txtPassword.TabIndex = 1;
            // 
            // Purge_AllRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 321);
            this.ControlBox = false;
            this.Controls.Add(this.groupControl_State);
            this.Controls.Add(this.groupControl1);
            this.Name = "Purge_AllRecord";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Database Syncronization Tools";
            this.Load += new System.EventHandler(this.Purge_AllRecord_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_State)).EndInit();
            this.groupControl_State.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox listBox1;
        private DevExpress.XtraEditors.SimpleButton butSync;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SimpleButton butExit;
        private DevExpress.XtraEditors.GroupControl groupControl_State;
        private DevExpress.XtraEditors.TextEdit txtPassword;
    }
}
