namespace MILELOR.Cloud.POS.ControlEx.Properties {

    /// <summary>
    /// The controls' images. No .resx came with the code: every image is a blank placeholder
    /// made here.
    /// </summary>
    public class Resources {

        private static System.Drawing.Bitmap Blank() {
            return new System.Drawing.Bitmap(1, 1);
        }

        // CheckBoxEx draws its 是/否 caption on these at its size in the designers (72x31), so they are blank at that size.
        public static System.Drawing.Bitmap btnNo { get { return new System.Drawing.Bitmap(72, 31); } }
        public static System.Drawing.Bitmap btnOff { get { return new System.Drawing.Bitmap(72, 31); } }
        public static System.Drawing.Bitmap card { get { return Blank(); } }
        public static System.Drawing.Bitmap card2 { get { return Blank(); } }
        public static System.Drawing.Bitmap check { get { return Blank(); } }
        public static System.Drawing.Bitmap cls { get { return Blank(); } }
        public static System.Drawing.Bitmap del { get { return Blank(); } }
        public static System.Drawing.Bitmap item { get { return Blank(); } }
        public static System.Drawing.Bitmap 否 { get { return Blank(); } }
        public static System.Drawing.Bitmap 底色 { get { return Blank(); } }
        public static System.Drawing.Bitmap 是 { get { return Blank(); } }
        public static System.Drawing.Bitmap 选中 { get { return Blank(); } }
        public static System.Drawing.Bitmap 默认 { get { return Blank(); } }
    }
}
