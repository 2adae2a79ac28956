/*
 * Computes an order line's unit sale price by setting a base price from the item record and then
 * trying candidate special prices in a fixed order. PriceCompare replaces the current price only
 * with a valid, positive, lower candidate, and records that candidate's sale type and sheet
 * number. Price lookups go through DalSalePrice using the static SysPara software id and branch
 * and the line's member type. Separate public methods check a price against the branch purchase
 * price under parameter-controlled rules with optional dialogs, and apply a manual price change.
 */
using System;
using System.Collections.Generic;

using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Const;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.ControlEx;
using System.Windows.Forms;
using MILELOR.Cloud.Service.CacheParam;
using MILELOR.Model.InitData;
using MILELOR.Utility;

namespace MILELOR.Cloud.Service.Calculation
{
    /// <summary>
    /// 价格计算服务
    /// </summary>
    public class PriceCalculationService
    {
        DalSalePrice dalprice = new DalSalePrice();
        /// <summary>
        /// 订单重算时价格计算
        /// </summary>
        /// <param name="promotion"></param>
        /// <returns></returns>
        public PromotionComputingCenter<OrderItemControl> OrderRecalculatePrice(PromotionComputingCenter<OrderItemControl> promotion)
        {
            try
            {
                // Every path returns null; any result is applied to promotion.Item in place. Lines
                // being settled and lines without single-item promotion are left unchanged.
                if (promotion == null)
                    return null;

                //不参与打折
                if (promotion.IsSettleAccounts)
                    return null;

                //单品促销
                if (promotion.IsSingleItemPromotion)
                    SingleItemPromotion(promotion);
                else
                    return null;

                return null;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(GetType(), "促销计算失败：" + ex.ToString());
                throw ex;
            }
        }

        public void SingleItemPromotion(PromotionComputingCenter<OrderItemControl> promotion)
        {
            BasicItemPrice(promotion.Item);
        }


        /// <summary>
        /// 商品销售价格优先级：会员特价,POS商品特价,时间段特价,园蜂码促销价,全部折扣，会员豆金额限制的折扣价
        /// </summary>
        /// <param name="orderItem"></param>
        public void BasicItemPrice(OrderItemControl orderItem)
        {
            // Must run first: it resets Price to the base price, so each recalculation starts
            // fresh, and most later steps lower the price only through PriceCompare against that
            // value. The last step may put the base price back.
            LargeUnitsPrice(orderItem);
            //特殊套装，优先以套装价计算
            SpecialPackage(orderItem);
            //会员促销
            VipPromotionPrice(orderItem);
            //商品POS特价
            ClssPecPosSalePrice(orderItem);
            //时间特价优惠
            TimePecPosSalePrice(orderItem);
            //全场折扣
            AllZKPrice(orderItem);
            //会员豆折扣限制
            VipLimitingConsumption(orderItem);
        }

        #region 标准价

        private void LargeUnitsPrice(OrderItemControl orderItem)
        {
            // Big-unit lines use big_saleprc when it is set, otherwise sale_prc times unit_factor;
            // for example, sale_prc 2.50, unit_factor 12 and big_saleprc 0 give 30.00.
            if (orderItem.bi_T_Item_Info.unit_type == "B")
            {
                if (orderItem.bi_T_Item_Info.big_saleprc > 0)
                    orderItem.Price = orderItem.bi_T_Item_Info.big_saleprc;
                else
                    orderItem.Price = orderItem.bi_T_Item_Info.sale_prc * orderItem.bi_T_Item_Info.unit_factor;
            }
            else
                orderItem.Price = orderItem.bi_T_Item_Info.sale_prc;
        }

        //特殊套装，优先以套装价计算
        private void SpecialPackage(OrderItemControl orderItem)
        {
            List<pos_log> poslog = null;
            //无论原来商品是否有促销，都以套装价计算
            if (orderItem.bi_T_Item_Info.itemcs_flag == "1" && SysPara.Trade != PosTrade.湖北珍石印务水)
            {
                // The returned price is tagged sale type 40 and compared without the zk_flag
                // requirement, so a package price applies even to items not marked for discount.
                var priceControl = dalprice.GetViptype_Price(SysPara.softid, "", orderItem.bi_T_Item_Info, orderItem.VipType, orderItem.bi_T_Item_Info.unit_type, out poslog, "1", 0);
                priceControl.SaleType = "40";
                PriceCompare(orderItem, priceControl, false);
            }
        }


