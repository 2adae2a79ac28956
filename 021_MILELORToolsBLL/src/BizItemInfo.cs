/*
 * Builds bi_item lists for the rest of the program. Each query method asks a DAL class
 * (DalItemInfo, DalItemCls or DalNZSour) for a DataTable or list, then maps the rows through
 * DtToMold, DtToMoldCheck or GetSpecEntity. DtToMold and DtToMoldCheck end by replacing prices
 * with branch prices for SysPara.softid and SysPara.BranchNo when DalSalePrice returns one;
 * otherwise the row's own value stays. Under the Evie trade setting, an empty main query falls
 * back to a chain of source-number lookups: the local table, then the cloud service, then
 * PosProxy. Remote results are cached locally and then resolved to items by GetNzBiItem. Many
 * methods log exceptions and return an empty list or null instead of throwing.
 */
using MILELOR.Tools.DAL;
using MILELOR.Tools.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MILELOR.Tools.BLL
{
    /// <summary>
    /// 商品基本信息维护
    /// </summary>
    public class BizItemInfo
    {
        /// <summary>
        /// Shared data-access instance used only by GetItemUnit, GetItemName, GetItemLst, GetItem,
        /// GetItemColorCm and GetItemBar; every other method creates its own DalItemInfo per call.
        /// </summary>
        private DalItemInfo dalItemInfo = new DalItemInfo();

        /// <summary>
        /// 获得商品信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_item> GetItemInfoList(bi_itemparam param)
        {
            DalItemInfo dalitem = new DalItemInfo();
            DataTable dt = dalitem.GetItemInfo(param);
            // The fallback to GetBi_ItemFromNZNO with param.sechkey happens only when
            // SysPara.posTrade equals the PosTrade.Evie string and the query gives no rows. In
            // that mode the result can therefore be null when no source record is found, while
            // other modes always go through DtToMold.
            if (SysPara.posTrade == PosTrade.Evie.ToStringEx())
            {
                // Null is tested before Rows, so a missing table also takes the source-number
                // path.
                if (null == dt || dt.Rows.Count <= 0)
                {
                    return GetBi_ItemFromNZNO(param.sechkey);
                }
                else
                {
                    return DtToMold(dt);
                }
            }
            else
            {
                return DtToMold(dt);
            }
        }
        /// <summary>
        /// 获得商品信息
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public List<bi_item> GetItemInfoList2(bi_item item)
        {
            // Same mapping as GetItemInfoList, but driven by a bi_item through GetItemInfo2 and
            // with no Evie fallback; DtToMold enumerates the rows, so the table must not be null.
            DalItemInfo dalitem = new DalItemInfo();
            DataTable dt = dalitem.GetItemInfo2(item);
            return DtToMold(dt);
        }
        /// <summary>
        /// 获得商品信息
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public List<bi_item> GetItemInfoList3(bi_itemparam item)
        {
            // Uses GetItemInfo3 with DtToMold, so branch pricing with type "AS" applies as in
            // GetItemInfoList.
            DalItemInfo dalitem = new DalItemInfo();            
            DataTable dt = dalitem.GetItemInfo3(item);
            return DtToMold(dt);
        }
        /// <summary>
        /// 计量单位系数
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="subno"></param>
        /// <returns></returns>
        public decimal GetUnitFactor(int softid, string subno)
        {
            // Plain pass-through to the DAL. GetBarcode, GetBigBarcode, GetUnitType and GetSubno
            // below follow the same pattern; the last two are keyed by barcode instead of subno.
            DalItemInfo dalitem = new DalItemInfo();
            return dalitem.GetUnitFactor(softid, subno);
        }
        public string GetBarcode(int softid, string subno)
        {
            DalItemInfo dalitem = new DalItemInfo();          
            return dalitem.GetBarcode(softid, subno);
        }
        public string GetBigBarcode(int softid, string subno)
        {
            DalItemInfo dalitem = new DalItemInfo();
            return dalitem.GetBigBarcode(softid, subno);
        }
        public string GetUnitType(int softid, string barcode)
        {
            DalItemInfo dalitem = new DalItemInfo();
            return dalitem.GetUnitType(softid, barcode);
        }
        public string GetSubno(int softid, string barcode)
        {
            DalItemInfo dalitem = new DalItemInfo();
            return dalitem.GetSubno(softid, barcode);
        }
        /// <summary>
        /// Works in two passes: first every row becomes a bi_item, then every item is repriced per
        /// branch. Each column read below must exist in the table, because row[...] throws for an
        /// unknown column name; only colorcm_bar, color_id and cm_id are optional.
        /// </summary>
        public List<bi_item> DtToMold(DataTable dts)
        {
            // Used only in the second pass, to look up branch prices.
            DalSalePrice dsp = new DalSalePrice();
            List<bi_item> itemlist = new List<bi_item>();
            DalItemInfo dalitem = new DalItemInfo();
            foreach (DataRow row in dts.Rows)
            {
                bi_item item = new bi_item();
                item.item_id = UtilityHandler.TryInt(row["item_id"]);
                item.cls_no = UtilityHandler.TryStr(row["cls_no"]);
                item.brand_no = UtilityHandler.TryStr(row["brand_no"]);
                item.brand_name = UtilityHandler.TryStr(row["brand_name"]);
                item.item_flag = UtilityHandler.TryStr(row["item_flag"]);
                item.item_subno = UtilityHandler.TryStr(row["item_subno"]);
                item.item_barcode = UtilityHandler.TryStr(row["item_barcode"]);
                item.item_name = UtilityHandler.TryStr(row["item_name"]);
                item.item_alias = UtilityHandler.TryStr(row["item_alias"]);
                item.py_code = UtilityHandler.TryStr(row["py_code"]);
                item.unit_no = UtilityHandler.TryStr(row["unit_no"]);
                item.maxunit_no = UtilityHandler.TryStr(row["maxunit_no"]);
                item.unit_factor = UtilityHandler.TryDecimal(row["unit_factor"]);
                item.item_size = UtilityHandler.TryStr(row["item_size"]);
                item.in_prc = UtilityHandler.TryDecimal(row["in_prc"]);
                item.sale_prc = UtilityHandler.TryDecimal(row["sale_prc"]); 
                item.vip_prc = UtilityHandler.TryDecimal(row["vip_prc"]);
                item.sup_no = UtilityHandler.TryStr(row["sup_no"]);
                item.sup_name = UtilityHandler.TryStr(row["sup_name"]);
                item.item_status = UtilityHandler.TryStr(row["item_status"]);
                item.integral_rate = UtilityHandler.TryDecimal(row["integral_rate"]);
                item.sale_flag = UtilityHandler.TryStr(row["sale_flag"]);
                item.stock_flag = UtilityHandler.TryStr(row["stock_flag"]);
                item.zk_flag = UtilityHandler.TryStr(row["zk_flag"]);

                item.item_sort = UtilityHandler.TryInt(row["item_sort"]);
                item.big_inprc = row["big_inprc"].ToDecimal();
                item.big_saleprc = row["big_saleprc"].ToDecimal();
                item.big_vipprc = row["big_vipprc"].ToDecimal();
                item.big_barcode = row["big_barcode"].ToStringEx();
                item.item_area = row["item_area"].ToStringEx();

                // org_prc starts as a copy of the row's sale_prc, so it still holds that value
                // when no branch price is found later.
                item.org_prc = UtilityHandler.TryDecimal(row["sale_prc"]);
                item.str_memo1 = UtilityHandler.TryStr(row["str_memo1"]);
                item.str_memo2 = UtilityHandler.TryStr(row["str_memo2"]);
                item.str_memo3 = UtilityHandler.TryStr(row["str_memo3"]);
                item.num_memo1 = UtilityHandler.TryDecimal(row["num_memo1"]);
                item.num_memo2 = UtilityHandler.TryDecimal(row["num_memo2"]);
                item.num_memo3 = UtilityHandler.TryDecimal(row["num_memo3"]);

                item.item_memo = UtilityHandler.TryStr(row["item_memo"]);
                item.item_year = row["item_year"].ToStringEx();
                item.item_season = row["item_season"].ToStringEx();
                item.item_sex = row["item_sex"].ToStringEx();

                item.vip_prc2 = UtilityHandler.TryDecimal(row["vip_prc2"]);
                item.big_vipprc2 = UtilityHandler.TryDecimal(row["big_vipprc2"]);
                item.vip_prc3 = UtilityHandler.TryDecimal(row["vip_prc3"]);
                item.big_vipprc3 = UtilityHandler.TryDecimal(row["big_vipprc3"]);

                item.bar_qty = UtilityHandler.TryInt(row["bar_qty"]);
                item.big_barqty = UtilityHandler.TryInt(row["big_barqty"]);
                item.fabric = row["fabric"].ToStringEx();
                item.base_fabric = row["base_fabric"].ToStringEx();
                item.valid_flag = UtilityHandler.TryStr(row["valid_flag"]);
                item.valid_days = UtilityHandler.TryStr(row["valid_days"]);

                // The comparison ignores case, so "Clothing" and "CLOTHING" both enable it; a null
                // or blank posTrade skips the whole block without calling ToLower.
                if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && (SysPara.posTrade.ToLower() == "clothing"))
                {
                    // Each of these columns is read only if the query selected it, so tables
                    // without colour or size data still map.
                    if (dts.Columns.Contains("colorcm_bar"))
                    {
                        item.colorcm_bar = UtilityHandler.TryStr(row["colorcm_bar"]);
                    }

                    if (dts.Columns.Contains("color_id"))
                    {
                        item.color_id = UtilityHandler.TryInt(row["color_id"]);
                        // One colour query per row. color_name is taken from the first returned
                        // row, and stays at its default when the query returns null or no rows.
                        var dt = dalitem.GetColor(item.color_id);
                        if ((dt?.Rows?.Count ?? 0) > 0)
                        {
                            item.color_name = UtilityHandler.TryStr(dt.Rows[0]["color_name"]);
                        }
                    }

                    if (dts.Columns.Contains("cm_id"))
                    {
                        item.cm_id = UtilityHandler.TryInt(row["cm_id"]);
                        // The size lookup mirrors the colour lookup, filling cm_name from the
                        // first row only.
                        var dt = dalitem.GetCM(item.cm_id);
                        if ((dt?.Rows?.Count ?? 0) > 0)
                        {
                            item.cm_name = UtilityHandler.TryStr(dt.Rows[0]["cm_name"]);
                        }
                    }
                }

                itemlist.Add(item);
            }

            // Runs after all rows are mapped, with price type "AS" for the current softid and
            // branch. For example, a row sale_prc of 10 with a branch price of 8.5 gives sale_prc
            // = org_prc = 8.5; a null result or a price without a value leaves both at 10.
            for (int i = 0; i < itemlist.Count; i++)
            {
                var sale_prc = dsp.GetbranchPrice(SysPara.softid, SysPara.BranchNo, itemlist[i], "AS");
                if (null != sale_prc && sale_prc.Price.HasValue)
                    itemlist[i].sale_prc = itemlist[i].org_prc = sale_prc.Price.Value;
            }
            return itemlist;
        }
        /// <summary>
        /// Lighter mapper used by the FZ and LS queries. It reads fewer columns and takes colour
        /// and size names straight from the row instead of querying them. It then reprices both
        /// sale and purchase price per branch, choosing price types by unit factor.
        /// </summary>
        public List<bi_item> DtToMoldCheck(DataTable dts)
        {
            bi_item item = null;
            List<bi_item> itemlist = new List<bi_item>();
            foreach (DataRow row in dts.Rows)
            {
                item = new bi_item();
                item.softid = UtilityHandler.TryInt(row["softid"]);
                item.item_id = UtilityHandler.TryInt(row["item_id"]);
                item.cls_no = UtilityHandler.TryStr(row["cls_no"]);
                item.item_subno = UtilityHandler.TryStr(row["item_subno"]);
                item.item_barcode = UtilityHandler.TryStr(row["item_barcode"]);
                item.item_name = UtilityHandler.TryStr(row["item_name"]);
                item.unit_no = UtilityHandler.TryStr(row["unit_no"]);
                item.maxunit_no = UtilityHandler.TryStr(row["maxunit_no"]);
                item.unit_factor = UtilityHandler.TryDecimal(row["unit_factor"]);
                item.item_size = UtilityHandler.TryStr(row["item_size"]);
                item.in_prc = UtilityHandler.TryDecimal(row["in_prc"]);
                item.sale_prc = UtilityHandler.TryDecimal(row["sale_prc"]);
                item.big_inprc = row["big_inprc"].ToDecimal();
                item.big_saleprc = row["big_saleprc"].ToDecimal();
                item.big_barcode = row["big_barcode"].ToStringEx();

                // The Columns checks let tables without color_name or cm_name pass, leaving those
                // names unset.
                if (row.Table.Columns.Contains("color_name") && row["color_name"] != null)
                {
                    item.color_name = row["color_name"].ToStringEx();
                }
                if (row.Table.Columns.Contains("cm_name") && row["cm_name"] != null)
                {
                    item.cm_name = row["cm_name"].ToStringEx();
                }
                itemlist.Add(item);
            }
            if (itemlist != null)
            {
                for (int i = 0; i < itemlist.Count; i++)
                {
                    // The price types follow the unit factor. A factor above zero, e.g. 12,
                    // selects "BS" and "BI"; zero or a negative factor, e.g. 0, keeps "AS" and
                    // "AI".
                    decimal UNIT_FACTOR = itemlist[i].unit_factor;
                    string sale_type = "AS";
                    string in_type = "AI";
                    if (UNIT_FACTOR > 0)
                    {
                        sale_type = "BS";
                        in_type = "BI";
                    }
                    // Each lookup gets a temporary bi_item holding only item_id and a fallback
                    // price in sale_prc, because GetbranchPrice falls back to itemInfo.sale_prc.
                    // For the purchase price, in_prc is put in that slot, so an unmatched lookup
                    // leaves in_prc unchanged.
                    decimal salePrice = GetbranchPrice(new bi_item() { item_id = itemlist[i].item_id, sale_prc = itemlist[i].sale_prc }, sale_type);
                    itemlist[i].sale_prc = salePrice;
                    decimal inPrc = GetbranchPrice(new bi_item() { item_id = itemlist[i].item_id, sale_prc = itemlist[i].in_prc }, in_type);
                    itemlist[i].in_prc = inPrc;
                }
            }
            return itemlist;
        }
        /// <summary>
        /// 如果商品id 不为空  则根据softid itemid 取   fz查询
        ///   否则 根据softid  subno取
        /// </summary>
        /// <returns></returns>
        public List<bi_item> GetItemInfoListFZ(bi_itemparam param)
        {
            // The FZ and LS lists differ only in the DAL query. Both map through DtToMoldCheck, so
            // unit-factor price types apply instead of the fixed "AS" used by DtToMold.
            DalItemInfo dalitem = new DalItemInfo();
            DataTable dt = dalitem.GetItemInfoFZ(param);
            var result = this.DtToMoldCheck(dt);
            return result;
        }
        /// <summary>
        /// 如果商品id 不为空  则根据softid itemid 取   LS 查询
        ///   否则 根据softid  subno取
        /// </summary>
        /// <returns></returns>
        public List<bi_item> GetItemInfoListLS(bi_itemparam param)
        {
            DalItemInfo dalitem = new DalItemInfo();
            DataTable dt = dalitem.GetItemInfoLS(param);
            var result = this.DtToMoldCheck(dt);
            return result;
        }
        /// <summary>
        /// Row counts for the FZ, LS and main queries, passed straight to the DAL.
        /// </summary>
        public int GetItemInfoFZQty(bi_itemparam param)
        {
            DalItemInfo dalitem = new DalItemInfo();
            return dalitem.GetItemInfoFZQty(param);
        }
        public int GetItemInfoLSQty(bi_itemparam param)
        {
            DalItemInfo dalitem = new DalItemInfo();
            return dalitem.GetItemInfoLSQty(param);
        }
        public string GetItemFlag(int softid, int itemid)
        {
            DalItemInfo dalitem = new DalItemInfo();
            return dalitem.GetItemFlag(softid, itemid);
        }
        public int GetItemInfoQty(bi_itemparam param)
        {
            DalItemInfo dalitem = new DalItemInfo();
            return dalitem.GetItemInfoQty(param);
        }
        /// <summary>
        /// Starts from itemInfo.sale_prc and replaces it only when DalSalePrice returns a result
        /// whose Price has a value. The lookup uses SysPara.softid and SysPara.BranchNo together
        /// with priType.
        /// </summary>
        public decimal GetbranchPrice(bi_item itemInfo, string priType)
        {
            decimal price = itemInfo.sale_prc;
            DalSalePrice dp = new DalSalePrice();
            SalePriceRet priceret = null;
            priceret = dp.GetbranchPrice(SysPara.softid, SysPara.BranchNo, itemInfo, priType);
            if (null != priceret && priceret.Price.HasValue)
                price = priceret.Price.Value;
            return price;
        }

        /// <summary>
        /// 获取服装商品条码资料
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public List<bi_itembar> GetItembarList(int itemId, string unit)
        {
            DalItemInfo dp = new DalItemInfo();
            DataTable dt = null; List<bi_itembar> itemBarList = null;
            dt = dp.GetItembar(itemId, unit);
            // Returns null, not an empty list, when the query gives no table or no rows, so
            // callers must test for null. The list carries colour id, size id and unit type for
            // each barcode.
            if (null != dt && dt.Rows.Count > 0)
            {
                itemBarList = new List<bi_itembar>();
                foreach (DataRow row in dt.Rows)
                {
                    bi_itembar obj = new bi_itembar()
                    {
                        softid = row["softid"].ToIntEx(),
                        item_id = row["item_id"].ToIntEx(),
                        item_barcode = row["item_barcode"].ToStringEx(),
                        bar_memo = row["bar_memo"].ToStringEx(),
                        color_id = row["color_id"].ToIntEx(),
                        cm_id = row["cm_id"].ToIntEx(),
                        unit_type = row["unit_type"].ToStringEx()
                    };
                    itemBarList.Add(obj);
                }
            }
            return itemBarList;
        }

        /// <summary>
        /// 获得商品信息
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public List<bi_item> GetSpcePackItem2(string barCode)
        {
            // Starts as an empty list, so no rows or any exception still yield an empty list; only
            // a table with rows is mapped by GetSpecEntity.
            List<bi_item> result = new List<bi_item>();
            try
            {
                DalItemInfo dalitem = new DalItemInfo();
                DataTable dt = dalitem.GetSpcePackInfo(barCode);
                if (dt.Rows.Count > 0)
                {
                    result = GetSpecEntity(dt);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemCls), ex);
            }
            return result;
        }
        /// <summary>
        /// 查询特价打包
        /// </summary>
        /// <returns></returns>
        public List<bi_item> GetSpcePackItem(bi_itemparam param)
        {
            List<bi_item> result = new List<bi_item>();
            try
            {
                // Same flow as GetSpcePackItem2, but the package rows come from
                // DalItemCls.GetSpcePackList with query parameters instead of a barcode.
                DalItemCls dalitem = new DalItemCls();
                DataTable dt = dalitem.GetSpcePackList(param);
                if (dt.Rows.Count > 0)
                {
                    result = GetSpecEntity(dt);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemCls), ex);
            }
            return result;
        }

        /// <summary>
        /// 从特价打包取商品资料
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<bi_item> GetSpecEntity(DataTable dt)
        {
            // cls_no is set to a fixed package label, and item_id comes from the master_id column
            // rather than item_id. Only the columns below are read. If a row fails, the items
            // mapped before it are still returned and the error is logged.
            List<bi_item> itemlist = new List<bi_item>();
            try
            {
                foreach (DataRow row in dt.Rows)
                {
                    bi_item item = new bi_item();
                    item.cls_no = "特价打包";
                    item.item_id = UtilityHandler.TryInt(row["master_id"]);
                    item.item_subno = UtilityHandler.TryStr(row["item_subno"]);
                    item.item_barcode = UtilityHandler.TryStr(row["item_barcode"]);
                    item.item_name = UtilityHandler.TryStr(row["item_name"]);
                    item.item_alias = UtilityHandler.TryStr(row["item_alias"]);
                    item.py_code = UtilityHandler.TryStr(row["py_code"]);
                    item.unit_no = UtilityHandler.TryStr(row["unit_no"]);
                    item.sale_prc = UtilityHandler.TryDecimal(row["sale_prc"]);
                    item.vip_prc = UtilityHandler.TryDecimal(row["vip_prc"]);
                    item.vip_prc2 = UtilityHandler.TryDecimal(row["vip_prc2"]);
                    item.vip_prc3 = UtilityHandler.TryDecimal(row["vip_prc3"]);
                    itemlist.Add(item);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return itemlist;
        }
        /// <summary>
        /// 根据货号softid取商品资料
        /// </summary>
        /// <returns></returns>
        public List<bi_item> GetNzBiItem(List<Nz_Sour_NO> nz_Sour_NO)
        {
            // Each source entry with a non-empty Item_Id is looked up by SoftId and Item_Id. Any
            // other entry is looked up by Nz_no with the flag true and its Item_Size. Matches from
            // all entries are concatenated in order.
            List<bi_item> bilst = new List<bi_item>();
            try
            {
                DalNZSour dalItemInfo = new DalNZSour();
                foreach (var item in nz_Sour_NO)
                {
                    if (!string.IsNullOrEmpty(item.Item_Id) && item.Item_Id != "")
                    {
                        List<bi_item> lst = dalItemInfo.SelectBiItem(item.SoftId, item.Item_Id);
                        if (lst != null && lst.Count > 0)
                        {
                            bilst.AddRange(lst);
                        }
                    }
                    else
                    {
                        List<bi_item> lst = dalItemInfo.SelectBiItem(item.SoftId, item.Nz_no, true, item.Item_Size);
                        if (lst != null && lst.Count > 0)
                        {
                            bilst.AddRange(lst);
                        }
                    }
                }
                //容错
                if (bilst == null || bilst.Count <= 0)
                {
                    // If no entry matched, one retry is made with the first entry's SoftId and
                    // Nz_no, the flag false and an empty size. Duplicates are then removed with
                    // Distinct, using bi_item's own equality.
                    Nz_Sour_NO item = nz_Sour_NO.FirstOrDefault();
                    bilst = dalItemInfo.SelectBiItem(item.SoftId, item.Nz_no, false, "");
                }
                //去重
                bilst = bilst.Distinct().ToList();
            }
            catch (Exception ex)
            {
                // An exception here returns whatever bilst held at that point, so partial results
                // are possible.
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return bilst;
        }
        /// <summary>
        /// 获取本地商品资料 过期
        /// </summary>
        /// <param name="sechkey"></param>
        /// <returns></returns>
        private List<Nz_Sour_NO> GetLocalSourNO(int softid, string sechkey)
        {
            // Reads cached source records for softid and sechkey. A null return after an exception
            // is treated by GetBi_ItemFromNZNO the same as no records.
            List<Nz_Sour_NO> lst = null;
            try
            {
                lst = new DalNZSour().Selectnz_sour(softid, sechkey);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
                return null;
            }
            return lst;
        }
        /// <summary>
        /// MILELOR.Cloud service
        /// </summary>
        /// <param name="sechkey"></param>
        /// <param name="hasitem_size">true 则按元子码 尺码 取</param>
        /// <param name="item_size">元子码对应尺码</param>
        /// <returns></returns>
        public List<Nz_Sour_NO> GetBWCloudSourNO(string sechkey, bool hasitem_size, string item_size = "")
        {
            List<Nz_Sour_NO> lstNZ = new List<Nz_Sour_NO>();
            try
            {
                // hasitem_size and item_size are passed through unchanged. Fetched records are
                // cached locally so that GetLocalSourNO can serve later searches. If the fetch
                // throws, the empty list is returned.
                lstNZ = BizSour.GetSourNo(sechkey, hasitem_size, item_size);//取BW.cloud 服务
                InsertLocalNZ_sour(lstNZ);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return lstNZ;
        }
        /// <summary>
        /// 取超市数据库获取货号
        /// </summary>
        /// <param name="sechkey"></param>
        /// <returns></returns>
        private List<Nz_Sour_NO> GetGoodDataBaseNZNO(string sechkey)
        {
            List<Nz_Sour_NO> lstNZ = new List<Nz_Sour_NO>();
            try
            {
                SourItem siItem;
                // The SourItem output is not used; only the returned list is cached and returned.
                lstNZ = PosProxy.GetNZNO(sechkey, out siItem);
                InsertLocalNZ_sour(lstNZ);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return lstNZ;

        }
        /// <summary>
        /// 插入本地资料
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool InsertLocalNZ_sour(List<Nz_Sour_NO> item)
        {
            bool result = false;
            try
            {
                // Nothing to insert counts as success. False is returned when Insert reports
                // failure or an exception is logged.
                if (item == null || item.Count <= 0) return true;
                DalNZSour dalitem = new DalNZSour();
                result = dalitem.Insert(item);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return result;

        }
        /// <summary>
        /// 获取物品信息
        /// </summary>
        /// <param name="sechkey"></param>
        /// <returns></returns>
        public List<bi_item> GetBi_ItemFromNZNO(string sechkey)
        {
            List<Nz_Sour_NO> nz = null;
            List<bi_item> items = null;
            try
            {
                // The sources are tried in order, each only when the previous one gave null or no
                // records. The first non-empty list goes to GetNzBiItem.
                nz = GetLocalSourNO(SysPara.softid, sechkey);//1.取本地 货源表

                if (nz == null || nz.Count <= 0)//2.取 BWCloud
                {
                    nz = GetBWCloudSourNO(sechkey, false, "");
                }
                if (nz == null || nz.Count <= 0)//3.取超市 数据库
                {
                    nz = GetGoodDataBaseNZNO(sechkey);
                }
                // When all three sources are empty, the case is logged and null is returned rather
                // than an empty list.
                if (nz == null || nz.Count <= 0)
                {
                    Log.WriteLog(typeof(BizItemInfo), "该物品非法");
                    return null;
                }

                items = GetNzBiItem(nz);
            }
            catch (Exception ex)
            {
                // Any exception leaves items null, or holding the GetNzBiItem result if it was
                // already assigned.
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return items;
        }

        /// <summary>
        /// 获得计量单位
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public string GetItemUnit(int softid, int item_id)
        {
            return dalItemInfo.GetItemUnit(softid, item_id);
        }

        /// <summary>
        /// 取商品名称
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public string GetItemName(int softid, int item_id)
        {
            return dalItemInfo.GetItemName(softid, item_id);
        }

        /// <summary>
        /// 取商品资料
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public List<bi_item> GetItemLst(int softid, List<int?> ids)
        {
            // Starts empty, so a failing query returns an empty list after logging; GetItemColorCm
            // and GetItemBar behave the same way, while GetItem returns null instead.
            List<bi_item> lst = new List<bi_item>();
            try
            {
                lst = dalItemInfo.GetItemLst(softid, ids);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return lst;
        }

        /// <summary>
        /// 取商品资料 by 商品ID
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public bi_item GetItem(int itemId)
        {
            bi_item item = null;
            try
            {
                // Scoped to SysPara.softid, whereas GetItemLst takes softid from the caller.
                item = dalItemInfo.GetItem(SysPara.softid, itemId);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return item;
        }

        /// <summary>
        /// 取商品颜色尺码
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public List<bi_itemcolorcm> GetItemColorCm(int itemId, string colorcm = "")
        {
            List<bi_itemcolorcm> lst = new List<bi_itemcolorcm>();
            try
            {
                // The optional filter strings default to empty and are passed unchanged to the DAL
                // along with SysPara.softid; GetItemBar treats item_barcode the same way.
                lst = dalItemInfo.GetItemColorCm(SysPara.softid, itemId, colorcm);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return lst;
        }

        /// <summary>
        /// 取商品条码 by商品ID，条码
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public List<bi_itembar> GetItemBar(int itemId, string item_barcode = "")
        {
            List<bi_itembar> lst = new List<bi_itembar>();
            try
            {
                lst = dalItemInfo.GetItemBar(SysPara.softid, itemId, item_barcode);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return lst;
        }
    }
}
