/*
 * Stores and reads dining time periods for each softid. Add, Update and Delete write the
 * bi_sectinfo table and report success when at least one row is affected, while the period lookups
 * read bi_sect and choose periods by comparing only the time of day against each start_time. The
 * overloads without a softid always throw, because every query is scoped to a softid and each
 * DbHelper is created for it. GetSect(int) and GetSectModel share one rule: the current period is
 * the latest one started at or before now, and before the day's first start they take the
 * latest-starting period instead.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.DBUtility;

namespace MILELOR.Food.DAL.ZalmeRia.ItemInfo
{
    /// <summary>
    /// 时段访问
    /// </summary>
    public class DalSectInfo : SectInfoCommon, IDalSectInfo
    {
        /// <summary>
        /// Fails at once: without a softid the lookup cannot be scoped, so callers must use the
        /// two-argument overload.
        /// </summary>
        public bool Exists(string sect_no)
        {
            throw new Exception("缺少softid");
        }
        public bool Exists(int softid, string sect_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_sectinfo");
            // The count is scoped to this softid, so a sect_no that exists only under another
            // softid is not seen.
            strSql.Append(" where sect_no=@sect_no and softid=@softid ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sect_no", SqlDbType.VarChar,2)			};
            parameters[0].Value = softid;
            parameters[1].Value = sect_no;
            DbHelper dbHelper = new DbHelper(softid);
            return dbHelper.Exists(strSql.ToString(), parameters);
        }

        public bool Add(bi_sectinfoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_sectinfo(");
            strSql.Append("softid,sect_no,sect_name,start_time,sect_memo,last_date,last_change)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sect_no,@sect_name,@start_time,@sect_memo,@last_date,@last_change)");
            // SqlClient matches parameters to the SQL by name, so their order in the array does
            // not need to follow the column list.
            SqlParameter[] parameters = {
					new SqlParameter("@sect_no", SqlDbType.VarChar,2),
					new SqlParameter("@sect_name", SqlDbType.VarChar,100),
					new SqlParameter("@start_time", SqlDbType.DateTime),
					new SqlParameter("@sect_memo", SqlDbType.VarChar,100),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int),
                    new SqlParameter("@softid", SqlDbType.Int)};
            parameters[0].Value = model.sect_no;
            parameters[1].Value = model.sect_name;
            parameters[2].Value = model.start_time;
            parameters[3].Value = model.sect_memo;
            // last_date is stamped from DateTimeEx.GetNowLongDate rather than taken from the
            // model.
            parameters[4].Value = DateTimeEx.GetNowLongDate;
            parameters[5].Value = model.last_change;
            parameters[6].Value = model.softid;
            DbHelper dbHelper = new DbHelper(model.softid);
            // Returns false when the insert affects no rows.
            if (dbHelper.ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            return false;
        }

        public bool Update(bi_sectinfoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_sectinfo set ");
            strSql.Append("sect_name=@sect_name,");
            strSql.Append("start_time=@start_time,");
            strSql.Append("sect_memo=@sect_memo,");
            strSql.Append("last_date=@last_date,");
            strSql.Append("last_change=@last_change");
            // Rows are keyed by sect_no plus softid. False is returned when no such period exists,
            // because then no row is updated.
            strSql.Append(" where sect_no=@sect_no and softid=@softid ");
            SqlParameter[] parameters = {
					new SqlParameter("@sect_name", SqlDbType.VarChar,100),
					new SqlParameter("@start_time", SqlDbType.DateTime),
					new SqlParameter("@sect_memo", SqlDbType.VarChar,100),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int),
					new SqlParameter("@sect_no", SqlDbType.VarChar,2),
					new SqlParameter("@softid", SqlDbType.Int)};

            parameters[0].Value = model.sect_name;
            parameters[1].Value = model.start_time;
            parameters[2].Value = model.sect_memo;
            // As in Add, last_date is stamped again on every update, whatever the model holds.
            parameters[3].Value = DateTimeEx.GetNowLongDate;
            parameters[4].Value = model.last_change;
            parameters[5].Value = model.sect_no;
            parameters[6].Value = model.softid;

            DbHelper dbHelper = new DbHelper(model.softid);
            if (dbHelper.ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fails at once for the same reason as the one-argument Exists: no softid, no scope.
        /// </summary>
        public bool Delete(string sect_no)
        {
            throw new Exception("缺少softid");
        }
        public bool Delete(int softid, string sect_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_sectinfo ");
            strSql.Append(" where sect_no=@sect_no and softid=@softid  ");
            SqlParameter[] parameters = {
					new SqlParameter("@sect_no", SqlDbType.VarChar,2),
                    new SqlParameter("@softid", SqlDbType.Int)			};
            parameters[0].Value = sect_no;
            parameters[1].Value = softid;
            DbHelper dbHelper = new DbHelper(softid);
            // Returns false when nothing matched both the period number and the softid.
            if (dbHelper.ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            return false;
        }

        public string GetSectTime(int softid)
        {
            StringBuilder strSql = new StringBuilder();
            // Ascending order with top 1 gives the earliest start_time among the softid's periods;
            // for example, starts at 06:00 and 17:00 give 06:00.
            strSql.Append(" select top 1 start_time from bi_sect ");
            strSql.AppendFormat("  where softid={0} order by start_time", softid);
            DbHelper dbHelper = new DbHelper(softid);
            return Utils.ToStringEx(dbHelper.GetSingle(Utils.ToStringEx(strSql)));
        }
        public string GetSectName(int softid, string code)
        {
            string sectName = string.Empty;
            string sql = string.Format("select top 1 sect_name from bi_sect where  softid={0} and sect_no=@sect_no",softid);
            SqlParameter[] parameters = {
					new SqlParameter("@sect_no", SqlDbType.VarChar)			};
            // A null code is sent as an empty string.
            parameters[0].Value = code ?? string.Empty;
            DbHelper dbHelper = new DbHelper(softid);
            object result = dbHelper.GetSingle(sql, parameters);
            // A null or empty result leaves the name as an empty string, so callers never get
            // null.
            if (result != null && result.ToString() != "")
            {
                sectName = result.ToString();
            }
            return sectName;
        }
        /// <summary>
        /// 判断是否已经开启了当前时段
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool GetSect(int softid ,DateTime dt)
        {
            // Only the time of day of dt is compared, as HH:mm:ss against each start_time cast to
            // TIME. For example, with periods starting at 06:00 and 11:00, a dt of 05:30 finds no
            // row and returns false, while 12:00 returns true.
            string sql = string.Format(@"SELECT sect_no FROM bi_sect bs 
                                                     WHERE softid={0} and CAST('{1}' AS TIME) >= CAST(bs.start_time AS TIME) 
                                                     ORDER BY CAST(bs.start_time AS TIME) DESC", softid, dt.ToString("HH:mm:ss"));
            DbHelper dbHelper = new DbHelper(softid);
            string result = Utils.ToStringEx(dbHelper.GetSingle(sql));
            if (string.IsNullOrWhiteSpace(result))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取当前时段
        /// </summary>
        /// <returns></returns>
        public string GetSect(int softid)
        {
            // Picks the latest period that started at or before the time from
            // DateTimeEx.GetNowLongTime; for example, with starts at 06:00, 11:00 and 17:00, a
            // time of 12:30 gives the 11:00 period.
            string sql = string.Format("SELECT sect_no FROM bi_sect bs  WHERE softid={0} and CAST('{1}' AS TIME) >= CAST(bs.start_time AS TIME) ORDER BY CAST(bs.start_time AS TIME) DESC", softid, DateTimeEx.GetNowLongTime);
            DbHelper dbHelper = new DbHelper(softid);
            string result = Utils.ToStringEx(dbHelper.GetSingle(sql));
            // An empty result means the time comes before every start. The fallback then takes the
            // periods starting later, latest first, so at 03:00 the 17:00 period is chosen as the
            // last one to have started.
            if (string.IsNullOrWhiteSpace(result))
            {
                sql = string.Format("SELECT sect_no FROM bi_sect bs WHERE softid={0} and CAST('{1}' AS TIME) < CAST(bs.start_time AS TIME) ORDER BY CAST(bs.start_time AS TIME) DESC", softid, DateTimeEx.GetNowLongTime);
            }
            // Runs whichever query sql now holds; when the first query had a result, that same
            // query is simply run again.
            return Utils.ToStringEx(dbHelper.GetSingle(sql));
        }

        /// <summary>
        /// 获取当前时段
        /// </summary>
        /// <returns></returns>
        public MILELOR.Food.Model.bi_sectinfoParam GetSectModel(int softid)
        {
            DbHelper dbHelper = new DbHelper(softid);
            // Same selection rule as GetSect(int), but every column is read so that the whole
            // period row can be mapped.
            string sql = string.Format("SELECT * FROM bi_sect bs  WHERE softid={0} and CAST('{1}' AS TIME) >= CAST(bs.start_time AS TIME) ORDER BY CAST(bs.start_time AS TIME) DESC", softid, DateTimeEx.GetNowLongTime);
            DataTable dt = dbHelper.QueryTable(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                sql = string.Format("SELECT * FROM bi_sect bs WHERE softid={0} and CAST('{1}' AS TIME) < CAST(bs.start_time AS TIME) ORDER BY CAST(bs.start_time AS TIME) DESC", softid, DateTimeEx.GetNowLongTime);
            }
            Log.WriteDebug("SQL:" + sql);
            // The query chosen above is run again and mapped through the inherited ToModel.
            List<bi_sectinfoParam> models = base.ToModel(dbHelper.QueryTable(sql));
            if (models != null && models.Count > 0)
            {
                Log.WriteDebug(string.Format("条数:{0}", models.Count));
                // The first model is the selected period because of the descending start_time
                // order.
                return models.First();
            }
            else
            {
                Log.WriteDebug("条数:0");
            }
            // When the softid has no periods at all, an empty model is returned instead of null.
            return new bi_sectinfoParam();
        }


        public PageQueryResult GetPageLst(bi_sectinfoParam criteria)
        {
            PageQueryParam param = new PageQueryParam();
            StringBuilder strWhere = new StringBuilder();
            param.iPageIndex = criteria.iPageIndex;
            param.iPageSize = criteria.iPageSize;
            param.sFiled = "   sect_no, sect_name, start_time, sect_memo";
            param.sTableName = "bi_sectinfo";
            strWhere.AppendFormat(" and softid={0}", criteria.softid);
            if (!string.IsNullOrWhiteSpace(criteria.sect_name))
            {
                // Single quotes are doubled so the search text stays inside the SQL string
                // literal. The text matches anywhere in either the name or the number.
                strWhere.AppendFormat(" and (sect_name like'%{0}%' or sect_no like'%{0}%') ", criteria.sect_name.Replace("'", "''"));
            }
            if (!string.IsNullOrWhiteSpace(criteria.sect_no))
            {
                // sect_no is a prefix match; for example, '1' matches both '1' and '12'.
                strWhere.AppendFormat(" and sect_no like '{0}%' ", criteria.sect_no.Replace("'", "''"));
            }
            param.sOverKey = "sect_no";
            param.sOrderBy = "sect_no";
            //查询条件
            param.sWhere = Utils.ToStringEx(strWhere);
            param.softid = criteria.softid;
            try
            {
                // Rows are paged and ordered by sect_no, using the page index and page size from
                // the criteria.
                return SrvCommand.GetPageData(param);
            }
            catch (Exception err)
            {
                // The where fragment is logged together with the error before the error is
                // rethrown.
                Log.WriteLog(typeof(DalSup), err + ";sql=" + Utils.ToStringEx(strWhere));
                throw err;
            }
        }
        /// <summary>
        /// 获取REDIS需要的数据
        /// </summary>
        public List<bi_sectinfoParam> GetRedisData(int softid)
        {
            List<bi_sectinfoParam> result = new List<bi_sectinfoParam>();
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("select  *  ");
                sb.Append("from  bi_sect a  ");
                sb.Append("where  a.softid =@softid ");


                // The softid parameter takes its SQL type from the int value it is given.
                SqlParameter[] parameters ={
                   new SqlParameter("@softid",softid)
                    
                };
                DataTable dt;
                DbHelper dbHelper = new DbHelper(softid);
                dt = dbHelper.QueryTable(sb.ToString(), parameters);
                // On failure the error is logged and passed on to the caller.
                result = this.ToModel(dt);
            }
            catch (Exception err)
            {
                Log.WriteLog(this.GetType(), err);
                throw;
            }
            return result;
        }

    }
}
