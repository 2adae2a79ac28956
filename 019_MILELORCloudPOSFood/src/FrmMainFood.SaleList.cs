/*
 * Runs the sale list of the food POS main form: picking dish tiles, deleting rows and whole set
 * meals, changing quantities, numbering rows, resetting a sale, attaching a member and repricing,
 * and feeding the customer display. Each sold row is held twice, as a UserItemFood control in
 * pnlSaleDetail and in listUserItemFood, and deletions remove it from both. Every quantity button
 * ends in ChangeQty(string, decimal), which checks the rows first, then applies the change,
 * rescales set-meal children from the parent and ends with StatisTotal. A change to the total
 * label starts a background task that rebuilds the display list under the obShowAd lock, reading
 * the panel on the UI thread through Invoke.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Pay;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using MILELOR.Cloud.POS.ResourcesEx;
using System.Reflection;
using System.Threading;
namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmMainFood : Form
    {
        /// <summary>
        /// 扩展菜品选择界面
        /// </summary>
        private void pickeyboard_Click(object sender, EventArgs e)
        {
            // Toggles the extended dish keyboard. When called off the UI thread the toggle is
            // marshalled through Invoke. Visible and Enabled always get the same negated Enabled
            // value, so Enabled alone holds the on/off state.
            if (keyBorad.InvokeRequired)
            {
                keyBorad.Invoke(new System.Threading.ThreadStart(delegate
                {
                    keyBorad.Visible = keyBorad.Enabled = !keyBorad.Enabled;
                }));
            }
            else
            {
                keyBorad.Visible = keyBorad.Enabled = !keyBorad.Enabled;
            }
        }

        /// <summary>
        /// 铺菜事件
        /// </summary>
        private void saleItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The clicked tile is kept in paenEx before the taste or change handlers run
                // below, so those handlers have the new tile available when they are called with
                // null arguments.
                paenEx = (UserItemFood)sender;

                // Shows the tile's name, barcode and sale price to two decimals; Update forces the
                // label to repaint at once rather than at the next paint cycle.
                lblMsg.Text = string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", ((UserItemFood)sender).itemInfo.item_name, ((UserItemFood)sender).itemInfo.item_barcode, ((UserItemFood)sender).sale_prc.ToString("F2"));
                lblMsg.Update();
                // A pending "taste" or "change" mode turns a tile click into that operation on the
                // tile just picked.
                if (operateFlag == "taste")
                {
                    btnTaste_Click(null, null);
                }
                else if (operateFlag == "change")
                {
                    btnChange_Click(null, null);
                }
                // The salesperson label follows the clicked tile only when the system setting
                // PosMustInputToItem is "1".
                string isMust=BizSystem.GetValue("PosMustInputToItem",false); 
                if (isMust=="1")
                    lblSaleMan.Text = ((UserItemFood)sender).SaleManName;//营业员
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 铺菜双击事件
        /// </summary>
        public void saleItem_DoubleClick(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Opens the secondary display window only when the setup enables it; otherwise frmdisplay
        /// stays null, and the overload below then does nothing.
        /// </summary>
        private void ShowDisplayData()
        {
            if (SysPara.Instance.setupOpSet.IsUserDis)
            {
                frmdisplay = new FrmDisplay();
                frmdisplay.Show();
            }

            //显示图片
            if (SysPara.Instance.setupOpSet.IsShowItemPic)
            {
                isShowItemPic = true;
            }
        }


        /// <summary>
        /// 显示屏显示
        /// </summary>
        private void ShowDisplayData(int itemid, string itemname, string price, string qnty, string sumAmt, string vipno = "", string vip_integral = "")
        {
            try
            {
                // Only the item picture is pushed here, keyed by the item id turned into a string,
                // and only when the display window exists and picture display was switched on in
                // ShowDisplayData().
                if (frmdisplay != null)
                {
                    if (isShowItemPic)
                    {
                        frmdisplay.SetItemImg(Utils.ToStringEx(itemid));
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 总合计的值时监听事件，会触发会员协议机制销显
        /// </summary>
        private void lblTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The display push runs on a new task so slow display output does not hold up the
                // UI on every total change. ShowItemInfo catches its own errors; this catch only
                // covers creating and starting the task.
                new Task(() => { ShowItemInfo(); }).Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 协议机销显
        /// </summary>
        private void ShowItemInfo()
        {
            try
            {
                try
                {
                    // The lock makes overlapping pushes from rapid total changes wait and run one
                    // after another. The finally block always releases it, even when building or
                    // sending the list throws.
                    System.Threading.Monitor.Enter(obShowAd); //添加锁防止，销显被占用一段时间，重复推送
                    // GetItemLst is called from the background task, which is why it marshals its
                    // panel scan onto the UI thread.
                    List<DisplayItemInfo> itemLst = GetItemLst();
                    ShowDisplay.ShowDisplayItem(itemLst, uTotalAmt.sale_amt);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainFood), ex);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(obShowAd);
            }
        }

        /// <summary>
        /// 左键按下
        /// </summary>
        private void pnlTitle2_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag. offset records the cursor's screen position
            // minus the form's top-left, and MouseMove subtracts it again to place the form.
            if (System.Windows.Forms.MouseButtons.Left != e.Button) return;
            isLeft = true;
            Point gloabPoint = this.PointToScreen(e.Location);
            offset = new Point(gloabPoint.X - this.Left, gloabPoint.Y - this.Top);
        }

        /// <summary>
        /// 移动
        /// </summary>
        private void pnlTitle2_MouseMove(object sender, MouseEventArgs e)
        {
            if (System.Windows.Forms.MouseButtons.Left != e.Button) return;
            if (isLeft)
            {
                Point point = Control.MousePosition;

                // Example: cursor at screen (500,300) with offset (40,10) moves the form to
                // (460,290). Negative results are clamped to 0, so the form cannot be dragged past
                // the left or top edge of the screen.
                int left = point.X - offset.X;
                int top = point.Y - offset.Y;

                left = left < 0 ? 0 : left;
                top = top < 0 ? 0 : top;

                this.Location = new Point(left, top);
            }
        }

        /// <summary>
        /// 鼠标弹起
        /// </summary>
        private void pnlTitle2_MouseUp(object sender, MouseEventArgs e)
        {
            // Any button release ends the drag, since this handler does not check the button.
            isLeft = false;
        }


        /// <summary>
        /// Builds the display rows with Insert(0, ...), so the list comes out in reverse panel
        /// order: controls A, B, C give C, B, A. Invoke is synchronous, so the list is complete
        /// before it is returned in both branches.
        /// </summary>
        private List<DisplayItemInfo> GetItemLst()
        {
            List<DisplayItemInfo> itemLst = new List<DisplayItemInfo>();
            if (this.pnlSaleDetail.InvokeRequired)
            {
                this.pnlSaleDetail.Invoke(new System.Threading.ThreadStart(delegate
                {
                    foreach (Control UsrItem in this.pnlSaleDetail.Controls)
                    {
                        if (UsrItem is UserItemFood)
                        {
                            itemLst.Insert(0, GetDisplayItemInfo((UserItemFood)UsrItem));
                        }
                    }
                }));
            }
            else
            {
                foreach (Control UsrItem in this.pnlSaleDetail.Controls)
                {
                    if (UsrItem is UserItemFood)
                    {
                        itemLst.Insert(0, GetDisplayItemInfo((UserItemFood)UsrItem));
                    }
                }
            }
            return itemLst;
        }

        private DisplayItemInfo GetDisplayItemInfo(UserItemFood tmp)
        {
            DisplayItemInfo tmpDisItemInfo = new DisplayItemInfo();
            // Order is the row number assigned by OderbySort.
            tmpDisItemInfo.sort = tmp.Order;
            tmpDisItemInfo.itemName = tmp.itemInfo.item_name;
            tmpDisItemInfo.itemPrc = tmp.sale_prc.ToString("0.00");

            tmpDisItemInfo.itemOrg = tmp.org_prc.ToString("0.00");
            tmpDisItemInfo.itemUnit = tmp.unit;

            // In return-by-sheet mode quantity and amount show a leading minus on the absolute
            // value, so the stored sign does not matter: item_qty -2 and 2 both show "-2.000".
            // Quantities use three decimals and amounts two.
            if (sellWay == SellWay.ReturnWithPaySheet)
            {
                tmpDisItemInfo.itemQty = "-" + Math.Abs(tmp.item_qty).ToString("0.000");
                tmpDisItemInfo.itemAmt = "-" + Math.Abs(tmp.sale_amt).ToString("0.00");
            }
            else
            {
                tmpDisItemInfo.itemQty = tmp.item_qty.ToString("0.000");
                tmpDisItemInfo.itemAmt = tmp.sale_amt.ToString("0.00");

            }
            return tmpDisItemInfo;
        }

        /// <summary>
        /// 关闭本窗体
        /// </summary>
        private void pnlClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// ex.重置销售及会员信息
        /// </summary>
        private void ResetSale()
        {
            try
            {
                // The sheet number is fetched on a background task, so it may arrive after the
                // rest of the reset has finished. ClearSaleDetail empties only the panel, so the
                // list is cleared right after it to keep both row collections empty.
                GetSaleSheetNo();
                ClearSaleDetail();
                listUserItemFood.Clear();

                // A null item list with a zero total blanks the customer display, and a null
                // member blanks its member area.
                ShowDisplay.ShowDisplayItem(null, "0.00");  //清除显示屏显示
                ShowDisplay.ShowDisVipInfo(null);

                // The exercise-pay flag is evaluated again for every new sale.
                SysPara.IsExercisePay = BizSysExeplan.IsExercisePay();
                pnlSaleDetail.Refresh();
                pnlPage.Visible = false;


                txtCode.SelectAll();
                txtCode.Focus();

                // These return-mode flags are reset last; isNoPayRet is what blocks quantity edits
                // in return-by-sheet mode.
                orgsheetNo = string.Empty;
                isNoPayRet = false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// ex.获取销售单号
        /// </summary>
        private void GetSaleSheetNo()
        {
            new Task(() =>
            {
                try
                {
                    // Both the short sheet number and the long one come from a single call; the
                    // long one is what the label shows.
                    sheetNo = BizCommon.GetSheetNo(out sLongSheetNo);
                    lblSheetNo.SetText(sLongSheetNo);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, ex);
                }

            }).Start();
        }

        /// <summary>
        /// ex.清销售清单
        /// </summary>
        private void ClearSaleDetail()
        {
            try
            {
                // Removes the row controls only; listUserItemFood is not cleared here, so callers
                // such as ResetSale must clear it themselves.
                pnlSaleDetail.Controls.Clear();
                dPaidTotal = 0;
                lblMsg.Text = string.Empty;
                // The chained assignment sets quantity, paid, change, total and receipt to "0.00"
                // in one statement.
                lblQnty.Text = txtPay.Text = lblChange.Text = uTotalAmt.sale_amt = uReceipt.sale_amt = "0.00";

                tmpAmt = 0;
                // Return mode ends with the sale, so the next sale starts as a normal sale.
                sellWay = SellWay.Normal;
                vipType = string.Empty;
                lblVipNo.Text = lblVipName.Text = string.Empty;
                isIntegral = false;
                lblStore.Text = lblIntegral.Text = "0.00";
                vipInfo = null;

                // Both member payment flags start each sale as true.
                isVipPay = true;
                isVipZC = true;

                // Sends the idle command so the display device leaves the last sale's content.
                Display.SendDis(new display_info() { disCmd = DisCmd.IDLE });//发送数据

                // When the current date text splits into exactly three space-separated parts, the
                // middle part is dropped: "A B C" becomes "A C". Any other shape is kept as it is.
                saleDate = DateTimeEx.GetNowLongDate;
                string[] dateTemp = saleDate.Split(new char[] { ' ' });
                if (dateTemp.Length == 3)
                {
                    saleDate = dateTemp[0] + " " + dateTemp[2];
                }
                // A fresh payment list is started, so payments from the previous sale are not
                // carried over.
                pays = new List<pos_pay>();

                txtCode.Focus();
                txtCode.Select();

                lblRemark.Text = string.Empty;
                remarks = null;

                FreeAmt = 0;
                otherAmt = 0;

                saleMan = string.Empty;
                lblSaleMan.Text = string.Empty;
                lblOrder.Text = "销售单";

                lblOrder.ForeColor = Color.Black;
                deskNo = string.Empty;
                scanBarcode = string.Empty;

                thisPayAmt = 0;
                yfPayAmt = 0;
                btnOtherPayWay.Enabled = true;
                // dPaidTotal is zeroed again here together with dQnty.
                dPaidTotal = dQnty = 0;
                isSync = true;
                tokenList = new List<string>();
                debtCount = 0;
                tmpctrl = null;
                changeZC = 0;

                // Switches the form back to its main view after every field has been reset.
                ShowFrom(ShowWindow.Main, null, null);

                memo = string.Empty;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            string primaryId = string.Empty;

            try
            {
                // Deleting needs the "AN" permission; a refused check leaves the list untouched.
                bool isAllowed = AuthOper.Authorized("AN");
                if (!isAllowed)
                {
                    return;
                }

                // Acts only on the first checked row and then stops the loop with break, which
                // also means the control collection is not enumerated further after a removal. A
                // row with a PrimaryId that is not the set parent is refused. A set parent is not
                // removed here; its PrimaryId is kept for DelItem below.
                foreach (Control UsrItem in this.pnlSaleDetail.Controls)
                {
                    if (UsrItem is UserItemFood)
                    {
                        if (((UserItemFood)UsrItem).Checked)
                        {
                            primaryId = ((UserItemFood)UsrItem).PrimaryId;
                            if (!string.IsNullOrWhiteSpace(primaryId))
                            {
                                if (!((UserItemFood)UsrItem).itemInfo.isPrimary)
                                {
                                    MessageBoxEx.Show(this, "套菜明细不能单独删除！", string.Empty);
                                    primaryId = string.Empty;
                                    return;
                                }
                            }
                            else
                            {
                                // A plain row is removed from both the panel and the list,
                                // quantities are updated through the row overload of ChangeQty,
                                // and the deletion is logged with the item's sub number.
                                this.pnlSaleDetail.Controls.Remove(UsrItem);
                                listUserItemFood.Remove((UserItemFood)UsrItem);
                                ChangeQty((UserItemFood)UsrItem); 

                                string commandTxt = string.Format("货号：{0}", ((UserItemFood)UsrItem).itemInfo.item_subno);
                                BizLog.AddLog(new pos_log()
                                {
                                    oper_type = Convert.ToString((int)PosOperType.ptItemDel),
                                    item_id = ((UserItemFood)UsrItem).itemInfo.item_id,
                                    sheet_no = sheetNo,
                                    oper_txt = commandTxt
                                });
                            }
                            break;
                        }
                    }
                }

                // primaryId is only non-empty when a set-meal parent was the checked row.
                if (!string.IsNullOrWhiteSpace(primaryId))
                {
                    DelItem(primaryId);
                }

                // Any deletion also clears the order memo and remarks.
                memo = string.Empty;
                remarks = null;
                lblRemark.Text = memo;

                // Walks listUserItemFood from the end and checks the last row that counts as a
                // dish: itemcs_flag "0", or "1" on a set parent. && binds tighter than ||, so any
                // "0" row qualifies. An empty list skips the loop.
                for (int i = 0; i < listUserItemFood.Count; i++)
                {
                    if (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "0" ||
                        listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "1" && listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.isPrimary)
                    {
                        listUserItemFood[listUserItemFood.Count - 1 - i].Checked = true;
                        break;
                    }
                }

                // Rows are renumbered before the buttons and totals are refreshed, so both see the
                // new order.
                OderbySort();
                SetUpButton();

                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
                MessageBoxEx.Show(this, ex.Message, string.Empty);
            }
        }

        /// <summary>
        /// 删除套菜子项
        /// </summary>
        /// <param name="primaryId">所属套菜ID</param>
        private void DelItem(string primaryId)
        {
            // Removes every row whose PrimaryId matches. A pass that removes anything calls the
            // method again, and the recursion ends on the first pass that finds no match, so one
            // extra full scan always runs after the last removal.
            bool isDelOver = false;

            foreach (Control UsrItem in this.pnlSaleDetail.Controls)
            {
                if (UsrItem is UserItemFood)
                {
                    if (((UserItemFood)UsrItem).PrimaryId == primaryId)
                    {
                        isDelOver = true;
                        this.pnlSaleDetail.Controls.Remove(UsrItem);
                        listUserItemFood.Remove((UserItemFood)UsrItem);
                        string commandTxt = string.Format("货号：{0}", ((UserItemFood)UsrItem).itemInfo.item_subno);
                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = Convert.ToString((int)PosOperType.ptItemDel),
                            item_id = ((UserItemFood)UsrItem).itemInfo.item_id,
                            sheet_no = sheetNo,
                            oper_txt = commandTxt
                        });

                        // The panel repaints after each removal, not once at the end.
                        this.pnlSaleDetail.Update();
                    }
                }
            }

            if (isDelOver)
            {
                DelItem(primaryId);
            }

        }

        /// <summary>
        /// 设置翻页
        /// </summary>
        private void SetSalePage()
        {
            // Makes at most one hidden row visible, the first one found, then checks the first
            // control and shows the pager only when the rows would overflow the panel. Example: 8
            // rows of 60 px need 480 px, which exceeds a 400 px panel, so the pager is shown.
            int index = 0, isFirstSale = 0;

            try
            {
                foreach (Control UsrItem in this.pnlSaleDetail.Controls)
                {
                    // index follows the loop, so Controls[index] is the same control as UsrItem.
                    if (!this.pnlSaleDetail.Controls[index].Visible && isFirstSale == 0)
                    {
                        this.pnlSaleDetail.Controls[index].Visible = true;
                        isFirstSale++;
                    }
                    index++;
                }

                if (this.pnlSaleDetail.Controls.Count > 0)
                {
                    ((UserItemFood)(this.pnlSaleDetail.Controls[0])).Checked = true;
                    // The row count comes from listUserItemFood and the row height from the first
                    // control.
                    if ((listUserItemFood.Count) * ((UserItemFood)(this.pnlSaleDetail.Controls[0])).Height > this.pnlSaleDetail.Height)
                    {
                        this.pnlPage.Visible = true;
                    }
                    else
                    {
                        this.pnlPage.Visible = false;
                    }
                }
                else
                {
                    this.pnlPage.Visible = false;
                }

                OderbySort();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// Numbers rows counting down from the number of dish rows. Each row gets OrderCount minus
        /// the dish rows already passed, including itself only after it is numbered. Rows A, B, C
        /// all flagged "0" get 3, 2, 1. A row that does not count (flag "1", not a parent) gets the
        /// same number as the next counted row after it: A, child, B give 2, 1, 1.
        /// </summary>
        private void OderbySort()
        {
            int OrderCount = GetOrderCount();
            int theN = 0;
            for (int i = 0; i < this.pnlSaleDetail.Controls.Count; i++)
            {
                if (this.pnlSaleDetail.Controls[i] is UserItemFood)
                {
                    ((UserItemFood)(this.pnlSaleDetail.Controls[i])).Order = OrderCount - theN;
                }

                if (((UserItemFood)(this.pnlSaleDetail.Controls[i])).itemInfo.itemcs_flag == "0" ||
                        ((UserItemFood)(this.pnlSaleDetail.Controls[i])).itemInfo.itemcs_flag == "1" && ((UserItemFood)(this.pnlSaleDetail.Controls[i])).itemInfo.isPrimary)
                    theN++;
            }
        }

        /// <summary>
        /// Counts the same dish rows as OderbySort uses, but over listUserItemFood: flag "0", or
        /// flag "1" on a set parent.
        /// </summary>
        private int GetOrderCount()
        {
            int i = 0;
            foreach (UserItemFood item in listUserItemFood)
            {
                if (item.itemInfo.itemcs_flag == "0" || item.itemInfo.itemcs_flag == "1" && item.itemInfo.isPrimary)
                {
                    i++;
                }
            }

            return i;
        }

        /// <summary>
        /// 判断是否有卖单
        /// </summary>
        private bool isSale()
        {
            // A sale exists as soon as the panel holds any UserItemFood row.
            try
            {
                foreach (Control ctrl in this.pnlSaleDetail.Controls)
                {
                    if (ctrl is UserItemFood) return true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
            return false;
        }

        /// <summary>
        /// 单项目增加数量
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string primaryId = string.Empty;

            try
            {
                // Adding needs no permission, while subtracting requires "A0".
                ChangeQty("+");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 单个项目的数量减少
        /// </summary>
        private void btnSub_Click(object sender, EventArgs e)
        {
            string primaryId = string.Empty;

            bool isAllowed = AuthOper.Authorized("A0");
            if (!isAllowed)
            {
                return;
            }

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
            try
            {
                foreach (Control UsrItem in this.pnlSaleDetail.Controls)
                {
                    if (UsrItem is UserItemFood)
                    {
                        // The same checks as ChangeQty run here before the dialog opens, so the
                        // cashier is not asked for a quantity that would be refused. The
                        // return-by-sheet check fires on the first row of any kind, checked or
                        // not.
                        if (sellWay == SellWay.ReturnWithPaySheet && isNoPayRet)
                        {
                            MessageBoxEx.Show(this, "按单退货不能修改数量！", string.Empty);
                            return;
                        }

                        if (((UserItemFood)UsrItem).Checked)
                        {
                            if (!((UserItemFood)UsrItem).itemInfo.isPrimary)
                            {
                                MessageBoxEx.Show(this, "套菜明细不能单独修改数量！", string.Empty);
                                return;
                            }

                            if (FrmShowMsg((UserItemFood)UsrItem))
                            {
                                return;
                            }
                        }
                    }
                }

                using (FrmItemEdit dg = new FrmItemEdit(OperType.OperQuantity))
                {

                    dg.TopMost = true;
                    dg.StartPosition = FormStartPosition.CenterScreen;
                    if (dg.ShowDialog() == DialogResult.Yes)
                    {
                        // A zero entry is ignored, and the dialog closes without changing
                        // anything.
                        if (Utils.ToDecimal(dg.Result) == 0)// 价格或者数量不应该为0
                            return;
                        // In "edit" mode the switch in ChangeQty has no case, so the entered value
                        // is applied to the row as given.
                        ChangeQty("edit", dg.Result);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 商品数量变化
        /// </summary>
        /// <param name="operType">操作类型：加、减、edit（修改）</param>
        /// <param name="qnty">返回的商品项的数量</param>
        private void ChangeQty(string operType, decimal qnty = 0)
        {
            // Works in two passes: the first validates every checked row and aborts the whole
            // operation on any refusal, and the second applies the change.
            string primaryId = string.Empty;

            foreach (Control UsrItem in this.pnlSaleDetail.Controls)
            {
                if (UsrItem is UserItemFood)
                {
                    if (sellWay == SellWay.ReturnWithPaySheet && isNoPayRet)
                    {
                        MessageBoxEx.Show(this, "按单退货不能修改数量！", string.Empty);
                        return;
                    }

                    if (((UserItemFood)UsrItem).Checked)
                    {
                        if (!((UserItemFood)UsrItem).itemInfo.isPrimary)
                        {
                            MessageBoxEx.Show(this, "套菜明细不能单独修改数量！", string.Empty);
                            return;
                        }

                        if (FrmShowMsg((UserItemFood)UsrItem))
                        {
                            return;
                        }
                    }
                }
            }

            // Unlike deletion, this pass changes every checked row, not just the first one.
            foreach (Control UsrItem in this.pnlSaleDetail.Controls)
            {
                if (UsrItem is UserItemFood &&
                    ((UserItemFood)UsrItem).Checked)
                {
                    primaryId = ((UserItemFood)UsrItem).PrimaryId;
                    switch (operType)
                    {
                        // Return quantities are negative, so "+" moves them further from zero (-2
                        // becomes -3), while a normal sale goes from 2 to 3.
                        case "+":
                            if (sellWay == SellWay.ReturnWithPaySheet)
                            {
                                qnty = ((UserItemFood)UsrItem).item_qty - 1;
                            }
                            else
                            {
                                qnty = ((UserItemFood)UsrItem).item_qty + 1;
                            }

                            break;
                        // Normal sale: 1 would become 0 and is refused. Return: -1 would become 0
                        // and is refused, while -3 becomes -2.
                        case "-":
                            if (sellWay != SellWay.ReturnWithPaySheet)
                            {
                                qnty = ((UserItemFood)UsrItem).item_qty - 1;
                                if (qnty <= 0)
                                {
                                    MessageBoxEx.Show(this, "数量小于等于1时，不能再减少！", string.Empty);
                                    return;
                                }

                            }
                            else
                            {
                                //说明是退货时
                                qnty = ((UserItemFood)UsrItem).item_qty + 1;
                                if (qnty == 0)
                                {
                                    MessageBoxEx.Show(this, "数量已经为-1，不能再减少！", string.Empty);
                                    return;
                                }
                            }
                            break;
                    }

                    // Every child of a set parent is checked at the new quantity before the parent
                    // changes; the first failure returns, leaving this parent and its children as
                    // they were.
                    if (((UserItemFood)UsrItem).itemInfo.isPrimary)
                    {
                        foreach (Control UsrChildItem in this.pnlSaleDetail.Controls)
                        {
                            if (UsrChildItem is UserItemFood)
                            {
                                if (!((UserItemFood)UsrChildItem).itemInfo.isPrimary && ((UserItemFood)UsrChildItem).PrimaryId == primaryId)
                                {
                                    if (!FrmCommon.CheckQty((UserItemFood)UsrChildItem, qnty, sellWay))
                                        return;
                                }
                            }
                        }
                    }

                    // The row overload of ChangeQty runs only when ChangQty reports success, but
                    // the log entry is written either way.
                    if (FrmCommon.ChangQty((UserItemFood)UsrItem, qnty, sellWay))
                    {
                        ChangeQty((UserItemFood)UsrItem);
                    }

                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = Convert.ToString((int)PosOperType.ptQtyEdit),
                        item_id = ((UserItemFood)UsrItem).itemInfo.item_id
                    });

                    if (((UserItemFood)UsrItem).itemInfo.isPrimary)
                    {
                        foreach (Control UsrChildItem in this.pnlSaleDetail.Controls)
                        {
                            if (UsrChildItem is UserItemFood)
                            {
                                if (!((UserItemFood)UsrChildItem).itemInfo.isPrimary && ((UserItemFood)UsrChildItem).PrimaryId == primaryId)
                                {
                                    // Child quantity is its per-set quantity times the parent's
                                    // current quantity: 2 per set with the parent at 3 gives 6. It
                                    // reads the parent's item_qty after ChangQty, so a refused
                                    // parent change recomputes the children from the old quantity.
                                    FrmCommon.ChangQty((UserItemFood)UsrChildItem, ((UserItemFood)UsrChildItem).itemInfo.item_qty * ((UserItemFood)UsrItem).item_qty, sellWay);

                                    BizLog.AddLog(new pos_log()
                                    {
                                        oper_type = Convert.ToString((int)PosOperType.ptQtyEdit),
                                        item_id = ((UserItemFood)UsrChildItem).itemInfo.item_id
                                    });
                                }
                            }
                        }
                    }
                }
            }

            // Totals are recomputed once at the end; the early returns above skip it.
            StatisTotal();
        }

        /// <summary>
        /// 查询会员
        /// </summary>
        private void btnVipInfo_Click(object sender, EventArgs e)
        {
            try
            {
                // Member lookup needs the "A6" permission.
                bool isAllowed = AuthOper.Authorized("A6");
                if (!isAllowed)
                {
                    return;
                }

                using (FrmVipInfo fmVipInfo = new FrmVipInfo())
                {
                    // The member is cleared before the dialog, so a cancelled lookup leaves the
                    // sale without a member, and the display's member area is blanked.
                    vipInfo = null;
                    Point btnCard = this.PointToScreen(btnMore.Location);

                    // The point from btnMore is overwritten by the centring values, which come
                    // from the form's size and not its screen position: a 1024x768 form and a
                    // 400x300 dialog give (312,234).
                    btnCard.X = this.Width / 2 - fmVipInfo.Width / 2;
                    btnCard.Y = this.Height / 2 - fmVipInfo.Height / 2;

                    fmVipInfo.Location = btnCard;
                    fmVipInfo.StartPosition = FormStartPosition.Manual;
                    if (fmVipInfo.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen member is applied first, and the lookup is logged only after
                        // a successful selection.
                        frmVipInfo_SelVipInfo(fmVipInfo.objVipInfo);

                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = Convert.ToString((int)PosOperType.ptVIPCard),
                            oper_txt = "会员编号：" + fmVipInfo.VipNo
                        });
                    }
                    else
                    {
                        ShowDisplay.ShowDisVipInfo(null);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error text is also shown to the cashier in the message label.
                lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="vipInfo"></param>
        private void frmVipInfo_SelVipInfo(vip_infoResult vipInfo)
        {
            try
            {
                // The field takes the argument even when it is null; a null member leaves the
                // labels and prices as they were.
                this.vipInfo = vipInfo;
                if (vipInfo != null)
                {
                    vipType = vipInfo.viptype_no;
                    lblVipNo.Text = vipInfo.vip_no;
                    lblVipName.Text = vipInfo.vip_name;
                    // Points and stored balance are read through Utils.ToDecimal and shown to two
                    // decimals; is_integral "1" enables points.
                    lblIntegral.Text = Utils.ToDecimal(vipInfo.vip_integral).ToString("0.00");
                    lblStore.Text = Utils.ToDecimal(vipInfo.spare_amt).ToString("0.00");
                    isIntegral = vipInfo.is_integral == "1" ? true : false;

                    // Repricing runs only when the member has a number.
                    if (!string.IsNullOrWhiteSpace(vipInfo.vip_no))
                        SetPricePrc();

                    //操作日志
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = Convert.ToString((int)PosOperType.ptVIPCard),
                        sheet_no = this.sheetNo,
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
 

        /// <summary>
        /// 更换会员价格
        /// </summary>
        private void SetPricePrc()
        {
            bi_item item = null;
            SalePriceRet salepric = null;

            // Reprices a row through ChangePrice with the member type only when its item_flag is
            // not "03", its zk_flag is "1" and its amount is not zero. DoEvents lets the form
            // repaint between rows, and totals are recomputed once after the loop.
            foreach (Control UsrItem in this.pnlSaleDetail.Controls)
            {
                if (UsrItem is UserItemFood)
                {
                    salepric = new SalePriceRet();
                    item = new bi_item();

                    item = ((UserItemFood)UsrItem).itemInfo;
                    if (item.item_flag != "03" && item.zk_flag == "1" && ((UserItemFood)UsrItem).sale_amt!=0)
                    {
                        ChangePrice((UserItemFood)UsrItem, vipType);
                        Application.DoEvents();
                    }
                }
            }
            StatisTotal();
        }

    }
}
