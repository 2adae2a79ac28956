/*
 * One takeaway-member record, used as the source and target of the vip_infoParam map in
 * AutoMapperProfile. Its comments mark total_amount, points and total_points as scaled by 100.
 * Several flags start with preset values that stay unless the source sets them.
 */
namespace MILELOR.Food.POS.ServiceModel.WMVIP
{
    public class WMVipInfo
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string card_no { get; set; }
        /// <summary>
        /// 会员类别ID
        /// </summary>
        public string type_no { get; set; }
        /// <summary>
        /// 会员类别名称
        /// </summary>
        public string type_name { get; set; }
        /// <summary>
        /// 会员等级
        /// </summary>
        public string lv_code { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string vip_name { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string mobile { get; set; }

        /// <summary>
        /// sex and birthday are plain strings that the map copies into vip_sex and birth_date
        /// without parsing.
        /// </summary>
        public string sex { get; set; }

        public string birthday { get; set; }
        /// <summary>
        /// 会员账户余额
        /// </summary>
        public decimal banlance { get; set; }
        /// <summary>
        /// 会员消费累计 *100
        /// </summary>
        public int total_amount { get; set; }
        /// <summary>
        /// 会员积分累计 *100
        /// </summary>
        public int points { get; set; }
        /// <summary>
        /// 会员积分实时 *100
        /// </summary>
        public int total_points { get; set; }

        /// <summary>
        /// Mapped to vip_addr.
        /// </summary>
        public string address { get; set; }

        /// <summary>
        /// vip_status and the flags below have no ForMember rule, so they reach vip_infoParam only
        /// through members with the same names.
        /// </summary>
        public string vip_status { get; set; } = "01";

        public bool is_valid { get; set; } = true;

        public string saleman { get; set; }

        public string saleman_phone { get; set; }

        /// <summary>
        /// cust_id, saleman and saleman_phone likewise pair only by name.
        /// </summary>
        public string cust_id { get; set; }

        public string is_spare { get; set; } = "1";

        public string is_integral { get; set; } = "1";

        public string valid_flag { get; set; } = "0";

        public string vip_pass { get; set; } = "";

        /// <summary>
        ///会员号码ID
        /// </summary>
        public string vip_id { get; set; }
    }
}
