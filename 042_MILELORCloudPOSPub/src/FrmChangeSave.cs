// FrmChangeSave (Cloud POS): keeps part of the change as the member's held change (找零暂存); opened
// by the pay screens (064 FrmPayNew, 019, 055, 075) when a member sale gives change. Written from
// its callers: changeAmt is the whole change, changeSaveAmt the part offered for saving. The cashier
// confirms or edits the saved part; on OK changeSaveAmt is the part saved (zero up to the whole
// change) and changeAmt the part paid out in cash.
using System;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmChangeSave : FrmAmountInput
    {
        /// <summary>找零金额（确定后为找现金部分）</summary>
        public decimal changeAmt = 0.00M;
        /// <summary>暂存金额</summary>
        public decimal changeSaveAmt = 0.00M;

        public FrmChangeSave()
        {
            this.Name = "FrmChangeSave";
            this.Text = "找零暂存";
            this.Load += new EventHandler(this.FrmChangeSave_Load);
        }

        private void FrmChangeSave_Load(object sender, EventArgs e)
        {
            lblFirst.Text = "找零金额：" + changeAmt.ToString("0.00");
            lblSecond.Text = "暂存金额：";
            txtAmt.Text = changeSaveAmt.ToString("0.00");
            txtAmt.SelectAll();
        }

        protected override void Ok()
        {
            decimal save = Utils.ToDecimal(txtAmt.Text);
            if (save < 0 || save > changeAmt)
            {
                MessageBoxEx.Show(this, "暂存金额必须在零和找零金额之间！", "", false);
                return;
            }
            changeSaveAmt = save;
            changeAmt = changeAmt - save;
            CloseOk();
        }
    }
}
