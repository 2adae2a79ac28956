/*
 * Defines plain data holders for a mobile client. One group is request-parameter classes for
 * login, authorization checks and queries, license checks, operator lookup and server time. The
 * other is three serializable record classes: a business document header, an assembly-document
 * header and its detail lines. Each class keeps private fields behind get/set properties that
 * store and return values unchanged, with no validation, conversion or links between members.
 * Nothing here calls other code, state is held per instance, and properties may be set in any
 * order. Defaults come from field initializers: nullable members start null, plain int members
 * start at 0, and a few flag, code and amount fields start at "0" or zero.
 */
using System;






namespace MILELOR.Mobile.Model

{
    #region 参数

    /// <summary>

    /// 用户登录（mobileXP）参数类

    /// </summary>

    public class QianTaiLoginParam

    {

        #region private 数据成员

        /// <summary>

        /// 公司编码

        /// </summary>

        private int? _iSoftid;

        /// <summary>

        /// 用户编号

        /// </summary>

        private string _sUserId;

        /// <summary>

        /// 密码(密文)

        /// </summary>

        private string _sUserPwd;

        /// <summary>

        /// 商品代码

        /// </summary>

        private string _sBranch_no;


        /// <summary>

        /// '0'或'normal';1或'quick';'SignatureSecurity'密码文件登录

        /// </summary>

        private string _sIsfast;


        /// <summary>

        /// 机号(控件调用的来源类型下统一为'jh')

        /// </summary>

        private string _jh;


        /// <summary>

        /// 登录客户端IP

        /// </summary>

        private string _ip;

        /// <summary>

        /// 登录客户端主机名称

        /// </summary>

        private string _host_id;


        /// <summary>

        /// "注册标识"

        /// </summary>

        private string _reg_flag;


        /// <summary>

        /// 公司名

        /// </summary>

        private string _comp_name;


        /// <summary>

        /// 公司代码

        /// </summary>

        private string _comp_code;


        /// <summary>

        /// 控件解压目录

        /// </summary>

        private string _softpath;

        /// <summary>

        /// 远端软件版本号

        /// </summary>

        private string _yd_softid;


        /// <summary>

        /// 串码

        /// </summary>

        private string _item_id;


        /// <summary>

        /// 秘钥串

        /// </summary>

        private string _key;


        /// <summary>

        /// guid串

        /// </summary>

        private string _guid_id;


        /// <summary>

        /// 更新包程序类型

        /// </summary>

        private string _app_ver_type;


        /// <summary>

        /// 更新包程序版本号

        /// </summary>

        private string _app_ver;

        #endregion



        /// <summary>
        /// Declared as int?, so a parameter object that is never filled in reports null rather than
        /// 0. Reading .Value on it before assignment throws InvalidOperationException, so callers
        /// should test HasValue or supply a default first.
        /// </summary>
        public int? iSoftid
        {

            get { return _iSoftid; }

            set { _iSoftid = value; }

        }

        /// <summary>
        /// Stored exactly as given, with no trimming or case folding, so "u01" and "U01 " stay two
        /// different values when this object is passed on.
        /// </summary>
        public string sUserId
        {

            get { return _sUserId; }

            set { _sUserId = value; }

        }

        /// <summary>
        /// The field comment marks this as ciphertext, but the property only holds the string. Any
        /// encoding must happen before assignment, because this class never reads or changes the
        /// value.
        /// </summary>
        public string sUserPwd
        {

            get { return _sUserPwd; }

            set { _sUserPwd = value; }

        }

        public string sBranch_no
        {

            get { return _sBranch_no; }

            set { _sBranch_no = value; }

        }

        /// <summary>
        /// The field comment lists the accepted forms. The setter takes any string, including null
        /// or empty, so keeping to that set is the job of the code that fills this object.
        /// </summary>
        public string sIsfast
        {

            get { return _sIsfast; }

            set { _sIsfast = value; }

        }

        /// <summary>
        /// A free-form string. The fixed value named in the field comment applies only to the case
        /// it describes, and the setter does not enforce it.
        /// </summary>
        public string jh
        {

            get { return _jh; }

            set { _jh = value; }

        }

        /// <summary>
        /// ip and host_id are independent strings that are never parsed. An address in any format,
        /// or none at all, passes through unchanged.
        /// </summary>
        public string ip
        {

            get { return _ip; }

            set { _ip = value; }

        }

        public string host_id
        {

            get { return _host_id; }

            set { _host_id = value; }

        }

        /// <summary>
        /// reg_flag has no initializer, so it stays null until assigned. No member here derives it
        /// from any other field.
        /// </summary>
        public string reg_flag
        {

            get { return _reg_flag; }

            set { _reg_flag = value; }

        }

        /// <summary>
        /// comp_name and comp_code are separate fields. Setting one never fills in or checks the
        /// other, so a name and a code that do not match are accepted together.
        /// </summary>
        public string comp_name
        {

            get { return _comp_name; }

            set { _comp_name = value; }

        }


