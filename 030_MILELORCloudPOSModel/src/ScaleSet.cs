/*
 * Holds barcode scale settings: weightStart, numStart, barcode type and flags as strings, plus
 * integer amount and quantity precisions.
 */
using System.ComponentModel.DataAnnotations;




namespace MILELOR.Cloud.POS.Model
{
    public class ScaleSet
    {
        public string weightStart { get; set; }
        public string numStart { get; set; }
        public string barcodeType { get; set; }
        public string isDoublePrice { get; set; }

        public int amtPrecision { get; set; }
        public int qtyPrecision { get; set; }

        public string isDownSpec { get; set; }
    }
}
