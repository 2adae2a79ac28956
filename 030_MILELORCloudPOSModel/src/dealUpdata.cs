using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 交班上传: shifts and their payment flows as they are sent to the server.
    /// </summary>
    public class dealUpdata
    {
        public List<pos_deal> deals { get; set; }
        public List<pos_dealflow> flows { get; set; }
        public int DataClearVerion { get; set; }
    }
}
