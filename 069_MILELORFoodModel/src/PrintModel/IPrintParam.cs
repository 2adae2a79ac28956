/*
 * Holds three print settings, each backed by a private field whose initializer is the default that
 * a new instance keeps until a caller overwrites it.
 */
namespace MILELOR.Food.Model.PrintModel
{
    public class IPrintParam
    {
        /// <summary>
        /// 空白行数
        /// </summary>
        private int _PrintLine = 5;
        /// <summary>
        /// Backed by _PrintLine, which starts at 5; the setter accepts any int without a range
        /// check, including zero or negatives.
        /// </summary>
        public int PrintLine
        {
            set
            {
                _PrintLine = value;
            }
            get
            {
                return _PrintLine;
            }
        }

        /// <summary>
        /// 打印次数
        /// </summary>
        private int _PrintNum = 1;
        public int PrintNum
        {
            set
            {
                _PrintNum = value;
            }
            get
            {
                return _PrintNum;
            }
        }

        /// <summary>
        /// Starts at 384; like the other two setters, this one applies no validation.
        /// </summary>
        private int _AreaWidth = 384;
        public int AreaWidth
        {
            set
            {
                _AreaWidth = value;
            }
            get
            {
                return _AreaWidth;
            }
        }
    }
}
