/*
 * Manages per-terminal sale flow numbers in pos_t_sheetno, keyed by softid, branch_no, jh_no and
 * oper_date, and keeps a sheet-number log in sheetNoLog. GetFlowId reads the current counter. Add
 * acts as an upsert by calling Update and inserting only when no row matched, UpdateSheetNo bumps
 * the counter inside the database, and AddSheetNo inserts without checking. The log methods scope
 * every row to SysPara.softid, catch and log their own errors, and report them as false. Each
 * method opens its own DbHelperSQLite on the default target, so calls share no connection or
 * transaction.
 */
using System;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.Globalization;
using MILELOR.DBUtility;
using MILELOR.Cloud.POS.Model;
namespace MILELOR.Cloud.POS.DAL
{
    public class DalSheetNo
    {
        #region 流水号
        ///<summary>
        ///获取单笔销售流水号
        ///</summary>
        ///<param name="softid">子系统编号</param>
        ///<param name="branch_no">所在门店</param>
        ///<param name="jh_no">机号</param>
        ///<param name="oper_date">操作日期</param>
        ///<returns>流水号</returns>
        public object GetFlowId(int? softid, string branch_no, string jh_no, string oper_date)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite())
            {
                strSql.Append("select flow_id from pos_t_sheetno ");
                // oper_date is bound as a string, so the match is plain text equality; the caller
                // must pass it in the same format that Add or AddSheetNo stored.
                strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date ");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32),
					new SQLiteParameter("@branch_no", DbType.String,15),
					new SQLiteParameter("@jh_no", DbType.String,4),
					new SQLiteParameter("@oper_date", DbType.String,10)
                                              };
                parameters[0].Value = softid;
                parameters[1].Value = branch_no;
                parameters[2].Value = jh_no;
                parameters[3].Value = oper_date;

