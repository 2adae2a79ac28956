/*
 * Checkout panel for a table's bill: it works out the amount due, fills a grid of payment rows and
 * lays out the payment buttons. The host calls OnPay (or RetDeskPay later), which stores the desk,
 * guest count, member and rounding values in fields and then calls InitializeData. InitializeData
 * pulls the sale through GetPayInfosEvent and the payable and free amounts through GetPayAmtEvent,
 * and adds room charges from BizDiscount.DeskCost. It adds the deposit terms when deposit payment
 * is on, subtracts the free amount and any rounding, then lists a promotion row and the earlier
 * payments. The Load handler only arranges the layout for bar or non-bar mode and for deposit or
 * no deposit, and hooks static voucher delegates. Almost all state is held in instance fields that
 * these methods read and overwrite in turn, so the order of calls matters.
 */
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.Payment;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
namespace MILELOR.Food.POS
{
    /// <summary>
    /// 结账界面
    /// </summary>
    public partial class UCtrlPay : UserControl
    {
        private MILELOR.Food.ControlEx.FrmWait frmwait = null;

        #region 共通

        private MILELOR.Food.POS.BLL.BizDeal bizDeal = new MILELOR.Food.POS.BLL.BizDeal();

        /// <summary>
        /// InitializeData calls DeskCost on this object; its pipe-separated result supplies the
        /// service, minimum, cover and overtime charges.
        /// </summary>
        private MILELOR.Food.POS.BLL.BizDiscount bizDiscount = new MILELOR.Food.POS.BLL.BizDiscount();

        /// <summary>
        /// InitializeData queries this with the final amount due and the member type; a returned
        /// spend-and-reduce offer is added to the grid as a payment row and to thisPayAmt.
        /// </summary>
        private MILELOR.Food.POS.BLL.BizPromotion Promotion = new MILELOR.Food.POS.BLL.BizPromotion();

        /// <summary>
        /// 预约中心
        /// </summary>
        private MILELOR.Food.POS.BLL.BizDeskBooking bizDeskBook = new MILELOR.Food.POS.BLL.BizDeskBooking();

        /// <summary>
        /// 会员卡
        /// </summary>
        MILELOR.Food.Model.Result result = null;

        /// <summary>
        /// Signature of GetPayInfosEvent; the host returns the current sale, and InitializeData
        /// reads its master discount (in bar mode) and its posPays list.
        /// </summary>
        public delegate MILELOR.Food.Model.PosSaleParam GetPayInfosDlgt();

        /// <summary>
        /// Signature of GetPayAmtEvent; InitializeData takes sheetNo, Payable and Free from the
        /// returned PayInfo.
        /// </summary>
        public delegate MILELOR.Food.Model.PayInfo GetPayAmtDlgt();

        /// <summary>
        /// 封装vPay管理类
        /// </summary>
        private MILELOR.Food.POS.Payment.VPayController vPayController = new VPayController();

        #endregion

        #region 变量定义

        /// <summary>
        /// 单据号
        /// </summary>
        string sheetNo = string.Empty;

        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal accountAmt = 0.00m;

        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal saleAmt = 0.00m;

        /// <summary>
        /// 本次支付总额
        /// </summary>
        public decimal thisPayAmt = 0.00m;

        /// <summary>
        /// 是否处理完毕
        /// </summary>
        bool isOk = false;

        /// <summary>
        /// 代金券
        /// </summary>
        MILELOR.Food.Model.pos_master master = null;

        private Thread thdPrint;

        public RefreshPay _RefreshPay;

        /// <summary>
        /// Cleared at each OnPay so vouchers from a previous bill are not carried over; the Load
        /// handler subscribes this instance to the static gift voucher delegates.
        /// </summary>
        public Dictionary<string, decimal> dicGiftVoucherPay = new Dictionary<string, decimal>();

        public Dictionary<string, decimal> dicGiftVoucherPayNoNum = new Dictionary<string, decimal>();

        public Dictionary<string, decimal> dicZDStampPay = new Dictionary<string, decimal>();

        bool finish = false;

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string cardNo = string.Empty;

        /// <summary>
        /// 营业日期
        /// </summary>
        string operDate = string.Empty;

        /// <summary>
        /// 折扣系数
        /// </summary>
        private decimal disrebate = 1;

        /// <summary>
        /// 会员信息(DB)
        /// </summary>
        private MILELOR.Food.Model.vip_infoParam vipInfo = null;

        /// <summary>
        /// 会员信息(API)
        /// </summary>
        private MILELOR.Food.Model.ShopMall.ZDVipInfo zdvipInfo = null;

        /// <summary>
        /// 付账图像
        /// </summary>
        Image img = null;

