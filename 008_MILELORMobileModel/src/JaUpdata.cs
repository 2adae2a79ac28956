/*
 * Extends updata with a string is_approve, a signature image result, one th_t_plan_master record
 * and its th_t_plan_detail rows.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class JaUpdata : updata
    {
        public string is_approve { get; set; }

        public sys_t_imageResult signature { get; set; }

        public th_t_plan_master master { get; set; }

        public List<th_t_plan_detail> detail { get; set; }
    }
}
