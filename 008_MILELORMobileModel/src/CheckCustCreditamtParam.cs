/*
 * Groups a nullable soft id with one SaleItemCreditamt record, so that a credit-amount check
 * carries both in a single object. Both properties start as null until they are assigned.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class CheckCustCreditamtParam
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


        /// <summary>
        /// The setter stores the caller's object reference, not a copy, so later changes to that
        /// SaleItemCreditamt show through creditamt_item.
        /// </summary>
        private SaleItemCreditamt creditamtItem;

        public SaleItemCreditamt creditamt_item
        {
            get
            {
                return this.creditamtItem;
            }
            set
            {
                this.creditamtItem = value;
            }
        }
    }
}
