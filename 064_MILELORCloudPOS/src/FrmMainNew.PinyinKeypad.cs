/*
 * Runs several main-sale-screen tasks that share this form's fields. A timer polls the sale-order
 * service for orders since a stored stamp; when the option is on, it speaks an alert on a
 * background task and shows a modal notice whose callback can stop the timer. A dialog verifies
 * third-party members and pushes its result back through SetSFVipInfo. Label printing of a sale
 * always closes the wait form afterwards. An on-screen pinyin keypad searches items as the user
 * types, or on Enter routes the text to a ZKM check, a quick scan-to-pay path or an item search.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Diagnostics;

using WindowsInput;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.DrawControl;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Tools;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.Service;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNew: FrmBase
    {
        #region///外部接口对接方法
        //启动接口
        private void tmrGetXCXOrder_Tick(object sender, EventArgs e)
        {
            // Polling needs SysPara.Net and no FrmNotificationXCX already showing, so a tick that
            // fires while a notice is open does nothing.
            if (SysPara.Net)
            {
                if (!FrmNotificationXCX.ShowForm)//小程序弹窗检测
                {
                    try
                    {
                        Result result;

                        // The first poll after start-up looks back one day. The stamp then moves
                        // to the current time only when the query succeeds, so a failed window
                        // is asked for again.
                        if (string.IsNullOrWhiteSpace(XCXLastTime))
                            XCXLastTime = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss");
                        string sNowTime = DateTimeEx.GetNowLongDate;
                        // Asks for every order of this branch from XCXLastTime onward; getAll_flag
                        // is passed as "1" on every poll.
                        result = bizSaleOrder.Select(new PosOrderParam { branchNo = SysPara.BranchNo, beginDate = XCXLastTime, getAll_flag = "1" });
                        // The stamp is taken before Select is called, so the next poll starts from
                        // the start of this call.
                        if (result != null && result.bResult)
                            XCXLastTime = sNowTime;
                        //保存当前获取时间
                        if (result.bResult && result.oResult != null)
                        {
                            // The service payload is turned into a string and deserialized; only a
                            // non-empty pos_orderDetailList leads on to the alert.
                            selectPosMasterOrderResult ls = JsonHelp.ToObject<selectPosMasterOrderResult>(result.oResult.ToStringEx());
                            if (ls != null)
                                if (ls.pos_orderDetailList.Count > 0)
                                {
                                    // IsGetXCXOrder gates only the alert and popup. The stamp has
                                    // already moved, so with the option off, orders found in this
                                    // window are not asked for again on later polls.
                                    if (SysPara.Instance.setupOpSet.IsGetXCXOrder)
                                    {
                                        //语音播报
                                        try
                                        {
                                            string sMsg = "您有未处理的小程序订单请及时处理";
                                            // Speech runs on a thread-pool task so it does not
                                            // hold the UI thread before the dialog opens. It needs
                                            // IsOpenVoice and a non-blank SysVoice, but the text
                                            // spoken is always sMsg.
                                            Task.Factory.StartNew(() =>
                                            {
                                                if (SysPara.Instance.setupOpSet.IsOpenVoice)//播报设置
                                                {
                                                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice))
                                                    BWWinTTSSDK.BWTTSSpeek(sMsg);
                                                }
                                            });

                                            // The notice is modal, so this tick handler does not
                                            // return until the user closes it.
                                            Frm_RefreshXCXOrder(ls.pos_orderDetailList);
                                        }
                                        catch (System.Exception ex)
                                        {

                                            // Failures in the alert or popup are logged at debug
                                            // level and swallowed; the outer catch handles query
                                            // and parse errors.
                                            Log.WriteDebug("小程序订单弹窗提示异常：" + ex);
                                        }
                                    }
                                }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Any failure of the query or the parse is logged and the tick ends; the
                        // next tick retries from the same stamp unless it was already moved.
                        Log.WriteLog(typeof(FrmMain), ex);
                    }
                }
            }
        }
        /// <summary>
        /// Only the first order of the list is passed to the notice; a null or empty list shows
        /// nothing.
        /// </summary>
        private void Frm_RefreshXCXOrder(List<pos_masterorderResult> orders)
        {
            if (orders != null && orders.Any())
            {
                using (FrmNotificationXCX frm = new FrmNotificationXCX(orders.First()))
                {
                    // The notice reports back through RefreshTmrXCX while it is open; the using
                    // block disposes it once ShowDialog returns.
                    frm.RefreshTmrXCX += new Action<bool>(Frm_RefreshTmrXCX);
                    frm.StartPosition = FormStartPosition.Manual;
                    frm.TopLevel = true;
                    frm.TopMost = true;
                    frm.ShowDialog();
                }
            }
        }
        /// <summary>
        /// true stops the polling timer and false leaves it running; nothing in this code restarts
        /// the timer.
        /// </summary>
        private void Frm_RefreshTmrXCX(bool flag)
        {
            if (flag)
            {
                tmrGetXCXOrder.Stop();
            }
        }
        #endregion

        #region///第三方平台验证方法
        /// <summary>
        /// 设置会员信息
        /// </summary>
        /// <param name="obj"></param>
        private void SetSFVipInfo(SFVipInfo obj)
        {
            // The received info is always kept in sFVipInfo. A non-empty id sends it to GetVipNo.
            // Otherwise the member display fields are cleared and isIntegral is taken from
            // vipInfo.is_integral ("1" gives true), or set to false when there is no vipInfo.
            try
            {
                sFVipInfo = obj;
                if (obj != null && !string.IsNullOrEmpty(obj.id))
                {
                    GetVipNo(null, obj);
                }
                else
                {
                    //使用开窗加载的卡信息时，如果是空的，则清空，并重置积分开关，否则维持不变。
                    if (vipInfo != null)
                    {
                        isIntegral = vipInfo.is_integral == "1" ? true : false;
                    }
                    else
                    {
                        isIntegral = false;
                    }
                    txtVipNo = "";
                    VipName = "";
                    vipIntegral = 0;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainNew), ex);
            }
        }
        ///三方会员验证
        private void UseSFVip()
        {
            // The dialog opens only when SysPara.IsAutSFVip is set. It gets the current sFVipInfo,
            // and its result arrives through SetSFVipInfo while it is still open.
            try
            {
                if (SysPara.IsAutSFVip)
                {
                    using (FrmInputSFVipNo frm = new FrmInputSFVipNo())
                    {
                        frm.sFVipInfo = sFVipInfo;
                        frm.TopMost = true;
                        frm.SetSFVipInfo += new Action<SFVipInfo>(SetSFVipInfo);
                        frm.ShowDialog();
                    }
                }
                else
                {
                    MessageBoxEx.Show("暂未授权使用三方会员平台！");
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion
        #region//打印
        private void Print(pos_master master, List<pos_detail> saledetail)
        {
            string errInfo = string.Empty;
            try
            {
                // Printing happens only when a printer name is set and IsPrintPendingOrder is on;
                // otherwise the method goes straight to finally.
                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName) &&
                    SysPara.Instance.setupOpSet.IsPrintPendingOrder)
                {
                    bool printResult = false;
                    // Normal retail with IsPrintNameOnlyRow uses PrintData and every other case
                    // uses PrintDataBak. Both print as LabelPrint with the current totalAmt.
                    if (SysPara.Trade == PosTrade.NormalRetail && SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
                    {
                        printResult =
                          bizSale.PrintData(master,
                                            saledetail,
                                            null,
                                            vipInfo,
                                            null,
                                            null,
                                            ref errInfo,
                                            PrintType.LabelPrint,
                                            null,
                                            null,
                                            cTotalAmt: totalAmt);
                    }
                    else
                    {
                        printResult =
                            bizSale.PrintDataBak(master,
                                                 saledetail,
                                                 null,
                                                 vipInfo,
                                                 null,
                                                 null,
                                                 ref errInfo,
                                                 PrintType.LabelPrint,
                                                 cTotalAmt: totalAmt);
                    }
                    // A failed print shows a message only when errInfo was filled; a false result
                    // with empty errInfo is silent.
                    if (!printResult)
                    {
                        if (!string.IsNullOrWhiteSpace(errInfo))
                            MessageBoxEx.Show(this, "打印出错，错误原因：" + errInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
            finally
            {
                // finish is set and the wait form closed on every path, including when printing
                // was skipped or threw.
                finish = true;
                CloseWait(frmwait);
            }
        }
        #endregion
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                // The calling thread sleeps 100 ms before closing. A null frmwait is allowed, and
                // errors while closing are logged rather than thrown.
                System.Threading.Thread.Sleep(100);
                if (frmwait != null)
                {
                    frmwait.FormClose();

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }
        #region///无码商品

        private void btnZoreCodeItem_Click(object sender, EventArgs e)
        {
            try
            {
                decimal limitPrice = 0.00m;
                // The item-edit dialog in zero mode supplies a price; any result other than
                // DialogResult.Yes returns without searching.
                using (FrmItemEdit frm = new FrmItemEdit(OperType.Zero, null, ""))
                {
                    frm.TopMost = true;

                    frm.StartPosition = FormStartPosition.Manual;
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    if (frm.ShowDialog() != DialogResult.Yes)
                        return;
                    limitPrice = frm.Result;
                }

                // The entered price goes to SechItem as the limit price together with the fixed
                // search key.
                SechItem(new bi_itemparam { sechkey = "000000" },
                         limitPrice, false);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion
        #region///拼音码小键盘
        private void btnPYM_Click(object sender, EventArgs e)
        {
            // Acts as a toggle on pnlPYM.Visible. Clearing the text here does not trigger a
            // search, because the TextChanged handler returns on empty text.
            if (pnlPYM.Visible)
            {
                pnlPYM.Visible = false;
                keyboardPYM1.Visible = false;
                keyboardPYM1.textBox1.Text = "";
            }
            else
            {
                pnlPYM.Visible = true;
                // The panel and keyboard are each half of pnlItemDetail's height, and pnlPYM sits
                // below the keyboard. Example: pnlItemDetail at Y=100 and 600 tall gives both 300
                // tall, with pnlPYM at Y=400.
                pnlPYM.Height = pnlItemDetail.Height / 2;

                keyboardPYM1.Visible = true;
                keyboardPYM1.Height = pnlItemDetail.Height / 2;

                int Y = pnlItemDetail.Location.Y + keyboardPYM1.Height;

                pnlPYM.Location = new Point(keyboardPYM1.Location.X, Y);
                keyboardPYM1.textBox1.Text = "";
                // Focus goes to the keypad's text box so typed or scanned input lands there at
                // once.
                keyboardPYM1.textBox1.Focus();
            }
        }
        private void TextPY_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Live search runs only with the real-time box checked, at least two characters,
                // and not all digits. Example: "z" and "12" do nothing, while "zs" searches;
                // all-digit input waits for Enter.
                if (keyboardPYM1.textBox1.Text == "")
                    return;

                if (!keyboardPYM1.chkRealTimeQuery.Checked)
                {
                    return;
                }

                if (keyboardPYM1.textBox1.Text.Length < 2)
                    return;

                if (Regex.IsMatch(keyboardPYM1.textBox1.Text, "^\\d+$"))
                {
                    return;
                }


                string tempCls = string.Empty;
                // With IsPYMOnlyCls, the search is limited to the Tag of the category checked in
                // userItemCls1; no checked category means no limit.
                if (SysPara.Instance.setupOpSet.IsPYMOnlyCls)
                {
                    BtnStateCls tempItem = userItemCls1.GetCheckedItem();
                    if (tempItem != null)
                    {
                        tempCls = tempItem.Tag.ToStringEx();
                    }
                }

                Log.WriteDebug("拼音码键盘搜索" + keyboardPYM1.textBox1.Text);
                // The stopwatch only times SechItem for the debug log.
                var stopwatch = new Stopwatch();
                stopwatch.Reset();
                stopwatch.Start();
                SechItem(new bi_itemparam { sechkey = keyboardPYM1.textBox1.Text, IsPYMSeach = true, PYMitemCls = tempCls },
                         0.00m, false);
                stopwatch.Stop();
                Log.WriteDebug("运行时间:" + stopwatch.Elapsed.TotalMilliseconds.ToString());
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }
        private void TextPY_KeyDwon(object sender, KeyEventArgs e)
        {
            try
            {
                bool isHuiYuan = false;// 专供会员支付
                // scanBarcode is reset on every key, but only Enter with non-empty text does
                // anything more.
                scanBarcode = string.Empty;
                if (keyboardPYM1.textBox1.Text == "")
                    return;
                if (e.KeyCode == Keys.Enter)
                {
                    string is_zkm = BizSystem.GetValue(SysIds.IsPOSZKM, false);
                    // ZKM handling needs IsPOSZKM set to "1" and exactly 18 trimmed characters.
                    // Characters 2 to 5 must equal SysPara.BranchNo, and characters 6 to 11 must
                    // start with two digits, a month 01-12 and a day 01-31.
                    if (is_zkm == "1" && keyboardPYM1.textBox1.Text.Trim().Length == 18)
                    {
                        string str2 = keyboardPYM1.textBox1.Text.Trim().Substring(2, 4);
                        string sdate = keyboardPYM1.textBox1.Text.Trim().Substring(6, 6);
                        string reg1 = @"^\d{2}(0[1-9]|1[0-2])(0[1-9]|[12]\d|3[01])";
                        if (str2 == SysPara.BranchNo && Regex.IsMatch(sdate, reg1))
                        {
                            SaleCard.sheetNo = sheetNo;
                            // When ZKM reports success the text is cleared and handling stops; on
                            // failure the entry falls through to the normal Enter path below.
                            if (SaleCard.ZKM(keyboardPYM1.textBox1.Text.Trim(), ref keyboardPYM1.textBox1))
                            {
                                keyboardPYM1.textBox1.Text = "";
                                return;
                            }

                        }
                    }
                    // isPYMAllNum records whether this Enter entry is all digits before the search
                    // runs.
                    if (Regex.IsMatch(keyboardPYM1.textBox1.Text, "^\\d+$"))
                    {
                        isPYMAllNum = true;
                    }
                    else
                    {
                        isPYMAllNum = false;
                    }

                    string tempCls = string.Empty;
                    if (SysPara.Instance.setupOpSet.IsPYMOnlyCls)
                    {
                        BtnStateCls tempItem = userItemCls1.GetCheckedItem();
                        if (tempItem != null)
                        {
                            tempCls = tempItem.Tag.ToStringEx();
                        }
                    }
                    Log.WriteDebug("拼音码键盘搜索" + keyboardPYM1.textBox1.Text);
                    scanBarcode = keyboardPYM1.textBox1.Text;
                    string isPayPlatform = BizSystem.GetValue(SysIds.PosJustVipCard, false);//禁止使用第三方平台会员码支付
                    // isHuiYuan is true only when IsPayHq is "1", and it is passed as the second
                    // argument when reading IsScanPay.
                    if (BizSystem.GetValue(SysIds.IsPayHq, false) == "1")
                        isHuiYuan = true;
                    string isBwPayIsUse = "";
                    // With IsUseBwPayLocal the quick-pay switch is read per branch from
                    // IsScanPay_Local; otherwise it comes from IsScanPay.
                    if (SysPara.Instance.setupOpSet.IsUseBwPayLocal)//是否启用本地仅支付功能
                        isBwPayIsUse = BizSystem.GetBranchValueNew(SysIds.IsScanPay_Local);
                    else
                        isBwPayIsUse = BizSystem.GetValue(SysIds.IsScanPay, isHuiYuan);//判断是否启用威支付快捷扫码
                    // The quick-pay checks run when that switch is "1" or pay way "500" is in use;
                    // otherwise every Enter is an item search.
                    if (isBwPayIsUse == "1" || BizCommon.GetPosPayWayIsUse("500"))
                    {
                        // Candidate pay codes are 18 characters long and start with 1, 2 or 5.
                        if (scanBarcode.Length == 18 && (scanBarcode.StartsWith("1") || scanBarcode.StartsWith("2") || scanBarcode.StartsWith("5")))
                        {
                            string elecalagestart = BizSystem.GetValue(SysIds.elescalageStart, false);
                            string elenumstart = BizSystem.GetValue(SysIds.elenumStart, false);
                            string elebarcodetype = BizSystem.GetValue(SysIds.elebarCodeType, false);
                            // Each empty setting falls back to a fixed default. With the defaults,
                            // type "02" fails the test below, so an 18-character code starting
                            // with 2 goes straight to payment.
                            if (string.IsNullOrEmpty(elecalagestart))
                            {
                                elecalagestart = "22";
                            }
                            if (string.IsNullOrEmpty(elenumstart))
                            {
                                elenumstart = "25";
                            }
                            if (string.IsNullOrEmpty(elebarcodetype))
                            {
                                elebarcodetype = "02";
                            }
                            // Only barcode types "94" or "98", with a code starting with either
                            // prefix, first try an item search. When isSearch is then set, the
                            // text is cleared and payment is skipped; otherwise the code goes on
                            // to payment.
                            if ((elebarcodetype.Equals("94") || elebarcodetype.Equals("98")) &&
                                (scanBarcode.StartsWith(elecalagestart) || scanBarcode.StartsWith(elenumstart)))
                            {
                                //电子码筛选条件设置
                                var stopwatch = new Stopwatch();
                                stopwatch.Reset();
                                stopwatch.Start();
                                SechItem(new bi_itemparam { sechkey = scanBarcode.Trim(), PYMitemCls = tempCls, IsPYMSeach = true},
                                            0.00m, false);
                                stopwatch.Stop();
                                Log.WriteDebug("运行时间:" + stopwatch.Elapsed.TotalMilliseconds.ToString());
                                if (isSearch)
                                {
                                    keyboardPYM1.textBox1.Text = string.Empty;
                                    return;
                                }

                            }
                            // Practice mode blocks quick payment with a message.
                            if (SysPara.IsExercisePay)
                            {
                                MessageBoxEx.Show(this, "练习模式，不允许操作！");
                                return;
                            }
                            // Payment is refused when PosJustVipCard is "1", the current member
                            // has is_spare "1" and a member number is entered.
                            if (isPayPlatform=="1" && vipInfo != null && vipInfo.is_spare == "1" && !string.IsNullOrEmpty(uSaleCardHead1.txtVipNo))//增加会员扫码
                            {
                                MessageBoxEx.Show("前台刷卡仅支持储值卡付款");
                                return;
                            }
                            // The text is cleared before payment starts, so the keypad is empty
                            // when the pay screen opens.
                            keyboardPYM1.textBox1.Text = string.Empty;
                            // Scanning the stored SysPara.PayCode while isPayCode is set clears
                            // the flag and lowers SysPara.PayCodeCount by one.
                            if (isPayCode)
                                if (scanBarcode == SysPara.PayCode)
                                {
                                    isPayCode = false;
                                    SysPara.PayCodeCount--;
                                }
                            Log.WriteDebug(this.GetType(), string.Format("Count:{0}", SysPara.PayCodeCount));
                            //操作日志
                            BizLog.AddLog(new pos_log
                            {
                                oper_type = ((int)PosOperType.ShortcutPay).ToStringEx(),
                                sheet_no = sheetNo,
                                oper_txt = string.Format("威支付快捷扫码支付，支付码:{0}", scanBarcode)
                            });
                            // Payment opens through the pay button handler, passing on this sender
                            // and the key event.
                            bntPay_Click(sender, e);//满足条件进入 
                        }
                        else if (isBwPayIsUse == "1" && scanBarcode.Length == 19 && scanBarcode.StartsWith("62"))
                        {
                            if (SysPara.IsExercisePay)
                            {
                                MessageBoxEx.Show(this, "练习模式，不允许操作！");
                                return;
                            }
                            // Unlike the 18-character path, this check does not require a member
                            // number to be entered.
                            if (isPayPlatform=="1" && vipInfo != null && vipInfo.is_spare == "1")//增加会员扫码
                            {
                                MessageBoxEx.Show("前台刷卡仅支持储值卡付款");
                                return;
                            }
                            keyboardPYM1.textBox1.Text = string.Empty;
                            if (isPayCode)
                                if (scanBarcode == SysPara.PayCode)
                                {
                                    isPayCode = false;
                                    SysPara.PayCodeCount--;
                                }
                            Log.WriteDebug(this.GetType(), "Count::" + SysPara.PayCodeCount);
                            //操作日志
                            BizLog.AddLog(new pos_log
                            {
                                oper_type = ((int)PosOperType.ShortcutPay).ToStringEx(),
                                sheet_no = sheetNo,
                                oper_txt = string.Format("威支付快捷扫码支付，支付码:{0}", scanBarcode)
                            });
                            bntPay_Click(sender, e);//满足条件进入 
                        }
                        else
                        {
                            // Entries that match neither pay pattern are searched as items with
                            // the same category limit.
                            var stopwatch = new Stopwatch();
                            stopwatch.Reset();
                            stopwatch.Start();
                            SechItem(new bi_itemparam { sechkey = keyboardPYM1.textBox1.Text, PYMitemCls = tempCls, IsPYMSeach = true},
                                0.00m, false);
                            stopwatch.Stop();
                            Log.WriteDebug("运行时间:" + stopwatch.Elapsed.TotalMilliseconds.ToString());
                        }
                    }
                    else
                    {
                        var stopwatch = new Stopwatch();
                        stopwatch.Reset();
                        stopwatch.Start();
                        SechItem(new bi_itemparam { sechkey = keyboardPYM1.textBox1.Text, PYMitemCls = tempCls, IsPYMSeach = true },
                                 0.00m, false);
                        stopwatch.Stop();
                        Log.WriteDebug("运行时间:" + stopwatch.Elapsed.TotalMilliseconds.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        private void KeyBroadPYMClose_Click(object sender, EventArgs e)
        {
            // Only pnlPYM is hidden, via Invoke when called off the UI thread. The keyboard and
            // its text stay as they are, and the next keypad click reopens and clears them.
            if (pnlPYM.InvokeRequired)
            {
                pnlPYM.Invoke((ThreadStart)(() =>
                {
                    pnlPYM.Visible = false;
                }));
                return;
            }
            pnlPYM.Visible = false;
        }
        #endregion
        #region///设置底图显示界面
        private void FrmMainNew_Shown(object sender, EventArgs e)
        {
            try
            {
                // The screen size is stored in SH and SW, and the wide or narrow layout is chosen
                // by width above 1024.
                Screen s = Screen.FromControl(this); //取得此屏幕
                SH = s.Bounds.Height; //屏幕高度
                SW = s.Bounds.Width; //屏幕宽度
                // Each ButtonForImageEx gets a tenth of pnlFootBtn's width. Because it is tested
                // first, a control matching both types gets this share.
                int width = pnlFootBtn.Width / 10;

                Log.WriteDebug(typeof(FrmMainNew), $"pnlFootBtn宽度：{pnlFootBtn.Width}");
                var lisbtnWidth = new List<int>();
                if (SW > 1024)
                {
                    foreach (var dr in pnlFootBtn.Controls)
                    {
                        if (dr is ButtonForImageEx)
                        {
                            var btn = (ButtonForImageEx)dr;
                            btn.Width = width;
                            lisbtnWidth.Add(btn.Width);
                        }
                        else if (dr is ButtonForImage)
                        {
                            var btn = (ButtonForImage)dr;
                            if (width < 85)
                            {
                                // Example: a 1280 panel gives width 128 (not under 85), so the
                                // ButtonForImage gets 1280-768-200=312. An 800 panel gives 80, and
                                // since 800-480-200=120 is not negative it gets 200.
                                btn.Width = (pnlFootBtn.Width - (width * 6) - 200) < 0 ? (width * 3) : 200;
                            }
                            else
                            {
                                btn.Width = (pnlFootBtn.Width - (width * 6) - 200) < 0 ? 300 : (pnlFootBtn.Width - (width * 6) - 200);
                            }
                            lisbtnWidth.Add(btn.Width);
                        }
                    }
                }
                else
                {
                    foreach (var dr in pnlFootBtn.Controls)
                    {
                        if (dr is ButtonForImageEx)
                        {
                            var btn = (ButtonForImageEx)dr;
                            // On narrow screens each ButtonForImageEx is at least 60 wide.
                            btn.Width = width < 60 ? 60 : width;
                            lisbtnWidth.Add(btn.Width);
                        }
                        else if (dr is ButtonForImage)
                        {
                            var btn = (ButtonForImage)dr;
                            // Example: a 900 panel gives 900-540-100=260; a negative remainder
                            // gives 150.
                            btn.Width = (pnlFootBtn.Width - (width * 6) - 100) < 0 ? 150 : (pnlFootBtn.Width - (width * 6) - 100);
                            lisbtnWidth.Add(btn.Width);
                        }
                    }
                }

                // pnlPY takes the width of the first button sized, in control order, or 95 when
                // none were found.
                if (lisbtnWidth != null && lisbtnWidth.Count > 0)
                    pnlPY.Width = lisbtnWidth[0];
                else
                    pnlPY.Width = 95;
            }
            catch (Exception)
            {
            }
        }
        #endregion

        private void ntfMenu_Click(object sender, EventArgs e)
        {
            // The tray menu click reuses the window-switch handler.
            picChangeWin_Click(sender, e);
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            using (FrmAbout frmAbout = new FrmAbout())
            {
                frmAbout.StartPosition = FormStartPosition.CenterScreen;
                // The about box is modal and is disposed when it closes.
                frmAbout.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, before the base form
            // disposes itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
