using System;
using System.IO;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using Xunit;
using static BackEnd.Tests.ControlClick;

namespace BackEnd.Tests.CloudPOSPub
{
    /// <summary>
    /// The settings screen opens with the saved settings (Config.xml) in its pages, and an option
    /// clicked on it is in the settings saved when the screen closes.
    /// </summary>
    [Collection("PosData")]
    public class SetupNewTests
    {
        [Fact]
        public void SetupScreen_ShowsSavedSettingsAndSavesAClickedOption()
        {
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            try
            {
                SetupSet setup = SysPara.Instance;
                setup.setupOpSet.IsOpenBK = true;
                setup.setupPrintPageSet.NameWidth = 12;
                setup.Save();

                using (FrmSetupNew frm = new FrmSetupNew())
                {
                    frm.Show();
                    PanelSetupOPNew options = (PanelSetupOPNew)frm.Controls.Find("panelSetupOPNew", true)[0];
                    PanelPageSet page = (PanelPageSet)frm.Controls.Find("pnlPageSet", true)[0];

                    Assert.True(options.Visible);
                    Assert.True(options.chkIsOpenBK.Checked);
                    Assert.Equal(12, page.ndExPageSet_namewd.Value);

                    Click(options.chkIsOpenBK);
                    frm.Close();
                }

                Assert.False(SysPara.Instance.setupOpSet.IsOpenBK);
                Assert.Equal(12, SysPara.Instance.setupPrintPageSet.NameWidth);
            }
            finally
            {
                File.Delete(config);
            }
        }
    }
}
