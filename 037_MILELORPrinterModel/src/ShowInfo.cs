/*
 * Pairs a success flag with an error message; the two-argument constructor sets both, the empty
 * one leaves defaults.
 */
namespace MILELOR.Printer.Model
{
    public class ShowInfo
    {
        public ShowInfo()
        { }
        public ShowInfo(bool result, string errMsg)
        {
            this.result = result;
            this.errMsg = errMsg;
        }

        public bool result { get; set; }
        public string errMsg { get; set; }
    }
}
