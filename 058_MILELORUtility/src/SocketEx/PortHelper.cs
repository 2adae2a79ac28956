/*
 * Finds a free local port by scanning downward from a fixed start, checking each candidate against
 * a fresh snapshot of the ports used by TCP listeners, UDP listeners and the local ends of TCP
 * connections.
 */
using System.Net.NetworkInformation;
using System.Net;
using System.Collections;
using System.Collections.Generic;
using System;

namespace MILELOR.Utility.SocketEx
{

    public class PortHelper
    {
        /// <summary>
        /// Returns the first free port from 60000 down to 1000, or -1 when none is free or the scan
        /// throws; for example, with 60000 and 59999 in use it returns 59998.
        /// </summary>
        public static int GetPort()
        {
            int res = -1;
            int StartPort = 60000;
            try
            {
                // Each candidate goes through PortIsAvailable, which takes a new snapshot, so the
                // cost grows with the number of busy ports skipped.
                for (int port = StartPort; port >= 1000; port--)
                {
                    if (PortIsAvailable(port))
                    {
                        res = port;
                        break;
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PortHelper), ex);
            }
            return res;
        }


        /// <summary>
        /// The list can hold the same port more than once and ignores which local address it is
        /// bound to.
        /// </summary>
        public static IList PostIsUsed()
        {
            IPGlobalProperties iproperties = IPGlobalProperties.GetIPGlobalProperties();
            IPEndPoint[] activeTcpListeners = iproperties.GetActiveTcpListeners();
            IPEndPoint[] actUdpListeners = iproperties.GetActiveUdpListeners();
            TcpConnectionInformation[] activeTcpConns = iproperties.GetActiveTcpConnections();
            IList list = new ArrayList();

            foreach (IPEndPoint ipendPoint in activeTcpListeners)
            {
                list.Add(ipendPoint.Port);
            }
            foreach (IPEndPoint ipendPoint in actUdpListeners)
            {
                list.Add(ipendPoint.Port);
            }
            foreach (TcpConnectionInformation ipendPoint in activeTcpConns)
            {
                list.Add(ipendPoint.LocalEndPoint.Port);
            }
            return list;
        }


        /// <summary>
        /// Linear scan of the snapshot; an empty list yields true, and the answer holds only for
        /// the moment the snapshot was taken.
        /// </summary>
        public static bool PortIsAvailable(int port)
        {
            bool res = true;

            IList list = PostIsUsed();
            foreach (int p in list)
            {
                if (p == port)
                {
                    res = false;
                    break;
                }
            }


            return res;
        }


    }
}
