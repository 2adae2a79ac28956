/*
 * Extends updata with a string is_approve, a signature image result, one pi_master record and a
 * list of pi_detail rows.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 采购进货单审核参数
    /// </summary>
    public class piUpdata : updata
    {
        public string is_approve { get; set; }

        public sys_t_imageResult signature { get; set; }

        public pi_master master { get; set; }

        public List<pi_detail> detail { get; set; }
    }
}
