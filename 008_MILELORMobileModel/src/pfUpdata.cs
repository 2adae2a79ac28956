/*
 * Extends updata with a string is_approve, one pf_t_pick_out_master and its detail list, and has
 * no signature property.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class pfUpdata : updata
    {
        public string is_approve { get; set; }

        public pf_t_pick_out_master master { get; set; }

        public List<pf_t_pick_out_detail> detail { get; set; }
    }

}
