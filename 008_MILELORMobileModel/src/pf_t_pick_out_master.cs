namespace MILELOR.Mobile.Model
{
    using System;
    /// <summary>
    /// All fields, auto-property backing fields included, take part in runtime serialization.
    /// </summary>
    [Serializable]
    public class pf_t_pick_out_master
    {
        public int softid { get; set; }

        
        public string sheet_no { get; set; }       
        public string pick_type { get; set; }       
        public string branch_no { get; set; }
        
        public string to_sheet { get; set; }
        
        public string pick_man { get; set; }
        
        public string pick2_man { get; set; }
        
        public string oper_id { get; set; }
        
        public Nullable<DateTime> oper_date { get; set; }
        
        /// <summary>
        /// No default here, so it starts null, unlike approve_flag on pi_master, which starts as
        /// "0".
        /// </summary>
        public string approve_flag { get; set; }
        
        public string approve_man { get; set; }
        
        public Nullable<DateTime> approve_date { get; set; }
       
        public string memo { get; set; }
        
        public string other1 { get; set; }
        
        public string other2 { get; set; }
        
        public string other3 { get; set; }
        
        /// <summary>
        /// num1 to num3 start null, while local_change and old_change start at 0.
        /// </summary>
        public Nullable<decimal> num1 { get; set; }
        
        public Nullable<decimal> num2 { get; set; }
        
        public Nullable<decimal> num3 { get; set; }
        
        public Nullable<decimal> local_change { get; set; } = 0m;
        

        public Nullable<DateTime> local_date { get; set; }
       
        /// <summary>
        /// Starts as the text "0" rather than null.
        /// </summary>
        public string remote_flag { get; set; } = "0";
        
        public string cm_branch { get; set; }
        
        public Nullable<decimal> old_change { get; set; } = 0m;


        public string create_branch { get; set; }
        public string cust_no { get; set; }
        public string computer_name { get; set; }
        public string appr_text { get; set; }
    }
}
