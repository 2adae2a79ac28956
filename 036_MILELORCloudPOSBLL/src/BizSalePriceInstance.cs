/*
 * Builds and evaluates spend-threshold promotions for the point-of-sale screen.
 * LoadSaleMoreAddList and the static GetLoadSaleMoreAddList turn DalSalePrice query results into
 * promotion objects with their matched item or class/brand codes and gift rows. The
 * GetEnoughMoreAdd overloads copy a promotion, feed each qualifying sale line (UserItem,
 * UserItemNew or grid row) into that copy, and then let EnoughMoreAdd decide whether the threshold
 * is met. EnoughMoreAdd may then spread the gift quantity over matching lines through
 * ReflashSendItemInfo. The DealWithMainUserItem overloads then reprice one line by the promotion's
 * spec type, and the C1 and C2 paths rely on the TotalAmt and SendDetail values that evaluation
 * left on the promotion.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model.Promotion;

namespace MILELOR.Cloud.POS.BLL
{
	public class BizSalePriceInstance
	{
		#region 单例
		/// <summary>
		/// Marked volatile so that a thread reading the field outside the lock sees the reference
		/// only after the constructor has finished.
		/// </summary>
		private static volatile BizSalePriceInstance _instance;
		private static readonly object _lockObj = new object();

		private BizSalePriceInstance()
		{ }

		public static BizSalePriceInstance Instance
		{
			get
			{
				// Double-checked locking: the outer test skips the lock once the instance exists,
				// and the inner test stops two threads that both passed the outer test from each
				// creating an instance.
				if (_instance == null)
				{
					object obj = _lockObj;
					lock (obj)
					{
						if (_instance == null)
							_instance = new BizSalePriceInstance();
					}
				}
				return _instance;
			}
		}
		#endregion

		#region 特价促销信息
		/// <summary>
		/// Shared cache that LoadSaleMoreAddList replaces wholesale on each call. It is null until
		/// the first load and is not guarded by the singleton lock.
		/// </summary>
		public List<BizSaleMoreAdd> SaleMoreAddList;
		#endregion

		#region 公共方法
		/// <summary>
		/// Runs one header query, then one detail query per promotion sheet, plus a gift query for
		/// PY sheets, and stores the results in the shared cache.
		/// </summary>
		public void LoadSaleMoreAddList(string viptype_no)
		{
			// A fresh list is assigned before querying, so a null or empty result leaves an empty
			// cache rather than the previous promotions.
			SaleMoreAddList = new List<BizSaleMoreAdd>();
			DalSalePrice ds = new DalSalePrice();
			DataTable dt = ds.GetMoreAddData(SysPara.softid, SysPara.BranchNo, viptype_no);
			if (dt != null && dt.Rows.Count > 0)
			{
				foreach (DataRow dr in dt.Rows)
				{
					string douFlag = Utils.ToStringEx(dr["dou_flag"], true);
					// A blank dou_flag is read as "1", so a missing value makes dou_flag true.
					douFlag = douFlag == "" ? "1" : douFlag;
					// SelQty is fixed at 1 here, while the static loader reads sel_qty. GiveType
					// is 1 only when sheet_type is exactly "PY", and 2 for anything else.
					BizSaleMoreAdd BSMA = new BizSaleMoreAdd
					{
						SheetNo = Utils.ToStringEx(dr["sheet_no"], false),
						ItemType = Utils.ToStringEx(dr["clsbrand_flag"], false),
						BuyAmt = Utils.ToDecimal(dr["more_value"]),
						IsIntegral = Utils.ToIntEx(dr["is_integral"]) == 1,
						SelQty = 1,
						dou_flag = douFlag == "1",
						GiveType = dr["sheet_type"].ToString() == "PY" ? 1 : 2,
						MoreZkRate = Utils.ToDecimal(dr["prc_zkrate"]),
						CombineItem = new List<string>(),
						SendDetail = new MoreAddDetail(),
						giftList = new List<MoreAddDetail>(),
					};
					DataTable dtNew = ds.GetMoreAddDetailData(SysPara.softid, BSMA.SheetNo);
					if (dtNew != null && dtNew.Rows.Count > 0)
					{
						// ItemType "0" fills CombineItem with item_id values. Types "1" and "2"
						// both fill it from clsbrand_no. Any other type leaves it empty.
						switch (BSMA.ItemType)
						{
							case "0":
								foreach (DataRow ddr in dtNew.Rows)
								{
									BSMA.CombineItem.Add(Utils.ToStringEx(ddr["item_id"], false));
								}
								break;
							case "1":
								foreach (DataRow ddr in dtNew.Rows)
								{
									BSMA.CombineItem.Add(Utils.ToStringEx(ddr["clsbrand_no"], false));
								}
								break;
							case "2":
								foreach (DataRow dr1 in dtNew.Rows)
								{
									BSMA.CombineItem.Add(Utils.ToStringEx(dr1["clsbrand_no"], false));
								}
								break;
							default:
								break;
						}
					}

					if (BSMA.GiveType == 1)
					{
						DataTable dtGive = ds.GetMoreAddGiveData(SysPara.softid, BSMA.SheetNo);
						if (dtGive != null && dtGive.Rows.Count > 0)
						{
							for (int indx = 0; indx < dtGive.Rows.Count; indx++)
							{
								MoreAddDetail ti = new MoreAddDetail
								{
									GiveType = Utils.ToIntEx(dtGive.Rows[indx]["give_type"]),
									ItemId = Utils.ToIntEx(dtGive.Rows[indx]["item_id"]),
									AddAmt = Utils.ToDecimal(dtGive.Rows[indx]["add_amt"]),
									GiveAmtqty = Utils.ToDecimal(dtGive.Rows[indx]["give_amtqty"]),
								};

								BSMA.giftList.Add(ti);
							}
							// The first gift row becomes the default SendDetail. A PY sheet with
							// no gift rows keeps the empty MoreAddDetail from the initializer, not
							// null.
							BSMA.SendDetail = BSMA.giftList[0];
						}
					}
					else
					{
						// Non-PY promotions carry a null SendDetail. The C1 repricing paths
						// dereference SendDetail.GiveAmtqty, so they need a promotion with a gift
						// row.
						BSMA.SendDetail = null;
					}

					SaleMoreAddList.Add(BSMA);
				}
			}
		}

		/// <summary>
		/// Same query path as LoadSaleMoreAddList, but it returns a new BizSaleMoreModel list
		/// without touching the shared cache. It also reads sel_qty and vip_type, and its gift rows
		/// keep give_type as a string.
		/// </summary>
		public static List<BizSaleMoreModel> GetLoadSaleMoreAddList(string viptype_no = "")
		{
			List<BizSaleMoreModel> SaleMoreAddList = new List<BizSaleMoreModel>();
			DalSalePrice ds = new DalSalePrice();
			DataTable dt = ds.GetMoreAddData(SysPara.softid, SysPara.BranchNo, viptype_no);
			if (dt != null && dt.Rows.Count > 0)
			{
				foreach (DataRow dr in dt.Rows)
				{
					string douFlag = Utils.ToStringEx(dr["dou_flag"], true);
					douFlag = douFlag == "" ? "1" : douFlag;
					BizSaleMoreModel BSMA = new BizSaleMoreModel
					{
						sheet_no = Utils.ToStringEx(dr["sheet_no"], false),
						clsbrand_flag = Utils.ToStringEx(dr["clsbrand_flag"], false),
						moreValue = Utils.ToDecimal(dr["more_value"]),
						IsIntegral = Utils.ToIntEx(dr["is_integral"]) == 1,
						SelQty = Utils.ToIntEx(dr["sel_qty"]),
						give_type = dr["sheet_type"].ToString() == "PY" ? 1 : 2,
						MoreZkRate = Utils.ToDecimal(dr["prc_zkrate"]),
						vip_type = Utils.ToStringEx(dr["vip_type"], false),
						dou_flag = douFlag == "1",
						CombineItem = new List<string>(),
						SendDetail = new pos_specresult_give(),
						giftList = new List<pos_specresult_give>(),
					};
					DataTable dtNew = ds.GetMoreAddDetailData(SysPara.softid, BSMA.sheet_no);
					if (dtNew != null && dtNew.Rows.Count > 0)
					{
						switch (BSMA.clsbrand_flag)
						{
							case "0":
								foreach (DataRow ddr in dtNew.Rows)
								{
									BSMA.CombineItem.Add(Utils.ToStringEx(ddr["item_id"], false));
								}
								break;
							case "1":
								foreach (DataRow ddr in dtNew.Rows)
								{
									BSMA.CombineItem.Add(Utils.ToStringEx(ddr["clsbrand_no"], false));
								}
								break;
							case "2":
								foreach (DataRow dr1 in dtNew.Rows)
								{
									BSMA.CombineItem.Add(Utils.ToStringEx(dr1["clsbrand_no"], false));
								}
								break;
							default:
								break;
						}
					}

					if (BSMA.give_type == 1)
					{
						DataTable dtGive = ds.GetMoreAddGiveData(SysPara.softid, BSMA.sheet_no);
						if (dtGive != null && dtGive.Rows.Count > 0)
						{
							for (int indx = 0; indx < dtGive.Rows.Count; indx++)
							{
								var ti = new pos_specresult_give
								{
									gGive_type = Utils.ToStringEx(dtGive.Rows[indx]["give_type"], false),
									gGive_Itemid = Utils.ToIntEx(dtGive.Rows[indx]["item_id"]),
									gAddAmt = Utils.ToDecimal(dtGive.Rows[indx]["add_amt"]),
									gGive_amtqty = Utils.ToDecimal(dtGive.Rows[indx]["give_amtqty"]),
								};

								BSMA.giftList.Add(ti);
							}
							BSMA.SendDetail = BSMA.giftList[0];
						}
					}
					else
					{
						BSMA.SendDetail = null;
					}

					SaleMoreAddList.Add(BSMA);
				}
			}
			return SaleMoreAddList;
		}

		public BizSaleMoreAdd GetEnoughMoreAdd(BizSaleMoreAdd moreAdd, Control.ControlCollection Controls, bool repeat = false, Dictionary<int, string> flowIdDic = null)
		{
			// Evaluation runs on a copy whose TotalAmt and IsReach start reset, so the cached
			// promotion is not changed by a check.
			BizSaleMoreAdd tempMoreAdd = GetNewMoreAdd(moreAdd);
			List<MoreAddSendItemInfo> uItemInfo = new List<MoreAddSendItemInfo>();
			foreach (UserItem uItem in Controls.OfType<UserItem>())
			{
				// A line is skipped if it has zero price and zero amount, if its total price was
				// changed by hand, or if it carries a zk_barcode.
				if (uItem.sale_prc == 0 && uItem.sale_amt == 0)
				{
					continue;
				}
				if (uItem.IsChangeTotalPrice)
				{
					continue;
				}
				if (Utils.ToStringEx(uItem.zk_barcode, true) != "")
				{
					continue;
				}
				if (!string.IsNullOrWhiteSpace(uItem.SpecType))
				{
					// A line that already has a SpecType takes part only if that code is one of
					// the seven listed. A line with a blank SpecType always passes this filter.
					if (uItem.SpecType != "20" && uItem.SpecType != "50" && uItem.SpecType != "AS" && uItem.SpecType != "V0" && uItem.SpecType != "V1" && uItem.SpecType != "V2" && uItem.SpecType != "V3")
					{
						continue;
					}
				}

				// Every line that passes the filters is handed to the copy with its amount.
				// EnoughMoreAdd later reads IsReach from this same copy.
				tempMoreAdd.JudgeCondition_GetTotalMoney(uItem.itemInfo, uItem.sale_amt);

				// A line whose item appears in giftList becomes a candidate to carry the gift
				// quantity. SendDetail is overwritten at each match, so the last matching line
				// decides which gift row is used.
				MoreAddDetail sendItem = tempMoreAdd.giftList.FirstOrDefault(x => x.ItemId == uItem.itemInfo.item_id);
				if (sendItem != null)
				{
					var tempItemInfo = new MoreAddSendItemInfo
					{
						Order = uItem.Order,
						LeaveQry = uItem.item_qty,
						itemPrc = uItem.sale_prc,
						itemAmt = uItem.sale_amt,
					};

					uItemInfo.Add(tempItemInfo);

					tempMoreAdd.SendDetail = sendItem;
				}
			}
			BizSaleMoreAdd res = EnoughMoreAdd(tempMoreAdd, repeat, flowIdDic, uItemInfo);
			return res;
		}

		/// <summary>
		/// Same as the UserItem overload, except the SpecType filter allows only "20", "50" and
		/// "AS", and lines with a zk_barcode are not skipped.
		/// </summary>
		public BizSaleMoreAdd GetEnoughMoreAddNew(BizSaleMoreAdd moreAdd, Control.ControlCollection Controls, bool repeat = false, Dictionary<int, string> flowIdDic = null)
		{
			BizSaleMoreAdd tempMoreAdd = GetNewMoreAdd(moreAdd);
			List<MoreAddSendItemInfo> uItemInfo = new List<MoreAddSendItemInfo>();
			foreach (UserItemNew uItem in Controls.OfType<UserItemNew>())
			{
				if (uItem.sale_prc == 0 && uItem.sale_amt == 0)
				{
					continue;
				}
				if (uItem.IsChangeTotalPrice)
				{
					continue;
				}

				if (!string.IsNullOrWhiteSpace(uItem.SpecType))
				{
					if (uItem.SpecType != "20" && uItem.SpecType != "50" && uItem.SpecType != "AS")
					{
						continue;
					}
				}

				tempMoreAdd.JudgeCondition_GetTotalMoney(uItem.itemInfo, uItem.sale_amt);

				MoreAddDetail sendItem = tempMoreAdd.giftList.FirstOrDefault(x => x.ItemId == uItem.itemInfo.item_id);
				if (sendItem != null)
				{
					var tempItemInfo = new MoreAddSendItemInfo
					{
						Order = uItem.Order,
						LeaveQry = uItem.item_qty,
						itemPrc = uItem.sale_prc,
						itemAmt = uItem.sale_amt,
					};

					uItemInfo.Add(tempItemInfo);

					tempMoreAdd.SendDetail = sendItem;
				}
			}
			BizSaleMoreAdd res = EnoughMoreAdd(tempMoreAdd, repeat, flowIdDic, uItemInfo);
			return res;
		}

		/// <summary>
		/// Returns false when the line is null, has zero price and amount, has a hand-changed
		/// total, carries a SpecType outside "20"/"50"/"AS", fails JudgeType, or specType is not
		/// C0, C1 or C2. Otherwise it returns true, including for C0, which changes nothing.
		/// </summary>
		public bool DealWithMainUserItem(UserItem tempItem, BizSaleMoreAdd moreAdd, Dictionary<int, UserItem> finallyUserItemDic, string specType)
		{
			if (tempItem == null)
			{
				return false;
			}
			if (tempItem.sale_prc == 0 && tempItem.sale_amt == 0)
			{
				return false;
			}
			if (tempItem.IsChangeTotalPrice)
			{
				return false;
			}

			if (!string.IsNullOrWhiteSpace(tempItem.SpecType))
			{
				if (tempItem.SpecType != "20" && tempItem.SpecType != "50" && tempItem.SpecType != "AS")
				{
					return false;
				}
			}

			if (!moreAdd.JudgeType(tempItem.itemInfo))
			{
				return false;
			}

			bool itemFlag = false;

			switch (specType)
			{
				case "C0":
					break;
				case "C1":
					itemFlag = true;
					// C1 always stamps the line. It expects moreAdd to hold the TotalAmt and
					// SendDetail left by the evaluation above.
					MoreAdd_PY_DealWith(tempItem, moreAdd, finallyUserItemDic);//C1(赠送折率)
					break;
				case "C2":
					// For C2, the PX handler decides whether the line is stamped and may clear the
					// flag again.
					MoreAdd_PX_DealWith(tempItem, finallyUserItemDic, moreAdd.MoreZkRate, ref itemFlag);//C2(比价促销)
					break;
				default:
					return false;
			}
			// A line is stamped with the sheet number and spec type only when its price was
			// actually changed by this promotion.
			if (itemFlag)
			{
				tempItem.SpecSheet = moreAdd.SheetNo;
				tempItem.SpecType = specType;
			}

			return true;
		}

		public bool DealWithMainUserItem(UserItemNew tempItem, BizSaleMoreAdd moreAdd, Dictionary<int, UserItemNew> finallyUserItemDic, string specType)
		{
			if (tempItem == null)
			{
				return false;
			}
			if (tempItem.sale_prc == 0 && tempItem.sale_amt == 0)
			{
				return false;
			}
			if (tempItem.IsChangeTotalPrice)
			{
				return false;
			}

			if (!string.IsNullOrWhiteSpace(tempItem.SpecType))
			{
				if (tempItem.SpecType != "20" && tempItem.SpecType != "50" && tempItem.SpecType != "AS")
				{
					return false;
				}
			}

			if (!moreAdd.JudgeType(tempItem.itemInfo))
			{
				return false;
			}

			bool itemFlag = false;

			switch (specType)
			{
				case "C0":
					break;
				case "C1":
					itemFlag = true;
					MoreAdd_PY_DealWith(tempItem, moreAdd, finallyUserItemDic);//C1(赠送折率)
					break;
				case "C2":
					MoreAdd_PX_DealWith(tempItem, finallyUserItemDic, moreAdd.MoreZkRate, ref itemFlag);//C2(比价促销)
					break;
				default:
					return false;
			}
			if (itemFlag)
			{
				tempItem.SpecSheet = moreAdd.SheetNo;
				tempItem.SpecType = specType;
			}

			return true;
		}

		/// <summary>
		/// Applies the discount rate to one line and keeps the cheapest result per Order in
		/// finallyUserItemDic.
		/// </summary>
		public void MoreAdd_PX_DealWith(UserItem tempItem, Dictionary<int, UserItem> finallyUserItemDic, decimal moreZkRate, ref bool itemFlag)
		{
			if (string.IsNullOrWhiteSpace(tempItem.SpecType))
			{
				// With no earlier spec type, the current price is discounted. For example, 12.50
				// at rate 0.8 gives 10.00, and 3 units give 30.00.
				itemFlag = true;
				tempItem.sale_prc = Math.Round(tempItem.sale_prc * moreZkRate, 2);
				tempItem.sale_amt = Math.Round(tempItem.sale_prc * tempItem.item_qty, 2);
			}
			else//已经进行过了特价促销操作！
			{
				// With an earlier spec type, the rate is applied to the item's base price from
				// itemInfo, and the result is taken only if it beats the current price for a
				// unit_type "A" line.
				decimal tSprice = Math.Round(tempItem.itemInfo.sale_prc * moreZkRate, 2);
				if (tSprice < tempItem.sale_prc && tempItem.unit_type == "A")//暂时加一个控制只有称重商品能参加
				{
					itemFlag = true;
					tempItem.sale_prc = tSprice;
					tempItem.sale_amt = Math.Round(tempItem.sale_prc * tempItem.item_qty, 2);
				}
			}

			// If an entry for this Order already exists and has a price at or below the new one,
			// the line is reset to that price and left unstamped.
			if (finallyUserItemDic.ContainsKey(tempItem.Order))
			{
				if (tempItem.sale_prc < finallyUserItemDic[tempItem.Order].sale_prc)
				{
					finallyUserItemDic[tempItem.Order] = tempItem;
				}
				else
				{
					tempItem.sale_prc = finallyUserItemDic[tempItem.Order].sale_prc;
					tempItem.sale_amt = Math.Round(tempItem.sale_prc * tempItem.item_qty, 2); ;

					itemFlag = false;
				}
			}
			else
			{
				finallyUserItemDic.Add(tempItem.Order, tempItem);
			}
		}

		/// <summary>
		/// Same logic as the UserItem overload, for UserItemNew lines and dictionary.
		/// </summary>
		public void MoreAdd_PX_DealWith(UserItemNew tempItem, Dictionary<int, UserItemNew> finallyUserItemDic, decimal moreZkRate, ref bool itemFlag)
		{
			if (string.IsNullOrWhiteSpace(tempItem.SpecType))
			{
				itemFlag = true;
				tempItem.sale_prc = Math.Round(tempItem.sale_prc * moreZkRate, 2);
				tempItem.sale_amt = Math.Round(tempItem.sale_prc * tempItem.item_qty, 2);
			}
			else//已经进行过了特价促销操作！
			{
				decimal tSprice = Math.Round(tempItem.itemInfo.sale_prc * moreZkRate, 2);
				if (tSprice < tempItem.sale_prc && tempItem.unit_type == "A")//暂时加一个控制只有称重商品能参加
				{
					itemFlag = true;
					tempItem.sale_prc = tSprice;
					tempItem.sale_amt = Math.Round(tempItem.sale_prc * tempItem.item_qty, 2);
				}
			}

			if (finallyUserItemDic.ContainsKey(tempItem.Order))
			{
				if (tempItem.sale_prc < finallyUserItemDic[tempItem.Order].sale_prc)
				{
					finallyUserItemDic[tempItem.Order] = tempItem;
				}
				else
				{
					tempItem.sale_prc = finallyUserItemDic[tempItem.Order].sale_prc;
					tempItem.sale_amt = Math.Round(tempItem.sale_prc * tempItem.item_qty, 2); ;

					itemFlag = false;
				}
			}
			else
			{
				finallyUserItemDic.Add(tempItem.Order, tempItem);
			}
		}

		/// <summary>
		/// Takes this line's proportional share of the gift value off its amount: amount − (amount
		/// / TotalAmt) × GiveAmtqty. For example, 30.00 of a 100.00 total with a gift value of 10
		/// gives 30 − 0.3 × 10 = 27.00. It expects a nonzero TotalAmt and a non-null SendDetail.
		/// </summary>
		public void MoreAdd_PY_DealWith(UserItem tempItem, BizSaleMoreAdd moreAdd, Dictionary<int, UserItem> finallyUserItemDic)
		{
			decimal anotherAmt = tempItem.sale_amt;
			decimal anotherPrice = tempItem.sale_prc;
			anotherAmt = Math.Round(anotherAmt - (anotherAmt / moreAdd.TotalAmt) * moreAdd.SendDetail.GiveAmtqty, 2);
			if (anotherAmt > 0)
			{
				// The unit price is derived from the rounded amount, so the two may disagree. For
				// example, 10.00 over 3 units gives a price of 3.33 while the amount stays 10.00.
				tempItem.sale_prc = Math.Round(anotherAmt / tempItem.item_qty, 2);
				tempItem.sale_amt = anotherAmt;
			}
			else
			{
				// A share that uses up the whole amount, or more, sets both price and amount to
				// zero instead of going negative.
				tempItem.sale_prc = 0;
				tempItem.sale_amt = 0;
			}

			// Unlike the PX handler, the latest C1 result always replaces any earlier entry for
			// the same Order.
			if (finallyUserItemDic.ContainsKey(tempItem.Order))
			{
				finallyUserItemDic[tempItem.Order] = tempItem;
			}
			else
			{
				finallyUserItemDic.Add(tempItem.Order, tempItem);
			}
		}

		/// <summary>
		/// Same proportional reduction as the UserItem overload, for UserItemNew lines.
		/// </summary>
		public void MoreAdd_PY_DealWith(UserItemNew tempItem, BizSaleMoreAdd moreAdd, Dictionary<int, UserItemNew> finallyUserItemDic)
		{
			decimal anotherAmt = tempItem.sale_amt;
			decimal anotherPrice = tempItem.sale_prc;
			anotherAmt = Math.Round(anotherAmt - (anotherAmt / moreAdd.TotalAmt) * moreAdd.SendDetail.GiveAmtqty, 2);
			if (anotherAmt > 0)
			{
				tempItem.sale_prc = Math.Round(anotherAmt / tempItem.item_qty, 2);
				tempItem.sale_amt = anotherAmt;
			}
			else
			{
				tempItem.sale_prc = 0;
				tempItem.sale_amt = 0;
			}

			if (finallyUserItemDic.ContainsKey(tempItem.Order))
			{
				finallyUserItemDic[tempItem.Order] = tempItem;
			}
			else
			{
				finallyUserItemDic.Add(tempItem.Order, tempItem);
			}
		}

		/// <summary>
		/// Grid version of the evaluation. It reads bi_item, sale_amt, sale_price, shopAttributeEx,
		/// SpecType, flow_id and item_qty cells by name, so those columns must exist.
		/// </summary>
		public BizSaleMoreAdd GetEnoughMoreAdd(BizSaleMoreAdd moreAdd, DataGridViewRowCollection rows, bool repeat, Dictionary<int, string> flowIdDic = null, Dictionary<int, bi_item> moreAddItemDic = null)
		{
			BizSaleMoreAdd tempMoreAdd = GetNewMoreAdd(moreAdd);
			List<MoreAddSendItemInfo> uItemInfo = new List<MoreAddSendItemInfo>();
			foreach (DataGridViewRow row in rows)
			{
				if (row != null && row.Cells["bi_item"].Value != null)
				{
					bi_item tmpInfo = (bi_item)row.Cells["bi_item"].Value;
					if (tmpInfo == null)
					{
						continue;
					}
					if (Utils.ToDecimal(row.Cells["sale_amt"].Value) == 0 && Utils.ToDecimal(row.Cells["sale_price"].Value) == 0)
					{
						continue;
					}
					// A row whose shopAttributeEx text contains the "[金额修改]" marker is skipped.
					if (row.Cells["shopAttributeEx"].Value != null && Utils.ToStringEx(row.Cells["shopAttributeEx"].Value, false).Contains("[金额修改]"))
					{
						continue;
					}
					if (row.Cells["SpecType"].Value != null && !string.IsNullOrWhiteSpace(row.Cells["SpecType"].Value.ToString()))
					{
						if (row.Cells["SpecType"].Value.ToString() != "20" && row.Cells["SpecType"].Value.ToString() != "50" && row.Cells["SpecType"].Value.ToString() != "AS")
						{
							continue;
						}
					}
					tempMoreAdd.JudgeCondition_GetTotalMoney(tmpInfo, Utils.ToDecimal(row.Cells["sale_amt"].Value));

					MoreAddDetail sendItem = tempMoreAdd.giftList.FirstOrDefault(x => x.ItemId == tmpInfo.item_id);
					if (sendItem != null)
					{
						var tempItemInfo = new MoreAddSendItemInfo
						{
							Order = Utils.ToIntEx(row.Cells["flow_id"].Value),
							LeaveQry = Utils.ToDecimal(row.Cells["item_qty"].Value),
							itemPrc = Utils.ToDecimal(row.Cells["sale_price"].Value),
							itemAmt = Utils.ToDecimal(row.Cells["sale_amt"].Value),
						};

						uItemInfo.Add(tempItemInfo);

						tempMoreAdd.SendDetail = sendItem;
						// Candidate gift rows are recorded by flow_id. Dictionary.Add rejects a
						// key that is already present, so each flow_id may be added only once
						// across the calls that share this dictionary.
						if (moreAddItemDic != null)
						{
							moreAddItemDic.Add(Utils.ToIntEx(row.Cells["flow_id"].Value), tmpInfo);
						}
					}
				}
			}

			BizSaleMoreAdd res = EnoughMoreAdd(tempMoreAdd, repeat, flowIdDic, uItemInfo);//做了备份处理，原信息无改动！
			return res;
		}

		/// <summary>
		/// 输出参数，是否影响正常主单价格变动 若影响  更新 dataGridView
		/// </summary>
		/// <param name="row"></param>
		/// <param name="moreAdd"></param>
		/// <param name="rowList"></param>
		/// <param name="specType"></param>
		/// <returns></returns>
		public bool DealWithMainUserItem(DataGridViewRow row, BizSaleMoreAdd moreAdd, List<DataGridViewRow> rowList, string specType)
		{
			bi_item tmpInfo = (bi_item)row.Cells["bi_item"].Value;
			if (tmpInfo == null)
			{
				return false;
			}
			if (Utils.ToDecimal(row.Cells["sale_amt"].Value) == 0 && Utils.ToDecimal(row.Cells["sale_price"].Value) == 0)
			{
				return false;
			}
			if (row.Cells["shopAttributeEx"].Value != null && Utils.ToStringEx(row.Cells["shopAttributeEx"].Value, false).Contains("[金额修改]"))
			{
				return false;
			}
			if (row.Cells["SpecType"].Value != null && !string.IsNullOrWhiteSpace(row.Cells["SpecType"].Value.ToString()))
			{
				if (row.Cells["SpecType"].Value.ToString() != "20" && row.Cells["SpecType"].Value.ToString() != "50" && row.Cells["SpecType"].Value.ToString() != "AS")
				{
					return false;
				}
			}

			if (!moreAdd.JudgeType(tmpInfo))
			{
				return false;
			}

			bool itemFlag = false;
			// The price, quantity and amount are captured before the switch. Later steps reuse
			// these pre-change values, including the rowList comparison in C2.
			decimal itemOrgPrice = Utils.ToDecimal(row.Cells["sale_price"].Value);
			decimal itemOrgQty = Utils.ToDecimal(row.Cells["item_qty"].Value);
			decimal itemOrgAmt = Utils.ToDecimal(row.Cells["sale_amt"].Value);

			string unitType = Utils.ToStringEx(row.Cells["unit_type"].Value, false);

			switch (specType)
			{
				case "C0":
					break;
				case "C1":
					itemFlag = true;

					decimal anotherAmt = itemOrgAmt;//已经进行过了特价促销操作！
					// Same proportional formula as MoreAdd_PY_DealWith. For example, 50.00 of a
					// 200.00 total with a gift value of 20 becomes 45.00.
					anotherAmt = Math.Round(anotherAmt - (anotherAmt / moreAdd.TotalAmt) * moreAdd.SendDetail.GiveAmtqty, 2);
					if (anotherAmt > 0)
					{
						itemOrgPrice = Math.Round(anotherAmt / itemOrgQty, 2);
						itemOrgAmt = anotherAmt;
					}
					else
					{
						itemOrgPrice = 0;
						itemOrgAmt = 0;
					}

					row.Cells["sale_price"].Value = itemOrgPrice.ToString("0.00");
					row.Cells["sale_amt"].Value = itemOrgAmt.ToString("0.00");

					if (row.Cells["flow_id"].Value != null)
					{
						// If a row with this flow_id is already tracked, its cells are
						// overwritten. If not, the row itself is added to rowList.
						DataGridViewRow tempRow = rowList.FirstOrDefault(t => t.Cells["flow_id"].Value == row.Cells["flow_id"].Value);
						if (tempRow != null)
						{
							tempRow.Cells["sale_price"].Value = itemOrgPrice;
							tempRow.Cells["sale_amt"].Value = itemOrgAmt;
						}
						else
						{
							rowList.Add(row);
						}
					}

					break;
				case "C2":
					// A row with no SpecType gets the rate applied to its current price. The new
					// amount is computed from the price string just written back into the cell.
					if (row.Cells["SpecType"].Value == null || string.IsNullOrWhiteSpace(Utils.ToStringEx(row.Cells["SpecType"].Value, false)))
					{
						itemFlag = true;
						row.Cells["sale_price"].Value = Math.Round(itemOrgPrice * moreAdd.MoreZkRate, 2).ToString("0.00");
						row.Cells["sale_amt"].Value = Math.Round(Utils.ToDecimal(row.Cells["sale_price"].Value) * itemOrgQty, 2).ToString("0.00"); ;
					}
					else//已经进行过了特价促销操作！
					{
						decimal tSprice = Math.Round(tmpInfo.sale_prc * moreAdd.MoreZkRate, 2);
						if (tSprice < itemOrgPrice && unitType == "A")//暂时加一个控制只有称重商品能参加
						{
							itemFlag = true;
							row.Cells["sale_price"].Value = tSprice.ToString("0.00");
							row.Cells["sale_amt"].Value = Math.Round(Utils.ToDecimal(row.Cells["sale_price"].Value) * itemOrgQty, 2).ToString("0.00");
						}
					}

					if (row.Cells["flow_id"].Value != null)
					{
						DataGridViewRow tempRow = rowList.FirstOrDefault(t => t.Cells["flow_id"].Value == row.Cells["flow_id"].Value);
						if (tempRow != null)
						{
							// A tracked row is overwritten only when this row's pre-change price
							// is lower than the tracked price.
							if (itemOrgPrice < Utils.ToDecimal(tempRow.Cells["sale_price"].Value))
							{
								tempRow.Cells["sale_price"].Value = itemOrgPrice;
								tempRow.Cells["sale_amt"].Value = itemOrgAmt;
							}
						}
						else
						{
							rowList.Add(row);
						}
					}

					break;
				default:
					return false;
			}
			if (itemFlag)
			{
				row.Cells["SpecSheet"].Value = moreAdd.SheetNo;
				row.Cells["SpecType"].Value = specType;
				// discount_info is filled from BizCommon.GetSpectype for the applied spec type.
				row.Cells["discount_info"].Value = BizCommon.GetSpectype(specType);
			}
			return true;
		}
		#endregion

		#region 私有方法

		/// <summary>
		/// 复制moreAdd参数到新对象
		/// </summary>
		/// <param name="moreAdd"></param>
		private BizSaleMoreAdd GetNewMoreAdd(BizSaleMoreAdd moreAdd)
		{
			// Scalar fields are copied. CombineItem, SendDetail and giftList are assigned by
			// reference, so the copy shares those objects with the cached promotion. TotalAmt and
			// IsReach start reset for a fresh evaluation.
			BizSaleMoreAdd tempMoreAdd = new BizSaleMoreAdd
			{
				SheetNo = moreAdd.SheetNo,
				ItemType = moreAdd.ItemType,
				BuyAmt = moreAdd.BuyAmt,
				IsIntegral = moreAdd.IsIntegral,
				SelQty = moreAdd.SelQty,
				GiveType = moreAdd.GiveType,
				MoreZkRate = moreAdd.MoreZkRate,
				CombineItem = moreAdd.CombineItem,
				SendDetail = moreAdd.SendDetail,
				TotalAmt = 0,
				IsReach = false,
				giftList = moreAdd.giftList
			};
			return tempMoreAdd;
		}

		/// <summary>
		/// 判断是否满足特价促销条件（满足返回信息 不满足返回null）
		/// </summary>
		/// <param name="moreAdd"></param>
		/// <param name="repeat"></param>
		/// <param name="flowIdDic"></param>
		/// <param name="uItemInfo"></param>
		private BizSaleMoreAdd EnoughMoreAdd(BizSaleMoreAdd moreAdd, bool repeat, Dictionary<int, string> flowIdDic, List<MoreAddSendItemInfo> uItemInfo)
		{
			// Returns null when the copy did not reach the threshold, logging the shortfall when
			// repeat is set. Otherwise it returns the same copy.
			BizSaleMoreAdd res = moreAdd;
			if (!moreAdd.IsReach)
			{
				if (repeat)
				{
					//在更新会员价格时输出
					Log.WriteDebug(this.ToString() + " 促销信息 ：" + moreAdd.SheetNo + " \r\n 刷新商品金额后不满足促销条件。当前未达促销金额：" + moreAdd.TotalAmt);
				}
				res = null;
			}
			else
			{
				// Gift quantities are spread only when repeat is true, flowIdDic is given and
				// still empty, the gift row has GiveType 0 with a positive quantity, and at least
				// one candidate line exists.
				if (repeat && flowIdDic != null && !flowIdDic.Any())
				{
					if (moreAdd.SendDetail != null && moreAdd.SendDetail.GiveType == 0)
					{
						if (moreAdd.SendDetail.GiveAmtqty > 0)
						{
							//满额赠送的商品数量大于0 
							if (uItemInfo.Any())//总共商品
							{
								bi_item sendItem = moreAdd.AddShopGoods(SysPara.softid);
								decimal sendQty = moreAdd.SendDetail.GiveAmtqty;
								//满额赠送   找到赠送的最合适项
								ReflashSendItemInfo(sendItem, moreAdd, uItemInfo, flowIdDic, sendQty);
							}
						}
					}
				}
			}
			return res;
		}

		/// <summary>
		/// Fills flowIdDic with flow-id-to-quantity pairs that together cover sendQty. It removes
		/// used candidates from the caller's list as it goes.
		/// </summary>
		private void ReflashSendItemInfo(bi_item sendItem, BizSaleMoreAdd moreAdd, List<MoreAddSendItemInfo> uItemInfo, Dictionary<int, string> flowIdDic, decimal sendQty, bool repeat = false)
		{
			if (!repeat)
			{
				// The sufficiency check runs only on the first, non-recursive call. If the
				// candidates together hold less than sendQty, nothing is recorded.
				if (uItemInfo.Sum(t => t.LeaveQry) < sendQty)
				{
					moreAdd = null;
					return;
				}
			}

			// Candidates are ordered by largest remaining quantity, and ties go to the higher
			// Order.
			List<MoreAddSendItemInfo> tempItemInfo = uItemInfo.OrderByDescending(t => t.LeaveQry).ThenByDescending(t => t.Order).ToList();
			if (tempItemInfo.Any())
			{
				// A candidate whose quantity equals the need exactly is preferred over the largest
				// one.
				var tempSendInfo = tempItemInfo.FirstOrDefault(t => t.LeaveQry == sendQty);
				if (tempSendInfo != null)//刚好找到一个赠送数量相符 相等的项
				{
					flowIdDic.Add(tempSendInfo.Order, sendQty.ToString());
				}
				else//一个一个找最符合赠送数量的 行赠送
				{
					MoreAddSendItemInfo sendRowInfo = tempItemInfo.FirstOrDefault();
					// For example, with a need of 5 and candidates holding 3 (Order 2) and 2
					// (Order 1): Order 2 takes "3", it is removed, the call repeats with 2, and
					// Order 1 matches exactly and takes "2".
					decimal tempQty = sendQty - sendRowInfo.LeaveQry;
					if (tempQty <= 0)
					{
						// The largest candidate covers the rest, so it is given only the remaining
						// need, not its whole quantity.
						flowIdDic.Add(sendRowInfo.Order, sendQty.ToString());
					}
					else
					{
						flowIdDic.Add(sendRowInfo.Order, sendRowInfo.LeaveQry.ToString());
						sendQty = tempQty;
						uItemInfo.Remove(sendRowInfo);
						ReflashSendItemInfo(sendItem, moreAdd, uItemInfo, flowIdDic, sendQty, true);
					}
				}
			}
		}
		#endregion
	}
}
