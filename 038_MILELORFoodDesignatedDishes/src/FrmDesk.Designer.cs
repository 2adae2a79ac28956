namespace MILELOR.Food.DesignatedDishes
{
    partial class FrmDesk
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelEx5 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonForImage2 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.buttonForImage1 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.lblRefresh = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblScreen = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtSheet_no = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txthc_no = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.ButNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butPreviousPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx1.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).BeginInit();
            this.SuspendLayout();
            // 
            // labelEx5
            // 
            this.labelEx5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.labelEx5.Location = new System.Drawing.Point(180, 656);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(90, 21);
            this.labelEx5.TabIndex = 27;
            this.labelEx5.Text = "状态：全部";
            // 
            // labelEx4
            // 
            this.labelEx4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.labelEx4.Location = new System.Drawing.Point(13, 656);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(90, 21);
            this.labelEx4.TabIndex = 26;
            this.labelEx4.Text = "区域：全部";
            // 
            // labelEx3
            // 
            this.labelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Location = new System.Drawing.Point(658, 656);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(78, 21);
            this.labelEx3.TabIndex = 25;
            this.labelEx3.Text = "0/0";
            this.labelEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelEx4
            // 
            this.panelEx4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx4.AutoSize = true;
            this.panelEx4.BackColor = System.Drawing.Color.FromArgb(243, 241, 242);
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(243, 241, 242);
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Location = new System.Drawing.Point(0, 70);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(863, 564);
            this.panelEx4.TabIndex = 1;
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.buttonForImage2);
            this.panelEx1.Controls.Add(this.buttonForImage1);
            this.panelEx1.Controls.Add(this.lblRefresh);
            this.panelEx1.Controls.Add(this.lblScreen);
            this.panelEx1.Controls.Add(this.panelEx3);
            this.panelEx1.Controls.Add(this.panelEx2);
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(864, 70);
            this.panelEx1.TabIndex = 0;
            // 
            // buttonForImage2
            // 
            this.buttonForImage2.BackImage = MILELOR.Food.DesignatedDishes.Properties.Resources.keyword;
            this.buttonForImage2.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.ButtonText = "";
            this.buttonForImage2.CornerRadius = 8;
            this.buttonForImage2.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Grp = 1;
            this.buttonForImage2.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.Location = new System.Drawing.Point(606, 15);
            this.buttonForImage2.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Name = "buttonForImage2";
            this.buttonForImage2.Size = new System.Drawing.Size(48, 38);
            this.buttonForImage2.TabIndex = 172;
            this.buttonForImage2.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage2.Click += new System.EventHandler(this.buttonForImage2_Click);
            // 
            // buttonForImage1
            // 
            this.buttonForImage1.BackImage = MILELOR.Food.DesignatedDishes.Properties.Resources.keyword;
            this.buttonForImage1.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.ButtonText = "";
            this.buttonForImage1.CornerRadius = 8;
            this.buttonForImage1.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Grp = 1;
            this.buttonForImage1.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.Location = new System.Drawing.Point(281, 17);
            this.buttonForImage1.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Name = "buttonForImage1";
            this.buttonForImage1.Size = new System.Drawing.Size(48, 38);
            this.buttonForImage1.TabIndex = 171;
            this.buttonForImage1.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage1.Click += new System.EventHandler(this.buttonForImage1_Click);
            // 
            // lblRefresh
            // 
            this.lblRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRefresh.BackColor = System.Drawing.Color.Transparent;
            this.lblRefresh.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblRefresh.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblRefresh.Image = MILELOR.Food.DesignatedDishes.Properties.Resources.刷新;
            this.lblRefresh.Location = new System.Drawing.Point(767, 14);
            this.lblRefresh.Name = "lblRefresh";
            this.lblRefresh.Size = new System.Drawing.Size(85, 43);
            this.lblRefresh.TabIndex = 5;
            this.lblRefresh.Click += new System.EventHandler(this.lblRefresh_Click);
            this.lblRefresh.MouseLeave += new System.EventHandler(this.lblScreen_MouseLeave);
            this.lblRefresh.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblScreen_MouseMove);
            // 
            // lblScreen
            // 
            this.lblScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblScreen.BackColor = System.Drawing.Color.Transparent;
            this.lblScreen.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblScreen.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblScreen.Image = MILELOR.Food.DesignatedDishes.Properties.Resources.筛选;
            this.lblScreen.Location = new System.Drawing.Point(668, 14);
            this.lblScreen.Name = "lblScreen";
            this.lblScreen.Size = new System.Drawing.Size(85, 43);
            this.lblScreen.TabIndex = 4;
            this.lblScreen.Click += new System.EventHandler(this.lblScreen_Click);
            this.lblScreen.MouseLeave += new System.EventHandler(this.lblScreen_MouseLeave);
            this.lblScreen.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblScreen_MouseMove);
            // 
            // panelEx3
            // 
            this.panelEx3.BackgroundImage = MILELOR.Food.DesignatedDishes.Properties.Resources.搜索框;
            this.panelEx3.BorderColor = System.Drawing.Color.Transparent;
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.txtSheet_no);
            this.panelEx3.Controls.Add(this.labelEx1);
            this.panelEx3.Location = new System.Drawing.Point(339, 14);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(264, 43);
            this.panelEx3.TabIndex = 3;
            // 
            // txtSheet_no
            // 
            this.txtSheet_no.BackColor = System.Drawing.Color.FromArgb(243, 242, 242);
            this.txtSheet_no.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSheet_no.EnterToTab = false;
            this.txtSheet_no.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.txtSheet_no.ForeColor = System.Drawing.Color.FromArgb(183, 181, 180);
            this.txtSheet_no.Location = new System.Drawing.Point(14, 7);
            this.txtSheet_no.Name = "txtSheet_no";
            this.txtSheet_no.Size = new System.Drawing.Size(196, 29);
            this.txtSheet_no.TabIndex = 3;
            this.txtSheet_no.Text = "桌台名称/桌台编号";
            this.txtSheet_no.Enter += new System.EventHandler(this.txthc_no_Enter);
            this.txtSheet_no.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSheet_no_KeyDown);
            this.txtSheet_no.Leave += new System.EventHandler(this.txthc_no_Leave);
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.ForeColor = System.Drawing.Color.FromArgb(249, 181, 74);
            this.labelEx1.Image = MILELOR.Food.DesignatedDishes.Properties.Resources.搜索;
            this.labelEx1.Location = new System.Drawing.Point(218, 4);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(42, 35);
            this.labelEx1.TabIndex = 1;
            this.labelEx1.Click += new System.EventHandler(this.lblRefresh_Click);
            // 
            // panelEx2
            // 
            this.panelEx2.BackgroundImage = MILELOR.Food.DesignatedDishes.Properties.Resources.搜索框;
            this.panelEx2.BorderColor = System.Drawing.Color.Transparent;
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.txthc_no);
            this.panelEx2.Controls.Add(this.labelEx2);
            this.panelEx2.Location = new System.Drawing.Point(14, 14);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(264, 43);
            this.panelEx2.TabIndex = 2;
            // 
            // txthc_no
            // 
            this.txthc_no.BackColor = System.Drawing.Color.FromArgb(243, 242, 242);
            this.txthc_no.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txthc_no.EnterToTab = false;
            this.txthc_no.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.txthc_no.ForeColor = System.Drawing.Color.FromArgb(183, 181, 180);
            this.txthc_no.Location = new System.Drawing.Point(15, 7);
            this.txthc_no.Name = "txthc_no";
            this.txthc_no.Size = new System.Drawing.Size(196, 29);
            this.txthc_no.TabIndex = 2;
            this.txthc_no.Enter += new System.EventHandler(this.txthc_no_Enter);
            this.txthc_no.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txthc_no_KeyDown);
            this.txthc_no.Leave += new System.EventHandler(this.txthc_no_Leave);
            // 
            // labelEx2
            // 
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.ForeColor = System.Drawing.Color.FromArgb(249, 181, 74);
            this.labelEx2.Location = new System.Drawing.Point(219, 4);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(42, 35);
            this.labelEx2.TabIndex = 1;
            this.labelEx2.Text = "划菜";
            this.labelEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx2.Click += new System.EventHandler(this.labelEx2_Click);
            // 
            // ButNextPage
            // 
            this.ButNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButNextPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.ButNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.ButNextPage.BtnStyle = (MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)4;
            this.ButNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.ButNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.ButNextPage.ButtonText = "下一页";
            this.ButNextPage.buttonValue = null;
            this.ButNextPage.CornerRadius = 8;
            this.ButNextPage.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ButNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ButNextPage.Grp = 2;
            this.ButNextPage.Location = new System.Drawing.Point(742, 641);
            this.ButNextPage.Name = "ButNextPage";
            this.ButNextPage.Size = new System.Drawing.Size(94, 50);
            this.ButNextPage.TabIndex = 24;
            this.ButNextPage.TabStop = false;
            this.ButNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButNextPage.UseVisualStyleBackColor = false;
            this.ButNextPage.Click += new System.EventHandler(this.ButNextPage_Click);
            // 
            // butPreviousPage
            // 
            this.butPreviousPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butPreviousPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.butPreviousPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.butPreviousPage.BtnStyle = (MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)4;
            this.butPreviousPage.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.butPreviousPage.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.butPreviousPage.ButtonText = "上一页";
            this.butPreviousPage.buttonValue = null;
            this.butPreviousPage.CornerRadius = 8;
            this.butPreviousPage.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.butPreviousPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butPreviousPage.Grp = 2;
            this.butPreviousPage.Location = new System.Drawing.Point(558, 641);
            this.butPreviousPage.Name = "butPreviousPage";
            this.butPreviousPage.Size = new System.Drawing.Size(94, 50);
            this.butPreviousPage.TabIndex = 23;
            this.butPreviousPage.TabStop = false;
            this.butPreviousPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butPreviousPage.UseVisualStyleBackColor = false;
            this.butPreviousPage.Click += new System.EventHandler(this.butPreviousPage_Click);
            // 
            // FrmDesk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(863, 698);
            this.Controls.Add(this.labelEx5);
            this.Controls.Add(this.labelEx4);
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.ButNextPage);
            this.Controls.Add(this.butPreviousPage);
            this.Controls.Add(this.panelEx4);
            this.Controls.Add(this.panelEx1);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmDesk";
            this.Text = "FrmDesk";
            this.Load += new System.EventHandler(this.FrmDesk_Load);
            this.panelEx1.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.LabelEx lblScreen;
        private MILELOR.Food.ControlEx.LabelEx lblRefresh;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.ButtonEx butPreviousPage;
        private MILELOR.Food.ControlEx.ButtonEx ButNextPage;
        private MILELOR.Food.ControlEx.TextBoxEx txtSheet_no;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.LabelEx labelEx4;
        private MILELOR.Food.ControlEx.LabelEx labelEx5;
        public MILELOR.Food.ControlEx.TextBoxEx txthc_no;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage2;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage1;
    }
}
