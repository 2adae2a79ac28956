/*
 * Flat result record for one member type. It holds string codes and flags, a nullable softid and
 * discount, and a bool have_child, each behind a plain get/set with no defaults. Nothing here sets
 * have_child from parent_no or checks the two against each other; whoever fills the object decides
 * both. Unset strings read null.
 */
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 会员类型信息(pos端数据同步用)
    /// </summary>
    public class vip_typeinfoResult 
    {
        #region - BindItem -

        private int? _softid; 
        private string _viptype_no; 
        private string _viptype_name; 
        private string _sale_way; 
        private string _is_integral; 
        private string _is_spare; 
        /// <summary>
        /// Nullable, so null (no discount stored) differs from 0. Readers must check for a value
        /// before using it in arithmetic.
        /// </summary>
        private decimal? _discount; 
        private string _vip_memo; 
        private string _is_app; 
        private string _parent_no; 
        /// <summary>
        /// A plain bool, so it reads false when never set, which looks the same as an explicit
        /// false.
        /// </summary>
        private bool _have_child; 

        public int? softid 
        { 
            get{ return _softid; } 
            set{ _softid = value; } 
        } 
        public string viptype_no 
        { 
            get{ return _viptype_no; } 
            set{ _viptype_no = value; } 
        } 
        public string viptype_name 
        { 
            get{ return _viptype_name; } 
            set{ _viptype_name = value; } 
        } 
        public string sale_way 
        { 
            get{ return _sale_way; } 
            set{ _sale_way = value; } 
        } 
        public string is_integral 
        { 
            get{ return _is_integral; } 
            set{ _is_integral = value; } 
        } 
        public string is_spare 
        { 
            get{ return _is_spare; } 
            set{ _is_spare = value; } 
        } 
        public decimal? discount 
        { 
            get{ return _discount; } 
            set{ _discount = value; } 
        } 
        public string vip_memo 
        { 
            get{ return _vip_memo; } 
            set{ _vip_memo = value; } 
        } 
        public string is_app 
        { 
            get{ return _is_app; } 
            set{ _is_app = value; } 
        } 
        public string parent_no 
        { 
            get{ return _parent_no; } 
            set{ _parent_no = value; } 
        } 
        public bool have_child 
        { 
            get{ return _have_child; } 
            set{ _have_child = value; } 
        } 
        #endregion - BindItem -
    }
}
