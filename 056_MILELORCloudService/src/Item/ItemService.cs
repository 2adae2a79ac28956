/*
 * Resolves point-of-sale item lookups. Select_Item_Info first tries to read the query text as a
 * 13-digit scale barcode through IsWeightCode and ParsingBarCode, and falls back to GetItems for a
 * class or keyword search only when that yields no item. Scale settings (barcode type, prefixes,
 * decimal places) are read from the cache service on every call, with hard-coded defaults when
 * they are empty. Both paths query the shared ItemRepository, and its IsBranchData result chooses
 * branch or head-office data. GetItems can also fall back to special-pack data, and it drops or
 * reprices rows whose item_id is 0 according to the requested price.
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.Repository.Item;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.Service.Item
{
    public class ItemService
    {
        /// <summary>
        /// Each ItemService owns its own repository instance, and every lookup below goes through
        /// it.
        /// </summary>
        private ItemRepository itemRepository = new ItemRepository();

        /// <summary>
        /// 商品查询服务
        /// </summary>
        /// <param name="itemQueryParam"></param>
        /// <returns></returns>
        public List<bi_item> Select_Item_Info(ItemQueryParam itemQueryParam)
        {
            List<bi_item> bi_itemList = new List<bi_item>();
            try
            {
                // ParsingBarCode returns null for any code that is not a recognised scale code or
                // that does not match exactly one item, and that null is what sends control on to
                // GetItems.
                bi_item biItem = ParsingBarCode(itemQueryParam);
                if (biItem != null)
                {
                    // A scale barcode always produces a one-element list that carries the computed
                    // quantity, price and amount.
                    bi_itemList.Add(biItem);
                    return bi_itemList;
                }
                bi_itemList = GetItems(itemQueryParam);

                return bi_itemList;
            }
            catch (Exception ex)
            {
                // Failures are logged with the full exception text and then passed on to the
                // caller.
                Log.WriteLog(GetType(), "查询商品失败：" + ex);
                throw (ex);
            }
        }

        /// <summary>
        /// 解析条码   称重码
        /// </summary>
        /// <param name="itemQueryParam"></param>
        /// <returns></returns>
        public bi_item ParsingBarCode(ItemQueryParam itemQueryParam)
        {
            // IsWeightCode guarantees a 13-character code past this point, so the fixed Substring
            // offsets below cannot run past the end of the string.
            if (!IsWeightCode(itemQueryParam.Contition)) return null;

            string barCodeType = StaticDelegate._GetCacheService("elebarCodeType");

            int scalageAmt = Utils.ToIntEx(StaticDelegate._GetCacheService("elescalageAmt"));   //金额小数点位数
            int scalageQty = Utils.ToIntEx(StaticDelegate._GetCacheService("elescalageQty"));   //数量小数点位数
            // An empty barcode-type setting falls back to "02", the by-amount mode handled below.
            if (string.IsNullOrEmpty(barCodeType)) barCodeType = "02";

            // Characters 2 to 6 hold the item sub-number, so 2212345001508 gives 12345 after the
            // two-character prefix.
            string itemSubNo = itemQueryParam.Contition.Substring(2, 5);

            var itemsearchParam = new ItemQueryRepositoryParam()
            {
                PageIndex = 1,
                PageSize = 1,//电子秤条码转换不能转换为多个不同的货号  
                ItemSubNo = itemSubNo,
                SearchKeyType = QueryType.Precise,
                QueryType = EItemQueryType.CommonItemInfoByItemNoOrItemSubNo,
                IsGetBranch = itemRepository.IsBranchData(),//判断是分公司还是总公司数据
            };
            List<bi_item> itemList = itemRepository.GetItemInfoList(itemsearchParam);

            // 如果商品列表大于1，则不执行重量码转换商品为1个商品
            if (!(itemList != null && itemList.Count > 0) || itemList.Count > 1)
                return null;

            // The weight field is the five characters just before the last one, so 2212345001508
            // gives 00150, and the final character is never read.
            string itemWeightCode = itemQueryParam.Contition.Substring(itemQueryParam.Contition.Length - 6, 5);

            if (barCodeType == "07")//按数量称重
            {

                // For items whose item_flag is "02", the five digits are read as a whole-number
                // count; all other items are scaled by the configured quantity decimal places.
                if (itemList[0].item_flag == "02")
                {
                    itemList[0].NNum = Utils.ToIntEx(itemWeightCode);
                }
                else itemList[0].NNum = Utils.ToDecimal(UtilityHandler.ToDecimalOfStr(itemWeightCode, scalageQty));

                // Quantity mode keeps the item's sale price and multiplies it by that quantity to
                // get the amount.
                itemList[0].NPrice = itemList[0].sale_prc;
                itemList[0].NAmt = itemList[0].NPrice * itemList[0].NNum;
            }
            else if (barCodeType == "02") //按金额称重
            {
                itemList[0].NAmt = Utils.ToDecimal(UtilityHandler.ToDecimalOfStr(itemWeightCode, scalageAmt));
                itemList[0].NPrice = itemList[0].sale_prc;
                // Amount mode derives quantity from amount ÷ sale price. For example, amount 15 at
                // price 10 gives 1.5. A zero sale_prc leaves the quantity at 0.
                itemList[0].NNum = itemList[0].NPrice == 0 ? 0 : itemList[0].NAmt / itemList[0].NPrice;
            }

            // pub_flag3 is set to "G" on every returned item, including when barCodeType is
            // neither "02" nor "07" and quantity and amount stay as loaded.
            itemList[0].pub_flag3 = "G";
            return itemList[0];
        }

        /// <summary>
        /// 判断是否是称重码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public bool IsWeightCode(string code)
        {
            string elescalageStart = StaticDelegate._GetCacheService("elescalageStart");//称重条码开头

            string elenumStart = StaticDelegate._GetCacheService("elenumStart");  //称重码开头，简化称重条码的输入，用于简化称重输入

            if (string.IsNullOrEmpty(elescalageStart)) elescalageStart = "22";
            // Without configured prefixes, codes starting with "22" or "25" count as scale codes.
            if (string.IsNullOrEmpty(elenumStart)) elenumStart = "25";

            //13位条码且以称重条码开头时才执行称重条码转换商品
            if ((SysPara.Trade == PosTrade.retail || SysPara.Trade == PosTrade.webRetailPos 
                || SysPara.Trade == PosTrade.bwapi || SysPara.Trade == PosTrade.wxh5)
                && code != null && code.Length == 13 && (code.StartsWith(elescalageStart) || code.StartsWith(elenumStart)))
                return true;
            // Other trade modes, null codes, other lengths and other prefixes all give false, so
            // those trades never take the scale-barcode path.
            return false;
        }

        /// <summary>
        /// 根据条件获取列表
        /// </summary>
        /// <param name="itemQueryParam"></param>
        /// <returns></returns>
        public List<bi_item> GetItems(ItemQueryParam itemQueryParam)
        {
            // Stays null if the repository returns null and no fallback runs, so callers can
            // receive null instead of an empty list.
            List<bi_item> bilist = null;
            // paramtmp feeds only the special-pack queries; the normal class search builds its own
            // repository parameters below.
            var paramtmp = new bi_itemparam()
            {
                softid = SysPara.softid,
                pageIndex = 1,
                pageSize = 1000,
                sechkey = itemQueryParam.Contition,
                queryType = itemQueryParam.queryType,
            };

            //无查询条件时默认第一个分类
            if (string.IsNullOrWhiteSpace(itemQueryParam.Contition) && string.IsNullOrWhiteSpace(itemQueryParam.ItemCls))
                paramtmp.itemCls = "1001";

            // The special-pack class ignores the search text and lists packs with a fuzzy query.
            if (itemQueryParam.ItemCls == "特价打包")
            {
                paramtmp.sechkey = string.Empty;
                paramtmp.queryType = QueryType.Fuzzy;
                //卖场特价打包业务
                bilist = new DalSpecPackMaster().GetSpecPackMasterModel(paramtmp);

            }
            else
            {
                // Class search is capped at the first 100 rows. When no class is given, it uses
                // the default set above, and that default exists only when the search text is
                // blank too.
                var itemsearchParam = new ItemQueryRepositoryParam()
                {
                    PageIndex = 1,
                    PageSize = 100,
                    SearchKey = itemQueryParam.Contition,
                    SearchKeyType = itemQueryParam.queryType,
                    QueryType = EItemQueryType.ClassSeach,
                    ClsType = string.IsNullOrWhiteSpace(itemQueryParam.ItemCls) ? paramtmp.itemCls : itemQueryParam.ItemCls,
                    IsGetBranch = itemRepository.IsBranchData(),//判断是分公司还是总公司数据
                };
                bilist = itemRepository.GetItemInfoList(itemsearchParam);
            }
            // When the requested price is 0, rows with item_id 0 are removed; otherwise they take
            // that price, so a price of 5 sets their sale_prc to 5. Rows returned by the fallback
            // below are not adjusted.
            if (bilist?.Count > 0)
            {
                // 设置价格执行
                if (itemQueryParam.price == 0)
                    bilist.RemoveAll(x => x.item_id == 0);
                else
                    bilist.FindAll(x => x.item_id == 0).ForEach(x => x.sale_prc = itemQueryParam.price);
            }
            else
            {
                // Only retail and webRetailPos trades retry against special packs, and only with
                // non-blank search text. After an empty special-pack result, this retry restores
                // the search text that was cleared but keeps the fuzzy query type.
                if (SysPara.Trade == PosTrade.retail || SysPara.Trade == PosTrade.webRetailPos)
                {
                    if (!string.IsNullOrWhiteSpace(itemQueryParam.Contition))
                    {
                        paramtmp.sechkey = itemQueryParam.Contition;
                        //卖场特价打包
                        bilist = new DalSpecPackMaster().GetSpecPackMasterModel(paramtmp);
                    }
                }
            }
            return bilist;
        }
    }
}
