using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.ResourcesEx.Properties;
namespace MILELOR.Food.POS
{
    partial class FrmRemark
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
            this.pnlAddInfo = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonForImage2 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtSelfAdd = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnEsc = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnTasteAdd = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlDetail = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEsc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTasteAdd)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(634, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(598, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(50, 25);
            this.lblTitle.Text = "单注";
            // 
            // pnlAddInfo
            // 
            this.pnlAddInfo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlAddInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.pnlAddInfo.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAddInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAddInfo.Location = new System.Drawing.Point(0, 286);
            this.pnlAddInfo.Name = "pnlAddInfo";
            this.pnlAddInfo.Size = new System.Drawing.Size(634, 86);
            this.pnlAddInfo.TabIndex = 14;
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.buttonForImage2);
            this.panelEx1.Controls.Add(this.panelEx2);
            this.panelEx1.Controls.Add(this.labelEx1);
            this.panelEx1.Controls.Add(this.pnlAddInfo);
            this.panelEx1.Controls.Add(this.btnEsc);
            this.panelEx1.Controls.Add(this.btnOk);
            this.panelEx1.Controls.Add(this.btnTasteAdd);
            this.panelEx1.Controls.Add(this.pnlDetail);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(2, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(634, 462);
            this.panelEx1.TabIndex = 2;
            // 
            // buttonForImage2
            // 
            this.buttonForImage2.BackImage = Resources.keyword;
            this.buttonForImage2.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.ButtonText = "";
            this.buttonForImage2.CornerRadius = 8;
            this.buttonForImage2.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Grp = 1;
            this.buttonForImage2.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.Location = new System.Drawing.Point(255, 409);
            this.buttonForImage2.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Name = "buttonForImage2";
            this.buttonForImage2.Size = new System.Drawing.Size(48, 38);
            this.buttonForImage2.TabIndex = 175;
            this.buttonForImage2.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage2.Click += new System.EventHandler(this.buttonForImage2_Click);
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.Color.White;
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Controls.Add(this.txtSelfAdd);
            this.panelEx2.Location = new System.Drawing.Point(72, 409);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(182, 34);
            this.panelEx2.TabIndex = 16;
            // 
            // txtSelfAdd
            // 
            this.txtSelfAdd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSelfAdd.EnterToTab = false;
            this.txtSelfAdd.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSelfAdd.Location = new System.Drawing.Point(5, 6);
            this.txtSelfAdd.MaxLength = 50;
            this.txtSelfAdd.Name = "txtSelfAdd";
            this.txtSelfAdd.Size = new System.Drawing.Size(172, 22);
            this.txtSelfAdd.StrDescription = "自定义单注";
            this.txtSelfAdd.TabIndex = 1;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Location = new System.Drawing.Point(13, 420);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(53, 12);
            this.labelEx1.TabIndex = 15;
            this.labelEx1.Text = "自定义：";
            // 
            // btnEsc
            // 
            this.btnEsc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnEsc.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEsc.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnEsc.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnEsc.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnEsc.ButtonText = "取 消";
            this.btnEsc.buttonValue = null;
            this.btnEsc.CornerRadius = 8;
            this.btnEsc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnEsc.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEsc.Grp = 2;
            this.btnEsc.Location = new System.Drawing.Point(535, 396);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(71, 53);
            this.btnEsc.TabIndex = 12;
            this.btnEsc.TabStop = false;
            this.btnEsc.Text = "取消";
            this.btnEsc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEsc.UseVisualStyleBackColor = false;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Dark;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnOk.ButtonText = "确 定";
            this.btnOk.buttonValue = null;
            this.btnOk.CornerRadius = 8;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Grp = 2;
            this.btnOk.Location = new System.Drawing.Point(434, 396);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(71, 53);
            this.btnOk.TabIndex = 11;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "确定";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnTasteAdd
            // 
            this.btnTasteAdd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnTasteAdd.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnTasteAdd.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Dark;
            this.btnTasteAdd.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnTasteAdd.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnTasteAdd.ButtonText = "手动添加";
            this.btnTasteAdd.buttonValue = null;
            this.btnTasteAdd.CornerRadius = 8;
            this.btnTasteAdd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnTasteAdd.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTasteAdd.Grp = 2;
            this.btnTasteAdd.Location = new System.Drawing.Point(304, 396);
            this.btnTasteAdd.Name = "btnTasteAdd";
            this.btnTasteAdd.Size = new System.Drawing.Size(100, 53);
            this.btnTasteAdd.TabIndex = 10;
            this.btnTasteAdd.TabStop = false;
            this.btnTasteAdd.Text = "手写做法";
            this.btnTasteAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTasteAdd.UseVisualStyleBackColor = false;
            this.btnTasteAdd.Click += new System.EventHandler(this.btnTasteAdd_Click);
            // 
            // pnlDetail
            // 
            this.pnlDetail.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlDetail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.pnlDetail.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDetail.Location = new System.Drawing.Point(0, 0);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(634, 286);
            this.pnlDetail.TabIndex = 9;
            // 
            // FrmRemark
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(638, 513);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmRemark";
            this.Text = "单注";
            this.Load += new System.EventHandler(this.FrmRemark_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEsc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTasteAdd)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PanelEx pnlAddInfo;
        private PanelEx panelEx1;
        private ButtonEx btnEsc;
        private ButtonEx btnOk;
        private ButtonEx btnTasteAdd;
        private PanelEx pnlDetail;
        private LabelEx labelEx1;
        private PanelEx panelEx2;
        private TextBoxEx txtSelfAdd;
        private ButtonForImage buttonForImage2;
    }
}
