namespace MILELOR.Food.Printer.Properties {

    /// <summary>
    /// The forms' images. No .resx came with the code: every image is a blank placeholder made here.
    /// </summary>
    internal class Resources {

        private static System.Drawing.Bitmap Blank() {
            return new System.Drawing.Bitmap(1, 1);
        }

        internal static System.Drawing.Bitmap 关闭 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 最小化 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 查看打印 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 厨打方案 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 参数设置 { get { return Blank(); } }
    }
}