        public string comp_code
        {

            get { return _comp_code; }

            set { _comp_code = value; }

        }

        /// <summary>
        /// softpath is held as a plain string. No path normalization, separator handling or
        /// existence check happens here.
        /// </summary>
        public string softpath
        {

            get { return _softpath; }

            set { _softpath = value; }

        }

        /// <summary>
        /// yd_softid is text, unlike the int? iSoftid above. The two are unrelated in code, so
        /// assigning one leaves the other unchanged.
        /// </summary>
        public string yd_softid
        {

            get { return _yd_softid; }

            set { _yd_softid = value; }

        }

        public string item_id
        {

            get { return _item_id; }

            set { _item_id = value; }

        }

        /// <summary>
        /// key is kept as an ordinary string field for the lifetime of the instance. No member of
        /// this class transforms, masks or clears it.
        /// </summary>
        public string key
        {

            get { return _key; }

            set { _key = value; }

        }

        /// <summary>
        /// guid_id is a string, not a System.Guid, so any text is accepted and no GUID format is
        /// enforced at this point.
        /// </summary>
        public string guid_id
        {

            get { return _guid_id; }

            set { _guid_id = value; }

        }

        /// <summary>
        /// app_ver_type and app_ver are stored as text. If they are ever compared as strings,
        /// ordinal order puts "10" before "9", so any version ordering would have to parse them
        /// first.
        /// </summary>
        public string app_ver_type
        {

            get { return _app_ver_type; }

            set { _app_ver_type = value; }

        }

        public string app_ver
        {

            get { return _app_ver; }

            set { _app_ver = value; }

        }
    }


    /// <summary>

    /// 用户登录参数类(mobileXP)

    /// </summary>

    public class LoginUserParam
    {

        #region private 数据成员

        /// <summary>

        /// 公司编码

        /// </summary>

        private int? _iSoftid;

        /// <summary>

        /// 用户编号

        /// </summary>

        private string _sUserId;

        /// <summary>

        /// 密码(密文)

        /// </summary>

        private string _sUserPwd;

        /// <summary>

        /// 商品代码

        /// </summary>

        private string _sBranch_no;

        /// <summary>

        /// 登录控制字符

        /// </summary>

        private string _sIsfast;


        /// <summary>

        /// 操作类型

        /// </summary>

        private string _varType;

        /// <summary>

        /// 机号

        /// </summary>

        private string _execYDJH;


        /// <summary>

        /// guid

        /// </summary>

        private string _guid_id;


        /// <summary>

        /// 机号

        /// </summary>

        private string _jh;


        /// <summary>

        /// 登录客户端IP

        /// </summary>

        private string _ip;


        /// <summary>

        /// 公司名

        /// </summary>

        private string _comp_name;


        /// <summary>

        /// 公司代码

        /// </summary>

        private string _comp_code;


        /// <summary>

        /// 应用程序类型

        /// </summary>

        private string _app_ver_type;


        /// <summary>

        /// 应用程序版本号

        /// </summary>

        private string _app_ver;

        #endregion



        /// <summary>
        /// Repeats several of the first login parameter class's members with the same names and
        /// types. The two classes share no base type, so moving values between them means copying
        /// each member.
        /// </summary>
        public int? iSoftid
        {

            get { return _iSoftid; }

            set { _iSoftid = value; }

        }

        public string sUserId
        {

            get { return _sUserId; }

            set { _sUserId = value; }

        }

        public string sUserPwd
        {

            get { return _sUserPwd; }

            set { _sUserPwd = value; }

        }

        public string sBranch_no
        {

            get { return _sBranch_no; }

            set { _sBranch_no = value; }

        }

        /// <summary>
        /// Unlike the earlier class, this sIsfast carries no list of values in its field comment,
        /// and the setter still accepts any string.
        /// </summary>
        public string sIsfast
        {

            get { return _sIsfast; }

            set { _sIsfast = value; }

        }

        /// <summary>
        /// varType is a free string with no default. It stays null until a caller sets it.
        /// </summary>
        public string varType
        {

            get { return _varType; }

            set { _varType = value; }

        }

        /// <summary>
        /// execYDJH and jh are two separate fields even though their field comments read the same.
        /// Assigning one leaves the other null.
        /// </summary>
        public string execYDJH
        {

            get { return _execYDJH; }

            set { _execYDJH = value; }

        }

        /// <summary>
        /// Text rather than System.Guid, so no format is checked. An empty string and null are both
        /// kept as given.
        /// </summary>
        public string guid_id
        {

            get { return _guid_id; }

            set { _guid_id = value; }

        }

        public string jh
        {

            get { return _jh; }

            set { _jh = value; }

        }

        public string ip
        {

            get { return _ip; }

            set { _ip = value; }

        }

        public string comp_name
        {

            get { return _comp_name; }

            set { _comp_name = value; }

        }


