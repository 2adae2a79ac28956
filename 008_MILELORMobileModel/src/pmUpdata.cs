/*
 * Extends updata with a string is_approve, a pm_t_flow_main master and pm_t_price_flow_detial
 * rows, whereas tcUpdata uses the Result variants.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class pmUpdata : updata
    {
        public string is_approve { get; set; }

        public pm_t_flow_main master { get; set; }

        public List<pm_t_price_flow_detial> detail { get; set; }
    }
}
