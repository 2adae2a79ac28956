// Layout of the AI touch sale screen FrmMainNewAI (FrmMainNew with an AI scale; no designer file
// in the first commit): the controls its code declares (FrmMainNewAI.cs), laid out as FrmMainNew's
// (FrmMainNew.Designer.cs), its item list (pnlItemLst) holding the item pages, the AI tool bar and
// the items the AI recognised, with the event handlers its code defines wired to them. The footer's five function buttons go through
// btnAllFunC_Click, which dispatches on their text (GetFunCGridStyle may relabel them); the
// auto-download timer's Tick is wired by FrmMainNew_Load.
namespace MILELOR.Cloud.POS
{
    partial class FrmMainNewAI
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.picLog = new System.Windows.Forms.PictureBox();
            this.lblSoftName = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblSoftId = new System.Windows.Forms.Label();
            this.lblVer = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblOper = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblUpdata = new System.Windows.Forms.Label();
            this.bntConNet = new System.Windows.Forms.Button();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.picChangeWin = new System.Windows.Forms.PictureBox();
            this.pictprint = new System.Windows.Forms.PictureBox();
            this.pictkf = new System.Windows.Forms.PictureBox();
            this.picNet = new System.Windows.Forms.PictureBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.uSaleCardHead1 = new MILELOR.Cloud.POS.Pub.DrawControl.USaleCardHead();
            this.SaleCard = new MILELOR.Cloud.POS.Pub.DrawControl.USaleCard();
            this.pnlSearch = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnltxtsearch = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.txtBarcode = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.pnlsearchother = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.picSechDel = new System.Windows.Forms.PictureBox();
            this.picSechItem = new System.Windows.Forms.PictureBox();
            this.panelLineEx1 = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.btnQueryType = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlsplit = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlItemLst = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlItemDetail = new MILELOR.Cloud.POS.Pub.DrawControl.UItemList();
            this.pnlAITool = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnReAI = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlAIItemDetail = new System.Windows.Forms.Panel();
            this.pnlPYM = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.keyboardPYM1 = new MILELOR.Cloud.POS.ControlEx.KeyboardPYMNew();
            this.ucpnlWegiht = new MILELOR.Cloud.POS.Pub.ucWegihtNew();
            this.pnlOrder = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblOrder = new System.Windows.Forms.Label();
            this.userItemCls1 = new MILELOR.Cloud.POS.Pub.DrawControl.UserItemCls();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlFootBtn = new System.Windows.Forms.Panel();
            this.bntPay = new MILELOR.Cloud.POS.ControlEx.ButtonForImage();
            this.btnMore = new MILELOR.Cloud.POS.ControlEx.ButtonForImageEx();
            this.btnGive = new MILELOR.Cloud.POS.ControlEx.ButtonForImageEx();
            this.btnVip = new MILELOR.Cloud.POS.ControlEx.ButtonForImageEx();
            this.btnSaveSale = new MILELOR.Cloud.POS.ControlEx.ButtonForImageEx();
            this.btnChange = new MILELOR.Cloud.POS.ControlEx.ButtonForImageEx();
            this.btnDiscount = new MILELOR.Cloud.POS.ControlEx.ButtonForImageEx();
            this.pnlPY = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnPYM = new MILELOR.Cloud.POS.ControlEx.ButtonForImageEx();
            this.pnlZoreCode = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnZoreCodeItem = new MILELOR.Cloud.POS.ControlEx.ButtonForImageEx();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblAIState = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblCompanyName = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslTel = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbljh = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblDueDate = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.tipMsg = new System.Windows.Forms.ToolTip(this.components);
            this.tmrChkLock = new System.Windows.Forms.Timer(this.components);
            this.tmrPageNextUp = new System.Windows.Forms.Timer(this.components);
            this.tmrNow = new System.Windows.Forms.Timer(this.components);
            this.tmrGetShopOrder = new System.Windows.Forms.Timer(this.components);
            this.tmrKeybd = new System.Windows.Forms.Timer(this.components);
            this.tmrAutoDownload = new System.Windows.Forms.Timer(this.components);
            this.tmrGetXCXOrder = new System.Windows.Forms.Timer(this.components);
            this.ntfMenu = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuMax = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            //
            // pnlTitle: logo, program name and version, the soft id, the operator, the upload
            // state, the re-connect button and the title bar icons (network, help, print switch,
            // window, close); dragging it moves the window.
            //
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(45, 50, 62);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Height = 48;
            this.pnlTitle.Name = "pnlTitle";
            this.picLog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picLog.Location = new System.Drawing.Point(6, 6);
            this.picLog.Size = new System.Drawing.Size(36, 36);
            this.picLog.Name = "picLog";
            this.lblSoftName.AutoSize = true;
            this.lblSoftName.ForeColor = System.Drawing.Color.White;
            this.lblSoftName.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblSoftName.Location = new System.Drawing.Point(48, 4);
            this.lblSoftName.Name = "lblSoftName";
            this.lblVer.AutoSize = true;
            this.lblVer.ForeColor = System.Drawing.Color.Silver;
            this.lblVer.Location = new System.Drawing.Point(50, 28);
            this.lblVer.Name = "lblVer";
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Silver;
            this.label12.Location = new System.Drawing.Point(150, 28);
            this.label12.Name = "label12";
            this.label12.Text = "ID:";
            this.lblSoftId.AutoSize = true;
            this.lblSoftId.ForeColor = System.Drawing.Color.Silver;
            this.lblSoftId.Location = new System.Drawing.Point(176, 28);
            this.lblSoftId.Name = "lblSoftId";
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Silver;
            this.label2.Location = new System.Drawing.Point(250, 28);
            this.label2.Name = "label2";
            this.label2.Text = "收银员:";
            this.lblOper.AutoSize = true;
            this.lblOper.ForeColor = System.Drawing.Color.Silver;
            this.lblOper.Location = new System.Drawing.Point(300, 28);
            this.lblOper.Name = "lblOper";
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.Silver;
            this.label17.Location = new System.Drawing.Point(380, 28);
            this.label17.Name = "label17";
            this.label17.Text = "未上传:";
            this.lblUpdata.AutoSize = true;
            this.lblUpdata.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUpdata.ForeColor = System.Drawing.Color.Orange;
            this.lblUpdata.Location = new System.Drawing.Point(430, 28);
            this.lblUpdata.Name = "lblUpdata";
            this.lblUpdata.Text = "0";
            this.lblUpdata.Click += new System.EventHandler(this.lblUpdata_Click);
            this.bntConNet.Location = new System.Drawing.Point(480, 12);
            this.bntConNet.Size = new System.Drawing.Size(90, 26);
            this.bntConNet.Name = "bntConNet";
            this.bntConNet.Text = "重新连接";
            this.bntConNet.Visible = false;
            this.bntConNet.Click += new System.EventHandler(this.bntConNet_Click);
            this.picClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.picClose.Width = 44;
            this.picClose.Name = "picClose";
            this.picClose.BackgroundImage = global::MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.close1;
            this.picClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            this.picChangeWin.Dock = System.Windows.Forms.DockStyle.Right;
            this.picChangeWin.Width = 44;
            this.picChangeWin.Name = "picChangeWin";
            this.picChangeWin.BackgroundImage = global::MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.还原;
            this.picChangeWin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picChangeWin.Click += new System.EventHandler(this.picChangeWin_Click);
            this.pictprint.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictprint.Width = 44;
            this.pictprint.Name = "pictprint";
            this.pictprint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictprint.Click += new System.EventHandler(this.pictprint_Click);
            this.pictkf.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictkf.Width = 44;
            this.pictkf.Name = "pictkf";
            this.pictkf.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictkf.Click += new System.EventHandler(this.pictkf_Click);
            this.picNet.Dock = System.Windows.Forms.DockStyle.Right;
            this.picNet.Width = 44;
            this.picNet.Name = "picNet";
            this.picNet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picNet.Click += new System.EventHandler(this.picNet_Click);
            this.pnlTitle.Controls.Add(this.picLog);
            this.pnlTitle.Controls.Add(this.lblSoftName);
            this.pnlTitle.Controls.Add(this.lblVer);
            this.pnlTitle.Controls.Add(this.label12);
            this.pnlTitle.Controls.Add(this.lblSoftId);
            this.pnlTitle.Controls.Add(this.label2);
            this.pnlTitle.Controls.Add(this.lblOper);
            this.pnlTitle.Controls.Add(this.label17);
            this.pnlTitle.Controls.Add(this.lblUpdata);
            this.pnlTitle.Controls.Add(this.bntConNet);
            this.pnlTitle.Controls.Add(this.picNet);
            this.pnlTitle.Controls.Add(this.pictkf);
            this.pnlTitle.Controls.Add(this.pictprint);
            this.pnlTitle.Controls.Add(this.picChangeWin);
            this.pnlTitle.Controls.Add(this.picClose);
            this.pnlTitle.DoubleClick += new System.EventHandler(this.pnlTitle_DoubleClick);
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
            this.pnlTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseMove);
            this.pnlTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseUp);
            //
            // pnlLeft: the sale card's header (sheet, member, salesman), the card (the sale lines
            // and totals) and below it the search line: the barcode box, its clear and search
            // icons and the query-type button. FrmMainNew_Load sizes them to the set share of
            // the width.
            //
            this.uSaleCardHead1.Dock = System.Windows.Forms.DockStyle.Top;
            this.uSaleCardHead1.Height = 110;
            this.uSaleCardHead1.Name = "uSaleCardHead1";
            this.SaleCard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SaleCard.Name = "SaleCard";
            this.txtBarcode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBarcode.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarcode_KeyDown);
            this.txtBarcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBarcode_KeyPress);
            this.pnltxtsearch.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnltxtsearch.Width = 200;
            this.pnltxtsearch.Padding = new System.Windows.Forms.Padding(2, 8, 2, 8);
            this.pnltxtsearch.Name = "pnltxtsearch";
            this.pnltxtsearch.Controls.Add(this.txtBarcode);
            this.picSechDel.Dock = System.Windows.Forms.DockStyle.Left;
            this.picSechDel.Width = 40;
            this.picSechDel.Name = "picSechDel";
            this.picSechDel.BackgroundImage = global::MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.del2;
            this.picSechDel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picSechDel.Click += new System.EventHandler(this.picSechDel_Click);
            this.picSechItem.Dock = System.Windows.Forms.DockStyle.Left;
            this.picSechItem.Width = 40;
            this.picSechItem.Name = "picSechItem";
            this.picSechItem.BackgroundImage = global::MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.itemSearch;
            this.picSechItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picSechItem.Click += new System.EventHandler(this.picSechItem_Click);
            this.pnlsearchother.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlsearchother.Name = "pnlsearchother";
            this.pnlsearchother.Controls.Add(this.picSechItem);
            this.pnlsearchother.Controls.Add(this.picSechDel);
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLine1.Width = 340;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Controls.Add(this.pnlsearchother);
            this.panelLine1.Controls.Add(this.pnltxtsearch);
            this.btnQueryType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnQueryType.Name = "btnQueryType";
            this.btnQueryType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnQueryType.Click += new System.EventHandler(this.btnQueryType_Click);
            this.panelLineEx1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelLineEx1.Width = 60;
            this.panelLineEx1.Name = "panelLineEx1";
            this.panelLineEx1.Controls.Add(this.btnQueryType);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSearch.Height = 56;
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Controls.Add(this.panelLineEx1);
            this.pnlSearch.Controls.Add(this.panelLine1);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Width = 400;
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Controls.Add(this.SaleCard);
            this.pnlLeft.Controls.Add(this.uSaleCardHead1);
            this.pnlLeft.Controls.Add(this.pnlSearch);
            this.pnlsplit.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlsplit.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlsplit.Width = 4;
            this.pnlsplit.Name = "pnlsplit";
            //
            // pnlRight: the item categories, the order notice, the item list (the item pages, the
            // AI tool bar and the recognised items; the pinyin keypad and its list shown over
            // them, and the scale panel), and the footer of function buttons with pay.
            //
            this.userItemCls1.Dock = System.Windows.Forms.DockStyle.Top;
            this.userItemCls1.Height = 130;
            this.userItemCls1.Name = "userItemCls1";
            this.lblOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOrder.ForeColor = System.Drawing.Color.Red;
            this.lblOrder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblOrder.Name = "lblOrder";
            this.pnlOrder.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOrder.Height = 30;
            this.pnlOrder.Name = "pnlOrder";
            this.pnlOrder.Visible = false;
            this.pnlOrder.Controls.Add(this.lblOrder);
            this.pnlItemDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlItemDetail.Height = 260;
            this.pnlItemDetail.Name = "pnlItemDetail";
            this.btnReAI.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnReAI.Width = 120;
            this.btnReAI.ButtonText = "重新识别";
            this.btnReAI.Name = "btnReAI";
            this.btnReAI.Click += new System.EventHandler(this.ReAI_Click);
            this.pnlAITool.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAITool.Height = 40;
            this.pnlAITool.Name = "pnlAITool";
            this.pnlAITool.Controls.Add(this.btnReAI);
            this.pnlAIItemDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAIItemDetail.Name = "pnlAIItemDetail";
            this.pnlAIItemDetail.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlAIItemDetail_Paint);
            this.pnlItemLst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemLst.Name = "pnlItemLst";
            this.pnlItemLst.Controls.Add(this.pnlAIItemDetail);
            this.pnlItemLst.Controls.Add(this.pnlAITool);
            this.pnlItemLst.Controls.Add(this.pnlItemDetail);
            this.keyboardPYM1.Location = new System.Drawing.Point(0, 160);
            this.keyboardPYM1.Size = new System.Drawing.Size(600, 240);
            this.keyboardPYM1.Name = "keyboardPYM1";
            this.keyboardPYM1.Visible = false;
            this.pnlPYM.Location = new System.Drawing.Point(0, 400);
            this.pnlPYM.Size = new System.Drawing.Size(600, 240);
            this.pnlPYM.Name = "pnlPYM";
            this.pnlPYM.Visible = false;
            this.ucpnlWegiht.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucpnlWegiht.Height = 183;
            this.ucpnlWegiht.Name = "ucpnlWegiht";
            this.ucpnlWegiht.Visible = false;
            //
            // The footer: More, then the five function buttons, the pinyin and no-barcode item
            // buttons and the wide pay button.
            //
            this.btnMore.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnMore.Width = 90;
            this.btnMore.ButtonText = "更多";
            this.btnMore.Name = "btnMore";
            this.btnMore.BackColor = System.Drawing.Color.FromArgb(74, 84, 104);
            this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
            this.btnGive.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnGive.Width = 90;
            this.btnGive.ButtonText = "赠送";
            this.btnGive.Name = "btnGive";
            this.btnGive.BackColor = System.Drawing.Color.FromArgb(74, 84, 104);
            this.btnGive.Click += new System.EventHandler(this.btnAllFunC_Click);
            this.btnVip.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnVip.Width = 90;
            this.btnVip.ButtonText = "会员";
            this.btnVip.Name = "btnVip";
            this.btnVip.BackColor = System.Drawing.Color.FromArgb(74, 84, 104);
            this.btnVip.Click += new System.EventHandler(this.btnAllFunC_Click);
            this.btnSaveSale.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSaveSale.Width = 90;
            this.btnSaveSale.ButtonText = "挂单";
            this.btnSaveSale.Name = "btnSaveSale";
            this.btnSaveSale.BackColor = System.Drawing.Color.FromArgb(74, 84, 104);
            this.btnSaveSale.Click += new System.EventHandler(this.btnAllFunC_Click);
            this.btnChange.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnChange.Width = 90;
            this.btnChange.ButtonText = "改价";
            this.btnChange.Name = "btnChange";
            this.btnChange.BackColor = System.Drawing.Color.FromArgb(74, 84, 104);
            this.btnChange.Click += new System.EventHandler(this.btnAllFunC_Click);
            this.btnDiscount.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDiscount.Width = 90;
            this.btnDiscount.ButtonText = "折扣";
            this.btnDiscount.Name = "btnDiscount";
            this.btnDiscount.BackColor = System.Drawing.Color.FromArgb(74, 84, 104);
            this.btnDiscount.Click += new System.EventHandler(this.btnAllFunC_Click);
            this.btnPYM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPYM.ButtonText = "拼音码";
            this.btnPYM.Name = "btnPYM";
            this.btnPYM.BackColor = System.Drawing.Color.FromArgb(74, 84, 104);
            this.btnPYM.Click += new System.EventHandler(this.btnPYM_Click);
            this.pnlPY.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPY.Width = 90;
            this.pnlPY.Name = "pnlPY";
            this.pnlPY.Controls.Add(this.btnPYM);
            this.btnZoreCodeItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnZoreCodeItem.ButtonText = "无码商品";
            this.btnZoreCodeItem.Name = "btnZoreCodeItem";
            this.btnZoreCodeItem.BackColor = System.Drawing.Color.FromArgb(74, 84, 104);
            this.btnZoreCodeItem.Click += new System.EventHandler(this.btnZoreCodeItem_Click);
            this.pnlZoreCode.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlZoreCode.Width = 90;
            this.pnlZoreCode.Name = "pnlZoreCode";
            this.pnlZoreCode.Controls.Add(this.btnZoreCodeItem);
            this.bntPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bntPay.ButtonText = "收款";
            this.bntPay.Name = "bntPay";
            this.bntPay.BackColor = System.Drawing.Color.FromArgb(249, 143, 18);
            this.bntPay.Click += new System.EventHandler(this.bntPay_Click);
            this.pnlFootBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFootBtn.Name = "pnlFootBtn";
            this.pnlFootBtn.Controls.Add(this.btnMore);
            this.pnlFootBtn.Controls.Add(this.btnGive);
            this.pnlFootBtn.Controls.Add(this.btnVip);
            this.pnlFootBtn.Controls.Add(this.btnSaveSale);
            this.pnlFootBtn.Controls.Add(this.btnChange);
            this.pnlFootBtn.Controls.Add(this.btnDiscount);
            this.pnlFootBtn.Controls.Add(this.pnlPY);
            this.pnlFootBtn.Controls.Add(this.pnlZoreCode);
            this.pnlFootBtn.Controls.Add(this.bntPay);
            this.bntPay.BringToFront();
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Height = 80;
            this.panel1.Name = "panel1";
            this.panel1.Controls.Add(this.pnlFootBtn);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Controls.Add(this.pnlItemLst);
            this.pnlRight.Controls.Add(this.ucpnlWegiht);
            this.pnlRight.Controls.Add(this.pnlOrder);
            this.pnlRight.Controls.Add(this.userItemCls1);
            this.pnlRight.Controls.Add(this.panel1);
            this.pnlRight.Controls.Add(this.keyboardPYM1);
            this.pnlRight.Controls.Add(this.pnlPYM);
            this.keyboardPYM1.BringToFront();
            this.pnlPYM.BringToFront();
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Controls.Add(this.pnlRight);
            this.pnlMain.Controls.Add(this.pnlsplit);
            this.pnlMain.Controls.Add(this.pnlLeft);
            //
            // statusStrip1: the AI state, the message, the company, its phone, the till, the licence's due
            // date and the time.
            //
            this.lblAIState.Name = "lblAIState";
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Spring = true;
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCompanyName.Name = "lblCompanyName";
            this.tslTel.Name = "tslTel";
            this.lbljh.Name = "lbljh";
            this.lblDueDate.Name = "lblDueDate";
            this.lblTime.Name = "lblTime";
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.lblAIState, this.lblMsg, this.lblCompanyName, this.tslTel, this.lbljh, this.lblDueDate, this.lblTime });
            this.statusStrip1.Name = "statusStrip1";
            //
            // Timers: the lock check (its interval set at load), the clock, the mini-program
            // orders; the others are started by the code with their intervals.
            //
            this.tmrChkLock.Tick += new System.EventHandler(this.tmrChkLock_Tick);
            this.tmrNow.Interval = 1000;
            this.tmrNow.Tick += new System.EventHandler(this.tmrNow_Tick);
            this.tmrGetXCXOrder.Interval = 30000;
            this.tmrGetXCXOrder.Tick += new System.EventHandler(this.tmrGetXCXOrder_Tick);
            this.ntfMenu.ContextMenuStrip = this.contextMenuMax;
            this.ntfMenu.Text = "威云POS";
            this.ntfMenu.Click += new System.EventHandler(this.ntfMenu_Click);
            this.contextMenuMax.Name = "contextMenuMax";
            //
            // FrmMainNew
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmMainNewAI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "威云POS-触屏版";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMainNew_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMainNew_KeyDown);
            this.Load += new System.EventHandler(this.FrmMainNew_Load);
            this.Shown += new System.EventHandler(this.FrmMainNew_Shown);
            this.Resize += new System.EventHandler(this.FrmMainNew_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
