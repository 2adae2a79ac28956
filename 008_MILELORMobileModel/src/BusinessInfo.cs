/*
 * Holds request and reply data with no logic of its own: an id-and-amount pair, custom-setup
 * groups and settings with their stored values, mobile activation records, and token request and
 * reply shapes. Every property is a plain get and set over a private field. None of them checks,
 * converts or defaults anything, so a reader gets back exactly what a caller or serializer
 * assigned. Settings come in two layouts: CustomSetupResult keeps groups and settings in two
 * separate flat lists, while customSetupGroupResult carries one group's own fields with the
 * settings under it. ydjhResult and GetTokenResult extend Result, so they carry its members
 * alongside their own.
 */
using System.Collections.Generic;
namespace MILELOR.Mobile.Model {
    /// <summary>
    /// Both members are non-nullable, so an instance that was never assigned reads 0 for softId and
    /// 0 for fullAmt rather than null, and a caller cannot tell an unset amount from a real zero.
    /// </summary>
    public class VipStoreGiveParam {

        private int _softId;
        public int softId {
            get {
                return this._softId;
            }
            set {
                this._softId = value;
            }
        }

        private decimal _fullAmt;
        /// <summary>
        /// decimal keeps the amount exact in base ten, so adding 0.1 and 0.2 reads back as exactly
        /// 0.3, where a double would drift.
        /// </summary>
        public decimal fullAmt {
            get {
                return this._fullAmt;
            }
            set {
                this._fullAmt = value;
            }
        }
    }



    /// <summary>
    /// 系统配置查询返回结果
    /// </summary>
    public class CustomSetupResult {
        /// <summary>
        /// 分组
        /// </summary>
        private List<t_custom_setup_group> _customSetupGroup;
        /// <summary>
        /// Null until assigned, since the field has no initializer, so a reader must check before
        /// iterating.
        /// </summary>
        public List<t_custom_setup_group> customSetupGroup
        {
            get { return this._customSetupGroup; }
            set { this._customSetupGroup = value; }
        }

        /// <summary>
        /// 配置
        /// </summary>
        private List<t_custom_setup> _customSetup;
        /// <summary>
        /// Settings sit in their own flat list beside the groups. This class does no pairing, so
        /// each setting's group_no is the only link to an entry in customSetupGroup, and a setting
        /// whose group_no matches no group stays in the list unchanged.
        /// </summary>
        public List<t_custom_setup> customSetup {
            get { return this._customSetup; }
            set { this._customSetup = value; }
        }
    }

    /// <summary>
    /// 配置信息
    /// </summary>
    public class t_custom_setup {
        /// <summary>
        /// 分组编号
        /// </summary>
        private string _group_no;
        /// <summary>
        /// 分组编号
        /// </summary>
        public string group_no {
            // Shares its name and type with group_no on t_custom_setup_group, but nothing here
            // checks that such a group exists.
            get {
                return this._group_no;
            }
            set {
                this._group_no = value;
            }
        }
        /// <summary>
        /// 配置信息
        /// </summary>
        private string _custom_no;
        /// <summary>
        /// 配置信息
        /// </summary>
        public string custom_no {
            // A free string with no format or uniqueness check; two settings with the same
            // custom_no both stay in a list.
            get {
                return this._custom_no;
            }
            set {
                this._custom_no = value;
            }
        }
        /// <summary>
        /// 配置名称
        /// </summary>
        private string _custom_name;
        /// <summary>
        /// 配置名称
        /// </summary>
        public string custom_name {
            get {
                return this._custom_name;
            }
            set {
                this._custom_name = value;
            }
        }
        /// <summary>
        /// 数据类型
        /// </summary>
        private string _display_type;
        /// <summary>
        /// 数据类型
        /// </summary>
        public string display_type {
            // Held as free text with no allowed set checked, so any string, an empty one or null
            // passes through.
            get {
                return this._display_type;
            }
            set {
                this._display_type = value;
            }
        }
        /// <summary>
        /// 显示顺序
        /// </summary>
        private int? _sort_id;
        /// <summary>
        /// 显示顺序
        /// </summary>
        public int? sort_id {
            // Nullable, so a setting may have no order at all. Code that sorts on this must place
            // nulls explicitly, because comparing int? values with < gives false when either side
            // is null: null < 3 and 3 < null are both false.
            get {
                return this._sort_id;
            }
            set {
                this._sort_id = value;
            }
        }
    }

