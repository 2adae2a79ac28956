using System;
using System.Drawing;

namespace MILELOR.Food.Model.PrintModel
{
    /// <summary>
    /// 配置文件读取
    /// </summary>
    public class PrintConfig
    {
        /// <summary>
        /// Holds the last instance built by PrintInstance; it is overwritten on every read of that
        /// property, never reused as a cache.
        /// </summary>
        private static PrintConfig printInstance;

        /// <summary>
        /// true启动后最小化
        /// </summary>
        public bool StartMin { get; set; } = false;

        /// <summary>
        /// 结果显示行数
        /// </summary>
        private int _setFlowLength = 5;

        /// <summary>
        ///  结果显示行数
        /// </summary>
        public int setFlowLength
        {
            // No range check, so zero or a negative count is stored as given.
            get { return _setFlowLength; }
            set { _setFlowLength = value; }
        }

        /// <summary>
        /// 淘菜金额
        /// </summary>
        public int setTaoCai { get; set; }

        /// <summary>
        /// 酒水字体 默认宋体
        /// </summary>
        private string _fontBigName = "宋体";

        /// <summary>
        /// 酒水 默认宋体
        /// </summary>
        public string fontBigName
        {
            get
            {
                // A font family name; the default is the 宋体 family used by all three sizes unless
                // the config file overrides it.
                return _fontBigName;
            }
            set
            {
                _fontBigName = value;
            }
        }

        /// <summary>
        /// 大号字体大小
        /// </summary>
        private float _fontBigSize = 15.75f;

        /// <summary>
        /// 大号字体大小
        /// </summary>
        public float fontBigSize
        {
            get
            {
                // Size in points as used by System.Drawing; 15.75 against 14.25 and 10.50 keeps
                // the three sizes in descending order by default.
                return _fontBigSize;
            }
            set
            {
                _fontBigSize = value;
            }
        }

        /// <summary>
        /// 大号字体样式
        /// </summary>
        private string _fontBigStyle = FontStyle.Regular.ToString();

        /// <summary>
        /// 大号字体样式
        /// </summary>
        public string fontBigStyle
        {
            get
            {
                // Stored as the text of a FontStyle value, so it can round-trip through the XML
                // file; a reader must parse it back and must cope with text that names no style.
                return _fontBigStyle;
            }
            set
            {
                _fontBigStyle = value;
            }
        }

        /// <summary>
        /// 设置中号字体
        /// </summary>
        private string _fontMidName = "宋体";

        /// <summary>
        /// 中号字体
        /// </summary>
        public string fontMidName
        {
            get
            {
                return _fontMidName;
            }
            set
            {
                _fontMidName = value;
            }
        }

        /// <summary>
        /// 中号字体大小
        /// </summary>
        private float _fontMidSize = 14.25f;

        /// <summary>
        /// 中号字体大小
        /// </summary>
        public float fontMidSize
        {
            get
            {
                return _fontMidSize;
            }
            set
            {
                _fontMidSize = value;
            }
        }

        /// <summary>
        /// 中号字体样式
        /// </summary>
        private string _fontMidStyle = FontStyle.Regular.ToString();

        /// <summary>
        /// 中号字体样式
        /// </summary>
        public string fontMidStyle
        {
            get
            {
                return _fontMidStyle;
            }
            set
            {
                _fontMidStyle = value;
            }
        }

        /// <summary>
        /// 设置小号字体
        /// </summary>
        private string _fontSmallName = "宋体";

        /// <summary>
        /// 小号字体
        /// </summary>
        public string fontSmallName
        {
            get
            {
                return _fontSmallName;
            }
            set
            {
                _fontSmallName = value;
            }
        }

        /// <summary>
        /// 小号字体大小
        /// </summary>
        private float _fontSmallSize = 10.50f;

        /// <summary>
        /// 小号字体大小
        /// </summary>
        public float fontSmallSize
        {
            get
            {
                return _fontSmallSize;
            }
            set
            {
                _fontSmallSize = value;
            }
        }

        /// <summary>
        /// 小号字体样式
        /// </summary>
        private string _fontSmallStyle = FontStyle.Regular.ToString();

        /// <summary>
        /// 小号字体样式
        /// </summary>
        public string fontSmallStyle
        {
            get
            {
                return _fontSmallStyle;
            }
            set
            {
                _fontSmallStyle = value;
            }
        }

        /// <summary>
        /// 大号字体宽度
        /// </summary>
        private int _fontBigWidth = 2;

        /// <summary>
        /// 大号字体宽度
        /// </summary>
        public int fontBigWidth
        {
            get
            {
                // Multiplier style setting; large defaults to 2, medium to 1 and small to 0, so
                // the three sizes differ by scale as well as by point size.
                return _fontBigWidth;
            }
            set
            {
                _fontBigWidth = value;
            }
        }

        /// <summary>
        /// 大号字体高度
        /// </summary>
        private int _fontBigHeight = 2;

        /// <summary>
        /// 大号字体高度
        /// </summary>
        public int fontBigHeight
        {
            get
            {
                return _fontBigHeight;
            }
            set
            {
                _fontBigHeight = value;
            }
        }

        /// <summary>
        /// 中号字体宽度
        /// </summary>
        private int _fontMidWidth = 1;

        /// <summary>
        /// 中号字体宽度
        /// </summary>
        public int fontMidWidth
        {
            get
            {
                return _fontMidWidth;
            }
            set
            {
                _fontMidWidth = value;
            }
        }

        /// <summary>
        /// 中号字体高度
        /// </summary>
        private int _fontMidHeight = 1;

        /// <summary>
        /// 中号字体高度
        /// </summary>
        public int fontMidHeight
        {
            get
            {
                return _fontMidHeight;
            }
            set
            {
                _fontMidHeight = value;
            }
        }


        /// <summary>
        /// 小号字体宽度
        /// </summary>
        private int _fontSmallWidth = 0;

        /// <summary>
        /// 小号字体宽度
        /// </summary>
        public int fontSmallWidth
        {
            get
            {
                return _fontSmallWidth;
            }
            set
            {
                _fontSmallWidth = value;
            }
        }

        /// <summary>
        /// 小号字体高度
        /// </summary>
        private int _fontSmallHeight = 0;

        /// <summary>
        /// 小号字体高度
        /// </summary>
        public int fontSmallHeight
        {
            get
            {
                return _fontSmallHeight;
            }
            set
            {
                _fontSmallHeight = value;
            }
        }

        /// <summary>
        /// 后厨小票打印是否打印菜品简介
        /// </summary>
        public int InfoOperLog { get; set; }

        /// <summary>
        /// Every read reloads Config.xml from disk, so edits to the file show up on the next access
        /// and changes made to a returned object are not kept unless saved.
        /// </summary>
        public static PrintConfig PrintInstance
        {
            get
            {
                // A load failure is logged and swallowed; the previous instance is returned.
                try
                {
                    printInstance = Utility.Xml.LoadCoinfig<PrintConfig>("Config.xml");
                }
                catch (Exception ex)
                {
                    Utility.Log.WriteLog(typeof(PrintConfig), ex);
                }
                // A missing or empty file, or a first load that throws (a folder whose Config.xml is
                // another program's), gives the defaults: the field initial values.
                if (printInstance == null)
                {
                    printInstance = new PrintConfig();
                }
                return printInstance;
            }
        }
    }
}
