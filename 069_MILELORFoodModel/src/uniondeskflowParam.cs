/*
 * Table-flow posting request with source, destination and sheet numbers and an optional work date;
 * softid and BranchNo come from SysParam at construction.
 */
using System;

namespace MILELOR.Food.Model

{   /// <summary>
    /// 餐台流水过账参数
    /// </summary>
    public class uniondeskflowParam:IParam
    {
        public string sourcesheetno { get; set; }
        public string destsheetno { get; set; }
        public string sheetno { get; set; }
        public DateTime? workdate { get; set; }

        public int softid { get; set; } = SysParam.softId;
        public string BranchNo { get; set; } = SysParam.BranchNo;
    }
}
