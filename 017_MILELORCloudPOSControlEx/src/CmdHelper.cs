// Written for the build: the helper PanelPageSet calls for its theme picture and for the
// printer model it stores per shop (no part holds this class).
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.ControlEx
{
    public static class CmdHelper
    {
        /// <summary>
        /// 打印机型号(1:58纸 2:80纸)
        /// </summary>
        public const string g_sPrinterType = "PrinterType";

        /// <summary>
        /// 读取主题图片(程序目录Theme下),没有时返回null
        /// </summary>
        public static Image LoadThemePic(string fileName)
        {
            string path = Path.Combine(Path.Combine(Application.StartupPath, "Theme"), fileName);
            if (!File.Exists(path))
                return null;
            using (Image img = Image.FromFile(path))
                return new Bitmap(img);
        }

        /// <summary>
        /// 按门店保存系统参数(ShopConfig.xml的SysInfo节)
        /// </summary>
        public static bool SetSysInfoValue(string shopId, string key, string value)
        {
            int id;
            if (!int.TryParse(shopId, out id))
                return false;
            XmlHelper.Add(id, "SysInfo", key, value, value);
            return true;
        }
    }
}
