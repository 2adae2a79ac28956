// Stands in for the central POS service (036 posSvr.IService, the same contract at the member address, and 039's
// ImportSvr.IImService), which is in no part: the operations that the jobs of the Cloud programs, 031 Tools, 009
// Printer and 039 Import call, each doing its work on the store (schema.sql). This file: reading a request, the
// test call, the login (and the key an offline login asks the member server for), the day's highest sheet number and
// the program versions. The other files of this class: downloads, uploads, members (Vip, VipFile) and the loyalty
// partner's relay, stock, the tills' settings and hand-in sheets, shop orders, pick-up orders, purchases, the look-ups
// of uploaded sales, price sheets, new items and pictures, discount-code cards, 031's documents, 009/031's operations,
// 039's import, and the refused operations.
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.posSvr;
using MILELOR.Cloud.POS.Model;
using MILELOR.Import.BLL.ImportSvr;
using MILELOR.Utility;
using Newtonsoft.Json.Linq;

namespace CentralService
{
    public partial class CentralPosService : IService, IImService
    {
        /// <summary>The store the service works on (Program opens it before the host).</summary>
        public static Store Store { get; set; }

        /// <summary>
        /// The keys the programs encrypt a login with, as each names it (036 and 075's BizSysOper, 010 for 009, 021 for
        /// 031, 039): a login carries no session key, so the request is read with the one that opens it.
        /// </summary>
        private static readonly string[] LoginKeys = { "XXXXXXXX", "LOGINKEY", "<encryption-key>", "CHANGEME" };

        /// <summary>A request the service does not serve; its message goes back as the Result's errMsg.</summary>
        private class Refused : Exception
        {
            public Refused(string message) : base(message) { }
        }

        /// <summary>
        /// A request as the programs send it: the JSON encrypted with the first 8 characters of the session key that the
        /// login handed out (IOEDString.Request), its MD5, and the key, whose caller (company, operator, branch) scopes
        /// the work.
        /// </summary>
        private class Request
        {
            public string Text;
            public int Softid;
            public string OperId;
            public string BranchNo;

            public T As<T>()
            {
                return JsonHelp.ToObject<T>(Text);
            }

            public static Request Read(string json, string md5, string key)
            {
                if (string.IsNullOrEmpty(json) || HashEncode.GetMD5(json) != md5)
                    throw new Refused("数据校验失败");
                if (string.IsNullOrEmpty(key))
                {
                    foreach (string loginKey in LoginKeys)
                    {
                        string text = IOEDString.Out(json, loginKey);
                        if (IsJson(text)) return new Request { Text = text };
                    }
                    throw new Refused("请求无法解密");
                }
                string[] parts;
                try
                {
                    parts = HashEncode.DeKey(key).Split(',');
                }
                catch (Exception)
                {
                    throw new Refused("密钥无效，请重新登录");
                }
                if (parts.Length != 4 || parts[0] != HashEncode.GetMD5(parts[3] + parts[1] + parts[2]))
                    throw new Refused("密钥无效，请重新登录");
                string plain = key.Length < 8 ? string.Empty : IOEDString.Out(json, key.Substring(0, 8));
                if (plain == string.Empty)
                    throw new Refused("请求无法解密");
                return new Request { Text = plain, OperId = parts[1], BranchNo = parts[2], Softid = Utils.ToIntEx(parts[3]) };
            }