        #endregion

        #region POS-会员特价
        /// <summary>
        /// 会员特惠价以及会员管理特价
        /// </summary>
        /// <param name="orderItem"></param>
        private void VipPromotionPrice(OrderItemControl orderItem)
        {
            SalePriceRet priceControl = new SalePriceRet();
            List<pos_log> poslog = null;

            //基础价格与当前单品是不是会员商品

            if (!string.IsNullOrEmpty(orderItem.VipType))
            {
                //普通特价
                var priVip = dalprice.GetPosSalePrice(SysPara.softid, SysPara.BranchNo, orderItem.bi_T_Item_Info, orderItem.bi_T_Item_Info.unit_type, orderItem.VipType);
                //比较会员特价是否比基础价格低
                PriceCompare(orderItem, priVip);

                //会员管理特价
                bi_item CloneCurItem = null;
                if (priceControl.bResult)
                {
                    // When priceControl reports a result, the manager-price lookup is given
                    // CloneCurItem, whose big_saleprc (unit type B) or sale_prc carries that
                    // price; otherwise the line's own item record is used.
                    CloneCurItem = Utils.CopyValue<bi_item, bi_item>(orderItem.bi_T_Item_Info);
                    if (orderItem.bi_T_Item_Info.unit_type == "B")
                        CloneCurItem.big_saleprc = Utils.ToDecimal(priceControl.Price);
                    else
                        CloneCurItem.sale_prc = Utils.ToDecimal(priceControl.Price);
                }

                // If AllowVipTallSale is "1", the lookup succeeded and GetBoolSpecialType does not
                // flag the current SpecialType, the manager price is assigned directly without
                // PriceCompare. It then wins even when higher than the current price, and
                // SpecialType and SpecSheet are left as they were.
                var priManageVip = dalprice.GetViptype_Price(SysPara.softid, "", (CloneCurItem == null) ? orderItem.bi_T_Item_Info : CloneCurItem, orderItem.VipType, orderItem.bi_T_Item_Info.unit_type, out poslog, "1", 0);

                //比较会员管理特价是否比当前的低
                var Value = S_SystemPara.AllowVipTallSale;
                //如果会员管理特价可用 且 有会员ID信息，且此商品不是指定商品促销，会员管理特价比基础价格低
                if (Value == "1" && priManageVip.bResult && !ConstSpecialType.GetBoolSpecialType(orderItem.SpecialType))
                    orderItem.Price = Utils.ToDecimal(priManageVip.Price);
                else
                {
                    //判断是不是比POS会员特价低,POS外也计算此价
                    PriceCompare(orderItem, priManageVip);
                    //比较非会员价格,当前商品可能会是会员商品
                    var priNoVip = dalprice.GetPosSalePrice(SysPara.softid, SysPara.BranchNo, orderItem.bi_T_Item_Info, orderItem.bi_T_Item_Info.unit_type, "");
                    // The non-member POS price is tried last and only for items with zk_flag "1",
                    // so a member can still get a cheaper public special price.
                    PriceCompare(orderItem, priNoVip, true);
                }
            }
            else
            {   //非会员特价
                // Without a member type, only the non-member POS price is tried, and only for
                // discountable items.
                priceControl = dalprice.GetPosSalePrice(SysPara.softid, SysPara.BranchNo, orderItem.bi_T_Item_Info, orderItem.bi_T_Item_Info.unit_type, "");
                PriceCompare(orderItem, priceControl, true);
            }
        }
        #endregion

        #region 商品POS特价
        /// <summary>
        /// 商品POS特价
        /// </summary>
        /// <param name="orderItem"></param>
        private void ClssPecPosSalePrice(OrderItemControl orderItem)
        {
            //自选商品
            var priSelf = dalprice.GetClssPecPosSalePrice(SysPara.softid, SysPara.BranchNo, orderItem.bi_T_Item_Info, orderItem.bi_T_Item_Info.unit_type, "1", orderItem.VipType);
            // Both lookups are zk_flag-gated and run in sequence, so the second competes with
            // whatever price the first left; an equal price keeps the earlier SpecialType.
            PriceCompare(orderItem, priSelf, true);
            //称重商品
            priSelf = dalprice.GetClssPecPosSalePrice(SysPara.softid, SysPara.BranchNo, orderItem.bi_T_Item_Info, orderItem.bi_T_Item_Info.unit_type, "2", orderItem.VipType);
            PriceCompare(orderItem, priSelf, true);
        }
        #endregion


