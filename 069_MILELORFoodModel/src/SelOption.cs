using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// Device lists are public fields, not properties, and start null.
    /// </summary>
    public class SelOption
    {
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
        /// <summary>
        /// 串口打印机
        /// </summary>
        public List<SelDeviceList> Printer_serialPort;
        /// <summary>
        /// 并口打印机
        /// </summary>
        public List<SelDeviceList> Printer_parallelport;
        /// <summary>
        /// 客苶显示屏
        /// </summary>
        public List<SelDeviceList> DveNMGuserShow;
        /// <summary>
        /// 电子称
        /// </summary>
        public List<SelDeviceList> DveScale;
        /// <summary>
        /// 价格显示屏
        /// </summary>
        public List<SelDeviceList> DveScaleDown;
    }
}
