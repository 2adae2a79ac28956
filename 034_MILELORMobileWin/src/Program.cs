/*
 * Entry point that hands one BWMobileOrderAssistant to ServiceBase.Run, which runs it under
 * service control.
 */
using System.ServiceProcess;

namespace MILELOR.Mobile.Win
{
	static class Program
	{
		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		static void Main()
		{
			ServiceBase[] ServicesToRun;
			ServicesToRun = new ServiceBase[] { new BWMobileOrderAssistant() };
			ServiceBase.Run(ServicesToRun);
		}
	}
}
