/*
 * Extends updata with a string is_approve, a signature image result, one pos_t_spec_zkm_master
 * record and its detail rows.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class zkUpdata : updata
    {
        public string is_approve { get; set; }

        public sys_t_imageResult signature { get; set; }

        public pos_t_spec_zkm_master master { get; set; }

        public List<pos_t_spec_zkm_detail> detail { get; set; }
    }
}
