using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 会员制卡：用已连接的读卡器写卡(FrmVipInputCard)，写卡成功后把卡号存为会员的卡内码(vipin_id)；
    /// 成功后 isMakeCard 为 true
    /// </summary>
    public class FrmVipCardSet : FormBase
    {
        private LabelEx lblVipNo;
        private LabelEx lblCardNo;
        private ButtonEx btnMakeCard;
        private ButtonEx btnEsc;
        private CardOpt cardop;
        private string vipNo;
        private string cardNo;
        private bool isConn;
        private vip_infoParam vipInfo;

        /// <summary>
        /// 是否制卡成功
        /// </summary>
        public bool isMakeCard = false;

        public FrmVipCardSet(CardOpt _cardop, string _vipNo, string _cardNo, bool _isConn, vip_infoParam _vipInfo)
        {
            cardop = _cardop;
            vipNo = _vipNo;
            cardNo = _cardNo;
            isConn = _isConn;
            vipInfo = _vipInfo;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblVipNo = new LabelEx();
            lblCardNo = new LabelEx();
            btnMakeCard = new ButtonEx();
            btnEsc = new ButtonEx();
            SuspendLayout();
            lblTitle.Text = "会员制卡";
            lblVipNo.Text = "会员编号：" + vipNo;
            lblVipNo.Location = new Point(30, 66);
            lblVipNo.Size = new Size(260, 24);
            lblCardNo.Text = "卡号：" + cardNo;
            lblCardNo.Location = new Point(30, 100);
            lblCardNo.Size = new Size(260, 24);
            btnMakeCard.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnMakeCard.ButtonText = "制卡";
            btnMakeCard.Location = new Point(60, 146);
            btnMakeCard.Size = new Size(88, 43);
            btnMakeCard.Click += new EventHandler(btnMakeCard_Click);
            btnEsc.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEsc.ButtonText = "取消";
            btnEsc.Location = new Point(162, 146);
            btnEsc.Size = new Size(88, 43);
            btnEsc.Click += new EventHandler(btnEsc_Click);
            ClientSize = new Size(310, 206);
            Controls.Add(lblVipNo);
            Controls.Add(lblCardNo);
            Controls.Add(btnMakeCard);
            Controls.Add(btnEsc);
            Name = "FrmVipCardSet";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }

        private void btnMakeCard_Click(object sender, EventArgs e)
        {
            if (!isConn)
            {
                MessageBoxEx.Show(this, "读卡器未连接，不能制卡！");
                return;
            }
            FrmVipInputCard frm = new FrmVipInputCard(cardop, string.IsNullOrEmpty(cardNo) ? vipNo : cardNo);
            if (frm.ShowDialog() != DialogResult.OK) return;
            vipInfo.vipin_id = frm.card_no;
            BizResult result = new BizVipInfo().Edit(vipInfo);
            if (!result.bResult)
            {
                MessageBoxEx.Show(this, "保存会员卡号失败：" + result.errMsg);
                return;
            }
            isMakeCard = true;
            DialogResult = DialogResult.OK;
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
