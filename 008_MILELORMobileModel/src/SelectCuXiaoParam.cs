/*
 * Holds the input for a promotion lookup: SelectCuXiaoParam carries register, store, member and
 * flow values plus a list of SelectCuXiaoSale lines, and each SelectCuXiaoSale holds one item's
 * code, quantity, prices and flags. Every property only reads and writes its private field, with
 * no checks or derived values. Fields marked required are not enforced here, and an unset Int32 or
 * decimal reads as 0 while an unset string or list reads as null.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 查询促销
    /// </summary>
    public class SelectCuXiaoParam
    {
        //softid int 款台机器ID 必填  
        private Int32 _softid;
        public Int32 softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        //vip_no string 会员卡号 选填
        private string _vip_no;
        public string vip_no
        {
            get { return _vip_no; }
            set { _vip_no = value; }
        }
        //branch_no string 门店编号 必填      
        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        //flow_no string 流水号  选填
        private string _flow_no;
        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }
        //only_spec string 序列号 必填
        private string _only_spec;
        public string only_spec
        {
            get { return _only_spec; }
            set { _only_spec = value; }
        }
        //android_log string 日志  必填
        private string _android_log;
        public string android_log
        {
            get { return _android_log; }
            set { _android_log = value; }
        }
        
        /// <summary>
        /// Starts as null, not as an empty list, so code that reads sale_info must handle null
        /// before iterating; an empty list and a missing list are two different states.
        /// </summary>
        private List<SelectCuXiaoSale> _sale_info;

        public List<SelectCuXiaoSale> sale_info
        {
            get { return _sale_info; }
            set { _sale_info = value; }
        }

        private string _card_type;

        public string card_type
        {
            get { return _card_type; }
            set { _card_type = value; }
        }
        /// <summary>
        /// 公司编号
        /// </summary>
        private string _company;

        public string company
        {
            get { return _company; }
            set { _company = value; }
        }
    }

    /// <summary>
    /// One sale line inside sale_info; the list holds references to these objects, so changing a
    /// line after it is added also changes what the parameter holds.
    /// </summary>
    public class SelectCuXiaoSale
    {
        //商品编号 item_no string 必填 
        private string _item_no;
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        //销售数量 sale_qnty decimal 必填 
        private decimal _sale_qnty;
        /// <summary>
        /// Decimal, so fractional quantities such as 0.5 are stored exactly; nothing rejects zero
        /// or negative values.
        /// </summary>
        public decimal sale_qnty
        {
            get { return _sale_qnty; }
            set { _sale_qnty = value; }
        }

        //销售原价 source_price decimal 必填 
        private decimal _source_price;
        public decimal source_price
        {
            get { return _source_price; }
            set { _source_price = value; }
        }

        //销售单价 sale_price decimal 必填
        private decimal _sale_price;
        /// <summary>
        /// Kept independently of source_price: setting source_price to 10.00 and sale_price to 8.50
        /// stores both as given, and this class computes no discount or total.
        /// </summary>
        public decimal sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }

        //规格类型 spec_type string 必填  
        private string _spec_type;
        public string spec_type
        {
            get { return _spec_type; }
            set { _spec_type = value; }
        }

        //规格标志 spec_flag string 必填 标识当前指定记录，为空或N为普通记录  
        private string _spec_flag;
        /// <summary>
        /// A plain string, so null, empty and any other text pass through unchanged; any test for
        /// an ordinary record must treat null and empty alike on its own.
        /// </summary>
        public string spec_flag
        {
            get { return _spec_flag; }
            set { _spec_flag = value; }
        }
        /// <summary>
        /// barcode(条码)
        /// </summary>
        private string _barcode;

        public string barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }
        /// <summary>
        /// 秤重标志 
        /// </summary>
        private string _pub_flag3;

        public string pub_flag3
        {
            get { return _pub_flag3; }
            set { _pub_flag3 = value; }
        }
    }
}
