/*
 * Records per-deal payment totals in the pos_t_vip_pay table of the sale SQLite database, keyed by
 * softid, deal number, pay type and pay way. Both AddVipPay overloads walk a list of vip_pay
 * items. For each item, the private Exists check decides the next step: if the key is present, the
 * amount is added onto that row and its count is raised; otherwise a new row is inserted. All
 * writes of one call go through a single DbHelperSQLite and are committed once after the loop,
 * while Exists opens its own helper for each query. The two overloads differ only in where
 * pay_type comes from.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SQLite;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// 数据访问类:pos_t_vip_pay
    /// </summary>
    public class DalVipPay
    {
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        private bool Exists(int softid, string deal_no, string pay_type, string pay_way)
        {
            // Counts the rows that match the full four-part key. The count is read through
            // UtilityHandler.TryInt, and any value above zero means the key is taken. This query
            // runs on its own DbHelperSQLite, separate from the one held by the caller's loop.
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Sale))
            {
                db.OpenConnection();
                strSql.Append("select count(1) from pos_t_vip_pay");
                strSql.Append(" where softid=@softid and deal_no=@deal_no and pay_type=@pay_type and pay_way=@pay_way ");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@deal_no", DbType.String,20),
					new SQLiteParameter("@pay_type", DbType.String,2),
					new SQLiteParameter("@pay_way", DbType.String,3)			};
                parameters[0].Value = softid;
                parameters[1].Value = deal_no;
                parameters[2].Value = pay_type;
                parameters[3].Value = pay_way;
                return UtilityHandler.TryInt(db.GetSingle(strSql.ToString(), parameters)) > 0;
            }
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void AddVipPay(int softid, string deal_no, string pay_type, List<vip_pay> pays)
        {
            // Uses the single pay_type argument for every item, so all rows written by this call
            // share that type and differ only by pay way.
            StringBuilder strSql = new StringBuilder();
            SQLiteParameter[] parameters = null;
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Sale))
            {

                try
                {
                    db.OpenConnection();
                    foreach (vip_pay pay in pays)
                    {
                        // The key lookup chooses between update and insert, so each softid,
                        // deal_no, pay_type and pay_way combination is meant to map to one row.
                        if (Exists(softid, deal_no,pay_type, pay.pay_way))
                        { 
                        //更新
                            strSql = new StringBuilder();
                            strSql.Append("update pos_t_vip_pay ");
                            // Accumulates rather than overwrites: a row holding pay_amt 50 and
                            // pay_count 2 that receives an item of 30 ends with pay_amt 80 and
                            // pay_count 3.
                            strSql.Append("set pay_amt=pay_amt+@pay_amt,pay_count=pay_count+1 ");
                            strSql.Append("where softid=@softid and deal_no=@deal_no and pay_type=@pay_type and pay_way=@pay_way");
                            parameters = new SQLiteParameter[]{			
							new SQLiteParameter("@softid", DbType.Int32,4),
							new SQLiteParameter("@deal_no", DbType.String,20),
							new SQLiteParameter("@pay_type", DbType.String,2),
							new SQLiteParameter("@pay_way", DbType.String,3),
							new SQLiteParameter("@pay_amt", DbType.Decimal,8)};
                            parameters[0].Value = softid;
                            parameters[1].Value = deal_no;
                            parameters[2].Value = pay_type;
                            parameters[3].Value = pay.pay_way;
                            parameters[4].Value = pay.pay_amt;
                            db.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                        }
                        else
                        {
                            // A new row sets only the key, the amount and pay_name. pay_count is
                            // not given here, so it is left to the table's column default, and
                            // later updates add one to that value.
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_vip_pay(");
                            strSql.Append("softid,deal_no,pay_type,pay_way,pay_amt,pay_name)");
                            strSql.Append(" values (");
                            strSql.Append("@softid,@deal_no,@pay_type,@pay_way,@pay_amt,@pay_name)");
                            parameters = new SQLiteParameter[]{					
							new SQLiteParameter("@softid", DbType.Int32,4),
							new SQLiteParameter("@deal_no", DbType.String,20),
							new SQLiteParameter("@pay_type", DbType.String,2),
							new SQLiteParameter("@pay_way", DbType.String,3),
							new SQLiteParameter("@pay_amt", DbType.Decimal,8),
							new SQLiteParameter("@pay_name", DbType.String,60)};
                            parameters[0].Value = softid;
                            parameters[1].Value = deal_no;
                            parameters[2].Value = pay_type;
                            parameters[3].Value = pay.pay_way;
                            parameters[4].Value = pay.pay_amt;
                            // pay_name is written only on insert, so later updates for the same
                            // key keep the name stored by the first item.
                            parameters[5].Value = pay.pay_name;
                            db.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                        }
                    }
                    // The commit runs once, after every item is written. With an empty list the
                    // loop does nothing and the commit changes nothing. A null list throws at the
                    // foreach and lands in the catch block.
                    db.CommitTransaction();
                }
                catch (Exception ex)
                {
                    // A failure on any item undoes every row written earlier in this call. The
                    // exception is logged and rethrown to the caller.
                    db.RollbackTransaction();
                    Log.WriteLog(typeof(DalVipPay), ex);
                    throw;
                }
               
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void AddVipPay(int softid, string deal_no, List<vip_pay> pays)
        {
            // Takes pay_type from each item instead of a shared argument, so one call can write
            // rows of several pay types for the same deal.
            StringBuilder strSql = new StringBuilder();
            SQLiteParameter[] parameters = null;
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Sale))
            {

                try
                {
                    db.OpenConnection();
                    foreach (vip_pay pay in pays)
                    {
                        // The lookup key uses the item's own pay_type. The same value must go into
                        // the update and insert parameters below, so that the row checked is the
                        // row changed.
                        if (Exists(softid, deal_no, pay.pay_type, pay.pay_way))
                        { 
                        //更新
                            strSql = new StringBuilder();
                            strSql.Append("update pos_t_vip_pay ");
                            // Same accumulation as the other overload: the item's amount is added
                            // onto the stored total, and the count rises by one for each matching
                            // item.
                            strSql.Append("set pay_amt=pay_amt+@pay_amt,pay_count=pay_count+1  ");
                            strSql.Append("where softid=@softid and deal_no=@deal_no and pay_type=@pay_type and pay_way=@pay_way");
                            parameters = new SQLiteParameter[]{			
							new SQLiteParameter("@softid", DbType.Int32,4),
							new SQLiteParameter("@deal_no", DbType.String,20),
							new SQLiteParameter("@pay_type", DbType.String,2),
							new SQLiteParameter("@pay_way", DbType.String,3),
							new SQLiteParameter("@pay_amt", DbType.Decimal,8)};
                            parameters[0].Value = softid;
                            parameters[1].Value = deal_no;
                            parameters[2].Value = pay.pay_type;
                            parameters[3].Value = pay.pay_way;
                            parameters[4].Value = pay.pay_amt;
                            db.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                        }
                        else
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_vip_pay(");
                            strSql.Append("softid,deal_no,pay_type,pay_way,pay_amt,pay_name)");
                            strSql.Append(" values (");
                            strSql.Append("@softid,@deal_no,@pay_type,@pay_way,@pay_amt,@pay_name)");
                            parameters = new SQLiteParameter[]{					
							new SQLiteParameter("@softid", DbType.Int32,4),
							new SQLiteParameter("@deal_no", DbType.String,20),
							new SQLiteParameter("@pay_type", DbType.String,2),
							new SQLiteParameter("@pay_way", DbType.String,3),
							new SQLiteParameter("@pay_amt", DbType.Decimal,8),
							new SQLiteParameter("@pay_name", DbType.String,60)};
                            parameters[0].Value = softid;
                            parameters[1].Value = deal_no;
                            parameters[2].Value = pay.pay_type;
                            parameters[3].Value = pay.pay_way;
                            parameters[4].Value = pay.pay_amt;
                            parameters[5].Value = pay.pay_name;
                            db.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                        }
                    }
                    // As above, a single commit covers all items of the call, and an empty list
                    // commits without writing anything.
                    db.CommitTransaction();
                }
                catch (Exception ex)
                {
                    // Every row from this call is rolled back together. The error is logged and
                    // rethrown to the caller.
                    db.RollbackTransaction();
                    Log.WriteLog(typeof(DalVipPay), ex);
                    throw;
                }

            }
        }
        #endregion  BasicMethod
    }
}
