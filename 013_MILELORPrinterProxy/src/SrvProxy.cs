/*
 * Hosts the PrintSrv WCF service over HTTP and checks whether a remote TCP endpoint accepts
 * connections. StartSrv and StartPrintSrv each build a base URL from host and port and open a
 * ServiceHost for PrintSrv. Each reports through the ref errMsg either the opened address or the
 * exception text, and the bool result says which. StartSrv adds a BasicHttpBinding endpoint and
 * HTTP GET metadata itself, while StartPrintSrv opens a bare host. Telnet connects, closes and
 * logs failures instead of throwing.
 */
using System;
using MILELOR.Printer.WcfSrv;
using System.ServiceModel;
using System.ServiceModel.Description;
using MILELOR.Utility;
namespace MILELOR.Printer.Proxy
{
    public class SrvProxy
    {
        /// <summary>
        /// Set only by StartSrv and null until then.
        /// </summary>
        ServiceHost host = null;
        

        public bool StartSrv(string strAddr, int port, ref string errMsg)
        { 
            bool ret = false;
            try
            {
                string addr = string.Format("http://{0}:{1}/BwPrinterSrv", strAddr, port);
                Uri srvaddr = new Uri(addr);
                // The opened host is kept in the field so that it stays reachable.
                host = new ServiceHost(typeof(PrintSrv), new Uri[] { srvaddr });
                ContractDescription cd = new ContractDescription("bwPrint");
                ServiceEndpoint ep = new ServiceEndpoint(cd);

                // The endpoint address is relative, so it resolves under the base address above.
                ServiceEndpoint se = host.AddServiceEndpoint(typeof(IPrintSrv), new BasicHttpBinding(),
                     "bwPrintSrvBinding");

                ServiceMetadataBehavior smb = new ServiceMetadataBehavior();

                // Clients can fetch the service metadata with an HTTP GET on the base address.
                smb.HttpGetEnabled = true;

                host.Description.Behaviors.Add(smb);
                host.Open();
                errMsg = addr;
                ret = true;
            }
            catch (Exception ex)
            {
                ret = false;
                errMsg = ex.Message;
            }
            


            return ret;
        }

        public bool StartPrintSrv(string strAddr, int port, ref string errMsg)
        {
            bool ret = false;
            try 
            {
                string addr = string.Format("http://{0}:{1}/PrintSrv", strAddr, port);
                Uri srvaddr = new Uri(addr);
                // This host is a local variable, so the field set by StartSrv is not touched.
                ServiceHost host = new ServiceHost(typeof(PrintSrv), new Uri[] { srvaddr });
                // It must be captured before Open so that it can be restored afterwards.
                System.Transactions.Transaction current = System.Transactions.Transaction.Current;
                host.Open();                
                // Mono's Open leaves a transaction of its own as the calling thread's ambient one
                // (.NET's leaves it as it was); every SQLite connection the thread opened after it
                // would enlist and lock the database. The caller's is put back.
                System.Transactions.Transaction.Current = current;
                errMsg = addr;
                ret = true;

            }
            catch(Exception ex)
            {
                ret = false;
                errMsg = ex.Message;

            }
            return ret;
        }

        public static bool Telnet(string ipAddr, int port)
        {
            bool ret = false;
            try
            {
                // Parse throws on a malformed address, and an IPv6 address does not match the
                // InterNetwork socket, so both cases end in the catch with a false result.
                System.Net.IPEndPoint point = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(ipAddr), port);
                using (System.Net.Sockets.Socket s = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp))
                {
                s.SendTimeout = 2000;
                s.ReceiveTimeout = 2000;
                s.Connect(point);
                s.Close();
                }
                
                ret = true;
            }
            catch (Exception ex)
            {
                ret = false;
                // Failures are only written to the debug log, and callers see just false.
                Log.WriteDebug(typeof(SrvProxy), ex.ToStringEx());
            }
            return ret;
        }
    }
}
