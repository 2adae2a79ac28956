/*
 * Drives a label printer through native BPLA functions. Print opens the USB port and sets up the
 * label area through setup. It then sends every TrueType text and barcode item of each label, and
 * calls GetPrintState to print the buffer and read the printer's status flags before closing the
 * port. setup and GetPrintState compare native return codes with BPLA_OK. The port state lives in
 * the native library, so calls must come in this order: open, set timeout, rotate, start area,
 * draw, print, check status, close.
 */
namespace MILELOR.Tools.Device {
	using System;
	using System.Runtime.InteropServices;
	using MILELOR.Tools.Model;
	using MILELOR.Utility;

	/// <summary>
	/// Holds no instance state; every member is static, so concurrent jobs share the one native
	/// port.
	/// </summary>
	public class PrintBeiYang_A6T {

		/// <summary>
		/// Return code that setup and GetPrintState treat as success; any other value stops that
		/// step and is appended to the error message.
		/// </summary>
		public const int BPLA_OK = 1000;
		public const int BPLA_COMERROR = 1001;
		public const int BPLA_PARAERROR = 1002;
		public const int BPLA_FILEOPENERROR = 1003;
		public const int BPLA_FILEREADERROR = 1004;
		public const int BPLA_FILEWRITEERROR = 1005;
		public const int BPLA_FILEERROR = 1006;
		public const int BPLA_NUMBEROVER = 1007;
		public const int BPLA_IMAGETYPEERROR = 1008;

		#region 使用BPLADLL_A6T.dll的相关
		/// <summary>
		/// Within this class only OpenUsb, CloseUsb, SetTimeOut, SetAllRotate, StartArea,
		/// PrintTruetype, PrintBarcode, Print and CheckStatus are called.
		/// </summary>
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_OpenCom(string comname, int intbaudrate, int handshake);
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_OpenComEx(string comname, int intbaudrate, int handshake, int WriteTimeOut);
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_CloseCom();
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_OpenLpt(int address, int busySleep);
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_CloseLpt();
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_OpenUsb();
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_CloseUsb();
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_OpenPrinterDriver(string DriverName);
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_ClosePrinterDriver();
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_StartDoc();
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_EndDoc();
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_SetTimeOut(int WriteTimeOut);
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_SetSaveFile(bool bsave, string filename, bool bport);
		[DllImport("BPLADLL.dll")]
		public static extern int BPLA_SetPaperLength(int PaperLength, int Length);
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_StartArea(int unitmode, int printwidth, int column, int row, int darkness, int speedprint, int speedfor, int speedbac);
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_SetAllRotate(int rotatemode);
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_Print(int pieces, int samepieces, int outunit);
		[DllImport("BPLADLL.dll")]
		public static extern int BPLA_PrintLine(int startx, int starty, int endx, int endy, int linewidth);
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_PrintText(string text, int startx, int starty, int rotate,
			int fonttype, int pointwidth, int pointheight, string addvalue, int space, int bitmode);
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_PrintOut(string text, int startx, int starty, int rotate,
		  string fonttype, int pointwidth, int pointheight, string addvalue, int space, int bitmode);
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_PrintMixText(string text, int startx, int en_starty, int cn_starty, int rotate,
		  int en_fonttype, string cn_fonttype,
			int en_width, int cn_width, int pointwidth, int pointheight, string addvalue, int space, int bitmode);
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_PrintMixTextEx(string text, int startx, int en_starty, int xy_adjust, int rotate,
			string en_fonttype, string cn_fonttype, int pointwidth, int pointheight, string addvalue, int space, int bitmode);
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_PrintTruetype(string text, int startx, int starty, string fontname, int fontheight, int fontwidth);
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_PrintImage(string filename, int startx, int starty, int bitmode);
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_PrintBarcode(string codedata, int startx, int starty, int rotate, int bartype,
			int height, int number, int numberbase, string addvalue);
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_PrintPDF(string codedata, int startx, int starty, int rotate, int basewidth, int baseheight,
			int scalewidth, int scaleheight, int row, int column, int cutmode, int level, int length, string addvalue);
		/// <summary>
		/// Each byte array receives one status flag; GetPrintState passes arrays of length three
		/// and reads only the first byte of each.
		/// </summary>
		[DllImport("BPLADLL_A6T.dll")]
		public static extern int BPLA_CheckStatus(byte[] papershort, byte[] ribbionshort, byte[] busy, byte[] pause, byte[] com,
			byte[] headheat, byte[] headover, byte[] cut);
		#endregion


