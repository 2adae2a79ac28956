using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using Xunit;

namespace BackEnd.Tests.FoodControlEx
{
    public class WaitFormTests
    {
        /// <summary>
        /// The wait dialog the searches show opens with the caller's message beside its picture.
        /// </summary>
        [Fact]
        public void WaitForm_OpensWithTheMessage()
        {
            using (FrmWait wait = new FrmWait("正在加载中，请稍等..."))
            {
                wait.Show();
                Assert.Equal("正在加载中，请稍等...", wait.Controls.Find("lblMsg", true)[0].Text);
                Assert.NotNull(((PictureBox)wait.Controls.Find("pictureBox1", true)[0]).Image);
                wait.Close();
            }
        }
    }
}
