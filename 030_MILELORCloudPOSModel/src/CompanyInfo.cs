namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 公司信息(POS.xml)
    /// </summary>
    public class CompanyInfo
    {
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProName { get; set; }
        /// <summary>
        /// 官方网址
        /// </summary>
        public string Web { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Tel { get; set; }
        /// <summary>
        /// 版权所有
        /// </summary>
        public string Inc { get; set; }
    }
}
