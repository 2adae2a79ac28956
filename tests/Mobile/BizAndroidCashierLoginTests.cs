using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using MILELOR.Mobile.BLL.ZM;
using Xunit;

namespace BackEnd.Tests.Mobile
{
    /// <summary>
    /// 006's thumbnail for UpdatePic's goods pictures (ZM edition), made from a picture file alone: small
    /// pictures (outside 20-180 KB) are drawn at 350x170 and saved in the format their extension names.
    /// </summary>
    public class BizAndroidCashierLoginTests
    {
        [Fact]
        public void MakeThumbnail2_DrawsAnIndexedColourGif()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string pic = Path.Combine(dir, "1.gif"), thumb = Path.Combine(dir, "1s.gif");
                using (Bitmap bmp = new Bitmap(40, 30))
                    bmp.Save(pic, ImageFormat.Gif);
                using (Image img = Image.FromFile(pic))
                    Assert.NotEqual(0, (int)(img.PixelFormat & PixelFormat.Indexed));

                Assert.True(new BizAndroidCashierLogin().MakeThumbnail2(pic, thumb, 350, 170));
                Assert.True(File.Exists(thumb));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void MakeThumbnail2_SavesTheThumbnailOfAJpegNamedPicture()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string pic = Path.Combine(dir, "2.jpeg"), thumb = Path.Combine(dir, "2s.jpeg");
                using (Bitmap bmp = new Bitmap(40, 30, PixelFormat.Format24bppRgb))
                    bmp.Save(pic, ImageFormat.Jpeg);

                Assert.True(new BizAndroidCashierLogin().MakeThumbnail2(pic, thumb, 350, 170));
                Assert.True(File.Exists(thumb));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
