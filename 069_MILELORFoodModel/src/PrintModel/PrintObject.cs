using System.Collections.Generic;

namespace MILELOR.Food.Model.PrintModel
{
    /// <summary>
    /// 后厨小票打印模型
    /// </summary>
    public class PrintObject:IPrintParam
    {
        /// <summary>
        /// Printer command text for cutting the paper, sent with the ticket.
        /// </summary>
        private string _CutCmd;
        /// <summary>
        /// 切刀命令
        /// </summary>
        public string CutCmd
        {
            get
            {
                return _CutCmd;
            }

            set
            {
                _CutCmd = value;
            }
        }

        /// <summary>
        /// Second cut command kept beside CutCmd; nothing in this class chooses between them.
        /// </summary>
        private string _CutCmd_bak;

        public string CutCmd_bak
        {
            get
            {
                return _CutCmd_bak;
            }

            set
            {
                _CutCmd_bak = value;
            }
        }

        /// <summary>
        /// Sent to the printer before the rows, so any mode it sets applies to the whole ticket.
        /// </summary>
        private string _add_cmd;
        /// <summary>
        /// 打印之前发送的额外指令
        /// </summary>
        public string add_cmd
        {
            get
            {
                return _add_cmd;
            }

            set
            {
                _add_cmd = value;
            }
        }

        /// <summary>
        /// 打印行数组
        /// </summary>   
        public List<PRows> ListPRows { get; set; }

        /// <summary>
        /// 是否反结账小票
        /// </summary>
        private bool _Isback = false;
        /// <summary>
        /// True marks a reprint after a reversed checkout; defaults to false.
        /// </summary>
        public bool Isback
        {
            get
            {
                return _Isback;
            }
            set
            {
                _Isback = value;
            }
        }

        /// <summary>
        /// 钱箱控制命令
        /// </summary>
        private string _MoneyBoxCmd;
        /// <summary>
        /// Command text that opens the cash drawer; left null when no drawer command is set.
        /// </summary>
        public string MoneyBoxCmd
        {
            get
            {
                return _MoneyBoxCmd;
            }

            set
            {
                _MoneyBoxCmd = value;
            }
        }
    }

    /// <summary>
    /// 打印行信息
    /// </summary>
    public class PRows
    {
        /// <summary>
        /// 是否需要打印
        /// </summary>
        public bool IsPrintBar { get; set; }
        /// <summary>
        /// 需要打印的条码
        /// </summary>
        public string BarCodeNum { get; set; }
        /// <summary>
        /// 打印内容
        /// </summary>
        public string PrintText { get; set; }
        /// <summary>
        /// 打印字体大小
        /// </summary>
        public string FontSize { get; set; }
        /// <summary>
        /// 加回车
        /// </summary>
        public bool LineFeed { get; set; }
        /// <summary>
        /// 指定打印X轴的偏移位置
        /// </summary>
        public int nOrgx { get; set; }
        /// <summary>
        /// 文本对齐方式（默认左对齐）
        /// </summary>
        public string Align { get; set; }
        /// <summary>
        /// 行点阵间距（暂无使用)
        /// </summary>
        public float nRowx { get; set; }
        /// <summary>
        /// 行高度
        /// </summary>
        public float nRowy { get; set; }
        /// <summary>
        /// 倍宽
        /// </summary>
        public int nWidthTimes { get; set; }
        /// <summary>
        /// 倍高
        /// </summary>
        public int nHeightTimes { get; set; }
        /// <summary>
        /// 字体类型
        /// </summary>
        public int nFontType { get; set; }
        /// <summary>
        /// 字体扩展属性
        /// </summary>
        public int nFontStyle { get; set; }
    }
}
