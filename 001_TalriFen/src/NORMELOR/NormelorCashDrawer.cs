/*
 * Wraps an OPOS cash drawer as a CashDrawer and keeps at most one shared instance for each of
 * device numbers 1 and 2, each bound to a fixed OPOS device name. Callers get an instance from
 * GetCashDrawer and must call Initialize to open, claim and enable the device before the other
 * calls. Close disables, releases and closes it. Each operation stores the OPOS result code in
 * _resultCode and returns it.
 */
using POS.Devices;

namespace TalriFen.NORMELOR
{
    public class NormelorCashDrawer : CashDrawer
    {
        private const string CashDrawer1 = "BizerbaCashDrawer1";
        private const string CashDrawer2 = "BizerbaCashDrawer2";
        private OPOSCashDrawer _cashDrawer;
        private string _name;
        private static NormelorCashDrawer _cashdrawer1;
        private static NormelorCashDrawer _cashdrawer2;

        /// <summary>
        /// Any devNo other than 1 or 2 returns null. Repeated calls with the same number return the
        /// same object, which is created on the first call.
        /// </summary>
        public static NormelorCashDrawer GetCashDrawer(int devNo)
        {
            NormelorCashDrawer cd = null;
            if (devNo == 1)
            {
                cd = _cashdrawer1 ?? (_cashdrawer1 = new NormelorCashDrawer(CashDrawer1));
            }
            if (devNo == 2)
            {
                cd = _cashdrawer2 ?? (_cashdrawer2 = new NormelorCashDrawer(CashDrawer2));
            }
            return cd;
        }

        public static System.Collections.Generic.List<string> GetAllCashDrawers()
        {
            // A new list with the same two fixed labels is built on every call.
            var cashdrawers = new System.Collections.Generic.List<string>();
            cashdrawers.Add("CashDrawer1");
            cashdrawers.Add("CashDrawer2");
            return cashdrawers;
        }

        private NormelorCashDrawer(string name)
        {
            _name = name;
        }

        public override int Initialize()
        {
            _cashDrawer = new OPOSCashDrawerClass();
            _cashDrawer.Open(_name);
            // The claim is only attempted when Open succeeded. The returned code comes from the
            // last OPOS call, which sets DeviceEnabled.
            if (_cashDrawer.ResultCode == (int)OPOS_Constants.OPOS_SUCCESS)
                _cashDrawer.ClaimDevice(1000);
            _cashDrawer.DeviceEnabled = true;
            return _resultCode = _cashDrawer.ResultCode;
        }


        public bool DrawerOpened()
        {
            // Requires Initialize to have run, since _cashDrawer is only assigned there.
            return _cashDrawer.DrawerOpened;
        }

        public override int OpenDrawer()
        {
            // An already open drawer is not opened again, so the returned code then reflects the
            // previous OPOS call.
            if (!_cashDrawer.DrawerOpened)
                _cashDrawer.OpenDrawer();
            return _resultCode = _cashDrawer.ResultCode;
        }

        public override int OpenDrawerAndWaitForClose(int beepTimeout,int beepFrequency, int beepDuration, int beepDelay)
        {
            if (!_cashDrawer.DrawerOpened)
            {
                _cashDrawer.OpenDrawer();
                // Waits only when the open command succeeded and the device reports the drawer
                // open. The beep arguments go straight to WaitForDrawerClose.
                if (_cashDrawer.ResultCode == (int)OPOS_Constants.OPOS_SUCCESS)
                    if (_cashDrawer.DrawerOpened)
                        _cashDrawer.WaitForDrawerClose(beepTimeout, beepFrequency, beepDuration, beepDelay);
            }
            return _resultCode = _cashDrawer.ResultCode;
        }

        public override int Close()
        {
            if (_cashDrawer != null)
            {
                _cashDrawer.DeviceEnabled = false;
                _cashDrawer.ReleaseDevice();
                _cashDrawer.Close();
            }
            // Without an initialized device, Close reports success.
            return _cashDrawer == null ? (int)OPOS_Constants.OPOS_SUCCESS : _cashDrawer.ResultCode;
        }


    }
}
