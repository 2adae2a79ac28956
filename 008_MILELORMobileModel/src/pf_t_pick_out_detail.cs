namespace MILELOR.Mobile.Model
{
    using System;

    /// <summary>
    /// One line of a picking sheet; sheet_no and sheet_sort place it within its header.
    /// </summary>
    [Serializable]
    public class pf_t_pick_out_detail
    {
        public int softid { get; set; }
      
        public string sheet_no { get; set; }
        
        public int sheet_sort { get; set; }
       
        public string voucher_no { get; set; }
      
        public Nullable<int> voucher_sort { get; set; }

        public string cust_no { get; set; }
        
        public string item_no { get; set; }
        
        public string barcode { get; set; }
        
        public string unit_no { get; set; }
        
        /// <summary>
        /// No default, so it starts null, while pack_num on bi_t_item_pack_detail starts at 1.
        /// </summary>
        public Nullable<decimal> unit_factor { get; set; }
        
        /// <summary>
        /// All four quantities start null; a blank line has no zero quantities.
        /// </summary>
        public Nullable<decimal> old_qty { get; set; }
      
        public Nullable<decimal> old_gif { get; set; }
        
        public Nullable<decimal> real_qty { get; set; }
        
        public Nullable<decimal> real_gif { get; set; }
        
        /// <summary>
        /// color_no, cm_no and batch_no start as the text "0" rather than null.
        /// </summary>
        public string color_no { get; set; } = "0";
      
        public string cm_no { get; set; } = "0";
      
        public string batch_no { get; set; } = "0";
       
        public Nullable<DateTime> factory_date { get; set; }
        
        public Nullable<DateTime> valid_date { get; set; }
       
        public string mx_memo { get; set; }
        
        public string mx_other1 { get; set; }
       
        public string mx_other2 { get; set; }
        
        public string mx_other3 { get; set; }
       
        public Nullable<decimal> mx_num1 { get; set; }
       
        public Nullable<decimal> mx_num2 { get; set; }
      
        public Nullable<decimal> mx_num3 { get; set; }
       
        public string chest_no { get; set; }
    }
}
