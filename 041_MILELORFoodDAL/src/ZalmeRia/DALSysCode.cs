/*
 * Reads and writes rows of sys_code, where each row is identified by softid, code_type and code_no
 * and holds a code_value and an is_system flag. Exists, Add, Update and Delete each bind typed
 * SqlParameters and run one statement through a DbHelper built from the softid they are given.
 * GetSysCodeValue also draws rows stored under softid 0. GetPageLst works differently: it builds
 * its where fragment as text, passes it to DalCommand.GetPageData, and maps the returned page
 * through ToModel from the base class. No state is kept between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Linq;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.DAL.ZalmeRia
{
	/// <summary>
	/// 系统参数
	/// </summary>
	public class DALSysCode:SysCodeCommon,IDALSysCode
	{
        /// <summary>
        /// 判断是否存在
        ///</summary>
        public bool Exists(int softid, int code_type, string code_no)
        {
            Log.WriteDebug(this.GetType(), "softid:" + softid);
            StringBuilder strSql = new StringBuilder();

            // count(1) is taken over all three identifying columns, and helper.Exists turns the
            // count into the returned bool.
            strSql.Append("select count(1) from sys_code");
            strSql.Append(" where code_type=@code_type and code_no=@code_no and softid=@softid");
            // The parameters are matched by name, so their order in the array need not follow the
            // order in the SQL text. code_no is bound as VarChar 20 in every method of this class
            // that binds it.
            SqlParameter[] parameters = {
					new SqlParameter("@code_type", SqlDbType.Int),
					new SqlParameter("@code_no", SqlDbType.VarChar,20),
                    new SqlParameter("@softid", SqlDbType.Int)					};
            parameters[0].Value = code_type;
            parameters[1].Value = code_no;
            parameters[2].Value = softid;

            DbHelper helper = new DbHelper(softid);
            return helper.Exists(strSql.ToString(), parameters);
        }
		/// <summary>
		/// 新增数据
		/// </summary>
        public  bool Add(sys_codeParam model)
		{
            Log.WriteDebug(this.GetType(), "softid:" + model.softid);
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into sys_code(");
			strSql.Append("code_type,code_no,code_value,is_system,last_date,softid)");
			strSql.Append(" values (");
			strSql.Append("@code_type,@code_no,@code_value,@is_system,@last_date,@softid)");
			SqlParameter[] parameters = {
					new SqlParameter("@code_type", SqlDbType.Int,4),
					new SqlParameter("@code_no", SqlDbType.VarChar,20),
					new SqlParameter("@code_value", SqlDbType.VarChar,250),
					new SqlParameter("@is_system", SqlDbType.VarChar,1),
					new SqlParameter("@last_date", SqlDbType.DateTime),
                    new SqlParameter("@softid", SqlDbType.Int)};
			parameters[0].Value = model.code_type;
			parameters[1].Value = model.code_no;
			parameters[2].Value = model.code_value;
			parameters[3].Value = model.is_system;
            // last_date is stamped from DateTimeEx.GetNowLongDate when the row is written; no date
            // is read from the model.
            parameters[4].Value = DateTimeEx.GetNowLongDate;
            parameters[5].Value = model.softid;

            DbHelper helper = new DbHelper(model.softid);
            return helper.ExecuteSql(strSql.ToString(), parameters);
		}

        public bool Update(sys_codeParam model)
        {
            Log.WriteDebug(this.GetType(), "softid:" + model.softid);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update sys_code set ");
            strSql.Append("code_value=@code_value,");
            strSql.Append("is_system=@is_system,");
            strSql.Append("last_date=@last_date");
            // The identifying columns appear only in the where clause. Update can therefore change
            // code_value and is_system but never move a row to another code_type or code_no. A key
            // that matches no row changes nothing.
            strSql.Append(" where code_type=@code_type and code_no=@code_no  and softid=@softid");

            SqlParameter[] parameters = {
					new SqlParameter("@code_value", SqlDbType.VarChar,250),
					new SqlParameter("@is_system", SqlDbType.VarChar,1),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@code_type", SqlDbType.Int,4),
					new SqlParameter("@code_no", SqlDbType.VarChar,20),
                    new SqlParameter("@softid", SqlDbType.Int)};
            parameters[0].Value = model.code_value;
            parameters[1].Value = model.is_system;
            parameters[2].Value = DateTimeEx.GetNowLongDate;
            parameters[3].Value = model.code_type;
            parameters[4].Value = model.code_no;
            parameters[5].Value = model.softid;

            DbHelper helper = new DbHelper(model.softid);
            return helper.ExecuteSql(strSql.ToString(), parameters);
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
        public  bool Delete(int softid,int code_type,string code_no)
		{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from sys_code ");
			strSql.Append(" where code_type=@code_type and code_no=@code_no  and softid=@softid");

			SqlParameter[] parameters = {
                    new SqlParameter("@code_type", SqlDbType.Int,4),
					new SqlParameter("@code_no", SqlDbType.VarChar,20),
                    new SqlParameter("@softid", SqlDbType.Int)
			};
            parameters[0].Value = code_type;
			parameters[1].Value = code_no;
            parameters[2].Value = softid;

            DbHelper helper = new DbHelper(softid);
            // The bool comes from helper.ExecuteSql. Because the delete is filtered on all three
            // columns, it only touches rows sharing one softid, code_type and code_no.
            return helper.ExecuteSql(strSql.ToString(), parameters);
		}

        public DataTable GetSysCodeValue(int softId, string sCodeType, string sCodeNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select code_no,code_value from ");
            // The inner query merges rows stored under softid 0 with the caller's own rows of the
            // same code_type. UNION drops rows whose code_no and code_value are both equal, so a
            // value repeated in both sets comes back once. A tenant value that differs comes back
            // as a second row beside the softid 0 row. Calling with softId 0 makes both halves
            // identical, and they collapse to one set.
            strSql.Append("(select code_no,code_value from  sys_code where softid=0  and code_type=@code_type ");
            strSql.Append("union  ");
            strSql.Append("select code_no,code_value from  sys_code where softid=@softid  and code_type=@code_type ");
            strSql.Append(")aa where    code_no=@code_no ");
            // @code_type appears in both halves of the union, but one named parameter serves both.
            SqlParameter[] parameters = {
                new SqlParameter("@softid", SqlDbType.Int),
                new SqlParameter("@code_type", SqlDbType.VarChar, 20),
                new SqlParameter("@code_no", SqlDbType.VarChar,20)
			};
            parameters[0].Value = softId;
            parameters[1].Value = sCodeType;
            parameters[2].Value = sCodeNo;

            DbHelper helper = new DbHelper(softId);
            return helper.QueryTable(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Returns one page of sys_code rows for condition.softid. The out value takes
        /// result.iPageSize, and stays 0 when the helper returns null; in that case this method
        /// returns null rather than an empty list.
        /// </summary>
        public List<sys_codeParam> GetPageLst(sys_codeParam condition, out int iPageSize)
        {
            PageQueryParam pageParam = new PageQueryParam();
            StringBuilder sbSql = new StringBuilder();
            PageQueryResult result = null;
            iPageSize = 0;
            try
            {
                pageParam.iPageIndex = condition.iPageIndex;
                pageParam.iPageSize = condition.iPageSize;
                pageParam.sFiled = @"   code_type, code_no, code_value, is_system  ";
                pageParam.sTableName = "sys_code";
                // Every condition is appended as text beginning with " and ", so the fragment is a
                // chain of conjunctions. softid is an int and is written unquoted.
                sbSql.AppendFormat(" and softid={0}", condition.softid);                
                if (!string.IsNullOrWhiteSpace(condition.code_value))
                {
                    // Single quotes are doubled before the text goes into the literal: a search
                    // for a'b becomes like '%a''b%'. This term matches code_value or code_no
                    // anywhere in the text. code_no below matches only as a prefix, and code_type
                    // must match exactly.
                    sbSql.AppendFormat(" and (code_value like'%{0}%' or code_no like'%{0}%') ", condition.code_value.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(condition.code_no))
                {
                    sbSql.AppendFormat(" and code_no like '{0}%' ", condition.code_no.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(condition.code_type))
                {
                    sbSql.AppendFormat(" and code_type='{0}' ", condition.code_type.Replace("'", "''"));
                }

                pageParam.sOverKey = "code_no";
                // Both the over key and the sort use code_no, so rows in a page follow code_no
                // order.
                pageParam.sOrderBy = "code_no";
                pageParam.softid = condition.softid;
                pageParam.sWhere = Utils.ToStringEx(sbSql);
                result = DalCommand.GetPageData(pageParam, false);
                if (result != null)
                {
                    iPageSize = result.iPageSize;
                    return ToModel(result.dts);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any exception from building the fragment, the paging helper or ToModel reaches
                // the caller.
                throw ex;
            }
        }
	}
}
