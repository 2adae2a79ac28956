/*
 * Reads product category rows (bi_cls) and category or item counts from a local SQLite database,
 * opening a new DbHelperSQLite connection in each method. The list and count methods first call
 * isBranchData. When the current branch has rows in sys_branchdata, they keep only category
 * numbers listed there, matched against the first four characters of SysPara.BranchNo. Filter
 * clauses are added to a StringBuilder based on the bi_clsparam request and the global setup
 * flags. Values are bound through SQLiteParameter arrays, while paging offsets are formatted
 * straight into the LIMIT text.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;


namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// Instances hold no fields; every method takes its context from its arguments and the static
    /// SysPara settings.
    /// </summary>
    public class DalItemCls
    {
        /// <summary>
        /// Returns one page of categories for param.sortid, ordered by cls_no, optionally under
        /// param.parentNo and narrowed by param.sechkey; no cmp_flag rule is applied here.
        /// </summary>
        public DataTable GetList(bi_clsparam param)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dt = null;
            SQLiteParameter[] parameters = null;
            bool isBranch = false;
            // Runs on its own connection before the main one opens, and passes the full
            // SysPara.BranchNo, while the subquery below binds only its first four characters.
            isBranch = this.isBranchData(SysPara.softid, SysPara.BranchNo);

            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
            {
                db.OpenConnection();
                strSql.Append("select cls_no,cls_name,parent_no,pos_disp,cls_sort ");
                strSql.Append(" FROM bi_cls where softid=@softid ");
                if (!string.IsNullOrWhiteSpace(param.parentNo))
                {
                    strSql.Append(" and parent_no=@parentNo");
                }
                // With the NotShowCls setup flag on, category '00' is left out.
                if (Model.SysPara.Instance.setupOpSet.NotShowCls) strSql.Append(" and cls_no<>'00'");
                //是分店数据 必须是有权限的
                if (isBranch) strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no  and branch_no<>'0000')");
                // The key is bound and wrapped in % inside the SQL, so 'ab' matches any cls_no or
                // cls_name containing ab; a blank or whitespace-only key adds no clause.
                if (!string.IsNullOrWhiteSpace(param.sechkey))
                {
                    strSql.Append(" and (cls_no  like '%' || @sechkey || '%' or cls_name like '%' || @sechkey || '%')");
                }
                // SQLite's 'limit offset, count' form: pageIndex 3 with pageSize 20 gives 'limit
                // 40 ,20', rows 41 to 60, and pageIndex 1 starts at offset 0.
                strSql.AppendFormat(" order by cls_no asc limit  {0} ,{1}", (param.pageIndex - 1) * param.pageSize, param.pageSize);
                // All four parameters are created and filled whether or not their clause was
                // appended.
                parameters = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.String,20),
                         new SQLiteParameter("@parentNo",DbType.String,20),
                            new SQLiteParameter("@branch_no",DbType.String,20),
                            new SQLiteParameter("@sechkey",DbType.String)
                    };
                parameters[0].Value = param.sortid;
                parameters[1].Value = param.parentNo;
                // Substring throws ArgumentOutOfRangeException when BranchNo has fewer than four
                // characters; a value such as '0001xx' binds '0001'.
                parameters[2].Value = SysPara.BranchNo.Substring(0, 4);
                parameters[3].Value = param.sechkey;

                dt = db.ExecuteDataTable(strSql.ToString(), parameters);
            }
            return dt;
        }


        /// <summary>
        /// 读取分类信息
        /// </summary>
        /// <param name="ClsNo"></param>
        /// <returns></returns>
        public DataTable GetClsInfo(string ClsNo)
        {
            // Unlike the list methods, softid comes from SysPara.softid, and no branch or display
            // filter is applied.
            StringBuilder strSql = new StringBuilder();
            DataTable dt = null;
            SQLiteParameter[] parameters = null;
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
            {
                db.OpenConnection();
                strSql.Append("select cls_no,cls_name,parent_no,pos_disp,cls_sort ");
                strSql.Append(" FROM bi_cls where softid=@softid and cls_no=@cls_no");
                parameters = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.String,20),
                        new SQLiteParameter("@cls_no",DbType.String,20)
                    };
                parameters[0].Value = SysPara.softid;
                parameters[1].Value = ClsNo;
                dt = db.ExecuteDataTable(strSql.ToString(), parameters);
            }
            return dt;
        }

        /// <summary>
        ///  是否存在分店数据
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        private bool isBranchData(int softid, string branchNo)
        {
            // The result is true when sys_branchdata holds at least one row for this softid and
            // branch. Branch '0000' is excluded in the SQL, so it always yields false.
            StringBuilder strSql = new StringBuilder();
            bool IsExist = false;
            SQLiteParameter[] parameters = null;
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
            {
                db.OpenConnection();
                strSql.Append("select count(1) from sys_branchdata where softid=@softid and branch_no=@branch_no and branch_no<>'0000'");
                parameters = new SQLiteParameter[]{
                     new SQLiteParameter("@softid",DbType.Int32),
                    new SQLiteParameter("@branch_no",DbType.String,20)};
                parameters[0].Value = softid;
                parameters[1].Value = branchNo;
                // The count(1) scalar passes through the Utils converters, and any value of 1 or
                // more counts as present.
                IsExist = Utils.ToIntEx(db.GetSingle(Utils.ToStringEx(strSql), parameters)) >= 1;
            }
            return IsExist;
        }

        /// <summary>
        /// Counts categories under the same filters that GetListNewBySort applies, without paging
        /// or a search key, giving the total that its pages are cut from.
        /// </summary>
        public int GetCountCls(bi_clsparam param)
        {
            StringBuilder strSql = new StringBuilder();
            int count = 0;
            SQLiteParameter[] parameters = null;
            bool isBranch = false;
            isBranch = this.isBranchData(SysPara.softid, SysPara.BranchNo);
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
            {
                db.OpenConnection();
                strSql.Append("select count(*) clsnum FROM bi_cls");
                strSql.Append(" where softid=@softid");
                if (!string.IsNullOrWhiteSpace(param.parentNo))
                {
                    strSql.Append(" and parent_no=@parentNo");
                }

                if (Model.SysPara.Instance.setupOpSet.NotShowCls) strSql.Append(" and cls_no<>'00'");
                // Only for PosMainStyle 0 or 4, or the Service trade, must rows have a null
                // cmp_flag or cmp_flag '1'; in every other case all flags are counted.
                if (Model.SysPara.Instance.setupOpSet.PosMainStyle == 0 || Model.SysPara.Instance.setupOpSet.PosMainStyle == 4 || Model.SysPara.Trade == PosTrade.Service)
                {
                    strSql.Append("  and (cmp_flag ISNULL or cmp_flag='1')");
                }

                if (isBranch) strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no and branch_no<>'0000')");

                parameters = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.String,20),
                         new SQLiteParameter("@parentNo",DbType.String,20),
                         new SQLiteParameter("@branch_no",DbType.String,20)
                    };
                parameters[0].Value = param.sortid;
                parameters[1].Value = param.parentNo;
                parameters[2].Value = SysPara.BranchNo.Substring(0, 4);
                object objCount = db.GetSingle(strSql.ToString(), parameters);
                // If the scalar comes back null, the count stays 0.
                if (objCount != null)
                {
                    count = Utils.ToIntEx(Utils.ToStringEx(objCount));
                }
            }
            return count;
        }


        /// <summary>
        /// Counts bi_item rows whose cls_no equals param.parentNo, so here parentNo names the
        /// category itself rather than its parent.
        /// </summary>
        public int GetCountClsItems(bi_clsparam param)
        {
            StringBuilder strSql = new StringBuilder();
            int count = 0;
            SQLiteParameter[] parameters = null;
            bool isBranch = false;
            isBranch = this.isBranchData(SysPara.softid, SysPara.BranchNo);
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
            {
                db.OpenConnection();
                strSql.Append("select count(*) clsnum FROM bi_item");
                strSql.Append(" where softid=@softid and cls_no=@parentNo");
                // With NotShowCls on, items in category '00' are excluded, so asking for '00'
                // gives 0.
                if (Model.SysPara.Instance.setupOpSet.NotShowCls) strSql.Append(" and cls_no<>'00'");
                // Here the branch check tests the item's own category number against the data_no
                // values in sys_branchdata.
                if (isBranch) strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no and branch_no<>'0000')");
                parameters = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.String,20),
                         new SQLiteParameter("@parentNo",DbType.String,20),
                         new SQLiteParameter("@branch_no",DbType.String,20)
                    };
                parameters[0].Value = param.sortid;
                parameters[1].Value = param.parentNo;
                parameters[2].Value = SysPara.BranchNo.Substring(0, 4);

                object objCount = db.GetSingle(strSql.ToString(), parameters);
                if (objCount != null)
                {
                    count = Utils.ToIntEx(Utils.ToStringEx(objCount));
                }
            }
            return count;
        }

        /// <summary>
        /// Returns every category for the given softid, ordered by cls_no, with no paging, display
        /// or branch clause in the SQL.
        /// </summary>
        public DataTable GetClsList(int softid)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dt = null;
            SQLiteParameter[] parameters = null;
            bool isBranch = false;
            isBranch = this.isBranchData(SysPara.softid, SysPara.BranchNo);
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
            {
                db.OpenConnection();
                strSql.Append("select cls_no,cls_name,parent_no,pos_disp,cls_sort ");
                strSql.Append(" FROM bi_cls where softid=@softid");
                strSql.Append(" order by cls_no asc ");
                parameters = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.String,20)
                    };
                parameters[0].Value = softid;
                dt = db.ExecuteDataTable(strSql.ToString(), parameters);
            }
            return dt;
        }


        /// <summary>
        /// 取商品分类名
        /// </summary>
        /// <returns></returns>
        public static string GetClsName(int? softid, string cls_no)
        {
            // The result starts empty and stays empty if the query throws, because the exception
            // is logged and not rethrown.
            string result = string.Empty;
            try
            {
                using (DbHelperSQLite conn = new DbHelperSQLite(DbOperate.Down))
                {
                    conn.OpenConnection();
                    StringBuilder sb = new StringBuilder();
                    sb.Append("select cls_name from bi_cls where softid=@softid and cls_no=@cls_no");
                    SQLiteParameter[] parameters = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.Int32),
                        new SQLiteParameter("@cls_no",DbType.String)
                    };
                    // Null arguments are bound as DBNull.Value, and because SQL equality with NULL
                    // is never true, no row matches.
                    parameters[0].Value = (object)softid ?? DBNull.Value;
                    parameters[1].Value = (object)cls_no ?? DBNull.Value;
                    object objCount = conn.GetSingle(Utils.ToStringEx(sb), parameters);
                    result = Utils.ToStringEx(objCount);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemCls), ex);
            }
            return result;
        }


        /// <summary>
        /// Returns the same category page as GetList, but ordered by display sort, with the
        /// cmp_flag rule and without the search key.
        /// </summary>
        public DataTable GetListNewBySort(bi_clsparam param, bool isPackTop = false)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dt = null;
            SQLiteParameter[] parameters = null;
            bool isBranch = false;
            isBranch = this.isBranchData(SysPara.softid, SysPara.BranchNo);
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
            {
                db.OpenConnection();
                strSql.Append(" select  cls_no,cls_name,parent_no,pos_disp,cls_sort from bi_cls");
                strSql.Append(" where softid=@softid ");
                if (!string.IsNullOrWhiteSpace(param.parentNo))
                {
                    strSql.Append(" and parent_no=@parent_no");
                }
                if (Model.SysPara.Instance.setupOpSet.NotShowCls) strSql.Append(" and cls_no<>'00'");

                if (Model.SysPara.Instance.setupOpSet.PosMainStyle == 0 || Model.SysPara.Instance.setupOpSet.PosMainStyle == 4 || Model.SysPara.Trade == PosTrade.Service)
                {
                    strSql.Append("  and (cmp_flag ISNULL or cmp_flag='1')");
                }


                //是分店数据 必须是有权限的
                if (isBranch) strSql.Append(" and  cls_no IN(select data_no from sys_branchdata where branch_no=@branch_no  and branch_no<>'0000')");
                // Row offset for the page: pageIndex 2 with pageSize 10 gives 10.
                int pageIndex = (param.pageIndex - 1) * param.pageSize;
                // With isPackTop on and past the first page, the offset steps back one row. Page 2
                // of size 10 then starts at offset 9, so row 10 is fetched again as that page's
                // first row.
                if (isPackTop && param.pageIndex > 1)
                {
                    pageIndex = pageIndex-1;
                }
                // Rows with a nonzero cls_sort, and row '00' whose key is then 0, sort by
                // cls_sort. Other rows with cls_sort 0 take cls_no as their key, and cls_no breaks
                // ties.
                strSql.AppendFormat(" order by case WHEN cls_sort=0 and cls_no<>'00'  then cls_no ELSE cls_sort end ,cls_no    limit  {0} ,{1}", pageIndex, param.pageSize);
                parameters = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.String,20),
                         new SQLiteParameter("@parent_no",DbType.String,20),
                            new SQLiteParameter("@branch_no",DbType.String,20)
                    };
                // param.sortid fills @softid, as in the other list and count methods.
                parameters[0].Value = param.sortid;
                parameters[1].Value = param.parentNo;
                parameters[2].Value = SysPara.BranchNo.Substring(0, 4);

                dt = db.ExecuteDataTable(strSql.ToString(), parameters);
            }
            return dt;
        }
    }
}
