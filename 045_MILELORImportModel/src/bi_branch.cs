/*
 * Describes one branch entry as a serializable set of properties, each backed by a private field
 * with no validation. softid is a non-nullable int and starts at 0, while every string property
 * starts as null, so a consumer cannot tell an unset string from one explicitly set to null.
 */
using System;

namespace MILELOR.Import.Model
{
    /// <summary>
    /// Because the type is [Serializable], field-based serializers write the private underscore
    /// fields, so their names and types are part of the serialized shape.
    /// </summary>
    [Serializable]
    public class bi_branch
    {
        /// <summary>
        /// softid being int means an unset value reads as 0, not null, unlike UserInfo.iSoftid,
        /// which is int?.
        /// </summary>
        private int _softid;
        public int softid
        {
            set { this._softid = value; }
            get { return this._softid; }
        }
        private string _branch_no;
        public string branch_no
        {
            set { this._branch_no = value; }
            get { return this._branch_no; }
        }
        private string _branch_name;
        public string branch_name
        {
            set { this._branch_name = value; }
            get { return this._branch_name; }
        }
        private string _parent_no;
        public string parent_no
        {
            set { this._parent_no = value; }
            get { return this._parent_no; }
        }
        private string _branch_addr;
        public string branch_addr
        {
            set { this._branch_addr = value; }
            get { return this._branch_addr; }
        }
        private string _branch_zip;
        public string branch_zip
        {
            set { this._branch_zip = value; }
            get { return this._branch_zip; }
        }
        private string _branch_tel;
        public string branch_tel
        {
            set { this._branch_tel = value; }
            get { return this._branch_tel; }
        }
        private string _branch_fax;
        public string branch_fax
        {
            set { this._branch_fax = value; }
            get { return this._branch_fax; }
        }
        private string _branch_man;
        public string branch_man
        {
            set { this._branch_man = value; }
            get { return this._branch_man; }
        }
        private string _branch_email;
        public string branch_email
        {
            set { this._branch_email = value; }
            get { return this._branch_email; }
        }
        private string _branch_status;
        public string branch_status
        {
            set { this._branch_status = value; }
            get { return this._branch_status; }
        }
    }
}
