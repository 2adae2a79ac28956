using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub;

namespace MILELOR.Cloud.POS.SelfCash
{
    /// <summary>
    /// 输入窗口 (self-checkout): the keypad entry of an item code (OperType.Item) or a quantity
    /// (OperType.qtybg); FrmNumInputToken is the same entry. Confirming puts the text in Result and
    /// ends with DialogResult.Yes.
    /// </summary>
    public class FrmNumInputItem : MILELOR.Cloud.POS.Pub.FrmBase
    {
        /// <summary>
        /// 输入的内容
        /// </summary>
        public string Result = string.Empty;

        private Label lblTitle;
        private TextBox txtValue;
        private Button btnOK;
        private Button btnCancel;

        public FrmNumInputItem(OperType operType, string value = "")
        {
            this.InitializeComponent();
            this.txtValue.Text = value ?? string.Empty;
            if (operType == OperType.密码)
            {
                this.txtValue.PasswordChar = '*';
            }
            this.lblTitle.Text = operType.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Result = this.txtValue.Text.Trim();
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void KeyEsc()
        {
            this.Close();
        }

        private void txtValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.btnOK_Click(sender, e);
            }
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.txtValue = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblTitle.Location = new Point(20, 15);
            this.lblTitle.Size = new Size(360, 30);
            this.lblTitle.Font = new Font("微软雅黑", 14F);
            this.txtValue.Location = new Point(20, 55);
            this.txtValue.Size = new Size(360, 40);
            this.txtValue.Font = new Font("微软雅黑", 18F);
            this.txtValue.KeyDown += new KeyEventHandler(this.txtValue_KeyDown);
            this.btnOK.Location = new Point(20, 110);
            this.btnOK.Size = new Size(170, 50);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(210, 110);
            this.btnCancel.Size = new Size(170, 50);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new Size(400, 180);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmNumInputItem";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
