using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.SrvProxy.PosService;

namespace BackEnd.Tests.FoodKitchenPrint
{
    /// <summary>
    /// Stands for the local Food POS server (PosSrv) on this machine, where the programs' posSrv
    /// setting points (http://127.0.0.1:8077/PosSrv): answers each request as the test says (by its
    /// pubQueryModel, or by its criteria; an empty success otherwise) and keeps the requests it got.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class LocalPosSrv : IPosSrv, IDisposable
    {
        public const string Url = "http://127.0.0.1:8077/PosSrv";
        private readonly ServiceHost host;
        private readonly bool autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
        public readonly Dictionary<pubQueryModel, string> Answers = new Dictionary<pubQueryModel, string>();
        /// <summary>Answers a request from its criteria when the kind alone does not tell (null: go on to Answers).</summary>
        public Func<pubQueryModel, string, string> Answer;
        public readonly List<KeyValuePair<pubQueryModel, string>> Requests = new List<KeyValuePair<pubQueryModel, string>>();

        public LocalPosSrv()
        {
            SetAppSetting("posSrv", Url);
            host = new ServiceHost(this, new Uri(Url));
            host.AddServiceEndpoint(typeof(IPosSrv), new BasicHttpBinding(), "");
            // Mono serves the help page over a binding that leaves a completed TransactionScope on the opening thread.
            host.Description.Behaviors.Find<ServiceDebugBehavior>().HttpHelpPageEnabled = false;
            host.Open();
            // Under Mono the HTTP request beneath a WCF call can resume on the calling thread's
            // synchronization context (System.Net's WebCompletionSource). A test thread holding the
            // WinForms one runs no message loop while it waits, so the call would never return:
            // while this server is up, no control installs that context and this thread drops it.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            if (SynchronizationContext.Current is WindowsFormsSynchronizationContext)
                SynchronizationContext.SetSynchronizationContext(null);
        }

        /// <summary>
        /// The program reads posSrv from its config; the test process has none, so it is set in the
        /// loaded configuration (Mono keeps it in its client config system; .NET in a read-only collection).
        /// </summary>
        public static void SetAppSetting(string key, string value)
        {
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null);
            PropertyInfo loaded = system?.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (loaded != null)
            {
                KeyValueConfigurationCollection settings = ((Configuration)loaded.GetValue(system)).AppSettings.Settings;
                settings.Remove(key);
                settings.Add(key, value);
            }
            else
            {
                NameValueCollection settings = ConfigurationManager.AppSettings;
                typeof(NameObjectCollectionBase).GetField("_readOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false);
                settings[key] = value;
            }
        }

        /// <summary>The requests of one kind, as the JSON criteria the program sent.</summary>
        public List<string> Sent(pubQueryModel action)
        {
            lock (Requests)
                return Requests.FindAll(r => r.Key == action).ConvertAll(r => r.Value);
        }

        public string Request(pubQueryModel action, string criteria)
        {
            lock (Requests)
                Requests.Add(new KeyValuePair<pubQueryModel, string>(action, criteria));
            string answer = Answer == null ? null : Answer(action, criteria);
            if (answer != null)
                return answer;
            return Answers.TryGetValue(action, out answer) ? answer : "{\"bResult\":true,\"LstResult\":[]}";
        }

        public string GetDate()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public void ActiveUserMonitoring(MILELOR.Food.Model.Token.log_posverModel log)
        {
        }

        public string Test(string sinput)
        {
            return sinput;
        }

        public void Dispose()
        {
            host.Close();
            WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
        }
    }
}
