using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BackEnd.Tests.FoodPOS;
using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.WShop;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Transfer;
using Xunit;
using static BackEnd.Tests.FoodPOS.ScreenSteps;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// 商城订单 (064 FrmOrderDetail and FrmSenderOrder through 036 OrderStandard/BizShopOrder): a shop order of two lines that
    /// the back office put in the store is listed for the branch with its lines and pay, taken (接单) and sent (发货).
    /// </summary>
    [Collection("PosData")]
    public class ShopOrderTests : CloudTerminal
    {
        public ShopOrderTests()
        {
            CentralServer.Company(9501);
            CentralServer.Sql("insert or replace into wshop_t_order(softid,order_no,branch_no,nickname,add_time,payable_amount,real_amount,order_amount,express_fee,payment_status,deliverytype,receive_man)"
                    + " values(9501,'W001','0001','小王',datetime('now','localtime'),8,8,8,0,'1','3','王五')",
                "insert or replace into wshop_t_order_goods(softid,order_no,sheet_sort,item_id,item_name,item_subno,sale_price,sale_qnty) values(9501,'W001',1,11,'矿泉水','A11',2.5,2),(9501,'W001',2,12,'可乐','A12',3,1)",
                "insert or replace into wshop_t_payment(softid,payment_no,order_no,payment_amount,payment_way,payment_time) values(9501,'P001','W001',8,'D',datetime('now','localtime'))");
            Assert.True(Login(9501, "1002", "123").bResult);
        }

        /// <summary>The list FrmOrderDetail asks for (the branch, the last two days, the status chosen).</summary>
        private static WshopMasterResult List(OrderStandard standard, string status)
        {
            return standard.RefreshMaster(new WshopPosMasterParam
            {
                indexPage = 1, pageSize = 8, softid = SysPara.softid, branchNo = SysPara.BranchNo.Substring(0, 4), orderNo = "", orderStatus = status,
                beginDate = System.DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 00:00:00"), endDate = System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59")
            });
        }

        [Fact]
        public void ShopOrder_ListedTakenAndSent()
        {
            OrderStandard standard = new OrderStandard();
            wshop_t_order order = Assert.Single(List(standard, "0").appMasterLst);
            Assert.Equal("已生成", order.order_status);
            Assert.Equal("未发货", order.express_status);
            Assert.Equal(new[] { "矿泉水", "可乐" }, standard.RefreshDetail("W001").Select(d => d.item_name));
            Assert.Equal(8M, Assert.Single(new BizShopOrder().GetOrderPay("W001")).payment_amount);

            Assert.True(standard.SetOrderStatus("W001", "1", StatusMold.IsPos, ""));
            BizShopOrder biz = new BizShopOrder();
            Assert.True(biz.SetOrderStatus("W001", "2", StatusMold.appMaster, "") && biz.SetOrderStatus("W001", "1", StatusMold.appSubMaster, "SF123"));

            order = Assert.Single(List(standard, "2").appMasterLst);
            Assert.Equal("已发货", order.express_status);
            Assert.Equal("SF123", order.express_no);
            Assert.Empty(List(standard, "0").appMasterLst ?? new List<wshop_t_order>());
        }

        /// <summary>
        /// 商城订单's query closes its wait (FrmOrderDetail, wait.FormClose) before the screen shows it when the answer is
        /// quick: the wait then closes once shown, and the screen goes on.
        /// </summary>
        [Fact]
        public void QueryWait_ClosedBeforeItShows_ClosesOnceShown()
        {
            FrmWait wait = new FrmWait("加载中，请稍等...");
            System.Threading.Tasks.Task.Run(() => wait.FormClose()).Wait();

            Assert.Equal(DialogResult.Cancel, wait.ShowDialog());
        }

        private static void Click(Form screen, string handler)
        {
            screen.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// 商城订单 opens on the branch's new order, and its 发货 screen shows both lines as README gives them (no 原价 or
        /// promotion) and sends the order.
        /// </summary>
        [Fact]
        public void ShopOrder_OpenedAndSentOnTheScreens()
        {
            CentralServer.Sql("insert or replace into bi_item(softid,item_id,item_subno,item_barcode,item_name,unit_no,sale_prc,in_prc,cls_no,item_status) values(9501,12,'A12','6900000000012','可乐','瓶',3,1.5,'01','1')",
                "update bi_item set sale_flag='1' where softid=9501");
            Assert.True(new BizDownData().GetData(null, SysPara.svrAddr, SysPara.Key, "9501", "zip").bResult);
            Func<string, string, int> rows = (screen, name) => Open(screen) == null ? -1 : Field<DataGridView>(Open(screen), name).Rows.Count;
            ScreenSteps steps = new ScreenSteps { MessageText = f => f is FrmMessage3 ? ((FrmMessage3)f).msg : null };
            steps.Wait("the order listed", () => rows("FrmOrderDetail", "dgvMasterlist") == 1)
                .Do("发货", () => Click(Open("FrmOrderDetail"), "bntSend_Click"))
                .Wait("both lines", () => rows("FrmSenderOrder", "dgvGoodsList") == 2)
                .Do("发货", () => Click(Open("FrmSenderOrder"), "btnSenderOrder_Click"))
                .Wait("sent", () => Open("FrmSenderOrder") == null);

            steps.Run(() => new FrmOrderDetail(), 90);

            Assert.Contains("当前订单发货成功！", steps.Messages);
            Assert.Equal("2/1", Column(CentralServer.Query("select order_status || '/' || express_status as s from wshop_t_order where softid=9501"), "s"));
        }

        /// <summary>
        /// 商城订单's list of two orders sorted by a click on its 订单号 header: 发货 opens the order of the current row.
        /// </summary>
        [Fact]
        public void ShopOrder_SortedByHeader_SendOpensTheCurrentRowsOrder()
        {
            CentralServer.Sql("insert or replace into wshop_t_order(softid,order_no,branch_no,nickname,add_time,payable_amount,real_amount,order_amount,express_fee,payment_status,deliverytype,receive_man)"
                + " values(9501,'W002','0001','小李',datetime('now','localtime'),5,5,5,0,'1','3','赵六')");
            string current = null, opened = null;
            ScreenSteps steps = new ScreenSteps { MessageText = f => f is FrmMessage3 ? ((FrmMessage3)f).msg : null };
            Func<DataGridView> grid = () => Field<DataGridView>(Open("FrmOrderDetail"), "dgvMasterlist");
            Func<int, string> orderNo = row => Convert.ToString(grid().Rows[row].Cells["order_no"].Value);
            // A click on the header: ascending first, descending at the second click.
            // A left click on the header, through the grid's own mouse handling: ascending first, descending at the second click.
            Action headerClick = () =>
            {
                Rectangle header = grid().GetCellDisplayRectangle(grid().Columns["order_no"].Index, -1, false);
                ControlClick.Mouse(grid(), new Point(header.X + header.Width / 2, header.Y + header.Height / 2));
            };
            steps.Wait("both orders listed", () => Open("FrmOrderDetail") != null && grid().Rows.Count == 2)
                .Do("订单号 header", () =>
                {
                    current = orderNo(0);
                    headerClick();
                    if (orderNo(0) == current)
                        headerClick();
                })
                .Do("发货", () =>
                {
                    Assert.NotEqual(current, orderNo(0));
                    current = Convert.ToString(grid().CurrentRow.Cells["order_no"].Value);
                    Click(Open("FrmOrderDetail"), "bntSend_Click");
                })
                .Wait("发货 opened", () => Open("FrmSenderOrder") != null)
                .Do("its order", () =>
                {
                    opened = Field<wshop_t_order>(Open("FrmSenderOrder"), "appMaster").order_no;
                    Open("FrmSenderOrder").Close();
                });

            try
            {
                steps.Run(() => new FrmOrderDetail(), 90);
            }
            finally
            {
                CentralServer.Sql("delete from wshop_t_order where softid=9501 and order_no='W002'");
            }

            Assert.Equal(current, opened);
        }
    }
}
