using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 下发热键
    /// </summary>
    public class pos_down_hotKey
    {
        public int softid { get; set; }
        public int item_id { get; set; }
        public string hot_key { get; set; }
        public string date_type { get; set; }
        public DateTime val_date { get; set; }
        public int down_id { get; set; }
    }
}
