namespace MILELOR.Cloud.POS.Food.Properties {

    /// <summary>
    /// The forms' images. No .resx came with the code: every image is a blank placeholder made here.
    /// </summary>
    internal class Resources {

        private static System.Drawing.Bitmap Blank() {
            return new System.Drawing.Bitmap(1, 1);
        }

        internal static System.Drawing.Bitmap bakfull { get { return Blank(); } }
        internal static System.Drawing.Bitmap logbak_food { get { return Blank(); } }
        internal static System.Drawing.Bitmap login_ggwz { get { return Blank(); } }
        internal static System.Drawing.Bitmap logincenterbak { get { return Blank(); } }
        internal static System.Drawing.Bitmap 关闭 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 威云logo { get { return Blank(); } }
        internal static System.Drawing.Bitmap 最大化 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 最小化 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 键盘图标 { get { return Blank(); } }
    }
}