        /// <summary>
        /// 结算BLL
        /// </summary>
        MILELOR.Food.POS.BLL.BizSale bizSale = new BizSale();

        /// <summary>
        /// 支付方式
        /// </summary>
        public string payWay = "100";

        bool isSync = true;

        /// <summary>
        /// 包房信息
        /// </summary>
        MILELOR.Food.Model.bi_deskroom_statusParam deskInfo = null;

        string vip_pass = string.Empty;

        /// <summary>
        /// 台位类型
        /// </summary>
        public string drtype_no = string.Empty;

        /// <summary>
        /// 就餐人数
        /// </summary>
        int peopleNum = 1;

        /// <summary>
        /// 销售单信息
        /// </summary>
        MILELOR.Food.Model.PosSaleParam saleParam = new MILELOR.Food.Model.PosSaleParam();

        /// <summary>
        /// Copied from LocalConfig.IsPayDeposit in the Load handler. When true, the layout shows
        /// btnBuffetAmt and InitializeData adds buffetAmt (and, in bar mode, GetYsDeposit) to the
        /// amount due.
        /// </summary>
        bool PayDeposit = false;

        /// <summary>
        /// 合作单位
        /// </summary>
        public string Cmpy_no = "";

        /// <summary>
        /// 低消金额
        /// </summary>
        public decimal Parmincons_amt = 0;

        /// <summary>
        /// 包房盖垫
        /// </summary>
        public decimal cover_amt = 0;

        /// <summary>
        /// 服务费
        /// </summary>
        public decimal service_amt = 0;

        /// <summary>
        /// 服务费比例
        /// </summary>
        public decimal service_percent = 0;

        /// <summary>
        /// 超时金额
        /// </summary>
        public decimal Overmoney_amt = 0;

        /// <summary>
        /// 低消原收金额
        /// </summary>
        private decimal Parmincons_org_amt = 0;

        /// <summary>
        /// 盖垫原收金额
        /// </summary>
        private decimal cover_org_amt = 0;

        /// <summary>
        /// 服务费原收金额
        /// </summary>
        private decimal service_org_amt = 0;

        /// <summary>
        /// 超时原收金额
        /// </summary>
        private decimal Overmoney_org_amt = 0;

        /// <summary>
        /// Set from OnPay's orgAmt argument on every call.
        /// </summary>
        private decimal OrgAmt = 0;

        /// <summary>
        /// Set from OnPay's discount argument on every call.
        /// </summary>
        private decimal Discount = 0;

        /// <summary>
        /// 餐饮消费最低
        /// </summary>
        public decimal mincons_amt = 0;

        /// <summary>
        /// 预点菜
        /// </summary>
        public bool IsPreDeposit = false;

        private int count = 0;

        private int iPageIndex = 1;

        private int iPageSize = 1;

        private string DZcover_amt = null;

        private string DZservice_amt = null;

        /// <summary>
        /// When true, InitializeData skips the automatic rounding for that pass; it is set back to
        /// false once the grid has been filled, so the skip lasts one pass only.
        /// </summary>
        private bool DZmlAmt = false;

        #endregion 变量定义

        #region 控件

