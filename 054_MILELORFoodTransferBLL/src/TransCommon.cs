/*
 * Turns JSON rows pulled from a sync server into SQL statements for local tables, and holds the
 * helpers the sync program needs around that work. TOInsertSql reads each table's column types and
 * primary key through GetDBTabCol and GetPrimaryKey, then writes delete, insert or update
 * statements, quoting values with SqlStr and SqlNum. The other methods check the server (NetPing,
 * TestNet, NewTestNet, WebRequest), compare the cloud version with the local MySQL database
 * (CheckTheUpdate), restart a Windows service and run install batch files. TestNet stores the
 * server address in the static url field, and InstanceSvr reads that field each time WebRequest
 * builds a client.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.Upgrade;
using MILELOR.Food.Transfer.BLL.ServiceSrv;
using MILELOR.Food.Transfer.DAL;
using MILELOR.Food.Transfer.Instal;
using MILELOR.SrvProxy;
using MILELOR.SrvProxy.PosService;
using MILELOR.Utility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.ServiceModel;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;
namespace MILELOR.Food.Transfer.BLL
{
    /// <summary>
    /// Every member is static, and the url field is the only state that calls share.
    /// </summary>
    public class TransCommon
    {
        #region   插入SQL
        /// <summary>
        /// 插入SQL
        /// </summary>
        /// <returns></returns>
        public static List<string> TOInsertSql(int? softid, string tabName, string json, int iMaxChange)
        {
            // When an exception stops the loop partway, the caller gets an empty list, so no
            // partial sync is applied.
            List<string> lstSql = new List<string>();
            try
            {
                int iBegin = 0;
                int iBegin2 = 0;
                // A null json, or text that is not an array of objects with scalar values, throws
                // here or in the loop below, and the catch then returns an empty list.
                List<Dictionary<string, string>> lstJson = (List<Dictionary<string, string>>)JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(json);
                StringBuilder ss;
                StringBuilder sbCol = new StringBuilder();
                StringBuilder sbVal = new StringBuilder();
                StringBuilder sbWh = new StringBuilder();
                // Both dictionaries map column name to SQL type name. JSON keys with no matching
                // column are dropped, and keys found in dicPK make up the where clause.
                Dictionary<string, string> dicColType = GetDBTabCol(tabName);
                Dictionary<string, string> dicPK = GetPrimaryKey(tabName);
                // These hold the current row's values and are reset for each row.
                string cb_type = string.Empty, cb_name = string.Empty, allocate_cb_no = string.Empty, time_frame_type = string.Empty;
                string t = "";
                // The t string lives outside the row loop, so the one-time clear of
                // spec_vipzk_master holds for the whole call.
                foreach (Dictionary<string, string> dTemp in lstJson)
                {
                    // Only rows whose "softid" text equals the caller's softid are used. A row
                    // with no "softid" key throws KeyNotFoundException, which empties the whole
                    // result.
                    if (dTemp["softid"] == Utils.ToStringEx(softid))
                    {
                        iBegin = 0;
                        iBegin2 = 0;
                        cb_type = string.Empty; cb_name = string.Empty; allocate_cb_no = string.Empty;
                        sbVal = new StringBuilder();
                        sbCol = new StringBuilder();
                        sbWh = new StringBuilder();
                        // Columns come out in the order of the row's JSON keys. sbCol and sbVal
                        // stay aligned because each kept key adds to both in the same step.
                        foreach (string key in dTemp.Keys)
                        {
                            if (dicColType.ContainsKey(key))
                            {
                                // These three values are only used by the bi_cbinfo branch below.
                                if (key == "cb_type")
                                {
                                    cb_type = dTemp[key];
                                }
                                if (key == "cb_name")
                                {
                                    cb_name = dTemp[key];
                                }
                                if (key == "allocate_cb_no")
                                {
                                    allocate_cb_no = dTemp[key];
                                }
                                // An empty int, numeric or datetime value leaves the column out of
                                // the insert instead of writing '' into it. This continue also
                                // skips the primary key block for that key.
                                if ((dicColType[key] == "int" || dicColType[key] == "numeric" || dicColType[key] == "datetime") && string.IsNullOrEmpty(dTemp[key]))
                                {
                                    continue;
                                }
                                if (dTemp[key] == null)
                                    continue;
                                // iBegin counts the columns written so far, so only the first one
                                // goes in without a leading comma.
                                if (iBegin > 0)
                                {
                                    // Numeric types are written unquoted through SqlNum. An empty
                                    // smallint, decimal, float or tinyint becomes 0, while empty
                                    // int and numeric values were already skipped above. For
                                    // example {"id":"5","qty":""} with qty smallint gives the
                                    // values text 5,0.
                                    if (dicColType[key] == "int" || dicColType[key] == "numeric" || dicColType[key] == "smallint" || dicColType[key] == "decimal" || dicColType[key] == "float" || dicColType[key] == "tinyint")
                                    {
                                        if (string.IsNullOrEmpty(dTemp[key]) || dTemp[key] == "")
                                            sbVal.Append(",0");
                                        else
                                            sbVal.Append("," + SqlNum(dTemp[key]));
                                    }
                                    else
                                    {
                                        // Every other type, datetime among them, is written as a
                                        // quoted string with its single quotes doubled.
                                        sbVal.Append(",'" + SqlStr(dTemp[key]) + "'");
                                    }
                                    sbCol.Append("," + key);
                                }
                                else
                                {
                                    if (dicColType[key] == "int" || dicColType[key] == "numeric" || dicColType[key] == "smallint" || dicColType[key] == "decimal" || dicColType[key] == "float" || dicColType[key] == "tinyint")
                                    {
                                        if (string.IsNullOrEmpty(dTemp[key]) || dTemp[key] == "")
                                            sbVal.Append(0);
                                        else
                                            sbVal.Append(SqlNum(dTemp[key]));
                                    }
                                    else
                                    {
                                        sbVal.Append("'" + SqlStr(dTemp[key]) + "'");
                                    }
                                    sbCol.Append(key);
                                }
                                iBegin++;
                            }
                            // The key condition is built apart from the column list, and the same
                            // empty or null checks apply. Two keys id int and code varchar give:
                            // id = 5 and code = 'A1'.
                            if (dicPK.ContainsKey(key))
                            {
                                if ((dicColType[key] == "int" || dicColType[key] == "numeric" || dicColType[key] == "datetime") && string.IsNullOrEmpty(dTemp[key]))
                                {
                                    continue;
                                }
                                if (dTemp[key] == null)
                                    continue;
                                if (iBegin2 > 0)
                                {
                                    sbWh.Append(" and " + key);
                                    if (dicPK[key] == "int" || dicPK[key] == "numeric" || dicPK[key] == "smallint" || dicPK[key] == "decimal" || dicPK[key] == "float" || dicPK[key] == "tinyint")
                                    {
                                        sbWh.Append(" = " + SqlNum(dTemp[key]));
                                    }
                                    else
                                    {
                                        sbWh.Append(" = '" + SqlStr(dTemp[key]) + "'");
                                    }
                                }
                                else
                                {
                                    sbWh.Append(key);
                                    if (dicPK[key] == "int" || dicPK[key] == "numeric" || dicPK[key] == "smallint" || dicPK[key] == "decimal" || dicPK[key] == "float" || dicPK[key] == "tinyint")
                                    {
                                        sbWh.Append(" = " + SqlNum(dTemp[key]));
                                    }
                                    else
                                    {
                                        sbWh.Append(" = '" + SqlStr(dTemp[key]) + "'");
                                    }
                                }
                                iBegin2++;
                            }
                        }
                        // bi_cbinfo rows are updated in place when they already exist, instead of
                        // being replaced.
                        if (tabName == "bi_cbinfo")
                        {//刷机号定制
                            string sql_test = string.Format("select count(1) from {0} where {1}", tabName, sbWh.ToString());
                            // The update path runs only when a row with these key values exists
                            // and cb_type or cb_name is not blank. It then sets just those fields,
                            // so the other columns of the existing row keep their values.
                            if (DalCommon.IsExists(sql_test) && (!string.IsNullOrWhiteSpace(cb_type) || !string.IsNullOrWhiteSpace(cb_name)))
                            {
                                ss = new StringBuilder();
                                if (!string.IsNullOrWhiteSpace(cb_type) && !string.IsNullOrWhiteSpace(cb_name))
                                {
                                    ss.AppendFormat("update {0} set cb_type='{1}',cb_name='{2}' where {3} ", tabName, SqlStr(cb_type), SqlStr(cb_name), sbWh.ToString());

                                }
                                else if (!string.IsNullOrWhiteSpace(cb_type))
                                {
                                    ss.AppendFormat("update {0} set cb_type='{1}' where {2} ", tabName, SqlStr(cb_type), sbWh.ToString());
                                }
                                else if (!string.IsNullOrWhiteSpace(cb_name))
                                {
                                    ss.AppendFormat("update {0} set cb_name='{1}' where {2} ", tabName, SqlStr(cb_name), sbWh.ToString());
                                }
                                lstSql.Add(Utils.ToStringEx(ss));
                                // allocate_cb_no is written as a second, separate update, and only
                                // on the update path.
                                if (!string.IsNullOrWhiteSpace(allocate_cb_no))
                                {
                                    ss = new StringBuilder();
                                    ss.AppendFormat("update {0} set allocate_cb_no='{1}' where {2} ", tabName, SqlStr(allocate_cb_no), sbWh.ToString());
                                    lstSql.Add(Utils.ToStringEx(ss));
                                }
                            }
                            else
                            {
                                // A new row, or one with both cb_type and cb_name blank, is
                                // replaced: it is deleted by key and inserted again.
                                ss = new StringBuilder();
                                // With no key condition, for example when GetPrimaryKey found no
                                // keys, only the insert is added.
                                if (sbWh.ToString() != "")
                                {
                                    ss.AppendFormat("delete from {0} where {1} ", tabName, sbWh.ToString());
                                    lstSql.Add(Utils.ToStringEx(ss));
                                }

                                ss = new StringBuilder();
                                ss.AppendFormat("insert into {0} ({1}) values ({2})", tabName, sbCol.ToString(), sbVal.ToString());
                                lstSql.Add(Utils.ToStringEx(ss));
                            }
                        }
                        else
                        {
                            ss = new StringBuilder();
                            //会员折扣表特殊处理：整表清除一次后再插入
                            if (tabName.Equals("spec_vipzk_master"))
                            {
                                // The whole table is cleared once per call, before the first
                                // matching row, and every later row is only inserted. No keyed
                                // delete is issued for this table.
                                if (!t.Contains(tabName))
                                {
                                    t = t + tabName + ",";
                                    ss.AppendFormat("delete from {0} ", tabName);
                                    lstSql.Add(Utils.ToStringEx(ss));

                                }
                            }
                            else
                            {
                                // A keyed delete followed by the insert makes each row replace any
                                // stored row with the same key. With no key values the row is
                                // simply inserted.
                                if (sbWh.ToString() != "")
                                {
                                    ss.AppendFormat("delete from {0} where {1} ", tabName, sbWh.ToString());
                                    lstSql.Add(Utils.ToStringEx(ss));
                                }
                            }
                            // For each spec_clszk_result row with a downDateTime, rows whose
                            // end_date is more than 7 days before that time are removed. A row
                            // without the downDateTime key throws, and the whole result is
                            // emptied.
                            if (tabName.Equals("spec_clszk_result") )
                            {
                                //时段折扣表，只保留一周的数据
                                if (dTemp["downDateTime"]!=null&&!string.IsNullOrEmpty(dTemp["downDateTime"]))
                                {
                                    ss = new StringBuilder();
                                    DateTime timeStart = Convert.ToDateTime(dTemp["downDateTime"]).AddDays(-7);
                                    // sbWh is reused here for the date condition. It is rebuilt
                                    // for the next row, so the key condition is not needed again
                                    // after this point.
                                    sbWh = new StringBuilder();
                                    sbWh.Append("end_date < '" + timeStart.ToString() + "'");
                                    ss.AppendFormat("delete from {0} where {1} ", tabName, sbWh.ToString());
                                    lstSql.Add(Utils.ToStringEx(ss));
                                }
                            }
              

                            // The insert always comes after that row's deletes. In the other
                            // order, the keyed delete would remove the row just inserted.
                            ss = new StringBuilder();
                            ss.AppendFormat("insert into {0} ({1}) values ({2})", tabName, sbCol.ToString(), sbVal.ToString());
                            lstSql.Add(Utils.ToStringEx(ss));
                        }
                    }
                }
                // The cm_trans marker for this softid and table is set to iMaxChange after all row
                // statements. It is added even when no JSON row matched softid.
                lstSql.Add("update cm_trans set down_flag=" + iMaxChange.ToString() + " where softid=" + softid + " and table_id='" + SqlStr(tabName) + "'");
            }
            catch (Exception ex)
            {
                // Statements built before the failure are discarded, so the caller never gets a
                // partial list.
                Log.WriteLog(typeof(TransCommon), ex);
                lstSql.Clear();
            }
            return lstSql;
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a SQL string literal, e.g. O'Hara
        /// becomes O''Hara. A null stays null and is concatenated as empty text.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Accepts only text that double.TryParse reads with NumberStyles.Float and the invariant
        /// culture, excluding NaN and infinity. It returns the trimmed original text, so " 1e3 "
        /// gives 1e3. "1,5" or null throws FormatException, which empties TOInsertSql's result.
        /// </summary>
        private static string SqlNum(string value)
        {
            double d;
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) || double.IsNaN(d) || double.IsInfinity(d))
                throw new FormatException(value);
            return value.Trim();
        }
        #endregion
        #region     DBTabCol
        /// <summary>
        /// DBTabCol
        /// </summary>
        /// <param name="tabname"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetDBTabCol(string tabname)
        {
            // Empty when the table is unknown. A failed lookup is logged and thrown on, so no
            // "insert into t () values ()" is built from it.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            try
            {
                // The table is expected to hold name and type columns, one row per table column.
                DataTable dt = DalCommon.GetDBTabCol(tabname);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // When a name appears more than once, the type of its first row is kept.
                        if (!dic.ContainsKey(Utils.ToStringEx(dt.Rows[i]["name"])))
                        {
                            dic.Add(Utils.ToStringEx(dt.Rows[i]["name"]), Utils.ToStringEx(dt.Rows[i]["type"]));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(TransCommon), ex);
                // Rethrowing makes TOInsertSql return an empty list instead of building statements
                // with no known columns.
                throw;
            }
            return dic;
        }
        #endregion
        #region     主键
        /// <summary>
        /// 主键
        /// </summary>
        /// <param name="tabname"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetPrimaryKey(string tabname)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            try
            {
                // A failure here is only logged and gives an empty dictionary. TOInsertSql then
                // builds no key condition and issues inserts without a keyed delete.
                DataTable dt = DalCommon.GetPrimaryKey(tabname);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (!dic.ContainsKey(Utils.ToStringEx(dt.Rows[i]["name"])))
                        {
                            dic.Add(Utils.ToStringEx(dt.Rows[i]["name"]), Utils.ToStringEx(dt.Rows[i]["type"]));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(TransCommon), ex);
            }
            return dic;
        }
        #endregion
        #region     GetValue
        /// <summary>
        /// The value is looked up at three levels, and the first non-empty one wins: the branch
        /// setting for softid and branchNo, then the softid setting, then the setting for softid
        /// "0". It returns an empty string when every level is empty or a lookup throws.
        /// </summary>
        public static string GetValue(string softid, string branchNo, string sysid)
        {
            string returnStr = string.Empty;
            try
            {
                DalCommon dal = new DalCommon();
                returnStr = dal.GetBranchValue(softid, branchNo, sysid);
                if (string.IsNullOrEmpty(returnStr))
                {
                    returnStr = dal.GetValue(softid, sysid);
                    if (string.IsNullOrEmpty(returnStr))
                    {
                        returnStr = dal.GetValue("0", sysid);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(TransCommon), ex);
            }
            return returnStr;
        }
        #endregion
        #region     执行SQL
        public static bool UpdateDB(string sql)
        {
            // Passes the SQL straight through and returns DalCommon's result.
            return DalCommon.UpDateDBSql(sql);
        }
        #endregion
        #region     GetLocalVer
        public static string GetLocalVer()
        {
            // This value is returned when the executable's assembly cannot be loaded or read.
            string ver = "1.0.0.1";
            try
            {
                String ExePath = Application.ExecutablePath;
                Assembly assembly = Assembly.LoadFile(ExePath);
                AssemblyName mName = assembly.GetName();
                ver = mName.Version.ToString();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(TransCommon), ex);
            }
            return ver;
        }
        #endregion
        #region 判断网络连接
        /// <summary>
        /// 无服务器端，判断网络连接
        /// </summary>
        /// <returns></returns>
        public static bool NetPing()
        {
            bool rst = false;
            using (Ping pingSender = new Ping())
            {
                try
                {
                    // SysParam.svrAddr must be an absolute URI. Only its host is pinged, so a port
                    // or path makes no difference. A bad address or a failed send makes the result
                    // false, and only IPStatus.Success gives true.
                    string ip = SysParam.svrAddr;
                    Uri url = new Uri(ip);
                    string hostName = url.Host;
                    PingReply reply = pingSender.Send(hostName);
                    if (reply == null)
                    {
                        rst = false;
                    }
                    else
                    {
                        if (reply.Status == IPStatus.Success)
                        {
                            rst = true;
                        }
                    }
                }
                catch
                {
                    rst = false;
                }
            }
            return rst;
        }
        #endregion
        #region 检查是否更新版本的
        /// <summary>
        /// Returns true only when the cloud version was read, the local version row was found, and
        /// the two differ. Every other outcome returns false and puts the reason in msg.
        /// </summary>
        public static bool CheckTheUpdate(string path, int softid, out string msg)
        {
            msg = string.Empty;
            try
            {
                Upgrade_Manager manage = new Upgrade_Manager();
                var payResult = manage.ALYGetPageLst();
                if (payResult.bResult == true && payResult.LstResult != null && payResult.LstResult.Count > 0)
                {
                    // The first entry of the cloud query result is taken as the latest version.
                    string new_version = payResult.LstResult[0].sys_value;
                    IniFile tmpIniFile = new IniFile(path);
                    string constr = string.Format("server={0};port={1};database={2};user id={3};pwd={4};pooling=false;Connection Timeout=5;charset=utf8",
                        tmpIniFile.IniReadValue("DBINFO", "ServerAddr", "127.0.0.1"),
                        tmpIniFile.IniReadValue("DBINFO", "Port", "3326"),
                        tmpIniFile.IniReadValue("DBINFO", "DBName"),
                        tmpIniFile.IniReadValue("DBINFO", "DBUser", "sa"),
                        DEncrypt.Decrypt(tmpIniFile.IniReadValue("DBINFO", "DBPwd")));
                    // The local version is the sys_value of the sys_system row with sys_id '00000'
                    // for this softid.
                    string sql = "select * from dbo.sys_system where softid=" + softid + " and sys_id='00000' ";
                    DataTable dt = DBHelperMySQL.QueryTable(constr, sql);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // The versions are compared as exact strings, so any difference in text
                        // counts as a newer version.
                        if (new_version == Utils.ToStringEx(dt.Rows[0]["sys_value"]))
                        {
                            msg = "当前已经是最新版本，不需要更新！";
                            return false;
                        }
                    }
                    else
                    {
                        msg = "获取本地版本号失败！";
                        return false;
                    }
                }
                else
                {
                    msg = "获取云端版本号失败！";
                    return false;
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
            // Reached only when both versions were read and they differ.
            return true;
        }
        #endregion
        #region  重启Windows服务
        /// <summary>
        /// Stops the named service when it can be stopped, then starts it. WaitForStatus has no
        /// timeout here, so the call blocks until each state is reached. Every exception is
        /// swallowed without logging.
        /// </summary>
        public static void RebootService()
        {
            try
            {
                ServiceController sc = new ServiceController("BWUpgradeServiceYunFoods8374");
                if (sc != null)
                {
                    //重启Windows服务  
                    if (sc.CanStop)
                    {
                        sc.Stop();
                        sc.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped);
                    }
                    // This check is made after the stop, so a service that was stopped here, or
                    // was already stopped, is started.
                    if (!sc.CanStop)
                    {
                        sc.Start();
                        sc.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running);
                    }
                    sc.Close();
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion
        #region 调用升级程序
        /// <summary>
        /// The server address that TestNet sets and InstanceSvr reads. Until TestNet runs it is
        /// empty.
        /// </summary>
        static String url = string.Empty;
        /// <summary>
        /// Each Call*BAT method runs a batch file hidden, with argument "10", and waits for it to
        /// exit. On success msg is empty. A missing file or an exception puts a message in msg
        /// instead.
        /// </summary>
        public static void CallBATPOS(out string msg)
        {
            try
            {
                msg = string.Empty;
                string batFile = Application.StartupPath + "\\Update\\updata\\winfoodSrv\\服务安装.bat";
                if (File.Exists(batFile))
                {
                    System.Diagnostics.Process proc = new System.Diagnostics.Process();
                    proc.StartInfo.WorkingDirectory = Application.StartupPath + "\\Update\\updata\\winfoodSrv";
                    proc.StartInfo.FileName = "服务安装.bat";
                    proc.StartInfo.Arguments = "10";
                    proc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    proc.Start();
                    proc.WaitForExit();
                    proc.Dispose();
                }
                else
                {
                    msg = "缺少服务文件，请重新下载安装！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(TransCommon), ex);
                msg = "服务组件异常！" + ex.Message;
            }
        }


        /// <summary>
        /// 调用升级程序
        /// </summary>
        public static void CallBAT(out string msg)
        {
            try
            {
                msg = string.Empty;
                string batFile = Application.StartupPath + "\\Update\\updata\\升级调用.bat";
                if (File.Exists(batFile))
                {
                    System.Diagnostics.Process proc = new System.Diagnostics.Process();
                    proc.StartInfo.WorkingDirectory = Application.StartupPath + "\\Update\\updata";
                    proc.StartInfo.FileName = "升级调用.bat";
                    proc.StartInfo.Arguments = "10";
                    proc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    proc.Start();
                    proc.WaitForExit();
                    proc.Dispose();
                }
                else
                {
                    msg = "缺少升级文件，请重新下载安装！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(TransCommon), ex);
                msg = "升级组件异常！" + ex.Message;
            }
        }
        /// <summary>
        /// 调用MySQL启动
        /// </summary>
        public static void CallMySqlBAT(out string msg)
        {
            try
            {
                msg = string.Empty;
                // This script lies beside the executable's folder, not the current directory.
                string batFile = Path.GetFullPath(Path.Combine(Application.StartupPath, "..")) + @"\MySQL556\MySql556\mysql_start.bat";
                if (File.Exists(batFile))
                {
                    System.Diagnostics.Process proc = new System.Diagnostics.Process();
                    // The working directory is the script's own folder, so relative paths inside
                    // the script resolve there.
                    proc.StartInfo.WorkingDirectory = Path.GetFullPath(Path.Combine(Application.StartupPath, "..")) + @"\MySQL556\MySql556\";
                    proc.StartInfo.FileName = "mysql_start.bat";
                    proc.StartInfo.Arguments = "10";
                    proc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    proc.Start();
                    proc.WaitForExit();
                    proc.Dispose();
                }
                else
                {
                    msg = "缺少mysql服务文件，请重新下载安装！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(TransCommon), ex);
                msg = "mysql服务文件异常！" + ex.Message;
            }
        }


        /// <summary>
        /// 调用升级程序
        /// </summary>
        public static void CallBATYunFoods(out string msg)
        {
            try
            {
                msg = string.Empty;
                // This script lives in the Update folder under the executable's folder.
                string batFile = Application.StartupPath + "\\Update\\升级服务安装.bat";
                if (File.Exists(batFile))
                {
                    System.Diagnostics.Process proc = new System.Diagnostics.Process();
                    proc.StartInfo.WorkingDirectory = Application.StartupPath + "\\Update";
                    proc.StartInfo.FileName = "升级服务安装.bat";
                    proc.StartInfo.Arguments = "10";
                    proc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    proc.Start();
                    proc.WaitForExit();
                    proc.Dispose();
                }
                else
                {
                    msg = "缺少升级服务文件，请重新下载安装！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(TransCommon), ex);
                msg = "升级服务组件异常！" + ex.Message;
            }
        }
        #endregion

        #region 测试网
        public static bool TestNet(string svrAddr)
        {
            // The address is kept in the static url field, so later WebRequest calls also go to
            // this server until TestNet is called again.
            url = svrAddr;

            // A Sys_systemParam query is used only as a probe. The result counts as reachable when
            // the server answers with bResult true.
            sys_systemParam p = new sys_systemParam();
            p.bizType = BizType.Sys_systemParam;
            BizResult payResult = new BizResult();
            payResult = WebRequest(Food.Model.pubQueryModel.PosList, p);

            return payResult.bResult;
        }

        #region 测试远程服务
        public static bool NewTestNet(string Url, bool Find = false)
        {
            // Find picks PosProxy.WebIOSTest instead of PosProxy.Test. The address is passed
            // directly and url is left unchanged.
            if (Find)
            {
                //ios部署
                return PosProxy.WebIOSTest(Url);
            }
            else
            {
                return PosProxy.Test(Url);
            }
        }
        #endregion
        /// <summary>
        /// 统一调用入口
        /// </summary>
        /// <returns></returns>
        public static BizResult WebRequest(pubQueryModel action, IParam param)
        {
            // Serializes param to JSON, sends it with action through a fresh client for the
            // address in url, and turns the JSON reply back into a BizResult. Every failure is
            // returned as bResult false with an errMsg rather than thrown.
            BizResult payResult = new BizResult();
            string strRst = string.Empty;
            string strjson = string.Empty;
            PosSrvClient svr = null;
            try
            {
                strjson = JsonHelp.ToString(param);
                svr = InstanceSvr;
                strRst = svr.Request(action, strjson);
                // An empty or whitespace reply returns the newly constructed BizResult unchanged.
                if (!string.IsNullOrWhiteSpace(strRst))
                    payResult = JsonHelp.ToObject<BizResult>(strRst);
            }
            catch (WebException ex)
            {
                // The fixed message 网络异常 is used for web-level failures instead of the exception
                // text.
                payResult.bResult = false;
                payResult.errMsg = "网络异常";
                Log.WriteLog(typeof(PosProxy), ex);
            }
            catch (Exception ex)
            {
                payResult.bResult = false;
                payResult.errMsg = ex.Message;
                Log.WriteLog(typeof(PosProxy), ex);
            }
            finally
            {
                // Each call closes its own client. If Close throws, for example on a faulted
                // channel, Abort releases it instead.
                if (svr != null)
                {
                    try
                    {
                        svr.Close();
                    }
                    catch
                    {
                        svr.Abort();
                    }
                }
            }
            return payResult;
        }
        /// <summary>
        /// Holds only the most recently built client. WebRequest closes it, not this class.
        /// </summary>
        static PosSrvClient _instanceSvr;
        /// <summary>
        /// A new client is built on every get, with no caching. After a failure it returns null.
        /// </summary>
        static PosSrvClient InstanceSvr
        {
            get
            {
                string svrAddr = url;
                // All four binding timeouts are 3 seconds, so an unreachable server fails quickly.
                int iWaiteTime = 3;
                try
                {
                    BasicHttpBinding binding = new BasicHttpBinding();
                    binding.ReceiveTimeout = new TimeSpan(0, 0, iWaiteTime);
                    binding.OpenTimeout = new TimeSpan(0, 0, iWaiteTime);
                    binding.SendTimeout = new TimeSpan(0, 0, iWaiteTime);
                    binding.CloseTimeout = new TimeSpan(0, 0, iWaiteTime);
                    // The receive limit and reader quotas are raised so large JSON replies, such
                    // as full table downloads, can be read.
                    binding.MaxReceivedMessageSize = 256548536L;
                    binding.ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas { MaxStringContentLength = Int32.MaxValue, MaxArrayLength = Int32.MaxValue };
                    _instanceSvr = new PosSrvClient(binding, new EndpointAddress(svrAddr));
                }
                catch (Exception ex)
                {
                    _instanceSvr = null;
                    Log.WriteLog(typeof(PosProxy), ex);
                }
                return _instanceSvr;
            }
        }
        #endregion
    }
}
