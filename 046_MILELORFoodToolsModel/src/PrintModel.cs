/*
 * Plain data holder carrying a name string and a text string.
 */
namespace MILELOR.Food.Tools.Model
{
    public class PrintModel
    {
        public string model_name { get; set; }
        public string model_text { get; set; }
        /// <summary>
        /// Virtual, so derived classes can override these two members.
        /// </summary>
        public virtual bool boolReturn { get; set; }
        public virtual string message { get; set; }
    }
}
