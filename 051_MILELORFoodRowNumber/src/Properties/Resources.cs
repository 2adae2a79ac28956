namespace MILELOR.Food.RowNumber.Properties {

    /// <summary>
    /// The forms' images. No .resx came with the code: every image is a blank placeholder made here.
    /// </summary>
    internal class Resources {

        private static System.Drawing.Bitmap Blank() {
            return new System.Drawing.Bitmap(1, 1);
        }

        internal static System.Drawing.Bitmap Close { get { return Blank(); } }
        internal static System.Drawing.Bitmap _109_216_161 { get { return Blank(); } }
        internal static System.Drawing.Bitmap _120_147_250 { get { return Blank(); } }
        internal static System.Drawing.Bitmap _135_109_216 { get { return Blank(); } }
        internal static System.Drawing.Bitmap _219_127_236 { get { return Blank(); } }
        internal static System.Drawing.Bitmap _225_65_87 { get { return Blank(); } }
        internal static System.Drawing.Bitmap _252_168_66 { get { return Blank(); } }
        internal static System.Drawing.Bitmap _253_111_67 { get { return Blank(); } }
        internal static System.Drawing.Bitmap _70_193_214 { get { return Blank(); } }
        internal static System.Drawing.Bitmap _86_192_252 { get { return Blank(); } }
        internal static System.Drawing.Bitmap _89_208_28 { get { return Blank(); } }
        internal static System.Drawing.Bitmap bg { get { return Blank(); } }
        internal static System.Drawing.Bitmap imgbak { get { return Blank(); } }
        internal static System.Drawing.Bitmap loading { get { return Blank(); } }
        internal static System.Drawing.Bitmap 取号 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 所有背景 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 组6 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 组7 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 组8 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 缩小 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 输入框 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 选中 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 键盘 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 键盘未选中 { get { return Blank(); } }
    }
}
