/*
 * Plain settable data holder with two boolean flags, a decimal starting at zero and a message
 * string.
 */
namespace MILELOR.Cloud.POS.Device {
    public class ScaleResult {
        public bool bstate {
            get;
            set;
        }

        private decimal d = 0;
        public decimal deckg {
            get { return d; }
            set { d = value; }
        }

        public string errMsg {
            get;
            set;
        }

        /// <summary>
        /// Starts true, whereas bstate defaults to false until assigned.
        /// </summary>
        public bool bResult { get; set; } = true;
    }
}
