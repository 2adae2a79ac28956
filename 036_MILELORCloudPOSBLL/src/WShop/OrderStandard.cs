/*
 * Turns web-shop order rows fetched through BizShopOrder into display text for a grid, and turns a
 * selected grid row's text back into short letter codes. RefreshMaster rewrites each row's numeric
 * order, payment and shipping codes and its sell way into Chinese labels in place. JudgeStatus
 * reads those labels from the DataGridView's current row and fills ref codes that match keys in
 * StateDic. Detail loading and status updates go straight to the BizShopOrder instance created in
 * the constructor.
 */
using MILELOR.Cloud.POS.Model;
using System.Collections.Generic;
using System.Linq;

namespace MILELOR.Cloud.POS.BLL.WShop
{
    public class OrderStandard
    {
        /// <summary>
        /// Keys are the letter codes JudgeStatus writes; D, E and O map to empty text.
        /// </summary>
        public Dictionary<string, string> StateDic;
        BizShopOrder bizOrder = null;
        public OrderStandard()
        {
            bizOrder = new BizShopOrder();
           
            StateDic = new Dictionary<string, string>()
            {
                 { "A","已生成"},{"B","已确认"},{"C","已完成"},{"D",""},{"E",""},{"F","退货处理中"},{"G","退货完成"},{"O",""},{"ET", "已发货"},{"EF", "未发货"},{"PX", "未支付"},{"PY", "已支付"},{"PZ", "部分付款"}
            };
        }

        #region  初始化刷新 
        /// <summary>
        /// 刷新订单主表
        /// </summary>
       public WshopMasterResult RefreshMaster(WshopPosMasterParam param)
        {
            WshopMasterResult result = bizOrder.GetOrder(param);
            // Rows are converted only when the page size is positive and the list has items;
            // otherwise the result is returned as fetched.
            if (result.pageSize > 0 && result.appMasterLst != null && result.appMasterLst.Any())
            {
                for (int i = 0; i < result.appMasterLst.Count; i++)
                {
                    // Only "0" counts as not shipped; any other value, null included, becomes
                    // shipped.
                    result.appMasterLst[i].express_status = result.appMasterLst[i].express_status == "0" ? "未发货" : "已发货";

                    // Codes other than 0, 1 and 2 are left as they were.
                    switch (result.appMasterLst[i].payment_status)
                    {
                        case "0":
                            result.appMasterLst[i].payment_status = "未支付";
                            break;
                        case "1":
                            result.appMasterLst[i].payment_status = "已支付";
                            break;
                        case "2":
                            result.appMasterLst[i].payment_status = "部分付款";
                            break;
                    }

                    // The label has the form "code,text", so removing two characters drops the
                    // code and comma. For example "1" gives "1,已确认" and then "已确认", while an
                    // unknown code gives "-1 " and then a single space. This relies on
                    // single-digit codes.
                    result.appMasterLst[i].order_status = GetOrderState(result.appMasterLst[i].order_status).Remove(0, 2);
                    // Only "A" is a purchase; every other value shows as a return.
                    result.appMasterLst[i].sell_way = result.appMasterLst[i].sell_way == "A" ? "购物" : "退货" ;
                }
            }
           
            return result;
        }



       /// <summary>
        /// 刷新订单明细
       /// </summary>
       public List<wshop_t_order_goods> RefreshDetail(string sheetNo)
       {
          return bizOrder.GetOrderDetail(sheetNo);

        }

     

       
        /// <summary>
        /// 查询
        /// </summary>
        public object  RefreshMaster()
       {
         

           return null ;
          
       }
      

        #endregion



       /// <summary>
       /// Builds a new list on each call. The first entry has a blank id and an empty label, and
       /// every other label starts with its code and a comma, which RefreshMaster strips.
       /// </summary>
       public List<Order_Status> GetListOrder()
       {
           List<Order_Status> lstOrder = new List<Order_Status>();
           lstOrder.Add(new Order_Status() { orderId = " ", orderName = ""});
           lstOrder.Add(new Order_Status() { orderId = "0", orderName = "0,已生成" });
           lstOrder.Add(new Order_Status() { orderId = "1", orderName = "1,已确认" });
           lstOrder.Add(new Order_Status() { orderId = "2", orderName = "2,已完成" });
           lstOrder.Add(new Order_Status() { orderId = "3", orderName = "3,已取消" });
           lstOrder.Add(new Order_Status() { orderId = "4", orderName = "4,已作废" });
           lstOrder.Add(new Order_Status() { orderId = "5", orderName = "5,退货处理中" });
           lstOrder.Add(new Order_Status() { orderId = "6", orderName = "6,退货完成" });
           return lstOrder;
       }

       /// <summary>
       /// Returns the label of the first entry whose id equals the code, or "-1 " when none
       /// matches.
       /// </summary>
       private string GetOrderState(string orderId)
       {
           return GetListOrder().FirstOrDefault(t => t.orderId == orderId) != null ? GetListOrder().FirstOrDefault(t => t.orderId == orderId).orderName:"-1 ";
       }




       /// <summary>
       /// Expects the grid to show labels produced by RefreshMaster. Order status always gets a
       /// value, and any unrecognised text, such as 已取消 or 已作废, becomes "O". Express and payment
       /// keep their incoming values when the text does not match.
       /// </summary>
       public void JudgeStatus(System.Windows.Forms.DataGridView dgvMasterlist ,ref string status,ref string express, ref string payment)
        {
            switch (dgvMasterlist.CurrentRow.Cells["order_status"].Value.ToString())
            {
                case "已生成":
                    status = "A";
                    break;
                case "已确认":
                    status = "B";
                    break;
                case "已完成":
                    status = "C";
                    break;
                case "退货处理中":
                    status = "F";
                    break;
                case "退货完成":
                    status = "G";
                    break;
                default:
                    status = "O";
                    break;
            }
            switch (dgvMasterlist.CurrentRow.Cells["express_status"].Value.ToString())
            {
                case "已发货":
                    express = "ET";
                    break;
                case "未发货":
                    express = "EF";
                    break;
            }
            switch (dgvMasterlist.CurrentRow.Cells["payment_status"].Value.ToString())
            {
                case "未支付":
                    payment = "PX";
                    break;
                case "已支付":
                    payment = "PY";
                    break;
                case "部分付款":
                    payment = "PZ";
                    break;
            }


        }

        /// <summary>
        /// 订单执行
        /// </summary>
        /// <param name="sheetNo">单据号</param>
        /// <param name="orderStatus">订单状态</param>
        /// <param name="statusMold">订单类型</param>
        /// <param name="expressNo">快递号</param>
        public bool SetOrderStatus(string sheetNo, string orderStatus, StatusMold statusMold, string expressNo = "")
        {
            // Delegates directly to BizShopOrder; expressNo defaults to empty.
            return bizOrder.SetOrderStatus(sheetNo, orderStatus, statusMold, expressNo);

        }
    }



    /// <summary>
    /// Pairs a numeric status code with its "code,text" label for GetListOrder.
    /// </summary>
    public class Order_Status
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderId { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public string orderName { get; set; }
        
    }
}
