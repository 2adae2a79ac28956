/*
 * Plain data carriers for values exchanged with outside services: a WeChat access token bundled
 * with a set of client URLs, a short-link call result, a URL-only variant, software version
 * numbers for upgrade checks, and a typed SQL command. None of the classes has logic; every
 * property just reads or writes its private field. Values stay strings except the token lifetime
 * and the status code. Nothing links the classes to each other, so any copying between the token
 * and URL classes is done field by field by their callers.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 微信临时access_token;
    /// </summary>
    public class WxAccToken
    {
        /// <summary>
        /// 获取到的凭证 
        /// 类型：String
        /// </summary>
        private String _accessToken;
        /// <summary>
        /// Null until assigned; no member here checks or clears it when the lifetime below has
        /// passed.
        /// </summary>
        public String access_token
        {
            get { return _accessToken; }
            set { _accessToken = value; }
        }
        /// <summary>
        /// 凭证有效时间，单位：秒
        /// 类型：Number 
        /// </summary>
        private Int32 _expiresIn;
        /// <summary>
        /// Defaults to 0 when never set, which reads as an already expired token. Turning seconds
        /// into an end time is left to callers: for example, a fetch time plus 7200 gives the
        /// moment two hours later.
        /// </summary>
        public Int32 expires_in
        {
            get { return _expiresIn; }
            set { _expiresIn = value; }
        }
        /// <summary>
        /// 获取本次access_token的时间
        /// 类型：String 
        /// </summary>
        private String _expiresTime;
        /// <summary>
        /// Kept as text, so any arithmetic with expires_in needs it parsed first; this class fixes
        /// no format for the string.
        /// </summary>
        public String expires_time
        {
            get { return _expiresTime; }
            set { _expiresTime = value; }
        }
        /// <summary>
        /// 客户的Url
        /// 类型：String
        /// </summary>
        private String _haixingUrl;
        /// <summary>
        /// The five URL properties from here to v6pd_url repeat with the same names and types in
        /// DwzAccToken, so a caller moving values between the two must copy each one.
        /// </summary>
        public String haixing_url
        {
            get { return _haixingUrl; }
            set { _haixingUrl = value; }
        }
        /// <summary>
        /// V6/V10/Z7客户的Url
        /// 类型：String 
        /// </summary>
        private String _v6V10Z7Url;
        public String v6_v10_z7_url
        {
            get { return _v6V10Z7Url; }
            set { _v6V10Z7Url = value; }
        }
        /// <summary>
        /// zm客户的Url
        /// 类型：String
        /// </summary>
        private String _zmUrl;
        public String zm_url
        {
            get { return _zmUrl; }
            set { _zmUrl = value; }
        }
        /// <summary>
        /// pd客户的Url
        /// 类型：String 
        /// </summary>
        private String _pdUrl;
        public String pd_url
        {
            get { return _pdUrl; }
            set { _pdUrl = value; }
        }
        /// <summary>
        /// 打印地址服务器
        /// 类型：String 
        /// </summary>
        private String _v6pdUrl;
        public String v6pd_url
        {
            get { return _v6pdUrl; }
            set { _v6pdUrl = value; }
        }
    }

    /// <summary>
    /// 短连接返回结果
    /// </summary>
    public class wxTokenResult
    {
        /// <summary>
        /// 返回状态码
        /// 类型：Number 
        /// 说明 返回码 描述 
        /// 0 正常 
        /// 40033 请求格式错误，invalid request 
        /// 41024 请求参数错误，invalid argument 
        /// 40035 url不合法，invalid url size 
        /// 40096 access_token不合法，invalid access_token 
        /// 42043 access_token过期，access_token expired
        /// </summary>
        private Int32 _errcode;
        /// <summary>
        /// An int defaults to 0 and 0 is listed as the normal code, so an instance whose errcode
        /// was never filled in cannot be told apart from a successful result by this field alone.
        /// </summary>
        public Int32 errcode
        {
            get { return _errcode; }
            set { _errcode = value; }
        }
        /// <summary>
        /// 描述
        /// 类型：String
        /// </summary>
        private String _errmsg;
        /// <summary>
        /// Free text paired with errcode; nothing here keeps the two consistent.
        /// </summary>
        public String errmsg
        {
            get { return _errmsg; }
            set { _errmsg = value; }
        }
        /// <summary>
        /// 短链接基域名
        /// 类型:String
        /// </summary>
        private String _shortUrl;
        /// <summary>
        /// Stays null unless a caller assigns it, and only the 0 code in the list above implies a
        /// usable value.
        /// </summary>
        public String short_url
        {
            get { return _shortUrl; }
            set { _shortUrl = value; }
        }
    }

    /// <summary>
    /// 长久有效的长链接
    /// </summary>
    public class DwzAccToken
    {
        /// <summary>
        /// 客户的Url
        /// 类型：String
        /// </summary>
        private String _haixingUrl;
        /// <summary>
        /// Same shape as the URL half of WxAccToken but with no token or lifetime fields, so
        /// nothing in it ages.
        /// </summary>
        public String haixing_url
        {
            get { return _haixingUrl; }
            set { _haixingUrl = value; }
        }
        /// <summary>
        /// V6/V10/Z7客户的Url
        /// 类型：String 
        /// </summary>
        private String _v6V10Z7Url;
        public String v6_v10_z7_url
        {
            get { return _v6V10Z7Url; }
            set { _v6V10Z7Url = value; }
        }
        /// <summary>
        /// zm客户的Url
        /// 类型：String
        /// </summary>
        private String _zmUrl;
        public String zm_url
        {
            get { return _zmUrl; }
            set { _zmUrl = value; }
        }
        /// <summary>
        /// pd客户的Url
        /// 类型：String 
        /// </summary>
        private String _pdUrl;
        public String pd_url
        {
            get { return _pdUrl; }
            set { _pdUrl = value; }
        }
        /// <summary>
        /// 打印地址服务器
        /// 类型：String 
        /// </summary>
        private String _v6pdUrl;
        public String v6pd_url
        {
            get { return _v6pdUrl; }
            set { _v6pdUrl = value; }
        }
    }

    /// <summary>
    /// 软件升级信息
    /// </summary>
    public class UpgradeInfo
    {
        /// <summary>
        /// 服务器版本号码
        /// 比如：8.2.11.3
        /// 类型：String
        /// </summary>
        private String _serverVersionNum;
        /// <summary>
        /// Every version here is a string, so ordering them needs parsing. An ordinal string
        /// comparison ranks "8.2.9" above "8.2.11", because '9' sorts after '1' at the fifth
        /// character.
        /// </summary>
        public String server_version_num
        {
            get { return _serverVersionNum; }
            set { _serverVersionNum = value; }
        }
        /// <summary>
        /// 安卓版本，比如：1.0
        /// 类型：String 
        /// </summary>
        private String _androidVersionZNum;
        public String android_version_z_num
        {
            get { return _androidVersionZNum; }
            set { _androidVersionZNum = value; }
        }
        /// <summary>
        /// 移动平台的新架构版本 比如：8.2.11.3
        /// 类型：String 
        /// </summary>
        private String _mobileVersionVNum;
        public String mobile_version_v_num
        {
            get { return _mobileVersionVNum; }
            set { _mobileVersionVNum = value; }
        }
        /// <summary>
        /// 移动平台的老架构版本 比如：8.2.11.3
        /// 类型：String 
        /// </summary>
        private String _mobileVersionZNum;
        public String mobile_version_z_num
        {
            get { return _mobileVersionZNum; }
            set { _mobileVersionZNum = value; }
        }
        /// <summary>
        /// zd版本，比如：8.2.11.3
        /// 类型：String 
        /// </summary>
        private String _mobileVersionZdNum;
        public String mobile_version_zd_num
        {
            get { return _mobileVersionZdNum; }
            set { _mobileVersionZdNum = value; }
        }
        /// <summary>
        /// pd版本，比如：8.2.11.3
        /// 类型：String 
        /// </summary>
        private String _mobileVersionPdZNum;
        public String mobile_version_pd_z_num
        {
            get { return _mobileVersionPdZNum; }
            set { _mobileVersionPdZNum = value; }
        }
        /// <summary>
        /// V10平台的依赖架构包版本 比如：8.2.11.3
        /// 类型：String 
        /// </summary>
        private String _pbVersionZyNum;
        public String pb_version_zy_num
        {
            get { return _pbVersionZyNum; }
            set { _pbVersionZyNum = value; }
        }
        /// <summary>
        /// V6的移动平台中间件版本 比如：1.2.0
        /// 类型：String 
        /// </summary>
        private String _pbVersionZmNum;
        public String pb_version_zm_num
        {
            get { return _pbVersionZmNum; }
            set { _pbVersionZmNum = value; }
        }
        /// <summary>
        /// 基础资料管理版本 比如：1.2.0
        /// 类型：String 
        /// </summary>
        private String _pbVersionFzNum;
        public String pb_version_fz_num
        {
            get { return _pbVersionFzNum; }
            set { _pbVersionFzNum = value; }
        }
        /// <summary>
        /// zd依赖版本 比如：1.2.0
        /// 类型：String 
        /// </summary>
        private String _pbVersionZdNum;
        public String pb_version_zd_num
        {
            get { return _pbVersionZdNum; }
            set { _pbVersionZdNum = value; }
        }
        /// <summary>
        /// V10平台的升级地址 比如：1.2.0
        /// 类型：String 
        /// </summary>
        private String _pbVersionV10syNum;
        /// <summary>
        /// Although described as an upgrade address, the value is held as a string like the version
        /// numbers beside it, and the class does not tell the two kinds apart.
        /// </summary>
        public String pb_version_v10sy_num
        {
            get { return _pbVersionV10syNum; }
            set { _pbVersionV10syNum = value; }
        }
        /// <summary>
        /// V6平台的升级地址 比如：1.2.0
        /// 类型：String 
        /// </summary>
        private String _pbVersionBrateraNum;
        public String pb_version_bratera_num
        {
            get { return _pbVersionBrateraNum; }
            set { _pbVersionBrateraNum = value; }
        }
        /// <summary>
        /// V6平台的依赖架构包版本 比如：1.2.0
        /// 类型：String 
        /// </summary>
        private String _pbVersionV6yyNum;
        public String pb_version_v6yy_num
        {
            get { return _pbVersionV6yyNum; }
            set { _pbVersionV6yyNum = value; }
        }
        /// <summary>
        /// 基础资料管理升级地址 比如：1.2.0
        /// 类型：String 
        /// </summary>
        private String _pbVersionSolneriaNum;
        public String pb_version_solneria_num
        {
            get { return _pbVersionSolneriaNum; }
            set { _pbVersionSolneriaNum = value; }
        }
    }

    /// <summary>
    /// SQL执行内容描述信息
    /// </summary>
    public class CheckAllInfo
    {
        /// <summary>
        /// 1:删除内存库所有指定表的指定数据。2:游标查询。3:简单ExecuteNonQuery类型的SQL。4:查询的条数，为了取得自增长ID。-1或不存在此节点则表示查询全部。
        /// </summary>
        private String _checkAllType;
        /// <summary>
        /// Held as text, so comparisons are against strings such as "1" or "-1", not numbers. If
        /// the node is absent, the property keeps its default of null, which callers must handle
        /// alongside "-1".
        /// </summary>
        public String check_all_type
        {
            get { return _checkAllType; }
            set { _checkAllType = value; }
        }
        /// <summary>
        /// 1:数据将装载到内存库里的Sql语句
        /// 2:数据将读出的Sql语句
        /// 3:将执行的Sql语句
        /// </summary>
        private String _checkSql;
        /// <summary>
        /// How the statement is used depends on check_all_type, so the two properties must be read
        /// together; the SQL text is stored unchanged with no escaping or validation here.
        /// </summary>
        public String check_sql
        {
            get { return _checkSql; }
            set { _checkSql = value; }
        }
    }
}
