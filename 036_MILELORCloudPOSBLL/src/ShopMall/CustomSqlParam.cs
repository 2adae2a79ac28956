namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 自定义sql语句参数实体
    /// </summary>
    public class CustomSqlParam: BaseParam
    {
        /// <summary>
        /// 所有参数
        /// </summary>
        public string parm { get; set; }
        /// <summary>
        /// true  有查询结果，返回Datatable集合，false  无查询结果，返回影响条数
        /// </summary>
        public bool ReturnResults { get; set; }
    }
}
