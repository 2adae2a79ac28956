namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 订货单状态更新
    /// </summary>
    public class pos_masterorderParam
    {
        public int? softid { get; set; }
        public string sheet_no { get; set; }
        public string order_flag { get; set; }
        public string sale_sheet { get; set; }
        public string oper_date { get; set; }
        public string pos_frm { get; set; }
    }
}
