// Layout of the weighing edition's touch sale screen FrmMain (no designer file in the first
// commit): the controls its code declares (FrmMain.cs), laid out plainly, with the event handlers
// its code defines wired to them. The keyboards, the weight panel and the auto-download timer get
// their handlers in FrmMain_Load.
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS
{
    partial class FrmMain
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Font font = new Font("微软雅黑", 10.5F);
            Font bigFont = new Font("微软雅黑", 12F, FontStyle.Bold);

            this.tmrNow = new Timer(this.components);
            this.tmrChkLock = new Timer(this.components);
            this.tmrPageNextUp = new Timer(this.components);
            this.tmrGetShopOrder = new Timer(this.components);
            this.tmrKeybd = new Timer(this.components);
            this.tmrAutoDownload = new Timer(this.components);
            this.tipMsg = new ToolTip(this.components);

            #region 标题栏
            this.pnlTitle = new Panel { Name = "pnlTitle", Dock = DockStyle.Top, Height = 40, BackColor = Color.FromArgb(44, 62, 80) };
            this.picLog = new PictureBox { Name = "picLog", Location = new Point(4, 4), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom };
            this.lblVer = new Label { Name = "lblVer", Location = new Point(40, 12), AutoSize = true, ForeColor = Color.White };
            this.lblSoftName = new Label { Name = "lblSoftName", Location = new Point(120, 12), AutoSize = true, ForeColor = Color.White };
            this.lblTime = new Label { Name = "lblTime", Location = new Point(420, 12), AutoSize = true, ForeColor = Color.White };
            this.label12 = new Label { Name = "label12", Text = "企业ID:", Location = new Point(560, 12), AutoSize = true, ForeColor = Color.White };
            this.lblSoftId = new Label { Name = "lblSoftId", Location = new Point(615, 12), AutoSize = true, ForeColor = Color.White };
            this.label17 = new Label { Name = "label17", Text = "未上传:", Location = new Point(680, 12), AutoSize = true, ForeColor = Color.White };
            this.lblUpdata = new Label { Name = "lblUpdata", Location = new Point(735, 12), AutoSize = true, ForeColor = Color.White };
            this.lblNetTitle = new Label { Name = "lblNetTitle", Text = "网络:", Location = new Point(780, 12), AutoSize = true, ForeColor = Color.White };
            this.lblNet = new Label { Name = "lblNet", Location = new Point(820, 12), AutoSize = true, ForeColor = Color.White };
            this.bntConNet = new Button { Name = "bntConNet", Text = "重新登录", Location = new Point(870, 7), Size = new Size(70, 26), Visible = false };
            this.picHelp = new PictureBox { Name = "picHelp", Location = new Point(945, 8), Size = new Size(24, 24) };
            this.picChangeWin = new PictureBox { Name = "picChangeWin", Location = new Point(975, 8), Size = new Size(24, 24), BackgroundImageLayout = ImageLayout.Zoom };
            this.picChangeWin.Anchor = this.picHelp.Anchor = this.bntConNet.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pnlTitle.Controls.AddRange(new Control[] { this.picLog, this.lblVer, this.lblSoftName, this.lblTime, this.label12, this.lblSoftId,
                this.label17, this.lblUpdata, this.lblNetTitle, this.lblNet, this.bntConNet, this.picHelp, this.picChangeWin });
            #endregion

            #region 状态栏
            this.statusStrip1 = new StatusStrip { Name = "statusStrip1" };
            this.lblJh = new ToolStripStatusLabel { Name = "lblJh" };
            this.lblDueDate = new ToolStripStatusLabel { Name = "lblDueDate" };
            this.tslInc = new ToolStripStatusLabel { Name = "tslInc" };
            this.tslTel = new ToolStripStatusLabel { Name = "tslTel" };
            this.lblOpenMgr = new ToolStripStatusLabel { Name = "lblOpenMgr" };
            this.lblMsg = new ToolStripStatusLabel { Name = "lblMsg", Spring = true, TextAlign = ContentAlignment.MiddleLeft };
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.lblJh, this.lblMsg, this.lblDueDate, this.tslInc, this.tslTel, this.lblOpenMgr });
            #endregion

            this.pnlContent = new Panel { Name = "pnlContent", Dock = DockStyle.Fill };

            #region 左侧：单号、收银员、会员、销售明细、输入框、称重、合计
            this.pnlLeftCtrl = new Panel { Name = "pnlLeftCtrl", Dock = DockStyle.Left, Width = 400 };

            this.pnlSheetno = new PanelLine(this.components) { Name = "pnlSheetno", Dock = DockStyle.Top, Height = 30 };
            this.lblMianSheetno = new Label { Name = "lblMianSheetno", Text = "销售单:", Location = new Point(4, 6), AutoSize = true, Font = font };
            this.lblSheetNo = new Label { Name = "lblSheetNo", Location = new Point(70, 6), AutoSize = true, Font = font };
            this.pnlSheetno.Controls.AddRange(new Control[] { this.lblMianSheetno, this.lblSheetNo });

            this.pnlSaleInfo = new PanelLine(this.components) { Name = "pnlSaleInfo", Dock = DockStyle.Top, Height = 66 };
            this.pnlinfo1 = new PanelLine(this.components) { Name = "pnlinfo1", Dock = DockStyle.Left, Width = 200 };
            this.lblOperIdtitle = new Label { Name = "lblOperIdtitle", Text = "收银员:", Location = new Point(4, 6), AutoSize = true };
            this.lblOperId = new Label { Name = "lblOperId", Location = new Point(60, 6), AutoSize = true };
            this.lblSaleMantitle = new Label { Name = "lblSaleMantitle", Text = "营业员:", Location = new Point(4, 26), AutoSize = true };
            this.lblSaleMan = new Label { Name = "lblSaleMan", Location = new Point(60, 26), AutoSize = true };
            this.label3 = new Label { Name = "label3", Text = "积分:", Location = new Point(4, 46), AutoSize = true };
            this.lblvipIntegral = new Label { Name = "lblvipIntegral", Location = new Point(60, 46), AutoSize = true };
            this.pnlinfo1.Controls.AddRange(new Control[] { this.lblOperIdtitle, this.lblOperId, this.lblSaleMantitle, this.lblSaleMan, this.label3, this.lblvipIntegral });
            this.pnlinfo2 = new PanelLine(this.components) { Name = "pnlinfo2", Dock = DockStyle.Fill };
            this.lblVipNotitle = new Label { Name = "lblVipNotitle", Text = "会员号:", Location = new Point(4, 6), AutoSize = true };
            this.lblVipNo = new Label { Name = "lblVipNo", Location = new Point(60, 6), AutoSize = true };
            this.lblVipNameTitle = new Label { Name = "lblVipNameTitle", Text = "会员名:", Location = new Point(4, 26), AutoSize = true };
            this.lblVipName = new Label { Name = "lblVipName", Location = new Point(60, 26), AutoSize = true };
            this.label7 = new Label { Name = "label7", Text = "余额:", Location = new Point(4, 46), AutoSize = true };
            this.lblvipMoeny = new Label { Name = "lblvipMoeny", Location = new Point(60, 46), AutoSize = true };
            this.pnlinfo2.Controls.AddRange(new Control[] { this.lblVipNotitle, this.lblVipNo, this.lblVipNameTitle, this.lblVipName, this.label7, this.lblvipMoeny });
            this.pnlSaleInfo.Controls.Add(this.pnlinfo2);
            this.pnlSaleInfo.Controls.Add(this.pnlinfo1);

            this.pnlTatol = new PanelLine(this.components) { Name = "pnlTatol", Dock = DockStyle.Bottom, Height = 64 };
            this.uTotalAmt = new UserAmt { Name = "uTotalAmt", Dock = DockStyle.Right, Width = 220 };
            this.lblTotalQty = new Label { Name = "lblTotalQty", Location = new Point(6, 8), AutoSize = true, Font = bigFont, Text = "0.00" };
            this.pnlJS = new PanelLine(this.components) { Name = "pnlJS", Location = new Point(0, 34), Size = new Size(170, 28), Visible = false };
            this.label1 = new Label { Name = "label1", Text = "件数:", Location = new Point(6, 4), AutoSize = true };
            this.lblTotalJS = new Label { Name = "lblTotalJS", Location = new Point(50, 4), AutoSize = true, Text = "0.00" };
            this.pnlJS.Controls.AddRange(new Control[] { this.label1, this.lblTotalJS });
            this.pnlTatol.Controls.AddRange(new Control[] { this.uTotalAmt, this.lblTotalQty, this.pnlJS });

            this.ucpnlWegiht = new ucWeight { Name = "ucpnlWegiht", Dock = DockStyle.Bottom, Height = 80 };

            this.panel7 = new Panel { Name = "panel7", Dock = DockStyle.Bottom, Height = 40 };
            this.panel5 = new Panel { Name = "panel5", Dock = DockStyle.Left, Width = 40 };
            this.picSechItem = new PictureBox { Name = "picSechItem", Dock = DockStyle.Fill, Cursor = Cursors.Hand };
            this.panel5.Controls.Add(this.picSechItem);
            this.panel9 = new Panel { Name = "panel9", Dock = DockStyle.Right, Width = 44 };
            this.btnQueryType = new Bntex { Name = "btnQueryType", Dock = DockStyle.Fill, Text = "模" };
            this.panel9.Controls.Add(this.btnQueryType);
            this.panel8 = new Panel { Name = "panel8", Dock = DockStyle.Right, Width = 40 };
            this.picSechDel = new PictureBox { Name = "picSechDel", Dock = DockStyle.Fill, Cursor = Cursors.Hand };
            this.panel8.Controls.Add(this.picSechDel);
            this.panel6 = new Panel { Name = "panel6", Dock = DockStyle.Fill };
            this.txtBarcode = new TextBoxEx(this.components) { Name = "txtBarcode", Dock = DockStyle.Fill, Font = new Font("微软雅黑", 15F) };
            this.panel6.Controls.Add(this.txtBarcode);
            this.panel7.Controls.AddRange(new Control[] { this.panel6, this.panel8, this.panel9, this.panel5 });

            this.pnlPage = new PanelLine(this.components) { Name = "pnlPage", Dock = DockStyle.Bottom, Height = 34, Visible = false };
            this.btnPageUp = new Bntex { Name = "btnPageUp", Text = "上一页", Dock = DockStyle.Left, Width = 190 };
            this.btnPageNext = new Bntex { Name = "btnPageNext", Text = "下一页", Dock = DockStyle.Right, Width = 190 };
            this.pnlPage.Controls.AddRange(new Control[] { this.btnPageUp, this.btnPageNext });

            this.pnlSaleDetail = new PanelLine(this.components) { Name = "pnlSaleDetail", Dock = DockStyle.Fill, BackColor = Color.White };

            this.panlPayDisplay = new PanelLine(this.components) { Name = "panlPayDisplay", Dock = DockStyle.Bottom, Height = 60, Visible = false };
            this.lblReceivable = new LabelEx { Name = "lblReceivable", Location = new Point(4, 4), Size = new Size(190, 24) };
            this.lblAccepted = new LabelEx { Name = "lblAccepted", Location = new Point(200, 4), Size = new Size(190, 24) };
            this.lblGiveChange = new LabelEx { Name = "lblGiveChange", Location = new Point(4, 32), Size = new Size(190, 24) };
            this.panlPayDisplay.Controls.AddRange(new Control[] { this.lblReceivable, this.lblAccepted, this.lblGiveChange });

            this.pnlLeftCtrl.Controls.Add(this.pnlSaleDetail);
            this.pnlLeftCtrl.Controls.Add(this.panlPayDisplay);
            this.pnlLeftCtrl.Controls.Add(this.pnlPage);
            this.pnlLeftCtrl.Controls.Add(this.panel7);
            this.pnlLeftCtrl.Controls.Add(this.ucpnlWegiht);
            this.pnlLeftCtrl.Controls.Add(this.pnlTatol);
            this.pnlLeftCtrl.Controls.Add(this.pnlSaleInfo);
            this.pnlLeftCtrl.Controls.Add(this.pnlSheetno);
            #endregion

            #region 功能按钮
            this.pnlTool = new Panel { Name = "pnlTool", Dock = DockStyle.Left, Width = 90 };
            this.btnAdd = new Bntex { Name = "btnAdd", Text = "+" };
            this.btnSub = new Bntex { Name = "btnSub", Text = "-" };
            this.bntQty = new Bntex { Name = "bntQty", Text = "数量" };
            this.btnDel = new Bntex { Name = "btnDel", Text = "删除" };
            this.btnDiscount = new Bntex { Name = "btnDiscount", Text = "折扣" };
            this.btnChange = new Bntex { Name = "btnChange", Text = "改价" };
            this.btnSaveSale = new Bntex { Name = "btnSaveSale", Text = "挂单" };
            this.btnVip = new Bntex { Name = "btnVip", Text = "会员" };
            this.btnGive = new Bntex { Name = "btnGive", Text = "赠送" };
            this.btnReSale = new Bntex { Name = "btnReSale", Text = "礼券" };
            this.btnMore = new Bntex { Name = "btnMore", Text = "更多" };
            this.btnPYM = new Bntex { Name = "btnPYM", Text = "拼音码" };
            Bntex[] tools = { this.btnAdd, this.btnSub, this.bntQty, this.btnDel, this.btnDiscount, this.btnChange, this.btnSaveSale, this.btnVip, this.btnGive, this.btnReSale, this.btnMore, this.btnPYM };
            for (int i = 0; i < tools.Length; i++)
            {
                tools[i].Location = new Point(2, 2 + i * 46);
                tools[i].Size = new Size(86, 44);
                this.pnlTool.Controls.Add(tools[i]);
            }
            this.picIsPrint = new PictureBox { Name = "picIsPrint", Location = new Point(4, 2 + tools.Length * 46), Size = new Size(36, 30), BackgroundImageLayout = ImageLayout.Zoom, Cursor = Cursors.Hand };
            this.picReMark = new PictureBox { Name = "picReMark", Location = new Point(48, 2 + tools.Length * 46), Size = new Size(36, 30), Cursor = Cursors.Hand };
            this.bntPay = new Bntex { Name = "bntPay", Text = "结算", Dock = DockStyle.Bottom, Height = 58 };
            this.pnlTool.Controls.AddRange(new Control[] { this.picIsPrint, this.picReMark, this.bntPay });
            #endregion

            #region 右侧：商品大类、子类、商品、AI识别、拼音码
            this.panel1 = new Panel { Name = "panel1", Dock = DockStyle.Fill };

            this.panelLine4 = new PanelLine(this.components) { Name = "panelLine4", Dock = DockStyle.Top, Height = 64 };
            this.panelLine6 = new PanelLine(this.components) { Name = "panelLine6", Dock = DockStyle.Right, Width = 84 };
            this.btnClsPre = new Bntex { Name = "btnClsPre", Text = "<", Tag = "pre", Dock = DockStyle.Left, Width = 40 };
            this.btnClsNext = new Bntex { Name = "btnClsNext", Text = ">", Tag = "next", Dock = DockStyle.Right, Width = 40 };
            this.panelLine6.Controls.AddRange(new Control[] { this.btnClsPre, this.btnClsNext });
            this.penItemCls = new PanelLine(this.components) { Name = "penItemCls", Dock = DockStyle.Fill };
            this.panelLine4.Controls.Add(this.penItemCls);
            this.panelLine4.Controls.Add(this.panelLine6);

            this.pnlLeftSubMeun = new PanelLine(this.components) { Name = "pnlLeftSubMeun", Dock = DockStyle.Left, Width = 100, Visible = false };
            this.btnSubItemUpPage = new Bntex { Name = "btnSubItemUpPage", Text = "上页", Tag = "pre", Dock = DockStyle.Top, Height = 36 };
            this.btnSubItemNextPage = new Bntex { Name = "btnSubItemNextPage", Text = "下页", Tag = "next", Dock = DockStyle.Bottom, Height = 36 };
            this.pnlSubItemType = new PanelLine(this.components) { Name = "pnlSubItemType", Dock = DockStyle.Fill };
            this.pnlLeftSubMeun.Controls.AddRange(new Control[] { this.pnlSubItemType, this.btnSubItemUpPage, this.btnSubItemNextPage });

            this.pnlItemDetail = new PanelLine(this.components) { Name = "pnlItemDetail", Dock = DockStyle.Fill };

            this.panelAI = new Panel { Name = "panelAI", Dock = DockStyle.Fill, Visible = false };
            this.lblAIState = new Label { Name = "lblAIState", Dock = DockStyle.Top, Height = 24 };
            this.pnlKeyBorad = new Panel { Name = "pnlKeyBorad", Dock = DockStyle.Bottom, Height = 240, Visible = false };
            this.keyBoardCommonNew1 = new KeyBoardCommonNew { Name = "keyBoardCommonNew1", Dock = DockStyle.Fill, Visible = false };
            this.pnlKeyBorad.Controls.Add(this.keyBoardCommonNew1);
            this.pnlAIItemDetail = new Panel { Name = "pnlAIItemDetail", Dock = DockStyle.Fill, Visible = false };
            this.panelAI.Controls.AddRange(new Control[] { this.pnlAIItemDetail, this.pnlKeyBorad, this.lblAIState });

            this.pnlPYM = new PanelLine(this.components) { Name = "pnlPYM", Dock = DockStyle.Bottom, Height = 285, Visible = false };
            this.keyboardPYM1 = new KeyboardPYMNew { Name = "keyboardPYM1", Dock = DockStyle.Fill };
            this.pnlPYM.Controls.Add(this.keyboardPYM1);

            this.pnlOrder = new PanelLine(this.components) { Name = "pnlOrder", Dock = DockStyle.Bottom, Height = 24, Visible = false };
            this.lblOrder = new LabelEx { Name = "lblOrder", Dock = DockStyle.Fill };
            this.pnlOrder.Controls.Add(this.lblOrder);

            this.pnlMsg = new Panel { Name = "pnlMsg", Dock = DockStyle.Bottom, Height = 0 };
            this.panel4 = new Panel { Name = "panel4", Dock = DockStyle.Bottom, Height = 0 };
            this.panelLine5 = new PanelLine(this.components) { Name = "panelLine5", Dock = DockStyle.Bottom, Height = 0 };
            this.panelLine7 = new PanelLine(this.components) { Name = "panelLine7", Dock = DockStyle.Bottom, Height = 0 };
            this.panelLine9 = new PanelLine(this.components) { Name = "panelLine9", Dock = DockStyle.Bottom, Height = 0 };

            this.panel1.Controls.Add(this.pnlItemDetail);
            this.panel1.Controls.Add(this.panelAI);
            this.panel1.Controls.Add(this.pnlLeftSubMeun);
            this.panel1.Controls.Add(this.panelLine4);
            this.panel1.Controls.Add(this.pnlPYM);
            this.panel1.Controls.Add(this.pnlOrder);
            this.panel1.Controls.Add(this.pnlMsg);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panelLine5);
            this.panel1.Controls.Add(this.panelLine7);
            this.panel1.Controls.Add(this.panelLine9);
            #endregion

            this.pnlContent.Controls.Add(this.panel1);
            this.pnlContent.Controls.Add(this.pnlTool);
            this.pnlContent.Controls.Add(this.pnlLeftCtrl);

            #region 事件
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnSub.Click += new System.EventHandler(this.btnSub_Click);
            this.bntQty.Click += new System.EventHandler(this.bntQty_Click);
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            this.btnDiscount.Click += new System.EventHandler(this.btnDiscount_Click);
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            this.btnSaveSale.Click += new System.EventHandler(this.btnSaveSale_Click);
            this.btnVip.Click += new System.EventHandler(this.btnVip_Click);
            this.btnGive.Click += new System.EventHandler(this.btnGive_Click);
            this.btnReSale.Click += new System.EventHandler(this.btnToken_Click);
            this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
            this.btnPYM.Click += new System.EventHandler(this.btnPYM_Click);
            this.bntPay.Click += new System.EventHandler(this.bntPay_Click);
            this.picIsPrint.Click += new System.EventHandler(this.picIsPrint_Click);
            this.picChangeWin.Click += new System.EventHandler(this.picChangeWin_Click);
            this.bntConNet.Click += new System.EventHandler(this.bntConNet_Click);
            this.btnQueryType.Click += new System.EventHandler(this.btnQueryType_Click);
            this.picSechItem.Click += new System.EventHandler(this.picSechItem_Click);
            this.picSechDel.Click += new System.EventHandler(this.picSechDel_Click);
            this.picSechDel.DoubleClick += new System.EventHandler(this.picSechDel_DoubleClick);
            this.txtBarcode.KeyDown += new KeyEventHandler(this.txtBarcode_KeyDown);
            this.txtBarcode.KeyPress += new KeyPressEventHandler(this.txtBarcode_KeyPress);
            this.btnPageUp.Click += new System.EventHandler(this.btnPageUp_Click);
            this.btnPageUp.MouseDown += new MouseEventHandler(this.btnPageUp_MouseDown);
            this.btnPageUp.MouseUp += new MouseEventHandler(this.btnPageUp_MouseUp);
            this.btnPageNext.Click += new System.EventHandler(this.btnPageNext_Click);
            this.btnPageNext.MouseDown += new MouseEventHandler(this.btnPageNext_MouseDown);
            this.btnPageNext.MouseUp += new MouseEventHandler(this.btnPageNext_MouseUp);
            this.btnClsPre.Click += new System.EventHandler(this.btnClsPre_Click);
            this.btnClsNext.Click += new System.EventHandler(this.btnClsNext_Click);
            this.btnSubItemUpPage.Click += new System.EventHandler(this.btnSubItemUpPage_Click);
            this.btnSubItemNextPage.Click += new System.EventHandler(this.btnSubItemUpPage_Click);
            this.tmrChkLock.Tick += new System.EventHandler(this.tmrChkLock_Tick);
            this.tmrPageNextUp.Tick += new System.EventHandler(this.tmrPageNextUp_Tick);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.FormClosing += new FormClosingEventHandler(this.FrmMain_FormClosing);
            this.KeyDown += new KeyEventHandler(this.FrmMain_KeyDown);
            #endregion

            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1024, 768);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pnlTitle);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "收银";
            this.WindowState = FormWindowState.Maximized;
        }
    }
}
