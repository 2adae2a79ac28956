/*
 * Extends updata with a string is_approve, a signature image result, one ic_t_inout_store_master
 * record and its ic_t_inout_store_detail list.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class kcUpdata : updata
    {
        public string is_approve { get; set; }

        public sys_t_imageResult signature { get; set; }

        public ic_t_inout_store_master master { get; set; }

        public List<ic_t_inout_store_detail> detail { get; set; }
    }
}
