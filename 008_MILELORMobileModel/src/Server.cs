/*
 * Describes a server connection and its settings, plus the table layouts it carries, as string
 * properties over private fields. Server gathers addresses, a database name and password, a
 * software id, service options and flags, and holds a list of TableDesc entries. Each TableDesc
 * holds table names and tags, a field list, two filter texts, a key and an ordering. No parsing or
 * validation happens, so ports, flags and on/off options stay as text and their meaning is settled
 * by whatever code reads them.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class Server
    {
        /// <summary>
        /// 远程服务地址
        /// </summary>
        private String _server;
        /// <summary>
        /// server, ipAddr, ip and serviceAddr are four separate address slots with no link between
        /// them; setting one leaves the others unchanged.
        /// </summary>
        public String server
        {
            get { return _server; }
            set { _server = value; }
        }
        /// <summary>
        /// db服务地址
        /// </summary>
        private String _ipAddr;
        public String ipAddr
        {
            get { return _ipAddr; }
            set { _ipAddr = value; }
        }
        /// <summary>
        /// 数据库名称
        /// </summary>
        private String _dbName;
        public String dbName
        {
            get { return _dbName; }
            set { _dbName = value; }
        }
        /// <summary>
        /// 数据库口令
        /// </summary>
        private String _dbPwd;
        /// <summary>
        /// Stored and returned as plain text exactly as assigned, like lgPwd further down; nothing
        /// here transforms it.
        /// </summary>
        public String dbPwd
        {
            get { return _dbPwd; }
            set { _dbPwd = value; }
        }
        /// <summary>
        /// 软件编号
        /// </summary>
        private String _softId;
        public String softId
        {
            get { return _softId; }
            set { _softId = value; }
        }
        /// <summary>
        /// 管理密码
        /// </summary>
        private String _lgPwd;
        public String lgPwd
        {
            get { return _lgPwd; }
            set { _lgPwd = value; }
        }
        /// <summary>
        /// 端口号
        /// </summary>
        private String _port;
        /// <summary>
        /// A string, so a value like "8080" must be parsed before use as a number, and a
        /// non-numeric value is accepted here without complaint.
        /// </summary>
        public String port
        {
            get { return _port; }
            set { _port = value; }
        }
        /// <summary>
        /// 局域网识别地址
        /// </summary>
        private String _ip;
        public String ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        /// <summary>
        /// 服务名称
        /// </summary>
        private String _serviceName;
        public String serviceName
        {
            get { return _serviceName; }
            set { _serviceName = value; }
        }
        /// <summary>
        /// 服务器Host地址
        /// </summary>
        private String _serviceAddr;
        public String serviceAddr
        {
            get { return _serviceAddr; }
            set { _serviceAddr = value; }
        }
        /// <summary>
        /// 系统类型
        /// </summary>
        private String _serviceType;
        public String serviceType
        {
            get { return _serviceType; }
            set { _serviceType = value; }
        }
        /// <summary>
        /// 是否压缩
        /// </summary>
        private String _serviceSave;
        /// <summary>
        /// Takes any text; the class defines no values for on and off, so readers must agree on
        /// them.
        /// </summary>
        public String serviceSave
        {
            get { return _serviceSave; }
            set { _serviceSave = value; }
        }
        /// <summary>
        /// 是否启用新网址 1启用 其它不启用
        /// 为了支持多帐套
        /// </summary>
        private String _serviceUp;
        /// <summary>
        /// Only the exact text "1" turns the option on, by the description above; "0", null or " 1"
        /// with a leading space all leave it off, since nothing trims or parses the value.
        /// </summary>
        public String serviceUp
        {
            get { return _serviceUp; }
            set { _serviceUp = value; }
        }
        /// <summary>
        /// 在线更新地址
        /// </summary>
        private String _serviceAdURL;
        public String serviceAdURL
        {
            get { return _serviceAdURL; }
            set { _serviceAdURL = value; }
        }
        /// <summary>
        /// 公共微信服务器地址
        /// </summary>
        private String _pubWXIp;
        public String pubWXIp
        {
            get { return _pubWXIp; }
            set { _pubWXIp = value; }
        }
        /// <summary>
        /// 语音功能使用的微信服务器地址
        /// </summary>
        private String _wxPort;
        public String WXPort
        {
            get { return _wxPort; }
            set { _wxPort = value; }
        }
        /// <summary>
        /// 扫描校验
        /// </summary>
        private String _varType;
        public String varType
        {
            get { return _varType; }
            set { _varType = value; }
        }
        /// <summary>
        /// 表结构对象集合
        /// </summary>
        private List<TableDesc> _tableDescs;
        /// <summary>
        /// Null until assigned, since the list is not created here, so readers must check before
        /// iterating; duplicates and order are whatever the assigning code supplied.
        /// </summary>
        public List<TableDesc> tableDescs
        {
            get { return _tableDescs; }
            set { _tableDescs = value; }
        }
    }

    /// <summary>
    /// 表结构对象
    /// </summary>
    public class TableDesc
    {
        /// <summary>
        /// 表名
        /// </summary>
        private String _sTableTag;
        /// <summary>
        /// sTableTag and sTableName are distinct fields; the class does not require either to be
        /// set or keep them in step.
        /// </summary>
        public String sTableTag
        {
            get { return _sTableTag; }
            set { _sTableTag = value; }
        }
        /// <summary>
        /// 表标识
        /// </summary>
        private String _sTableName;
        public String sTableName
        {
            get { return _sTableName; }
            set { _sTableName = value; }
        }
        /// <summary>
        /// 表1标识
        /// </summary>
        private String _sTableName1;
        /// <summary>
        /// sTableName1 and sTableName2 line up with sWhere1 and sWhere2 only by their numbering; no
        /// code here joins a table to its condition or builds a statement from them.
        /// </summary>
        public String sTableName1
        {
            get { return _sTableName1; }
            set { _sTableName1 = value; }
        }
        /// <summary>
        /// 表2标识
        /// </summary>
        private String _sTableName2;
        public String sTableName2
        {
            get { return _sTableName2; }
            set { _sTableName2 = value; }
        }
        /// <summary>
        /// 字段
        /// </summary>
        private String _sFileds;
        /// <summary>
        /// Holds the fields as one string rather than a collection; any splitting is left to the
        /// reader.
        /// </summary>
        public String sFileds
        {
            get { return _sFileds; }
            set { _sFileds = value; }
        }
        /// <summary>
        /// 条件1
        /// </summary>
        private String _sWhere1;
        public String sWhere1
        {
            get { return _sWhere1; }
            set { _sWhere1 = value; }
        }
        /// <summary>
        /// 条件2
        /// </summary>
        private String _sWhere2;
        public String sWhere2
        {
            get { return _sWhere2; }
            set { _sWhere2 = value; }
        }
        /// <summary>
        /// 暂未使用此功能
        /// </summary>
        private String _sBranchNo;
        public String sBranchNo
        {
            get { return _sBranchNo; }
            set { _sBranchNo = value; }
        }
        /// <summary>
        /// 主健
        /// </summary>
        private String _sPrimaryKey;
        /// <summary>
        /// One string even when a key spans several columns; the class does not check that the
        /// named key appears in sFileds.
        /// </summary>
        public String sPrimaryKey
        {
            get { return _sPrimaryKey; }
            set { _sPrimaryKey = value; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        private String _sOrderBy;
        public String sOrderBy
        {
            get { return _sOrderBy; }
            set { _sOrderBy = value; }
        }
    }
}