        #region 时间特价
        /// <summary>
        /// 时间特价
        /// </summary>
        /// <param name="orderItem"></param>
        private void TimePecPosSalePrice(OrderItemControl orderItem)
        {
            //分类时间特价优惠
            var priDate = dalprice.GetTimePecPosSalePrice(SysPara.softid, SysPara.BranchNo, orderItem.bi_T_Item_Info, orderItem.bi_T_Item_Info.unit_type, orderItem.VipType);
            // Runs after the member and POS specials, so it applies only when strictly lower than
            // their result.
            PriceCompare(orderItem, priDate, true);
        }


        #endregion

        #region 全场折扣

        /// <summary>
        /// 全场折扣
        /// </summary>
        /// <param name="orderItem"></param>
        private void AllZKPrice(OrderItemControl orderItem)
        {
            //non-specials 的参数设置
            var lstNoSpecs = dalprice.GetNoSpecs(SysPara.softid, SysPara.BranchNo, "UQ", "UQ" + SysPara.BranchNo);
            // Items in the branch's UQ exclusion list keep whatever price the earlier steps gave
            // them and get no store-wide discount.
            if (lstNoSpecs?.Count > 0)
            {
                if (lstNoSpecs.FindAll(p => p.item_id == orderItem.bi_T_Item_Info.item_id).Count > 0)
                    return;//这非特价表中的指定商品
            }

            //非示指定商品的全场折扣
            var priAll = dalprice.GetAllZKPrice(SysPara.softid, SysPara.BranchNo, orderItem.bi_T_Item_Info.unit_type, orderItem.bi_T_Item_Info);
            // Tagged sale type 50 before comparing, so a winning store-wide discount can be
            // recognised in SpecialType.
            priAll.SaleType = "50";
            PriceCompare(orderItem, priAll, true);
        }
        #endregion

        #region 比较商品价格,更新最终的销售价格


        /// <summary>
        /// 比较商品价格,更新最终的销售价格
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="salePrice"></param>
        /// <param name="Iszk_flag">对价格要求有折扣标记，不然不参加价格比较</param>
        private void PriceCompare(OrderItemControl orderItem, SalePriceRet salePrice, bool Iszk_flag = false)
        {
            // A candidate is taken only if its lookup succeeded and its price is above zero and
            // strictly below the current one. Example: current price 10, candidate 8. The
            // candidate is taken when Iszk_flag is false or zk_flag is "1"; with Iszk_flag true
            // and zk_flag "0" the price stays 10. A candidate of 10 never replaces, so the earlier
            // SpecialType and SpecSheet are kept.
            if (salePrice.bResult && salePrice.Price > 0 && salePrice.Price < orderItem.Price)
            {
                if (Iszk_flag)//是否要折扣标记
                {
                    if (orderItem.bi_T_Item_Info.zk_flag == "1")
                    {
                        orderItem.Price = Utils.ToDecimal(salePrice.Price);
                        orderItem.SpecialType = salePrice.SaleType;
                        orderItem.SpecSheet = salePrice.SaleSheet_no;
                    }
                }
                else
                {
                    orderItem.Price = Utils.ToDecimal(salePrice.Price);
                    orderItem.SpecialType = salePrice.SaleType;
                    orderItem.SpecSheet = salePrice.SaleSheet_no;
                }
            }
        }


        #endregion

