/*
 * Holds part of the food-service point-of-sale main window: a Win32 idle-time check, the form's
 * sale, payment, member, display and layout state, and three button handlers. getIdleTick reports
 * how long the user has been idle. The constructor builds the designer controls and then the item
 * category and item business objects. Remarks pass through one shared field:
 * frmRemark_ResultRemark stores the incoming key/value dictionary and rebuilds the label text and
 * memo string from it, and frmRemark_SetRemarkEvent returns that same dictionary. The remark label
 * and the more button both open windows through ShowFrom, passing a ShowWindow value and two
 * nulls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using MILELOR.Cloud.POS.BLL;

using MILELOR.Cloud.POS.ControlEx;

using MILELOR.Cloud.POS.Device;

using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.ShopMall;
using MILELOR.Tools;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pay;

using System.Resources;

namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmMainFood : System.Windows.Forms.Form
    {

        #region "窗体拖动，双击最大化代码"
        /// <summary>
        /// Win32 call that fills plii with the tick count of the last keyboard or mouse input in
        /// the session; it returns false on failure.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);
        /// <summary>
        /// The Win32 LASTINPUTINFO that GetLastInputInfo fills: cbSize, then the tick count of the last input.
        /// </summary>
        public struct LASTINPUTINFO
        {
            public int cbSize;
            public uint dwTime;
        }
        /// <summary>
        /// Returns the milliseconds since the last input as the current tick count minus dwTime,
        /// both taken as uint. The unchecked subtraction survives TickCount wrapping: if the
        /// current tick is 100 after a wrap and dwTime is 4294967000, the result is 100 +
        /// 4294967296 - 4294967000 = 396. The uint result widens to long, so the value is never
        /// negative. A failed call returns 0, which looks the same as input that just happened.
        /// </summary>
        public long getIdleTick()
        {
            LASTINPUTINFO vLastInputInfo = new LASTINPUTINFO();
            // cbSize must hold the struct size (8 bytes here) before the call, or GetLastInputInfo
            // fails and the method returns 0.
            vLastInputInfo.cbSize = Marshal.SizeOf(vLastInputInfo);
            // 如果调用失败（返回0），则返回0
            if (!GetLastInputInfo(ref vLastInputInfo))
                return 0;
            else
                return unchecked((uint)Environment.TickCount - vLastInputInfo.dwTime);
        }
        #endregion

        private BizItemCls itemCls = null;
        private BizItemInfo itemInfo = null;
        private MILELOR.Cloud.POS.Pub.FrmDisplay frmdisplay = null;
        private Point offset;
        /// <summary>
        /// The main page index starts at 1 while the sub-category index starts at 0.
        /// </summary>
        private int indexPage = 1;//用于页面索引
        private int clsSubIndex = 0;//用于页面子类别索引


        private bi_itemparam itemParam = null;//商品参数实体
        private decimal FreeAmt = 0;//免单金额
        private decimal otherAmt = 0;

        /// <summary>
        /// This is a separate instance from itemInfo, which the constructor creates, so the two
        /// BizItemInfo fields never refer to the same object.
        /// </summary>
        private BizItemDetail bizDetail = new BizItemDetail();
        private BizItemInfo bizItemInfo = new BizItemInfo();

        private string saleDate = string.Empty;//消费日期
        private string strReMark = string.Empty;//备注信息
        private string AuthOperId = string.Empty;//权限验证账号
        private List<pos_pay> pays = null;//集合
        /// <summary>
        /// Holds the last dictionary passed to frmRemark_ResultRemark. It stays null until the
        /// first call, and frmRemark_SetRemarkEvent returns it as is.
        /// </summary>
        Dictionary<string, string> remarks = null;
        vip_infoResult vipInfo = null;//VIP登录信息
        private string saleMan = string.Empty;//销售人员
        private MILELOR.Cloud.POS.ControlEx.FrmWait frmwait = null;
        /// <summary>
        /// The network state starts as OffLine.
        /// </summary>
        private NetState oldNet = NetState.OffLine;
        private string memo = "";
        private string deskNo = string.Empty;//桌台号
        private MILELOR.Cloud.POS.ControlEx.UserItemFood paenEx = null;
        private string vipType = string.Empty;//VIP帐户类型
        private bool isIntegral = false;//积分方式
        private string sheetNo = string.Empty;//订单注号
        private string operateFlag = "";//运行标识
        private MILELOR.Cloud.POS.BLL.BizPosUser bizPosUser = null;
        private BizItemSize bizItemSize = new BizItemSize();
        Image img = null;//图片



        bool isprint = false;//是否打印前台小票

        SetupSet setupSet = null;//设置参数集合

        private string scanBarcode = string.Empty;//扫描器返回条码

        private List<string> tokenList = new List<string>();//消费挂账账户，如果多次挂账，记录账户
        private int debtCount = 0;//挂账第几次统计
        UserItemFood tmpctrl = null;

        private Bntex btnClsPre;
        private PanelLine panelLine1;
        private PanelLine panelLine4;
        private Bntex btnSubClsPre;
        private Bntex btnClsNext;
        private Bntex btnSubClsNext;
        private System.Threading.Thread thdPrint = null;
        private bool isNoPayRet = false;//是否无实付交易
        private string orgsheetNo = string.Empty;//原交易单据
        private bool isCancelVip = false;

        private PictureBox picHelp;
        private ToolTip toolTip1;
        private PictureBox picOpnMgr;

        private bool isListen = true;//用于列出界面姓名标识，避免没有生成完成，Vip的姓名也加载了

        #region "变量"
        /// <summary>
        /// 会员卡号
        /// </summary>
        private string vipNo = string.Empty;
        #endregion

        #region "商品信息集合"
        private List<UserItemFood> tmpUserItemList = new List<UserItemFood>();

        private List<UserItemFood> itemList = new List<UserItemFood>();

        /// <summary>
        /// 销售菜品控件集合: the dish lines of the sale, in the order they were added (FrmCommon counts
        /// a dish's quantity over them).
        /// </summary>
        public static List<UserItemFood> listUserItemFood = new List<UserItemFood>();
        #endregion

        /// <summary>
        /// 广告锁: one customer-display refresh at a time.
        /// </summary>
        public static object obShowAd = new object();

        /// <summary>
        /// 是否显示商品图片 on the customer display.
        /// </summary>
        private static bool isShowItemPic = false;
        private decimal oldkg = 0;//记录称重商品改重量前数值；

        private string disType = "discount";//VIP折扣方式  两种 一种为打折比例，一种为折扣方式

        Pay.CMBC.BwCMBCBLL cmbc = new Pay.CMBC.BwCMBCBLL();//民生扫码付款使用

        int lockTime = 0;//自动待机时间记录

        #region "支付部分使用变量"
        private decimal dPaidTotal = 0;                 //已付款额
        private decimal dPayAmt = 0;                    //输入的实付金额
        private decimal dQnty = 0;                      //商品总数量
        private decimal tmpAmt = 0;                     //存放原始数字按钮区信息
        #endregion
        private PanelLine pnlTitle2;
        private PanelLine pnlClose;
        private System.Windows.Forms.Label lblNet;//网络状态显示
        private PanelLine panelLine12;
        private System.Windows.Forms.Label lblBranchName;
        private System.Windows.Forms.PictureBox picChangeWin;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblUpdata;
        private System.Windows.Forms.Label lblVer;
        private System.Windows.Forms.Label lblSoftName;


        private PanelLine pnlLeft;
        private System.Windows.Forms.Label label17;
        private PanelLine panelLine2;
        private PanelLine panelLine3;
        private PanelLine pnlMain;
        private PanelLine pnlSaleDetail;
        private PanelLine pnlPage;
        private PanelLine pnlVipInfo;
        private PanelLine pnlPay;
        private PanelLine panelLine5;
        private Bntex btnReset;
        private Bntex btnMore;
        private Bntex btnChange;
        private PanelLine panelLine7;
        private PanelLine panelLine6;
        private Bntex btnTaste;
        private Bntex btnDel;
        private Bntex btnQty;
        private Bntex btnSub;
        private Bntex btnAdd;
        private Bntex btnDetailcs;
        private Bntex btnVipInfo;
        private PanelLine pnlBody;

        private PanelLine panelLine14;


        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPay;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtChange;
        private System.Windows.Forms.Label label2;


        private Bntex btnNum7;
        private Bntex bntex22;
        private Bntex bntex21;
        private Bntex btnNum0;
        private Bntex btnNum3;
        private Bntex btnNum2;
        private Bntex btnNum1;
        private Bntex btnNum6;
        private Bntex btnNum5;
        private Bntex btnNum4;
        private Bntex btnNum9;
        private Bntex btnNum8;
        private Bntex bntex26;
        private Bntex bntex25;
        private Bntex bntex24;
        private Bntex bntex23;
        private Bntex btnOtherPayWay;
        private Bntex btnDeskNo;
        private Bntex btnAllDis;
        private Bntex btnSaleMan;
        private Bntex bntPay;
        private Bntex btnOpenCashBox;
        private Bntex btnSaleQuery;
        private Bntex btnLock;
        private Bntex btnGive;
        private Bntex btnQuery;
        private Bntex btnFreeOrder;
        private PanelLine panelLine16;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblQnty;
        private System.Windows.Forms.Label label10;
        private Bntex btnNext;
        private Bntex btnUp;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblMsg;




        private PanelLine pnlItemCls;
        private PanelLine pnlItemCls2;
        private PanelLine pnlItemBigCls;
        private PanelLine pnlItemInfo;

        /// <summary>
        /// 定义条码枪扫码枪判断值
        /// </summary>
        private bool isLeft = false;

        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pickeyboard;
        private string sLongSheetNo = string.Empty;//长订单号

        private System.Windows.Forms.Button bntConNet;
        private PanelLine pnlRight;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label7;

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblChange;
        private System.Windows.Forms.Label lblSheetNo;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblRemark;

        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblVipNo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblJhNo;

        private System.Windows.Forms.Label lblStore;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblVipName;
        private System.Windows.Forms.Label lblOrder;
        private System.Windows.Forms.Timer tmrNow;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblIntegral;
        private System.Windows.Forms.Timer tmrChkLock;
        private Bntex btnSaveSale;
        private System.Windows.Forms.PictureBox picIsPrint;
        private Bntex btnChangePri;

        private bool isVipZC = true;
        private bool isVipFL = true;

        private bool isVipPay = true;

        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblSoftId;


        private bool isOk = false;

        #region "参数变量"
        private string sysval = "0";//会员余额参与找零

        decimal changeZC = 0;//会员余额参与找零值

        private bool ispay = false;//用于判断是不是按了支付按钮
        #endregion
        /// <summary>
        /// Created at field initialization rather than through the components container.
        /// </summary>
        private System.Windows.Forms.Timer timerShow = new System.Windows.Forms.Timer();


        private MILELOR.Cloud.POS.BLL.BizSale bizSale = new MILELOR.Cloud.POS.BLL.BizSale();//销售业务类
        private bool finish = false;
        private bool isSync = true;//单据同步控制标识；

        private QueryType queryType = QueryType.onLine;
        /// <summary>
        /// 本次实付
        /// </summary>
        private decimal thisPayAmt = 0;
        /// <summary>
        /// 已付实付
        /// </summary>
        private decimal yfPayAmt = 0;
        private UserAmt uTotalAmt;
        private UserAmt uReceipt;
        private System.Windows.Forms.Label label5;
        private PanelLine panelLine10;
        private PanelLine panelLine9;

        private PanelEx panlPayDisplay;
        private LabelEx lblGiveChange;
        private LabelEx lblAccepted;
        private LabelEx lblReceivable;

        /// <summary>
        /// 当前支付方式
        /// </summary>
        private string pay_way = "100";

        private Bntex btnToken;
        /// <summary>
        /// 当前支付方式名称
        /// </summary>
        private string payWayName = "";//
        private PanelLine panelLine8;
        private string payWay = "";//支付渠道



        private int clsIndex = 1;
        private int indexPage1 = 1;
        private System.Windows.Forms.PictureBox picForeAndBackDisplay;
        private System.Windows.Forms.Label lblSaleMan;
        private bool isShowDialog = true;
        private FrmKeyboardCommon keyboard = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent has to run first so that the designer-declared controls exist. The
        /// business objects are created afterwards and are non-null from then on.
        /// </summary>
        public FrmMainFood()
        {
            InitializeComponent();
            itemCls = new BizItemCls();
            itemInfo = new BizItemInfo();
        }

        /// <summary>
        /// Opens the remark window with no extra arguments. The result comes back through
        /// frmRemark_ResultRemark.
        /// </summary>
        private void lblRemark_Click(object sender, EventArgs e)
        {
            ShowFrom(ShowWindow.Remark, null, null);
        }

        /// <summary>
        /// Stores the dictionary by reference and then rebuilds both strings from empty, so
        /// repeated calls replace the old remarks instead of appending to them. Entries follow the
        /// dictionary's enumeration order. For example, {k1:A, k2:B} gives strReMark "A;B;" with
        /// the label showing "A;B", and memo "k1,A;k2,B;" with its trailing semicolon kept. An
        /// empty dictionary leaves both strings and the label empty. A null argument makes the
        /// foreach throw, and the catch logs the exception. By then the stored remarks are null and
        /// both strings are already cleared, but the label still shows its old text.
        /// </summary>
        private void frmRemark_ResultRemark(Dictionary<string, string> remarks)
        {
            try
            {
                this.remarks = remarks;
                strReMark = string.Empty;
                memo = string.Empty;
                foreach (KeyValuePair<string, string> k in remarks)
                {
                    strReMark = strReMark + k.Value + ";";
                    memo = memo + k.Key + "," + k.Value + ";";
                }
                // Only the trailing separators are trimmed for display. memo keeps its final
                // semicolon.
                lblRemark.Text = strReMark.TrimEnd(';');
            }
            catch (Exception m)
            {
                Log.WriteLog(typeof(FrmMainFood), m);
            }
        }

        /// <summary>
        /// Returns the stored instance, not a copy, so a caller that edits it changes the form's
        /// remarks. It returns null before any result has been received.
        /// </summary>
        private Dictionary<string, string> frmRemark_SetRemarkEvent()
        {
            return remarks;
        }

        /// <summary>
        /// Opens the "more" window through the same ShowFrom path as the remark label.
        /// </summary>
        private void btnMore_Click(object sender, EventArgs e)
        {
            ShowFrom(ShowWindow.More, null, null);
        }
    }
}
