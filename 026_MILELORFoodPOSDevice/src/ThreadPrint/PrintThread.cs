/*
 * Runs print jobs one at a time and records their outcome on the detail records. RunInThread takes
 * a static lock shared by all instances. It then either prints one text job to the globally
 * configured network printer, or sends each master record through CookPrint, which picks driver or
 * network printing from the configured print mode. IpPrint checks the address, pings and connects
 * before calling PrintCommon.PrintOut, and on success updates each detail through bizManage.
 * Static events pass messages to any subscribed handlers.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Net.NetworkInformation;
using MILELOR.Food.POS.Device.ThreadPrint;
using MILELOR.Food.Model.PrintModel;
namespace MILELOR.Food.POS.Device.ThreadPrint
{
	/// <summary>
	/// 打印厨房单线程管理类
	/// </summary>
    public class PrintThread
	{
		#region 字段

		/// <summary>
		/// 线程对象
		/// </summary>
        private static object objThread = new object();

        /// <summary>
        /// RunInThread calls this object's Close in finally after every run, whether it succeeded
        /// or failed.
        /// </summary>
        PrintCommon cp = new PrintCommon();
        BizCookroomManage bizManage = new BizCookroomManage();
        BizDeskManage bizDesk = new BizDeskManage();
        BizSaleArea bizSaleArea = new BizSaleArea();

		#endregion

		#region 自身事件

		/// <summary>
		/// 提示信息
		/// </summary>
		public static event Action<ShowInfo> ShowMsg;

		/// <summary>
		/// Raises ShowMsg only when a handler is attached. Because the event is static, handlers
		/// receive messages from every PrintThread instance.
		/// </summary>
		private void doShowMsg(ShowInfo showInfo)
		{
			if (ShowMsg != null)
				ShowMsg(showInfo);
		}


		/// <summary>
		/// 刷新打印记录信息
		/// </summary>
		public static event Action RefreshPrint;

		private void doRefreshPrint()
		{
			if (RefreshPrint != null)
				RefreshPrint();
		}

		/// <summary>
		/// 往图形界面增加记录
		/// </summary>
		public static event Action<pos_printmasterParam> AddGridViewIng;

		private void doAddGridIng(pos_printmasterParam param)
		{
			if (AddGridViewIng != null)
				AddGridViewIng(param);
		}

		#endregion

		#region 厨单

		/// <summary>
		/// 打印厨单 
		/// </summary>
		/// <param name="paramLst"></param>
        public void RunInThread(List<pos_printmasterParam> paramLst, ref string errMsg, List<PrintText> printTexts = null, List<vip_infoParam> lstvip_info = null)
		{
            Log.WriteDebug("进入打印入口");
            // The lock is taken before try and released in finally, so calls from any thread and
            // any instance run one after another. An exception inside still releases it.
            System.Threading.Monitor.Enter(objThread);   
			try
			{
                // When text lines are given, the master list must still have a first entry. That
                // entry's details are replaced by one detail built from the global printer
                // settings, which is then printed over the network.
                if (printTexts != null)
                {

                    bool flag = false;
                    var lstprintDetail = new List<pos_printdetailParam>()
                    {
                        new pos_printdetailParam()
                       {
                          print_model=PosConfig.PosInstance.PrintSetup.PrinterMold,
                          cookroom_num=PosConfig.PosInstance.PrintSetup.TDPrintNum,
                          cut_cmd=PosConfig.PosInstance.PrintSetup.CutCmd,
                          print_ip=PosConfig.PosInstance.PrintSetup.PrintIP
                       }
                    };
                    PosPrinter posPrinter = new PosPrinter();
                    posPrinter.softId = SysParam.softId;
                    paramLst[0].details = lstprintDetail;
                    try
                    {
                        IpPrint(paramLst[0].details, posPrinter, "", ref flag, ref errMsg, printTexts, lstvip_info);
                    }
                    catch (Exception ex)
                    {
                       Log.WriteLog(GetType(), ex);
                    }
                }
                else
                {
                    // Otherwise each master record is printed in turn, with printType set to the
                    // description text of its numeric type. errMsg ends up holding the message of
                    // the latest failure.
                    if (paramLst != null && paramLst.Count > 0)
                    {
                        foreach (pos_printmasterParam param in paramLst)
                        {
                            PosPrinter posPrinter = new PosPrinter();
                            posPrinter.softId = param.softid;
                            posPrinter.sheetNo = param.sheet_no;
                            posPrinter.printType = BizPrintType.GetDesc(Utils.ToIntEx(param.print_type));
                            CookPrint(param.sheet_no, param.print_id, param.print_type, posPrinter, param.details, ref errMsg, lstvip_info);
                        }
                    }
                }

			}
			catch (Exception ex)
			{
                Log.WriteLog(typeof(PrintThread), "打印异常，信息：" + ex.Message);
			}
			finally
			{
                cp.Close();
				System.Threading.Monitor.Exit(objThread);
			}
		}

		/// <summary>
		/// 打印厨单
		/// </summary>
        private void CookPrint(string sheetno, string printid, string print_style, PosPrinter posPrinter, List<pos_printdetailParam> detailLst, ref string errMsg, List<vip_infoParam> lstvip_info = null)
		{
			try
			{
                string PrintType = PosConfig.PosInstance.PrintSetup.PrintType.ToString();
                // The configured mode is compared with the enum names, so only driver and network
                // printing act; any other mode prints nothing.
                if (PrintType.Equals(PrintMode.打印机.ToString()))
                {
                    DrivePrint(detailLst, posPrinter, sheetno);
                }
                if (PrintType.Equals(PrintMode.网口打印.ToString()))
                {
                    bool flag = false;
                    // Every detail is overwritten with the global printer's model, count, cut
                    // command and address, so all details of a sheet go to that one printer.
                    foreach (pos_printdetailParam param in detailLst)
                    {
                        param.print_model=PosConfig.PosInstance.PrintSetup.PrinterMold;
                        param.cookroom_num=PosConfig.PosInstance.PrintSetup.TDPrintNum;
                        param.cut_cmd=PosConfig.PosInstance.PrintSetup.CutCmd;
                        param.print_ip=PosConfig.PosInstance.PrintSetup.PrintIP;
                    }
           
                    IpPrint(detailLst, posPrinter, sheetno, ref flag, ref errMsg,null, lstvip_info);
                }
			}
			catch (Exception ex)
			{
                Log.WriteLog(GetType(), ex);
			}
		}

		#endregion
		#region 打印部分

		/// <summary>
		/// 驱动打印方式
		/// </summary>
		/// <param name="lstDrive"></param>
        private void DrivePrint(List<pos_printdetailParam> lstDrive, PosPrinter posPrinter, string sheetno)
		{
            // The model comes from the first detail, so the list must not be empty.
            cp.PrintOut(lstDrive, posPrinter, "01", lstDrive[0].print_model);
		}

		/// <summary>
		/// 网络打印方式
		/// </summary>
		/// <param name="lstIp"></param>
		/// <param name="sheetno"></param>
		/// <param name="flag"></param>
		/// <param name="errMsg"></param>
		private void IpPrint(List<pos_printdetailParam> lstIp, PosPrinter posPrinter, string sheetno, ref bool flag, ref string errMsg,List<PrintText> printTexts=null,List<vip_infoParam> lstvip_info = null)
		{
            Log.WriteDebug("进入网口打印");

            bool para_flag = false;
            string msg = "";
            string order_msg = "";
            string printtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // printType holds the description text from RunInThread; it is mapped back to its
            // numeric code.
            int print_style = GetPrintTypeCode(posPrinter.printType);
            // Only the first detail's address and model are checked and used, for all details.
            if (string.IsNullOrEmpty(lstIp[0].print_ip))
            {
                msg = "单号：" + sheetno + "厨部：" + lstIp[0].cb_no + "未设置打印机";
                order_msg = "厨部未设置打印机";
                // A missing address shows a message and marks the details unprinted through
                // CheckPrint, except for the pre-bill print type.
                CheckPrint(lstIp, msg, order_msg, print_style);
                para_flag = false;
            }
            else
            {
                // The printer must answer a ping and then accept a connection. Either failure sets
                // errMsg but leaves the detail records untouched.
                if (NetPing(lstIp[0].print_ip))
                {
                    if (cp.IsConn(lstIp[0].print_ip, lstIp[0].print_model))
                    {
                        para_flag = true;
                    }
                    else
                    {
                        para_flag = false;
                        errMsg = "打印机连接失败";
                    }
                }
                else
                {
                    para_flag = false;
                    errMsg = "无法连接打印机";
                }
            }
            if (para_flag)
            {
                try
                {
                    flag = cp.PrintOut(lstIp, posPrinter, "02", lstIp[0].print_model,printTexts,lstvip_info);
                }
                catch(Exception ex)
                {
                   Log.WriteLog(GetType(), ex);
                   errMsg = ex.Message;
                }
            }
            // Only a successful PrintOut sets flag to true. Callers pass it in as false, so a
            // skipped print records nothing.
            if (flag)
            {
                order_msg = "打印成功";
                UpdatePrintDetailState(lstIp, "1", order_msg);
            }
		}

        private void ComPrint()
        {
        
        }

        /// <summary>
        /// Scans the PrintType values for one whose description equals desc and returns its number.
        /// If none matches, desc itself is converted as a number.
        /// </summary>
        private static int GetPrintTypeCode(string desc)
        {
            foreach (PrintType t in Enum.GetValues(typeof(PrintType)))
            {
                if (BizPrintType.GetDesc(t) == desc)
                    return (int)t;
            }
            return Utils.ToIntEx(desc);
        }

		/// <summary>
		/// ping网络是否连通
		/// </summary>
		public static bool NetPing(string ip)
		{
			// Returns true only for a reply with Success status. A timeout, a null reply, or any
			// exception from Ping.Send, such as for a null or unresolvable address, gives false.
			bool isConn = false;
			using (Ping pingSender = new Ping())
			{
				try
				{
					PingReply reply = pingSender.Send(ip);
					if (reply == null)
					{
						isConn = false;
					}
					else
					{
						if (reply.Status == IPStatus.Success)
						{
							isConn = true;
						}
					}
				}
				catch
				{
					isConn = false;
				}
			}
			return isConn;
		}

		/// <summary>
		/// 修改打印记录明细
		/// </summary>
		/// <param name="paramLst"></param>
		protected void UpdatePrintDetailState(List<pos_printdetailParam> paramLst, string print_flag, string order_msg)
		{
			if (paramLst != null && paramLst.Count > 0)
			{
				foreach (pos_printdetailParam param in paramLst)
				{
					// Each successful print raises print_num by one from its current value, then
					// the memo and flag are saved for that detail.
					param.print_num = Utils.ToIntEx(param.print_num) + 1;
					param.print_flag = print_flag;
					param.print_memo = order_msg;
					bizManage.UpdatePrintDetail(param);
				}
			}
		}

		/// <summary>
		/// 修改打印主信息
		/// </summary>
		/// <param name="sheet_no"></param>
		/// <param name="print_id"></param>
		/// <param name="print_flag"></param>
		protected void UpdatePrintMasterState(string sheet_no, string print_id, string print_flag)
		{
			// Only these three fields are set before the record is passed to UpdatePrintMaster.
			pos_printmasterParam paramMas = new pos_printmasterParam();
			paramMas.sheet_no = sheet_no;
			paramMas.print_id = print_id;
			paramMas.print_flag = print_flag;
			bizManage.UpdatePrintMaster(paramMas);
		}
		#endregion
		#region 打印校验
        protected void CheckPrintStyle(List<pos_printdetailParam> lstParam, string msg,string order_msg, int print_style, ref bool drive_flag)
        {
            // Looks up the style XML for the first detail's print number under the current soft
            // id. When no record exists or its text is blank, the details are marked unprinted and
            // drive_flag is cleared; otherwise drive_flag is left as it was.
            string print_no = Utils.ToStringEx(lstParam[0].print_no);
            //查询打印机样式
            bi_printinfoParam printParam = new bi_printinfoParam();            
            printParam.softid = SysParam.softId;
            printParam.print_no = print_no;
            List<bi_printinfoParam> lstStyle = BizCookroomManage.SelectPrintStyle(printParam);
            string stylexml = "";
            if (lstStyle != null && lstStyle.Count > 0)
            {
                stylexml = Utils.ToStringEx(lstStyle[0].print_text);
            }
            if (string.IsNullOrWhiteSpace(stylexml))
            {
                CheckPrint(lstParam, msg,order_msg, print_style);
                drive_flag = false;
            }
        }
		/// <summary>
		/// 打印check
		/// </summary>
		/// <param name="paramLst"></param>
		/// <param name="msg"></param>
		protected void CheckPrint(List<pos_printdetailParam> paramLst, string msg, string order_msg, int print_style)
		{
			// The message always goes to doShowMsg. Detail records are then set to print_flag "0"
			// with the memo for every print type except the pre-bill type, whose records are left
			// as they are.
			doShowMsg(new ShowInfo(false, msg));
			PrintType bizPrint = (PrintType)Enum.ToObject(typeof(PrintType), print_style);
			if (paramLst != null && paramLst.Count > 0 && bizPrint != PrintType.预打账单)
			{
				foreach (pos_printdetailParam param in paramLst)
				{
					param.print_flag = "0";
					param.print_memo = order_msg;
					bizManage.UpdatePrintDetail(param);
				}
			}
		}
		#endregion
    }
}
