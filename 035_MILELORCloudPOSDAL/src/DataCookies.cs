/*
 * Caches three price-rule lists loaded through DalSalePrice and uses them to work out the lowest
 * promotional price for an item. The static lists fill either all at once through ReLoad or on
 * first read through the lazy getter properties, using whatever SoftId and BranchNo hold at that
 * moment. GetProSale is the entry point: it calls the special-price, class/brand and all-item
 * discount methods in turn and keeps the lowest candidate, treating a price of zero or less as no
 * price yet. Several methods fill missing package and member prices on the item passed in, so the
 * caller's item is changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;


namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    ///     数据缓存。
    /// </summary>
    public class DataCookies
    {
        /// <summary>
        /// Each list is null until loaded and stays null after a load that threw, so the getters
        /// try again on the next read.
        /// </summary>
        private static List<Pos_specresult> _Pos_Specresults;
        private static List<AllZK> _GetAllZKs;
        private static List<VipTypeInfo> _GetVipTypeInfo;

        /// <summary>
        /// Set from SysPara when the type initialises and overwritten by GetProSale; changing it
        /// does not refresh lists already cached.
        /// </summary>
        public static int SoftId { get; set; } = SysPara.softid;

        public static string BranchNo { get; set; } = SysPara.BranchNo;

        /// <summary>
        /// Each new list is fetched before the old one is cleared. If a fetch throws, that cache
        /// and the ones after it keep their old contents, while the earlier ones are already
        /// replaced. Clear empties the old list object itself, so a caller still holding a list
        /// returned earlier sees it become empty.
        /// </summary>
        public static void ReLoad()
        {
            try
            {
            
                var specresults = DalSalePrice.Instance.Get_pos_Specresults(SoftId, BranchNo);
                _Pos_Specresults?.Clear();
                _Pos_Specresults = specresults;

                var allZKs = DalSalePrice.Instance.GetAllZKs(SoftId, BranchNo);
                _GetAllZKs?.Clear();
                _GetAllZKs = allZKs;

                var vipTypeInfo = DalSalePrice.Instance.GetVipTypeInfo(SoftId);
                _GetVipTypeInfo?.Clear();
                _GetVipTypeInfo = vipTypeInfo;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }



        /// <summary>
        /// Loads lazily; when the fetch throws, the error is logged, null is returned and the next
        /// read tries again.
        /// </summary>
        public static List<Pos_specresult> GetPos_Specresults
        {
            get
            {
                if (_Pos_Specresults == null )
                {
                    try
                    {
                        _Pos_Specresults = DalSalePrice.Instance.Get_pos_Specresults(SoftId, BranchNo);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex);
                    }
                }
                return _Pos_Specresults;
            }
        }



        /// <summary>
        /// 全款类型折扣处理
        /// </summary>
        public static List<AllZK> GetAllZKs
        {
            // Same lazy rule as GetPos_Specresults: null after a failed load, retried on the next
            // read.
            get
            {
                //只加载一次全折扣信息
                if (_GetAllZKs == null)
                 
                {
                    try
                    {
                        _GetAllZKs = DalSalePrice.Instance.GetAllZKs(SoftId, BranchNo);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex);
                    }
                }
                return _GetAllZKs;
            }

        }

        /// <summary>
        /// VIP类型折扣处理
        /// </summary>
        public static List<VipTypeInfo> GetVipTypeInfo
        {
            // Loaded with SoftId only, without BranchNo.
            get
            {
                //只加载一次会员类型信息
                if (_GetVipTypeInfo == null)
                  
                {
                    try
                    {
                        _GetVipTypeInfo = DalSalePrice.Instance.GetVipTypeInfo(SoftId);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex);
                    }
                }
                return _GetVipTypeInfo;
            }

        }

        /// <summary>
        /// 获取指定类型的专项促销.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="unType">Type of the un.</param>
        /// <param name="viptype_no">The viptype_no.</param>
        /// <returns>SalePriceRet.</returns>
        public SalePriceRet GetunTypePosSalePrice(bi_item item, string unType, string viptype_no = "")
        {
                // bResult stays false unless a matching row is found, and the catch resets it to
                // false.
                SalePriceRet ret = new SalePriceRet();
                ret.bResult = false;
                // A list that failed to load returns false without touching the item.
                if (GetPos_Specresults == null)
                    return ret;

                string npt = string.Empty;
                string sheetNo = string.Empty;
                string saleType = "0";
                string sheet_type = "PS";
                try
                {
                    // Without viptype_no the rows are not filtered on Vip_type and only PS sheets
                    // count. With it, only rows for that type or "%" on PV sheets count, and the
                    // sale type prefix becomes "1".
                    IEnumerable<Pos_specresult> dt = GetPos_Specresults.Where(payType => payType.Item_Id == item.item_id);
                    if (!string.IsNullOrEmpty(viptype_no))
                    {
                        dt = dt.Where(p => p.Vip_type == "%" || p.Vip_type == viptype_no);
                        saleType = "1";
                        sheet_type = "PV";
                    }
                    dt = dt.Where(p => p.Sheet_type == sheet_type && p.Unit_type == unType);
                    if (dt.Any())
                    {
                        // Fills a missing package price from the unit price on the caller's item:
                        // sale_prc 10 and unit_factor 6 give big_saleprc 60.
                        if (item.big_saleprc == 0)
                        {
                            item.big_saleprc = item.sale_prc * item.unit_factor;
                        }
                        ret.bResult = true;

                        // A null rate on the first row throws here, and the catch turns it into a
                        // false result.
                        Decimal zk = dt.First().Prc_zkrate.Value;
                        npt = dt.First().Prc_zk;
                        // Prc_zk "0" uses the rate as a fixed price. Any other value multiplies
                        // sale_prc when unType is "A" and big_saleprc otherwise: rate 0.8 on a
                        // package price of 60 gives 48.
                        if (npt == "0")
                        {
                            ret.Price = zk;
                        }
                        else
                        {
                            ret.Price = unType == "A" ? item.sale_prc * zk : item.big_saleprc * zk;
                        }
                        ret.Is_integral = dt.First().Is_integral.ToIntEx() == 1;
                        // SaleType joins the prefix and the mode, so prefix "0" and mode "1" give
                        // "01".
                        ret.SaleType = saleType + npt;
                        ret.SaleSheet_no = dt.First().Sheet_no;

                        // Each remaining row replaces the result only when its price is strictly
                        // lower, so on a tie the earlier row keeps its sheet number.
                        foreach (Pos_specresult zksheet in dt.Skip(1))
                        {
                            npt = zksheet.Prc_zk;
                            // Unlike the first row, a row with a null rate here is skipped.
                            if (zksheet.Prc_zkrate == null)
                                continue;
                            zk = zksheet.Prc_zkrate ?? 0;
                            sheetNo = zksheet.Sheet_no;

                            decimal price;

                            if (npt == "0")
                            {
                                price = zk;
                            }
                            else
                            {
                                price = unType == "A" ? item.sale_prc * zk : item.big_saleprc * zk;
                            }
                            if (price < ret.Price)
                            {
                                ret.Price = price;
                                ret.SaleSheet_no = sheetNo;
                                ret.SaleType = saleType + npt;
                                ret.Is_integral = zksheet.Is_integral.ToIntEx() == 1;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                    ret.bResult = false;
                }
                return ret;
        }

        /// <summary>
        /// 注意：全品折扣不参与比价。符合单商品类折扣。
        /// </summary>
        /// <param name="unType"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public SalePriceRet GetAllZKPrice(string unType, bi_item item)
        {
            // Each row with a non-zero rate overwrites the result, so the last such row in the
            // list sets the price, not the lowest one.
            SalePriceRet ret = new SalePriceRet();
            ret.bResult = false;
            try
            {
                List<AllZK> allZKs = GetAllZKs;
                if (allZKs != null)
                {
                    foreach (AllZK allZk in allZKs)
                    {
                        Decimal unitRate = allZk.Zk_rate;

                        if (unitRate == 0)
                            continue;
                        // The package price falls back to sale_prc times unit_factor in a local
                        // only; unlike the other methods, the item is not changed.
                        Decimal unitPrice = item.big_saleprc;
                        if (unitPrice == 0)
                        {
                            unitPrice = item.sale_prc * item.unit_factor;
                        }

                        ret.bResult = true;
                        ret.Price = unType == "A" ? item.sale_prc * unitRate : unitPrice * unitRate;
                        // The integral flag comes from the same row that supplied the price.
                        ret.Is_integral = allZk.Is_integral.ToIntEx() == 1;

                      

                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return ret;
        }

        /// <summary>
        ///  类别、品牌、指定折扣计算
        /// </summary>
        /// <param name="item"></param>
        /// <param name="unType"></param>
        /// <param name="clsbrand_flag"></param>
        /// <param name="viptype_no"></param>
        /// <returns></returns>
        public SalePriceRet GetClssPecSalePrice(bi_item item, string unType, string clsbrand_flag = "1",
                                              string viptype_no = "")
        {
            SalePriceRet ret = new SalePriceRet();
            ret.bResult = false;
            // An empty list also returns false here, which GetunTypePosSalePrice does not check.
            if (GetPos_Specresults == null || GetPos_Specresults.Count <= 0)
                return ret;
            try
            {
                string npt = string.Empty;
                string sheetNo = string.Empty;
                string saleType = "8";
                string sheet_type = "PC";

                IEnumerable<Pos_specresult> dt = GetPos_Specresults;
                dt = dt.Where(p => p.Sheet_type == sheet_type && p.Unit_type == unType);
                // Rows with Vip_type "*" always apply; a member type also admits rows for "%" and
                // for that type.
                if (string.IsNullOrEmpty(viptype_no))
                {
                    dt = dt.Where(p => p.Vip_type == "*");
                }
                else
                {
                    dt = dt.Where(p => p.Vip_type == "*" || p.Vip_type == "%" || p.Vip_type == viptype_no);
                }
                if (clsbrand_flag == "1")
                {
                    saleType = "8";
                    //商品类别
                    string cls2Typeno = item.cls_no.Length >= 6 ? item.cls_no.Substring(0, 4) : item.cls_no.Substring(0, 2);
                    string cls1Typeno = item.cls_no.Length >= 6 ? item.cls_no.Substring(0, 2) : item.cls_no;

                    dt = dt.Where(p => p.Clsbrand_no == item.cls_no || p.Clsbrand_no == cls2Typeno || p.Clsbrand_no == cls1Typeno);
                }
                else
                {
                    //暂不处理
                    saleType = "9";
                    dt = dt.Where(p => p.Clsbrand_no == item.brand_no && p.Clsbrand_no == "2");
                }

                // When no rows match, the method returns before any item prices are filled.
                if (!dt.Any())
                    return ret;

                // Missing package, member and package-member prices are written onto the caller's
                // item before pricing, so a vip_prc of 0 becomes sale_prc.
                if (item.big_saleprc == 0)
                {
                    item.big_saleprc = item.sale_prc * item.unit_factor;
                }
                if (item.vip_prc == 0)
                {
                    item.vip_prc = item.sale_prc;
                }
                if (item.big_vipprc == 0)
                {
                    item.big_vipprc = item.sale_prc * item.unit_factor;
                }
                ret.bResult = true;
                var firstDt = dt.FirstOrDefault();
                if (firstDt == null)
                    return ret;
                // A null rate on the first row throws, and the catch resets bResult to false.
                Decimal zk = firstDt.Prc_zkrate.Value;
                npt = firstDt.Prc_zk;
                // On the first row, modes "1" and "2" discount the normal price and "3" the member
                // price. Any other mode leaves Price as the new SalePriceRet had it, while bResult
                // is already true.
                if (npt == "0")
                {
                    ret.Price = zk;
                }
                else if (npt == "1" || npt == "2")
                {
                    ret.Price = unType == "A" ? item.sale_prc * zk : item.big_saleprc * zk;
                }
                else if (npt == "3")
                {
                    ret.Price = unType == "A" ? item.vip_prc * zk : item.big_vipprc * zk;
                }
                ret.Is_integral = firstDt.Is_integral.ToIntEx() == 1;
                ret.SaleType = saleType + npt;
                ret.SaleSheet_no = firstDt.Sheet_no;

                // Later rows replace the result only when strictly lower.
                foreach (Pos_specresult zksheet in dt.Skip(1))
                {
                    npt = zksheet.Prc_zk;
                    if (zksheet.Prc_zkrate == null)
                        continue;
                    zk = zksheet.Prc_zkrate ?? 0;
                    sheetNo = zksheet.Sheet_no;

                    decimal price;

                    // Later rows treat mode "3" as a discount on the member price and every other
                    // non-zero mode as a discount on the normal price.
                    if (npt == "0")
                    {
                        price = zk;
                    }
                    else if (npt == "3")
                    {
                        price = unType == "A" ? item.vip_prc * zk : item.big_vipprc * zk;
                    }
                    else
                    {
                        price = unType == "A" ? item.sale_prc * zk : item.big_saleprc * zk;
                    }
                    if (price < ret.Price)
                    {
                        ret.Price = price;
                        ret.SaleSheet_no = sheetNo;
                        ret.SaleType = saleType + npt;

                        ret.Is_integral = zksheet.Is_integral.ToIntEx() == 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                ret.bResult = false;
            }
            return ret;
        }

        /// <summary>
        /// For unit "A" the class/brand price is returned as it is. For "B" a package rule wins
        /// when one exists; otherwise a unit rule is scaled up, so a unit price of 8 with
        /// unit_factor 6 gives 48. Any other unit type returns false.
        /// </summary>
        public SalePriceRet GetClssPecPosSalePrice(bi_item item, string unType, string clsbrand_flag = "1", string viptype_no = "")
        {
            SalePriceRet ret = new SalePriceRet();
            ret.bResult = false;
            try
            {
                if (unType == "A")
                {
                    ret = GetClssPecSalePrice(item, unType, clsbrand_flag, viptype_no);
                }
                else if (unType == "B")
                {
                    var bPrc = GetClssPecSalePrice(item, unType, clsbrand_flag, viptype_no);
                    if (bPrc.bResult)
                    {
                        ret = bPrc;
                    }
                    else
                    {
                        var aPrc = GetClssPecSalePrice(item, "A", clsbrand_flag, viptype_no);
                        if (aPrc.bResult)
                        {
                            aPrc.Price = aPrc.Price * item.unit_factor;
                            ret = aPrc;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return ret;
        }

        /// <summary>
        ///  获取可参加促销的会员价和促销价
        /// </summary> 
        public SalePriceRet GetProSale(int softid,bi_item item, string viptype_no, string unitType)
        {
            // Overwrites the shared SoftId and BranchNo, but the cached lists keep what was loaded
            // before unless ReLoad runs.
            SoftId = softid;
            BranchNo = SysPara.BranchNo;
            SalePriceRet ret = new SalePriceRet();
            ret.bResult = false;
            ret.Price = 0;
            try
            {
               //所有的专项促销价
                var posSale = GetunTypePosSalePrice(item, unitType, "");
                // Candidates are taken in this order: plain special price, member special price,
                // class discount, brand discount, then the all-item discount. Each later one
                // replaces the held result only if it is lower or no positive price is held yet.
                if (posSale.bResult)
                {
                    ret = posSale;
                }

                 var posVipSale = GetunTypePosSalePrice(item, unitType, viptype_no);
                 // A held price of zero or less counts as none, so even a valid candidate priced 0
                 // is replaced by any later valid one.
                 if (posVipSale.bResult && (ret.Price <= 0 || posVipSale.Price < ret.Price))
                        ret = posVipSale;
                
                //类别/品牌/指定折扣--说明改商品不参与只会员的价格处理
                var classbrandprice = GetClssPecPosSalePrice(item, unitType, "1", viptype_no);
                // Class and brand discounts count only when the item's zk_flag is "1".
                if ((classbrandprice.bResult) && item.zk_flag == "1" && (classbrandprice.Price < ret.Price || ret.Price <= 0))
                    ret = classbrandprice;

                classbrandprice = GetClssPecPosSalePrice(item, unitType, "2", viptype_no);
                if ((classbrandprice.bResult) && item.zk_flag == "1" && (ret.Price <= 0 || classbrandprice.Price < ret.Price))
                    ret = classbrandprice;
                //全类型的折扣，只要单子类型不是全类就比价
                var allzspecprice = GetAllZKPrice(unitType, item);
                // The all-item discount counts only when itemcs_flag is not "1".
                if (allzspecprice.bResult
                        && item.itemcs_flag != "1"
                        && (allzspecprice.Price < ret.Price || ret.Price <= 0) )
                    ret = allzspecprice;
             
            }
            catch (Exception ex)
            {
                // On an exception, whatever result was held at that point is returned, which may
                // be an earlier candidate with bResult true.
                Log.Error(ex);
            }
            return ret;
        }
    }
}