    /// <summary>
    /// 配置分组
    /// </summary>
    public class t_custom_setup_group {
        /// <summary>
        /// 配置类型
        /// </summary>
        private string _custom_type;
        /// <summary>
        /// 配置类型
        /// </summary>
        public string custom_type {
            // Groups carry custom_type and settings do not, so filtering settings by type has to
            // go through their group via group_no.
            get {
                return this._custom_type;
            }
            set {
                this._custom_type = value;
            }
        }
        /// <summary>
        /// 分组编号
        /// </summary>
        private string _group_no;
        /// <summary>
        /// 分组编号
        /// </summary>
        public string group_no {
            // The key that settings refer to through their own group_no; no uniqueness is
            // enforced, so two groups may share one.
            get {
                return this._group_no;
            }
            set {
                this._group_no = value;
            }
        }
        /// <summary>
        /// 分组名称
        /// </summary>
        private string _group_name;
        /// <summary>
        /// 分组名称
        /// </summary>
        public string group_name {
            get {
                return this._group_name;
            }
            set {
                this._group_name = value;
            }
        }
        /// <summary>
        /// 显示列数
        /// </summary>
        private int? _column_num;
        /// <summary>
        /// 显示列数
        /// </summary>
        public int? column_num {
            // Nullable, with no range check: zero, a negative number or null are all stored as
            // given, so code that divides by the column count must guard first.
            get {
                return this._column_num;
            }
            set {
                this._column_num = value;
            }
        }
        /// <summary>
        /// 显示顺序
        /// </summary>
        private int? _sort_id;
        /// <summary>
        /// 显示顺序
        /// </summary>
        public int? sort_id {
            // Same nullable ordering as the setting-level sort_id, so the same null handling
            // applies when sorting groups.
            get {
                return this._sort_id;
            }
            set {
                this._sort_id = value;
            }
        }
    }

    /// <summary>
    /// 配置分组
    /// </summary>
    public class customSetupGroupResult {
        /// <summary>
        /// 配置类型
        /// </summary>
        private string _custom_type;
        /// <summary>
        /// 配置类型
        /// </summary>
        public string custom_type {
            // Repeats the five fields of t_custom_setup_group one for one. No conversion exists
            // between the two types, so turning one into the other means copying field by field.
            get {
                return this._custom_type;
            }
            set {
                this._custom_type = value;
            }
        }
        /// <summary>
        /// 分组编号
        /// </summary>
        private string _group_no;
        /// <summary>
        /// 分组编号
        /// </summary>
        public string group_no {
            get {
                return this._group_no;
            }
            set {
                this._group_no = value;
            }
        }
        /// <summary>
        /// 分组名称
        /// </summary>
        private string _group_name;
        /// <summary>
        /// 分组名称
        /// </summary>
        public string group_name {
            get {
                return this._group_name;
            }
            set {
                this._group_name = value;
            }
        }
        /// <summary>
        /// 显示列数
        /// </summary>
        private int? _column_num;
        /// <summary>
        /// 显示列数
        /// </summary>
        public int? column_num {
            get {
                return this._column_num;
            }
            set {
                this._column_num = value;
            }
        }
        /// <summary>
        /// 显示顺序
        /// </summary>
        private int? _sort_id;
        /// <summary>
        /// 显示顺序
        /// </summary>
        public int? sort_id {
            get {
                return this._sort_id;
            }
            set {
                this._sort_id = value;
            }
        }

        private List<t_custom_setup> _customSetup;
        /// <summary>
        /// Nests settings under this one group, unlike the separate list in CustomSetupResult. It
        /// is null until assigned, and the group_no of each entry is not checked against this
        /// group's group_no.
        /// </summary>
        public List<t_custom_setup> customSetup {
            get { return this._customSetup; }
            set { this._customSetup = value; }
        }
    }

    /// <summary>
    /// Pairs a stored value with a setting through custom_no, alongside key_no. custom_value is
    /// text whatever the matching setting's display_type says, so a number or flag must be parsed
    /// by whoever reads it.
    /// </summary>
    public class t_custom_data {
        /// <summary>
        /// 配置编码
        /// </summary>
        private string _key_no;
        /// <summary>
        /// 配置编码
        /// </summary>
        public string key_no {
            get {
                return this._key_no;
            }
            set {
                this._key_no = value;
            }
        }
        /// <summary>
        /// 配置项编号
        /// </summary>
        private string _custom_no;
        /// <summary>
        /// 配置项编号
        /// </summary>
        public string custom_no {
            // Matches custom_no on t_custom_setup only by name and type; no lookup is done here.
            get {
                return this._custom_no;
            }
            set {
                this._custom_no = value;
            }
        }
        /// <summary>
        /// 配置值
        /// </summary>
        private string _custom_value;
        /// <summary>
        /// 配置值
        /// </summary>
        public string custom_value {
            get {
                return this._custom_value;
            }
            set {
                this._custom_value = value;
            }
        }
    }

