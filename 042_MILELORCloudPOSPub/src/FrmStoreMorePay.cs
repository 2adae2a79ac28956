using System;
using System.Collections.Generic;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 功能描述：更多支付方式
    /// Written for FrmVipStoreNewNew: one button per pay way in sysCodes; the one pressed comes
    /// back in selectCode with DialogResult.OK.
    /// </summary>
    public partial class FrmStoreMorePay : FrmBaseNew
    {
        public List<sys_code> sysCodes = new List<sys_code>();

        public sys_code selectCode = null;

        public FrmStoreMorePay()
        {
            InitializeComponent();
        }

        private void FrmStoreMorePay_Load(object sender, EventArgs e)
        {
            foreach (sys_code code in sysCodes)
            {
                Bntex btn = new Bntex();
                btn.ButtonText = code.code_value;
                btn.Size = new System.Drawing.Size(113, 60);
                btn.Tag = code;
                btn.Click += new EventHandler(btnPay_Click);
                flpPay.Controls.Add(btn);
            }
        }

        private void btnPay_Click(object sender, EventArgs e)
        {
            selectCode = (sys_code)((Bntex)sender).Tag;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
