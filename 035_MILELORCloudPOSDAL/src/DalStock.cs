/*
 * Reads stock, branch and item data from SQLite through DbHelperSQLite on DbOperate.ChangSha, and
 * each method opens and disposes its own helper. GetBranchStock and SelectItemId return raw
 * DataTables, while SelectStock maps rows to bi_branch. GetDefultStockNo picks the first branch
 * from SelectStock. Branch numbers and search keys are matched by prefix or substring with LIKE.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// 获取库存数据
    /// </summary>
    public class DalStock
    {
        /// <summary>
        ///  获取库存数据
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetBranchStock(string barcode,string branchNo)
        {
            DataTable dt = null;
            StringBuilder strSql = new StringBuilder();
            // rowid is SQLite's implicit row key, exposed as flow_id.
            strSql.Append("select a.rowid as flow_id,b.item_id,c.branch_no,c.branch_name,b.item_subno,b.unit_no,a.stock_qty,b.item_name  ");
            strSql.Append("from bi_item b ,  jxc_stock a  , bi_branch c  ");
            strSql.Append("where  a.item_id=b.item_id and a.branch_no=c.branch_no");
            // The barcode matches anywhere inside item_barcode, while item_subno must equal it
            // exactly.
            strSql.Append(" and (b.item_barcode like @barcode or item_subno=@subno)");
            strSql.Append("  and a.branch_no like @branch_no");
            // Values are assigned by array index below, so this order (barcode, branch_no, subno)
            // must stay in step with those assignments.
            SQLiteParameter[] parameters = {
                                              new SQLiteParameter("@barcode",DbType.String),
                                              new SQLiteParameter("@branch_no",DbType.String),
                                              new SQLiteParameter("@subno",DbType.String)};
            parameters[0].Value = "%" + barcode + "%";
            parameters[2].Value = barcode;
            // Prefix match: branchNo "01" returns stock for "0101" and "010203"; a null branchNo
            // becomes "%" and matches every branch.
            parameters[1].Value = branchNo + "%";
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.ChangSha))
            {
                dt = db.ExecuteDataTable(strSql.ToString(), parameters);
            }
            return dt;
        }
        /// <summary>
        /// 查询所有门店机构
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public List<bi_branch> SelectStock(int? softid, string branchNo)
        {
            // Stays empty when nothing matches or the query fails.
            List<bi_branch> list = new List<bi_branch>();
            try
            {
                DataTable dt = null;
                bi_branch model;
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select branch_no,branch_name from bi_branch");
                // Only six-character branch numbers that start with branchNo are listed, in
                // ascending order.
                strSql.Append(" where softid=@softid and branch_no like @branch_no and LENGTH(branch_no)=6");
                strSql.Append(" order by branch_no asc");
                SQLiteParameter[] parameters = {
                                              new SQLiteParameter("@softid",DbType.Int32),
                                              new SQLiteParameter("@branch_no",DbType.String)};
                // A null softid is sent as DBNull, and softid=NULL is never true in SQL, so the
                // list comes back empty.
                parameters[0].Value = (object)softid ?? DBNull.Value;
                parameters[1].Value = branchNo + "%";
                using (DbHelperSQLite dh = new DbHelperSQLite(DbOperate.ChangSha))
                {
                    dt = dh.ExecuteDataTable(strSql.ToString(), parameters);
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            model = new bi_branch();
                            model.branch_no = Utils.ToStringEx(dt.Rows[i]["branch_no"], false);
                            model.branch_name = Utils.ToStringEx(dt.Rows[i]["branch_name"], false);
                            list.Add(model);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown; the caller gets whatever rows were added
                // before the failure.
                Log.WriteLog(typeof(DalStock), ex);
            }
            return list;
        }

        public string GetDefultStockNo(int? softid, string branchNo)
        {
            string stockno = string.Empty;
            List<bi_branch> _Stocks = this.SelectStock(softid, branchNo);
            if (stockno != null && _Stocks.Count > 0)
            {
                // The lowest branch_no in ascending order; the result is an empty string when no
                // branch matched.
                stockno = _Stocks[0].branch_no;
            }
            return stockno;
        }
        /// <summary>
        /// 记录分页查询自动匹配
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="searchkey"></param>
        /// <param name="isall"></param>
        /// <returns></returns>
        public DataTable SelectItemId(int softid, string searchkey, bool isall)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite dh = new DbHelperSQLite(DbOperate.ChangSha))
            {
                // The left join can produce one row per bi_itembar barcode, so an item may appear
                // several times before the group by.
                strSql.Append("select * from (select a.softid,a.item_id,a.item_subno,a.item_barcode,a.item_name,a.unit_no,b.item_barcode item_barcodefz,a.big_barcode");
                strSql.Append("  from bi_item a left join bi_itembar b on a.softid=b.softid and a.item_id=b.item_id where a.stock_flag!=0");
                // With isall false, only items with item_status '01' are included.
                if (!isall)
                    strSql.Append(" and  a.item_status='01'");
                // Each of the five columns is tested as a prefix; a null item_barcodefz from the
                // left join only fails its own test.
                strSql.Append(" ) c  where c.softid=@softid and (c.item_subno like @searchkey or c.item_barcode like @searchkey or c.item_barcodefz like @searchkey or c.item_name like @searchkey or c.big_barcode like @searchkey) and c.item_id!=0");
                // Grouping keeps one row per item_id; SQLite fills the other columns from one row
                // of the group, so item_barcodefz shows only one extra barcode.
                strSql.Append("   group by c.item_id");
                SQLiteParameter[] parameters = {
                                              new SQLiteParameter("@softid",DbType.Int32),
                                               new SQLiteParameter("@searchkey",DbType.String,30)};
                parameters[0].Value = softid;
                // Prefix match: searchkey "690" matches values starting with "690".
                parameters[1].Value = searchkey + "%";
                // The table is built before the using block disposes the helper.
                return dh.ExecuteDataTable(Utils.ToStringEx(strSql, false), parameters);
            }
        }
        /// <summary>
        /// 获取零售通讯货幅
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemid"></param>
        /// <returns></returns>
        public string GetStockFlag(int? softid, int itemid)
        {
            // Stays empty when no item row matches.
            string stockflag = string.Empty;
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite dh = new DbHelperSQLite(DbOperate.ChangSha))
            {
                strSql.Append("select stock_flag from bi_item");
                strSql.Append(" where softid=@softid and item_id=@itemid");
                SQLiteParameter[] parameters = {
                                              new SQLiteParameter("@softid",DbType.Int32), new SQLiteParameter("@itemid",DbType.Int32)};
                // A null softid matches no row, so the result stays empty.
                parameters[0].Value = softid;
                parameters[1].Value = itemid;
                DataTable dt = dh.ExecuteDataTable(Utils.ToStringEx(strSql, false), parameters);
                if (dt != null && dt.Rows.Count > 0)
                {
                    stockflag = Utils.ToStringEx(dt.Rows[0]["stock_flag"], false);
                }
            }
            return stockflag;
        }
    }
}
