// The central-service replacement's program: opens its store (CentralService.db beside it unless the Store setting
// names another file) and hosts the service at the Address setting (http://127.0.0.1:8096/): 036's posSvr.IService at
// Service.svc (the Cloud programs' Service and VipService settings, 009's and 031's Service) and 039's IImService at
// ImService.svc. It serves until it is stopped.
using System;
using System.Configuration;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Xml;
using MILELOR.Cloud.POS.BLL.posSvr;
using MILELOR.Import.BLL.ImportSvr;

namespace CentralService
{
    public static class Program
    {
        public static void Main()
        {
            ServiceHost host = Start(ConfigurationManager.AppSettings["Address"] ?? "http://127.0.0.1:8096/",
                string.IsNullOrEmpty(ConfigurationManager.AppSettings["Store"]) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CentralService.db") : ConfigurationManager.AppSettings["Store"]);
            Console.WriteLine("中心服务已启动: " + host.BaseAddresses[0] + "Service.svc, " + host.BaseAddresses[0] + "ImService.svc");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Opens the store and the service host (the tests start the service through this too).</summary>
        public static ServiceHost Start(string address, string storeFile)
        {
            CentralPosService.Store = new Store(storeFile);
            ServiceHost host = new ServiceHost(typeof(CentralPosService), new Uri(address));
            host.AddServiceEndpoint(typeof(IService), Binding(), "Service.svc");
            host.AddServiceEndpoint(typeof(IImService), Binding(), "ImService.svc");
            // Mono serves the help page over a binding that leaves a completed TransactionScope on the opening thread.
            host.Description.Behaviors.Find<ServiceDebugBehavior>().HttpHelpPageEnabled = false;
            host.Open();
            return host;
        }

        /// <summary>A binding for one endpoint: under Mono, endpoints that share a binding listen at the first one's address only.</summary>
        private static BasicHttpBinding Binding()
        {
            return new BasicHttpBinding
            {
                MaxReceivedMessageSize = 256548536,
                ReaderQuotas = new XmlDictionaryReaderQuotas { MaxArrayLength = int.MaxValue, MaxStringContentLength = int.MaxValue }
            };
        }
    }
}
