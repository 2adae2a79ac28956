/*
 * Handles the keyboard shortcuts of the main sale form and the editing of lines in the sale-detail
 * grid: changing quantities, deleting lines, adding remarks and repricing lines by quantity.
 * FrmMain2_KeyDown sends plain keys (+, -, Delete, F1–F12, arrows) to their handlers and sends
 * Ctrl or Alt combinations to further actions or to a child form through ShowMoreFrm. Each filled
 * grid row carries its bi_item in the "bi_item" cell and a line number in "flow_id". The code
 * treats flowId as one past the number of filled lines, and wList holds entries keyed by line
 * number. Deleting goes through DelItem, which keeps wList and flowId in step with the grid,
 * renumbers the lines and then calls ChangeQty. ChangeQty reprices the remaining rows of the same
 * item, either piece by piece against tier prices or through ChangeQtyMore for multi-quantity
 * prices.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Transfer;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        #region KeyEvent

        /// <summary>
        /// 快捷键筛选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain2_KeyDown(object sender, KeyEventArgs e)
        {
            // Any exception thrown by a shortcut is logged at the catch below and not rethrown, so
            // a missing current row or a bad cell value leaves the form running.
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Add:
                        // Reads the quantity of the current row and asks QtyAddSub to set it one
                        // higher. If there is no current row, the exception goes to the catch and
                        // is logged.
                        decimal qtyAdd = UtilityHandler.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value);
                        QtyAddSub(qtyAdd + 1);
                        break;
                    case Keys.Subtract:
                        decimal qtySub = UtilityHandler.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value);
                        qtySub = qtySub - 1;
                        // The decrease is applied only while the result stays above zero, so 1
                        // becomes 0 is ignored. The minus key never empties or reverses a line;
                        // removing a line goes through F3 or Delete.
                        if (qtySub > 0)
                        {
                            QtyAddSub(qtySub);
                        }
                        break;
                    case Keys.F1:
                        FrmHelper fhelper = new FrmHelper();
                        fhelper.ShowDialog();
                        break;
                    case Keys.F2:
                        QtyFrmAddSub();
                        break;
                    case Keys.F3:
                    case Keys.Delete:
                        // F3 and Delete share this branch, which deletes the line under the
                        // current cell.
                        if (dgvSaleDetail.CurrentCell.RowIndex >= 0)
                        {
                            this.Cursor = Cursors.WaitCursor;
                            // Only rows with a flow_id of 1 or more are deleted. The blank padding
                            // rows added in DelItem have no line number, so pressing Delete on
                            // them does nothing.
                            if (UtilityHandler.ToIntEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["flow_id"].Value) >= 1)
                            {
                                // The deletion must pass AuthOper.Authorized("AN"). The cursor is
                                // reset before returning because the return skips the reset
                                // further down.
                                bool result = AuthOper.Authorized("AN");
                                if (!result) { this.Cursor = Cursors.Default; return; }
                                // The item passed to DelItem comes from the first selected row.
                                // DelItem itself removes rows by the current cell or, for grouped
                                // items, by master_id.
                                bi_item item = (bi_item)dgvSaleDetail.SelectedRows[0].Cells["bi_item"].Value;
                                DelItem(item);
                                // StatisTotal runs after DelItem, so it sees the grid without the
                                // removed rows.
                                StatisTotal(false);
                            }
                            this.Cursor = Cursors.Default;

                        }
                        break;
                    case Keys.F4:
                        btnDis_Click(sender, e);
                        break;
                    case Keys.F5:
                        ChgFrmPrice();
                        break;
                    case Keys.F6:
                        // Without a non-blank SysPara.DealNo, F6 shows a message and returns
                        // without opening the detail action.
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo)) //当班判断
                        {
                            MessageBoxEx.Show(this, "还未当班，不能挂单！", "", false);
                            return;
                        }
                        else
                        {
                            btnSaleDetail_Click(sender, e);
                        }
                        break;
                    case Keys.F7:
                        btnVip_Click(sender, e);
                        break;
                    case Keys.F8:
                        btnSetup_Click(sender, e);
                        break;
                    case Keys.F9:
                        btnGive_Click(sender, e);
                        break;
                    case Keys.F11:
                        btnQueryType_Click(sender, e);
                        break;
                    case Keys.F12:
                        picIsPrint_Click(sender, e);
                        break;
                    case Keys.F10:
                        ShowMoreFrm(ChildrenFrm.FrmSaleMan);
                        break;
                    // Moves to the previous row only when one exists. It sets both Selected and
                    // CurrentCell so the highlighted row and the current row stay the same.
                    case Keys.Up:
                        if (dgvSaleDetail.CurrentCell.RowIndex - 1 >= 0)
                        {
                            dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex - 1].Selected = true;
                            dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex - 1].Cells[0];
                            dgvSaleDetail.Update();
                        }
                        break;
                    case Keys.Down:
                        // Moves down only while the next row is a filled line. For example, with
                        // flowId 4 (lines in rows 0–2), row 1 moves down because 4 > 3, but row 2
                        // stays because 4 > 4 is false. This keeps the cursor off the padding
                        // rows.
                        if (flowId > dgvSaleDetail.CurrentCell.RowIndex + 2)
                        {
                            dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex + 1].Selected = true;
                            dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex + 1].Cells[0];
                            dgvSaleDetail.Update();
                        }
                        break;
                    default:
                        // Only reached for keys not handled above, and the modifier must be
                        // exactly Ctrl. Ctrl+Shift does not match, and Ctrl with an F-key runs the
                        // plain F-key case instead.
                        if (Control.ModifierKeys == Keys.Control)//如果按下的是Ctrl键
                        {
                            switch (e.KeyCode)
                            {
                                case Keys.Home:
                                    picChangeWin_Click(null, null);
                                    break;
                                case Keys.M:
                                    AddReMark();
                                    break;
                                case Keys.N:
                                    NetControl();
                                    break;
                                default:
                                    break;
                            }
                        }
                        else if (Control.ModifierKeys == Keys.Alt)// Alt
                        {
                            // name stays None when the letter has no mapping, and ShowMoreFrm is
                            // still called with None after the switch.
                            ChildrenFrm name = ChildrenFrm.None;
                            switch (e.KeyCode)
                            {
                                case Keys.A:
                                    name = ChildrenFrm.FrmChangeGoods;
                                    break;
                                case Keys.B:
                                    name = ChildrenFrm.FrmVipStorOut;
                                    break;
                                case Keys.C:
                                    name = ChildrenFrm.PanDian;
                                    break;
                                case Keys.D:
                                    name = ChildrenFrm.DownLoad;
                                    break;
                                case Keys.E:
                                    name = ChildrenFrm.Barcode;
                                    break;
                                case Keys.F:
                                    name = ChildrenFrm.LabelCode;
                                    break;
                                case Keys.G:                                   
                                    name = ChildrenFrm.FrmOrderFlow;
                                    break;
                                case Keys.H:
                                    name = ChildrenFrm.FrmSetup;
                                    break;
                                case Keys.I:
                                    name = ChildrenFrm.BiItemInfo;
                                    break;
                                case Keys.J:
                                    name = ChildrenFrm.DealOffQuery;
                                    break;
                                case Keys.K:
                                    name = ChildrenFrm.ScoeExchange;
                                    break;
                                case Keys.L:
                                    name = ChildrenFrm.FrmLock;
                                    break;
                                case Keys.M:
                                    // Alt+M needs a non-blank DealNo. Otherwise it shows a message
                                    // and returns before ShowMoreFrm is reached.
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                    {
                                        MessageBoxEx.Show(this, "还未当班，不能按单退货！", "", false);
                                        return;
                                    }
                                    else
                                    {
                                        name = ChildrenFrm.FrmReturnGoods;
                                    }
                                        break;
                                case Keys.N:
                                    name = ChildrenFrm.DealNow;
                                    // The same key opens DealNow when DealNo is blank and DealOff
                                    // when it is set.
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                    {
                                        name = ChildrenFrm.DealNow;
                                    }
                                    else
                                    {
                                        name = ChildrenFrm.DealOff;
                                    }
                                    break;
                                case Keys.O:
                                    name = ChildrenFrm.FrmVipStorIns;
                                    break;
                                case Keys.P:
                                    name = ChildrenFrm.OpenMgr;
                                    break;
                                case Keys.Q:
                                    name = ChildrenFrm.FrmSlae;
                                    break;
                                case Keys.R:
                                    name = ChildrenFrm.ResetSale;
                                    break;
                                case Keys.S:
                                    name = ChildrenFrm.FrmReturn;
                                    break;
                                case Keys.T:
                                    name = ChildrenFrm.FrmStock;
                                    break;
                                case Keys.U:
                                    name = ChildrenFrm.Updata;
                                    break;
                                case Keys.V:
                                    name = ChildrenFrm.FrmVipQuery;
                                    break;
                                case Keys.W:
                                    name = ChildrenFrm.ShopOrder;
                                    break;
                                case Keys.X:
                                    name = ChildrenFrm.OpenMoenyBox;
                                    break;
                                case Keys.Y:
                                    name = ChildrenFrm.FrmSaleMan;
                                    break;
                                case Keys.Z:
                                    // Alt+Z calls ShowItemDetail directly unless isNoPayRet is
                                    // set, and leaves name as None.
                                    if (!isNoPayRet) { ShowItemDetail(); }
                                    break;
                                case Keys.PageUp:
                                    name = ChildrenFrm.FrmOrderGoods;
                                    break;
                                case Keys.PageDown:
                                    name = ChildrenFrm.FrmPickUpGoods;
                                    break;
                                case Keys.Divide:
                                // Both the numeric-keypad slash and the main-keyboard
                                // slash/question key open the same change-price form.
                                case Keys.OemQuestion:
                                    name = ChildrenFrm.FrmChangePrice;
                                    break;
                                case Keys.Insert:
                                    name = ChildrenFrm.FrmNewGoods;
                                    break;
                                default:
                                    break;
                            }
                            ShowMoreFrm(name);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors from any shortcut are written to the log under FrmMain2 and otherwise
                // swallowed.
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }
        #endregion


        #region 其他方法

        /// <summary>
        /// 输入备注
        /// </summary>
        private void AddReMark()
        {
            // When the memo column is hidden, Ctrl+M and the remark picture do nothing and show no
            // message.
            if (!dgvSaleDetail.Columns["memo"].Visible) return;
            // Blank padding rows have no bi_item, so they get a message instead of the remark
            // dialog.
            bi_item item_info = (bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value;
            if (item_info == null)
            {
                MessageBoxEx.Show("此行没有任何数据!", "", false);
                return;
            }
            // The current memo text is both stored in the strReMark field and passed to FrmRemark
            // as its starting text, so the user edits the existing remark.
            strReMark = UtilityHandler.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["memo"].Value);
            FrmRemark FrmMark = new FrmRemark(strReMark);
            // Only OK changes anything. Cancelling leaves both the cell and strReMark as they were
            // set above.
            if (FrmMark.ShowDialog() == DialogResult.OK)
            {
                // An empty result stores an empty string in the cell and in strReMark, never null.
                if (string.IsNullOrEmpty(FrmMark.strReMark))
                {
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["memo"].Value = "";
                    strReMark = string.Empty;
                }
                else
                {
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["memo"].Value = FrmMark.strReMark;
                    strReMark = FrmMark.strReMark;
                }
                // Each confirmed remark is logged with operation type "14", the item id and the
                // new text, including an empty text when the remark was cleared.
                BizLog.AddLog(new pos_log()
                {
                    oper_type = UtilityHandler.ToStringEx(14),
                    item_id = UtilityHandler.ToIntEx(item_info.item_id),
                    oper_txt = "输入备注：" + FrmMark.strReMark
                });
                // When the video setting is on, the same change is sent through DJVideo with type
                // "14", as a single line centred to a width of 40.
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo video = new DJVideo();
                    string text = string.Format("商品{0},添加备注:{1}", item_info.item_subno, FrmMark.strReMark);
                    text = video.PaddingCenter(text, 40);
                    List<string> strContents = new List<string>();
                    strContents.Add(text);
                    video.SendVideoMsg(UtilityHandler.ToStringEx(14), strContents);
                }
            }
        }
        /// <summary>
        /// 输入备注
        /// </summary>
        private void picReMark_Click(object sender, EventArgs e)
        {
            // Same path as Ctrl+M, so the checks on the memo column and on an empty row apply here
            // as well.
            AddReMark();
        }
        /// <summary>
        /// 删除一行数据
        /// </summary>
        /// <param name="item_info"></param>
        private void DelItem(bi_item item_info)
        {
            try
            {
                // isCS records whether this pass removed any row sharing master_id. At the end it
                // makes DelItem run again with the same item, and the passes repeat until one
                // finds no such row.
                bool isCS = false;
                // A grouped item (itemcs_flag "1") deletes every row with the same master_id
                // instead of only the current row.
                if (item_info != null && item_info.itemcs_flag == "1")
                {
                    foreach (DataGridViewRow dgvr in dgvSaleDetail.Rows)
                    {
                        if (dgvr != null)
                        {
                            bi_item bItem = (bi_item)dgvr.Cells["bi_item"].Value;
                            if (bItem != null)
                            {
                                if (bItem.master_id == item_info.master_id)
                                {
                                    int?selection_flow = UtilityHandler.ToIntEx(dgvr.Cells["flow_id"].Value);
                                    // The wList entry keyed by the row's line number is dropped,
                                    // so wList keeps nothing for a line that has left the grid. A
                                    // null flow_id converts to 0 here.
                                    if (wList.Keys.Contains(Convert.ToInt32(selection_flow)))
                                        wList.Remove(Convert.ToInt32(selection_flow));
                                    BizLog.AddLog(new pos_log() { oper_type = UtilityHandler.ToStringEx(6), sheet_no = sheetNo, item_id = item_info.item_id, oper_txt = "删除商品，条码为：" + item_info.item_barcode });
                                    dgvSaleDetail.Rows.Remove(dgvr);
                                    isCS = true;
                                    // flowId goes down by one for each grouped row removed, so it
                                    // stays one past the count of filled lines.
                                    flowId = flowId - 1;
                                    if (SysPara.Instance.setupVideoSet.IsVideo)
                                    {
                                        DJVideo video = new DJVideo();
                                        string text = "删除商品,货号(" + item_info.item_subno + ")";
                                        text = video.PaddingCenter(text, 40);
                                        List<string> strContents = new List<string>();
                                        strContents.Add(text);
                                        video.SendVideoMsg(UtilityHandler.ToStringEx(6), strContents);
                                    }
                                }
                            }
                            else
                            {
                                // During a grouped delete, rows that have a flow_id but no bi_item
                                // are also removed along with their wList entry. They do not
                                // change flowId and are not logged.
                                if (dgvr.Cells["flow_id"].Value != null)
                                {
                                    int?selection_flow = UtilityHandler.ToIntEx(dgvr.Cells["flow_id"].Value);
                                    if (wList.Keys.Contains(Convert.ToInt32(selection_flow)))
                                        wList.Remove(Convert.ToInt32(selection_flow));
                                    dgvSaleDetail.Rows.Remove(dgvr);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A non-grouped delete removes the row under the current cell, even when
                    // item_info is null. The log and video message are only produced when an item
                    // is known.
                    int?selection_flow = UtilityHandler.ToIntEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["flow_id"].Value);
                    if (wList.Keys.Contains(Convert.ToInt32(selection_flow)))
                        wList.Remove(Convert.ToInt32(selection_flow));
                    dgvSaleDetail.Rows.Remove(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex]);
                    flowId = flowId - 1;
                    if (item_info != null)
                    {
                        BizLog.AddLog(new pos_log() { oper_type = UtilityHandler.ToStringEx(6), item_id = item_info.item_id });
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo video = new DJVideo();
                            string text = "删除商品,货号(" + item_info.item_subno + ")";
                            text = video.PaddingCenter(text, 40);
                            List<string> strContents = new List<string>();
                            strContents.Add(text);
                            video.SendVideoMsg(UtilityHandler.ToStringEx(6), strContents);
                        }
                    }
                }
                #region 100570 刷新(删除商品后，编号计数有误)
                for (int j = 0; j < flowId - 1; j++)
                {
                    dgvSaleDetail.Rows[j].Cells["flow_id"].Value = j + 1;
                    dgvSaleDetail.Update();
                }
                #endregion
                // flowId is kept at 1 or more, so the next line after emptying the sale is
                // numbered 1.
                if (flowId <= 1) flowId = 1;
                // When the current row is not the first, selection moves up one row. The grid then
                // gets as many new blank rows as fit its height, for example 10 rows for a height
                // of 400 and a row height of 40. This needs Rows[0] to exist.
                if (dgvSaleDetail.CurrentCell.RowIndex >= 1)
                {
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex - 1].Selected = true;
                    dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex - 1].Cells[0];
                    dgvSaleDetail.Rows.Add(dgvSaleDetail.Height / dgvSaleDetail.Rows[0].Height);
                    dgvSaleDetail.Update();//解决DataGridView删除数据后数据覆盖的问题
                }
                // Repeats the grouped deletion while the last pass still found matching rows.
                if (isCS) DelItem(item_info);
                // Reprices the remaining rows of the deleted item, because tier and multi-quantity
                // prices depend on how many pieces are left.
                ChangeQty(item_info);
            }
            catch (Exception ex)
            {
                // Failures during deletion or repricing are logged and the grid is left in
                // whatever state it had reached.
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }
        /// <summary>
        /// 有件卡不满足买件，则取多件数
        /// </summary>
        private void ChangeQty(bi_item item)
        {
            // Two paths. When the item has spec levels and unit_type "A", rows are priced piece by
            // piece below. Otherwise, for a non-return sale of an item that passes the type
            // checks, the multi-quantity path runs.
            SpecLevelResult specLevelResult = BizPrice.GetSpecLevelPrice(item);
            if (specLevelResult != null && specLevelResult.SpecLevels != null && item.unit_type == "A")
            {
                #region 180

                // Grouped items (itemcs_flag "1") are never repriced by tier.
                if (item?.itemcs_flag == "1")
                {
                    return;
                }

                #endregion
                // Base price at quantity 0. sale_type keeps its SaleType because price.SaleType is
                // overwritten for each row below.
                SalePriceRet price = BizPrice.GetSalePrice(item, item.unit_type, vipType, isIntegral, 0, vipInfo,0);
                string sale_type = price.SaleType;
                List<DataGridViewRow> listRow = new List<DataGridViewRow>();
                //查找买件商品
                foreach (DataGridViewRow dgvr in dgvSaleDetail.Rows)
                {
                    if (dgvr != null)
                    {
                        bi_item bItem = (bi_item)dgvr.Cells["bi_item"].Value;
                        if (bItem != null)
                        {
                            // In the MotherInfant trade a row must also match color_id and cm_id.
                            // Otherwise item_id is enough. In both cases the row needs unit_type
                            // "A" and zk_flag "1", and must not be grouped.
                            if (SysPara.Trade == PosTrade.MotherInfant)
                            {
                                if (bItem.item_id == item.item_id && bItem.color_id == item.color_id && bItem.cm_id == item.cm_id && bItem.unit_type == "A" && bItem.zk_flag == "1"
                                    && bItem.itemcs_flag != "1")
                                {//判断条件添加颜色是否相同
                                    listRow.Add(dgvr);
                                }
                            }
                            else
                            {
                                if (bItem.item_id == item.item_id && bItem.unit_type == "A" && bItem.zk_flag == "1"
                                    && bItem.itemcs_flag != "1")
                                {
                                    listRow.Add(dgvr);
                                }
                            }
                        }
                    }
                }
                if (listRow != null && listRow.Count > 0)
                {
                    // qty_step counts the pieces already priced in earlier rows, so piece numbers
                    // continue across rows. For example, rows of 2 and 3 pieces are priced as
                    // pieces 1–2 and 3–5.
                    int qty_step = 0;
                    foreach (DataGridViewRow dgvr in listRow)
                    {

                            decimal total_price;

                            #region 理论价计算
                            total_price = 0;
                            decimal itemQty = Math.Abs(UtilityHandler.ToDecimal(dgvr.Cells["item_qty"].Value));
                            // Rows below one piece are skipped, and so are rows whose quantity
                            // changes when converted to an integer. Skipped rows do not advance
                            // qty_step.
                            if (itemQty < 1)
                            {
                                continue;
                            }

                            #region 180
                            if (UtilityHandler.ToIntEx(itemQty) != itemQty)
                            {
                                continue;
                            }
                            #endregion

                            // A row already marked "60" starts with an empty SaleType. Other rows
                            // start with the base sale_type.
                            price.SaleType = (UtilityHandler.ToStringEx(dgvr.Cells["SpecType"].Value) == "60" ? string.Empty : sale_type);
                            // Each piece i is priced separately. The base is item.sale_prc, or the
                            // member price when vipType is set and the base has no sale_type. The
                            // tier price for piece i wins and marks the row "60" only when it is
                            // below price.Price; otherwise price.Price is used. For example, with
                            // price 10 and a tier price of 8 for piece 3, a 3-piece row totals 28.
                            for (int i = qty_step + 1; i <= itemQty + qty_step; i++)
                            {
                                decimal salePrice = item.sale_prc;
                                if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(sale_type))
                                {
                                    salePrice = price.Price.Value;
                                }
                                //商品当前件数的价格
                                decimal spitemPrice = BizCommon.GetSpecLevelPrice(specLevelResult.SpecLevels, salePrice, i);
                                //判断是否满足件卡控制
                                if (spitemPrice < price.Price)
                                {
                                    salePrice = spitemPrice;
                                    price.SaleType = "60";
                                }
                                else
                                {
                                    salePrice = price.Price.Value;
                                }
                                total_price += salePrice;
                            }
                            #endregion

                            #region UI界面计算

                            #region 单价 总金额
                            // Unit price is the average over the row, so 28 over 3 pieces gives
                            // about 9.33 before formatting.
                            dgvr.Cells["sale_price"].Value = BizCommon.FormatPrice(total_price / itemQty);
                            // In a return sale the row amount is always written as negative.
                            if (sellWay == SellWay.RetSale)
                            {
                                dgvr.Cells["sale_amt"].Value = BizCommon.FormatPrice(-Math.Abs(total_price));
                            }
                            else
                            {
                                dgvr.Cells["sale_amt"].Value = BizCommon.FormatPrice(total_price);
                            }
                            #endregion

                            #region 备注
                            dgvr.Cells["discount_info"].Value = BizCommon.GetSpectype(price.SaleType);
                            #endregion

                            #region 更新优惠方式字段
                            // The final SaleType reached in the loop is stored back, so a row gets
                            // "60" if any of its pieces took a tier price.
                            dgvr.Cells["SpecType"].Value = price.SaleType;
                            #endregion

                            #region 更新积分状态
                            ((bi_item)dgvr.Cells["bi_item"].Value).is_integral = price.Is_integral;
                            #endregion

                            // Advances the piece counter by this row's quantity before the next
                            // matching row.
                            qty_step += UtilityHandler.ToIntEx(itemQty);
                            #endregion
                    }
                }
            }
            else if (!(item.unit_type == "B" || item.itemcs_flag == "1" || item.item_flag == "03" || item.item_id == 0) && sellWay != SellWay.RetSale)
            {
                // GetMoreQty gives the quantity counted for the item. If GetMoreNumPrice accepts
                // it, rows are priced at that quantity; otherwise ChangeQtyMore runs with 0, which
                // prices them without the multi-quantity rule.
                decimal specGroupQty = GetMoreQty(item);
                bool result = BizPrice.GetMoreNumPrice(item, "A", specGroupQty);
                if (result)
                {
                    ChangeQtyMore(item, specGroupQty);
                }
                else
                {
                    ChangeQtyMore(item, 0);
                }
            }
        }

        /// <summary>
        /// 多件数时换算单价
        /// </summary>
        /// <param name="item"></param>
        /// <param name="itemQty"></param>
        public void ChangeQtyMore(bi_item item, decimal itemQty)
        {
            if (item != null)
            {
                #region 180
                // Grouped items are left untouched.
                if (item?.itemcs_flag == "1")
                {
                    return;
                }
                #endregion
                // One price is looked up for the given quantity and used for every matching row.
                SalePriceRet price = BizPrice.GetSalePrice(item, item.unit_type, vipType, isIntegral, itemQty, vipInfo,0);
                string sale_type = price.SaleType;
                List<DataGridViewRow> listRow = new List<DataGridViewRow>();
                #region 更新价格不显示优惠特殊处理
                bool exsit = false;
                // When SaleMsg starts with "A", exsit is set and the rows below store SaleMsg in
                // SpecType instead of SaleType.
                if (!string.IsNullOrWhiteSpace(price.SaleMsg) && price.SaleMsg.StartsWith("A"))
                {
                    exsit = true;
                }
                #endregion
                foreach (DataGridViewRow dgvr in dgvSaleDetail.Rows)
                {
                    if (dgvr != null)
                    {
                        bi_item bItem = (bi_item)dgvr.Cells["bi_item"].Value;
                        if (bItem != null)
                        {
                            // Only rows of the same item are considered.
                            if (bItem.item_id != item.item_id)
                            {
                                continue;
                            }
                            #region 20140610 更新重描述价类型为A的数据，因未描述优惠时，也吸引优惠方式
                            string specType = UtilityHandler.ToStringEx(dgvr.Cells["SpecType"].Value);
                            decimal price_cell = UtilityHandler.ToDecimal(dgvr.Cells["sale_price"].Value);
                            // Rows marked "30" or "31", and rows for which GetSell_way of their
                            // price returns "C", keep their price.
                            if (!string.IsNullOrWhiteSpace(specType) && (specType == "30" || specType == "31"))
                            {
                                continue;
                            }
                            else if (GetSell_way(price_cell) == "C")
                            {
                                continue;
                            }
                            #endregion
                            #region 180
                            if (bItem.itemcs_flag == "1")
                            {
                                continue;
                            }
                            #endregion
                            #region 20140619 条码特殊处理
                            if (!string.IsNullOrWhiteSpace(specType) && (specType == "30" || specType == "31"))
                            {
                                continue;
                            }
                            else if (GetSell_way(price_cell) == "C")
                            {
                                continue;
                            }
                            #endregion
                            // A row must also have unit_type "A" and zk_flag "1" to be repriced.
                            if (bItem.item_id == item.item_id && bItem.unit_type == "A" && bItem.zk_flag == "1")
                            {
                                listRow.Add(dgvr);
                            }
                        }
                    }
                }
                if (listRow != null && listRow.Count > 0)
                {
                    #region 20140117
                    //是否金额修改
                    string IsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                    string moneyround= BizSystem.GetValue("moneyround", false);
                    #endregion
                    foreach (DataGridViewRow dgvr in listRow)
                    {
                        // Values are read before any change. salePrice here holds the row's
                        // current sale_amt, not a unit price.
                        decimal itemQtyP = Math.Abs(UtilityHandler.ToDecimal(dgvr.Cells["item_qty"].Value));
                        decimal salePrice = UtilityHandler.ToDecimal(dgvr.Cells["sale_amt"].Value);
                        decimal org_price = UtilityHandler.ToDecimal(dgvr.Cells["org_price"].Value);
                        decimal priceValue = UtilityHandler.ToDecimal(price.Price);
                        // Rows below one piece keep their price.
                        if (itemQtyP < 1)
                        {
                            continue;
                        }
                        if (!exsit)
                        {
                            //金额修改
                            if (UtilityHandler.ToStringEx(dgvr.Cells["shopAttributeEx"].Value).Contains("[金额修改]"))
                            {
                                dgvr.Cells["sale_amt"].Value = salePrice;
                                dgvr.Cells["sale_price"].Value = BizCommon.FormatPrice(org_price);
                                if (item?.item_flag == "01" || item?.item_flag == "02") dgvr.Cells["item_qty"].Value = BizCommon.FormatWeight(salePrice / org_price);
                                else dgvr.Cells["item_qty"].Value = BizCommon.FormatQty(salePrice / org_price);

                            }
                            else
                            {
                                // Otherwise the looked-up price is applied and the amount becomes
                                // price × quantity, for example 8.5 × 3 = 25.5.
                                dgvr.Cells["sale_price"].Value = BizCommon.FormatPrice(priceValue);
                                dgvr.Cells["sale_amt"].Value = BizCommon.FormatPrice(priceValue * itemQtyP);
                            }
                            // A blank SaleType or SaleSheet_no writes empty strings instead of
                            // null.
                            dgvr.Cells["discount_info"].Value = string.IsNullOrWhiteSpace(price.SaleType) ? "" : BizCommon.GetSpectype(price.SaleType);
                            dgvr.Cells["SpecType"].Value = string.IsNullOrWhiteSpace(price.SaleType) ? "" : price.SaleType;
                            dgvr.Cells["SpecSheet"].Value = string.IsNullOrWhiteSpace(price.SaleSheet_no) ? "" : price.SaleSheet_no;
                        }
                        else
                        {
                            //金额修改
                            if (UtilityHandler.ToStringEx(dgvr.Cells["shopAttributeEx"].Value).Contains("[金额修改]"))
                            {
                                // In the exsit case, rows whose amount was edited also get their
                                // discount columns cleared.
                                dgvr.Cells["sale_amt"].Value = salePrice;
                                dgvr.Cells["sale_price"].Value = org_price;
                                if (item?.item_flag == "01" || item?.item_flag == "02") dgvr.Cells["item_qty"].Value = BizCommon.FormatWeight(salePrice / org_price);
                                else dgvr.Cells["item_qty"].Value = BizCommon.FormatQty(salePrice / org_price);
                                dgvr.Cells["discount_info"].Value = "";
                                dgvr.Cells["SpecType"].Value = "";
                                dgvr.Cells["SpecSheet"].Value = "";
                            }
                            else
                            {
                                // Other rows take the looked-up price, and SpecType takes SaleMsg,
                                // the message that set exsit.
                                dgvr.Cells["sale_price"].Value = BizCommon.FormatPrice(priceValue);
                                dgvr.Cells["sale_amt"].Value = BizCommon.FormatPrice(priceValue * itemQtyP);
                                dgvr.Cells["discount_info"].Value = BizCommon.GetSpectype(price.SaleType);
                                dgvr.Cells["SpecType"].Value = price.SaleMsg;
                                dgvr.Cells["SpecSheet"].Value = price.SaleSheet_no;
                            }
                        }
                        ((bi_item)dgvr.Cells["bi_item"].Value).is_integral = price.Is_integral;
                        //更新数量单价后，计算时不获取会员价
                        decimal ove = UtilityHandler.ToDecimal(dgvr.Cells["sale_price"].Value);
                        BizPrice.ChangePrice(dgvSaleDetail, dgvr.Index, ove);
                        //更新【优惠方式】备注列
                        string SpecType = UtilityHandler.ToStringEx(dgvr.Cells["SpecType"].Value);
                        // The discount note is rebuilt from SpecType as it stands after
                        // ChangePrice, so it matches whatever that call left in the row.
                        dgvr.Cells["discount_info"].Value = BizCommon.GetSpectype(SpecType);
                    }
                }
            }
        }
        #endregion
    }
}
