/*
 * Extends updata with a string is_approve, a signature image result, an ic_t_supspec_master record
 * and a list of ic_t_supspec_detail rows.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class TJBCUpdata : updata
    {
        public string is_approve { get; set; }

        public sys_t_imageResult signature { get; set; }

        public ic_t_supspec_master master { get; set; }

        public List<ic_t_supspec_detail> detail { get; set; }
    }
}
