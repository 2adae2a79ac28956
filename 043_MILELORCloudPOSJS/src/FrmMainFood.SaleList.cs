/*
 * Manages the rows of the current food sale on the main form: starting a new sale, deleting rows,
 * changing quantities, and attaching or removing a member with the repricing that follows. Each
 * row is a UserItemFood held both in pnlSaleDetail.Controls and in listUserItemFood, and changes
 * are applied to both collections. Rows of a set meal share a PrimaryId, and a primary row's
 * quantity drives the quantities of its detail rows. Deletes renumber rows with OderbySort, and
 * most changes end by recomputing totals with StatisTotal. frm_GetVipNo runs its work on a task
 * behind a modal wait form and sends the price work back to the UI thread.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Device;
using System.Reflection;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Transfer;
using System.Threading;
using System.IO;
using System.Runtime.Serialization;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmMainFood : Form
    {
        /// <summary>
        /// Starts a new sale on the same form. It requests a fresh sheet number, resets the
        /// per-sale fields and labels through ClearSaleDetail, empties the row list and shows a
        /// zero total on the customer display. An exception is logged, and the steps after the one
        /// that failed are skipped.
        /// </summary>
        private void ResetSale()
        {
            try
            {
                // GetSaleSheetNo returns at once and the new number arrives later on a worker
                // thread, so right after this call sheetNo may still hold the previous sale's
                // number.
                GetSaleSheetNo();
                //生成新收银小票销售单
                ClearSaleDetail();
                // ClearSaleDetail empties only the panel's controls, so the parallel list is
                // cleared here and both collections start the sale empty.
                listUserItemFood.Clear();


                ShowDisplay.ShowDisplayItem(null, "0.00");
                ShowDisplay.ShowDisVipInfo(null);
                // This is evaluated again on each reset, so the flag reflects the exercise plan as
                // it stands when the sale starts.
                SysPara.IsExercisePay = BizSysExeplan.IsExercisePay();
                pnlSaleDetail.Refresh();
                pnlPage.Visible = false;
                txtCode.SelectAll();
                txtCode.Focus();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }

        }


        /// <summary>
        /// 获取新的单据号
        /// </summary>
        private void GetSaleSheetNo()
        {
            // The lookup runs on a thread-pool task so the UI does not wait for it. The label is
            // set through UtilityHandler.SetText because this code is not on the UI thread. A
            // failure is only logged, and sheetNo keeps its old value.
            Task task = new Task(() =>
            {
                try
                {
                    sheetNo = BizCommon.GetSheetNo(out sLongSheetNo);
                    UtilityHandler.SetText(lblSheetNo, sLongSheetNo);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(MethodBase.GetCurrentMethod().DeclaringType, ex);
                }
            });
            task.Start();
        }
        /// <summary>
        /// 清空
        /// </summary>
        private void ClearSaleDetail()
        {
            // Resets the per-sale state to what an empty sale starts with: zero totals, plain sale
            // mode (SellWay.XSDD), no member, no salesman, desk, barcode, remarks or payments, and
            // a cleared customer display. It does not touch listUserItemFood, which callers clear
            // themselves.
            try
            {
                //清空列表
                pnlSaleDetail.Controls.Clear();

                //赋初值

                dPaidTotal = decimal.Zero;

                lblMsg.Text = string.Empty;
                lblQnty.Text = uTotalAmt.sale_amt = txtPay.Text = uReceipt.sale_amt = lblChange.Text = "0.00";

                tmpAmt = decimal.Zero;
                sellWay = SellWay.XSDD;
                vipType = string.Empty;
                lblVipNo.Text = lblVipName.Text = string.Empty;
                isIntegral = false;
                lblStore.Text = lblIntegral.Text = "0.00";
                vipInfo = null;
                isVipPay = true;//会员付款设置为 true
                isVipZC = isVipFL = true;

                //显示器清屏
                Device.Display.SendDis(new display_info
                {
                    disCmd = DisCmd.ClearFull
                });

                //重新生成销售时间
                saleDate = DateTimeEx.GetNowLongDate;
                // The time string is split on spaces. When it has exactly three parts, the middle
                // one is dropped, so "a b c" becomes "a c". Any other shape is kept as returned.
                var saleDates = saleDate.Split(' ');
                if (saleDates.Length == 3)
                {
                    saleDate = saleDates[0] + " " + saleDates[2];
                }
                pays = new List<pos_pay>();

                txtCode.Focus();
                txtCode.Select();
                lblRemark.Text = string.Empty;
                remarks = null;
                //备注

                FreeAmt = decimal.Zero;
                otherAmt = decimal.Zero;

                //营业员需要清空
                saleMan = string.Empty;

                lblSaleMan.Text = string.Empty;

                lblOrder.Text = "销售单";
                lblOrder.ForeColor = Color.White;

                deskNo = string.Empty;
                scanBarcode = string.Empty;

                thisPayAmt = decimal.Zero;
                yfPayAmt = decimal.Zero;

                btnOtherPayWay.Enabled = true;

                dPaidTotal = dQnty = decimal.Zero;
                isSync = true;
                tokenList = new List<string>();
                debtCount = 0;
                tmpctrl = null;
                changeZC = 0;
                ShowFrom(ShowWindow.Finish);
                memo = string.Empty;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 删除选择项
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // Deletes the first checked row after the "AN" permission check. A row with an empty
            // PrimaryId is removed directly. A checked primary row of a set is removed together
            // with its detail rows through DelItem. A checked detail row is refused with a
            // message. Then, whether or not anything was deleted, the remarks are cleared, a new
            // row is checked, and order numbers, buttons and totals are recomputed.
            string primaryId = string.Empty;
            try
            {
                //权限验证
                bool isAuth = AuthOper.Authorized("AN");
                if (!isAuth) return;

                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (item is UserItemFood)
                    {
                        if (((UserItemFood)item).Checked)
                        {
                            primaryId = ((UserItemFood)item).PrimaryId;
                            // A non-empty PrimaryId marks a row of a set meal. A primary row falls
                            // through with primaryId kept, and it is deleted after the loop.
                            if (!string.IsNullOrWhiteSpace(primaryId))
                            {
                                if (!((UserItemFood)item).itemInfo.isPrimary)
                                {
                                    MessageBoxEx.Show(this, "套菜明细不能单独删除！");
                                    primaryId = string.Empty;
                                    return;
                                }
                            }
                            else
                            {
                                // The row leaves both the panel and listUserItemFood.
                                // GetOrderCount and the selection loop below read the list, while
                                // the other steps read the panel.
                                pnlSaleDetail.Controls.Remove(item);

                                listUserItemFood.Remove((UserItemFood)item);
                                ChangeQty((UserItemFood)item);

                                var itemDesc = string.Format("货号：{0}",
                                    ((UserItemFood)item).itemInfo.item_subno);

                                BizLog.AddLog(new pos_log
                                {
                                    oper_type = Utils.ToStringEx(OperTypeEnum.Del_Item),
                                    item_id = ((UserItemFood)item).itemInfo.item_id,
                                    sheet_no = sheetNo,
                                    oper_txt = itemDesc
                                });
                            }
                            // The loop stops after the first checked row. One row is handled per
                            // click, and the enumeration does not go on over the collection that
                            // was just changed.
                            break;
                        }
                    }
                }

                //如果删除的是主菜，则从收银界面删除所有对应的附菜
                if (!string.IsNullOrWhiteSpace(primaryId))
                {
                    // DelItem matches on PrimaryId, which the primary row shares with its details,
                    // so the primary row is removed as well.
                    DelItem(primaryId);
                }

                //清楚备注信息
                memo = string.Empty;
                remarks = null;
                lblRemark.Text = memo;

                // Walks the list from the last entry backwards and checks the first standalone row
                // (itemcs_flag "0") or primary set row (flag "1" with isPrimary), so this loop
                // never selects a detail row. With rows [A, B primary, b1 detail], it skips b1 and
                // checks B.
                for (int i = 0; i < listUserItemFood.Count; i++)
                {
                    if (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "0" || (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "1" && listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.isPrimary))
                    {
                        listUserItemFood[listUserItemFood.Count - 1 - i].Checked = true;
                        break;
                    }
                }

                // Order numbers depend on the rows now present, so they are recomputed before the
                // buttons and totals.
                OderbySort();
                SetUpButton();
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
                MessageBoxEx.Show(this, ex.Message);
            }
        }

        /// <summary>
        /// Removes each row whose PrimaryId equals primaryId from the panel and the list, and logs
        /// a Del_Item entry for each one. Rows are removed while the control collection is being
        /// enumerated. After any pass that removed something, the method calls itself for another
        /// pass, and the recursion ends on the first pass that finds no match. Unlike a standalone
        /// delete, no ChangeQty call is made for these rows.
        /// </summary>
        private void DelItem(string primaryId)
        {
            bool isExist = false;
            foreach (Control item in pnlSaleDetail.Controls)
            {
                if (item is UserItemFood)
                {
                    if (((UserItemFood)item).PrimaryId == primaryId)
                    {
                        isExist = true;
                        pnlSaleDetail.Controls.Remove(item);

                        listUserItemFood.Remove((UserItemFood)item);
                        var itemDesc = string.Format("货号：{0}",
                            ((UserItemFood)item).itemInfo.item_subno);

                        BizLog.AddLog(new pos_log
                        {
                            oper_type = Utils.ToStringEx(OperTypeEnum.Del_Item),
                            item_id = ((UserItemFood)item).itemInfo.item_id,
                            sheet_no = sheetNo,
                            oper_txt = itemDesc
                        });

                        // Update repaints the panel right away instead of waiting for the next
                        // paint message.
                        pnlSaleDetail.Update();
                    }
                }
            }

            if (isExist)
            {
                DelItem(primaryId);
            }

        }

        /// <summary>
        /// 设置当前商品列表页码
        /// </summary>
        private void SetSalePage()
        {
            // Shows the first hidden row, checks the first control, shows the paging panel when
            // the rows would not fit, and renumbers the rows. The cast of Controls[0] throws if
            // that control is not a UserItemFood. The catch then logs it, and OderbySort does not
            // run.
            int i = 0;
            int index = 0;
            try
            {
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    // index stays 0 until a hidden control is shown, so at most one control
                    // becomes visible per call. i follows the foreach position, so Controls[i] is
                    // the current item.
                    if (pnlSaleDetail.Controls[i].Visible == false && index == 0)
                    {
                        pnlSaleDetail.Controls[i].Visible = true;
                        index++;
                    }
                    i++;
                }

                //判断是否超过一页显示商品
                if (pnlSaleDetail.Controls.Count > 0)
                {
                    ((UserItemFood)pnlSaleDetail.Controls[0]).Checked = true;
                    // The fit test uses the first row's height for every row. Eight rows of height
                    // 60 need 480, which shows the paging panel on a 400-high panel, while six
                    // rows need 360 and hide it. The row count comes from listUserItemFood, so it
                    // must match the panel.
                    if (listUserItemFood.Count * ((UserItemFood)pnlSaleDetail.Controls[0]).Height > pnlSaleDetail.Height)
                    {
                        pnlPage.Visible = true;
                    }
                    else
                    {
                        pnlPage.Visible = false;
                    }
                }
                else
                {
                    pnlPage.Visible = false;
                }

                OderbySort();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 排序
        /// </summary>
        private void OderbySort()
        {
            // Numbers the rows in control-collection order. Numbering starts at the count of
            // standalone and primary rows and goes down by one after each such row. A detail row
            // does not lower the counter, so it gets the same number as the next standalone or
            // primary row after it. For example, controls [b1 detail, B primary, A standalone]
            // give a count of 2, so b1 = 2, B = 2 and A = 1.
            int countOrderItemIndex = GetOrderCount();
            int index = 0;
            for (int i = 0; i < pnlSaleDetail.Controls.Count; i++)
            {
                if (pnlSaleDetail.Controls[i] is UserItemFood)
                {
                    ((UserItemFood)pnlSaleDetail.Controls[i]).Order = countOrderItemIndex - index;
                }

                if (((UserItemFood)pnlSaleDetail.Controls[i]).itemInfo.itemcs_flag == "0" || (((UserItemFood)pnlSaleDetail.Controls[i]).itemInfo.itemcs_flag == "1" && ((UserItemFood)pnlSaleDetail.Controls[i]).itemInfo.isPrimary)) index++;
            }
        }

        /// <summary>
        /// Counts the rows that get their own number: standalone rows (itemcs_flag "0") and primary
        /// set rows (flag "1" with isPrimary). Detail rows and rows with any other flag are not
        /// counted, and an empty list gives 0.
        /// </summary>
        private int GetOrderCount()
        {
            int index = 0;
            foreach (UserItemFood item in listUserItemFood)
            {
                if (item.itemInfo.itemcs_flag == "0" || (item.itemInfo.itemcs_flag == "1" && item.itemInfo.isPrimary)) index++;
            }

            return index;
        }

        /// <summary>
        /// 是否销售
        /// </summary>
        /// <returns></returns>
        private bool isSale()
        {
            // Returns true as soon as the panel holds one UserItemFood, and other control types do
            // not count. An exception during the scan is logged and reported as false.
            try
            {
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (item is UserItemFood) return true;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
            return false;
        }
        /// <summary>
        /// 加数量
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string primaryId = string.Empty;
            try
            {
                // The direction of the step depends on the sale mode, and ChangeQty works it out.
                ChangeQty("+");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 减数量
        /// </summary>
        private void btnSub_Click(object sender, EventArgs e)
        {
            string primaryId = string.Empty;
            try
            {
                ChangeQty("-");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 修改数量
        /// </summary>
        private void btnQty_Click(object sender, EventArgs e)
        {
            // Lets the cashier type a new quantity for the checked row. It refuses when a detail
            // row of a set is checked (unless isNoPayRet is set), when FrmShowMsg returns true for
            // the row, or when no row is checked. Otherwise the entered value goes to ChangeQty as
            // an "edit".
            try
            {
                var hasSelected = false;

                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (item is UserItemFood)
                    {
                        if (((UserItemFood)item).Checked)
                        {
                            if (!isNoPayRet && !((UserItemFood)item).itemInfo.isPrimary)
                            {
                                MessageBoxEx.Show(this, "套菜明细不能单独修改数量！");
                                return;
                            }

                            // A true result from FrmShowMsg ends the click with nothing changed. A
                            // false result counts the row as selected.
                            if (FrmShowMsg((UserItemFood)item))
                            {
                                return;
                            }
                            else
                            {
                                hasSelected = true;
                            }
                        }
                    }
                }

                if (!hasSelected)
                {
                    MessageBoxEx.Show(this, "没有销售不能修改数量！");
                    return;
                }

                using (FrmItemEdit FormDialog = new FrmItemEdit(OperType.EditIeml, null, ""))
                {
                    FormDialog.TopMost = true;
                    FormDialog.StartPosition = FormStartPosition.CenterScreen;
                    if (FormDialog.ShowDialog() == DialogResult.Yes)
                    {
                        // Zero is rejected here because the "edit" path in ChangeQty has no zero
                        // check of its own.
                        if (Utils.ToDecimal(FormDialog.Result) == decimal.Zero) return;

                        ChangeQty("edit", FormDialog.Result);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// Changes the quantity of each checked row in two passes. The first pass only validates
        /// and can stop the whole change with a message. The second pass works out the new
        /// quantity, checks it against the row's set details, applies it, logs Edit_Qty and
        /// rescales the details. For "+" and "-", qnty is 0 during the first pass, so its
        /// return-quantity and 10000 checks only take effect for "edit". StatisTotal runs at the
        /// end unless a check returned early.
        /// </summary>
        private void ChangeQty(string operType, decimal qnty = 0)
        {
            var primaryId = string.Empty;

            #region 提示信息

            foreach (Control item in pnlSaleDetail.Controls)
            {
                if (item is UserItemFood)
                {
                    if (((UserItemFood)item).Checked)
                    {
                        if (!isNoPayRet && !((UserItemFood)item).itemInfo.isPrimary)
                        {
                            MessageBoxEx.Show(this, "套菜明细不能单独修改数量！");
                            return;
                        }

                        if (FrmShowMsg((UserItemFood)item))
                        {
                            return;
                        }

                        if (sellWay == SellWay.AdvanceSale)
                        {
                            // In advance-sale mode with isNoPayRet set, the entered quantity may
                            // not exceed the original item quantity in absolute value. For
                            // example, -3 against an original of 2 is refused.
                            if (isNoPayRet && Math.Abs(qnty) > Math.Abs(((UserItemFood)item).itemInfo.item_qty))
                            {
                                MessageBoxEx.Show(this, "按单退货数量不能大于原销售数量！");
                                return;
                            }
                        }

                        if (qnty > 10000)
                        {
                            // The confirmation is asked only when the IsNoMsgOverNum setting reads
                            // "1". With any other value, a quantity over 10000 passes without a
                            // question. Answering No leaves every row unchanged, because the
                            // second pass is never reached.
                            if (BizSystem.GetValue("IsNoMsgOverNum", false) == "1")
                            {

                                if (MessageBoxEx.Show(this, "修改销售数量大于1万是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            #endregion

            foreach (Control item in pnlSaleDetail.Controls)
            {
                if (item is UserItemFood && ((UserItemFood)item).Checked)
                {
                    primaryId = ((UserItemFood)item).PrimaryId;
                    switch (operType)
                    {
                        case "+":
                            // Advance-sale quantities are kept negative here, so "+" moves one
                            // step away from zero: -2 becomes -3. The result is still checked
                            // against the original quantity.
                            if (sellWay == SellWay.AdvanceSale)
                            {
                                qnty = ((UserItemFood)item).item_qty - 1;
                                if (isNoPayRet && Math.Abs(qnty) > Math.Abs(((UserItemFood)item).itemInfo.item_qty))
                                {
                                    MessageBoxEx.Show(this, "按单退货数量不能大于原销售数量！");
                                    return;
                                }
                            }
                            else
                            {
                                qnty = ((UserItemFood)item).item_qty + 1;
                            }
                            break;
                        case "-":
                            if (sellWay == SellWay.AdvanceSale)
                            {
                                // In advance-sale mode "-" moves toward zero: -2 becomes -1, while
                                // -1 would become 0 and is refused.
                                qnty = ((UserItemFood)item).item_qty + 1;

                                if (qnty == decimal.Zero)
                                {
                                    MessageBoxEx.Show(this, "数量已经为-1，不能再减少！");
                                    return;
                                }
                            }
                            else
                            {
                                // In normal mode the quantity cannot drop to zero or below: 2
                                // becomes 1, but 1 or 0.5 is refused.
                                qnty = ((UserItemFood)item).item_qty - 1;
                                if (qnty <= decimal.Zero)
                                {
                                    MessageBoxEx.Show(this, "数量小于等于1时，不能再减少！");
                                    return;
                                }
                            }
                            break;
                        // For "edit", the qnty passed in is used as it is. Any other operation
                        // string is treated the same way.
                        default:
                            break;
                    }

                    #region 检查(套菜)附菜条件

                    // Before anything changes, each detail row of a primary row is checked with
                    // FrmCommon.CheckQty against the new set quantity. One failure stops the
                    // change for this row and for any later checked rows.
                    if (((UserItemFood)item).itemInfo.isPrimary)
                    {
                        foreach (Control control in pnlSaleDetail.Controls)
                        {
                            if (control is UserItemFood)
                            {
                                if (!((UserItemFood)control).itemInfo.isPrimary && ((UserItemFood)control).PrimaryId == primaryId)
                                {
                                    if (!FrmCommon.CheckQty((UserItemFood)control, qnty, sellWay)) return;

                                }
                            }
                        }
                    }

                    #endregion

                    // When FrmCommon.ChangQty reports success, the UserItemFood overload of
                    // ChangeQty is called for the row. The Edit_Qty log entry is written either
                    // way.
                    if (FrmCommon.ChangQty((UserItemFood)item, qnty, sellWay))
                        ChangeQty((UserItemFood)item);

                    BizLog.AddLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx(OperTypeEnum.Edit_Qty),
                        item_id = ((UserItemFood)item).itemInfo.item_id,
                    });

                    #region 修改(套菜)附菜数量

                    if (((UserItemFood)item).itemInfo.isPrimary)
                    {
                        foreach (Control control in pnlSaleDetail.Controls)
                        {
                            if (control is UserItemFood)
                            {
                                if (!((UserItemFood)control).itemInfo.isPrimary && ((UserItemFood)control).PrimaryId == primaryId)
                                {
                                    // Each detail quantity becomes the quantity in the detail's
                                    // itemInfo times the primary row's current quantity, read
                                    // after ChangQty ran. For example, 2 times a set quantity of 3
                                    // gives 6. The return value of ChangQty is not checked here.
                                    FrmCommon.ChangQty((UserItemFood)control, ((UserItemFood)control).itemInfo.item_qty * ((UserItemFood)item).item_qty, sellWay);

                                    BizLog.AddLog(new pos_log
                                    {
                                        oper_type = Utils.ToStringEx(OperTypeEnum.Edit_Qty),
                                        item_id = ((UserItemFood)control).itemInfo.item_id,
                                    });
                                }
                            }
                        }
                    }

                    #endregion


                }
            }

            StatisTotal();
        }

        /// <summary>
        /// Makes a deep copy by writing obj to a memory stream with DataContractSerializer and
        /// reading it back, so the serialized members of the copy share no objects with the
        /// original. T must be serializable by DataContractSerializer. Any failure in writing or
        /// reading is swallowed, and default(T) is returned, which is null for a class.
        /// </summary>
        private T CopyEntity<T>(T obj)
        {
            DataContractSerializer formatter = null;
            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    formatter = new DataContractSerializer(typeof(T));
                    formatter.WriteObject(stream, obj);
                    // The stream is rewound so that ReadObject starts at the first byte written.
                    stream.Seek(0, SeekOrigin.Begin);
                    return (T)formatter.ReadObject(stream);
                }
            }
            catch (Exception)
            {
            }
            return default(T);
        }
        private void btnVipInfo_Click(object sender, EventArgs e)
        {
            try
            {
                // A failed "A6" permission check ends the click before the current member is
                // touched.
                bool isAuth = AuthOper.Authorized("A6");
                if (!isAuth) return;
                using (var frm = new FrmVipInfo(null, null))
                {
                    // The current member is cleared before the dialog opens. A cancelled dialog
                    // leaves the sale with no member attached: the member's details and prices go
                    // and the customer display is cleared.
                    vipInfo = null;
                    var fPoint = this.PointToScreen(btnMore.Location);
                    // X and Y replace the converted button point with a position centred on the
                    // form's own size. A 1024×768 form and a 400×300 dialog give (312, 234). With
                    // a Manual start position, these values are used as screen coordinates.
                    fPoint.X = this.Width / 2 - frm.Width / 2;
                    fPoint.Y = this.Height / 2 - frm.Height / 2;
                    frm.Location = fPoint;
                    frm.StartPosition = FormStartPosition.Manual;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // On OK, frmVipInfo_SelVipInfo applies the chosen member and reprices the
                        // rows, and then an Inc_VipNo entry with the dialog's member number is
                        // logged here.
                        frmVipInfo_SelVipInfo(frm.objVipInfo);
                        BizLog.AddLog(new pos_log
                        {
                            oper_type = Utils.ToStringEx(OperTypeEnum.Inc_VipNo),
                            oper_txt = "会员编号：" + frm.VipNo,
                        });
                    }
                    else
                    {
                        // A non-empty vipType means member prices may be in place, so repricing is
                        // needed to undo them. isCancelVip is raised only around the call because
                        // CancelVipInfo does nothing without it.
                        if (!string.IsNullOrEmpty(vipType))
                        {
                            isCancelVip = true;
                            CancelVipInfo();
                            isCancelVip = false;
                        }
                        ShowDisplay.ShowDisVipInfo(null);
                    }
                }

            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }
        private void CancelVipInfo()
        {
            // Acts only while isCancelVip is true. It clears the member fields and labels, then
            // runs SetPricePrc, which calls ChangePrice for the eligible rows with the now empty
            // vipType and recomputes the totals.
            if (isCancelVip)
            {
                vipInfo = null;
                isIntegral = false;
                vipType = string.Empty;
                lblVipNo.Text = string.Empty;
                lblIntegral.Text = "0";
                lblStore.Text = "0.00";
                lblVipName.Text = string.Empty;
                SetPricePrc();
            }
        }
        private void frmVipInfo_SelVipInfo(vip_infoResult vipInfo)
        {
            try
            {
                // The field is assigned before the null test, so a null argument drops the member
                // object but leaves vipType and the labels as they were.
                this.vipInfo = vipInfo;
                if (vipInfo != null)
                {
                    vipType = vipInfo.viptype_no;
                    lblVipNo.Text = vipInfo.vip_no;
                    lblVipName.Text = vipInfo.vip_name;
                    lblIntegral.Text = Utils.ToDecimal(vipInfo.vip_integral).ToString("0.00");

                    lblStore.Text = Utils.ToDecimal(vipInfo.spare_amt).ToString("0.00");
                    isIntegral = vipInfo.is_integral == "1" ? true : false;
                    // Repricing needs a non-blank member number, while the labels and the integral
                    // flag above are set even without one.
                    if (!string.IsNullOrWhiteSpace(vipInfo.vip_no)) SetPricePrc();

                    // The log keeps the member's stored balance as it was before this sale.
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx(OperTypeEnum.Inc_VipNo),
                        sheet_no = sheetNo,
                        oper_txt = "会员号：" + vipInfo.vip_no + ",消费前金额：" + vipInfo.spare_amt.ToString()
                    });

                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        private void SetPricePrc()
        {
            // Applies the current vipType to the sale through ChangePrice, row by row, then
            // recomputes the totals. A row is repriced only when its item_flag is not "03", its
            // zk_flag is "1" and its sale amount is not zero, and other rows keep their price.
            // Application.DoEvents after each repriced row lets the form repaint during a long
            // list.
            bi_item item = null;

            SalePriceRet retprice = null;

            foreach (Control control in pnlSaleDetail.Controls)
            {
                if (control is UserItemFood)
                {
                    retprice = new SalePriceRet();
                    item = new bi_item();
                    item = ((UserItemFood)control).itemInfo;

                    //会员可享受折扣并且该商品没有做过会员折扣并且不是服务项目 zk_flag  0：会员折也0：团购价

                    if (item.item_flag != "03" && item.zk_flag == "1" && ((UserItemFood)control).sale_amt != 0)
                    {
                        ChangePrice((UserItemFood)control, vipType);
                        Application.DoEvents();
                    }
                }

            }

            StatisTotal();
        }

        private void frm_GetVipNo(vip_infoResult vipInfo)
        {
            try
            {

                // Attaches a member found by number while a modal wait form is shown. The labels
                // are filled on the form's thread. A task then stores the member, updates the
                // customer display, reprices the rows through the UI thread and closes the wait
                // form. Errors outside the task are logged by message only.
                frmwait = new FrmWait("正在统计价格,请销后。。。");

                // Invoke runs the label updates on the thread that owns the form. It also sets the
                // vipNo field that the task tests before repricing.
                this.Invoke(new ThreadStart(() =>
                {
                    lblVipNo.Text = vipNo = vipInfo.vip_no;

                    lblIntegral.Text = !vipInfo.vip_integral.HasValue ? "0.00" : vipInfo.vip_integral.Value.ToString("0.00");

                    lblStore.Text = !vipInfo.spare_amt.HasValue ? "0.00" : vipInfo.spare_amt.Value.ToString("0.00");

                    lblVipName.Text = vipInfo.vip_name;
                }));


                //使用异步调用价格接口
                Task task = new Task(() =>
                {
                  try
                  {
                    if (vipInfo != null)
                    {
                        this.vipInfo = vipInfo;

                        isIntegral = vipInfo.is_integral == "1" ? true : false;

                        vipType = vipInfo.viptype_no;

                        ShowDisplay.ShowDisVipInfo(vipInfo);

                        if (!string.IsNullOrWhiteSpace(vipNo))
                        {
                            // When a limited-time price exists, NewSetPricePrc rebuilds the rows;
                            // otherwise SetPricePrc reprices them in place. Both touch controls,
                            // so they run on the UI thread. The task blocks on this Invoke while
                            // the UI thread is inside frmwait.ShowDialog, whose message loop
                            // carries out the call.
                            pnlSaleDetail.Invoke(new ThreadStart(() =>
                            {
                                //检测是否存在限时折扣
                                if (BizPrice.GetIsExistLimitPrc())
                                    NewSetPricePrc();
                                else
                                    SetPricePrc();
                            }));

                        }

                        BizLog.AddLog(new pos_log
                        {
                            oper_type = Utils.ToStringEx(OperTypeEnum.Inc_VipNo),
                            sheet_no = sheetNo,
                            oper_txt = "会员号：" + vipInfo.vip_no + ",消费前金额：" + vipInfo.spare_amt.ToString()
                        });
                    }
                  }
                  finally
                  {
                    // The wait form is closed from inside the task. ShowDialog below blocks the UI
                    // until this line runs, so it runs even when the task throws.
                    frmwait.CloseFrm();
                  }
                });

                // The task starts once the modal wait form is shown, so the form is open while the
                // price calculation runs and is there to be closed when it ends.
                frmwait.Shown += delegate { task.Start(); };
                frmwait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the whole sale list so that each row with a non-zero amount goes through
        /// AddSpecSaleItem again with the sale mode in sellWay. Each row is first copied into a new
        /// UserItemFood with CopyControlValue. The panel and list are then emptied, and the copies
        /// are added back in their old order. Rows with a zero sale amount are put back as they
        /// were.
        /// </summary>
        private void NewSetPricePrc()
        {
            try
            {
                tmpUserItemList = new List<UserItemFood>();
                foreach (var item in listUserItemFood)
                {

                    UserItemFood tmpitem = new UserItemFood(UserItemFood.Style.New, item.itemInfo);

                    CopyControlValue(tmpitem, item);

                    tmpUserItemList.Add(tmpitem);
                }

                // From here on, the copies hold the row values, because the original controls
                // leave both the panel and the list.
                pnlSaleDetail.Controls.Clear();

                listUserItemFood.Clear();

                foreach (var item in tmpUserItemList)
                {
                    if (item.sale_amt == 0)
                    {
                        listUserItemFood.Add(item);
                        ReflashDataGridView();
                    }
                    else
                    {
                        // The item is copied so that setting item_qty and haveSpec does not change
                        // the snapshot's own item object. The call passes on the row's unit,
                        // weight, edited price, note and salesman.
                        bi_item itemInfo = CopyEntity<bi_item>(item.itemInfo);
                        itemInfo.item_qty = item.item_qty;

                        itemInfo.haveSpec = false;
                        AddSpecSaleItem(itemInfo, item.unit_type, sellWay, false, itemInfo.item_qty, item.itemcolorcm, item.scanWeight, true, false, item.EditPrice, item.item_demo, item.SaleMan, item.SaleManName);
                    }
                    // DoEvents after each row keeps the form responsive while the list is rebuilt
                    // on the UI thread.
                    Application.DoEvents();
                }

                StatisTotal();

                CloseWait(frmwait);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex.Message);
            }
        }


    }
}
