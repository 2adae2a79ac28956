/*
 * Plain data carriers for member-card spend-and-give coupon records. A wrapper holds a nullable
 * softid and a list of VipFullCouponParam entries, and each entry repeats softid alongside branch,
 * card, type, amount, gift, quantity, sheet, tier and operator values. Each property only reads or
 * writes its backing field, with no validation, defaults or cross-field rules. Keeping the
 * wrapper's softid consistent with each entry's softid is left to the code that fills them.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 微商城会员卡满赠列表
    /// </summary>
    public class VipFullCouponListParam
    {
        /// <summary>
        /// Nullable, so an unset value stays null rather than reading as 0.
        /// </summary>
        private int? _softid;
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        /// <summary>
        /// 所列
        /// </summary>
        private List<VipFullCouponParam> _vip_full_coupon_list;
        /// <summary>
        /// Starts as null, not as an empty list, so readers must check for null before iterating;
        /// the setter stores the reference it is given.
        /// </summary>
        public List<VipFullCouponParam> vip_full_coupon_list
        {
            get { return _vip_full_coupon_list; }
            set { _vip_full_coupon_list = value; }
        }
    }

    /// <summary>
    /// 微商城会员卡满赠
    /// </summary>
    public class VipFullCouponParam //posfullcoupon 满赠赠券表
    {
        private int? _softid;
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        /// <summary>
        /// 门店
        /// </summary>
        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        /// <summary>
        /// 会员卡
        /// </summary>
        private string _vip_no;
        public string vip_no
        {
            get { return _vip_no; }
            set { _vip_no = value; }
        }

        /// <summary>
        /// 类型
        /// </summary>
        private string _type;
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 金额
        /// </summary>
        private decimal _sheet_amt;
        /// <summary>
        /// Non-nullable decimal, so a missing amount reads as 0 and cannot be told apart from a
        /// real zero.
        /// </summary>
        public decimal sheet_amt
        {
            get { return _sheet_amt; }
            set { _sheet_amt = value; }
        }

        /// <summary>
        /// 所赠的商品
        /// </summary>
        private string _give_id;
        public string give_id
        {
            get { return _give_id; }
            set { _give_id = value; }
        }

        /// <summary>
        /// 赠送数量
        /// </summary>
        private decimal _sale_qty;
        /// <summary>
        /// Decimal rather than int, so fractional quantities pass through unchanged.
        /// </summary>
        public decimal sale_qty
        {
            get { return _sale_qty; }
            set { _sale_qty = value; }
        }

        /// <summary>
        /// 单号
        /// </summary>
        private string _sheet_no;
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        /// <summary>
        /// 赠送档次
        /// </summary>
        private int _flow_id;
        /// <summary>
        /// Plain int that defaults to 0, unlike the nullable softid.
        /// </summary>
        public int flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }

        /// <summary>
        /// 操作人
        /// </summary>
        private string _oper_id;
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
    }
}
