/*
 * Pairs a list of EvenGive items with a boolean result flag.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 特别赠品项目
    /// </summary>
    public class SpecGiveResult
    {
        /// <summary>
        /// Starts null until a caller assigns it.
        /// </summary>
        public List<EvenGive> EvevGiveList { get; set; }

        public bool bResult { get; set; }
    }
}
