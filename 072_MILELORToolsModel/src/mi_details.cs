namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 指定入库单明细 (DInStoreDetailResult.detailLst)
    /// </summary>
    public class mi_details
    {
        public int item_id { get; set; }
        public decimal sub_qty { get; set; }
    }
}
