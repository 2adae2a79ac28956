/*
 * Holds three strings behind the properties db, serviceAdURL and dbClearround, each stored in its
 * own field and passed through unchanged.
 */
namespace MILELOR.Mobile.Model
{
    public class GGAddrResult
    {
        /// <summary>
        /// The field names do not match the properties: dtGG backs db, dtLS backs serviceAdURL, and
        /// dtGCL backs dbClearround.
        /// </summary>
        string dtGG;
        string dtLS;
        string dtGCL;
        public string db
        {
            get
            {
                return dtGG;
            }
            set
            {
                dtGG = value;
            }
        }
        public string serviceAdURL
        {
            get
            {
                return dtLS;
            }
            set
            {
                dtLS = value;
            }
        }
        public string dbClearround
        {
            get
            {
                return dtGCL;
            }
            set
            {
                dtGCL = value;
            }
        }
    }
}
