/*
 * Carries optional values as plain get/set properties with no validation, so every string starts
 * null and softid starts null rather than 0.
 */
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    public class SechParam
    {
        /// <summary>
        /// Nullable, so a caller can leave softid unset and tell that apart from an explicit 0.
        /// </summary>
        int? _softid;
        public int? softid
        {
            set { this._softid = value; }
            get { return this._softid; }
        }
        string _querType;
        public string querType
        {
            set { this._querType = value; }
            get { return this._querType; }
        }
        string _querValue;
        public string querValue
        {
            set { this._querValue = value; }
            get { return this._querValue; }
        }
        string _branchNo;
        public string branchNo
        {
            set { this._branchNo = value; }
            get { return this._branchNo; }
        }
        string _company;
        public string company
        {
            set { this._company = value; }
            get { return this._company; }
        }
    }
}
