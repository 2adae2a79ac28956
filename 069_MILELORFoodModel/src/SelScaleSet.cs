/*
 * Holds scale settings with working defaults, so a new object already describes a 13-character
 * barcode, the "24" and "25" prefixes named in the field comments, and serial port COM1 at 9600.
 * Every backed property returns and stores its field with no checks, so a default holds only until
 * a setter overwrites it, and any value, including null, is kept as given. Port and rate values
 * (SerialPort, BaudRate, BPlusPort) and ip are strings, so they must be parsed before use as
 * numbers. softid and branch_no are captured from SysParam when the object is constructed.
 */
namespace MILELOR.Food.Model
{
    /// <summary>
    /// 设查询秤参数
    /// </summary>
    public class SelScaleSet
    {
        /// <summary>
        /// 条码长度
        /// </summary>
        private int _barcodeLen = 13;

        /// <summary>
        /// Defaults to 13; any int, including 0 or a negative number, is stored unchanged, so code
        /// that cuts a scanned barcode by this length has to check it first.
        /// </summary>
        public int barcodeLen
        {
            get
            {
                return _barcodeLen;
            }
            set
            {
                _barcodeLen = value;
            }
        }
        /// <summary>
        /// 商品码识别码
        /// </summary>
        private string _scalageStart = "24";

        /// <summary>
        /// Kept as a string, so a prefix such as "24" is held as characters rather than as a
        /// number.
        /// </summary>
        public string scalageStart
        {
            get
            {
                return _scalageStart;
            }
            set
            {
                _scalageStart = value;
            }
        }

        /// <summary>
        /// 重量码识别码
        /// </summary>
        private string _numStart = "25";

        public string numStart
        {
            get
            {
                return _numStart;
            }
            set
            {
                _numStart = value;
            }
        }

        /// <summary>
        /// Defaults to 2, the same as _scalageQty, but the two are separate fields, so changing one
        /// leaves the other at its own value.
        /// </summary>
        private int _scalageAmt = 2;

        public int scalageAmt
        {
            get
            {
                return _scalageAmt;
            }
            set
            {
                _scalageAmt = value;
            }
        }

        /// <summary>
        /// 重量小数位数
        /// </summary>
        private int _scalageQty = 2;

        /// <summary>
        /// With 2 decimal places, a whole-digit value such as 1250 corresponds to 12.50.
        /// </summary>
        public int scalageQty
        {
            get
            {
                return _scalageQty;
            }
            set
            {
                _scalageQty = value;
            }
        }

        /// <summary>
        /// 服务器 IP
        /// </summary>
        public string ip { get; set; }

        /// <summary>
        /// 电子条码格式
        /// </summary>
        public string elebarCodeType { get; set; }

        /// <summary>
        /// 允许双倍等值金额计算
        /// </summary>
        private bool _IsDouPrice = false;

        /// <summary>
        /// Starts false, like IsDouWeight and IsConWeight.
        /// </summary>
        public bool IsDouPrice
        {
            get
            {
                return _IsDouPrice;
            }
            set
            {
                _IsDouPrice = value;
            }
        }

        /// <summary>
        /// 电子秤名称
        /// </summary>
        public string scalgeName { get; set; }

        /// <summary>
        ///电子秤条码称呼名 
        /// </summary>
        public string scalgeEBDownName { get; set; }

        /// <summary>
        /// 串口
        /// </summary>
        private string _serialPort = "COM1";

        /// <summary>
        /// The port name is plain text and is not checked against the ports that actually exist.
        /// </summary>
        public string SerialPort
        {
            get
            {
                return _serialPort;
            }
            set
            {
                _serialPort = value;
            }
        }

        /// <summary>
        /// 速率
        /// </summary>
        private string _baudRate = "9600";

        /// <summary>
        /// A string, so it must be parsed to an integer (9600 by default) before it can be used as
        /// a rate.
        /// </summary>
        public string BaudRate
        {
            get
            {
                return _baudRate;
            }
            set
            {
                _baudRate = value;
            }
        }

        /// <summary>
        /// 是否自动回车设置
        /// </summary>
        public bool IsAutoEnter { get; set; }

        /// <summary>
        /// 八位查询秤状态标识
        /// </summary>
        private string _stateFlag = "US";

        /// <summary>
        /// The default is a fixed two-letter string that is stored as given.
        /// </summary>
        public string StateFlag
        {
            get
            {
                return _stateFlag;
            }
            set
            {
                _stateFlag = value;
            }
        }

        /// <summary>
        /// 允许双重计量
        /// </summary>
        private bool _IsDouWeight = false;

        public bool IsDouWeight
        {
            get
            {
                return _IsDouWeight;
            }
            set
            {
                _IsDouWeight = value;
            }
        }

        /// <summary>
        /// 重置单位
        /// </summary>
        private string _weightUnit = "4";

        /// <summary>
        /// A numeric code held as a string; the setter keeps whatever text it receives.
        /// </summary>
        public string WeightUnit
        {
            get
            {
                return _weightUnit;
            }
            set
            {
                _weightUnit = value;
            }
        }

        private bool _IsConWeight = false;

        /// <summary>
        /// Starts false and has no summary comment of its own.
        /// </summary>
        public bool IsConWeight
        {
            get
            {
                return _IsConWeight;
            }
            set
            {
                _IsConWeight = value;
            }
        }

        /// <summary>
        /// 是否返回总价
        /// </summary>
        private bool _IsDownKey = true;

        /// <summary>
        /// The only bool in this class that starts true, so an unset object has this behaviour on.
        /// </summary>
        public bool IsDownKey
        {
            get
            {
                return _IsDownKey;
            }
            set
            {
                _IsDownKey = value;
            }
        }

        /// <summary>
        /// 查询秤双口地址
        /// </summary>
        private string _bPlusPort = "3001";

        /// <summary>
        /// A port number held as text ("3001" by default), separate from the serial settings.
        /// </summary>
        public string BPlusPort
        {
            get
            {
                return _bPlusPort;
            }
            set
            {
                _bPlusPort = value;
            }
        }

        /// <summary>
        /// 字符代表的含义
        /// </summary>
        private string _weightNum = "3";

        /// <summary>
        /// A string default like WeightUnit; it is not converted to a number here.
        /// </summary>
        public string WeightNum
        {
            get
            {
                return _weightNum;
            }
            set
            {
                _weightNum = value;
            }
        }

        /// <summary>
        /// Both defaults are read from SysParam when the object is created, so later changes to
        /// SysParam do not reach existing instances.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
    }
}
