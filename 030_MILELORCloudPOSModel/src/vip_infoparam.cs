namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 会员新增/修改参数 (sent as JSON with 新增会员信息 / 修改会员信息). The Cloud edition of 045's
    /// vip_infoparam: its members plus those 042's member screens (FrmVipInfo, FrmVipInfoNew) set.
    /// </summary>
    public class vip_infoparam
    {
        public int softId { get; set; }    //企业ID
        public string pub_branch { get; set; }
        public string viptype_no { get; set; }
        public string vip_no { get; set; }     //会员卡号
        public string vipin_id { get; set; }   //会员证件号
        public string vip_name { get; set; }   //会员姓名
        public string vip_pass { get; set; }   //会员登录密码
        public string birth_date { get; set; } //生日
        public string birth_date2 { get; set; }    //完整出生日期
        public string vip_mobile { get; set; } //手机号
        public string vip_sex { get; set; }
        public string py_code { get; set; }
        public string is_integral { get; set; }
        public string is_spare { get; set; }
        public string vip_tel { get; set; }
        public string vip_addr { get; set; }
        public string vip_memo { get; set; }
        public string vip_wx { get; set; }
        public string saleman_id { get; set; }  //营业员
        public string viparea_no { get; set; }  //使用机构
        public string can_credit { get; set; }  //是否允许欠款
        public decimal credit_amt { get; set; } //信用额度
        public string valid_flag { get; set; }  //是否管理有效期
        public string start_date { get; set; }
        public string end_date { get; set; }
        public string faceid { get; set; }
    }
}
