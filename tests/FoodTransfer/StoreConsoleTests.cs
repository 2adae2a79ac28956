using System;
using System.IO;
using System.Windows.Forms;
using MILELOR.Food.Transfer;
using MILELOR.Utility;
using Xunit;
using static BackEnd.Tests.ControlClick;

namespace BackEnd.Tests.FoodTransfer
{
    /// <summary>
    /// The store tool's console (025 FrmMain): its "start minimised" box saves the setting in
    /// MILELOR.Food.ini beside the program, and a second click takes it back.
    /// </summary>
    public class StoreConsoleTests
    {
        [Fact]
        public void StartMinimisedBox_SavesTheSettingAndASecondClickTakesItBack()
        {
            string ini = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "MILELOR.Food.ini");
            string saved = File.Exists(ini) ? File.ReadAllText(ini) : null;
            try
            {
                File.Delete(ini);
                using (FrmMain frm = new FrmMain())
                {
                    CheckBox startMin = (CheckBox)frm.Controls.Find("startMin", true)[0];

                    Click(startMin);
                    Assert.True(startMin.Checked);
                    Assert.Equal("1", new IniFile(ini).IniReadValue("SETTINGS", "StartMin"));

                    Click(startMin);
                    Assert.False(startMin.Checked);
                    Assert.Equal("0", new IniFile(ini).IniReadValue("SETTINGS", "StartMin"));
                }
            }
            finally
            {
                File.Delete(ini);
                if (saved != null)
                    File.WriteAllText(ini, saved);
            }
        }
    }
}
