// The central service's pick-up orders (预约提货, 042 FrmPickUpGoods; 取货, 042 FrmRetriveGoods; the pick-up checkout
// of 064 FrmPayNew, through 036 BizSaleOrder.Select/Update): the orders the tills took with 店员下单 (UpdataOrderInfo,
// kept in pos_master_order) are found by branch, number or pick-up code and state, with their lines and pays, and
// marked picked up with the sale that settled them.
using System;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using Newtonsoft.Json.Linq;

namespace CentralService
{
    public partial class CentralPosService
    {
        /// <summary>
        /// 查询POS侧单信息 (PosOrderParam): the company's orders of the branch, of the order number (or pick-up code) when
        /// given and of the order_flag when given (0 not picked up), a page of them, oldest first, each with its lines and
        /// pays (consignee: the customer's name). oResult: a selectPosMasterOrderResult.
        /// </summary>
        public string SelectPosOrderInfo(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                PosOrderParam p = req.As<PosOrderParam>();
                JArray orders = JArray.FromObject(Store.Query("select *, cust_name as consignee from pos_master_order where softid=@softid"
                    + " and (@branch='' or branch_no=@branch) and (@sheet='' or sheet_no=@sheet or th_barcode=@sheet) and (@flag='' or order_flag=@flag)"
                    + " order by order_date, sheet_no limit @size offset @skip", "@softid", req.Softid, "@branch", p.branchNo ?? string.Empty,
                    "@sheet", p.sheetNo ?? string.Empty, "@flag", p.orderflag ?? string.Empty,
                    "@size", p.PageSize > 0 ? p.PageSize : -1, "@skip", p.PageSize > 0 ? (Math.Max(p.PageIndex, 1) - 1) * p.PageSize : 0));
                foreach (JObject order in orders.OfType<JObject>())
                {
                    object[] args = { "@softid", req.Softid, "@sheet", order.Value<string>("sheet_no") };
                    order["pos_orderDetailList"] = JArray.FromObject(Store.Query("select * from pos_detail_order where softid=@softid and sheet_no=@sheet order by sheet_sort", args));
                    order["pos_orderPayList"] = JArray.FromObject(Store.Query("select p.pay_way, b.pay_name, p.pay_amt from pos_pay_order p left join bi_payinfo b"
                        + " on b.softid=p.softid and b.pay_way=p.pay_way where p.softid=@softid and p.sheet_no=@sheet order by p.sheet_sort", args));
                }
                return Done(new { pos_orderDetailList = orders });
            });
        }

        /// <summary>
        /// 提交POS侧单信息 (pos_masterorderParam): the order's order_flag set (1 picked up), with the sale that settled it
        /// and where it was picked up when given; an order the store lacks is refused.
        /// </summary>
        public string UpPosOrderInfo(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                pos_masterorderParam p = req.As<pos_masterorderParam>();
                int changed = Store.Execute("update pos_master_order set order_flag=@flag, sale_sheet=ifnull(@sale,sale_sheet), pos_frm=ifnull(@frm,pos_frm)"
                    + " where softid=@softid and sheet_no=@sheet", "@flag", p.order_flag, "@sale", p.sale_sheet, "@frm", p.pos_frm,
                    "@softid", req.Softid, "@sheet", p.sheet_no);
                if (changed == 0)
                    throw new Refused("订单不存在：" + p.sheet_no);
                return Done();
            });
        }
    }
}
