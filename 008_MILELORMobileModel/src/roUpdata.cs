/*
 * Extends updata with a string is_approve, a signature image result, one ro_master record and a
 * list of ro_detail rows.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 采购退货单审核参数
    /// </summary>
    public class roUpdata : updata
    {
        public string is_approve { get; set; }

        public sys_t_imageResult signature { get; set; }

        public ro_master master { get; set; }

        public List<ro_detail> detail { get; set; }
    }
}
