/*
 * Result extended with a typed list of io_detail rows, null until assigned.
 */
using System.Collections.Generic;

namespace MILELOR.Tools.Model
{
    public class StoreRequstDetailResult : Result
    {

        public List<io_detail> detailLst { get; set; }
    }
}
