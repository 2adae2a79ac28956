/*
 * display_info pairs a DisCmd with lines of text. DisplayItemInfo holds one item row with a sort
 * order, and its price, quantity and amount are all preformatted strings.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 客显内容
    /// </summary>
   public class display_info
    {
        public DisCmd disCmd { get; set; }


        public string[] disText { get; set; }
    }

   public class DisplayItemInfo
    {
        public int sort { get; set; }

        public string itemName { get; set; }

        public string itemPrc { get; set; }

        public string itemQty { get; set; }

        public string itemAmt { get; set; }

        public string itemOrg { get; set; }

        public string itemUnit { get; set; }
    }
}
