/*
 * Generic envelope that pairs a typed payload tResult with a bool, an int, an ID and three message
 * strings, all as unchecked get/set pairs. A new instance reads false, 0, default(T) and null
 * until it is filled. Nothing links the fields, so boolReturn can disagree with errmessage or
 * intReturn.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class SelReturnResult<T>
    {
       
        private Int32 _ID;
        private bool _boolReturn;
        /// <summary>
        /// default(T) is null for reference types and zero-valued for value types, so a caller
        /// cannot tell an unset tResult from one deliberately set to that default.
        /// </summary>
        private T _tResult;
        private Int32 _intReturn;
        private String _message;
        private String _message2;
        private String _errmessage;
        public Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }
        public bool boolReturn
        {
            get
            {
                return _boolReturn;
            }
            set
            {
                _boolReturn = value;
            }
        }
        public T tResult
        {
            get
            {
                return _tResult;
            }
            set
            {
                _tResult = value;
            }
        }
        public Int32 intReturn
        {
            get
            {
                return _intReturn;
            }
            set
            {
                _intReturn = value;
            }
        }

        public String message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
            }
        }

        public String message2
        {
            get
            {
                return _message2;
            }
            set
            {
                _message2 = value;
            }
        }

        public String errmessage
        {
            get
            {
                return _errmessage;
            }
            set
            {
                _errmessage = value;
            }
        }
    }
}
