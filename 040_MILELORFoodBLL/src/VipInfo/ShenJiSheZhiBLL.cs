/*
 * Maintains VIP upgrade rules in the vip_update table, each identified by a soft id and a required
 * integral, and bulk-adds VIP card types to vip_typeinfo. Each write is built as SQL strings and
 * collected into a list together with a change-marker statement from DBCommonBLL. Upgrade-rule
 * writes also add a log statement, and the list is run through DbHelper.ExecuteSqlTran as one
 * batch. Save and delete methods log exceptions and report the outcome in a SaveReturnResult,
 * while the query pair rethrows them. Batch delete reuses the single delete for each value, and
 * the list query builds on the DataTable query.
 */
using MILELOR.DBUtility;
using MILELOR.Food.BLL.Command;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;

namespace MILELOR.Food.BLL.VipInfo
{
    /// <summary>
    /// Holds no fields; each call builds its own DbHelper and reads the soft id from DBCommonBLL.
    /// </summary>
    public class ShenJiSheZhiBLL
    {
        #region 新增或修改
        //新增或修改
        public SaveReturnResult SaveTypeInfo(int softid, vip_updateParam param)
        {
            // Adds or updates one upgrade rule keyed by soft id and required integral: after
            // validation it counts matching rows, inserts when there are none and otherwise
            // updates next_viptype and vip_memo. The result starts as a failure, so every early
            // return below reports failure with only its own message replaced.
            SaveReturnResult retResult = new SaveReturnResult();
            retResult.boolReturn = false;
            retResult.message = "保存失败!";
            retResult.errmessage = "";
            try
            {
                // The required fields are checked for emptiness before the number test, so an
                // empty integral gets the empty message, not the format one.
                if (string.IsNullOrEmpty(param.vip_integral))
                {
                    retResult.message = "所需积分 不能为空!";
                    return retResult;
                }
                if (string.IsNullOrEmpty(param.next_viptype))
                {
                    retResult.message = "升级后会员卡类别 不能为空!";
                    return retResult;
                }
                // vip_integral is placed into the SQL unquoted, so it must parse as a decimal
                // first; see IsNumber for what passes.
                if (!IsNumber(param.vip_integral))
                {
                    retResult.message = "所需积分 格式不正确!";
                    return retResult;
                }
                // The soft id written into the SQL comes from DBCommonBLL, while the softid
                // argument only chooses the DbHelper connection; a caller's param.softid is
                // overwritten.
                param.softid = DBCommonBLL.GetSoftID();

                List<string> sqlL = new List<string>();
                StringBuilder sb = new StringBuilder();
                string sql = string.Empty;

                param.last_change = DBCommonBLL.GetSysLastchgNextMaxFlow(param.softid.ToIntEx(), "vip_update");

                // Counts existing rows for this soft id and integral; zero or fewer means insert,
                // anything else means update. Example: with a rule at 500 already stored, saving
                // 500 again updates that row rather than adding a second one.
                if (new DbHelper(softid).GetCount(DBCommonBLL.GetSoftID(), "vip_update", string.Format("softid={0} and vip_integral={1}", param.softid, param.vip_integral)) <= 0)
                {
                    // vip_memo is written on a new row as on an update; a null memo becomes the
                    // text '' after formatting rather than SQL null.
                    sb.AppendFormat("insert into vip_update(softid,vip_integral,next_viptype,vip_memo) " +
                        "values({0},{1},'{2}','{3}')",
                        param.softid, param.vip_integral, EscapeSql(param.next_viptype), EscapeSql(param.vip_memo));
                    sql = sb.ToString();
                    // Order in the batch: the data statement, then the change marker for
                    // vip_update, then a log entry whose SQL text is built from the statements
                    // already in the list.
                    sqlL.Add(sql);
                    sqlL.Add(DBCommonBLL.GetSql_sys_lastchg_Update("vip_update"));
                    sqlL.Add(DBCommonBLL.GetSql_sys_log_Add("升级设置升级设置", DBCommonBLL.GetSqlsFromList(sqlL), "新增"));
                    // A positive return from ExecuteSqlTran is taken as success; otherwise the
                    // failure message is set and boolReturn stays false.
                    if (new DbHelper(softid).ExecuteSqlTran(sqlL) > 0)
                    {
                        retResult.boolReturn = true;
                        retResult.message = "新增成功!";
                    }
                    else
                    {
                        retResult.message = "新增失败!";
                    }
                }
                else
                {
                    // As on the insert, the memo is written here, and a null memo becomes the
                    // text '' after formatting rather than SQL null.
                    sb.AppendFormat("update vip_update set next_viptype = '{0}',vip_memo='{1}' where softid={2} and vip_integral = {3} ",
                        EscapeSql(param.next_viptype), EscapeSql(param.vip_memo), param.softid, param.vip_integral);
                    sql = sb.ToString();
                    sqlL.Add(sql);
                    sqlL.Add(DBCommonBLL.GetSql_sys_lastchg_Update("vip_update"));
                    sqlL.Add(DBCommonBLL.GetSql_sys_log_Add("升级设置", DBCommonBLL.GetSqlsFromList(sqlL), "修改"));
                    if (new DbHelper(softid).ExecuteSqlTran(sqlL) > 0)
                    {
                        retResult.boolReturn = true;
                        retResult.message = "修改成功!";
                    }
                    else
                    {
                        retResult.message = "修改失败!";
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and returned through errmessage, leaving message at its
                // default failure text; nothing is rethrown.
                LogBLL.BugWrite(ex);
                retResult.errmessage = ex.Message;
            }
            return retResult;
        }
        #endregion 新增或修改
        #region 会员类别批量新增
        //会员类别批量新增
        public SaveReturnResult SavePLVipType(List<vip_typeinfo> blist)
        {
            // Inserts new VIP card types in one batch; types whose number already exists for the
            // soft id are left untouched, not updated. A null or empty list returns the default
            // failure at once.
            SaveReturnResult retResult = new SaveReturnResult();
            retResult.boolReturn = false;
            retResult.message = "保存失败!";
            retResult.errmessage = "";
            try
            {
                List<string> sqlL = new List<string>();
                if (blist == null)
                {
                    return retResult;
                }
                if (blist.Count <= 0)
                {
                    return retResult;
                }
                StringBuilder sb = new StringBuilder();
                int? softid = DBCommonBLL.GetSoftID();
                int last_change = DBCommonBLL.GetSysLastchgNextMaxFlow(softid.ToIntEx(), "vip_typeinfo").ToIntEx();

                foreach (vip_typeinfo item in blist)
                {
                    // The number is trimmed before the checks, so "  A1 " becomes "A1" and then
                    // fails the length rule.
                    item.viptype_no= Utils.GetEmpty(item.viptype_no, "").Trim();
                    // An empty number or name stops the whole batch before anything is written.
                    if (string.IsNullOrEmpty(item.viptype_no))
                    {
                        retResult.message = "会员类别编号 不能为空!";
                        return retResult;
                    }
                    if (string.IsNullOrEmpty(item.viptype_name))
                    {
                        retResult.message = "类别名称 不能为空!";
                        return retResult;
                    }
                    // A number whose trimmed length is not 3 only skips that item; its message
                    // survives unless a later successful commit replaces it with the success text.
                    // Example: items "001" and "02" insert "001" and report success.
                    if (item.viptype_no.Length != 3)
                    {
                        retResult.message = "会员类别编号 长度必须为3位!";
                        continue;
                    }
                    item.softid = softid.ToIntEx();
                    // Values go through Utils.GetSQLValue here rather than being quoted in the
                    // format string.
                    if (new DbHelper(softid.ToIntEx()).GetCount(item.softid, "vip_typeinfo", string.Format("softid={0} and viptype_no={1}", item.softid, Utils.GetSQLValue(item.viptype_no))) <= 0)
                    {
                        string item_sql = string.Format("insert into vip_typeinfo" +
                             "(softid,viptype_no,viptype_name,sale_way,is_integral," +
                             "is_spare,discount,vip_memo,last_date)" +
                             " values({0},{1},{2},{3},{4},{5},{6},{7},now())",
                             item.softid, Utils.GetSQLValue(item.viptype_no), Utils.GetSQLValue(item.viptype_name),
                             Utils.GetSQLValue(item.sale_way), Utils.GetSQLValue(item.is_integral),
                             Utils.GetSQLValue(item.is_spare), Utils.GetSQLValue(item.discount),
                             Utils.GetSQLValue(item.vip_memo));
                        // Collects the inserted numbers as a comma-terminated list, e.g.
                        // "001,002,", used only as the log text.
                        sb.Append(item.viptype_no + ",");
                        sqlL.Add(item_sql);
                    }
                }
                // When every item was skipped or already existed, nothing runs and the result
                // keeps its failure message.
                if (sqlL.Count > 0)
                {
                    //添加增加修改标识
                    sqlL.Add(DBCommonBLL.GetSql_sys_lastchg_Update("vip_typeinfo"));
                    if (new DbHelper(softid.ToIntEx()).ExecuteSqlTran(sqlL) > 0)
                    {
                        retResult.boolReturn = true;
                        retResult.message = "新增成功!";
                        // The log sheet entry is written after the commit and outside its
                        // transaction.
                        DBCommonBLL.AddLogSheet("升级设置", sb.ToString(), "数据导入", retResult.boolReturn);
                    }
                    else
                    {
                        retResult.message = "新增失败!";
                    }
                }
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                retResult.errmessage = ex.Message;
            }
            return retResult;
        }
        #endregion 会员类别批量新增
        #region 删除【升级设置】
        //删除【升级设置】
        public SaveReturnResult DeleteTypeInfo(int softid, vip_updateParam param)
        {
            // Deletes one rule by required integral after the same empty and number checks as the
            // save path. A missing row sets message2, which the batch delete collects; validation
            // failures set only message.
            SaveReturnResult retResult = new SaveReturnResult();
            retResult.boolReturn = false;
            retResult.message = "删除失败!";
            retResult.errmessage = "";
            try
            {

                if (string.IsNullOrEmpty(param.vip_integral))
                {
                    retResult.message = "所需积分 不能为空!";
                    return retResult;
                }
                if (!IsNumber(param.vip_integral))
                {
                    retResult.message = "所需积分 格式不正确!";
                    return retResult;
                }
                // As in SaveTypeInfo, the soft id used in the SQL comes from DBCommonBLL rather
                // than from the argument.
                param.softid = DBCommonBLL.GetSoftID();
                if (new DbHelper(softid).GetCount(param.softid, "vip_update", string.Format("softid={0} and vip_integral={1}", param.softid, param.vip_integral)) <= 0)
                {
                    retResult.message2 = "要删除的记录不存在!";
                    return retResult;
                }
          

                List<string> sqlL = new List<string>();
                string sql = string.Empty;
                sql = string.Format("delete from vip_update where softid={0} and vip_integral = {1}", param.softid, param.vip_integral);
                sqlL.Add(sql);
                // The batch holds the delete followed by a log entry built from it.
                sqlL.Add(DBCommonBLL.GetSql_sys_log_Add("升级设置", DBCommonBLL.GetSqlsFromList(sqlL), "删除"));
                if (new DbHelper(softid).ExecuteSqlTran(sqlL) > 0)
                {
                    retResult.boolReturn = true;
                    retResult.message = "删除成功!";
                }
                else
                {
                    retResult.message = "删除失败!";
                }
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                retResult.errmessage = ex.Message;
            }
            return retResult;
        }
        #endregion 删除【升级设置】
        #region 批量删除【升级设置】
        //批量删除【升级设置】
        public SaveReturnResult DeletesTypeInfo(int softid, vip_updateParam param)
        {
            // Deletes each value in vip_integrals by calling DeleteTypeInfo, so every value runs
            // in its own transaction and earlier deletes stay even if a later one fails. intReturn
            // counts successes, and boolReturn becomes true once at least one row was removed.
            SaveReturnResult retResult = new SaveReturnResult();
            retResult.intReturn = 0;
            retResult.boolReturn = false;
            retResult.message = "批量删除失败!";
            retResult.errmessage = "";
            try
            {
                List<string> msgList = new List<string>();
                if (param.vip_integrals == null || param.vip_integrals.Length == 0)
                {
                    retResult.message = "提交要删除的记录总量为0条!";
                    return retResult;
                }
                vip_updateParam p = null;
                SaveReturnResult r = null;
                foreach (string item in param.vip_integrals)
                { 
                     // A fresh param carries only the integral; DeleteTypeInfo fills in the soft
                     // id itself.
                     p=new vip_updateParam();
                     p.vip_integral = item;
                     r = this.DeleteTypeInfo(softid, p);
                     if (r.boolReturn == true)
                     {
                         retResult.intReturn += 1;
                     }
                     else
                     {
                         // Only "not found" reasons reach msgList. Example: values 100, 200 and
                         // 300 where 200 does not exist give intReturn 2, success and one message.
                         if (!string.IsNullOrEmpty(r.message2))
                         {
                             msgList.Add(r.message2);
                         }
                     }
                }
                retResult.msgList = msgList;
                if (retResult.intReturn > 0)
                {
                    retResult.message = "批量删除成功!";
                    retResult.boolReturn = true;
                }
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                retResult.errmessage = ex.Message;
            }
            return retResult;
        }
        #endregion 批量删除【升级设置】
        #region 查询【升级设置】列表信息
        //查询【升级设置】列表信息
        public List<vip_updateResult> GetTypeInfoList(vip_updateParam param)
        {
            // Maps the rows from GetTypeInfoDT into result objects, filling softid from
            // DBCommonBLL when the caller left it unset. viptype_name is always empty because the
            // query selects it as the literal ''.
            List<vip_updateResult> list = new List<vip_updateResult>();
            try
            {
                if (!param.softid.HasValue)
                {
                    param.softid = DBCommonBLL.GetSoftID();
                }
                DataTable dt = GetTypeInfoDT(param);
                if (dt == null || dt.Rows == null)
                {
                    return list;
                }
                vip_updateResult p = null;
                foreach (DataRow item in dt.Rows)
                {
                    p = new vip_updateResult();
                    p.vip_integral = Utils.ToDecimal(item["vip_integral"]);
                    p.vip_memo = Utils.GetEmpty(item["vip_memo"], "").Trim();
                    p.next_viptype = Utils.GetEmpty(item["next_viptype"], "").Trim();
                    p.viptype_name = Utils.GetEmpty(item["viptype_name"], "").Trim();

                    list.Add(p);
                }
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                // Unlike the save and delete methods, query errors are logged and then thrown on
                // to the caller.
                throw ex;
            }
            return list;
        }
        #endregion 查询【升级设置】列表信息
        #region 查询【升级设置】列表DataTable
        //查询【升级设置】列表DataTable
        public DataTable GetTypeInfoDT(vip_updateParam param)
        {
            // Lists rules for param.softid, highest required integral first; callers must set
            // softid before calling, as GetTypeInfoList does.
            DataTable dt = new DataTable();
            try
            {
                param.keyword = Utils.GetEmpty(param.keyword, "").Trim();
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("select softid,next_viptype,vip_integral,vip_memo,'' as viptype_name from vip_update where softid={0}", param.softid);
                if (!string.IsNullOrEmpty(param.keyword))
                {
                    // The keyword matches anywhere in next_viptype but only as a prefix of
                    // vip_integral, so "5" finds 500 and 50 but not 150.
                    sb.Append(string.Format(" and (next_viptype like '%{0}%' or vip_integral like '{0}%')", EscapeSql(param.keyword)));
                }
                sb.Append(" order by vip_integral desc");
                string sql = sb.ToString();
                dt = new DbHelper(param.softid.ToIntEx()).QueryTable(sql);
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
            return dt;
        }
        #endregion 查询【升级设置】列表DataTable

        /// <summary>
        /// Accepts what decimal.TryParse allows with NumberStyles.Float in the invariant culture:
        /// surrounding spaces, a sign, a dot as decimal point and an exponent. So "-2.5" and "1e3"
        /// pass, while "1,000" and "" fail.
        /// </summary>
        private static bool IsNumber(string value)
        {
            decimal number;
            return decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        /// <summary>
        /// Escapes with MySqlHelper.EscapeString for use inside single quotes; null stays null,
        /// which string.Format writes as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : MySqlHelper.EscapeString(value);
        }
    }
}
