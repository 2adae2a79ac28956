/*
 * Result row for one item of an exchange sheet: item identity, unit, quantity and real price, plus
 * item_subno, score and in_prc.
 */
using MILELOR.Utility.database;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    ///pos_exchangedetailresult
    ///</summary>
    public class pos_exchangedetailResult
    {
        /// <summary>
        /// softid, item_id, sub_qty and real_prc are nullable. score and in_prc further down are
        /// plain decimals that read 0 when never set.
        /// </summary>
        public int? softid { get; set; }
        public string sheet_no { get; set; }
        public int? item_id { get; set; }
        public string input_bar { get; set; }
        public string unit_no { get; set; }
        public decimal? sub_qty { get; set; }
        public decimal? real_prc { get; set; }
        public string item_name { get; set; }
        public string item_size { get; set; }
        /// <summary>
        /// 返回商品编号
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 返回所需积分
        /// </summary>
        public decimal score { get; set; }

        public decimal in_prc { get; set; }

    }
}
