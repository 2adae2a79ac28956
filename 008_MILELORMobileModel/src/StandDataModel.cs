/*
 * Defines plain value holders whose properties store and return values unchanged, with no
 * validation, conversion or shared state between instances. Most are standalone parameter or
 * result shapes. Four wrapper types (GetJHParam, BindYDJHParam, UntieYDJHParam, ExecYDJHParam)
 * pair an action string with a nested info object that stays null until a caller assigns one.
 * OperationPlatformResult<T> carries a success flag, an error text and an error code alongside two
 * payloads of the same type. Identifiers such as softid are int? in some classes and string in
 * others, so code moving values between them must convert explicitly. Dates are held as strings
 * throughout, so no format is checked here.
 */
using MILELOR.DMSFrame.Entity;
using MILELOR.Utility;
namespace MILELOR.Mobile.Model
{
    #region 赠送抵用校验
    /// <summary>
    /// Inputs for one verification call. softid is nullable, so an unset value reads as null rather
    /// than 0. The two decimal amounts default to 0 when never assigned, so a reader cannot tell an
    /// omitted amount from a real zero.
    /// </summary>
    public class GiftUseVerifyParam
    {
        /// <summary>
        /// A nullable int lets a caller leave the identifier out entirely; code reading it must
        /// check HasValue, or use ?? with a fallback, before doing arithmetic.
        /// </summary>
        private int? _softid;

        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _stamp_no;

        public string stamp_no
        {
            get { return _stamp_no; }
            set { _stamp_no = value; }
        }
        private string _item_no;

        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        private string _branch_no;

        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        private string _oper_id;

        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        private string _jh;

        public string jh
        {
            get { return _jh; }
            set { _jh = value; }
        }
        private string _vip_no;

        public string vip_no
        {
            get { return _vip_no; }
            set { _vip_no = value; }
        }
        /// <summary>
        /// Decimal keeps base-ten fractions exact, so 0.1m + 0.2m equals 0.3m, which double
        /// arithmetic does not guarantee. Sums compared against sheet_amt therefore do not drift.
        /// </summary>
        private decimal _used;

        public decimal used
        {
            get { return _used; }
            set { _used = value; }
        }
        /// <summary>
        /// Defaults to 0m and accepts negative values, because the setter stores whatever it is
        /// given.
        /// </summary>
        private decimal _sheet_amt;

        public decimal sheet_amt
        {
            get { return _sheet_amt; }
            set { _sheet_amt = value; }
        }
        private string _sheet_no;

        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
    }

    /// <summary>
    /// Result shape for a verification. The string fields start as null and the two decimals start
    /// at 0. Nothing here ties code to err, so any pairing of the two is left to whichever code
    /// fills them.
    /// </summary>
    public class GiftUseVerify
    {
        private string _code;

        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
        private string _err;

        public string err
        {
            get { return _err; }
            set { _err = value; }
        }
        private string _lq_attr;

        public string lq_attr
        {
            get { return _lq_attr; }
            set { _lq_attr = value; }
        }
        /// <summary>
        /// Decimal, defaulting to 0m, so an unfilled result carries a zero value rather than null.
        /// </summary>
        private decimal _lq_value;

        public decimal lq_value
        {
            get { return _lq_value; }
            set { _lq_value = value; }
        }
        private string _lqat_no;

        public string lqat_no
        {
            get { return _lqat_no; }
            set { _lqat_no = value; }
        }
        /// <summary>
        /// Same name and type as the limit_type field in SelectGiftTypeParam, so a value read here
        /// can be assigned there directly.
        /// </summary>
        private string _limit_type;

        public string limit_type
        {
            get { return _limit_type; }
            set { _limit_type = value; }
        }
        private string _alone_flag;

        public string alone_flag
        {
            get { return _alone_flag; }
            set { _alone_flag = value; }
        }
        /// <summary>
        /// Defaults to 0m. A comparison such as amount &gt;= low_amt therefore passes for any
        /// non-negative amount when the field was never filled.
        /// </summary>
        private decimal _low_amt;

        public decimal low_amt
        {
            get { return _low_amt; }
            set { _low_amt = value; }
        }
    }
    #endregion

    #region 可选赠送活动接口
    /// <summary>
    /// Query inputs with softid as int? and every other field as a free string. Nothing restricts
    /// type or date_type to particular values, so any text, including null, is passed on as given.
    /// </summary>
    public class SelectGiftParam
    {
        private int? _softid;

        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _type;

        public string type
        {
            get { return _type; }
            set { _type = value; }
        }
        private string _date_type;

