/*
 * Applies buy-and-give promotions to the sale detail grid (dgvSaleDetail) and keeps the sales
 * form's footer state in step. UpdatePayList reprices grid rows or adds gift rows, and
 * AddDataGridView fills the row at flowId - 1 and then advances flowId. OrderRecalculatePrice
 * sends the current items to the service and rebuilds the grid from the result, keeping that
 * result in the static listUserItem. PayDisplay shows a payment panel that t_Tick hides after a
 * set number of seconds, and NetControl switches between online and offline modes, logging in when
 * needed.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.DataHandler;
using MILELOR.Cloud.POS.BLL.Promotion;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Colund.POS.BLL;
using MILELOR.Pay;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// 存储当前的促销计算后的产品信息
        /// </summary>
        public static List<UserItem> listUserItem;

        /// <summary>
        /// 更新已付列表
        /// </summary>
        /// <param name="moreAddList"></param>
        public void UpdatePayList(List<BizSaleMoreAdd> moreAddList)
        {
            // Collects rows that DealWithMainUserItem adds in the coupon and goods sections;
            // section 3 searches it by flow_id to find the amount to rebalance.
            List<DataGridViewRow> addList = new List<DataGridViewRow>();//量变件赠产品集合

            //1、满赠中的买A赠B或买A赠C
            List<BizSaleMoreAdd> changeList = moreAddList.Where(t => t.GiveType == (int)SendType.Material && t.SendDetail.GiveType == (int)CalcType.SendMoney).ToList();
            // Section 1 takes material gifts whose send detail is priced by money: part or all of
            // a qualifying row is resold at a fixed gift price.
            if (changeList.Any())
            {
                foreach (BizSaleMoreAdd item in changeList)
                {
                    // GetEnoughMoreAdd fills listColor and dic; dic keys are used below as 1-based
                    // grid row numbers and its values as the quantity that gets the gift price.
                    Dictionary<int, bi_item> listColor = new Dictionary<int, bi_item>();

                    Dictionary<int, string> dic = new Dictionary<int, string>();
                    // A null result means this promotion is not applied, so it is skipped.
                    BizSaleMoreAdd changeMoreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(item, dgvSaleDetail.Rows, true, dic, listColor);
                    if (changeMoreAdd == null)
                    {
                        continue;
                    }
                    // The gift item comes from AddShopGoods; without it, or without any listColor
                    // entry, no row is changed.
                    bi_item itemInfo = changeMoreAdd.AddShopGoods(SysPara.softid);
                    if (itemInfo == null)
                        continue;
                    if (!listColor.Any())
                        continue;
                    foreach (var key in dic)
                    {
                        // Skips row numbers that have no item in listColor; a missing key yields a
                        // default pair whose Value is null.
                        if (listColor.LastOrDefault(t => t.Key == key.Key).Value == null)
                            continue;
                        // Unit gift price, for example AddAmt 10 over GiveAmtqty 2 gives 5; a
                        // GiveAmtqty of zero makes decimal division throw DivideByZeroException.
                        decimal sendPrice = changeMoreAdd.SendDetail.AddAmt / changeMoreAdd.SendDetail.GiveAmtqty;
                        decimal qty = UtilityHandler.ToDecimal(dgvSaleDetail.Rows[key.Key - 1].Cells[cs_item_qty].Value);
                        decimal price = UtilityHandler.ToDecimal(dgvSaleDetail.Rows[key.Key - 1].Cells["sale_price"].Value);
                        // When the row quantity fits within the entitled quantity, the whole row
                        // is repriced at sendPrice; otherwise the row is split. Example: qty 5,
                        // entitled 2, price 30, sendPrice 5 leaves this row at qty 3 and amount
                        // 90, and adds a new row with qty 2 and amount 10.
                        if (qty <= UtilityHandler.ToDecimal(key.Value))
                        {
                            // Tags the row with spec type C0, its display text and the promotion
                            // sheet number so the row is recognised as a promotion row.
                            dgvSaleDetail.Rows[key.Key - 1].Cells[cs_spec_type].Value = CommonNames.CmnSpecTypeC0;
                            dgvSaleDetail.Rows[key.Key - 1].Cells["discount_info"].Value = BizCommon.GetSpecType(CommonNames.CmnSpecTypeC0);
                            dgvSaleDetail.Rows[key.Key - 1].Cells["SpecSheet"].Value = changeMoreAdd.SheetNo;
                            dgvSaleDetail.Rows[key.Key - 1].Cells["sale_price"].Value = BizCommon.FormatPrice(sendPrice);
                            dgvSaleDetail.Rows[key.Key - 1].Cells[cs_sale_amt].Value = BizCommon.FormatPrice(sendPrice * qty);
                        }
                        else
                        {
                            decimal sendpriceQty = qty - UtilityHandler.ToDecimal(key.Value);
                            dgvSaleDetail.Rows[key.Key - 1].Cells[cs_item_qty].Value = sendpriceQty;
                            dgvSaleDetail.Rows[key.Key - 1].Cells[cs_sale_amt].Value = BizCommon.FormatPrice(price * sendpriceQty);
                            // The entitled part goes into a new row at flowId, priced at
                            // sendPrice.
                            AddDataGridView(itemInfo, item, UtilityHandler.ToDecimal(key.Value), sendPrice);
                        }
                    }
                }
            }
            //2、赠券中的满A赠B或满A，赠物品赠送C

            List<BizSaleMoreAdd> cuponList = moreAddList.Where(t => t.GiveType == (int)SendType.Cupon).ToList();
            // Section 2 handles coupon promotions: every row holding an item is passed to
            // DealWithMainUserItem with spec type C2, and totals are recomputed afterwards.
            if (cuponList.Any())
            {
                foreach (BizSaleMoreAdd item in cuponList)
                {
                    BizSaleMoreAdd changeMoreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(item, dgvSaleDetail.Rows, true, null, null);
                    if (changeMoreAdd != null)
                    {
                        foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                        {
                            if (row != null && row.Cells["bi_item"].Value != null)
                            {
                                BizSalePriceInstance.Instance.DealWithMainUserItem(row, changeMoreAdd, addList, CommonNames.CmnSpecTypeC2);
                            }
                        }
                    }
                }
                StatisTotal(true);
            }
            //3、满A赠B或满A，赠物品赠送B或满A，赠物品赠送C
            List<BizSaleMoreAdd> monetList = moreAddList.Where(t => t.GiveType == (int)SendType.Material && t.SendDetail.GiveType == (int)CalcType.SendGoods).ToList();
            // Section 3 handles material gifts sent as goods; qualifying rows are tagged C1.
            if (monetList.Any())
            {
                foreach (BizSaleMoreAdd item in monetList)
                {
                    BizSaleMoreAdd changeMoreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(item, dgvSaleDetail.Rows, true, null, null);
                    if (changeMoreAdd != null)
                    {
                        // Maps flow_id to sale amount for the rows DealWithMainUserItem reports as
                        // qualifying; Dictionary.Add throws on a repeated flow_id.
                        Dictionary<int, decimal> keyList = new Dictionary<int, decimal>();
                        foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                        {
                            if (row != null && row.Cells["bi_item"].Value != null)
                            {
                                bool isEnough = BizSalePriceInstance.Instance.DealWithMainUserItem(row, changeMoreAdd, addList, CommonNames.CmnSpecTypeC1);
                                if (isEnough)
                                {
                                    keyList.Add(UtilityHandler.ToIntEx(row.Cells["flow_id"].Value), UtilityHandler.ToDecimal(row.Cells[cs_sale_amt].Value));
                                }
                            }
                        }

                        if (keyList.Count > 0)
                        {
                            decimal totalAmt = keyList.Sum(t => t.Value);
                            // The qualifying rows must add up to TotalAmt - GiveAmtqty, and any
                            // difference is absorbed by one row. Example: a target of 100 - 10 =
                            // 90 with rows of 40.01 and 50.00 gives 90.01; a row holding 40.01
                            // becomes 90 - (90.01 - 40.01) = 40.00.
                            if (totalAmt != changeMoreAdd.TotalAmt - changeMoreAdd.SendDetail.GiveAmtqty)
                            {
                                // Takes the first entry that keyList enumerates; its row is found
                                // in addList by flow_id.
                                var lastOrder = keyList.FirstOrDefault().Key;

                                DataGridViewRow lastRow = addList.FirstOrDefault(t => t.Cells["flow_id"].Value != null && UtilityHandler.ToIntEx(t.Cells["flow_id"].Value) == lastOrder);
                                if (lastRow != null)
                                {
                                    decimal sureMoney = UtilityHandler.ToDecimal(lastRow.Cells[cs_sale_amt].Value);
                                    // flow_id is 1-based, so one is subtracted to index the grid
                                    // rows.
                                    lastOrder = lastOrder - 1;
                                    dgvSaleDetail.Rows[lastOrder].Cells[cs_sale_amt].Value = changeMoreAdd.TotalAmt - changeMoreAdd.SendDetail.GiveAmtqty - (totalAmt - sureMoney);
                                    // Unit price is recomputed as amount over quantity; a zero
                                    // quantity makes the division throw.
                                    dgvSaleDetail.Rows[lastOrder].Cells["sale_price"].Value = UtilityHandler.ToDecimal(dgvSaleDetail.Rows[lastOrder].Cells[cs_sale_amt].Value) / UtilityHandler.ToDecimal(dgvSaleDetail.Rows[lastOrder].Cells[cs_item_qty].Value);
                                }
                            }
                        }
                    }
                }
            }

            // Totals are refreshed after all three sections, whether or not any promotion applied.
            StatisTotal(true);
        }

        /// <summary>
        /// Writes a gift line into the existing grid row at index flowId - 1, priced at sendPrice
        /// with spec type C0 and the promotion sheet number, then increments flowId so the next
        /// call fills the following row; the row must already exist.
        /// </summary>
        private void AddDataGridView(bi_item itemInfo, BizSaleMoreAdd moreAdd, decimal sendQty, decimal sendPrice)
        {
            int drindex = flowId - 1;
            var row = dgvSaleDetail.Rows[drindex];
            row.Cells["flow_id"].Value = flowId;//行号
            row.Cells["org_price"].Value = BizCommon.FormatPrice(itemInfo.sale_prc);//原价
            // A blank barcode falls back to item_subno.
            if (string.IsNullOrWhiteSpace(itemInfo.item_barcode))
                row.Cells["barcode"].Value = itemInfo.item_subno;//条码
            else
                row.Cells["barcode"].Value = itemInfo.item_barcode;//条码
            row.Cells[cs_item_name].Value = itemInfo.item_name;//商品名称
            // Unit type "B" shows maxunit_no, any other value shows unit_no.
            row.Cells["item_unit"].Value = itemInfo.unit_type == "B" ? itemInfo.maxunit_no : itemInfo.unit_no;//单位
            row.Cells["item_size"].Value = itemInfo.item_size;//item尺码


            row.Cells["round_amt"].Value = "0.00";
            row.Cells["discount_info"].Value = BizCommon.GetSpecType(CommonNames.CmnSpecTypeC0);
            row.Cells[cs_spec_type].Value = CommonNames.CmnSpecTypeC0;
            row.Cells["SpecSheet"].Value = moreAdd.SheetNo;
            row.Cells[cs_pos_memo].Value = string.Empty;
            row.Cells["bi_item"].Value = itemInfo;//商品档案
            row.Cells["unit_type"].Value = itemInfo.unit_type;
            row.Cells["shopAttributeEx"].Value = "";
            // Color and size columns are filled only for the jewellery trade.
            if (SysPara.Trade == PosTrade.Jewellery)
            {
                row.Cells["item_color"].Value = itemInfo.color_name;//颜色
                row.Cells["item_cm"].Value = itemInfo.cm_name;
                row.Cells["color_id"].Value = itemInfo.color_id;
                row.Cells["cm_id"].Value = itemInfo.cm_id;
                row.Cells["colorcm_bar"].Value = itemInfo.colorcm_bar;
            }
            row.Cells["sale_man"].Value = saleMan;//营业员
            row.Cells["sale_manname"].Value = BizSysOper.GetSaleManName(saleMan);//营业员
            row.Cells[cs_item_qty].Value = BizCommon.FormatQty(sendQty);//销售数量
            // Amount is quantity times gift price, for example 2 × 5 = 10.00.
            row.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(sendQty * sendPrice);//销售金额
            row.Cells["sale_price"].Value = BizCommon.FormatPrice(sendPrice);//销售价格
            flowId++;
        }

        private void LoadAutoLoadTimer()
        {
            // The timer is stopped first and restarts only when auto notify is on or a sound path
            // is set; ShopTime is in seconds, so 30 gives an interval of 30000 ms.
            tmrGetShopOrder.Stop();
            if (BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify || !string.IsNullOrWhiteSpace(BizTimeLoadInstance.Instance.setupSet.setupOpSet.SoundPath))
            {
                tmrGetShopOrder.Interval = 1000 * BizTimeLoadInstance.Instance.setupSet.setupOpSet.ShopTime;
                tmrGetShopOrder.Start();
            }
        }

        private void OrderRecalculatePrice()
        {
            try
            {
                // GetUserItemInfoToSave runs first, then listUserItem is sent as OldDatas with the
                // VIP type number, which is null when there is no VIP info.
                GetUserItemInfoToSave();
                PromotionComputingCenter<UserItem> data = new PromotionComputingCenter<UserItem>();
                data.VipTypeNo = this.vipData.VipInfo?.viptype_no;
                data.OldDatas = listUserItem;
                data = service.OrderRecalculatePrice(data);
                // Results are used only when Datas is non-empty, so a null or empty reply leaves
                // the grid and listUserItem unchanged.
                if (data != null && data.Datas != null && data.Datas.Count > 0)
                {
                    // The grid is rebuilt only for SaleOutList or ChangeGoods sales that already
                    // have rows, but listUserItem takes the new data in every non-empty case.
                    if (dgvSaleDetail.Rows.Count > 0 && (sellWay == SellWay.SaleOutList || sellWay == SellWay.ChangeGoods))
                    {
                        flowId = 1;
                        dgvSaleDetail.Rows.Clear();
                        // Fifty blank rows are added up front, and one more is added whenever
                        // flowId reaches the row count, so each item has a row to fill.
                        dgvSaleDetail.Rows.Add(50);
                        dgvSaleDetail.Update();
                        foreach (var item in data.Datas)
                        {
                            if (flowId >= dgvSaleDetail.Rows.Count)
                            {
                                dgvSaleDetail.Rows.Add(1);
                            }
                            bi_item itemInfo = item.itemInfo;
                            // Items without itemInfo are skipped and do not use up a row number.
                            if (itemInfo != null)
                            {
                                int drindex = flowId - 1;
                                CopyDgvData(drindex, null, itemInfo, item, item.power_id);
                                // The salesperson label comes from the first item, cut to six
                                // characters plus "..." when it is longer.
                                if (flowId == 1)
                                    lblSaleMan.Text = item.SaleManName.Length > 6 ? item.SaleManName.Substring(0, 6) + "..." : item.SaleManName;
                                flowId++;
                            }
                        }
                        StatisTotal(false);
                    }
                    listUserItem = data.Datas;
                }

            }
            catch (Exception e)
            {
                MessageBoxEx.Show("买送类促销计算失败：" + e.Message);
                Log.Error(e);
            }
        }

        public void PayDisplay(PayDisplayOrderInfo payDisplay)
        {
            // Does nothing when showing change is turned off, and hides the panel when the
            // auto-close time is zero or less.
            if (!setupSet.setupOpSet.IsShowZL)
                return;
            if (!(setupSet.setupOpSet.AutoCloseFrmTime > 0))
                panlPayDisplay.Visible = false;
            else
            {
                panlPayDisplay.Visible = true;
                // Refund orders show refunded and to-refund amounts and leave the change label
                // blank.
                if (sellWay != SellWay.SaleoutOrderRefund)
                {
                    lblAccepted.Text = "付款：" + UtilityHandler.ToStringAmtEx(payDisplay.Accepted);
                    lblGiveChange.Text = "找零：" + UtilityHandler.ToStringAmtEx(payDisplay.GiveChange);
                    lblReceivable.Text = "应收：" + UtilityHandler.ToStringAmtEx(payDisplay.Receivable);
                }
                else
                {
                    lblAccepted.Text = "已退：" + UtilityHandler.ToStringAmtEx(payDisplay.Accepted);
                    lblGiveChange.Text = string.Empty;
                    lblReceivable.Text = "应退：" + UtilityHandler.ToStringAmtEx(payDisplay.Receivable);
                }
                timerShow.Interval = setupSet.setupOpSet.AutoCloseFrmTime * 1000;
                // Removing the handler before adding it keeps only one subscription however often
                // PayDisplay is called.
                timerShow.Tick -= t_Tick;
                timerShow.Tick += t_Tick;
                timerShow.Start();
            }
        }

        private void t_Tick(object sender, EventArgs e)
        {
            // Hides the panel and stops the timer; if the panel is already hidden, the tick does
            // nothing and the timer keeps running.
            if (panlPayDisplay.Visible)
            {
                panlPayDisplay.Visible = false;
                (sender as Timer).Stop();
            }
        }

        #region 窗体底部

        private void lblNet_Click(object sender, EventArgs e)
        {
            NetControl();
        }

        /// <summary>
        /// 联网、断网处理
        /// </summary>
        public bool NetControl()
        {
            // Going offline needs no checks: it sets the flags and always succeeds.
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
                    //判断网络
                    bool isNet = RunTimeout.RunTaskWithTimeout<bool>(TestBussNet, SysPara.LostNetTimeout);
                    if (!isNet)
                    {
                        MessageBoxEx.Show("网络不佳或无法连接网络，无法进入联网模式！");
                        return false;
                    }

                    BizSysOper bizSysOper = new BizSysOper();
                    UserInfo user = new UserInfo();
                    // An existing session key goes straight back online and refreshes data without
                    // a new login.
                    if (!string.IsNullOrEmpty(SysPara.Key))
                    {
                        SysPara.Net = true;
                        SysPara.LostNet = false;
                        lblNet.Text = "联网";
                        UpdateData();
                        oldNet = NetState.Refresh;
                        return true;
                    }
                    // A login is tried only when oldNet is not Configuration; in that state the
                    // method returns true without changing the flags or the label.
                    if (oldNet != NetState.Configuration)
                    {
                        user.iSoftid = SysPara.softid;
                        user.sIsfast = "0";
                        user.sUserId = SysPara.operId;
                        user.sUserPwd = SysPara.Pwd;
                        SysPara.LostNet = false;
                        lblNet.Text = "正在登录...";
                        LoginUserResult result = bizSysOper.LoginSvr(user);
                        if (result.bResult)
                        {
                            SysPara.Net = true;
                            SysPara.LostNet = false;
                            SysPara.Key = result.sKey;
                            lblNet.Text = "联网";
                            UpdateData();
                            oldNet = NetState.Refresh;
                        }
                        else
                        {
                            // A failed login still marks the form as online, labels it as not
                            // logged in and calls the reconnect button handler.
                            lblNet.Text = "联网,未登录";
                            SysPara.Net = true;
                            SysPara.LostNet = false;
                            //显示重新连接按钮
                            this.bntConNet_Click(null, null);
                        }
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    // Any exception, including one from the timed network test, is logged and
                    // reported as failure.
                    Log.Error(ex);
                    return false;
                }
            }
        }

        #endregion 窗体底部

        private void panelLine6_Paint(object sender, PaintEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // The designer components container is disposed only on an explicit dispose, before
            // base disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
