/*
 * Sets up the main sale window of the point-of-sale program, where the fields hold the state of
 * the sale in progress, such as sheet numbers, payments, member data and flags, plus the window's
 * controls. The constructor only builds the controls, and all runtime setup happens in the Load
 * handler. That handler reads the electronic scale's barcode settings into SysPara, creates the
 * business objects and resets the sale. It then starts three background threads, logs the user in
 * and opens whichever scale or display device the setup names.
 */
namespace MILELOR.Cloud.POS
{
    #region 引用

    using MILELOR.Cloud.POS.BLL;
    using MILELOR.Cloud.POS.BLL.Promotion;
    using MILELOR.Cloud.POS.ControlEx;
    using MILELOR.Cloud.POS.Device;
    using MILELOR.Cloud.POS.Model;
    using MILELOR.Cloud.POS.Model.Static;
    using MILELOR.Cloud.POS.Pay;
    using MILELOR.Cloud.POS.Pay.WPayNew;
    using MILELOR.Cloud.POS.Pub;
    using MILELOR.Cloud.POS.Pub.Common;
    using MILELOR.Cloud.POS.ResourcesEx.Properties;
    using MILELOR.Cloud.POS.Transfer;
    using MILELOR.Utility;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    #endregion

    public partial class FrmMain2 : FrmBase
    {
        #region 变量定义

        #region 销售单变量

        /// <summary>
        /// Copied from the print setup during Load; it also decides which print icon picIsPrint
        /// shows.
        /// </summary>
        private bool isprint = false; //是否打印    
        private MILELOR.Cloud.POS.BLL.BizSale bizSale;
        private MILELOR.Cloud.POS.BLL.BizItemInfo bizItemInfo;
        private MILELOR.Cloud.POS.BLL.BizPosUser bizPosUser;
        private MILELOR.Cloud.POS.Model.vip_infoResult vipInfo;
        private string sheetNo = string.Empty;
        private SellWay sellWay = SellWay.sale;
        private string AuthOperId = string.Empty;
        private bool isNoPayRet = false; //是否免签
        private string sLongSheetNo = string.Empty;
        private List<MILELOR.Cloud.POS.Model.pos_pay> payList = null;
        private bool isIntegral = true;
        private string vipType = string.Empty;
        private bool isPickUpOrder = false;
        private pos_masterorderResult _master = null;
        private bool isCancelVip = false;
        private decimal totalAmt = decimal.Zero;
        private int ScanItemAddRow;
        private string saleMan = string.Empty;
        private bool isShowDialog = true;
        private string strReMark = string.Empty;
        /// <summary>
        /// Text marker for gift items; it is a compile-time constant, so every use gets exactly
        /// this literal.
        /// </summary>
        const string cs_give_desc = "[赠送]";//赠送
        private NetState oldNet = NetState.net;
        private QueryType queryType = QueryType.Rule;
        private string scanBarcode = string.Empty;
        /// <summary>
        /// Field keys kept as constants so each literal is written once; the values are
        /// case-sensitive, and most are lowercase except SpecType, isEighteen and IsScanAmt.
        /// </summary>
        const string cs_barcode = "barcode";
        const string cs_bi_item = "bi_item";
        const string cs_flow_id = "flow_id";
        const string cs_item_memo = "item_memo";
        const string cs_item_name = "item_name";
        const string cs_item_qty = "item_qty";
        const string cs_item_unit = "item_unit";
        const string cs_memo = "memo";
        const string cs_org_price = "org_price";
        const string cs_pos_memo = "pos_memo";
        const string cs_round_amt = "round_amt";
        const string cs_sale_amt = "sale_amt";
        const string cs_sale_man = "sale_man";
        const string cs_sale_memo = "sale_memo";
        const string cs_sale_price = "sale_price";
        const string cs_spec_type = "SpecType";
        const string cs_unit_type = "unit_type";
        const string cs_isEighteen = "isEighteen";
        const string cs_IsScanAmt = "IsScanAmt";
        /// <summary>
        /// Concurrent map from an int key to a decimal weight; it has no initialiser, so it is null
        /// until something assigns it.
        /// </summary>
        private ConcurrentDictionary<int, Decimal> _dictWeight;
        private List<ControlEx.UserItem> tmpUserItem = new List<ControlEx.UserItem>();
        private string orgsheetNo = string.Empty;
        private string ydSheetNo = string.Empty;
        private List<pos_detail> cPosDetail = new List<Model.pos_detail>();
        /// <summary>
        /// Created with the form, so one promotion service instance serves every sale made in this
        /// window.
        /// </summary>
        private MILELOR.Cloud.POS.BLL.Promotion.PromotionComputingCenterService service = new PromotionComputingCenterService();
        #endregion

