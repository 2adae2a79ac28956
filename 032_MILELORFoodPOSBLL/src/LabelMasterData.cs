/*
 * The root object that JsonHelp serializes for the label report; it wraps one LabelDataset.
 */
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    ///  标签打印model
    /// </summary>
    public class LabelMasterData
    {
        public LabelDataset Dataset
        {
            set;get;
        }
    }
}
