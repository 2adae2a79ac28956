using System.Drawing;
using QRCoder;

namespace MILELOR.Food.POS.Pay
{
    /// <summary>
    /// 支付公用方法
    /// </summary>
    public class Util
    {
        /// <summary>
        /// 生成二维码图片
        /// </summary>
        /// <param name="url">二维码内容</param>
        /// <returns>二维码图片</returns>
        public static Image MakeQRCode(string url)
        {
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(url, QRCodeGenerator.ECCLevel.M))
            using (QRCode code = new QRCode(data))
            {
                return code.GetGraphic(6);
            }
        }
    }
}
