namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 口味
    /// </summary>
    public class bi_taste
    {
        public int softid { get; set; }
        public string taste_no { get; set; }
        public string taste_name { get; set; }
        public string taste_type { get; set; }
        public string qty_dou { get; set; }
        public string add_type { get; set; }
        public decimal add_range { get; set; }
        public string py_code { get; set; }
        public int count { get; set; }
        /// <summary>
        /// The line of the sheet a recalled flavour belongs to (019's food sale screens) and the
        /// dish it was chosen for (their returns).
        /// </summary>
        public int taste_sort { get; set; }
        public int item_id { get; set; }
    }
}
