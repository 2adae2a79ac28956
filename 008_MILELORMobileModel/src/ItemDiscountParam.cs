/*
 * Carries filter and paging values as independent public properties, each a direct pass-through to
 * its private field with no checks or cross-field rules. Nothing here relates beginDate to
 * endDate, ties a flag to a set of allowed values or requires any property to be set. An untouched
 * instance reports null for softid and for every string, and 0 for both paging integers.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class ItemDiscountParam
    {
        private Nullable<Int32> _softid;
        private String _sheetNo;
        /// <summary>
        /// Dates are kept as raw strings rather than DateTime, so no parsing or format check
        /// happens here; an empty or malformed date string is stored as given and any
        /// interpretation falls to the reader.
        /// </summary>
        private String _beginDate;
        private String _endDate;
        /// <summary>
        /// pageIndex and pageSize are plain ints with no lower bound, so 0 is both the default and
        /// an accepted value.
        /// </summary>
        private int _pageIndex;
        private int _pageSize;
        private String _branchNo;
        private String _number;
        private String _barcode;
        private String _name;
        /// <summary>
        /// displayFlag and useFlag are free strings, not bool or enum, so any text, including null
        /// or empty, is accepted.
        /// </summary>
        private String _displayFlag;
        private String _useFlag;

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

        public String beginDate
        {
            get
            {
                return _beginDate;
            }
            set
            {
                _beginDate = value;
            }
        }

        public String endDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                _endDate = value;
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
                _pageIndex = value;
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

        public String branchNo
        {
            get
            {
                return _branchNo;
            }
            set
            {
                _branchNo =value;
            }
        }

        public String number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
            }
        }


        public String barcode
        {
            get
            {
                return _barcode;
            }
            set
            {
                _barcode = value;
            }
        }
        

        public String name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public String displayFlag
        {
            get
            {
                return _displayFlag;
            }
            set
            {
                _displayFlag = value;
            }
        }

        public String useFlag
        {
            get
            {
                return _useFlag;
            }
            set
            {
                _useFlag=value;
            }
        }
    }
}
