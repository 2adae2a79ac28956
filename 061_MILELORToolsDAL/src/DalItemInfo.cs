using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.DBUtility.DapperSqlite;
using MILELOR.Tools.Model;
using MILELOR.Utility;

namespace MILELOR.Tools.DAL
{
    /// <summary>
    /// 商品资料
    /// </summary>
    public class DalItemInfo : BaseRepository
    {
        /// <summary>
        /// 商品资料及品牌、供应商名称
        /// </summary>
        private const string ItemSql = "select a.*,b.brand_name,c.sup_name from bi_item a"
            + " left join bi_brand b on a.softid=b.softid and a.brand_no=b.brand_no"
            + " left join bi_sup c on a.softid=c.softid and a.sup_no=c.sup_no";

        #region 商品列表
        /// <summary>
        /// 取商品信息(分页)
        /// </summary>
        public DataTable GetItemInfo(bi_itemparam param)
        {
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            StringBuilder strSql = new StringBuilder(ItemSql);
            strSql.Append(Where(param, parms));
            strSql.Append(" order by a.item_subno");
            strSql.Append(Limit(param));
            return Query(strSql.ToString(), parms.ToArray());
        }

        /// <summary>
        /// 取商品信息(不分页)
        /// </summary>
        public DataTable GetItemInfo3(bi_itemparam param)
        {
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            StringBuilder strSql = new StringBuilder(ItemSql);
            strSql.Append(Where(param, parms));
            strSql.Append(" order by a.item_subno");
            return Query(strSql.ToString(), parms.ToArray());
        }

        /// <summary>
        /// 商品总数
        /// </summary>
        public int GetItemInfoQty(bi_itemparam param)
        {
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            return Count("select count(*) from bi_item a" + Where(param, parms), parms.ToArray());
        }

        /// <summary>
        /// 按商品ID、条码、货号、颜色尺码条码取商品信息(为空的条件不参与)
        /// </summary>
        public DataTable GetItemInfo2(bi_item item)
        {
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            StringBuilder strSql = new StringBuilder(ItemSql);
            strSql.Append(" where a.softid=@softid");
            parms.Add(new SQLiteParameter("@softid", item.softid));
            if (item.item_id != 0)
            {
                strSql.Append(" and a.item_id=@item_id");
                parms.Add(new SQLiteParameter("@item_id", item.item_id));
            }
            if (!string.IsNullOrEmpty(item.item_barcode))
            {
                strSql.Append(" and a.item_barcode=@item_barcode");
                parms.Add(new SQLiteParameter("@item_barcode", item.item_barcode));
            }
            if (!string.IsNullOrEmpty(item.item_subno))
            {
                strSql.Append(" and a.item_subno=@item_subno");
                parms.Add(new SQLiteParameter("@item_subno", item.item_subno));
            }
            if (!string.IsNullOrEmpty(item.colorcm_bar))
            {
                strSql.Append(" and a.item_id in(select item_id from bi_itemcolorcm where softid=@softid and colorcm_bar=@colorcm_bar)");
                parms.Add(new SQLiteParameter("@colorcm_bar", item.colorcm_bar));
            }
            return Query(strSql.ToString(), parms.ToArray());
        }

        /// <summary>
        /// 服装商品(按颜色尺码)
        /// </summary>
        public DataTable GetItemInfoFZ(bi_itemparam param)
        {
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select a.*,d.colorcm_bar,d.color_id,d.cm_id,ifnull(e.color_name,'不定') as color_name,ifnull(f.cm_name,'无') as cm_name from bi_item a");
            strSql.Append(" join bi_itemcolorcm d on a.softid=d.softid and a.item_id=d.item_id and d.display_flag=1");
            strSql.Append(" left join bi_color e on d.softid=e.softid and d.color_id=e.color_id");
            strSql.Append(" left join bi_cm f on d.softid=f.softid and d.cm_id=f.cm_id");
            strSql.Append(Where(param, parms));
            strSql.Append(" order by a.item_subno,d.color_id,f.cm_sort");
            strSql.Append(Limit(param));
            return Query(strSql.ToString(), parms.ToArray());
        }

        public int GetItemInfoFZQty(bi_itemparam param)
        {
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            return Count("select count(*) from bi_item a join bi_itemcolorcm d on a.softid=d.softid and a.item_id=d.item_id and d.display_flag=1" + Where(param, parms), parms.ToArray());
        }

        /// <summary>
        /// 零售商品
        /// </summary>
        public DataTable GetItemInfoLS(bi_itemparam param)
        {
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            StringBuilder strSql = new StringBuilder("select a.* from bi_item a");
            strSql.Append(Where(param, parms));
            strSql.Append(" order by a.item_subno");
            strSql.Append(Limit(param));
            return Query(strSql.ToString(), parms.ToArray());
        }

