using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub.DrawControl;
using Xunit;

namespace BackEnd.Tests.CloudPOSPub
{
    public class SaleControlTests
    {
        /// <summary>
        /// The sale control's designer takes its arrow, keyboard and pay pictures from its resources.
        /// </summary>
        [Fact]
        public void SaleControl_OpensWithItsPictures()
        {
            using (UCtrlSale sale = new UCtrlSale())
            {
                Assert.NotNull(((Label)sale.Controls.Find("lblKeyboard", true)[0]).Image);
                Assert.NotNull(((Label)sale.Controls.Find("lblVPay", true)[0]).Image);
            }
        }
    }
}
