/*
 * Handles edits to the self-checkout sale grid `dgvSaleDetail`: changing a row's quantity,
 * deleting one row or a whole bundle group, dropping the member and re-pricing the rows. Every row
 * keeps its `bi_item` object in the "bi_item" cell, next to display cells such as item_qty,
 * sale_price, sale_amt and round_amt. The shared counter `flowId` tracks line numbers, and `wList`
 * entries are keyed by a row's flow_id. Each edit updates the row cells first, then calls
 * `ChangeQty` and finally `StatisTotal` so totals see the new values. The re-pricing paths finish
 * by closing the shared `frmwait` form. Exceptions are caught and logged, so a failed edit leaves
 * the grid as far as it got.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Pay;

namespace MILELOR.Cloud.POS.SelfCash
{
    public partial class FrmMainSelfCash
    {
        #region 数量加减、数量修改
        /// <summary>
        /// Sets the current row's quantity to `qnty`, which is the new total for the row, not an
        /// increment. The checks run in this order: bundle and scanned-weight locks, the sale
        /// limit, authorization for a decrease, the refund rules and then the multi-piece
        /// promotion. After that the row is either rebuilt or updated in place, and the change is
        /// logged. Any failed check returns with the row unchanged.
        /// </summary>
        private void QtyAddSub(Decimal qnty)
        {
            try
            {
                // If there is no current row, `CurrentRow` is null here and the exception falls to
                // the catch below, which only writes a log entry.
                bi_item item = (bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value;
                if (item == null)
                {
                    MessageBoxEx.Show("没有选择行");
                    return;
                }
                // Stores the item's sale price in the shared field before any check can return.
                _addSalePrc = item.sale_prc;

                decimal oriQnty = Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value);
                decimal newQnty = qnty;

                //增加修改数量时特价商品不允许修改数量处理
                if (item.itemcs_flag == "1")
                {
                    MessageBoxEx.Show("特价打包促销商品不允许修改数量！");
                    return;
                }

                //增加扫描商品不能修改数量处理
                if (item.item_flag == "01" && (bool)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["scanshop"].Value && BizCommonHelper.Instance.GetCZItemUpdateQty())
                {
                    MessageBoxEx.Show(this, "扫描的称重商品不允许手动修改数量！");
                    return;
                }
                //大包装数量进行处理，将输入的数量*大小包装换算比
                if (item.unit_type == "B")
                {
                    // Big-pack rows are checked in base units. For example, with `unit_factor` 12,
                    // a row showing 2 becomes 24 and a new quantity of 3 becomes 36. `qnty` itself
                    // stays in grid units.
                    oriQnty = oriQnty * item.unit_factor;
                    newQnty = newQnty * item.unit_factor;
                }

                //检测商品销售的数量限制
                decimal saleQty = 0;
                bool result = false;
                if (SysPara.Trade == PosTrade.DumOut)
                {
                    saleQty = ExistsSaleQtyFZ(item);
                    // The limit is checked against the sheet-wide total after the change. For
                    // example, if 10 units are already on the sheet with 2 of them on this row, a
                    // new quantity of 5 is checked as 5 + 10 − 2 = 13.
                    result = FrmCommon.CheckItemQtyFZ(this, item, newQnty + saleQty - oriQnty, sellWay);
                }
                else
                {
                    saleQty = ExistsSaleQty(item);
                    result = FrmCommon.CheckItemQty(this, item, newQnty + saleQty - oriQnty, sellWay);
                }

                if (result)
                {
                    // Lowering a quantity needs authorization "A0"; if it is refused, the row
                    // keeps its old quantity.
                    if (newQnty < oriQnty)
                    {
                        bool authorized = AuthOper.Authorized("A0", "", "");
                        if (!authorized)
                        {
                            return;
                        }
                    }
                    // In refund mode the stored quantity is forced negative. `newQnty` and
                    // `oriQnty` were taken before this step, so the checks above used the value as
                    // typed.
                    if (sellWay == SellWay.Refund) qnty = -Math.Abs(qnty);

                    // For a return against a receipt (`isNoPayRet`), the size of the returned
                    // quantity may not exceed the item's `item_qty`.
                    if (sellWay == SellWay.Refund && isNoPayRet && Math.Abs(qnty) > item.item_qty)
                    {
                        MessageBoxEx.Show(this, "按单退货数量不能大于原销售数量！");
                        return;
                    }

                    //输入数量判断是否属于多件优惠
                    decimal sumQty = newQnty + saleQty - oriQnty;
                    if (!IsMSPromote(sumQty))
                    {
                        return;
                    }

                    // Price lookup with a buy quantity of 0. A limited-quantity price of
                    // `Limit_Type` 1 on an item carrying `haveSpec` takes the rebuild branch below
                    // instead of an in-place update.
                    SalePriceRet ret = BizPrice.GetSalePrice(item, item.unit_type, vipType, isIntegral, 0, vipInfo, new decimal?(0));
                    if (ret.Limit_Qty > 0 && ret.Limit_Type == 1 && item.haveSpec)
                    {
                        //限量且限价的商品修改数量后不计算原价商品的总数量而会按原价计算
                        string barCode = Utils.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["barcode"].Value);
                        int scanShop = Utils.ToIntEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["scanshop"].Value);
                        decimal saleprice = Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_price"].Value);

                        decimal editPrice = 0;
                        if (dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["scanshop"] != null)
                        {
                            editPrice = Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["EditPrice"].Value);
                        }
                        string remark = Utils.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["memo"].Value);
                        string saleMan = Utils.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_man"].Value);
                        string saleManName = Utils.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_manname"].Value);

                        // Passing false keeps this row's `wList` entry. `DelItem` removes the row,
                        // renumbers the lines and decrements `flowId` before the copy is re-added.
                        DelItem(item, false);
                        bi_item copyItem = this.CopyEntity<bi_item>(item);
                        // The copy is re-added with `haveSpec` cleared and `sale_oldPrc` set to
                        // the shown price. `AddSpecDataGridRow` then prices it at the new signed
                        // quantity `qnty`.
                        copyItem.haveSpec = false;
                        copyItem.sale_oldPrc = saleprice;     //保证重新计算不符合特价规则的商品的单位原价正常
                        AddSpecDataGridRow(copyItem, copyItem.unit_type, isIntegral, false, barCode, qnty, scanShop, false, false, editPrice, remark, saleMan, saleManName);
                    }
                    else
                    {
                        // Item flags "01" and "02" get weight formatting, and all other items get
                        // quantity formatting.
                        if (item.item_flag == "01" || item.item_flag == "02")
                            dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value = BizCommon.FormatWeight(qnty);
                        else
                            dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value = BizCommon.FormatQty(qnty);

                        //根据输入数量重新计算负价金额
                        decimal round = Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["round_amt"].Value);
                        // Scales round_amt to the new quantity. For example, 0.03 on 3 units
                        // becomes 0.03 / 3 × 5 = 0.05 for 5 units. For big packs both sides are in
                        // base units, because `oriQnty` was multiplied by the factor above. The
                        // step is skipped when `oriQnty` is 0, to avoid dividing by zero.
                        if (oriQnty != 0) dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["round_amt"].Value = (round / oriQnty) * (item.unit_type == "B" ? qnty * item.unit_factor : qnty);
                        ///计算金额是否需要保留2位小数//
                        string dou = BizSystem.GetValue("eleIsDouPrice", false);

                        // The amount uses the grid-unit quantity times the displayed unit price,
                        // so the big-pack factor is not applied here.
                        decimal saleamt = qnty * Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_price"].Value);

                        string stamt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                        string moneyRound = BizSystem.GetValue("moneyround", false);
                        
                        // When IsMoneyRudPriceAmt is "2", the amount is replaced by
                        // `GetPosdecimal`'s result. Any difference overwrites the scaled
                        // round_amt. For example, if 10.37 comes back as 10.30, round_amt becomes
                        // 0.07.
                        if (stamt == "2")
                        {
                            decimal rtMoney = BizPrice.GetPosdecimal(saleamt);
                            if (rtMoney != saleamt)
                            {
                                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["round_amt"].Value = saleamt - rtMoney;

                            }
                            saleamt = rtMoney;
                        }
                        


                        // The cells are written before `ChangeQty` and `StatisTotal` run, because
                        // those calls work from the updated row.
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_amt"].Value = BizCommon.FormatPrice(saleamt);
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Selected = true;
                        ChangeQty(item, true);
                        StatisTotal(false);
                    }
                    // Logged for both the rebuilt path and the in-place path, with the signed
                    // quantity.
                    BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)LogType.EditCount), item_id = item.item_id, sheet_no = sheetNo, oper_txt = "修改数量为：" + qnty });
                    DJVideo.SendVideoMsg(LogType.EditCount, string.Format("将商品,货号({0})数量改为:{1}", item.item_subno, qnty));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainSelfCash), ex.Message);
            }
        }
        #endregion

        #region  删除

        /// <summary>
        /// 选中单行删除
        /// </summary>
        private void Del_Click()
        {
            // Deletes the current line, but only when there is a valid current cell and its
            // flow_id is at least 1. Deletion needs authorization "AN". The item is taken from
            // `SelectedRows[0]`, while `DelItem` works on `CurrentCell`'s row, so the two are
            // expected to be the same row.
            try
            {
                if (dgvSaleDetail.CurrentCell != null && dgvSaleDetail.CurrentCell.RowIndex >= 0)
                {
                    this.Cursor = Cursors.WaitCursor;

                    if (Utils.ToIntEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["flow_id"].Value) >= 1)
                    {
                        bool authorized = AuthOper.Authorized("AN", "", "");
                        if (!authorized)
                        {
                            this.Cursor = Cursors.Default;
                            return;
                        }
                        bi_item itemInfo = (bi_item)dgvSaleDetail.SelectedRows[0].Cells["bi_item"].Value;
                        DelItem(itemInfo);
                        StatisTotal(false);
                    }

                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainSelfCash), ex);
            }
        }

        /// <summary>
        /// Removes the current row from the grid, or all rows of its bundle group when
        /// `itemcs_flag` is "1". It then renumbers flow_id from 1, reduces `flowId` and moves the
        /// current cell. `isCW` decides whether matching `wList` entries are dropped. `QtyAddSub`
        /// passes false so that a rebuilt row keeps its entry.
        /// </summary>
        private void DelItem(bi_item item_info, bool isCW = true)
        {
            try
            {
                //删除商品时商品组合商品处理
                if (item_info != null && item_info.itemcs_flag == "1") //如果删除的是组合商品，则删除相应的组合商品
                {
                    // The current line's flow_id is taken before any removal, so the cursor can be
                    // placed again afterwards.
                    int flow_id = Utils.ToIntEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["flow_id"].Value);
                    int i = 0;
                    List<DataGridViewRow> del = new List<DataGridViewRow>();
                    foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                    {
                        if (row != null)
                        {
                            bi_item t = (bi_item)row.Cells["bi_item"].Value;
                            if (t != null)
                            {
                                // Collects every row that shares the deleted item's `master_id`,
                                // plus rows that have no `bi_item` but do have a flow_id. Each
                                // matched row is logged with the selected item's id and barcode.
                                if (t.master_id == item_info.master_id)
                                {
                                    int id = Utils.ToIntEx(row.Cells["flow_id"].Value);
                                    if (wList.Keys.Contains(id) && isCW)
                                        wList.Remove(id);
                                    del.Add(row);
                                    BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)LogType.Del), sheet_no = sheetNo, item_id = item_info.item_id, oper_txt = "删除商品，条码为：" + item_info.item_barcode });
                                    DJVideo.SendVideoMsg(LogType.Del, "删除商品,货号(" + item_info.item_subno + ")");
                                }
                            }
                            else
                            {
                                if (row.Cells["flow_id"].Value != null)
                                {
                                    int id = Utils.ToIntEx(row.Cells["flow_id"].Value);
                                    if (wList.Keys.Contains(id) && isCW)
                                        wList.Remove(id);
                                    del.Add(row);
                                }
                            }
                        }
                    }
                    if (del.Any())
                    {
                        foreach (DataGridViewRow row in del)
                        {
                            // `i` counts the removed rows at or before the current line. For
                            // example, if the current flow_id is 5 and rows 4, 5 and 6 are
                            // removed, then i = 2 and the cursor goes to row index 5 − 2 − 1 = 2.
                            if (Utils.ToIntEx(row.Cells["flow_id"].Value) <= flow_id)
                            {
                                i++;
                            }
                            dgvSaleDetail.Rows.Remove(row);
                        }
                        // `flowId` drops by the number of rows removed, whether that is one row or
                        // several.
                        if (del.Count > 1)
                        {
                            flowId = flowId - del.Count;
                        }
                        else
                        {
                            flowId--;
                        }
                        // Renumbers the remaining rows 1, 2, 3… from the top, with the loop bound
                        // taken from the reduced `flowId`.
                        for (int num = 0; num < flowId - 1; num++)
                        {
                            dgvSaleDetail.Rows[num].Cells["flow_id"].Value = (num + 1);
                            dgvSaleDetail.Update();
                        }
                        dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[flow_id - i - 1].Cells[0];
                    }
                }
                else //删除的是非组合商品
                {
                    // Single-row path: the row's flow_id is used to find its `wList` entry before
                    // the row is removed.
                    int flow_id = Utils.ToIntEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["flow_id"].Value);

                    if (wList.Keys.Contains(flow_id) && isCW)
                        wList.Remove(flow_id);
                    bool isExistsLast = false;

                    // Whether the removed row is the last one must be known before removal,
                    // because the row count changes afterwards.
                    if (dgvSaleDetail.CurrentCell.RowIndex == dgvSaleDetail.Rows.Count - 1)
                    {
                        isExistsLast = true;
                    }
                    dgvSaleDetail.Rows.Remove(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex]);
                    flowId--;
                    if (item_info != null)
                    {
                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = Utils.ToStringEx((int)LogType.Del),
                            item_id = item_info.item_id,
                            sheet_no = sheetNo.Replace("-", ""),
                            oper_txt = "删除商品,货号(" + item_info.item_subno + "),名称：" + item_info.item_name
                        });
                        DJVideo.SendVideoMsg(LogType.Del, "删除商品,货号(" + item_info.item_subno + ")");
                    }
                    for (int num = 0; num < flowId - 1; num++)
                    {
                        dgvSaleDetail.Rows[num].Cells["flow_id"].Value = (num + 1);
                        dgvSaleDetail.Update();
                    }
                    //添加防止为负数
                    if (!(flowId > 1)) flowId = 1;

                    // Moves the selection and the current cell one row up, unless the deleted row
                    // was the last one or the current index is 0.
                    if (dgvSaleDetail.CurrentCell != null && dgvSaleDetail.CurrentCell.RowIndex >= 1 && !isExistsLast)
                    {
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex - 1].Selected = true;
                        dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex - 1].Cells[0];
                        dgvSaleDetail.Update();
                    }
                }
                // Runs on both paths, and `item_info` may be null here on the single-row path.
                ChangeQty(item_info, true);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainSelfCash), ex);
            }
        }

        #endregion 删除

        #region 取消会员

        /// <summary>
        /// Acts only when `isCancelVip` is set. It clears the member data, the label, the points
        /// flag and the member type, then re-prices the sale. The re-pricing uses `NewSetPricePrc`
        /// (a full rebuild) when `GetIsExistLimitPrc` is true, and `SetPricePrc` (a per-row update)
        /// otherwise.
        /// </summary>
        private void CancelVipInfo()
        {
            try
            {
                if (isCancelVip)
                {
                    vipInfo = null;
                    lblVip.Text = string.Empty;
                    isIntegral = false;
                    vipType = string.Empty;
                    if (BizPrice.GetIsExistLimitPrc())
                        NewSetPricePrc();
                    else
                        SetPricePrc();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainSelfCash), ex.Message);
            }
        }
        #endregion

        #region 重新取价格

        /// <summary>
        /// Waits 100 ms, then closes the wait form. When called from a worker thread, the close is
        /// marshalled to the UI thread through `this.Invoke`. Both re-pricing methods call this as
        /// their last step.
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                Thread.Sleep(100);
                if (frmwait.InvokeRequired)
                {
                    System.Threading.ThreadStart ts = new System.Threading.ThreadStart(() =>
                    {
                        if (frmwait != null)
                        {
                            frmwait.Close();
                        }

                    });
                    this.Invoke(ts);
                }
                else
                {
                    if (frmwait != null)
                        (frmwait).Close();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainSelfCash), ex);
            }
        }

        /// <summary>
        /// Re-prices by rebuilding the whole grid. It snapshots each row into a `vip_copyItem`,
        /// clears the grid, resets `flowId` to 1 and re-adds every snapshot.
        /// `GetUserItemInfoToSave` runs first, before the rows are cleared.
        /// </summary>
        private void NewSetPricePrc()
        {
            try
            {
                GetUserItemInfoToSave();
                List<vip_copyItem> lmess = new List<vip_copyItem>();
                if (dgvSaleDetail == null || dgvSaleDetail.Rows.Count <= 0)
                {
                    return;
                }
                // Rows without a `bi_item` are not carried over into the rebuilt grid.
                foreach (DataGridViewRow Dgvrow in dgvSaleDetail.Rows)
                {

                    bi_item item_info = (bi_item)Dgvrow.Cells["bi_item"].Value;
                    if (item_info == null)
                    {
                        continue;
                    }

                    vip_copyItem vcItem = new vip_copyItem();
                    vcItem.item = item_info;
                    vcItem.addNum = Utils.ToDecimal(Dgvrow.Cells["item_qty"].Value);
                    vcItem.scanShop = Utils.ToIntEx(Dgvrow.Cells["scanshop"].Value);
                    vcItem.barcode = Utils.ToStringEx(Dgvrow.Cells["barcode"].Value);
                    vcItem.saleAmt = Utils.ToDecimal(Dgvrow.Cells["sale_amt"].Value);
                    vcItem.flowId = Utils.ToIntEx(Dgvrow.Cells["flow_id"].Value);
                    vcItem.memo = Utils.ToStringEx(Dgvrow.Cells["memo"].Value);
                    decimal _editPrice = 0;
                    if (Dgvrow.Cells["EditPrice"].Value != null)
                        _editPrice = Utils.ToDecimal(Dgvrow.Cells["EditPrice"].Value);
                    vcItem.EditPrice = _editPrice;
                    vcItem.saleMan = Utils.ToStringEx(Dgvrow.Cells["sale_man"].Value);
                    vcItem.saleManName = Utils.ToStringEx(Dgvrow.Cells["sale_manname"].Value);
                    lmess.Add(vcItem);
                }

                flowId = 1;
                dgvSaleDetail.Rows.Clear();
                if (this.WindowState == FormWindowState.Maximized)
                {
                    // In a maximized window, `count` is set to the number of rows that fit in the
                    // grid's height.
                    count = dgvSaleDetail.Height / dgvSaleDetail.Rows[0].Height;
                }
                else
                {
                    dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[0].Cells[0];
                }
                dgvSaleDetail.Update();

                foreach (vip_copyItem list in lmess)
                {
                    bi_item item_info = this.CopyEntity<bi_item>(list.item);
                    // Zero-amount rows are restored as they were. The row comes from
                    // `tmpUserItem`, matched by `Order` equal to the old flow_id, and is copied in
                    // at index flowId − 1. `flowId` is advanced here by hand for these rows.
                    if (list.saleAmt == 0)
                    {
                        UserItem userItem = tmpUserItem.Find(delegate(UserItem t)
                        {
                            return t.Order == list.flowId;
                        });
                        CopyDgvData(flowId - 1, null, item_info, userItem, userItem.power_id);
                        flowId++;
                    }
                    else
                    {
                        // All other rows are added again with `haveSpec` cleared, so
                        // `AddSpecDataGridRow` recomputes their price from the current member
                        // state.
                        item_info.haveSpec = false;
                        AddSpecDataGridRow(item_info, item_info.unit_type, isIntegral, false, list.barcode, list.addNum, list.scanShop, false, true, list.EditPrice, list.memo, list.saleMan, list.saleManName);
                    }
                }

                StatisTotal(false);
                CloseWait(frmwait);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainSelfCash), ex);
            }
        }

        /// <summary>
        /// 重新取价格
        /// </summary>
        private void SetPricePrc()
        {
            //处理重新计算价格
            try
            {
                // Re-prices each row in place against the current member state. Rows with a zero
                // sale_amt and rows without a `bi_item` are skipped. A new price is written only
                // when it passes the purchase-price and lowest-price checks. Afterwards totals are
                // recalculated and the wait form is closed.
                bi_item cur_item = null;
                SalePriceRet ret = null;
                decimal buy_qty = 0;
                decimal amt = 0;

                string IsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);

                foreach (System.Windows.Forms.DataGridViewRow dr in dgvSaleDetail.Rows)
                {
                    cur_item = (bi_item)dr.Cells["bi_item"].Value;
                    if (cur_item == null) continue;

                    decimal d = Utils.ToDecimal(dr.Cells["sale_amt"].Value);

                    //如果特价金额为0则不进行价格计算
                    if (d == 0)
                    {
                        continue;
                    }
                    // This points flag is only provisional; it is replaced by `ret.Is_integral`
                    // after pricing.
                    cur_item.is_integral = cur_item.integral_rate != 0 ? "1" : "0"; // 商品参与积分

                    //收银商品原价
                    decimal item_oldprice = cur_item.sale_prc;

                    #region 处理特殊类型的计算

                    //判断是否存在商品压原价
                    {
                        // For item flag "03", org_price is used temporarily as the item's
                        // `sale_prc` during pricing. The original value in `item_oldprice` is put
                        // back after the discount section.
                        if (cur_item.item_flag == "03")
                        {
                            cur_item.sale_prc = Utils.ToDecimal(dr.Cells["org_price"].Value);
                            item_oldprice = Utils.ToDecimal(dr.Cells["org_price"].Value);
                        }
                    }
                    //计算当前商品数量是否符合买赠条件
                    decimal buySaleQty = GetMoreQty(cur_item);

                    decimal _editPrice = 0;
                    if (dr.Cells["EditPrice"].Value != null)
                        _editPrice = Utils.ToDecimal(dr.Cells["EditPrice"].Value);

                    // The quantity from `GetMoreQty` is passed as the buy quantity, so any
                    // buy-and-get pricing depends on it.
                    ret = BizPrice.GetSalePriceNew(cur_item, cur_item.unit_type, vipType, isIntegral, buySaleQty, vipInfo, _editPrice, cur_item.isEighteen);
                    buy_qty = Utils.ToDecimal(dr.Cells["item_qty"].Value);
                    // Bundle items (`itemcs_flag` "1") take the returned price as the line amount.
                    // Other items multiply the price by the grid quantity, so 2.50 × 4 gives
                    // 10.00.
                    if (cur_item.itemcs_flag == "1")
                        amt = ret.Price.Value;
                    else
                        amt = ret.Price.Value * buy_qty;
                    // Uses the same money rounding as a quantity edit, storing the remainder in
                    // round_amt.
                    if (IsMoneyRudPriceAmt == "2")
                    {

                        decimal rtMoney = BizPrice.GetPosdecimal(amt);
                        if (rtMoney != amt)
                        {
                            dr.Cells["round_amt"].Value = amt - rtMoney;

                        }
                        amt = rtMoney;
                    }
                    // No new price is applied when `zk_flag` is "0", or for a bundle item unless
                    // the returned `SaleType` is "40".
                    if (!(cur_item.zk_flag == "0" || (cur_item.itemcs_flag == "1" && ret.SaleType != "40"))) //允许打折才处理
                    {
                        //计算价格小于特价金额或者考虑是否基础特价的情况
                        if (ret.Price.Value < Utils.ToDecimal(dr.Cells["sale_price"].Value) || isCancelVip || (!string.IsNullOrEmpty(ret.SaleMsg) && ret.SaleMsg == "vipprc"))
                        {
                            #region 特殊处理低于进价的问题

                            decimal inPrc = 0;
                            int itemId = cur_item.item_id;
                            ItemPrice itemPrc = BizPrice.GetInPrice(itemId);
                            if (cur_item.unit_type == "A")
                                inPrc = BizCommon.GetInPriceOfBranch("A", cur_item.item_id, itemPrc.in_prc);
                            else if (cur_item.unit_type == "B")
                                inPrc = BizCommon.GetInPriceOfBranch("B", cur_item.item_id, itemPrc.big_inprc);

                            // Below purchase price: with lessinPrice empty or "0" the row is
                            // refused, with "2" the cashier is asked, and with any other value the
                            // sale goes ahead. `continue` leaves the price and amount cells
                            // untouched and skips the remaining steps for this row.
                            if (ret.Price.Value < inPrc)
                            {
                                string rule = BizSystem.GetValue("lessinPrice",false);
                                if (string.IsNullOrEmpty(rule) || rule == "0")
                                {
                                    MessageBoxEx.Show("不能低于进价");
                                    cur_item.SpecialType = "";
                                    dr.Cells["SpecType"].Value = "";
                                    continue;
                                }
                                else if (rule == "2")
                                {
                                    DialogResult msgr = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                    if (msgr == DialogResult.No)
                                    {
                                        cur_item.SpecialType = "";
                                        dr.Cells["SpecType"].Value = "";
                                        continue;
                                    }
                                }
                            }

                            #endregion 特殊处理低于进价的问题

                            #region 特殊处理最低售价

                            decimal lowSalePrc = 0;
                            // The lowest sale price is scaled by the pack factor for big units.
                            // For example, 1.20 × 12 = 14.40. The check applies only when that
                            // price is above 0.
                            if (cur_item.unit_type == "A")
                                lowSalePrc = cur_item.lowsale_prc;
                            else if (cur_item.unit_type == "B")
                                lowSalePrc = cur_item.lowsale_prc * cur_item.unit_factor;
                            if (ret.Price.Value < lowSalePrc && lowSalePrc > 0)
                            {
                                MessageBoxEx.Show("不能低于最低售价");
                                dr.Cells["SpecType"].Value = "";
                                continue;
                            }

                            #endregion 特殊处理最低售价

                            #region 重新取得现价

                            // Price, amount, promotion type and its display text are written
                            // together, so the cells stay consistent.
                            dr.Cells["sale_price"].Value = ret.Price.Value.ToString("0.00");
                            dr.Cells["sale_amt"].Value = BizCommon.FormatPrice(amt);
                            dr.Cells["SpecType"].Value = ret.SaleType;
                            dr.Cells["discount_info"].Value = BizCommon.GetSpectype(ret.SaleType);

                            #endregion 重新取得现价
                        }
                        ///商品在会员日会员定价以及会员折扣的情况下首先判断有无买赠，
                        ///如果存在买赠则判断买赠是否与会员日优惠冲突。如果买赠与  会员日优惠不冲突则买赠和会员折扣同时进行，
                        ///如果冲突则买赠不执行继续执行会员日标识。
                        bool isMoreN = BizPrice.GetIsExitMoreNumSalePrice(cur_item, cur_item.unit_type);
                        // `ChangeQty` receives whether a multi-quantity price exists for the item.
                        ChangeQty(cur_item, isMoreN);
                    }

                    #endregion

                    cur_item.is_integral = ret.Is_integral ? "1" : "0";
                    cur_item.sale_prc = item_oldprice;
                    // When the line has a nonzero amount again, the "[赠送]" marker is removed from
                    // the memo and the name is reset from the item.
                    if (amt != 0)
                    {
                        if (Utils.ToStringEx(dr.Cells["memo"].Value).Contains("[赠送]"))
                            dr.Cells["memo"].Value = cur_item.sale_memo.Replace("[赠送]", "");
                        if (Utils.ToStringEx(dr.Cells["item_name"].Value).Contains("[赠送]"))
                            dr.Cells["item_name"].Value = cur_item.item_name;
                    }

                    //折扣计算
                    if (SysPara.Trade == PosTrade.DumOut || SysPara.Trade == PosTrade.Clothing || SysPara.Trade == PosTrade.SuperMarket_Wuhu)
                    {
                        decimal sale_price = Utils.ToDecimal(dr.Cells["sale_price"].Value);
                        decimal org_price = Utils.ToDecimal(dr.Cells["org_price"].Value);
                        dr.Cells["discount"].Value = BizCommon.TrimZero(BizCommon.FormatPrice(sale_price / org_price * 100)) + "%";
                    }
                    // The modified `bi_item` is stored back in the row, so later steps read the
                    // restored `sale_prc` and the updated points flag.
                    dr.Cells["bi_item"].Value = cur_item;
                    if (dr.Cells["SpecType"].Value != null)
                    {
                        dr.Cells["discount_info"].Value = BizCommon.GetSpectype(dr.Cells["SpecType"].Value.ToString());
                    }
                }
                // Totals are recalculated only after every row has been processed, and then the
                // wait form is closed.
                StatisTotal(false);
                CloseWait(frmwait);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainSelfCash), ex.Message);
            }
        }
        #endregion
    }
}
