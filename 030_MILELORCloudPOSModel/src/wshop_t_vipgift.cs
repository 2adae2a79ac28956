/*
 * Describes one gift-certificate card handed out: the card number and system barcode, the
 * recipient's WeChat openid and id, its amount and class, how it was obtained, and a remark. Every
 * property passes straight through to a private field, so nothing is validated or normalized.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 会员卡领用清单
    /// </summary>
    public class wshop_t_vipgift
    {
        /// <summary>
        /// 企业代码
        /// </summary>
        private int _softid;
        /// <summary>
        /// An unset softid reads 0, since it is a plain int.
        /// </summary>
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        /// <summary>
        /// 礼券卡号
        /// </summary>
        private string _gift_no;
        public string gift_no
        {
            get { return _gift_no; }
            set { _gift_no = value; }
        }

        /// <summary>
        /// 领用人openid
        /// </summary>
        private string _wx_openid;
        public string wx_openid
        {
            get { return _wx_openid; }
            set { _wx_openid = value; }
        }

        /// <summary>
        /// 领用人
        /// </summary>
        private string _puborgid;
        public string puborgid
        {
            get { return _puborgid; }
            set { _puborgid = value; }
        }

        /// <summary>
        /// 系统条码
        /// </summary>
        private string _barcode;
        public string barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }

        /// <summary>
        /// 金额
        /// </summary>
        private decimal? _gift_amount = 0.0000M;
        /// <summary>
        /// It starts at 0.0000M but is nullable, so a cleared amount reads null rather than zero.
        /// </summary>
        public decimal? gift_amount
        {
            get { return _gift_amount; }
            set { _gift_amount = value; }
        }

        ///<summary>
        ///pg类别
        ///</summary>
        string _giftclsno;
        public string giftclsno
        {
            get { return _giftclsno; }
            set { _giftclsno = value; }
        }

        ///<summary>
        ///领用类别 0-会员赠送 1-其它派发
        ///</summary>
        string _obtaintype;
        /// <summary>
        /// Stored as a text code, "0" for a member gift and "1" for other distribution per its
        /// comment; nothing here restricts it to those two values.
        /// </summary>
        public string obtaintype
        {
            get { return _obtaintype; }
            set { _obtaintype = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        string _giftremark;
        public string giftremark
        {
            get { return _giftremark; }
            set { _giftremark = value; }
        }
    }
}