        /// <summary>
        /// A Windows Forms timer raises its Tick on the UI thread, so its handler may touch
        /// controls directly.
        /// </summary>
        System.Windows.Forms.Timer timerShow = new System.Windows.Forms.Timer();
        /// <summary>
        /// Row flow counter that starts at 1, not 0.
        /// </summary>
        private int flowId = 1;
        /// <summary>
        /// The scanner hook is created along with the form, before Load runs.
        /// </summary>
        ScanerHook listener = new ScanerHook();
        bool isListen = true;
        bool isSearch = false;
        bool isChiness = false;
        bool isPayCode = false;
        Dictionary<int, int> dic_LevelId = new Dictionary<int, int>();
        private int count = 0;
        private decimal _tmpAmt = 0;
        private decimal tmpQty = 0;
        private bool isClearNfc = false;
        private string finalOpenId = string.Empty;
        private NFCPay aNfcPay = null;
        private int calcIntegralNum = 0;
        private Point offset;//窗体变换位置
        private bool isLeft = false;
        private FrmOrderDetail orderDetail = null;
        //单据保存之前，询问一次是否保存标题，编辑和显示顺序等信息
        bool isSaveGridStyle = false;

        //内存解锁参数
        static int lockTime = 0;
        FrmWait frmwait;

        BizShopOrder bizOrder = new BizShopOrder();
        private string shopLastTime = "";
        /// <summary>
        /// No initialiser, so it stays null until assigned.
        /// </summary>
        private List<DataGridViewRow> listItem;

        #endregion        

        #region 控件

        private System.ComponentModel.IContainer components = null;
        private Panel pnlTitle;
        private Button bntConNet;
        private Label lblVer;
        private PictureBox picChangeWin;
        private Label lblSoftName;
        private PictureBox picLog;
        private Label lblNet;
        private Label label15;
        private Label lblSoftId;
        private Label label12;
        private Label lblUpdata;
        private Label label17;
        private Panel panel1;
        private PanelLine pnlTitle2;
        private PanelLine pnlButton;
        private PanelLine panelLine3;
        private PanelLine panelLine4;
        private PanelLine panelLine6;
        private DataGridView dgvSaleDetail;
        private PanelLine panelLine5;
        private Label lblSaleMan;
        private Label label5;
        private Label label7;
        private Label lblVipNo;
        private Label lblTime;
        private Label lblQty;
        private Label lblDiscount;
        private Label label3;
        private Label lblPreQnty;
        private Label label4;
        private Label lblPrePayable;
        private Label label20;
        private Label label21;
        private Label lblPreChange;
        private Label lblPrePay;
        private PanelLine pnlVip;
        private PanelLine panelLine12;
        private Label lblVipIntegral;
        private Label lblVipStore;
        private Label label26;
        private Label lblvipName;
        private Label label28;
        private Label lblSheetNo;
        private TextBox txtBarcode;
        private Label lblOperId;
        private Label label6;
        private System.Windows.Forms.Timer tmrNow;
        private System.Windows.Forms.Timer tmrPageNextUp;
        private System.Windows.Forms.Timer tmrChkLock;
        private PanelLine pnllastOrder;
        private PanelLine pnllastOrder2;
        private Label label1;
        private PanelLine pnlQnty;
        private Label lblzr;
        private Label lblsl;
        private PanelLine pnlAmt;
        private Label lblys;
        private PanelLine pnlQnty2;
        private PanelLine panelLine8;
        private PanelLine panelLine9;
        private PanelLine pnlAmt2;
        private PanelLine panelLine7;
        private Label label16;
        private PanelLine panelLine1;
        private PanelLine panelLine10;
        private BtnImage btnVip;
        private PanelLine panelLine11;
        private BtnImage btnGive;
        private BtnImage btnHelp;
        private BtnImage btnSaleDetail;
        private BtnImage btnDis;
        private Label lblMianSheetno;
        private Panel pnlMain;
        private Label label13;
        private Label label11;
        private Label label2;
        private Label label18;
        private Label label14;
        private Label lblDueDate;
        private PictureBox picHelp;
        private Bntex btnQueryType;
        private System.Windows.Forms.Timer tmrGetShopOrder;
        private ToolTip tipMsg;
        private Label lblJh;
        private LinkLabel likLblOpenMgr;
        private PictureBox picColSetup;
        private Label lblExercisePay;
        private PictureBox picIsPrint;
        private BtnImage btnMore;
        private BtnImage btnReSale;
        private UserAmt uTotalAmt;
        private System.Windows.Forms.Timer tmrKeybd;
        private Label lblCount;
        private PanelLine panelLine16;
        private PanelLine panelLine17;
        private PanelLine panelLine18;
        private PanelLine panelLine19;
        private PanelLine panelLine14;
        private PanelLine panelLine15;
        private Label label8;
        private PanelLine panelLine13;
        private PanelLine panelLine2;
        private System.Windows.Forms.Timer tmrAutoDownload;
        private PanelLine panlPayDisplay;
        private LabelEx lblGiveChange;
        private LabelEx lblAccepted;
        private LabelEx lblReceivable;
        private PanelLine pnlOrder;
        private LabelEx lblOrder;
        private Label lblTotalJS;
        private PanelLine pnlClose;