        public string comp_code
        {

            get { return _comp_code; }

            set { _comp_code = value; }

        }


        /// <summary>
        /// app_ver_type and app_ver mirror the members of the same name in the first login class.
        /// They are kept as strings with no parsing.
        /// </summary>
        public string app_ver_type
        {

            get { return _app_ver_type; }

            set { _app_ver_type = value; }

        }

        public string app_ver
        {

            get { return _app_ver; }

            set { _app_ver = value; }

        }

    }


    /// <summary>

    /// 校验注册外企制器（mobileXP）参数类

    /// </summary>

    public class AuthorizationCheckParam
    {

        #region private 数据成员

        /// <summary>

        /// 门店代码

        /// </summary>

        private int? _iSoftid;

        /// <summary>

        /// 门店代码

        /// </summary>

        private int? _softid;

        /// <summary>

        /// 用户编号

        /// </summary>

        private string _sUserId;


        /// <summary>

        /// guid

        /// </summary>

        private string _sGuid;



        /// <summary>

        /// 登录IP

        /// </summary>

        private string _lgIp;


        /// <summary>

        /// 远端软件版本号

        /// </summary>

        private string _yd_softid;


        /// <summary>

        /// 串码

        /// </summary>

        private string _item_id;


        /// <summary>

        /// 加密串

        /// </summary>

        private string _pwd;
        #endregion



        /// <summary>
        /// iSoftid and softid are two independent nullable ints whose field comments name the same
        /// code. Setting iSoftid to 5 leaves softid null until it is assigned separately.
        /// </summary>
        public int? iSoftid
        {

            get { return _iSoftid; }

            set { _iSoftid = value; }

        }

        public int? softid
        {

            get { return _softid; }

            set { _softid = value; }

        }


        public string sUserId
        {

            get { return _sUserId; }

            set { _sUserId = value; }

        }

        /// <summary>
        /// Named sGuid here but guid_id in the login classes. Any code that pairs members by name
        /// treats them as distinct, so mapping between them has to be written out.
        /// </summary>
        public string sGuid
        {

            get { return _sGuid; }

            set { _sGuid = value; }

        }

        /// <summary>
        /// lgIp is stored raw with no address parsing. It is unrelated to the ip members of the
        /// login classes.
        /// </summary>
        public string lgIp
        {

            get { return _lgIp; }

            set { _lgIp = value; }

        }

        public string yd_softid
        {

            get { return _yd_softid; }

            set { _yd_softid = value; }

        }

        public string item_id
        {

            get { return _item_id; }

            set { _item_id = value; }

        }

        /// <summary>
        /// pwd is a plain string. Whatever produces the encrypted text does so before assignment,
        /// since this class only stores it.
        /// </summary>
        public string pwd
        {

            get { return _pwd; }

            set { _pwd = value; }

        }


    }


    /// <summary>

    /// 查询本公司授权数量（mobileXP）参数类

    /// </summary>

    public class QueryAuthorizationParam
    {
        #region private 数据成员

        /// <summary>

        /// 门店代码

        /// </summary>

        private int? _iSoftid;


        /// <summary>

        /// 门店代码

        /// </summary>

        private int? _softid;


        /// <summary>

        /// guid

        /// </summary>

        private string _sGuid;

        /// <summary>

        /// 远端软件版本号

        /// </summary>

        private string _yd_softid;


        /// <summary>

        /// 串码

        /// </summary>

        private string _item_id;


        /// <summary>

        /// 加密串

        /// </summary>

        private string _pwd;

        #endregion



        /// <summary>
        /// Holds the same pair of independent nullable ints as the authorization check class, and
        /// it has that class's members except sUserId and lgIp. There is no inheritance between the
        /// two.
        /// </summary>
        public int? iSoftid
        {

            get { return _iSoftid; }

            set { _iSoftid = value; }

        }


        public int? softid
        {

            get { return _softid; }

            set { _softid = value; }

        }

        public string sGuid
        {

            get { return _sGuid; }

            set { _sGuid = value; }

        }

        public string yd_softid
        {

            get { return _yd_softid; }

            set { _yd_softid = value; }

        }

        public string item_id
        {

            get { return _item_id; }

            set { _item_id = value; }

        }

        /// <summary>
        /// pwd is stored unchanged. Its content is whatever the caller supplies.
        /// </summary>
        public string pwd
        {

            get { return _pwd; }

            set { _pwd = value; }

        }


    }


    /// <summary>

    /// 校检外企制器正整数参数类(mobileXP)

    /// </summary>

    public class ExecLicenseParam
    {
        #region private 数据成员

        /// <summary>

        /// 门店代码

        /// </summary>

        private int? _softid;


        /// <summary>

        /// 公司名称

        /// </summary>

        private string _comp_name;


        #endregion


