/*
 * Holds a result to pass back: an ID, a boolean and an integer outcome, a message, an isChageGuid
 * flag and a list of message strings. Each property reads and writes its own private field with no
 * checks.
 */
using System.Collections.Generic;
using Microsoft.Web.Administration;

namespace MILELOR.IISMgr
{
    public class SiteReturnResult
    {
        private int _id;
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        private bool _boolReturn;

        public bool boolReturn
        {
            get { return _boolReturn; }
            set { _boolReturn = value; }
        }

        private int _intReturn;
        public int intReturn
        {
            get { return _intReturn; }
            set { _intReturn = value; }
        }

        private string _message;
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }

        private bool _isChageGuid;
        public bool isChageGuid
        {
            get { return _isChageGuid; }
            set { _isChageGuid = value; }
        }

        /// <summary>
        /// The field has no initializer, so msgList stays null until a caller assigns a list.
        /// </summary>
        private List<string> _mstList;
        public List<string> msgList
        {
            get { return _mstList; }
            set { _mstList = value; }
        }
    }
}
