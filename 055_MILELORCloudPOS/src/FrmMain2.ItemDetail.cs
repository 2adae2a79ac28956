/*
 * Part of the main cashier form. It lets the cashier edit a sale row in an item-detail dialog,
 * writes the edited quantity, unit, price and amount back to the grid, and then checks every row
 * of the same item against its lowest sale price and its purchase price. It also saves the grid's
 * column layout to GridStyle.cfg and loads it back, using isSaveGridStyle to block saving while a
 * layout is being applied. Other handlers mark or unmark selected rows as gifts, poll the online
 * shop for new orders on a timer, lock the screen after idle time, and switch the query mode and
 * printing. Changed settings are written back through setupSet.Save(). isListen is cleared before
 * several modal dialogs are opened.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using MILELOR.Utility.Extensions;
namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        #region 商品数据检索
        /// <summary>
        /// Opens the item-detail dialog for the current grid row and applies the result.
        /// GetUserItemInfo runs first. Nothing happens for an empty row, a row with item_id 0, or a
        /// retail special bundle (itemcs_flag "1"). Any exception is logged, and cell changes made
        /// before the failure are kept.
        /// </summary>
        private void ShowItemDetail()
        {
            try
            {
                GetUserItemInfo();

                DataGridViewRow row = GetCurrentRow();
                bi_item item = (bi_item)row.Cells[cs_bi_item].Value;

                if (item != null && item.item_id != 0 && item.itemcs_flag != "1")
                {//不是零售商品
                    decimal qty = row.Cells[cs_item_qty].Value.ToDecimal();
                    decimal price = row.Cells[cs_sale_price].Value.ToDecimal();
                    string unit = row.Cells[cs_unit_type].Value.ToStringEx();
                    decimal amt = row.Cells[cs_sale_amt].Value.ToDecimal();
                    decimal priceorg = row.Cells[cs_org_price].Value.ToDecimal();
                    int order = row.Cells[cs_flow_id].Value.ToIntEx();
                    // The dialog works on this UserItem, which is filled from the row's cells. The
                    // grid is only changed after the dialog returns OK.
                    UserItem itm = new ControlEx.UserItem(UserItem.Style.收银, item);
                    itm.item_qty = qty;
                    itm.sale_amt = amt;
                    itm.sale_prc = price;
                    itm.unit_type = unit;
                    itm.org_prc = priceorg;
                    itm.Order = order;
                    itm.pcNo = item.pcNo;
                    isListen = false;
                    // The sale context is passed along with the UserItem: sell mode, VIP type,
                    // points flag, VIP info and sheet number.
                    FrmItemDetail ufrm = new FrmItemDetail(itm, sellWay, vipType, isIntegral, vipInfo, sheetNo);
                    DialogResult res = ufrm.ShowDialog();
                    if (res == DialogResult.OK)
                    {
                        // numoramt 0 is the quantity-edit path. Any other value keeps the amount
                        // typed in the dialog.
                        if (ufrm.numoramt == 0)
                        {
                            // The price rule is looked up for the possibly new unit with quantity
                            // 0, only to read its limit settings.
                            var salepricesngle = BizPrice.GetSalePrice(item, itm.unit_type, vipType, isIntegral, 0, vipInfo, 0);
                            // C# precedence groups this as (larger absolute quantity and haveSpec)
                            // or (unit changed), and then requires a purchase limit of type 1. For
                            // example, a change from 2 to -3 counts as larger, because only the
                            // absolute values are compared.
                            if ((Math.Abs(itm.item_qty) > Math.Abs(qty) && item.haveSpec || unit != itm.unit_type) && salepricesngle.Limit_Qty > 0 && salepricesngle.Limit_Type == 1)
                            {
                                string barcode = row.Cells[cs_barcode].Value.ToStringEx();
                                decimal tsaleqty = itm.item_qty;
                                decimal tnewPrice = 0;
                                // tnewPrice stays 0 unless the scanshop cell is present. In that
                                // case the edited price is read from EditPrice.
                                if (row.Cells["scanshop"] != null)
                                {
                                    tnewPrice = row.Cells["EditPrice"].Value.ToDecimal();
                                }
                                string tmemo = row.Cells[cs_memo].Value.ToStringEx();
                                string tsaleman = row.Cells[cs_sale_man].Value.ToStringEx();
                                string tsalemanname = row.Cells["sale_manname"].Value.ToStringEx();
                                //改变数量重新添加
                                bi_item itemtemp = CopyEntity(item);
                                DelItem(item);
                                itemtemp.haveSpec = false;
                                itemtemp.sale_oldPrc = itm.sale_prc;
                                itemtemp.unit_type = itm.unit_type;
                                AddSpecDataGridRow(itemtemp, itemtemp.unit_type, isIntegral, false, barcode, tsaleqty, 0, false, false, tnewPrice, tmemo, tsaleman, tsalemanname);
                                return;

                            }
                        }
                        string spec, spec1;
                        // Unit "B" shows the big unit's unit number and big barcode. Any other
                        // unit uses the small-unit fields.
                        spec = itm.unit_type == "B" ? itm.itemInfo.maxunit_no : itm.itemInfo.unit_no;
                        spec1 = itm.unit_type == "B" ? itm.itemInfo.big_barcode : itm.itemInfo.item_barcode;
                        row.Cells[cs_org_price].Value = BizCommon.FormatPrice(itm.org_prc);
                        row.Cells[cs_sale_price].Value = BizCommon.FormatPrice(itm.sale_prc);
                        if (ufrm.numoramt == 0)
                        {
                            // In quantity mode the amount is recalculated from the formatted
                            // price. For example, quantity 3 at price 2.50 gives 7.50.
                            row.Cells[cs_item_qty].Value = itm.item_qty;
                            row.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(itm.item_qty * row.Cells[cs_sale_price].Value.ToDecimal());
                        }
                        else
                        {

                            // In amount mode the dialog's sale_amt is stored as it is, so amount
                            // divided by quantity need not equal the price.
                            row.Cells[cs_item_qty].Value = BizCommon.FormatQty(itm.item_qty);
                            row.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(itm.sale_amt);
                        }

                        row.Cells[cs_unit_type].Value = itm.unit_type;
                        row.Cells[cs_item_unit].Value = spec;
                        row.Cells[cs_barcode].Value = spec1;
                        row.Cells[cs_spec_type].Value = itm.SpecType;
                        // Switching to the big unit clears the spec type, the discount text and
                        // the spec sheet set for the previous unit.
                        if (itm.unit_type == "B")
                        {
                            row.Cells[cs_spec_type].Value = "";
                            row.Cells["discount_info"].Value = "";
                            row.Cells["SpecSheet"].Value = "";
                        }
                        // A zero price marks the row as a gift by prefixing cs_give_desc to the
                        // name. A nonzero price removes that prefix from the memo again.
                        if (itm.sale_prc == decimal.Zero)
                        {
                            row.Cells[cs_item_name].Value = cs_give_desc + itm.itemInfo.item_name;
                        }
                        else
                        {
                            row.Cells[cs_item_name].Value = itm.itemInfo.item_name;
                            row.Cells[cs_memo].Value = row.Cells[cs_memo].Value.ToStringEx().Replace(cs_give_desc, "");
                        }
                        // The chosen unit is also written onto the bi_item object stored in the
                        // row, so later reads of the item see the new unit.
                        item.unit_type = itm.unit_type;
                        row.Cells[cs_bi_item].Value = item;

                        // The "[金额修改]" tag records that the amount was edited. It is removed after
                        // a quantity edit. In amount mode it is added only when IsChangeTotalPrice
                        // is set, and the Contains check keeps it from being appended twice.
                        if (ufrm.numoramt == 0)
                        {
                            if (row.Cells["shopAttributeEx"].Value != null && row.Cells["shopAttributeEx"].Value.ToString().Contains("[金额修改]"))
                            {
                                row.Cells["shopAttributeEx"].Value = "";
                            }
                        }
                        else
                        {
                            if (itm.IsChangeTotalPrice)
                            {
                                if (row.Cells["shopAttributeEx"].Value == null)
                                {
                                    row.Cells["shopAttributeEx"].Value = "[金额修改]";
                                }
                                else
                                {
                                    if (!row.Cells["shopAttributeEx"].Value.ToStringEx().Contains("[金额修改]"))
                                    {
                                        row.Cells["shopAttributeEx"].Value += "[金额修改]";
                                    }
                                }
                            }
                        }

                        // Every row holding the same item_id is re-priced and checked, not only
                        // the row that was edited.
                        foreach (DataGridViewRow dgvr in dgvSaleDetail.Rows)
                        {
                            if ((bi_item)dgvr.Cells[cs_bi_item].Value == null) continue;
                            bi_item tempitem = (bi_item)dgvr.Cells[cs_bi_item].Value;
                            if (tempitem != null && tempitem.item_id == itm.itemInfo.item_id)
                            {
                                // ChangeQty gets the row's EditPrice. The quantity, price and
                                // amount are read back afterwards, so the checks see the values it
                                // produced.
                                ChangeQty(tempitem, dgvr.Cells["EditPrice"].Value.ToDecimal());
                                //检查是否同步价格策略
                                decimal saleqty = dgvr.Cells[cs_item_qty].Value.ToDecimal();
                                decimal saleprc = dgvr.Cells[cs_sale_price].Value.ToDecimal();
                                decimal saleamt = dgvr.Cells[cs_sale_amt].Value.ToDecimal();

                                // Quantities below 1 are treated as 1. For example, quantity 0.5
                                // with lowsale_prc 10 gives a lowest amount of 10 for unit A. For
                                // unit B with unit_factor 12, the lowest amount is 10 × 12 × 1 =
                                // 120. The unit used is the one chosen in the dialog.
                                decimal temp = saleqty < 1 ? 1 : saleqty;
                                decimal lowsaleamt = default(decimal);
                                if (itm.unit_type == "A") lowsaleamt = tempitem.lowsale_prc * temp;

                                else if (itm.unit_type == "B") lowsaleamt = tempitem.lowsale_prc * tempitem.unit_factor * temp;

                                // A lowsale_prc of 0 gives a lowest amount of 0, which turns this
                                // check off. When the check fails, the row is reset to the
                                // dialog's price and quantity, and the amount is recalculated from
                                // them.
                                if (saleamt < lowsaleamt && lowsaleamt > 0)
                                {
                                    MessageBoxEx.Show("不能低于最低售价", "", false);
                                    dgvr.Cells[cs_spec_type].Value = "";
                                    dgvr.Cells["discount_info"].Value = "";
                                    dgvr.Cells["SpecSheet"].Value = "";
                                    dgvr.Cells[cs_sale_price].Value = BizCommon.FormatPrice(itm.sale_prc);
                                    dgvr.Cells[cs_item_qty].Value = itm.item_qty;
                                    dgvr.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(itm.item_qty * dgvr.Cells[cs_sale_price].Value.ToDecimal());

                                }

                                // The unit price is compared with the purchase price of the
                                // matching unit: in_prc for the small unit, big_inprc for unit
                                // "B".
                                decimal discoutAmt = tempitem.in_prc; //进价

                                if (itm.unit_type == "B") { discoutAmt = tempitem.big_inprc; }

                                if (saleprc < discoutAmt)
                                {
                                    // The lessinPrice setting controls selling below purchase
                                    // price. Empty or "0" refuses and resets the row. "1" allows
                                    // it without a prompt. "2" asks, and a No answer resets the
                                    // row. Any other value does nothing.
                                    string lessinPrice = BizSystem.GetValue(SysIds.lessinPrice);
                                    if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")
                                    {
                                        MessageBoxEx.Show("不能低于进价", "", false);
                                        dgvr.Cells[cs_spec_type].Value = "";
                                        dgvr.Cells["discount_info"].Value = "";
                                        dgvr.Cells["SpecSheet"].Value = "";
                                        dgvr.Cells[cs_sale_price].Value = BizCommon.FormatPrice(itm.sale_prc);
                                        dgvr.Cells[cs_item_qty].Value = itm.item_qty;
                                        dgvr.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(itm.item_qty * itm.sale_prc.ToDecimal());
                                    }
                                    else if (lessinPrice == "1")
                                    {
                                    }
                                    else if (lessinPrice == "2")
                                    {
                                        if (MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false) == DialogResult.No)
                                        {
                                            dgvr.Cells[cs_spec_type].Value = "";
                                            dgvr.Cells["discount_info"].Value = "";
                                            dgvr.Cells["SpecSheet"].Value = "";
                                            dgvr.Cells[cs_sale_price].Value = BizCommon.FormatPrice(itm.sale_prc);
                                            dgvr.Cells[cs_item_qty].Value = itm.item_qty;
                                            dgvr.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(itm.item_qty * itm.sale_prc.ToDecimal());
                                        }
                                    }

                                }

                                // Repaints the grid after each matching row so the changed cells
                                // are visible before the next check's message box.
                                dgvSaleDetail.Update();
                            }
                        }
                        // The totals are recalculated once, after every matching row has been
                        // processed.
                        StatisTotal();
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        #endregion
        /// <summary>
        /// Column width changes are saved at once. SaveGridStyle itself checks isSaveGridStyle.
        /// </summary>
        private void dgvSaleDetail_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {

            SaveGridStyle();

        }

        private void dgvSaleDetail_RowHeightChanged(object sender, DataGridViewRowEventArgs e)
        {
            SaveGridStyle();
        }
        //保存表格列样式
        private void SaveGridStyle()
        {
            // This guard is false while GetGridStyle applies a saved layout. Without it, each
            // DisplayIndex or Width change made there would save a half-applied layout.
            if (!isSaveGridStyle) return;
            DataGridViewStyleEx dgvStyle = new DataGridViewStyleEx();

            // The first row's height is used as the row height for the whole grid; with no rows
            // the row template height is used.
            dgvStyle.RowHeight = dgvSaleDetail.Rows.Count > 0 ? dgvSaleDetail.Rows[0].Height : dgvSaleDetail.RowTemplate.Height;

            dgvStyle.DataGridViewColumns = new List<DataGridViewColumnEx>();
            // These internal columns are never stored, so loading a layout never changes them.
            string[] colNames = { cs_unit_type, cs_bi_item, cs_spec_type, "SpecSheet" };
            for (int j = 0; j < dgvSaleDetail.Columns.Count; j++)
            {
                DataGridViewColumn col = dgvSaleDetail.Columns[j];
                string colName = col.Name;
                // All(x => x != colName) is true only when the column's name is not in the list.
                if (colNames.All(x => x != colName))
                {
                    // The config uses Sort for the display order and Weight for the width in
                    // pixels.
                    dgvStyle.DataGridViewColumns.Add(new DataGridViewColumnEx
                    {
                        Name = col.Name,
                        Sort = col.DisplayIndex,
                        Weight = col.Width,
                        DisplayName = col.HeaderText,
                        Show = col.Visible
                    });
                }
            }
            // Writes the whole layout to GridStyle.cfg, replacing the earlier one.
            Xml.SaveConfig<DataGridViewStyleEx>(dgvStyle, string.Empty, "GridStyle.cfg");
        }

        private void GetGridStyle()
        {
            try
            {
                // If nothing is loaded, the designer layout stays, but saving is still switched
                // back on below.
                DataGridViewStyleEx dgvStyle = Xml.LoadConfig<DataGridViewStyleEx>("GridStyle.cfg");
                if (dgvStyle != null)
                {
                    // Saving is turned off before the loop, because the assignments below raise
                    // the change events that would save.
                    isSaveGridStyle = false;
                    for (int j = 0; j < dgvSaleDetail.Columns.Count; j++)
                    {
                        foreach (DataGridViewColumnEx dgvColStyle in dgvStyle.DataGridViewColumns)
                        {
                            // Columns are matched by name, and the loop stops at the first match.
                            // Grid columns missing from the config keep their current settings.
                            if (dgvSaleDetail.Columns[j].Name == dgvColStyle.Name)
                            {
                                dgvSaleDetail.Columns[j].DisplayIndex = dgvColStyle.Sort;
                                dgvSaleDetail.Columns[j].Width = dgvColStyle.Weight;
                                dgvSaleDetail.Columns[j].Visible = dgvColStyle.Show;
                                break;
                            }
                        }
                    }
                }
                isSaveGridStyle = true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void dgvSaleDetail_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Fires for every reorder, including those made while a layout is being loaded, so the
            // flag is checked here as well.
            if (isSaveGridStyle) SaveGridStyle();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // isListen is cleared before the modal help form opens, as before the form's other
            // dialogs.
            isListen = false;
            FrmHelper frm = new FrmHelper();
            frm.ShowDialog();
        }

        private void lblUpdata_Click(object sender, EventArgs e)
        {
            FrmUnUpData unupdatafrm = new FrmUnUpData();
            unupdatafrm.ShowDialog();
        }

        private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A leading '+' or '-' is swallowed, so it can't start the barcode text. Once text is
            // present, both keys pass through.
            if (txtBarcode.Text.Length == 0)
            {
                if (e.KeyChar == '+' || e.KeyChar == '-')
                {
                    e.Handled = true;
                }
            }
        }

        private void dgvSaleDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only a click in the memo column opens remark entry. Clicks in other cells do nothing
            // here.
            if (dgvSaleDetail.Columns[e.ColumnIndex].Name == cs_memo)
            {
                isListen = false;
                AddReMark();
            }
        }

        private void ShowUpInfo()
        {
            // Update notes are shown only if a file named "upInfo" plus the local version plus
            // ".html" exists in the working directory.
            string ver = MILELOR.Cloud.POS.BLL.BizUpdateApp.BizGetLocalVer();
            if (System.IO.File.Exists("upInfo" + ver + ".html"))
            {
                FrmUpMsg upMsgFrm = new FrmUpMsg(ver);
                upMsgFrm.ShowDialog();
            }
        }

        private void picHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Invoke runs the start call on the form's UI thread and waits for it. An
                // exception thrown inside is logged below.
                this.Invoke(new System.Threading.ThreadStart(() =>
                {
                    Bw8Helper.StartBW8Client();
                }));

            }
            catch (Exception ex)
            {

                Log.Error(ex);
            }
        }

        private void dgvSaleDetail_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            ShowItemDetail();
        }
        /// <summary>
        /// 查询商城订单
        /// </summary>
        private void tmrGetShopOrder_Tick(object sender, EventArgs e)
        {
            // Polling is skipped when offline, when a notification form is already showing, or
            // while orderDetail is set.
            if (SysPara.Net && !FrmNotification.ShowForm && orderDetail == null)
            {
                try
                {
                    // On the first tick the query window starts at the current time, so orders
                    // placed before that are not fetched.
                    if (String.IsNullOrWhiteSpace(shopLastTime)) shopLastTime = DateTimeEx.GetNowLongDate;
                    // Asks for the first 50 orders with status "0", excluding refunds, from
                    // shopLastTime to the end of today. The first four characters of the branch
                    // number are sent, so a branch number shorter than four characters throws here
                    // and the error is logged.
                    WshopMasterResult resOrder = bizOrder.GetOrder(new WshopPosMasterParam
                    {
                        beginDate = shopLastTime,
                        endDate = DateTime.Now.ToString("yyyy-MM-dd 23:59:59"),
                        branchNo = SysPara.BranchNo.Substring(0, 4),
                        softid = SysPara.softid,
                        indexPage = 1,
                        pageSize = 50,
                        orderStatus = "0",
                        isRefund = false,
                        orderNo = "",
                    });
                    // The start time moves forward only after a successful call. If GetOrder
                    // throws, the next tick asks again from the same time.
                    shopLastTime = DateTimeEx.GetNowLongDate;
                    // The sound plays whenever pageSize is positive, even when automatic pop-ups
                    // are turned off.
                    if (resOrder.pageSize > 0)
                    {
                        //提醒
                        BizTimeLoadInstance.Instance.PlayMediaSound();

                        if (base.setupSet.setupOpSet.IsAutoShopNotify)
                        {
                            try
                            {
                                // This inner try logs pop-up failures as debug output, so they
                                // don't reach the outer Log.Error.
                                Frm_RefreshShopOrder(resOrder.appMasterLst);

                            }
                            catch (Exception ex)
                            {
                                Log.WriteDebug("微信商城弹窗提示异常：" + ex);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            }

        }

        private void Frm_RefreshShopOrder(List<wshop_t_order> orders)
        {
            // Only the first order in the list is shown. The using block disposes the form after
            // its modal loop ends.
            if (orders != null && orders.Any())
            {
                using (FrmNotification frmtemp = new FrmNotification(orders[0]))
                {
                    // 事件触发
                    frmtemp.RefreshTmr += Frm_RefreshTmr;
                    frmtemp.StartPosition = FormStartPosition.Manual;
                    frmtemp.TopLevel = true;
                    frmtemp.TopMost = true;
                    frmtemp.ShowDialog();
                }

            }
        }
        /// <summary>
        /// 关闭自动网购提醒
        /// </summary>
        private void Frm_RefreshTmr(bool flag)
        {
            // A true flag turns automatic shop pop-ups off. The polling timer stops only when no
            // sound path is set, so with a sound configured the sound alert goes on.
            if (flag)
            {
                base.setupSet.setupOpSet.IsAutoShopNotify = false;
                if (String.IsNullOrWhiteSpace(base.setupSet.setupOpSet.SoundPath))
                {
                    tmrGetShopOrder.Stop();
                }
            }
        }
        private void setQueryType()
        {
            // Creates the option set if it is missing. Any stored value other than "Like",
            // including null, selects exact matching.
            if (base.setupSet.setupOpSet == null) base.setupSet.setupOpSet = new SetupOpSet();
            if (base.setupSet.setupOpSet.queryType == "Like")
            {
                queryType = QueryType.Like;
                btnQueryType.ButtonText = "模";
            }
            else
            {
                queryType = QueryType.Exact;
                btnQueryType.ButtonText = "精";
            }
        }
        private void btnQueryType_Click(object sender, EventArgs e)
        {
            try
            {
                // Each click swaps between exact ("精") and like ("模") matching. The choice is
                // saved at once so setQueryType restores it at the next start.
                switch (queryType)
                {
                    case QueryType.Exact:
                        btnQueryType.ButtonText = "模";
                        queryType = QueryType.Like;
                        break;
                    case QueryType.Like:
                        btnQueryType.ButtonText = "精";
                        queryType = QueryType.Exact;
                        break;
                    default:
                        break;
                }
                base.setupSet.setupOpSet.queryType = queryType.ToStringEx();
                base.setupSet.Save();
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.Error(ex);
            }
        }

        private void tmrChkLock_Tick(object sender, EventArgs e)
        {
            // lockTime is read again on every tick, so a changed setting takes effect without a
            // restart. A value of 0 or less turns locking off.
            lockTime = BizCommon.GetLockTime();
            if (lockTime > 0)
            {
                long time = WindowsAPI.GetIdleTime();
                // The idle time is divided by 60000 with integer division. For example, 330000
                // gives 5, which locks when lockTime is 5.
                int second = (int)time / 60000;
                if (second >= lockTime)
                {
                    LockWin();
                }
            }
        }

        private void likLblOpenMgr_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowMoreFrm(ChildrenFrm.OpenMgr);
        }

        private void picColSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // Writes the current layout first if GridStyle.cfg doesn't exist yet, so the file
                // is there when the setup form opens.
                if (!System.IO.File.Exists("GridStyle.cfg")) SaveGridStyle();
                FrmMainColSetup frm = new FrmMainColSetup();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();

            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void btnGive_Click(object sender, EventArgs e)
        {
            try
            {
                // The first selected row must hold an item. Otherwise the user is told no row is
                // selected, and nothing else is done.
                bi_item item = (bi_item)dgvSaleDetail.SelectedRows[0].Cells[cs_bi_item].Value;
                if (item == null)
                {
                    MessageBoxEx.Show(this, "没有选择行", "", false);
                    return;
                }

                // Authorization "AE" is checked once, before any selected row is changed.
                bool isAuthorize = AuthOper.Authorized("AE");
                if (!isAuthorize) { return; }
                foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                {
                    // Every row is scanned. Only selected rows that have a name are acted on.
                    if (!row.Selected) continue;
                    if (String.IsNullOrWhiteSpace(row.Cells[cs_item_name].Value.ToStringEx())) continue;
                    bi_item gitm = (bi_item)row.Cells[cs_bi_item].Value;
                    // Prices are compared as formatted strings. A nonzero price makes the row a
                    // gift, and a zero price offers to cancel the gift.
                    if (row.Cells[cs_sale_price].Value.ToStringEx() != BizCommon.FormatPrice(0).ToStringEx())
                    {
                        #region 设为赠送
                        {
                            // Finding a special bundle stops the whole loop, so selected rows
                            // after it are left unchanged; the totals are still recomputed.
                            if (gitm.itemcs_flag == "1")
                            {
                                MessageBoxEx.Show(this, "零售特价打包不允许赠送！", "", false);
                                break;
                            }
                            // A gift row gets the cs_give_desc prefix on its name and memo, a
                            // price and amount of 0, and a log entry with its barcode.
                            row.Cells[cs_item_name].Value = cs_give_desc + gitm.item_name;
                            row.Cells[cs_memo].Value = cs_give_desc + gitm.sale_memo;
                            row.Cells[cs_sale_price].Value = BizCommon.FormatPrice(0);
                            row.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(0);
                            
                            MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log
                            {
                                oper_type = ((int)LogType.GiveProduct).ToStringEx(),
                                sheet_no = sheetNo,
                                item_id = gitm.item_id,
                                oper_txt = "赠送商品，条码为："+row.Cells[cs_barcode].Value?.ToString()
                            });
                            row.Cells["discount_info"].Value = "";
                            row.Cells[cs_spec_type].Value = "";
                            // The spec sheet is cleared only for items without specs. Items with
                            // specs keep it.
                            if (!gitm.haveSpec) 
                            {
                                row.Cells["SpecSheet"].Value = "";
                            }
                            // When video is enabled, the gift and the item's subcode are also sent
                            // as an on-screen video message.
                            if (base.setupSet.setupVideoSet.IsVideo)
                            {
                                string reStr="赠送商品,货号:" + gitm.item_subno;
                                DJVideo.SendVideoMsg(LogType.GiveProduct, reStr,HorizontalAlign.Center, 40);
                            }
                        }
                        #endregion
                    }
                    else
                    {//取消赠送
                        DialogResult dr = MessageBoxEx.Show(this, "是否取消赠送?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                        // The question is asked once per zero-price row. Answering No leaves that
                        // row a gift and moves on to the next row.
                        if (dr != DialogResult.Yes) continue;
                        #region 设为销售
                        {
                            row.Cells[cs_item_name].Value = gitm.item_name;
                            if (row.Cells[cs_memo].Value.ToStringEx().Contains(cs_give_desc))
                                row.Cells[cs_memo].Value = row.Cells[cs_memo].Value.ToStringEx().Replace(cs_give_desc, "");//删除赠送标题
                            // Gift vouchers (item_flag "03") go back to sale_prc × item_qty
                            // without a price lookup. Other items are priced again below.
                            if (gitm.item_flag != "03")//不是礼品券
                            {

                                // The price is looked up with the quantity from GetMSQty rather
                                // than the row's quantity cell.
                                decimal qty = GetMSQty(gitm);

                                var priceObj = BizPrice.GetSalePrice(gitm, gitm.unit_type, vipType, isIntegral, qty, vipInfo, 0);
                                // Under a type-1 purchase limit on an item without specs, the
                                // item's own sale price is used and the promotion type and sheet
                                // are cleared. For unit "B" that price is multiplied by
                                // unit_factor: for example, 5 × 6 = 30.
                                if (priceObj.Limit_Type == 1 && priceObj.Limit_Qty > 0 && !gitm.haveSpec)
                                {
                                    priceObj.Price = gitm.sale_prc;
                                    if (row.Cells[cs_unit_type].Value.ToStringEx() == "B")
                                    {
                                        priceObj.Price = gitm.sale_prc * gitm.unit_factor;
                                    }
                                    priceObj.SaleType = "";
                                    priceObj.SaleSheet_no = "";
                                }

                                decimal sale_amt = 0;
                                decimal itemqty = row.Cells[cs_item_qty].Value.ToDecimal();
                                // For a special bundle the amount is the price itself. For other
                                // items it is price × row quantity, for example 30 × 2 = 60.
                                if (gitm.itemcs_flag == "1")
                                    sale_amt = priceObj.Price.Value;
                                else
                                    sale_amt = priceObj.Price.Value * itemqty;
                                // With rounding mode "2", the amount is replaced by
                                // GetPosdecimal's result and the difference goes into the rounding
                                // cell. For example, if 10.37 becomes 10.30, 0.07 is stored.
                                string gcfs = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);//金额取位方式
                                if (gcfs == "2")
                                {
                                    decimal itemAmt = BizPrice.GetPosdecimal(sale_amt);
                                    if (itemAmt != sale_amt)
                                    {
                                        row.Cells[cs_round_amt].Value = sale_amt - itemAmt;
                                    }
                                    sale_amt = itemAmt;
                                }

                                // The amount is compared with in_prc × row quantity, which uses
                                // the small-unit purchase price. The lessinPrice rules are the
                                // same as in ShowItemDetail. The fallback amount is sale_prc times
                                // the GetMSQty quantity.
                                if (gitm.in_prc * itemqty > sale_amt)
                                {
                                    string lessinPrice = BizSystem.GetValue(SysIds.lessinPrice);
                                    if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")
                                    {
                                        MessageBoxEx.Show("不能低于进价", "", false);
                                        priceObj.Price = gitm.sale_prc;
                                        sale_amt = gitm.sale_prc * qty;
                                    }
                                    else if (lessinPrice == "1")
                                    {

                                    }
                                    else if (lessinPrice == "2")
                                    {
                                        DialogResult inprice = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                        if (inprice == DialogResult.No)
                                        {
                                            priceObj.Price = gitm.sale_prc;
                                            sale_amt = gitm.sale_prc * qty;
                                        }

                                    }
                                }

                                // The price is formatted as "0.00" directly, while the amount goes
                                // through FormatPrice.
                                row.Cells[cs_sale_price].Value = priceObj.Price.Value.ToString("0.00");
                                row.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(sale_amt);

                            }
                            else
                            {
                                row.Cells[cs_sale_price].Value = gitm.sale_prc.ToString("0.00");
                                row.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(gitm.item_qty * gitm.sale_prc);
                            }
                            // The gift cancellation is logged under the same log type as giving,
                            // with the text telling them apart.
                            MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log
                            {
                                oper_type = ((int)LogType.GiveProduct).ToStringEx(),
                                sheet_no = sheetNo,
                                item_id = gitm.item_id,
                                oper_txt = "取消赠送，条码为：" + row.Cells[cs_barcode].Value?.ToString()
                            });
                            if (base.setupSet.setupVideoSet.IsVideo)
                            {
                                string reStr = "取消赠送,货号:" + gitm.item_subno;
                                DJVideo.SendVideoMsg(LogType.GiveProduct, reStr, HorizontalAlign.Center, 40);
                            }
                        }
                        #endregion
                    }
                }
                // Totals are recalculated after the loop, including when it ended early at a
                // special bundle.
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void picIsPrint_Click(object sender, EventArgs e)
        {
            // Each direction asks for confirmation first. Answering No leaves both the flag and
            // the icon unchanged and saves nothing.
            if (isprint==true)
            {
                DialogResult dr = MessageBoxEx.Show(this, "是否确定关闭打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                if (dr == DialogResult.No)
                {
                    return;
                }
                isprint = false;
                picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.noprintNew;
            }
            else
            {
                DialogResult dr = MessageBoxEx.Show(this, "是否确定开启打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                if (dr == DialogResult.No)
                {
                    return;
                }
                isprint = true;
                picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.printNew;
            }
            // The new state is stored in the print settings and saved at once, so it survives a
            // restart.
            base.setupSet.setupPrintSet.IsPrint = isprint;
            base.setupSet.Save();
        }

        private void dgvSaleDetail_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Both settings are read on every selection change. The salesperson label is
                // updated only if either setting is "1".
                string PosMustInputToItem = BizSystem.GetValue(SysIds.PosMustInputToItem);
                string PosMustInputItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                // The label is updated only when a pending cell edit can be committed. If EndEdit
                // fails, the label keeps its old text.
                if (dgvSaleDetail.EndEdit())
                {
                    if (dgvSaleDetail.SelectedRows.Count > 0)
                    {
                        if (PosMustInputToItem == "1" || PosMustInputItemNo == "1")
                        {
                            //获取导购员
                            string saler = dgvSaleDetail.Rows[dgvSaleDetail.SelectedRows[0].Index].Cells["sale_manname"].Value.ToStringEx();
                            // Names longer than six characters are cut to six and followed by
                            // "...". For example, "ABCDEFGH" becomes "ABCDEF...".
                            lblSaleMan.Text = saler.Length > 6 ? saler.Substring(0, 6) + "..." : saler;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        
        private void btnReSale_Click(object sender, EventArgs e)
        {
            // The sale is reset only after authorization "AM" succeeds. Otherwise nothing happens.
            bool isAuthorize = AuthOper.Authorized("AM");
            if(isAuthorize)
            {
                ResetSale();
            }
        }

        private void btnToken_Click(object sender, EventArgs e)
        {
                // The form is created before authorization "AY" is checked. The using block
                // disposes it when the check fails, and also after it has been shown.
                using (FrmGiftToken frm = new FrmGiftToken())
                {
                    isListen = false;

                    bool isAuthorize = AuthOper.Authorized("AY");
                    if (!isAuthorize) { return; }

                    frm.ShowDialog();
                }
            
        }
    }
}
