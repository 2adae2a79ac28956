/*
 * Discovers databases on a SQL Server, maps a database name to a numeric type key, fetches table
 * information from a remote backup service, and keeps the yd_login_log table current. ShuJuKuLJ
 * and GetDBList list names through DBCommonBLL.LocalTable and keep those containing a fixed set of
 * prefixes, while TableNameByType maps a name to a key using a similar but shorter prefix set. The
 * login-log methods build SQL in one of two ways: as text with quotes doubled by SqlText, or as
 * parameter arrays handed to DbHelperSQL. Each method reports its outcome through a Result whose
 * bResult, errMsg, key, sErrCode and oResult carry the answer. The class holds no fields, so each
 * method stands alone and no call order is required.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using System.Xml.Serialization;
using System.Data;
using System.Threading;
using System.Web.UI.WebControls;

using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.ServiceProcess;
using System.Security.Cryptography;

using MILELOR.Mobile.BLL.Command;

using MILELOR.Utility;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// Each method creates its own Result, DBCommonBLL, BLUitils or StringBuilder, so a new
    /// instance per call and a reused one behave the same.
    /// </summary>
    public class DataOperationBL
    {

        /// <summary>
        /// Tests the name for substrings in a fixed order, and the first branch whose pattern
        /// occurs anywhere in the name wins; its negative number is stored as a string in
        /// result.key. For example, "bwshopzy_001" fails the first test and then contains
        /// "bwshopzy_", so key becomes "-4". Matching is case-sensitive and the input is not
        /// lowercased here, so "BWSHOP_1" falls to the no-match branch. ShuJuKuLJ and GetDBList
        /// lowercase their names before storing them.
        /// </summary>
        public Result TableNameByType(string cmbSerTable)
        {
            Result result = new Result();
            result.bResult = false;
            string key = string.Empty;
            // Null, empty or whitespace-only input returns at once with bResult false and only
            // errMsg set; key stays empty.
            if (string.IsNullOrWhiteSpace(cmbSerTable))
            {
                result.errMsg = "未获取到数据库名称";
                return result;
            }

            if (cmbSerTable.IndexOf("bw9ksyv10_") > -1)
            {
                key = (-2).ToString();
            }
            else if (cmbSerTable.IndexOf("bwshop_") > -1
             || (cmbSerTable.IndexOf("bwshopsy_") > -1)
             || (cmbSerTable.IndexOf("bwyunsy_") > -1)
             || (cmbSerTable.IndexOf("bwshopzy_") > -1)
             || (cmbSerTable.IndexOf("bwshopgs_") > -1)
              || (cmbSerTable.IndexOf("bwyungs_") > -1)
                )
            {
                key = (-4).ToString();
            }
            else if (cmbSerTable.IndexOf("bwposwit_") > -1 || cmbSerTable.IndexOf("bwyunposwit_") > -1)
            {
                key = (-7).ToString();
            }
            else if (cmbSerTable.IndexOf("bwshopfz_") > -1
             || cmbSerTable.IndexOf("bwshopmy_") > -1
               || cmbSerTable.IndexOf("bwyunfz_") > -1
             || cmbSerTable.IndexOf("bwyunmy_") > -1
                )
            {
                key = (-5).ToString();
            }
            else if (cmbSerTable.IndexOf("bw9kbzpro_") > -1 || cmbSerTable.IndexOf("bwsyv7_") > -1 || cmbSerTable.IndexOf("bwsyv9_") > -1
                || cmbSerTable.IndexOf("bwhbz7_") > -1 || cmbSerTable.IndexOf("bwhzpz7_") > -1 || cmbSerTable.IndexOf("bwlyz7_") > -1
                || cmbSerTable.IndexOf("bwmyz7_") > -1 || cmbSerTable.IndexOf("bwnzz7_") > -1
                )
            {
                key = (-3).ToString();
            }
            else if (cmbSerTable.IndexOf("bw9kfzpro_") > -1)
            {
                key = (-31).ToString();
            }
            else if (cmbSerTable.IndexOf("bwerp_") > -1)
            {
                key = (-6).ToString();
            }
            else
            {
                // Names containing "bw9kyypro_" or "bwshopmall_", which the discovery methods
                // accept, reach this branch, so a listed database can still be reported here as
                // unmatched.
                result.errMsg = "未找到能匹配的数据库(V6/专卖/智云)";
                return result;
            }
            // bResult and key are set only once a branch has matched; every failure path has
            // already returned.
            result.bResult = true;
            result.key = key;

            return result;
        }


        /// <summary>
        /// Posts br as JSON, with header data from HashEncode, to the backup service at txtPostUrl
        /// and returns the table list wrapped in a tableNameInfo in oResult. Three failures return
        /// bResult false with errMsg set: an empty reply, a reply whose b_result is false (its
        /// err_mag is passed on), and a reply that cannot be parsed, for which the raw reply goes
        /// into errMsg and the log.
        /// </summary>
        public Result GetYunTableList(BaseRequest br, string txtPostUrl)
        {
            Result result = new Result();
            result.bResult = false;
            string reqSign = string.Empty;
            // UpCheckParam receives one serialization of br, and the body posted below is a second
            // serialization of the same object.
            string postHeardData = new MILELOR.Utility.HashEncode().UpCheckParam(JsonHelp.ToString(br), out reqSign);

            Log.WriteDebug(typeof(DataOperationBL), "获取相关表信息json：" + JsonHelp.ToString(br));

            // The endpoint path is appended with its own leading slash, so txtPostUrl is the base
            // address; a base ending in "/" would give "//" in the URL.
            string postStr = Post.PostSendByHeard(txtPostUrl + "/ManageFiles/GetTableInfoByConfig", JsonHelp.ToString(br),postHeardData, "POST", "sg");
            if (string.IsNullOrWhiteSpace(postStr))
            {
                result.errMsg = "未从云端备份服务器获取到上传的表信息";
                return result;
            }
            else
            {
                try
                {
                    // Parsing sits inside the try, so a reply that is not this JSON shape becomes
                    // an errMsg holding the reply instead of an exception for the caller.
                    ResultByT<List<TableInfo>> resultByT = JsonHelp.ToObject<ResultByT<List<TableInfo>>>(postStr);
                    if (!resultByT.b_result)
                    {
                        result.errMsg = "提示：" + resultByT.err_mag;
                        return result;
                    }

                    // On success only data is carried over; the reply's flag and message are not
                    // copied into the result.
                    tableNameInfo tableInfo = new tableNameInfo();
                    tableInfo.tableInfo = resultByT.data;
                    result.oResult = tableInfo;
                    result.bResult = true;
                }
                catch (Exception ex)
                {
                    result.errMsg = "远程返回：" + postStr;
                    result.bResult = false;

                    Log.WriteLog(typeof(DataOperationBL), "远程返回：" + postStr);
                    Log.WriteLog(typeof(DataOperationBL), ex);

                    return result;
                }

                return result;
            }
        }


        /// <summary>
        /// 获取数据库列表
        /// </summary>
        /// <param name="server"></param>
        /// <param name="dataBase"></param>
        /// <param name="user"></param>
        /// <param name="pwd"></param>
        /// <param name="configTableList"></param>
        /// <returns></returns>
        public Result ShuJuKuLJ(string server, string dataBase, string user, string pwd, out List<TableInfo> configTableList)
        {
            // Connects with the given credentials and lists names via DBCommonBLL.LocalTable, then
            // keeps those containing any known prefix. For each kept name it opens a second
            // connection to that database and reads a bill name through CheckServiceSiteReturn.
            // configTableList is assigned before any work, so it is non-null on every return and
            // empty when nothing was listed.
            configTableList = new List<TableInfo>();
            UtilityMessage.SendMsg(true, "开始链接数据库...");

            //链接
            string selectServce = "server={0};database={1};uid={2};pwd={3};Connect Timeout=10";
            // Connect Timeout=10 limits each connection attempt to ten seconds. This matters
            // because the loop below opens one more connection per matched name.
            string selectServceStr = string.Format(selectServce, server, dataBase, user, pwd);

            Result result = new Result();
            result.bResult = false;

            string errMsg = string.Empty;
            // LocalTable fills errMsg, which is read only when no rows come back.
            DataTable dtTable = new DBCommonBLL().LocalTable(selectServceStr, out errMsg);
            if (dtTable != null && dtTable.Rows != null && dtTable.Rows.Count > 0)
            {
                TableInfo classTable = null;
                for (int i = 0; i < dtTable.Rows.Count; i++)
                {
                    // The first column holds the name. It is trimmed and lowercased so the
                    // lowercase prefix tests below match however the server spells it, e.g. "
                    // BWShop_01 " becomes "bwshop_01".
                    string table = UtilityHandler.ToStringEx(dtTable.Rows[i][0]).Trim().ToLower();//1表名

                    // A name is kept when a prefix occurs anywhere in it, not only at the start,
                    // so "old_bwshop_01" is kept as well. This list is wider than the one in
                    // TableNameByType.
                    if (table.IndexOf("bw9ksyv10_") > -1 || table.IndexOf("bw9kbzpro_") > -1
               || table.IndexOf("bw9kfzpro_") > -1
                || table.IndexOf("bw9kyypro_") > -1
                 || table.IndexOf("bwsyv7_") > -1 || table.IndexOf("bwsyv9_") > -1
                || table.IndexOf("bwhbz7_") > -1 || table.IndexOf("bwhzpz7_") > -1       
                || table.IndexOf("bwlyz7_") > -1
                || table.IndexOf("bwmyz7_") > -1 || table.IndexOf("bwnzz7_") > -1
               || table.IndexOf("bwshop_") > -1
               || (table.IndexOf("bwshopsy_") > -1)
                 || (table.IndexOf("bwshopfz_") > -1)
               || (table.IndexOf("bwshopmy_") > -1)
                || (table.IndexOf("bwposwit_") > -1 || table.IndexOf("bwyunposwit_") > -1)
               || (table.IndexOf("bwshopmall_") > -1)
                || (table.IndexOf("bwyunfz_") > -1)
               || (table.IndexOf("bwyunmy_") > -1)
                || (table.IndexOf("bwyunsy_") > -1)
                     || (table.IndexOf("bwshopzy_") > -1)
                      || (table.IndexOf("bwshopgs_") > -1)
                       || (table.IndexOf("bwyungs_") > -1)
                )
                    {
                        UtilityMessage.SendMsg(true, string.Format("开始获取数据库表[{0}]信息...", table));
                        classTable = new TableInfo();
                        classTable.tableKey = table;

                        //获取表对应的单据名称
                        string bill_name_select = "server={0};database={1};uid={2};pwd={3};Connect Timeout=10";
                        // The matched name replaces the database part of the connection string,
                        // while server, user and password stay the same. selectServceStr is
                        // overwritten here after the listing query has already run.
                        selectServceStr = string.Format(bill_name_select, server, table, user, pwd);

                        // If the lookup fails, tableName stays unset but the entry is still added,
                        // so callers can receive a database without a bill name.
                        Result result_bill = new DBCommonBLL().CheckServiceSiteReturn(selectServceStr);
                        if (result_bill.bResult)
                        {
                            classTable.tableName = UtilityHandler.ToStringEx( result_bill.key);
                        }

                        configTableList.Add(classTable);
                    }
                }
                // Success here only means the listing returned rows; the list may still be empty
                // if no name matched a prefix.
                result.bResult = true;

                return result;
            }

            // With no rows, LocalTable's own message is used, and a generic fallback is used when
            // it gave none.
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                result.errMsg = errMsg;
            }
            else
            {
                result.errMsg = "没有获取到数据库信息";
            }
            return result;
        }

         

        /// <summary>
        /// Reads yd_login_log through conStr with optional filters and maps the rows to
        /// yd_login_logResult. It returns null both when no row matches and when the query throws;
        /// in the second case err holds the message, so callers tell the two apart by whether err
        /// is empty. db is only written to the log.
        /// </summary>
        public List<yd_login_logResult> GetLoginLogList(string jh, string user_id, string modify_date,string db,string conStr,out string err)
        {
            List<yd_login_logResult> model = null;

            err = string.Empty;

            StringBuilder strSql = new StringBuilder();
            try
            {
                // user_id is returned as the concatenation user_name(user_id), so that field no
                // longer holds the bare id.
                strSql.Append("select  guid_id,jh,ip,comp_name,soft_id,(user_name+'('+user_id+')') as user_id,modify_date,app_ver_type,app_ver,min_app_ver,service_ver");
                // The where 1=1 lets every optional filter begin with " and ", whichever filters
                // are present.
                strSql.Append("  from yd_login_log  where  1=1 ");
                if (!string.IsNullOrWhiteSpace(jh))
                {
                    // SqlText doubles quotes in the input, but LIKE wildcards such as % and _ are
                    // left in place and keep their pattern meaning. For jh "A'1" the text becomes
                    // " and jh like '%A''1%' ".
                    strSql.AppendFormat(" and jh like '%{0}%' ", SqlText(jh));
                }
                if (!string.IsNullOrWhiteSpace(user_id))
                {
                    // One search term is matched against both the id column and the name column.
                    strSql.AppendFormat(" and ( user_id like '%{0}%' or user_name like '%{0}%') ", SqlText(user_id));
                }
                if (!string.IsNullOrWhiteSpace(modify_date))
                {
                    // The date is written as a string literal, so the comparison depends on how
                    // SQL Server converts that text to the column's type.
                    strSql.AppendFormat(" and modify_date >='{0}' ", SqlText(modify_date));
                }
                Log.WriteDebug(typeof(DataOperationBL), "获取登录日志,数据库："+db+ ",sql:" + strSql.ToString());

                DataTable dt = DbHelperSQL.QueryTable(strSql.ToString(), conStr);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    // model stays null when the table has no rows, so this method never returns an
                    // empty list.
                    model = JsonHelp.DataTableChangeList<yd_login_logResult>(dt);
                }

                return model;
            }
            catch (Exception e)
            {
                err = "错误返回：" + e.Message;
                // The SQL is logged again at error level, together with the exception.
                Log.WriteLog(typeof(DataOperationBL), "获取登录日志,数据库：" + db + ",sql:" + strSql.ToString());
                Log.WriteLog(typeof(DataOperationBL), e);

                return model;
            }
        }

        /// <summary>
        /// Refreshes version columns in yd_login_log after an upgrade. service_ver is set on every
        /// row, then min_app_ver is set for the app types that belong to ver_type. All statements
        /// go to DbHelperSQL.ExecuteSqlTran in a single call. An unsupported ver_type returns
        /// bResult false before anything runs. Any exception yields bResult false with the
        /// statements logged, and errMsg left unset.
        /// </summary>
        public Result UpOperatorLog(UpgradeInfo upgradeInfo, string conStr, string ver_type)
        {
            Result result = new Result();
            result.bResult = false;
            List<string> lstSql = new List<string>();
            try
            {
                // Version numbers come from BLUitils.GetUpgradeInfoXml applied to upgradeInfo, not
                // from upgradeInfo directly.
                UpgradeInfo upInfo = new BLUitils().GetUpgradeInfoXml(upgradeInfo);

                StringBuilder strSql = new StringBuilder();
                // This statement has no where clause, so it applies to every row in the table.
                strSql.AppendFormat("update yd_login_log set  service_ver='{0}' ", SqlText(upInfo.server_version_num));
                lstSql.Add(strSql.ToString());

                Log.WriteDebug(typeof(DataOperationBL), "新增操作员登录日志 SQL语句：" + strSql.ToString());
                string storeType = string.Empty;
                string comment = string.Empty;
                // ver_type selects which app types get a new minimum. For example, "连锁专卖" adds
                // three statements: 移动开单 gets mobile_version_z_num, 盘点助手 gets
                // mobile_version_pd_z_num and 海星 gets android_version_z_num. "V10", "V6",
                // "SOLNERIA" and "V6YY" each add the same single statement for V6移动开单, using
                // mobile_version_v_num.
                switch (ver_type)
                {
                    case "V10":
                        strSql = new StringBuilder();
                        strSql.Append("update yd_login_log set ");
                        strSql.AppendFormat("min_app_ver='{0}' ", SqlText(upInfo.mobile_version_v_num));
                        strSql.AppendFormat(" where app_ver_type='{0}' ", "V6移动开单");
                        lstSql.Add(strSql.ToString());
                        break;
                    // The "智云新零售" and "服装专卖" cases below build the same three statements as this
                    // case.
                    case "连锁专卖":
                        strSql = new StringBuilder();
                        strSql.Append("update yd_login_log set ");
                        strSql.AppendFormat("min_app_ver='{0}' ", SqlText(upInfo.mobile_version_z_num));
                        strSql.AppendFormat(" where app_ver_type='{0}' ", "移动开单");
                         lstSql.Add(strSql.ToString());

                        strSql = new StringBuilder();
                        strSql.Append("update yd_login_log set ");
                        strSql.AppendFormat("min_app_ver='{0}' ", SqlText(upInfo.mobile_version_pd_z_num));
                        strSql.AppendFormat(" where app_ver_type='{0}' ", "盘点助手");
                        lstSql.Add(strSql.ToString());

                        strSql = new StringBuilder();
                        strSql.Append("update yd_login_log set ");
                        strSql.AppendFormat("min_app_ver='{0}' ", SqlText(upInfo.android_version_z_num));
                        strSql.AppendFormat(" where app_ver_type='{0}' ", "海星");
                        lstSql.Add(strSql.ToString());
                        break;
                    case "智云新零售":
                        strSql = new StringBuilder();
                        strSql.Append("update yd_login_log set ");
                        strSql.AppendFormat("min_app_ver='{0}' ", SqlText(upInfo.mobile_version_z_num));
                        strSql.AppendFormat(" where app_ver_type='{0}' ", "移动开单");
                        lstSql.Add(strSql.ToString());

                        strSql = new StringBuilder();
                        strSql.Append("update yd_login_log set ");
                        strSql.AppendFormat("min_app_ver='{0}' ", SqlText(upInfo.mobile_version_pd_z_num));
                        strSql.AppendFormat(" where app_ver_type='{0}' ", "盘点助手");
                        lstSql.Add(strSql.ToString());

                        strSql = new StringBuilder();
                        strSql.Append("update yd_login_log set ");
                        strSql.AppendFormat("min_app_ver='{0}' ", SqlText(upInfo.android_version_z_num));
                        strSql.AppendFormat(" where app_ver_type='{0}' ", "海星");
                        lstSql.Add(strSql.ToString());

                        break;
                    case "服装专卖":
                        strSql = new StringBuilder();
                        strSql.Append("update yd_login_log set ");
                        strSql.AppendFormat("min_app_ver='{0}' ", SqlText(upInfo.mobile_version_z_num));
                        strSql.AppendFormat(" where app_ver_type='{0}' ", "移动开单");
                        lstSql.Add(strSql.ToString());

                        strSql = new StringBuilder();
                        strSql.Append("update yd_login_log set ");
                        strSql.AppendFormat("min_app_ver='{0}' ", SqlText(upInfo.mobile_version_pd_z_num));
                        strSql.AppendFormat(" where app_ver_type='{0}' ", "盘点助手");
                        lstSql.Add(strSql.ToString());

                        strSql = new StringBuilder();
                        strSql.Append("update yd_login_log set ");
                        strSql.AppendFormat("min_app_ver='{0}' ", SqlText(upInfo.android_version_z_num));
                        strSql.AppendFormat(" where app_ver_type='{0}' ", "海星");
                        lstSql.Add(strSql.ToString());

                        break;
                    case "V6":
                        strSql = new StringBuilder();
                        strSql.Append("update yd_login_log set ");
                        strSql.AppendFormat("min_app_ver='{0}' ", SqlText(upInfo.mobile_version_v_num));
                        strSql.AppendFormat(" where app_ver_type='{0}' ", "V6移动开单");
                        lstSql.Add(strSql.ToString());
                        break;
                    case "SOLNERIA":
                        strSql = new StringBuilder();
                        strSql.Append("update yd_login_log set ");
                        strSql.AppendFormat("min_app_ver='{0}' ", SqlText(upInfo.mobile_version_v_num));
                        strSql.AppendFormat(" where app_ver_type='{0}' ", "V6移动开单");
                        lstSql.Add(strSql.ToString());
                        break;
                    case "V6YY":
                        strSql = new StringBuilder();
                        strSql.Append("update yd_login_log set ");
                        strSql.AppendFormat("min_app_ver='{0}' ", SqlText(upInfo.mobile_version_v_num));
                        strSql.AppendFormat(" where app_ver_type='{0}' ", "V6移动开单");
                        lstSql.Add(strSql.ToString());
                        break;

                    // ERP is rejected like the default branch; returning here leaves the
                    // service_ver statement already in lstSql unexecuted.
                    case "ERP":
                        result.errMsg = "暂时不支持此" + comment + "版本，请从新选择创建的版本V6、V10或专卖";
                        return result;

                    case "智鼎商管":
                        strSql = new StringBuilder();
                        strSql.Append("update yd_login_log set ");
                        strSql.AppendFormat("min_app_ver='{0}' ", SqlText(upInfo.mobile_version_zd_num));
                        strSql.AppendFormat(" where app_ver_type='{0}' ", "智鼎移动开单");
                        lstSql.Add(strSql.ToString());
                        break;

                    default:
                        result.errMsg = "暂时不支持此" + comment + "版本，请从新选择创建的版本V6、V10或专卖";
                        return result;
                }

                // Statements run only after the switch completes, so a rejected ver_type changes
                // no rows.
                if (lstSql != null && lstSql.Count > 0)
                {
                    DbHelperSQL.ExecuteSqlTran(lstSql,conStr);
                }

                result.bResult = true;
                // On this success path sErrCode carries 5001 as a string, as in the no-row paths
                // of other methods here.
                result.sErrCode = UtilityHandler.ToStringEx(5001);
                result.errMsg = comment + "版本日志更新完毕";
            }
            catch (Exception ex)
            {
                result.bResult = false;
                Log.WriteLog(typeof(DataOperationBL), "新增操作员登录日志 SQL语句：" + JsonHelp.ToString(lstSql));
                Log.WriteLog(typeof(DataOperationBL), ex);
            }

            return result;
        }


        /// <summary>
        /// Records a login for the machine identified by comp_code together with jh. If no row with
        /// that pair exists, one is inserted; otherwise that row is updated. min_app_ver is chosen
        /// from the upgrade info by app_ver_type and is empty for types not listed, and service_ver
        /// is set to the upgrade info's server version. Success is reported when
        /// ExecuteSqlTranByUp's result converts to a number above zero.
        /// </summary>
        public Result InsertOperatorLog(LoginUserParam model, string user_name)
        {
            Result result = new Result();
            result.bResult = false;

            // Both values are required because together they select the row; if either is blank,
            // the method returns bResult false and writes nothing.
            if (string.IsNullOrWhiteSpace(model.comp_code) || string.IsNullOrWhiteSpace(model.jh))
            {
                result.errMsg = "机器码或机号不能为空";
                return result;
            }

            List<CommandInfo> lstSql = new List<CommandInfo>();

            // GetUpgradeInfo is called without arguments here, unlike UpOperatorLog, which passes
            // an UpgradeInfo to GetUpgradeInfoXml.
            UpgradeInfo upInfo = new BLUitils().GetUpgradeInfo();
            string min_app_ver = string.Empty;
            // Example: app_ver_type "盘点助手" stores mobile_version_pd_z_num, while an unlisted type
            // such as "" stores an empty min_app_ver.
            if (model.app_ver_type == "移动开单")
            {
                min_app_ver = upInfo.mobile_version_z_num;
            }
            else if (model.app_ver_type == "V6移动开单")
            {
                min_app_ver = upInfo.mobile_version_v_num;
            }
            else if (model.app_ver_type == "智鼎移动开单")
            {
                min_app_ver = upInfo.mobile_version_zd_num;
            }
            else if (model.app_ver_type == "盘点助手")
            {
                min_app_ver = upInfo.mobile_version_pd_z_num;
            }
            else if (model.app_ver_type == "海星")
            {
                min_app_ver = upInfo.android_version_z_num;//海星
            }
            else
            {
                min_app_ver = "";
            }
            //是否已登录
            if (DbHelperSQL.GetCount("yd_login_log", string.Format(" guid_id='{0}' and jh='{1}' ", SqlText(model.comp_code), SqlText(model.jh))) <= 0)
            {
                //新增
                StringBuilder strSql = new StringBuilder();
                // Reached when GetCount found no row for comp_code and jh. That existence check is
                // built as text with quotes doubled by SqlText, whereas the write itself uses
                // parameters.
                strSql.Append("insert into yd_login_log(");
                strSql.Append("guid_id,jh,ip,comp_name,memo,softpath,branch_no,reg_flag,reg_value,reg_value1,soft_id,user_id,user_name,create_date,modify_date,app_ver_type,app_ver,min_app_ver,service_ver)");
                strSql.Append(" values (");
                strSql.Append("@guid_id,@jh,@ip,@comp_name,@memo,@softpath,@branch_no,@reg_flag,@reg_value,@reg_value1,@soft_id,@user_id,@user_name,@create_date,@modify_date,@app_ver_type,@app_ver,@min_app_ver,@service_ver)");
                // The values below are assigned by index, so indexes 0 to 18 must follow the order
                // declared here. A new column needs matching entries in the column list, the
                // values list and this array, all at the same position.
                SqlParameter[] parameters = {
					new SqlParameter("@guid_id", SqlDbType.VarChar,100),
					new SqlParameter("@jh", SqlDbType.VarChar,6),
					new SqlParameter("@ip", SqlDbType.VarChar,16),
					new SqlParameter("@comp_name", SqlDbType.VarChar,100),
					new SqlParameter("@memo", SqlDbType.VarChar,60),
					new SqlParameter("@softpath", SqlDbType.VarChar,200),
					new SqlParameter("@branch_no", SqlDbType.VarChar,8),
					new SqlParameter("@reg_flag", SqlDbType.Char,1),
					new SqlParameter("@reg_value", SqlDbType.VarChar,255),
					new SqlParameter("@reg_value1", SqlDbType.VarChar,255),
					new SqlParameter("@soft_id", SqlDbType.VarChar,20),
					new SqlParameter("@user_id", SqlDbType.VarChar,12),
					new SqlParameter("@user_name", SqlDbType.VarChar,50),
					new SqlParameter("@create_date", SqlDbType.DateTime),
					new SqlParameter("@modify_date", SqlDbType.DateTime),
                    new SqlParameter("@app_ver_type", SqlDbType.VarChar,30),
                    new SqlParameter("@app_ver", SqlDbType.VarChar,50),
                    new SqlParameter("@min_app_ver", SqlDbType.VarChar,50),
                    new SqlParameter("@service_ver", SqlDbType.VarChar,50)};
                parameters[0].Value = model.comp_code;
                parameters[1].Value = model.jh;
                parameters[2].Value = model.ip;
                parameters[3].Value = model.comp_name;
                // memo, softpath, reg_value and reg_value1 get fixed values here, and reg_flag is
                // always "1" in this method.
                parameters[4].Value = "前端登录";
                parameters[5].Value = "";
                parameters[6].Value = model.sBranch_no;
                parameters[7].Value = "1";
                parameters[8].Value = "";
                parameters[9].Value = "";
                parameters[10].Value = model.iSoftid;
                parameters[11].Value = model.sUserId;
                parameters[12].Value = user_name;
                // Both dates take the local clock of the machine running this code, not the
                // database server's.
                parameters[13].Value = System.DateTime.Now;
                parameters[14].Value = System.DateTime.Now;
                parameters[15].Value = model.app_ver_type;
                parameters[16].Value = model.app_ver;
                parameters[17].Value = min_app_ver;
                parameters[18].Value = upInfo.server_version_num;

                lstSql.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(DataOperationBL), "新增操作员登录日志 SQL语句：" + strSql.ToString());
            }
            else
            {
                //更新
                StringBuilder strSql = new StringBuilder();
                // The update leaves create_date untouched, so the first login time is kept; the
                // key pair moves into the where clause.
                strSql.Append("update yd_login_log set ");
                strSql.Append("ip=@ip,");
                strSql.Append("comp_name=@comp_name,");
                strSql.Append("memo=@memo,");
                strSql.Append("softpath=@softpath,");
                strSql.Append("branch_no=@branch_no,");
                strSql.Append("reg_flag=@reg_flag,");
                strSql.Append("reg_value=@reg_value,");
                strSql.Append("reg_value1=@reg_value1,");
                strSql.Append("soft_id=@soft_id,");
                strSql.Append("user_id=@user_id,");
                strSql.Append("user_name=@user_name,");
                strSql.Append("modify_date=@modify_date,");
                strSql.Append("app_ver_type=@app_ver_type,");
                strSql.Append("app_ver=@app_ver,");
                strSql.Append("min_app_ver=@min_app_ver,");
                strSql.Append("service_ver=@service_ver");

                strSql.Append(" where guid_id=@guid_id and jh=@jh ");
                // In this array guid_id and jh come last, at indexes 16 and 17, matching the order
                // in which values are assigned below.
                SqlParameter[] parameters = {
					new SqlParameter("@ip", SqlDbType.VarChar,16),
					new SqlParameter("@comp_name", SqlDbType.VarChar,100),
					new SqlParameter("@memo", SqlDbType.VarChar,60),
					new SqlParameter("@softpath", SqlDbType.VarChar,200),
					new SqlParameter("@branch_no", SqlDbType.VarChar,8),
					new SqlParameter("@reg_flag", SqlDbType.Char,1),
					new SqlParameter("@reg_value", SqlDbType.VarChar,255),
					new SqlParameter("@reg_value1", SqlDbType.VarChar,255),
					new SqlParameter("@soft_id", SqlDbType.VarChar,20),
					new SqlParameter("@user_id", SqlDbType.VarChar,12),
					new SqlParameter("@user_name", SqlDbType.VarChar,50),
					new SqlParameter("@modify_date", SqlDbType.DateTime),
					new SqlParameter("@app_ver_type", SqlDbType.VarChar,30),
                    new SqlParameter("@app_ver", SqlDbType.VarChar,50),
                    new SqlParameter("@min_app_ver", SqlDbType.VarChar,50),
                    new SqlParameter("@service_ver", SqlDbType.VarChar,50),
					new SqlParameter("@guid_id", SqlDbType.VarChar,100),
					new SqlParameter("@jh", SqlDbType.VarChar,6)};
                parameters[0].Value = model.ip;
                parameters[1].Value = model.comp_name;
                parameters[2].Value = "前端登录";
                parameters[3].Value = "";
                parameters[4].Value = model.sBranch_no;
                parameters[5].Value = "1";
                parameters[6].Value = "";
                parameters[7].Value = "";
                parameters[8].Value = model.iSoftid;
                parameters[9].Value = model.sUserId;
                parameters[10].Value = user_name;
                parameters[11].Value = System.DateTime.Now;
                parameters[12].Value = model.app_ver_type;
                parameters[13].Value = model.app_ver;
                parameters[14].Value = min_app_ver;
                parameters[15].Value = upInfo.server_version_num;
                parameters[16].Value = model.comp_code;
                parameters[17].Value = model.jh;
                lstSql.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(DataOperationBL), "新增操作员登录日志 SQL语句：" + strSql.ToString());
            }

            if (lstSql != null && lstSql.Count > 0)
            {
                // ExecuteSqlTranByUp's return is converted with ToIntEx, and a value of 0 or less
                // is treated as failure with errMsg 上传失败！.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lstSql)) > 0)
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "上传失败！";
                }
            }
            else
            {
                result.bResult = true;
                result.sErrCode = UtilityHandler.ToStringEx(5001);
            }

            return result;
        }


        /// <summary>
        /// 上传海星登录日志
        /// </summary>
        /// <param name="model"></param>
        /// <param name="user_name"></param>
        /// <returns></returns>
        public Result InsertOperatorLogByHX(QianTaiLoginParam model, string user_name)
        {
            // Performs the same insert-or-update as InsertOperatorLog for a QianTaiLoginParam,
            // with two differences. First, reg_flag is taken from the model instead of the fixed
            // "1". Second, 海星 is tested first when choosing min_app_ver, which gives the same
            // choice because each test compares the whole string.
            Result result = new Result();
            result.bResult = false;

            if (string.IsNullOrWhiteSpace(model.comp_code) || string.IsNullOrWhiteSpace(model.jh))
            {
                result.errMsg = "机器码或机号不能为空";
                return result;
            }

            List<CommandInfo> lstSql = new List<CommandInfo>();

            UpgradeInfo upInfo = new BLUitils().GetUpgradeInfo();
            string min_app_ver = string.Empty;
            if (model.app_ver_type == "海星")
            {
                min_app_ver = upInfo.android_version_z_num;
            }
            else if (model.app_ver_type == "移动开单")
            {
                min_app_ver = upInfo.mobile_version_z_num;
            }
            else if (model.app_ver_type == "V6移动开单")
            {
                min_app_ver = upInfo.mobile_version_v_num;
            }
            else if (model.app_ver_type == "智鼎移动开单")
            {
                min_app_ver = upInfo.mobile_version_zd_num;
            }
            else if (model.app_ver_type == "盘点助手")
            {
                min_app_ver = upInfo.mobile_version_pd_z_num;
            }
            else
            {
                min_app_ver = "";
            }
            //是否已登录
            if (DbHelperSQL.GetCount("yd_login_log", string.Format(" guid_id='{0}' and jh='{1}' ", SqlText(model.comp_code), SqlText(model.jh))) <= 0)
            {
                //新增
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into yd_login_log(");
                strSql.Append("guid_id,jh,ip,comp_name,memo,softpath,branch_no,reg_flag,reg_value,reg_value1,soft_id,user_id,user_name,create_date,modify_date,app_ver_type,app_ver,min_app_ver,service_ver)");
                strSql.Append(" values (");
                strSql.Append("@guid_id,@jh,@ip,@comp_name,@memo,@softpath,@branch_no,@reg_flag,@reg_value,@reg_value1,@soft_id,@user_id,@user_name,@create_date,@modify_date,@app_ver_type,@app_ver,@min_app_ver,@service_ver)");
                // Indexes 0 to 18 follow the insert's column list; index 7 receives reg_flag from
                // the model.
                SqlParameter[] parameters = {
                    new SqlParameter("@guid_id", SqlDbType.VarChar,100),
					new SqlParameter("@jh", SqlDbType.VarChar,6),
					new SqlParameter("@ip", SqlDbType.VarChar,16),
					new SqlParameter("@comp_name", SqlDbType.VarChar,100),
					new SqlParameter("@memo", SqlDbType.VarChar,60),
					new SqlParameter("@softpath", SqlDbType.VarChar,200),
					new SqlParameter("@branch_no", SqlDbType.VarChar,8),
					new SqlParameter("@reg_flag", SqlDbType.Char,1),
					new SqlParameter("@reg_value", SqlDbType.VarChar,255),
					new SqlParameter("@reg_value1", SqlDbType.VarChar,255),
					new SqlParameter("@soft_id", SqlDbType.VarChar,20),
					new SqlParameter("@user_id", SqlDbType.VarChar,12),
					new SqlParameter("@user_name", SqlDbType.VarChar,50),
					new SqlParameter("@create_date", SqlDbType.DateTime),
					new SqlParameter("@modify_date", SqlDbType.DateTime),
                    new SqlParameter("@app_ver_type", SqlDbType.VarChar,30),
                    new SqlParameter("@app_ver", SqlDbType.VarChar,50),
                    new SqlParameter("@min_app_ver", SqlDbType.VarChar,50),
                    new SqlParameter("@service_ver", SqlDbType.VarChar,50)};

                parameters[0].Value = model.comp_code;
                parameters[1].Value = model.jh;
                parameters[2].Value = model.ip;
                parameters[3].Value = model.comp_name;
                parameters[4].Value = "前端登录";
                parameters[5].Value = "";
                parameters[6].Value = model.sBranch_no;
                // reg_flag is stored as the model sends it, into a parameter declared as Char of
                // size 1.
                parameters[7].Value = model.reg_flag; ;
                parameters[8].Value = "";
                parameters[9].Value = "";
                parameters[10].Value = model.iSoftid;
                parameters[11].Value = model.sUserId;
                parameters[12].Value = user_name;
                parameters[13].Value = System.DateTime.Now;
                parameters[14].Value = System.DateTime.Now;
                parameters[15].Value = model.app_ver_type;
                parameters[16].Value = model.app_ver;
                parameters[17].Value = min_app_ver;
                parameters[18].Value = upInfo.server_version_num;

                lstSql.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(DataOperationBL), "新增操作员登录日志 SQL语句：" + strSql.ToString());
            }
            else
            {
                //更新
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update yd_login_log set ");
                strSql.Append("ip=@ip,");
                strSql.Append("comp_name=@comp_name,");
                strSql.Append("memo=@memo,");
                strSql.Append("softpath=@softpath,");
                strSql.Append("branch_no=@branch_no,");
                strSql.Append("reg_flag=@reg_flag,");
                strSql.Append("reg_value=@reg_value,");
                strSql.Append("reg_value1=@reg_value1,");
                strSql.Append("soft_id=@soft_id,");
                strSql.Append("user_id=@user_id,");
                strSql.Append("user_name=@user_name,");
                strSql.Append("modify_date=@modify_date,");
                strSql.Append("app_ver_type=@app_ver_type,");
                strSql.Append("app_ver=@app_ver,");
                strSql.Append("min_app_ver=@min_app_ver,");
                strSql.Append("service_ver=@service_ver");


                strSql.Append(" where guid_id=@guid_id and jh=@jh ");
                // guid_id and jh are again the last two entries, at indexes 16 and 17.
                SqlParameter[] parameters = {
					new SqlParameter("@ip", SqlDbType.VarChar,16),
					new SqlParameter("@comp_name", SqlDbType.VarChar,100),
					new SqlParameter("@memo", SqlDbType.VarChar,60),
					new SqlParameter("@softpath", SqlDbType.VarChar,200),
					new SqlParameter("@branch_no", SqlDbType.VarChar,8),
					new SqlParameter("@reg_flag", SqlDbType.Char,1),
					new SqlParameter("@reg_value", SqlDbType.VarChar,255),
					new SqlParameter("@reg_value1", SqlDbType.VarChar,255),
					new SqlParameter("@soft_id", SqlDbType.VarChar,20),
					new SqlParameter("@user_id", SqlDbType.VarChar,12),
					new SqlParameter("@user_name", SqlDbType.VarChar,50),
					new SqlParameter("@modify_date", SqlDbType.DateTime),
                    new SqlParameter("@app_ver_type", SqlDbType.VarChar,30),
                    new SqlParameter("@app_ver", SqlDbType.VarChar,50),
                    new SqlParameter("@min_app_ver", SqlDbType.VarChar,50),
                    new SqlParameter("@service_ver", SqlDbType.VarChar,50),
					new SqlParameter("@guid_id", SqlDbType.VarChar,100),
					new SqlParameter("@jh", SqlDbType.VarChar,6)};
                parameters[0].Value = model.ip;
                parameters[1].Value = model.comp_name;
                parameters[2].Value = "前端登录";
                parameters[3].Value = "";
                parameters[4].Value = model.sBranch_no;
                parameters[5].Value = model.reg_flag;
                parameters[6].Value = "";
                parameters[7].Value = "";
                parameters[8].Value = model.iSoftid;
                parameters[9].Value = model.sUserId;
                parameters[10].Value = user_name;
                parameters[11].Value = System.DateTime.Now;
                parameters[12].Value = model.app_ver_type;
                parameters[13].Value = model.app_ver;
                parameters[14].Value = min_app_ver;
                parameters[15].Value = upInfo.server_version_num;
                parameters[16].Value = model.comp_code;
                parameters[17].Value = model.jh;
                lstSql.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(DataOperationBL), "新增操作员登录日志 SQL语句：" + strSql.ToString());
            }

            if (lstSql != null && lstSql.Count > 0)
            {
                // The success rule matches InsertOperatorLog: the converted result must be above
                // zero.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lstSql)) > 0)
                {

                    result.errMsg = "上传成功！";
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "上传失败！";
                }
            }
            else
            {
                result.bResult = true;
                result.sErrCode = UtilityHandler.ToStringEx(5001);
            }

            return result;
        }

        /// <summary>
        /// Finds other machines using the same jh and app_ver_type, that is, rows whose guid_id
        /// differs from comp_code. Matches are returned as a JSON string in oResult. With no match,
        /// bResult is still true and sErrCode is 5001, so callers tell the cases apart by sErrCode
        /// or oResult. The method only reads; no row is changed.
        /// </summary>
        public Result ExecOperatorLog(string app_ver_type, string comp_code, string jh)
        {
            List<yd_login_logResult> model = null;
            Result result = new Result();
            result.bResult = false;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  guid_id,jh,comp_name ");
            strSql.Append("  from yd_login_log  where  1=1 ");
            // Example: comp_code "M1" with jh "01" selects rows with jh '01' and the same app type
            // whose guid_id is anything other than 'M1'.
            strSql.AppendFormat(" and guid_id!='{0}' and jh='{1}' and app_ver_type='{2}' ", SqlText(comp_code), SqlText(jh), SqlText(app_ver_type));

            Log.WriteDebug(typeof(DataOperationBL), "操作员登录日志 SQL语句：" + strSql.ToString());

            // QueryTable is called without a connection string here, unlike GetLoginLogList, which
            // passes conStr.
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                model = JsonHelp.DataTableChangeList<yd_login_logResult>(dt);

                result.oResult = JsonHelp.ToString(model);
                result.bResult = true;
            }
            else
            {
                result.bResult = true;
                result.sErrCode = UtilityHandler.ToStringEx(5001);
            }
            return result;
        }


        /// <summary>
        /// Lists the same prefix-matched names as ShuJuKuLJ, but fills only tableKey and opens no
        /// per-database connection. server, user and pwd are checked first. If one is blank, a
        /// message goes out through UtilityMessage and the method returns before bResult or errMsg
        /// is assigned here, so that message exists only on that channel. dataBase is not checked.
        /// </summary>
        public Result GetDBList(string server, string dataBase, string user, string pwd, out List<TableInfo> configTableList)
        {
            Result result = new Result();
            configTableList = new List<TableInfo>();

            if (string.IsNullOrWhiteSpace(server))
            {
                UtilityMessage.SendMsg(false, "数据库IP不能为空");
                return result;
            }

            if (string.IsNullOrWhiteSpace(user))
            {
                UtilityMessage.SendMsg(false, "数据库登录员不能为空");
                return result;
            }
            if (string.IsNullOrWhiteSpace(pwd))
            {
                UtilityMessage.SendMsg(false, "数据库登录密码不能为空");
                return result;
            }


            UtilityMessage.SendMsg(true, "开始链接数据库...");

            //链接
            string selectServce = "server={0};database={1};uid={2};pwd={3};Connect Timeout=10";
            string selectServceStr = string.Format(selectServce, server, dataBase, user, pwd);

            result.bResult = false;

            string errMsg = string.Empty;
            // An empty listing or a failed connection falls through to the errMsg handling after
            // the loop.
            DataTable dtTable = new DBCommonBLL().LocalTable(selectServceStr, out errMsg);
            if (dtTable != null && dtTable.Rows != null && dtTable.Rows.Count > 0)
            {
                TableInfo classTable = null;
                for (int i = 0; i < dtTable.Rows.Count; i++)
                {
                    string table = UtilityHandler.ToStringEx(dtTable.Rows[i][0]).Trim().ToLower();//1表名

                    // This is the same prefix list as in ShuJuKuLJ, but as a separate copy, so a
                    // prefix added to one list is not seen by the other method.
                    if (table.IndexOf("bw9ksyv10_") > -1 || table.IndexOf("bw9kbzpro_") > -1
               || table.IndexOf("bw9kfzpro_") > -1
                || table.IndexOf("bw9kyypro_") > -1
                 || table.IndexOf("bwsyv7_") > -1 || table.IndexOf("bwsyv9_") > -1
                || table.IndexOf("bwhbz7_") > -1 || table.IndexOf("bwhzpz7_") > -1
                || table.IndexOf("bwlyz7_") > -1
                || table.IndexOf("bwmyz7_") > -1 || table.IndexOf("bwnzz7_") > -1
               || table.IndexOf("bwshop_") > -1
               || (table.IndexOf("bwshopsy_") > -1)
                 || (table.IndexOf("bwshopfz_") > -1)
               || (table.IndexOf("bwshopmy_") > -1)
                || (table.IndexOf("bwposwit_") > -1 || table.IndexOf("bwyunposwit_") > -1)
               || (table.IndexOf("bwshopmall_") > -1)
                || (table.IndexOf("bwyunfz_") > -1)
               || (table.IndexOf("bwyunmy_") > -1)
                || (table.IndexOf("bwyunsy_") > -1)
                     || (table.IndexOf("bwshopzy_") > -1)
                      || (table.IndexOf("bwshopgs_") > -1)
                       || (table.IndexOf("bwyungs_") > -1)
                    )
                    {
                        classTable = new TableInfo();
                        classTable.tableKey = table;

                        configTableList.Add(classTable);
                    }
                }
                // As in ShuJuKuLJ, success only means rows were listed; configTableList may still
                // be empty.
                result.bResult = true;

                return result;
            }

            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                result.errMsg = errMsg;
            }
            else
            {
                result.errMsg = "没有获取到数据库信息";
            }
            return result;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. it's
        /// becomes it''s. null stays null, and string.Format then writes it as an empty string, so
        /// a null value yields '' in the SQL text.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
