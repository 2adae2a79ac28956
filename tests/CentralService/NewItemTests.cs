using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// 新建商品 (042 FrmNewGoods, the sale screens' menu) on an online till: the item is kept in the store under the
    /// company's next item id and on the till; an item picture the till lacks on disk (055's 商品详情, 036
    /// BizItemInfo.ShowItemPic) comes from the store.
    /// </summary>
    [Collection("PosData")]
    public class NewItemTests : CloudTerminal
    {
        public NewItemTests()
        {
            CentralServer.Company(9522);
            Assert.True(Login(9522, "1002", "123").bResult);
        }

        [Fact]
        public void NewItem_KeptInTheStoreAndOnTheTill()
        {
            using (FrmNewGoods frm = new FrmNewGoods())
            {
                foreach (var field in new[] { Tuple.Create("txtBarcode", "6900000000099"), Tuple.Create("txtName", "面包"), Tuple.Create("txtPrice", "4.5") })
                    frm.Controls.Find(field.Item1, false)[0].Text = field.Item2;

                typeof(FrmNewItemInfo).GetMethod("btnSave_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, EventArgs.Empty });

                Assert.Equal(DialogResult.OK, frm.DialogResult);
            }
            Assert.Equal("12:面包:4.5", Column(CentralServer.Query("select item_id || ':' || item_name || ':' || cast(sale_prc as text) as i from bi_item where softid=9522 and item_barcode='6900000000099'"), "i"));
            Assert.Equal("12", Column(Select(DbOperate.Down, "select item_id from bi_item where softid=9522 and item_barcode='6900000000099'"), "item_id"));
        }

        [Fact]
        public void ItemPicture_NotOnDisk_ComesFromTheStore()
        {
            byte[] png;
            using (Bitmap bmp = new Bitmap(4, 3))
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Png);
                png = ms.ToArray();
            }
            global::CentralService.CentralPosService.Store.Execute("insert into bi_pic(softid,item_id,pic_sort,pic_path,small_pic) values(9522,11,1,'11_1.png',@p)", "@p", png);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "11_1.png");
            using (PictureBox box = new PictureBox())
            {
                BizItemInfo.ShowItemPic(box, new PicPath { itemId = "11", pic_sort = "1", smallPic = file });

                Assert.Equal(new Size(4, 3), box.Image.Size);
            }
            Assert.Equal(png, File.ReadAllBytes(file));
            Directory.Delete(Path.GetDirectoryName(file), true);
        }
    }
}