        /// <summary>
        /// Child controls; the Load handler moves panelFrameTitleEx3, panelFrameEx3 and butBarPay
        /// and resizes txtPay, while InitializeData writes the lbl* labels with TryMath text.
        /// </summary>
        private MILELOR.Food.ControlEx.PanelEx pnlOtherPay;
        private MILELOR.Food.ControlEx.ButtonForImage btnBankPay;
        private MILELOR.Food.ControlEx.ButtonForImage btnVipPay;
        private MILELOR.Food.ControlEx.ButtonForImage btnWxPay;
        private MILELOR.Food.ControlEx.ButtonForImage btnZfbPay;
        private MILELOR.Food.ControlEx.PanelEx pnlKey;
        private MILELOR.Food.ControlEx.ButtonEx btn7;
        private MILELOR.Food.ControlEx.ButtonEx btn8;
        private MILELOR.Food.ControlEx.ButtonEx btn4;
        private MILELOR.Food.ControlEx.ButtonEx btnAccount;
        private MILELOR.Food.ControlEx.ButtonEx btn5;
        private MILELOR.Food.ControlEx.ButtonEx btnDel;
        private MILELOR.Food.ControlEx.ButtonEx btn1;
        private MILELOR.Food.ControlEx.ButtonEx btn0;
        private MILELOR.Food.ControlEx.ButtonEx btn3;
        private MILELOR.Food.ControlEx.ButtonEx btn01;
        private MILELOR.Food.ControlEx.ButtonEx btn6;
        private MILELOR.Food.ControlEx.ButtonEx btn2;
        private MILELOR.Food.ControlEx.ButtonEx btn9;
        private MILELOR.Food.ControlEx.ButtonEx btn10;
        private MILELOR.Food.ControlEx.ButtonEx btn100;
        private MILELOR.Food.ControlEx.ButtonEx btn20;
        private MILELOR.Food.ControlEx.ButtonEx btn50;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.PanelEx pnlAmt;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx9;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblMinconsAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx13;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx8;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblServiceAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx11;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx6;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblovermoneyAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx9;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx4;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblSaleAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx7;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx1;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx1;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblAccountAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx4;
        private MILELOR.Food.ControlEx.ButtonForImage btnCmpyPay;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx11;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblDisAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx10;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx10;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblCoverAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx8;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private MILELOR.Food.ControlEx.ButtonForImage btnVPay;
        private MILELOR.Food.ControlEx.PanelEx pnlLeft;
        private MILELOR.Food.ControlEx.PanelEx pnlNext;
        private MILELOR.Food.ControlEx.ButtonEx btnNextPage;
        private System.Windows.Forms.Panel pnlSelfPay;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx12;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblFreeAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx12;
        private MILELOR.Food.ControlEx.TextBoxEx txtPay;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx3;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx3;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.BtnOnOff btnPrint;
        private MILELOR.Food.ControlEx.ButtonEx butBarPay;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.LabelEx lblPayStatus;
        /// <summary>
        /// Payment rows. Cells are addressed by column name (colFlow, colPayWay, colPayAmt,
        /// colIsNew and the others), so renaming a column breaks InitializeData at run time rather
        /// than at compile time.
        /// </summary>
        private MILELOR.Food.ControlEx.DataGridViewEx dgvPayInfos;
        private MILELOR.Food.ControlEx.PanelEx panelEx5;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx5;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblWaitPayAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx15;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblMLAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx14;
        private MILELOR.Food.ControlEx.PanelEx panelEx6;
        private MILELOR.Food.ControlEx.PanelEx panelEx7;
        private MILELOR.Food.ControlEx.PanelEx panelEx8;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx2;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblChange_Amt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx2;
        private MILELOR.Food.ControlEx.PanelEx panelEx9;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx7;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblPaidAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx6;
        private MILELOR.Food.ControlEx.PanelEx panelEx10;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx5;
        private MILELOR.Food.ControlEx.ButtonForImage butSFZFPay;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx13;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblBuffetAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx17;
        private MILELOR.Food.ControlEx.PanelEx pnlKeyBoard;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx14;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx txtYSDeposit;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx18;
        private MILELOR.Food.ControlEx.PanelEx pnlPay;
        public MILELOR.Food.ControlEx.ButtonEx btnBuffetAmt;
        /// <summary>
        /// colIsNew marks where a row came from: "1" for the promotion row added automatically, "3"
        /// for a payment already stored on the sale.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colFlow;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayWayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayWay;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCardNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIsNew;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTransNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_memo;

        #endregion 控件

        /// <summary>
        /// Only builds the child controls; amounts and rows are filled later by OnPay or
        /// RetDeskPay.
        /// </summary>
        public UCtrlPay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 已支付金额
        /// </summary>
        public decimal paidAmt
        {
            // OnPay sets this to 0. InitializeData compares it with the amount due when it
            // prefills the entry box, but its own paid-amount loop does not update it.
            get;
            set;
        }

        /// <summary>
        /// 本次收款找回金额
        /// </summary>
        private decimal changeAmt
        {
            // Reset to 0 at the start of every InitializeData pass.
            get;
            set;
        }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal freeAmt
        {
            // Filled from PayInfo.Free and subtracted in every amount-due formula in
            // InitializeData.
            get;
            set;
        }

        /// <summary>
        /// 包台金额
        /// </summary>
        public decimal buffetAmt
        {
            // Zeroed at the start of InitializeData. It stays non-zero only if deposit mode is on
            // and getdeposit returns true, and it enters the amount due only in deposit mode.
            get;
            set;
        }

        /// <summary>
        /// 特惠扣费
        /// </summary>
        public decimal spec_amtfree
        {
            get;
            set;
        }

        /// <summary>
        /// 礼品卡支付
        /// </summary>
        public decimal GiftPay
        {
            get;
            set;
        }

        /// <summary>
        /// 抹零金额
        /// </summary>
        private decimal mlAmt
        {
            // Rounding-off amount. OnPay passes a value in. InitializeData subtracts a non-zero
            // value directly; when the value is zero it may compute one from price rounding and
            // keep it in this property.
            get;
            set;
        }

        public List<MILELOR.Food.Model.pos_detail> SaleDetail
        {
            get;
            set;
        }

