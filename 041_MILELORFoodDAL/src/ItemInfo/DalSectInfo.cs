/*
 * Keeps shift (sect) records per store and works out which shift a time of day belongs to. Exists,
 * insert, update, delete and the paged list use table bi_sectinfo, while the shift lookups and the
 * load for redis read table bi_sect. Time lookups compare only the HH:mm:ss part: they first take
 * the latest shift that has already started, and if none has started yet they fall back to the
 * latest start of all, the last shift of the day.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using MySql.Data.MySqlClient;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Linq;

namespace MILELOR.Food.DAL.ItemInfo
{
    public class DalSectInfo : SectInfoCommon, IDalSectInfo
    {
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="sect_no"></param>
        /// <returns></returns>
        public bool Exists(string sect_no)
        {
            // Checks every store: a sect_no used by any store counts as existing.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_sectinfo");
            strSql.Append(" where sect_no=@sect_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@sect_no", MySqlDbType.VarChar,2)			};
            parameters[0].Value = sect_no;

            return DBHelperMySQL.Exists(strSql.ToString(), parameters);
        }

        public bool Exists(int softid, string sect_no)
        {
            // The check is limited to the given store.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_sectinfo");
            strSql.Append(" where softid=@softid and sect_no=@sect_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,11),
					new MySqlParameter("@sect_no", MySqlDbType.VarChar,2)			};
            parameters[0].Value = softid;
            parameters[1].Value = sect_no;

            return DBHelperMySQL.Exists(strSql.ToString(), parameters);
        }


        #region 推SQL数据

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(bi_sectinfoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_sectinfo(");
            // The insert writes the softid column with the row.
            strSql.Append("sect_no,sect_name,start_time,sect_memo,last_date,last_change,softid)");
            strSql.Append(" values (");
            strSql.Append("@sect_no,@sect_name,@start_time,@sect_memo,@last_date,@last_change,@softid)");
            MySqlParameter[] parameters = {
					new MySqlParameter("@sect_no", MySqlDbType.VarChar,2),
					new MySqlParameter("@sect_name", MySqlDbType.VarChar,100),
					new MySqlParameter("@start_time", MySqlDbType.DateTime),
					new MySqlParameter("@sect_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),new MySqlParameter("@last_change", MySqlDbType.Int32,4),
					new MySqlParameter("@softid", MySqlDbType.Int32,11)			                            };
            parameters[0].Value = model.sect_no;
            parameters[1].Value = model.sect_name;
            parameters[2].Value = model.start_time;
            parameters[3].Value = model.sect_memo;
            // last_date is always the current time, while last_change is taken as the caller set
            // it, unlike the brand update, which asks DalCommand for it.
            parameters[4].Value = DateTimeEx.GetNowLongDate;
            parameters[5].Value = model.last_change;
            parameters[6].Value = model.softid;

            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(bi_sectinfoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_sectinfo set ");
            strSql.Append("sect_name=@sect_name,");
            strSql.Append("start_time=@start_time,");
            strSql.Append("sect_memo=@sect_memo,");
            strSql.Append("last_date=@last_date,");
            strSql.Append("last_change=@last_change");

            // The update matches by store and sect_no, so only this store's row is changed.
            strSql.Append(" where softid=@softid and sect_no=@sect_no ");
            // Parameters bind by name, so sect_no and softid can sit at the end of the array
            // though they appear only in the WHERE clause.
            MySqlParameter[] parameters = {
					new MySqlParameter("@sect_name", MySqlDbType.VarChar,100),
					new MySqlParameter("@start_time", MySqlDbType.DateTime),
					new MySqlParameter("@sect_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@last_change", MySqlDbType.Int32,4),					
					new MySqlParameter("@sect_no", MySqlDbType.VarChar,2),
					new MySqlParameter("@softid", MySqlDbType.Int32,11)
                                        };

            parameters[0].Value = model.sect_name;
            parameters[1].Value = model.start_time;
            parameters[2].Value = model.sect_memo;
            parameters[3].Value = DateTimeEx.GetNowLongDate;
            parameters[4].Value = model.last_change;
            parameters[5].Value = model.sect_no;
            parameters[6].Value = model.softid;

            // False when this store has no row with the sect_no, so updating a missing shift
            // inserts nothing.
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string sect_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_sectinfo ");
            // This deletes a matching sect_no in every store.
            strSql.Append(" where sect_no=@sect_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@sect_no", MySqlDbType.VarChar,2)			};
            parameters[0].Value = sect_no;

            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int softid, string sect_no)
        {
            // Only the given store's row is deleted.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_sectinfo ");
            strSql.Append(" where softid=@softid and sect_no=@sect_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,11),
					new MySqlParameter("@sect_no", MySqlDbType.VarChar,2)			};
            parameters[0].Value = softid;
            parameters[1].Value = sect_no;

            return DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0;
        }
        #endregion 
        /// <summary>
        /// 获取班次时段
        /// </summary>
        /// <returns></returns>
        public string GetSectTime(int softid)
        {
            StringBuilder strWhere = new StringBuilder();
            // Gives the store's earliest start_time from bi_sect as text: ascending order with
            // LIMIT 1 keeps only the first.
            strWhere.Append(" select start_time from bi_sect ");
            strWhere.AppendFormat("  where softid={0} order by start_time LIMIT 1 ", softid);
            return DBHelperMySQL.GetSingle(strWhere.ToStringEx()).ToStringEx();
        }
        /// <summary>
        /// 通过编码得到班次名称
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetSectName(int softid, string code)
        {
            string retValue = string.Empty;
            // A null code becomes an empty string before escaping; the code is quoted in the SQL
            // while softid, an int, goes in as digits.
            object value = DBHelperMySQL.GetSingle(string.Format("select sect_name from bi_sect where  softid={0} and sect_no='{1}'  LIMIT 1", softid, MySql.Data.MySqlClient.MySqlHelper.EscapeString(code ?? string.Empty)));
            // No row and an empty name both give an empty string, so callers never get null.
            if (value != null && value.ToString() != "")
            {
                retValue = value.ToString();
            }

            return retValue;
        }

        /// <summary>
        /// 判断时间是否在先前的班次
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool GetSect(int softid, DateTime dt)
        {
            // Only whether some shift has started by dt's time of day is tested: with shifts at
            // 08:00 and 16:00, 07:30 finds none and gives false, while 09:00 finds the 08:00 shift
            // and gives true. The date part of dt is ignored.
            if (string.IsNullOrWhiteSpace(DBHelperMySQL.GetSingle(string.Format(@"SELECT sect_no FROM bi_sect bs 
                                                     WHERE softid={0} and CAST('{1}' AS TIME) >= CAST(bs.start_time AS TIME) 
                                                     ORDER BY CAST(bs.start_time AS TIME) DESC", softid, dt.ToString("HH:mm:ss"))).ToStringEx()))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 根据时间得到那个班次
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>

        public string GetSect(int softid)
        {
            // Shifts that started at or before the current time from DateTimeEx.GetNowLongTime,
            // latest start first, so the top row is the running shift: with starts 08:00 and
            // 16:00, at 10:00 the 08:00 shift comes first.
            string sql = string.Format("SELECT sect_no FROM bi_sect bs  WHERE softid={0} and CAST('{1}' AS TIME) >= CAST(bs.start_time AS TIME) ORDER BY CAST(bs.start_time AS TIME) DESC", softid, DateTimeEx.GetNowLongTime);
            if (string.IsNullOrWhiteSpace(DBHelperMySQL.GetSingle(sql).ToStringEx()))
            {
                // Nothing has started yet today, e.g. at 06:00: the query then takes shifts
                // starting later, again latest first, giving the 16:00 shift, the last one of the
                // day.
                sql = string.Format("SELECT sect_no FROM bi_sect bs WHERE softid={0} and CAST('{1}' AS TIME) < CAST(bs.start_time AS TIME) ORDER BY CAST(bs.start_time AS TIME) DESC", softid, DateTimeEx.GetNowLongTime);
            }
            // When the first query found a shift, sql is unchanged here and that query runs a
            // second time to produce the result.
            return DBHelperMySQL.GetSingle(sql).ToStringEx();
        }

        /// <summary>
        /// 根据时间得到那个班次
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public bi_sectinfoParam GetSectModel(int softid)
        {
            // Same choice as GetSect(softid), but whole rows are read and mapped, so the caller
            // gets every shift field.
            string sql = string.Format("SELECT * FROM bi_sect bs  WHERE softid={0} and CAST('{1}' AS TIME) >= CAST(bs.start_time AS TIME) ORDER BY CAST(bs.start_time AS TIME) DESC", softid, DateTimeEx.GetNowLongTime);

            DataTable dt = DBHelperMySQL.QueryTable(sql);
            // Only an empty first result switches to the later-start query; either way the chosen
            // query is run again below.
            if (dt == null || dt.Rows.Count == 0)
            {

                sql = string.Format("SELECT * FROM bi_sect bs WHERE softid={0} and CAST('{1}' AS TIME) < CAST(bs.start_time AS TIME) ORDER BY CAST(bs.start_time AS TIME) DESC", softid, DateTimeEx.GetNowLongTime);
            }
            List<bi_sectinfoParam> lst = ToModel(DBHelperMySQL.QueryTable(sql));
            // The first row is the latest start by the DESC order; with no shift rows at all an
            // empty model is returned, so the result is never null.
            if (lst != null && lst.Count > 0) return lst.First<bi_sectinfoParam>();
            return new bi_sectinfoParam();
        }

        /// <summary>
        /// 查询班次
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public PageQueryResult GetPageLst(bi_sectinfoParam criteria)
        {
            PageQueryParam ePageQuery = new PageQueryParam();

            StringBuilder strWhere = new StringBuilder();

            ePageQuery.iPageIndex = criteria.iPageIndex;//开始行数
            ePageQuery.iPageSize = criteria.iPageSize;//结束行数
            ePageQuery.sFiled = "   sect_no, sect_name, start_time, sect_memo";//获取列
            ePageQuery.sTableName = "bi_sectinfo";//查询表名
            //三个查询条件

            strWhere.AppendFormat(" and softid={0}", criteria.softid);//店铺

            if (!String.IsNullOrWhiteSpace(criteria.sect_name))//班次
            {
                // The name box matches sect_name or sect_no anywhere in the text, while the
                // sect_no box below is a prefix match: "1" finds 1, 10 and 12.
                strWhere.AppendFormat(" and (sect_name like'%{0}%' or sect_no like'%{0}%') ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(criteria.sect_name));
            }
            if (!string.IsNullOrWhiteSpace(criteria.sect_no))
            {
                strWhere.AppendFormat(" and sect_no like '{0}%' ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(criteria.sect_no));
            }
            ePageQuery.sOverKey = "sect_no";//中止列
            ePageQuery.sOrderBy = "sect_no";//排序
            ePageQuery.sWhere = strWhere.ToStringEx();//条件
            ePageQuery.softid = criteria.softid;

            try
            {
                // The page result is returned as it comes back, with rows left as a table for the
                // caller.
                return DalCommand.GetPageData(ePageQuery, false);
            }
            catch (Exception ex)
            {
                // The WHERE fragment is logged with the exception, and the exception then goes
                // back to the caller.
                Log.WriteLog(typeof(DalSup), ex + ";sql=" + strWhere.ToStringEx());
                throw ex;
            }

        }

        #region 推redis数据

        /// <summary>
        /// 读取redis数据
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public List<bi_sectinfoParam> GetRedisData(int softid)
        {
            List<bi_sectinfoParam> list = new List<bi_sectinfoParam>();
            try
            {
                //查询出对应的数据
                StringBuilder strbSql = new StringBuilder();
                strbSql.Append("select  *  ");
                strbSql.Append("from  bi_sect a  ");
                // Every shift of the store is read from bi_sect, with no time filter.
                strbSql.Append("where  a.softid =@softid ");

                MySqlParameter[] mySqlParams ={

                   new MySqlParameter("@softid", MySqlDbType.Int32,11)
                };
                mySqlParams[0].Value = softid;

                DataTable dt = DBHelperMySQL.QueryTable(strbSql.ToString(), mySqlParams);
                list = ToModel(dt);
            }
            catch (Exception ex)
            {
                // A failure is logged and not rethrown, so the caller receives the empty list
                // created above.
                Log.WriteLog(this.GetType(), ex);
            }
            return list;
        }
        #endregion
    }
}
