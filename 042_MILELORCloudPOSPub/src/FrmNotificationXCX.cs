using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 小程序订单提示: the sale screens' mini-program order poll (064 FrmMain family) shows the first
    /// new order (BizSaleOrder.Select) in this notice at the lower right of the screen; ShowForm is
    /// true while it is open, and the poll asks nothing meanwhile. 不再提示 reports true through
    /// RefreshTmrXCX (the sale screen stops the poll). Written from its callers; no part held it.
    /// </summary>
    public class FrmNotificationXCX : FrmBase
    {
        /// <summary>
        /// 提示框是否打开
        /// </summary>
        public static bool ShowForm = false;

        /// <summary>
        /// true: 不再弹出提示
        /// </summary>
        public event Action<bool> RefreshTmrXCX;

        private Label lblOrder;
        private Button btnOk;
        private Button btnStop;

        public FrmNotificationXCX(pos_masterorderResult order)
        {
            InitializeComponent();
            lblOrder.Text = string.Format("您有未处理的小程序订单，请及时处理！\r\n\r\n订单号：{0}\r\n下单时间：{1}\r\n订单金额：{2}\r\n收货人：{3} {4}",
                order.sheet_no, order.order_date, order.order_amt.ToString("0.00"), order.consignee, order.cust_tel);
        }

        private void FrmNotificationXCX_Load(object sender, EventArgs e)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);
            ShowForm = true;
        }

        private void FrmNotificationXCX_FormClosed(object sender, FormClosedEventArgs e)
        {
            ShowForm = false;
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            if (RefreshTmrXCX != null) RefreshTmrXCX(true);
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
            this.Name = "FrmNotificationXCX";
            this.Text = "小程序订单提示";
            this.Load += new EventHandler(FrmNotificationXCX_Load);
            this.FormClosed += new FormClosedEventHandler(FrmNotificationXCX_FormClosed);
        }
    }
}