		public static Result Print(PrintObj pobj) {
			// Overwritten by the result of setup as the first step of the try block.
			Result res = new Result() { bResult = false, errMsg = "打印标签失败" };
			int puosition = 0;
			int linespace = 0;
			string strBartype = string.Empty;
			bool usbOpen = false;
			try {
				res = setup(pobj);
				if(!res.bResult) {
					return res;
				}
				// Set only after setup succeeded, so the catch block closes the port only when it
				// is actually open.
				usbOpen = true;
				// Removes a leftover BarCode.log from the current working directory before the job
				// starts.
				if(System.IO.File.Exists("BarCode.log")) {
					System.IO.File.Delete("BarCode.log");
				}
				// These log lines record the job as pseudo-commands; the setup line's values are
				// fixed text, not the arguments actually passed to BPLA_StartArea.
				MILELOR.Utility.Log.WritePrintLog(string.Format("openport({0});", pobj.PrintName));
				MILELOR.Utility.Log.WritePrintLog("setup(" + MILELOR.Utility.Utils.ToStringEx(pobj.PageWidth) + "," +
					MILELOR.Utility.Utils.ToStringEx(pobj.pageHeight) + ", '5', '10', '0', '2', '0');");
				// With a null or empty label list nothing is drawn, but GetPrintState still issues
				// the print command.
				if(pobj.ListPlabel != null && pobj.ListPlabel.Count > 0) {
					MILELOR.Utility.Log.WritePrintLog("clearbuffer();");
					foreach(var plab in pobj.ListPlabel) {
						// Items that are neither PWinfont nor PBarCode are skipped silently.
						foreach(var poj in plab.ListPobj) {
							if(poj is PWinfont) {
								PWinfont p = (PWinfont)poj;
								// X and Y are converted with ToIntEx and used as start
								// coordinates; 0 is always passed as the font width.
								puosition = Utils.ToIntEx(p.X);
								linespace = Utils.ToIntEx(p.Y);
								BPLA_PrintTruetype(p.content, puosition, linespace, p.szFaceName, p.fontheight, 0);
								MILELOR.Utility.Log.WritePrintLog(string.Format("BPLA_PrintTruetype({0},{1},{2},{3},{4},{5});", p.content, p.X, p.Y, p.szFaceName, p.fontheight, 0));
							} else if(poj is PBarCode) {
								PBarCode p = (PBarCode)poj;
								// The barcode type code is chosen from the content itself and
								// parsed back to int for the native call; for example, content
								// recognised as Code128 yields "6", so 6 is sent as bartype.
								strBartype = GetStrCodeType(p.code);
								puosition = Utils.ToIntEx(p.X);
								linespace = Utils.ToIntEx(p.Y);
								// Rotation 1, number 1, number base 1 and add value "000" are
								// fixed; the return value is not checked, so a rejected item does
								// not stop the job.
								BPLA_PrintBarcode(p.code, puosition, linespace, 1, Utils.ToIntEx(strBartype), p.height, 1, 1, "000");
								MILELOR.Utility.Log.WritePrintLog(string.Format("BPLA_PrintBarcode({0},{1},{2},{3},{4},{5});", p.code, p.X, p.Y, Utils.ToStringEx(strBartype), p.height, "000"));
							}
						}
					}
				}
				// The status result replaces res, so the outcome of the drawing loop is reported
				// only through the printer state.
				res = GetPrintState();
				// The USB port is closed here on success; setup closes it on its own failures
				// and the catch closes it after an exception.
				usbOpen = false;
				BPLA_CloseUsb();
				MILELOR.Utility.Log.WritePrintLog("closeport();");

			} catch(Exception exp) {
				// Any exception marks the result failed with a generic message; the exception
				// detail goes only to the log.
				Log.WriteLog(typeof(PrintTsc), exp);
				res.bResult = false;
				res.errMsg = "打印标签错误";
				if(usbOpen) {
					BPLA_CloseUsb();
				}
			}
			return res;
		}

