/*
 * Handles the food POS main form's category and item browsing, the switch between sale and
 * return-by-goods mode, gifting on selected sale lines, idle locking and adding items to the sale
 * list. InitializeData subscribes the category and item-list events and binds the top categories.
 * A category change clears and rebinds the subcategory and item panels, and an item click goes
 * through itemInfo_ItemInfoChange, which validates the item and calls AddSaleItem. The methods
 * share the static sellWay, the itemParam query, the paging counters (indexPage, indexPage1,
 * clsIndex, clsSubIndex) and the tmrChkLock timer.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pay;
using System.Drawing.Printing;
using MILELOR.Tools;
using MILELOR.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ShopMall;
namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmMainFood : Form
    {
        /// <summary>
        /// 销售方式
        /// </summary>
        public static SellWay sellWay = SellWay.Sale;

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitializeData()
        {
            // Failures here are shown in a message box, while the other handlers in this form log
            // them through Log.WriteLog.
            try
            {
                // Handlers are attached before the first bind, so any page-size or change event
                // raised during that bind reaches this form.
                itemCls.ItemSubClsPageSize += new Action<int>(itemCls_ItemSubClsPageSize);
                itemCls.ItemClsPageSize += new Action<int>(itemCls_ItemClsPageSize);
                itemCls.ItemClsChange += new Action<object, EventArgs>(itemCls_ItemClsChange);
                itemCls.ItemSubClsChange += new Action<object, EventArgs>(itemCls_ItemSubClsChange);
                // Binds page 1 of the categories whose parent number is "0" into the big-category
                // panel.
                itemCls.BindItemCls(pnlItemBigCls, new bi_clsparam { parentNo = "0", pageIndex = 1 });

                itemInfo.ItemInfoChange += new Action<object, EventArgs>(itemInfo_ItemInfoChange);
                itemInfo.NextPage += itemInfo_NextPage;
                itemInfo.PrePage += itemInfo_PrePage;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        ///  菜品转化为退货
        /// </summary>
        private void RetrunGs()
        {
            // Acts as a toggle. In Sale mode it switches to ReturnG; in any other mode, including
            // ReturnG and Return, it goes back through ResetSale. In both cases the sale window is
            // shown afterward.
            try
            {
                if (sellWay == SellWay.Sale)
                {
                    // The switch is refused while isSale() reports lines on the current sheet, and
                    // sellWay stays Sale.
                    if (isSale())
                    {
                        MessageBoxEx.Show(this, "当前有商品在销售，不能变为商品退货", "", false);
                        return;
                    }
                    // sellWay is static, so the mode is shared by every FrmMainFood instance and
                    // read by later additions, quantity checks and the ReturnG guard in
                    // itemInfo_ItemInfoChange.
                    sellWay = SellWay.ReturnG;
                    lblOrder.Text = "退货单";
                    lblOrder.ForeColor = Color.FromArgb(255, 0, 0);
                }
                else
                {
                    ResetSale();
                }
                ShowFrom(ShowWindow.Sale, null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 赠送菜品
        /// </summary>
        private void GiveItem()
        {
            // Walks the sale-detail panel and toggles each checked UserItemFood. A line with a
            // nonzero price and amount becomes a gift at zero; any other line prompts to cancel
            // the gift and is repriced. Totals are recalculated once, after the loop.
            try
            {
                foreach (Control conl in pnlSaleDetail.Controls)
                {
                    if (conl is UserItemFood)
                    {
                        if ((conl as UserItemFood).Checked)//是选中的
                        {
                            // Both price and amount must be nonzero to count as a normal line. For
                            // example, price 12 with amount 0 goes to the cancel prompt.
                            if ((conl as UserItemFood).sale_prc != 0 && (conl as UserItemFood).sale_amt != 0)
                            {
                                //赠送商品
                                (conl as UserItemFood).sale_prc = 0;
                                (conl as UserItemFood).sale_amt = 0;
                                // Gifting a line replaces pays with a new empty list, so payment
                                // entries gathered before the amount changed are dropped.
                                pays = new List<pos_pay>();
                                BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx(OperTypeList.赠送商品), sheet_no = sheetNo, item_id = (conl as UserItemFood).itemInfo.item_id, oper_txt = "赠送商品，条码为：" + (conl as UserItemFood).itemInfo.item_barcode });
                            }
                            else
                            {
                                // The prompt is asked once per checked zero-priced line. Answering
                                // No leaves that line at zero.
                                DialogResult dlg = MessageBoxEx.Show(this, "是否取消赠送?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                if (dlg == DialogResult.Yes)
                                {
                                    bi_item itemInf = (conl as UserItemFood).itemInfo;

                                    // Lines whose item_flag is not "03" are repriced through
                                    // BizPrice using the current vipType, isIntegral, vipInfo and
                                    // line quantity. Lines with flag "03" restore the item's
                                    // stored sale_prc times the quantity.
                                    if (itemInf.item_flag != "03")//菜品取消赠送需要重新计算价格
                                    {
                                        SalePriceRet price = null;
                                        decimal qty = 0;

                                        decimal paicixj = 0m;

                                        // Only the value "2" turns on the rounding step below.
                                        string rud = BizSystem.GetValue("IsMoneyRudPriceAmt", false);

                                        price = BizPrice.GetSalePrice(itemInf, (conl as UserItemFood).unit_type
                                         , vipType, isIntegral, (conl as UserItemFood).item_qty, vipInfo);

                                        qty = (conl as UserItemFood).item_qty;
                                        // For example, price 3.35 with quantity 3 gives 10.05.
                                        paicixj = price.Price.Value * qty;
                                        if (rud == "2")
                                        {
                                            // If GetPosdecimal returned 10.00 for 10.05, round_amt
                                            // would become 0.05 and the line amount 10.00.
                                            // round_amt is written only when the two values
                                            // differ.
                                            decimal resultAmt = BizPrice.GetPosdecimal(paicixj);
                                            if (resultAmt != paicixj)
                                            {
                                                (conl as UserItemFood).round_amt = (paicixj - resultAmt);
                                            }

                                            paicixj = resultAmt;
                                        }

                                        // The integral result is stored back on the shared item
                                        // info as the string "1" or "0". The price is then
                                        // formatted to two decimals before it is converted back.
                                        itemInf.is_integral = price.Is_integral ? "1" : "0";
                                        (conl as UserItemFood).sale_prc = Utils.ToDecimal(price.Price.Value.ToString("0.00"));
                                        (conl as UserItemFood).sale_amt = Utils.ToDecimal(BizCommon.FormatPrice(paicixj));
                                    }
                                    else
                                    {
                                        (conl as UserItemFood).sale_prc = itemInf.sale_prc;
                                        (conl as UserItemFood).sale_amt = (conl as UserItemFood).item_qty * itemInf.sale_prc;
                                    }

                                    // Cancelling is logged under the same gift operation type,
                                    // with different text.
                                    BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx(OperTypeList.赠送商品), sheet_no = sheetNo, item_id = itemInf.item_id, oper_txt = "取消赠送，条码为：" + itemInf.item_barcode });
                                }
                            }
                        }
                    }
                }
                // Runs even when no checked line changed.
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrChkLock_Tick(object sender, EventArgs e)
        {
            // The lock minutes are read again on every tick, so a changed setting applies without
            // a restart. A value of 0 or less turns locking off.
            lockTime = BizCommon.GetLockTime();
            if (lockTime > 0)
            {
                Int64 ltSeconds = getIdleTick();
                // Integer division truncates. For example, 179999 ms of idle time gives 2 minutes,
                // so a lock time of 3 is not reached yet.
                int ltMinutes = (int)ltSeconds / (1000 * 60);//毫秒数转化为分钟
                // Uses >=, so the lock triggers on the exact configured minute.
                if (ltMinutes >= lockTime)//空闲时间大于设置时间
                {
                    LockWin();
                }
            }
        }

        /// <summary>
        /// 较验窗口是否加锁
        /// </summary>
        private void LockWin()
        {
            // The timer is stopped before the modal dialog, so its ticks, which still run during
            // ShowDialog, cannot open a second lock window.
            tmrChkLock.Enabled = false;
            FrmLock frmLock = new FrmLock();
            // The timer is restarted only through this callback. If FrmLock closes without calling
            // FrmLockClose, tmrChkLock stays disabled.
            frmLock.FrmLockClose = new Action(frmLockBack);
            frmLock.ShowDialog();
            // A form shown with ShowDialog is not disposed on close, so it is disposed here.
            frmLock.Dispose();
        }

        /// <summary>
        /// 解锁后相关处理
        /// </summary>
        private void frmLockBack()
        {
            tmrChkLock.Enabled = true;
        }

        /// <summary>
        /// 取消销售回调函数
        /// </summary>
        private void frmDetail_GetSaleLst(ShowWindow action, bool isContainDetail, List<UserItemFood> itemInfos)
        {
            decimal addQty = 1;

            // Works in two passes. The first loop validates every item and aborts the whole batch
            // at the first failure, so nothing is added unless all items pass. The second loop
            // adds them.
            try
            {
                // Stock is checked only when this setting is "1", SysPara.Net is true and the
                // item's stock_flag is "1".
                string checkStock = BizSystem.GetValue("IsCheckStock", false);//是否检查库存,是的话分两次检查
                ///显示主界面
                trlMore_Button_Click(ShowWindow.Sale);

                foreach (var itemInfo in itemInfos)
                {
                    if (checkStock == "1" && SysPara.Net && itemInfo.itemInfo.stock_flag == "1")//检查库存，只检查有库存控制的。
                    {
                        // Unit A checks item_qty as is, and unit B converts to small units. For
                        // example, 2 of unit B with unit_factor 6 checks 12.
                        if (itemInfo.itemInfo.unit_type == "A")
                            addQty = itemInfo.item_qty;
                        else if (itemInfo.itemInfo.unit_type == "B")//转化为小单位
                            addQty = itemInfo.item_qty * itemInfo.itemInfo.unit_factor;

                        // One item short of stock cancels the whole list.
                        if (!FrmCommon.CheckStockQty(itemInfo.itemInfo, addQty, this))
                        {
                            return;
                        }
                    }

                    // Prices are checked only for plain items (itemcs_flag "0") or primary set
                    // items, and never in Return mode. A zero price is rejected unless item_flag
                    // is "03".
                    SalePriceRet price = new SalePriceRet();
                    //价格较验
                    if ((itemInfo.itemInfo.isPrimary && itemInfo.itemInfo.itemcs_flag == "1") || itemInfo.itemInfo.itemcs_flag == "0")
                    {
                        if (SellWay.Return != sellWay)
                        {
                            price = BizPrice.GetSalePrice(itemInfo.itemInfo, itemInfo.unit_type
                           , vipType, isIntegral, itemInfo.item_qty, vipInfo);
                            if (price.Price.Value == 0 && itemInfo.itemInfo.item_flag != "03")
                            {
                                MessageBoxEx.Show(this, "价格未录入,不能销售！", "", false);
                                return;
                            }
                        }
                    }

                    // Status "00" blocks the item, as does any sale_flag other than "1".
                    if (itemInfo.itemInfo.item_status == "00")
                    {
                        MessageBoxEx.Show(this, "商品[" + itemInfo.itemInfo.item_name + "]已停用,不能销售！", "", false);
                        return;
                    }

                    if (itemInfo.itemInfo.sale_flag != "1")
                    {
                        MessageBoxEx.Show(this, "商品[" + itemInfo.itemInfo.item_name + "]不可销售！", "", false);
                        return;
                    }
                }

                // Each item is added with the current sellWay and its own PrimaryId, so set
                // sub-items stay linked to their primary line.
                foreach (var item in itemInfos)
                {
                    // Each item is added with its own quantity in the current sell way.
                    if (AddSaleItem(item.itemInfo, item.unit_type, sellWay, false, item.PrimaryId, item.item_qty))
                    {
                        // For set items, when isContainDetail is false, the detail panel is
                        // repainted.
                        if (item.itemInfo.itemcs_flag == "1" && !isContainDetail)
                            pnlSaleDetail.Update();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 商品类别页码显示/后菜类别页数
        /// </summary>
        /// <param name="pageSize"></param>
        private void itemCls_ItemClsPageSize(int pageSize)
        {
            // pageSize acts as a page count here, and clsIndex is only read. For example, with 3
            // pages, index 1 gives Pre off and Next on, index 2 gives both on, and index 3 gives
            // Next off and Pre on.
            if (pageSize == 1)
            {
                btnClsPre.Enabled = false;
                btnClsNext.Enabled = false;
            }
            else if (clsIndex == pageSize)
            {
                btnClsNext.Enabled = false;
                btnClsPre.Enabled = true;
            }
            else
            {
                if (clsIndex == 1)
                {
                    btnClsPre.Enabled = false;
                }
                if (clsIndex > 1)
                {
                    btnClsPre.Enabled = true;
                }
                if (clsIndex < pageSize)
                {
                    btnClsNext.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 加載子菜類別信息
        /// </summary>
        private void itemCls_ItemClsChange(object sender, EventArgs e)
        {
            try
            {
                // A new top category restarts item and subcategory paging at page 1. The clicked
                // button's Tag supplies the parent number.
                indexPage1 = 1;
                clsSubIndex = 1;
                GetItemSubClsInfo(new bi_clsparam { pageIndex = 1, parentNo = Utils.ToStringEx((sender as BtnState).Tag) });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 獲取子菜類別信息
        /// </summary>
        /// <param name="param"></param>
        private void GetItemSubClsInfo(bi_clsparam param)
        {
            try
            {
                indexPage1 = 1;
                string tag = string.Empty;
                pnlItemCls2.Controls.Clear();
                pnlItemCls2.Update();
                indexPage = 1;
                // The subcategory panel is hidden when there are no subcategories, but
                // BindSubItemCls still runs.
                if (itemCls.GetSubItemClsNum(param) == 0)
                {
                    pnlItemCls2.Visible = false;
                }
                else
                {
                    pnlItemCls2.Visible = true;
                }
                itemCls.BindSubItemCls(pnlItemCls2, param);

                foreach (Control cls in pnlItemCls2.Controls)
                {
                    if (cls is BtnState && ((BtnState)cls).Checked)
                    {
                        tag = Utils.ToStringEx(cls.Tag); break;
                    }
                }

                pnlItemInfo.Update();
                // The item panel shows page 1 of the parent category's items with parent_no "0",
                // not the items of the checked subcategory.
                pnlItemInfo.Controls.Clear();
                // itemParam is kept as the current query that isChangeQuerParam compares against.
                itemParam = new bi_itemparam { pageIndex = indexPage, itemCls = param.parentNo, parent_no = "0" };
                itemInfo.BindItemDataFood(pnlItemInfo, itemParam, 0, 0, "");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 子菜类别切换
        /// </summary>
        private void itemCls_ItemSubClsChange(object sender, EventArgs e)
        {
            indexPage1 = 1;
            indexPage = 1;
            try
            {
                // Returns without rebinding when the category and search key match the current
                // itemParam. The page counters are reset even on that early return.
                if (isChangeQuerParam(new bi_itemparam { pageIndex = indexPage, itemCls = UtilityHandler.TryStr((sender as BtnState).Tag) })) return;
                itemParam = new bi_itemparam { pageIndex = indexPage, itemCls = UtilityHandler.TryStr((sender as BtnState).Tag) };
                itemInfo.BindItemDataFood(pnlItemInfo, itemParam, 0, 0, "");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 较验查询参数是否一致，可以减少数据加载
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool isChangeQuerParam(bi_itemparam param)
        {
            // Returns true when the query is unchanged. For example, a current itemCls of "01"
            // with no sechkey, compared with "01" and no sechkey, gives true, and the caller skips
            // the reload.
            if (itemParam.itemCls != param.itemCls)
                return false;
            else if (itemParam.sechkey != param.sechkey)
                return false;
            else
                return true;
        }

        /// <summary>
        ///商品切换(带参数调用)
        /// </summary> 仅供调用
        private void itemInfo_ItemInfoChange(object sender, EventArgs e)
        {
            // Forwards a list click with isClick true, isContainDetail false and the size picker
            // allowed.
            itemInfo_ItemInfoChange(sender, e, true);
        }


        /// <summary>
        ///商品切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemInfo_ItemInfoChange(object sender, EventArgs e, bool isClick = true, bool isContainDetail = false, bool isShowISize = true)
        {
            // sender must be a UserItemFood. Any other type makes the cast throw, and the error is
            // logged.
            decimal qty = 1;
            string paySheetNo = string.Empty;
            UserItemFood itemControl = null;
            try
            {
                // A blank DealNo opens the settings window. Processing continues only if a DealNo
                // has been set when that call returns.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo)) //机号为空
                {
                    trlMore_Button_Click(ShowWindow.Setting, 0);
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        return;
                    }
                }

                itemControl = (UserItemFood)sender;
                //不允许销售,进行提示
                if (itemControl.itemInfo.sale_flag != "1")
                {
                    MessageBoxEx.Show(this, string.Format("【{0}】商品不允许销售", (sender as UserItemFood).itemInfo.item_name), "", false);
                    return;
                }

                //按单退货时，不允许进行进行添加新商品--清空直接退有问题
                if (sellWay == SellWay.ReturnG && isNoPayRet)
                {
                    // Adding items is blocked while in ReturnG mode with isNoPayRet set.
                    MessageBoxEx.Show(this, "按单退货不允许添加商品！", "", false);
                    return;
                }

                //全局查询，虚拟套菜为停用的套菜商品
                if (isStopSale(itemControl.itemInfo.item_id)) { txtCode.Text = ""; return; }

                //检查套菜
                if (itemControl.itemInfo.itemcs_flag == "1" && itemControl.itemInfo.isPrimary)
                {
                    // A primary set item for which isItemcs returns true is refused, and so is one
                    // that isBranchCls rejects.
                    if (isItemcs((UserItemFood)sender))
                    {
                        MessageBoxEx.Show("套菜未增加子菜，不能销售", "", false);
                        return;
                    }
                    //检查套餐分支是否打开
                    if (!isBranchCls((UserItemFood)sender)) { return; };
                }

                // With ScanItemAdd set to "1", an item already on the sale list with the same unit
                // is ignored here, and nothing is added or increased. Otherwise the other branch
                // adds it every time.
                if (BizSystem.GetValue("ScanItemAdd", false) == "1")//扫描新增商品
                {
                    if (!ExistsSaleList(itemControl.itemInfo, itemControl.unit_type))//不存在
                    {
                        if ((sender as UserItemFood).itemInfo.item_qty <= 0) (sender as UserItemFood).itemInfo.item_qty = 1;
                        // The quantity checked and passed to AddSaleItem is the existing quantity
                        // plus the increment. For example, if GetItemQty returns 4, unit A gives
                        // 5, while unit B with item_qty 2 and unit_factor 6 gives 4+12=16.
                        if (itemControl.unit_type == "A")//选择的大单位
                            qty = GetItemQty((sender as UserItemFood)) + 1;
                        else if (itemControl.unit_type == "B")//本身就是小单位
                            qty = GetItemQty((sender as UserItemFood)) + (sender as UserItemFood).itemInfo.item_qty * itemControl.itemInfo.unit_factor;

                        //检查数量
                        if (FrmCommon.CheckItemQty((sender as UserItemFood).itemInfo, qty, sellWay, this))
                        {
                            #region  新增商品
                            //套菜识别号
                            if (itemControl.itemInfo.itemcs_flag == "0" & isShowISize)
                            {
                                //根据规格递增数量
                                List<bi_item> itmSizeLst = bizItemSize.GetItemSizeLst(itemControl.itemInfo.item_id);
                                // A plain item that has sizes opens the size picker and returns,
                                // so nothing is added in this call.
                                if (null != itmSizeLst && itmSizeLst.Count > 0)
                                {
                                    ShowFrom(ShowWindow.ItemSize, itmSizeLst);
                                    return;
                                }
                            }
                            //套菜识别号
                            else if (itemControl.itemInfo.itemcs_flag == "1" && itemControl.itemInfo.isPrimary)
                                itemControl.PrimaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");

                            ///销售添加菜品
                            if (AddSaleItem(itemControl.itemInfo, itemControl.unit_type, SellWay.Sale, isClick, itemControl.PrimaryId, qty))
                            {
                                // A set item added here gets its first-level sub-items through
                                // AddSaleDetailItem, unless isContainDetail is true. PrimaryId is
                                // a new 32-character hyphen-free GUID that ties those sub-items to
                                // the set.
                                if (itemControl.itemInfo.itemcs_flag == "1" && !isContainDetail)//套餐开关打开，直接添加套餐内一级商品
                                    AddSaleDetailItem((sender as UserItemFood), string.Empty);
                            }
                            #endregion
                        }
                    }
                }
                else//其他方式
                {
                    // num plays the role that qty plays in the branch above. The qty assignment in
                    // this branch does not reach AddSaleItem.
                    decimal num = 1;

                    if (itemControl.unit_type == "A")
                        num = GetItemQty((sender as UserItemFood)) + 1;
                    else if (itemControl.unit_type == "B")//本身就是小单位
                        num = GetItemQty((sender as UserItemFood)) + itemControl.itemInfo.item_qty * itemControl.itemInfo.unit_factor;

                    if (FrmCommon.CheckItemQty((sender as UserItemFood).itemInfo, num, sellWay, this))
                    {
                        if ((sender as UserItemFood).itemInfo.item_qty <= 0) (sender as UserItemFood).itemInfo.item_qty = 1;

                        //等待模式扫描添加菜品，按规则递增
                        qty = 1;

                        //套菜识别号
                        if (itemControl.itemInfo.itemcs_flag == "0" & isShowISize)
                        {
                            //根据规格递增数量
                            List<bi_item> itmSizeLst = bizItemSize.GetItemSizeLst(itemControl.itemInfo.item_id);
                            // Same size-picker stop as in the ScanItemAdd branch.
                            if (null != itmSizeLst && itmSizeLst.Count > 0)
                            {
                                ShowFrom(ShowWindow.ItemSize, itmSizeLst);
                                return;
                            }
                        }
                        //套菜识别号
                        else if (itemControl.itemInfo.itemcs_flag == "1" && itemControl.itemInfo.isPrimary)
                            itemControl.PrimaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");

                        ///销售添加菜品
                        if (AddSaleItem(itemControl.itemInfo, itemControl.unit_type, SellWay.Sale, isClick, itemControl.PrimaryId, num))
                        {
                            if (itemControl.itemInfo.itemcs_flag == "1" && !isContainDetail)//套餐开关打开，直接添加套餐内一级商品
                                AddSaleDetailItem((sender as UserItemFood), string.Empty);
                        }
                    }
                }

                // The code box is cleared only when the method reaches the end or returns on the
                // stop-sale check. The other early returns leave it as it was.
                txtCode.Text = "";
            }
            catch (Exception ex)
            {
                // Errors, including a failed cast of sender, are logged and not shown to the user.
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }
    }
}
