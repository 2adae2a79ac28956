namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 单号流水(pos_t_sheetno)
    /// </summary>
    public class pos_t_sheetno
    {
        public int softid { get; set; }
        public string branch_no { get; set; }
        public string jh_no { get; set; }
        public string oper_date { get; set; }
        public int flow_id { get; set; }
        public string memo { get; set; }
    }
}
