/*
 * Screens ASP.NET request data against configured SQL keyword lists, and rejects cross-site or
 * logged-out submissions. GetSqlFilter takes the whole form (for POST) or query string as one
 * lowercased text and loads two '|'-separated term lists from an XML file into DataCache. On the
 * first term that matches, it hands off to GetSqlFilterByAction, which builds a warning reply
 * shaped by the request's Action value. An empty return means the request passed, while
 * PreventSiteOutSend and PreventLogout signal rejection by throwing. GetSafeSqlString produces the
 * marker that IsSafeSqlString recognizes, and a request carrying it in Action2 skips these checks.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml;
using MILELOR.Utility.BWSimpleCache;

namespace MILELOR.Utility
{
    /// <summary>
    /// 安全处理工具条
    /// </summary>
    public class SafeUtil
    {
        /// <summary>
        /// 获取用户提交数据是否存在java sql注入脚本
        /// </summary>
        /// <param name="Request">提交方式Post||Get</param>
        /// <returns>返回处理后的结构</returns>
        public static string GetSqlFilter(HttpRequest Request)
        {
            string ret = "";
            try
            {
                if (Request == null)
                    return ret;
                string pq = "";
                // Form and QueryString turn into their URL-encoded text, so spaces show up as '+'
                // and other separators as %-escapes; the matching below looks for those encoded
                // forms. Lowercasing lets terms match regardless of case.
                if (Request.RequestType.ToUpper() == "POST")
                    pq = Request.Form.ToString().ToLower();
                else
                    pq = Request.QueryString.ToString().ToLower();

                //是否存在sql字符串验证
                if (string.IsNullOrEmpty(pq))
                    return ret;

                // Action is trimmed and lowercased here, so later comparisons are made against
                // lowercased names.
                string Action = Request["Action"] == null ? "" : Request["Action"].ToString().Trim().ToLower();
                //利用secAction判断 如果是系统入口配置的安全串 则跳出验证
                string secAction = Request["Action2"] == null ? "" : Request["Action2"].ToString().Trim().ToLower();
                // This check comes before the referer check and the keyword scan, so a well-formed
                // marker in Action2 bypasses both.
                if (IsSafeSqlString(secAction))
                    return ret;//跳过验证

                //禁止从站点外部提交数据
                PreventSiteOutSend(Request);

                string filter1 = "";
                string filter2 = "";
                string strDependencyXmlPath = "";
                string[] filter1Sq;
                string[] filter2Sq;
                // The filter lists are reloaded only when any of the three cache entries is
                // missing. The first key is tied to the XML file through SetCacheDependency, and
                // if that call returns false the method returns "" without checking the request
                // data.
                if (!((DataCache.GetCache("BWCache_SqlFilter") != null) && (DataCache.GetCache("BWCache_SqlFilter_Filter1") != null) && (DataCache.GetCache("BWCache_SqlFilter_Filter2") != null)))
                {
                    strDependencyXmlPath = AppDomain.CurrentDomain.BaseDirectory + "file/xml/SqlFilter/SqlFilter.xml";
                    if (!DataCache.SetCacheDependency("BWCache_SqlFilter",strDependencyXmlPath))
                        return ret;

                    XmlDocument x = new XmlDocument();
                    x.Load(strDependencyXmlPath);
                    // Each list is the content attribute of a Filter element named Filter1 or
                    // Filter2; a missing element or attribute caches an empty list.
                    XmlNode SqlFilterFilter1 = x.SelectSingleNode("//ArrayOfSqlFilter/Filter[@name = 'Filter1']");
                    filter1 = (SqlFilterFilter1 == null) ? "" : ((SqlFilterFilter1.Attributes["content"] == null) ? "" : SqlFilterFilter1.Attributes["content"].Value);
                    XmlNode SqlFilterFilter2 = x.SelectSingleNode("//ArrayOfSqlFilter/Filter[@name = 'Filter2']");
                    filter2 = (SqlFilterFilter2 == null) ? "" : ((SqlFilterFilter2.Attributes["content"] == null) ? "" : SqlFilterFilter2.Attributes["content"].Value);
                    DataCache.SetCache("BWCache_SqlFilter_Filter1", filter1);
                    DataCache.SetCache("BWCache_SqlFilter_Filter2", filter2);
                }
                // Read from the cache in both cases, so freshly loaded and previously cached lists
                // take the same path.
                filter1 = (DataCache.GetCache("BWCache_SqlFilter_Filter1") == null) ? "" : DataCache.GetCache("BWCache_SqlFilter_Filter1").ToString();
                filter2 = (DataCache.GetCache("BWCache_SqlFilter_Filter2") == null) ? "" : DataCache.GetCache("BWCache_SqlFilter_Filter2").ToString();
                // Entries are separated by '|'; blank entries are skipped in the loops.
                filter1Sq = filter1.Trim().Split('|');
                filter2Sq = filter2.Trim().Split('|');
                foreach (string f1 in filter1Sq)
                {
                    if (string.IsNullOrEmpty(f1.Trim()))
                        continue;
                    // Filter1 terms match only when directly followed by a separator: '+', an
                    // encoded '+', an encoded or raw tab, a space, or a full-width space. With the
                    // term select, the query a=select+name matches through "select+", while
                    // selection does not.
                    if ((pq.IndexOf(f1.Trim().ToLower() + "+") >= 0) ||
                   (pq.IndexOf(f1.Trim().ToLower() + "%2b") >= 0) ||

                   (pq.IndexOf(f1.Trim().ToLower() + "%u3000") >= 0) ||
                   (pq.IndexOf(f1.Trim().ToLower() + "%e3%80%80") >= 0) ||
                   (pq.IndexOf(f1.Trim().ToLower() + "%25e3%2580%2580") >= 0) ||
                   (pq.IndexOf(f1.Trim().ToLower() + "%2509") >= 0) ||
                   (pq.IndexOf(f1.Trim().ToLower() + "%09") >= 0) ||
                   (pq.IndexOf(f1.Trim().ToLower() + " ") >= 0) ||//\u0020空格
                   (pq.IndexOf(f1.Trim().ToLower() + "   ") >= 0) ||//\u00A0用空格
                   (pq.IndexOf(f1.Trim().ToLower() + "\u3000") >= 0) ||//全角空格
                   (pq.IndexOf(f1.Trim().ToLower() + "\t") >= 0))//\u0009用tab键
                    {
                        // The first term producing a non-empty reply ends the scan and is
                        // returned.
                        ret = GetSqlFilterByAction(Request, f1, Action, Request.RequestType);
                        if (!string.IsNullOrEmpty(ret))
                            return ret;
                    }

                }
                foreach (string f2 in filter2Sq)
                {
                    if (string.IsNullOrEmpty(f2.Trim()))
                        continue;
                    // Filter2 terms match as a plain substring anywhere in the encoded text, with
                    // no separator required.
                    if (pq.IndexOf(f2.Trim().ToLower()) >= 0)
                    {
                        ret = GetSqlFilterByAction(Request, f2, Action, Request.RequestType);
                        if (!string.IsNullOrEmpty(ret))
                            return ret;
                    }
                }
            }
            catch (Exception ex) { throw ex; }
            return ret;
        }

        /// <summary>
        /// 验证注入的sql语句 是否存在java脚本
        /// </summary>
        /// <param name="Request">提交方式Post || Get</param>
        /// <param name="Filter">非法字符</param>
        /// <param name="Action">POST提交动作</param>
        /// <param name="RequestType">提交方式</param>
        /// <returns>返回json格式的默认值</returns>
        public static string GetSqlFilterByAction(HttpRequest Request, string Filter, string Action, string RequestType)
        {
            string ret = "";
            try
            {
                Filter = Filter.Trim();
                // Encoded entries are turned back into readable characters for the message; for
                // example, %3b and the double-encoded %253b both show as ";". Entries not listed
                // keep their trimmed text.
                switch (Filter.ToLower())
                {
                    case "*%2f": { Filter = "*/"; break; }
                    case "*%252f": { Filter = "*/"; break; }
                    case "%2f*": { Filter = "/*"; break; }
                    case "%252f*": { Filter = "/*"; break; }
                    case "%40%40": { Filter = "@@"; break; }
                    case "%2540%2540": { Filter = "@@"; break; }
                    case "%253b": { Filter = ";"; break; }
                    case "%3b": { Filter = ";"; break; }
                    case "union+select": { Filter = "union select"; break; }
                }
                string filterMsg = string.Format("警告！请不要使用敏感字符：{1}", RequestType.ToUpper(), Filter);
                // A grid request gets a JSONP reply whose payload is script text that shows the
                // message in an alert.
                if (Action == "GetWebGridResult".ToLower())
                {
                    ret = GetJsonpCallback(Request["callback"]) + "({'v':'alert(\"" + filterMsg + "\");'})";
                    return ret;
                }
                // A login request gets HTML that loads jQuery and redirects to the login page,
                // passing the message in the msg query parameter.
                if (Action == "BWLogin".ToLower())
                {
                    ret = "<script type=\"text/javascript\" src=\"JS/jquery-1.7.1.min.js\"></script>" +
                   "<script type=\"text/javascript\" language=\"javascript\">$(function(){window.location.href=\"/login.aspx?msg=" + filterMsg + "\";});</script>";
                    return ret;
                }
                // Every other Action gets the default object built by
                // UtilityHandler.GetSqlFilterDefaultJObject.
                ret = UtilityHandler.GetSqlFilterDefaultJObject(filterMsg);
            }
            catch (Exception ex) { throw ex; }
            return ret;
        }

        /// <summary>
        /// 取得JSONP回调函数名(仅允许标识符及点号连接的标识符)
        /// </summary>
        /// <param name="callback">回调函数名</param>
        /// <returns>回调函数名，不合规则时返回空串</returns>
        private static string GetJsonpCallback(string callback)
        {
            if (string.IsNullOrEmpty(callback))
                return "";
            // Accepts one identifier, or identifiers joined by dots, each starting with a letter,
            // '_' or '$'. "cb", "jQuery17_1" and "a.b" pass, while "a(b)" or "a..b" give "", which
            // leaves the reply starting with "(".
            return Regex.IsMatch(callback, @"^[A-Za-z_$][\w$]*(\.[A-Za-z_$][\w$]*)*$") ? callback : "";
        }

        /// <summary>
        /// 构成sql-Filter的安全字符串
        ///  [HEAD::10][GUID::36][TAIL::10]
        /// </summary>
        /// <returns></returns>
        public static string GetSafeSqlString()
        {
            // Head and tail are each 10 characters around a 36-character GUID, so the marker is 56
            // characters long.
            return "iewiabihz-" + System.Guid.NewGuid().ToString() + "-iewiabihz";
        }

        /// <summary>
        /// 是否安全的Sql字符串
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static bool IsSafeSqlString(string v)
        {
            if (string.IsNullOrEmpty(v))
                return false;
            //结构=head+UUID+tail
            if (v.Length < 30)
                return false;
            // Values shorter than 30 characters are rejected first, which keeps these substrings
            // in range. The first and last 10 characters must equal the fixed head and tail. The
            // middle, which is 36 characters for a marker from GetSafeSqlString, must then pass
            // UtilityHandler.IsGuid.
            if ((v.Substring(0, 10).ToString() != "iewiabihz-") || (v.Substring(v.Length - 10, 10).ToString() != "-iewiabihz"))
                return false;
            //中部分判断uuid
            if (!UtilityHandler.IsGuid(v.Substring(10, v.Length - 20)))
                return false;
            return true;
        }

        /// <summary>
        /// 预防用户从外部proxy出数据
        /// </summary>
        /// <param name="Request"></param>
        public static void PreventSiteOutSend(HttpRequest Request)
        {
            if (Request == null)
                return;

            string system_domain = UtilityHandler.GetEmpty(Request.ServerVariables["SERVER_NAME"], "").Trim();
            string http_referer = UtilityHandler.GetEmpty(Request.ServerVariables["HTTP_REFERER"], "").Trim();
            string rsType = UtilityHandler.GetEmpty(Request.RequestType, "").Trim().ToUpper();

            // Only POST is checked; any other request type returns at once.
            if (rsType != "POST")
                return;
            //前端服务器域名
            if (string.IsNullOrEmpty(system_domain))
                throw new Exception("您提交的路径有误，禁止从站点外部提交数据!");
            // A POST with no server name has already thrown; a POST with no referer passes.
            if (string.IsNullOrEmpty(http_referer))
                return;//暂时不处理
            // new Uri throws UriFormatException for a referer that is not an absolute URI, so such
            // a POST also ends in an exception. Uri.Host excludes the port, so a referer on
            // another port of the same host passes, while another host name throws.
            Uri uri = new Uri(http_referer);

            if (system_domain != uri.Host)//referer的域名与站点域名不一致
                throw new Exception("您提交的路径有误，禁止从站点外部提交数据!!");

        }

        /// <summary>
        /// 预防用户在未登录的情况下提交
        /// </summary>
        /// <param name="context">http全局对象</param>
        public static void PreventLogout(HttpContext context)
        {
            // Both Oper_id and loginguid must be present and non-empty in the session; if either
            // is missing, the method throws.
            if (string.IsNullOrEmpty(UtilityHandler.GetEmpty(context.Session["Oper_id"], "")) || string.IsNullOrEmpty(UtilityHandler.GetEmpty(context.Session["loginguid"], "")))
                throw new Exception("请重新登录!");
        }
    }
}
