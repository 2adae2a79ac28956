/*
 * A named set of label records; RunLabelPrint names it Master and puts one record in Records per
 * label.
 */
using System.Collections.Generic;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    public class LabelDataset
    {
        public string Name
        {
            set;get;
        }

        public List<LabelDetail> Records
        {
            set; get;
        }
    }
}
