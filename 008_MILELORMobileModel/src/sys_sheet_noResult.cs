/*
 * Holds sheet numbering values, softid, sheet_id, sheet_name, date_format, flow_num, item_ver,
 * new_sheet_no, branch_no, sheet_date, current_branch_no and sheet_value, each behind a
 * pass-through property. Nothing here builds new_sheet_no from the other values or formats
 * sheet_date with date_format. Every value starts null.
 */
namespace MILELOR.Mobile.Model
{
    public class sys_sheet_noResult
    {
        /// <summary>
        /// Nullable here, so an unset softid is null rather than 0.
        /// </summary>
        private int? _softid;
        public int? softid
        {
            get
            {
                return _softid;
            }
            set
            {
                _softid = value;
            }
        }

        private string _sheet_id;
        public string sheet_id
        {
            get
            {
                return _sheet_id;
            }
            set
            {
                _sheet_id = value;
            }
        }

        private string _sheet_name;
        public string sheet_name
        {
            get
            {
                return _sheet_name;
            }
            set
            {
                _sheet_name = value;
            }
        }

        /// <summary>
        /// A string held as given; nothing checks that date_format is a valid format pattern.
        /// </summary>
        private string _date_format;
        public string date_format
        {
            get
            {
                return _date_format;
            }
            set
            {
                _date_format = value;
            }
        }

        /// <summary>
        /// flow_num and sheet_value are nullable ints, so a caller adding 1 to a null flow_num gets
        /// null, while 41 + 1 gives 42.
        /// </summary>
        private int? _flow_num;
        public int? flow_num
        {
            get
            {
                return _flow_num;
            }
            set
            {
                _flow_num = value;
            }
        }

        private string _item_ver;
        public string item_ver
        {
            get
            {
                return _item_ver;
            }
            set
            {
                _item_ver = value;
            }
        }

        private string _new_sheet_no;
        public string new_sheet_no
        {
            get
            {
                return _new_sheet_no;
            }
            set
            {
                _new_sheet_no = value;
            }
        }

        private string _branch_no;
        public string branch_no
        {
            get
            {
                return _branch_no;
            }
            set
            {
                _branch_no = value;
            }
        }

        /// <summary>
        /// Kept as a string, not a DateTime, so parsing and validating sheet_date is left to its
        /// callers.
        /// </summary>
        private string _sheet_date;
        public string sheet_date
        {
            get
            {
                return _sheet_date;
            }
            set
            {
                _sheet_date = value;
            }
        }

        /// <summary>
        /// current_branch_no is separate from branch_no; the two can differ, and nothing here
        /// compares them.
        /// </summary>
        private string _current_branch_no;
        public string current_branch_no
        {
            get
            {
                return _current_branch_no;
            }
            set
            {
                _current_branch_no = value;
            }
        }

        private int? _sheet_value;
        public int? sheet_value
        {
            get
            {
                return _sheet_value;
            }
            set
            {
                _sheet_value = value;
            }
        }
    }
}