        public string date_type
        {
            get { return _date_type; }
            set { _date_type = value; }
        }
        private string _vip_no;

        public string vip_no
        {
            get { return _vip_no; }
            set { _vip_no = value; }
        }
        private string _stamp_no;

        public string stamp_no
        {
            get { return _stamp_no; }
            set { _stamp_no = value; }
        }
    }
    #endregion

    #region 查询赠送活动券类型
    /// <summary>
    /// Holds limit_type and lqat_no as strings, the same names and types GiftUseVerify exposes. A
    /// verification result can feed this query by plain assignment, with no conversion step.
    /// </summary>
    public class SelectGiftTypeParam
    {
        private int? _softid;

        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _limit_type;

        public string limit_type
        {
            get { return _limit_type; }
            set { _limit_type = value; }
        }
        private string _lqat_no;

        public string lqat_no
        {
            get { return _lqat_no; }
            set { _lqat_no = value; }
        }
    }
    #endregion
    #region 会员积分赠送接口
    /// <summary>
    /// The flag-like fields is_integral and vip_flag are strings rather than bool. Whatever
    /// encoding a caller uses is carried through unchecked, and an unset field is null rather than
    /// false.
    /// </summary>
    public class GetVipJfParam
    {
        private int? _softid;

        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _sheet_no;

        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        private string _sell_way;

        public string sell_way
        {
            get { return _sell_way; }
            set { _sell_way = value; }
        }
        private string _is_integral;

        public string is_integral
        {
            get { return _is_integral; }
            set { _is_integral = value; }
        }
        private string _vip_type;

        public string vip_type
        {
            get { return _vip_type; }
            set { _vip_type = value; }
        }
        private string _vip_flag;

        public string vip_flag
        {
            get { return _vip_flag; }
            set { _vip_flag = value; }
        }
    }
    #endregion
    #region 下载表数据接口
    /// <summary>
    /// Table-download request. The int fields default to 0, the strings to null, and DownImage is
    /// the only member with a non-default starting value.
    /// </summary>
    public class DownTabParam
    {
        #region 定义属性
        private string _sTablename;

        public string sTablename
        {
            get { return _sTablename; }
            set { _sTablename = value; }
        }
        /// <summary>
        /// Plain int with a default of 0. No range is enforced, so negative values are stored as
        /// given.
        /// </summary>
        private int _iLocalChange;

        public int iLocalChange
        {
            get { return _iLocalChange; }
            set { _iLocalChange = value; }
        }
        private int _iIsBranch;

        public int iIsBranch
        {
            get { return _iIsBranch; }
            set { _iIsBranch = value; }
        }
        /// <summary>
        /// Free-text string stored unchanged. This class neither escapes nor validates its content.
        /// </summary>
        private string _sWhere;

        public string sWhere
        {
            get { return _sWhere; }
            set { _sWhere = value; }
        }
        /// <summary>
        /// Starts as "1", so a freshly built instance carries that value until a caller replaces
        /// it. The setter accepts null, which replaces the default.
        /// </summary>
        private string downImage = "1";

        public string DownImage
        {
            get { return downImage; }
            set { downImage = value; }
        }
        /// <summary>
        /// Defaults to 0 when not set. It is an int, so it ranges up to int.MaxValue (2147483647).
        /// </summary>
        private int _iNode;

        public int iNode
        {
            get { return _iNode; }
            set { _iNode = value; }
        }
        #endregion
    }
    /// <summary>
    /// Repeats all six DownTabParam members rather than inheriting them, then adds iMaxChange,
    /// iRecordCount and dbName. The two types are not assignable to each other, so a change to a
    /// shared field has to be made in both classes, and values are copied member by member.
    /// </summary>
    public class NewDownTabParam
    {
        #region 定义属性
        private string _sTablename;

        public string sTablename
        {
            get { return _sTablename; }
            set { _sTablename = value; }
        }
        private int _iLocalChange;

        public int iLocalChange
        {
            get { return _iLocalChange; }
            set { _iLocalChange = value; }
        }
        private int _iIsBranch;

        public int iIsBranch
        {
            get { return _iIsBranch; }
            set { _iIsBranch = value; }
        }
        private string _sWhere;

        public string sWhere
        {
            get { return _sWhere; }
            set { _sWhere = value; }
        }
        /// <summary>
        /// Same "1" starting value as in DownTabParam. Keeping the two defaults equal keeps the two
        /// request shapes consistent.
        /// </summary>
        private string downImage = "1";

