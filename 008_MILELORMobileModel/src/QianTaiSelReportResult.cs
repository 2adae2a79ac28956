/*
 * Holds one row of a sales query report as plain settable values: the machine number, store, item,
 * category, brand, unit, size and customer codes, the four item prices, the sale, return, gift,
 * net and tax figures, the color and size codes, and a page count. Each public property reads and
 * writes only its own private backing field, with no validation, conversion or calculation, so a
 * value is returned exactly as it was assigned. No property depends on another, and there is no
 * required order of assignment. Unassigned strings and softid read as null, and unassigned
 * decimals and page_count read as 0.
 */
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web;
using System.Web.Script.Serialization;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 销售查询报表结果
    /// </summary>
    public class QianTaiSelReportResult
    {
        #region 编号字段
        /// <summary>
        /// 机号
        /// </summary>
        private int? _softid;
        /// <summary>
        /// 门店号
        /// </summary>
        private string _branch_no;
        /// <summary>
        /// 门店名称
        /// </summary>
        private string _branch_name;
        /// <summary>
        /// 款号
        /// </summary>
        private string _item_no;
        /// <summary>
        /// 款号名称
        /// </summary>
        private string _item_name;
        /// <summary>
        /// 货号
        /// </summary>
        private string _item_subno;
        /// <summary>
        /// 货号名称
        /// </summary>
        private string _item_subname;
        /// <summary>
        /// 条码
        /// </summary>
        private string _item_barcode;
        /// <summary>
        /// 统计大类
        /// </summary>
        private string _item_clsno;
        /// <summary>
        /// 类别1
        /// </summary>
        private string _item_cls1;
        /// <summary>
        /// 类别2
        /// </summary>
        private string _item_cls2;
        /// <summary>
        /// 类别3
        /// </summary>
        private string _item_cls3;
        /// <summary>
        /// 品牌编号
        /// </summary>
        private string _item_brand;
        /// <summary>
        /// 品牌名称
        /// </summary>
        private string _item_brandname;

        /// <summary>
        /// 单位
        /// </summary>
        private string _item_unit_no;
        /// <summary>
        /// 规格尺码
        /// </summary>
        private string _item_size;

        /// <summary>
        /// 客户编号
        /// </summary>
        private string _sup_no;

        #endregion

        #region 商品信息
        /// <summary>
        /// 吊牌价
        /// </summary>
        private decimal _item_price;
        /// <summary>
        /// 参考进价
        /// </summary>
        private decimal _item_base_price;
        /// <summary>
        /// 销售价
        /// </summary>
        private decimal _item_sale_price;
        /// <summary>
        /// 会员价
        /// </summary>
        private decimal _item_vip_price;
        #endregion

        #region  销售结果
        /// <summary>
        /// 销售数量
        /// </summary>
        private decimal _sale_qty;
        /// <summary>
        /// 销售金额
        /// </summary>
        private decimal _sale_amount;
        /// <summary>
        /// 原币销售金额
        /// </summary>
        private decimal _sour_namt;
        /// <summary>
        /// 销售结算金额
        /// </summary>
        private decimal _sale_amt;
        /// <summary>
        /// 销售原币结算金额
        /// </summary>
        private decimal _sale_namt;
        /// <summary>
        /// 赠送数量
        /// </summary>
        private decimal _give_qty;
        /// <summary>
        /// 退货数量
        /// </summary>
        private decimal _ret_qty;
        /// <summary>
        /// 退货金额
        /// </summary>
        private decimal _ret_amt;
        /// <summary>
        /// 退货原币结算金额
        /// </summary>
        private decimal _ret_namt;
        /// <summary>
        /// 销售净数量
        /// </summary>
        private decimal _sale_rqty;
        /// <summary>
        /// 销售净金额
        /// </summary>
        private decimal _sale_ramt;
        /// <summary>
        /// 销售净原币金额
        /// </summary>
        private decimal _sale_rnamt;
        /// <summary>
        /// 税额
        /// </summary>
        private decimal _tax_amt;
        #endregion

        /// <summary>
        /// These three fields have no descriptive comments, unlike the fields above, and are
        /// declared next to their properties rather than in the regions above.
        /// </summary>
        private string _colorcm_barcode;
        private string _color_no;
        private string _cm_no;

        /// <summary>
        /// Plain pass-through to _colorcm_barcode. Nothing here checks it against item_barcode,
        /// color_no or cm_no, so the caller must keep all four consistent.
        /// </summary>
        public string colorcm_barcode
        {
            get { return _colorcm_barcode; }
            set { _colorcm_barcode = value; }
        }
        /// <summary>
        /// Stored separately from cm_no. The class does not combine the two into colorcm_barcode,
        /// so setting color_no leaves colorcm_barcode unchanged.
        /// </summary>
        public string color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }
        public string cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }
        /// <summary>
        /// Non-nullable int with no initializer, so an object that is never assigned a page count
        /// reports 0 rather than null.
        /// </summary>
        private int _page_count;

        public int page_count
        {
            get { return _page_count; }
            set { _page_count = value; }
        }

        /// <summary>
        /// The only nullable numeric property. Null here means "not set", which stays distinct from
        /// an assigned machine number of 0. Every other number in the class defaults to a real 0.
        /// </summary>
        public int? softid
        {
            get
            {
                return _softid;
            }

            set
            {
                _softid = value;
            }
        }

        public string branch_no
        {
            get
            {
                return _branch_no;
            }

            set
            {
                _branch_no = value;
            }
        }

        /// <summary>
        /// The store name is held independently of branch_no and is never looked up from it.
        /// Changing branch_no does not update this value.
        /// </summary>
        public string branch_name
        {
            get
            {
                return _branch_name;
            }

            set
            {
                _branch_name = value;
            }
        }

        public string item_no
        {
            get
            {
                return _item_no;
            }

            set
            {
                _item_no = value;
            }
        }

        public string item_name
        {
            get
            {
                return _item_name;
            }

            set
            {
                _item_name = value;
            }
        }

        public string item_subno
        {
            get
            {
                return _item_subno;
            }

            set
            {
                _item_subno = value;
            }
        }

        public string item_subname
        {
            get
            {
                return _item_subname;
            }

            set
            {
                _item_subname = value;
            }
        }

        public string item_barcode
        {
            get
            {
                return _item_barcode;
            }

            set
            {
                _item_barcode = value;
            }
        }

        /// <summary>
        /// Four category codes (item_clsno and item_cls1 to item_cls3) are stored side by side with
        /// no hierarchy enforced. Any of them can be null while the others are set.
        /// </summary>
        public string item_clsno
        {
            get
            {
                return _item_clsno;
            }

            set
            {
                _item_clsno = value;
            }
        }

        public string item_cls1
        {
            get
            {
                return _item_cls1;
            }

            set
            {
                _item_cls1 = value;
            }
        }

        public string item_cls2
        {
            get
            {
                return _item_cls2;
            }

            set
            {
                _item_cls2 = value;
            }
        }

        public string item_cls3
        {
            get
            {
                return _item_cls3;
            }

            set
            {
                _item_cls3 = value;
            }
        }

        public string item_brand
        {
            get
            {
                return _item_brand;
            }

            set
            {
                _item_brand = value;
            }
        }

        /// <summary>
        /// Like branch_name, this is stored as given and is not derived from item_brand. The two
        /// can disagree if only one is assigned.
        /// </summary>
        public string item_brandname
        {
            get
            {
                return _item_brandname;
            }

            set
            {
                _item_brandname = value;
            }
        }

        public string item_unit_no
        {
            get
            {
                return _item_unit_no;
            }

            set
            {
                _item_unit_no = value;
            }
        }

        public string item_size
        {
            get
            {
                return _item_size;
            }

            set
            {
                _item_size = value;
            }
        }

        public string sup_no
        {
            get
            {
                return _sup_no;
            }

            set
            {
                _sup_no = value;
            }
        }

        /// <summary>
        /// The four price properties (item_price, item_base_price, item_sale_price, item_vip_price)
        /// are independent decimals. No ordering is enforced, so a member price above the sale
        /// price is accepted as is.
        /// </summary>
        public decimal item_price
        {
            get
            {
                return _item_price;
            }

            set
            {
                _item_price = value;
            }
        }

        public decimal item_base_price
        {
            get
            {
                return _item_base_price;
            }

            set
            {
                _item_base_price = value;
            }
        }

        public decimal item_sale_price
        {
            get
            {
                return _item_sale_price;
            }

            set
            {
                _item_sale_price = value;
            }
        }

        public decimal item_vip_price
        {
            get
            {
                return _item_vip_price;
            }

            set
            {
                _item_vip_price = value;
            }
        }

        /// <summary>
        /// Sale quantity is held as a decimal rather than an int, so fractional quantities such as
        /// 1.5 can be stored without loss.
        /// </summary>
        public decimal sale_qty
        {
            get
            {
                return _sale_qty;
            }

            set
            {
                _sale_qty = value;
            }
        }

        /// <summary>
        /// sale_amount and sale_amt are separate fields with separate setters. Assigning one never
        /// changes the other, so each must be filled on its own.
        /// </summary>
        public decimal sale_amount
        {
            get
            {
                return _sale_amount;
            }

            set
            {
                _sale_amount = value;
            }
        }

        /// <summary>
        /// Kept apart from sale_amount. No exchange rate is applied in this class, so the class
        /// does not keep it consistent with any other amount.
        /// </summary>
        public decimal sour_namt
        {
            get
            {
                return _sour_namt;
            }

            set
            {
                _sour_namt = value;
            }
        }

        public decimal sale_amt
        {
            get
            {
                return _sale_amt;
            }

            set
            {
                _sale_amt = value;
            }
        }

        public decimal sale_namt
        {
            get
            {
                return _sale_namt;
            }

            set
            {
                _sale_namt = value;
            }
        }

        /// <summary>
        /// Gift quantity is not added into sale_qty, ret_qty or sale_rqty anywhere in this class.
        /// Any total that should include gifts must be computed by the caller.
        /// </summary>
        public decimal give_qty
        {
            get
            {
                return _give_qty;
            }

            set
            {
                _give_qty = value;
            }
        }

        /// <summary>
        /// Returns are stored as their own quantity. The sign convention is not enforced, so a
        /// positive or negative return count is kept as assigned.
        /// </summary>
        public decimal ret_qty
        {
            get
            {
                return _ret_qty;
            }

            set
            {
                _ret_qty = value;
            }
        }

        public decimal ret_amt
        {
            get
            {
                return _ret_amt;
            }

            set
            {
                _ret_amt = value;
            }
        }

        public decimal ret_namt
        {
            get
            {
                return _ret_namt;
            }

            set
            {
                _ret_namt = value;
            }
        }

        /// <summary>
        /// Net quantity is not computed from sale_qty and ret_qty. For example, after setting
        /// sale_qty to 5 and ret_qty to 2, this still reads 0 until it is assigned explicitly.
        /// </summary>
        public decimal sale_rqty
        {
            get
            {
                return _sale_rqty;
            }

            set
            {
                _sale_rqty = value;
            }
        }

        /// <summary>
        /// Net amount is also stored rather than derived. With sale_amt 100 and ret_amt 30, this
        /// reads 0 until the caller sets it, for example to 70.
        /// </summary>
        public decimal sale_ramt
        {
            get
            {
                return _sale_ramt;
            }

            set
            {
                _sale_ramt = value;
            }
        }

        /// <summary>
        /// Net amount in the original currency is likewise not derived from sale_namt and ret_namt
        /// and must be set separately.
        /// </summary>
        public decimal sale_rnamt
        {
            get
            {
                return _sale_rnamt;
            }

            set
            {
                _sale_rnamt = value;
            }
        }

        /// <summary>
        /// Tax is an independent value. It is not calculated from any sale or net amount, so a
        /// changed sale_amt leaves tax_amt as it was.
        /// </summary>
        public decimal tax_amt
        {
            get
            {
                return _tax_amt;
            }

            set
            {
                _tax_amt = value;
            }
        }
    }
}
