/*
 * Reads sellable items of the current softid from bi_item, either as one page of rows or as a
 * count, filtered by the single query type in the parameter. GetItemInfoList and GetItemInfoCount
 * both build their SQL through GetQueryItemListSql and bind the same named parameters. A null SQL
 * means no filter clause was added, and the callers then return null or 0. The list path also
 * marks each row as barcode-matched or not, and points picture paths at a local folder.
 */
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.DBUtility;
using MILELOR.DBUtility.DapperSqlite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.IO;

namespace MILELOR.Cloud.Repository.Item
{
    public class ItemRepository : BaseRepository
    {
        /// <summary>
        /// 获取商品列表数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_item> GetItemInfoList(ItemQueryRepositoryParam param)
        {
            // Cached suffix length for barcode matching; 0 turns the suffix check below off.
            int checkBarCodeLast = Utils.ToIntEx(StaticDelegate._GetCacheService("CheckBarCodeLast"));

            string sql = GetQueryItemListSql(param);
            if (sql == null)
            {
                return null;
            }

            // branch_no takes the first four characters of BranchNo, so BranchNo must be at least
            // four long. cls_no is a prefix pattern ("01" gives "01%"), and search_like wraps the
            // upper-cased key ("ab" gives "%AB%").
            List<bi_item> list = QueryList<bi_item>(sql, new
            {
                softid = SysPara.softid,
                branch_no = SysPara.BranchNo.Substring(0, 4),
                item_subno = param.ItemSubNo,
                cls_no = param.ClsType + "%",
                search_key = param.SearchKey?.ToUpper(),
                search_like = "%" + param.SearchKey?.ToUpper() + "%",
            });
            if (list?.Count > 0)
            {
                string sofitdStr= Utils.ToStringEx(SysPara.softid);
                //处理是否条码商品
                for (int i = 0; i < list.Count; i++)
                {
                    // Rows get "A" when there is neither a big barcode nor a search key.
                    if (string.IsNullOrWhiteSpace(list[i].big_barcode)
                        && string.IsNullOrWhiteSpace(param.SearchKey))
                    {
                        list[i].unit_type = "A";
                    }
                    else
                    {
                        // len is 0 for a null big_barcode, so the length test below keeps
                        // Substring from running on it or out of range.
                        var len = list[i].big_barcode?.Length ?? 0;
                        //如果条码匹配或者计价参数有打开并且匹配上
                        if (list[i].big_barcode == param.SearchKey?.ToUpper()
                            || (checkBarCodeLast != 0 && len > checkBarCodeLast
                            && list[i].big_barcode.Substring(len - checkBarCodeLast, checkBarCodeLast) == param.SearchKey?.ToUpper()))
                        {
                            list[i].unit_type = "B";
                        }
                        else
                        {
                            list[i].unit_type = "A";
                        }
                    }

                    //拼接图片本地路径
                    if (!string.IsNullOrWhiteSpace(list[i].pic_path))
                    {
                        // Only the file name is kept; the folder becomes
                        // StartupPath/file/Images/<softid>/OtherPic_small.
                        var fileName = Path.GetFileName(list[i].pic_path);
                        list[i].pic_path = Path.Combine(CommonStatic.StartupPath, "file", "Images", sofitdStr, "OtherPic_small", fileName);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获取商品总数数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public int GetItemInfoCount(ItemQueryRepositoryParam param)
        {
            // false builds the count form, which has no picture join and no paging.
            string sql = GetQueryItemListSql(param, false);
            if (sql == null)
            {
                return 0;
            }

            // The same parameter set as the list query, so every placeholder the builder may emit
            // is bound.
            return Query<int>(sql, new
            {
                softid = SysPara.softid,
                branch_no = SysPara.BranchNo.Substring(0, 4),
                item_subno = param.ItemSubNo,
                cls_no = param.ClsType + "%",
                search_key = param.SearchKey?.ToUpper(),
                search_like = "%" + param.SearchKey?.ToUpper() + "%",
            });
        }

        /// <summary>
        /// 获取商品查询语句
        /// </summary>
        /// <param name="param"></param>
        /// <param name="isQueryItemInfo">是否查询商品信息  true 查询商品数据,false 查询数据数量</param>
        /// <returns></returns>
        private string GetQueryItemListSql(ItemQueryRepositoryParam param, bool isQueryItemInfo = true)
        {
            // The SQL only uses this value when it is above 5 and equals the search key length.
            int checkBarCodeLast = Utils.ToIntEx(StaticDelegate._GetCacheService("CheckBarCodeLast"));

            StringBuilder sb = new StringBuilder();
            if (isQueryItemInfo)
            {
                // Both forms open a derived table, closed later as " ) bi ".
                sb.Append("select * from (");
                // item_sort_new falls back to item_id when item_sort is 0. Rows with item_status
                // '00', with sale_flag other than '1', or with item_id 0 are left out.
                sb.Append(@"select case when item_sort = 0 then item_id ELSE item_sort end as item_sort_new,bi.* from bi_item bi 
                            where bi.softid=@softid and bi.item_status != '00' and bi.sale_flag = '1' and bi.item_id <> 0 ");
            }
            else
            {
                sb.Append("select * from (");
                sb.Append(@"select count(1) from bi_item bi 
                            where bi.softid=@softid and bi.item_status != '00' and bi.sale_flag = '1' and bi.item_id <> 0 ");
            }
            if (param.IsGetBranch)
            {
                // Limits items to the class numbers listed for this branch prefix in
                // sys_branchdata.
                sb.Append("and bi.cls_no IN(select data_no from sys_branchdata where softid=@softid and branch_no=@branch_no)");
            }

            // Opens the filter group, and each query type appends its clause inside it. If nothing
            // is appended, the text still ends in "(" and the check below returns null.
            sb.Append("and (");
            //按ID查询
            if (param.QueryType == EItemQueryType.ID)
            {
                if (param.ItemID.HasValue)
                {
                    // The ID is a number formatted straight into the text rather than bound.
                    sb.Append(string.Format(@" (
                                        bi.item_id={0}
                                      )", param.ItemID.Value));
                }
            }
            //按商品编码查询
            if (param.QueryType == EItemQueryType.ItemSubNo)
            {
                if (!string.IsNullOrWhiteSpace(param.ItemSubNo))
                {
                    sb.Append(@" (
                                        bi.item_subno=@item_subno
                                      )");
                }
            }
            //按类别查询
            if (param.QueryType == EItemQueryType.Class
                || param.QueryType == EItemQueryType.ClassSeach)
            {
                if (!string.IsNullOrWhiteSpace(param.ClsType))
                {
                    // For ClassSeach the class clause gets extra parentheses, so the search group
                    // can follow it with " and (".
                    if (param.QueryType == EItemQueryType.ClassSeach) sb.Append("(");
                    sb.Append(@" (
                                            bi.cls_no like @cls_no
                                          )");
                    if (param.QueryType == EItemQueryType.ClassSeach) sb.Append(")");
                }
            }
            //按价格查询
            if (param.QueryType == EItemQueryType.Others)
            {
                if (param.Price.HasValue)
                {
                    // Finds other sale items at the same price, leaving out the given item and
                    // rows whose itemcs_flag is not '0'.
                    sb.Append(string.Format(@" (
                                    bi.sale_prc={0} and bi.item_id<>{1} and bi.itemcs_flag='0'
                                      )", param.Price.Value, Utils.ToIntEx(param.ItemID)));
                }
            }
            //搜索查询(搜索会查询类别)
            if (param.QueryType == EItemQueryType.Search
                || param.QueryType == EItemQueryType.ClassSeach)
            {
                if (!string.IsNullOrWhiteSpace(param.SearchKey))
                {
                    var itemName = param.SearchKey.ToUpper();
                    // EqualTo compares exactly with the key; any other type does a contains match.
                    var sqlLike = param.SearchKeyType == QueryType.EqualTo ? " = @search_key" : " like @search_like";
                    // With ClassSeach and an empty ClsType, the search clauses go in without
                    // "and", because no class clause precedes them.
                    bool andClass = param.QueryType == EItemQueryType.ClassSeach && !string.IsNullOrWhiteSpace(param.ClsType);
                    if (andClass) sb.Append(" and (");
                    sb.Append($" bi.item_barcode {sqlLike}");
                    // SQLite substr is 1-based. With checkBarCodeLast 6, key "123456" and a
                    // 13-character barcode, substr(x, 8, 6) covers characters 8 to 13, the last
                    // six.
                    if (checkBarCodeLast > 5 && checkBarCodeLast == itemName.Length)
                    {
                        sb.Append(string.Format(@" or (
                        substr(bi.item_barcode,length(bi.item_barcode)-{0},{1})=@search_key and length(bi.item_barcode)>5 
                                         )", checkBarCodeLast - 1, checkBarCodeLast));
                        sb.Append(string.Format(@" or (
                        substr(bi.big_barcode,length(bi.big_barcode)-{0},{1})=@search_key  and length(bi.big_barcode)>5 
                                         )", checkBarCodeLast - 1, checkBarCodeLast));
                    }
                    // Also matches alternate barcodes held in bi_itembar.
                    sb.Append(@" or (
                                            bi.item_id IN (SELECT item_id from bi_itembar where softid = @softid and item_barcode " + sqlLike + @" )
                                          )");
                    sb.Append(@" or (
                                            bi.item_subno " + sqlLike + @"
                                         )");
                    sb.Append(@" or (
                                            bi.py_code " + sqlLike + @"
                                         )");
                    sb.Append(@" or (
                                            bi.big_barcode " + sqlLike + @"
                                         )");
                    sb.Append(@" or (
                                            bi.item_name " + sqlLike + @"
                                         )");
                    if (andClass) sb.Append(")");
                }
            }

            // No clause was added, so the query would be invalid.
            if (sb.ToString().EndsWith("("))
            {
                return null;
            }

            // Closes the filter group, then the derived table aliased bi.
            sb.Append(" ) ");
            sb.Append(" ) bi ");


            if (isQueryItemInfo)
            {
                // The join adds one picture row per item. SQLite takes the bare pic_path from the
                // row holding min(pic_sort).
                sb.Append(@" left join (
                        SELECT p.item_id, min(pic_sort) as pic_sort, pic_path from bi_pic p GROUP BY p.item_id
                        ) pic on bi.item_id = pic.item_id");
                // PageIndex is 1-based: page 3 with size 20 gives "limit 40 ,20".
                sb.AppendFormat(" order by item_sort_new limit {0} ,{1}", ((param.PageIndex - 1) * param.PageSize), param.PageSize);
            }

            return sb.ToString();

        }


        /// <summary>
        /// 是否分店模式
        /// </summary>
        public bool IsBranchData()
        {
            // Branch "0000" never runs in branch mode. Any other branch runs in branch mode only
            // when it has a sys_branchdata row.
            if (SysPara.BranchNo == "0000") return false;

            // Uses the full BranchNo, unlike the four-character prefix used in the item queries.
            string sql = "select count(1) from sys_branchdata where softid=@softid and branch_no=@branch_no";
            int iCount = Query<int>(sql, new
            {
                softid = SysPara.softid,
                branch_no = SysPara.BranchNo,
            });
            // True when the branch has at least one row.
            return iCount > 0;
        }
    }
}
