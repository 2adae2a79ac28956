namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    partial class USaleCard
    {
        public static object objAddItem = new object();

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(USaleCard));
            this.panelLineEx2 = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.pnlSaleDetail = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panlPayDisplay = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblGiveChange = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblAccepted = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblReceivable = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.pnlPage = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.btnPageNext = new System.Windows.Forms.PictureBox();
            this.btnPageUp = new System.Windows.Forms.PictureBox();
            this.pnltotal = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.uTotalAmt = new MILELOR.Cloud.POS.ControlEx.UserAmt();
            this.panelLineEx1 = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.lblTotalQty = new System.Windows.Forms.Label();
            this.pnlJS = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.lblTotalJS = new System.Windows.Forms.Label();
            this.panelLineEx4 = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.panelLineEx2.SuspendLayout();
            this.pnlSaleDetail.SuspendLayout();
            this.panlPayDisplay.SuspendLayout();
            this.pnlPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPageNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPageUp)).BeginInit();
            this.pnltotal.SuspendLayout();
            this.panelLineEx1.SuspendLayout();
            this.pnlJS.SuspendLayout();
            this.panelLineEx4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLineEx2
            // 
            this.panelLineEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLineEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLineEx2.Controls.Add(this.pnlSaleDetail);
            this.panelLineEx2.Controls.Add(this.pnlPage);
            this.panelLineEx2.CornerRadius = 8;
            this.panelLineEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLineEx2.DockStyleBottom = false;
            this.panelLineEx2.DockStyleLeft = false;
            this.panelLineEx2.DockStyleRight = false;
            this.panelLineEx2.DockStyleTop = false;
            this.panelLineEx2.GotColor = System.Drawing.Color.Transparent;
            this.panelLineEx2.Grp = 1;
            this.panelLineEx2.Location = new System.Drawing.Point(0, 0);
            this.panelLineEx2.LostColor = System.Drawing.Color.Transparent;
            this.panelLineEx2.Name = "panelLineEx2";
            this.panelLineEx2.Size = new System.Drawing.Size(286, 397);
            this.panelLineEx2.TabIndex = 3;
            // 
            // pnlSaleDetail
            // 
            this.pnlSaleDetail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlSaleDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.pnlSaleDetail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(233)))));
            this.pnlSaleDetail.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSaleDetail.Controls.Add(this.panlPayDisplay);
            this.pnlSaleDetail.CornerRadius = 8;
            this.pnlSaleDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSaleDetail.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.pnlSaleDetail.Grp = 1;
            this.pnlSaleDetail.Location = new System.Drawing.Point(0, 0);
            this.pnlSaleDetail.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.pnlSaleDetail.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSaleDetail.Name = "pnlSaleDetail";
            this.pnlSaleDetail.Size = new System.Drawing.Size(286, 327);
            this.pnlSaleDetail.TabIndex = 2;
            this.pnlSaleDetail.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.pnlSaleDetail_ControlAdded);
            this.pnlSaleDetail.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.pnlSaleDetail_ControlRemoved);
            this.pnlSaleDetail.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSaleDetail_Paint);
            // 
            // panlPayDisplay
            // 
            this.panlPayDisplay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panlPayDisplay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.panlPayDisplay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(233)))));
            this.panlPayDisplay.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlPayDisplay.Controls.Add(this.lblGiveChange);
            this.panlPayDisplay.Controls.Add(this.lblAccepted);
            this.panlPayDisplay.Controls.Add(this.lblReceivable);
            this.panlPayDisplay.Location = new System.Drawing.Point(7, 68);
            this.panlPayDisplay.Name = "panlPayDisplay";
            this.panlPayDisplay.Size = new System.Drawing.Size(269, 183);
            this.panlPayDisplay.TabIndex = 16;
            this.panlPayDisplay.Visible = false;
            // 
            // lblGiveChange
            // 
            this.lblGiveChange.BackColor = System.Drawing.Color.Transparent;
            this.lblGiveChange.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblGiveChange.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblGiveChange.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblGiveChange.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblGiveChange.BorderWidth = 1;
            this.lblGiveChange.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGiveChange.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.lblGiveChange.ForeColor = System.Drawing.Color.Red;
            this.lblGiveChange.FunckeyHeight = 15;
            this.lblGiveChange.FuncKeyText = "";
            this.lblGiveChange.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblGiveChange.Location = new System.Drawing.Point(0, 124);
            this.lblGiveChange.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblGiveChange.Name = "lblGiveChange";
            this.lblGiveChange.Size = new System.Drawing.Size(269, 62);
            this.lblGiveChange.TabIndex = 2;
            this.lblGiveChange.Text = "找零:0";
            // 
            // lblAccepted
            // 
            this.lblAccepted.BackColor = System.Drawing.Color.Transparent;
            this.lblAccepted.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblAccepted.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblAccepted.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblAccepted.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblAccepted.BorderWidth = 1;
            this.lblAccepted.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAccepted.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.lblAccepted.FunckeyHeight = 15;
            this.lblAccepted.FuncKeyText = "";
            this.lblAccepted.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAccepted.Location = new System.Drawing.Point(0, 62);
            this.lblAccepted.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblAccepted.Name = "lblAccepted";
            this.lblAccepted.Size = new System.Drawing.Size(269, 62);
            this.lblAccepted.TabIndex = 1;
            this.lblAccepted.Text = "付款:0";
            // 
            // lblReceivable
            // 
            this.lblReceivable.BackColor = System.Drawing.Color.Transparent;
            this.lblReceivable.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblReceivable.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblReceivable.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblReceivable.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblReceivable.BorderWidth = 1;
            this.lblReceivable.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblReceivable.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.lblReceivable.FunckeyHeight = 15;
            this.lblReceivable.FuncKeyText = "";
            this.lblReceivable.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblReceivable.Location = new System.Drawing.Point(0, 0);
            this.lblReceivable.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblReceivable.Name = "lblReceivable";
            this.lblReceivable.Size = new System.Drawing.Size(269, 62);
            this.lblReceivable.TabIndex = 0;
            this.lblReceivable.Text = "应收:0";
            // 
            // pnlPage
            // 
            this.pnlPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.pnlPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(233)))));
            this.pnlPage.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnlPage.Controls.Add(this.btnPageNext);
            this.pnlPage.Controls.Add(this.btnPageUp);
            this.pnlPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPage.Location = new System.Drawing.Point(0, 327);
            this.pnlPage.Name = "pnlPage";
            this.pnlPage.Padding = new System.Windows.Forms.Padding(1);
            this.pnlPage.Size = new System.Drawing.Size(286, 70);
            this.pnlPage.TabIndex = 1;
            this.pnlPage.Visible = false;
            // 
            // btnPageNext
            // 
            this.btnPageNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPageNext.BackgroundImage")));
            this.btnPageNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPageNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPageNext.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnPageNext.Location = new System.Drawing.Point(134, 1);
            this.btnPageNext.Name = "btnPageNext";
            this.btnPageNext.Size = new System.Drawing.Size(151, 68);
            this.btnPageNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnPageNext.TabIndex = 3;
            this.btnPageNext.TabStop = false;
            this.btnPageNext.Click += new System.EventHandler(this.btnPageNext_Click);
            // 
            // btnPageUp
            // 
            this.btnPageUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPageUp.BackgroundImage")));
            this.btnPageUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPageUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPageUp.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnPageUp.Location = new System.Drawing.Point(1, 1);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.Size = new System.Drawing.Size(124, 68);
            this.btnPageUp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnPageUp.TabIndex = 2;
            this.btnPageUp.TabStop = false;
            this.btnPageUp.Click += new System.EventHandler(this.btnPageUp_Click);
            // 
            // pnltotal
            // 
            this.pnltotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.pnltotal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(233)))));
            this.pnltotal.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnltotal.Controls.Add(this.uTotalAmt);
            this.pnltotal.Controls.Add(this.panelLineEx1);
            this.pnltotal.CornerRadius = 8;
            this.pnltotal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnltotal.DockStyleBottom = true;
            this.pnltotal.DockStyleLeft = false;
            this.pnltotal.DockStyleRight = false;
            this.pnltotal.DockStyleTop = true;
            this.pnltotal.GotColor = System.Drawing.Color.Transparent;
            this.pnltotal.Grp = 1;
            this.pnltotal.Location = new System.Drawing.Point(0, 474);
            this.pnltotal.LostColor = System.Drawing.Color.Transparent;
            this.pnltotal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnltotal.Name = "pnltotal";
            this.pnltotal.Padding = new System.Windows.Forms.Padding(1);
            this.pnltotal.Size = new System.Drawing.Size(286, 77);
            this.pnltotal.TabIndex = 2;
            this.pnltotal.Paint += new System.Windows.Forms.PaintEventHandler(this.pnltotal_Paint);
            // 
            // uTotalAmt
            // 
            this.uTotalAmt.AmtFont = new System.Drawing.Font("微软雅黑", 30.25F, System.Drawing.FontStyle.Bold);
            this.uTotalAmt.BackColor = System.Drawing.Color.White;
            this.uTotalAmt.BakAmt = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(95)))), ((int)(((byte)(25)))));
            this.uTotalAmt.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(241)))), ((int)(((byte)(238)))));
            this.uTotalAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uTotalAmt.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold);
            this.uTotalAmt.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(95)))), ((int)(((byte)(25)))));
            this.uTotalAmt.LineQty = 5;
            this.uTotalAmt.LineStyle = MILELOR.Cloud.POS.ControlEx.UserAmt.LineStyles.NotShout;
            this.uTotalAmt.LineWidth = 4;
            this.uTotalAmt.Location = new System.Drawing.Point(91, 1);
            this.uTotalAmt.Name = "uTotalAmt";
            this.uTotalAmt.NumHeight = 50;
            this.uTotalAmt.NumWidth = 25;
            this.uTotalAmt.sale_amt = "0.00";
            this.uTotalAmt.Size = new System.Drawing.Size(194, 75);
            this.uTotalAmt.TabIndex = 4;
            // 
            // panelLineEx1
            // 
            this.panelLineEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLineEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLineEx1.Controls.Add(this.lblTotalQty);
            this.panelLineEx1.CornerRadius = 8;
            this.panelLineEx1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLineEx1.DockStyleBottom = false;
            this.panelLineEx1.DockStyleLeft = false;
            this.panelLineEx1.DockStyleRight = false;
            this.panelLineEx1.DockStyleTop = false;
            this.panelLineEx1.GotColor = System.Drawing.Color.Transparent;
            this.panelLineEx1.Grp = 1;
            this.panelLineEx1.Location = new System.Drawing.Point(1, 1);
            this.panelLineEx1.LostColor = System.Drawing.Color.Transparent;
            this.panelLineEx1.Name = "panelLineEx1";
            this.panelLineEx1.Size = new System.Drawing.Size(90, 75);
            this.panelLineEx1.TabIndex = 2;
            // 
            // lblTotalQty
            // 
            this.lblTotalQty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotalQty.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.lblTotalQty.Location = new System.Drawing.Point(0, 0);
            this.lblTotalQty.Name = "lblTotalQty";
            this.lblTotalQty.Size = new System.Drawing.Size(90, 75);
            this.lblTotalQty.TabIndex = 1;
            this.lblTotalQty.Text = "0.00";
            this.lblTotalQty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlJS
            // 
            this.pnlJS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.pnlJS.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(233)))));
            this.pnlJS.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnlJS.Controls.Add(this.lblTotalJS);
            this.pnlJS.Controls.Add(this.panelLineEx4);
            this.pnlJS.CornerRadius = 8;
            this.pnlJS.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlJS.DockStyleBottom = true;
            this.pnlJS.DockStyleLeft = false;
            this.pnlJS.DockStyleRight = false;
            this.pnlJS.DockStyleTop = true;
            this.pnlJS.GotColor = System.Drawing.Color.Transparent;
            this.pnlJS.Grp = 1;
            this.pnlJS.Location = new System.Drawing.Point(0, 397);
            this.pnlJS.LostColor = System.Drawing.Color.Transparent;
            this.pnlJS.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlJS.Name = "pnlJS";
            this.pnlJS.Padding = new System.Windows.Forms.Padding(1);
            this.pnlJS.Size = new System.Drawing.Size(286, 77);
            this.pnlJS.TabIndex = 5;
            this.pnlJS.Visible = false;
            // 
            // lblTotalJS
            // 
            this.lblTotalJS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotalJS.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.lblTotalJS.Location = new System.Drawing.Point(91, 1);
            this.lblTotalJS.Name = "lblTotalJS";
            this.lblTotalJS.Size = new System.Drawing.Size(194, 75);
            this.lblTotalJS.TabIndex = 3;
            this.lblTotalJS.Text = "0.00";
            this.lblTotalJS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelLineEx4
            // 
            this.panelLineEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLineEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLineEx4.Controls.Add(this.label1);
            this.panelLineEx4.CornerRadius = 8;
            this.panelLineEx4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLineEx4.DockStyleBottom = false;
            this.panelLineEx4.DockStyleLeft = false;
            this.panelLineEx4.DockStyleRight = false;
            this.panelLineEx4.DockStyleTop = false;
            this.panelLineEx4.GotColor = System.Drawing.Color.Transparent;
            this.panelLineEx4.Grp = 1;
            this.panelLineEx4.Location = new System.Drawing.Point(1, 1);
            this.panelLineEx4.LostColor = System.Drawing.Color.Transparent;
            this.panelLineEx4.Name = "panelLineEx4";
            this.panelLineEx4.Size = new System.Drawing.Size(90, 75);
            this.panelLineEx4.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 75);
            this.label1.TabIndex = 1;
            this.label1.Text = "件数";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // USaleCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.panelLineEx2);
            this.Controls.Add(this.pnlJS);
            this.Controls.Add(this.pnltotal);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "USaleCard";
            this.Size = new System.Drawing.Size(286, 551);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.USaleCard_KeyDown);
            this.panelLineEx2.ResumeLayout(false);
            this.pnlSaleDetail.ResumeLayout(false);
            this.panlPayDisplay.ResumeLayout(false);
            this.pnlPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPageNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPageUp)).EndInit();
            this.pnltotal.ResumeLayout(false);
            this.panelLineEx1.ResumeLayout(false);
            this.pnlJS.ResumeLayout(false);
            this.panelLineEx4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public static object obShowAd = new object();


    }
}
