/*
 * Holds one price for a dish under a price type for a branch, with a valid flag. Properties wrap
 * private fields without checks. Construction fills softid and branch_no from SysParam, use_flag
 * as "1" and item_prc as 0.
 */
using System;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 菜品分价表参数
    /// </summary>
    public class bi_distprcParam : IParam
    {
        private int _softid = SysParam.softId;
        /// <summary>
        /// 软件ID
        /// </summary>
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _branch_no = SysParam.BranchNo;
        /// <summary>
        /// 企业编码
        /// </summary>
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        /// <summary>
        /// Because this is an int, an unset instance refers to item 0 rather than null.
        /// </summary>
        private int _item_id;
        /// <summary>
        /// 菜品编码
        /// </summary>
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        private string _prc_type;
        /// <summary>
        /// 价格类型
        /// </summary>
        public string prc_type
        {
            get { return _prc_type; }
            set { _prc_type = value; }
        }
        private string _use_flag = "1";
        /// <summary>
        /// 是否有效
        /// </summary>
        public string use_flag
        {
            get { return _use_flag; }
            set { _use_flag = value; }
        }
        /// <summary>
        /// Starts at 0M, not null, so a record built without a price reads as price 0; set it to
        /// null explicitly to send no value.
        /// </summary>
        private decimal? _item_prc = 0M;
        /// <summary>
        /// 价格
        /// </summary>
        public decimal? item_prc
        {
            get { return _item_prc; }
            set { _item_prc = value; }
        }
        private DateTime? _last_date;
        private int _last_change = 0;
    }
}
