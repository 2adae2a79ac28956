/*
 * Shared static helpers: hashing, a key/value text file store, operator login, focused-control
 * lookup, closing on-screen keyboard forms, reading system parameters, connectivity probes and
 * reading the program version. LocalLogin, GetValue and TestNet() choose AliSrvProxy or PosProxy
 * from the shared SysParam.IsCloudModel flag, while TestMysqlNet and TestAliNet each call one side
 * directly. TestNet(string) stores an address in the static url field, and every later WebRequest
 * call builds a fresh client for that stored address through InstanceSvr. Failures are logged and
 * turned into empty, default or false results rather than thrown.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.SrvProxy.PosService;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Windows.Forms;

namespace MILELOR.Food.DesignatedDishes.BLL
{
    public static class Common
    {
        /// <summary>
        /// Holds the client built by the most recent InstanceSvr read; each read replaces it, so no
        /// client is reused across calls.
        /// </summary>
        private static PosSrvClient _instanceSvr;

        #region 获取MD5码

        /// <summary>
        /// 获取MD5码
        /// </summary>
        /// <param name="ConvertString"></param>
        /// <returns></returns>
        public static string GetMD5(string ConvertString)
        {
            // The input is encoded with the system default encoding, so non-ASCII text can hash
            // differently where that encoding differs.
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            var t = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(ConvertString));
            StringBuilder sBuilder = new StringBuilder();
            foreach (var b in t)
            {
                // Each byte becomes two lowercase hex digits, so the result is always 32
                // characters; for example byte 0x0A is written as "0a".
                sBuilder.Append(b.ToString("x2"));
            }
            return sBuilder.ToStringEx();
        }
        #endregion

        #region   URL文件保存与读取
        /// <summary>
        /// URL文件保存
        /// </summary>
        /// <param name="Url">文件目录</param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SaveToConfigure(string Url, string key, string value)
        {
            try
            {
                // An empty path or key does nothing. An empty value is written and read back as an
                // empty string.
                if (string.IsNullOrEmpty(Url) || string.IsNullOrEmpty(key))
                {
                    return;
                }
                // The whole file is rebuilt in memory: each stored pair is written as a key line
                // and then a value line, with the new value substituted for a matching key.
                string strkey = string.Empty;
                Dictionary<string, string> dic;
                dic = GetToConfigure(Url);
                foreach (var k in dic)
                {
                    if (k.Key == key)
                        strkey = strkey + "\r\n" + k.Key + "\r\n" + value;
                    else
                        strkey = strkey + "\r\n" + k.Key + "\r\n" + k.Value;
                }
                // A key not yet present is appended at the end; for example, a file holding a=1
                // plus SaveToConfigure(url, "b", "2") produces "\r\na\r\n1\r\nb\r\n2".
                if (!dic.ContainsKey(key))
                {
                    strkey = strkey + "\r\n" + key + "\r\n" + value;
                }
                // FileMode.Create truncates an existing file, so the text written below fully
                // replaces the old contents.
                FileStream fs1 = new FileStream(Url, FileMode.Create);//可以指定盘符，也可以指定任意文件名，如果没有此文件，则会自动创建文件，
                // This encoding matches the one GetToConfigure reads with; the two must stay the
                // same for non-ASCII keys and values to round-trip.
                byte[] bt = Encoding.Default.GetBytes(strkey);//将需要写入文件的数据转化为默认编码的字节数组。
                fs1.Write(bt, 0, bt.Length);//开始写入
                fs1.Flush();//清空缓冲区
                fs1.Close();//关闭文件
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Common), ex);
            }
        }
        /// <summary>
        /// URL文件读取
        /// </summary>
        /// <param name="Url">文件目录</param>
        public static Dictionary<string, string> GetToConfigure(string Url)
        {
            try
            {
                // A missing file counts as an empty store, which is how SaveToConfigure starts a
                // new file on first use.
                if (!File.Exists(Url))
                {
                    return new Dictionary<string, string>();
                }
                Dictionary<string, string> dic = new Dictionary<string, string>();
                StreamReader sr = new StreamReader(Url, Encoding.Default);
                String line;
                string key = string.Empty;
                string value = string.Empty;
                // Lines are paired: a line read while no key is pending becomes the key, and the
                // next line becomes its value. Because saved text begins with "\r\n", the first
                // line read is empty and leaves the key empty, so it is skipped. A duplicate key
                // keeps its first value.
                while ((line = sr.ReadLine()) != null)
                {
                    if (string.IsNullOrEmpty(key))
                    {
                        key = line;
                    }
                    else
                    {
                        value = line;
                        if (!dic.ContainsKey(key))
                        {
                            dic.Add(key, value);
                        }
                        key = string.Empty;
                        value = string.Empty;
                    }
                }
                // An empty value saved last leaves its key as the file's last line.
                if (!string.IsNullOrEmpty(key) && !dic.ContainsKey(key))
                {
                    dic.Add(key, value);
                }
                sr.Close();
                return dic;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Common), ex);
                // Read errors yield an empty store instead of an exception.
                return new Dictionary<string, string>();
            }
        }
        #endregion  

        #region 上下级通讯

        #region  登录服务器
        /// <summary>
        /// 登录服务器登录
        /// </summary>
        /// <param name="userinfo"></param>
        /// <returns></returns>
        public static LoginUserResult LocalLogin(LoginUserParam userinfo)
        {
            // The result starts as a failure with a generic message; only a matching operator
            // record sets bResult to true, and an exception leaves this default in place.
            LoginUserResult result = new LoginUserResult();
            result.bResult = false;
            result.errMsg = "登录失败";
            sys_operParam user = new sys_operParam();
            try
            {
                user.bizType = BizType.COMM;
                user.softid = (userinfo.iSoftid).ToIntEx();
                user.oper_id = userinfo.sUserId;
                user.oper_pw = userinfo.sUserPwd;
                user.branch_no = userinfo.sBranch_no;
                user.iPageSize = -1;
                PageQueryResult<sys_operParam> list = null;
                if (SysParam.IsCloudModel)
                {
                    list = AliSrvProxy.WebRequestQuery<sys_operParam>(pubQueryModel._100125, user);
                }
                else
                {
                    list = PosProxy.WebRequestQuery<sys_operParam>(pubQueryModel._100125, user);
                }
                List<sys_operParam> lstOper = list.LstResult;
                if (lstOper != null && lstOper.Count > 0)
                {
                    // Only the first returned operator is used; the loop breaks after copying its
                    // fields.
                    foreach (var oper in lstOper)
                    {
                        result.bResult = true;
                        result.softid = oper.softid;
                        result.operid = oper.oper_id;
                        result.sBranch_no = oper.branch_no;
                        result.sGrant = oper.sGrant;
                        result.sGrantValue = oper.sGrantValue;
                        result.branch_addr = oper.branch_addr;
                        result.branch_name = oper.branch_name;
                        result.MenuType = oper.menu_type;
                        break;
                    }
                    // The branch number given at login must equal the operator's stored branch
                    // number exactly, with no trimming; a mismatch returns a failure naming the
                    // entered branch.
                    if (user.branch_no != result.sBranch_no)
                    {
                        result.errMsg = "操作员不属于划菜间机构" + user.branch_no;
                        result.bResult = false;
                        return result;
                    }
                }
                else
                {
                    // With no records, the service's own error message is used when present,
                    // otherwise a wrong-password message, and error code "1005" is set.
                    result.errMsg = (list.errMsg == null) ? "用户密码错误!" : list.errMsg;
                    result.sErrCode = 1005.ToStringEx();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Common), ex);
            }
            return result;
        }

        #endregion
        #region 获取当前获得焦点的控件
        /// <summary>
        /// 获取当前获得焦点的控件
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public static Control GetActivity(Control.ControlCollection control)
        {
            // Searches depth first in collection order. PanelEx containers are searched through
            // their children only and are never returned themselves, other controls are returned
            // when focused, and controls nested in other container types are not searched. Returns
            // null when nothing focused is found.
            foreach (Control item in control)
            {
                if (item is PanelEx)
                {
                    Control c1 = GetActivity(item.Controls);
                    if (c1 != null)
                    {
                        return c1;
                    }
                }
                else if (item.Focused)
                {
                    return item;
                }
            }
            return null;
        }
        #endregion
        #region  登录界面获取键盘数据

        #region  显示数字键盘
        /// <summary>
        /// 判断数字键盘窗体是否开启，如果开启的话关闭
        /// </summary>
        /// <returns></returns>
        public static bool FrmNumKeyBoardClose()
        {
            // Forms are looked up by their Name in Application.OpenForms; the return value tells
            // whether a keyboard was open and has now been closed.
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
                return true;
            }
            else
                return false;
        }
        #endregion

        #region  显示字符键盘
        /// <summary>
        /// 判断字符键盘窗体是否开启，如果开启的话关闭
        /// </summary>
        /// <returns></returns>
        public static bool FrmKeyBorad()
        {
            // Follows the same pattern as FrmNumKeyBoardClose, keyed on the form name
            // "FrmKeyBorad".
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            else
                return false;
        }
        #endregion

        #endregion

        #region 获取参数值
        /// <summary>
        /// 获取云端+门店的参数值
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sysid"></param>
        /// <returns></returns>
        public static String GetValue(int softid, String sysid)
        {
            BizResult result = new BizResult();
            String value = String.Empty;

            // Successful reads are cached under this key, and a blank value is stored as the
            // four-character text "null" rather than as an empty string.
            string sKeyParam = "BizSystem.GetValue" + sysid;
            sys_systemParam sysparam = new sys_systemParam();
            try
            {
                sysparam.softid = softid;
                sysparam.branchNo = "";
                sysparam.bizType = BizType.DX009;
                sysparam.sys_id = sysid;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel._100119, sysparam);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel._100119, sysparam);
                }

                // On a failed request the cache is left unchanged and an empty string is returned,
                // the same as for a blank value, so the return value alone cannot tell the two
                // apart.
                if (result.bResult)
                {
                    value = result.oResult.ToStringEx();

                    if (string.IsNullOrWhiteSpace(value))
                        MILELOR.Utility.BWSimpleCache.DataCache.SetCache(sKeyParam, "null");
                    else
                        MILELOR.Utility.BWSimpleCache.DataCache.SetCache(sKeyParam, value);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Common), ex);
            }
            return value;

        }


        /// <summary>
        /// 搜索服务器中心服务器是否通畅
        /// </summary>
        /// <returns></returns>
        public static Boolean TestMysqlNet()
        {
            // Sends the same system request used by the other probes; only bResult is checked and
            // any returned data is ignored.
            sys_systemParam sysparam = new sys_systemParam();
            sysparam.bizType = BizType.DX058;

            BizResult result = new BizResult();
            result = PosProxy.WebRequest(pubQueryModel._100119, sysparam);
            return result.bResult;
        }

        /// <summary>
        /// 搜索服务器中心服务器是否通畅
        /// </summary>
        /// <returns></returns>
        public static Boolean TestAliNet()
        {
            // Identical to TestMysqlNet except that it probes AliSrvProxy, which lets SetIsCould
            // test each service regardless of the current mode.
            sys_systemParam sysparam = new sys_systemParam();
            sysparam.bizType = BizType.DX058;

            BizResult result = new BizResult();
            result = AliSrvProxy.WebRequest(pubQueryModel._100119, sysparam);
            return result.bResult;
        }
        /// <summary>
        /// Probes whichever service the current SysParam.IsCloudModel flag selects.
        /// </summary>
        public static Boolean TestNet()
        {
            sys_systemParam sysparam = new sys_systemParam();
            sysparam.bizType = BizType.DX058;

            BizResult result = new BizResult();
            if (SysParam.IsCloudModel)
            {
                result = AliSrvProxy.WebRequest(pubQueryModel._100119, sysparam);
            }
            else
            {
                result = PosProxy.WebRequest(pubQueryModel._100119, sysparam);
            }
            return result.bResult;
        }
        public static Boolean TestNet(String svrAddr)
        {
            // Stores the address in the shared url field before the request; every later
            // WebRequest call also goes to this address until TestNet(string) is called again.
            url = svrAddr;
            sys_systemParam sysparam = new sys_systemParam();
            sysparam.bizType = BizType.DX058;
            BizResult result = new BizResult();
            result = WebRequest(pubQueryModel._100119, sysparam);
            return result.bResult;
        }


        private static string url = String.Empty;

        /// <summary>
        /// Serializes param to JSON, sends it with the action through a newly built PosSrvClient,
        /// and parses a non-blank reply as a BizResult. A blank reply returns the freshly
        /// constructed result unchanged. A WebException yields the message "网络异常" and other
        /// exceptions their own message, both with bResult false.
        /// </summary>
        public static BizResult WebRequest(pubQueryModel action, IParam param)
        {
            BizResult result = new BizResult();
            string sResult = string.Empty;
            string sPostParam = string.Empty;
            PosSrvClient svr = null;
            try
            {
                sPostParam = JsonHelp.ToString(param);
                svr = InstanceSvr;
                sResult = svr.Request(action, sPostParam);
                if (!string.IsNullOrWhiteSpace(sResult))
                    result = JsonHelp.ToObject<BizResult>(sResult);
            }
            catch (WebException exw)
            {
                result.bResult = false;
                result.errMsg = "网络异常";
                Log.WriteLog(typeof(PosProxy), exw);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(PosProxy), ex);
            }
            finally
            {
                // The client is closed after every call; if Close throws, as it does on a faulted
                // channel, Abort releases it instead so the finally block does not throw.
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
        /// Every read builds a new client with a 3-second timeout on open, send, receive and close,
        /// so an unreachable address fails quickly. If construction throws, null is returned, which
        /// leads to an exception that WebRequest catches.
        /// </summary>
        private static PosSrvClient InstanceSvr
        {
            get
            {
                // This local copy shadows the static url field of the same name.
                string url = Common.url;
                //HttpBinding time out
                int timeout = 3 * 1000;
                try
                {
                    BasicHttpBinding binding = new BasicHttpBinding();
                    binding.ReceiveTimeout = TimeSpan.FromMilliseconds(timeout);
                    binding.OpenTimeout = TimeSpan.FromMilliseconds(timeout);
                    binding.SendTimeout = TimeSpan.FromMilliseconds(timeout);
                    binding.CloseTimeout = TimeSpan.FromMilliseconds(timeout);
                    binding.MaxReceivedMessageSize = 256548536;
                    // Reader quotas are raised to int.MaxValue so large arrays and strings in
                    // replies are not rejected by the reader limits.
                    binding.ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas() { MaxArrayLength = int.MaxValue, MaxStringContentLength = int.MaxValue };
                    _instanceSvr = new PosSrvClient(binding, new EndpointAddress(url));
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


        #region  获取本地程序协议版本
        /// <summary>
        /// 获取本地程序协议版本
        /// </summary>
        /// <returns></returns>
        public static string GetLocalVer()
        {
            // This fallback version is returned when the executable cannot be loaded or read.
            string sVer = "1.0.0.1";
            try
            {
                string sPath = Application.ExecutablePath;
                // LoadFile reads the running executable's own assembly from disk to get its
                // version number.
                Assembly assembly = Assembly.LoadFile(sPath);
                AssemblyName assemblyName = assembly.GetName();
                sVer = assemblyName.Version.ToString();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Common), ex);
            }
            return sVer;
        }
        #endregion

        #endregion
    }
}
