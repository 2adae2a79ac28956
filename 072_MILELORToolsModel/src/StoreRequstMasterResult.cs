/*
 * Result extended with a typed list of io_masterResult headers, null until assigned.
 */
using System.Collections.Generic;

namespace MILELOR.Tools.Model
{
    public class StoreRequstMasterResult : Result
    {
        public List<io_masterResult> masterLst { get; set; }
    }
}
