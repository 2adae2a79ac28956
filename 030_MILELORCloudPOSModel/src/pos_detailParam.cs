/*
 * Carries the values used to look up detail rows: softid, sheet_no and sheet_type, plus item_subno
 * and vip_no. All are plain properties with no checks.
 */
using MILELOR.Utility.database;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// pos_detail参数
    /// </summary>
    public class pos_detailParam
    {
        public int softid { get; set; }

        public string sheet_no { get; set; }

        public string sheet_type { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        private string _item_subno = "";
        /// <summary>
        /// item_subno starts as an empty string, not null, unlike the other strings here. Reading
        /// it before any set gives a string that string methods can use; assigning null still
        /// stores null.
        /// </summary>
        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }

        /// <summary>
        /// 会员卡号 (042 FrmVipGoodsIn)
        /// </summary>
        public string vip_no { get; set; }
    }
}
