/*
 * Code for the main sales form that rebuilds the cart after promotion recalculation, shows the
 * paid/change panel that hides itself on a timer, and switches between online and offline modes
 * with a login when needed. It also prints pending-order kitchen tickets, handles the pinyin
 * keypad, sells items without a code and paints the AI-area watermark. Cart state lives in the
 * static FrmMainAI.listUserItem and the pnlSaleDetail controls, and OrderRecalculatePrice keeps
 * the two in step. Input typed on the pinyin keypad is sent either to payment through btnPay_Click
 * or to item lookup through SechItem.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.Promotion;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Tools;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using WindowsInput;
using WindowsInput.Native;
using ZXing;

namespace MILELOR.Cloud.POS
{
	public partial class FrmMainAI : FrmBase
	{
		/// <summary>
		/// Sends the current cart and the member's VIP type to the service for recalculation, then
		/// rebuilds pnlSaleDetail from the returned rows. When the result is null or empty, the
		/// panel and listUserItem are left untouched. Any exception is shown to the cashier and
		/// logged.
		/// </summary>
		private void OrderRecalculatePrice()
		{
			try
			{
				tmpUserItemList = new List<UserItem>();
				foreach (UserItem listUserItem in FrmMainAI.listUserItem)
				{
					UserItem userItem = new UserItem(UserItem.Style.OrderNO, listUserItem.itemInfo, null);
					CopyControlValue(userItem, listUserItem, null);
					tmpUserItemList.Add(userItem);
				}
				PromotionComputingCenter<UserItem> promotionComputingCenter = new PromotionComputingCenter<UserItem>();
				promotionComputingCenter.VipTypeNo = vipInfo?.viptype_no;
				promotionComputingCenter.OldDatas = FrmMainAI.listUserItem;
				promotionComputingCenter = service.OrderRecalculatePrice(promotionComputingCenter);
				if (promotionComputingCenter != null && promotionComputingCenter.Datas != null && promotionComputingCenter.Datas.Count > 0)
				{
					// Clearing the panel before adding rows stops returned rows from sitting
					// beside stale ones.
					pnlSaleDetail.Controls.Clear();
					for (int i = 0; i < promotionComputingCenter.Datas.Count; i++)
					{
						UserItem userItem2 = promotionComputingCenter.Datas[i];
						// Only rows whose width differs from the panel get styling, sizing and
						// click handlers here. Rows that already match the panel width are added
						// as they are.
						if ((userItem2.Width != pnlSaleDetail.Width))
						{
							userItem2.ButtonLostColor = Color.FromArgb(242, 233, 230);
							userItem2.ButtonGotColor = Color.FromArgb(250, 234, 200);
							userItem2.Width = pnlSaleDetail.Width;
							userItem2.Dock = DockStyle.Top;
							userItem2.BorderType = DockStyle.Bottom;
							userItem2.Click += new EventHandler(saleItem_Click);
							// Double-click editing is attached only to rows with a non-zero
							// item_id whose itemcs_flag is not "1".
							if (userItem2.itemInfo.item_id != 0 && promotionComputingCenter.Datas[i].itemInfo.itemcs_flag != "1")
							{
								userItem2.DoubleClick += new EventHandler(saleItem_DoubleClick);
							}
						}
						// Only the last row ends up checked, so the selection sits on the most
						// recent line.
						if (promotionComputingCenter.Datas.Count - 1 == i)
						{
							userItem2.Checked = true;
						}
						else
						{
							userItem2.Checked = false;
						}
						ShowCartItemSubNo(userItem2);
						pnlSaleDetail.Controls.Add(userItem2);
						// With DockStyle.Top, bringing each new row to the front docks it below
						// the rows added before it, so screen order matches Datas order.
						userItem2.BringToFront();
					}
					// The pager appears when the rows would overflow the panel, using
					// paenEx.Height as the row height. For example, 10 rows × 50 px = 500 > a 480
					// px panel, so it is shown.
					if (promotionComputingCenter.Datas.Count * paenEx.Height > pnlSaleDetail.Height)
					{
						pnlPage.Visible = true;
					}
					else
					{
						pnlPage.Visible = false;
					}
					// The recalculated list replaces the shared cart list before the totals are
					// refreshed, so StatisTotal sees the new prices.
					FrmMainAI.listUserItem = promotionComputingCenter.Datas;
					StatisTotal(true);
				}
			}
			catch (Exception ex)
			{
				MessageBoxEx.Show("买送类促销计算失败：" + ex.Message);
				Log.WriteLog(GetType(), ex);
			}
		}

		/// <summary>
		/// Shows the accepted, change and receivable amounts for a set number of seconds. When
		/// IsShowZL is off, the method returns without touching the panel. A close time of zero or
		/// less hides the panel instead of showing it.
		/// </summary>
		public void PayDisplay(PayDisplayOrderInfo payDisplay)
		{
			if (!SysPara.Instance.setupOpSet.IsShowZL)
			{
				return;
			}
			if (SysPara.Instance.setupOpSet.AutoFormCloseTime <= 0)
			{
				panlPayDisplay.Visible = false;
				return;
			}
			panlPayDisplay.Visible = true;
			// For returns, the labels read refunded and due-to-refund, and the change line is
			// blanked.
			if (sellWay != SellWay.PosRuturnGoods)
			{
				lblAccepted.Text = "付款：" + payDisplay.Accepted.ToStringAmtEx();
				lblGiveChange.Text = "找零：" + payDisplay.GiveChange.ToStringAmtEx();
				lblReceivable.Text = "应收：" + payDisplay.Receivable.ToStringAmtEx();
			}
			else
			{
				lblAccepted.Text = "已退：" + payDisplay.Accepted.ToStringAmtEx();
				lblGiveChange.Text = string.Empty;
				lblReceivable.Text = "应退：" + payDisplay.Receivable.ToStringAmtEx();
			}
			// AutoFormCloseTime is in seconds, so a setting of 5 gives a 5000 ms interval.
			timerShow.Interval = SysPara.Instance.setupOpSet.AutoFormCloseTime * 1000;
			// Removing the handler before adding it keeps repeated calls from attaching t_Tick
			// more than once.
			timerShow.Tick -= new EventHandler(t_Tick);
			timerShow.Tick += new EventHandler(t_Tick);
			timerShow.Start();
		}

		/// <summary>
		/// Hides the payment panel on the first tick. Hiding the panel and stopping the timer both
		/// happen only while the panel is visible.
		/// </summary>
		private void t_Tick(object sender, EventArgs e)
		{
			if (panlPayDisplay.Visible)
			{
				panlPayDisplay.Visible = false;
				((System.Windows.Forms.Timer)sender).Stop();
			}
		}

		private void lblNet_Click(object sender, EventArgs e)
		{
			NetControl();
		}

		/// <summary>
		/// Toggles the network mode. When the label shows online, it switches to offline at once
		/// and returns true without any network call. Otherwise it tests the connection within
		/// SysPara.LostNetTimeout. If that succeeds, it either reuses the session key or logs in
		/// again. It returns false when the test fails or an exception occurs.
		/// </summary>
		public bool NetControl()
		{
			if (lblNet.Text == "联网")
			{
				lblNet.Text = "断网";
				SysPara.LostNet = true;
				SysPara.Net = false;
				return true;
			}
			string oldNetText = lblNet.Text;
			bool oldLostNet = SysPara.LostNet;
			try
			{
				bool result = RunTimeout.RunTaskWithTimeout(TestBussNet, SysPara.LostNetTimeout);
				if (result)
				{
					BizSysOper bizSysOper = new BizSysOper();
					UserInfo userInfo = new UserInfo();
					// With no session key, a new login is attempted unless oldNet is NetState.New.
					// In that case nothing changes and the method still returns true.
					if (string.IsNullOrEmpty(SysPara.Key))
					{
						if (oldNet != NetState.New)
						{
							userInfo.iSoftid = SysPara.softid;
							userInfo.sIsfast = "0";
							userInfo.sUserId = SysPara.operId;
							userInfo.sUserPwd = SysPara.Pwd;
							lblNet.Text = "正在登录...";
							// LostNet is cleared before LoginSvr runs, which is why the catch
							// block restores it when the label still shows the logging-in text.
							SysPara.LostNet = false;
							LoginUserResult loginUserResult = bizSysOper.LoginSvr(userInfo);
							if (loginUserResult.bResult)
							{
								SysPara.Net = true;
								SysPara.LostNet = false;
								SysPara.Key = loginUserResult.sKey;
								lblNet.Text = "联网";
								UpdateData();
								oldNet = NetState.Online;
							}
							else
							{
								// A reachable network with a failed login leaves Net true and
								// opens the connection dialog through bntConNet_Click.
								lblNet.Text = "联网,未登录";
								SysPara.Net = true;
								SysPara.LostNet = false;
								bntConNet_Click(null, null);
							}
						}
					}
					else
					{
						SysPara.Net = true;
						SysPara.LostNet = false;
						lblNet.Text = "联网";
						UpdateData();
						oldNet = NetState.Online;
					}
					return true;
				}
				MessageBoxEx.Show("网络不佳或无法连接网络，无法进入联网模式！");
				return false;
			}
			catch (Exception objExp)
			{
				Log.WriteLog(typeof(FrmMainAI), objExp);
				if (lblNet.Text == "正在登录...")
				{
					lblNet.Text = oldNetText;
					SysPara.LostNet = oldLostNet;
				}
				return false;
			}
		}

		/// <summary>
		/// Prints the kitchen ticket for a pending order, but only when a printer name is set and
		/// pending-order printing is enabled. In every case, including a skip or an exception,
		/// finish is set and frmwait is closed in the finally block.
		/// </summary>
		private void Print(pos_master master, List<pos_detail> saledetail)
		{
			try
			{
				if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName) && SysPara.Instance.setupOpSet.IsPrintPendingOrder)
				{
					string message = string.Empty;
					bool flag = false;
					// PrintData is used only for catering with name-only rows enabled. Every other
					// combination goes through PrintDataBak.
					flag = ((SysPara.Trade != PosTrade.Catering || !SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow) ? bizSale.PrintDataBak(master, saledetail, null, vipInfo, null, null, ref message, PrintType.KitchenOrder, null, null, null, totalAmt, isPendingOrder: true, "", 0m, null) : bizSale.PrintData(master, saledetail, null, vipInfo, null, null, ref message, PrintType.KitchenOrder, null, null, totalAmt, isPendingOrder: true, "", 0m, null));
					// An error dialog appears only when printing failed and a message came back.
					// Failures with no message stay silent.
					if (!flag && !string.IsNullOrWhiteSpace(message))
					{
						MessageBoxEx.Show(this, "打印出错，错误原因：" + message, "", false);
					}
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(typeof(FrmPayNew), ex);
			}
			finally
			{
				finish = true;
				CloseWait(frmwait);
			}
		}

		/// <summary>
		/// Swaps the pinyin keypad in for the AI item-detail panel, and swaps it back on the next
		/// click. The keypad text is cleared both ways.
		/// </summary>
		private void btnPYM_Click(object sender, EventArgs e)
		{
			if (pnlPYM.Visible)
			{
				pnlPYM.Visible = false;
				pnlAIItemDetail.Visible = true;
				keyboardPYM1.Visible = false;
				keyboardPYM1.textBox1.Text = "";
				return;
			}
			pnlPYM.Visible = true;
			pnlPYM.Height = pnlAIItemDetail.Height;
			pnlAIItemDetail.Visible = false;
			keyboardPYM1.Visible = true;
			keyboardPYM1.Height = pnlAIItemDetail.Height;
			// The pinyin result panel sits just under the keypad, starting at the detail panel's
			// top plus the keypad height.
			int y = pnlAIItemDetail.Location.Y + keyboardPYM1.Height;
			pnlPYM.Location = new Point(keyboardPYM1.Location.X, y);
			keyboardPYM1.textBox1.Text = "";
			keyboardPYM1.textBox1.Focus();
		}

		/// <summary>
		/// Sells an item without a code. This requires system value CanSellNoCodeItem to be "1" and
		/// the edit dialog to return Yes. The dialog's Result is then passed to SechItem with the
		/// fixed key "000000".
		/// </summary>
		private void btnZoreCodeItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (BizSystem.GetValue("CanSellNoCodeItem") != "1")
				{
					MessageBoxEx.Show(this, "不支持无码商品销售");
					return;
				}
				decimal fkm = 0m;
				using (FrmItemEdit frmItemEdit = new FrmItemEdit(OperType.Add))
				{
					frmItemEdit.TopMost = true;
					frmItemEdit.StartPosition = FormStartPosition.Manual;
					frmItemEdit.StartPosition = FormStartPosition.CenterScreen;
					if (frmItemEdit.ShowDialog() != DialogResult.Yes)
					{
						return;
					}
					fkm = frmItemEdit.Result;
				}
				SechItem(new bi_itemparam
				{
					sechkey = "000000"
				}, fkm, false, true, false, false, false);
			}
			catch (Exception objExp)
			{
				Log.WriteLog(GetType(), objExp);
			}
		}

		/// <summary>
		/// Runs on every key press in the pinyin box. Each press clears scanBarcode and updates
		/// isPYMAllNum, but only Enter searches or pays. Empty text returns straight away.
		/// </summary>
		private void TextPY_KeyDwon(object sender, KeyEventArgs e)
		{
			try
			{
				bool flag = false;
				scanBarcode = string.Empty;
				if (keyboardPYM1.textBox1.Text == "")
				{
					return;
				}
				if (Regex.IsMatch(keyboardPYM1.textBox1.Text, "^\\d+$"))
				{
					isPYMAllNum = true;
				}
				else
				{
					isPYMAllNum = false;
				}
				if (e.KeyCode == Keys.Return)
				{
					string pymitemCls = string.Empty;
					// When IsPYMOnlyCls is set, the search is limited to the checked category
					// button's tag, if a button is checked.
					if (SysPara.Instance.setupOpSet.IsPYMOnlyCls)
					{
						BtnState btnState = GetCheckedItem();
						if (btnState != null)
						{
							pymitemCls = btnState.Tag.ToStringEx();
						}
					}
					Log.WriteDebug("拼音码键盘搜索" + keyboardPYM1.textBox1.Text);
					scanBarcode = keyboardPYM1.textBox1.Text;
					Stopwatch stopwatch = new Stopwatch();
					string value = BizSystem.GetValue(SysIds.PosJustVipCard);
					if (BizSystem.GetValue(SysIds.IsPayHq) == "1")
					{
						flag = true;
					}
					string valueNew = string.Empty;
					// The scan-pay switch comes from the branch-level setting when IsUseBwPayLocal
					// is on. Otherwise it comes from the system value, with the IsPayHq result
					// passed as the flag.
					if (SysPara.Instance.setupOpSet.IsUseBwPayLocal)
					{
						valueNew = BizSystem.GetBranchValueNew("IsScanPay_Local");
					}
					else
					{
						valueNew = BizSystem.GetValue(SysIds.IsScanPay, flag);
					}
					// Eighteen-character input starting with 1, 2 or 5 takes this branch when scan
					// pay or pay way "500" is enabled. For example, "134567890123456789" goes to
					// payment, not item search.
					if ((valueNew == "1" || BizCommon.GetPosPayWayIsUse("500")) && scanBarcode.Length == 18 && (scanBarcode.StartsWith("1") || scanBarcode.StartsWith("2") || scanBarcode.StartsWith("5")))
					{
						string value2 = BizSystem.GetValue(SysIds.elescalageStart);
						string value3 = BizSystem.GetValue(SysIds.elenumStart);
						string text = BizSystem.GetValue(SysIds.elebarCodeType);
						if (string.IsNullOrEmpty(value2))
						{
							value2 = "22";
						}
						if (string.IsNullOrEmpty(value3))
						{
							value3 = "25";
						}
						if (string.IsNullOrEmpty(text))
						{
							text = "02";
						}
						// For barcode types "94" or "98", input starting with either configured
						// prefix is first tried as an item. Defaults apply when a value is unset.
						// Only when isSearch stays false does the code fall through to payment.
						if ((text.Equals("94") || text.Equals("98")) && (scanBarcode.StartsWith(value2) || scanBarcode.StartsWith(value3)))
						{
							Stopwatch stopwatch2 = new Stopwatch();
							stopwatch2.Reset();
							stopwatch2.Start();
							SechItem(new bi_itemparam
							{
								sechkey = scanBarcode.Trim(),
								PYMitemCls = pymitemCls,
								IsPYMSeach = true
							}, 0m, false, false, false, false, false);
							stopwatch2.Stop();
							Log.WriteDebug("运行时间:" + stopwatch2.Elapsed.TotalMilliseconds.ToString());
							if (isSearch)
							{
								keyboardPYM1.textBox1.Text = string.Empty;
								return;
							}
						}
						if (SysPara.IsExercisePay)
						{
							MessageBoxEx.Show(this, "练习模式，不允许操作！");
							return;
						}
						if (value == "1" && vipInfo != null && vipInfo.is_spare == "1" && !string.IsNullOrEmpty(lblVipNo.Text.ToStringEx()))
						{
							MessageBoxEx.Show("前台刷卡仅支持储值卡付款");
							return;
						}
						keyboardPYM1.textBox1.Text = string.Empty;
						// The pay-code counter is decremented only when this exact code was
						// flagged through isPayCode, and the flag is cleared so it counts once.
						if (isPayCode && scanBarcode == SysPara.PayCode)
						{
							isPayCode = false;
							SysPara.PayCodeCount--;
						}
						Log.WriteDebug(GetType(), $"Count:{SysPara.PayCodeCount}");
						BizLog.AddLog(new pos_log
						{
							oper_type = 56.ToStringEx(),
							sheet_no = sheetNo,
							oper_txt = $"威支付快捷扫码支付，支付码:{scanBarcode}"
						});
						btnPay_Click(sender, e);
					}
					else if (valueNew == "1" && scanBarcode.Length == 19 && scanBarcode.StartsWith("62"))
					{
						if (SysPara.IsExercisePay)
						{
							MessageBoxEx.Show(this, "练习模式，不允许操作！");
							return;
						}
						if (value == "1" && vipInfo != null && vipInfo.is_spare == "1")
						{
							MessageBoxEx.Show("前台刷卡仅支持储值卡付款");
							return;
						}
						keyboardPYM1.textBox1.Text = string.Empty;
						if (isPayCode && scanBarcode == SysPara.PayCode)
						{
							isPayCode = false;
							SysPara.PayCodeCount--;
						}
						Log.WriteDebug(GetType(), "Count::" + SysPara.PayCodeCount.ToString());
						BizLog.AddLog(new pos_log
						{
							oper_type = 56.ToStringEx(),
							sheet_no = sheetNo,
							oper_txt = $"威支付快捷扫码支付，支付码:{scanBarcode}"
						});
						btnPay_Click(sender, e);
					}
					else
					{
						stopwatch.Reset();
						stopwatch.Start();
						// Any other input is an ordinary item search. It uses the keypad's
						// real-time query checkbox and logs the elapsed time.
						SechItem(new bi_itemparam
						{
							sechkey = keyboardPYM1.textBox1.Text,
							PYMitemCls = pymitemCls,
							IsPYMSeach = true
						}, 0m, false, false, false, true, keyboardPYM1.chkRealTimeQuery.Checked);
						stopwatch.Stop();
						Log.WriteDebug("运行时间:" + stopwatch.Elapsed.TotalMilliseconds.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(typeof(FrmMainAI), ex);
			}
		}

		/// <summary>
		/// Paints "AI识别区" as a light-grey watermark tilted 45 degrees, centred in the panel's
		/// client rectangle. The font and string format are disposed at the end.
		/// </summary>
		private void pnlAIItemDetail_Paint(object sender, PaintEventArgs e)
		{
			string text = "AI识别区";
			Font font = new Font("微软雅黑", 23f);
			float width = e.Graphics.MeasureString(text, font).Width;
			float height = e.Graphics.MeasureString(text, font).Height;
			Pen pen = new Pen(Color.FromArgb(50, 50, 50), 1f);
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// Translating, rotating by -45 degrees and translating back turns the drawing about
			// the point where the centred text's top-left corner would fall.
			e.Graphics.TranslateTransform(((float)pnlAIItemDetail.Width - width) / 2f, ((float)pnlAIItemDetail.Height - height) / 2f);
			e.Graphics.RotateTransform(-45f);
			e.Graphics.TranslateTransform((((float)pnlAIItemDetail.Width - width) / 2f) * -1f, (((float)pnlAIItemDetail.Height - height) / 2f) * -1f);
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			using (SolidBrush brush = new SolidBrush(Color.LightGray))
			{
				e.Graphics.DrawString(text, font, brush, pnlAIItemDetail.ClientRectangle, stringFormat);
			}
			font.Dispose();
			pen.Dispose();
			stringFormat.Dispose();
		}

		private void ntfMenu_Click(object sender, EventArgs e)
		{
			picChangeWin_Click(sender, e);
		}

		private void btnAbout_Click(object sender, EventArgs e)
		{
			using (FrmAbout frmAbout = new FrmAbout())
			{
				frmAbout.StartPosition = FormStartPosition.CenterScreen;
				frmAbout.ShowDialog();
			}
		}

		/// <summary>
		/// Disposes the designer components container, then lets the base form release the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
