/*
 * Describes one item's stock in a branch: quantity, cost price, cost amount and last price, plus
 * item name, code and unit for display. softid and branch_no are copied from SysParam when each
 * instance is constructed, so later SysParam changes do not reach existing objects.
 */
using System;

namespace MILELOR.Food.Model
{
    /// <summary>jxc_stock(jxc_stock)</summary>
    public class jxc_stockParam : IParam
    {
        private int _softid = SysParam.softId;
        private string _branch_no = SysParam.BranchNo;
        /// <summary>
        /// Quantity and prices start at 0, not null. cost_amt is stored as given and is not
        /// computed from stock_qty and cost_prc, so a caller that changes one must update the
        /// other.
        /// </summary>
        private System.Nullable<decimal> _stock_qty = 0;
        private System.Nullable<decimal> _cost_prc = 0;
        private System.Nullable<decimal> _cost_amt = 0;
        private System.Nullable<decimal> _last_prc = 0;
        /// <summary>软件ID</summary>
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>门店编号</summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// item_id is a plain int, so an unset item reads as 0.
        /// </summary>
        private int _item_id;
        /// <summary>商品ID</summary>
        public int item_id
        {
            set { _item_id = value; }
            get { return _item_id; }
        }
        /// <summary>库存数量</summary>
        public System.Nullable<decimal> stock_qty
        {
            set { _stock_qty = value; }
            get { return _stock_qty; }
        }
        /// <summary>成本单价</summary>
        public System.Nullable<decimal> cost_prc
        {
            set { _cost_prc = value; }
            get { return _cost_prc; }
        }
        /// <summary>成本金额</summary>
        public System.Nullable<decimal> cost_amt
        {
            set { _cost_amt = value; }
            get { return _cost_amt; }
        }
        /// <summary>最后成本单价</summary>
        public System.Nullable<decimal> last_prc
        {
            set { _last_prc = value; }
            get { return _last_prc; }
        }
        /// <summary>
        /// The display fields have no defaults and stay null until set.
        /// </summary>
        private string _item_name;
        public string item_name
        {
            set { _item_name = value; }
            get { return _item_name; }
        }
        private string _item_subno;
        public string item_subno
        {
            set { _item_subno = value; }
            get { return _item_subno; }
        }
        private string _unit_no;
        public string unit_no
        {
            set { _unit_no = value; }
            get { return _unit_no; }
        }
    }
}
