/*
 * Stores cash drawer and customer display settings as text and flags, with "none" as the default
 * for the port and device strings, plus company and branch tags from SysParam. Each property reads
 * and writes one backing field. Because _moneyBoxPort and _IsOption are public, they and their
 * properties (MoneyBoxPort and IsConPrinter) are two routes to the same value.
 */
namespace MILELOR.Food.Model
{
    /// <summary>
    /// 钱箱
    /// </summary>
    public class SetupMoneyBox
    {
        public string _moneyBoxPort = "none";

        /// <summary>
        /// The default is a comma-separated string; nothing here parses it, so any text is
        /// accepted.
        /// </summary>
        private string _moneyBoxCmd = "27,112,0,128,128";

        private string _seledShowDevice = "none";

        private string _seledShowDevicePort = "none";

        /// <summary>
        /// The baud rate is held as text, "2400" by default, and must be parsed before use as a
        /// number.
        /// </summary>
        private string _seledGuestBaudRate = "2400";

        public bool _IsOption = false;

        private bool _IsOpenMoneyBox = false;

        public string MoneyBoxPort
        {
            get { return _moneyBoxPort; }
            set { _moneyBoxPort = value; }
        }

        public string MoneyBoxCmd
        {
            get { return _moneyBoxCmd; }
            set { _moneyBoxCmd = value; }
        }

        public string SeledShowDevice
        {
            get
            {
                return _seledShowDevice;
            }
            set
            {
                _seledShowDevice = value;
            }
        }

        public string SeledShowDevicePort
        {
            get
            {
                return _seledShowDevicePort;
            }
            set
            {
                _seledShowDevicePort = value;
            }
        }

        public string SeledGuestBaudRate
        {
            get
            {
                return _seledGuestBaudRate;
            }
            set
            {
                _seledGuestBaudRate = value;
            }
        }

        /// <summary>
        /// IsConPrinter reads and writes _IsOption rather than a field of its own name, so setting
        /// either one changes the other.
        /// </summary>
        public bool IsConPrinter
        {
            get { return _IsOption; }
            set { _IsOption = value; }
        }

        public bool IsOpenMoneyBox
        {
            get { return _IsOpenMoneyBox; }
            set { _IsOpenMoneyBox = value; }
        }

        /// <summary>
        /// model:数据库参数扩展字段
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
    }
}
