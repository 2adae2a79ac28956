/*
 * Shared data-access helpers for the food back end, mostly static. Most queries are scoped by a
 * per-company softid, which is also passed to DbHelper or DBHelperMSSQL. Session getters supply
 * the softid, operator, branch, customer and product version, and SQL builders combine them into
 * sys_log, sys_lastchg and sys_sheet_flow statements that callers run themselves. Document numbers
 * come from GetSheetNo, which reads a template from sys_sheet_no and the current counter from
 * sys_sheet_flow without changing either, so the statement from GetSql_sys_sheet_flow_Updata must
 * be run afterwards for the next number to advance. Free codes for other tables come from the
 * GetFreeNOFromTable family, SetVipUpdate moves members to new VIP types by points, and nearly
 * every method logs a caught exception through LogBLL.BugWrite before rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;

using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Food.BLL.VipInfo;

namespace MILELOR.Food.BLL.Command
{
    public partial class DBCommonBLL
    {
        /// <summary>
        /// 获取登陆的GUID
        /// </summary>
        /// <returns></returns>
        public static string GetLoginGuid()
        {
            try
            {
                // Reads the Login_guid session key and returns it as GetSession gives it, without
                // the blank-value check that the other getters apply.
                return GetSession("Login_guid");
            }
            catch (Exception ex)
            {
                // Logs through LogBLL.BugWrite and then rethrows. The same catch shape recurs in
                // most methods, so an exception passing through nested helpers (for example
                // GetSoftID inside GetSql_sys_lastchg_Update) is logged once at each level.
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获取Session
        /// </summary>
        /// <param name="KeyName"></param>
        /// <returns></returns>
        public static string GetSession(string KeyName)
        {
            try
            {
                // Returns an empty string for whatever KeyName is asked. Every session-based
                // getter in this class (guid, softid, operator, both branches, customer, version,
                // login product) reads through this method, so their values and their blank-value
                // checks follow from what it returns.
                return "";
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }

        }

        /// <summary>
        /// 合并Sql语句
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static string GetSqlsFromList(List<string> list)
        {
            try
            {
                // Appends a semicolon after each entry, the last one included, so ["A","B"] gives
                // "A;B;". A null or empty list gives an empty string rather than an exception, and
                // entries are used exactly as given, with no trimming.
                StringBuilder sbSql = new StringBuilder();
                if (list != null && list.Count > 0)
                {
                    foreach (string str in list)
                    {
                        sbSql.Append(str + ";");
                    }
                }
                return sbSql.ToString();
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获取softid
        /// </summary>
        /// <returns></returns>
        public static int? GetSoftID()
        {
            try
            {
                // Converts the SoftID session value with Utils.ToInt and throws when that yields
                // no value. As a result, callers such as GetSql_sys_log_Add and GetNewSheetNo stop
                // before any SQL is built with a missing softid.
                int? _softid = Utils.ToInt(GetSession("SoftID"));

                if (!_softid.HasValue)
                {
                    throw new Exception("企业帐号softid为空!(session过期)");
                }

                return _softid;
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 修改用户的VIP类型
        /// </summary>
        /// <param name="param"></param>
        public static void SetVipUpdate(int softid,string vip_nos,string branch_no,string oper_id)
        {
            // Returns without doing anything for an empty member list or for a softid below
            // 100000; the second check also covers softid <= 0. Both exits return silently,
            // without logging.
            if (string.IsNullOrEmpty(vip_nos) || softid <= 0)
            {
                return;
            }

            if (softid < 100000)
            {
                return;
            }

            // vip_nos is a comma-separated list of member numbers. Each piece is used as it
            // stands, so spaces around the commas remain part of the number.
            string[] nos = vip_nos.Split(',');

            try
            {
                // Loads the VIP type rules for this company. Each entry pairs a target type
                // (next_viptype) with the points threshold (vip_integral) needed to reach it. A
                // null or empty list leaves every member unchanged.
                List<vip_updateResult> vips = new ShenJiSheZhiBLL().GetTypeInfoList(new vip_updateParam { softid = softid });

                if (vips == null)
                {
                    return;
                }

                if (vips.Count <= 0) {
                    return;
                }

                string vip_nos_ = "";
                // Builds the IN list: each number is quoted with its apostrophes doubled, and the
                // trailing comma is cut off. For example, "A1,B'2" becomes 'A1','B''2'.
                foreach (string item in nos)
                {
                    vip_nos_ = vip_nos_ + "'" + item.Replace("'", "''") + "',";
                }
                vip_nos_ = vip_nos_.Substring(0, vip_nos_.Length - 1);

                string strSql = "select vip_no,vip_integral,viptype_no from vip_info where softid=" + softid + " and vip_no in(" + vip_nos_ + ")";

                // Reads the current points and type of each listed member for this company.
                // Numbers that are not found simply produce no row.
                DataTable dt = new DbHelper(Utils.ToIntEx(softid)).QueryTable(strSql);


                List<string> sqlList = new List<string>();
                string vip_no = "";
                decimal? vip_integral = 0;
                // next_viptype_m holds the rule matched for the member being processed; its
                // vip_integral is the floor for the rule search below.
                vip_updateResult next_viptype_m = new vip_updateResult { vip_integral = 0 };
                string viptype_no = "";

                foreach (DataRow dr in dt.Rows)
                {
                    vip_no = Utils.GetEmpty(dr["vip_no"], "");
                    vip_integral = Utils.ToDecimal(dr["vip_integral"], 0);
                    viptype_no = Utils.GetEmpty(dr["viptype_no"], "");
                    // Resets the floor for every member so that the rule matched for the previous
                    // member cannot carry over to this one.
                    next_viptype_m = new vip_updateResult { vip_integral = 0 };

                    // Finds the rule whose target is the member's current type. That rule's
                    // threshold becomes the floor, so rules with a lower threshold are skipped
                    // when choosing the new type.
                    var v2 = from p in vips where p.next_viptype == viptype_no select p;
 
                    // Processes a member only when exactly one rule targets the current type, or
                    // when the type is "000". In the "000" case with no matching rule, the floor
                    // stays 0, so every rule with a threshold of 0 or more is a candidate. Members
                    // whose type matches several rules, or none (other than "000"), are left
                    // unchanged.
                    if (v2.Count() == 1 || viptype_no == "000")
                    {
                        if (v2.Count() == 1)
                        {
                            next_viptype_m = v2.ToList()[0];
                        }

                        // Takes the first rule, in the order GetTypeInfoList returned them, whose
                        // threshold is at least the floor and at most the member's points. Example
                        // with rules ordered 003@1000, 002@500, 001@100 and a type-001 member
                        // holding 600 points: the floor is 100, 1000 fails the points test, 500
                        // passes, so the member becomes 002. With the rules in ascending order,
                        // the same member would match 001 first, so the result depends on that
                        // order.
                        foreach (vip_updateResult item in vips)
                        {
                            if (!(next_viptype_m.vip_integral > item.vip_integral))
                            {
                                if (vip_integral >= item.vip_integral)
                                {
                                    // String values go through EscapeSqlLiteral; softid is an int
                                    // and is inserted unquoted.
                                    sqlList.Add(string.Format("update vip_info set viptype_no='{0}' where softid={1} and vip_no='{2}'", EscapeSqlLiteral(item.next_viptype), softid, EscapeSqlLiteral(vip_no)));
                                    break;
                                }
                            }
                        }
                    }
                }

                // When no member qualifies, nothing is written to the database.
                if (sqlList.Count <= 0)
                {
                    return;
                }

                sqlList.Add(strSql);

                // Passes the collected statements together to ExecuteSqlTran on a DbHelper built
                // for this softid.
                new DbHelper(Utils.ToIntEx(softid)).ExecuteSqlTran(sqlList);

            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获取sys_lastchg表中表的最大max_flow加1
        /// </summary>
        /// <param name="softid">企业softid</param>
        /// <param name="table_id">要查找的表</param>
        /// <returns></returns>
        public static int? GetSysLastchgNextMaxFlow(int softid, string table_id)
        {
            int? next_temp_no;
            try
            {
                // isnull turns a NULL max_flow into 0, so such a row gives 0 + 1 = 1, and a stored
                // 41 gives 42. The table is only read here; sys_lastchg is changed through
                // statements such as the one from GetSql_sys_lastchg_Update.
                next_temp_no = Utils.ToInt(new DbHelper(softid).GetSingle(string.Format("select isnull(max_flow,0) as max_flow from sys_lastchg where softid={0} and table_id = '{1}' ", softid, EscapeSqlLiteral(table_id))), 0);
                // Keeps a conversion result that has no value null instead of adding one to it.
                next_temp_no = !next_temp_no.HasValue ? (int?)null : next_temp_no + 1;
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
            return next_temp_no;
        }

        /// <summary>
        /// 获取修改sys_lastchg表max_flow的Sql语句
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="softid"></param>
        /// <returns></returns>
        public static string GetSql_sys_lastchg_Update(string tablename, int? softid = null)
        {
            string strSql = "";
            try
            {
                // Uses an explicit softid as given; otherwise it fetches the session value, which
                // throws when the session has none. Only the CALL text for pr_update_lastchg is
                // returned, and the caller executes it.
                softid = (softid == null) ? GetSoftID() : softid;

                strSql = string.Format(@"CALL pr_update_lastchg({0},'{1}')", softid, EscapeSqlLiteral(tablename));

                return strSql;
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获取sys_log插入的Sql语句
        /// </summary>
        /// <param name="oper_module"></param>
        /// <param name="oper_text"></param>
        /// <param name="oper_type"></param>
        /// <returns></returns>
        public static string GetSql_sys_log_Add(string oper_module, string oper_text, string oper_type)
        {
            try
            {
                // Numbers the new log row by asking GetFreeNOFromTable for the next free flow_id
                // in sys_log. It uses numeric mode (isNumber 1, no length), the session softid,
                // and 1 as the fallback passed to Utils.ToInt. The number is only computed here;
                // it is taken once the returned INSERT runs.
                int? _flow_id = Utils.ToInt(GetFreeNOFromTable("sys_log", "flow_id", string.Empty, null, string.Empty, 1, null, true), 1);

                // now() goes as bare text into an unquoted slot so the database evaluates it, and
                // every text column is quoted with its apostrophes doubled. oper_text is escaped
                // with Replace directly, so it must not be null. The other texts go through
                // EscapeSqlLiteral, which passes null through, and string.Format renders null as
                // an empty value.
                string strSql = string.Format("INSERT INTO sys_log(softid,flow_id,oper_date,oper_id,branch_no,oper_type,oper_module,oper_text) values({0},{1},{2},'{3}','{4}','{5}','{6}','{7}')",
                                                    GetSoftID(), _flow_id, "now()", EscapeSqlLiteral(GetOperID()), EscapeSqlLiteral(GetRealBranchNO()), EscapeSqlLiteral(oper_type), EscapeSqlLiteral(oper_module), oper_text.Replace("'", "''"));

                return strSql;
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获取当前操作员Oper_id
        /// </summary>
        /// <returns></returns>
        public static string GetOperID()
        {
            try
            {
                // Trims the Oper_id session value, so a value made only of spaces counts as
                // missing and throws.
                string _oper_id = Utils.GetEmpty(GetSession("Oper_id"), "").Trim();

                if (string.IsNullOrEmpty(_oper_id))
                {
                    throw new Exception("操作员Oper_id为空!(session过期)");
                }

                return _oper_id;
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获取当前真正机构编号Real_Branch_no(登陆时指定，为了Branch_no机构后期回更改)
        /// </summary>
        /// <returns></returns>
        public static string GetRealBranchNO()
        {
            try
            {
                // Log rows and document numbers take their branch from here rather than from
                // GetBranchNO. A value that is blank after trimming throws.
                string _real_branch_no = Utils.GetEmpty(GetSession("Real_Branch_no"), "").Trim();

                if (string.IsNullOrEmpty(_real_branch_no))
                {
                    throw new Exception("机构编号Real_Branch_no为空!(session过期)");
                }

                return _real_branch_no;
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获取sys_log插入的Sql语句
        /// </summary>
        /// <param name="oper_module"></param>
        /// <param name="oper_text"></param>
        /// <param name="oper_type"></param>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="oper_id"></param>
        /// <returns></returns>
        public static string GetSql_sys_log_Add(string oper_module, string oper_text, string oper_type, int? softid, string branch_no, string oper_id)
        {

            // Unlike the session-based overload, every identifying value comes from the caller and
            // there is no try block; softid.Value throws when softid is null. The flow_id comes
            // from the int-softid overload of GetFreeNOFromTable in numeric mode, where a missing
            // or non-positive current value gives "1".
            int? _flow_id = Utils.ToInt(GetFreeNOFromTable(softid.Value, "sys_log", "flow_id", string.Empty, null, string.Empty, 1), 1);

            // Uses the same INSERT layout as the session overload. oper_text is escaped with
            // Replace and must not be null.
            string strSql = string.Format("INSERT INTO sys_log(softid,flow_id,oper_date,oper_id,branch_no,oper_type,oper_module,oper_text) values({0},{1},{2},'{3}','{4}','{5}','{6}','{7}')",
                                                softid, _flow_id, "now()", EscapeSqlLiteral(oper_id), EscapeSqlLiteral(branch_no), EscapeSqlLiteral(oper_type), EscapeSqlLiteral(oper_module), oper_text.Replace("'", "''"));

            return strSql;
        }

        /// <summary>
        /// 获取最新 表的基本编号, where 是指 在之前加 and 
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="fieldName">列名</param>
        /// <param name="where">查询条件</param>
        /// <param name="len">长度</param>
        /// <param name="in_no">起始值</param>
        /// <param name="isNumber">是否 是number + 1格式 (0 不启用 非0 启用)</param>
        /// <param name="softid"></param>
        /// <param name="isMBDB">是否为mbdb为true</param>
        /// <returns></returns>
        public static string GetFreeNOFromTable(string tableName, string fieldName, string where, int? len, string in_no, int? isNumber = 0, int? softid = null, bool? isMBDB = true)
        {
            #region +1 格式的相关参数
            // gr is the step added to the current code in the padded (isNumber null) mode.
            int gr = 1;
            #endregion

            string str_no3 = string.Empty;

            try
            {
                str_no3 = "";
                tableName = tableName.Trim();
                // Inserts table and field names into the SQL text as given, so they must be real
                // identifiers. Only the table name is trimmed.
                if (string.IsNullOrEmpty(tableName)) { throw new Exception("获取最新基本编号 时，表名 不能为空"); }

                if (string.IsNullOrEmpty(fieldName)) { throw new Exception("获取最新基本编号 时，列名 不能为空"); }

                // The mode is chosen by isNumber.HasValue, not by its value: 0, 1 or any other
                // number selects the numeric mode, and only null selects the fixed-length padded
                // mode. len is required only in the padded mode, where it must be positive; this
                // is why the padded branches below can cast len without a null check.
                if (!isNumber.HasValue)
                {
                    if (!(len.HasValue && len > 0)) { throw new Exception("获取最新基本编号 时，基本编号长度 必须大于0"); }
                }

                // Defaults softid to the session value. That softid also builds the DbHelper every
                // query below runs on.
                softid = (softid == null) ? GetSoftID() : softid;

                // Always takes vip_flow numbers from the pr_getflowid stored-procedure overload,
                // ignoring where, len, in_no and isNumber.
                if (tableName.ToLower() == "vip_flow") { return GetFreeNOFromTable(softid.Value, tableName, "flow_id"); }

                // Reads one existing value as the starting point. row_number over softid with
                // row_id between 0 and 1 keeps only the row numbered 1, so the seed is whichever
                // row the database ranks first, not necessarily the largest value. where is
                // appended after " and ".
                string sql = string.Format(" select * from ( select {0},(row_number() over(order by softid)) as row_id from {1} where softid={2}{3} ) a  where row_id between 0 and 1 ", fieldName, tableName, softid, !string.IsNullOrEmpty(where) ? " and " + where : "");

                // With isMBDB false, the softid filter is dropped and where becomes the whole
                // WHERE clause. The existence checks below drop softid in the same way.
                if (isMBDB == false) { sql = string.Format("  select * from (select {0},(row_number() over(order by softid)) as row_id from {1} {2} ) a  where row_id between 0 and 1 ", fieldName, tableName, !string.IsNullOrEmpty(where) ? " where " + where : ""); }

                str_no3 = Utils.GetEmpty(new DbHelper(Utils.ToIntEx(softid)).GetSingle(sql), "");

                // freeSearch bounds how many successors the numeric mode probes.
                int freeSearch = 1000;
                if (isNumber.HasValue)
                {
                    int? theOldNO = Utils.ToInt(str_no3);
                    if (theOldNO.HasValue && theOldNO > 0)
                    {
                        // Numeric mode with a positive seed: candidates are stepped up one at a
                        // time and each is counted in the table (with softid when isMBDB is true,
                        // plus where), and the first with no rows wins. Example: with seed 57,
                        // where 58 and 59 exist and 60 does not, the result is "60". If all 1000
                        // candidates exist, the loop ends on seed + 1000, which is returned
                        // without a further check.
                        for (int i = 0; i < freeSearch; i++)
                        {
                            theOldNO = (!theOldNO.HasValue ? (int?)null : theOldNO + 1);

                            if (isMBDB == true)
                            {
                                if (new DbHelper(Utils.ToIntEx(softid)).GetCount(softid, tableName, string.Format("softid={0} and {1}='{2}'{3}", softid, fieldName, theOldNO, !string.IsNullOrEmpty(where) ? " and " + where : "")) <= 0)
                                {
                                    str_no3 = theOldNO.ToString();
                                    break;
                                }
                            }
                            else
                            {
                                if (new DbHelper(Utils.ToIntEx(softid)).GetCount(softid, tableName, string.Format("{0}='{1}'{2}", fieldName, theOldNO, !string.IsNullOrEmpty(where) ? " and " + where : "")) <= 0)
                                {
                                    str_no3 = theOldNO.ToString();
                                    break;
                                }
                            }
                        }
                        // Returns theOldNO whether or not the loop broke; after a break it equals
                        // str_no3.
                        return str_no3 = theOldNO.ToString();
                    }
                    else
                    {
                        // A seed that is missing, zero, negative or not an integer starts the
                        // numbering without checking the table. The result is in_no left-padded
                        // with zeros to len ("7" with len 4 gives "0007"; a longer in_no is kept
                        // whole), otherwise "1" padded to len ("0001"), or plain "1" when len is
                        // not positive.
                        if (len.HasValue && len > 0)
                        {
                            if (!string.IsNullOrEmpty(in_no))
                            {
                                str_no3 = in_no;
                                if (str_no3.Length < len)
                                {
                                    str_no3 = str_no3.PadLeft((int)len, '0');
                                }
                                return str_no3;
                            }
                            else
                            {
                                str_no3 = "1".PadLeft((int)len, '0');
                            }
                        }
                        else
                        {
                            str_no3 = "1";
                        }
                        return str_no3;
                    }
                }
                else
                {
                    // Padded mode with no seed: a given in_no is returned, padded to len, without
                    // a check. Otherwise "1" padded to len ("0001" for len 4) is returned if that
                    // code is free; if it is taken, processing continues below with "0001" as the
                    // value to increment.
                    if (string.IsNullOrEmpty(str_no3))
                    {
                        if (!string.IsNullOrEmpty(in_no))
                        {
                            str_no3 = in_no;
                            if (str_no3.Length < len)
                            {
                                str_no3 = str_no3.PadLeft((int)len, '0');
                            }
                            return str_no3;
                        }
                        else
                        {
                            str_no3 = "1".PadLeft((int)len, '0');

                            if (isMBDB == true)
                            {
                                if (new DbHelper(Utils.ToIntEx(softid)).GetCount(softid, tableName, string.Format("softid={0} and {1}='{2}'{3}", softid, fieldName, str_no3, !string.IsNullOrEmpty(where) ? " and " + where : "")) <= 0)
                                {
                                    return str_no3;
                                }
                            }
                            else
                            {
                                if (new DbHelper(Utils.ToIntEx(softid)).GetCount(softid, tableName, string.Format("{0}='{1}'{2}", fieldName, str_no3, !string.IsNullOrEmpty(where) ? " and " + where : "")) <= 0)
                                {
                                    return str_no3;
                                }
                            }
                        }
                    }

                    // Counts and strips leading zeros so the code can be incremented as a number:
                    // "00042" becomes "42". A code made only of zeros keeps its zeros, because
                    // stripping them would leave nothing.
                    int j = 0;
                    for (int i = 0; i < str_no3.Length; i++)
                    {
                        if (str_no3.Substring(i, 1) != "0")
                        {
                            break;
                        }
                        j += 1;
                    }
                    if (str_no3.Length - j > 0)
                    {
                        str_no3 = str_no3.Substring(j, str_no3.Length - j);
                    }

                    // maxstr_no is len nines, for example "9999" for len 4. The gap search below
                    // skips this code, and its numeric value is the search's upper bound.
                    string maxstr_no = "9".PadLeft((int)len, '9');
                    try
                    {
                        bool isNumber_ = true;
                        try
                        {
                            // Adds gr, so "42" becomes "43". If the conversion throws, isNumber_
                            // records that the value is not numeric.
                            str_no3 = (Utils.ToDecimal(str_no3, 0) + gr).ToString();
                        }
                        catch
                        {
                            isNumber_ = false;
                        }
                        // Handles a code that no longer fits in len digits ("9999" + 1 = "10000"
                        // for len 4) or that is not numeric. It loads every code exactly len
                        // characters long (with softid unless isMBDB is false, plus where) and
                        // chooses the lowest unused code from 1 upward.
                        if (str_no3.Length > len || !isNumber_)
                        {
                            string sql2 = string.Format("select {0} from {1} where softid={2} and length({0})={3}{4}", fieldName, tableName, softid, len, !string.IsNullOrEmpty(where) ? " and " + where : "");
                            if (isMBDB == false) { sql2 = string.Format("select {0} from {1} where length({0})={2}{3}", fieldName, tableName, len, !string.IsNullOrEmpty(where) ? " and " + where : ""); }
                            DataTable dt2 = new DbHelper(Utils.ToIntEx(softid)).QueryTable(sql2);

                            // Restarts the sequence at "1" padded to len when no code of that
                            // length exists at all.
                            if (dt2 == null || dt2.Rows == null)
                            {
                                str_no3 = "1".PadLeft((int)len, '0');
                                return str_no3;
                            }
                            if (dt2.Rows.Count <= 0)
                            {
                                str_no3 = "1".PadLeft((int)len, '0');
                                return str_no3;
                            }
                            // Collects trimmed, non-empty codes as a set; duplicates are ignored.
                            Dictionary<string, string> k = new Dictionary<string, string>();
                            string key = string.Empty;
                            foreach (DataRow dr in dt2.Rows)
                            {
                                if (dr != null)
                                {
                                    key = Utils.GetEmpty(dr[fieldName], "").Trim();
                                    if (!string.IsNullOrEmpty(key) && !k.ContainsKey(key))
                                    {
                                        k.Add(key, key);
                                    }
                                }
                            }

                            string no_temp = string.Empty;
                            // Tries (j1 + 1) padded to len, skipping the all-nines code and
                            // anything longer than len. Example: with len 3 and 001, 002 and 004
                            // present, it picks "003". If every candidate is present, str_no3
                            // keeps the overflowed increment, such as "10000", which the final
                            // PadLeft leaves unchanged.
                            for (int j1 = 0; j1 <= Utils.ToInt(maxstr_no, 0); j1++)
                            {
                                no_temp = (j1 + 1).ToString().PadLeft((int)len, '0');
                                if (no_temp != maxstr_no)
                                {
                                    if (!(no_temp.Length > len))
                                    {
                                        if (!k.ContainsKey(no_temp))
                                        {
                                            str_no3 = no_temp;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Wraps any failure in the search with a fixed message plus the inner
                        // message; the outer catch then logs it and rethrows.
                        throw new Exception("获取最新基本编号(从原表，+1格式)发生异常：" + ex.Message);
                    }
                    // Left-pads the result to len with zeros, so "43" with len 5 gives "00043".
                    str_no3 = str_no3.PadLeft((int)len, '0');
                }
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
            return str_no3;
        }

        /// <summary>
        /// 获取最新 表的基本编号, where 是完整的查询条件
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="fieldName">列名</param>
        /// <param name="where">查询条件</param>
        /// <param name="len">长度</param>
        /// <param name="in_no">起始值</param>
        /// <param name="isNumber">是否 是number + 1格式 (0 不启用 非0 启用)</param>
        /// <returns></returns>
        public static string GetFreeNOFromTable2(string tableName, string fieldName, string where, int? len, string in_no, int? isNumber = 0)
        {
            #region +1 格式的相关参数
            // Follows the same modes and steps as GetFreeNOFromTable, except that where is the
            // complete condition of the seed query and softid always comes from the session.
            int gr = 1;
            #endregion

            string str_no3 = string.Empty;

            try
            {
                str_no3 = "";
                tableName = tableName.Trim();
                if (string.IsNullOrEmpty(tableName)) { throw new Exception("获取最新基本编号 时，表名 不能为空"); }

                if (string.IsNullOrEmpty(fieldName)) { throw new Exception("获取最新基本编号 时，列名 不能为空"); }

                if (!isNumber.HasValue)
                {
                    if (!(len.HasValue && len > 0)) { throw new Exception("获取最新基本编号 时，基本编号长度 必须大于0"); }
                }

                // Reads softid only from the session; this throws when the session has none.
                int? _softid = GetSoftID();

                if (tableName.ToLower() == "vip_flow") { return GetFreeNOFromTable(_softid.Value, tableName, "flow_id"); }
                // The seed query has no softid filter of its own. When where is given, it is the
                // entire WHERE clause, so any softid condition must be part of it; an empty where
                // reads from the whole table.
                string sql = string.Format(" select * from ( select {0},(row_number() over(order by softid)) as row_id from {1} {2} ) a  where row_id between 0 and 1 ", fieldName, tableName, !string.IsNullOrEmpty(where) ? " where " + where : "");

                str_no3 = Utils.GetEmpty(new DbHelper(Utils.ToIntEx(_softid)).GetSingle(sql), "");

                int freeSearch = 1000;
                if (isNumber.HasValue)
                {
                    int? theOldNO = Utils.ToInt(str_no3);
                    if (theOldNO.HasValue && theOldNO > 0)
                    {
                        for (int i = 0; i < freeSearch; i++)
                        {
                            theOldNO = (!theOldNO.HasValue ? (int?)null : theOldNO + 1);

                            // Unlike the seed query, the existence checks add softid and then
                            // where after " and ", so the where text has to read correctly in both
                            // positions.
                            if (new DbHelper(Utils.ToIntEx(_softid)).GetCount(_softid, tableName, string.Format("softid={0} and {1}='{2}'{3}", _softid, fieldName, theOldNO, !string.IsNullOrEmpty(where) ? " and " + where : "")) <= 0)
                            {
                                str_no3 = theOldNO.ToString();
                                break;
                            }
                        }
                        // After 1000 occupied candidates, the result is seed + 1000, returned
                        // without a check.
                        return str_no3 = theOldNO.ToString();
                    }
                    else
                    {
                        // For a non-positive or unreadable seed, the same in_no and "1" rules as
                        // the other overload apply, with no table check.
                        if (len.HasValue && len > 0)
                        {
                            if (!string.IsNullOrEmpty(in_no))
                            {
                                str_no3 = in_no;
                                if (str_no3.Length < len)
                                {
                                    str_no3 = str_no3.PadLeft((int)len, '0');
                                }
                                return str_no3;
                            }
                            else
                            {
                                str_no3 = "1".PadLeft((int)len, '0');
                            }
                        }
                        else
                        {
                            str_no3 = "1";
                        }
                        return str_no3;
                    }
                }
                else
                {
                    // In padded mode, both the fallback "1" check and the gap search below filter
                    // by softid as well as where.
                    if (string.IsNullOrEmpty(str_no3))
                    {
                        if (!string.IsNullOrEmpty(in_no))
                        {
                            str_no3 = in_no;
                            if (str_no3.Length < len)
                            {
                                str_no3 = str_no3.PadLeft((int)len, '0');
                            }
                            return str_no3;
                        }
                        else
                        {
                            str_no3 = "1".PadLeft((int)len, '0');

                            if (new DbHelper(Utils.ToIntEx(_softid)).GetCount(_softid, tableName, string.Format("softid={0} and {1}='{2}'{3}", _softid, fieldName, str_no3, !string.IsNullOrEmpty(where) ? " and " + where : "")) <= 0)
                            {
                                return str_no3;
                            }
                        }
                    }

                    int j = 0;
                    for (int i = 0; i < str_no3.Length; i++)
                    {
                        if (str_no3.Substring(i, 1) != "0")
                        {
                            break;
                        }
                        j += 1;
                    }
                    if (str_no3.Length - j > 0)
                    {
                        str_no3 = str_no3.Substring(j, str_no3.Length - j);
                    }
                    // Sets len nines as the bound and as the excluded code for the gap search, as
                    // in GetFreeNOFromTable.
                    string maxstr_no = "9".PadLeft((int)len, '9');
                    try
                    {
                        bool isNumber_ = true;
                        try
                        {
                            str_no3 = (Utils.ToDecimal(str_no3, 0) + gr).ToString();
                        }
                        catch
                        {
                            isNumber_ = false;
                        }
                        if (str_no3.Length > len || !isNumber_)
                        {
                            // Loads codes exactly len long for the gap search; softid is included
                            // here as well.
                            DataTable dt2 = new DbHelper(Utils.ToIntEx(_softid)).QueryTable(string.Format("select {0} from {1} where softid={2} and length({0})={3}{4}", fieldName, tableName, _softid, len, !string.IsNullOrEmpty(where) ? " and " + where : ""));

                            if (dt2 == null || dt2.Rows == null)
                            {
                                str_no3 = "1".PadLeft((int)len, '0');
                                return str_no3;
                            }
                            if (dt2.Rows.Count <= 0)
                            {
                                str_no3 = "1".PadLeft((int)len, '0');
                                return str_no3;
                            }
                            Dictionary<string, string> k = new Dictionary<string, string>();
                            string key = string.Empty;
                            foreach (DataRow dr in dt2.Rows)
                            {
                                if (dr != null)
                                {
                                    key = Utils.GetEmpty(dr[fieldName], "").Trim();
                                    if (!string.IsNullOrEmpty(key) && !k.ContainsKey(key))
                                    {
                                        k.Add(key, key);
                                    }
                                }
                            }

                            string no_temp = string.Empty;
                            for (int j1 = 0; j1 <= Utils.ToInt(maxstr_no, 0); j1++)
                            {
                                no_temp = (j1 + 1).ToString().PadLeft((int)len, '0');
                                if (no_temp != maxstr_no)
                                {
                                    if (!(no_temp.Length > len))
                                    {
                                        if (!k.ContainsKey(no_temp))
                                        {
                                            str_no3 = no_temp;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("获取最新基本编号(从原表，+1格式)发生异常：" + ex.Message);
                    }
                    // Pads to len as the final step of the padded mode.
                    str_no3 = str_no3.PadLeft((int)len, '0');
                }
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
            return str_no3;
        }
        /// <summary>
        /// 获取最新 表的基本编号, where 是指 在之前加 and 
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="fieldName">列名</param>
        /// <param name="where">查询条件</param>
        /// <param name="len">长度</param>
        /// <param name="in_no">起始值</param>
        /// <param name="isNumber">是否 是number + 1格式 (0 不启用 非0 启用)</param>
        /// <returns></returns>
        public static string GetFreeNOFromTable(int softid, string tableName, string fieldName, string where, int? len, string in_no, int? isNumber = 0)
        {
            #region +1 格式的相关参数
            int gr = 1;
            #endregion

            try
            {
                string str_no3 = string.Empty;

                // Works like the session overload with isMBDB true, but softid is required and is
                // never read from the session.
                tableName = tableName.Trim();
                if (string.IsNullOrEmpty(tableName)) { throw new Exception("获取最新基本编号 时，表名 不能为空"); }

                if (string.IsNullOrEmpty(fieldName)) { throw new Exception("获取最新基本编号 时，列名 不能为空"); }

                if (!isNumber.HasValue)
                {
                    if (!(len.HasValue && len > 0)) { throw new Exception("获取最新基本编号 时，基本编号长度 必须大于0"); }
                }

                // Sends vip_flow to the stored-procedure overload with the same softid.
                if (tableName.ToLower() == "vip_flow") { return GetFreeNOFromTable(softid, tableName, "flow_id"); }

                // Reads the seed, filtered by softid plus the optional where appended after " and
                // "; only the first-ranked row is kept.
                string sql = string.Format(" select * from ( select {0},(row_number() over(order by softid)) as row_id from {1} where softid={2}{3} ) a  where row_id between 0 and 1 ", fieldName, tableName, softid, !string.IsNullOrEmpty(where) ? " and " + where : "");
                str_no3 = Utils.GetEmpty(new DbHelper(softid).GetSingle(sql), "");

                int freeSearch = 1000;
                if (isNumber.HasValue)
                {
                    int? theOldNO = Utils.ToInt(str_no3);
                    if (theOldNO.HasValue && theOldNO > 0)
                    {
                        // Probes up to 1000 successors of a positive seed for one with no existing
                        // row, returning seed + 1000 unchecked when all are taken.
                        for (int i = 0; i < freeSearch; i++)
                        {
                            theOldNO = (!theOldNO.HasValue ? (int?)null : theOldNO + 1);

                            if (new DbHelper(Utils.ToIntEx(softid)).GetCount(softid, tableName, string.Format("softid={0} and {1}='{2}'{3}", softid, fieldName, theOldNO, !string.IsNullOrEmpty(where) ? " and " + where : "")) <= 0)
                            {
                                str_no3 = theOldNO.ToString();
                                break;
                            }
                        }
                        return str_no3 = theOldNO.ToString();
                    }
                    else
                    {
                        // In numeric mode, a missing or non-positive seed always yields "1" here,
                        // ignoring len and in_no, unlike the session overloads.
                        str_no3 = "1";
                        return str_no3;
                    }
                }
                else
                {
                    // Padded mode: returns in_no padded, or returns "1" padded when it is free;
                    // otherwise increments the seed or searches for the lowest free code exactly
                    // as above.
                    if (string.IsNullOrEmpty(str_no3))
                    {
                        if (!string.IsNullOrEmpty(in_no))
                        {
                            str_no3 = in_no;
                            if (str_no3.Length < len)
                            {
                                str_no3 = str_no3.PadLeft((int)len, '0');
                            }
                            return str_no3;
                        }
                        else
                        {
                            str_no3 = "1".PadLeft((int)len, '0');

                            if (new DbHelper(Utils.ToIntEx(softid)).GetCount(softid, tableName, string.Format("softid={0} and {1}='{2}'{3}", softid, fieldName, str_no3, !string.IsNullOrEmpty(where) ? " and " + where : "")) <= 0)
                            {
                                return str_no3;
                            }
                        }
                    }

                    int j = 0;
                    for (int i = 0; i < str_no3.Length; i++)
                    {
                        if (str_no3.Substring(i, 1) != "0")
                        {
                            break;
                        }
                        j += 1;
                    }
                    if (str_no3.Length - j > 0)
                    {
                        str_no3 = str_no3.Substring(j, str_no3.Length - j);
                    }
                    string maxstr_no = "9".PadLeft((int)len, '9');
                    try
                    {
                        bool isNumber_ = true;
                        try
                        {
                            str_no3 = (Utils.ToDecimal(str_no3, 0) + gr).ToString();
                        }
                        catch
                        {
                            isNumber_ = false;
                        }
                        if (str_no3.Length > len || !isNumber_)
                        {
                            DataTable dt2 = new DbHelper(Utils.ToIntEx(softid)).QueryTable(string.Format("select {0} from {1} where softid={2} and length({0})={3}{4}", fieldName, tableName, softid, len, !string.IsNullOrEmpty(where) ? " and " + where : ""));

                            if (dt2 == null || dt2.Rows == null)
                            {
                                str_no3 = "1".PadLeft((int)len, '0');
                                return str_no3;
                            }
                            if (dt2.Rows.Count <= 0)
                            {
                                str_no3 = "1".PadLeft((int)len, '0');
                                return str_no3;
                            }
                            Dictionary<string, string> k = new Dictionary<string, string>();
                            string key = string.Empty;
                            foreach (DataRow dr in dt2.Rows)
                            {
                                if (dr != null)
                                {
                                    key = Utils.GetEmpty(dr[fieldName], "").Trim();
                                    if (!string.IsNullOrEmpty(key) && !k.ContainsKey(key))
                                    {
                                        k.Add(key, key);
                                    }
                                }
                            }

                            string no_temp = string.Empty;
                            for (int j1 = 0; j1 <= Utils.ToInt(maxstr_no, 0); j1++)
                            {
                                no_temp = (j1 + 1).ToString().PadLeft((int)len, '0');
                                if (no_temp != maxstr_no)
                                {
                                    if (!(no_temp.Length > len))
                                    {
                                        if (!k.ContainsKey(no_temp))
                                        {
                                            str_no3 = no_temp;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message lists softid, table, field, len, in_no and isNumber to
                        // identify the failing call; isNumber.ToString() on a null isNumber gives
                        // an empty string.
                        throw new Exception("获取最新基本编号(从原表，+1格式)发生异常：softid:" + Utils.ToStringEx(softid) + ",tableName:" + tableName + ",fieldName:" + fieldName + ",len:" + Utils.ToStringEx(len) + ",in_no:" + Utils.ToStringEx(in_no) + ",isNumber:" + isNumber.ToString() + ":" + ex.Message);
                    }
                    str_no3 = str_no3.PadLeft((int)len, '0');
                    // Returns the padded code; every other path of this overload has already
                    // returned.
                    return str_no3;
                }
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获取最新 表的基本编号
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="fieldName">列名</param>
        /// <returns></returns>
        public static string GetFreeNOFromTable(int softid, string tableName, string fieldName)
        {
            try
            {
                string str_no3 = string.Empty;

                tableName = tableName.Trim();
                if (string.IsNullOrEmpty(tableName)) { throw new Exception("获取最新基本编号 时，表名 不能为空"); }

                if (string.IsNullOrEmpty(fieldName)) { throw new Exception("获取最新基本编号 时，列名 不能为空"); }

                //调用sp获取flow_no
                StringBuilder sbSql = new StringBuilder();
                // Runs a T-SQL batch that declares an output variable, lets pr_getflowid fill it
                // for this softid and table, and selects it back as a single cell.
                sbSql.Append(string.Format(@"declare @v_flowid int 
                                        exec pr_getflowid {0},'{1}', @v_flowid output       
                                        select @v_flowid ", softid, EscapeSqlLiteral(tableName)));

                DataTable dt = new DbHelper(softid).QueryTable(Utils.ToStringEx(sbSql));
                // Takes the first cell of the first row as the number; an empty result set leaves
                // an empty string.
                if (dt != null && dt.Rows.Count > 0)
                {
                    str_no3 = Utils.ToStringEx(dt.Rows[0][0]);
                }

                return str_no3;
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获取登陆产品版本号
        /// </summary>
        /// <returns></returns>
        public static string GetLoginItemVer()
        {
            try
            {
                string _ver = GetSession("Login_Item_ver");

                if (string.IsNullOrWhiteSpace(_ver))
                {
                    throw new Exception("版本号Login_Item_ver为空!(session过期)");
                }

                // Accepts only "1", "2" and "3". The value is used as item_ver to choose
                // document-number templates in sys_sheet_no.
                if (_ver != "1" && _ver != "2" && _ver != "3")
                {
                    throw new Exception("在获取登录产品版本时发生错误：版本非法!");
                }

                return _ver;
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获取登陆产品
        /// </summary>
        /// <returns></returns>
        public static string GetLoginPT()
        {
            try
            {
                // Unlike the other getters, returns an empty Login_pt as an empty string instead
                // of throwing.
                return Utils.GetEmpty(GetSession("Login_pt"), "").Trim();
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获取当前机构编号Branch_no(可登陆时指定，后期可更改)
        /// </summary>
        /// <returns></returns>
        public static string GetBranchNO()
        {
            try
            {
                // Branch_no can differ from Real_Branch_no; the logging and numbering code in this
                // class uses GetRealBranchNO.
                string _branch_no = Utils.GetEmpty(GetSession("Branch_no"), "").Trim();
                if (string.IsNullOrEmpty(_branch_no))
                {
                    throw new Exception("机构编号Branch_no为空!(session过期)");
                }

                return _branch_no;
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获取当前基础资料的客户编号Cust_no
        /// </summary>
        /// <returns></returns>
        public static string GetCustNo()
        {
            try
            {
                // Trims the value like the other getters; a blank value throws.
                string _cust_no = Utils.GetEmpty(GetSession("Cust_no"), "").Trim();
                if (string.IsNullOrEmpty(_cust_no))
                {
                    throw new Exception("客户编号Cust_no为空!(session过期)");
                }

                return _cust_no;
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 保存日志，直接执行sql
        /// </summary>
        /// <param name="oper_module"></param>
        /// <param name="sheet_no"></param>
        /// <param name="oper_type"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static int AddLogSheet(string oper_module, string sheet_no, string oper_type, bool? b = null)
        {
            int flag = 0;
            try
            {
                // A null or blank sheet_no writes nothing and returns 0.
                sheet_no = string.IsNullOrEmpty(sheet_no) ? "" : sheet_no.Trim();
                if (string.IsNullOrEmpty(sheet_no)) { return flag = 0; }

                // A missing b counts as success.
                b = !b.HasValue ? true : b;

                // The text is oper_type, then the sheet number in brackets, then success or
                // failure: "Save" with "PI0001" and b true gives "Save[PI0001]成功!".
                string oper_text = string.Format("{0}[{1}]{2}!", oper_type, sheet_no, b == true ? "成功" : "失败");

                // Builds the same INSERT as GetSql_sys_log_Add but executes it at once instead of
                // returning it, so the log row is written in its own call, separate from any
                // statements the caller runs later.
                int? _flow_id = Utils.ToInt(GetFreeNOFromTable("sys_log", "flow_id", string.Empty, null, string.Empty, 1, null, true), 1);

                string _strSql = string.Format("INSERT INTO sys_log(softid,flow_id,oper_date,oper_id,branch_no,oper_type,oper_module,oper_text) values({0},{1},{2},'{3}','{4}','{5}','{6}','{7}')",
                                                        GetSoftID(), _flow_id, "now()", EscapeSqlLiteral(GetOperID()), EscapeSqlLiteral(GetRealBranchNO()), EscapeSqlLiteral(oper_type), EscapeSqlLiteral(oper_module), oper_text.Replace("'", "''"));

                List<string> sqlList = new List<string>();
                sqlList.Add(_strSql);

                // Returns whatever ExecuteSqlTran returns for the single statement.
                flag = new DbHelper(Utils.ToIntEx(GetSoftID())).ExecuteSqlTran(sqlList);

                return flag;
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获取单据号
        /// </summary>
        /// <param name="sheet_id"></param>
        /// <returns></returns>
        public static string GetSheetNo(string sheet_id)
        {
            try
            {
                // A blank sheet_id throws instead of returning an empty number.
                sheet_id = UtilityHandler.GetEmpty(sheet_id, "").Trim();
                if (string.IsNullOrEmpty(sheet_id))
                {
                    throw new Exception("在获取最新单据编号过程中发生异常，原因：系统代号sheet_id 为空!");
                }

                sys_sheet_noParam param = new sys_sheet_noParam();
                param.sheet_id = sheet_id;

                sys_sheet_noResult _newSheetNoVM = new sys_sheet_noResult();

                // GetNewSheetNo is an instance method, so a short-lived instance is created to
                // call it.
                DBCommonBLL bll = new DBCommonBLL();

                _newSheetNoVM = bll.GetNewSheetNo(param);

                // Treats both a missing result and an empty number as errors, whereas
                // GetNewSheetNo itself returns an empty result in those cases. This call only
                // reads the sys_sheet_flow counter and does not change it.
                if (_newSheetNoVM == null || string.IsNullOrEmpty(_newSheetNoVM.new_sheet_no))
                {
                    throw new Exception("在获取最新单据编号过程中发生异常，原因：产生的 最新单号 为空!");
                }

                string new_no = string.IsNullOrEmpty(_newSheetNoVM.new_sheet_no) ? "" : _newSheetNoVM.new_sheet_no.Trim();

                if (string.IsNullOrEmpty(new_no))
                {
                    throw new Exception("在获取最新单据编号过程中发生异常，原因：产生的 最新单号 为空!!");
                }

                return new_no;
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Composes a document number as template sheet_id + login branch + date part + zero-padded
        /// sequence. Example with sheet_id "PI", branch "01", no date format, flow_num 4 and a
        /// stored counter of 7: "PI01" + "" + "0008" = "PI010008". Because the counter is only
        /// read, two calls made before the caller runs the GetSql_sys_sheet_flow_Updata statement
        /// produce the same number. An empty sheet_id, an empty branch or a missing template
        /// returns an empty result.
        /// </summary>
        public sys_sheet_noResult GetNewSheetNo(sys_sheet_noParam param)
        {
            sys_sheet_noResult new_no_result = new sys_sheet_noResult();

            sys_sheet_noResult old_sheet_no_result = new sys_sheet_noResult();

            sys_sheet_flowResult sheetFlow = new sys_sheet_flowResult();

            try
            {
                // Replaces any caller-supplied branch with the login branch.
                param.current_branch_no = GetRealBranchNO();
                if (string.IsNullOrEmpty(param.sheet_id) || string.IsNullOrEmpty(param.current_branch_no))
                {
                    return new_no_result;
                }

                param.softid = GetSoftID();
                param.item_ver = GetLoginItemVer();

                StringBuilder universal_sheet_no = new StringBuilder();
                // Reads only the shared template rows with softid 0, matched on sheet_id and the
                // login product version, through DBHelperMSSQL with the session softid.
                universal_sheet_no.Append(string.Format("select top 1 softid,sheet_id,sheet_name,date_format,flow_num from sys_sheet_no where softid=0 and sheet_id = '{0}' and item_ver='{1}'", EscapeSqlLiteral(param.sheet_id), EscapeSqlLiteral(param.item_ver)));

                DataTable dt = DBHelperMSSQL.GetDT(GetSoftID(), universal_sheet_no.ToString());
                if (dt == null || dt.Rows == null)
                {
                    return new_no_result;
                }
                if (dt.Rows.Count <= 0)
                {
                    return new_no_result;
                }

                // Numeric fields stay null when the column is NULL; text fields are trimmed.
                old_sheet_no_result.softid = UtilityHandler.ToInt(dt.Rows[0]["softid"], null);
                old_sheet_no_result.sheet_id = UtilityHandler.GetEmpty(dt.Rows[0]["sheet_id"], "").Trim();
                old_sheet_no_result.sheet_name = UtilityHandler.GetEmpty(dt.Rows[0]["sheet_name"], "").Trim();
                old_sheet_no_result.date_format = UtilityHandler.GetEmpty(dt.Rows[0]["date_format"], "").Trim();
                old_sheet_no_result.flow_num = UtilityHandler.ToInt(dt.Rows[0]["flow_num"], null);

                if (old_sheet_no_result == null)
                {
                    return new_no_result;
                }

                #region 获取单据日期
                // Builds the date part from date_format using the current local time, with month
                // and day zero-padded to two digits. "无" and any unrecognised format fall back to
                // the sequential marker 顺序流水. The marker becomes an empty date part in the number
                // but is still used as the counter key.
                string _date = "顺序流水";
                switch (old_sheet_no_result.date_format)
                {
                    case "YYYYMM":
                        _date = DateTime.Now.Year.ToString() + (DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month.ToString() : DateTime.Now.Month.ToString());
                        break;
                    case "YYMM":
                        _date = DateTime.Now.Year.ToString().Substring(2, 2) + (DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month.ToString() : DateTime.Now.Month.ToString());
                        break;
                    case "YYMMDD":
                        _date = DateTime.Now.Year.ToString().Substring(2, 2) + (DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month.ToString() : DateTime.Now.Month.ToString()) + (DateTime.Now.Day < 10 ? "0" + DateTime.Now.Day.ToString() : DateTime.Now.Day.ToString());
                        break;
                    case "YYYY":
                        _date = DateTime.Now.Year.ToString();
                        break;
                    case "YYYYMMDD":
                        _date = DateTime.Now.Year.ToString() + (DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month.ToString() : DateTime.Now.Month.ToString()) + (DateTime.Now.Day < 10 ? "0" + DateTime.Now.Day.ToString() : DateTime.Now.Day.ToString());
                        break;
                    case "YY":
                        _date = DateTime.Now.Year.ToString().Substring(2, 2);
                        break;
                    case "无":
                        _date = "顺序流水";
                        break;
                    default:
                        _date = "顺序流水";
                        break;
                }
                #endregion

                // Starts flow_value at 1, so the first number of a period ends in 1.
                int? flow_value = 1;
                string general_code = GetRealBranchNO();
                string date = _date == "顺序流水" ? "" : _date;

                sys_sheet_noParam param2 = new sys_sheet_noParam();
                {
                    param2.sheet_id = param.sheet_id;
                    // Keys the counter by sheet_id and _date, so dated formats restart numbering
                    // in each new period, while sequential ones share one counter under the
                    // marker.
                    param2.sheet_date = _date;
                    param2.sheet_no_other = old_sheet_no_result.sheet_id.Trim() + general_code + date;
                    param2.flow_num = old_sheet_no_result.flow_num;
                }
                sheetFlow = this.GetSheetFlow(param2);

                if (sheetFlow != null)
                {
                    // A stored counter of 1 or more gives counter + 1; a missing row, a NULL value
                    // or a value below 1 keeps 1.
                    if (sheetFlow.sheet_value.HasValue)
                    {
                        if (sheetFlow.sheet_value.Value >= 1)
                        {
                            flow_value = sheetFlow.sheet_value + 1;
                        }
                    }
                }

                // SetFlowNo pads the sequence to flow_num digits when flow_num is at least 3.
                string flow = SetFlowNo(old_sheet_no_result.flow_num, flow_value);

                new_no_result.sheet_date = _date;
                new_no_result.current_branch_no = param.current_branch_no;
                new_no_result.new_sheet_no = old_sheet_no_result.sheet_id.Trim() + general_code + date + flow;
                new_no_result.sheet_id = old_sheet_no_result.sheet_id.Trim();
                new_no_result.sheet_name = old_sheet_no_result.sheet_name.Trim();
                new_no_result.branch_no = param.current_branch_no;
                new_no_result.date_format = old_sheet_no_result.date_format.Trim();
                // Reports the counter as it was read, before the increment this number implies.
                new_no_result.sheet_value = sheetFlow.sheet_value;
                new_no_result.flow_num = old_sheet_no_result.flow_num;
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
            return new_no_result;
        }

        public sys_sheet_flowResult GetSheetFlow(sys_sheet_noParam param)
        {
            try
            {
                sys_sheet_flowResult param2 = new sys_sheet_flowResult();
                // Returns an unfilled result when sheet_id or sheet_date is missing; GetNewSheetNo
                // then falls back to sequence 1.
                if (string.IsNullOrEmpty(param.sheet_id) || string.IsNullOrEmpty(param.sheet_date))
                {
                    return param2;
                }

                // Also writes the session softid back into the caller's param object.
                param.softid = GetSoftID();

                StringBuilder universal_sheet_flow = new StringBuilder();

                // Reads the counter for this company, sheet_id and date key; top 1 limits it to a
                // single row.
                universal_sheet_flow.Append(string.Format(@"select top 1 sheet_id,sheet_date,sheet_value from sys_sheet_flow where softid={0} and sheet_id='{1}' and sheet_date='{2}'", GetSoftID(), EscapeSqlLiteral(param.sheet_id), EscapeSqlLiteral(param.sheet_date)));

                DataTable dt = DBHelperMSSQL.GetDT(GetSoftID(), universal_sheet_flow.ToString());
                if (dt == null || dt.Rows == null)
                {
                    return param2;
                }
                if (dt.Rows.Count <= 0)
                {
                    return param2;
                }

                param2.sheet_id = UtilityHandler.GetEmpty(dt.Rows[0]["sheet_id"], "");
                param2.sheet_date = UtilityHandler.GetEmpty(dt.Rows[0]["sheet_date"], "");
                // A NULL sheet_value stays null.
                param2.sheet_value = UtilityHandler.ToInt(dt.Rows[0]["sheet_value"], null);

                return param2;
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        private string SetFlowNo(int? flow_num, int? sheet_value)
        {
            try
            {
                string flow = string.Empty;
                // A flow_num below 3 or missing means no padding; a sheet_value below 1 or missing
                // is treated as 1.
                int _flow_num = (flow_num.HasValue && flow_num >= 3) ? flow_num.Value : 0;
                int _sheet_value = sheet_value.HasValue && sheet_value >= 1 ? sheet_value.Value : 1;
                #region 生成

                // Zero-pads to flow_num digits but never truncates: flow_num 4 with 8 gives "0008"
                // and with 12345 gives "12345", while flow_num 2 with 8 gives "8". flow_num.Value
                // in the loop equals _flow_num whenever this branch runs, because _flow_num is
                // non-zero only when flow_num is at least 3.
                if (_sheet_value.ToString().Length < _flow_num)
                {
                    for (int k = 0; k < (flow_num.Value - _sheet_value.ToString().Length); k++)
                    {
                        flow += "0";
                    }
                    flow += _sheet_value.ToString();
                }
                else
                {
                    flow = _sheet_value.ToString();
                }

                #endregion

                return flow;
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获取单据日期
        /// </summary>
        /// <param name="sheet_id"></param>
        /// <returns></returns>
        public static string GetSheetDate(string sheet_id)
        {
            try
            {
                // A blank sheet_id throws; otherwise the date comes from GetSheetDate_sys on a new
                // instance.
                sheet_id = string.IsNullOrEmpty(sheet_id) ? "" : sheet_id.Trim();
                if (string.IsNullOrEmpty(sheet_id))
                {
                    throw new Exception("在获取单据日期过程中发生异常，原因：系统代号sheet_id 为空!");
                }

                DBCommonBLL bll = new DBCommonBLL();

                return bll.GetSheetDate_sys(sheet_id);
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns only the date part of a document number, using the same sys_sheet_no template as
        /// GetNewSheetNo. Here a missing template throws, and "无" or an unknown format gives an
        /// empty string.
        /// </summary>
        public string GetSheetDate_sys(string sheet_id)
        {
            string date;
            try
            {
                date = string.Empty;

                sheet_id = string.IsNullOrEmpty(sheet_id) ? "" : sheet_id.Trim();
                // Reads the version before sheet_id is checked, so a missing or invalid version is
                // reported first.
                string vver = GetLoginItemVer();
                if (string.IsNullOrEmpty(sheet_id))
                {
                    throw new Exception("在获取单据日期过程中发生异常，原因：系统代号sheet_id 为空!");
                }

                sys_sheet_noResult _item = new sys_sheet_noResult();

                StringBuilder sbSql = new StringBuilder();

                sbSql.Append(string.Format(@"select softid,sheet_id,sheet_name,date_format,flow_num from sys_sheet_no where softid=0 and sheet_id = '{0}' and item_ver='{1}'", EscapeSqlLiteral(sheet_id), EscapeSqlLiteral(vver)));

                DataTable dt = DBHelperMSSQL.GetDT(GetSoftID(), sbSql.ToString());

                if (dt == null || dt.Rows == null)
                {
                    throw new Exception("在获取单据日期过程中发生异常，原因：查询无记录!");
                }
                if (dt.Rows.Count <= 0)
                {
                    throw new Exception("在获取单据日期过程中发生异常，原因：查询无记录!!");
                }

                _item.softid = UtilityHandler.ToInt(dt.Rows[0]["softid"], null);
                _item.sheet_id = UtilityHandler.GetEmpty(dt.Rows[0]["sheet_id"], "").Trim();
                _item.sheet_name = UtilityHandler.GetEmpty(dt.Rows[0]["sheet_name"], "").Trim();
                _item.date_format = UtilityHandler.GetEmpty(dt.Rows[0]["date_format"], "").Trim();
                _item.flow_num = UtilityHandler.ToInt(dt.Rows[0]["flow_num"], null);
                if (_item == null)
                {
                    throw new Exception("在获取单据日期过程中发生异常，原因：查询无记录!!!");
                }

                // Uses the same format table as GetNewSheetNo, with the current local time.
                switch (_item.date_format)
                {
                    case "YYYYMM":
                        date = DateTime.Now.Year.ToString() + (DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month.ToString() : DateTime.Now.Month.ToString());
                        break;
                    case "YYMM":
                        date = DateTime.Now.Year.ToString().Substring(2, 2) + (DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month.ToString() : DateTime.Now.Month.ToString());
                        break;
                    case "YYMMDD":
                        date = DateTime.Now.Year.ToString().Substring(2, 2) + (DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month.ToString() : DateTime.Now.Month.ToString()) + (DateTime.Now.Day < 10 ? "0" + DateTime.Now.Day.ToString() : DateTime.Now.Day.ToString());
                        break;
                    case "YYYY":
                        date = DateTime.Now.Year.ToString();
                        break;
                    case "YYYYMMDD":
                        date = DateTime.Now.Year.ToString() + (DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month.ToString() : DateTime.Now.Month.ToString()) + (DateTime.Now.Day < 10 ? "0" + DateTime.Now.Day.ToString() : DateTime.Now.Day.ToString());
                        break;
                    case "YY":
                        date = DateTime.Now.Year.ToString().Substring(2, 2);
                        break;
                    case "无":
                        date = "";
                        break;
                    default:
                        date = "";
                        break;
                }
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }

            return date;
        }

        /// <summary>
        /// 获取本地单据序列sheet_flow  sql
        /// </summary>
        /// <param name="sheet_id"></param>
        /// <param name="sheet_date"></param>
        /// <returns></returns>
        public static string GetSql_sys_sheet_flow_Updata(string sheet_id, string sheet_date)
        {
            try
            {
                int? softid_ = GetSoftID();
                // Checks whether a counter row already exists for this company, sheet_id and date
                // key, and picks one of two statements accordingly. The statement is only
                // returned. It belongs after the number is read: with a counter of 7,
                // GetNewSheetNo gives 8, and running this first would move the counter to 8 and
                // make the number 9.
                if (DBHelperMSSQL.GetCount(GetSoftID(), "sys_sheet_flow", "softid='" + softid_ + "' and sheet_id ='" + EscapeSqlLiteral(sheet_id) + "' AND sheet_date ='" + EscapeSqlLiteral(sheet_date) + "'") <= 0)
                {
                    // No row yet: inserts value 1 unless a row has appeared meanwhile. updlock and
                    // holdlock hold the existence check until the insert, and when @@rowcount
                    // shows nothing was inserted, the existing row is incremented instead.
                    // Starting at 1 matches GetNewSheetNo, which hands out 1 when no counter
                    // exists and 2 once this row holds 1.
                    return string.Format("insert into sys_sheet_flow(softid,sheet_id,sheet_date,sheet_value) select {0},'{1}','{2}',1 where not exists (select 1 from sys_sheet_flow with (updlock, holdlock) where softid='{0}' and sheet_id = '{1}' and  sheet_date = '{2}'); if @@rowcount = 0 update sys_sheet_flow set sheet_value = sheet_value + 1 where softid='{0}' and sheet_id = '{1}' and  sheet_date = '{2}'", softid_, EscapeSqlLiteral(sheet_id), EscapeSqlLiteral(sheet_date));
                }
                else
                {
                    // Row exists: increments it, so a counter of 7 that produced number 8 becomes
                    // 8, and the next GetNewSheetNo call yields 9.
                    return string.Format("update sys_sheet_flow set sheet_value = sheet_value + 1 where softid='{0}' and sheet_id = '{1}' and  sheet_date = '{2}'", softid_, EscapeSqlLiteral(sheet_id), EscapeSqlLiteral(sheet_date));
                }
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 验证单据是否已审
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public static bool IsSheetApprove(string tablename, string sheet_no)
        {
            bool flag = false;
            try
            {
                tablename = UtilityHandler.GetEmpty(tablename, "").Trim();
                sheet_no = UtilityHandler.GetEmpty(sheet_no, "").Trim();

                // A blank sheet_no is reported as not approved without a query; a blank table name
                // throws.
                if (string.IsNullOrEmpty(sheet_no))
                {
                    return flag;
                }

                if (string.IsNullOrEmpty(tablename))
                {
                    throw new Exception("在验证单据是否已审时，发生异常: 表名不能为空!");
                }

                int? softid = GetSoftID();

                // Treats a sheet as approved when at least one row for this company and sheet_no
                // has approve_flag '1'. The table name goes into the query as given.
                if ((Utils.ToIntEx(DBHelperMSSQL.GetCount(softid, tablename, string.Format("softid={0} and sheet_no='{1}' and approve_flag='{2}'", softid, sheet_no.Replace("'", "''"), "1")))) > 0)
                {
                    flag = true;
                    return flag;
                }
            }
            catch (Exception ex)
            {
                LogBLL.BugWrite(ex);
                throw ex;
            }
            return flag;
        }

        static object objMax = new object();

        /// <summary>
        /// Doubles each apostrophe so a value can sit inside a single-quoted SQL literal: a'b
        /// becomes a''b. null is returned as null, which string.Format renders as an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    } 

}
