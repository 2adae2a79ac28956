/*
 * Holds one vip_lqtype row as a serializable set of get/set properties with no logic, so values go
 * in and come out exactly as assigned and any checking is left to callers. Each property reads and
 * writes its own private field, and only special_flag starts with a non-default value.
 */
using System;

namespace MILELOR.Mobile.Model.DBModel
{
    /// <summary>
    ///vip_lqtype:实体类
    /// </summary>
    [Serializable]
    public class vip_lqtype
    {
        public vip_lqtype()
        { }
        #region Model
         /// <summary>
         /// Apart from _special_flag, the string fields start as null, so a value read before
         /// assignment is null rather than an empty string.
         /// </summary>
         private string _lq_type;
         private string _lq_name;
         private string _elec_flag;
         private string _lq_attr;
         /// <summary>
         /// lq_value and low_amt are non-nullable decimals, so an unset value reads as 0 and cannot
         /// be told apart from an explicit 0.
         /// </summary>
         private decimal _lq_value;
         private decimal _low_amt;
         private int _limit_nums;
         private string _alone_flag;
         private string _cpno_flag;
         /// <summary>
         /// A new instance reports special_flag as "0"; a later assignment of null is accepted and
         /// stored.
         /// </summary>
         private string _special_flag="0";
         /// <summary>
         /// local_version is not nullable, so it reads as DateTime.MinValue until a value is
         /// assigned.
         /// </summary>
         private DateTime _local_version;
        public string lq_type
        {
            set { _lq_type = value; }
            get { return _lq_type; }
        }
        public string lq_name
        {
            set { _lq_name = value; }
            get { return _lq_name; }
        }
        public string elec_flag
        {
            set { _elec_flag = value; }
            get { return _elec_flag; }
        }
        public string lq_attr
        {
            set { _lq_attr = value; }
            get { return _lq_attr; }
        }
        public decimal lq_value
        {
            set { _lq_value = value; }
            get { return _lq_value; }
        }
        public decimal low_amt
        {
            set { _low_amt = value; }
            get { return _low_amt; }
        }
        public int limit_nums
        {
            set { _limit_nums = value; }
            get { return _limit_nums; }
        }
        public string alone_flag
        {
            set { _alone_flag = value; }
            get { return _alone_flag; }
        }
        public string cpno_flag
        {
            set { _cpno_flag = value; }
            get { return _cpno_flag; }
        }

        public string special_flag
        {
            set { _special_flag = value; }
            get { return _special_flag; }
        }

        public DateTime local_version
        {
            set { _local_version = value; }
            get { return _local_version; }
        }
        #endregion Model
    }
}
