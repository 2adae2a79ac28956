namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    partial class UCtrlOrderTmp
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlOrderTmp));
            this.panlPayDisplay = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblZCAmt = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblGiveChange = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblAccepted = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblReceivable = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panlFill = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.panlTitle = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblItemTotal = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblItemNum = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblItemPrice = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblItemName = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblSort = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panlSearch = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblVipRemove = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblVip = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblSalesClerkRemove = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblSalesClerk = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panlLastOrderSinkP = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblLastGiveChange = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx14 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblLastPay = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx11 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblFlowNo = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblFlowNoText = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.pnlElectronicScale = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblvipMoeny = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblvipIntegral = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblVipName = new System.Windows.Forms.Label();
            this.lblVipNameTitle = new System.Windows.Forms.Label();
            this.lblVipNo = new System.Windows.Forms.Label();
            this.lblVipNotitle = new System.Windows.Forms.Label();
            this.panlTotal = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.panlPracticeSale = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lbxPracticeSale = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblTotal = new MILELOR.Cloud.POS.ControlEx.UserAmtNew();
            this.labelEx10 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panlBottom = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblNextPage = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblPreviousPage = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblFetchSaleItem = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblReturnGoods = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblNewOrder = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panlPayDisplay.SuspendLayout();
            this.panlTitle.SuspendLayout();
            this.panlSearch.SuspendLayout();
            this.panlLastOrderSinkP.SuspendLayout();
            this.pnlElectronicScale.SuspendLayout();
            this.panlTotal.SuspendLayout();
            this.panlPracticeSale.SuspendLayout();
            this.panlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panlPayDisplay
            // 
            this.panlPayDisplay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panlPayDisplay.BackColor = System.Drawing.Color.Transparent;
            this.panlPayDisplay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panlPayDisplay.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlPayDisplay.Controls.Add(this.lblZCAmt);
            this.panlPayDisplay.Controls.Add(this.lblGiveChange);
            this.panlPayDisplay.Controls.Add(this.lblAccepted);
            this.panlPayDisplay.Controls.Add(this.lblReceivable);
            this.panlPayDisplay.Location = new System.Drawing.Point(2, 223);
            this.panlPayDisplay.Name = "panlPayDisplay";
            this.panlPayDisplay.Size = new System.Drawing.Size(317, 245);
            this.panlPayDisplay.TabIndex = 14;
            this.panlPayDisplay.Visible = false;
            // 
            // lblZCAmt
            // 
            this.lblZCAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblZCAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblZCAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblZCAmt.BorderWidth = 1;
            this.lblZCAmt.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblZCAmt.Font = new System.Drawing.Font("微软雅黑", 24F);
            this.lblZCAmt.ForeColor = System.Drawing.Color.Red;
            this.lblZCAmt.FunckeyHeight = 15;
            this.lblZCAmt.FuncKeyText = "";
            this.lblZCAmt.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblZCAmt.Location = new System.Drawing.Point(0, 186);
            this.lblZCAmt.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblZCAmt.Name = "lblZCAmt";
            this.lblZCAmt.Size = new System.Drawing.Size(317, 62);
            this.lblZCAmt.TabIndex = 4;
            this.lblZCAmt.Text = "暂存:0";
            // 
            // lblGiveChange
            // 
            this.lblGiveChange.BackColor = System.Drawing.Color.Transparent;
            this.lblGiveChange.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblGiveChange.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblGiveChange.BorderWidth = 1;
            this.lblGiveChange.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGiveChange.Font = new System.Drawing.Font("微软雅黑", 24F);
            this.lblGiveChange.ForeColor = System.Drawing.Color.Red;
            this.lblGiveChange.FunckeyHeight = 15;
            this.lblGiveChange.FuncKeyText = "";
            this.lblGiveChange.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblGiveChange.Location = new System.Drawing.Point(0, 124);
            this.lblGiveChange.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblGiveChange.Name = "lblGiveChange";
            this.lblGiveChange.Size = new System.Drawing.Size(317, 62);
            this.lblGiveChange.TabIndex = 2;
            this.lblGiveChange.Text = "找零:0";
            // 
            // lblAccepted
            // 
            this.lblAccepted.BackColor = System.Drawing.Color.Transparent;
            this.lblAccepted.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblAccepted.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblAccepted.BorderWidth = 1;
            this.lblAccepted.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAccepted.Font = new System.Drawing.Font("微软雅黑", 24F);
            this.lblAccepted.FunckeyHeight = 15;
            this.lblAccepted.FuncKeyText = "";
            this.lblAccepted.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAccepted.Location = new System.Drawing.Point(0, 62);
            this.lblAccepted.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblAccepted.Name = "lblAccepted";
            this.lblAccepted.Size = new System.Drawing.Size(317, 62);
            this.lblAccepted.TabIndex = 1;
            this.lblAccepted.Text = "付款:0";
            // 
            // lblReceivable
            // 
            this.lblReceivable.BackColor = System.Drawing.Color.Transparent;
            this.lblReceivable.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblReceivable.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblReceivable.BorderWidth = 1;
            this.lblReceivable.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblReceivable.Font = new System.Drawing.Font("微软雅黑", 24F);
            this.lblReceivable.FunckeyHeight = 15;
            this.lblReceivable.FuncKeyText = "";
            this.lblReceivable.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblReceivable.Location = new System.Drawing.Point(0, 0);
            this.lblReceivable.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblReceivable.Name = "lblReceivable";
            this.lblReceivable.Size = new System.Drawing.Size(317, 62);
            this.lblReceivable.TabIndex = 0;
            this.lblReceivable.Text = "应收:0";
            // 
            // panlFill
            // 
            this.panlFill.BackColor = System.Drawing.Color.Transparent;
            this.panlFill.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panlFill.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panlFill.Location = new System.Drawing.Point(0, 160);
            this.panlFill.Name = "panlFill";
            this.panlFill.Size = new System.Drawing.Size(320, 368);
            this.panlFill.TabIndex = 13;
            // 
            // panlTitle
            // 
            this.panlTitle.BackColor = System.Drawing.Color.Transparent;
            this.panlTitle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(151)))));
            this.panlTitle.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panlTitle.Controls.Add(this.lblItemTotal);
            this.panlTitle.Controls.Add(this.lblItemNum);
            this.panlTitle.Controls.Add(this.lblItemPrice);
            this.panlTitle.Controls.Add(this.lblItemName);
            this.panlTitle.Controls.Add(this.lblSort);
            this.panlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panlTitle.Location = new System.Drawing.Point(0, 135);
            this.panlTitle.Name = "panlTitle";
            this.panlTitle.Size = new System.Drawing.Size(320, 25);
            this.panlTitle.TabIndex = 12;
            // 
            // lblItemTotal
            // 
            this.lblItemTotal.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblItemTotal.AutoSize = true;
            this.lblItemTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblItemTotal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblItemTotal.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblItemTotal.BorderWidth = 1;
            this.lblItemTotal.FunckeyHeight = 15;
            this.lblItemTotal.FuncKeyText = "";
            this.lblItemTotal.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblItemTotal.Location = new System.Drawing.Point(236, 2);
            this.lblItemTotal.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblItemTotal.Name = "lblItemTotal";
            this.lblItemTotal.Size = new System.Drawing.Size(42, 21);
            this.lblItemTotal.TabIndex = 4;
            this.lblItemTotal.Tag = "3";
            this.lblItemTotal.Text = "金额";
            // 
            // lblItemNum
            // 
            this.lblItemNum.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblItemNum.AutoSize = true;
            this.lblItemNum.BackColor = System.Drawing.Color.Transparent;
            this.lblItemNum.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblItemNum.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblItemNum.BorderWidth = 1;
            this.lblItemNum.FunckeyHeight = 15;
            this.lblItemNum.FuncKeyText = "";
            this.lblItemNum.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblItemNum.Location = new System.Drawing.Point(194, 2);
            this.lblItemNum.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblItemNum.Name = "lblItemNum";
            this.lblItemNum.Size = new System.Drawing.Size(42, 21);
            this.lblItemNum.TabIndex = 3;
            this.lblItemNum.Tag = "2";
            this.lblItemNum.Text = "数量";
            // 
            // lblItemPrice
            // 
            this.lblItemPrice.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblItemPrice.AutoSize = true;
            this.lblItemPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblItemPrice.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblItemPrice.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblItemPrice.BorderWidth = 1;
            this.lblItemPrice.FunckeyHeight = 15;
            this.lblItemPrice.FuncKeyText = "";
            this.lblItemPrice.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblItemPrice.Location = new System.Drawing.Point(136, 2);
            this.lblItemPrice.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblItemPrice.Name = "lblItemPrice";
            this.lblItemPrice.Size = new System.Drawing.Size(42, 21);
            this.lblItemPrice.TabIndex = 2;
            this.lblItemPrice.Tag = "1";
            this.lblItemPrice.Text = "单价";
            // 
            // lblItemName
            // 
            this.lblItemName.AutoSize = true;
            this.lblItemName.BackColor = System.Drawing.Color.Transparent;
            this.lblItemName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblItemName.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblItemName.BorderWidth = 1;
            this.lblItemName.FunckeyHeight = 15;
            this.lblItemName.FuncKeyText = "";
            this.lblItemName.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblItemName.Location = new System.Drawing.Point(28, 3);
            this.lblItemName.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(42, 21);
            this.lblItemName.TabIndex = 1;
            this.lblItemName.Text = "名称";
            // 
            // lblSort
            // 
            this.lblSort.AutoSize = true;
            this.lblSort.BackColor = System.Drawing.Color.Transparent;
            this.lblSort.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblSort.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSort.BorderWidth = 1;
            this.lblSort.FunckeyHeight = 15;
            this.lblSort.FuncKeyText = "";
            this.lblSort.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSort.Location = new System.Drawing.Point(5, 2);
            this.lblSort.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblSort.Name = "lblSort";
            this.lblSort.Size = new System.Drawing.Size(26, 21);
            this.lblSort.TabIndex = 0;
            this.lblSort.Text = "序";
            // 
            // panlSearch
            // 
            this.panlSearch.BackColor = System.Drawing.Color.Transparent;
            this.panlSearch.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panlSearch.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlSearch.Controls.Add(this.lblVipRemove);
            this.panlSearch.Controls.Add(this.lblVip);
            this.panlSearch.Controls.Add(this.lblSalesClerkRemove);
            this.panlSearch.Controls.Add(this.lblSalesClerk);
            this.panlSearch.Controls.Add(this.panlLastOrderSinkP);
            this.panlSearch.Controls.Add(this.pnlElectronicScale);
            this.panlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.panlSearch.Location = new System.Drawing.Point(0, 0);
            this.panlSearch.Name = "panlSearch";
            this.panlSearch.Size = new System.Drawing.Size(320, 135);
            this.panlSearch.TabIndex = 8;
            // 
            // lblVipRemove
            // 
            this.lblVipRemove.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblVipRemove.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(116)))), ((int)(((byte)(222)))));
            this.lblVipRemove.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipRemove.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVipRemove.BorderWidth = 1;
            this.lblVipRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblVipRemove.FunckeyHeight = 15;
            this.lblVipRemove.FuncKeyText = "";
            this.lblVipRemove.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVipRemove.Image = ((System.Drawing.Image)(resources.GetObject("lblVipRemove.Image")));
            this.lblVipRemove.Location = new System.Drawing.Point(281, 41);
            this.lblVipRemove.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVipRemove.Name = "lblVipRemove";
            this.lblVipRemove.Size = new System.Drawing.Size(30, 40);
            this.lblVipRemove.TabIndex = 16;
            this.lblVipRemove.Click += new System.EventHandler(this.lblVipRemove_Click);
            // 
            // lblVip
            // 
            this.lblVip.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblVip.BackColor = System.Drawing.Color.Transparent;
            this.lblVip.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVip.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVip.BorderWidth = 1;
            this.lblVip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblVip.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVip.ForeColor = System.Drawing.Color.White;
            this.lblVip.FunckeyHeight = 15;
            this.lblVip.FuncKeyText = "";
            this.lblVip.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVip.Image = ((System.Drawing.Image)(resources.GetObject("lblVip.Image")));
            this.lblVip.Location = new System.Drawing.Point(159, 41);
            this.lblVip.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVip.Name = "lblVip";
            this.lblVip.Size = new System.Drawing.Size(155, 40);
            this.lblVip.TabIndex = 12;
            this.lblVip.Text = "会员：";
            this.lblVip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblVip.Click += new System.EventHandler(this.lblVip_Click);
            // 
            // lblSalesClerkRemove
            // 
            this.lblSalesClerkRemove.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSalesClerkRemove.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(116)))), ((int)(((byte)(222)))));
            this.lblSalesClerkRemove.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblSalesClerkRemove.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSalesClerkRemove.BorderWidth = 1;
            this.lblSalesClerkRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSalesClerkRemove.FunckeyHeight = 15;
            this.lblSalesClerkRemove.FuncKeyText = "";
            this.lblSalesClerkRemove.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSalesClerkRemove.Image = ((System.Drawing.Image)(resources.GetObject("lblSalesClerkRemove.Image")));
            this.lblSalesClerkRemove.Location = new System.Drawing.Point(123, 41);
            this.lblSalesClerkRemove.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblSalesClerkRemove.Name = "lblSalesClerkRemove";
            this.lblSalesClerkRemove.Size = new System.Drawing.Size(30, 40);
            this.lblSalesClerkRemove.TabIndex = 15;
            this.lblSalesClerkRemove.Click += new System.EventHandler(this.lblSalesClerkRemove_Click);
            // 
            // lblSalesClerk
            // 
            this.lblSalesClerk.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSalesClerk.BackColor = System.Drawing.Color.Transparent;
            this.lblSalesClerk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblSalesClerk.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSalesClerk.BorderWidth = 1;
            this.lblSalesClerk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSalesClerk.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblSalesClerk.ForeColor = System.Drawing.Color.White;
            this.lblSalesClerk.FunckeyHeight = 15;
            this.lblSalesClerk.FuncKeyText = "";
            this.lblSalesClerk.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSalesClerk.Image = ((System.Drawing.Image)(resources.GetObject("lblSalesClerk.Image")));
            this.lblSalesClerk.Location = new System.Drawing.Point(1, 41);
            this.lblSalesClerk.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblSalesClerk.Name = "lblSalesClerk";
            this.lblSalesClerk.Size = new System.Drawing.Size(155, 40);
            this.lblSalesClerk.TabIndex = 11;
            this.lblSalesClerk.Text = "营业员：";
            this.lblSalesClerk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSalesClerk.Click += new System.EventHandler(this.lblSalesClerk_Click);
            // 
            // panlLastOrderSinkP
            // 
            this.panlLastOrderSinkP.BackColor = System.Drawing.Color.Transparent;
            this.panlLastOrderSinkP.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panlLastOrderSinkP.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panlLastOrderSinkP.Controls.Add(this.lblLastGiveChange);
            this.panlLastOrderSinkP.Controls.Add(this.labelEx14);
            this.panlLastOrderSinkP.Controls.Add(this.lblLastPay);
            this.panlLastOrderSinkP.Controls.Add(this.labelEx11);
            this.panlLastOrderSinkP.Controls.Add(this.lblFlowNo);
            this.panlLastOrderSinkP.Controls.Add(this.lblFlowNoText);
            this.panlLastOrderSinkP.Dock = System.Windows.Forms.DockStyle.Top;
            this.panlLastOrderSinkP.Location = new System.Drawing.Point(0, 0);
            this.panlLastOrderSinkP.Name = "panlLastOrderSinkP";
            this.panlLastOrderSinkP.Size = new System.Drawing.Size(320, 40);
            this.panlLastOrderSinkP.TabIndex = 7;
            // 
            // lblLastGiveChange
            // 
            this.lblLastGiveChange.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblLastGiveChange.AutoSize = true;
            this.lblLastGiveChange.BackColor = System.Drawing.Color.Transparent;
            this.lblLastGiveChange.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblLastGiveChange.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblLastGiveChange.BorderWidth = 1;
            this.lblLastGiveChange.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblLastGiveChange.ForeColor = System.Drawing.Color.Red;
            this.lblLastGiveChange.FunckeyHeight = 15;
            this.lblLastGiveChange.FuncKeyText = "";
            this.lblLastGiveChange.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLastGiveChange.Location = new System.Drawing.Point(232, 18);
            this.lblLastGiveChange.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblLastGiveChange.Name = "lblLastGiveChange";
            this.lblLastGiveChange.Size = new System.Drawing.Size(49, 20);
            this.lblLastGiveChange.TabIndex = 13;
            this.lblLastGiveChange.Text = "          ";
            // 
            // labelEx14
            // 
            this.labelEx14.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelEx14.AutoSize = true;
            this.labelEx14.BackColor = System.Drawing.Color.Transparent;
            this.labelEx14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx14.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx14.BorderWidth = 1;
            this.labelEx14.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx14.ForeColor = System.Drawing.Color.Red;
            this.labelEx14.FunckeyHeight = 15;
            this.labelEx14.FuncKeyText = "";
            this.labelEx14.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx14.Location = new System.Drawing.Point(162, 18);
            this.labelEx14.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx14.Name = "labelEx14";
            this.labelEx14.Size = new System.Drawing.Size(79, 20);
            this.labelEx14.TabIndex = 12;
            this.labelEx14.Text = "上单找零：";
            // 
            // lblLastPay
            // 
            this.lblLastPay.AutoSize = true;
            this.lblLastPay.BackColor = System.Drawing.Color.Transparent;
            this.lblLastPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblLastPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblLastPay.BorderWidth = 1;
            this.lblLastPay.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblLastPay.ForeColor = System.Drawing.Color.Red;
            this.lblLastPay.FunckeyHeight = 15;
            this.lblLastPay.FuncKeyText = "";
            this.lblLastPay.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLastPay.Location = new System.Drawing.Point(74, 18);
            this.lblLastPay.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblLastPay.Name = "lblLastPay";
            this.lblLastPay.Size = new System.Drawing.Size(57, 20);
            this.lblLastPay.TabIndex = 11;
            this.lblLastPay.Text = "            ";
            // 
            // labelEx11
            // 
            this.labelEx11.AutoSize = true;
            this.labelEx11.BackColor = System.Drawing.Color.Transparent;
            this.labelEx11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx11.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx11.BorderWidth = 1;
            this.labelEx11.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx11.ForeColor = System.Drawing.Color.Red;
            this.labelEx11.FunckeyHeight = 15;
            this.labelEx11.FuncKeyText = "";
            this.labelEx11.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx11.Location = new System.Drawing.Point(1, 18);
            this.labelEx11.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(79, 20);
            this.labelEx11.TabIndex = 10;
            this.labelEx11.Text = "上单付款：";
            // 
            // lblFlowNo
            // 
            this.lblFlowNo.AutoSize = true;
            this.lblFlowNo.BackColor = System.Drawing.Color.Transparent;
            this.lblFlowNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblFlowNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblFlowNo.BorderWidth = 1;
            this.lblFlowNo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFlowNo.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblFlowNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblFlowNo.FunckeyHeight = 15;
            this.lblFlowNo.FuncKeyText = "";
            this.lblFlowNo.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFlowNo.Location = new System.Drawing.Point(78, 0);
            this.lblFlowNo.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblFlowNo.Name = "lblFlowNo";
            this.lblFlowNo.Size = new System.Drawing.Size(49, 20);
            this.lblFlowNo.TabIndex = 9;
            this.lblFlowNo.Text = "          ";
            this.lblFlowNo.Click += new System.EventHandler(this.lblLastOrderNo_DoubleClick);
            this.lblFlowNo.DoubleClick += new System.EventHandler(this.lblLastOrderNo_DoubleClick);
            this.lblFlowNo.MouseEnter += new System.EventHandler(this.lblLastOrderNo_MouseEnter);
            // 
            // lblFlowNoText
            // 
            this.lblFlowNoText.AutoSize = true;
            this.lblFlowNoText.BackColor = System.Drawing.Color.Transparent;
            this.lblFlowNoText.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblFlowNoText.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblFlowNoText.BorderWidth = 1;
            this.lblFlowNoText.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblFlowNoText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblFlowNoText.FunckeyHeight = 15;
            this.lblFlowNoText.FuncKeyText = "";
            this.lblFlowNoText.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFlowNoText.Location = new System.Drawing.Point(1, 0);
            this.lblFlowNoText.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblFlowNoText.Name = "lblFlowNoText";
            this.lblFlowNoText.Size = new System.Drawing.Size(65, 20);
            this.lblFlowNoText.TabIndex = 8;
            this.lblFlowNoText.Text = "销售单：";
            // 
            // pnlElectronicScale
            // 
            this.pnlElectronicScale.BackColor = System.Drawing.Color.Transparent;
            this.pnlElectronicScale.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(151)))));
            this.pnlElectronicScale.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlElectronicScale.Controls.Add(this.lblvipMoeny);
            this.pnlElectronicScale.Controls.Add(this.label7);
            this.pnlElectronicScale.Controls.Add(this.lblvipIntegral);
            this.pnlElectronicScale.Controls.Add(this.label3);
            this.pnlElectronicScale.Controls.Add(this.lblVipName);
            this.pnlElectronicScale.Controls.Add(this.lblVipNameTitle);
            this.pnlElectronicScale.Controls.Add(this.lblVipNo);
            this.pnlElectronicScale.Controls.Add(this.lblVipNotitle);
            this.pnlElectronicScale.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlElectronicScale.Location = new System.Drawing.Point(0, 82);
            this.pnlElectronicScale.Name = "pnlElectronicScale";
            this.pnlElectronicScale.Size = new System.Drawing.Size(320, 53);
            this.pnlElectronicScale.TabIndex = 14;
            // 
            // lblvipMoeny
            // 
            this.lblvipMoeny.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblvipMoeny.AutoSize = true;
            this.lblvipMoeny.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblvipMoeny.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblvipMoeny.Location = new System.Drawing.Point(210, 6);
            this.lblvipMoeny.Name = "lblvipMoeny";
            this.lblvipMoeny.Size = new System.Drawing.Size(0, 20);
            this.lblvipMoeny.TabIndex = 20;
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label7.Location = new System.Drawing.Point(159, 5);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 20);
            this.label7.TabIndex = 19;
            this.label7.Text = "余额：";
            // 
            // lblvipIntegral
            // 
            this.lblvipIntegral.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblvipIntegral.AutoSize = true;
            this.lblvipIntegral.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblvipIntegral.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblvipIntegral.Location = new System.Drawing.Point(210, 29);
            this.lblvipIntegral.Name = "lblvipIntegral";
            this.lblvipIntegral.Size = new System.Drawing.Size(0, 20);
            this.lblvipIntegral.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label3.Location = new System.Drawing.Point(159, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 20);
            this.label3.TabIndex = 17;
            this.label3.Text = "积分：";
            // 
            // lblVipName
            // 
            this.lblVipName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVipName.AutoSize = true;
            this.lblVipName.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lblVipName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblVipName.Location = new System.Drawing.Point(66, 27);
            this.lblVipName.Name = "lblVipName";
            this.lblVipName.Size = new System.Drawing.Size(0, 20);
            this.lblVipName.TabIndex = 16;
            // 
            // lblVipNameTitle
            // 
            this.lblVipNameTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVipNameTitle.AutoSize = true;
            this.lblVipNameTitle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipNameTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblVipNameTitle.Location = new System.Drawing.Point(15, 26);
            this.lblVipNameTitle.Name = "lblVipNameTitle";
            this.lblVipNameTitle.Size = new System.Drawing.Size(51, 20);
            this.lblVipNameTitle.TabIndex = 15;
            this.lblVipNameTitle.Text = "姓名：";
            // 
            // lblVipNo
            // 
            this.lblVipNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVipNo.AutoSize = true;
            this.lblVipNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblVipNo.Location = new System.Drawing.Point(66, 3);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(0, 20);
            this.lblVipNo.TabIndex = 14;
            // 
            // lblVipNotitle
            // 
            this.lblVipNotitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVipNotitle.AutoSize = true;
            this.lblVipNotitle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipNotitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblVipNotitle.Location = new System.Drawing.Point(1, 2);
            this.lblVipNotitle.Name = "lblVipNotitle";
            this.lblVipNotitle.Size = new System.Drawing.Size(65, 20);
            this.lblVipNotitle.TabIndex = 13;
            this.lblVipNotitle.Text = "会员号：";
            // 
            // panlTotal
            // 
            this.panlTotal.BackColor = System.Drawing.Color.Transparent;
            this.panlTotal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(151)))));
            this.panlTotal.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panlTotal.Controls.Add(this.panlPracticeSale);
            this.panlTotal.Controls.Add(this.lblTotal);
            this.panlTotal.Controls.Add(this.labelEx10);
            this.panlTotal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panlTotal.Location = new System.Drawing.Point(0, 528);
            this.panlTotal.Name = "panlTotal";
            this.panlTotal.Size = new System.Drawing.Size(320, 50);
            this.panlTotal.TabIndex = 10;
            // 
            // panlPracticeSale
            // 
            this.panlPracticeSale.BackColor = System.Drawing.Color.Transparent;
            this.panlPracticeSale.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panlPracticeSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlPracticeSale.Controls.Add(this.lbxPracticeSale);
            this.panlPracticeSale.Location = new System.Drawing.Point(71, 0);
            this.panlPracticeSale.Name = "panlPracticeSale";
            this.panlPracticeSale.Size = new System.Drawing.Size(134, 47);
            this.panlPracticeSale.TabIndex = 55;
            // 
            // lbxPracticeSale
            // 
            this.lbxPracticeSale.BackColor = System.Drawing.Color.Transparent;
            this.lbxPracticeSale.BorderColor = System.Drawing.Color.Red;
            this.lbxPracticeSale.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.lbxPracticeSale.BorderWidth = 8;
            this.lbxPracticeSale.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbxPracticeSale.ForeColor = System.Drawing.Color.Red;
            this.lbxPracticeSale.FunckeyHeight = 15;
            this.lbxPracticeSale.FuncKeyText = "";
            this.lbxPracticeSale.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbxPracticeSale.Location = new System.Drawing.Point(7, 1);
            this.lbxPracticeSale.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lbxPracticeSale.Name = "lbxPracticeSale";
            this.lbxPracticeSale.Size = new System.Drawing.Size(120, 45);
            this.lbxPracticeSale.TabIndex = 54;
            this.lbxPracticeSale.Text = "练习收银";
            this.lbxPracticeSale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotal
            // 
            this.lblTotal.AmtFont = new System.Drawing.Font("微软雅黑", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotal.AmtImageType = MILELOR.Cloud.POS.ControlEx.AmtImageType.Image;
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblTotal.BakAmt = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(95)))), ((int)(((byte)(25)))));
            this.lblTotal.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(241)))), ((int)(((byte)(238)))));
            this.lblTotal.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotal.LineColor = System.Drawing.Color.AliceBlue;
            this.lblTotal.LineQty = 3;
            this.lblTotal.LineStyle = MILELOR.Cloud.POS.ControlEx.UserAmtNew.LineStyles.Bottom;
            this.lblTotal.LineWidth = 4;
            this.lblTotal.Location = new System.Drawing.Point(95, 2);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.NumHeight = 35;
            this.lblTotal.NumWidth = 20;
            this.lblTotal.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblTotal.sale_amt = "0";
            this.lblTotal.Size = new System.Drawing.Size(222, 44);
            this.lblTotal.TabIndex = 13;
            this.lblTotal.Tag = "0";
            // 
            // labelEx10
            // 
            this.labelEx10.AutoSize = true;
            this.labelEx10.BackColor = System.Drawing.Color.Transparent;
            this.labelEx10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx10.BorderWidth = 1;
            this.labelEx10.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelEx10.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.labelEx10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.labelEx10.FunckeyHeight = 15;
            this.labelEx10.FuncKeyText = "";
            this.labelEx10.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx10.Location = new System.Drawing.Point(7, 10);
            this.labelEx10.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(62, 31);
            this.labelEx10.TabIndex = 12;
            this.labelEx10.Text = "合计";
            // 
            // panlBottom
            // 
            this.panlBottom.BackColor = System.Drawing.Color.Transparent;
            this.panlBottom.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panlBottom.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlBottom.Controls.Add(this.lblNextPage);
            this.panlBottom.Controls.Add(this.lblPreviousPage);
            this.panlBottom.Controls.Add(this.lblFetchSaleItem);
            this.panlBottom.Controls.Add(this.lblReturnGoods);
            this.panlBottom.Controls.Add(this.lblNewOrder);
            this.panlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panlBottom.Location = new System.Drawing.Point(0, 578);
            this.panlBottom.Name = "panlBottom";
            this.panlBottom.Size = new System.Drawing.Size(320, 70);
            this.panlBottom.TabIndex = 9;
            // 
            // lblNextPage
            // 
            this.lblNextPage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNextPage.AutoEllipsis = true;
            this.lblNextPage.BackColor = System.Drawing.Color.Transparent;
            this.lblNextPage.BorderColor = System.Drawing.Color.Transparent;
            this.lblNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblNextPage.BorderWidth = 1;
            this.lblNextPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNextPage.FunckeyHeight = 15;
            this.lblNextPage.FuncKeyText = "";
            this.lblNextPage.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblNextPage.Image = ((System.Drawing.Image)(resources.GetObject("lblNextPage.Image")));
            this.lblNextPage.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblNextPage.Location = new System.Drawing.Point(255, -1);
            this.lblNextPage.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblNextPage.Name = "lblNextPage";
            this.lblNextPage.Size = new System.Drawing.Size(65, 55);
            this.lblNextPage.TabIndex = 11;
            this.lblNextPage.Tag = "5";
            this.lblNextPage.Text = "下页";
            this.lblNextPage.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblNextPage.Click += new System.EventHandler(this.lblNextPage_Click);
            // 
            // lblPreviousPage
            // 
            this.lblPreviousPage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblPreviousPage.BackColor = System.Drawing.Color.Transparent;
            this.lblPreviousPage.BorderColor = System.Drawing.Color.Transparent;
            this.lblPreviousPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblPreviousPage.BorderWidth = 1;
            this.lblPreviousPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPreviousPage.FunckeyHeight = 15;
            this.lblPreviousPage.FuncKeyText = "";
            this.lblPreviousPage.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblPreviousPage.Image = ((System.Drawing.Image)(resources.GetObject("lblPreviousPage.Image")));
            this.lblPreviousPage.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblPreviousPage.Location = new System.Drawing.Point(190, -1);
            this.lblPreviousPage.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblPreviousPage.Name = "lblPreviousPage";
            this.lblPreviousPage.Size = new System.Drawing.Size(65, 55);
            this.lblPreviousPage.TabIndex = 10;
            this.lblPreviousPage.Tag = "4";
            this.lblPreviousPage.Text = "上页";
            this.lblPreviousPage.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblPreviousPage.Click += new System.EventHandler(this.lblPreviousPage_Click);
            // 
            // lblFetchSaleItem
            // 
            this.lblFetchSaleItem.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblFetchSaleItem.BackColor = System.Drawing.Color.Transparent;
            this.lblFetchSaleItem.BorderColor = System.Drawing.Color.Transparent;
            this.lblFetchSaleItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblFetchSaleItem.BorderWidth = 1;
            this.lblFetchSaleItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFetchSaleItem.FunckeyHeight = 15;
            this.lblFetchSaleItem.FuncKeyText = "F6";
            this.lblFetchSaleItem.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblFetchSaleItem.Image = ((System.Drawing.Image)(resources.GetObject("lblFetchSaleItem.Image")));
            this.lblFetchSaleItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblFetchSaleItem.Location = new System.Drawing.Point(125, -1);
            this.lblFetchSaleItem.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblFetchSaleItem.Name = "lblFetchSaleItem";
            this.lblFetchSaleItem.Size = new System.Drawing.Size(65, 71);
            this.lblFetchSaleItem.TabIndex = 9;
            this.lblFetchSaleItem.Tag = "3";
            this.lblFetchSaleItem.Text = "挂/取单";
            this.lblFetchSaleItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFetchSaleItem.Click += new System.EventHandler(this.lblFetchSaleItem_Click);
            // 
            // lblReturnGoods
            // 
            this.lblReturnGoods.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblReturnGoods.BackColor = System.Drawing.Color.Transparent;
            this.lblReturnGoods.BorderColor = System.Drawing.Color.Transparent;
            this.lblReturnGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblReturnGoods.BorderWidth = 1;
            this.lblReturnGoods.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblReturnGoods.ForeColor = System.Drawing.Color.Black;
            this.lblReturnGoods.FunckeyHeight = 15;
            this.lblReturnGoods.FuncKeyText = "Alt+S";
            this.lblReturnGoods.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblReturnGoods.Image = ((System.Drawing.Image)(resources.GetObject("lblReturnGoods.Image")));
            this.lblReturnGoods.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblReturnGoods.Location = new System.Drawing.Point(65, -1);
            this.lblReturnGoods.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblReturnGoods.Name = "lblReturnGoods";
            this.lblReturnGoods.Size = new System.Drawing.Size(65, 71);
            this.lblReturnGoods.TabIndex = 8;
            this.lblReturnGoods.Tag = "2";
            this.lblReturnGoods.Text = "退货";
            this.lblReturnGoods.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblReturnGoods.Click += new System.EventHandler(this.lblReturnGoods_Click);
            // 
            // lblNewOrder
            // 
            this.lblNewOrder.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNewOrder.BackColor = System.Drawing.Color.Transparent;
            this.lblNewOrder.BorderColor = System.Drawing.Color.Transparent;
            this.lblNewOrder.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblNewOrder.BorderWidth = 1;
            this.lblNewOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNewOrder.FunckeyHeight = 15;
            this.lblNewOrder.FuncKeyText = "Alt+R";
            this.lblNewOrder.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblNewOrder.Image = ((System.Drawing.Image)(resources.GetObject("lblNewOrder.Image")));
            this.lblNewOrder.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblNewOrder.Location = new System.Drawing.Point(0, -1);
            this.lblNewOrder.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblNewOrder.Name = "lblNewOrder";
            this.lblNewOrder.Size = new System.Drawing.Size(65, 71);
            this.lblNewOrder.TabIndex = 7;
            this.lblNewOrder.Tag = "1";
            this.lblNewOrder.Text = "开新单";
            this.lblNewOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNewOrder.Click += new System.EventHandler(this.lblNewOrder_Click);
            // 
            // UCtrlOrderTmp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.panlPayDisplay);
            this.Controls.Add(this.panlFill);
            this.Controls.Add(this.panlTitle);
            this.Controls.Add(this.panlSearch);
            this.Controls.Add(this.panlTotal);
            this.Controls.Add(this.panlBottom);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "UCtrlOrder";
            this.Size = new System.Drawing.Size(320, 648);
            this.Load += new System.EventHandler(this.UCtrlOrder_Load);
            this.panlPayDisplay.ResumeLayout(false);
            this.panlTitle.ResumeLayout(false);
            this.panlTitle.PerformLayout();
            this.panlSearch.ResumeLayout(false);
            this.panlLastOrderSinkP.ResumeLayout(false);
            this.panlLastOrderSinkP.PerformLayout();
            this.pnlElectronicScale.ResumeLayout(false);
            this.pnlElectronicScale.PerformLayout();
            this.panlTotal.ResumeLayout(false);
            this.panlTotal.PerformLayout();
            this.panlPracticeSale.ResumeLayout(false);
            this.panlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Cloud.POS.ControlEx.PanelEx panlSearch;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblVipRemove;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblSalesClerkRemove;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblSalesClerk;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlBottom;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblNextPage;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblPreviousPage;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblFetchSaleItem;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblReturnGoods;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblNewOrder;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlTotal;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx10;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlTitle;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblSort;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblItemName;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblItemPrice;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblItemNum;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblItemTotal;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlFill;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblVip;
        private MILELOR.Cloud.POS.ControlEx.UserAmtNew lblTotal;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlPayDisplay;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblReceivable;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblGiveChange;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblAccepted;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lbxPracticeSale;
        public MILELOR.Cloud.POS.ControlEx.PanelEx panlPracticeSale;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblZCAmt;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlLastOrderSinkP;
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblLastGiveChange;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx14;
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblLastPay;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx11;
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblFlowNo;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblFlowNoText;
        private MILELOR.Cloud.POS.ControlEx.PanelEx pnlElectronicScale;
        private System.Windows.Forms.Label lblvipMoeny;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblvipIntegral;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblVipName;
        private System.Windows.Forms.Label lblVipNameTitle;
        private System.Windows.Forms.Label lblVipNo;
        private System.Windows.Forms.Label lblVipNotitle;
    }
}