    /// <summary>
    /// 移动激活
    /// </summary>
    public class sys_t_ydjh {
        /// <summary>
        /// 商家
        /// </summary>
        private int _softid;
        /// <summary>
        /// 商家
        /// </summary>
        public int softid {
            // softid is a non-nullable int, so an unset record reads 0, and item_id below behaves
            // the same way.
            get {
                return this._softid;
            }
            set {
                this._softid = value;
            }
        }
        /// <summary>
        /// 激活编号
        /// </summary>
        private int _item_id;
        /// <summary>
        /// 激活编号
        /// </summary>
        public int item_id {
            get {
                return this._item_id;
            }
            set {
                this._item_id = value;
            }
        }
        /// <summary>
        /// 激活码
        /// </summary>
        private string _jh_no;
        /// <summary>
        /// 激活码
        /// </summary>
        public string jh_no {
            // Kept as a string with no length or format check.
            get {
                return this._jh_no;
            }
            set {
                this._jh_no = value;
            }
        }
        /// <summary>
        /// 状态
        /// </summary>
        private string _status;
        /// <summary>
        /// 状态
        /// </summary>
        public string status {
            // Free text; no fixed status codes are checked here.
            get {
                return this._status;
            }
            set {
                this._status = value;
            }
        }
        /// <summary>
        /// -1:第几绑定
        /// </summary>
        private string _devbind_num;
        /// <summary>
        /// -1:第几绑定
        /// </summary>
        public string devbind_num {
            // A number held as a string, so arithmetic on it needs parsing first, and non-numeric
            // text is stored without complaint.
            get {
                return this._devbind_num;
            }
            set {
                this._devbind_num = value;
            }
        }
        /// <summary>
        /// 备注-1:终端绑定明细
        /// </summary>
        private string _memo;
        /// <summary>
        /// 备注-1:终端绑定明细
        /// </summary>
        public string memo {
            // Free text with no structure imposed here.
            get {
                return this._memo;
            }
            set {
                this._memo = value;
            }
        }
        /// <summary>
        /// 绑定时间
        /// </summary>
        private string _devbind_date;
        /// <summary>
        /// 绑定时间
        /// </summary>
        public string devbind_date {
            // The bind, unbind, login and next-check times are all strings, so no format is
            // enforced and ordering them compares text rather than time. Under ordinal comparison
            // "9" sorts after "10".
            get {
                return this._devbind_date;
            }
            set {
                this._devbind_date = value;
            }
        }
        /// <summary>
        /// 解绑时间
        /// </summary>
        private string _devunbind_date;
        /// <summary>
        /// 解绑时间
        /// </summary>
        public string devunbind_date {
            get {
                return this._devunbind_date;
            }
            set {
                this._devunbind_date = value;
            }
        }
        /// <summary>
        /// 终端设备登入时间
        /// </summary>
        private string _devlogin_date;
        /// <summary>
        /// 终端设备登入时间
        /// </summary>
        public string devlogin_date {
            get {
                return this._devlogin_date;
            }
            set {
                this._devlogin_date = value;
            }
        }
        /// <summary>
        /// 下次审核日期
        /// </summary>
        private string _nextcheck_date;
        /// <summary>
        /// 下次审核日期
        /// </summary>
        public string nextcheck_date {
            // Like the other times it is plain text, so comparing it with a current time needs
            // parsing first.
            get {
                return this._nextcheck_date;
            }
            set {
                this._nextcheck_date = value;
            }
        }
    }

    /// <summary>
    /// 移动激活查询返回结果
    /// </summary>
    public class ydjhResult : Result {
        /// <summary>
        /// 移动激活
        /// </summary>
        private List<sys_t_ydjh> _ydjhList;
        /// <summary>
        /// Added on top of whatever Result carries; null until assigned.
        /// </summary>
        public List<sys_t_ydjh> ydjhList {
            get { return this._ydjhList; }
            set { this._ydjhList = value; }
        }
    }

    /// <summary>
    /// Request side: key and regSite are unchecked strings that read null until set.
    /// </summary>
    public class GetTokenInfo {
        private string _key;
        public string key {
            get { return this._key; }
            set { this._key = value; }
        }
        private string _regSite;
        public string regSite {
            get { return this._regSite; }
            set { this._regSite = value; }
        }
    }

    /// <summary>
    /// Reply side, extending Result. itemId is a string here, while sys_t_ydjh.item_id is an int,
    /// so comparing the two needs a conversion.
    /// </summary>
    public class GetTokenResult : Result {
        private string _itemVer;
        public string itemVer {
            get { return this._itemVer; }
            set { this._itemVer = value; }
        }
        private string _itemId;
        public string itemId {
            get { return this._itemId; }
            set { this._itemId = value; }
        }
    }
}
