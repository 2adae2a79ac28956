/*
 * Hosts the WCF Service1 type over HTTP and turns its state into a status message. StartSrv builds
 * the base address, shuts down any earlier host, then creates and opens a new one. It returns
 * success and puts either the address or the exception text in errMsg. GetSrvState reads the same
 * shared host field.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;
using MILELOR.Mobile.Srv;

namespace MILELOR.Mobile.Frm
{
    public class SrvProxy
    {
        private ServiceHost host = null;
        public bool StartSrv(string strAddr, int port, ref string errMsg)
        {
            bool ret = false;
            try
            {
                string sbBaseAdd = string.Format("http://{0}:{1}/Service1",strAddr,port);

                if (host != null)
                {
                    // A faulted host cannot be closed gracefully, so it is aborted. Otherwise
                    // Close releases the old listener before a new host takes the address.
                    if (host.State == CommunicationState.Faulted)
                    {
                        host.Abort();
                    }
                    else
                    {
                        host.Close();
                    }
                }

                host = new ServiceHost(typeof(Service1), new Uri(sbBaseAdd));

                host.Open();

                errMsg = sbBaseAdd;
                ret = true;
            }
            catch (Exception exp)
            {
                ret = false;
                // If Open throws, host keeps the new unopened instance, and GetSrvState reports it
                // by its state.
                errMsg = exp.Message;
            }
            return ret;
        }

        public string GetSrvState()
        {
            string strMsg = string.Empty;
            try
            {
                if (host == null)
                {
                    strMsg = "服务未正常启动";
                    return strMsg;
                }

                // Opening already counts as started, and Created counts as not started.
                switch (host.State)
                {
                    case CommunicationState.Opened:
                    case CommunicationState.Opening :
                        strMsg = "服务已启动";
                        break;
                    case CommunicationState.Created:
                    case CommunicationState.Faulted :
                        strMsg = "服务未正常启动";
                        break;
                 
                    case CommunicationState.Closed:
                    case CommunicationState.Closing :
                        strMsg = "服务已关闭";
                        break;

                }
            }
            catch (Exception exp)
            {
                strMsg = exp.Message;
            }

            return strMsg;
        }
    }
}
