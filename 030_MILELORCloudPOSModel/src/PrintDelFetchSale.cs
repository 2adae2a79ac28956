/*
 * Holds what one print job for a sheet needs: store and operator identity, a sheet number, a
 * PrintMode, a printer name and the pos_detail rows.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    public class PrintDelFetchSale
    {
        public int softid { get; set; }
        public string branch_jg { get; set; }
        public string branch_name { get; set; }
        public string oper_id { get; set; }
        public string oper_name { get; set; }
        public string jh { get; set; }
        public string sheetNo { get; set; }
        public PrintMode printType { get; set; }
        /// <summary>
        /// Starts as an empty list, so rows can be added without a null check.
        /// </summary>
        public List<pos_detail> details { get; set; } = new List<pos_detail>();
        public string printName { get; set; }
    }
}
