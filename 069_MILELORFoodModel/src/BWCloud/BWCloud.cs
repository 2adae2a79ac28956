using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Text;

namespace MILELOR.Food.Model.BWCloud
{
    /// <summary>
    /// Static client for the member web service; Host and Softid are shared process-wide and must
    /// be set before any call.
    /// </summary>
    public static class BWCloudUnitiy
    {
        /// <summary>
        /// 主机名称
        /// </summary>
        public static string Host { get; set; }

        /// <summary>
        /// 应用ID
        /// </summary>
        public static int Softid { get; set; }

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="vipNo">会员卡号</param>
        /// <returns></returns>
        public static GetBwApiResult Selectvip(string vipNo)
        {
            // Returned unchanged when the call or the parse throws, so callers receive a default
            // result instead of an exception.
            GetBwApiResult restulf = new GetBwApiResult();
            try
            {

                // Only softid and the card number are filled; every other field goes out as its
                // default.
                vip_infoParam vif = new vip_infoParam { softid = Softid, vip_no = vipNo };

                string json = JsonHelp.ToString(vif);
                string actionname = "selectvip";
                // An empty reply from API fails to parse here and ends in the catch below.
                string result = API(json, actionname);
                // Null from the parser replaces the default result, so callers may still get null
                // back.
                restulf = JsonHelp.ToObject<GetBwApiResult>(result);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BWCloudUnitiy), ex);
            }
            return restulf;
        }

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="vip_mobile">手机号码</param>
        /// <returns></returns>
        public static GetBwApiResult SelectvipMobile(string vip_mobile)
        {
            GetBwApiResult restulf = new GetBwApiResult();
            try
            {

                // Same action as Selectvip; the member is found by mobile number instead of card
                // number.
                vip_infoParam vif = new vip_infoParam { softid = Softid, vip_mobile = vip_mobile };

                string json = JsonHelp.ToString(vif);
                string actionname = "selectvip";
                string result = API(json, actionname);
                restulf = JsonHelp.ToObject<GetBwApiResult>(result);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BWCloudUnitiy), ex);
            }
            return restulf;
        }

        /// <summary>
        /// 获取服务端折扣信息
        /// </summary>
        /// <param name="viptype_no">折扣号标识  NULL 查询本地没有代表 查询全部状态 反之 按editstatus 需要修改的标识 </param>
        /// <returns></returns>
        public static List<vip_typeApiResult> Selvtype(string viptype_no)
        {
            // An empty list is returned on any failure, so callers cannot tell an error from no
            // discount types.
            List<vip_typeApiResult> _backDism = new List<vip_typeApiResult>();
            try
            {
                vip_infoParam vif = new vip_infoParam { softid = Softid, viptype_no = viptype_no };

                string json = JsonHelp.ToString(vif);
                string actionname = "selvtype";
                string result = API(json, actionname);

                GetBwApiResult apiResult = JsonHelp.ToObject<GetBwApiResult>(result);

                // A null apiResult, for example from an empty reply, throws here and lands in the
                // catch, giving the empty list.
                if (apiResult.bResult)
                {
                    // oResult is sent back as text, then parsed again into the typed list.
                    string disc = Utils.ToStringEx(apiResult.oResult);
                    _backDism = JsonHelp.ToObject<List<vip_typeApiResult>>(disc);
                }
                else
                {
                    // A service error is turned into an exception so it is logged with the others;
                    // the caller still gets the empty list.
                    throw new Exception(apiResult.errMsg);
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BWCloudUnitiy), ex);
            }
            return _backDism;
        }

        /// <summary>
        /// 会员消费
        /// </summary>
        /// <param name="vipNo">会员卡号</param>
        /// <param name="pay_amt">消费金额</param>
        /// <param name="vip_integral">修改积分</param>
        /// <returns></returns>
        public static Result Vipexpense(string vipNo, decimal pay_amt, decimal vip_integral, string sheet_no)
        {
            Result restulf = new Result();
            try
            {
                // branch_no and jh_no are fixed values, and the sheet number gets a "ctx" prefix,
                // so the service sees "ctx" plus the local number.
                pos_masterParam pos = new pos_masterParam()
                {
                    softid = Softid,
                    vip_no = vipNo,
                    pay_amt = pay_amt,
                    oper_id = SysParam.operId,
                    branch_no = "0000",
                    jh_no = "99",
                    sheet_no = "ctx" + sheet_no,
                    vip_integral = vip_integral,
                };

                string json = JsonHelp.ToString(pos);
                string actionname = "vipexpense";
                string result = API(json, actionname);

                // The default Result is returned on failure, so callers must check its flag before
                // trusting that the charge was posted.
                restulf = JsonHelp.ToObject<Result>(result);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BWCloudUnitiy), ex);
            }
            return restulf;
        }


        /// <summary>
        /// 会员退菜
        /// </summary>
        /// <param name="vipNo">会员卡号</param>
        /// <param name="pay_amt">消费金额</param>
        /// <param name="vip_integral">修改积分</param>
        /// <returns></returns>
        public static Result VipRefund(string vipNo, decimal pay_amt, decimal vip_integral, string sheet_no)
        {
            Result restulf = new Result();
            try
            {
                // Built the same way as Vipexpense; only the action name differs, so the two
                // payloads must keep the same fields.
                pos_masterParam pos = new pos_masterParam()
                {
                    softid = Softid,
                    vip_no = vipNo,
                    pay_amt = pay_amt,
                    oper_id = SysParam.operId,
                    branch_no = "0000",
                    jh_no = "99",
                    sheet_no = "ctx" + sheet_no,
                    vip_integral = vip_integral,
                };

                string json = JsonHelp.ToString(pos);
                string actionname = "viprefund";
                string result = API(json, actionname);

                // The default Result is returned on failure.
                restulf = JsonHelp.ToObject<Result>(result);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BWCloudUnitiy), ex);
            }
            return restulf;
        }


        /// <summary>
        /// Posts one form to Host and returns the UTF-8 reply body, or an empty string on any
        /// error.
        /// </summary>
        private static string API(string json, string action)
        {
            string restult = string.Empty;
            try
            {
                // The signature is an MD5 of a fixed key followed by the exact JSON text, so the
                // JSON sent must be the same string that was hashed.
                string md5 = HashEncode.GetMD5("YOUR_API_SIGN_KEY" + json);

                // Host must be set first; when it is null the upload throws and the failure is
                // only logged.
                string path = Host;

                System.Collections.Specialized.NameValueCollection PostVars = new System.Collections.Specialized.NameValueCollection();
                PostVars.Add("json", json);
                PostVars.Add("md5", md5);
                PostVars.Add("softid", Softid.ToString());
                PostVars.Add("action", action);
                // Fixed protocol version sent with every request.
                PostVars.Add("ver", "1.0.1");


                //调用接口 

                System.Net.WebClient MyWebClient = new System.Net.WebClient();
                // Blocks until the server replies; no timeout is set here, so WebClient defaults
                // apply.
                byte[] _ResultArray = MyWebClient.UploadValues(path, PostVars);//发送到服务器，返回消息   

                // The reply is decoded as UTF-8 whatever charset the server reports.
                restult = System.Text.Encoding.UTF8.GetString(_ResultArray);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BWCloudUnitiy), ex);
            }

            // Empty on failure; callers parse it and must expect a null or failed result.
            return restult;
        }
    }

    /// <summary>
    /// 前台webapi api 公共结果
    /// </summary>
    public class GetBwApiResult : Result
    {

        /// <summary>
        /// 当前第几页
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 每页返回多少条
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 总共多少条
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 总共多少页
        /// </summary>
        public int TotalPage { get; set; }

        /// <summary>
        /// 最大流水号
        /// </summary>
        public int MaxFlow { get; set; }

        /// <summary>
        /// 备份流的最大编号 用于下次传入 跳过请求的编号
        /// </summary>
        public int BakMaxFlow { get; set; }

        /// <summary>
        /// 特殊字段备份
        /// </summary>
        public virtual object oResultBak { get; set; }

        /// <summary>
        /// 区分条件为时间
        /// </summary>
        public string MaxTime { get; set; }
    }

    /// <summary>
    /// pos_master应用程序的类型
    /// </summary>
    public class pos_masterParam
    {
        /// <summary>
        /// Nullable so an unset id can be told apart from zero.
        /// </summary>
        public System.Nullable<int> softid { get; set; }
        /// <summary>
        /// 结账单号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 结账类型(不使用)
        /// </summary>
        public string sheet_type { get; set; }
        /// <summary>
        /// 机构号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 结账日期
        /// </summary>
        public System.Nullable<System.DateTime> oper_date { get; set; }
        /// <summary>
        /// 摘要(第一次用于存同意折扣命令)
        /// </summary>
        public string oper_txt { get; set; }
        /// <summary>
        /// 培训号
        /// </summary>
        public string deal_no { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 营业序号(子单号)
        /// </summary>
        public string jh_no { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 原始金额(折前)
        /// </summary>
        public System.Nullable<decimal> org_amt { get; set; }
        /// <summary>
        /// 实收金额(折后)
        /// </summary>
        public System.Nullable<decimal> real_amt { get; set; }
        /// <summary>
        /// 消费金额
        /// </summary>
        public System.Nullable<decimal> pay_amt { get; set; }
        /// <summary>
        /// 整单优惠(折让)
        /// </summary>
        public System.Nullable<decimal> ml_amt { get; set; }
        /// <summary>
        /// 是否反结账标志
        /// </summary>
        public string ret_flag { get; set; }
        /// <summary>
        /// 存放审批码的
        /// </summary>
        public string appr_flag { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string pos_memo { get; set; }
        /// <summary>
        /// 区域号
        /// </summary>
        public string sect_no { get; set; }
        /// <summary>
        /// 餐桌号
        /// </summary>
        public string desk_no { get; set; }
        /// <summary>
        /// 修改后收取积分多少
        /// </summary>
        public Nullable<decimal> vip_integral
        {
            get
            {
                return _vip_integral;
            }

            set
            {
                _vip_integral = value;
            }
        }

        /// <summary>
        /// Backing field for vip_integral; null unless set.
        /// </summary>
        private decimal? _vip_integral;
    }

    /// <summary>
    /// 会员信息类
    /// </summary>
    public class vip_infoApiResult
    {


        public System.Nullable<int> softid { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// Member id field with no summary; kept so the service can fill it.
        /// </summary>
        public string vipin_id { get; set; }
        /// <summary>
        /// 会员密码
        /// </summary>
        public string vip_pass { get; set; }
        /// <summary>
        /// 会员类别（折扣）
        /// </summary>
        public string viptype_no { get; set; }
        /// <summary>
        /// 持卡人姓名
        /// </summary>
        public string vip_name { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string vip_sex { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string vip_addr { get; set; }
        /// <summary>
        /// 邮政编码
        /// </summary>
        public string vip_zip { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string vip_tel { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string vip_mobile { get; set; }
        /// <summary>
        /// 传真号码
        /// </summary>
        public string vip_fax { get; set; }
        /// <summary>
        /// 电子邮箱
        /// </summary>
        public string vip_email { get; set; }
        /// <summary>
        /// QQ账号
        /// </summary>
        public string vip_qq { get; set; }
        /// <summary>
        /// 微信账号
        /// </summary>
        public string vip_wx { get; set; }
        /// <summary>
        /// 部分生日日期 MM-dd
        /// </summary>
        public string birth_date { get; set; }
        /// <summary>
        /// 会员生日日期(查询时使用)
        /// </summary>
        public string birth_date2 { get; set; }
        /// <summary>
        /// 会员使用状态(正常，冻结，临时)
        /// </summary>
        public string vip_status { get; set; }
        /// <summary>
        /// 有效否(1，有效；-1，无效)
        /// </summary>
        public string valid_flag { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public string start_date { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string end_date { get; set; }
        /// <summary>
        /// 有效日期
        /// </summary>
        public bool Is_Datevalid { get; set; }
        /// <summary>
        /// 会员积分额
        /// </summary>
        public System.Nullable<decimal> vip_totamt { get; set; }
        /// <summary>
        /// 积分消耗标志(1，可以消耗)
        /// </summary>
        public string is_integral { get; set; }
        /// <summary>
        /// 积分额度
        /// </summary>
        public System.Nullable<decimal> vip_integral { get; set; }
        /// <summary>
        /// 最近使用金额（20091030不使用了）
        /// </summary>
        public System.Nullable<int> sale_nums { get; set; }
        /// <summary>
        /// 费用可使用标志（1可使用 -1 不可用）
        /// </summary>
        public string is_spare { get; set; }
        /// <summary>
        /// 可使用额度
        /// </summary>
        public System.Nullable<decimal> spare_amt { get; set; }
        /// <summary>
        /// 发卡机构号
        /// </summary>
        public string pub_branch { get; set; }
        /// <summary>
        /// 发卡日期
        /// </summary>
        public string pub_date { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string vip_memo { get; set; }
        /// <summary>
        /// 模糊查询带入 vip_no或姓名作为查询参数
        /// </summary>
        public string viparea_no { get; set; }
        /// <summary>
        /// 最低预存金额
        /// </summary>
        public System.Nullable<decimal> least_amt { get; set; }
        /// <summary>
        /// 微信账号
        /// </summary>
        public string wx_openid { get; set; }
    }
    /// <summary>
    /// 会员查询接口
    /// </summary>
    public class vip_infoParam
    {
        /// <summary>
        /// Query object; set only the fields the action needs, since all the others are sent as
        /// their defaults.
        /// </summary>
        public System.Nullable<int> softid { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string vip_no { get; set; }
        public string vipin_id { get; set; }
        /// <summary>
        /// 会员密码
        /// </summary>
        public string vip_pass { get; set; }
        /// <summary>
        /// 会员类别（折扣）
        /// </summary>
        public string viptype_no { get; set; }
        /// <summary>
        /// 持卡人姓名
        /// </summary>
        public string vip_name { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string vip_sex { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string vip_addr { get; set; }
        /// <summary>
        /// 邮政编码
        /// </summary>
        public string vip_zip { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string vip_tel { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string vip_mobile { get; set; }
        /// <summary>
        /// 传真号码
        /// </summary>
        public string vip_fax { get; set; }
        /// <summary>
        /// 电子邮箱
        /// </summary>
        public string vip_email { get; set; }
        /// <summary>
        /// QQ账号
        /// </summary>
        public string vip_qq { get; set; }
        /// <summary>
        /// 微信账号
        /// </summary>
        public string vip_wx { get; set; }
        /// <summary>
        /// 部分生日日期 MM-dd
        /// </summary>
        public string birth_date { get; set; }
        /// <summary>
        /// 会员生日日期(查询时使用)
        /// </summary>
        public string birth_date2 { get; set; }
        /// <summary>
        /// 会员使用状态(正常，冻结，临时)
        /// </summary>
        public string vip_status { get; set; }
        /// <summary>
        /// 有效否(1，有效；-1，无效)
        /// </summary>
        public string valid_flag { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public string start_date { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string end_date { get; set; }
        /// <summary>
        /// 会员积分额
        /// </summary>
        public System.Nullable<decimal> vip_totamt { get; set; }
        /// <summary>
        /// 积分消耗标志(1，可以消耗)
        /// </summary>
        public string is_integral { get; set; }
        /// <summary>
        /// 积分额度
        /// </summary>
        public System.Nullable<decimal> vip_integral { get; set; }
        /// <summary>
        /// 最近使用金额（20091030不使用了）
        /// </summary>
        public System.Nullable<int> sale_nums { get; set; }
        /// <summary>
        /// 费用可使用标志（1可使用 -1 不可用）
        /// </summary>
        public string is_spare { get; set; }
        /// <summary>
        /// 可使用额度
        /// </summary>
        public System.Nullable<decimal> spare_amt { get; set; }
        /// <summary>
        /// 发卡机构号
        /// </summary>
        public string pub_branch { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string vip_memo { get; set; }
        /// <summary>
        /// 拼音码
        /// </summary>
        public string py_code { get; set; }
        /// <summary>
        /// 会员消费次数
        /// </summary>
        public string had_consume { get; set; }
        /// <summary>
        /// 开始时间(查询)
        /// </summary>
        public string begindate { get; set; }
        /// <summary>
        /// 结束时间(查询)
        /// </summary>
        public string enddate { get; set; }
        /// <summary>
        /// 模糊查询带入 vip_no或姓名作为查询参数
        /// </summary>
        public string viparea_no { get; set; }
        /// <summary>
        /// 查询类型 1卡号 2拼音 3姓名 4全部 5电话 
        /// </summary>
        public System.Nullable<int> searchtype { get; set; }
        /// <summary>
        /// 关键字
        /// </summary>
        public string keyword { get; set; }
        /// <summary>
        /// Flag for showing all results, passed as text.
        /// </summary>
        public string showall { get; set; }
        /// <summary>
        /// 会员卡号字符串组合
        /// </summary>
        public string nos { get; set; }
        /// <summary>
        /// 会员卡号数组
        /// </summary>
        public string[] vip_nos { get; set; }
        /// <summary>
        /// 最低预存金额
        /// </summary>
        public System.Nullable<decimal> least_amt { get; set; }
        /// <summary>
        /// 储值短讯 
        /// </summary> 
        public string isSend { get; set; }
        /// <summary>
        /// 关联openid
        /// </summary>
        public string wx_openid { get; set; }
        /// <summary>
        /// 开卡业务员 用于店铺统计 
        /// </summary> 
        public string saleman_id { get; set; }
        /// <summary>
        /// 操作员
        /// </summary> 
        public string oper_id { get; set; }
        /// <summary>
        /// 用于存储预先允许透支的金额
        /// </summary> 
        public Nullable<decimal> credit_amt { get; set; }
        /// <summary>
        /// 允许透支时为1
        /// </summary> 
        public string can_credit { get; set; }
        /// <summary>
        /// 修改生成会员待沟通
        /// </summary> 
        public string time_chg { get; set; }
    }
}
