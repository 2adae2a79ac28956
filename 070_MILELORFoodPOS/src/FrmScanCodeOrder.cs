using System;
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

        private void BindOrder()
        {
            dgvOrder.Rows.Clear();
            PageQueryResult<WeCharOrderParam> result = bizwx.GetDeskPageLst(new WeCharOrderParam());
            if (!result.bResult)
            {
                if (!string.IsNullOrEmpty(result.errMsg)) MessageBoxEx.Show(result.errMsg);
                return;
            }
            if (result.LstResult == null) return;
            foreach (WeCharOrderParam order in result.LstResult)
            {
                int index = dgvOrder.Rows.Add(order.order_no, order.desk_no, order.kc_tablet_no, order.mSign_time);
                dgvOrder.Rows[index].Tag = order;
            }
        }

        private WeCharOrderParam SelectedOrder()
        {
            if (dgvOrder.SelectedRows.Count <= 0)
            {
                MessageBoxEx.Show("请选择订单");
                return null;
            }
            return (WeCharOrderParam)dgvOrder.SelectedRows[0].Tag;
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            WeCharOrderParam order = SelectedOrder();
            if (order == null) return;
            PageQueryResult<PosSaleParam> result = bizwx.AutomaticOrder(order.order_no, order.desk_no, order.kc_dr_no, order.kc_tablet_no, order.foodprint);
            if (!result.bResult)
            {
                MessageBoxEx.Show("接单失败：" + result.errMsg);
                return;
            }
            BindOrder();
        }

        private void btnRefuse_Click(object sender, EventArgs e)
        {
            WeCharOrderParam order = SelectedOrder();
            if (order == null) return;
            if (MessageBoxEx.ShowQuestion("确定拒绝订单[" + order.order_no + "]吗？") != DialogResult.OK) return;
            order.oper_id = SysParam.operId;
            BizResult result = bizwx.RefuseGoods(order);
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
