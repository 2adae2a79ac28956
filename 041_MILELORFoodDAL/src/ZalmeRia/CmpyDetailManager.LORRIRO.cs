/*
 * Reads and writes bi_cmpy_detail rows, each keyed by softid and cmpy_no, numbered by sheet_sort,
 * and holding cus_man, cus_tel and m_memo. Add and Delete do not touch the database; they return a
 * CommandInfo with SQL text and parameters for the caller to execute. GetMaxSort, Get and
 * GetPageLst run queries through DbHelper or DalCommand.GetPageData and turn the resulting table
 * into models with ToModel from the base class. GetMaxSort gives the next sheet_sort value, which
 * is what Add takes as its last argument.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;

namespace MILELOR.Food.DAL.ZalmeRia
{
	/// <summary>
	/// 数据库访问类:bi_cmpy_detail
	/// </summary>
	public class CmpyDetailManager : CmpyDetailCommon, ICmpyDetailManager
	{
		#region ICmpyDetailManager 成员



		public int GetMaxSort(int softid, string cmpy_no)
		{
			// Returns the partner's highest sheet_sort plus one, counting NULL sort values as 0:
			// for sorts 1, 2 and 4 the result is 5. softid is an int, so it is written into the
			// text directly, while cmpy_no goes through a parameter. With no matching rows, max
			// yields NULL.
			string sql = "select max( isnull(sheet_sort,0))+1 from bi_cmpy_detail where softid=" + softid + " and cmpy_no=@cmpy_no";
			SqlParameter cmpyParameter = new SqlParameter("@cmpy_no", SqlDbType.VarChar);
			// A null partner number is sent as DBNull, and an equality test against NULL matches
			// no row.
			cmpyParameter.Value = (object)cmpy_no ?? DBNull.Value;

			return new DbHelper(softid).GetSingle(sql, new DbParameter[] { cmpyParameter }).ToIntEx();
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public CommandInfo Add(int softid, string cmpy_no, bi_cmpy_detail detail,int sheet_sort)
		{
			//数据实体模型
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into bi_cmpy_detail(");
			strSql.Append("softid,cmpy_no,sheet_sort,cus_man,cus_tel,m_memo)");
			strSql.Append(" values (");
			strSql.Append("@softid,@cmpy_no,@sheet_sort,@cus_man,@cus_tel,@m_memo)");

			SqlParameter[] parameters = {
                    new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@cmpy_no", SqlDbType.VarChar,6),
					new SqlParameter("@sheet_sort", SqlDbType.Int),
					new SqlParameter("@cus_man", SqlDbType.VarChar,30),
					new SqlParameter("@cus_tel", SqlDbType.VarChar,30),
					new SqlParameter("@m_memo", SqlDbType.VarChar,200)};

            // softid, cmpy_no and sheet_sort come from the method arguments; detail supplies only
            // the three text columns.
            parameters[0].Value = softid;
            parameters[1].Value = cmpy_no;
			parameters[2].Value = sheet_sort;
			parameters[3].Value = detail.cus_man;
			parameters[4].Value = detail.cus_tel;
			parameters[5].Value = detail.m_memo;

            return new CommandInfo(strSql.ToStringEx(), parameters);
		}

        public CommandInfo Delete(int softid,string cmpy_no)
		{
			StringBuilder  strSql=new StringBuilder();
			strSql.Append("delete from bi_cmpy_detail ");
			// Removes every detail row of the partner in one statement, not a single numbered row.
			strSql.Append(" where softid=@softid and cmpy_no=@cmpy_no ");
			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@cmpy_no", SqlDbType.VarChar,6)};
			parameters[0].Value = softid;
            parameters[1].Value = cmpy_no;
            return new CommandInfo(strSql.ToStringEx(), parameters);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<bi_cmpy_detail> Get(int softid, string cmpy_no)
		{
			StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from bi_cmpy_detail ");
            strSql.Append(" where softid=@softid and cmpy_no=@cmpy_no");
			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@cmpy_no", SqlDbType.VarChar,30)};
            parameters[0].Value = softid;
            parameters[1].Value = cmpy_no;

		    try
		    {
		        // A DbHelper is built for the given softid; the query has no ORDER BY, so row
		        // order is not fixed.
		        DataTable dt = new DbHelper(softid).QueryTable(strSql.ToStringEx(), parameters);
		        return ToModel(dt);
		    }
		    catch (Exception ex)
		    {
		        throw ex;
		    }
		}
        public List<bi_cmpy_detail> GetPageLst(bi_cmpy_master condition, out PageQueryResult queryResult)
        {
            try
            {
                PageQueryParam param = new PageQueryParam();
                param.iPageIndex = condition.iPageIndex;
                param.iPageSize = condition.iPageSize;

                StringBuilder builder = new StringBuilder();
                param.sFiled = "  softid,cmpy_no,sheet_sort,cus_man,cus_tel,m_memo ";
                param.sTableName = "bi_cmpy_detail";
                // The filter is a string of clauses, each starting with " and ", with softid
                // formatted in as an int rather than passed as a parameter.
                builder.AppendFormat(" and softid={0}", condition.softid);

                if (!string.IsNullOrWhiteSpace(condition.cmpy_no))
                {
                    // Doubling each single quote keeps the number inside its SQL literal, so O'K
                    // becomes O''K.
                    builder.AppendFormat(" and cmpy_no='{0}'", condition.cmpy_no.Replace("'", "''"));
                }
                // Paging is ordered by partner number, then by the row's sort number within the partner.
                param.sOverKey = "cmpy_no,sheet_sort";
                param.sOrderBy = "cmpy_no,sheet_sort";
                param.softid = condition.softid;
                param.sWhere = builder.ToStringEx();
                // queryResult goes back to the caller through the out parameter, and its dts table
                // is also mapped into the returned list.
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
		#endregion
	}
}
