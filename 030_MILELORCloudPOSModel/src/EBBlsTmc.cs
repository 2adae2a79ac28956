/*
 * Holds one label scale's settings for a branch: its code, name and enabled state, the label type
 * and mode, the transfer channel (local file, serial port or network host) with filter, hotkey and
 * mode values, barcode type and prefix, weight and count units, display font, a platform account
 * and key, a receive port and a memo. Each public property reads and writes its private field
 * directly, with no checks, defaults or conversions, so any value, null included, is kept as
 * given.
 */
namespace MILELOR.Cloud.POS.Model
{
    public partial class EBBlsTmc
    {
        #region  Property

        /// <summary>
        /// Backing fields map one to one onto the properties below; the trailing notes give each
        /// column's SQL type and length, which this class neither truncates nor rejects, so a
        /// branch code longer than 30 characters passes through unchanged.
        /// </summary>
        private string _branch_no; //         varchar(30)    
        private string _scl_no; //         varchar(30)    
        private string _scl_name; //         varchar(32)    
        /// <summary>
        /// Declared int although its note says bigint, so a value read from that column must fit
        /// the int range; the same holds for _trans_auto and _trans_hotkey.
        /// </summary>
        private int _scl_state; //         bigint    
        private string _type_no; //         varchar(30)    
        private string _type_name; //         varchar(36)    
        /// <summary>
        /// One-character text, so a mode is held as "0", "1", "2" or "3" rather than a number; the
        /// class accepts any other string too.
        /// </summary>
        private string _type_mode; //         varchar(1)    
        private int _trans_auto; //         bigint    
        private string _trans_type; //         varchar(10)    
        private string _trans_file; //         varchar(50)    
        private string _trans_filter; //         varchar(20)    
        /// <summary>
        /// The serial port is a number while the host is text; neither depends on the other or on
        /// _trans_type here.
        /// </summary>
        private int _trans_port; //         int    
        private string _trans_host; //         varchar(24)    
        private int _trans_hotkey; //         bigint    
        private int _trans_mode; //         int    
        private string _depart_code; //         varchar(10)    
        private string _barcode_type; //         varchar(12)    
        private string _barcode_flag; //         varchar(10)    
        private string _weight_unit; //         varchar(8)    
        private string _number_unit; //         varchar(8)    
        private string _weight_prefix; //         varchar(8)    
        private string _number_prefix; //         varchar(8)    
        private string _display_type; //         varchar(10)    
        private string _font_name; //         varchar(32)    
        private int _font_size; //         int    
        private string _acct_id; //         varchar(24)    
        private string _acct_key; //         varchar(24)    
        private int _recv_port; //         int    
        private string _memo; //         varchar(80)    