        /// <summary>
        /// Only two members, both null on a new instance, so an unfilled object carries neither a
        /// code nor a name.
        /// </summary>
        public int? softid
        {

            get { return _softid; }

            set { _softid = value; }

        }

        public string comp_name
        {

            get { return _comp_name; }

            set { _comp_name = value; }

        }
    }


    /// <summary>

    /// 删除用户权限(mobileXP)

    /// </summary>

    public class DelAuthorizationParam
    {
        #region private 数据成员

        /// <summary>

        /// 门店代码

        /// </summary>

        private int? _softid;


        /// <summary>

        /// guid

        /// </summary>

        private string _sGuid;


        /// <summary>

        /// 操作员

        /// </summary>

        private string _operId;


        #endregion


        /// <summary>
        /// A new instance holds null in all three members. None of them is required by the class
        /// itself.
        /// </summary>
        public int? softid
        {

            get { return _softid; }

            set { _softid = value; }

        }

        public string sGuid
        {

            get { return _sGuid; }

            set { _sGuid = value; }

        }


        /// <summary>
        /// Spelled operId here but oper_id in the operator lookup and record classes. Code that
        /// pairs members by name will not match them.
        /// </summary>
        public string operId
        {

            get { return _operId; }

            set { _operId = value; }

        }

    }


    /// <summary>

    /// 获取服务端时间(mobileXP)

    /// </summary>

    public class TimeParam
    {
        #region private 数据成员

        /// <summary>

        /// 门店代码

        /// </summary>

        private int? _softid;


        /// <summary>

        /// 时间

        /// </summary>

        private string _time;

        #endregion


        public int? softid
        {

            get { return _softid; }

            set { _softid = value; }

        }

        /// <summary>
        /// time is a string, not a DateTime, so no parsing or time-zone handling happens here. A
        /// caller that needs a DateTime must parse it and deal with a null or malformed value.
        /// </summary>
        public string time
        {

            get { return _time; }

            set { _time = value; }

        }


    }


    /// <summary>
    /// 获取操作员信息(mobileXP)
    /// </summary>
    public class GetOperInfoParam
    {

        #region private 数据成员
        /// <summary>
        /// The three fields have no initializers, so a fresh lookup object carries null for softid,
        /// oper_id and oper_type.
        /// </summary>
        private int? _softid;
        private string _oper_id;
        /// <summary>
        /// oper_type is free text with no fixed set of values in this class.
        /// </summary>
        private string _oper_type;
        #endregion
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        public string oper_type
        {
            get { return _oper_type; }
            set { _oper_type = value; }
        }
    }


    #endregion

    /// <summary>

    /// 业务单据主表类

    /// </summary>

    [Serializable]

    public class mi_master

    {
        #region private 数据成员

        /// <summary>
        /// Plain int, not the int? used by the parameter classes. A fresh record reports 0, and a
        /// null code from a parameter object cannot be assigned without .Value or a default.
        /// </summary>
        private int _softid;

        /// <summary>

        /// 单据编号

        /// </summary>

        private string _sheet_no;


        /// <summary>

        /// 门店

        /// </summary>

        private string _branch_no;


        /// <summary>

        /// 调往门店

        /// </summary>

        private string _d_branch_no;


        /// <summary>

        /// 原单号

        /// </summary>

        private string _mo_sheet;


        /// <summary>

        /// 操作员

        /// </summary>

        private string _oper_id;


        /// <summary>

        /// 经办人

        /// </summary>

        private string _deal_man = null;


        /// <summary>

        /// 单据金额

        /// </summary>

        private decimal? _sheet_amt = 0.00000000M;


        /// <summary>

        /// 操作日期

        /// </summary>

        private DateTime? _oper_date;

        /// <summary>
        /// 审核日期 
        /// </summary>
        private DateTime? _approve_date;

        /// <summary>

        /// 付款日期 

        /// </summary>

        private DateTime? _pay_date = null;

        /// <summary>

        /// 审核标志

        /// </summary>

        private string _approve_flag = "0";


        /// <summary>

        /// 备注

        /// </summary>

        private string _m_memo = null;


        /// <summary>

        /// 替换标志

        /// </summary>

        private string _cm_branch = null;


        /// <summary>

        /// 计算机名称

        /// </summary>

        private string _computer_name = null;
        /// <summary>
        /// 审核备注
        /// </summary>
        private string _appr_text = null;
        #endregion



        /// <summary>

        /// 软件标识

        /// </summary>

        public int softid

        {

            get { return _softid; }

            set { _softid = value; }

        }


        /// <summary>
        /// sheet_no has no initializer, so it is null until set. Nothing here generates or
        /// validates a number.
        /// </summary>
        public string sheet_no
        {

            get { return _sheet_no; }

            set { _sheet_no = value; }

        }


        public string branch_no
        {

            get { return _branch_no; }

            set { _branch_no = value; }

        }


        /// <summary>
        /// d_branch_no is independent of branch_no. Nothing checks that they differ or that either
        /// is set.
        /// </summary>
        public string d_branch_no
        {

            get { return _d_branch_no; }

            set { _d_branch_no = value; }

        }


