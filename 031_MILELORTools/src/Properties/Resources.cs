namespace MILELOR.Tools.Properties {

    /// <summary>
    /// The tool screens' images. No .resx came with the code: each image is a blank placeholder
    /// made here.
    /// </summary>
    public class Resources {

        public static System.Drawing.Bitmap _7 { get { return new System.Drawing.Bitmap(1, 1); } }
        public static System.Drawing.Bitmap barcodeByimg { get { return new System.Drawing.Bitmap(1, 1); } }
        public static System.Drawing.Bitmap bntClose { get { return new System.Drawing.Bitmap(1, 1); } }
        public static System.Drawing.Bitmap min { get { return new System.Drawing.Bitmap(1, 1); } }
        public static System.Drawing.Bitmap print { get { return new System.Drawing.Bitmap(1, 1); } }
        public static System.Drawing.Bitmap 删除 { get { return new System.Drawing.Bitmap(1, 1); } }
        public static System.Drawing.Bitmap 商品选择 { get { return new System.Drawing.Bitmap(1, 1); } }
        public static System.Drawing.Bitmap 增加 { get { return new System.Drawing.Bitmap(1, 1); } }
        public static System.Drawing.Bitmap 库存调拨单1 { get { return new System.Drawing.Bitmap(1, 1); } }
        public static System.Drawing.Bitmap 打印 { get { return new System.Drawing.Bitmap(1, 1); } }
        public static System.Drawing.Bitmap 打印预览 { get { return new System.Drawing.Bitmap(1, 1); } }
        public static System.Drawing.Bitmap 批量修改 { get { return new System.Drawing.Bitmap(1, 1); } }
        public static System.Drawing.Bitmap 旧打印 { get { return new System.Drawing.Bitmap(1, 1); } }
        public static System.Drawing.Bitmap 模版设计 { get { return new System.Drawing.Bitmap(1, 1); } }
        public static System.Drawing.Bitmap 配送入库 { get { return new System.Drawing.Bitmap(1, 1); } }
    }
}