        public string DownImage
        {
            get { return downImage; }
            set { downImage = value; }
        }
        private int _iNode;

        public int iNode
        {
            get { return _iNode; }
            set { _iNode = value; }
        }
        /// <summary>
        /// Int defaulting to 0, so an unset value is indistinguishable from an explicit 0.
        /// </summary>
        private int _iMaxChange;

        public int iMaxChange
        {
            get { return _iMaxChange; }
            set { _iMaxChange = value; }
        }
        /// <summary>
        /// Int counter with a default of 0. No check ties it to any actual collection size.
        /// </summary>
        private int _iRecordCount;

        public int iRecordCount
        {
            get { return _iRecordCount; }
            set { _iRecordCount = value; }
        }
        /// <summary>
        /// Backs the only virtual property in this document.
        /// </summary>
        private string _dbName;

        /// <summary>
        /// Virtual, so a subclass may override the getter or setter. Reading it through a derived
        /// type may then not return this backing field.
        /// </summary>
        public virtual string dbName
        {
            get { return _dbName; }
            set { _dbName = value; }
        }
        #endregion
    }
    #endregion

    #region 获取当前分店表的MaxChange数据
    /// <summary>
    /// Request for change-tracking data. softid is nullable, and the other three fields are strings
    /// with no format or value checks.
    /// </summary>
    public class MaxChangeParam
    {
        private int? _softid;

        /// <summary>
        ///软件ID
        /// </summary>
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _branchNo;

        /// <summary>
        ///分店号
        /// </summary>
        public string branchNo
        {
            get { return _branchNo; }
            set { _branchNo = value; }
        }
        /// <summary>
        /// The setter does not restrict input to the two values named in the summary below. Any
        /// string, including null or a different casing, is stored.
        /// </summary>
        private string _downType;

        /// <summary>
        ///下载类型（Full全量,Add增量)
        /// </summary>
        public string downType
        {
            get { return _downType; }
            set { _downType = value; }
        }

        /// <summary>
        /// Held as a string, so no date parsing or format check happens here. "2024-1-5" and
        /// "20240105" are both stored as given.
        /// </summary>
        private string _localDate;

        /// <summary>
        /// 当前日期
        /// </summary>
        public string localDate
        {
            get { return _localDate; }
            set { _localDate = value; }
        }
    }
    /// <summary>
    /// Carries only softid and localDate, the same names and types as in MaxChangeParam. It is a
    /// separate class, though, so neither can be passed where the other is expected.
    /// </summary>
    public class MaxDateChangeParam
    {
        private int? _softid;

        /// <summary>
        ///软件ID
        /// </summary>
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        private string _localDate;

        /// <summary>
        /// 当前日期
        /// </summary>
        public string localDate
        {
            get { return _localDate; }
            set { _localDate = value; }
        }
    }

    /// <summary>
    /// softid is a string here but int? in the parameter classes above. Moving a value across needs
    /// parsing: "12" becomes 12 through int.Parse, while a non-numeric string cannot be represented
    /// in int?.
    /// </summary>
    public class GetRegInfoResult
    {
        private string _softid;
        public string softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _var_type;
        public string var_type
        {
            get { return _var_type; }
            set { _var_type = value; }
        }
    }
    #endregion

    #region 移动激活码

    /// <summary>
    /// Wrapper pairing an action string with a nested GetJHInfo. A new instance has sysYdjh set to
    /// null, so reading sysYdjh.softid before assigning it throws NullReferenceException.
    /// </summary>
    public class GetJHParam
    {
        private string _action;
        public string action
        {
            get { return _action; }
            set { _action = value; }
        }

        private GetJHInfo _sysYdjh;

        public GetJHInfo sysYdjh
        {
            get { return _sysYdjh; }
            set { _sysYdjh = value; }
        }
    }
    /// <summary>
    /// All four members are strings, including softid and status, so any numeric or enumerated
    /// meaning is up to the code that reads them.
    /// </summary>
    public class GetJHInfo
    {
        private string _softid;
        public string softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _item_id;
        public string item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        private string _jh_no;
        public string jh_no
        {
            get { return _jh_no; }
            set { _jh_no = value; }
        }
        private string _status;
        public string status
        {
            get { return _status; }
            set { _status = value; }
        }
    }

    /// <summary>
    /// Flat shape: action, softid and item_id sit at one level instead of inside a nested info
    /// object like the four wrapper types.
    /// </summary>
    public class OperationPlatformParam
    {
        private string _action;
        public string action
        {
            get { return _action; }
            set { _action = value; }
        }

        private string _softid;

