/*
 * Holds a set of query values as plain public properties. Each property is backed by a private
 * field with no validation, conversion or side effects, so whatever a caller assigns is read back
 * unchanged. softid is nullable and reads null until set, the strings read null, and the two
 * paging integers read 0.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class ItemDiscountBarcodeParam
    {
        private Nullable<Int32> _softid;
        private String _sheetNo;
        private String _zkmNo;
        private String _zkBarcode;
        /// <summary>
        /// Neither paging field is range-checked, so zero, negative or very large values pass
        /// through untouched and their meaning is decided by whoever reads this object.
        /// </summary>
        private int _pageIndex;
        private int _pageSize;

        public Nullable<Int32> softid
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

        public String sheetNo
        {
            get
            {
                return _sheetNo;
            }
            set
            {
                _sheetNo = value;
            }
        }

        public String zkmNo
        {
            get
            {
                return _zkmNo;
            }
            set
            {
                _zkmNo = value;
            }
        }

        public String zkBarcode
        {
            get
            {
                return _zkBarcode;
            }
            set
            {
                _zkBarcode = value;
            }
        }

        public int pageIndex
        {
            get
            {
                return _pageIndex;
            }
            set
            {
                _pageIndex=value;
            }
        }

        public int pageSize
        {
            get
            {
                return _pageSize;
            }
            set
            {
                _pageSize = value;

            }
        }
    }
}
