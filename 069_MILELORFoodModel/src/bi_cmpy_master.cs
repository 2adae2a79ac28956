/*
 * Describes a customer header passed as a parameter, with code, name, pinyin code, phone, address,
 * credit limit, debt, memo, last-change data and a list of bi_cmpy_detail contact rows. Properties
 * are plain get/set over private fields with no checks. Agreement between cmpy_max and cmpy_debt,
 * or between each detail's cmpy_no and this cmpy_no, is not enforced here. softid is copied from
 * SysParam.softId at construction. details is null until assigned, so callers must check it before
 * iterating.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 客户参数类
    /// </summary>
    public class bi_cmpy_master:IParam
    {

        private int _softid = Model.SysParam.softId;

        /// <summary>
        /// 软件ID
        /// </summary>
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        private string _cmpy_no;

        /// <summary>
        /// 客户编码
        /// </summary>
        public string cmpy_no
        {
            get { return _cmpy_no; }
            set { _cmpy_no = value; }
        }
        private string _cmpy_name;

        /// <summary>
        /// 客户名称
        /// </summary>
        public string cmpy_name
        {
            get { return _cmpy_name; }
            set { _cmpy_name = value; }
        }
        private string _cmpy_py;

        /// <summary>
        /// 拼音码
        /// </summary>
        public string cmpy_py
        {
            get { return _cmpy_py; }
            set { _cmpy_py = value; }
        }
        private string _cmpy_tel;

        /// <summary>
        /// 联系电话
        /// </summary>
        public string cmpy_tel
        {
            get { return _cmpy_tel; }
            set { _cmpy_tel = value; }
        }
        private string _cmpy_addr;

        /// <summary>
        /// 店址
        /// </summary>
        public string cmpy_addr
        {
            get { return _cmpy_addr; }
            set { _cmpy_addr = value; }
        }
        /// <summary>
        /// Nullable, so null (no value given) stays distinct from a limit of 0.
        /// </summary>
        private decimal? _cmpy_max;

        /// <summary>
        /// 信用额度
        /// </summary>
        public decimal? cmpy_max
        {
            get { return _cmpy_max; }
            set { _cmpy_max = value; }
        }

        private decimal? _cmpy_debt;

        /// <summary>
        /// 欠款额度
        /// </summary>
        public decimal? cmpy_debt
        {
            get { return _cmpy_debt; }
            set { _cmpy_debt = value; }
        }
        private string _cmpy_memo;

        /// <summary>
        /// 备注
        /// </summary>
        public string cmpy_memo
        {
            get { return _cmpy_memo; }
            set { _cmpy_memo = value; }
        }

        private DateTime? _last_date;

        /// <summary>
        /// 最后修改日期
        /// </summary>
        public DateTime? last_date
        {
            get { return _last_date; }
            set { _last_date = value; }
        }

        /// <summary>
        /// Starts at 0 rather than null, so a new instance reports 0 until set; last_date has no
        /// default and starts null.
        /// </summary>
        private int? _last_change = 0;

        /// <summary>
        /// 最后修改标识
        /// </summary>
        public int? last_change
        {
            get { return _last_change; }
            set { _last_change = value; }
        }
        /// <summary>
        /// 客户联系人
        /// </summary>
        public List<bi_cmpy_detail> details { get; set; }

    }
}
