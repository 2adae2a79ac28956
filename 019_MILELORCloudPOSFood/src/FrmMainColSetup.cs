// FrmMainColSetup (019): the pay-button setup of the milk-tea sale screen (FrmMainMilkTea), which
// keeps its pay buttons in PayTypeSet.cfg. Written from its caller: each pay card of the file is
// listed with whether it is shown; OK saves the choice back to the file, which the sale screen
// reads when it lays out its pay buttons.
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Food
{
    public class FrmMainColSetup : FrmBase
    {
        private PayTypeSetUp payTypeSetUp;
        private CheckedListBox lstPayType;
        private Bntex btnOk;
        private Bntex btnCancel;

        public FrmMainColSetup()
        {
            lstPayType = new CheckedListBox() { Location = new Point(10, 10), Size = new Size(300, 260), CheckOnClick = true };
            btnOk = new Bntex() { Name = "btnOk", ButtonText = "确定", Location = new Point(100, 280), Size = new Size(100, 40) };
            btnCancel = new Bntex() { Name = "btnCancel", ButtonText = "取消", Location = new Point(210, 280), Size = new Size(100, 40) };
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] { lstPayType, btnOk, btnCancel });
            this.ClientSize = new Size(320, 330);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmMainColSetup";
            this.Text = "付款方式设置";
            this.Load += new EventHandler(FrmMainColSetup_Load);
        }

        private void FrmMainColSetup_Load(object sender, EventArgs e)
        {
            payTypeSetUp = Xml.LoadCoinfig<PayTypeSetUp>("PayTypeSet.cfg");
            if (payTypeSetUp == null || payTypeSetUp.PayTypeSetUpEx == null) return;
            foreach (PayTypeSetUpEx p in payTypeSetUp.PayTypeSetUpEx)
            {
                lstPayType.Items.Add(p.CardName, p.Show);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (payTypeSetUp != null && payTypeSetUp.PayTypeSetUpEx != null)
            {
                for (int i = 0; i < payTypeSetUp.PayTypeSetUpEx.Count; i++)
                {
                    payTypeSetUp.PayTypeSetUpEx[i].Show = lstPayType.GetItemChecked(i);
                }
                Xml.SaveConfig<PayTypeSetUp>(payTypeSetUp, string.Empty, "PayTypeSet.cfg");
            }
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
