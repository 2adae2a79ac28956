/*
 * Opens a cash drawer through native POSDLL.dll kick-out calls and hands out one shared instance
 * through GetCashdarwer. Initialize, Close and OpenDrawerAndWaitForClose do nothing and return 0,
 * so OpenDrawer is the only call that reaches the hardware.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TalriFen
{
    namespace EVNOVIA
    {
        internal class EvnoViaCashDrawer : CashDrawer
        {
            #region OPOS wrapper

            [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int POS_KickOutDrawer(int nID, int nOnTimes, int nOffTimes);
            
            #endregion
            #region public method
            /// <summary>
            /// devNo is ignored: the first call creates the instance, and every later call returns
            /// that same object.
            /// </summary>
            public static EvnoViaCashDrawer GetCashdarwer(int devNo)
            {
                if (_cashDrawer == null)
                {
                    _cashDrawer = new EvnoViaCashDrawer();
                }
                return _cashDrawer;
            }

            public static List<string> GetAllCashDrawers()
            {
                List<string> names = new List<string>();
                names.Add("Cashdrawer1");
                
                return names;
            }
            #endregion
            #region ctors
            private EvnoViaCashDrawer()
            {
            }
            #endregion //ctors
            #region Device impl
            public override int Initialize()
            {
                return 0;
            }

            public override int Close()
            {
                return 0;
            }
            #endregion
            #region CashDrawer impl
            public override int OpenDrawer()
            {
                // Kicks drawer 0 first and tries drawer 1 only if drawer 0 did not report
                // POS_SUCCESS. For example, if drawer 0 returns 1001, _resultCode becomes 0. If
                // drawer 0 fails and drawer 1 returns 1001, _resultCode becomes 1001, which the
                // next line turns into 0.
                _resultCode = (POS_SUCCESS == POS_KickOutDrawer(0, 100, 80) ? 0 : POS_KickOutDrawer(1, 100, 80));
                // Turns the driver's POS_SUCCESS into 0 and passes any other code through
                // unchanged; a 0 from the first branch stays 0.
                return _resultCode = (POS_SUCCESS == _resultCode ? 0 : _resultCode);
            }
            
            public override int OpenDrawerAndWaitForClose(int beepTimeout, int beepFrequency, int beepDuration, int beepDelay)
            {
                return 0;
            }
            #endregion

            #region Fields
            static EvnoViaCashDrawer _cashDrawer;
            #endregion
        }
    }
}
