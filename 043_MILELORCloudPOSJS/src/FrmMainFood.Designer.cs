// The designer half of 043's food sale screen FrmMainFood (in no part; written from its other
// halves, as 019's FrmMainFood has it: 043's screen declares the same controls, less 019's setup
// panel, remark caption and keyboard, plus two spare panels and the customer-display picture):
// it creates each control they declare, lays the screen out plainly (title bar, the sale lines on
// the left, the dish classes and dishes in the middle with the pay area under them, the line
// functions on the right) and wires the handlers they hold.

namespace MILELOR.Cloud.POS.JS
{
    partial class FrmMainFood
    {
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
            this.pnlTitle2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.picChangeWin = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblSoftName = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblBranchName = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblNet = new System.Windows.Forms.Label();
            this.bntConNet = new System.Windows.Forms.Button();
            this.lblUpdata = new System.Windows.Forms.Label();
            this.lblVer = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.picIsPrint = new System.Windows.Forms.PictureBox();
            this.picHelp = new System.Windows.Forms.PictureBox();
            this.picOpnMgr = new System.Windows.Forms.PictureBox();
            this.pnlClose = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlLeft = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblOrder = new System.Windows.Forms.Label();
            this.lblSheetNo = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblSoftId = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblJhNo = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lblSaleMan = new System.Windows.Forms.Label();
            this.lblRemark = new System.Windows.Forms.Label();
            this.pnlSaleDetail = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlPage = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnUp = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNext = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label6 = new System.Windows.Forms.Label();
            this.lblQnty = new System.Windows.Forms.Label();
            this.pnlVipInfo = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.lblVipNo = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.lblVipName = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lblIntegral = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblStore = new System.Windows.Forms.Label();
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.uTotalAmt = new MILELOR.Cloud.POS.ControlEx.UserAmt();
            this.label13 = new System.Windows.Forms.Label();
            this.uReceipt = new MILELOR.Cloud.POS.ControlEx.UserAmt();
            this.label4 = new System.Windows.Forms.Label();
            this.lblChange = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.panlPayDisplay = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblReceivable = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.lblAccepted = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.lblGiveChange = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.lblMsg = new System.Windows.Forms.Label();
            this.pnlRight = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnReset = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnMore = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnChange = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnTaste = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnQty = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSub = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnAdd = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDetailcs = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnVipInfo = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnChangePri = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSaveSale = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnToken = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlMain = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlItemCls = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnClsPre = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlItemBigCls = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnClsNext = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnSubClsPre = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlItemCls2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnSubClsNext = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlItemInfo = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlBody = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlPay = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPay = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtChange = new System.Windows.Forms.TextBox();
            this.pickeyboard = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.btnNum7 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNum8 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNum9 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNum4 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNum5 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNum6 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNum1 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNum2 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNum3 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNum0 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex21 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex22 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex23 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex24 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex25 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex26 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntPay = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOtherPayWay = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSaleMan = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnGive = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnAllDis = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnLock = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnFreeOrder = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSaleQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOpenCashBox = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDeskNo = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine6 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine7 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine8 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine12 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine14 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine16 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine9 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine10 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.picForeAndBackDisplay = new System.Windows.Forms.PictureBox();
            this.tmrNow = new System.Windows.Forms.Timer(this.components);
            this.tmrChkLock = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // pnlTitle2
            // 
            this.pnlTitle2.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle2.Size = new System.Drawing.Size(1024, 36);
            this.pnlTitle2.BackColor = System.Drawing.Color.FromArgb(247, 120, 30);
            this.pnlTitle2.Name = "pnlTitle2";
            this.pnlTitle2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle2_MouseDown);
            this.pnlTitle2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlTitle2_MouseMove);
            this.pnlTitle2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlTitle2_MouseUp);
            // 
            // picChangeWin
            // 
            this.picChangeWin.Location = new System.Drawing.Point(4, 4);
            this.picChangeWin.Size = new System.Drawing.Size(28, 28);
            this.picChangeWin.Name = "picChangeWin";
            this.picChangeWin.Click += new System.EventHandler(this.picChangeWin_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(36, 4);
            this.pictureBox2.Size = new System.Drawing.Size(28, 28);
            this.pictureBox2.Name = "pictureBox2";
            // 
            // lblSoftName
            // 
            this.lblSoftName.Location = new System.Drawing.Point(68, 10);
            this.lblSoftName.Size = new System.Drawing.Size(260, 18);
            this.lblSoftName.Text = "";
            this.lblSoftName.Name = "lblSoftName";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(330, 10);
            this.label15.Size = new System.Drawing.Size(40, 18);
            this.label15.Text = "门店:";
            this.label15.Name = "label15";
            // 
            // lblBranchName
            // 
            this.lblBranchName.Location = new System.Drawing.Point(370, 10);
            this.lblBranchName.Size = new System.Drawing.Size(120, 18);
            this.lblBranchName.Text = "";
            this.lblBranchName.Name = "lblBranchName";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(492, 10);
            this.label17.Size = new System.Drawing.Size(40, 18);
            this.label17.Text = "网络:";
            this.label17.Name = "label17";
            // 
            // lblNet
            // 
            this.lblNet.Location = new System.Drawing.Point(532, 10);
            this.lblNet.Size = new System.Drawing.Size(80, 18);
            this.lblNet.Text = "";
            this.lblNet.Name = "lblNet";
            this.lblNet.Click += new System.EventHandler(this.lblNet_Click);
            // 
            // bntConNet
            // 
            this.bntConNet.Location = new System.Drawing.Point(612, 6);
            this.bntConNet.Size = new System.Drawing.Size(60, 24);
            this.bntConNet.Text = "连接";
            this.bntConNet.Visible = false;
            this.bntConNet.Name = "bntConNet";
            this.bntConNet.Click += new System.EventHandler(this.bntConNet_Click);
            // 
            // lblUpdata
            // 
            this.lblUpdata.Location = new System.Drawing.Point(676, 10);
            this.lblUpdata.Size = new System.Drawing.Size(80, 18);
            this.lblUpdata.Text = "";
            this.lblUpdata.Name = "lblUpdata";
            this.lblUpdata.Click += new System.EventHandler(this.lblUpdata_Click);
            // 
            // lblVer
            // 
            this.lblVer.Location = new System.Drawing.Point(756, 10);
            this.lblVer.Size = new System.Drawing.Size(60, 18);
            this.lblVer.Text = "";
            this.lblVer.Name = "lblVer";
            // 
            // lblTime
            // 
            this.lblTime.Location = new System.Drawing.Point(816, 10);
            this.lblTime.Size = new System.Drawing.Size(140, 18);
            this.lblTime.Text = "";
            this.lblTime.Name = "lblTime";
            // 
            // picIsPrint
            // 
            this.picIsPrint.Location = new System.Drawing.Point(880, 4);
            this.picIsPrint.Size = new System.Drawing.Size(28, 28);
            this.picIsPrint.Name = "picIsPrint";
            this.picIsPrint.Click += new System.EventHandler(this.picIsPrint_Click);
            // 
            // picHelp
            // 
            this.picHelp.Location = new System.Drawing.Point(912, 4);
            this.picHelp.Size = new System.Drawing.Size(28, 28);
            this.picHelp.Name = "picHelp";
            this.picHelp.Click += new System.EventHandler(this.picHelp_Click);
            // 
            // picOpnMgr
            // 
            this.picOpnMgr.Location = new System.Drawing.Point(944, 4);
            this.picOpnMgr.Size = new System.Drawing.Size(28, 28);
            this.picOpnMgr.Name = "picOpnMgr";
            this.picOpnMgr.Click += new System.EventHandler(this.picOpnMgr_Click);
            // 
            // pnlClose
            // 
            this.pnlClose.Location = new System.Drawing.Point(988, 0);
            this.pnlClose.Size = new System.Drawing.Size(36, 36);
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Click += new System.EventHandler(this.pnlClose_Click);
            // 
            // pnlLeft
            // 
            this.pnlLeft.Location = new System.Drawing.Point(0, 36);
            this.pnlLeft.Size = new System.Drawing.Size(380, 732);
            this.pnlLeft.Name = "pnlLeft";
            // 
            // panelLine2
            // 
            this.panelLine2.Location = new System.Drawing.Point(0, 0);
            this.panelLine2.Size = new System.Drawing.Size(380, 70);
            this.panelLine2.Name = "panelLine2";
            // 
            // lblOrder
            // 
            this.lblOrder.Location = new System.Drawing.Point(4, 4);
            this.lblOrder.Size = new System.Drawing.Size(60, 18);
            this.lblOrder.Text = "销售单:";
            this.lblOrder.Name = "lblOrder";
            // 
            // lblSheetNo
            // 
            this.lblSheetNo.Location = new System.Drawing.Point(64, 4);
            this.lblSheetNo.Size = new System.Drawing.Size(180, 18);
            this.lblSheetNo.Text = "";
            this.lblSheetNo.Name = "lblSheetNo";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(248, 4);
            this.label7.Size = new System.Drawing.Size(130, 18);
            this.label7.Text = "";
            this.label7.Name = "label7";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(4, 26);
            this.label12.Size = new System.Drawing.Size(50, 18);
            this.label12.Text = "商户:";
            this.label12.Name = "label12";
            // 
            // lblSoftId
            // 
            this.lblSoftId.Location = new System.Drawing.Point(54, 26);
            this.lblSoftId.Size = new System.Drawing.Size(60, 18);
            this.lblSoftId.Text = "";
            this.lblSoftId.Name = "lblSoftId";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(118, 26);
            this.label9.Size = new System.Drawing.Size(40, 18);
            this.label9.Text = "机号:";
            this.label9.Name = "label9";
            // 
            // lblJhNo
            // 
            this.lblJhNo.Location = new System.Drawing.Point(158, 26);
            this.lblJhNo.Size = new System.Drawing.Size(40, 18);
            this.lblJhNo.Text = "";
            this.lblJhNo.Name = "lblJhNo";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(200, 26);
            this.label18.Size = new System.Drawing.Size(60, 18);
            this.label18.Text = "营业员:";
            this.label18.Name = "label18";
            // 
            // lblSaleMan
            // 
            this.lblSaleMan.Location = new System.Drawing.Point(260, 26);
            this.lblSaleMan.Size = new System.Drawing.Size(116, 18);
            this.lblSaleMan.Text = "";
            this.lblSaleMan.Name = "lblSaleMan";
            // 
            // lblRemark
            // 
            this.lblRemark.Location = new System.Drawing.Point(44, 48);
            this.lblRemark.Size = new System.Drawing.Size(332, 18);
            this.lblRemark.Text = "";
            this.lblRemark.Name = "lblRemark";
            this.lblRemark.Click += new System.EventHandler(this.lblRemark_Click);
            // 
            // pnlSaleDetail
            // 
            this.pnlSaleDetail.Location = new System.Drawing.Point(0, 70);
            this.pnlSaleDetail.Size = new System.Drawing.Size(380, 380);
            this.pnlSaleDetail.AutoScroll = false;
            this.pnlSaleDetail.Name = "pnlSaleDetail";
            this.pnlSaleDetail.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSaleDetail_Paint);
            // 
            // pnlPage
            // 
            this.pnlPage.Location = new System.Drawing.Point(0, 450);
            this.pnlPage.Size = new System.Drawing.Size(380, 40);
            this.pnlPage.Name = "pnlPage";
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(4, 2);
            this.btnUp.Size = new System.Drawing.Size(80, 36);
            this.btnUp.ButtonText = "上页";
            this.btnUp.Name = "btnUp";
            this.btnUp.Click += new System.EventHandler(this.btnPageUp_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(88, 2);
            this.btnNext.Size = new System.Drawing.Size(80, 36);
            this.btnNext.ButtonText = "下页";
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(180, 12);
            this.label6.Size = new System.Drawing.Size(50, 18);
            this.label6.Text = "数量:";
            this.label6.Name = "label6";
            // 
            // lblQnty
            // 
            this.lblQnty.Location = new System.Drawing.Point(230, 12);
            this.lblQnty.Size = new System.Drawing.Size(80, 18);
            this.lblQnty.Text = "0.00";
            this.lblQnty.Name = "lblQnty";
            // 
            // pnlVipInfo
            // 
            this.pnlVipInfo.Location = new System.Drawing.Point(0, 490);
            this.pnlVipInfo.Size = new System.Drawing.Size(380, 60);
            this.pnlVipInfo.Name = "pnlVipInfo";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(4, 6);
            this.label8.Size = new System.Drawing.Size(50, 18);
            this.label8.Text = "会员:";
            this.label8.Name = "label8";
            // 
            // lblVipNo
            // 
            this.lblVipNo.Location = new System.Drawing.Point(54, 6);
            this.lblVipNo.Size = new System.Drawing.Size(130, 18);
            this.lblVipNo.Text = "";
            this.lblVipNo.Name = "lblVipNo";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(190, 6);
            this.label19.Size = new System.Drawing.Size(50, 18);
            this.label19.Text = "姓名:";
            this.label19.Name = "label19";
            // 
            // lblVipName
            // 
            this.lblVipName.Location = new System.Drawing.Point(240, 6);
            this.lblVipName.Size = new System.Drawing.Size(136, 18);
            this.lblVipName.Text = "";
            this.lblVipName.Name = "lblVipName";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(4, 32);
            this.label20.Size = new System.Drawing.Size(50, 18);
            this.label20.Text = "积分:";
            this.label20.Name = "label20";
            // 
            // lblIntegral
            // 
            this.lblIntegral.Location = new System.Drawing.Point(54, 32);
            this.lblIntegral.Size = new System.Drawing.Size(130, 18);
            this.lblIntegral.Text = "";
            this.lblIntegral.Name = "lblIntegral";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(190, 32);
            this.label22.Size = new System.Drawing.Size(50, 18);
            this.label22.Text = "余额:";
            this.label22.Name = "label22";
            // 
            // lblStore
            // 
            this.lblStore.Location = new System.Drawing.Point(240, 32);
            this.lblStore.Size = new System.Drawing.Size(136, 18);
            this.lblStore.Text = "";
            this.lblStore.Name = "lblStore";
            // 
            // panelLine3
            // 
            this.panelLine3.Location = new System.Drawing.Point(0, 550);
            this.panelLine3.Size = new System.Drawing.Size(380, 150);
            this.panelLine3.Name = "panelLine3";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(4, 8);
            this.label11.Size = new System.Drawing.Size(60, 20);
            this.label11.Text = "合计:";
            this.label11.Name = "label11";
            // 
            // uTotalAmt
            // 
            this.uTotalAmt.Location = new System.Drawing.Point(64, 4);
            this.uTotalAmt.Size = new System.Drawing.Size(300, 36);
            this.uTotalAmt.Name = "uTotalAmt";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(4, 48);
            this.label13.Size = new System.Drawing.Size(60, 20);
            this.label13.Text = "应收:";
            this.label13.Name = "label13";
            // 
            // uReceipt
            // 
            this.uReceipt.Location = new System.Drawing.Point(64, 44);
            this.uReceipt.Size = new System.Drawing.Size(300, 36);
            this.uReceipt.Name = "uReceipt";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(4, 88);
            this.label4.Size = new System.Drawing.Size(60, 20);
            this.label4.Text = "找零:";
            this.label4.Name = "label4";
            // 
            // lblChange
            // 
            this.lblChange.Location = new System.Drawing.Point(64, 88);
            this.lblChange.Size = new System.Drawing.Size(120, 20);
            this.lblChange.Text = "0.00";
            this.lblChange.Name = "lblChange";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(190, 88);
            this.label14.Size = new System.Drawing.Size(60, 20);
            this.label14.Text = "";
            this.label14.Name = "label14";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(250, 88);
            this.label16.Size = new System.Drawing.Size(120, 20);
            this.label16.Text = "";
            this.label16.Name = "label16";
            // 
            // panlPayDisplay
            // 
            this.panlPayDisplay.Location = new System.Drawing.Point(0, 0);
            this.panlPayDisplay.Size = new System.Drawing.Size(380, 150);
            this.panlPayDisplay.Visible = false;
            this.panlPayDisplay.Name = "panlPayDisplay";
            // 
            // lblReceivable
            // 
            this.lblReceivable.Location = new System.Drawing.Point(10, 10);
            this.lblReceivable.Size = new System.Drawing.Size(360, 36);
            this.lblReceivable.Name = "lblReceivable";
            // 
            // lblAccepted
            // 
            this.lblAccepted.Location = new System.Drawing.Point(10, 56);
            this.lblAccepted.Size = new System.Drawing.Size(360, 36);
            this.lblAccepted.Name = "lblAccepted";
            // 
            // lblGiveChange
            // 
            this.lblGiveChange.Location = new System.Drawing.Point(10, 102);
            this.lblGiveChange.Size = new System.Drawing.Size(360, 36);
            this.lblGiveChange.Name = "lblGiveChange";
            // 
            // lblMsg
            // 
            this.lblMsg.Location = new System.Drawing.Point(4, 704);
            this.lblMsg.Size = new System.Drawing.Size(372, 24);
            this.lblMsg.Text = "";
            this.lblMsg.Name = "lblMsg";
            // 
            // pnlRight
            // 
            this.pnlRight.Location = new System.Drawing.Point(904, 36);
            this.pnlRight.Size = new System.Drawing.Size(120, 732);
            this.pnlRight.Name = "pnlRight";
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(4, 4);
            this.btnReset.Size = new System.Drawing.Size(112, 48);
            this.btnReset.ButtonText = "清空";
            this.btnReset.Name = "btnReset";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnMore
            // 
            this.btnMore.Location = new System.Drawing.Point(4, 56);
            this.btnMore.Size = new System.Drawing.Size(112, 48);
            this.btnMore.ButtonText = "更多";
            this.btnMore.Name = "btnMore";
            this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
            // 
            // btnChange
            // 
            this.btnChange.Location = new System.Drawing.Point(4, 108);
            this.btnChange.Size = new System.Drawing.Size(112, 48);
            this.btnChange.ButtonText = "换菜";
            this.btnChange.Name = "btnChange";
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // btnTaste
            // 
            this.btnTaste.Location = new System.Drawing.Point(4, 160);
            this.btnTaste.Size = new System.Drawing.Size(112, 48);
            this.btnTaste.ButtonText = "口味";
            this.btnTaste.Name = "btnTaste";
            this.btnTaste.Click += new System.EventHandler(this.btnTaste_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(4, 212);
            this.btnDel.Size = new System.Drawing.Size(112, 48);
            this.btnDel.ButtonText = "删除";
            this.btnDel.Name = "btnDel";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnQty
            // 
            this.btnQty.Location = new System.Drawing.Point(4, 264);
            this.btnQty.Size = new System.Drawing.Size(112, 48);
            this.btnQty.ButtonText = "数量";
            this.btnQty.Name = "btnQty";
            this.btnQty.Click += new System.EventHandler(this.btnQty_Click);
            // 
            // btnSub
            // 
            this.btnSub.Location = new System.Drawing.Point(4, 316);
            this.btnSub.Size = new System.Drawing.Size(112, 48);
            this.btnSub.ButtonText = "减";
            this.btnSub.Name = "btnSub";
            this.btnSub.Click += new System.EventHandler(this.btnSub_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(4, 368);
            this.btnAdd.Size = new System.Drawing.Size(112, 48);
            this.btnAdd.ButtonText = "加";
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDetailcs
            // 
            this.btnDetailcs.Location = new System.Drawing.Point(4, 420);
            this.btnDetailcs.Size = new System.Drawing.Size(112, 48);
            this.btnDetailcs.ButtonText = "套餐";
            this.btnDetailcs.Name = "btnDetailcs";
            this.btnDetailcs.Click += new System.EventHandler(this.btnDetailcs_Click);
            // 
            // btnVipInfo
            // 
            this.btnVipInfo.Location = new System.Drawing.Point(4, 472);
            this.btnVipInfo.Size = new System.Drawing.Size(112, 48);
            this.btnVipInfo.ButtonText = "会员";
            this.btnVipInfo.Name = "btnVipInfo";
            this.btnVipInfo.Click += new System.EventHandler(this.btnVipInfo_Click);
            // 
            // btnChangePri
            // 
            this.btnChangePri.Location = new System.Drawing.Point(4, 524);
            this.btnChangePri.Size = new System.Drawing.Size(112, 48);
            this.btnChangePri.ButtonText = "改价";
            this.btnChangePri.Name = "btnChangePri";
            this.btnChangePri.Click += new System.EventHandler(this.btnChangePri_Click);
            // 
            // btnSaveSale
            // 
            this.btnSaveSale.Location = new System.Drawing.Point(4, 576);
            this.btnSaveSale.Size = new System.Drawing.Size(112, 48);
            this.btnSaveSale.ButtonText = "挂单";
            this.btnSaveSale.Name = "btnSaveSale";
            this.btnSaveSale.Click += new System.EventHandler(this.btnSaveSale_Click);
            // 
            // btnToken
            // 
            this.btnToken.Location = new System.Drawing.Point(4, 628);
            this.btnToken.Size = new System.Drawing.Size(112, 48);
            this.btnToken.ButtonText = "礼券";
            this.btnToken.Name = "btnToken";
            this.btnToken.Click += new System.EventHandler(this.btnToken_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Location = new System.Drawing.Point(380, 36);
            this.pnlMain.Size = new System.Drawing.Size(524, 732);
            this.pnlMain.Name = "pnlMain";
            // 
            // pnlItemCls
            // 
            this.pnlItemCls.Location = new System.Drawing.Point(0, 0);
            this.pnlItemCls.Size = new System.Drawing.Size(524, 100);
            this.pnlItemCls.Name = "pnlItemCls";
            // 
            // panelLine1
            // 
            this.panelLine1.Location = new System.Drawing.Point(0, 0);
            this.panelLine1.Size = new System.Drawing.Size(524, 50);
            this.panelLine1.Name = "panelLine1";
            // 
            // btnClsPre
            // 
            this.btnClsPre.Location = new System.Drawing.Point(2, 2);
            this.btnClsPre.Size = new System.Drawing.Size(40, 46);
            this.btnClsPre.ButtonText = "<";
            this.btnClsPre.Name = "btnClsPre";
            this.btnClsPre.Click += new System.EventHandler(this.btnClsPre_Click);
            // 
            // pnlItemBigCls
            // 
            this.pnlItemBigCls.Location = new System.Drawing.Point(44, 0);
            this.pnlItemBigCls.Size = new System.Drawing.Size(436, 50);
            this.pnlItemBigCls.Name = "pnlItemBigCls";
            // 
            // btnClsNext
            // 
            this.btnClsNext.Location = new System.Drawing.Point(482, 2);
            this.btnClsNext.Size = new System.Drawing.Size(40, 46);
            this.btnClsNext.ButtonText = ">";
            this.btnClsNext.Name = "btnClsNext";
            this.btnClsNext.Click += new System.EventHandler(this.btnClsNext_Click);
            // 
            // panelLine4
            // 
            this.panelLine4.Location = new System.Drawing.Point(0, 50);
            this.panelLine4.Size = new System.Drawing.Size(524, 50);
            this.panelLine4.Name = "panelLine4";
            // 
            // btnSubClsPre
            // 
            this.btnSubClsPre.Location = new System.Drawing.Point(2, 2);
            this.btnSubClsPre.Size = new System.Drawing.Size(40, 46);
            this.btnSubClsPre.ButtonText = "<";
            this.btnSubClsPre.Name = "btnSubClsPre";
            this.btnSubClsPre.Click += new System.EventHandler(this.btnSubClsPre_Click);
            // 
            // pnlItemCls2
            // 
            this.pnlItemCls2.Location = new System.Drawing.Point(44, 0);
            this.pnlItemCls2.Size = new System.Drawing.Size(436, 50);
            this.pnlItemCls2.Name = "pnlItemCls2";
            // 
            // btnSubClsNext
            // 
            this.btnSubClsNext.Location = new System.Drawing.Point(482, 2);
            this.btnSubClsNext.Size = new System.Drawing.Size(40, 46);
            this.btnSubClsNext.ButtonText = ">";
            this.btnSubClsNext.Name = "btnSubClsNext";
            this.btnSubClsNext.Click += new System.EventHandler(this.btnSubClsNext_Click);
            // 
            // pnlItemInfo
            // 
            this.pnlItemInfo.Location = new System.Drawing.Point(0, 100);
            this.pnlItemInfo.Size = new System.Drawing.Size(524, 392);
            this.pnlItemInfo.Name = "pnlItemInfo";
            // 
            // pnlBody
            // 
            this.pnlBody.Location = new System.Drawing.Point(0, 492);
            this.pnlBody.Size = new System.Drawing.Size(524, 240);
            this.pnlBody.Name = "pnlBody";
            // 
            // pnlPay
            // 
            this.pnlPay.Location = new System.Drawing.Point(0, 0);
            this.pnlPay.Size = new System.Drawing.Size(524, 240);
            this.pnlPay.Name = "pnlPay";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(4, 8);
            this.label2.Size = new System.Drawing.Size(50, 20);
            this.label2.Text = "编码:";
            this.label2.Name = "label2";
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(54, 4);
            this.txtCode.Size = new System.Drawing.Size(150, 26);
            this.txtCode.Name = "txtCode";
            this.txtCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCode_KeyDown);
            this.txtCode.TextChanged += new System.EventHandler(this.txtCode_TextChanged);
            this.txtCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCode_KeyPress);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 38);
            this.label1.Size = new System.Drawing.Size(50, 20);
            this.label1.Text = "实收:";
            this.label1.Name = "label1";
            // 
            // txtPay
            // 
            this.txtPay.Location = new System.Drawing.Point(54, 34);
            this.txtPay.Size = new System.Drawing.Size(150, 26);
            this.txtPay.Name = "txtPay";
            this.txtPay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPay_KeyDown);
            this.txtPay.TextChanged += new System.EventHandler(this.txtPay_TextChanged);
            this.txtPay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtPay_MouseDown);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 68);
            this.label3.Size = new System.Drawing.Size(50, 20);
            this.label3.Text = "找零:";
            this.label3.Name = "label3";
            // 
            // txtChange
            // 
            this.txtChange.Location = new System.Drawing.Point(54, 64);
            this.txtChange.Size = new System.Drawing.Size(150, 26);
            this.txtChange.ReadOnly = true;
            this.txtChange.Name = "txtChange";
            // 
            // pickeyboard
            // 
            this.pickeyboard.Location = new System.Drawing.Point(4, 96);
            this.pickeyboard.Size = new System.Drawing.Size(40, 30);
            this.pickeyboard.Name = "pickeyboard";
            this.pickeyboard.Click += new System.EventHandler(this.pickeyboard_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(48, 100);
            this.label5.Size = new System.Drawing.Size(60, 20);
            this.label5.Text = "";
            this.label5.Name = "label5";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(110, 100);
            this.label10.Size = new System.Drawing.Size(40, 20);
            this.label10.Text = "";
            this.label10.Name = "label10";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(150, 100);
            this.label23.Size = new System.Drawing.Size(30, 20);
            this.label23.Text = "";
            this.label23.Name = "label23";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(180, 100);
            this.label25.Size = new System.Drawing.Size(24, 20);
            this.label25.Text = "";
            this.label25.Name = "label25";
            // 
            // btnNum7
            // 
            this.btnNum7.Location = new System.Drawing.Point(210, 4);
            this.btnNum7.Size = new System.Drawing.Size(48, 42);
            this.btnNum7.ButtonText = "7";
            this.btnNum7.Name = "btnNum7";
            this.btnNum7.Click += new System.EventHandler(this.btnNum);
            // 
            // btnNum8
            // 
            this.btnNum8.Location = new System.Drawing.Point(262, 4);
            this.btnNum8.Size = new System.Drawing.Size(48, 42);
            this.btnNum8.ButtonText = "8";
            this.btnNum8.Name = "btnNum8";
            this.btnNum8.Click += new System.EventHandler(this.btnNum);
            // 
            // btnNum9
            // 
            this.btnNum9.Location = new System.Drawing.Point(314, 4);
            this.btnNum9.Size = new System.Drawing.Size(48, 42);
            this.btnNum9.ButtonText = "9";
            this.btnNum9.Name = "btnNum9";
            this.btnNum9.Click += new System.EventHandler(this.btnNum);
            // 
            // btnNum4
            // 
            this.btnNum4.Location = new System.Drawing.Point(210, 50);
            this.btnNum4.Size = new System.Drawing.Size(48, 42);
            this.btnNum4.ButtonText = "4";
            this.btnNum4.Name = "btnNum4";
            this.btnNum4.Click += new System.EventHandler(this.btnNum);
            // 
            // btnNum5
            // 
            this.btnNum5.Location = new System.Drawing.Point(262, 50);
            this.btnNum5.Size = new System.Drawing.Size(48, 42);
            this.btnNum5.ButtonText = "5";
            this.btnNum5.Name = "btnNum5";
            this.btnNum5.Click += new System.EventHandler(this.btnNum);
            // 
            // btnNum6
            // 
            this.btnNum6.Location = new System.Drawing.Point(314, 50);
            this.btnNum6.Size = new System.Drawing.Size(48, 42);
            this.btnNum6.ButtonText = "6";
            this.btnNum6.Name = "btnNum6";
            this.btnNum6.Click += new System.EventHandler(this.btnNum);
            // 
            // btnNum1
            // 
            this.btnNum1.Location = new System.Drawing.Point(210, 96);
            this.btnNum1.Size = new System.Drawing.Size(48, 42);
            this.btnNum1.ButtonText = "1";
            this.btnNum1.Name = "btnNum1";
            this.btnNum1.Click += new System.EventHandler(this.btnNum);
            // 
            // btnNum2
            // 
            this.btnNum2.Location = new System.Drawing.Point(262, 96);
            this.btnNum2.Size = new System.Drawing.Size(48, 42);
            this.btnNum2.ButtonText = "2";
            this.btnNum2.Name = "btnNum2";
            this.btnNum2.Click += new System.EventHandler(this.btnNum);
            // 
            // btnNum3
            // 
            this.btnNum3.Location = new System.Drawing.Point(314, 96);
            this.btnNum3.Size = new System.Drawing.Size(48, 42);
            this.btnNum3.ButtonText = "3";
            this.btnNum3.Name = "btnNum3";
            this.btnNum3.Click += new System.EventHandler(this.btnNum);
            // 
            // btnNum0
            // 
            this.btnNum0.Location = new System.Drawing.Point(210, 142);
            this.btnNum0.Size = new System.Drawing.Size(48, 42);
            this.btnNum0.ButtonText = "0";
            this.btnNum0.Name = "btnNum0";
            this.btnNum0.Click += new System.EventHandler(this.btnNum);
            // 
            // bntex21
            // 
            this.bntex21.Location = new System.Drawing.Point(262, 142);
            this.bntex21.Size = new System.Drawing.Size(48, 42);
            this.bntex21.ButtonText = ".";
            this.bntex21.Name = "bntex21";
            this.bntex21.Click += new System.EventHandler(this.btnNum);
            // 
            // bntex22
            // 
            this.bntex22.Location = new System.Drawing.Point(314, 142);
            this.bntex22.Size = new System.Drawing.Size(48, 42);
            this.bntex22.ButtonText = "Del";
            this.bntex22.Name = "bntex22";
            this.bntex22.Click += new System.EventHandler(this.btnNum);
            // 
            // bntex23
            // 
            this.bntex23.Location = new System.Drawing.Point(368, 4);
            this.bntex23.Size = new System.Drawing.Size(60, 42);
            this.bntex23.ButtonText = "10";
            this.bntex23.Name = "bntex23";
            this.bntex23.Click += new System.EventHandler(this.bntex23_Click);
            // 
            // bntex24
            // 
            this.bntex24.Location = new System.Drawing.Point(368, 50);
            this.bntex24.Size = new System.Drawing.Size(60, 42);
            this.bntex24.ButtonText = "20";
            this.bntex24.Name = "bntex24";
            this.bntex24.Click += new System.EventHandler(this.bntex23_Click);
            // 
            // bntex25
            // 
            this.bntex25.Location = new System.Drawing.Point(368, 96);
            this.bntex25.Size = new System.Drawing.Size(60, 42);
            this.bntex25.ButtonText = "50";
            this.bntex25.Name = "bntex25";
            this.bntex25.Click += new System.EventHandler(this.bntex23_Click);
            // 
            // bntex26
            // 
            this.bntex26.Location = new System.Drawing.Point(368, 142);
            this.bntex26.Size = new System.Drawing.Size(60, 42);
            this.bntex26.ButtonText = "100";
            this.bntex26.Name = "bntex26";
            this.bntex26.Click += new System.EventHandler(this.bntex23_Click);
            // 
            // bntPay
            // 
            this.bntPay.Location = new System.Drawing.Point(432, 4);
            this.bntPay.Size = new System.Drawing.Size(88, 88);
            this.bntPay.ButtonText = "付款";
            this.bntPay.Name = "bntPay";
            this.bntPay.Click += new System.EventHandler(this.bntPay_Click);
            // 
            // btnOtherPayWay
            // 
            this.btnOtherPayWay.Location = new System.Drawing.Point(432, 96);
            this.btnOtherPayWay.Size = new System.Drawing.Size(88, 42);
            this.btnOtherPayWay.ButtonText = "其他支付";
            this.btnOtherPayWay.Name = "btnOtherPayWay";
            this.btnOtherPayWay.Click += new System.EventHandler(this.btnOtherPayWay_Click);
            // 
            // btnSaleMan
            // 
            this.btnSaleMan.Location = new System.Drawing.Point(4, 190);
            this.btnSaleMan.Size = new System.Drawing.Size(62, 46);
            this.btnSaleMan.ButtonText = "营业员";
            this.btnSaleMan.Name = "btnSaleMan";
            this.btnSaleMan.Click += new System.EventHandler(this.btnSaleMan_Click);
            // 
            // btnGive
            // 
            this.btnGive.Location = new System.Drawing.Point(68, 190);
            this.btnGive.Size = new System.Drawing.Size(62, 46);
            this.btnGive.ButtonText = "赠送";
            this.btnGive.Name = "btnGive";
            this.btnGive.Click += new System.EventHandler(this.btnGive_Click);
            // 
            // btnAllDis
            // 
            this.btnAllDis.Location = new System.Drawing.Point(132, 190);
            this.btnAllDis.Size = new System.Drawing.Size(62, 46);
            this.btnAllDis.ButtonText = "整单折扣";
            this.btnAllDis.Name = "btnAllDis";
            this.btnAllDis.Click += new System.EventHandler(this.btnAllDis_Click);
            // 
            // btnLock
            // 
            this.btnLock.Location = new System.Drawing.Point(196, 190);
            this.btnLock.Size = new System.Drawing.Size(62, 46);
            this.btnLock.ButtonText = "锁屏";
            this.btnLock.Name = "btnLock";
            this.btnLock.Click += new System.EventHandler(this.btnLock_Click);
            // 
            // btnFreeOrder
            // 
            this.btnFreeOrder.Location = new System.Drawing.Point(260, 190);
            this.btnFreeOrder.Size = new System.Drawing.Size(62, 46);
            this.btnFreeOrder.ButtonText = "免单";
            this.btnFreeOrder.Name = "btnFreeOrder";
            this.btnFreeOrder.Click += new System.EventHandler(this.btnFreeOrder_Click);
            // 
            // btnSaleQuery
            // 
            this.btnSaleQuery.Location = new System.Drawing.Point(324, 190);
            this.btnSaleQuery.Size = new System.Drawing.Size(62, 46);
            this.btnSaleQuery.ButtonText = "销售查询";
            this.btnSaleQuery.Name = "btnSaleQuery";
            this.btnSaleQuery.Click += new System.EventHandler(this.btnSaleQuery_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(388, 190);
            this.btnQuery.Size = new System.Drawing.Size(62, 46);
            this.btnQuery.ButtonText = "查菜品";
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnOpenCashBox
            // 
            this.btnOpenCashBox.Location = new System.Drawing.Point(452, 190);
            this.btnOpenCashBox.Size = new System.Drawing.Size(62, 46);
            this.btnOpenCashBox.ButtonText = "钱箱";
            this.btnOpenCashBox.Name = "btnOpenCashBox";
            this.btnOpenCashBox.Click += new System.EventHandler(this.btnOpenCashBox_Click);
            // 
            // btnDeskNo
            // 
            this.btnDeskNo.Location = new System.Drawing.Point(432, 142);
            this.btnDeskNo.Size = new System.Drawing.Size(88, 42);
            this.btnDeskNo.ButtonText = "桌号";
            this.btnDeskNo.Name = "btnDeskNo";
            this.btnDeskNo.Click += new System.EventHandler(this.btnDeskNo_Click);
            // 
            // panelLine5
            // 
            this.panelLine5.Location = new System.Drawing.Point(0, 0);
            this.panelLine5.Size = new System.Drawing.Size(0, 0);
            this.panelLine5.Visible = false;
            this.panelLine5.Name = "panelLine5";
            // 
            // panelLine6
            // 
            this.panelLine6.Location = new System.Drawing.Point(0, 0);
            this.panelLine6.Size = new System.Drawing.Size(0, 0);
            this.panelLine6.Visible = false;
            this.panelLine6.Name = "panelLine6";
            // 
            // panelLine7
            // 
            this.panelLine7.Location = new System.Drawing.Point(0, 0);
            this.panelLine7.Size = new System.Drawing.Size(0, 0);
            this.panelLine7.Visible = false;
            this.panelLine7.Name = "panelLine7";
            // 
            // panelLine8
            // 
            this.panelLine8.Location = new System.Drawing.Point(0, 0);
            this.panelLine8.Size = new System.Drawing.Size(0, 0);
            this.panelLine8.Visible = false;
            this.panelLine8.Name = "panelLine8";
            // 
            // panelLine12
            // 
            this.panelLine12.Location = new System.Drawing.Point(0, 0);
            this.panelLine12.Size = new System.Drawing.Size(0, 0);
            this.panelLine12.Visible = false;
            this.panelLine12.Name = "panelLine12";
            // 
            // panelLine14
            // 
            this.panelLine14.Location = new System.Drawing.Point(0, 0);
            this.panelLine14.Size = new System.Drawing.Size(0, 0);
            this.panelLine14.Visible = false;
            this.panelLine14.Name = "panelLine14";
            // 
            // panelLine16
            // 
            this.panelLine16.Location = new System.Drawing.Point(0, 0);
            this.panelLine16.Size = new System.Drawing.Size(0, 0);
            this.panelLine16.Visible = false;
            this.panelLine16.Name = "panelLine16";
            // 
            // panelLine9
            // 
            this.panelLine9.Location = new System.Drawing.Point(0, 0);
            this.panelLine9.Size = new System.Drawing.Size(0, 0);
            this.panelLine9.Visible = false;
            this.panelLine9.Name = "panelLine9";
            // 
            // panelLine10
            // 
            this.panelLine10.Location = new System.Drawing.Point(0, 0);
            this.panelLine10.Size = new System.Drawing.Size(0, 0);
            this.panelLine10.Visible = false;
            this.panelLine10.Name = "panelLine10";
            // 
            // picForeAndBackDisplay
            // 
            this.picForeAndBackDisplay.Location = new System.Drawing.Point(0, 0);
            this.picForeAndBackDisplay.Size = new System.Drawing.Size(0, 0);
            this.picForeAndBackDisplay.Visible = false;
            this.picForeAndBackDisplay.Name = "picForeAndBackDisplay";
            // 
            // tmrNow
            // 
            this.tmrNow.Enabled = true;
            this.tmrNow.Interval = 1000;
            this.tmrNow.Tick += new System.EventHandler(this.tmrNow_Tick);
            // 
            // tmrChkLock
            // 
            this.tmrChkLock.Enabled = true;
            this.tmrChkLock.Interval = 1000;
            this.tmrChkLock.Tick += new System.EventHandler(this.tmrChkLock_Tick);
            // 
            // toolTip1
            // 
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlTitle2);
            this.pnlTitle2.Controls.Add(this.pnlClose);
            this.pnlTitle2.Controls.Add(this.picOpnMgr);
            this.pnlTitle2.Controls.Add(this.picHelp);
            this.pnlTitle2.Controls.Add(this.picIsPrint);
            this.pnlTitle2.Controls.Add(this.lblTime);
            this.pnlTitle2.Controls.Add(this.lblVer);
            this.pnlTitle2.Controls.Add(this.lblUpdata);
            this.pnlTitle2.Controls.Add(this.bntConNet);
            this.pnlTitle2.Controls.Add(this.lblNet);
            this.pnlTitle2.Controls.Add(this.label17);
            this.pnlTitle2.Controls.Add(this.lblBranchName);
            this.pnlTitle2.Controls.Add(this.label15);
            this.pnlTitle2.Controls.Add(this.lblSoftName);
            this.pnlTitle2.Controls.Add(this.pictureBox2);
            this.pnlTitle2.Controls.Add(this.picChangeWin);
            this.pnlLeft.Controls.Add(this.lblMsg);
            this.pnlLeft.Controls.Add(this.panelLine3);
            this.pnlLeft.Controls.Add(this.pnlVipInfo);
            this.pnlLeft.Controls.Add(this.pnlPage);
            this.pnlLeft.Controls.Add(this.pnlSaleDetail);
            this.pnlLeft.Controls.Add(this.panelLine2);
            this.panelLine2.Controls.Add(this.lblRemark);
            this.panelLine2.Controls.Add(this.lblSaleMan);
            this.panelLine2.Controls.Add(this.label18);
            this.panelLine2.Controls.Add(this.lblJhNo);
            this.panelLine2.Controls.Add(this.label9);
            this.panelLine2.Controls.Add(this.lblSoftId);
            this.panelLine2.Controls.Add(this.label12);
            this.panelLine2.Controls.Add(this.label7);
            this.panelLine2.Controls.Add(this.lblSheetNo);
            this.panelLine2.Controls.Add(this.lblOrder);
            this.pnlPage.Controls.Add(this.lblQnty);
            this.pnlPage.Controls.Add(this.label6);
            this.pnlPage.Controls.Add(this.btnNext);
            this.pnlPage.Controls.Add(this.btnUp);
            this.pnlVipInfo.Controls.Add(this.lblStore);
            this.pnlVipInfo.Controls.Add(this.label22);
            this.pnlVipInfo.Controls.Add(this.lblIntegral);
            this.pnlVipInfo.Controls.Add(this.label20);
            this.pnlVipInfo.Controls.Add(this.lblVipName);
            this.pnlVipInfo.Controls.Add(this.label19);
            this.pnlVipInfo.Controls.Add(this.lblVipNo);
            this.pnlVipInfo.Controls.Add(this.label8);
            this.panelLine3.Controls.Add(this.panlPayDisplay);
            this.panelLine3.Controls.Add(this.label16);
            this.panelLine3.Controls.Add(this.label14);
            this.panelLine3.Controls.Add(this.lblChange);
            this.panelLine3.Controls.Add(this.label4);
            this.panelLine3.Controls.Add(this.uReceipt);
            this.panelLine3.Controls.Add(this.label13);
            this.panelLine3.Controls.Add(this.uTotalAmt);
            this.panelLine3.Controls.Add(this.label11);
            this.panlPayDisplay.Controls.Add(this.lblGiveChange);
            this.panlPayDisplay.Controls.Add(this.lblAccepted);
            this.panlPayDisplay.Controls.Add(this.lblReceivable);
            this.pnlRight.Controls.Add(this.btnToken);
            this.pnlRight.Controls.Add(this.btnSaveSale);
            this.pnlRight.Controls.Add(this.btnChangePri);
            this.pnlRight.Controls.Add(this.btnVipInfo);
            this.pnlRight.Controls.Add(this.btnDetailcs);
            this.pnlRight.Controls.Add(this.btnAdd);
            this.pnlRight.Controls.Add(this.btnSub);
            this.pnlRight.Controls.Add(this.btnQty);
            this.pnlRight.Controls.Add(this.btnDel);
            this.pnlRight.Controls.Add(this.btnTaste);
            this.pnlRight.Controls.Add(this.btnChange);
            this.pnlRight.Controls.Add(this.btnMore);
            this.pnlRight.Controls.Add(this.btnReset);
            this.pnlMain.Controls.Add(this.picForeAndBackDisplay);
            this.pnlMain.Controls.Add(this.panelLine10);
            this.pnlMain.Controls.Add(this.panelLine9);
            this.pnlMain.Controls.Add(this.panelLine16);
            this.pnlMain.Controls.Add(this.panelLine14);
            this.pnlMain.Controls.Add(this.panelLine12);
            this.pnlMain.Controls.Add(this.panelLine8);
            this.pnlMain.Controls.Add(this.panelLine7);
            this.pnlMain.Controls.Add(this.panelLine6);
            this.pnlMain.Controls.Add(this.panelLine5);
            this.pnlMain.Controls.Add(this.pnlBody);
            this.pnlMain.Controls.Add(this.pnlItemInfo);
            this.pnlMain.Controls.Add(this.pnlItemCls);
            this.pnlItemCls.Controls.Add(this.panelLine4);
            this.pnlItemCls.Controls.Add(this.panelLine1);
            this.panelLine1.Controls.Add(this.btnClsNext);
            this.panelLine1.Controls.Add(this.pnlItemBigCls);
            this.panelLine1.Controls.Add(this.btnClsPre);
            this.panelLine4.Controls.Add(this.btnSubClsNext);
            this.panelLine4.Controls.Add(this.pnlItemCls2);
            this.panelLine4.Controls.Add(this.btnSubClsPre);
            this.pnlBody.Controls.Add(this.pnlPay);
            this.pnlPay.Controls.Add(this.btnDeskNo);
            this.pnlPay.Controls.Add(this.btnOpenCashBox);
            this.pnlPay.Controls.Add(this.btnQuery);
            this.pnlPay.Controls.Add(this.btnSaleQuery);
            this.pnlPay.Controls.Add(this.btnFreeOrder);
            this.pnlPay.Controls.Add(this.btnLock);
            this.pnlPay.Controls.Add(this.btnAllDis);
            this.pnlPay.Controls.Add(this.btnGive);
            this.pnlPay.Controls.Add(this.btnSaleMan);
            this.pnlPay.Controls.Add(this.btnOtherPayWay);
            this.pnlPay.Controls.Add(this.bntPay);
            this.pnlPay.Controls.Add(this.bntex26);
            this.pnlPay.Controls.Add(this.bntex25);
            this.pnlPay.Controls.Add(this.bntex24);
            this.pnlPay.Controls.Add(this.bntex23);
            this.pnlPay.Controls.Add(this.bntex22);
            this.pnlPay.Controls.Add(this.bntex21);
            this.pnlPay.Controls.Add(this.btnNum0);
            this.pnlPay.Controls.Add(this.btnNum3);
            this.pnlPay.Controls.Add(this.btnNum2);
            this.pnlPay.Controls.Add(this.btnNum1);
            this.pnlPay.Controls.Add(this.btnNum6);
            this.pnlPay.Controls.Add(this.btnNum5);
            this.pnlPay.Controls.Add(this.btnNum4);
            this.pnlPay.Controls.Add(this.btnNum9);
            this.pnlPay.Controls.Add(this.btnNum8);
            this.pnlPay.Controls.Add(this.btnNum7);
            this.pnlPay.Controls.Add(this.label25);
            this.pnlPay.Controls.Add(this.label23);
            this.pnlPay.Controls.Add(this.label10);
            this.pnlPay.Controls.Add(this.label5);
            this.pnlPay.Controls.Add(this.pickeyboard);
            this.pnlPay.Controls.Add(this.txtChange);
            this.pnlPay.Controls.Add(this.label3);
            this.pnlPay.Controls.Add(this.txtPay);
            this.pnlPay.Controls.Add(this.label1);
            this.pnlPay.Controls.Add(this.txtCode);
            this.pnlPay.Controls.Add(this.label2);
            // 
            // FrmMainFood
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmMainFood";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "餐饮收银";
            this.Load += new System.EventHandler(this.FrmMainCatering_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMainFood_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMainFood_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
