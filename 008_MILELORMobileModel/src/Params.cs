/*
 * Declares four plain data holders in the MILELOR.Mobile.Model namespace. Each public property
 * reads and writes its own private backing field with no validation, conversion or side effects,
 * so any value is stored exactly as assigned, including null for strings and nullable numbers. No
 * type here refers to another, and no call order is required: a caller creates an instance, sets
 * the properties it needs and reads them back. Fields left unset keep the language defaults, which
 * are null for strings and Nullable values and zero for int and decimal.
 */
using System;

namespace MILELOR.Mobile.Model
{


    /// <summary>
    /// Mixes plain value types with Nullable&lt;decimal&gt;. softid, sheet_sort and unit_factor can
    /// never be null and read as 0 when unassigned. th_qty, th_prc, th_amt, source_price and num1
    /// to num3 read as null when unassigned, so only for these can a reader tell a value that was
    /// never set from a real zero.
    /// </summary>
    public class plan_detailResult
    {
        private int _softid;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _sheet_no;
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        private int _sheet_sort;
        public int sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }
        private string _item_no;
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        private string _unit_no;
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }
        /// <summary>
        /// unit_factor is a non-nullable decimal, so a fresh instance reports 0 rather than null
        /// until a value is assigned.
        /// </summary>
        private decimal _unit_factor;
        public decimal unit_factor
        {
            get { return _unit_factor; }
            set { _unit_factor = value; }
        }
        private string _barcode;
        public string barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }
        private string _item_subno;
        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }
        private Nullable<decimal> _th_qty;
        public Nullable<decimal> th_qty
        {
            get { return _th_qty; }
            set { _th_qty = value; }
        }
        private Nullable<decimal> _th_prc;
        public Nullable<decimal> th_prc
        {
            get { return _th_prc; }
            set { _th_prc = value; }
        }
        /// <summary>
        /// th_amt is stored on its own and nothing here computes it from th_qty and th_prc, so the
        /// three can disagree if only some of them are assigned.
        /// </summary>
        private Nullable<decimal> _th_amt;
        public Nullable<decimal> th_amt
        {
            get { return _th_amt; }
            set { _th_amt = value; }
        }
        private string _sup_no;
        public string sup_no
        {
            get { return _sup_no; }
            set { _sup_no = value; }
        }
        private Nullable<decimal> _source_price;
        public Nullable<decimal> source_price
        {
            get { return _source_price; }
            set { _source_price = value; }
        }
        /// <summary>
        /// other1 to other3 and num1 to num3 have no initializers or checks, so each holds whatever
        /// the caller last assigned, or null.
        /// </summary>
        private string _other1;
        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }
        private string _other2;
        public string other2
        {
            get { return _other2; }
            set { _other2 = value; }
        }
        private string _other3;
        public string other3
        {
            get { return _other3; }
            set { _other3 = value; }
        }
        private Nullable<decimal> _num1;
        public Nullable<decimal> num1
        {
            get { return _num1; }
            set { _num1 = value; }
        }
        private Nullable<decimal> _num2;
        public Nullable<decimal> num2
        {
            get { return _num2; }
            set { _num2 = value; }
        }
        private Nullable<decimal> _num3;
        public Nullable<decimal> num3
        {
            get { return _num3; }
            set { _num3 = value; }
        }
        private string _color_no;
        public string color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }
        private string _cm_no;
        public string cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }
        private string _batch_no;
        public string batch_no
        {
            get { return _batch_no; }
            set { _batch_no = value; }
        }
        private string _item_name;
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
        private string _sup_name;
        public string sup_name
        {
            get { return _sup_name; }
            set { _sup_name = value; }
        }
        private string _sup_addr;
        public string sup_addr
        {
            get { return _sup_addr; }
            set { _sup_addr = value; }
        }
        private string _sup_tel;
        public string sup_tel
        {
            get { return _sup_tel; }
            set { _sup_tel = value; }
        }
        private string _item_clsno;
        public string item_clsno
        {
            get { return _item_clsno; }
            set { _item_clsno = value; }
        }
        private string _item_subname;
        public string item_subname
        {
            get { return _item_subname; }
            set { _item_subname = value; }
        }
        private string _item_brand;
        public string item_brand
        {
            get { return _item_brand; }
            set { _item_brand = value; }
        }
        private string _item_brandname;
        public string item_brandname
        {
            get { return _item_brandname; }
            set { _item_brandname = value; }
        }
    }
    /// <summary>
    /// Holds three string properties that are all null until assigned. trans_flag is stored as a
    /// string, so a comparison against it is a text comparison, not a numeric one.
    /// </summary>
    public class QtcrkTransResult
    {
        private string _trans_no;
        public string trans_no
        {
            get { return _trans_no; }
            set { _trans_no = value; }
        }
        private string _trans_name;
        public string trans_name
        {
            get { return _trans_name; }
            set { _trans_name = value; }
        }
        private string _trans_flag;
        public string trans_flag
        {
            get { return _trans_flag; }
            set { _trans_flag = value; }
        }
    }
    /// <summary>
    /// Unlike IParam and plan_detailResult, softid here is Nullable&lt;int&gt;, so it can be left
    /// null instead of defaulting to 0.
    /// </summary>
    public class PfItemDateParam
    {
        private Nullable<int> _softid;
        public Nullable<int> softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _item_id;
        public string item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
    }

    /// <summary>
    /// A concrete class that can be instantiated, not an interface. It carries only softid, a
    /// non-nullable int that reads as 0 when unassigned.
    /// </summary>
    public class IParam
    {
        private int _softid;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
    }
}
