using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// 预约提货: an order of two lines that one till took with 店员下单 (036 BizSaleOrder.Add, as 042 FrmOrderGoods saves
    /// it) is found by its number at another till's 042 FrmPickUpGoods with its lines and deposit, and the pick-up's
    /// checkout (064 FrmPayNew, in the mode 064 FrmMain gives a pick-up) takes the deposit, waits for the rest and saves a
    /// sale that keeps the order number, is counted in the shift's 交班 and marks the order picked up (no longer listed).
    /// </summary>
    [Collection("PosData")]
    public class PickUpOrderTests : CloudTerminal
    {
        private const string OrderNo = "DH0001260101001";

        public PickUpOrderTests()
        {
            CentralServer.Company(9502);
            Assert.True(Login(9502, "1002", "123").bResult);
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            pos_master_order master = new pos_master_order { softid = "9502", sheet_no = OrderNo, sheet_type = "11", branch_no = "0001", jh_no = "01", oper_id = "1002",
                order_flag = "0", pos_frm = "PC", cust_name = "李四", cust_tel = "13900000002", org_amt = 12.5M, real_amt = 12.5M, pay_amt = 5M, order_amt = 12.5M, order_date = now };
            List<pos_detail_order> details = new List<pos_detail_order>
            {
                new pos_detail_order { softid = "9502", sheet_no = OrderNo, sheet_sort = 1, item_id = 11, item_name = "矿泉水", item_subno = "A11", sub_qty = 2, org_prc = 2.5M, real_prc = 2.5M, org_amt = 5M, real_amt = 5M, sell_way = "A", oper_date = now },
                new pos_detail_order { softid = "9502", sheet_no = OrderNo, sheet_sort = 2, item_id = 12, item_name = "可乐", item_subno = "A12", sub_qty = 1, org_prc = 7.5M, real_prc = 7.5M, org_amt = 7.5M, real_amt = 7.5M, sell_way = "A", oper_date = now }
            };
            List<pos_pay_order> pays = new List<pos_pay_order> { new pos_pay_order { softid = "9502", sheet_no = OrderNo, sheet_sort = 1, pay_type = "06", pay_way = "100", pay_amt = 5M, oper_date = now } };
            SysPara.Jh = "01";
            Result taken = new BizSaleOrder().Add(master, details, pays);
            Assert.True(taken.bResult, taken.errMsg);
            SysPara.Jh = "02";
        }

        private static List<pos_masterorderResult> Query(FrmPickUpGoods frm, string key)
        {
            frm.GetType().GetMethod("QueryOrder", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { key });
            return (List<pos_masterorderResult>)frm.GetType().GetField("orders", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void PickUp_FoundAtAnotherTill_PaidAndMarkedPickedUp()
        {
            string saleNo = "000102" + DateTime.Now.ToString("yyMMdd") + "00001";
            using (FrmPickUpGoods frm = new FrmPickUpGoods(saleNo))
            {
                pos_masterorderResult order = Assert.Single(Query(frm, OrderNo));
                Assert.Equal("李四", order.consignee);
                Assert.Equal(12.5M, order.order_amt);
                Assert.Equal(new[] { "矿泉水", "可乐" }, order.pos_orderDetailList.Select(d => d.item_name));
                Assert.Equal(5M, Assert.Single(order.pos_orderPayList).pay_amt);

                List<pos_detail> lines = null;
                // The lines as the sale screen's GetSaleDetail gives them for the order's items.
                frm.AddOrderItem += (details, vip, master) => lines = details.Select(d => new pos_detail { softid = d.softid, sheet_no = saleNo, sheet_sort = d.sheet_sort, item_id = d.item_id,
                    item_subno = d.item_subno, item_name = d.item_name, sub_qty = d.sub_qty, org_prc = d.org_prc, real_prc = d.real_prc, org_amt = d.org_amt, real_amt = d.real_amt, sell_way = "A", vip_integral = 0 }).ToList();
                DataGridView orders = (DataGridView)frm.GetType().GetField("dgvOrder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                orders.CurrentCell = orders.Rows[0].Cells[0];
                frm.GetType().GetMethod("btnPickUp_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, EventArgs.Empty });

                // 064 FrmMain.ChildForms settles a pick-up in SellWay.Exchange, with the order's number and deposit (FrmMain.Pay).
                SysPara.DealNo = "D9502";
                Exec(DbOperate.Down, "insert into bi_payinfo(softid,pay_way,pay_name,display_flag,item_ver) values(9502,'100','人民币','1',1)");
                using (FrmPayNew pay = new FrmPayNew(SellWay.Exchange, null) { SaleDetail = lines, payable = 12.5M, SheetNo = saleNo, OrgSheetNo = frm.orgSheetNo, PosPay = frm.payList, isPickUpOrder = true })
                {
                    pay.GetType().GetMethod("InitializeData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pay, null);
                    pay.GetType().GetMethod("FrmPay_Shown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pay, new object[] { null, EventArgs.Empty });
                    Assert.Equal(new[] { "5.00", "7.50", DialogResult.None.ToString() }, new[] { Field<Label>(pay, "lblYiShou").Text, Field<Label>(pay, "lblDais").Text, pay.DialogResult.ToString() });
                    Field<MILELOR.Cloud.POS.ControlEx.UserAmt>(pay, "uPayAmt").sale_amt = "10";
                    pay.GetType().GetMethod("btnPay_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pay, new object[] { null, EventArgs.Empty });
                    Assert.Equal(new[] { "2.50", DialogResult.OK.ToString() }, new[] { Field<Label>(pay, "lblZhaol").Text, pay.DialogResult.ToString() });
                }
                Assert.Equal("11:" + OrderNo, Column(Select(DbOperate.Up, "select sheet_type || ':' || org_sheet as s from pos_v_master where sheet_no='" + saleNo + "'"), "s"));
                Assert.Equal("100:5.00,100:10.00,100:-2.50", Column(Select(DbOperate.Up, "select pay_way || ':' || printf('%.2f', pay_amt) as p from pos_v_pay where sheet_no='" + saleNo + "' order by sheet_sort"), "p"));
                // 交班 (FrmDealOffNew): the cash taken at this till, and the deposit as 预支付.
                Assert.Equal("11:100:7.50", string.Join(",", new BizDeal().GetDealOffPaySum().Select(p => p.sheet_type + ":" + p.pay_way + ":" + p.paysum.ToString("0.00"))));
                int yfSum = 0;
                decimal yfAmt = 0;
                Assert.Equal("100:5.00", string.Join(",", new BizDeal().GetDealOffOrderPaySum(ref yfSum, ref yfAmt, SysPara.DealNo).Select(p => p.pay_way + ":" + p.pay_amt.Value.ToString("0.00"))));
                Assert.Empty(Query(frm, string.Empty));
            }
            Assert.Equal("1", Column(CentralServer.Query("select order_flag from pos_master_order where softid=9502"), "order_flag"));
        }
    }
}