        public int GetItemInfoLSQty(bi_itemparam param)
        {
            return GetItemInfoQty(param);
        }

        /// <summary>
        /// 查询条件:分类(品牌、供应商)、检索关键字、是否含停用商品
        /// </summary>
        private static string Where(bi_itemparam param, List<SQLiteParameter> parms)
        {
            StringBuilder strSql = new StringBuilder(" where a.softid=@softid");
            parms.Add(new SQLiteParameter("@softid", param.sortid));
            if (!param.isSechStopGoods)
            {
                strSql.Append(" and a.item_status<>'00'");
            }
            if (!string.IsNullOrEmpty(param.itemCls))
            {
                switch (param.typeChoice)
                {
                    case 1:
                        strSql.Append(" and a.brand_no=@itemCls");
                        parms.Add(new SQLiteParameter("@itemCls", param.itemCls));
                        break;
                    case 2:
                        strSql.Append(" and a.sup_no=@itemCls");
                        parms.Add(new SQLiteParameter("@itemCls", param.itemCls));
                        break;
                    default:
                        strSql.Append(" and a.cls_no like @itemCls");
                        parms.Add(new SQLiteParameter("@itemCls", param.itemCls + "%"));
                        break;
                }
            }
            if (!string.IsNullOrEmpty(param.sechkey))
            {
                string key = param.sechkey.ToUpper();
                string op = param.queryType ? "=" : "like";
                strSql.AppendFormat(" and (upper(a.item_barcode) {0} @sechkey or upper(a.item_subno) {0} @sechkey or upper(a.py_code) {0} @sechkey or upper(a.item_name) {0} @sechkey)", op);
                parms.Add(new SQLiteParameter("@sechkey", param.queryType ? key : "%" + key + "%"));
            }
            return strSql.ToString();
        }

        /// <summary>
        /// 分页:pageIndex从1开始
        /// </summary>
        private static string Limit(bi_itemparam param)
        {
            return string.Format(" limit {0},{1}", (param.pageIndex - 1) * param.pageSize, param.pageSize);
        }
        #endregion

        #region 单项
        /// <summary>
        /// 计量单位系数
        /// </summary>
        public decimal GetUnitFactor(int softid, string subno)
        {
            return Single("select unit_factor from bi_item where softid=@softid and item_subno=@value", softid, subno).ToDecimal();
        }

        /// <summary>
        /// 转换系数
        /// </summary>
        public int GetUnit_factor(int softid, string item_id)
        {
            return Single("select ifnull(unit_factor,0) from bi_item where softid=@softid and item_id=@value", softid, item_id).ToIntEx();
        }

        public string GetBarcode(int softid, string subno)
        {
            return Single("select item_barcode from bi_item where softid=@softid and item_subno=@value", softid, subno).ToStringEx();
        }

        public string GetBigBarcode(int softid, string subno)
        {
            return Single("select big_barcode from bi_item where softid=@softid and item_subno=@value", softid, subno).ToStringEx();
        }

        /// <summary>
        /// 条码的单位(A:小,B:大)
        /// </summary>
        public string GetUnitType(int softid, string barcode)
        {
            return Single("select unit_type from bi_itembar where softid=@softid and item_barcode=@value", softid, barcode).ToStringEx();
        }

        /// <summary>
        /// 按条码(含大包装条码、多条码)取货号
        /// </summary>
        public string GetSubno(int softid, string barcode)
        {
            return Single("select item_subno from bi_item where softid=@softid and (item_barcode=@value or big_barcode=@value"
                + " or item_id in(select item_id from bi_itembar where softid=@softid and item_barcode=@value))", softid, barcode).ToStringEx();
        }

        public string GetItemFlag(int softid, int itemid)
        {
            return Single("select item_flag from bi_item where softid=@softid and item_id=@value", softid, itemid).ToStringEx();
        }

        /// <summary>
        /// 计量单位
        /// </summary>
        public string GetItemUnit(int softid, int item_id)
        {
            return Single("select unit_no from bi_item where softid=@softid and item_id=@value", softid, item_id).ToStringEx();
        }

        public string GetItemName(int softid, int item_id)
        {
            return Single("select item_name from bi_item where softid=@softid and item_id=@value", softid, item_id).ToStringEx();
        }

        /// <summary>
        /// 颜色
        /// </summary>
        public DataTable GetColor(int color_id)
        {
            return Query("select color_id,color_no,color_name from bi_color where softid=@softid and color_id=@color_id",
                new SQLiteParameter("@softid", SysPara.softid), new SQLiteParameter("@color_id", color_id));
        }

