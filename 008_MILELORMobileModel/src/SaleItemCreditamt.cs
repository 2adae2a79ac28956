/*
 * Holds the data for one sheet in a credit check: the reviewing operator's login id, the customer
 * number, the sheet number and the sheet amount. It reaches CheckCustCreditamtParam through
 * creditamt_item. All string fields start as null, and sheet_amt starts at 0.
 */
namespace MILELOR.Mobile.Model
{
    public class SaleItemCreditamt
    {
        
        private string loginOperId;

        /// <summary>
        /// 审核人
        /// </summary>
        public string login_oper_id
        {
            get
            {
                return this.loginOperId;
            }
            set
            {
                this.loginOperId = value;
            }
        }


        private string custNo;

        public string cust_no
        {
            get
            {
                return this.custNo;
            }
            set
            {
                this.custNo = value;
            }
        }
        private string sheetNo;

        public string sheet_no
        {
            get
            {
                return this.sheetNo;
            }
            set
            {
                this.sheetNo = value;
            }
        }
        /// <summary>
        /// A decimal keeps currency amounts without binary rounding, and no range check is made
        /// here.
        /// </summary>
        private decimal sheetAmt;

        public decimal sheet_amt
        {
            get
            {
                return this.sheetAmt;
            }
            set
            {
                this.sheetAmt = value;
            }
        }

    }




}
