/*
 * Builds a readable SQL string for SQLite commands by inlining each parameter's value in place of
 * its name, so the text can be shown or logged instead of executed. Both overloads do the same
 * thing: walk the parameters from longest name to shortest, turn each value into text with
 * Utils.ToStringEx, and do a plain text replace. Numeric DbTypes go in bare and every other type
 * is wrapped in single quotes. Any exception is swallowed, and the text as replaced up to that
 * point is returned.
 */
using System;
using System.Linq;
using System.Data.Common;
using System.Data.SQLite;
using MILELOR.Utility;
namespace MILELOR.DBUtility
{
    public class DBSqliteCommon
    {
        public static string FormatSqlite(string sql, SQLiteParameter[] parameters)
        {
            string mySql = sql;
            try
            {
                if (parameters != null && parameters.Length > 0)
                {
                    // Longer names are replaced first so a name that prefixes another does not
                    // break the longer placeholder.
                    foreach (SQLiteParameter param in parameters.OrderByDescending(p => (p == null || p.ParameterName == null) ? 0 : p.ParameterName.Length))
                    {
                        string paraValue = Utils.ToStringEx(param.Value, true);
                        string paraName = param.ParameterName;
                        string strValue = string.Empty;
                        if (param.DbType == System.Data.DbType.Int32 ||
                            param.DbType == System.Data.DbType.Decimal ||
                            param.DbType == System.Data.DbType.Double ||
                            param.DbType == System.Data.DbType.Int16 ||
                            param.DbType == System.Data.DbType.Int64 ||
                            param.DbType == System.Data.DbType.UInt16 ||
                            param.DbType == System.Data.DbType.UInt32 ||
                            param.DbType == System.Data.DbType.UInt64)
                        {
                            strValue = paraValue;
                        }
                        else
                        {
                            // Doubling embedded quotes keeps the quoted literal intact. A null
                            // value becomes an empty quoted string ''.
                            strValue = "'" + (paraValue ?? string.Empty).Replace("'", "''") + "'";
                        }
                        // string.Replace changes every occurrence, so a name used twice gets its
                        // value in both places.
                        mySql = mySql.Replace(paraName, strValue);
                    }
                }
            }
            catch { }
            return mySql;
        }
        public static string FormatSqlite(string sql, DbParameter[] parameters)
        {
            string mySql = sql;
            try
            {
                if (parameters != null && parameters.Length > 0)
                {
                    // Each element is cast to SQLiteParameter. An element of another provider
                    // throws here, and the catch returns the text formatted so far.
                    foreach (SQLiteParameter param in parameters.OrderByDescending(p => (p == null || p.ParameterName == null) ? 0 : p.ParameterName.Length))
                    {
                        string paraValue = Utils.ToStringEx(param.Value, true);
                        string paraName = param.ParameterName;
                        string strValue = string.Empty;
                        if (param.DbType == System.Data.DbType.Int32 ||
                            param.DbType == System.Data.DbType.Decimal ||
                            param.DbType == System.Data.DbType.Double ||
                            param.DbType == System.Data.DbType.Int16 ||
                            param.DbType == System.Data.DbType.Int64 ||
                            param.DbType == System.Data.DbType.UInt16 ||
                            param.DbType == System.Data.DbType.UInt32 ||
                            param.DbType == System.Data.DbType.UInt64)
                        {
                            strValue = paraValue;
                        }
                        else
                        {
                            strValue = "'" + (paraValue ?? string.Empty).Replace("'", "''") + "'";
                        }
                        mySql = mySql.Replace(paraName, strValue);
                    }
                }
            }
            catch { }
            return mySql;
        }
    }
}
