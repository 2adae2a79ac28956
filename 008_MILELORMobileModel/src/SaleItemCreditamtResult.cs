/*
 * Returns the outcome of a credit check as a free-form data string plus two decimal amounts,
 * credit_amt and arrears_amt. No comparison between the two amounts is made here, so callers work
 * out any remaining credit themselves.
 */
using MILELOR.Utility;



namespace MILELOR.Mobile.Model
{
    public class SaleItemCreditamtResult
    {
        /// <summary>
        /// This starts as null until it is set.
        /// </summary>
        private string resultData;

        public string data
        {
            get
            {
                return this.resultData;
            }
            set
            {
                this.resultData = value;
            }
        }

        private decimal creditAmt;
        public decimal credit_amt
        {
            get
            {
                return this.creditAmt;
            }
            set
            {
                this.creditAmt = value;
            }
        }

        private decimal arrearsAmt;
        public decimal arrears_amt
        {
            get
            {
                return this.arrearsAmt;
            }
            set
            {
                this.arrearsAmt = value;
            }
        }

    }
}
