namespace MILELOR.Food.ControlEx.Properties {

    /// <summary>
    /// The controls' images. No .resx came with the code: every image is a blank placeholder
    /// made here.
    /// </summary>
    public class Resources {

        private static System.Drawing.Bitmap Blank() {
            return new System.Drawing.Bitmap(1, 1);
        }

        public static System.Drawing.Bitmap btnNo { get { return Blank(); } }
        public static System.Drawing.Bitmap btnOff { get { return Blank(); } }
        public static System.Drawing.Bitmap card { get { return Blank(); } }
        public static System.Drawing.Bitmap card2 { get { return Blank(); } }
        public static System.Drawing.Bitmap control_tree_node { get { return Blank(); } }
        public static System.Drawing.Bitmap control_tree_root { get { return Blank(); } }
        public static System.Drawing.Bitmap control_tree_select { get { return Blank(); } }
        public static System.Drawing.Bitmap defaultItem { get { return Blank(); } }
        public static System.Drawing.Bitmap ico_more { get { return Blank(); } }
        public static System.Drawing.Bitmap question { get { return Blank(); } }
        public static System.Drawing.Bitmap stop { get { return Blank(); } }
        public static System.Drawing.Bitmap warning { get { return Blank(); } }
        public static System.Drawing.Bitmap 上一页 { get { return Blank(); } }
        public static System.Drawing.Bitmap 上页 { get { return Blank(); } }
        public static System.Drawing.Bitmap 下一页 { get { return Blank(); } }
        public static System.Drawing.Bitmap 下页 { get { return Blank(); } }
        public static System.Drawing.Bitmap 商品按钮 { get { return Blank(); } }
        public static System.Drawing.Bitmap 末页 { get { return Blank(); } }
        public static System.Drawing.Bitmap 第一页 { get { return Blank(); } }
        public static System.Drawing.Bitmap 选中 { get { return Blank(); } }
    }
}
