/*
 * Holds one menu entry's values, softid, menu_id, menu_name, menu_flag, menu_type, only_id and
 * grant_string, each in a private field behind a property that stores and returns it unchanged.
 */
namespace MILELOR.Mobile.Model
{
    public class yd_sys_t_menu_i
    {
        /// <summary>
        /// A plain int, so a new instance reports 0 and cannot mark softid as missing, while the
        /// strings all start null.
        /// </summary>
        private int _softid;
        private string _menu_id;
        private string _menu_name;
        private string _menu_flag;
        /// <summary>
        /// menu_flag and menu_type accept any string, and no set of allowed values is enforced.
        /// </summary>
        private string _menu_type;
        private string _only_id;
        private string _grant_string;

        public int softid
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

        public string menu_id
        {
            get
            {
                return _menu_id;
            }
            set
            {
                _menu_id = value;
            }
        }

        public string menu_name
        {
            get
            {
                return _menu_name;
            }
            set
            {
                _menu_name = value;
            }
        }

        public string menu_flag
        {
            get
            {
                return _menu_flag;
            }
            set
            {
                _menu_flag = value;
            }
        }

        public string menu_type
        {
            get
            {
                return _menu_type;
            }
            set
            {
                _menu_type = value;
            }
        }

        public string only_id
        {
            get
            {
                return _only_id;
            }
            set
            {
                _only_id = value;
            }
        }

        /// <summary>
        /// grant_string is stored as one string, and nothing here splits, parses or checks it
        /// against menu_id.
        /// </summary>
        public string grant_string
        {
            get
            {
                return _grant_string;
            }
            set
            {
                _grant_string = value;
            }
        }
    }
}
