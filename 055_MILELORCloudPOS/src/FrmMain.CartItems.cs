/*
 * Builds and maintains the cart lines of the sales screen. AddUserItem and AddFetchSaleItem fill
 * the shared paenEx control with price, unit and promotion data and append it to listUserItem.
 * AfterAddFetchSaleItemEx then rebuilds pnlSaleDetail from that list, numbers the lines and
 * recomputes the totals. Clicking a line makes it paenEx and shows its details; double-clicking
 * opens FrmItemDetail, then either re-adds the line through AddSpecSaleItem or checks its new
 * price against the lowest and purchase prices. StatisTotal sums the UserItem controls in the
 * panel, not listUserItem, so a line counts only once it has been placed in the panel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using MILELOR.Cloud.POS.Pay;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Pay;
using MILELOR.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// 添加到明细
        /// </summary>
        /// <param name="item">添加的商品</param>
        /// <param name="unitType">销售单位</param>
        /// <param name="sale_amt">销售金额</param>
        /// <param name="isClick">是否点击增加的</param>
        /// <param name="salePriceRet">取价结果</param>
        /// <param name="bConWeight">称重标记</param>
        /// <returns>是否添加成功</returns>
        private bool AddUserItem(bi_item item, string unitType, decimal sale_amt,bool isClick, SalePriceRet salePriceRet,bool bConWeight = false)
        {
            // paenEx must already hold the new UserItem, because this method only fills in its
            // fields. Unit type "B" prices the larger unit, and any other value prices the base
            // unit.
            if (unitType == "B")
            {
                paenEx.unit = item.maxunit_no;

                // 2021-01-21 连锁企业 大包装标准售价仍然从总部获取的问题
                if (SysPara.BranchNo != "0000")
                {
                    // For every BranchNo other than the one compared above, the big-unit price is
                    // looked up per branch with the unit code plus "S" ("BS" here). On success it
                    // overwrites item.big_saleprc, which the next step reads.
                    SalePriceRet salePriceRetNew = BizPrice.GetBranchPrice(item, unitType + "S");

                    if (salePriceRetNew.bResult)
                        item.big_saleprc = salePriceRetNew.Price.Value;
                }

                // The original price falls back to base price times unit factor when no big-unit
                // price is set; e.g. sale_prc 2.50, unit_factor 12 and big_saleprc 0 give org_prc
                // 30.00.
                paenEx.org_prc = item.big_saleprc == 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
            }
            else
            {
                paenEx.unit = item.unit_no;
                paenEx.org_prc = item.sale_prc;
            }

            // The charged price, rounding amount, promotion type and points flag all come from the
            // caller's price result, not from item.
            paenEx.round_amt = salePriceRet.roundAmt;
            paenEx.sale_prc = salePriceRet.Price.Value;
            paenEx.SpecType = salePriceRet.SaleType;
            paenEx.is_integral = salePriceRet.Is_integral ? "1" : "0";
            // For promotion type "40" the sheet reference is the item's master_id rather than the
            // price result's sheet number.
            if (salePriceRet.SaleType == "40")
                paenEx.SpecSheet = item.master_id.ToStringEx();//专柜活动返回主键ID
            else
                paenEx.SpecSheet = salePriceRet.SaleSheet_no;
            paenEx.item_qty = item.item_qty;
            
            // Items with flag "03" that are not itemcs_flag "1" need a price entered through
            // FrmItemEdit. Any result other than Yes returns false, and the line is not appended
            // to listUserItem even though paenEx has already been filled.
            if (item.item_flag == "03" && item.itemcs_flag != "1")
            {
                FrmItemEdit frm = new FrmItemEdit(OperType.Modify, item, unitType);
                frm.StartPosition = FormStartPosition.CenterScreen;
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    decimal value = frm.Result;
                    // The catalogue prices are saved first, so that the price engine can run once
                    // with the entered value as its base and then have the originals restored.
                    decimal org_prc = paenEx.itemInfo.sale_prc;
                    decimal itemInfoBigSalePrc = paenEx.itemInfo.big_saleprc;
                    paenEx.org_prc = value;
                    // Setting item.sale_prc and item.big_saleprc to the entered value makes
                    // GetSalePrice apply VIP and promotion rules on top of it. The two assignments
                    // after the lookup put the saved values back.
                    paenEx.sale_prc = item.sale_prc = item.big_saleprc = paenEx.org_prc;

                    //重新取价格
                    paenEx.sale_prc =
                        BizPrice.GetSalePrice(item, unitType, vipType, false,
                            0, vipInfo , 0).Price.ToDecimal();
                    item.sale_prc = org_prc;
                    item.big_saleprc = itemInfoBigSalePrc;
                    // The amount passed in by the caller is discarded and recomputed from the
                    // repriced value and the line quantity.
                    sale_amt = paenEx.sale_prc * paenEx.item_qty;
                    // 2020-07-31 改价成功后会丢失销售数量，需要变更价格
                    BizPrice.ChangePrice(paenEx, paenEx.sale_prc);
                }
                else
                {
                    return false;
                }
            }

            // When this setting is "2", the amount is rounded by GetPosdecimal and the cut-off
            // difference replaces the round_amt taken from the price result. For example, if 10.37
            // were rounded to 10.30, round_amt would become 0.07 and sale_amt 10.30. With no
            // difference, round_amt keeps the price result's value.
            var isMoneyRudPrAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
            // 销售金额处理特殊规则
            if (isMoneyRudPrAmt == "2")
            {
                var posSalePriceAmt = BizPrice.GetPosdecimal(sale_amt);
                if (posSalePriceAmt != sale_amt)
                {
                    // 如果有尾差，则需要增加尾差处理
                    paenEx.round_amt = sale_amt - posSalePriceAmt;
                }
                sale_amt = posSalePriceAmt;
            }

            paenEx.sale_amt = sale_amt;
            paenEx.unit_type = unitType;
            paenEx.ButtonLostColor = Color.FromArgb(253, 251, 252);
            paenEx.ButtonGotColor = Color.FromArgb(196, 212, 186);
            paenEx.Width = pnlSaleDetail.Width;
            paenEx.Dock = DockStyle.Top;
            paenEx.BorderType = DockStyle.Bottom;
            // Batch number, production date and validity come from paenEx.itemInfo rather than
            // from the item argument.
            paenEx.pcNo = paenEx.itemInfo.pcNo;
            paenEx.birthDate = paenEx.itemInfo.birthDate;
            paenEx.validDate = paenEx.itemInfo.valid_days;

            // Every line gets the click handler. Editing by double-click is wired only for items
            // with a non-zero item_id that are not itemcs_flag "1".
            paenEx.Click += saleItem_Click;
            if (item.item_id != 0 && item.itemcs_flag != "1")
            {
                paenEx.DoubleClick += saleItem_DoubleClick;
            }
            // Weighed additions are also recorded through AddToWeightList.
            if (bConWeight)
            {
                AddToWeightList(paenEx);
            }
            // The line is only appended to listUserItem here. It shows in pnlSaleDetail, and is
            // counted by StatisTotal, only after the panel is rebuilt from the list.
            listUserItem.Add(paenEx);
            return true;
        }

        /// <summary>
        /// Collects display data from the UserItem controls in pnlSaleDetail. From another thread,
        /// the scan runs on the UI thread through a blocking Invoke, so the list is complete when
        /// the method returns.
        /// </summary>
        private List<DisplayItemInfo> GetItemLst()
        {
            var itemLst = new List<DisplayItemInfo>();
            if (pnlSaleDetail.InvokeRequired)
            {
                pnlSaleDetail.Invoke(new ThreadStart(() =>
                {
                    foreach (var control in pnlSaleDetail.Controls)
                    {
                        if (control is UserItem)
                        {
                            // Inserting at index 0 reverses the control order, so the last control
                            // in the collection comes first in the result.
                            itemLst.Insert(0, GetDisplayItemInfo((UserItem)control));
                        }
                    }
                }));
            }
            else
            {
                foreach (var control in pnlSaleDetail.Controls)
                {
                    if (control is UserItem)
                    {
                        itemLst.Insert(0, GetDisplayItemInfo((UserItem)control));
                    }
                }
            }
            return itemLst;
        }

        /// <summary>
        /// Prices and amounts are formatted with two decimals and quantities with three.
        /// </summary>
        private DisplayItemInfo GetDisplayItemInfo(UserItem tmp)
        {
            var info = new DisplayItemInfo();
            info.sort = tmp.Order;
            info.itemName = tmp.itemInfo.item_name;
            info.itemPrc = tmp.sale_prc.ToString("0.00");
            info.itemOrg = tmp.org_prc.ToString("0.00");
            // 2020-02-17 退货的时候改为显示负值
            if (sellWay == SellWay.退货)
            {
                info.itemQty = "-" + (Math.Abs(tmp.item_qty).ToString("0.000"));
                info.itemAmt = "-" + (Math.Abs(tmp.sale_amt).ToString("0.00"));
            }
            else
            {
                info.itemQty = tmp.item_qty.ToString("0.000");
                info.itemAmt = tmp.sale_amt.ToString("0.00");
            }
            return info;
        }

        /// <summary>
        /// 添加提取单的销售单明细
        /// </summary>
        /// <param name="item">商品</param>
        /// <param name="is_Integral">积分标记</param>
        private void AddFetchSaleItem(pos_bi_item item, bool is_Integral)
        {
            // Rebuilds one line of a fetched held sale as a new UserItem in paenEx and appends it
            // to listUserItem; the panel is rebuilt later through AfterAddFetchSaleItem. Any
            // exception is logged and swallowed, and since the append is the last step, the line
            // is then not added.
            try {
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
                //销售单位
                string unitType = item.unit_type;
                decimal sale_amt = 0;
                // paenEx is replaced before the price check, so after the zero-price return it
                // refers to a line that was never appended.
                paenEx = new UserItem(UserItem.Style.普通, item);
                // The item is repriced with the current VIP and points state. This result decides
                // the refusal below and supplies the price for SI, SC and SP promotion lines.
                SalePriceRet salePriceRet = BizPrice.GetSalePrice(item, unitType, vipType, isIntegral, 0, vipInfo, 0);
                if (salePriceRet.Price.Value == 0 && item.item_flag != "03")
                {
                    MessageBoxEx.Show(this, "价格未录入,不能销售！");
                    return;
                }
                // For itemcs_flag "1" the amount is the price alone, whatever the quantity;
                // otherwise it is price times quantity, e.g. 3.50 x 4 = 14.00.
                if (item.itemcs_flag == "1")
                    sale_amt = salePriceRet.Price.Value;
                else
                    sale_amt = salePriceRet.Price.Value * item.item_qty;

                // 限量套餐：套餐货品所有子项必须扫描绑定，此处拼价返回限量不为0，而且单品+数量都相同时串货的子项码扫desc_100330
                if (salePriceRet.Limit_Qty > 0 && salePriceRet.Limit_Type == 1 && !string.IsNullOrEmpty(item.spec_sheet))
                {
                    // haveSpec is one of the conditions saleItem_DoubleClick checks on itemInfo
                    // before re-adding a line through AddSpecSaleItem.
                    item.haveSpec = true;
                }
                if (item.item_flag== "03")
                {
                    item.sale_oldPrc = item.real_prc.Value;
                }
                // By default the line keeps the price, amount and promotion stored with the held
                // sale, so a fetched order is charged as it was saved.
                paenEx.sale_prc = item.real_prc.Value;
                paenEx.sale_amt = item.real_amt.Value;
                paenEx.SpecSheet = item.spec_sheet;
                paenEx.SpecType = item.spec_type;
                paenEx.org_prc = item.org_prc;
                // Lines under promotion types SI, SC or SP are repriced instead, using the current
                // price result and the amount computed above.
                if (item.spec_type == "SI" || item.spec_type == "SC" || item.spec_type == "SP")
                {
                    paenEx.sale_prc = salePriceRet.Price.Value;
                    paenEx.sale_amt = sale_amt;
                    paenEx.SpecType = salePriceRet.SaleType;
                    paenEx.SpecSheet = salePriceRet.SaleSheet_no;
                }
                paenEx.SaleMan = item.sale_man;
                // The salesman label ends up showing the salesman of the last line fetched.
                lblSaleMan.Text = BizSysOper.GetSaleManName(item.sale_man);
                paenEx.SaleManName = lblSaleMan.Text;
                paenEx.is_integral = is_Integral ? "1" : "0";
                paenEx.item_qty = item.item_qty;
                paenEx.unit = unitType == "A" ? item.unit_no : item.maxunit_no;
                paenEx.unit_type = unitType;
                paenEx.ButtonLostColor = Color.FromArgb(253, 251, 252);
                paenEx.ButtonGotColor = Color.FromArgb(196, 212, 186);
                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                paenEx.Click += saleItem_Click;
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    paenEx.DoubleClick += saleItem_DoubleClick;
                }
                // A memo containing the marker text flags the line as having had its total
                // changed. The marker is stripped before the memo is copied to strReMark, which
                // therefore holds the last line's memo.
                string sale_memo = item.sale_memo;
                if (sale_memo.Contains("金额修改"))
                {
                    paenEx.IsChangeTotalPrice = true;
                    item.sale_memo = sale_memo.Replace("金额修改", "");
                }
                else
                {
                    paenEx.IsChangeTotalPrice = false;
                }

                strReMark = item.sale_memo;
                paenEx.itemInfo.scan_source = item.scan_source;
                paenEx.pcNo = item.pcNo;
                paenEx.birthDate = item.birthDate;
                paenEx.validDate = item.valid_days;
                // Flag "05" items get a master item id; all other items get auto-split info.
                if (item.item_flag == "05")
                {
                    paenEx.levelItemId = bizItemInfo.GetItemMasterId(item.item_id);
                }
                else
                {
                    paenEx.splitId = bizItemInfo.GetAutoSplitInfo(item.item_id);
                }
                listUserItem.Add(paenEx);
            }
            catch (Exception ex) {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 处理提取单不足，需要补零售单的
        /// </summary>
        /// <param name="fetchSaleNo">提取单号</param>
        /// <param name="listNo">缺少商品的明细</param>
        private void ShowFrmFetchNoStock(string fetchSaleNo, List<pos_bi_item> listNo)
        {
            // Items the dialog raises through AddItemMain are handled by AddItemBuy, so the
            // handler has to be attached before ShowDialog.
            using (var frm = new FrmFetchNoStock(listNo))
            {
                frm.AddItemMain += AddItemBuy;
                var result = frm.ShowDialog();
                if (result != DialogResult.OK)
                {
                    AfterAddFetchSaleItem();
                    return;
                }
            }
            // The held order is deleted only after the shortage dialog returns OK. On cancel it is
            // kept; the items already accepted are counted either way.
            bizSale.Del(fetchSaleNo);
            AfterAddFetchSaleItem();
        }

        /// <summary>
        /// The panel rebuild touches controls, so when this is called from a worker thread it is
        /// marshalled onto the UI thread with a blocking Invoke.
        /// </summary>
        private void AfterAddFetchSaleItem()
        {
            if (InvokeRequired)
            {
                Invoke(new ThreadStart(() =>
                {
                    AfterAddFetchSaleItemEx();
                }));
            }
            else {
                AfterAddFetchSaleItemEx();
            }
        }

        /// <summary>
        /// The panel is cleared and refilled from listUserItem, so any control not in that list
        /// disappears from the cart.
        /// </summary>
        private void AfterAddFetchSaleItemEx()
        {
            pnlSaleDetail.Controls.Clear();   //20260319 将item加入pane里面防止看不到
            // In one pass, element k gets Order k+1, only the last element is Checked, and the
            // controls are added newest first. Older lines are hidden once the rows from them to
            // the end exceed the panel height, with paenEx's height used for every row; e.g. 10
            // lines of height 40 in a 200-pixel panel hide elements 0 to 4.
            for (int i = 0; i < listUserItem.Count; i++)
            {
                listUserItem[listUserItem.Count - i - 1].Order = listUserItem.Count - i;
                listUserItem[i].Checked =
                    listUserItem.Count - 1 == i;
                if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                {
                    listUserItem[i].Visible = false;
                }
                pnlSaleDetail.Controls.Add(listUserItem[listUserItem.Count - i - 1]);
            }
            // The message bar and paging reflect paenEx, the last line handled, and the totals are
            // recomputed from the rebuilt panel.
            SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
            ShowLeftPagePanel(listUserItem.Count);
            StatisTotal();
        }

        /// <summary>
        /// 添加提取单的销售单明细
        /// </summary>
        /// <param name="item">商品</param>
        /// <param name="is_Integral">积分标记</param>
        private void AddFetchSaleItem_20260128(pos_bi_item item, bool is_Integral)
        {
            // Runs the same steps as AddFetchSaleItem and then rebuilds pnlSaleDetail and the
            // totals immediately, inside the same try.
            try {
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
                //销售单位
                string unitType = item.unit_type;
                decimal sale_amt = 0;
                paenEx = new UserItem( UserItem.Style.普通, item);
                SalePriceRet salePriceRet = BizPrice.GetSalePrice(item, unitType, vipType, isIntegral, 0, vipInfo, 0);
                if (salePriceRet.Price.Value == 0 && item.item_flag != "03")
                {
                    MessageBoxEx.Show(this, "价格未录入,不能销售！");
                    return;
                }
                if (item.itemcs_flag == "1")
                    sale_amt = salePriceRet.Price.Value;
                else
                    sale_amt = salePriceRet.Price.Value * item.item_qty;

                // 限量套餐：套餐货品所有子项必须扫描绑定，此处拼价返回限量不为0，而且单品+数量都相同时串货的子项码扫desc_100330
                if (salePriceRet.Limit_Qty > 0 && salePriceRet.Limit_Type == 1 && !string.IsNullOrEmpty(item.spec_sheet))
                {
                    item.haveSpec = true;
                }
                if (item.item_flag== "03")
                {
                    item.sale_oldPrc = item.real_prc.Value;
                }
                paenEx.sale_prc = item.real_prc.Value;
                paenEx.sale_amt = item.real_amt.Value;
                paenEx.SpecSheet = item.spec_sheet;
                paenEx.SpecType = item.spec_type;
                paenEx.org_prc = item.org_prc;
                if (item.spec_type == "SI" || item.spec_type == "SC" || item.spec_type== "SP")
                {
                    paenEx.sale_prc = salePriceRet.Price.Value;
                    paenEx.sale_amt = sale_amt;
                    paenEx.SpecType = salePriceRet.SaleType;
                    paenEx.SpecSheet = salePriceRet.SaleSheet_no;
                }
                paenEx.SaleMan = item.sale_man;
                lblSaleMan.Text = BizSysOper.GetSaleManName(item.sale_man);
                paenEx.SaleManName = lblSaleMan.Text;
                paenEx.is_integral = is_Integral ? "1" : "0";
                paenEx.item_qty = item.item_qty;
                paenEx.unit = unitType == "A" ? item.unit_no : item.maxunit_no;
                paenEx.unit_type = unitType;
                paenEx.ButtonLostColor = Color.FromArgb(253, 251, 252);
                paenEx.ButtonGotColor = Color.FromArgb(196, 212, 186);
                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                paenEx.Click += saleItem_Click;
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    paenEx.DoubleClick += saleItem_DoubleClick;
                }
                string sale_memo = item.sale_memo;
                if (sale_memo.Contains("金额修改"))
                {
                    paenEx.IsChangeTotalPrice = true;
                    item.sale_memo = sale_memo.Replace("金额修改", "");
                }
                else
                {
                    paenEx.IsChangeTotalPrice = false;
                }

                strReMark = item.sale_memo;
                paenEx.itemInfo.scan_source = item.scan_source;
                paenEx.pcNo = item.pcNo;
                paenEx.birthDate = item.birthDate;
                paenEx.validDate = item.valid_days;
                if (item.item_flag == "05")
                {
                    paenEx.levelItemId = bizItemInfo.GetItemMasterId(item.item_id);
                }
                else
                {
                    paenEx.splitId = bizItemInfo.GetAutoSplitInfo(item.item_id);
                }
                listUserItem.Add(paenEx);
                // Each call clears and refills the whole panel, so adding n lines this way does n
                // full rebuilds.
                pnlSaleDetail.Controls.Clear();
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    listUserItem[listUserItem.Count - i - 1].Order = listUserItem.Count - i;
                    listUserItem[i].Checked =
                        listUserItem.Count - 1 == i;
                    if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                    {
                        listUserItem[i].Visible = false;
                    }
                    pnlSaleDetail.Controls.Add(listUserItem[listUserItem.Count - i - 1]);
                }
                SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
                ShowLeftPagePanel(listUserItem.Count);
                StatisTotal();

            }
            catch (Exception ex) {
                Log.Error(ex);
            }
        }

        //装载商品信息
        private void saleItem_Click(object sender, EventArgs e)
        {
            // The clicked line becomes paenEx, the shared current line that
            // AfterAddFetchSaleItemEx also reads.
            paenEx = (UserItem)sender;
            SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
            var mustInput = BizSystem.GetValue(SysIds.PosMustInputToItem, false);
            var notNeedInput = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
            // The salesman label follows the selected line only when either salesman-input setting
            // is "1".
            if (mustInput == "1" || notNeedInput == "1")
            {
                lblSaleMan.Text = ((UserItem)sender).SaleManName;
            }
            // The weight panel shows absolute values, so negative figures are displayed without a
            // sign.
            ucpnlWegiht.lblPrice.Text = BizCommon.FormatPrice(Math.Abs(paenEx.sale_prc));
            ucpnlWegiht.lblName.Text = paenEx.itemInfo.item_name;
            ucpnlWegiht.lblWeight.Text = BizCommon.FormatWeight(Math.Abs(paenEx.item_qty));
            ucpnlWegiht.lblAmt.Text = BizCommon.FormatPrice(Math.Abs(paenEx.sale_amt));
        }

        //修改销售单明细
        public void saleItem_DoubleClick(object sender, EventArgs e)
        {
            if (!(sender is UserItem)) return;
            isListen = false;
            UserItem uItem = (UserItem)sender;
            String itemCode = uItem.itemInfo.item_id.ToStringEx();
            // The quantity before editing is kept so that the dialog's change can be detected. A
            // dialog result other than OK returns before any repricing or price checks.
            decimal qty = 0.0M;
            qty = uItem.item_qty;

            string unitType = uItem.unit_type;
            int numoramt = 0;
            Log.Debug(string.Format("before numoramt:{0} haveSpec:{1} unitType:{2}",numoramt, uItem.itemInfo.haveSpec, unitType));
            using (FrmItemDetail frm = new FrmItemDetail(uItem, sellWay, vipType, isIntegral, vipInfo, sheetNo))
            {
                if (DialogResult.OK != frm.ShowDialog())
                {
                    return;
                }
                numoramt = frm.numoramt;
            }
            Log.Debug(string.Format("after numoramt:{0} haveSpec:{1} unitType:{2}", numoramt, uItem.itemInfo.haveSpec, uItem.unit_type));

            // Repricing runs on a CopyEntity copy of itemInfo, and the re-add branch changes that
            // copy and passes it on.
            bi_item item = CopyEntity<bi_item>(uItem.itemInfo);
            SalePriceRet salePriceRet = BizPrice.GetSalePrice(item, uItem.unit_type, vipType, isIntegral, 0, vipInfo, 0);

            //20240515 不要添加重复赠品
            if ((Math.Abs(uItem.item_qty) > Math.Abs(qty) && numoramt == 0 && uItem.itemInfo.haveSpec || unitType != uItem.unit_type) && salePriceRet.Limit_Type == 1 && salePriceRet.Limit_Qty > 0)
            {
                // This branch needs Limit_Type 1 and a positive Limit_Qty, plus either a changed
                // unit type or a grown absolute quantity with numoramt 0 on a haveSpec line.
                // Because && binds tighter than ||, the unit change alone is enough.
                Log.Debug(string.Format("uItem.item_qty:{0} qty:{1} salePriceRet.Limit_Type:{2} salePriceRet.Limit_Qty:{3}",uItem.item_qty,qty,salePriceRet.Limit_Type,salePriceRet.Limit_Qty));
                item.sale_oldPrc = uItem.sale_prc;
                item.unit_type = uItem.unit_type;
                item.haveSpec = false;
                // Quantity, edit price, memo and salesman are read from uItem before DelSameItem
                // removes it, and are then carried into AddSpecSaleItem with haveSpec cleared on
                // the copy.
                decimal itemQty = uItem.item_qty;
                decimal editPrice = 0.0M;
                if (uItem.EditPrice != null)
                {
                    editPrice = uItem.EditPrice;
                }
                string demo = uItem.item_demo;
                string saleMan = uItem.SaleMan;
                DelSameItem(uItem, true);
                item.item_qty = itemQty;
                this.AddSpecSaleItem(item, uItem.unit_type, sellWay, false, item.item_qty, uItem, false,false,false, editPrice,demo,saleMan);
            }
            else
            {
                // numoramt 0 clears the changed-total flag; numoramt 1 with IsCalculatePrice on
                // asks for authorization instead.
                if (numoramt == 0)
                {
                    uItem.IsChangeTotalPrice = false;
                }
                else if (numoramt == 1 && setupSet.setupOpSet.IsCalculatePrice)
                {
                    if (uItem.itemInfo.sale_prc != 0)
                    {
                        // The rights check receives the new price as a percentage of the list
                        // price, e.g. 8.00 against 10.00 gives 80. For unit A, the non-zero
                        // sale_prc check above keeps that divisor from being zero.
                        bool authorized = AuthOper.Authorized("A9", uItem.sale_prc / GetUnitListPrice(uItem) * 100, sheetNo, itemCode);
                        if (!authorized)
                        {
                            // If authorization is refused, the line goes back to catalogue price
                            // with no promotion.
                            uItem.SpecType = "";
                            uItem.sale_prc = GetUnitListPrice(uItem);
                            uItem.sale_amt = uItem.item_qty * uItem.sale_prc;
                            StatisTotal();
                            return;
                        }
                    }
                }
                // 销售  刷新购物车时  当前条目被删除  会报错
                UserItem uTmp = listUserItem.FirstOrDefault(t => t.Order == uItem.Order);
                // The flag is copied onto the listUserItem entry with the same Order, if that
                // entry still exists.
                if (uTmp != null)
                {
                    uTmp.IsChangeTotalPrice = uItem.IsChangeTotalPrice;
                }
                // Each panel line with the same item_id goes through ChangeQty. Outside SellWay.退货
                // mode, and for items not itemcs_flag "1", it is also checked against the lowest
                // and purchase prices; those checks read and reset uItem, not tmp.
                foreach (UserItem tmp in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    if (uItem.itemInfo.item_id == tmp.itemInfo.item_id)
                    {
                        // Quantities that are equal to three decimals are set back exactly to the
                        // saved value.
                        if (uItem.item_qty.ToStringAmtEx(3) == qty.ToStringAmtEx(3))
                        {
                            // 重新赋值减少非必要的修改
                            uItem.item_qty = qty;
                        }
                        ChangeQty(tmp);
                        if (sellWay != SellWay.退货 && uItem.itemInfo.itemcs_flag != "1")
                        {
                            //销售数量
                            decimal saleQty = uItem.item_qty;
                            //应收金额
                            decimal YSAmt = 0.0M;
                            // The floor scales with the unit; e.g. lowsale_prc 5.00, unit_factor 6
                            // and quantity 2 on unit B give 60.00. An amount below a positive
                            // floor resets the line to list price with no promotion.
                            if (uItem.unit_type == "A")
                                YSAmt = uItem.itemInfo.lowsale_prc * saleQty;
                            else if (uItem.unit_type == "B")
                                YSAmt = uItem.itemInfo.lowsale_prc * uItem.itemInfo.unit_factor * saleQty;

                            if (uItem.sale_amt < YSAmt && YSAmt > 0)
                            {
                                MessageBoxEx.Show("不能低于最低售价");
                                uItem.SpecType = "";
                                uItem.sale_prc = GetUnitListPrice(uItem);
                                uItem.sale_amt = uItem.item_qty * uItem.sale_prc;
                            }

                            //进价
                            decimal InPrice = uItem.itemInfo.in_prc;
                            // The purchase price compared is in_prc for unit A and big_inprc for
                            // unit B.
                            if (uItem.unit_type == "B")
                            {
                                InPrice = uItem.itemInfo.big_inprc;
                            }
                            if (uItem.sale_prc < InPrice)
                            {
                                // This setting decides what happens to a below-cost price. Empty
                                // or "0" refuses it and resets to list price, "1" accepts it
                                // silently, and "2" asks and resets only on No. Any other value
                                // accepts it.
                                var notAllowed = BizSystem.GetValue(SysIds.lessinPrice, false);
                                if (string.IsNullOrEmpty(notAllowed) || notAllowed == "0")
                                {
                                    MessageBoxEx.Show("不能低于进价");
                                    uItem.SpecType = "";
                                    uItem.sale_prc = GetUnitListPrice(uItem);
                                    uItem.sale_amt = uItem.item_qty * uItem.sale_prc;
                                }
                                else if (notAllowed == "1")
                                {
                                    continue;
                                }
                                else if (notAllowed == "2")
                                {
                                    if (MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==
                                   DialogResult.No)
                                    {
                                        uItem.SpecType = "";
                                        uItem.sale_prc = GetUnitListPrice(uItem);
                                        uItem.sale_amt = uItem.item_qty * uItem.sale_prc;
                                    }
                                }
                            }
                        }
                    }
                }
                // Totals and the message bar are refreshed after all matching lines have been
                // checked.
                StatisTotal();
                SetItemMsg(uItem.itemInfo, uItem.unit_type, uItem.sale_prc);
            }
        }

        /// <summary>
        /// Gives the list price of one unit of the line; e.g. unit B with sale_prc 1.20,
        /// unit_factor 10 and no big_saleprc gives 12.00.
        /// </summary>
        private decimal GetUnitListPrice(UserItem uItem)
        {
            if (uItem.unit_type == "B")
                return uItem.itemInfo.big_saleprc > 0 ? uItem.itemInfo.big_saleprc : uItem.itemInfo.sale_prc * uItem.itemInfo.unit_factor;
            return uItem.itemInfo.sale_prc;
        }

        /// <summary>
        /// Unit B shows the big-unit barcode, and the price is printed with two decimals.
        /// </summary>
        private void SetItemMsg(bi_item item, string unitType, decimal salePrc)
        {
            string name = item.item_name;
            string code = item.item_barcode;
            if (unitType == "B")
                code = item.big_barcode;
            lblMsg.Text = "名称:【" + name + "】" + "条码:【" + code + "】" + "价格:￥:" + salePrc.ToString("F2");
        }

        /// <summary>
        /// Caches the last total shown. Only an actual change pushes the amount to SetNfcAmt, so
        /// repeated StatisTotal calls with an unchanged total do not resend it.
        /// </summary>
        private decimal tmpAmt
        {
            get { return _tmpAmt; }
            set
            {
                if (_tmpAmt != value)
                {
                    _tmpAmt = value;
                    SetNfcAmt(value, true);
                }
            }
        }

        #region 统计金额合计
        //计算合计
        private void StatisTotal()
        {
            decimal tqty = 0.00M;
            decimal jscount = 0.00M;
            dTotal = 0.00M;
            decimal firstTotal = 0.00M;
            int firstTotal_i = 0;
            bool isWeigh = false;
            foreach (UserItem tmp in pnlSaleDetail.Controls.OfType<UserItem>())
            {
                // Each line is rounded to two decimals through its string form before summing, so
                // the total equals the sum of the amounts as formatted with two decimals.
                dTotal += Convert.ToDecimal(tmp.sale_amt.ToString("0.00"));
                tqty += tmp.item_qty;
                // Lines with item_flag "01" that are not itemcs_flag "1" count as one piece each,
                // and other lines add their absolute quantity; e.g. two such lines plus a line of
                // quantity 3 give 5.00.
                if (tmp.itemInfo.item_flag == "01" && tmp.itemInfo.itemcs_flag != "1")
                {
                    jscount += 1;
                }
                else
                {
                    jscount += Math.Abs(tmp.item_qty);
                }
                // firstTotal is the amount of the first UserItem in the panel's control
                // collection.
                if (firstTotal_i == 0)
                {
                    firstTotal = tmp.sale_amt;
                }
                firstTotal_i++;
                if (!isWeigh)
                {
                    // Any line with flag "01" switches the quantity label to three decimals.
                    if (tmp.itemInfo.item_flag == "01") isWeigh = true;
                }
            }
            // 退货为负值
            if (sellWay == SellWay.退货)
            {
                // Math.Abs makes the total negative whatever the signs of the line amounts.
                dTotal = - Math.Abs(dTotal);
            }
            //发送金额合计到客显
            if (BizSystem.IsSendTotalAmt())   //是否发送合计
            {
                display_info di_end = new display_info();
                di_end.disCmd = DisCmd.SendAmt;
                di_end.disText = new string[] { dTotal.ToString("0.00") };
                Display.SendDis(di_end);
            }
            else
            {
                // With sending of totals switched off, the display receives firstTotal, the first
                // line's amount, through the same command.
                display_info di_end = new display_info();
                di_end.disCmd = DisCmd.SendAmt;
                di_end.disText = new string[] { firstTotal.ToString("0.00") };
                Display.SendDis(di_end);
            }
            string totalAmt = dTotal.ToString("0.00");
            // Totals longer than seven characters use the smaller font; e.g. "1234.56" keeps the
            // larger font and "12345.67" switches to the smaller one.
            if (totalAmt.Length > 7)
            {
                uTotalAmt.AmtFont = new Font("微软雅黑", 26.25F, FontStyle.Bold);
            }
            else
            {
                uTotalAmt.AmtFont = new Font("微软雅黑", 30.25F, FontStyle.Bold);
            }
            lblTotalJS.Text = jscount.ToString("0.00");
            if (isWeigh)
                lblTotalQty.Text = tqty.ToString("0.000");
            else
                lblTotalQty.Text = tqty.ToString("0.00");
            uTotalAmt.sale_amt = totalAmt;

            // The change handler runs while tmpAmt and tmpQty still hold the previous values.
            // Assigning tmpAmt afterwards also triggers SetNfcAmt through its setter.
            if (tmpAmt != dTotal || tmpQty != tqty)
            {
                lblTotal_TextChanged(null, null);
                tmpAmt = dTotal;
                tmpQty = tqty;
            }
        }
        #endregion
    }
}
