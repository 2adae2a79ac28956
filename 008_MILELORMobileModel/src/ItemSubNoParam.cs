/*
 * Five mutable parameter holders with only auto-properties and no behaviour; callers fill them and
 * pass them on. Each integer defaults to zero and each string to null until assigned.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class ItemSubNoParam
    {
        public int softId { get; set; }
        public string item_cls_no { get; set; }
        public string sup_no { get; set; }
        public string item_sub_no { get; set; }
        public string item_flag { get; set; }
        public string city_no { get; set; }
    }
    public class DelItemColorParam
    {
        public int softId { get; set; }
        public string item_no { get; set; }
        public string color_no { get; set; }
    }

     public class DelItemCmParam
    {
        public int softId { get; set; }
        public string item_no { get; set; }
        public string cm_no { get; set; }
        public string grp_no_old { get; set; }
        public string grp_no_new { get; set; }
    }

     public class ColorGrpParam
     {
         public int softId { get; set; }
         /// <summary>
         /// Stays null, not an empty list, until a caller assigns one, so readers must check before
         /// iterating.
         /// </summary>
         public List<string> bi_item_colorList { get; set; }
     }
    public class DelItemBarParam
    {
        /// <summary>
        /// Spelled softid in lower case, unlike softId in the sibling classes, so any
        /// name-sensitive mapping must use this spelling.
        /// </summary>
        public int softid { get; set; }
        public string item_no { get; set; }
        public string barcode { get; set; }
    }
}
