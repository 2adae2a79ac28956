/*
 * Holds a serializable header record of softid, enter_batch, branch_no, oper_id, oper_date,
 * use_flag, check_no and memo, each in a private field behind a pass-through property. Because of
 * the Serializable attribute, binary serialization writes the private fields by name, so renaming
 * a field changes the stored form.
 */
using System;

namespace MILELOR.Mobile.Model
{
    [Serializable]
    public class pda_t_upload_master
    {
        /// <summary>
        /// A plain int, so it starts at 0 and cannot express a missing value.
        /// </summary>
        private int _softid;
        private string _enter_batch;
        private string _branch_no;//门店
        private string _oper_id;//操作员
        /// <summary>
        /// A non-nullable DateTime, so a new instance holds DateTime.MinValue until oper_date is
        /// set.
        /// </summary>
        private DateTime _oper_date;//日期
        /// <summary>
        /// Kept as a free string; nothing here limits use_flag to particular values.
        /// </summary>
        private string _use_flag;
        private string _check_no;//仓位
        private string _memo;//备注1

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

        public string enter_batch
        {
            get
            {
                return _enter_batch;
            }
            set
            {
                _enter_batch = value;
            }
        }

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

        public string use_flag
        {
            get
            {
                return _use_flag;
            }
            set
            {
                _use_flag = value;
            }
        }

        public string check_no
        {
            get
            {
                return _check_no;
            }
            set
            {
                _check_no = value;
            }
        }

        public string memo
        {
            get
            {
                return _memo;
            }
            set
            {
                _memo = value;
            }
        }
    }
}
