using System;
using System.Collections.Generic;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 购物车行（UserItemNew）的数量修改与数量统计；购物车集合由调用方（USaleCard）传入
    /// </summary>
    public class FrmCommonNew
    {
        /// <summary>
        /// 修改数量：需"A0"授权；按库存设置检查库存；退货数量记为负数；按新数量重算金额
        /// </summary>
        /// <returns>false时行不变</returns>
        public static bool ChangQty(UserItemNew uItem, decimal qty, SellWay sellWay, List<UserItemNew> listUserItem)
        {
            bool blRefu = false;
            try
            {
                if (!AuthOper.Authorized("A0"))
                {
                    return blRefu;
                }
                string rqty = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                string IsCheckStock = BizSystem.GetValue(SysIds.IsCheckStock);
                if ((IsCheckStock == "1" || IsCheckStock == "2") && uItem.itemInfo.cs_flag != "05")
                {
                    if (SysPara.Net)
                    {
                        // 本行数量变化加上购物车中该商品已有数量（基本单位）
                        decimal qorder = 0;
                        if (uItem.unit_type == "A")
                        {
                            qorder = GetItemQty(uItem, listUserItem) + (qty - uItem.item_qty);
                        }
                        else if (uItem.unit_type == "B")
                        {
                            qorder = GetItemQty(uItem, listUserItem) + uItem.itemInfo.unit_factor * (qty - uItem.item_qty);
                        }
                        if (!FrmCommon.CheckItemQty(null, uItem.itemInfo, qorder, sellWay))
                        {
                            return blRefu;
                        }
                    }
                    else
                    {
                        uItem.sale_memo = "离线无法获取实时库存";
                    }
                }

                if (sellWay == SellWay.ReturnGds)
                    qty = -Math.Abs(qty);

                uItem.item_qty = qty;
                if (SysPara.Instance.setupOpSet.PosMainStyle != 0)
                {
                    foreach (UserItemNew itemuserItem in listUserItem)
                    {
                        if (itemuserItem.Order == uItem.Order)
                        {
                            itemuserItem.item_qty = qty;
                        }
                    }
                }
                decimal amt = uItem.sale_prc * uItem.item_qty;
                amt = Utils.ToDecimal(Utils.ToStringAmtEx(amt, 2));
                if (rqty == "2" || rqty == "12")//重新计算商品金额
                {
                    decimal t = BizPrice.GetPosdecimal(amt);
                    t = Utils.ToDecimal(Utils.ToStringAmtEx(t, 2));
                    if (t != amt)
                    {
                        uItem.round_amt = amt - t;
                    }
                    amt = t;
                }
                uItem.sale_amt = amt;
                blRefu = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCommonNew), ex);
            }
            return blRefu;
        }

        /// <summary>
        /// 某商品在购物车中的数量（大单位按包装因子折成基本单位），主要是为检查库存；赠送行不计
        /// </summary>
        public static decimal GetItemQty(UserItemNew uItem, List<UserItemNew> listUserItem)
        {
            decimal itemQty = 0;
            foreach (UserItemNew userItem in listUserItem)
            {
                if (userItem.itemInfo.itemcs_flag == "1") continue;//赠送过滤
                if (userItem.itemInfo.item_id != uItem.itemInfo.item_id) continue;
                if (userItem.unit_type == "A")
                {
                    itemQty += Math.Abs(userItem.item_qty);
                }
                else if (userItem.unit_type == "B")
                {
                    itemQty += Math.Abs(userItem.item_qty) * userItem.itemInfo.unit_factor;
                }
            }
            return itemQty;
        }

        /// <summary>
        /// 同一商品同一单位在购物车中的数量；haveSpec时只计有规格的行；赠送行不计
        /// </summary>
        public static decimal GetSameItemQty(UserItemNew uItem, bool haveSpec, List<UserItemNew> listUserItem)
        {
            decimal itemQty = 0;
            foreach (UserItemNew userItem in listUserItem)
            {
                if (userItem.itemInfo.itemcs_flag == "1") continue;//赠送过滤
                if (userItem.itemInfo.item_id == uItem.itemInfo.item_id && userItem.unit_type == uItem.unit_type
                    && (!haveSpec || userItem.itemInfo.haveSpec))
                {
                    itemQty += Math.Abs(userItem.item_qty);
                }
            }
            return itemQty;
        }

        /// <summary>
        /// 某商品基本单位整数数量行的合计（搭售匹配用）；赠送行不计
        /// </summary>
        public static decimal GetMSQty(UserItemNew uItem, List<UserItemNew> listUserItem)
        {
            decimal itemQty = 0;
            foreach (UserItemNew userItem in listUserItem)
            {
                if (Utils.ToIntEx(userItem.item_qty) != userItem.item_qty) continue; //数量不是整数，搭售难匹配
                if (userItem.itemInfo.itemcs_flag == "1") continue;//赠送过滤
                if (userItem.itemInfo.item_id == uItem.itemInfo.item_id && userItem.unit_type == "A")
                {
                    itemQty += Math.Abs(userItem.item_qty);
                }
            }
            return itemQty;
        }

        /// <summary>
        /// 同一商品同一单位、未改总价的行的数量合计；赠送行不计
        /// </summary>
        public static decimal GetMoreQty(UserItemNew uItem, List<UserItemNew> listUserItem)
        {
            decimal itemQty = 0;
            foreach (UserItemNew userItem in listUserItem)
            {
                if (userItem.itemInfo.itemcs_flag == "1") continue;//赠送过滤
                if (userItem.itemInfo.item_id == uItem.itemInfo.item_id
                    && userItem.unit_type == uItem.unit_type
                    && !userItem.IsChangeTotalPrice)
                {
                    itemQty += Math.Abs(userItem.item_qty);
                }
            }
            return itemQty;
        }
    }
}
