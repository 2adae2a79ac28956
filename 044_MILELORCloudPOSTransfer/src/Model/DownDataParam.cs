using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Transfer.Model
{
    /// <summary>
    /// 下载档案参数: the server, key, branch and softid a download runs with, and the tables it
    /// leaves out (042's AppShare builds one from SysPara).
    /// </summary>
    public class DownDataParam
    {
        public string srvAddr { get; set; }
        public string appKey { get; set; }
        public string branchNo { get; set; }
        public string softId { get; set; }
        /// <summary>
        /// 不下载的表
        /// </summary>
        public List<string> listExclude { get; set; } = new List<string>();
    }
}
