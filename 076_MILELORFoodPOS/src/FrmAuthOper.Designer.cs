namespace MILELOR.Food.POS
{
    partial class FrmAuthOper
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtPwd = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtOperId = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblmsg = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblstrrole = new System.Windows.Forms.Label();
            this.lblTile = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCloseFrm = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnLogin = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnfiOperId = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnfiPwd = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseFrm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogin)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(365, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(329, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(126, 25);
            this.lblTitle.Text = "功能操作授权";
            // 
            // txtPwd
            // 
            this.txtPwd.EnterToTab = false;
            this.txtPwd.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPwd.Location = new System.Drawing.Point(131, 174);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Size = new System.Drawing.Size(178, 29);
            this.txtPwd.TabIndex = 5;
            this.txtPwd.UseSystemPasswordChar = true;
            this.txtPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPwd_KeyDown);
            // 
            // txtOperId
            // 
            this.txtOperId.EnterToTab = false;
            this.txtOperId.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOperId.Location = new System.Drawing.Point(131, 118);
            this.txtOperId.Name = "txtOperId";
            this.txtOperId.Size = new System.Drawing.Size(178, 29);
            this.txtOperId.TabIndex = 4;
            this.txtOperId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOperId_KeyDown);
            // 
            // lblmsg
            // 
            this.lblmsg.AutoSize = true;
            this.lblmsg.BackColor = System.Drawing.Color.Transparent;
            this.lblmsg.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblmsg.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblmsg.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblmsg.ForeColor = System.Drawing.Color.Red;
            this.lblmsg.Location = new System.Drawing.Point(30, 220);
            this.lblmsg.Name = "lblmsg";
            this.lblmsg.Size = new System.Drawing.Size(65, 20);
            this.lblmsg.TabIndex = 3;
            this.lblmsg.Text = "提示信息";
            // 
            // lblstrrole
            // 
            this.lblstrrole.AutoSize = true;
            this.lblstrrole.BackColor = System.Drawing.Color.Transparent;
            this.lblstrrole.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblstrrole.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(104)))), ((int)(((byte)(4)))));
            this.lblstrrole.Location = new System.Drawing.Point(139, 67);
            this.lblstrrole.Name = "lblstrrole";
            this.lblstrrole.Size = new System.Drawing.Size(68, 20);
            this.lblstrrole.TabIndex = 41;
            this.lblstrrole.Text = "lblstrrole";
            // 
            // lblTile
            // 
            this.lblTile.AutoSize = true;
            this.lblTile.BackColor = System.Drawing.Color.Transparent;
            this.lblTile.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTile.Location = new System.Drawing.Point(37, 66);
            this.lblTile.Name = "lblTile";
            this.lblTile.Size = new System.Drawing.Size(107, 20);
            this.lblTile.TabIndex = 40;
            this.lblTile.Text = "当前操作员没有";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(59, 122);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 20);
            this.label2.TabIndex = 44;
            this.label2.Text = "授权ID：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(74, 178);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 20);
            this.label1.TabIndex = 43;
            this.label1.Text = "密码：";
            // 
            // btnCloseFrm
            // 
            this.btnCloseFrm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnCloseFrm.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCloseFrm.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.png_png;
            this.btnCloseFrm.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnCloseFrm.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnCloseFrm.ButtonText = "取消[Esc]";
            this.btnCloseFrm.buttonValue = null;
            this.btnCloseFrm.CornerRadius = 8;
            this.btnCloseFrm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCloseFrm.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCloseFrm.Grp = 2;
            this.btnCloseFrm.Location = new System.Drawing.Point(220, 256);
            this.btnCloseFrm.Name = "btnCloseFrm";
            this.btnCloseFrm.Size = new System.Drawing.Size(82, 44);
            this.btnCloseFrm.TabIndex = 176;
            this.btnCloseFrm.TabStop = false;
            this.btnCloseFrm.Tag = "";
            this.btnCloseFrm.Text = "00";
            this.btnCloseFrm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCloseFrm.UseVisualStyleBackColor = true;
            this.btnCloseFrm.Click += new System.EventHandler(this.btnCloseFrm_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnLogin.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLogin.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.userDefined;
            this.btnLogin.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnLogin.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnLogin.ButtonText = "授权[F10]";
            this.btnLogin.buttonValue = null;
            this.btnLogin.CornerRadius = 8;
            this.btnLogin.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLogin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnLogin.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnLogin.Grp = 2;
            this.btnLogin.Location = new System.Drawing.Point(67, 256);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(92, 44);
            this.btnLogin.TabIndex = 175;
            this.btnLogin.TabStop = false;
            this.btnLogin.Text = "落单";
            this.btnLogin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnfiOperId
            // 
            this.btnfiOperId.BackImage = global::MILELOR.Food.POS.Base.Properties.Resources.keyword;
            this.btnfiOperId.BorderColor = System.Drawing.Color.Transparent;
            this.btnfiOperId.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnfiOperId.ButtonText = "";
            this.btnfiOperId.CornerRadius = 8;
            this.btnfiOperId.FontColor = System.Drawing.Color.Transparent;
            this.btnfiOperId.ForeColor = System.Drawing.Color.Transparent;
            this.btnfiOperId.GotColor = System.Drawing.Color.Transparent;
            this.btnfiOperId.Grp = 1;
            this.btnfiOperId.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnfiOperId.Location = new System.Drawing.Point(308, 113);
            this.btnfiOperId.LostColor = System.Drawing.Color.Transparent;
            this.btnfiOperId.Margin = new System.Windows.Forms.Padding(0);
            this.btnfiOperId.Name = "btnfiOperId";
            this.btnfiOperId.Size = new System.Drawing.Size(48, 38);
            this.btnfiOperId.TabIndex = 177;
            this.btnfiOperId.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnfiOperId.Click += new System.EventHandler(this.buttonForImage_Click);
            // 
            // btnfiPwd
            // 
            this.btnfiPwd.BackImage = global::MILELOR.Food.POS.Base.Properties.Resources.keyword;
            this.btnfiPwd.BorderColor = System.Drawing.Color.Transparent;
            this.btnfiPwd.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnfiPwd.ButtonText = "";
            this.btnfiPwd.CornerRadius = 8;
            this.btnfiPwd.FontColor = System.Drawing.Color.Transparent;
            this.btnfiPwd.ForeColor = System.Drawing.Color.Transparent;
            this.btnfiPwd.GotColor = System.Drawing.Color.Transparent;
            this.btnfiPwd.Grp = 1;
            this.btnfiPwd.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnfiPwd.Location = new System.Drawing.Point(308, 169);
            this.btnfiPwd.LostColor = System.Drawing.Color.Transparent;
            this.btnfiPwd.Margin = new System.Windows.Forms.Padding(0);
            this.btnfiPwd.Name = "btnfiPwd";
            this.btnfiPwd.Size = new System.Drawing.Size(48, 38);
            this.btnfiPwd.TabIndex = 178;
            this.btnfiPwd.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnfiPwd.Click += new System.EventHandler(this.buttonForImage_Click);
            // 
            // FrmAuthOper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 320);
            this.Controls.Add(this.btnfiPwd);
            this.Controls.Add(this.btnfiOperId);
            this.Controls.Add(this.btnCloseFrm);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblstrrole);
            this.Controls.Add(this.lblTile);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.txtOperId);
            this.Controls.Add(this.lblmsg);
            this.Name = "FrmAuthOper";
            this.Text = "功能操作授权";
            this.Load += new System.EventHandler(this.FrmAuthOper_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmAuthOper_KeyDown);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.lblmsg, 0);
            this.Controls.SetChildIndex(this.txtOperId, 0);
            this.Controls.SetChildIndex(this.txtPwd, 0);
            this.Controls.SetChildIndex(this.lblTile, 0);
            this.Controls.SetChildIndex(this.lblstrrole, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.btnLogin, 0);
            this.Controls.SetChildIndex(this.btnCloseFrm, 0);
            this.Controls.SetChildIndex(this.btnfiOperId, 0);
            this.Controls.SetChildIndex(this.btnfiPwd, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseFrm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TextBox txtbox;
        private ControlEx.TextBoxEx txtPwd;
        private ControlEx.TextBoxEx txtOperId;
        private ControlEx.LabelEx lblmsg;
        private System.Windows.Forms.Label lblstrrole;
        private System.Windows.Forms.Label lblTile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private ControlEx.ButtonEx btnCloseFrm;
        private ControlEx.ButtonEx btnLogin;
        private ControlEx.ButtonForImage btnfiOperId;
        private ControlEx.ButtonForImage btnfiPwd;
    }
}
