/*
 * Gathers print values (print_no, print_name, print_text, print_status, temp_type) with a nullable
 * softid and temp_len, and derives from PagingEntity; each property only stores what it is given.
 */
using System.Data.SqlClient;
using MILELOR.DMSFrame.Entity.Attributes;
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Printer.Model
{
    public class bi_printinfoParam : PagingEntity
    {
        private int? _softid;
        /// <summary>
        /// int? so a missing softid is null, kept apart from 0.
        /// </summary>
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        private string _print_no;
        public string print_no
        {
            get { return _print_no; }
            set { _print_no = value; }
        }

        private string _print_name;
        public string print_name
        {
            get { return _print_name; }
            set { _print_name = value; }
        }

        private string _print_text;
        public string print_text
        {
            get { return _print_text; }
            set { _print_text = value; }
        }

        private string _print_status;
        public string print_status
        {
            get { return _print_status; }
            set { _print_status = value; }
        }

        private string _temp_type;
        public string temp_type
        {
            get { return _temp_type; }
            set { _temp_type = value; }
        }

        private int? _temp_len;
        /// <summary>
        /// temp_len is also int?; null means unset, and no range is checked, so a negative length
        /// is stored as given.
        /// </summary>
        public int? temp_len
        {
            get { return _temp_len; }
            set { _temp_len = value; }
        }
    }

}
