/*
 * Runs as a Windows service that hosts a WCF service over HTTP. OnStart builds the base address
 * from the SrvIp and SrvPort app settings and opens the host, and OnStop closes it. GetSrvState
 * reads the same host field to report a Chinese status text. Exceptions in start and stop are
 * discarded, so a failed start only shows up as a null or faulted host in GetSrvState.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.ServiceProcess;
using System.ServiceModel;

namespace MILELOR.Mobile.Win
{
	/// <summary>
	/// 自定义移动打单服务
	/// </summary>
	public class BWMobileOrderAssistant : ServiceBase
	{
        /// <summary>
        /// Opened by OnStart; OnStop and GetSrvState both treat null as "never started".
        /// </summary>
        private ServiceHost host = null;

        private IContainer components = null;

        public BWMobileOrderAssistant()
        {
            InitializeComponent();
        }
		
		protected override void OnStart(string[] args)
		{
            try
            {
                // The base address is the configured IP and port followed by /Service1; a missing
                // setting is formatted as empty text.
                host = new ServiceHost(typeof(MILELOR.Mobile.Srv.Service1), new Uri(string.Format("http://{0}:{1}/Service1", ConfigurationManager.AppSettings["SrvIp"], ConfigurationManager.AppSettings["SrvPort"])));
                host.Open();
            }
            catch (Exception)
            {
            }
		}
        protected override void OnStop()
        {
            try
            {
                // Host stays null when OnStart threw before the constructor finished.
                if (host != null)
                {
                    host.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 获取服务运行状态
        /// </summary>
        /// <returns></returns>
        public string GetSrvState()
        {
            string result = string.Empty;
            if (host == null)
            {
                // A null host gets the same "not started" text as the Created and Faulted states.
                return result = "服务未正常启动";
            }
            try
            {
                switch (host.State)
                {
                    case CommunicationState.Opening:
                    case CommunicationState.Opened:
                        result = "服务已启动";
                        break;
                    case CommunicationState.Created:
                    case CommunicationState.Faulted:
                        result = "服务未正常启动";
                        break;
                    case CommunicationState.Closing:
                    case CommunicationState.Closed:
                        result = "服务已关闭";
                        break;
                    // All six CommunicationState values are handled above, so this branch leaves
                    // result empty.
                    default:
                        break;
                }
                return result;
            }
            catch (Exception ex)
            {
                // If reading State throws, the exception message is returned as the status.
                return result = ex.Message;
            }
        }
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用
		/// 代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "Service1";
		}
		#endregion
	}
}
