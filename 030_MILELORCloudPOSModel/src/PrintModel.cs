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

        // Template name and shown text, as 046's PrintModel holds them (042 FrmPrintZKM lists its templates with them).
        public string model_name { get; set; }

        public string model_text { get; set; }

        public PrintModel()
        {
        }
    }
}
