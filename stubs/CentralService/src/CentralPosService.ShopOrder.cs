// The central service's shop orders (商城订单, 064 FrmOrderDetail and FrmSenderOrder through 036 BizShopOrder): the
// orders that the back office puts in the store (wshop_t_order, its lines and pays) are listed by branch, date and
// status, their order, pay and delivery status set (接单, 发货, 完成, 退货), a pay taken at the till recorded, a refund
// raised (its "_TK" refund order) and its refunded pays recorded.
using System;
using System.Data;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using Newtonsoft.Json.Linq;

namespace CentralService
{
    public partial class CentralPosService
    {
        /// <summary>
        /// 商城订单列表 (WshopPosMasterParam): the company's orders of the branch (its first four characters, as the till
        /// sends it), of the order number and status when given, added between the dates when given, the refund orders
        /// when isRefund; a page of them, newest first. oResult: a WshopMasterResult whose pageSize is the count of all.
        /// </summary>
        public string GetWshopSaleMasterLst(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                WshopPosMasterParam p = req.As<WshopPosMasterParam>();
                const string where = " from wshop_t_order where softid=@softid and substr(branch_no,1,length(@branch))=@branch"
                    + " and (@order='' or order_no=@order) and (@status='' or order_status=@status)"
                    + " and (@begin='' or add_time>=@begin) and (@end='' or add_time<=@end) and (sell_way='A')<>@refund";
                object[] args = { "@softid", req.Softid, "@branch", p.branchNo ?? string.Empty, "@order", p.orderNo ?? string.Empty,
                    "@status", (p.orderStatus ?? string.Empty).Trim(), "@begin", p.beginDate ?? string.Empty, "@end", p.endDate ?? string.Empty,
                    "@refund", p.isRefund ? 1 : 0, "@size", p.pageSize > 0 ? p.pageSize : -1, "@skip", p.pageSize > 0 ? (Math.Max(p.indexPage, 1) - 1) * p.pageSize : 0 };
                DataTable orders = Store.Query("select *" + where + " order by add_time desc, order_no limit @size offset @skip", args);
                int count = Utils.ToIntEx(Store.Scalar("select count(*)" + where, args));
                return Done(new { appMasterLst = orders, pageSize = count });
            });
        }

        /// <summary>商城订单商品 (WshopPosMasterParam.orderNo): the order's lines.</summary>
        public string GetWshopSaleDetailLst(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Query("select * from wshop_t_order_goods where softid=@softid and order_no=@order order by sheet_sort",
                "@softid", req.Softid, "@order", req.As<WshopPosMasterParam>().orderNo)));
        }

        /// <summary>商城订单付款 (WshopPosMasterParam.orderNo): the order's pays.</summary>
        public string GetWshopSalePayLst(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Query("select * from wshop_t_payment where softid=@softid and order_no=@order order by payment_time",
                "@softid", req.Softid, "@order", req.As<WshopPosMasterParam>().orderNo)));
        }

        /// <summary>
        /// 设置订单状态 (WshopPosMasterStatusParam): statusMold 1 the order status (confirm_time when taken, "1"), 2 the
        /// pay status, 3 the delivery status with its express number and time. An order the store lacks is refused.
        /// </summary>
        public string SetWshopOrderStatus(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                WshopPosMasterStatusParam p = req.As<WshopPosMasterStatusParam>();
                string set;
                switch (p.statusMold)
                {
                    case 1: set = "order_status=@status, confirm_time=case when @status='1' then @now else confirm_time end"; break;
                    case 2: set = "payment_status=@status"; break;
                    case 3: set = "express_status=@status, express_no=@express, express_time=@now"; break;
                    default: throw new Refused("不支持的订单状态类型：" + p.statusMold);
                }
                int changed = Store.Execute("update wshop_t_order set " + set + " where softid=@softid and order_no=@order",
                    "@status", p.status, "@express", p.expressNo ?? string.Empty, "@now", DateTime.Now.ToString(JsonHelp.TimeFormat),
                    "@softid", req.Softid, "@order", p.sheetNo);
                if (changed == 0)
                    throw new Refused("订单不存在：" + p.sheetNo);
                return Done();
            });
        }

        /// <summary>
        /// 新增订单付款明细 (wshop_t_payment): the pay taken at the till is kept (the same payment_no replaces it) and the
        /// order's real amount becomes the sum of its pays.
        /// </summary>
        public string UpdateWshopSalePayList(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                string order = SavePayment(req);
                Store.Execute("update wshop_t_order set real_amount=(select sum(payment_amount) from wshop_t_payment where softid=@softid and order_no=@order)"
                    + " where softid=@softid and order_no=@order", "@softid", req.Softid, "@order", order);
                return Done();
            });
        }

        /// <summary>
        /// 发起退款 (WshopPosMasterParam.orderNo): the refund order of the order ("_TK" added, sell_way B, status 5 退货处理中)
        /// is made from it; an order the store lacks, or one already refunding, is refused.
        /// </summary>
        public string WshopHandUpRefund(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                string order = req.As<WshopPosMasterParam>().orderNo;
                DataTable found = Store.Query("select * from wshop_t_order where softid=@softid and order_no=@order", "@softid", req.Softid, "@order", order);
                if (found.Rows.Count == 0)
                    throw new Refused("订单不存在：" + order);
                if (Utils.ToIntEx(Store.Scalar("select count(*) from wshop_t_order where softid=@softid and order_no=@order", "@softid", req.Softid, "@order", order + "_TK")) > 0)
                    throw new Refused("当前订单已发起退款");
                JObject refund = JArray.FromObject(found).OfType<JObject>().First();
                Store.Save("wshop_t_order", new[] { refund }, new { order_no = order + "_TK", sell_way = "B", order_status = "5", add_time = DateTime.Now.ToString(JsonHelp.TimeFormat), real_amount = 0 });
                return Done();
            });
        }

        /// <summary>退款 (wshop_t_payment): the refunded pay is kept under the refund order it names.</summary>
        public string WshopRefundPay(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                SavePayment(req);
                return Done();
            });
        }

        /// <summary>Keeps the request's wshop_t_payment for the caller's company; returns its order number.</summary>
        private static string SavePayment(Request req)
        {
            JObject pay = JObject.Parse(req.Text);
            string order = pay.Value<string>("order_no");
            if (string.IsNullOrWhiteSpace(order) || string.IsNullOrWhiteSpace(pay.Value<string>("payment_no")))
                throw new Refused("付款缺少订单号或付款单号");
            Store.Save("wshop_t_payment", new[] { pay }, new { softid = req.Softid });
            return order;
        }
    }
}
