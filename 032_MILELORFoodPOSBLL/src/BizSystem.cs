/*
 * Provides the POS's static system-level operations. It reads and caches system parameters and
 * saves them, resolves this terminal's number from a hardware fingerprint, and seeds the day's
 * starting flow number. It also syncs terminal-count parameters from the cloud, checks a local
 * grant file for cloud pay, probes connectivity and runs database upgrade scripts. Most methods
 * branch on SysParam.IsCloudModel: the cloud model reads and writes the local DalSystem tables
 * (with some cloud-service lookups), otherwise requests go through PosProxy. Reads share DataCache
 * keys prefixed "BizSystem.GetValue", so GetAllValue can prefill what GetValue(string) later
 * returns, and the string "null" records a known-blank parameter.
 */
using MILELOR.Food.DAL.System;
using DalUpdata = MILELOR.Food.Transfer.DAL.DalUpdata;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model.TXYPay;
using MILELOR.SrvProxy;
using MILELOR.SrvProxy.PosService;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml;

namespace MILELOR.Food.POS.BLL
{
    public class BizSystem
    {

        /// <summary>
        /// Endpoint address that InstanceSvr reads each time it builds a client. Only
        /// TestNet(string) assigns it, so WebRequest has no address until that method has run, and
        /// afterwards it keeps the last address given, shared by all callers.
        /// </summary>
        static string url = string.Empty;
        

