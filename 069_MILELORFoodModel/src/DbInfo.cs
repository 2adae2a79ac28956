using System;
using System.Drawing;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// Connection settings used by the UI; activate is a bool here.
    /// </summary>
    public class DbConInfo
    {
        /// <summary>
        /// （连接）名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// （服务器）端口
        /// </summary>
        public int Port { get; set; }
        /// <summary>
        /// （服务器）地址
        /// </summary>
        public string srv_addr { get; set; }
        /// <summary>
        /// （数据）库名
        /// </summary>
        public string db_name { get; set; }
        /// <summary>
        /// （登陆 SQLSERVER）账号
        /// </summary>
        public string login_name { get; set; }
        /// <summary>
        /// （登陆 SQLSERVER）密码
        /// </summary>
        public string login_pwd { get; set; }

        /// <summary>
        /// （备份数据库生成）保存位置
        /// </summary>
        public string SavePath { get; set; }
        /// <summary>
        /// 备份时间、上次备份时间
        /// </summary>
        public DateTime date { get; set; }
        /// <summary>
        /// 设为（是否）当前数据库
        /// </summary>
        public bool activate { get; set; }

        /// <summary>
        /// Image for display only; DbInfo has no such field.
        /// </summary>
        public Image image { get; set; }
    }

    /// <summary>
    /// Same fields as DbConInfo without image and with activate held as a string, so converting
    /// between them needs an explicit parse.
    /// </summary>
    public class DbInfo
    {
        public string name { get; set; }
        public int Port { get; set; }
        public string srv_addr { get; set; }
        public string db_name { get; set; }
        public string login_name { get; set; }
        public string login_pwd { get; set; }
        public string SavePath { get; set; }
        public DateTime date { get; set; }
        public string activate { get; set; }
    }
}
