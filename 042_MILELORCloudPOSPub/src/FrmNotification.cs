using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 微信商城订单提示: the sale screens' shop-order poll (064 FrmMain family and FormMain's
    /// FrmMoreControll, 055, 003) shows the first new order in this notice at the lower right of
    /// the screen; ShowForm is true while it is open, and the poll asks nothing meanwhile. 不再提示
    /// reports true through RefreshTmr (the sale screen stops the pop-ups). Written from its callers;
    /// no part held it.
    /// </summary>
    public class FrmNotification : FrmBase
    {
        /// <summary>
        /// 提示框是否打开
        /// </summary>
        public static bool ShowForm = false;

        /// <summary>
        /// true: 不再弹出提示
        /// </summary>
        public event Action<bool> RefreshTmr;

        private Label lblOrder;
        private Button btnOk;
        private Button btnStop;

        public FrmNotification(wshop_t_order order)
        {
            InitializeComponent();
            lblOrder.Text = string.Format("您有新的商城订单，请及时处理！\r\n\r\n订单号：{0}\r\n下单时间：{1}\r\n订单金额：{2}\r\n收货人：{3} {4}",
                order.order_no, order.add_time, (order.order_amount ?? 0).ToString("0.00"), order.receive_man, order.receive_mobile);
        }

        private void FrmNotification_Load(object sender, EventArgs e)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);
            ShowForm = true;
        }

        private void FrmNotification_FormClosed(object sender, FormClosedEventArgs e)
        {
            ShowForm = false;
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            if (RefreshTmr != null) RefreshTmr(true);
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        protected override void KeyEsc()
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            lblOrder = new Label() { Location = new Point(12, 12), Size = new Size(336, 150), Font = new Font("微软雅黑", 10.5F) };
            btnStop = new Button() { Name = "btnStop", Text = "不再提示", Location = new Point(138, 170), Size = new Size(100, 34) };
            btnOk = new Button() { Name = "btnOk", Text = "知道了", Location = new Point(248, 170), Size = new Size(100, 34) };
            btnStop.Click += new EventHandler(btnStop_Click);
            btnOk.Click += new EventHandler(btnOk_Click);
            this.Controls.AddRange(new Control[] { lblOrder, btnStop, btnOk });
            this.ClientSize = new Size(360, 215);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.Name = "FrmNotification";
            this.Text = "商城订单提示";
            this.Load += new EventHandler(FrmNotification_Load);
            this.FormClosed += new FormClosedEventHandler(FrmNotification_FormClosed);
        }
    }
}