        private string transNo
        {
            get;
            set;
        }

        /// <summary>
        /// 客户姓名
        /// </summary>
        private string Cus_Man
        {
            get;
            set;
        }
        /// <summary>
        /// 企业/协议名
        /// </summary>
        public string Cmpy_Name
        {
            set;
            get;
        }

        #region 事件定义

        /// <summary>
        /// 获取已选择支付信息
        /// </summary>
        public event GetPayInfosDlgt GetPayInfosEvent;

        /// <summary>
        /// 获取支付金额
        /// </summary>
        public event GetPayAmtDlgt GetPayAmtEvent;

        /// <summary>
        /// 支付完成事件
        /// </summary>
        public event Action<string> EventPayFinishResult;

        /// <summary>
        ///清台结果
        /// </summary>
        public event Action<string> EventDeskClearFinishResult;

        /// <summary>
        /// 挂账结果
        /// </summary>
        public event Action<string> EventFootTheBillResult;

        public event Action<string> EventResult;

        #endregion 事件定义

        private void UCtrlPay_Load(object sender, EventArgs e)
        {
            PayDeposit = LocalConfig.IsPayDeposit;
            // There are four layouts: non-bar or bar, each with or without deposit. The deposit
            // layouts narrow txtPay and panelFrameEx3 (to 277/296 and 177/196) to make room for
            // btnBuffetAmt, while the others widen them (to 370/389 and 277/296).
            if (!MILELOR.Food.Model.PosConfig.PosInstance.itemSetup.isBar)
            {
                if (PayDeposit)
                {
                    this.panelFrameTitleEx3.Location = new Point(320, 3);
                    this.panelFrameEx3.Location = new Point(409, 2);
                    this.butBarPay.Location = new Point(610, 3);
                    this.txtPay.Width = 277;
                    this.panelFrameEx3.Width = 296;
                    this.butBarPay.Visible = false;
                    btnBuffetAmt.Visible = true;
                }
                else
                {
                    this.panelFrameTitleEx3.Location = new Point(213, 3);
                    this.panelFrameEx3.Location = new Point(314, 3);
                    this.txtPay.Width = 370;
                    this.panelFrameEx3.Width = 389;
                    btnBuffetAmt.Visible = false;
                    butBarPay.Visible = false;
                    butBarPay.Location = new Point(508, 3);
                }
            }
            else
            {
                if (PayDeposit)
                {
                    // Only the bar-with-deposit layout makes panelFrameEx13 visible.
                    this.panelFrameEx13.Visible = true;
                    this.panelFrameTitleEx3.Location = new Point(320, 3);
                    this.panelFrameEx3.Location = new Point(409, 2);
                    this.butBarPay.Location = new Point(610, 3);
                    this.txtPay.Width = 177;
                    this.panelFrameEx3.Width = 196;
                    btnBuffetAmt.Visible = true;
                }
                else
                {
                    this.panelFrameTitleEx3.Location = new Point(217, 3);
                    this.btnBuffetAmt.Visible = false;
                    this.panelFrameEx3.Location = new Point(306, 2);
                    this.txtPay.Width = 277;
                    this.panelFrameEx3.Width = 296;
                }

                // In bar mode the checkout button is relabelled 清台 (clear table).
                this.btnAccount.ButtonText = "清台";
            }


            // The numeric keypad and bank card list are set up on each load, after the layout has
            // been fixed.
            RegNumKeyboard();
            LoadBankCard();

            // The print toggle starts from PrintSetup.IsNormalPrint every time the control loads.
            if (MILELOR.Food.Model.PosConfig.PosInstance.PrintSetup.IsNormalPrint)
            {
                this.btnPrint.Checked = true;
            }
            else
            {
                this.btnPrint.Checked = false;
            }

            // The WeChat button text changes only when the system value tx_pay is exactly "1".
            if (MILELOR.Utility.Utils.ToStringEx(MILELOR.Food.POS.BLL.BizSystem.GetValue("tx_pay", false)) == "1") this.btnWxPay.ButtonText = "腾讯云F7";
            // The handlers are added to static delegates with +=. From then on those delegates
            // hold a reference to this control, and each further Load adds the handlers again.
            MILELOR.Food.Model.Static.StaticDelegate._GiftVoucherPay += GetdicGiftVoucherPay;
            MILELOR.Food.Model.Static.StaticDelegate._NoNumGiftVoucherPay += GetdicGiftVoucherPayNoNum;
            this.butSFZFPay.Visible = MILELOR.Food.Model.Static.StaticModel.IsSFZFVisible;
        }


        public event Action<MILELOR.Food.Model.bi_deskroom_statusParam> EventResultDeskInfo;

