/*
 * Binds the single native entry point that every PayService call goes through.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace MILELOR.Pay
{
   public class PayDLL
    {
       /// <summary>
       /// Ansi strings, stdcall.
       /// </summary>
       [DllImport("BWSafeCore.dll", EntryPoint = "request", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
       public static extern int request(string aReqData,StringBuilder pRespond);
    }
}
