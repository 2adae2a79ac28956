/*
 * Wraps one sheet's ro_masterResult header and its ro_detailResult lines together with a softid, a
 * branch code and an int Trade. Master and Details stay null until assigned.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 订单信息
    /// </summary>
    public class roInfo
    {
        public int softid { get; set; }
        public string branch_jg { get; set; }
        public int Trade { get; set; }
        public ro_masterResult Master { get; set; }
        public List<ro_detailResult> Details { get; set; }


        public roInfo()
        {
        }
    }

}
