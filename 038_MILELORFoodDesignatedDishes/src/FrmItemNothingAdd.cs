using System;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.DesignatedDishes
{
    /// <summary>
    /// Quantity entry for one dish, written from its callers: serving a part of a dish (Find set, more
    /// than 0 and at most Qty, which it starts at) and the sold-out quantity of a dish (FrmItemNothing;
    /// 0 sells it out). A valid
    /// entry closes with DialogResult.Yes and the quantity in Result.
    /// </summary>
    public class FrmItemNothingAdd : Form
    {
        public bool Find = false;
        public decimal Qty = 0;
        public decimal Result = 0;
        private TextBox txtQty;
        private Button btnOK;
        private Button btnCancel;

        public FrmItemNothingAdd(string itemName)
        {
            this.Text = itemName;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new System.Drawing.Size(300, 110);
            this.Controls.Add(new Label() { Text = itemName, Left = 20, Top = 15, Width = 260 });
            this.Controls.Add(new Label() { Text = "数量", Left = 20, Top = 43, Width = 50 });
            txtQty = new TextBox() { Left = 80, Top = 40, Width = 200 };
            btnOK = new Button() { Text = "确定", Left = 110, Top = 72, Width = 80 };
            btnCancel = new Button() { Text = "取消", Left = 200, Top = 72, Width = 80 };
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.Add(txtQty);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.Load += new EventHandler(FrmItemNothingAdd_Load);
        }

        private void FrmItemNothingAdd_Load(object sender, EventArgs e)
        {
            if (Find) txtQty.Text = Qty.ToString("0.##");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            decimal qty;
            if (!decimal.TryParse(txtQty.Text.Trim(), out qty) || qty < 0 || (Find && qty == 0))
            {
                MessageBoxEx.Show("请输入正确的数量！");
                return;
            }
            if (Find && qty > Qty)
            {
                MessageBoxEx.Show("数量不能大于" + Qty.ToString("0.##") + "！");
                return;
            }
            Result = qty;
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }
    }
}
