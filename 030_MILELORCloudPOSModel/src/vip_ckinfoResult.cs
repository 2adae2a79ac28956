/*
 * Holds one record of counts as field-backed properties, plus two auto-properties, ck_name and
 * ck_status. Every count is nullable and none is derived from the others. As a result, current and
 * historical figures stay exactly as the caller set them, and any total must be filled in
 * explicitly.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-VIP管理-VIP资料-VIP卡Result类
    /// </summary>
    public class vip_ckinfoResult
    {
        private int _softid;
        private string _vip_no;
        private string _ck_type;
        /// <summary>
        /// ck_nums, give_nums and tot_nums are independent: assigning 5 and 1 to the first two
        /// leaves tot_nums null.
        /// </summary>
        private int? _ck_nums;
        private int? _give_nums;
        private int? _tot_nums;
        /// <summary>
        /// hist_nums, hist_uses and hist_gives are separate counters; no relation between them is
        /// enforced here.
        /// </summary>
        private int? _hist_nums;
        private int? _hist_uses;
        private int? _hist_gives;

        /// <summary>
        /// The block-bodied accessors pass values straight through, like the auto-properties at the
        /// end.
        /// </summary>
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        public string vip_no
        {
            set { _vip_no = value; }
            get { return _vip_no; }
        }
        public string ck_type
        {
            set { _ck_type = value; }
            get { return _ck_type; }
        }
        public int? ck_nums
        {
            set { _ck_nums = value; }
            get { return _ck_nums; }
        }
        public int? give_nums
        {
            set { _give_nums = value; }
            get { return _give_nums; }
        }
        public int? tot_nums
        {
            set { _tot_nums = value; }
            get { return _tot_nums; }
        }
        public int? hist_nums
        {
            set { _hist_nums = value; }
            get { return _hist_nums; }
        }
        public int? hist_uses
        {
            set { _hist_uses = value; }
            get { return _hist_uses; }
        }
        public int? hist_gives
        {
            set { _hist_gives = value; }
            get { return _hist_gives; }
        }
        /// <summary>
        /// 次卡类型名称 (042 FrmSelVipCKType, FrmCKChange show it)
        /// </summary>
        public string ck_name { get; set; }
        /// <summary>
        /// 次卡类型状态; "00" is a disabled type (042 FrmSelVipCKType leaves it out)
        /// </summary>
        public string ck_status { get; set; }
    } //end Class
} //end namespace
