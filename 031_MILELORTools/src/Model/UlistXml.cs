using System.Collections.Generic;

namespace MILELOR.Tools.Model
{
    /// <summary>
    /// A label template as saved in PrintMold\*.xml: page and label sizes and margins in
    /// millimetres, labels per row, the printer's darkness and rotation, and the items printed on
    /// each label. Written from its readers, FrmDCommon, FrmPrintPreview and the label screen.
    /// </summary>
    public class UlistXml
    {
        public decimal PageWidth { get; set; }

        public decimal PageHeight { get; set; }

        public decimal PageLeftMargin { get; set; }

        public decimal PageUpMargin { get; set; }

        public decimal LableWidth { get; set; }

        public decimal LableHeight { get; set; }

        public decimal LableLeftMargin { get; set; }

        public decimal LableUpMargin { get; set; }

        public decimal LableNum { get; set; }

        public int iDarkness { get; set; }

        public int iRotation { get; set; }

        public List<Ulist> ListObj { get; set; }
    }
}
