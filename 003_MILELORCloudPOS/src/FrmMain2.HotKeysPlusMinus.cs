/*
 * Handles the main sale form's keyboard shortcuts and the sale-line edits they trigger on the
 * dgvSaleDetail grid. FrmMain2_KeyDown sends plus and minus to the quantity helpers and function
 * keys to dialogs and buttons. Ctrl and Alt combinations go to remark, toggle and child-form
 * actions, and Delete goes to DelItem. DelItem removes grid rows and keeps the wList dictionary
 * and the flowId counter in step, renumbers flow_id, then calls ChangeQty to reprice the remaining
 * rows of the same item. ChangeQty either applies tiered whole-piece pricing itself or hands off
 * to ChangeQtyMore_yy, which rewrites price, amount and promotion cells on matching rows. Return
 * mode (sellWay W_THSH) works with negative quantities and amounts throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Utility;
using MILELOR.Tools;
using MILELOR.Cloud.POS.Pay;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// 双击文本框+号
        /// </summary>
        private void AddSubQty()
        {
            // Nothing to change when the grid has no current row.
            if (this.dgvSaleDetail.CurrentRow == null) return;
            // The barcode box is split on '+' so the key acts only when nothing precedes the first
            // '+': "" and "+" give an empty codes[0] and continue, "12+" gives "12" and returns,
            // leaving the key to barcode entry.
            string[] codes = this.txtBarcode.Text.Trim().Split('+');
            if (!string.IsNullOrWhiteSpace(codes[0]))
            {
                return;
            }

            // Reads the current row's quantity cell as a decimal; QtyAddSub receives the new
            // absolute quantity, not a delta.
            decimal item_qty = UtilityHandler.ToDecimal(this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells[cs_item_qty].Value);
            // Return lines hold negative quantities, so "add one" moves away from zero: -2 becomes
            // -3, while a sale line goes from 2 to 3.
            if (sellWay == SellWay.W_THSH)
            {
                QtyAddSub(item_qty - 1);
            }
            else
            {
                QtyAddSub(item_qty + 1);
            }
        }

        /// <summary>
        /// 双击文本框-号
        /// </summary>
        private void ReduceSaleItemQty()
        {
            // Same guard as AddSubQty: needs a current row, and the barcode box must be empty or
            // start with '-'.
            if (this.dgvSaleDetail.CurrentRow == null) return;
            string[] codes = this.txtBarcode.Text.Trim().Split('-');
            if (!string.IsNullOrWhiteSpace(codes[0]))
            {
                return;
            }
            decimal item_qty = UtilityHandler.ToDecimal(this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells[cs_item_qty].Value);
            // In return mode the quantity moves toward zero and must stay negative: -3 becomes -2
            // and is applied, but -1 would become 0, so a message is shown instead.
            if (sellWay == SellWay.W_THSH)
            {
                if (item_qty + 1 < 0)
                {
                    item_qty += 1;
                    QtyAddSub(item_qty);
                }
                else
                {
                    MessageBoxEx.Show("退货数量不能大于或等于0", "", false);
                }
            }
            else
            {
                // For a sale line the quantity may not drop to zero: 2 becomes 1 and is applied, 1
                // becomes 0 and is silently ignored.
                item_qty -= 1;
                if (item_qty > 0)
                {
                    QtyAddSub(item_qty);
                }
            }
        }

        /// <summary>  
        /// 快捷键屏蔽  
        /// </summary>  
        private void FrmMain2_KeyDown(object sender, KeyEventArgs e)
        {
            // Any exception thrown by a shortcut handler is logged and swallowed, so a failing
            // action does not close the form.
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Oemplus:
                        // Oemplus is the main-keyboard '=' key; only with Shift held alone does it
                        // count as '+', because ModifierKeys must equal Shift exactly.
                        if (ModifierKeys == Keys.Shift)  //加号
                        {
                            AddSubQty();
                        }
                        break;
                    // The numeric keypad plus needs no modifier check.
                    case Keys.Add: //+
                        AddSubQty();
                        break;
                    case Keys.Subtract: //-
                    // Both the keypad minus and the main-keyboard minus reduce the quantity.
                    case Keys.OemMinus: //-
                        ReduceSaleItemQty();
                        break;
                    case Keys.F1:
                        FrmHelper frm1 = new FrmHelper();
                        frm1.ShowDialog();
                        break;
                    case Keys.F2:
                        QtyFrmAddSub();
                        break;
                    case Keys.F3:
                        // F3 shares the Delete handling below, including its barcode-caret check
                        // and authorization.
                        goto case Keys.Delete;
                    case Keys.F4:
                        btnDis_Click(sender, e);
                        break;
                    case Keys.F5:
                        ChgFrmPrice();
                        break;
                    case Keys.F6:
                        // Suspending the order needs an open shift; without a DealNo the handler
                        // shows a message and returns before the button handler runs.
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能挂单！", "", false);
                            return;
                        }
                        btnSaleDetail_Click(sender, e);  //挂单
                        break;
                    case Keys.F7:
                        btnVip_Click(sender, e);
                        break;
                    case Keys.F8:
                        btnSetup_Click(sender, e);  //设置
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
                    case Keys.Up:
                        // Up arrow stops at the first row; otherwise selection and the current
                        // cell move one row up, onto column 0.
                        if (dgvSaleDetail.CurrentCell.RowIndex - 1 < 0) break;
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex - 1].Selected = true;
                        dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex - 1].Cells[0];
                        dgvSaleDetail.Update();
                        break;
                    case Keys.Down:
                        // flowId runs one above the number of item rows (DelItem numbers rows 1 to
                        // flowId - 1), so Down stays inside filled rows: with flowId 4, row 1
                        // moves to row 2, while row 2 stops because 4 <= 2 + 2.
                        if (flowId <= dgvSaleDetail.CurrentCell.RowIndex + 2) break;
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex + 1].Selected = true;
                        dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex + 1].Cells[0];
                        dgvSaleDetail.Update();
                        break;
                    case Keys.Delete:
                        // While the barcode box has text and the caret is not at its end, Delete
                        // is left to edit the text.
                        if (!string.IsNullOrEmpty(this.txtBarcode.Text) && this.txtBarcode.SelectionStart < this.txtBarcode.Text.Length) break; //光标不为0时 退出
                        if (this.dgvSaleDetail.CurrentCell.RowIndex < 0) break;
                        this.Cursor = Cursors.WaitCursor;
                        // Only rows with a flow_id of 1 or more are item rows; blank padding rows
                        // are ignored.
                        if (UtilityHandler.ToIntEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["flow_id"].Value) >= 1)
                        {
                            // Deleting a line needs operator authorization for right "AN"; on
                            // refusal the wait cursor is reset before returning.
                            bool flag = AuthOper.Authorized("AN");
                            if (!flag)
                            {
                                this.Cursor = Cursors.Default;
                                return;
                            }
                            // The item passed to DelItem is taken from the first selected row,
                            // while DelItem itself removes by the current cell for ordinary items.
                            var item_info = (bi_item)this.dgvSaleDetail.SelectedRows[0].Cells["bi_item"].Value;
                            DelItem(item_info);
                            // Totals are recomputed after the rows and flow numbers have been
                            // updated by DelItem.
                            StatisTotal(false); //统计
                        }
                        this.Cursor = Cursors.Default;
                        break;
                    default:
                        // Letter shortcuts need Ctrl or Alt held alone; combined modifiers match
                        // neither branch.
                        if (ModifierKeys == Keys.Control)
                        {
                            switch (e.KeyCode)
                            {
                                case Keys.Home:// 切换scanner和keyCapture模式
                                    picChangeWin_Click(null, null);
                                    break;
                                case Keys.A: // 会员消费券
                                    btnToken_Click(null, null);
                                    break;
                                case Keys.B:
                                    AddItemReMark();  //单品备注
                                    break;
                                case Keys.M:
                                    AddReMark();      //整单备注
                                    break;
                                case Keys.N:
                                    NetControl();  //网络显示
                                    break;
                                case Keys.R:
                                    // The invoice QR code toggle works only in the W_XSSH sell
                                    // mode; the label shows the current state of
                                    // isPrintInvoinceQrCode.
                                    if (sellWay == SellWay.W_XSSH)
                                    {
                                        isPrintInvoinceQrCode = !isPrintInvoinceQrCode;
                                        labPrintInvoiceQrCode.Visible = isPrintInvoinceQrCode;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        else if (ModifierKeys == Keys.Alt)
                        {
                            // Each Alt shortcut only picks a child form here; ShowMoreFrm is
                            // called once after the switch, with ChildrenFrm.None for keys that
                            // pick nothing.
                            ChildrenFrm frm = ChildrenFrm.None;
                            switch (e.KeyCode)
                            {
                                case Keys.A:
                                    frm = ChildrenFrm.FrmChangeGoods;
                                    break;
                                case Keys.B:
                                    frm = ChildrenFrm.FrmVipStorOut;
                                    break;
                                case Keys.C:
                                    frm = ChildrenFrm.PanDian;
                                    break;
                                case Keys.D:
                                    frm = ChildrenFrm.DownLoad;
                                    break;
                                case Keys.E:
                                    frm = ChildrenFrm.Barcode;
                                    break;
                                case Keys.F:
                                    frm = ChildrenFrm.LabelCode;
                                    break;
                                case Keys.G:
                                    frm = ChildrenFrm.FrmOrderFlow;
                                    break;
                                case Keys.H:
                                    frm = ChildrenFrm.FrmSetup;
                                    break;
                                case Keys.I:
                                    frm = ChildrenFrm.BiItemInfo;
                                    break;
                                case Keys.J:
                                    frm = ChildrenFrm.DealOffQuery;
                                    break;
                                case Keys.K:
                                    frm = ChildrenFrm.CreditsExchange;
                                    break;
                                case Keys.L:
                                    //锁定电脑
                                    frm = ChildrenFrm.FrmLock;
                                    break;
                                case Keys.M:
                                    // Returning goods against a receipt needs an open shift;
                                    // without a DealNo the handler returns before ShowMoreFrm is
                                    // reached.
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                    {
                                        MessageBoxEx.Show(this, "还未当班，不能按单退货！", "", false);
                                        return;
                                    }
                                    frm = ChildrenFrm.FrmReturnGoods;
                                    break;
                                case Keys.N:
                                    // Alt+N chooses by shift state: with no DealNo it opens shift
                                    // start (DealNow), otherwise shift end (DealOff).
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                    {
                                        frm = ChildrenFrm.DealNow;
                                    }
                                    else
                                    {
                                        frm = ChildrenFrm.DealOff;
                                    }
                                    break;
                                case Keys.O:
                                    frm = ChildrenFrm.FrmVipStorIns;
                                    break;
                                case Keys.P:
                                    frm = ChildrenFrm.OpenMgr;
                                    break;
                                case Keys.Q:
                                    frm = ChildrenFrm.FrmSale;
                                    break;
                                case Keys.R:
                                    frm = ChildrenFrm.ResetSale;
                                    break;
                                case Keys.S:
                                    frm = ChildrenFrm.FrmReturn;
                                    break;
                                case Keys.T:
                                    frm = ChildrenFrm.FrmStock;  //盘点
                                    break;
                                case Keys.U:
                                    frm = ChildrenFrm.Updata;
                                    break;
                                case Keys.V:
                                    frm = ChildrenFrm.FrmVipQuery;
                                    break;
                                case Keys.W:
                                    frm = ChildrenFrm.ShopOrder;
                                    break;
                                case Keys.X:
                                    frm = ChildrenFrm.OpenMoenyBox;
                                    break;
                                case Keys.Y:
                                    frm = ChildrenFrm.FrmSaleMan;
                                    break;
                                case Keys.Z:
                                    // Alt+Z shows the item detail directly instead of choosing a
                                    // form, and does nothing when isNoPayRet is set; frm stays
                                    // None.
                                    if (!this.isNoPayRet) ShowItemDetail();
                                    break;
                                case Keys.PageUp:
                                    frm = ChildrenFrm.FrmOrderGoods;
                                    break;
                                case Keys.PageDown:
                                    frm = ChildrenFrm.FrmPickUpGoods;
                                    break;
                                case Keys.Divide:
                                // Keypad divide and the main-keyboard '/' key both open the price
                                // change form.
                                case Keys.OemQuestion:
                                    frm = ChildrenFrm.FrmChangePrice;
                                    break;
                                case Keys.Insert:
                                    frm = ChildrenFrm.FrmNewGoods;
                                    break;
                                default:
                                    break;
                            }

                            ShowMoreFrm(frm);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 添加单品备注
        /// </summary>
        private void AddItemReMark()
        {
            // Works on the current row and only when the item memo column is visible.
            if (this.dgvSaleDetail.CurrentRow == null) return;
            if (!this.dgvSaleDetail.Columns[cs_sale_memo].Visible) return;
            int curRowIndex = dgvSaleDetail.CurrentRow.Index;
            // The row's bi_item object is kept in a hidden cell; rows without one are blank and
            // get a message.
            bi_item item_info = (bi_item)dgvSaleDetail.Rows[curRowIndex].Cells["bi_item"].Value;
            if (item_info == null)
            {
                MessageBoxEx.Show("此行没有任何数据!", "", false);
                return;
            }
            // The existing memo pre-fills the remark dialog.
            var item_memo = UtilityHandler.ToStringEx(dgvSaleDetail.Rows[curRowIndex].Cells[cs_sale_memo].Value);
            FrmRemark frm = new FrmRemark(item_memo);
            // On OK an empty result clears the memo; on cancel item_memo keeps the value read from
            // the cell.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(frm.strReMark))
                {
                    dgvSaleDetail.Rows[curRowIndex].Cells[cs_sale_memo].Value = "";
                    item_memo = string.Empty;
                }
                else
                {
                    dgvSaleDetail.Rows[curRowIndex].Cells[cs_sale_memo].Value = frm.strReMark;
                    item_memo = frm.strReMark;
                }
            }
            // The memo is written to the bi_item after the dialog returns, whether or not OK was
            // pressed, so the object matches the grid cell.
            item_info.item_memo = item_memo;
            BizLog.AddLog(new pos_log()
            {
                oper_type = UtilityHandler.ToStringEx((int)LogType.Memo),
                item_id = UtilityHandler.ToIntEx(item_info.item_id),
                oper_txt = "输入单品备注：" + item_memo
            });
            // The memo text goes to the video system only when video is enabled in the setup.
            if (setupSet.setupVideoSet.IsVideo)
            {
                string content = "商品" + item_info.item_subno + ",添加单品备注:" + item_memo;
                DJVideo.SendVideoMsg(LogType.Memo, content);
            }
        }

        /// <summary>
        /// 添加整单备注
        /// </summary>
        private void AddReMark()
        {
            if (this.dgvSaleDetail.CurrentRow == null) return;
            // Needs a current row with an item and a visible order memo column.
            if (!this.dgvSaleDetail.Columns[cs_pos_memo].Visible) return;
            int curRowIndex = dgvSaleDetail.CurrentRow.Index;
            bi_item item_info = (bi_item)dgvSaleDetail.Rows[curRowIndex].Cells["bi_item"].Value;
            if (item_info == null)
            {
                MessageBoxEx.Show("此行没有任何数据!", "", false);
                return;
            }
            // _posMemo is a form field, so the whole-order remark read here is shared with the
            // rest of the form.
            _posMemo = UtilityHandler.ToStringEx(dgvSaleDetail.Rows[curRowIndex].Cells[cs_pos_memo].Value);
            FrmRemark frm = new FrmRemark(_posMemo);
            // On OK the current row's cell is set to the new remark, or to an empty string when
            // the dialog returned none.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                //设置整单备注
                if (string.IsNullOrEmpty(frm.strReMark))
                {
                    _posMemo = string.Empty;
                }
                else
                {
                    _posMemo = frm.strReMark;
                }
                dgvSaleDetail.Rows[curRowIndex].Cells[cs_pos_memo].Value = _posMemo;
            }
            // The remark is copied to each row from the top until the first row without a bi_item;
            // rows after that blank row are not touched.
            foreach (DataGridViewRow row in dgvSaleDetail.Rows)
            {
                bi_item item_data = (bi_item)row.Cells["bi_item"].Value;
                if (item_data == null)
                {
                    break;
                }
                row.Cells[cs_pos_memo].Value = _posMemo;
            }

            // The log entry records the current row's item id alongside the whole-order remark.
            BizLog.AddLog(new pos_log()
            {
                oper_type = UtilityHandler.ToStringEx((int)LogType.Memo),
                item_id = UtilityHandler.ToIntEx(item_info.item_id),
                oper_txt = "输入整单备注：" + _posMemo
            });
            // Sends the whole-order remark, tagged with the current row's item subno, to the video
            // system.
            DJVideo.SendVideoMsg(LogType.Memo, "商品" + item_info.item_subno + ",添加整单备注:" + _posMemo);
        }

        /// <summary>
        /// 备注
        /// </summary>
        private void picReMark_Click(object sender, EventArgs e)
        {
            // The remark button takes the same path as Ctrl+M.
            AddReMark();
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void DelItem(bi_item item_info)
        {
            // Exceptions during deletion are logged and swallowed, so the grid may be left partly
            // updated.
            try
            {
                //删除列值
                if (item_info == null) return;  //item_info有可能为空 ex：示例商品/空行        
                bool isDelComGroup = false;
                // A combination item (itemcs_flag "1") deletes every row whose bi_item shares its
                // master_id, so the parent and its child items go together.
                if (item_info.itemcs_flag == "1")  //如果为组合商品 则child_item一起删除
                {
                    foreach (DataGridViewRow rowItem in this.dgvSaleDetail.Rows)
                    {
                        if (rowItem == null) continue;
                        var item_data = (bi_item)rowItem.Cells["bi_item"].Value;
                        if (item_data != null)
                        {
                            if (item_data.master_id == item_info.master_id)
                            {
                                int flowId = UtilityHandler.ToIntEx(rowItem.Cells["flow_id"].Value);
                                // wList is keyed by flow id; its entry is dropped along with the
                                // row.
                                if (wList.Keys.Contains(flowId)) wList.Remove(flowId);
                                BizLog.AddLog(new pos_log()
                                {
                                    oper_type = UtilityHandler.ToStringEx((int)LogType.DelCurItem),
                                    sheet_no = sheetNo,
                                    item_id = item_info.item_id,
                                    oper_txt = "删除商品，条码为：" + item_info.item_barcode
                                });
                                this.dgvSaleDetail.Rows.Remove(rowItem);
                                isDelComGroup = true;
                                // flowId is decremented once for each item row removed, keeping it
                                // one above the item row count.
                                this.flowId--;
                                DJVideo.SendVideoMsg(LogType.DelCurItem, "删除商品,货号(" + item_info.item_subno + ")");
                            }
                        }
                        else
                        {
                            if (rowItem.Cells["flow_id"].Value != null)
                            {
                                int flowId = UtilityHandler.ToIntEx(rowItem.Cells["flow_id"].Value);
                                if (wList.Keys.Contains(flowId)) wList.Remove(flowId);
                                this.dgvSaleDetail.Rows.Remove(rowItem);
                            }
                        }
                    }

                }
                else
                {
                    // An ordinary item removes the row at the current cell and its wList entry,
                    // then decrements flowId.
                    int flowId = UtilityHandler.ToIntEx(this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentCell.RowIndex].Cells["flow_id"].Value);
                    if (wList.Keys.Contains(flowId)) wList.Remove(flowId);
                    this.dgvSaleDetail.Rows.Remove(this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentCell.RowIndex]);

                    this.flowId--;
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = UtilityHandler.ToStringEx((int)LogType.DelCurItem),
                        item_id = item_info.item_id
                    });
                    DJVideo.SendVideoMsg(LogType.DelCurItem, "删除商品,货号(" + item_info.item_subno + ")");
                }

                // Rows 0 to flowId - 2 are renumbered 1, 2, 3 and so on; after a deletion that
                // leaves flowId at 4, rows 0, 1 and 2 get flow ids 1, 2 and 3.
                for (int i = 0; i < this.flowId - 1; i++)
                {
                    this.dgvSaleDetail.Rows[i].Cells["flow_id"].Value = i + 1;
                    this.dgvSaleDetail.Update();
                }

                // flowId never goes below 1, the value for an empty order.
                if (this.flowId <= 1) this.flowId = 1;
                // When the current row is not the first, the current cell moves up one row, and
                // Rows.Add(count) appends as many blank rows as fit the grid's height: a 300-pixel
                // grid with 30-pixel rows adds 10.
                if (this.dgvSaleDetail.CurrentCell.RowIndex >= 1)
                {
                    this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentCell.RowIndex - 1].Selected = true;
                    this.dgvSaleDetail.CurrentCell = this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentCell.RowIndex - 1].Cells[0];
                    this.dgvSaleDetail.Rows.Add(this.dgvSaleDetail.Height / this.dgvSaleDetail.Rows[0].Height);
                    this.dgvSaleDetail.Update();
                }

                // For a combination item the whole deletion runs again while the previous pass
                // removed at least one row; it ends on a pass that finds no row with this
                // master_id.
                if (isDelComGroup)
                {
                    this.DelItem(item_info);
                }
                // The remaining rows of the same item are repriced, since tier or multi-quantity
                // prices depend on the total quantity left.
                this.ChangeQty(item_info);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 根据商品的条码 变价当前商品
        /// </summary>
        /// <param name="item"></param>
        private void ChangeQty(bi_item item)
        {
            // Looks up quantity-tier prices for the item; the tier branch runs only when tiers
            // exist and the item is sold by unit type "A".
            SpecLevelResult specLevels = BizPrice.GetSpecLevelPrice(item);
            if (specLevels != null && specLevels.SpecLevels != null && item.unit_type == "A")
            {
                #region 处理整件数量促销的
                // Combination items are not repriced by tiers.
                if (item.itemcs_flag == "1")
                {
                    return;
                }
                // Base price for the item with the current member data; ret.SaleType is changed
                // per row below, so the original sale type is kept in SaleType.
                SalePriceRet ret = BizPrice.GetSalePrice(item, item.unit_type, vipData,0,0);
                string SaleType = ret.SaleType;
                var rows = new List<DataGridViewRow>();
                foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                {
                    if (row == null) continue;
                    var itemData = (bi_item)row.Cells["bi_item"].Value;
                    if (itemData == null) continue;
                    // Both trade branches apply the same test: same item_id, unit type "A",
                    // zk_flag "1" and not a combination item.
                    if (SysPara.Trade == PosTrade.A顾客)
                    {
                        if (itemData.item_id == item.item_id && itemData.unit_type == "A" && itemData.zk_flag == "1" && itemData.itemcs_flag != "1")
                        {
                            rows.Add(row);
                        }
                    }
                    else
                    {
                        if (itemData.item_id == item.item_id && itemData.unit_type == "A" && itemData.zk_flag == "1" && itemData.itemcs_flag != "1")
                        {
                            rows.Add(row);
                        }
                    }
                }
                if (rows.Count > 0)
                {
                    // qtyFirst carries the unit count of earlier rows so tiers continue across
                    // rows: a first row of 2 prices units 1-2, a following row of 3 prices units
                    // 3-5.
                    int qtyFirst = 0;
                    foreach (var row in rows)
                    {
                        decimal price;
                        decimal priceAcc = 0;
                        // Absolute quantity, so return rows with negative quantities are priced
                        // the same way.
                        var qty = Math.Abs(UtilityHandler.ToDecimal(row.Cells[cs_item_qty].Value));
                        if (qty < 1)
                        {
                            continue;
                        }

                        // 是否整数
                        if ((decimal)UtilityHandler.ToIntEx(qty) != qty)
                        {
                            continue;
                        }
                        // A row already marked "60" restarts with an empty sale type; other rows
                        // start from the base sale type.
                        ret.SaleType = UtilityHandler.ToStringEx(row.Cells[cs_spec_type].Value) == "60" ? "" : SaleType;
                        string vipTypeNo = vipData.viptype_no;
                        // Each unit position i is priced on its own and the prices are summed into
                        // priceAcc.
                        for (int i = qtyFirst + 1; i <= qty + qtyFirst; i++)
                        {
                            price = item.sale_prc;
                            // The starting price is sale_prc, or the member price when the
                            // customer has a VIP type and no promotion sale type applies; it only
                            // feeds the tier lookup.
                            if (!string.IsNullOrWhiteSpace(vipTypeNo) && string.IsNullOrWhiteSpace(SaleType))
                            {
                                price = ret.Price.Value;
                            }
                            decimal specPrice = BizCommon.GetSpecLevelPrice(specLevels.SpecLevels, price, i);
                            // The tier price wins only when it is below the base price, and then
                            // marks the row "60"; otherwise the base price is used.
                            if (specPrice < ret.Price.Value)
                            {
                                price = specPrice;
                                ret.SaleType = "60"; // 整件数量打折为特价
                            }
                            else
                            {
                                price = ret.Price.Value;
                            }
                            priceAcc += price;
                        }
                        // Unit price becomes the average over the row: units priced 10, 10 and 8
                        // give priceAcc 28 and a price of 28 / 3.
                        row.Cells["sale_price"].Value = BizCommon.FormatPrice(priceAcc / qty);

                        // Return rows store the amount as a negative value.
                        if (sellWay == SellWay.W_THSH)
                        {
                            row.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(-Math.Abs(priceAcc));
                        }
                        else
                        {
                            row.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(priceAcc);
                        }

                        // Discount text and spec type come from the last sale type set in the
                        // loop; once a unit hits a tier price the row keeps "60".
                        row.Cells["discount_info"].Value = BizCommon.GetSpecType(ret.SaleType);
                        row.Cells[cs_spec_type].Value = ret.SaleType;
                        ((bi_item)row.Cells["bi_item"].Value).is_integral = ret.Is_integral;
                        // Advances the tier position by this row's unit count for the next row.
                        qtyFirst += UtilityHandler.ToIntEx(qty);
                    }
                }
                #endregion 处理整件数量促销的
            }
            else if (item.unit_type != "B" && item.itemcs_flag != "1" && item.item_flag != "03" && item.item_id != 0 && sellWay != SellWay.W_THSH)
            {
                // GetMoreQty supplies the quantity to test; when GetMoreNumPrice returns false the
                // rows are repriced with quantity 0 instead.
                var itemQty = GetMoreQty(item);
                var ret = BizPrice.GetMoreNumPrice(item, item.unit_type, itemQty);
                if (ret)
                {
                    ChangeQtyMore_yy(item, itemQty);
                }
                else
                {
                    ChangeQtyMore_yy(item, 0);
                }
            }
        }

        /// <summary>
        /// Reprices each grid row of the given item using the price BizPrice.GetSalePrice returns
        /// for itemQty.
        /// </summary>
        public void ChangeQtyMore_yy(bi_item item, decimal itemQty)
        {
            if (item == null) return;
            #region 如果更改的为组合商品则不做处理
            if (item.itemcs_flag == "1")
            {
                return;
            }
            #endregion
            // The price and promotion data here are computed once and applied to every matching
            // row.
            SalePriceRet ret = BizPrice.GetSalePrice(item, item.unit_type, vipData, itemQty,0);
            var rows = new List<DataGridViewRow>();
            // A sale message starting with "A" switches the row updates below to the second
            // branch, which stores SaleMsg as the spec type.
            bool isAType = !string.IsNullOrWhiteSpace(ret.SaleMsg) && ret.SaleMsg.StartsWith("A");
            foreach (DataGridViewRow row in dgvSaleDetail.Rows)
            {
                var itemData = (bi_item)row.Cells["bi_item"].Value;
                if (itemData == null) continue;
                if (itemData.item_id != item.item_id) continue;
                string specType1 = UtilityHandler.ToStringEx(row.Cells[cs_spec_type].Value);
                decimal price1 = UtilityHandler.ToDecimal(row.Cells["sale_price"].Value);
                // Rows already carrying spec type "30" or "31" keep their price.
                if (!string.IsNullOrWhiteSpace(specType1) && (specType1 == "30" || specType1 == "31"))
                {
                    continue;
                }

                // Rows whose price GetSell_way classifies as "C" are left unchanged.
                if (GetSell_way(price1) == "C")   //等价换购商品不做处理
                {
                    continue;
                }

                if (itemData.itemcs_flag == "1")
                {
                    continue;
                }

                // Only rows of this item with unit type "A" and zk_flag "1" are repriced.
                if (itemData.item_id == item.item_id && itemData.unit_type == "A" && itemData.zk_flag == "1")
                {
                    rows.Add(row);
                }
            }
            if (rows.Count > 0)
            {
                foreach (var row in rows)
                {
                    // Absolute quantity, so negative return quantities multiply as positive.
                    decimal qty1 = Math.Abs(UtilityHandler.ToDecimal(row.Cells[cs_item_qty].Value));
                    decimal saleAmt1 = UtilityHandler.ToDecimal(row.Cells[cs_sale_amt].Value);
                    decimal item_org_price1 = UtilityHandler.ToDecimal(row.Cells["org_price"].Value);
                    // priceAcc is the single unit price from GetSalePrice, not a running total.
                    decimal priceAcc = UtilityHandler.ToDecimal(ret.Price);
                    // Quantities below 1, such as small weights, are skipped.
                    if (qty1 < 1)
                    {
                        continue;
                    }

                    if (!isAType)
                    {
                        // Rows marked "[金额修改]" keep their amount and re-derive the quantity from
                        // it: amount 12 at original price 4 gives quantity 3, formatted as a
                        // weight for item_flag "01" or "02".
                        if (UtilityHandler.ToStringEx(row.Cells["shopAttributeEx"].Value).Contains("[金额修改]"))//金额修改促销
                        {
                            row.Cells[cs_sale_amt].Value = saleAmt1;
                            row.Cells["sale_price"].Value = BizCommon.FormatPrice(item_org_price1);
                            if (item.item_flag == "01" || item.item_flag == "02")
                                row.Cells[cs_item_qty].Value = BizCommon.FormatWeight(saleAmt1 / item_org_price1);
                            else
                                row.Cells[cs_item_qty].Value = BizCommon.FormatQty(saleAmt1 / item_org_price1);
                        }
                        else
                        {
                            // Other rows get the new unit price and an amount of price times
                            // quantity: 3 units at 4.5 give 13.5.
                            row.Cells["sale_price"].Value = BizCommon.FormatPrice(priceAcc);
                            row.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(priceAcc * qty1);
                        }

                        // Empty sale type, sale type or sheet number values are stored as empty
                        // strings.
                        row.Cells["discount_info"].Value = string.IsNullOrWhiteSpace(ret.SaleType) ? "" : BizCommon.GetSpecType(ret.SaleType);
                        row.Cells[cs_spec_type].Value = string.IsNullOrWhiteSpace(ret.SaleType) ? "" : ret.SaleType;
                        row.Cells["SpecSheet"].Value = string.IsNullOrWhiteSpace(ret.SaleSheet_no) ? "" : ret.SaleSheet_no;
                    }
                    else
                    {
                        // In the "A" message branch, amount-modified rows also clear discount
                        // text, spec type and spec sheet; here the price is stored without
                        // FormatPrice.
                        if (UtilityHandler.ToStringEx(row.Cells["shopAttributeEx"].Value).Contains("[金额修改]"))  //金额修改促销
                        {
                            row.Cells[cs_sale_amt].Value = saleAmt1;
                            row.Cells["sale_price"].Value = item_org_price1;
                            if (item.item_flag == "01" || item.item_flag == "02")
                                row.Cells[cs_item_qty].Value = BizCommon.FormatWeight(saleAmt1 / item_org_price1);
                            else
                                row.Cells[cs_item_qty].Value = BizCommon.FormatQty(saleAmt1 / item_org_price1);
                            row.Cells["discount_info"].Value = "";
                            row.Cells[cs_spec_type].Value = "";
                            row.Cells["SpecSheet"].Value = "";
                        }
                        else
                        {
                            row.Cells["sale_price"].Value = BizCommon.FormatPrice(priceAcc);
                            row.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(priceAcc * qty1);
                            row.Cells["discount_info"].Value = BizCommon.GetSpecType(ret.SaleType);
                            // This branch stores the sale message, not the sale type, as the row's
                            // spec type.
                            row.Cells[cs_spec_type].Value = ret.SaleMsg;
                            row.Cells["SpecSheet"].Value = ret.SaleSheet_no;
                        }
                    }
                    ((bi_item)row.Cells["bi_item"].Value).is_integral = ret.Is_integral;
                    // BizPrice.ChangePrice is called with the row's final price after the cells
                    // above are set.
                    decimal price2 = UtilityHandler.ToDecimal(row.Cells["sale_price"].Value);
                    BizPrice.ChangePrice(dgvSaleDetail, row.Index, price2);
                    string specType2 = UtilityHandler.ToStringEx(row.Cells[cs_spec_type].Value);
                    // Discount text is recomputed from the stored spec type, replacing the text
                    // set above.
                    row.Cells["discount_info"].Value = BizCommon.GetSpecType(specType2);
                }
            }
        }
    }
}
