/*
 * Serializable result record of a VIP member. It combines profile text with many optional decimal
 * amounts, several flags held as strings, two booleans and a nullable operation time. No member is
 * computed from another, so each value is exactly what was assigned.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    [Serializable]
    public class vip_infoResult
    {
        /// <summary>
        /// Nullable here, so a missing softid reads as null, whereas VipInfo2 uses a plain int that
        /// defaults to 0.
        /// </summary>
        public int? softid { get; set; }

        public string vip_no { get; set; }

        public string vipin_id { get; set; }

        public string vip_pass { get; set; }

        public string viptype_no { get; set; }

        public string vip_name { get; set; }

        public string vip_sex { get; set; }

        public string vip_addr { get; set; }

        public string vip_zip { get; set; }

        public string vip_tel { get; set; }

        public string vip_mobile { get; set; }

        public string vip_fax { get; set; }

        public string vip_email { get; set; }

        public string vip_qq { get; set; }

        public string vip_wx { get; set; }

        /// <summary>
        /// Birth, start and end dates are stored as text, so no date parsing or range check happens
        /// in this class.
        /// </summary>
        public string birth_date { get; set; }

        public string birth_date2 { get; set; }

        public string vip_status { get; set; }

        public string valid_flag { get; set; }

        public string start_date { get; set; }

        public string end_date { get; set; }

        /// <summary>
        /// Not derived from start_date or end_date; it is false until set, so whoever fills the
        /// record must set it to match the dates.
        /// </summary>
        public bool Is_Datevalid { get; set; }

        /// <summary>
        /// The nullable decimal amounts, such as vip_totamt, spare_amt, add_cash and retu_amt, use
        /// null for "not supplied", which stays distinct from an amount of 0.
        /// </summary>
        public decimal? vip_totamt { get; set; }

        /// <summary>
        /// Flags such as is_integral, is_spare, can_credit and limit_spare are plain strings, so
        /// their allowed values are not enforced here.
        /// </summary>
        public string is_integral { get; set; }

        public decimal? vip_integral { get; set; }

        public int? sale_nums { get; set; }

        public string is_spare { get; set; }

        public decimal? spare_amt { get; set; }

        public string pub_branch { get; set; }

        public string pub_date { get; set; }

        public string vip_memo { get; set; }

        public string viptype_name { get; set; }

        public string pub_branch_name { get; set; }

        public decimal? add_cash { get; set; }

        public decimal? give_amt { get; set; }

        public string add_memo { get; set; }

        public decimal? jiajian_cons_amount { get; set; }

        /// <summary>
        /// Non-nullable int, so an unset jiajian_type reads as 0.
        /// </summary>
        public int jiajian_type { get; set; }

        public string oper_id { get; set; }

        public string branch_no { get; set; }

        public string pay_way_name { get; set; }

        public string deal_no { get; set; }

        public string jh_no { get; set; }

        public string pay_way { get; set; }

        public decimal? spare_cash { get; set; }

        /// <summary>
        /// least_amt, chg_amt and credit_amt are non-nullable decimals, so an absent value looks
        /// the same as a real zero.
        /// </summary>
        public decimal least_amt { get; set; }

        public String yyy_man { get; set; }

        public string pay_name { get; set; }

        public string vip_pic { get; set; }

        public decimal chg_amt { get; set; }

        public decimal credit_amt { get; set; }

        public string can_credit { get; set; }

        public string wx_openid { get; set; }

        public decimal? retu_amt { get; set; }

        public decimal? day_spare { get; set; }

        public string limit_spare { get; set; }

        public string viparea_no { get; set; }

        /// <summary>
        /// Defaults to false when not assigned, like Is_Datevalid.
        /// </summary>
        public bool IsLmtSpareVipPrc { get; set; }

        public string lgCompanyId { get; set; }

        /// <summary>
        /// Unlike the string date members, this is a nullable DateTime, so it holds a real date
        /// value or null.
        /// </summary>
        public DateTime? operDate { get; set; }

        /// <summary>
        /// 被赠送人卡号
        /// </summary>
        public string giveVipNo { get; set; }

        /// <summary>
        /// 会员图像的虹膜ID
        /// </summary>
        public string faceid { get; set; }
    }
}