        #endregion

        #region 构造

        /// <summary>
        /// Only builds the designer controls; anything that needs settings, devices or the network
        /// waits for FrmMain2_Load.
        /// </summary>
        public FrmMain2()
        {
            InitializeComponent();
        }
        #endregion

        #region 属性
        /// <summary>
        /// Returns the shared singleton on every access instead of caching it, so callers always
        /// see its current values.
        /// </summary>
        protected PreSysPara preSysPara
        {
            get { return PreSysPara.Instance; }
        }

        /// <summary>
        /// Reads through the helper's singleton each time, so a replaced search parameter object is
        /// picked up at once.
        /// </summary>
        private bi_itemparam sechItemParam
        {
            get { return SechItemHelper.Instance.SechItemParam; }
        }
        #endregion 

        #region 方法

        /// <summary>
        /// Runs once when the form first loads; the order matters because later steps use objects
        /// and settings made earlier, such as bizItemInfo before ResetSale and the label texts
        /// before they are laid out.
        /// </summary>
        private void FrmMain2_Load(object sender, EventArgs e)
        {
            // The scale barcode settings are read with the second argument false; the amount and
            // quantity settings go through ToIntEx and are kept as integers.
            SysPara.scalageStart = BizSystem.GetValue( SysIds.elescalageStart,false);
            SysPara.numStart = BizSystem.GetValue(SysIds.elenumStart, false);
            SysPara.elebarCodeType = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.elebarCodeType, false);
            SysPara.elescalageAmt = UtilityHandler.ToIntEx(MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.elescalageAmt, false));
            SysPara.elescalageQty = UtilityHandler.ToIntEx(MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.elescalageQty, false));
            // The window starts maximised-style, so the toggle shows the restore image.
            picChangeWin.BackgroundImage = Resources.还原;
            lblSaleMan.Text = "";
            lblOperId.Text = "";
            bizItemInfo = new MILELOR.Cloud.POS.BLL.BizItemInfo();
            InitButtonImage();
            InitDataGridStyle();
            // The NFC payment amount starts at 1.00 before the sale is reset.
            SetNfcAmt(1.00M);
            ResetSale();
            // When this option is on, the total-count label is shown, lblsl is narrowed by 35
            // pixels and moved down 2 pixels, and lblQty is undocked to leave room. Otherwise
            // lblQty is docked to fill its panel.
            if (setupSet.setupOpSet.IsSetNumFor1)
            {
                lblTotalJS.Visible = true;
                lblsl.Font = new Font("微软雅黑", 12F, FontStyle.Bold);
                lblsl.Location = new Point(lblsl.Location.X, lblsl.Location.Y + 2);
                lblsl.Size = new Size(lblsl.Width - 35, lblsl.Height);
                lblQty.Font = new Font("微软雅黑", 12F, FontStyle.Bold);
                lblQty.Dock = DockStyle.None;
            }
            else
            {
                lblTotalJS.Visible = false;
                lblQty.Dock = DockStyle.Fill;
            }
            GetSaleSheetNo();
            bizSale = new MILELOR.Cloud.POS.BLL.BizSale();
            // Background threads do not keep the process alive once the main thread ends. These
            // three methods run off the UI thread, so any control updates in them must be
            // marshalled back to it.
            Thread t = new Thread(this.TestNet); t.IsBackground = true; t.Start();
            Thread t2 = new Thread(this.TestVipNet); t2.IsBackground = true; t2.Start();
            Thread t3 = new Thread(this.TestGetOrder); t3.IsBackground = true; t3.Start();
            bizPosUser = new BizPosUser();
            // Passes the form's current screen location to the customer display.
            ShowDisplay.Show(Location);
            lblSoftName.Text = SysPara.softName + " [" + SysPara.BranchName + "]";
            lblSoftId.Text = UtilityHandler.ToStringEx(SysPara.softid, false);
            // Places the version label 1 pixel right of the logo, then places the software name at
            // the version label's right edge. Because its width is read after its text is set, a
            // longer version string pushes the name further right.
            lblVer.Left = picLog.Right + 1;
            lblVer.Text = SysPara.LocalVer;
            lblSoftName.Left = lblVer.Left + lblVer.Width;
            string expireDate =preSysPara.expire_date;            
            lblDueDate.Text = "到期日期:" + expireDate;
            lblJh.Text = "机号:" + SysPara.Jh;
            // The same expiry string shown in lblDueDate is handed to ShowMsg.
            ShowMsg(expireDate);
            ShowUpInfo();
            setQueryType();
            // Login happens only after the labels and query type are set up.
            bizPosUser.UserLogin();
            isprint = setupSet.setupPrintSet.IsPrint;
              // The icon follows the print flag: printNew when printing is on, noprintNew when it
              // is off.
              if (isprint) this.picIsPrint.BackgroundImage = global::MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.printNew;
                else this.picIsPrint.BackgroundImage = global::MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.noprintNew;
            string scaleType = setupSet.SelScaleShow.scalgeName;
            // Scale names are matched as exact, case-sensitive strings. A name that matches no
            // branch leaves the scale untouched, and three different names share the first branch.
            if(scaleType=="PS1XD"|| scaleType == "PS1X6" || scaleType == "PS1X-New")
            {
                EBDingJianNew.CreateComm();
            }else if(scaleType == "LONGFLY ACS-C6")
            {
                EBLongFly.ClearTocZero();
            }else if (scaleType == "中崎MSART-A182")
            {
                EBZhongQi.ClearTocZero();
            }else if (scaleType == "寺冈5800II")
            {
                EBSiGangII.ClearTocZero();
            }else if (scaleType == "PS1X-Old")
            {
                // Only this scale's start-up is wrapped. A failure is logged and Load carries on,
                // and IsInit is set only when CreateComm returned without throwing.
                try
                {
                  MILELOR.Cloud.POS.Device.EBDingJianPS1Old.CreateComm();
                  MILELOR.Cloud.POS.Device.EBDingJianPS1Old.IsInit = true;                    
                }catch(Exception ex)
                {
                     Log.Error(ex);
                }
            }
            // The display's serial port is opened only when the selected show device is exactly
            // VC110.
            if (setupSet.setupMoneyBox.SeledShowDevice == "VC110")
            {
                MILELOR.Cloud.POS.Device.HSDisplay.OpenHSCom();
            }
            LoadAutoLoadTimer();
            // The double-click handler is attached in code here rather than in the designer.
            // Running this line again would attach it twice and fire the handler twice per
            // double-click.
            dgvSaleDetail.CellDoubleClick += new DataGridViewCellEventHandler(dgvSaleDetail_CellDoubleClick);
        }                

        #region 初始化按钮图片

        /// <summary>
        /// Gives seven toolbar buttons their background images from the resources; Load calls it
        /// before the grid style is set up.
        /// </summary>
        private void InitButtonImage()
        {
            btnDis.BackImage = Resources.deal;
            btnSaleDetail.BackImage = Resources.saledetail;
            btnHelp.BackImage = Resources._return;
            btnGive.BackImage = Resources.give;
            btnMore.BackImage = Resources.more;
            btnVip.BackImage = Resources.vipQuery;
            btnReSale.BackImage = Resources.token; 
        }
        #endregion
               
        #endregion
    }
}