        public string softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        private string _item_id;
        public string item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
    }

    /// <summary>
    /// Both payloads share the single type argument, so one instantiation fixes both.
    /// OperationPlatformResult&lt;List&lt;GetYDJHByJingYing&gt;&gt; makes oResult and ydjhList both
    /// lists of that type. For a reference-type T, both start as null.
    /// </summary>
    public class OperationPlatformResult<T>
    {
        private T _oResult;

        public T oResult
        {
            get { return _oResult; }
            set { _oResult = value; }
        }
        private T _ydjhList;

        public T ydjhList
        {
            get { return _ydjhList; }
            set { _ydjhList = value; }
        }
        /// <summary>
        /// Defaults to false, so a result object that no code has filled reads as unsuccessful.
        /// </summary>
        private bool _bResult;

        public bool bResult
        {
            get { return _bResult; }
            set { _bResult = value; }
        }
        private string _errMsg;

        public string errMsg
        {
            get { return _errMsg; }
            set { _errMsg = value; }
        }
        /// <summary>
        /// String error code kept separate from errMsg. Neither is set or cleared when bResult
        /// changes, so stale values survive a reused instance.
        /// </summary>
        private string _sErrCode;

        public string sErrCode
        {
            get { return _sErrCode; }
            set { _sErrCode = value; }
        }
    }

    /// <summary>
    /// Both dates are plain strings. Ordering startDate against valiDate needs parsing first,
    /// because string comparison puts "2024-10-01" before "2024-9-01".
    /// </summary>
    public class GetDPValidityDateByJingYing
    {
        private string _startDate;

        public string startDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }
        private string _valiDate;

        public string valiDate
        {
            get { return _valiDate; }
            set { _valiDate = value; }
        }
        private string _mobile;

