/*
 * Payment-screen handlers for Wei Pay (pay way "502"), third-party pay (pay way "503"), gift
 * vouchers (pay way "101") and refunds back to the original online payment, plus the cash-only
 * rounding ("erase zero") logic. A button handler picks the outstanding amount, can ask the
 * cashier to confirm it, calls the pay service or accepts a ready result, then records the line
 * through Pay(false) and falls back to cash ("100") on failure. The handlers share form state:
 * payWay, payId, tmpPayable, isListen, roundAmt, payable and the dgvPayDetail grid. SetEraseZero
 * is run after each attempt so rounding matches whether the tender was cash.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.Service;
using MILELOR.Pay.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
	public partial class FrmPay : FrmBase
	{
		/// <summary>
		/// Lets through only '-' (45), '.' (46), digits (48–57) and backspace (8). A second '.' is
		/// rejected once the text holds one, and '-' is accepted only while the box is empty or
		/// whitespace, so a sign can only be typed first.
		/// </summary>
		private void txtPay_KeyPress(object sender, KeyPressEventArgs e)
		{
			int iKCode = (int)e.KeyChar;
			if (!(iKCode == 45 || iKCode == 46 || (iKCode >= 48 && iKCode <= 57) || iKCode == 8))
			{
				e.Handled = true;
			}
			if (iKCode == 46 && this.txtPay.Text.IndexOf(".") > -1)
			{
				e.Handled = true;
			}
			if (iKCode == 45 && !string.IsNullOrWhiteSpace(this.txtPay.Text))
			{
				e.Handled = true;
			}
			base.OnKeyPress(e);
		}

		private void AdDisplay(bool isShow, string yinsamt, string yishousamt, string daishou, string zhaol)
		{
			ShowDisplay.SetDisShouKuan(isShow, yinsamt, yishousamt, daishou, zhaol);
		}

		private void ShowMLAmt( string mlAmt)
		{
            ShowDisplay.ShowMLAmt(mlAmt);
		}

		/// <summary>
		/// Falls back to payable when the outstanding label is zero, negative or not a number. When
		/// isNotRound is true the label is ignored and payable - payedAmt is used: payable 35.50
		/// with payedAmt 10.00 gives 25.50.
		/// </summary>
		private decimal GetDaiShouAmt(bool isNotRound)
		{
			decimal _daiShou = this.lblDais.Text.ToDecimal();
			if (_daiShou <= 0.0m)
			{
				_daiShou = this.payable;
			}
			_daiShou = (isNotRound ? (this.payable - this.payedAmt) : _daiShou);
			return _daiShou;
		}

		/// <summary>
		/// Stops barcode listening while paying and opens a rounding round. The finally block
		/// closes that round only when paid equals payedAmt, and it also runs after the early
		/// return when the amount prompt is cancelled.
		/// </summary>
		private void BWPay(PayResultNew payResult = null)
		{
			bool isPayRound = false;
			try
			{
				this.payWay = "502";
				this.isListen = false;
				isPayRound = this.IsSheetRoundStart();
				decimal _daiShou = this.GetDaiShouAmt(isPayRound);
				// A return sale with RetMoenyToSheet "1" is refunded to the original order's
				// payment and skips the positive-amount check below.
				if (this.sellWay == SellWay.Back && BizLocalSystem.RetMoenyToSheet == "1")
				{
					this.VPayReturn(_daiShou, this.payWay);
				}
				else
				{
					if (_daiShou <= 0.0m)
					{
						MessageBoxEx.Show(this, "威支付，付款金额必须大于零！", "", false);
						this.ResetPayWayId();
					}
					else
					{
						// The amount prompt is shown only when vpaynotyfamt is "0" and no ready
						// result was passed in. A cancel or a rejected amount ends the method
						// without paying.
						if (BizSystem.GetValue(SysIds.vpaynotyfamt, false) == "0" && payResult == null && !this.VPayMustGreaterThanAp(ref _daiShou))
						{
							return;
						}
						this.DoVPay2(_daiShou, this.payWay, "威支付", payResult);
						this.ScanBarcode = string.Empty;
					}
				}
			}
			catch (Exception ex)
			{
				this.isListen = true;
				MessageBoxEx.Show(this, "威支付付款出现异常，转为现金付款！" + Environment.NewLine + "失败原因：" + ex.Message, "", false);
				this.ResetPayWayId();
				this.vpayType = string.Empty;
				Log.WriteLog(typeof(FrmPay), ex);
			}
			finally
			{
				if (isPayRound && this.paid == this.payedAmt)
				{
					this.IsSheetRoundEnd(false);
				}
			}
		}

		/// <summary>
		/// Clears the bank-card checkboxes and runs BWPay. The finally block picks the rounding
		/// mode: "502" when BWPay returned normally, "" when it threw or when isOnCLickXZB made the
		/// handler return early.
		/// </summary>
		private void btnBWPay_Click(object sender, EventArgs e)
		{
			bool isVipBankCard = false;
			bool isPayRound = false;
			try
			{
				this.SetBankCardsCheckState(false, true);
				if (this.isOnCLickXZB)
				{
					return;
				}
				this.BWPay(null);
				this.ScanBarcode = string.Empty;
				isVipBankCard = true;
			}
			catch (Exception ex)
			{
				this.isListen = true;
				MessageBoxEx.Show(this, "威支付付款出现异常，转为现金付款！" + Environment.NewLine + "失败原因：" + ex.Message, "", false);
				this.ResetPayWayId();
				this.vpayType = string.Empty;
				Log.WriteLog(typeof(FrmPay), ex);
			}
			finally
			{
				if (isPayRound && this.paid == this.payedAmt)
				{
					this.IsSheetRoundEnd(false);
				}
				else if (isVipBankCard)
				{
					this.SetEraseZero("502");
				}
				else
				{
					this.SetEraseZero("");
				}
			}
		}

		/// <summary>
		/// Without a result, Vpay is called and fills tmpPayable and payId by ref. On failure the
		/// logged attempt for this pay way is cancelled and the screen drops back to cash. With a
		/// result, the amount is taken from pay_amt in cents: "1250" becomes 12.50.
		/// </summary>
		private void DoVPay2(decimal daiShou, string aPayWay, string payDesc, PayResultNew payResul = null)
		{
			if (payResul == null)
			{
				Model.Result result = this.Vpay(this.operDate, daiShou, ref this.tmpPayable, ref this.payId);
				if (result.bResult)
				{
					this.Pay(false);
					this.ResetPayWayId();
					this.vpayType = string.Empty;
				}
				else
				{
					this.CancelPayLogs(aPayWay);
					this.DoPayFail(payDesc + "支付失败,转为现金付款！" + Environment.NewLine + "失败原因：" + result.errMsg);
				}
			}
			else
			{
				this.tmpPayable = payResul.pay_amt.ToDecimal() / 100m;
				// intf_type 1 is labelled as third-party pay and any other value as Wei Pay. The
				// pay type name and order number go into payId, which is stored with the payment
				// line.
				string payTypeNames = (payResul.intf_type == 1) ? ("第三方支付(" + payResul.pay_type_name + ")") : ("威支付(" + payResul.pay_type_name + ")");
				this.payId = payTypeNames + "交易单号" + payResul.order_no;
				this.Pay(false);
				this.ResetPayWayId();
				this.vpayType = string.Empty;
				payResul = null;
			}
		}

		/// <summary>
		/// Shows the failure message, switches the pay way to cash ("100") and turns barcode
		/// listening back on. The 500 ms sleep blocks the calling thread.
		/// </summary>
		private void DoPayFail(string failMsg)
		{
			MessageBoxEx.Show(failMsg, "", false);
			this.payWay = "100";
			this.isCheckPosReceiptTimes = false;
			this.isListen = true;
			this.SetpayWay(this.payWay);
			Thread.Sleep(500);
		}

		/// <summary>
		/// Shows FrmVPayPrice prefilled with the outstanding amount. On success the entered price
		/// is written back through daiShou. When the price is changed, posReceiptTimes decides: "0"
		/// rejects any change, and "2" asks for confirmation of a multiple collection unless this
		/// is a pick-up order. Any other value accepts the change.
		/// </summary>
		private bool VPayMustGreaterThanAp(ref decimal daiShou)
		{
			bool result;
			using (FrmVPayPrice frm = new FrmVPayPrice())
			{
				this.isCheckPosReceiptTimes = false;
				frm.Price = daiShou;
				frm.TopMost = true;
				frm.StartPosition = FormStartPosition.CenterScreen;
				if (!frm.ShowDialog().DialogResultIsOK())
				{
					this.ResetPayWayId();
					result = false;
					return result;
				}
				decimal frmPrice = frm.Price;
				if (daiShou != frm.Price)
				{
					string snu = BizSystem.GetValue(SysIds.posReceiptTimes, false);
					if (snu == "0")
					{
						this.ResetPayWayId();
						MessageBoxEx.Show(this, "付款金额不能小于应付金额", "", false);
						result = false;
						return result;
					}
					if (snu == "2" && !this.isPickUpOrder)
					{
						DialogResult msgRet = MessageBoxEx.ShowQuestion(this, string.Format("多次收款,是否继续？"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
						if (msgRet.DialogResultIsCancel())
						{
							this.ResetPayWayId();
							result = false;
							return result;
						}
						// Records that the cashier agreed to a multiple collection for this
						// payment.
						this.isCheckPosReceiptTimes = true;
					}
				}
				daiShou = frmPrice;
			}
			result = true;
			return result;
		}

		/// <summary>
		/// Same flow as BWPay but for pay way "503", with third-party wording in the messages.
		/// </summary>
		private void SFPay(PayResultNew payResult = null)
		{
			bool isPayRound = false;
			try
			{
				this.payWay = "503";
				this.isListen = false;
				isPayRound = this.IsSheetRoundStart();
				decimal _daiShou = this.GetDaiShouAmt(isPayRound);
				if (this.sellWay == SellWay.Back && BizLocalSystem.RetMoenyToSheet == "1")
				{
					this.VPayReturn(_daiShou, this.payWay);
				}
				else
				{
					if (_daiShou <= 0.0m)
					{
						MessageBoxEx.Show(this, "三方支付，付款金额必须大于零！", "", false);
						this.ResetPayWayId();
					}
					else
					{
						if (BizSystem.GetValue(SysIds.vpaynotyfamt, false) == "0" && payResult == null && !this.VPayMustGreaterThanAp(ref _daiShou))
						{
							return;
						}
						this.DoVPay2(_daiShou, this.payWay, "三方支付", payResult);
						this.ScanBarcode = string.Empty;
					}
				}
			}
			catch (Exception ex)
			{
				this.isListen = true;
				MessageBoxEx.Show(this, "三方支付付款出现异常，转为现金付款！" + Environment.NewLine + "失败原因：" + ex.Message, "", false);
				this.vpayType = string.Empty;
				this.ResetPayWayId();
				Log.WriteLog(typeof(FrmPay), ex);
			}
			finally
			{
				if (isPayRound && this.paid == this.payedAmt)
				{
					this.IsSheetRoundEnd(false);
				}
			}
		}

		/// <summary>
		/// Unlike btnBWPay_Click, this handler has no isOnCLickXZB guard. It passes "503" to
		/// SetEraseZero only when SFPay returns without throwing.
		/// </summary>
		private void btnSFPay_Click(object sender, EventArgs e)
		{
			bool isThreePayCard = false;
			bool isPayRound = false;
			try
			{
				this.SetBankCardsCheckState(false, true);
				this.SFPay(null);
				this.ScanBarcode = string.Empty;
				isThreePayCard = true;
			}
			catch (Exception ex)
			{
				this.isListen = true;
				MessageBoxEx.Show(this, "三方支付付款出现异常，转为现金付款！" + Environment.NewLine + "失败原因：" + ex.Message, "", false);
				this.vpayType = string.Empty;
				this.ResetPayWayId();
				Log.WriteLog(typeof(FrmPay), ex);
			}
			finally
			{
				if (isPayRound && this.paid == this.payedAmt)
				{
					this.IsSheetRoundEnd(false);
				}
				else if (isThreePayCard)
				{
					this.SetEraseZero("503");
				}
				else
				{
					this.SetEraseZero("");
				}
			}
		}

		/// <summary>
		/// Returns the pay way to cash and clears payId. ResetPayWayCardNo below clears cardNo
		/// instead.
		/// </summary>
		private void ResetPayWayId()
		{
			this.payWay = "100";
			this.payId = string.Empty;
			this.SetpayWay(this.payWay);
		}

		private void ResetPayWayCardNo()
		{
			this.payWay = "100";
			this.cardNo = string.Empty;
			this.SetpayWay(this.payWay);
		}

		/// <summary>
		/// Applies or removes cash-only rounding and refreshes the outstanding label, the input
		/// box, the totals and the customer display. Exceptions are logged and swallowed, so a
		/// failure leaves the amounts partly updated.
		/// </summary>
		private void SetEraseZero(string thisPayWay = "")
		{
			try
			{
				if (this.sellWay == SellWay.Back)
				{
					// For returns, rounding is applied only when IsMLByRetGoods is set and only
					// along the same cash path as the last branch, whose inner check narrows it to
					// onlyCashRound "1" with pay way "100".
					if (SysPara.Instance.setupOpSet.IsMLByRetGoods)
					{
						if (this.onlyCashRound == "0" || (this.onlyCashRound == "1" && this.payWay == "100"))
						{
							if (this.onlyCashRound == "1" && (this.payWay == "100" && this.roundAmt == 0.0m))
							{
								string isMoenyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
								// Modes "3" and "13" both round. If GetPosdecimal turned 35.57
								// into 35.50, roundAmt would be 0.07 and payable would stay 35.57,
								// while the total shows 35.50 and the outstanding amount is 35.50
								// minus what the grid has already paid.
								if (isMoenyRudPriceAmt == "3" || isMoenyRudPriceAmt == "13")
								{
									decimal roundpayable = this.payable.GetPosdecimal();
									this.roundAmt = this.payable - roundpayable;
									this.payable = roundpayable + this.roundAmt;
									this.uTotalAmt.sale_amt = roundpayable.TryMath();
									decimal payAnt = this.GetPayAnt();
									string payable_round = (roundpayable - payAnt).TryMath();
									this.lblDais.SetText(payable_round);
									this.txtPay.SetText(payable_round);
									this.uPayAmt.sale_amt = payable_round;
									// The rounding label shows the cash rounding plus mlAmt, while
									// the customer display gets roundAmt alone.
									string roundAntAmt_ml = (this.roundAmt + this.mlAmt).TryMath();
									this.lblRoundAmt.SetText(roundAntAmt_ml);
									this.mainPayable = this.payable;
									this.ShowMLAmt(this.roundAmt.ToStringEx(false));
									this.tmpPayable = this.uPayAmt.sale_amt.TryDecimal();
								}
							}
						}
					}
				}
				else if (this.onlyCashRound == "1" && thisPayWay.ToStringEx(true) != "" && thisPayWay.ToStringEx(true) != "100")
				{
					// A non-cash tender under cash-only rounding cancels rounding. The outstanding
					// amount becomes the unrounded payable minus the paid rows, and the total goes
					// back to orgSheetAmt.
					decimal payAnt2 = this.GetPayAnt();
					string payable_round2 = (this.payable - payAnt2).TryMath();
					this.lblDais.SetText(payable_round2);
					this.txtPay.SetText(payable_round2);
					this.uPayAmt.sale_amt = payable_round2;
					this.roundAmt = 0.0m;
					this.lblRoundAmt.SetText("0.00");
					this.mainPayable = this.payable;
					this.ShowMLAmt("0.00");
					this.tmpPayable = this.uPayAmt.sale_amt.TryDecimal();
					this.uTotalAmt.SetSale_amt(this.orgSheetAmt.TryMath());
				}
				else if (this.onlyCashRound == "1" && (this.payWay == "100" && this.roundAmt == 0.0m))
				{
					string isMoenyRudPriceAmt2 = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
					if (isMoenyRudPriceAmt2 == "3" || isMoenyRudPriceAmt2 == "13")
					{
						decimal roundpayable2 = this.payable.GetPosdecimal();
						this.roundAmt = this.payable - roundpayable2;
						this.payable = roundpayable2 + this.roundAmt;
						this.uTotalAmt.sale_amt = roundpayable2.TryMath();
						decimal payAnt3 = this.GetPayAnt();
						string payable_round3 = (roundpayable2 - payAnt3).TryMath();
						this.lblDais.SetText(payable_round3);
						this.txtPay.SetText(payable_round3);
						this.uPayAmt.sale_amt = payable_round3;
						string roundAntAmt_ml2 = (this.roundAmt + this.mlAmt).TryMath();
						this.lblRoundAmt.SetText(roundAntAmt_ml2);
						this.mainPayable = this.payable;
						this.ShowMLAmt(this.roundAmt.ToStringEx(false));
						this.tmpPayable = this.uPayAmt.sale_amt.TryDecimal();
					}
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(base.GetType(), ex);
			}
		}

		/// <summary>
		/// Undoes rounding once no cash row is left in the grid. The outstanding amount adds
		/// roundAmt back to the rounded payable before subtracting the paid rows.
		/// </summary>
		private void ReSetEraseZero()
		{
			try
			{
				if (this.onlyCashRound == "1" && this.roundAmt != 0.0m && !this.IsExitsPay("100"))
				{
					string isMoenyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
					if (isMoenyRudPriceAmt == "3" || isMoenyRudPriceAmt == "13")
					{
						decimal payAnt = this.GetPayAnt();
						decimal roundpayable = this.payable.GetPosdecimal();
						this.payable = roundpayable + this.roundAmt;
						string payable_round = (roundpayable - payAnt + this.roundAmt).ToString();
						this.lblDais.SetText(payable_round);
						this.txtPay.SetText(payable_round);
						// dosaleAmtChanged is cleared for this one assignment to sale_amt and set
						// again right after it.
						this.uPayAmt.dosaleAmtChanged = false;
						this.uPayAmt.sale_amt = payable_round;
						this.uPayAmt.dosaleAmtChanged = true;
						this.roundAmt = 0.0m;
						// Invoke runs these two control updates on the form's UI thread and waits
						// for them. The label shows 0.00 because roundAmt has already been reset.
						base.Invoke(new ThreadStart(delegate
						{
							this.uTotalAmt.sale_amt = this.payable.ToString("0.00");
							this.lblRoundAmt.Text = this.roundAmt.ToString("0.00");
						}));
					}
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(base.GetType(), ex);
			}
		}

		/// <summary>
		/// An empty grid counts as cash. Otherwise the result depends only on whether
		/// IsExitsPay("100") finds a cash line.
		/// </summary>
		private bool IsCash()
		{
			bool isCash = true;
			if (this.dgvPayDetail.Rows.Count > 0)
			{
				isCash = false;
				foreach (DataGridViewRow row in this.dgvPayDetail.Rows)
				{
					// A cash line is one whose pay way is "100".
					if (this.IsExitsPay("100"))
					{
						isCash = true;
					}
				}
			}
			return isCash;
		}

		/// <summary>
		/// Sums the colPayAmt cell of every grid row and returns 0 for an empty grid.
		/// </summary>
		private decimal GetPayAnt()
		{
			decimal _payAnt = 0.0m;
			if (this.dgvPayDetail.Rows.Count > 0)
			{
				foreach (DataGridViewRow row in this.dgvPayDetail.Rows)
				{
					decimal _Amt = row.Cells["colPayAmt"].Value.ToDecimal();
					_payAnt += _Amt;
				}
			}
			return _payAnt;
		}

		/// <summary>
		/// Refunds a return to the original order's online payment. The original payments are read
		/// locally, then online, and an online lookup error is silently ignored.
		/// </summary>
		private void VPayReturn(decimal daiShou, string payType)
		{
			try
			{
				string payTypeName = (payType == "502") ? "威支付" : "第三方支付";
				List<pos_pay> payInfo = BizPay.Select(this.OrgSheetNo);
				if (payInfo == null || payInfo.Count == 0)
				{
					try
					{
						BizResultPlus<pos_pay> result = this.bizSale.GetOnLinepospay(this.OrgSheetNo);
						if (result.bResult)
						{
							payInfo = result.Lst;
						}
					}
					catch
					{
					}
				}
				if (payInfo == null || !payInfo.Any<pos_pay>())
				{
					MessageBoxEx.Show(this, "未查询到" + payTypeName + "支付订单，不允许使用" + payTypeName + "支付退款！", "", false);
					this.ResetPayWayId();
				}
				else if (payInfo.Any((pos_pay t) => t.pay_way != payType && t.pay_type != "04" && t.pay_type != "05"))
				{
					MessageBoxEx.Show(this, "原订单支付方式包含非" + payTypeName + "，不允许使用" + payTypeName + "退款！", "", false);
					this.ResetPayWayId();
				}
				else
				{
					// Only original payments of this pay way count. If they total 50.00, a refund
					// of -30.00 passes and -60.00 is refused, because the absolute value is
					// compared.
					decimal _oldSumPay = payInfo.Where((pos_pay j) => j.pay_way == payType).Sum((pos_pay t) => t.pay_amt).ToDecimal();
					if (_oldSumPay < Math.Abs(daiShou))
					{
						MessageBoxEx.Show(this, "原订单支付金额不足，请检查!", "", false);
						this.ResetPayWayId();
					}
					else
					{
						BizSale sale = new BizSale();
						pos_t_vpay_sheet _vpaySheet = sale.GetVPayInfo(SysPara.softid, this.OrgSheetNo);
						// The local payment sheet is used only when it has a non-blank flow_no;
						// otherwise the first online sheet is used. If neither is found, nothing
						// further happens.
						if (_vpaySheet == null || string.IsNullOrEmpty(_vpaySheet.flow_no) || _vpaySheet.flow_no.Trim() == "")
						{
							try
							{
								BizResultPlus<pos_t_vpay_sheet> resultPos_t_vpay_sheet = sale.GetOnLineVpaySheet(this.OrgSheetNo);
								if (resultPos_t_vpay_sheet.bResult)
								{
									List<pos_t_vpay_sheet> tempLstVpay = resultPos_t_vpay_sheet.Lst;
									_vpaySheet = ((tempLstVpay != null) ? tempLstVpay.FirstOrDefault<pos_t_vpay_sheet>() : null);
								}
							}
							catch
							{
							}
						}
						if (_vpaySheet != null)
						{
							decimal? oldPayAmt = _vpaySheet.pay_amt;
							// The sheet's pay_amt is overwritten with the refund amount, and its
							// previous amount is passed along separately.
							_vpaySheet.pay_amt = new decimal?(Math.Abs(daiShou));
							Model.Result retVipInfo = BizRetGoods.Vpay(_vpaySheet, DateTimeEx.GetNowLongDate, payType, this.SheetNo, oldPayAmt);
							if (retVipInfo.bResult)
							{
								this.vpayType = retVipInfo.oResult.ToStringEx(false);
								this.tmpPayable = daiShou;
								this.payId = payTypeName + "部分退货";
								this.Pay(false);
								this.ResetPayWayId();
								this.vpayType = string.Empty;
							}
							else
							{
								MessageBoxEx.Show(this, payTypeName + "退款失败,转为现金！", "", false);
								this.payWay = "100";
								this.SetpayWay(this.payWay);
								this.isCheckPosReceiptTimes = false;
								Thread.Sleep(500);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				this.isListen = true;
				MessageBoxEx.Show(this, "退款出现异常，转为现金！", "", false);
				this.ResetPayWayId();
				Log.WriteLog(typeof(FrmPay), ex);
			}
		}

		/// <summary>
		/// iPageSize serves as the upper bound of iPageIndex. Paging stops at it, and backward
		/// paging stops at page 1.
		/// </summary>
		private void btnSubItemNextPage_Click(object sender, EventArgs e)
		{
			if (this.iPageIndex < this.iPageSize)
			{
				this.iPageIndex++;
				this.SetButtonView();
			}
		}

		private void btnSubItemUpPage_Click(object sender, EventArgs e)
		{
			if (this.iPageIndex != 1)
			{
				this.iPageIndex--;
				this.SetButtonView();
			}
		}

		private void pnlTop_MouseDown(object sender, MouseEventArgs e)
		{
            // Hands the form handle to WindowsAPI.MoveForm so the top panel works as a drag bar.
            WindowsAPI.MoveForm(this.Handle);
		}

		/// <summary>
		/// Gift-voucher payment. A data clear reported by the server is cached in SysPara, so later
		/// clicks show the message without asking the server again.
		/// </summary>
		private void btnToken_Click(object sender, EventArgs e)
		{
			try
			{
				this.SetBankCardsCheckState(false, true);
				if (this.isOnCLickXZB)
				{
					return;
				}
				if (SysPara.ServerDataClear)
				{
					MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
				}
				else
				{
					if (SysPara.Net)
					{
						DataClearResult dataClearResult = BizUpdata.IsDataClear();
						if (dataClearResult != null && dataClearResult.IsDataClear && dataClearResult.IsClearAll)
						{
							SysPara.ServerDataClear = true;
							SysPara.ServerDataClearMsg = dataClearResult.errMsg;
							MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
							return;
						}
					}
					this.isListen = false;
					// This positivity check uses the label-or-payable value. The amount offered to
					// the voucher dialog is then recomputed by GetDaiShouAmt for the rounding
					// round, and the label is updated to match.
					decimal daiShou = this.lblDais.Text.ToDecimal();
					if (daiShou <= 0.0m)
					{
						daiShou = this.payable;
					}
					if (daiShou <= 0.0m)
					{
						this.ResetPayWayId();
						MessageBoxEx.Show(this, "礼券支付，付款金额必须大于零！", "", false);
					}
					else
					{
						bool isPayRound = this.IsSheetRoundStart();
						daiShou = this.GetDaiShouAmt(isPayRound);
						this.lblDais.SetText(daiShou.ToStringEx(false));
						// Vouchers already in tokenList are removed from retlist, matched by
						// card_id or barcode, so the dialog does not offer them again.
						if (this.tokenList.Count > 0 && this.retlist != null && this.retlist.Count > 0)
						{
							using (List<string>.Enumerator enumerator = this.tokenList.GetEnumerator())
							{
								while (enumerator.MoveNext())
								{
									string cardid = enumerator.Current;
									vip_tokenResult forDelete = this.retlist.FirstOrDefault((vip_tokenResult t) => t.card_id == cardid || t.cp_barcode == cardid);
									if (forDelete != null)
									{
										this.retlist.Remove(forDelete);
									}
								}
							}
						}
						this.payWay = "101";

						var shopping = new FrmShoppingToken(this.vipInfo, this.retlist, this.tokenList, this.SaleDetail);

						shopping.orderAmt = daiShou;
						shopping.checkTokenList = this.checkTokenList;
						shopping.Tmptokens = Tmptokens ?? new List<Model.tmptoken>();
						if (DialogResult.OK == shopping.FormShowDialog())
						{
							Tmptokens = shopping.Tmptokens;
							this.tokenNo = shopping.tokenNo;
							// The dialog's chgAmt becomes the amount Pay records, and cardNo
							// carries the voucher number until Pay has run.
							this.tmpPayable = shopping.chgAmt;
							this.cardNo = this.tokenNo;
							this.vip_no_history = (this.vipInfo != null) ? this.vipInfo.vip_no : "";
							this.isSync = false;
							// The used voucher is recorded in checkTokenList: the matching retlist
							// entry when one exists, otherwise the dialog's token if it set one.
							if (this.retlist.Find((vip_tokenResult t) => t.card_id == tokenNo) == null)
							{
								if (shopping.token != null)
								{
									this.checkTokenList.Add(shopping.token);
								}
							}
							else
							{
								this.checkTokenList.Add(this.retlist.Find((vip_tokenResult t) => t.card_id == tokenNo));
							}
							this.payId = "礼券面值:" + shopping.tokenValue.ToStringEx(false);
							this.Pay(false);
							this.cardNo = string.Empty;
							this.tokenNo = string.Empty;
							this.ResetPayWayId();
						}
						else
						{
							this.ResetPayWayCardNo();
							this.tokenNo = string.Empty;
							this.isListen = true;
						}
						if (isPayRound && this.paid == this.payedAmt)
						{
							this.IsSheetRoundEnd(false);
						}
					}
				}
			}
			catch (Exception ex)
			{
				this.isListen = true;
				MessageBoxEx.Show(this, "礼券支付出现异常，转为现金付款！", "", false);
				this.ResetPayWayCardNo();
				Log.WriteLog(typeof(FrmPay), ex);
			}
			finally
			{
				// Rounding is re-evaluated with no pay way after every voucher attempt, whether it
				// succeeded, was cancelled or threw.
				this.SetEraseZero("");
			}
		}

		/// <summary>
		/// Looks up local payments first and goes online only when none are found. It never returns
		/// null. Unlike VPayReturn, an online lookup error propagates to the caller.
		/// </summary>
		private List<pos_pay> GetposPay(string sheetNo)
		{
			List<pos_pay> payInfo = BizPay.Select(sheetNo);
			if (payInfo == null || payInfo.Count == 0)
			{
				BizResultPlus<pos_pay> result = this.bizSale.GetOnLinepospay(sheetNo);
				if (result.bResult)
				{
					payInfo = result.Lst;
				}
			}
			if (payInfo == null)
			{
				payInfo = new List<pos_pay>();
			}
			return payInfo;
		}
		
	}
}