        /// <summary>
        /// 是否低于进价
        /// </summary>
        /// <param name="orderItemControl"></param>
        public bool SalePriceLessInPrice(OrderItemControl orderItemControl, bool IsShowMessage = true)
        {
            //20220519 改为基于门店的进价
            try
            {
                // The branch purchase price replaces in_prc only when it is above zero; a sale
                // price equal to the purchase price passes.
                var inprice = GetInPriceOfBranch(orderItemControl.bi_T_Item_Info.unit_type, orderItemControl.bi_T_Item_Info.item_id, orderItemControl.bi_T_Item_Info.in_prc);
                if (orderItemControl.Price >= inprice)
                    return true;

                // Promotional lines are governed by PvLessInPrice and other lines by lessinPrice.
                // In both cases, empty or "0" rejects, "1" allows, "2" asks when IsShowMessage is
                // true and otherwise rejects, and any other value falls through to allow.
                if (ConstSpecialType.GetBoolSpecialType(orderItemControl.SpecialType))
                {
                    string value = StaticDelegate._GetCacheService("PvLessInPrice");
                    if (string.IsNullOrEmpty(value) || value == "0")
                    {
                        if (IsShowMessage)
                            MessageBoxExController.Show("促销价不能低于进价", "", false);
                        return false;
                    }
                    else if (value == "1")
                        return true;
                    else if (value == "2")
                    {
                        if (IsShowMessage)
                        {
                            //提示是否继续
                            var result = MessageBoxExController.ShowQuestion(CommonStatic._MainForm, "促销价低于进价,是否继续?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                            // The question dialog answers Yes or No whatever buttons it is given,
                            // so No is the refusal.
                            if (result == DialogResult.No)
                                return false;
                            else
                                return true;
                        }
                        return false;
                    }
                }
                else
                {
                    // Read through CacheParamService, so a lookup error there yields a single
                    // space, which matches none of the cases and allows the price.
                    string value = CacheParamService.GetCacheValue("lessinPrice");
                    if (string.IsNullOrEmpty(value) || value == "0")
                    {
                        if (IsShowMessage)
                            MessageBoxExController.Show("销售价不能低于进价", "", false);
                        return false;
                    }
                    else if (value == "1")
                        return true;
                    else if (value == "2")
                    {
                        if (IsShowMessage)
                        {
                            //提示是否继续
                            var result = MessageBoxExController.ShowQuestion(CommonStatic._MainForm, "销售价低于进价,是否继续?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                            if (result == DialogResult.No)
                                return false;
                            else
                                return true;
                        }
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and shown to the user, and the price is rejected.
                MILELOR.Utility.Log.WriteLog(this.GetType(), "商品检查销售价是否低于进价失败：" + ex);
                MessageBoxExController.Show("商品检查销售价是否低于进价失败:" + ex.Message, "", false);
                return false;
            }
        }

        #region 修改行价格

        /// <summary>
        /// 修改行价格
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="salePrice"></param>
        public void ChangePrice(OrderItemControl orderItem, decimal salePrice,bool isChangePrc=false)
        {
            try
            {
                orderItem.Price = salePrice;
                //农药价手工修改时，设置所有价格为新价格，并保存此价格；此时在后续的商品行增删改操作中都不在改变该价格。
                if (orderItem.bi_T_Item_Info.item_flag == "03" && (isChangePrc||salePrice != orderItem.bi_T_Item_Info.NYJPrice))
                    orderItem.bi_T_Item_Info.NYJPrice = salePrice;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), "修改价格失败：" + ex);
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// 会员豆折扣限制
        /// </summary>
        /// <param name="orderItem"></param>
        public void VipLimitingConsumption(OrderItemControl orderItem)
        {
            //如果是会员豆折扣，而且限制金额不为空，则该商品按原价计算
            if (ConstSpecialType.GetBoolSpecialType(orderItem.SpecialType) && orderItem.vip_Info != null && !string.IsNullOrWhiteSpace(orderItem.vip_Info.vip_no) && orderItem.vip_Info.IsLmtSpareVipPrc)
            {
                // Resets Price only; SpecialType and SpecSheet keep the values set by earlier
                // steps. Runs last in BasicItemPrice, so it overrides every special price for
                // qualifying members.
                LargeUnitsPrice(orderItem);
            }
        }


        /// <summary>
        /// 基于门店获取进价
        /// </summary>
        /// <param name="unitType">单位类型</param>
        /// <param name="itemId">商品编号</param>
        /// <param name="inPrice">默认进价</param>
        /// <returns></returns>
        public decimal GetInPriceOfBranch(string unitType, int itemId,decimal inPrice)
        {
            // A branch price of zero or below keeps the passed value: 0 with in_prc 5.00 returns
            // 5.00, while a branch price of 4.80 returns 4.80.
            decimal dInPrice = DalCommon.GetInPriceOfBranch(unitType, itemId);
            if (dInPrice > 0)
                inPrice = dInPrice;
            return inPrice;
        }
    }
}
