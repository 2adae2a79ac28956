/*
 * Holds a member record and a member-type record, and derives the member number, the effective
 * type number and the points flag from them, each recomputed on every read.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class VipData
    {
        public vip_infoResult VipInfo { get; set; }

        public vip_typeinfoResult VipType { get; set; }


        public string vip_no => VipInfo?.vip_no;

        /// <summary>
        /// 优先用会员的会员类型
        /// 默认使用会员的
        /// 没有就取会员类型的
        /// </summary>
        public string viptype_no
        {
            get
            {
                var type = VipInfo?.viptype_no;
                // A null or empty member type falls through to the type record's value, which may
                // itself be null.
                if (!string.IsNullOrEmpty(type)) return type;
                type = VipType?.viptype_no;

                return type;
            }
        }

        /// <summary>
        /// 是否是积分会员
        /// </summary>
        public bool isIntegral
        {
            get
            {
                // A missing member record, or any is_integral other than the exact string "1",
                // gives false.
                return VipInfo != null && VipInfo.is_integral == "1";
            }
        }

    }
}
