using System;
using System.Data.SQLite;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceProcess;
using System.Xml;
using MILELOR.Food.BLL;
using MILELOR.Food.DAL;
using MILELOR.Food.Model;
using MILELOR.Food.POSSrv;
using MILELOR.Food.Srv.BLL;
using MILELOR.Utility;

namespace MILELOR.Food.WindowsPOSSrv
{
    /// <summary>
    /// 门店餐饮服务: hosts 063's PosSrv for the Food clients (IPosSrv at http://POSSrvAddr:POSSrvPort/PosSrv, as 059's
    /// PosProxy calls it) and for the handhelds (IIOSAndroid, JSON at http://POSSrvAddr:IOSAndroidPort/IOSAndroidRequest),
    /// with the addresses from Config.xml that 025 writes. Its state goes to the message store that 025 polls (054 DalShowMsg).
    /// </summary>
    public class BWPOSSrv : ServiceBase
    {
        private ServiceHost posHost = null;
        private ServiceHost iosHost = null;

        public BWPOSSrv()
        {
            this.ServiceName = SvrManager.MainServiceName;
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                Config config = Xml.LoadConfig<Config>("Config.xml");
                // The company and branch this server serves: sys_system 1006 and 1015, read as the cache loader reads them.
                using (LoadRedis settings = new LoadRedis())
                {
                    SysParam.softId = settings.Softid;
                    SysParam.BranchNo = settings.Branch_jg;
                }
                LoadRedisHelper.InitRedis();
                BWSockerServiceHelper.Start(SysParam.softId);

                posHost = Open(new Uri("http://" + config.POSSrvAddr + ":" + config.POSSrvPort + "/PosSrv"), typeof(IPosSrv), new BasicHttpBinding
                {
                    MaxReceivedMessageSize = 256548536,
                    ReaderQuotas = new XmlDictionaryReaderQuotas { MaxArrayLength = Int32.MaxValue, MaxStringContentLength = Int32.MaxValue }
                });
                iosHost = Open(new Uri("http://" + config.POSSrvAddr + ":" + config.IOSAndroidPort), typeof(IIOSAndroid), new WebHttpBinding
                {
                    MaxReceivedMessageSize = 256548536,
                    ReaderQuotas = new XmlDictionaryReaderQuotas { MaxArrayLength = Int32.MaxValue, MaxStringContentLength = Int32.MaxValue }
                });
                ShowMsg(1, "门店餐饮服务启动成功！" + posHost.BaseAddresses[0]);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                ShowMsg(0, "门店餐饮服务启动失败，失败原因:" + ex.Message);
                throw;
            }
        }

        private static ServiceHost Open(Uri address, Type contract, System.ServiceModel.Channels.Binding binding)
        {
            ServiceHost host = new ServiceHost(typeof(PosSrv), address);
            ServiceEndpoint endpoint = host.AddServiceEndpoint(contract, binding, "");
            if (binding is WebHttpBinding)
            {
                endpoint.Behaviors.Add(new WrappedJsonBehavior());
            }
            // Mono serves the help page over a binding that leaves a completed TransactionScope on the opening thread.
            host.Description.Behaviors.Find<ServiceDebugBehavior>().HttpHelpPageEnabled = false;
            host.Open();
            return host;
        }

        protected override void OnStop()
        {
            foreach (ServiceHost host in new[] { posHost, iosHost })
            {
                try
                {
                    if (host != null)
                    {
                        host.Close();
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(GetType(), ex);
                }
            }
            BWSockerServiceHelper.Instance.Stop();
            ShowMsg(1, "门店餐饮服务已停止！");
        }

        /// <summary>
        /// 写入025轮询的服务消息(update\updata\winfoodSrv\Log.pos的bi_t_message_info)
        /// </summary>
        private static void ShowMsg(int state, string msg)
        {
            try
            {
                Directory.CreateDirectory(Path.Combine(Tl.GetBaseDirectory, "update", "updata", "winfoodSrv"));
                string path = string.Format("Data Source={0}\\update\\updata\\winfoodSrv\\Log.pos;Pooling=true;FailIfMissing=false", Tl.GetBaseDirectory);
                using (SQLiteConnection con = new SQLiteConnection(path))
                using (SQLiteCommand cmd = con.CreateCommand())
                {
                    con.Open();
                    cmd.CommandText = "create table if not exists bi_t_message_info(guid varchar(40), state int, msg text, nowdate datetime, isShow char(1));"
                        + "insert into bi_t_message_info(guid, state, msg, nowdate, isShow) values(@guid, @state, @msg, datetime('now','localtime'), '0')";
                    cmd.Parameters.AddWithValue("@guid", Guid.NewGuid().ToString());
                    cmd.Parameters.AddWithValue("@state", state);
                    cmd.Parameters.AddWithValue("@msg", msg);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BWPOSSrv), ex);
            }
        }
    }
}
