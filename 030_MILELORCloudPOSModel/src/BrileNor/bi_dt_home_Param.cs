/*
 * Carries the filter values for a statistics query as a plain mutable object: three independent
 * values, set after construction and read back unchanged, with no validation or link between them.
 */
using System;

namespace MILELOR.Cloud.POS.Model.BrileNor
{
    /// <summary>
    /// 图形统计筛选交易额、毛利、销售笔数、销售数量的参数类
    /// </summary>
    public class bi_dt_home_Param
    {
        private System.Nullable<int> _softid;
        /// <summary>
        /// The date bounds are kept as raw strings. Nothing here parses them, checks their format
        /// or requires begin to come before end, so an empty or malformed value is stored as given.
        /// </summary>
        private string _beginDate;
        private string _endDate;

        #region 构造函数
        public bi_dt_home_Param()
        {
        }
        #endregion
        #region 属性

        /// <summary>
        /// softid
        /// </summary>
        public System.Nullable<int> softid
        {
            get
            {
                return this._softid;
            }
            set
            {
                this._softid = value;
            }
        }

        /// <summary>
        /// 开始日期
        /// </summary>
        public string beginDate
        {
            get
            {
                return this._beginDate;
            }
            set
            {
                this._beginDate = value;
            }
        }

        /// <summary>
        /// 截止日期
        /// </summary>
        public string endDate
        {
            get
            {
                return this._endDate;
            }
            set
            {
                this._endDate = value;
            }
        }

        #endregion
    }
}
