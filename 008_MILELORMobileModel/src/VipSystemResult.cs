/*
 * Models a list of VipSystemInfo entries, each carrying the strings vip_srv2_useflag and
 * vip_srv2_addr_hx and a list of strings vip_srv2_pre. Properties only store and return their
 * fields, and nothing here checks or interprets the flag or the entries.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class VipSystemResult
    {
        /// <summary>
        /// Starts null and no constructor creates it, so a caller must assign a list before adding
        /// entries.
        /// </summary>
        private List<VipSystemInfo> _vip_system_list;
        public List<VipSystemInfo> vip_system_list
        {
            get
            {
                return _vip_system_list;
            }
            set
            {
                _vip_system_list = value;
            }
        }
    }

    public class VipSystemInfo
    {
        private string _vip_srv2_useflag;
        public string vip_srv2_useflag
        {
            get
            {
                return _vip_srv2_useflag;
            }
            set
            {
                _vip_srv2_useflag = value;
            }
        }

        /// <summary>
        /// Also starts null, and any list is accepted, including one with duplicate entries.
        /// </summary>
        private  List<string> _vip_srv2_pre;
        public List<string> vip_srv2_pre
        {
            get
            {
                return _vip_srv2_pre;
            }
            set
            {
                _vip_srv2_pre = value;
            }
        }

        private string _vip_srv2_addr_hx;
        public string vip_srv2_addr_hx
        {
            get
            {
                return _vip_srv2_addr_hx;
            }
            set
            {
                _vip_srv2_addr_hx = value;
            }
        }
    }
}