        /// <summary>
        /// mo_sheet is stored as text. No link to another record is checked or loaded.
        /// </summary>
        public string mo_sheet
        {

            get { return _mo_sheet; }

            set { _mo_sheet = value; }

        }


        /// <summary>
        /// Starts at 0.00000000M. Decimal keeps the scale of the literal, so ToString gives
        /// "0.00000000" rather than "0", while the value still equals 0M. Assigning null replaces
        /// it, and later reads return null.
        /// </summary>
        public decimal? sheet_amt
        {

            get { return _sheet_amt; }

            set { _sheet_amt = value; }

        }



        /// <summary>
        /// oper_id has no default. It is null on a new record and is never set by the class.
        /// </summary>
        public string oper_id
        {

            get { return _oper_id; }

            set { _oper_id = value; }

        }


        /// <summary>
        /// Explicitly initialized to null, which matches the default for a string field, so a new
        /// record reports no value here.
        /// </summary>
        public string deal_man
        {

            get { return _deal_man; }

            set { _deal_man = value; }

        }


        /// <summary>
        /// oper_date, approve_date and pay_date are all nullable, and null means unset. No ordering
        /// is enforced, so an approve date earlier than the operation date is accepted.
        /// </summary>
        public DateTime? oper_date
        {

            get { return _oper_date; }

            set { _oper_date = value; }

        }

        /// <summary>

        /// 审核日期 

        /// </summary>

        public DateTime? approve_date
        {

            get { return _approve_date; }

            set { _approve_date = value; }

        }


        /// <summary>

        /// 付款日期 

        /// </summary>

        public DateTime? pay_date
        {

            get { return _pay_date; }

            set { _pay_date = value; }

        }


        /// <summary>
        /// Starts as "0" on every new record. The setter accepts any string, and nothing ties
        /// approve_date to the value of this flag.
        /// </summary>
        public string approve_flag
        {

            get { return _approve_flag; }

            set { _approve_flag = value; }

        }

        /// <summary>
        /// m_memo starts null. Empty and null are kept distinct because no conversion happens.
        /// </summary>
        public string m_memo
        {

            get { return _m_memo; }

            set { _m_memo = value; }

        }



        /// <summary>
        /// cm_branch starts explicitly null. It is a plain string with no checks.
        /// </summary>
        public string cm_branch
        {

            get { return _cm_branch; }

            set { _cm_branch = value; }

        }


        /// <summary>
        /// computer_name is stored as given. Nothing fills it from the running machine.
        /// </summary>
        public string computer_name
        {

            get { return _computer_name; }

            set { _computer_name = value; }

        }

     
        /// <summary>
        /// appr_text starts null, like the other memo-style strings in this record.
        /// </summary>
        public string appr_text
        {
            get { return _appr_text; }
            set { _appr_text = value; }
        }
    }







    /// <summary>

    ///  作废的组装单主表——组装单组装信息 

    /// </summary>

    [Serializable]

    public class ls_t_pick_out_master

    {
        #region private 数据成员

        /// <summary>

        /// 软件标识

        /// </summary>

        private int _softid;

        /// <summary>
        /// sheet_no has no initializer, so it is null until set.
        /// </summary>
        private string _sheet_no;

        /// <summary>

        /// 组装单类型

        /// </summary>

        private string _pick_type;


        /// <summary>

        /// 单据所属门店

        /// </summary>

        private string _branch_no;


        /// <summary>

        /// 转入门店

        /// </summary>

        private string _to_sheet;


        /// <summary>

        /// 单据类型

        /// </summary>

        private string _ps_transtype;


        /// <summary>

        /// 组装人

        /// </summary>

        private string _pick_man;


        /// <summary>

        /// 组装人2

        /// </summary>

        private string _pick2_man;


        /// <summary>

        /// 操作员

        /// </summary>

        private string _oper_id;


        /// <summary>

        /// 操作日期

        /// </summary>

        private DateTime? _oper_date;


        /// <summary>

        /// 审核标志

        /// </summary>

        private string _approve_flag;


        /// <summary>

        /// 审核人

        /// </summary>

        private string _approve_man;


        /// <summary>

        /// 审核日期

        /// </summary>

        private DateTime? _approve_date;


        /// <summary>

        /// 单据备注

        /// </summary>

        private string _memo;


        /// <summary>

        /// 自定义字段1

        /// </summary>

        private string _other1;


        /// <summary>

        /// 自定义字段2

        /// </summary>

        private string _other2;


        /// <summary>

        /// 自定义字段3

        /// </summary>

        private string _other3;


        /// <summary>

        /// 自定义数值1

        /// </summary>

        private decimal? _num1;


        /// <summary>

        /// 自定义数值2

        /// </summary>

        private decimal? _num2;


        /// <summary>

        /// 自定义数值3

