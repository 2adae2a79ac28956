namespace MILELOR.Food.POS
{
    partial class FrmUnBusine
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.ButtonEx btnSpend;
        private MILELOR.Food.ControlEx.ButtonEx btnIncome;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnSpend = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnIncome = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSpend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIncome)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(370, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(334, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(107, 25);
            this.lblTitle.Text = "非营业收支";
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.panelEx2);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(2, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(370, 176);
            this.panelEx1.TabIndex = 2;
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.Color.White;
            this.panelEx2.BorderColor = System.Drawing.Color.White;
            this.panelEx2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.btnSpend);
            this.panelEx2.Controls.Add(this.btnIncome);
            this.panelEx2.Location = new System.Drawing.Point(21, 22);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(332, 127);
            this.panelEx2.TabIndex = 1;
            // 
            // btnSpend
            // 
            this.btnSpend.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnSpend.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSpend.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnSpend.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnSpend.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnSpend.ButtonText = "现金支出";
            this.btnSpend.buttonValue = null;
            this.btnSpend.CornerRadius = 8;
            this.btnSpend.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSpend.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSpend.Grp = 2;
            this.btnSpend.Location = new System.Drawing.Point(173, 27);
            this.btnSpend.Name = "btnSpend";
            this.btnSpend.Size = new System.Drawing.Size(144, 69);
            this.btnSpend.TabIndex = 1;
            this.btnSpend.TabStop = false;
            this.btnSpend.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSpend.UseVisualStyleBackColor = false;
            this.btnSpend.Click += new System.EventHandler(this.btnSpend_Click);
            // 
            // btnIncome
            // 
            this.btnIncome.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnIncome.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnIncome.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnIncome.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnIncome.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnIncome.ButtonText = "现金收入";
            this.btnIncome.buttonValue = null;
            this.btnIncome.CornerRadius = 8;
            this.btnIncome.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnIncome.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnIncome.Grp = 2;
            this.btnIncome.Location = new System.Drawing.Point(12, 27);
            this.btnIncome.Name = "btnIncome";
            this.btnIncome.Size = new System.Drawing.Size(144, 69);
            this.btnIncome.TabIndex = 0;
            this.btnIncome.TabStop = false;
            this.btnIncome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnIncome.UseVisualStyleBackColor = false;
            this.btnIncome.Click += new System.EventHandler(this.btnIncome_Click);
            // 
            // FrmUnBusine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.ClientSize = new System.Drawing.Size(374, 227);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmUnBusine";
            this.Text = "非营业收支";
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSpend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIncome)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