            private static bool IsJson(string text)
            {
                try
                {
                    return text.Length > 0 && (text[0] == '{' || text[0] == '[') && JToken.Parse(text) != null;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads the request, does the work and answers with its result as JSON (dates as "yyyy-MM-dd HH:mm:ss"); a
        /// refused or failed request answers a Result with bResult false and the reason.
        /// </summary>
        private static string Serve(string json, string md5, string key, Func<Request, object> work)
        {
            try
            {
                return JsonHelp.ToJson(work(Request.Read(json, md5, key)));
            }
            catch (Refused ex)
            {
                return JsonHelp.ToJson(new Result { bResult = false, errMsg = ex.Message });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(CentralPosService), ex);
                return JsonHelp.ToJson(new Result { bResult = false, errMsg = "中心服务处理失败：" + ex.Message });
            }
        }

        private static Result Done(object value = null)
        {
            return new Result { bResult = true, oResult = value };
        }

        public string Test()
        {
            return Store.Scalar("select sqlite_version()").ToStringEx();
        }

        /// <summary>
        /// 登录: the operator of the company (or, in fast login, the operator whose QQ, email or mobile is the id given)
        /// with this password, active (status '01') and with a role, as the programs' offline login finds one in
        /// Down.pos; the answer carries the session key, the role's grants, the branch and the company.
        /// </summary>
        public string Login(string json, string md5, string Key)
        {
            return Serve(json, md5, Key, req =>
            {
                UserInfo user = req.As<UserInfo>();
                const string sql = "select a.softid,a.branch_no,a.oper_id,b.pos_grant,b.pos_grant_val from sys_oper a"
                    + " join sys_role b on b.softid=a.softid and b.role_id=a.role_id where a.oper_pw=@pw and a.oper_status='01' and ";
                DataTable oper = user.sIsfast == "0"
                    ? Store.Query(sql + "a.softid=@softid and a.oper_id=@id", "@pw", user.sUserPwd, "@softid", user.iSoftid, "@id", user.sUserId)
                    : Store.Query(sql + "(a.oper_qq=@id or a.oper_email=@id or a.oper_mobil=@id)", "@pw", user.sUserPwd, "@id", user.sUserId);
                if (oper.Rows.Count == 0)
                    return new LoginUserResult { bResult = false, errMsg = "用户名或密码错误", sErrCode = Utils.ToStringEx(ErrCodeEnum.UserError) };
                DataRow op = oper.Rows[0];
                int softid = Utils.ToIntEx(op["softid"]);
                string branchNo = op["branch_no"].ToStringEx();
                DataTable soft = Store.Query("select soft_name,trade_ver from sys_soft where softid=@softid", "@softid", softid);
                DataTable branch = Store.Query("select * from bi_branch where softid=@softid and branch_no=@branch", "@softid", softid, "@branch", branchNo);
                if (soft.Rows.Count == 0)
                    throw new Refused("企业不存在！");
                if (branch.Rows.Count == 0)
                    throw new Refused("获取机构失败，该机构不存在！");
                DataRow br = branch.Rows[0];
                return new LoginUserResult
                {
                    bResult = true,
                    errMsg = "登录成功！",
                    softid = softid,
                    operid = op["oper_id"].ToStringEx(),
                    sBranch_no = branchNo,
                    sGrant = op["pos_grant"].ToStringEx(),
                    sGrantValue = op["pos_grant_val"].ToStringEx(),
                    sKey = HashEncode.GetKey(softid.ToString(), op["oper_id"].ToStringEx(), branchNo),
                    dSerTime = DateTime.Now.ToString(JsonHelp.TimeFormat),
                    softName = soft.Rows[0]["soft_name"].ToStringEx(),
                    tradeVer = soft.Rows[0]["trade_ver"].ToStringEx(),
                    BranchInfo = new sys_t_branch_info
                    {
                        softid = softid,
                        branch_no = branchNo,
                        branch_name = br["branch_name"].ToStringEx(),
                        branch_ver = br["branch_ver"].ToStringEx(),
                        branch_status = br["branch_status"].ToStringEx(),
                        branch_start = br["branch_start"] as DateTime?,
                        branch_end = br["branch_end"] as DateTime?
                    }
                };
            });
        }

        /// <summary>
        /// 获取当前最大单号 (sent as MaxSheetNo too): the highest flow number of the day among the sales this till
        /// (branch and till number) has uploaded, whose sheet numbers are branch, till, yyMMdd and a five-digit flow
        /// (036 BizSheetNo); 0 when it has uploaded none that day. The day comes as the till keys its counter, yyyyMMdd
        /// (036 BizSysOper.GetMaxSheetNo sends DateTimeEx.GetNowDate).
        /// </summary>
        public string GetMaxSheetNO(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                pos_t_sheetno flow = req.As<pos_t_sheetno>();
                string prefix = flow.branch_no + flow.jh_no + DateTime.ParseExact(flow.oper_date, "yyyyMMdd", CultureInfo.InvariantCulture).ToString("yyMMdd");
                object max = Store.Scalar("select max(cast(substr(sheet_no, length(@prefix) + 1) as int)) from pos_master"
                    + " where softid=@softid and substr(sheet_no, 1, length(@prefix))=@prefix and length(sheet_no)=length(@prefix)+5",
                    "@prefix", prefix, "@softid", req.Softid);
                return Done(Utils.ToIntEx(max));
            });
        }

        /// <summary>The program's version and update files ("ver,files") when the store names one, else empty.</summary>
        public string GetVer(string sProName)
        {
            DataTable dt = Store.Query("select ver,files from sys_ver where pro_name=@name", "@name", sProName);
            return dt.Rows.Count == 0 ? string.Empty : dt.Rows[0]["ver"] + "," + dt.Rows[0]["files"];
        }

        /// <summary>The versions the store names, "program=version" joined by ';' (empty when it names none).</summary>
        public string ChkVer()
        {
            return string.Join(";", Store.Query("select pro_name,ver from sys_ver order by pro_name").Rows.Cast<DataRow>()
                .Select(r => r["pro_name"] + "=" + r["ver"]));
        }

        /// <summary>The update files of every program version the store names above ver, joined by ','.</summary>
        public string GetUpdateFiles(string ver)
        {
            Version from;
            if (!Version.TryParse(ver, out from)) return string.Empty;
            return string.Join(",", Store.Query("select ver,files from sys_ver").Rows.Cast<DataRow>()
                .Where(r => { Version v; return Version.TryParse(r["ver"].ToStringEx(), out v) && v > from; })
                .Select(r => r["files"].ToStringEx()).Where(f => f != string.Empty));
        }
    }
}
