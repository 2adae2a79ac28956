/*
 * Handles the main sales form's cashier actions: barcode and payment-code entry in the barcode
 * box, resetting and reopening a sale, loading pickup, sale and return items with their member,
 * screen locking on idle, and restarting the program. Scanned text enters through
 * txtBarcode_KeyDown, which routes it to payment (bntPay_Click) or item lookup (SechItem).
 * ResetSale and ClearSaleDetail clear the shared per-sale fields (sheet numbers, member data, sell
 * mode, payment code, flags) that the other handlers read. Each member and return load copies the
 * member data both into the form's fields and into SaleCard and the header control, so the two
 * stay in step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub.DrawControl;
using MILELOR.Pay.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;

namespace MILELOR.Cloud.POS
{
	public partial class FrmMainNewAI : FrmBase
	{
        private void RestartApplication()
		{
			try
			{
				// Exceptions anywhere in the restart sequence are only logged, so a failed restart
				// leaves the current instance running if the kill loop was not reached.
				string fileName = CurProc.ExeName; // the program's .exe (under Mono the process's main module is the runtime)
				ProcessStartInfo processStartInfo = new ProcessStartInfo();
				processStartInfo.WorkingDirectory = CurProc.AppDir;
				processStartInfo.FileName = fileName;
				processStartInfo.UseShellExecute = true;
				// The message loops are asked to end first, then the new instance is launched,
				// then the current process kills itself. The loop tries the kill up to three
				// times.
				Application.ExitThread();
				Application.Exit();
				Process.Start(processStartInfo);
				for (int i = 0; i < 3; i++)
				{
					Process currentProcess = Process.GetCurrentProcess();
					if (currentProcess == null)
					{
						break;
					}
					currentProcess.Kill();
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(base.GetType(), ex);
			}
		}

		/// <summary>
		/// Saves one scan-payment record for the current sheet. The amount comes from vpayAmt, not
		/// from payResult; the order, platform order, status, payment type, terminal and
		/// transaction ids come from payResult.
		/// </summary>
		private void DoAddVPayInfo(decimal vpayAmt, PayResultNew payResult)
		{
			pos_t_vpay_sheet pos_t_vpay_sheet = new pos_t_vpay_sheet();
			pos_t_vpay_sheet.softid = SysPara.softid;
			pos_t_vpay_sheet.flow_no = sheetNo;
			pos_t_vpay_sheet.order_no = payResult.order_no;
			pos_t_vpay_sheet.platorderno = payResult.pay_no;
			pos_t_vpay_sheet.status_flag = Utils.ToStringEx(payResult.pay_status);
			// pay_amt is nullable, so the decimal is wrapped explicitly.
			pos_t_vpay_sheet.pay_amt = new decimal?(vpayAmt);
			pos_t_vpay_sheet.oper_date = DateTimeEx.GetNowLongDate;
			pos_t_vpay_sheet.pay_way = Utils.ToStringEx(payResult.pay_type);
			pos_t_vpay_sheet.tpc_no = payResult.tpc_no;
			pos_t_vpay_sheet.transaction_id = payResult.transaction_id;
			BizSale bizSale = new BizSale();
			bizSale.AddVPayInfo(pos_t_vpay_sheet);
		}

		/// <summary>
		/// Fetches a new reserve-order sheet number and writes the same value to the form field,
		/// SaleCard and the header display.
		/// </summary>
		private void GetYDSheetNo()
		{
			this.ydSheetNo = BizCommon.GetYDSheetNo();
			this.SaleCard.sheetNo = (this.uSaleCardHead1.SheetNo = this.ydSheetNo);
		}

		/// <summary>
		/// Loads a picked-up order into the current sale without calling ResetSale first, so
		/// earlier sale state stays apart from the fields set here. Any exception is logged and the
		/// load is abandoned.
		/// </summary>
		private void AddOrderItem(List<pos_detail> lstDetails, vip_infoResult vip_info, pos_masterorderResult master)
		{
			try
			{
				this.SaleCard.HidePayDisplay();
				this.isPickUpOrder = true;
				this.vipInfo = (this.SaleCard.vipInfo = vip_info);
				this._master = master;
				// Appends the pickup marker to an existing remark with a "|" separator, or uses it
				// alone when the remark is empty. For example, a remark "A" becomes "A|PC取货".
				this.strReMark = ((Utils.ToStringEx(this.strReMark, true) != "") ? (this.strReMark + "|PC取货") : "PC取货");
				if (this.vipInfo != null)
				{
					// A member counts as earning points only when is_integral is exactly "1". Null
					// integral or balance values show as 0 in the header.
					this.SaleCard.isIntegral = (this.isIntegral = (this.vipInfo.is_integral == "1"));
					this.SaleCard.vipType = (this.vipType = this.vipInfo.viptype_no);
					this.uSaleCardHead1.txtVipNo = (this.vipNo = this.vipInfo.vip_no);
					this.uSaleCardHead1.VipName = this.vipInfo.vip_name;
					this.uSaleCardHead1.vipIntegral = new decimal?(this.vipInfo.vip_integral.GetValueOrDefault());
					this.uSaleCardHead1.vipMoeny = new decimal?(this.vipInfo.spare_amt.GetValueOrDefault());
					ShowDisplay.ShowDisVipInfo(this.vipInfo);
				}
				// The member data is copied to the form and header before SaleCard receives the
				// items.
				this.SaleCard.AddOrderItem(lstDetails, vip_info, master);
			}
			catch (Exception exceptionObject)
			{
				Log.WriteLog(typeof(FrmMainNewAI), exceptionObject);
			}
		}

		/// <summary>
		/// Toggles the sell mode toward return. Pickup always refuses. Sale or reserve switches to
		/// return only when no item is being sold. Any other mode, such as return itself, goes
		/// through ResetSale, which puts the mode back to Sale.
		/// </summary>
		private void RetrunGs()
		{
			if (FrmMainNewAI.sellWay == SellWay.PickUp)
			{
				MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！", "", false);
				return;
			}
			if (FrmMainNewAI.sellWay == SellWay.Sale || FrmMainNewAI.sellWay == SellWay.Reserve)
			{
				if (this.isSale())
				{
					MessageBoxEx.Show(this, "当前有商品在销售，不能变为商品退货", "", false);
					return;
				}
				this.SaleCard.sellWay = (FrmMainNewAI.sellWay = SellWay.Return);
				this.uSaleCardHead1.MianSheetno = "退货单:";
				// The red sheet label marks return mode; ClearSaleDetail restores the orange sale
				// colour.
				this.uSaleCardHead1.lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
				return;
			}
			else
			{
				this.ResetSale(0);
			}
		}

		/// <summary>
		/// Polls the configured lock time in minutes on each tick; 0 or less turns locking off.
		/// </summary>
		private void tmrChkLock_Tick(object sender, EventArgs e)
		{
			FrmMainNewAI.lockTime = BizCommon.GetLockTime();
			if (FrmMainNewAI.lockTime > 0)
			{
				long idleTime = WindowsAPI.GetIdleTime();
				// Idle milliseconds are divided by 60000 with integer division, giving whole
				// minutes. For example, 185000 ms idle gives 3, which locks when lockTime is 3.
				int num = (int)idleTime / 60000;
				if (num >= FrmMainNewAI.lockTime)
				{
					this.LockWin();
				}
			}
		}

		/// <summary>
		/// Logs the lock, shows the lock text centred on the video display when that is enabled,
		/// then opens the lock form modally.
		/// </summary>
		private void LockWin()
		{
			BizLog.AddLog(new pos_log
			{
				oper_type = Utils.ToStringEx(1),
				oper_txt = "锁屏"
			});
			if (SysPara.Instance.setupVideoSet.IsVideo)
			{
				DJVideo djvideo = new DJVideo();
				string text = "锁屏";
				text = djvideo.PaddingCenter(text, 40);
				List<string> list = new List<string>();
				list.Add(text);
				djvideo.SendVideoMsg(Utils.ToStringEx(1), list);
			}
			// The idle timer is stopped while locked so ticks cannot open a second lock form.
			// frmLockBack turns it on again when FrmLock calls its close callback.
			this.tmrChkLock.Enabled = false;
			FrmLock frmLock = new FrmLock();
			frmLock.FrmLockClose = new Action(this.frmLockBack);
			frmLock.ShowDialog();
		}

		private void frmLockBack()
		{
			this.tmrChkLock.Enabled = true;
		}

		/// <summary>
		/// Starts a fresh sale (ResetSale(0), which also draws a new sheet number) and then loads
		/// the given items and member. Unlike the order and return loaders, earlier sale contents
		/// are cleared first.
		/// </summary>
		private void AddSaleItem(List<pos_detail> lstDetails, vip_infoResult vip_info)
		{
			try
			{
				this.ResetSale(0);
				this.SaleCard.HidePayDisplay();
				this.SaleCard.vipInfo = (this.vipInfo = vip_info);
				if (this.vipInfo != null)
				{
					this.isIntegral = (this.vipInfo.is_integral == "1");
					this.vipType = this.vipInfo.viptype_no;
					this.uSaleCardHead1.txtVipNo = (this.vipNo = this.vipInfo.vip_no);
					this.uSaleCardHead1.vipIntegral = new decimal?(this.vipInfo.vip_integral.GetValueOrDefault());
					this.uSaleCardHead1.vipMoeny = new decimal?(this.vipInfo.spare_amt.GetValueOrDefault());
					this.uSaleCardHead1.VipName = this.vipInfo.vip_name;
					ShowDisplay.ShowDisVipInfo(this.vipInfo);
				}
				this.SaleCard.AddSaleItem(lstDetails, vip_info);
			}
			catch (Exception exceptionObject)
			{
				Log.WriteLog(typeof(FrmMain), exceptionObject);
			}
		}

		/// <summary>
		/// Loads return items with their member and keeps _userId in the form field; ResetSale
		/// later clears that field to empty.
		/// </summary>
		private void AddRetItem(List<pos_detail> lstDetails, vip_infoResult vip_info, string _userId)
		{
			try
			{
				this.SaleCard.HidePayDisplay();
				this.SaleCard.vipInfo = (this.vipInfo = vip_info);
				this.userId = _userId;
				if (this.vipInfo != null)
				{
					this.isIntegral = (this.vipInfo.is_integral == "1");
					this.vipType = this.vipInfo.viptype_no;
					this.uSaleCardHead1.txtVipNo = (this.vipNo = this.vipInfo.vip_no);
					this.uSaleCardHead1.vipIntegral = new decimal?(this.vipInfo.vip_integral.GetValueOrDefault());
					this.uSaleCardHead1.vipMoeny = new decimal?(this.vipInfo.spare_amt.GetValueOrDefault());
					this.uSaleCardHead1.VipName = this.vipInfo.vip_name;
					ShowDisplay.ShowDisVipInfo(this.vipInfo);
				}
				this.SaleCard.AddRetItem(lstDetails, vip_info, _userId);
			}
			catch (Exception exceptionObject)
			{
				Log.WriteLog(typeof(FrmMainNewAI), exceptionObject);
			}
		}

		private void SetPricePrc()
		{
		}

		private void frm_GetVipNo(vip_infoResult vipInfo)
		{
			this.GetVipNo(vipInfo, null);
		}

        /// <summary>
        /// Runs DoGetVipNo on a background Task while the modal wait form blocks the UI. ShowDialog
        /// returns only when that form closes, and DoGetVipNo is handed the form for that purpose.
        /// </summary>
        private void GetVipNo(vip_infoResult vipInfo = null, SFVipInfo obj = null)
		{
			try
			{
				// The wait form is created before the task starts so the lambda captures a ready
				// instance.
				FrmWait frmwait = new FrmWait("正在统计价格,请稍候。。。");
				new Task(
                    new Action(() => this.DoGetVipNo(vipInfo, obj, frmwait))
                    ).Start();
				frmwait.ShowDialog();
			}
			catch (Exception ex)
			{
				Log.WriteLog(typeof(FrmMainNewAI), ex.Message);
			}
		}

		/// <summary>
		/// Only stores the member for fast member payment. ClearSaleDetail replaces it with a new
		/// empty vip_infoResult.
		/// </summary>
		private void frm_SetVipNo(vip_infoResult vipInfo)
		{
			try
			{
				this.fastVipInfo = vipInfo;
			}
			catch (Exception ex)
			{
				Log.WriteLog(typeof(FrmMainNewAI), ex.Message);
			}
		}

		/// <summary>
		/// Opens a new sale. The new sheet number is fetched first so the log entry and the
		/// video-display header below carry it. state 0 logs an automatic reopen and any other
		/// value logs a manual one.
		/// </summary>
		private void ResetSale(int state = 0)
		{
			try
			{
				this.GetSaleSheetNo();
				// Passing true means the customer display shows the welcome screen only when the
				// cash-box setting IsPayGusetClear is on.
				this.ClearSaleDetail(true);
				FrmMainNewAI.listUserItem.Clear();
				this.tmpUserItemList.Clear();
				// The whole-order discount is reset together with DisType.None.
				this.Alldisrebate = 100m;
				this.AlldisType = DisType.None;
				this.strReMark = string.Empty;
				ShowDisplay.ShowDisplayItem((List<DisplayItemInfo>)null, "0.00");
				ShowDisplay.ShowDisVipInfo(null);
				// Practice-pay mode is re-read at every reopen, so a change to the schedule takes
				// effect from the next sale.
				SysPara.IsExercisePay = BizSysExeplan.IsExercisePay();
				string arg = (state == 0) ? "重新开单(自动)" : "重新开单(手动)";
				BizLog.AddLog(new pos_log
				{
					item_id = new int?(-1),
					oper_type = Utils.ToStringEx(13),
					sheet_no = this.sheetNo,
					oper_txt = arg
				});
				if (SysPara.Instance.setupVideoSet.IsVideo)
				{
					DJVideo djvideo = new DJVideo();
					List<string> list = new List<string>();
					// Builds the video-display header: a rule line, the new sheet number, and
					// column titles padded to 18+6+8+8 = 40 characters, matching the 40-wide
					// centred lines.
					string item = djvideo.PaddingCenter("========================================", 40);
					string item2 = djvideo.PaddingCenter("重新开单,单号:" + this.sheetNo, 40);
					string item3 = djvideo.PaddingRight("商品", 18);
					string item4 = djvideo.PaddingRight(Utils.ToStringEx("数量"), 6);
					string item5 = djvideo.PaddingRight("单价", 8);
					string item6 = djvideo.PaddingRight("金额", 8);
					list.Add(item);
					list.Add(item2);
					list.Add(item3 + item4 + item5 + item6);
					djvideo.SendVideoMsg(Utils.ToStringEx(13), list);
				}
				// These per-sale fields are cleared after the display work; a failure earlier in
				// the try block skips them, since exceptions are only logged.
				this.poisonQty = default(decimal);
				this.poison = null;
				this.orgsheetNo = string.Empty;
				this.isNoPayRet = false;
				this.payList = null;
				this.isPickUpOrder = false;
				this.isChiness = false;
				this.isListen = true;
				this.ydSheetNo = string.Empty;
				this.isCancelVip = false;
				this.totalAmt = default(decimal);
				this.cPosDetail = null;
				FrmPayNew.disAmtNew = default(decimal);
				this.vipinfo_DalneNia = null;
				this.userId = string.Empty;
			}
			catch (Exception ex)
			{
				Log.WriteLog(typeof(FrmMainNewAI), ex.Message);
			}
		}

		private void ResetScanerHook()
		{
		}

		private void StartScanerHook()
		{
		}

		private void Listener_ScanerPayCodeEvent(bool isPayCode, string payCode)
		{
		}

		/// <summary>
		/// Inserts a digit at the caret of the barcode box. Codes 48–57 are the ASCII values of
		/// '0'–'9'; other codes leave the text unchanged.
		/// </summary>
		private void Listener_ScanerCodeEvent(int code)
		{
			try
			{
				string text = this.txtBarcode.Text;
				int selectionStart = this.txtBarcode.SelectionStart;
				// The text is split at the caret so the digit lands between the two halves. For
				// example, "12|34" with code 53 becomes "125|34".
				string a = text.Substring(0, selectionStart);
				string str = text.Substring(selectionStart, text.Length - selectionStart);
				switch (code)
				{
				case 48:
					this.txtBarcode.Text = a + "0" + str;
					break;
				case 49:
					this.txtBarcode.Text = a + "1" + str;
					break;
				case 50:
					this.txtBarcode.Text = a + "2" + str;
					break;
				case 51:
					this.txtBarcode.Text = a + "3" + str;
					break;
				case 52:
					this.txtBarcode.Text = a + "4" + str;
					break;
				case 53:
					this.txtBarcode.Text = a + "5" + str;
					break;
				case 54:
					this.txtBarcode.Text = a + "6" + str;
					break;
				case 55:
					this.txtBarcode.Text = a + "7" + str;
					break;
				case 56:
					this.txtBarcode.Text = a + "8" + str;
					break;
				case 57:
					this.txtBarcode.Text = a + "9" + str;
					break;
				}
				// The caret moves one past the split point. This runs for every code, including
				// ones that inserted nothing.
				this.txtBarcode.SelectionStart = a.Length + 1;
			}
			catch (Exception exceptionObject)
			{
				Log.WriteLog(typeof(FrmMainNewAI), exceptionObject);
			}
		}

		/// <summary>
		/// GetSheetNo returns the short number, kept in sheetNo and SaleCard, and gives the long
		/// form through the out field, which only the header shows.
		/// </summary>
		private void GetSaleSheetNo()
		{
			this.SaleCard.sheetNo = (this.sheetNo = BizCommon.GetSheetNo(out this.sLongSheetNo));
			this.uSaleCardHead1.SheetNo = this.sLongSheetNo;
		}

		/// <summary>
		/// Clears the sale card, header member fields, member state, salesman, authorising
		/// operator, scanned code and fast-pay member, and sets the mode back to Sale.
		/// </summary>
		private void ClearSaleDetail(bool isRetSale = false)
		{
			this.SetNfcAmt(decimal.Zero);
			this.SaleCard.ClearSaleCard();
			this.uSaleCardHead1.vipIntegral = new decimal?(default(decimal));
			this.uSaleCardHead1.vipMoeny = new decimal?(default(decimal));
			this.uSaleCardHead1.VipName = "";
			this.uSaleCardHead1.txtVipNo = "";
			this.lblMsg.Text = "欢迎使用智百威威云pos互联网收银系统，查看帮助可按F1";
			this.SaleCard.sellWay = (FrmMainNewAI.sellWay = SellWay.Sale);
			this.uSaleCardHead1.MianSheetno = "销售单:";
			this.uSaleCardHead1.lblMianSheetno.ForeColor = Color.FromArgb(249, 143, 18);
			this.vipType = string.Empty;
			this.vipNo = string.Empty;
			this.isIntegral = false;
			this.saleManId = (this.uSaleCardHead1.SaleMan = string.Empty);
			this.vipInfo = null;
			this.sFVipInfo = null;
			FrmMainNewAI.AuthOperId = string.Empty;
			this.scanBarcode = string.Empty;
			this.isFastVipPay = false;
			this.fastVipInfo = new vip_infoResult();
			this.uSaleCardHead1.OperId = BizSysOper.GetSaleManName(SysPara.operId);
			// The welcome screen is always sent when isRetSale is false. When it is true, it is
			// sent only if IsPayGusetClear is on. For example, true with the setting off leaves
			// the customer display as it was.
			if (isRetSale && SysPara.Instance.setupMoneyBox.IsPayGusetClear)
			{
				Display.SendDis(new display_info
				{
					disCmd = DisCmd.Welcome
				});
			}
			else if (!isRetSale)
			{
				Display.SendDis(new display_info
				{
					disCmd = DisCmd.Welcome
				});
			}
			this.txtBarcode.Text = string.Empty;
			if (this.itemList != null && this.itemList.Count > 0)
			{
				this.itemList.Clear();
			}
			this.poisonQty = default(decimal);
			// The invoice QR flag is cleared on both the form and the header, and the header is
			// repainted only when the flag was set.
			if (this.isPrintInvoinceQrCode)
			{
				this.isPrintInvoinceQrCode = (this.uSaleCardHead1.isPrintInvoinceQrCode = false);
				this.uSaleCardHead1.Invalidate();
			}
			this.vipinfo_DalneNia = null;
		}

		private bool Manualnet()
		{
			return this.NetControl();
		}

		private void picSechDel_Click(object sender, EventArgs e)
		{
			// Sends a Backspace keystroke to whichever control has focus, normally the barcode
			// box, rather than editing its text directly.
			SendKeys.Send("{BACKSPACE}");
		}

		private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				// With an empty box, '+', '-' and Enter (char 13) are swallowed so they add
				// nothing to the box. KeyDown still sees the Enter key itself.
				if (this.txtBarcode.Text.Length == 0 && (e.KeyChar == '+' || e.KeyChar == '-' || e.KeyChar == Convert.ToChar(13)))
				{
					e.Handled = true;
				}
			}
			catch (Exception exceptionObject)
			{
				Log.WriteLog(typeof(FrmMainNewAI), exceptionObject);
			}
		}

		/// <summary>
		/// 验证条码是否含有中文或特殊字符
		/// </summary>
		private bool isVerityCode(string code)
		{
			// Returns true, meaning invalid, only for text over 5 characters after ToStringEx that
			// does not start with "http" and holds any character from U+00C0 to U+33FF or one of
			// µ, ° and ©. Short or URL text always passes. For example, "6901234" is valid and
			// "商品12345" is invalid.
			bool flag = false;
			if (Utils.ToStringEx(code, true) != "" && !code.StartsWith("http") && Utils.ToStringEx(code, true).Length > 5)
			{
				string text = code;
				for (int i = 0; i < text.Length; i++)
				{
					char c = text[i];
					bool flag2 = (c >= '\u00c0' && c <= '㏿') || c == 'µ' || c == '\u00b0' || c == '©';
					if (flag2)
					{
						flag = true;
						break;
					}
				}
			}
			return flag;
		}

		private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// The scanned payment code is cleared on every key, so it only holds a value
				// during the Enter branch that sets it just before calling bntPay_Click.
				this.scanBarcode = string.Empty;
				bool flag = false;
				if (e.KeyCode == Keys.Add)
				{
					return;
				}
				if (e.KeyCode == Keys.Return)
				{
					if (this.isVerityCode(this.txtBarcode.Text))
					{
						MessageBoxEx.Show(this, "无效的条码、名称、拼音码", "", false);
						this.txtBarcode.Text = "";
						this.txtBarcode.Focus();
						return;
					}
					Log.WriteDebug(base.GetType(), "扫描条码:" + this.txtBarcode.Text);
					// PosJustVipCard "1" blocks quick scan payment while a stored-value member
					// with is_spare "1" is loaded. IsPayHq picks the source GetValue reads for the
					// scan-pay switch, unless the local pay setting supplies it per branch.
					string value = BizSystem.GetValue(Model.SysIds.PosJustVipCard, false);
					if (BizSystem.GetValue(Model.SysIds.IsPayHq, false) == "1")
					{
						flag = true;
					}
					string text = "";
					if (SysPara.Instance.setupOpSet.IsUseBwPayLocal)
					{
						text = BizSystem.GetBranchValueNew(Model.SysIds.IsScanPay_Local);
					}
					else
					{
						text = BizSystem.GetValue(Model.SysIds.IsScanPay, flag);
					}
					this.isListen = false;
					this.isChiness = false;
					// In practice mode with the one-sheet-item option, Enter only opens the
					// price-selection dialog for the typed text and clears the box.
					if (SysPara.IsExercisePay && BizSystem.GetExePOSValue(Model.SysIds.ExePOSOneSheetItem) == "1")
					{
						FrmSelectItemPrice frmSelectItemPrice = new FrmSelectItemPrice(this.sheetNo, this.txtBarcode.Text);
						frmSelectItemPrice.ShowDialog();
						this.txtBarcode.Text = string.Empty;
						return;
					}
					else if (this.txtBarcode.Text == "" && !this.isBack)
					{
						if (SysPara.Instance.setupOpSet.IsOpenPayTime)
						{
							// The PayTime setting, in milliseconds, enforces a minimum gap since
							// LastNoSeachItemTime. An unparsable value gives 0, which never
							// blocks. For example, PayTime 500 with 300 ms elapsed makes Enter do
							// nothing.
							TimeSpan timeSpan = DateTime.Now - SysPara.LastNoSeachItemTime;
							double totalMilliseconds = timeSpan.TotalMilliseconds;
							double num = 0.0;
							double.TryParse(Utils.ToStringEx(SysPara.Instance.setupOpSet.PayTime), out num);
							if (totalMilliseconds < num)
							{
								return;
							}
							SysPara.OnPayTime = DateTime.Now;
						}
						this.isListen = false;
						this.bntPay_Click(sender, e);
					}
					else if ((text == "1" || BizCommon.GetPosPayWayIsUse("500")) && this.txtBarcode.Text.Length == 18 && (this.txtBarcode.Text.StartsWith("1") || this.txtBarcode.Text.StartsWith("2") || this.txtBarcode.Text.StartsWith("5")))
					{
						// With scale barcode type 94 or 98, a code matching the scale or count
						// prefix is first searched as an item. Only when isSearch is false does it
						// fall through to payment.
						if ((BizLocalSystem.ElebarCodeType.Equals("94") || BizLocalSystem.ElebarCodeType.Equals("98")) && (this.txtBarcode.Text.StartsWith(BizLocalSystem.ScalageStart) || this.txtBarcode.Text.StartsWith(BizLocalSystem.NumStart)))
						{
							Stopwatch stopwatch = new Stopwatch();
							stopwatch.Reset();
							stopwatch.Start();
							this.SechItem(new bi_itemparam
							{
								sechkey = this.txtBarcode.Text.Trim()
							}, decimal.Zero, false, false, false, false, false);
							stopwatch.Stop();
							Log.WriteDebug("运行时间:" + stopwatch.Elapsed.TotalMilliseconds.ToString());
							if (this.isSearch)
							{
								this.txtBarcode.Text = string.Empty;
								return;
							}
						}
						if (SysPara.IsExercisePay)
						{
							MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
							return;
						}
						else if (value == "1" && this.vipInfo != null && this.vipInfo.is_spare == "1" && !string.IsNullOrEmpty(this.vipInfo.vip_name))
						{
							MessageBoxEx.Show("前台刷卡仅支持储值卡付款", "");
							return;
						}
						else
						{
							if (SysPara.Instance.setupOpSet.IsOpenPayTime)
							{
								TimeSpan timeSpan2 = DateTime.Now - SysPara.LastNoSeachItemTime;
								double totalMilliseconds2 = timeSpan2.TotalMilliseconds;
								double num2 = 0.0;
								double.TryParse(Utils.ToStringEx(SysPara.Instance.setupOpSet.PayTime), out num2);
								if (totalMilliseconds2 < num2)
								{
									return;
								}
								SysPara.OnPayTime = DateTime.Now;
							}
							this.scanBarcode = this.txtBarcode.Text;
							this.txtBarcode.Text = string.Empty;
							// When the scan matches the pending payment code exactly, the flag is
							// cleared and the pending count drops by one.
							if (this.isPayCode && this.scanBarcode == SysPara.PayCode)
							{
								this.isPayCode = false;
								SysPara.PayCodeCount--;
							}
							Log.WriteDebug(base.GetType(), "Count::" + SysPara.PayCodeCount.ToString());
							BizLog.AddLog(new pos_log
							{
								oper_type = Utils.ToStringEx(56),
								sheet_no = this.sheetNo,
								oper_txt = string.Format("威支付快捷扫码支付，支付码:{0}", this.scanBarcode)
							});
							this.bntPay_Click(sender, e);
						}
					}
					else if (text == "1" && this.txtBarcode.Text.Length == 19 && this.txtBarcode.Text.StartsWith("62"))
					{
						if (SysPara.IsExercisePay)
						{
							MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
							return;
						}
						else if (value == "1" && this.vipInfo != null && this.vipInfo.is_spare == "1")
						{
							MessageBoxEx.Show("前台刷卡仅支持储值卡付款", "");
							return;
						}
						else
						{
							if (SysPara.Instance.setupOpSet.IsOpenPayTime)
							{
								TimeSpan timeSpan3 = DateTime.Now - SysPara.LastNoSeachItemTime;
								double totalMilliseconds3 = timeSpan3.TotalMilliseconds;
								double num3 = 0.0;
								double.TryParse(Utils.ToStringEx(SysPara.Instance.setupOpSet.PayTime), out num3);
								if (totalMilliseconds3 < num3)
								{
									return;
								}
								SysPara.OnPayTime = DateTime.Now;
							}
							this.scanBarcode = this.txtBarcode.Text;
							this.txtBarcode.Text = string.Empty;
							if (this.isPayCode && this.scanBarcode == SysPara.PayCode)
							{
								this.isPayCode = false;
								SysPara.PayCodeCount--;
							}
							Log.WriteDebug(base.GetType(), "Count::" + SysPara.PayCodeCount.ToString());
							BizLog.AddLog(new pos_log
							{
								oper_type = Utils.ToStringEx(56),
								sheet_no = this.sheetNo,
								oper_txt = string.Format("威支付快捷扫码支付，支付码:{0}", this.scanBarcode)
							});
							this.bntPay_Click(sender, e);
						}
					}
					else
					{
						// All other input is an item search. With real-time query on, the text
						// stays in the box so the cashier can keep typing.
						string text2 = this.txtBarcode.Text.Trim();
						if (!SysPara.Instance.setupOpSet.IsRealTimeQuery)
						{
							this.txtBarcode.Text = string.Empty;
						}
						// Here a match only needs the entered text to contain the payment code,
						// unlike the exact match in the payment branches.
						if (this.isPayCode && text2.Contains(SysPara.PayCode))
						{
							this.isPayCode = false;
							SysPara.PayCodeCount--;
							Log.WriteDebug(base.GetType(), "Count:" + SysPara.PayCodeCount.ToString());
						}
						Stopwatch stopwatch2 = new Stopwatch();
						stopwatch2.Reset();
						stopwatch2.Start();
						this.SechItem(new bi_itemparam
						{
							sechkey = text2
						}, decimal.Zero, false, false, false, false, false);
						stopwatch2.Stop();
						Log.WriteDebug("运行时间:" + stopwatch2.Elapsed.TotalMilliseconds.ToString());
					}
					// Any Enter clears isBack, so only the Enter that follows a Backspace can skip
					// the empty-box payment.
					this.isBack = false;
				}
				else if (e.KeyCode == Keys.ProcessKey)
				{
					// ProcessKey marks an IME composition in progress; the flag is cleared on the
					// next Enter.
					this.isChiness = true;
				}
				else if (((e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || e.KeyCode == Keys.Back) && SysPara.Instance.setupOpSet.IsRealTimeQuery)
				{
					if (e.KeyCode == Keys.Back)
					{
						this.isBack = true;
					}
					if (e.KeyCode != Keys.Back || this.txtBarcode.Text.Length > 1)
					{
						if (this.txtBarcode.Text.Length > 0 && this.txtBarcode.Text.Length < 15)
						{
							SendKeys.Send("{Enter}");
						}
					}
				}
			}
			catch (Exception exceptionObject)
			{
				Log.WriteLog(typeof(FrmMainNewAI), exceptionObject);
			}
		}
	}
}
