namespace MILELOR.Tools.UControlEx.Properties {

    /// <summary>
    /// The controls' images. No .resx came with the code: the image is a blank placeholder made
    /// here.
    /// </summary>
    public class Resources {

        public static System.Drawing.Bitmap barcode { get { return new System.Drawing.Bitmap(1, 1); } }
    }
}
