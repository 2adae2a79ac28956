namespace MILELOR.Cloud.POS.Pay.TxPay
{
    /// <summary>
    /// 操作人员信息
    /// </summary>
    public class staff_infos
    {
        /// <summary>
        /// 员工 ID
        /// </summary>
        public string staff_id { set; get; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string staff_name { set; get; }
    }
}
