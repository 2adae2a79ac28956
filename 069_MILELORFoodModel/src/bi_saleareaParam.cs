/*
 * Describes one sales area with its number, name, memo and up to three printer numbers. branch_jg
 * and softid take SysParam's values when an instance is built, and branch_name is an extra
 * auto-property that sits beside the backing-field properties.
 */
using System;

namespace MILELOR.Food.Model
{
    public class bi_saleareaParam : IParam
    {
        /// <summary>
        /// Set once per instance from SysParam.BranchNo; a later change to SysParam does not update
        /// existing objects.
        /// </summary>
        private string _branch_jg = SysParam.BranchNo; 
        

        private string _salearea_no; 
        private string _salearea_name; 
        
        private string _salearea_memo; 
        private string _print_no1; 
        private string _print_no2; 
        private string _print_no3; 
        private DateTime? _last_date; 
        /// <summary>
        /// Nullable but starts at 0, so it reads null only after a caller assigns null.
        /// </summary>
        private int? _last_change = 0; 

        public int softid { get; set; } = SysParam.softId;
        public string branch_jg
        {
            get { return _branch_jg; }
            set { _branch_jg = value; }
        }
        public string salearea_no
        {
            get { return _salearea_no; }
            set { _salearea_no = value; }
        }
        public string salearea_name
        {
            get { return _salearea_name; }
            set { _salearea_name = value; }
        }
        
        public string salearea_memo
        {
            get { return _salearea_memo; }
            set { _salearea_memo = value; }
        }
        /// <summary>
        /// Three independent printer slots; nothing checks that they differ or that they are filled
        /// in order.
        /// </summary>
        public string print_no1
        {
            get { return _print_no1; }
            set { _print_no1 = value; }
        }
        public string print_no2
        {
            get { return _print_no2; }
            set { _print_no2 = value; }
        }
        public string print_no3
        {
            get { return _print_no3; }
            set { _print_no3 = value; }
        }
        public int? last_change
        {
            get { return _last_change; }
            set { _last_change = value; }
        }

        public string branch_name { get; set; }
    }
}
