/*
 * Unlike piUpdata, it has no signature property: it carries only is_approve, one
 * ls_t_pick_out_master and its detail list.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class lsUpdata : updata
    {
        public string is_approve { get; set; }

        public ls_t_pick_out_master master { get; set; }

        public List<ls_t_pick_out_detail> detail { get; set; }
    }

}
