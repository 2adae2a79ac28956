using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 磁条卡设置：刷卡或输入磁条卡号，保存为会员的卡内码(vipin_id)，成功后 card_no 为新卡号
    /// </summary>
    public class FrmVipMagCardSet : FormBase
    {
        private LabelEx lblVipNo;
        private LabelEx lblCardNo;
        private TextBoxEx txtCardNo;
        private ButtonEx btnEnter;
        private ButtonEx btnEsc;
        private string vipNo;

        /// <summary>
        /// 磁条卡号
        /// </summary>
        public string card_no = string.Empty;

        public FrmVipMagCardSet(string _vipNo, string _cardNo)
        {
            vipNo = _vipNo;
            card_no = _cardNo;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblVipNo = new LabelEx();
            lblCardNo = new LabelEx();
            txtCardNo = new TextBoxEx();
            btnEnter = new ButtonEx();
            btnEsc = new ButtonEx();
            SuspendLayout();
            lblTitle.Text = "磁条卡设置";
            lblVipNo.Text = "会员编号：" + vipNo;
            lblVipNo.Location = new Point(30, 66);
            lblVipNo.Size = new Size(260, 24);
            lblCardNo.Text = "卡号";
            lblCardNo.Location = new Point(30, 106);
            lblCardNo.Size = new Size(50, 24);
            txtCardNo.Font = new Font("微软雅黑", 12F);
            txtCardNo.Location = new Point(86, 102);
            txtCardNo.Size = new Size(200, 29);
            txtCardNo.Text = card_no;
            txtCardNo.KeyDown += new KeyEventHandler(txtCardNo_KeyDown);
            btnEnter.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEnter.ButtonText = "确定";
            btnEnter.Location = new Point(60, 150);
            btnEnter.Size = new Size(88, 43);
            btnEnter.Click += new EventHandler(btnEnter_Click);
            btnEsc.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEsc.ButtonText = "取消";
            btnEsc.Location = new Point(162, 150);
            btnEsc.Size = new Size(88, 43);
            btnEsc.Click += new EventHandler(btnEsc_Click);
            ClientSize = new Size(310, 210);
            Controls.Add(lblVipNo);
            Controls.Add(lblCardNo);
            Controls.Add(txtCardNo);
            Controls.Add(btnEnter);
            Controls.Add(btnEsc);
            Name = "FrmVipMagCardSet";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }

        private void txtCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnEnter_Click(sender, e);
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            string newCardNo = txtCardNo.Text.Trim();
            if (string.IsNullOrEmpty(newCardNo))
            {
                MessageBoxEx.Show(this, "请刷卡或输入卡号");
                return;
            }
            BizVipInfo bizVipInfo = new BizVipInfo();
            PageQueryResult<vip_infoParam> query = bizVipInfo.GetVipInfo(vipNo);
            if (!query.bResult || query.LstResult == null || query.LstResult.Count == 0)
            {
                MessageBoxEx.Show(this, "会员不存在：" + query.errMsg);
                return;
            }
            vip_infoParam vip = query.LstResult[0];
            vip.vipin_id = newCardNo;
            BizResult result = bizVipInfo.Edit(vip);
            if (!result.bResult)
            {
                MessageBoxEx.Show(this, "磁条卡设置失败：" + result.errMsg);
                return;
            }
            card_no = newCardNo;
            DialogResult = DialogResult.OK;
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
