/*
 * Holds two plain data shapes for a terminal (machine number). jhParam gathers the values a
 * terminal sends when it connects, and netsetup holds the stored terminal record. Both are only
 * backing fields behind get/set properties with no checks, so whatever a caller assigns is kept as
 * is, including null or an empty string. Many members appear in both types under the same names,
 * but neither type converts to the other. Any copy between them is therefore done field by field
 * outside these classes.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 机号接入参数
    /// </summary>
    public class jhParam
    {
        /// <summary>
        /// softid is a non-nullable int here, so an unset value reads as 0 rather than null, unlike
        /// the int? softid on the report and stock result classes.
        /// </summary>
        private int _softid;
        /// <summary>
        /// 软件编号
        /// </summary>
        public int softid { get { return this._softid; } set { this._softid = value; } }

        private string _branch_no;
        /// <summary>
        /// 门店编码
        /// </summary>
        public string branch_no { get { return this._branch_no; } set { this._branch_no = value; } }

        private string _jh;
        /// <summary>
        /// 机号
        /// </summary>
        public string jh { get { return this._jh; } set { this._jh = value; } }

        private string _jh_name;
        /// <summary>
        /// 机号名称
        /// </summary>
        public string jh_name { get { return this._jh_name; } set { this._jh_name = value; } }

        private string _ip;
        /// <summary>
        /// IP
        /// </summary>
        public string ip { get { return this._ip; } set { this._ip = value; } }

        private string _comp_name;
        /// <summary>
        /// 电脑名称
        /// </summary>
        public string comp_name { get { return this._comp_name; } set { this._comp_name = value; } }

        private string _softpath;
        /// <summary>
        /// 路径
        /// </summary>
        public string softpath { get { return this._softpath; } set { this._softpath = value; } }

        private string _host_id;
        /// <summary>
        /// 主板号
        /// </summary>
        public string host_id { get { return this._host_id; } set { this._host_id = value; } }

        private string _app_ver;
        /// <summary>
        /// 当前版本号
        /// </summary>
        public string app_ver { get { return this._app_ver; } set { this._app_ver = value; } }

        private string _transfer_ver;
        /// <summary>
        /// 传输版本号
        /// </summary>
        public string transfer_ver { get { return this._transfer_ver; } set { this._transfer_ver = value; } }

        private string _reg_flag;
        /// <summary>
        /// 激活标识
        /// </summary>
        public string reg_flag { get { return this._reg_flag; } set { this._reg_flag = value; } }

        /// <summary>
        /// The activation code is held in yd_softid here, while netsetup keeps its 激活码 in
        /// reg_value. Code moving data between the two has to map these names by hand.
        /// </summary>
        private string _yd_softid;
        /// <summary>
        /// 激活码
        /// </summary>
        public string yd_softid { get { return this._yd_softid; } set { this._yd_softid = value; } }

        private string _item_id;
        /// <summary>
        /// 项目编号
        /// </summary>
        public string item_id { get { return this._item_id; } set { this._item_id = value; } }

        /// <summary>
        /// A plain string with no length or format check applied in this class.
        /// </summary>
        private string _key;
        /// <summary>
        /// KEY
        /// </summary>
        public string key { get { return this._key; } set { this._key = value; } }

        /// <summary>
        /// Kept as a string, not a DateTime, so no date format is enforced or parsed here.
        /// </summary>
        private string _nextcheck_date;
        /// <summary>
        /// 下次检查软件时间
        /// </summary>
        public string nextcheck_date { get { return this._nextcheck_date; } set { this._nextcheck_date = value; } }

    }

    /// <summary>
    /// 机号信息
    /// </summary>
    [Serializable]
    public class netsetup
    {
        /// <summary>
        /// Because the class is marked Serializable, runtime serialization that honours that
        /// attribute works on these private backing fields. Renaming a field such as _jh can
        /// therefore break reading data written under the old name. jhParam carries no such
        /// attribute.
        /// </summary>
        private string _jh;
        /// <summary>
        /// 机号
        /// </summary>
        public string jh { get { return this._jh; } set { this._jh = value; } }

        private string _ip;
        /// <summary>
        /// IP
        /// </summary>
        public string ip { get { return this._ip; } set { this._ip = value; } }

        private string _comp_name;
        /// <summary>
        /// 电脑名称
        /// </summary>
        public string comp_name { get { return this._comp_name; } set { this._comp_name = value; } }

        private string _softpath;
        /// <summary>
        /// 路径
        /// </summary>
        public string softpath { get { return this._softpath; } set { this._softpath = value; } }

        private string _branch_no;
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get { return this._branch_no; } set { this._branch_no = value; } }

        private string _reg_flag;
        /// <summary>
        /// 激活标识
        /// </summary>
        public string reg_flag { get { return this._reg_flag; } set { this._reg_flag = value; } }

        /// <summary>
        /// reg_value corresponds to yd_softid in jhParam; nothing here keeps the two names or
        /// values in step.
        /// </summary>
        private string _reg_value;
        /// <summary>
        /// 激活码
        /// </summary>
        public string reg_value { get { return this._reg_value; } set { this._reg_value = value; } }

        /// <summary>
        /// host_id matches jhParam.host_id by name and type, but neither class checks that the two
        /// agree.
        /// </summary>
        private string _host_id;
        /// <summary>
        /// HostId
        /// </summary>
        public string host_id { get { return this._host_id; } set { this._host_id = value; } }


    }
}