        /// <summary>
        /// 操作人手机号码
        /// </summary>
        public string mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }
        /// <summary>
        /// The setter does not enforce the values listed in the summary below. Any string is
        /// stored, and null lands in the same state as an unset field.
        /// </summary>
        private string _is_demo;

        /// <summary>
        ///激活码类型:空与'P'是正式的；'D'或'Y'是修改测试激活码
        /// </summary>
        public string is_demo
        {
            get { return _is_demo; }
            set { _is_demo = value; }
        }
    }

    /// <summary>
    /// Superset of BindYDJHInfo: it holds all six of those members with the same names and string
    /// types, plus status and four date strings. Values can be copied across by name.
    /// </summary>
    public class GetYDJHByJingYing
    {
        private string _softid;
        /// <summary>
        /// 软件ID
        /// </summary>
        public string softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _item_id;
        /// <summary>
        /// 软件模块
        /// </summary>
        public string item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        private string _jh_no;
        /// <summary>
        /// 授权码
        /// </summary>
        public string jh_no
        {
            get { return _jh_no; }
            set { _jh_no = value; }
        }
        private string _memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        private string _status;
        /// <summary>
        /// 授权码状态
        /// </summary>
        public string status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// A count held as a string. Arithmetic needs parsing first, for example int.Parse("3") + 1
        /// gives 4, and an empty or null value makes int.Parse throw.
        /// </summary>
        private string _devbind_num;
        /// <summary>
        /// 激活设备数
        /// </summary>
        public string devbind_num
        {
            get { return _devbind_num; }
            set { _devbind_num = value; }
        }
        /// <summary>
        /// Date kept as a string with no format enforced. The same holds for the other date members
        /// in this class.
        /// </summary>
        private string _devbind_date;
        /// <summary>
        /// 激活日期
        /// </summary>
        public string devbind_date
        {
            get { return _devbind_date; }
            set { _devbind_date = value; }
        }
        private string _devlogin_date;
        /// <summary>
        /// 首次登录日期
        /// </summary>
        public string devlogin_date
        {
            get { return _devlogin_date; }
            set { _devlogin_date = value; }
        }
        private string _nextcheck_date;
        /// <summary>
        /// 下次检查激活码时间
        /// </summary>
        public string nextcheck_date
        {
            get { return _nextcheck_date; }
            set { _nextcheck_date = value; }
        }
        private string _devunbind_date;
        /// <summary>
        /// 解绑日期
        /// </summary>
        public string devunbind_date
        {
            get { return _devunbind_date; }
            set { _devunbind_date = value; }
        }
    }

    /// <summary>
    /// Same wrapper pattern as GetJHParam, around BindYDJHInfo. sysYdjh starts as null and must be
    /// assigned before its members are read.
    /// </summary>
    public class BindYDJHParam
    {
        private string _action;
        public string action
        {
            get { return _action; }
            set { _action = value; }
        }

        private BindYDJHInfo _sysYdjh;

        public BindYDJHInfo sysYdjh
        {
            get { return _sysYdjh; }
            set { _sysYdjh = value; }
        }
    }

    /// <summary>
    /// Has exactly the same six members and types as ExecYDJHInfo, but the two are distinct
    /// classes. An instance of one cannot stand in for the other, so data moves between them by
    /// copying each member.
    /// </summary>
    public class BindYDJHInfo
    {
        private string _jh_no;
        /// <summary>
        /// 授权码
        /// </summary>
        public string jh_no
        {
            get { return _jh_no; }
            set { _jh_no = value; }
        }
        private string _softid;
        /// <summary>
        /// 软件ID
        /// </summary>
        public string softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _item_id;
        /// <summary>
        /// 软件模块
        /// </summary>
        public string item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        private string _nextcheck_date;
        /// <summary>
        /// 下次检查激活码时间
        /// </summary>
        public string nextcheck_date
        {
            get { return _nextcheck_date; }
            set { _nextcheck_date = value; }
        }
        /// <summary>
        /// String count, as in GetYDJHByJingYing. It must be parsed before any numeric comparison.
        /// </summary>
        private string _devbind_num;
        /// <summary>
        /// 绑定的设备数
        /// </summary>
        public string devbind_num
        {
            get { return _devbind_num; }
            set { _devbind_num = value; }
        }
        private string _memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
    }

    /// <summary>
    /// Wrapper around UntieYDJHInfo, following the same action-plus-nested-object pattern. The
    /// nested object is null until assigned.
    /// </summary>
    public class UntieYDJHParam
    {
        private string _action;
        public string action
        {
            get { return _action; }
            set { _action = value; }
        }

        private UntieYDJHInfo _sysYdjh;

        public UntieYDJHInfo sysYdjh
        {
            get { return _sysYdjh; }
            set { _sysYdjh = value; }
        }
    }

    /// <summary>
    /// Holds four of the BindYDJHInfo members (jh_no, softid, item_id, memo). It has no
    /// nextcheck_date or devbind_num fields.
    /// </summary>
    public class UntieYDJHInfo
    {
        private string _jh_no;
        /// <summary>
        /// 授权码
        /// </summary>
        public string jh_no
        {
            get { return _jh_no; }
            set { _jh_no = value; }
        }
        private string _softid;
        /// <summary>
        /// 软件ID
        /// </summary>
        public string softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _item_id;
        /// <summary>
        /// 软件模块
        /// </summary>
        public string item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        private string _memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
    }

    /// <summary>
    /// Wrapper around ExecYDJHInfo, using the same pattern as the bind and untie wrappers. sysYdjh
    /// defaults to null.
    /// </summary>
    public class ExecYDJHParam
    {
        private string _action;
        public string action
        {
            get { return _action; }
            set { _action = value; }
        }

        private ExecYDJHInfo _sysYdjh;

        public ExecYDJHInfo sysYdjh
        {
            get { return _sysYdjh; }
            set { _sysYdjh = value; }
        }
    }

    /// <summary>
    /// Same members and types as BindYDJHInfo, kept as a separate class. Changes to one shape are
    /// not reflected in the other.
    /// </summary>
    public class ExecYDJHInfo
    {
        private string _jh_no;
        /// <summary>
        /// 授权码
        /// </summary>
        public string jh_no
        {
            get { return _jh_no; }
            set { _jh_no = value; }
        }
        private string _softid;
        /// <summary>
        /// 软件ID
        /// </summary>
        public string softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _item_id;
        /// <summary>
        /// 软件模块
        /// </summary>
        public string item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        /// <summary>
        /// Stored as an unparsed string. Any schedule logic must parse it and handle null or
        /// malformed text itself.
        /// </summary>
        private string _nextcheck_date;
        /// <summary>
        /// 下次检查激活码时间
        /// </summary>
        public string nextcheck_date
        {
            get { return _nextcheck_date; }
            set { _nextcheck_date = value; }
        }
        /// <summary>
        /// String count, so "10" sorts before "9" under string comparison. Numeric ordering
        /// requires parsing first.
        /// </summary>
        private string _devbind_num;
        /// <summary>
        /// 绑定的设备数
        /// </summary>
        public string devbind_num
        {
            get { return _devbind_num; }
            set { _devbind_num = value; }
        }
        private string _memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
    }
    #endregion
}
