using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 三方会员 (Ctrl+Q, where the SF member platform is granted): the sale's SF member (sFVipInfo)
    /// is shown; the cashier looks a member up on the platform by phone or card number, and OK hands
    /// the member shown (none clears it) to the sale screen through SetSFVipInfo. Written from its
    /// callers (064 FrmMainNew, FrmMainNewAI); no part held it.
    /// </summary>
    public class FrmInputSFVipNo : FrmBase
    {
        /// <summary>
        /// 当前销售的三方会员
        /// </summary>
        public SFVipInfo sFVipInfo = null;

        /// <summary>
        /// 选定的三方会员 (null: 不用会员)
        /// </summary>
        public event Action<SFVipInfo> SetSFVipInfo;

        private SFVipInfo selVipInfo = null;
        private TextBox txtVipNo;
        private Label lblVipInfo;
        private Button btnQuery;
        private Button btnClear;
        private Button btnOk;
        private Button btnCancel;

        public FrmInputSFVipNo()
        {
            InitializeComponent();
        }

        private void FrmInputSFVipNo_Shown(object sender, EventArgs e)
        {
            ShowVip(sFVipInfo);
            txtVipNo.Focus();
        }

        private void ShowVip(SFVipInfo vip)
        {
            selVipInfo = vip;
            lblVipInfo.Text = vip == null || string.IsNullOrEmpty(vip.id) ? "未选择会员" :
                string.Format("会员：{0}  手机：{1}\r\n卡号：{2}  等级：{3}\r\n余额：{4}  积分：{5}", vip.nickname, vip.cellphone, vip.cardNumber, vip.levelName, vip.remainAmount, vip.remainPoint);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            string key = txtVipNo.Text.Trim();
            if (string.IsNullOrEmpty(key))
            {
                MessageBoxEx.Show(this, "请输入会员手机号或卡号！", "", false);
                return;
            }
            SFVipInfo vip = new BizVipInfo().GetSFVipInfo(key);
            if (vip == null)
            {
                MessageBoxEx.Show(this, "没有查询到会员！", "", false);
                txtVipNo.SelectAll();
                return;
            }
            ShowVip(vip);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ShowVip(null);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (SetSFVipInfo != null) SetSFVipInfo(selVipInfo);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void txtVipNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnQuery_Click(sender, e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        protected override void KeyEsc()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void InitializeComponent()
        {
            Label lblVipNo = new Label() { Text = "手机/卡号：", Location = new Point(10, 18), Size = new Size(90, 24), TextAlign = ContentAlignment.MiddleRight };
            txtVipNo = new TextBox() { Name = "txtVipNo", Location = new Point(105, 16), Size = new Size(220, 26), Font = new Font("微软雅黑", 11F) };
            btnQuery = new Button() { Name = "btnQuery", Text = "查询", Location = new Point(335, 12), Size = new Size(80, 34) };
            lblVipInfo = new Label() { Location = new Point(15, 55), Size = new Size(400, 70) };
            btnClear = new Button() { Name = "btnClear", Text = "不用会员", Location = new Point(95, 135), Size = new Size(100, 36) };
            btnOk = new Button() { Name = "btnOk", Text = "确定", Location = new Point(205, 135), Size = new Size(100, 36) };
            btnCancel = new Button() { Name = "btnCancel", Text = "取消(Esc)", Location = new Point(315, 135), Size = new Size(100, 36) };
            txtVipNo.KeyDown += new KeyEventHandler(txtVipNo_KeyDown);
            btnQuery.Click += new EventHandler(btnQuery_Click);
            btnClear.Click += new EventHandler(btnClear_Click);
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] { lblVipNo, txtVipNo, btnQuery, lblVipInfo, btnClear, btnOk, btnCancel });
            this.ClientSize = new Size(430, 185);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmInputSFVipNo";
            this.Text = "三方会员";
            this.Shown += new EventHandler(FrmInputSFVipNo_Shown);
        }
    }
}
