/*
 * Reads and writes bi_cmpy_master, one row per partner number within a softid, including the
 * running balance cmpy_debt. Add, both Update overloads, UpdateReverFlow and Delete return a
 * CommandInfo for the caller to execute. The Update overload taking pos_cmpy_flowParam adds a
 * bill's amount to cmpy_debt and UpdateReverFlow subtracts it, while the profile Update leaves the
 * balance alone. GetSelCmpyNo proposes the next number and Exists checks one. Get, GetPageLst and
 * GetRedisData map their query results with ToModel.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;

namespace MILELOR.Food.DAL.ZalmeRia
{
	/// <summary>
	/// 数据库访问类:bi_cmpy_master
	/// </summary>
	public class CmpyMasterManager : CmpyMasterCommon, ICmpyMasterManager
	{
		/// <summary>
		/// 是否存在一条数据
		/// </summary>
		public bool Exists(int softid, string cmpy_no)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from bi_cmpy_master");
			// The check is per softid, so the same cmpy_no under another softid does not count.
			strSql.Append(" where softid=@softid and cmpy_no=@cmpy_no ");
			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@cmpy_no", SqlDbType.VarChar,6)};
            parameters[0].Value = softid;
            parameters[1].Value = cmpy_no;

			return new DbHelper(softid).Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
        public CommandInfo Add(bi_cmpy_master model)
		{
			//数据实体模型
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into bi_cmpy_master(");
			// last_date and last_change come straight from the model; only cmpy_debt is set by
			// this method itself.
			strSql.Append("softid,cmpy_no,cmpy_name,cmpy_py,cmpy_tel,cmpy_addr,cmpy_max,cmpy_memo,last_date,last_change,cmpy_debt)");
			strSql.Append(" values (");
			strSql.Append("@softid,@cmpy_no,@cmpy_name,@cmpy_py,@cmpy_tel,@cmpy_addr,@cmpy_max,@cmpy_memo,@last_date,@last_change,@cmpy_debt)");

			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@cmpy_no", SqlDbType.VarChar,6),
					new SqlParameter("@cmpy_name", SqlDbType.VarChar,60),
					new SqlParameter("@cmpy_py", SqlDbType.VarChar,100),
					new SqlParameter("@cmpy_tel", SqlDbType.VarChar,30),
					new SqlParameter("@cmpy_addr", SqlDbType.VarChar,100),
					new SqlParameter("@cmpy_max", SqlDbType.Decimal,13),
					new SqlParameter("@cmpy_memo", SqlDbType.VarChar,100),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int,4),
                    new SqlParameter("@cmpy_debt", SqlDbType.Decimal,13)};

			parameters[0].Value = model.softid;
			parameters[1].Value = model.cmpy_no;
			parameters[2].Value = model.cmpy_name;
			parameters[3].Value = model.cmpy_py;
			parameters[4].Value = model.cmpy_tel;
			parameters[5].Value = model.cmpy_addr;
			parameters[6].Value = model.cmpy_max;
			parameters[7].Value = model.cmpy_memo;
			parameters[8].Value = model.last_date;
			parameters[9].Value = model.last_change;
            //新增往来单位 欠款设置为0
		    parameters[10].Value = 0;

            return new CommandInfo(strSql.ToStringEx(), parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public CommandInfo Update(bi_cmpy_master model)
		{
			StringBuilder strSql=new StringBuilder();
			// cmpy_debt is not in the SET list, so editing a partner's details keeps its balance.
			// The balance is changed by the two debt updates below.
			strSql.Append("update bi_cmpy_master set ");
			strSql.Append("cmpy_name=@cmpy_name,");
			strSql.Append("cmpy_py=@cmpy_py,");
			strSql.Append("cmpy_tel=@cmpy_tel,");
			strSql.Append("cmpy_addr=@cmpy_addr,");
			strSql.Append("cmpy_max=@cmpy_max,");
			strSql.Append("cmpy_memo=@cmpy_memo,");
			strSql.Append("last_date=@last_date,");
			strSql.Append("last_change=@last_change");
			// softid and cmpy_no only select the row; this statement never rewrites them.
			strSql.Append(" where softid=@softid and cmpy_no=@cmpy_no ");

			SqlParameter[] parameters = {
					new SqlParameter("@cmpy_name", SqlDbType.VarChar,60),
					new SqlParameter("@cmpy_py", SqlDbType.VarChar,100),
					new SqlParameter("@cmpy_tel", SqlDbType.VarChar,30),
					new SqlParameter("@cmpy_addr", SqlDbType.VarChar,100),
					new SqlParameter("@cmpy_max", SqlDbType.Decimal,13),
					new SqlParameter("@cmpy_memo", SqlDbType.VarChar,100),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int,4),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@cmpy_no", SqlDbType.VarChar,6)};

			parameters[0].Value = model.cmpy_name;
			parameters[1].Value = model.cmpy_py;
			parameters[2].Value = model.cmpy_tel;
			parameters[3].Value = model.cmpy_addr;
			parameters[4].Value = model.cmpy_max;
			parameters[5].Value = model.cmpy_memo;
			parameters[6].Value = model.last_date;
			parameters[7].Value = model.last_change;
			parameters[8].Value = model.softid;
			parameters[9].Value = model.cmpy_no;

            return new CommandInfo(strSql.ToStringEx(), parameters);
		}
        /// <summary>
        /// 往来单位欠款随着账单的增加而增加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public CommandInfo Update(pos_cmpy_flowParam model)
        {
            //数据实体模型
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_cmpy_master set ");
            // The addition happens in the database, so the statement builds on whatever balance is
            // stored at that moment. A NULL balance counts as 0, so NULL plus a bill of 50 gives
            // 50.
            strSql.Append("cmpy_debt=isnull(cmpy_debt,0)+@cmpy_debt");
            strSql.Append(" where softid=@softid and cmpy_no=@cmpy_no ");

            SqlParameter[] parameters = {
					new SqlParameter("@cmpy_debt", SqlDbType.Decimal,13),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@cmpy_no", SqlDbType.VarChar,6)};

            // The bill's sheet_amt is the amount added, and a negative amount lowers the balance.
            parameters[0].Value = model.sheet_amt;
            parameters[1].Value = model.softid;
            parameters[2].Value = model.cmpy_no;

            return new CommandInfo(strSql.ToStringEx(), parameters);
        }

        public CommandInfo UpdateReverFlow(pos_cmpy_flowParam model)
        {
            //数据实体模型
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_cmpy_master set ");
            // This is the same statement as the bill update, but with the amount negated: a
            // balance of 120 and a reversed bill of 50 leave 70.
            strSql.Append("cmpy_debt=isnull(cmpy_debt,0)+@cmpy_debt");
            strSql.Append(" where softid=@softid and cmpy_no=@cmpy_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@cmpy_debt", SqlDbType.Decimal,13),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@cmpy_no", SqlDbType.VarChar,6)};
            // Subtracting from 0 flips the sign, so the shared "+@cmpy_debt" SQL takes the amount
            // away.
            parameters[0].Value =0- model.sheet_amt;
            parameters[1].Value = model.softid;
            parameters[2].Value = model.cmpy_no;

            return new CommandInfo(strSql.ToStringEx(), parameters);
        }
	    /// <summary>
		/// 删除一条数据
		/// </summary>
        public CommandInfo Delete(int softId,string cmpyNo)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from bi_cmpy_master ");
			// Only the master row is deleted; the partner's bi_cmpy_detail rows are handled by
			// CmpyDetailManager.Delete with the same keys.
			strSql.Append(" where softid=@softid and cmpy_no=@cmpy_no ");
			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@cmpy_no", SqlDbType.VarChar,6)};
			parameters[0].Value = softId;
			parameters[1].Value = cmpyNo;
            return new CommandInfo(strSql.ToStringEx(), parameters);
		}

	    /// <summary>
		/// 获得数据列表
		/// </summary>
		public List<bi_cmpy_master> Get(int softid,string cmpt_no)
		{
			StringBuilder strSql=new StringBuilder();
			// last_date and last_change are left out of the select list.
			strSql.Append("select cmpy_no,cmpy_name,cmpy_py,cmpy_tel,cmpy_addr,cmpy_max,cmpy_memo,cmpy_debt from bi_cmpy_master ");
			strSql.Append(" where softid=@softid ");

			// A null or blank number returns every partner of the softid.
			if (!string.IsNullOrWhiteSpace(cmpt_no))
			{
			    strSql.Append(" and cmpy_no=@cmpy_no");
			}

			// Both parameters are always sent, even when the SQL has no @cmpy_no. A null number is
			// passed as DBNull.
			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@cmpy_no", SqlDbType.VarChar)
					};
			parameters[0].Value = softid;
			parameters[1].Value = (object)cmpt_no ?? DBNull.Value;
            
		    try
		    {
                DataTable dt = new DbHelper(softid).QueryTable(strSql.ToStringEx(), parameters);
                return ToModel(dt);
		    }
		    catch (Exception ex)
		    {
		        throw ex;
		    }
		   
		}

        public int GetSelCmpyNo(int softid)
        {
            try
            {
                // Gives the next partner number as max+1. cmpy_no is a string column, so it is
                // converted to a number before the max and the +1, which means every existing number must be
                // numeric. With no rows, the result is NULL. Two callers at once can get the same
                // number, so Exists or a unique key has to catch the clash.
                string sql = "select max(cast(isnull(cmpy_no,0) as int))+1 from bi_cmpy_master where softid=" + softid.ToString();

                // No parameters are needed, because softid is formatted into the text as an int.
                object reObj = new DbHelper(softid).GetSingle(sql, new DbParameter[] {});

                return reObj.ToIntEx();
            }
            catch (Exception ex)
            {
                throw ex;
            }
           

        }

        /// <summary>
        /// 获得分页数据
        /// </summary>
        public List<bi_cmpy_master> GetPageLst(bi_cmpy_master condition, out PageQueryResult queryResult)
        {
            try
            {
                PageQueryParam param = new PageQueryParam();
                param.iPageIndex = condition.iPageIndex;
                param.iPageSize = condition.iPageSize;
                StringBuilder builder = new StringBuilder();
                param.sFiled = "  cmpy_no,cmpy_name,cmpy_py,cmpy_tel,cmpy_addr,cmpy_max,cmpy_memo,cmpy_debt ";
                param.sTableName = "bi_cmpy_master";
                builder.AppendFormat(" and softid={0}", condition.softid);

                if (!string.IsNullOrWhiteSpace(condition.cmpy_no))
                {
                    builder.AppendFormat(" and cmpy_no='{0}'", condition.cmpy_no.Replace("'", "''"));
                }

                // Paging and ordering use cmpy_no alone. If cmpy_no is a text column, as the cast
                // in GetSelCmpyNo implies, "10" sorts before "9".
                param.sOverKey = "cmpy_no";
                param.sOrderBy = "cmpy_no";

                param.softid = condition.softid;
                param.sWhere = builder.ToStringEx();

                // The page table comes back in queryResult.dts and is mapped to the list;
                // queryResult itself goes back to the caller.
                queryResult = DalCommand.GetPageData(param, false);
                return ToModel(queryResult.dts);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获得redis数据，登陆触发redis缓存需新增该方法
        /// </summary>
        /// <returns></returns>
        public List<bi_cmpy_master> GetRedisData(int softid)
        {
            // The method starts with an empty list, so a failed query still returns a list rather
            // than null.
            List<bi_cmpy_master> lstMaster = new List<bi_cmpy_master>();
            try
            {
                // Reads every column of every partner of the softid, unlike Get, which names its
                // columns.
                string sql = string.Format("select * from bi_cmpy_master where softid={0}", softid);
                DataTable dt = new DbHelper(softid).QueryTable(sql);
                lstMaster = ToModel(dt);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller sees an empty list, the
                // same as for a softid with no partners.
                Log.WriteLog(this.GetType(), ex);
            }
            return lstMaster;
        }
	}
}
