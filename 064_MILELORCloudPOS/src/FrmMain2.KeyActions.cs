/*
 * Keyboard handling for the sales screen of the main form. A KeyDown handler maps function keys,
 * plus and minus, arrow keys, Delete and Ctrl or Alt combinations either to actions on the
 * sale-detail grid dgvSaleDetail or to child forms opened through ShowMoreFrm. Quantity keys read
 * the current row's item_qty and pass the new value to QtyAddSub, with the direction reversed in
 * return-sale mode. The remark helpers edit the memo or item_demo cell through FrmRemark, then
 * write a pos_log entry and, when video is enabled, send a DJVideo message. DelItem removes either
 * one line or a whole group of rows, keeps wList, poisonQty and the flowId counter in step with
 * the grid, renumbers the flow_id column and ends by calling ChangeQty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Tools;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        #region --按键--
        #region --主界面按键--
        /// <summary>
        /// 主界面按键方法(废弃)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain2_KeyDown_bak(object sender, KeyEventArgs e)
        {
            // Every action runs inside this try, so an exception from any handler is only logged
            // by the catch below and never reaches the caller.
            try
            {
                switch (e.KeyCode)
                {                   
                    // The main-keyboard plus key is only acted on when Shift is the sole modifier
                    // held; ModifierKeys is compared for equality, so Shift together with Ctrl
                    // does not match.
                    case Keys.Oemplus:
                        if (ModifierKeys == Keys.Shift)
                        {
                            AddSubQty();
                        }
                        break;
                    // The numeric-keypad plus needs no modifier and takes the same path as
                    // Shift+Oemplus.
                    case Keys.Add:
                        AddSubQty();
                        break;
                    #region 减号
                    // Both the keypad minus and the main-keyboard minus lower the quantity, with
                    // no modifier check.
                    case Keys.Subtract:
                    case Keys.OemMinus:
                        ReduceSaleItemQty();                     
                        break;
                    #endregion
                    case Keys.F1:
                        using (FrmHelper frmHelper= new FrmHelper())
                            frmHelper.ShowDialog();
                        break;
                    // F2 and F5 open quantity and price entry for the current line; F3 is an alias
                    // for Delete through the goto below.
                    case Keys.F2:
                        QtyFrmAddSub();
                        break;
                    case Keys.F3:
                        goto case Keys.Delete;
                    case Keys.F4:
                        btnDis_Click(sender, e);
                        break;
                    case Keys.F5:
                        ChgFrmPrice();
                        break;
                    case Keys.F6:
                        // Holding an order needs an open shift, which the code takes to mean a
                        // non-blank SysPara.DealNo; otherwise a message is shown and the key does
                        // nothing more.
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能挂单！");
                            return;
                        }
                        btnSaleDetail_Click(sender, e);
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
                    // Moves the selection and current cell one row up; on the first row (index 0)
                    // the key is ignored.
                    case Keys.Up:
                        if (dgvSaleDetail.CurrentCell.RowIndex - 1 < 0)
                        {
                            break;
                        }
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex - 1].Selected = true;
                        dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex - 1].Cells[0];
                        dgvSaleDetail.Update();                        
                        break;
                    case Keys.Down:
                        // The code treats flowId - 1 as the number of numbered item rows, so the
                        // last item row has index flowId - 2. Moving down is allowed only while a
                        // numbered row exists below the current one: with flowId 5 (four items)
                        // and the current row at index 2, 5 > 4 holds and the cursor moves to
                        // index 3; at index 3, 5 > 5 fails and it stays.
                        if (flowId > dgvSaleDetail.CurrentCell.RowIndex + 2)
                        {
                            dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex+1].Selected = true;
                            dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex+1].Cells[0];
                            dgvSaleDetail.Update();
                        }
                        break;
                    #region 删除商品
                    case Keys.Delete:
                        // When the barcode box holds text and the caret is not at its end, Delete
                        // is left to edit that text and no line is removed.
                        if (!(string.IsNullOrEmpty(txtBarcode.Text)) && txtBarcode.SelectionStart < txtBarcode.Text.Length)
                        {
                            break;
                        }
                        if (dgvSaleDetail.CurrentCell.RowIndex < 0)
                        {
                            return;
                        }
                        this.Cursor = Cursors.WaitCursor;
                        // A row whose flow_id converts to less than 1 carries no line number, so
                        // there is nothing to delete; the wait cursor is reset before leaving.
                        if (Utils.ToIntEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["flow_id"].Value) < 1)
                        {
                            this.Cursor = Cursors.Default;
                            break;
                        }
                        // Deleting a line needs the "AN" permission. On refusal the cursor is
                        // restored and nothing is deleted.
                        if (!AuthOper.Authorized("AN"))
                        {
                            this.Cursor = Cursors.Default;
                            return;
                        }
                        // The item is read from the first selected row, not from the current cell,
                        // so the selected row and the current row are expected to be the same
                        // here.
                        bi_item item_info = (bi_item)dgvSaleDetail.SelectedRows[0].Cells["bi_item"].Value;
                        DelItem(item_info);
                        // Totals are recalculated after the grid has changed, so they reflect the
                        // rows that remain.
                        StatisTotal(false, false, true);
                        this.Cursor = Cursors.Default;
                        break;
                    #endregion
                    default:
                        #region --Ctrl --
                        // Ctrl combinations are matched only when Ctrl is the sole modifier.
                        if (ModifierKeys == Keys.Control)
                        {
                            switch (e.KeyCode)
                            {
                                case Keys.Home:
                                    picChangeWin_Click(null, null);

                                    break;
                                case Keys.M://添加整单备注
                                    AddReMark();
                                    break;
                                case Keys.A:
                                    btnToken_Click(null, null);
                                    break;
                                case Keys.N:
                                    NetControl();
                                    break;
                                case Keys.Y:
                                    ShowMoreFrm(ChildrenFrm.FrmInputVipNo);
                                    break;
                                case Keys.R:
                                    // Ctrl+R flips isPrintInvoinceQrCode and sets the label's
                                    // visibility to the same new value. This only happens in
                                    // retail mode with the Invoice trade; in every other case the
                                    // key does nothing.
                                    if (sellWay == SellWay.Retail)
                                    {
                                        if (SysPara.Trade == PosTrade.Invoice)
                                        {
                                            isPrintInvoinceQrCode = labPrintInvoiceQrCode.Visible = isPrintInvoinceQrCode ? false : true;
                                        }
                                    }
                                    break;
                                case Keys.O:
                                    // Ctrl+O works only when the trade is Invoice.
                                    if (SysPara.Trade == PosTrade.Invoice)
                                        btnZoreCodeItem_Click(sender, e);
                                    break;
                                case Keys.D:  //爱客api          
                                    // Ctrl+D opens the FrmVipInfoDalneNia dialog with the current
                                    // vipinfo_DalneNia, but only when that API is enabled.
                                    // isListen is set to false before the dialog is shown, and the
                                    // member data is replaced only when the dialog returns OK.
                                    if (BizSystem.IsEnableDalneNiaApi())
                                    {
                                        using (FrmVipInfoDalneNia frm = new FrmVipInfoDalneNia(vipinfo_DalneNia))
                                        {
                                            isListen = false;
                                            if (frm.ShowDialog() == DialogResult.OK)
                                            {
                                                vipinfo_DalneNia = frm.vipInfoDalneNia;
                                            }
                                        }
                                    }
                                    break;
                                case Keys.B:
                                    AddItemReMark();
                                    break;
                                case Keys.W:
                                    ShowMoreFrm(ChildrenFrm.BSFunc);
                                    break;
                                default:
                                    break;
                            }
                        }
                        #endregion
                        #region --Alt --
                        else if (ModifierKeys == Keys.Alt)
                        {
                            // frmName starts as None and stays None for keys that are not mapped,
                            // for Alt+G in the KFC trade and for Alt+Z. ShowMoreFrm is still
                            // called with that value.
                            ChildrenFrm frmName = ChildrenFrm.None;
                            switch (e.KeyCode)
                            {
                                case Keys.A: //换货
                                    frmName = ChildrenFrm.FrmChangeGoods;
                                    break;
                                case Keys.B: //会员出库
                                    frmName = ChildrenFrm.FrmVipStorOut;
                                    break;
                                case Keys.C:
                                    frmName = ChildrenFrm.PanDian;
                                    break;
                                case Keys.D:
                                    frmName = ChildrenFrm.DownLoad;
                                    break;
                                case Keys.E:
                                    frmName = ChildrenFrm.Barcode;
                                    break;
                                case Keys.F:
                                    frmName = ChildrenFrm.LabelCode;
                                    break;
                                case Keys.G:
                                    if (SysPara.Trade != PosTrade.KFC)
                                    {
                                        frmName = ChildrenFrm.Weight;
                                    }
                                    break;
                                case Keys.H:
                                    frmName = ChildrenFrm.FrmSetup;
                                    break;
                                case Keys.I:
                                    frmName = ChildrenFrm.BiItemInfo;
                                    break;
                                case Keys.J:
                                    frmName = ChildrenFrm.DealOffQuery;
                                    break;
                                case Keys.K:
                                    frmName = ChildrenFrm.ScoeExchange;
                                    break;
                                case Keys.L:
                                    frmName = ChildrenFrm.FrmLock;
                                    break;
                                case Keys.M:
                                    // Returning by order needs an open shift. Without DealNo the
                                    // method returns before ShowMoreFrm is reached.
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                    {
                                        MessageBoxEx.Show(this, "还未当班，不能按单退货！");
                                        return;
                                    } 
                                    
                                    frmName = ChildrenFrm.FrmReturnGoods;
                                    break;
                                case Keys.N:
                                    // The final choice depends only on DealNo: DealNow when it is
                                    // blank, DealOff when a shift is open.
                                    frmName = ChildrenFrm.DealNow;
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                    {
                                        frmName = ChildrenFrm.DealNow;
                                    }
                                    else
                                    {
                                        frmName = ChildrenFrm.DealOff;
                                    }
                                    break;
                                case Keys.O:
                                    frmName = ChildrenFrm.FrmVipStorIns;
                                    break;
                                case Keys.P:
                                    frmName = ChildrenFrm.OpenMgr;
                                    break;
                                case Keys.Q:
                                    frmName = ChildrenFrm.FrmSlae;
                                    break;
                                case Keys.R:
                                    frmName = ChildrenFrm.ResetSale;
                                    break;
                                case Keys.S: //退货
                                    frmName = ChildrenFrm.FrmReturn;
                                    break;
                                case Keys.T:
                                    frmName = ChildrenFrm.FrmStock;
                                    break;
                                case Keys.U:
                                    frmName = ChildrenFrm.Updata;
                                    break;
                                case Keys.V://会员查询,卡券明细查询
                                    frmName = ChildrenFrm.FrmVipQuery;
                                    break;
                                case Keys.W:                                                                      
                                    // Alt+W opens FrmRetrive in the Retrieve trade and ShopOrder
                                    // in any other trade.
                                    if (SysPara.Trade == PosTrade.Retrieve)
                                        frmName = ChildrenFrm.FrmRetrive;
                                    else
                                        frmName = ChildrenFrm.ShopOrder;
                                    break;
                                case Keys.X:
                                    frmName = ChildrenFrm.OpenMoenyBox;
                                    break;
                                case Keys.Y:
                                    frmName = ChildrenFrm.FrmSaleMan;
                                    break;
                                case Keys.Z:
                                    // Alt+Z shows the item detail directly, and only when
                                    // isNoPayRet is false.
                                    if (!isNoPayRet)
                                        ShowItemDetail();
                                    break;
                                case Keys.Insert:
                                    frmName = ChildrenFrm.FrmNewGoods;
                                    break;
                                case Keys.Prior:
                                    frmName = ChildrenFrm.FrmOrderGoods;
                                    break;
                                case Keys.Next:
                                    frmName = ChildrenFrm.FrmPickUpGoods;
                                    break;
                                case Keys.Divide:
                                    frmName = ChildrenFrm.DealDown;
                                    break;
                                //改价
                                case Keys.OemQuestion:
                                    frmName = ChildrenFrm.FrmChangePrice;
                                    break;
                                default:
                                    break;
                            }
                            ShowMoreFrm(frmName);
                        }
                        #endregion
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the key actions is logged here against FrmMain2 and then
                // swallowed.
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }
        /// <summary>
        /// 增加数量
        /// </summary>
        private void AddSubQty()
        {
            // The text is split on '+'. The current line is changed only when the part before the
            // first '+' is blank, which covers an empty box (Split returns one empty element) and
            // text beginning with '+'. Text such as "3+" leaves the quantity alone.
            string[] sArray = txtBarcode.Text.Trim().Split('+');
            if (string.IsNullOrWhiteSpace(sArray[0]))
            {
                decimal qty = Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value);
                // Return-sale quantities are negative, so adding one unit moves the value away
                // from zero: -2 becomes -3, while a sale quantity of 2 becomes 3.
                if (sellWay == SellWay.ReturnSale)
                {
                    QtyAddSub(qty - 1);
                }
                else
                    QtyAddSub(qty + 1);
            }
        }
        /// <summary>
        /// 减少商品数量
        /// </summary>
        private void ReduceSaleItemQty()
        {
            // Same rule as AddSubQty, but the split is on '-': the line changes only when the box
            // is empty or its text starts with '-'.
            string[] sArray = txtBarcode.Text.Trim().Split('-');
            if (string.IsNullOrWhiteSpace(sArray[0]))
            {
                decimal qty = Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value);
                if (sellWay == SellWay.ReturnSale)
                {
                    // For returns, one unit nearer zero is accepted only while the result stays
                    // negative. -3 becomes -2, but -1 would give 0, so a message is shown instead.
                    if (qty + 1 < 0)
                    {
                        qty = qty + 1;
                        QtyAddSub(qty);
                    }
                    else
                    {
                        MessageBoxEx.Show("退货数量不能大于或等于0");
                    }
                }
                else
                {
                    // For sales the quantity never drops below 1: from 1 the result 0 fails the
                    // check and nothing happens, with no message.
                    qty = qty - 1;
                    if (qty > 0)
                    {
                        QtyAddSub(qty);
                    }
                }
            }           
        }
        /// <summary>
        /// 商品备注添加
        /// </summary>
        private void AddReMark()
        {
            // The remark is edited only while the memo column is visible; otherwise the call does
            // nothing.
            if (!dgvSaleDetail.Columns["memo"].Visible) return;
            // CurrentRow must be set, because its index is read before the null check on the item.
            bi_item item_info = (bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value;

            if (item_info == null)
            {
                MessageBoxEx.Show("此行没有任何数据!");
            }
            else
            {

                // The dialog is seeded with the row's current memo text, which is also kept in the
                // strReMark field.
                strReMark = Utils.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["memo"].Value);
                // The using statement covers only the if that follows, so the remark form is
                // disposed once the result has been applied.
                using (FrmRemark f = new FrmRemark(strReMark))
                if (f.ShowDialog() == DialogResult.OK)
                {

                    // An empty result clears both the cell and strReMark, so cancelling a remark
                    // means saving it as empty text.
                    if (string.IsNullOrEmpty(f.strReMark))
                    {
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["memo"].Value = "";
                        strReMark = string.Empty;
                    }
                    else
                    {
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["memo"].Value = f.strReMark;
                        strReMark = f.strReMark;
                    }
                    // Each change that is accepted is logged as AddCmt with the item id, including
                    // one that clears the remark.
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx(OperType.AddCmt),
                        item_id = Utils.ToIntEx(item_info.item_id),
                        oper_txt = "输入备注：" + f.strReMark
                    });
                    // When video is enabled, one line, centred to 40 characters by PaddingCenter,
                    // is sent under the AddCmt operation type.
                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        DJVideo djVideo = new DJVideo();
                        string msg = string.Format("商品{0},添加备注:{1}", item_info.item_subno, f.strReMark);
                        msg = djVideo.PaddingCenter(msg, 40);
                        List<string> lstMsg = new List<string>();
                        lstMsg.Add(msg);
                        djVideo.SendVideoMsg(Utils.ToStringEx(OperType.AddCmt), lstMsg);
                    }


                }
            }
        }
        /// <summary>
        /// 单品备注
        /// </summary>
        private void AddItemReMark()
        {
            // Unlike AddReMark, this works on a local variable, so no field keeps the item remark
            // after the method returns.
            string strItemReMark = string.Empty;
            // This applies to the item_demo column; when that column is hidden the method returns.
            if (!dgvSaleDetail.Columns["item_demo"].Visible) return;
            bi_item item_info = (bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value;
            if (item_info == null)
            {
                MessageBoxEx.Show("此行没有任何数据!");
            }
            else
            {
                strItemReMark = Utils.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_demo"].Value);
                using (FrmRemark f = new FrmRemark(strItemReMark))
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // An empty dialog result clears the item_demo cell; any other text replaces
                    // it.
                    if (string.IsNullOrEmpty(f.strReMark))
                    {
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_demo"].Value = "";
                        strItemReMark = string.Empty;
                    }
                    else
                    {
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_demo"].Value = f.strReMark;
                        strItemReMark = f.strReMark;
                    }
                    // The log text differs from the order remark only in its prefix, so the two
                    // kinds can be told apart in pos_log.
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx(OperType.AddCmt),
                        item_id = Utils.ToIntEx(item_info.item_id),
                        oper_txt = "输入单品备注：" + f.strReMark
                    });
                    // The video message has the same layout as in AddReMark: one line centred to
                    // 40 characters and sent as AddCmt.
                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        DJVideo djVideo = new DJVideo();
                        string msg = string.Format("商品{0},添加单品备注:{1}", item_info.item_subno, f.strReMark);
                        msg = djVideo.PaddingCenter(msg, 40);
                        List<string> lstMsg = new List<string>();
                        lstMsg.Add(msg);
                        djVideo.SendVideoMsg(Utils.ToStringEx(OperType.AddCmt), lstMsg);
                    }
                }
            }
        }
        /// <summary>
        /// Clicking the remark picture runs the same path as Ctrl+M.
        /// </summary>
        private void picReMark_Click(object sender, EventArgs e)
        {
            AddReMark();
        }
        #endregion
        #region --删除商品--
        /// <summary>
        /// Removes the current line from the grid. When the item's itemcs_flag is "1", every row
        /// whose bi_item has the same master_id is removed together with it. isCW only controls
        /// whether wList entries are dropped in that group path; the single-line path always drops
        /// them.
        /// </summary>
        private void DelItem(bi_item item_info, bool isCW = true)
        {
            try
            {
                if (item_info != null && item_info.itemcs_flag == "1")
                {
                    // The current row's flow_id is kept so the cursor can be placed again after
                    // the rows above it are removed.
                    int flowid = Utils.ToIntEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["flow_id"].Value);
                    int row1 = 0;
                    List<DataGridViewRow> lstDgvRow = new List<DataGridViewRow>();
                    // The rows are copied into a list first, so that rows can be removed from the
                    // grid during this loop.
                    foreach (DataGridViewRow itemRow in dgvSaleDetail.Rows.Cast<DataGridViewRow>().ToList())
                    {
                        if (itemRow == null)
                        {
                            continue;
                        }
                        bi_item tmpItem = (bi_item)itemRow.Cells["bi_item"].Value;
                        if (tmpItem != null)
                        {
                            #region 套餐内的商品
                            if (tmpItem.master_id == item_info.master_id)
                            {
                                string poisonFlag = item_info.poison_flag;
                                // A missing flag and a flag made only of spaces both count as "0":
                                // null or "" becomes "0" here, and "  " trims to "" and becomes
                                // "0" on the next line.
                                poisonFlag = string.IsNullOrEmpty(poisonFlag) ? "0" : poisonFlag.Trim();
                                if (poisonFlag == "") poisonFlag = "0";
                                // Only in retail with the Retrieve trade does a flagged item lower
                                // poisonQty, by the quantity of each matched row.
                                if (sellWay == SellWay.Retail && SysPara.Trade == PosTrade.Retrieve && poisonFlag != "0")
                                {
                                    poisonQty -= Utils.ToDecimal(itemRow.Cells["item_qty"].Value);
                                }
                                int key = Utils.ToIntEx(itemRow.Cells["flow_id"].Value);
                                // wList is keyed by flow_id, so each removed row also takes its
                                // entry out of wList when isCW is true.
                                if (wList.Keys.Contains(key) && isCW) wList.Remove(key);
                                // Matched rows are only collected here and removed after the
                                // loop.
                                lstDgvRow.Add(itemRow);
                                // The log entry uses the selected item's id and barcode, so a
                                // group logs the same text once for each of its rows.
                                BizLog.AddLog(new pos_log
                                {
                                    oper_type = Utils.ToStringEx(OperType.DelCmt),
                                    sheet_no = sheetNo,
                                    item_id = item_info.item_id,
                                    oper_txt = "删除商品，条码为：" + item_info.item_barcode
                                });
                                if (SysPara.Instance.setupVideoSet.IsVideo)
                                {
                                    DJVideo djVideo = new DJVideo();
                                    string msg = "删除商品,货号(" + item_info.item_subno + ")";
                                    msg = djVideo.PaddingCenter(msg, 40);
                                    List<string> lstMsg = new List<string>();
                                    lstMsg.Add(msg);
                                    djVideo.SendVideoMsg(Utils.ToStringEx(OperType.DelCmt), lstMsg);
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            // A row with no bi_item but a flow_id is removed immediately, inside
                            // the enumeration of a copy of dgvSaleDetail.Rows.
                            if (itemRow.Cells["flow_id"].Value != null)
                            {
                                // Such rows are also taken out of wList under the same isCW rule.
                                int key = Utils.ToIntEx(itemRow.Cells["flow_id"].Value);
                                if (wList.Keys.Contains(key) && isCW) wList.Remove(key);
                                dgvSaleDetail.Rows.Remove(itemRow);
                            }
                        }
                    }
                    if (lstDgvRow.Any())
                    {
                        foreach (DataGridViewRow itemRow in lstDgvRow)
                        {
                            // row1 counts removed rows numbered at or above the current line's
                            // position, that is, rows whose flow_id is not greater than flowid. It
                            // gives how far the current line shifts up.
                            if (Utils.ToIntEx(itemRow.Cells["flow_id"].Value) <= flowid)
                            {
                                row1++;
                            }
                            dgvSaleDetail.Rows.Remove(itemRow);
                        }
                        // Both branches lower flowId by the number of rows removed, because the
                        // list holds at least one row here.
                        if (lstDgvRow.Count > 1)
                        {
                            flowId -= lstDgvRow.Count;
                        }
                        else
                        {
                            flowId--;
                        }
                        // Numbered rows are renumbered from 1 upward so flow_id stays continuous.
                        // With flowId now 3, rows 0 and 1 get 1 and 2.
                        for (int i = 0; i < flowId - 1; i++)
                        {
                            dgvSaleDetail.Rows[i].Cells["flow_id"].Value = i + 1;
                            dgvSaleDetail.Update();
                        }
                        // The cursor moves to the row that took the current line's place. With
                        // flowid 5 and three matched rows numbered 3 to 5, row1 is 3 and the index
                        // is max(5 - 3 - 1, 0) = 1. Math.Max keeps the index at 0 or above.
                        dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[Math.Max(flowid - row1 - 1, 0)].Cells[0];
                    }
                }
                else
                {
                    // A normal line, or a null item. A null item counts as having no poison
                    // flag.
                    string poisonFlag = item_info == null ? null : item_info.poison_flag;
                    poisonFlag = string.IsNullOrEmpty(poisonFlag) ? "0" : poisonFlag.Trim();
                    if (poisonFlag == "") poisonFlag = "0";
                    if (sellWay == SellWay.Retail && SysPara.Trade == PosTrade.Retrieve && poisonFlag != "0")
                    {

                        // The quantity is read before the row is removed, because the same
                        // CurrentCell index is used to find it.
                        poisonQty -= Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["item_qty"].Value);
                    }
                    // The flow_id key is also read before removal. The wList entry is then dropped
                    // without checking isCW.
                    int key = Utils.ToIntEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["flow_id"].Value);
                    if (wList.Keys.Contains(key)) wList.Remove(key);

                    // Removing the row at the current index lowers the numbered-row count by one,
                    // matched by the decrement of flowId.
                    dgvSaleDetail.Rows.Remove(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex]);
                    flowId--;
                    if (item_info != null)
                    {
                        BizLog.AddLog(new pos_log
                        {
                            oper_type = Utils.ToStringEx(OperType.DelCmt),
                            item_id = item_info.item_id,
                            sheet_no = lblSheetNo.Text.Replace("-", ""),
                            oper_txt = "删除商品,货号(" + item_info.item_subno + "),名称：" + item_info.item_name
                        });
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo djVideo = new DJVideo();
                            string msg = "删除商品,货号(" + item_info.item_subno + ")";
                            msg = djVideo.PaddingCenter(msg, 40);
                            List<string> lstMsg = new List<string>();
                            lstMsg.Add(msg);
                            djVideo.SendVideoMsg(Utils.ToStringEx(OperType.DelCmt), lstMsg);
                        }
                    }
                    // Renumbering uses the same rule as the group path: rows 0 to flowId - 2 get
                    // flow_id 1 to flowId - 1.
                    for (int i = 0; i < flowId - 1; i++)
                    {
                        dgvSaleDetail.Rows[i].Cells["flow_id"].Value = i + 1;
                        dgvSaleDetail.Update();
                    }
                    // flowId is never left below 1, even when the last line has been deleted.
                    if (flowId <= 1)
                        flowId = 1;
                    // When the cursor is not on the first row, the previous row is selected and
                    // becomes current.
                    if (dgvSaleDetail.CurrentCell.RowIndex >= 1)
                    {
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex - 1].Selected = true;
                        dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex - 1].Cells[0];
                        // Rows are then added to the grid. Their count is the grid height divided
                        // by the height of row 0, so a 300-pixel grid with 30-pixel rows gets 10
                        // more rows.
                        dgvSaleDetail.Rows.Add(dgvSaleDetail.Height / dgvSaleDetail.Rows[0].Height);
                        dgvSaleDetail.Update();
                    }
                }
                // ChangeQty runs on both paths with the item that was passed in, which may be
                // null.
                ChangeQty(item_info, true);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }
        #endregion
        #endregion
    }
}
