/*
 * Extends updata with a string is_approve, a signature image result, one pm_t_dmspec_master record
 * and its detail rows.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class DMQZZUpdata : updata
    {
        public string is_approve { get; set; }

        public sys_t_imageResult signature { get; set; }

        public pm_t_dmspec_master master { get; set; }

        public List<pm_t_dmspec_detail> detail { get; set; }
    }
}
