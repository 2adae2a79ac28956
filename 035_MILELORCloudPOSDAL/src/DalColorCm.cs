/*
 * Reads the colour and size data attached to items from the SQLite store and returns it as
 * DataTables, strings, counts or bi_item lists. Each public method builds one SQL statement in a
 * StringBuilder, opens its own DbHelperSQLite with DbOperate.WriteOne inside a using block, runs
 * the statement and disposes the helper before returning. bi_itemcolorcm links an item to a
 * color_id/cm_id pair and its colorcm_bar, bi_color and bi_cm hold the names and sort keys, and
 * bi_itembar holds further barcodes per item. String values placed directly in the SQL text go
 * through EscapeSql, and comma-separated id lists go through ToIdList. No state is kept between
 * calls.
 */
using System;
using System.Data.SQLite;
using System.Data;
using System.Text;
using System.Collections.Generic;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.DBUtility.DapperSqlite;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// Derives from BaseRepository, whose QueryList is used by GetItem; the other methods work with
    /// DbHelperSQLite directly.
    /// </summary>
    public class DalColorCm : BaseRepository
    {
        #region 衣服颜色尺码条码

        /// <summary>
        /// 查询衣服颜色尺码条码列表
        /// </summary>
        /// <returns></returns>
        public DataTable SelectColorCm(int softid, int itemId, string searchkey = "")
        {
            StringBuilder sb = new StringBuilder();
            // isItemBar is called inside this using block and opens a second helper of its own
            // while this one is still alive.
            using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.WriteOne))
            {
                bool isitembar = false;
                // An empty searchkey skips the barcode lookup, so the query returns every
                // displayed colour/size row of the item; a null searchkey still reaches isItemBar
                // as a null barcode value.
                if (searchkey != "")
                {
                    isitembar = this.isItemBar(softid, itemId, searchkey);
                }
                // Left joins keep combinations whose color_id or cm_id has no master row; such
                // rows get color_no and cm_no '0' and the fallback name literals, while cm_sort
                // stays null because it has no ifnull.
                sb.Append("select a.softid,a.item_id,a.color_id ,a.cm_id,a.colorcm_bar,ifnull(b.color_no,'0') as color_no,ifnull(b.color_name,'不定') as color_name,ifnull(c.cm_no,'0') as cm_no,ifnull(c.cm_name,'无') as cm_name ,c.cm_sort");
                sb.Append("  from bi_itemcolorcm a left join  bi_color b on a.softid=b.softid and a.color_id=b.color_id ");
                sb.Append("  left join  bi_cm c  on a.softid=c.softid and a.cm_id=c.cm_id ");
                if (isitembar)
                {
                    // Only when searchkey is an extra barcode of this item: joins bi_itembar on
                    // the same item and treats a null color_id or cm_id in bi_itembar as 0, so a
                    // barcode stored without colour or size matches the combination whose id is 0.
                    sb.Append("  left join bi_itembar d on a.softid=d.softid and a.item_id=d.item_id and a.color_id=ifnull(d.color_id,0) and a.cm_id=ifnull(d.cm_id,0) ");
                    sb.Append("  where a.softid=@softid and a.item_id=@item_id  and a.display_flag=1 ");
                    // Placed in the SQL text after EscapeSql has doubled any single quote, so the
                    // key stays inside the quoted literal; output is limited to the combinations
                    // tied to that barcode.
                    sb.AppendFormat("  and d.item_barcode='{0}' ", EscapeSql(searchkey));
                }
                else
                {
                    // When searchkey is not an extra barcode of the item, it is not used at all
                    // and every displayed combination of the item is returned.
                    sb.Append("  where a.softid=@softid and a.item_id=@item_id  and a.display_flag=1 ");
                }
                SQLiteParameter[] paras = {
				                              new SQLiteParameter("@softid",DbType.Int32),
				                              new SQLiteParameter("@item_id",DbType.Int32)
				                          };
                paras[0].Value = softid;
                paras[1].Value = itemId;
                return helper.ExecuteDataTable(Utils.ToStringEx(sb), paras);
            }
        }

        /// <summary>
        /// 检查该条码是否是附属条码
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_id"></param>
        /// <param name="item_barcode"></param>
        /// <returns></returns>
        public bool isItemBar(int softid, int item_id, string item_barcode)
        {
            int result = 0;
            StringBuilder sb = new StringBuilder();
            using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.WriteOne))
            {
                // Counts the bi_itembar rows holding this exact barcode for the item; the barcode
                // is bound as a string parameter declared with size 30.
                sb.Append("select count(*)  from bi_itembar where softid=@softid and item_id=@item_id and item_barcode=@item_barcode");
                SQLiteParameter[] paras = {
				                              new SQLiteParameter("@softid",DbType.Int32),
				                              new SQLiteParameter("@item_id",DbType.Int32),
				                              new SQLiteParameter("@item_barcode",DbType.String,30)
				                          };
                paras[0].Value = softid;
                paras[1].Value = item_id;
                paras[2].Value = item_barcode;
                object obj = helper.GetSingle(sb.ToString(), paras);
                if (obj != null)
                {
                    result = Utils.ToIntEx(Utils.ToStringEx(obj));
                }
            }
            // Only a count of exactly 1 gives true; no rows, a null result, or the same barcode
            // stored twice for the item (count 2) all give false.
            return result == 1 ? true : false;
        }

        /// <summary>
        /// 颜色分页
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetColorList(bi_itemcolorcmparam param)
        {
            StringBuilder sb = new StringBuilder();
            using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.WriteOne))
            {
                // In the inner query, the comma join with its equality conditions keeps only
                // combinations whose color_id exists in bi_color for the same softid.
                sb.Append("select * from (select a.softid,a.item_id,a.color_id,a.colorcm_bar,b.color_no,b.color_name,b.color_sort");
                sb.Append("  from bi_itemcolorcm a , bi_color b where a.softid=b.softid and a.color_id=b.color_id");
                sb.Append("  and a.softid=@softid and a.item_id=@item_id and a.display_flag=1");
                // A null cmId or the value -1 means no size filter; any other value restricts the
                // colours to those paired with that size. The value is appended as text rather
                // than bound.
                if (param.cmId.HasValue && param.cmId.Value != -1)
                {
                    sb.Append("  and a.cm_id=" + param.cmId);
                }
                // Grouping by color_id turns one row per colour/size combination into one row per
                // colour; ungrouped columns such as colorcm_bar come from whichever row of that
                // colour SQLite picks for bare columns.
                sb.Append("  ) c group by c.color_id ");
                // Uses SQLite's "limit offset, count" form with a 1-based pageIndex: pageIndex 3
                // and pageSize 20 give "limit 40 ,20", which is rows 41 to 60 in color_sort order.
                sb.AppendFormat(" order by c.color_sort asc limit  {0} ,{1}", (param.pageIndex - 1) * param.pageSize, param.pageSize);
                SQLiteParameter[] paras = {
				                              new SQLiteParameter("@softid",DbType.Int32),
				                              new SQLiteParameter("@item_id",DbType.Int32)
				                          };
                // param.sortid is what gets bound to @softid here and in the other methods taking
                // bi_itemcolorcmparam.
                paras[0].Value = param.sortid;
                paras[1].Value = param.itemId;
                return helper.ExecuteDataTable(Utils.ToStringEx(sb), paras);
            }
        }

        /// <summary>
        /// 尺码分页
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetCmList(bi_itemcolorcmparam param)
        {
            StringBuilder sb = new StringBuilder();
            using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.WriteOne))
            {
                sb.Append("select * from (select a.softid,a.item_id,a.cm_id,a.colorcm_bar,b.cm_no,b.cm_name,b.cm_sort");
                sb.Append("  from bi_itemcolorcm a , bi_cm b where a.softid=b.softid and a.cm_id=b.cm_id");
                sb.Append("  and a.softid=@softid and a.item_id=@item_id and a.display_flag=1");
                // Mirrors GetColorList: a null or -1 colorId lists all sizes of the item;
                // otherwise only sizes paired with that colour are listed.
                if (param.colorId.HasValue && param.colorId.Value != -1)
                {
                    sb.Append("  and a.color_id=" + param.colorId);
                }
                // Gives one row per size after grouping, then pages by cm_sort with the same
                // offset arithmetic, e.g. pageIndex 1 and pageSize 10 give "limit 0 ,10".
                sb.Append("  ) c group by c.cm_id ");
                sb.AppendFormat(" order by c.cm_sort asc limit  {0} ,{1}", (param.pageIndex - 1) * param.pageSize, param.pageSize);
                SQLiteParameter[] paras = {
				                              new SQLiteParameter("@softid",DbType.Int32),
				                              new SQLiteParameter("@item_id",DbType.Int32)
				                          };
                paras[0].Value = param.sortid;
                paras[1].Value = param.itemId;
                return helper.ExecuteDataTable(Utils.ToStringEx(sb), paras);
            }
        }

        /// <summary>
        /// 颜色总数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public int GetColorCount(bi_itemcolorcmparam param)
        {
            int result = 0;
            StringBuilder sb = new StringBuilder();
            using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.WriteOne))
            {
                // Counts distinct colours of displayed rows over bi_itemcolorcm alone; unlike
                // GetColorList it neither joins bi_color nor applies param.cmId.
                sb.Append("select count(distinct(color_id)) qty from bi_itemcolorcm");
                sb.Append(" where softid=@softid and item_id=@item_id  and display_flag=1");
                SQLiteParameter[] paras = {
				                              new SQLiteParameter("@softid",DbType.Int32),
				                              new SQLiteParameter("@item_id",DbType.Int32)
				                          };
                paras[0].Value = param.sortid;
                paras[1].Value = param.itemId;
                // A null result leaves the count at 0; otherwise the scalar goes through
                // ToStringEx and then ToIntEx to become an int.
                object obj = helper.GetSingle(sb.ToString(), paras);
                if (obj != null)
                {
                    result = Utils.ToIntEx(Utils.ToStringEx(obj));
                }
            }
            return result;
        }

        /// <summary>
        /// 尺码总数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public int GetCmCount(bi_itemcolorcmparam param)
        {
            int result = 0;
            StringBuilder sb = new StringBuilder();
            using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.WriteOne))
            {
                // Works like GetColorCount for sizes: distinct cm_id of displayed rows, without
                // joining bi_cm or applying param.colorId.
                sb.Append("select count(distinct(cm_id)) qty from bi_itemcolorcm");
                sb.Append(" where softid=@softid and item_id=@item_id  and display_flag=1");
                SQLiteParameter[] paras = {
				                              new SQLiteParameter("@softid",DbType.Int32),
				                              new SQLiteParameter("@item_id",DbType.Int32)
				                          };
                paras[0].Value = param.sortid;
                paras[1].Value = param.itemId;
                object obj = helper.GetSingle(sb.ToString(), paras);
                if (obj != null)
                {
                    result = Utils.ToIntEx(Utils.ToStringEx(obj));
                }
            }
            return result;
        }

        #endregion

        #region AllSaleManyColor

        /// <summary>
        /// Searches the items of softid whose sub-number, item barcode, big barcode, any
        /// combination barcode or any extra barcode contains searchkey. Returns one row per item
        /// and colour/size combination, with missing ids shown as 0 and missing names as the
        /// fallback literal.
        /// </summary>
        public DataTable SelectItemColorCm(int softid, string searchkey, bool isall)
        {
            StringBuilder sb = new StringBuilder();
            using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.WriteOne))
            {
                //特例 所有款号 颜色 尺码 不定 加载出来 
                sb.Append("select aa.softid,aa.item_id,aa.item_status,aa.item_name,aa.item_subno,aa.unit_no, ifnull(bb.cm_id,0) as cm_id ,ifnull(bb.color_id,0)as color_id,ifnull(cm_name,'不定') as cm_name,ifnull(color_name,'不定') as color_name,colorcm_bar,big_barcode from bi_item aa");
                // Derived table bb joins each combination to its size and colour names; ifnull
                // turns a missing id into 0 inside bb.
                sb.Append(" left join");
                sb.Append(" (select a.softid,ifnull(a.cm_id,0) as cm_id ,ifnull(a.color_id,0)as color_id,a.item_id,a.colorcm_bar, a.display_flag,b.cm_name,c.color_name from bi_itemcolorcm a");
                sb.Append(" left join bi_cm b on a.softid=b.softid and a.cm_id=b.cm_id");
                sb.Append(" left join bi_color c on a.softid=c.softid and a.color_id=c.color_id)bb");
                sb.Append(" on aa.softid=bb.softid and aa.item_id=bb.item_id");
                // Joining bi_itembar lets a search on an extra barcode find the item, but it also
                // repeats each combination once per extra barcode, which the final group by
                // collapses again.
                sb.Append(" left join bi_itembar cc");
                sb.Append(" on aa.softid=cc.softid and aa.item_id=cc.item_id");
                sb.Append(" where aa.softid=@softid");
                sb.Append(" and (aa.item_subno like @searchkey");
                sb.Append(" or aa.item_barcode like @searchkey");
                sb.Append(" or bb.colorcm_bar like @searchkey");
                sb.Append(" or cc.item_barcode like @searchkey or aa.big_barcode like @searchkey)");
                // Without isall, only items with item_status '01' are returned; with isall, every
                // status is included.
                if (!isall)
                {
                    sb.Append(" and aa.item_status='01' ");
                }
                // Although bb is left-joined, the condition bb.display_flag=1 drops items that
                // have no bi_itemcolorcm row, because a missing row gives a null flag; item_id 0
                // and stock_flag 0 are excluded as well.
                sb.Append(" and aa.item_id!=0 and aa.stock_flag!=0 and bb.display_flag=1 group by aa.item_id,bb.color_id,bb.cm_id");
                SQLiteParameter[] paras = {
				                              new SQLiteParameter("@softid",DbType.Int32),
				                              new SQLiteParameter("@searchkey",DbType.String,30)
				                          };
                paras[0].Value = softid;
                // Wrapping the key in % gives a substring match in all five LIKE tests; % or _ in
                // the key act as wildcards, and an empty key becomes "%%", which matches every
                // non-null value.
                paras[1].Value = "%" + searchkey + "%";
                return helper.ExecuteDataTable(Utils.ToStringEx(sb), paras);
            }
        }

        /// <summary>
        /// Runs the same search and filters as SelectItemColorCm but groups by item only, giving
        /// one row per matching item; its colour, size and barcode columns come from whichever of
        /// that item's combinations SQLite picks.
        /// </summary>
        public DataTable SelectItemIdColorCm(int softid, string searchkey, bool isall)
        {
            StringBuilder sb = new StringBuilder();
            using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.WriteOne))
            {
                sb.Append("select aa.softid,aa.item_id,aa.item_status,aa.item_name,aa.item_subno,aa.unit_no, ifnull(bb.cm_id,0) as cm_id ,ifnull(bb.color_id,0)as color_id,ifnull(cm_name,'不定') as cm_name,ifnull(color_name,'不定') as color_name,colorcm_bar,big_barcode from bi_item aa");
                sb.Append(" left join");
                sb.Append(" (select a.softid,ifnull(a.cm_id,0) as cm_id ,ifnull(a.color_id,0)as color_id,a.item_id,a.colorcm_bar,a.display_flag,b.cm_name,c.color_name from bi_itemcolorcm a");
                sb.Append(" left join bi_cm b on a.softid=b.softid and a.cm_id=b.cm_id");
                sb.Append(" left join bi_color c on a.softid=c.softid and a.color_id=c.color_id)bb");
                sb.Append(" on aa.softid=bb.softid and aa.item_id=bb.item_id");
                sb.Append(" left join bi_itembar cc");
                sb.Append(" on aa.softid=cc.softid and aa.item_id=cc.item_id");
                sb.Append(" where aa.softid=@softid");
                sb.Append(" and (aa.item_subno like @searchkey");
                sb.Append(" or aa.item_barcode like @searchkey");
                sb.Append(" or bb.colorcm_bar like @searchkey");
                sb.Append(" or cc.item_barcode like @searchkey or aa.big_barcode like @searchkey) ");
                if (!isall)
                {
                    sb.Append(" and aa.item_status='01' ");
                }
                // Grouping by aa.item_id alone is the only difference from the final clause of
                // SelectItemColorCm.
                sb.Append(" and aa.item_id!=0 and aa.stock_flag!=0  and bb.display_flag=1 group by aa.item_id");
                SQLiteParameter[] paras = {
				                              new SQLiteParameter("@softid",DbType.Int32),
				                              new SQLiteParameter("@searchkey",DbType.String,30)
				                          };
                paras[0].Value = softid;
                paras[1].Value = "%" + searchkey + "%";
                return helper.ExecuteDataTable(Utils.ToStringEx(sb), paras);
            }
        }

        /// <summary>
        /// Looks up one colour name, with softid and color_id formatted into the SQL text. Any
        /// exception is written to the log, and the method then returns an empty string instead of
        /// throwing.
        /// </summary>
        public static string GetColorName(int? softid, int color_id)
        {
            string result = string.Empty;
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.WriteOne))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("select color_name from bi_color where softid={0} and color_id={1}", softid, color_id);
                    object obj = helper.GetSingle(sb.ToString());
                    result = Utils.ToStringEx(obj);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSysOper), ex);
            }
            return result;
        }

        /// <summary>
        /// Follows the same pattern as GetColorName for bi_cm, returning the size name, or an empty
        /// string after a logged exception.
        /// </summary>
        public static string GetCMName(int? softid, int cm_id)
        {
            string result = string.Empty;
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.WriteOne))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("select cm_name from bi_cm where softid={0} and cm_id={1}", softid, cm_id);
                    object obj = helper.GetSingle(sb.ToString());
                    result = Utils.ToStringEx(obj);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSysOper), ex);
            }
            return result;
        }

        /// <summary>
        /// Lists the colour master rows of softid in color_sort order, leaving out color_id 0,
        /// which the other queries substitute for a missing id; color_ids and modetype choose which
        /// ids take part, and search filters by number or name.
        /// </summary>
        public DataTable GetColorList(int? softid, string color_ids, int modetype = 1, string search = "")
        {
            StringBuilder sb = new StringBuilder();
            using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.WriteOne))
            {
                sb.Append("select softid,color_id,color_no,color_name,color_sort from bi_color aa  where aa.softid=@softid and color_id!=0");
                // modetype 1 excludes the listed ids and modetype 2 keeps only them; any other
                // modetype, or an empty list, applies no id filter. ToIdList first reduces the
                // list to integers, e.g. "3, '5',x" becomes "3,5".
                if (!string.IsNullOrEmpty(color_ids) && modetype == 1)
                {
                    sb.AppendFormat(" and  color_id not in ({0})", ToIdList(color_ids));
                }
                if (!string.IsNullOrEmpty(color_ids) && modetype == 2)
                {
                    sb.AppendFormat(" and  color_id  in ({0})", ToIdList(color_ids));
                }
                if (!string.IsNullOrEmpty(search))
                {
                    // The escaped search text goes into both LIKE patterns, so it matches colour
                    // numbers or names that contain it.
                    sb.AppendFormat(" and  (color_no like '%{0}%' or color_name like '%{0}%')", EscapeSql(search));
                }
                sb.Append(" order by color_sort ");
                SQLiteParameter[] paras = {
				                              new SQLiteParameter("@softid",DbType.Int32)
				                          };
                paras[0].Value = softid;
                return helper.ExecuteDataTable(Utils.ToStringEx(sb), paras);
            }
        }

        /// <summary>
        /// Size counterpart of the colour list: bi_cm rows of softid without cm_id 0, with the same
        /// modetype rules for cm_ids and the same search on number or name, sorted by cm_sort.
        /// </summary>
        public DataTable GetCmList(int? softid, string cm_ids, int modetype = 1, string search = "")
        {
            StringBuilder sb = new StringBuilder();
            using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.WriteOne))
            {
                sb.Append("select softid,cm_id,cm_no,cm_name,cm_sort from bi_cm  aa  where aa.softid=@softid and cm_id!=0 ");
                if (!string.IsNullOrEmpty(cm_ids) && modetype == 1)
                {
                    sb.AppendFormat(" and  cm_id not in ({0})", ToIdList(cm_ids));
                }
                if (!string.IsNullOrEmpty(cm_ids) && modetype == 2)
                {
                    sb.AppendFormat(" and  cm_id  in ({0})", ToIdList(cm_ids));
                }
                if (!string.IsNullOrEmpty(search))
                {
                    sb.AppendFormat(" and  (cm_no like '%{0}%' or cm_name like '%{0}%')", EscapeSql(search));
                }
                sb.Append(" order by cm_sort ");
                SQLiteParameter[] paras = {
				                              new SQLiteParameter("@softid",DbType.Int32)
				                          };
                paras[0].Value = softid;
                return helper.ExecuteDataTable(Utils.ToStringEx(sb), paras);
            }
        }
        #endregion


        /// <summary>
        /// Returns the combination barcode for one exact item, colour and size of softid; all four
        /// ints are formatted into the SQL text.
        /// </summary>
        public string GetClothColorCm(int softid, int itemId, int colorId, int cmId)
        {
            string result = string.Empty;
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append(" select colorcm_bar from bi_itemcolorcm ");
                sb.Append(string.Format(" where softid={0} ", softid));
                sb.Append(string.Format(" and item_id={0} ", itemId));
                sb.Append(string.Format(" and color_id={0} ", colorId));
                sb.Append(string.Format(" and cm_id={0} ", cmId));

                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.WriteOne))
                {
                    result = Utils.ToStringEx(helper.GetSingle(Utils.ToStringEx(sb)));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// 获取明细表（颜色尺码款号关系表）
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public DataTable GetItemcolorcm(int softid, int item_id)
        {

            // Lists the displayed combinations of one item with their colour and size numbers and
            // names. The plain JOINs drop combinations whose colour or size has no master row,
            // unlike the left joins and fallbacks of SelectColorCm.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append(" bib.item_id,bib.colorcm_bar, ");
            sb.Append(" bc.cm_id,bc.cm_no,bc.cm_name,bcr.color_id, ");
            sb.Append(" bcr.color_no,bcr.color_name ");
            sb.Append(" from bi_itemcolorcm bib ");
            sb.Append(" JOIN bi_cm bc ON bib.softid=bc.softid and bib.cm_id=bc.cm_id ");
            sb.Append(" JOIN bi_color bcr on bib.softid=bcr.softid and bib.color_id=bcr.color_id ");
            sb.Append(" where bib.softid=@softid ");
            sb.Append(" and bib.item_id=@item_id ");
            sb.Append(" and bib.display_flag='1' ");

            SQLiteParameter[] paras = {
				                              new SQLiteParameter("@softid",DbType.Int32),
				                              new SQLiteParameter("@item_id",DbType.Int32)
				                          };
            paras[0].Value = softid;
            paras[1].Value = item_id;

            using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.WriteOne))
            {
                return helper.ExecuteDataTable(Utils.ToStringEx(sb), paras);
            }
        }

        /// <summary>
        /// Returns the items that own a combination with barcode cmcolorbar in softid; nothing
        /// groups the result, so an item appears once per matching combination row.
        /// </summary>
        public List<bi_item> GetItem(int softid, string cmcolorbar)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" select bi.* from bi_item bi ");
            sb.Append("  JOIN bi_itemcolorcm bic on bi.softid=bic.softid and bi.item_id=bic.item_id ");
            // The barcode filter sits in the JOIN's ON clause, which for an inner join restricts
            // rows just as a WHERE would; the barcode is escaped and softid is formatted into the
            // text.
            sb.Append(string.Format(" and bic.colorcm_bar='{0}' and bic.softid={1} ", EscapeSql(cmcolorbar), softid));

            // QueryList from BaseRepository maps each result row onto bi_item using the WriteOne
            // connection choice.
            return QueryList<bi_item>(Utils.ToStringEx(sb),DbOperate.WriteOne);

        }

        /// <summary>
        /// Doubles each single quote so that a value placed inside '...' in the SQL stays one
        /// literal, e.g. it's becomes it''s; null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated id text into a list of plain integers for an IN clause.
        /// </summary>
        private static string ToIdList(string ids)
        {
            List<string> list = new List<string>();
            foreach (string part in (ids ?? string.Empty).Split(','))
            {
                int id;
                // Each part is trimmed of spaces and then of single quotes, so both 5 and '5' are
                // accepted; parts that are not integers, including empty ones from ",," or a
                // trailing comma, are dropped.
                if (int.TryParse(part.Trim().Trim('\''), out id))
                {
                    list.Add(id.ToString());
                }
            }
            // Joins the parsed ids with commas, so "1,,'2', x" returns "1,2"; if nothing parses,
            // the result is an empty string.
            return string.Join(",", list.ToArray());
        }
    }
}
