/*
 * Sets up the food-service till's main form when it loads and handles the sale-screen actions that
 * run from it. Load shows shop, operator and version details, starts background threads for
 * network checks and the payment-interface setup, opens attached scale and display devices, and
 * lays out up to four quick-pay buttons. Before a dialog opens, CheckShowWind decides from the
 * checked sale lines whether the action is allowed. The file also covers the return and gift
 * toggles, the idle screen lock, adding dishes returned by a detail window, and category browsing
 * that rebuilds the dish panel from the itemParam and page-index fields it shares with other
 * handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using System.Drawing.Printing;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pay.CMBC;

namespace MILELOR.Cloud.POS.Food
{
    /// <summary>
    /// 餐饮主界面
    /// </summary>
    public partial class FrmMainFood : Form
    {
#region 方法
        #region 公共方法
        /// <summary>
        /// Decides whether the window for an action may open; bResult starts true and stays true
        /// for any action without its own case. Each checked case first requires isSale(). For
        /// OffDiscount and OffmarksVipGoods only the first checked line with itemcs_flag "0" or "1"
        /// decides the outcome. When no line is checked, the result stays true.
        /// </summary>
        Result CheckShowWind(ShowWindow actionName)
        {
            Result result = new Result();
            result.bResult = true;
            switch (actionName) 
            {
                case ShowWindow.OffDiscount:
                    if (!isSale())
                    {
                        result.bResult = false;
                        result.errMsg = "没有销售不能折扣！";
                        return result;
                    }
                    // Lines are scanned in pnlSaleDetail.Controls order. A checked line whose flag
                    // is neither "0" nor "1" does not decide anything, so the scan moves on to the
                    // next checked line.
                    foreach (Control item in pnlSaleDetail.Controls)
                    {
                        if (item is UserItemFood && ((UserItemFood)item).Checked)
                        {
                            // A zero sale_amt is how GiveItem marks a gifted line, so a gifted
                            // line blocks the discount even when it is the first checked line.
                            if (((UserItemFood)item).sale_amt == decimal.Zero)
                            {
                                result.bResult = false;
                                result.errMsg = "赠送商品不允许折扣！";
                                return result;
                            } 
                            if (((UserItemFood)item).itemInfo.itemcs_flag == "0")
                            {
                                result.bResult = true;
                                return result;
                            }
                            // With itemcs_flag "1", only the line whose isPrimary is set may be
                            // discounted. Its non-primary detail lines are refused.
                            if (((UserItemFood)item).itemInfo.itemcs_flag == "1")
                            {
                                if (((UserItemFood)item).itemInfo.isPrimary)
                                {
                                    result.bResult = true;
                                    return result;
                                }
                                result.bResult = false;
                                result.errMsg = "明细菜品不能折扣！";
                                return result;
                            }
                        }
                    }
                    break;

                case ShowWindow.OffscreenDiscount:
                        if (!isSale())
                    {
                        result.bResult = false;
                        result.errMsg = "没有销售不能折扣！";
                        return result;
                    }
                    result.bResult = true;
                    break;
                case ShowWindow.OffchangeGoods:
                    // operateFlag is set before the isSale check, so it reads "change" even when
                    // the check fails and the window does not open.
                    operateFlag = "change";
                    if (!isSale())
                    {
                        result.bResult = false;
                        result.errMsg = "必须销售之后才允许换菜。";
                        return result;
                    }
                    string cscode= string.Empty;
                    result.bResult = true;
                    // Unlike the discount case, this scan does not stop at the first checked line.
                    // Every checked line is examined, and any primary line with itemcs_flag "1"
                    // refuses the swap.
                    foreach (Control item in pnlSaleDetail.Controls)
                    {
                        if (item is UserItemFood)
                        {
                            if (((UserItemFood)item).Checked)
                            {
                                cscode = ((UserItemFood)item).itemInfo.itemcs_flag;
                                if (cscode == "1")
                                {
                                    if (((UserItemFood)item).itemInfo.isPrimary)
                                    {
                                        result.bResult = false;
                                        result.errMsg = "主菜不允许换菜！";
                                        return result;
                                    }
                                }
                               
                            }
                        }
                    }
                    break;
                case ShowWindow.OffmarksVipGoods:
                    if (!isSale())
                    {
                        result.bResult = false;
                        result.errMsg = "没有销售不能赠送！";
                        return result;
                    }
                    // Same decision order as the discount case but without the zero-amount check.
                    // This means an already gifted line can still open the gift window, and
                    // GiveItem then offers to cancel the gift.
                    foreach (Control item in pnlSaleDetail.Controls)
                    {
                        if (item is UserItemFood)
                        {
                            if (((UserItemFood)item).Checked)
                            {
                                if (((UserItemFood)item).itemInfo.itemcs_flag == "0")
                                {
                                    result.bResult = true;
                                    return result;
                                }
                                if (((UserItemFood)item).itemInfo.itemcs_flag == "1")
                                {
                                    if (((UserItemFood)item).itemInfo.isPrimary)
                                    {
                                        result.bResult = true;
                                        return result;
                                    }
                                    result.bResult = false;
                                    result.errMsg = "明细菜品不能赠送！";
                                    return result;
                                }
                            }
                        }
                    }
                    break;
                // Choosing another payment method only needs a sale in progress; the checked lines
                // are not examined.
                case ShowWindow.OffsetPeymentMethod:
                    if (!isSale())
                    {
                        result.bResult = false;
                        result.errMsg = "没有销售不能选择其他支付方式!";
                        return result;
                    }
                    break;
                default:
                    result.bResult = true;
                    break;
            }   
            return result;
        }
        #endregion

        #region 窗口界面事件
        /// <summary>
        /// 主界面载入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMainCatering_Load(object sender, EventArgs e)
        {
            // Turns off the WinForms cross-thread access check for every control in the process.
            // Controls touched from a non-UI thread then no longer raise
            // InvalidOperationException.
            Control.CheckForIllegalCrossThreadCalls = false;
            this.LoadComponent();
            // These are += subscriptions on static delegates, so each time the form loads another
            // handler is added alongside any already attached.
            StaticDelegateOld._FormatPrice += new StaticDelegateOld.FormatPrice(BizCommon.FormatPrice);
            StaticDelegateOld._FormatQty += new StaticDelegateOld.FormatQty(BizCommon.FormatQty);
            StaticDelegateOld._WipeZeroPrice += new StaticDelegateOld.WipeZeroPrice(BizPrice.GetPosdecimal);
        }

        /// <summary>
        /// 载入菜单组件
        /// </summary>
        private void LoadComponent()
        {
            // All startup steps share one try block. An exception at any step skips every later
            // step, including device opening and the display, and is only written to the log.
            try
            {
                this.lblBranchName.Text = SysPara.ShopName;
                this.lblSoftId.Text = Utility.Utils.ToStringEx(SysPara.softid);
                SysPara.Trade = PosTrade.RestaurantChinese;
                // A blank operator id is shown as "0001". SysPara.operId itself is left unchanged.
                this.label7.Text = "操作员：" + (string.IsNullOrWhiteSpace(SysPara.operId) ? "0001" : SysPara.operId);
                this.lblNet.Text = SysPara.Net ? "联网" : "断网";
                BizSysOper.AddLoginTime();
                // Caches the idle-lock minutes; tmrChkLock_Tick reads this value again on every
                // tick.
                lockTime = BizCommon.GetLockTime();
                this.lblVer.Text = BizUpdateApp.BizGetLocalVer();
                this.lblJhNo.Text = SysPara.Jh;
                string showNetState = BizSysParam.GetValue(1013.ToString());//是否显示网络状态
                //判断网络状态
                Thread netThead = new Thread(TestNet);
                // The threads are background threads, so they never keep the process alive after
                // the main form closes.
                netThead.IsBackground = true;
                netThead.Start();
                //判断VIP网络状态，不用判断VIP是否开启，因为选了远程，一切验证都在远程提供
                Thread vipNetThead = new Thread(TestVipNet);
                vipNetThead.IsBackground = true;
                vipNetThead.Start();
                this.lblSoftName.Text = BizSysParam.GetValue(Utility.Utils.ToStringEx(1009))
                        + " [" + BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "]";
                // InitializeData attaches the category and dish event handlers before LoadBtnMenu,
                // LoadItemCls and ResetSale fill the screen.
                this.InitializeData();
                this.LoadBtnMenu();
                this.LoadItemCls();
                ResetSale();
                bizPosUser = new BizPosUser();
                // The print setting only picks the icon here; isprint carries the choice on to
                // later code.
                isprint = SysPara.Instance.setupPrintSet.IsPrint;
                if (isprint)
                    picIsPrint.BackgroundImage = Resources.print;
                else
                    picIsPrint.BackgroundImage = Resources.noprint1;
                // For this softid value, the payment interface starts on a background thread, so
                // its file checks and interface call do not hold up form loading.
                if (SysPara.softid == 108203)
                {//如果门店是民生银行
                    Thread cmbcth = new Thread(BwCmbcInit);
                    cmbcth.IsBackground = true;
                    cmbcth.Start();
                }
                var scalgeName = SysPara.Instance.SelScaleShow.scalgeName;
                // Only these two scale names open the scale's communication port, and only the
                // VC110 display setting opens the customer display port.
                if (scalgeName == "PS1XD" || scalgeName == "PS1X6")
                {
                    EBDingJianNew.CreateComm();
                }
                if (SysPara.Instance.setupMoneyBox.SeledShowDevice == "VC110")
                {
                    HSDisplay.OpenHSCom();
                }
                ShowDisplay.Show(this.Location);
            }
            catch (Exception ex)
            {
                //异常文件保存
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 初始化 民生银行
        /// </summary>
        private void BwCmbcInit()
        {
            // Reads merchant settings from BizPay.GetPayInfo, checks that all three certificate
            // files exist, then calls cmbc.BwCmbcInit. The outcome is stored in
            // FrmCommon.StaBwCmbcInit for other code to check. If a file is missing or an
            // exception occurs, the method logs and returns without assigning StaBwCmbcInit.
            try
            {
                //民生银行，在这里初始化
                SetupPayInfo payinfo = BizPay.GetPayInfo();                
                var aMrchNo = payinfo.aMrchNo;

                // The certificate paths are built from the program folder, so the file checks
                // below do not depend on the working directory the till was started from.
                var aCmbcCerFile = Application.StartupPath + "\\CMBCCert\\cmbcTest.cer";
                var aMrchCerFile = Application.StartupPath + "\\CMBCCert\\cust0001.cer";
                var aMrchSm2File = Application.StartupPath + "\\CMBCCert\\A00012017060000000691.sm2";
                var aMrchPassword = payinfo.aMrchPassword;
                // The files are checked one at a time, so only the first missing file is named in
                // the log.
                if (!System.IO.File.Exists(aCmbcCerFile))
                {
                    Log.WriteLog(typeof(FrmMainFood), "民生银行，接口初始化失败！错误：不存在文件" + aCmbcCerFile);
                    return;
                }
                if (!System.IO.File.Exists(aMrchCerFile))
                {
                    Log.WriteLog(typeof(FrmMainFood), "民生银行，接口初始化失败！错误：不存在文件" + aMrchCerFile);
                    return;
                }
                if (!System.IO.File.Exists(aMrchSm2File))
                {
                    Log.WriteLog(typeof(FrmMainFood), "民生银行，接口初始化失败！错误：不存在文件" + aMrchSm2File);
                    return;
                }
                // The debug entry lists the merchant number and file paths but leaves out
                // aMrchPassword.
                Log.WriteDebug(typeof(FrmMainFood), "aMrchNo:" + aMrchNo + "\r\naCmbcCerFile:" + aCmbcCerFile +
                            "\r\naMrchCerFile:" + aMrchCerFile + "\r\naMrchSm2File:" + aMrchSm2File);
                FrmCommon.StaBwCmbcInit = cmbc.BwCmbcInit(aMrchNo, aCmbcCerFile, aMrchCerFile, aMrchSm2File, aMrchPassword);
                if (FrmCommon.StaBwCmbcInit.bResult)
                {
                    Log.WriteLog(typeof(FrmMainFood), "民生银行，接口初始化成功！");
                }
                else
                {
                    // On failure, the log entry joins statusChinese() and msg from the returned
                    // status so both appear in one line.
                    Log.WriteLog(typeof(FrmMainFood), "民生银行，接口初始化失败！," + "错误：" + FrmCommon.StaBwCmbcInit.statusChinese() + "---" + FrmCommon.StaBwCmbcInit.msg + "---");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), "民生银行，接口初始化失败！错误：" + ex.Message);
            }
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitializeData()
        {
            // The handlers are attached before the first BindItemCls call, so any paging or change
            // events raised while binding already reach this form. Errors here appear in a message
            // box instead of the log.
            try
            {
                //主页菜品类别分页委托
                itemCls.ItemSubClsPageSize += new Action<int>(itemCls_ItemSubClsPageSize);
                itemCls.ItemClsPageSize += new Action<int>(itemCls_ItemClsPageSize);
                //菜品类别递变委托
                itemCls.ItemClsChange += new Action<object, EventArgs>(itemCls_ItemClsChange);
                itemCls.ItemSubClsChange += new Action<object, EventArgs>(itemCls_ItemSubClsChange);
                //绑定菜品大类
                itemCls.BindItemCls(pnlItemBigCls, new bi_clsparam { parentNo = "0", pageIndex = 1 });
                //一切菜品数据递变委托
                itemInfo.ItemInfoChange += new Action<object, EventArgs>(itemInfo_ItemInfoChange);
                //菜品类别下一页委托
                itemInfo.NextPage += new Action<object, EventArgs>(itemInfo_NextPage);
                //菜品类别上一页委托
                itemInfo.PrePage += new Action<object, EventArgs>(itemInfo_PrePage);
                LoadPaySet();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// 载入自定义支付方式设置
        /// </summary>
        private void LoadPaySet()
        {
            try
            {
                // Lays out up to four quick-pay buttons in a two-by-two grid, 89 px per column and
                // 104 px per row. Traced: i=0 at (2,3); i=1 at (2,107); i=2 at (91,3), which also
                // widens the panel by 89; i=3 at (91,107). With one method its button is 206 high
                // and fills the first column. With three methods the third button is 206 high and
                // fills the second column.
                List<PayTypeSetUpEx> payLstEx = BizPay.GetPayCardNew(true, false);

                if (payLstEx?.Count > 0)
                {
                    // Only methods marked Show are kept. A null or empty list, or a screen
                    // narrower than 1024 px, adds no buttons and leaves pnlSetLeft as the designer
                    // set it.
                    payLstEx = payLstEx.FindAll(t => t.Show == true);
                }
                int dd = Screen.PrimaryScreen.Bounds.Width;
                if (payLstEx?.Count > 0 && dd >= 1024)
                {
                    // Ordering by Sort decides which methods get the first four slots.
                    payLstEx = payLstEx.OrderBy(t => t.Sort).ToList();
                    pnlSetLeft.Visible = true;
                    for (int i = 0; i < payLstEx.Count; i++)
                    {
                        int locationX = 2;
                        int locationY = 3;
                        int widthY = 86;
                        int locationHeight = 100;
                        if (payLstEx.Count == 1)//1种
                        {
                            locationHeight += 106;
                        }
                        else
                        {
                            if (i == 1)//第1个
                            {
                                locationY += 104;
                            }
                            else if (i == 2)//第2个
                            {
                                pnlSetLeft.Width += 89;
                                locationX += 89;
                                if (payLstEx.Count == 3)
                                {
                                    locationHeight += 106;
                                }
                            }
                            else if (i == 3)//第3个
                            {
                                locationX += 89;
                                locationY += 104;
                            }
                           
                        }

                        Bntex button = new Bntex();
                        button.BtnStyle = Bntex.ButtonStyle.DefaultButton;
                        button.Location = new Point(locationX, locationY);
                        button.Margin = new Padding(3, 3, 3, 3);
                        button.Width = widthY;
                        button.Height = locationHeight;
                        button.CornerRadius = 0;
                        button.ForeFont = new Font("宋体", 12F, FontStyle.Bold);
                        button.ForeColor = Color.Black;
                        button.BackColor = Color.FromArgb(255, 240, 229);
                        button.BorderColor = Color.FromArgb(255, 240, 229);
                        button.ButtonGotColor = Color.FromArgb(204, 187, 184);
                        button.ButtonLostColor = Color.FromArgb(255, 240, 229);
                        // The label is the card name up to the first '('; for example "Card(3%)"
                        // shows as "Card". The Tag keeps CardNo for the click handler.
                        button.ButtonText = payLstEx[i].CardName.Split('(')[0];
                        button.Tag = payLstEx[i].CardNo;
                        button.Click += new EventHandler(btnPayQuick_Click);
                        pnlSetLeft.Controls.Add(button);
                        // At a screen width of exactly 1024 the loop stops after the second
                        // button. Wider screens stop after the fourth.
                        if (i == 1 && dd <= 1024)
                        {
                            break;
                        }
                        else if (i == 3)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 快捷支付方式点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPayQuick_Click(object sender, EventArgs e)
        {
            // Passes the button's CardNo and label to btnOtherPayWay_Click through the
            // quickPayType and quickPayName fields. That call runs to completion before both
            // fields are cleared again, so an ordinary payment click afterwards does not carry the
            // quick-pay choice over.
            try
            {
                if (sender is Bntex)
                {
                    Bntex btnSetUp = (Bntex)sender;
                    quickPayType = Utility.Utils.ToStringEx(btnSetUp.Tag);
                    quickPayName = Utility.Utils.ToStringEx(btnSetUp.ButtonText);
                    btnOtherPayWay_Click(null, null);
                    quickPayType = string.Empty;
                    quickPayName = string.Empty;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 商品退货
        /// </summary>
        private void RetrunGs()
        {
            // Works as a toggle. From normal selling it switches to return mode only when no sale
            // is in progress, and shows the order label in red. From any other sell mode it calls
            // ResetSale. In both cases the return window opens afterwards.
            try
            {
                if (sellWay == SellWay.Normal)
                {
                    if (isSale())
                    {
                        MessageBoxEx.Show(this, "当前有商品在销售，不能变为商品退货", "", false);
                        return;
                    }
                    sellWay = SellWay.ReturnSell;
                    lblOrder.Text = "退货单";
                    lblOrder.ForeColor = Color.FromArgb(255, 0, 0);
                }
                else
                {
                    ResetSale();
                }
                ShowFrom(ShowWindow.ReturnSell, null, null);//显示商品退货界面
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 赠送
        /// </summary>
        private void GiveItem()
        {
            try
            {
                // Each checked line is toggled on its own. A line with a non-zero price and amount
                // becomes a gift, and a line already at zero asks whether to cancel its gift.
                // StatisTotal recomputes the totals once after every line is processed.
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (item is UserItemFood)
                    {
                        if (((UserItemFood)item).Checked)
                        {
                            if (((UserItemFood)item).sale_prc != decimal.Zero && ((UserItemFood)item).sale_amt != decimal.Zero)
                            {
                                ((UserItemFood)item).sale_prc = decimal.Zero;
                                ((UserItemFood)item).sale_amt = decimal.Zero;
                                // Making any line a gift replaces pays with an empty list, which
                                // discards any payments already recorded for the sheet.
                                pays = new List<pos_pay>();
                                BizLog.AddLog(new pos_log()
                                {
                                    oper_type = Utility.Utils.ToStringEx(11),
                                    sheet_no = sheetNo,
                                    item_id = ((UserItemFood)item).itemInfo.item_id,
                                    oper_txt = "赠送商品，条码为：" + ((UserItemFood)item).itemInfo.item_barcode
                                });

                            }
                            else
                            {

                                // The question is asked once for each checked gifted line, so two
                                // gifted lines give two prompts.
                                DialogResult dr = MessageBoxEx.Show(this, "是否取消赠送?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                if (dr == System.Windows.Forms.DialogResult.Yes)
                                {
                                    bi_item itext = ((UserItemFood)item).itemInfo;
                                    if (itext.item_flag != "03")
                                    {
                                        SalePriceRet retSalePrice = null;
                                        decimal item_qty = 0;
                                        decimal item_amt = 0;
                                        string cfg= BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                                        // When the gift is cancelled, the price is fetched again
                                        // with the current member type, points flag and member
                                        // info. The restored price can therefore differ from the
                                        // price the line had before it was gifted.
                                        retSalePrice = BizPrice.GetSalePrice(itext, ((UserItemFood)item).unit_type, vipType, isIntegral, decimal.Zero, vipInfo, decimal.Zero);

                                        item_qty = ((UserItemFood)item).item_qty;
                                        // Amount is unit price times quantity; for example 12.50 ×
                                        // 2 = 25.00.
                                        item_amt = retSalePrice.Price.Value * item_qty;
                                        if (cfg == "2")//元角分四舍五入
                                        {
                                            // round_amt keeps the difference lost to rounding. If
                                            // GetPosdecimal turned 12.34 into 12.30, round_amt
                                            // would be 0.04 and the line amount 12.30. When
                                            // rounding changes nothing, round_amt is left as it
                                            // was.
                                            decimal roundPri = BizPrice.GetPosdecimal(item_amt);
                                            if (roundPri != item_amt)
                                            {
                                                ((UserItemFood)item).round_amt = item_amt - roundPri;
                                            }
                                            item_amt = roundPri;
                                        }

                                        itext.is_integral = retSalePrice.Is_integral ? "1" : "0";
                                        ((UserItemFood)item).sale_prc = Utility.Utils.ToDecimal(retSalePrice.Price.Value.ToString("0.00"));
                                        ((UserItemFood)item).sale_amt = Utility.Utils.ToDecimal(BizCommon.FormatPrice(item_amt));
                                    }
                                    else
                                    {
                                        ((UserItemFood)item).sale_prc = itext.sale_prc;
                                        ((UserItemFood)item).sale_amt = itext.item_qty * itext.sale_prc;
                                    }
                                    BizLog.AddLog(new pos_log() { oper_type = Utility.Utils.ToStringEx(11), sheet_no = sheetNo, item_id = itext.item_id, oper_txt = "取消赠送，条码为：" + itext.item_barcode });
                                }
                            }
                        }
                    }
                }
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }
        /// <summary>
        /// Lock屏幕时判断使用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrChkLock_Tick(object sender, EventArgs e)
        {
            // The lock minutes are read again on each tick, so a changed setting applies without
            // restarting. A value of zero or less turns locking off.
            lockTime = BizCommon.GetLockTime();
            if (lockTime > 0)
            {
                long nowTick = getIdleTick();
                // The idle time is in milliseconds and integer division gives whole minutes. For
                // example, 150000 ms gives 2, which locks when the lock time is 1 or 2 minutes.
                int value = (int)nowTick / 60000;
                if (value >= lockTime)
                {
                    LockWin();
                }
            }
        }

        /// <summary>
        /// 锁屏
        /// </summary>
        private void LockWin()
        {
            // The timer is stopped first so further ticks cannot open a second lock window while
            // the modal one is up. frmLockBack starts the timer again through the FrmLockClose
            // callback.
            tmrChkLock.Enabled = false;

            FrmLock frmLock = new FrmLock();
            frmLock.FrmLockClose = new Action(frmLockBack);
            frmLock.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is released here.
            frmLock.Dispose();
        }

        private void frmLockBack()
        {
            tmrChkLock.Enabled = true;
        }
        #endregion
        #region 销售相关方法

        /// <summary>
        /// 返回查询界面的菜品详细信息，往销售明细界面添加菜品
        /// </summary>
        /// <param name="action">某个界面</param>
        /// <param name="isContainDetail">是否含有子菜品</param>
        /// <param name="itemInfos">菜品信息集合</param>
        private void frmDetail_GetSaleLst(ShowWindow action, bool isContainDetail, List<UserItemFood> itemInfos)
        {
            // Checks every returned dish first and adds them only afterwards. Any failed check
            // returns before any dish is added, so the batch is added whole or not at all. QtyItem
            // keeps its last value for unit types other than "A" and "B".
            decimal QtyItem = decimal.One;//菜品数量，在判断是否库存充足时，不同菜品单位，数量不一样
            try
            {    //进行输入条码的效验
                string ischkFlag = BizSystem.GetValue("IsCheckStock", false);
                this.trlMore_Button_Click(ShowWindow.ReturnSell, -1, string.Empty);
                foreach (UserItemFood foodInfo in itemInfos)
                {
                    // Stock is checked only when IsCheckStock is "1", the till is online, and the
                    // dish's stock_flag is "1".
                    if (ischkFlag == "1" && SysPara.Net && foodInfo.itemInfo.stock_flag == "1")
                    {
                        if (foodInfo.itemInfo.unit_type == "A")
                            QtyItem = foodInfo.item_qty;
                        else if (foodInfo.itemInfo.unit_type == "B")
                            QtyItem = foodInfo.item_qty * foodInfo.itemInfo.unit_factor;//转换成小单位个数
                        //当前菜品，数量，库存判断
                        if (!FrmCommon.CheckStockQty(foodInfo.itemInfo, QtyItem, this))
                            return;
                    }
                    SalePriceRet salePriceRet = new SalePriceRet();
                    #region 判断菜品是否为标准餐菜品（检查是否有传不可销售原因）
                    //主菜
                    if (foodInfo.itemInfo.isPrimary && foodInfo.itemInfo.itemcs_flag == "1" || foodInfo.itemInfo.itemcs_flag == "0")
                    {
                        if (SellWay.StaffShop != sellWay)
                        {
                            salePriceRet = BizPrice.GetSalePrice(foodInfo.itemInfo, foodInfo.unit_type, vipType
                                , isIntegral, decimal.Zero, vipInfo, 0);
                            // A zero price stops the whole batch unless item_flag is "03".
                            if (salePriceRet.Price.Value == decimal.Zero && foodInfo.itemInfo.item_flag != "03")
                            {
                                MessageBoxEx.Show(this, "价格未录入,不能销售！", "");
                                return;
                            }
                        }


                    }
                    #endregion
                    if (foodInfo.itemInfo.item_status == "00")
                    {
                        MessageBoxEx.Show(this, "商品[" + foodInfo.itemInfo.item_name + "]已停用,不能销售！", "");
                        return;
                    }
                    if (foodInfo.itemInfo.sale_flag != "1")
                    {
                        MessageBoxEx.Show(this, "商品[" + foodInfo.itemInfo.item_name + "]不可销售！", "");
                        return;
                    }
                }
                foreach (UserItemFood foodInfo in itemInfos)
                {   //添加前验价
                    // Each dish is added with a quantity of one. The panel is repainted after
                    // adding a primary dish of a set when the batch carries no detail lines.
                    if (AddSaleItem(foodInfo.itemInfo, foodInfo.unit_type, sellWay, false, foodInfo.PrimaryId, decimal.One))
                    {
                        #region 是标准餐菜品
                        if (foodInfo.itemInfo.itemcs_flag == "1" && !isContainDetail)
                            this.pnlSaleDetail.Update();
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }
#endregion
        #region 菜品类别及菜品信息
        //显示菜品详细信息
        private void GetItemSubClsInfo(bi_clsparam param)
        {
            // Resets both page indices to 1, rebinds the sub-categories of param.parentNo and
            // hides their panel when there are none. It then rebuilds itemParam so the dish panel
            // lists page 1 of the parent category, not a sub-category.
            try
            {
                //头部菜品子类别的分页参数置为1，最小值
                this.indexPage1 = 1;
                string subItemClsTag = string.Empty;
                this.pnlItemCls2.Controls.Clear();
                this.pnlItemCls2.Update();
                //菜品详细信息分页参数置为1，最小值
                this.indexPage = 1;
                //未获取到菜品子类，将菜品子类面板设置为隐藏
                if (itemCls.GetSubItemClsNum(param) == 0)
                    this.pnlItemCls2.Visible = false;
                else
                    this.pnlItemCls2.Visible = true;
                //绑定菜品子类信息
                itemCls.BindSubItemCls(pnlItemCls2, param);
                //获取当前选择的菜品子类信息
                foreach (Control item in pnlItemCls2.Controls)
                {
                    // Only the first checked sub-category button is taken, and the loop stops
                    // there.
                    if (item is BtnState && ((BtnState)item).Checked)
                    {
                        subItemClsTag = Utility.Utils.ToStringEx(item.Tag);
                        break;
                    }
                }
                this.pnlItemInfo.Update();
                this.pnlItemInfo.Controls.Clear();
                //确保菜品搜索参数不为空
                this.itemParam = new bi_itemparam();
                this.itemParam.pageIndex = indexPage;
                this.itemParam.itemCls = param.parentNo;
                this.itemParam.parent_no = "0";
                itemInfo.BindItemDataFood(this.pnlItemInfo, this.itemParam, 0, 0, "",false,0);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        //菜品类别递变委托
        private void itemCls_ItemClsChange(object sender, EventArgs e)
        {
            try
            {
                // The clicked category button's Tag is its category number and becomes parentNo. A
                // sender that is not a BtnState throws, and the exception is logged.
                indexPage1 = 1;
                clsSubIndex = 1;
                this.GetItemSubClsInfo(new bi_clsparam { pageIndex = 1, parentNo = Utility.Utils.ToStringEx(((BtnState)sender).Tag) });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }
        //菜品类别委托
        private void itemCls_ItemSubClsChange(object sender, EventArgs e)
        {
            indexPage1 = 1;
            indexPage = 1;
            try
            {
                // isChangeQuerParam returns true when the category and search key match the
                // current query. Tapping the selected sub-category again therefore does not reload
                // the dishes.
                if (isChangeQuerParam(new bi_itemparam { pageIndex = indexPage, itemCls = Utility.UtilityHandler.TryStr(((BtnState)sender).Tag) })) return;
                itemParam = new bi_itemparam { pageIndex = indexPage, itemCls = Utility.UtilityHandler.TryStr(((BtnState)sender).Tag) };
                itemInfo.BindItemDataFood(this.pnlItemInfo, itemParam, 0, 0, "",false,0);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }
        /// <summary>
        /// 是否改变参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool isChangeQuerParam(bi_itemparam param)
        {
            // Returns true only when both itemCls and sechkey equal the current itemParam.
            // pageIndex is ignored, so a query that differs only in page counts as the same.
            if (itemParam.itemCls != param.itemCls)
                return false;
            if (itemParam.sechkey != param.sechkey)
                return false;
            return true;
        }

        //菜品信息递变委托
        private void itemInfo_ItemInfoChange(object sender, EventArgs e)
        {
            // Forwards to the overload with the flags true, false, true.
            this.itemInfo_ItemInfoChange(sender, e, true, false,true);
        }

        //菜品大类分页委托
        private void itemCls_ItemClsPageSize(int pageSize)
        {
            // Sets the category paging buttons from clsIndex against the page count. With 3 pages:
            // page 1 disables Previous and enables Next, page 2 enables both, and page 3 enables
            // Previous and disables Next. A single page disables both.
            if (pageSize == 1)
            {
                btnClsPre.Enabled = false;
                btnClsNext.Enabled = false;
            }
            else
            {
                if (clsIndex == pageSize)
                {
                    btnClsNext.Enabled = false;
                    btnClsPre.Enabled = true;
                }
                else
                {
                    // These checks can all apply together: a middle page passes both clsIndex > 1
                    // and clsIndex < pageSize and so enables both buttons.
                    if (clsIndex == 1)
                    {
                        btnClsPre.Enabled = false;
                    }
                    if (clsIndex > 1)
                    {
                        btnClsPre.Enabled = true;
                    }
                    if (clsIndex < pageSize)
                    {
                        btnClsNext.Enabled = true;
                    }
                }

            }
        }
               
        #endregion
    }
}
#endregion
