/*
 * Points-return settings request with starting and used integral, return type, member type and
 * return rate; everything except softid is null until set.
 */
using System;

namespace MILELOR.Food.Model
{
    public class vip_retuParam:IParam
    {
        public System.Nullable<decimal> start_integral
        {
            get;
            set;
        }
        public string retu_type
        {
            get;
            set;
        }
        public string viptype_no
        {
            get;
            set;
        }
        public System.Nullable<decimal> retu_rate
        {
            get;
            set;
        }
        public System.Nullable<decimal> use_integral
        {
            get;
            set;
        }
        /// <summary>
        /// Unlike the int softid elsewhere, this is int? wrapping SysParam.softId at construction,
        /// so a new object holds a value, not null.
        /// </summary>
        public System.Nullable<int> softid{ get; set; } = new System.Nullable<int>(SysParam.softId);
    }
}
