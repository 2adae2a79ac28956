namespace MILELOR.Food.Tools.Properties {

    /// <summary>
    /// The forms' images. No .resx came with the code: every image is a blank placeholder made here.
    /// </summary>
    internal class Resources {

        private static System.Drawing.Bitmap Blank() {
            return new System.Drawing.Bitmap(1, 1);
        }

        internal static System.Drawing.Bitmap 选择商品 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 删除 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 新打印 { get { return Blank(); } }
    }
}
