namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 尺码（bi_cm 表）
    /// </summary>
    public partial class bi_cm
    {
        /// <summary>
        /// 尺码ID
        /// </summary>
        public int cm_id { get; set; }
        /// <summary>
        /// 尺码编号
        /// </summary>
        public string cm_no { get; set; }
        /// <summary>
        /// 尺码名称
        /// </summary>
        public string cm_name { get; set; }
    }
}
