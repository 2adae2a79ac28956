/*
 * Pairs a Brand string with a DeviceMoldList of strings, plus softid and branch_no copied from
 * SysParam at creation.
 */
using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 设备列表
    /// </summary>
    public class SelDeviceList
    {
        public string Brand { get; set; }
        public List<string> DeviceMoldList { get; set; }

        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
    }
}
