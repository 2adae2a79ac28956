/*
 * Records per-day sale quantities of menu items in the SQLite table pos_hot and reads them back as
 * totals. Writes always target today's row for the current SysPara.softid: Exists checks whether
 * that row is present, then the add-or-update paths either add the quantity onto it or insert a
 * new row. The readers sum sub_qty over all dates, over one date or over an inclusive date range,
 * either for one item or grouped by item. Every method catches and logs its own exceptions, so
 * callers get a default result instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.DAL
{
    public class DalPosHot
    {
        /// <summary>
        /// 修改或新增
        /// </summary>
        public void AddOrUpdate(System.Collections.Generic.Dictionary<int, decimal> dic)
        {
            // A null or empty dictionary returns before any connection is opened.
            if (dic == null || dic.Count == 0) return;
            StringBuilder strSql = new StringBuilder();
            // Declared outside the try so the catch block can still reach the helper and roll the
            // transaction back.
            DbHelperSQLite baseOne = null;
            try
            {
                using (baseOne = new DbHelperSQLite(DbOperate.write))
                {
                    // The whole batch is written in one transaction, so a failure on any item also
                    // undoes the items written before it.
                    baseOne.BeginTransaction();
                    foreach (var itemID in dic)
                    {
                        strSql = new StringBuilder();
                        // Exists looks only at today's row for this softid, so an item whose only
                        // rows are from earlier days gets a fresh insert rather than an update.
                        if (Exists(itemID.Key))
                        {
                            strSql.Append(" update pos_hot set ");
                            // Adds to the stored amount rather than overwriting it. A row holding
                            // 3 becomes 5 when the dictionary value is 2.
                            strSql.Append(string.Format(" sub_qty=sub_qty+{0} ", itemID.Value));
                            strSql.Append(string.Format(" where softid={0} ", SysPara.softid));
                            strSql.Append(string.Format(" and item_id={0} ", itemID.Key));
                            strSql.Append($" and oper_date='" + DateTimeEx.GetNowDate + "'");
                            baseOne.ExecuteNonQuery(strSql.ToString());
                        }
                        else
                        {
                            // The key is the item id and the value is the quantity sold. Today's
                            // date from GetNowDate becomes oper_date, the same value Exists and
                            // the update look for.
                            strSql.Append(string.Format(@" insert into pos_hot(softid,item_id,sub_qty,oper_date)values({0},{1},{2},'{3}')"
                                , SysPara.softid, itemID.Key, itemID.Value, DateTimeEx.GetNowDate));
                            baseOne.ExecuteNonQuery(strSql.ToString());
                        }
                    }
                    baseOne.CommitTransaction();
                }
            }
            catch (Exception ex)
            {
                if (baseOne != null)
                {
                    // Rollback runs only when the helper was created. The exception is then logged
                    // and not rethrown, so the caller cannot tell that the batch failed.
                    baseOne.RollbackTransaction();
                }
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 修改或新增
        /// </summary>
        public void AddOrUpdate(int item_id,decimal qty)
        {
            // Uses the same today-row check as the batch version. Here Exists, Update and Add each
            // open their own helper, and no transaction spans the check and the write.
            if (Exists(item_id) )
            {
                Update(item_id, qty);
            }
            else
            {
                Add(item_id,qty);
            }
        }
        /// <summary>
        /// 获取菜品积累销售量
        /// </summary>
        public decimal GetAllQty(int item_id)
        {
            // Stays 0 if the query throws, because the catch only logs.
            decimal qty = 0;
            StringBuilder strSql = new StringBuilder();
            try
            {
                using (DbHelperSQLite baseOne = new DbHelperSQLite(DbOperate.write))
                {
                    // The inner ifnull counts a null sub_qty as zero. The outer one turns the null
                    // that sum gives for no rows into 0, so an item with no rows returns 0.
                    strSql.Append(" select ifnull(sum(ifnull(sub_qty,0)),0) as qty from pos_hot ");
                    // There is no date filter, so this is the item's total over every stored day.
                    strSql.Append(string.Format(" where softid={0} ", SysPara.softid));
                    strSql.Append(string.Format(" and item_id={0} ", item_id));
                    qty = Utils.ToDecimal(baseOne.GetSingle(Utils.ToStringEx(strSql)));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return qty;
        }
        /// <summary>
        /// 获取菜品当日销售量
        /// </summary>
        public decimal GetQty(int item_id,string oper_date)
        {
            decimal qty = 0;
            StringBuilder strSql = new StringBuilder();
            try
            {
                using (DbHelperSQLite baseOne = new DbHelperSQLite(DbOperate.write))
                {
                    strSql.Append(" select ifnull(sum(ifnull(sub_qty,0)),0) as qty from pos_hot ");
                    strSql.Append(string.Format(" where softid={0} ", SysPara.softid));
                    strSql.Append(string.Format(" and item_id={0} ", item_id));
                    // Matches oper_date exactly as text, so the caller's string must be written
                    // the same way GetNowDate writes dates. SqlText doubles any single quote
                    // before the value goes into the literal.
                    strSql.Append(" and oper_date='" + SqlText(oper_date) + "' ");
                    qty=Utils.ToDecimal(baseOne.GetSingle(Utils.ToStringEx(strSql)));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return qty;
        }
        /// <summary>
        /// 获取菜品当周或当月销售量
        /// </summary>
        public decimal GetQty(int item_id, string startDate, string endDate)
        {
            decimal qty = 0;
            StringBuilder strSql = new StringBuilder();
            try
            {
                using (DbHelperSQLite baseOne = new DbHelperSQLite(DbOperate.write))
                {
                    strSql.Append(" select ifnull(sum(ifnull(sub_qty,0)),0) as qty from pos_hot ");
                    strSql.Append(string.Format(" where softid={0} ", SysPara.softid));
                    strSql.Append(string.Format(" and item_id={0} ", item_id));
                    // Both bounds are inclusive: a row dated exactly startDate or endDate is
                    // counted.
                    strSql.Append(" and oper_date>='" + SqlText(startDate) + "' ");
                    strSql.Append(" and oper_date<='" + SqlText(endDate) + "' ");
                    qty = Utils.ToDecimal(baseOne.GetSingle(Utils.ToStringEx(strSql)));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return qty;
        }

        /// <summary>
        /// 获取某个时间段内按销量降序排列的菜品
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        public List<int> GetSaleItemDesc(string startDate, string endDate)
        {
            // Stays empty when there are no rows or the query throws.
            var list = new List<int>();
            StringBuilder strSql = new StringBuilder();
            try
            {
                using (DbHelperSQLite baseOne = new DbHelperSQLite(DbOperate.write))
                {
                    strSql.Append(" select item_id, ifnull(sum(ifnull(sub_qty,0)),0) as qty from pos_hot ");
                    strSql.Append(string.Format(" where softid={0} ", SysPara.softid));
                    strSql.Append(" and oper_date>='" + SqlText(startDate) + "' ");
                    strSql.Append(" and oper_date<='" + SqlText(endDate) + "' ");
                    // Grouping gives one row per item. The descending sort on the summed qty puts
                    // the best seller first, and only the ids are kept from each row.
                    strSql.Append(" group by item_id ");
                    strSql.Append(" ORDER BY qty DESC ");
                    var dt = baseOne.ExecuteDataTable(Utils.ToStringEx(strSql));
                    // A null table or one with no rows leaves the list empty.
                    if (dt?.Rows?.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            var itemID = Utils.ToIntEx(dr["item_id"]);
                            list.Add(itemID);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return list;
        }

        /// <summary>
        /// 获取某个时间段内菜品的总销量
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        public System.Collections.Generic.Dictionary<int, decimal> GetQty(string startDate, string endDate)
        {
            // Runs the same grouped query as GetSaleItemDesc but keeps each item's total keyed by
            // id. Callers should not rely on the Dictionary to keep the SQL sort order.
            var dic = new System.Collections.Generic.Dictionary<int, decimal>();
            StringBuilder strSql = new StringBuilder();
            try
            {
                using (DbHelperSQLite baseOne = new DbHelperSQLite(DbOperate.write))
                {
                    strSql.Append(" select item_id, ifnull(sum(ifnull(sub_qty,0)),0) as qty from pos_hot ");
                    strSql.Append(string.Format(" where softid={0} ", SysPara.softid));
                    strSql.Append(" and oper_date>='" + SqlText(startDate) + "' ");
                    strSql.Append(" and oper_date<='" + SqlText(endDate) + "' ");
                    strSql.Append(" group by item_id ");
                    strSql.Append(" ORDER BY qty DESC ");
                    var dt = baseOne.ExecuteDataTable(Utils.ToStringEx(strSql));
                    if (dt?.Rows?.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            var itemID = Utils.ToIntEx(dr["item_id"]);
                            var qty = Utils.ToDecimal(dr["qty"]);
                            // Group by already yields one row per item. If an id does repeat, its
                            // quantities are added together, so Add never throws on a duplicate
                            // key.
                            if (dic.ContainsKey(itemID))
                            {
                                dic[itemID] = dic[itemID] + qty;
                            }
                            else
                            {
                                dic.Add(itemID, qty);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return dic;
        }

        /// <summary>
        /// 是否存在
        /// </summary>
        public bool Exists(int item_id)
        {
            // Stays false when the query throws, so AddOrUpdate then takes the insert path.
            bool isExist = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                using (DbHelperSQLite baseOne = new DbHelperSQLite(DbOperate.write))
                {
                    strSql.Append(" select count(1) from pos_hot ");
                    strSql.Append(string.Format(" where softid={0} ", SysPara.softid));
                    strSql.Append(string.Format(" and item_id={0} ", item_id));
                    // Counts only rows dated today, which are the rows Update and the batch update
                    // change.
                    strSql.Append(" and oper_date='" + DateTimeEx.GetNowDate + "' ");
                    // count(1) is converted to an int, and any positive count means today's row is
                    // present.
                    isExist = (Utils.ToIntEx(baseOne.GetSingle(strSql.ToString()))>0);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return isExist;
        }
        /// <summary>
        /// 新增
        /// </summary>
        public void Add(int item_id, decimal qty)
        {
            StringBuilder strSql = new StringBuilder();
            try
            {
                using (DbHelperSQLite baseOne = new DbHelperSQLite(DbOperate.write))
                {
                    // Inserts without checking first, so calling Add directly when today's row
                    // already exists depends on how the table handles a second row. AddOrUpdate
                    // calls Exists first for this reason.
                    strSql.Append(string.Format(@" insert into pos_hot(softid,item_id,sub_qty,oper_date)values({0},{1},{2},'{3}')"
                        , SysPara.softid, item_id, qty, DateTimeEx.GetNowDate));
                    baseOne.ExecuteNonQuery(strSql.ToString());
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 更新
        /// </summary>
        public void Update(int item_id, decimal qty)
        {
            StringBuilder strSql = new StringBuilder();
            try
            {
                using (DbHelperSQLite baseOne = new DbHelperSQLite(DbOperate.write))
                {
                    strSql.Append(" update pos_hot set ");
                    // Adds qty onto the current sub_qty rather than replacing it.
                    strSql.Append(string.Format(" sub_qty=sub_qty+{0} ",qty));
                    strSql.Append(string.Format(" where softid={0} ", SysPara.softid));
                    strSql.Append(string.Format(" and item_id={0} ", item_id));
                    // Affects only today's row. If there is none, the statement changes nothing,
                    // so callers use AddOrUpdate to fall back to an insert.
                    strSql.Append($" and oper_date='" + DateTimeEx.GetNowDate + "'");
                    baseOne.ExecuteNonQuery(strSql.ToString());
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Null becomes an empty string, and each ' becomes ''. A value like a'b is therefore
            // embedded as 'a''b' and stays a single SQL literal.
            return value == null ? string.Empty : value.Replace("'", "''");
        }
    }
}
