/*
 * Click handlers on the setup form: the Sour checkbox state is copied into the setup options
 * object, while the Ping checkbox state is passed to BizSystem under the IsPingNet key.
 */
using System;
using System.Windows.Forms;

using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmSetupNew : FrmBase
    {
        private void chkSour_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsSour = panelSetupOPNew.chkSour.Checked;
        }

        private void ChkPing_Click(object sender, EventArgs e)
        {
            // Stored as a string flag: checked gives "1", unchecked gives "0".
            string IsPingNet = panelSetupOPNew.chkPing.Checked ? "1":"0";
            BizSystem.AddOrUpdate("IsPingNet", IsPingNet);
        }
    }
}
