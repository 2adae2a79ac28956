/*
 * Implements the main sale screen's member, hold-sale, fetch-sale, repricing, idle-lock and
 * barcode-entry handlers, sharing the form's fields such as sellWay, vipInfo, vipType, isIntegral,
 * sheetNo, listUserItem and isListen. Holding a sale builds a master record plus detail rows under
 * a fetch number, saves them through BizSale.Add, then moves to a fresh sheet number and clears
 * the screen. Fetching runs the other way: the fetch dialog's event hands items back to
 * frm_SetFetchSale, which restores the member and sheet number and re-adds each item, checking
 * server stock for some items first. Barcode Return either pays, treats an 18- or 19-character
 * code as a payment code, or searches for an item.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        #region 会员操作
        /// <summary>
        /// A failed authorization check ends the handler quietly. Member changes are refused for
        /// orders and exchanges only when a member is already attached, so a member can still be
        /// added to such a sale once.
        /// </summary>
        private void btnVip_Click(object sender, EventArgs e)
        {
            try
            {
                var b = AuthOper.Authorized("A6");
                if (!b) return;
                //预订单会员登记不允许操作会员信息
                if (sellWay == SellWay.OrderWay && vipInfo != null)
                {
                    MessageBoxEx.Show("预订单已存在会员预付,不允许进行会员操作!", "", false);
                    return;
                }
                //换购会员登记不允许操作会员信息
                if (sellWay == SellWay.ExchangeWay && vipInfo != null)
                {
                    MessageBoxEx.Show("换购单已存在会员,不允许进行会员操作!", "", false);
                    return;
                }

                using (FrmVipInfo f = new FrmVipInfo(vipInfo))
                {
                    isListen = false;
                    Point location = this.PointToScreen(btnVip.Location);
                    f.StartPosition = FormStartPosition.CenterScreen;
                    // Reset before the dialog opens, so that a cancelled dialog leaves isCancelVip
                    // false and no stale value from an earlier visit is read.
                    isCancelVip = false; //14994 新增会员信息 父窗体添加会员取消会员操作
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        // When the dialog returns OK, its cancel flag picks between removing the
                        // current member and applying the member object the dialog returned.
                        isCancelVip = f.isCancelVip;
                        if (isCancelVip)
                        {
                            CancelVipInfo();
                        }
                        else
                        {
                            frm_GetVipNo(f.objVipInfo);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.Error(ex);
            }
        }
        #endregion


        /// <summary>
        /// 防止遍历的过程中出现人员改动,对象集合改动
        /// </summary>
        private void NewSetPricePrc()
        {
            // Rebuilds every sale line by re-adding it, so prices are worked out again. The loop
            // walks a JSON deep copy (tmpUserItemList) because listUserItem and the detail panel
            // are both emptied and refilled during the loop.
            try
            {
                //先序列化listUserItem
                string k = JsonHelp.ToString(listUserItem);
                //反序列化成对象
                tmpUserItemList = JsonHelp.ToObject<List<UserItem>>(k);
                pnlSaleDetail.Controls.Clear();
                listUserItem.Clear();
                var isAdd = false;
                foreach (var item in tmpUserItemList)
                {
                    // Lines with a zero sale amount are put back into the list unchanged. Every
                    // other line goes through AddSpecSaleItem again, with its stored quantity,
                    // unit type, edited price, memo and sales man, so only the price comes out
                    // different.
                    if (item.sale_amt == 0)
                    {
                        listUserItem.Add(item);
                        isAdd = true;
                    }
                    else
                    {
                        bi_item obj = JsonHelp.CopyObject<bi_item>(item.itemInfo);
                        obj.item_qty = item.item_qty;
                        obj.haveSpec = false;

                        //重新调用改价方法
                        AddSpecSaleItem(obj, item.unit_type, sellWay, false, obj.item_qty, item, false, true, false, item.EditPrice, item.item_demo, item.SaleMan);
                    }
                    // Processes pending UI messages after each line so the screen and wait form
                    // stay responsive while the lines are rebuilt.
                    Application.DoEvents();
                }
                // The grid is refreshed only when a zero-amount line was added straight to the
                // list; lines added through AddSpecSaleItem do not pass through this refresh.
                if (isAdd)
                {
                    RefreshDataGridView();
                }
                StatisTotal();
                CloseWait(frmwait);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Reprices in place, without rebuilding the lines. Each panel line with a non-zero amount
        /// gets ChangePrice with the current member type, then the wait form is closed before
        /// totals are recalculated.
        /// </summary>
        private void SetPricePrc()
        {
            foreach (var item in pnlSaleDetail.Controls.OfType<UserItem>())
            {
                if (item.sale_amt == 0)
                {
                    continue;
                }
                ChangePrice(item, vipType);
                Application.DoEvents();
            }
            CloseWait(frmwait);
            StatisTotal();
        }
        public void CloseWait(FrmWait aFrmWait)
        {
            // A null wait form is ignored. Any failure while closing is only logged, so callers go
            // on even if the form stays open.
            if (aFrmWait == null) return;
            try
            {
                Thread.Sleep(100);
                // The wait form may belong to another thread; closing is then marshalled through
                // the wait form's own Invoke.
                if (aFrmWait.InvokeRequired)
                {
                    aFrmWait.Invoke(new System.Threading.ThreadStart(() =>
                     {
                         aFrmWait.Close();
                     }));
                }
                else
                {
                    aFrmWait.Close();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void tmrChkLock_Tick(object sender, EventArgs e)
        {
            // The lock time is read again on every tick, in minutes. A value of zero or less turns
            // locking off.
            lockTime = BizCommon.GetLockTime();
            if (lockTime > 0)
            {
                long k = WindowsAPI.GetIdleTime();
                // Converts idle milliseconds to whole minutes by integer division. For example,
                // 185000 ms gives 3, so with a lock time of 5 the tick returns without locking.
                int b = (int)k / 60000;
                if (b < lockTime) return;
                LockWin();
            }
        }
        private void LockWin()
        {
            BizLog.AddLog(new pos_log() { oper_type = ((int)LogType.LockWin).ToStringEx(),
                oper_txt = "锁屏" });

            DJVideo.SendVideoMsg(LogType.LockWin, "锁屏");

            // The timer is stopped while the lock dialog is modal, so further ticks cannot open a
            // second lock screen. It starts again only through the frmLockBack callback.
            tmrChkLock.Enabled = false;
            FrmLock f = new FrmLock();
            f.FrmLockClose = new Action(frmLockBack);
            f.ShowDialog();
            f.Dispose();
        }
        private void frmLockBack()
        {
            tmrChkLock.Enabled = true;
        }
        #region 挂单
        /// <summary>
        /// A hold needs an open shift and a normal sale mode: refund, order, take-delivery and
        /// exchange modes are turned away before authorization is checked.
        /// </summary>
        private void btnSaveSale_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，不能挂单！", "", false);
                    return;
                }
                if (sellWay == SellWay.RefundWay)
                {
                    MessageBoxEx.Show("退货时不能挂单！", "", false);
                    return;
                }
                if (sellWay == SellWay.OrderWay)
                {
                    MessageBoxEx.Show("订货时不能挂单！", "", false);
                    return;
                }
                if (sellWay == SellWay.TakeWay)//提货2014/7/9
                {
                    MessageBoxEx.Show("提货时不能挂单！", "", false);
                    return;
                }
                if (sellWay == SellWay.ExchangeWay) //换购
                {
                    MessageBoxEx.Show("换购时不能挂单！", "", false);
                    return;
                }
                var bnt = AuthOper.Authorized("AC");
                if (!bnt) return;

                if (!btnSaveSale.Enabled) return;
                // The same button does two jobs. When isSale() is true it holds the current sale;
                // otherwise it opens the fetch dialog to bring back a held one.
                if (isSale())
                {
                    string aIsFetchInputNo = BizSystem.GetValue(SysIds.posInFetchInputNo, false);
                    // When the system parameter is "1", the cashier types the fetch number. If the
                    // dialog is cancelled or the number is empty, nothing is held.
                    if (aIsFetchInputNo == "1")  //进入挂单时填写取单方式2014/1/21
                    {
                        FrmFatchSheetNo f = new FrmFatchSheetNo();
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            if (!string.IsNullOrEmpty(f.sheet_no))
                            {
                                SaveFatchSheet(f.sheet_no);
                            }
                        }
                    }
                    else
                        SaveFatchSheet("");
                }
                else
                {
                    //进入取单界面
                    using (FrmFetchSale f = new FrmFetchSale())
                    {
                        //这里必须关闭，不然在取单界面没有操作的时间，再回到主界面输入，就没有结果。
                        isListen = false;
                        // The handler passes everything the event supplies except the desk number,
                        // which frm_SetFetchSale does not take.
                        f.SetFetchSale += (items, fetchSaleNo, vip, saleMan, orgSheet, deskNo) => frm_SetFetchSale(items, fetchSaleNo, vip, saleMan, orgSheet);
                        f.StartPosition = FormStartPosition.CenterScreen;
                        f.TopMost = true;
                        if (f.ShowDialog() == DialogResult.OK)
                        {

                        }
                    }
                }

                // Runs after both the hold path and the fetch path.
                SaveSaleCount();

            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// An empty fetch number is replaced by one from BizCommon.GetFetchSheetNo, so the held
        /// sheet always has a number that can be fetched later.
        /// </summary>
        private void SaveFatchSheet(string aFetchSheetNo = "")
        {
            try
            {
                if (string.IsNullOrEmpty(aFetchSheetNo))
                {
                    aFetchSheetNo = BizCommon.GetFetchSheetNo();
                }
                // The current sale total becomes both pay_amt and org_amt of the held master. The
                // payment list stays empty because no payment has been taken.
                decimal hq_amt = uTotalAmt.sale_amt.ToDecimal();

                string vipNo = lblVipNo.Text;
                List<pos_detail> listDetail = GetSaleDetail(aFetchSheetNo);
                for (int i = 0; i < listDetail.Count; i++)
                {
                    listDetail[i].sheet_no = aFetchSheetNo;
                }
                // When there are no detail rows the method returns before any master is built or
                // saved, so nothing is held and the screen is not cleared.
                if (listDetail.Count == 0)
                {
                    return;
                }
                List<pos_detail_pc> listDetailPC = GetDetailPC("");
                if (listDetailPC.Count > 0)
                {
                    for (int i = 0; i < listDetailPC.Count; i++)
                    {
                        listDetailPC[i].sheet_no = aFetchSheetNo;
                    }
                }
                pos_master master = new pos_master();
                master.appr_flag = "0";
                master.branch_no = SysPara.StockNo;
                master.deal_no = SysPara.DealNo;
                master.jh_no = SysPara.Jh;
                master.ml_amt = 0;
                master.oper_id = SysPara.operId;
                master.oper_txt = DateTimeEx.GetNowDate;
                master.oper_date = DateTimeEx.GetNowLongDate;
                master.pay_amt = hq_amt;
                master.sheet_no = aFetchSheetNo;
                master.softid = SysPara.softid.ToStringEx();
                string isIngeraldata = isIntegral == true ? "1" : "0";
                // Packs the member state into one colon-separated field in this order: member
                // number, member type, integral flag, balance label and integral label. For
                // example: "V001:02:1:100.00:50.00".
                master.vip_no = vipNo + ":" + vipType + ":" + isIngeraldata + ":" + lblvipMoeny.Text + ":" + lblvipIntegral.Text;
                master.org_amt = hq_amt;
                // The current sale's sheet number is stored as org_sheet. frm_SetFetchSale later
                // reads it back to restore the number on screen.
                master.org_sheet = sheetNo;
                master.sheet_type = ((int)SellWay.FetchsaleWay).ToStringEx();
                List<pos_pay> listPay = new List<pos_pay>();
                BizSale bllSale = new BizSale();

                Result r = bllSale.Add(master, listDetail, listPay, listDetailPC, true);
                if (r.bResult)
                {
                    // If the next sheet number equals the one just used for the held sale, the
                    // date sequence is advanced first, so the next sale does not reuse that
                    // number.
                    string sheet = BizCommon.GetSheetNo(out this.sLongSheetNo);
                    if (sheet == this.sheetNo)
                    {
                        this.sheet.AddDateSheetNo();
                        GetSaleSheetNo();
                    }
                    else
                    {
                        GetSaleSheetNo();
                    }
                    ClearSaleDetail();
                    listUserItem.Clear();
                    strReMark = string.Empty;
                    ShowDisplay.ShowDisplayItem(null, "0.00");
                    ShowDisplay.ShowDisVipInfo(null);
                    BizLog.AddLog(new pos_log() { oper_type = ((int)LogType.BlockOrder).ToStringEx(), sheet_no = aFetchSheetNo, oper_txt = "挂单" });
                    // The video message for a hold is sent only when video is switched on. The
                    // lock and fetch paths send theirs without this check.
                    if (base.setupSet.setupVideoSet.IsVideo)
                    {
                        string msg = "挂单,单号:" + aFetchSheetNo;
                        DJVideo.SendVideoMsg(LogType.BlockOrder,msg);
                    }
                }
                else
                {
                    MessageBoxEx.Show(this, r.errMsg, "", false);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, ex.Message, "", false);
            }
        }

        #endregion
        #region 取单
        /// <summary>
        /// Restores a held sale. The sales man and member come back first, then the items: each one
        /// is either added at once or, if it needs a stock check, collected so all of them can be
        /// checked against the server in one call.
        /// </summary>
        private void frm_SetFetchSale(List<bi_item> listItem, string FetchSaleno, vip_infoResult vipObj, string sale_man, string org_sheet)
        {
            try
            {
                saleMan = sale_man;
                string culIsCheckHeadStock = BizSystem.GetValue(SysIds.IsCheckStock);
                BizSale biz = new BizSale();
                if (!string.IsNullOrWhiteSpace(sale_man)) lblSaleMan.Text = BizSysOper.GetSaleManName(sale_man);
                // Only a 17-character original sheet number is restored. It is cut into parts of
                // 4+2, 6 and 5 characters for display, so "12340112345612345" shows as
                // "123401-123456-12345".
                if (!string.IsNullOrWhiteSpace(org_sheet) && org_sheet.Length == 17)
                {
                    sheetNo = org_sheet;
                    string aDateDes = org_sheet.Substring(0, 4);
                    string aPosDes = org_sheet.Substring(4, 2);
                    string aDateTime = org_sheet.Substring(6, 6);
                    string aSheetNo = org_sheet.Substring(12, 5);
                    sLongSheetNo = aDateDes + aPosDes + "-" + aDateTime + "-" + aSheetNo;
                    UtilityHandler.SetText(lblSheetNo, sLongSheetNo);
                }
                vipInfo = (vip_infoResult)vipObj;
                this.vipType = vipObj.viptype_no;
                this.isIntegral = vipObj.is_integral == "1" ? true : false;
                // Label and display updates are marshalled to the UI thread through Invoke.
                Invoke(new System.Threading.ThreadStart(() =>
                       {
                           lblVipName.Text = vipObj.vip_name;
                           lblVipNo.Text = vipObj.vip_no;
                           lblvipIntegral.Text = vipObj.vip_integral.ToDecimal().ToString("0.00");
                           //积分
                           lblvipMoeny.Text = vipObj.spare_amt.ToDecimal().ToString("0.00");
                           ShowDisplay.ShowDisVipInfo(vipObj);
                       }));

                //商品主表
                List<pos_bi_item> listNoPrice = new List<pos_bi_item>();
                foreach (pos_bi_item item in listItem)
                {
                    // An item waits for the server stock check only when all of these hold: its id
                    // is not "0", the stock-check parameter is "1", its stock_flag is "1", the
                    // terminal is online, itemcs_flag is not "1" and cs_flag is not "05". Every
                    // other item is added straight away.
                    if (item.item_id.ToStringEx() != "0" && culIsCheckHeadStock == "1" && item.stock_flag == "1" && SysPara.Net && item.itemcs_flag != "1" && item.cs_flag != "05")//专柜单品
                        listNoPrice.Add(item);
                    else
                    {
                        if (InvokeRequired)
                        {
                            Invoke(new ThreadStart(() =>
                            {
                                IsReMark(item);//是否有备注
                                AddFetchSaleItem(item, isIntegral);
                            }));
                        }
                        else
                        {
                            IsReMark(item);//是否有备注
                            AddFetchSaleItem(item, isIntegral);
                        }
                    }
                }

                //主商品设置完毕
                if (listNoPrice.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var itemNoPrice in listNoPrice)
                    {
                        //条码找商品编号
                        var paraItemId = itemNoPrice.item_id;
                        // Chooses the id to look up stock for. Items with item_flag "05" use their
                        // master id. Others use the auto-split id unless cs_flag is "04" or the
                        // lookup returns 0, in which case they keep their own id.
                        if (itemNoPrice.item_flag == "05")//对码商品
                        {
                            paraItemId = bizItemInfo.GetItemMasterId(itemNoPrice.item_id);//获取主码
                        }
                        else if (itemNoPrice.cs_flag != "04")
                        {
                            int n = bizItemInfo.GetAutoSplitInfo(itemNoPrice.item_id);
                            paraItemId = n == 0 ? itemNoPrice.item_id : n;
                        }
                        sb.Append(paraItemId);
                        sb.Append(",");
                    }
                    // Drops the trailing comma, so the ids 101 and 202 are sent as "101,202".
                    if (sb.Length > 1)
                    {
                        sb.Remove(sb.Length - 1, 1);
                    }
                    BizStock aBizStock = new BizStock();
                    //api-查找库存
                    Result r = aBizStock.GetSerStockNums(sb.ToStringEx());
                    if (r.bResult)
                    {
                        List<pos_bi_item> listItemNoStock = new List<pos_bi_item>();
                        //api-json转化
                        var dicStock = r.oResult.ToStringEx().ToObject<Dictionary<int?, decimal>>();
                        foreach (var itemStock in listNoPrice)
                        {
                            #region 读取库存的方法
                            //条码找商品编号
                            var paraItemId = itemStock.item_id;
                            // This resolves the id again with the same rules as the loop above, so
                            // each item can find its own entry in the stock dictionary.
                            if (itemStock.item_flag == "05")//对码商品
                            {
                                paraItemId = bizItemInfo.GetItemMasterId(itemStock.item_id);//获取主码
                            }
                            else if (itemStock.cs_flag != "04")
                            {
                                int n = bizItemInfo.GetAutoSplitInfo(itemStock.item_id);
                                paraItemId = n == 0 ? itemStock.item_id : n;
                            }

                            var Onumber = GetdicStock(dicStock, paraItemId);

                            //类型为箱时的实际库存和制定商品数量对比的数据库
                            decimal item_qty = itemStock.item_qty;
                            // Box units are turned into single pieces before the comparison. For
                            // example, 2 boxes with a unit_factor of 12 need 24 in stock.
                            if (itemStock.unit_type == "B") //A为单品，B为商品箱
                            {
                                item_qty = itemStock.item_qty * itemStock.unit_factor;
                            }

                            if (Onumber >= item_qty)
                            {
                                // Invoke waits for the UI thread, so the stock entry is already
                                // reduced before the next line is checked. For example, with stock
                                // 30, a line of 24 leaves 6, and a second line of 10 for the same
                                // id then counts as short.
                                Invoke(new ThreadStart(() =>
                                {
                                    IsReMark(itemStock);//是否有备注
                                    AddFetchSaleItem(itemStock, isIntegral);
                                    dicStock[paraItemId] = dicStock[paraItemId] - item_qty;   //qty可能为负数
                                }));
                            }
                            else
                            {
                                // Short lines keep the stock that was found, so the no-stock form
                                // can show it. They are not added to the sale.
                                itemStock.stock_qty = Onumber;
                                listItemNoStock.Add(itemStock);
                            }
                            #endregion
                        }
                        // The held sheet is deleted only when every checked line could be added.
                        // If any line is short, the no-stock form receives the fetch number and
                        // the short lines.
                        if (listItemNoStock.Count > 0)
                        {
                            ShowFrmFetchNoStock(FetchSaleno, listItemNoStock);
                        }
                        else
                        {
                            biz.Del(FetchSaleno);
                            AfterAddFetchSaleItem();
                        }
                    }
                    else
                    {
                        //错误
                        AfterAddFetchSaleItem();//先加的无主属商品，实际会有无主属商品，进行显示处理，2014/3/21      //错误时就释放掉弹窗
                        // When the stock request fails, the lines already added are finalized, the
                        // held sheet is kept and the server's error is shown.
                        MessageBoxEx.Show(this, r.errMsg, "", false);
                    }
                }
                else
                {
                    biz.Del(FetchSaleno);
                    AfterAddFetchSaleItem();
                }
                // The fetch is logged and sent to video on every path that gets this far,
                // including the short-stock and request-failure paths.
                BizLog.AddLog(new pos_log() { oper_type = ((int)LogType.PickOrder).ToStringEx(), sheet_no = FetchSaleno, oper_txt = "取单" });
                DJVideo.SendVideoMsg(LogType.PickOrder, "取单,单号:" + FetchSaleno);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBoxEx.Show("取单错误！", "", false);
            }
        }

        /// <summary>
        /// Returns 0 when the dictionary is null or empty, or when the id is not a key (the lookup
        /// exception is only logged). A missing id therefore counts as no stock.
        /// </summary>
        decimal GetdicStock(Dictionary<int?, decimal> dicStock, int item_id)
        {
            decimal number = 0;
            try
            {
                if (dicStock != null && dicStock.Count > 0)
                {
                    number = dicStock[item_id];
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return number;
        }

        /// <summary>
        /// 临时调用取单界面的方法
        /// </summary>
        /// <param name="pItem"></param>
        private void AddItemBuy(pos_bi_item pItem)
        {
            // Adds one item the same way the fetch paths do: first the memo is taken, then the
            // item is added with the current integral setting.
            IsReMark(pItem);//是否有备注
            AddFetchSaleItem(pItem, isIntegral);
        }
        //备注号
        void IsReMark(pos_bi_item pItem)
        {
            // Only a non-empty memo changes anything. It shows the memo icon, and a later memo
            // replaces an earlier one; an empty memo never hides the icon.
            if (!string.IsNullOrEmpty(pItem.sale_memo))
            {
                this.picReMark.Visible = true;
                this.strReMark = pItem.sale_memo;
            }
        }
        #endregion

        private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // A '+' or '-' typed into an empty barcode box is swallowed, so these keys cannot
                // start an entry.
                if (txtBarcode.Text.Length == 0)
                {
                    if (e.KeyChar == '+' || e.KeyChar == '-')
                    {
                        e.Handled = true;
                    }

                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void picSechItem_Click(object sender, EventArgs e)
        {
            // The keypad is placed this many pixels to the right: the widths of the barcode box
            // and both search icons, plus a 10-pixel gap.
            var keyboardx = txtBarcode.Width + picSechDel.Width + picSechItem.Width + 10;
            // In keyboard style 0 the button toggles: a second click closes the open keypad and
            // clears its shown flag.
            if (base.setupSet.setupOpSet.PosMainKeyboardStyle == 0)
            {
                if (keyboard != null)
                {
                    keyboard.Close();
                    FrmKeyboardCommon.IsShow = false;
                    keyboard = null;
                }
                else
                    keyboard = (FrmKeyboardCommon)ShowKeyBorard.ShowKeyboradNum(this, txtBarcode, keyboardx, true);
            }
            else
            {
                ShowKeyBorard.ShowNum(this, txtBarcode, keyboardx, true);
            }
        }
        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                // Cleared on every key, so only the Return branch leaves the scanned text in
                // scanBarcode.
                scanBarcode = string.Empty;
                #region 输入商品编号
                if (e.KeyCode == Keys.Add)
                {
                    return;

                }
                else if (e.KeyCode == Keys.Return)  //输入完成和回车2014/4/2
                {
                    Log.Debug("扫描条码:" + txtBarcode.Text);
                    bool isPayHQ = SysPara.isPayHq;
                    string isScanPay = "";
                    if (base.setupSet.setupOpSet.IsUseBwPayLocal)
                        isScanPay = BizSystem.GetBranchValueNew(SysIds.IsScanPay_Local);
                    else
                        isScanPay = BizSystem.GetValue(SysIds.IsScanPay, isPayHQ);
                    this.isListen = false;
                    this.isChiness = false;
                    // In exercise mode with the one-sheet-item setting "1", Return only opens the
                    // price selection for the typed text and then clears the box.
                    if (SysPara.IsExercisePay && BizSystem.GetExePOSValue(SysIds.ExePOSOneSheetItem) == "1")
                    {
                        FrmSelectItemPrice f = new FrmSelectItemPrice(sheetNo, txtBarcode.Text);
                        f.ShowDialog();
                        txtBarcode.Text = string.Empty;
                        return;
                    }


                    string sechkey = txtBarcode.Text.Trim();
                    //处理扫码枪回车后自动触发付款
                    this.scanBarcode = sechkey;
                    sechItemParam.sechkey = sechkey;
                    sechItemParam.scanBarcode = sechkey;
                    // An empty Return starts payment, unless the last key was Backspace under
                    // real-time query. That case happens when the box has just been emptied.
                    if (sechkey == "" && !isBack)
                    {
                        this.isListen = false;
                        bntPay_Click(sender, e);
                    }
                    else
                    {
                        // Treated as a payment code when scan pay is "1" or pay way "500" is
                        // enabled, and the code is 18 characters long and starts with 1, 2 or 5.
                        // The 19-character code starting with "62" below is accepted only when
                        // scan pay is "1".
                        if ((isScanPay == "1" || BizCommon.GetPosPayWayIsUse("500")) && sechkey.Length == 18 && (sechkey.StartsWith("1") || sechkey.StartsWith("2") || sechkey.StartsWith("5")))
                        {
                            string aType = sechItemParam.barcodeType;
                            // With barcode type "94" or "98" and the weight or count flag set, an
                            // item search is tried first. Only when it finds nothing does the code
                            // go on as a payment.
                            if ((aType.Equals("94") || aType.Equals("98")) && (sechItemParam.bWeightStart || sechItemParam.bNumStart))
                            {
                                //附加码按原有查商品方式调用2014/4/20
                                this.SechItem(sechItemParam, 0, false);
                                if (this.isSearch)
                                {
                                    txtBarcode.Text = string.Empty;
                                    return;
                                }
                            }

                            //练习模式中，微支付不允许操作
                            if (SysPara.IsExercisePay)
                            {
                                MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                                return;
                            }
                            txtBarcode.Text = string.Empty;
                            // When the scanned code is exactly the stored pay code, the pay-code
                            // counter goes down once and the flag is cleared, so the same code is
                            // not counted twice.
                            if (isPayCode && sechkey == SysPara.PayCode)
                            {
                                isPayCode = false;
                                SysPara.PayCodeCount--;
                            }
                            Log.Debug("Count::" + SysPara.PayCodeCount);
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = ((int)LogType.WzfPayScan).ToStringEx(),
                                sheet_no = this.sheetNo,
                                oper_txt = "威支付快捷扫码支付，支付码:" + sechkey
                            });
                            // Payment is started with the box already cleared and scanBarcode
                            // holding the code.
                            this.bntPay_Click(sender, e);
                        }
                        else if (isScanPay == "1" && sechkey.Length == 19 && sechkey.StartsWith("62"))
                        {
                            //练习模式中，微支付不允许操作
                            if (SysPara.IsExercisePay)
                            {
                                MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                                return;
                            }
                            txtBarcode.Text = string.Empty;
                            if (isPayCode && sechkey == SysPara.PayCode)
                            {
                                isPayCode = false;
                                SysPara.PayCodeCount--;
                            }
                            Log.Debug("Count::" + SysPara.PayCodeCount);
                            BizLog.AddLog(new pos_log() { oper_type = ((int)LogType.WzfPayScan).ToStringEx(), sheet_no = this.sheetNo, oper_txt = "威支付快捷扫码支付，支付码:" + sechkey });
                            this.bntPay_Click(sender, e);
                        }
                        else
                        {
                            // With real-time query on, the box keeps its text, so the user can go
                            // on typing after each automatic search.
                            if (!base.setupSet.setupOpSet.IsRealTimeQuery)
                            {
                                txtBarcode.Text = string.Empty;
                            }
                            // Here the pay code only has to be contained in the typed text, while
                            // the payment-code branches need an exact match.
                            if (isPayCode && sechkey.Contains(SysPara.PayCode))
                            {
                                isPayCode = false;
                                SysPara.PayCodeCount--;
                                Log.Debug("Count:" + SysPara.PayCodeCount);
                            }

                            this.SechItem(sechItemParam, 0, false);
                        }
                    }
                    // Reset after every Return, so one Backspace affects only the next Return.
                    this.isBack = false;

                }
                #endregion
                else if (e.KeyCode == Keys.ProcessKey)
                {
                    // Marks input coming through the input method, and is cleared on the next
                    // Return.
                    isChiness = true;
                }
                else if (((e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)) || e.KeyCode == Keys.Back)
                {
                    if (base.setupSet.setupOpSet.IsRealTimeQuery)
                    {
                        if (e.KeyCode == Keys.Back)
                        {
                            isBack = true;
                        }
                        // Backspace on one or no remaining characters does not trigger a search,
                        // so clearing the box does not look up anything.
                        if (e.KeyCode == Keys.Back && txtBarcode.Text.Length <= 1)
                        {
                            return;
                        }
                        // Queues an Enter so the Return branch searches for each keystroke. The
                        // length is the text before this key is applied, and searches stop once
                        // the text reaches 15 characters.
                        if (txtBarcode.Text.Length > 0 && txtBarcode.Text.Length < 15)
                        {
                            System.Windows.Forms.SendKeys.Send("{Enter}");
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
}
