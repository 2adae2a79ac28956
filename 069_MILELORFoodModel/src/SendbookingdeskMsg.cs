using MILELOR.Food.Model.DeskBooking;
using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 预约单信息发到微信微信推送消息
    /// </summary>
    public class SendbookingdeskMsg
    {
        /// <summary>
        /// 公司Id
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 公司名称
        /// </summary>
        public string branch_jg { get; set; }

        /// <summary>
        /// 公司全称
        /// </summary>
        public string branch_name { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string shop_address { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string shop_tel { get; set; }

        /// <summary>
        /// 传真
        /// </summary>
        public string shop_fax { get; set; }

        /// <summary>
        /// mail
        /// </summary>
        public string shop_email { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public string shop_man { get; set; }

        /// <summary>
        /// 操作人Id
        /// </summary>
        public string oper_id { get; set; }

        /// <summary>
        /// 操作人名称
        /// </summary>
        public string oper_name { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 预约单日期
        /// </summary>
        public string sheet_date { get; set; }

        /// <summary>
        /// 预订人
        /// </summary>
        public string book_name { get; set; }

        /// <summary>
        /// 预订人电话
        /// </summary>
        public string book_mobile { get; set; }

        /// <summary>
        /// 人数
        /// </summary>
        public int number { get; set; }

        /// <summary>
        /// 订金
        /// </summary>
        public decimal? earnest_amt { get; set; } = 0.00M;

        /// <summary>
        /// Held as text, like sheet_date, not as a DateTime.
        /// </summary>
        public string arrive_date { get; set; }
         
        /// <summary>
        /// 宽限时间
        /// </summary>
        public int reserve_min { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public string book_status { get; set; }

        /// <summary>
        /// 单据请求名称
        /// </summary>
        public string statusname { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string book_memo { get; set; }

        /// <summary>
        /// 详细
        /// </summary>
        public List<bi_cmpy_masterParam> Lstbookdetail { get; set; }
    }
}
