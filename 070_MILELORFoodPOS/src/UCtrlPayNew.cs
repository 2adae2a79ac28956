/*
 * A payment panel control that keeps the current bill's amounts, fees, VIP data and gift-payment
 * records, and builds the pay-method buttons. System pay methods come from
 * bizPayInfo.GetSystemPay. They are filtered to the displayed ones and rendered as image buttons
 * whose Click handler is chosen by pay_way code. Custom methods from GetCustomPay become
 * UserPayWay cards stacked in pnlSelfPay and shown two or three per page. SetButtonView, SetPayKey
 * and btnNextPage_Click share iPageIndex and iPageSize, so the Alt+digit labels, the digit
 * shortcuts and paging stay in step, and uCard_Click records the chosen card in payWay. Load
 * failures are written to the log instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Device;
using MILELOR.Utility;
using MILELOR.Food.POS.Pay;
using System.Threading;
using System.Drawing;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.Payment;
using System.Windows.Forms.DataVisualization.Charting;
using MILELOR.Food.POS.ResourcesEx.Properties;

namespace MILELOR.Food.POS
{
    public partial class UCtrlPayNew : UserControl
    {
        #region 属性

        private MILELOR.Food.ControlEx.FrmWait frmwait;

        private MILELOR.Food.Model.Result result;

        private MILELOR.Food.Model.pos_master master;

        private Thread thdPrint;

        public RefreshPay _RefreshPay;

        private List<MILELOR.Food.Model.bi_deskroom_statusParam> sourceDrNo;

        private BizDeal bizDeal = new BizDeal();
        private BizDiscount bizDiscount = new BizDiscount();
        private BizPromotion Promotion = new BizPromotion();
        private BizDeskBooking bizDeskBook = new BizDeskBooking();
        private BizVPayVipInfo bizVPayVipInfo = new BizVPayVipInfo();
        private VPayController vPayController = new VPayController();
        /// <summary>
        /// 当前单据号
        /// </summary>
        private string sheetNo = string.Empty;
        /// <summary>
        /// 账单金额
        /// </summary>
        public decimal accountAmt = 0;    //当前走单金额
        public decimal saleAmt = 0;       //这次总消费金额
        public decimal thisPayAmt = 0;    //本次必须支付的金额
        private bool isOk = false;


        /// <summary>
        /// 记录赠单的支付信息
        /// </summary>
        public Dictionary<string, decimal> dicGiftVoucherPay = new Dictionary<string, decimal>();
        /// <summary>
        /// 记录赠单的支付信息
        /// </summary>
        public Dictionary<string, decimal> dicGiftVoucherPayNoNum = new Dictionary<string, decimal>();


        /// <summary>
        /// 记录赠送印花的支付 key:pay_way  value:本次pay_way的支付余额，注是本次支付余额非金额
        /// </summary>
        public Dictionary<string, decimal> dicZDStampPay = new Dictionary<string, decimal>();

        /// <summary>
        /// 完成
        /// </summary>
        private bool finish = false;

        /// <summary>
        /// vip卡号
        /// </summary>
        public string cardNo = string.Empty;
        /// <summary>
        /// 操作日期
        /// </summary>
        private string operDate = string.Empty; //操作时间

        private decimal disrebate = 1; //会员折扣率

        private MILELOR.Food.Model.vip_infoParam vipInfo = null;

        private MILELOR.Food.Model.ShopMall.ZDVipInfo zdvipInfo = null;

        private Image img = null;

        private BizSale bizSale = new BizSale();
        private BizPayInfoTmp bizPayInfo = new BizPayInfoTmp();
        /// <summary>
        /// Starts as "100" and goes back to "100" when uCard_Click unchecks the selected custom
        /// card; otherwise it holds the CardNo (the pay_way) of the checked card.
        /// </summary>
        public string payWay = "100"; //选中支付方式
        public event GetPayInfosDlgt GetPayInfosEvent;
        public event GetPayAmtDlgt GetPayAmtEvent;
        public event Action<string> EventPayFinishResult;
        public event Action<string> EventDeskClearFinishResult;
        public event Action<string> EventFootTheBillResult;
        public event Action<string> EventResult;

        private bool isSync = true;     //是否本地数据库类型  
        private MILELOR.Food.Model.bi_deskroom_statusParam deskInfo = null;

        private string vip_pass = string.Empty; //会员密码

        public string drtype_no = string.Empty;//餐桌类型
        private int peopleNum = 1; //上班餐桌人数         

        private MILELOR.Food.Model.PosSaleParam saleParam = new MILELOR.Food.Model.PosSaleParam();

        private bool PayDeposit = false;    //当选择定金储值方式为"Deposit"时为true,其余为false
        public string Cmpy_no = string.Empty;//往来单位编号
        private string Cus_Man { get; set; }
        public string Cmpy_Name { get; set; } //往来单位名称  

        //最低消费
        public decimal Parmincons_amt = 0;
        //台位费
        public decimal cover_amt = 0;
        //服务费
        public decimal service_amt = 0;
        //服务费百分比
        public decimal service_percent = 0;
        //超区费
        public decimal Overmoney_amt = 0;
        //最低消费
        private decimal Parmincons_org_amt = 0;
        //台位费
        private decimal cover_org_amt = 0;
        //服务费
        private decimal service_org_amt = 0;
        //超区费
        private decimal Overmoney_org_amt = 0;

        /// <summary>
        /// The 1-based page of custom pay cards now shown in pnlSelfPay. LoadBankCard resets it to
        /// 1, and btnNextPage_Click advances it, wrapping after the last page.
        /// </summary>
        private int iPageIndex = 1;
        /// <summary>
        /// The number of card pages, computed in LoadBankCard as the card count divided by cards
        /// per page, rounded up. It stays 1 until cards are loaded.
        /// </summary>
        private int iPageSize = 1;
        private decimal OrgAmt = 0;
        private decimal Discount = 0;

        private bool IsunionDesk = false;

        /// <summary>
        /// 低消金额
        /// </summary>
        public decimal mincons_amt = 0;

        /// <summary>
        /// 是否点击订金按钮
        /// </summary>
        public bool IsPreDeposit = false;

        private int count = 0;
        private string DZcover_amt = null;
        private string DZservice_amt = null;
        private bool DZmlAmt = false;

        #endregion

        #region 控件
        private PanelEx pnlOtherPay;
        private ButtonForImage butSFZFPay;
        private ButtonForImage btnVPay;
        private ButtonForImage btnCmpyPay;
        private ButtonForImage btnBankPay;
        private ButtonForImage btnVipPay;
        private ButtonForImage btnWxPay;
        private ButtonForImage btnZfbPay;
        private PanelEx pnlKey;
        private PanelEx pnlKeyBoard;
        private ButtonEx btnAccount;
        private ButtonEx btn3;
        private ButtonEx btn6;
        private ButtonEx btnCancel;
        private ButtonEx buttonEx1;
        private ButtonEx btn7;
        private ButtonEx btn8;
        private ButtonEx btn4;
        private ButtonEx btn5;
        private ButtonEx btnDel;
        private ButtonEx btn1;
        private ButtonEx btn0;
        private ButtonEx btn01;
        private ButtonEx btn2;
        private ButtonEx btn9;
        private ButtonEx btn10;
        private ButtonEx btn100;
        private ButtonEx btn20;
        private ButtonEx btn50;
        private PanelEx pnlLeft;
        private System.Windows.Forms.Panel pnlSelfPay;
        private PanelEx pnlNext;
        private ButtonEx btnNextPage;
        private PanelEx panelEx1;
        private PanelEx pnlDetail;
        private PanelEx pnlPayRight;
        private PanelEx pnlPayLst;
        private PanelEx panelEx2;
        private ButtonEx butBarPay;
        private BtnOnOff btnPrint;
        private LabelEx labelEx1;
        private PanelFrameEx panelFrameEx3;
        private TextBoxEx txtPay;
        private PanelFrameTitleEx panelFrameTitleEx3;
        private PanelFrameTitleEx panelFrameTitleEx1;
        private PanelFrameEx panelFrameEx9;
        private PanelFrameTitleEx lblMinconsAmt;
        private PanelFrameTitleEx panelFrameTitleEx13;
        private PanelFrameEx panelFrameEx10;
        private PanelFrameTitleEx lblCoverAmt;
        private PanelFrameTitleEx panelFrameTitleEx8;
        private PanelFrameEx panelFrameEx8;
        private PanelFrameTitleEx lblServiceAmt;
        private PanelFrameTitleEx panelFrameTitleEx11;
        private PanelFrameEx panelFrameEx6;
        private PanelFrameTitleEx lblovermoneyAmt;
        private PanelFrameTitleEx panelFrameTitleEx9;
        private PanelFrameEx panelFrameEx12;
        private PanelFrameTitleEx lblFreeAmt;
        private PanelFrameTitleEx panelFrameTitleEx12;
        private PanelFrameEx panelFrameEx11;
        private PanelFrameTitleEx lblDisAmt;
        private PanelFrameTitleEx panelFrameTitleEx10;
        private PanelFrameEx panelFrameEx13;
        private PanelFrameTitleEx lblBuffetAmt;
        private PanelFrameTitleEx panelFrameTitleEx17;
        private PanelFrameEx panelFrameEx14;
        private PanelFrameTitleEx txtYSDeposit;
        private PanelFrameTitleEx panelFrameTitleEx18;
        private PanelFrameEx panelFrameEx1;
        private PanelFrameTitleEx lblAccountAmt;
        private PanelFrameTitleEx panelFrameTitleEx4;
        private PanelEx panelEx3;
        private PanelEx panelEx4;
        private LabelEx lblPayStatus;
        private DataGridViewEx dgvPayInfos;
        private PanelEx panelEx5;
        private PanelFrameEx panelFrameEx5;
        private PanelFrameTitleEx lblWaitPayAmt;
        private PanelFrameTitleEx panelFrameTitleEx15;
        private PanelFrameTitleEx lblMLAmt;
        private PanelFrameTitleEx panelFrameTitleEx14;
        private PanelEx panelEx6;
        private PanelEx panelEx7;
        private PanelEx panelEx8;
        private PanelFrameEx panelFrameEx2;
        private PanelFrameTitleEx lblChange_Amt;
        private PanelFrameTitleEx panelFrameTitleEx2;
        private PanelEx panelEx9;
        private PanelFrameEx panelFrameEx7;
        private PanelFrameTitleEx lblPaidAmt;
        private PanelFrameTitleEx panelFrameTitleEx6;
        private PanelEx panelEx10;
        private PanelFrameTitleEx panelFrameTitleEx5;
        private PanelFrameEx panelFrameEx4;
        private PanelFrameTitleEx lblSaleAmt;
        private PanelFrameTitleEx panelFrameTitleEx7;
        public ButtonEx btnBuffetAmt;
        public PanelEx pnlPay;
        private DataGridViewTextBoxColumn colFlow;
        private DataGridViewTextBoxColumn colPayWayName;
        private DataGridViewTextBoxColumn colPayAmt;
        private DataGridViewTextBoxColumn colPayWay;
        private DataGridViewTextBoxColumn colCardNo;
        private DataGridViewTextBoxColumn colIsNew;
        private DataGridViewTextBoxColumn colPayType;
        private DataGridViewTextBoxColumn colTransNo;
        private DataGridViewTextBoxColumn pay_memo;
        private DataGridViewTextBoxColumn oper_id;
        private ButtonForImage bntCouponVerify;
        #endregion

        #region 列表
        /// <summary>
        /// 支付流水号
        /// </summary>
        private string transNo { get; set; }

        /// <summary>
        /// 已支付金额
        /// </summary>
        public decimal paidAmt { get; set; }
        /// <summary>
        /// 找零
        /// </summary>
        private decimal changeAmt { get; set; }
        /// <summary>
        /// 赠送金额的支付
        /// </summary>
        public decimal freeAmt { get; set; }
        /// <summary>
        /// 自助餐金额
        /// </summary>
        public decimal buffetAmt { get; set; }
        /// <summary>
        /// 特价菜标记
        /// </summary>
        public decimal spec_amtfree { get; set; }
        public decimal GiftPay { get; set; }
        //抹零金额
        private decimal mlAmt { get; set; }
        #endregion

        #region  工作表
        /// <summary>
        /// 结算工作表
        /// </summary>
        public List<pos_detail> SaleDetail { get; set; }
        #endregion

        #region 初始化
        /// <summary>
        /// Only builds the designer controls; the pay-method buttons and cards are created later by
        /// LoadSystemPayType and LoadBankCard.
        /// </summary>
        public UCtrlPayNew()
        {
            InitializeComponent();
        }
        #endregion

        #region 加载支付方式
        /// <summary>
        /// 加载支付方式
        /// </summary>
        private void LoadSystemPayType()
        {
            try
            {
                // Only a successful result is rendered, and entries with display_flag false are
                // dropped first. On failure the error text is logged and the buttons already on
                // screen stay unchanged.
                PageQueryResult<bi_payinfotmpParam> result = bizPayInfo.GetSystemPay();
                if (result.bResult)
                {
                    List<bi_payinfotmpParam> lst = result.LstResult?.Where(p => p.display_flag == true).ToList();
                    ShowSystemPayType(lst);
                }
                else
                {
                    Log.WriteLog(GetType(), result.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        private void ShowSystemPayType(List<bi_payinfotmpParam> param)
        {
            // A null list leaves the existing buttons alone; this is what happens when
            // GetSystemPay succeeds but LstResult is null.
            if (param == null) return;
            try
            {
                // Controls must be changed on the UI thread. A call from a worker thread therefore
                // re-enters this method through Invoke and returns only after the UI thread has
                // finished.
                if (pnlOtherPay.InvokeRequired)
                {
                    pnlOtherPay.Invoke(new ThreadStart(() =>
                    {
                        ShowSystemPayType(param);
                    }));
                }
                else
                {
                    // Clearing first makes a reload replace the buttons instead of adding a second
                    // set.
                    pnlOtherPay.Controls.Clear();
                    ButtonForImage button;

                    // These defaults apply both to screens wider than 1124 px and to screens
                    // narrower than 1024 px. Only widths from 1024 to 1124 get the smaller 7.5/8
                    // pt fonts and 60x59 buttons.
                    Font font = new Font("微软雅黑", 10.5f);
                    Font textfont = new Font("微软雅黑", 11f);
                    System.Drawing.Size btnSize = new Size(80, 69);
                    if (Screen.PrimaryScreen.Bounds.Width > 1124)
                    {
                        font = new Font("微软雅黑", 10.5f);
                        textfont = new Font("微软雅黑", 11f);
                        btnSize = new Size(80, 69);
                    }
                    else if (Screen.PrimaryScreen.Bounds.Width >= 1024)
                    {
                        font = new Font("微软雅黑", 7.5f);
                        textfont = new Font("微软雅黑", 8f);
                        btnSize = new Size(60, 59);
                    }
                    // Entries with a higher item_sort are handled first, and each button is docked
                    // Left in that order.
                    foreach (bi_payinfotmpParam model in param.OrderByDescending(p => p.item_sort))
                    {
                        // Codes 111 and 112 get no button at all when their visibility flags are
                        // off, so their branches further down only ever see the flag set to true.
                        if (model.pay_way == "111" && StaticModel.IsZDVisible == false)
                        {
                            continue;
                        }
                        else if (model.pay_way == "112" && StaticModel.IsBWCloudVIPVisible == false)
                        {
                            continue;
                        }

                        button = new ButtonForImage();
                        string showName = string.Empty;
                        string keys = string.Empty;
                        // Modifiers are added in a fixed order (Ctrl, Alt, Shift), joined by "+",
                        // then the key itself. For example, isctrl and isshift with hot_key "F3"
                        // give "Ctrl+Shift+F3". A null or blank hot_key gives no hint even when
                        // modifier flags are set.
                        if (!string.IsNullOrEmpty(model.hot_key) && model.hot_key.Trim() != "")
                        {
                            if (model.isctrl)
                            {
                                if (string.IsNullOrEmpty(keys))
                                {
                                    keys += "Ctrl";
                                }
                                else
                                {
                                    keys += "+Ctrl";
                                }
                            }
                            if (model.isalt)
                            {
                                if (string.IsNullOrEmpty(keys))
                                {
                                    keys += "Alt";
                                }
                                else
                                {
                                    keys += "+Alt";
                                }
                            }
                            if (model.isshift)
                            {
                                if (string.IsNullOrEmpty(keys))
                                {
                                    keys += "Shift";
                                }
                                else
                                {
                                    keys += "+Shift";
                                }
                            }
                            if (string.IsNullOrEmpty(keys))
                            {
                                keys += model.hot_key; ;
                            }
                            else
                            {
                                keys += "+" + model.hot_key;
                            }
                        }
                        // The shortcut appears only as text in brackets after display_name, e.g.
                        // "name(Ctrl+Shift+F3)"; no key binding is registered here.
                        if (!string.IsNullOrEmpty(keys) && keys != "")
                            showName = model.display_name + "(" + keys + ")";
                        else
                            showName = model.display_name;
                        button.Dock = DockStyle.Left;
                        button.BorderColor = Color.FromArgb(204, 196, 94);
                        button.BorderType = DockStyle.None;
                        button.ButtonText = showName;
                        button.CornerRadius = 8;
                        button.Font = font;
                        button.FontColor = Color.Black;
                        button.GotColor = Color.FromArgb(251, 187, 146);
                        button.Grp = 1;
                        button.ImageDock = DockStyle.None;
                        button.LostColor = Color.White;
                        button.Size = btnSize;
                        // The button carries its pay_way code in Tag; its behaviour comes from the
                        // Click handler attached below.
                        button.Tag = model.pay_way;

                        button.TextFont = textfont;
                        // Each known code gets its own image and Click handler, and some codes
                        // resize the button by screen width. A code that matches no branch,
                        // including 110 while IsSFZFVisible is false, is still added with its text
                        // and Tag but with no image or handler.
                        if (model.pay_way == "106")
                        {
                            button.BackImage = Resources.RMB;
                            button.Click += btnVPay_Click;
                        }
                        else if (model.pay_way == "105")
                        {
                            button.BackImage = Resources.zfb;
                            button.Click += btnZfbPay_Click;
                        }
                        else if (model.pay_way == "104")
                        {
                            if (Screen.PrimaryScreen.Bounds.Width <= 1152)
                            {
                                button.Size = new Size(70, 69);
                            }
                            button.BackImage = Resources.WX;
                            // When the tx_pay system setting reads "1", the label is replaced
                            // outright, which drops the hot-key text built above.
                            if (Utils.ToStringEx(BizSystem.GetValue("tx_pay", false)) == "1") button.ButtonText = "腾讯云F7";
                            button.Click += btnWxPay_Click;
                        }
                        else if (model.pay_way == "103")
                        {
                            button.BackImage = Resources.vip;
                            button.Click += btnVipPay_Click;
                        }
                        else if (model.pay_way == "102")
                        {
                            if (Screen.PrimaryScreen.Bounds.Width <= 1152)
                            {
                                button.Size = new Size(70, 69);
                            }
                            button.BackImage = Resources.RMB;
                            button.Click += btnCmpyPay_Click;
                        }
                        else if (model.pay_way == "101")
                        {
                            if (Screen.PrimaryScreen.Bounds.Width > 1124)
                            {
                                button.Size = new Size(90, 69);
                            }
                            else if (Screen.PrimaryScreen.Bounds.Width >= 1024)
                            {
                                button.Size = new Size(75, 59);
                            }
                            button.BackImage = Resources.bank;
                            button.Click += btnBankPay_Click;
                        }
                        else if (model.pay_way == "110" && StaticModel.IsSFZFVisible == true)
                        {
                            if (Screen.PrimaryScreen.Bounds.Width > 1124)
                            {
                                button.Size = new Size(105, 69);
                            }
                            else if (Screen.PrimaryScreen.Bounds.Width >= 1024)
                            {
                                button.Size = new Size(80, 59);
                            }
                            button.BackImage = Resources.RMB;
                            button.Click += butSFZFPay_Click;
                        }
                        else if (model.pay_way == "111" && StaticModel.IsZDVisible == true)
                        {
                            if (Screen.PrimaryScreen.Bounds.Width > 1124)
                            {
                                button.Size = new Size(125, 69);
                            }
                            else if (Screen.PrimaryScreen.Bounds.Width >= 1024)
                            {
                                button.Size = new Size(90, 59);
                            }
                            button.BackImage = Resources.RMB;
                            button.Click += ZDPay_Click;
                        }
                        else if (model.pay_way == "112" && StaticModel.IsBWCloudVIPVisible == true)
                        {
                            if (Screen.PrimaryScreen.Bounds.Width > 1124)
                            {
                                button.Size = new Size(125, 69);
                            }
                            else if (Screen.PrimaryScreen.Bounds.Width >= 1024)
                            {
                                button.Size = new Size(90, 59);
                            }
                            button.BackImage = Resources.RMB;
                            button.Click += BWCloudVIPPay_Click;
                        }
                        else if (model.pay_way == "113")
                        {
                            button.BackImage = Resources.RMB;
                            button.Click += bntCouponVerify_Click;
                        }

                        pnlOtherPay.Controls.Add(button);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 加载银行支付方式
        /// </summary>
        private void LoadBankCard()
        {
            try
            {
                // Paging restarts at the first page because the whole card set is rebuilt.
                iPageIndex = 1;
                pnlSelfPay.Controls.Clear();
                MILELOR.Food.ControlEx.UserPayWay uCard;
                PageQueryResult<bi_payinfotmpParam> result = bizPayInfo.GetCustomPay();//获得自定义支付方式
                if (result.bResult)
                {
                    List<bi_payinfotmpParam> lst = new List<bi_payinfotmpParam>();
                    lst = result.LstResult.Where(p => p.display_flag == true).ToList();
                    // Cards per page is three if each card would be taller than 40 px, otherwise
                    // two. For example, a 120 px panel gives 40 px per card, so it falls back to
                    // two cards of 60 px.
                    int iNum = 3;
                    int iHeight = 64;
                    iHeight = pnlSelfPay.Height / iNum;
                    if (iHeight <= 40)
                    {
                        iNum = 2;
                        iHeight = pnlSelfPay.Height / iNum;
                    }
                    if (lst != null)
                    {
                        // Page count is the card count divided by cards per page, rounded up. For
                        // example, 7 cards at 3 per page gives 2 remainder 1, so 3 pages, and 6
                        // cards gives exactly 2.
                        if (lst.Count % iNum == 0)
                            iPageSize = lst.Count / iNum;
                        else
                            iPageSize = lst.Count / iNum + 1;
                        // Null entries are skipped but are still counted in iPageSize. Every card
                        // stays in the panel docked Top; paging only switches Visible on and off.
                        foreach (bi_payinfotmpParam model in lst)
                        {
                            if (model != null)
                            {
                                uCard = new MILELOR.Food.ControlEx.UserPayWay();
                                uCard.Height = iHeight;
                                uCard.CardName = model.pay_name;
                                uCard.CardNo = model.pay_way;
                                uCard.Dock = DockStyle.Top;
                                uCard.Click += new EventHandler(uCard_Click);
                                pnlSelfPay.Controls.Add(uCard);
                            }
                        }
                        // Hides every card except those on the first page and gives the visible
                        // ones their Alt labels.
                        SetButtonView();
                    }
                }
                else
                {
                    Log.WriteLog(GetType(), result.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }


        /// <summary>
        /// 设置页面按钮显示
        /// </summary>
        private void SetButtonView()
        {
            // Shows only the cards whose 1-based position falls in the current page and labels
            // them with a countdown Alt+num. With 5 cards at 3 per page, page 1 shows cards 1-3 as
            // Alt+3, Alt+2 and Alt+1. On page 2, each hidden card sets num to 3-(6-5)=2, so cards
            // 4 and 5 become Alt+2 and Alt+1.
            int Index = 1;
            int num = 3;
            int pageNum = 3;
            int iHeight = 64;
            iHeight = pnlSelfPay.Height / pageNum;
            if (iHeight <= 40)
            {
                pageNum = 2;
            }
            // When there are fewer cards than a page holds, the countdown starts at the card
            // count, so two cards are labelled Alt+2 and Alt+1.
            if (pnlSelfPay.Controls.Count < pageNum)
            {
                num = pnlSelfPay.Controls.Count;
            }
            foreach (Control control in pnlSelfPay.Controls)
            {
                if (control is MILELOR.Food.ControlEx.UserPayWay)
                {
                    if (Index >= ((iPageIndex - 1) * pageNum) + 1 && Index <= iPageIndex * pageNum)
                    {
                        control.Visible = true;
                        ((MILELOR.Food.ControlEx.UserPayWay)control).KeyCode = "Alt+" + num.ToString();
                        num--;
                    }
                    else
                    {
                        // A hidden card resets num so the next visible run starts correctly: at 3
                        // while the current page is full, or at the number of cards left on a
                        // short last page.
                        control.Visible = false;
                        if (pnlSelfPay.Controls.Count < 3 * iPageIndex)
                        {
                            num = 3 - ((3 * iPageIndex) - pnlSelfPay.Controls.Count);
                        }
                        else
                            num = 3;
                    }
                    Index++;
                }
            }
        }
        /// <summary>
        /// Turns a digit key into a click on the visible card whose Alt label has that digit. It
        /// repeats SetButtonView's page range and countdown so the pressed digit matches the label
        /// shown. Only e.KeyCode is checked; whether Alt is held is left to the caller.
        /// </summary>
        public void SetPayKey(object sender, KeyEventArgs e)
        {
            int Index = 1;
            int num = 3;
            int value = 1;
            int pageNum = 3;
            if (pnlSelfPay.Height / pageNum <= 40)
            {
                pageNum = 2;
            }
            if (pnlSelfPay.Controls.Count < 3)
            {
                num = pnlSelfPay.Controls.Count;
            }
            switch (e.KeyCode)
            {
                case Keys.D1:
                    value = 1;
                    break;
                case Keys.D2:
                    value = 2;
                    break;
                case Keys.D3:
                    value = 3;
                    break;
            }
            foreach (Control control in pnlSelfPay.Controls)
            {
                if (control is MILELOR.Food.ControlEx.UserPayWay)
                {
                    if (Index >= ((iPageIndex - 1) * pageNum) + 1 && Index <= iPageIndex * pageNum)
                    {
                        // Only the card whose countdown equals the pressed digit is clicked; the
                        // other cards on the page just lower num.
                        if (value == num)
                        {
                            uCard_Click(control, e);
                        }
                        num--;
                    }
                    else
                    {
                        if (pnlSelfPay.Controls.Count < 3 * iPageIndex)
                        {
                            num = 3 - ((3 * iPageIndex) - pnlSelfPay.Controls.Count);
                        }
                        else
                            num = 3;
                    }
                    Index++;
                }
            }
        }
        /// <summary>
        /// Acts as a toggle. Clicking the checked card unchecks it and sets payWay back to "100".
        /// Clicking any other card unchecks every card, checks this one and stores its CardNo, so
        /// at most one card is checked. The cast in the loop requires pnlSelfPay to hold only
        /// UserPayWay controls, which is how LoadBankCard fills it.
        /// </summary>
        private void uCard_Click(object sender, EventArgs e)
        {
            if (((MILELOR.Food.ControlEx.UserPayWay)sender).Checked)
            {
                ((MILELOR.Food.ControlEx.UserPayWay)sender).Checked = false;
                payWay = "100";
            }
            else
            {
                foreach (Control control in pnlSelfPay.Controls)
                {
                    ((MILELOR.Food.ControlEx.UserPayWay)control).Checked = false;
                }
                ((MILELOR.Food.ControlEx.UserPayWay)sender).Checked = true;
                payWay = ((MILELOR.Food.ControlEx.UserPayWay)sender).CardNo;    //选中的支付方式;
            }
        }

        /// <summary>
        /// Moves forward one page, wrapping from the last page back to page 1, then reapplies
        /// visibility and labels. With a single page it stays on page 1.
        /// </summary>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            if (iPageIndex >= iPageSize)
                iPageIndex = 1;
            else
                iPageIndex++;
            SetButtonView();
        }

        private void UCtrlPayNew_Resize(object sender, EventArgs e)
        {
        }
        #endregion


    }
}
