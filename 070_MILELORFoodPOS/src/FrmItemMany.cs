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
    /// 多品项：列出该菜的可选品项(BizItemDetail.BindItemMany，可多选)和份数，确定后经 GetSaleLst
    /// 交回选中的品项和份数；它们的 PrimaryId 都是本次的 sPrimaryId
    /// </summary>
    public class FrmItemMany : FormBase
    {
        private PanelEx pnlItemMany;
        private LabelEx lblQty;
        private TextBoxEx txtQty;
        private ButtonEx btnEnter;
        private ButtonEx btnEsc;
        private bi_itemParam item;
        private BizItemDetail bizItemDetail = new BizItemDetail();

        /// <summary>
        /// 选中的品项(是否含明细，明细，份数)
        /// </summary>
        public event Action<bool, List<UserItemFood>, decimal> GetSaleLst;

        /// <summary>
        /// 本次多品项的主键，主菜和品项共用
        /// </summary>
        public string sPrimaryId = string.Empty;

        public FrmItemMany(bi_itemParam _item)
        {
            item = _item;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            pnlItemMany = new PanelEx();
            lblQty = new LabelEx();
            txtQty = new TextBoxEx();
            btnEnter = new ButtonEx();
            btnEsc = new ButtonEx();
            SuspendLayout();
            lblTitle.Text = "多品项";
            pnlItemMany.Location = new Point(12, 56);
            pnlItemMany.Size = new Size(776, 400);
            lblQty.Text = "份数";
            lblQty.Location = new Point(12, 470);
            lblQty.Size = new Size(50, 24);
            txtQty.Font = new Font("微软雅黑", 12F);
            txtQty.Location = new Point(66, 466);
            txtQty.Size = new Size(100, 29);
            txtQty.TextType = 9;
            txtQty.Text = "1";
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
            Controls.Add(pnlItemMany);
            Controls.Add(lblQty);
            Controls.Add(txtQty);
            Controls.Add(btnEnter);
            Controls.Add(btnEsc);
            Name = "FrmItemMany";
            StartPosition = FormStartPosition.CenterScreen;
            Load += new EventHandler(FrmItemMany_Load);
            ResumeLayout(false);
        }

        private void FrmItemMany_Load(object sender, EventArgs e)
        {
            bi_itemcsParam param = new bi_itemcsParam();
            param.softid = SysParam.softId;
            param.item_id = item.item_id;
            param.main_name = item.item_name;
            bizItemDetail.BindItemMany(pnlItemMany, param);
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            decimal qty = MILELOR.Utility.Utils.ToDecimal(txtQty.Text.Trim());
            if (qty <= 0)
            {
                MessageBoxEx.Show(this, "请输入份数");
                return;
            }
            sPrimaryId = Guid.NewGuid().ToString();
            List<UserItemFood> lst = new List<UserItemFood>();
            foreach (Control ctrl in pnlItemMany.Controls)
            {
                UserItemFood food = ctrl as UserItemFood;
                if (food == null || !food.Checked) continue;
                food.PrimaryId = sPrimaryId;
                lst.Add(food);
            }
            if (lst.Count == 0)
            {
                MessageBoxEx.Show(this, "请选择品项");
                return;
            }
            if (GetSaleLst != null) GetSaleLst(true, lst, qty);
            DialogResult = DialogResult.OK;
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
