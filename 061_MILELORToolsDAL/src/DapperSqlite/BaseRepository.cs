using MILELOR.DBUtility;
using MILELOR.DBUtility.DapperSqlite;
using MILELOR.Utility;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MILELOR.Tools.DAL.DapperSqlite
{
    /// <summary>
    /// Dapper查询基类
    /// </summary>
    public class BaseRepository
    {
        /// <summary>
        /// 查询列表,无记录时返回空列表
        /// </summary>
        public List<T> QueryList<T>(string Sql, DbOperate dbType = DbOperate.Ver)
        {
            try
            {
                using (IDbConnection conn = DBConManager.GetQueryConByType(dbType, 100))
                {
                    return conn.Query<T>(Sql)?.ToList();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "sql语句：" + Sql + " 错误：" + ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetQueryDBUnUser(dbType);
            }
        }

        /// <summary>
        /// 带参数查询列表
        /// </summary>
        public List<T> QueryList<T>(string Sql, object obj, DbOperate dbType = DbOperate.Ver)
        {
            try
            {
                using (IDbConnection conn = DBConManager.GetQueryConByType(dbType, 100))
                {
                    return conn.Query<T>(Sql, obj)?.ToList();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "sql语句：" + Sql + " 错误：" + ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetQueryDBUnUser(dbType);
            }
        }
    }
}
