/*
 * Talks to a remote licence server over HTTP. GetToken and GetJhInfo each build a WebClient query
 * string with softId, an action name, a key and a value passed through HashEncode.DePwd under the
 * md5 parameter. Each POSTs an empty body and parses the UTF-8 reply as JSON into a result object.
 * Both get the server address from GetLicenceUrl, which reads it from an XML file under the web
 * application and then serves it from a shared cache. Failures inside either request are logged
 * and returned as an object rather than thrown.
 */
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
using System.Data;
using System.IO;
using System.Xml;

namespace MILELOR.Food.BLL.ZalmeRia.System
{
    class BizLicenceSrv
    {
        /// <summary>
        /// GetToken sends this key as sKey and also appends it last to the string passed to DePwd
        /// for the md5 value.
        /// </summary>
        private static string GetSKey
        {
            get { return "YOUR_LICENCE_SKEY"; }
        }

        /// <summary>
        /// Any exception, including the generic one GetLicenceUrl throws when the address cannot be
        /// loaded, gives bResult false and a fixed connection-error message in errMsg. On success
        /// the object made here is replaced by whatever the JSON reply deserializes to.
        /// </summary>
        public static GettokenResult GetToken(string softId, int itemId, string isfast)
        {
            GettokenResult result = new GettokenResult();
            result.bResult = false;
            try
            {
                global::System.Net.WebClient Client = new global::System.Net.WebClient();
                Client.QueryString.Add("softId", softId);
                Client.QueryString.Add("isfast", isfast);
                Client.QueryString.Add("action", "server/getToken");
                Client.QueryString.Add("sKey", GetSKey);
                // The md5 value is DePwd of softId, the action name, isfast and the key, joined in
                // that order with no separator.
                Client.QueryString.Add("md5", HashEncode.DePwd(Utils.ToStringEx(softId) + "server/getToken" + isfast + GetSKey));
                result = JsonHelp.ToObject<GettokenResult>(global::System.Text.Encoding.UTF8.GetString(Client.UploadData(new Uri(GetLicenceUrl(itemId)), "POST", global::System.Text.Encoding.UTF8.GetBytes(""))));
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = "连接验证服务器异常";
                Log.WriteLog(typeof(BizLicenceSrv), ex);
            }
            return result;
        }

        /// <summary>
        /// Every failure path ends in one generic exception, so callers never see the inner cause,
        /// which only goes to the debug log. A success is cached under a fixed key, and later calls
        /// skip the file.
        /// </summary>
        private static string GetLicenceUrl(int itemId)
        {
            string LicenceUrl = string.Empty;
            try
            {
                string CacheKey = "BWCache_LicenceUrl";
                LicenceUrl = Utils.ToStringEx(MILELOR.Utility.BWSimpleCache.DataCache.GetCache(CacheKey));
                // Together with the next check, any non-empty cached string is returned without
                // reading the file.
                if (!string.IsNullOrWhiteSpace(LicenceUrl))
                {
                    return LicenceUrl;
                }

                if (!string.IsNullOrEmpty(LicenceUrl))
                {
                    return LicenceUrl;
                }

                string strFilePath = "~/file/LicenceConfig/licence.xml";
                // MapPath goes through HttpContext.Current, so this needs a live HTTP request;
                // outside one, the exception is caught below and rethrown as the generic error.
                string path = global::System.Web.HttpContext.Current.Request.MapPath(strFilePath);
                try
                {
                    if (!File.Exists(path))
                        throw new Exception("授权 配置文件不存在!");
                    XmlDocument XmlDoc = new XmlDocument();
                    // With no resolver, loading does not fetch external DTDs or entities that the
                    // file refers to.
                    XmlDoc.XmlResolver = null;
                    XmlDoc.Load(path);

                    // The address must sit in the url attribute of a licence element whose name
                    // attribute is LicenceUrl.
                    XmlNode DBConnectNode = XmlDoc.SelectSingleNode("//ArrayOfLicenceConfiguration/LicenceConfiguration/licence[@name = 'LicenceUrl']");
                    if (DBConnectNode == null)
                        throw new Exception("授权 配置文件 尚未配置节点[licence]");
                    // A matching node with no url attribute throws here and is reported as the XML
                    // load error.
                    LicenceUrl = DBConnectNode.Attributes["url"].Value;
                }
                catch (Exception ex)
                {
                    Log.WriteDebug(typeof(BizLicenceSrv), ex);
                    throw new Exception("加载licenceXML错误");
                }
                if (string.IsNullOrEmpty(LicenceUrl))
                    throw new Exception("DBConfig 配置文件 中节点[licence]尚未配置连接串");

                // Only a non-empty address reaches the cache, so a missing or bad file is read
                // again on the next call.
                MILELOR.Utility.BWSimpleCache.DataCache.SetCache(CacheKey, LicenceUrl);
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizLicenceSrv), ex);
                throw new Exception("获取收取服务器接口URL异常");
            }
            return LicenceUrl;
        }

        /// <summary>
        /// Sends param serialized to JSON as regInfo, with the caller's token as sKey. Unlike
        /// GetToken, the md5 value covers only softid, the action and regInfo. The address comes
        /// from GetLicenceUrl with param.item_id. On any exception the error is logged and the
        /// empty sys_jhParam made at the top is returned with nothing set on it.
        /// </summary>
        public static sys_jhParam GetJhInfo(string token, sys_jhParam param)
        {
            sys_jhParam regResult = new sys_jhParam();

            try
            {
                string regInfo = JsonHelp.ToString(param);
                global::System.Net.WebClient Client = new global::System.Net.WebClient();
                Client.QueryString.Add("softId", Utils.ToStringEx(param.softid));
                Client.QueryString.Add("action", "server/getjh");
                Client.QueryString.Add("sKey", token);
                Client.QueryString.Add("regInfo", regInfo);
                Client.QueryString.Add("md5", HashEncode.DePwd(Utils.ToStringEx(param.softid) + "server/getjh" + regInfo));

                regResult = JsonHelp.ToObject<sys_jhParam>(global::System.Text.Encoding.UTF8.GetString(Client.UploadData(new Uri(GetLicenceUrl(param.item_id)), "POST", global::System.Text.Encoding.UTF8.GetBytes(""))));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizLicenceSrv), ex);
            }
            return regResult;

        }

    }
}
