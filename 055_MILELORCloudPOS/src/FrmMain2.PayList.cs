/*
 * Applies promotion coupons to the sale grid, runs the timed jobs and switches between online and
 * offline mode. UpdatePayList works in three passes over the coupon list: buy-and-give, main/sub
 * price reduction, and main/sub ladder. Each pass rewrites rows in dgvSaleDetail, and
 * AddDataGridView appends gift rows at the shared flowId cursor. OrderRecalculatePrice rebuilds
 * the grid from the service's recalculated items, again advancing flowId. Elsewhere,
 * LoadAutoLoadTimer arms the download and shop-order timers, PayDisplay shows the payment panel
 * until timerShow fires, NetControl and bntConNet_Click handle network mode and re-login, and
 * TestGetOrder refreshes the order counters every 60 seconds.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.ControlEx;

using MILELOR.Utility;
using MILELOR.Cloud.POS.Model.Promotion;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        #region UI相关 - 更新UI

        /// <summary>
        /// Each pass asks GetEnoughMoreAdd whether the current grid meets the coupon's quantity
        /// rule and skips coupons that return null. The row loops stop at the first row with no
        /// bi_item, because the grid keeps blank rows after the filled ones. Totals are recomputed
        /// once more at the end.
        /// </summary>
        public void UpdatePayList(List<BizSaleMoreAdd> moreAddList)
        {
            //所有的优惠卷都是有数量要求的，在此动态截取货品并算价

            List<DataGridViewRow> listNewRow = new List<DataGridViewRow>();

            //先截取买送
            var listBuyAndGive = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 0).ToList();
            if (listBuyAndGive.Any())
            {
                foreach (BizSaleMoreAdd item in listBuyAndGive)
                {
                    // Both dictionaries are read after GetEnoughMoreAdd, keyed by flow number
                    // (grid index + 1): goodsNum holds a gift quantity as a string, and itemDic
                    // must hold a non-null item for that key before the row is touched.
                    Dictionary<int, bi_item> itemDic = new Dictionary<int, bi_item>();
                    Dictionary<int, string> goodsNum = new Dictionary<int, string>();

                    #region 数量限制
                    BizSaleMoreAdd moreinfo = BizSalePriceInstance.Instance.GetEnoughMoreAdd(item, dgvSaleDetail.Rows, true, goodsNum, itemDic);
                    if (moreinfo == null)
                        continue;
                    foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                    {
                        if (row != null && row.Cells[cs_bi_item].Value != null)
                        {
                            bi_item item_temp = (bi_item)row.Cells[cs_bi_item].Value;

                            // Every row that matches the coupon takes its integral flag, not only
                            // the rows that receive gifts.
                            if (moreinfo.JudgeType(item_temp))
                            {
                                item_temp.is_integral = moreinfo.IsIntegral ? "1" : "0";
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    #endregion

                    // The gift item comes from the coupon; if none is produced, the coupon is
                    // dropped without changing prices.
                    bi_item itemInfo = moreinfo.AddShopGoods(SysPara.softid);
                    if (itemInfo == null)
                        continue;

                    if (!itemDic.Any())
                        continue;

                    foreach (KeyValuePair<int, string> dic in goodsNum)   //按数量赠送
                    {
                        if (itemDic.LastOrDefault(t => t.Key == dic.Key).Value == null)
                            continue;

                        decimal sendPrice = 0m;   //赠送价格

                        // The unit gift price spreads the coupon's add amount over its give
                        // quantity, e.g. AddAmt 2 and GiveAmtqty 2 give sendPrice 1.
                        sendPrice = moreinfo.SendDetail.AddAmt / moreinfo.SendDetail.GiveAmtqty;
                        decimal item_qty = dgvSaleDetail.Rows[dic.Key - 1].Cells[cs_item_qty].Value.ToDecimal();
                        decimal sale_price = dgvSaleDetail.Rows[dic.Key - 1].Cells[cs_sale_price].Value.ToDecimal();
                        //买送的数量不够
                        if (item_qty <= ((string)dic.Value).ToDecimal())
                        {
                            dgvSaleDetail.Rows[dic.Key - 1].Cells[cs_spec_type].Value = "C0";
                            dgvSaleDetail.Rows[dic.Key - 1].Cells["discount_info"].Value = BizCommon.GetSpectype("C0");
                            dgvSaleDetail.Rows[dic.Key - 1].Cells["SpecSheet"].Value = moreinfo.SheetNo;
                            dgvSaleDetail.Rows[dic.Key - 1].Cells[cs_sale_price].Value = BizCommon.FormatPrice(sendPrice);
                            dgvSaleDetail.Rows[dic.Key - 1].Cells[cs_sale_amt].Value = BizCommon.FormatPrice(sendPrice * item_qty);
                            ((bi_item)dgvSaleDetail.Rows[dic.Key - 1].Cells[cs_bi_item].Value).is_integral = moreinfo.IsIntegral ? "1" : "0";
                        }
                        else //买送的数量大于购买的时候
                        {
                            // Otherwise the row is split. For example, qty 5, gift 2 and
                            // sale_price 10 leave this row at qty 3 and amount 30. A new row at
                            // qty 2 and sendPrice 1 is then appended. The new row uses the coupon
                            // from the list (item), not moreinfo, for its sheet number and
                            // integral flag.
                            decimal surplusQty = item_qty - ((string)dic.Value).ToDecimal();    //剩余的数量(按优惠价购买)

                            dgvSaleDetail.Rows[dic.Key - 1].Cells[cs_item_qty].Value = surplusQty;
                            dgvSaleDetail.Rows[dic.Key - 1].Cells[cs_sale_amt].Value = BizCommon.FormatPrice(sale_price * surplusQty);

                            AddDataGridView(itemInfo, item, ((string)dic.Value).ToDecimal(), sendPrice);
                        }
                    }
                }
            }
            #region 查找含主副消价优惠券相关的货品，扣减价格
            // Main/sub price-reduction coupons (GiveType 2) mark affected rows with spec type C2.
            // listNewRow collects rows across both this pass and the ladder pass.
            List<BizSaleMoreAdd> temp = moreAddList.Where(t => t.GiveType == 2).ToList();
            if (temp.Any())
            {
                foreach (BizSaleMoreAdd item in temp)
                {
                    BizSaleMoreAdd moreinfo = BizSalePriceInstance.Instance.GetEnoughMoreAdd(item, dgvSaleDetail.Rows, true, null, null);
                    if (moreinfo == null)
                        continue;

                    foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                    {
                        if (row != null && row.Cells[cs_bi_item].Value != null)
                        {
                            BizSalePriceInstance.Instance.DealWithMainUserItem(row, moreinfo, listNewRow, "C2");
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                // Totals are refreshed here so the ladder pass sees the amounts after the price
                // reductions.
                StatisTotal(true);
            }
            #endregion
            #region 查找含主副阶梯优惠券相关的货品，扣减价格
            // Ladder coupons mark rows C1. Their changed rows are then balanced so the amounts sum
            // exactly to the coupon target.
            List<BizSaleMoreAdd> temp2 = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 1).ToList();
            if (temp2.Any())
            {
                foreach (BizSaleMoreAdd item in temp2)
                {
                    BizSaleMoreAdd moreinfo = BizSalePriceInstance.Instance.GetEnoughMoreAdd(item, dgvSaleDetail.Rows, true, null, null);
                    if (moreinfo == null)
                        continue;

                    Dictionary<int, decimal> lastChangeRow = new Dictionary<int, decimal>();
                    foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                    {
                        if (row != null && row.Cells[cs_bi_item].Value != null)
                        {
                            bool result = BizSalePriceInstance.Instance.DealWithMainUserItem(row, moreinfo, listNewRow, "C1");
                            if (result)
                            {
                                // The dictionary is keyed by flow_id, so two filled rows with the
                                // same flow id would make Add throw.
                                lastChangeRow.Add(row.Cells[cs_flow_id].Value.ToIntEx(), row.Cells[cs_sale_amt].Value.ToDecimal());
                            }
                        }
                        else
                        {
                            break;
                        }
                    }

                    //原价会出现计算问题 - start
                    if (lastChangeRow == null || lastChangeRow.Count <= 0)
                        continue;
                    decimal nowTotal = lastChangeRow.Sum(t => t.Value);
                    // The target is TotalAmt minus SendDetail.GiveAmtqty. Splitting it across rows
                    // can leave a remainder, which is pushed onto one row.
                    if (nowTotal != moreinfo.TotalAmt - moreinfo.SendDetail.GiveAmtqty)
                    {
                        // The row chosen is the dictionary's first entry. Its amount before
                        // balancing is read from its listNewRow entry, matched by flow_id.
                        int lastOrder = lastChangeRow.FirstOrDefault().Key;
                        DataGridViewRow lastChangeRowInfo = listNewRow.FirstOrDefault(t => t.Cells[cs_flow_id].Value != null && t.Cells[cs_flow_id].Value.ToIntEx() == lastOrder);
                        if (lastChangeRowInfo != null)
                        {
                            decimal originPriceNum = lastChangeRowInfo.Cells[cs_sale_amt].Value.ToDecimal();
                            lastOrder = lastOrder - 1;
                            // Flow ids are 1-based, hence the decrement. The row takes the target
                            // minus the other rows' amounts. For example, target 25 with three
                            // rows at 8.33 gives nowTotal 24.99, and the row becomes 25 - 16.66 =
                            // 8.34. Its unit price is then derived back from the new amount and
                            // quantity.
                            dgvSaleDetail.Rows[lastOrder].Cells[cs_sale_amt].Value = moreinfo.TotalAmt - moreinfo.SendDetail.GiveAmtqty - (nowTotal - originPriceNum);
                            dgvSaleDetail.Rows[lastOrder].Cells[cs_sale_price].Value = dgvSaleDetail.Rows[lastOrder].Cells[cs_sale_amt].Value.ToDecimal()
                                / dgvSaleDetail.Rows[lastOrder].Cells[cs_item_qty].Value.ToDecimal();
                        }
                    }
                    //原价会出现计算问题 - end
                }
            }
            #endregion

            StatisTotal(true);
        }

        /// <summary>
        /// Fills the grid row at flowId - 1 as a C0 gift line and then advances flowId. It adds no
        /// rows, so a blank row must already exist at that index.
        /// </summary>
        private void AddDataGridView(bi_item itemInfo, BizSaleMoreAdd moreAdd, decimal sendQty, decimal sendPrice)
        {
            DataGridViewRow row = dgvSaleDetail.Rows[flowId - 1];
            row.Cells[cs_flow_id].Value = flowId;
            row.Cells[cs_org_price].Value = BizCommon.FormatPrice(itemInfo.sale_prc);
            // Items with no barcode show their sub number instead.
            if (string.IsNullOrWhiteSpace(itemInfo.item_barcode))
                row.Cells[cs_barcode].Value = itemInfo.item_subno;
            else
                row.Cells[cs_barcode].Value = itemInfo.item_barcode;
            row.Cells[cs_item_name].Value = itemInfo.item_name;
            // Unit type "B" shows the larger unit's number, and any other type shows the base
            // unit.
            row.Cells[cs_item_unit].Value = itemInfo.unit_type == "B" ? itemInfo.maxunit_no : itemInfo.unit_no;
            row.Cells["item_size"].Value = itemInfo.item_size;
            row.Cells[cs_round_amt].Value = "0.00";
            row.Cells["discount_info"].Value = BizCommon.GetSpectype("C0");
            row.Cells[cs_spec_type].Value = "C0";
            row.Cells["SpecSheet"].Value = moreAdd.SheetNo;
            row.Cells[cs_memo].Value = string.Empty;
            itemInfo.is_integral = moreAdd.IsIntegral ? "1" : "0";
            row.Cells[cs_bi_item].Value = itemInfo;
            row.Cells[cs_unit_type].Value = itemInfo.unit_type;
            row.Cells["shopAttributeEx"].Value = "";
            row.Cells[cs_sale_man].Value = saleMan;
            row.Cells["sale_manname"].Value = BizSysOper.GetSaleManName(saleMan);
            row.Cells[cs_item_qty].Value = BizCommon.FormatQty(sendQty);//赠送数量
            row.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(sendQty * sendPrice);
            row.Cells[cs_sale_price].Value = BizCommon.FormatPrice(sendPrice);//赠送价格

            flowId++;
        }
        #endregion

        #region UI相关  - tmrAutoDownload_Tick

        /// <summary>
        /// The download check runs only while no sale is in progress. When OpenDownloadTimer
        /// reports true, the entire cache is cleared and the current sale is reset so it picks up
        /// fresh data.
        /// </summary>
        private void tmrAutoDownload_Tick(object sender, EventArgs e)
        {
            if (!isSale())
            {
                bool opennowland = BizTimeLoadInstance.Instance.OpenDownloadTimer();
                if (opennowland == true)
                {
                    MILELOR.Utility.BWSimpleCache.DataCache.DelCache(""); //替换整个站点的缓存
                    this.ResetSale();
                }
            }
        }

        //自动上传重新设置
        private void LoadAutoLoadTimer()
        {
            // Both timers are stopped before their settings are reread, so turning an option off
            // leaves that timer stopped.
            tmrAutoDownload.Stop();  //首先将在跑的定时器关掉
            if (setupSet.setupOpSet.IsAutoDownload)
            {
                // AutoDownloadNum is in minutes; for example, 5 becomes 5 * 60 * 1000 = 300000 ms.
                tmrAutoDownload.Interval = setupSet.setupOpSet.AutoDownloadNum * 60 * 1000;
                tmrAutoDownload.Start();
            }
            tmrGetShopOrder.Stop();
            // Shop-order polling runs if notifications are enabled or a sound path is set.
            // ShopTime is in seconds.
            if (setupSet.setupOpSet.IsAutoShopNotify || !string.IsNullOrWhiteSpace(setupSet.setupOpSet.SoundPath))
            {
                tmrGetShopOrder.Interval = 1 * 1000 * setupSet.setupOpSet.ShopTime;
                tmrGetShopOrder.Start();
            }
        }

        //重新计价
        private void OrderRecalculatePrice()
        {
            try
            {
                // This runs before listUserItem is passed to the service as the old data.
                GetUserItemInfoToSave();
                PromotionComputingCenter<UserItem> input = new PromotionComputingCenter<ControlEx.UserItem>();
                input.VipTypeNo = vipInfo?.viptype_no;
                input.OldDatas = listUserItem;
                input = service.OrderRecalculatePrice(input);
                // A null or empty result leaves both the grid and listUserItem as they were.
                if (input == null || input.Datas == null || input.Datas.Count <= 0)
                    return;
                //检测下
                if (dgvSaleDetail.Rows.Count > 0 && (sellWay == Model.SellWay.Offline || sellWay == Model.SellWay.FetchWon))
                {
                    flowId = 1;
                    //清空数据
                    dgvSaleDetail.Rows.Clear();
                    // Fifty blank rows are preallocated, and flowId restarts at 1 to index them.
                    dgvSaleDetail.Rows.Add(50);
                    dgvSaleDetail.Update();
                    foreach (UserItem userItem in input.Datas)
                    {
                        // A row is appended when the cursor reaches the last row. For example,
                        // with 50 rows and flowId 50, a 51st row is added before index 49 is
                        // written, so a blank row always trails the data.
                        if (flowId >= dgvSaleDetail.Rows.Count)
                        {
                            dgvSaleDetail.Rows.Add(1);
                        }

                        #region 从商品流水数据转数据表
                        bi_item item = userItem.itemInfo;
                        // Items without itemInfo are skipped and do not consume a flow number.
                        if (item != null)
                        {
                            CopyDgvData(flowId - 1, null, item, userItem, "");

                            if (flowId == 1)
                                lblSaleMan.Text = userItem.SaleManName.Length > 6 ? userItem.SaleManName.Substring(0, 6) + "..." : userItem.SaleManName;
                            flowId++;
                        }
                        #endregion
                    }
                    StatisTotal(false);
                }
                // If an exception is thrown, this assignment is skipped and listUserItem keeps its
                // old items, even though the grid may already be partly rebuilt.
                listUserItem = input.Datas;
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("买送类促销计算失败：" + ex.Message, "", false);
                Log.Error(ex);
            }
        }

        #endregion

        #region 客显交互页面

        public void PayDisplay(PayDisplayOrderInfo payDisplay)
        {
            #region 客显交互界面
            // Nothing is shown unless the change display is enabled. A non-positive
            // AutoCloseFrmTime hides the panel instead of showing it.
            if (!setupSet.setupOpSet.IsShowZL)
                return;
            if (!(setupSet.setupOpSet.AutoCloseFrmTime > 0))
            {
                panlPayDisplay.Visible = false;
            }
            else
            {
                panlPayDisplay.Visible = true;
                // Return sales show refunded and to-refund amounts and leave the change label
                // blank.
                if (sellWay != Model.SellWay.Return)
                {
                    lblAccepted.Text = "付款：" + payDisplay.Accepted.ToStringAmtEx(2);
                    lblGiveChange.Text = "找零：" + payDisplay.GiveChange.ToStringAmtEx(2);
                    lblReceivable.Text = "应收：" + payDisplay.Receivable.ToStringAmtEx(2);
                }
                else
                {
                    lblAccepted.Text = "已退：" + payDisplay.Accepted.ToStringAmtEx(2);
                    lblGiveChange.Text = string.Empty;
                    lblReceivable.Text = "应退：" + payDisplay.Receivable.ToStringAmtEx(2);
                }
                timerShow.Interval = setupSet.setupOpSet.AutoCloseFrmTime * 1000;
                // Removing the handler before adding it keeps repeated calls from attaching t_Tick
                // more than once.
                timerShow.Tick -= new EventHandler(this.t_Tick);
                timerShow.Tick += new EventHandler(this.t_Tick);
                timerShow.Start();
            }
            #endregion
        }
        private void t_Tick(object sender, EventArgs e)
        {
            // The first tick hides the panel and stops the timer, so the panel closes
            // AutoCloseFrmTime seconds after being shown.
            if (panlPayDisplay.Visible)
            {
                panlPayDisplay.Visible = false;
                ((System.Windows.Forms.Timer)sender).Stop();
            }
        }

        #endregion

        private void lblNet_Click(object sender, EventArgs e)
        {
            NetControl();
        }

        public bool NetControl()
        {
            // The label text doubles as the mode flag. Clicking while it reads "联网" switches to
            // offline mode at once, without any network test.
            if (lblNet.Text == "联网")
            {
                lblNet.Text = "断网";
                SysPara.LostNet = true;
                SysPara.Net = false;
                return true;
            }
            try
            {
                // Going online first requires the connectivity test to finish within
                // SysPara.LostNetTimeout. If it does not, the user is told and the mode stays
                // unchanged.
                var result = RunTimeout.RunTaskWithTimeout(TestBussNet, SysPara.LostNetTimeout);
                if (!result)
                {
                    MessageBoxEx.Show("网络不佳或无法连接网络，无法进入联网模式！", "", false);
                    return false;
                }
                BizSysOper sysOper = new BizSysOper();
                UserInfo user = new UserInfo();
                // With no session key, a login is attempted only when oldNet is not Lost. When it
                // is Lost, nothing changes and true is still returned.
                if (String.IsNullOrEmpty(SysPara.Key))
                {
                    if (oldNet != NetState.Lost)
                    {
                        //登录
                        user.iSoftid = SysPara.softid;
                        user.sIsfast = "0";
                        user.sUserId = SysPara.operId;
                        user.sUserPwd = SysPara.Pwd;
                        lblNet.Text = "正在登录...";

                        SysPara.LostNet = false;
                        LoginUserResult result1 = sysOper.LoginSvr(user);
                        if (result1.bResult)
                        {
                            SysPara.Net = true;
                            SysPara.LostNet = false;
                            SysPara.Key = result1.sKey;
                            lblNet.Text = "联网";
                            UpdateData();
                            oldNet = NetState.Online;
                        }
                        else
                        {
                            // On a failed login the flags say online, but the label shows not
                            // logged in and the re-login dialog opens.
                            lblNet.Text = "联网,未登录";
                            SysPara.Net = true;
                            SysPara.LostNet = false;
                            bntConNet_Click(null, null);
                        }
                    }
                }
                else
                {
                    // An existing key is reused without logging in again; only the flags, label
                    // and data refresh change.
                    SysPara.Net = true;
                    SysPara.LostNet = false;
                    lblNet.Text = "联网";
                    UpdateData();
                    oldNet = NetState.Online;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Relogin settings apply only on OK. A download runs immediately after, so the terminal
        /// picks up server data as soon as it is online.
        /// </summary>
        private void bntConNet_Click(object sender, EventArgs e)
        {
            //登录界面
            FrmReLogin relogin = new FrmReLogin();
            DialogResult resu = relogin.ShowDialog();
            relogin.Dispose();
            if (resu == DialogResult.OK)
            {
                lblSoftName.Text = SysPara.softName + " [" + SysPara.BranchName + "]";
                lblOperId.Text = BizSysOper.GetSaleManName(SysPara.operId);
                lblNet.Text = "联网";
                bntConNet.Visible = false;
                oldNet = NetState.Online;
                //联网后立刻下载
                dialogFrom(new FrmDownData(), true);
            }
        }

        #region 获取通知

        /// <summary>
        /// This loop never returns and sleeps on its own thread, so it must run on a background
        /// thread, never the UI thread.
        /// </summary>
        private void TestGetOrder()
        {
            while (true)
            {
                SaveSaleCount();
                System.Threading.Thread.Sleep(60000);
            }
        }

        private void SaveSaleCount()
        {
            try
            {
                string num = string.Empty;
                // Each counter is fetched only when online and its option is on. When neither
                // applies, num stays empty and the panel is hidden.
                if (SysPara.Net && setupSet.setupOpSet.IsShowOrderNum)
                {
                    //取单数量
                    int ordercount = bizSale.GetFetchCount();
                    num = "挂: " + ordercount.ToString();
                }
                if (SysPara.Net && setupSet.setupOpSet.IsShowSaleOrderNum)
                {
                    //取单数量
                    int ordercount = bizSale.GetOrderCount();
                    num += "  订: " + ordercount.ToString();
                }
                // The label update is routed through base.SafeInvoke because this method is called
                // from the polling loop.
                base.SafeInvoke(this, () =>
                {
                    ShowFetchOrderCount(num);
                });
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void ShowFetchOrderCount(string num)
        {
            bool show = !string.IsNullOrWhiteSpace(num);
            pnlOrder.Visible = show;
            lblOrder.Text = show ? num : "";
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Components created by the designer are released only on an explicit dispose, not
            // from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
