/*
 * Row for one returned item line. It holds the sheet, dr_no and sect_no codes with their names,
 * the item, quantities and amount, the return memo, operator and time, and a taste list. sub_qty
 * and real_amt start at zero rather than null, and softid is read from SysParam.softId at
 * construction. itemcs_flag is normalized so that reading it never yields null or blank text.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model.SimpleSaleReport
{
    public class ReportReturnDetail
    {
        private decimal? _sub_qty = Decimal.Zero;
        private decimal? _real_amt = Decimal.Zero;
        /// <summary>
        /// Read per instance at construction.
        /// </summary>
        private int _softid = SysParam.softId;
        private string _jh_no;
        private string _sheet_no;
        private string _dr_no;
        private string _sect_no;
        private int? _item_id;
        private string _item_subno;
        private string _item_barcode;
        private string _item_name;
        /// <summary>
        /// Starts as "0"; the getter below also restores "0" whenever the field is blank.
        /// </summary>
        private string _itemcs_flag = "0";
        private int _sheet_sort;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        public string jh_no
        {
            get { return _jh_no; }
            set { _jh_no = value; }
        }

        public string sheet_no
        {
           get { return _sheet_no; }
           set { _sheet_no = value; }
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

        public int? item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }

        /// <summary>
        /// 商品名称（算上了套菜的名称）
        /// </summary>
        public string item_name {
            get
            {
               return _item_name;
            }
            set
            {
                _item_name = value;
            }
        }
        /// <summary>
        /// 商品的原名
        /// </summary>
        public string tmpitem_name { get; set; }

        public string item_size { get; set; }

        public string cls_no { get; set; }

        public string cls_name { get; set; }

        public decimal? sub_qty
        {
            get { return _sub_qty; }
            set { _sub_qty = value; }
        }

        public decimal? real_amt
        {
            get { return _real_amt; }
            set { _real_amt = value; }
        }
        /// <summary>
        /// 原销售数量
        /// </summary>
        public decimal orgsale_qty { get; set; }

        /// <summary>
        /// Non-nullable like orgsale_qty, so both default to 0 rather than null.
        /// </summary>
        public decimal ret_qty { get; set; }

        public string ret_memo { get; set; }

        public string oper_name { get; set; }

        /// <summary>
        /// Nullable, so a missing operation time stays null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? oper_date { get; set; }

        public string itemcs_flag
        {
            get
            {
                // Reading a null, empty or whitespace value writes "0" back into the field before
                // returning it, so the getter has a side effect. After setting null and reading
                // once, the field itself holds "0".
                if (string.IsNullOrWhiteSpace(_itemcs_flag))
                    _itemcs_flag = "0";
                return _itemcs_flag;
            }
            set
            {
                _itemcs_flag = value;
            }
        }

        public string flag_name { get; set; }

        public int sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }
        public string teste_txt { get; set; }

        /// <summary>
        /// Not initialized, so it is null until assigned; its elements are Model.pos_detailtaste.
        /// </summary>
        public List<Model.pos_detailtaste> posTastes { get; set; }

    }
}
