/*
 * Static helpers for the mobile business layer that validate incoming requests, decode connection
 * keys, make outbound HTTP calls and hold lazily loaded configuration objects. ChkRequestData
 * compares an MD5 of the payload with the supplied hash and only then decodes the payload using
 * the first eight characters of the key. Most config getters read an XML file under the
 * application base directory once, keep it in a private static field and return that same instance
 * afterwards, so file edits are not seen until the field is reset. GetFrmServerCfg,
 * GetFrmServerCfgEx and CleanUpgradeInfoCfg can reset their fields. GetHtmlVontentByUrl reports
 * any failure in its result, while UpDataYD does so only for WebException.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.IO;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL
{
    public class BLUitils
    {
        //服务器列表
        private static Server srvCfg = null;
        /// <summary>
        /// Cache for configDown.xml; null means not yet loaded or reset.
        /// </summary>
        private static Server srvDownCfg = null;
        /// <summary>
        /// Loads the same config.xml as srvCfg but into its own field, so GetFrmServerCfg("1") can
        /// reload it without replacing the instance GetServerCfg returns.
        /// </summary>
        private static Server srvFrmCfg = null;
        /// <summary>
        /// Filled by ConfigInstance through LoadCoinfig with a bare file name, unlike the other
        /// fields, which are loaded with a full path.
        /// </summary>
        private static Server configObj = null;
        private static WxAccToken wxSrvCfg = null; //微信access_token 配置信息
        private static DwzAccToken dwzSrvCfg = null;//短网址获取 token配置
        private static UpgradeInfo upgradeSrvCfg = null;//升级检测实体
        private static CheckAllInfo checkAllConfig = null;//CheckAll数量类型
        /// <summary>
        /// Holds the ConfigEx.xml settings with DBUser and DBPwd already decrypted, so callers must
        /// not decrypt them again.
        /// </summary>
        private static PosWebApiSrvConfig srvFrmCfgEx = null;//超级服配置

        /// <summary>
        /// 解析验证请求源数据表
        /// </summary>
        /// <param name="json"></param>
        /// <param name="md5"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static Result ChkRequestData(string json, string md5, string sKey)
        {
            // Starts as a failure, so every path that does not reach the success branch returns
            // bResult false.
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "失败";
            try
            {
                // A null or empty value in any of the three inputs goes to the else branch with
                // ERR_REG_InputParam instead of throwing.
                if (!string.IsNullOrEmpty(json) && !string.IsNullOrEmpty(md5) && !string.IsNullOrEmpty(sKey))
                {
                    //对调整后的结果进行MD5检验
                    //优化消息验证解析问题：data+- 会转义为%2b%2d，连接修改为%2b%5c%
                    string json_1 = json.Replace("-", "+");
                    // The hash is taken over the payload with each '-' changed to '+', so the
                    // client must hash that form; for example a payload "a-b" is hashed as "a+b".
                    string md5Str = MILELOR.Utility.HashEncode.GetMD5(json_1);
                    // Ordinal string equality, so the supplied md5 must match GetMD5's output
                    // exactly, including letter case.
                    if (md5Str == md5)
                    {             
                        //验证登陆是否登陆有效
                        string str = MILELOR.Utility.IOEDString.Out(json,
                                                              sKey.Substring(0, 8));
                        bool flag = true;
                        if (flag)
                        {
                            // On success oResult holds the payload decoded by IOEDString.Out; it
                            // is the original json that gets decoded, not the copy with '+'
                            // substituted.
                            res.bResult = true;
                            res.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(ErrorCode.SUCCESS);
                            res.oResult = str;
                            res.errMsg = "成功";
                        }
                        else
                        {
                            res.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(ErrorCode.USER_NOT_LOGIN);
                            res.errMsg = "用户未正常登陆";
                        }
                    }
                    else
                    {
                        // Both the computed and the supplied hash are logged so a mismatch can be
                        // compared directly.
                        Log.WriteDebug("BLuitils Md5认证错误:" + md5Str + " , 传入：" + md5);
                        res.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(ErrorCode.MD5_ERROR);
                        res.errMsg = "MD5检验码错误";
                    }
                }
                else
                {
                    Log.WriteDebug("BLuitils 用户验证错误请求数据不完整");
                    res.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(ErrorCode.ERR_REG_InputParam);
                    res.errMsg = "用户验证错误请求数据不完整";
                }
            }
            catch (Exception ex)
            {
                // Reached for example when sKey has fewer than eight characters, because
                // Substring(0, 8) then throws; the caller gets ERR_REG_Exp instead of an
                // exception.
                Log.WriteLog(typeof(BLUitils), ex);
                res.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(ErrorCode.ERR_REG_Exp);
                res.errMsg = "用户验证未知异常错误";
            }
            return res;
        }

        /// <summary>
        /// 获取连接码
        /// 返回用户信息
        /// </summary>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static LoginUserParam GetLoginInfo(string sKey)
        {
            // An empty LoginUserParam comes back for a blank key, a key with too few fields and
            // any exception, so callers must check its fields rather than test for null.
            LoginUserParam login = new LoginUserParam();
            try
            {
                //注册时的连接码
                if (string.IsNullOrWhiteSpace(sKey))
                    return login;

                //解Key
                string outValue = HashEncode.DeKey(sKey);
                // The decoded key is a comma-separated list; fields 1 to 3 are read and field 0 is
                // ignored.
                string[] outValues = outValue.Split(',');

                // At least four fields are needed: "x,u1,b7,42" gives sUserId "u1", sBranch_no
                // "b7" and iSoftid 42, while "x,u1,b7" leaves login empty.
                if (outValues.Length > 3)
                {
                    // Convert.ToInt32 throws on non-numeric text and the catch logs it; no field
                    // of login has been assigned yet at that point, so all of them stay unset.
                    int? iSoftid = Convert.ToInt32(outValues[3]);//软件授权id
                    login.iSoftid = iSoftid;
                    login.sUserId = outValues[1];//动态口令那里取的 所以  这里取得是软件授权key
                    login.sBranch_no = outValues[2]; //登陆的门店
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUitils), ex);
            }

            return login;
        }

        /// <summary>
        /// 出货单获取进货单号 （移动端业务员）。
        /// </summary>
        /// <param name="requestParam"></param>
        /// <returns></returns>
        public static string GetJhNo(RequestParam requestParam)
        {
            // Serializes a fixed successful Result whose oResult is "01"; requestParam is not
            // read.
            string rdata = JsonHelp.ToString(new Result()
            {
                oResult = "01",
                bResult = true,
                errMsg = "获取成功"
            });

            return rdata;
        }

        /// <summary>
        /// 获取最大门店网点分配的单号
        /// </summary>
        /// <param name="requestParam"></param>
        /// <returns></returns>
        public static string GetSheetNO(RequestParam requestParam)
        {
            // Returns a fixed successful Result with oResult "1" regardless of requestParam.
            string rdata = JsonHelp.ToString(new Result()
            {
                oResult = "1",
                bResult = true,
                errMsg = "成功"
            });
            return rdata;
        }

        /// <summary>
        /// 检验出货单号与进退货商品(处理业务员出货单单时)对应的批发商门店,是否一致。
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string GetMaxSheet_No(RequestParam param)
        {
            // Returns the same fixed successful Result as GetSheetNO; param is not read.
            string rdata = JsonHelp.ToString(new Result()
            {
                oResult = "1",
                bResult = true,
                errMsg = "成功"
            });
            return rdata;
        }

        /// <summary>
        /// 根据Url路径获取函数页面内容
        /// </summary>
        /// <param name="url"></param>
        public static ExeResult GetHtmlVontentByUrl(string url, int timeout)
        {
            // The default result is a failure, and status becomes true only after the body has
            // been read.
            ExeResult result = new ExeResult() { status = false, message = "请求注册服务器失败！" };

            try
            {
                HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(url);
                // HttpWebRequest.Timeout is in milliseconds, so timeout must be given in
                // milliseconds.
                objRequest.Timeout = timeout;
                // Sets the process-wide connection limit, which affects every later request and
                // not only this one.
                System.Net.ServicePointManager.DefaultConnectionLimit = 100;
                // The connection is closed after the response instead of being kept open for
                // reuse.
                objRequest.KeepAlive = false;

                // GetResponse throws WebException on error status codes and timeouts, and the
                // outer catch stores its text in message; message therefore holds either the body
                // or an error, depending on status.
                HttpWebResponse objResponse = (HttpWebResponse)objRequest.GetResponse();
                try
                {
                Stream objStream = objResponse.GetResponseStream();
                if (objStream != null)
                {
                    StreamReader objSreader = new StreamReader(objStream, Encoding.UTF8);
                    // The body is decoded as UTF-8 whatever charset the server declares.
                    result.message = objSreader.ReadToEnd();
                    result.status = true;
                    objSreader.Close();
                    objSreader.Dispose();
                    objStream.Close();
                    objStream.Dispose();
                }
                }
                finally
                {
                // This runs even when reading the stream throws, so the response is closed before
                // the outer catch records the error.
                objResponse.Close();
                objResponse = null;
                }
            }
            catch (Exception e)
            {
                result.message = "请求注册服务器：" + e.Message;
                Log.WriteLog(typeof(BLUitils), e);
            }

            return result;

        }

        /// <summary>
        /// 获取配置文件内容
        /// </summary>
        /// <returns></returns>
        public static Server GetServerCfg()
        {
            // Loaded once from config.xml under the application base; if the load yields null, the
            // next call tries again.
            if (srvCfg == null)
                srvCfg = MILELOR.Utility.Xml.Load<Server>(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "config.xml");

            return srvCfg;
        }
        
        
        /// <summary>
        /// 获取下载配置文件内容
        /// </summary>
        /// <returns></returns>
        public static Server GetServerDownCfg()
        {
            // Same lazy pattern as GetServerCfg, but with its own file and field.
            if (srvDownCfg == null)
                srvDownCfg = MILELOR.Utility.Xml.Load<Server>(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "configDown.xml");

            return srvDownCfg;
        }
        
        /// <summary>
        /// 获取前端配置文件内容
        /// </summary>
        /// <returns></returns>
        public static Server GetFrmServerCfg(string type="0")
        {
            // Passing "1" drops the cached object so the file is read again; any other value,
            // including the default "0", reuses the cache.
            if(type=="1")
            {
                srvFrmCfg = null; 
            }

            if (srvFrmCfg == null)
                srvFrmCfg = MILELOR.Utility.Xml.Load<Server>(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "config.xml");

            return srvFrmCfg;
        }

        /// <summary>
        /// 获取客户类型配置文件内容
        /// </summary>
        public static Server ConfigInstance
        {
            get
            {
                // LoadCoinfig gets only "Config.xml" with no directory, so where the file is found
                // depends on that loader.
                if (configObj == null)
                {
                    configObj = MILELOR.Utility.Xml.LoadCoinfig<Server>("Config.xml");
                }
                return configObj;
            }
        }



        /// <summary>
        /// 获取微信配置文件信息
        /// </summary>
        /// <returns></returns>
        public static WxAccToken GetWxServerCfg()
        {
            // Loaded once from wxConfig.xml; nothing in this class resets this field.
            if (wxSrvCfg == null)
                wxSrvCfg = MILELOR.Utility.Xml.Load<WxAccToken>(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "wxConfig.xml");

            return wxSrvCfg;
        }

        /// <summary>
        /// 获取短网址配置文件信息
        /// </summary>
        /// <returns></returns>
        public static DwzAccToken GetDwzServerCfg()
        {
            if (dwzSrvCfg == null)
            {
                // Loaded once from dwzConfig.xml and kept for the life of the process unless the
                // field is cleared elsewhere.
                dwzSrvCfg = MILELOR.Utility.Xml.Load<DwzAccToken>(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dwzConfig.xml");
            }

            return dwzSrvCfg;
        }
        
        /// <summary>
        /// 获取升级配置文件内容
        /// </summary>
        /// <returns></returns>
        public static UpgradeInfo GetUpgradeInfoCfg()
        {
            // After CleanUpgradeInfoCfg clears the field, the next call rereads upgradeConfig.xml.
            if (upgradeSrvCfg == null)
            {
                upgradeSrvCfg = MILELOR.Utility.Xml.Load<UpgradeInfo>(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "upgradeConfig.xml");

            }

            return upgradeSrvCfg;
        }


        /// <summary>
        /// 清理更新配置文件
        /// </summary>
        /// <returns></returns>
        public static UpgradeInfo CleanUpgradeInfoCfg()
        {
           // The return value is always null; the only effect is that the next GetUpgradeInfoCfg
           // call reloads the file.
           upgradeSrvCfg = null;

            return upgradeSrvCfg;
        }


        /// <summary>
        /// 获取CheckAll数量类型
        /// </summary>
        /// <returns></returns>
        public static CheckAllInfo GetCheckAllTypeCfg()
        {
            if (checkAllConfig == null)
            {
                // Loaded once from checkAllConfig.xml; this class never resets it.
                checkAllConfig = MILELOR.Utility.Xml.Load<CheckAllInfo>(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "checkAllConfig.xml");
            }

            return checkAllConfig;
        }
        
        /// <summary>
        /// 获取超级服务器配置文件内容
        /// </summary>
        /// <returns></returns>
        public static PosWebApiSrvConfig GetFrmServerCfgEx(string type="0")
        {
            // Passing "1" forces a reload and decryption, as in GetFrmServerCfg.
            if(type=="1")
            {
                srvFrmCfgEx = null; 
            }

            // Works on a local copy, so srvFrmCfgEx receives the object only after its credentials
            // have been decrypted.
            PosWebApiSrvConfig cfg = srvFrmCfgEx;
            if (cfg == null)
            {
                cfg = MILELOR.Utility.Xml.Load<PosWebApiSrvConfig>(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "ConfigEx.xml");
                if (cfg != null)
                {
                    //解密
                    if (!string.IsNullOrWhiteSpace(cfg.DBUser))
                    {
                        // Blank credentials are kept as they are instead of being passed to
                        // Decrypt.
                        cfg.DBUser = MILELOR.Utility.EncryptUtil.Decrypt(cfg.DBUser);
                    }
                    //解密
                    if (!string.IsNullOrWhiteSpace(cfg.DBPwd))
                    {
                        cfg.DBPwd = MILELOR.Utility.EncryptUtil.Decrypt(cfg.DBPwd);
                    }
                }
                // A null load result is stored as well, so the next call tries the load again.
                srvFrmCfgEx = cfg;
            }

            return cfg;
        }

        private static string _getRegURL = string.Empty;
        /// <summary>
        /// 获取注册服务地址
        /// </summary>
        /// <returns></returns>
        public static string getRegURL
        {
            get
            {
                // Web.config is read only while the cached value is blank, so an empty reg_url
                // setting makes every access read the file again.
                if (string.IsNullOrWhiteSpace(_getRegURL))
                {
                    string webConfigPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Web.config");
                    System.Xml.Linq.XDocument document = System.Xml.Linq.XDocument.Load(webConfigPath);
                    var moveElements = document.Element("configuration").Element("appSettings").Elements("add");
                    // First() throws if no add element has the key reg_url, and a missing key or
                    // value attribute causes a NullReferenceException; nothing here catches either
                    // one.
                    _getRegURL = moveElements.Where(p => p.Attribute("key").Value == "reg_url").First().Attribute("value").Value;

                    return _getRegURL;
                }
                else
                    return _getRegURL;
            }
        }

        private static string _getV6RegURL = string.Empty;
        /// <summary>
        /// 获取V6.net远程注册服务地址
        /// </summary>
        /// <returns></returns>
        public static string getV6RegURL
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_getV6RegURL))
                {
                    // A fixed value is set on first access, and nothing in this class changes it
                    // afterwards.
                    _getV6RegURL = "http://demo2.regsrv.example:8027";

                    return _getV6RegURL;
                }
                else
                    return _getV6RegURL;
            }
        }

        /// <summary>
        /// 向远程服务提交数据
        /// </summary>
        /// <returns></returns>
        public static Result UpDataYD(string url, string json, string md5, string key, string action = "")
        {

            Result result_yd = new Result();

            // WebClient.UploadValues sends these four values as a form-urlencoded POST body;
            // action is sent empty when it is not supplied.
            NameValueCollection nc = new NameValueCollection();
            nc.Add("json", json);
            nc.Add("action", action);
            nc.Add("md5", md5);
            nc.Add("key", key);
           
            HttpWebResponse _response = null;
            string strData = string.Empty;
            try
            {
                WebClient wb = new WebClient();
                byte[] res = wb.UploadValues(url, nc);
                // The reply bytes are decoded as UTF-8 before the empty check and deserialization.
                strData = Encoding.UTF8.GetString(res);

                //空判断
                if (string.IsNullOrWhiteSpace(strData))
                {
                    result_yd.bResult = false;
                    result_yd.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(ErrorCode.MSG_Return_NULL);
                    result_yd.errMsg = "远程服务请求返回无数据 ";
                }
                else
                {
                    result_yd = JsonHelp.ToObject<Result>(strData);
                }
            }
            catch (WebException ex)
            {
                //写日志
                Log.WriteLog(typeof(Post), ex.Message + " ,strData:" + strData + ",url:" + url + ",action:" + action);

                // The error body and the Set-Cookie header are read only for logging; ex.Response
                // is null when no response arrived, such as on a timeout, and the inner catch
                // absorbs the resulting exception.
                try
                {
                    _response = (HttpWebResponse)ex.Response;
                    var content = Encoding.UTF8;
                    var reader = new StreamReader(_response.GetResponseStream(), content);
                    var serverReponse = reader.ReadToEnd();
                    var getCookie = _response.Headers.Get("Set-Cookie");
                    Log.WriteLog(typeof(Post), "sr.ReadToEnd():" + serverReponse + " ;  response.Headers: " + getCookie);
                }
                catch (Exception ex2)
                {
                    Log.WriteLog(typeof(Post), ex2.Message);
                }

                // The same MSG_Return_NULL code is used as for an empty reply, so callers can tell
                // the two cases apart only by errMsg.
                result_yd.bResult = false;
                result_yd.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(ErrorCode.MSG_Return_NULL);
                result_yd.errMsg = "远程服务异常：" + ex.Message;
            }

            return result_yd;
        }

        
        public UpgradeInfo GetUpgradeInfo()
        {

            // Builds a new UpgradeInfo from literal version strings, independent of
            // upgradeConfig.xml and of the cached upgradeSrvCfg.
            string server_version_num = "2.16.40.241111";
            //安卓返回兼容版本
            string android_version_z_num = "6.08.16";
            string mobile_version_v_num = "202406061";
            string mobile_version_z_num = "202411111";
            string mobile_version_pd_z_num = "202407122";
            string mobile_version_zd_num = "202402181";

            //------------普通版升级版本号-------------//

            //普通版总部
            string pb_version_zy_num = "Ver.240729.1100";
            //普通版新盟
            string pb_version_zm_num = "Ver.240729.1100";
            string pb_version_fz_num = "Ver.240729.1100";
            string pb_version_zd_num = "Ver.230929.1600";
            //普通版v6升级包标识，升级文件名称以及压缩名称按规范命名
            string pb_version_v10sy_num = "V10.190105.0137";
            string pb_version_bratera_num = "V6230318.1435";
            string pb_version_solneria_num = "V6191018.1435";
            string pb_version_v6yy_num = "V6191018.1435";
            return new UpgradeInfo() { server_version_num = server_version_num, android_version_z_num = android_version_z_num, mobile_version_v_num = mobile_version_v_num, mobile_version_z_num = mobile_version_z_num, mobile_version_pd_z_num = mobile_version_pd_z_num, mobile_version_zd_num = mobile_version_zd_num, pb_version_zy_num = pb_version_zy_num, pb_version_zm_num = pb_version_zm_num, pb_version_fz_num = pb_version_fz_num, pb_version_zd_num = pb_version_zd_num, pb_version_v10sy_num = pb_version_v10sy_num, pb_version_bratera_num = pb_version_bratera_num, pb_version_solneria_num = pb_version_solneria_num, pb_version_v6yy_num = pb_version_v6yy_num };

        }

        //Xml版本检测（配置信息 加密）
        public UpgradeInfo GetUpgradeInfoXml(UpgradeInfo upgradeInfo1)
        {
            // Each field of upgradeInfo1 is decrypted into a new object and the input is left
            // unchanged; a null upgradeInfo1 throws NullReferenceException.
            string server_version_num = EncryptUtil.Decrypt(upgradeInfo1.server_version_num);
            //安卓返回兼容版本
            string android_version_z_num = EncryptUtil.Decrypt(upgradeInfo1.android_version_z_num);
            string mobile_version_v_num = EncryptUtil.Decrypt(upgradeInfo1.mobile_version_v_num);
            string mobile_version_z_num = EncryptUtil.Decrypt(upgradeInfo1.mobile_version_z_num);
            string mobile_version_pd_z_num = EncryptUtil.Decrypt(upgradeInfo1.mobile_version_pd_z_num);
            string mobile_version_zd_num = EncryptUtil.Decrypt(upgradeInfo1.mobile_version_zd_num);

            //------------普通版升级版本号-------------//

            //普通版总部
            string pb_version_zy_num = EncryptUtil.Decrypt(upgradeInfo1.pb_version_zy_num);
            //普通版新盟
            string pb_version_zm_num = EncryptUtil.Decrypt(upgradeInfo1.pb_version_zm_num);
            string pb_version_fz_num = EncryptUtil.Decrypt(upgradeInfo1.pb_version_fz_num);
            string pb_version_zd_num = EncryptUtil.Decrypt(upgradeInfo1.pb_version_zd_num);
            //普通版v6升级包标识，升级文件名称以及压缩名称按规范命名
            string pb_version_v10sy_num = EncryptUtil.Decrypt(upgradeInfo1.pb_version_v10sy_num);
            string pb_version_bratera_num = EncryptUtil.Decrypt(upgradeInfo1.pb_version_bratera_num);
            string pb_version_solneria_num = EncryptUtil.Decrypt(upgradeInfo1.pb_version_solneria_num);
            string pb_version_v6yy_num = EncryptUtil.Decrypt(upgradeInfo1.pb_version_v6yy_num);

            // Fields map one to one by name, the same set GetUpgradeInfo fills, so a field added
            // to UpgradeInfo has to be added in both methods.
            return new UpgradeInfo() { server_version_num = server_version_num, android_version_z_num = android_version_z_num, mobile_version_v_num = mobile_version_v_num, mobile_version_z_num = mobile_version_z_num, mobile_version_pd_z_num = mobile_version_pd_z_num, mobile_version_zd_num = mobile_version_zd_num, pb_version_zy_num = pb_version_zy_num, pb_version_zm_num = pb_version_zm_num, pb_version_fz_num = pb_version_fz_num, pb_version_zd_num = pb_version_zd_num, pb_version_v10sy_num = pb_version_v10sy_num, pb_version_bratera_num = pb_version_bratera_num, pb_version_solneria_num = pb_version_solneria_num, pb_version_v6yy_num = pb_version_v6yy_num };

        }
    }
}
