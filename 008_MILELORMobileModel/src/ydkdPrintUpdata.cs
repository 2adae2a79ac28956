/*
 * Extends updata with one ydkd_t_print_master record and its ydkd_t_print_detail list, with no
 * is_approve or signature.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class ydkdPrintUpdata : updata
    {
        public ydkd_t_print_master master { get; set; }

        public List<ydkd_t_print_detail> detail { get; set; }
    }
}
