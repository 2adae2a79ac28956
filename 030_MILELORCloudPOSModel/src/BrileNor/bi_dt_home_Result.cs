/*
 * Holds four statistics values returned by a query, two as nullable decimals and two as nullable
 * ints. Every field starts null after the empty constructor and changes only through its setter.
 */
using System;

namespace MILELOR.Cloud.POS.Model.BrileNor
{
    /// <summary>
    /// 图形统计返回的交易额、毛利、销售笔数、销售数量
    /// </summary>
    public class bi_dt_home_Result
    {
        private System.Nullable<decimal> _xsje;
        private System.Nullable<decimal> _ml;
        /// <summary>
        /// The two int values hold whole numbers while the two decimal values can hold fractions.
        /// Null here means the value was never set, which is distinct from zero, so readers must
        /// handle both.
        /// </summary>
        private System.Nullable<int> _xssl;
        private System.Nullable<int> _xsbs;

        #region 构造函数
        public bi_dt_home_Result()
        {
        }
        #endregion
        #region 属性

        public System.Nullable<decimal> xsje
        {
            get
            {
                return this._xsje;
            }
            set
            {
                this._xsje = value;
            }
        }

        public System.Nullable<decimal> ml
        {
            get
            {
                return this._ml;
            }
            set
            {
                this._ml = value;
            }
        }

        public System.Nullable<int> xssl
        {
            get
            {
                return this._xssl;
            }
            set
            {
                this._xssl = value;
            }
        }

        public System.Nullable<int> xsbs
        {
            get
            {
                return this._xsbs;
            }
            set
            {
                this._xsbs = value;
            }
        }

        #endregion
    }
}
