/*
 * Reads and writes rows of the MySQL table sys_code, where each code is keyed by tenant (softid),
 * code_type and code_no. Exists, Add, Update and Delete each build one parameterized statement and
 * run it through DBHelperMySQL, and the write methods report true only when at least one row was
 * affected. GetSysCodeValue looks up a code in the shared softid 0 rows and the tenant's own rows
 * together. GetPageLst builds a filter string for the paging helper DalCommand.MySqlGetPageData
 * and turns the table it returns into models with ToModel.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using MILELOR.Utility;
using System.Linq;
using MILELOR.Food.Model;
namespace MILELOR.Food.DAL.System
{
	/// <summary>
	/// 数据访问类:系统代码
	/// </summary>
	public class DALSysCode:SysCodeCommon, IDALSysCode
	{
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int softid, int code_type,string code_no)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from sys_code");
			// Only the row of the given tenant is counted.
			strSql.Append(" where softid=@softid and code_type=@code_type and code_no=@code_no ");
			// The array order differs from the order in the SQL text; values bind by parameter
			// name, so each parameters[i].Value index must follow this array, not the SQL.
			MySqlParameter[] parameters = {
					new MySqlParameter("@code_type", MySqlDbType.Int32,4),
					new MySqlParameter("@code_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@softid", MySqlDbType.Int32)};
			parameters[0].Value =code_type;
            parameters[1].Value = code_no; 
            parameters[2].Value = softid;
			return DBHelperMySQL.Exists(strSql.ToString(),parameters);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(sys_codeParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into sys_code(");
            // The tenant of the row is written from the model.
            strSql.Append("code_type,code_no,code_value,is_system,last_date,softid)");
            strSql.Append(" values (");
            strSql.Append("@code_type,@code_no,@code_value,@is_system,@last_date,@softid)");
            MySqlParameter[] parameters = {
					new MySqlParameter("@code_type", MySqlDbType.Int32,4),
					new MySqlParameter("@code_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@code_value", MySqlDbType.VarChar,250),
					new MySqlParameter("@is_system", MySqlDbType.VarChar,1),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@softid", MySqlDbType.Int32)};
            parameters[0].Value = model.code_type;
            parameters[1].Value = model.code_no;
            parameters[2].Value = model.code_value;
            parameters[3].Value = model.is_system;
            // last_date always takes DateTimeEx.GetNowLongDate at the time of the call, not a
            // value from the model.
            parameters[4].Value = DateTimeEx.GetNowLongDate;
            parameters[5].Value = model.softid;
            // True when the insert affected at least one row, false when ExecuteSql returns zero
            // or less.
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
        public bool Update(sys_codeParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update sys_code set ");
            // Only code_value, is_system and last_date change; the key columns only locate the row
            // and are never rewritten, so moving a code to another type or number takes a Delete
            // and an Add.
            strSql.Append("code_value=@code_value,");
            strSql.Append("is_system=@is_system,");
            strSql.Append("last_date=@last_date");
            // Matches on the tenant, code_type and code_no, so only this tenant's code is updated.
            strSql.Append(" where softid=@softid and code_type=@code_type and code_no=@code_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@code_value", MySqlDbType.VarChar,250),
					new MySqlParameter("@is_system", MySqlDbType.VarChar,1),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@code_type", MySqlDbType.Int32,4),
					new MySqlParameter("@code_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@softid", MySqlDbType.Int32)};
            parameters[0].Value = model.code_value;
            parameters[1].Value = model.is_system;
            parameters[2].Value = DateTimeEx.GetNowLongDate;
            parameters[3].Value = model.code_type;
            parameters[4].Value = model.code_no;
            parameters[5].Value = model.softid;
            // False when no row was affected, for example when no row has this tenant, type and
            // number, as with a code stored only under softid 0.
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
		public bool Delete(int softid, int code_type,string code_no)
		{		
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from sys_code ");
			// The delete removes the code from the given tenant only.
			strSql.Append(" where softid=@softid and code_type=@code_type and code_no=@code_no ");
			MySqlParameter[] parameters = {
					new MySqlParameter("@code_type", MySqlDbType.Int32,4),
					new MySqlParameter("@code_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@softid", MySqlDbType.Int32)			};
			parameters[0].Value =code_type;
            parameters[1].Value = code_no;
            parameters[2].Value = softid;
            // Deleting a code that is not there returns false.
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
		}



        public DataTable GetSysCodeValue(int softId, string sCodeType, string sCodeNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select code_no,code_value from ");
            // The inner union merges the shared rows stored under softid 0 with the tenant's own
            // rows of the same type; UNION drops a row only when both code_no and code_value are
            // equal.
            strSql.Append("(select code_no,code_value from  sys_code where softid=0  and code_type=@code_type ");
            strSql.Append("union  ");
            strSql.Append("select code_no,code_value from  sys_code where softid=@softid  and code_type=@code_type ");
            // Worked case: code_no A is stored under softid 0 with value x and under tenant 7 with
            // value y, so the lookup for tenant 7 returns two rows, A/x and A/y; with equal values
            // it returns one row. Callers that want a single value must choose among the rows.
            strSql.Append(")aa where    code_no=@code_no ");

            MySqlParameter[] parameters = { 
					new MySqlParameter("@softid", MySqlDbType.Int32) , 
					new MySqlParameter("@code_type", MySqlDbType.VarChar,20),
					new MySqlParameter("@code_no", MySqlDbType.VarChar,20)}; 
            parameters[0].Value = softId;
            parameters[1].Value = sCodeType;
            parameters[2].Value = sCodeNo;
            return DBHelperMySQL.QueryTable(strSql.ToString(), parameters);
        }


        public List<sys_codeParam> GetPageLst(sys_codeParam condition, out int iPageSize)
        {
            PageQueryParam pageParam = new PageQueryParam();
            StringBuilder whereSql = new StringBuilder();
            var result = new PageQueryResult<sys_codeParam>();
            iPageSize = 0;

            try
            {
                pageParam.iPageIndex = condition.iPageIndex;
                pageParam.iPageSize = condition.iPageSize;

                pageParam.sFiled = "   code_type, code_no, code_value, is_system  ";
                pageParam.sTableName = "sys_code";

                // Every filter fragment begins with " and", so fragments chain in any order.
                // softid is always added, which keeps each page inside one tenant. Example: softid
                // 5, code_value ab and code_type 1 give " and softid=5 and (code_value like'%ab%'
                // or code_no like'%ab%')  and code_type='1' ".
                whereSql.AppendFormat(" and softid={0}", condition.softid);

                if (!string.IsNullOrWhiteSpace(condition.code_value))
                {
                    // The search text is passed through MySqlHelper.EscapeString before it is
                    // spliced into the LIKE pattern, and it matches anywhere in either code_value
                    // or code_no.
                    whereSql.AppendFormat(" and (code_value like'%{0}%' or code_no like'%{0}%') ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.code_value));
                }

                if (!string.IsNullOrWhiteSpace(condition.code_no))
                {
                    // code_no filters by prefix only, so A1 matches A1 and A10 but not BA1.
                    whereSql.AppendFormat(" and code_no like '{0}%' ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.code_no));
                }
                if (!string.IsNullOrWhiteSpace(condition.code_type))
                {
                    whereSql.AppendFormat(" and code_type='{0}' ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.code_type));
                }



                pageParam.sOverKey = "code_no";
                pageParam.sOrderBy = "code_no";
                pageParam.softid = condition.softid;
                pageParam.sWhere = whereSql.ToStringEx();

                var dataResult = DalCommand.MySqlGetPageData(pageParam, false);

                if (dataResult != null)
                {
                    // iPageSize is filled from the helper's result; it stays 0 when the helper
                    // returns null, and the method then returns null instead of an empty list.
                    iPageSize = dataResult.iPageSize;
                    return ToModel(dataResult.dts);
                }
                return null;
            }
            catch (Exception exception)
            {
                throw exception;
            }
            
         
        }


	}
}
