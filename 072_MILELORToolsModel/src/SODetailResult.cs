/*
 * Result extended with a typed list of so_details rows, null until assigned.
 */
using System.Collections.Generic;

namespace MILELOR.Tools.Model
{
    public class SODetailResult : Result
    {
        public List<so_details> detailLst { get; set; }
    }
}
