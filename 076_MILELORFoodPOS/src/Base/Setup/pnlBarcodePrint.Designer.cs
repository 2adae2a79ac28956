namespace MILELOR.Food.POS.Base.Setup
{
    public class pnlBarcodePrint : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public pnlBarcodePrint()
        {
            InitializeComponent();
        }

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlBarcodePrint));
            this.groupBoxEx27 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.btnLabelDesign = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.LabelpictureBox = new System.Windows.Forms.PictureBox();
            this.btnLabelPreView = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.cmbBarcodeModel = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.groupBoxEx26 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.numLabelDown = new MILELOR.Food.ControlEx.NumerDownEx();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbPrintName = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.groupBoxEx25 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.btnLabelDrivePrint = new MILELOR.Food.ControlEx.BtnState();
            this.btnLabelNonePrint = new MILELOR.Food.ControlEx.BtnState();
            this.groupBoxEx10 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.labelEx34 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnIsAutoPrint = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx15 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnIsPrintBarcode = new MILELOR.Food.ControlEx.BtnOnOff();
            this.groupBoxEx27.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnLabelDesign)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LabelpictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLabelPreView)).BeginInit();
            this.groupBoxEx26.SuspendLayout();
            this.groupBoxEx25.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnLabelDrivePrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLabelNonePrint)).BeginInit();
            this.groupBoxEx10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsAutoPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsPrintBarcode)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxEx27
            // 
            this.groupBoxEx27.Controls.Add(this.btnLabelDesign);
            this.groupBoxEx27.Controls.Add(this.panel1);
            this.groupBoxEx27.Controls.Add(this.btnLabelPreView);
            this.groupBoxEx27.Controls.Add(this.cmbBarcodeModel);
            this.groupBoxEx27.Controls.Add(this.label25);
            this.groupBoxEx27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxEx27.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBoxEx27.Location = new System.Drawing.Point(0, 258);
            this.groupBoxEx27.Name = "groupBoxEx27";
            this.groupBoxEx27.Size = new System.Drawing.Size(651, 355);
            this.groupBoxEx27.TabIndex = 24;
            this.groupBoxEx27.TabStop = false;
            this.groupBoxEx27.Text = "标签模版";
            // 
            // btnLabelDesign
            // 
            this.btnLabelDesign.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnLabelDesign.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLabelDesign.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Yellow_Right;
            this.btnLabelDesign.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnLabelDesign.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnLabelDesign.ButtonText = "设计";
            this.btnLabelDesign.buttonValue = null;
            this.btnLabelDesign.CornerRadius = 8;
            this.btnLabelDesign.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnLabelDesign.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnLabelDesign.Grp = 2;
            this.btnLabelDesign.Location = new System.Drawing.Point(504, 31);
            this.btnLabelDesign.Name = "btnLabelDesign";
            this.btnLabelDesign.Size = new System.Drawing.Size(91, 37);
            this.btnLabelDesign.TabIndex = 46;
            this.btnLabelDesign.TabStop = false;
            this.btnLabelDesign.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLabelDesign.UseVisualStyleBackColor = false;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.LabelpictureBox);
            this.panel1.Location = new System.Drawing.Point(127, 71);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(427, 255);
            this.panel1.TabIndex = 45;
            // 
            // LabelpictureBox
            // 
            this.LabelpictureBox.Location = new System.Drawing.Point(3, 3);
            this.LabelpictureBox.Name = "LabelpictureBox";
            this.LabelpictureBox.Size = new System.Drawing.Size(412, 236);
            this.LabelpictureBox.TabIndex = 44;
            this.LabelpictureBox.TabStop = false;
            // 
            // btnLabelPreView
            // 
            this.btnLabelPreView.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnLabelPreView.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLabelPreView.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Yellow_Left;
            this.btnLabelPreView.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnLabelPreView.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnLabelPreView.ButtonText = "预览";
            this.btnLabelPreView.buttonValue = null;
            this.btnLabelPreView.CornerRadius = 8;
            this.btnLabelPreView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnLabelPreView.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnLabelPreView.Grp = 2;
            this.btnLabelPreView.Location = new System.Drawing.Point(560, 135);
            this.btnLabelPreView.Name = "btnLabelPreView";
            this.btnLabelPreView.Size = new System.Drawing.Size(91, 37);
            this.btnLabelPreView.TabIndex = 43;
            this.btnLabelPreView.TabStop = false;
            this.btnLabelPreView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLabelPreView.UseVisualStyleBackColor = false;
            this.btnLabelPreView.Visible = false;
            // 
            // cmbBarcodeModel
            // 
            this.cmbBarcodeModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBarcodeModel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbBarcodeModel.FormattingEnabled = true;
            this.cmbBarcodeModel.Location = new System.Drawing.Point(190, 38);
            this.cmbBarcodeModel.Name = "cmbBarcodeModel";
            this.cmbBarcodeModel.Size = new System.Drawing.Size(301, 27);
            this.cmbBarcodeModel.TabIndex = 38;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label25.ForeColor = System.Drawing.Color.Black;
            this.label25.Location = new System.Drawing.Point(92, 39);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(90, 21);
            this.label25.TabIndex = 37;
            this.label25.Text = "模板名称：";
            // 
            // groupBoxEx26
            // 
            this.groupBoxEx26.Controls.Add(this.numLabelDown);
            this.groupBoxEx26.Controls.Add(this.label24);
            this.groupBoxEx26.Controls.Add(this.cmbPrintName);
            this.groupBoxEx26.Controls.Add(this.label23);
            this.groupBoxEx26.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx26.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBoxEx26.Location = new System.Drawing.Point(0, 152);
            this.groupBoxEx26.Name = "groupBoxEx26";
            this.groupBoxEx26.Size = new System.Drawing.Size(651, 106);
            this.groupBoxEx26.TabIndex = 23;
            this.groupBoxEx26.TabStop = false;
            this.groupBoxEx26.Text = "打印机设置";
            // 
            // numLabelDown
            // 
            this.numLabelDown.BackColor = System.Drawing.Color.Transparent;
            this.numLabelDown.Location = new System.Drawing.Point(190, 56);
            this.numLabelDown.Name = "numLabelDown";
            this.numLabelDown.Size = new System.Drawing.Size(135, 35);
            this.numLabelDown.TabIndex = 39;
            this.numLabelDown.Value = 1;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(28, 63);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(154, 21);
            this.label24.TabIndex = 38;
            this.label24.Text = "标签需打印的份数：";
            // 
            // cmbPrintName
            // 
            this.cmbPrintName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintName.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbPrintName.FormattingEnabled = true;
            this.cmbPrintName.Location = new System.Drawing.Point(190, 18);
            this.cmbPrintName.Name = "cmbPrintName";
            this.cmbPrintName.Size = new System.Drawing.Size(301, 27);
            this.cmbPrintName.TabIndex = 35;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Location = new System.Drawing.Point(76, 21);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(106, 21);
            this.label23.TabIndex = 34;
            this.label23.Text = "打印机名称：";
            // 
            // groupBoxEx25
            // 
            this.groupBoxEx25.Controls.Add(this.btnLabelDrivePrint);
            this.groupBoxEx25.Controls.Add(this.btnLabelNonePrint);
            this.groupBoxEx25.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx25.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBoxEx25.Location = new System.Drawing.Point(0, 66);
            this.groupBoxEx25.Name = "groupBoxEx25";
            this.groupBoxEx25.Size = new System.Drawing.Size(651, 86);
            this.groupBoxEx25.TabIndex = 22;
            this.groupBoxEx25.TabStop = false;
            this.groupBoxEx25.Text = "打印机类型";
            // 
            // btnLabelDrivePrint
            // 
            this.btnLabelDrivePrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(164)))), ((int)(((byte)(32)))));
            this.btnLabelDrivePrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnLabelDrivePrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLabelDrivePrint.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(164)))), ((int)(((byte)(32)))));
            this.btnLabelDrivePrint.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.btnLabelDrivePrint.ButtonText = "驱动打印";
            this.btnLabelDrivePrint.Checked = true;
            this.btnLabelDrivePrint.cls_flag = null;
            this.btnLabelDrivePrint.ForeColor = System.Drawing.Color.Black;
            this.btnLabelDrivePrint.Grp = 2;
            this.btnLabelDrivePrint.Location = new System.Drawing.Point(143, 20);
            this.btnLabelDrivePrint.Name = "btnLabelDrivePrint";
            this.btnLabelDrivePrint.Size = new System.Drawing.Size(134, 50);
            this.btnLabelDrivePrint.TabIndex = 13;
            this.btnLabelDrivePrint.TabStop = false;
            this.btnLabelDrivePrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnLabelNonePrint
            // 
            this.btnLabelNonePrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.btnLabelNonePrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnLabelNonePrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLabelNonePrint.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(164)))), ((int)(((byte)(32)))));
            this.btnLabelNonePrint.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.btnLabelNonePrint.ButtonText = "无打印机";
            this.btnLabelNonePrint.cls_flag = null;
            this.btnLabelNonePrint.ForeColor = System.Drawing.Color.Black;
            this.btnLabelNonePrint.Grp = 2;
            this.btnLabelNonePrint.Location = new System.Drawing.Point(353, 20);
            this.btnLabelNonePrint.Name = "btnLabelNonePrint";
            this.btnLabelNonePrint.Size = new System.Drawing.Size(134, 50);
            this.btnLabelNonePrint.TabIndex = 12;
            this.btnLabelNonePrint.TabStop = false;
            this.btnLabelNonePrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxEx10
            // 
            this.groupBoxEx10.Controls.Add(this.labelEx34);
            this.groupBoxEx10.Controls.Add(this.btnIsAutoPrint);
            this.groupBoxEx10.Controls.Add(this.labelEx15);
            this.groupBoxEx10.Controls.Add(this.btnIsPrintBarcode);
            this.groupBoxEx10.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx10.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBoxEx10.Location = new System.Drawing.Point(0, 0);
            this.groupBoxEx10.Name = "groupBoxEx10";
            this.groupBoxEx10.Size = new System.Drawing.Size(651, 66);
            this.groupBoxEx10.TabIndex = 21;
            this.groupBoxEx10.TabStop = false;
            // 
            // labelEx34
            // 
            this.labelEx34.AutoSize = true;
            this.labelEx34.BackColor = System.Drawing.Color.Transparent;
            this.labelEx34.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx34.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx34.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx34.Location = new System.Drawing.Point(430, 30);
            this.labelEx34.Name = "labelEx34";
            this.labelEx34.Size = new System.Drawing.Size(112, 16);
            this.labelEx34.TabIndex = 46;
            this.labelEx34.Text = "是否自动打印:";
            this.labelEx34.Visible = false;
            // 
            // btnIsAutoPrint
            // 
            this.btnIsAutoPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsAutoPrint.BackgroundImage")));
            this.btnIsAutoPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsAutoPrint.Checked = false;
            this.btnIsAutoPrint.Location = new System.Drawing.Point(548, 18);
            this.btnIsAutoPrint.Name = "btnIsAutoPrint";
            this.btnIsAutoPrint.sGotText = "是";
            this.btnIsAutoPrint.Size = new System.Drawing.Size(87, 35);
            this.btnIsAutoPrint.sLostText = "否";
            this.btnIsAutoPrint.TabIndex = 45;
            this.btnIsAutoPrint.TabStop = false;
            this.btnIsAutoPrint.Visible = false;
            // 
            // labelEx15
            // 
            this.labelEx15.AutoSize = true;
            this.labelEx15.BackColor = System.Drawing.Color.Transparent;
            this.labelEx15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx15.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx15.Location = new System.Drawing.Point(101, 23);
            this.labelEx15.Name = "labelEx15";
            this.labelEx15.Size = new System.Drawing.Size(186, 21);
            this.labelEx15.TabIndex = 1;
            this.labelEx15.Text = "是否开启打实时标签印：";
            // 
            // btnIsPrintBarcode
            // 
            this.btnIsPrintBarcode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsPrintBarcode.BackgroundImage")));
            this.btnIsPrintBarcode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsPrintBarcode.Checked = false;
            this.btnIsPrintBarcode.Location = new System.Drawing.Point(293, 18);
            this.btnIsPrintBarcode.Name = "btnIsPrintBarcode";
            this.btnIsPrintBarcode.sGotText = "是";
            this.btnIsPrintBarcode.Size = new System.Drawing.Size(87, 35);
            this.btnIsPrintBarcode.sLostText = "否";
            this.btnIsPrintBarcode.TabIndex = 0;
            this.btnIsPrintBarcode.TabStop = false;
            // 
            // pnlBarcodePrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBoxEx27);
            this.Controls.Add(this.groupBoxEx26);
            this.Controls.Add(this.groupBoxEx25);
            this.Controls.Add(this.groupBoxEx10);
            this.Name = "pnlBarcodePrint";
            this.Size = new System.Drawing.Size(651, 613);
            this.groupBoxEx27.ResumeLayout(false);
            this.groupBoxEx27.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnLabelDesign)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LabelpictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLabelPreView)).EndInit();
            this.groupBoxEx26.ResumeLayout(false);
            this.groupBoxEx26.PerformLayout();
            this.groupBoxEx25.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnLabelDrivePrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLabelNonePrint)).EndInit();
            this.groupBoxEx10.ResumeLayout(false);
            this.groupBoxEx10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsAutoPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsPrintBarcode)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx27;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.ComboBox cmbBarcodeModel;
        public System.Windows.Forms.Label label25;
        private MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx26;
        public System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx25;
        private MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx10;
        private MILELOR.Food.ControlEx.LabelEx labelEx34;
        private MILELOR.Food.ControlEx.LabelEx labelEx15;
        public MILELOR.Food.ControlEx.ButtonEx btnLabelDesign;
        public System.Windows.Forms.ComboBox cmbPrintName;
        public MILELOR.Food.ControlEx.BtnState btnLabelDrivePrint;
        public MILELOR.Food.ControlEx.BtnState btnLabelNonePrint;
        public MILELOR.Food.ControlEx.BtnOnOff btnIsAutoPrint;
        public MILELOR.Food.ControlEx.BtnOnOff btnIsPrintBarcode;
        public MILELOR.Food.ControlEx.NumerDownEx numLabelDown;
        public System.Windows.Forms.PictureBox LabelpictureBox;
        public MILELOR.Food.ControlEx.ButtonEx btnLabelPreView;
    }
}
