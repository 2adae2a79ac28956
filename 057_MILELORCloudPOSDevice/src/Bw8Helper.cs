namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// Starts the companion help client through its native starter library, as the Food POS's
    /// Bw8Helper (026) does (019's food sale screens: the help icon).
    /// </summary>
    public class Bw8Helper
    {
        /// <summary>
        /// The library must be loadable from the process search path, or the call throws
        /// DllNotFoundException.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("BW8StarterDll.dll")]
        public static extern int StartBW8Client();
    }
}
