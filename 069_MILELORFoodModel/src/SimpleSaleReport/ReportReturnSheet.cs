/*
 * Sheet-level row for a returned sale. It holds the sheet number and type, operator and time,
 * order_type, ret_flag, memos, dr_no and sect_no codes with names, org_sheet, and an item with
 * quantities and amount. sub_qty and real_amt start at zero rather than null. softid is read from
 * SysParam.softId at construction.
 */
using System;

namespace MILELOR.Food.Model.SimpleSaleReport
{
    public class ReportReturnSheet
    {
        /// <summary>
        /// Captured per instance when constructed.
        /// </summary>
        private int _softid = SysParam.softId;
        private string _sheet_no;
        private string _sheet_type;
        private string _jh_no;
        private string _oper_id;
        /// <summary>
        /// Nullable, so an unset time is null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _oper_date;
        /// <summary>
        /// Defaults to "0". Unlike itemcs_flag in ReportReturnDetail it is not normalized, so
        /// assigning null reads back as null.
        /// </summary>
        private string _ret_flag = "0";
        private string _pos_memo;
        private string _dr_no;
        private string _sect_no;
        private decimal? _sub_qty = Decimal.Zero;
        private decimal? _real_amt = Decimal.Zero;
        /// <summary>
        /// Starts null, since no default is given.
        /// </summary>
        private int? _item_id;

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

        public string sheet_type
        {
            get { return _sheet_type; }
            set { _sheet_type = value; }
        }

        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        public string oper_name { get; set; }

        public DateTime? oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        /// <summary>
        /// order_type has no backing field and starts null.
        /// </summary>
        public string order_type { get; set; }

        public string ret_flag
        {
            get { return _ret_flag; }
            set { _ret_flag = value; }
        }

        public string pos_memo
        {
            get { return _pos_memo; }
            set { _pos_memo = value; }
        }

        public string dr_no
        {
            get { return _dr_no; }
            set { _dr_no = value; }
        }

        public string dr_name { get; set; }

        public string sect_no
        {
            get { return _sect_no; }
            set { _sect_no = value; }
        }

        public string sect_name { get; set; }

        public string org_sheet { get; set; }

        public string ret_memo { get; set; }

        public int? item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        public string item_name { get; set; }
        /// <summary>
        /// 商品的原名
        /// </summary>
        public string tmpitem_name { get; set; }

        public decimal? sub_qty
        {
            get { return _sub_qty; }
            set { _sub_qty = value; }
        }
        /// <summary>
        /// 原销售数量
        /// </summary>
        public decimal orgsale_qty { get; set; }

        /// <summary>
        /// orgsale_qty and ret_qty are non-nullable decimals defaulting to 0, while sub_qty may be
        /// null.
        /// </summary>
        public decimal ret_qty { get; set; }

        public decimal? real_amt
        {
            get { return _real_amt; }
            set { _real_amt = value; }
        }
    }
}
