using System;

namespace MILELOR.Food.Model.GiftVoucher
{
    /// <summary>
    /// 代金劵
    /// </summary>
    public class vip_trading_stampParam:IParam
    {
        /// <summary>
        /// softid and branch_jg take SysParam values when the object is built, so they reflect the
        /// values at that moment, not later changes.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;


        public string branch_jg { get; set; } = SysParam.BranchNo;
        /// <summary>
        /// 代劵ID
        /// </summary>
        public string card_id { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 代劵类型
        /// </summary>
        public string cp_type { get; set; }
        /// <summary>
        /// 代劵使用状态
        /// </summary> 
        public string card_status { get; set; }
        /// <summary>
        /// 发行日期
        /// </summary> 
        public DateTime start_date { get; set; }
        /// <summary>
        /// 代劵结束日期
        /// </summary>
        public DateTime end_date { get; set; }
        /// <summary>
        /// 开具人
        /// </summary>
        public string create_man { get; set; }
        /// <summary>
        /// 开具时间
        /// </summary>
        public DateTime create_time { get; set; }
        /// <summary>
        /// 创建机构
        /// </summary>
        public string create_branch { get; set; }
        /// <summary>
        /// 发行人
        /// </summary>
        public string pub_man { get; set; }
        /// <summary>
        /// 发行时间
        /// </summary>
        public DateTime pub_time { get; set; }
        /// <summary>
        /// 发行机构
        /// </summary>
        public string publish_branch { get; set; }
        /// <summary>
        /// 工单号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 销卡日期
        /// </summary> 
        public DateTime sale_date { get; set; }
        /// <summary>
        /// 代劵条码
        /// </summary>
        public string cp_barcode { get; set; }
        /// <summary>
        /// 代劵区分
        /// </summary> 
        public string cp_attr { get; set; }
        /// <summary>
        /// 代劵面额
        /// </summary> 
        public decimal cp_value { get; set; }
        /// <summary>
        /// 使用金额限制
        /// </summary>
        public decimal low_amt { get; set; }
        /// <summary>
        /// 最大使用次数
        /// </summary>
        public int limit_nums { get; set; }
        /// <summary>
        /// 是否单独结账
        /// </summary>
        public string alone_flag { get; set; }
        /// <summary>
        /// 代劵名称
        /// </summary>
        public string cp_name { get; set; }
    }
}
