namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 基础返回DataTable实体
    /// </summary>
    public class BaseData
    {
        /// <summary>
        /// Base64数据（转换byyte[]） DataSet转Table
        /// </summary>
        public string Column1 { get; set; }
    }
}
