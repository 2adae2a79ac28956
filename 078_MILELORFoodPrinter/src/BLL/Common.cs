/*
 * Static helpers for the printer's business layer. They cover MD5 hex hashing, a plain-text
 * key/value file store, operator login, reading the executable's version, reachability probes and
 * system parameter lookup. Most server calls send to AliSrvProxy when SysParam.IsCloudModel is
 * true and to PosProxy otherwise, so that flag should be settled before they run. The key/value
 * store is read whole by GetToConfigure, and SaveToConfigure rewrites the whole file from it.
 * TestNet(string) has its own request path: it stores the address in the static url field, and
 * WebRequest builds a client from that field through InstanceSvr, so the address must be set
 * before the call.
 */
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace MILELOR.Food.Printer.BLL
{
    public static class Common
    {
        /// <summary>
        /// MD5加密字符串
        /// </summary>
        /// <param name="ConvertString">源字符串</param>
        public static string GetMD5(string ConvertString)
        {
            // The input is encoded as UTF-8 before hashing, and each of the 16 hash bytes becomes
            // two lowercase hex digits, giving a 32-character string.
            var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            var t2 = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString));
            var sb = new StringBuilder();
            foreach (var b in t2)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToStringEx();
        }

        /// <summary>
        /// 将键值对保存到指定配置文件中  
        /// 不加载到内存中,省空间 执行效率略慢
        /// </summary>
        /// <param name="Url">保存文件的路径</param>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        public static void SaveToConfigure(string Url, string key, string value)
        {
            // The whole file is rebuilt in this string. Each pair is written as "\r\n" + key +
            // "\r\n" + value, so the file starts with a blank line, which GetToConfigure skips
            // when reading.
            string strTemp = string.Empty;
            try
            {
                //文件路径未空 返回
                if (string.IsNullOrEmpty(Url) || string.IsNullOrEmpty(key))
                {
                    return;
                }
                //取将要保存文件中原来所以的数据
                Dictionary<String, String> dic = GetToConfigure(Url);
                // Existing pairs keep their order. The pair being changed gets the new value in
                // place, and a null or empty value drops that key from the file.
                foreach (var d in dic)
                {
                    //判定是否是要更改的选项
                    if (d.Key == key)
                    {
                        //更改相应选项
                        if (!string.IsNullOrEmpty(value))
                            strTemp = strTemp + "\r\n" + d.Key + "\r\n" + value;
                    }
                    else
                        //将原来选项写入
                        strTemp = strTemp + "\r\n" + d.Key + "\r\n" + d.Value;
                }
                //检测是否已存在此选项如果没有则添加
                if (!dic.ContainsKey(key) && !string.IsNullOrEmpty(value))
                {
                    // A new key is appended at the end, but only with a non-empty value. Saving an
                    // empty value for a key that is not there leaves the file unchanged in
                    // content.
                    strTemp = strTemp + "\r\n" + key + "\r\n" + value;
                }
                //同新文档
                using (FileStream fs = new FileStream(Url, FileMode.Create))
                {
                //取到新文档的字节数组
                byte[] byteInfo = Encoding.Default.GetBytes(strTemp);
                //将改变写入文档
                fs.Write(byteInfo, 0, byteInfo.Length);
                // FileMode.Create truncates any existing file, so the written text becomes the
                // complete new file. Encoding.Default matches the encoding GetToConfigure reads
                // with.
                fs.Flush();
                //关闭
                fs.Close();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Common), ex);
            }
        }

        /// <summary>
        /// 取到指定配置文件内容  返回dictionary
        /// 不加载所有配置文件到内存中,省空间 执行效率略慢
        /// </summary>
        /// <param name="Url">配置文件路径</param>
        /// <returns>结果集</returns>
        public static Dictionary<string, string> GetToConfigure(string Url)
        {
            try
            {
                // A missing file reads as an empty dictionary, which lets SaveToConfigure create
                // the file on its first save.
                if (!File.Exists(Url))
                {
                    return new Dictionary<string, string>();
                }
                Dictionary<string, string> Values = new Dictionary<string, string>();
                //将配置文件打开
                using (StreamReader st = new StreamReader(Url, Encoding.Default))
                {
                // Lines are read as alternating key and value, and blank lines are ignored. For
                // example, the lines "", "A", "1", "", "B", "2" give {A: 1, B: 2}.
                string strLine = string.Empty;
                //读出的临时key和value
                string tempKey = string.Empty;
                string tempValue = string.Empty;
                //读取一行配置文件
                while ((strLine = st.ReadLine()) != null)
                {
                    //排除空白行
                    if (!string.IsNullOrEmpty(strLine))
                    {
                        //赋值
                        if (string.IsNullOrEmpty(tempKey))
                        {
                            tempKey = strLine;
                        }
                        else if (string.IsNullOrEmpty(tempValue))
                        {
                            tempValue = strLine;
                        }
                    }
                    //判断是否赋完值 完了添加到Dictionary中
                    if (!string.IsNullOrEmpty(tempKey) && !string.IsNullOrEmpty(tempValue))
                    {
                        // When a key repeats, the first value is kept and later ones are dropped.
                        // A key left without a value at the end of the file is not added.
                        if (!Values.ContainsKey(tempKey))
                        {
                            Values.Add(tempKey, tempValue);
                        }
                        tempKey = string.Empty;
                        tempValue = string.Empty;
                    }
                }
                st.Close();
                return Values;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Common), ex);
                // Any read error is logged and shows up as an empty dictionary rather than an
                // exception.
                return new Dictionary<string, string>();
            }
        }

        public static LoginUserResult LocalLogin(LoginUserParam userinfo)
        {
            // The result starts as a failure with the message "登录失败". If an exception occurs,
            // including a null query result, the caller gets this default.
            LoginUserResult Result = new LoginUserResult();
            Result.bResult = false;
            Result.errMsg = "登录失败";
            DataTable dtLogin = null;
            sys_operParam objParam = new sys_operParam();

            try
            {
                objParam.bizType = BizType.Bi_branch;
                objParam.softid = userinfo.iSoftid.ToIntEx();
                objParam.oper_id = userinfo.sUserId;
                objParam.oper_pw = userinfo.sUserPwd;
                objParam.branch_no = userinfo.sBranch_no;
                objParam.iPageSize = -1;
                // The operator query qm100125 goes to AliSrvProxy in cloud mode and to PosProxy
                // otherwise, so IsCloudModel must already be decided.
                PageQueryResult<sys_operParam> objResult = null;
                if (SysParam.IsCloudModel == true)
                {
                    objResult = AliSrvProxy.WebRequestQuery<sys_operParam>(pubQueryModel.qm100125, objParam);
                }
                else
                {
                    objResult = PosProxy.WebRequestQuery<sys_operParam>(pubQueryModel.qm100125, objParam);
                }

                List<sys_operParam> lstSysOper = objResult.LstResult;
                if (lstSysOper != null && lstSysOper.Count > 0)
                {
                    // The loop stops after the first record, so only the first returned operator
                    // is copied into the result.
                    foreach (var item in lstSysOper)
                    {
                        Result.bResult = true;
                        Result.softid = item.softid;
                        Result.operid = item.oper_id;
                        Result.sBranch_no = item.branch_no;
                        Result.sGrant = item.sGrant;
                        Result.sGrantValue = item.sGrantValue;
                        Result.branch_addr = item.branch_addr;
                        Result.branch_name = item.branch_name;
                        break;
                    }
                    // The requested branch must equal the branch on the operator record exactly,
                    // with no trimming. On a mismatch the result is turned back into a failure
                    // with a message naming the requested branch.
                    if (objParam.branch_no != Result.sBranch_no)
                    {
                        Result.errMsg = "操作员不属于机构" + objParam.branch_no;
                        Result.bResult = false;
                        return Result;
                    }
                }
                else
                {
                    // An empty or null list passes on the server's error message and sets the
                    // error code "1005".
                    Result.errMsg = objResult.errMsg;
                    Result.sErrCode = 1005.ToStringEx();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Common), ex);
            }

            return Result;
        }

        #region 程序版本查询

        /// <summary>
        /// 本地版本查询
        /// </summary>
        /// <returns>版本号</returns>
        public static string GetLocalVer()
        {
            // This default is returned if the executable cannot be loaded or read.
            string sResult = "1.0.0.1";
            try
            {
                string sPath = System.Windows.Forms.Application.ExecutablePath;

                // The version comes from the running executable's assembly name, so it follows the
                // assembly version the program was built with.
                System.Reflection.Assembly ass = System.Reflection.Assembly.LoadFile(sPath);
                System.Reflection.AssemblyName an = ass.GetName();
                sResult = an.Version.ToString();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Common), ex);
            }
            return sResult;
        }
        #endregion

        /// <summary>
        /// Reachability probe for the local PosProxy service: it sends query qm100119 with
        /// BizType.MySQLParam and reports the server's bResult.
        /// </summary>
        public static bool TestMysqlNet()
        {
            sys_systemParam objsys = new sys_systemParam();
            objsys.bizType = BizType.MySQLParam;
            BizResult objResult = new BizResult();
            objResult = PosProxy.WebRequest(pubQueryModel.qm100119, objsys);
            return objResult.bResult;
        }

        /// <summary>
        /// 阿里是否连通
        /// </summary>
        /// <returns></returns>
        public static bool TestAliNet()
        {
            sys_systemParam objsys = new sys_systemParam();
            objsys.bizType = BizType.MySQLParam;
            BizResult objResult = new BizResult();
            // The same probe as TestMysqlNet, sent through AliSrvProxy instead.
            objResult = AliSrvProxy.WebRequest(pubQueryModel.qm100119, objsys);
            return objResult.bResult;
        }

        /// <summary>
        /// 检测服务器网络
        /// </summary>
        /// <returns></returns>
        public static bool TestNet()
        {
            sys_systemParam objsys = new sys_systemParam();
            objsys.bizType = BizType.MySQLParam;
            BizResult objResult = new BizResult();
            // This probe picks the service from IsCloudModel, so it tests whichever side the
            // program currently uses.
            if (SysParam.IsCloudModel == true)
            {
                objResult = AliSrvProxy.WebRequest(pubQueryModel.qm100119, objsys);
            }
            else
            {
                objResult = PosProxy.WebRequest(pubQueryModel.qm100119, objsys);
            }
            return objResult.bResult;
        }

        /// <summary>
        /// Address shared by TestNet(string) and the InstanceSvr getter. It holds the last address
        /// passed to TestNet(string).
        /// </summary>
        static string url = string.Empty;
        /// <summary>
        /// 检测服务器网络byurl
        /// </summary>
        /// <returns></returns>
        public static bool TestNet(string svrAddr)
        {
            // Must be set before WebRequest, because InstanceSvr reads url while building the
            // client.
            url = svrAddr;
            sys_systemParam objsys = new sys_systemParam();
            objsys.bizType = BizType.MySQLParam;
            BizResult objResult = new BizResult();
            objResult = Common.WebRequest(pubQueryModel.qm100119, objsys);
            return objResult.bResult;
        }

        public static BizResult WebRequest(pubQueryModel action, IParam param)
        {
            BizResult bizrs = new BizResult();
            string webResult = string.Empty;
            string strData = string.Empty;
            try
            {
                // The parameter object is sent as JSON text, and a JSON reply is parsed back into
                // a BizResult.
                strData = JsonHelp.ToString(param);
                var svr = InstanceSvr;
                try
                {
                    // If InstanceSvr returned null, this call throws. The general catch below
                    // turns that into bResult false with the exception's message.
                    webResult = svr.Request(action, strData);
                }
                finally
                {
                    // Every call gets a fresh client and aborts it afterwards, so no connection
                    // outlives a single request.
                    if (svr != null)
                        svr.Abort();
                }
                // A blank reply leaves the freshly built BizResult unchanged instead of trying to
                // parse it.
                if (!string.IsNullOrWhiteSpace(webResult))
                    bizrs = JsonHelp.ToObject<BizResult>(webResult);
            }
            catch (WebException ex)
            {
                // Network-level failures get the fixed message "网络异常"; any other exception passes
                // its own message through.
                bizrs.bResult = false;
                bizrs.errMsg = "网络异常";
                Log.WriteLog(typeof(PosProxy), ex);
            }
            catch (Exception ex)
            {
                bizrs.bResult = false;
                bizrs.errMsg = ex.Message;
                Log.WriteLog(typeof(PosProxy), ex);
            }
            return bizrs;
        }

        static MILELOR.SrvProxy.PosService.PosSrvClient _instanceSvr;

        /// <summary>
        /// Each get builds a new client for the current url. If construction throws, null is
        /// returned, which leads to an exception that WebRequest catches.
        /// </summary>
        static MILELOR.SrvProxy.PosService.PosSrvClient InstanceSvr
        {
            get
            {
                string strSvrUri = url;
                // This three-second value is used for the receive, open, send and close timeouts,
                // so a probe to an unreachable address gives up quickly.
                int iOutTime = 3;
                try
                {
                    System.ServiceModel.BasicHttpBinding bind = new System.ServiceModel.BasicHttpBinding();
                    bind.ReceiveTimeout = new TimeSpan(0, 0, iOutTime);
                    bind.OpenTimeout = new TimeSpan(0, 0, iOutTime);
                    bind.SendTimeout = new TimeSpan(0, 0, iOutTime);
                    bind.CloseTimeout = new TimeSpan(0, 0, iOutTime);
                    //解决请求大数据时报错设置
                    bind.MaxReceivedMessageSize = 256548536;
                    // The string and array quotas are raised to Int32.MaxValue so that large
                    // replies are not rejected while they are read.
                    bind.ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas()
                    {
                        MaxArrayLength = Int32.MaxValue,
                        MaxStringContentLength = Int32.MaxValue
                    };
                    // The static field is overwritten on every get, so it only ever refers to the
                    // most recently built client.
                    _instanceSvr = new MILELOR.SrvProxy.PosService.PosSrvClient(bind, new System.ServiceModel.EndpointAddress(strSvrUri));
                }
                catch (Exception ex)
                {
                    _instanceSvr = null;
                    Log.WriteLog(typeof(PosProxy), ex);
                }
                return _instanceSvr;
            }
        }

        #region 获取本地服务系统参数
        /// <summary>
        /// 获取系统参数
        /// 无缓存机制
        /// </summary>
        /// <param name="sysid"></param>
        /// <returns></returns> 
        public static string GetValue(int softid, string sysid)
        {
            // sResult stays empty when the server reports failure or an exception occurs, so
            // callers get "" in those cases.
            BizResult objResult = new BizResult();
            String sResult = string.Empty;
            // The key joins a fixed prefix with the id; for example, sysid "P01" gives
            // "BizSystem.GetValue" + "P01". This method only writes under that key and never reads
            // it, so every call still queries the server.
            string cacheKey = "BizSystem.GetValue" + sysid;
            sys_systemParam objsys = new sys_systemParam();
            try
            {
                objsys.softid = softid;
                // The branch number is always sent empty.
                objsys.branchNo = "";
                objsys.bizType = BizType.Bi_param;
                objsys.sys_id = sysid;

                if (SysParam.IsCloudModel == true)
                {
                    objResult = AliSrvProxy.WebRequest(pubQueryModel.qm100119, objsys);
                }
                else
                {
                    objResult = PosProxy.WebRequest(pubQueryModel.qm100119, objsys);
                }
                if (objResult.bResult)
                {
                    sResult = objResult.oResult.ToStringEx();
                    // A blank server value is cached as the text "null", which keeps it apart from
                    // a real value; the method itself still returns the blank string.
                    if (string.IsNullOrWhiteSpace(sResult))
                        DataCache.SetCache(cacheKey, "null");
                    else
                        DataCache.SetCache(cacheKey, sResult);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Common), ex);
            }
            return sResult;
        }
        #endregion
    }
}
