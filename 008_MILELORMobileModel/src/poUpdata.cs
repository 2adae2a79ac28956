/*
 * Extends updata with a string is_approve, a signature image result, one po_master record and a
 * list of po_detail rows.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 采购订单审核参数
    /// </summary>
    public class poUpdata : updata
    {
        public string is_approve { get; set; }

        public sys_t_imageResult signature { get; set; }

        public po_master master { get; set; }

        public List<po_detail> detail { get; set; }
    }
}
