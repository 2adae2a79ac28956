using MILELOR.Food.POS.Base;
using Xunit;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>
    /// The Food POS settings screen (FrmSetupNew, opened from the main screen's menus) lays out its pages:
    /// its designers give the number boxes a transparent back colour, which once threw while the form
    /// was being built.
    /// </summary>
    public class SettingsScreenTests
    {
        [Fact]
        public void Settings_screen_builds_its_pages()
        {
            using (FrmSetupNew setup = new FrmSetupNew())
                Assert.NotEmpty(setup.Controls);
        }
    }
}
