using System.Collections.Generic;

namespace MILELOR.Food.Model.PrintModel
{
    /// <summary>
    /// 将构建打印参数做统一处理（此表为BW串口打印表）
    /// </summary>
    public class PosPrinter
    {
        /// <summary>
        /// softId is read from SysParam at construction. printType is a string even though its
        /// summary speaks of true, so compare it as text. printDetails is null until assigned.
        /// </summary>
        public int softId { get; set; } = SysParam.softId;

        /// <summary>
        /// 当前打印机支持的最大宽度
        /// </summary>
        public int printSize { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string sheetNo { get; set; }

        /// <summary>
        /// 当前打印的模板PrintModel
        /// </summary>
        public string printTemp { get; set; }

        /// <summary>
        /// 打印的类型true结账打印
        /// </summary>
        public string printType { get; set; }

        /// <summary>
        /// 打印的内容数据
        /// </summary>
        public List<PosPrintDetail> printDetails { get; set; }
    }

    /// <summary>
    /// 打印内容
    /// </summary>
    public class PosPrintDetail
    {
        /// <summary>
        /// isPrint and lineFeed start false and round starts at 0 unless set, and alignment starts
        /// at the Alignment value 0.
        /// </summary>
        public int softId { get; set; } = SysParam.softId;

        /// <summary>
        /// 打印的内容设置
        /// </summary>
        public string PrintTag { get; set; }

        /// <summary>
        /// 打印内容名称
        /// </summary>
        public string PrintName { get; set; }

        /// <summary>
        /// 打印的字号(norm,double1x,doubel2x)
        /// </summary>
        public string fontSize { get; set; }

        /// <summary>
        /// 是否打印
        /// </summary>
        public bool isPrint { get; set; }

        /// <summary>
        /// 换行数
        /// </summary>
        public int round { get; set; }

        /// <summary>
        /// 排列方式(): Left-"Left", Middle-"Mid", right-"Right"
        /// </summary>
        public Alignment alignment { get; set; }

        /// <summary>
        /// 打印完是否换行
        /// </summary>
        public bool lineFeed { get; set; }
    }
}
