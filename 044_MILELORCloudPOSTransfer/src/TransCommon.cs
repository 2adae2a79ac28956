/*
 * Turns a JSON array of string-valued rows into SQL statement strings for a named table, and wraps
 * a few lookups and updates in the data-access layer. The main converter asks GetDBTabCol for the
 * table's column names and types. It keeps only the row fields that match a column and only the
 * rows that belong to the requested softid, and renders each value with SqlText or SqlNumber. For
 * some tables it also builds delete statements keyed on the incoming ids, returned separately
 * through an out list, and it ends with a cm_trans update recording iMaxChange. The statements are
 * only strings, and running them is left to the caller, for example through UpdateDB.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;
using Newtonsoft.Json;

namespace MILELOR.Cloud.POS.Transfer
{
    /// <summary>
    /// Has only static members and no fields, so nothing is shared between calls; every method
    /// works from its arguments and the data-access layer.
    /// </summary>
    public class TransCommon
    {
        /// <summary>
        /// Collects the item_id of each row, converted with ToIntEx, in input order; duplicates are
        /// kept.
        /// </summary>
        public static List<int> GetItemId(List<Dictionary<string, string>> arrayList)
        {
            List<int> ids = new List<int>();
            // The null-conditional makes a null list compare as false, so a null list and an empty
            // list both give an empty result.
            if (arrayList?.Count > 0)
            {
                foreach (Dictionary<string, string> list in arrayList)
                {
                    // Rows without an item_id key are skipped, so the result can be shorter than
                    // the input.
                    if (list.ContainsKey("item_id"))
                    {
                        ids.Add(Utility.Utils.ToIntEx(list["item_id"]));
                    }
                }
            }
            return ids;
        }

        /// <summary>
        /// Builds a single-quoted SQL literal by doubling each embedded single quote, so it's
        /// becomes 'it''s'; null is written as the empty literal ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }

        /// <summary>
        /// Writes the value bare when it reads as a decimal number and quoted otherwise, so "12.5"
        /// stays 12.5 while "12,5" becomes '12,5'.
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            // NumberStyles.Float accepts surrounding white space, a leading sign, a decimal point
            // and an exponent, but no thousands separator; InvariantCulture fixes the decimal
            // point as '.', whatever the machine's culture.
            if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                // The original text is returned unchanged rather than the parsed number, so "1e3"
                // goes into the SQL as 1e3.
                return value;
            }
            return SqlText(value);
        }
        
        /// <summary>
        /// 将json转insert语句的list
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="json"></param>
        /// <returns></returns>
        public static List<string> TOInsertSql(int? softid, string tabName, string json, int iMaxChange, out List<string> delLst)
        {
            // Returns one insert per matching row plus a closing cm_trans update, and fills delLst
            // with the delete statements for the tables handled below; both lists are empty if
            // anything fails.
            List<string> inserlist = new List<string>();
            delLst = new List<string>();
            // Any exception is caught below, which clears both lists, so the caller gets either
            // the full set of statements or none.
            try
            {
                int iIndex = 0;
                List<Dictionary<string, string>> list = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(json);
                StringBuilder sbSql;
                StringBuilder sbSourceField;
                StringBuilder sbTargectField;
                // orgTab keeps the name as passed, because down_valid is renamed next and the
                // cm_trans step at the end must still recognise it.
                string orgTab = tabName;
                bool hadPwd = false;
                List<string> listBrehPwd = new List<string>();

                // down_valid rows are written into bi_item and use bi_item's columns and deletes.
                if (tabName == "down_valid")
                {
                    tabName = "bi_item";
                }

                // Maps each column name to its declared type string; the type decides below
                // whether a value is written bare or quoted.
                Dictionary<string, string> TabCol = GetDBTabCol(tabName);
                // For bi_item_other, each row with a non-blank item_id yields a delete for that
                // softid and item_id, so the inserts can replace existing rows.
                if (tabName == "bi_item_other")
                {
                    string id = string.Empty;
                    foreach (Dictionary<string, string> d in list)
                    {
                        if (d.ContainsKey("item_id"))
                        {
                            id = d["item_id"];
                            if (!string.IsNullOrEmpty(id) && id.Trim() != "")
                            {
                                delLst.Add(
                                    string.Format("delete from  bi_item_other where softid={0} and item_id={1}",
                                        softid, SqlNumber(id)));
                            }
                        }
                    }
                }
                // bi_item_status rows are deleted per item_id and branch_jg, the id as a number
                // where it parses and the branch as quoted text.
                if (tabName == "bi_item_status")
                {
                    string id = string.Empty;
                    string jg = string.Empty;
                    foreach (Dictionary<string, string> d in list)
                    {
                        if (d.ContainsKey("item_id"))
                        {
                            id = d["item_id"];
                            jg = d["branch_jg"];
                            if (!string.IsNullOrEmpty(id) && id.Trim() != "")
                            {
                                delLst.Add(
                                    string.Format("delete from  bi_item_status where softid={0} and item_id={1} and branch_jg={2}",
                                        softid, SqlNumber(id), SqlText(jg)));
                            }
                        }
                    }
                }
                // vip_integralamt rows are keyed on rule_id instead of item_id.
                if (tabName == "vip_integralamt")
                {
                    string id = string.Empty;
                    foreach (Dictionary<string, string> d in list)
                    {
                        if (d.ContainsKey("rule_id"))
                        {
                            id = d["rule_id"];
                            if (!string.IsNullOrEmpty(id) && id.Trim() != "")
                            {
                                delLst.Add(
                                    string.Format("delete from  vip_integralamt where softid={0} and rule_id={1}",
                                        softid, SqlNumber(id)));
                            }
                        }
                    }
                }
                // nz_sour_bar needs both keys, a non-blank nz_no_qrcode and an item_id that
                // converts to a positive int; otherwise no delete is built for the row.
                if (tabName == "nz_sour_bar")
                {
                    string qrcode = string.Empty;
                    int itemId = 0;
                    foreach (Dictionary<string, string> d in list)
                    {
                        if (d.ContainsKey("nz_no_qrcode") && d.ContainsKey("item_id"))
                        {
                            qrcode = d["nz_no_qrcode"];
                            itemId = Utility.Utils.ToIntEx(d["item_id"]);
                            if (!string.IsNullOrEmpty(qrcode) && qrcode.Trim() != "" && itemId > 0)
                            {
                                delLst.Add(
                                    string.Format(
                                        "delete from  nz_sour_bar where softid={0} and nz_no_qrcode={1} and item_id={2}",
                                        softid, SqlText(qrcode), itemId));
                            }
                        }
                    }
                }
                // pos_nospec and bi_item deletes take item_id as an int and are built only when it
                // is above zero.
                if (tabName == "pos_nospec")
                {
                    int itemId = 0;
                    foreach (Dictionary<string, string> d in list)
                    {
                        if (d.ContainsKey("item_id"))
                        {
                            itemId = Utility.Utils.ToIntEx(d["item_id"]);
                        }
                        if (itemId > 0)
                        {
                            delLst.Add(
                                string.Format("delete from  pos_nospec where softid={0} and item_id={1}",
                                    softid, itemId));
                        }
                    }
                }
                if (tabName == "bi_item")
                {
                    int itemId = 0;
                    foreach (Dictionary<string, string> d in list)
                    {
                        if (d.ContainsKey("item_id"))
                        {
                            itemId = Utility.Utils.ToIntEx(d["item_id"]);
                        }
                        if (itemId > 0)
                        {
                            delLst.Add(
                                string.Format("delete from  bi_item where softid={0} and item_id={1}",
                                    softid, itemId));
                        }
                    }
                }
                // Second pass over the same rows to build the inserts; the delete lists above do
                // not apply the softid filter used here.
                foreach (Dictionary<string, string> d in list)
                {
                    // Only rows whose softid text equals the softid argument are written; for
                    // example, softid 5 matches "5", so a row from another softid gives no insert.
                    if (d["softid"] == Utility.Utils.ToStringEx(softid))
                    {
                        // Both builders and the column counter start fresh for each row, so every
                        // insert names its own columns.
                        iIndex = 0;
                        sbTargectField = new StringBuilder();
                        sbSourceField = new StringBuilder();
                        foreach (string key in d.Keys)
                        {
                            // Fields that are not columns of the table are dropped without error;
                            // if none match, the statement has empty column and value lists.
                            if (TabCol.ContainsKey(key))
                            {
                                string tabType = TabCol[key];
                                // Names and values are appended in the same step, so the two lists
                                // stay in the same order and the same length; only the first
                                // column goes in without a leading comma.
                                if (iIndex > 0)
                                {
                                    sbSourceField.Append("," + key);
                                    // Null or empty values become SQL null, except an empty
                                    // item_ver, which stays an empty string literal.
                                    if (d[key] == null || (string.IsNullOrEmpty(d[key]) &&key != "item_ver"))
                                        sbTargectField.Append(",null");
                                    else
                                    {
                                        // A value that contains a double quote is always quoted as
                                        // text, even in a numeric column.
                                        if (d[key].Contains('"'))
                                        {
                                            sbTargectField.Append("," + SqlText(d[key]));
                                        }
                                        else
                                        {
                                            // In sys_system_branch, a non-blank bwPayPwd value is
                                            // stored encrypted, and the row must also carry sys_id
                                            // and branch_no.
                                            if (tabName == "sys_system_branch" && key == "sys_value" && Enumerable.Contains(d.Keys, "sys_id")
                                                && Enumerable.Contains(d.Keys, "branch_no")
                                                && Utility.Utils.ToStringEx(d["sys_id"]) == "bwPayPwd" &&
                                                !string.IsNullOrWhiteSpace(Utility.Utils.ToStringEx(d["sys_value"])))
                                            {
                                                //管理员密码需加密
                                                string ENCPwd = Utility.HashEncode.Encrypt(Utility.Utils.ToStringEx(d["sys_value"]), "CHANGEME");
                                                sbTargectField.Append("," + SqlText(ENCPwd));
                                                // hadPwd and the branch list drive the extra flag
                                                // rows added after the main loop; a branch listed
                                                // twice gets two flag rows.
                                                hadPwd = true;
                                                listBrehPwd.Add(Utility.Utils.ToStringEx(d["branch_no"]));
                                            }
                                            else
                                            {
                                                // A prefix test is used, so types such as int(11) or
                                                // decimal(10,2) count as numeric; other types, such
                                                // as varchar or datetime, are quoted.
                                                if (tabType.StartsWith("int") || tabType.StartsWith("decimal"))
                                                {
                                                    sbTargectField.Append("," + SqlNumber(d[key]));
                                                }
                                                else
                                                {
                                                    sbTargectField.Append("," + SqlText(d[key]));
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    sbSourceField.Append(key);
                                    // In the first column, an empty value becomes null in every
                                    // case, item_ver included.
                                    if (string.IsNullOrEmpty(d[key]))
                                        sbTargectField.Append("null");
                                    else
                                    {
                                        if (d[key].Contains('"'))
                                        {
                                            if (tabType.StartsWith("int") || tabType.StartsWith("decimal"))
                                            {
                                                sbTargectField.Append(SqlNumber(d[key]));
                                            }
                                            else
                                            {
                                                sbTargectField.Append(SqlText(d[key]));
                                            }
                                        }
                                        else
                                        {
                                            if (tabType.StartsWith("int") || tabType.StartsWith("decimal"))
                                            {
                                                sbTargectField.Append(SqlNumber(d[key]));
                                            }
                                            else
                                            {
                                                sbTargectField.Append(SqlText(d[key]));
                                            }
                                        }
                                    }
                                }
                                // Only counts matched columns, so the comma rule follows written
                                // columns rather than position among the row's keys.
                                iIndex++;
                            }
                        }

                        sbSql = new StringBuilder();
                        // For example, table bi_item with item_id "7" and item_name "Tea" gives
                        // insert into bi_item (item_id,item_name) values (7,'Tea').
                        sbSql.AppendFormat("insert into {0} ({1}) values ({2})", tabName, sbSourceField, sbTargectField);
                        inserlist.Add(Utility.Utils.ToStringEx(sbSql));
                    }
                }
                //插入的门店，默认有管理员密码，所以要多加一行
                if (tabName == "sys_system_branch"&&hadPwd)
                {
                    // One extra row per encrypted branch sets qt_IsEncPwd to 1, stamped with the
                    // local time in yyyy-MM-dd HH:mm:ss form.
                    foreach (string branchNo in listBrehPwd)
                    {
                        sbSql=new StringBuilder();
                        // Here the constants and softid are wrapped in double quotes, while
                        // branch_no goes through SqlText.
                        sbSql.AppendFormat("insert into sys_system_branch (softid,branch_no,sys_id,sys_value,last_date) values (\"{0}\",{1},\"{2}\",\"{3}\",\"{4}\");",
                            softid, SqlText(branchNo), "qt_IsEncPwd", "1", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        inserlist.Add(Utility.Utils.ToStringEx(sbSql));
                    }
                }

                // down_valid is rendered as bi_item, and no cm_trans update is written for it.
                if (orgTab != "down_valid")
                {
                    // Added after all inserts, so it comes last in the list and records iMaxChange
                    // as the table's down_flag.
                    inserlist.Add("update cm_trans set down_flag=" + iMaxChange + " where softid=" + softid + " and table_id='" + tabName + "'");
                }
            }
            catch (Exception ex)
            {
                // Clearing both lists after logging means a failure in any row, or in the column
                // lookup, returns nothing at all.
                Utility.Log.WriteLog(typeof(TransCommon), ex);
                inserlist.Clear();
                delLst.Clear();
            }
            return inserlist;
        }

        /// <summary>
        /// 更新到账套
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="json"></param>
        /// <returns></returns>
        public static List<string> TOInsertSql(int? softid, string tabName, string json)
        {
            // Builds the same kind of inserts for the rows of the given softid, but with the
            // column set from GetDBTabCol_UP, with no delete statements and no cm_trans update.
            List<string> inserlist = new List<string>();
            try
            {
                int iIndex = 0;
                List<Dictionary<string, string>> list = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(json);
                StringBuilder sbSql;
                StringBuilder sbSourceField;
                StringBuilder sbTargectField;

                // Only the column names are used here; the type strings are read but play no part
                // in how the values are written.
                Dictionary<string, string> TabCol = GetDBTabCol_UP(tabName);

                foreach (Dictionary<string, string> d in list)
                {
                    if (d["softid"] == Utility.Utils.ToStringEx(softid))
                    {
                        iIndex = 0;
                        sbTargectField = new StringBuilder();
                        sbSourceField = new StringBuilder();
                        foreach (string key in d.Keys)
                        {
                            if (TabCol.ContainsKey(key))
                            {
                                if (iIndex > 0)
                                {
                                    sbSourceField.Append("," + key);
                                    if (d[key] == null || (string.IsNullOrEmpty(d[key])&&key != "item_ver"))
                                        sbTargectField.Append(",null");
                                    else
                                    {
                                        // Both branches quote the value, so every non-empty value,
                                        // numeric columns included, is written as a text literal.
                                        if (d[key].Contains('"'))
                                        {
                                            sbTargectField.Append("," + SqlText(d[key]));
                                        }
                                        else
                                        {
                                            sbTargectField.Append("," + SqlText(d[key]));
                                        }
                                    }
                                }
                                else
                                {
                                    sbSourceField.Append(key);
                                    if (string.IsNullOrEmpty(d[key]))
                                        sbTargectField.Append("null");
                                    else
                                    {
                                        if (d[key].Contains('"'))
                                        {
                                            sbTargectField.Append(SqlText(d[key]));
                                        }
                                        else
                                        {
                                            sbTargectField.Append(SqlText(d[key]));
                                        }
                                    }
                                }
                                iIndex++;
                            }
                        }

                        sbSql = new StringBuilder();
                        sbSql.AppendFormat("insert into {0} ({1}) values ({2})", tabName, sbSourceField, sbTargectField);
                        inserlist.Add(Utility.Utils.ToStringEx(sbSql));
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the overload above, the list is not cleared, so statements built before
                // the failure are still returned.
                Utility.Log.WriteLog(typeof(TransCommon), ex);
            }
            return inserlist;
        }


        /// <summary>
        /// 获取表字段
        /// </summary>
        /// <param name="tabname"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetDBTabCol(string tabname)
        {
            // Builds a map from column name to type out of the "name" and "type" fields of the
            // returned rows; a null table gives an empty map.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            try
            {
                DataTable dt = DAL.DalCommon.GetDBTabCol(tabname);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Dictionary.Add throws on a repeated column name, so the schema must list
                        // each name once.
                        dic.Add(Utility.Utils.ToStringEx(dt.Rows[i]["name"]), Utility.Utils.ToStringEx(dt.Rows[i]["type"]));
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteDebug(typeof(TransCommon), ex);
                // The exception is logged and then rethrown, so callers see the failure;
                // TOInsertSql turns it into empty results.
                throw;
            }
            return dic;
        }

        /// <summary>
        /// Same mapping as GetDBTabCol, but the rows come from DalCommon.GetDBTabCol_UP.
        /// </summary>
        public static Dictionary<string, string> GetDBTabCol_UP(string tabname)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            try
            {
                DataTable dt = DAL.DalCommon.GetDBTabCol_UP(tabname);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        dic.Add(Utility.Utils.ToStringEx(dt.Rows[i]["name"]), Utility.Utils.ToStringEx(dt.Rows[i]["type"]));
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteDebug(typeof(TransCommon), ex);
                throw;
            }
            return dic;
        }
        /// <summary>
        /// Resolves a setting by trying three levels in turn: the branch's own value, then the
        /// softid-wide value, then the value stored under softid "0".
        /// </summary>
        public static string GetValue(string softid, string branchNo, string sysid)
        {
            string value = string.Empty;
            try
            {
                MILELOR.Cloud.POS.Transfer.DAL.DalCommon dal = new DAL.DalCommon();
                value = dal.GetBranchValue(softid, branchNo, sysid);
                // Each fallback runs only when the level before gave null or an empty string, so
                // an empty value at branch level still falls through.
                if (string.IsNullOrEmpty(value))
                {
                    value = dal.GetValue(softid, sysid);
                    if (string.IsNullOrEmpty(value))
                    {
                        // "0" is used as the shared level that all softids fall back to.
                        value = dal.GetValue("0", sysid);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, and the value reached so far is returned; if
                // the first lookup fails, that is the empty string.
                Utility.Log.WriteDebug(typeof(TransCommon), ex);
            }
            return value;
        }

        /// <summary>
        /// Passes the database type and SQL text straight to DalCommon.UpDateDBSql and returns its
        /// result.
        /// </summary>
        public static bool UpdateDB(string dbtype, string sql)
        {
            return MILELOR.Cloud.POS.Transfer.DAL.DalCommon.UpDateDBSql(dbtype, sql);
        }
    }
}