        /// <summary>
        /// 存储已绑定的总单
        /// </summary>
        private List<MILELOR.Food.Model.bi_deskroom_statusParam> sourceDrNo;


        /// <summary>
        /// 快捷支付
        /// </summary>
        /// <param name="deskInfo"></param>
        public void OnPay(MILELOR.Food.Model.bi_deskroom_statusParam deskInfo, string drtype_no, int peopleNum, MILELOR.Food.Model.vip_infoParam vipInfo, decimal MlAmt, decimal orgAmt, decimal discount)
        {
            // main_flag "4" or "5" takes the joined-desk path: the desks linked to this sheet are
            // fetched and the current one is removed, so sourceDrNo holds only the other desks. If
            // the current sheet is not in the list, FirstOrDefault yields null and Remove simply
            // returns false.
            if (deskInfo.main_flag == "4" || deskInfo.main_flag == "5")
            {
                sourceDrNo = new MILELOR.Food.POS.BLL.BizDesk().GetUnionDeskInfo(deskInfo.sheet_no);
                sourceDrNo.Remove(sourceDrNo.Where(p => p.sheet_no == deskInfo.sheet_no).FirstOrDefault());
            }
            else
            {
                // The null-conditional call avoids a throw when no joined desk has been paid yet
                // and sourceDrNo is still null.
                sourceDrNo?.Clear();
            }
            this.OrgAmt = orgAmt;
            this.Discount = discount;
            this.dicGiftVoucherPay.Clear();
            this.dicGiftVoucherPayNoNum.Clear();
            // The paid label and paidAmt are zeroed before the new bill is loaded.
            this.lblPaidAmt.Text = "0";
            this.paidAmt = 0;
            // The pay panel is re-centred on each call, so it follows any size change made since
            // the last payment.
            this.SetLocation();
            this.vipInfo = vipInfo;
            this.deskInfo = deskInfo;
            this.drtype_no = drtype_no;
            this.peopleNum = peopleNum;
            this.mlAmt = MlAmt;

            // InitializeData must run after deskInfo, peopleNum and mlAmt are stored, because it
            // reads deskInfo.main_flag and mlAmt.
            this.InitializeData();
            this.isOk = false;
            // SetQuickKey receives the accountAmt that InitializeData has just computed.
            this.SetQuickKey(this.accountAmt);
            this.SetPayStatus();

            this.txtPay.Focus();
        }

        /// <summary>
        /// Reloads using the deskInfo, vipInfo and mlAmt left by the last OnPay. deskInfo must
        /// already be set, because InitializeData dereferences deskInfo.main_flag; with a null
        /// deskInfo the exception is caught and only logged.
        /// </summary>
        public void RetDeskPay(string drtype_no, int peopleNum)
        {
            this.drtype_no = drtype_no;
            this.peopleNum = peopleNum;

            this.InitializeData();
            this.isOk = false;
            this.SetQuickKey(this.accountAmt);
            this.SetPayStatus();
            // The pay click handler and then the checkout click handler are invoked directly with
            // null sender and args, in that order, so neither handler may rely on its arguments.
            this.btnPay_Click(null, null);
            this.btnAccount_Click(null, null);
        }

