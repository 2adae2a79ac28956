/*
 * Handles closing the main food-sales form, its keyboard shortcuts, loading a returned order into
 * the sale list, and toggling network mode. FrmMainFood_FormClosing refuses to exit while a sale
 * is open or held orders exist; after the user confirms, it backs up sale data, ends the shift and
 * ends the process. FrmMainFood_KeyDown routes function keys and Ctrl/Alt combinations to the
 * form's button handlers or to trlMore_Button_Click with a ShowWindow value. AddRetItem and
 * AddRetSaleDetailItem turn returned order lines into negative-quantity UserItemFood rows in
 * pnlSaleDetail; GetCheckItem, GetSpecAny and ShowItemDetail then read that same panel. NetControl
 * switches between offline mode and a reconnect that may first log in to the server.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmMainFood : Form
    {
        private void FrmMainFood_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any exception is only logged, and e.Cancel stays false unless a branch already set
            // it, so an error in these checks lets the form close.
            try
            {
                //销售中不允许返回
                if (isSale())
                {
                    MessageBoxEx.Show(this, "请结算完之后再退出软件！");
                    e.Cancel = true;
                    return;
                }
                //是否挂单
                string GDview = BizSystem.GetValue("posInFetchNoExit", false);
                if (string.IsNullOrEmpty(GDview) || GDview == "1")
                {
                    BizSale fetchSale = new BizSale();
                    // Even one held order is enough to cancel the close.
                    int count = fetchSale.GetFetchCount();
                    if (count > 0)
                    {
                        MessageBoxEx.Show("有挂单不能退出软件");
                        e.Cancel = true;
                        return;
                    }
                }

                // When isShowDialog is false, nothing below runs: the form closes with no prompt,
                // no backup and no shift exit.
                if (isShowDialog)
                {
                    //退出
                    if (MessageBoxEx.Show(this, "是否退出软件？", MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // The handler unsubscribes itself first, so the closing that
                        // Application.Exit raises again does not repeat these checks and prompts.
                        this.FormClosing -= FrmMainFood_FormClosing;
                        //保存本地销售数据
                        bizSale.BakSaleData();
                        //退出当班
                        bizPosUser.UserLeave();
                        //卡服务集成关闭
                        cmbc.BwCmbcFree();
                        //检查并保存
                        MILELOR.Utility.Xml.CheckConfig("Config.xml");

                        // The second prompt only appears when IsCloseWindows is set; "-s -t 0"
                        // asks Windows to shut down with no delay.
                        if (SysPara.Instance.setupOpSet.IsCloseWindows)
                        {
                            //自动退出Windows
                            if (MessageBoxEx.Show(this, "是否退出后自动关闭Windows？", MessageBoxButtons.OKCancel,
                       MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                System.Diagnostics.Process.Start("shutdown.exe", "-s -t 0");
                            }
                        }
                        // ExitThread, Exit and then Kill end the message loop, the open forms and
                        // finally the current process, so nothing after this point runs.
                        Application.ExitThread();
                        Application.Exit();
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                    else
                    {
                        // Declining the prompt keeps the application open.
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 子窗口执行更新
        /// </summary>
        private void frmChangeItem_Update(bool isUpdate)
        {
            // Totals are recomputed only when the child window reports that it changed something.
            if (isUpdate)
                StatisTotal();
        }

        /// <summary>
        /// 获取支付卡号
        /// </summary>
        private List<string> GetPayVipInfo()
        {
            // Returns the card_no of every payment whose pay_way is "200" or "111", in the order
            // of pays and with duplicates kept; a null or empty pays gives an empty list, never
            // null.
            var cardStr = new List<string>();
            if (pays!=null && pays.Any())
            {
                cardStr.AddRange(pays.Where(t => t.pay_way == "200" || t.pay_way == "111").Select(t => t.card_no).ToList());
            }

            return cardStr;
        }

        /// <summary>
        /// Returns true, after showing a message, only when three things hold: item_flag is "01",
        /// the row came from a weight scan, and GetCZItemUpdateQty allows it. A true result means
        /// the manual quantity change is refused.
        /// </summary>
        private bool FrmShowMsg(UserItemFood uItem)
        {
            bool ret = false;

            if (uItem.itemInfo.item_flag == "01" && uItem.scanWeight)
                if (BizCommonHelper.Instance.GetCZItemUpdateQty())
                {
                    MessageBoxEx.Show(this, "扫描的称重商品不允许手动修改数量！");
                    ret = true;
                }
            return ret;
        }

        /// <summary>
        /// 顾客按单退货数据到销售界面
        /// </summary>
        /// <param name="lstDetails"></param>
        /// <param name="vip_info"></param>
        private void AddRetItem(List<pos_detail> lstDetails, vip_infoResult vip_info)
        {
            try
            {
                // The payment panel is hidden so that the loaded return lines are shown.
                if (this.panlPayDisplay.Visible)
                    this.panlPayDisplay.Visible = false;

                vipInfo = vip_info;
                // With a null vip_info, vipInfo still becomes null, but the member labels and
                // isIntegral keep their previous values.
                if (vipInfo != null)
                {
                    // Points are earned only when is_integral is exactly "1".
                    isIntegral = vipInfo.is_integral == "1";
                    vipType = vipInfo.viptype_no;
                    this.lblVipNo.Text = vipInfo.vip_no;
                    // A null points or balance value is shown as 0.00.
                    this.lblIntegral.Text = vipInfo.vip_integral == null ? "0.00" : vipInfo.vip_integral.Value.ToString("0.00");
                    this.lblStore.Text = vipInfo.spare_amt == null ? "0.00" : vipInfo.spare_amt.Value.ToString("0.00");
                    this.lblVipName.Text = vipInfo.vip_name;

                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }
                
                BizItemInfo bizItemInfo = new BizItemInfo();
                //计算行小计才计算小计舍位
                string isMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                string moneyround = BizSystem.GetValue("moneyround", false);
                foreach (var detail in lstDetails)
                {
                    // The catalogue item is looked up by softid and the line's item id; its fields
                    // are then overwritten below from the sale line.
                    bi_item item = bizItemInfo.GetItemInfo(SysPara.softid, detail.item_id.ToIntEx());
                    
                    
                    bi_item item2 = new bi_item();
                    item2 = item;
                    // Name, barcode, prices, unit and size are taken from the original sale line,
                    // so the return uses what was sold rather than the current catalogue values.
                    item2.item_id = detail.item_id.ToIntEx();
                    item2.item_name = detail.item_name;
                    item2.item_barcode = detail.input_bar;
                    item2.sale_prc = detail.real_prc.ToDecimal();
                    item2.unit_no = detail.unit_no;
                    item2.vip_prc = detail.vip_prc;
                    item2.item_size = detail.item_size;
                    item2.brand_no = detail.brand_no;
                    item2.item_subno = detail.item_subno;
                    item2.org_prc = detail.org_prc.ToDecimal();
                    // The quantity is forced negative whatever sign it was stored with: a sub_qty
                    // of 2 or of -2 both become -2.
                    item2.item_qty = -Math.Abs(detail.sub_qty.ToDecimal());
                    // The line counts for points only if it earned a positive vip_integral on the
                    // original sale.
                    item2.is_integral = detail.vip_integral.ToDecimal() > 0 ? "1" : "0";
                    // itemcs_flag becomes "1" only when is_itemcs is "2"; a blank or any other
                    // value gives "0".
                    item2.itemcs_flag = string.IsNullOrWhiteSpace(detail.is_itemcs) ? "0"
                        : detail.is_itemcs == "2" ? "1" : "0";

                    // paenEx is a form field that is reused as the current row, so after the loop
                    // it refers to the last line added.
                    paenEx = new UserItemFood(UserItemFood.Style.Left, item2);
                    //特价状态
                    paenEx.sale_prc = item2.sale_prc;
                    paenEx.is_integral = item2.is_integral == "1";
                    paenEx.item_qty = item2.item_qty;
                    paenEx.unit = item2.unit_no;
                    paenEx.org_prc = item2.org_prc;
                    // The amount is forced negative in the same way as the quantity: a real_amt of
                    // 15.50 becomes -15.50.
                    paenEx.sale_amt = -Math.Abs(detail.real_amt.ToDecimal());
                    paenEx.unit_type = detail.unit_type;
                    paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                    paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                    paenEx.Width = this.pnlSaleDetail.Width;
                    paenEx.Dock = DockStyle.Top;
                    paenEx.BorderType = DockStyle.Bottom;
                    // round_amt keeps the sign it was recorded with.
                    paenEx.round_amt = detail.round_amt.ToDecimal();

                    // Each row gets the normal sale-row click handler, so selecting it works as it
                    // does for sold items.
                    paenEx.Click += new System.EventHandler(this.saleItem_Click);
                    listUserItemFood.Add(paenEx);
                    // The panel is cleared and rebuilt from listUserItemFood for every added line,
                    // so each pass lays out the whole list again.
                    this.pnlSaleDetail.Controls.Clear();
                    for (int i = 0; i < listUserItemFood.Count; i++)
                    {
                        // Order is the 1-based list position. With 3 rows, i=0 gives element 2
                        // Order 3, and i=2 gives element 0 Order 1. Only the last list element,
                        // the newest line, is checked.
                        listUserItemFood[listUserItemFood.Count - 1 - i].Order = listUserItemFood.Count - i;
                        if ((listUserItemFood.Count - 1) == i)
                            listUserItemFood[i].Checked = true;
                        else
                            listUserItemFood[i].Checked = false;
                        // A row is hidden when it and the rows after it do not fit. With rows 40
                        // high and a panel 100 high, element 0 (3×40=120) is hidden and elements 1
                        // and 2 (80 and 40) are shown.
                        if ((listUserItemFood.Count - i) * paenEx.Height > this.pnlSaleDetail.Height)
                        {
                            pnlPage.Visible = true;
                            listUserItemFood[i].Visible = false;
                        }
                        else
                        {
                            pnlPage.Visible = false;
                            listUserItemFood[i].Visible = true;
                        }
                        // Controls are added in reverse list order, newest first.
                        this.pnlSaleDetail.Controls.Add(listUserItemFood[listUserItemFood.Count - i - 1]);
                    }
                    // pnlPage is set after the loop from the total height of all rows, which
                    // overrides what the loop set on its last pass.
                    if ((listUserItemFood.Count) * paenEx.Height > this.pnlSaleDetail.Height)
                    {
                        pnlPage.Visible = true;
                    }
                    else
                    {
                        pnlPage.Visible = false;
                    }

                    // The message line shows the line just added, with its price to two decimals.
                    lblMsg.Text = string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}",
                        item2.item_name, item2.item_barcode, item2.sale_prc.ToString("F2"));

                    //商品组成
                    if (paenEx.itemInfo.itemcs_flag == "1" && item.detailcs != null)
                        AddFetchSaleDetailItem(paenEx, item.detailcs, isIntegral, string.Empty);

                    // Totals are recomputed after every line, not once at the end.
                    this.StatisTotal();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
            
        }

        private void AddRetSaleDetailItem(UserItemFood itemFood, List<pos_detailcs> itemcsList, bool isIntegral, string primaryId)
        {
            // Builds the component rows of a composite row and attaches each one to the parent
            // through a shared primary id.
            BizItemInfo bizItemInfo = new BizItemInfo();
            try
            {
                // A parent without PrimaryId gets a new GUID string without hyphens, and this
                // replaces any primaryId passed in. An existing PrimaryId is used only when no
                // primaryId argument was given.
                if (string.IsNullOrWhiteSpace(itemFood.PrimaryId))
                {
                    primaryId = Guid.NewGuid().ToStringEx().Replace("-", "");
                    itemFood.PrimaryId = primaryId;
                }
                else if (string.IsNullOrWhiteSpace(primaryId))
                    primaryId = itemFood.PrimaryId;

                pos_bi_item item = null;
                foreach (pos_detailcs detailcs in itemcsList)
                {
                    // The catalogue item is looked up by child_id as a string, and its item_flag,
                    // barcode and sale_memo are copied onto the component.
                    bi_item item1 = bizItemInfo.GetItemInfo(detailcs.child_id.ToStringEx());
                    item = new pos_bi_item();
                    // add_range is the component's unit price: an add_range of 2 with cs_qty 3
                    // gives real_amt 6.
                    item.sale_prc = detailcs.add_range.ToDecimal();
                    item.real_amt = detailcs.add_range.ToDecimal() * detailcs.cs_qty;

                    item.real_prc = detailcs.add_range.ToDecimal();
                    item.item_name = detailcs.item_name;
                    item.main_id = itemFood.itemInfo.item_id;
                    // item_qty is the component quantity per parent unit, and a parent quantity of
                    // zero is treated as 1 to avoid dividing by zero. For example, cs_qty 4 with a
                    // parent quantity of 2 gives 2, while gd_qty keeps the full 4.
                    item.item_qty = detailcs.cs_qty.ToDecimal() / (itemFood.itemInfo.item_qty == Decimal.Zero ? Decimal.One : itemFood.itemInfo.item_qty);
                    item.gd_qty = detailcs.cs_qty.ToDecimal();
                    item.item_flag = item1.item_flag;
                    item.item_barcode = item1.item_barcode;
                    item.isPrimary = false;
                    item.itemcs_flag = "1";

                    // item_id holds the component's child_id, and child_id takes chg_id.
                    item.item_id = detailcs.child_id;
                    item.child_id = detailcs.chg_id;
                    item.item_subno = detailcs.item_subno;
                    // add_pri is set only for components that carry a non-zero extra price;
                    // otherwise it keeps its default.
                    if (detailcs.add_range != Decimal.Zero)
                        item.add_pri = "1";
                    item.detailtaste = detailcs.detailTastes;
                    item.sale_memo = item1.sale_memo;

                    // Each component goes through AddFetchSaleItem with the parent's primaryId,
                    // and the panel repaints after each one.
                    AddFetchSaleItem(item, isIntegral, primaryId, "1");
                    pnlSaleDetail.Update();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 可以组合的特价
        /// unitType :B,S
        /// </summary>
        private decimal GetSpecAny(SalePriceRet salePriceRet, string unitType, bi_item item, UserItemFood peanEx)
        {
            // Returns how much of item.item_qty may take the special price. If the limit is
            // already used up, it switches salePriceRet back to the normal price instead. The
            // result defaults to the full quantity.
            decimal ret = item.item_qty;
            decimal ly_qty = salePriceRet.Limit_Qty;
            Decimal limit_qty;
            string saleType = salePriceRet.SaleType;
            try
            {
                #region 定特价单购买特价商品 按数量达到部分定为普通价格
                // Only UserItemFood controls currently in pnlSaleDetail are counted, so rows
                // already removed from the panel no longer use up the limit.
                var pnllist = new List<UserItemFood>();
                foreach (var cp in this.pnlSaleDetail.Controls)
                {
                    if (cp is UserItemFood)
                    {
                        pnllist.Add((UserItemFood)cp);
                    }
                }
                // Quantities on this promotion sheet for the same item are summed with their signs
                // and the total made positive, so rows of 3 and -1 count as 2.
                limit_qty = Math.Abs(pnllist.Sum(
                       t =>
                       {
                           if (t.SpecSheet == salePriceRet.SaleSheet_no && t.itemInfo.item_id == item.item_id)
                           {
                               return t.item_qty;
                           }
                           else return 0;
                       }));

                // Once the limit is reached, the item falls back to its normal price. For unit "B"
                // that is big_saleprc if it is positive, otherwise sale_prc times unit_factor (5 ×
                // 6 = 30); any other unit uses sale_prc. The sheet number and sale type are then
                // cleared.
                if (limit_qty >= ly_qty)
                {
                    if (unitType == "B")
                    {
                        if (item.big_saleprc > 0)
                        {
                            salePriceRet.Price = item.big_saleprc;
                        }
                        else
                        {
                            salePriceRet.Price = item.sale_prc * item.unit_factor;
                        }
                    }
                    else
                    {
                        salePriceRet.Price = item.sale_prc;
                    }
                    peanEx.itemInfo.haveSpec = false;
                    salePriceRet.SaleType = "";
                    salePriceRet.SaleSheet_no = "";
                }
                #endregion

                else
                {
                    // If the allowance left is smaller than the requested quantity, the result is
                    // cut to what is left and keeps the sign of the quantity. With a limit of 5, 3
                    // used and a quantity of -4, the result is -2.
                    if (ly_qty - limit_qty < Math.Abs(item.item_qty))
                    {
                        ret = item.item_qty < 0 ? -(ly_qty - limit_qty) : (ly_qty - limit_qty);
                        peanEx.itemInfo.haveSpec = true;
                    }
                    else
                    {
                        peanEx.itemInfo.haveSpec = true;
                    }
                }
            }
            catch (Exception)
            {
            }
            // On an exception, ret keeps whatever value it held at that point.
            return ret;
        }

        //键盘事件
        private void pickeyboard_Click(object sender, EventArgs e)
        {
            // The numeric on-screen keyboard for txtCode is toggled. Closing it resets the static
            // IsShow flag and the field, so the next click opens a new one.
            if (keyboard != null)
            {
                keyboard.Close();
                FrmKeyboardCommon.IsShow = false;
                keyboard = null;
            }
            else
                keyboard = ShowKeyBorard.ShowKeyboradNum(this, txtCode) as FrmKeyboardCommon;
        }


        /// <summary>
        /// 取打勾的商品
        /// </summary>
        private UserItemFood GetCheckItem()
        {
            // Returns the first checked UserItemFood in the panel's control order, or null when
            // none is checked or an exception occurs.
            try
            {
                foreach (Control ctl in this.pnlSaleDetail.Controls)
                {
                    UserItemFood keepEx = ctl as UserItemFood;
                    if (keepEx != null)
                    {
                        if (keepEx.Checked)
                        {
                            return keepEx;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
            return null;
        }

        private void FrmMainFood_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    // Escape first closes an open on-screen keyboard; only when none is open does
                    // it try to close the form.
                    case Keys.Escape:
                        if (keyboard != null)
                        {
                            keyboard.Close();
                            FrmKeyboardCommon.IsShow = false;
                            keyboard = null;
                        }
                        else
                        {
                            // Close() goes through FrmMainFood_FormClosing, which applies the
                            // held-order check and the exit prompt.
                            if (!isSale())
                                this.Close();
                            else
                            {
                                lblMsg.Text = "销售状态下不允许关闭程序！";
                                MessageBoxEx.Show(this, "销售状态下不允许关闭程序！");
                            }
                        }
                        break;
                    case Keys.F1:
                        // The help window is modal and is disposed when it closes.
                        using (FrmHelper winHelp = new FrmHelper())
                        {
                            winHelp.ShowDialog();
                        }
                        break;
                    case Keys.F2:
                        btnDetailcs_Click(sender, e);
                        break;
                    case Keys.F3:
                        btnQty_Click(sender, e);
                        break;
                    case Keys.F4:
                        btnDel_Click(sender, e);
                        break;
                    case Keys.F5:
                        btnChangePri_Click(sender, e);
                        break;
                    case Keys.F6:
                        btnChange_Click(sender, e);
                        break;
                    case Keys.F7:
                        btnSaveSale_Click(sender, e);
                        break;
                    case Keys.F8:
                        btnVipInfo_Click(sender, e);
                        break;
                    case Keys.F9:
                        btnMore_Click(sender, e);
                        break;
                    case Keys.F10:
                        trlMore_Button_Click(ShowWindow.结算, 0, "");
                        break;
                    // Delete does the same as F4.
                    case Keys.Delete:
                        btnDel_Click(sender, e);
                        break;
                    // Up and Down move the selected row through bizItemInfo on pnlSaleDetail.
                    case Keys.Up:
                        SelectItemUp("up");
                        break;
                    case Keys.Down:
                        SelectItemUp("next");
                        break;
                    case Keys.F11:
                        btnTaste_Click(sender, e);
                        break;
                    case Keys.F12:
                        picIsPrint_Click(sender, e);
                        break;
                    case Keys.Tab:
                        // ContainsFocus only reports where focus is now, so exactly one branch
                        // moves focus on to the next panel.
                        if (pnlItemBigCls.ContainsFocus)
                        {
                            pnlItemCls2.Select();
                            pnlItemCls2.Focus();
                        }
                        else if (pnlItemCls2.ContainsFocus)
                        {
                            pnlSaleDetail.Focus();
                        }
                        else
                        {
                            pnlItemBigCls.Focus();
                        }
                        break;
                    // The modifiers are compared with ==, so Ctrl or Alt must be held alone;
                    // Ctrl+Shift or Ctrl+Alt matches neither branch.
                    default:
                        if (ModifierKeys == Keys.Control)
                        {
                            switch (e.KeyCode)
                            {
                                //还原
                                case Keys.Home:
                                    picChangeWin_Click(null, null);
                                    break;
                                // Ctrl+B and Ctrl+M open the same window.
                                case Keys.B:
                                case Keys.M:
                                    trlMore_Button_Click(ShowWindow.百货退单, 0, String.Empty);
                                    break;
                                case Keys.A:
                                    // Ctrl+A opens the gift-token window only when BranchNo equals
                                    // "0000".
                                    if (MILELOR.Cloud.POS.Model.SysPara.BranchNo == "0000")
                                        btnToken_Click(null, null);
                                    break;
                                case Keys.N:
                                    // Ctrl+N does the same as clicking the network label; its
                                    // result is ignored.
                                    NetControl();//断网
                                    break;
                            }
                        }
                        else if (ModifierKeys == Keys.Alt)
                        {
                            switch (e.KeyCode)
                            {
                                // Alt combinations whose case only breaks do nothing here.
                                case Keys.A:
                                    break;
                                case Keys.B:
                                    break;
                                case Keys.C:
                                    //APP交易查询
                                    trlMore_Button_Click(ShowWindow.APP交易查询, 0, String.Empty);
                                    break;
                                case Keys.D:
                                    trlMore_Button_Click(ShowWindow.商品调价, 0, String.Empty);
                                    break;
                                case Keys.E:
                                    MILELOR.Utility.Log.WriteDebug("按下了ALT+E");
                                    trlMore_Button_Click(ShowWindow.线上线下对账, 0, String.Empty);
                                    break;
                                case Keys.F:
                                    trlMore_Button_Click(ShowWindow.储值卡开户, 0, String.Empty);
                                    break;
                                case Keys.G:
                                    trlMore_Button_Click(ShowWindow.兑换礼券充值, 0, String.Empty);
                                    break;
                                case Keys.H:
                                    trlMore_Button_Click(ShowWindow.存取款, 0, String.Empty);
                                    break;
                                case Keys.J:
                                    trlMore_Button_Click(ShowWindow.移动支付订单流水, 0, String.Empty);
                                    break;
                                case Keys.K:
                                    break;
                                case Keys.L:
                                    trlMore_Button_Click(ShowWindow.APP支付业务, 0, String.Empty);
                                    break;
                                case Keys.M:
                                    // Alt+M needs an open shift (a DealNo); its return also skips
                                    // the key-value switch below.
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                    {
                                        MessageBoxEx.Show(this, "还未当班，不能按单退货！");
                                        return;
                                    }
                                    trlMore_Button_Click(ShowWindow.按单退货, 0, String.Empty);
                                    break;
                                case Keys.N:
                                    // Alt+N opens shift start when no DealNo is set, and shift
                                    // handover otherwise.
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                    {
                                        trlMore_Button_Click(ShowWindow.当班业务, 0, String.Empty);
                                    }
                                    else
                                    {
                                        trlMore_Button_Click(ShowWindow.交班业务, 0, String.Empty);
                                    }
                                    break;
                                case Keys.O:
                                    break;
                                case Keys.P:
                                    //棒棒虚拟商品
                                    trlMore_Button_Click(ShowWindow.棒棒兑换卡冲值, 0, String.Empty);
                                    break;
                                case Keys.Q:
                                    trlMore_Button_Click(ShowWindow.数据同步, 0, String.Empty);
                                    break;
                                case Keys.R:
                                    trlMore_Button_Click(ShowWindow.亨华充值账单对账, 0, String.Empty);
                                    break;
                                case Keys.S:
                                    trlMore_Button_Click(ShowWindow.Aya业务, 0, String.Empty);
                                    break;
                                case Keys.T:
                                    trlMore_Button_Click(ShowWindow.门店扣率查询, 0, String.Empty);
                                    break;
                                case Keys.U:
                                    trlMore_Button_Click(ShowWindow.按单退货_百货, 0, String.Empty);
                                    break;
                                case Keys.V:
                                    trlMore_Button_Click(ShowWindow.手机钱包二维码流水, 0, String.Empty);
                                    break;
                                case Keys.W:
                                    break;
                                case Keys.X:
                                    trlMore_Button_Click(ShowWindow.取代金券销售记录, 0, String.Empty);
                                    break;
                                case Keys.Y:
                                    trlMore_Button_Click(ShowWindow.结算, 0, String.Empty);
                                    break;
                                case Keys.Z:
                                    // Alt+Z opens the selected row's details unless isNoPayRet is
                                    // set.
                                    if (!isNoPayRet)
                                        ShowItemDetail();
                                    break;
                                case Keys.Insert:
                                    trlMore_Button_Click(ShowWindow.商品批量加入购物车, 0, String.Empty);
                                    break;
                                //翻页不变
                                case Keys.Prior:
                                    break;
                                case Keys.Next:
                                    break;
                                case Keys.Divide:
                                    break;
                                case Keys.OemQuestion:
                                    break;
                            }
                        }
                        // This key-value switch runs for every key that reaches the default case,
                        // even after a Ctrl or Alt branch has already acted.
                        switch (e.KeyValue)
                        {
                            //扫码枪输入bug修复(全键盘直接加号26321)
                            case 107:
                                // Split always returns at least one element, so str[0] exists.
                                // btnAdd_Click runs only when the text before the first '+' is
                                // blank: "" and "+" pass, "123+" does not.
                                string[] str = txtCode.Text.Trim().Split(new char[] { '+' });
                                if (String.IsNullOrWhiteSpace(str[0]))
                                    btnAdd_Click(sender, e);
                                break;
                            // Key value 109 always calls btnSub_Click, whatever txtCode holds.
                            case 109:
                                btnSub_Click(sender, e);
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from a handler called here is logged and the key press is dropped.
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        private void SelectItemUp(string type)
        {
            // Any value other than "up" moves the selection down.
            if (type == "up")
            {
                bizItemInfo.SelectJSItemUp(pnlSaleDetail);
            }
            else
            {
                bizItemInfo.SelectJSItemNext(pnlSaleDetail);
            }
        }

        /// <summary>
        /// 赠券
        /// </summary>
        private void btnToken_Click(object sender, EventArgs e)
        {
            // isListen is cleared before the "AY" authorization check and stays false even when
            // that check fails. The dialog object is disposed by using either way.
            using (FrmGiftToken winToken = new FrmGiftToken())
            {
                isListen = false;
                bool isAuth = AuthOper.Authorized("AY");
                if (!isAuth)
                {
                    return;
                }
                winToken.ShowDialog();
            }
        }

        //联网控制
        private void lblNet_Click(object sender, EventArgs e)
        {
            NetControl();
        }

        /// <summary>
        /// The current lblNet text decides the direction. "联网" switches to offline and returns
        /// true; any other text, including the in-progress login text, tries to reconnect.
        /// </summary>
        public bool NetControl()
        {
            if (lblNet.Text == "联网")
            {
                lblNet.Text = "断网";
                MILELOR.Cloud.POS.Model.SysPara.LostNet = true;
                MILELOR.Cloud.POS.Model.SysPara.Net = false;
                return true;
            }
            else
            {
                try
                {
                    // A reconnect is allowed only when TestBussNet returns true within
                    // LostNetTimeout.
                    bool ret =
                        MILELOR.Utility.RunTimeout.RunTaskWithTimeout(() => TestBussNet(), MILELOR.Cloud.POS.Model.SysPara.LostNetTimeout);
                    if (ret)
                    {
                        BizSysOper bizSysOper = new BizSysOper();
                        var userInfo = new UserInfo();
                        // An empty Key means there is no server session yet. The user is logged in
                        // unless oldNet is NET_HOLINVER; in that case no state changes, but true
                        // is still returned.
                        if (string.IsNullOrEmpty(MILELOR.Cloud.POS.Model.SysPara.Key))//SVR  未登陆过
                        {
                            if (oldNet != NetState.NET_HOLINVER)//登录-------
                            {
                                //获取数据                    
                                userInfo.iSoftid = SysPara.softid;
                                userInfo.sIsfast = "0";
                                userInfo.sUserId = SysPara.operId;
                                userInfo.sUserPwd = SysPara.Pwd;
                                lblNet.Text = "正在登录...";
                                SysPara.LostNet = false;
                                // The login reuses the stored soft id, operator id and password.
                                // On success it stores the session key, refreshes data through
                                // UpdateData and records the state as connected.
                                LoginUserResult res = bizSysOper.LoginSvr(userInfo);
                                if (res.bResult)
                                {
                                    SysPara.Net = true;
                                    SysPara.LostNet = false;
                                    SysPara.Key = res.sKey;
                                    lblNet.Text = "联网";
                                    UpdateData();
                                    oldNet = NetState.NET_CONNECTNET;
                                }
                                else
                                {
                                    //自动联机失败
                                    lblNet.Text = "联网,未登录";
                                    SysPara.Net = true;
                                    SysPara.LostNet = false;
                                    bntConNet_Click(null, null);
                                }
                            }
                        }
                        else
                        {
                            // With an existing session key, the state is switched back to online
                            // and data is refreshed without a new login.
                            SysPara.Net = true;
                            SysPara.LostNet = false;
                            lblNet.Text = "联网";
                            UpdateData();
                            oldNet = NetState.NET_CONNECTNET;
                        }
                        // True is returned whenever the network test passed, even if the login
                        // failed.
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
                    // If LoginSvr throws, the label keeps the in-progress login text and false is
                    // returned.
                    Log.WriteLog(typeof(FrmMainFood), ex);
                    return false;
                }
            }
        }

        private void ShowItemDetail()
        {
            // Every checked row is opened, not only the first. Rows with item_id 0 and composite
            // rows (flag "1") are skipped.
            foreach (Control ctl in this.pnlSaleDetail.Controls)
            {
                if (ctl is UserItemFood)
                {
                    if (((UserItemFood)ctl).Checked)
                    {
                        if (((UserItemFood)ctl).itemInfo.item_id != 0 && ((UserItemFood)ctl).itemInfo.itemcs_flag != "1")
                            saleItem_DoubleClick((UserItemFood)ctl, null);
                    }
                }
            }
        }

        public decimal GetMoreQty(UserItemFood uItem)
        {
            // Delegates to FrmCommon.GetMoreQty and returns its result unchanged.
            decimal ret = 0;
            //特殊商品
            ret = FrmCommon.GetMoreQty(uItem);
            return ret;
        }

        /// <summary>
        /// 设置商品信息
        /// </summary>
        /// <param name="item"></param>
        /// <param name="unitType"></param>
        private void SetItemMsg(bi_item item, string unitType, decimal salePrc)
        {
            // For unit "B" the big-unit barcode is shown. The price shown is salePrc, not
            // item.sale_prc.
            string name = item.item_name;
            string bar = item.item_barcode;
            if (unitType == "B")
                bar = item.big_barcode;
            lblMsg.Text = string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}",
                name, bar, salePrc.ToString("F2"));
        }

        /// <summary>
        /// 数量 +/-键盘 输入限制
        /// </summary>
        private void txtCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // While txtCode is empty, '+', '-' and Enter (character 13) are swallowed, so
                // these keys reach the box only once it holds text.
                if (this.txtCode.Text.Length == 0)
                {
                    if (e.KeyChar == '+' || e.KeyChar == '-' || e.KeyChar == Convert.ToChar(13))
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }
    }
}
