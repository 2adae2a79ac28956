// FrmDealOff1 (Cloud POS): the hand-over screen (交班交款) the sale screens open with the cash the
// cashier counted (019 FrmMainFood/FrmMainMilkTea, 043, 003, 055, 064 FrmMain family). It is
// FrmDealOffNew under the name those callers give it: the same constructors (with or without the
// counted cash), and OK once the shift is handed over.
namespace MILELOR.Cloud.POS.Pub
{
    public class FrmDealOff1 : FrmDealOffNew
    {
        public FrmDealOff1()
        {
        }

        public FrmDealOff1(decimal factAmt) : base(factAmt)
        {
        }
    }
}
