/*
 * Routes text from the barcode box on the main sale form to discount codes, payment codes, scale
 * or no-code items, or an ordinary item search, and applies or cancels manual single-item
 * discounts. Key handlers decide whether Enter runs txtBarcodeEnter at once or only sets
 * shouldProcessEnter, and in real-time query mode they send Enter themselves. txtBarcodeEnter ends
 * in bizZKM calls, btnPay_Click or SechItem. btnDiscount_Click reprices the checked UserItem, then
 * calls BizPrice.ChangePrice and StatisTotal. These methods share form fields such as isBack,
 * isPayCode, scanBarcode, sellWay, sheetNo and vipInfo, which each of them reads or resets.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pay;
using System.Linq;
using System.Diagnostics;
using System.Text.RegularExpressions;
using MILELOR.DBUtility;
using System.Drawing.Printing;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : FrmBase
    {
        #region 扫描条码
        /// <summary> 
        /// 扫描条码
        /// </summary>
        private void txtBarcodeEnter()
        {
            // Becomes true only when IsPayHq is "1" and is then passed as the second argument when
            // IsScanPay is read, so it changes where that setting is looked up.
            bool ZHTFlag = false;
            try
            {
                Debug.WriteLine("执行回车");

                // The raw text is logged before any cleanup, so the log shows scanner suffixes as
                // they arrived.
                Log.WriteDebug(this.GetType(), "扫描条码:" + txtBarcode.Text);
                // Line breaks are stripped only when a '\r' is present, e.g. "123\r\n" becomes
                // "123"; text holding only '\n' is kept unchanged.
                if (
                    txtBarcode.Text.Contains("\r")
                    )
                {
                    txtBarcode.Text = txtBarcode.Text.Replace("\r", "").Replace("\n", "");
                }


                //折扣码处理 开始

                string hpxzkmflag = BizSystem.GetValue(SysIds.IsPOSZKM, false);
                // The discount-code branch runs only when the IsPOSZKM setting is exactly "1".
                if (hpxzkmflag == "1")
                {
                    // Only an 18-character trimmed text is tested. Substring(2,4) must equal
                    // SysPara.BranchNo and Substring(6,6) must match the pattern below. If either
                    // test fails, the text falls through to the payment and item branches further
                    // down.
                    if (txtBarcode.Text.Trim().Length == 18)
                    {
                        //分公司
                        string fgs = txtBarcode.Text.Trim().Substring(2, 4);

                        //日期
                        string sj = txtBarcode.Text.Trim().Substring(6, 6);

                        // Two digits, then 01–12, then 01–31. There is no end anchor, but sj is
                        // always six characters, so the whole value is checked. The test covers
                        // ranges only.
                        string regb = @"^\d{2}(0[1-9]|1[012])(0[1-9]|[12][0-9]|3[01])";
                        if (fgs == SysPara.BranchNo && Regex.IsMatch(sj, regb))
                        {
                            try
                            {
                                FlowLog.Log(FlowLogEnum.组合折扣码管控扫码或输入BarcodeEnter, "");
                                // When bResult is false, Single is null, or clsbrand_flag is
                                // neither "0" nor "1", nothing returns here and the same text
                                // continues to the payment and item handling below.
                                BizResultPlus<zkmModel> zkm = bizZKM.GetZKMInfo(txtBarcode.Text.Trim());//折扣码
                                if (zkm.bResult)
                                {
                                    zkmModel zkmInfo = zkm.Single;
                                    if (zkmInfo != null)
                                    {
                                        // With clsbrand_flag "0" the code is handed to
                                        // SechZKMItem, but only after checking that no sale line
                                        // already carries it.
                                        if (zkmInfo.clsbrand_flag == "0")
                                        {
                                            // 找到折扣码
                                            bool isAddZkm = false;

                                            // Every UserItem in pnlSaleDetail is checked; a line
                                            // counts as holding the code when its zkm.zk_barcode
                                            // equals the trimmed text.
                                            foreach (var itemuser in pnlSaleDetail.Controls.OfType<UserItem>())
                                            {
                                                if (itemuser.zkm != null)
                                                {
                                                    if (itemuser.zkm.zk_barcode == txtBarcode.Text.Trim())
                                                    {
                                                        FlowLog.Log(FlowLogEnum.验证折扣码是否已被使用, "");
                                                        isAddZkm = true;
                                                        break;
                                                    }
                                                }
                                            }

                                            // A duplicate code is refused and the box is cleared,
                                            // so the same scan cannot apply twice.
                                            if (isAddZkm)
                                            {
                                                FlowLog.Log(FlowLogEnum.折扣码使用, "折扣码：" + txtBarcode.Text + "已被使用");
                                                MessageBoxEx.Show(this, "折扣码：" + txtBarcode.Text + "已被使用");
                                                txtBarcode.Text = "";
                                                return;

                                            }

                                            // The box is cleared and the method returns so the
                                            // code is never searched as an item.
                                            this.SechZKMItem(zkmInfo);
                                            txtBarcode.Text = "";
                                            return;
                                        }
                                        else if (zkmInfo.clsbrand_flag == "1")
                                        {
                                            // 由于是后写进去的，可能会影响到其它业务。取单品如果太复杂，
                                            // 就直接处理，不再用公用的函数
                                            UserItem uitem = GetSaleDetailCheckedItem();
                                            // A clsbrand_flag "1" code needs a checked sale line;
                                            // the checks below reject it one by one. Unlike the
                                            // duplicate case, these rejections return without
                                            // clearing txtBarcode.
                                            if (uitem != null)
                                            {
                                                FlowLog.Log(FlowLogEnum.进入折扣码进行单品类折扣, "");
                                                // A non-empty userId blocks any discount on this
                                                // sheet.
                                                if (!string.IsNullOrWhiteSpace(userId))
                                                {
                                                    FlowLog.Log(FlowLogEnum.我店订单出现折扣情况, "");
                                                    MessageBoxEx.Show(this, "此单为【我店】订单，不允许折扣！");
                                                    return;
                                                }
                                                if (uitem.itemInfo.itemcs_flag == "1")
                                                {
                                                    FlowLog.Log(FlowLogEnum.散装商品出现折扣情况, "");
                                                    MessageBoxEx.Show(this, "零售特价打包不允许折扣！");
                                                    return;
                                                }

                                                // A line with sale_amt of zero cannot take the code.
                                                if (uitem.sale_amt == 0)
                                                {
                                                    FlowLog.Log(FlowLogEnum.赠送商品出现折扣情况, "");
                                                    MessageBoxEx.Show(this, "赠送商品不允许折扣！");

                                                    return;
                                                }

                                                // The item must have zk_flag "1" to be discounted.
                                                if (uitem.itemInfo.zk_flag != "1")
                                                {
                                                    FlowLog.Log(FlowLogEnum.商品无操作折扣权限出现折扣情况, "");
                                                    MessageBoxEx.Show(this, "商品不允许折扣！");

                                                    return;
                                                }
                                                // 只能考虑不是小计和批发订单的情况下执行
                                                if (uitem.IsScanAmt || uitem.isEighteen || uitem.itemInfo.master_id > 0)
                                                {
                                                    // Lines flagged IsScanAmt or isEighteen, or whose
                                                    // item has master_id above zero, are refused here.
                                                    FlowLog.Log(FlowLogEnum.小计批发禁止出现折扣情况, "");
                                                    MessageBoxEx.Show(this, "商品不允许折扣！");
                                                    return;
                                                }
                                                else if (uitem.item_qty == 1)
                                                {
                                                    // Only a line with item_qty exactly 1 reaches this
                                                    // block; other quantities get the message further
                                                    // down.
                                                    try
                                                    {
                                                        FlowLog.Log(FlowLogEnum.进行折扣量是否符合, "");
                                                        string clsno = uitem.itemInfo.cls_no;
                                                        // The item's cls_no must start with clsbrand_no,
                                                        // e.g. cls_no "0102" matches clsbrand_no "01" but
                                                        // "0201" does not. On no match the try block ends
                                                        // and the text flows on to the payment and item
                                                        // branches. A null cls_no throws and is reported by
                                                        // the catch below.
                                                        if (clsno.StartsWith(zkmInfo.clsbrand_no))
                                                        {
                                                            FlowLog.Log(FlowLogEnum.折扣产品类型是否符合, "");
                                                            bool IsAddZkm = false;
                                                            foreach (var itemuser in pnlSaleDetail.Controls.OfType<UserItem>())
                                                            {
                                                                if (itemuser.zkm != null)
                                                                {
                                                                    // The checked line itself is skipped, so scanning
                                                                    // the code that line already holds is not treated as
                                                                    // a duplicate and recalculates it.
                                                                    if (itemuser.Order != uitem.Order)
                                                                    {
                                                                        if (itemuser.zkm.zk_barcode == txtBarcode.Text.Trim())
                                                                        {
                                                                            FlowLog.Log(FlowLogEnum.验证折扣码是否已被使用, "");
                                                                            IsAddZkm = true;
                                                                            break;
                                                                        }
                                                                    }
                                                                    
                                                                    
                                                                }
                                                            }
                                                            if (IsAddZkm)
                                                            {
                                                                FlowLog.Log(FlowLogEnum.折扣码使用, "折扣码：" + txtBarcode.Text + "已被使用");
                                                                MessageBoxEx.Show(this, "折扣码：" + txtBarcode.Text + "已被使用");
                                                                txtBarcode.Text = "";
                                                                return;
                                                            }
                                                            FlowLog.Log(FlowLogEnum.赋值单品折扣码, "");
                                                            // Calc gets the sheet number, the line's Order, the
                                                            // line and the code record; StatisTotal(true) then
                                                            // refreshes the sheet totals from the changed line.
                                                            bizZKM.Calc(sheetNo, uitem.Order, uitem, zkm.Single);

                                                            FlowLog.Log(FlowLogEnum.折扣码之后对商品进行统计, "");
                                                            StatisTotal(true);
                                                            txtBarcode.Text = "";
                                                            return;
                                                        }
                                                    }
                                                       
                                                    catch (Exception ex)
                                                    {
                                                        Log.WriteLog(typeof(FrmMainAI), ex);
                                                        MessageBoxEx.Show(this, "折扣码处理失败！");
                                                        return;
                                                    }

                                                }
                                                else if (uitem.item_qty != 1)
                                                {
                                                    // Any quantity other than 1 is refused for a
                                                    // category code.
                                                    MessageBoxEx.Show(this, "折扣码要求数量必须是1");
                                                    return;
                                                }
                                            }

                                            else
                                            {
                                                // Without a checked line the category code cannot be
                                                // placed, so the cashier is told to scan the item
                                                // first.
                                                MessageBoxEx.Show(this, "类别折扣码，请先扫商品后，再扫折扣码！");
                                                return;
                                            }

                                        }
                                    }
                                }
                            }


                            catch(Exception ex)
                            {
                                // Any exception from the lookup or the checks is logged, shown,
                                // and ends handling of this scan.
                                Log.WriteLog(typeof(FrmMainAI), ex);
                                MessageBoxEx.Show(this, "折扣码处理失败！");
                                return;
                            }

                        }
                    }
                   
                }

                //折扣码处理 结束


                //需求 1020-01 前台刷卡支持储值卡
                string key = BizSystem.GetValue(SysIds.PosJustVipCard, false);


                if (BizSystem.GetValue(SysIds.IsPayHq, false) == "1") ZHTFlag = true;
                // isScanPay comes from the branch value "IsScanPay_Local" when IsUseBwPayLocal is
                // set, otherwise from the IsScanPay system value.
                string isScanPay = "";
                if (SysPara.Instance.setupOpSet.IsUseBwPayLocal)
                    isScanPay = BizSystem.GetBranchValueNew("IsScanPay_Local");
                else
                    isScanPay = BizSystem.GetValue(SysIds.IsScanPay, ZHTFlag);

                // isListen and isChiness are reset on every Enter before the text is routed.
                isListen = false;
                isChiness = false;

                #region 电子标签
                // In exercise mode with ExePOSOneSheetItem "1", every Enter opens
                // FrmSelectItemPrice with the text, clears the box and returns, so none of the
                // routing below runs.
                if (SysPara.IsExercisePay && BizSystem.GetExePOSValue(SysIds.ExePOSOneSheetItem) == "1")
                {
                    FrmSelectItemPrice frm = new FrmSelectItemPrice(sheetNo, txtBarcode.Text);
                    frm.ShowDialog();
                    txtBarcode.Text = string.Empty;
                    return;
                }
                #endregion
                // An empty box acts as the pay key. When isBack is true, an empty box goes to the
                // item branch instead and does not open payment.
                if (txtBarcode.Text == "" && !isBack)
                {
                    isListen = false;
                    btnPay_Click(null, null);
                }
                else
                {
                    //威支付 || 收钱吧
                    if ((isScanPay == "1" ||  BizCommon.GetPosPayWayIsUse("500"))
                        && txtBarcode.Text.Length == 18
                        && ((txtBarcode.Text.StartsWith("1") || txtBarcode.Text.StartsWith("2") || txtBarcode.Text.StartsWith("5"))))//威支付
                    {
                        // The first payment branch needs isScanPay "1" or pay way "500" in use,
                        // exactly 18 characters, and a leading 1, 2 or 5. Within it, when
                        // ElebarCodeType is "94" or "98" and the text starts with ScalageStart or
                        // NumStart, the code is searched as an item instead of paid.
                        if ((BizLocalSystem.ElebarCodeType.Equals("94")
                            || BizLocalSystem.ElebarCodeType.Equals("98"))
                            && (txtBarcode.Text.StartsWith(BizLocalSystem.ScalageStart)
                            || txtBarcode.Text.StartsWith(BizLocalSystem.NumStart)))
                        {
                            #region 电子秤条码
                            // The scale search is timed and the elapsed milliseconds are written
                            // to the debug log.
                            Stopwatch stopwatch1 = new Stopwatch();
                            stopwatch1.Reset();
                            stopwatch1.Start();
                            SechItemParam param = new SechItemParam
                            {
                                bi_Itemparam = new bi_itemparam
                                {
                                    sechkey = txtBarcode.Text.Trim()
                                }
                            };
                            var result = this.SechItem(param);
                            stopwatch1.Stop();
                            Log.WriteDebug("运行时间:" + stopwatch1.Elapsed.TotalMilliseconds.ToString());
                            // When isSearch is true after SechItem, the box is cleared and
                            // handling stops.
                            if (isSearch)
                            {
                                txtBarcode.Text = string.Empty;
                                return;
                            }
                            // In real-time query mode a successful search clears the box through
                            // SetText and empties scanBarcode. Otherwise it returns with the text
                            // left in place, and isBack is not reset on either return.
                            if (SysPara.Instance.setupOpSet.IsRealTimeQuery
                                && result.B && result.bResult)
                            {
                                txtBarcode.SetText(string.Empty);
                                scanBarcode = string.Empty;
                                return;
                            }
                            return;
                            #endregion 电子秤条码
                        }

                        // Exercise mode refuses payment codes.
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！");
                            return;
                        }

                        //需求 1020-01前台刷卡支持储值卡
                        if (key == "1")
                        {
                            // With PosJustVipCard "1" and a member whose is_spare is "1", this
                            // 18-character branch refuses only when lblVipNo shows a number; the
                            // 19-character branch below refuses that member without the label
                            // check.
                            if (vipInfo != null)
                            {
                                if (vipInfo.is_spare == "1")
                                {
                                    if (!string.IsNullOrEmpty(Utils.ToStringEx(lblVipNo.Text, false)))
                                    {
                                        MessageBoxEx.Show("前台刷卡仅支持储值卡付款");
                                        return;
                                    }
                                }
                            }
                        }


                        // The code is moved into scanBarcode and the box is cleared before
                        // btnPay_Click runs, so the code is no longer in txtBarcode when payment
                        // starts.
                        scanBarcode = txtBarcode.Text;
                        txtBarcode.Text = string.Empty;
                        // When isPayCode is set and the scan equals SysPara.PayCode exactly, the
                        // flag is cleared and PayCodeCount drops by one. The item branch matches
                        // with Contains instead.
                        if (isPayCode)
                        {
                            if (scanBarcode == SysPara.PayCode)
                            {
                                isPayCode = false;
                                SysPara.PayCodeCount--;
                            }
                        }
                        Log.WriteDebug(GetType(), string.Format("Count:{0}", SysPara.PayCodeCount));
                        // Each payment scan writes a pos_log entry with the sheet number and the
                        // code before payment starts.
                        BizLog.AddLog(new pos_log
                        { oper_type = Utils.ToStringEx((int)LogType.扫威支付条码, false), sheet_no = sheetNo, oper_txt = string.Format("威支付快捷扫码支付，支付码:{0}", scanBarcode) });
                        btnPay_Click(null, null);

                    }
                    else if (isScanPay == "1" && txtBarcode.Text.Length == 19 && txtBarcode.Text.StartsWith("62"))
                    {

                        // The second payment branch needs isScanPay "1" (pay way "500" is not
                        // consulted), exactly 19 characters and a leading "62". It has no
                        // scale-barcode check.
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！");
                            return;
                        }

                        //需求 1020-01前台刷卡支持储值卡
                        if(key=="1")
                        {
                            if(vipInfo!=null)
                            {
                                if(vipInfo.is_spare=="1")
                                {
                                    MessageBoxEx.Show("前台刷卡仅支持储值卡付款");
                                    return;
                                }
                            }                            
                        }


                        // As above, the code goes to scanBarcode and the box is emptied before
                        // btnPay_Click.
                        scanBarcode = txtBarcode.Text;
                        txtBarcode.Text = string.Empty;
                        if (isPayCode)
                        {
                            if (scanBarcode == SysPara.PayCode)
                            {
                                isPayCode = false;
                                SysPara.PayCodeCount--;
                            }
                        }
                        Log.WriteDebug(GetType(), "Count::" + SysPara.PayCodeCount.ToString());
                        BizLog.AddLog(new pos_log
                        { oper_type = Utils.ToStringEx((int)LogType.扫威支付条码, false), sheet_no = sheetNo, oper_txt = string.Format("威支付快捷扫码支付，支付码:{0}", scanBarcode) });
                        btnPay_Click(null, null);
                    }
                    else//扫描商品
                    {
                        // The trimmed text is kept in a local. The box is cleared only outside
                        // real-time query mode; there the text stays so typing can continue.
                        string text = txtBarcode.Text.Trim();
                        if (!SysPara.Instance.setupOpSet.IsRealTimeQuery)
                        {
                            this.txtBarcode.Text = string.Empty;
                        }

                        // This match uses Contains, so a longer scan that embeds PayCode also
                        // clears isPayCode and decrements PayCodeCount.
                        if (isPayCode && text.Contains(SysPara.PayCode))
                        {
                            isPayCode = false;
                            SysPara.PayCodeCount--;
                            Log.WriteDebug(GetType(), "Count:" + SysPara.PayCodeCount.ToString());
                        }
                        Stopwatch stopwatch = new Stopwatch();
                        stopwatch.Reset();
                        stopwatch.Start();

                        // When CanSellNoCodeItem is "1", the text "000000" opens FrmItemEdit for a
                        // price. Anything but DialogResult.Yes returns without searching. The
                        // price then goes to SechItem with isSale and isZoreCode false and
                        // isScanCode true.
                        if (BizSystem.GetValue("CanSellNoCodeItem", false) == "1" && text == "000000")
                        {
                            decimal price = 0.00M;
                            using (FrmItemEdit frmItemEdit = new FrmItemEdit(OperType.无码商品, null))
                            {
                                frmItemEdit.TopMost = true;
                                frmItemEdit.StartPosition = FormStartPosition.Manual;
                                frmItemEdit.StartPosition = FormStartPosition.CenterScreen;
                                if (frmItemEdit.ShowDialog() != DialogResult.Yes)
                                    return;
                                price = frmItemEdit.Result;
                            }
                            SechItemParam param = new SechItemParam
                            {
                                bi_Itemparam = new bi_itemparam
                                {
                                    sechkey = "000000"
                                },
                                price = price,
                                isSale = false,
                                isZoreCode = false,
                                isScanCode = true
                            };
                            var result = this.SechItem(param);
                            if (SysPara.Instance.setupOpSet.IsRealTimeQuery
                                && result.B && result.bResult)
                            {
                                txtBarcode.SetText(string.Empty);
                                scanBarcode = string.Empty;
                                return;
                            }
                        }
                        else
                        {
                            // An ordinary search sets only sechkey and leaves the other
                            // SechItemParam members at their defaults.
                            SechItemParam param = new SechItemParam
                            {
                                bi_Itemparam = new bi_itemparam
                                {
                                    sechkey = text
                                }
                            };
                            var result = this.SechItem(param);
                            if (SysPara.Instance.setupOpSet.IsRealTimeQuery
                                && result.B && result.bResult)
                            {
                                txtBarcode.SetText(string.Empty);
                                scanBarcode = string.Empty;
                                return;
                            }
                        }
                        // The ordinary and no-code searches share this timing, which is logged
                        // only when neither returned early.
                        stopwatch.Stop();
                        Log.WriteDebug("运行时间:" + stopwatch.Elapsed.TotalMilliseconds.ToString());
                    }
                }
                // isBack is cleared only when routing reaches this point; every early return above
                // leaves it as it was.
                isBack = false;
            }
            catch (Exception ex)
            {
                // Exceptions here are only logged, with no message to the cashier.
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
            }
        }

        

        /// <summary>
        /// 按下文本框中回车键，发挥搜索作用
        /// 将输入的搜索条件赋给DataTable，调用搜索函数
        /// </summary>
        /// <param name="sender">传播对象</param>
        /// <param name="e">按键事件条件</param>
        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // scanBarcode is emptied on every key press, so a payment code from an earlier
                // scan cannot be reused.
                scanBarcode = string.Empty;
                if (e.KeyCode == Keys.Return)
                {
                    // With IsOpenPayTime set, Enter only raises shouldProcessEnter and does not
                    // call txtBarcodeEnter now.
                    if (SysPara.Instance.setupOpSet.IsOpenPayTime)
                    {
                        Debug.WriteLine("回车");
                        shouldProcessEnter = true;
                    }
                    else
                    {
                        txtBarcodeEnter();
                    }
                }
                // Numpad '+' stops here; txtBarcode_KeyUp then clears the box for that key.
                if (e.KeyCode == Keys.Add)
                {
                    return;
                }
                // ProcessKey marks IME composition through isChiness, which txtBarcodeEnter resets
                // to false.
                if (e.KeyCode == Keys.ProcessKey)
                {
                    isChiness = true;
                }
                else if (
                    ((e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z)
                     || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
                     || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9))
                    || e.KeyCode == Keys.Back)
                {
                    // Letters, digits and Backspace are ignored by the real-time logic while
                    // EnterNum is above zero.
                    if (EnterNum > 0) return;
                    // In real-time query mode each letter, digit or Backspace sends an Enter when
                    // the box holds 1 to 14 characters. KeyDown runs before the key's character is
                    // inserted, so the length is the old text: on an empty box no Enter is sent,
                    // and texts of 15 or more characters, such as 18- or 19-digit payment codes,
                    // wait for the scanner's own Enter.
                    if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
                    {
                        if (e.KeyCode == Keys.Back)
                        {
                            // Backspace sets isBack before the length test, so it is set even when
                            // no Enter is sent.
                            isBack = true;
                        }
                        // A Backspace on a box of one character or less sends no Enter.
                        if (e.KeyCode == Keys.Back && !(txtBarcode.Text.Length > 1))
                        {
                            return;
                        }
                        if (txtBarcode.Text.Length > 0)
                        {
                            if (txtBarcode.Text.Length < 15)
                            {
                                // SendKeys posts the Enter to the focused control, which raises
                                // this KeyDown again with Keys.Return.
                                SendKeys.Send("{Enter}");

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // Key handling errors are logged and otherwise ignored.
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }
        /// <summary>
        /// 键盘按键弹起事件
        /// </summary>
        /// <param name="sender">传播对象</param>
        /// <param name="e">按键事件条件</param>
        private void txtBarcode_KeyUp(object sender, KeyEventArgs e)
        {
            // The box is cleared on key up only when the key is '/', the OEM backslash, numpad '+',
            // Shift+'=', numpad '-' or OemMinus. Other keys are left in the text.
            if (
                e.KeyCode == Keys.OemQuestion
                || e.KeyCode == Keys.OemBackslash
                || e.KeyCode == Keys.Add
                || (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.Oemplus)
                || e.KeyCode == Keys.Subtract
                || e.KeyCode == Keys.OemMinus
                )
                txtBarcode.Text = "";
        }
        #endregion
        /// <summary>
        /// 是否可进入结帐画面
        /// </summary>
        /// <returns>true:可结帐、false:不可结账</returns>

        private bool IsValidPay()
        {
            // Returns true unconditionally, so any caller that gates payment on it always
            // proceeds.
            return true;
        }

        /// <summary>
        /// 删除扫描窗体条码
        /// </summary>
        private void picSechDel_Click(object sender, EventArgs e)
        {
            // Sends a Backspace keystroke to whichever control has focus, so it goes through the
            // normal key handlers rather than editing the text directly.
            System.Windows.Forms.SendKeys.Send("{BACKSPACE}");
        }
        #region 单品折扣
        /// <summary>
        /// 单品折扣
        /// </summary>
        private void btnDiscount_Click(object sender, EventArgs e)
        {
             // item_id stays empty when no line is checked; the first checked UserItem is used.
             string item_id = string.Empty;
            UserItem uItemDemo = pnlSaleDetail.Controls.OfType<UserItem>().FirstOrDefault(x => x.Checked);
            if (uItemDemo != null)
            {
                item_id = Utils.ToStringEx(uItemDemo.itemInfo.item_id, false);
            }
            //权限验证
            bool isAuth = AuthOper.Authorized("AA", this.sheetNo, item_id);
            // Authorization runs before the null check, so with no checked line the cashier is
            // still asked to authorize, with an empty item id, and then nothing happens.
            if (!isAuth)
                return;

            if (uItemDemo == null)
                return;

            // A line that already uses a discount code cannot also take a manual discount.
            if (Utils.ToStringEx(uItemDemo.zk_barcode, true) != "")
            {
                MessageBoxEx.Show(this, "已使用折扣码【" + uItemDemo.zk_barcode + "】的商品不能折扣");
                return;

            }
            if (!string.IsNullOrWhiteSpace(userId))
            {
                MessageBoxEx.Show(this, "此单为【我店】订单，不允许折扣！");
                return;
            }
            if (uItemDemo.itemInfo.itemcs_flag == "1")
            {
                //散装商品打包，打好的包装，不能折扣
                MessageBoxEx.Show(this, "零售特价打包不允许折扣！");
                return;
            }

            if (uItemDemo.sale_amt == 0)
            {
                MessageBoxEx.Show(this, "赠送商品不允许折扣！");

                return;
            }

            bool isdisCancel = false;
            // zKM is a percentage and defaults to 100, meaning no reduction.
            decimal zKM = 100M;
            using (FrmDiscount brw = new FrmDiscount())
            {
                isListen = false;
                brw.TopMost = true;
                brw.StartPosition = FormStartPosition.CenterScreen;
                // Closing the dialog without OK ends the operation. A second authorization then
                // checks the entered percentage for this item.
                if (brw.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;
                zKM = brw.Discount;

                bool isAuth2 = AuthOper.Authorized("AA", zKM, this.sheetNo, Utils.ToStringEx(uItemDemo.itemInfo.item_id, false));
                if (!isAuth2)
                {
                    return;
                }


                // isdisCancel chooses between removing a discount and applying the entered one.
                isdisCancel = brw.isdisCancel;
            }
            // The line's prices and its SpecType, SpecialType and EditPrice are saved so the
            // lowest-price rejection can put them back.
            decimal item_org_prc = uItemDemo.org_prc;
            decimal sale_prc = uItemDemo.sale_prc;
            var oldSpecType = uItemDemo.SpecType;
            var oldSpecialType = uItemDemo.SpecialType;
            var oldEditPrice = uItemDemo.EditPrice;

            // IsMoreDiscount decides the base price: "1" forbids discounting a reduced line, "0"
            // can compound on the current price, and "2" in sale mode starts from the original
            // price.
            string isMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount, false);

            decimal in_prc = 0M;
            decimal item_sale_prc = 0M;

            int itemId = uItemDemo.itemInfo.item_id;
            ItemPrice itemprice = BizPrice.GetInPrice(itemId);

            // Unit "A" uses the branch purchase price from in_prc and "B" uses big_inprc. Any
            // other unit type leaves in_prc at 0, so the purchase-price check below never fires
            // for it.
            if (uItemDemo.unit_type == "A")
            {
                in_prc = BizCommon.GetInPriceOfBranch("A", uItemDemo.itemInfo.item_id, itemprice.in_prc);
            }
            else if (uItemDemo.unit_type == "B")
            {
                in_prc = BizCommon.GetInPriceOfBranch("B", uItemDemo.itemInfo.item_id, itemprice.big_inprc);
            }

            // Only items with zk_flag "1" are repriced; others get a message, but the list sync
            // and totals still run below.
            if (uItemDemo.itemInfo.zk_flag == "1")
            {
                decimal dclowsale_prc;

                if (uItemDemo.unit_type == "A")
                {
                    //解除锁定状态
                    if (isdisCancel)
                    {
                        // 后加入自由修改的功能
                        if (uItemDemo.SpecType == "31")
                            uItemDemo.SpecType = "";
                        // Cancelling clears power_id. Items with item_flag "01" or "03" return to
                        // org_prc; others start at the list sale_prc, which a successful
                        // GetSalePrice result replaces outside return mode.
                        uItemDemo.power_id = string.Empty;
                        if (uItemDemo.itemInfo.item_flag == "01" || uItemDemo.itemInfo.item_flag == "03")
                        {
                            item_sale_prc = uItemDemo.org_prc;
                        }
                        else
                        {
                            item_sale_prc = uItemDemo.itemInfo.sale_prc;
                            if (sellWay != SellWay.退货)
                            {
                                var _qty = GetMSQty(uItemDemo);
                                SalePriceRet salePrice = BizPrice.GetSalePrice(uItemDemo.itemInfo, sheetNo, "A", vipType, isIntegral, _qty, vipInfo, 0);
                                if (salePrice.bResult)
                                    item_sale_prc = salePrice.Price.Value;
                            }
                        }
                    }
                    else
                    {
                        // A sale price below the original price means the line is already reduced;
                        // with IsMoreDiscount "1" that blocks a second discount.
                        if (sale_prc < item_org_prc)
                        {
                            if (isMoreDiscount == "1")
                            {
                                MessageBoxEx.Show("商品已经折扣，不允许再次折扣");
                                return;
                            }
                        }

                        // The percentage becomes a factor, e.g. 85 gives 0.85, so a 20.00 price
                        // becomes 17.00.
                        decimal ZKM1 = zKM / 100;

                        // For item_flag "01" or "03", IsMoreDiscount "2" in sale mode discounts
                        // org_prc; otherwise the current sale_prc is discounted, which compounds
                        // earlier reductions.
                        if (uItemDemo.itemInfo.item_flag == "01" || uItemDemo.itemInfo.item_flag == "03")
                        {
                            if (isMoreDiscount == "2" && sellWay == SellWay.销售)
                                item_sale_prc = uItemDemo.org_prc * ZKM1;
                            else
                                item_sale_prc = uItemDemo.sale_prc * ZKM1;
                        }
                        else
                        {
                            // For other items, a reduced line with "0" compounds on the current
                            // price and with "2" in sale mode starts from org_prc. Every other
                            // case discounts the list price.
                            if (sale_prc < uItemDemo.itemInfo.sale_prc && isMoreDiscount == "0")
                            {
                                item_sale_prc = sale_prc * ZKM1;
                            }
                            else if (sale_prc < uItemDemo.itemInfo.sale_prc && (isMoreDiscount == "2" && sellWay == SellWay.销售))
                            {
                                item_sale_prc = item_org_prc * ZKM1;
                            }
                            else
                            {
                                item_sale_prc = uItemDemo.itemInfo.sale_prc * ZKM1;
                            }
                            // When the item's own unit type is "B", the result is divided by
                            // unit_factor, e.g. a list price of 24.00 at 50 percent with factor 12
                            // gives 12.00 / 12 = 1.00.
                            if (uItemDemo.itemInfo.unit_type == "B")
                            {
                                item_sale_prc = item_sale_prc / uItemDemo.itemInfo.unit_factor;
                            }
                        }
                        // The line is marked "31" and EditPrice is set before the price checks,
                        // which is why those checks undo the marks on rejection.
                        uItemDemo.SpecType = "31";
                        uItemDemo.SpecialType = "31";
                        uItemDemo.EditPrice = item_sale_prc;
                    }


                }
                else if (uItemDemo.unit_type == "B")
                {
                    if (isdisCancel)
                    {
                        // 后加入自由修改的功能
                        if (uItemDemo.SpecType == "31")
                            uItemDemo.SpecType = "";
                        uItemDemo.power_id = string.Empty;
                        // A "B" line being cancelled returns to big_saleprc, which a successful
                        // GetSalePrice result for unit "B" replaces outside return mode.
                        item_sale_prc = uItemDemo.itemInfo.big_saleprc;
                        if (sellWay != SellWay.退货)
                        {
                            var _qty = GetMSQty(uItemDemo);
                            SalePriceRet salePrice = BizPrice.GetSalePrice(uItemDemo.itemInfo, sheetNo, "B", vipType, isIntegral, _qty, vipInfo, 0);
                            if (salePrice.bResult)
                                item_sale_prc = salePrice.Price.Value;
                        }
                    }
                    else
                    {
                        // The same IsMoreDiscount "1" rule blocks a second discount on a reduced
                        // "B" line.
                        if (sale_prc < item_org_prc)
                        {
                            if (isMoreDiscount == "1")
                            {
                                MessageBoxEx.Show("商品已经折扣，不允许再次折扣");
                                return;
                            }
                        }
                        // A "B" discount always starts from big_saleprc, whatever IsMoreDiscount
                        // says, e.g. 120.00 at 90 gives 108.00.
                        item_sale_prc = uItemDemo.itemInfo.big_saleprc * (zKM / 100);
                        uItemDemo.SpecType = "31";
                        uItemDemo.SpecialType = "31";
                        uItemDemo.EditPrice = item_sale_prc;
                    }
                }
                #region 如果小于进价，根据条件进行判断
                // Below the purchase price, lessinPrice decides: empty or "0" refuses, "1" allows
                // silently, "2" asks, and any other value allows. Refusal resets only SpecType;
                // SpecialType and EditPrice keep the new values.
                if (item_sale_prc < in_prc)
                {
                    string line = BizSystem.GetValue(SysIds.lessinPrice, false);
                    if (string.IsNullOrEmpty(line) || line == "0")
                    {
                        MessageBoxEx.Show("不能低于进价");
                        uItemDemo.SpecType = "";
                        return;
                    }
                    else if (line == "1")
                    {

                    }
                    else if (line == "2")
                    {
                        DialogResult result = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.No)
                        {
                            uItemDemo.SpecType = "";
                            return;
                        }
                    }
                }
                #endregion
                // The floor is lowsale_prc for "A" and lowsale_prc times unit_factor for "B", e.g.
                // 1.50 with factor 12 gives 18.00. A floor of 0 disables the check.
                dclowsale_prc = 0;
                if (uItemDemo.unit_type == "A")
                    dclowsale_prc = uItemDemo.itemInfo.lowsale_prc;
                else if (uItemDemo.unit_type == "B")
                    dclowsale_prc = uItemDemo.itemInfo.lowsale_prc * uItemDemo.itemInfo.unit_factor;

                if (item_sale_prc < dclowsale_prc && dclowsale_prc > 0)
                {

                    // This rejection puts SpecType, SpecialType and EditPrice back to their values
                    // from before the discount was entered.
                    MessageBoxEx.Show("不能低于最低售价");
                    // These lines put back the three values saved before the dialog.
                    uItemDemo.SpecType = oldSpecType;
                    uItemDemo.SpecialType = oldSpecialType;
                    uItemDemo.EditPrice = oldEditPrice;
                    return;
                }
                if (!isdisCancel)
                {
                    // The log shows the percentage divided by ten, so 85 is written as 8.5; the
                    // same text goes to SendMsgToVideo.
                    string temp = string.Format("单品折扣：{0} 折", (zKM / 10));
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx((int)LogType.单品折扣, false),
                        item_id = uItemDemo.itemInfo.item_id,
                        sheet_no = sheetNo,
                        oper_txt = temp
                    });

                    string item_tempinfo = string.Format("商品,货号({0}),单品折扣:{1} 折", uItemDemo.itemInfo.item_subno, (zKM / 10));
                    SendMsgToVideo(LogType.单品折扣, item_tempinfo);
                }
                else
                {
                    // 判断如果等于原售价，则表明没有打过折扣，则不再写log日志
                    if (uItemDemo.sale_prc != uItemDemo.itemInfo.sale_prc)
                    {
                        string temp = "取消折扣";
                        BizLog.AddLog(new pos_log
                        {
                            oper_type = Utils.ToStringEx((int)LogType.单品折扣, false),
                            item_id = uItemDemo.itemInfo.item_id,
                            sheet_no = sheetNo,
                            oper_txt = temp
                        });
                        SendMsgToVideo(LogType.单品折扣, string.Format("商品,货号({0}),取消折扣", uItemDemo.itemInfo.item_subno));
                    }
                }
                // ChangePrice applies the new price only on the zk_flag "1" path, after all checks
                // have passed.
                BizPrice.ChangePrice(uItemDemo, item_sale_prc, false);
            }
            else
                MessageBoxEx.Show(this, string.Format("[{0}]不允许折扣", uItemDemo.itemInfo.item_name));


            // The matching listUserItem entry, found by Order, gets the line's SpecType and an
            // empty SpecSheet.
            UserItem _item = listUserItem.FirstOrDefault(t => t.Order == uItemDemo.Order);
            if (_item != null)
            {
                _item.SpecType = uItemDemo.SpecType;
                _item.SpecSheet = "";
            }
            // An operator id left by authorization is stored as the entry's power_id and then
            // cleared, so the next operation does not inherit it.
            if (!string.IsNullOrWhiteSpace(AuthOper.AuthOperId))
            {
                if (_item != null)
                {
                    _item.power_id = AuthOper.AuthOperId;
                }
                AuthOper.AuthOperId = string.Empty;
            }
            // Totals are recalculated on every path that reaches here, including the not-allowed
            // message.
            StatisTotal(true);
        }
        #endregion

        #region 退货
        /// <summary>
        /// 退货
        /// </summary>
        void RetrunGs()
        {
            // Return mode cannot start while sellWay is LaunchName.
            if (sellWay == SellWay.LaunchName)
            {
                MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！");
            }
            else if (sellWay == SellWay.销售 || sellWay == SellWay.GiftSale)
            {
                // From sale or GiftSale the form switches to return mode only when isSale() is
                // false, and the sheet label turns red.
                if (isSale())
                {
                    MessageBoxEx.Show(this, "当前有商品在销售，不能变为商品退货");
                }
                else
                {
                    sellWay = SellWay.退货;
                    lblMianSheetno.Text = "退货单:";
                    lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                }
            }
            else
            {
                // In any other mode, including return mode itself, ResetSale(0) is called.
                ResetSale(0);
            }
        }

       
        #endregion

        #region 清除条码
        /// <summary>
        /// 清除扫描条码
        /// </summary>
        private void picSechDel_DoubleClick(object sender, EventArgs e)
        {
                // Sets the text directly, so no key handlers run and isBack is not touched.
                txtBarcode.Text = string.Empty;
        }
        #endregion

        #region 商品翻页
        /// <summary>
        /// 点击品种商品显示商品页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPageNext_Click(object sender, EventArgs e)
        {
            // Paging is handed to itemInfo.ShowNextPageLine with the sale detail panel.
            itemInfo.ShowNextPageLine(pnlSaleDetail);
        }
        #endregion
    }
}
