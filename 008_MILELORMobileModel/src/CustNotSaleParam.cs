/*
 * Carries a nullable soft id, a sup_no string and a list of item numbers as one parameter object.
 * Each property reads and writes its own private field with no checks.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class CustNotSaleParam
    {
        private System.Nullable<int> softId;
        public System.Nullable<int> softid
        {
            get
            {
                return this.softId;
            }
            set
            {
                this.softId = value;
            }
        }

        private string supNo;
        public string sup_no
        {
            get
            {
                return this.supNo;
            }
            set
            {
                this.supNo = value;
            }
        }

        /// <summary>
        /// The list starts as null, not empty, so readers must check for null before iterating. The
        /// setter stores the caller's list itself.
        /// </summary>
        private List<string> itemNos;
        public List<string> item_no
        {
            get
            {
                return this.itemNos;
            }
            set
            {
                this.itemNos = value;
            }
        }
    }
}
