namespace MILELOR.Tools.Model
{
    /// <summary>
    /// One item of a label template (PrintMold\*.xml): the control's type (ULableEx for text,
    /// UImgEx for a barcode), the data field it prints (CtrName, "field:caption" or with
    /// "[by_self]" for fixed text) and its layout as JSON (ProItemName or ProbarImg). Written
    /// from its readers, FrmDCommon and FrmPrintPreview.
    /// </summary>
    public class Ulist
    {
        public string TypeName { get; set; }

        public string CtrName { get; set; }

        public string XmlCon { get; set; }
    }
}