        /// </summary>

        private decimal? _num3;


        /// <summary>

        /// 可变量

        /// </summary>

        private decimal? _local_change = 0M;


        /// <summary>

        /// 本地日期

        /// </summary>

        private DateTime? _local_date;


        /// <summary>

        /// 远程标志

        /// </summary>

        private string _remote_flag = "0";


        /// <summary>

        /// 替换标志

        /// </summary>

        private string _cm_branch;


        /// <summary>

        /// 原可变量

        /// </summary>

        private decimal? _old_change = 0M;


        /// <summary>

        /// 原单门店

        /// </summary>

        private string _create_branch;

        /// <summary>
        /// 组合单门店
        /// </summary>
        private string _tobranch_no;

        /// <summary>

        /// 计算机名称

        /// </summary>

        private string _computer_name;
        /// <summary>
        /// 审核备注
        /// </summary>
        private string _appr_text;
        #endregion



        /// <summary>

        /// 软件标识

        /// </summary>

        public int softid

        {

            // A plain int, so an unset header reports 0 rather than null.
            get { return _softid; }

            set { _softid = value; }

        }


        /// <summary>

        /// 单据编号

        /// </summary>

        public string sheet_no
        {

            get { return _sheet_no; }

            set { _sheet_no = value; }

        }


        /// <summary>

        /// 组装单类型

        /// </summary>

        public string pick_type
        {

            get { return _pick_type; }

            set { _pick_type = value; }

        }


        /// <summary>

        /// 单据所属门店

        /// </summary>

        public string branch_no
        {

            get { return _branch_no; }

            set { _branch_no = value; }

        }


        /// <summary>

        /// 转入门店

        /// </summary>

        public string to_sheet
        {

            // Stored as a plain string with no format checks. Nothing here resolves it to another
            // record.
            get { return _to_sheet; }

            set { _to_sheet = value; }

        }


        /// <summary>

        /// 单据类型

        /// </summary>

        public string ps_transtype
        {

            get { return _ps_transtype; }

            set { _ps_transtype = value; }

        }


        /// <summary>

        /// 组装人

        /// </summary>

        public string pick_man
        {

            get { return _pick_man; }

            set { _pick_man = value; }

        }


        /// <summary>

        /// 组装人2

        /// </summary>

        public string pick2_man
        {

            get { return _pick2_man; }

            set { _pick2_man = value; }

        }


        /// <summary>

        /// 操作员

        /// </summary>

        public string oper_id
        {

            get { return _oper_id; }

            set { _oper_id = value; }

        }


        /// <summary>

        /// 操作日期

        /// </summary>

        public DateTime? oper_date
        {

            get { return _oper_date; }

            set { _oper_date = value; }

        }


        /// <summary>

        /// 审核标志

        /// </summary>

        public string approve_flag
        {

            // Unlike the flag of the same name in the business document header, this field has no
            // initializer. A new assembly header reports null here, not "0".
            get { return _approve_flag; }

            set { _approve_flag = value; }

        }


        /// <summary>

        /// 审核人

        /// </summary>

        public string approve_man
        {

            // approve_man and approve_date are set independently. Setting one does not require or
            // fill in the other.
            get { return _approve_man; }

            set { _approve_man = value; }

        }


        /// <summary>

        /// 审核日期

        /// </summary>

        public DateTime? approve_date
        {

            get { return _approve_date; }

            set { _approve_date = value; }

        }


        /// <summary>

        /// 单据备注

        /// </summary>

        public string memo
        {

            get { return _memo; }

            set { _memo = value; }

        }


        /// <summary>

        /// 自定义字段1

        /// </summary>

        public string other1
        {

            get { return _other1; }

            set { _other1 = value; }

        }


        /// <summary>

        /// 自定义字段2

        /// </summary>

        public string other2
        {

            get { return _other2; }

            set { _other2 = value; }

        }


        /// <summary>

        /// 自定义字段3

        /// </summary>

        public string other3
        {

            get { return _other3; }

            set { _other3 = value; }

        }


        /// <summary>

        /// 自定义数值1

        /// </summary>

        public decimal? num1
        {

            // num1, num2 and num3 are nullable decimals that start null. They are independent, and
            // none is derived from another.
            get { return _num1; }

            set { _num1 = value; }

        }


        /// <summary>

        /// 自定义数值2

        /// </summary>

        public decimal? num2
        {

            get { return _num2; }

            set { _num2 = value; }

        }


        /// <summary>

        /// 自定义数值3

        /// </summary>

        public decimal? num3
        {

            get { return _num3; }

            set { _num3 = value; }

        }


        /// <summary>

        /// 可变量

        /// </summary>

        public decimal? local_change
        {

            // Starts at 0M, as old_change does. The two are separate fields: setting local_change
            // to 3 leaves old_change at 0 until it is assigned.
            get { return _local_change; }

            set { _local_change = value; }

        }


        /// <summary>

