/*
 * Carries one detail row of a sheet: sheet number and position, item, barcode, packing and unit,
 * quantities, prices, amounts, discount rate, received quantity, valid date and memo, plus display
 * fields for the item. Every property reads or writes its backing field directly, so nothing here
 * computes amounts from prices or quantities, and callers must keep them consistent.
 */
using System;

namespace MILELOR.Food.Model
{
    public class po_detailParam : IParam
    {

        #region +++ 结构体 ++++
        /// <summary>
        /// Copied from SysParam.softId each time a row is constructed.
        /// </summary>
        private int _softid = SysParam.softId;
        private string _sheet_no;
        /// <summary>
        /// sheet_sort and item_id start null rather than 0, so an unfilled row can be told apart
        /// from item 0.
        /// </summary>
        private int? _sheet_sort;
        private int? _item_id;
        private string _input_bar;
        /// <summary>
        /// The nullable numbers start non-null: a new row reads max_pack, max_qty, in_qty, sub_qty,
        /// give_qty, org_prc, org_amt, real_prc, sale_amt, sub_amt and pi_qty as 0.
        /// </summary>
        private decimal? _max_pack = 0;
        private decimal? _max_qty = 0;
        private string _unit_no;
        private decimal? _in_qty = 0;
        /// <summary>
        /// curr_pack and zk_rate are the only fields that start at 1 instead of 0; either reads
        /// null only if a caller assigns it.
        /// </summary>
        private decimal? _curr_pack = 1;
        private decimal? _sub_qty = 0;
        private decimal? _give_qty = 0;
        private decimal? _org_prc = 0;
        private decimal? _org_amt = 0;
        private decimal? _real_prc = 0;
        private decimal? _sale_amt = 0;
        private decimal? _zk_rate = 1;
        private decimal? _sub_amt = 0;
        private decimal? _pi_qty=0;
        /// <summary>
        /// valid_date and m_memo have no default and start null.
        /// </summary>
        private DateTime? _valid_date;
        private string _m_memo;
        #endregion ---- 结构体 ----
        #region ++++属性++++
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        public int? sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }
        public int? item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        public string input_bar
        {
            get { return _input_bar; }
            set { _input_bar = value; }
        }
        public decimal? max_pack
        {
            get { return _max_pack; }
            set { _max_pack = value; }
        }
        public decimal? max_qty
        {
            get { return _max_qty; }
            set { _max_qty = value; }
        }
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }
        /// <summary>
        /// No setter rejects negative values or null, so a caller may store an in_qty of -3
        /// unchanged.
        /// </summary>
        public decimal? in_qty
        {
            get { return _in_qty; }
            set { _in_qty = value; }
        }
        public decimal? curr_pack
        {
            get { return _curr_pack; }
            set { _curr_pack = value; }
        }
        public decimal? sub_qty
        {
            get { return _sub_qty; }
            set { _sub_qty = value; }
        }
        public decimal? give_qty
        {
            get { return _give_qty; }
            set { _give_qty = value; }
        }
        public decimal? org_prc
        {
            get { return _org_prc; }
            set { _org_prc = value; }
        }
        public decimal? org_amt
        {
            get { return _org_amt; }
            set { _org_amt = value; }
        }
        public decimal? real_prc
        {
            get { return _real_prc; }
            set { _real_prc = value; }
        }
        public decimal? sale_amt
        {
            get { return _sale_amt; }
            set { _sale_amt = value; }
        }
        /// <summary>
        /// Stored as given with no range check; both 0.9 and 9 are accepted.
        /// </summary>
        public decimal? zk_rate
        {
            get { return _zk_rate; }
            set { _zk_rate = value; }
        }
        public decimal? sub_amt
        {
            get { return _sub_amt; }
            set { _sub_amt = value; }
        }
        /// <summary>
        /// 已验收数量
        /// </summary>
        public decimal? pi_qty
        {
            // Starts at 0 and is independent of in_qty; nothing here keeps it at or below in_qty.
            get { return _pi_qty; }
            set { _pi_qty = value; }
        }
        public DateTime? valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }
        public string m_memo
        {
            get { return _m_memo; }
            set { _m_memo = value; }
        }
        #endregion

        #region +++++虚字段+++++
        /// <summary>
        /// 大单位规格
        /// </summary>
        public string item_size { get; set;}
        /// <summary>
        /// 条码
        /// </summary>
        public string item_barcode { get; set;}
        /// <summary>
        /// 助记码
        /// </summary>
        public string item_subno { get; set;}
        /// <summary>
        /// 名称
        /// </summary>
        public string item_name { get; set;}
        /// <summary>
        /// 小换大比率
        /// </summary>
        public decimal unit_factory { get; set; }
        #endregion




    }


}