        /// <summary>
        /// 尺码
        /// </summary>
        public DataTable GetCM(int cm_id)
        {
            return Query("select cm_id,cm_no,cm_name from bi_cm where softid=@softid and cm_id=@cm_id",
                new SQLiteParameter("@softid", SysPara.softid), new SQLiteParameter("@cm_id", cm_id));
        }

        /// <summary>
        /// 商品多条码(按单位)
        /// </summary>
        public DataTable GetItembar(int itemId, string unit)
        {
            return Query("select softid,item_id,item_barcode,bar_memo,color_id,cm_id,unit_type from bi_itembar where softid=@softid and item_id=@item_id and unit_type=@unit_type",
                new SQLiteParameter("@softid", SysPara.softid), new SQLiteParameter("@item_id", itemId), new SQLiteParameter("@unit_type", unit));
        }

        /// <summary>
        /// 按条码取本门店的特价打包
        /// </summary>
        public DataTable GetSpcePackInfo(string barCode)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select a.* from spec_packmaster a,spec_packbranch b");
            strSql.Append(" where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*',@branch_jg) and pack_status='01'");
            strSql.Append(" and a.softid=@softid and a.item_barcode=@item_barcode");
            return Query(strSql.ToString(), new SQLiteParameter("@branch_jg", SysPara.BranchNo.Substring(0, 4)),
                new SQLiteParameter("@softid", SysPara.softid), new SQLiteParameter("@item_barcode", barCode));
        }
        #endregion

        #region 实体
        /// <summary>
        /// 按商品ID取商品资料
        /// </summary>
        public List<bi_item> GetItemLst(int softid, List<int?> ids)
        {
            return QueryList<bi_item>("select * from bi_item where softid=@softid and item_id in @ids", new { softid = softid, ids = ids }, DbOperate.Down);
        }

        public bi_item GetItem(int softid, int itemId)
        {
            return QueryList<bi_item>("select * from bi_item where softid=@softid and item_id=@item_id", new { softid = softid, item_id = itemId }, DbOperate.Down).FirstOrDefault();
        }

        /// <summary>
        /// 商品颜色尺码(colorcm为空取全部)
        /// </summary>
        public List<bi_itemcolorcm> GetItemColorCm(int softid, int itemId, string colorcm)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select a.softid,a.item_id,a.color_id,a.cm_id,a.colorcm_bar,ifnull(b.color_name,'不定') as color_name,ifnull(c.cm_name,'无') as cm_name");
            strSql.Append(" from bi_itemcolorcm a left join bi_color b on a.softid=b.softid and a.color_id=b.color_id");
            strSql.Append(" left join bi_cm c on a.softid=c.softid and a.cm_id=c.cm_id");
            strSql.Append(" where a.softid=@softid and a.item_id=@item_id and a.display_flag=1");
            if (!string.IsNullOrEmpty(colorcm)) strSql.Append(" and a.colorcm_bar=@colorcm_bar");
            return QueryList<bi_itemcolorcm>(strSql.ToString(), new { softid = softid, item_id = itemId, colorcm_bar = colorcm }, DbOperate.Down);
        }

        /// <summary>
        /// 商品条码(item_barcode为空取全部)
        /// </summary>
        public List<bi_itembar> GetItemBar(int softid, int itemId, string item_barcode)
        {
            string sql = "select softid,item_id,item_barcode,bar_memo,color_id,cm_id,unit_type from bi_itembar where softid=@softid and item_id=@item_id";
            if (!string.IsNullOrEmpty(item_barcode)) sql += " and item_barcode=@item_barcode";
            return QueryList<bi_itembar>(sql, new { softid = softid, item_id = itemId, item_barcode = item_barcode }, DbOperate.Down);
        }
        #endregion

        private static DataTable Query(string sql, params SQLiteParameter[] parms)
        {
            using (DbHelperSQLite dbHelper = new DbHelperSQLite(DbOperate.Down))
            {
                return dbHelper.ExecuteDataTable(sql, parms);
            }
        }

        private static int Count(string sql, params SQLiteParameter[] parms)
        {
            using (DbHelperSQLite dbHelper = new DbHelperSQLite(DbOperate.Down))
            {
                return dbHelper.GetSingle(sql, parms).ToIntEx();
            }
        }

        private static object Single(string sql, int softid, object value)
        {
            using (DbHelperSQLite dbHelper = new DbHelperSQLite(DbOperate.Down))
            {
                return dbHelper.GetSingle(sql, new SQLiteParameter[] { new SQLiteParameter("@softid", softid), new SQLiteParameter("@value", value) });
            }
        }
    }
}