        #region 获取云盘POS终端最大流水号
        /// <summary>
        /// Returns 0 whenever the cloud request fails or throws, because only posMaxFlow is
        /// returned to the caller. The request includes GetJhNo(), so every call also performs the
        /// terminal-number lookup.
        /// </summary>
        public static int GetAliPosMaxFlow()
        {
            BizResult result = new BizResult();
            int posMaxFlow = 0;
            sys_systemParam param = new sys_systemParam();
            try
            {
                param.softid = SysParam.softId;
                param.branchNo = SysParam.BranchNo;
                // Eight-digit year-month-day string, the same format IsAddPosSheetno builds, so
                // both refer to the same business day.
                param.oper_date = DateTime.Now.ToString("yyyyMMdd");
                param.jh = GetJhNo();
                param.bizType = BizType.三端云盘获取的数据库Max流水号;

                result = AliSrvProxy.WebRequest(pubQueryModel.市调_系统基础查询云盘, param);
                if (result.bResult)
                {
                    // Read only on success; on failure posMaxFlow stays at its initial 0, which
                    // IsAddPosSheetno treats as "nothing to seed".
                    posMaxFlow = Utils.ToIntEx(result.oResult);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return posMaxFlow;
        }
        #endregion

        #region 获取JHNo

        /// <summary>
        /// Overwritten on every InstanceSvr access rather than reused, and set to null when
        /// building the client fails.
        /// </summary>
        static MILELOR.SrvProxy.PosService.PosSrvClient _instanceSvr;

        /// <summary>
        /// 获取Jh_no
        /// </summary>
        /// <returns></returns>
        public static string GetJhNo()
        {
            // The terminal number is looked up by an MD5 of hardware identifiers, first with one
            // fingerprint and then with an alternative. The result is an empty string when neither
            // lookup matches or when anything throws outside the inner fallback.
            string jh_no = string.Empty;
            sys_jhParam param = new sys_jhParam();
            try
            {
                var cpuId = new HardwareEx();


                // Primary fingerprint: CPU id + disk id + computer name, hashed together. If
                // reading any of these throws, control jumps to the outer catch and the
                // alternative fingerprint below is never tried.
                string jh_terminal = HashEncode.GetMD5(cpuId.GetCpuID() + cpuId.GetDiskId() + cpuId.GetComputerName());

                param.softid = SysParam.softId;
                param.branch_no = SysParam.BranchNo;
                param.jh_terminal = jh_terminal;
                param.bizType = BizType.取得JhNo;
                jh_no = new Transfer.DAL.DalSystem().GetJhNo(param);


                // Second attempt runs only when the first lookup returned null or empty. It swaps
                // the disk id for the BIOS number, so a terminal registered under that fingerprint
                // still resolves.
                if (string.IsNullOrEmpty(jh_no))
                {
                    try
                    {
                        jh_terminal = HashEncode.GetMD5(cpuId.GetCpuID() + cpuId.GetBIOSNumber() + cpuId.GetComputerName());
                    }
                    catch (Exception ex)
                    {
                        // When reading the CPU or BIOS id throws, only the computer name is
                        // hashed, so the lookup matches only a terminal stored under that narrower
                        // key.
                        jh_terminal = HashEncode.GetMD5(cpuId.GetComputerName());
                    }
                    param.softid = SysParam.softId;
                    param.branch_no = SysParam.BranchNo;
                    param.jh_terminal = jh_terminal;
                    param.bizType = BizType.取得JhNo;
                    jh_no = new Transfer.DAL.DalSystem().GetJhNo(param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }
            return jh_no;
        }

        /// <summary>
        /// 检测是否需要设置POS起始发票号
        /// </summary>
        public static void IsAddPosSheetno()
        {
            // Seeds the local invoice-number base from the cloud once per day and terminal.
            // Example: the cloud reports 57 and the local sort maximum is 0, so a pos_sheetno
            // record with max_flow 57 is added. If the local maximum is already 3, or the cloud
            // returns 0, nothing is written, so repeated calls don't reseed. GetJhNo runs twice
            // here, once directly and once inside GetAliPosMaxFlow.
            int posMaxFlow = GetAliPosMaxFlow();
            int softId = SysParam.softId;
            string operDate = DateTime.Now.ToString("yyyyMMdd");
            string branchNo = SysParam.BranchNo;
            string jhNo = GetJhNo();
            int posSortMax = new Transfer.DAL.DalSystem().GetPosSortMax(softId, operDate, branchNo, jhNo);
            // Both conditions are needed: a local maximum of 0 means no flow exists yet today, and
            // a positive cloud maximum means there is something to continue from.
            if (posSortMax == 0 && posMaxFlow > 0)
            {
                pos_sheetnoParam condition = new pos_sheetnoParam();
                condition.softid = softId;
                condition.branch_no = branchNo;
                condition.jh_no = jhNo;
                condition.max_flow = posMaxFlow;
                condition.oper_date = operDate;
                new Transfer.DAL.DalSystem().Add(condition);//欲设置的流水号基数
            }
        }


        #endregion

        /// <summary>
        /// 主机备份，清空数据库
        /// </summary>
        /// <returns></returns>
        public static BizResult ClearDataDB()
        {
            // Wipes the local database for the current softId through DalUpdata.ClearDB. An
            // exception becomes bResult false with the exception message instead of propagating.
            BizResult result = new BizResult();
            try
            {
                int softId = SysParam.softId;
                DalUpdata update = new DalUpdata();
                result.bResult = update.ClearDB(softId);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取上传匿名机台信息
        /// </summary>
        /// <returns></returns>
        public static BizResult SaveJhQty()
        {
            // Requests this branch's terminal-count record from the cloud storage endpoint and, on
            // success, stores it as system parameters through InsertsysTBranchInfoNum. That helper
            // overwrites bResult on this same result object, so the returned flag reflects the
            // last parameter save rather than the cloud request.
            BizResult result = new BizResult();
            sys_jhParam param = new sys_jhParam();
            try
            {
                param.softid = SysParam.softId;
                param.branch_no = SysParam.BranchNo;
                param.bizType = BizType.匿名机台上传记录;
                result = AliSrvProxy.WebRequest(pubQueryModel.市调_对象存储管理, param);
                if (result.bResult)
                {
                    InsertsysTBranchInfoNum(result);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }
            return result;
        }

        /// <summary>
        /// Parses oResult as JSON into sysTBranchInfoNum and saves up to three parameters through
        /// SaveValue. Each value is passed through IOEDString.Request with a different key argument
        /// per parameter. Each save overwrites result.bResult, and exceptions are only logged, so a
        /// parse or save failure leaves the caller with whatever flag was last set.
        /// </summary>
        private static void InsertsysTBranchInfoNum(BizResult result)
        {
            try
            {
                int posNum = 0;
                sysTBranchInfoNum model = JsonHelp.ToObject<sysTBranchInfoNum>(Utils.ToStringEx(result.oResult));
                if (model != null)
                {

                    // Converted with Utils.ToIntEx; the resulting number decides below whether the
                    // extra branch_end parameter is saved.
                    posNum = Utils.ToIntEx(model.ch_pos_num);
                    sys_systemParam condition = new sys_systemParam()
                    {
                        softid = SysParam.softId,
                        is_disp = "1"
                    };
                    condition.sys_value = IOEDString.Request(Utils.ToStringEx(posNum), "<ENCRYPTION_KEY_J>");
                    // ch_itemId 14 selects ids 1021 (count) and 1022 (used count); any other item
                    // id writes 1017 and 1020 instead. Example: item 14 with ch_pos_num "5" saves
                    // the processed "5" under 1021.
                    if (model.ch_itemId == 14)
                    {
                        condition.sys_id = Utils.ToStringEx(1021);
                    }
                    else
                    {
                        condition.sys_id = Utils.ToStringEx(1017);
                    }
                    result.bResult = SaveValue(condition);

                    sys_systemParam condition1 = new sys_systemParam()
                    {
                        softid = SysParam.softId,
                        is_disp = "1"
                    };
                    condition1.sys_value = IOEDString.Request(Utils.ToStringEx(model.pos_num_used), "<ENCRYPTION_KEY_S>");
                    if (model.ch_itemId == 14)
                    {
                        condition1.sys_id = Utils.ToStringEx(1022);
                    }
                    else
                    {
                        condition1.sys_id = Utils.ToStringEx(1020);
                    }
                    result.bResult = SaveValue(condition1);
                }

                // Runs only when a model was parsed and its count came out as 0. The model check
                // matters because posNum also stays 0 when parsing yields null, and
                // model.branch_end would then throw.
                if (posNum == 0 && model != null)
                {
                    sys_systemParam condition = new sys_systemParam()
                    {
                        softid = SysParam.softId,
                        is_disp = "1"
                    };
                    condition.sys_value = IOEDString.Request(Utils.ToStringEx(model.branch_end), "<ENCRYPTION_KEY_T>");
                    condition.sys_id = Utils.ToStringEx(1019);
                    result.bResult = SaveValue(condition);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }
        }



        /// <summary>
        /// Reads one parameter straight from the cloud query endpoint, ignoring both DataCache and
        /// IsCloudModel. Returns an empty string when the request fails or throws.
        /// </summary>
        public static string GetAliValue(string sysId, bool isHq = false)
        {
            BizResult result = new BizResult();
            string data = string.Empty;
            sys_systemParam param = new sys_systemParam();
            try
            {
                param.softid = SysParam.softId;
                param.branchNo = SysParam.BranchNo;
                param.bizType = BizType.取得系统参数;
                param.sys_id = sysId;

                result = AliSrvProxy.WebRequest(pubQueryModel.市调_系统基础查询云盘, param);
                if (result.bResult)
                {
                    data = Utils.ToStringEx(result.oResult);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return data;
        }

        /// <summary>
        /// 备份成功,补充抵用券信息
        /// </summary>
        /// <returns></returns>
        public static BizResult UpdateCmtrans()
        {
            // Runs the voucher fill-in after a backup through DalUpdata for the current softId.
            // The overload taking a softid goes through DalSystem instead.
            BizResult result = new BizResult();
            try
            {
                int softId = SysParam.softId;
                DalUpdata Update = new DalUpdata();
                result.bResult = Update.UpdateCmtrans(softId);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }
            return result;
        }


        #region 系统参数

        /// <summary>
        /// 根据SysId获取系统参数(数据库获取)
        /// </summary>
        /// <param name="sysId">系统参数ID</param>
        /// <returns>系统参数</returns>
        public static string GetValue(string sysId, bool isHq = false)
        {
            // Cache-first read keyed "BizSystem.GetValue" + sysId. A cached non-blank value is
            // returned directly, and the cached sentinel "null" returns an empty string without
            // any lookup. Otherwise the cloud model reads the local table, falling back to the
            // cloud service only if that read failed or was null; the non-cloud model asks
            // PosProxy. A failed fetch is not cached, so the next call tries again.
            var result = new BizResult();
            string data = string.Empty;
            string key = "BizSystem.GetValue" + sysId;
            sys_systemParam param = new sys_systemParam();
            try
            {
                data = Utils.ToStringEx(DataCache.GetCache(key));
                // The "null" sentinel distinguishes "already looked up and blank" from a cache
                // miss, which arrives here as an empty string.
                if (data == "null")
                {
                    return string.Empty;
                }
                else if (!string.IsNullOrWhiteSpace(data))
                    return data;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }
            try
            {
                param.softid = SysParam.softId;
                param.branchNo = SysParam.BranchNo;
                param.bizType = BizType.取得系统参数;
                param.sys_id = sysId;
                if (SysParam.IsCloudModel)
                {
                    //云取远程
                    result = GetSysValue(param.softid, param.branchNo, param.sys_id);
                    if (!(result?.bResult ?? false) || result.oResult == null)
                    {
                        // The remote call runs on a task and is waited on synchronously. The
                        // lambda reassigns the captured result; if the call throws, result keeps
                        // the local read's outcome.
                        Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                result = AliSrvProxy.WebRequest(pubQueryModel.市场_系统基础查询, param);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(typeof(BizSystem), ex);
                            }
                        }).Wait();

                    }

                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.市场_系统基础查询, param);

                }
                // Only successful results are cached. A blank value is stored as "null" so later
                // calls return empty without querying again.
                if (result.bResult)
                {
                    data = Utils.ToStringEx(result.oResult);
                    if (string.IsNullOrWhiteSpace(data))
                        DataCache.SetCache(key, "null");
                    else
                        DataCache.SetCache(key, data);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return data;
        }
        /// <summary>
        /// Prefills the GetValue(string) cache with every parameter of the branch, using the same
        /// key scheme and "null" sentinel. The cloud model loads the local list first and then
        /// always queries the cloud, whose list replaces the local one whenever it succeeds. The
        /// keys omit softid, so they serve GetValue(string) and not GetValue(int, string).
        /// </summary>
        public static void GetAllValue()
        {
            var result = new PageQueryResult<sys_systemParam>();
            var param = new sys_systemParam();
            try
            {
                param.branchNo = SysParam.BranchNo;
                param.bizType = BizType.获得列表页数据;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = GetPageLst(param);
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var remote = AliSrvProxy.WebRequestQuery<sys_systemParam>(pubQueryModel.市场_系统基础查询, param);
                            if (remote.bResult)
                                result = remote;
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(BizSystem), ex);
                        }
                    }).Wait();
                }
                else
                    result = PosProxy.WebRequestQuery<sys_systemParam>(pubQueryModel.市场_系统基础查询, param);
                // An empty or failed list leaves the cache untouched, so existing entries survive.
                if (result.bResult && result.LstResult != null && result.LstResult.Count > 0)
                {
                    foreach (var item in result.LstResult)
                    {
                        string data = string.Empty;
                        string key = "BizSystem.GetValue" + item.sys_id;
                        data = item.sys_value;
                        if (string.IsNullOrWhiteSpace(data))
                            DataCache.SetCache(key, "null");
                        else
                            DataCache.SetCache(key, data);
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }
        }

        /// <summary>
        /// 保存系统参数
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns>保存结果</returns>
        public static bool SaveCloudValue(sys_systemParam param)
        {
            // Writes to the cloud endpoint regardless of IsCloudModel and mutates the caller's
            // object (bizType, branchNo). DataCache is not updated, so a value already cached by
            // GetValue is still returned until that entry changes.
            param.bizType = BizType.更新默认值;
            BizResult result = new BizResult();
            param.branchNo = SysParam.BranchNo;
            result = AliSrvProxy.WebRequest(pubQueryModel.市场_系统基础查询, param);
            return result.bResult;
        }
        /// <summary>
        /// 保存系统参数
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns>保存结果</returns>
        public static bool SaveValue(sys_systemParam param)
        {
            // The cloud model inserts locally through Insert with branchNo stamped on; otherwise
            // the whole param goes to PosProxy. Like SaveCloudValue, it sets bizType on the
            // caller's object and leaves DataCache as it was.
            param.bizType = BizType.更新默认值;
            BizResult result = new BizResult();
            if (SysParam.IsCloudModel)
            {
                param.branchNo = SysParam.BranchNo;
                result = Insert(param);
            }
            else
                result = PosProxy.WebRequest(pubQueryModel.市场_系统基础查询, param);


            return result.bResult;
        }

        /// <summary>
        /// Caches under the raw sysid, with no prefix, so its entries are separate from GetValue's.
        /// The cloud model reads the local table first and asks the cloud service only when the
        /// local value is blank after trimming.
        /// </summary>
        public static string GetBranchValue(string sysid)
        {
            string value = string.Empty;
            try
            {
                // Only a non-blank cached value short-circuits. Since the finally below also
                // caches empty results, a blank entry causes a fresh lookup each time.
                value = Utils.ToStringEx(DataCache.GetCache(sysid));
                if (!string.IsNullOrWhiteSpace(value))
                    return value;

            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizSystem), ex);
            }
            try
            {
                sys_systemParam param = new sys_systemParam();
                param.softid = SysParam.softId;
                param.branchNo = SysParam.BranchNo;
                param.sys_id = sysid;
                param.bizType = BizType.取得系统参数;
                if (SysParam.IsCloudModel)
                {
                    value = Utils.ToStringEx(GetSysValue(param.softid, param.branchNo, param.sys_id).oResult);
                    // Trimming is used only for the emptiness test. Whitespace-only counts as
                    // missing, but a non-blank local value is returned untrimmed.
                    string data = string.IsNullOrEmpty(value) ? "" : value.Trim();
                    if (data == "")
                        value = Utils.ToStringEx(AliSrvProxy.WebRequest(pubQueryModel.市场_系统基础查询, param).oResult);
                }
                else
                    value = Utils.ToStringEx(PosProxy.WebRequest(pubQueryModel.市场_系统基础查询, param).oResult);
                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizSystem), ex);
            }
            finally
            {
                // Runs on every path, including after the early return above and after an
                // exception. Whatever value holds at that point, possibly empty, is written to the
                // cache.
                DataCache.SetCache(sysid, value);
            }

            return value;
        }


        /// <summary>
        /// Connectivity probe to PosProxy using bizType TestMysqlNet; true only when the service
        /// reports success.
        /// </summary>
        public static bool TestMysqlNet()
        {
            sys_systemParam param = new sys_systemParam();
            param.bizType = BizType.TestMysqlNet;
            param.softid = SysParam.softId;
            BizResult result = new BizResult();
            result = PosProxy.WebRequest(pubQueryModel.市场_系统基础查询, param);

            return result.bResult;
        }
        /// <summary>
        /// Same probe as TestMysqlNet but sent to the cloud endpoint.
        /// </summary>
        public static bool TestAliNet()
        {
            sys_systemParam param = new sys_systemParam();
            param.bizType = BizType.TestMysqlNet;
            param.softid = SysParam.softId;
            BizResult result = new BizResult();
           
            result = AliSrvProxy.WebRequest(pubQueryModel.市场_系统基础查询, param);

            return result.bResult;
        }
        /// <summary>
        /// Sends the probe to the cloud endpoint or to PosProxy, depending on IsCloudModel.
        /// </summary>
        public static bool TestNet()
        {
            sys_systemParam param = new sys_systemParam();
            param.bizType = BizType.TestMysqlNet;
            param.softid = SysParam.softId;
            BizResult result = new BizResult();
            if (SysParam.IsCloudModel)
            {
                result = AliSrvProxy.WebRequest(pubQueryModel.市场_系统基础查询, param);
            }
            else
            {
                result = PosProxy.WebRequest(pubQueryModel.市场_系统基础查询, param);
            }
           
            return result.bResult;
        }
        /// <summary>
        /// Stores svrAddr in the static url before probing through this class's own WebRequest. The
        /// address therefore stays in effect for later WebRequest calls.
        /// </summary>
        public static bool TestNet(string svrAddr)
        {
            url = svrAddr;
            sys_systemParam param = new sys_systemParam();
            param.bizType = BizType.TestMysqlNet;
            param.softid = SysParam.softId;
            BizResult result = new BizResult();
          
                result = WebRequest(pubQueryModel.市场_系统基础查询, param);
            
            return result.bResult;
        }
        /// <summary>
        /// Serializes param to JSON, sends it through a fresh client from InstanceSvr, and
        /// deserializes the reply into a BizResult. A blank reply returns the default BizResult. If
        /// InstanceSvr returned null, the Request call throws and lands in the general catch with
        /// that exception's message.
        /// </summary>
        public static BizResult WebRequest(pubQueryModel action, IParam param)
        {
            BizResult result = new BizResult();
            string json = string.Empty;
            string jsonParam = string.Empty;
            PosSrvClient svr = null;
            try
            {
                jsonParam = JsonHelp.ToString(param);
                svr = InstanceSvr;
                json = svr.Request(action, jsonParam);
                if (!string.IsNullOrWhiteSpace(json))
                    result = JsonHelp.ToObject<BizResult>(json);
            }
            catch (WebException ex)
            {
                result.bResult = false;
                result.errMsg = "网络异常";
                Log.WriteLog(typeof(PosProxy), ex);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(PosProxy), ex);
            }
            finally
            {
                // The client is closed after every call; if Close throws, for example on a faulted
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
            return result;
        }
        /// <summary>
        /// ERP服务
        /// </summary>
        static PosSrvClient InstanceSvr
        {
            // Builds a new BasicHttpBinding client on every access from the static url. A
            // construction failure, such as when url is empty or not a valid URI, is logged and
            // yields null.
            get
            {

                #region 生成实例
                string url = BizSystem.url;
                // Seconds; applied to the open, send, receive and close timeouts, so each phase of
                // a call gets at most 3 seconds.
                int time_out = 3;
                try
                {
                    BasicHttpBinding http = new BasicHttpBinding();
                    http.ReceiveTimeout = new TimeSpan(0, 0, time_out);
                    http.OpenTimeout = new TimeSpan(0, 0, time_out);
                    http.SendTimeout = new TimeSpan(0, 0, time_out);
                    http.CloseTimeout = new TimeSpan(0, 0, time_out);
                    // The message-size and reader-quota limits are raised so large replies are not
                    // rejected by the binding defaults.
                    http.MaxReceivedMessageSize = 256548536;
                    http.ReaderQuotas = new XmlDictionaryReaderQuotas { MaxArrayLength = int.MaxValue, MaxStringContentLength = int.MaxValue };
                    _instanceSvr = new PosSrvClient(http, new EndpointAddress(url));
                }
                catch (Exception ex)
                {
                    _instanceSvr = null;
                    Log.WriteLog(typeof(PosProxy), ex);
                }

                #endregion

                return _instanceSvr;
            }
        }

        /// <summary>
        /// 根据SysId获取系统参数(数据库获取)
        /// </summary>
        /// <param name="softid">软件ID</param>
        /// <param name="sysId">系统参数ID</param>
        /// <returns>系统参数</returns>
        public static string GetValue(int softid, string sysid)
        {
            // Read for an explicit softid. It does not consult DataCache first, so each call
            // queries storage, and it writes the entry under "BizSystem.GetValue" + softid +
            // sysid. In the cloud model it reads the local table and then always asks the cloud,
            // whose answer replaces the local one when it succeeds. The non-cloud request is sent
            // with an empty branchNo.
            var result = new BizResult();
            string data = string.Empty;
            string key = "BizSystem.GetValue" + softid + sysid;
            sys_systemParam param = new sys_systemParam();
            try
            {
                param.softid = softid;
                param.branchNo = "";
                param.bizType = BizType.取得系统参数;
                param.sys_id = sysid;
                if (SysParam.IsCloudModel)
                {
                    //云取远程
                    param.branchNo = SysParam.BranchNo;
                    result = GetSysValue(param.softid, param.branchNo, param.sys_id);
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var remote = AliSrvProxy.WebRequest(pubQueryModel.市场_系统基础查询, param);
                            if (remote.bResult)
                                result = remote;
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(BizSystem), ex);
                        }
                    }).Wait();
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.市场_系统基础查询, param);

                }
                // Failed lookups leave data empty and the cache untouched; exceptions are logged,
                // and the empty string is returned.
                if (result.bResult)
                {
                    data = Utils.ToStringEx(result.oResult);
                    if (string.IsNullOrWhiteSpace(data))
                        DataCache.SetCache(key, "null");
                    else
                        DataCache.SetCache(key, data);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return data;
        }


        /// <summary>
        /// 根据SysId获取系统参数(数据库获取)
        /// </summary>
        /// <param name="sysId">系统参数ID</param>
        /// <returns>系统参数</returns>
        public static string GetLocalValue(string sysid)
        {
            // Reads a terminal-local parameter without caching. The cloud model goes through
            // GetSysValue(int?, string), which queries the local table with SysParam.BranchNo;
            // otherwise the local-POS endpoint of PosProxy is used. Failures are logged at debug
            // level and return an empty string.
            string value = string.Empty;
            try
            {
                sys_localsystemParam param = new sys_localsystemParam();
                param.softid = SysParam.softId;
                param.sys_id = sysid;
                param.bizType = BizType.取得系统参数;
                if (SysParam.IsCloudModel)
                {
                    param.branch_no = SysParam.BranchNo;
                    value = Utils.ToStringEx(GetSysValue(param.softid, param.sys_id).oResult);
                }
                else
                {
                    value = Utils.ToStringEx(PosProxy.WebRequest(pubQueryModel.市场_系统基础查询本地POS, param).oResult);

                }
                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizSystem), ex);
            }

            return value;
        }
        public static PageQueryResult<sys_localsystemParam> GetListLocalValue()
        {
            // Lists the terminal-local parameters, from the local table in the cloud model or from
            // PosProxy's local-POS endpoint otherwise. An exception becomes bResult false with its
            // message.
            var result = new PageQueryResult<sys_localsystemParam>();
            try
            {
                sys_localsystemParam condition = new sys_localsystemParam();
                condition.softid = SysParam.softId;
                condition.bizType = BizType.获得列表页数据;
                if (SysParam.IsCloudModel)
                {
                    condition.branch_no = SysParam.BranchNo;
                    result = GetPageLst(condition);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<sys_localsystemParam>(pubQueryModel.市场_系统基础查询本地POS, condition);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }
            return result;
        }
        /// <summary>
        /// 更新系统参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static BizResult UpdateLocalSystem(sys_localsystemParam param)
        {
            // Sets bizType and softid on the caller's object. The cloud model then applies only
            // param.ListUpdate through Update(sys_localsystemParam); otherwise the whole param is
            // sent to the local-POS endpoint.
            BizResult result = new BizResult();
            string data = string.Empty;
            string key = string.Empty;
            try
            {
                param.bizType = BizType.更新记录;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    param.branch_no = SysParam.BranchNo;
                    result = Update(param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.市场_系统基础查询本地POS, param);

                }

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }
            return result;
        }

        /// <summary>
        /// 判断是否已经开通POS云支付
        /// </summary>
        /// <returns></returns>
        public static bool IsAuthOperToCloudPay()
        {
            // Decides whether cloud pay is enabled by reading a grant file named
            // "{softId}_grant.xml". Only a positive answer is cached, so a false result re-reads
            // the file on the next call.
            var rsa = new RSA();
            string modulus = "<RSA_MODULUS>";
            string exponent = "<RSA_PRIVATE_EXPONENT>";

            FuncGrantList source = null;
            string softId = Utils.ToStringEx(SysParam.softId);
            string xmlName = string.Format("{0}_grant.xml", softId);
            bool issucc = false;
            try
            {

                // A cached "1" under "cloudpay" + softId returns true without touching the file.
                string cachename = "cloudpay" + softId;
                var v = Utils.ToStringEx(DataCache.GetCache(cachename));
                if (v == "1")
                    return true;


                // A missing file, a missing list or an empty list all mean not granted.
                source = Xml.LoadCoinfig<FuncGrantList>(xmlName);
                if (source == null)
                {
                    return false;
                }
                if (source.FGList == null)
                {
                    return false;
                }
                if (source.FGList.Count == 0)
                {
                    return false;
                }

                foreach (var sr in source.FGList)
                {
                    string var_id = Utils.ToStringEx(sr.var_id);
                    string var_value = Utils.ToStringEx(sr.var_value);
                    string var_id_tmp = string.Empty;
                    string var_value_tmp = string.Empty;
                    // Stored ids longer than 200 characters are decrypted, along with their
                    // values, by RSA with the key parts above; shorter ones are decoded with
                    // DES.GetDeBase64.
                    if (var_id.Length > 200)
                    {
                        var_id_tmp = rsa.DecryptByPrivateKey(var_id, modulus, exponent);
                        var_value_tmp = rsa.DecryptByPrivateKey(var_value, modulus, exponent);
                    }
                    else
                    {
                        var_id_tmp = DES.GetDeBase64(var_id);
                        var_value_tmp = DES.GetDeBase64(var_value);
                    }
                    if (!string.IsNullOrWhiteSpace(var_id_tmp))
                    {

                        // A decoded id has the form "{softId}_{name}"; an id without an underscore
                        // is skipped.
                        string[] tmp = var_id_tmp.Split('_');
                        if (tmp.Length > 1)
                        {
                            var v1 = tmp[0];
                            // An entry carrying another softId ends the whole check with false,
                            // even if a later entry would have granted access.
                            if (softId != v1)
                            {
                                return false;
                            }
                            // Replace removes every occurrence of the prefix, not only the leading
                            // one. The remainder must be "txpay" or "txpay" followed by the branch
                            // number, otherwise the next entry is tried.
                            string v2 = var_id_tmp.Replace(v1 + "_", "");
                            if (v2 != "txpay" && v2 != "txpay" + SysParam.BranchNo)
                            {
                                continue;
                            }
                            if (!string.IsNullOrWhiteSpace(var_value_tmp))
                            {

                                string[] tmp1 = var_value_tmp.Split('_');
                                if (tmp1.Length > 1)
                                {
                                    // Example: softId 12, branch "001", decoded id "12_txpay001"
                                    // and value "12_1" leave "1", so the check returns true and
                                    // caches it. Any other value continues with the next entry.
                                    var v11 = var_value_tmp.Replace(v1 + "_", "");
                                    if (v11 == "1")
                                    {
                                        DataCache.SetCache(cachename, v11);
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
            return issucc;
        }
        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="softid">软件ID</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="sysId">系统参数Id</param>
        /// <returns></returns>
        public static BizResult GetSysValue(int softid, string branchNo, string sysId, bool blocalsystem = false)
        {
            // Reads one parameter from the local DalSystem table and converts it to a string.
            // bResult is true whenever no exception occurs, even if no row matched, so callers
            // check the content. Exceptions are returned in errMsg without logging.
            var result = new BizResult();
            try
            {
                result.oResult = Utils.ToStringEx(new DalSystem().GetModel(softid, branchNo, sysId));
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 系统参数分页Query
        /// </summary>
        /// <param name="condition">查询参数</param>
        /// <returns>系统参数集</returns>
        public static PageQueryResult<sys_systemParam> GetPageLst(sys_systemParam condition)
        {
            // Uses the current SysParam.softId unless StaticModel.ISaliSrv is set, in which case
            // the condition's softid is queried. Every row DalSystem.GetModel returns for that
            // softid and branch is placed in LstResult.
            var result = new PageQueryResult<sys_systemParam>();
            try
            {
                int? softid = SysParam.softId;
                if (StaticModel.ISaliSrv)
                {
                    softid = condition.softid;
                }
                List<sys_systemParam> pageLst = new DalSystem().GetModel(softid, condition.branchNo);
                result.LstResult = pageLst;
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }
            return result;
        }

        public static BizResult Insert(sys_systemParam condition)
        {
            // Local insert used by SaveValue in the cloud model; an exception becomes bResult
            // false with its message.
            var result = new BizResult();
            try
            {
                result.bResult = new DalSystem().Add(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取门店系统参数列表
        /// </summary>
        public static List<sys_system_branchParam> GetSysInfos()
        {
            // No exception handling here, so DAL failures reach the caller.
            return new DalSystem().GetModels(SysParam.softId, SysParam.BranchNo);
        }
        /// <summary>
        /// 批量更新门店系统参数
        /// </summary>
        /// <param name="param">系统参数列表</param>
        /// <returns>返回信息</returns>
        public static BizResult Update(List<sys_system_branchParam> param)
        {
            // Batch update of branch parameters through DalSystem; an exception becomes bResult
            // false with its message.
            var result = new BizResult();
            try
            {
                result.bResult = new DalSystem().Update(param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }
            return result;
        }
        /// <summary>
        /// 备份成功,补充抵用券信息
        /// </summary>
        /// <returns></returns>
        public static BizResult UpdateCmtrans(int softid)
        {
            // Voucher fill-in for an explicit softid through DalSystem.
            BizResult result = new BizResult();
            try
            {
                result.bResult = new DalSystem().UpdateCmtrans(softid);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }
            return result;
        }

        public static BizResult InsertJh(sys_systemParam condition)
        {
            // Local insert through DalSystem.AddJh; an exception becomes bResult false with its
            // message.
            var result = new BizResult();
            try
            {
                result.bResult = new DalSystem().AddJh(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }
            return result;
        }

        public static BizResult Update(sys_localsystemParam condition)
        {
            var result = new BizResult();
            try
            {
                // Only condition.ListUpdate is written; the other fields of condition are not read
                // here.
                result.bResult = new DalSystem().LocalUpdate(condition.ListUpdate);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }
            return result;
        }
        /// <summary>
        /// 获取本地机台系统参数
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public static PageQueryResult<sys_localsystemParam> GetPageLst(sys_localsystemParam condition)
        {
            var result = new PageQueryResult<sys_localsystemParam>();
            try
            {
                PageQueryParam param = new PageQueryParam();
                // A null table yields an empty list with bResult still true; otherwise rows are
                // mapped to sys_localsystemParam through JsonHelp.DataTableChangeList.
                DataTable dt = new DalSystem().LocalGetModels(condition.softid, condition.branch_no);
                List<sys_localsystemParam> pageLst = new List<sys_localsystemParam>();
                if (dt != null)
                {
                    pageLst = JsonHelp.DataTableChangeList<sys_localsystemParam>(dt);
                }
                result.LstResult = pageLst;
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取本地机台系统参数
        /// </summary>
        /// <param name="softid">软件ID</param>
        /// <param name="sysId">系统参数Id</param>
        /// <returns></returns>
        public static BizResult GetSysValue(int? softid, string sysId)
        {
            // Always queries with the current SysParam.BranchNo, whatever branch the caller has in
            // mind. Exceptions go into errMsg without logging.
            var result = new BizResult();
            try
            {
                result.oResult = Utils.ToStringEx(new DalSystem().LocalGetModel(softid, SysParam.BranchNo, sysId));
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        #endregion


        /// <summary>
        /// 升级数据库
        /// </summary>
        public static bool UpdateDownDBScript(int softid, bool rebuild = false)
        {
            // Runs UpdateDBHelper.UpdateDown for the given softid. Unlike most of this class,
            // failures propagate to the caller instead of being folded into a result.
            bool b = false;
            try
            {
                UpdateDBHelper up = new UpdateDBHelper();
                b = up.UpdateDown(softid, rebuild);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return b;
        }

        /// <summary>
        /// 升级数据库
        /// </summary>
        public static bool UpdateLogDBScript(bool rebuild = false)
        {
            // Runs UpdateDBHelper.UpdateLog; failures propagate to the caller.
            bool b = false;
            try
            {
                UpdateDBHelper up = new UpdateDBHelper();
                b = up.UpdateLog(rebuild);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return b;
        }

        /// <summary>
        /// Upgrades the main database first and the log database second. A false return from the
        /// first does not stop the second, but an exception from the first skips the log upgrade
        /// and propagates.
        /// </summary>
        public static void UpdateDB(int softid)
        {
            try
            {
                BizSystem.UpdateDownDBScript(softid, false);
                BizSystem.UpdateLogDBScript(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


    }
}
