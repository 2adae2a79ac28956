/*
 * Reads and writes system parameters, local parameters and a cloud-payment grant flag, caching
 * values in DataCache under string keys. GetValue and GetAllValue share the key
 * "BizSystem.GetValue" plus the parameter id, and they store the text "null" for blank values so a
 * blank parameter is remembered without another request. GetBranchValue caches under the bare id
 * instead. Requests go through AliSrvProxy or PosProxy, except for TestNet(string), which stores
 * the address in the static url field that InstanceSvr reads when WebRequest builds its own WCF
 * client. Errors are logged and turned into empty strings or false results rather than thrown.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.TXYPay;
using MILELOR.SrvProxy;
using MILELOR.SrvProxy.PosService;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;

namespace MILELOR.Food.Tools.BLL
{
    public class BizSystem
    {
        /// <summary>
        /// Set only by TestNet(string) and read by InstanceSvr. It keeps the last address tested,
        /// so later WebRequest calls reuse it.
        /// </summary>
        static string url = string.Empty;
        #region 参数获取     
        #region 全域
       

        /// <summary>
        /// Holds the most recently created client. InstanceSvr replaces it on every read, so a
        /// client is not reused between calls.
        /// </summary>
        private static PosSrvClient _instanceSvr;
        /// <summary>
        /// 根据系统参数编号获取值
        /// </summary>
        /// <param name="sysId">系统参数编号</param>
        /// <returns></returns>
        public static string GetValue(string sysId,bool isHq=false)
        {
            BizResult result = new BizResult();
            string sysValue = string.Empty;
            string cacheKey = "BizSystem.GetValue" + sysId;
            sys_systemParam param = new sys_systemParam();
            try
            {
                sysValue = DataCache.GetCache(cacheKey).ToStringEx();
                // The sentinel "null" marks a parameter known to be blank, so the method returns
                // empty without a server request. The catch lets a cache read error fall through
                // to the server query.
                if (sysValue == "null")
                {
                    return string.Empty;
                }
                if (!string.IsNullOrWhiteSpace(sysValue))
                    return sysValue;
            }
            catch (Exception Ex)
            {
                Log.WriteLog(typeof(BizSystem), Ex);
            }
            try
            {
                param.softid = SysParam.softId;
                param.branchNo = SysParam.BranchNo;
                param.bizType = BizType.Q;
                param.sys_id = sysId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.CMD_SYSTEM, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.CMD_SYSTEM, param);
                }
                // Only a successful reply is cached, so after a failure nothing is stored and the
                // next call asks the server again. For example, sys_id "X" with a blank value
                // caches "null" under "BizSystem.GetValueX".
                if (result.bResult)
                {
                    sysValue = result.oResult.ToStringEx();
                    if (string.IsNullOrWhiteSpace(sysValue))
                        DataCache.SetCache(cacheKey, "null");
                    else
                        DataCache.SetCache(cacheKey, sysValue);
                }
            }
            catch (Exception Ex)
            {
                result.bResult = false;
                result.errMsg = Ex.Message;
                // On an exception, nothing new is cached and the method returns whatever value it
                // had read by then, usually the empty string.
                Log.WriteLog(typeof(BizSystem), Ex);
            }
            return sysValue;
        }
        /// <summary>
        /// 获取所有参数
        /// </summary>
        public static void GetAllValue()
        {
            PageQueryResult<sys_systemParam> result = new PageQueryResult<sys_systemParam>();
            sys_systemParam param = new sys_systemParam();
            try
            {                
                param.branchNo = SysParam.BranchNo;
                param.bizType = BizType.BI_BRANCH;
                // Warms the cache for GetValue(string) with every branch parameter in a single
                // PosProxy query. It uses the same key and "null" sentinel, so later lookups need
                // no request.
                result = PosProxy.WebRequestQuery<sys_systemParam>(pubQueryModel.CMD_SYSTEM, param);
                if (result.bResult && result.LstResult != null && result.LstResult.Count > 0)
                {
                    foreach (var item in result.LstResult)
                    {
                        string sysValue = string.Empty;
                        string cacheKey = "BizSystem.GetValue" + item.sys_id;
                        sysValue = item.sys_value;
                        if (string.IsNullOrWhiteSpace(sysValue))
                            DataCache.SetCache(cacheKey, "null");
                        else
                            DataCache.SetCache(cacheKey, sysValue);
                    }
                }
            }
            catch (Exception Ex)
            {
                Log.WriteLog(typeof(BizSystem), Ex);
            }
        }
        /// <summary>
        /// 修改系统参数值
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static bool SaveValue(sys_systemParam param)
        {
            // Always goes through PosProxy and leaves DataCache unchanged. Exceptions from the
            // proxy are not caught here.
            param.bizType = BizType.I;//系统级维度=>SAVE
            param.softid = SysParam.softId;
            param.branchNo = SysParam.BranchNo;
            BizResult result = new BizResult();
            result = PosProxy.WebRequest(pubQueryModel.CMD_SYSTEM, param);
            
            return result.bResult;
        }

        public static string GetBranchValue(string sysid)
        {
            string sysValue = string.Empty;
            try
            {
                // This cache key is the bare sysid, separate from the "BizSystem.GetValue" keys,
                // so values cached by GetValue are not seen here.
                sysValue = DataCache.GetCache(sysid).ToStringEx();
                if (!string.IsNullOrWhiteSpace(sysValue))
                    return sysValue;
            }
            catch (Exception Ex)
            {
                Log.WriteDebug(typeof(BizSystem), Ex);
            }
            try
            {
                try
                {
                    sys_systemParam param = new sys_systemParam();
                    param.softid = SysParam.softId;
                    param.branchNo = SysParam.BranchNo;
                    param.sys_id = sysid;
                    param.bizType = Model.BizType.Q;
                    BizResult result = PosProxy.WebRequest(pubQueryModel.CMD_SYSTEM, param);
                    sysValue = result.oResult.ToStringEx();
                    if (!string.IsNullOrEmpty(sysValue))
                        return sysValue;
                }
                catch (Exception Ex)
                {
                    Log.WriteDebug(typeof(BizSystem), Ex);
                }
            }
            finally
            {
                // The finally block runs before either return, so the value returned from the
                // inner try is cached. After a failed request the empty string is stored, and
                // because blank cache hits are ignored, the next call queries again.
                DataCache.SetCache(sysid, sysValue);
            }
            return sysValue;
        }

        /// <summary>
        /// 测试网络连接
        /// </summary>
        /// <returns></returns>
        public static bool TestNet()
        {
            sys_systemParam param = new sys_systemParam();
            param.bizType = BizType.SERVERS_TEST;
            BizResult result = new BizResult();
            // Uses whatever endpoint PosProxy is set up with, and only bResult of the test reply
            // is returned.
            result = PosProxy.WebRequest(pubQueryModel.CMD_SYSTEM, param);
            return result.bResult;
        }
        /// <summary>
        /// 测试网络连接
        /// </summary>
        /// <returns></returns>
        public static bool TestNet(string svrAddr)
        {
            // The address is stored in the shared static field before the request and stays there
            // after this call.
            url = svrAddr;
            sys_systemParam param = new sys_systemParam();
            param.bizType = BizType.SERVERS_TEST;
            BizResult result = new BizResult();
            result = WebRequest(pubQueryModel.CMD_SYSTEM, param);
            return result.bResult;
        }
        public static BizResult WebRequest(pubQueryModel action, IParam param)
        {
            BizResult result = new BizResult();
            string sResult = string.Empty;
            string json = string.Empty;
            PosSrvClient svr = null;
            try
            {
                // Each call builds a fresh client through InstanceSvr and closes it in finally, so
                // no connection is kept between requests. If InstanceSvr returned null, the
                // Request call throws and lands in the general catch.
                json = JsonHelp.ToString<IParam>(param);
                svr = InstanceSvr;
                sResult = svr.Request(action, json);
                // An empty or whitespace reply leaves the newly constructed BizResult as the
                // return value.
                if (!string.IsNullOrWhiteSpace(sResult))
                    result = sResult.ToObject<BizResult>();
            }
            catch (System.Net.WebException Ex)
            {
                result.bResult = false;
                result.errMsg = "网络异常";
                Log.WriteLog(typeof(PosProxy), Ex);
            }
            catch (Exception Ex)
            {
                result.bResult = false;
                result.errMsg = Ex.Message;
                Log.WriteLog(typeof(PosProxy), Ex);
            }
            finally
            {
                if (svr != null)
                {
                    try
                    {
                        // Close can throw when the channel is faulted; Abort then tears the
                        // channel down without a graceful close.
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
        private static PosSrvClient InstanceSvr
        {
            get
            {
                string addr = url;
                int timeout = 3;
                try
                {
                    // Every read builds a new BasicHttpBinding with 3-second open, send, receive
                    // and close timeouts and raised size limits. Replies may be up to 256548536
                    // bytes, about 256 MB, and the reader quotas allow unlimited array and string
                    // lengths.
                    System.ServiceModel.BasicHttpBinding bind = new System.ServiceModel.BasicHttpBinding();
                    bind.ReceiveTimeout = new TimeSpan(0, 0, timeout);
                    bind.OpenTimeout = new TimeSpan(0, 0, timeout);
                    bind.SendTimeout = new TimeSpan(0, 0, timeout);
                    bind.CloseTimeout = new TimeSpan(0, 0, timeout);

                    bind.MaxReceivedMessageSize = 256548536L;
                    bind.ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas
                    {
                        MaxArrayLength = int.MaxValue,
                        MaxStringContentLength = int.MaxValue
                    };

                    _instanceSvr = new PosSrvClient(bind, new System.ServiceModel.EndpointAddress(addr));
                }
                catch (Exception Ex)
                {
                    // A bad address in url, such as an empty or malformed URI, ends here and the
                    // property returns null.
                    _instanceSvr = null;
                    Log.WriteLog(typeof(PosProxy), Ex);
                }
                return _instanceSvr;
            }
        }
        #endregion
        /// <summary>
        /// 根据系统参数编号获取值
        /// </summary>
        /// <param name="softid">软件编号</param>
        /// <param name="sysid">系统参数编号</param>
        /// <returns></returns>
        public static string GetValue(int softid, string sysid)
        {
            BizResult result = new BizResult();
            string sysValue = string.Empty;
            // Always queries the server, using an empty branch number. The result is cached under
            // a key joining softid and sysid; for example, softid 5 and sysid "A1" give
            // "BizSystem.GetValue5A1".
            string cacheKey = "BizSystem.GetValue" + softid + sysid;
            sys_systemParam param = new sys_systemParam();
            try
            {
                param.softid = softid;
                param.branchNo = "";
                param.bizType = BizType.Q;
                param.sys_id = sysid;
                result = PosProxy.WebRequest(pubQueryModel.CMD_SYSTEM, param);
                if (result.bResult)
                {
                    sysValue = result.oResult.ToStringEx();
                    if (string.IsNullOrWhiteSpace(sysValue))
                        DataCache.SetCache(cacheKey, "null");
                    else
                        DataCache.SetCache(cacheKey, sysValue);
                }
            }
            catch (Exception Ex)
            {
                Log.WriteLog(typeof(BizSystem), Ex);
            }
            return sysValue;
        }

        #region 本地参数管理
        /// <summary>
        /// 获取本地参数
        /// </summary>
        /// <param name="sysid"></param>
        /// <returns></returns>
        public static string GetLocalValue(string sysid)
        {
            string sysValue = string.Empty;
            try
            {
                sys_localsystemParam param = new sys_localsystemParam();
                param.softid = SysParam.softId;
                param.sys_id = sysid;
                param.bizType = BizType.Q;
                // No caching is done here, so every call makes a request. Cloud mode also sends
                // the branch number, and a failure is logged at debug level and yields the empty
                // string.
                if (SysParam.IsCloudModel)
                {
                    param.branch_no = SysParam.BranchNo;
                    sysValue = AliSrvProxy.WebRequest(pubQueryModel.CMD_SYSTEM_LOCAL, param).oResult.ToStringEx();
                }
                else
                    sysValue = PosProxy.WebRequest(pubQueryModel.CMD_SYSTEM_LOCAL, param).oResult.ToStringEx();
                if (!string.IsNullOrEmpty(sysValue))
                    return sysValue;
            }
            catch (Exception Ex)
            {
                Log.WriteDebug(typeof(BizSystem), Ex);
            }
            return sysValue;
        }
        public static PageQueryResult<sys_localsystemParam> GetListLocalValue()
        {
            PageQueryResult<sys_localsystemParam> result = new PageQueryResult<sys_localsystemParam>();
            try
            {
                sys_localsystemParam param = new sys_localsystemParam();
                // Lists local parameters through PosProxy only, with no soft id set on the query.
                param.bizType = BizType.BI_BRANCH;
                result = PosProxy.WebRequestQuery<sys_localsystemParam>(pubQueryModel.CMD_SYSTEM_LOCAL, param);

            }
            catch (Exception Ex)
            {
                result.bResult = false;
                result.errMsg = Ex.Message;
                Log.WriteLog(typeof(BizSystem), Ex);
            }
            return result;
        }
        /// <summary>
        /// 更新本地参数
        /// </summary>
        /// <returns></returns>
        public static BizResult UpdateLocalSystem(sys_localsystemParam param)
        {
            BizResult result = new BizResult();
            string sResult = string.Empty;
            string json = string.Empty;
            try
            {
                // The caller's param has its bizType replaced with U before sending.
                param.bizType = BizType.U;
                result = PosProxy.WebRequest(pubQueryModel.CMD_SYSTEM_LOCAL, param);
            }
            catch (Exception Ex)
            {
                result.bResult = false;
                result.errMsg = Ex.Message;
                Log.WriteLog(typeof(BizSystem), Ex);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 判断是否授权操作
        /// </summary>
        /// <returns></returns>
        public static bool IsAuthOperToCloudPay()
        {
            // Checks for a cached grant first, then reads "<softId>_grant.xml". It looks for an
            // entry that grants this soft id a tag of txpay alone, or txpay followed by the
            // current branch number.
            RSA rsa = new RSA();
            string PublicKey = "8082998019111466306671372592214961633785981108911314208523460496679796495114330081454039211493309567904757111472537165099237659148814483332559313878137178493014655044204264786847253383939511240484309011977348313818944523489110893051574542139534118019289643129328764406704850151559031559157895896661662585509";
            string d = "<RSA_PRIVATE_EXPONENT>";
            FuncGrantList fgLst_sys = null;

            string softId = SysParam.softId.ToStringEx();
            string grantTxtPath = string.Format("{0}_grant.xml", softId);
            bool bResult = false;
            try
            {
                //处理缓存
                string cacheKey = "cloudpay" + softId;
                string authState = DataCache.GetCache(cacheKey).ToStringEx();
                // Only a positive result is cached, as "1", so a negative check is repeated on
                // every call.
                if (authState == "1")
                    return true;//已授权直接返回
                fgLst_sys = MILELOR.Utility.Xml.LoadCoinfig<FuncGrantList>(grantTxtPath);
                if (fgLst_sys == null)
                    return bResult;
                if (fgLst_sys.FGList == null)
                    return bResult;
                if (fgLst_sys.FGList.Count == 0)
                    return bResult;
                foreach (FuncGrant func in fgLst_sys.FGList)
                {
                    string wangXinMerchant_no = func.var_id.ToStringEx();
                    string result = func.var_value.ToStringEx();
                    string retWangXinMerchant_no = string.Empty;
                    string retResult = string.Empty;
                    // Entries whose id is longer than 200 characters are decrypted with the RSA
                    // helper, and shorter ones are Base64-decoded through DES.GetDeBase64. The id
                    // and the value always take the same path.
                    if (wangXinMerchant_no.Length > 200)
                    {
                        retWangXinMerchant_no = rsa.DecryptByPrivateKey(wangXinMerchant_no, PublicKey, d);
                        retResult = rsa.DecryptByPrivateKey(result, PublicKey, d);
                    }
                    else
                    {
                        retWangXinMerchant_no = DES.GetDeBase64(wangXinMerchant_no);
                        retResult = DES.GetDeBase64(result);
                    }

                    if (!string.IsNullOrWhiteSpace(retWangXinMerchant_no))
                    {
                        //租户号_授权标识
                        string[] retValue = retWangXinMerchant_no.Split(new char[] { '_' });
                        // The decrypted id must have the form "<softId>_<tag>". A soft id mismatch
                        // stops the whole search with false rather than moving on to the next
                        // entry.
                        if (retValue.Length > 1)
                        {
                            string retSoftId = retValue[0];//retSoftId
                            //软件号不匹配跳出循环
                            if (softId != retSoftId)
                            {
                                return bResult;
                            }
                            // Replace removes every occurrence of "<softId>_" in the text, not
                            // only the prefix. For example, softId 12 and branch 001 accept the
                            // tags "txpay" and "txpay001", as in the id "12_txpay001".
                            string retBranchNo = retWangXinMerchant_no.Replace(retSoftId + "_", "");//授权标识
                            //标识不是总店跳出本次循环
                            if (retBranchNo != ("txpay") && retBranchNo != "txpay" + SysParam.BranchNo)
                            {
                                continue;
                            }

                            if (!string.IsNullOrWhiteSpace(retResult))
                            {
                                //租户号_授权标识
                                string[] rem = retResult.Split(new char[] { '_' });
                                if (rem.Length > 1)
                                {
                                    // The value must likewise contain an underscore and reduce to
                                    // "1" once "<softId>_" is removed, as with "12_1". A match is
                                    // cached and returns true at once.
                                    string ret = retResult.Replace(retSoftId + "_", "");//授权标识
                                    if (ret == "1")
                                    {
                                        DataCache.SetCache(cacheKey, ret);
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Log.WriteLog(typeof(BizSystem), Ex);
            }
            return bResult;
        }
        #endregion
    }
}
