/*
 * Holds one list of strings, which is null until assigned.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    public class PtOption
    {
        /// <summary>
        /// 自动打印PT分单
        /// </summary>
        public List<string> DivPrint { get; set; }
    }
}
