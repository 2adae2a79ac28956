/*
 * Talks to a licence service by HTTP POST to obtain an access token, fetch database connection
 * details and upload usage records. Every request puts its fields in the query string with an
 * empty body and adds an md5 field that DePwd builds from some of those values joined in a fixed
 * order. GetToken runs first: its oResult and itemId feed GetSqlUrl and ActiveUserMonitoring.
 * DTGetSqlUrl chains the token and licence calls into a connection string. Request failures come
 * back as null or an empty string, or are logged, rather than thrown.
 */
using System;
using System.Text;
using MILELOR.Food.Model.Token;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.Token
{
    public class BizToken
    {
        /// <summary>
        /// Endpoint for every request; DTGetSqlUrl overwrites it when given a non-empty address,
        /// and the new value then applies to all later calls on the same instance.
        /// </summary>
        private string Url = "http://licence.example:8099/Licence.ashx";

        public ResultTokenModel GetToken(string softId, string isfast)
        {
            try
            {
                // itemId is sent empty for token requests and is not part of the signature string.
                string itemId = string.Empty;

                string sPostData = string.Empty;
                global::System.Net.WebClient myWebClient = new global::System.Net.WebClient();
                myWebClient.QueryString.Add("softId", softId);
                myWebClient.QueryString.Add("isfast", isfast);
                myWebClient.QueryString.Add("action", "server/getToken");
                myWebClient.QueryString.Add("sKey", "YOUR_SERVICE_KEY");
                myWebClient.QueryString.Add("itemId", itemId);
                // The signature input is softId, the action, isfast and the service key joined
                // with no separators; for softId 12 and isfast 0 it starts with
                // 12server/getToken0.
                myWebClient.QueryString.Add("md5", DePwd(softId + "server/getToken" + isfast + "YOUR_SERVICE_KEY"));
                byte[] PostData = global::System.Text.Encoding.UTF8.GetBytes(sPostData);
                // UploadData with an empty byte array sends a POST whose data sits entirely in the
                // query string.
                byte[] responseData = myWebClient.UploadData(new Uri(Url), "POST", PostData);
                string result = Encoding.UTF8.GetString(responseData);

                Log.WriteDebug("token返回长度：" + result.Length);

                return JsonHelp.ToObject<ResultTokenModel>(result);
            }
            catch (Exception ex)
            {
                // Any network, parse or encoding failure yields null, and nothing is logged.
                return null;
            }
        }

        public SqlServerUrlModel GetSqlUrl(string softId, string isfast, string Token, string itemId)
        {
            try
            {
                // A null or empty itemId falls back to "4" before it is both sent and signed.
                if (string.IsNullOrEmpty(itemId))
                {
                    itemId = "4";
                }
                string sPostData = string.Empty;
                global::System.Net.WebClient myWebClient = new global::System.Net.WebClient();
                myWebClient.QueryString.Add("softId", softId);
                myWebClient.QueryString.Add("isfast", isfast);
                myWebClient.QueryString.Add("action", "server/getlicence");
                myWebClient.QueryString.Add("sKey", Token);
                myWebClient.QueryString.Add("itemId", itemId);
                // Here the token takes the place of the service key in both sKey and the
                // signature, and itemId is appended last.
                myWebClient.QueryString.Add("md5", DePwd(softId + "server/getlicence" + isfast + Token + itemId));
                byte[] PostData = global::System.Text.Encoding.UTF8.GetBytes(sPostData);
                byte[] responseData = myWebClient.UploadData(new Uri(Url), "POST", PostData);
                string result = Encoding.UTF8.GetString(responseData);
                return JsonHelp.ToObject<SqlServerUrlModel>(result);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public void ActiveUserMonitoring(log_posverModel log, string Token, string itemId)
        {
            try
            {
                if (string.IsNullOrEmpty(itemId))
                {
                    itemId = "4";
                }
                // item_ver is overwritten on the caller's log object before serialization, so both
                // the uploaded JSON and the caller's object carry the itemId value.
                log.item_ver = itemId;
                string data = JsonHelp.ToString(log);
                string sPostData = string.Empty;
                global::System.Net.WebClient myWebClient = new global::System.Net.WebClient();
                myWebClient.QueryString.Add("softId", Utils.ToStringEx(log.softid));
                myWebClient.QueryString.Add("action", "server/logposver");
                myWebClient.QueryString.Add("sKey", Token);
                myWebClient.QueryString.Add("itemId", itemId);
                myWebClient.QueryString.Add("regInfo", data);
                // The serialized log is part of the signed string, so regInfo is signed exactly as
                // it is serialized here.
                myWebClient.QueryString.Add("md5", DePwd(Utils.ToStringEx(log.softid) + "server/logposver"   + data + Token + itemId));
                byte[] PostData = global::System.Text.Encoding.UTF8.GetBytes(sPostData);
                byte[] responseData = myWebClient.UploadData(new Uri(Url), "POST", PostData);
                string result = Encoding.UTF8.GetString(responseData);
                var rt = JsonHelp.ToObject<Result>(result);
            }
            catch (Exception ex)
            {
                // Upload failures are only logged; the caller gets no signal.
                Log.WriteLog(typeof(BizToken), "活跃用户监控数据上传失败，错误原因：" + ex?.ToString());
            }
        }

        /// <summary>
        /// Fetches a fresh token with isfast "0" for the log's softid and then uploads; a null log
        /// or a null token reply skips the upload silently.
        /// </summary>
        public void ActiveUserMonitoring(log_posverModel log)
        {
            try
            {
                if (log != null)
                {
                    ResultTokenModel result = GetToken(Utils.ToStringEx(log.softid), "0");
                    if (result != null)
                    {
                        ActiveUserMonitoring(log, result.oResult, result.itemId);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }


        public string DTGetSqlUrl(string softid, string Url)
        {
            try
            {
                if (!string.IsNullOrEmpty(Url))
                {
                    // The address is stored in the field, not just used for this call.
                    this.Url = Url;
                }
                string strcon = string.Empty;
                if (!string.IsNullOrEmpty(softid))
                {
                    ResultTokenModel result = GetToken(softid, "0");
                    if (result != null)
                    {
                        SqlServerUrlModel rt = GetSqlUrl(softid, "0", result.oResult, result.itemId);
                        if (rt != null && rt.dbInfo != null)
                        {
                            // The string takes host and port from dbInfo as server=ip,port, then
                            // the database, login and password, with a fixed application name and
                            // a 360-second connect timeout.
                            strcon = string.Format("server={0},{1};database={2};uid={3};pwd={4} ;Application Name=bwfood;Workstation ID=bwfood;Connection Timeout=360", rt.dbInfo.db_ip, rt.dbInfo.db_port, rt.dbInfo.db_name, rt.dbInfo.db_sa, rt.dbInfo.db_pwd);
                            // A blank database name discards the whole string, so an empty return
                            // means there is no usable connection.
                            if (string.IsNullOrWhiteSpace(rt.dbInfo.db_name))
                            {
                                strcon = string.Empty;
                            }
                            return strcon;
                        }
                    }
                }
                // Empty when softid is empty, the token call fails, or the licence reply lacks
                // dbInfo.
                return strcon;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }

        }

        /// <summary>
        /// Returns empty for null or whitespace input; otherwise it returns the MD5 hash of the
        /// input wrapped in a fixed prefix and suffix, and every request's md5 field comes from
        /// here.
        /// </summary>
        public static string DePwd(string pwd)
        {
            if (string.IsNullOrWhiteSpace(pwd))
            {
                return string.Empty;
            }

            return HashEncode.GetMD5("YOUR_SIGN_PREFIX" + pwd + "YOUR_SIGN_SUFFIX");
        }
    }
}
