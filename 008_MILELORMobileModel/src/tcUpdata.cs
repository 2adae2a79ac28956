/*
 * Has the same shape as pmUpdata but uses the Result variants of the flow master and price detail
 * types, and adds a signature.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class tcUpdata : updata
    {
        public string is_approve { get; set; }

        public sys_t_imageResult signature { get; set; }

        public pm_t_flow_mainResult master { get; set; }

        public List<pm_t_price_flow_detialResult> detail { get; set; }
    }
}
