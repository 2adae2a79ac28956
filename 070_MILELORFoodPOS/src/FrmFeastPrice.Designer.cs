namespace MILELOR.Food.POS
{
    partial class FrmFeastPrice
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnReturn = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnEnsure = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnNo = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnAll = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlSaleDetail = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx6 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.rBtnCPrice = new MILELOR.Food.ControlEx.RadioButtonEx(this.components);
            this.rBtnPrice = new MILELOR.Food.ControlEx.RadioButtonEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReturn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnsure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAll)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx5.SuspendLayout();
            this.panelEx6.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(563, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(527, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(69, 25);
            this.lblTitle.Text = "宴席价";
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Controls.Add(this.btnPage);
            this.panelEx2.Controls.Add(this.btnReturn);
            this.panelEx2.Controls.Add(this.btnEnsure);
            this.panelEx2.Controls.Add(this.btnNo);
            this.panelEx2.Controls.Add(this.btnAll);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Location = new System.Drawing.Point(2, 431);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(563, 65);
            this.panelEx2.TabIndex = 3;
            // 
            // btnPage
            // 
            this.btnPage.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnPage.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btnPage.ButtonLostColor = System.Drawing.Color.WhiteSmoke;
            this.btnPage.ButtonText = "1/1翻页";
            this.btnPage.buttonValue = null;
            this.btnPage.CornerRadius = 8;
            this.btnPage.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPage.Grp = 2;
            this.btnPage.Location = new System.Drawing.Point(5, 13);
            this.btnPage.Name = "btnPage";
            this.btnPage.Size = new System.Drawing.Size(94, 41);
            this.btnPage.TabIndex = 15;
            this.btnPage.TabStop = false;
            this.btnPage.Text = "赠送";
            this.btnPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPage.UseVisualStyleBackColor = false;
            this.btnPage.Click += new System.EventHandler(this.btnPage_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnReturn.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReturn.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnReturn.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.btnReturn.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.btnReturn.ButtonText = "返回";
            this.btnReturn.buttonValue = null;
            this.btnReturn.CornerRadius = 8;
            this.btnReturn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnReturn.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnReturn.Grp = 2;
            this.btnReturn.Location = new System.Drawing.Point(475, 10);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(83, 39);
            this.btnReturn.TabIndex = 14;
            this.btnReturn.TabStop = false;
            this.btnReturn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReturn.UseVisualStyleBackColor = false;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // btnEnsure
            // 
            this.btnEnsure.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnEnsure.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEnsure.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnEnsure.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.btnEnsure.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.btnEnsure.ButtonText = "确定";
            this.btnEnsure.buttonValue = null;
            this.btnEnsure.CornerRadius = 8;
            this.btnEnsure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnEnsure.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnEnsure.Grp = 2;
            this.btnEnsure.Location = new System.Drawing.Point(367, 10);
            this.btnEnsure.Name = "btnEnsure";
            this.btnEnsure.Size = new System.Drawing.Size(83, 39);
            this.btnEnsure.TabIndex = 13;
            this.btnEnsure.TabStop = false;
            this.btnEnsure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEnsure.UseVisualStyleBackColor = false;
            this.btnEnsure.Click += new System.EventHandler(this.btnEnsure_Click);
            // 
            // btnNo
            // 
            this.btnNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNo.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnNo.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.btnNo.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.btnNo.ButtonText = "反选";
            this.btnNo.buttonValue = null;
            this.btnNo.CornerRadius = 8;
            this.btnNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnNo.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnNo.Grp = 2;
            this.btnNo.Location = new System.Drawing.Point(267, 10);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(83, 39);
            this.btnNo.TabIndex = 10;
            this.btnNo.TabStop = false;
            this.btnNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNo.UseVisualStyleBackColor = false;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // btnAll
            // 
            this.btnAll.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnAll.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAll.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnAll.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.btnAll.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.btnAll.ButtonText = "全选";
            this.btnAll.buttonValue = null;
            this.btnAll.CornerRadius = 8;
            this.btnAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnAll.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnAll.Grp = 2;
            this.btnAll.Location = new System.Drawing.Point(164, 10);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(83, 39);
            this.btnAll.TabIndex = 9;
            this.btnAll.TabStop = false;
            this.btnAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAll.UseVisualStyleBackColor = false;
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.panelEx5);
            this.panelEx1.Controls.Add(this.panelEx3);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(2, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(563, 382);
            this.panelEx1.TabIndex = 4;
            // 
            // panelEx5
            // 
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Controls.Add(this.pnlSaleDetail);
            this.panelEx5.Controls.Add(this.panelEx6);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx5.Location = new System.Drawing.Point(0, 58);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(563, 324);
            this.panelEx5.TabIndex = 19;
            // 
            // pnlSaleDetail
            // 
            this.pnlSaleDetail.BackColor = System.Drawing.Color.White;
            this.pnlSaleDetail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlSaleDetail.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSaleDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSaleDetail.Location = new System.Drawing.Point(0, 44);
            this.pnlSaleDetail.Name = "pnlSaleDetail";
            this.pnlSaleDetail.Size = new System.Drawing.Size(563, 280);
            this.pnlSaleDetail.TabIndex = 16;
            // 
            // panelEx6
            // 
            this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(120)))), ((int)(((byte)(37)))));
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx6.Controls.Add(this.label2);
            this.panelEx6.Controls.Add(this.label16);
            this.panelEx6.Controls.Add(this.label14);
            this.panelEx6.Controls.Add(this.label13);
            this.panelEx6.Controls.Add(this.label1);
            this.panelEx6.Controls.Add(this.label11);
            this.panelEx6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx6.Location = new System.Drawing.Point(0, 0);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(563, 44);
            this.panelEx6.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(82)))), ((int)(((byte)(90)))));
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(467, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 44);
            this.label2.TabIndex = 14;
            this.label2.Text = "总价";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(82)))), ((int)(((byte)(90)))));
            this.label16.Dock = System.Windows.Forms.DockStyle.Left;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(382, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(85, 44);
            this.label16.TabIndex = 12;
            this.label16.Text = "价格";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(82)))), ((int)(((byte)(90)))));
            this.label14.Dock = System.Windows.Forms.DockStyle.Left;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(283, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(99, 44);
            this.label14.TabIndex = 11;
            this.label14.Text = "数量";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(82)))), ((int)(((byte)(90)))));
            this.label13.Dock = System.Windows.Forms.DockStyle.Left;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(111, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(172, 44);
            this.label13.TabIndex = 10;
            this.label13.Text = "出品";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(82)))), ((int)(((byte)(90)))));
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(44, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 44);
            this.label1.TabIndex = 13;
            this.label1.Text = "状态";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(82)))), ((int)(((byte)(90)))));
            this.label11.Dock = System.Windows.Forms.DockStyle.Left;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(0, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(44, 44);
            this.label11.TabIndex = 9;
            this.label11.Text = "序";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.labelEx2);
            this.panelEx3.Controls.Add(this.labelEx1);
            this.panelEx3.Controls.Add(this.rBtnCPrice);
            this.panelEx3.Controls.Add(this.rBtnPrice);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Location = new System.Drawing.Point(0, 0);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(563, 58);
            this.panelEx3.TabIndex = 18;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(13, 32);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(204, 19);
            this.labelEx1.TabIndex = 2;
            this.labelEx1.Text = "请先选择包含在宴席价中的出品：\r\n";
            // 
            // rBtnCPrice
            // 
            this.rBtnCPrice.AutoSize = true;
            this.rBtnCPrice.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rBtnCPrice.Location = new System.Drawing.Point(125, 6);
            this.rBtnCPrice.Name = "rBtnCPrice";
            this.rBtnCPrice.Size = new System.Drawing.Size(92, 23);
            this.rBtnCPrice.TabIndex = 1;
            this.rBtnCPrice.TabStop = true;
            this.rBtnCPrice.Text = "取消宴席价";
            this.rBtnCPrice.UseVisualStyleBackColor = true;
            // 
            // rBtnPrice
            // 
            this.rBtnPrice.AutoSize = true;
            this.rBtnPrice.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rBtnPrice.Location = new System.Drawing.Point(17, 6);
            this.rBtnPrice.Name = "rBtnPrice";
            this.rBtnPrice.Size = new System.Drawing.Size(79, 23);
            this.rBtnPrice.TabIndex = 0;
            this.rBtnPrice.TabStop = true;
            this.rBtnPrice.Text = "取宴席价";
            this.rBtnPrice.UseVisualStyleBackColor = true;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx2.ForeColor = System.Drawing.Color.Red;
            this.labelEx2.Location = new System.Drawing.Point(217, 32);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(165, 19);
            this.labelEx2.TabIndex = 3;
            this.labelEx2.Text = "未落单的数据不参与宴席价";
            // 
            // FrmFeastPrice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(567, 498);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.panelEx2);
            this.Name = "FrmFeastPrice";
            this.Text = "宴席价";
            this.Load += new System.EventHandler(this.FrmFeastPrice_Load);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReturn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnsure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAll)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx5.ResumeLayout(false);
            this.panelEx6.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.ButtonEx btnNo;
        private MILELOR.Food.ControlEx.ButtonEx btnAll;
        private MILELOR.Food.ControlEx.ButtonEx btnReturn;
        private MILELOR.Food.ControlEx.ButtonEx btnEnsure;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx5;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.RadioButtonEx rBtnCPrice;
        private MILELOR.Food.ControlEx.RadioButtonEx rBtnPrice;
        private MILELOR.Food.ControlEx.PanelEx panelEx6;
        private MILELOR.Food.ControlEx.PanelEx pnlSaleDetail;
        private MILELOR.Food.ControlEx.ButtonEx btnPage;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label2;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
    }
}
