/*
 * Defines two property bags, a master record and its detail lines, that share sheet_no and
 * spec_type fields; each property only reads or writes its private field, with no checks. Nothing
 * in the code links a detail to its master, so keeping their sheet_no values equal is up to the
 * caller. Nullable dates and numbers stay null until set, while the int fields start at 0.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class pos_t_spec_zkm_master
    {
        /// <summary>
        /// softid and rowNum are plain ints, so an object that never had them set reads 0, not
        /// null, and that 0 cannot be told apart from a zero that was set.
        /// </summary>
        private int _softId, _rowNum;
        private string _sheet_no;
        private string _sheet_status;
        private string _branch_no;
        /// <summary>
        /// branch_nos has no initializer and stays null until assigned; nothing keeps it in step
        /// with branch_no, so the two can hold different branches, and callers must check for null
        /// before adding to the list.
        /// </summary>
        private List<string> _branch_nos;
        /// <summary>
        /// The dates are DateTime?, so a missing start or end is null; the setters do not compare
        /// them, so an end_date earlier than start_date is stored as given.
        /// </summary>
        private DateTime? _start_date;
        private DateTime? _end_date;
        private string _oper_id;
        private DateTime? _oper_date;
        private string _approve_flag;
        private string _approve_man;
        private DateTime? _approve_date;
        private string _create_branch;
        /// <summary>
        /// Flag-like fields such as is_allbranch, is_auto and is_upzk are strings, not bools, so
        /// any text is stored unchanged, and a null differs from an empty string.
        /// </summary>
        private string _is_allbranch;
        private string _spec_type;
        private string _is_auto;
        private string _is_upzk;
        private string _memo;

        public int softid
        {
            get { return _softId; }
            set { _softId = value; }
        }

        public int rowNum
        {
            get { return _rowNum; }
            set { _rowNum = value; }
        }

        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        public string sheet_status
        {
            get { return _sheet_status; }
            set { _sheet_status = value; }
        }

        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        public List<string> branch_nos
        {
            get { return _branch_nos; }
            set { _branch_nos = value; }
        }

        public DateTime? start_date
        {
            get { return _start_date; }
            set { _start_date = value; }
        }

        public DateTime? end_date
        {
            get { return _end_date; }
            set { _end_date = value; }
        }

        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        public DateTime? oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        public string approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }

        public string approve_man
        {
            get { return _approve_man; }
            set { _approve_man = value; }
        }

        public DateTime? approve_date
        {
            get { return _approve_date; }
            set { _approve_date = value; }
        }

        public string create_branch
        {
            get { return _create_branch; }
            set { _create_branch = value; }
        }

        public string is_allbranch
        {
            get { return _is_allbranch; }
            set { _is_allbranch = value; }
        }

        public string spec_type
        {
            get { return _spec_type; }
            set { _spec_type = value; }
        }

        public string is_auto
        {
            get { return _is_auto; }
            set { _is_auto = value; }
        }

        public string is_upzk
        {
            get { return _is_upzk; }
            set { _is_upzk = value; }
        }

        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
    }


    public class pos_t_spec_zkm_detail
    {
        private string _sheet_no;
        private string _spec_type;
        private string _child_no;
        /// <summary>
        /// The amounts and quantities are decimal?, so a detail line can carry no value at all;
        /// code reading them needs GetValueOrDefault or a null check before doing arithmetic.
        /// </summary>
        private decimal? _zk_value;
        private decimal? _zk_qty;
        private string _zkm_no;
        private string _memo;
        /// <summary>
        /// sheet_sort is int? and the class never sets it, so two lines of one sheet can share an
        /// order value or have none.
        /// </summary>
        private int? _sheet_sort;
        /// <summary>
        /// zk_flag is the only field with an initializer: a new detail reads "0" until a caller
        /// sets it, whereas every other string field reads null.
        /// </summary>
        private string _zk_flag = "0";
        private string _cz_barcode;
        /// <summary>
        /// sale_price, sale_qnty and sale_money are stored independently, and nothing computes
        /// sale_money from the other two; a caller that sets price 2.50 and quantity 4 still reads
        /// null for sale_money until it sets that too.
        /// </summary>
        private decimal? _sale_price;
        private decimal? _sale_qnty;
        private decimal? _sale_money;
        private string _isfresh;

        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        public string spec_type
        {
            get { return _spec_type; }
            set { _spec_type = value; }
        }

        public string child_no
        {
            get { return _child_no; }
            set { _child_no = value; }
        }

        public decimal? zk_value
        {
            get { return _zk_value; }
            set { _zk_value = value; }
        }

        public decimal? zk_qty
        {
            get { return _zk_qty; }
            set { _zk_qty = value; }
        }

        public string zkm_no
        {
            get { return _zkm_no; }
            set { _zkm_no = value; }
        }

        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }

        public int? sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }

        public string zk_flag
        {
            get { return _zk_flag; }
            set { _zk_flag = value; }
        }

        public string cz_barcode
        {
            get { return _cz_barcode; }
            set { _cz_barcode = value; }
        }

        public decimal? sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }

        public decimal? sale_qnty
        {
            get { return _sale_qnty; }
            set { _sale_qnty = value; }
        }

        public decimal? sale_money
        {
            get { return _sale_money; }
            set { _sale_money = value; }
        }

        public string isfresh
        {
            get { return _isfresh; }
            set { _isfresh = value; }
        }

    }
}
