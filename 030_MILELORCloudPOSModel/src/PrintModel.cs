namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Outcome of a print call: success flag, message text, and a count in total.
    /// </summary>
    public class PrintModel
    {
        public virtual bool boolReturn { get; set; }

        public virtual string message { get; set; }

        public virtual int total { get; set; }

        public PrintModel()
        {
        }
    }
}
