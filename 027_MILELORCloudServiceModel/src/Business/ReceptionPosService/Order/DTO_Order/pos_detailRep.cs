namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_Order
{
    /// <summary>
    /// 商品明细应答
    /// </summary>
  public class pos_detailRep : Entity.pos_detail
    {
        /// <summary>
        /// 颜色名
        /// </summary>
         public string color_name { get; set; }

        /// <summary>
        /// 模型名
        /// </summary>
         public string cm_name { get; set; }
    }
}
