namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// Base for upload and import calls. It adds TableType to the connection fields in ZDParam.
    /// </summary>
    public  class UPBaseParam: ZDParam
    {
        /// <summary>
        /// 表类型
        /// </summary>
        public string TableType { get; set; }

    }
}
