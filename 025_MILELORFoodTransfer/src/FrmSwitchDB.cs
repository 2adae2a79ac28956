using System;
using System.Data;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Transfer.Instal;
using MILELOR.Utility;

namespace MILELOR.Food.Transfer
{
    /// <summary>
    /// 切换帐套, in no part of the first commit, written from its caller FrmMain.btnSwitchDB_Click:
    /// opened with the connection that testsql checked (the server's mysql database) and the current
    /// account set's name, it lists the server's databases; DBName holds the one chosen with OK and
    /// stays empty when the dialog is cancelled.
    /// </summary>
    public class FrmSwitchDB : FrmBase
    {
        private string strConnetion = string.Empty;
        private string currDBName = string.Empty;

        /// <summary>
        /// 选中的帐套(取消时为空)
        /// </summary>
        public string DBName { get; private set; }

        public FrmSwitchDB(string strConnetion, string dbName)
        {
            InitializeComponent();
            this.strConnetion = strConnetion;
            this.currDBName = dbName;
            DBName = string.Empty;
        }

        private void FrmSwitchDB_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = DBHelperMySQL.QueryTable(strConnetion, "show databases");
                foreach (DataRow row in dt.Rows)
                {
                    lstDB.Items.Add(Utils.ToStringEx(row[0]));
                }
                lstDB.SelectedItem = currDBName;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lstDB.SelectedItem == null)
            {
                MessageBoxEx.Show("请选择帐套！");
                return;
            }
            DBName = Utils.ToStringEx(lstDB.SelectedItem);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private System.ComponentModel.IContainer components = null;
        private Label lblTitle;
        private ListBox lstDB;
        private ButtonEx btnOK;
        private ButtonEx btnCancle;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lstDB = new System.Windows.Forms.ListBox();
            this.btnOK = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancle)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(360, 40);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "切换帐套";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lstDB
            // 
            this.lstDB.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lstDB.FormattingEnabled = true;
            this.lstDB.ItemHeight = 20;
            this.lstDB.Location = new System.Drawing.Point(20, 55);
            this.lstDB.Name = "lstDB";
            this.lstDB.Size = new System.Drawing.Size(320, 224);
            this.lstDB.TabIndex = 1;
            this.lstDB.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // btnOK
            // 
            this.btnOK.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnOK.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOK.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnOK.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnOK.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnOK.ButtonText = "确 定";
            this.btnOK.buttonValue = null;
            this.btnOK.CornerRadius = 8;
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOK.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnOK.Grp = 2;
            this.btnOK.Location = new System.Drawing.Point(140, 295);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 45);
            this.btnOK.TabIndex = 2;
            this.btnOK.TabStop = false;
            this.btnOK.Text = "确 定";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnCancle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnCancle.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnCancle.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnCancle.ButtonText = "取 消";
            this.btnCancle.buttonValue = null;
            this.btnCancle.CornerRadius = 8;
            this.btnCancle.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnCancle.Grp = 2;
            this.btnCancle.Location = new System.Drawing.Point(250, 295);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(90, 45);
            this.btnCancle.TabIndex = 3;
            this.btnCancle.TabStop = false;
            this.btnCancle.Text = "取 消";
            this.btnCancle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // FrmSwitchDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(360, 355);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lstDB);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSwitchDB";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmSwitchDB_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancle)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
