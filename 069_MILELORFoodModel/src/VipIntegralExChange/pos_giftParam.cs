/*
 * Holds a gift record whose amounts start at 0.00, qty at 1 and num at 0, while gift_qty, gift_num
 * and both dates start null. softid copies SysParam.softId at construction; branch_no has no
 * default.
 */
using System;


namespace MILELOR.Food.Model.VipIntegralExChange
{
    public class pos_giftParam : IParam
    {
        public int? gift_id { get; set; }
        public int? item_id { get; set; }
        public string item_subno { get; set; }
        public string item_name { get; set; }
        private decimal? _sub_amt = 0.00M;
        public decimal? sub_amt { get { return _sub_amt; } set { _sub_amt = value; } }
        private decimal? _org_prc = 0.00M;
        public decimal? org_prc { get { return _org_prc; } set { _org_prc = value; } }
        private decimal? _integral_Sum = 0.00M;
        public decimal? integral_Sum { get { return _integral_Sum; } set { _integral_Sum = value; } }
        /// <summary>
        /// qty alone starts at 1, so a new object counts one unit until a caller changes it; num
        /// starts at 0.
        /// </summary>
        private decimal? _qty = 1;

        public decimal? qty { get { return _qty; } set { _qty = value; } }
        private decimal? _num = 0;

        public decimal? num { get { return _num; } set { _num = value; } }
        public decimal? gift_qty { get; set; }
        public decimal? gift_num { get; set; }
        public DateTime? date_start { get; set; }
        public DateTime? date_end { get; set; }
        public string gift_status { get; set; }
        public string pos_menu { get; set; }
        public string branch_no { get; set; }
        /// <summary>
        /// Checked is an int starting at 0; nothing here limits it to 0 or 1.
        /// </summary>
        private int _Checked = 0;

        public int Checked { get { return _Checked; } set { _Checked = value; } }
        public string item_flag { get; set; }
        public int? softid { get; set; } = SysParam.softId;
    }
}
