using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Codes starts null, so a caller must create the list before adding to it.
    /// </summary>
    public class zkmPrintParam
    {
        /// <summary>
        /// 企业代码
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 促销单号
        /// </summary>
        public List<string> Codes { get; set; }
    }
}
