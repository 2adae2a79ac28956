using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace MILELOR.Food.RowNumber.BLL
{
    /// <summary>
    /// 公共方法：Configure.ini 读写、操作员登录、系统参数与服务检测（与其他餐饮前台程序的 Common 同样做法）
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// MD5加密字符串（32位小写）
        /// </summary>
        public static string GetMD5(string ConvertString)
        {
            var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            var t2 = md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString));
            var sb = new StringBuilder();
            foreach (var b in t2)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToStringEx();
        }

        /// <summary>
        /// 将键值对保存到配置文件（一行键、一行值）
        /// </summary>
        public static void SaveToConfigure(string Url, string key, string value)
        {
            string strTemp = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(Url) || string.IsNullOrEmpty(key))
                {
                    return;
                }
                Dictionary<string, string> dic = GetToConfigure(Url);
                foreach (var d in dic)
                {
                    strTemp = strTemp + "\r\n" + d.Key + "\r\n" + (d.Key == key ? value : d.Value);
                }
                if (!dic.ContainsKey(key))
                {
                    strTemp = strTemp + "\r\n" + key + "\r\n" + value;
                }
                File.WriteAllBytes(Url, Encoding.Default.GetBytes(strTemp));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Common), ex);
            }
        }

        /// <summary>
        /// 读取配置文件的键值对；文件不存在时为空
        /// </summary>
        public static Dictionary<string, string> GetToConfigure(string Url)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            try
            {
                if (!File.Exists(Url))
                {
                    return values;
                }
                string tempKey = string.Empty;
                foreach (string strLine in File.ReadAllLines(Url, Encoding.Default))
                {
                    // A blank line before a key (the file starts with one) is passed over; after
                    // a key it is that key's empty value.
                    if (string.IsNullOrEmpty(tempKey))
                    {
                        tempKey = strLine;
                        continue;
                    }
                    if (!values.ContainsKey(tempKey))
                    {
                        values.Add(tempKey, strLine);
                    }
                    tempKey = string.Empty;
                }
                // An empty value saved last leaves its key as the file's last line.
                if (!string.IsNullOrEmpty(tempKey) && !values.ContainsKey(tempKey))
                {
                    values.Add(tempKey, string.Empty);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Common), ex);
            }
            return values;
        }

        /// <summary>
        /// 操作员登录；操作员须属于所选机构
        /// </summary>
        public static LoginUserResult LocalLogin(LoginUserParam userinfo)
        {
            LoginUserResult result = new LoginUserResult();
            result.bResult = false;
            result.errMsg = "登录失败";
            sys_operParam objParam = new sys_operParam();
            try
            {
                objParam.bizType = BizType.Bi_branch;
                objParam.softid = userinfo.iSoftid.ToIntEx();
                objParam.oper_id = userinfo.sUserId;
                objParam.oper_pw = userinfo.sUserPwd;
                objParam.branch_no = userinfo.sBranch_no;
                objParam.iPageSize = -1;
                PageQueryResult<sys_operParam> objResult = SysParam.IsCloudModel
                    ? AliSrvProxy.WebRequestQuery<sys_operParam>(pubQueryModel.qm100125, objParam)
                    : PosProxy.WebRequestQuery<sys_operParam>(pubQueryModel.qm100125, objParam);
                List<sys_operParam> lstSysOper = objResult.LstResult;
                if (lstSysOper != null && lstSysOper.Count > 0)
                {
                    sys_operParam item = lstSysOper[0];
                    result.bResult = true;
                    result.softid = item.softid;
                    result.operid = item.oper_id;
                    result.sBranch_no = item.branch_no;
                    result.sGrant = item.sGrant;
                    result.sGrantValue = item.sGrantValue;
                    result.branch_addr = item.branch_addr;
                    result.branch_name = item.branch_name;
                    if (objParam.branch_no != result.sBranch_no)
                    {
                        result.errMsg = "操作员不属于机构" + objParam.branch_no;
                        result.bResult = false;
                    }
                }
                else
                {
                    result.errMsg = string.IsNullOrEmpty(objResult.errMsg) ? "用户密码错误!" : objResult.errMsg;
                    result.sErrCode = 1005.ToStringEx();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Common), ex);
            }
            return result;
        }

        /// <summary>
        /// 本地程序版本
        /// </summary>
        public static string GetLocalVer()
        {
            string sResult = "1.0.0.1";
            try
            {
                sResult = System.Reflection.Assembly.LoadFile(System.Windows.Forms.Application.ExecutablePath).GetName().Version.ToString();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Common), ex);
            }
            return sResult;
        }

        /// <summary>
        /// 本地POS服务是否连通
        /// </summary>
        public static bool TestMysqlNet()
        {
            sys_systemParam objsys = new sys_systemParam();
            objsys.bizType = BizType.MySQLParam;
            return PosProxy.WebRequest(pubQueryModel.qm100119, objsys).bResult;
        }

        /// <summary>
        /// 云服务是否连通
        /// </summary>
        public static bool TestAliNet()
        {
            sys_systemParam objsys = new sys_systemParam();
            objsys.bizType = BizType.MySQLParam;
            return AliSrvProxy.WebRequest(pubQueryModel.qm100119, objsys).bResult;
        }

        /// <summary>
        /// 当前模式（本地/云端）的服务是否连通
        /// </summary>
        public static bool TestNet()
        {
            return SysParam.IsCloudModel ? TestAliNet() : TestMysqlNet();
        }

        /// <summary>
        /// 指定地址的POS服务是否连通
        /// </summary>
        public static bool TestNet(string svrAddr)
        {
            sys_systemParam objsys = new sys_systemParam();
            objsys.bizType = BizType.MySQLParam;
            BizResult bizrs = new BizResult();
            try
            {
                System.ServiceModel.BasicHttpBinding bind = new System.ServiceModel.BasicHttpBinding();
                bind.OpenTimeout = bind.SendTimeout = bind.ReceiveTimeout = bind.CloseTimeout = TimeSpan.FromSeconds(3);
                MILELOR.SrvProxy.PosService.PosSrvClient client = new MILELOR.SrvProxy.PosService.PosSrvClient(bind, new System.ServiceModel.EndpointAddress(svrAddr));
                string webResult = client.Request(pubQueryModel.qm100119, JsonHelp.ToString(objsys));
                if (!string.IsNullOrWhiteSpace(webResult))
                    bizrs = JsonHelp.ToObject<BizResult>(webResult);
            }
            catch (Exception ex)
            {
                bizrs.bResult = false;
                Log.WriteLog(typeof(Common), ex);
            }
            return bizrs.bResult;
        }

        /// <summary>
        /// 系统参数值（无缓存读取，结果写入缓存）
        /// </summary>
        public static string GetValue(int softid, string sysid)
        {
            string sResult = string.Empty;
            string cacheKey = "BizSystem.GetValue" + sysid;
            sys_systemParam objsys = new sys_systemParam();
            try
            {
                objsys.softid = softid;
                objsys.branchNo = "";
                objsys.bizType = BizType.Bi_param;
                objsys.sys_id = sysid;
                BizResult objResult = SysParam.IsCloudModel
                    ? AliSrvProxy.WebRequest(pubQueryModel.qm100119, objsys)
                    : PosProxy.WebRequest(pubQueryModel.qm100119, objsys);
                if (objResult.bResult)
                {
                    sResult = objResult.oResult.ToStringEx();
                    DataCache.SetCache(cacheKey, string.IsNullOrWhiteSpace(sResult) ? "null" : sResult);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Common), ex);
            }
            return sResult;
        }
    }
}
