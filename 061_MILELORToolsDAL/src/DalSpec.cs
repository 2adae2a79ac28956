/*
 * Looks up the most recently started promotion row in pos_specresult for one item, branch and unit
 * type. GetLastSpec binds the four values as SQLite parameters, runs the query through a
 * QUERY-mode DbHelperSQLite and returns the table, which holds at most one row; errors are
 * rethrown to the caller.
 */
using MILELOR.DBUtility;
using System;
using System.Data.SQLite;
using System.Data;
using System.Text;

namespace MILELOR.Tools.DAL
{
    /// <summary>
    /// 促销处理类
    /// </summary>
    public class DalSpec
    {
        /// <summary>
        /// 根据最新开始时间查询最新的一条特价促销单
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="item_id"></param>
        /// <param name="unitType"></param>
        /// <returns></returns>
        public DataTable GetLastSpec(int softid, string branchNo, int item_id, string unitType)
        {
            StringBuilder builder = new StringBuilder();
            DataTable tab = null;
            SQLiteParameter[] para = null;
            try
            {
                builder.Append(" select item_id,start_date,end_date,sheet_type,prc_zk,prc_zkrate  ");
                builder.Append(" from pos_specresult ");
                // Only exact branch matches count; rows stored for branch '*' are not included
                // here.
                builder.Append(" where softid=@softid and branch_no=@branch_no ");
                builder.Append(" and item_id=@item_id ");
                builder.Append(" and unit_type=@unit_type ");
                // Sorting by start_date descending with LIMIT 1 keeps only the promotion that
                // began last, whether or not it is still running or displayed.
                builder.Append(" ORDER BY start_date DESC LIMIT 1 ");
                para = new System.Data.SQLite.SQLiteParameter[]{   new System.Data.SQLite.SQLiteParameter("@softid",DbType.Int32)
                                                     ,new System.Data.SQLite.SQLiteParameter("@branch_no",DbType.String,6)
                                                     ,new System.Data.SQLite.SQLiteParameter("@unit_type",DbType.String,1)
                                                     ,new System.Data.SQLite.SQLiteParameter("@item_id",DbType.Int32)
                                                 };
                para[0].Value = softid;
                para[1].Value = branchNo;
                para[2].Value = unitType;
                para[3].Value = item_id;
                using (DbHelperSQLite dbHelper = new DbHelperSQLite(DbOperate.QUERY))
                {
                    tab = dbHelper.ExecuteDataTable(builder.ToString(), para);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tab;
        }
    }

}
