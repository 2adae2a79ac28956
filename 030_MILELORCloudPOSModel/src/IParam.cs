/*
 * Serializable paging state held in overridable virtual properties; no setter checks ranges, so
 * zero or negative values are stored as given.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
   [Serializable]
    public class IParam
    {


        /// <summary>
        /// The defaults are index 1, size 1 and count 0 until set.
        /// </summary>
        private int _pageIndex = 1;
        public virtual int iPageIndex
        {
            get { return _pageIndex; }
            set { _pageIndex = value; }
        }

        private int _pageSize = 1;
        public virtual int iPageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        private int _pageCount = 0;
        public virtual int iPageCount
        {
            get { return _pageCount; }
            set { _pageCount = value; }
        }
    }
}
