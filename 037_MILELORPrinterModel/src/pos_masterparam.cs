/*
 * Holds search and paging input: sortid, sechkey, pageIndex and pageSize, each a plain property
 * over its own field.
 */
using MILELOR.DMSFrame.Entity;
using MILELOR.DMSFrame.Entity.Attributes;

namespace MILELOR.Printer.Model
{
    public class pos_masterparam
    {
        private int _sortid;
        public int sortid
        {
            get { return this._sortid; }
            set { this._sortid = value; }
        }
        private string _sechkey;
        public string sechkey
        {
            get { return this._sechkey; }
            set { this._sechkey = value; }
        }
        private int _pageIndex;
        /// <summary>
        /// pageIndex and pageSize are non-nullable ints defaulting to 0; no range or page-base
        /// check is made here.
        /// </summary>
        public int pageIndex {
            get { return this._pageIndex; }
            set { this._pageIndex = value; }
        }
        private int _pageSize;
        public int pageSize
        {
            get { return this._pageSize; }
            set { this._pageSize = value; }
        }

    }
}
