namespace MILELOR.Food.POS.Base.Setup
{
    partial class pnlPrintSetup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlPrintSetup));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlPrint1 = new pnlPrint();
            this.pnlTDPrint1 = new pnlTDPrint();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCookTotalPrintAll = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx83 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnPrintTotalOrder = new MILELOR.Food.ControlEx.BtnOnOff();
            this.btnIsKCPayPrint = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx68 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx65 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx73 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnPrepareMeal = new MILELOR.Food.ControlEx.BtnOnOff();
            this.groupBoxEx5 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.btnTDPrint = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx86 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx5 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnIsPrint = new MILELOR.Food.ControlEx.BtnOnOff();
            this.pnlMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCookTotalPrintAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintTotalOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsKCPayPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrepareMeal)).BeginInit();
            this.groupBoxEx5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnTDPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlPrint1);
            this.pnlMain.Controls.Add(this.pnlTDPrint1);
            this.pnlMain.Controls.Add(this.groupBox1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 60);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(651, 553);
            this.pnlMain.TabIndex = 14;
            // 
            // pnlPrint1
            // 
            this.pnlPrint1.AutoScroll = true;
            this.pnlPrint1.BackColor = System.Drawing.Color.White;
            this.pnlPrint1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrint1.Location = new System.Drawing.Point(0, 0);
            this.pnlPrint1.Name = "pnlPrint1";
            this.pnlPrint1.Size = new System.Drawing.Size(651, 419);
            this.pnlPrint1.TabIndex = 1;
            // 
            // pnlTDPrint1
            // 
            this.pnlTDPrint1.AutoScroll = true;
            this.pnlTDPrint1.BackColor = System.Drawing.Color.White;
            this.pnlTDPrint1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTDPrint1.Location = new System.Drawing.Point(0, 0);
            this.pnlTDPrint1.Name = "pnlTDPrint1";
            this.pnlTDPrint1.Size = new System.Drawing.Size(651, 419);
            this.pnlTDPrint1.TabIndex = 0;
            this.pnlTDPrint1.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCookTotalPrintAll);
            this.groupBox1.Controls.Add(this.labelEx83);
            this.groupBox1.Controls.Add(this.btnPrintTotalOrder);
            this.groupBox1.Controls.Add(this.btnIsKCPayPrint);
            this.groupBox1.Controls.Add(this.labelEx68);
            this.groupBox1.Controls.Add(this.labelEx65);
            this.groupBox1.Controls.Add(this.labelEx73);
            this.groupBox1.Controls.Add(this.btnPrepareMeal);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 419);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(651, 134);
            this.groupBox1.TabIndex = 54;
            this.groupBox1.TabStop = false;
            // 
            // btnCookTotalPrintAll
            // 
            this.btnCookTotalPrintAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCookTotalPrintAll.BackgroundImage")));
            this.btnCookTotalPrintAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCookTotalPrintAll.Checked = false;
            this.btnCookTotalPrintAll.Location = new System.Drawing.Point(256, 54);
            this.btnCookTotalPrintAll.Name = "btnCookTotalPrintAll";
            this.btnCookTotalPrintAll.sGotText = "是";
            this.btnCookTotalPrintAll.Size = new System.Drawing.Size(87, 35);
            this.btnCookTotalPrintAll.sLostText = "否";
            this.btnCookTotalPrintAll.TabIndex = 62;
            this.btnCookTotalPrintAll.TabStop = false;
            // 
            // labelEx83
            // 
            this.labelEx83.AutoSize = true;
            this.labelEx83.BackColor = System.Drawing.Color.Transparent;
            this.labelEx83.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx83.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx83.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx83.Location = new System.Drawing.Point(69, 61);
            this.labelEx83.Name = "labelEx83";
            this.labelEx83.Size = new System.Drawing.Size(186, 21);
            this.labelEx83.TabIndex = 61;
            this.labelEx83.Text = "厨房总单打印所有菜品：";
            // 
            // btnPrintTotalOrder
            // 
            this.btnPrintTotalOrder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrintTotalOrder.BackgroundImage")));
            this.btnPrintTotalOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPrintTotalOrder.Checked = false;
            this.btnPrintTotalOrder.Location = new System.Drawing.Point(545, 13);
            this.btnPrintTotalOrder.Name = "btnPrintTotalOrder";
            this.btnPrintTotalOrder.sGotText = "是";
            this.btnPrintTotalOrder.Size = new System.Drawing.Size(87, 35);
            this.btnPrintTotalOrder.sLostText = "否";
            this.btnPrintTotalOrder.TabIndex = 49;
            this.btnPrintTotalOrder.TabStop = false;
            // 
            // btnIsKCPayPrint
            // 
            this.btnIsKCPayPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsKCPayPrint.BackgroundImage")));
            this.btnIsKCPayPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsKCPayPrint.Checked = true;
            this.btnIsKCPayPrint.Location = new System.Drawing.Point(256, 14);
            this.btnIsKCPayPrint.Name = "btnIsKCPayPrint";
            this.btnIsKCPayPrint.sGotText = "是";
            this.btnIsKCPayPrint.Size = new System.Drawing.Size(87, 35);
            this.btnIsKCPayPrint.sLostText = "否";
            this.btnIsKCPayPrint.TabIndex = 47;
            this.btnIsKCPayPrint.TabStop = false;
            // 
            // labelEx68
            // 
            this.labelEx68.AutoSize = true;
            this.labelEx68.BackColor = System.Drawing.Color.Transparent;
            this.labelEx68.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx68.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx68.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx68.Location = new System.Drawing.Point(370, 20);
            this.labelEx68.Name = "labelEx68";
            this.labelEx68.Size = new System.Drawing.Size(122, 21);
            this.labelEx68.TabIndex = 48;
            this.labelEx68.Text = "起叫时打印总单";
            // 
            // labelEx65
            // 
            this.labelEx65.AutoSize = true;
            this.labelEx65.BackColor = System.Drawing.Color.Transparent;
            this.labelEx65.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx65.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx65.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx65.Location = new System.Drawing.Point(5, 25);
            this.labelEx65.Name = "labelEx65";
            this.labelEx65.Size = new System.Drawing.Size(250, 21);
            this.labelEx65.TabIndex = 46;
            this.labelEx65.Text = "快餐版扫码点餐结账单是否打印：";
            // 
            // labelEx73
            // 
            this.labelEx73.AutoSize = true;
            this.labelEx73.BackColor = System.Drawing.Color.Transparent;
            this.labelEx73.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx73.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx73.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx73.Location = new System.Drawing.Point(370, 61);
            this.labelEx73.Name = "labelEx73";
            this.labelEx73.Size = new System.Drawing.Size(138, 21);
            this.labelEx73.TabIndex = 50;
            this.labelEx73.Text = "叫起时打印备菜单";
            // 
            // btnPrepareMeal
            // 
            this.btnPrepareMeal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrepareMeal.BackgroundImage")));
            this.btnPrepareMeal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPrepareMeal.Checked = false;
            this.btnPrepareMeal.Location = new System.Drawing.Point(545, 54);
            this.btnPrepareMeal.Name = "btnPrepareMeal";
            this.btnPrepareMeal.sGotText = "是";
            this.btnPrepareMeal.Size = new System.Drawing.Size(87, 35);
            this.btnPrepareMeal.sLostText = "否";
            this.btnPrepareMeal.TabIndex = 51;
            this.btnPrepareMeal.TabStop = false;
            // 
            // groupBoxEx5
            // 
            this.groupBoxEx5.Controls.Add(this.btnTDPrint);
            this.groupBoxEx5.Controls.Add(this.labelEx86);
            this.groupBoxEx5.Controls.Add(this.labelEx5);
            this.groupBoxEx5.Controls.Add(this.btnIsPrint);
            this.groupBoxEx5.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBoxEx5.Location = new System.Drawing.Point(0, 0);
            this.groupBoxEx5.Name = "groupBoxEx5";
            this.groupBoxEx5.Size = new System.Drawing.Size(651, 60);
            this.groupBoxEx5.TabIndex = 13;
            this.groupBoxEx5.TabStop = false;
            this.groupBoxEx5.Text = "打印模式";
            // 
            // btnTDPrint
            // 
            this.btnTDPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTDPrint.BackgroundImage")));
            this.btnTDPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTDPrint.Checked = false;
            this.btnTDPrint.Location = new System.Drawing.Point(272, 19);
            this.btnTDPrint.Name = "btnTDPrint";
            this.btnTDPrint.sGotText = "是";
            this.btnTDPrint.Size = new System.Drawing.Size(87, 35);
            this.btnTDPrint.sLostText = "否";
            this.btnTDPrint.TabIndex = 3;
            this.btnTDPrint.TabStop = false;
            this.btnTDPrint.CheckedChanged += new System.EventHandler<MILELOR.Food.ControlEx.CheckedEventArgs>(this.btnTDPrint_CheckedChanged);
            // 
            // labelEx86
            // 
            this.labelEx86.AutoSize = true;
            this.labelEx86.BackColor = System.Drawing.Color.Transparent;
            this.labelEx86.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx86.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx86.Location = new System.Drawing.Point(183, 26);
            this.labelEx86.Name = "labelEx86";
            this.labelEx86.Size = new System.Drawing.Size(90, 21);
            this.labelEx86.TabIndex = 2;
            this.labelEx86.Text = "是否套打：";
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.Location = new System.Drawing.Point(401, 26);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(122, 21);
            this.labelEx5.TabIndex = 1;
            this.labelEx5.Text = "是否开启打印：";
            this.labelEx5.Visible = false;
            // 
            // btnIsPrint
            // 
            this.btnIsPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsPrint.BackgroundImage")));
            this.btnIsPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsPrint.Checked = false;
            this.btnIsPrint.Location = new System.Drawing.Point(545, 19);
            this.btnIsPrint.Name = "btnIsPrint";
            this.btnIsPrint.sGotText = "是";
            this.btnIsPrint.Size = new System.Drawing.Size(87, 35);
            this.btnIsPrint.sLostText = "否";
            this.btnIsPrint.TabIndex = 0;
            this.btnIsPrint.TabStop = false;
            this.btnIsPrint.Visible = false;
            // 
            // pnlPrintSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.groupBoxEx5);
            this.Name = "pnlPrintSetup";
            this.Size = new System.Drawing.Size(651, 613);
            this.pnlMain.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCookTotalPrintAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintTotalOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsKCPayPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrepareMeal)).EndInit();
            this.groupBoxEx5.ResumeLayout(false);
            this.groupBoxEx5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnTDPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsPrint)).EndInit();
            this.ResumeLayout(false);
        }

        private MILELOR.Food.ControlEx.LabelEx labelEx86;
        private MILELOR.Food.ControlEx.LabelEx labelEx5;
        public MILELOR.Food.ControlEx.BtnOnOff btnTDPrint;
        public MILELOR.Food.ControlEx.BtnOnOff btnIsPrint;
        private System.Windows.Forms.Panel pnlMain;
        public pnlPrint pnlPrint1;
        public MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx5;
        public System.Windows.Forms.GroupBox groupBox1;
        public MILELOR.Food.ControlEx.BtnOnOff btnPrintTotalOrder;
        public MILELOR.Food.ControlEx.BtnOnOff btnIsKCPayPrint;
        public MILELOR.Food.ControlEx.LabelEx labelEx68;
        public MILELOR.Food.ControlEx.LabelEx labelEx65;
        public MILELOR.Food.ControlEx.LabelEx labelEx73;
        public MILELOR.Food.ControlEx.BtnOnOff btnPrepareMeal;
        public MILELOR.Food.ControlEx.BtnOnOff btnCookTotalPrintAll;
        public MILELOR.Food.ControlEx.LabelEx labelEx83;
        public pnlTDPrint pnlTDPrint1;
    }
}
