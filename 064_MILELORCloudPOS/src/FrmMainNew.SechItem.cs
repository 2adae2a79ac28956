/*
 * Turns keys typed or scanned into the sales form's barcode box into either a payment or an item
 * lookup. On Enter, txtBarcode_KeyDown tries, in order, an 18-character code for SaleCard.ZKM, an
 * empty box that starts payment, and 18- or 19-character payment codes sent to bntPay_Click. Any
 * other entry goes to SechItem. SechItem splits scale barcodes through bizScalageCode.ScaleJF
 * according to ScanRule, loads matches into pnlItemDetail and adds the chosen one through
 * itemInfo_ItemInfoChange, or falls back to no-code pricing or item creation. Both share isSearch,
 * isBack and scanBarcode, and with IsOpenPayTime on a failed search delays payment by PayTime
 * milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Media;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using MILELOR.Utility;
using MILELOR.Tools;

using MILELOR.Cloud.Service;

using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub.DrawControl;

using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.ControlEx;

using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Device;


using ZXing;
using System.Xml.Linq;
using System.Resources;


namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 销售窗口
    /// </summary>
    public partial class FrmMainNew : FrmBase
    {
        #region 条码输入
        /// <summary>
        /// 条码输入框按键处理
        /// </summary>
        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            // Handles every key in the barcode box. Only Enter does the main work; ProcessKey
            // marks input-method typing, and letters, digits and Backspace drive real-time query.
            // Any exception is logged and swallowed, so an error in a lookup or payment does not
            // leave the handler.
            try
            {
                // scanBarcode is cleared on every key, so a payment code stored by an earlier
                // Enter does not survive into the next keystroke.
                scanBarcode = string.Empty;
                bool isPayHq = false;
                // The numeric-pad plus key ends the handler at once and leaves the box untouched.
                if (e.KeyCode == Keys.Add)
                {
                    return;
                }

                if (e.KeyCode == Keys.Enter)
                {
                    // When isVerityCode returns true the text is rejected outright: the box is
                    // emptied and no search or payment is attempted.
                    if (isVerityCode(txtBarcode.Text))
                    {
                        MessageBoxEx.Show(this, "无效的条码、名称、拼音码", "", false);
                        txtBarcode.Text = "";
                        txtBarcode.Focus();
                        return;
                    }
                    Log.WriteDebug(this.GetType(), "扫描条码:" + txtBarcode.Text);

                    // 折扣码
                    string isPosZkm = BizSystem.GetValue(SysIds.IsPOSZKM, false);
                    // An 18-character entry is checked as a code for SaleCard.ZKM only when the
                    // IsPOSZKM setting is "1". Entries that fail the checks below carry on as a
                    // normal barcode.
                    if (isPosZkm == "1" && txtBarcode.Text.Trim().Length == 18)
                    {
                        // Characters 2 to 5 must equal this branch's number. Characters 6 to 11
                        // must match the date pattern: two digits, then a month 01-12, then a day
                        // 01-31. For example, "AB0001250315XXXXXX" gives branch "0001" and date
                        // "250315".
                        string zkmBranchNo = txtBarcode.Text.Trim().Substring(2, 4);
                        string zkmDate = txtBarcode.Text.Trim().Substring(6, 6);
                        string datePattern = "^\\d{2}(0[1-9]|1[0-2])(0[1-9]|[12]\\d|3[01])";
                        if (zkmBranchNo == SysPara.BranchNo && Regex.IsMatch(zkmDate, datePattern))
                        {
                            // A sale needs an open business session, so DealNow is shown first. If
                            // SysPara.DealNo is still empty afterwards, the key press is dropped.
                            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                            {
                                // 没有进行营业操作，先进行营业
                                ShowMoreFrm(ChildrenFrm.DealNow);
                                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                {
                                    return;
                                }
                            }
                            // SaleCard receives the current sheet number before ZKM runs. When ZKM
                            // returns false, the flow continues below as an ordinary entry.
                            SaleCard.sheetNo = sheetNo;
                            bool isZkm = SaleCard.ZKM(txtBarcode.Text.Trim(), ref txtBarcode);
                            if (isZkm)
                            {
                                txtBarcode.Text = "";
                                return;
                            }
                        }
                    }

                    string posJustVipCard = BizSystem.GetValue(SysIds.PosJustVipCard, false);
                    // isPayHq is passed as the second argument when reading IsScanPay. When
                    // IsUseBwPayLocal is on, the value comes from GetBranchValueNew with
                    // IsScanPay_Local instead.
                    if (BizSystem.GetValue(SysIds.IsPayHq, false) == "1")
                        isPayHq = true;
                    string isScanPay = "";
                    if (SysPara.Instance.setupOpSet.IsUseBwPayLocal)
                        isScanPay = BizSystem.GetBranchValueNew(SysIds.IsScanPay_Local);
                    else
                        isScanPay = BizSystem.GetValue(SysIds.IsScanPay, isPayHq);

                    // isChiness, set by ProcessKey keys, is cleared for each Enter so input-method
                    // state from the previous entry does not carry over.
                    isListen = false;
                    isChiness = false;

                    // 练习模式下一单一品
                    if (SysPara.IsExercisePay && BizSystem.GetExePOSValue(SysIds.ExePOSOneSheetItem) == "1")
                    {
                        // In exercise mode with one item per sheet, the entry goes straight to
                        // FrmSelectItemPrice and nothing else in this handler runs.
                        using (FrmSelectItemPrice frmSelectItemPrice = new FrmSelectItemPrice(sheetNo, txtBarcode.Text))
                        {
                            frmSelectItemPrice.ShowDialog();
                        }
                        txtBarcode.Text = string.Empty;
                        return;
                    }

                    // An empty box on Enter starts payment. Right after a Backspace under
                    // real-time query, isBack is set, so the first empty Enter goes to the search
                    // branch instead, which reports that there is no keyword.
                    if (txtBarcode.Text == "" && !isBack)
                    {
                        if (SysPara.Instance.setupOpSet.IsOpenPayTime)
                        {
                            // Payment is refused until PayTime milliseconds have passed since the
                            // last search found nothing. For example, with PayTime 3000 and a miss
                            // 1200 ms ago, spanMs is 1200 and the Enter is dropped. A PayTime that
                            // does not parse leaves payTime at 0, so no wait applies.
                            TimeSpan span = DateTime.Now - SysPara.LastNoSeachItemTime;
                            double spanMs = span.TotalMilliseconds;
                            double payTime = 0d;
                            double.TryParse(Utils.ToStringEx(SysPara.Instance.setupOpSet.PayTime, false), out payTime);
                            if (spanMs < payTime)
                                return;
                            // OnPayTime records when this payment attempt was let through.
                            SysPara.OnPayTime = DateTime.Now;
                        }
                        isListen = false;
                        bntPay_Click(sender, e);
                    }
                    else
                    {
                        bool isPayBarcode = false;
                        // A payment code here is exactly 18 characters starting with 1, 2 or 5. It
                        // is considered only when IsScanPay is "1" or pay way "500" is in use.
                        if ((isScanPay == "1" || BizCommon.GetPosPayWayIsUse("500")) && txtBarcode.Text.Length == 18)
                        {
                            isPayBarcode = txtBarcode.Text.StartsWith("1")
                                || txtBarcode.Text.StartsWith("2")
                                || txtBarcode.Text.StartsWith("5");
                        }

                        if (isPayBarcode)
                        {
                            // 18位电子秤条码与支付码冲突时先查商品
                            if ((BizLocalSystem.ElebarCodeType.Equals("94") || BizLocalSystem.ElebarCodeType.Equals("98"))
                                && (txtBarcode.Text.StartsWith(BizLocalSystem.ScalageStart) || txtBarcode.Text.StartsWith(BizLocalSystem.NumStart)))
                            {
                                System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                                watch.Reset();
                                watch.Start();
                                SechItemParam scaleParam = new SechItemParam()
                                {
                                    bi_Itemparam = new bi_itemparam() { sechkey = txtBarcode.Text.Trim() }
                                };
                                BizResult scaleResult = SechItem(scaleParam);
                                watch.Stop();
                                Log.WriteDebug("运行时间:" + watch.Elapsed.TotalMilliseconds.ToString());
                                // SechItem sets isSearch when it showed the choice list or added a
                                // single loaded item. In that case the code is consumed as an item
                                // and payment is skipped.
                                if (isSearch)
                                {
                                    txtBarcode.Text = string.Empty;
                                    return;
                                }
                                // Under real-time query, a search result with both flags true also
                                // ends the key press, with the box and scanBarcode emptied.
                                if (SysPara.Instance.setupOpSet.IsRealTimeQuery && scaleResult.B && scaleResult.bResult)
                                {
                                    txtBarcode.SetText(string.Empty);
                                    scanBarcode = string.Empty;
                                    return;
                                }
                            }

                            // Exercise mode blocks the payment path and shows a message.
                            if (SysPara.IsExercisePay)
                            {
                                MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                                return;
                            }

                            // When PosJustVipCard is "1" and a member is loaded whose is_spare is
                            // "1" and who has a name, quick scan payment is blocked and the shown
                            // message is given instead.
                            if (posJustVipCard == "1" && vipInfo != null && vipInfo.is_spare == "1" && !string.IsNullOrEmpty(vipInfo.vip_name))
                            {
                                MessageBoxEx.Show("前台刷卡仅支持储值卡付款", "", false);
                                return;
                            }

                            if (SysPara.Instance.setupOpSet.IsOpenPayTime)
                            {
                                TimeSpan span = DateTime.Now - SysPara.LastNoSeachItemTime;
                                double spanMs = span.TotalMilliseconds;
                                double payTime = 0d;
                                double.TryParse(Utils.ToStringEx(SysPara.Instance.setupOpSet.PayTime, false), out payTime);
                                if (spanMs < payTime)
                                    return;
                                SysPara.OnPayTime = DateTime.Now;
                            }

                            // The code is moved into scanBarcode before the box is cleared, so the
                            // value outlives the box when bntPay_Click is called.
                            scanBarcode = txtBarcode.Text;
                            txtBarcode.Text = string.Empty;
                            // When this scan equals the pending SysPara.PayCode, isPayCode is
                            // cleared and PayCodeCount goes down by one, so a pending code is
                            // counted off once.
                            if (isPayCode && scanBarcode == SysPara.PayCode)
                            {
                                isPayCode = false;
                                SysPara.PayCodeCount--;
                            }
                            Log.WriteDebug(this.GetType(), "Count::" + SysPara.PayCodeCount.ToString());
                            // Each quick scan payment is written to the POS log with oper_type 56
                            // and the sheet number before payment starts.
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = Utils.ToStringEx(56, false),
                                sheet_no = sheetNo,
                                oper_txt = string.Format("威支付快捷扫码支付，支付码:{0}", scanBarcode)
                            });
                            bntPay_Click(sender, e);
                        }
                        else if (isScanPay == "1" && txtBarcode.Text.Length == 19 && txtBarcode.Text.StartsWith("62"))
                        {
                            // The 19-character path, for codes starting with "62", applies only
                            // when IsScanPay is "1". Pay way "500" alone does not open it.
                            if (SysPara.IsExercisePay)
                            {
                                MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                                return;
                            }

                            // Unlike the 18-character path, this member check does not require
                            // vip_name to be filled.
                            if (posJustVipCard == "1" && vipInfo != null && vipInfo.is_spare == "1")
                            {
                                MessageBoxEx.Show("前台刷卡仅支持储值卡付款", "", false);
                                return;
                            }

                            // This is the same PayTime wait as above, measured from
                            // SysPara.LastNoSeachItemTime.
                            if (SysPara.Instance.setupOpSet.IsOpenPayTime)
                            {
                                TimeSpan span = DateTime.Now - SysPara.LastNoSeachItemTime;
                                double spanMs = span.TotalMilliseconds;
                                double payTime = 0d;
                                double.TryParse(Utils.ToStringEx(SysPara.Instance.setupOpSet.PayTime, false), out payTime);
                                if (spanMs < payTime)
                                    return;
                                SysPara.OnPayTime = DateTime.Now;
                            }

                            // As in the 18-character path, the code is held in scanBarcode and a
                            // matching pending PayCode is counted off before payment starts.
                            scanBarcode = txtBarcode.Text;
                            txtBarcode.Text = string.Empty;
                            if (isPayCode && scanBarcode == SysPara.PayCode)
                            {
                                isPayCode = false;
                                SysPara.PayCodeCount--;
                            }
                            Log.WriteDebug(this.GetType(), "Count::" + SysPara.PayCodeCount.ToString());
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = Utils.ToStringEx(56, false),
                                sheet_no = sheetNo,
                                oper_txt = string.Format("威支付快捷扫码支付，支付码:{0}", scanBarcode)
                            });
                            bntPay_Click(sender, e);
                        }
                        else
                        {
                            // The trimmed key is searched. Without real-time query the box is
                            // cleared at once; under real-time query the text stays so the user
                            // can keep typing.
                            string sechkey = txtBarcode.Text.Trim();
                            if (!SysPara.Instance.setupOpSet.IsRealTimeQuery)
                            {
                                txtBarcode.Text = string.Empty;
                            }
                            // Here PayCode only has to appear inside the key, not equal it, before
                            // the counter goes down.
                            if (isPayCode && sechkey.Contains(SysPara.PayCode))
                            {
                                isPayCode = false;
                                SysPara.PayCodeCount--;
                                Log.WriteDebug(this.GetType(), "Count:" + SysPara.PayCodeCount.ToString());
                            }

                            // The stopwatch times the search for the debug log. The early returns
                            // below skip that log line.
                            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                            watch.Reset();
                            watch.Start();
                            string canSellNoCodeItem = BizSystem.GetValue(SysIds.CanSellNoCodeItem, false);
                            // With CanSellNoCodeItem "1", the key "000000" sells an item with no
                            // barcode. The price comes from FrmItemEdit, which must close with
                            // DialogResult.Yes; any other result drops the entry.
                            if (canSellNoCodeItem == "1" && sechkey == "000000")
                            {
                                // 无码商品，先输入价格
                                decimal price = 0;
                                using (FrmItemEdit frmItemEdit = new FrmItemEdit(OperType.Edit, null, ""))
                                {
                                    frmItemEdit.TopMost = true;
                                    frmItemEdit.StartPosition = FormStartPosition.Manual;
                                    frmItemEdit.StartPosition = FormStartPosition.CenterScreen;
                                    if (frmItemEdit.ShowDialog() != DialogResult.Yes)
                                        return;
                                    price = frmItemEdit.Result;
                                }
                                // The search runs on the fixed key "000000" with the entered
                                // price, isSale false and isZoreCode true. SechItem passes the
                                // price and isZoreCode on to LoadItem.
                                SechItemParam noCodeParam = new SechItemParam()
                                {
                                    bi_Itemparam = new bi_itemparam() { sechkey = "000000" },
                                    price = price,
                                    isSale = false,
                                    isZoreCode = true,
                                };
                                BizResult noCodeResult = SechItem(noCodeParam);
                                // Under real-time query, a result with both flags true clears the
                                // box and scanBarcode and ends the key press.
                                if (SysPara.Instance.setupOpSet.IsRealTimeQuery && noCodeResult.B && noCodeResult.bResult)
                                {
                                    txtBarcode.SetText(string.Empty);
                                    scanBarcode = string.Empty;
                                    return;
                                }
                            }
                            else
                            {
                                // Any other key is searched as typed.
                                SechItemParam sechParam = new SechItemParam()
                                {
                                    bi_Itemparam = new bi_itemparam() { sechkey = sechkey }
                                };
                                BizResult sechResult = SechItem(sechParam);
                                if (SysPara.Instance.setupOpSet.IsRealTimeQuery && sechResult.B && sechResult.bResult)
                                {
                                    txtBarcode.SetText(string.Empty);
                                    scanBarcode = string.Empty;
                                    return;
                                }
                            }
                            watch.Stop();
                            Log.WriteDebug("运行时间:" + watch.Elapsed.TotalMilliseconds.ToString());
                        }
                    }
                    // isBack is cleared only when the Enter branch reaches this point. The returns
                    // above leave it set.
                    isBack = false;
                }
                else if (e.KeyCode == Keys.ProcessKey)
                {
                    // Keys.ProcessKey arrives while an input method editor is composing text, so
                    // isChiness marks that the entry is being typed through one.
                    isChiness = true;
                }
                else if ((e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z)
                    || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
                    || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)
                    || e.KeyCode == Keys.Back)
                {
                    // 实时查询
                    if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
                    {
                        // Backspace is remembered in isBack so that an Enter on an emptied box
                        // searches rather than pays.
                        if (e.KeyCode == Keys.Back)
                        {
                            isBack = true;
                        }
                        // KeyDown runs before the key changes the text, so Length is the length
                        // before this key. A Backspace on one character or fewer would leave
                        // nothing to search.
                        if (e.KeyCode == Keys.Back && txtBarcode.Text.Length <= 1)
                        {
                            return;
                        }
                        // No search is posted for the first character typed (length 0 before the
                        // key) or once 15 characters are already present. For example, typing the
                        // second character of "ab" sees Length 1 and posts a search.
                        if (txtBarcode.Text.Length <= 0 || txtBarcode.Text.Length >= 15)
                        {
                            return;
                        }
                        // SendKeys raises an Enter keystroke, which comes back into this handler
                        // and runs the Enter branch on the text that includes the key just
                        // pressed.
                        SendKeys.Send("{Enter}");
                    }
                }
            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(FrmMain), er);
            }
        }
        #endregion

        #region 查询商品
        /// <summary>
        /// 添加实际商品到pnlItemDetail.cs
        /// </summary>
        private BizResult SechItem(SechItemParam param)
        {
            // Searches items for the key, adds a match to the sale and reports the outcome. B and
            // bResult both true mean the key was handled: an item was added or the choice list was
            // cancelled. Both false mean nothing was added, and errMsg may say why.
            // txtBarcode_KeyDown reads these flags together with isSearch. The method calls itself
            // for the no-code item and again after a new item is created.
            BizResult br = new BizResult();
            br.bResult = false;
            br.B = false;
            try
            {
                // isSearch starts false for every search. It becomes true only when the choice
                // list is shown or exactly one control is loaded.
                isSearch = false;

                // isEighteen, isScalage, saleQty, saleAmtQty and codeType keep these defaults
                // unless ScaleJF parses the key as a scale barcode.
                bool isEighteen = false;
                QueryType realType = queryType;
                // indexPage is reset so each new search loads from the first page.
                indexPage = 1;
                bool isScalage = false;
                decimal? saleAmtQty = 0;
                decimal? saleQty = 0;

                string realAmtBarcode = string.Empty;
                string tempsechkey = string.Empty;

                // An empty key is reported on lblMsg and returns with both flags false.
                if (string.IsNullOrEmpty(param.bi_Itemparam.sechkey))
                {
                    lblMsg.Text = "没有输入搜索关键字";
                    br.errMsg = "没有输入搜索关键字";

                    return br;
                }

                // As in the key handler, a search needs an open business session. If DealNow does
                // not open one, errMsg is set to "未当班".
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    // 没有进行营业操作，先进行营业
                    ShowMoreFrm(ChildrenFrm.DealNow);
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        br.errMsg = "未当班";
                        return br;
                    }
                }

                string codeType = "amt";
                int scanSource = 0;
                // realSechkey keeps the key as typed, because a scale parse below overwrites
                // param.bi_Itemparam.sechkey. The caller's param object sees that change too.
                string realSechkey = param.bi_Itemparam.sechkey;

                bool isJF = false;
                bool IsScanAmt = false;

                List<bi_item> items = new List<bi_item>();

                #region 读码模式
                string barCodeType = string.Empty;
                // ScanRule 0 parses the key as a scale barcode first and searches once with the
                // parsed values. ScanRule 1 searches the raw key first and parses only when
                // nothing is found. Any other value runs no search, leaving items empty and the
                // outcome to whatever pnlItemDetail already holds.
                if (SysPara.Instance.setupOpSet.ScanRule == 0)// 读码模式
                {
                    // Only a successful parse with scanSource 1 is used. Its tempsechkey replaces
                    // sechkey, and its quantity, amount and code-type fields replace the defaults.
                    BizResultPlus<ScalageJFModel> biScale = bizScalageCode.ScaleJF(param.bi_Itemparam);
                    if (biScale.bResult && biScale.Single.scanSource == 1)
                    {
                        saleQty = biScale.Single.saleQty;
                        isEighteen = biScale.Single.isEighteen;
                        isScalage = biScale.Single.isScalage;
                        realType = biScale.Single.realType;
                        saleAmtQty = biScale.Single.saleAmtQty;
                        codeType = biScale.Single.codeType;
                        scanSource = biScale.Single.scanSource;
                        param.bi_Itemparam.sechkey = biScale.Single.tempsechkey;
                        barCodeType = biScale.Single.barCodeType;

                        isJF = biScale.Single.IsJF;
                        IsScanAmt = biScale.Single.IsScanAmt;
                    }

                    // When the PYM panel is visible it forces a PYM query, except for a parsed
                    // scale barcode.
                    if (pnlPYM.Visible && scanSource != 1)
                        realType = QueryType.PYM;

                    // The search parameters are kept in the itemParam field rather than a local,
                    // so they remain available after this method returns.
                    itemParam = new bi_itemparam()
                    {
                        pageIndex = indexPage,
                        isScalage = isScalage,
                        sechkey = param.bi_Itemparam.sechkey,
                        queryType = realType,
                        scan_source = scanSource,
                        isJF = isJF,
                        IsScanAmt = IsScanAmt,
                        PYMitemCls = param.bi_Itemparam.PYMitemCls,
                        IsPYMSeach = param.bi_Itemparam.IsPYMSeach,
                    };
                    // LoadItem returns the matches. The branches below decide on
                    // pnlItemDetail.Controls after the load, and on items for the choice list.
                    items = pnlItemDetail.LoadItem(itemParam, SW, param.price, saleAmtQty, codeType,
                        param.isSale, true, pnlPYM.Visible, isPYMAllNum, isEighteen, saleQty, param.isZoreCode);
                }
                #endregion
                #region 严格模式
                else if (SysPara.Instance.setupOpSet.ScanRule == 1)// 严格模式
                {

                    if (pnlPYM.Visible && scanSource != 1)
                        realType = QueryType.PYM;

                    itemParam = new bi_itemparam()
                    {
                        pageIndex = indexPage,
                        sechkey = param.bi_Itemparam.sechkey,
                        queryType = realType,
                        scan_source = scanSource,
                        PYMitemCls = param.bi_Itemparam.PYMitemCls,
                        IsPYMSeach = param.bi_Itemparam.IsPYMSeach,
                    };
                    items = pnlItemDetail.LoadItem(itemParam, SW, param.price, saleAmtQty, codeType,
                        param.isSale, true, pnlPYM.Visible, isPYMAllNum, isEighteen, saleQty, param.isZoreCode);

                    // In strict mode the key is parsed only after the raw key finds nothing. A
                    // parse that fails with scanSource 1 shows ScaleJF's message and stops with
                    // both flags false.
                    if (items == null || items.Count == 0)
                    {
                        // 严格模式下，这里是第二次查询，先取出计算数据，再次搜索
                        BizResultPlus<ScalageJFModel> biScale = bizScalageCode.ScaleJF(param.bi_Itemparam);
                        if (!biScale.bResult && biScale.Single.scanSource == 1)
                        {
                            MessageBoxEx.Show(this, biScale.errMsg);
                            br.errMsg = biScale.errMsg;
                            return br;
                        }
                        if (biScale.bResult && biScale.Single.scanSource == 1)
                        {
                            saleQty = biScale.Single.saleQty;
                            isEighteen = biScale.Single.isEighteen;
                            isScalage = biScale.Single.isScalage;
                            realType = biScale.Single.realType;
                            saleAmtQty = biScale.Single.saleAmtQty;
                            codeType = biScale.Single.codeType;
                            scanSource = biScale.Single.scanSource;
                            param.bi_Itemparam.sechkey = biScale.Single.tempsechkey;
                            barCodeType = biScale.Single.barCodeType;

                            isJF = biScale.Single.IsJF;
                            IsScanAmt = biScale.Single.IsScanAmt;
                        }

                        if (pnlPYM.Visible && scanSource != 1)
                            realType = QueryType.PYM;

                        // The second search uses the parsed key, queryType, scanSource, IsJF and
                        // IsScanAmt.
                        itemParam = new bi_itemparam()
                        {
                            pageIndex = indexPage,
                            sechkey = param.bi_Itemparam.sechkey,
                            queryType = realType,
                            scan_source = scanSource,

                            isJF = isJF,
                            IsScanAmt = IsScanAmt,
                            PYMitemCls = param.bi_Itemparam.PYMitemCls,
                            IsPYMSeach = param.bi_Itemparam.IsPYMSeach
                        };
                        items = pnlItemDetail.LoadItem(itemParam, SW, param.price, saleAmtQty, codeType,
                              param.isSale, true, pnlPYM.Visible, isPYMAllNum, isEighteen, saleQty, param.isZoreCode);
                    }
                }
                #endregion

                // With IsSechItemMoreShowWin on, several matches and the PYM panel hidden, the
                // user picks one in FrmSaleSelItem. Cancelling still returns both flags true, so
                // the caller treats the key as handled and no not-found message appears.
                if (SysPara.Instance.setupOpSet.IsSechItemMoreShowWin && items != null && items.Count > 1 && !pnlPYM.Visible)
                {
                    isSearch = true;

                    int id = 0;
                    using (FrmSaleSelItem selItem = new FrmSaleSelItem(items))
                    {
                        selItem.StartPosition = FormStartPosition.CenterScreen;
                        if (selItem.ShowDialog() == DialogResult.OK)
                        {
                            id = selItem.iSelItemId;
                        }
                        else
                        {
                            br.B = true;
                            br.bResult = true;
                            return br;
                        }
                    }

                    // The selected index addresses a loaded control when there are enough of them.
                    // Otherwise a UserItemNew is built from items[id] so the item can still be
                    // added; for example, with 3 items, 2 controls and id 2, the item comes from
                    // items[2].
                    if (pnlItemDetail.Controls.Count > id)
                        this.itemInfo_ItemInfoChange(pnlItemDetail.Controls[id], null, !isScalage, param.bi_Itemparam.sechkey, realSechkey, scanSource, barCodeType, IsScanAmt);
                    else
                    {
                        bi_item itemInfo = items[id];
                        UserItemNew item = new UserItemNew(UserItemNew.Style.Normal, itemInfo, null);
                        this.itemInfo_ItemInfoChange(item, null, !isScalage, param.bi_Itemparam.sechkey, realSechkey, scanSource, barCodeType, IsScanAmt);
                    }
                    br.B = true;
                    br.bResult = true;
                }
                else if (pnlItemDetail.Controls.Count == 1)
                {
                    isSearch = true;
                    // A single loaded control is added directly. It gets the same arguments as the
                    // list choice: !isScalage, the parsed and typed keys, scanSource, barCodeType
                    // and IsScanAmt.
                    this.itemInfo_ItemInfoChange(pnlItemDetail.Controls[0], null, !isScalage, param.bi_Itemparam.sechkey, realSechkey, scanSource, barCodeType, IsScanAmt);

                    br.B = true;
                    br.bResult = true;
                }
                else if (pnlItemDetail.Controls.Count == 0 && param.bi_Itemparam.sechkey != "000000")
                {
                    // The miss time stamped here is what the PayTime wait in txtBarcode_KeyDown
                    // measures from. Because "000000" is excluded, the no-code searches below
                    // never land in this branch again.
                    SysPara.LastNoSeachItemTime = DateTime.Now;//没有搜索到商品，更新上次显示时间

                    isSearch = false;
                    // Under real-time query a miss is expected while typing, so it returns
                    // silently. 18-digit and PYM misses also return without a message, while scale
                    // misses show "没有此商品".
                    if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
                    {
                        return br;
                    }

                    if (isEighteen)
                    {
                        return br;
                    }

                    if (isScalage)
                    {
                        MessageBoxEx.Show(this, "没有此商品", true);
                        br.errMsg = "没有此商品";
                        return br;
                    }

                    if (pnlPYM.Visible)
                    {
                        return br;
                    }
                    // From here a short numeric key can sell the no-code item at that price.
                    string CanSellNoCodeItem = BizSystem.GetValue(SysIds.CanSellNoCodeItem);
                    string _sechkey = param.bi_Itemparam.sechkey;
                    bool haveZore = true;
                    // A key starting with "0" and having no decimal point is not taken as a price,
                    // so "05" is rejected while "0.5" and "12" pass. The key cannot be empty here,
                    // having been checked at the top of the method.
                    if (_sechkey.Substring(0, 1) == "0"
                            && _sechkey.IndexOf('.') == -1)
                    {
                        haveZore = false;
                    }
                    decimal dZore = Utils.ToDecimal(_sechkey);

                    decimal maxPrice = Utils.ToDecimal(BizSystem.GetValue(SysIds.CanSellNoCodeItemNum));
                    // The key must be at most 5 characters long and parse above zero. When
                    // CanSellNoCodeItemNum gives a positive maxPrice, the price must not exceed
                    // it. With maxPrice 50, "12.5" sells the no-code item at 12.5, while "80"
                    // fails the cap and the method returns both flags false with no message.
                    if (CanSellNoCodeItem == "1" && haveZore && param.bi_Itemparam.sechkey.Length <= 5 && dZore > 0)
                    {
                        if (maxPrice > 0)
                        {
                            if (dZore <= maxPrice)
                            {
                                param.price = dZore;
                                SechItemParam paramsechkey = new SechItemParam()
                                {
                                    bi_Itemparam = new bi_itemparam() { sechkey = "000000" },
                                    price = param.price,
                                    isSale = false,
                                    isZoreCode = true,
                                };

                                // The nested search uses the fixed key "000000", so it takes the
                                // no-code path rather than this one. Its result is then
                                // overwritten as handled, and errMsg is set to the no-code label.
                                br = SechItem(paramsechkey);
                                txtBarcode.SetText("");
                                br.errMsg = "0-100无码商品";
                                br.B = true;
                                br.bResult = true;
                                return br;
                            }
                        }
                        else
                        {
                            // With no positive cap, any price from the key is accepted, for
                            // example "99999".
                            param.price = dZore;
                            SechItemParam paramsechkey = new SechItemParam()
                            {
                                bi_Itemparam = new bi_itemparam() { sechkey = "000000" },
                                price = param.price,
                                isSale = false,
                                isZoreCode = true,
                            };

                            br = SechItem(paramsechkey);
                            txtBarcode.SetText("");
                            br.errMsg = "0-100无码商品";
                            br.B = true;
                            br.bResult = true;
                            return br;

                        }
                    }
                    else
                    {
                        // isListen is cleared and the miss time stamped before the user is offered
                        // item creation.
                        isListen = false;
                        //没有搜索到商品，更新上次显示时间
                        SysPara.LastNoSeachItemTime = DateTime.Now;
                        //是否允许新建商品  1-允许
                        string CanSellCreateItem = BizSystem.GetValue(SysIds.CanSellCreateItem);
                        // Creation is offered only when CanSellCreateItem is "1" and SysPara.Trade
                        // is one of POS_BS, POS_YSLF, POS_DZSW, POS_DZSW_KFSJ or POS_GHS. The
                        // negated list of inequalities amounts to that membership test.
                        if (CanSellCreateItem == "1"
                            && !(SysPara.Trade != PosTrade.POS_BS
                                && SysPara.Trade != PosTrade.POS_YSLF
                                && SysPara.Trade != PosTrade.POS_DZSW
                                && SysPara.Trade != PosTrade.POS_DZSW_KFSJ
                                && SysPara.Trade != PosTrade.POS_GHS))
                        {
                            DialogResult dr = MessageBoxEx.Show(this, "没有此商品是否新建？"
                                , System.Windows.Forms.MessageBoxButtons.YesNo
                                , System.Windows.Forms.MessageBoxIcon.Hand
                                , System.Windows.Forms.MessageBoxDefaultButton.Button1, true);

                            if (dr == DialogResult.Yes)
                            {
                                // Creating an item needs the "BJ" authorization. A refusal returns
                                // with errMsg set and both flags false.
                                bool b = AuthOper.Authorized("BJ", "", "");
                                if (!b)
                                {
                                    br.errMsg = "没有新建商品权限";
                                    return br;
                                }

                                // FrmNewItemInfo is offered only when SysPara.Net is true.
                                // Otherwise a message is shown and both flags stay false.
                                if (SysPara.Net)
                                {
                                    //SHOW新商品信
                                    using (FrmNewItemInfo frmNewItemInfo = new FrmNewItemInfo(param.bi_Itemparam.sechkey))
                                    {
                                        Point pp = this.PointToScreen(btnMore.Location);
                                        pp.X += 434;
                                        pp.Y -= frmNewItemInfo.Height / 2;
                                        frmNewItemInfo.Location = pp;
                                        frmNewItemInfo.TopMost = true;
                                        frmNewItemInfo.StartPosition = FormStartPosition.CenterScreen;
                                        // After a confirmed creation, the class lists are reloaded
                                        // and the same bi_Itemparam is searched again, and that
                                        // search's result is returned. Any other outcome only
                                        // reloads the item classes.
                                        if (frmNewItemInfo.ShowDialog() == DialogResult.OK)
                                        {
                                            userItemCls1.BindMainClsInfo();
                                            LoadItemCls();
                                            br = SechItem(new SechItemParam() { bi_Itemparam = param.bi_Itemparam });
                                        }
                                        else
                                        {
                                            LoadItemCls();
                                        }
                                    }
                                }
                                else
                                {
                                    MessageBoxEx.Show(this, "断网模式下无法新建商品", "", false);
                                }
                            }
                            else
                            {
                                LoadItemCls();
                            }
                        }
                        else
                        {
                            // When creation is not allowed for this setting or trade, the miss is
                            // reported and errMsg is set to "没有此商品".
                            MessageBoxEx.Show(this, "没有此商品", true);
                            br.errMsg = "没有此商品";
                        }

                    }


                }

            }
            catch (Exception er)
            {
                // Exceptions are logged and their message returned in errMsg. Both flags stay
                // false unless they were already set before the failure.
                Log.WriteLog(typeof(FrmMainNew), er);
                br.errMsg = er.Message;
            }
            return br;
        }
        #endregion

    }
}