        private void SetLocation()
        {
            int y;
            // Centres pnlPay in the space below pnlOtherPay, e.g. Height 600, pnlOtherPay 100 and
            // pnlPay 300 give (600-100-300)/2+100 = 200.
            y = (this.Height - this.pnlOtherPay.Height - this.pnlPay.Height) / 2 + this.pnlOtherPay.Height;
            // Clamp for a control much shorter than the two panels, e.g. Height 0 with panels of
            // 100 and 300 gives -200+100 = -100, which becomes 0. The x value in the next line has
            // no such clamp.
            if (y <= 0)
            {
                y = 0;
            }
            this.pnlPay.Location = new Point((this.Width - this.pnlPay.Width) / 2, y);
            this.pnlPay.Update();
        }


        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitializeData()
        {
            // Any exception is only written to the log, so the labels and amounts keep whatever
            // state they had reached, and the caller gets no signal.
            try
            {
                // Every charge is zeroed first, so a desk whose DeskCost call fails or is skipped
                // does not keep the previous bill's charges.
                changeAmt = 0.00m;
                Overmoney_amt = 0;  //超时金额
                service_amt = 0;    //服务费
                mincons_amt = 0;    //低消金额
                Parmincons_amt = 0; //包厢低消
                cover_amt = 0;      //盖垫
                thisPayAmt = 0;

                this.buffetAmt = 0;
                this.txtYSDeposit.Text = "0.00";
                SetDefaultDepositAmt();
                //获取已支付金额
                if(dgvPayInfos.Rows != null)
                this.dgvPayInfos.Rows.Clear();
                // Without a handler, saleParam keeps the previous sale, which starts as an empty
                // PosSaleParam.
                if (GetPayInfosEvent != null)
                {
                    saleParam = GetPayInfosEvent();
                }
                
                //获取应付金额
                if (GetPayAmtEvent != null)
                {
                    MILELOR.Food.Model.PayInfo result = GetPayAmtEvent();
                    this.sheetNo = result.sheetNo;
                    this.saleAmt = result.Payable;
                    this.freeAmt = result.Free;
                }

                // Desks with main_flag "2" or "3" skip DeskCost, so their service, minimum, cover
                // and overtime stay at the 0 set above.
                if (deskInfo.main_flag != "2" && deskInfo.main_flag != "3")
                {                    //获取包房信息及消费
                    MILELOR.Food.Model.Calculation.DiscountParam Params = new MILELOR.Food.Model.Calculation.DiscountParam();
                    Params.softid = MILELOR.Food.Model.SysParam.softId;
                    Params.sheetNo = this.sheetNo;
                    // In bar mode DeskCost gets a separate sale built from the master discount,
                    // with the current saleAmt as real_amt; saleParam.master must therefore be set
                    // by the host.
                    if (MILELOR.Food.Model.PosConfig.PosInstance.itemSetup.isBar)
                    {
                        Params.discount = saleParam.master.discount;
                        Params.PosSale = new MILELOR.Food.Model.PosSaleParam();
                        Params.IsPosBar = true;
                        Params.discount = saleParam.master.discount;
                        Params.PosSale.master = new MILELOR.Food.Model.pos_master();
                        Params.PosSale.master.discount = saleParam.master.discount;
                        Params.PosSale.master.real_amt = saleAmt;
                    }
                    MILELOR.Food.Model.BizResult result = bizDiscount.DeskCost(Params);
                    if (result.bResult)
                    {
                        // Expected field order is service|minimum|cover|overtime, e.g. "10|0|5|0"
                        // gives service 10, minimum 0, cover 5 and overtime 0. Any other field
                        // count leaves all four at 0.
                        string[] str = MILELOR.Utility.Utils.ToStringEx(result.oResult).Split('|');
                        if (str.Length == 4)
                        {
                            service_amt = MILELOR.Utility.Utils.ToDecimal(str[0]);
                            cover_amt = MILELOR.Utility.Utils.ToDecimal(str[2]);
                            mincons_amt = MILELOR.Utility.Utils.ToDecimal(str[1]);
                            Overmoney_amt = MILELOR.Utility.Utils.ToDecimal(str[3]);
                            service_percent = MILELOR.Utility.Utils.ToDecimal(str[3]);
                        }
                    }
                }

                if (PayDeposit)
                {
                    // buffetAmt is cleared when getdeposit returns false; otherwise it keeps the
                    // value it has at this point.
                    if (!this.getdeposit())
                    {
                        this.buffetAmt = 0;
                    }
                }
                else
                    this.buffetAmt = 0;

                // Stamp of the moment the bill was loaded, with milliseconds.
                this.operDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                this.lblSaleAmt.Text = MILELOR.Utility.Utils.TryMath(this.saleAmt);
                this.lblMinconsAmt.Text = MILELOR.Utility.Utils.TryMath(mincons_amt);
                this.lblBuffetAmt.Text = MILELOR.Utility.Utils.TryMath(this.buffetAmt);
                // The charges as loaded are copied into the *_org_amt fields, separate from the
                // working fields that other code may change.
                this.Parmincons_org_amt = mincons_amt;
                this.cover_org_amt = cover_amt;
                this.service_org_amt = service_amt;
                this.Overmoney_org_amt = Overmoney_amt;
                this.lblCoverAmt.Text = MILELOR.Utility.Utils.TryMath(cover_amt);
                this.lblServiceAmt.Text = MILELOR.Utility.Utils.TryMath(service_amt);
                this.lblovermoneyAmt.Text = MILELOR.Utility.Utils.TryMath(Overmoney_amt);
                this.lblFreeAmt.Text = MILELOR.Utility.Utils.TryMath(this.freeAmt);

                // Example: sale 100, minimum 0, cover 5, service 10, overtime 0, buffet 20 and
                // free 15 give 120 in non-bar deposit mode and 100 without deposit; bar mode with
                // deposit adds GetYsDeposit on top.
                if (PayDeposit)
                {

                    if (MILELOR.Food.Model.PosConfig.PosInstance.itemSetup.isBar)
                    {
                        decimal x = GetYsDeposit();
                        this.accountAmt = this.saleAmt + this.mincons_amt + this.cover_amt + this.service_amt + this.Overmoney_amt + buffetAmt + x - freeAmt;
                    }
                    else
                    {
                        this.accountAmt = this.saleAmt + this.mincons_amt + this.cover_amt + this.service_amt + this.Overmoney_amt + buffetAmt - freeAmt;
                    }

                }
                else
                {
                    this.accountAmt = this.saleAmt + this.mincons_amt + this.cover_amt + this.service_amt + this.Overmoney_amt - freeAmt;
                }

                // The total is replaced by its TryMath text parsed back to decimal, so accountAmt
                // equals the figure shown in the labels.
                this.accountAmt = MILELOR.Utility.Utils.ToDecimal(MILELOR.Utility.Utils.TryMath(this.accountAmt));

                // When the system value IsMoneyRudPriceAmt is "3" and DZmlAmt is false,
                // GetPosdecimal gives the rounded price and the difference becomes mlAmt, e.g.
                // 123.45 rounded to 123 would give mlAmt 0.45. Because mlAmt keeps its value, a
                // later pass such as RetDeskPay treats that amount as given and subtracts it from
                // the newly computed total.
                if (this.mlAmt == 0)
                {
                     if ((MILELOR.Food.POS.BLL.BizSystem.GetValue("IsMoneyRudPriceAmt", false) == "3" )&&(!DZmlAmt))
                    {
                        decimal price = MILELOR.Food.POS.BLL.BizPrice.GetPosdecimal(this.accountAmt);
                        this.mlAmt = this.accountAmt - price;
                        this.accountAmt = price;
                    }
                    else
                        this.mlAmt = 0;
                }
                else
                {
                    this.accountAmt -= this.mlAmt;
                }

                // All three displays receive the same text, so the amount due, the amount still to
                // pay and the entry box match before the receipt setting below changes the box.
                this.lblWaitPayAmt.Text = this.lblAccountAmt.Text = this.txtPay.Text = MILELOR.Utility.Utils.TryMath(this.accountAmt);
                // thisPayAmt is zeroed again before BookDeskAmtPay, CheckDepositPay and the
                // promotion and payment rows add to it.
                this.thisPayAmt = 0;
                BookDeskAmtPay();
                CheckDepositPay();
                //定义一个保存优惠券的变量
                MILELOR.Food.Model.PromotionModuleModel.PromotionModel obj = Promotion.GetPromotionInfo(this.accountAmt, MILELOR.Food.Model.SysParam.vip_type);
                //判断定义保存优惠券的变量是否存在对象
                if (obj != null && obj.AmtFree != null)
                {
                    //变更本次支付金额,自动合并优惠券
                    this.thisPayAmt += MILELOR.Utility.Utils.ToDecimal(obj.AmtFree.free_amt);
                    //把优惠券添加到支持明细中
                    int iIndex = dgvPayInfos.Rows.Add();
                    // The promotion row uses pay way "100" and pay type "05". The loop below skips
                    // stored "05" payments, so only the offer just found is shown. Its name reads
                    // like "满200减20" for an offer with amt 200 and free_amt 20.
                    this.dgvPayInfos.Rows[iIndex].Cells["colFlow"].Value = GetFlowId();
                    this.dgvPayInfos.Rows[iIndex].Cells["colPayWay"].Value = "100";
                    this.dgvPayInfos.Rows[iIndex].Cells["colPayWayName"].Value = "满" + obj.AmtFree.amt.ToString() + "减" + MILELOR.Utility.Utils.ToStringEx(obj.AmtFree.free_amt);
                    this.dgvPayInfos.Rows[iIndex].Cells["colPayAmt"].Value = MILELOR.Utility.Utils.ToDecimal(obj.AmtFree.free_amt).ToString("0.00");
                    this.dgvPayInfos.Rows[iIndex].Cells["colCardNo"].Value = string.Empty;
                    this.dgvPayInfos.Rows[iIndex].Cells["colTransNo"].Value = string.Empty;
                    this.dgvPayInfos.Rows[iIndex].Cells["colPayType"].Value = "05";
                    this.dgvPayInfos.Rows[iIndex].Cells["colIsNew"].Value = "1";
                    this.dgvPayInfos.Rows[iIndex].Cells["oper_id"].Value = MILELOR.Food.Model.SysParam.operId;
                    // Moving CurrentCell to the new amount cell keeps the latest row selected.
                    this.dgvPayInfos.CurrentCell = this.dgvPayInfos.Rows[iIndex].Cells["colPayAmt"];
                }

                //添加已支付信息
                decimal paidamt = 0;
                // Stored payments are listed again with colIsNew "3". Types "05" and "03" are
                // always skipped, and in bar mode "02" and "04" as well. Each payment that is kept
                // adds to thisPayAmt and to the local paidamt, which is separate from the paidAmt
                // property.
                if (saleParam.posPays != null && saleParam.posPays.Count > 0)
                {
                    for (int i = 0; i < saleParam.posPays.Count; i++)
                    {
                        if (saleParam.posPays[i].pay_type == "05")//现金优惠
                        {
                            continue;
                        }
                        else if (saleParam.posPays[i].pay_type == "03")//会员卡
                        {
                            continue;
                        }
                        else if (MILELOR.Food.Model.PosConfig.PosInstance.itemSetup.isBar)
                        {
                            if ((saleParam.posPays[i].pay_type == "02" || saleParam.posPays[i].pay_type == "04"))//团点付费--预定金
                            {
                                continue;
                            }
                        }
                        thisPayAmt += MILELOR.Utility.Utils.ToDecimal(saleParam.posPays[i].pay_amt);
                        paidamt += MILELOR.Utility.Utils.ToDecimal(saleParam.posPays[i].pay_amt);
                        int iIndex = dgvPayInfos.Rows.Add();

                        // Each listed row gets its own flow id from GetFlowId, the same source as
                        // the promotion row.
                        this.dgvPayInfos.Rows[iIndex].Cells["colFlow"].Value = GetFlowId();
                        this.dgvPayInfos.Rows[iIndex].Cells["colPayWay"].Value = saleParam.posPays[i].pay_way;
                        this.dgvPayInfos.Rows[iIndex].Cells["colPayWayName"].Value = MILELOR.Food.POS.BLL.BizCommon.GetPos_PayWayName(saleParam.posPays[i].pay_way);
                        this.dgvPayInfos.Rows[iIndex].Cells["colPayAmt"].Value = MILELOR.Utility.Utils.ToDecimal(saleParam.posPays[i].pay_amt).ToString("0.00");
                        this.dgvPayInfos.Rows[iIndex].Cells["colCardNo"].Value = saleParam.posPays[i].card_no;
                        this.dgvPayInfos.Rows[iIndex].Cells["colTransNo"].Value = saleParam.posPays[i].trade_no;
                        this.dgvPayInfos.Rows[iIndex].Cells["colPayType"].Value = saleParam.posPays[i].pay_type;
                        this.dgvPayInfos.Rows[iIndex].Cells["colIsNew"].Value = "3";
                        this.dgvPayInfos.Rows[iIndex].Cells["oper_id"].Value = saleParam.posPays[i].oper_id;
                        this.dgvPayInfos.CurrentCell = this.dgvPayInfos.Rows[iIndex].Cells["colPayAmt"];
                    }
                }

                    // QTPrice runs after all rows are in the grid and before the rounding label is
                    // written.
                    QTPrice();
                DZmlAmt = false;
                // The label shows the final mlAmt, whether it came from OnPay or from the
                // automatic rounding above.
                this.lblMLAmt.Text =MILELOR.Utility.Utils.TryMath(this.mlAmt);

                //根据是否自动显示销售金额设置文本框文本
                string receiptMoenySet = MILELOR.Food.POS.BLL.BizSystem.GetValue("receiptMoenySet", false);

                // A receiptMoenySet value of "0" leaves the entry box empty and focused for the
                // cashier to type; any other value prefills it with the amount still to pay.
                if (receiptMoenySet == "0")
                {
                    this.txtPay.Text = "";
                    this.txtPay.Select();
                    this.lblAccountAmt.Text = MILELOR.Utility.Utils.TryMath(this.accountAmt);
                }
                else
                {

                    this.lblAccountAmt.Text = MILELOR.Utility.Utils.TryMath(this.accountAmt);
                    this.txtPay.Text = this.lblWaitPayAmt.Text;

                    decimal waityAmt = MILELOR.Utility.Utils.ToDecimal(this.lblAccountAmt.Text);
                    // Only outside bar mode, and only when paidAmt exceeds the amount due, the box
                    // shows the amount due minus paidAmt, e.g. due 80 and paidAmt 100 put the
                    // TryMath text of -20 in the box.
                    if (paidAmt > waityAmt)
                    {
                        if (!MILELOR.Food.Model.PosConfig.PosInstance.itemSetup.isBar)
                            this.txtPay.Text = MILELOR.Utility.Utils.TryMath(waityAmt - paidAmt);
                    }
                }

                // The status line is refreshed last, after every amount and row above has been
                // set.
                SetPayStatus();
            }
            catch (Exception biz)
            {
                // The log entry is tagged with this control's type.
                MILELOR.Utility.Log.WriteLog(typeof(UCtrlPay), biz);
            }
        }
    }
}
