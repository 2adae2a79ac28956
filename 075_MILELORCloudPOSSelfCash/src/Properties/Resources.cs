namespace MILELOR.Cloud.POS.SelfCash.Properties {

    /// <summary>
    /// The forms' images. No .resx came with the code: every image is a blank placeholder made here.
    /// </summary>
    internal class Resources {

        private static System.Drawing.Bitmap Blank() {
            return new System.Drawing.Bitmap(1, 1);
        }

        internal static System.Drawing.Bitmap background { get { return Blank(); } }
        internal static System.Drawing.Bitmap welcome { get { return Blank(); } }
        internal static System.Drawing.Bitmap 储值卡 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 分割线 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 微信 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 微信支付提示 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 抵用券 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 抵用券兑换 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 支付宝 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 支付宝提示 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 标题 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 流程 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 返回 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 键盘 { get { return Blank(); } }
    }
}
