/*
 * Reprices one food-order line for a member price type. It fetches a sale price from BizPrice
 * using the item, unit, quantity, member and the form's isIntegral and vipInfo state, then builds
 * the line amount. System settings decide whether that amount is doubled and rounded. Price-based
 * items then have the new price applied, but only if it beats the current price or isCancelVip is
 * set. The price must also pass purchase-price and minimum-price checks before price, amount,
 * rounding and sale-sheet data are written back to the item control.
 */
using System.Data;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Transfer;
using System.Data.OleDb;
using MILELOR.Cloud.POS.ResourcesEx;

namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmMainFood : System.Windows.Forms.Form
    {
        #region 自定义方法
        //修改商品单价
        private void ChangePrice(UserItemFood uItem, string vipType)
        {
            string filType = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("IsMoneyRudPriceAmt", false);

            #region 取VIP价格
            decimal sale_amt = 0;
            decimal? newRoundAmt = null;
            // The amount below multiplies the unit price by the quantity, e.g. 12.5 × 2 gives 25.
            MILELOR.Cloud.POS.Model.SalePriceRet salePriceRet = MILELOR.Cloud.POS.BLL.BizPrice.GetSalePrice(uItem.itemInfo, uItem.unit_type, vipType, isIntegral, uItem.item_qty, vipInfo, new decimal?(0));
            sale_amt = salePriceRet.Price.Value * uItem.item_qty;
            string eleIsDouPrice = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("eleIsDouPrice", false);
            // The amount is doubled only for items with item_flag "01" when eleIsDouPrice is "1",
            // and never when itemcs_flag is "1".
            if (uItem.itemInfo.item_flag == "01" && eleIsDouPrice == "1" && uItem.itemInfo.itemcs_flag != "1")//是否电子称替换也翻倍
            {
                sale_amt = sale_amt * 2;
            }
            if (filType == "2")
            {
                decimal decSaleAmt = MILELOR.Cloud.POS.BLL.BizPrice.GetPosdecimal(sale_amt);
                if (decSaleAmt != sale_amt)
                {
                    // round_amt keeps what rounding removed; if GetPosdecimal turned 25.37 into
                    // 25.30, this would be 0.07. It stays null when rounding changes nothing, so
                    // the item's existing round_amt is kept.
                    newRoundAmt = sale_amt - decSaleAmt;
                }
                sale_amt = decSaleAmt;
            }
            #endregion

            #region 会员调价
            // When this holds, price, amount and SpecType stay as they were, and only is_integral
            // is refreshed.
            if (uItem.itemInfo.zk_flag == "0" || (uItem.itemInfo.itemcs_flag == "1" && salePriceRet.SaleType != "40")) //折扣使用还是价格使用
            {
            }
            else//价格使用
            {
                // isCancelVip forces the fetched price to be applied even when it is not lower
                // than the current sale_prc.
                if (salePriceRet.Price.Value < uItem.sale_prc || isCancelVip)//会员价和特卖价比，比特卖价便宜或者取消VIP价格
                {
                    //限制进价
                    decimal inrateed = 0;
                    int item_id = uItem.itemInfo.item_id;
                    MILELOR.Cloud.POS.Model.ItemPrice ItemPriceObj = BizPrice.GetInPrice(item_id);
                    // For unit types other than A and B, inrateed stays 0, so the purchase-price
                    // check cannot stop the price.
                    if (uItem.unit_type == "A")
                    {
                        inrateed = BizCommon.GetInPriceOfBranch("A", uItem.itemInfo.item_id, ItemPriceObj.in_prc);
                    }
                    else if (uItem.unit_type == "B")
                    {
                        inrateed = BizCommon.GetInPriceOfBranch("B", uItem.itemInfo.item_id, ItemPriceObj.big_inprc);
                    }

                    // The unit price is compared here, not the possibly doubled or rounded line
                    // amount.
                    if (salePriceRet.Price.Value < inrateed)
                    {
                        string lessinPrice = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("lessinPrice", false);
                        if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")//不允许
                        {
                            MessageBoxEx.Show("不能低于进价", "", false);
                            // Clearing SpecType on refusal leaves the line without a special-sale
                            // marker.
                            uItem.SpecType = "";
                            return;
                        }
                        else if (lessinPrice == "1")//允许弹窗让改价
                        {
                        }
                        else if (lessinPrice == "2")//弹框提示，允许低于进价销售
                        {
                            DialogResult dr = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (dr == DialogResult.No)
                            {
                                uItem.SpecType = "";
                                return;
                            }
                        }
                    }

                    decimal decLowSalePrc = 0;
                    if (uItem.unit_type == "A")
                        decLowSalePrc = uItem.itemInfo.lowsale_prc;
                    else if (uItem.unit_type == "B")
                        decLowSalePrc = uItem.itemInfo.lowsale_prc * uItem.itemInfo.unit_factor;

                    // A lowsale_prc of zero or less turns this check off.
                    if (salePriceRet.Price.Value < decLowSalePrc && decLowSalePrc > 0)
                    {
                        MessageBoxEx.Show("不能低于最低售价", "", false);
                        return;
                    }

                    // Every check has passed by this point, so the new price, amount and
                    // sale-sheet details are committed together.
                    uItem.sale_prc = salePriceRet.Price.Value;
                    uItem.sale_amt = sale_amt;
                    if (newRoundAmt.HasValue)
                        uItem.round_amt = newRoundAmt.Value;
                    uItem.SpecType = salePriceRet.SaleType;
                    uItem.SpecSheet = salePriceRet.SaleSheet_no;
                }
            }
            // is_integral is copied on every path that reaches here, even when the price itself
            // was left unchanged.
            uItem.is_integral = salePriceRet.Is_integral;
            ((System.Windows.Forms.Control)uItem).Update();
            #endregion
        }
        #endregion
    }
}
