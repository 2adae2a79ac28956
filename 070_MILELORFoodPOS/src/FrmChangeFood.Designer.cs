namespace MILELOR.Food.POS
{
    partial class FrmChangeFood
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
            this.components = new System.ComponentModel.Container();
            this.pnlItemInfo = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlButtom = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnEsc = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtCode = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.pnlButtom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEsc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(726, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(690, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(50, 25);
            this.lblTitle.Text = "换菜";
            // 
            // pnlItemInfo
            // 
            this.pnlItemInfo.BackColor = System.Drawing.Color.White;
            this.pnlItemInfo.BorderColor = System.Drawing.Color.FromArgb(193, 195, 195);
            this.pnlItemInfo.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlItemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemInfo.Location = new System.Drawing.Point(2, 49);
            this.pnlItemInfo.Name = "pnlItemInfo";
            this.pnlItemInfo.Size = new System.Drawing.Size(726, 394);
            this.pnlItemInfo.TabIndex = 10;
            // 
            // pnlButtom
            // 
            this.pnlButtom.BackColor = System.Drawing.Color.White;
            this.pnlButtom.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlButtom.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlButtom.Controls.Add(this.btnEsc);
            this.pnlButtom.Controls.Add(this.btnOk);
            this.pnlButtom.Controls.Add(this.txtCode);
            this.pnlButtom.Controls.Add(this.labelEx1);
            this.pnlButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtom.Location = new System.Drawing.Point(2, 443);
            this.pnlButtom.Name = "pnlButtom";
            this.pnlButtom.Size = new System.Drawing.Size(726, 75);
            this.pnlButtom.TabIndex = 11;
            // 
            // btnEsc
            // 
            this.btnEsc.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnEsc.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEsc.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnEsc.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnEsc.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnEsc.ButtonText = "取 消";
            this.btnEsc.buttonValue = null;
            this.btnEsc.CornerRadius = 8;
            this.btnEsc.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnEsc.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnEsc.Grp = 2;
            this.btnEsc.Location = new System.Drawing.Point(598, 11);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(97, 53);
            this.btnEsc.TabIndex = 14;
            this.btnEsc.TabStop = false;
            this.btnEsc.Text = "取消";
            this.btnEsc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEsc.UseVisualStyleBackColor = false;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnOk.ButtonText = "确 定";
            this.btnOk.buttonValue = null;
            this.btnOk.CornerRadius = 8;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOk.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnOk.Grp = 2;
            this.btnOk.Location = new System.Drawing.Point(472, 11);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(97, 53);
            this.btnOk.TabIndex = 13;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "确定";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txtCode
            // 
            this.txtCode.EnterToTab = false;
            this.txtCode.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.txtCode.Location = new System.Drawing.Point(83, 19);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(165, 34);
            this.txtCode.TabIndex = 1;
            this.txtCode.Visible = false;
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 15.75F);
            this.labelEx1.Location = new System.Drawing.Point(3, 19);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(74, 33);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "编码";
            this.labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx1.Visible = false;
            // 
            // FrmChangeFood
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(730, 520);
            this.Controls.Add(this.pnlItemInfo);
            this.Controls.Add(this.pnlButtom);
            this.Name = "FrmChangeFood";
            this.Text = "换菜";
            this.Load += new System.EventHandler(this.FrmChangeFood_Load);
            this.Controls.SetChildIndex(this.pnlButtom, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlItemInfo, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlButtom.ResumeLayout(false);
            this.pnlButtom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEsc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx pnlItemInfo;
        private MILELOR.Food.ControlEx.PanelEx pnlButtom;
        private MILELOR.Food.ControlEx.TextBoxEx txtCode;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.ButtonEx btnEsc;
        private MILELOR.Food.ControlEx.ButtonEx btnOk;
    }
}
