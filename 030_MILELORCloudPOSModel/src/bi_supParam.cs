namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 供应商查询条件
    /// </summary>
    public class bi_supParam
    {
        public int softid { get; set; }
    }
}
