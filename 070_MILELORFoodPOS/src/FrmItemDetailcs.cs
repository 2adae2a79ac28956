using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 套餐选菜：按套餐的每组(N 选 1)列出可选菜品(BizItemDetail.BindItemDetailcs)，确定后经 GetSaleLst
    /// 交回各组选中的菜品；它们的 PrimaryId 都是本次套餐的 sPrimaryId
    /// </summary>
    public class FrmItemDetailcs : FormBase
    {
        private PanelEx pnlItemcsDetail;
        private ButtonEx btnEnter;
        private ButtonEx btnEsc;
        private bi_itemcsParam param;
        private BizItemDetail bizItemDetail = new BizItemDetail();

        /// <summary>
        /// 选中的套餐明细(是否含明细，明细)
        /// </summary>
        public event Action<bool, List<UserItemFood>> GetSaleLst;

        /// <summary>
        /// 本次套餐的主键，套餐头和明细共用
        /// </summary>
        public string sPrimaryId = string.Empty;

        public FrmItemDetailcs(bi_itemcsParam _param)
        {
            param = _param;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            pnlItemcsDetail = new PanelEx();
            btnEnter = new ButtonEx();
            btnEsc = new ButtonEx();
            SuspendLayout();
            lblTitle.Text = "套餐选菜";
            pnlItemcsDetail.AutoScroll = true;
            pnlItemcsDetail.Location = new Point(12, 56);
            pnlItemcsDetail.Size = new Size(776, 420);
            btnEnter.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEnter.ButtonText = "确定";
            btnEnter.Location = new Point(290, 490);
            btnEnter.Size = new Size(100, 45);
            btnEnter.Click += new EventHandler(btnEnter_Click);
            btnEsc.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEsc.ButtonText = "取消";
            btnEsc.Location = new Point(410, 490);
            btnEsc.Size = new Size(100, 45);
            btnEsc.Click += new EventHandler(btnEsc_Click);
            ClientSize = new Size(800, 550);
            Controls.Add(pnlItemcsDetail);
            Controls.Add(btnEnter);
            Controls.Add(btnEsc);
            Name = "FrmItemDetailcs";
            StartPosition = FormStartPosition.CenterScreen;
            Load += new EventHandler(FrmItemDetailcs_Load);
            ResumeLayout(false);
        }

        private void FrmItemDetailcs_Load(object sender, EventArgs e)
        {
            bizItemDetail.BindItemDetailcs(pnlItemcsDetail, param);
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            sPrimaryId = Guid.NewGuid().ToString();
            List<UserItemFood> lst = new List<UserItemFood>();
            foreach (Control group in pnlItemcsDetail.Controls)
            {
                foreach (Control ctrl in group.Controls)
                {
                    UserItemFood item = ctrl as UserItemFood;
                    // 每组的第一格是 "N 选 1" 提示，不可选
                    if (item == null || !item.Enabled || !item.Checked) continue;
                    item.PrimaryId = sPrimaryId;
                    lst.Add(item);
                }
            }
            if (GetSaleLst != null) GetSaleLst(lst.Count > 0, lst);
            DialogResult = DialogResult.OK;
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
