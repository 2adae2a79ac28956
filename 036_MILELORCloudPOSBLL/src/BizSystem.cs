/*
 * Reads and writes POS configuration values, runs the local data-clearing and table-compare
 * routines, and checks licensed features for the current `SysPara.softid` and `SysPara.BranchNo`.
 * Reads go through DalSystem in fixed fallback orders: branch, then head office "0000", then
 * software level, then global "0". Several readers cache results in `DataCache` keyed only by the
 * item id, so they share cache entries, and `AddOrUpdate` evicts that key before writing.
 * `ClearDb` and `ClearDBBak` clear data, call `DwTabcompare` to rebuild the download list, then
 * reset version numbers, in that order. The five feature checks each decrypt entries from
 * "<softid>_grant.xml" and cache only a positive result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
using BWSimpleCache = MILELOR.Utility.BWSimpleCache;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizSystem
    {
        /// <summary>
        /// 设置系统路径环境变量
        /// </summary>
        public static void SetPathVariable()
        {
            // The try only covers scheduling the task, and the path is set later on a pool thread.
            // Code that reads "APPBASE" right after this method returns can run before it is set.
            // Exceptions thrown inside the task body go to the task, not to these handlers.
            try
            {
                Task.Factory.StartNew(() =>
                {
                    // 路径环境变量                
                    string path = Xml.AppPath;
                    // Stored with a trailing backslash, so a value of C:\App becomes C:\App\.
                    AppDomain.CurrentDomain.SetData("APPBASE", path + @"\");

                });
            }
            catch (ArgumentNullException ane)
            {
                Log.WriteLog(typeof(BizSystem), "参数为空：" + ane.Message);
            }
            catch (ArgumentException aee)
            {
                Log.WriteLog(typeof(BizSystem), "在向方法提供的其中一个参数无效时引发的异常：" + aee.Message);
            }
            catch (System.Security.SecurityException se)
            {
                Log.WriteLog(typeof(BizSystem), "检测到安全性错误时引发的异常：" + se.Message);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex.Message);
            }
        }

        /// <summary>
        /// 获取是否要支付到总店
        /// </summary>
        public static bool GetIsPayHq()
        {
            // A head-office machine always pays to head office, so the branch setting is not read.
            if (SysPara.BranchNo == "0000")//总部机器代码为0000
            {
                return true;
            }
            else
            {
                // Only the exact string "1" enables it. An empty value, a missing row or a failed
                // read (GetSysValue returns empty) all give false.
                bool isPayHq = GetSysValue("IsPayHq", false) == "1";
                return isPayHq;
            }
        }

        /// <summary>
        /// 根据PosProxy.exe配置项优先取门店下的configData
        /// </summary>
        /// <param name="sysid"></param>
        /// <returns></returns>
        public static string GetSysValue(string sysid, bool isHq = false)
        {
            // Unlike GetValue, this does one lookup with no cache and no fallback. It returns
            // empty when the row is missing or the read throws.
            string sysValue = string.Empty;
            try
            {
                DalSystem bll = new DalSystem();
                // isHq forces the head-office row "0000" instead of this machine's BranchNo.
                if (isHq)
                {
                    sysValue = bll.GetBranchValue(SysPara.softid.ToStringEx(), "0000", sysid);
                }
                else
                {
                    sysValue = bll.GetBranchValue(SysPara.softid.ToStringEx(), SysPara.BranchNo, sysid);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return sysValue;
        }

        /// <summary>
        /// 读取系统配置参数
        /// </summary>
        /// <param name="softid">软件代号</param>
        /// <param name="sysid">条目代号</param>
        /// <returns>系统参数值</returns>
        public static string GetValue(string sysid, bool isHq = false)
        {
            // Returned unchanged when nothing is found at any level or when a lookup throws.
            string sysValue = string.Empty;
            try
            {
                DalSystem bll = new DalSystem();
                // A cached value is only used when it is not blank. An empty value cached by an
                // earlier miss does not stop a fresh database lookup.
                object objCache = DataCache.GetCache(sysid);
                if (objCache != null)
                {
                    sysValue = objCache.ToStringEx();
                    if (!string.IsNullOrWhiteSpace(sysValue))
                        return sysValue;
                }

                // With isHq the search stops at the head-office row, even when that row is empty,
                // and the software-level and global fallbacks are skipped.
                if (isHq)
                {
                    sysValue = bll.GetBranchValue(SysPara.softid.ToStringEx(), "0000", sysid);
                    return sysValue;
                }
                else
                {
                    // Branch fallback: this branch's row first, then head office "0000". For
                    // example, an item set only at head office is found by the second call.
                    sysValue = bll.GetBranchValue(SysPara.softid.ToStringEx(), SysPara.BranchNo, sysid);
                    if (!string.IsNullOrEmpty(sysValue)) return sysValue;
                    sysValue = bll.GetBranchValue(SysPara.softid.ToStringEx(), "0000", sysid);
                    if (!string.IsNullOrEmpty(sysValue)) return sysValue;
                }

                // Software-level row for this softid with no trade argument.
                sysValue = bll.GetValue(SysPara.softid.ToStringEx(), sysid);
                if (!string.IsNullOrEmpty(sysValue)) return sysValue;
                // Next try the softid row for the current trade type, passed as the enum's integer
                // value.
                sysValue = bll.GetValue(SysPara.softid.ToStringEx(), sysid, ((int)SysPara.Trade).ToStringEx());
                if (!string.IsNullOrEmpty(sysValue)) return sysValue;
                // Then the global "0" row for the current trade type, and last the global "0" row
                // with no trade.
                sysValue = bll.GetValue("0", sysid, ((int)SysPara.Trade).ToStringEx());
                if (!string.IsNullOrEmpty(sysValue)) return sysValue;
                sysValue = bll.GetValue("0", sysid);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }
            finally
            {
                try
                {
                    // Runs on every exit, including the early returns inside try, so whatever
                    // value is returned gets cached under sysid. Cache errors are swallowed so
                    // they cannot replace the result.
                    DataCache.SetCache(sysid, sysValue);
                }
                catch { }

            }

            return sysValue;
        }

        /// <summary>
        /// 取付呗所用配置值
        /// </summary>
        /// <param name="softid">面板号</param>
        /// <param name="sysid">条目号</param>
        /// <returns>返回配置值</returns>
        public static string GetExePOSValue(int softid, string sysid)
        {
            // Software-level lookup only, for the softid passed in. There is no branch fallback
            // and no cache, and it returns empty on a miss or an error.
            string sysValue = string.Empty;
            try
            {
                DalSystem bll = new DalSystem();
                sysValue = bll.GetValue(softid.ToStringEx(), sysid);
                if (!string.IsNullOrEmpty(sysValue)) return sysValue;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return sysValue;
        }

        /// <summary>
        /// Same as the overload above, but uses the current SysPara.softid.
        /// </summary>
        public static string GetExePOSValue(string sysid)
        {
            string sysValue = string.Empty;
            try
            {
                DalSystem bll = new DalSystem();
                sysValue = bll.GetValue(SysPara.softid.ToStringEx(), sysid);
                if (!string.IsNullOrEmpty(sysValue)) return sysValue;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return sysValue;
        }

        /// <summary>
        /// 读取系统配置参数
        /// </summary>
        /// <param name="sysid">条目代号</param>
        /// <returns>系统参数值</returns>
        public static string GetBranchValue(string sysid)
        {
            // Shares the sysid cache key with GetValue and GetCustomBranchValue, so a value cached
            // by any of them is returned here.
            string sysValue = string.Empty;
            try
            {
                DalSystem bll = new DalSystem();
                // A cached value is used only when it is not blank.
                sysValue = DataCache.GetCache(sysid).ToStringEx();
                if (!string.IsNullOrWhiteSpace(sysValue))
                    return sysValue;

                // Only this branch's row is read, with no head-office or global fallback.
                sysValue = bll.GetBranchValue(SysPara.softid.ToStringEx(), SysPara.BranchNo, sysid);
                if (!string.IsNullOrEmpty(sysValue)) return sysValue;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }
            finally
            {
                // Caches the result even when it is empty. Unlike GetValue, exceptions from the
                // cache are not caught here.
                DataCache.SetCache(sysid, sysValue);
            }

            return sysValue;
        }

        /// <summary>
        /// 读取系统配置参数
        /// </summary>
        /// <param name="sysid">条目代号</param>
        /// <returns>系统参数值</returns>
        public static string GetBranchValueNew(string sysid)
        {
            // Skips the cache read and always queries the branch row, but still writes the result
            // to the shared sysid cache entry. Later cached readers therefore see the fresh value.
            string sysValue = string.Empty;
            try
            {
                DalSystem bll = new DalSystem();
                sysValue = bll.GetBranchValue(SysPara.softid.ToStringEx(), SysPara.BranchNo, sysid);
                if (!string.IsNullOrEmpty(sysValue)) return sysValue;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }
            finally
            {
                DataCache.SetCache(sysid, sysValue);
            }

            return sysValue;
        }

        /// <summary>
        /// 插入授权信息   
        /// </summary>
        /// <param name="softid">软件编号</param>
        /// <param name="agent_id">代理商编号</param>
        /// <param name="agent_name">代理商名称</param>
        /// <param name="mobile">代理商手机</param>       
        /// <returns>返回操作是否成功</returns>
        public static bool InsertOrUpdateAgent(int softid, string agent_id, string agent_name, string mobile)
        {
            // Passes straight through to DalSystem. False means either the DAL reported failure or
            // an exception was logged.
            bool isSuccess = false;
            try
            {
                DalSystem bll = new DalSystem();
                isSuccess = bll.InsertOrUpdateAgent(softid, agent_id, agent_name, mobile);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }
            return isSuccess;
        }

        /// <summary>
        /// 保存系统或门店参数
        /// </summary>
        /// <param name="sys_id"></param>
        /// <param name="sys_value"></param>
        /// <returns></returns>
        public static bool SaveValue(Model.Sys_systemParam param)
        {
            bool isSuccess = false;
            try
            {
                // Does not touch DataCache, so the cached readers can keep returning the value
                // cached before this save.
                DalSystem bll = new DalSystem();
                isSuccess = bll.SaveValue(param);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }
            return isSuccess;
        }

        /// <summary>
        /// 保存系统或门店参数
        /// </summary>
        /// <param name="sys_id"></param>
        /// <param name="sys_value"></param>
        /// <returns></returns>
        public static bool SaveBranchValue(string sys_id, string sys_value)
        {
            bool isSuccess = false;
            try
            {
                DalSystem bll = new DalSystem();
                // Like SaveValue, this write leaves DataCache entries as they are.
                isSuccess = bll.SaveBranchValue(sys_id, sys_value);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }
            return isSuccess;
        }

        /// <summary>
        /// 添加或更新配置参数
        /// </summary>
        /// <param name="sys_id"></param>
        /// <param name="sys_value"></param>
        /// <returns></returns>
        public static bool AddOrUpdate(string sys_id, string sys_value)
        {
            // Writes at software level for the current softid.
            bool isSuccess = false;
            try
            {
                try
                {
                    // The cache entry is removed before the write, so the next GetValue or
                    // GetBranchValue reads from the database. A failure to evict is ignored and
                    // the save still runs.
                    DataCache.DelCache(sys_id);
                }
                catch { }

                DalSystem bll = new DalSystem();
                isSuccess = bll.AddOrUpdate(SysPara.softid, sys_id, sys_value);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }
            return isSuccess;
        }

        /// <summary>
        /// 清空数据(1002 : 0 or 1 数据清理类型)
        /// </summary>
        /// <returns></returns>
        public static bool ClearDb(string clearDate = "")
        {
            // Returns true when all three steps finish without an exception. The ClearDB result
            // itself does not affect the return value.
            bool bRet = false;
            try
            {
                DalSystem dal = new DalSystem();
                // An empty clearDate is passed through as is to the DAL clear routine.
                bool bf = dal.ClearDB(SysPara.softid, clearDate);
                //0010535341 清理数据后重置pos端版本号，使得获取下发数据不完整，分别修改了历史数据清理方法的存储过程和此方法。
                DwTabcompare();
                // Runs after DwTabcompare, so the version reset applies to the rebuilt
                // download-table list, which makes the next download fetch full data.
                dal.ResetDBVer();
                bRet = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }
            return bRet;
        }

        /// <summary>
        /// 清空数据备份
        /// </summary>
        /// <param name="clearType">清理方式 0：本地数据  1：Up.pos</param>
        /// <param name="clearVer">清理版本号</param>
        public static void ClearDBBak(int clearType, int clearVer)
        {
            // clearType 0 backs up and clears both Up.pos and Down.pos and resets the main
            // version. Any other value handles Up.pos only and resets the upload version. Each
            // clear runs only after its file was copied into the backup folder.
            try
            {
                DalDataClearFlow dalFlow = new DalDataClearFlow();
                DalSystem dal = new DalSystem();
                // Waits two seconds before touching the data files.
                Thread.Sleep(2000);
                string pathBakup = Path.Combine(Xml.AppPath, "DataClearDbBak");
                if (!Directory.Exists(pathBakup)) Directory.CreateDirectory(pathBakup);
                // One backup folder per run, named date_version_type. For example, clearVer 5 and
                // clearType 1 give a folder ending "_5_1" under DataClearDbBak.
                string filePathBk = Path.Combine(pathBakup, DateTimeEx.GetNowDate + "_" + clearVer.ToString() + "_" + clearType.ToString());
                if (!Directory.Exists(filePathBk)) Directory.CreateDirectory(filePathBk);
                string filePathPos = Path.Combine(Xml.AppPath, "PosData");
                bool isBakSuccess = false;
                if (clearType == 0)
                {
                    string up = Path.Combine(filePathPos, "Up.pos");
                    string upBk = Path.Combine(filePathBk, "Up.pos");
                    // If Up.pos is missing, nothing is backed up or cleared for it, and the
                    // Down.pos step still runs.
                    if (File.Exists(up))
                    {
                        try
                        {
                            // Overwrites an existing backup with the same name, so a repeat run
                            // for the same date, version and type replaces the earlier copy.
                            File.Copy(up, upBk, true);
                            isBakSuccess = true;
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(BizSystem), "备份UP.pos失败,原因:" + ex.Message);
                        }

                        // The upload data is cleared only after a good backup. A failed copy is
                        // logged and the data is left in place.
                        if (isBakSuccess)
                        {
                            dal.ClearDBUp(SysPara.softid);
                        }
                    }
                    //清除Down.pos数据源
                    isBakSuccess = false;
                    string down = Path.Combine(filePathPos, "Down.pos");
                    string downBk = Path.Combine(filePathBk, "Down.pos");
                    if (File.Exists(down))
                    {
                        try
                        {
                            File.Copy(down, downBk, true);
                            isBakSuccess = true;
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(BizSystem), "备份Down.pos失败,原因:" + ex.Message);
                        }
                        if (isBakSuccess)
                        {
                            // An empty date is passed, the same value ClearDb uses by default.
                            dal.ClearDB(SysPara.softid, string.Empty);
                        }
                    }
                    // Runs whether or not either file existed or was cleared.
                    DwTabcompare();
                    dal.ResetDBVer();
                }
                else
                {
                    // Upload-only branch: the same backup-then-clear rule applied to Up.pos.
                    string up = Path.Combine(filePathPos, "Up.pos");
                    string upBk = Path.Combine(filePathBk, "Up.pos");
                    if (File.Exists(up))
                    {
                        try
                        {
                            File.Copy(up, upBk, true);
                            isBakSuccess = true;
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(BizSystem), "备份UP.pos失败,原因:" + ex.Message);
                        }
                        if (isBakSuccess)
                        {
                            dal.ClearDBUp(SysPara.softid);
                        }
                        // Here the compare and the upload version reset happen only when Up.pos
                        // exists, unlike the clearType 0 branch.
                        DwTabcompare();
                        dal.ResetUpDBVer();
                    }

                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }
        }


        /// <summary>
        /// 获取数据清理流程
        /// </summary> 
        /// <returns>成功返回记录 失败返回null</returns>
        public static List<data_clear_flow> GetDataClearFlow()
        {
            // Returned empty when offline, on any failed or rejected response, or on an exception.
            // It is never null.
            List<data_clear_flow> data_List = new List<data_clear_flow>();
            try
            {
                // Without a network connection no request is made and an empty list is returned.
                if (SysPara.Net)
                {
                    DalDataClearFlow dal = new DalDataClearFlow();
                    // System item "1007" holds the clear version this softid has already received,
                    // and it is sent so the server can work out what to return.
                    int clearVer = new DalSystem().GetValue(SysPara.softid.ToStringEx(), "1007").ToIntEx();
                    dataclearflowParam param = new dataclearflowParam
                    {
                        softid = SysPara.softid,
                        clearVer = clearVer
                    };

                    string json = JsonHelp.ToString(param);
                    // The payload is transformed with the first eight characters of SysPara.Key. A
                    // key shorter than eight characters throws and ends in the catch with an empty
                    // list.
                    string sendjson = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                    // The MD5 is computed over the transformed payload, the same string that is
                    // sent.
                    string md5 = HashEncode.GetMD5(sendjson);
                    Result result = PosProxy.NetRequest(Condition.GetDataClearFlow, sendjson, md5, SysPara.Key);
                    if (result.bResult)
                    {
                        // The response is wrapped twice: the outer Result is the transport status,
                        // and its oResult holds a JSON inner Result whose oResult is the list.
                        Result r = JsonHelp.ToObject<Result>(result.oResult.ToStringEx());
                        if (r.bResult)
                        {
                            data_List = JsonHelp.ToObject<List<data_clear_flow>>(r.oResult.ToStringEx()); //如果为Null，则返回为空List
                            if (data_List == null)
                                data_List = new List<data_clear_flow>();
                            if (data_List.Count > 0)
                            {
                                // Rows are stored before the version is read again, so
                                // SysPara.DataClearVerion takes whatever "1007" holds after the
                                // insert.
                                dal.Insert(data_List);
                                SysPara.DataClearVerion = new DalSystem().GetValue(SysPara.softid.ToStringEx(), "1007").ToIntEx();
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return data_List;
        }

        /// <summary>
        /// 获取数据清理类型
        /// </summary>
        /// <param name="clearVer">返回清理版本</param>
        /// <returns>清理类型0:UP+DOWN，1:DOWN被清，2.UP被清</returns>
        public static int GetDataClearModel(out int clearVer)
        {
            // Both outputs stay 0 when the list is empty or the call throws.
            int iRet = 0;
            clearVer = 0;
            try
            {
                List<data_clear_flow> data_List = GetDataClearFlow();

                if (data_List != null && data_List.Count > 0)
                {
                    // clear_type "1" on any row gives 1.
                    data_clear_flow data = data_List.Find(p => p.clear_type == "1");
                    if (data != null)
                    {
                        iRet = 1;
                    }
                    // This check comes second, so any row of type "0" or "2" brings the result
                    // back to 0. For example, types {"1"} give 1 and {"1","2"} give 0, so the
                    // method only ever returns 0 or 1.
                    data = data_List.Find(p => p.clear_type == "2" || p.clear_type == "0");
                    if (data != null)
                    {
                        iRet = 0;
                    }
                    // clearVer is the highest clear_ver among all returned rows, whatever their
                    // type.
                    clearVer = data_List.Max(pp => pp.clear_ver);
                }
                else
                {
                    iRet = 0;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return iRet;
        }

        /// <summary>
        /// 对比提交方式（后台的与pos提交方式对比）
        /// 0010535341 清理数据后重置pos端版本号，使得获取下发数据不完整，分别修改了历史数据清理方法的存储过程和此方法。
        /// </summary>
        /// <returns></returns>
        public static bool DwTabcompare()
        {
            // The list for this softid is compared with the template list stored under "-1". Every
            // template table missing for this softid is added with -1. The two list queries run
            // outside the try, so their exceptions reach the caller.
            string softid = SysPara.softid.ToStringEx();
            DalGetDownTab down = new DalGetDownTab();

            DataTable downdt = down.GetDownList(softid, true);//下载
            // "-1" holds the full set of downloadable tables used as the reference.
            DataTable alldt = down.GetDownList("-1", true);//下载

            bool isInser = false;
            string strId = string.Empty;
            try
            {
                bool isTrue = false;

                // An empty per-softid list is handled by the else branch, which rebuilds the whole
                // default list instead of comparing.
                if (downdt.Rows.Count > 0)
                {
                    // Nested scan over all template rows times softid rows. For example, template
                    // {A,B,C} and softid {A} insert B and C and return true.
                    for (int j = 0; j < alldt.Rows.Count; j++)
                    {
                        isTrue = false;
                        strId = alldt.Rows[j]["table_id"].ToStringEx();
                        for (int i = 0; i < downdt.Rows.Count; i++)
                        {
                            if (strId == downdt.Rows[i]["table_id"].ToStringEx())
                            {
                                isTrue = true;
                                break;
                            }
                        }

                        if (!isTrue)
                        {
                            // The -1 argument is stored with each added table.
                            down.InSerTabCmtrans(softid, strId, -1);
                            isInser = true;
                        }
                    }
                }
                else
                {
                    //对比表记录为空，则全部获取
                    down.CreateDefaultDownList(SysPara.softid.ToStringEx(), SysPara.BranchNo);
                    // Returns true when anything was added or the default list was created, and
                    // false when the lists already matched or the compare threw.
                    isInser = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return isInser;
        }

        /// <summary>
        /// 获取定制配置值
        /// </summary>
        /// <param name="sysid"></param>
        /// <returns></returns>
        public static string GetCustomBranchValue(string sysid)
        {
            // Same cache-then-branch flow as GetBranchValue, but it reads the custom branch table.
            // It still uses the bare sysid cache key, so it shares entries with the other cached
            // readers.
            string sysValue = string.Empty;
            try
            {
                DalSystem bll = new DalSystem();
                sysValue = DataCache.GetCache(sysid).ToStringEx();
                if (!string.IsNullOrWhiteSpace(sysValue))
                    return sysValue;

                sysValue = bll.GetCustomBranchValue(SysPara.softid.ToStringEx(), SysPara.BranchNo, sysid);
                if (!string.IsNullOrEmpty(sysValue)) return sysValue;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }
            finally
            {
                // Caches the result even when it is empty, and cache exceptions are not caught.
                DataCache.SetCache(sysid, sysValue);
            }

            return sysValue;
        }

        /// <summary>
        /// 判断是否启用上传实时总交易额
        /// </summary>
        /// <returns></returns>
        public static bool IsSendTotalAmt()
        {

            // The key pair below is used only for entries whose encrypted id is longer than 200
            // characters. Shorter entries are decoded with DES.GetDeBase64.
            RSA rsa = new RSA();
            string otherPubKey = "8082998019111466306671372592214961633785981108911314208523460496679796495114330081454039211493309567904757111472537165099237659148814483332559313878137178493014655044204264786847253383939511240484309011977348313818944523489110893051574542139534118019289643129328764406704850151559031559157895896661662585509";
            string otherPriKey = "<RSA_PRIVATE_KEY>";

            MILELOR.Cloud.POS.Model.FuncGrantList funcGrantList = null;
            string softIdStr = SysPara.softid.ToStringEx();
            string path = string.Format("{0}_grant.xml", softIdStr);
            // Stays false unless a matching entry grants the feature, so any path through the loop
            // without a grant returns false.
            bool result = false;
            try
            {
                Log.WriteDebug("验证授权文件开始");
                string keyStr = "enable_vfd_total" + softIdStr;
                // Only a positive result is ever cached, under the feature name plus softid. A
                // denied feature is checked against the grant file again on every call.
                string enableStr = BWSimpleCache.DataCache.GetCache(keyStr).ToStringEx();
                if (enableStr == "1")
                    return true;

                // The grant file is named after the softid, for example "1234_grant.xml" for
                // softid 1234.
                funcGrantList = Xml.LoadCoinfig<MILELOR.Cloud.POS.Model.FuncGrantList>(path);

                if (funcGrantList == null) return false;
                if (funcGrantList.FGList == null) return false;
                if (funcGrantList.FGList.Count == 0) return false;

                foreach (MILELOR.Cloud.POS.Model.FuncGrant item in funcGrantList.FGList)
                {
                    string var_id = item.var_id.ToStringEx();
                    string var_value = item.var_value.ToStringEx();

                    string dec_var_id = string.Empty;
                    string dec_var_value = string.Empty;

                    //解密var_id 、var_value                  
                    if (var_id.Length > 200)
                    {
                        dec_var_id = rsa.DecryptByPrivateKey(var_id, otherPubKey, otherPriKey);
                        dec_var_value = rsa.DecryptByPrivateKey(var_value, otherPubKey, otherPriKey);
                    }
                    else
                    {
                        dec_var_id = DES.GetDeBase64(var_id);
                        dec_var_value = DES.GetDeBase64(var_value);
                    }

                    //验证授权信息
                    if (!string.IsNullOrWhiteSpace(dec_var_id))
                    {
                        // A decoded id has the form "<softid>_<feature>" or
                        // "<softid>_<feature>_<branch>". An id with no underscore is skipped.
                        string[] arr = dec_var_id.Split('_');
                        if (arr.Length > 1)
                        {
                            string strId = arr[0];

                            // The first entry whose softid prefix differs ends the whole check
                            // with false, and later entries are not read.
                            if (softIdStr != strId)
                            {
                                return false;
                            }
                            // Replace removes every occurrence of "<softid>_", not only the
                            // leading one. For example, softid 1234 and id
                            // "1234_enable_vfd_total_0001" leave "enable_vfd_total_0001".
                            string secondStr = dec_var_id.Replace(strId + "_", "");
                            string branNo = MILELOR.Cloud.POS.Model.SysPara.BranchNo;

                            // The grant applies either to all branches (no suffix) or only to the
                            // current BranchNo. Entries for other features or other branches are
                            // skipped.
                            if (secondStr != "enable_vfd_total" && secondStr != "enable_vfd_total_" + branNo)
                            {
                                continue;
                            }

                            if (!string.IsNullOrWhiteSpace(dec_var_value))
                            {
                                // The decoded value must contain an underscore, in the form
                                // "<softid>_<flag>".
                                string[] arrVar = dec_var_value.Split('_');

                                if (arrVar.Length > 1)
                                {
                                    string str = dec_var_value.Replace(strId + "_", "");

                                    // Only flag "1" grants the feature. For example, "1234_1"
                                    // becomes "1", is cached, and returns true.
                                    if (str == "1")
                                    {
                                        BWSimpleCache.DataCache.SetCache(keyStr, str);
                                        return true;
                                    }
                                }
                            }
                        }

                        // Reached for an entry with a non-blank id that did not grant, including
                        // one whose id has no underscore.
                        Log.WriteDebug("dec_var_id" + dec_var_id + "dec_var_value:" + dec_var_value + "strId" + arr[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return result;
        }

        /// <summary>
        /// 是否授权云支付
        /// </summary>
        /// <returns></returns>
        public static bool IsAuthOperToCloudPay()
        {
            // Same grant-file check as IsSendTotalAmt, for feature "txpay" under cache key
            // "cloudpay" plus softid. Unlike the others it writes no debug log.
            RSA rsa = new RSA();
            string otherPubKey = "8082998019111466306671372592214961633785981108911314208523460496679796495114330081454039211493309567904757111472537165099237659148814483332559313878137178493014655044204264786847253383939511240484309011977348313818944523489110893051574542139534118019289643129328764406704850151559031559157895896661662585509";
            string otherPriKey = "<RSA_PRIVATE_KEY>";

            MILELOR.Cloud.POS.Model.FuncGrantList funcGrantList = null;
            string softIdStr = SysPara.softid.ToStringEx();
            string path = string.Format("{0}_grant.xml", softIdStr);
            bool result = false;
            try
            {
                // The cache key name differs from the feature name checked in the grant file.
                string keyStr = "cloudpay" + softIdStr;
                string enableStr = BWSimpleCache.DataCache.GetCache(keyStr).ToStringEx();
                if (enableStr == "1")
                    return true;

                funcGrantList = Xml.LoadCoinfig<MILELOR.Cloud.POS.Model.FuncGrantList>(path);

                if (funcGrantList == null) return false;
                if (funcGrantList.FGList == null) return false;
                if (funcGrantList.FGList.Count == 0) return false;

                foreach (MILELOR.Cloud.POS.Model.FuncGrant item in funcGrantList.FGList)
                {
                    string var_id = item.var_id.ToStringEx();
                    string var_value = item.var_value.ToStringEx();

                    string dec_var_id = string.Empty;
                    string dec_var_value = string.Empty;

                    //解密var_id 、var_value                  
                    if (var_id.Length > 200)
                    {
                        dec_var_id = rsa.DecryptByPrivateKey(var_id, otherPubKey, otherPriKey);
                        dec_var_value = rsa.DecryptByPrivateKey(var_value, otherPubKey, otherPriKey);
                    }
                    else
                    {
                        dec_var_id = DES.GetDeBase64(var_id);
                        dec_var_value = DES.GetDeBase64(var_value);
                    }

                    //验证授权信息
                    if (!string.IsNullOrWhiteSpace(dec_var_id))
                    {
                        string[] arr = dec_var_id.Split('_');
                        if (arr.Length > 1)
                        {
                            string strId = arr[0];

                            // A foreign softid prefix on any earlier entry returns false before a
                            // later matching entry is reached.
                            if (softIdStr != strId)
                            {
                                return false;
                            }
                            string secondStr = dec_var_id.Replace(strId + "_", "");
                            string branNo = MILELOR.Cloud.POS.Model.SysPara.BranchNo;

                            // Accepts "txpay" for all branches or "txpay_<BranchNo>" for this
                            // branch only.
                            if (secondStr != "txpay" && secondStr != "txpay_" + branNo)
                            {
                                continue;
                            }

                            if (!string.IsNullOrWhiteSpace(dec_var_value))
                            {
                                string[] arrVar = dec_var_value.Split('_');

                                if (arrVar.Length > 1)
                                {
                                    // For example, with softid 1234 the value "1234_1" becomes "1"
                                    // and enables cloud pay.
                                    string str = dec_var_value.Replace(strId + "_", "");

                                    if (str == "1")
                                    {
                                        BWSimpleCache.DataCache.SetCache(keyStr, str);
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return result;
        }

        /// <summary>
        /// 是否启用珍岛web接口
        /// </summary>
        /// <returns></returns>
        public static bool IsEnableDalneNiaApi()
        {
            // Same grant-file check as IsSendTotalAmt, for feature "enable_aikeapi". Here the
            // cache key and the feature name match.
            RSA rsa = new RSA();
            string otherPubKey = "8082998019111466306671372592214961633785981108911314208523460496679796495114330081454039211493309567904757111472537165099237659148814483332559313878137178493014655044204264786847253383939511240484309011977348313818944523489110893051574542139534118019289643129328764406704850151559031559157895896661662585509";
            string otherPriKey = "<RSA_PRIVATE_KEY>";

            MILELOR.Cloud.POS.Model.FuncGrantList funcGrantList = null;
            string softIdStr = SysPara.softid.ToStringEx();
            string path = string.Format("{0}_grant.xml", softIdStr);
            bool result = false;
            try
            {
                Log.WriteDebug("验证授权文件开始");
                string keyStr = "enable_aikeapi" + softIdStr;
                string enableStr = BWSimpleCache.DataCache.GetCache(keyStr).ToStringEx();
                if (enableStr == "1")
                    return true;

                // A missing or empty grant file returns false at once.
                funcGrantList = Xml.LoadCoinfig<MILELOR.Cloud.POS.Model.FuncGrantList>(path);

                if (funcGrantList == null) return false;
                if (funcGrantList.FGList == null) return false;
                if (funcGrantList.FGList.Count == 0) return false;

                foreach (MILELOR.Cloud.POS.Model.FuncGrant item in funcGrantList.FGList)
                {
                    string var_id = item.var_id.ToStringEx();
                    string var_value = item.var_value.ToStringEx();

                    string dec_var_id = string.Empty;
                    string dec_var_value = string.Empty;

                    //解密var_id 、var_value                  
                    if (var_id.Length > 200)
                    {
                        dec_var_id = rsa.DecryptByPrivateKey(var_id, otherPubKey, otherPriKey);
                        dec_var_value = rsa.DecryptByPrivateKey(var_value, otherPubKey, otherPriKey);
                    }
                    else
                    {
                        dec_var_id = DES.GetDeBase64(var_id);
                        dec_var_value = DES.GetDeBase64(var_value);
                    }

                    //验证授权信息
                    if (!string.IsNullOrWhiteSpace(dec_var_id))
                    {
                        string[] arr = dec_var_id.Split('_');
                        if (arr.Length > 1)
                        {
                            string strId = arr[0];

                            if (softIdStr != strId)
                            {
                                return false;
                            }
                            string secondStr = dec_var_id.Replace(strId + "_", "");
                            string branNo = MILELOR.Cloud.POS.Model.SysPara.BranchNo;

                            // Accepts the feature for all branches, or with the current branch
                            // suffix.
                            if (secondStr != "enable_aikeapi" && secondStr != "enable_aikeapi_" + branNo)
                            {
                                continue;
                            }

                            if (!string.IsNullOrWhiteSpace(dec_var_value))
                            {
                                string[] arrVar = dec_var_value.Split('_');

                                if (arrVar.Length > 1)
                                {
                                    string str = dec_var_value.Replace(strId + "_", "");

                                    // Only a grant is cached, so a denial keeps rereading and
                                    // decoding the file on each call.
                                    if (str == "1")
                                    {
                                        BWSimpleCache.DataCache.SetCache(keyStr, str);
                                        return true;
                                    }
                                }
                            }
                        }

                        // Logs the decoded id and value of any non-blank entry that did not grant.
                        Log.WriteDebug("dec_var_id" + dec_var_id + "dec_var_value:" + dec_var_value + "strId" + arr[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return result;
        }


        /// <summary>
        /// 是否启用集团vip会员
        /// </summary>
        /// <returns></returns>
        public static bool IsEnableJTVip()
        {
            // Same grant-file check as IsSendTotalAmt, for feature "enable_jtvip" with cache key
            // "enable_jtvip" plus softid.
            RSA rsa = new RSA();
            string otherPubKey = "8082998019111466306671372592214961633785981108911314208523460496679796495114330081454039211493309567904757111472537165099237659148814483332559313878137178493014655044204264786847253383939511240484309011977348313818944523489110893051574542139534118019289643129328764406704850151559031559157895896661662585509";
            string otherPriKey = "<RSA_PRIVATE_KEY>";

            MILELOR.Cloud.POS.Model.FuncGrantList funcGrantList = null;
            string softIdStr = SysPara.softid.ToStringEx();
            string path = string.Format("{0}_grant.xml", softIdStr);
            bool result = false;
            try
            {
                Log.WriteDebug("验证授权文件开始");
                string keyStr = "enable_jtvip" + softIdStr;
                string enableStr = BWSimpleCache.DataCache.GetCache(keyStr).ToStringEx();
                if (enableStr == "1")
                    return true;

                // The file is read again on each call until a grant is cached.
                funcGrantList = Xml.LoadCoinfig<MILELOR.Cloud.POS.Model.FuncGrantList>(path);

                if (funcGrantList == null) return false;
                if (funcGrantList.FGList == null) return false;
                if (funcGrantList.FGList.Count == 0) return false;

                foreach (MILELOR.Cloud.POS.Model.FuncGrant item in funcGrantList.FGList)
                {
                    string var_id = item.var_id.ToStringEx();
                    string var_value = item.var_value.ToStringEx();

                    string dec_var_id = string.Empty;
                    string dec_var_value = string.Empty;

                    //解密var_id 、var_value                  
                    if (var_id.Length > 200)
                    {
                        dec_var_id = rsa.DecryptByPrivateKey(var_id, otherPubKey, otherPriKey);
                        dec_var_value = rsa.DecryptByPrivateKey(var_value, otherPubKey, otherPriKey);
                    }
                    else
                    {
                        dec_var_id = DES.GetDeBase64(var_id);
                        dec_var_value = DES.GetDeBase64(var_value);
                    }

                    //验证授权信息
                    if (!string.IsNullOrWhiteSpace(dec_var_id))
                    {
                        string[] arr = dec_var_id.Split('_');
                        if (arr.Length > 1)
                        {
                            string strId = arr[0];

                            if (softIdStr != strId)
                            {
                                // Ends the check at the first entry for another softid.
                                return false;
                            }
                            string secondStr = dec_var_id.Replace(strId + "_", "");
                            string branNo = MILELOR.Cloud.POS.Model.SysPara.BranchNo;

                            // The branch suffix must equal SysPara.BranchNo exactly, so
                            // "enable_jtvip_0002" is skipped on branch 0001.
                            if (secondStr != "enable_jtvip" && secondStr != "enable_jtvip_" + branNo)
                            {
                                continue;
                            }

                            if (!string.IsNullOrWhiteSpace(dec_var_value))
                            {
                                string[] arrVar = dec_var_value.Split('_');

                                if (arrVar.Length > 1)
                                {
                                    string str = dec_var_value.Replace(strId + "_", "");

                                    // A value whose flag is anything other than "1" falls through
                                    // to the next entry.
                                    if (str == "1")
                                    {
                                        BWSimpleCache.DataCache.SetCache(keyStr, str);
                                        return true;
                                    }
                                }
                            }
                        }

                        Log.WriteDebug("dec_var_id" + dec_var_id + "dec_var_value:" + dec_var_value + "strId" + arr[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return result;
        }

        /// <summary>
        /// 是否启用餐饮菜品折扣
        /// </summary>
        /// <returns></returns>
        public static bool IsEnableFoodDis()
        {
            // Same grant-file check as IsSendTotalAmt, for feature "enable_customfooddis" with the
            // matching cache key.
            RSA rsa = new RSA();
            string otherPubKey = "8082998019111466306671372592214961633785981108911314208523460496679796495114330081454039211493309567904757111472537165099237659148814483332559313878137178493014655044204264786847253383939511240484309011977348313818944523489110893051574542139534118019289643129328764406704850151559031559157895896661662585509";
            string otherPriKey = "<RSA_PRIVATE_KEY>";

            MILELOR.Cloud.POS.Model.FuncGrantList funcGrantList = null;
            string softIdStr = SysPara.softid.ToStringEx();
            string path = string.Format("{0}_grant.xml", softIdStr);
            bool result = false;
            try
            {
                Log.WriteDebug("验证授权文件开始");
                string keyStr = "enable_customfooddis" + softIdStr;
                string enableStr = BWSimpleCache.DataCache.GetCache(keyStr).ToStringEx();
                if (enableStr == "1")
                    return true;

                // The file is named from the softid, so a machine whose softid changes reads a
                // different grant file.
                funcGrantList = Xml.LoadCoinfig<MILELOR.Cloud.POS.Model.FuncGrantList>(path);

                if (funcGrantList == null) return false;
                if (funcGrantList.FGList == null) return false;
                if (funcGrantList.FGList.Count == 0) return false;

                foreach (MILELOR.Cloud.POS.Model.FuncGrant item in funcGrantList.FGList)
                {
                    string var_id = item.var_id.ToStringEx();
                    string var_value = item.var_value.ToStringEx();

                    string dec_var_id = string.Empty;
                    string dec_var_value = string.Empty;

                    //解密var_id 、var_value                  
                    if (var_id.Length > 200)
                    {
                        dec_var_id = rsa.DecryptByPrivateKey(var_id, otherPubKey, otherPriKey);
                        dec_var_value = rsa.DecryptByPrivateKey(var_value, otherPubKey, otherPriKey);
                    }
                    else
                    {
                        dec_var_id = DES.GetDeBase64(var_id);
                        dec_var_value = DES.GetDeBase64(var_value);
                    }

                    //验证授权信息
                    if (!string.IsNullOrWhiteSpace(dec_var_id))
                    {
                        string[] arr = dec_var_id.Split('_');
                        if (arr.Length > 1)
                        {
                            string strId = arr[0];

                            if (softIdStr != strId)
                            {
                                // Returns false when this entry's softid prefix differs, without
                                // looking at later entries.
                                return false;
                            }
                            string secondStr = dec_var_id.Replace(strId + "_", "");
                            string branNo = MILELOR.Cloud.POS.Model.SysPara.BranchNo;

                            // Only the all-branch form or the current branch's suffix counts for
                            // this feature.
                            if (secondStr != "enable_customfooddis" && secondStr != "enable_customfooddis_" + branNo)
                            {
                                continue;
                            }

                            if (!string.IsNullOrWhiteSpace(dec_var_value))
                            {
                                string[] arrVar = dec_var_value.Split('_');

                                if (arrVar.Length > 1)
                                {
                                    string str = dec_var_value.Replace(strId + "_", "");

                                    if (str == "1")
                                    {
                                        // The cached "1" makes every later call return true
                                        // without reading the file.
                                        BWSimpleCache.DataCache.SetCache(keyStr, str);
                                        return true;
                                    }
                                }
                            }
                        }

                        Log.WriteDebug("dec_var_id" + dec_var_id + "dec_var_value:" + dec_var_value + "strId" + arr[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }

            // False when no entry granted the feature or an exception was logged.
            return result;
        }

    }
}
