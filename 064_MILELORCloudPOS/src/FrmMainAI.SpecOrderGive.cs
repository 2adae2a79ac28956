/*
 * Works out, for each special-give rule returned for the member type, how many qualifying units of
 * one item, category (cls_no) or brand (brand_no) are on the sale and how many gift units or how
 * much off that earns. Before anything changes, every sale line is copied into tmpUserItemList.
 * The catch block copies those lines back one by one when the line count still matches. Rules with
 * give_type "B0" pass gift lines to UpdateGiftSpecGive and buying lines to UpdateMasterSpecGive.
 * Other rules spread an amount off over the buying lines by repricing them through
 * BizPrice.ChangePrice.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Pay;
using MILELOR.Cloud.Service;
using MILELOR.Utility;
using System.Data;
using WindowsInput.Native;
using WindowsInput;

namespace MILELOR.Cloud.POS
{
	public partial class FrmMainAI : FrmBase
	{
		/// <summary>
		/// Applies the member type's special "buy a set quantity" promotions to the current sale,
		/// then re-totals; after an exception the lines are put back as they were before and the
		/// sale is re-totalled.
		/// </summary>
		private void SpecOrderGive()
		{
			try
			{
				// The copies are separate UserItem objects filled by CopyControlValue, so later
				// repricing of listUserItem does not change them.
				this.tmpUserItemList = new List<UserItem>();
				foreach (UserItem current in FrmMainAI.listUserItem)
				{
					UserItem userItem = new UserItem(UserItem.Style.Item, current.itemInfo, null);
					this.CopyControlValue(userItem, current, null);
					this.tmpUserItemList.Add(userItem);
				}
				// When bResult is false, no line is changed and StatisTotal is not called.
				SpecGiveResult posSpecGive = BizPrice.GetPosSpecGive(this.vipType);
				if (posSpecGive.bResult)
				{
					List<EvenGive> evenGiveList = this.GetEvenGiveList(posSpecGive.EvevGiveList);
					// Candidate lines have is_MasterGive and is_Give false, no SpecType or one of
					// the listed types, and an empty Utils.ToStringEx result. The list is built
					// once, so lines repriced by an earlier rule stay in it for later rules.
					List<UserItem> list = (from t in FrmMainAI.listUserItem
					where !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20" || t.SpecType == "V0" || t.SpecType == "V1" || t.SpecType == "V2" || t.SpecType == "V3") && !t.is_Give && Utils.ToStringEx(t, true) == ""
					select t).ToList<UserItem>();
					foreach (EvenGive current2 in evenGiveList)
					{
						// Flag "0" matches lines by item_id, "1" by cls_no and "2" by brand_no;
						// the three branches repeat the same set and gift arithmetic.
						if (current2.clsbrand_flag == "0")
						{
							decimal num = (from t in list
							where t.itemInfo.item_id == current2.item_id
							select t).Sum((UserItem t) => t.item_qty);
							if (num >= current2.moreValue)
							{
								// num2 counts units that are both the bought item and the gift
								// item in unit type "A", so gifts already on the sale are not
								// counted as purchases; when the gift is a different item it is 0.
								decimal num2 = (from t in list
								where t.itemInfo.item_id == current2.item_id && t.itemInfo.item_id == current2.give_Itemid && t.unit_type == "A"
								select t).Sum((UserItem t) => t.item_qty);
								// num3 is the number of complete sets among the non-gift units and
								// num4 the units left over. Example: moreValue 2, give_amtqty 1, 5
								// units of item X with gift Y gives num2 0, num3 2, num4 1 and d
								// 2.
								int num3 = Utils.ToIntEx(Math.Floor((num - num2) / current2.moreValue));
								int num4 = Utils.ToIntEx(Math.Floor((num - num2) % current2.moreValue));
								decimal d = (decimal)num3 * current2.give_amtqty;
								// For a one-for-one rule with a fractional give quantity, where
								// every unit is the gift item, the earned quantity comes from
								// FrmCommon.GetGiveQty instead.
								if (num == num2 && current2.moreValue == 1 && Utils.ToStringEx(current2.give_amtqty, false).IndexOf(".") != -1)
								{
									d = FrmCommon.GetGiveQty(num);
								}
								else if ((decimal)num3 * current2.give_amtqty < num2)
								{
									// When the gift units on the sale exceed what the complete
									// sets earn, part of them is counted as further sets of
									// moreValue paid plus give_amtqty free. Example: moreValue 2,
									// give_amtqty 1, all 6 units are the gift item: num3 0, so d =
									// floor(6/3*1) = 2.
									d += (decimal)Utils.ToIntEx(Math.Floor((num2 - (decimal)num3 * current2.give_amtqty + (decimal)num4) / (current2.give_amtqty + current2.moreValue) * current2.give_amtqty));
								}
								// num5 is the quantity of paying units in complete sets; in the
								// X/Y example it is floor(5/2)*2 = 4.
								decimal num5 = (decimal)Utils.ToIntEx(Math.Floor(num / current2.moreValue)) * current2.moreValue;
								if (num2 > 0m)
								{
									// When gift units are on the sale, d of them are free, so the
									// sets are counted again over the rest. In the 6-unit example
									// 6-2 = 4 remain, which gives num5 4. If fewer than moreValue
									// remain, the rule is skipped.
									if (num - d < current2.moreValue)
									{
										continue;
									}
									num5 = (decimal)Utils.ToIntEx(Math.Floor((num - d) / current2.moreValue)) * current2.moreValue;
								}
								if (current2.give_type == "B0")
								{
									decimal num6 = d;
									List<UserItem> list2 = (from t in list
									where t.itemInfo.item_id == current2.give_Itemid && t.unit_type == "A"
									select t).ToList<UserItem>();
									if (list2 != null && list2.Count > 0)
									{
										decimal num7 = list2.Sum((UserItem t) => Utils.ToDecimal(t.item_qty));
										// Gifts are applied when the gift lines hold at least the
										// earned quantity or at least one set's give_amtqty;
										// UpdateGiftSpecGive receives both the quantity held and
										// the quantity earned.
										if (num7 >= num6 || num7 >= current2.give_amtqty)
										{
											UpdateGiftSpecGive(list2, num7, num6, current2);
											// The second sort becomes the primary key, largest
											// quantity first; because LINQ ordering is stable,
											// lines with equal quantity stay in ascending sale_prc
											// order.
											List<UserItem> list3 = (from t in list
											where t.itemInfo.item_id == current2.item_id
											select t).OrderBy((UserItem t) => t.sale_prc).OrderByDescending((UserItem t) => t.item_qty).ToList<UserItem>();
											if (list3 != null && list3.Count > 0)
											{
												UpdateMasterSpecGive(list3, num, num5, current2);
											}
										}
									}
								}
								else
								{
									// Non-B0 rules treat give_amtqty as an amount off per set, so
									// the total off is give_amtqty times num5/moreValue.
									List<UserItem> list4 = (from t in list
									where t.itemInfo.item_id == current2.item_id
									select t).OrderBy((UserItem t) => t.sale_amt).ToList<UserItem>();
									// The base total is rounded to 2 places so each line's share
									// is in proportion to its rounded amount. A total of 0, or a
									// line with a quantity of 0, skips the rule before any line changes.
									decimal num8 = list4.Sum((UserItem t) => t.sale_amt);
									num8 = Utils.ToDecimal(Utils.ToStringAmtEx(num8, 2));
									if (num8 == 0m || list4.Any((UserItem t) => t.item_qty == 0m))
									{
										continue;
									}
									decimal d2 = 0m;
									for (int i = 0; i < list4.Count; i++)
									{
										// Each line loses a share of the amount off in proportion
										// to its rounded sale_amt. Example: lines of 30 and 50
										// (total 80) with 2 sets of 10 off: the first becomes 30 -
										// 30/80*20 = 22.5.
										decimal num9 = Utils.ToDecimal(Utils.ToStringAmtEx(list4[i].sale_amt, 2)) - Utils.ToDecimal(Utils.ToStringAmtEx(list4[i].sale_amt, 2)) / num8 * current2.give_amtqty * (num5 / current2.moreValue);
										if (i == list4.Count - 1)
										{
											// The last line takes the remainder, so the group
											// totals num8 minus the amount off. If the first line
											// ends at 22.5 with round_amt 0, the last line gets 80
											// - 22.5 - 20 = 37.5. Here the result is not rounded
											// again.
											num9 = num8 - d2 - current2.give_amtqty * (num5 / current2.moreValue);
										}
										// The new amount is turned back into a unit price; lines
										// with a quantity of 0 never reach here.
										decimal price = num9 / list4[i].item_qty;
										BizPrice.ChangePrice(list4[i], price, false, null);
										// B1 and the rule's sheet number tie the repriced line to
										// the rule that changed it.
										list4[i].SpecType = "B1";
										list4[i].SpecSheet = current2.sheet_no;
										// d2 sums each line's amount after ChangePrice plus its
										// round_amt, both rounded to 2 places, so the last line's
										// remainder reflects what the earlier lines actually
										// became.
										d2 += Utils.ToDecimal(Utils.ToStringAmtEx(list4[i].sale_amt, 2)) + Utils.ToDecimal(Utils.ToStringAmtEx(list4[i].round_amt, 2));
									}
								}
							}
						}
						else if (current2.clsbrand_flag == "1")
						{
							// Category matching adds a !t.is_Give test to each query; list already
							// held only lines that were not gifts when it was built.
							decimal num10 = (from t in list
							where !t.is_Give && t.itemInfo.cls_no == current2.clsbrand_no
							select t).Sum((UserItem t) => t.item_qty);
							if (num10 >= current2.moreValue)
							{
								decimal num11 = (from t in list
								where !t.is_Give && t.itemInfo.item_id == current2.give_Itemid && t.unit_type == "A" && t.itemInfo.cls_no == current2.clsbrand_no
								select t).Sum((UserItem t) => t.item_qty);
								int num12 = Utils.ToIntEx(Math.Floor((num10 - num11) / current2.moreValue));
								int num13 = Utils.ToIntEx(Math.Floor((num10 - num11) % current2.moreValue));
								decimal d3 = (decimal)num12 * current2.give_amtqty;
								if (num10 == num11 && current2.moreValue == 1 && Utils.ToStringEx(current2.give_amtqty, false).IndexOf(".") != -1)
								{
									d3 = FrmCommon.GetGiveQty(num10);
								}
								else if ((decimal)num12 * current2.give_amtqty < num11)
								{
									d3 += (decimal)Utils.ToIntEx(Math.Floor((num11 - (decimal)num12 * current2.give_amtqty + (decimal)num13) / (current2.give_amtqty + current2.moreValue) * current2.give_amtqty));
								}
								// Same as num5: the paying units in complete sets for the
								// category.
								decimal num14 = (decimal)Utils.ToIntEx(Math.Floor(num10 / current2.moreValue)) * current2.moreValue;
								if (num11 > 0m)
								{
									if (num10 - d3 < current2.moreValue)
									{
										continue;
									}
									num14 = (decimal)Utils.ToIntEx(Math.Floor((num10 - d3) / current2.moreValue)) * current2.moreValue;
								}
								if (current2.give_type == "B0")
								{
									decimal num15 = d3;
									List<UserItem> list5 = (from t in list
									where !t.is_Give && t.itemInfo.item_id == current2.give_Itemid && t.unit_type == "A"
									select t).ToList<UserItem>();
									if (list5 != null && list5.Count > 0)
									{
										decimal num16 = list5.Sum((UserItem t) => Utils.ToDecimal(t.item_qty));
										if (num16 >= num15 || num16 >= current2.give_amtqty)
										{
											UpdateGiftSpecGive(list5, num16, num15, current2);
											List<UserItem> list6 = (from t in list
											where !t.is_Give && t.itemInfo.cls_no == current2.clsbrand_no
											select t).OrderBy((UserItem t) => t.sale_prc).ToList<UserItem>();
											if (list6 != null && list6.Count > 0)
											{
												// Unlike the item branch, the quantity passed to
												// UpdateMasterSpecGive is summed from the category
												// lines, which are sorted by sale_prc only.
												decimal num17 = list6.Sum((UserItem t) => Utils.ToDecimal(t.item_qty));
												UpdateMasterSpecGive(list6, num17, num14, current2);
											}
										}
									}
								}
								else
								{
									List<UserItem> list7 = (from t in list
									where !t.is_Give && t.itemInfo.cls_no == current2.clsbrand_no
									select t).OrderBy((UserItem t) => t.sale_amt).ToList<UserItem>();
									decimal num18 = list7.Sum((UserItem t) => t.sale_amt);
									num18 = Utils.ToDecimal(Utils.ToStringAmtEx(num18, 2));
									if (num18 == 0m || list7.Any((UserItem t) => t.item_qty == 0m))
									{
										continue;
									}
									decimal d4 = 0m;
									for (int j = 0; j < list7.Count; j++)
									{
										// In the category branch each line's new amount is rounded
										// to 2 places before it becomes a price.
										decimal num19 = Utils.ToDecimal(Utils.ToStringAmtEx((Utils.ToDecimal(Utils.ToStringAmtEx(list7[j].sale_amt, 2)) - Utils.ToDecimal(Utils.ToStringAmtEx(list7[j].sale_amt, 2)) / num18 * current2.give_amtqty * (num14 / current2.moreValue)), 2));
										if (j == list7.Count - 1)
										{
											num19 = num18 - d4 - current2.give_amtqty * (num14 / current2.moreValue);
										}
										decimal price2 = num19 / list7[j].item_qty;
										BizPrice.ChangePrice(list7[j], price2, false, null);
										list7[j].SpecType = "B1";
										list7[j].SpecSheet = current2.sheet_no;
										d4 += Utils.ToDecimal(Utils.ToStringAmtEx(list7[j].sale_amt, 2)) + Utils.ToDecimal(Utils.ToStringAmtEx(list7[j].round_amt, 2));
									}
								}
							}
						}
						else if (current2.clsbrand_flag == "2")
						{
							// Brand matching uses brand_no with the same set and gift arithmetic
							// as the category branch.
							decimal num20 = (from t in list
							where !t.is_Give && t.itemInfo.brand_no == current2.clsbrand_no
							select t).Sum((UserItem t) => t.item_qty);
							if (num20 >= current2.moreValue)
							{
								decimal num21 = (from t in list
								where !t.is_Give && t.itemInfo.item_id == current2.give_Itemid && t.unit_type == "A" && t.itemInfo.brand_no == current2.clsbrand_no
								select t).Sum((UserItem t) => t.item_qty);
								int num22 = Utils.ToIntEx(Math.Floor((num20 - num21) / current2.moreValue));
								int num23 = Utils.ToIntEx(Math.Floor((num20 - num21) % current2.moreValue));
								decimal d5 = (decimal)num22 * current2.give_amtqty;
								if (num20 == num21 && current2.moreValue == 1 && Utils.ToStringEx(current2.give_amtqty, false).IndexOf(".") != -1)
								{
									d5 = FrmCommon.GetGiveQty(num20);
								}
								else if ((decimal)num22 * current2.give_amtqty < num21)
								{
									d5 += (decimal)Utils.ToIntEx(Math.Floor((num21 - (decimal)num22 * current2.give_amtqty + (decimal)num23) / (current2.give_amtqty + current2.moreValue) * current2.give_amtqty));
								}
								decimal num24 = (decimal)Utils.ToIntEx(Math.Floor(num20 / current2.moreValue)) * current2.moreValue;
								if (num21 > 0m)
								{
									if (num20 - d5 < current2.moreValue)
									{
										continue;
									}
									num24 = (decimal)Utils.ToIntEx(Math.Floor((num20 - d5) / current2.moreValue)) * current2.moreValue;
								}
								if (current2.give_type == "B0")
								{
									List<UserItem> list8 = (from t in list
									where !t.is_Give && t.itemInfo.item_id == current2.give_Itemid && t.unit_type == "A"
									select t).ToList<UserItem>();
									decimal num25 = d5;
									if (list8 != null && list8.Any<UserItem>())
									{
										decimal num26 = list8.Sum((UserItem t) => Utils.ToDecimal(t.item_qty));
										if (num26 >= num25 || num26 >= current2.give_amtqty)
										{
											UpdateGiftSpecGive(list8, num26, num25, current2);
											List<UserItem> list9 = (from t in list
											where !t.is_Give && t.itemInfo.brand_no == current2.clsbrand_no
											select t).OrderBy((UserItem t) => t.sale_prc).ToList<UserItem>();
											if (list9 != null && list9.Count > 0)
											{
												decimal num27 = list9.Sum((UserItem t) => Utils.ToDecimal(t.item_qty));
												UpdateMasterSpecGive(list9, num27, num24, current2);
											}
										}
									}
								}
								else
								{
									List<UserItem> list10 = (from t in list
									where !t.is_Give && t.itemInfo.brand_no == current2.clsbrand_no
									select t).OrderBy((UserItem t) => t.sale_amt).ToList<UserItem>();
									decimal num28 = list10.Sum((UserItem t) => t.sale_amt);
									num28 = Utils.ToDecimal(Utils.ToStringAmtEx(num28, 2));
									if (num28 == 0m || list10.Any((UserItem t) => t.item_qty == 0m))
									{
										continue;
									}
									decimal d6 = 0m;
									for (int k = 0; k < list10.Count; k++)
									{
										// Here the share is computed from the unrounded sale_amt,
										// and both this amount and the last line's remainder are
										// rounded to 2 places.
										decimal num29 = Utils.ToDecimal(Utils.ToStringAmtEx(list10[k].sale_amt - list10[k].sale_amt / num28 * current2.give_amtqty * (num24 / current2.moreValue), 2));
										if (k == list10.Count - 1)
										{
											num29 = Utils.ToDecimal(Utils.ToStringAmtEx(num28 - d6 - current2.give_amtqty * (num24 / current2.moreValue), 2));
										}
										decimal price3 = num29 / list10[k].item_qty;
										BizPrice.ChangePrice(list10[k], price3, false, null);
										list10[k].SpecType = "B1";
										list10[k].SpecSheet = current2.sheet_no;
										d6 += Utils.ToDecimal(Utils.ToStringAmtEx(list10[k].sale_amt, 2)) + Utils.ToDecimal(Utils.ToStringAmtEx(list10[k].round_amt, 2));
									}
								}
							}
						}
					}
					// Totals are recalculated once, after every rule has run.
					this.StatisTotal(true);
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(typeof(FrmMainAI), ex.Message);
				// Restoring goes by index, so it happens only when the line count is unchanged;
				// otherwise the lines keep whatever the rules did before the exception.
				if (this.tmpUserItemList != null && this.tmpUserItemList.Count == FrmMainAI.listUserItem.Count)
				{
					for (int i = 0; i < FrmMainAI.listUserItem.Count; i++)
					{
						// CopyControlValue attaches the click handlers again.
						FrmMainAI.listUserItem[i].Click -= this.saleItem_Click;
						FrmMainAI.listUserItem[i].DoubleClick -= this.saleItem_DoubleClick;
						this.CopyControlValue(FrmMainAI.listUserItem[i], this.tmpUserItemList[i], null);
					}
				}
				// Totals are recalculated whether or not the lines were restored, so the displayed
				// sums match the current lines.
				this.StatisTotal(true);
			}
		}
	}
}
