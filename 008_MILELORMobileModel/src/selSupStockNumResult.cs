/*
 * Holds one flat record of item, price, tax, branch, stock quantity and amount, supplier contact,
 * storage, date, colorgrp/cmgrp and season values as read-write properties. Each property is a
 * direct pass-through to its own private field. No member computes, validates or depends on
 * another, so consistency between related values is up to the code that fills the instance. Many
 * members share names and types with selStockNumResult, but neither class derives from the other,
 * so values move between them only by copying each property. A new instance has null strings, zero
 * decimals and ints, and null softid and dates.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Objects;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// Because this class is unrelated by type to selStockNumResult, code handling both must treat
    /// them as separate types even where their property names match.
    /// </summary>
    public class selSupStockNumResult
    {
        /// <summary>
        /// softid is nullable, so null marks an absent value, while the non-nullable decimal
        /// members fall back to 0 when never set.
        /// </summary>
        private int? _softid;
        public int? softid 
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _item_no;
        public string item_no 
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        private string _item_name;
        public string item_name 
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
        private string _item_subno;
        public string item_subno 
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }
        private string _item_subname;
        public string item_subname 
        {
            get { return _item_subname; }
            set { _item_subname = value; }
        }
        private string _item_barcode;
        public string item_barcode 
        {
            get { return _item_barcode; }
            set { _item_barcode = value; }
        }
        private string _item_clsno;
        public string item_clsno 
        {
            get { return _item_clsno; }
            set { _item_clsno = value; }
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
        /// <summary>
        /// item_cls1, item_cls2 and item_cls3 are three unrelated strings; no ordering or
        /// dependency between them is enforced.
        /// </summary>
        private string _item_cls1;
        public string item_cls1 
        {
            get { return _item_cls1; }
            set { _item_cls1 = value; }
        }
        private string _item_cls2;
        public string item_cls2 
        {
            get { return _item_cls2; }
            set { _item_cls2 = value; }
        }
        private string _item_cls3;
        public string item_cls3 
        {
            get { return _item_cls3; }
            set { _item_cls3 = value; }
        }
        private string _item_unit_no;
        public string item_unit_no 
        {
            get { return _item_unit_no; }
            set { _item_unit_no = value; }
        }
        private string _item_size;
        public string item_size 
        {
            get { return _item_size; }
            set { _item_size = value; }
        }
        private string _item_product_area;
        public string item_product_area 
        {
            get { return _item_product_area; }
            set { _item_product_area = value; }
        }
        private decimal _item_price;
        public decimal item_price 
        {
            get { return _item_price; }
            set { _item_price = value; }
        }
        private decimal _item_base_price;
        public decimal item_base_price 
        {
            get { return _item_base_price; }
            set { _item_base_price = value; }
        }
        private decimal _item_sale_price;
        public decimal item_sale_price 
        {
            get { return _item_sale_price; }
            set { _item_sale_price = value; }
        }
        private decimal _item_vip_price;
        public decimal item_vip_price 
        {
            get { return _item_vip_price; }
            set { _item_vip_price = value; }
        }
        private string _item_counter_code;
        public string item_counter_code 
        {
            get { return _item_counter_code; }
            set { _item_counter_code = value; }
        }
               /// <summary>
               /// sale_no is a string, so any text, including an empty string or null, is kept
               /// exactly as given.
               /// </summary>
               private string _sale_no;
        public string sale_no 
        {
            get { return _sale_no; }
            set { _sale_no = value; }
        }
        private decimal _item_in_tax;
        public decimal item_in_tax 
        {
            get { return _item_in_tax; }
            set { _item_in_tax = value; }
        }
        private decimal _item_out_tax;
        public decimal item_out_tax 
        {
            get { return _item_out_tax; }
            set { _item_out_tax = value; }
        }
        private string _branch_no;
        public string branch_no 
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        private string _branch_name;
        public string branch_name 
        {
            get { return _branch_name; }
            set { _branch_name = value; }
        }
        /// <summary>
        /// stock_qty, wcx_qty and real_qty are stored independently, and real_qty is not derived
        /// from the other two. For example, setting stock_qty to 10 and wcx_qty to 2 leaves
        /// real_qty at whatever was last assigned, which is 0 by default.
        /// </summary>
        private decimal _stock_qty;
        public decimal stock_qty 
        {
            get { return _stock_qty; }
            set { _stock_qty = value; }
        }
        private decimal _wcx_qty;
        public decimal wcx_qty 
        {
            get { return _wcx_qty; }
            set { _wcx_qty = value; }
        }
        private decimal _real_qty;
        public decimal real_qty 
        {
            get { return _real_qty; }
            set { _real_qty = value; }
        }
        private decimal _cost_price;
        public decimal cost_price 
        {
            get { return _cost_price; }
            set { _cost_price = value; }
        }
        /// <summary>
        /// stock_amt, f_stock_amt and stock_sale_amt are separate decimals. No formula links them
        /// to cost_price or the quantities, so changing a quantity does not change any amount.
        /// </summary>
        private decimal _stock_amt;
        public decimal stock_amt 
        {
            get { return _stock_amt; }
            set { _stock_amt = value; }
        }
        private decimal _f_stock_amt;
        public decimal f_stock_amt 
        {
            get { return _f_stock_amt; }
            set { _f_stock_amt = value; }
        }
        private decimal _stock_sale_amt;
        public decimal stock_sale_amt 
        {
            get { return _stock_sale_amt; }
            set { _stock_sale_amt = value; }
        }
        private decimal _minus_amt;
        public decimal minus_amt 
        {
            get { return _minus_amt; }
            set { _minus_amt = value; }
        }
        private decimal _notax_money;
        public decimal notax_money 
        {
            get { return _notax_money; }
            set { _notax_money = value; }
        }
        /// <summary>
        /// The supplier members are free-form strings with no format checks, so sup_email, zip,
        /// sup_tel and sup_fax accept any text or null.
        /// </summary>
        private string _supcust_no;
        public string supcust_no 
        {
            get { return _supcust_no; }
            set { _supcust_no = value; }
        }
        private string _sup_name;
        public string sup_name 
        {
            get { return _sup_name; }
            set { _sup_name = value; }
        }
        private string _region_no;
        public string region_no 
        {
            get { return _region_no; }
            set { _region_no = value; }
        }
        private string _sup_man;
        public string sup_man 
        {
            get { return _sup_man; }
            set { _sup_man = value; }
        }
        private string _sup_addr;
        public string sup_addr 
        {
            get { return _sup_addr; }
            set { _sup_addr = value; }
        }
        private string _zip;
        public string zip 
        {
            get { return _zip; }
            set { _zip = value; }
        }
        private string _sup_tel;
        public string sup_tel 
        {
            get { return _sup_tel; }
            set { _sup_tel = value; }
        }
        private string _sup_fax;
        public string sup_fax 
        {
            get { return _sup_fax; }
            set { _sup_fax = value; }
        }
        private string _sup_email;
        public string sup_email 
        {
            get { return _sup_email; }
            set { _sup_email = value; }
        }
        private string _fp;
        public string fp 
        {
            get { return _fp; }
            set { _fp = value; }
        }
        private string _storage_no;
        public string storage_no 
        {
            get { return _storage_no; }
            set { _storage_no = value; }
        }
        private string _storage_name;
        public string storage_name 
        {
            get { return _storage_name; }
            set { _storage_name = value; }
        }
        /// <summary>
        /// create_date and create_date123 are both nullable and unrelated in code. Neither is
        /// required to precede the other, and null means unset rather than a default date.
        /// </summary>
        private DateTime? _create_date;
        public DateTime? create_date 
        {
            get { return _create_date; }
            set { _create_date = value; }
        }
        private DateTime? _create_date123;
        public DateTime? create_date123 
        {
            get { return _create_date123; }
            set { _create_date123 = value; }
        }
        private string _colorcm_barcode;
        public string colorcm_barcode 
        {
            get { return _colorcm_barcode; }
            set { _colorcm_barcode = value; }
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
        private string _item_year;
        public string item_year 
        {
            get { return _item_year; }
            set { _item_year = value; }
        }
        private string _item_season;
        public string item_season 
        {
            get { return _item_season; }
            set { _item_season = value; }
        }
        /// <summary>
        /// page_count is an int that defaults to 0 and is stored per record, so each item in a list
        /// carries its own value.
        /// </summary>
        private int _page_count;
        public int page_count 
        {
            get { return _page_count; }
            set { _page_count = value; }
        }
        /// <summary>
        /// The colorgrp and cmgrp number/name pairs are not kept in step: setting a number does not
        /// fill or clear its matching name, and the reverse holds too.
        /// </summary>
        private string _colorgrp_no;
        public string colorgrp_no 
        {
            get { return _colorgrp_no; }
            set { _colorgrp_no = value; }
        }
        private string _colorgrp_name;
        public string colorgrp_name 
        {
            get { return _colorgrp_name; }
            set { _colorgrp_name = value; }
        }
        private string _cmgrp_no;
        public string cmgrp_no 
        {
            get { return _cmgrp_no; }
            set { _cmgrp_no = value; }
        }
        private string _cmgrp_name;
        public string cmgrp_name 
        {
            get { return _cmgrp_name; }
            set { _cmgrp_name = value; }
        }
            }

}
