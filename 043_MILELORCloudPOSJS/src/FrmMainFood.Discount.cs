/*
 * Manages the food-ordering form's list of sale lines and the actions taken on it. It lays out and
 * pages the item rows and reads the selected row's tastes and id. It also swaps a dish inside a
 * set meal, applies or cancels discounts on the selected row or on every row, records other
 * payments, and toggles the window size. Most handlers find their target by scanning
 * pnlSaleDetail.Controls for the UserItemFood whose Checked is true. They then change that row's
 * price, quantity or SpecType and call StatisTotal so the totals follow. TestNet loops endlessly,
 * updating SysPara.Net, SysPara.Key and oldNet, and writes its labels through Invoke when called
 * off the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using System.Threading;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.JS.Properties;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.ResourcesEx;

namespace MILELOR.Cloud.POS.JS
{
    /// <summary>
    /// 点菜
    /// </summary>
    public partial class FrmMainFood : Form
    {
#region 点击销售商品明细

        /// <summary>
        /// 设置按钮位置
        /// </summary>
        private void SetUpButton()
        {
            // Holds the total height the rows will need after resizing; it is compared with the
            // panel height to decide whether the page bar is needed.
            int m_SumHeight = 0;
            foreach (Control item in pnlSaleDetail.Controls)
            {
                if (item is UserItemFood)
                {
                    if (((UserItemFood)item).tasteInfos != null && ((UserItemFood)item).tasteInfos.Count > 0)
                    {
                        // A row with tastes is reset to the base 60 and grows by 20 per taste; for
                        // example, 3 tastes gives 60 + 3 × 20 = 120.
                        item.Height = 60;
                        // The sum is taken after the reset to 60 but before the row grows, so the
                        // taste height is counted once; swapping this line with the next would
                        // count it twice.
                        m_SumHeight += item.Height + (((UserItemFood)item).tasteInfos.Count * 20);
                        item.Height = item.Height + (((UserItemFood)item).tasteInfos.Count * 20);
                    }
                    else if (((UserItemFood)item).tasteInfos != null && ((UserItemFood)item).tasteInfos.Count == 0)
                    {
                        // A row with an empty taste list gets the fixed base height of 60.
                        item.Height = 60;
                        m_SumHeight += item.Height;
                    }
                    else
                    {
                        // A row whose tasteInfos is null keeps whatever height it already has and
                        // is counted as is.
                        m_SumHeight += item.Height;
                    }
                }
            }

            // The page bar takes its height from the list panel, whose height is set from the page
            // bar's position, so repeated calls do not keep shrinking pnlSaleDetail.
            if (m_SumHeight > pnlSaleDetail.Height)
            {
                pnlPage.Visible = true;
                // The list panel now ends one page-bar height above the bar's top, leaving room
                // for the visible bar.
                pnlSaleDetail.Height = pnlPage.Top - pnlSaleDetail.Top - pnlPage.Height;
                itemInfo.ShowUpPageLine(pnlSaleDetail, 0);
            }
            else
            {
                // With no paging, the list panel stretches down to the top of the hidden page bar.
                pnlSaleDetail.Height = pnlPage.Top - pnlSaleDetail.Top;
                pnlPage.Visible = false;
                itemInfo.ShowAllPageLine(pnlSaleDetail, 0);
            }
        }

        /// <summary>
        /// 获取菜的口味列表
        /// </summary>
        /// <returns></returns>
        public List<bi_taste> GetTaste()
        {
            // Starts as an empty list, so the result is empty when no row is checked; if several
            // rows are checked, the last one in control order wins because the loop does not
            // break.
            List<bi_taste> obj = new List<bi_taste>();
            try
            {
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (item is UserItemFood)
                    {
                        if (((UserItemFood)item).Checked == true)
                        {
                            // Hands back the row's own list instance, so a caller changing it
                            // changes that row's tastes; the result is null if the checked row's
                            // tasteInfos is null.
                            obj = ((UserItemFood)item).tasteInfos;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the error is logged and whatever was assigned so far is
                // returned.
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
            return obj;
        }

        /// <summary>
        /// 获取菜
        /// </summary>
        /// <returns></returns>
        public int GetItem()
        {
                // -1 means no row is checked; with several checked rows, the item_id of the last
                // one is returned.
                int obj = -1;
            try
            {
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (item is UserItemFood)
                    {
                        if (((UserItemFood)item).Checked == true)
                        {
                            obj = ((UserItemFood)item).itemInfo.item_id;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
            return obj;
        }
        #endregion

#region 点击获取商品明细

        private void btnDetailcs_Click(object sender, EventArgs e)
        {
            // Adding items is blocked only when selling in SaleNoReturn mode with isNoPayRet set;
            // otherwise the product window opens.
            if (sellWay == SellWay.SaleNoReturn && isNoPayRet)
                MessageBoxEx.Show(this, "按单退货不允许添加商品！", "", false);
            else
                ShowFrom(ShowWindow.ProductSaleCS_winForm, null, null);
        }
#endregion

#region 点击上页
        
        private void btnPageUp_Click(object sender, EventArgs e)
        {
            itemInfo.ShowUpPageLine(pnlSaleDetail, 0);
        }
#endregion

#region 点击下页

        private void btnNext_Click(object sender, EventArgs e)
        {
            itemInfo.ShowNextPageLine(pnlSaleDetail, 0);
        }
#endregion 

#region 点击换菜

        ///<summary>
        /// 换菜
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            // The swap needs the "AO" permission; a refusal returns without a message.
            bool ischain = AuthOper.Authorized("AO");
            if (!ischain)
            {
                return;
            }
            try
            {
                // Only a checked row whose itemcs_flag is "1" may be swapped; any other row, or no
                // checked row, shows a message and stops.
                UserItemFood obj = GetCheckItem();
                if (obj != null)
                {
                    string itemcs_flag = obj.itemInfo.itemcs_flag;
                    if (itemcs_flag != "1")
                    {
                        MessageBoxEx.Show("非套菜无法换菜！","", false);
                        return;
                    }
                }
                else
                {
                    MessageBoxEx.Show("请选择菜品！", "", false);
                    return;
                }
            }
            catch (Exception ex)
            {
                // An exception here is only logged, and the change window still opens below.
                Log.WriteLog(this.GetType(), ex);
            }
            ShowFrom(ShowWindow.ProductChangeCS_winForm, null, null);
        }

        private ChangeParam frmChange_GetChangeEvent()
        {
            // Returned with default values when no row is checked.
            ChangeParam obj = new ChangeParam();
            try
            {
                UserItemFood cs_obj = GetCheckItem();
                if (cs_obj != null)
                {
                    string itemcs_flag = cs_obj.itemInfo.itemcs_flag;
                    if (itemcs_flag == "1")
                    {
                        // A set-meal row reports its child_id and main_id, and salePrice is set to
                        // -1 instead of the row price.
                        obj.ChildId = cs_obj.itemInfo.child_id;//换子菜需要主键
                        obj.ItemId = cs_obj.itemInfo.main_id;
                        obj.salePrice = -1;
                    }
                    else
                    {
                        // Any other row reports its own item_id and current sale_prc.
                        obj.ItemId = cs_obj.itemInfo.item_id;
                        obj.salePrice = cs_obj.itemInfo.sale_prc;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
            return obj;
        }

        /// <summary>
        /// 换菜的商品信息
        /// </summary>
        void frmChange_GetChangeItem(ShowWindow frm, bi_item itemInfo, decimal qty, decimal pri)
        {
            try
            {
                bool isPrimary = false;
                decimal cs_qty = 1;
                string primaryId = string.Empty;
                #region 套菜不能换成已经存在的菜品
                // Group number of the checked row; it stays -1 if none is checked.
                int order = -1;
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (((UserItemFood)item).Checked == true)
                    {
                        order = ((UserItemFood)item).Order;
                        break;
                    }
                }
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    // Refuses the swap when a row with the same item_id and main_id already exists
                    // in the checked row's Order group.
                    if (((UserItemFood)item).itemInfo.item_id == itemInfo.item_id && ((UserItemFood)item).itemInfo.main_id == itemInfo.main_id && order == ((UserItemFood)item).Order)
                    {
                        MessageBoxEx.Show(this, "不允许换成已存在的子菜", "", false);
                        return;
                    }
                }
                #endregion
                // Finds how many sets are ordered: cs_qty becomes the quantity of the primary row
                // sharing the checked row's Order, or stays 1 if there is none.
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (item is UserItemFood)
                    {
                        if (((UserItemFood)item).Checked == true)
                        {
                            foreach (Control item1 in pnlSaleDetail.Controls)
                            {
                                isPrimary = ((UserItemFood)item1).itemInfo.isPrimary;
                                if (isPrimary && ((UserItemFood)item1).Order == ((UserItemFood)item).Order)
                                {
                                    cs_qty = ((UserItemFood)item1).item_qty;
                                }
                            }
                        }
                    }
                }

                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (item is UserItemFood)
                    {
                        if (((UserItemFood)item).Checked == true)
                        {
                         
                            string itemcs_flag = ((UserItemFood)item).itemInfo.itemcs_flag;
                            decimal t_qty = ((UserItemFood)item).item_qty;
                            // The primary row of a set meal is never replaced; the method returns
                            // silently.
                            if (itemcs_flag == "1")
                            {
                                if (((UserItemFood)item).itemInfo.isPrimary)
                                {
                                    return;
                                }
                            }

                            // The replacement must not have item_status "00" and must have
                            // sale_flag "1".
                            if (itemInfo.item_status == "00")
                            {
                                MessageBoxEx.Show(this, "商品[" + itemInfo.item_name + "]已停用,不能销售！", "", false);
                                return;
                            }
                            if (itemInfo.sale_flag != "1")
                            {
                                MessageBoxEx.Show(this, "商品[" + itemInfo.item_name + "]不可销售！", "", false);
                                return;
                            }

                            // The replacement inherits isPrimary from the row it replaces, so the
                            // set's structure is kept.
                            isPrimary = ((UserItemFood)item).itemInfo.isPrimary;
                            primaryId = ((UserItemFood)item).PrimaryId;
                            itemInfo.isPrimary = isPrimary;
                            // Accepted only when both child ids match or the replacement's
                            // child_id is 0 or less, and never when the row's child_id is positive
                            // while the replacement's is negative. For example, row 5 with new 5
                            // or 0 passes, while new 7 or -1 fails.
                            if (!(((UserItemFood)item).itemInfo.child_id == itemInfo.child_id || itemInfo.child_id <= 0) || (((UserItemFood)item).itemInfo.child_id > 0 && itemInfo.child_id < 0))
                            {
                                MessageBoxEx.Show(this, "不是该菜品的可换菜，请重新选择", "", false);
                                // Reopens the change window through btnChange_Click, which asks
                                // for the "AO" permission again.
                                btnChange_Click(null, null);
                                return;
                            }
                            // The per-set quantity is scaled by the number of sets. For example,
                            // qty 1, cs_qty 3 and pri 12 give item_qty 3 and sale_amt 36; Math.Abs
                            // keeps the amount non-negative.
                            if (!FrmCommon.CheckQty(itemInfo, qty * cs_qty, sellWay)) return;
                            ((UserItemFood)item).itemInfo = itemInfo;
                            ((UserItemFood)item).item_qty = qty * cs_qty;
                            ((UserItemFood)item).sale_prc = pri;
                            ((UserItemFood)item).sale_amt = Math.Abs(qty * cs_qty * pri);
                            // Totals are recomputed as soon as the row changes, before the loop
                            // exits.
                            StatisTotal();

                            break;
                        }
                    }
                }
                // Returns to the main product window after a swap or when no row is checked; the
                // early returns above skip this.
                ShowFrom(ShowWindow.ProductSale_winForm, null, null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

#endregion

#region 点击折扣

        ///<summary>
        /// 设置点菜界面折扣金额
        /// </summary>
        /// <param name="param">折扣金额，金额和比率</param>
        private void frmDiscount_SetDiscountValue(DiscountParam param)
        {
            // A fraction that later multiplies each row's sale_prc to give its new price.
            decimal discountPer = 0;
            // When IsMoreDiscount is "1", a row already marked with SpecType "31" cannot be
            // discounted again.
            string isMultiple = BizSystem.GetValue("IsMoreDiscount");

            try
            {
                switch (param.disWay)
                {
                    case "discountAmt"://折扣金额
                        // Amount mode turns the entered value into a ratio of dPaidTotal, e.g. 20
                        // / 80 = 0.25. A zero dPaidTotal throws DivideByZeroException, which is
                        // logged by the catch below.
                        discountPer = param.disValue / dPaidTotal;
                        break;
                    case "discountRate"://折扣比率
                        // Rate mode reads the value as a percentage, e.g. 85 becomes 0.85.
                        discountPer = param.disValue / 100;
                        break;
                }

                //只折明细
                if (param.disType == "discount")
                {
                    if (!param.isdisCancel)
                    {
                        // Applying needs the "AA" permission checked against the entered value;
                        // cancelling skips the check.
                        bool isDiscount = AuthOper.Authorized("AA", param.disValue);
                        if (!isDiscount)
                        {
                            return;
                        }
                    }
                    foreach (Control item in pnlSaleDetail.Controls)
                    {
                        if(!(item is UserItemFood)) continue;
                        if (!((UserItemFood)item).Checked) continue;

                        // Only plain items (itemcs_flag "0") or the primary row of a set meal are
                        // priced; set-meal child rows are skipped.
                        if (!(((UserItemFood)item).itemInfo.itemcs_flag == "0" || (((UserItemFood)item).itemInfo.itemcs_flag == "1" && ((UserItemFood)item).itemInfo.isPrimary))) continue;

                        if (param.isdisCancel)
                        {
                            //取消折扣
                            decimal prc = 0;
                            ((UserItemFood)item).SpecType = "";
                            // Cancelling clears SpecType. For item_flag "01" or "03" it restores
                            // org_prc; other rows are re-priced by GetSalePrice with unit "A",
                            // falling back to itemInfo.sale_prc when that fails.
                            if (((UserItemFood)item).itemInfo.item_flag == "01" || ((UserItemFood)item).itemInfo.item_flag == "03")
                            {
                                //退：恢复状态
                                prc = ((UserItemFood)item).org_prc;
                            }
                            else
                            {
                                //恢复价格
                                SalePriceRet ret = BizPrice.GetSalePrice(((UserItemFood)item).itemInfo, "A", vipType, isIntegral, ((UserItemFood)item).item_qty, vipInfo);
                                if (ret.bResult) prc = ret.Price.Value;
                                else prc = ((UserItemFood)item).itemInfo.sale_prc;
                            }

                            BizPrice.ChangePrice(((UserItemFood)item), prc);

                        }
                        else if (((UserItemFood)item).itemInfo.zk_flag == "1")
                        {
                            #region 判断是否允许折扣和折扣是否低于进价
                            // With IsMoreDiscount set to "1", a row already carrying "31" stops
                            // the whole operation.
                            if (isMultiple == "1" && ((UserItemFood)item).SpecType == "31")
                            {
                                MessageBoxEx.Show("商品已经折扣，不允许再次折扣", "", false);
                                return;
                            }
                            decimal inprice = 0;
                            decimal disamt = 0;

                            // The cost floor comes from the branch purchase price for unit "A" or
                            // "B". Any other unit_type leaves inprice at 0, so the floor check
                            // cannot trigger.
                            int item_id = ((UserItemFood)item).itemInfo.item_id;
                            ItemPrice price = BizPrice.GetInPrice(item_id);
                            if (((UserItemFood)item).unit_type == "A")
                            {
                                inprice = BizCommon.GetInPriceOfBranch("A", ((UserItemFood)item).itemInfo.item_id, price.in_prc);
                            }
                            else if (((UserItemFood)item).unit_type == "B")
                            {
                                inprice = BizCommon.GetInPriceOfBranch("B", ((UserItemFood)item).itemInfo.item_id, price.big_inprc);
                            }
                            // In amount mode the entered value itself becomes this row's new
                            // price. In rate mode the price is scaled, e.g. 40 × 0.85 = 34.
                            if (param.disWay == "discountAmt")
                            {
                                disamt = param.disValue;
                            }
                            else
                            {
                                disamt = ((UserItemFood)item).sale_prc * discountPer;
                            }
                            // lessinPrice decides below-cost prices: empty or "0" refuses with a
                            // message, "1" allows silently, "2" asks, and any other value proceeds
                            // without asking.
                            if (disamt < inprice)
                            {
                                string islessin = BizSystem.GetValue("lessinPrice");
                                if (string.IsNullOrEmpty(islessin) || islessin == "0")
                                {
                                    MessageBoxEx.Show("不能低于进价", "", false);
                                    return;
                                }

                                if (islessin == "1")
                                {
                                }
                                else if (islessin == "2")
                                {
                                    DialogResult result = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                    if (result == DialogResult.No)
                                    {
                                        return;
                                    }
                                }
                            }
                            #endregion
                            // SpecType "31" marks the row as discounted; IsMoreDiscount and
                            // isHasDiscount test for it.
                            BizPrice.ChangePrice(((UserItemFood)item), disamt);
                            ((UserItemFood)item).SpecType = "31";

                        }
                        else
                            MessageBoxEx.Show(this, string.Format("[{0}]不允许折扣", ((UserItemFood)item).itemInfo.item_name), "", false);
                    }
                }
                //折扣所有商品
                if (param.disType == "alldiscount")
                {
                    // With IsMoreDiscount "1", an existing "31" row on any eligible line refuses a
                    // whole-order discount before any row changes.
                    bool ishasDiscout = isHasDiscount(param);
                    if (isMultiple == "1" && ishasDiscout)
                    {
                        MessageBoxEx.Show("当前已有商品存在折扣，不允许再次折扣", "", false);
                        return;
                    }
                    if (!param.isdisCancel)
                    {
                        // Needs the "A7" permission checked against the percentage. For example,
                        // rate 85 checks 85, and an amount of 20 on 80 checks 25.
                        bool isDiscount = AuthOper.Authorized("A7", discountPer*100);
                        if (!isDiscount)
                        {
                            return;
                        }
                    }
                    foreach (Control item in pnlSaleDetail.Controls)
                    {
                        if(!(item is UserItemFood)) continue;
                        // Rows with a zero sale_amt are left untouched.
                        if(((UserItemFood)item).sale_amt == 0) continue;
                        

                        if (!(((UserItemFood)item).itemInfo.itemcs_flag == "0" || (((UserItemFood)item).itemInfo.itemcs_flag == "1" && ((UserItemFood)item).itemInfo.isPrimary))) continue;
                        
                            if (param.isdisCancel)
                            {
                                #region 取消折扣
                                decimal prc = 0;
                                ((UserItemFood)item).SpecType = "";
                                //取消折扣
                                if (((UserItemFood)item).itemInfo.item_flag == "01" || ((UserItemFood)item).itemInfo.item_flag == "03")
                                {
                                    //退：恢复状态
                                    prc = ((UserItemFood)item).org_prc;
                                }
                                else
                                {
                                    //恢复价格
                                    SalePriceRet ret = BizPrice.GetSalePrice(((UserItemFood)item).itemInfo, "A", vipType, isIntegral, ((UserItemFood)item).item_qty, vipInfo);
                                    if (ret.bResult) prc = ret.Price.Value;
                                    else prc = ((UserItemFood)item).itemInfo.sale_prc;
                                }

                                BizPrice.ChangePrice(((UserItemFood)item), prc);
                                #endregion

                            }
                           
                            else if (((UserItemFood)item).itemInfo.zk_flag == "1")
                            {
                                #region 允许折扣，折扣是否低于进价
                                decimal inprice = 0;
                                decimal disamt = 0;

                                int item_id = ((UserItemFood)item).itemInfo.item_id;
                                ItemPrice price = BizPrice.GetInPrice(item_id);
                                if (((UserItemFood)item).unit_type == "A")
                                {
                                    inprice = BizCommon.GetInPriceOfBranch("A", ((UserItemFood)item).itemInfo.item_id, price.in_prc);
                                }
                                else if (((UserItemFood)item).unit_type == "B")
                                {
                                    inprice = BizCommon.GetInPriceOfBranch("B", ((UserItemFood)item).itemInfo.item_id, price.big_inprc);
                                }
                                // Every row is scaled by discountPer here, even in amount mode.
                                // For example, 20 on an order of 80 gives 0.25, so a 40 row
                                // becomes 10.
                                disamt = ((UserItemFood)item).sale_prc * discountPer;
                                if (disamt < inprice)
                                {
                                    string islessin = BizSystem.GetValue("lessinPrice");
                                    if (string.IsNullOrEmpty(islessin) || islessin == "0")
                                    {
                                        // Unlike the single-row case, this refusal shows no
                                        // message, and rows already re-priced earlier in the loop
                                        // keep their new prices.
                                        return;
                                    }

                                    if (islessin == "1")
                                    {
                                    }
                                    else if (islessin == "2")
                                    {
                                        DialogResult msgResult = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                        if (msgResult == DialogResult.No)
                                        {
                                            return;
                                        }
                                    }
                                }
                                BizPrice.ChangePrice(((UserItemFood)item), disamt);
                                ((UserItemFood)item).SpecType = "31";
                                #endregion
                            }
                       
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
            finally
            {
                
                // Runs on every exit, including early returns and logged exceptions, so totals
                // always match the rows' current prices.
                StatisTotal();
            }
        }

        /// <summary>
        /// Reports whether any plain or primary row carries SpecType "31". In cancel mode it
        /// returns false at the first eligible row without checking further.
        /// </summary>
        private bool isHasDiscount(DiscountParam param)
        {
            bool isHasDiscount = false;
            foreach (Control item in pnlSaleDetail.Controls)
            {
                if (((UserItemFood)item).itemInfo.itemcs_flag == "0" || (((UserItemFood)item).itemInfo.itemcs_flag == "1" && ((UserItemFood)item).itemInfo.isPrimary))
                {
                    if (param.isdisCancel)
                    {
                        isHasDiscount = false;

                        return isHasDiscount;
                    }
                    if (((UserItemFood)item).SpecType == "31")
                    {
                        isHasDiscount = true;
                        return isHasDiscount;
                    }
                }
            }
            return isHasDiscount;
        }
#endregion

#region 点击赠送
        public void freeOrder_ResultFreeAmt(decimal freeAmt)
        {
            // Stores the free amount for StatisTotal to use when it recomputes the totals.
            this.FreeAmt = freeAmt;
            StatisTotal();
        }
        #endregion

#region 点击其他付款方式

        /// <summary>
        /// 其他付款
        /// </summary>
        private void btnOtherPayWay_Click(object sender, EventArgs e)
        {
            // Other payment methods need the "A1" permission; a refusal returns silently.
            bool isOthPaySave = AuthOper.Authorized("A1");
            if (!isOthPaySave)
            {
                return;
            }
            string PosMustInputSaleNo = BizSystem.GetValue("PosMustInputSaleNo");
            string inputItemNo = BizSystem.GetValue("PosMustInputItemNo");
            string inputToItem = BizSystem.GetValue("PosMustInputToItem");
            // When PosMustInputItemNo is "1", the salesperson requirement is dropped entirely.
            if (inputItemNo == "1")
            {
                PosMustInputSaleNo = "0";
            }
            else if (PosMustInputSaleNo == "1" && inputToItem == "1")
            {
                List<pos_detailtaste> lstTaste = null;
                var pos_detail = GetSaleDetail(ref lstTaste);
                int isSale = 0;
                foreach (var item in pos_detail)
                {
                    if (!string.IsNullOrWhiteSpace(item.sale_man))
                    {
                        isSale = isSale + 1;
                        break;
                    }
                }
                if (isSale == 0)
                {
                    MessageBoxEx.Show(this, "没有任何商品选择营业员！", "", false);
                    return;
                }
                else
                {
                    PosMustInputSaleNo = "0";
                }
            }
            // If a salesperson is still required and none is set, the "A8" permission is asked
            // for, then FrmSaleMan collects one and the choice is logged.
            if (PosMustInputSaleNo == "1" && string.IsNullOrEmpty(saleMan))
            {
                using (FrmSaleMan frm = new FrmSaleMan())
                {
                    isOthPaySave = AuthOper.Authorized("A8");
                    if (!isOthPaySave)
                    {
                        return;
                    }
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.TopMost = true;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        lblSaleMan.Text = frm.saleManName;
                        saleMan = frm.saleMan;
                        BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx(LogType.OtherPay), sheet_no = sheetNo, oper_txt = frm.saleManName + "(" + frm.saleMan + ")" });
                    }
                }
                // Cancelling the salesperson dialog leaves saleMan empty and the payment window is
                // not opened.
                if (string.IsNullOrEmpty(saleMan))
                {
                    return;
                }
            }
            ShowFrom(ShowWindow.OtherPayWay_winForm, null, null);
        }

        void frmPay_ResultPay(vip_infoResult vipInfo, string payWay, decimal payAmt, string transNo)
        {
           
            try
            {
                pay_way = payWay;
                this.vipInfo = vipInfo;
                // The amount is added before validate so validation sees it, and it is subtracted
                // again if validation fails or the user answers No.
                otherAmt += payAmt;
             
                Result result = validate();
                if (!result.bResult)
                {
                    MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), "", true);
                    otherAmt -= payAmt;
                    return;
                }
                // A non-empty message on a successful validation is a warning that the user must
                // confirm.
                if (!string.IsNullOrEmpty(Utils.ToStringEx(result.oResult)))
                {
                    DialogResult msgResult = MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (msgResult == DialogResult.No)
                    {
                        otherAmt -= payAmt;
                        return;
                    }
                }
                // sheet_sort is the 1-based position of this payment in the pays list.
                pays.Add(new pos_pay { card_no = transNo, pay_amt = payAmt, pay_type = "01", pay_way = payWay, sheet_no = sheetNo, sheet_sort = pays.Count + 1, oper_date = saleDate, softid = SysPara.softid.ToString(), trade_no = transNo });
                // Payment way "101" also records the transaction number in tokenList, and "102"
                // increments debtCount.
                if (payWay.Equals("101")) tokenList.Add(transNo);
                if (payWay.Equals("102")) debtCount++;
                StatisTotal();
                // isSync is cleared for any way other than "100" whose numeric value is below 800.
                if (payWay != "100" && Utils.ToIntEx(payWay) < 800)
                    isSync = false;
                // Once StatisTotal leaves dPaidTotal at zero, the sale is saved straight away
                // through bntPay_Click.
                if (dPaidTotal == decimal.Zero)
                {
                    Log.WriteDebug(typeof(FrmMainFood), "结算完成，开始保存销售数据2");
                    txtPay.Text = Utils.ToStringEx(this.dPaidTotal);
                    bntPay_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        void frmPay_ResultPayWay(string PayWay, string PayWayName)
        {
            this.payWay = PayWay;
            this.payWayName = PayWayName;
        }
#endregion

        #region 窗体的最大化最小化
        private void picChangeWin_Click(object sender, EventArgs e)
        {
            try
            {
                // Toggles between maximized and normal, swapping the button image and moving
                // panlPayDisplay in front or behind.
                if (WindowState == FormWindowState.Normal)
                {
                    WindowState = FormWindowState.Maximized;
                    picChangeWin.BackgroundImage = Properties.Resources.最小化;
                    picChangeWin.Update();
                    panlPayDisplay.BringToFront();
                }
                else
                {
                    WindowState = FormWindowState.Normal;
                    picChangeWin.BackgroundImage = Properties.Resources.最大化;
                    picChangeWin.Update();
                    // The normal state is a strip at the screen's top-left, as wide as the screen
                    // and as tall as pnlTitle2.
                    this.Location = new Point(0, 0);
                    this.Size = new Size(Screen.GetBounds(this).Width, pnlTitle2.Height);
                    panlPayDisplay.SendToBack();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }
        #endregion

#region 网络检测
  
        /// <summary>
        /// 测试业务服务器是否连通
        /// </summary>
        /// <returns></returns>
        private bool TestBussNet()
        {
           // Tries the proxy first and falls back to the three services stored encrypted in the
           // app settings.
           bool bRet = PosProxy.TestNet();
           if (!bRet)
           {
               string Service2 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service2"]);
               string Service3 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service3"]);
               string Service4 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service4"]);
               bRet = BizCommon.TestNet(Service2, Service3, Service4);
           }
            return bRet;
        }

        private void SetNetText(string text)
        {
            // Invoke runs the assignment on the UI thread and waits for it; on the UI thread the
            // label is set directly.
            if (this.lblNet.InvokeRequired)
                this.lblNet.Invoke(new ThreadStart(delegate { this.lblNet.Text = text; }));
            else
                this.lblNet.Text = text;
        }

        /// <summary>
        /// This runs forever, every 2 seconds, on a worker thread; lblNet and lblUpdata are
        /// marshalled to the UI thread.
        /// </summary>
        private void TestNet()
        {
          // oldNet carries the state between passes, so logins and data updates happen only on
          // state changes.
          MILELOR.Cloud.POS.BLL.BizSysOper TestNetBridgeclsSysOper = new MILELOR.Cloud.POS.BLL.BizSysOper();
            MILELOR.Cloud.POS.Model.UserInfo userInfo = new MILELOR.Cloud.POS.Model.UserInfo();
            while (true)
            {
                try
                {
                    bool isRet = BizCommon.NetTest();
                    if (isRet)
                    {
                        // With no session key, a login is tried unless the last pass already
                        // failed to log in. A failed login is retried only after the network has
                        // dropped and returned.
                        if (string.IsNullOrEmpty(SysPara.Key))
                        {
                            if (oldNet != NetState.WaitLogin)
                            {
                                userInfo.iSoftid = SysPara.softid;
                                userInfo.sIsfast = "0";
                                userInfo.sUserId = SysPara.operId;
                                userInfo.sUserPwd = SysPara.Pwd;

                                SetNetText("正在登录...");

                                LoginUserResult lurRet = TestNetBridgeclsSysOper.LoginSvr(userInfo);
                                if (lurRet.bResult)
                                {
                                    SysPara.Net = true;
                                    SysPara.Key = lurRet.sKey;
                                    SetNetText("联网");
                                    // Data is updated after a login only when the previous state
                                    // was offline.
                                    if (oldNet == NetState.OFFLine)
                                    {
                                        
                                        UpdateData();
                                    }
                                    oldNet = NetState.Online;
                                }
                                else
                                {
                                    SetNetText("联网,未登录");
                                    SysPara.Net = false;
                                    ShowHideBntConNet();
                                    oldNet = NetState.WaitLogin;
                                }
                            }
                        }
                        else
                        {
                            // With a key already held, going online from any other state triggers
                            // UpdateData once.
                            SysPara.Net = true;
                            SetNetText("联网");
                            if (oldNet != NetState.Online)
                            {
                                UpdateData();
                            }
                            oldNet = NetState.Online;
                        }
                    }
                    else
                    {
                        SysPara.Net = false;
                        SetNetText("断网");
                        // Losing the network while waiting for login also calls ShowHideBntConNet.
                        if (oldNet == NetState.WaitLogin)
                            ShowHideBntConNet();
                        oldNet = NetState.OFFLine;
                    }

                    //显示未上传条数
                    int notUpTotal = bizSale.GetNotUpload();
                    // The pending-upload count is written through Invoke when needed, and any
                    // error inside that delegate is swallowed.
                    if (lblUpdata.InvokeRequired)
                        lblUpdata.Invoke(new ThreadStart(delegate
                        {
                            try
                            {
                                this.lblUpdata.Update();
                                this.lblUpdata.Text = Utils.ToStringEx(notUpTotal);
                            }
                            catch { }
                        }));
                    else
                        lblUpdata.Text = Utils.ToStringEx(notUpTotal);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainFood), ex);
                }
                // The 2-second pause also follows a logged exception, so failures do not spin the
                // loop.
                Thread.Sleep(2000);
            }
        }

   
#endregion
    }
}
