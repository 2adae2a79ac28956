using System.Linq;

namespace TalriFen
{
    /// <summary>
    /// Base for every device. Subclasses are handed out as one shared static instance per vendor
    /// class, so ResultCode and ResultString are shared by every caller that asks for that device.
    /// </summary>
    public abstract class Device
    {
        /**************************************************************************
         * ERROR CODES
         **************************************************************************/
        protected const int POS_SUCCESS = 1001;
        /// <summary>
        /// Native status codes that some vendor calls return. Wrappers map POS_SUCCESS to 0 before
        /// returning, so callers see 0 for success.
        /// </summary>
        protected const int POS_FAIL = 1002;

        /**************************************************************************
         * METHODS
         **************************************************************************/
        /*
         * Initializes the device. Loads and connects the proper drivers.
         * 
         * @return: result code
         */
        public abstract int Initialize();

        /*
         * Closes the device - releases the claim on the driver, 
         * doesn't unload or disconnect the driver from the OPOS service.
         * 
         * @return: result code
         */
        public abstract int Close();

        /**************************************************************************
         * PROPERTIES
         **************************************************************************/
        protected int _resultCode;
        protected string _resultString;
        /// <summary>
        /// Set only by wrappers that track an open handle, so Close can skip the native close when
        /// nothing was opened.
        /// </summary>
        protected bool _isOpen;

        /*
         * A textual description of the device's driver.
         * May contain version and status information.
         */
        public string ResultString
        {
            get { return _resultString; }
        }
        /*
         * Current status of the device.
         */
        public int ResultCode
        {
            get { return _resultCode; }
        }
    }
}
