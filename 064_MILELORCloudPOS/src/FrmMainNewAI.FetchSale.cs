/*
 * Restores a parked sale into the current sale card, and also runs the main form's clock and
 * order-polling timers, third-party member entry, printing of pending orders, zero-code item entry
 * and the pinyin keyboard search box. frm_SetFetchSale takes the parked lines and sets the sheet
 * number and the member. It adds each line at once or after one server stock query, and deletes
 * the parked sale once every line is placed. Form fields such as sheetNo, vipInfo, isIntegral,
 * scanBarcode and SaleCard are shared across these handlers. frm_SetFetchSale wraps its control
 * updates in Invoke. On Enter, the pinyin box handler sends payment-code shaped input to the pay
 * button handler and everything else to SechItem.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.DrawControl;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.Service;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNewAI : FrmBase
    {
        /// <summary>
        /// Loads a parked sale: sets the salesperson, sheet number, member and remark, then adds
        /// each line to SaleCard. Lines that need a stock check are held back until one server
        /// stock query answers. Only the line added when the counter reaches the total gets
        /// toSaleCompleted true. The parked sale is deleted (Del when isLocal, otherwise DelSale)
        /// once every line is placed, or when the shortage dialog returns OK. Ends with per-line
        /// and summary logs and an optional customer display message; any exception is logged and
        /// shown as a generic fetch error.
        /// </summary>
        private void frm_SetFetchSale(List<bi_item> listItem, string FetchSaleno, vip_infoResult vipObj, string sale_man, string org_sheet, bool isLocal, VipInfoDalneNia vipInfoDalneNia, string pos_memo)
        {

            try
            {
                saleManId = sale_man;
                decimal itemQty = 0;
                // Stock checking is on only when this setting is "1"; it is one of the conditions
                // tested for each line below.
                string setItemStock = BizSystem.GetValue(SysIds.IsCheckStock);
                BizSale bizsale = new BizSale();
                if (!string.IsNullOrWhiteSpace(sale_man))
                    uSaleCardHead1.SaleMan = BizSysOper.GetSaleManName(sale_man);

                // The parked sheet number is used only when it has exactly 17 characters, because
                // it is cut into pieces of 4, 2, 6 and 5 characters below; otherwise the current
                // sheetNo and head stay as they are.
                if (!string.IsNullOrWhiteSpace(org_sheet) && org_sheet.Length == 17)
                {
                    // With IsLockOrg_sheet "0" the larger of the two numbers wins. They are
                    // compared as decimals, so a non-numeric value throws and ends in the catch.
                    // Any other setting always takes the parked number.
                    if (BizSystem.GetValue(SysIds.IsLockOrg_sheet) == "0")
                    {
                        decimal newSheet = Convert.ToDecimal(sheetNo);
                        decimal orgSheet = Convert.ToDecimal(org_sheet);

                        if (newSheet >= orgSheet)
                        {
                            // The current number is not smaller, so it is kept and org_sheet is
                            // overwritten with it; the pieces below are then cut from the current
                            // number.
                            SaleCard.sheetNo = org_sheet = sheetNo;
                        }
                        else
                        {
                            SaleCard.sheetNo = sheetNo = org_sheet;
                        }
                    }
                    else
                    {
                        SaleCard.sheetNo = sheetNo = org_sheet;
                    }
                    var one = org_sheet.Substring(0, 4);
                    var two = org_sheet.Substring(4, 2);
                    var three = org_sheet.Substring(6, 6);
                    var lstThree = org_sheet.Substring(12, 5);

                    // Example: 11112233333344444 becomes 111122-333333-44444, the dashed form
                    // shown on the sale head.
                    sLongSheetNo = string.Format("{0}{1}-{2}-{3}", one, two, three, lstThree);

                    // Unless POSSheetEndSubRule is "1", the plain number is checked against saved
                    // sales, and the five-digit tail is raised until a number is free.
                    if (SysPara.POSSheetEndSubRule != "1")
                    {
                        sheetNo = sLongSheetNo.Replace("-", string.Empty);
                        if (bizSale.Exists(sheetNo))
                        {
                            // Example: if tail 00007 is taken, 00008 is tried, then 00009, and so
                            // on. PadLeft never shortens, so past 99999 the tail grows to six
                            // digits. The loop ends only when Exists returns false.
                            int lastNo = Utils.ToIntEx(lstThree);
                            while (true)
                            {
                                ++lastNo;
                                lstThree = Utils.ToStringEx(lastNo).PadLeft(5, '0');
                                string tempsheetNo = string.Format("{0}{1}{2}{3}", one, two, three, lstThree);

                                if (!bizSale.Exists(tempsheetNo))
                                {
                                    sheetNo = tempsheetNo;
                                    sLongSheetNo = string.Format("{0}{1}-{2}-{3}", one, two, three, lstThree);
                                    break;
                                }
                            }
                        }
                    }
                    // Outside the tail branch, so the head gets the dashed number whether or not
                    // the tail was raised.
                    uSaleCardHead1.SheetNo = sLongSheetNo;
                }

                // vipObj must not be null: these property reads would throw, and the catch would
                // end the fetch before any line is added.
                vipInfo = vipObj;
                vipType = vipObj.viptype_no;
                // isIntegral is true only for is_integral "1" and is passed to every
                // AddFetchSaleItem call below.
                isIntegral = vipObj.is_integral == "1" ? true : false;
                vipinfo_DalneNia = vipInfoDalneNia;

                SaleCard.vipInfo = vipObj;
                SaleCard.vipType = vipObj.viptype_no;
                strReMark = pos_memo;  //单头备注
                // Invoke runs the delegate on the UI thread and returns only after it finishes, so
                // the head and customer display are updated before the lines are added.
                Invoke(new ThreadStart(() =>
                {
                    uSaleCardHead1.VipName = vipObj.vip_name;
                    uSaleCardHead1.txtVipNo = vipObj.vip_no;
                    uSaleCardHead1.vipIntegral = vipObj.vip_integral;
                    uSaleCardHead1.vipMoeny = vipObj.spare_amt;

                    ShowDisplay.ShowDisVipInfo(vipObj);
                }));

                List<pos_bi_item> chkStock = new List<pos_bi_item>();
                // fetchToSaleCount is 1-based. A line is the last one when the counter equals
                // fetchGoodsCount, which counts every parked line, including those held for the
                // stock check.
                int fetchGoodsCount = listItem.Count, fetchToSaleCount = 1;
                bool toSaleCompleted = false;
                foreach (pos_bi_item obj in listItem)
                {
                    // A line is held for the stock check only when it has a non-zero item id,
                    // stock checking is on, stock_flag is "1", the POS is online, itemcs_flag is
                    // not "1" and cs_flag is not "05". Every other line is added at once.
                    if (Utils.ToStringEx(obj.item_id) != "0" && setItemStock == "1" && obj.stock_flag == "1" && SysPara.Net && obj.itemcs_flag != "1" && obj.cs_flag != "05")
                    {
                        chkStock.Add(obj);
                        continue;
                    }

                    // Invoke is synchronous, so the counter has already advanced when the check
                    // below reads it. Example with 3 lines and none held: after the third add the
                    // counter is 4, which equals 3 + 1.
                    Invoke(new ThreadStart(delegate
                    {
                        toSaleCompleted = fetchToSaleCount == fetchGoodsCount;
                        SaleCard.AddFetchSaleItem(obj, isIntegral, toSaleCompleted);
                        fetchToSaleCount++;
                    }));

                    // The parked sale is deleted once every line has been added straight away
                    // (no line waits for a stock check). Local parked sales use Del and server
                    // parked sales use DelSale.
                    if (fetchToSaleCount == fetchGoodsCount + 1)
                    {
                        if (isLocal)
                            bizsale.Del(FetchSaleno);
                        else
                            bizsale.DelSale(FetchSaleno);
                    }
                }
                // All held lines are checked against one server stock query.
                if (chkStock.Count > 0)
                {
                    //有需要验证库存商品
                    StringBuilder sIds = new StringBuilder();
                    foreach (var item in chkStock)
                    {
                        // Unless cs_flag is "04", a non-zero id from GetAutoSplitInfo replaces the
                        // item id. Stock is queried under that id, and the same mapping is
                        // repeated when the results are read so the keys match.
                        var id = item.item_id;
                        if (item.cs_flag != "04")
                        {
                            int fzitemid = bizItemInfo.GetAutoSplitInfo(item.item_id);
                            id = fzitemid != 0 ? fzitemid : item.item_id;
                        }

                        sIds.Append(id);
                        sIds.Append(",");

                    }
                    // Drops the trailing comma, so ids 12 and 15 are sent as "12,15".
                    if (sIds.Length > 1)
                    {
                        sIds.Remove(sIds.Length - 1, 1);
                    }

                    BizStock bizStock = new BizStock();
                    Result result = bizStock.GetSerStockNums(Utils.ToStringEx(sIds));

                    if (result.bResult)
                    {
                        List<pos_bi_item> listNO = new List<pos_bi_item>();
                        // The reply maps item id to available quantity. The map is reduced as
                        // lines are accepted, so lines with the same id draw on one balance.
                        Dictionary<int?, decimal> dicStock = JsonHelp.ToObject<Dictionary<int?, decimal>>(Utils.ToStringEx(result.oResult));
                        foreach (var itemInfo in chkStock)
                        {
                            var itemId = itemInfo.item_id;
                            if (itemInfo.cs_flag != "04")
                            {
                                int fzitemid = bizItemInfo.GetAutoSplitInfo(itemInfo.item_id);
                                itemId = fzitemid != 0 ? fzitemid : itemInfo.item_id;
                            }
                            // A missing id or an empty map reads as 0 stock, so such a line goes
                            // to the shortage list unless its quantity is 0 or less.
                            decimal paySuccessStock = GetdicStock(dicStock, itemId);

                            itemQty = itemInfo.item_qty;

                            // Lines with unit_type "B" are compared in base units: 2 at a
                            // unit_factor of 12 need 24 in stock.
                            if (itemInfo.unit_type == "B")
                            {
                                itemQty = itemInfo.item_qty * itemInfo.unit_factor;
                            }
                            // Example: stock 10 and two lines of 6 with the same id. The first is
                            // added and leaves 4; the second fails 4 >= 6 and is listed as short
                            // with stock_qty 4.
                            if (paySuccessStock >= itemQty)
                            {
                                Invoke(new ThreadStart(delegate
                                {
                                    toSaleCompleted = fetchToSaleCount == fetchGoodsCount;
                                    SaleCard.AddFetchSaleItem(itemInfo, isIntegral, toSaleCompleted);
                                    // The reduction happens in the same Invoke as the add, so the
                                    // next line's lookup already sees the lower balance.
                                    dicStock[itemId] = dicStock[itemId] - itemQty;
                                    fetchToSaleCount++;
                                }));

                            }
                            else
                            {
                                // stock_qty carries the available quantity into the shortage
                                // dialog.
                                itemInfo.stock_qty = paySuccessStock;
                                listNO.Add(itemInfo);
                            }

                        }

                        // Short lines are shown in FrmFetchNoStock, and lines it hands back
                        // through AddItemMain go to AddItemBuy. The parked sale is deleted only on
                        // OK, so cancelling leaves it stored.
                        if (listNO.Count > 0)
                        {
                            Invoke(new ThreadStart(delegate
                            {
                                FrmFetchNoStock frmNoStock = new FrmFetchNoStock(listNO);
                                frmNoStock.AddItemMain += pItem => AddItemBuy(pItem, true, true);
                                DialogResult dialogResult = frmNoStock.ShowDialog();
                                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                                {
                                    if (isLocal)
                                    {
                                        bizsale.Del(FetchSaleno);
                                    }
                                    else
                                    {
                                        bizsale.DelSale(FetchSaleno);
                                    }

                                }
                            }));
                        }
                        else
                        {
                            // No shortage means every held line was added, so the parked sale is
                            // removed here.
                            if (isLocal)
                                bizsale.Del(FetchSaleno);
                            else
                                bizsale.DelSale(FetchSaleno);
                        }
                    }
                    else
                    {
                        // When the stock query fails, none of the held lines is added and the
                        // parked sale is not deleted.
                        MessageBoxEx.Show(this, result.errMsg);
                    }
                }

                // Writes one log entry per parked line with its quantity, then a summary entry
                // with item_id -1 and the line count.
                if (listItem?.Count > 0)
                {
                    foreach (var item in listItem)
                    {
                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = Utils.ToStringEx((int)RequestTypeEx.FetchSale),
                            sheet_no = FetchSaleno,
                            item_id = item.item_id,
                            oper_txt = $"交易{item.item_qty}个"
                        });
                    }
                }
                BizLog.AddLog(new pos_log()
                {
                    oper_type = Utils.ToStringEx((int)RequestTypeEx.FetchSale),
                    sheet_no = FetchSaleno,
                    item_id = -1,
                    oper_txt = $"取单,共{listItem?.Count}行商品"
                });
                // When video is enabled, the fetch and its number go to the customer display,
                // centred by PaddingCenter in a width of 40.
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {

                    DJVideo dj = new DJVideo();
                    string msg = "取单,单号:" + FetchSaleno;
                    msg = dj.PaddingCenter(msg, 40);
                    List<string> listMsg = new List<string>();
                    listMsg.Add(msg);
                    dj.SendVideoMsg(Utils.ToStringEx((int)WebMessageEx.CustomerDisplay), listMsg);
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainNewAI), ex);
                MessageBoxEx.Show("取单错误！");
            }

        }
        /// <summary>
        /// Returns the quantity for item_id, or 0 when the map is null or empty. An absent key
        /// makes the indexer throw, and the empty catch turns that into 0 too.
        /// </summary>
        private decimal GetdicStock(Dictionary<int?, decimal> dicStock, int item_id)
        {
            decimal result = 0;
            try
            {
                if (dicStock != null && dicStock.Count > 0)
                {
                    result = dicStock[item_id];
                }

            }
            catch { }
            return result;
        }
        /// <summary>
        /// Adds a line chosen in the shortage dialog with the sale's current isIntegral;
        /// frm_SetFetchSale passes true as the completion flag.
        /// </summary>
        private void AddItemBuy(pos_bi_item pItem, bool isFetchStock, bool isComplete)
        {
            SaleCard.AddFetchSaleItem(pItem, isIntegral, isComplete);
        }

        private void lblUpdata_Click(object sender, EventArgs e)
        {
            FrmUnUpData newForm = new FrmUnUpData();
            newForm.ShowDialog();
        }

        /// <summary>
        /// Each tick refreshes the clock and pulls focus back: to the pinyin box while its panel is
        /// shown, otherwise to txtBarcode. Once txtBarcode already has focus, isListen is set to
        /// the opposite of isChiness.
        /// </summary>
        private void tmrNow_Tick(object sender, EventArgs e)
        {
            lblTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (pnlPYM.Visible)
            {
                keyboardPYM1.textBox1.Focus();
            }
            else {
                if (!txtBarcode.Focused)
                {
                    txtBarcode.Focus();
                }
                else
                {
                    if (!isChiness)
                        isListen = true;
                    else
                        isListen = false;
                }
            }

        }

        /// <summary>
        /// Polls bizSaleOrder for this branch's orders, but only while online and while no
        /// FrmNotificationXCX is showing. The first poll looks back one day from now.
        /// </summary>
        private void tmrGetXCXOrder_Tick(object sender, EventArgs e)
        {
            if (SysPara.Net && !FrmNotificationXCX.ShowForm)
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(XCXLastTime))
                        XCXLastTime = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss");
                    Result result = bizSaleOrder.Select(new PosOrderParam
                    {
                        branchNo = SysPara.BranchNo,
                        beginDate = XCXLastTime,
                        getAll_flag = "1"
                    });

                    // The start time moves to now before the result is examined, so the next poll
                    // asks from this moment whatever this query returned.
                    XCXLastTime = DateTimeEx.GetNowLongDate;
                    if (result.bResult && result.oResult != null)
                    {
                        selectPosMasterOrderResult obj = JsonHelp.ToObject<selectPosMasterOrderResult>(Utils.ToStringEx(result.oResult));
                        if (obj != null && obj.pos_orderDetailList.Count > 0)
                        {
                            // Alerts only when IsGetXCXOrder is on. Speech runs on its own task so
                            // it does not hold up the notification, and only when voice is on and
                            // a voice is set.
                            if (SysPara.Instance.setupOpSet.IsGetXCXOrder)
                            {
                                try
                                {
                                    string sMsg = "您有未处理的小程序订单请及时处理";
                                    Task.Factory.StartNew(() =>
                                    {
                                        if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice))
                                            BWWinTTSSDK.BWTTSSpeek(sMsg);
                                    });
                                    Frm_RefreshXCXOrder(obj.pos_orderDetailList);
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteDebug("小程序订单弹窗提示异常：" + ex);
                                }

                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainNewAI), ex);
                }
            }
        }
        /// <summary>
        /// Shows only the first order, in a topmost modal window whose RefreshTmrXCX event can stop
        /// the polling timer.
        /// </summary>
        private void Frm_RefreshXCXOrder(List<pos_masterorderResult> orders)
        {
            if (orders != null && orders.Any())
            {
                using (FrmNotificationXCX frm = new FrmNotificationXCX(orders[0]))
                {
                    frm.RefreshTmrXCX += Frm_RefreshTmrXCX;
                    frm.StartPosition = FormStartPosition.Manual;
                    frm.TopLevel = true;
                    frm.TopMost = true;
                    frm.ShowDialog();
                }

            }
        }
        /// <summary>
        /// true stops tmrGetXCXOrder and false leaves it running; this handler never restarts it.
        /// </summary>
        private void Frm_RefreshTmrXCX(bool flag)
        {
            if (flag)
            {
                tmrGetXCXOrder.Stop();
            }
        }
        /// <summary>
        /// A member with an id is looked up through GetVipNo. Otherwise the head's member fields
        /// are cleared, and isIntegral falls back to the current vipInfo's is_integral, or false
        /// when there is none.
        /// </summary>
        private void SetSFVipInfo(SFVipInfo obj)
        {
            try
            {
                sFVipInfo = obj;
                if (obj != null && !string.IsNullOrEmpty(obj.id))
                {
                    GetVipNo(null, obj);
                }
                else
                {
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
                Log.WriteLog(typeof(FrmMainNewAI), ex);
            }
        }
        /// <summary>
        /// Opens the member number dialog only when IsAutSFVip is set. The dialog starts from the
        /// current sFVipInfo and reports back through SetSFVipInfo; any exception here is ignored.
        /// </summary>
        private void UseSFVip()
        {
            try
            {
                if (SysPara.IsAutSFVip)
                {
                    using (FrmInputSFVipNo frm = new FrmInputSFVipNo())
                    {
                        frm.sFVipInfo = sFVipInfo;
                        frm.TopMost = true;
                        frm.SetSFVipInfo += SetSFVipInfo;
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
        /// <summary>
        /// Prints the pending order as PrintType.WAIT, but only when a printer name is set and
        /// IsPrintPendingOrder is on. STANDARD trade with IsPrintNameOnlyRow uses PrintData,
        /// otherwise PrintDataBak, whose parameter order differs: mvipAddr_info sits one place
        /// later. An error is shown only when resInfo gives a reason. The finally block always sets
        /// finish and closes frmwait, even when nothing printed.
        /// </summary>
        private void Print(pos_master master, List<pos_detail> saledetail)
        {
            string resInfo = string.Empty;
            try
            {
                bool isPrint = false;
                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName) && SysPara.Instance.setupOpSet.IsPrintPendingOrder)
                {
                    isPrint = true;

                }
                if (isPrint)
                {
                    bool blRes = false;
                    if (SysPara.Trade == PosTrade.STANDARD && SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
                        blRes = bizSale.PrintData(master, saledetail, null, vipInfo, null, null, ref resInfo, PrintType.WAIT, mvipAddr_info, null, totalAmt, true);
                    else
                        blRes = bizSale.PrintDataBak(master, saledetail, null, vipInfo, null, null, ref resInfo, PrintType.WAIT, null, mvipAddr_info, null, totalAmt, true);
                    if (!blRes)
                    {
                        if (!string.IsNullOrWhiteSpace(resInfo))
                            MessageBoxEx.Show(this, "打印出错，错误原因：" + resInfo);

                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
            finally
            {
                finish = true;
                CloseWait(frmwait);
            }
        }

        /// <summary>
        /// Waits 100 ms before closing. A null form is skipped, and errors are only logged.
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                Thread.Sleep(100);
                frmwait?.FormClose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }
        /// <summary>
        /// Adds an item from the FrmItemEdit value by searching the fixed key "000000" with that
        /// value. queryType is switched to Option for this one search and then restored. Closing
        /// the dialog with anything but Yes adds nothing.
        /// </summary>
        private void btnZoreCodeItem_Click(object sender, EventArgs e)
        {
            try
            {
                decimal dResult = 0;
                using (FrmItemEdit frm = new FrmItemEdit(OperType.Add))
                {
                    frm.TopMost = true;
                    frm.StartPosition = FormStartPosition.Manual;
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    if (frm.ShowDialog() != DialogResult.Yes)
                        return;
                    dResult = frm.Result;
                }
                QueryType qt = queryType;
                queryType = QueryType.Option;
                SechItem(new bi_itemparam() { sechkey = "000000" }, dResult, false);
                queryType = qt;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        
        /// <summary>
        /// Switches between the item detail panel and the pinyin keyboard. When opening, the
        /// keyboard takes the detail panel's height. pnlPYM is placed at the detail panel's top
        /// plus that height, and the input box is cleared and focused.
        /// </summary>
        private void btnPYM_Click(object sender, EventArgs e)
        {
            if (pnlPYM.Visible)
            {
                pnlPYM.Visible = false;
                pnlAIItemDetail.Visible = true;
                keyboardPYM1.Visible = false;
                keyboardPYM1.textBox1.Text = "";

            }
            else
            {
                pnlPYM.Visible = true;
                pnlPYM.Height = pnlAIItemDetail.Height;
                keyboardPYM1.Visible = true;
                keyboardPYM1.Height = pnlAIItemDetail.Height;
                pnlAIItemDetail.Visible = false;
                int locationY = pnlAIItemDetail.Location.Y + keyboardPYM1.Height;
                pnlPYM.Location = new Point(keyboardPYM1.Location.X, locationY);
                keyboardPYM1.textBox1.Text = "";
                keyboardPYM1.textBox1.Focus();

            }
        }
        
        /// <summary>
        /// Searches as the user types, only when real-time query is checked and the box is not
        /// empty. With IsPYMOnlyCls on, the search is limited to the checked class button's Tag,
        /// and the search time goes to the debug log.
        /// </summary>
        private void TextPY_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (keyboardPYM1.textBox1.Text == "") return;


                if (!keyboardPYM1.chkRealTimeQuery.Checked)
                {
                    return;
                }
                //全数字时检索缓慢不执行
                if (Regex.IsMatch(keyboardPYM1.textBox1.Text, "^\\d+$"))
                {
                    return;
                }

                string cls = string.Empty;
                if (SysPara.Instance.setupOpSet.IsPYMOnlyCls)
                {
                    BtnStateCls btn = userItemCls1.GetCheckedItem();
                    if (btn != null)
                    {
                        cls = Utils.ToStringEx(btn.Tag);
                    }
                }
                Log.WriteDebug("拼音码键盘搜索" + keyboardPYM1.textBox1.Text);
                Stopwatch watch = new Stopwatch();
                watch.Reset();
                watch.Start();
                SechItem(new bi_itemparam { sechkey = keyboardPYM1.textBox1.Text, IsPYMSeach = true, PYMitemCls = cls });
                watch.Stop();
                Log.WriteDebug("运行时间:" + watch.Elapsed.TotalMilliseconds.ToString());
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainNewAI), ex);
            }
        }
        /// <summary>
        /// On Enter, decides whether the pinyin box text is a payment code or a search key. Text of
        /// 18 characters starting with 1, 2 or 5, with scan pay on or pay way "500" in use, goes to
        /// payment. Scale barcodes of type 94 or 98 get a first try as an item. Text of 19
        /// characters starting with 62, with scan pay on, also goes to payment; anything else is
        /// searched.
        /// </summary>
        private void TextPY_KeyDwon(object sender, KeyEventArgs e)
        {
            try
            {
                // Cleared on every key press and set again only on Enter.
                scanBarcode = string.Empty;
                if (keyboardPYM1.textBox1.Text == "") return;

                // isPYMAllNum is set to whether the whole text is digits.
                if (e.KeyCode == Keys.Return)
                {
                    //全数字符
                    if (Regex.IsMatch(keyboardPYM1.textBox1.Text, "^\\d+$"))
                    {
                        //全数字搜索按条码搜索
                        isPYMAllNum = true;

                    }
                    else
                    {
                        isPYMAllNum = false;
                    }

                    string cls = string.Empty;
                    if (SysPara.Instance.setupOpSet.IsPYMOnlyCls)
                    {
                        BtnStateCls btn = userItemCls1.GetCheckedItem();
                        if (btn != null)
                        {
                            cls = Utils.ToStringEx(btn.Tag);
                        }
                    }
                    Log.WriteDebug("拼音码键盘搜索" + keyboardPYM1.textBox1.Text);
                    scanBarcode = keyboardPYM1.textBox1.Text;
                    bool IsScanLocalPay = false;
                    // PosJustVipCard drives the member card check in both payment branches.
                    string isScanCrdFront = BizSystem.GetValue(SysIds.PosJustVipCard);
                    // IsPayHq "1" is passed to GetValue when IsScanPay is read. With
                    // IsUseBwPayLocal on, IsScanPay_Local is read from the branch settings
                    // instead.
                    if (BizSystem.GetValue(SysIds.IsPayHq) == "1")
                        IsScanLocalPay = true;

                    string isScan = "";
                    if (SysPara.Instance.setupOpSet.IsUseBwPayLocal)
                        isScan = BizSystem.GetBranchValueNew(SysIds.IsScanPay_Local);
                    else
                        isScan = BizSystem.GetValue(SysIds.IsScanPay, IsScanLocalPay);

                    // Example: an 18-character code starting with 5 passes when isScan is "1" or
                    // pay way "500" is in use. A 19-character code starting with 62 falls to the
                    // next branch, which needs isScan "1" by itself.
                    if ((isScan == "1" || BizCommon.GetPosPayWayIsUse("500")) && scanBarcode.Length == 18 && (scanBarcode.StartsWith("1") || scanBarcode.StartsWith("2") || scanBarcode.StartsWith("5")))
                        {
                            //取当前收款电子秤和收银机电子秤前置代码
                            string elescalageStart = BizSystem.GetValue(SysIds.elescalageStart);
                            string elenumStart = BizSystem.GetValue(SysIds.elenumStart);
                            string elebarCodeType = BizSystem.GetValue(SysIds.elebarCodeType);

                            // Empty settings fall back to prefixes 22 and 25 and type 02; with
                            // type 02 the scale check below is skipped.
                            if (string.IsNullOrEmpty(elescalageStart))
                            {
                                elescalageStart = "22";
                            }
                            if (string.IsNullOrEmpty(elenumStart))
                            {
                                elenumStart = "25";
                            }
                            if (string.IsNullOrEmpty(elebarCodeType))
                            {
                                elebarCodeType = "02";
                            }

                            // With type 94 or 98, a code starting with either prefix is searched
                            // as an item first. If isSearch reports a hit, the box is cleared and
                            // no payment starts; otherwise the code goes on as a payment code.
                            if ((elebarCodeType.Equals("94")||elebarCodeType.Equals("98"))&&( scanBarcode.StartsWith(elescalageStart) ||  scanBarcode.StartsWith(elenumStart)))
                            {

                                Stopwatch watch = new Stopwatch();
                                watch.Reset();
                                watch.Start();
                                SechItem(new bi_itemparam { sechkey = scanBarcode.Trim(), IsPYMSeach = true, PYMitemCls = cls });
                                watch.Stop();
                                Log.WriteDebug("运行时间:" + watch.Elapsed.TotalMilliseconds.ToString());
                                if (isSearch)
                                {
                                    keyboardPYM1.textBox1.Text = string.Empty;
                                    return;
                                }


                            }

                            // Exercise mode blocks payment.
                            if (SysPara.IsExercisePay)
                            {
                                MessageBoxEx.Show(this, "练习模式，不允许操作！");
                                return;
                            }


                            // With PosJustVipCard "1", a member with is_spare "1" and a member
                            // number on the head stops the scan with a message.
                            if (isScanCrdFront == "1" && vipInfo != null && vipInfo.is_spare == "1" && !string.IsNullOrEmpty(uSaleCardHead1.txtVipNo))
                            {
                                MessageBoxEx.Show("前台刷卡仅支持储值卡付款");
                                return;
                            }
                            // The box is cleared before paying; scanBarcode still holds the code.
                            keyboardPYM1.textBox1.Text = string.Empty;

                            // When this is the pending pay code, the flag is cleared and
                            // SysPara.PayCodeCount drops by one.
                            if (isPayCode && scanBarcode == SysPara.PayCode)
                            {
                                isPayCode = false;
                                SysPara.PayCodeCount--;
                            }
                            Log.WriteDebug(this.GetType(), string.Format("Count:{0}", SysPara.PayCodeCount));
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = Utils.ToStringEx((int)LogType.ScanPay),
                                sheet_no = sheetNo,
                                oper_txt = string.Format($"威支付快捷扫码支付，支付码:{scanBarcode}")
                            });
                            // Hands over to the pay button handler with the same sender and event
                            // args.
                            bntPay_Click(sender, e);


                        }
                        else if (isScan == "1" && scanBarcode.Length == 19 && scanBarcode.StartsWith("62"))
                        {
                            if (SysPara.IsExercisePay)
                            {
                                MessageBoxEx.Show(this, "练习模式，不允许操作！");
                                return;
                            }
                            // With PosJustVipCard "1", any current member with is_spare "1" stops
                            // the scan.
                            if (isScanCrdFront == "1" && vipInfo != null && vipInfo.is_spare == "1")
                            {
                                MessageBoxEx.Show("前台刷卡仅支持储值卡付款");
                                return;
                            }

                            keyboardPYM1.textBox1.Text = string.Empty;
                            if (isPayCode && scanBarcode == SysPara.PayCode)
                            {
                                isPayCode = false;
                                SysPara.PayCodeCount--;
                            }
                            Log.WriteDebug(this.GetType(), "Count::" + SysPara.PayCodeCount.ToString());
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = Utils.ToStringEx((int)LogType.ScanPay),
                                sheet_no = sheetNo,
                                oper_txt = string.Format($"威支付快捷扫码支付，支付码:{scanBarcode}")
                            });
                            bntPay_Click(sender, e);
                        }
                        else
                        {
                            // Plain search with the box text as typed; the text stays in the box.
                            Stopwatch watch = new Stopwatch();
                            watch.Reset();
                            watch.Start();
                            SechItem(new bi_itemparam { sechkey = keyboardPYM1.textBox1.Text, IsPYMSeach = true, PYMitemCls = cls });
                            watch.Stop();
                            Log.WriteDebug("运行时间:" + watch.Elapsed.TotalMilliseconds.ToString());
                        }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainNewAI), ex);
            }
        }
    }
}
