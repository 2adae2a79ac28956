/*
 * Fills rows of the sale-detail grid, runs the background and timer jobs of the sales form, and
 * handles promotion, payment-display, network-mode and printing steps for the current sale. Grid
 * rows are addressed through the shared one-based counter flowId, which AddDataGridView and
 * OrderRecalculatePrice both advance. OrderRecalculatePrice sends listUserItem to the promotion
 * service, then rebuilds the grid and replaces listUserItem with the result. LoadAutoLoadTimer
 * configures the download and order timers from settings. TestGetOrder loops forever on a worker
 * thread, calling SaveSaleCount every minute. NetControl switches between online and offline by
 * updating SysPara.Net, SysPara.LostNet and SysPara.Key, and logs in again when needed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.Promotion;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility.BWSimpleCache;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 销售主窗体
    /// </summary>
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// 添加表格控件的行
        /// </summary>
        private void AddDataGridView(bi_item itemInfo, BizSaleMoreAdd moreAdd, decimal sendQty, decimal sendPrice)
        {
            // Row index is flowId minus one, so flowId 3 writes grid row 2; the row must already
            // exist because this method never adds rows.
            int i = flowId - 1;            
            dgvSaleDetail.Rows[i].Cells["flow_id"].Value = flowId;
            dgvSaleDetail.Rows[i].Cells["org_price"].Value = BizCommon.FormatPrice(itemInfo.sale_prc);

            // A null, empty or whitespace barcode falls back to item_subno, so the barcode cell
            // always shows some code.
            if (string.IsNullOrWhiteSpace(itemInfo.item_barcode))
                dgvSaleDetail.Rows[i].Cells["barcode"].Value = itemInfo.item_subno;
            else
                dgvSaleDetail.Rows[i].Cells["barcode"].Value = itemInfo.item_barcode;
       
            dgvSaleDetail.Rows[i].Cells["item_name"].Value = itemInfo.item_name;//商品名称

            // Unit type "B" shows the large unit (maxunit_no); any other value shows the base
            // unit_no.
            dgvSaleDetail.Rows[i].Cells["item_unit"].Value = itemInfo.unit_type == "B" ? itemInfo.maxunit_no : itemInfo.unit_no;

            dgvSaleDetail.Rows[i].Cells["item_size"].Value = itemInfo.item_size;//规格
            // New rows start with no rounding, discount code "C0" and its text, and the promotion
            // sheet number from moreAdd.
            dgvSaleDetail.Rows[i].Cells["round_amt"].Value = "0.00";//取整金额
            dgvSaleDetail.Rows[i].Cells["discount_info"].Value = BizCommon.GetSpectype("C0");//折扣信息
            dgvSaleDetail.Rows[i].Cells["SpecType"].Value = "C0";//打折方式
            dgvSaleDetail.Rows[i].Cells["SpecSheet"].Value = moreAdd.SheetNo;//打折单号 
            dgvSaleDetail.Rows[i].Cells["memo"].Value = string.Empty;
            dgvSaleDetail.Rows[i].Cells["bi_item"].Value = itemInfo;
            dgvSaleDetail.Rows[i].Cells["unit_type"].Value = itemInfo.unit_type;//单位类型
            dgvSaleDetail.Rows[i].Cells["shopAttributeEx"].Value = ""; 

            // Colour and size cells are filled only for the clothing trade.
            if (SysPara.Trade == PosTrade.Cloth)
            {
                dgvSaleDetail.Rows[i].Cells["item_color"].Value = itemInfo.color_name;
                dgvSaleDetail.Rows[i].Cells["item_cm"].Value = itemInfo.cm_name;
                dgvSaleDetail.Rows[i].Cells["color_id"].Value = itemInfo.color_id;
                dgvSaleDetail.Rows[i].Cells["cm_id"].Value = itemInfo.cm_id;
            }

            dgvSaleDetail.Rows[i].Cells["sale_man"].Value = saleMan;
            dgvSaleDetail.Rows[i].Cells["sale_manname"].Value = BizSysOper.GetSaleManName(saleMan);
            dgvSaleDetail.Rows[i].Cells["item_qty"].Value = BizCommon.FormatQty(sendQty);
            // The amount is qty × price formatted to two decimals and parsed back, e.g. 2 × 1.50 =
            // 3.00.
            dgvSaleDetail.Rows[i].Cells["sale_amt"].Value = Utils.ToDecimal(Utils.ToStringAmtEx(sendQty * sendPrice, 2));
            dgvSaleDetail.Rows[i].Cells["sale_price"].Value = BizCommon.FormatPrice(sendPrice);
            // Stock lookup errors are only logged, so the row keeps its other values and flowId
            // still advances.
            try
            {
                // Stock is queried only when online, outside Back and Deliver modes, for a nonzero
                // item id with stock_flag "1" and cs_flag other than "05".
                if (sellWay != SellWay.Back && sellWay != SellWay.Deliver && itemInfo.item_id != 0 && itemInfo.cs_flag != "05" && itemInfo.stock_flag == "1" && MILELOR.Cloud.POS.Model.SysPara.Net)
                {
                    string itemid = Utils.ToStringEx(itemInfo.item_id);
                    // For cs_flag other than "04", a nonzero auto-split id replaces the item id,
                    // so stock is read for the split item.
                    if (itemInfo.cs_flag != "04")
                    {
                        int splititemid = bizItemInfo.GetAutoSplitInfo(itemInfo.item_id);
                        if (splititemid != 0)
                        {
                            bi_item splititem = bizItemInfo.GetItemInfo(Utils.ToStringEx(splititemid));
                            itemid = splititemid.ToString();
                        }
                    }

                    // The server call is made only when the stock column is visible; a failed
                    // result leaves the stock cell empty.
                    if (dgvSaleDetail.Columns["stock_qty"].Visible)
                    {
                        Result result = bizstock.GetSerStockNum(itemid);
                        if (result.bResult)
                        {
                            dgvSaleDetail.Rows[i].Cells["stock_qty"].Value = Utils.ToDecimal(result.oResult);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
           
            // Advancing flowId makes the next call write the next row.
            flowId++;
        }

        #region 自动下载 & 获取新订单

        /// <summary> 
        /// 自动更新商品价格、商品资料
        /// </summary>
        private void tmrAutoDownload_Tick(object sender, EventArgs e)
        {

            // Nothing happens while isSale() returns true; the download and reload run only
            // between sales and only when OpenDownloadTimer reports that work was done.
            if (!isSale())
            {
                bool iswork = BizTimeLoadInstance.Instance.OpenDownloadTimer();
                if (iswork)
                {
                    // Caches are cleared before cookies are reloaded, so the reload starts from an
                    // empty cache; pay info is then refreshed and the sale reset.
                    BizCookies.Clear();
                    DataCache.DelCache("");//清除缓存
                    //重新写入缓存数据
                    if (SysPara.Instance.setupOpSet.IsAllCookies)
                        BizCookiesData.LoadCookies();
                    SysPara.VPayInfo = BizPay.GetPayInfo();
                    ResetSale(0);
                }
            }
        }


        /// <summary>
        /// 启用自动下载时，重新加载自动服务（自动下载，获取终端订单，挂单时长）
        /// </summary>
        private void LoadAutoLoadTimer()
        {
            // Each timer is stopped before it is reconfigured, so calling this again after a
            // settings change leaves no timer running on an old interval.
            this.tmrAutoDownload.Stop();
            if (BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoDownload)//下载时间
            {
                // AutoDownloadNum is in minutes: 5 gives 5 × 60 × 1000 = 300000 ms.
                this.tmrAutoDownload.Interval = BizTimeLoadInstance.Instance.setupSet.setupOpSet.AutoDownloadNum * 60 * 1000;
                this.tmrAutoDownload.Start();
            }

            this.tmrGetShopOrder.Stop();
            // The shop-order timer runs when shop notification is on or a sound path is set;
            // ShopTime is in seconds, so 30 gives 30000 ms.
            if (BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify||!string.IsNullOrWhiteSpace(BizTimeLoadInstance.Instance.setupSet.setupOpSet.SoundPath))
            {
                this.tmrGetShopOrder.Interval = 1000 * BizTimeLoadInstance.Instance.setupSet.setupOpSet.ShopTime;
                this.tmrGetShopOrder.Start();
            }
            this.tmrGetXCXOrder.Stop();
            // tmrGetXCXOrder keeps its existing interval and is gated by SysPara.Instance
            // settings, not by BizTimeLoadInstance.
            if (SysPara.Instance.setupOpSet.IsGetXCXOrder)
            {
                this.tmrGetXCXOrder.Start();
                return;
            }
        }



        /// <summary>
        /// 每分钟，保存挂单数据、获取订单数据
        /// </summary>
        private void SaveSaleCount()
        {            
            try
            {
                // The lock on obj serializes calls, so two count refreshes cannot overlap.
                lock (obj)
                {                  
                    #region
                    string msg = string.Empty;
                    // Both counts need SysPara.Net. With held count 2 and order count 5 the text
                    // is "挂: 2  订: 5". If only the order count is enabled, the text starts with
                    // two spaces.
                    if (SysPara.Net && SysPara.Instance.setupOpSet.IsShowOrderNum)
                    {
                        int orderCount = bizSale.GetFetchCount();//获取挂单数量
                        msg = "挂: " + orderCount;
                    }
                    if (SysPara.Net && SysPara.Instance.setupOpSet.IsShowSaleOrderNum)
                    {
                        int ordeSaleCount = bizSale.GetOrderCount();//获取在线商城订单数量
                        msg += "  订: " + ordeSaleCount;
                    }
                    if (!string.IsNullOrWhiteSpace(msg))
                    {
                        // Called from the TestGetOrder worker thread, so UI updates are marshalled
                        // through Invoke when needed.
                        if (InvokeRequired)
                        {
                            Invoke(new ThreadStart(delegate ()
                            {
                                pnlOrder.Visible = true;
                                lblOrder.Text = msg;
                            }));
                        }
                        else
                        {
                            pnlOrder.Visible = true;
                            lblOrder.Text = msg;
                        }
                    }
                    else
                    {
                        // An empty message hides the order panel, e.g. when offline or when both
                        // counts are disabled.
                        if (InvokeRequired)
                        {
                            Invoke(new ThreadStart(delegate ()
                            {
                                pnlOrder.Visible = false;
                            }));
                        }
                        else
                        {
                            pnlOrder.Visible = false;
                        }
                    }
                    #endregion
                }
            }
            catch(Exception ex)
            {
                // Any failure, such as a network error while counting, is logged and the panel
                // keeps its previous state.
                Log.WriteLog(this.GetType(), ex);
            }
                            
        }


        /// <summary>
        ///  自动获取终端订单
        /// </summary>
        private void TestGetOrder()
        {
            // The loop never ends and sleeps one minute between refreshes, so it must run on a
            // thread other than the UI thread.
            while (true)
            {
                SaveSaleCount();
                Thread.Sleep(1*60*1000);
            }
        }

        #endregion
        /// <summary>
        /// 买送类促销是否适用
        /// </summary>
        /// <param name="msQty"></param>
        private bool IsMSPromote(decimal msQty)
        {
            bool isValid = true;
            // Reads the item and unit type from the current grid row, so a current row must be
            // selected.
            bi_item itemInfo = (bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value;
            decimal itemPrc = itemInfo.sale_prc;
            string unitType = Utils.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["unit_type"].Value);
            // Checks apply only to base-unit ("A") items with zk_flag "1", outside Back mode, and
            // with itemcs_flag other than "1"; all other items pass unchecked.
            if (unitType == "A" && itemInfo.zk_flag == "1" && sellWay != SellWay.Back && itemInfo.itemcs_flag != "1")
            {
                SpecLevelResult specLevelResult = BizPrice.GetSpecLevelPrice(itemInfo);
                if (specLevelResult != null && specLevelResult.SpecLevels != null)
                {
                    // Each quantity level from 1 to msQty is tested, e.g. msQty 3 tests levels 1,
                    // 2 and 3; a fractional msQty of 2.5 tests only 1 and 2.
                    for (int i = 1; i <= msQty; i++)
                    {
                        decimal itemQtyPrice = BizCommon.GetSpecLevelPrice(specLevelResult.SpecLevels, itemPrc, i, itemInfo.sale_prc);
                        // Only a level price below the normal sale price is checked against the
                        // purchase-price rule.
                        if (itemQtyPrice < itemPrc)
                        {
                            SalePriceRet priceRet = new SalePriceRet();
                            priceRet.Price = itemQtyPrice;
                            priceRet.SaleType = SpecCode.MJCX;

                            Result result = BizPrice.SalePriceLessInPrice(itemInfo.item_id, itemInfo.in_prc, "A", priceRet, itemQtyPrice);
                            // For item_flag "00", a hard failure blocks the promotion. A warning
                            // message asks the user, and answering No blocks it. Otherwise the
                            // result is true.
                            if (!result.bResult && itemInfo.item_flag == "00")
                            {
                                MessageBoxEx.Show(result.errMsg);
                                return false;
                            }
                            if (!string.IsNullOrEmpty(result.errMsg) && itemInfo.item_flag == "00")
                            {
                                DialogResult dret = MessageBoxEx.Show(this, result.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                if (dret == DialogResult.No)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return isValid;
        }

        //商品数据有修改时，重新计算促销价格
        private void OrderRecalculatePrice()
        {
            try
            {
                // Runs before the service call so that listUserItem is passed as the promotion's
                // old data.
                GetUserItemInfoToSave();
                PromotionComputingCenter<UserItem> promotion = new PromotionComputingCenter<UserItem>();
                promotion.VipTypeNo = vipInfo?.viptype_no;
                promotion.OldDatas = listUserItem;
                // The service recalculates the whole order; a null or empty result leaves the grid
                // and listUserItem unchanged.
                promotion = service.OrderRecalculatePrice(promotion); //整单重新计算
                if (promotion != null && promotion.Datas != null && promotion.Datas.Count > 0)
                {
                    // The grid is rebuilt only in Calc or Bar mode and only when it has rows.
                    // listUserItem is replaced whenever the service returns data.
                    if (dgvSaleDetail.Rows.Count > 0 && (sellWay == SellWay.Calc || sellWay == SellWay.Bar))
                    {
                        flowId = 1;
                        dgvSaleDetail.Rows.Clear();
                        // The grid is refilled from 50 blank rows, numbering restarting at flowId
                        // 1.
                        dgvSaleDetail.Rows.Add(50); //默认50行
                        dgvSaleDetail.Update();
                        foreach (UserItem useritem in promotion.Datas)
                        {
                            // A row is added when flowId reaches the row count, keeping one spare
                            // blank row: with 50 rows, flowId 50 adds row 51.
                            if (flowId >= dgvSaleDetail.Rows.Count)
                            {
                                dgvSaleDetail.Rows.Add(1);
                            }
                            bi_item itemInfoEx = useritem.itemInfo;
                            // Entries with no item info are skipped without using a flowId, so the
                            // rows stay contiguous.
                            if (itemInfoEx != null)
                            {
                                int i = flowId - 1;
                                CopyDgvData(i, null, itemInfoEx, useritem, useritem.power_id);
                                // The first item's salesperson name is shown in the label, cut to
                                // six characters plus "...".
                                if (flowId == 1) lblSaleMan.Text = useritem.SaleManName.Length > 6 ? useritem.SaleManName.Substring(0, 6) + "..." : useritem.SaleManName; 
                                flowId++;
                            }
                        }

                        // Totals are recomputed after all rows are written.
                        StatisTotal(false, false, true); //合计统计
                    }
                    listUserItem = promotion.Datas;
                }
            }
            catch (Exception ex)
            {
                // A failure is shown to the user and logged; the grid may then hold a partial
                // rebuild.
                MessageBoxEx.Show("买送类促销计算失败：" + ex.Message);
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 订单找零显示
        /// </summary>
        /// <param name="payDisplay"></param>
        public void PayDisplay(PayDisplayOrderInfo payDisplay)
        {
            if (!SysPara.Instance.setupOpSet.IsShowZL && payDisplay != null)
                return;
            
            // AutoFormCloseTime is in seconds: 3 shows the panel for 3000 ms. Zero or less hides
            // the panel instead.
            if (SysPara.Instance.setupOpSet.AutoFormCloseTime > 0)
            {
                panlPayDisplay.Visible = true;
                // Back mode shows refunded and due-refund amounts and no change.
                if (sellWay != SellWay.Back)
                {
                    lblAccepted.Text = "付款：" + Utils.ToStringAmtEx(payDisplay.Accepted, 2);//实收金额
                    lblGiveChange.Text = "找零：" + Utils.ToStringAmtEx(payDisplay.GiveChange, 2);
                    lblReceivable.Text = "应收：" + Utils.ToStringAmtEx(payDisplay.Receivable, 2);//应收金额
                }
                else
                {
                    lblAccepted.Text = "已退：" + Utils.ToStringAmtEx(payDisplay.Accepted, 2);//实收金额
                    lblGiveChange.Text = string.Empty;
                    lblReceivable.Text = "应退：" + Utils.ToStringAmtEx(payDisplay.Receivable, 2);//应收金额
                }

                timerShow.Interval = SysPara.Instance.setupOpSet.AutoFormCloseTime * 1000;
                // Removing the handler before adding it keeps a single t_Tick subscription across
                // repeated calls, so one tick runs the handler once.
                timerShow.Tick -= new EventHandler(t_Tick);
                timerShow.Tick += new EventHandler(t_Tick);
                timerShow.Start();
            }
            else
            {
                panlPayDisplay.Visible = false;
            }
        }


        private void SetActivate()
        {
            try
            {
                // A call from another thread re-enters itself on the UI thread through Invoke.
                if (InvokeRequired)
                {
                    Invoke(new ThreadStart(delegate ()
                    {
                        SetActivate();
                    }));
                }
                else
                {
                    // The foreground window is logged before and after activation, then again with
                    // its owning process name and window title, to trace focus changes.
                    IntPtr iRestlt = WindowsAPI.GetForegroundWindow();
                    Log.OperLog(string.Format("当前活动窗口句柄:{0}，主窗口句柄:{1}", iRestlt, this.Handle));
                    SetForegroundWindow(this.Handle);

                    this.BringToFront();
                    this.Activate();
                    this.Focus();
                    // Focus finishes on the barcode box so scanning can continue at once.
                    txtBarcode.Focus();
                    iRestlt = WindowsAPI.GetForegroundWindow();
                    Log.OperLog(string.Format("当前活动窗口句柄:{0}", iRestlt));
                    int pid = -1;
                    WindowsAPI.GetWindowThreadProcessId(iRestlt, ref pid);
                    // Any exception, including from Process.GetProcessById when no process has
                    // that id, is swallowed, so activation never throws.
                    Process process = Process.GetProcessById(pid);
                    if (process != null)
                    {
                        string title = WindowsAPI.GetWindowTitle(iRestlt);
                        Log.OperLog(string.Format("当前活动窗口句柄:{0},所在程序：{1},所在窗口:{2}", iRestlt, process.ProcessName, title));
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 窗体显示定时器（找零显示等）
        /// </summary>
        void t_Tick(object sender, EventArgs e)
        {
            // The timer stops only when it hides the panel; if the panel is already hidden, the
            // timer keeps running.
            if (panlPayDisplay.Visible)
            {
                panlPayDisplay.Visible = false;
                ((System.Windows.Forms.Timer)sender).Stop();
            }
        }

        private void lblNet_Click(object sender, EventArgs e)
        {
            NetControl();
        }

        public bool NetControl()
        {
            // The label text serves as the mode state. "联网" means the form is online, so a click
            // goes offline and returns true.
            if (lblNet.Text == "联网")
            {
                lblNet.Text = "断网";
                SysPara.LostNet = true;
                SysPara.Net = false;
                return true;
            }
            else
            {
                try
                {
                    // Connectivity is tested with TestBussNet under SysPara.LostNetTimeout; a
                    // false result shows a message and returns false.
                    bool bIsNet = RunTimeout.RunTaskWithTimeout(TestBussNet, SysPara.LostNetTimeout);
                    if (bIsNet)
                    {
                        BizSysOper bizOper = new BizSysOper();
                        UserInfo UserData = new UserInfo();
                        // With no session key, a login is tried with the stored credentials unless
                        // oldNet is NonLogin. In that case nothing changes, yet the method still
                        // returns true.
                        if (string.IsNullOrEmpty(SysPara.Key))
                        {
                            if (oldNet != NetState.NonLogin)
                            {
                                UserData.iSoftid = SysPara.softid;
                                UserData.sIsfast = "0";
                                UserData.sUserId = SysPara.operId;
                                UserData.sUserPwd = SysPara.Pwd;

                                SysPara.LostNet = false;
                                lblNet.Text = "正在登录...";

                                LoginUserResult UseResult = bizOper.LoginSvr(UserData);
                                // A successful login stores the new key, refreshes data and marks
                                // the state as online.
                                if (UseResult.bResult)
                                {
                                    SysPara.Net = true;
                                    SysPara.LostNet = false;
                                    SysPara.Key = UseResult.sKey;
                                    lblNet.Text = "联网";
                                    UpdateData();
                                    oldNet = NetState.Net;
                                }
                                else
                                {
                                    // A failed login still sets Net true, labels the state as
                                    // online but not logged in, and opens the re-login dialog.
                                    lblNet.Text = "联网,未登录";
                                    SysPara.Net = true;
                                    SysPara.LostNet = false;
                                    bntConNet_Click(null, null);
                                }
                            }
                        }
                        else
                        {
                            // With a key already held, the form goes online at once without
                            // logging in again.
                            SysPara.Net = true;
                            SysPara.LostNet = false;
                            lblNet.Text = "联网";
                            UpdateData();
                            oldNet = NetState.Net;
                        }
                        return true;
                    }
                    else
                    {
                        MessageBoxEx.Show("网络不佳或无法连接网络，无法进入联网模式！");
                        return false;

                    }

                }
                catch (Exception ex)
                {
                    // Exceptions are logged and reported as a failed switch.
                    Log.WriteLog(typeof(FrmMain2), ex);
                    return false;
                }
            }
        }

        private void bntConNet_Click(object sender, EventArgs e)
        {
            FrmReLogin frmRelo = new FrmReLogin();
            DialogResult ret = frmRelo.ShowDialog();
            // The dialog is disposed right after closing; its result was already captured.
            frmRelo.Dispose();
            if (ret == DialogResult.OK)
            {
                // After a successful re-login, the title (parameter 1009 plus the branch name) and
                // the operator name are refreshed, the connect button is hidden, and data download
                // opens.
                lblSoftName.Text = BizSysParam.GetValue(Utils.ToStringEx(1009)) + " [" + BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "]";
                lblOperId.Text = BizSysOper.GetSaleManName(SysPara.operId);
                lblNet.Text = "联网";
                bntConNet.Visible = false;
                oldNet = NetState.Net;
                dialogFrom(new FrmDownData(), true);

            }

        }

        private void txtBarcode_TextChanged(object sender, EventArgs e)
        {

        }

        private void Print(pos_master master, List<pos_detail> saledetail)
        {
            string errMsg = string.Empty;
            try
            {
                bool res = false;

                bool isPrintPendingOrder = false;
                // A pending order is printed only when a printer name is set and pending-order
                // printing is enabled.
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName))
                    isPrintPendingOrder = false;
                else if (!SysPara.Instance.setupOpSet.IsPrintPendingOrder)
                    isPrintPendingOrder = false;
                else
                {
                    isPrintPendingOrder = true;
                }

                

                if (isPrintPendingOrder)
                {
                    // Retail mode with name-only rows uses PrintData; every other case uses
                    // PrintDataBak.
                    if (SysPara.Trade == PosTrade.Retail && SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
                        res = bizSale.PrintData(master, saledetail, null, vipInfo, null, null, ref errMsg, PrintType.PeddingOrder, null, null, totalAmt, invoinceQrCode: "");
                    else
                        res = bizSale.PrintDataBak(master, saledetail, null, vipInfo, null, null, ref errMsg, PrintType.PeddingOrder, null, null, null, totalAmt, invoinceQrCode: "");
                    if (!res)
                    {
                        // A failure with an empty error message is not reported.
                        if (!string.IsNullOrWhiteSpace(errMsg))
                            MessageBoxEx.Show(this, "打印出错，错误原因：" + errMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
            finally
            {
                // The finally block sets finish and closes frmwait whether printing ran, was
                // skipped or threw.
                finish = true;
                CloseWait(frmwait);
            }
        }

        /// <summary>
        /// 获取件数
        /// </summary>
        /// <param name="itemQty"></param>
        /// <returns></returns>
        private string GetPackQty(decimal itemQty, bi_item itemInfo, string unitType)
        {
            string packInfo = string.Empty;
            try
            {
                // A unit factor of 1 returns an empty string, since packs and units are the same.
                if (itemInfo.unit_factor != 1)
                {
                    if (unitType == "B")//大号
                    {
                        packInfo = itemQty.ToString() + itemInfo.maxunit_no;
                    }
                    else
                    {
                        // Base units are split into whole packs and a remainder: factor 12 and qty
                        // 30 give 2 packs and 6.00 units. Qty 5 gives no pack part and "5.00"
                        // units. A factor of 0 throws, is caught, and returns an empty string.
                        int itemPackQty = Utils.ToIntEx(Math.Truncate(itemQty / itemInfo.unit_factor));
                        string itemUnitQty = (itemQty % itemInfo.unit_factor).ToString("0.00");
                        packInfo = (itemPackQty == 0 ? "" : itemPackQty.ToString() + itemInfo.maxunit_no + " ") + itemUnitQty + itemInfo.unit_no;
                    }
                }
            }
            catch (Exception)
            { }
            return packInfo;
        }

        private void ntfMenu_Click(object sender, EventArgs e)
        {
            // The tray menu click reuses the window-switch handler.
            picChangeWin_Click(sender, e);
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            // The using block disposes the About form once its modal dialog closes.
            using (FrmAbout frmAbout = new FrmAbout())
            {
                frmAbout.StartPosition = FormStartPosition.CenterScreen;
                frmAbout.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose, before the base
            // class disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
