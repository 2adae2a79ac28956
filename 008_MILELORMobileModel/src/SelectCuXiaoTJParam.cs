/*
 * Defines a filtered, paged item query and its result row: SelectCuXiaoTJParam gathers the store
 * scope, name pattern, keyword, item codes, class, brand, supplier and page number, and
 * SelectCuXiaoTJResult holds one item's codes, descriptive text and four decimal prices. Both are
 * plain containers whose properties only store and return private fields, so no filter is
 * validated and no value is derived. Several result members share names with filters (item_no,
 * branch_no, item_name, item_clsno, item_brand), but item_no is a single string in the result and
 * a list in the filter.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 查询促销内码
    /// </summary>
    public class SelectCuXiaoTJParam
    {
        //softid int 款台机器ID 必填
        private Int32 _softid;
        public Int32 softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        
        //branch_type  门店类型 （0全部 1总店 2门店）
        private string _branch_type;
        /// <summary>
        /// Stored as a string, so the scope codes are the text "0", "1" and "2" rather than
        /// numbers; no check ties this value to whether branch_no is set.
        /// </summary>
        public string branch_type
        {
            get { return _branch_type; }
            set { _branch_type = value; }
        }
        //branch_no 门店编号 在门店类型为  0 或者 1 时可不传
        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        //item_name 内码编号（模糊查询）中间加%
        private string _item_name;
        /// <summary>
        /// Stored exactly as given; any % wildcard must already be in the string because nothing
        /// here adds one.
        /// </summary>
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
        //sech_key 关键字  
        private string _sech_key;
        public string sech_key
        {
            get { return _sech_key; }
            set { _sech_key = value; }
        }
        //item_no array 商品编码
        private List<string> _item_no;
        /// <summary>
        /// Null by default and distinct from an empty list, so a caller that leaves it unset and
        /// one that assigns an empty list produce different objects.
        /// </summary>
        public List<string> item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        //item_clsno  商品小类（中分类）   
        private string _item_clsno;
        public string item_clsno
        {
            get { return _item_clsno; }
            set { _item_clsno = value; }
        }
        //item_brand 品牌
        private string _item_brand;
        public string item_brand
        {
            get { return _item_brand; }
            set { _item_brand = value; }
        }
        //sup_no 供应商编号
        private string _sup_no;

        public string sup_no
        {
            get { return _sup_no; }
            set { _sup_no = value; }
        }
        /// <summary>
        /// pageIndex 页面Index
        /// </summary>
        private int _pageIndex;

        /// <summary>
        /// Defaults to 0 and accepts any int, including negatives; this class holds no page size.
        /// </summary>
        public int pageIndex
        {
            get { return _pageIndex; }
            set { _pageIndex = value; }
        }
    }

    /// <summary>
    /// One item row returned by the query; the decimal prices default to 0, so a price that was
    /// never filled in cannot be told apart from a real price of zero.
    /// </summary>
    public class SelectCuXiaoTJResult
    {
        private string _item_no;

        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        private string _branch_no;

        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        private string _item_subno;

        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }
        private string _item_barcode;

        public string item_barcode
        {
            get { return _item_barcode; }
            set { _item_barcode = value; }
        }
        private string _item_sup_no;

        public string item_sup_no
        {
            get { return _item_sup_no; }
            set { _item_sup_no = value; }
        }
        private string _item_name;

        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
        private string _item_size;

        public string item_size
        {
            get { return _item_size; }
            set { _item_size = value; }
        }
        private string _item_unit_no;

        public string item_unit_no
        {
            get { return _item_unit_no; }
            set { _item_unit_no = value; }
        }
        private decimal _sale_price;

        public decimal sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }
        /// <summary>
        /// Stored separately from sale_price, now_saleprc and now_vipprc; no order or relation
        /// among the four prices is enforced.
        /// </summary>
        private decimal _spec_prc;

        public decimal spec_prc
        {
            get { return _spec_prc; }
            set { _spec_prc = value; }
        }
        /// <summary>
        /// 现价
        /// </summary>
        private decimal _now_saleprc;
        public decimal now_saleprc
        {
            get { return _now_saleprc; }
            set { _now_saleprc = value; }
        }
        /// <summary>
        /// 会员价
        /// </summary>
        private decimal _now_vipprc;
        public decimal now_vipprc
        {
            get { return _now_vipprc; }
            set { _now_vipprc = value; }
        }
        /// <summary>
        /// 品牌号  
        /// </summary>
        private string _item_brand;

        public string item_brand
        {
            get { return _item_brand; }
            set { _item_brand = value; }
        }
        /// <summary>
        /// 类型编号
        /// </summary>
        private string _item_clsno;

        public string item_clsno
        {
            get { return _item_clsno; }
            set { _item_clsno = value; }
        }
        /// <summary>
        /// 品牌名称
        /// </summary>
        private string _item_brandname;

        /// <summary>
        /// Held independently of item_brand; nothing here looks up the name or keeps it in step
        /// with the brand code.
        /// </summary>
        public string item_brandname
        {
            get { return _item_brandname; }
            set { _item_brandname = value; }
        }
        /// <summary>
        /// 产品产地
        /// </summary>
        private string _item_product_area;

        public string item_product_area
        {
            get { return _item_product_area; }
            set { _item_product_area = value; }
        }
    }
}
