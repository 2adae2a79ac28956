using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.WeCharOrderModel;
using MILELOR.Food.POS.BLL.WeCharOrder;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 扫码点餐订单(收银主界面 btnScanCodeOrder 打开)：列出顾客扫码推送的订单，接单即按订单开台下单，拒单即退回该订单。
    /// </summary>
    public partial class FrmScanCodeOrder : MILELOR.Food.POS.Base.FormBase
    {
        private BizWeCharOrder bizwx = new BizWeCharOrder();

        public FrmScanCodeOrder()
        {
            InitializeComponent();
        }

        private void FrmScanCodeOrder_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "扫码点餐订单";
            BindOrder();
        }

        /// <summary>
        /// 扫码订单中待处理的菜品(foodprint 0，即 GetUntreated 所计)：查单、取单明细和落单都按它。
        /// </summary>
        internal const string Untreated = "0";

        private void BindOrder()
        {
            dgvOrder.Rows.Clear();
            PageQueryResult<WeCharOrderParam> result = bizwx.GetDeskPageLst(new WeCharOrderParam { foodprint = Untreated });
            if (!result.bResult)
            {
                if (!string.IsNullOrEmpty(result.errMsg)) MessageBoxEx.Show(result.errMsg);
                return;
            }
            foreach (OrderInfo order in Orders(result))
            {
                int index = dgvOrder.Rows.Add(order.order_no, order.desk_no, order.kc_tablet_no, order.add_time);
                dgvOrder.Rows[index].Tag = order;
            }
        }

        /// <summary>
        /// 服务端的订单列表答复一个 WeCharOrderParam，订单在其 ListOrderInfo 里。
        /// </summary>
        internal static IEnumerable<OrderInfo> Orders(PageQueryResult<WeCharOrderParam> result)
        {
            if (result.LstResult == null) return Enumerable.Empty<OrderInfo>();
            return result.LstResult.Where(p => p.ListOrderInfo != null).SelectMany(p => p.ListOrderInfo);
        }

        /// <summary>
        /// 接单：先取订单待处理的菜品，再连同它们按订单落单(服务端与这些菜品比对后开台下单)。
        /// </summary>
        internal static PageQueryResult<PosSaleParam> Accept(BizWeCharOrder bizwx, OrderInfo order)
        {
            PageQueryResult<WeCharOrderParam> lines = bizwx.Select_OrderList(new WeCharOrderParam { order_no = order.order_no, desk_no = order.desk_no, foodprint = Untreated });
            if (lines.LstResult == null || lines.LstResult.Count == 0)
                return new PageQueryResult<PosSaleParam> { bResult = false, errMsg = lines.errMsg };
            return bizwx.AutomaticOrder(order.order_no, order.desk_no, order.kc_dr_no, order.kc_tablet_no, Untreated, lines.LstResult[0].ListOrderDetailedInfo, lines.LstResult[0].ListOrderDetails);
        }

        private OrderInfo SelectedOrder()
        {
            if (dgvOrder.SelectedRows.Count <= 0)
            {
                MessageBoxEx.Show("请选择订单");
                return null;
            }
            return (OrderInfo)dgvOrder.SelectedRows[0].Tag;
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            OrderInfo order = SelectedOrder();
            if (order == null) return;
            PageQueryResult<PosSaleParam> result = Accept(bizwx, order);
            if (!result.bResult)
            {
                MessageBoxEx.Show("接单失败：" + result.errMsg);
                return;
            }
            BindOrder();
        }

        private void btnRefuse_Click(object sender, EventArgs e)
        {
            OrderInfo order = SelectedOrder();
            if (order == null) return;
            if (MessageBoxEx.ShowQuestion("确定拒绝订单[" + order.order_no + "]吗？") != DialogResult.OK) return;
            // 服务端按 refuse_type "0" 拒菜，每次拒 ListOrderDetailedInfo 的第一条：逐条送出订单待处理的菜品(同接单所取)。
            PageQueryResult<WeCharOrderParam> lines = bizwx.Select_OrderList(new WeCharOrderParam { order_no = order.order_no, desk_no = order.desk_no, foodprint = Untreated });
            BizResult result = new BizResult { bResult = lines.LstResult != null && lines.LstResult.Count > 0, errMsg = lines.errMsg };
            for (int i = 0; result.bResult && i < lines.LstResult[0].ListOrderDetailedInfo.Count; i++)
                result = bizwx.RefuseGoods(new WeCharOrderParam { order_no = order.order_no, desk_no = order.desk_no, oper_id = SysParam.operId, refuse_type = "0", ListOrderDetailedInfo = lines.LstResult[0].ListOrderDetailedInfo.GetRange(i, 1) });
            if (!result.bResult)
            {
                MessageBoxEx.Show("拒单失败：" + result.errMsg);
                return;
            }
            BindOrder();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            BindOrder();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
