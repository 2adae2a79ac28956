/*
 * Records one caught exception for logging. It holds when and where the exception happened
 * (branch, operator, jh_no, sheet number), which class, method and pos_frm raised it, and the
 * exception text. Each public property wraps its own private field.
 */
using System;

namespace MILELOR.Food.Model
{
    public class pos_exceptionParam : IParam
    {
        /// <summary>
        /// The empty constructor leaves the field initializers as the only setup, so softid is -1
        /// and all other fields are at their defaults.
        /// </summary>
        public pos_exceptionParam() { }

        private string _flow_id;
        /// <summary>
        /// 操作日期
        /// </summary>
        private DateTime _oper_date;

        /// <summary>
        /// Starts at -1 and is not taken from SysParam, unlike most models here, so callers must
        /// set it themselves.
        /// </summary>
        private int? _softid = -1;

        public string flow_id { get { return _flow_id; } set { _flow_id = value; } }
        /// <summary>
        /// A non-nullable DateTime, so an unset oper_date reads DateTime.MinValue rather than null.
        /// </summary>
        public DateTime oper_date { get { return _oper_date; } set { _oper_date = value; } }
        public int? softid { get { return _softid; } set { _softid = value; } }

        /// <summary>
        /// 门店
        /// </summary>
        private string _branch_no;

        /// <summary>
        /// 操作员
        /// </summary>
        private string _oper_id;

        public string branch_no { get { return _branch_no; } set { _branch_no = value; } }
        public string oper_id { get { return _oper_id; } set { _oper_id = value; } }

        /// <summary>
        /// 交班号
        /// </summary>
        private string _jh_no;
        /// <summary>
        /// 类
        /// </summary>
        private string _class;
        /// <summary>
        /// 方法
        /// </summary>
        private string _method;
        /// <summary>
        /// 异常内容
        /// </summary>
        private string _exception;
        /// <summary>
        /// 类名
        /// </summary>
        private string _pos_frm;

        public string jh_no { get { return _jh_no; } set { _jh_no = value; } }
        /// <summary>
        /// Exposes the _class field under the name classmodel, because class is a C# keyword and
        /// cannot be used as a plain property name.
        /// </summary>
        public string classmodel { get { return _class; } set { _class = value; } }
        public string method { get { return _method; } set { _method = value; } }
        public string exception { get { return _exception; } set { _exception = value; } }
        /// <summary>
        /// Takes the form name; the field's own comment labels it a class name.
        /// </summary>
        public string pos_frm { get { return _pos_frm; } set { _pos_frm = value; } }

        /// <summary>
        /// 单据号
        /// </summary>
        private string _sheet_no;

        public string sheet_no { get { return _sheet_no; } set { _sheet_no = value; } }
    }
}