        /// <summary>
        /// 门店代码
        /// </summary>
        public string branch_no
        {
            get { return _branch_no; }
            set
            {
                _branch_no = value;
            }
        }
        /// <summary>
        /// 秤编码 int
        /// </summary>
        public string scl_no
        {
            // scl_no is a string although its summary says int, so callers needing a number must
            // parse it and handle text that is not numeric.
            get { return _scl_no; }
            set
            {
                _scl_no = value;
            }
        }
        /// <summary>
        /// 秤名称s
        /// </summary>
        public string scl_name
        {
            get { return _scl_name; }
            set
            {
                _scl_name = value;
            }
        }
        /// <summary>
        /// 使用状态0禁用1启用
        /// </summary>
        public int scl_state
        {
            // Only 0 and 1 have a stated meaning; an int field defaults to 0, so a new instance
            // reads as disabled until set to 1.
            get { return _scl_state; }
            set
            {
                _scl_state = value;
            }
        }
        /// <summary>
        /// 标签类型
        /// </summary>
        public string type_no
        {
            get { return _type_no; }
            set
            {
                _type_no = value;
            }
        }
        /// <summary>
        /// Name that goes with type_no; the two are set separately and nothing keeps them in step.
        /// </summary>
        public string type_name
        {
            get { return _type_name; }
            set
            {
                _type_name = value;
            }
        }
        /// <summary>
        /// 标签模式定重0，计量1，计数2，单一价格3
        /// </summary>
        public string type_mode
        {
            get { return _type_mode; }
            set
            {
                _type_mode = value;
            }
        }
        /// <summary>
        /// 自动上传标识0不自动上传1自动上传
        /// </summary>
        public int trans_auto
        {
            // Defaults to 0, so a new instance is set not to upload automatically until this is
            // set to 1.
            get { return _trans_auto; }
            set
            {
                _trans_auto = value;
            }
        }
        /// <summary>
        /// 数据套接字类型 ""/“file” 本地文件/"com"/"tcp"
        /// </summary>
        public string trans_type
        {
            // Nothing here ties trans_type to trans_file, trans_port or trans_host: all three can
            // be set whatever the type is, and none is cleared when the type changes.
            get { return _trans_type; }
            set
            {
                _trans_type = value;
            }
        }
        /// <summary>
        /// 本地文件
        /// </summary>
        public string trans_file
        {
            get { return _trans_file; }
            set
            {
                _trans_file = value;
            }
        }
        /// <summary>
        /// 通讯过滤器
        /// </summary>
        public string trans_filter
        {
            get { return _trans_filter; }
            set
            {
                _trans_filter = value;
            }
        }
        /// <summary>
        /// 串口端口
        /// </summary>
        public int trans_port
        {
            // An int, so a port that was never set reads as 0.
            get { return _trans_port; }
            set
            {
                _trans_port = value;
            }
        }
        /// <summary>
        /// 标签打印机IP地址
        /// </summary>
        public string trans_host
        {
            // Held as text, up to 24 characters by its field note; the address format is not
            // checked.
            get { return _trans_host; }
            set
            {
                _trans_host = value;
            }
        }
        /// <summary>
        /// 热敏打印地址
        /// </summary>
        public int trans_hotkey
        {
            get { return _trans_hotkey; }
            set
            {
                _trans_hotkey = value;
            }
        }
        /// <summary>
        /// 打印模式选择
        /// </summary>
        public int trans_mode
        {
            get { return _trans_mode; }
            set
            {
                _trans_mode = value;
            }
        }
        /// <summary>
        /// 所属厂家
        /// </summary>
        public string depart_code
        {
            get { return _depart_code; }
            set
            {
                _depart_code = value;
            }
        }
        /// <summary>
        /// 序列号类型
        /// </summary>
        public string barcode_type
        {
            get { return _barcode_type; }
            set
            {
                _barcode_type = value;
            }
        }
        /// <summary>
        /// 序列号头G星光LL货到付款SS顺丰速递KY快运K2快钱MT明泰MR谷仓ID联动PIN拼多多快递XH鑫汇K3快运CR民航
        ///  YD韵达FD汇通EM邮政EMSSF顺丰SD申通YT圆通ZJ宅急送ST速通ZT自提YZ韵达中通1中通
        /// </summary>
        public string barcode_flag
        {
            // A short code string, up to 10 characters by its field note; the listed codes are not
            // enforced, so any text is stored.
            get { return _barcode_flag; }
            set
            {
                _barcode_flag = value;
            }
        }
        /// <summary>
        /// 重量单位
        /// </summary>
        public string weight_unit
        {
            // weight_unit and number_unit are independent text fields; neither is derived from
            // type_mode.
            get { return _weight_unit; }
            set
            {
                _weight_unit = value;
            }
        }
        /// <summary>
        /// 数量单位
        /// </summary>
        public string number_unit
        {
            get { return _number_unit; }
            set
            {
                _number_unit = value;
            }
        }
        /// <summary>
        /// 售价单位前缀
        /// </summary>
        public string weight_prefix
        {
            // weight_prefix and number_prefix each hold up to 8 characters by their field notes,
            // unchecked here.
            get { return _weight_prefix; }
            set
            {
                _weight_prefix = value;
            }
        }
        /// <summary>
        /// 数量单位前缀
        /// </summary>
        public string number_prefix
        {
            get { return _number_prefix; }
            set
            {
                _number_prefix = value;
            }
        }
        /// <summary>
        /// display_type has no summary; it is stored text, up to 10 characters by its field note.
        /// </summary>
        public string display_type
        {
            get { return _display_type; }
            set
            {
                _display_type = value;
            }
        }
        /// <summary>
        /// 字体
        /// </summary>
        public string font_name
        {
            get { return _font_name; }
            set
            {
                _font_name = value;
            }
        }
        /// <summary>
        /// 字体大小
        /// </summary>
        public int font_size
        {
            // Defaults to 0 when never set; nothing here supplies a usable font size.
            get { return _font_size; }
            set
            {
                _font_size = value;
            }
        }
        /// <summary>
        /// 平台账户
        /// </summary>
        public string acct_id
        {
            // acct_id and acct_key are separate strings; this class neither pairs nor checks them.
            get { return _acct_id; }
            set
            {
                _acct_id = value;
            }
        }
        /// <summary>
        /// 平台密钥
        /// </summary>
        public string acct_key
        {
            get { return _acct_key; }
            set
            {
                _acct_key = value;
            }
        }
        /// <summary>
        /// recv_port is its own int, separate from trans_port, and defaults to 0.
        /// </summary>
        public int recv_port
        {
            get { return _recv_port; }
            set
            {
                _recv_port = value;
            }
        }
        public string memo
        {
            // Free text, up to 80 characters per its field note.
            get { return _memo; }
            set
            {
                _memo = value;
            }
        }

        #endregion
    }
}
