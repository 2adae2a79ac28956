/*
 * Declares an order service whose save method accepts an order model.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;

namespace MILELOR.Cloud.Service.Order
{
    public class OrderService
    {
        public void SaveOrderIfno(OrderModel orderModel)
        {
        }
    }
}
