/*
 * Holds one record of sheet header values, such as sheet_no, branch_no, cust_no, cust_name, order
 * and pick references, amounts, flags and dates, each in a private field behind a pass-through
 * property. No property reads another, so amounts, flags and dates are never checked against each
 * other here. The class has no serialization attribute. Its non-nullable softid, oper_date and
 * pay_date start at 0 and DateTime.MinValue, and the other values start null.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class so_masterResult
    {
        /// <summary>
        /// A plain int, so it is 0 on a new instance and never null.
        /// </summary>
        private int _softid;
        public int softid
        {
            get
            {
                return _softid;
            }
            set
            {
                _softid = value;
            }
        }

        private string _sheet_no;
        public string sheet_no
        {
            get
            {
                return _sheet_no;
            }
            set
            {
                _sheet_no = value;
            }
        }

        private string _branch_no;
        public string branch_no
        {
            get
            {
                return _branch_no;
            }
            set
            {
                _branch_no = value;
            }
        }

        private string _cust_no;
        public string cust_no
        {
            get
            {
                return _cust_no;
            }
            set
            {
                _cust_no = value;
            }
        }

        private string _cust_name;
        public string cust_name
        {
            get
            {
                return _cust_name;
            }
            set
            {
                _cust_name = value;
            }
        }

        /// <summary>
        /// order_sheet is stored as given and is not checked against sheet_no.
        /// </summary>
        private string _order_sheet;
        public string order_sheet
        {
            get
            {
                return _order_sheet;
            }
            set
            {
                _order_sheet = value;
            }
        }

        /// <summary>
        /// sheet_amt, paid_amount and free_money are independent: with sheet_amt 100 and
        /// paid_amount 60, nothing here yields 40 or updates pay_status.
        /// </summary>
        private decimal? _sheet_amt;
        public decimal? sheet_amt
        {
            get
            {
                return _sheet_amt;
            }
            set
            {
                _sheet_amt = value;
            }
        }

        /// <summary>
        /// approve_flag, ret_flag, startpick_flag, del_flag and pay_status are free strings, and
        /// nothing here limits their values or keeps them consistent with the dates or amounts.
        /// </summary>
        private string _approve_flag;
        public string approve_flag
        {
            get
            {
                return _approve_flag;
            }
            set
            {
                _approve_flag = value;
            }
        }

        private string _oper_id;
        public string oper_id
        {
            get
            {
                return _oper_id;
            }
            set
            {
                _oper_id = value;
            }
        }

        private string _deal_man;
        public string deal_man
        {
            get
            {
                return _deal_man;
            }
            set
            {
                _deal_man = value;
            }
        }

        /// <summary>
        /// Non-nullable, so a new instance holds DateTime.MinValue, and spotting an unset date
        /// needs a comparison against that value rather than a null check.
        /// </summary>
        private DateTime _oper_date;
        public DateTime oper_date
        {
            get
            {
                return _oper_date;
            }
            set
            {
                _oper_date = value;
            }
        }

        /// <summary>
        /// Like oper_date, pay_date holds DateTime.MinValue until it is set, unlike approve_date,
        /// which can be null.
        /// </summary>
        private DateTime _pay_date;
        public DateTime pay_date
        {
            get
            {
                return _pay_date;
            }
            set
            {
                _pay_date = value;
            }
        }

        private string _m_memo;
        public string m_memo
        {
            get
            {
                return _m_memo;
            }
            set
            {
                _m_memo = value;
            }
        }

        /// <summary>
        /// Nullable, so null rather than DateTime.MinValue marks an unset approve_date, and reading
        /// .Value while it is null throws InvalidOperationException.
        /// </summary>
        private DateTime? _approve_date;
        public DateTime? approve_date
        {
            get
            {
                return _approve_date;
            }
            set
            {
                _approve_date = value;
            }
        }

        private string _ret_flag;
        public string ret_flag
        {
            get
            {
                return _ret_flag;
            }
            set
            {
                _ret_flag = value;
            }
        }

        private string _startpick_flag;
        public string startpick_flag
        {
            get
            {
                return _startpick_flag;
            }
            set
            {
                _startpick_flag = value;
            }
        }

        /// <summary>
        /// picksheet_no is stored independently of startpick_flag; setting one never changes the
        /// other.
        /// </summary>
        private string _picksheet_no;
        public string picksheet_no
        {
            get
            {
                return _picksheet_no;
            }
            set
            {
                _picksheet_no = value;
            }
        }

        private string _del_flag;
        public string del_flag
        {
            get
            {
                return _del_flag;
            }
            set
            {
                _del_flag = value;
            }
        }

        private string _pay_status;
        public string pay_status
        {
            get
            {
                return _pay_status;
            }
            set
            {
                _pay_status = value;
            }
        }

        private decimal? _paid_amount;
        public decimal? paid_amount
        {
            get
            {
                return _paid_amount;
            }
            set
            {
                _paid_amount = value;
            }
        }

        /// <summary>
        /// Lifted arithmetic applies: a caller computing sheet_amt - paid_amount - free_money gets
        /// null if any of them is null, so 100 - 60 - null is null while 100 - 60 - 10 is 30.
        /// </summary>
        private decimal? _free_money;
        public decimal? free_money
        {
            get
            {
                return _free_money;
            }
            set
            {
                _free_money = value;
            }
        }
    }
}