        /// 本地日期

        /// </summary>

        public DateTime? local_date
        {

            // local_date has no default and is not set from the clock. It stays null until
            // assigned.
            get { return _local_date; }

            set { _local_date = value; }

        }


        /// <summary>

        /// 远程标志

        /// </summary>

        public string remote_flag
        {

            // Starts as "0" on each new header and accepts any string afterwards.
            get { return _remote_flag; }

            set { _remote_flag = value; }

        }


        /// <summary>

        /// 替换标志

        /// </summary>

        public string cm_branch
        {

            get { return _cm_branch; }

            set { _cm_branch = value; }

        }


        /// <summary>

        /// 原可变量

        /// </summary>

        public decimal? old_change
        {

            // Starts at 0M. No member here copies local_change into it.
            get { return _old_change; }

            set { _old_change = value; }

        }


        /// <summary>

        /// 原单门店

        /// </summary>

        public string create_branch
        {

            // create_branch and branch_no are separate strings. Nothing keeps them equal or
            // different.
            get { return _create_branch; }

            set { _create_branch = value; }

        }

        /// <summary>
        /// 组合单门店
        /// </summary>
        public string tobranch_no 
        {
            // The detail class also has a tobranch_no on each line. Nothing in these classes keeps
            // the header value and the line values in step.
            get { return _tobranch_no; }
            set { _tobranch_no = value; }
        }
        /// <summary>

        /// 计算机名称

        /// </summary>

        public string computer_name
        {

            get { return _computer_name; }

            set { _computer_name = value; }

        }
        public string appr_text 
        {
            // appr_text has no initializer and starts null.
            get { return _appr_text; }
            set { _appr_text = value; }
        }

    }





    /// <summary>

    /// 作废的组装单主表——组装单组装明细 

    /// </summary>

    [Serializable]

    public class ls_t_pick_out_detail

    {
        #region private 数据成员

        /// <summary>

        /// 软件标志

        /// </summary>

        private int _softid;

        /// <summary>

        /// 单据编号

        /// </summary>

        private string _sheet_no;

        /// <summary>

        /// 序号

        /// </summary>

        private int _sheet_sort;

        /// <summary>

        /// 合同单据类型

        /// </summary>

        private string _voucher_type;


        /// <summary>

        /// 合同单据编号

        /// </summary>

        private string _voucher_no;


        /// <summary>

        /// 合同单据序号

        /// </summary>

        private int? _voucher_sort;


        /// <summary>

        /// 组装（分解）调往门店

        /// </summary>

        private string _tobranch_no;


        /// <summary>

        /// 货号

        /// </summary>

        private string _item_no;


        /// <summary>

        /// 商品条码

        /// </summary>

        private string _barcode;


        /// <summary>

        /// 单位

        /// </summary>

        private string _unit_no;


        /// <summary>

        /// 单位系数

        /// </summary>

        private decimal? _unit_factor;


        /// <summary>

        /// 原单数量

        /// </summary>

        private decimal? _old_qty;


        /// <summary>

        /// 数量

        /// </summary>

        private decimal? _real_qty;


        /// <summary>

        /// 色号号码

        /// </summary>

        private string _color_no = "0";


        /// <summary>

        /// 尺码号码

        /// </summary>

        private string _cm_no = "0";


        /// <summary>

        /// 批号

        /// </summary>

        private string _batch_no = "0";


        /// <summary>

        /// 生产日期

        /// </summary>

        private DateTime? _factory_date;


        /// <summary>

        /// 有效期至

        /// </summary>

        private DateTime? _valid_date;


        /// <summary>

        /// 明细备注

        /// </summary>

        private string _mx_memo;


        /// <summary>

        /// 自定义字段1

        /// </summary>

        private string _mx_other1;


        /// <summary>

        /// 自定义字段2

        /// </summary>

        private string _mx_other2;


        /// <summary>

        /// 自定义字段3

        /// </summary>

        private string _mx_other3;


        /// <summary>

        /// 自定义数值1

        /// </summary>

        private decimal? _mx_num1;


        /// <summary>

        /// 自定义数值2

        /// </summary>

        private decimal? _mx_num2;


        /// <summary>

        /// 自定义数值3

        /// </summary>

        private decimal? _mx_num3;


        /// <summary>

        /// 串码

        /// </summary>

        private string _chest_no;

        #endregion



        /// <summary>

        /// 软件标志

        /// </summary>

        public int softid

        {

            // A plain int that defaults to 0. This class shares the softid and sheet_no member
            // names with the assembly header, but nothing in either class links a line to its
            // header.
            get { return _softid; }

            set { _softid = value; }

        }


        /// <summary>

        /// 单据编号

        /// </summary>

        public string sheet_no
        {

            get { return _sheet_no; }

            set { _sheet_no = value; }

        }


        /// <summary>

        /// 序号

        /// </summary>

