/*
 * Re-prices one sale row when its size changes. The constructor keeps only the first row of the
 * list it gets, and UpdateSize does nothing when there is none. UpdateSize picks a base price from
 * the size's room, VIP and desk prices according to the desk type and VIP sale way, passes it
 * through BizPrice.GetSalePrice, then writes price, display price, rounded amount and rounding
 * difference onto the row and repaints it.
 */
using System.Collections.Generic;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS
{
    public class FrmMainSize
    {
        private BizSale biz = new BizSale();
        private UserItemFood uFood = null;

        public FrmMainSize(List<UserItemFood> uFoodLst)
        {
            // A null or empty list leaves uFood null, so every later UpdateSize call is a no-op.
            if (uFoodLst != null && uFoodLst.Count > 0)
            {
                uFood = uFoodLst[0];
            }
        }

        /// <summary>
        /// 更新规格
        /// </summary>
        /// <param name="sizeInfo"></param>
        /// <param name="vipType"></param>
        /// <param name="deskInfo"></param>
        /// <param name="vip_info"></param>
        internal void UpdateSize(bi_sizeParam sizeInfo, string vipType, bi_deskroom_statusParam deskInfo, vip_infoParam vip_info)
        {
            if (uFood != null)
            {
                decimal orgPrice = sizeInfo.sale_prc.ToDecimal();
                // dispOrgPrice keeps the price before any VIP adjustment; it becomes the row's
                // org_prc and disorg_prc.
                decimal dispOrgPrice = sizeInfo.sale_prc.ToDecimal();
                vip_typeinfo vipTypeInfo = null; // 获取会员折扣方式
                // Without desk information the size's plain sale price is used and no VIP rule
                // applies at this step.
                if (deskInfo != null)
                {
                    if (!string.IsNullOrWhiteSpace(vipType))
                    {
                        vipTypeInfo = BizVipInfo.GetVipType(vipType);
                    }

                    PageQueryResult<bi_deskroom_typeParam> drTypeInfo = biz.GetDeskRoomType(deskInfo.drtype_no);
                    if (drTypeInfo != null && drTypeInfo.Result != null)
                    {
                        // Desk type flag "0" prices by room: house_prc, falling back to sale_prc
                        // when zero.
                        if (drTypeInfo.Result.dr_flag == "0")
                        {
                            orgPrice = sizeInfo.house_prc.ToDecimal();
                            orgPrice = orgPrice == 0 ? sizeInfo.sale_prc.ToDecimal() : orgPrice;
                            dispOrgPrice = orgPrice;
                            if (vipTypeInfo != null)
                            {
                                if (vipTypeInfo.sale_way == "00")
                                {
                                    // Sale way "00" discounts the plain sale price, not the room
                                    // price, e.g. 20 × 0.9 = 18.
                                    orgPrice = sizeInfo.sale_prc.ToDecimal() * vipTypeInfo.discount.ToDecimal();
                                }
                                else
                                {
                                    // Other sale ways use the first non-zero of viphouse_prc,
                                    // house_prc and sale_prc.
                                    orgPrice = sizeInfo.viphouse_prc.ToDecimal();
                                    orgPrice = orgPrice == 0 ? sizeInfo.house_prc.ToDecimal() : orgPrice;
                                    orgPrice = orgPrice == 0 ? sizeInfo.sale_prc.ToDecimal() : orgPrice;
                                }
                            }
                        }
                        else
                        {
                            orgPrice = sizeInfo.sale_prc.ToDecimal();
                            dispOrgPrice = orgPrice;
                            if (vipTypeInfo != null)
                            {
                                //价格方案+折扣：实销价=价格方案*折扣
                                if (vipTypeInfo.sale_way == "00")
                                {
                                    orgPrice = orgPrice * vipTypeInfo.discount.ToDecimal();
                                }
                                else
                                {
                                    //价格方案+桌台价格：实销价=桌台价格设置
                                    orgPrice = sizeInfo.vipdesk_prc.ToDecimal();
                                    // A zero vipdesk_prc falls back to sale_prc.
                                    orgPrice = orgPrice == 0 ? sizeInfo.sale_prc.ToDecimal() : orgPrice;
                                }
                            }
                        }
                    }
                }


                bool is_integral = false;
                if (vip_info != null)
                {
                    vipType = vip_info.viptype_no;
                    // 获取积分
                    is_integral = vip_info.is_integral == "1" ? true : false;
                }

                // 获取规格的永久优惠价
                string roomType = string.Empty;
                if (deskInfo != null)
                {
                    roomType = deskInfo.drtype_no;
                }
                // The chosen price is passed as the base for GetSalePrice with unit "A"; when it
                // succeeds its price replaces both the row price and orgPrice, otherwise the row
                // keeps orgPrice.
                SalePriceRet priceSet = BizPrice.GetSalePrice(uFood.itemInfo, orgPrice, sizeInfo.item_size, "A", SysParam.vip_type, is_integral, roomType);
                if (priceSet.bResult)
                {
                    uFood.sale_prc = priceSet.Price.Value;
                    orgPrice = priceSet.Price.Value;
                    uFood.is_integral = priceSet.Is_integral;
                }
                else
                {
                    uFood.sale_prc = orgPrice;
                }
                uFood.item_size = sizeInfo.item_size;
                uFood.disorg_prc = dispOrgPrice;
                uFood.org_prc = dispOrgPrice;

                string IsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt");
                decimal posAmt = 0;

                // Mode "1" rounds the unit price and stores the per-unit difference times quantity
                // in ml_amt, e.g. if 12.34 rounds to 12.3, three units give ml_amt 0.12 and
                // sale_amt 36.9.
                if (IsMoneyRudPriceAmt == "1")
                {
                    posAmt = BizPrice.GetPosdecimal(orgPrice); //四舍五入
                    uFood.ml_amt = (orgPrice - posAmt) * uFood.item_qty;
                    uFood.sale_amt = posAmt * uFood.item_qty;
                }
                else if (IsMoneyRudPriceAmt == "2")
                {
                    // Mode "2" rounds the whole line amount once and keeps the difference in
                    // ml_amt.
                    posAmt = BizPrice.GetPosdecimal(uFood.sale_prc * uFood.item_qty);
                    uFood.ml_amt = (uFood.sale_prc * uFood.item_qty) - posAmt;
                    uFood.sale_amt = posAmt;
                }
                else
                {
                    // Any other mode stores the unrounded amount and leaves ml_amt unchanged.
                    uFood.sale_amt = uFood.sale_prc * uFood.item_qty;
                }
                uFood.Refresh();
            }
        }
    }
}
