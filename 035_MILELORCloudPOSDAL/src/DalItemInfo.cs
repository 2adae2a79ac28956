/*
 * Looks up, counts and stores product rows of a local SQLite catalogue for one softid, with
 * branch-specific filtering and pricing taken from SysPara. GetItemInfo is the central search: it
 * reads which bi_itemparam fields are set, gathers matches by barcode, item_subno, bi_itembar
 * barcode, py_code, big_barcode and name, then applies class and branch limits, ordering, paging,
 * integral flags and branch prices; when setupOpSet.IsAllCookies is on it does the same work over
 * the in-memory lists of Static.CookiesData instead of SQL. GetItemTotal and GetItemTotalNew count
 * along similar filters so callers can page, and GetItemInfoNew(bi_itemparam) pages a list whose
 * ids GetItemInfoBySechKey found first. isBranchData decides for many queries whether the
 * sys_branchdata class filter is added. GetItembar and GetItemColorCmBar share BWSimpleCache
 * entries keyed by softid followed by the search key; the remaining members are single lookups,
 * split relations, picture and media lists, and one insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Cloud.POS.Model;
using Static = MILELOR.Cloud.POS.Model.Static;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data;
using MILELOR.DBUtility.DapperSqlite;
using System.Data.SQLite;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// The Query and QueryList calls resolve to members of BaseRepository and take SQL text plus an
    /// anonymous object carrying the @ values by name; most other methods open a DbHelperSQLite in
    /// a using block and pass SQLiteParameter arrays, so both binding styles live side by side in
    /// this class.
    /// </summary>
    public class DalItemInfo : BaseRepository
    {
        /// <summary>
        /// One DalSalePrice instance serves both branch-price paths: the in-memory search calls
        /// GetbranchPrice1 once per item, while the SQL search goes through SetBranchItemPrice,
        /// which calls GetBranchPriceByItemIds once for the whole result.
        /// </summary>
        DalSalePrice dalSalePrice = new DalSalePrice();

        /// <summary>
        /// Returns one page of items. With itemCls blank the first matching rule wins: salePrice
        /// above 0, then itemcs_flag with no sechkey, then Item_Name, then sechkey; with itemCls
        /// set, "*" means all classes and any other value selects by class. On the in-memory path,
        /// if itemCls is blank and none of the four rules holds, the list comes back empty.
        /// isMainSearch, isPYMSearch, isPYMAllNum and isAiSearch only shape the sechkey case.
        /// </summary>
        public List<bi_item> GetItemInfo(bi_itemparam param, bool isMainSearch = false, bool isPYMSearch = false, bool isPYMAllNum = false, bool isAiSearch = false)
        {
            Log.WriteDebug("获取商品信息");
            // dalSys is only used to read the CheckBarCodeLast setting for softid in the key and
            // class branches; ToIntEx turns the stored value into chkvalue.
            DalSystem dalSys = new DalSystem();

            // When IsAllCookies is true the search runs over Static.CookiesData lists and never
            // touches the database; otherwise the else branch builds one SQL statement. The two
            // paths apply parallel rules, so a change to a filter or to the ordering in one
            // usually has to be mirrored in the other.
            if (SysPara.Instance.setupOpSet.IsAllCookies)
            {
                var retList = new List<bi_item>();  //结果集
                // FindAll builds a new list, so the removals below leave ItemLst intact, but the
                // bi_item objects are the same ones held in the cache: pic_sort, pic_path,
                // is_integral, isPrimary and item_qty set later in this method are written onto
                // the cached entries. Rows whose item_status is "00" are dropped first.
                var cacheList = Static.CookiesData.ItemLst?.FindAll(p => p.item_status != "00");   //商品cookie数据

                //删除禁售列表
                if (Static.CookiesData.ItemStatus?.Count > 0)
                {
                    // Each ItemStatus entry removes at most one row with its item_id, because Find
                    // returns the first match and Remove drops that single object; an id absent
                    // from the cache is simply skipped.
                    foreach (var item in Static.CookiesData.ItemStatus)
                    {
                        var temp = cacheList.Find(p => p.item_id == item.item_id);
                        if (temp != null)
                        {
                            cacheList.Remove(temp);
                        }
                    }
                }

                // No class given: the branches below are tried in order and only the first whose
                // condition holds runs, so a positive salePrice hides any Item_Name or sechkey
                // passed in the same param.
                if (string.IsNullOrWhiteSpace(param.itemCls))
                {
                    // Price-group candidates: saleable items with exactly this sale_prc and
                    // itemcs_flag "0", leaving out the item named by itemId. Example: salePrice
                    // 9.9 with itemId 1001 lists every other saleable item priced 9.9.
                    if (param.salePrice > 0)
                    {
                        retList.AddRange(cacheList.FindAll(p => p.sale_flag == "1" && p.sale_prc == param.salePrice && p.item_id != param.itemId && p.itemcs_flag == "0"));
                        // The branch filter rebuilds the list one class at a time, so its order
                        // follows BranchdataLst: entries with data_no "01" then "02" put all class
                        // "01" items before class "02" items. When Isbranch is true but
                        // BranchdataLst is null or empty, retList is left as it was.
                        if (Static.CookiesData.Isbranch)
                        {
                            var l = new List<bi_item>();
                            if (Static.CookiesData.BranchdataLst?.Count > 0)
                            {
                                foreach (var bd in Static.CookiesData.BranchdataLst)
                                {
                                    l.AddRange(retList.FindAll(p => p.cls_no == bd.data_no));
                                }
                                retList = l;
                            }
                        }
                        // Pictures are attached only for GoodsStore trade with the COMMERCIAL or
                        // TOUCHSCREEN form style; each item takes the PicLst entry with the lowest
                        // pic_sort, so pictures sorted 3 and 1 give the sort-1 picture. Items
                        // without any picture keep their current values.
                        if (SysPara.Trade == PosTrade.GoodsStore && (Static.CommonStatic._EnumFormStyle == Model.Enum.EnumFormStyle.COMMERCIAL || Static.CommonStatic._EnumFormStyle == Model.Enum.EnumFormStyle.TOUCHSCREEN))
                        {
                            var picList = Static.CookiesData.PicLst;
                            if (retList?.Count > 0 && picList?.Count > 0)
                            {
                                foreach (var item in retList)
                                {
                                    var temp = picList.FindAll(p => p.item_id == item.item_id).OrderBy(p => p.pic_sort)?.FirstOrDefault();
                                    if (temp != null)
                                    {
                                        item.pic_sort = temp.pic_sort.Value;
                                        item.pic_path = temp.pic_path;
                                    }
                                }
                            }
                        }
                        // Distinct drops an object that was added more than once, then items order
                        // by item_sort with item_id breaking ties; an item_sort of 0 therefore
                        // sorts ahead of any positive value.
                        retList = retList.Distinct().OrderBy(p => p.item_sort).ThenBy(p => p.item_id).ToList();
                        // A pageSize of 0 or less returns every match; otherwise page pageIndex is
                        // cut out, e.g. pageIndex 3 with pageSize 20 skips 40 items and keeps the
                        // next 20. A pageIndex past the end yields an empty list.
                        if (param.pageSize > 0)
                        {
                            retList = retList.Skip((param.pageIndex - 1) * param.pageSize).Take(param.pageSize).ToList();
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(param.itemcs_flag) && string.IsNullOrWhiteSpace(param.sechkey))
                    {
                        // Every saleable item with a non-zero item_id and this itemcs_flag. This
                        // branch is reached only without a sechkey; with a sechkey present, the
                        // later branches apply itemcs_flag as an extra filter instead.
                        retList.AddRange(cacheList.FindAll(p => p.sale_flag == "1" && p.item_id != 0 && p.itemcs_flag == param.itemcs_flag));
                        if (Static.CookiesData.Isbranch)
                        {
                            var l = new List<bi_item>();
                            if (Static.CookiesData.BranchdataLst?.Count > 0)
                            {
                                foreach (var bd in Static.CookiesData.BranchdataLst)
                                {
                                    l.AddRange(retList.FindAll(p => p.cls_no == bd.data_no));
                                }
                                retList = l;
                            }
                        }
                        if (SysPara.Trade == PosTrade.GoodsStore && (Static.CommonStatic._EnumFormStyle == Model.Enum.EnumFormStyle.COMMERCIAL || Static.CommonStatic._EnumFormStyle == Model.Enum.EnumFormStyle.TOUCHSCREEN))
                        {
                            var picList = Static.CookiesData.PicLst;
                            if (retList?.Count > 0 && picList?.Count > 0)
                            {
                                foreach (var item in retList)
                                {
                                    var temp = picList.FindAll(p => p.item_id == item.item_id).OrderBy(p => p.pic_sort)?.FirstOrDefault();
                                    if (temp != null)
                                    {
                                        item.pic_sort = temp.pic_sort.Value;
                                        item.pic_path = temp.pic_path;
                                    }
                                }
                            }
                        }
                        retList = retList.Distinct().OrderBy(p => p.item_sort).ThenBy(p => p.item_id).ToList();
                        if (param.pageSize > 0)
                        {
                            retList = retList.Skip((param.pageIndex - 1) * param.pageSize).Take(param.pageSize).ToList();
                        }
                    }
                    else if (!string.IsNullOrEmpty(param.Item_Name))
                    {
                        // Name and py_code are compared after upper-casing both sides, so case is
                        // ignored; Precise needs the whole value to match, any other queryType a
                        // substring. Example: Item_Name "tea" in fuzzy mode matches the name
                        // "Green Tea" and a py_code "LTEA".
                        if (param.queryType == QueryType.Precise)
                        {
                            retList.AddRange(cacheList.FindAll(p => p.sale_flag == "1" && p.item_id != 0 && !string.IsNullOrEmpty(p.item_name) && p.item_name.ToUpper() == param.Item_Name.ToUpper()));
                        }
                        else
                        {
                            retList.AddRange(cacheList.FindAll(p => p.sale_flag == "1" && p.item_id != 0 && !string.IsNullOrEmpty(p.item_name) && p.item_name.ToUpper().Contains(param.Item_Name.ToUpper())));
                        }
                        // An item whose name and py_code both match is added twice here; Distinct
                        // further down keeps a single copy.
                        if (param.queryType == QueryType.Precise)
                        {
                            retList.AddRange(cacheList.FindAll(p => p.sale_flag == "1" && p.item_id != 0 && !string.IsNullOrEmpty(p.py_code) && p.py_code.ToUpper() == param.Item_Name.ToUpper()));
                        }
                        else
                        {
                            retList.AddRange(cacheList.FindAll(p => p.sale_flag == "1" && p.item_id != 0 && !string.IsNullOrEmpty(p.py_code) && p.py_code.ToUpper().Contains(param.Item_Name.ToUpper())));
                        }
                        // itemcs_flag is applied after both passes, so it limits name hits and
                        // py_code hits alike.
                        if (!string.IsNullOrWhiteSpace(param.itemcs_flag))
                        {
                            retList = retList.FindAll(p => p.itemcs_flag == param.itemcs_flag);
                        }
                        if (Static.CookiesData.Isbranch)
                        {
                            var l = new List<bi_item>();
                            if (Static.CookiesData.BranchdataLst?.Count > 0)
                            {
                                foreach (var bd in Static.CookiesData.BranchdataLst)
                                {
                                    l.AddRange(retList.FindAll(p => p.cls_no == bd.data_no));
                                }
                                retList = l;
                            }
                        }
                        if (SysPara.Trade == PosTrade.GoodsStore && (Static.CommonStatic._EnumFormStyle == Model.Enum.EnumFormStyle.COMMERCIAL || Static.CommonStatic._EnumFormStyle == Model.Enum.EnumFormStyle.TOUCHSCREEN))
                        {
                            var picList = Static.CookiesData.PicLst;
                            if (retList?.Count > 0 && picList?.Count > 0)
                            {
                                foreach (var item in retList)
                                {
                                    var temp = picList.FindAll(p => p.item_id == item.item_id).OrderBy(p => p.pic_sort)?.FirstOrDefault();
                                    if (temp != null)
                                    {
                                        item.pic_sort = temp.pic_sort.Value;
                                        item.pic_path = temp.pic_path;
                                    }
                                }
                            }
                        }
                        retList = retList.Distinct().OrderBy(p => p.item_sort).ThenBy(p => p.item_id).ToList();
                        if (param.pageSize > 0)
                        {
                            retList = retList.Skip((param.pageIndex - 1) * param.pageSize).Take(param.pageSize).ToList();
                        }

                    }
                    else if (!string.IsNullOrEmpty(param.sechkey))
                    {
                        // chkvalue comes from the CheckBarCodeLast setting; the tail-of-barcode
                        // passes run only when it is above 5 and equal to the key length, e.g.
                        // chkvalue 6 with a six-character key.
                        int chkvalue = dalSys.GetValue(param.softid.ToString(), "CheckBarCodeLast").ToIntEx();
                        //query by barcode
                        if (param.queryType == QueryType.Precise)
                        {
                            // Precise means the upper-cased barcode equals the upper-cased key;
                            // otherwise the key only has to occur inside the barcode. The
                            // item_subno, py_code and big_barcode passes below follow the same
                            // rule.
                            retList.AddRange(cacheList.FindAll(p => p.sale_flag == "1" && p.item_id != 0 && !string.IsNullOrEmpty(p.item_barcode) && p.item_barcode.ToUpper() == param.sechkey.ToUpper()));
                        }
                        else { retList.AddRange(cacheList.FindAll(p => p.sale_flag == "1" && p.item_id != 0 && !string.IsNullOrEmpty(p.item_barcode) && p.item_barcode.ToUpper().Contains(param.sechkey.ToUpper()))); }
                        //query chkvalue
                        if (chkvalue > 5 && chkvalue == param.sechkey.Length)
                        {
                            // The compared slice is Substring(length - chkvalue - 1, chkvalue):
                            // for a 13-character barcode and chkvalue 6 it starts at index 6 and
                            // covers indices 6 to 11. Barcodes not longer than chkvalue are
                            // skipped by the Length test before Substring runs, and the key is
                            // compared as typed, without upper-casing.
                            retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.item_barcode) && p.item_barcode.Length > chkvalue &&
                            p.item_barcode.Substring(p.item_barcode.Length - chkvalue - 1, chkvalue) == param.sechkey));
                            // The same slice is taken from big_barcode, so one item can be added
                            // by each of the two tail passes and again by the whole-barcode pass;
                            // Distinct or the grouping below deals with the copies.
                            retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.big_barcode) && p.big_barcode.Length > chkvalue &&
                            p.big_barcode.Substring(p.big_barcode.Length - chkvalue - 1, chkvalue) == param.sechkey));
                        }
                        //query by itembar
                        var itembarLst = new List<bi_itembar>();
                        // bi_itembar rows give items extra barcodes; every matching row pulls in
                        // the saleable cached items that share its item_id. The lookup goes
                        // through cacheList, so the earlier item_status and ItemStatus removals
                        // still hold, and the Precise rule is the same as for barcodes.
                        if (param.queryType == QueryType.Precise)
                        {
                            itembarLst = Static.CookiesData.ItembarLst?.FindAll(p => !string.IsNullOrEmpty(p.item_barcode) && p.item_barcode.ToUpper() == param.sechkey.ToUpper());
                        }
                        else { itembarLst = Static.CookiesData.ItembarLst?.FindAll(p => !string.IsNullOrEmpty(p.item_barcode) && p.item_barcode.ToUpper().Contains(param.sechkey.ToUpper())); }
                        // itembarLst is null when ItembarLst is null, since the ?. call
                        // short-circuits; the Count test then skips this pass.
                        if (itembarLst?.Count > 0)
                        {
                            foreach (var bar in itembarLst)
                            {
                                retList.AddRange(cacheList.FindAll(p => p.item_id == bar.item_id && p.sale_flag == "1"));
                            }
                        }
                        //query by subNo
                        if (param.queryType == QueryType.Precise)
                        {
                            retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.item_subno) && p.item_subno.ToUpper() == param.sechkey.ToUpper()));
                        }
                        else { retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.item_subno) && p.item_subno.ToUpper().Contains(param.sechkey.ToUpper()))); }
                        //query by pyCode
                        if (param.queryType == QueryType.Precise)
                        {
                            retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.py_code) && p.py_code.ToUpper() == param.sechkey.ToUpper()));
                        }
                        else { retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.py_code) && p.py_code.ToUpper().Contains(param.sechkey.ToUpper()))); }
                        //query by bigBarcode
                        if (param.queryType == QueryType.Precise)
                        {
                            retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.big_barcode) && p.big_barcode.ToUpper() == param.sechkey.ToUpper()));
                        }
                        else { retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.big_barcode) && p.big_barcode.ToUpper().Contains(param.sechkey.ToUpper()))); }
                        //query by name
                        if (param.queryType == QueryType.Precise)
                        {
                            retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.item_name) && p.item_name == param.sechkey.ToUpper()));
                        }
                        else { retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.item_name) && p.item_name.Contains(param.sechkey.ToUpper()))); }
                        //branch
                        if (Static.CookiesData.Isbranch)
                        {
                            var l = new List<bi_item>();
                            if (Static.CookiesData.BranchdataLst?.Count > 0)
                            {
                                foreach (var bd in Static.CookiesData.BranchdataLst)
                                {
                                    l.AddRange(retList.FindAll(p => p.cls_no == bd.data_no));
                                }
                                retList = l;
                            }
                        }
                        //itemcs_flag
                        if (!string.IsNullOrWhiteSpace(param.itemcs_flag))
                        {
                            // Applied after the branch filter, so both limits hold together
                            // whichever pass found the item.
                            retList = retList.FindAll(p => p.itemcs_flag == param.itemcs_flag);
                        }
                        // For py_code searches the ordering can group item_flag values. With
                        // isPYMAllNum and IsPYMFirstShowCZ, items flagged "01" come first by
                        // item_id and all others follow by item_id.
                        if (isPYMSearch)
                        {
                            if (isPYMAllNum)
                            {
                                if (SysPara.Instance.setupOpSet.IsPYMFirstShowCZ)
                                {
                                    var temp = new List<bi_item>();
                                    temp.AddRange(retList.FindAll(p => p.item_flag == "01").OrderBy(p => p.item_id));
                                    temp.AddRange(retList.FindAll(p => p.item_flag != "01").OrderBy(p => p.item_id));
                                    retList = temp;
                                    // Paging runs after the grouping, so consecutive pages
                                    // continue the same group order.
                                    if (param.pageSize > 0) retList = retList.Skip((param.pageIndex - 1) * param.pageSize).Take(param.pageSize).ToList();
                                }
                                else if (SysPara.Instance.setupOpSet.IsPYMCZJFFrond)   //拼音码查询输入编号前置直接反查为0
                                {
                                    // Three groups instead of two: "01", then "02", then every
                                    // other flag, each ordered by item_id, before paging.
                                    var temp = new List<bi_item>();
                                    temp.AddRange(retList.FindAll(p => p.item_flag == "01").OrderBy(p => p.item_id));
                                    temp.AddRange(retList.FindAll(p => p.item_flag == "02").OrderBy(p => p.item_id));
                                    temp.AddRange(retList.FindAll(p => !(p.item_flag == "01") && !(p.item_flag == "02")).OrderBy(p => p.item_id));
                                    retList = temp;
                                    if (param.pageSize > 0) retList = retList.Skip((param.pageIndex - 1) * param.pageSize).Take(param.pageSize).ToList();
                                }
                                else
                                {
                                    // When neither option is on, the shared rule applies:
                                    // Distinct, item_sort then item_id, then the optional page.
                                    retList = retList.Distinct().OrderBy(p => p.item_sort).ThenBy(p => p.item_id).ToList();
                                    if (param.pageSize > 0)
                                    {
                                        retList = retList.Skip((param.pageIndex - 1) * param.pageSize).Take(param.pageSize).ToList();
                                    }
                                }
                            }
                            else
                            {
                                if (isMainSearch && param.queryType != QueryType.Precise && SysPara.Instance.setupOpSet.IsOnlyPYMSelectCZ)//只有拼音编码模糊查询时汇总开关查找汇总商品
                                {
                                    // Keeps only item_flag "01" and "02", and only for a fuzzy
                                    // main search with IsOnlyPYMSelectCZ; it runs before the
                                    // grouping below so paging counts only the kept items.
                                    retList = retList.FindAll(p => p.item_flag == "01" || p.item_flag == "02");
                                }

                                if (SysPara.Instance.setupOpSet.IsPYMCZJFFrond)   //拼音码查询输入编号前置直接反查为0
                                {
                                    var temp = new List<bi_item>();
                                    temp.AddRange(retList.FindAll(p => p.item_flag == "01").OrderBy(p => p.item_id));
                                    temp.AddRange(retList.FindAll(p => p.item_flag == "02").OrderBy(p => p.item_id));
                                    temp.AddRange(retList.FindAll(p => !(p.item_flag == "01") && !(p.item_flag == "02")).OrderBy(p => p.item_id));
                                    retList = temp;
                                    if (param.pageSize > 0)
                                    {
                                        retList = retList.Skip((param.pageIndex - 1) * param.pageSize).Take(param.pageSize).ToList();
                                    }
                                }
                                else
                                {
                                    retList = retList.Distinct().OrderBy(p => p.item_sort).ThenBy(p => p.item_id).ToList();
                                    if (param.pageSize > 0)
                                    {
                                        retList = retList.Skip((param.pageIndex - 1) * param.pageSize).Take(param.pageSize).ToList();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Outside a py_code search, isAiSearch alone keeps only items flagged
                            // "01" or "02".
                            if (isAiSearch)
                            {
                                retList = retList.FindAll(p => p.item_flag == "01" || p.item_flag == "02");
                            }
                            if (Static.CookiesData.Isbranch)
                            {
                                var l = new List<bi_item>();
                                if (Static.CookiesData.BranchdataLst?.Count > 0)
                                {
                                    foreach (var bd in Static.CookiesData.BranchdataLst)
                                    {
                                        l.AddRange(retList.FindAll(p => p.cls_no == bd.data_no));
                                    }
                                    retList = l;
                                }
                            }
                            // The default order applies here to whatever the AI and branch filters
                            // left.
                            retList = retList.Distinct().OrderBy(p => p.item_sort).ThenBy(p => p.item_id).ToList();
                            if (param.pageSize > 0)
                            {
                                retList = retList.Skip((param.pageIndex - 1) * param.pageSize).Take(param.pageSize).ToList();
                            }
                        }
                    }
                }
                else
                {
                    // Class "*" stands for every class. With a sechkey only whole-value matches
                    // and the barcode tail passes are collected, with no substring search; without
                    // one every saleable item with a non-zero item_id is taken.
                    if (param.itemCls == "*")
                    {
                        if (!string.IsNullOrWhiteSpace(param.sechkey))
                        {
                            int chkvalue = dalSys.GetValue(param.softid.ToString(), "CheckBarCodeLast").ToIntEx();
                            //query by barcode
                            retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.item_barcode) && p.item_barcode.ToUpper() == param.sechkey.ToUpper()));
                            //query chkvalue
                            if (chkvalue > 5 && chkvalue == param.sechkey.Length)
                            {
                                retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.item_barcode) && p.item_barcode.Length > chkvalue &&
                                p.item_barcode.Substring(p.item_barcode.Length - chkvalue - 1, chkvalue) == param.sechkey));
                                retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.big_barcode) && p.big_barcode.Length > chkvalue &&
                                p.big_barcode.Substring(p.big_barcode.Length - chkvalue - 1, chkvalue) == param.sechkey));
                            }
                            //query by itembar
                            var itembarLst = new List<bi_itembar>();
                            // Every ItembarLst row with this exact barcode, compared after
                            // upper-casing both sides, contributes its saleable items.
                            itembarLst = Static.CookiesData.ItembarLst?.FindAll(p => !string.IsNullOrEmpty(p.item_barcode) && p.item_barcode.ToUpper() == param.sechkey.ToUpper());
                            if (itembarLst?.Count > 0)
                            {
                                foreach (var bar in itembarLst)
                                {
                                    retList.AddRange(cacheList.FindAll(p => p.item_id == bar.item_id && p.sale_flag == "1"));
                                }
                            }
                            //query by subNo
                            retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.item_subno) && p.item_subno.ToUpper() == param.sechkey.ToUpper()));
                            //query by pyCode
                            retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.py_code) && p.py_code.ToUpper() == param.sechkey.ToUpper()));
                            //query by bigBarcode
                            retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.big_barcode) && p.big_barcode.ToUpper() == param.sechkey.ToUpper()));
                            //query by name
                            retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.item_name) && p.item_name.ToUpper() == param.sechkey.ToUpper()));
                        }
                        else
                        {
                            retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1"));
                        }

                        // item_flag is tested with string Contains on the raw parameter, so
                        // "01,02" keeps items whose item_flag is "01" or "02"; this is a substring
                        // test on the whole text, not a split list.
                        if (!string.IsNullOrEmpty(param.item_flag))
                        {
                            retList = retList.FindAll(p => p.sale_flag == "1" && p.item_id != 0 && param.item_flag.Contains(p.item_flag));
                        }
                        //branch
                        if (Static.CookiesData.Isbranch)
                        {
                            var l = new List<bi_item>();
                            if (Static.CookiesData.BranchdataLst?.Count > 0)
                            {
                                foreach (var bd in Static.CookiesData.BranchdataLst)
                                {
                                    l.AddRange(retList.FindAll(p => p.cls_no == bd.data_no));
                                }
                                retList = l;
                            }
                        }
                        retList = retList.Distinct().OrderBy(p => p.item_sort).ThenBy(p => p.item_id).ToList();
                        // Paging has no pageSize check here: a pageSize of 0 makes Take return
                        // nothing, so callers of the class branches need a positive pageSize.
                        retList = retList.Skip((param.pageIndex - 1) * param.pageSize).Take(param.pageSize).ToList();
                    }
                    else
                    {
                        // A specific class: key matches are collected first, or the whole
                        // cacheList without a key, and the class filter below decides which of
                        // them remain.
                        if (!string.IsNullOrWhiteSpace(param.sechkey))
                        {
                            // The whole-barcode pass that follows has no sale_flag or item_id
                            // condition; the class filter further down re-checks both, so
                            // unsaleable items still drop out.
                            int chkvalue = dalSys.GetValue(param.softid.ToString(), "CheckBarCodeLast").ToIntEx();
                            //query by barcode
                            retList.AddRange(cacheList.FindAll(p => !string.IsNullOrEmpty(p.item_barcode) && p.item_barcode.ToUpper() == param.sechkey.ToUpper()));
                            //query chkvalue
                            if (chkvalue > 5 && chkvalue == param.sechkey.Length)
                            {
                                retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.item_barcode) && p.item_barcode.Length > chkvalue &&
                                p.item_barcode.Substring(p.item_barcode.Length - chkvalue - 1, chkvalue) == param.sechkey));
                                retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.big_barcode) && p.big_barcode.Length > chkvalue &&
                                p.big_barcode.Substring(p.big_barcode.Length - chkvalue - 1, chkvalue) == param.sechkey));
                            }
                            //query by itembar
                            var itembarLst = new List<bi_itembar>();
                            itembarLst = Static.CookiesData.ItembarLst?.FindAll(p => !string.IsNullOrEmpty(p.item_barcode) && p.item_barcode.ToUpper() == param.sechkey.ToUpper());
                            if (itembarLst?.Count > 0)
                            {
                                foreach (var bar in itembarLst)
                                {
                                    retList.AddRange(cacheList.FindAll(p => p.item_id == bar.item_id && p.sale_flag == "1"));
                                }
                            }
                            //query by subNo
                            retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.item_subno) && p.item_subno.ToUpper() == param.sechkey.ToUpper()));
                            //query by pyCode
                            retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.py_code) && p.py_code.ToUpper() == param.sechkey.ToUpper()));
                            //query by bigBarcode
                            retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.big_barcode) && p.big_barcode.ToUpper() == param.sechkey.ToUpper()));
                            //query by name
                            retList.AddRange(cacheList.FindAll(p => p.item_id != 0 && p.sale_flag == "1" && !string.IsNullOrEmpty(p.item_name) && p.item_name.Contains(param.sechkey)));
                        }
                        else
                        {
                            retList.AddRange(cacheList);
                        }

                        // parent_no "0" and a class of four characters after Trim match by prefix;
                        // any other class must match exactly. Example: itemCls "0101" keeps cls_no
                        // "010105", while itemCls "010105" keeps only that class. This filter also
                        // re-checks sale_flag "1" and a non-zero item_id.
                        if (param.parent_no == "0")
                        {
                            retList = retList.FindAll(p => p.sale_flag == "1" && p.item_id != 0 && p.cls_no.StartsWith(param.itemCls));
                        }
                        else
                        {
                            if (param.itemCls.Trim().Length == 4)
                            {
                                retList = retList.FindAll(p => p.sale_flag == "1" && p.item_id != 0 && p.cls_no.StartsWith(param.itemCls));
                            }
                            else
                            {
                                retList = retList.FindAll(p => p.sale_flag == "1" && p.item_id != 0 && p.cls_no == param.itemCls);
                            }
                        }
                        if (!string.IsNullOrEmpty(param.item_flag))
                        {
                            retList = retList.FindAll(p => p.sale_flag == "1" && p.item_id != 0 && param.item_flag.Contains(p.item_flag));
                        }
                        //branch
                        if (Static.CookiesData.Isbranch)
                        {
                            var l = new List<bi_item>();
                            if (Static.CookiesData.BranchdataLst?.Count > 0)
                            {
                                foreach (var bd in Static.CookiesData.BranchdataLst)
                                {
                                    l.AddRange(retList.FindAll(p => p.cls_no == bd.data_no));
                                }
                                retList = l;
                            }
                        }
                        retList = retList.Distinct().OrderBy(p => p.item_sort).ThenBy(p => p.item_id).ToList();
                        // As in the "*" branch, paging runs without a pageSize check.
                        retList = retList.Skip((param.pageIndex - 1) * param.pageSize).Take(param.pageSize).ToList();
                    }
                }
                // Picture data for the class branches and the unclassed sechkey branch, which did
                // not attach it earlier; items from the other unclassed branches just receive the
                // same values again.
                if (SysPara.Trade == PosTrade.GoodsStore && (Static.CommonStatic._EnumFormStyle == Model.Enum.EnumFormStyle.COMMERCIAL || Static.CommonStatic._EnumFormStyle == Model.Enum.EnumFormStyle.TOUCHSCREEN))
                {
                    var picList = Static.CookiesData.PicLst;
                    if (retList?.Count > 0 && picList?.Count > 0)
                    {
                        foreach (var item in retList)
                        {
                            var temp = picList.FindAll(p => p.item_id == item.item_id).OrderBy(p => p.pic_sort)?.FirstOrDefault();
                            if (temp != null)
                            {
                                item.pic_sort = temp.pic_sort.Value;
                                item.pic_path = temp.pic_path;
                            }
                        }
                    }
                }

                // Every returned item gets is_integral and Old_is_integral set equal: "0" when
                // item_id is 0, otherwise "1" exactly when integral_rate is not 0, e.g. rate 2
                // gives "1" and rate 0 gives "0".
                if (retList?.Count > 0)
                {
                    foreach (var ret in retList)
                    {
                        if (ret.item_id == 0)
                        {
                            ret.is_integral = ret.Old_is_integral = "0";
                        }
                        else
                        {
                            ret.is_integral = ret.integral_rate != 0 ? "1" : "0";
                            ret.Old_is_integral = ret.integral_rate != 0 ? "1" : "0";
                        }
                    }
                    retList.ForEach(x =>
                    {
                        if (x.item_id == 0)
                        {
                            x.is_integral = x.Old_is_integral = "0";
                        }
                        else
                        {
                            x.is_integral = x.Old_is_integral = x.integral_rate != 0 ? "1" : "0";
                        }
                        // isPrimary and item_qty are reset to true and 1 on the shared cached
                        // objects, so values written by an earlier search do not carry into this
                        // result.
                        x.isPrimary = true;
                        x.item_qty = 1;
                        // Outside branch "0000" every item goes through GetbranchPrice1 with
                        // SysPara.softid and BranchNo, one call per item, unlike the single
                        // batched call on the SQL path.
                        if (SysPara.BranchNo != "0000")
                        {
                            x = dalSalePrice.GetbranchPrice1(SysPara.softid, SysPara.BranchNo, x);
                        }
                    });
                }
                return retList;
            }
            else
            {
                // SQL path: text values such as the key, names, classes and itemcs_flag are bound
                // as named parameters in one anonymous object at the end, while salePrice, itemId,
                // softid, chkvalue and the paging numbers are written into the SQL text.
                StringBuilder strSql = new StringBuilder();
                // isBranch is computed once from SysPara.softid and the full BranchNo and decides
                // whether each branch adds the sys_branchdata class condition.
                var isBranch = isBranchData(SysPara.softid, SysPara.BranchNo);
                string sechkey = param.sechkey;
                int pageSize = param.pageSize;
                int pageIndex = param.pageIndex;
                // SQLite's "limit offset,count" form: pageIndex 2 with pageSize 30 gives " limit
                // 30,30". It is built even when pageSize is 0; the unclassed branches append it
                // only for a positive pageSize, the class branches always.
                string limitPage = string.Format(" limit {0},{1}", (pageIndex - 1) * pageSize, pageSize);
                string upper = string.Empty;
                // upper stays empty for a null or empty key; it is always bound as @sechkey_upper
                // and in its like form, but only the key branches refer to it.
                if (!string.IsNullOrEmpty(sechkey))
                {
                    upper = sechkey.ToUpper();
                }

                Log.WriteDebug("获取商品信息");
                if (string.IsNullOrWhiteSpace(param.itemCls))
                {
                    if (param.salePrice > 0)
                    {
                        // The inner select picks the price-group candidates; the outer select
                        // left-joins bi_sup on softid and sup_no, so sup_name comes from bi_sup
                        // and is null when no supplier row matches.
                        strSql.Append(@"select a.softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,
                    py_code,unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,item_status,integral_rate,sale_flag,stock_flag,zk_flag,chgprc_flag,item_sort,
                big_saleprc,big_vipprc,big_inprc,big_barcode,itemcs_flag,print_flag,vip_prc2 ,big_vipprc2,vip_prc3,big_vipprc3 ,poison_flag,nz_no,zl_type,jx_type,birth_com,sour_bar,lowsale_prc,cs_flag 
                ,b.sup_name as sup_name  ,a.sup_no as  sup_no,a.item_memo,a.str_memo1,a.str_memo2,a.str_memo3,a.num_memo1,a.num_memo2,a.num_memo3,valid_days,valid_flag  ");
                        strSql.Append(" from (");
                        strSql.AppendFormat("select * from bi_item where item_status!='00' and sale_flag='1' ");
                        strSql.AppendFormat(" and sale_prc='{0}' and item_id<>{1}", param.salePrice, param.itemId);
                        strSql.AppendFormat(" and itemcs_flag='0'");//特色商品不允许加入价格分组
                        strSql.Append(")a left join bi_sup b  on   a.softid=b.softid and a.sup_no=b.sup_no where a.softid=@softid ");
                        // branch_jg is bound to the full BranchNo, so only bi_item_status rows of
                        // this exact branch with item_status '00' exclude an item.
                        strSql.Append(@" and not EXISTS(select * from bi_item_status bis where bis.item_id=a.item_id and bis.softid= a.softid and bis.branch_jg=@branch_jg and bis.item_status='00') ");  //修改禁售的商品不能加入价格组中，门店禁售数据存在于bi_item_status中

                        // @branch_no is bound to the first four characters of BranchNo, while
                        // isBranchData checked the full BranchNo.
                        if (isBranch)
                            strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no)");
                        // The sort key is item_id when item_sort is 0, else item_sort, with
                        // item_id breaking ties. Example: (id 5, sort 0), (id 2, sort 3) and (id
                        // 1, sort 10) get keys 5, 3 and 10, so the order is 2, 5, 1.
                        strSql.Append(" order by case WHEN item_sort=0 then item_id ELSE item_sort end,item_id ");
                        if (param.pageSize > 0) strSql.AppendFormat(limitPage);

                    }
                    else if (!string.IsNullOrWhiteSpace(param.itemcs_flag) && string.IsNullOrWhiteSpace(sechkey))
                    {
                        // Same shape as the price branch, but itemcs_flag is bound as a parameter
                        // and the bi_item_status exclusion is added only for BigTrade.
                        strSql.Append(@"select a.softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,
                        unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,item_status,integral_rate,sale_flag,stock_flag,zk_flag,chgprc_flag,item_sort,
                        big_saleprc,big_vipprc,big_inprc,big_barcode,itemcs_flag,print_flag,vip_prc2 ,big_vipprc2,vip_prc3,big_vipprc3 ,poison_flag,nz_no,zl_type,jx_type,birth_com,sour_bar,lowsale_prc,cs_flag
                        ,b.sup_name as sup_name  ,a.sup_no as  sup_no,a.item_memo,a.str_memo1,a.str_memo2,a.str_memo3,a.num_memo1,a.num_memo2,a.num_memo3,valid_days,valid_flag    ");
                        strSql.Append(" from (");
                        strSql.AppendFormat("select * from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' ");
                        strSql.Append(" and itemcs_flag=@itemcs_flag");
                        strSql.Append(")a left join bi_sup b  on   a.softid=b.softid and a.sup_no=b.sup_no where a.softid=@softid ");
                        if (SysPara.Trade == PosTrade.BigTrade)
                        {
                            strSql.Append(@" and not EXISTS(select * from bi_item_status bis where bis.item_id=a.item_id and bis.softid= a.softid and bis.branch_jg=@branch_jg and bis.item_status='00') ");  //修改特色商品禁售终端显示
                        }
                        if (isBranch)
                            strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no)");
                        strSql.Append(" order by case WHEN item_sort=0 then item_id ELSE item_sort end,item_id ");
                        if (param.pageSize > 0) strSql.AppendFormat(limitPage);
                    }
                    else if (!string.IsNullOrEmpty(param.Item_Name))
                    {
                        // Names use = or LIKE '%name%' with COLLATE NOCASE; the py_code arm binds
                        // the upper-cased name. UNION merges the two arms and removes rows that
                        // both return, so an item found by name and by py_code appears once.
                        strSql.Append(@"select a.softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,
                py_code,unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,item_status,integral_rate,sale_flag,stock_flag,zk_flag,chgprc_flag,item_sort,
                big_saleprc,big_vipprc,big_inprc,big_barcode,itemcs_flag,print_flag,vip_prc2 ,big_vipprc2,vip_prc3,big_vipprc3 ,poison_flag,nz_no,zl_type,jx_type,birth_com,sour_bar,lowsale_prc,cs_flag 
                ,b.sup_name as sup_name  ,a.sup_no as  sup_no,a.item_memo,a.str_memo1,a.str_memo2,a.str_memo3,a.num_memo1,a.num_memo2,a.num_memo3,valid_days,valid_flag    ");
                        strSql.Append(" from (");
                        //by name
                        if (param.queryType == QueryType.Precise)
                            strSql.Append("select * from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and Item_name =@item_name COLLATE NOCASE ");
                        else strSql.Append("select * from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and Item_name like @item_name_like COLLATE NOCASE ");
                        strSql.Append(" union ");

                        if (param.queryType == QueryType.Precise)
                            strSql.Append("select * from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and py_code= @item_name_upper COLLATE NOCASE ");
                        else strSql.Append("select * from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and py_code like @item_name_upper_like COLLATE NOCASE ");
                        strSql.Append(")a left join bi_sup b  on   a.softid=b.softid and a.sup_no=b.sup_no where a.softid=@softid ");
                        if (SysPara.Trade == PosTrade.BigTrade)
                        {
                            strSql.Append(@" and not EXISTS(select * from bi_item_status bis where bis.item_id=a.item_id and bis.softid= a.softid and bis.branch_jg=@branch_jg and bis.item_status='00') ");  //修改特色商品禁售终端显示
                        }
                        if (isBranch)
                            strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no)");
                        // itemcs_flag sits in the outer where, so it limits both arms together.
                        if (!string.IsNullOrWhiteSpace(param.itemcs_flag))
                            strSql.Append(" and itemcs_flag=@itemcs_flag");
                        strSql.Append(" order by case WHEN item_sort=0 then item_id ELSE item_sort end,item_id ");
                        if (param.pageSize > 0) strSql.AppendFormat(limitPage);
                    }
                    else if (!string.IsNullOrEmpty(sechkey))
                    {
                        // chkvalue as on the in-memory path; in SQL the tail arms are added only
                        // when it is above 5 and equals the key length.
                        int chkvalue = dalSys.GetValue(param.softid.ToString(), "CheckBarCodeLast").ToIntEx();
                        strSql.Append(@"select a.softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,
                unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,item_status,integral_rate,sale_flag,stock_flag,zk_flag,chgprc_flag,item_sort,
                big_saleprc,big_vipprc,big_inprc,big_barcode,itemcs_flag,print_flag,vip_prc2 ,big_vipprc2,vip_prc3,big_vipprc3 ,poison_flag,nz_no,zl_type,jx_type,birth_com,sour_bar,lowsale_prc ,cs_flag,b.sup_name as sup_name  ,a.sup_no as  sup_no,a.item_memo,a.str_memo1,a.str_memo2,a.str_memo3,a.num_memo1,a.num_memo2,a.num_memo3,valid_days,valid_flag   ");
                        // Each match kind is one UNION arm inside the parenthesised subquery;
                        // UNION removes duplicate rows, so an item found by barcode and by py_code
                        // is returned once.
                        strSql.Append(" from (");
                        //by barcode
                        if (param.queryType == QueryType.Precise)
                        {
                            // Precise arms use select * and rely on the outer softid condition;
                            // fuzzy arms list the columns explicitly and carry softid themselves.
                            // Every arm has to produce the same column count for the UNION to run.
                            strSql.Append("select * from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  UPPER(item_barcode) =@sechkey_upper COLLATE NOCASE ");
                            // With a py_code search limited by IsPYMOnlyCls and a non-empty
                            // PYMitemCls, each arm gets cls_no like @pym_cls, bound as PYMitemCls
                            // + "%": PYMitemCls "01" keeps classes starting with "01".
                            if (param.IsPYMSeach && SysPara.Instance.setupOpSet.IsPYMOnlyCls && param.PYMitemCls.ToStringEx(true) != "")
                            {
                                strSql.Append(" and cls_no like @pym_cls ");
                            }
                        }
                        else
                        {
                            // Fuzzy barcode: the upper-cased column is matched with LIKE against
                            // @sechkey_upper_like, so the key "ab1" becomes "%AB1%" and finds
                            // "6AB12"; softid is formatted into this arm's text.
                            strSql.AppendFormat("select softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,item_status,integral_rate,sale_flag,stock_flag,zk_flag,chgprc_flag,item_sort,big_saleprc,big_vipprc,big_inprc,big_barcode,itemcs_flag,print_flag,vip_prc2 ,big_vipprc2,vip_prc3,big_vipprc3 ,poison_flag,nz_no,zl_type,jx_type,birth_com,sour_bar,lowsale_prc ,cs_flag,item_memo,str_memo1,str_memo2,str_memo3,num_memo1,num_memo2,num_memo3,sup_no,valid_days,valid_flag from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  UPPER(item_barcode) like @sechkey_upper_like COLLATE NOCASE AND softid ={0} ", param.softid);
                            if (param.IsPYMSeach && SysPara.Instance.setupOpSet.IsPYMOnlyCls && param.PYMitemCls.ToStringEx(true) != "")
                            {
                                strSql.Append(" and cls_no like @pym_cls ");
                            }
                        }
                        // The tail arms below each add their own trailing " union ", so the
                        // itembar arm can follow whether or not they were emitted.
                        strSql.Append(" union ");
                        //by chkvalue
                        if (chkvalue > 5 && chkvalue == sechkey.Length)
                        {
                            if (param.queryType == QueryType.Precise)
                            {
                                // substr is 1-based: for a 13-character barcode and chkvalue 8 the
                                // start is 13 - 7 = 6 and eight characters are taken, positions 6
                                // to 13, the last eight. The raw @sechkey is compared here, not
                                // the upper-cased key.
                                strSql.AppendFormat("select * from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and substr(item_barcode,length(item_barcode)-{0},{1})=@sechkey   and length(item_barcode)>5 COLLATE NOCASE ", chkvalue.ToIntEx() - 1, chkvalue);
                                if (param.IsPYMSeach && SysPara.Instance.setupOpSet.IsPYMOnlyCls && param.PYMitemCls.ToStringEx(true) != "")
                                {
                                    strSql.Append(" and cls_no like @pym_cls ");
                                }
                                strSql.Append(" union ");
                                // The same tail match, taken from big_barcode.
                                strSql.AppendFormat("select * from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and substr(big_barcode,length(big_barcode)-{0},{1})=@sechkey  and length(item_barcode)>5 COLLATE NOCASE ", chkvalue.ToIntEx() - 1, chkvalue);
                                if (param.IsPYMSeach && SysPara.Instance.setupOpSet.IsPYMOnlyCls && param.PYMitemCls.ToStringEx(true) != "")
                                {
                                    strSql.Append(" and cls_no like @pym_cls ");
                                }
                                strSql.Append(" union ");
                            }
                            else
                            {
                                strSql.AppendFormat("select softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,item_status,integral_rate,sale_flag,stock_flag,zk_flag,chgprc_flag,item_sort,big_saleprc,big_vipprc,big_inprc,big_barcode,itemcs_flag,print_flag,vip_prc2 ,big_vipprc2,vip_prc3,big_vipprc3 ,poison_flag,nz_no,zl_type,jx_type,birth_com,sour_bar,lowsale_prc ,cs_flag,item_memo,str_memo1,str_memo2,str_memo3,num_memo1,num_memo2,num_memo3,sup_no,valid_days,valid_flag from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and substr(item_barcode,length(item_barcode)-{0},{1})=@sechkey   and length(item_barcode)>5 COLLATE NOCASE ", chkvalue.ToIntEx() - 1, chkvalue);
                                if (param.IsPYMSeach && SysPara.Instance.setupOpSet.IsPYMOnlyCls && param.PYMitemCls.ToStringEx(true) != "")
                                {
                                    strSql.Append(" and cls_no like @pym_cls ");
                                }
                                strSql.Append(" union ");
                                strSql.AppendFormat("select softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,item_status,integral_rate,sale_flag,stock_flag,zk_flag,chgprc_flag,item_sort,big_saleprc,big_vipprc,big_inprc,big_barcode,itemcs_flag,print_flag,vip_prc2 ,big_vipprc2,vip_prc3,big_vipprc3 ,poison_flag,nz_no,zl_type,jx_type,birth_com,sour_bar,lowsale_prc ,cs_flag,item_memo,str_memo1,str_memo2,str_memo3,num_memo1,num_memo2,num_memo3,sup_no,valid_days,valid_flag from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and substr(big_barcode,length(big_barcode)-{0},{1})=@sechkey  and length(item_barcode)>5 COLLATE NOCASE ", chkvalue.ToIntEx() - 1, chkvalue);
                                if (param.IsPYMSeach && SysPara.Instance.setupOpSet.IsPYMOnlyCls && param.PYMitemCls.ToStringEx(true) != "")
                                {
                                    strSql.Append(" and cls_no like @pym_cls ");
                                }
                                strSql.Append(" union ");
                            }
                        }
                        //by itembar
                        if (param.queryType == QueryType.Precise)
                        {
                            // The itembar arm joins bi_itembar on softid and item_id, so an item
                            // is found by any of its extra barcodes; b.* keeps the bi_item column
                            // layout the UNION needs.
                            strSql.Append("select b.* from bi_item b,bi_itembar bi where b.softid=bi.softid and b.item_id=bi.item_id and UPPER(bi.item_barcode)=@sechkey_upper and b.item_status!='00' and b.sale_flag='1' COLLATE NOCASE ");
                            if (param.IsPYMSeach && SysPara.Instance.setupOpSet.IsPYMOnlyCls && param.PYMitemCls.ToStringEx(true) != "")
                            {
                                strSql.Append(" and b.cls_no like @pym_cls ");
                            }
                        }
                        else
                        {
                            strSql.AppendFormat("select b.softid,b.item_id,b.cls_no,b.brand_no,b.item_flag,b.item_subno,b.item_barcode,b.item_name,b.item_alias,b.py_code,b.unit_no,b.maxunit_no,b.unit_factor,b.item_size,b.in_prc,b.sale_prc,b.vip_prc,b.item_status,b.integral_rate,b.sale_flag,b.stock_flag,b.zk_flag,b.chgprc_flag,b.item_sort,b.big_saleprc,b.big_vipprc,b.big_inprc,b.big_barcode,b.itemcs_flag,b.print_flag,b.vip_prc2 ,b.big_vipprc2,b.vip_prc3,b.big_vipprc3 ,b.poison_flag,b.nz_no,b.zl_type,b.jx_type,b.birth_com,b.sour_bar,b.lowsale_prc ,b.cs_flag,b.item_memo,b.str_memo1,b.str_memo2,b.str_memo3,b.num_memo1,b.num_memo2,b.num_memo3,sup_no,valid_days,valid_flag from bi_item b,bi_itembar bi where b.softid=bi.softid and b.item_id=bi.item_id and UPPER(bi.item_barcode like @sechkey_upper_like) and b.item_status!='00' and b.sale_flag='1' COLLATE NOCASE AND b.softid={0} ", param.softid);
                            if (param.IsPYMSeach && SysPara.Instance.setupOpSet.IsPYMOnlyCls && param.PYMitemCls.ToStringEx(true) != "")
                            {
                                strSql.Append(" and b.cls_no like @pym_cls ");
                            }
                        }
                        strSql.Append(" union ");
                        //by subNo
                        if (param.queryType == QueryType.Precise)
                        {
                            // Precise subNo, py_code, big_barcode and name arms compare against
                            // @sechkey_upper with COLLATE NOCASE, so ASCII letter case of the
                            // stored value does not matter.
                            strSql.Append("select * from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  item_subno=@sechkey_upper COLLATE NOCASE ");
                            if (param.IsPYMSeach && SysPara.Instance.setupOpSet.IsPYMOnlyCls && param.PYMitemCls.ToStringEx(true) != "")
                            {
                                strSql.Append(" and cls_no like @pym_cls ");
                            }
                        }
                        else
                        {
                            // Fuzzy arms use LIKE '%KEY%' with the upper-cased key; SQLite's LIKE
                            // ignores ASCII letter case by default.
                            strSql.AppendFormat("select softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,item_status,integral_rate,sale_flag,stock_flag,zk_flag,chgprc_flag,item_sort,big_saleprc,big_vipprc,big_inprc,big_barcode,itemcs_flag,print_flag,vip_prc2 ,big_vipprc2,vip_prc3,big_vipprc3 ,poison_flag,nz_no,zl_type,jx_type,birth_com,sour_bar,lowsale_prc ,cs_flag,item_memo,str_memo1,str_memo2,str_memo3,num_memo1,num_memo2,num_memo3,sup_no,valid_days,valid_flag from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  item_subno like @sechkey_upper_like COLLATE NOCASE  AND softid={0}", param.softid);
                            if (param.IsPYMSeach && SysPara.Instance.setupOpSet.IsPYMOnlyCls && param.PYMitemCls.ToStringEx(true) != "")
                            {
                                strSql.Append(" and cls_no like @pym_cls ");
                            }
                        }
                        strSql.Append(" union ");
                        //by pyCode
                        if (param.queryType == QueryType.Precise)
                        {
                            strSql.Append("select * from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  py_code  = @sechkey_upper COLLATE NOCASE ");
                            if (param.IsPYMSeach && SysPara.Instance.setupOpSet.IsPYMOnlyCls && param.PYMitemCls.ToStringEx(true) != "")
                            {
                                strSql.Append(" and cls_no like @pym_cls ");
                            }
                        }
                        else
                        {
                            strSql.AppendFormat("select softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,item_status,integral_rate,sale_flag,stock_flag,zk_flag,chgprc_flag,item_sort,big_saleprc,big_vipprc,big_inprc,big_barcode,itemcs_flag,print_flag,vip_prc2 ,big_vipprc2,vip_prc3,big_vipprc3 ,poison_flag,nz_no,zl_type,jx_type,birth_com,sour_bar,lowsale_prc ,cs_flag,item_memo,str_memo1,str_memo2,str_memo3,num_memo1,num_memo2,num_memo3,sup_no,valid_days,valid_flag from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  py_code like @sechkey_upper_like COLLATE NOCASE AND softid={0}", param.softid);
                            if (param.IsPYMSeach && SysPara.Instance.setupOpSet.IsPYMOnlyCls && param.PYMitemCls.ToStringEx(true) != "")
                            {
                                strSql.Append(" and cls_no like @pym_cls ");
                            }
                        }
                        strSql.Append(" union ");
                        //by bigBarcode
                        if (param.queryType == QueryType.Precise)
                        {
                            strSql.Append("select * from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  big_barcode  =@sechkey_upper COLLATE NOCASE ");
                            if (param.IsPYMSeach && SysPara.Instance.setupOpSet.IsPYMOnlyCls && param.PYMitemCls.ToStringEx(true) != "")
                            {
                                strSql.Append(" and cls_no like @pym_cls ");
                            }
                        }
                        else
                        {
                            strSql.AppendFormat("select softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,item_status,integral_rate,sale_flag,stock_flag,zk_flag,chgprc_flag,item_sort,big_saleprc,big_vipprc,big_inprc,big_barcode,itemcs_flag,print_flag,vip_prc2 ,big_vipprc2,vip_prc3,big_vipprc3 ,poison_flag,nz_no,zl_type,jx_type,birth_com,sour_bar,lowsale_prc ,cs_flag,item_memo,str_memo1,str_memo2,str_memo3,num_memo1,num_memo2,num_memo3,sup_no,valid_days,valid_flag from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  big_barcode  like @sechkey_upper_like COLLATE NOCASE AND softid={0}", param.softid);
                            if (param.IsPYMSeach && SysPara.Instance.setupOpSet.IsPYMOnlyCls && param.PYMitemCls.ToStringEx(true) != "")
                            {
                                strSql.Append(" and cls_no like @pym_cls ");
                            }
                        }
                        strSql.Append(" union ");
                        //by name
                        if (param.queryType == QueryType.Precise)
                        {
                            strSql.Append("select * from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and item_name= @sechkey_upper COLLATE NOCASE ");
                            if (param.IsPYMSeach && SysPara.Instance.setupOpSet.IsPYMOnlyCls && param.PYMitemCls.ToStringEx(true) != "")
                            {
                                strSql.Append(" and cls_no like @pym_cls ");
                            }
                        }
                        else
                        {
                            strSql.AppendFormat("select softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,item_status,integral_rate,sale_flag,stock_flag,zk_flag,chgprc_flag,item_sort,big_saleprc,big_vipprc,big_inprc,big_barcode,itemcs_flag,print_flag,vip_prc2 ,big_vipprc2,vip_prc3,big_vipprc3 ,poison_flag,nz_no,zl_type,jx_type,birth_com,sour_bar,lowsale_prc ,cs_flag,item_memo,str_memo1,str_memo2,str_memo3,num_memo1,num_memo2,num_memo3,sup_no,valid_days,valid_flag from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and item_name  like @sechkey_upper_like COLLATE NOCASE AND softid={0}", param.softid);
                            if (param.IsPYMSeach && SysPara.Instance.setupOpSet.IsPYMOnlyCls && param.PYMitemCls.ToStringEx(true) != "")
                            {
                                strSql.Append(" and cls_no like @pym_cls ");
                            }
                        }
                        // The outer select joins bi_sup for sup_name and, unlike the name and
                        // itemcs_flag branches, always excludes items with a '00' bi_item_status
                        // row for this branch.
                        strSql.Append(")a left join bi_sup b  on   a.softid=b.softid and a.sup_no=b.sup_no where a.softid=@softid ");
                        strSql.Append(@" and not EXISTS(select * from bi_item_status bis where bis.item_id=a.item_id and bis.softid= a.softid and bis.branch_jg=@branch_jg and bis.item_status='00') ");
                        if (isBranch)
                            strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no)");
                        // itemcs_flag, when set, narrows all arms together through the outer
                        // where.
                        if (!string.IsNullOrWhiteSpace(param.itemcs_flag))
                            strSql.Append(" and itemcs_flag=@itemcs_flag");
                        if (isPYMSearch)
                        {
                            if (isPYMAllNum)
                            {
                                if (SysPara.Instance.setupOpSet.IsPYMFirstShowCZ)
                                {
                                    // order by item_flag='01' DESC sorts the comparison result, 1
                                    // before 0, so items flagged "01" lead and item_id orders
                                    // within each group.
                                    strSql.Append("  order by item_flag='01' DESC, item_id ");
                                }
                                else if (SysPara.Instance.setupOpSet.IsPYMCZJFFrond)    //拼音码查询输入编号前置直接反查为0
                                {
                                    // The CASE maps "01" to 0, "02" to 2 and any other flag to 3,
                                    // giving three groups each ordered by item_id.
                                    strSql.Append(" order by case WHEN item_flag='01' then 0 when item_flag='02' then 2 ELSE 3 end,item_id ");
                                }
                                else
                                {
                                    strSql.Append("  order by case WHEN item_sort=0 then item_id ELSE item_sort end,item_id ");
                                }
                            }
                            else
                            {
                                if (isMainSearch && param.queryType != QueryType.Precise && SysPara.Instance.setupOpSet.IsOnlyPYMSelectCZ)//只有拼音编码模糊查询时汇总开关查找汇总商品
                                {
                                    // == is SQLite's alternate spelling of =; this keeps only
                                    // flags "01" and "02", and it is appended before ORDER BY
                                    // because it belongs to the where clause.
                                    strSql.Append(" and (item_flag =='01' or item_flag =='02')");
                                }


                                if (SysPara.Instance.setupOpSet.IsPYMCZJFFrond)    //拼音码查询输入编号前置直接反查为0
                                {
                                    strSql.Append(" order by case WHEN item_flag='01' then 0 when item_flag='02' then 2 ELSE 3 end,item_id ");
                                }
                                else
                                {
                                    strSql.Append("  order by case WHEN item_sort=0 then item_id ELSE item_sort end,item_id ");
                                }
                            }
                        }
                        else
                        {
                            // isAiSearch restricts to flags "01" and "02" whatever the other
                            // options; otherwise a fuzzy main search with IsOnlySelectCZ does the
                            // same.
                            if (isAiSearch)
                                strSql.Append(" and item_flag in ('01','02')");
                            else
                            {
                                if (isMainSearch && param.queryType != QueryType.Precise && SysPara.Instance.setupOpSet.IsOnlySelectCZ)//只有编号查询回车时汇总开关查找汇总商品
                                {
                                    strSql.Append(" and (item_flag =='01' or item_flag=='02')");
                                }
                            }
                            strSql.Append("  order by case WHEN item_sort=0 then item_id ELSE item_sort end,item_id ");
                        }
                        // Paging is added only for a positive pageSize, as in the other unclassed
                        // branches.
                        if (param.pageSize > 0) strSql.AppendFormat(limitPage);
                    }
                }
                else
                {
                    // Class "*": no class condition, an optional item_flag list and branch filter,
                    // and a limit that is always appended.
                    if (param.itemCls == "*")
                    {
                        strSql.Append(@"select a.softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,
                        unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,item_status,integral_rate,sale_flag,stock_flag,zk_flag,chgprc_flag,item_sort,
                        big_saleprc,big_vipprc,big_inprc,big_barcode,itemcs_flag,print_flag,vip_prc2 ,big_vipprc2,vip_prc3,big_vipprc3 ,poison_flag,nz_no,zl_type,jx_type,birth_com,sour_bar,lowsale_prc ,cs_flag ,b.sup_name as sup_name  ,a.sup_no as  sup_no,valid_flag,valid_days    ");
                        strSql.Append(" from (");



                        // Without a key the inner select is every saleable item; with one, the
                        // barcode condition is appended to this same select, turning it into the
                        // first UNION arm.
                        strSql.Append(@"select * from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1'");
                        if (!string.IsNullOrWhiteSpace(sechkey))
                        {
                            // chkvalue is read only when a key is present, since only the tail
                            // arms use it.
                            int chkvalue = dalSys.GetValue(param.softid.ToString(), "CheckBarCodeLast").ToIntEx();
                            //by barcode
                            strSql.Append(" and upper(item_barcode) =@sechkey_upper COLLATE NOCASE ");


                            strSql.Append(" union ");
                            //by chkvalue

                            if (chkvalue > 5 && chkvalue == sechkey.Length)
                            {
                                strSql.AppendFormat("select * from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and substr(item_barcode,length(item_barcode)-{0},{1})=@sechkey   and length(item_barcode)>5  COLLATE NOCASE ", chkvalue.ToIntEx() - 1, chkvalue);
                                strSql.Append(" union ");
                                strSql.AppendFormat("select * from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and substr(big_barcode,length(big_barcode)-{0},{1})=@sechkey  and length(item_barcode)>5  COLLATE NOCASE  ", chkvalue.ToIntEx() - 1, chkvalue);
                                strSql.Append(" union ");
                            }
                            //by itembar
                            strSql.Append("select b.* from bi_item b,bi_itembar bi where b.softid=bi.softid and b.item_id=bi.item_id and UPPER(bi.item_barcode)=@sechkey_upper and b.item_status!='00' and b.sale_flag='1' COLLATE NOCASE ");
                            strSql.Append(" union ");
                            //by subNo
                            strSql.Append("select * from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  item_subno=@sechkey_upper COLLATE NOCASE ");
                            strSql.Append(" union ");
                            //by pyCode                           
                            strSql.Append("select * from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  py_code  = @sechkey_upper COLLATE NOCASE ");
                            strSql.Append(" union ");
                            //by bigBarcode                           
                            strSql.Append("select * from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  big_barcode  =@sechkey_upper COLLATE NOCASE ");
                            // The last arm matches the raw key anywhere in item_name through
                            // @sechkey_like; the other arms compare whole values or barcode tails.
                            strSql.Append(" union ");
                            //by name                            
                            strSql.Append("select * from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  item_name  like @sechkey_like COLLATE NOCASE ");
                        }


                        // Unlike the class-number branch, this outer where adds no bi_item_status
                        // exclusion.
                        strSql.Append(")a left join bi_sup b  on   a.softid=b.softid and a.sup_no=b.sup_no where a.softid=@softid ");

                        // item_flags is the list from SplitItemFlags bound to @item_flags, so
                        // "'01','02'" is matched as 01 and 02.
                        if (!string.IsNullOrEmpty(param.item_flag))
                        {
                            strSql.Append(" and item_flag in @item_flags");
                        }
                        if (isBranch)
                            strSql.Append(" and  cls_no IN(select data_no from sys_branchdata  where branch_no=@branch_no)");
                        // The limit is written whatever pageSize is: pageIndex 1 with pageSize 0
                        // gives limit 0,0.
                        strSql.AppendFormat(" order by case WHEN item_sort=0 then item_id ELSE item_sort end,item_id limit  {0} ,{1}", (param.pageIndex - 1) * param.pageSize, param.pageSize);
                    }
                    else
                    {
                        strSql.Append(@"select a.softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,
                        unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,item_status,integral_rate,sale_flag,stock_flag,zk_flag,chgprc_flag,item_sort,
                        big_saleprc,big_vipprc,big_inprc,big_barcode,itemcs_flag,print_flag,vip_prc2 ,big_vipprc2,vip_prc3,big_vipprc3 ,poison_flag,nz_no,zl_type,jx_type,birth_com,sour_bar,lowsale_prc ,cs_flag ,b.sup_name as sup_name  ,a.sup_no as  sup_no,valid_flag,valid_days");
                        // For GoodsStore trade with the COMMERCIAL or TOUCHSCREEN form style the
                        // result also carries pic_sort and pic_path, supplied by the bi_pic join
                        // further down. The same condition is tested at each of the three places,
                        // so they must change together.
                        if (SysPara.Trade == PosTrade.GoodsStore && (Static.CommonStatic._EnumFormStyle == Model.Enum.EnumFormStyle.COMMERCIAL || Static.CommonStatic._EnumFormStyle == Model.Enum.EnumFormStyle.TOUCHSCREEN))
                            strSql.Append(",pic_sort,pic_path ");
                        strSql.Append(" from (");



                        if (SysPara.Trade == PosTrade.GoodsStore && (Static.CommonStatic._EnumFormStyle == Model.Enum.EnumFormStyle.COMMERCIAL || Static.CommonStatic._EnumFormStyle == Model.Enum.EnumFormStyle.TOUCHSCREEN))
                        {
                            // The bi_item part is wrapped in a derived table named bi so the
                            // picture join can be attached after its UNION arms.
                            strSql.Append(@"select bi.*,pic_sort,pic_path from (select * from bi_item where item_status!='00' ");
                        }
                        else
                        {
                            strSql.Append(@"select * from bi_item where item_status!='00' ");
                        }

                        // Key arms as in the "*" branch, except that subNo compares the raw
                        // @sechkey and there is no name arm; the class condition in the outer
                        // where then narrows them.
                        if (!string.IsNullOrWhiteSpace(sechkey))
                        {
                            //query by barcode
                            int chkvalue = dalSys.GetValue(param.softid.ToString(), "CheckBarCodeLast").ToIntEx();
                            // The barcode condition is appended to the first select, as in the "*"
                            // branch.
                            strSql.Append(" and upper(item_barcode) =@sechkey_upper COLLATE NOCASE ");
                            strSql.Append(" union ");
                            //query chkvalue
                            if (chkvalue > 5 && chkvalue == sechkey.Length && !param.isScalage)
                            {
                                // Tail arms are skipped when param.isScalage is set, so such a key
                                // is matched only by whole-value arms.
                                strSql.AppendFormat("select * from bi_item where item_status!='00' and  item_id<>0 and sale_flag='1' and substr(item_barcode,length(item_barcode)-{0},{1})=@sechkey   and length(item_barcode)>5  COLLATE NOCASE ", chkvalue.ToIntEx() - 1, chkvalue);
                                strSql.Append(" union ");
                                strSql.AppendFormat("select * from bi_item where item_status!='00' and  item_id<>0 and sale_flag='1' and substr(big_barcode,length(big_barcode)-{0},{1})=@sechkey  and length(item_barcode)>5  COLLATE NOCASE ", chkvalue.ToIntEx() - 1, chkvalue);
                                strSql.Append(" union ");
                            }
                            //query by itembar
                            strSql.Append("select b.* from bi_item b,bi_itembar bi where b.softid=bi.softid and b.item_id=bi.item_id and UPPER(bi.item_barcode)=@sechkey_upper and b.item_status!='00' and b.sale_flag='1' COLLATE NOCASE ");
                            strSql.Append(" union ");
                            //query by subNo
                            strSql.Append("select * from bi_item where item_status!='00' and  item_id<>0 and sale_flag='1' and  item_subno=@sechkey COLLATE NOCASE ");
                            strSql.Append(" union ");
                            //query by pyCode
                            strSql.Append("select * from bi_item where item_status!='00' and  item_id<>0 and sale_flag='1' and  py_code  = @sechkey_upper COLLATE NOCASE ");
                            strSql.Append(" union ");
                            //query by bigBarcode
                            strSql.Append("select * from bi_item where item_status!='00' and  item_id<>0 and sale_flag='1' and  big_barcode  =@sechkey_upper COLLATE NOCASE ");
                        }
                        // The bi_pic subquery groups by item_id with min(pic_sort); with a lone
                        // min() aggregate SQLite takes pic_path from the row holding the minimum,
                        // so each item gets its lowest-sorted picture, or nulls when it has none.
                        if (SysPara.Trade == PosTrade.GoodsStore && (Static.CommonStatic._EnumFormStyle == Model.Enum.EnumFormStyle.COMMERCIAL || Static.CommonStatic._EnumFormStyle == Model.Enum.EnumFormStyle.TOUCHSCREEN))
                            strSql.Append(") bi left join (SELECT item_id,min(pic_sort) as pic_sort,pic_path from bi_pic GROUP BY item_id) pic on bi.item_id = pic.item_id ");


                        strSql.Append(")a left join bi_sup b  on   a.softid=b.softid and a.sup_no=b.sup_no where a.softid=@softid ");
                        // The status exclusion applies here for every trade, unlike the
                        // itemcs_flag and name branches.
                        strSql.Append(@" and not EXISTS(select * from bi_item_status bis where bis.item_id=a.item_id and bis.softid= a.softid and bis.branch_jg=@branch_jg and bis.item_status='00') ");

                        // Class condition: parent_no "0" or a four-character class (after Trim)
                        // match cls_no like itemCls + "%", any other class must be equal. Example:
                        // itemCls "0101" matches "010105"; itemCls "010105" matches only itself.
                        if (param.parent_no == "0")
                        {
                            strSql.Append(" and sale_flag='1' and  item_id<>0   and cls_no like @cls_like");
                        }
                        else
                        {
                            if (param.itemCls.Trim().Length == 4)
                                strSql.Append(" and sale_flag='1' and  item_id<>0  and cls_no like @cls_like");
                            else
                                strSql.Append(" and sale_flag='1' and  item_id<>0 and cls_no=@item_cls");
                        }

                        // The same item_flags list as in the "*" branch.
                        if (!string.IsNullOrEmpty(param.item_flag))
                        {
                            strSql.Append(" and sale_flag='1' and  item_id<>0 and item_flag in @item_flags");
                        }
                        if (isBranch)
                            strSql.Append(" and  cls_no IN(select data_no from sys_branchdata  where branch_no=@branch_no)");
                        strSql.Append(" order by case WHEN item_sort=0 then item_id ELSE item_sort end,item_id " + limitPage);
                    }
                }
                // One object binds every named value any branch might use. branch_no is the first
                // four characters of BranchNo, branch_jg the full BranchNo; like forms wrap the
                // text in %, e.g. Item_Name "tea" gives item_name_like "%tea%" and
                // item_name_upper_like "%TEA%".
                List<bi_item> retList = QueryList<bi_item>(strSql.ToString(), new
                {
                    softid = param.softid,
                    branch_no = SysPara.BranchNo.Substring(0, 4),
                    branch_jg = SysPara.BranchNo,
                    itemcs_flag = param.itemcs_flag,
                    item_name = param.Item_Name,
                    item_name_like = "%" + param.Item_Name + "%",
                    item_name_upper = param.Item_Name?.ToUpper(),
                    item_name_upper_like = "%" + param.Item_Name?.ToUpper() + "%",
                    sechkey = sechkey,
                    sechkey_like = "%" + sechkey + "%",
                    sechkey_upper = upper,
                    sechkey_upper_like = "%" + upper + "%",
                    pym_cls = param.PYMitemCls + "%",
                    item_cls = param.itemCls,
                    cls_like = param.itemCls + "%",
                    item_flags = SplitItemFlags(param.item_flag)
                });
                // Integral flags as on the in-memory path: both "0" for item_id 0, otherwise "1"
                // exactly when integral_rate is non-zero; isPrimary and item_qty are then set to
                // true and 1.
                if (retList != null && retList.Count > 0)
                {
                    foreach (var ret in retList)
                    {
                        if (ret.item_id == 0)
                        {
                            ret.is_integral = "0";
                            ret.Old_is_integral = "0";
                        }
                        else
                        {
                            ret.is_integral = ret.integral_rate != 0 ? "1" : "0";
                            ret.Old_is_integral = ret.integral_rate != 0 ? "1" : "0";
                        }
                    }
                    retList.ForEach(x =>
                    {
                        if (x.item_id == 0)
                        {
                            x.is_integral = x.Old_is_integral = "0";
                        }
                        else
                        {
                            x.is_integral = x.Old_is_integral = x.integral_rate != 0 ? "1" : "0";
                        }
                        x.isPrimary = true;
                        x.item_qty = 1;
                    });
                    // Outside branch "0000" all prices are overlaid in one batch through
                    // SetBranchItemPrice; a null or empty retList skips the price lookup entirely.
                    if (SysPara.BranchNo != "0000")
                    {
                        SetBranchItemPrice(retList);
                    }
                }
                return retList;
            }

        }
        /// <summary>
        /// Turns a comma list into bare flag values: surrounding spaces and single or double quotes
        /// are trimmed from each piece, so " '01', "02" " becomes 01 and 02. Null or empty input
        /// gives an empty list rather than null.
        /// </summary>
        private static List<string> SplitItemFlags(string itemFlag)
        {
            if (string.IsNullOrEmpty(itemFlag)) return new List<string>();
            // Trim runs before and after removing the quotes so that spaces inside them are
            // dropped too: "' 01 '" becomes 01.
            return itemFlag.Split(',').Select(f => f.Trim().Trim('\'', '"').Trim()).ToList();
        }

        private static string BuildItemFlagParameters(string itemFlag, List<SQLiteParameter> paras)
        {
            var names = new List<string>();
            foreach (var flag in SplitItemFlags(itemFlag))
            {
                string name = "@item_flag" + paras.Count;
                SQLiteParameter p = new SQLiteParameter(name, DbType.String);
                p.Value = flag;
                paras.Add(p);
                names.Add(name);
            }
            return string.Join(",", names.ToArray());
        }

        /// <summary>
        /// 试点 门店价格方案在这里 
        /// </summary>
        /// <param name="items"></param>
        private void SetBranchItemPrice(List<bi_item> items)
        {
            // Collects every item_id and asks GetBranchPriceByItemIds once for the branch's price
            // rows, instead of one query per item.
            var itemIds = items.Select(x => x.item_id).ToList();
            var prices = dalSalePrice.GetBranchPriceByItemIds(SysPara.softid, SysPara.BranchNo, itemIds);  //门店价格*单品价格

            foreach (var item in items)
            {
                // Price rows carry Item_id as text, so each item is matched by item_id.ToString();
                // items without rows keep the prices read from bi_item.
                var itemPrices = prices.Where(x => x.Item_id == item.item_id.ToString()).ToList();
                // 按照单品价格优先级覆盖
                foreach (var itemPrice in itemPrices)
                {
                    var prcType = itemPrice.prc_type.ToStringEx();
                    var itemPrc = itemPrice.item_prc.ToDecimal();
                    // Each row overwrites the one field its prc_type names (AI in_prc, AS
                    // sale_prc, AV vip_prc, BS big_saleprc and so on); unknown codes are ignored,
                    // and when two rows carry the same code the later one in prices wins.
                    switch (prcType)
                    {
                        case "AI": item.in_prc = itemPrc; break;
                        case "AS": item.sale_prc = itemPrc; break;
                        case "AV": item.vip_prc = itemPrc; break;
                        case "AV2": item.vip_prc2 = itemPrc; break;
                        case "AV3": item.vip_prc3 = itemPrc; break;
                        case "BI": item.big_inprc = itemPrc; break;
                        case "BS": item.big_saleprc = itemPrc; break;
                        case "BV": item.big_vipprc = itemPrc; break;
                        case "BV2": item.big_vipprc2 = itemPrc; break;
                        case "BV3": item.big_vipprc3 = itemPrc; break;
                        default: break;
                    }
                }
            }
        }
        /// <summary>
        /// 获取同条码记录
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public bi_itembar GetItembar(bi_itemparam param, int chkvalue)
        {
            // Finds one bi_itembar row (softid, item_id, unit_type) for a scanned key, first from
            // BWSimpleCache and otherwise from SQLite, caching either the row or the string
            // "query" for a miss. chkvalue is passed in by the caller rather than read from
            // settings here.
            StringBuilder strSql = new StringBuilder();
            bi_itembar model;
            // The cache key is softid written out followed by the raw sechkey, e.g. softid 7 and
            // key "6901" give "76901".
            var cacheData = MILELOR.Utility.BWSimpleCache.DataCache.GetCache(param.softid.ToString() + param.sechkey);
            // The string "query" marks an earlier miss, so repeated scans of an unknown key return
            // null without hitting the database.
            if (cacheData.ToStringEx() == "query")
                return null;
            else
            {
                // A cache hit under this key is cast to bi_itembar; GetItemColorCmBar writes
                // entries under the same softid-plus-key form.
                model = (bi_itembar)cacheData;
                if (model != null) return model;

                // isBranch here uses param.softid and param.branchNo, not SysPara.
                bool isBranch = isBranchData(param.softid, param.branchNo);

                // The result carries only softid, item_id and unit_type; the item comes from
                // saleable rows of bi_item and the barcode from bi_itembar, joined on item_id.
                strSql.Append("select a.softid as softid,a.item_id as item_id,b.unit_type as unit_type ");
                strSql.Append("from  ");
                strSql.Append("(select softid,item_id,cls_no from bi_item where item_status!='00' and item_id<>0 and sale_flag='1' and softid=@softid) a, ");
                strSql.Append("(select unit_type,item_id from bi_itembar where softid=@softid ");

                // With no above-5 test, a key as long as chkvalue is always compared with the
                // barcode tail: chkvalue 6 and a 13-character barcode compare substr positions 8
                // to 13, the last six. Otherwise the upper-cased barcode must equal the
                // upper-cased key.
                if (chkvalue == param.sechkey.Length)
                {
                    strSql.AppendFormat(" and substr(item_barcode,length(item_barcode)-{0},{1})=@sechkey and length(item_barcode)>5 ", chkvalue.ToIntEx() - 1, chkvalue);
                }
                else strSql.Append("and upper(item_barcode)=@item_barcode ");

                strSql.Append(" )b ");
                // For a branch other than "0000" with branch data, a cross join with
                // sys_branchdata plus the class equality below keeps only items whose class
                // belongs to this branch. @branch_no here is the full param.branchNo.
                if (param.branchNo != "0000" & isBranch) strSql.Append(", (select data_no,* from sys_branchdata where softid=@softid and  branch_no=@branch_no and branch_no<>'0000' )c ");
                strSql.Append("where a.item_id=b.item_id ");
                if (param.branchNo != "0000" & isBranch) strSql.Append("and a.cls_no = c.data_no ");

                // LIMIT 1 returns a single row even when several alias barcodes match.
                strSql.Append(" LIMIT 1");

                // item_barcode is upper-cased unless the key is null or empty, in which case it is
                // passed on unchanged.
                model = Query<bi_itembar>(strSql.ToString(), new { softid = param.softid, item_barcode = string.IsNullOrEmpty(param.sechkey) ? param.sechkey : param.sechkey.ToUpper(), branch_no = param.branchNo, sechkey = param.sechkey });
                if (model != null)
                    MILELOR.Utility.BWSimpleCache.DataCache.SetCache(param.softid.ToString() + param.sechkey, model);
                else
                    MILELOR.Utility.BWSimpleCache.DataCache.SetCache(param.softid.ToString() + param.sechkey, "query");


                return model;
            }
        }

        /// <summary>
        /// True when bi_itemcolorcm has a row for softid with display_flag 1 whose upper-cased
        /// colorcm_bar equals key. key is bound as given, so any letters in it must already be
        /// upper case to match. An exception is logged and gives false.
        /// </summary>
        public bool IsColorCmBar(int softid, string key)
        {
            bool ret = false;
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite db = new DbHelperSQLite())
                {
                    strSql.Append("select colorcm_bar from bi_itemcolorcm ");
                    strSql.Append(string.Format(" where softid={0} and display_flag=1 ", softid));
                    strSql.Append(" and UPPER(colorcm_bar)=@key");
                    SQLiteParameter[] para = new SQLiteParameter[]
                    {
                        new SQLiteParameter("@key",DbType.String,30)
                    };
                    para[0].Value = key;

                    DataTable dt = db.ExecuteDataTable(strSql.ToStringEx(), para);
                    if (dt?.Rows?.Count > 0)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return ret;
        }

        /// <summary>
        /// Same cache pattern as GetItembar, keyed by softid followed by sechkey, so the two
        /// methods read and write the same BWSimpleCache entries for a given key. The key is
        /// upper-cased and compared with the upper-cased colorcm_bar; missing bi_color or bi_cm
        /// rows fall back through ifnull to the number '000' and fixed names.
        /// </summary>
        public bi_itemcolorcm GetItemColorCmBar(bi_itemparam param)
        {
            StringBuilder strSql = new StringBuilder();
            bi_itemcolorcm model;
            var cacheData = MILELOR.Utility.BWSimpleCache.DataCache.GetCache(param.softid.ToString() + param.sechkey);
            if (cacheData.ToStringEx() == "query")
                return null;
            else
            {
                model = (bi_itemcolorcm)cacheData;
                if (model != null) return model;

                strSql.Append("select a.softid,a.item_id,a.color_id,a.cm_id,a.colorcm_bar,ifnull(b.color_no,'000') color_no,ifnull(b.color_name,'不定') color_name,ifnull(c.cm_no,'000') cm_no,ifnull(c.cm_name,'无') cm_name ");
                strSql.Append(" from bi_itemcolorcm a left join bi_color b  on a.softid=b.softid  and a.color_id=b.color_id ");
                strSql.Append(" left join bi_cm c on a.softid=c.softid  and a.cm_id=c.cm_id");
                strSql.Append(" where a.softid=@softid  and UPPER(a.colorcm_bar)=@colorcm_bar and a.display_flag=1");

                model = Query<bi_itemcolorcm>(strSql.ToString(), new { softid = param.softid, colorcm_bar = param.sechkey.ToUpper() });
                if (model != null)
                    MILELOR.Utility.BWSimpleCache.DataCache.SetCache(param.softid.ToString() + param.sechkey, model);
                else
                    MILELOR.Utility.BWSimpleCache.DataCache.SetCache(param.softid.ToString() + param.sechkey, "query");


                return model;
            }
        }

        /// <summary>
        /// Counts matches for paging next to GetItemInfo. Without a class the key is matched
        /// against item_barcode, item_subno, py_code, item_name and big_barcode, whole or as LIKE
        /// '%key%', with no itembar, tail or price arms; with class "*" every saleable item counts,
        /// with any other class the count uses a cls_no prefix, and the key is ignored in both.
        /// </summary>
        public int GetItemTotal(bi_itemparam param, bool isMainSearch = false, bool isPYMSearch = false, bool isPYMAllNum = false, bool isAiSearch = false)
        {
            StringBuilder strSql = new StringBuilder();
            var isBranch = isBranchData(SysPara.softid, SysPara.BranchNo);

            if (string.IsNullOrWhiteSpace(param.itemCls))
            {
                strSql.Append("select count(1) ");
                strSql.Append(" from (");
                if (param.queryType == QueryType.Precise)
                {
                    // Precise arms compare the raw key with = and leave the softid limit to the
                    // outer where.
                    strSql.Append("select * from bi_item where item_barcode=@sechkey and item_status!='00' and  item_id<>0 and sale_flag='1'");
                    strSql.Append(" union ");
                    strSql.Append("select * from bi_item where item_subno=@sechkey and item_status!='00' and  item_id<>0 and sale_flag='1'");
                    strSql.Append(" union ");
                    strSql.Append("select * from bi_item where py_code=@sechkey and item_status!='00' and  item_id<>0 and sale_flag='1'");
                    strSql.Append(" union ");
                    strSql.Append("select * from bi_item where item_name=@sechkey and item_status!='00' and  item_id<>0 and sale_flag='1'");
                    strSql.Append(" union ");
                    strSql.Append("select * from bi_item where big_barcode=@sechkey and item_status!='00' and  item_id<>0 and sale_flag='1'");
                }
                else
                {
                    // Fuzzy arms repeat the softid condition inside each arm as well.
                    strSql.Append("select * from bi_item where item_barcode like @sechkey_like and item_status!='00' and  item_id<>0 and sale_flag='1' AND softid=@softid");
                    strSql.Append(" union ");
                    strSql.Append("select * from bi_item where item_subno like @sechkey_like and item_status!='00' and  item_id<>0 and sale_flag='1' AND softid=@softid");
                    strSql.Append(" union ");
                    strSql.Append("select * from bi_item where py_code like @sechkey_like and item_status!='00' and  item_id<>0 and sale_flag='1' AND softid=@softid");
                    strSql.Append(" union ");
                    strSql.Append("select * from bi_item where item_name like @sechkey_like and item_status!='00' and  item_id<>0 and sale_flag='1' AND softid=@softid ");
                    strSql.Append(" union ");
                    strSql.Append("select * from bi_item where big_barcode like @sechkey_like and item_status!='00' and  item_id<>0 and sale_flag='1' AND softid=@softid ");
                }
                // The outer where adds softid, the branch classes and itemcs_flag to every arm at
                // once.
                strSql.Append(")a left join bi_sup b  on   a.softid=b.softid and a.sup_no=b.sup_no where a.softid=@softid");
                if (isBranch) strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no)");
                if (!string.IsNullOrWhiteSpace(param.itemcs_flag)) strSql.Append(" and itemcs_flag=@itemcs_flag");
                // The status exclusion is added only for BigTrade trade here.
                if (SysPara.Trade == PosTrade.BigTrade)
                {
                    strSql.Append(@" and not EXISTS(select * from bi_item_status bis where bis.item_id=a.item_id and bis.softid= a.softid and bis.branch_jg=@branch_jg and bis.item_status='00') ");
                }
                //过滤汇总商品
                if (isPYMSearch)
                {
                    if (!isPYMAllNum)
                    {
                        // Flag restrictions follow the same switches as GetItemInfo's SQL ordering
                        // block, so the count agrees with the listed rows only when both receive
                        // the same flags.
                        if (isMainSearch && param.queryType != QueryType.Precise && SysPara.Instance.setupOpSet.IsOnlyPYMSelectCZ)    //只有拼音编码模糊查询时汇总开关查找汇总商品
                            strSql.Append(" and (item_flag =='01' or item_flag=='02')");
                    }
                }
                else
                {
                    if (isAiSearch)
                        strSql.Append(" and item_flag in ('01','02')");
                    else
                    {
                        if (isMainSearch && SysPara.Instance.setupOpSet.IsOnlySelectCZ && param.queryType != QueryType.Precise)//只有编号查询不是精确查询时当汇总开关开启不显示全部商品
                            strSql.Append(" and (item_flag =='01' or item_flag=='02')");
                    }
                }
            }
            else
            {
                if (param.itemCls == "*")
                {
                    strSql.Append("select   count(1) ");
                    // Class "*": every saleable item of softid, with no key or flag condition.
                    strSql.AppendFormat(" FROM bi_item a where a.softid=@softid and a.item_status!='00' and  a.item_id<>0 and a.sale_flag='1' ");
                    if (SysPara.Trade == PosTrade.BigTrade)
                    {
                        strSql.Append(@" and not EXISTS(select * from bi_item_status bis where bis.item_id=a.item_id and bis.softid= a.softid and bis.branch_jg=@branch_jg and bis.item_status='00') ");
                    }
                    if (isBranch) strSql.Append(" and  a.cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no)");
                }
                else
                {
                    strSql.Append("select   count(1) ");
                    // Any class is matched as a prefix here, e.g. itemCls "0101" counts classes
                    // "0101%"; parent_no and the class length play no part.
                    strSql.AppendFormat(" FROM bi_item a where a.softid=@softid and a.item_status!='00' and  a.item_id<>0 and a.sale_flag='1' and a.cls_no like @cls_no");
                    if (SysPara.Trade == PosTrade.BigTrade)
                    {
                        strSql.Append(@" and not EXISTS(select * from bi_item_status bis where bis.item_id=a.item_id and bis.softid= a.softid and bis.branch_jg=@branch_jg and bis.item_status='00') ");
                    }
                    if (isBranch) strSql.Append(" and  a.cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no)");
                }
            }
            // sechkey is replaced by an empty string when null; branch_no is the first four
            // characters of BranchNo and branch_jg the whole value.
            return Query<int>(strSql.ToString(), new { softid = param.softid, cls_no = param.itemCls + "%", branch_no = SysPara.BranchNo.Substring(0, 4), sechkey = param.sechkey ?? string.Empty, sechkey_like = "%" + param.sechkey + "%", itemcs_flag = param.itemcs_flag, branch_jg = SysPara.BranchNo });
        }

        /// <summary>
        /// 检查是否门店端
        /// </summary>
        /// <returns></returns>
        private bool isBranchData(int softid, string branchNo)
        {
            string strCheckSql = "select count(1) from sys_branchdata where softid=@softid and branch_no=@branch_no";
            // The store counts as branch-filtered when at least one sys_branchdata row
            // exists for this softid and branch. Zero rows means no category restriction is
            // added.
            return Query<int>(strCheckSql, new { softid = softid, branch_no = branchNo }) > 0;
        }
        /// <summary>
        /// 获取转换系数
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="clsno"></param>
        /// <returns></returns>
        public int GetUnit_factor(int? softid, string itemid)
        {
            try
            {
                // ifnull turns a null unit_factor into 0 before conversion; exceptions are logged
                // and also give 0.
                string strCheckSql = "select ifnull(unit_factor,0) from bi_item where softid=@softid and item_id=@itemid";
                return Query<int?>(strCheckSql, new { softid = softid, itemid = itemid }).ToIntEx();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex);
            }
            return 0;
        }

        /// <summary>
        /// Returns the first row's item_Name, or an empty string when no row matches or the read
        /// throws.
        /// </summary>
        public string GetName(int? softid, string itemid)
        {
            try
            {
                using (DbHelperSQLite dbhelper = new DbHelperSQLite())
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.AppendFormat("select item_Name from bi_item where softid={0} and item_id=@item_id", softid);
                    SQLiteParameter[] para = new SQLiteParameter[]
                    {
                        new SQLiteParameter("@item_id",DbType.String,20)
                    };
                    para[0].Value = itemid;
                    DataTable dt = dbhelper.ExecuteDataTable(strSql.ToStringEx(), para);
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        return dt.Rows[0]["item_Name"].ToStringEx();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex);
            }
            return string.Empty;
        }
        /// <summary>
        /// Always returns an ItemPrice, never null; in_prc and big_inprc are filled from the first
        /// matching row and keep their defaults when none is found or an error is logged.
        /// </summary>
        public ItemPrice GetInPrice(int? softid, string itemid)
        {
            var item = new ItemPrice();
            try
            {
                using (DbHelperSQLite dbhelper = new DbHelperSQLite())
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.AppendFormat("select in_prc,big_inprc from bi_item where softid={0} and item_id=@item_id", softid);
                    SQLiteParameter[] para = new SQLiteParameter[]
                    {
                        new SQLiteParameter("@item_id",DbType.String,20)
                    };
                    para[0].Value = itemid;
                    DataTable dt = dbhelper.ExecuteDataTable(strSql.ToStringEx(), para);
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        item.in_prc = dt.Rows[0]["in_prc"].ToDecimal();
                        item.big_inprc = dt.Rows[0]["big_inprc"].ToDecimal();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex);
            }
            return item;
        }

        /// <summary>
        /// 商品查询
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public bi_item GetItemInfoNew(int? softid, string item_id)
        {
            // Reads one item by id with every price replaced by the branch override in bi_distprc
            // when one exists. No item_status, sale_flag or bi_item_status filter is applied, so
            // unsaleable items come back too; errors are logged at debug level and give null.
            bi_item dr = null;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("  select a.softid,a.item_id,a.item_size,");
                // Each price is a scalar subquery for one prc_type, and ifnull falls back to the
                // bi_item column. Example: an 'AS' row of 12.50 for this branch makes sale_prc
                // 12.50, without one sale_prc is bi_item.sale_prc. @branch_no is the full
                // BranchNo.
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='AS'),a.sale_prc) as decimal) as sale_prc,");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='AI'),a.in_prc) as decimal) as in_prc,");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='AT'),a.togo_prc) as decimal) as togo_prc,");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='AV'),a.vip_prc) as decimal) as vip_prc,");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='AV2'),a.vip_prc2) as decimal) as vip_prc2, ");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='AV3'),a.vip_prc3) as decimal) as vip_prc3, ");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='BS'),a.big_saleprc) as decimal) as big_saleprc,");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='BI'),a.big_inprc) as decimal) as big_inprc, ");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='BT'),a.big_togoprc) as decimal) as big_togoprc,");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='BV'),a.big_vipprc) as decimal) as big_vipprc, ");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='BV2'),a.big_vipprc2) as decimal) as big_vipprc2,");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='BV3'),a.big_vipprc3) as decimal) as big_vipprc3,");
                strSql.Append("  a.cls_no,a.brand_no,a.item_flag,a.item_subno,a.item_barcode,a.item_name,a.item_alias,a.py_code,a.unit_no,a.maxunit_no,");
                strSql.Append("  a.unit_factor,a.item_size,a.sup_no,a.item_status,a.integral_rate,a.sale_flag,a.stock_flag,a.zk_flag,a.item_sort,a.big_barcode,");
                strSql.Append("  a.itemcs_flag,a.print_flag,a.poison_flag,a.nz_no,a.zl_type,a.jx_type,a.sour_bar,a.birth_com,a.lowsale_prc,cs_flag");
                strSql.Append("  from bi_item a");
                strSql.Append("  where a.softid=@softid and a.item_id=@item_id ");
                // item_id is the only key, so the ORDER BY and LIMIT 1 matter only if several rows
                // share it.
                strSql.Append(" order by case WHEN item_sort=0 then item_id ELSE item_sort end,item_id LIMIT 1");
                dr = Query<bi_item>(strSql.ToStringEx(), new { softid = softid, branch_no = SysPara.BranchNo, item_id = item_id });
                if (dr != null)
                {
                    if (dr.item_id == 0)
                    {
                        dr.is_integral = dr.Old_is_integral = "0";
                    }
                    else
                    {
                        dr.is_integral = dr.Old_is_integral = dr.integral_rate != 0 ? "1" : "0";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalItemInfo), ex);
            }
            return dr;
        }

        /// <summary>
        /// 是否积分商品
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public bool IsIntegral(int softid, int? itemId)
        {
            // result starts true, so a thrown query leaves true; otherwise it is false exactly
            // when the integral_rate read converts to 0. softid and itemId are written into the
            // SQL text.
            bool result = true;
            try
            {
                string strSql = string.Format("select integral_rate from bi_item where softid={0} and item_id={1}", softid, itemId);


                result = Query<int?>(strSql).ToIntEx() == 0 ? false : true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 查询商品信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_barcode"></param>
        /// <returns></returns>
        public bi_item GetItemInfo(int? softid, string item_id)
        {
            // The same branch-price read as GetItemInfoNew, plus filters: item_status not '00',
            // sale_flag '1', and no bi_item_status row with '00' for the full BranchNo, bound here
            // as @branch_no. It also returns chgprc_flag and the memo and validity columns. A
            // filtered-out item gives null.
            bi_item dr = null;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("  select a.softid,a.item_id,a.item_size,");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='AS'),a.sale_prc) as decimal) as sale_prc,");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='AI'),a.in_prc) as decimal) as in_prc,");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='AT'),a.togo_prc) as decimal) as togo_prc,");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='AV'),a.vip_prc) as decimal) as vip_prc,");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='AV2'),a.vip_prc2) as decimal) as vip_prc2, ");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='AV3'),a.vip_prc3) as decimal) as vip_prc3, ");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='BS'),a.big_saleprc) as decimal) as big_saleprc,");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='BI'),a.big_inprc) as decimal) as big_inprc, ");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='BT'),a.big_togoprc) as decimal) as big_togoprc,");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='BV'),a.big_vipprc) as decimal) as big_vipprc, ");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='BV2'),a.big_vipprc2) as decimal) as big_vipprc2,");
                strSql.Append("  CAST(ifnull((select item_prc from bi_distprc where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='BV3'),a.big_vipprc3) as decimal) as big_vipprc3,");
                strSql.Append("  a.cls_no,a.brand_no,a.item_flag,a.item_subno,a.item_barcode,a.item_name,a.item_alias,a.py_code,a.unit_no,a.maxunit_no,");
                strSql.Append("  a.unit_factor,a.item_size,a.sup_no,a.item_status,a.integral_rate,a.sale_flag,a.stock_flag,a.zk_flag,a.chgprc_flag,a.item_sort,a.big_barcode,");
                strSql.Append("  a.itemcs_flag,a.print_flag,a.poison_flag,a.nz_no,a.zl_type,a.jx_type,a.sour_bar,a.birth_com,a.lowsale_prc,cs_flag,a.item_memo,a.str_memo1,str_memo2,str_memo3,num_memo1,num_memo2,num_memo3,valid_days,valid_flag");
                strSql.Append("  from bi_item a");
                strSql.Append("  where a.softid=@softid and a.item_id=@item_id and a.item_status!='00' and a.sale_flag='1'");
                strSql.Append(@" and not EXISTS(select * from bi_item_status bis where bis.item_id=a.item_id and bis.softid= a.softid and bis.branch_jg=@branch_no and bis.item_status='00') ");    //修改特色商品禁售终端显示
                strSql.Append(" order by case WHEN item_sort=0 then item_id ELSE item_sort end,item_id LIMIT 1");
                dr = Query<bi_item>(strSql.ToStringEx(), new { softid = softid, branch_no = SysPara.BranchNo, item_id = item_id });
                if (dr != null)
                {
                    if (dr.item_id == 0)
                    {
                        dr.is_integral = dr.Old_is_integral = "0";
                    }
                    else
                    {
                        dr.is_integral = dr.Old_is_integral = dr.integral_rate != 0 ? "1" : "0";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalItemInfo), ex);
            }
            return dr;
        }
        /// <summary>
        /// Reads only softid, item_subno, item_name, item_flag, valid_days, valid_flag and
        /// item_barcode for one item id; every other field of the returned bi_item keeps its
        /// default. Errors are logged and give null.
        /// </summary>
        public bi_item GetItemInfo2(int? softid, string item_id)
        {
            bi_item dr = null;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("  select a.softid,a.item_subno,a.item_name,a.item_flag,valid_days,valid_flag,item_barcode");
                strSql.Append("  from bi_item a");
                strSql.Append("  where a.softid=@softid and a.item_id=@item_id LIMIT 1 ");
                dr = Query<bi_item>(strSql.ToStringEx(), new { softid = softid, branch_no = SysPara.BranchNo, item_id = item_id });

            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalItemInfo), ex);
            }
            return dr;
        }
        /// <summary>
        /// Finds the first item whose non-empty sour_bar occurs inside the given text: replace
        /// removes it, so the result differs from the input exactly when it is present. Example:
        /// input "AB123CD" and a stored sour_bar "123" give "ABCD", which differs, so that item
        /// matches. softid is written into the SQL text.
        /// </summary>
        public bi_item GetItemInfoNZ(int? softid, string sour_bar)
        {
            bi_item model = null;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * from bi_item");
                strSql.AppendFormat(" where softid={0} and replace(@sour_bar,sour_bar,'' ) != @sour_bar and sour_bar <> '' LIMIT 1", softid);
                model = Query<bi_item>(strSql.ToStringEx(), new { sour_bar = sour_bar });
                if (model != null)
                {
                    if (model.item_id == 0)
                    {
                        model.is_integral = model.Old_is_integral = "0";
                    }
                    else
                    {
                        model.is_integral = model.Old_is_integral = model.integral_rate != 0 ? "1" : "0";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalItemInfo), ex);
            }
            return model;
        }
        /// <summary>
        /// First item with exactly this item_subno for softid, with no status or sale filter;
        /// integral flags follow the usual rule and errors give null.
        /// </summary>
        public bi_item GetItemInfoSubno(int? softid, string item_subno)
        {
            bi_item model = null;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * from bi_item");
                strSql.AppendFormat(" where softid={0} and item_subno=@item_subno LIMIT 1", softid);
                model = Query<bi_item>(strSql.ToStringEx(), new { item_subno = item_subno });
                if (model != null)
                {
                    if (model.item_id == 0)
                    {
                        model.is_integral = model.Old_is_integral = "0";
                    }
                    else
                    {
                        model.is_integral = model.Old_is_integral = model.integral_rate != 0 ? "1" : "0";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalItemInfo), ex);
            }
            return model;
        }
        /// <summary>
        /// First item with this item_id for softid, not filtered by status; null when absent or
        /// after a logged error.
        /// </summary>
        public bi_item GetItemInfoItemId(int? softid, string item_id)
        {
            bi_item model = null;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * from bi_item");
                strSql.AppendFormat(" where softid={0} and item_id=@item_id LIMIT 1", softid);
                model = Query<bi_item>(strSql.ToStringEx(), new { item_id = item_id });
                if (model != null)
                {
                    if (model.item_id == 0)
                    {
                        model.is_integral = model.Old_is_integral = "0";
                    }
                    else
                    {
                        model.is_integral = model.Old_is_integral = model.integral_rate != 0 ? "1" : "0";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalItemInfo), ex);
            }
            return model;
        }
        /// <summary>
        /// All bi_pic rows of one item in no stated order; null rather than an empty list when the
        /// query throws.
        /// </summary>
        public List<bi_picParam> GetItemPic(int? softid, string item_id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select softid,item_id,pic_sort,pic_path from bi_pic");
                strSql.AppendFormat(" where softid={0} and item_id=@item_id", softid);
                return QueryList<bi_picParam>(strSql.ToStringEx(), new { item_id = item_id });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex);
                return null;
            }
        }
        /// <summary>
        /// Every picture row of softid, newest last_date first, mapped by hand with ToIntEx and
        /// ToStringEx. Returns null both when there are no rows and after a logged error, never an
        /// empty list.
        /// </summary>
        public List<bi_picParam> GetAllItemPic(int? softid)
        {
            List<bi_picParam> retLst = null;
            bi_picParam retModel = null;
            try
            {
                using (DbHelperSQLite dbhelper = new DbHelperSQLite())
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select softid,item_id,pic_sort,pic_path from bi_pic");
                    strSql.AppendFormat(" where softid={0} order by last_date desc", softid);
                    DataTable dt = dbhelper.ExecuteDataTable(strSql.ToStringEx());
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        retLst = new List<bi_picParam>();
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            retModel = new bi_picParam();
                            retModel.item_id = dt.Rows[i]["item_id"].ToIntEx();
                            retModel.pic_path = dt.Rows[i]["pic_path"].ToStringEx();
                            retModel.pic_sort = dt.Rows[i]["pic_sort"].ToIntEx();
                            retModel.softid = dt.Rows[i]["softid"].ToIntEx();
                            retLst.Add(retModel);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex);
            }
            return retLst;
        }
        /// <summary>
        /// Media rows for items listed in add_play for this branch or for every branch ("*"),
        /// joined through add_itemmeta, add_item and add_meta. The item condition is added only for
        /// a non-blank item_id, while both parameters are always bound. Null when nothing matches
        /// or after a logged error.
        /// </summary>
        public List<add_metaParam> GetAddPic(int? softid, string item_id, string branch_no)
        {
            List<add_metaParam> retLst = null;
            add_metaParam retModel = null;
            try
            {
                using (DbHelperSQLite dbhelper = new DbHelperSQLite())
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select  a.softid,d.meta_id,b.item_id, d.file_length,d.meta_path from add_play a ,add_itemmeta b ,add_item c,add_meta d");
                    strSql.Append(" where a.softid=b.softid and a.item_id=b.item_id");
                    strSql.Append(" and c.item_id=b.item_id ");
                    strSql.Append(" and d.meta_id=b.meta_id and d.softid=b.softid");
                    strSql.AppendFormat(" and b.softid={0} and (a.branch_no='*' or a.branch_no=@branch_no)", softid);
                    if (!string.IsNullOrWhiteSpace(item_id))
                    {
                        strSql.Append("  and b.item_id=@item_id");
                    }
                    SQLiteParameter[] para = new SQLiteParameter[]
                    {
                        new SQLiteParameter("@branch_no",DbType.String,20),
                        new SQLiteParameter("@item_id",DbType.String,20)
                    };
                    para[0].Value = branch_no;
                    para[1].Value = item_id;
                    DataTable dt = dbhelper.ExecuteDataTable(strSql.ToStringEx(), para);
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        retLst = new List<add_metaParam>();
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            retModel = new add_metaParam();
                            retModel.meta_id = dt.Rows[i]["meta_id"].ToIntEx();
                            retModel.meta_path = dt.Rows[i]["meta_path"].ToStringEx();
                            retModel.file_length = dt.Rows[i]["file_length"].ToIntEx();
                            retModel.softid = dt.Rows[i]["softid"].ToIntEx();
                            retModel.item_id = dt.Rows[i]["item_id"].ToIntEx();
                            retLst.Add(retModel);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex);
            }
            return retLst;
        }
        /// <summary>
        /// Inserts one bi_item row and then one bi_itemcolorcm row per entry in item.bi_itemcolorcm
        /// on the same DbHelperSQLite. The return value reflects only the bi_item insert: true when
        /// it reported affected rows. Nothing is caught here and this method opens no transaction
        /// of its own, so an exception in any insert propagates to the caller.
        /// </summary>
        public bool SaveBiItem(bi_item item)
        {
            using (DbHelperSQLite dbhelper = new DbHelperSQLite())
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into bi_item(");
                strSql.Append("softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,chgprc_flag,item_sort,big_barcode,big_inprc,big_saleprc,big_vipprc,poison_flag,sour_bar,nz_no,zl_type,jx_type,birth_com)");
                strSql.Append(" values (");
                strSql.Append("@softid,@item_id,@cls_no,@brand_no,@item_flag,@item_subno,@item_barcode,@item_name,@item_alias,@py_code,@unit_no,@maxunit_no,@unit_factor,@item_size,@in_prc,@sale_prc,@vip_prc,@sup_no,@item_status,@integral_rate,@sale_flag,@stock_flag,@zk_flag,@chgprc_flag,@item_sort,@big_barcode,@big_inprc,@big_saleprc,@big_vipprc,@poison_flag,@sour_bar,@nz_no,@zl_type,@jx_type,@birth_com)");
                // Values are assigned by array index, so a new column needs its SQLiteParameter
                // and its Value line at the same index; @chgprc_flag sits last in the array
                // although its column comes earlier in the insert list, which works because the
                // parameters bind by name.
                SQLiteParameter[] para = new SQLiteParameter[]
                {
                    new SQLiteParameter("@softid",DbType.Int32,4),
                    new SQLiteParameter("@item_id",DbType.Int32,4),
                    new SQLiteParameter("@cls_no",DbType.String,15),
                    new SQLiteParameter("@brand_no",DbType.String,15),
                    new SQLiteParameter("@item_flag",DbType.String,2),
                    new SQLiteParameter("@item_subno",DbType.String,30),
                    new SQLiteParameter("@item_barcode",DbType.String,30),
                    new SQLiteParameter("@item_name",DbType.String,100),
                    new SQLiteParameter("@item_alias",DbType.String,100),
                    new SQLiteParameter("@py_code",DbType.String,100),
                    new SQLiteParameter("@unit_no",DbType.String,30),
                    new SQLiteParameter("@maxunit_no",DbType.String,30),
                    new SQLiteParameter("@unit_factor",DbType.Decimal,8),
                    new SQLiteParameter("@item_size",DbType.String,30),
                    new SQLiteParameter("@in_prc",DbType.Decimal,8),
                    new SQLiteParameter("@sale_prc",DbType.Decimal,8),
                    new SQLiteParameter("@vip_prc",DbType.Decimal,8),
                    new SQLiteParameter("@sup_no",DbType.String,15),
                    new SQLiteParameter("@item_status",DbType.String,2),
                    new SQLiteParameter("@integral_rate",DbType.Decimal,8),
                    new SQLiteParameter("@sale_flag",DbType.String,1),
                    new SQLiteParameter("@stock_flag",DbType.String,1),
                    new SQLiteParameter("@zk_flag",DbType.String,1),
                    new SQLiteParameter("@item_sort",DbType.Int32,4),
                    new SQLiteParameter("@big_barcode",DbType.String,30),
                    new SQLiteParameter("@big_inprc",DbType.Decimal,8),
                    new SQLiteParameter("@big_saleprc",DbType.Decimal,8),
                    new SQLiteParameter("@big_vipprc",DbType.Decimal,8),
                    new SQLiteParameter("@poison_flag",DbType.String,1),
                    new SQLiteParameter("@sour_bar",DbType.String,50),
                    new SQLiteParameter("@nz_no",DbType.String,50),
                    new SQLiteParameter("@zl_type",DbType.String,30),
                    new SQLiteParameter("@jx_type",DbType.String,30),
                    new SQLiteParameter("@birth_com",DbType.String,100),
                    new SQLiteParameter("@chgprc_flag",DbType.String,1)
                };
                para[0].Value = item.softid;
                para[1].Value = item.item_id;
                para[2].Value = item.cls_no;
                para[3].Value = item.brand_no;
                para[4].Value = item.item_flag;
                para[5].Value = item.item_subno;
                para[6].Value = item.item_barcode;
                para[7].Value = item.item_name;
                para[8].Value = item.item_alias;
                para[9].Value = item.py_code;
                para[10].Value = item.unit_no;
                para[11].Value = item.maxunit_no;
                para[12].Value = item.unit_factor;
                para[13].Value = item.item_size;
                para[14].Value = item.in_prc;
                para[15].Value = item.sale_prc;
                para[16].Value = item.vip_prc;
                para[17].Value = item.sup_no;
                para[18].Value = item.item_status;
                para[19].Value = item.integral_rate;
                para[20].Value = item.sale_flag;
                para[21].Value = item.stock_flag;
                para[22].Value = item.zk_flag;
                para[23].Value = item.item_sort;
                para[24].Value = item.big_barcode;
                para[25].Value = item.big_inprc;
                para[26].Value = item.big_saleprc;
                para[27].Value = item.big_vipprc;
                para[28].Value = item.poison_flag;
                para[29].Value = item.sour_bar;
                para[30].Value = item.nz_no;
                para[31].Value = item.zl_type;
                para[32].Value = item.jx_type;
                para[33].Value = item.birth_com;
                para[34].Value = item.chgprc_flag;
                int flag = dbhelper.ExecuteNonQuery(strSql.ToStringEx(), para);
                // Each color-size row takes softid and item_id from its own entry, last_date from
                // DateTime.Now and display_flag 1; their affected-row counts are not checked.
                if (item.bi_itemcolorcm != null && item.bi_itemcolorcm.Count > 0)
                {
                    for (int i = 0; i < item.bi_itemcolorcm.Count; i++)
                    {
                        StringBuilder strSql1 = new StringBuilder();
                        strSql1.Append("INSERT INTO bi_itemcolorcm");
                        strSql1.Append("(softid,item_id,color_id,cm_id,colorcm_bar,last_date,last_change,display_flag) VALUES");
                        strSql1.Append("(@softid,@item_id,@color_id,@cm_id,@colorcm_bar,@last_date,@last_change,@display_flag);");
                        SQLiteParameter[] para1 = new SQLiteParameter[]
                      {
                            new SQLiteParameter("@softid",DbType.Int32,11),
                            new SQLiteParameter("@item_id",DbType.Int32,11),
                            new SQLiteParameter("@color_id",DbType.Int32,11),
                            new SQLiteParameter("@cm_id",DbType.Int32,11),
                            new SQLiteParameter("@colorcm_bar",DbType.String,30),
                            new SQLiteParameter("@last_date",DbType.DateTime),
                            new SQLiteParameter("@last_change",DbType.Int32,11),
                            new SQLiteParameter("@display_flag",DbType.String,1)
                      };
                        para1[0].Value = item.bi_itemcolorcm[i].softid;
                        para1[1].Value = item.bi_itemcolorcm[i].item_id;
                        para1[2].Value = item.bi_itemcolorcm[i].color_id;
                        para1[3].Value = item.bi_itemcolorcm[i].cm_id;
                        para1[4].Value = item.bi_itemcolorcm[i].colorcm_bar;
                        para1[5].Value = DateTime.Now;
                        para1[6].Value = item.bi_itemcolorcm[i].last_change;
                        para1[7].Value = 1;
                        dbhelper.ExecuteNonQuery(strSql1.ToStringEx(), para1);
                    }

                }
                if (flag > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public DataTable GetItemInfoList(int sortid)
        {
            DataTable dt = null;
            SQLiteParameter[] para = null;
            StringBuilder strSql = new StringBuilder();

            var isBranch = isBranchData(SysPara.softid, SysPara.BranchNo);
            Log.WriteDebug("获取商品信息");
            using (DbHelperSQLite dbhelper = new DbHelperSQLite())
            {
                DalSystem dalSys = new DalSystem();
                strSql.Append("select softid,item_id,item_subno,cls_no,item_name,py_code,unit_no,maxunit_no,in_prc,sale_prc,vip_prc,big_saleprc,big_vipprc,big_inprc,itemcs_flag,print_flag  ");
                strSql.Append(" from  bi_item where item_status!='00' and sale_flag='1' and itemcs_flag='0' and  softid=@softid ");
                para = new SQLiteParameter[]{
                    new SQLiteParameter("@softid",DbType.String,15)
                    };
                para[0].Value = sortid;
                dt = dbhelper.ExecuteDataTable(strSql.ToStringEx(), para);
            }
            return dt;
        }

        /// <summary>
        /// 判断类别是否在门店类别里
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="clsNo"></param>
        /// <returns></returns>
        public bool isBranchCls(int softid, string branchNo, string clsNo)
        {
            // True when sys_branchdata has a row for softid, the full branchNo and data_no equal
            // to clsNo.
            StringBuilder strSql = new StringBuilder();
            bool flag = false; SQLiteParameter[] para = null;
            using (DbHelperSQLite dbhelper = new DbHelperSQLite())
            {
                dbhelper.OpenConnection();
                strSql.Append("select count(1) from sys_branchdata where softid=@softid and branch_no=@branch_no and data_no=@cls_no");
                para = new SQLiteParameter[]
                        {
                            new SQLiteParameter("@softid",DbType.Int32),
                            new SQLiteParameter("@branch_no",DbType.String,20),
                            new SQLiteParameter("@cls_no",DbType.String,20)
                        };
                para[0].Value = softid;
                para[1].Value = branchNo;
                para[2].Value = clsNo;
                flag = dbhelper.GetSingle(strSql.ToStringEx(), para).ToIntEx() > 0;
            }
            return flag;

        }

        /// <summary>
        /// 判断门店下是否都有对应类别 
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="clsNo"></param>
        /// <returns></returns>
        public bool isBranchAllCls(int softid, string branchNo)
        {
            // True when at least one data_no of this branch in sys_branchdata is a class number of
            // softid in bi_cls.
            StringBuilder strSql = new StringBuilder();
            bool flag = false; SQLiteParameter[] para = null;
            using (DbHelperSQLite dbhelper = new DbHelperSQLite())
            {
                dbhelper.OpenConnection();
                strSql.Append(" select count(1) from sys_branchdata where data_no in (select cls_no from bi_cls where softid=@softid)  and softid=@softid and branch_no=@branch_no");
                para = new SQLiteParameter[]
                        {
                            new SQLiteParameter("@softid",DbType.Int32),
                            new SQLiteParameter("@branch_no",DbType.String,20),
                            new SQLiteParameter("@cls_nos",DbType.String)
                        };
                para[0].Value = softid;
                para[1].Value = branchNo;
                flag = dbhelper.GetSingle(strSql.ToStringEx(), para).ToIntEx() > 0;
            }
            return flag;

        }


        /// <summary>
        /// 商品数据总查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public int GetItemTotalNew(bi_itemparam param)
        {
            // Counts with the SQLiteParameter-array style. Key matches are always whole-value; the
            // classed counts add the item_flag list through BuildItemFlagParameters and an
            // optional key condition, and no bi_item_status check is made.
            int totalItm = 0;
            SQLiteParameter[] para = null;
            StringBuilder strSql = new StringBuilder();


            var isBranch = isBranchData(SysPara.softid, SysPara.BranchNo);
            using (DbHelperSQLite dbhelper = new DbHelperSQLite())
            {
                if (string.IsNullOrWhiteSpace(param.itemCls))
                {
                    strSql.Append("select count(1) ");
                    strSql.Append(" from (");
                    // Whole-value matches only, on the raw key; this count has no tail, itembar or
                    // LIKE arms.
                    strSql.Append("select * from bi_item where item_barcode=@sechkey and item_status!='00' and  item_id<>0 and sale_flag='1'");
                    strSql.Append(" union ");
                    strSql.Append("select * from bi_item where item_subno=@sechkey and item_status!='00' and  item_id<>0 and sale_flag='1'");
                    strSql.Append(" union ");
                    strSql.Append("select * from bi_item where py_code=@sechkey and item_status!='00' and  item_id<>0 and sale_flag='1'");
                    strSql.Append(" union ");
                    strSql.Append("select * from bi_item where item_name=@sechkey and item_status!='00' and  item_id<>0 and sale_flag='1'");
                    strSql.Append(" union ");
                    strSql.Append("select * from bi_item where big_barcode=@sechkey and item_status!='00' and  item_id<>0 and sale_flag='1'");
                    strSql.Append(")a left join bi_sup b  on  a.softid=b.softid and a.sup_no=b.sup_no where a.softid=@softid");
                    if (isBranch) strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no)");
                    if (!string.IsNullOrWhiteSpace(param.itemcs_flag)) strSql.Append(" and itemcs_flag=@itemcs_flag");


                    para = new SQLiteParameter[]
                        {
                            new SQLiteParameter("@softid",DbType.String,15),
                            new SQLiteParameter("@branch_no",DbType.String,20),
                            new SQLiteParameter("@sechkey",DbType.String),
                            new SQLiteParameter("@itemcs_flag",DbType.String)
                        };
                    para[0].Value = param.softid;
                    // @branch_no is the first four characters of BranchNo, as in the other branch
                    // filters.
                    para[1].Value = SysPara.BranchNo.Substring(0, 4);
                    para[2].Value = param.sechkey ?? string.Empty;
                    para[3].Value = param.itemcs_flag;
                }
                else
                {
                    if (param.itemCls == "*")
                    {
                        strSql.Append("select   count(1) ");
                        strSql.AppendFormat(" FROM bi_item where softid=@softid and item_status!='00' and  item_id<>0 and sale_flag='1' ");
                        if (isBranch) strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no)");
                        List<SQLiteParameter> flagParas = new List<SQLiteParameter>();
                        if (!string.IsNullOrEmpty(param.item_flag))
                        {
                            // item_flag "'01','02'" becomes " and item_flag in
                            // (@item_flag0,@item_flag1)", with the matching values collected in
                            // flagParas.
                            strSql.Append(" and item_flag in (" + BuildItemFlagParameters(param.item_flag, flagParas) + ")");
                        }
                        if (!string.IsNullOrEmpty(param.sechkey))
                        {
                            // The key is matched against five columns in one where clause instead
                            // of UNION arms.
                            strSql.Append(" and (item_barcode=@sechkey or item_subno=@sechkey or py_code=@sechkey or item_name=@sechkey or big_barcode=@sechkey)");
                            strSql.AppendFormat(" and item_status!='00' and  item_id<>0 and sale_flag='1' ");
                        }
                        para = new SQLiteParameter[]
                        {
                            new SQLiteParameter("@softid",DbType.String,15),
                            new SQLiteParameter("@branch_no",DbType.String,20),
                            new SQLiteParameter("@sechkey",DbType.String)
                        };
                        para[0].Value = param.softid;
                        para[1].Value = SysPara.BranchNo.Substring(0, 4);
                        para[2].Value = param.sechkey;
                        // Flag parameters are appended after the three fixed ones; their
                        // @item_flag names cannot clash with @softid, @branch_no or @sechkey.
                        para = para.Concat(flagParas).ToArray();
                    }
                    else
                    {
                        strSql.Append("select   count(1) ");
                        // The class is always a prefix here: itemCls "0101" is bound as "0101%".
                        strSql.AppendFormat(" FROM bi_item where softid=@softid and item_status!='00' and  item_id<>0 and sale_flag='1' and cls_no like @cls_no");
                        if (isBranch) strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no)");
                        List<SQLiteParameter> flagParas = new List<SQLiteParameter>();
                        if (!string.IsNullOrEmpty(param.item_flag))
                        {
                            strSql.Append(" and sale_flag='1' and  item_id<>0 and item_flag in (" + BuildItemFlagParameters(param.item_flag, flagParas) + ")");
                        }
                        if (!string.IsNullOrEmpty(param.sechkey))
                        {
                            strSql.Append(" and (item_barcode=@sechkey or item_subno=@sechkey or py_code=@sechkey or item_name=@sechkey or big_barcode=@sechkey)");
                            strSql.AppendFormat(" and item_status!='00' and  item_id<>0 and sale_flag='1' ");
                        }
                        para = new SQLiteParameter[]
                        {
                            new SQLiteParameter("@softid",DbType.String,15),
                            new SQLiteParameter("@cls_no",DbType.String,15),
                            new SQLiteParameter("@branch_no",DbType.String,20),
                            new SQLiteParameter("@sechkey",DbType.String)
                        };
                        para[0].Value = param.softid;
                        para[1].Value = param.itemCls + "%";
                        para[2].Value = SysPara.BranchNo.Substring(0, 4);
                        para[3].Value = param.sechkey;
                        para = para.Concat(flagParas).ToArray();
                    }
                }
                // ExecuteScalar's count goes through ToIntEx; exceptions are not caught in this
                // method.
                totalItm = dbhelper.ExecuteScalar(strSql.ToStringEx(), para).ToIntEx();
            }
            return totalItm;
        }

        /// <summary>
        /// 获取商品
        /// </summary>
        /// <returns></returns>
        public DataTable QueryItemInfo(int? softid, string item_barcode)
        {
            // Rows whose item_barcode or big_barcode equals the key, plus items carrying that
            // barcode in bi_itembar; UNION removes an item found both ways. No status or sale
            // filter applies, and errors are logged and give null.
            DataTable dt = null;
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbhelper = new DbHelperSQLite())
                {
                    strSql.Append("select * from bi_item");
                    strSql.AppendFormat(" where softid={0} and (item_barcode=@item_barcode or big_barcode=@item_barcode) ", softid);
                    strSql.Append(" union ");
                    strSql.AppendFormat("select bi.* from bi_item bi join bi_itembar bib on bi.softid=bib.softid AND bi.item_id=bib.item_id where bib.softid={0} and bib.item_barcode=@item_barcode", softid);
                    SQLiteParameter[] para = new SQLiteParameter[]
                    {
                        new SQLiteParameter("@item_barcode",DbType.String,30)
                    };
                    para[0].Value = item_barcode;
                    dt = dbhelper.ExecuteDataTable(strSql.ToStringEx(), para);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalItemInfo), ex);
            }
            return dt;
        }

        /// <summary>
        /// 获取商品
        /// </summary>
        /// <returns></returns>
        public DataTable QueryItemInfoNew(int? softid, string item_barcode)
        {
            // Like QueryItemInfo, but the key is also matched against item_subno and item_name,
            // and py_code is compared with the upper-cased key. item_barcode.ToUpper runs inside
            // the try, so a null key is logged and gives null.
            DataTable dt = null;
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbhelper = new DbHelperSQLite())
                {  //参数item_barcode 参数改过，没有不区分大小写
                    strSql.Append("select * from bi_item");
                    strSql.AppendFormat(" where softid={0} and (item_barcode=@item_barcode or big_barcode=@item_barcode or item_subno=@item_barcode  or item_name=@item_barcode or py_code=@py_code )  ", softid);
                    strSql.Append(" union ");
                    strSql.AppendFormat("select bi.* from bi_item bi join bi_itembar bib on bi.softid=bib.softid AND bi.item_id=bib.item_id where bib.softid={0} and bib.item_barcode=@item_barcode ", softid);
                    SQLiteParameter[] para = new SQLiteParameter[]
                    {
                        new SQLiteParameter("@item_barcode",DbType.String),
                        new SQLiteParameter("@py_code",DbType.String)
                    };
                    para[0].Value = item_barcode;
                    para[1].Value = item_barcode.ToUpper();
                    dt = dbhelper.ExecuteDataTable(strSql.ToStringEx(), para);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalItemInfo), ex);
            }
            return dt;
        }

        /// <summary>
        /// 获取商品 支持模糊查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetItemChoiceCodeType(bi_itemparam param)
        {
            // Builds one row per unit for a key: the first arm gives the item with its own
            // barcode, prices and unit_no; the second, only when big_barcode is not empty, gives
            // the same item with big_barcode shown as item_barcode, big_saleprc and big_inprc as
            // sale_prc and in_prc, and maxunit_no as unit_no. Only item_status '01' rows take
            // part.
            DataTable dt = null;
            SQLiteParameter[] para = null;
            StringBuilder strSql = new StringBuilder();
            var isBranch = isBranchData(SysPara.softid, SysPara.BranchNo);

            using (DbHelperSQLite dbhelper = new DbHelperSQLite())
            {
                strSql.Append(" select * from (");
                strSql.Append(" select a.softid,a.item_id,a.item_name,a.cls_no,a.item_size,item_flag,item_alias,py_code, ");
                strSql.Append(" a.item_barcode as item_barcode,a.unit_factor,'' as big_barcode,0 as big_inprc,0 as big_saleprc,a.item_subno,cast(a.sale_prc as varchar(100)) as sale_prc,cast(a.in_prc as varchar(100)) as in_prc,a.unit_no,brand_no,maxunit_no,vip_prc,sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,chgprc_flag,item_sort,big_vipprc,itemcs_flag,print_flag,vip_prc2 ,big_vipprc2,vip_prc3,big_vipprc3 ,poison_flag,nz_no,zl_type,jx_type,birth_com,sour_bar,cs_flag  ");
                strSql.Append(" from bi_item  a  ");
                // First arm: the key equals item_subno or item_barcode, so a sub number finds both
                // unit rows of an item that has a big barcode.
                strSql.AppendFormat(" where   a.item_id<>0 and  a.softid={0} and (a.item_subno=@sechkey or item_barcode=@sechkey)  and a.item_status='01' ", param.softid);
                strSql.Append(" UNION ");
                strSql.Append(" select a.softid,a.item_id,a.item_name,a.cls_no,a.item_size,item_flag,item_alias,py_code,  ");
                strSql.Append("   a.big_barcode as item_barcode,a.unit_factor,big_barcode,big_inprc, big_saleprc,a.item_subno,cast(a.big_saleprc as varchar(100)) as sale_prc,cast(a.big_inprc as varchar(100)) as in_prc,a.maxunit_no as unit_no,brand_no ,maxunit_no,vip_prc,sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,chgprc_flag,item_sort,big_vipprc,itemcs_flag,print_flag,vip_prc2 ,big_vipprc2,vip_prc3,big_vipprc3 ,poison_flag,nz_no,zl_type,jx_type,birth_com,sour_bar ,cs_flag");
                strSql.Append(" from bi_item  a  ");
                strSql.AppendFormat(" where   a.item_id<>0 and  a.softid={0} and (a.item_subno=@sechkey or big_barcode=@sechkey)  and a.item_status='01'  and   IFNULL(a.big_barcode,'')<>''", param.softid);
                strSql.Append(" )aa  where 1=1");
                // The wrapping select aa lets the branch filter apply to both arms at once.
                if (isBranch) strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no)");
                // Shorter barcodes come first, then upper-cased text order: "6901" sorts before
                // "6901234567890" and "AB12" before "ab13".
                strSql.Append(" ORDER BY  LENGTH(aa.item_barcode) ASC ,  upper(aa.item_barcode) ASC ");
                para = new SQLiteParameter[]{
                    new SQLiteParameter("@sechkey",DbType.String),
                    new SQLiteParameter("@branch_no",DbType.String,20)
                    };
                para[0].Value = param.sechkey;
                para[1].Value = SysPara.BranchNo.Substring(0, 4);
                dt = dbhelper.ExecuteDataTable(strSql.ToStringEx(), para);
            }
            return dt;
        }

        /// <summary>
        /// 获取自动拆分的key
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int GetAutoSplitInfo(int itemId)
        {
            // Returns the smallest master item id in bi_cssc whose detail_id is itemId and cs_flag
            // '04', through ToIntEx; errors are logged and give 0.
            try
            {
                SQLiteParameter[] para = null;
                StringBuilder strSql = new StringBuilder();
                bool isBranch = false;
                isBranch = isBranchData(SysPara.softid, SysPara.BranchNo);

                using (DbHelperSQLite dbhelper = new DbHelperSQLite())
                {
                    // The join requires the master item to exist in bi_item for the same softid.
                    strSql.Append("select b.item_id from  bi_cssc a,bi_item b where  a.softid = b.softid and a.master_id = b.item_id and cs_flag='04' ");
                    strSql.Append("and a.softid = @softid and a.detail_id = @detail_id ");
                    strSql.Append("order by a.master_id asc limit 1 ");
                    para = new SQLiteParameter[]{
                    new SQLiteParameter("@softid",DbType.String,15),
                    new SQLiteParameter("@detail_id",DbType.String,20)
                    };
                    para[0].Value = SysPara.softid;
                    para[1].Value = itemId;
                    int result = dbhelper.ExecuteScalar(strSql.ToStringEx(), para).ToIntEx();
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex);
            }
            return 0;
        }

        /// <summary>
        /// 拆分商品（cs_flag '01' 的明细）的主商品ID；0 when the item is no such detail or the read fails
        /// </summary>
        public int GetItemMasterId(int itemId)
        {
            // Among several masters the smallest master_id is returned.
            try
            {
                using (DbHelperSQLite dbhelper = new DbHelperSQLite())
                {
                    SQLiteParameter[] para = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.String,15),
                        new SQLiteParameter("@detail_id",DbType.String,20)
                        };
                    para[0].Value = SysPara.softid;
                    para[1].Value = itemId;
                    return dbhelper.ExecuteScalar("select master_id from bi_cssc where cs_flag='01' and softid = @softid and detail_id = @detail_id order by master_id asc limit 1", para).ToIntEx();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex);
                return 0;
            }
        }

        /// <summary>
        /// 获取拆分的信息集合
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public List<int> GetSplitInfo(int itemId)
        {
            // Detail item ids of the splits under master itemId with cs_flag '01', in the order
            // the query returns them; an empty list when there are none or after a logged error.
            List<int> splits = new List<int>();
            try
            {
                SQLiteParameter[] para = null;
                StringBuilder strSql = new StringBuilder();
                bool isBranch = false;
                isBranch = isBranchData(SysPara.softid, SysPara.BranchNo);

                using (DbHelperSQLite dbhelper = new DbHelperSQLite())
                {
                    // The join keeps only splits whose master row exists in bi_item for this
                    // softid.
                    strSql.Append("select a.detail_id from  bi_cssc a,bi_item b where  a.softid = b.softid and a.master_id = b.item_id and cs_flag='01' ");
                    strSql.Append("and a.softid = @softid and a.master_id = @master_id ");
                    strSql.Append("order by a.master_id asc");
                    para = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.String,15),
                        new SQLiteParameter("@master_id",DbType.String,20)
                        };
                    para[0].Value = SysPara.softid;
                    para[1].Value = itemId;
                    DataTable dt = dbhelper.ExecuteDataTable(strSql.ToStringEx(), para);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow item in dt.Rows)
                        {
                            splits.Add(item["detail_id"].ToIntEx());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex);
            }
            return splits;
        }


        /// <summary>
        /// 查询商品信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_barcode"></param>
        /// <returns></returns>
        public DataTable GetItemInfoNew(bi_itemparam param)
        {
            // Two-stage search: GetItemInfoBySechKey first finds the item ids for the key, then
            // those ids are read in full and paged. An empty first stage returns an empty
            // DataTable at once.
            DataTable result = new DataTable();
            SQLiteParameter[] para = null;
            StringBuilder strSql = new StringBuilder();
            var isBranch = false;
            try
            {
                var _getItems = GetItemInfoBySechKey(param);
                if (_getItems == null || _getItems.Rows.Count <= 0) return result;

                // The ids come back as integers from Field<int>, so the IN list holds only their
                // digits, e.g. "12,57,90".
                var itemids = _getItems.AsEnumerable().Select(d => d.Field<int>("item_id")).Select(i => i.ToString()).ToArray();

                var param_itemids = string.Join(",", itemids);

                isBranch = isBranchData(SysPara.softid, SysPara.BranchNo);
                Log.WriteDebug("获取商品信息");
                using (DbHelperSQLite dbhelper = new DbHelperSQLite())
                {

                    DalSystem dalSys = new DalSystem();
                    // Rows are built only without a class and with a key; pageIndex 2 with
                    // pageSize 20 gives limit 20,20, and the limit is written whatever pageSize
                    // is.
                    if (string.IsNullOrWhiteSpace(param.itemCls))
                    {
                        if (!string.IsNullOrEmpty(param.sechkey))
                        {
                            int chkvalue = dalSys.GetValue(param.softid.ToString(), "CheckBarCodeLast").ToIntEx();
                            strSql.Append(@"select softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,chgprc_flag,item_sort,big_saleprc,big_vipprc,big_inprc,big_barcode,itemcs_flag,print_flag,vip_prc2 ,big_vipprc2,vip_prc3,big_vipprc3 ,poison_flag,nz_no,zl_type,jx_type,birth_com,sour_bar,lowsale_prc ,cs_flag   ");
                            // Rows are reread by id under the branch and itemcs_flag conditions,
                            // so an id found in the first stage can still drop out here.
                            strSql.Append(" from bi_item where item_id in (" + param_itemids + ")  and softid=@softid");
                            if (isBranch) strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no)");
                            if (!string.IsNullOrWhiteSpace(param.itemcs_flag)) strSql.Append(" and itemcs_flag=@itemcs_flag");
                            strSql.AppendFormat(@"  order by case WHEN item_sort=0 then item_id ELSE item_sort end,item_id limit {0},{1}", (param.pageIndex - 1) * param.pageSize, param.pageSize);


                            para = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.String,15),
                        new SQLiteParameter("@branch_no",DbType.String,20),
                        new SQLiteParameter("@itemcs_flag",DbType.String)
                            };
                            para[0].Value = param.softid;
                            para[1].Value = SysPara.BranchNo.Substring(0, 4);
                            para[2].Value = param.itemcs_flag;
                        }
                    }
                    result = dbhelper.ExecuteDataTable(strSql.ToStringEx(), para);
                }

            }
            catch (Exception ex)
            {
                // Errors are logged by message only and give the empty DataTable created at the
                // start, or whatever was read before the throw.
                Log.WriteLog(typeof(DalItemInfo), ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Tries one match kind at a time and returns the first non-empty result: item_barcode,
        /// item_subno, big_barcode, bi_itembar, item_name, py_code, and last the barcode tail. A
        /// barcode hit therefore hides name or py_code hits for the same key.
        /// </summary>
        private DataTable GetItemInfoBySechKey(bi_itemparam param)
        {
            SQLiteParameter[] para = null;
            StringBuilder strSql = new StringBuilder();
            var dt_result = new DataTable();
            var isBranch = false;

            try
            {
                isBranch = isBranchData(SysPara.softid, SysPara.BranchNo);
                using (DbHelperSQLite dbhelper = new DbHelperSQLite())
                {
                    DalSystem dalSys = new DalSystem();
                    if (!string.IsNullOrEmpty(param.sechkey))
                    {
                        int chkvalue = dalSys.GetValue(param.softid.ToString(), "CheckBarCodeLast").ToIntEx();
                        // Precise binds the upper-cased key, other modes "%KEY%": sechkey "ab12"
                        // becomes "AB12" or "%AB12%". SQLite's LIKE ignores ASCII case by default.
                        string sechkeyValue = param.queryType == QueryType.Precise ? param.sechkey.ToUpper() : "%" + param.sechkey.ToUpper() + "%";

                        //query by barcode
                        if (param.queryType == QueryType.Precise)
                        {
                            strSql.Append("select item_id from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  item_barcode =@sechkey ");
                        }
                        else
                        {
                            strSql.Append("select item_id from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  item_barcode like @sechkey");
                        }
                        strSql.Append(@"  and softid=@softid");
                        if (isBranch) strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no)");
                        para = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.String,15),
                        new SQLiteParameter("@branch_no",DbType.String,20),
                        new SQLiteParameter("@sechkey",DbType.String)
                        };
                        para[0].Value = param.softid;
                        para[1].Value = SysPara.BranchNo.Substring(0, 4);
                        para[2].Value = sechkeyValue;
                        dt_result = dbhelper.ExecuteDataTable(strSql.ToStringEx(), para);
                        // A non-empty result returns at once; later kinds are tried only when this
                        // one found nothing.
                        if (dt_result != null && dt_result.Rows.Count > 0) return dt_result;

                        //query by subNo
                        strSql = new StringBuilder();
                        if (param.queryType == QueryType.Precise) strSql.Append("select item_id from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  item_subno=@sechkey");
                        else strSql.Append("select item_id from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  item_subno like @sechkey");
                        strSql.Append(@"  and softid=@softid");
                        if (isBranch) strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no)");
                        para = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.String,15),
                        new SQLiteParameter("@branch_no",DbType.String,20),
                        new SQLiteParameter("@sechkey",DbType.String)
                        };
                        para[0].Value = param.softid;
                        para[1].Value = SysPara.BranchNo.Substring(0, 4);
                        para[2].Value = sechkeyValue;
                        dt_result = dbhelper.ExecuteDataTable(strSql.ToStringEx(), para);
                        if (dt_result != null && dt_result.Rows.Count > 0) return dt_result;

                        //query by bigBarcode
                        strSql = new StringBuilder();
                        if (param.queryType == QueryType.Precise) strSql.Append("select item_id from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  big_barcode  =@sechkey");
                        else strSql.Append("select item_id from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  big_barcode  like @sechkey");
                        strSql.Append(@"  and softid=@softid");
                        if (isBranch) strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no)");
                        para = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.String,15),
                        new SQLiteParameter("@branch_no",DbType.String,20),
                        new SQLiteParameter("@sechkey",DbType.String)
                        };
                        para[0].Value = param.softid;
                        para[1].Value = SysPara.BranchNo.Substring(0, 4);
                        para[2].Value = sechkeyValue;
                        dt_result = dbhelper.ExecuteDataTable(strSql.ToStringEx(), para);
                        if (dt_result != null && dt_result.Rows.Count > 0) return dt_result;

                        //query by itembar
                        strSql = new StringBuilder();
                        if (param.queryType == QueryType.Precise) strSql.Append("select b.item_id from bi_item b,bi_itembar bi where b.softid=bi.softid and b.item_id=bi.item_id and UPPER(bi.item_barcode=@sechkey) and b.item_status!='00' and b.sale_flag='1' ");
                        else strSql.Append("select b.item_id from bi_item b,bi_itembar bi where b.softid=bi.softid and b.item_id=bi.item_id and UPPER(bi.item_barcode like @sechkey) and b.item_status!='00' and b.sale_flag='1' ");
                        strSql.Append(@"  and b.softid=@softid");
                        if (isBranch) strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no)");
                        para = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.String,15),
                        new SQLiteParameter("@branch_no",DbType.String,20),
                        new SQLiteParameter("@sechkey",DbType.String)
                        };
                        para[0].Value = param.softid;
                        para[1].Value = SysPara.BranchNo.Substring(0, 4);
                        para[2].Value = sechkeyValue;
                        dt_result = dbhelper.ExecuteDataTable(strSql.ToStringEx(), para);
                        if (dt_result != null && dt_result.Rows.Count > 0) return dt_result;

                        //query by name
                        strSql = new StringBuilder();
                        if (param.queryType == QueryType.Precise) strSql.Append("select item_id from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and item_name= @sechkey");
                        else strSql.Append("select item_id from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and item_name  like @sechkey");
                        strSql.Append(@"  and softid=@softid");
                        if (isBranch) strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no)");
                        para = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.String,15),
                        new SQLiteParameter("@branch_no",DbType.String,20),
                        new SQLiteParameter("@sechkey",DbType.String)
                        };
                        para[0].Value = param.softid;
                        para[1].Value = SysPara.BranchNo.Substring(0, 4);
                        para[2].Value = sechkeyValue;
                        dt_result = dbhelper.ExecuteDataTable(strSql.ToStringEx(), para);
                        if (dt_result != null && dt_result.Rows.Count > 0) return dt_result;

                        //query by pyCode
                        strSql = new StringBuilder();
                        if (param.queryType == QueryType.Precise) strSql.Append("select item_id from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  py_code  = @sechkey");
                        else strSql.Append("select item_id from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and  py_code like @sechkey");
                        strSql.Append(@"  and softid=@softid");
                        if (isBranch) strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no)");
                        para = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.String,15),
                        new SQLiteParameter("@branch_no",DbType.String,20),
                        new SQLiteParameter("@sechkey",DbType.String)
                        };
                        para[0].Value = param.softid;
                        para[1].Value = SysPara.BranchNo.Substring(0, 4);
                        para[2].Value = sechkeyValue;
                        dt_result = dbhelper.ExecuteDataTable(strSql.ToStringEx(), para);
                        if (dt_result != null && dt_result.Rows.Count > 0) return dt_result;

                        //by chkvalue
                        if (chkvalue > 5 && chkvalue == param.sechkey.Length)
                        {

                            // The tail stage runs only when chkvalue is above 5 and equals the key
                            // length, and binds the raw key, not the upper-cased one.
                            strSql = new StringBuilder();
                            strSql.Append("select item_id from (");
                            strSql.AppendFormat("select item_id from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and substr(item_barcode,length(item_barcode)-{0},{1})=@sechkey   and length(item_barcode)>5 ", chkvalue.ToIntEx() - 1, chkvalue);
                            strSql.Append(" union ");
                            strSql.AppendFormat("select item_id from bi_item where item_status!='00' and  item_id<>0  and sale_flag='1' and substr(big_barcode,length(big_barcode)-{0},{1})=@sechkey  and length(item_barcode)>5  ", chkvalue.ToIntEx() - 1, chkvalue);
                            strSql.Append(@"  and softid=@softid");
                            if (isBranch) strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no)");
                            strSql.Append(" ) a");

                            para = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.String,15),
                        new SQLiteParameter("@branch_no",DbType.String,20),
                        new SQLiteParameter("@sechkey",DbType.String)
                        };
                            para[0].Value = param.softid;
                            para[1].Value = SysPara.BranchNo.Substring(0, 4);
                            para[2].Value = param.sechkey;
                            dt_result = dbhelper.ExecuteDataTable(strSql.ToStringEx(), para);
                            if (dt_result != null && dt_result.Rows.Count > 0) return dt_result;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Only the message is logged; the method then returns whatever dt_result held,
                // possibly an empty table.
                Log.WriteLog(typeof(DalItemInfo), ex.Message);
            }

            return dt_result;
        }
        /// <summary>
        /// 查询商品信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_barcode"></param>
        /// <returns></returns>
        public DataTable GetWeighItemList()
        {
            // Saleable items with a non-zero item_id and item_flag "01" or "02", branch-filtered
            // when isBranchData is true; there is no item_status filter. Null after a logged
            // error.
            DataTable dt = null;
            SQLiteParameter[] para = null;
            try
            {
                StringBuilder strSql = new StringBuilder();
                bool isBranch = false;
                isBranch = isBranchData(SysPara.softid, SysPara.BranchNo);
                string strWhere = "select * from bi_item where softid=@softid and  item_id<>0  and sale_flag='1' and (item_flag='01' or item_flag='02') ";
                using (DbHelperSQLite dbhelper = new DbHelperSQLite())
                {
                    strSql.Append(strWhere);
                    if (isBranch) strSql.Append(" and  cls_no IN(select data_no from sys_branchdata  where branch_no=@branch_no)");
                    para = new SQLiteParameter[]{
                    new SQLiteParameter("@softid",DbType.String,15),
                    new SQLiteParameter("@branch_no",DbType.String,20)
                    };
                    para[0].Value = SysPara.softid;
                    para[1].Value = SysPara.BranchNo.Substring(0, 4);
                    dt = dbhelper.ExecuteDataTable(strSql.ToStringEx(), para);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex);
            }
            return dt;
        }

        /// <summary>
        /// 全部商品 of an account (042's member storage history fills item names and codes from it)
        /// </summary>
        public List<bi_item> GetAllItems(int softid)
        {
            // A null from QueryList is replaced by an empty list and errors are logged, so callers
            // always receive a list.
            List<bi_item> result = new List<bi_item>();
            try
            {
                result = QueryList<bi_item>("select * from bi_item where softid=@softid and item_id<>0", new { softid = softid }) ?? new List<bi_item>();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex);
            }
            return result;
        }

        /// <summary>
        /// The ids are joined straight into an IN list, and softid comes from SysPara rather than a
        /// parameter. SQLite accepts an empty IN list, so an empty ids list yields no rows; a null
        /// result or an error gives an empty list.
        /// </summary>
        public List<bi_item> GetAllItem(List<int> ids)
        {
            List<bi_item> result = new List<bi_item>();
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * from bi_item where softid=@softid and  item_id<>0 and item_id in (" + string.Join(",", ids) + ")");
                result = QueryList<bi_item>(strSql.ToString(), new { softid = SysPara.softid }); ;
                if (result == null)
                {
                    result = new List<bi_item>();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex);
            }
            return result;
        }

    }
}
