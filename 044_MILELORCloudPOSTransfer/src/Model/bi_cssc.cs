/*
 * Plain record of auto-properties tying an integer master_id to a string detail_id, with an
 * optional cssc_qty, a sort order and last-change fields.
 */
using System;
using Newtonsoft.Json;
namespace MILELOR.Cloud.POS.Transfer.Model
{
    public class bi_cssc
    {
        public int softid { get; set; }

        public int master_id { get; set; }
        public string detail_id { get; set; }
        /// <summary>
        /// Nullable, so a record may carry no quantity.
        /// </summary>
        public decimal? cssc_qty { get; set; }
        public int sheet_sort { get; set; }

        public DateTime? last_date { get; set; }
        public int last_change { get; set; }

    }
}
