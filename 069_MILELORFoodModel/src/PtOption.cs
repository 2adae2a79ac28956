/*
 * Carries the print server's printer names in DivPrint, stamped with SysParam's softid and branch
 * number at construction.
 */
using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 查询打印服务器当前打印机列表
    /// </summary>
    public class PtOption
    {
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
        /// <summary>
        /// 打印机列表
        /// </summary>
        public List<string> DivPrint { get; set; }
    }
}
