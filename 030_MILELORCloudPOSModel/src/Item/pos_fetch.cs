/*
 * Plain record of a softid, a sheet number with its old sheet number, an operator, a date and
 * three text fields, with no logic; oper_date defaults to DateTime.MinValue.
 */
namespace MILELOR.Cloud.POS.Model.Item
{
    using System;

    /// <summary>
    /// pos_fetch 的摘要说明
    /// </summary>
    public class pos_fetch
    {
        public int softid { get; set; }

        public string sheet_no { get; set; }

        public string old_sheet_no { get; set; }

        public string oper_id { get; set; }

        public DateTime oper_date { get; set; }

        public string master_txt { get; set; }

        public string detail_txt { get; set; }

        public string item_txt { get; set; }
    }
}
