/*
 * Builds a text receipt as an ordered list of PrintText lines and sends it to the printer. Before
 * any layout, each sale detail gets its category name and sort value from a category query, made
 * through the cloud or the local proxy. When the new print mode is set, pre-settlement and
 * settlement tickets go to NewPrintDate instead. Every other case is laid out here: header, column
 * titles, item rows with discounts, tastes and child items, desk charges, grouped settlement
 * payments, then footers. The finished list is printed PrintNum times, and any exception is logged
 * and returned through errMsg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.Pay;
using System.Drawing;
using MILELOR.SrvProxy;

namespace MILELOR.Food.POS.BLL
{
	public partial class BizPrint
	{
		/// <summary>
		/// 打印单据
		/// </summary>
		/// posSale 销售小票数据
		/// vipInfo 会员信息
		/// img 打印图片
		/// errMsg 错误提示
		/// printType 打印类别
		/// <returns></returns>
		public bool PrintData(PosSaleParam posSale, vip_infoParam vipInfo, Image img, ref string errMsg,
			PrintType printType = PrintType.销售小票)
		{
            // 赋值菜品分类
            if (posSale != null && posSale.details != null)
            {
                // Query parameters for the category list; softid scopes it to this software and
                // bizType selects the category lookup.
                bi_clsParam bi_cls = new bi_clsParam();
                bi_cls.softid = SysParam.softId;
                bi_cls.bizType = MILELOR.Food.Model.BizType.获取菜品分类;
                PageQueryResult<bi_clsParam> clsPqr = null;
                // Both branches run the same query model, and only the transport differs. A null
                // or failed result leaves every detail unchanged, and printing continues.
                if (SysParam.IsCloudModel)
                {
                    clsPqr = AliSrvProxy.WebRequestQuery<bi_clsParam>(pubQueryModel.综合查询从数组, bi_cls);
                }
                else
                {
                    clsPqr = PosProxy.WebRequestQuery<bi_clsParam>(pubQueryModel.综合查询从数组, bi_cls);
                }
                if (clsPqr != null && clsPqr.bResult)
                {
                    if (clsPqr.LstResult != null && clsPqr.LstResult.Count > 0)
                    {
                        foreach (pos_detail detail in posSale.details)
                        {
                            // Details match on the first two characters of cls_no, so codes whose
                            // trimmed length is under 2 are skipped. For example, "0312" looks up
                            // category "03".
                            if (string.IsNullOrEmpty(detail.cls_no) || detail.cls_no.Trim().Length <2) continue;
                            string strClsNo = detail.cls_no.Substring(0,2);
                            // Only the first category with that code is used.
                            var bi = clsPqr.LstResult.Where(p => p.cls_no == strClsNo).FirstOrDefault();
                            if (bi != null)
                            {
                                detail.cls_name = bi.cls_name;
                                // cls_sort is a nullable value, so the sort is copied only
                                // when a matched category has a sort value.
                                if (bi.cls_sort.HasValue)
                                    detail.Cls_Sort = bi.cls_sort.Value;
                            }
                        }
                    }
                }
            }

			// The enums are compared by their names, so PrintType is matched against PrintMode as
			// text.
			var printMode = PosConfig.PosInstance.PrintSetup.PrintType.ToString();
			if (printMode.Equals(PrintMode.新式打印.ToString()))
			{
				// Any other printType falls through to the text layout below, even in the new
				// print mode.
				switch (printType)
				{
					case PrintType.预结小票:
						return NewPrintDate(posSale, false, ref errMsg);
					case PrintType.结算小票:
						return NewPrintDate(posSale, true, ref errMsg);
				}
			}

			var sb = new System.Text.StringBuilder();
			var item_seqno = 1;
			var bResult = false;
			var nLeng = 10;
			var title = string.Empty;
			var title1 = string.Empty;
			var op_index = string.Empty;
			var tmplist = new List<PrintText>();
			try
			{
				// The first line is always the description of printType, centred and large.
				tmplist.Add(new PrintText { text = Enums.GetDescription(printType), isCenter = true, isBig = true });

				// Header lines from system values "1001" and "1006" are added only when they are
				// not blank.
				title = BizSystem.GetValue("1001");
				if (!string.IsNullOrWhiteSpace(title))
					tmplist.Add(new PrintText {text = title, isCenter = true, isBig = true});

				title1 = BizSystem.GetValue("1006");
				if (!string.IsNullOrWhiteSpace(title1))
					tmplist.Add(new PrintText {text = title1, isCenter = true, isBig = true});

				// Both the table number and the card number follow the same IsPrintDeskNo switch.
				if (!string.IsNullOrWhiteSpace(posSale.master.kc_dr_no) &&
				    PosConfig.PosInstance.PrintSetup.IsPrintDeskNo)
					tmplist.Add(new PrintText
					{
						text = $"桌台号：{posSale.master.kc_dr_no}",
						isCenter = false,
						isBig = true
					});

				if (!string.IsNullOrWhiteSpace(posSale.master.dr_no) && PosConfig.PosInstance.PrintSetup.IsPrintDeskNo)
					tmplist.Add(new PrintText
					{
						text = $"餐牌号：{posSale.master.dr_no}",
						isCenter = false,
						isBig = true
					});

				if (!string.IsNullOrWhiteSpace(posSale.master.sheet_no) &&
				    PosConfig.PosInstance.PrintSetup.IsPrintFlowNo)
				{
					// Only the last five characters of the sheet number are printed. For example,
					// "S1234567" prints as "34567", and shorter numbers print whole.
					var tmpSheetNo = posSale.master.sheet_no.Length > 5
						? posSale.master.sheet_no.Substring(posSale.master.sheet_no.Length - 5, 5)
						: posSale.master.sheet_no;
					tmplist.Add(new PrintText { text = $"流水号：{tmpSheetNo}", isCenter = true, isBig = true });
				}


				tmplist.Add(new PrintText($"工号:{posSale.master.oper_id} 机号:{posSale.master.jh_no}"));
				// With no saleDesk, the opening-time value is empty.
				tmplist.Add(new PrintText($"开台时间:{posSale.saleDesk?.desk_date.ToStringEx()}"));

				if (!PosConfig.PosInstance.PrintSetup.IsPrintSheetNo)
				{
					// Mall orders print both the mall order number and the sale sheet number, and
					// all other types print only the sheet number.
					if (PrintType.商城订单 == printType)
					{
						tmplist.Add(new PrintText($"商城单号:{posSale.master.org_sheet}"));
						tmplist.Add(new PrintText($"销售单号:{posSale.master.sheet_no}"));
					}
					else
					    tmplist.Add(new PrintText($"单号:{posSale.master.sheet_no}"));
				}

			    // The item column title joins the enabled columns, for example "品名/货号/条码" when
			    // item number and barcode are both on. In the new-line layout it is padded to
			    // nLeng. Otherwise it uses NameWidth on pages wider than 50 and nLeng on narrower
			    // ones.
			    if (PosConfig.PosInstance.PrintStyle.IsPrintSubNoNewLine)
			    {
			        op_index += "品名";
			        if (PosConfig.PosInstance.PrintStyle.isPrintSubno)
			        {
			            op_index += "/货号";
			        }
			        if (PosConfig.PosInstance.PrintStyle.IsPrintBarcode)
			        {
			            op_index += "/条码";
			        }
			        tmplist.Add(new PrintText(Print.GetPrintText(op_index, nLeng)));
			    }
                else
			    {
			        op_index = "品名";
			        if (PosConfig.PosInstance.PrintStyle.isPrintSubno)
			        {
			            op_index += "/货号";
			        }
			        if (PosConfig.PosInstance.PrintStyle.IsPrintBarcode)
			        {
			            op_index += "/条码";
			        }
			        if (PosConfig.PosInstance.PrintStyle.PageWidth > 50)
			            tmplist.Add(new PrintText(Print.GetPrintText(op_index, PosConfig.PosInstance.PrintStyle.NameWidth)));
			        else
			            tmplist.Add(new PrintText(Print.GetPrintText(op_index, nLeng)));
			    }

			    // Price, quantity and subtotal titles build up in sb and go out as one line at the
			    // append below.
			    if (PosConfig.PosInstance.PrintStyle.IsPrintPrice)
					sb.Append(Print.GetPrintNum("单价", PosConfig.PosInstance.PrintStyle.PriceWidth));
				if (PosConfig.PosInstance.PrintStyle.IsPrintQty &&
				    PosConfig.PosInstance.PrintStyle.IsPrintUnit)
					sb.Append(Print.GetPrintNum("数量单位", PosConfig.PosInstance.PrintStyle.QtyWidth));
				else if (PosConfig.PosInstance.PrintStyle.IsPrintQty)
					sb.Append(Print.GetPrintNum("数量", PosConfig.PosInstance.PrintStyle.QtyWidth));
				if (PosConfig.PosInstance.PrintStyle.IsPrintSumMoney)
					sb.Append(Print.GetPrintNum("小计", PosConfig.PosInstance.PrintStyle.SumMoneyWidth));

                tmplist.Add(new PrintText(sb.ToStringEx()));
				sb = new System.Text.StringBuilder();
				// The separator is PageWidth minus 10 '=' characters, so a width of 42 gives 32.
				sb.Append("".PadLeft(PosConfig.PosInstance.PrintStyle.PageWidth - 10, '='));
                tmplist.Add(new PrintText(sb.ToStringEx()));

				sb = new System.Text.StringBuilder();

				if (posSale.details != null && posSale.details.Count > 0)
				{
					// Rows come from GetPrintDetail's list rather than from the raw details.
					// item_seqno counts those rows and is printed in a 2-character column.
					var list = this.GetPrintDetail(posSale.details);
					foreach (var posDetail in list)
					{
						sb.Append(Print.GetPrintText(Utils.ToStringEx(item_seqno), 2));
						if (PosConfig.PosInstance.PrintStyle.isPrintSubno)
							sb.Append(Print.GetPrintText(posDetail.item_subno,
							    PosConfig.PosInstance.PrintStyle.SubnoWidth));
						if (PosConfig.PosInstance.PrintStyle.IsPrintBarcode)
							sb.Append(Print.GetPrintText(posDetail.input_bar,
							    PosConfig.PosInstance.PrintStyle.BarcodeWidth));
						// A zero real amount marks the row as a gift, and the name gets the "[赠送]"
						// prefix.
						if (posDetail.real_amt.Value == 0)
							sb.Append(Print.GetPrintText("[赠送]" + posDetail.item_name,
							    PosConfig.PosInstance.PrintStyle.NameWidth));
						else
							sb.Append(Print.GetPrintText(posDetail.item_name,
							    PosConfig.PosInstance.PrintStyle.NameWidth));
					    // In the new-line layout the number, codes and name go on their own line.
					    // Price, quantity and amount then start a fresh line.
					    if (PosConfig.PosInstance.PrintStyle.IsPrintSubNoNewLine)
					    {
					        tmplist.Add(new PrintText(sb.ToStringEx()));
					        sb = new System.Text.StringBuilder();

					        if (PosConfig.PosInstance.PrintStyle.IsPrintPrice)

					        {
					            // nLeng drops from 10 to 8 only while the first row is printed,
					            // and only when units are on. The value then stays at 8 for every
					            // later row and child row. With a PriceWidth of 8, the price field
					            // is 18 wide, or 16 with units.
					            if (PosConfig.PosInstance.PrintStyle.IsPrintUnit && item_seqno == 1)
					                nLeng = nLeng - 2;
					            sb.Append(Print.GetPrintNum(
					                posDetail.real_prc.Value.FormatPrice().TrimZero(),
					                PosConfig.PosInstance.PrintStyle.PriceWidth + nLeng));
					        }
					    }
                        else
					    {
					        // In the single-line layout the price keeps the plain PriceWidth and
					        // uses ToStringEx rather than FormatPrice.
					        sb.Append(Print.GetPrintNum(
					            posDetail.real_prc.Value.ToStringEx().TrimZero(),
					            PosConfig.PosInstance.PrintStyle.PriceWidth));
					    }
						// The quantity field is 2 characters narrower than QtyWidth, which leaves
						// room for the 2-character unit appended next.
						if (PosConfig.PosInstance.PrintStyle.IsPrintQty)
							sb.Append(Print.GetPrintNum(posDetail.sub_qty.Value.FormatQty().TrimZero(),
							    PosConfig.PosInstance.PrintStyle.QtyWidth - 2));

						if (PosConfig.PosInstance.PrintStyle.IsPrintUnit
						    && !string.IsNullOrWhiteSpace(posDetail.unit_no))
						{
							sb.Append(Print.GetPrintNum(posDetail.unit_no, 2));
						}
						if (PosConfig.PosInstance.PrintStyle.IsPrintSumMoney)
							sb.Append(Print.GetPrintNum(posDetail.real_amt.Value.TryMath().TrimZero(),
							    PosConfig.PosInstance.PrintStyle.SumMoneyWidth));

						tmplist.Add(new PrintText(sb.ToStringEx()));
						sb = new System.Text.StringBuilder();

						// The discount line appears only when the original price is above the real
						// price. The line is added even when the inner check appends nothing.
						if (posDetail.org_prc.ToDecimal() > posDetail.real_prc.ToDecimal())
						{
							// Original price and markdown print only for sheet type "11", for
							// items whose flag isn't "03", and when the original price isn't zero.
							if (PosConfig.PosInstance.PrintStyle.IsPrintOrgPrice &&
							    posDetail.org_prc.ToDecimal() != 0 &&
							    posSale.master.sheet_type == "11" && posDetail.item_flag != "03")
							{
								sb.Append(Print.GetPrintNum("原价:" + posDetail.org_prc.Value.TryMath().TrimZero(), 12));
								// For example, an original price of 30 and a real price of 25 give
								// "原价:30" and "折让:5".
								sb.Append(Print.GetPrintNum("折让:" + (posDetail.org_prc.Value - posDetail.real_prc.Value).TryMath().TrimZero(), 12));
							}
							tmplist.Add(new PrintText(sb.ToStringEx()));
							sb = new System.Text.StringBuilder();
						}
						// Taste text is left in sb. It becomes the start of the next line added,
						// whether that is a child row, the next item row or the closing separator.
						var tastePrint = GetTastePrintText(posSale.posTastes, posDetail.item_id.ToIntEx());
						if (!string.IsNullOrWhiteSpace(tastePrint)) sb.Append(tastePrint);

						if (PosConfig.PosInstance.PrintSetup.IsPrintDetailcs)
						{
							if (posDetail.posDetails != null &&
							    posDetail.posDetails.Count > 0)
							{
								// Child items are looked up one by one through GetItemInfo and
								// printed indented by two spaces under their parent.
								var item = new BizItem();
								bi_itemParam bi = null;
								foreach (var posdetailcs in posDetail.posDetails)
								{
									bi = item.GetItemInfo(posdetailcs.child_id);
									sb.Append(Print.GetPrintText("  ", 2));
									if (PosConfig.PosInstance.PrintStyle.isPrintSubno)
										sb.Append(Print.GetPrintText(bi.item_subno,
										    PosConfig.PosInstance.PrintStyle.SubnoWidth));
									if (PosConfig.PosInstance.PrintStyle.IsPrintBarcode)
										sb.Append(Print.GetPrintText(bi.item_barcode,
										    PosConfig.PosInstance.PrintStyle.BarcodeWidth));
									sb.Append(Print.GetPrintText(bi.item_name,
									    PosConfig.PosInstance.PrintStyle.NameWidth));
								    if (PosConfig.PosInstance.PrintStyle.IsPrintSubNoNewLine)
								    {
       									tmplist.Add(new PrintText(sb.ToStringEx()));
       									sb = new System.Text.StringBuilder();

								        if (PosConfig.PosInstance.PrintStyle.IsPrintPrice)

								        {
								            // The child price column uses the same widened
								            // PriceWidth plus nLeng as the parent rows.
								            sb.Append(Print.GetPrintNum(posdetailcs.add_range.Value.TryMath().TrimZero(),
								                PosConfig.PosInstance.PrintStyle.PriceWidth + nLeng));
								        }
								    }
								    else
								    {
       									sb.Append(Print.GetPrintNum(posdetailcs.add_range.Value.TryMath().TrimZero(),
       									    PosConfig.PosInstance.PrintStyle.PriceWidth));
								    }

								    if (PosConfig.PosInstance.PrintStyle.IsPrintQty)
										sb.Append(Print.GetPrintNum(
										    posdetailcs.cs_qty.Value.TryMath().TrimZero(),
										    PosConfig.PosInstance.PrintStyle.QtyWidth));
									// The child amount is add_range times the parent's sub_qty,
									// not the child's cs_qty. For example, add_range 2 under a
									// parent quantity of 3 prints 6.
									if (PosConfig.PosInstance.PrintStyle.IsPrintSumMoney)
										sb.Append(Print.GetPrintNum(
										    (posdetailcs.add_range.Value*posDetail.sub_qty.Value).TryMath()
										        .TrimZero(), PosConfig.PosInstance.PrintStyle.SumMoneyWidth));

									tmplist.Add(new PrintText(sb.ToStringEx()));
									sb = new System.Text.StringBuilder();
									tastePrint = GetTastePrintText(posSale.posTastes,
										posdetailcs.child_id.ToIntEx());
									if (!string.IsNullOrWhiteSpace(tastePrint))
										sb.Append(tastePrint);
								}
							}
						}

						// The counter advances once per parent row, so child rows don't change the
						// item count.
						item_seqno++;
					}
				}

				// "\n" padded to PageWidth minus 10 gives one fewer '=' than the earlier
				// separator, followed by a newline.
				sb.Append("\n".PadLeft(PosConfig.PosInstance.PrintStyle.PageWidth - 10, '='));
				tmplist.Add(new PrintText(sb.ToStringEx()));
				sb = new System.Text.StringBuilder();

				if (posSale.saleDesk != null)
				{
					// Each desk charge line is printed only when its value is above zero.
					if (posSale.saleDesk.man_nums.ToIntEx() > 0)
						tmplist.Add(new PrintText
						{
							text = $"客人数：{posSale.saleDesk.man_nums.ToIntEx()}\n",
							isCenter = true,
							isBig = true,
						});
					if (posSale.saleDesk.service_amt.ToDecimal() > 0)
						tmplist.Add(new PrintText
						{
							text = $"服务费：{posSale.saleDesk.service_amt.ToDecimal()}\n",
							isCenter = true,
							isBig = true,
						});
					if (posSale.saleDesk.mincons_amt.ToDecimal() > 0)
						tmplist.Add(new PrintText
						{
							text = $"低消费额：{posSale.saleDesk.mincons_amt.ToDecimal()}\n",
							isCenter = true,
							isBig = true,
						});
					if (posSale.saleDesk.cover_amt.ToDecimal() > 0)
						tmplist.Add(new PrintText
						{
							text = $"茶位费：{posSale.saleDesk.cover_amt.ToDecimal()}\n",
							isCenter = true,
							isBig = true,
						});
				}

				if (printType == PrintType.结算小票 && posSale.posPays != null)
				{
					// Payments are grouped by pay_way and pay_type, and each group gets the sum of
					// pay_amt.
					var query = from c in posSale.posPays
						group c by new {c.pay_way, c.pay_type}
						into g
						select new
						{
							g.Key,
							total = g.Sum(p => p.pay_amt)
						};
					sb = new System.Text.StringBuilder();
					sb.Append("\n".PadLeft(PosConfig.PosInstance.PrintStyle.PageWidth - 10, '='));
					// item_seqno minus 1 is the number of parent rows printed, and it is 0 when
					// there were no details.
					sb.AppendFormat("品种数量：{0}  实收金额：{1}\n", item_seqno - 1, posSale.master.pay_amt);
					tmplist.Add(new PrintText(sb.ToStringEx()));
					decimal orgAmt = 0, realAmt = 0;
					if (posSale.details != null && posSale.details.Count > 0)
					{
						foreach (var pd in posSale.details)
						{
							// Totals leave out details with item_id 0 and items flagged "03". For
							// example, an original 100 and a real 85 give a discount of 15.00.
							if (pd.item_id.ToIntEx() != 0 && pd.item_flag != "03")
							{
								orgAmt += pd.org_amt.Value;
								realAmt += pd.real_amt.Value;
							}
						}
					}
					// The discount block is skipped when the totals match or the sheet type is
					// "21".
					if (orgAmt - realAmt != 0
					    && posSale.master.sheet_type != "21")
					{
						sb = new System.Text.StringBuilder();
						if (PosConfig.PosInstance.PrintStyle.IsPrintOrgPrice)
							sb.AppendFormat("原价金额：{0} \n", orgAmt.ToString("0.00"));
						sb.AppendFormat("优惠金额：{0} \n", (orgAmt - realAmt).ToString("0.00"));
						tmplist.Add(new PrintText(sb.ToStringEx()));
					}

					foreach (var pay in query)
					{
						sb = new System.Text.StringBuilder();
						// Groups whose sum is null or zero are skipped. Type "00" prints change,
						// "01" prints a payment and "02" prints a waived amount. Any other type
						// still adds an empty line.
						if (pay.total != null && pay.total != 0)
						{
							switch (pay.Key.pay_type)
							{
								case "00":
									sb.AppendFormat("[{0}]找零:{1}\n", BizCommon.GetPos_PayWayName(pay.Key.pay_way), pay.total);
									break;
								case "01":
									sb.AppendFormat("[{0}]付款:{1}\n", BizCommon.GetPos_PayWayName(pay.Key.pay_way), pay.total);
									// Only pay way "101" adds a card number line, taken from
									// GetBankCard over all payments.
									if (pay.Key.pay_way == "101")
										sb.AppendFormat("银行卡号:{0}\n",
											GetBankCard(posSale.posPays));
									break;
								case "02":
									sb.AppendFormat("[{0}]免单:{1}\n", BizCommon.GetPos_PayWayName(pay.Key.pay_way), pay.total);
									break;
							}
							tmplist.Add(new PrintText(sb.ToStringEx()));
						}
					}
					sb = new System.Text.StringBuilder();
				}

				var lstAd = new List<string>();
				// Footer groups come from branch keys "1002" to "1005", then "PrintBottom5" and
				// "PrintBottom6". Lines join with "\n" inside a group, but the groups are appended
				// with no separator between them.
				var footstr = BizSystem.GetBranchValue("1002");
				lstAd = GetPrintFoots(footstr);
				sb.Append(string.Join("\n", lstAd));

				footstr = BizSystem.GetBranchValue("1003");
				lstAd = GetPrintFoots(footstr);
				sb.Append(string.Join("\n", lstAd));

				footstr = BizSystem.GetBranchValue("1004");
				lstAd = GetPrintFoots(footstr);
				sb.Append(string.Join("\n", lstAd));

				footstr = BizSystem.GetBranchValue("1005");
				lstAd = GetPrintFoots(footstr);
				sb.Append(string.Join("\n", lstAd));

				footstr = BizSystem.GetBranchValue("PrintBottom5");
				lstAd = GetPrintFoots(footstr);
				sb.Append(string.Join("\n", lstAd));

				footstr = BizSystem.GetBranchValue("PrintBottom6");
				lstAd = GetPrintFoots(footstr);
				sb.Append(string.Join("\n", lstAd));

				sb.AppendFormat("打印时间：{0}\n", DateTimeEx.GetNowLongDate);
				// PrintLine adds that many "." lines at the end of the receipt.
				for (int i = 0; i < PosConfig.PosInstance.PrintSetup.PrintLine; i++)
				{
					sb.Append(".\n");
				}
				tmplist.Add(new PrintText(sb.ToStringEx()));

				// A copy count of zero or below is raised to 1 in the shared configuration itself,
				// so the change stays for later calls. Only the last copy's result is returned.
				if (PosConfig.PosInstance.PrintSetup.PrintNum <= 0)
					PosConfig.PosInstance.PrintSetup.PrintNum = 1;
				for (int i = 0; i < PosConfig.PosInstance.PrintSetup.PrintNum; i++)
					bResult = Printer.Print(tmplist, img, ref errMsg);
			}
			catch (Exception ex)
			{
				// Any exception logs the error, copies its message to errMsg and returns false,
				// even if some copies were already printed.
				Log.WriteLog(typeof(BizSale), ex);
				errMsg = ex.Message;
				bResult = false;
			}
			return bResult;
		}
	}
}
