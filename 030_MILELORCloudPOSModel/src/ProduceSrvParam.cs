using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 生产订单参数
    /// </summary>
    public class ProduceSrvParam
    {
        /// <summary>
        /// 打印机ip
        /// </summary>
        public string addr { get; set; }
        /// <summary>
        /// 打印机端口
        /// </summary>
        public int port { get; set; }
        /// <summary>
        /// 打印起始x
        /// </summary>
        public Int32 PointX { get; set; }
        /// <summary>
        /// 打印其实y
        /// </summary>
        public Int32 PointY { get; set; }
        /// <summary>
        /// 是否打印
        /// </summary>
        public bool isShowScreen { get; set; }
        /// <summary>
        /// 打印机名称
        /// </summary>
        public string printName { get; set; }
        /// <summary>
        /// 每列打印条数
        /// </summary>
        public Int32 printLine { get; set; }
        /// <summary>
        /// 打印列数
        /// </summary>
        public Int32 printNum { get; set; }
        /// <summary>
        /// 是否使用打印机
        /// </summary>
        public bool isPrint { get; set; }
    }
}
