using System.Windows.Forms;
using MILELOR.Food.RowNumber.CloudPattern;
using Xunit;

namespace BackEnd.Tests.FoodQueueNumber
{
    public class CloudLoginTests
    {
        /// <summary>
        /// The queue-number station's login opens with its logo picture.
        /// </summary>
        [Fact]
        public void Login_OpensWithItsLogo()
        {
            using (FrmCloudLogin login = new FrmCloudLogin())
            {
                login.Show();
                Assert.NotNull(((PictureBox)login.Controls.Find("pictureBoxEx1", true)[0]).Image);
                Assert.False(login.IsLogin);
                login.Close();
            }
        }
    }
}
