/*
 * Two plain string holders: Cmbdata pairs a name with a value, and IISPropertieParam keeps website
 * settings, including the port, as text that callers must convert themselves.
 */
namespace MILELOR.Food.Model.TransferModel
{
    public class Cmbdata
    {
        public Cmbdata()
        { }

        public string name { get; set; }
        public string value { get; set; }
    }

    public class IISPropertieParam
    {
        public IISPropertieParam()
        { }

        public string WebSiteName { get; set; }
        public string WebSitePath { get; set; }
        public string WebSiteIP { get; set; }
        public string WebSiteTCPPort { get; set; }
        public string WebSiteDefaultDoc { get; set; }
        public string ServerState { get; set; }
    }
}
