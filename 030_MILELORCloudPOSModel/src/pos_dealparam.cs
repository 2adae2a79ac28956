namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Identifies one shift handover by its number, till and branch.
    /// </summary>
    public class pos_dealparam
    {
        /// <summary>
        /// 软件编号
        /// </summary>
        public int softid { get; set; }

        /// <summary>
        /// 交班单号
        /// </summary>
        public string deal_no { get; set; }

        /// <summary>
        /// 收银机编号
        /// </summary>
        public string jh_no { get; set; }

        /// <summary>
        /// 营业机构
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 经手人
        /// </summary>
        public string oper_id { get; set; }
    }
}
