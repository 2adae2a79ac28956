/*
 * Runs the checkout window that settles several joined tables at once. It loads the unpaid sale of
 * each table in DeskInfo's group into tickable rows and keeps a running total of the ticked rows'
 * balances plus their mincons, cover, service and overmoney charges. Each payment button and the
 * cash button runs the same gate checks and then hands the ticked rows to Pay. Pay confirms an
 * open shift, adds a cash pay row for whatever each sale still lacks, then calls itself again to
 * save through SaveSale. SaveSale posts credit, member and card deductions and then drives
 * printing and the cash drawer under a wait dialog. Form fields carry the state between steps:
 * accountAmt is the ticked total, thisPayAmt the part a non-cash method covered,
 * payWay/cardNo/transNo the current method, and isOk the phase Pay is in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model.Vpay;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.BLL.Vpay;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.Payment;
using MILELOR.Food.POS.ResourcesEx.Properties;
using MILELOR.Pay.Model;
using MILELOR.Utility;
using System.Threading;
using MILELOR.Food.POS.Service;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// Derives from FormBase, which supplies the pnlTitle, btnClose and lblTitle controls that
    /// InitializeComponent resizes but does not create.
    /// </summary>
    public class FrmMoreDeskPay : MILELOR.Food.POS.Base.FormBase
    {
        /// <summary>
        /// Wait dialog shared across threads: SaveSale creates it and shows it modally, while both
        /// the watchdog thread and Print close it through CloseWait.
        /// </summary>
        FrmWait frmwait;
        /// <summary>
        /// Thread that runs Print; the watchdog aborts it when printing times out. DoOpenCashbox
        /// declares a local with the same name, so the thread started there is not this field.
        /// </summary>
        Thread thdPrint;

        /// <summary>
        /// 结账完成事件（参数为桌台编号）
        /// </summary>
        public event Action<string> EventPayFinishResult;

        #region 属性
        /// <summary>
        /// 报表的交易单号
        /// </summary>
        private string transNo { get; set; }

        /// <summary>
        /// 公司经办人
        /// </summary>
        private string Cus_Man { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string Cmpy_Name { get; set; }
        #endregion

        #region 字段
        /// <summary>
        /// Used for the union-group sale lookup, the settled/returned master query, the order-lock
        /// check and the lock release on close.
        /// </summary>
        readonly BizDesk bizDesk = new BizDesk();

        readonly BizSale bizSale = new BizSale();

        /// <summary>
        /// Supplies both the system pay types that become pnlOtherPay buttons and the custom pay
        /// types that become pnlSelfPay cards.
        /// </summary>
        readonly BizPayInfoTmp bizPayInfo = new BizPayInfoTmp();
        /// <summary>
        /// Queried by Pay for the current shift records before any sale is saved.
        /// </summary>
        BizDeal bizDeal = new BizDeal();

        /// <summary>
        /// Makes the gateway call inside VPay for both the V-pay type (0) and the third-party type
        /// (1).
        /// </summary>
        VPayController vPayController = new VPayController();
        /// <summary>
        /// Handshake flag between the print thread and the watchdog. It is reset to false before
        /// each print run, set true by Print's finally block or the timeout path, and polled once a
        /// second by the watchdog.
        /// </summary>
        bool finish = false;

        /// <summary>
        /// 付款方式
        /// </summary>
        public string payWay = "100";

        /// <summary>
        /// 结账卡号 
        /// </summary>
        public string cardNo = string.Empty;

        /// <summary>
        /// 要结账的桌台数据
        /// </summary>
        MILELOR.Food.Model.bi_deskroom_statusParam DeskInfo;

        /// <summary>
        /// 会员密码
        /// </summary>
        string vip_pass = string.Empty;

        /// <summary>
        /// 会员
        /// </summary>
        vip_infoParam vipInfo = null;

        /// <summary>
        /// 账单金额
        /// </summary>
        public decimal accountAmt = decimal.Zero;

        /// <summary>
        /// 账单金额v
        /// </summary>
        public decimal saleAmt = decimal.Zero;

        /// <summary>
        /// 实际从会员扣款的金额
        /// </summary>
        public decimal thisPayAmt = decimal.Zero;

        /// <summary>
        /// 是否可以结算
        /// </summary>
        bool isOk = false;

        /// <summary>
        /// Starts true; btnVipPay_Click clears it once the member payment dialog returns OK.
        /// </summary>
        bool isSync = true;

        /// <summary>
        /// 挂账单位编号
        /// </summary>
        public string Cmpy_no = string.Empty;
        #endregion

        /// <summary>
        /// Running sum of the ticked rows' totals. Only DeskPay_CheckedChanged changes it, by
        /// adding or subtracting one row's total per toggle.
        /// </summary>
        decimal ds = 0;
        /// <summary>
        /// 1-based page of the custom pay cards in pnlSelfPay, three cards per page;
        /// btnNextPage_Click advances it and wraps.
        /// </summary>
        int iPageIndex = 1;
        /// <summary>
        /// Number of three-card pages, set by LoadBankCard from the card count.
        /// </summary>
        int iPageSize = 1;

        /// <summary>
        /// Container that owns the designer components; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 构造方法 及 事件

        /// <summary>
        /// Leaves DeskInfo null, so LoadDeskInfoData returns at once and the window shows no tables
        /// to settle.
        /// </summary>
        public FrmMoreDeskPay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The given desk is the one whose union group is loaded, whose order lock is checked
        /// before paying, and whose lock is released on close.
        /// </summary>
        public FrmMoreDeskPay(MILELOR.Food.Model.bi_deskroom_statusParam desk)
        {
            InitializeComponent();

            DeskInfo = desk;
        }

        #endregion

        /// <summary>
        /// Row loading runs on a background thread while the UI thread wires the keypad, builds the
        /// pay buttons and syncs the print toggle, so table rows can appear after the window is
        /// already visible.
        /// </summary>
        private void FrmMoreDeskPay_Load(object sender, EventArgs e)
        {
            //显示支付方式

            Thread thread = new Thread(new ThreadStart(LoadDeskInfoData));
            // STA apartment for the thread that creates the UCDeskPay row controls; ShowDesk then
            // adds them to the panel through Invoke on the UI thread.
            thread.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the process alive, so an unfinished load cannot
            // hold the application open after the window closes.
            thread.IsBackground = true;
            thread.Start();

            RegNumKeyboard();

            LoadSystemPayType();

            // The toggle mirrors the IsNormalPrint setting, the same flag btnPrint_Click flips and
            // saves.
            if (PosConfig.PosInstance.PrintSetup.IsNormalPrint)
            {
                btnPrint.Checked = true;
            }
            else
            {
                btnPrint.Checked = false;
            }
            // Starting value only; ShowTotalAmt overwrites txtPay with the ticked total whenever
            // the selection changes.
            txtPay.Text = "0.00";
        }


        /// <summary>
        /// 捕获 Wndproc 捕获--筛选消息，阻止清屏方法的受理
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // 0x14 is the standard WM_ERASEBKGND message; returning without calling the base
            // procedure skips background erasing, which reduces flicker when the many panels
            // repaint.
            if (m.Msg == 0x14)   // 阻止清屏(擦除背景。)  
            {
                // 去掉重绘  
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// 登记数字键盘
        /// </summary>
        private void RegNumKeyboard()
        {
            // Every control in pnlKeyBoard except btnCancel gets NumKeyboard_Click, which casts
            // its sender to ButtonEx, so anything placed in this panel must be a ButtonEx.
            // btnAccount sits in this panel too, so it runs this handler alongside its own
            // btnAccount_Click.
            foreach (Control c in pnlKeyBoard.Controls)
            {
                if (c.Name != "btnCancel")
                    c.Click += new System.EventHandler(NumKeyboard_Click);
            }
        }

        private void NumKeyboard_Click(object sender, EventArgs e)
        {
            // Focus moves first so the simulated keystrokes land in txtPay and pass through
            // txtPay_KeyPress, which enforces the digit, point and minus rules for keypad input as
            // well as typing.
            txtPay.Focus();
            // The Tag carries the key: digits, ".", "00", the quick amounts "10", "20", "50" and
            // "100", or "del".
            string tag = Utils.ToStringEx(((ButtonEx)sender).Tag);

            try
            {
                if (tag == "del")
                {
                    // "del" becomes a Backspace at the caret position.
                    SendKeys.Send("{BACKSPACE}");
                }
                else if (tag == "quickkey")
                {
                    // The "quickkey" tag replaces the whole amount with buttonValue. No designer
                    // button carries that tag, so the 10/20/50/100 buttons fall to the last branch
                    // and append their digits: typing 1 and then pressing the 20 button gives
                    // "120".
                    string quickValue = Utils.ToStringEx(((ButtonEx)sender).buttonValue);
                    txtPay.Text = "";
                    SendKeys.Send(quickValue);
                }
                else
                {
                    // A multi-character tag is typed as a sequence, so the "00" button appends two
                    // zeros.
                    SendKeys.Send(tag);
                }
            }
            catch (Exception ex)
            {
                // SendKeys failures are logged and not shown to the operator.
                Log.WriteLog(this.GetType(), ex);
            }
        }

        #region 初始化桌台统计数据
        /// <summary>
        /// 初始化桌台统计数据
        /// </summary>
        private void LoadDeskInfoData()
        {
            // Without a desk nothing is loaded; the list stays empty and the total stays 0.00.
            if (DeskInfo == null) return;
            try
            {
                List<MILELOR.Food.ControlEx.UCDeskPay> deskPayLst = new List<MILELOR.Food.ControlEx.UCDeskPay>();

                deskPayLst.Clear();

                // Returns one PosSaleParam per table in DeskInfo's union group; a null or empty
                // result leaves the list empty and ShowDesk does nothing.
                List<PosSaleParam> posSales = bizDesk.GetUnionDeskSale(DeskInfo);

                if (posSales?.Count > 0)
                {
                    MILELOR.Food.ControlEx.UCDeskPay deskPay;
                    int i = 1;
                    foreach (PosSaleParam posSale in posSales)
                    {
                        // Each row keeps its PosSaleParam, so Pay can later append pos_pay rows to
                        // it and SaveSale can write it, and its deskStatus, which the paid check
                        // and the vpay sheets read.
                        deskPay = new MILELOR.Food.ControlEx.UCDeskPay();
                        deskPay.Dock = DockStyle.Top;
                        deskPay.posSaleParam = posSale;
                        deskPay.DeskInfo = posSale.deskStatus;
                        deskPay.DrName = posSale.deskStatus?.dr_name;
                        deskPay.BorderStyle = BorderStyle.None;
                        // Every row's toggle feeds DeskPay_CheckedChanged, which maintains ds and
                        // refreshes the total label and amount box.
                        deskPay.CheckedChanged += (p) =>
                        {
                            DeskPay_CheckedChanged(p);
                        };
                        // The four surcharges are kept apart from Amt and are added back in
                        // whenever a row's total is computed.
                        deskPay.service_amt = posSale.service_amt;
                        deskPay.cover_amt = posSale.cover_amt;
                        deskPay.mincons_amt = posSale.mincons_amt;
                        deskPay.overmoney_amt = posSale.overmoney_amt;

                        if (posSale.master != null)
                        {
                            // Amt is real_amt minus the pay rows of pay_type "01" or "02" already
                            // recorded: real_amt 150 with 30 recorded gives Amt 120. A null
                            // real_amt throws, and the catch below then skips ShowDesk, so no rows
                            // appear.
                            decimal ThisAmt = posSale.master.real_amt.Value;
                            if (posSale.posPays?.Count > 0)
                            {
                                ThisAmt -= posSale.posPays.FindAll(p => p.pay_type == "01" || p.pay_type == "02").Sum(p => p.pay_amt).Value;
                            }
                            deskPay.Amt = ThisAmt;
                        }
                        else
                        {
                            // A sale with no master still shows a row at 0, but its surcharges are
                            // counted when it is ticked.
                            deskPay.Amt = decimal.Zero;
                        }

                        // i starts at 1, so the second, fourth and later even-numbered rows get
                        // the shaded background.
                        if (i % 2 == 0)
                        {
                            deskPay.BackColor = Color.AliceBlue;
                        }
                        deskPayLst.Add(deskPay);
                        i++;
                    }
                }

                // Rows are handed to the UI only after all are built, so the list fills in one
                // pass.
                ShowDesk(deskPayLst);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void DeskPay_CheckedChanged(UCDeskPay deskPay)
        {
            // A row's total is its balance plus all four surcharges: Amt 120, mincons 0, cover 10,
            // service 12 and overmoney 0 give 142.
            decimal thisTotalAmts = deskPay.Amt + deskPay.mincons_amt + deskPay.cover_amt + deskPay.service_amt + deskPay.overmoney_amt;
            if (deskPay.IsChecked)
            {
                ds += thisTotalAmts;
            }
            else
            {
                ds -= thisTotalAmts;
            }
            // ds is never recomputed from the rows, so it stays correct only if each row raises
            // exactly one event per actual change of IsChecked.
            ShowTotalAmt(ds);
        }

        private void ShowTotalAmt(Decimal amt)
        {
            // The row event can arrive off the UI thread, so the update is marshalled back through
            // Invoke.
            if (lblTotalAmt.InvokeRequired)
            {
                lblTotalAmt.Invoke(new EventHandler((object v, EventArgs ss) =>
                {
                    ShowTotalAmt( amt);
                }));
            }
            else
            {
                // accountAmt and saleAmt both take the ticked total, and the pay handlers read
                // accountAmt. txtPay is overwritten too, so any amount typed earlier is lost when
                // the selection changes.
                lblTotalAmt.Text = amt.ToStringAmtEx();
                txtPay.Text = amt.ToStringAmtEx();
                accountAmt = amt;
                saleAmt = amt;
            }
        } 

        private void ShowDesk(List<MILELOR.Food.ControlEx.UCDeskPay> data)
        {
            // A null or empty list adds nothing.
            if (data?.Count > 0)
            {
                foreach (var item in data)
                {
                    ShowDesk(item);
                }
            }
        }
        private void ShowDesk(MILELOR.Food.ControlEx.UCDeskPay deskPay)
        {
            // Each row is added through Invoke because this is called from the loading thread.
            if (pnldeskLst.InvokeRequired)
            {
                pnldeskLst.Invoke(new EventHandler(delegate
                {
                    ShowDesk(deskPay);
                }));
            }
            else
            {
                pnldeskLst.Controls.Add(deskPay);
                // Moving the new row to index 0 makes it dock after the existing Top-docked rows,
                // so the rows read top to bottom in the order the query returned them.
                pnldeskLst.Controls.SetChildIndex(deskPay, 0);
            }
        }
        private void chkall_CheckedChanged(object sender, EventArgs e)
        {
            // Sets each row's IsChecked to match the select-all box; controls in the panel that
            // are not UCDeskPay rows are skipped.
            foreach (var item in pnldeskLst.Controls)
            {
                if (item is MILELOR.Food.ControlEx.UCDeskPay)
                {
                    ((MILELOR.Food.ControlEx.UCDeskPay)item).IsChecked = chkall.Checked;
                }
            }
        }
        #endregion

        #region LoadSystemPayType 加载系统支付方式
        /// <summary>
        /// 加载系统支付方式
        /// </summary>
        private void LoadSystemPayType()
        {
            try
            {
                // When bResult is false the error is logged and the panel is not rebuilt, so only
                // the hidden designer buttons remain.
                PageQueryResult<bi_payinfotmpParam> result = bizPayInfo.GetSystemPay();
                if (result.bResult)
                {
                    // Only pay types with display_flag true become buttons. A null LstResult
                    // yields a null list, and ShowSystemPayType returns on null without touching
                    // the panel.
                    List<bi_payinfotmpParam> funcs = result.LstResult?.Where(p => p.display_flag==true).ToList();
                    ShowSystemPayType(funcs);
                }
                else
                {
                    Log.WriteLog(this.GetType(), result.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 显示系统支付方式
        /// </summary>
        /// <param name="param"></param>
        private void ShowSystemPayType(List<bi_payinfotmpParam> param)
        {
            if (param == null) return;
            try
            {
                // Marshalled to the UI thread because the panel's controls are replaced here.
                if (pnlOtherPay.InvokeRequired)
                {
                    pnlOtherPay.Invoke(new ThreadStart(() =>
                    {
                        ShowSystemPayType(param);
                    }));
                }
                else
                {
                    // Clearing removes the hidden designer buttons from the panel, but their
                    // fields still exist; btnVipPay's Tag "Account" is still read as the
                    // permission key in the payment checks.
                    pnlOtherPay.Controls.Clear();
                    ButtonForImage btn;

                    // These defaults also apply when the screen is narrower than 1024 pixels,
                    // since neither width branch below then matches.
                    Font font = new Font("微软雅黑", 10.5f);
                    Font font1 = new Font("微软雅黑", 11);

                    Size size = new Size(80, 69);

                    // Example widths: 1280 pixels gives 10.5/11 pt fonts and 80×69 buttons, 1024
                    // gives 7.5/8 pt and 60×59, and 800 keeps the defaults above.
                    if (Screen.PrimaryScreen.Bounds.Width > 1124)
                    {
                        font = new Font("微软雅黑", 10.5f);
                        font1 = new Font("微软雅黑", 11);

                        size = new Size(80, 69);
                    }
                    else if (Screen.PrimaryScreen.Bounds.Width >= 1024)
                    {
                        font = new Font("微软雅黑", 7.5f);
                        font1 = new Font("微软雅黑", 8);

                        size = new Size(60, 59);
                    }

                    // Pay types are walked from highest item_sort to lowest, and each button docks
                    // to the left edge as it is added.
                    foreach (bi_payinfotmpParam model in param.OrderByDescending(p => p.item_sort))
                    {
                        if (model.pay_way == "111" && !StaticModel.IsZDVisible)
                        {
                            continue;
                        }
                        if (model.pay_way == "102" || model.pay_way == "112")
                        {
                            continue;
                        }

                        if (model.pay_way == "111" && StaticModel.IsZDVisible)
                        {
                            continue;
                        }

                        btn = new MILELOR.Food.ControlEx.ButtonForImage();
                        string strHotKey = string.Empty;
                        string strText = string.Empty;
                        // Builds the caption's hot-key text with the modifiers in Ctrl, Alt, Shift
                        // order joined by "+": isctrl and isshift with hot_key "F8" give
                        // "Ctrl+Shift+F8", so the caption reads display_name(Ctrl+Shift+F8). This
                        // text is only a label; no key binding is made here.
                        if (!string.IsNullOrEmpty(model.hot_key) && model.hot_key.Trim() != "")
                        {
                            if (model.isctrl)
                            {
                                if (string.IsNullOrEmpty(strHotKey))
                                {
                                    strHotKey += "Ctrl";
                                }
                                else
                                {
                                    strHotKey += "+Ctrl";
                                }
                            }
                            if (model.isalt)
                            {
                                if (string.IsNullOrEmpty(strHotKey))
                                {
                                    strHotKey += "Alt";
                                }
                                else
                                {
                                    strHotKey += "+Alt";
                                }
                            }
                            if (model.isshift)
                            {
                                if (string.IsNullOrEmpty(strHotKey))
                                {
                                    strHotKey += "Shift";
                                }
                                else
                                {
                                    strHotKey += "+Shift";
                                }
                            }
                            if (string.IsNullOrEmpty(strHotKey))
                            {
                                strHotKey += model.hot_key;
                            }
                            else
                            {
                                strHotKey = strHotKey + "+" + model.hot_key;
                            }
                        }
                        if (!string.IsNullOrEmpty(strHotKey) && strHotKey != "") strText = model.display_name + "(" + strHotKey + ")"; else strText = model.display_name;
                        btn.Dock = DockStyle.Left;
                        btn.BorderColor = Color.FromArgb(204, 196, 94);
                        btn.BorderType = DockStyle.None;
                        btn.ButtonText = strText;
                        btn.CornerRadius = 8;
                        btn.Font = font;
                        btn.FontColor = Color.Black;
                        btn.GotColor = Color.FromArgb(251, 187, 146);
                        btn.Grp = 1;
                        btn.ImageDock = DockStyle.None;
                        btn.LostColor = Color.White;
                        btn.Size = size;
                        // The pay_way code goes into Tag, so each button carries the code of its
                        // method.
                        btn.Tag = model.pay_way;
                        btn.TextFont = font1;

                        // Picks each button's image and click handler by pay_way; a code not
                        // listed here still gets a button, but it has no image and no click
                        // handler.
                        switch (model.pay_way)
                        {
                            case "106"://威支付
                                btn.BackImage = Resources.RMB;
                                btn.Click += new System.EventHandler(btnVPay_Click);
                                break;
                            case "105"://支付宝
                                btn.BackImage = Resources.zfb;
                                btn.Click += new System.EventHandler(btnZfbPay_Click);
                                break;
                            case "104"://微信
                                // WeChat buttons are widened to 70 pixels on screens 1152 pixels
                                // wide or less.
                                if (Screen.PrimaryScreen.Bounds.Width <= 1152)
                                {
                                    btn.Size = new System.Drawing.Size(70, 69);
                                }
                                btn.BackImage = Resources.WX;
                                // When the tx_pay setting is "1", the caption is replaced by a
                                // fixed label and the computed hot-key text is dropped.
                                if (Utils.ToStringEx(BizSystem.GetValue("tx_pay")) == "1") btn.ButtonText = "腾讯云F7";
                                btn.Click += new System.EventHandler(btnWxPay_Click);
                                break;
                            case "103"://储值卡
                                btn.BackImage = Resources.vip;
                                btn.Click += new System.EventHandler(btnVipPay_Click);
                                break;
                            case "102"://挂账
                                if (Screen.PrimaryScreen.Bounds.Width <= 1152)
                                {
                                    btn.Size = new System.Drawing.Size(70, 69);
                                }
                                btn.BackImage = Resources.RMB;
                                btn.Click += new System.EventHandler(btnCmpyPay_Click);
                                break;
                            case "101"://银行卡
                                // Bank-card buttons get their own widths: 90×69 above 1124 pixels,
                                // 75×59 from 1024 to 1124, and the shared size otherwise.
                                if (Screen.PrimaryScreen.Bounds.Width > 1124)
                                {
                                    btn.Size = new System.Drawing.Size(90, 69);
                                }
                                else if (Screen.PrimaryScreen.Bounds.Width >= 1024)
                                {
                                    btn.Size = new System.Drawing.Size(75, 59);
                                }
                                btn.BackImage = Resources.bank;
                                btn.Click += new System.EventHandler(btnBankPay_Click);
                                break;
                            case "110"://三方支付
                                // The third-party button gets its image and handler only when
                                // IsSFZFVisible is set; otherwise it is still added below, but
                                // without either.
                                if (StaticModel.IsSFZFVisible)
                                {
                                    if (Screen.PrimaryScreen.Bounds.Width > 1124)
                                    {
                                        btn.Size = new System.Drawing.Size(105, 69);
                                    }
                                    else if (Screen.PrimaryScreen.Bounds.Width >= 1024)
                                    {
                                        btn.Size = new System.Drawing.Size(80, 59);
                                    }
                                    btn.BackImage = Resources.RMB;
                                    btn.Click += new System.EventHandler(butSFZFPay_Click);
                                }
                                break;
                            case "111"://智鼎支付
                                if (StaticModel.IsZDVisible)
                                {
                                    if (Screen.PrimaryScreen.Bounds.Width > 1124)
                                    {
                                        btn.Size = new System.Drawing.Size(125, 69);
                                    }
                                    else if (Screen.PrimaryScreen.Bounds.Width >= 1024)
                                    {
                                        btn.Size = new System.Drawing.Size(90, 59);
                                    }
                                    btn.BackImage = Resources.RMB;
                                    btn.Click += new System.EventHandler(ZDPay_Click);
                                }
                                break;
                            default:
                                break;
                        }

                        // Every pay type that reaches this point is added, whether or not the
                        // switch wired a handler.
                        pnlOtherPay.Controls.Add(btn);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion

        #region 信用卡
        /// <summary>
        /// 加载信用卡
        /// </summary>
        private void LoadBankCard()
        {
            try
            {
                // Rebuilding the cards always starts again from page 1.
                iPageIndex = 1;
                pnlSelfPay.Controls.Clear();
                UserPayWay ucard;
                var resultPageQuery = bizPayInfo.GetCustomPay();
                if (resultPageQuery.bResult)
                {
                    // A null LstResult throws here; the exception is caught and logged and the
                    // panel stays empty.
                    List<bi_payinfotmpParam> param = resultPageQuery.LstResult.Where(p => p.display_flag).ToList();
                    if (param != null)
                    {
                        // Page count is the card count divided by three, rounded up: 7 cards give
                        // 3 pages, 6 give 2, and 0 give 0.
                        if (param.Count % 3 == 0) iPageSize = param.Count / 3;
                        else iPageSize = param.Count / 3 + 1;

                        foreach (var cardInfo in param)
                        {
                            if (cardInfo != null)
                            {
                                // One card per custom pay type. CardNo holds the pay_way code,
                                // which uCard_Click copies into payWay when the card is chosen.
                                ucard = new UserPayWay();
                                ucard.Height = 64;
                                ucard.CardName = cardInfo.pay_name;
                                ucard.CardNo = cardInfo.pay_way;
                                ucard.Dock = DockStyle.Top;
                                ucard.Click += uCard_Click;
                                this.pnlSelfPay.Controls.Add(ucard);
                            }
                        }
                        // Shows the first page and assigns its Alt-key labels.
                        SetButtonView();
                    }
                }
                else
                {
                    Log.WriteLog(this.GetType(), resultPageQuery.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void SetButtonView()
        {
            // Shows the three cards of the current page and labels them with descending Alt
            // numbers. With 7 cards, page 1 shows cards 1–3 as Alt+3, Alt+2 and Alt+1, and page 3
            // shows card 7 alone as Alt+1.
            int iIndex = 1;
            int iKey = 3;
            // With fewer than three cards, numbering starts from the count, so two cards become
            // Alt+2 and Alt+1.
            if (pnlSelfPay.Controls.Count < 3)
            {
                iKey = pnlSelfPay.Controls.Count;
            }
            foreach (Control ctl in this.pnlSelfPay.Controls)
            {
                if (ctl is UserPayWay)
                {
                    // The page window runs from (page−1)×3+1 to page×3; on page 2 that covers
                    // cards 4 to 6.
                    if (iIndex >= ((iPageIndex - 1) * 3 + 1) && iIndex <= iPageIndex * 3)
                    {
                        ctl.Visible = true;
                        ((MILELOR.Food.ControlEx.UserPayWay)ctl).KeyCode = "Alt+" + iKey.ToString();
                        iKey--;
                    }
                    else
                    {
                        ctl.Visible = false;

                        // Each hidden card resets the starting number for the next visible block.
                        // On the last, partly filled page the start is the number of cards left:
                        // on page 3 of 7 it is 3−(9−7)=1.
                        if (pnlSelfPay.Controls.Count < 3 * iPageIndex)
                        {
                            iKey = 3 - (3 * iPageIndex - pnlSelfPay.Controls.Count);
                        }
                        else
                            iKey = 3;
                    }
                    iIndex++;
                }
            }
        }

        /// <summary>
        /// Maps Alt+1 to Alt+3 onto the visible cards. It recomputes the same page window and
        /// descending numbering as SetButtonView, so both must change together or the key pressed
        /// and the label shown will point at different cards.
        /// </summary>
        public void SetPayKey(object sender, KeyEventArgs e)
        {
            int iIndex = 1;
            //Alt+1----Alt+3
            int iKey = 3;
            int iCardIndex = 1;
            if (pnlSelfPay.Controls.Count < 3)
            {
                iKey = pnlSelfPay.Controls.Count;
            }
            switch (e.KeyCode)
            {
                case Keys.D1:
                    iCardIndex = 1;
                    break;
                case Keys.D2:
                    iCardIndex = 2;
                    break;
                case Keys.D3:
                    iCardIndex = 3;
                    break;
            }
            foreach (Control ctl in this.pnlSelfPay.Controls)
            {
                if (ctl is UserPayWay)
                {
                    if (iIndex >= ((iPageIndex - 1) * 3 + 1) && iIndex <= iPageIndex * 3)
                    {
                        if (iCardIndex == iKey)
                        {
                            // A matching key acts like a click on that card, including the
                            // toggle-off case in uCard_Click.
                            uCard_Click(ctl, e);
                        }
                        iKey--;
                    }
                    else
                    {
                        if (pnlSelfPay.Controls.Count < 3 * iPageIndex)
                        {
                            iKey = 3 - (3 * iPageIndex - pnlSelfPay.Controls.Count);
                        }
                        else
                            iKey = 3;
                    }
                    iIndex++;
                }
            }
        }
        private void uCard_Click(object sender, EventArgs e)
        {
            // Clicking the card that is already selected deselects it and falls back to cash,
            // "100".
            if (((UserPayWay)sender).Checked)
            {
                ((UserPayWay)sender).Checked = false;
                payWay = "100";//现金（默认值）
            }
            else
            {
                // Every other card is cleared first so at most one custom card is selected; each
                // control in pnlSelfPay is cast to UserPayWay.
                foreach (Control c in this.pnlSelfPay.Controls)
                {
                    ((UserPayWay)c).Checked = false;
                }
                ((UserPayWay)sender).Checked = true;
                payWay = ((UserPayWay)sender).CardNo;
            }
        }
        #endregion

        //下一页事件
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            //显示下一页
            if (iPageIndex >= iPageSize) iPageIndex = 1;
            else iPageIndex += 1;

            // Pages wrap after the last: with iPageSize 3 the sequence is 1, 2, 3, 1. The call
            // re-applies visibility and the Alt labels for the new page.
            SetButtonView();
        }

        #region 支付方式
        /// <summary>
        /// 支付前检查：是否选择桌台、订单是否锁定、是否有权限、是否已结算
        /// </summary>
        /// <returns>可结账的桌台，不满足条件时返回 null</returns>
        private List<UCDeskPay> GetPayableDesks()
        {
            // Returns null at the first failed check, and only the empty-selection case shows a
            // message here; the lock and paid checks show their own messages inside IsOrderLock
            // and IsPay.
            List<UCDeskPay> checkedDesks = GetCheckedDesk();
            if (!(checkedDesks.Count > 0))
            {
                MessageBoxEx.Show("没有选择要结账的桌台");
                return null;
            }
            // The lock is checked on the form's DeskInfo, not on each ticked row.
            if (this.IsOrderLock(this.DeskInfo))
            {
                return null;
            }
            string strErrorMsg = string.Empty;
            // Every payment method that passes through here uses btnVipPay's Tag, "Account" in the
            // designer, as its permission key.
            if (!AuthOper.Authorized(Utils.ToStringEx(btnVipPay.Tag), ref strErrorMsg))
            {
                return null;
            }
            // The paid and returned check covers the status records of all ticked tables together.
            if (IsPay(checkedDesks.Select(p => p.DeskInfo).ToList())) return null;
            return checkedDesks;
        }

        /// <summary>
        /// 威支付
        /// </summary>
        public void btnVPay_Click(object sender, EventArgs e)
        {
            try
            {
                List<UCDeskPay> checkedDesks = GetPayableDesks();
                if (checkedDesks == null) return;

                // V-pay charges the ticked total accountAmt; whatever is typed in txtPay is
                // ignored.
                decimal money = accountAmt;
                if (money <= decimal.Zero)
                {
                    MessageBoxEx.Show("威支付，付款金额必须大于零！");
                    return;
                }
                payWay = "106";
                // Type 0 with an empty pay code. On success VPay has already appended a V-pay
                // pos_pay row to each ticked sale, so Pay's cash top-up adds nothing for a sale
                // that row fully covers.
                if (VPay(0, string.Empty))
                {
                    // The row list and select-all box are disabled so the ticked set cannot change
                    // while Pay runs.
                    pnldeskLst.Enabled = false;
                    chkall.Enabled = false;
                    thisPayAmt = money;
                    Pay(checkedDesks);
                }
                // Method and reference fields are cleared whether or not the payment went through,
                // so the next attempt starts from the cash defaults.
                payWay = "100";
                cardNo = transNo = string.Empty;
            }
            catch (Exception ex)
            {
                // On any exception the method falls back to cash, "100".
                MessageBoxEx.Show("威支付出现异常，转为现金付款！");
                payWay = "100";
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 威支付 / 三方支付
        /// </summary>
        /// <param name="Type">0：威支付，1：三方支付</param>
        /// <param name="PayCode">付款码</param>
        /// <returns>是否支付成功</returns>
        public bool VPay(int Type, string PayCode)
        {
            decimal payAmt = accountAmt;
            try
            {
                // Reads the ticked rows from the panel again. Their sheet numbers, joined by
                // commas, go into the payment log.
                List<UCDeskPay> checkedDesks = GetCheckedDesk();
                BizVpay bizVpay = new BizVpay();
                string sheetNos = string.Join(",", checkedDesks.Select(p => p.DeskInfo.sheet_no));

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("支付类型：\t" + (Type == 0 ? "威支付" : "第三方支付"));
                sb.AppendLine("操作员：\t" + SysParam.operId);
                sb.AppendLine("机构号：\t" + SysParam.BranchNo);
                sb.AppendLine("交班单号：\t" + SysParam.DealNo);
                sb.AppendLine("并桌销售单号：\t" + sheetNos);
                sb.AppendLine(string.Format("金额：\t\t{0}", payAmt));
                sb.AppendLine("备注：\t\t结账支付");
                // The log entry is written before the gateway call, so the attempt is on record
                // even if the call fails or throws.
                Log.WritePayLog(sb.ToString());

                VPayModl payModel = new VPayModl();
                payModel.pay_code = PayCode;
                payModel.PayPrice = payAmt;
                payModel.intf_type = Type;
                payModel.Type = 0;
                PayResultNew payResult = vPayController.VPayFormRefund(payModel);
                // Success needs ret_code "1" together with pay_status 11. A null result or any
                // other status returns false here without a message.
                if (payResult?.ret_code == "1" && payResult?.pay_status == 11)
                {
                    // The gateway's order_no becomes transNo and is stamped on every pos_pay row
                    // added below.
                    transNo = payResult.order_no;
                    pos_t_vpay_sheetParam vpaySheet = new pos_t_vpay_sheetParam();
                    vpaySheet.softid = SysParam.softId;
                    vpaySheet.order_no = payResult.order_no;
                    vpaySheet.platorderno = payResult.pay_no;
                    vpaySheet.status_flag = Utils.ToStringEx(payResult.pay_status);
                    vpaySheet.pay_amt = payAmt;
                    vpaySheet.oper_date = DateTimeEx.GetNowLongDate;
                    vpaySheet.pay_way = Utils.ToStringEx(payResult.pay_type);
                    // Third-party payments also record their channel number in other1.
                    if (Type == 1) vpaySheet.other1 = "三方支付通道编号：" + payResult.tpc_no;

                    // One vpay sheet insert per table. The same vpaySheet object is reused, with
                    // flow_no and pay_amt reassigned on each pass. The sheet amount includes
                    // surcharges but the pos_pay row uses Amt alone: Amt 120 with service 12 gives
                    // a sheet of 132 and a pay row of 120.
                    foreach (UCDeskPay desk in checkedDesks)
                    {
                        vpaySheet.flow_no = desk.DeskInfo.sheet_no;
                        vpaySheet.pay_amt = desk.Amt + desk.mincons_amt + desk.cover_amt + desk.service_amt + desk.overmoney_amt;
                        bizVpay.InsertVpay_sheet(vpaySheet);
                        desk.posSaleParam.posPays.Add(new pos_pay
                        {
                            softid = vpaySheet.softid,
                            sheet_no = desk.DeskInfo.sheet_no,
                            sheet_sort = 1,
                            oper_date = DateTime.Now,
                            pay_type = "01",
                            pay_way = "106",
                            trade_no = transNo,
                            pay_amt = desk.Amt,
                            refund_flag = "0"
                        });
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and shown, and false is returned so the caller skips Pay.
                Log.WriteLog(this.GetType(), "支付失败：" + ex.Message);
                MessageBoxEx.Show("支付失败：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 支付宝支付
        /// </summary>
        public void btnZfbPay_Click(object sender, EventArgs e)
        {
            try
            {
                List<UCDeskPay> checkedDesks = GetPayableDesks();
                if (checkedDesks == null) return;
                if (GetSaleDetail()) return;

                // The typed amount is used when it is above zero, otherwise the ticked total:
                // "0.00" typed with 88 ticked charges 88.
                decimal money = Utils.ToDecimal(txtPay.Text);
                if (money <= decimal.Zero) money = accountAmt;
                if (money <= decimal.Zero)
                {
                    MessageBoxEx.Show("支付宝支付，付款金额必须大于零！");
                    return;
                }
                payWay = "105";
                // The scan dialog receives the ticked rows and the amount. Only an OK result
                // copies its payAmt and payId into thisPayAmt and transNo and runs Pay; a cancel
                // saves nothing.
                FrmPayScanMoreOrder frm = new FrmPayScanMoreOrder();
                frm.payWay = payWay = "105";
                frm.desks = checkedDesks;
                frm.Payable = money;
                frm.payAmt = money;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    thisPayAmt = frm.payAmt;
                    transNo = frm.payId;
                    Pay(checkedDesks);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("支付宝支付出现异常，转为现金付款！");
                payWay = "100";
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 微信支付
        /// </summary>
        public void btnWxPay_Click(object sender, EventArgs e)
        {
            try
            {
                List<UCDeskPay> checkedDesks = GetPayableDesks();
                if (checkedDesks == null) return;
                if (GetSaleDetail()) return;

                // The tx_pay setting chooses the wording of the zero-amount message, and after OK
                // it lets the dialog's payWay replace "104".
                bool isTxPay = Utils.ToStringEx(BizSystem.GetValue("tx_pay")) == "1";
                decimal money = Utils.ToDecimal(txtPay.Text);
                if (money <= decimal.Zero) money = accountAmt;
                if (money <= decimal.Zero)
                {
                    if (isTxPay) MessageBoxEx.Show("腾讯云支付，付款金额必须大于零！");
                    else MessageBoxEx.Show("微信支付，付款金额必须大于零！");
                    return;
                }
                payWay = "104";
                FrmPayScanMoreOrder frm = new FrmPayScanMoreOrder();
                frm.payWay = payWay = "104";
                frm.desks = checkedDesks;
                frm.Payable = money;
                frm.payAmt = money;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    thisPayAmt = frm.payAmt;
                    transNo = frm.payId;
                    if (Utils.ToStringEx(BizSystem.GetValue("tx_pay")) == "1") payWay = frm.payWay;
                    Pay(checkedDesks);
                }
                // Method and reference fields are cleared after the attempt, whatever its outcome.
                payWay = "100";
                cardNo = transNo = string.Empty;
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("微信支付出现异常，转为现金付款！");
                payWay = "100";
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 储值卡支付
        /// </summary>
        public void btnVipPay_Click(object sender, EventArgs e)
        {
            try
            {
                List<UCDeskPay> checkedDesks = GetPayableDesks();
                if (checkedDesks == null) return;
                if (GetSaleDetail()) return;

                // Member payment charges the ticked total, not the typed amount.
                decimal money = accountAmt;
                if (money <= decimal.Zero)
                {
                    MessageBoxEx.Show("会员支付，付款金额必须大于零！");
                    return;
                }
                // The member card starts from SysParam.vip_no, and that card and vip_pass are
                // passed to the dialog's constructor.
                cardNo = SysParam.vip_no;
                payWay = "103";
                FrmPayScanMoreOrder frm = new FrmPayScanMoreOrder(cardNo, vip_pass);
                frm.payWay = payWay = "103";
                frm.desks = checkedDesks;
                frm.Payable = money;
                frm.payAmt = money;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    thisPayAmt = frm.payAmt;
                    // After OK, the member record and card number returned by the dialog replace
                    // the ones passed in, before Pay runs.
                    isSync = false;
                    vipInfo = frm.vipinfo;
                    cardNo = frm.vip_no;
                    Pay(checkedDesks);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("会员付款出现异常，转为现金付款！");
                payWay = "100";
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 公司挂账
        /// </summary>
        public void btnCmpyPay_Click(object sender, EventArgs e)
        {
            try
            {
                List<UCDeskPay> checkedDesks = GetPayableDesks();
                if (checkedDesks == null) return;
                if (GetSaleDetail()) return;

                // Company credit requires both a typed amount above zero and a ticked total above
                // zero.
                if (string.IsNullOrEmpty(txtPay.Text.Trim()) || Utils.ToDecimal(txtPay.Text.Trim()) <= decimal.Zero)
                {
                    MessageBoxEx.Show("请先输入挂账金额！");
                    return;
                }
                decimal money = accountAmt;
                if (money <= decimal.Zero)
                {
                    MessageBoxEx.Show("会员支付，付款金额必须大于零！");
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("公司挂账出现异常，转为现金付款！");
                payWay = "100";
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 银行卡支付
        /// </summary>
        public void btnBankPay_Click(object sender, EventArgs e)
        {
            try
            {
                List<UCDeskPay> checkedDesks = GetPayableDesks();
                if (checkedDesks == null) return;

                // Bank-card payment charges the ticked total.
                decimal money = accountAmt;
                if (money <= decimal.Zero)
                {
                    MessageBoxEx.Show("银行卡，付款金额必须大于零！");
                    return;
                }
                payWay = "101";
                // cardNo is passed in here, and after the previous reset it is normally empty.
                FrmPayScanMoreOrder frm = new FrmPayScanMoreOrder(cardNo, vip_pass);
                frm.payWay = payWay = "101";
                frm.desks = checkedDesks;
                frm.Payable = accountAmt;
                frm.payAmt = money;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    thisPayAmt = frm.payAmt;
                    // For bank cards the dialog's payId is kept in cardNo rather than transNo.
                    cardNo = frm.payId;
                    Pay(checkedDesks);
                }
                payWay = "100";
                cardNo = transNo = string.Empty;
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("银行卡支付出现异常，转为现金付款！");
                payWay = "100";
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 三方支付
        /// </summary>
        public void butSFZFPay_Click(object sender, EventArgs e)
        {
            try
            {
                List<UCDeskPay> checkedDesks = GetPayableDesks();
                if (checkedDesks == null) return;
                if (GetSaleDetail()) return;

                decimal money = accountAmt;
                if (money <= decimal.Zero)
                {
                    MessageBoxEx.Show("三方支付，付款金额必须大于零！");
                    return;
                }
                payWay = "110";
                // Third-party payment uses the same gateway path as V-pay, with Type 1; on success
                // the whole ticked total counts as covered.
                if (VPay(1, string.Empty))
                {
                    thisPayAmt = money;
                    Pay(checkedDesks);
                }
                payWay = "100";
                cardNo = transNo = string.Empty;
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("三方支付出现异常，转为现金付款！");
                payWay = "100";
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 智鼎支付
        /// </summary>
        public void ZDPay_Click(object sender, EventArgs e)
        {
            try
            {
                List<UCDeskPay> checkedDesks = GetPayableDesks();
                if (checkedDesks == null) return;
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("智鼎支付出现异常，转为现金付款！");
                payWay = "100";
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion

        #region 结账
        /// <summary>
        /// 获取选中的桌台
        /// </summary>
        /// <returns></returns>
        private List<MILELOR.Food.ControlEx.UCDeskPay> GetCheckedDesk()
        {
            // Walks the row panel in collection order and returns the ticked rows; with none
            // ticked it returns an empty list, never null.
            List<MILELOR.Food.ControlEx.UCDeskPay> items = new List<UCDeskPay>();
            foreach (var item in pnldeskLst.Controls)
            {
                if (item is MILELOR.Food.ControlEx.UCDeskPay)
                {
                    if (((MILELOR.Food.ControlEx.UCDeskPay)item).IsChecked)
                    {
                        items.Add( (MILELOR.Food.ControlEx.UCDeskPay)item);
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// 是否支付（已结算或已退台）
        /// </summary>
        /// <returns></returns>
        private bool IsPay(List<bi_deskroom_statusParam> desk)
        { 
            DeskParam deskParam = new DeskParam();
            // The query targets the status records of the tables passed in.
            deskParam.targetdr = desk;
            deskParam.operDate = DateTime.Now.ToString("yyyyMMdd") + "' or oper_txt = '" + DateTime.Now.AddDays(-1).ToString("yyyyMMdd");
            PageQueryResult<pos_master> result = bizDesk.GetMasterLst(deskParam);
            if (result.LstResult != null && result.LstResult.Count > 0)
            {
                List<string> paidSheets = new List<string>();
                // A master with pay_status "02", the value SaveSaleParam writes at settlement,
                // refuses the whole batch and lists the settled sheet numbers.
                foreach (pos_master master in result.LstResult.FindAll(x => x.pay_status == "02"))
                {
                    paidSheets.Add(master.sheet_no);
                }
                if (paidSheets.Count > 0)
                {
                    MessageBoxEx.Show("订单:" + string.Join(",", paidSheets) + "已经结算，不需要重复结算！");
                    return true;
                }

                List<string> returnedDesks = new List<string>();
                // Returned tables, ret_flag "1", are checked only after the settled check has
                // passed, and are listed by dr_no.
                foreach (pos_master master in result.LstResult.FindAll(x => x.ret_flag == "1"))
                {
                    returnedDesks.Add(master.dr_no);
                }
                if (returnedDesks.Count > 0)
                {
                    MessageBoxEx.Show("桌台:" + string.Join(",", returnedDesks) + "已经退台！");
                    return true;
                }
            }
            // With no master rows, or none settled or returned, payment may go ahead.
            return false;
        }

        private bool GetSaleDetail()
        {
            return false;
        }

        /// <summary>
        /// 是打订单是否锁定
        /// </summary>
        /// <param name="desk"></param>
        /// <returns></returns>
        private bool IsOrderLock(bi_deskroom_statusParam desk)
        {
            // Counts as locked only when bResult is true and errMsg is non-blank, and that text is
            // shown as the reason; a null result or bResult false counts as not locked.
            BizResult result = bizDesk.IsOrderLock(desk);
            if (result != null && result.bResult)
            {
                string strResult = string.IsNullOrEmpty(result.errMsg) ? "" : result.errMsg;
                if (strResult.Trim() != "")
                {
                    MessageBoxEx.Show(result.errMsg);
                    return true;
                }
            }
            return false;
        }


        #region 结账按键
        private void txtPay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts '-' (45), '.' (46), the digits (48–57) and Backspace (8); every other key is
            // swallowed.
            int k = e.KeyChar;
            if (k == 45 || k == 46 || (k >= 48 && k <= 57) || k == 8) { }
            else
                e.Handled = true;
            // A second decimal point is refused.
            if (k == 46 && txtPay.Text.IndexOf(".") > -1) e.Handled = true;
            // A minus sign is accepted only while the box is empty or whitespace, so "-5" can be
            // typed but "5-" cannot.
            if (k == 45 && !string.IsNullOrWhiteSpace(txtPay.Text)) e.Handled = true;
            base.OnKeyPress(e);
        }
        /// <summary>
        /// 切换签单打印状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            PosConfig posConfig = PosConfig.PosInstance;
            // IsPrint and IsNormalPrint are flipped together. SaveSale reads IsPrint to decide on
            // the receipt, and the load handler reads IsNormalPrint for the toggle.
            bool val = !posConfig.PrintSetup.IsNormalPrint;
            posConfig.PrintSetup.IsPrint = posConfig.PrintSetup.IsNormalPrint = val;
            // The setting is saved before the button changes. If saving fails, both flags are
            // restored in memory and the toggle is left as it was.
            if (Xml.SaveConfig<PosConfig>(posConfig))
            {
                if (val == true)
                {
                    btnPrint.Checked = true;
                    MessageBoxEx.Show("开启打印！");
                }
                else
                {
                    btnPrint.Checked = false;
                    MessageBoxEx.Show("关闭打印！");
                }
            }
            else
            {
                posConfig.PrintSetup.IsPrint = posConfig.PrintSetup.IsNormalPrint = !val;
            }
        }
        #region 取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which releases the order lock.
            this.Close();
        }
        #endregion


        private void FrmMoreDeskPay_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void FrmMoreDeskPay_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Releases DeskInfo's order lock on every close, including the close that follows a
            // successful Pay.
            bizDesk.OrderLock_Del(this.DeskInfo);
        }
        #endregion
        #endregion

        #region 现金支付方法
        private void btnAccount_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs the same gate checks as GetPayableDesks, written out inline, followed by
                // the cash-specific amount rules.
                List<MILELOR.Food.ControlEx.UCDeskPay> checkedDesks = GetCheckedDesk();
                if (!(checkedDesks.Count > 0))
                {
                    MessageBoxEx.Show("没有选择要结账的桌台");
                    return;
                }
                //餐桌订单锁定检测
                if (this.IsOrderLock(this.DeskInfo))
                {
                    return;
                }

                string strErrorMsg = string.Empty;
                bool IsAuthorized = AuthOper.Authorized(Utils.ToStringEx(btnVipPay.Tag), ref strErrorMsg);
                if (IsAuthorized == false)
                {
                    return;
                }

                //判断有没有付款
                if (IsPay(checkedDesks.Select(p => p.DeskInfo).ToList())) return;
                decimal money = accountAmt;
                // An IsMoneyZero setting of "0" refuses a zero total; any other value lets a zero
                // total settle, for example 0.00 with the setting "1".
                string IsMoneyZero = BizSystem.GetValue("IsMoneyZero");
                if (IsMoneyZero == "0" && money <= 0)
                {
                    MessageBoxEx.Show("当前结账金额为0,不允许结算！");
                    return;
                }
                // A negative total is refused whatever the setting.
                if (money < 0)
                {
                    MessageBoxEx.Show("当前结账金额小于0,不允许结算！");
                    return;
                }
                if (GetSaleDetail())
                {
                    return;
                }

                // Cash pays nothing up front, so Pay records each table's unpaid balance as cash
                // rows.
                thisPayAmt = decimal.Zero;
                Pay(checkedDesks);
            }
            catch (Exception ex)
            {
                // Exceptions here are both shown with their message and logged.
                MessageBoxEx.Show("结账失败，失败原因：" + ex.Message);
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 结账：先补足现金支付，再正式保存
        /// </summary>
        /// <param name="checkedDesks"></param>
        private void Pay(List<MILELOR.Food.ControlEx.UCDeskPay> checkedDesks)
        {
            string strScreen = string.Empty;
            try
            {
                #region 交班
                // A shift must be open before anything is saved. When DealNo is blank, the first
                // current shift record must belong to this operator and its deal_no is adopted;
                // with no records the shift dialog opens modally, and DealNo is checked again
                // after this block.
                if (string.IsNullOrWhiteSpace(SysParam.DealNo))
                {
                    List<pos_deal> posDealLst = bizDeal.GetDealNow().LstResult;
                    if (posDealLst != null && posDealLst.Count > 0)
                    {
                        // The return or break means only the first shift record is ever examined.
                        foreach (pos_deal item in posDealLst)
                        {
                            if (item.oper_id != SysParam.operId)
                            {
                                MessageBoxEx.Show(string.Format("操作员[{0}]还未交班，必须交班以后才允许结账", item.oper_id));
                                return;
                            }
                            SysParam.DealNo = item.deal_no;
                            break;
                        }
                    }
                    else
                    {
                        FrmDealNow frm = new FrmDealNow();
                        frm.ShowDialog();
                    }
                }
                else
                {
                    // With DealNo already set, only the operator of the first current shift record
                    // is checked; no records at all lets payment continue.
                    List<pos_deal> posDealLst = bizDeal.GetDealNow().LstResult;
                    if (posDealLst != null && posDealLst.Count > 0)
                    {
                        foreach (pos_deal item in posDealLst)
                        {
                            if (item.oper_id != SysParam.operId)
                            {
                                MessageBoxEx.Show(string.Format("操作员[{0}]还未交班，必须交班以后才允许结账", item.oper_id));
                                return;
                            }
                            break;
                        }
                    }
                }

                // Still no shift after the dialog means payment stops here.
                if (string.IsNullOrWhiteSpace(SysParam.DealNo))
                {
                    MessageBoxEx.Show(string.Format("操作员[{0}]还未当班，必须当班以后才允许结账", SysParam.operId));
                    return;
                }
                #endregion
                // First phase, while isOk is false: add cash rows for any shortfall, mark the
                // phase, then call Pay again so the same ticked rows take the save branch.
                if (!isOk)
                {
                    // Cash rows are added only when the non-cash amount is below the ticked total:
                    // accountAmt 200 with thisPayAmt 0 adds them, while thisPayAmt 200 skips this
                    // block.
                    if ((accountAmt - thisPayAmt) > 0)
                    {
                        foreach (var desk in checkedDesks)
                        {
                            // The new row takes the next sort number after the existing rows: two
                            // rows already present give 3.
                            int sheet_sort = desk.posSaleParam.posPays.Count + 1;
                            // The sum includes rows VPay appended earlier, so a gateway payment
                            // reduces the cash top-up. A row with a null pay_amt throws here.
                            decimal hasPayAmt = desk.posSaleParam.posPays.Select(p => p.pay_amt.Value).Sum();
                            // Cash covers only the part of the sale amount not yet recorded.
                            // Example: real_amt 120 with 100 already paid adds a cash row of 20. A
                            // table already fully covered gets no row.
                            if (desk.posSaleParam.master.real_amt.Value > hasPayAmt)
                            {
                                desk.posSaleParam.posPays.Add(new pos_pay
                                {
                                    softid = SysParam.softId,
                                    sheet_no = desk.posSaleParam.deskStatus.sheet_no,
                                    sheet_sort = sheet_sort,
                                    oper_date = DateTime.Now,
                                    pay_type = "01",
                                    pay_way = "100",
                                    pay_amt = desk.posSaleParam.master.real_amt.Value - hasPayAmt,
                                    refund_flag = "0"
                                });
                            }
                        }
                    }
                    // Marks the top-up as done, so the recursive call below goes straight to
                    // saving.
                    isOk = true;
                    if (isOk)
                    {
                        Pay(checkedDesks);//可能承载已有支付金额
                    }
                }
                else //正式付款
                {
                    // The cash button is disabled during the save; the finally block re-enables it
                    // on both the inner and the outer call.
                    this.btnAccount.Enabled = false;
                    // Saves the PosSaleParam of each ticked row, including the pay rows appended
                    // in the first phase or by the payment method.
                    BizResult result = SaveSale(checkedDesks?.Select(p => p.posSaleParam).ToList());


                    if (result.bResult)
                    {

                        #region 找零显示
                        // The change display shows the ticked total as paid and 0.00 as change.
                        FrmPayDisplay frmobj = new MILELOR.Food.POS.Base.FrmPayDisplay();
                        frmobj.pay = accountAmt.ToString("0.00");
                        frmobj.zhaol = "0.00";
                        string zk_txt = string.Empty;//折扣说明
                        foreach (var item in checkedDesks)
                        {
                            // One checkout log per table, with Amt given as both amount due and
                            // amount received and change recorded as "0".
                            pos_log operLog = new pos_log();
                            operLog.oper_type = BizPosEventType.Checkout.ToStringEx();
                            operLog.sheet_no = item.DeskInfo.sheet_no;
                            operLog.oper_txt = string.Format("结算完成，应收：{0}，实收：{1}，找零：{2}{3}", item.Amt, item.Amt, "0", zk_txt);
                            BizLog.AddOperLog(operLog);
                        }
                        // The display is modal, so the customer display, the event and the close
                        // all wait until it is dismissed.
                        frmobj.ShowDialog();

                        // The customer display is updated only when a device is configured and its
                        // name is not "none" in any letter case.
                        string commDevice = string.IsNullOrEmpty(PosConfig.PosInstance.MoneyBox.SeledShowDevice) ? "" : PosConfig.PosInstance.MoneyBox.SeledShowDevice;
                        if (commDevice.Trim() != "" && commDevice.ToLower().Trim() != "none")
                        {
                            //找零外显
                            display_info displaydata = new display_info();
                            displaydata.disCmd = DisCmd.ShowPayValue;
                            displaydata.disText = new string[] { "0.00" };
                            MILELOR.Food.POS.Device.Display.SendDis(displaydata);
                        }
                        #endregion

                        // Subscribers receive only the dr_no of the first ticked row.
                        if (EventPayFinishResult != null)
                        {
                            EventPayFinishResult(checkedDesks.FirstOrDefault().DeskInfo.dr_no);
                        }

                        //==执行类型返回值
                        this.DialogResult = DialogResult.OK;
                        // DialogResult OK is set before closing, and the close then releases the
                        // order lock.
                        this.Close();
                    }
                    else
                    {
                        // Any failure other than the data-changed message is shown here with its
                        // reason; that one message is not shown by this method.
                        if (result.errMsg != "结账桌台数据已经发生变化，系统将自动刷新数据，请重新结账！")
                        {
                            MessageBoxEx.Show("支付失败，原因：" + result.errMsg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // Exceptions in either phase are logged but not shown.
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                this.btnAccount.Enabled = true;
            }
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="posSales"></param>
        /// <returns></returns>
        private BizResult SaveSale(List<PosSaleParam> posSales)
        {
            // The result starts as a failure; when an exception is caught, its text goes into
            // errMsg and the result is returned to Pay.
            BizResult result = new BizResult();
            result.bResult = false;
            BizCmpyFlow bllCmpy = new BizCmpyFlow();
            BizVipFlow bllVip = new BizVipFlow();
            BizResult rt = new BizResult();
            MILELOR.Food.POS.BLL.BizVip_Dept.BizVipDebt bizVipDebt = new MILELOR.Food.POS.BLL.BizVip_Dept.BizVipDebt();

            try
            {
                // SaveSaleParam fills each master and saleDesk first, then Insert writes all the
                // ticked sales in one call.
                SaveSaleParam(posSales);
                result = new BizPosMoreSale().Insert(posSales);
                if (result.bResult)
                {
                    // Collects every cash row ("100") across the sales; the cash-drawer decision
                    // below depends on whether any exist.
                    List<pos_pay> cashList = new List<pos_pay>();
                    foreach (PosSaleParam posSale in posSales)
                    {
                        List<pos_pay> cashLst = posSale.posPays.FindAll(p => p.pay_way == "100");
                        if (cashLst?.Count > 0)
                        {
                            cashList.AddRange(posSale.posPays.FindAll(p => p.pay_way == "100"));
                        }
                        // On success the insert result carries the settlement time as text in
                        // errMsg, and it is parsed into settle_date; text that cannot be parsed
                        // throws into the catch.
                        posSale.master.settle_date = Convert.ToDateTime(result.errMsg);
                        #region 挂账
                        // Only the first company-credit row ("102") of each sale is posted, using
                        // the form's Cus_Man and Cmpy_no; a failed post is logged and the save
                        // still counts as successful.
                        pos_pay pp = posSale.posPays.Find(x => x.pay_way == "102");
                        if (pp != null)
                        {
                            pos_cmpy_flowParam param = new pos_cmpy_flowParam();
                            param.bizType = BizType.Sale;
                            param.cmpy_man =Cus_Man;
                            param.cmpy_no = Cmpy_no;
                            param.deal_no = SysParam.DealNo;
                            param.oper_id = SysParam.operId;
                            param.sheet_amt = pp.pay_amt;
                            param.sheet_no = posSale.master.sheet_no;
                            param.softid = SysParam.softId;
                            rt = bllCmpy.AddCmpyFlow(param);
                            if (!rt.bResult)
                            {
                                Log.WriteLog(this.GetType(), rt.errMsg);
                            }
                        }
                        #endregion

                        #region 储值卡挂账
                        // The first member-debt row ("107") becomes an open debt with its full
                        // amount as both debt and amount due, nothing settled or waived, and
                        // settle_flag "0". It is attached to the sale and inserted; failure is
                        // logged only.
                        pp = posSale.posPays.Find(x => x.pay_way == "107");
                        if (pp != null)
                        {
                            MILELOR.Food.Model.VipDebt.rp_vipdebtParam modelRpVipdebtParam = new MILELOR.Food.Model.VipDebt.rp_vipdebtParam();
                            modelRpVipdebtParam.softid = SysParam.softId;
                            modelRpVipdebtParam.vip_no = pp.card_no;
                            modelRpVipdebtParam.oper_date = pp.oper_date;
                            modelRpVipdebtParam.sheet_no = posSale.master.sheet_no;
                            modelRpVipdebtParam.debt_amt = pp.pay_amt;
                            modelRpVipdebtParam.needpay_amt = pp.pay_amt;
                            modelRpVipdebtParam.settle_amt = Convert.ToDecimal("0.00");
                            modelRpVipdebtParam.free_amt = Convert.ToDecimal("0.00");
                            modelRpVipdebtParam.settle_flag = "0";
                            posSale.rpvipdebtParam = modelRpVipdebtParam;
                            rt = bizVipDebt.Insert(modelRpVipdebtParam);

                            if (!rt.bResult)
                            {
                                Log.WriteLog(this.GetType(), rt.errMsg);
                            }
                        }
                        #endregion

                        #region 智鼎会员卡扣款
                        // Every "111" row is deducted through ZDUnitiy using the text after the
                        // last ':' in card_no, so "a:b:123" becomes "123". A null card_no throws
                        // here.
                        List<pos_pay> moneyLst = posSale.posPays.FindAll(p => p.pay_way == "111");
                        if (moneyLst?.Count > 0)
                        {
                            foreach (pos_pay item in moneyLst)
                            {
                                //卡号取最后一个“:”之后的数据
                                string cardNo = item.card_no;
                                if (cardNo.IndexOf(":") != -1)
                                {
                                    cardNo = item.card_no.Split(':').LastOrDefault();
                                }
                                BizResult zdResult = ZDUnitiy.GetVipPayAmt(cardNo, item.sheet_no, item.pay_amt.Value, item.oper_date.Value, "");
                                if (!zdResult.bResult)
                                {
                                    Log.WriteLog(this.GetType(), "智鼎会员扣款失败，卡号：" + cardNo + ",原因：" + zdResult.errMsg);
                                }
                            }
                        }
                        #endregion

                        #region 会员卡
                        //会员卡扣款
                        rt = bllVip.VipPayAmt(posSale);
                        // A failed member deduction is shown only when IsWMVip is set, and it is
                        // logged in either case.
                        if (!rt.bResult)
                        {
                            if (StaticModel.IsWMVip) MessageBoxEx.Show("会员实际扣款失败！错误：" + rt.errMsg);
                            Log.WriteLog(this.GetType(), rt.errMsg);
                        }
                        #endregion
                    }

                    // In bar mode the save and all postings are complete, but there is no printing
                    // and no cash drawer.
                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        //吧台模式不打印、不开钱箱
                        return result;
                    }


                    #region 多线程发生打印和打开钱箱命令
                    bool isPrint = false;
                    string printInfo = string.Empty;
                    bool isOpenCash = false;

                    bool isPrintBarcode = false;

                    // The drawer stays shut when it is wired through the printer but no printer is
                    // named, or when its port is "NONE" and it is not printer-wired. Otherwise it
                    // opens if any cash row exists or IsOpenMoneyBox is set, so a WeChat-only
                    // settlement with IsOpenMoneyBox off opens nothing.
                    if (string.IsNullOrWhiteSpace(PosConfig.PosInstance.PrintSetup.PrinterName) && PosConfig.PosInstance.MoneyBox.IsConPrinter)
                    {
                        isOpenCash = false;
                    }
                    else if (PosConfig.PosInstance.MoneyBox.MoneyBoxPort.ToUpper() == "NONE" && !PosConfig.PosInstance.MoneyBox.IsConPrinter)
                    {
                        isOpenCash = false;
                    }
                    else
                    {
                        if (cashList.Find(x => x.pay_way == "100") != null || PosConfig.PosInstance.MoneyBox.IsOpenMoneyBox)
                        {
                            isOpenCash = true;
                            printInfo = "打开钱箱";
                        }
                    }

                    // The receipt is skipped in Preview mode, when IsPrint is off, or when no bill
                    // template name is set. If both printing and the drawer apply, printInfo ends
                    // up as the print label because it is assigned last.
                    if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.Preview)
                    {
                        isPrint = false;
                    }
                    else if (!PosConfig.PosInstance.PrintSetup.IsPrint)
                    {
                        isPrint = false;
                    }
                    else if (string.IsNullOrEmpty(PosConfig.PosInstance.PrintSetup.BillOfAccountsName))
                    {
                        isPrint = false;
                    }
                    else
                    {
                        isPrint = true;
                        printInfo = "打印结账小票";
                    }

                    // isPrintBarcode stays false here, so this returns as soon as there is neither
                    // a receipt nor a drawer to open.
                    if (!isPrint && !isOpenCash && !isPrintBarcode)
                    {
                        return result;
                    }

                    // finish is reset before either thread starts, so a previous run's true value
                    // cannot end the new wait at once.
                    finish = false;
                    frmwait = new FrmWait("正在" + printInfo + "...");
                    // The watchdog polls once a second. When finish is still false after more than
                    // 5000 ms, roughly five to six seconds in practice, it shows the timeout on
                    // the UI thread, aborts thdPrint and closes the wait dialog; Invoke failures
                    // are swallowed.
                    Thread thdWait = new Thread(new ThreadStart(() =>
                    {
                        DateTime dt = DateTime.Now;
                        while (true)
                        {
                            if (finish)
                            {
                                CloseWait(frmwait);
                                break;
                            }

                            if ((DateTime.Now - dt).TotalMilliseconds > 5000)
                            {
                                try
                                {
                                    this.Invoke(new ThreadStart(() =>
                                    {
                                        MessageBoxEx.Show(printInfo + "超时，请检查设置");
                                        if (thdPrint != null)
                                        {
                                            thdPrint.Abort();
                                        }
                                        finish = true;

                                        CloseWait(frmwait);
                                    }));
                                }
                                catch { }
                                break;
                            }
                            Thread.Sleep(1000);
                        }
                    }));
                    thdWait.Start();

                    // The print thread is a background thread; Print's finally sets finish and
                    // closes the wait dialog, which ends the watchdog loop.
                    thdPrint = new Thread(new ThreadStart(() =>
                    {

                        Print(isPrint, isOpenCash, isPrintBarcode, posSales);

                    }));
                    thdPrint.IsBackground = true;
                    thdPrint.Start();

                    // ShowDialog blocks the UI thread's caller until CloseWait closes the dialog
                    // from either thread, and only then does SaveSale return its result.
                    frmwait.ShowDialog();
                    #endregion
                }
                else
                {
                    MessageBoxEx.Show("结账失败，失败原因：" + result.errMsg);
                }
            }
            catch (Exception ex)
            {
                // The exception text is kept in errMsg as well as being logged.
                result.errMsg = Utils.ToStringEx(ex);
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
        private void Print(bool isPrint, bool isOpenCash, bool isPrintLabe, List<PosSaleParam> posSales)
        {
            string errMsg = string.Empty;
            try
            {
                // The drawer is opened before any receipt is printed.
                if (isOpenCash)
                    DoOpenCashbox();

                if (isPrint)
                {
                    foreach (var item in posSales)
                    {
                        // One settle bill is printed per saved sale, looked up by its sheet_no.
                        new BllPrintSet().printBill(item.deskStatus.sheet_no, PrintBillType.SettleBill);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
            finally
            {
                // Runs even when printing throws, so the watchdog stops and the wait dialog closes
                // in every outcome.
                finish = true;
                CloseWait(frmwait);
            }
        }

        private void DoOpenCashbox()
        {
            string errMsg = string.Empty;
            try
            {
                // With an IP printer that also drives the drawer, the drawer is opened by sending
                // a one-line print job through BizPrint.RunIpPubPrint; MoneyBoxCmd is written to
                // the debug log and not sent here.
                if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.IpPayPrint && PosConfig.PosInstance.MoneyBox.IsConPrinter)
                {
                    if (PosConfig.PosInstance.MoneyBox.IsConPrinter)
                    {
                        string MoneyBoxCmd = string.Empty;
                        MoneyBoxCmd = PosConfig.PosInstance.MoneyBox.MoneyBoxCmd;
                        Log.WriteDebug("开钱箱指令：" + MoneyBoxCmd);
                        List<PrintText> printTexts = new List<PrintText>();
                        printTexts.Add(new PrintText { isBig = false, isCenter = false, text = "打开钱箱" });
                        // This local thread shadows the thdPrint field, so the watchdog's abort
                        // never reaches it.
                        Thread thdPrint = new Thread(new ParameterizedThreadStart(new BizPrint().RunIpPubPrint));
                        thdPrint.IsBackground = true;
                        thdPrint.Start(printTexts);
                    }
                }
                else
                {
                    // A failed open with a message is shown and logged. A failed open with a blank
                    // message produces neither, and a successful open is logged.
                    if (!Cashbox.Open(ref errMsg))
                    {
                        if (!string.IsNullOrWhiteSpace(errMsg))
                        {
                            MessageBoxEx.Show("无法打开钱箱，错误信息:" + errMsg);
                            BizLog.AddOperLog(new pos_log { oper_type = BizPosEventType.OpenMoneyBox.ToStringEx(), oper_txt = "无法打开钱箱，错误信息:" + errMsg });
                            return;
                        }
                    }
                    else
                    {
                        BizLog.AddOperLog(new pos_log { oper_type = BizPosEventType.OpenMoneyBox.ToStringEx(), oper_txt = "打开钱箱成功" });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="form"></param>
        public void CloseWin(Form form)
        {
            // Sets OK on the given form and closes it on the UI thread; a null form does nothing,
            // and Invoke failures are swallowed.
            try
            {
                this.Invoke(new ThreadStart(() =>
                {

                    if (form != null)
                    {
                        form.DialogResult = DialogResult.OK;
                        form.Close();
                    }

                }));
            }
            catch
            {
            }
        }

        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                // Can be called by both the watchdog and Print, so Close runs on the UI thread
                // through Invoke and any exception, such as the form's handle being gone, is
                // swallowed. The parameter hides the frmwait field.
                this.Invoke(new ThreadStart(() =>
                {

                    if (frmwait != null) frmwait.Close();

                }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// 保存销售参数
        /// </summary>
        /// <param name="posSales"></param>
        private void SaveSaleParam(List<PosSaleParam> posSales)
        {
            foreach (PosSaleParam posSale in posSales)
            {
                // Marks each sale as settled in the current shift: pay_status "02", pay_amt equal
                // to real_amt, and deposit, ml, free and order amounts zeroed.
                posSale.DepositAmt = decimal.Zero;
                posSale.master.deal_no = SysParam.DealNo;
                posSale.master.pay_amt = posSale.master.real_amt;
                posSale.master.ml_amt = 0;
                posSale.master.service_amt = posSale.service_amt;

                posSale.master.pay_status = "02";
                posSale.master.free_amt = 0;
                posSale.master.order_amt = 0;
                // A fresh saleDesk is filled from the table status; maindr_no goes into olddr_no,
                // and tmpdr_name is set only when that value is non-blank.
                posSale.saleDesk = new pos_saledesk();

                posSale.softid = SysParam.softId;
                posSale.saleDesk.softid = SysParam.softId;
                posSale.saleDesk.sheet_no = posSale.deskStatus.sheet_no;
                posSale.saleDesk.dr_no = posSale.deskStatus.dr_no;
                posSale.saleDesk.man_nums = posSale.deskStatus.people_nums;
                posSale.saleDesk.main_flag = posSale.deskStatus.main_flag;
                posSale.saleDesk.olddr_no = posSale.deskStatus.maindr_no;
                if (!string.IsNullOrWhiteSpace(posSale.saleDesk.olddr_no))
                    posSale.saleDesk.tmpdr_name = posSale.deskStatus.dr_name;
                posSale.saleDesk.desk_date = posSale.deskStatus.desk_date;

                BizDesk bizDesk = new BizDesk();
                // Desk-type charges are looked up per sale with a new BizDesk; a null type leaves
                // those fields unset at this point.
                bi_deskroom_typeParam deskType = bizDesk.GetDeskType(posSale.deskStatus.drtype_no);
                if (deskType != null)
                {
                    posSale.saleDesk.mincons_amt = deskType.mincons_amt;
                    posSale.saleDesk.service_amt = deskType.service_amt;
                    posSale.saleDesk.cover_amt = deskType.cover_amt;
                }
                posSale.master.sect_name = posSale.deskStatus.sect_name;

                posSale.saleDesk.dr_name = posSale.deskStatus.dr_name;
                // The saleDesk charges take the sale's own amounts, the same figures shown on the
                // table's row.
                posSale.saleDesk.service_amt = posSale.service_amt;
                posSale.saleDesk.cover_amt = posSale.cover_amt;
                posSale.saleDesk.mincons_amt = posSale.mincons_amt;
                posSale.saleDesk.overmoney_amt = posSale.overmoney_amt;
                // cash_total is the sum of the four charges: service 12, cover 10, mincons 0 and
                // overmoney 5 give 27.
                posSale.saleDesk.cash_total = posSale.saleDesk.service_amt + posSale.saleDesk.cover_amt + posSale.saleDesk.mincons_amt + posSale.saleDesk.overmoney_amt;

                // Each original charge divides the discounted amount by the master's discount when
                // it is above zero: service 9 at discount 0.9 gives 10, and a discount of 0 leaves
                // it at 9.
                posSale.saleDesk.service_org_amt = posSale.service_amt / (posSale.master.discount > 0 ? posSale.master.discount : 1);
                posSale.saleDesk.cover_org_amt = posSale.cover_amt / (posSale.master.discount > 0 ? posSale.master.discount : 1);
                posSale.saleDesk.mincons_org_amt = posSale.mincons_amt / (posSale.master.discount > 0 ? posSale.master.discount : 1);
                posSale.saleDesk.overmoney_org_amt = posSale.overmoney_amt / (posSale.master.discount > 0 ? posSale.master.discount : 1);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The designer container is released before the base form's own disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region WindowsFormDesigner：在此编写控件代码

        #region 设计器生成的代码
        /// <summary>
        /// Lays out the window. On the left are the table header with select-all, the pnldeskLst
        /// row panel and the total. On the right are the pnlOtherPay pay buttons, which start
        /// hidden and are replaced at load, the print toggle with the amount box, and the keypad
        /// whose Tags drive NumKeyboard_Click. pnlSelfPay sits hidden inside the two-pixel-wide,
        /// hidden panelEx4.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMoreDeskPay));
            this.pnlLeft = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlDeskPay = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnldeskLst = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnltotal = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblTotalAmt = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlDeskTitle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.chkall = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbldesk = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlPay = new System.Windows.Forms.Panel();
            this.pnlK = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlKey = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlSelfPay = new System.Windows.Forms.Panel();
            this.pnlNext = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlKeyBoard = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnAccount = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn6 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn7 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn8 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn4 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn5 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnDel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn0 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn01 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn9 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn10 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn100 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn20 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn50 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnPrint = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelFrameEx3 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.txtPay = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.panelFrameTitleEx2 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.pnlOtherPay = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.butSFZFPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnVPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnCmpyPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnBankPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnVipPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnWxPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnZfbPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlTitle.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlDeskPay.SuspendLayout();
            this.pnltotal.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.pnlDeskTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlPay.SuspendLayout();
            this.pnlK.SuspendLayout();
            this.pnlKey.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.pnlNext.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNextPage)).BeginInit();
            this.pnlKeyBoard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn100)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn50)).BeginInit();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            this.panelFrameEx3.SuspendLayout();
            this.pnlOtherPay.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(782, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(746, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(90, 25);
            this.lblTitle.Text = "FrmBase";
            // 
            // pnlLeft
            // 
            this.pnlLeft.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlLeft.BorderType = System.Windows.Forms.DockStyle.Right;
            this.pnlLeft.Controls.Add(this.pnlDeskPay);
            this.pnlLeft.Controls.Add(this.pnltotal);
            this.pnlLeft.Controls.Add(this.pnlDeskTitle);
            this.pnlLeft.Controls.Add(this.panel1);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(2, 49);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(220, 384);
            this.pnlLeft.TabIndex = 1;
            // 
            // pnlDeskPay
            // 
            this.pnlDeskPay.AutoScroll = true;
            this.pnlDeskPay.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlDeskPay.BorderType = System.Windows.Forms.DockStyle.Right;
            this.pnlDeskPay.Controls.Add(this.pnldeskLst);
            this.pnlDeskPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDeskPay.Location = new System.Drawing.Point(0, 85);
            this.pnlDeskPay.Name = "pnlDeskPay";
            this.pnlDeskPay.Size = new System.Drawing.Size(220, 239);
            this.pnlDeskPay.TabIndex = 5;
            // 
            // pnldeskLst
            // 
            this.pnldeskLst.AutoScroll = true;
            this.pnldeskLst.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnldeskLst.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnldeskLst.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnldeskLst.Location = new System.Drawing.Point(0, 0);
            this.pnldeskLst.Name = "pnldeskLst";
            this.pnldeskLst.Size = new System.Drawing.Size(214, 239);
            this.pnldeskLst.TabIndex = 0;
            // 
            // pnltotal
            // 
            this.pnltotal.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnltotal.BorderType = System.Windows.Forms.DockStyle.Right;
            this.pnltotal.Controls.Add(this.panelEx2);
            this.pnltotal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnltotal.Location = new System.Drawing.Point(0, 324);
            this.pnltotal.Name = "pnltotal";
            this.pnltotal.Size = new System.Drawing.Size(220, 60);
            this.pnltotal.TabIndex = 4;
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Controls.Add(this.lblTotalAmt);
            this.panelEx2.Controls.Add(this.labelEx1);
            this.panelEx2.Location = new System.Drawing.Point(7, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(207, 59);
            this.panelEx2.TabIndex = 0;
            // 
            // lblTotalAmt
            // 
            this.lblTotalAmt.AutoSize = true;
            this.lblTotalAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalAmt.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblTotalAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblTotalAmt.Font = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotalAmt.ForeColor = System.Drawing.Color.Maroon;
            this.lblTotalAmt.Location = new System.Drawing.Point(114, 16);
            this.lblTotalAmt.Name = "lblTotalAmt";
            this.lblTotalAmt.Size = new System.Drawing.Size(45, 24);
            this.lblTotalAmt.TabIndex = 5;
            this.lblTotalAmt.Text = "0.00";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12.5F);
            this.labelEx1.ForeColor = System.Drawing.Color.Black;
            this.labelEx1.Location = new System.Drawing.Point(6, 16);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(61, 23);
            this.labelEx1.TabIndex = 4;
            this.labelEx1.Text = "合计：";
            // 
            // pnlDeskTitle
            // 
            this.pnlDeskTitle.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            this.pnlDeskTitle.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlDeskTitle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDeskTitle.Controls.Add(this.label2);
            this.pnlDeskTitle.Controls.Add(this.panelEx1);
            this.pnlDeskTitle.Controls.Add(this.label16);
            this.pnlDeskTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDeskTitle.Location = new System.Drawing.Point(0, 41);
            this.pnlDeskTitle.Name = "pnlDeskTitle";
            this.pnlDeskTitle.Size = new System.Drawing.Size(220, 44);
            this.pnlDeskTitle.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(61, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 44);
            this.label2.TabIndex = 20;
            this.label2.Text = "桌台";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.chkall);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(61, 44);
            this.panelEx1.TabIndex = 19;
            // 
            // chkall
            // 
            this.chkall.AutoSize = true;
            this.chkall.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.chkall.ForeColor = System.Drawing.Color.White;
            this.chkall.Location = new System.Drawing.Point(9, 10);
            this.chkall.Name = "chkall";
            this.chkall.Size = new System.Drawing.Size(56, 24);
            this.chkall.TabIndex = 16;
            this.chkall.Text = "全选";
            this.chkall.UseVisualStyleBackColor = true;
            this.chkall.CheckedChanged += new System.EventHandler(this.chkall_CheckedChanged);
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            this.label16.Dock = System.Windows.Forms.DockStyle.Right;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(136, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(84, 44);
            this.label16.TabIndex = 16;
            this.label16.Text = "销售金额";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbldesk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(220, 41);
            this.panel1.TabIndex = 0;
            // 
            // lbldesk
            // 
            this.lbldesk.BackColor = System.Drawing.Color.Transparent;
            this.lbldesk.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lbldesk.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.lbldesk.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbldesk.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbldesk.Location = new System.Drawing.Point(0, 0);
            this.lbldesk.Name = "lbldesk";
            this.lbldesk.Size = new System.Drawing.Size(220, 40);
            this.lbldesk.TabIndex = 14;
            this.lbldesk.Text = "选择结账桌台";
            this.lbldesk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlPay
            // 
            this.pnlPay.Controls.Add(this.pnlK);
            this.pnlPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPay.Location = new System.Drawing.Point(222, 49);
            this.pnlPay.Name = "pnlPay";
            this.pnlPay.Size = new System.Drawing.Size(562, 384);
            this.pnlPay.TabIndex = 2;
            // 
            // pnlK
            // 
            this.pnlK.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlK.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlK.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlK.Controls.Add(this.pnlKey);
            this.pnlK.Controls.Add(this.panelEx3);
            this.pnlK.Controls.Add(this.pnlOtherPay);
            this.pnlK.Location = new System.Drawing.Point(0, 0);
            this.pnlK.Name = "pnlK";
            this.pnlK.Size = new System.Drawing.Size(558, 384);
            this.pnlK.TabIndex = 103;
            // 
            // pnlKey
            // 
            this.pnlKey.BackColor = System.Drawing.Color.White;
            this.pnlKey.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlKey.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlKey.Controls.Add(this.panelEx4);
            this.pnlKey.Controls.Add(this.pnlKeyBoard);
            this.pnlKey.Location = new System.Drawing.Point(0, 124);
            this.pnlKey.Name = "pnlKey";
            this.pnlKey.Size = new System.Drawing.Size(562, 258);
            this.pnlKey.TabIndex = 24;
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.pnlSelfPay);
            this.panelEx4.Controls.Add(this.pnlNext);
            this.panelEx4.Location = new System.Drawing.Point(0, 0);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(2, 258);
            this.panelEx4.TabIndex = 102;
            this.panelEx4.Visible = false;
            // 
            // pnlSelfPay
            // 
            this.pnlSelfPay.Location = new System.Drawing.Point(0, 47);
            this.pnlSelfPay.Name = "pnlSelfPay";
            this.pnlSelfPay.Size = new System.Drawing.Size(10, 190);
            this.pnlSelfPay.TabIndex = 2;
            this.pnlSelfPay.Visible = false;
            // 
            // pnlNext
            // 
            this.pnlNext.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlNext.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnlNext.Controls.Add(this.btnNextPage);
            this.pnlNext.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNext.Location = new System.Drawing.Point(0, 190);
            this.pnlNext.Name = "pnlNext";
            this.pnlNext.Size = new System.Drawing.Size(0, 66);
            this.pnlNext.TabIndex = 1;
            // 
            // btnNextPage
            // 
            this.btnNextPage.BackgroundImage = MILELOR.Food.POS.ResourcesEx.Properties.Resources.nextpage;
            this.btnNextPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnNextPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnNextPage.ButtonText = "";
            this.btnNextPage.buttonValue = null;
            this.btnNextPage.CornerRadius = 8;
            this.btnNextPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNextPage.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNextPage.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnNextPage.Grp = 2;
            this.btnNextPage.Location = new System.Drawing.Point(0, 0);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(0, 66);
            this.btnNextPage.TabIndex = 0;
            this.btnNextPage.TabStop = false;
            this.btnNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNextPage.UseVisualStyleBackColor = false;
            // 
            // pnlKeyBoard
            // 
            this.pnlKeyBoard.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlKeyBoard.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlKeyBoard.Controls.Add(this.btnAccount);
            this.pnlKeyBoard.Controls.Add(this.btn3);
            this.pnlKeyBoard.Controls.Add(this.btn6);
            this.pnlKeyBoard.Controls.Add(this.btnCancel);
            this.pnlKeyBoard.Controls.Add(this.buttonEx1);
            this.pnlKeyBoard.Controls.Add(this.btn7);
            this.pnlKeyBoard.Controls.Add(this.btn8);
            this.pnlKeyBoard.Controls.Add(this.btn4);
            this.pnlKeyBoard.Controls.Add(this.btn5);
            this.pnlKeyBoard.Controls.Add(this.btnDel);
            this.pnlKeyBoard.Controls.Add(this.btn1);
            this.pnlKeyBoard.Controls.Add(this.btn0);
            this.pnlKeyBoard.Controls.Add(this.btn01);
            this.pnlKeyBoard.Controls.Add(this.btn2);
            this.pnlKeyBoard.Controls.Add(this.btn9);
            this.pnlKeyBoard.Controls.Add(this.btn10);
            this.pnlKeyBoard.Controls.Add(this.btn100);
            this.pnlKeyBoard.Controls.Add(this.btn20);
            this.pnlKeyBoard.Controls.Add(this.btn50);
            this.pnlKeyBoard.Location = new System.Drawing.Point(6, 1);
            this.pnlKeyBoard.Name = "pnlKeyBoard";
            this.pnlKeyBoard.Size = new System.Drawing.Size(545, 255);
            this.pnlKeyBoard.TabIndex = 101;
            // 
            // btnAccount
            // 
            this.btnAccount.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnAccount.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAccount.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnAccount.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnAccount.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnAccount.ButtonText = "结账";
            this.btnAccount.buttonValue = null;
            this.btnAccount.CornerRadius = 8;
            this.btnAccount.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnAccount.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAccount.Grp = 2;
            this.btnAccount.Location = new System.Drawing.Point(432, 66);
            this.btnAccount.Name = "btnAccount";
            this.btnAccount.Size = new System.Drawing.Size(120, 124);
            this.btnAccount.TabIndex = 96;
            this.btnAccount.TabStop = false;
            this.btnAccount.Tag = "";
            this.btnAccount.Text = "9";
            this.btnAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAccount.UseVisualStyleBackColor = true;
            this.btnAccount.Click += new System.EventHandler(this.btnAccount_Click);
            // 
            // btn3
            // 
            this.btn3.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn3.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn3.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn3.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn3.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn3.ButtonText = "3";
            this.btn3.buttonValue = "3";
            this.btn3.CornerRadius = 8;
            this.btn3.ForeColor = System.Drawing.Color.Black;
            this.btn3.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn3.Grp = 2;
            this.btn3.Location = new System.Drawing.Point(322, 130);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(102, 60);
            this.btn3.TabIndex = 91;
            this.btn3.TabStop = false;
            this.btn3.Tag = "3";
            this.btn3.Text = "3";
            this.btn3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn3.UseVisualStyleBackColor = true;
            // 
            // btn6
            // 
            this.btn6.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn6.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn6.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn6.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn6.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn6.ButtonText = "6";
            this.btn6.buttonValue = "6";
            this.btn6.CornerRadius = 8;
            this.btn6.ForeColor = System.Drawing.Color.Black;
            this.btn6.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn6.Grp = 2;
            this.btn6.Location = new System.Drawing.Point(322, 66);
            this.btn6.Name = "btn6";
            this.btn6.Size = new System.Drawing.Size(102, 60);
            this.btn6.TabIndex = 88;
            this.btn6.TabStop = false;
            this.btn6.Tag = "6";
            this.btn6.Text = "6";
            this.btn6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn6.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnCancel.ButtonText = "返回";
            this.btnCancel.buttonValue = "";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(431, 194);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(121, 60);
            this.btnCancel.TabIndex = 98;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag = "";
            this.btnCancel.Text = "6";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx1.ButtonText = "00";
            this.buttonEx1.buttonValue = "00";
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.Black;
            this.buttonEx1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(216, 194);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(102, 60);
            this.buttonEx1.TabIndex = 97;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.Tag = "00";
            this.buttonEx1.Text = "0";
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = true;
            // 
            // btn7
            // 
            this.btn7.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn7.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn7.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn7.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn7.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn7.ButtonText = "7";
            this.btn7.buttonValue = "7";
            this.btn7.CornerRadius = 8;
            this.btn7.ForeColor = System.Drawing.Color.Black;
            this.btn7.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn7.Grp = 2;
            this.btn7.Location = new System.Drawing.Point(110, 2);
            this.btn7.Name = "btn7";
            this.btn7.Size = new System.Drawing.Size(102, 60);
            this.btn7.TabIndex = 83;
            this.btn7.TabStop = false;
            this.btn7.Tag = "7";
            this.btn7.Text = "7";
            this.btn7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn7.UseVisualStyleBackColor = true;
            // 
            // btn8
            // 
            this.btn8.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn8.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn8.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn8.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn8.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn8.ButtonText = "8";
            this.btn8.buttonValue = "8";
            this.btn8.CornerRadius = 8;
            this.btn8.ForeColor = System.Drawing.Color.Black;
            this.btn8.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn8.Grp = 2;
            this.btn8.Location = new System.Drawing.Point(216, 2);
            this.btn8.Name = "btn8";
            this.btn8.Size = new System.Drawing.Size(102, 60);
            this.btn8.TabIndex = 84;
            this.btn8.TabStop = false;
            this.btn8.Tag = "8";
            this.btn8.Text = "8";
            this.btn8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn8.UseVisualStyleBackColor = true;
            // 
            // btn4
            // 
            this.btn4.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn4.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn4.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn4.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn4.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn4.ButtonText = "4";
            this.btn4.buttonValue = "4";
            this.btn4.CornerRadius = 8;
            this.btn4.ForeColor = System.Drawing.Color.Black;
            this.btn4.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn4.Grp = 2;
            this.btn4.Location = new System.Drawing.Point(110, 66);
            this.btn4.Name = "btn4";
            this.btn4.Size = new System.Drawing.Size(102, 60);
            this.btn4.TabIndex = 86;
            this.btn4.TabStop = false;
            this.btn4.Tag = "4";
            this.btn4.Text = "4";
            this.btn4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn4.UseVisualStyleBackColor = true;
            // 
            // btn5
            // 
            this.btn5.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn5.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn5.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn5.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn5.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn5.ButtonText = "5";
            this.btn5.buttonValue = "5";
            this.btn5.CornerRadius = 8;
            this.btn5.ForeColor = System.Drawing.Color.Black;
            this.btn5.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn5.Grp = 2;
            this.btn5.Location = new System.Drawing.Point(216, 66);
            this.btn5.Name = "btn5";
            this.btn5.Size = new System.Drawing.Size(102, 60);
            this.btn5.TabIndex = 87;
            this.btn5.TabStop = false;
            this.btn5.Tag = "5";
            this.btn5.Text = "5";
            this.btn5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn5.UseVisualStyleBackColor = true;
            // 
            // btnDel
            // 
            this.btnDel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnDel.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnDel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnDel.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnDel.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnDel.ButtonText = "<-";
            this.btnDel.buttonValue = "del";
            this.btnDel.CornerRadius = 8;
            this.btnDel.ForeColor = System.Drawing.Color.Black;
            this.btnDel.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDel.Grp = 2;
            this.btnDel.Location = new System.Drawing.Point(432, 2);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(120, 60);
            this.btnDel.TabIndex = 95;
            this.btnDel.TabStop = false;
            this.btnDel.Tag = "del";
            this.btnDel.Text = "6";
            this.btnDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.UseVisualStyleBackColor = true;
            // 
            // btn1
            // 
            this.btn1.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn1.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn1.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn1.ButtonText = "1";
            this.btn1.buttonValue = "1";
            this.btn1.CornerRadius = 8;
            this.btn1.ForeColor = System.Drawing.Color.Black;
            this.btn1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn1.Grp = 2;
            this.btn1.Location = new System.Drawing.Point(110, 130);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(102, 60);
            this.btn1.TabIndex = 89;
            this.btn1.TabStop = false;
            this.btn1.Tag = "1";
            this.btn1.Text = "1";
            this.btn1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn1.UseVisualStyleBackColor = true;
            // 
            // btn0
            // 
            this.btn0.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn0.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn0.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn0.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn0.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn0.ButtonText = "0";
            this.btn0.buttonValue = "0";
            this.btn0.CornerRadius = 8;
            this.btn0.ForeColor = System.Drawing.Color.Black;
            this.btn0.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn0.Grp = 2;
            this.btn0.Location = new System.Drawing.Point(110, 194);
            this.btn0.Name = "btn0";
            this.btn0.Size = new System.Drawing.Size(102, 60);
            this.btn0.TabIndex = 92;
            this.btn0.TabStop = false;
            this.btn0.Tag = "0";
            this.btn0.Text = "0";
            this.btn0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn0.UseVisualStyleBackColor = true;
            // 
            // btn01
            // 
            this.btn01.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn01.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn01.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn01.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn01.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn01.ButtonText = ".";
            this.btn01.buttonValue = ".";
            this.btn01.CornerRadius = 8;
            this.btn01.ForeColor = System.Drawing.Color.Black;
            this.btn01.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn01.Grp = 2;
            this.btn01.Location = new System.Drawing.Point(322, 194);
            this.btn01.Name = "btn01";
            this.btn01.Size = new System.Drawing.Size(102, 60);
            this.btn01.TabIndex = 93;
            this.btn01.TabStop = false;
            this.btn01.Tag = ".";
            this.btn01.Text = "←";
            this.btn01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn01.UseVisualStyleBackColor = true;
            // 
            // btn2
            // 
            this.btn2.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn2.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn2.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn2.ButtonText = "2";
            this.btn2.buttonValue = "2";
            this.btn2.CornerRadius = 8;
            this.btn2.ForeColor = System.Drawing.Color.Black;
            this.btn2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn2.Grp = 2;
            this.btn2.Location = new System.Drawing.Point(216, 130);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(102, 60);
            this.btn2.TabIndex = 90;
            this.btn2.TabStop = false;
            this.btn2.Tag = "2";
            this.btn2.Text = "2";
            this.btn2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn2.UseVisualStyleBackColor = true;
            // 
            // btn9
            // 
            this.btn9.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn9.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn9.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn9.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn9.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn9.ButtonText = "9";
            this.btn9.buttonValue = "9";
            this.btn9.CornerRadius = 8;
            this.btn9.ForeColor = System.Drawing.Color.Black;
            this.btn9.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn9.Grp = 2;
            this.btn9.Location = new System.Drawing.Point(322, 2);
            this.btn9.Name = "btn9";
            this.btn9.Size = new System.Drawing.Size(102, 60);
            this.btn9.TabIndex = 85;
            this.btn9.TabStop = false;
            this.btn9.Tag = "9";
            this.btn9.Text = "9";
            this.btn9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn9.UseVisualStyleBackColor = true;
            // 
            // btn10
            // 
            this.btn10.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn10.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn10.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn10.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn10.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn10.ButtonText = "10";
            this.btn10.buttonValue = "10";
            this.btn10.CornerRadius = 8;
            this.btn10.ForeColor = System.Drawing.Color.Black;
            this.btn10.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn10.Grp = 2;
            this.btn10.Location = new System.Drawing.Point(4, 194);
            this.btn10.Name = "btn10";
            this.btn10.Size = new System.Drawing.Size(102, 60);
            this.btn10.TabIndex = 85;
            this.btn10.TabStop = false;
            this.btn10.Tag = "10";
            this.btn10.Text = "9";
            this.btn10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn10.UseVisualStyleBackColor = true;
            // 
            // btn100
            // 
            this.btn100.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn100.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn100.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn100.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn100.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn100.ButtonText = "100";
            this.btn100.buttonValue = "100";
            this.btn100.CornerRadius = 8;
            this.btn100.ForeColor = System.Drawing.Color.Black;
            this.btn100.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn100.Grp = 2;
            this.btn100.Location = new System.Drawing.Point(3, 2);
            this.btn100.Name = "btn100";
            this.btn100.Size = new System.Drawing.Size(102, 60);
            this.btn100.TabIndex = 85;
            this.btn100.TabStop = false;
            this.btn100.Tag = "100";
            this.btn100.Text = "9";
            this.btn100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn100.UseVisualStyleBackColor = true;
            // 
            // btn20
            // 
            this.btn20.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn20.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn20.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn20.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn20.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn20.ButtonText = "20";
            this.btn20.buttonValue = "20";
            this.btn20.CornerRadius = 8;
            this.btn20.ForeColor = System.Drawing.Color.Black;
            this.btn20.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn20.Grp = 2;
            this.btn20.Location = new System.Drawing.Point(3, 130);
            this.btn20.Name = "btn20";
            this.btn20.Size = new System.Drawing.Size(102, 60);
            this.btn20.TabIndex = 85;
            this.btn20.TabStop = false;
            this.btn20.Tag = "20";
            this.btn20.Text = "9";
            this.btn20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn20.UseVisualStyleBackColor = true;
            // 
            // btn50
            // 
            this.btn50.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn50.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn50.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn50.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn50.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn50.ButtonText = "50";
            this.btn50.buttonValue = "50";
            this.btn50.CornerRadius = 8;
            this.btn50.ForeColor = System.Drawing.Color.Black;
            this.btn50.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn50.Grp = 2;
            this.btn50.Location = new System.Drawing.Point(3, 66);
            this.btn50.Name = "btn50";
            this.btn50.Size = new System.Drawing.Size(102, 60);
            this.btn50.TabIndex = 85;
            this.btn50.TabStop = false;
            this.btn50.Tag = "50";
            this.btn50.Text = "9";
            this.btn50.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn50.UseVisualStyleBackColor = true;
            // 
            // panelEx3
            // 
            this.panelEx3.BackColor = System.Drawing.Color.White;
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.btnPrint);
            this.panelEx3.Controls.Add(this.labelEx2);
            this.panelEx3.Controls.Add(this.panelFrameEx3);
            this.panelEx3.Controls.Add(this.panelFrameTitleEx2);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Location = new System.Drawing.Point(0, 77);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(556, 50);
            this.panelEx3.TabIndex = 23;
            // 
            // btnPrint
            // 
            this.btnPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrint.BackgroundImage")));
            this.btnPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPrint.Checked = true;
            this.btnPrint.Location = new System.Drawing.Point(106, 8);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.sGotText = "是";
            this.btnPrint.Size = new System.Drawing.Size(87, 35);
            this.btnPrint.sLostText = "否";
            this.btnPrint.TabIndex = 26;
            this.btnPrint.TabStop = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx2.Location = new System.Drawing.Point(16, 15);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(90, 22);
            this.labelEx2.TabIndex = 25;
            this.labelEx2.Text = "是否打印：";
            // 
            // panelFrameEx3
            // 
            this.panelFrameEx3.BackColor = System.Drawing.Color.White;
            this.panelFrameEx3.BorderColor = System.Drawing.Color.Gray;
            this.panelFrameEx3.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx3.Controls.Add(this.txtPay);
            this.panelFrameEx3.Location = new System.Drawing.Point(304, 2);
            this.panelFrameEx3.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx3.Name = "panelFrameEx3";
            this.panelFrameEx3.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx3.ShowBorder = true;
            this.panelFrameEx3.Size = new System.Drawing.Size(247, 45);
            this.panelFrameEx3.TabIndex = 24;
            // 
            // txtPay
            // 
            this.txtPay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPay.EnterToTab = false;
            this.txtPay.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.txtPay.Location = new System.Drawing.Point(14, 11);
            this.txtPay.Name = "txtPay";
            this.txtPay.Size = new System.Drawing.Size(214, 22);
            this.txtPay.TabIndex = 3;
            this.txtPay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPay.TextType = 9;
            // 
            // panelFrameTitleEx2
            // 
            this.panelFrameTitleEx2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelFrameTitleEx2.BackColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.panelFrameTitleEx2.BorderBottomColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.panelFrameTitleEx2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx2.ForeColor = System.Drawing.Color.White;
            this.panelFrameTitleEx2.Location = new System.Drawing.Point(207, 3);
            this.panelFrameTitleEx2.Name = "panelFrameTitleEx2";
            this.panelFrameTitleEx2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx2.Size = new System.Drawing.Size(86, 45);
            this.panelFrameTitleEx2.TabIndex = 23;
            this.panelFrameTitleEx2.Text = "输入金额";
            this.panelFrameTitleEx2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlOtherPay
            // 
            this.pnlOtherPay.BackColor = System.Drawing.Color.White;
            this.pnlOtherPay.BorderColor = System.Drawing.Color.FromArgb(247, 120, 37);
            this.pnlOtherPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlOtherPay.Controls.Add(this.butSFZFPay);
            this.pnlOtherPay.Controls.Add(this.btnVPay);
            this.pnlOtherPay.Controls.Add(this.btnCmpyPay);
            this.pnlOtherPay.Controls.Add(this.btnBankPay);
            this.pnlOtherPay.Controls.Add(this.btnVipPay);
            this.pnlOtherPay.Controls.Add(this.btnWxPay);
            this.pnlOtherPay.Controls.Add(this.btnZfbPay);
            this.pnlOtherPay.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOtherPay.Location = new System.Drawing.Point(0, 0);
            this.pnlOtherPay.Name = "pnlOtherPay";
            this.pnlOtherPay.Size = new System.Drawing.Size(556, 77);
            this.pnlOtherPay.TabIndex = 15;
            // 
            // butSFZFPay
            // 
            this.butSFZFPay.BackImage = MILELOR.Food.POS.ResourcesEx.Properties.Resources.RMB;
            this.butSFZFPay.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.butSFZFPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.butSFZFPay.ButtonText = "三方支付(F11)";
            this.butSFZFPay.CornerRadius = 8;
            this.butSFZFPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.butSFZFPay.FontColor = System.Drawing.Color.Black;
            this.butSFZFPay.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.butSFZFPay.Grp = 1;
            this.butSFZFPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.butSFZFPay.Location = new System.Drawing.Point(515, 6);
            this.butSFZFPay.LostColor = System.Drawing.Color.White;
            this.butSFZFPay.Name = "butSFZFPay";
            this.butSFZFPay.Size = new System.Drawing.Size(105, 69);
            this.butSFZFPay.TabIndex = 7;
            this.butSFZFPay.Tag = "Account";
            this.butSFZFPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            this.butSFZFPay.Visible = false;
            // 
            // btnVPay
            // 
            this.btnVPay.BackImage = MILELOR.Food.POS.ResourcesEx.Properties.Resources.RMB;
            this.btnVPay.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnVPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVPay.ButtonText = "威支付(F5)";
            this.btnVPay.CornerRadius = 8;
            this.btnVPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnVPay.FontColor = System.Drawing.Color.Black;
            this.btnVPay.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnVPay.Grp = 1;
            this.btnVPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnVPay.Location = new System.Drawing.Point(3, 6);
            this.btnVPay.LostColor = System.Drawing.Color.White;
            this.btnVPay.Name = "btnVPay";
            this.btnVPay.Size = new System.Drawing.Size(80, 69);
            this.btnVPay.TabIndex = 6;
            this.btnVPay.Tag = "Account";
            this.btnVPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnVPay.Visible = false;
            // 
            // btnCmpyPay
            // 
            this.btnCmpyPay.BackImage = MILELOR.Food.POS.ResourcesEx.Properties.Resources.RMB;
            this.btnCmpyPay.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnCmpyPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCmpyPay.ButtonText = "挂账(F9)";
            this.btnCmpyPay.CornerRadius = 8;
            this.btnCmpyPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnCmpyPay.FontColor = System.Drawing.Color.Black;
            this.btnCmpyPay.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnCmpyPay.Grp = 1;
            this.btnCmpyPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnCmpyPay.Location = new System.Drawing.Point(341, 6);
            this.btnCmpyPay.LostColor = System.Drawing.Color.White;
            this.btnCmpyPay.Name = "btnCmpyPay";
            this.btnCmpyPay.Size = new System.Drawing.Size(80, 69);
            this.btnCmpyPay.TabIndex = 5;
            this.btnCmpyPay.Tag = "Account";
            this.btnCmpyPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnCmpyPay.Visible = false;
            // 
            // btnBankPay
            // 
            this.btnBankPay.BackImage = MILELOR.Food.POS.ResourcesEx.Properties.Resources.bank;
            this.btnBankPay.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnBankPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBankPay.ButtonText = "银行卡(F10)";
            this.btnBankPay.CornerRadius = 8;
            this.btnBankPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnBankPay.FontColor = System.Drawing.Color.Black;
            this.btnBankPay.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnBankPay.Grp = 1;
            this.btnBankPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnBankPay.Location = new System.Drawing.Point(425, 6);
            this.btnBankPay.LostColor = System.Drawing.Color.White;
            this.btnBankPay.Name = "btnBankPay";
            this.btnBankPay.Size = new System.Drawing.Size(90, 69);
            this.btnBankPay.TabIndex = 4;
            this.btnBankPay.Tag = "Account";
            this.btnBankPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnBankPay.Visible = false;
            // 
            // btnVipPay
            // 
            this.btnVipPay.BackImage = MILELOR.Food.POS.ResourcesEx.Properties.Resources.vip;
            this.btnVipPay.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnVipPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVipPay.ButtonText = "储值卡(F8)";
            this.btnVipPay.CornerRadius = 8;
            this.btnVipPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnVipPay.FontColor = System.Drawing.Color.Black;
            this.btnVipPay.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnVipPay.Grp = 1;
            this.btnVipPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnVipPay.Location = new System.Drawing.Point(256, 6);
            this.btnVipPay.LostColor = System.Drawing.Color.White;
            this.btnVipPay.Name = "btnVipPay";
            this.btnVipPay.Size = new System.Drawing.Size(80, 69);
            this.btnVipPay.TabIndex = 4;
            this.btnVipPay.Tag = "Account";
            this.btnVipPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnVipPay.Visible = false;
            // 
            // btnWxPay
            // 
            this.btnWxPay.BackImage = MILELOR.Food.POS.ResourcesEx.Properties.Resources.WX;
            this.btnWxPay.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnWxPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnWxPay.ButtonText = "微信(F7)";
            this.btnWxPay.CornerRadius = 8;
            this.btnWxPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnWxPay.FontColor = System.Drawing.Color.Black;
            this.btnWxPay.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnWxPay.Grp = 1;
            this.btnWxPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnWxPay.Location = new System.Drawing.Point(172, 6);
            this.btnWxPay.LostColor = System.Drawing.Color.White;
            this.btnWxPay.Name = "btnWxPay";
            this.btnWxPay.Size = new System.Drawing.Size(80, 69);
            this.btnWxPay.TabIndex = 4;
            this.btnWxPay.Tag = "Account";
            this.btnWxPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnWxPay.Visible = false;
            // 
            // btnZfbPay
            // 
            this.btnZfbPay.BackImage = MILELOR.Food.POS.ResourcesEx.Properties.Resources.zfb;
            this.btnZfbPay.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnZfbPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnZfbPay.ButtonText = "支付宝(F6)";
            this.btnZfbPay.CornerRadius = 8;
            this.btnZfbPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnZfbPay.FontColor = System.Drawing.Color.Black;
            this.btnZfbPay.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnZfbPay.Grp = 1;
            this.btnZfbPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnZfbPay.Location = new System.Drawing.Point(87, 6);
            this.btnZfbPay.LostColor = System.Drawing.Color.White;
            this.btnZfbPay.Name = "btnZfbPay";
            this.btnZfbPay.Size = new System.Drawing.Size(80, 69);
            this.btnZfbPay.TabIndex = 4;
            this.btnZfbPay.Tag = "Account";
            this.btnZfbPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnZfbPay.Visible = false;
            // 
            // FrmMoreDeskPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(786, 435);
            this.Controls.Add(this.pnlPay);
            this.Controls.Add(this.pnlLeft);
            this.Name = "FrmMoreDeskPay";
            this.Text = "多桌台结账";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMoreDeskPay_FormClosing);
            this.Load += new System.EventHandler(this.FrmMoreDeskPay_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMoreDeskPay_KeyDown);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlLeft, 0);
            this.Controls.SetChildIndex(this.pnlPay, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.pnlDeskPay.ResumeLayout(false);
            this.pnltotal.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.pnlDeskTitle.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.pnlPay.ResumeLayout(false);
            this.pnlK.ResumeLayout(false);
            this.pnlKey.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            this.pnlNext.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnNextPage)).EndInit();
            this.pnlKeyBoard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn100)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn50)).EndInit();
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            this.panelFrameEx3.ResumeLayout(false);
            this.panelFrameEx3.PerformLayout();
            this.pnlOtherPay.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer third-party button; it starts hidden, has no click handler, and is removed from
        /// pnlOtherPay when the pay buttons are rebuilt.
        /// </summary>
        private ButtonForImage butSFZFPay;
        private PanelEx pnlLeft;
        private System.Windows.Forms.Panel pnlPay;
        private System.Windows.Forms.Panel panel1;
        private MILELOR.Food.ControlEx.LabelEx lbldesk;
        private MILELOR.Food.ControlEx.PanelEx pnlDeskTitle;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label2;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        /// <summary>
        /// Select-all box; its change sets IsChecked on every row in pnldeskLst.
        /// </summary>
        private System.Windows.Forms.CheckBox chkall;

        private MILELOR.Food.ControlEx.PanelEx pnlDeskPay;
        private MILELOR.Food.ControlEx.PanelEx pnltotal;
        /// <summary>
        /// Holds the UCDeskPay rows; GetCheckedDesk and the select-all handler both scan its
        /// Controls collection.
        /// </summary>
        private MILELOR.Food.ControlEx.PanelEx pnldeskLst;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private LabelEx labelEx1;
        /// <summary>
        /// Shows the ticked total, written by ShowTotalAmt.
        /// </summary>
        private LabelEx lblTotalAmt;
        private PanelEx pnlK;
        /// <summary>
        /// Rebuilt by ShowSystemPayType with one button per displayed system pay type.
        /// </summary>
        private PanelEx pnlOtherPay;
        private ButtonForImage btnVPay;
        private ButtonForImage btnCmpyPay;
        private ButtonForImage btnBankPay;
        /// <summary>
        /// Removed from its panel at load, but its Tag is still read as the permission key for
        /// payment.
        /// </summary>
        private ButtonForImage btnVipPay;
        private ButtonForImage btnWxPay;
        private ButtonForImage btnZfbPay;
        private PanelEx panelEx3;
        /// <summary>
        /// Print toggle backed by the IsNormalPrint and IsPrint settings.
        /// </summary>
        private MILELOR.Food.ControlEx.BtnOnOff btnPrint;
        private LabelEx labelEx2;
        private PanelFrameEx panelFrameEx3;
        /// <summary>
        /// Amount box; some payment handlers use its value, and ShowTotalAmt overwrites it on each
        /// selection change.
        /// </summary>
        private TextBoxEx txtPay;
        private PanelFrameTitleEx panelFrameTitleEx2;
        private MILELOR.Food.ControlEx.PanelEx pnlKey;
        private PanelEx panelEx4;
        /// <summary>
        /// Holds the custom pay cards, paged three at a time by SetButtonView.
        /// </summary>
        private System.Windows.Forms.Panel pnlSelfPay;
        private MILELOR.Food.ControlEx.PanelEx pnlNext;
        private MILELOR.Food.ControlEx.ButtonEx btnNextPage;
        /// <summary>
        /// Keypad container; RegNumKeyboard attaches NumKeyboard_Click to every control in it
        /// except btnCancel.
        /// </summary>
        private MILELOR.Food.ControlEx.PanelEx pnlKeyBoard;
        /// <summary>
        /// Cash settlement button; Pay disables it while saving and re-enables it in its finally
        /// block.
        /// </summary>
        private MILELOR.Food.ControlEx.ButtonEx btnAccount;
        private MILELOR.Food.ControlEx.ButtonEx btn3;
        private MILELOR.Food.ControlEx.ButtonEx btn6;
        /// <summary>
        /// The one keypad button left out of keystroke handling; it closes the window.
        /// </summary>
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private MILELOR.Food.ControlEx.ButtonEx btn7;
        private MILELOR.Food.ControlEx.ButtonEx btn8;
        private MILELOR.Food.ControlEx.ButtonEx btn4;
        private MILELOR.Food.ControlEx.ButtonEx btn5;
        /// <summary>
        /// Tag "del" is sent as Backspace.
        /// </summary>
        private MILELOR.Food.ControlEx.ButtonEx btnDel;
        private MILELOR.Food.ControlEx.ButtonEx btn1;
        private MILELOR.Food.ControlEx.ButtonEx btn0;
        /// <summary>
        /// Tag "." types the decimal point, which txtPay_KeyPress allows once.
        /// </summary>
        private MILELOR.Food.ControlEx.ButtonEx btn01;
        private MILELOR.Food.ControlEx.ButtonEx btn2;
        private MILELOR.Food.ControlEx.ButtonEx btn9;
        /// <summary>
        /// The quick-amount buttons for 10, 100, 20 and 50 append their Tag digits to the amount
        /// rather than replacing it.
        /// </summary>
        private MILELOR.Food.ControlEx.ButtonEx btn10;
        private MILELOR.Food.ControlEx.ButtonEx btn100;
        private MILELOR.Food.ControlEx.ButtonEx btn20;
        private MILELOR.Food.ControlEx.ButtonEx btn50;

        #endregion

        #endregion

    }
}
