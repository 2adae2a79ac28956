using MILELOR.Food.POS.Base;

namespace MILELOR.Food.POS
{
    partial class FrmVipPwdEdit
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
            this.btnCloseFrm = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.textBoxEx2 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtEnterPwd = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtOldPwd = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx1 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx18 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtNewPwd = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseFrm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(341, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(305, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "会员密码";
            // 
            // btnCloseFrm
            // 
            this.btnCloseFrm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnCloseFrm.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCloseFrm.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Hot;
            this.btnCloseFrm.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnCloseFrm.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnCloseFrm.ButtonText = "取 消";
            this.btnCloseFrm.buttonValue = null;
            this.btnCloseFrm.CornerRadius = 8;
            this.btnCloseFrm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCloseFrm.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCloseFrm.Grp = 2;
            this.btnCloseFrm.Location = new System.Drawing.Point(204, 186);
            this.btnCloseFrm.Name = "btnCloseFrm";
            this.btnCloseFrm.Size = new System.Drawing.Size(92, 50);
            this.btnCloseFrm.TabIndex = 101;
            this.btnCloseFrm.TabStop = false;
            this.btnCloseFrm.Tag = "";
            this.btnCloseFrm.Text = "00";
            this.btnCloseFrm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCloseFrm.UseVisualStyleBackColor = true;
            this.btnCloseFrm.Click += new System.EventHandler(this.btnCloseFrm_Click);
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.GotOK;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnOk.ButtonText = "确 定";
            this.btnOk.buttonValue = null;
            this.btnOk.CornerRadius = 8;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Grp = 2;
            this.btnOk.Location = new System.Drawing.Point(64, 186);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(92, 50);
            this.btnOk.TabIndex = 100;
            this.btnOk.TabStop = false;
            this.btnOk.Tag = "";
            this.btnOk.Text = "00";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // textBoxEx2
            // 
            this.textBoxEx2.BackColor = System.Drawing.Color.White;
            this.textBoxEx2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx2.EnterToTab = false;
            this.textBoxEx2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.textBoxEx2.Location = new System.Drawing.Point(34, 144);
            this.textBoxEx2.Name = "textBoxEx2";
            this.textBoxEx2.Size = new System.Drawing.Size(89, 22);
            this.textBoxEx2.TabIndex = 99;
            this.textBoxEx2.Text = "确认密码：";
            // 
            // txtEnterPwd
            // 
            this.txtEnterPwd.BackColor = System.Drawing.Color.White;
            this.txtEnterPwd.EnterToTab = false;
            this.txtEnterPwd.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtEnterPwd.Location = new System.Drawing.Point(126, 141);
            this.txtEnterPwd.Name = "txtEnterPwd";
            this.txtEnterPwd.PasswordChar = '*';
            this.txtEnterPwd.Size = new System.Drawing.Size(160, 29);
            this.txtEnterPwd.TabIndex = 2;
            // 
            // txtOldPwd
            // 
            this.txtOldPwd.BackColor = System.Drawing.Color.White;
            this.txtOldPwd.EnterToTab = false;
            this.txtOldPwd.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtOldPwd.Location = new System.Drawing.Point(125, 62);
            this.txtOldPwd.Name = "txtOldPwd";
            this.txtOldPwd.PasswordChar = '*';
            this.txtOldPwd.Size = new System.Drawing.Size(160, 29);
            this.txtOldPwd.StrDescription = "未设置密码可不填";
            this.txtOldPwd.TabIndex = 0;
            // 
            // textBoxEx1
            // 
            this.textBoxEx1.BackColor = System.Drawing.Color.White;
            this.textBoxEx1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx1.EnterToTab = false;
            this.textBoxEx1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.textBoxEx1.Location = new System.Drawing.Point(52, 66);
            this.textBoxEx1.Name = "textBoxEx1";
            this.textBoxEx1.ReadOnly = true;
            this.textBoxEx1.Size = new System.Drawing.Size(69, 22);
            this.textBoxEx1.TabIndex = 97;
            this.textBoxEx1.Text = "原密码：";
            // 
            // textBoxEx18
            // 
            this.textBoxEx18.BackColor = System.Drawing.Color.White;
            this.textBoxEx18.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx18.EnterToTab = false;
            this.textBoxEx18.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.textBoxEx18.Location = new System.Drawing.Point(52, 105);
            this.textBoxEx18.Name = "textBoxEx18";
            this.textBoxEx18.Size = new System.Drawing.Size(71, 22);
            this.textBoxEx18.TabIndex = 98;
            this.textBoxEx18.Text = "新密码：";
            // 
            // txtNewPwd
            // 
            this.txtNewPwd.BackColor = System.Drawing.Color.White;
            this.txtNewPwd.EnterToTab = false;
            this.txtNewPwd.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtNewPwd.Location = new System.Drawing.Point(126, 101);
            this.txtNewPwd.Name = "txtNewPwd";
            this.txtNewPwd.PasswordChar = '*';
            this.txtNewPwd.Size = new System.Drawing.Size(160, 29);
            this.txtNewPwd.TabIndex = 1;
            // 
            // FrmVipPwdEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(345, 266);
            this.Controls.Add(this.btnCloseFrm);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.textBoxEx2);
            this.Controls.Add(this.txtEnterPwd);
            this.Controls.Add(this.txtOldPwd);
            this.Controls.Add(this.textBoxEx1);
            this.Controls.Add(this.textBoxEx18);
            this.Controls.Add(this.txtNewPwd);
            this.Name = "FrmVipPwdEdit";
            this.Text = "会员密码";
            this.Load += new System.EventHandler(this.FrmEditPwd_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.txtNewPwd, 0);
            this.Controls.SetChildIndex(this.textBoxEx18, 0);
            this.Controls.SetChildIndex(this.textBoxEx1, 0);
            this.Controls.SetChildIndex(this.txtOldPwd, 0);
            this.Controls.SetChildIndex(this.txtEnterPwd, 0);
            this.Controls.SetChildIndex(this.textBoxEx2, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCloseFrm, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseFrm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ControlEx.ButtonEx btnCloseFrm;
        private ControlEx.ButtonEx btnOk;
        private ControlEx.TextBoxEx textBoxEx2;
        private ControlEx.TextBoxEx txtEnterPwd;
        private ControlEx.TextBoxEx txtOldPwd;
        private ControlEx.TextBoxEx textBoxEx1;
        private ControlEx.TextBoxEx textBoxEx18;
        private ControlEx.TextBoxEx txtNewPwd;
    }
}