        public int sheet_sort
        {

            // A non-nullable int, so every unset line carries 0. Two such lines would share the
            // same sequence number, because no uniqueness is enforced.
            get { return _sheet_sort; }

            set { _sheet_sort = value; }

        }


        /// <summary>

        /// 合同单据类型

        /// </summary>

        public string voucher_type
        {

            get { return _voucher_type; }

            set { _voucher_type = value; }

        }


        /// <summary>

        /// 合同单据编号

        /// </summary>

        public string voucher_no
        {

            get { return _voucher_no; }

            set { _voucher_no = value; }

        }


        /// <summary>

        /// 合同单据序号

        /// </summary>

        public int? voucher_sort
        {

            // voucher_sort is int?, so an unset line reports null, while sheet_sort above reports
            // 0.
            get { return _voucher_sort; }

            set { _voucher_sort = value; }

        }


        /// <summary>

        /// 组装（分解）调往门店

        /// </summary>

        public string tobranch_no
        {

            get { return _tobranch_no; }

            set { _tobranch_no = value; }

        }


        /// <summary>

        /// 货号

        /// </summary>

        public string item_no
        {

            get { return _item_no; }

            set { _item_no = value; }

        }


        /// <summary>

        /// 商品条码

        /// </summary>

        public string barcode
        {

            // barcode and item_no are independent strings. Neither is looked up or checked against
            // the other.
            get { return _barcode; }

            set { _barcode = value; }

        }


        /// <summary>

        /// 单位

        /// </summary>

        public string unit_no
        {

            get { return _unit_no; }

            set { _unit_no = value; }

        }


        /// <summary>

        /// 单位系数

        /// </summary>

        public decimal? unit_factor
        {

            // unit_factor, old_qty and real_qty are independent nullable decimals with no
            // computation between them. Setting real_qty to 12 with unit_factor 6 leaves old_qty
            // unchanged.
            get { return _unit_factor; }

            set { _unit_factor = value; }

        }


        /// <summary>

        /// 原单数量

        /// </summary>

        public decimal? old_qty
        {

            get { return _old_qty; }

            set { _old_qty = value; }

        }


        /// <summary>

        /// 数量

        /// </summary>

        public decimal? real_qty
        {

            get { return _real_qty; }

            set { _real_qty = value; }

        }


        /// <summary>

        /// 色号号码

        /// </summary>

        public string color_no
        {

            // Starts as "0", as cm_no and batch_no do, so a new line reports "0" for each rather
            // than null. Assigning null replaces the default.
            get { return _color_no; }

            set { _color_no = value; }

        }


        /// <summary>

        /// 尺码号码

        /// </summary>

        public string cm_no
        {

            get { return _cm_no; }

            set { _cm_no = value; }

        }


        /// <summary>

        /// 批号

        /// </summary>

        public string batch_no
        {

            get { return _batch_no; }

            set { _batch_no = value; }

        }


        /// <summary>

        /// 生产日期

        /// </summary>

        public DateTime? factory_date
        {

            // factory_date and valid_date are nullable and unchecked, so a valid date earlier than
            // the factory date is accepted.
            get { return _factory_date; }

            set { _factory_date = value; }

        }


        /// <summary>

        /// 有效期至

        /// </summary>

        public DateTime? valid_date
        {

            get { return _valid_date; }

            set { _valid_date = value; }

        }


        /// <summary>

        /// 明细备注

        /// </summary>

        public string mx_memo
        {

            // mx_memo and the three mx_other strings start null and are stored as given.
            get { return _mx_memo; }

            set { _mx_memo = value; }

        }


        /// <summary>

        /// 自定义字段1

        /// </summary>

        public string mx_other1
        {

            get { return _mx_other1; }

            set { _mx_other1 = value; }

        }


        /// <summary>

        /// 自定义字段2

        /// </summary>

        public string mx_other2
        {

            get { return _mx_other2; }

            set { _mx_other2 = value; }

        }


        /// <summary>

        /// 自定义字段3

        /// </summary>

        public string mx_other3
        {

            get { return _mx_other3; }

            set { _mx_other3 = value; }

        }


        /// <summary>

        /// 自定义数值1

        /// </summary>

        public decimal? mx_num1
        {

            // mx_num1 to mx_num3 start null. Reading .Value before assignment throws.
            get { return _mx_num1; }

            set { _mx_num1 = value; }

        }


        /// <summary>

        /// 自定义数值2

        /// </summary>

        public decimal? mx_num2
        {

            get { return _mx_num2; }

            set { _mx_num2 = value; }

        }


        /// <summary>

        /// 自定义数值3

        /// </summary>

        public decimal? mx_num3
        {

            get { return _mx_num3; }

            set { _mx_num3 = value; }

        }


        /// <summary>

        /// 串码

        /// </summary>

        public string chest_no
        {

            // chest_no is a plain string with no default and no format check.
            get { return _chest_no; }

            set { _chest_no = value; }

        }

    }



}
