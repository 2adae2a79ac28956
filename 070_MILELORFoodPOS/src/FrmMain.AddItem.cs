/*
 * Handles the main POS form's ordering work: showing order and member details sent back by the
 * cart, adding tapped items to the cart, editing tastes and sizes, building the order object, and
 * the on-screen keyboard. A tapped item goes through uCtrlSale_EventItemInfoResult. It is checked
 * against the sold-out records by the CheckItemNothing overloads, turned into PosSaleItemParam
 * lines for the shopping cart, and then totalled, saved and pushed to the refresh delegate. The
 * handlers share form fields: posSale, vipInfo, vipType, deskInfo, sheetNo, uFoodLst, and
 * itemInfos, which the set and multi-variant dialogs fill through their callbacks before the
 * dialog returns.
 */
#region "公共引用"

using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

#endregion "公共引用"

namespace MILELOR.Food.POS
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Runs when the cart reports its sale, member and prefixed-card data. With an existing
        /// order header, the member code is taken from the header first, then from vipInfos, then
        /// built as the prefix marker plus card_id from zdvipInfos. Without a header, vipInfos wins
        /// over the form's zdvipInfo field. Every path ends in either ShowVipInfo or DisVipInfo,
        /// apart from a code that contains ":" without the prefix, which changes no member display.
        /// </summary>
        private void uCtrlShoppingCart_EventResultSaleInfos(PosSaleParam saleInfos, vip_infoParam vipInfos, MILELOR.Food.Model.ShopMall.ZDVipInfo zdvipInfos)
        {
            // The form's posSale is replaced by the cart's object, so later discount and save
            // steps work on the same instance the cart returned.
            posSale = saleInfos;

            if (posSale.master != null)
            {
                lblRemarts.Text = posSale.master.pos_memo;
                remarks = null;
                lblRemart.Visible = true;//订单备注
                lblOpenTime.Visible = true;//订单备注
                // ToDecimal on the header's free_amt feeds FreeAmt, which the form keeps for later
                // amount handling.
                FreeAmt = posSale.master.free_amt.ToDecimal();
                pnlVipInfo.Visible = true;
                string vip_code = posSale.master.vip_no;

                if (vipInfos != null && string.IsNullOrWhiteSpace(vip_code))
                {
                    vip_code = vipInfos.vip_no;
                }

                if (zdvipInfos != null && string.IsNullOrWhiteSpace(vip_code))
                {
                    vip_code = "智鼎:" + zdvipInfos.card_id;
                }

                if (!string.IsNullOrWhiteSpace(vip_code))
                {
                    // A code without a colon is treated as a local member number. The prefixed
                    // form ("marker:" + card id) is routed to GetZDVip instead.
                    if (vip_code.IndexOf(":") == -1)
                    {
                        // The lookup is skipped when the cached vipInfo already has this number.
                        // Result blocks the UI thread until the query finishes.
                        if (vipInfo == null || vipInfo.vip_no != vip_code)
                            vipInfo = bizVipInfo.GetVipInfo(vip_code).Result;

                        if (vipInfo != null)
                        {
                            SysParam.vip_no = vipInfo.vip_no;
                            // vipType is set here and copied into every cart line built later
                            // (saleItem.vipType), so member pricing follows the member shown.
                            vipType = SysParam.vip_type = vipInfo.viptype_no;
                            ShowVipInfo(vipInfo);
                        }
                        else
                        {
                            DisVipInfo();
                        }
                    }
                    else if (vip_code.StartsWith("智鼎"))
                    {
                        GetZDVip(vip_code);
                    }
                }
                else
                {
                    DisVipInfo();
                }
            }
            else
            {
                lblRemarts.Text = string.Empty;
                if (vipInfos != null)
                {
                    pnlVipInfo.Visible = true;
                    string vip_code = vipInfos.vip_no;

                    if (!string.IsNullOrWhiteSpace(vip_code))
                    {
                        // Unlike the header branch, this path always queries again, even when the
                        // cached vipInfo has the same number.
                        vipInfo = bizVipInfo.GetVipInfo(vip_code).Result;
                        if (vipInfo != null)
                        {
                            SysParam.vip_no = vipInfo.vip_no;
                            vipType = SysParam.vip_type = vipInfo.viptype_no;

                            ShowVipInfo(vipInfo);
                        }
                        else
                        {
                            DisVipInfo();
                        }
                    }
                    else
                    {
                        DisVipInfo();
                    }
                }
                else if (zdvipInfo != null)
                {
                    pnlVipInfo.Visible = true;
                    string vip_code = zdvipInfo.card_id;

                    if (!string.IsNullOrWhiteSpace(vip_code))
                    {
                        GetZDVip("智鼎:" + vip_code);
                    }
                    else
                    {
                        DisVipInfo();
                    }
                }
                else
                {
                    DisVipInfo();
                }
            }
        }

        #region "沽清处理"
        /// <summary>
        /// 沽清处理
        /// </summary>
        /// <param name="itemInfo"></param>
        private bool CheckItemNothing(bi_itemParam itemInfo, decimal Num = 0)
        {


            decimal item_qty = 0;
            bool bresult = true;
            try
            {
                // Num of 0 means no override was given: for example, a one-desk order passes 0, so
                // the item's own item_qty is used.
                if (Num == 0)
                {
                    item_qty = itemInfo.item_qty;
                }
                else
                {
                    item_qty = Num;
                }
                decimal odd_qty = 0;
                // Only items that have a sold-out record are checked or updated. Without a record
                // the method returns true with nothing written.
                if (CheckItemNothing(itemInfo.item_name, itemInfo.item_id, ref odd_qty))
                {

                    //存在沽清
                    if (item_qty > 0)
                    {
                        // Triggers when nothing is left or the request exceeds the remainder.
                        // Example: odd_qty 2 and item_qty 3 triggers. odd_qty 5 and item_qty 3
                        // passes straight to the usage update.
                        if (odd_qty <= 0 || item_qty > odd_qty)
                        {
                            string isSaleType = LocalConfig.IsItemNothingSale;
                            if (isSaleType == "不允许销售")
                            {
                                // item_qty is already known to be positive here, so the message
                                // choice depends only on odd_qty. With a positive remainder, that
                                // remainder is quoted. Zero or below gives the "sold out today"
                                // text.
                                if (item_qty != 0 && odd_qty > 0)
                                    MessageBoxEx.Show("[" + itemInfo.item_name + "] 今日剩余量为" + odd_qty.ToString() + "，不允许再添加！");
                                else
                                    MessageBoxEx.Show("[" + itemInfo.item_name + "] 今日已经沽清");
                                return false;
                            }
                            else if (isSaleType == "允许销售但提醒")
                            {
                                DialogResult dr = DialogResult.None;
                                if (item_qty != 0 && odd_qty > 0)
                                    dr = MessageBoxEx.ShowQuestion("[" + itemInfo.item_name + "] 今日剩余数量为" + odd_qty.ToString() + "，是否继续销售？");
                                else
                                    dr = MessageBoxEx.ShowQuestion("[" + itemInfo.item_name + "] 今日已经沽清，是否继续销售？");
                                // Only Cancel stops the sale. Any other dialog result falls
                                // through and the usage is still recorded.
                                if (dr == DialogResult.Cancel)
                                {
                                    return false;
                                }

                            }
                        }
                    }
                    // The usage update is reached whenever a record exists and the sale was not
                    // refused, even when item_qty is zero or negative. use_qty carries the
                    // requested quantity.
                    MILELOR.Food.Model.bi_itemnothingParam nothingInfo = new bi_itemnothingParam();
                    nothingInfo.softid = SysParam.softId;
                    nothingInfo.branch_jg = SysParam.BranchNo;
                    nothingInfo.item_id = itemInfo.item_id;
                    nothingInfo.use_qty = item_qty;
                    var r = new BizItemNothing().Update(nothingInfo);
                    // A failed update is logged but does not block the sale. The method still
                    // returns true.
                    if (!((IResult)r).bResult)
                    {
                        Log.WriteLog(this.GetType(), "异常信息未知,更新沽清数量错误，商品id:" + itemInfo.item_id.ToString() + "  商品数量:" + item_qty.ToString()
                            + "  " + ((IResult)r).errMsg + "  本地操作时间：" + DateTime.Now.ToString("yyyy-MM-dd") + "   操作员：" + SysParam.operId);
                    }
                    else
                    {
                        Log.OperLog("更新沽清数量成功，商品id:" + itemInfo.item_id.ToString() + "  商品数量:" + item_qty.ToString() + "  本地操作时间：" + DateTime.Now.ToString("yyyy-MM-dd") + "   操作员：" + SysParam.operId);

                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return bresult;
        }


        /// <summary>
        /// 沽清处理
        /// </summary>
        /// <param name="itemInfo"></param>
        private bool CheckItemNothing(List<bi_itemParam> listitemInfo)
        {
            List<MILELOR.Food.Model.bi_itemnothingParam> listnothingInfo = new List<bi_itemnothingParam>();
            bool bresult = true;
            try
            {
                if (listitemInfo != null && listitemInfo.Count > 0)
                {
                    string isSaleType = LocalConfig.IsItemNothingSale;
                    // Whitespace around the setting is trimmed here, so " 不允许销售 " still matches.
                    // The single-item overload compares the raw value.
                    isSaleType = string.IsNullOrEmpty(isSaleType) ? "" : isSaleType.Trim();
                    if (isSaleType == "")
                    {
                        return true;
                    }
                    else
                    {
                        foreach (var itemInfo in listitemInfo)
                        {
                            decimal item_qty = 0;

                            item_qty = itemInfo.item_qty;

                            decimal odd_qty = 0;
                            // odd_qty is reset to 0 per item, and only the first record returned
                            // by the lookup below is used.
                            if (CheckItemNothing(itemInfo.item_name, itemInfo.item_id, ref odd_qty))
                            {

                                //存在沽清

                                if (item_qty > 0)
                                {
                                    if (odd_qty <= 0 || item_qty > odd_qty)
                                    {
                                        if (isSaleType == "不允许销售")
                                        {
                                            if (item_qty != 0 && odd_qty > 0)
                                                MessageBoxEx.Show("[" + itemInfo.item_name + "] 今日剩余量为" + odd_qty.ToString() + "，不允许再添加！");
                                            else
                                                MessageBoxEx.Show("[" + itemInfo.item_name + "] 今日已经沽清");
                                            return false;
                                        }
                                        else if (isSaleType == "允许销售但提醒")
                                        {
                                            DialogResult dr = DialogResult.None;
                                            if (item_qty != 0 && odd_qty > 0)
                                                dr = MessageBoxEx.ShowQuestion("[" + itemInfo.item_name + "] 今日剩余数量为" + odd_qty.ToString() + "，是否继续销售？");
                                            else
                                                dr = MessageBoxEx.ShowQuestion("[" + itemInfo.item_name + "] 今日已经沽清，是否继续销售？");
                                            if (dr == DialogResult.Cancel)
                                            {
                                                return false;
                                            }


                                        }
                                    }
                                }
                                MILELOR.Food.Model.bi_itemnothingParam nothingInfo = new bi_itemnothingParam();
                                nothingInfo.softid = SysParam.softId;
                                nothingInfo.branch_jg = SysParam.BranchNo;
                                nothingInfo.item_id = itemInfo.item_id;
                                nothingInfo.use_qty = item_qty;
                                // Updates are only queued during the loop. Writing them after the
                                // whole list passes keeps a later refusal from leaving earlier
                                // items half-recorded.
                                listnothingInfo.Add(nothingInfo);
                            }

                        }

                        // Each queued update is sent one at a time. A failure is logged, and the
                        // rest still run.
                        foreach (MILELOR.Food.Model.bi_itemnothingParam nothingInfo in listnothingInfo)
                        {
                            var r = new BizItemNothing().Update(nothingInfo);
                            if (!((IResult)r).bResult)
                            {
                                Log.WriteLog(this.GetType(), "异常信息未知,更新沽清数量错误，商品id:" + nothingInfo.item_id.ToString() + "  商品数量:" + nothingInfo.use_qty.ToString()
                                    + "  " + ((IResult)r).errMsg + "  本地操作时间：" + DateTime.Now.ToString("yyyy-MM-dd") + "   操作员：" + SysParam.operId);
                            }
                            else
                            {
                                Log.OperLog("更新沽清数量成功，商品id:" + nothingInfo.item_id.ToString() + "  商品数量:" + nothingInfo.use_qty.ToString() + "  本地操作时间：" + DateTime.Now.ToString("yyyy-MM-dd") + "   操作员：" + SysParam.operId);

                            }
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);

            }
            return bresult;
        }

        #endregion





        /// <summary>
        /// Entry point when a menu item is tapped or added by quantity change. It checks the order
        /// lock and sold-out state, builds the main cart line, and asks for temp-item, quantity,
        /// set or variant details through dialogs. It then adds the lines to the cart and, if
        /// something was added, logs, totals, saves and refreshes. IsChangeNum opens the window
        /// bound to the "*" shortcut afterwards.
        /// </summary>
        private void uCtrlSale_EventItemInfoResult(bi_itemParam itemInfo, decimal sale_prc, bool IsChangeNum = false)
        {
            try
            {
                //按钮按下，先判断是否锁定
                if (IsOrderLock())
                {
                    return;
                }
                if (itemInfo == null) return;
                string isHandItem = string.IsNullOrEmpty(itemInfo.is_tmpfood) ? "" : itemInfo.is_tmpfood.Trim();
                // Only an is_tmpfood value of exactly "1" (after trimming) makes this a
                // hand-entered temporary item.
                bool IsTmpItem = isHandItem == "1" ? true : false;



                // Picking from the search results closes the search panel and returns to the sale
                // panel before the item is processed.
                if (uCtrlItemSearch.Visible)
                {
                    txtSearch.Text = string.Empty;
                    uCtrlItemSearch.Visible = false;
                    uCtrlSale.Visible = true;
                }
                if (itemInfo == null && uCtrlItemSearch.Visible)
                {
                    txtSearch.Text = string.Empty;
                    uCtrlItemSearch.Visible = false;
                    uCtrlSale.Visible = true;
                    return;
                }

                if (itemInfo == null) return;

                bool snewsubs = true;//如果是菜谱，以后续添加msuvBox必须得考虑这个是否同一按钮被按下，造成两个加料菜加入购物车，问题
                decimal qty = 0;
                if (deskInfo != null)
                {
                    var desk_qty = deskInfo.desk_qty.ToIntEx();
                    // The sold-out check uses a desk-scaled count only for more than one desk.
                    // Example: item_qty 2 and desk_qty 3 gives 6. With one desk, qty stays 0 and
                    // CheckItemNothing falls back to item_qty.
                    qty = desk_qty > 1 ? itemInfo.item_qty * desk_qty : qty;
                }

                if (!CheckItemNothing(itemInfo, qty))
                {
                    return;
                }
                PosSaleItemParam saleItem = new PosSaleItemParam();
                // The cart line gets a copy made by Utils.CopyValue. This copy, not itemInfo, is
                // what the temp-item dialog and unit edits below change.
                saleItem.item = Utils.CopyValue<bi_itemParam, bi_itemParam>(itemInfo);
                saleItem.salePrc = sale_prc;
                saleItem.orgPrc = Convert.ToDecimal(itemInfo.org_prc);
                // For a market-price item ("1"), the reference price comes from the attached
                // spec_currentprice when one is present. Otherwise org_prc stays.
                if (itemInfo.currentprc_flag == "1")//时价
                {
                    if (itemInfo.spec_currentprice != null)
                        saleItem.orgPrc = Convert.ToDecimal(itemInfo.spec_currentprice.sale_prc);
                }
                saleItem.sheetNo = sheetNo;
                saleItem.vipType = vipType;
                saleItem.unitType = itemInfo.unit_type;
                saleItem.sellType = SellWay.click;
                saleItem.retQty = 0;
                saleItem.giveQty = 0;
                saleItem.isClick = false;
                saleItem.sPrimaryId = string.Empty;
                saleItem.isNew = true;
                // -1 marks this as a top-level line. Child lines of sets and variants below use -2
                // with a running sheetChildSort.
                saleItem.sheetSort = -1;
                saleItem.retMemo = "";
                saleItem.disMemo = "";
                saleItem.giveMemo = "";
                saleItem.saleMemo = "";
                saleItem.tmpItemFlag = "";
                saleItem.tmpItemName = "";
                saleItem.item_size = itemInfo.item_size;

                // deskCount stays 1 without a desk, so set and variant child quantities below are
                // not scaled then.
                var deskCount = 1;
                if (deskInfo != null)
                {
                    deskCount = deskInfo.desk_qty.ToIntEx();
                    saleItem.dr_type = deskInfo.drtype_no;
                    // Quantities above 1 are kept as set on the item. Otherwise the desk count is
                    // used. Example: item_qty 1 with desk_qty 4 gives 4, while item_qty 2 with
                    // desk_qty 4 stays 2.
                    saleItem.item_qty = itemInfo.item_qty > 1 ? itemInfo.item_qty : deskInfo.desk_qty.ToDecimal();
                    //由于时价手工项模式下的点菜数量取时价菜定义数量，和手工互不影响，编辑的时候数量应为时价菜定义数量
                    //例如原数量为8，输入800，再次编辑时输入数量应为100，在提交后操作变更模式按数量编辑后，应显示原为8
                    if (IsTmpItem)
                    {
                        decimal lastShowQty = saleItem.item_qty;
                        // The dialog is never opened with quantity 0. It starts at 1 instead.
                        if (lastShowQty == 0)
                        {
                            lastShowQty = 1;
                        }
                        FrmChangedTmpItem frmTmpItem = new FrmChangedTmpItem(saleItem.item.item_name, lastShowQty, saleItem.salePrc, saleItem.item.unit_no);
                        if (frmTmpItem.ShowDialog() == DialogResult.Yes)
                        {
                            // A price of 0 from the dialog is ignored, and a new price replaces
                            // both the sale and the original price.
                            if ((saleItem.salePrc != frmTmpItem.Pri) && (frmTmpItem.Pri != 0))
                            {
                                saleItem.salePrc = frmTmpItem.Pri;
                                saleItem.orgPrc = frmTmpItem.Pri;
                            }
                            // A renamed temp item keeps its catalogue name and stores the new one
                            // in tmpItemName, flagged with tmpItemFlag "1".
                            if (!saleItem.item.item_name.Equals(frmTmpItem.ItemName))
                            {
                                saleItem.tmpItemName = frmTmpItem.ItemName;
                                saleItem.tmpItemFlag = "1";
                            }
                            saleItem.item_qty = frmTmpItem.Qty;
                            saleItem.item.unit_no = frmTmpItem.Unit;
                        }
                    }
                    //判断商品是否设置需手输数量
                    if (PosConfig.PosInstance.setupOpSet.IsNormalQnty && !IsTmpItem)
                    {
                        FrmNumKeys frmNumKeys = new FrmNumKeys(OperType.Qnty, null, "", saleItem.item_qty);
                        if (frmNumKeys.ShowDialog() == DialogResult.Yes)
                        {
                            saleItem.item_qty = frmNumKeys.Result;

                        }
                    }
                    // sjitem_qty records the quantity as entered, after both dialogs. Without a
                    // desk, neither dialog is shown and item_qty is left unset.
                    saleItem.sjitem_qty = saleItem.item_qty;
                }

                #region "判断套餐"

                // The assignment inside the condition stores the set flag in isPrimary, so a set's
                // main line is marked primary before it reaches the cart.
                if (saleItem.item.isPrimary = (saleItem.item.itemcs_flag == "1"))
                {


                    bi_itemcsParam csParamt = new bi_itemcsParam();
                    csParamt.softid = SysParam.softId;
                    csParamt.item_id = saleItem.item.item_id;
                    csParamt.main_name = saleItem.item.item_name;
                    FrmItemDetailcs frmDetail = new FrmItemDetailcs(csParamt);
                    // The dialog reports its chosen children through frmDetail_GetSaleLst, which
                    // stores them in itemInfos. The loops below read that field after ShowDialog
                    // returns.
                    frmDetail.GetSaleLst += new Action<bool, List<UserItemFood>>(frmDetail_GetSaleLst);
                    frmDetail.ShowDialog();
                    if (frmDetail.DialogResult == DialogResult.OK)
                    {
                        List<MILELOR.Food.Model.bi_itemParam> lstitem = new List<bi_itemParam>();
                        foreach (UserItemFood uif in itemInfos)
                        {
                            // Each child's cart quantity is scaled by the desk count, and the
                            // sold-out check uses that scaled quantity.
                            uif.item_qty = uif.itemInfo.item_qty * deskCount;
                            bi_itemParam chkInfo = Utils.CopyValue(uif.itemInfo);
                            chkInfo.item_qty = uif.item_qty;
                            lstitem.Add(chkInfo);
                        }
                        // Children are checked as a batch. Any refusal abandons the whole set
                        // before the main line is added.
                        if (!CheckItemNothing(lstitem))
                        {
                            return;
                        }
                        saleItem.sPrimaryId = frmDetail.sPrimaryId;
                        saleItem.item.showShowSalePriBak = LocalConfig.ShowcsPri;
                        var itemCs = uCtrlShoppingCart.AddSaleItem(saleItem, true);
                        // If the cart rejects the main line, no children are added and nothing
                        // after the region runs.
                        if (!itemCs) return;

                        int sort = 1;
                        bool IsSPri = LocalConfig.ShowcsPri;
                        // Each child gets its dialog PrimaryId, the line's prices, the desk-scaled
                        // quantity from the loop above, sheetSort -2 and a child order of 1, 2,
                        // 3... in dialog order.
                        foreach (UserItemFood uif in itemInfos)
                        {
                            PosSaleItemParam sale_sub = new PosSaleItemParam();
                            sale_sub.item = (uif.itemInfo);
                            sale_sub.sPrimaryId = uif.PrimaryId;
                            sale_sub.salePrc = uif.itemInfo.sale_prc.ToDecimal();
                            sale_sub.orgitemcssalePrc = uif.itemInfo.sale_prc_bak.ToDecimal();
                            sale_sub.orgPrc = Convert.ToDecimal(uif.itemInfo.org_prc);
                            sale_sub.sheetNo = sheetNo;
                            sale_sub.vipType = vipType;
                            sale_sub.unitType = uif.unit_type;
                            sale_sub.sellType = SellWay.click;
                            sale_sub.item_qty = uif.item_qty; sale_sub.retQty = 0;
                            sale_sub.giveQty = 0;
                            sale_sub.isClick = false;
                            sale_sub.isNew = true;
                            sale_sub.sheetSort = -2;
                            sale_sub.sheetChildSort = sort;
                            sale_sub.retMemo = "";
                            sale_sub.disMemo = "";
                            sale_sub.giveMemo = "";
                            sale_sub.saleMemo = "";
                            sale_sub.tmpItemFlag = "";
                            sale_sub.post_flag = "0";
                            sale_sub.item_size = uif.itemInfo.item_size;

                            sale_sub.tmpItemName = "";
                            // A child with its own positive surcharge is flagged through add_pri
                            // "1" on its item.
                            if (uif.sale_prc > 0)
                            {
                                uif.itemInfo.add_pri = "1";
                            }
                            uif.itemInfo.showShowSalePriBak = IsSPri;
                            uCtrlShoppingCart.AddSaleItem(sale_sub, true);
                            sort++;
                        }
                    }
                    else
                        snewsubs = false;
                }
                else if (saleItem.item.many_flag == "1")
                {
                    //多品项
                    FrmItemMany frmMany = new FrmItemMany(saleItem.item);
                    // This callback also stores the dialog's quantity in many_qty alongside the
                    // children.
                    frmMany.GetSaleLst += new Action<bool, List<UserItemFood>, decimal>(frmMany_GetSaleLst);
                    frmMany.ShowDialog();
                    if (frmMany.DialogResult == DialogResult.OK)
                    {
                        List<MILELOR.Food.Model.bi_itemParam> lstitem = new List<bi_itemParam>();
                        foreach (UserItemFood uif in itemInfos)
                        {
                            bi_itemParam chkInfo = Utils.CopyValue(uif.itemInfo);
                            // Here the scaled quantity is applied only to the copies for the
                            // check. The real child quantities are scaled in the loop below.
                            chkInfo.item_qty = uif.itemInfo.item_qty * deskCount;
                            lstitem.Add(chkInfo);
                        }
                        if (!CheckItemNothing(lstitem))
                        {
                            return;
                        }

                        saleItem.sPrimaryId = frmMany.sPrimaryId;
                        // The main line of a multi-variant item is always marked primary, matching
                        // the set branch.
                        saleItem.item.isPrimary = true;//是主项   ：改正：只要这个主菜是一品多吃，才判定为主项，这里做调整之前这些主项是不作为主项的
                        var many = uCtrlShoppingCart.AddSaleItem(saleItem);
                        if (!many) return;

                        int sort = 1;
                        foreach (UserItemFood uif in itemInfos)
                        {
                            uif.item_qty = uif.itemInfo.item_qty * deskCount;
                            PosSaleItemParam sale_sub = new PosSaleItemParam();
                            sale_sub.item = (uif.itemInfo);
                            sale_sub.item_qty = uif.item_qty;
                            sale_sub.sPrimaryId = uif.PrimaryId;
                            // Variant children are priced from the dialog's sale_prc, while set
                            // children use the item's sale_prc.
                            sale_sub.salePrc = uif.sale_prc;
                            sale_sub.orgPrc = Convert.ToDecimal(uif.itemInfo.org_prc);
                            sale_sub.sheetNo = sheetNo;
                            sale_sub.vipType = vipType;
                            sale_sub.unitType = uif.unit_type;
                            sale_sub.sellType = SellWay.click;
                            sale_sub.retQty = 0;
                            sale_sub.giveQty = 0;
                            sale_sub.isClick = false;
                            sale_sub.isNew = true;
                            sale_sub.sheetSort = -2;
                            sale_sub.sheetChildSort = sort;
                            sale_sub.retMemo = "";
                            sale_sub.disMemo = "";
                            sale_sub.giveMemo = "";
                            sale_sub.saleMemo = "";
                            sale_sub.tmpItemFlag = "";

                            sale_sub.tmpItemName = "";
                            if (uif.sale_prc > 0)
                            {
                                uif.itemInfo.add_pri = "1";
                            }
                            uCtrlShoppingCart.AddSaleItem(sale_sub, false);
                            sort++;
                        }
                    }
                    else
                        snewsubs = false;

                }
                else
                {
                    var oth = uCtrlShoppingCart.AddSaleItem(saleItem); if (!oth) return;
                }

                #endregion

                // snewsubs is false only when the set or variant dialog was closed without OK.
                // Then nothing is logged, totalled or saved.
                if (snewsubs)
                {
                    posSaleList.Add(saleItem);

                    // The log uses the desk's sheet number when a desk is open, otherwise the
                    // form's sheetNo.
                    BizLog.AddOperDetailLog(new MILELOR.Food.Model.pos_log()
                    {
                        oper_type = Utils.ToStringEx(52),
                        sheet_no = deskInfo != null ? deskInfo.sheet_no : sheetNo,
                        item_id = saleItem.item.item_id,
                        oper_txt = "点菜：" + saleItem.item.item_name
                    });
                    uCtrlShoppingCart.StatisTotal();
                    uCtrlShoppingCart.SelectItem();
                    // The order is saved right after each successful add, once totals and the
                    // selection are refreshed.
                    StartSaveOrder();
                    txtSearch.Text = "";

                    if (saleItem.item.weigh_flag == "1")
                    {
                        // The weighing window opens only for weighed items and when a scale other
                        // than the "none" entry is configured.
                        if (!string.IsNullOrEmpty(PosConfig.PosInstance.SelScaleShow.scalgeName) && !PosConfig.PosInstance.SelScaleShow.scalgeName.Equals("无电子秤_none"))
                        {
                            ShowMainFrom(ShowWindow.Weigh, Utils.ToStringEx(ShowWindow.Weigh));
                        }
                    }

                    if (IsChangeNum)
                    {
                        //通过改数量的方式添加
                        string key = uCtrlMenu.ShortcutKeyList.First(x => x.Value == "*").Key;
                        ShowMainFrom((ShowWindow)Enum.Parse(typeof(ShowWindow), key), key);
                    }
                    //判断 吧台点菜, 后续菜品如果有整单折扣，需重新计价
                    if (PosConfig.PosInstance.itemSetup.isBar && posSale != null && posSale.master != null && posSale.master.discount > 0)
                    {
                        //后续菜品
                        List<pos_detailtaste> pos_detailtastes = null;
                        posSale.details = uCtrlShoppingCart.GetSaleDetail(sheetNo, deskNo, vipInfo, zdvipInfo, ref pos_detailtastes, false);
                        posSale.posTastes = pos_detailtastes;
                        posSale.deskStatus = deskInfo != null ? deskInfo : new bi_deskroom_statusParam();
                        bool issuccess = true;
                        var poslist = frmItemOpt.AllDiscount_AfterPay("", sheetNo, posSale, out issuccess, posSale.master.discount);
                        // The cart is reloaded only when the call reports issuccess false and
                        // still returns a result. The returned header discount is copied back into
                        // posSale first.
                        if (!issuccess && poslist != null)
                        {
                            if (posSale.master != null && poslist.master != null) posSale.master.discount = poslist.master.discount;
                            uFoodLst = uCtrlShoppingCart.GetAllSale();
                            //处理卤菜非整单设置的菜品
                            //后续菜品不打折
                            for (int i = 0; i < poslist.details.Count; i++)
                            {
                                // Each returned detail is matched to a cart line by sort number,
                                // using only set mains, plain lines without a PrimaryId, or
                                // variant mains. The match's item data replaces the detail's, so
                                // child lines are never matched.
                                UserItemFood uitem = uFoodLst.Find(x => x.Sort == poslist.details[i].sheet_sort && ((x.itemInfo.itemcs_flag == "1" && x.itemInfo.isPrimary) || (x.itemInfo.itemcs_flag == "0" && string.IsNullOrWhiteSpace(x.PrimaryId)) || (x.itemInfo.many_flag == "1" && x.itemInfo.isPrimary)));
                                if (uitem != null)
                                {
                                    poslist.details[i].item = uitem.itemInfo;
                                }
                            }

                            //根据方法中的条件判断，仅加载正餐
                            uCtrlShoppingCart.BarLoadingSaleDetail(poslist, true);
                        }
                    }

                    // The static refresh delegate, when assigned, receives the cart's list and
                    // current page, so any second display mirrors this cart.
                    if (StaticDelegate._StaRefreshShoppingCart != null) StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Adds a taste to the selected cart line. org_range is reset to add_range first, so the
        /// taste starts from its configured range.
        /// </summary>
        private void uCtrlSale_EventItemTasteResult(bi_tasteParam tasteInfo)
        {
            tasteInfo.org_range = tasteInfo.add_range;
            uFoodLst = uCtrlShoppingCart.GetSelectedSale();
            frmItemTaste = new FrmMainTasteEx(uFoodLst, uCtrlShoppingCart);
            // Blocked only when the first selected line is primary and has a PrimaryId, which the
            // set and variant main lines receive above.
            if (uFoodLst != null && uFoodLst.Count > 0 &&
                uFoodLst[0].itemInfo.isPrimary && !string.IsNullOrWhiteSpace(uFoodLst[0].PrimaryId))
            {
                MessageBoxEx.Show(@"套餐或者一品多吃主菜,不允许添加口味做法！");
                return;
            }
            frmItemTaste.AddTaste(tasteInfo);

            uCtrlShoppingCart.StatisTotal();
            if (StaticDelegate._StaRefreshShoppingCart != null) StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
        }

        private void uCtrlSale_EventItemTasteDel()
        {
            uFoodLst = uCtrlShoppingCart.GetSelectedSale();
            frmItemTaste = new FrmMainTasteEx(uFoodLst, uCtrlShoppingCart);
            frmItemTaste.DelTaste();

            uCtrlShoppingCart.StatisTotal();
            if (StaticDelegate._StaRefreshShoppingCart != null) StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
        }

        /// <summary>
        /// Changes the size of the selected line. Child lines with any PrimaryId and lines with
        /// SpecType "40" are refused.
        /// </summary>
        private void uCtrlSale_EventSizeInfoResult(bi_sizeParam sizeInfo)
        {
            uFoodLst = uCtrlShoppingCart.GetSelectedSale();
            frmMainSize = new FrmMainSize(uFoodLst);
            if (uFoodLst != null && uFoodLst.Count > 0 && !string.IsNullOrWhiteSpace(uFoodLst[0].PrimaryId))
            {
                MessageBoxEx.Show(@"套餐子菜或者一品多吃不允许修改规格！");
                return;
            }
            //积分换菜
            if (uFoodLst != null && uFoodLst.Count > 0 && uFoodLst[0].SpecType == "40")
            {
                MessageBoxEx.Show(@"积分换菜不允许修改规格！");
                return;
            }
            // Only lines still marked new are resized. Older lines are left silently unchanged.
            if (uFoodLst != null && uFoodLst.Count > 0 && uFoodLst[0].isNew)
            {
                frmMainSize.UpdateSize(sizeInfo, vipType, deskInfo, vipInfo);

                uCtrlShoppingCart.RefreshSaleLst(true);

                if (StaticDelegate._StaRefreshShoppingCart != null) StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
            }
        }

        /// <summary>
        /// Quick pay clears the current sale, switches the view to bar-order mode and rebuilds the
        /// buttons before starting the quick-pay flow.
        /// </summary>
        private void uCtrlSale_EventQuickPayResult(string payInfo)
        {
            //快速结账
            ResetSale();
            mainShowStatus = MainShowStatus.BarOrder;//切换为吧台翻台状态
            MainShow();
            SetMainButton();

            InitQuickPay();

        }

        private bool uCtrlSale_EventCheckSale()
        {
            if (!IsSale())
            {
                MessageBoxEx.Show(@"请先选择品项！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a fresh order from the current header, the cart details and their tastes. On
        /// failure it logs, shows the message and still returns posSale, which may then be only
        /// partly filled.
        /// </summary>
        private PosSaleParam uCtrlSale_GetPosSaleParamEvent()
        {
            try
            {
                //构造订单类
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                posSale = new PosSaleParam();
                posSale.master = GetSaleMaster();
                List<pos_detailtaste> pos_detailtastes = null;
                posSale.details = uCtrlShoppingCart.GetSaleDetail(sheetNo, deskNo, vipInfo, zdvipInfo, ref pos_detailtastes, false);
                posSale.posTastes = pos_detailtastes;
                ((IParam)posSale).isNew = isNewOrder;
                posSale.softid = SysParam.softId;
                posSale.sheetNo = sheetNo;
                posSale.BranchNo = SysParam.BranchNo;
                posSale.IsSave = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                MessageBoxEx.Show("获取销售信息失败：" + ex.Message);
            }
            return posSale;

        }

        /// <summary>
        /// Callback from the set dialog. It replaces itemInfos, which the set branch reads after
        /// ShowDialog.
        /// </summary>
        private void frmDetail_GetSaleLst(bool isContainDetail, List<UserItemFood> itemInfos)
        {
            this.itemInfos = itemInfos;
        }

        private void frmMany_GetSaleLst(bool isContainDetail, List<UserItemFood> itemInfos, decimal qty)
        {
            this.itemInfos = itemInfos;
            many_qty = qty;
        }
        /// <summary>
        /// 存在沽清处理
        /// </summary>
        /// <param name="item_name"></param>
        /// <param name="item_id"></param>
        /// <param name="odd_qty"></param>
        /// <returns></returns>
        public bool CheckItemNothing(string item_name, int item_id, ref decimal odd_qty)
        {
            bool bresult = false;
            var ls = new BizItemNothing().GetList(item_id).LstResult;
            if (ls != null && ls.Count > 0)
            {
                odd_qty = ls[0].odd_qty.ToDecimal();
                bresult = true;
            }
            return bresult;
        }
        #region "绑定数字键盘事件"

        /// <summary>
        /// The 300 ms sleep blocks the UI thread before the keyboard opens. When FrmKeyBorad
        /// returns true, the built-in soft keyboard is not shown.
        /// </summary>
        private void btnKeyboard_Click(object sender, EventArgs e)
        {
            //自定义软键盘
            Thread.Sleep(300);
            if (FrmKeyBorad()) return;
            ShowKeyBorard.ShowKeyborad(this, txtSearch, 0, -10);
        }

        /// <summary>
        /// On each tick, focus returns to the search box unless the form is in search mode. When
        /// cook-print tips are on, the count of overdue kitchen prints is shown, or the badge is
        /// hidden and reset to "0".
        /// </summary>
        private void tmrFocus_Tick(object sender, EventArgs e)
        {
            if (!this.txtSearch.Focused && !MainShowStatus.Search.Equals(mainShowStatus)) txtSearch.Focus();
            //厨打提示
            if (PosConfig.PosInstance.setupOpSet.IsCookPrintTip)
            {
                Print_tuple = bizKitchen.IsExistsOutTimePrinterDetail();
                if (Print_tuple.Item1)
                {
                    lbxCookPrint.Visible = true;
                    lbxCookPrint.Text = Utils.ToStringEx(Print_tuple.Item2);
                }
                else
                {
                    lbxCookPrint.Visible = false;
                    lbxCookPrint.Text = "0";
                }
            }
            else
            {
                lbxCookPrint.Visible = false;
            }
        }

        #endregion

        /// <summary>
        /// Hooks every control in the keypad panel to the same click handler, so adding a button to
        /// the panel wires it automatically.
        /// </summary>
        private void RegNumKeyboard()
        {
            foreach (Control btn in pnlKeyboard.Controls)
            {
                btn.Click += new EventHandler(NumKeyboard_Click);
            }
        }

        /// <summary>
        /// Turns a keypad button's buttonValue into a key press on the focused control. "enter" and
        /// "del" map to Enter and Backspace. Any other value is sent in braces, e.g. "5" becomes
        /// "{5}".
        /// </summary>
        private void NumKeyboard_Click(object sender, EventArgs e)
        {
            string keyborad = ((ButtonEx)sender).buttonValue;
            try
            {
                if (keyborad == "enter")
                {
                    SendKeys.Send("{Enter}");
                }
                else if (keyborad == "del")
                {
                    SendKeys.Send("{BACKSPACE}");
                }
                else
                {
                    SendKeys.Send("{" + keyborad + "}");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
    }
}
