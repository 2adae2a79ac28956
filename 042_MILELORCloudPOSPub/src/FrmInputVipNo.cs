using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 储值卡支付 (Ctrl+Y): the member whose stored value pays the sale. The cashier gives the member
    /// number (the sale's member, vipInfo, is filled in) and the member's password (its stored
    /// vip_pass is HashEncode.DePwd of it, as 036 BizVipInfo.Pay compares it); a member other
    /// than the sale's goes to GetVipPrice first (the sale screen prices the sale for the member),
    /// then SetVipInfo hands the member over and OK tells the sale screen to pay at once. Written
    /// from its callers (064 FrmMain family); no part held it.
    /// </summary>
    public class FrmInputVipNo : FrmBase
    {
        /// <summary>
        /// 当前销售的会员
        /// </summary>
        public vip_infoResult vipInfo = null;

        /// <summary>
        /// 会员取价: the member is not the sale's member yet
        /// </summary>
        public event Action<vip_infoResult> GetVipPrice;

        /// <summary>
        /// 储值卡支付的会员
        /// </summary>
        public event Action<vip_infoResult> SetVipInfo;

        private TextBox txtVipNo;
        private TextBox txtVipPwd;
        private Button btnOk;
        private Button btnCancel;

        public FrmInputVipNo()
        {
            InitializeComponent();
        }

        private void FrmInputVipNo_Shown(object sender, EventArgs e)
        {
            if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no))
            {
                txtVipNo.Text = vipInfo.vip_no;
                txtVipPwd.Focus();
            }
            else
            {
                txtVipNo.Focus();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string vipNo = txtVipNo.Text.Trim();
            if (string.IsNullOrEmpty(vipNo))
            {
                MessageBoxEx.Show(this, "请输入会员卡号！", "", false);
                txtVipNo.Focus();
                return;
            }
            List<vip_infoResult> vips = new BizVipInfo().GetVipInfos(vipNo);
            if (vips.Count == 0)
            {
                MessageBoxEx.Show(this, "会员不存在！", "", false);
                txtVipNo.SelectAll();
                txtVipNo.Focus();
                return;
            }
            vip_infoResult vip = vips[0];
            if (!string.IsNullOrEmpty(vip.vip_pass) && HashEncode.DePwd(txtVipPwd.Text) != vip.vip_pass)
            {
                MessageBoxEx.Show(this, "会员密码错误！", "", false);
                txtVipPwd.SelectAll();
                txtVipPwd.Focus();
                return;
            }
            if ((vipInfo == null || vipInfo.vip_no != vip.vip_no) && GetVipPrice != null)
            {
                GetVipPrice(vip);
            }
            if (SetVipInfo != null) SetVipInfo(vip);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            if (sender == txtVipNo) txtVipPwd.Focus();
            else btnOk_Click(sender, e);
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
            Label lblVipNo = new Label() { Text = "会员卡号：", Location = new Point(15, 20), Size = new Size(90, 28), TextAlign = ContentAlignment.MiddleRight };
            Label lblVipPwd = new Label() { Text = "会员密码：", Location = new Point(15, 60), Size = new Size(90, 28), TextAlign = ContentAlignment.MiddleRight };
            txtVipNo = new TextBox() { Name = "txtVipNo", Location = new Point(110, 20), Size = new Size(220, 28), Font = new Font("微软雅黑", 12F) };
            txtVipPwd = new TextBox() { Name = "txtVipPwd", Location = new Point(110, 60), Size = new Size(220, 28), Font = new Font("微软雅黑", 12F), PasswordChar = '*' };
            btnOk = new Button() { Name = "btnOk", Text = "确定", Location = new Point(120, 105), Size = new Size(100, 36) };
            btnCancel = new Button() { Name = "btnCancel", Text = "取消(Esc)", Location = new Point(230, 105), Size = new Size(100, 36) };
            txtVipNo.KeyDown += new KeyEventHandler(txt_KeyDown);
            txtVipPwd.KeyDown += new KeyEventHandler(txt_KeyDown);
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] { lblVipNo, txtVipNo, lblVipPwd, txtVipPwd, btnOk, btnCancel });
            this.ClientSize = new Size(350, 155);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmInputVipNo";
            this.Text = "储值卡支付";
            this.Shown += new EventHandler(FrmInputVipNo_Shown);
        }
    }
}
