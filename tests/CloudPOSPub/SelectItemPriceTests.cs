using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudPOSPub
{
    /// <summary>
    /// The price-check screen looks a scanned code up in PosData\Down.pos, also among an item's
    /// extra barcodes, and shows that item's name and regular price.
    /// </summary>
    [Collection("PosData")]
    public class SelectItemPriceTests : PosDataTest
    {
        [Fact]
        public void PriceCheck_ShowsTheItemOfAnExtraBarcode()
        {
            SysPara.softid = 1;
            SysPara.BranchNo = "000101";
            Exec(DbOperate.Down,
                "create table bi_item(softid int, item_id int, item_barcode varchar(30), big_barcode varchar(30), item_name varchar(40), item_size varchar(20), unit_no varchar(10), sale_prc decimal)",
                "create table bi_itembar(softid int, item_id int, item_barcode varchar(30))",
                "insert into bi_item values(1,7,'6900001','6900009','milk','1L','box',12.5)",
                "insert into bi_item values(2,8,'6900002','','other shop','','',3)",
                "insert into bi_itembar values(1,7,'EXTRA7')");

            using (FrmSelectItemPrice frm = new FrmSelectItemPrice("", "EXTRA7"))
            {
                frm.Show();

                Assert.Equal("milk", frm.Controls.Find("lblItem_name", true)[0].Text);
                Assert.Equal("12.50", frm.Controls.Find("lblItem_saleprc", true)[0].Text);
            }
        }
    }
}
