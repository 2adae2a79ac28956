/*
 * Carries one deposit entry for a desk and sheet: position, type, amount, pay way, operator, print
 * count and date, plus display names, a payment sheet number, approval and reversal flags and
 * extra query fields. The backing-field properties only store values, and the name fields are not
 * derived from the codes beside them.
 */
using System;

namespace MILELOR.Food.Model
{
    public class pos_deposit : IParam
    {
        #region +++ 结构体 ++++
        /// <summary>
        /// Copied from SysParam.softId at construction.
        /// </summary>
        private int _softid = SysParam.softId;
        private string _dr_no;
        private string _sheet_no;
        /// <summary>
        /// sheet_sort and print_time are plain ints and read 0 on a new instance.
        /// </summary>
        private int _sheet_sort;
        private DateTime? _oper_date;
        private string _deposit_type;
        /// <summary>
        /// deposit_amt is a non-nullable decimal set to 0, so it cannot hold null.
        /// </summary>
        private decimal _deposit_amt = 0;
        private string _pay_way;
        private string _oper_id;
        private string _oper_name;
        private int _print_time;
        #endregion ---- 结构体 ----
        #region ++++属性++++
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        public string dr_no
        {
            get { return _dr_no; }
            set { _dr_no = value; }
        }
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        public int sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }
        public string deposit_type
        {
            get { return _deposit_type; }
            set { _deposit_type = value; }
        }
        /// <summary>
        /// A plain auto-property next to deposit_type; setting deposit_type does not update it.
        /// </summary>
        public string deposit_type_name { get; set; }
        public string pay_way
        {
            get { return _pay_way; }
            set { _pay_way = value; }
        }
        public string pay_way_name { get; set; }
        /// <summary>
        /// Stored as given; nothing here increments it when printing.
        /// </summary>
        public int print_time
        {
            get { return _print_time; }
            set { _print_time = value; }
        }
        public decimal deposit_amt
        {
            get { return _deposit_amt; }
            set { _deposit_amt = value; }
        }
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        public string oper_name
        {
            get { return _oper_name; }
            set { _oper_name = value; }
        }
        public DateTime? oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        /// <summary>
        /// pay_sheet_no, approve_flag, approve_date and rever_pay_flag have no defaults and start
        /// null.
        /// </summary>
        public string pay_sheet_no { get; set; }

        public string approve_flag { get; set; }
        public DateTime? approve_date { get; set; }
        public string rever_pay_flag { get; set; }
        #endregion

        /// <summary>
        /// 虚字段
        /// </summary>
        public string code_no { get; set; }
        /// <summary>
        /// 虚字段
        /// </summary>
        public string code_value { get; set; }
        /// <summary>
        /// 虚字段
        /// </summary>
        public string model { get; set; }

        /// <summary>
        /// 虚字段
        /// </summary>
        public bool isall { get; set; } 
    }
}
