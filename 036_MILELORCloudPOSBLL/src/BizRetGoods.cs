/*
 * Turns a completed POS sale into a whole-slip return. NewReturnGoods(posInfo) and
 * ReturnGoods(string, bool) are the checking entry points: they refuse slips of type 31 or with
 * ret_flag 1, test member debt, and then pass the master, lines and payments to a working
 * overload. NewReturnGoods(posInfo, string), ReturnGoods(pos_master, …) and ReturnGoods_bak all
 * run the same steps in the same order: integral check, new sheet number, a refund call per
 * payment, negated and renumbered rows, DalneNia sync, DalRetGoods save, BizUpdata sync,
 * UpdateSheetNo, then cash box and printing. Vpay and VCouponVerifyCancel do the per-record
 * refunds and, on success, return summary text in errMsg, which callers add to the refund summary
 * they return in oResult. The working overloads change the master, line and payment objects passed
 * to them in place.
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using OperType = MILELOR.Cloud.POS.Model.LogType;
using SheetType = MILELOR.Cloud.POS.Model.SellWay;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay.TxPay;
using MILELOR.Cloud.POS.Pay.CMBC;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Pay.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using MILELOR.Cloud.POS.BLL.ShopMall;


namespace MILELOR.Cloud.POS.BLL
{
	/// <summary>
	/// 销售退货相关业务
	/// </summary>
	public class BizRetGoods : BizBase
	{
		#region 添加会员退货单
		/// <summary>
		/// 添加会员退货单
		/// </summary>
		/// <returns></returns>
		public static Result NewReturnGoods(posInfo saleInfo)
		{
			// Checks a slip held in memory before any money moves. It needs a sheet number, must
			// not be a return itself (type 31) and must not already be returned (ret_flag 1). When
			// part of it was paid with pay_way 102, the member's outstanding debt must cover those
			// payments. The actual work is then done by NewReturnGoods(posInfo, string).
			Result rult = new Result { bResult = false };
			string ErrMsg = string.Empty;
			string systemError = string.Empty;
			string retMoneyInfo = string.Empty;

			rult.errMsg = "退货失败";

			try
			{
				// saleInfo.master is dereferenced here without a null check. A null saleInfo or
				// master therefore throws into the catch, which returns the generic database-error
				// text.
				if (string.IsNullOrEmpty(saleInfo.master.sheet_no))
				{
					rult.errMsg = "退货单号不能为空";
					return rult;
				}

				BizSale saleBiz = new BizSale();
				string userId = string.Empty;
				// pos_memo holds "userId&note" on slips created through the user path. The part
				// before '&' is passed on, so the later sync and the new memo keep the same user.
				if (saleInfo?.master?.pos_memo?.Contains("&") == true)
				{
					// Only the first segment is kept: a memo of "u01&note&x" gives userId "u01". A
					// memo without '&' leaves userId empty, and the inner overload then skips the
					// DalneNia calls and writes a plain memo.
					var arr = saleInfo.master.pos_memo.Split('&');
					userId = arr[0];
				}


				// Per the message, type 31 marks a slip that is itself a return, so a return of a
				// return is refused before anything else happens.
				if (saleInfo?.master?.sheet_type == "31")
				{
					rult.errMsg = $"单号【{saleInfo?.master?.sheet_no}】为退货单，不允许重复操作";
					return rult;
				}

				// ret_flag "1" marks a sale already returned. IsReturn uses the same flag together
				// with type 11.
				if (saleInfo?.master?.ret_flag == "1")
				{
					rult.errMsg = $"单号【{saleInfo?.master?.sheet_no}】已退货，不允许重复操作";
					return rult;
				}

				// FindAll gives an empty list, not null, when nothing matches, so the debt check
				// below is skipped for slips without pay_way 102. A null pays list makes
				// creditList null, and the check is skipped as well.
				var creditList = saleInfo?.pays?.FindAll(p => p.pay_way == "102");

				// 欠款单优惠券退货，返回提示
				if (creditList?.Count > 0)
				{
					// The member number comes from the first matching payment's card_no. When
					// card_no converts to an empty string, its trade_no is used instead. That one
					// number is then checked against the total of every pay_way 102 row.
					string vipNo = creditList.FirstOrDefault().card_no;
					if (vipNo.ToStringEx(true) == "") vipNo = creditList.FirstOrDefault().trade_no;
					var model = new rp_vipdebtParam() { softid = SysPara.softid, vip_no = vipNo };
					var r = new BizVipInfo().SelectVipDebt(model);
					// If the debt lookup itself reports failure, no comparison is made and the
					// return goes ahead.
					if (r.bResult)
					{
						decimal totalDebt = r.oResult.ToDecimal();
						decimal totalPayAmt = creditList.Sum(p => p.pay_amt.ToDecimal());
						// 金额相比于，已清欠的金额算退货失败
						if (totalDebt < Math.Abs(totalPayAmt))
						{
							rult.errMsg = "会员已完成会员欠款结算操作，欠款金额不足以抵扣退货的金额，请选择其它支付方式部分退回";
							return rult;
						}
					}
				}

				// The two-argument call binds to the overload that takes userId. A one-argument
				// call with a posInfo binds to this method, because C# prefers the candidate that
				// needs no default parameter filled in.
				rult = NewReturnGoods(saleInfo, userId);
			}
			catch (Exception ex)
			{
				// Only exceptions thrown before the delegation arrive here. The inner overload
				// catches its own and returns ex.Message, which this method passes on unchanged.
				Log.WriteDebug(typeof(BizRetGoods), ex);
				rult.errMsg = "退货失败，可能失败数据库错误";
			}
			return rult;
		}


		/// <summary>
		/// 添加会员退货单
		/// </summary>
		/// <returns></returns>
		public static Result NewReturnGoods(posInfo info, string userId = "")
		{
			// Performs the whole return for a slip held in memory. posInfo supplies the master,
			// lines and payments, plus the third-party pay records (vpaysheets) that the 502/503
			// and 105 branches match against. The master, its lines and its payment rows are
			// changed in place and saved, so afterwards the caller's posInfo describes the return
			// slip.
			Result rult = new Result { bResult = false };
			string ErrMsg = string.Empty;
			string systemError = string.Empty;
			string retMoneyInfo = string.Empty;

			try
			{
				var objmaster = info.master;
				var listdetail = info.details;
				var listpospay = info.pays;
				// A null payment list becomes empty, so the refund and renumbering loops then do
				// nothing. The details list gets no such default, so a null list throws at the
				// Find further down and is reported through the catch.
				if (listpospay == null) listpospay = new List<pos_pay>();

				// The source number must be captured here, because objmaster.sheet_no is
				// overwritten with the new number a few steps later. Taste lookups, package
				// lookups, memos and the save call still need SheetNoORG.
				string SheetNoORG = objmaster.sheet_no;
				var vpaysheets = info.vpaysheets;
				if (vpaysheets == null) vpaysheets = new List<pos_t_vpay_sheet>();

				decimal dicIntegral = 0;
				BizSale bizSale = new BizSale();
				BizVipInfo bizVip = new BizVipInfo();

				vip_infoResult vip_info = null;
				List<pos_detailtaste> taste_Lst = new List<pos_detailtaste>();//口味
				// The integral check comes before a sheet number is taken or any refund is made,
				// so a shortfall returns with nothing changed.
				if (objmaster != null && !string.IsNullOrWhiteSpace(objmaster.vip_no))//会员退货积分计算
				{
					var biz = new BizVipInfo();
					var vipInfoLst = biz.GetVipInfos(objmaster.vip_no);
					if (vipInfoLst != null && vipInfoLst.Count > 0)
					{
						vip_info = vipInfoLst[0];
						decimal sumIntegral = 0;
						if (vip_info.is_integral == "1")
						{
							if (listdetail?.Count > 0)
							{
								foreach (pos_detail dt in listdetail)
								{
									// Each line's vip_integral, as earned on the sale, is summed.
									// The shop's rate rule then converts the total.
									sumIntegral += dt.vip_integral.ToDecimal();
								}
							}

							dicIntegral = sumIntegral;
							#region 积分规则配置
							var Integral_Rule = bizVip.GetRateType(SysPara.softid);
							if (Integral_Rule != null)
							{
								// GetVipIntegral converts the raw sum by rate_type into the amount
								// to deduct. When the shop has no rule, the raw sum is used
								// unchanged.
								dicIntegral = BizVipInfo.GetVipIntegral(Integral_Rule.rate_type, dicIntegral);
							}
							#endregion
							// Example: lines that earned 30 and 20, a rule that leaves 50, and a
							// member balance of 40 give |50| > 40, so the return is refused with
							// both figures in the message. The message reads vip_integral.Value,
							// which throws for a null balance.
							if (Math.Abs(dicIntegral) > vip_info.vip_integral.ToDecimal())
							{
								rult.errMsg = string.Format("\r\n会员积分余额不足，不能退货!\r\n剩余积分{0},本次退货需扣减积分{1}", vip_info.vip_integral.Value.ToString("0.00"), Math.Abs(dicIntegral));
								rult.bResult = false;
								return rult;
							}
						}
						// These fields are set for any member found, including one whose
						// is_integral is not "1". In that case vip_integral is written as 0 and
						// isMasterIntegral is still true.
						objmaster.card_no = vip_info.vip_no;
						objmaster.vipin_id = vip_info.vipin_id;
						objmaster.vip_integral = dicIntegral;
						objmaster.isMasterIntegral = true;
					}
				}


				// strNewSheetNO becomes the key of every row written below. It is later passed to
				// UpdateSheetNo, which parses its last eleven characters.
				string strNewSheetNO = BizCommon.GetSheetNo(out systemError);
				objmaster.sheet_no = strNewSheetNO;
				objmaster.ret_flag = "0";
				// From here the master object becomes the return slip itself: a new number, sheet
				// type ReturnSale, ret_flag "0" and org_sheet pointing at the source.
				objmaster.sheet_type = ((int)SheetType.ReturnSale).ToStringEx();
				// Writing userId back in front of '&' keeps the memo in the form that
				// NewReturnGoods(posInfo) splits, e.g. "u01&整单退货".
				if (!string.IsNullOrWhiteSpace(userId)) objmaster.pos_memo = userId + "&整单退货";
				else objmaster.pos_memo = "整单退货";
				objmaster.org_sheet = SheetNoORG;
				// Only a pos_frm of "ZZ" is kept. Any other source is recorded as "PC".
				if (objmaster.pos_frm != "ZZ")
				{
					objmaster.pos_frm = "PC";
				}
				// -Math.Abs forces a negative amount whatever sign the source had: 12.5 and -12.5
				// both become -12.5.
				objmaster.org_amt = -Math.Abs(objmaster.org_amt.ToDecimal());
				objmaster.real_amt = -Math.Abs(objmaster.real_amt.ToDecimal());
				objmaster.pay_amt = -Math.Abs(objmaster.pay_amt.ToDecimal());
				objmaster.oper_id = SysPara.operId;
				objmaster.deal_no = SysPara.DealNo;
				// oper_date is stamped here and again after the refund loop. The refund calls
				// receive this first stamp, and the saved slip carries the later one.
				objmaster.oper_date = DateTimeEx.GetNowLongDate;
				objmaster.oper_txt = DateTimeEx.GetNowDate;

				if (listpospay != null && listpospay.Count > 0)
				{
					// roundAmt sums the rows of pay_type 04 and 05, and pay_amt.Value throws if
					// one of them has a null amount. The refund loop skips these rows, because it
					// handles only pay_type 01 and 00.
					objmaster.roundAmt = listpospay.Where(p => p.pay_type == "04" || p.pay_type == "05").Sum(p => p.pay_amt.Value);
					// 现金、会员预存款、“抹零”的退货
					decimal vipAmt = 0;
					decimal cashAmt = 0;
					// Refunds are made here, one payment at a time, before anything is saved. Any
					// failure returns at once, and refunds already made for earlier payments stay
					// in place. The amounts are still the sale's own, because the negation happens
					// after this loop.
					foreach (pos_pay pay in listpospay)
					{
						if (pay.pay_type != "01" && pay.pay_type != "00") continue;
						// A pay_way 200 row with a card follows one of two paths. Cards starting
						// with "ZD" are refunded through ZDUnitiy. Any other card is only checked
						// (it must exist, its status must not be "00" and it must be date-valid);
						// this method makes no balance call for it.
						if (pay.pay_way == "200")
						{
							#region 预存款退货

							#region 清空预存款
							if (!string.IsNullOrWhiteSpace(pay.card_no))
							{
								// Cards with the "ZD" prefix are handled by ZDUnitiy, with the
								// prefix removed. A failure there is logged and stops the return.
								if (pay.card_no.StartsWith("ZD"))
								{
									string cardNo = pay.card_no;
									if (cardNo.StartsWith("ZD"))
									{
										cardNo = pay.card_no.Substring(2, pay.card_no.Length - 2);
									}

									// The payment amount is passed twice, with 0 as the third
									// figure. On success, VipSaleSheet records the negated amount
									// against the same card and sheet. It reads
									// pay.oper_date.ToDateTimeEx().Value, which throws if that
									// date cannot be read.
									BizResult rlt = MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.GetVipRetSheet(cardNo, pay.sheet_no, pay.pay_amt.Value, pay.pay_amt.Value, 0.00M, "");
									if (!rlt.bResult)
									{
										Log.WriteLog(typeof(BizRetGoods), "智鼎会员：" + cardNo + "退款失败，原因：" + rlt.errMsg);
										rult.bResult = false;
										rult.errMsg = "智鼎会员：" + cardNo + "退款失败，原因：" + rlt.errMsg;
										return rult;
									}
									else
									{
										MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.VipSaleSheet(cardNo, pay.sheet_no, -1m * pay.pay_amt.Value, 0.00M, pay.oper_date.ToDateTimeEx().Value, "");
									}

								}
								else
								{
									var bizVipInfo = new BizVipInfo();
									var vipInfos = bizVipInfo.GetVipInfos(pay.card_no);
									if (vipInfos != null && vipInfos.Count > 0)
									{
										// The messages show that status "00" is treated as
										// disabled and Is_Datevalid false as expired. A card that
										// is not found at all is refused too.
										if (vipInfos[0].vip_status == "00")
										{
											rult.bResult = false;
											rult.errMsg = string.Format("此单为储值卡消费\r\n会员[{0}]已停用，无法退货", pay.card_no);
											return rult;
										}
										if (vipInfos[0].Is_Datevalid == false)
										{
											rult.bResult = false;
											rult.errMsg = string.Format("此单为储值卡消费\r\n会员[{0}]已过期，无法退货", pay.card_no);
											return rult;
										}
									}
									else
									{
										rult.bResult = false;
										rult.errMsg = string.Format("此单为储值卡消费\r\n会员[{0}]已停用或不存在，无法退货", pay.card_no);
										return rult;
									}
								}
								// Only a pay_way 200 row with a card number adds a summary line. A
								// row with a blank card_no does nothing in this branch.
								retMoneyInfo += "储值卡(" + pay.card_no + ")退款：" + pay.pay_amt + "\r\n";
							}
							#endregion
							#endregion
						}
						else if (pay.pay_way == "502" || pay.pay_way == "503")
						{
							// Only vpaysheets records with status_flag "11" are candidates.
							// FindAll runs again for each payment, so the list reflects records
							// already used by earlier payments.
							if (vpaysheets?.Count > 0)
							{
								pos_t_vpay_sheet tmpVPay = null;
								var vpayLst = vpaysheets.FindAll(p => p.status_flag == "11");
								foreach (var item in vpayLst)
								{
									string tpc_no = string.IsNullOrEmpty(item.tpc_no) ? "" : item.tpc_no.Trim();
									// Records whose trimmed tpc_no contains "dyq" belong to the
									// pay_way 105 branch. All others, including those with a blank
									// tpc_no, are refunded through Vpay here.
									if (tpc_no == "" || (tpc_no != "" && !tpc_no.Contains("dyq")))
									{
										// Matching is by exact amount. The first candidate record
										// with the same amount as this payment is refunded, and a
										// payment with no matching record is skipped without
										// error.
										if (pay.pay_amt == item?.pay_amt)
										{
											tmpVPay = item;
											// rult is overwritten here. Later early returns in this
											// method start from this call's state.
											rult = BizRetGoods.Vpay(tmpVPay, objmaster.oper_date, pay.pay_way, strNewSheetNO);
											if (!rult.bResult)
											{
												return rult;
											}
											retMoneyInfo += rult.errMsg;
											// Vpay returns the refund's pay type in oResult, which
											// is stored on the payment row that is saved later. On
											// success its errMsg is summary text, not an error.
											pay.vpay_type = rult.oResult.ToStringEx();
											// Marking the record "21" in memory takes it out of
											// the next payment's candidates, so two payments of
											// equal amount are matched to two different records.
											tmpVPay.status_flag = "21";
											break;
										}
										else
										{
											continue;
										}
									}
								}
							}
						}
						else if (pay.pay_way == "105")
						{
							// pay_way 105 takes only the records whose tpc_no contains "dyq" and
							// cancels them through VCouponVerifyCancel. This loop has no break, so
							// for one payment every candidate record of equal amount is cancelled.
							if (vpaysheets?.Count > 0)
							{
								pos_t_vpay_sheet tmpVPay = null;
								var vpayLst = vpaysheets.FindAll(p => p.status_flag == "11");
								foreach (var item in vpayLst)
								{
									string tpc_no = string.IsNullOrEmpty(item.tpc_no) ? "" : item.tpc_no.Trim();
									if (tpc_no.Contains("dyq"))
									{
										if (pay.pay_amt == item?.pay_amt)
										{
											tmpVPay = item;
											if (tmpVPay != null)
											{
												rult = BizRetGoods.VCouponVerifyCancel(tmpVPay, objmaster.oper_date, pay.pay_way, strNewSheetNO);
												if (!rult.bResult)
												{
													return rult;
												}

												tmpVPay.status_flag = "21";
												retMoneyInfo += rult.errMsg;
											}
										}
										else
										{
											continue;
										}
									}
								}
							}
						}
						else if (GetPayName(pay.pay_way) == "民生银行" && SysPara.softid == 108203)
						{
							Random rnd = new Random();
							// The amount is sent in cents: 12.34 becomes 1234.
							var mAmt = (pay.pay_amt.ToDecimal() * 100).ToIntEx();

							var oldTradeNo = pay.trade_no;

							// The refund number is built as trade_no + twelve time digits + five
							// random digits. Random.Next(10000, 99999) returns 10000 to 99998, so
							// the random part is always five digits.
							var refundNo = oldTradeNo + DateTime.Now.ToString("yyMMddHHmmss") + rnd.Next(10000, 99999).ToString();
							var cmbcBLL = new BwCMBCBLL() { };
							var cmbcResult = cmbcBLL.BwCmbcRefund(oldTradeNo, refundNo, mAmt);
							// Success needs both bResult and status "21". If either is missing,
							// the failure is logged and the whole return stops.
							if (cmbcResult.bResult && cmbcResult.status == "21")
							{
								BizLog.AddLog(new pos_log()
								{
									oper_type = ((int)OperType.Pay_Return).ToStringEx(),
									jh_no = SysPara.Jh,
									oper_id = SysPara.operId,
									oper_date = DateTime.Now,
									oper_txt = ("民生银行支付付款：退款流水号" + refundNo + ",支付金额：" + pay.pay_amt).ToStringEx()
								});
								retMoneyInfo += "民生银行退款：" + pay.pay_amt + "\r\n";
							}
							else
							{
								BizLog.AddLog(new pos_log()
								{
									oper_type = ((int)OperType.Pay_Return).ToStringEx(),
									jh_no = SysPara.Jh,
									oper_id = SysPara.operId,
									oper_date = DateTime.Now,
									oper_txt = ("民生银行支付失败，失败原因：" + cmbcResult.msg + "退款流水号" + refundNo + ",支付金额：" + pay.pay_amt).ToStringEx()
								});
								rult.bResult = false;
								rult.errMsg = string.Format("民生银行退款失败");
								return rult;
							}

						}
						else if (pay.pay_way == "101")
						{
							#region 发放券退货
							// Pay ways 101, 102 and 103 make no external call. They only add a
							// summary line, and this method makes no refund call for them.
							retMoneyInfo += "礼券(" + pay.trade_no + ")退款：" + pay.pay_amt + "\r\n";
							#endregion
						}
						else if (pay.pay_way == "102")
						{
							#region 会员欠款退货
							retMoneyInfo += "会员欠款退款：" + pay.pay_amt + "\r\n";
							#endregion
						}
						else if (pay.pay_way == "103")
						{
							#region 无券号礼券退款
							retMoneyInfo += "无券号礼券退款：" + pay.pay_amt + "\r\n";
							#endregion
						}
						else if (pay.pay_way == "201" || pay.pay_way == "202")
						{
							#region 会员暂存金额
							// Pay ways 201 and 202 are totalled and reported as one line after the
							// loop. No call is made for them here either.
							vipAmt += pay.pay_amt.ToDecimal();
							#endregion
						}
						else if ((pay.pay_way == "400" || pay.pay_way == "500") && (SysIds.tx_pay.GetValue().ToStringEx() == "1"))
						{
							#region 支付宝跟微信支付退款
							CloudPayParam cloudPayParam = new CloudPayParam();
							var payCfg = SysPara.VPayInfo;
							// The cloud order number is taken from the sale's pay_memo. This must
							// happen before the renumbering loop overwrites pay_memo with the
							// return text.
							cloudPayParam.orderNo = pay.pay_memo;
							cloudPayParam.staff_id = SysPara.operId;
							cloudPayParam.staff_name = BizSysOper.GetSaleManName(SysPara.operId);
							cloudPayParam.shop_id = SysPara.BranchNo;
							cloudPayParam.shop_name = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
							cloudPayParam.device_id = SysPara.Jh;
							cloudPayParam.out_mch_id = payCfg.out_mch_id;
							cloudPayParam.out_sub_mch_id = payCfg.out_sub_mch_id;
							cloudPayParam.authen_key = payCfg.authen_key;
							cloudPayParam.private_key = payCfg.private_key;
							// The amount is sent in cents: 25.5 becomes 2550.
							cloudPayParam.amount = (pay.pay_amt * 100).ToIntEx();
							cloudPayParam.out_shop_id = payCfg.out_shop_id;
							string platFormType = string.Empty;
							// pay_way 400 sends platform 2 and pay_way 500 sends platform 1. The
							// label only appears in the log and the summary.
							if (pay.pay_way == "400")
							{
								cloudPayParam.platform = 2;
								platFormType = "支付宝";
							}
							else
							{
								cloudPayParam.platform = 1;
								platFormType = "微信";
							}
							CloudPayResult cloudPayResult = new CloudPayResult();
							cloudPayResult = CloudPayBLL.ApplyRefund(cloudPayParam);
							// out_trad_no is used only in the two log lines below.
							string out_trad_no = cloudPayParam.out_trad_no_key + cloudPayParam.orderNo;
							if (cloudPayResult.bResult)
							{
								BizLog.AddLog(new pos_log()
								{
									oper_type = ((int)OperType.QQPay).ToStringEx(),
									jh_no = SysPara.Jh,
									oper_id = SysPara.operId,
									oper_date = DateTime.Now,
									oper_txt = "腾讯云支付退款：交易单号" + out_trad_no + ",退款金额：" + pay.pay_amt
								});
							}
							else
							{
								BizLog.AddLog(new pos_log()
								{
									oper_type = ((int)OperType.QQPay).ToStringEx(),
									jh_no = SysPara.Jh,
									oper_id = SysPara.operId,
									oper_date = DateTime.Now,
									oper_txt = "腾讯云支付退款，失败原因：" + cloudPayResult.msg + "交易单号" + out_trad_no + ",退款金额：" + pay.pay_amt
								});
								Log.WriteLog(typeof(BizRetGoods), "腾讯云支付退款失败:" + cloudPayResult.msg);
								rult.bResult = false;
								rult.errMsg = string.Format("腾讯云支付退款失败");
								return rult;
							}
							retMoneyInfo += "腾讯云(" + platFormType + ")退款：" + pay.pay_amt + "\r\n";
							#endregion
						}
						else
						{
							// Every 00/01 payment not matched above counts as cash to hand back.
							// That includes pay_way 100, any 400/500 when tx_pay is off, and bank
							// payments that fail the name or softid test.
							cashAmt += pay.pay_amt.ToDecimal();
						}
					}

					if (vipAmt != 0)
					{
						retMoneyInfo = retMoneyInfo + "会员暂存金额退款：" + vipAmt + "\r\n";
					}
					// Cash is reported only when the total is positive, so a zero or negative
					// total adds no line. The member-held total above is reported for any nonzero
					// value.
					if (cashAmt > 0)
					{
						retMoneyInfo = retMoneyInfo + "现金退款：" + cashAmt + "\r\n";
					}
				}
				objmaster.oper_date = DateTimeEx.GetNowLongDate;

				List<pos_detail> pos_detail_Lst = new List<pos_detail>();
				// When any line is a package shown only by its main row, the return lines are
				// rebuilt from the sale's package breakdown into pos_detail_Lst, which is saved and
				// synced; listdetail is left as it is.
				if (listdetail.Find(p => p.IsTJDBOnlyShowMain) != null)
				{
					#region 团购套餐销售明细特殊处理
					// sheetSort restarts at 1, so rows are numbered 1, 2, 3… in output order,
					// whatever their sheet_sort was on the source.
					int sheetSort = 1;
					foreach (var detail in listdetail)
					{
						if (detail.IsTJDBOnlyShowMain)
						{
							// Breakdown rows are looked up on the source slip by the package
							// line's sheet_sort and pack_no. When none come back, the package line
							// adds no row at all to the return.
							var spcLst = bizSale.GetSpecPagDetail(SheetNoORG, detail.sheet_sort, detail.pack_no);
							if (spcLst?.Count > 0)
							{
								// 乘于退货数量
								for (int i = 0; i < Math.Abs(detail.sub_qty.ToDecimal()); i++)
								{
									foreach (var item in spcLst)
									{
										pos_detail subDetail = new pos_detail();
										subDetail.softid = item.softid.ToStringEx();
										subDetail.sheet_no = strNewSheetNO;
										subDetail.sheet_sort = sheetSort;
										subDetail.oper_date = DateTimeEx.GetNowLongDate;
										subDetail.item_id = item.item_id;
										subDetail.input_bar = item.input_bar;
										subDetail.sell_way = "B";
										subDetail.unit_type = item.unit_type;
										subDetail.unit_no = item.unit_no;
										subDetail.unit_pack = item.unit_pack;
										// 0 - x negates rather than forcing a sign, so a breakdown
										// row already stored negative turns positive. The ordinary
										// lines below force amounts negative with -Math.Abs
										// instead.
										subDetail.sub_qty = 0 - item.sub_qty;
										subDetail.org_prc = item.org_prc;
										subDetail.real_prc = item.real_prc;
										subDetail.org_amt = 0 - item.org_amt;
										subDetail.real_amt = 0 - item.real_amt;
										subDetail.spec_type = item.spec_type;
										subDetail.spec_sheet = item.spec_sheet;
										subDetail.vip_integral = 0 - item.vip_integral;
										subDetail.sale_man = item.sale_man;
										subDetail.ml_amt = 0 - item.ml_amt;
										subDetail.power_id = item.power_id;
										subDetail.cost_prc = item.cost_prc;
										// cost_amt is negated like the amount fields above.
										subDetail.cost_amt = 0 - item.cost_amt;
										subDetail.sale_memo = "整单退货,单号:" + SheetNoORG;
										subDetail.item_subno = item.item_subno;
										subDetail.item_name = item.item_name;
										subDetail.is_itemcs = item.is_itemcs;
										subDetail.is_print = item.is_print;
										subDetail.item_size = item.item_size;
										subDetail.cls_no = item.cls_no;
										subDetail.color_id = item.color_id;
										subDetail.cm_id = item.cm_id;
										subDetail.color_name = item.color_name;
										subDetail.cm_name = item.cm_name;
										subDetail.pack_no = item.pack_no;
										subDetail.round_amt = 0 - item.round_amt;
										subDetail.tmpitem_flag = item.tmpitem_flag;
										subDetail.tmpitem_name = item.tmpitem_name;
										subDetail.item_flag = item.item_flag;
										subDetail.brand_no = item.brand_no;
										subDetail.oper_handle = item.oper_handle;
										subDetail.vip_prc = item.vip_prc;
										subDetail.item_barcode = item.item_barcode;
										// add_amt and the price fields keep their sign. Only
										// quantity, amounts, cost_amt, integral, ml_amt and
										// round_amt are negated.
										subDetail.add_amt = item.add_amt;

										pos_detail_Lst.Add(subDetail);

										sheetSort++;
									}
								}
							}
						}
						else
						{
							// Ordinary lines are copied so that renumbering sheet_sort does not
							// change the caller's line.
							var lastDetail = Utils.CopyValue<pos_detail, pos_detail>(detail);
							// Ordinary lines on this path take the next running number, which can
							// differ from their source sheet_sort. No tastes are collected
							// anywhere on the package path, so taste_Lst stays empty here.
							lastDetail.sheet_sort = sheetSort;
							lastDetail.sheet_no = strNewSheetNO;
							lastDetail.sell_way = "B";
							lastDetail.real_amt = -Math.Abs(detail.real_amt.ToDecimal());
							lastDetail.org_amt = -Math.Abs(detail.org_amt.ToDecimal());
							lastDetail.cost_amt = -Math.Abs(detail.cost_amt.ToDecimal());
							lastDetail.sub_qty = 0 - detail.sub_qty;
							lastDetail.sale_memo = "整单退货,单号:" + SheetNoORG;
							lastDetail.oper_date = DateTimeEx.GetNowLongDate;
							lastDetail.vip_integral = -Math.Abs(detail.vip_integral.ToDecimal());
							// round_amt goes through ToStringAmtEx(2) and back to decimal before
							// it is negated, so its stored precision follows that helper.
							lastDetail.round_amt = -detail.round_amt.ToStringAmtEx(2).ToDecimal();
							pos_detail_Lst.Add(lastDetail);
							sheetSort++;
						}
					}
					#endregion
				}
				else
				{
					#region 原有退货
					// Without package lines, each source line object is rewritten in place and
					// reused with its sheet_sort unchanged, so listdetail and pos_detail_Lst hold
					// the same objects.
					foreach (pos_detail detail in listdetail)
					{
						detail.sheet_no = strNewSheetNO;
						detail.sell_way = "B";
						detail.real_amt = -Math.Abs(detail.real_amt.ToDecimal());
						detail.org_amt = -Math.Abs(detail.org_amt.ToDecimal());
						detail.cost_amt = -Math.Abs(detail.cost_amt.ToDecimal());
						detail.sale_man = detail.sale_man;
						// sub_qty is flipped with 0 - x rather than forced negative: 2 becomes -2,
						// but -2 becomes 2.
						detail.sub_qty = 0 - detail.sub_qty;
						detail.sale_memo = "整单退货,单号:" + SheetNoORG;
						detail.oper_date = DateTimeEx.GetNowLongDate;
						detail.cls_no = detail.cls_no;
						detail.vip_integral = -Math.Abs(detail.vip_integral.ToDecimal());
						detail.round_amt = -detail.round_amt.ToStringAmtEx(2).ToDecimal();

						// Tastes are read from the source slip by the line's sheet_sort and
						// item_id. This matching depends on sheet_sort not being renumbered on
						// this path.
						pos_detailtasteParam tasteParam = new pos_detailtasteParam();
						tasteParam.sheet_no = SheetNoORG;
						tasteParam.sheet_sort = detail.sheet_sort;
						tasteParam.item_id = detail.item_id.ToIntEx();
						List<pos_detailtaste> tasteL = bizSale.DetailTasteQuery(tasteParam);
						if (tasteL != null && tasteL.Count > 0)
						{
							foreach (pos_detailtaste item in tasteL)
							{
								item.sheet_no = strNewSheetNO;
								item.sheet_sort = detail.sheet_sort;
								// Taste surcharges are forced negative and moved under the new
								// sheet number, but keep the line's sheet_sort.
								item.add_range = -Math.Abs(item.add_range.ToDecimal());
								taste_Lst.Add(item);
							}
						}

						#region 处理套餐及构成
						var csLst = detail.detailcss;
						if (csLst != null && csLst.Count > 0)
						{
							// Combo components have cs_qty negated but keep add_range at its
							// existing sign. Their own tastes are looked up by child_id and go
							// into the same taste_Lst.
							foreach (pos_detailcs item in csLst)
							{
								item.sheet_no = strNewSheetNO;
								item.sheet_sort = detail.sheet_sort;
								item.child_id = item.child_id;
								item.add_range = item.add_range.ToDecimal();
								item.cs_qty = -item.cs_qty;
								item.cost_prc = item.cost_prc;
								item.item_name = item.item_name;
								item.item_subno = item.item_subno;
								pos_detailtasteParam csTasteParam = new pos_detailtasteParam();
								csTasteParam.sheet_no = SheetNoORG;
								csTasteParam.sheet_sort = detail.sheet_sort;
								csTasteParam.item_id = item.child_id.ToIntEx();
								List<pos_detailtaste> csTasteL = bizSale.DetailTasteQuery(csTasteParam);
								if (csTasteL != null && csTasteL.Count > 0)//栏目子项口味/属性集合。
								{
									foreach (pos_detailtaste child_taste in csTasteL)
									{
										child_taste.sheet_no = strNewSheetNO;
										child_taste.sheet_sort = detail.sheet_sort;
										child_taste.add_range = -Math.Abs(child_taste.add_range.ToDecimal());
										taste_Lst.Add(child_taste);
									}
								}
							}
						}
						#endregion

						pos_detail_Lst.Add(detail);
					}
					#endregion
				}

				// yhAmt is the sum of org_amt minus the sum of real_amt over the rows to be saved,
				// each rounded to two places. Rows with item_id 0 add real_amt to both sums, so
				// they add no discount. Example: rows of org -10/real -8 and org -5/real -5 give
				// -15 - (-13) = -2.
				if (pos_detail_Lst != null && pos_detail_Lst.Count > 0)//计算整单优惠并写入整单优化金额字段
				{
					decimal sumDiscount;   //原始金额
					sumDiscount = 0.0M;
					decimal sumamt;   //实收金额
					sumamt = 0.0M;
					foreach (pos_detail item in pos_detail_Lst)
					{
						if (item.item_id.ToIntEx() != 0)
						{
							sumDiscount += item.org_amt.Value.ToStringAmtEx(2).ToDecimal();
							sumamt += item.real_amt.Value.ToStringAmtEx(2).ToDecimal();
						}
						else
						{
							if (item.item_id.ToIntEx() == 0)
							{
								sumDiscount += item.real_amt.Value.ToStringAmtEx(2).ToDecimal();
								sumamt += item.real_amt.Value.ToStringAmtEx(2).ToDecimal();
							}
						}
					}
					objmaster.yhAmt = sumDiscount - sumamt;
				}
				//计算是否取钱箱
				bool blnTQ = false;
				int paySort = 1;
				// The cash box flag is read from the rows before renumbering, so a 400/500 row
				// rewritten to 100 below does not set it. Only pay_type 00/01 rows with pay_way
				// 100 count.
				if (listpospay != null && listpospay.Count > 0)
				{
					int z = 0;
					while (z < listpospay.Count)
					{
						if (listpospay[z].pay_type == "00" || listpospay[z].pay_type == "01")
						{
							string payWay = listpospay[z].pay_way;
							if (payWay == "100")
							{
								blnTQ = true;
								break;
							}
						}
						z++;
					}
					// Payment rows are renumbered from 1 and negated with a plain minus, so a row
					// already stored negative turns positive.
					for (int j = 0; j < listpospay.Count; j++)
					{
						listpospay[j].sheet_no = strNewSheetNO;
						listpospay[j].sheet_sort = paySort;
						listpospay[j].pay_amt = -listpospay[j].pay_amt.ToDecimal();
						// pay_way 617 keeps its old memo after a "|" separator. Every other row
						// loses its memo, which is why the cloud refund had to read pay_memo
						// first.
						if (listpospay[j].pay_way == "617")
						{
							listpospay[j].pay_memo = "整单退货,单号:" + SheetNoORG + "|" + listpospay[j].pay_memo;
						}
						else
						{
							listpospay[j].pay_memo = "整单退货,单号:" + SheetNoORG;
						}
						listpospay[j].oper_date = DateTimeEx.GetNowLongDate;

						// With tx_pay off, 400 and 500 rows are saved as pay_way 100, matching the
						// way the refund loop counted them as cash.
						if ((listpospay[j].pay_way == "400" || listpospay[j].pay_way == "500") && (SysIds.tx_pay.GetValue().ToStringEx() != "1")) listpospay[j].pay_way = "100";
						paySort++;
					}
				}

				// 算AI科技退货优惠金额
				decimal retDiscountAmt = 0;
				// The DalneNia calls run only when the memo carried a userId and the API is
				// enabled. A failure in the fee calculation returns before the save.
				if (!string.IsNullOrWhiteSpace(userId) && BizSystem.IsEnableDalneNiaApi())
				{
					BizDalneNiaApi dalneNia = new BizDalneNiaApi();
					// The request is keyed by org_sheet and jh_no, which by now point at the
					// source slip. refundSn carries the new sheet number.
					RefundFeeRequest model = new RefundFeeRequest() { saleNo = objmaster.org_sheet, cashNo = objmaster.jh_no };
					var res = dalneNia.RefundFee(model);
					Log.WriteDebug(typeof(BizRetGoods), "退货订单费用计算接口返回值：" + JsonHelp.ToString(res));
					if (res.success)
					{
						// 同步退货单AI科技接口
						ReturnOrderRequest model2 = new ReturnOrderRequest() { saleNo = objmaster.org_sheet, cashNo = objmaster.jh_no, refundSn = objmaster.sheet_no, refundSuccess = true, refundAmount = Math.Abs(res.data.refundAmount) };
						var res2 = dalneNia.ReturnOrder(model2);
						Log.WriteDebug(typeof(BizRetGoods), "同步退货单接口返回值：" + JsonHelp.ToString(res2));
						// deductionScoreAmount is negated into retDiscountAmt, which is used only
						// on the printed receipt.
						if (res2.success) retDiscountAmt = -res2.data.deductionScoreAmount;
						else
						{
							// A failed sync is logged and shown in the refund summary. The return
							// is still saved, as the payment refunds have already been made.
							Log.WriteLog(typeof(BizRetGoods), "【我店】会员退货订单同步出错：" + res2.msg);
							retMoneyInfo += "【我店】会员退货订单同步出错：" + res2.msg + "\r\n";
						}
					}
					else
					{
						rult.bResult = false;
						rult.errMsg = "【我店】会员退货订单费用计算出错：" + res.msg;
						return rult;
					}
				}

				DalRetGoods ret = new DalRetGoods();
				// Saves the master, the rows to keep, the negated payments and the tastes.
				// SheetNoORG is passed as the source slip number.
				ret.ReturnGoods(objmaster, pos_detail_Lst, listpospay, taste_Lst, SheetNoORG);

				// UpDataSale 
				List<pos_payment> payments = bizSale.GetPayMentListInfo(objmaster.softid.ToIntEx(), strNewSheetNO, ((int)SheetType.ReturnSale).ToStringEx());
				BizUpdata.Instance.UpdataSale(objmaster, pos_detail_Lst, listpospay, taste_Lst, true, payments);

				// UpdateSheetNo records the flow number parsed from the new sheet number. If it
				// cannot add the record it throws, and the catch below reports failure even though
				// the slip is already saved.
				if (SysPara.POSSheetEndSubRule != "1")
					UpdateSheetNo(strNewSheetNO); //刷新POS新单号							

				// ResetSale is invoked with 0 when a handler is attached. The ?. turns the call
				// into nothing otherwise.
				StaticDelegate.ResetSale?.Invoke(0);

				string invoinceBarText = string.Empty;
				#region 上传发票小票
				// The invoice upload for the new slip only supplies the receipt's QR text. A
				// failure is logged and printing continues without it.
				var retInvoince = bizSale.GetInvoiceLoginInfo(strNewSheetNO, true);
				Log.WriteDebug(string.Format("发票数据上传,错误信息：{0},二维码地址：{1}", retInvoince.errMsg, retInvoince.oResult));
				if (retInvoince.bResult)
				{
					invoinceBarText = retInvoince.oResult.ToStringEx();
				}
				else
				{
					Log.WriteDebug(string.Format("发票数据上传,错误信息：{0},二维码地址：{1}", retInvoince.errMsg, retInvoince.oResult));
				}
				#endregion


				#region 打印前面特殊处理		

				BizPrint bizPrint = new BizPrint();


				if (SysPara.Trade == PosTrade.City_Insy)
				{
					// The kitchen print gets the caller's listdetail, which on the package path
					// still holds the lines as they were passed in.
					bizPrint.KitchenPrintData(objmaster, listdetail, listpospay, taste_Lst);
				}
				BizPrintTD tdBiz = new BizPrintTD();
				bool blnPrint = false;
				bool IsModel = false;
				// The box opens when a pay_way 100 payment was found or IsOpenMoneyBox is set. It
				// stays shut if no printer is named while the box is connected through the
				// printer, or if the port is "NONE" and there is no printer link.
				if (!blnTQ)//是否是现金退货
				{
					if (SysPara.Instance.setupMoneyBox.IsOpenMoneyBox)
						blnTQ = true;
				}
				bool blnOpenCash = false;
				if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName) && SysPara.Instance.setupMoneyBox.IsConPrinter)
				{
					blnOpenCash = false;
				}
				else if (SysPara.Instance.setupMoneyBox.MoneyBoxPort.ToUpper() == "NONE"
					&& !SysPara.Instance.setupMoneyBox.IsConPrinter)
				{
					blnOpenCash = false;
				}
				else if (!blnTQ)
				{
					blnOpenCash = false;
				}
				else
				{
					blnOpenCash = true;
				}
				if (blnOpenCash)
				{
					// A box that fails to open is only logged, and the return still succeeds.
					if (!Cashbox.Open(ref systemError))
					{
						BizLog.AddLog(new pos_log() { oper_type = ((int)OperType.OpenCashBox).ToStringEx(), oper_txt = ("无法打开钱箱，错误信息:" + systemError) });
					}
					else
					{
						BizLog.AddLog(new pos_log() { oper_type = ((int)OperType.OpenCashBox).ToStringEx(), oper_txt = ("打开钱箱成功") });
					}
				}
				if (SysPara.Instance.setupPrintSet.IsPrint)
				{
					// A normal receipt needs IsPrint, a printer name and IsNormalPrint. This is
					// decided before RefreshSetup, while the TD checks below read the refreshed
					// settings.
					if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName)) IsModel = false;
					else if (!SysPara.Instance.setupPrintSet.IsNormalPrint) IsModel = false;
					else
					{
						IsModel = true;
					}
					SysPara.RefreshSetup();
					if (IsModel)
					{
						// Only the Yizhang trade with the name-only-row option uses PrintData.
						// Every other case uses PrintDataBak, which also receives pos_detail_Lst.
						if (SysPara.Trade == PosTrade.Yizhang && SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
						{
							blnPrint = bizSale.PrintData(objmaster, listdetail, listpospay, vip_info, null, taste_Lst, ref systemError, PrintType.Normal, null, null, 0, false, invoinceBarText, retDiscountAmt);
						}
						else
						{
							blnPrint = bizSale.PrintDataBak(objmaster, listdetail, listpospay, vip_info, null, taste_Lst, ref systemError, PrintType.Normal, pos_detail_Lst, null, null, 0, false, invoinceBarText, retDiscountAmt);
						}
					}
					bool blnTDPrint = false;
					if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.TDPrintName)) blnTDPrint = false;
					else if (!SysPara.Instance.setupPrintSet.IsTDPrint) blnTDPrint = false;
					else
					{
						blnTDPrint = true;
					}
					if (blnTDPrint)
					{
						// A non-positive TDPrintNum is written back as 1 on the shared settings
						// object, so later slips also see 1.
						if (!(SysPara.Instance.setupPrintSet.TDPrintNum > 0)) SysPara.Instance.setupPrintSet.TDPrintNum = 1;//设置TD打印次数默认值
						for (int i = 0; i < SysPara.Instance.setupPrintSet.TDPrintNum; i++)
						{
							blnPrint = tdBiz.TDPrintData(objmaster, listdetail, listpospay, vip_info, ref systemError);
						}
					}
				}
				#endregion

				rult.bResult = true;
				rult.errMsg = "退货成功";
				// On success, oResult carries the multi-line refund summary built above and errMsg
				// holds a fixed success text.
				rult.oResult = retMoneyInfo;

			}
			catch (Exception ex)
			{
				// Work finished before the throw, such as refunds already made or the save, is not
				// undone here.
				Log.WriteLog(typeof(BizRetGoods), ex);
				// The exception's own text is returned here.
				rult.bResult = false;
				rult.errMsg = ex.Message;
			}
			return rult;
		}


		/// <summary>
		/// 商城退货（在线交易）
		/// </summary>
		/// <param name="sheetNo"></param>
		/// <param name="pos"></param>
		/// <param name="master"></param>
		/// <param name="details"></param>
		/// <param name="pays"></param>
		/// <param name="vip_info"></param>
		/// <param name="userId"></param>
		/// <returns></returns>
		public static Result NewReturnGoods(string sheetNo, posInfo pos, pos_master master, List<pos_detail> details, List<pos_pay> pays, vip_infoResult vip_info, string userId)
		{
			// Returns an online order whose master, lines and payments the caller has already
			// prepared. No new sheet number is taken, and the passed rows are saved as given,
			// without negation or renumbering. sheetNo serves as the return number for refunds,
			// the payment read-back, the sheet counter and the invoice. Records for 502/503 and
			// 105 come from pos.vpaysheets.
			Result rult = new Result { bResult = false };
			string systemError = string.Empty;
			string retMoneyInfo = string.Empty;

			rult.errMsg = "退货失败";

			try
			{
				// Only sheetNo is checked. A null master or pays throws later into the catch,
				// which reports the generic database-error text.
				if (string.IsNullOrEmpty(sheetNo))
				{
					rult.errMsg = "退货单号不能为空";
					return rult;
				}

				BizSale bizSale = new BizSale();
				var objmaster = master;
				var listdetail = details;
				var listpospay = pays;
				decimal dicIntegral = 0;

				#region 会员退货积分计算
				if (vip_info != null && vip_info.is_integral == "1")
				{
					// When NotIntegralItemMax is on, lines with unit_type "B" have their integral
					// set to zero before summing. The caller's line objects keep that zero when
					// they are saved.
					bool notIntegralItemMax = SysIds.NotIntegralItemMax.GetValue() == "1";
					if (notIntegralItemMax)
					{
						foreach (pos_detail detail in details.FindAll(p => p.unit_type == "B"))
						{
							detail.vip_integral = 0;
						}
					}
					// Unlike the other overloads, the member is the vip_info given by the caller
					// rather than one looked up from the master. A vip_info with is_integral other
					// than "1" skips this whole block.
					dicIntegral = details.Sum(x => x.vip_integral.ToDecimal());
					var bizVip = new BizVipInfo();
					var Integral_Rule = bizVip.GetRateType(SysPara.softid);
					if (Integral_Rule != null)
					{
						dicIntegral = BizVipInfo.GetVipIntegral(Integral_Rule.rate_type, dicIntegral);
					}
					if (Math.Abs(dicIntegral) > vip_info.vip_integral.ToDecimal())
					{
						rult.errMsg = string.Format("\r\n会员积分余额不足，不能退货!\r\n剩余积分{0},本次退货需扣减积分{1}", vip_info.vip_integral.Value.ToString("0.00"), Math.Abs(dicIntegral));
						rult.bResult = false;
						return rult;
					}
					master.card_no = vip_info.vip_no;
					master.vipin_id = vip_info.vipin_id;
					master.vip_integral = dicIntegral;
					master.isMasterIntegral = true;
				}
				#endregion

				if (listpospay != null && listpospay.Count > 0)
				{
					// Only pay_type 00 and 01 rows are refunded here, as in
					// NewReturnGoods(posInfo, string). Pay_type 06 is not included, unlike in
					// ReturnGoods(pos_master, …).
					objmaster.roundAmt = listpospay.Where(p => p.pay_type == "04" || p.pay_type == "05").Sum(p => p.pay_amt.Value);
					// 现金、会员预存款、“抹零”的退货
					decimal vipAmt = 0;
					decimal cashAmt = 0;

					foreach (pos_pay pay in listpospay)
					{
						if (pay.pay_type != "01" && pay.pay_type != "00") continue;
						// Pay_way 200 rows are handled as in NewReturnGoods(posInfo, string):
						// cards starting with "ZD" go through ZDUnitiy with the prefix removed,
						// and any other card is only checked for status and validity.
						if (pay.pay_way == "200")
						{
							#region 预存款退货

							#region 清空预存款
							if (!string.IsNullOrWhiteSpace(pay.card_no))
							{
								if (pay.card_no.StartsWith("ZD"))
								{
									string cardNo = pay.card_no;
									if (cardNo.StartsWith("ZD"))
									{
										cardNo = pay.card_no.Substring(2, pay.card_no.Length - 2);
									}

									BizResult rlt = MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.GetVipRetSheet(cardNo, pay.sheet_no, pay.pay_amt.Value, pay.pay_amt.Value, 0.00M, "");
									if (!rlt.bResult)
									{
										Log.WriteLog(typeof(BizRetGoods), "智鼎会员：" + cardNo + "退款失败，原因：" + rlt.errMsg);
										rult.bResult = false;
										rult.errMsg = "智鼎会员：" + cardNo + "退款失败，原因：" + rlt.errMsg;
										return rult;
									}
									else
									{
										MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.VipSaleSheet(cardNo, pay.sheet_no, -1m * pay.pay_amt.Value, 0.00M, pay.oper_date.ToDateTimeEx().Value, "");
									}

								}
								else
								{
									var bizVipInfo = new BizVipInfo();
									var vipInfos = bizVipInfo.GetVipInfos(pay.card_no);
									if (vipInfos != null && vipInfos.Count > 0)
									{
										if (vipInfos[0].vip_status == "00")
										{
											rult.bResult = false;
											rult.errMsg = string.Format("此单为储值卡消费\r\n会员[{0}]已停用，无法退货", pay.card_no);
											return rult;
										}
										if (vipInfos[0].Is_Datevalid == false)
										{
											rult.bResult = false;
											rult.errMsg = string.Format("此单为储值卡消费\r\n会员[{0}]已过期，无法退货", pay.card_no);
											return rult;
										}
									}
									else
									{
										rult.bResult = false;
										rult.errMsg = string.Format("此单为储值卡消费\r\n会员[{0}]已停用或不存在，无法退货", pay.card_no);
										return rult;
									}
								}
								retMoneyInfo += "储值卡(" + pay.card_no + ")退款：" + pay.pay_amt + "\r\n";
							}
							#endregion
							#endregion
						}
						else if (pay.pay_way == "502" || pay.pay_way == "503")
						{
							if (pos.vpaysheets?.Count > 0)
							{
								pos_t_vpay_sheet tmpVPay = null;
								var vpayLst = pos.vpaysheets.FindAll(p => p.status_flag == "11");
								foreach (var item in vpayLst)
								{
									string tpc_no = string.IsNullOrEmpty(item.tpc_no) ? "" : item.tpc_no.Trim();
									if (tpc_no == "" || (tpc_no != "" && !tpc_no.Contains("dyq")))
									{
										// The payment amount is compared as Math.Abs(pay_amt), so
										// a payment row already stored negative still matches a
										// positive record.
										if (Math.Abs(pay.pay_amt.ToDecimal()) == item?.pay_amt)
										{
											tmpVPay = item;
											// The refund record is written under sheetNo, which
											// here is the caller's return number.
											rult = BizRetGoods.Vpay(tmpVPay, master.oper_date, pay.pay_way, sheetNo);
											if (!rult.bResult)
											{
												return rult;
											}
											retMoneyInfo += rult.errMsg;
											pay.vpay_type = rult.oResult.ToStringEx();
											tmpVPay.status_flag = "21";
											break;
										}
										else
										{
											continue;
										}
									}
								}
							}
						}
						else if (pay.pay_way == "105")
						{
							if (pos.vpaysheets?.Count > 0)
							{
								pos_t_vpay_sheet tmpVPay = null;
								var vpayLst = pos.vpaysheets.FindAll(p => p.status_flag == "11");
								foreach (var item in vpayLst)
								{
									string tpc_no = string.IsNullOrEmpty(item.tpc_no) ? "" : item.tpc_no.Trim();
									if (tpc_no.Contains("dyq"))
									{
										// The same absolute comparison is used here. Again, every
										// candidate record of equal amount is cancelled for the
										// one payment.
										if (Math.Abs(pay.pay_amt.ToDecimal()) == item?.pay_amt)
										{
											tmpVPay = item;
											if (tmpVPay != null)
											{
												rult = BizRetGoods.VCouponVerifyCancel(tmpVPay, master.oper_date, pay.pay_way, sheetNo);
												if (!rult.bResult)
												{
													return rult;
												}

												tmpVPay.status_flag = "21";
												retMoneyInfo += rult.errMsg;
											}
										}
										else
										{
											continue;
										}
									}
								}
							}
						}
						else if (GetPayName(pay.pay_way) == "民生银行" && SysPara.softid == 108203)
						{
							// The amount in cents comes from the row as passed, so its sign is
							// whatever sign the caller stored.
							Random rnd = new Random();
							var mAmt = (pay.pay_amt.ToDecimal() * 100).ToIntEx();

							var oldTradeNo = pay.trade_no;

							var refundNo = oldTradeNo + DateTime.Now.ToString("yyMMddHHmmss") + rnd.Next(10000, 99999).ToString();
							var cmbcBLL = new BwCMBCBLL() { };
							var cmbcResult = cmbcBLL.BwCmbcRefund(oldTradeNo, refundNo, mAmt);
							if (cmbcResult.bResult && cmbcResult.status == "21")
							{
								BizLog.AddLog(new pos_log()
								{
									oper_type = ((int)OperType.Pay_Return).ToStringEx(),
									jh_no = SysPara.Jh,
									oper_id = SysPara.operId,
									oper_date = DateTime.Now,
									oper_txt = ("民生银行支付付款：退款流水号" + refundNo + ",支付金额：" + pay.pay_amt).ToStringEx()
								});
								retMoneyInfo += "民生银行退款：" + pay.pay_amt + "\r\n";
							}
							else
							{
								BizLog.AddLog(new pos_log()
								{
									oper_type = ((int)OperType.Pay_Return).ToStringEx(),
									jh_no = SysPara.Jh,
									oper_id = SysPara.operId,
									oper_date = DateTime.Now,
									oper_txt = ("民生银行支付失败，失败原因：" + cmbcResult.msg + "退款流水号" + refundNo + ",支付金额：" + pay.pay_amt).ToStringEx()
								});
								rult.bResult = false;
								rult.errMsg = string.Format("民生银行退款失败");
								return rult;
							}

						}
						else if (pay.pay_way == "101")
						{
							#region 发放券退货
							retMoneyInfo += "礼券(" + pay.trade_no + ")退款：" + pay.pay_amt + "\r\n";
							#endregion
						}
						else if (pay.pay_way == "102")
						{
							#region 会员欠款退货
							retMoneyInfo += "会员欠款退款：" + pay.pay_amt + "\r\n";
							#endregion
						}
						else if (pay.pay_way == "103")
						{
							#region 无券号礼券退款
							retMoneyInfo += "无券号礼券退款：" + pay.pay_amt + "\r\n";
							#endregion
						}
						else if (pay.pay_way == "201" || pay.pay_way == "202")
						{
							#region 会员暂存金额
							vipAmt += pay.pay_amt.ToDecimal();
							#endregion
						}
						else if ((pay.pay_way == "400" || pay.pay_way == "500") && (SysIds.tx_pay.GetValue().ToStringEx() == "1"))
						{
							#region 支付宝跟微信支付退款
							CloudPayParam cloudPayParam = new CloudPayParam();
							var payCfg = SysPara.VPayInfo;
							cloudPayParam.orderNo = pay.pay_memo;
							cloudPayParam.staff_id = SysPara.operId;
							cloudPayParam.staff_name = BizSysOper.GetSaleManName(SysPara.operId);
							cloudPayParam.shop_id = SysPara.BranchNo;
							cloudPayParam.shop_name = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
							cloudPayParam.device_id = SysPara.Jh;
							cloudPayParam.out_mch_id = payCfg.out_mch_id;
							cloudPayParam.out_sub_mch_id = payCfg.out_sub_mch_id;
							cloudPayParam.authen_key = payCfg.authen_key;
							cloudPayParam.private_key = payCfg.private_key;
							// Like the bank branch, the cloud refund uses pay_amt as passed, times
							// 100.
							cloudPayParam.amount = (pay.pay_amt * 100).ToIntEx();
							cloudPayParam.out_shop_id = payCfg.out_shop_id;
							string platFormType = string.Empty;
							if (pay.pay_way == "400")
							{
								cloudPayParam.platform = 2;
								platFormType = "支付宝";
							}
							else
							{
								cloudPayParam.platform = 1;
								platFormType = "微信";
							}
							CloudPayResult cloudPayResult = new CloudPayResult();
							cloudPayResult = CloudPayBLL.ApplyRefund(cloudPayParam);
							string out_trad_no = cloudPayParam.out_trad_no_key + cloudPayParam.orderNo;
							if (cloudPayResult.bResult)
							{
								BizLog.AddLog(new pos_log()
								{
									oper_type = ((int)OperType.QQPay).ToStringEx(),
									jh_no = SysPara.Jh,
									oper_id = SysPara.operId,
									oper_date = DateTime.Now,
									oper_txt = "腾讯云支付退款：交易单号" + out_trad_no + ",退款金额：" + pay.pay_amt
								});
							}
							else
							{
								BizLog.AddLog(new pos_log()
								{
									oper_type = ((int)OperType.QQPay).ToStringEx(),
									jh_no = SysPara.Jh,
									oper_id = SysPara.operId,
									oper_date = DateTime.Now,
									oper_txt = "腾讯云支付退款，失败原因：" + cloudPayResult.msg + "交易单号" + out_trad_no + ",退款金额：" + pay.pay_amt
								});
								Log.WriteLog(typeof(BizRetGoods), "腾讯云支付退款失败:" + cloudPayResult.msg);
								rult.bResult = false;
								rult.errMsg = string.Format("腾讯云支付退款失败");
								return rult;
							}
							retMoneyInfo += "腾讯云(" + platFormType + ")退款：" + pay.pay_amt + "\r\n";
							#endregion
						}
						else
						{
							cashAmt += pay.pay_amt.ToDecimal();
						}
					}

					if (vipAmt != 0)
					{
						retMoneyInfo = retMoneyInfo + "会员暂存金额退款：" + vipAmt + "\r\n";
					}
					// Any nonzero cash total is reported here, including a negative one. The other
					// overloads report only a positive total.
					if (cashAmt != 0)
					{
						retMoneyInfo = retMoneyInfo + "现金退款：" + cashAmt + "\r\n";
					}
				}

				// 算AI科技退货优惠金额
				decimal retDiscountAmt = 0;
				if (!string.IsNullOrWhiteSpace(userId) && BizSystem.IsEnableDalneNiaApi())
				{
					BizDalneNiaApi dalneNia = new BizDalneNiaApi();
					// org_sheet and sheet_no are read from the caller's master, so it must already
					// carry both the source number and the return number.
					RefundFeeRequest model = new RefundFeeRequest() { saleNo = objmaster.org_sheet, cashNo = objmaster.jh_no };
					var res = dalneNia.RefundFee(model);
					Log.WriteDebug(typeof(BizRetGoods), "退货订单费用计算接口返回值：" + JsonHelp.ToString(res));
					if (res.success)
					{
						// 同步退货单AI科技接口
						ReturnOrderRequest model2 = new ReturnOrderRequest() { saleNo = objmaster.org_sheet, cashNo = objmaster.jh_no, refundSn = objmaster.sheet_no, refundSuccess = true, refundAmount = Math.Abs(res.data.refundAmount) };
						var res2 = dalneNia.ReturnOrder(model2);
						Log.WriteDebug(typeof(BizRetGoods), "同步退货单接口返回值：" + JsonHelp.ToString(res2));
						if (res2.success) retDiscountAmt = -res2.data.deductionScoreAmount;
						else
						{
							Log.WriteLog(typeof(BizRetGoods), "【我店】会员退货订单同步出错：" + res2.msg);
							retMoneyInfo += "【我店】会员退货订单同步出错：" + res2.msg + "\r\n";
						}
					}
					else
					{
						rult.bResult = false;
						rult.errMsg = "【我店】会员退货订单费用计算出错：" + res.msg;
						return rult;
					}
				}

				DalRetGoods ret = new DalRetGoods();
				BizSpecPackDetail bizSpec = new BizSpecPackDetail();
				BizVipInfo bizVipinfo = new BizVipInfo();
				bool IsTJDB = false;
				// The package rebuild runs only in the TuanGou_TaoCan trade and only when some
				// line is shown by its main row. Otherwise tjDetailLst stays empty.
				if (SysPara.Trade == PosTrade.TuanGou_TaoCan && details?.Find(p => p.IsTJDBOnlyShowMain) != null) IsTJDB = true;
				List<pos_detail> tjDetailLst = new List<pos_detail>();
				if (IsTJDB)
				{
					#region 团购套餐销售明细特殊处理
					if (details?.Count > 0)
					{
						int sheetSort = 1;
						vip_typeinfoResult vipType = null;
						// The member type is looked up only when a member was given. Its sale_way
						// later decides which member price the fallback rows use.
						if (details.Find(p => p.IsTJDBOnlyShowMain) != null && vip_info != null)
						{
							vipType = bizVipinfo.SelectVipTypeInfo(SysPara.softid, vip_info.viptype_no);
						}
						foreach (var item in details)
						{
							if (item.IsTJDBOnlyShowMain)
							{
								// 按照线下包含的子商品还原，但是我们线上存入的套餐与套餐里面的商品具有一样的sheet_sort。
								var subDetailLst = bizSale.GetSpecPagDetail(master.org_sheet, item.sheet_sort, item.pack_no);
								if (subDetailLst?.Count > 0)
								{
									foreach (var subDetail in subDetailLst)
									{
										// 乘于销售数量
										for (int i = 0; i < Math.Abs(item.sub_qty.ToDecimal()); i++)
										{

											pos_detail detail = new pos_detail();
											detail.softid = subDetail.softid.ToStringEx();
											// Rebuilt rows take master.sheet_no, which this method
											// never changes, rather than the sheetNo argument.
											detail.sheet_no = master.sheet_no;
											detail.sheet_sort = sheetSort;
											detail.oper_date = DateTimeEx.GetNowLongDate;
											detail.item_id = subDetail.item_id;
											detail.input_bar = subDetail.input_bar;
											detail.sell_way = "B";
											detail.unit_type = subDetail.unit_type;
											detail.unit_no = subDetail.unit_no;
											detail.unit_pack = subDetail.unit_pack;
											detail.sub_qty = 0 - subDetail.sub_qty;
											detail.org_prc = subDetail.org_prc;
											detail.real_prc = subDetail.real_prc;
											detail.org_amt = 0 - subDetail.org_amt;
											detail.real_amt = 0 - subDetail.real_amt;
											detail.spec_type = subDetail.spec_type;
											detail.spec_sheet = subDetail.spec_sheet;
											detail.vip_integral = 0 - subDetail.vip_integral;
											detail.sale_man = subDetail.sale_man;
											detail.ml_amt = 0 - subDetail.ml_amt;
											detail.power_id = subDetail.power_id;
											detail.cost_prc = subDetail.cost_prc;
											detail.cost_amt = 0 - subDetail.cost_amt;
											detail.sale_memo = "整单退货,单号:" + master.org_sheet;
											detail.item_subno = subDetail.item_subno;
											detail.item_name = subDetail.item_name;
											detail.is_itemcs = subDetail.is_itemcs;
											detail.is_print = subDetail.is_print;
											detail.item_size = subDetail.item_size;
											detail.cls_no = subDetail.cls_no;
											detail.color_id = subDetail.color_id;
											detail.cm_id = subDetail.cm_id;
											detail.color_name = subDetail.color_name;
											detail.cm_name = subDetail.cm_name;
											detail.pack_no = subDetail.pack_no;
											detail.round_amt = 0 - subDetail.round_amt;
											detail.tmpitem_flag = subDetail.tmpitem_flag;
											detail.tmpitem_name = subDetail.tmpitem_name;
											detail.item_flag = subDetail.item_flag;
											detail.brand_no = subDetail.brand_no;
											detail.oper_handle = subDetail.oper_handle;
											detail.vip_prc = subDetail.vip_prc;
											detail.item_barcode = subDetail.item_barcode;
											detail.add_amt = subDetail.add_amt;
											tjDetailLst.Add(detail);
											sheetSort++;
										}
									}
								}
								else
								{
									// When no breakdown is stored, the package definition from
									// GetPackDetailModels is used instead. Its rows are priced
									// from the pack models' sale and member prices, not from the
									// sale's amounts.
									var packModels = bizSpec.GetPackDetailModels(item.item_id.ToIntEx());
									if (packModels?.Count > 0)
									{
										for (int i = 0; i < Math.Abs(item.sub_qty.ToDecimal()); i++)
										{
											foreach (var pack in packModels)
											{
												// Missing values are filled in on the pack model
												// objects themselves. A blank unit_type becomes "A",
												// a unit_factor of 0 becomes 1, and a zero big price
												// becomes the small price times the factor: sale_prc
												// 5 with factor 6 gives big_saleprc 30.
												if (pack.unit_type.ToStringEx(true) == "") pack.unit_type = "A";
												pack.unit_factor = pack.unit_factor == 0 ? 1 : pack.unit_factor;
												pack.big_saleprc = pack.big_saleprc == 0 ? pack.sale_prc * pack.unit_factor : pack.big_saleprc;
												pack.big_vipprc = pack.big_vipprc == 0 ? pack.vip_prc * pack.unit_factor : pack.big_vipprc;
												pack.big_vipprc2 = pack.big_vipprc2 == 0 ? pack.vip_prc2 * pack.unit_factor : pack.big_vipprc2;
												pack.big_vipprc3 = pack.big_vipprc3 == 0 ? pack.vip_prc3 * pack.unit_factor : pack.big_vipprc3;
												// 按会员类型取价
												decimal prc = pack.unit_type == "A" ? pack.sale_prc : pack.big_saleprc;
												if (vipType?.sale_way == "01")
												{
													prc = pack.unit_type == "A" ? pack.vip_prc : pack.big_vipprc;
												}
												else if (vipType?.sale_way == "02")
												{
													prc = pack.unit_type == "A" ? pack.vip_prc2 : pack.big_vipprc2;
												}
												else if (vipType?.sale_way == "03")
												{
													prc = pack.unit_type == "A" ? pack.vip_prc3 : pack.big_vipprc3;
												}

												pos_detail detail = new pos_detail();
												detail.softid = SysPara.softid.ToStringEx();
												detail.sheet_no = master.sheet_no;
												detail.sheet_sort = sheetSort;
												// pack_no takes the package line's item_id, which
												// ties each rebuilt row to its package. is_itemcs is
												// set to "2", and the cost fields are left unset.
												detail.pack_no = item.item_id.ToIntEx();
												detail.item_id = pack.item_id;
												detail.oper_date = master.oper_date;
												detail.input_bar = pack.unit_type == "A" ? pack.item_barcode : pack.big_barcode;
												detail.sell_way = "B";
												detail.unit_type = pack.unit_type;
												detail.unit_no = pack.unit_type == "A" ? pack.unit_no : pack.maxunit_no;
												detail.unit_pack = pack.unit_factor;
												// Each pack row carries item_qty per package copy,
												// and the outer loop repeats the whole set |sub_qty|
												// times. Example: price 4, item_qty 3, package
												// quantity 2 gives two rows, each with sub_qty -3
												// and amounts of -12.
												detail.sub_qty = -1 * pack.item_qty;
												detail.org_prc = prc;
												detail.real_prc = prc;
												// Each rebuilt row is charged the unit price
												// times item_qty.
												detail.org_amt = -1 * prc * pack.item_qty;
												detail.real_amt = -1 * prc * pack.item_qty;
												detail.item_subno = pack.item_subno;
												detail.item_name = "[" + item.item_name + "]" + pack.item_name;
												detail.is_itemcs = "2";
												detail.item_size = pack.item_size;
												detail.cls_no = pack.cls_no;
												detail.item_barcode = pack.unit_type == "A" ? pack.item_barcode : pack.big_barcode;
												tjDetailLst.Add(detail);
												sheetSort++;
											}
										}
									}
								}
							}
							else
							{
								// Non-package lines are copied unchanged except for sheet_sort, so
								// their sign and sheet_no are whatever the caller supplied.
								pos_detail detail = Utils.CopyValue<pos_detail, pos_detail>(item);
								detail.sheet_sort = sheetSort;
								tjDetailLst.Add(detail);
								sheetSort++;
							}
						}
					}
					#endregion
				}
				// The save uses the caller's details and pays, not tjDetailLst, with no tastes.
				// pos.master.sheet_no is passed as the source number, so pos.master must be set
				// even though master is passed separately.
				ret.ReturnGoods(master, details, pays, new List<pos_detailtaste>(), pos.master.sheet_no);

				// UpDataSale 
				List<pos_payment> payments = bizSale.GetPayMentListInfo(master.softid.ToIntEx(), sheetNo, ((int)SheetType.ReturnSale).ToStringEx());
				// 当门店启用团购套餐时有单独处理
				if (IsTJDB)
				{
					// Only this sync and the PrintDataBak call receive the rebuilt tjDetailLst.
					BizUpdata.Instance.UpdataSale(master, tjDetailLst, pays, new List<pos_detailtaste>(), true, payments);
				}
				else
				{
					BizUpdata.Instance.UpdataSale(master, details, pays, new List<pos_detailtaste>(), true, payments);
				}

				if (SysPara.POSSheetEndSubRule != "1")
					UpdateSheetNo(sheetNo); //刷新POS新单号							

				StaticDelegate.ResetSale?.Invoke(0);

				string invoinceBarText = string.Empty;
				#region 上传发票小票
				// The invoice helper is called with false here, while the other overloads pass
				// true.
				var retInvoince = bizSale.GetInvoiceLoginInfo(sheetNo, false);
				Log.WriteDebug(string.Format("发票数据上传,错误信息：{0},二维码地址：{1}", retInvoince.errMsg, retInvoince.oResult));
				if (retInvoince.bResult)
				{
					invoinceBarText = retInvoince.oResult.ToStringEx();
				}
				else
				{
					Log.WriteDebug(string.Format("发票数据上传,错误信息：{0},二维码地址：{1}", retInvoince.errMsg, retInvoince.oResult));
				}
				#endregion


				#region 打印前面特殊处理		

				BizPrint bizPrint = new BizPrint();


				if (SysPara.Trade == PosTrade.City_Insy)
				{
					bizPrint.KitchenPrintData(master, details, pays, new List<pos_detailtaste>());
				}

				BizPrintTD tdBiz = new BizPrintTD();
				bool blnPrint = false;
				bool IsModel = false;
				bool isOpenCashBox = false;
				// The cash box test looks for any payment with pay_way 100, whatever its pay_type.
				if (pays.Find(p => p.pay_way == "100") != null)
				{
					isOpenCashBox = true;
				}
				if (!isOpenCashBox && SysPara.Instance.setupMoneyBox.IsOpenMoneyBox)
					isOpenCashBox = true;
				bool blnOpenCash = false;
				if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName) && SysPara.Instance.setupMoneyBox.IsConPrinter)
				{
					blnOpenCash = false;
				}
				else if (SysPara.Instance.setupMoneyBox.MoneyBoxPort.ToUpper() == "NONE" && !SysPara.Instance.setupMoneyBox.IsConPrinter)
				{
					blnOpenCash = false;
				}
				else if (!isOpenCashBox)
				{
					blnOpenCash = false;
				}
				else
				{
					blnOpenCash = true;
				}
				if (blnOpenCash)
				{
					if (!Cashbox.Open(ref systemError))
					{
						BizLog.AddLog(new pos_log() { oper_type = ((int)OperType.OpenCashBox).ToStringEx(), oper_txt = ("无法打开钱箱，错误信息:" + systemError) });
					}
					else
					{
						BizLog.AddLog(new pos_log() { oper_type = ((int)OperType.OpenCashBox).ToStringEx(), oper_txt = ("打开钱箱成功") });
					}
				}
				if (SysPara.Instance.setupPrintSet.IsPrint)
				{
					if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName)) IsModel = false;
					else if (!SysPara.Instance.setupPrintSet.IsNormalPrint) IsModel = false;
					else
					{
						IsModel = true;
					}
					SysPara.RefreshSetup();
					if (IsModel)
					{
						if (SysPara.Trade == PosTrade.Yizhang && SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
						{
							// objmaster, listdetail and listpospay are the same objects as master,
							// details and pays.
							blnPrint = bizSale.PrintData(objmaster, listdetail, listpospay, vip_info, null, new List<pos_detailtaste>(), ref systemError, PrintType.Normal, null, null, 0, false, invoinceBarText, retDiscountAmt);
						}
						else
						{
							// PrintDataBak receives tjDetailLst, which is empty outside the
							// package case.
							blnPrint = bizSale.PrintDataBak(objmaster, listdetail, listpospay, vip_info, null, new List<pos_detailtaste>(), ref systemError, PrintType.Normal, tjDetailLst, null, null, 0, false, invoinceBarText, retDiscountAmt);
						}
					}
					bool blnTDPrint = false;
					if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.TDPrintName)) blnTDPrint = false;
					else if (!SysPara.Instance.setupPrintSet.IsTDPrint) blnTDPrint = false;
					else
					{
						blnTDPrint = true;
					}
					if (blnTDPrint)
					{
						if (!(SysPara.Instance.setupPrintSet.TDPrintNum > 0)) SysPara.Instance.setupPrintSet.TDPrintNum = 1;//设置TD打印次数默认值
						for (int i = 0; i < SysPara.Instance.setupPrintSet.TDPrintNum; i++)
						{
							blnPrint = tdBiz.TDPrintData(objmaster, listdetail, listpospay, vip_info, ref systemError);
						}
					}
				}
				#endregion

				rult.bResult = true;
				rult.errMsg = "退货成功";
				rult.oResult = retMoneyInfo;

			}
			catch (Exception ex)
			{
				// Exceptions are logged at debug level and replaced by the generic message.
				// NewReturnGoods(posInfo, string) returns ex.Message instead.
				Log.WriteDebug(typeof(BizRetGoods), ex);
				rult.bResult = false;
				rult.errMsg = "退货失败，可能失败数据库错误";
			}
			return rult;
		}
		#endregion

		#region 退货
		/// <summary>
		/// 添加退货单
		/// <param name="sheet_no">原单号</param>
		/// <param name="isOnLine">是否线上交易</param>
		/// <returns></returns>
		/// </summary>
		public static Result ReturnGoods(string sheet_no, bool isOnLine = false)
		{
			// Loads a slip by its number, from the local store or, with isOnLine, from the online
			// source. It applies the same checks as NewReturnGoods(posInfo) and then passes the
			// master, lines and payments to ReturnGoods(pos_master, …). If an online fetch fails,
			// that fetch's errMsg is returned.
			Result rult = new Result { bResult = false };
			string systemError = string.Empty;

			rult.errMsg = "退货失败";

			try
			{
				if (string.IsNullOrEmpty(sheet_no))
				{
					rult.errMsg = "退货单号不能为空";
					return rult;
				}

				BizSale bll = new BizSale();
				pos_master master = null;
				List<pos_detail> listdetail = null;
				List<pos_detailtaste> listdetailtaste = new List<pos_detailtaste>();
				List<pos_pay> listpospay = null;
				vip_infoResult vip_info = null;
				List<pos_master> master_Lst = null;

				// 线上退货实现
				if (isOnLine)
				{
					var debt = bll.GetOnLineposMaster(sheet_no);
					if (debt.bResult)
					{
						master_Lst = debt.Lst;
					}
					else
					{
						rult.errMsg = debt.errMsg;
						return rult;
					}
				}
				else
				{
					pos_masterParam param = new pos_masterParam();
					param.sheet_no = sheet_no;
					// A local query that finds nothing ends in the "not found" message below, as
					// does an online lookup that succeeds with no rows.
					master_Lst = bll.MasterQuery(param);
				}

				pos_detailParam detail_param = new pos_detailParam();
				detail_param.sheet_no = sheet_no;

				string oldSheetNo = string.Empty;
				if (master_Lst != null && master_Lst.Count > 0)
				{
					// Only the first master row is used.
					master = master_Lst.First();
					if (master?.pos_memo?.Contains("&") == true)
					{
						var arr = master.pos_memo.Split('&');
						// The memo segment before '&' is called oldSheetNo here, but it is passed
						// as the userId parameter of ReturnGoods(pos_master, …), where it decides
						// the memo and the DalneNia calls.
						oldSheetNo = arr[0];
					}

					if (master?.sheet_type == "31")
					{
						rult.errMsg = $"单号【{master?.sheet_no}】为退货单，不允许重复操作";
						return rult;
					}

					if (master?.ret_flag == "1")
					{
						rult.errMsg = $"单号【{master?.sheet_no}】已退货，不允许重复操作";
						return rult;
					}

					if (isOnLine)
					{
						// 线上退货实现
						var debt = bll.GetOnLineposDetail(sheet_no);
						if (debt.bResult)
						{
							listdetail = debt.Lst;
						}
						else
						{
							rult.errMsg = debt.errMsg;
							return rult;
						}
					}
					else
						listdetail = bll.DetailQuery(detail_param);

					// 线上退货实现
					if (isOnLine)
					{
						var debt = bll.GetOnLinepospay(sheet_no);
						if (debt.bResult)
						{
							listpospay = debt.Lst;
						}
						else
						{
							rult.errMsg = debt.errMsg;
							return rult;
						}
					}
					else
						listpospay = BizPay.Select(sheet_no);

					// 欠款单优惠券退货，返回提示
					var creditList = listpospay?.FindAll(p => p.pay_way == "102");
					// The debt rule is the same as in NewReturnGoods(posInfo): the return is
					// refused when the outstanding debt is below the absolute total of pay_way 102
					// payments, and the check is skipped when the debt lookup fails.
					if (creditList?.Count > 0)
					{
						string vipNo = creditList.FirstOrDefault().card_no;
						if (vipNo.ToStringEx(true) == "") vipNo = creditList.FirstOrDefault().trade_no;
						var model = new rp_vipdebtParam() { softid = SysPara.softid, vip_no = vipNo };
						var r = new BizVipInfo().SelectVipDebt(model);
						if (r.bResult)
						{
							decimal totalDebt = r.oResult.ToDecimal();
							decimal totalPayAmt = creditList.Sum(p => p.pay_amt.ToDecimal());
							// 金额相比于，已清欠的金额算退货失败
							if (totalDebt < Math.Abs(totalPayAmt))
							{
								rult.errMsg = "会员已完成会员欠款结算操作，欠款金额不足以抵扣退货的金额，请选择其它支付方式部分退回";
								return rult;
							}
						}
					}

					// isOnLine is passed on so that the third-party pay records are read from the
					// matching source.
					rult = BizRetGoods.ReturnGoods(master, listdetail, listpospay, sheet_no, oldSheetNo, isOnLine);
				}
				else
				{
					rult.errMsg = "没有找到单号";
				}
			}
			catch (Exception ex)
			{
				Log.WriteDebug(typeof(BizRetGoods), ex);
				rult.errMsg = "退货失败，可能失败数据库错误";
			}
			return rult;
		}

		/// <summary>
		/// 添加退货单
		/// <param name="objmaster">原单主表实体</param>
		/// <param name="listdetail">原单明细集合</param>
		/// <param name="listpospay">原单支付集合</param>
		/// <returns></returns>
		/// </summary>
		public static Result ReturnGoods(pos_master objmaster, List<pos_detail> listdetail, List<pos_pay> listpospay, string sheet_no, string userId = "", bool isOnLine = false)
		{
			// Builds and saves the return for a slip loaded by ReturnGoods(string, bool). It
			// differs from NewReturnGoods(posInfo, string) in three ways: GetVPayLst fetches the
			// 502/503/105 records here, pay_type 06 rows are refunded too, and the package rebuild
			// depends on the shop's trade being TuanGou_TaoCan rather than on each line's flag.
			Result rult = new Result() { bResult = false };
			string systemError = string.Empty;
			string retMoneyInfo = string.Empty;
			try
			{
				// The sale's oper_date is kept before the master is restamped, because GetVPayLst
				// is given the sale's date to find its pay records.
				string InOperDate = objmaster.oper_date;
				decimal dicIntegral = 0;
				BizSale bizSale = new BizSale();
				BizVipInfo bizVip = new BizVipInfo();
				BizSpecPackDetail bizSpec = new BizSpecPackDetail();
				vip_infoResult vip_info = null;
				List<pos_detailtaste> taste_Lst = new List<pos_detailtaste>();//口味
				if (objmaster != null && !string.IsNullOrWhiteSpace(objmaster.vip_no))//会员退货积分计算
				{
					var biz = new BizVipInfo();
					var vipInfoLst = biz.GetVipInfos(objmaster.vip_no);
					if (vipInfoLst != null && vipInfoLst.Count > 0)
					{
						vip_info = vipInfoLst[0];
						decimal sumIntegral = 0;
						if (vip_info.is_integral == "1")
						{
							// listdetail is iterated without a null check, so a null list throws
							// into the catch.
							foreach (pos_detail dt in listdetail)
							{
								sumIntegral += dt.vip_integral.ToDecimal();
							}

							dicIntegral = sumIntegral;
							#region 积分规则配置
							var Integral_Rule = bizVip.GetRateType(SysPara.softid);
							if (Integral_Rule != null)
							{
								dicIntegral = BizVipInfo.GetVipIntegral(Integral_Rule.rate_type, dicIntegral);
							}
							#endregion
							if (Math.Abs(dicIntegral) > vip_info.vip_integral.ToDecimal())
							{
								rult.errMsg = string.Format("\r\n会员积分余额不足，不能退货!\r\n剩余积分{0},本次退货需扣减积分{1}", vip_info.vip_integral.Value.ToString("0.00"), Math.Abs(dicIntegral));
								rult.bResult = false;
								return rult;
							}
						}
						objmaster.card_no = vip_info.vip_no;
						objmaster.vipin_id = vip_info.vipin_id;
						objmaster.vip_integral = dicIntegral;
						objmaster.isMasterIntegral = true;
					}
				}

				if (listpospay == null)
				{
					// A null payment list is reloaded from the local store by the source number.
					// An empty list is kept as it is.
					listpospay = BizPay.Select(sheet_no);
				}

				string strNewSheetNO = BizCommon.GetSheetNo(out systemError);
				objmaster.sheet_no = strNewSheetNO;
				objmaster.ret_flag = "0";
				objmaster.sheet_type = ((int)SheetType.ReturnSale).ToStringEx();
				if (!string.IsNullOrWhiteSpace(userId)) objmaster.pos_memo = userId + "&整单退货";
				else objmaster.pos_memo = "整单退货";
				objmaster.org_sheet = sheet_no;
				if (objmaster.pos_frm != "ZZ")
				{
					objmaster.pos_frm = "PC";
				}
				objmaster.org_amt = -Math.Abs(objmaster.org_amt.ToDecimal());
				objmaster.real_amt = -Math.Abs(objmaster.real_amt.ToDecimal());
				objmaster.pay_amt = -Math.Abs(objmaster.pay_amt.ToDecimal());
				objmaster.oper_id = SysPara.operId;
				objmaster.deal_no = SysPara.DealNo;
				objmaster.oper_date = DateTimeEx.GetNowLongDate;
				objmaster.oper_txt = DateTimeEx.GetNowDate;

				if (listpospay != null && listpospay.Count > 0)
				{
					objmaster.roundAmt = listpospay.Where(p => p.pay_type == "04" || p.pay_type == "05").Sum(p => p.pay_amt.Value);
					// 现金、会员预存款、“抹零”的退货
					decimal vipAmt = 0;
					decimal cashAmt = 0;
					List<pos_t_vpay_sheet> tmpVpayLst = new List<pos_t_vpay_sheet>();
					// Pay records are fetched only when some payment uses 502, 503 or 105, and
					// isOnLine picks the source.
					if (listpospay.Find(p => p.pay_way == "502" || p.pay_way == "503" || p.pay_way == "105") != null)
					{
						tmpVpayLst = bizSale.GetVPayLst(sheet_no, InOperDate, isOnLine);
					}
					foreach (pos_pay pay in listpospay)
					{
						// Pay_type 06 rows are refunded here as well as 00 and 01. The cash box
						// test below still looks only at 00 and 01.
						if (pay.pay_type != "01" && pay.pay_type != "06" && pay.pay_type != "00") continue;
						if (pay.pay_way == "200")
						{
							#region 预存款退货

							#region 清空预存款
							if (!string.IsNullOrWhiteSpace(pay.card_no))
							{
								if (pay.card_no.StartsWith("ZD"))
								{
									string cardNo = pay.card_no;
									if (cardNo.StartsWith("ZD"))
									{
										cardNo = pay.card_no.Substring(2, pay.card_no.Length - 2);
									}
									BizResult rlt = MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.GetVipRetSheet(cardNo, pay.sheet_no, pay.pay_amt.Value, pay.pay_amt.Value, 0.00M, "");
									if (!rlt.bResult)
									{
										Log.WriteLog(typeof(BizRetGoods), "智鼎会员：" + cardNo + "退款失败，原因：" + rlt.errMsg);
										rult.bResult = false;
										rult.errMsg = "智鼎会员：" + cardNo + "退款失败，原因：" + rlt.errMsg;
										return rult;
									}
									else
									{
										MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.VipSaleSheet(cardNo, pay.sheet_no, -1m * pay.pay_amt.Value, 0.00M, pay.oper_date.ToDateTimeEx().Value, "");
									}
								}
								else
								{
									var bizVipInfo = new BizVipInfo();
									var vipInfos = bizVipInfo.GetVipInfos(pay.card_no);
									if (vipInfos != null && vipInfos.Count > 0)
									{
										if (vipInfos[0].vip_status == "00")
										{
											rult.bResult = false;
											rult.errMsg = string.Format("此单为储值卡消费\r\n会员[{0}]已停用，无法退货", pay.card_no);
											return rult;
										}
										if (vipInfos[0].Is_Datevalid == false)
										{
											rult.bResult = false;
											rult.errMsg = string.Format("此单为储值卡消费\r\n会员[{0}]已过期，无法退货", pay.card_no);
											return rult;
										}
									}
									else
									{
										rult.bResult = false;
										rult.errMsg = string.Format("此单为储值卡消费\r\n会员[{0}]已停用或不存在，无法退货", pay.card_no);
										return rult;
									}
								}
								retMoneyInfo += "储值卡(" + pay.card_no + ")退款：" + pay.pay_amt + "\r\n";
							}
							#endregion
							#endregion
						}
						else if (pay.pay_way == "502" || pay.pay_way == "503")
						{
							// tmpVpayLst belongs to the source slip. Marking a matched record "21"
							// changes only this in-memory list, which stops a second equal-amount
							// payment from reusing it.
							if (tmpVpayLst?.Count > 0)
							{
								pos_t_vpay_sheet tmpVPay = null;
								var vpayLst = tmpVpayLst.FindAll(p => p.status_flag == "11");
								foreach (var item in vpayLst)
								{
									string tpc_no = string.IsNullOrEmpty(item.tpc_no) ? "" : item.tpc_no.Trim();
									if (tpc_no == "" || (tpc_no != "" && !tpc_no.Contains("dyq")))
									{
										// The match is exact on pay_amt, because the rows still
										// carry the sale's amounts at this point.
										if (pay.pay_amt == item?.pay_amt)
										{
											tmpVPay = item;
											rult = BizRetGoods.Vpay(tmpVPay, objmaster.oper_date, pay.pay_way, strNewSheetNO);
											if (!rult.bResult)
											{
												return rult;
											}
											retMoneyInfo += rult.errMsg;
											pay.vpay_type = rult.oResult.ToStringEx();
											tmpVPay.status_flag = "21";
											break;
										}
										else
										{
											continue;
										}
									}
								}
							}
						}
						else if (pay.pay_way == "105")
						{
							if (tmpVpayLst?.Count > 0)
							{
								pos_t_vpay_sheet tmpVPay = null;
								var vpayLst = tmpVpayLst.FindAll(p => p.status_flag == "11");
								foreach (var item in vpayLst)
								{
									string tpc_no = string.IsNullOrEmpty(item.tpc_no) ? "" : item.tpc_no.Trim();
									if (tpc_no.Contains("dyq"))
									{
										if (pay.pay_amt == item?.pay_amt)
										{
											tmpVPay = item;
											if (tmpVPay != null)
											{
												rult = BizRetGoods.VCouponVerifyCancel(tmpVPay, objmaster.oper_date, pay.pay_way, strNewSheetNO);
												if (!rult.bResult)
												{
													return rult;
												}

												tmpVPay.status_flag = "21";
												retMoneyInfo += rult.errMsg;
											}
										}
										else
										{
											continue;
										}
									}
								}
							}
						}
						else if (GetPayName(pay.pay_way) == "民生银行" && SysPara.softid == 108203)
						{
							Random rnd = new Random();
							var mAmt = (pay.pay_amt.ToDecimal() * 100).ToIntEx();

							var oldTradeNo = pay.trade_no;

							var refundNo = oldTradeNo + DateTime.Now.ToString("yyMMddHHmmss") + rnd.Next(10000, 99999).ToString();
							var cmbcBLL = new BwCMBCBLL() { };
							var cmbcResult = cmbcBLL.BwCmbcRefund(oldTradeNo, refundNo, mAmt);
							if (cmbcResult.bResult && cmbcResult.status == "21")
							{
								BizLog.AddLog(new pos_log()
								{
									oper_type = ((int)OperType.Pay_Return).ToStringEx(),
									jh_no = SysPara.Jh,
									oper_id = SysPara.operId,
									oper_date = DateTime.Now,
									oper_txt = ("民生银行支付付款：退款流水号" + refundNo + ",支付金额：" + pay.pay_amt).ToStringEx()
								});
								retMoneyInfo += "民生银行退款：" + pay.pay_amt + "\r\n";
							}
							else
							{
								BizLog.AddLog(new pos_log()
								{
									oper_type = ((int)OperType.Pay_Return).ToStringEx(),
									jh_no = SysPara.Jh,
									oper_id = SysPara.operId,
									oper_date = DateTime.Now,
									oper_txt = ("民生银行支付失败，失败原因：" + cmbcResult.msg + "退款流水号" + refundNo + ",支付金额：" + pay.pay_amt).ToStringEx()
								});
								rult.bResult = false;
								rult.errMsg = string.Format("民生银行退款失败");
								return rult;
							}

						}
						else if (pay.pay_way == "101")
						{
							#region 发放券退货
							retMoneyInfo += "礼券(" + pay.trade_no + ")退款：" + pay.pay_amt + "\r\n";
							#endregion
						}
						else if (pay.pay_way == "102")
						{
							#region 会员欠款退货
							retMoneyInfo += "会员欠款退款：" + pay.pay_amt + "\r\n";
							#endregion
						}
						else if (pay.pay_way == "103")
						{
							#region 无券号礼券退款
							retMoneyInfo += "无券号礼券退款：" + pay.pay_amt + "\r\n";
							#endregion
						}
						else if (pay.pay_way == "201" || pay.pay_way == "202")
						{
							#region 会员暂存金额
							vipAmt += pay.pay_amt.ToDecimal();
							#endregion
						}
						else if ((pay.pay_way == "400" || pay.pay_way == "500") && (SysIds.tx_pay.GetValue().ToStringEx() == "1"))
						{
							#region 支付宝跟微信支付退款
							CloudPayParam cloudPayParam = new CloudPayParam();
							var payCfg = SysPara.VPayInfo;
							cloudPayParam.orderNo = pay.pay_memo;
							cloudPayParam.staff_id = SysPara.operId;
							cloudPayParam.staff_name = BizSysOper.GetSaleManName(SysPara.operId);
							cloudPayParam.shop_id = SysPara.BranchNo;
							cloudPayParam.shop_name = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
							cloudPayParam.device_id = SysPara.Jh;
							cloudPayParam.out_mch_id = payCfg.out_mch_id;
							cloudPayParam.out_sub_mch_id = payCfg.out_sub_mch_id;
							cloudPayParam.authen_key = payCfg.authen_key;
							cloudPayParam.private_key = payCfg.private_key;
							cloudPayParam.amount = (pay.pay_amt * 100).ToIntEx();
							cloudPayParam.out_shop_id = payCfg.out_shop_id;
							string platFormType = string.Empty;
							if (pay.pay_way == "400")
							{
								cloudPayParam.platform = 2;
								platFormType = "支付宝";
							}
							else
							{
								cloudPayParam.platform = 1;
								platFormType = "微信";
							}
							CloudPayResult cloudPayResult = new CloudPayResult();
							cloudPayResult = CloudPayBLL.ApplyRefund(cloudPayParam);
							string out_trad_no = cloudPayParam.out_trad_no_key + cloudPayParam.orderNo;
							if (cloudPayResult.bResult)
							{
								BizLog.AddLog(new pos_log()
								{
									oper_type = ((int)OperType.QQPay).ToStringEx(),
									jh_no = SysPara.Jh,
									oper_id = SysPara.operId,
									oper_date = DateTime.Now,
									oper_txt = "腾讯云支付退款：交易单号" + out_trad_no + ",退款金额：" + pay.pay_amt
								});
							}
							else
							{
								BizLog.AddLog(new pos_log()
								{
									oper_type = ((int)OperType.QQPay).ToStringEx(),
									jh_no = SysPara.Jh,
									oper_id = SysPara.operId,
									oper_date = DateTime.Now,
									oper_txt = "腾讯云支付退款，失败原因：" + cloudPayResult.msg + "交易单号" + out_trad_no + ",退款金额：" + pay.pay_amt
								});
								Log.WriteLog(typeof(BizRetGoods), "腾讯云支付退款失败:" + cloudPayResult.msg);
								rult.bResult = false;
								rult.errMsg = string.Format("腾讯云支付退款失败");
								return rult;
							}
							retMoneyInfo += "腾讯云(" + platFormType + ")退款：" + pay.pay_amt + "\r\n";
							#endregion
						}
						else
						{
							cashAmt += pay.pay_amt.ToDecimal();
						}
					}

					if (vipAmt != 0)
					{
						retMoneyInfo = retMoneyInfo + "会员暂存金额退款：" + vipAmt + "\r\n";
					}
					if (cashAmt > 0)
					{
						retMoneyInfo = retMoneyInfo + "现金退款：" + cashAmt + "\r\n";
					}

				}
				objmaster.oper_date = DateTimeEx.GetNowLongDate;

				List<pos_detail> pos_detail_Lst = new List<pos_detail>();
				// Outside the TuanGou_TaoCan trade, every line is rewritten in place whatever its
				// IsTJDBOnlyShowMain flag, so a package line is returned as a single row.
				if (SysPara.Trade != PosTrade.TuanGou_TaoCan)
				{
					#region 原有退货
					foreach (pos_detail detail in listdetail)
					{
						detail.sheet_no = strNewSheetNO;
						detail.sell_way = "B";
						detail.real_amt = -Math.Abs(detail.real_amt.ToDecimal());
						detail.org_amt = -Math.Abs(detail.org_amt.ToDecimal());
						detail.cost_amt = -Math.Abs(detail.cost_amt.ToDecimal());
						detail.sale_man = detail.sale_man;
						detail.sub_qty = 0 - detail.sub_qty;
						detail.sale_memo = "整单退货,单号:" + sheet_no;
						detail.oper_date = DateTimeEx.GetNowLongDate;
						detail.cls_no = detail.cls_no;
						detail.vip_integral = -Math.Abs(detail.vip_integral.ToDecimal());
						detail.round_amt = -detail.round_amt.ToStringAmtEx(2).ToDecimal();

						pos_detailtasteParam tasteParam = new pos_detailtasteParam();
						tasteParam.sheet_no = sheet_no;
						tasteParam.sheet_sort = detail.sheet_sort;
						tasteParam.item_id = detail.item_id.ToIntEx();
						List<pos_detailtaste> tasteL = bizSale.DetailTasteQuery(tasteParam);
						if (tasteL != null && tasteL.Count > 0)
						{
							foreach (pos_detailtaste item in tasteL)
							{
								item.sheet_no = strNewSheetNO;
								item.sheet_sort = detail.sheet_sort;
								item.add_range = -Math.Abs(item.add_range.ToDecimal());
								taste_Lst.Add(item);
							}
						}

						#region 处理套餐及构成
						var csLst = detail.detailcss;
						if (csLst != null && csLst.Count > 0)
						{
							foreach (pos_detailcs item in csLst)
							{
								item.sheet_no = strNewSheetNO;
								item.sheet_sort = detail.sheet_sort;
								item.child_id = item.child_id;
								item.add_range = item.add_range.ToDecimal();
								item.cs_qty = -item.cs_qty;
								item.cost_prc = item.cost_prc;
								item.item_name = item.item_name;
								item.item_subno = item.item_subno;
								pos_detailtasteParam csTasteParam = new pos_detailtasteParam();
								csTasteParam.sheet_no = sheet_no;
								csTasteParam.sheet_sort = detail.sheet_sort;
								csTasteParam.item_id = item.child_id.ToIntEx();
								List<pos_detailtaste> csTasteL = bizSale.DetailTasteQuery(csTasteParam);
								if (csTasteL != null && csTasteL.Count > 0)///栏目子项口味/属性集合。
								{
									foreach (pos_detailtaste child_taste in csTasteL)
									{
										child_taste.sheet_no = strNewSheetNO;
										child_taste.sheet_sort = detail.sheet_sort;
										child_taste.add_range = -Math.Abs(child_taste.add_range.ToDecimal());
										taste_Lst.Add(child_taste);
									}
								}
							}
						}
						#endregion

						pos_detail_Lst.Add(detail);
					} 
					#endregion
				}
				else
				{
					#region 团购/特价处理“活动销售明细表”特殊单点链条化数据处理
					// In the TuanGou_TaoCan trade, every line is rebuilt into new objects numbered
					// from 1 and no tastes are collected, so taste_Lst stays empty on this path.
					int sheetSort = 1;
					pos_detail subDetail = null;

					foreach (var detail in listdetail)
					{
						if (detail.IsTJDBOnlyShowMain)
						{
							// A stored breakdown is used first, in A, B, A, B order for each
							// package copy, as in NewReturnGoods(posInfo, string).
							var spcLst = bizSale.GetSpecPagDetail(sheet_no, detail.sheet_sort, detail.pack_no);
							if (spcLst?.Count > 0)
							{
								// 乘于退货数量
								for (int i = 0; i < Math.Abs(detail.sub_qty.ToDecimal()); i++)
								{
									foreach (var item in spcLst)
									{
										subDetail = new pos_detail();
										subDetail.softid = item.softid.ToStringEx();
										subDetail.sheet_no = strNewSheetNO;
										subDetail.sheet_sort = sheetSort;
										subDetail.oper_date = DateTimeEx.GetNowLongDate;
										subDetail.item_id = item.item_id;
										subDetail.input_bar = item.input_bar;
										subDetail.sell_way = "B";
										subDetail.unit_type = item.unit_type;
										subDetail.unit_no = item.unit_no;
										subDetail.unit_pack = item.unit_pack;
										subDetail.sub_qty = 0 - item.sub_qty;
										subDetail.org_prc = item.org_prc;
										subDetail.real_prc = item.real_prc;
										subDetail.org_amt = 0 - item.org_amt;
										subDetail.real_amt = 0 - item.real_amt;
										subDetail.spec_type = item.spec_type;
										subDetail.spec_sheet = item.spec_sheet;
										subDetail.vip_integral = 0 - item.vip_integral;
										subDetail.sale_man = item.sale_man;
										subDetail.ml_amt = 0 - item.ml_amt;
										subDetail.power_id = item.power_id;
										subDetail.cost_prc = item.cost_prc;
										subDetail.cost_amt = 0 - item.cost_amt;
										subDetail.sale_memo = "整单退货,单号:" + sheet_no;
										subDetail.item_subno = item.item_subno;
										subDetail.item_name = item.item_name;
										subDetail.is_itemcs = item.is_itemcs;
										subDetail.is_print = item.is_print;
										subDetail.item_size = item.item_size;
										subDetail.cls_no = item.cls_no;
										subDetail.color_id = item.color_id;
										subDetail.cm_id = item.cm_id;
										subDetail.color_name = item.color_name;
										subDetail.cm_name = item.cm_name;
										subDetail.pack_no = item.pack_no;
										subDetail.round_amt = 0 - item.round_amt;
										subDetail.tmpitem_flag = item.tmpitem_flag;
										subDetail.tmpitem_name = item.tmpitem_name;
										subDetail.item_flag = item.item_flag;
										subDetail.brand_no = item.brand_no;
										subDetail.oper_handle = item.oper_handle;
										subDetail.vip_prc = item.vip_prc;
										subDetail.item_barcode = item.item_barcode;
										subDetail.add_amt = item.add_amt;

										pos_detail_Lst.Add(subDetail);

										sheetSort++;
									}
								}
							}
							else
							{
								// When no breakdown is stored, each pack row starts as a copy of
								// the package line and then takes the pack's item, unit and
								// sale_prc. Example: item_qty 2 at sale_prc 3 gives sub_qty -2 and
								// real_amt, org_amt and cost_amt of -6 each, with integral and
								// round_amt set to zero.
								var packModels = bizSpec.GetPackDetailModels(detail.item_id.ToIntEx());
								if (packModels?.Count > 0)
								{
									for (int i = 0; i < Math.Abs(detail.sub_qty.ToDecimal()); i++)
									{
										foreach (var pack in packModels)
										{
											subDetail = new pos_detail();
											Utils.CopyTo<pos_detail, pos_detail>(detail, subDetail);
											subDetail.unit_type = pack.unit_type;
											subDetail.item_id = pack.item_id;
											subDetail.sheet_sort = sheetSort;
											subDetail.sheet_no = strNewSheetNO;
											subDetail.item_name = "[" + detail.item_name + "]" + pack.item_name;
											subDetail.sell_way = "B";
											subDetail.org_prc = pack.sale_prc.ToDecimal();
											subDetail.real_prc = pack.sale_prc.ToDecimal();
											subDetail.real_amt = -Math.Abs(pack.item_qty * pack.sale_prc.ToDecimal());
											subDetail.org_amt = -Math.Abs(pack.item_qty * pack.sale_prc.ToDecimal());
											subDetail.cost_amt = -Math.Abs(pack.item_qty * pack.sale_prc.ToDecimal());
											subDetail.sale_man = detail.sale_man;
											subDetail.sub_qty = -pack.item_qty;
											subDetail.sale_memo = "整单退货,单号:" + sheet_no;
											subDetail.oper_date = DateTimeEx.GetNowLongDate;
											subDetail.cls_no = pack.cls_no;
											subDetail.vip_integral = 0;
											subDetail.round_amt = 0;

											pos_detail_Lst.Add(subDetail);

											sheetSort++;
										}
									}
								}
							}
						}
						else
						{
							// Ordinary lines are copied with CopyTo and renumbered, so the objects
							// in listdetail keep their sale values. Those are the values the
							// printing calls below receive.
							subDetail = new pos_detail();
							Utils.CopyTo<pos_detail, pos_detail>(detail, subDetail);
							subDetail.sheet_sort = sheetSort;
							subDetail.sheet_no = strNewSheetNO;
							subDetail.sell_way = "B";
							subDetail.real_amt = -Math.Abs(detail.real_amt.ToDecimal());
							subDetail.org_amt = -Math.Abs(detail.org_amt.ToDecimal());
							subDetail.cost_amt = -Math.Abs(detail.cost_amt.ToDecimal());
							subDetail.sale_man = detail.sale_man;
							subDetail.sub_qty = 0 - detail.sub_qty;
							subDetail.sale_memo = "整单退货,单号:" + sheet_no;
							subDetail.oper_date = DateTimeEx.GetNowLongDate;
							subDetail.cls_no = detail.cls_no;
							subDetail.vip_integral = -Math.Abs(detail.vip_integral.ToDecimal());
							subDetail.round_amt = -detail.round_amt.ToStringAmtEx(2).ToDecimal();
							pos_detail_Lst.Add(subDetail);
							sheetSort++;
						}
					}
					#endregion
				}

				if (pos_detail_Lst != null && pos_detail_Lst.Count > 0)//计算整单优惠并写入整单优化金额字段2014/4/29
				{
					decimal sumDiscount;   //原始金额
					sumDiscount = 0.0M;
					decimal sumamt;   //实收金额
					sumamt = 0.0M;
					foreach (pos_detail item in pos_detail_Lst)
					{
						if (item.item_id.ToIntEx() != 0)
						{
							sumDiscount += item.org_amt.Value.ToStringAmtEx(2).ToDecimal();
							sumamt += item.real_amt.Value.ToStringAmtEx(2).ToDecimal();
						}
						else
						{
							if (item.item_id.ToIntEx() == 0)
							{
								sumDiscount += item.real_amt.Value.ToStringAmtEx(2).ToDecimal();
								sumamt += item.real_amt.Value.ToStringAmtEx(2).ToDecimal();
							}
						}
					}
					objmaster.yhAmt = sumDiscount - sumamt;
				}
				//计算是否取钱箱
				bool blnTQ = false;
				int paySort = 1;
				if (listpospay != null && listpospay.Count > 0)
				{
					int z = 0;
					while (z < listpospay.Count)
					{
						if (listpospay[z].pay_type == "00" || listpospay[z].pay_type == "01")
						{
							string payWay = listpospay[z].pay_way;
							if (payWay == "100")
							{
								blnTQ = true;
								break;
							}
						}
						z++;
					}
					//compute pay_amt
					for (int j = 0; j < listpospay.Count; j++)
					{
						listpospay[j].sheet_no = strNewSheetNO;
						listpospay[j].sheet_sort = paySort;
						listpospay[j].pay_amt = -listpospay[j].pay_amt.ToDecimal();
						if (listpospay[j].pay_way == "617")
						{
							listpospay[j].pay_memo = "整单退货,单号:" + sheet_no + "|" + listpospay[j].pay_memo;
						}
						else
						{
							listpospay[j].pay_memo = "整单退货,单号:" + sheet_no;
						}
						listpospay[j].oper_date = DateTimeEx.GetNowLongDate;

						if ((listpospay[j].pay_way == "400" || listpospay[j].pay_way == "500") && (SysIds.tx_pay.GetValue().ToStringEx() != "1")) listpospay[j].pay_way = "100";
						paySort++;
					}
				}
				// 算AI科技退货优惠金额
				decimal retDiscountAmt = 0;
				// The DalneNia steps are the same as in NewReturnGoods(posInfo, string). Here
				// userId is the memo segment passed in by ReturnGoods(string, bool).
				if (!string.IsNullOrWhiteSpace(userId) && BizSystem.IsEnableDalneNiaApi())
				{
					BizDalneNiaApi dalneNia = new BizDalneNiaApi();
					RefundFeeRequest model = new RefundFeeRequest() { saleNo = objmaster.org_sheet, cashNo = objmaster.jh_no };
					var res = dalneNia.RefundFee(model);
					Log.WriteDebug(typeof(BizRetGoods), "退货订单费用计算接口返回值：" + JsonHelp.ToString(res));
					if (res.success)
					{
						// 同步退货单AI科技接口
						ReturnOrderRequest model2 = new ReturnOrderRequest() { saleNo = objmaster.org_sheet, cashNo = objmaster.jh_no, refundSn = objmaster.sheet_no, refundSuccess = true, refundAmount = Math.Abs(res.data.refundAmount) };
						var res2 = dalneNia.ReturnOrder(model2);
						Log.WriteDebug(typeof(BizRetGoods), "同步退货单接口返回值：" + JsonHelp.ToString(res2));
						if (res2.success) retDiscountAmt = -res2.data.deductionScoreAmount;
						else
						{
							Log.WriteLog(typeof(BizRetGoods), "【我店】会员退货订单同步出错：" + res2.msg);
							retMoneyInfo += "【我店】会员退货订单同步出错：" + res2.msg + "\r\n";
						}
					}
					else
					{
						rult.bResult = false;
						rult.errMsg = "【我店】会员退货订单费用计算出错：" + res.msg;
						return rult;
					}
				}

				DalRetGoods ret = new DalRetGoods();
				// The source number sheet_no is passed to the data layer. pos_detail_Lst holds
				// either the rewritten listdetail objects or the rebuilt rows.
				ret.ReturnGoods(objmaster, pos_detail_Lst, listpospay, taste_Lst, sheet_no);

				// UpDataSale 
				List<pos_payment> payments = bizSale.GetPayMentListInfo(objmaster.softid.ToIntEx(), strNewSheetNO, ((int)SheetType.ReturnSale).ToStringEx());
				// 当门店启用团购套餐时有单独处理
				if (SysPara.Trade == PosTrade.TuanGou_TaoCan)
				{
					BizUpdata.Instance.UpdataSale(objmaster, pos_detail_Lst, listpospay, taste_Lst, true, payments);
				}
				else
				{
					BizUpdata.Instance.UpdataSale(objmaster, listdetail, listpospay, taste_Lst, true, payments);
				}

				if (SysPara.POSSheetEndSubRule != "1")
					UpdateSheetNo(strNewSheetNO); //刷新POS新单号							

				StaticDelegate.ResetSale?.Invoke(0);

				string invoinceBarText = string.Empty;
				#region 上传发票小票
				var retInvoince = bizSale.GetInvoiceLoginInfo(strNewSheetNO, true);
				Log.WriteDebug(string.Format("发票数据上传,错误信息：{0},二维码地址：{1}", retInvoince.errMsg, retInvoince.oResult));
				if (retInvoince.bResult)
				{
					invoinceBarText = retInvoince.oResult.ToStringEx();
				}
				else
				{
					Log.WriteDebug(string.Format("发票数据上传,错误信息：{0},二维码地址：{1}", retInvoince.errMsg, retInvoince.oResult));
				}
				#endregion
				#region 打印前面特殊处理		

				BizPrint bizPrint = new BizPrint();


				if (SysPara.Trade == PosTrade.City_Insy)
				{
					bizPrint.KitchenPrintData(objmaster, listdetail, listpospay, taste_Lst);
				}

				BizPrintTD tdBiz = new BizPrintTD();
				bool blnPrint = false;
				bool IsModel = false;
				if (!blnTQ)//是否是现金退货
				{
					if (SysPara.Instance.setupMoneyBox.IsOpenMoneyBox)
						blnTQ = true;
				}
				bool isOpenCash = false;
				if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName) && SysPara.Instance.setupMoneyBox.IsConPrinter)
				{
					isOpenCash = false;
				}
				else if (SysPara.Instance.setupMoneyBox.MoneyBoxPort.ToUpper() == "NONE"
					&& !SysPara.Instance.setupMoneyBox.IsConPrinter)
				{
					isOpenCash = false;
				}
				else if (!blnTQ)
				{
					isOpenCash = false;
				}
				else
				{
					isOpenCash = true;
				}
				if (isOpenCash)
				{
					if (!Cashbox.Open(ref systemError))
					{
						BizLog.AddLog(new pos_log() { oper_type = ((int)OperType.OpenCashBox).ToStringEx(), oper_txt = ("无法打开钱箱，错误信息:" + systemError) });
					}
					else
					{
						BizLog.AddLog(new pos_log() { oper_type = ((int)OperType.OpenCashBox).ToStringEx(), oper_txt = ("打开钱箱成功") });
					}
				}
				if (SysPara.Instance.setupPrintSet.IsPrint)
				{
					if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName)) IsModel = false;
					else if (!SysPara.Instance.setupPrintSet.IsNormalPrint) IsModel = false;
					else
					{
						IsModel = true;
					}
					SysPara.RefreshSetup();
					if (IsModel)
					{
						//替换的打印
						if (SysPara.Trade == PosTrade.Yizhang && SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
						{
							blnPrint = bizSale.PrintData(objmaster, listdetail, listpospay, vip_info, null, taste_Lst, ref systemError, PrintType.Normal, null, null, 0, false, invoinceBarText, retDiscountAmt);
						}
						else
						{
							// In the package trade, the printer gets the rebuilt rows in the extra
							// list slot. Otherwise the rewritten listdetail goes in that slot.
							if (SysPara.Trade == PosTrade.TuanGou_TaoCan)
							{
								// 团购单与退货单创建明细不一样，此处需要注意
								blnPrint = bizSale.PrintDataBak(objmaster, listdetail, listpospay, vip_info, null, taste_Lst, ref systemError, PrintType.Normal, pos_detail_Lst, null, null, 0, false, invoinceBarText, retDiscountAmt);
							}
							else
							{
								blnPrint = bizSale.PrintDataBak(objmaster, listdetail, listpospay, vip_info, null, taste_Lst, ref systemError, PrintType.Normal, listdetail, null, null, 0, false, invoinceBarText, retDiscountAmt);
							}
						}
					}
					bool blnTDPrint = false;
					if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.TDPrintName)) blnTDPrint = false;
					else if (!SysPara.Instance.setupPrintSet.IsTDPrint) blnTDPrint = false;
					else
					{
						blnTDPrint = true;
					}
					if (blnTDPrint)
					{
						if (!(SysPara.Instance.setupPrintSet.TDPrintNum > 0)) SysPara.Instance.setupPrintSet.TDPrintNum = 1;//设置TD打印次数默认值
						for (int j = 0; j < SysPara.Instance.setupPrintSet.TDPrintNum; j++)
						{
							blnPrint = tdBiz.TDPrintData(objmaster, listdetail, listpospay, vip_info, ref systemError);
						}
					}
				}
				#endregion
				rult.bResult = true;
				rult.errMsg = "退货成功";
				rult.oResult = retMoneyInfo;
			}
			catch (Exception ex)
			{
				Log.WriteLog(typeof(BizRetGoods), ex);
				rult.bResult = false;
				// ReturnGoods(string, bool) passes this Result on unchanged, so ex.Message reaches
				// its caller.
				rult.errMsg = ex.Message;
			}
			return rult;
		}

		/// <summary>
		/// 添加退货单（备份）
		/// <param name="objmaster">原单主表实体</param>
		/// <param name="listdetail">原单明细集合</param>
		/// <param name="listpospay">原单支付集合</param>
		/// <param name="invoinceQrCode">发票二维码</param>
		/// <returns></returns>
		/// </summary>
		public static Result ReturnGoods_bak(pos_master objmaster, List<pos_detail> listdetail, List<pos_pay> listpospay, string sheet_no, string invoinceQrCode = "", string userId = "", bool isOnLine = false)
		{
			// Performs the same steps as ReturnGoods(pos_master, …) but without the package
			// rebuild: every line is rewritten in place. The invoice QR text comes from the
			// invoinceQrCode argument instead of being fetched after the save.
			Result rult = new Result() { bResult = false };
			string systemError = string.Empty;
			string retMoneyInfo = string.Empty;
			try
			{
				string InOperDate = objmaster.oper_date;
				decimal dicIntegral = 0;
				BizSale bizSale = new BizSale();
				BizVipInfo bizVip = new BizVipInfo();
				vip_infoResult vip_info = null;
				List<pos_detailtaste> taste_Lst = new List<pos_detailtaste>();//口味
				if (objmaster != null && !string.IsNullOrWhiteSpace(objmaster.vip_no))//会员退货积分计算
				{
					var biz = new BizVipInfo();
					var vipInfoLst = biz.GetVipInfos(objmaster.vip_no);
					if (vipInfoLst != null && vipInfoLst.Count > 0)
					{
						vip_info = vipInfoLst[0];
						decimal sumIntegral = 0;
						if (vip_info.is_integral == "1")
						{
							foreach (pos_detail dt in listdetail)
							{
								sumIntegral += dt.vip_integral.ToDecimal();
							}

							dicIntegral = sumIntegral;
							#region 积分规则配置
							var Integral_Rule = bizVip.GetRateType(SysPara.softid);
							if (Integral_Rule != null)
							{
								dicIntegral = BizVipInfo.GetVipIntegral(Integral_Rule.rate_type, dicIntegral);
							}
							#endregion
							if (Math.Abs(dicIntegral) > vip_info.vip_integral.ToDecimal())
							{
								rult.errMsg = string.Format("\r\n会员积分余额不足，不能退货!\r\n剩余积分{0},本次退货需扣减积分{1}", vip_info.vip_integral.Value.ToString("0.00"), Math.Abs(dicIntegral));
								rult.bResult = false;
								return rult;
							}
						}
						objmaster.card_no = vip_info.vip_no;
						objmaster.vipin_id = vip_info.vipin_id;
						objmaster.vip_integral = dicIntegral;
						objmaster.isMasterIntegral = true;
					}
				}

				if (listpospay == null)
				{
					listpospay = BizPay.Select(sheet_no);
				}

				string strNewSheetNO = BizCommon.GetSheetNo(out systemError);
				objmaster.sheet_no = strNewSheetNO;
				objmaster.ret_flag = "0";
				objmaster.sheet_type = ((int)SheetType.ReturnSale).ToStringEx();
				if (!string.IsNullOrWhiteSpace(userId)) objmaster.pos_memo = userId + "&整单退货";
				else objmaster.pos_memo = "整单退货";
				objmaster.org_sheet = sheet_no;
				if (objmaster.pos_frm != "ZZ")
				{
					objmaster.pos_frm = "PC";
				}
				objmaster.org_amt = -Math.Abs(objmaster.org_amt.ToDecimal());
				objmaster.real_amt = -Math.Abs(objmaster.real_amt.ToDecimal());
				objmaster.pay_amt = -Math.Abs(objmaster.pay_amt.ToDecimal());
				objmaster.oper_id = SysPara.operId;
				objmaster.deal_no = SysPara.DealNo;
				objmaster.oper_date = DateTimeEx.GetNowLongDate;
				objmaster.oper_txt = DateTimeEx.GetNowDate;

				if (listpospay != null && listpospay.Count > 0)
				{
					objmaster.roundAmt = listpospay.Where(p => p.pay_type == "04" || p.pay_type == "05").Sum(p => p.pay_amt.Value);
					// 现金、会员预存款、“抹零”的退货
					decimal vipAmt = 0;
					decimal cashAmt = 0;
					List<pos_t_vpay_sheet> tmpVpayLst = new List<pos_t_vpay_sheet>();
					if (listpospay.Find(p => p.pay_way == "502" || p.pay_way == "503" || p.pay_way == "105") != null)
					{
						// The records are fetched as in ReturnGoods(pos_master, …), using the sale
						// date saved before the master was restamped.
						tmpVpayLst = bizSale.GetVPayLst(sheet_no, InOperDate, isOnLine);
					}
					foreach (pos_pay pay in listpospay)
					{
						// The payment filter is the same as in ReturnGoods(pos_master, …) and
						// includes pay_type 06.
						if (pay.pay_type != "01" && pay.pay_type != "06" && pay.pay_type != "00") continue;
						if (pay.pay_way == "200")
						{
							#region 预存款退货
							if (!string.IsNullOrWhiteSpace(pay.card_no))
							{
								if (pay.card_no.StartsWith("ZD"))
								{
									string cardNo = pay.card_no;
									if (cardNo.StartsWith("ZD"))
									{
										cardNo = pay.card_no.Substring(2, pay.card_no.Length - 2);
									}
									BizResult rlt = MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.GetVipRetSheet(cardNo, pay.sheet_no, pay.pay_amt.Value, pay.pay_amt.Value, 0.00M, "");
									if (!rlt.bResult)
									{
										Log.WriteLog(typeof(BizRetGoods), "智鼎会员：" + cardNo + "退款失败，原因：" + rlt.errMsg);
										rult.bResult = false;
										rult.errMsg = "智鼎会员：" + cardNo + "退款失败，原因：" + rlt.errMsg;
										return rult;
									}
									else
									{
										MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.VipSaleSheet(cardNo, pay.sheet_no, -1m * pay.pay_amt.Value, 0.00M, pay.oper_date.ToDateTimeEx().Value, "");
									}
								}
								else
								{
									var bizVipInfo = new BizVipInfo();
									var vipInfos = bizVipInfo.GetVipInfos(pay.card_no);
									if (vipInfos != null && vipInfos.Count > 0)
									{
										if (vipInfos[0].vip_status == "00")
										{
											rult.bResult = false;
											rult.errMsg = string.Format("此单为储值卡消费\r\n会员[{0}]已停用，无法退货", pay.card_no);
											return rult;
										}
										if (vipInfos[0].Is_Datevalid == false)
										{
											rult.bResult = false;
											rult.errMsg = string.Format("此单为储值卡消费\r\n会员[{0}]已过期，无法退货", pay.card_no);
											return rult;
										}
									}
									else
									{
										rult.bResult = false;
										rult.errMsg = string.Format("此单为储值卡消费\r\n会员[{0}]已停用或不存在，无法退货", pay.card_no);
										return rult;
									}
								}
								retMoneyInfo += "储值卡(" + pay.card_no + ")退款：" + pay.pay_amt + "\r\n";
							}
							#endregion
						}
						else if (pay.pay_way == "502" || pay.pay_way == "503")
						{
							if (tmpVpayLst?.Count > 0)
							{
								pos_t_vpay_sheet tmpVPay = null;
								var vpayLst = tmpVpayLst.FindAll(p => p.status_flag == "11");
								foreach (var item in vpayLst)
								{
									string tpc_no = string.IsNullOrEmpty(item.tpc_no) ? "" : item.tpc_no.Trim();
									if (tpc_no == "" || (tpc_no != "" && !tpc_no.Contains("dyq")))
									{
										// A record whose amount differs is passed over. The first
										// record of equal amount is refunded and ends the loop.
										if (pay.pay_amt == item?.pay_amt)
										{
											tmpVPay = item;
											rult = BizRetGoods.Vpay(tmpVPay, objmaster.oper_date, pay.pay_way, strNewSheetNO);
											if (!rult.bResult)
											{
												return rult;
											}
											retMoneyInfo += rult.errMsg;
											pay.vpay_type = rult.oResult.ToStringEx();
											tmpVPay.status_flag = "21";
											break;
										}
									}
								}
							}
						}
						else if (pay.pay_way == "105")
						{
							if (tmpVpayLst?.Count > 0)
							{
								pos_t_vpay_sheet tmpVPay = null;
								var vpayLst = tmpVpayLst.FindAll(p => p.status_flag == "11");
								foreach (var item in vpayLst)
								{
									string tpc_no = string.IsNullOrEmpty(item.tpc_no) ? "" : item.tpc_no.Trim();
									if (tpc_no.Contains("dyq"))
									{
										if (pay.pay_amt == item?.pay_amt)
										{
											tmpVPay = item;
											if (tmpVPay != null)
											{
												rult = BizRetGoods.VCouponVerifyCancel(tmpVPay, objmaster.oper_date, pay.pay_way, strNewSheetNO);
												if (!rult.bResult)
												{
													return rult;
												}

												tmpVPay.status_flag = "21";
												retMoneyInfo += rult.errMsg;
											}
										}
									}
								}
							}
						}
						else if (GetPayName(pay.pay_way) == "民生银行" && SysPara.softid == 108203)
						{
							Random rnd = new Random();
							var mAmt = (pay.pay_amt.ToDecimal() * 100).ToIntEx();

							var oldTradeNo = pay.trade_no;

							var refundNo = oldTradeNo + DateTime.Now.ToString("yyMMddHHmmss") + rnd.Next(10000, 99999).ToString();
							var cmbcBLL = new BwCMBCBLL() { };
							var cmbcResult = cmbcBLL.BwCmbcRefund(oldTradeNo, refundNo, mAmt);
							if (cmbcResult.bResult && cmbcResult.status == "21")
							{
								BizLog.AddLog(new pos_log()
								{
									oper_type = ((int)OperType.Pay_Return).ToStringEx(),
									jh_no = SysPara.Jh,
									oper_id = SysPara.operId,
									oper_date = DateTime.Now,
									oper_txt = ("民生银行支付付款：退款流水号" + refundNo + ",支付金额：" + pay.pay_amt).ToStringEx()
								});
								retMoneyInfo += "民生银行退款：" + pay.pay_amt + "\r\n";
							}
							else
							{
								BizLog.AddLog(new pos_log()
								{
									oper_type = ((int)OperType.Pay_Return).ToStringEx(),
									jh_no = SysPara.Jh,
									oper_id = SysPara.operId,
									oper_date = DateTime.Now,
									oper_txt = ("民生银行支付失败，失败原因：" + cmbcResult.msg + "退款流水号" + refundNo + ",支付金额：" + pay.pay_amt).ToStringEx()
								});
								rult.bResult = false;
								rult.errMsg = string.Format("民生银行退款失败");
								return rult;
							}
						}
						else if (pay.pay_way == "101")
						{
							#region 发放券退货
							retMoneyInfo += "礼券(" + pay.trade_no + ")退款：" + pay.pay_amt + "\r\n";
							#endregion
						}
						else if (pay.pay_way == "102")
						{
							#region 会员欠款退货
							retMoneyInfo += "会员欠款退款：" + pay.pay_amt + "\r\n";
							#endregion
						}
						else if (pay.pay_way == "103")
						{
							#region 无券号礼券退款
							retMoneyInfo += "无券号礼券退款：" + pay.pay_amt + "\r\n";
							#endregion
						}
						else if (pay.pay_way == "201" || pay.pay_way == "202")
						{
							#region 会员暂存金额
							vipAmt += pay.pay_amt.ToDecimal();
							#endregion
						}
						else if ((pay.pay_way == "400" || pay.pay_way == "500") && (SysIds.tx_pay.GetValue().ToStringEx() == "1"))
						{
							#region 支付宝跟微信支付退款
							CloudPayParam cloudPayParam = new CloudPayParam();
							var payCfg = SysPara.VPayInfo;
							cloudPayParam.orderNo = pay.pay_memo;
							cloudPayParam.staff_id = SysPara.operId;
							cloudPayParam.staff_name = BizSysOper.GetSaleManName(SysPara.operId);
							cloudPayParam.shop_id = SysPara.BranchNo;
							cloudPayParam.shop_name = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
							cloudPayParam.device_id = SysPara.Jh;
							cloudPayParam.out_mch_id = payCfg.out_mch_id;
							cloudPayParam.out_sub_mch_id = payCfg.out_sub_mch_id;
							cloudPayParam.authen_key = payCfg.authen_key;
							cloudPayParam.private_key = payCfg.private_key;
							cloudPayParam.amount = (pay.pay_amt * 100).ToIntEx();
							cloudPayParam.out_shop_id = payCfg.out_shop_id;
							string platFormType = string.Empty;
							if (pay.pay_way == "400")
							{
								cloudPayParam.platform = 2;
								platFormType = "支付宝";
							}
							else
							{
								cloudPayParam.platform = 1;
								platFormType = "微信";
							}
							CloudPayResult cloudPayResult = new CloudPayResult();
							cloudPayResult = CloudPayBLL.ApplyRefund(cloudPayParam);
							string out_trad_no = cloudPayParam.out_trad_no_key + cloudPayParam.orderNo;
							if (cloudPayResult.bResult)
							{
								BizLog.AddLog(new pos_log()
								{
									oper_type = ((int)OperType.QQPay).ToStringEx(),
									jh_no = SysPara.Jh,
									oper_id = SysPara.operId,
									oper_date = DateTime.Now,
									oper_txt = "腾讯云支付退款：交易单号" + out_trad_no + ",退款金额：" + pay.pay_amt
								});
							}
							else
							{
								BizLog.AddLog(new pos_log()
								{
									oper_type = ((int)OperType.QQPay).ToStringEx(),
									jh_no = SysPara.Jh,
									oper_id = SysPara.operId,
									oper_date = DateTime.Now,
									oper_txt = "腾讯云支付退款，失败原因：" + cloudPayResult.msg + "交易单号" + out_trad_no + ",退款金额：" + pay.pay_amt
								});
								Log.WriteLog(typeof(BizRetGoods), "腾讯云支付退款失败:" + cloudPayResult.msg);
								rult.bResult = false;
								rult.errMsg = string.Format("腾讯云支付退款失败");
								return rult;
							}
							retMoneyInfo += "腾讯云(" + platFormType + ")退款：" + pay.pay_amt + "\r\n";
							#endregion
						}
						else
						{
							cashAmt += pay.pay_amt.ToDecimal();
						}
					}

					if (vipAmt != 0)
					{
						retMoneyInfo = retMoneyInfo + "会员暂存金额退款：" + vipAmt + "\r\n";
					}
					if (cashAmt > 0)
					{
						retMoneyInfo = retMoneyInfo + "现金退款：" + cashAmt + "\r\n";
					}
				}
				objmaster.oper_date = DateTimeEx.GetNowLongDate;

				// Lines are rewritten in place and their tastes collected whatever the trade
				// setting.
				foreach (pos_detail detail in listdetail)
				{
					detail.sheet_no = strNewSheetNO;
					detail.sell_way = "B";
					detail.real_amt = -Math.Abs(detail.real_amt.ToDecimal());
					detail.org_amt = -Math.Abs(detail.org_amt.ToDecimal());
					detail.cost_amt = -Math.Abs(detail.cost_amt.ToDecimal());
					detail.sale_man = detail.sale_man;
					detail.sub_qty = 0 - detail.sub_qty;
					detail.sale_memo = "整单退货,单号:" + sheet_no;
					detail.oper_date = DateTimeEx.GetNowLongDate;
					detail.cls_no = detail.cls_no;
					detail.vip_integral = -Math.Abs(detail.vip_integral.ToDecimal());
					detail.round_amt = -detail.round_amt.ToStringAmtEx(2).ToDecimal();

					pos_detailtasteParam tasteParam = new pos_detailtasteParam();
					tasteParam.sheet_no = sheet_no;
					tasteParam.sheet_sort = detail.sheet_sort;
					tasteParam.item_id = detail.item_id.ToIntEx();
					List<pos_detailtaste> tasteL = bizSale.DetailTasteQuery(tasteParam);
					if (tasteL != null && tasteL.Count > 0)
					{
						foreach (pos_detailtaste item in tasteL)
						{
							item.sheet_no = strNewSheetNO;
							item.sheet_sort = detail.sheet_sort;
							item.add_range = -Math.Abs(item.add_range.ToDecimal());
							taste_Lst.Add(item);
						}
					}

					#region 处理套餐及构成
					var csLst = detail.detailcss;
					if (csLst != null && csLst.Count > 0)
					{
						foreach (pos_detailcs item in csLst)
						{
							item.sheet_no = strNewSheetNO;
							item.sheet_sort = detail.sheet_sort;
							item.child_id = item.child_id;
							item.add_range = item.add_range.ToDecimal();
							item.cs_qty = -item.cs_qty;
							item.cost_prc = item.cost_prc;
							item.item_name = item.item_name;
							item.item_subno = item.item_subno;
							pos_detailtasteParam csTasteParam = new pos_detailtasteParam();
							csTasteParam.sheet_no = sheet_no;
							csTasteParam.sheet_sort = detail.sheet_sort;
							csTasteParam.item_id = item.child_id.ToIntEx();
							List<pos_detailtaste> csTasteL = bizSale.DetailTasteQuery(csTasteParam);
							if (csTasteL != null && csTasteL.Count > 0)
							{
								foreach (pos_detailtaste child_taste in csTasteL)
								{
									child_taste.sheet_no = strNewSheetNO;
									child_taste.sheet_sort = detail.sheet_sort;
									child_taste.add_range = -Math.Abs(child_taste.add_range.ToDecimal());
									taste_Lst.Add(child_taste);
								}
							}
						}
					}
					#endregion
				}

				// Rows with item_id 0 use real_amt for both totals through a plain else, which
				// gives the same result as the other overloads.
				if (listdetail != null && listdetail.Count > 0)//计算整单优惠并写入整单优化金额字段
				{
					decimal sumDiscount = 0.0M;   //原始金额
					decimal sumamt = 0.0M;   //实收金额
					foreach (pos_detail item in listdetail)
					{
						if (item.item_id.ToIntEx() != 0)
						{
							sumDiscount += item.org_amt.Value.ToStringAmtEx(2).ToDecimal();
							sumamt += item.real_amt.Value.ToStringAmtEx(2).ToDecimal();
						}
						else
						{
							sumDiscount += item.real_amt.Value.ToStringAmtEx(2).ToDecimal();
							sumamt += item.real_amt.Value.ToStringAmtEx(2).ToDecimal();
						}
					}
					objmaster.yhAmt = sumDiscount - sumamt;
				}
				//计算是否取钱箱
				bool blnTQ = false;
				int paySort = 1;
				if (listpospay != null && listpospay.Count > 0)
				{
					int z = 0;
					while (z < listpospay.Count)
					{
						if (listpospay[z].pay_type == "00" || listpospay[z].pay_type == "01")
						{
							if (listpospay[z].pay_way == "100")
							{
								blnTQ = true;
								break;
							}
						}
						z++;
					}
					for (int j = 0; j < listpospay.Count; j++)
					{
						listpospay[j].sheet_no = strNewSheetNO;
						listpospay[j].sheet_sort = paySort;
						listpospay[j].pay_amt = -listpospay[j].pay_amt.ToDecimal();
						if (listpospay[j].pay_way == "617")
						{
							listpospay[j].pay_memo = "整单退货,单号:" + sheet_no + "|" + listpospay[j].pay_memo;
						}
						else
						{
							listpospay[j].pay_memo = "整单退货,单号:" + sheet_no;
						}
						listpospay[j].oper_date = DateTimeEx.GetNowLongDate;

						if ((listpospay[j].pay_way == "400" || listpospay[j].pay_way == "500") && (SysIds.tx_pay.GetValue().ToStringEx() != "1")) listpospay[j].pay_way = "100";
						paySort++;
					}
				}
				// 算AI科技退货优惠金额
				decimal retDiscountAmt = 0;
				if (!string.IsNullOrWhiteSpace(userId) && BizSystem.IsEnableDalneNiaApi())
				{
					BizDalneNiaApi dalneNia = new BizDalneNiaApi();
					RefundFeeRequest model = new RefundFeeRequest() { saleNo = objmaster.org_sheet, cashNo = objmaster.jh_no };
					var res = dalneNia.RefundFee(model);
					Log.WriteDebug(typeof(BizRetGoods), "退货订单费用计算接口返回值：" + JsonHelp.ToString(res));
					if (res.success)
					{
						// 同步退货单AI科技接口
						ReturnOrderRequest model2 = new ReturnOrderRequest() { saleNo = objmaster.org_sheet, cashNo = objmaster.jh_no, refundSn = objmaster.sheet_no, refundSuccess = true, refundAmount = Math.Abs(res.data.refundAmount) };
						var res2 = dalneNia.ReturnOrder(model2);
						Log.WriteDebug(typeof(BizRetGoods), "同步退货单接口返回值：" + JsonHelp.ToString(res2));
						if (res2.success) retDiscountAmt = -res2.data.deductionScoreAmount;
						else
						{
							Log.WriteLog(typeof(BizRetGoods), "【我店】会员退货订单同步出错：" + res2.msg);
							retMoneyInfo += "【我店】会员退货订单同步出错：" + res2.msg + "\r\n";
						}
					}
					else
					{
						rult.bResult = false;
						rult.errMsg = "【我店】会员退货订单费用计算出错：" + res.msg;
						return rult;
					}
				}

				DalRetGoods ret = new DalRetGoods();
				// The rewritten listdetail is what the data layer saves, the sync sends and the
				// printers receive.
				ret.ReturnGoods(objmaster, listdetail, listpospay, taste_Lst, sheet_no);

				// UpDataSale 
				List<pos_payment> payments = bizSale.GetPayMentListInfo(objmaster.softid.ToIntEx(), strNewSheetNO, ((int)SheetType.ReturnSale).ToStringEx());
				BizUpdata.Instance.UpdataSale(objmaster, listdetail, listpospay, taste_Lst, true, payments);

				if (SysPara.POSSheetEndSubRule != "1")
					UpdateSheetNo(strNewSheetNO); //刷新POS新单号

				StaticDelegate.ResetSale?.Invoke(0);

				#region 打印前面特殊处理
				BizPrint bizPrint = new BizPrint();
				if (SysPara.Trade == PosTrade.City_Insy)
				{
					bizPrint.KitchenPrintData(objmaster, listdetail, listpospay, taste_Lst);
				}

				BizPrintTD tdBiz = new BizPrintTD();
				bool blnPrint = false;
				bool IsModel = false;
				if (!blnTQ)//是否是现金退货
				{
					if (SysPara.Instance.setupMoneyBox.IsOpenMoneyBox)
						blnTQ = true;
				}
				bool isOpenCash = false;
				if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName) && SysPara.Instance.setupMoneyBox.IsConPrinter)
				{
					isOpenCash = false;
				}
				else if (SysPara.Instance.setupMoneyBox.MoneyBoxPort.ToUpper() == "NONE"
					&& !SysPara.Instance.setupMoneyBox.IsConPrinter)
				{
					isOpenCash = false;
				}
				else if (!blnTQ)
				{
					isOpenCash = false;
				}
				else
				{
					isOpenCash = true;
				}
				if (isOpenCash)
				{
					if (!Cashbox.Open(ref systemError))
					{
						BizLog.AddLog(new pos_log() { oper_type = ((int)OperType.OpenCashBox).ToStringEx(), oper_txt = ("无法打开钱箱，错误信息:" + systemError) });
					}
					else
					{
						BizLog.AddLog(new pos_log() { oper_type = ((int)OperType.OpenCashBox).ToStringEx(), oper_txt = ("打开钱箱成功") });
					}
				}
				if (SysPara.Instance.setupPrintSet.IsPrint)
				{
					if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName)) IsModel = false;
					else if (!SysPara.Instance.setupPrintSet.IsNormalPrint) IsModel = false;
					else
					{
						IsModel = true;
					}
					SysPara.RefreshSetup();
					if (IsModel)
					{
						if (SysPara.Trade == PosTrade.Yizhang && SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
						{
							// The caller's invoinceQrCode is used as the receipt's invoice text.
							blnPrint = bizSale.PrintData(objmaster, listdetail, listpospay, vip_info, null, taste_Lst, ref systemError, PrintType.Normal, null, null, 0, false, invoinceQrCode, retDiscountAmt);
						}
						else
						{
							// PrintDataBak gets null for the extra detail list that the other
							// overloads fill.
							blnPrint = bizSale.PrintDataBak(objmaster, listdetail, listpospay, vip_info, null, taste_Lst, ref systemError, PrintType.Normal, null, null, null, 0, false, invoinceQrCode, retDiscountAmt);
						}
					}
					bool blnTDPrint = false;
					if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.TDPrintName)) blnTDPrint = false;
					else if (!SysPara.Instance.setupPrintSet.IsTDPrint) blnTDPrint = false;
					else
					{
						blnTDPrint = true;
					}
					if (blnTDPrint)
					{
						if (!(SysPara.Instance.setupPrintSet.TDPrintNum > 0)) SysPara.Instance.setupPrintSet.TDPrintNum = 1;//设置TD打印次数默认值
						for (int j = 0; j < SysPara.Instance.setupPrintSet.TDPrintNum; j++)
						{
							blnPrint = tdBiz.TDPrintData(objmaster, listdetail, listpospay, vip_info, ref systemError);
						}
					}
				}
				#endregion
				rult.bResult = true;
				rult.errMsg = "退货成功";
				rult.oResult = retMoneyInfo;
			}
			catch (Exception ex)
			{
				Log.WriteLog(typeof(BizRetGoods), ex);
				rult.bResult = false;
				rult.errMsg = ex.Message;
			}
			return rult;
		}

		/// <summary>
		/// 修改单号
		/// </summary>
		/// <param name="sheet_no"></param>
		/// <returns></returns>
		public static bool UpdateSheetNo(string sheet_no)
		{
			//机号+日期+流水号
			int maxId = sheet_no.Substring(sheet_no.Length - 5, 5).ToIntEx();
			// The number is read from its tail: the last five characters are the flow id, and the
			// six before them are a date, prefixed with "20". A number ending in six date digits
			// followed by "00042" gives flow_id 42 and oper_date "20" plus those six digits. A
			// number shorter than eleven characters makes Substring throw.
			string curDate = "20" + sheet_no.Substring(sheet_no.Length - 11, 6);
			DalSheetNo Dal = new DalSheetNo();
			// A failed insert throws rather than returning false. The return methods call this
			// after their save, so their catch then reports failure for a slip that is already
			// stored.
			if (!Dal.Add(new pos_t_sheetno
			{
				softid = SysPara.softid,
				branch_no = SysPara.BranchNo,
				jh_no = SysPara.Jh,
				oper_date = curDate,
				flow_id = maxId,
			}))
			{
				throw new Exception("单号生成失败,请重试!");
			}

			return true;
		}
		#endregion

		/// <summary>
		/// 根据付款方式获取名称
		/// </summary>
		/// <param name="pay_way"></param>
		/// <returns></returns>
		private static string GetPayName(string pay_way)
		{
			// Looks up pay_way in the system code table under code type "2" and returns its
			// code_value. It returns an empty string when there is no entry. Each call creates a
			// new BizSysCode and runs its own query.
			string payName = "";
			BizSysCode bizCode = new BizSysCode();
			var code = bizCode.GetSysCodeValue(SysPara.softid, "2", pay_way);
			if (code != null)
			{
				payName = code.code_value;
			}
			return payName;
		}

		#region 判断是否退货   true=退货单，false=正单
		/// <summary>
		/// 判断是否退货   true=退货单，false=正单
		/// </summary>
		/// <param name="sheet_no"></param>
		/// <returns></returns>
		public static bool IsReturn(string sheet_no)
		{
			BizSale biz = new BizSale();
			// Starts from sheet type "11" with ret_flag 0, so a slip with no row, or whose lookup
			// throws, counts as not returned. The result is true for type "31", or for type "11"
			// with ret_flag 1. Any other type gives false whatever its ret_flag.
			bool IsRetrun = false;
			string t3 = "11";
			int ret = 0;

			try
			{
				// sheet_type and ret_flag come from the first row that GetSheetType returns.
				DataTable dt = biz.GetSheetType(sheet_no);
				if (dt != null && dt.Rows.Count > 0)
				{
					t3 = dt.Rows[0]["sheet_type"].ToStringEx();
					ret = dt.Rows[0]["ret_flag"].ToIntEx();
				}
				if (t3 == "31" || (t3 == "11" && ret == 1))
				{
					IsRetrun = true; //退货单
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(typeof(BizRetGoods), ex);
			}
			return IsRetrun;
		}
		#endregion	

		/// <summary>
		/// 威支付/第三方支付退款
		/// </summary>
		/// <param name="operDate">主表操作时间</param>
		/// <param name="orgSheet_amt">原单号退款金额</param>
		/// <returns></returns>
		public static Result Vpay(pos_t_vpay_sheet posVPay, string operDate, string payWay, string sheetNo, decimal? orgSheet_amt = 0)
		{
			// Refunds one third-party pay record and, on success, writes a matching negative
			// record under the return number. On success, callers read errMsg as refund summary
			// text and oResult as the refund's pay type.
			Result rult = new Result();

			rult.bResult = false;
			rult.errMsg = "退货失败";

			try
			{
				MILELOR.Cloud.POS.Pay.WPayNew.VPayController vPay = new MILELOR.Cloud.POS.Pay.WPayNew.VPayController();

				VPayParam posPara = new VPayParam(0);
				// Amounts are sent in cents: pay_amt 18.8 becomes 1880. orgSheet_amt is sent only
				// when it is nonzero, and every call to this method in this class leaves it at the
				// default 0.
				posPara.amount = ((posVPay.pay_amt * 100)).ToIntEx();
				if (orgSheet_amt.ToDecimal() != 0) posPara.orgSheet_amt = ((orgSheet_amt * 100)).ToIntEx();
				posPara.operDate = operDate;
				posPara.pay_way = posVPay.pay_way;
				posPara.orderNo = posVPay.order_no;
				posPara.platorderno = posVPay.platorderno;
				posPara.Type = 1;//0：销售，1：退货
				// payWay "503" selects intf_type 1 and the third-party label. Any other value,
				// including "502", selects 0.
				posPara.intf_type = payWay == "503" ? 1 : 0;
				posPara.tpc_no = posVPay.tpc_no;
				string payType = string.Empty;
				// The record's own pay_way only picks the display name. A value not listed leaves
				// the name empty inside the label's brackets.
				if (posVPay.pay_way == "1")
				{
					payType = "微信";
				}
				else if (posVPay.pay_way == "2")
				{
					payType = "支付宝";
				}
				else if (posVPay.pay_way == "5")
				{
					payType = "翼支付";
				}
				else if (posVPay.pay_way == "6")
				{
					payType = "云闪付";
				}
				string typeName = posPara.intf_type == 1 ? "第三方支付(" + payType + ")" : "威支付(" + payType + ")";

				Log.WriteLog(typeof(BizRetGoods), "退款参数：" + JsonHelp.ToString(posPara));
				SetupPayInfo payInfo = SysPara.VPayInfo;
				// The refund call uses bwPayVer from the shop's pay settings.
				var retVPay = vPay.VPayFormRefund(posPara, payInfo.bwPayVer);

				// Success needs a non-null reply with ret_code "1" and pay_status 21. A null reply
				// goes to the else branch, where using retVPay throws, so the catch logs it and
				// the default failure Result is returned.
				if (retVPay != null && retVPay.ret_code == "1" && retVPay.pay_status == 21)
				{
					pos_t_vpay_sheet posRetVPay = new pos_t_vpay_sheet();

					posRetVPay.softid = SysPara.softid;
					posRetVPay.flow_no = sheetNo;
					posRetVPay.order_no = retVPay.order_no;
					posRetVPay.platorderno = retVPay.pay_no;
					posRetVPay.status_flag = retVPay.pay_status.ToStringEx();
					// The new record carries the negated amount and a flow_no of the return sheet
					// number. order_no and platorderno come from the refund reply.
					posRetVPay.pay_amt = -System.Math.Abs(posVPay.pay_amt.ToDecimal());
					posRetVPay.oper_date = MILELOR.Utility.DateTimeEx.GetNowLongDate;
					posRetVPay.pay_way = retVPay.pay_type.ToStringEx();
					posRetVPay.tpc_no = retVPay.tpc_no;
					posRetVPay.transaction_id = retVPay.transaction_id;

					BizSale bizSale = new BizSale();
					// The record is saved locally first and then posted online on a background
					// task that this method does not wait for. The method can therefore report
					// success while that post is still running or after it has failed.
					bizSale.AddVPayInfo(posRetVPay);

					// 线程post
					Task.Factory.StartNew(() =>
					{
						bizSale.AddOnLineVpaySheet(posRetVPay);
					});

					rult.bResult = true;
					rult.oResult = retVPay.pay_type.ToStringEx();

					BizLog.AddLog(new pos_log()
					{
						oper_type = ((int)OperType.VPayReturn).ToStringEx(),
						jh_no = SysPara.Jh,
						oper_id = SysPara.operId,
						oper_date = DateTime.Now,
						oper_txt = (typeName + "退款：交易单号" + posPara.orderNo + ",退款金额：" + posVPay.pay_amt)
					});
				}
				else
				{
					BizLog.AddLog(new pos_log()
					{
						oper_type = ((int)OperType.VPayReturn).ToStringEx(),
						jh_no = SysPara.Jh,
						oper_id = SysPara.operId,
						oper_date = DateTime.Now,
						oper_txt = (typeName + "退款，失败原因：" + retVPay.ret_info + "交易单号" + posPara.orderNo + ",退款金额：" + posVPay.pay_amt)
					});

					Log.WriteLog(typeof(BizRetGoods), typeName + "退款失败:" + retVPay.ret_info);
					// orderNo is not inserted into the message.
					rult.errMsg = typeName + "退款失败" + retVPay.ret_info;
					return rult;
				}
				// On success, errMsg becomes the summary line: the label, the refund amount and a
				// line break. Callers append it to their refund text.
				rult.errMsg = typeName + "退款：" + posVPay.pay_amt + "\r\n";
			}
			catch (System.Exception ex)
			{
				// Only the message is logged. An exception thrown after bResult was set to true
				// leaves it true, with errMsg still holding the default text.
				Log.WriteLog(typeof(BizRetGoods), ex.Message);
			}
			return rult;
		}

		/// <summary>
		/// 抖音券退货
		/// </summary>
		/// <param name="posVPay"></param>
		/// <param name="operDate"></param>
		/// <param name="payWay"></param>
		/// <param name="sheetNo"></param>
		/// <returns></returns>
		public static Result VCouponVerifyCancel(pos_t_vpay_sheet posVPay, string operDate, string payWay, string sheetNo)
		{
			// Cancels a verified coupon record (in the callers, one whose tpc_no contains "dyq")
			// and records its negative counterpart. Unlike Vpay, it always sends intf_type 0 and
			// takes no orgSheet_amt.
			Result rult = new Result();

			rult.bResult = false;
			rult.errMsg = "退货失败";

			try
			{
				MILELOR.Cloud.POS.Pay.WPayNew.VPayController vPay = new MILELOR.Cloud.POS.Pay.WPayNew.VPayController();

				SetupPayInfo payInfo = SysPara.VPayInfo;
				VPayParam posPara = new VPayParam(0);
				// The amount is sent in cents, as in Vpay.
				posPara.amount = ((posVPay.pay_amt * 100)).ToIntEx();
				posPara.operDate = operDate;
				posPara.pay_way = posVPay.pay_way;
				posPara.orderNo = posVPay.order_no;
				posPara.platorderno = posVPay.platorderno;
				posPara.Type = 1;//0：销售，1：退货
				posPara.intf_type = 0;//0：自有支付，1：第三方支付
				posPara.tpc_no = posVPay.tpc_no;
				string payType = "抖音券";
				Log.WriteLog(typeof(BizRetGoods), "退款参数：" + JsonHelp.ToString(posPara));
				var retVPay = vPay.VCouponVerifyORCancel(posPara, payInfo.bwPayVer);

				// A reply is accepted when ret_code is "1" and either pay_status is 21, or
				// pay_status is 31 with bank_type "others". A null reply ends in the catch by way
				// of the else branch, as in Vpay.
				if (retVPay != null && retVPay.ret_code == "1" && (retVPay?.pay_status == 21 || (retVPay != null && retVPay.pay_status == 31 && retVPay.bank_type == "others")))
				{
					// bResult is set before the record is written, so an exception in AddVPayInfo
					// or in the log leaves a true result with the default errMsg.
					rult.bResult = true;

					pos_t_vpay_sheet posRetVPay = new pos_t_vpay_sheet();

					posRetVPay.softid = SysPara.softid;
					posRetVPay.flow_no = sheetNo;
					posRetVPay.order_no = retVPay.order_no;
					posRetVPay.platorderno = retVPay.pay_no;
					posRetVPay.status_flag = retVPay.pay_status.ToStringEx();
					posRetVPay.pay_amt = -System.Math.Abs(posVPay.pay_amt.ToDecimal());
					posRetVPay.oper_date = MILELOR.Utility.DateTimeEx.GetNowLongDate;
					posRetVPay.pay_way = retVPay.pay_type.ToStringEx();
					posRetVPay.tpc_no = retVPay.tpc_no;
					posRetVPay.transaction_id = retVPay.transaction_id;
					// 中间表插入抖音券退款
					BizSale bizSale = new BizSale();
					// Only the local store gets the cancellation record. Unlike Vpay, no
					// background online post follows.
					bizSale.AddVPayInfo(posRetVPay);
					BizLog.AddLog(new pos_log()
					{
						oper_type = ((int)OperType.VPayReturn).ToStringEx(),
						jh_no = SysPara.Jh,
						oper_id = SysPara.operId,
						oper_date = DateTime.Now,
						oper_txt = (payType + "退款：交易单号" + posPara.orderNo + ",退款金额：" + posVPay.pay_amt)
					});
				}
				else
				{
					BizLog.AddLog(new pos_log()
					{
						oper_type = ((int)OperType.VPayReturn).ToStringEx(),
						jh_no = SysPara.Jh,
						oper_id = SysPara.operId,
						oper_date = DateTime.Now,
						oper_txt = (payType + "退款，失败原因：" + retVPay.ret_info + "交易单号" + posPara.orderNo + ",退款金额：" + posVPay.pay_amt)
					});

					Log.WriteLog(typeof(BizRetGoods), payType + "退款失败:" + retVPay.ret_info);
					rult.errMsg = payType + "退款失败" + retVPay.ret_info;
					return rult;
				}
				// The success text becomes the summary line that callers append to their refund
				// text.
				rult.errMsg = payType + "退款：" + posVPay.pay_amt + "\r\n";
			}
			catch (System.Exception ex)
			{
				Log.WriteLog(typeof(BizRetGoods), ex.Message);
			}

			return rult;
		}
	}
}
