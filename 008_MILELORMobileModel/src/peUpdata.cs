/*
 * Extends updata with only an srm_t_order_mainResult master and a detail list, with no is_approve
 * or signature.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class peUpdata : updata
    {
        public srm_t_order_mainResult master { get; set; }

        public List<srm_t_order_childResult> detail { get; set; }
    }
}
