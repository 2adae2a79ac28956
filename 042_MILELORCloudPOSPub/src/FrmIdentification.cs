// FrmIdentification (Cloud POS): 身份登记, the buyer's identity that the sale screens take for a
// sale of regulated goods (064 FrmMain family, ChildrenFrm.FrmIdCheck) with the current sheet
// number. Written from its callers: the cashier enters the buyer's ID card number, name and
// address; OK hands them back in posPoison (the pos_poison record the pay screen saves with the
// sale).
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmIdentification : FrmBase
    {
        /// <summary>购买人身份信息</summary>
        public pos_poison posPoison = null;

        private string sheetNo;
        private TextBox txtIdCard;
        private TextBox txtName;
        private TextBox txtAddr;
        private Bntex btnOk;
        private Bntex btnCancel;

        public FrmIdentification(string sheetNo)
        {
            this.sheetNo = sheetNo;
            txtIdCard = new TextBox() { Location = new Point(90, 12), Size = new Size(250, 24), MaxLength = 18 };
            txtName = new TextBox() { Location = new Point(90, 46), Size = new Size(250, 24) };
            txtAddr = new TextBox() { Location = new Point(90, 80), Size = new Size(250, 24) };
            btnOk = new Bntex() { Name = "btnOk", ButtonText = "确定", Location = new Point(130, 120), Size = new Size(100, 40) };
            btnCancel = new Bntex() { Name = "btnCancel", ButtonText = "取消", Location = new Point(240, 120), Size = new Size(100, 40) };
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] {
                new Label() { Text = "身份证号", Location = new Point(10, 14), Size = new Size(75, 24) }, txtIdCard,
                new Label() { Text = "姓名", Location = new Point(10, 48), Size = new Size(75, 24) }, txtName,
                new Label() { Text = "地址", Location = new Point(10, 82), Size = new Size(75, 24) }, txtAddr,
                btnOk, btnCancel });
            this.ClientSize = new Size(350, 170);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmIdentification";
            this.Text = "身份登记";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (txtIdCard.Text.Trim() == string.Empty || txtName.Text.Trim() == string.Empty)
            {
                MessageBoxEx.Show(this, "请输入身份证号和姓名！");
                return;
            }
            posPoison = new pos_poison()
            {
                softid = SysPara.softid,
                sheet_no = sheetNo,
                id_card = txtIdCard.Text.Trim(),
                cust_name = txtName.Text.Trim(),
                cust_addr = txtAddr.Text.Trim(),
                sale_date = DateTime.Now
            };
            this.DialogResult = DialogResult.OK;
            this.Close();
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
    }
}
