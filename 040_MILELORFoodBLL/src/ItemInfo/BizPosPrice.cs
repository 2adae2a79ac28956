/*
 * Computes the selling price of a point-of-sale item for a given unit, size, table type and member
 * type, then lowers it through a chain of promotion lookups. GetSalePrice builds a base price from
 * the parameter's price fields and the desk-room pricing flag. It then asks the promotion
 * calculator for all-day specials, member-day discounts, hourly adjustments and item discounts.
 * For members it also compares branch prices and special-price sheets found by GetPosSalePrice,
 * which delegates to GetunTypePosSalePrice, and applies the member type's discount rate. Comand
 * routes a request to the single or list pricing path by its bizType, and several steps write
 * changed price fields, and for members an empty viptype_no, back into the caller's
 * SalePriceParam.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.DAL.ItemInfo;
using MILELOR.Food.DAL;
using System.Data;
using System.Data.Common;
using System.Web;

namespace MILELOR.Food.BLL.ItemInfo
{
    /// <summary>
    /// Pricing business object dispatched through Comand; it keeps no fields, so each call works
    /// only on its parameter and the Manager lookups.
    /// </summary>
    public class BizPosPrice : IBase<SalePriceParam, SalePriceRet>
    {
        #region 1.1版本前
        /// <summary>
        /// Returns the final unit price for one line, built in stages: a base price, then
        /// promotions that can only lower it, then member comparisons. nOldYQty_Price holds the
        /// undiscounted baseline passed to the promotion lookups, while ret_data.Price holds the
        /// running best price. isKC skips the desk-room lookup for non-B units and takes sale_prc
        /// directly.
        /// </summary>
        public virtual SalePriceRet GetSalePrice(SalePriceParam param, bool isKC = false)
        {
            /*
             * 加上按菜量的价钱处理，菜量价钱字段（big_saleprc,big_vipprc,big_vipprc2,big_vipprc3）
             */
            SalePriceRet ret_data = new SalePriceRet();
            // bResult starts false and becomes true only when ret_data is replaced by a found
            // branch or special price, or when a member discount rate is applied, so a returned
            // Price can be meaningful while bResult is false.
            ret_data.bResult = false;
            BizDistPrc distPrcBll = new BizDistPrc();
            string ret_msg = string.Empty;
            // Filled only on the non-B, non-isKC path; its dr_flag later selects which all-day
            // special applies, and stays an empty key when this is null.
            bi_deskroom_typeParam deskAmt = null;
            decimal nOldYQty_Price = 0;
            // Reused to hold each candidate result compared against ret_data below.
            SalePriceRet priceRet = new SalePriceRet();
            try
            {
                vip_typeinfo vipType = null; //类型信息
                // B is the larger unit. Example: big_saleprc 0, sale_prc 10 and unit_factor 6 give
                // a base price of 60.
                if (param.unitType=="B")
                {
                    if (param.vip_typeinfo != null)
                        vipType = param.vip_typeinfo;
                    //现价为 菜量现价
                    if (param.big_saleprc > 0)//菜量的现价不为0
                    {
                        ret_data.Price = param.big_saleprc;
                        nOldYQty_Price = param.big_saleprc;           
                    }
                    else//菜量现价为0 默认为  小量现价 *单位换算
                    {
                        ret_data.Price = param.sale_prc * param.unit_factor;
                        nOldYQty_Price= param.sale_prc * param.unit_factor;
                    }
                    // A member type whose sale_way is 00 is a discount-rate type handled near the
                    // end; any other sale_way uses the fixed member price fields, falling back in
                    // order to big_saleprc, vipdesk_prc times unit_factor and sale_prc times
                    // unit_factor whenever the previous candidate is null or zero, the last two
                    // steps also skipping negative values.
                    if (vipType != null && vipType.sale_way != "00") 
                    {
                        ret_data.Price = Utils.ToDecimal(param.big_vipprc);

                        if ((ret_data.Price == null || ret_data.Price == 0))
                            ret_data.Price = Utils.ToDecimal( param.big_saleprc);

                        if ((ret_data.Price == null || ret_data.Price <= 0))
                        {
                            //会员价为 外卖价经单位换算
                            ret_data.Price= Utils.ToDecimal(param.vipdesk_prc) * param.unit_factor;
                        }
                        if (ret_data.Price == null || ret_data.Price <= 0)
                        {
                            //会员价为 现价经单位换算
                            ret_data.Price = Utils.ToDecimal(param.sale_prc) * param.unit_factor;
                        }
                    }
                }
                else
                {
                    // 规格商品 外卖 2014-09-06按当前规格调整价格

                    #region 明细价格取外卖价

                    if (!string.IsNullOrWhiteSpace(param.item_size))
                    {
                        // The size lookup overwrites the parameter's price fields, so every later
                        // step and the caller see the size's prices instead of the item's; when no
                        // size row is found the item prices stay.
                        bi_sizeParam sizeInfo = Manager.PosPrice.GetSizePrice(param.softid,param.item_id ,param.item_size);
                        if (sizeInfo!=null)
                        {
                            param.vipdesk_prc = sizeInfo.vipdesk_prc;
                            param.house_prc = sizeInfo.house_prc;
                            param.viphouse_prc = sizeInfo.viphouse_prc;
                            param.sale_prc = Utils.ToDecimal(sizeInfo.sale_prc);
                        }
                    }
                    #endregion

                    // isKC takes sale_prc as it stands, ignoring table-type pricing.
                    if (isKC)
                    {
                        ret_data.Price = param.sale_prc;
                    }
                    else
                    {
                        //房台价
                        deskAmt = Manager.DeskRoomType.GetDeskAmt(param.softid,param.BranchNo ,param.drtype_no);
                        if (deskAmt != null)
                        {
                            //SALE_PRC   VIPSALE_PRC   HOUSE_PRC   VIPHOUSE_PRC

                            vipType = null;
                            if (param.vip_typeinfo != null)
                                vipType = param.vip_typeinfo;
                            switch (deskAmt.dr_flag)
                            {
                                // Example for flag 0: house_prc 0 and sale_prc 12 give 12; a
                                // non-00 member with viphouse_prc 10 gets 10, or 12 again when
                                // viphouse_prc and house_prc are both zero.
                                case "0":
                                    //现价为 房台价
                                    nOldYQty_Price= (Utils.ToDecimal(param.house_prc) == 0 ? Utils.ToDecimal(param.sale_prc) : Utils.ToDecimal(param.house_prc));

                                    ret_data.Price=Utils.ToDecimal(param.house_prc);
                                    if (Utils.ToDecimal(param.house_prc) == 0)
                                        ret_data.Price = Utils.ToDecimal(param.sale_prc);
                                    if (vipType != null && vipType.sale_way != "00")
                                    {
                                        ret_data.Price=Utils.ToDecimal(param.viphouse_prc);
                                        if (ret_data.Price==null || ret_data.Price==0)
                                            ret_data.Price = Utils.ToDecimal(param.house_prc);
                                        if (ret_data.Price == null || ret_data.Price == 0)
                                            ret_data.Price = Utils.ToDecimal( param.sale_prc);
                                    }
                                    break;
                                case "1":
                                    //现价为  小量价 不用单位换算
                                    nOldYQty_Price = Utils.ToDecimal(param.sale_prc);
                                    ret_data.Price = Utils.ToDecimal(param.sale_prc);
                                    // A non-00 member on flag 1 gets vipdesk_prc, falling back to
                                    // sale_prc when it is null or zero.
                                    if (vipType != null && vipType.sale_way != "00")
                                    {
                                        //会员价为外卖价
                                        ret_data.Price = Utils.ToDecimal(param.vipdesk_prc);

                                        if (ret_data.Price == null || ret_data.Price == 0)
                                            ret_data.Price = Utils.ToDecimal(param.sale_prc);
                                    }
                                    break;
                                default:
                                    nOldYQty_Price = Utils.ToDecimal(param.sale_prc);
                                    //现价为  小量价 不用单位换算
                                    ret_data.Price = Utils.ToDecimal(param.sale_prc);
                                    break;
                            }
                        }
                        else
                        {
                            ret_data.Price = param.sale_prc;
                        }
                    }

                }
                decimal nNew = 0;
                string sWhere = string.Empty;
                string sSale_Way = string.Empty;
                string sDr_Flag = string.Empty;
                // Both keys stay empty strings when no member type or desk-room row exists.
                if (param.vip_typeinfo != null) sSale_Way = param.vip_typeinfo.sale_way;
                if (deskAmt != null) sDr_Flag = deskAmt.dr_flag;
                //根据规格特价全天的后台价
                nNew = Manager.PromotionCalculation.Spec_CurrentPrice_Result(param.softid, param.item_id, param.item_size, sSale_Way, sDr_Flag);
                // A result of zero or more is an all-day special and replaces both the baseline
                // and the price, even if it is higher; only a negative result leaves the prices
                // alone.
                if (nNew >= 0)
                {
                    nOldYQty_Price = nNew;
                    ret_data.Price = nNew;
                }
                // ndayprice snapshots the price after the all-day special and before any discount;
                // the non-stacking member discount near the end is computed from it.
                decimal? ndayprice = ret_data.Price;

                #region 会员日折扣

                if (!string.IsNullOrEmpty(param.viptype_no))
                {
                    //先取会员日折扣
                    nNew = Manager.PromotionCalculation.VipDayDiscount(param.softid, param.item_id, Utils.ToDecimal(nOldYQty_Price));
                    // This and the next two promotion steps share one rule: the candidate wins
                    // only when it is positive and strictly lower than the current price, so a
                    // zero from a lookup means no promotion.
                    if (ret_data.Price > nNew && nNew > 0)
                        ret_data.Price = nNew;
                }
                
                #endregion

                #region 钟点菜临时调价

                //最后得看有没有商品临时调价 后台会员价+切换钟点价
                nNew = Manager.PromotionCalculation.Spec_Clszk_Result(param.softid, param.item_id, Utils.ToDecimal(nOldYQty_Price), param.viptype_no);
                
                if (ret_data.Price > nNew && nNew > 0)
                    ret_data.Price = nNew;

                #endregion

                // For the big unit the item discount is computed from sale_prc with the unit type
                // and factor passed along, and the baseline is reset to sale_prc; other units pass
                // the size and fix the unit to A with factor 1.
                if (param.unitType=="B")
                {
                    nOldYQty_Price = Utils.ToDecimal(param.sale_prc);
                    nNew = Manager.PromotionCalculation.Spec_Itemzk_Result(param.softid, param.item_id, Utils.ToDecimal(nOldYQty_Price), param.viptype_no,string.Empty,param.unitType,param.unit_factor);
                }
                else
                {
                    nNew = Manager.PromotionCalculation.Spec_Itemzk_Result(param.softid, param.item_id, Utils.ToDecimal(nOldYQty_Price), param.viptype_no, param.item_size, "A", 1);
                }
                if (ret_data.Price > nNew && nNew > 0)
                    ret_data.Price = nNew;
                // Member path: later candidates can replace ret_data as a whole, carrying their
                // own bResult, sheet number and sale type along with the price.
                if (!string.IsNullOrEmpty(param.viptype_no))
                {
                    bool isIntegral = true;
                    // A found branch price replaces the result outright, without comparing it to
                    // the promoted price computed above.
                    priceRet = distPrcBll.GetBrancPrice(new bi_distprcParam() { softid = param.softid, branch_no = param.BranchNo });
                    if (priceRet.bResult)
                    {
                        ret_data = priceRet;
                    }
                    // Specials for this member type: a nonzero price at or below the current one
                    // replaces the result, and the special's integral flag is taken whenever its
                    // price does not exceed the current one, even when that price is zero.
                    priceRet = GetPosSalePrice(param);
                    if (priceRet.bResult)
                    {
                        if (priceRet.Price <= ret_data.Price)
                        {
                                if(priceRet.Price != 0)
                                    ret_data = priceRet;
                                isIntegral = priceRet.Is_integral;
                            }
                    }
                    // The member type row is read here, before viptype_no is cleared.
                    DataTable dtVipType=Manager.PosPrice.GetVipType(param.softid, param.viptype_no);
                    string sSheetNo = param.viptype_no;
                    // Clearing viptype_no makes the next special-price lookup ignore the member
                    // type; the parameter is not set back, so the caller receives it empty.
                    param.viptype_no = string.Empty;
                    priceRet = GetPosSalePrice(param);
                    // A non-member special must be strictly lower to win.
                    if (priceRet.bResult)
                    {
                        if (priceRet.Price < ret_data.Price)
                        {
                            ret_data = priceRet;
                            isIntegral = priceRet.Is_integral;
                        }
                    }
                    // Ysale_prc caps the price when it is zero or more and below the current
                    // price.
                    if (param.Ysale_prc < ret_data.Price && param.Ysale_prc >= 0)
                        ret_data.Price = param.Ysale_prc;
                    // A per-branch system setting; the value 0 selects stacking the member
                    // discount on top of the already promoted price.
                    string IsMoreDiscount=Utils.ToStringEx(Manager.System.GetModel(param.softid ,param.BranchNo ,"IsMoreDiscount"));
                    string sVipSaleWay = string.Empty;
                    decimal iDiscount = 0;
                    if (dtVipType != null && dtVipType.Rows != null && dtVipType.Rows.Count > 0)
                    {
                        sVipSaleWay = Utils.ToStringEx(dtVipType.Rows[0]["sale_way"]);
                        iDiscount = Utils.ToDecimal(dtVipType.Rows[0]["discount"]);
                    }
                    // Both branches need sale_way 00, zk_flag 1 and a positive rate. Example with
                    // discount 0.9 and current price 48: this branch gives 43.2. In the other
                    // branch, with ndayprice 50, 0.9 times 50 is 45, used only because it does not
                    // exceed 48.
                    if (IsMoreDiscount == "0" && sVipSaleWay == "00" && param.zk_flag == "1")
                    {
                        if (iDiscount > 0)
                        {
                            ret_data.Price = iDiscount * Utils.ToDecimal(ret_data.Price);
                            ret_data.bResult = true;
                        }
                    }
                    else
                    {
                        if (sVipSaleWay == "00" && param.zk_flag == "1" && iDiscount > 0)
                        {
                            nNew = iDiscount;
                            if (nNew * ndayprice <= ret_data.Price)
                            {
                                ret_data.Price = iDiscount * ndayprice;
                            }
                            ret_data.bResult = true;
                        }
                    }

                    // Is_integral is true only when both the parameter and the chosen special
                    // allow it; isIntegral stays true when no special set it.
                    if (param.is_integral && isIntegral)
                    {
                        ret_data.Is_integral = true;
                    }
                    else
                    {
                        ret_data.Is_integral = false;
                    }
                }
                else
                {
                    priceRet = GetPosSalePrice(param);
                    if (priceRet.bResult)
                    {
                        // Non-member path: a special at or below the promoted price replaces the
                        // result with all its fields.
                        if (priceRet.Price <= ret_data.Price)
                        {
                            ret_data = priceRet;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; the price computed up to the failure is
                // returned.
                Log.WriteLog(typeof(BizPosPrice), ex);
            }
            finally
            {
                // A null result, such as a null candidate that replaced ret_data, is turned into a
                // new result with Price 0.
                if (ret_data==null)
                {
                    ret_data = new SalePriceRet();
                    ret_data.Price = 0;
                }
            }
            return ret_data;
        }

        /// <summary>
        /// Prices every entry in listsale independently with GetSalePrice and returns them in list,
        /// each tagged with its entry's Sort so callers can match results to input. Null or empty
        /// input gives an empty list, and bResult stays false in every case.
        /// </summary>
        protected SalePriceRet GetListSalePrice(SalePriceParam param)
        {
            SalePriceRet ret_data = new SalePriceRet();
            ret_data.bResult = false;
            ret_data.list = new List<SalePriceModel>();
            try
            {
                if (param!=null && param.listsale!=null && param.listsale.Count>0)
                {
                    SalePriceRet priceRet=null;
                    foreach (SalePriceParam item in param.listsale)
                    {
                        priceRet = GetSalePrice(item);
                        // Only the price fields of each result are copied; the per-item bResult is
                        // dropped.
                        ret_data.list.Add(new SalePriceModel() { Sort = item.Sort,Is_integral=priceRet.Is_integral,Price=priceRet.Price,SaleSheet_no=priceRet.SaleSheet_no,SaleType=priceRet.SaleType });
                    }                    
                }
            }
            catch (Exception err)
            {
                // The try wraps the whole loop, so an exception stops the remaining entries and
                // returns those already added.
                Log.WriteLog(typeof(BizPosPrice), err);
            }
            return ret_data;
        }

        /// <summary>
        /// Computes a member price from the member type alone. zk_flag 0 skips member pricing and
        /// returns the plain unit price; otherwise the member type's sale_way picks a discount rate
        /// (00) or one of three fixed member price tiers (01 to 03). For unit types other than A
        /// and B, the zk_flag 0 path returns bResult false and the rate path sets no price.
        /// </summary>
        protected virtual SalePriceRet GetViptype_Price(SalePriceParam param)
        {
            SalePriceRet ret_data = new SalePriceRet();
            BizDistPrc distPrcBll = new BizDistPrc();
            ret_data.bResult = false;
            string msg = string.Empty;
            try
            {
                decimal nitemprice = 0; StringBuilder errMsg = new StringBuilder();
                if (param.zk_flag == "0")
                {
                    if (param.unitType == "A")
                    {
                        ret_data.Price = param.sale_prc;
                        ret_data.bResult = true;
                    }
                    else if (param.unitType == "B")
                    {
                        nitemprice = param.big_saleprc;
                        // The big-unit price falls back to sale_prc times unit_factor when
                        // big_saleprc is not positive, e.g. 10 times 6 gives 60.
                        if (nitemprice <= 0)
                        {
                            nitemprice = param.unit_factor * param.sale_prc;
                        }
                        ret_data.Price = nitemprice;
                        ret_data.bResult = true;
                    }
                    return ret_data;
                }
                DataTable dt = Manager.PosPrice.GetVipType(param.softid, param.viptype_no);
                // With no member type row bResult stays false, yet Is_integral is still set true
                // below.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    string sale_way = Utils.ToStringEx(dt.Rows[0]["sale_way"]);
                    string Is_integral = Utils.ToStringEx(dt.Rows[0]["Is_integral"]);
                          
                    decimal discount;
                    // A sale_way matching no case leaves bResult false.
                    switch (sale_way)
                    {
                        case "00":
                            discount = Utils.ToDecimal(dt.Rows[0]["discount"]);
                            // A rate of zero or less gives no result. Example: discount 0.85 and
                            // sale_prc 20 for unit A give 17.
                            if (discount > 0)
                            {
                                if (param.unitType == "A")
                                {
                                    ret_data.Price = discount * param.sale_prc;
                                }
                                else if (param.unitType == "B")
                                {
                                    nitemprice = param.big_saleprc;
                                    if (nitemprice <= 0)
                                    {
                                        nitemprice = param.unit_factor * param.sale_prc;
                                    }
                                    ret_data.Price = discount * nitemprice;
                                }
                                ret_data.bResult = true;
                            }
                            break;
                        case "01":
                            string xx = param.unitType + "V";
                            // This branch price lookup passes only softid, while GetSalePrice also
                            // passes the branch number.
                            SalePriceRet priceRet = distPrcBll.GetBrancPrice(new bi_distprcParam() { softid = param.softid});
                            if (priceRet.bResult)
                            {
                                ret_data.Price = priceRet.Price;
                            }
                            else
                            {
                                ret_data.Price = param.unitType == "A" ? param.vip_prc : param.big_vipprc;
                            }
                            // A non-positive tier price falls back to sale_prc for unit A; for
                            // unit B it uses nitemprice, which is derived from big_saleprc or
                            // sale_prc times unit_factor only when big_vipprc is not positive.
                            if (ret_data.Price <= 0)
                            {
                                if (param.big_vipprc <= 0)
                                {
                                    nitemprice = param.big_saleprc;
                                    if (nitemprice <= 0)
                                    {
                                        nitemprice = param.sale_prc * param.unit_factor;
                                    }
                                }
                                ret_data.Price = param.unitType == "A" ? param.sale_prc : nitemprice;
                            }
                            ret_data.bResult = true;
                            break;
                        // Tiers 02 and 03 repeat the 01 steps with the second and third member
                        // price fields.
                        case "02":
                            xx = param.unitType + "V2";
                            distPrcBll = new BizDistPrc();
                            priceRet = distPrcBll.GetBrancPrice(new bi_distprcParam() { softid = param.softid});
                            if (priceRet.bResult)
                            {
                                ret_data.Price = priceRet.Price;
                            }
                            else
                            {
                                ret_data.Price = param.unitType == "A" ? param.vip_prc2 : param.big_vipprc2;
                            }
                            if (ret_data.Price <= 0)
                            {
                                if (param.big_vipprc2 <= 0)
                                {
                                    nitemprice = param.big_saleprc;
                                    if (nitemprice <= 0)
                                    {
                                        nitemprice = param.sale_prc * param.unit_factor;
                                    }
                                }
                                ret_data.Price = param.unitType == "A" ? param.sale_prc : nitemprice;
                            }
                            ret_data.bResult = true;
                            break;
                        case "03":
                            xx = param.unitType + "V3";
                            distPrcBll = new BizDistPrc();
                            priceRet = distPrcBll.GetBrancPrice(new bi_distprcParam() { softid = param.softid});

                            if (priceRet.bResult)
                            {
                                ret_data.Price = priceRet.Price;
                            }
                            else
                            {
                                ret_data.Price = param.unitType == "A" ? param.vip_prc3 : param.big_vipprc3;
                            }
                            if (ret_data.Price <= 0)
                            {
                                if (param.big_vipprc3 <= 0)
                                {
                                    nitemprice = param.big_saleprc;
                                    if (nitemprice <= 0)
                                    {
                                        nitemprice = param.sale_prc * param.unit_factor;
                                    }
                                }
                                ret_data.Price = param.unitType == "A" ? param.sale_prc : nitemprice;
                            }
                            ret_data.bResult = true;
                            break;
                    }
                }
                // Set true on every path that reaches here, whatever the member type's Is_integral
                // column holds.
                ret_data.Is_integral = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPosPrice), ex);
            }

            return ret_data;
        }

        /// <summary>
        /// Looks up the best special price for the parameter's unit. Unit A is looked up directly;
        /// unit B first tries a big-unit special, then a small-unit one scaled up. Other unit types
        /// return bResult false.
        /// </summary>
        protected SalePriceRet GetPosSalePrice(SalePriceParam param)
        {
            SalePriceRet ret_data = new SalePriceRet();
            ret_data.bResult = false;
            try
            {
                if (param.unitType == "A")
                {
                    ret_data = GetunTypePosSalePrice(param);
                }
                else if (param.unitType == "B")
                {
                    //单位特价
                    SalePriceRet priceRet2 = GetunTypePosSalePrice(param);
                    if (priceRet2.bResult)
                    {
                        ret_data = priceRet2;
                    }
                    else  //小量特价
                    {
                        // This second lookup runs for the small unit. Its price, when
                        // found, is multiplied by the unit factor.
                        string sUnitType = param.unitType;
                        // The finally puts unitType back even if the lookup throws, since param is
                        // the caller's object and later steps branch on it. Example: a small-unit
                        // special of 8 with unit_factor 6 becomes 48.
                        param.unitType = "A";
                        SalePriceRet priceRet;
                        try
                        {
                            priceRet = GetunTypePosSalePrice(param);
                        }
                        finally
                        {
                            param.unitType = sUnitType;
                        }
                        if (priceRet.bResult)
                        {
                            priceRet.Price = priceRet.Price * param.unit_factor;
                            ret_data = priceRet;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPosPrice), ex);
            }
            return ret_data;
        }
        /// <summary>
        /// 特价基础资料--所有单位
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        protected SalePriceRet GetAllZKPrice(SalePriceParam param)
        {
            // Uses only the first returned row's zk_rate as a multiplier on the unit price; when a
            // row is found and big_saleprc is zero, it is first filled with sale_prc times
            // unit_factor on the caller's parameter. Example: sale_prc 10, factor 6 and rate 0.8
            // give 48 for unit B.
            SalePriceRet ret_data = new SalePriceRet();
            ret_data.bResult = false;
            try
            {
                DateTime t1 = DateTime.Now;
                decimal zkRate = 0;
                DataTable dt=Manager.PosPrice.GetAllZKPrice(param);             
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    zkRate = Utils.ToDecimal(dt.Rows[0]["zk_rate"]);
                    if (param.big_saleprc == 0)
                    {
                        param.big_saleprc = param.sale_prc * param.unit_factor;                        
                    }
                    ret_data.bResult = true;
                    ret_data.Price= param.unitType == "A" ? param.sale_prc * zkRate : param.big_saleprc * zkRate;
                    ret_data.Is_integral = Utils.ToIntEx(dt.Rows[0]["Is_integral"]) == 1;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPosPrice), ex);
            }
            return ret_data;
        }

        /// <summary>
        /// 商品特价明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        protected SalePriceRet GetunTypePosSalePrice(SalePriceParam param)
        {
            // Scans every special-price row for the item and keeps the lowest resulting price; on
            // a tie the earlier row stays. A row whose prc_zk is 0 gives prc_zkrate as a fixed
            // price, while other rows multiply it with the unit price. A found row also makes
            // big_saleprc default to sale_prc times unit_factor on the caller's parameter.
            SalePriceRet ret_data = new SalePriceRet();
            ret_data.bResult = false;
            try
            {
                StringBuilder strSql = new StringBuilder();
                DateTime t1 = DateTime.Now;
                string zk_flag = string.Empty;
                string sql = string.Empty;
                string unit_type = "0";
                string sheet_no = string.Empty;
                decimal naddprc = 0; decimal nprc = 0;
                DataTable dt = Manager.PosPrice.GetunTypePosSalePrice(param);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    if (param.big_saleprc == 0)
                    {
                        param.big_saleprc = param.sale_prc * param.unit_factor;
                    }
                    ret_data.bResult = true;
                    nprc = Utils.ToDecimal(dt.Rows[0]["prc_zkrate"]);
                    zk_flag = Utils.ToStringEx(dt.Rows[0]["prc_zk"]);
                    if (zk_flag == "0")
                    {
                        ret_data.Price = nprc;
                    }
                    else
                    {
                        ret_data.Price = param.unitType == "A" ? param.sale_prc * nprc : param.big_saleprc * nprc;
                    }
                    ret_data.Is_integral = Utils.ToIntEx(dt.Rows[0]["Is_integral"]) == 1;
                    // unit_type is always 0 here, so SaleType is 0 followed by the winning row's
                    // prc_zk.
                    ret_data.SaleType = unit_type + zk_flag;
                    ret_data.SaleSheet_no = Utils.ToStringEx(dt.Rows[0]["sheet_no"]);
                      
                    // Example: sale_prc 20; row 0 with prc_zk 1 and rate 0.8 gives 16; row 1 with
                    // prc_zk 0 and rate 15 gives 15, which wins and takes row 1's sheet_no and
                    // Is_integral.
                    for (int i = 1; i < dt.Rows.Count; i++)
                    {
                        zk_flag = Utils.ToStringEx(dt.Rows[i]["prc_zk"]);
                        string itemUnitType = Utils.ToStringEx(dt.Rows[i]["unit_type"]);
                        nprc = dt.Rows[i]["prc_zkrate"] != null ? Utils.ToDecimal(dt.Rows[i]["prc_zkrate"]) : 0;
                        sheet_no = Utils.ToStringEx(dt.Rows[i]["sheet_no"]);
                        if (zk_flag == "0")
                        {
                            naddprc = nprc;
                        }
                        else
                        {
                            naddprc = param.unitType == "A" ? param.sale_prc * nprc : param.big_saleprc * nprc;
                        }
                        //按特价优先于会员价 的原则
                        if (naddprc < ret_data.Price)
                        {
                            ret_data.Price = naddprc;
                            ret_data.SaleSheet_no = sheet_no;
                            ret_data.SaleType = unit_type + zk_flag;
                            ret_data.Is_integral = Utils.ToIntEx(dt.Rows[i]["Is_integral"]) == 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPosPrice), ex);
            }
            return ret_data;
        }
        #endregion
        #region IBase<SalePriceParam, SalePriceRet> 成员

        /// <summary>
        /// Routes by bizType: single-price requests go to GetSalePrice with isKC false, list and
        /// pos requests go to GetListSalePrice, and every other type goes to the base
        /// implementation. The result is returned as object, so callers cast it to SalePriceRet.
        /// </summary>
        public override object Comand(SalePriceParam condition)
        {
            if (condition.bizType == BizType.PosPriceGetSalePrice)
            {
                return GetSalePrice(condition);
            }
            else if (condition.bizType == BizType.PosPriceGetListSalePrice || condition.bizType == BizType.pos)
            {
                return GetListSalePrice(condition);
            }
            return base.Comand(condition);
        }

        
        #endregion
    }
}