                // Returns GetSingle's scalar unconverted, so the caller decides how to treat a key
                // that has no row.
                return db.GetSingle(strSql.ToString(), parameters);
            }
        }

        ///<summary>
        ///获取抓取销售单次数(当天)
        ///</summary>
        ///<param name="softid">子系统编号</param>
        ///<param name="jh_no">机号</param>
        ///<returns>抓取次数</returns>
        public int GetFetchSaleNum(int? softid, string jh_no)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite())
            {
                strSql.Append("select count(1) from pos_master ");
                // Counts only sheet_type '21' rows. deal_no comes from SysPara.DealNo rather than
                // from an argument, so the count follows whatever that global value holds at call
                // time.
                strSql.Append(" where softid=@softid  and jh_no=@jh_no and deal_no=@deal_no  and sheet_type='21'");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32),
					new SQLiteParameter("@jh_no", DbType.String,4),
					new SQLiteParameter("@deal_no", DbType.String,10)
                                              };
                parameters[0].Value = softid;
                parameters[1].Value = jh_no;
                parameters[2].Value = SysPara.DealNo;

                return Utility.Utils.ToIntEx(db.GetSingle(strSql.ToString(), parameters));
            }
        }
        #endregion
        /// <summary>
        /// 添加销售流水号
        /// </summary>
        public bool Add(MILELOR.Cloud.POS.Model.pos_t_sheetno model)
        {
            StringBuilder strSql = new StringBuilder();
            // Update runs first, and if it changed at least one row the existing counter is
            // overwritten and no insert happens; otherwise a row is inserted with the same values.
            // The two steps use separate helpers with no transaction spanning them, and an
            // exception from Update propagates to the caller.
            if (Update(model))
            {
                return true;
            }
            using (DbHelperSQLite db = new DbHelperSQLite())
            {
                strSql.Append("insert into pos_t_sheetno(");
                strSql.Append("softid,branch_no,jh_no,oper_date,flow_id,memo)");
                strSql.Append(" values (");
                strSql.Append("@softid,@branch_no,@jh_no,@oper_date,@flow_id,@memo)");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32),
					new SQLiteParameter("@branch_no", DbType.String,15),
					new SQLiteParameter("@jh_no", DbType.String,4),
					new SQLiteParameter("@oper_date", DbType.String,10),
					new SQLiteParameter("@flow_id", DbType.Int32,4),
					new SQLiteParameter("@memo", DbType.String,100)};
                parameters[0].Value = model.softid;
                parameters[1].Value = model.branch_no;
                parameters[2].Value = model.jh_no;
                parameters[3].Value = model.oper_date;
                parameters[4].Value = model.flow_id;
                parameters[5].Value = model.memo;

                return db.ExecuteNonQuery(strSql.ToString(), parameters) > 0;
            }
        }

        /// <summary>
        /// 更新销售流水号
        /// </summary>
        public bool Update(MILELOR.Cloud.POS.Model.pos_t_sheetno model)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite())
            {
                // Overwrites flow_id and memo with the model's values, while the four key columns
                // are only matched and never changed. Returns false when no row has that key,
                // which is the result Add relies on.
                strSql.Append("update pos_t_sheetno set ");
                strSql.Append("flow_id=@flow_id,");
                strSql.Append("memo=@memo");
                strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date ");
                // The array order differs from the order in the SQL text; this works because the
                // parameters are bound by name.
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,6),
					new SQLiteParameter("@flow_id", DbType.Int32,4),
					new SQLiteParameter("@memo", DbType.String,100),
					new SQLiteParameter("@branch_no", DbType.String,15),
					new SQLiteParameter("@jh_no", DbType.String,4),
					new SQLiteParameter("@oper_date", DbType.String,10)};
                parameters[0].Value = model.softid;
                parameters[1].Value = model.flow_id;
                parameters[2].Value = model.memo;
                parameters[3].Value = model.branch_no;
                parameters[4].Value = model.jh_no;
                parameters[5].Value = model.oper_date;

                return db.ExecuteNonQuery(strSql.ToString(), parameters) > 0;
            }
        }

        /// <summary>
        /// 销售流水号加一
        /// </summary>
        public bool UpdateSheetNo(MILELOR.Cloud.POS.Model.pos_t_sheetno model)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite())
            {
                strSql.Append("update pos_t_sheetno set ");
                // The increment happens in the database, so model.flow_id is ignored; for example,
                // a stored 7 becomes 8 whatever the model holds. With no row for the key nothing
                // changes and false is returned, so the row must first exist through Add or
                // AddSheetNo.
                strSql.Append("flow_id=flow_id+1,");
                strSql.Append("memo=@memo");
                strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date ");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,6),
					new SQLiteParameter("@memo", DbType.String,100),
					new SQLiteParameter("@branch_no", DbType.String,15),
					new SQLiteParameter("@jh_no", DbType.String,4),
					new SQLiteParameter("@oper_date", DbType.String,10)};
                parameters[0].Value = model.softid;
                parameters[1].Value = model.memo;
                parameters[2].Value = model.branch_no;
                parameters[3].Value = model.jh_no;
                parameters[4].Value = model.oper_date;

                return db.ExecuteNonQuery(strSql.ToString(), parameters) > 0;
            }
        }

        /// <summary>
        /// 添加销售流水号
        /// </summary>
        public bool AddSheetNo(MILELOR.Cloud.POS.Model.pos_t_sheetno model)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite())
            {
                // A plain insert: unlike Add, it does not try Update first, so it suits keys that
                // have no row yet.
                strSql.Append("insert into pos_t_sheetno(");
                strSql.Append("softid,branch_no,jh_no,oper_date,flow_id,memo)");
                strSql.Append(" values (");
                strSql.Append("@softid,@branch_no,@jh_no,@oper_date,@flow_id,@memo)");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32),
					new SQLiteParameter("@branch_no", DbType.String,15),
					new SQLiteParameter("@jh_no", DbType.String,4),
					new SQLiteParameter("@oper_date", DbType.String,10),
					new SQLiteParameter("@flow_id", DbType.Int32,4),
					new SQLiteParameter("@memo", DbType.String,100)};
                parameters[0].Value = model.softid;
                parameters[1].Value = model.branch_no;
                parameters[2].Value = model.jh_no;
                parameters[3].Value = model.oper_date;
                parameters[4].Value = model.flow_id;
                parameters[5].Value = model.memo;

                return db.ExecuteNonQuery(strSql.ToString(), parameters) > 0;
            }
        }

        /// <summary>
        /// 判断单号日志是否存在
        /// </summary>
        public bool ExsistSheetNoLog(string sheet_no)
        {
            StringBuilder strSql = new StringBuilder();
            bool result = false;
            try
            {
                using (DbHelperSQLite db = new DbHelperSQLite())
                {
                    // Any count above zero means at least one log row exists for the sheet,
                    // whichever sheettype it has.
                    strSql.Append("select count(1) sc from sheetNoLog where softid=@softid and sheet_no=@sheet_no");
                    SQLiteParameter[] parameters = {
					        new SQLiteParameter("@softid", SysPara.softid),
					        new SQLiteParameter("@sheet_no", sheet_no)};
                  result =MILELOR.Utility.Utils.ToIntEx(db.GetSingle(strSql.ToString(), parameters))>0;

                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so false means either that no log row exists or
                // that the query failed.
                Utility.Log.WriteLog(this.GetType(), e);
            }
            return result;
        }
        
        /// <summary>
        /// 添加单号日志
        /// </summary>
        public bool AddSheetNoLog(string sheet_no)
        {
            StringBuilder strSql = new StringBuilder();
            bool result = false;
            try
            {
                using (DbHelperSQLite db = new DbHelperSQLite())
                {
                    // The transaction starts before the parameters are built, so even a failure in
                    // sheet_no.Replace, such as a null sheet_no, is caught below and rolled back.
                    db.BeginTransaction();
                    try
                    {
                        SQLiteParameter[] parameters = {
					        new SQLiteParameter("@softid", DbType.Int32),
					        new SQLiteParameter("@sheet_no", DbType.String,20)};
                        parameters[0].Value = SysPara.softid;
                        // Single quotes are removed before binding, so "A'1" is stored as "A1".
                        parameters[1].Value = sheet_no.Replace("'","");

                        strSql.Append("insert into sheetNoLog(");
                        strSql.Append("softid,sheet_no,sheettype,oper_date)");
                        strSql.Append(" values (");
                        // The timestamp is formatted into the SQL text as yyyy-MM-dd HH:mm:ss,
                        // independent of machine settings.
                        strSql.Append(string.Format(CultureInfo.InvariantCulture, "@softid,@sheet_no,'0','{0:yyyy-MM-dd HH:mm:ss}')",DateTime.Now));
                        // The same parameter array serves both inserts, so the '0' and '1' rows
                        // carry an identical softid and sheet_no; only sheettype and the
                        // separately read DateTime.Now differ.
                        db.ExecuteSqlTran(strSql.ToString(),parameters);

                        strSql = new StringBuilder();
                        strSql.Append("insert into sheetNoLog(");
                        strSql.Append("softid,sheet_no,sheettype,oper_date)");
                        strSql.Append(" values (");
                        strSql.Append(string.Format(CultureInfo.InvariantCulture, "@softid,@sheet_no,'1','{0:yyyy-MM-dd HH:mm:ss}')", DateTime.Now));
                        db.ExecuteSqlTran(strSql.ToString(),parameters);
                        db.CommitTransaction();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        db.RollbackTransaction();
                        // Rethrown only to reach the outer catch, which logs it; the caller sees
                        // false, never the exception.
                        throw ex;
                    }
                }
            }
            catch (Exception e)
            {
                Utility.Log.WriteLog(this.GetType(), e);
            }
            // result is true only when both rows were written.
            return result;
        }
        
        /// <summary>
        /// 删除单号日志
        /// </summary>
        public bool DeleteSheetNoLog(string sheet_no,string sheettype,bool isAutoDel=false)
        {
            bool result = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                using (DbHelperSQLite db = new DbHelperSQLite())
                {
                    strSql.Append(" delete from sheetNoLog ");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                    if (isAutoDel)
                    {
                        // Auto deletion ignores sheettype and removes rows whose oper_date text
                        // sorts at or below the date one month back. Stored values carry a time,
                        // so a row from the cutoff day itself sorts after the bare date string and
                        // is kept; only rows from earlier days are removed.
                        strSql.Append(" and oper_date<='" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") + "' ");
                    }
                    else
                    {
                        strSql.Append(" and sheettype=@sheettype ");
                    }
                    SQLiteParameter[] parameters = {
					        new SQLiteParameter("@softid", DbType.Int32),
					        new SQLiteParameter("@sheet_no", DbType.String,20),
                            new SQLiteParameter("@sheettype", DbType.String,1)};
                    parameters[0].Value =SysPara.softid;
                    parameters[1].Value = sheet_no;
                    parameters[2].Value = sheettype;
                    // True only when at least one row was deleted; zero matches and errors both
                    // give false.
                    result = db.ExecuteNonQuery(strSql.ToString(), parameters) > 0;
                }
            }
            catch (Exception e)
            {
                Utility.Log.WriteLog(this.GetType(), e);
            }
            return result;
        }
    }
}
