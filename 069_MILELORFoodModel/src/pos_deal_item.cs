/*
 * Names one item of a deal by deal_no, jh_no, item id and item name. The class is marked
 * [Serializable] so it can pass through .NET serialization, and each public property wraps its own
 * private field.
 */
using System;

namespace MILELOR.Food.Model
{
    [Serializable]
    public class pos_deal_item
    {
        /// <summary>
        /// Copied from SysParam.softId at construction; as an int it is a value copy, so later
        /// changes to SysParam leave existing instances unchanged.
        /// </summary>
        private int _softid = SysParam.softId;
        private string _deal_no;
        private string _jh_no;
        private int _item_id;
        private string _item_name;

        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        public string deal_no
        {
            get { return _deal_no; }
            set { _deal_no = value; }
        }
        public string jh_no
        {
            get { return _jh_no; }
            set { _jh_no = value; }
        }

        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
    }
}
