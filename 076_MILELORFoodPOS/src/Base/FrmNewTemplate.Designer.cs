namespace MILELOR.Food.POS.Base
{
    partial class FrmNewTemplate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.cmbBaseModel = new System.Windows.Forms.ComboBox();
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.txtNewModel = new System.Windows.Forms.TextBox();
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnOK = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(301, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(265, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(90, 25);
            this.lblTitle.Text = "FrmBase";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx1.Location = new System.Drawing.Point(31, 86);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(90, 21);
            this.labelEx1.TabIndex = 1;
            this.labelEx1.Text = "基于模板：";
            // 
            // cmbBaseModel
            // 
            this.cmbBaseModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaseModel.FormattingEnabled = true;
            this.cmbBaseModel.Location = new System.Drawing.Point(127, 86);
            this.cmbBaseModel.Name = "cmbBaseModel";
            this.cmbBaseModel.Size = new System.Drawing.Size(137, 20);
            this.cmbBaseModel.TabIndex = 53;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx2.Location = new System.Drawing.Point(31, 129);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(90, 21);
            this.labelEx2.TabIndex = 54;
            this.labelEx2.Text = "模板名称：";
            // 
            // txtNewModel
            // 
            this.txtNewModel.Location = new System.Drawing.Point(127, 129);
            this.txtNewModel.Name = "txtNewModel";
            this.txtNewModel.Size = new System.Drawing.Size(134, 21);
            this.txtNewModel.TabIndex = 55;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button7;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnCancel.ButtonText = "关闭";
            this.btnCancel.buttonValue = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(174, 189);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 38);
            this.btnCancel.TabIndex = 56;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOK
            // 
            this.btnOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnOK.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOK.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button3;
            this.btnOK.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnOK.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnOK.ButtonText = "新建";
            this.btnOK.buttonValue = null;
            this.btnOK.CornerRadius = 8;
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOK.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnOK.Grp = 2;
            this.btnOK.Location = new System.Drawing.Point(35, 189);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 38);
            this.btnOK.TabIndex = 57;
            this.btnOK.TabStop = false;
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmNewTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(305, 256);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtNewModel);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.cmbBaseModel);
            this.Controls.Add(this.labelEx1);
            this.Name = "FrmNewTemplate";
            this.Text = "FrmNewTemplate";
            this.Load += new System.EventHandler(this.FrmNewTemplate_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.labelEx1, 0);
            this.Controls.SetChildIndex(this.cmbBaseModel, 0);
            this.Controls.SetChildIndex(this.labelEx2, 0);
            this.Controls.SetChildIndex(this.txtNewModel, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        public System.Windows.Forms.ComboBox cmbBaseModel;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private System.Windows.Forms.TextBox txtNewModel;
        public MILELOR.Food.ControlEx.ButtonEx btnCancel;
        private MILELOR.Food.ControlEx.ButtonEx btnOK;


    }
}
