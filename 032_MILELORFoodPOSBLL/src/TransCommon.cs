/*
 * Turns JSON rows for one table into SQL statements that replace the matching rows, and adds
 * helpers for schema lookups, layered setting lookups and running SQL. TOInsertSql gets column
 * types from GetDBTabCol and key columns from GetPrimaryKey. It then builds each row's column
 * list, value list and key WHERE clause, quoting values through EscapeSql and SqlNumber. It
 * returns the statements without running them; its only database call is the bi_cbinfo existence
 * check. GetValue falls back from branch to softid to softid 0, and UpdateDB passes SQL to
 * DalCommon.
 */
using MILELOR.Food.Transfer.DAL;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 外卖通用
    /// </summary>
    public class TransCommon
    {

        

        /// <summary>
        /// 字段匹配sql
        /// </summary>
        /// <param name="tabName">表名</param>
        /// <param name="json">GetModel接收的json</param>
        /// <returns></returns>
        public static List<string> TOInsertSql(int? softid, string tabName, string json, int iMaxChange)
        {
            // For each row whose softid matches, emits a delete by primary key followed by an
            // insert. bi_cbinfo rows may get an update instead. The last statement records
            // iMaxChange in cm_trans. After an exception, no statement is returned.
            List<string> lstSql = new List<string>();

            try
            {
                int columnCount = 0, rowCount = 0;
                // If the JSON yields null, the foreach below throws and the catch returns an empty
                // list. A row without a softid key throws KeyNotFoundException at the indexer,
                // with the same result.
                List<Dictionary<string, string>> data = JsonHelp.ToObject<List<Dictionary<string, string>>>(json);

                StringBuilder stringBuilderInsert, stringBuilderInsertCol, stringBuilderInsertVal, stringBuilderWhere;
                // Both maps go from column name to type name. The type checks below are substring
                // tests, so 'bigint', 'smallint' and 'tinyint' all count as int.
                var myTable = GetDBTabCol(tabName);
                var tabPrimaryKey = GetPrimaryKey(tabName);
                // These hold the current row's values and are reset for each row.
                string s_cbtype = string.Empty;
                string s_cbname = string.Empty;
                string s_allocateCbNoFromJson = string.Empty;

                // Lists tables whose full-table delete has already been emitted; only
                // spec_vipzk_master uses it.
                string strTable = string.Empty;
                foreach (var data2 in data)
                {
                    // Rows are matched by exact string comparison with Utils.ToStringEx(softid);
                    // rows for other softids produce no statements.
                    if (data2["softid"] == Utils.ToStringEx(softid))
                    {
                        columnCount = 0; rowCount = 0;
                        s_cbtype = string.Empty; s_cbname = string.Empty; s_allocateCbNoFromJson = string.Empty;
                        stringBuilderInsertVal = new StringBuilder();
                        stringBuilderInsertCol = new StringBuilder();
                        stringBuilderWhere = new StringBuilder();

                        foreach (string key in data2.Keys)
                        {
                            // JSON keys that are not table columns are left out of the insert, but
                            // they are still checked against the primary key below.
                            if (myTable.ContainsKey(key))
                            {
                                // cb_type, cb_name and allocate_cb_no are captured before the
                                // emptiness checks, so the bi_cbinfo update branch sees them even
                                // when the insert omits them.
                                if (key == "cb_type")
                                {
                                    s_cbtype = data2[key];
                                }
                                if (key == "cb_name")
                                {
                                    s_cbname = data2[key];
                                }
                                if (key == "allocate_cb_no")
                                {
                                    s_allocateCbNoFromJson = data2[key];
                                }
                                // Empty int, numeric or datetime values are dropped from the
                                // insert, so the column gets its default or NULL rather than an
                                // empty string. Null values of any type are dropped next.
                                if ((myTable[key].Contains("int") || myTable[key].Contains("numeric") || myTable[key].Contains("datetime")) && string.IsNullOrEmpty(data2[key]))
                                {
                                    continue;
                                }
                                if (data2[key] == null)
                                {
                                    continue;
                                }
                                // columnCount decides the comma: the first included column has
                                // none, and each later one is prefixed with ','.
                                if (columnCount > 0)
                                {
                                    if (myTable[key].Contains("int") || myTable[key].Contains("numeric") || myTable[key].Contains("smallint") || myTable[key].Contains("decimal") ||
                                              myTable[key].Contains("float") || myTable[key].Contains("tinyint"))
                                    {
                                        // Because empty int and numeric values were skipped above,
                                        // this 0 applies only to empty decimal or float columns;
                                        // for example, a float column with '' is inserted as 0.
                                        if (string.IsNullOrEmpty(data2[key]) || data2[key] == "") stringBuilderInsertVal.Append(",0");
                                        else stringBuilderInsertVal.Append("," + SqlNumber(data2[key]));
                                    }
                                    else
                                    {
                                        // Every other type, datetime included, is written as a
                                        // quoted literal with single quotes doubled, so it's
                                        // becomes 'it''s'.
                                        stringBuilderInsertVal.Append(",'" + EscapeSql(data2[key]) + "'");
                                    }
                                    stringBuilderInsertCol.Append("," + key);
                                }
                                else
                                {
                                    if (myTable[key].Contains("int") || myTable[key].Contains("numeric") || myTable[key].Contains("smallint") || myTable[key].Contains("decimal") ||
                                             myTable[key].Contains("float") || myTable[key].Contains("tinyint"))
                                    {
                                        if (string.IsNullOrEmpty(data2[key]) || data2[key] == "") stringBuilderInsertVal.Append(0);
                                        else stringBuilderInsertVal.Append(SqlNumber(data2[key]));
                                    }
                                    else
                                    {
                                       
                                        stringBuilderInsertVal.Append("'" + EscapeSql(data2[key]) + "'");
                                    }
                                    stringBuilderInsertCol.Append(key);
                                }
                                columnCount++;
                            }

                            // Primary-key columns also feed the WHERE clause used for the delete
                            // and for the bi_cbinfo check. The datetime test there is an exact
                            // match, unlike the substring test used for the insert.
                            if (tabPrimaryKey.ContainsKey(key))
                            {
                                //如果是主键是数字类型而且值是空值
                                if ((myTable[key].Contains("int") || myTable[key].Contains("numeric") || myTable[key] == "datetime") && string.IsNullOrEmpty(data2[key]))
                                {
                                    // An empty int, numeric or datetime key value leaves that
                                    // column out of the WHERE, so the delete then matches on the
                                    // remaining key columns only.
                                    continue;
                                }
                                if (data2[key] == null)
                                {
                                    continue;
                                }
                                // rowCount counts the key columns already written, so later ones
                                // are joined with ' and ', giving for example softid = 5 and
                                // item_no = '01'.
                                if (rowCount > 0)
                                {
                                    stringBuilderWhere.Append(" and " + key);
                                    if (tabPrimaryKey[key].Contains("int") || tabPrimaryKey[key].Contains("numeric") || tabPrimaryKey[key].Contains("smallint") || tabPrimaryKey[key].Contains("decimal") ||
                                            tabPrimaryKey[key].Contains("float") || tabPrimaryKey[key].Contains("tinyint"))
                                    {
                                        stringBuilderWhere.Append(" = " + SqlNumber(data2[key]) + "");
                                    }
                                    else
                                    {
                                        stringBuilderWhere.Append(" = '" + EscapeSql(data2[key]) + "'");
                                    }
                                }
                                else
                                {
                                    stringBuilderWhere.Append(key);
                                    if (tabPrimaryKey[key].Contains("int") || tabPrimaryKey[key].Contains("numeric") || tabPrimaryKey[key].Contains("smallint") || tabPrimaryKey[key].Contains("decimal") ||
                                             tabPrimaryKey[key].Contains("float") || tabPrimaryKey[key].Contains("tinyint"))
                                    {
                                        stringBuilderWhere.Append(" = " + SqlNumber(data2[key]) + "");
                                    }
                                    else
                                    {
                                        stringBuilderWhere.Append(" = '" + EscapeSql(data2[key]) + "'");
                                    }
                                }
                                rowCount++;
                            }
                        }
                        if (tabName == "bi_cbinfo")
                        {
                            // IsExists runs first for every bi_cbinfo row, even when cb_type and
                            // cb_name are both blank. An existing row with either field set is
                            // updated in place and keeps its other columns; otherwise the row is
                            // deleted and reinserted.
                            if (DalCommon.IsExists(string.Format("select count(1) from {0} where {1}", tabName, stringBuilderWhere.ToString())) && (!string.IsNullOrWhiteSpace(s_cbtype) || !string.IsNullOrWhiteSpace(s_cbname)))
                            {
                                stringBuilderInsert = new StringBuilder();
                                if (!string.IsNullOrWhiteSpace(s_cbtype) && !string.IsNullOrWhiteSpace(s_cbname))
                                {
                                    stringBuilderInsert.AppendFormat("update {0} set cb_type='{1}',cb_name='{2}' where {3} ", tabName, EscapeSql(s_cbtype), EscapeSql(s_cbname), stringBuilderWhere.ToString());
                                }
                                else if (!string.IsNullOrWhiteSpace(s_cbtype))
                                {
                                    stringBuilderInsert.AppendFormat("update {0} set cb_type='{1}' where {2} ", tabName, EscapeSql(s_cbtype), stringBuilderWhere.ToString());
                                }
                                else if (!string.IsNullOrWhiteSpace(s_cbname))
                                {
                                    stringBuilderInsert.AppendFormat("update {0} set cb_name='{1}' where {2} ", tabName, EscapeSql(s_cbname), stringBuilderWhere.ToString());
                                }
                                lstSql.Add(Utils.ToStringEx(stringBuilderInsert));
                                // allocate_cb_no gets its own update statement, added only when
                                // the JSON value is not blank.
                                if (!string.IsNullOrWhiteSpace(s_allocateCbNoFromJson))
                                {
                                    stringBuilderInsert = new StringBuilder();
                                    stringBuilderInsert.AppendFormat("update {0} set allocate_cb_no='{1}' where {2} ", tabName, EscapeSql(s_allocateCbNoFromJson), stringBuilderWhere.ToString());
                                    lstSql.Add(Utils.ToStringEx(stringBuilderInsert));
                                }

                            }
                            else
                            {
                                stringBuilderInsert = new StringBuilder();
                                // With no usable key columns, no delete is emitted and only the
                                // insert is added.
                                if (stringBuilderWhere.ToString() != "")
                                {
                                    stringBuilderInsert.AppendFormat("delete from {0} where {1} ", tabName, stringBuilderWhere.ToString());
                                    lstSql.Add(Utils.ToStringEx(stringBuilderInsert));
                                }
                                stringBuilderInsert = new StringBuilder();
                                stringBuilderInsert.AppendFormat("insert into {0} ({1}) values ({2})", tabName, stringBuilderInsertCol.ToString(), stringBuilderInsertVal.ToString());
                                lstSql.Add(Utils.ToStringEx(stringBuilderInsert));
                            }
                        }
                        else
                        {
                            stringBuilderInsert = new StringBuilder();
                            if (tabName.Equals("spec_vipzk_master"))
                            {
                                // The whole spec_vipzk_master table is deleted once, ahead of the
                                // first row's insert. Later rows in the same call add only
                                // inserts, so after all statements run the table holds only the
                                // inserted rows.
                                if (!strTable.Contains(tabName))
                                {
                                    strTable = strTable + tabName + ",";
                                    //只需要删除一次，在所有更新语句之前
                                    stringBuilderInsert.AppendFormat("delete from {0} ", tabName);
                                    lstSql.Add(Utils.ToStringEx(stringBuilderInsert));
                                }
                            }
                            else
                            {
                                if (stringBuilderWhere.ToString() != "")
                                {
                                    stringBuilderInsert.AppendFormat("delete from {0} where {1} ", tabName, stringBuilderWhere.ToString());
                                    lstSql.Add(Utils.ToStringEx(stringBuilderInsert));
                                }
                            }

                            if (tabName.Equals("spec_clszk_result"))
                            {
                                // The downDateTime indexer throws if the key is absent, which
                                // empties the whole result through the catch. When present, each
                                // such row also adds a delete of rows whose end_date is more than
                                // seven days before downDateTime, placed after that row's key
                                // delete and before its insert.
                                if (data2["downDateTime"] != null && !string.IsNullOrEmpty(data2["downDateTime"]))
                                {
                                    stringBuilderInsert = new StringBuilder();

                                    // Convert.ToDateTime and DateTime.ToString both use the
                                    // current culture, so the text compared with end_date follows
                                    // the machine's date format.
                                    DateTime downDateTime = Convert.ToDateTime(data2["downDateTime"]).AddDays(-7);
                                    stringBuilderWhere = new StringBuilder();
                                    stringBuilderWhere.Append("end_date < '"+ downDateTime.ToString()+"'");
                                    stringBuilderInsert.AppendFormat("delete from {0} where {1} ", tabName, stringBuilderWhere.ToString());
                                    lstSql.Add(Utils.ToStringEx(stringBuilderInsert));
                                }
                            }
                            stringBuilderInsert = new StringBuilder();
                            // The insert is added for every matched row, after any delete emitted
                            // for it.
                            stringBuilderInsert.AppendFormat("insert into {0} ({1}) values ({2})", tabName, stringBuilderInsertCol.ToString(), stringBuilderInsertVal.ToString());
                            lstSql.Add(Utils.ToStringEx(stringBuilderInsert));
                        }
                    }
                }

                // Added even when no row matched the softid, so down_flag is written for an empty
                // batch too.
                lstSql.Add("update cm_trans set down_flag=" + iMaxChange + " where softid=" + softid + " and table_id='" + EscapeSql(tabName) + "'");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(TransCommon), ex);
                lstSql.Clear();
            }

            return lstSql;
        }

        /// <summary>
        /// 转义sql字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside its SQL literal; null comes back
            // as null.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 数值字段：是数字则原样输出，否则作为字符串常量输出
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            // NumberStyles.Float with the invariant culture accepts a sign, a '.' decimal point,
            // an exponent and surrounding spaces, but not thousands separators. So ' -3.5 ' is
            // written as -3.5 and '1e3' as 1e3, while '1,000' becomes the quoted text '1,000'.
            if (value != null && decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return value.Trim();
            return "'" + EscapeSql(value) + "'";
        }

        /// <summary>
        /// 获取数据库表字段集合
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetDBTabCol(string tabname)
        {
            // Builds name-to-type pairs from the name and type columns of DalCommon's schema
            // table. A repeated name keeps its first type, and a null table or an exception
            // (logged at debug level) yields an empty map.
            Dictionary<string, string> myTable = new Dictionary<string, string>();
            try
            {
                DataTable dtTableSchema = DalCommon.GetDBTabCol(tabname);
                if (dtTableSchema != null)
                {
                    for (int i = 0; i < dtTableSchema.Rows.Count; i++)
                    {
                        if (!myTable.ContainsKey(Utils.ToStringEx(dtTableSchema.Rows[i]["name"])))
                        {
                            myTable.Add(Utils.ToStringEx(dtTableSchema.Rows[i]["name"]), Utils.ToStringEx(dtTableSchema.Rows[i]["type"]));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(TransCommon), ex);
            }
            return myTable;
        }

        /// <summary>
        /// 获取主键
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetPrimaryKey(string tabname)
        {
            // Same construction as GetDBTabCol, but over DalCommon's primary-key table. An empty
            // map here means TOInsertSql writes no WHERE, so outside bi_cbinfo the inserts come
            // without a key delete.
            Dictionary<string, string> myTable = new Dictionary<string, string>();
            try
            {
                DataTable dtTableSchema = DalCommon.GetPrimaryKey(tabname);
                if (dtTableSchema != null)
                {
                    for (int i = 0; i < dtTableSchema.Rows.Count; i++)
                    {
                        if (!myTable.ContainsKey(Utils.ToStringEx(dtTableSchema.Rows[i]["name"])))
                        {
                            myTable.Add(Utils.ToStringEx(dtTableSchema.Rows[i]["name"]), Utils.ToStringEx(dtTableSchema.Rows[i]["type"]));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(TransCommon), ex);
            }
            return myTable;
        }

        /// <summary>
        /// 获取配置
        /// </summary>
        /// <returns></returns>
        public static string GetValue(string softid, string branchNo, string sysid)
        {
            // Tries the branch-specific value first, then the value for softid, then the value
            // stored under softid '0'; null and empty both count as missing. Example: with no
            // branch value and no softid value but '1' under '0', it returns '1'. An exception is
            // logged and returns whatever was found before it, empty at first.
            string result = string.Empty;
            try
            {
                DalCommon dal = new DalCommon();
                result = dal.GetBranchValue(softid, branchNo, sysid);
                if (string.IsNullOrEmpty(result))
                {
                    result = dal.GetValue(softid, sysid);
                    if (string.IsNullOrEmpty(result))
                    {
                        result = dal.GetValue("0", sysid);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(TransCommon), ex);
            }
            return result;
        }

        /// <summary>
        /// 更新数据库
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static bool UpdateDB(string sql)
        {
            // Returns DalCommon's own success flag; nothing is caught here, so exceptions from it
            // reach the caller.
            return DalCommon.UpDateDBSql(sql);
        }
    }
}
