/*
 * A serializable record with one property per pos_t_sheetno column, plus the software ID. Each
 * property is a plain get/set over its own private field.
 */
using System;

namespace MILELOR.Import.Model
{
    /// <summary>
	/// 表名:pos_t_sheetno
	/// 字段:branch_no,jh_no,oper_date,flow_id,memo
    /// </summary>	
	[Serializable]
    public class pos_t_sheetno
    {
        private int? _softid;
        /// <summary>
        /// 软件加密ID号
        /// </summary>
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        private string _branch_no;
        /// <summary>
        /// 营业机构
        /// </summary>
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        private string _jh_no;
        /// <summary>
        /// 款台号
        /// </summary>
        public string jh_no
        {
            get { return _jh_no; }
            set { _jh_no = value; }
        }
        /// <summary>
        /// The date is a string, so its format is whatever the caller supplies.
        /// </summary>
        private string _oper_date;
        /// <summary>
        /// 营销日期
        /// </summary>
        public string oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        /// <summary>
        /// A non-nullable int, so an unset flow_id reads as 0 and cannot be told apart from a real
        /// 0.
        /// </summary>
        private int _flow_id;
        /// <summary>
        /// 销售单号
        /// </summary>
        public int flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }
        private string _memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }

    }
}
