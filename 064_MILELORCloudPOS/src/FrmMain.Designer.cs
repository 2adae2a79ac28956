// Layout of the sale screen FrmMain (no designer file in the first commit): the controls its code
// declares (FrmMain.cs), laid out plainly, with the event handlers its code defines wired to them.
namespace MILELOR.Cloud.POS
{
    partial class FrmMain
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblSheetNo = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.pnlMsg = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnMore = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnVip = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSaveSale = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnChange = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDiscount = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntQty = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSub = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnAdd = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label12 = new System.Windows.Forms.Label();
            this.lblSoftId = new System.Windows.Forms.Label();
            this.pnlTool = new System.Windows.Forms.Panel();
            this.bntPay = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblUpdata = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblNet = new System.Windows.Forms.Label();
            this.lblNetTitle = new System.Windows.Forms.Label();
            this.tmrNow = new System.Windows.Forms.Timer(this.components);
            this.picSechItem = new System.Windows.Forms.PictureBox();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.penItemCls = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.penTwoItemCls = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.penTwoCls = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.tmrChkLock = new System.Windows.Forms.Timer(this.components);
            this.picSechDel = new System.Windows.Forms.PictureBox();
            this.pnlPage = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnPageNext = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnPageUp = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlLeftSubMeun = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.tmrPageNextUp = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlItemDetail = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnSubItemNextPage = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlSubItemType = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnSubItemUpPage = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine6 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnClsPre = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnClsNext = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnTwoClsPre = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnTwoClsNext = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.picLog = new System.Windows.Forms.PictureBox();
            this.lblSoftName = new System.Windows.Forms.Label();
            this.pnlSaleDetail = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblJh = new System.Windows.Forms.ToolStripStatusLabel();
            this.picChangeWin = new System.Windows.Forms.PictureBox();
            this.panelLine7 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblDueDate = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslInc = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtBarcode = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.lblVer = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.bntConNet = new System.Windows.Forms.Button();
            this.picReMark = new System.Windows.Forms.PictureBox();
            this.tslTel = new System.Windows.Forms.ToolStripStatusLabel();
            this.picHelp = new System.Windows.Forms.PictureBox();
            this.tmrGetShopOrder = new System.Windows.Forms.Timer(this.components);
            this.btnQueryType = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.tipMsg = new System.Windows.Forms.ToolTip(this.components);
            this.lblOpenMgr = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnGive = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.picIsPrint = new System.Windows.Forms.PictureBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panel12 = new System.Windows.Forms.Panel();
            this.pnlTotalQty = new System.Windows.Forms.Panel();
            this.lblTotalQty = new System.Windows.Forms.Label();
            this.btnToken = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.uTotalAmt = new MILELOR.Cloud.POS.ControlEx.UserAmt();
            this.tmrKeybd = new System.Windows.Forms.Timer(this.components);
            this.lblCount = new System.Windows.Forms.Label();
            this.tmrAutoDownload = new System.Windows.Forms.Timer(this.components);
            this.pnlOrder = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblOrder = new System.Windows.Forms.Label();
            this.panlPayDisplay = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblGiveChange = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.lblAccepted = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.lblReceivable = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.tmrGetXCXOrder = new System.Windows.Forms.Timer(this.components);
            this.pnlJS = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTotalJS = new System.Windows.Forms.Label();
            this.ucpnlWegiht = new MILELOR.Cloud.POS.Pub.ucWegihtNew();
            this.panelAI = new System.Windows.Forms.Panel();
            this.AIKeyBoard = new MILELOR.Cloud.POS.ControlEx.AIKeyBoard();
            this.pnlAIItemDetail = new System.Windows.Forms.Panel();
            this.lblAIState = new System.Windows.Forms.Label();
            this.btnPYM = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnZoreCodeItem = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlPYM = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.keyboardPYM1 = new MILELOR.Cloud.POS.ControlEx.KeyboardPYMNew();
            this.pnlinfo2 = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblSaleMantitle = new System.Windows.Forms.Label();
            this.lblvipMoeny = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblVipName = new System.Windows.Forms.Label();
            this.lblVipNameTitle = new System.Windows.Forms.Label();
            this.lblSaleMan = new System.Windows.Forms.Label();
            this.pnlinfo1 = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblvipIntegral = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblVipNo = new System.Windows.Forms.Label();
            this.lblOperIdtitle = new System.Windows.Forms.Label();
            this.lblVipNotitle = new System.Windows.Forms.Label();
            this.lblOperId = new System.Windows.Forms.Label();
            this.panelLine8 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine9 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblMianSheetno = new System.Windows.Forms.Label();
            this.lblOper = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ntfMenu = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuMax = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnAbout = new System.Windows.Forms.PictureBox();
            this.pnlTitle.SuspendLayout();
            this.pnlOrder.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlinfo1.SuspendLayout();
            this.pnlinfo2.SuspendLayout();
            this.panelLine8.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnlJS.SuspendLayout();
            this.panel12.SuspendLayout();
            this.pnlTotalQty.SuspendLayout();
            this.panlPayDisplay.SuspendLayout();
            this.panelLine2.SuspendLayout();
            this.pnlPage.SuspendLayout();
            this.pnlTool.SuspendLayout();
            this.panelLine3.SuspendLayout();
            this.panelLine1.SuspendLayout();
            this.penTwoCls.SuspendLayout();
            this.panelLine6.SuspendLayout();
            this.panelLine4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelAI.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlTitle
            //
            this.pnlTitle.Controls.Add(this.pnlMsg);
            this.pnlTitle.Controls.Add(this.panel14);
            this.pnlTitle.Controls.Add(this.panel13);
            this.pnlTitle.Controls.Add(this.panel11);
            this.pnlTitle.Controls.Add(this.panel10);
            this.pnlTitle.Controls.Add(this.lblTime);
            this.pnlTitle.Controls.Add(this.picIsPrint);
            this.pnlTitle.Controls.Add(this.picReMark);
            this.pnlTitle.Controls.Add(this.picHelp);
            this.pnlTitle.Controls.Add(this.btnAbout);
            this.pnlTitle.Controls.Add(this.picChangeWin);
            this.pnlTitle.Controls.Add(this.lblCount);
            this.pnlTitle.Controls.Add(this.pnlOrder);
            this.pnlTitle.Controls.Add(this.lblVer);
            this.pnlTitle.Controls.Add(this.lblUpdata);
            this.pnlTitle.Controls.Add(this.label17);
            this.pnlTitle.Controls.Add(this.bntConNet);
            this.pnlTitle.Controls.Add(this.lblNet);
            this.pnlTitle.Controls.Add(this.lblNetTitle);
            this.pnlTitle.Controls.Add(this.lblSoftId);
            this.pnlTitle.Controls.Add(this.label12);
            this.pnlTitle.Controls.Add(this.lblOper);
            this.pnlTitle.Controls.Add(this.label4);
            this.pnlTitle.Controls.Add(this.lblSoftName);
            this.pnlTitle.Controls.Add(this.picLog);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(1024, 48);
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
            this.pnlTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseMove);
            this.pnlTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseUp);
            //
            // statusStrip1
            //
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblJh,
            this.lblDueDate,
            this.tslInc,
            this.lblMsg,
            this.tslTel,
            this.lblOpenMgr});
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusStrip1.Name = "statusStrip1";
            //
            // panel3
            //
            this.panel3.Controls.Add(this.panelLine2);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.panelLine8);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Controls.Add(this.panel7);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(480, 672);
            //
            // pnlTool
            //
            this.pnlTool.Controls.Add(this.bntPay);
            this.pnlTool.Controls.Add(this.btnMore);
            this.pnlTool.Controls.Add(this.btnVip);
            this.pnlTool.Controls.Add(this.btnSaveSale);
            this.pnlTool.Controls.Add(this.btnToken);
            this.pnlTool.Controls.Add(this.btnGive);
            this.pnlTool.Controls.Add(this.btnChange);
            this.pnlTool.Controls.Add(this.btnDiscount);
            this.pnlTool.Controls.Add(this.btnDel);
            this.pnlTool.Controls.Add(this.bntQty);
            this.pnlTool.Controls.Add(this.btnSub);
            this.pnlTool.Controls.Add(this.btnAdd);
            this.pnlTool.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTool.Name = "pnlTool";
            this.pnlTool.Size = new System.Drawing.Size(104, 672);
            //
            // panelLine3
            //
            this.panelLine3.Controls.Add(this.panel1);
            this.panelLine3.Controls.Add(this.pnlLeftSubMeun);
            this.panelLine3.Controls.Add(this.panelLine4);
            this.panelLine3.Controls.Add(this.panelLine4);
            this.panelLine3.Controls.Add(this.panelLine5);
            this.panelLine3.Controls.Add(this.ucpnlWegiht);
            this.panelLine3.Controls.Add(this.panelLine6);
            this.panelLine3.Controls.Add(this.penTwoCls);
            this.panelLine3.Controls.Add(this.panelLine1);
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine3.Name = "panelLine3";
            //
            // picLog
            //
            this.picLog.Dock = System.Windows.Forms.DockStyle.Left;
            this.picLog.Name = "picLog";
            this.picLog.Size = new System.Drawing.Size(48, 48);
            this.picLog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            //
            // lblSoftName
            //
            this.lblSoftName.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSoftName.Name = "lblSoftName";
            this.lblSoftName.Size = new System.Drawing.Size(150, 48);
            this.lblSoftName.Text = "";
            this.lblSoftName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label4
            //
            this.label4.Dock = System.Windows.Forms.DockStyle.Left;
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 48);
            this.label4.Text = "收银员:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblOper
            //
            this.lblOper.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblOper.Name = "lblOper";
            this.lblOper.Size = new System.Drawing.Size(60, 48);
            this.lblOper.Text = "";
            this.lblOper.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label12
            //
            this.label12.Dock = System.Windows.Forms.DockStyle.Left;
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(44, 48);
            this.label12.Text = "机号:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblSoftId
            //
            this.lblSoftId.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSoftId.Name = "lblSoftId";
            this.lblSoftId.Size = new System.Drawing.Size(50, 48);
            this.lblSoftId.Text = "";
            this.lblSoftId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblNetTitle
            //
            this.lblNetTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNetTitle.Name = "lblNetTitle";
            this.lblNetTitle.Size = new System.Drawing.Size(44, 48);
            this.lblNetTitle.Text = "网络:";
            this.lblNetTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblNet
            //
            this.lblNet.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNet.Name = "lblNet";
            this.lblNet.Size = new System.Drawing.Size(50, 48);
            this.lblNet.Text = "";
            this.lblNet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNet.Click += new System.EventHandler(this.lblNet_Click);
            //
            // bntConNet
            //
            this.bntConNet.Dock = System.Windows.Forms.DockStyle.Left;
            this.bntConNet.Name = "bntConNet";
            this.bntConNet.Size = new System.Drawing.Size(50, 48);
            this.bntConNet.Text = "联网";
            this.bntConNet.Click += new System.EventHandler(this.bntConNet_Click);
            //
            // label17
            //
            this.label17.Dock = System.Windows.Forms.DockStyle.Left;
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(44, 48);
            this.label17.Text = "上传:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblUpdata
            //
            this.lblUpdata.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblUpdata.Name = "lblUpdata";
            this.lblUpdata.Size = new System.Drawing.Size(40, 48);
            this.lblUpdata.Text = "";
            this.lblUpdata.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblUpdata.Click += new System.EventHandler(this.lblUpdata_Click);
            //
            // lblVer
            //
            this.lblVer.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(70, 48);
            this.lblVer.Text = "";
            this.lblVer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // pnlOrder
            //
            this.pnlOrder.Controls.Add(this.lblOrder);
            this.pnlOrder.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlOrder.Name = "pnlOrder";
            this.pnlOrder.Size = new System.Drawing.Size(90, 48);
            //
            // lblCount
            //
            this.lblCount.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(30, 48);
            this.lblCount.Text = "";
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // picChangeWin
            //
            this.picChangeWin.Dock = System.Windows.Forms.DockStyle.Right;
            this.picChangeWin.Name = "picChangeWin";
            this.picChangeWin.Size = new System.Drawing.Size(40, 48);
            this.picChangeWin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picChangeWin.Click += new System.EventHandler(this.picChangeWin_Click);
            //
            // btnAbout
            //
            this.btnAbout.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(40, 48);
            this.btnAbout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            //
            // picHelp
            //
            this.picHelp.Dock = System.Windows.Forms.DockStyle.Right;
            this.picHelp.Name = "picHelp";
            this.picHelp.Size = new System.Drawing.Size(40, 48);
            this.picHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picHelp.Click += new System.EventHandler(this.picHelp_Click);
            //
            // picReMark
            //
            this.picReMark.Dock = System.Windows.Forms.DockStyle.Right;
            this.picReMark.Name = "picReMark";
            this.picReMark.Size = new System.Drawing.Size(40, 48);
            this.picReMark.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picReMark.Click += new System.EventHandler(this.picReMark_Click);
            //
            // picIsPrint
            //
            this.picIsPrint.Dock = System.Windows.Forms.DockStyle.Right;
            this.picIsPrint.Name = "picIsPrint";
            this.picIsPrint.Size = new System.Drawing.Size(40, 48);
            this.picIsPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picIsPrint.Click += new System.EventHandler(this.picIsPrint_Click);
            //
            // lblTime
            //
            this.lblTime.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(150, 48);
            this.lblTime.Text = "";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblOrder
            //
            this.lblOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Text = "";
            this.lblOrder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // panel7
            //
            this.panel7.Controls.Add(this.panel6);
            this.panel7.Controls.Add(this.panel8);
            this.panel7.Controls.Add(this.panel9);
            this.panel7.Controls.Add(this.panel5);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(480, 44);
            //
            // panel2
            //
            this.panel2.Controls.Add(this.pnlinfo2);
            this.panel2.Controls.Add(this.pnlinfo1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(480, 56);
            //
            // panelLine8
            //
            this.panelLine8.Controls.Add(this.lblMianSheetno);
            this.panelLine8.Controls.Add(this.lblSheetNo);
            this.panelLine8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine8.Name = "panelLine8";
            this.panelLine8.Size = new System.Drawing.Size(480, 26);
            //
            // panel4
            //
            this.panel4.Controls.Add(this.panlPayDisplay);
            this.panel4.Controls.Add(this.uTotalAmt);
            this.panel4.Controls.Add(this.panel12);
            this.panel4.Controls.Add(this.pnlJS);
            this.panel4.Controls.Add(this.panelLine9);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(480, 96);
            //
            // panelLine2
            //
            this.panelLine2.Controls.Add(this.pnlSaleDetail);
            this.panelLine2.Controls.Add(this.pnlPage);
            this.panelLine2.Controls.Add(this.panelLine7);
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine2.Name = "panelLine2";
            //
            // panel5
            //
            this.panel5.Controls.Add(this.btnQueryType);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(80, 44);
            //
            // panel9
            //
            this.panel9.Controls.Add(this.picSechDel);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(40, 44);
            //
            // panel8
            //
            this.panel8.Controls.Add(this.picSechItem);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(40, 44);
            //
            // panel6
            //
            this.panel6.Controls.Add(this.txtBarcode);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Name = "panel6";
            //
            // btnQueryType
            //
            this.btnQueryType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnQueryType.Name = "btnQueryType";
            this.btnQueryType.Text = "条码";
            this.btnQueryType.Click += new System.EventHandler(this.btnQueryType_Click);
            //
            // picSechDel
            //
            this.picSechDel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picSechDel.Name = "picSechDel";
            this.picSechDel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picSechDel.Click += new System.EventHandler(this.picSechDel_Click);
            this.picSechDel.DoubleClick += new System.EventHandler(this.picSechDel_DoubleClick);
            //
            // picSechItem
            //
            this.picSechItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picSechItem.Name = "picSechItem";
            this.picSechItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picSechItem.Click += new System.EventHandler(this.picSechItem_Click);
            //
            // txtBarcode
            //
            this.txtBarcode.Location = new System.Drawing.Point(2, 6);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(316, 30);
            this.txtBarcode.Font = new System.Drawing.Font("宋体", 14F);
            this.txtBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarcode_KeyDown);
            this.txtBarcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBarcode_KeyPress);
            this.txtBarcode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBarcode_KeyUp);
            //
            // pnlinfo1
            //
            this.pnlinfo1.Controls.Add(this.lblvipIntegral);
            this.pnlinfo1.Controls.Add(this.label3);
            this.pnlinfo1.Controls.Add(this.lblVipNo);
            this.pnlinfo1.Controls.Add(this.lblVipNotitle);
            this.pnlinfo1.Controls.Add(this.lblOperId);
            this.pnlinfo1.Controls.Add(this.lblOperIdtitle);
            this.pnlinfo1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlinfo1.Name = "pnlinfo1";
            this.pnlinfo1.Size = new System.Drawing.Size(240, 56);
            //
            // pnlinfo2
            //
            this.pnlinfo2.Controls.Add(this.lblvipMoeny);
            this.pnlinfo2.Controls.Add(this.label7);
            this.pnlinfo2.Controls.Add(this.lblVipName);
            this.pnlinfo2.Controls.Add(this.lblVipNameTitle);
            this.pnlinfo2.Controls.Add(this.lblSaleMan);
            this.pnlinfo2.Controls.Add(this.lblSaleMantitle);
            this.pnlinfo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlinfo2.Name = "pnlinfo2";
            //
            // lblOperIdtitle
            //
            this.lblOperIdtitle.Location = new System.Drawing.Point(2, 4);
            this.lblOperIdtitle.Name = "lblOperIdtitle";
            this.lblOperIdtitle.Size = new System.Drawing.Size(64, 22);
            this.lblOperIdtitle.Text = "工号:";
            this.lblOperIdtitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblOperId
            //
            this.lblOperId.Location = new System.Drawing.Point(66, 4);
            this.lblOperId.Name = "lblOperId";
            this.lblOperId.Size = new System.Drawing.Size(80, 22);
            this.lblOperId.Text = "";
            this.lblOperId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblVipNotitle
            //
            this.lblVipNotitle.Location = new System.Drawing.Point(2, 30);
            this.lblVipNotitle.Name = "lblVipNotitle";
            this.lblVipNotitle.Size = new System.Drawing.Size(64, 22);
            this.lblVipNotitle.Text = "会员:";
            this.lblVipNotitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblVipNo
            //
            this.lblVipNo.Location = new System.Drawing.Point(66, 30);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(80, 22);
            this.lblVipNo.Text = "";
            this.lblVipNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(148, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 22);
            this.label3.Text = "积分:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblvipIntegral
            //
            this.lblvipIntegral.Location = new System.Drawing.Point(192, 30);
            this.lblvipIntegral.Name = "lblvipIntegral";
            this.lblvipIntegral.Size = new System.Drawing.Size(48, 22);
            this.lblvipIntegral.Text = "";
            this.lblvipIntegral.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblSaleMantitle
            //
            this.lblSaleMantitle.Location = new System.Drawing.Point(2, 4);
            this.lblSaleMantitle.Name = "lblSaleMantitle";
            this.lblSaleMantitle.Size = new System.Drawing.Size(64, 22);
            this.lblSaleMantitle.Text = "营业员:";
            this.lblSaleMantitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblSaleMan
            //
            this.lblSaleMan.Location = new System.Drawing.Point(66, 4);
            this.lblSaleMan.Name = "lblSaleMan";
            this.lblSaleMan.Size = new System.Drawing.Size(80, 22);
            this.lblSaleMan.Text = "";
            this.lblSaleMan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblVipNameTitle
            //
            this.lblVipNameTitle.Location = new System.Drawing.Point(2, 30);
            this.lblVipNameTitle.Name = "lblVipNameTitle";
            this.lblVipNameTitle.Size = new System.Drawing.Size(64, 22);
            this.lblVipNameTitle.Text = "姓名:";
            this.lblVipNameTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblVipName
            //
            this.lblVipName.Location = new System.Drawing.Point(66, 30);
            this.lblVipName.Name = "lblVipName";
            this.lblVipName.Size = new System.Drawing.Size(80, 22);
            this.lblVipName.Text = "";
            this.lblVipName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label7
            //
            this.label7.Location = new System.Drawing.Point(148, 30);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(44, 22);
            this.label7.Text = "余额:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblvipMoeny
            //
            this.lblvipMoeny.Location = new System.Drawing.Point(192, 30);
            this.lblvipMoeny.Name = "lblvipMoeny";
            this.lblvipMoeny.Size = new System.Drawing.Size(48, 22);
            this.lblvipMoeny.Text = "";
            this.lblvipMoeny.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblSheetNo
            //
            this.lblSheetNo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSheetNo.Name = "lblSheetNo";
            this.lblSheetNo.Size = new System.Drawing.Size(70, 26);
            this.lblSheetNo.Text = "单号:";
            this.lblSheetNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblMianSheetno
            //
            this.lblMianSheetno.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMianSheetno.Name = "lblMianSheetno";
            this.lblMianSheetno.Text = "";
            this.lblMianSheetno.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // panelLine9
            //
            this.panelLine9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine9.Name = "panelLine9";
            this.panelLine9.Size = new System.Drawing.Size(480, 2);
            //
            // pnlJS
            //
            this.pnlJS.Controls.Add(this.lblTotalJS);
            this.pnlJS.Controls.Add(this.label1);
            this.pnlJS.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlJS.Name = "pnlJS";
            this.pnlJS.Size = new System.Drawing.Size(110, 94);
            //
            // panel12
            //
            this.panel12.Controls.Add(this.pnlTotalQty);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(130, 94);
            //
            // uTotalAmt
            //
            this.uTotalAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uTotalAmt.Name = "uTotalAmt";
            //
            // panlPayDisplay
            //
            this.panlPayDisplay.Controls.Add(this.lblGiveChange);
            this.panlPayDisplay.Controls.Add(this.lblAccepted);
            this.panlPayDisplay.Controls.Add(this.lblReceivable);
            this.panlPayDisplay.Location = new System.Drawing.Point(0, 2);
            this.panlPayDisplay.Name = "panlPayDisplay";
            this.panlPayDisplay.Size = new System.Drawing.Size(480, 94);
            this.panlPayDisplay.Visible = false;
            //
            // label1
            //
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 30);
            this.label1.Text = "件数";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblTotalJS
            //
            this.lblTotalJS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotalJS.Name = "lblTotalJS";
            this.lblTotalJS.Text = "0";
            this.lblTotalJS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // pnlTotalQty
            //
            this.pnlTotalQty.Controls.Add(this.lblTotalQty);
            this.pnlTotalQty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTotalQty.Name = "pnlTotalQty";
            //
            // lblTotalQty
            //
            this.lblTotalQty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotalQty.Name = "lblTotalQty";
            this.lblTotalQty.Text = "0";
            this.lblTotalQty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblReceivable
            //
            this.lblReceivable.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblReceivable.Name = "lblReceivable";
            this.lblReceivable.Size = new System.Drawing.Size(480, 31);
            this.lblReceivable.Text = "";
            //
            // lblAccepted
            //
            this.lblAccepted.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAccepted.Name = "lblAccepted";
            this.lblAccepted.Size = new System.Drawing.Size(480, 31);
            this.lblAccepted.Text = "";
            //
            // lblGiveChange
            //
            this.lblGiveChange.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGiveChange.Name = "lblGiveChange";
            this.lblGiveChange.Size = new System.Drawing.Size(480, 31);
            this.lblGiveChange.Text = "";
            //
            // panelLine7
            //
            this.panelLine7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine7.Name = "panelLine7";
            this.panelLine7.Size = new System.Drawing.Size(480, 4);
            //
            // pnlPage
            //
            this.pnlPage.Controls.Add(this.btnPageNext);
            this.pnlPage.Controls.Add(this.btnPageUp);
            this.pnlPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPage.Name = "pnlPage";
            this.pnlPage.Size = new System.Drawing.Size(480, 44);
            this.pnlPage.Visible = false;
            //
            // pnlSaleDetail
            //
            this.pnlSaleDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSaleDetail.Name = "pnlSaleDetail";
            this.pnlSaleDetail.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSaleDetail_Paint);
            //
            // btnPageUp
            //
            this.btnPageUp.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.Size = new System.Drawing.Size(120, 44);
            this.btnPageUp.Text = "上一页";
            this.btnPageUp.Click += new System.EventHandler(this.btnPageUp_Click);
            this.btnPageUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPageUp_MouseDown);
            this.btnPageUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPageUp_MouseUp);
            //
            // btnPageNext
            //
            this.btnPageNext.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnPageNext.Name = "btnPageNext";
            this.btnPageNext.Size = new System.Drawing.Size(120, 44);
            this.btnPageNext.Text = "下一页";
            this.btnPageNext.Click += new System.EventHandler(this.btnPageNext_Click);
            this.btnPageNext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPageNext_MouseDown);
            this.btnPageNext.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPageNext_MouseUp);
            //
            // btnAdd
            //
            this.btnAdd.Location = new System.Drawing.Point(2, 4);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(98, 46);
            this.btnAdd.Text = "+";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            //
            // btnSub
            //
            this.btnSub.Location = new System.Drawing.Point(2, 54);
            this.btnSub.Name = "btnSub";
            this.btnSub.Size = new System.Drawing.Size(98, 46);
            this.btnSub.Text = "-";
            this.btnSub.Click += new System.EventHandler(this.btnSub_Click);
            //
            // bntQty
            //
            this.bntQty.Location = new System.Drawing.Point(2, 104);
            this.bntQty.Name = "bntQty";
            this.bntQty.Size = new System.Drawing.Size(98, 46);
            this.bntQty.Text = "数量";
            this.bntQty.Click += new System.EventHandler(this.bntQty_Click);
            //
            // btnDel
            //
            this.btnDel.Location = new System.Drawing.Point(2, 154);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(98, 46);
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            //
            // btnDiscount
            //
            this.btnDiscount.Location = new System.Drawing.Point(2, 204);
            this.btnDiscount.Name = "btnDiscount";
            this.btnDiscount.Size = new System.Drawing.Size(98, 46);
            this.btnDiscount.Text = "折扣";
            this.btnDiscount.Click += new System.EventHandler(this.btnDiscount_Click);
            //
            // btnChange
            //
            this.btnChange.Location = new System.Drawing.Point(2, 254);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(98, 46);
            this.btnChange.Text = "改价";
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            //
            // btnGive
            //
            this.btnGive.Location = new System.Drawing.Point(2, 304);
            this.btnGive.Name = "btnGive";
            this.btnGive.Size = new System.Drawing.Size(98, 46);
            this.btnGive.Text = "赠送";
            this.btnGive.Click += new System.EventHandler(this.btnGive_Click);
            //
            // btnToken
            //
            this.btnToken.Location = new System.Drawing.Point(2, 354);
            this.btnToken.Name = "btnToken";
            this.btnToken.Size = new System.Drawing.Size(98, 46);
            this.btnToken.Text = "礼券";
            this.btnToken.Click += new System.EventHandler(this.btnToken_Click);
            //
            // btnSaveSale
            //
            this.btnSaveSale.Location = new System.Drawing.Point(2, 404);
            this.btnSaveSale.Name = "btnSaveSale";
            this.btnSaveSale.Size = new System.Drawing.Size(98, 46);
            this.btnSaveSale.Text = "挂单";
            this.btnSaveSale.Click += new System.EventHandler(this.btnSaveSale_Click);
            //
            // btnVip
            //
            this.btnVip.Location = new System.Drawing.Point(2, 454);
            this.btnVip.Name = "btnVip";
            this.btnVip.Size = new System.Drawing.Size(98, 46);
            this.btnVip.Text = "会员";
            this.btnVip.Click += new System.EventHandler(this.btnVip_Click);
            //
            // btnMore
            //
            this.btnMore.Location = new System.Drawing.Point(2, 504);
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new System.Drawing.Size(98, 46);
            this.btnMore.Text = "更多";
            this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
            //
            // bntPay
            //
            this.bntPay.Location = new System.Drawing.Point(2, 606);
            this.bntPay.Name = "bntPay";
            this.bntPay.Size = new System.Drawing.Size(98, 60);
            this.bntPay.Text = "结算";
            this.bntPay.Click += new System.EventHandler(this.btnPay_Click);
            //
            // panelLine1
            //
            this.panelLine1.Controls.Add(this.penItemCls);
            this.panelLine1.Controls.Add(this.btnClsNext);
            this.panelLine1.Controls.Add(this.btnClsPre);
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(440, 56);
            //
            // penTwoCls
            //
            this.penTwoCls.Controls.Add(this.penTwoItemCls);
            this.penTwoCls.Controls.Add(this.btnTwoClsNext);
            this.penTwoCls.Controls.Add(this.btnTwoClsPre);
            this.penTwoCls.Dock = System.Windows.Forms.DockStyle.Top;
            this.penTwoCls.Name = "penTwoCls";
            this.penTwoCls.Size = new System.Drawing.Size(440, 50);
            this.penTwoCls.Visible = false;
            //
            // panelLine6
            //
            this.panelLine6.Controls.Add(this.pnlSubItemType);
            this.panelLine6.Controls.Add(this.btnSubItemNextPage);
            this.panelLine6.Controls.Add(this.btnSubItemUpPage);
            this.panelLine6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine6.Name = "panelLine6";
            this.panelLine6.Size = new System.Drawing.Size(440, 50);
            //
            // ucpnlWegiht
            //
            this.ucpnlWegiht.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucpnlWegiht.Name = "ucpnlWegiht";
            this.ucpnlWegiht.Size = new System.Drawing.Size(440, 80);
            this.ucpnlWegiht.Visible = false;
            //
            // panelLine5
            //
            this.panelLine5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(440, 2);
            //
            // panelLine4
            //
            this.panelLine4.Controls.Add(this.lblAIState);
            this.panelLine4.Controls.Add(this.btnZoreCodeItem);
            this.panelLine4.Controls.Add(this.btnPYM);
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(440, 52);
            //
            // panelLine4
            //
            this.panelLine4.Controls.Add(this.lblAIState);
            this.panelLine4.Controls.Add(this.btnZoreCodeItem);
            this.panelLine4.Controls.Add(this.btnPYM);
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(440, 2);
            //
            // pnlLeftSubMeun
            //
            this.pnlLeftSubMeun.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftSubMeun.Name = "pnlLeftSubMeun";
            this.pnlLeftSubMeun.Size = new System.Drawing.Size(0, 500);
            //
            // panel1
            //
            this.panel1.Controls.Add(this.pnlPYM);
            this.panel1.Controls.Add(this.keyboardPYM1);
            this.panel1.Controls.Add(this.pnlItemDetail);
            this.panel1.Controls.Add(this.pnlAIItemDetail);
            this.panel1.Controls.Add(this.panelAI);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            //
            // btnClsPre
            //
            this.btnClsPre.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnClsPre.Name = "btnClsPre";
            this.btnClsPre.Size = new System.Drawing.Size(44, 56);
            this.btnClsPre.Text = "<";
            this.btnClsPre.Click += new System.EventHandler(this.btnClsPre_Click);
            //
            // btnClsNext
            //
            this.btnClsNext.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClsNext.Name = "btnClsNext";
            this.btnClsNext.Size = new System.Drawing.Size(44, 56);
            this.btnClsNext.Text = ">";
            this.btnClsNext.Click += new System.EventHandler(this.btnClsNext_Click);
            //
            // penItemCls
            //
            this.penItemCls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.penItemCls.Name = "penItemCls";
            //
            // btnTwoClsPre
            //
            this.btnTwoClsPre.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnTwoClsPre.Name = "btnTwoClsPre";
            this.btnTwoClsPre.Size = new System.Drawing.Size(44, 50);
            this.btnTwoClsPre.Text = "<";
            this.btnTwoClsPre.Click += new System.EventHandler(this.btnTwoClsPre_Click);
            //
            // btnTwoClsNext
            //
            this.btnTwoClsNext.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnTwoClsNext.Name = "btnTwoClsNext";
            this.btnTwoClsNext.Size = new System.Drawing.Size(44, 50);
            this.btnTwoClsNext.Text = ">";
            this.btnTwoClsNext.Click += new System.EventHandler(this.btnTwoClsNext_Click);
            //
            // penTwoItemCls
            //
            this.penTwoItemCls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.penTwoItemCls.Name = "penTwoItemCls";
            //
            // btnSubItemUpPage
            //
            this.btnSubItemUpPage.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSubItemUpPage.Name = "btnSubItemUpPage";
            this.btnSubItemUpPage.Size = new System.Drawing.Size(44, 50);
            this.btnSubItemUpPage.Text = "<";
            this.btnSubItemUpPage.Click += new System.EventHandler(this.btnSubItemUpPage_Click);
            //
            // btnSubItemNextPage
            //
            this.btnSubItemNextPage.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSubItemNextPage.Name = "btnSubItemNextPage";
            this.btnSubItemNextPage.Size = new System.Drawing.Size(44, 50);
            this.btnSubItemNextPage.Text = ">";
            //
            // pnlSubItemType
            //
            this.pnlSubItemType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSubItemType.Name = "pnlSubItemType";
            //
            // btnPYM
            //
            this.btnPYM.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnPYM.Name = "btnPYM";
            this.btnPYM.Size = new System.Drawing.Size(90, 52);
            this.btnPYM.Text = "拼音";
            this.btnPYM.Click += new System.EventHandler(this.btnPYM_Click);
            //
            // btnZoreCodeItem
            //
            this.btnZoreCodeItem.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnZoreCodeItem.Name = "btnZoreCodeItem";
            this.btnZoreCodeItem.Size = new System.Drawing.Size(90, 52);
            this.btnZoreCodeItem.Text = "无码";
            this.btnZoreCodeItem.Click += new System.EventHandler(this.btnZoreCodeItem_Click);
            //
            // lblAIState
            //
            this.lblAIState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAIState.Name = "lblAIState";
            this.lblAIState.Text = "";
            this.lblAIState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // panelAI
            //
            this.panelAI.Controls.Add(this.AIKeyBoard);
            this.panelAI.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelAI.Name = "panelAI";
            this.panelAI.Size = new System.Drawing.Size(440, 260);
            this.panelAI.Visible = false;
            //
            // pnlAIItemDetail
            //
            this.pnlAIItemDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAIItemDetail.Name = "pnlAIItemDetail";
            this.pnlAIItemDetail.Size = new System.Drawing.Size(440, 260);
            this.pnlAIItemDetail.Visible = false;
            //
            // pnlItemDetail
            //
            this.pnlItemDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemDetail.Name = "pnlItemDetail";
            //
            // keyboardPYM1
            //
            this.keyboardPYM1.Location = new System.Drawing.Point(0, 0);
            this.keyboardPYM1.Name = "keyboardPYM1";
            this.keyboardPYM1.Size = new System.Drawing.Size(440, 260);
            this.keyboardPYM1.Visible = false;
            //
            // pnlPYM
            //
            this.pnlPYM.Location = new System.Drawing.Point(0, 260);
            this.pnlPYM.Name = "pnlPYM";
            this.pnlPYM.Size = new System.Drawing.Size(440, 260);
            this.pnlPYM.Visible = false;
            //
            // AIKeyBoard
            //
            this.AIKeyBoard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AIKeyBoard.Name = "AIKeyBoard";
            //
            // panel10
            //
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(0, 0);
            this.panel10.Visible = false;
            //
            // panel11
            //
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(0, 0);
            this.panel11.Visible = false;
            //
            // panel13
            //
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(0, 0);
            this.panel13.Visible = false;
            //
            // panel14
            //
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(0, 0);
            this.panel14.Visible = false;
            //
            // pnlMsg
            //
            this.pnlMsg.Name = "pnlMsg";
            this.pnlMsg.Size = new System.Drawing.Size(0, 0);
            this.pnlMsg.Visible = false;
            //
            // lblJh
            //
            this.lblJh.Name = "lblJh";
            //
            // lblDueDate
            //
            this.lblDueDate.Name = "lblDueDate";
            this.lblDueDate.Click += new System.EventHandler(this.lblDueDateUrl_Click);
            //
            // tslInc
            //
            this.tslInc.Name = "tslInc";
            //
            // lblMsg
            //
            this.lblMsg.Name = "lblMsg";
            //
            // tslTel
            //
            this.tslTel.Name = "tslTel";
            //
            // lblOpenMgr
            //
            this.lblOpenMgr.Name = "lblOpenMgr";
            this.lblOpenMgr.Text = "开钱箱";
            this.lblOpenMgr.Click += new System.EventHandler(this.lblOpenMgr_Click);
            //
            // tmrNow
            //
            this.tmrNow.Enabled = true;
            this.tmrNow.Interval = 1000;
            this.tmrNow.Tick += new System.EventHandler(this.tmrNow_Tick);
            //
            // tmrChkLock
            //
            this.tmrChkLock.Tick += new System.EventHandler(this.tmrChkLock_Tick);
            //
            // tmrPageNextUp
            //
            this.tmrPageNextUp.Tick += new System.EventHandler(this.tmrPageNextUp_Tick);
            //
            // tmrGetShopOrder
            //
            this.tmrGetShopOrder.Tick += new System.EventHandler(this.tmrGetShopOrder_Tick);
            //
            // tmrKeybd
            //
            this.tmrKeybd.Tick += new System.EventHandler(this.tmrKeybd_Tick);
            //
            // tmrGetXCXOrder
            //
            this.tmrGetXCXOrder.Tick += new System.EventHandler(this.tmrGetXCXOrder_Tick);
            //
            // ntfMenu
            //
            this.ntfMenu.ContextMenuStrip = this.contextMenuMax;
            this.ntfMenu.Click += new System.EventHandler(this.ntfMenu_Click);
            //
            // FrmMain
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.panelLine3);
            this.Controls.Add(this.pnlTool);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pnlTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyDown);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panelAI.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelLine4.ResumeLayout(false);
            this.panelLine6.ResumeLayout(false);
            this.penTwoCls.ResumeLayout(false);
            this.panelLine1.ResumeLayout(false);
            this.panelLine3.ResumeLayout(false);
            this.pnlTool.ResumeLayout(false);
            this.pnlPage.ResumeLayout(false);
            this.panelLine2.ResumeLayout(false);
            this.panlPayDisplay.ResumeLayout(false);
            this.pnlTotalQty.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.pnlJS.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panelLine8.ResumeLayout(false);
            this.pnlinfo2.ResumeLayout(false);
            this.pnlinfo1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.pnlOrder.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