		/// <summary>
		/// Opens the USB port and configures it in four steps, stopping at the first return code
		/// other than BPLA_OK. On a failure after the port is open it closes the port before
		/// returning. On success the port is left open for the caller.
		/// </summary>
		static Result setup(PrintObj pobj) {
			int lngRtn = 0;
			Result res = new Result();
			res.bResult = true;
			lngRtn = PrintBeiYang_A6T.BPLA_OpenUsb();
			if(lngRtn != PrintBeiYang_A6T.BPLA_OK) {
				res.errMsg = "端口打开错误，错误值 --- " + lngRtn.ToString();
				res.bResult = false;
				return res;
			}
			// The value of BPLA_OK, 1000, is passed as the write timeout.
			lngRtn = PrintBeiYang_A6T.BPLA_SetTimeOut(PrintBeiYang_A6T.BPLA_OK);
			if(lngRtn != PrintBeiYang_A6T.BPLA_OK) {
				PrintBeiYang_A6T.BPLA_CloseUsb();
				res.errMsg = "设置端口超时错误，错误值 --- " + lngRtn.ToString();
				res.bResult = false;
				return res;
			}
			//设置打印方向和大小 打印模式
			lngRtn = PrintBeiYang_A6T.BPLA_SetAllRotate(0);
			if(lngRtn != PrintBeiYang_A6T.BPLA_OK) {
				PrintBeiYang_A6T.BPLA_CloseUsb();
				res.errMsg = "端口打开错误，错误值 --- " + lngRtn.ToString();
				res.bResult = false;
				return res;
			}
			//设置标签参数 密度cmDensity
			lngRtn = PrintBeiYang_A6T.BPLA_StartArea(0, 800, 0, 0, pobj.iDarkness, 0, 0, 0);
			if(lngRtn != PrintBeiYang_A6T.BPLA_OK) {
				PrintBeiYang_A6T.BPLA_CloseUsb();
				res.errMsg = "端口打开错误，错误值 --- " + lngRtn.ToString();
				res.bResult = false;
				return res;
			}
			return res;
		}

		/// <summary>
		/// 获得条形码类别
		/// </summary>
		static string GetStrCodeType(string code) {
			// The default "5" also covers any barcode type not listed below, so unrecognised
			// content is sent with the same code as Ean13.
			string strBartype = "5";
			EnumCode type = DeCommon.GetBarcodeType(code);
			switch(type) {
				case EnumCode.ITF:
					strBartype = "4";
					break;
				case EnumCode.Code39:
					strBartype = "0";
					break;
				case EnumCode.Ean13:
					strBartype = "5";
					break;
				case EnumCode.Code128:
					strBartype = "6";
					break;
			}
			return strBartype;
		}

		/// <summary>
		/// 获取打印机打印状态
		/// </summary>
		static Result GetPrintState() {
			// Prints the buffered labels, waits, then queries the eight status flags and turns any
			// set flag into an error message.
			Int32 lngRtn = 0;
			string lstrMessage = string.Empty;
			Result res = new Result();
			var paperState = new byte[3];
			var ribbionState = new byte[3];
			var busyState = new byte[3];
			var pauseState = new byte[3];
			var comState = new byte[3];
			var headheatState = new byte[3];
			var headoverState = new byte[3];
			var cutState = new byte[3];
			// Prints the buffered content with pieces 2, samepieces 1 and outunit 1; a failure
			// here returns before any status check.
			lngRtn = PrintBeiYang_A6T.BPLA_Print(2, 1, 1);
			if(lngRtn != PrintBeiYang_A6T.BPLA_OK) {
				res.errMsg = "出纸错误，错误值 --- " + lngRtn.ToString();
				res.bResult = false;
				return res;
			}
			// Blocks the calling thread for five seconds so the printer can finish before status
			// is read.
			System.Threading.Thread.Sleep(5000);
			lngRtn = PrintBeiYang_A6T.BPLA_CheckStatus(paperState, ribbionState, busyState, pauseState, comState, headheatState, headoverState, cutState);
			if(lngRtn != PrintBeiYang_A6T.BPLA_OK) {
				res.errMsg = "查询状态失败，错误值 --- " + lngRtn.ToString();
				res.bResult = false;
				return res;
			}
			// Each flag whose first byte differs from 78 appends its message, so several faults
			// join into one string without separators; only the overheat message carries a leading
			// space.
			lstrMessage = "";
			//进纸斗缺纸
			if(paperState[0] != 78)
				lstrMessage = lstrMessage + "缺纸";
			//碳带缺失
			if(ribbionState[0] != 78)
				lstrMessage = lstrMessage + "缺色带";
			//解释器正在解释数据
			if(busyState[0] != 78)
				lstrMessage = lstrMessage + "解释器忙";
			//暂停状态
			if(pauseState[0] != 78)
				lstrMessage = lstrMessage + "暂停";
			//发送给打印机的数据出现硬件错误
			if(comState[0] != 78)
				lstrMessage = lstrMessage + "通讯错误";
			//打印头没有合上
			if(headoverState[0] != 78)
				lstrMessage = lstrMessage + "打印头抬起";
			//打印头已经过热
			if(headheatState[0] != 78)
				lstrMessage = lstrMessage + " 打印头过热";
			//切刀响应超时
			if(cutState[0] != 78)
				lstrMessage = lstrMessage + "切刀响应超时";
			// An empty message means all eight flags equal 78, and the job counts as successful.
			if(lstrMessage == "") {
				res.bResult = true;
				res.errMsg = "状态正常";
			} else {
				res.bResult = false;
				res.errMsg = lstrMessage;
			}
			return res;
		}

	}

}
