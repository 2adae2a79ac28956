namespace MILELOR.Food.POS
{
    partial class FrmTaste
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlAddTasteInfo = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnEsc = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnTasteAdd = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTasteDetail = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlType = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblPrice = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEsc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTasteAdd)).BeginInit();
            this.pnlType.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(715, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(679, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "口味做法";
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.pnlAddTasteInfo);
            this.panelEx1.Controls.Add(this.btnEsc);
            this.panelEx1.Controls.Add(this.btnOk);
            this.panelEx1.Controls.Add(this.btnTasteAdd);
            this.panelEx1.Controls.Add(this.pnlTasteDetail);
            this.panelEx1.Controls.Add(this.pnlType);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(2, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(715, 459);
            this.panelEx1.TabIndex = 1;
            // 
            // pnlAddTasteInfo
            // 
            this.pnlAddTasteInfo.BackColor = System.Drawing.Color.White;
            this.pnlAddTasteInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.pnlAddTasteInfo.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAddTasteInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAddTasteInfo.Location = new System.Drawing.Point(91, 286);
            this.pnlAddTasteInfo.Name = "pnlAddTasteInfo";
            this.pnlAddTasteInfo.Size = new System.Drawing.Size(624, 86);
            this.pnlAddTasteInfo.TabIndex = 14;
            // 
            // btnEsc
            // 
            this.btnEsc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnEsc.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEsc.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnEsc.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnEsc.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnEsc.ButtonText = "取消";
            this.btnEsc.buttonValue = null;
            this.btnEsc.CornerRadius = 8;
            this.btnEsc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnEsc.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEsc.Grp = 2;
            this.btnEsc.Location = new System.Drawing.Point(590, 392);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(97, 53);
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
            this.btnOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.RoundRect;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnOk.ButtonText = "确 定";
            this.btnOk.buttonValue = null;
            this.btnOk.CornerRadius = 8;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Grp = 2;
            this.btnOk.Location = new System.Drawing.Point(460, 392);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(97, 53);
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
            this.btnTasteAdd.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.RoundRect;
            this.btnTasteAdd.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnTasteAdd.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnTasteAdd.ButtonText = "手写做法";
            this.btnTasteAdd.buttonValue = null;
            this.btnTasteAdd.CornerRadius = 8;
            this.btnTasteAdd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnTasteAdd.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTasteAdd.Grp = 2;
            this.btnTasteAdd.Location = new System.Drawing.Point(329, 392);
            this.btnTasteAdd.Name = "btnTasteAdd";
            this.btnTasteAdd.Size = new System.Drawing.Size(97, 53);
            this.btnTasteAdd.TabIndex = 10;
            this.btnTasteAdd.TabStop = false;
            this.btnTasteAdd.Text = "手写做法";
            this.btnTasteAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTasteAdd.UseVisualStyleBackColor = false;
            this.btnTasteAdd.Click += new System.EventHandler(this.btnTasteAdd_Click);
            // 
            // pnlTasteDetail
            // 
            this.pnlTasteDetail.BackColor = System.Drawing.Color.White;
            this.pnlTasteDetail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.pnlTasteDetail.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTasteDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTasteDetail.Location = new System.Drawing.Point(91, 0);
            this.pnlTasteDetail.Name = "pnlTasteDetail";
            this.pnlTasteDetail.Size = new System.Drawing.Size(624, 286);
            this.pnlTasteDetail.TabIndex = 9;
            // 
            // pnlType
            // 
            this.pnlType.BackColor = System.Drawing.Color.White;
            this.pnlType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.pnlType.BorderType = System.Windows.Forms.DockStyle.Right;
            this.pnlType.Controls.Add(this.panelEx3);
            this.pnlType.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlType.Location = new System.Drawing.Point(0, 0);
            this.pnlType.Name = "pnlType";
            this.pnlType.Size = new System.Drawing.Size(91, 459);
            this.pnlType.TabIndex = 8;
            // 
            // panelEx3
            // 
            this.panelEx3.BackColor = System.Drawing.Color.White;
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Controls.Add(this.lblPrice);
            this.panelEx3.Controls.Add(this.labelEx1);
            this.panelEx3.Location = new System.Drawing.Point(1, 371);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(88, 89);
            this.panelEx3.TabIndex = 13;
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblPrice.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblPrice.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblPrice.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPrice.Location = new System.Drawing.Point(38, 56);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(39, 14);
            this.lblPrice.TabIndex = 1;
            this.lblPrice.Text = "0.00";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(3, 27);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(63, 14);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "影响金额";
            // 
            // FrmTaste
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.ClientSize = new System.Drawing.Size(719, 510);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmTaste";
            this.Text = "口味做法";
            this.Load += new System.EventHandler(this.FrmTaste_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmTaste_KeyDown);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnEsc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTasteAdd)).EndInit();
            this.pnlType.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.ResumeLayout(false);

        }

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx pnlAddTasteInfo;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.LabelEx lblPrice;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.ButtonEx btnEsc;
        private MILELOR.Food.ControlEx.ButtonEx btnOk;
        private MILELOR.Food.ControlEx.ButtonEx btnTasteAdd;
        private MILELOR.Food.ControlEx.PanelEx pnlTasteDetail;
        private MILELOR.Food.ControlEx.PanelEx pnlType;
    }
}
