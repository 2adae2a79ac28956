/*
 * Exposes one native entry point, StartBW8Client from BW8StarterDll.dll, and returns its int
 * result unchanged.
 */
namespace MILELOR.Food.POS.Device
{
    public class Bw8Helper
    {
        [System.Runtime.InteropServices.DllImport("BW8StarterDll.dll")]
        public static extern int StartBW8Client();
    }
}
