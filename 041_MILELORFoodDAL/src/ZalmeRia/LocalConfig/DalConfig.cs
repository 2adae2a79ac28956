/*
 * Saves and reads local configuration text in sys_config, where softid, branch_jg, jh_no and type
 * pick a row. Insert and Update run the same upsert: they select by that key, then run UPDATE if a
 * row was found or INSERT if not. Both throw when the model is null, the content is empty or the
 * write affects no row. GetConfigInfo reads every type for one softid, branch and jh_no and maps
 * the rows with JsonHelp.DataTableChangeList.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model.LocalConfig;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia.LocalConfig
{
    /// <summary>
    /// 本地参数配置
    /// </summary>
    public class DalConfig : ConfigCommon, IDalConfig
    {
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="condition"></param>
        public void Insert(sys_config condition)
        {
            // A null model or empty content is rejected with an exception before any query runs,
            // so empty content is never written.
            if (condition != null && !string.IsNullOrEmpty(condition.content))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * from sys_config where softid=@softid and branch_jg=@branch_jg and jh_no=@jh_no and type=@type");
                SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar ,4),
                    new SqlParameter("@jh_no", SqlDbType.VarChar,2),
                    new SqlParameter("@type", SqlDbType.VarChar,2)
				};
                parameters[0].Value = condition.softid;
                parameters[1].Value = condition.branch_jg;
                parameters[2].Value = condition.jh_no;
                parameters[3].Value = condition.type;
                DataTable dt = new DbHelper(condition.softid).QueryTable(strSql.ToString(), parameters);
                // The builder is reused for the write statement, so it is cleared to keep the
                // select text from prefixing it.
                strSql.Clear();
                // When a row is found, only content is overwritten and the key columns keep their
                // values; if several rows share the key, all of them get the new content.
                if (dt != null && dt.Rows.Count > 0)
                {
                    strSql.Append("UPDATE sys_config set content=@content  where  softid=@softid and branch_jg=@branch_jg and jh_no=@jh_no and type=@type");
                }
                else
                {
                    strSql.Append("INSERT into sys_config(softid,branch_jg,jh_no,content,type)values(@softid,@branch_jg,@jh_no,@content,@type)");
                }
                // SqlParameter句柄
                parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar ,4),
                    new SqlParameter("@jh_no", SqlDbType.VarChar,2),
                    new SqlParameter("@content", SqlDbType.Text),
                    new SqlParameter("@type", SqlDbType.VarChar,2)
				};
                parameters[0].Value = condition.softid;
                parameters[1].Value = condition.branch_jg;
                parameters[2].Value = condition.jh_no;
                parameters[3].Value = condition.content;
                parameters[4].Value = condition.type;
                // A count of zero or less throws, so callers learn of a failed save from an
                // exception and not from a return value.
                if (new DbHelper(condition.softid).ExecuteSqlCount(strSql.ToString(), parameters) <= 0)
                {
                    throw new Exception("本地参数配置保存失败!");
                }
            }
            else
            {
                throw new Exception("本地参数配置保存失败，保存文件内容为空!");
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="condition"></param>
        public void Update(sys_config condition)
        {
            // Does the same upsert as Insert step for step, with only the exception messages
            // differing, so calling Update for a key with no row creates that row.
            if (condition != null && !string.IsNullOrEmpty(condition.content))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * from sys_config where softid=@softid and branch_jg=@branch_jg and jh_no=@jh_no and type=@type");
                SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar ,4),
                    new SqlParameter("@jh_no", SqlDbType.VarChar,2),
                    new SqlParameter("@type", SqlDbType.VarChar,2)
				};
                parameters[0].Value = condition.softid;
                parameters[1].Value = condition.branch_jg;
                parameters[2].Value = condition.jh_no;
                parameters[3].Value = condition.type;
                DataTable dt = new DbHelper(condition.softid).QueryTable(strSql.ToString(), parameters);
                strSql.Clear();
                if (dt != null && dt.Rows.Count > 0)
                {
                    strSql.Append("UPDATE sys_config set content=@content  where  softid=@softid and branch_jg=@branch_jg and jh_no=@jh_no and type=@type");
                }
                else
                {
                    strSql.Append("INSERT into sys_config(softid,branch_jg,jh_no,content,type)values(@softid,@branch_jg,@jh_no,@content,@type)");
                }
                // SqlParameter句柄
                parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar ,4),
                    new SqlParameter("@jh_no", SqlDbType.VarChar,2),
                    new SqlParameter("@content", SqlDbType.Text),
                    new SqlParameter("@type", SqlDbType.VarChar,2)
				};
                parameters[0].Value = condition.softid;
                parameters[1].Value = condition.branch_jg;
                parameters[2].Value = condition.jh_no;
                parameters[3].Value = condition.content;
                parameters[4].Value = condition.type;
                if (new DbHelper(condition.softid).ExecuteSqlCount(strSql.ToString(), parameters) <= 0)
                {
                    throw new Exception("厨打小票格式配置保存失败!");
                }
            }
            else
            {
                throw new Exception("厨打小票格式配置保存失败，保存文件内容为空!");
            }
        }
        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<sys_config> GetConfigInfo(sys_config condition)
        {
            // A null condition throws. type is not in the filter, so one call returns the rows of
            // every type for that softid, branch and jh_no, and no match gives an empty list
            // rather than null.
            if (condition != null)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * from sys_config where softid=@softid and branch_jg=@branch_jg and jh_no=@jh_no");
                SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar ,4),
                    new SqlParameter("@jh_no", SqlDbType.VarChar,2)
				};
                parameters[0].Value = condition.softid;
                parameters[1].Value = condition.branch_jg;
                parameters[2].Value = condition.jh_no;
                DataTable dt = new DbHelper(condition.softid).QueryTable(strSql.ToString(), parameters);
                if (dt != null && dt.Rows.Count > 0)
                {
                    return JsonHelp.DataTableChangeList<sys_config>(dt);
                }
                else
                {
                    return new List<sys_config>();
                }
            }
            else
            {
                throw new Exception("获取本地参数配置失败，请求参数为空!");
            }
        }
    }
}
