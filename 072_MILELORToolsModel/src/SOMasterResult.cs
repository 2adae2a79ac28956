/*
 * Result extended with a typed list of so_masterResult headers, null until assigned.
 */
using System.Collections.Generic;

namespace MILELOR.Tools.Model
{
    public class SOMasterResult : Result
    {
        public List<so_masterResult> masterLst { get; set; }
    }
}
