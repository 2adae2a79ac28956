/*
 * Applies promotion results to the sale grid, recalculates promotion prices through a service
 * call, shows a temporary payment summary panel, and switches the till between online and offline
 * modes. The grid methods share two pieces of state: the rows of dgvSaleDetail, where the row with
 * flow_id N sits at index N-1, and the flowId counter, which always names the next free row.
 * UpdatePayList runs three promotion passes in a fixed order and then has StatisTotal recompute
 * from the rewritten rows. OrderRecalculatePrice sends the static listUserItem to the service and
 * replaces it with the returned items. PayDisplay and t_Tick work as a pair: the first shows the
 * panel and starts timerShow, and the second hides the panel and stops the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.Promotion;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.SvrInterface;
using MILELOR.CloudService.POS.Model.Business.Promotion.PromotionRule;
using MILELOR.Colund.POS.BLL;
using MILELOR.Pay;
using MILELOR.Pay.BusPay.Model;
using MILELOR.Pub;
using MILELOR.Tools;
using MILELOR.Tools.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Collections;
using MILELOR.Utility.Helpers;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// Static, so every FrmMain2 instance shares it; OrderRecalculatePrice sends it as the old
        /// data and overwrites it with the service result.
        /// </summary>
        public static List<UserItem> listUserItem; // 提取列表

        /// <summary>
        /// 更新付款界面
        /// </summary>
        /// <param name="moreAddList"></param>
        public void UpdatePayList(List<BizSaleMoreAdd> moreAddList)
        {
            // Every DealWithMainUserItem call in the give-self and give-amount passes receives
            // this list, and it is never cleared between those calls, so the lookup in the third
            // pass searches whatever both passes put into it.
            System.Collections.Generic.List<System.Windows.Forms.DataGridViewRow> rowList = new System.Collections.Generic.List<System.Windows.Forms.DataGridViewRow>();
            //买几件价值多少元,赠送其他价格为0.00的商品
            List<BizSaleMoreAdd> moreAddList_SendOther = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 0).ToList();
            ///赠送的商品是统一价
            if (moreAddList_SendOther.Any())
                foreach (BizSaleMoreAdd moreAdd in moreAddList_SendOther)
                {
                    Dictionary<int, bi_item> saleDictionary = new Dictionary<int, bi_item>();
                    Dictionary<int, string> dicOldOrderNo = new Dictionary<int, string>();
                    // Both dictionaries start empty for each promotion and are read afterwards as
                    // filled by this call: their keys are used as 1-based grid row numbers, and
                    // the dicOldOrderNo values are parsed as the given quantity.
                    BizSaleMoreAdd enoughModel = BizSalePriceInstance.Instance.GetEnoughMoreAdd(moreAdd, this.dgvSaleDetail.Rows, true, dicOldOrderNo, saleDictionary);
                    if (enoughModel == null) continue;

                    bi_item itemInfo = enoughModel.AddShopGoods(SysPara.softid);
                    // Skips the promotion when there is no giveaway item or no row was recorded
                    // for it.
                    if (itemInfo == null || (!saleDictionary.Any())) continue;

                    foreach (var dic in dicOldOrderNo)
                    {
                        // On a dictionary, LastOrDefault returns a default pair with a null Value
                        // when the key is missing, so rows with no saleDictionary entry are
                        // skipped.
                        if (saleDictionary.LastOrDefault(t => t.Key == dic.Key).Value == null)
                            continue;
                        int orderno = dgvSaleDetail.Rows[dic.Key - 1].Cells["flow_id"].Value.ToIntEx();
                        // Example: an AddAmt of 3 over a GiveAmtqty of 2 gives a sendPrice of 1.5
                        // per given unit.
                        decimal sendPrice = enoughModel.SendDetail.AddAmt / enoughModel.SendDetail.GiveAmtqty;
                        decimal item_qty = dgvSaleDetail.Rows[dic.Key - 1].Cells["item_qty"].Value.ToDecimal();
                        decimal sale_price = dgvSaleDetail.Rows[dic.Key - 1].Cells["sale_price"].Value.ToDecimal();
                        decimal sale_amt = dgvSaleDetail.Rows[dic.Key - 1].Cells["sale_amt"].Value.ToDecimal();

                        // If the row holds no more than the given quantity, the whole row is
                        // repriced in place as a C0 line at sendPrice; for example, a qty of 2 at
                        // a sendPrice of 1.5 gives an amount of 3.00.
                        if (item_qty <= dic.Value.ToDecimal())
                        {
                            dgvSaleDetail.Rows[dic.Key - 1].Cells["SpecType"].Value = "C0";
                            dgvSaleDetail.Rows[dic.Key - 1].Cells["discount_info"].Value = BizCommon.GetSpectype("C0");
                            dgvSaleDetail.Rows[dic.Key - 1].Cells["SpecSheet"].Value = enoughModel.SheetNo;
                            dgvSaleDetail.Rows[dic.Key - 1].Cells["sale_price"].Value = BizCommon.FormatPrice(sendPrice);
                            dgvSaleDetail.Rows[dic.Key - 1].Cells["sale_amt"].Value = BizCommon.FormatPrice(sendPrice * item_qty);

                        }
                        else
                        {
                            // Otherwise the row is split. With qty 5, a given quantity of 2 and a
                            // sale_price of 10, the row keeps qty 3 with an amount of 30, and a
                            // new C0 row gets qty 2 at 1.5.
                            decimal itemqty = item_qty - dic.Value.ToDecimal();
                            dgvSaleDetail.Rows[dic.Key - 1].Cells["item_qty"].Value = itemqty;
                            dgvSaleDetail.Rows[dic.Key - 1].Cells["sale_amt"].Value = BizCommon.FormatPrice(sale_price * itemqty);
                            //添加一个新行
                            AddDataGridView(itemInfo, moreAdd, dic.Value.ToDecimal(), sendPrice);
                        }
                    }
                }

            // Second pass: GiveType 2 promotions, where the matched rows themselves are converted
            // to C2 lines.
            List<BizSaleMoreAdd> moreAddList_SendSelt = moreAddList.Where(t => t.GiveType == 2).ToList();
            if (moreAddList_SendSelt.Any())
            {
                foreach (BizSaleMoreAdd moreAdd in moreAddList_SendSelt)
                {
                    #region 赠送自己
                    // This overload takes no dictionaries, so no row numbers or quantities come
                    // back; DealWithMainUserItem does the per-row work instead.
                    BizSaleMoreAdd enoughModel = BizSalePriceInstance.Instance.GetEnoughMoreAdd(moreAdd, this.dgvSaleDetail.Rows, true);
                    if (enoughModel == null) continue;

                    foreach (DataGridViewRow dgvRow in dgvSaleDetail.Rows)
                    {
                        // Pre-added blank rows have no bi_item value and are skipped.
                        if (dgvRow != null && dgvRow.Cells["bi_item"].Value != null)
                        {
                            //替换流水列表中商品的商品单位和类型
                            BizSalePriceInstance.Instance.DealWithMainUserItem(dgvRow, enoughModel, rowList, "C2");
                        }
                    }
                    #endregion 赠送自己
                }
                // Recomputes once after every give-self promotion has been applied.
                StatisTotal(true);
            }
            // Third pass: GiveType 1 promotions whose SendDetail.GiveType is 1, which rewrite the
            // matched rows as C1 lines and then force their combined amount.
            List<BizSaleMoreAdd> moreAddList_SendAmt = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 1).ToList();
            if (moreAddList_SendAmt.Any())
            {
                foreach (BizSaleMoreAdd moreAdd in moreAddList_SendAmt)
                {
                    BizSaleMoreAdd enoughModel = BizSalePriceInstance.Instance.GetEnoughMoreAdd(moreAdd, this.dgvSaleDetail.Rows, true);
                    if (enoughModel == null) continue;

                    Dictionary<int, decimal> dicSaleAmt = new Dictionary<int, decimal>();
                    foreach (DataGridViewRow dgvRow in dgvSaleDetail.Rows)
                    {
                        if (dgvRow != null && dgvRow.Cells["bi_item"].Value != null)
                        {
                            //替换流水列表中商品的商品单位和类型
                            bool flag = BizSalePriceInstance.Instance.DealWithMainUserItem(dgvRow, enoughModel, rowList,"C1");
                            if (flag)
                            {
                                // Records each matched row by flow_id; flow_id values must be
                                // unique, because a repeated key makes Dictionary.Add throw.
                                dicSaleAmt.Add(dgvRow.Cells["flow_id"].Value.ToIntEx(), dgvRow.Cells["sale_amt"].Value.ToDecimal());
                            }
                        }
                    }
                    if (dicSaleAmt != null && dicSaleAmt.Count > 0)
                    {
                        //可买金额 不等 总的金额
                        Decimal saleAmt = dicSaleAmt.Sum(t => t.Value);
                        // The target is TotalAmt minus GiveAmtqty, for example 100 - 10 = 90. If
                        // the matched rows already sum to it, nothing changes.
                        if (saleAmt != (enoughModel.TotalAmt - enoughModel.SendDetail.GiveAmtqty))
                        {
                            //商品流水号
                            int lastOrder = dicSaleAmt.FirstOrDefault().Key;
                            // Takes the first recorded flow_id and looks for it among the rows
                            // collected in rowList. When no match exists, the mismatch is left as
                            // it is.
                            DataGridViewRow newvrow = rowList.FirstOrDefault(t => t.Cells["flow_id"].Value != null && t.Cells["flow_id"].Value.ToIntEx() == lastOrder);
                            if (newvrow != null)
                            {
                                Decimal oldSaleAmt = newvrow.Cells["sale_amt"].Value.ToDecimal();
                                // flow_id N is stored at grid index N-1, so the key is turned back
                                // into a row index.
                                lastOrder = lastOrder - 1;
                                // The difference is absorbed by this one row. Example: with a
                                // target of 90, row amounts of 50 and 45 (sum 95) and an old
                                // amount of 50 on this row, the new amount is 90 - (95 - 50) = 45.
                                dgvSaleDetail.Rows[lastOrder].Cells["sale_amt"].Value = enoughModel.TotalAmt - enoughModel.SendDetail.GiveAmtqty - (saleAmt - oldSaleAmt);
                                // The unit price is derived back from the forced amount, so it can
                                // carry more decimals than the formatted prices elsewhere.
                                dgvSaleDetail.Rows[lastOrder].Cells["sale_price"].Value = dgvSaleDetail.Rows[lastOrder].Cells["sale_amt"].Value.ToDecimal() / dgvSaleDetail.Rows[lastOrder].Cells["item_qty"].Value.ToDecimal();
                            }
                        }
                    }
                }
            }
            // Runs after all three passes, so it sees every rewritten row.
            StatisTotal(true);
        }

        /// <summary>
        /// 行方式添加
        /// </summary>
        /// <param name="itemInfo"></param>
        /// <param name="moreAdd"></param>
        /// <param name="sendQty"></param>
        /// <param name="sendPrice"></param>
        private void AddDataGridView(bi_item itemInfo, BizSaleMoreAdd moreAdd, Decimal sendQty, Decimal sendPrice)
        {
            // Writes into the existing row at flowId-1 and does not add rows, so the grid must
            // already have a blank row there. The unit is maxunit_no when unit_type is "B",
            // otherwise unit_no; the barcode falls back to item_subno when item_barcode is blank.
            int row = flowId - 1;
            //排序号
            dgvSaleDetail.Rows[row].Cells["flow_id"].Value = flowId;
            //原价
            dgvSaleDetail.Rows[row].Cells["org_price"].Value = BizCommon.FormatPrice(itemInfo.sale_prc);
            //条形码
            if (string.IsNullOrWhiteSpace(itemInfo.item_barcode))
                dgvSaleDetail.Rows[row].Cells["barcode"].Value = itemInfo.item_subno;
            else
                dgvSaleDetail.Rows[row].Cells["barcode"].Value = itemInfo.item_barcode;
            //商品名称
            dgvSaleDetail.Rows[row].Cells["item_name"].Value = itemInfo.item_name;
            //单位
            dgvSaleDetail.Rows[row].Cells["item_unit"].Value = itemInfo.unit_type == "B" ? itemInfo.maxunit_no : itemInfo.unit_no;
            //尺寸
            dgvSaleDetail.Rows[row].Cells["item_size"].Value = itemInfo.item_size;
            //减让
            dgvSaleDetail.Rows[row].Cells["round_amt"].Value = "0.00";
            //特价
            dgvSaleDetail.Rows[row].Cells["discount_info"].Value = BizCommon.GetSpectype("C0");
            dgvSaleDetail.Rows[row].Cells["SpecType"].Value = "C0";
            // Links the new row to the promotion sheet that produced it.
            dgvSaleDetail.Rows[row].Cells["SpecSheet"].Value = moreAdd.SheetNo;
            dgvSaleDetail.Rows[row].Cells["memo"].Value = string.Empty;
            dgvSaleDetail.Rows[row].Cells["bi_item"].Value = itemInfo;

            //单位类型
            dgvSaleDetail.Rows[row].Cells["unit_type"].Value = itemInfo.unit_type;
            dgvSaleDetail.Rows[row].Cells["shopAttributeEx"].Value = "";

            // Color and size columns are filled only in the 箱规产品 trade mode.
            if ((PosTrade)SysPara.Trade == PosTrade.箱规产品)
            {
                //颜色
                dgvSaleDetail.Rows[row].Cells["item_color"].Value = itemInfo.color_name;
                //号码
                dgvSaleDetail.Rows[row].Cells["item_cm"].Value = itemInfo.cm_name;
                //颜色id
                dgvSaleDetail.Rows[row].Cells["color_id"].Value = itemInfo.color_id;
                //号码id
                dgvSaleDetail.Rows[row].Cells["cm_id"].Value = itemInfo.cm_id;
            }
            //售货员
            dgvSaleDetail.Rows[row].Cells["sale_man"].Value = saleMan;
            // The row takes the form's current saleMan rather than the salesperson of the row it
            // was split from.
            dgvSaleDetail.Rows[row].Cells["sale_manname"].Value = BizSysOper.GetSaleManName(saleMan);
            //数量
            dgvSaleDetail.Rows[row].Cells["item_qty"].Value = BizCommon.FormatQty(sendQty);
            //总价
            dgvSaleDetail.Rows[row].Cells["sale_amt"].Value = BizCommon.FormatPrice(sendQty * sendPrice);
            //销售价
            dgvSaleDetail.Rows[row].Cells["sale_price"].Value = BizCommon.FormatPrice(sendPrice);
             // Advances the counter so the next added row lands below this one.
             flowId += 1;
        }
        /// <summary>
        /// 根据时间间隔配置 从后台api获取订单信息
        /// </summary>
        private void LoadAutoLoadTimer()
        {
            // Stopping first means that turning off both auto notify and the sound path leaves the
            // timer stopped.
            tmrGetShopOrder.Stop();
            if (BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify || !string.IsNullOrWhiteSpace(BizTimeLoadInstance.Instance.setupSet.setupOpSet.SoundPath))
            {
                // ShopTime is in seconds; for example, 30 gives an interval of 30000 ms.
                tmrGetShopOrder.Interval = 1000 * BizTimeLoadInstance.Instance.setupSet.setupOpSet.ShopTime;
                tmrGetShopOrder.Start();
            }
        }

        /// <summary>
        /// 下单入口 重新计算提取菜品促销价格
        /// </summary>
        private void OrderRecalculatePrice()
        {
            try
            {
                // Called before listUserItem is read as the old data for the service.
                GetUserItemInfoToSave();
                PromotionComputingCenter<UserItem> param = new PromotionComputingCenter<UserItem>();
                // With no member loaded, VipTypeNo is null.
                param.VipTypeNo =  vipInfo?.viptype_no;
                param.OldDatas = listUserItem;
                param = service.OrderRecalculatePrice(param);
                if (param != null && param.Datas != null && param.Datas.Count > 0)
                {
                    // The grid is rebuilt only in the 电子称 and 条码称 sell modes and only when it has
                    // rows; in other modes only listUserItem is replaced.
                    if (dgvSaleDetail.Rows.Count > 0 && (sellWay == SellWay.电子称 || sellWay == SellWay.条码称))
                    {
                        // Resets numbering and refills the grid with 50 blank rows, which
                        // AddDataGridView-style code then overwrites by index.
                        flowId = 1;
                        dgvSaleDetail.Rows.Clear();
                        dgvSaleDetail.Rows.Add(50);
                        dgvSaleDetail.Update();
                        foreach (UserItem userItem in param.Datas)
                        {
                            // Adds one row whenever flowId reaches the row count, so a blank row
                            // always stays below the last filled one.
                            if (flowId >= dgvSaleDetail.Rows.Count)
                            {
                                dgvSaleDetail.Rows.Add(1);
                            }
                            var itemInfo = userItem.itemInfo;
                            // Items without itemInfo get no row and use up no flow_id.
                            if (itemInfo != null)
                            {
                                int row = flowId - 1;
                                CopyDgvData(row, null, itemInfo, userItem, userItem.power_id);
                                // The first item's salesperson name goes on the label, cut to 6
                                // characters plus "..." when longer.
                                if (flowId == 1) lblSaleMan.Text = userItem.SaleManName.Length > 6 ? userItem.SaleManName.Substring(0, 6) + "..." : userItem.SaleManName;
                                flowId += 1;
                            }
                        }
                        StatisTotal(false);
                    }
                    // Only reached when the service returned data; on an empty result or an
                    // exception, the previous list is kept.
                    listUserItem = param.Datas;
                }
            }
            catch (Exception ex)
            {
                // Any failure in saving, calling the service or rebuilding the grid is shown to
                // the user and logged, not rethrown.
                MessageBoxEx.Show("买送类促销计算失败：" + ex.Message);
                Log.WriteLog(GetType(), ex);
            }
        }



        /// <summary>
        /// 在后台显示订单信息
        /// </summary>
        /// <param name="payDisplay"></param>
        public void PayDisplay(PayDisplayOrderInfo payDisplay)
        {
            // When the summary is turned off, the panel is left exactly as it was.
            if (!SysPara.Instance.setupOpSet.IsShowZL)
            {
                return;
            }
            // A non-positive close time hides the panel instead of showing it.
            if (SysPara.Instance.setupOpSet.AutoCloseFrmTime <= 0)
            {
                panlPayDisplay.Visible = false;
                return;
            }

            panlPayDisplay.Visible = true;
            // For refunds, the labels show refunded and due-to-refund amounts and leave the change
            // blank.
            if (sellWay != SellWay.销退)
            {
                lblAccepted.Text = "付款：" + payDisplay.Accepted.ToStringAmtEx();
                lblGiveChange.Text = "找零：" + payDisplay.GiveChange.ToStringAmtEx();
                lblReceivable.Text = "应收：" + payDisplay.Receivable.ToStringAmtEx();
            }
            else
            {
                lblAccepted.Text = "已退：" + payDisplay.Accepted.ToStringAmtEx();
                lblGiveChange.Text = string.Empty;
                lblReceivable.Text = "应退：" + payDisplay.Receivable.ToStringAmtEx();
            }
            // AutoCloseFrmTime is in seconds; for example, 5 gives 5000 ms.
            timerShow.Interval = SysPara.Instance.setupOpSet.AutoCloseFrmTime * 1000;
            // The handler is detached first so only one stays attached.
            timerShow.Tick -= t_Tick;
            timerShow.Tick += t_Tick;
            timerShow.Start();
        }

        /// <summary>
        /// 界面关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void t_Tick(object sender, EventArgs e)
        {
            // The timer is stopped only when it hides a visible panel; if the panel is already
            // hidden, the tick does nothing and the timer keeps running.
            if (panlPayDisplay.Visible == true)
            {
                panlPayDisplay.Visible = false;
                ((System.Windows.Forms.Timer)sender).Stop();
            }
        }
        #region 联网

        private void lblNet_Click(object sender, EventArgs e)
        {
            // The click ignores the returned result.
            NetControl();
        }
        /// <summary>
        /// 强制断联
        /// </summary>
        /// <returns></returns>
        public bool NetControl()
        {
            // The label text is the mode state: "联网" means online and switches to offline, and any
            // other text (offline, logging in, or online but not logged in) tries to reconnect.
            if (lblNet.Text == "联网")
            {
                //断网
                lblNet.Text = "断网";
                SysPara.LostNet = true;
                SysPara.Net = false;
                return true;
            }
            else
            {
                try
                {
                    // TestBussNet must finish within SysPara.LostNetTimeout; if it times out or
                    // returns false, the till stays offline.
                    var isOk = RunTimeout.RunTaskWithTimeout(TestBussNet, SysPara.LostNetTimeout);
                    if (isOk)
                    {
                        BizSysOper biz = new BizSysOper();
                        UserInfo model = new UserInfo();
                        //未登录
                        if (string.IsNullOrEmpty(SysPara.Key))
                        {
                            // While oldNet is conning, nothing changes here, yet the method still
                            // returns true.
                            if (oldNet != NetState.conning)
                            {
                                model.iSoftid = SysPara.softid;
                                model.sIsfast = "0";
                                model.sUserId = SysPara.operId;
                                model.sUserPwd = SysPara.Pwd;
                                SysPara.LostNet = false;
                                lblNet.Text = "正在登录...";
                                // Logs in with the stored soft id, operator and password; on
                                // success, the returned key marks the till as logged in for later
                                // calls.
                                var result = biz.LoginSvr(model);
                                if (result.bResult)
                                {
                                    SysPara.Net = true;
                                    SysPara.LostNet = false;
                                    SysPara.Key = result.sKey;
                                    lblNet.Text = "联网";
                                    UpdateData();
                                    oldNet = NetState.success;
                                }
                                else
                                {
                                    lblNet.Text = "联网,未登录";
                                    SysPara.Net = true;
                                    SysPara.LostNet = false;
                                    // Login failed, but the network works, so the till is marked
                                    // online and the connect handler is run directly.
                                    bntConNet_Click(null, null);
                                }
                            }
                        }
                        else
                        {
                            // With a key already held, no new login is needed; the till just
                            // switches back online and refreshes data.
                            SysPara.Net = true;
                            SysPara.LostNet = false;
                            lblNet.Text = "联网";
                            UpdateData();
                            oldNet = NetState.success;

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
                    // An exception during the test or login is logged, and the flags set before it
                    // stay as they were.
                    Log.WriteLog(typeof(FrmMain2), ex);
                    return false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Disposes the form's component container before the base form when called from Dispose().
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
