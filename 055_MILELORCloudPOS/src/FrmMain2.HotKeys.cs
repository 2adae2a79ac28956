/*
 * Handles the keyboard shortcuts of the main sale form and the sale-grid edits they start.
 * FrmMain2_KeyDown dispatches each key. Plus and minus step the current row's quantity through
 * QtyAddSub. Function keys call button handlers or open dialogs. Up and Down move the selection.
 * Delete and F3 remove a line after authorization. Ctrl and Alt combinations either run remark and
 * network actions or choose a ChildrenFrm for ShowMoreFrm. Each grid row carries its bi_item in
 * the cs_bi_item cell, and the delete, remark and pricing paths all read it. DelItem removes rows,
 * renumbers flow ids from the shared flowId counter, then calls ChangeQty to reprice the item's
 * remaining rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Transfer;

namespace MILELOR.Cloud.POS
{
	public partial class FrmMain2 : FrmBase
	{
		/// <summary>
		/// Builds a display record from one grid row, with prices and amount to two decimals and
		/// quantity to three; in return mode the sign is stripped with Math.Abs and "-" prefixed,
		/// so a stored -2 or 2 both show as "-2.000".
		/// </summary>
		private MILELOR.Cloud.POS.Model.DisplayItemInfo GetDisplayItemInfo(DataGridViewRow ctrl)
		{
			var itemInfo = new MILELOR.Cloud.POS.Model.DisplayItemInfo();

			itemInfo.sort = UtilityHandler.ToIntEx(ctrl.Cells[cs_flow_id].Value);
			itemInfo.itemName = UtilityHandler.ToStringEx(ctrl.Cells[cs_item_name].Value);
			
			itemInfo.itemPrc = UtilityHandler.ToDecimal(ctrl.Cells[cs_sale_price].Value).ToString("0.00");
			itemInfo.itemOrg = UtilityHandler.ToDecimal(ctrl.Cells[cs_org_price].Value).ToString("0.00");

			if (this.sellWay == SellWay.Return)
			{
				itemInfo.itemQty = "-" + Math.Abs(UtilityHandler.ToDecimal(ctrl.Cells[cs_item_qty].Value)).ToString("0.000");
				itemInfo.itemAmt = "-" + Math.Abs(UtilityHandler.ToDecimal(ctrl.Cells[cs_sale_amt].Value)).ToString("0.00");
			}
			else
			{
				itemInfo.itemQty = UtilityHandler.ToDecimal(ctrl.Cells[cs_item_qty].Value).ToString("0.000");
				itemInfo.itemAmt = UtilityHandler.ToDecimal(ctrl.Cells[cs_sale_amt].Value).ToString("0.00");
			}



			return itemInfo;
		}
		/// <summary>
		/// Acts only when nothing precedes the first '+' in the barcode box, so a bare "+" steps
		/// the quantity while typed text such as "123+" is left alone; Split always yields at least
		/// one element, so str[0] exists. In return mode -2 becomes -3.
		/// </summary>
		private void AddSubQty()
		{

			string[] str = txtBarcode.Text.Trim().Split('+');
			if (string.IsNullOrWhiteSpace(str[0]))
			{
				decimal src = UtilityHandler.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_item_qty].Value);

				if (sellWay == SellWay.Return)
				{
					QtyAddSub(src - 1);//负数退货，减1代表增加商品数量
				}
				else
					QtyAddSub(src + 1);
			}
		}

		/// <summary>
		/// Mirror of AddSubQty for '-': a sale quantity drops only if the result stays above zero,
		/// so 1 stays 1 without a message; a return quantity moves toward zero, so -2 becomes -1
		/// but -1 is refused with a message.
		/// </summary>
		private void ReduceSaleItemQty()
		{
			string[] str = txtBarcode.Text.Trim().Split('-');

			if (string.IsNullOrWhiteSpace(str[0]))
			{
				decimal src = UtilityHandler.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_item_qty].Value);

				if (sellWay == SellWay.Return)
				{

					if ((src + 1) < 0)//负数退货，加1代表减少商品数量
					{
						src = src + 1;
						QtyAddSub(src);

					}
					else
					{
						MessageBoxEx.Show("退货数量不能大于或等于0");
					}
				}
				else
				{
					src = src - 1;

					if (src > 0)
					{

						QtyAddSub(src);
					}
				}

				

			}
		}

		/// <summary>
		/// Keys matched by a top-level case run whatever modifiers are held; only unmatched keys
		/// reach the Ctrl/Alt checks, which require exactly that modifier, so Ctrl+Shift+M does
		/// nothing. Any exception is logged and not rethrown.
		/// </summary>
		private void FrmMain2_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				switch (e.KeyCode)
				{

					case Keys.Oemplus://增行KEY  +
						// Oemplus is the '=' key, which gives '+' only with Shift, so plain '=' is
						// ignored here.
						if (Control.ModifierKeys == Keys.Shift)
						{
							AddSubQty();
						}
						break;
					case Keys.Add://增行KEY  +
						AddSubQty();
						break;
					case Keys.Subtract:
					case Keys.OemMinus:
						ReduceSaleItemQty();
						break;
					case Keys.F1://帮助
						FrmHelper h = new FrmHelper();
						h.ShowDialog();
						break;
					case Keys.F2:
						QtyFrmAddSub();
						break;
					case Keys.F4:
						btnDis_Click(sender, e);
						break;
					case Keys.F5:
						ChgFrmPrice();
						break;
					case Keys.F6:
						// Suspending a sale needs an open shift, shown by a non-blank DealNo.
						if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.DealNo))
						{
							MessageBoxEx.Show(this, "还未当班，不能挂单！");
							return;
						}
						btnSaleDetail_Click(sender, e);
						break;

					case Keys.F7://会员
						btnVip_Click(sender, e);
						break;
					case Keys.F8:
						btnSetup_Click(sender, e);
						break;
					case Keys.F9:
						btnGive_Click(sender, e);
						break;
					case Keys.F11://查单
						btnQueryType_Click(sender, e);
						break;
					case Keys.F12://电子小票
						picIsPrint_Click(sender, e);
						break;

					case Keys.F10://导购
						ShowMoreFrm(ChildrenFrm.FrmSaleMan);
						break;
					case Keys.Up:
						// Up stops at the first row.
						if (dgvSaleDetail.CurrentCell.RowIndex - 1 < 0)
						{
							return;
						}

						dgvSaleDetail.Rows[(dgvSaleDetail.CurrentCell.RowIndex - 1)].Selected = true;
						dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex - 1].Cells[0];

						dgvSaleDetail.Update();

						break;
					//向前加：Key_Add    向后减：Key_Substract
					case Keys.Down:
						//如果已经滚到了最后一行就别再滚了.鼠标滚轮的DOWN事件下操作一下，可能比较容易理解。

						if (flowId <= dgvSaleDetail.CurrentCell.RowIndex + 2) return;


						// Reached only when row index + 1 is below flowId - 1, the count of
						// numbered item rows as DelItem's renumbering treats it, so the cursor
						// never moves onto blank filler rows; with flowId 4 (three items) Down
						// moves from index 1 to 2, but not from 2.
						dgvSaleDetail.Rows[(dgvSaleDetail.CurrentCell.RowIndex + 1)].Selected = true;
						dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex + 1].Cells[0];
						dgvSaleDetail.Update();

						break;
					case Keys.Delete:
					case Keys.F3://D-选择删除
						if (!string.IsNullOrEmpty(txtBarcode.Text) && txtBarcode.SelectionStart < txtBarcode.Text.Length)//当输入框不为空,并在非末尾，不执行操作
						{
							return;
						}
						if (dgvSaleDetail.CurrentCell.RowIndex < 0)
						{
							return;
						}

						this.Cursor = Cursors.WaitCursor;

						//判断扫描的是不是商品行
						if (UtilityHandler.ToIntEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells[cs_flow_id].Value) < 1)
						{

							// A flow id below 1 marks a blank filler row, so there is nothing to
							// delete; each early exit resets the wait cursor set above.
							this.Cursor = Cursors.Default;
							return;
						}

						// Deleting a line requires authorization for the "AN" operation.
						bool res = AuthOper.Authorized("AN");

						if (!res)
						{
							this.Cursor = Cursors.Default;
							return;
						}
						// The item is read from the selected row; Up and Down keep Selected and
						// CurrentCell on the same row.
						var ItemId = (MILELOR.Cloud.POS.Model.bi_item)dgvSaleDetail.SelectedRows[0].Cells[cs_bi_item].Value;
						DelItem(ItemId);

						StatisTotal();
						this.Cursor = Cursors.Default;
						break;
					default:
						if (Control.ModifierKeys == Keys.Control)
						{
							switch (e.KeyCode)
							{
								case Keys.Home://还原
									picChangeWin_Click(null, null);
									break;
								case Keys.M://M-整单备注
									AddReMark();
									break;
								case Keys.B://B-单品备注
									AddItemReMark();
									break;
								case Keys.N:
									NetControl();
									break;
								case Keys.A://A-打快捷码
									btnToken_Click(null, null);//打快捷码
									break;
							}
						}

						else if (Control.ModifierKeys == Keys.Alt)

						{
							// Starts as None, so an unmapped Alt key still calls ShowMoreFrm with
							// None; Alt+Z shows the item detail directly and leaves it None.
							ChildrenFrm item = ChildrenFrm.None;
							switch (e.KeyCode)
							{
								case Keys.A://A-Alt变价多项
									item = ChildrenFrm.FrmChangeGoods;
									break;
								case Keys.B://B-Alt会员存货出货
									item = ChildrenFrm.FrmVipStorOut;
									break;
								case Keys.C://C-Alt盘点
									item = ChildrenFrm.PanDian;
									break;
								case Keys.D://D-Alt下载
									item = ChildrenFrm.DownLoad;
									break;
								case Keys.E://E-Alt电子秤条码
									item = ChildrenFrm.Barcode;
									break;
								case Keys.F://F-Alt电子秤码1
									item = ChildrenFrm.LabelCode;
									break;
								case Keys.G://G-Alt称重： Alt+A 变价多项， Alt+G 称重，
									item = ChildrenFrm.Weight;
									break;
								case Keys.H://H-Alt快捷键设置
									item = ChildrenFrm.FrmSetup;
									break;

								case Keys.I://I-Alt单品结构
									item = ChildrenFrm.BiItemInfo;
									break;
								case Keys.J://J-Alt未结查询
									item = ChildrenFrm.DealOffQuery;
									break;
								case Keys.K://K-Alt获取积分兑换
									item = ChildrenFrm.ScoeExchange;
									break;
								case Keys.L://L-Alt键盘锁定
									item = ChildrenFrm.FrmLock;
									break;
								case Keys.M://M-Alt单据退货KEY  Break
									// Return by receipt needs an open shift; the early return
									// skips ShowMoreFrm.
									if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.DealNo))
									{
										MessageBoxEx.Show(this, "还未当班，不能按单退货！");
										return;
									}
									item = ChildrenFrm.FrmReturnGoods;
									break;
								case Keys.N://N-Alt本班未结
									// With no DealNo the DealNow form is chosen, otherwise
									// DealOff.
									if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.DealNo))
									{
										item = ChildrenFrm.DealNow;
									}
									else
									{
										item = ChildrenFrm.DealOff;
									}
									break;
								case Keys.O://O-Alt会员存货进货
									item = ChildrenFrm.FrmVipStorIns;
									break;
								case Keys.P://P-Alt开管[验证]
									item = ChildrenFrm.OpenMgr;
									break;
								case Keys.Q://Q-Alt查销售
									item = ChildrenFrm.FrmSale;
									break;
								case Keys.R://R-Alt查询重入   退出程序KEY   Reset
									item = ChildrenFrm.ResetSale;
									break;
								case Keys.S://S-Alt查退货
									item = ChildrenFrm.FrmReturn;
									break;
								case Keys.T://T-Alt查库存（小店）
									item = ChildrenFrm.FrmStock;
									break;
								case Keys.U://U-Alt更新
									item = ChildrenFrm.Updata;
									break;
								case Keys.V://V-Alt会员查询
									item = ChildrenFrm.FrmVipQuery;
									break;
								case Keys.W://W-Alt卖场订货
									item = ChildrenFrm.ShopOrder;
									break;
								case Keys.X://X-Alt钱箱
									item = ChildrenFrm.OpenMoenyBox;
									break;
								case Keys.Y://Y-Alt导购
									item = ChildrenFrm.FrmSaleMan;
									break;
								case Keys.Z:
									if(!isNoPayRet)
										ShowItemDetail();
									break;
								case Keys.Insert://Alt+Insert 商品档案新增和修改
									item = ChildrenFrm.FrmNewGoods;
									break;
								case Keys.Prior://Alt+PageUp 订货
									item = ChildrenFrm.FrmOrderGoods;
									break;
								case Keys.Next://W-Alt提货Alt+PageDown
									item = ChildrenFrm.FrmPickUpGoods;
									break;
								case Keys.Divide://Alt+/ 调价
								case Keys.OemQuestion:
									item = ChildrenFrm.FrmChangePrice;
									break;

							}
							ShowMoreFrm(item);
						}
						break;
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex);
			}
		}



		/// <summary>
		/// Edits the current line's memo: returns silently if the memo column is hidden, leaves the
		/// cell unchanged on cancel, then logs the change and sends it to video when video is
		/// enabled.
		/// </summary>
		private void AddItemReMark()
		{
			//获取备注信息
			if (!dgvSaleDetail.Columns[cs_item_memo].Visible)
				return;
			var item_info = (MILELOR.Cloud.POS.Model.bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_bi_item].Value;
			if (item_info == null)
			{
				MessageBoxEx.Show("此行没有任何数据!", "", false);
			}
			else
			{
				string strReMark = UtilityHandler.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_item_memo].Value);
				using (FrmRemark frm = new FrmRemark(strReMark))
				{
					if (frm.ShowDialog() != DialogResult.OK)
						return;

					strReMark = frm.strReMark;
				}

				// A null result is stored as an empty string, so the cell never holds null.
				if (string.IsNullOrEmpty(strReMark))
				{
					strReMark = string.Empty;
				}

				dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_item_memo].Value = strReMark;
				BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log() { oper_type = UtilityHandler.ToStringEx((int)LogType.AddMoreInfo), item_id = UtilityHandler.ToIntEx(item_info.item_id), oper_txt = "输入单品备注：" + strReMark });//备注

				if (setupSet.setupVideoSet.IsVideo)
				{
					string cashierInfo = "商品" + item_info.item_subno + ",添加单品备注:" + strReMark;
					DJVideo.SendVideoMsg(LogType.AddMoreInfo, cashierInfo);
				}
			}
		}

		//写备注 --
		private void AddReMark()
		{
			// Unlike the line memo, the whole-sale memo warns when its column is hidden. The value
			// is kept in the current row's cs_memo cell and in the strReMark field.
			if (!dgvSaleDetail.Columns[cs_memo].Visible)
			{
				MessageBoxEx.Show("整单备注列不可见!", "", false);
			}
			else
			{
				MILELOR.Cloud.POS.Model.bi_item item_info = (MILELOR.Cloud.POS.Model.bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_bi_item].Value;
				if (item_info == null)
				{
					MessageBoxEx.Show("此行没有任何数据!", "", false);
				}
				else
				{
					// strReMark is overwritten here before the dialog opens, so a cancel still
					// leaves it holding the current row's memo.
					strReMark = UtilityHandler.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_memo].Value);


					using (FrmRemark frm = new FrmRemark(strReMark))
					if (frm.ShowDialog() == DialogResult.OK)
					{
						if (string.IsNullOrEmpty(frm.strReMark))
						{
							dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_memo].Value = "";
							strReMark = string.Empty;
						}
						else
						{
							dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_memo].Value = frm.strReMark;
							strReMark = frm.strReMark;
						}

						BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log() { oper_type = UtilityHandler.ToStringEx((int)LogType.AddMoreInfo), item_id = UtilityHandler.ToIntEx(item_info.item_id), oper_txt = "输入备注：" + frm.strReMark });//备注

						if (setupSet.setupVideoSet.IsVideo)
						{
							string cashierInfoJson = "商品" + item_info.item_subno + ",添加备注:" + frm.strReMark;
							DJVideo.SendVideoMsg(LogType.AddMoreInfo, cashierInfoJson);
						}
					}
				}
			}
		}

		private void picReMark_Click(object sender, EventArgs e)
		{
			AddReMark();

		}

		/// <summary>
		/// Two paths: for an item with itemcs_flag "1", every row sharing its master_id is removed,
		/// and rows with no bi_item but a flow id are removed during the scan; otherwise only the
		/// current row goes. Both renumber flow ids, then call ChangeQty to reprice the item's
		/// remaining rows.
		/// </summary>
		private void DelItem(MILELOR.Cloud.POS.Model.bi_item item_info)
		{

			try
			{
				// 是变价商品明细
				if (item_info != null && item_info.itemcs_flag == "1")
				{
					var currentRow = UtilityHandler.ToIntEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells[cs_flow_id].Value);

					var removeSrCur = 0;
					List<DataGridViewRow> delDgvrow = new List<DataGridViewRow>();
					// Iterates over a copy, because rows are removed from the grid inside the
					// loop.
					foreach (DataGridViewRow dr in dgvSaleDetail.Rows.Cast<DataGridViewRow>().ToList())
					{
						if (dr == null)
						{
							continue;
						}
						MILELOR.Cloud.POS.Model.bi_item item = (MILELOR.Cloud.POS.Model.bi_item)dr.Cells[cs_bi_item].Value;
						if (item != null)
						{
							if (item.master_id == item_info.master_id)
							{
								var curRow = UtilityHandler.ToIntEx(dr.Cells[cs_flow_id].Value);
								
								// 除去明细电子秤称重
								RemoveFromDictWeight(curRow);


								// Matched rows are removed after the scan, where each one numbered
								// at or before the current row is counted to move the cursor back.
								delDgvrow.Add(dr);

								// One log entry is written for each matched row, each using the
								// passed item's barcode.
								BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log() { oper_type = UtilityHandler.ToStringEx((int)LogType.DelGoods), sheet_no = sheetNo, item_id = item_info.item_id, oper_txt = "删除商品，条码为：" + item_info.item_barcode });
								DJVideo.SendVideoMsg(LogType.DelGoods, "删除商品,货号(" + item_info.item_subno + ")");
								
							}
						}
						else
						{
							if (dr.Cells[cs_flow_id].Value != null)
							{
								var srcRow = UtilityHandler.ToIntEx(dr.Cells[cs_flow_id].Value);

								// 除去所有电子秤称重
								RemoveFromDictWeight(srcRow);

								dgvSaleDetail.Rows.Remove(dr);
							}
						}

					}

					if (delDgvrow.Any())
					{
						foreach (DataGridViewRow drr in delDgvrow)
						{

							if (UtilityHandler.ToIntEx(drr.Cells[cs_flow_id].Value) <= currentRow)
							{
								removeSrCur++;
							}
							dgvSaleDetail.Rows.Remove(drr);

						}

						// Both branches lower flowId by the number of rows removed.
						if (delDgvrow.Count > 1)
						{
							flowId -= delDgvrow.Count;
						}
						else
						{
							flowId--;
						}



						// Renumbers the first flowId - 1 rows as 1, 2, ...; removing two of five
						// items takes flowId from 6 to 4, and rows 0 to 2 get 1 to 3.
						for (int ii = 0; ii < flowId - 1; ii++)
						{
							dgvSaleDetail.Rows[ii].Cells[cs_flow_id].Value = ii + 1;
							dgvSaleDetail.Update();
						}

						// Lands on the row just before the deleted block: current flow 4 with
						// flows 3 and 4 deleted gives removeSrCur 2 and index 4 - 2 - 1 = 1, the
						// row numbered 2; Math.Max keeps the index at 0 or more.
						dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[Math.Max(currentRow - removeSrCur - 1, 0)].Cells[0];



					}


				}
				else
				{
					// 除去所有电子秤称重
					RemoveFromDictWeight();


					dgvSaleDetail.Rows.Remove(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex]);
					flowId--;//因为扫描的时候flowId+=1了，所以这里要减1
					if (item_info != null)
					{
						BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log() { oper_type = UtilityHandler.ToStringEx((int)LogType.DelGoods), item_id = item_info.item_id, sheet_no = lblSheetNo.Text.Replace("-", ""), oper_txt = "删除商品,货号(" + item_info.item_subno + "),名称：" + item_info.item_name });
						DJVideo.SendVideoMsg(LogType.DelGoods, "删除商品,货号(" + item_info.item_subno + ")");
						
					}

					for (int ii = 0; ii < flowId - 1; ii++)
					{
						dgvSaleDetail.Rows[ii].Cells[cs_flow_id].Value = ii + 1;
						dgvSaleDetail.Update();
					}

					// Floors the counter at 1 even when the grid has been emptied.
					if (flowId <= 1)
						flowId = 1;

					if (dgvSaleDetail.CurrentCell.RowIndex >= 1)
					{
						dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex - 1].Selected = true;
						dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex - 1].Cells[0];
						// Appends blank filler rows, as many as the grid height divided by the
						// first row's height; 400 px over 40 px adds 10.
						dgvSaleDetail.Rows.Add(dgvSaleDetail.Height / dgvSaleDetail.Rows[0].Height);
						dgvSaleDetail.Update();
					}
				}

				ChangeQty(item_info);

			}
			catch (Exception ex)
			{
				Log.Error(ex);
			}
		}



		/// <summary>
		/// Reprices rows of one item after a quantity change. Items with spec levels and unit_type
		/// "A" get per-unit tiered prices across all their eligible rows; others go through the
		/// multi-piece path. editAmt is only forwarded to ChangeQtyMore_yy.
		/// </summary>
		private void ChangeQty(MILELOR.Cloud.POS.Model.bi_item item, decimal editAmt = 0)
		{

			var item_price = BizPrice.GetSpecLevelPrice(item);

			// 考虑变价商品数量阶梯组合
			if (item_price != null && item_price.SpecLevels != null && item.unit_type == "A")//百货组合方式
			{



				decimal editPrice = 0;
				// The edited price is read from the current row and fed into GetSalePrice.
				if (dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["EditPrice"].Value != null)
				{
					editPrice = UtilityHandler.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["EditPrice"].Value);
				}


				var price = BizPrice.GetSalePrice(item, item.unit_type, vipType, isIntegral, 0, vipInfo, editPrice);

				if (price.Limit_Type == 1 && price.Limit_Qty > 0)//限量销售
				{
					//数量限制不够叠加折扣
					return;
				}

				if (item.itemcs_flag == "1")//变价商品卡不叠加折扣
				{
					return;
				}

				var type = price.SaleType;
				List<DataGridViewRow> dr = new List<DataGridViewRow>();

				foreach (DataGridViewRow drr in dgvSaleDetail.Rows)
				{
					var itemInfo = (MILELOR.Cloud.POS.Model.bi_item)drr.Cells[cs_bi_item].Value;
					if (itemInfo == null)
					{
						continue;
					}
					if (itemInfo.item_id != item.item_id)//不同商品
					{
						continue;
					}
					else
					{
						// Only unit_type "A", zk_flag "1" rows that are not itemcs_flag "1" join
						// the tiered repricing.
						if (itemInfo.unit_type != "A" || itemInfo.zk_flag != "1" || itemInfo.itemcs_flag == "1")
						{
							continue;
						}

						dr.Add(drr);//相同商品都罗列出来
					}
				}




				if (dr.Count > 0)
				{
					// j counts units already priced across earlier rows, so tiers continue between
					// rows: after a row of 2, the next row's units are priced as units 3, 4 and so
					// on.
					var j = 0;
					foreach (DataGridViewRow drr in dr)
					{

						decimal salePrice = 0;
						decimal itemQty = Math.Abs(UtilityHandler.ToDecimal(drr.Cells[cs_item_qty].Value));

						// Rows under one unit keep their current price.
						if (itemQty < 1)//数量小于1就不进行阶梯折扣
						{
							continue;
						}

						price.SaleType = UtilityHandler.ToStringEx(drr.Cells[cs_spec_type].Value) == "60" ? string.Empty : type;//阶梯3.5不赋值，这儿赋值会强制赋值成整单折扣，阶梯不与整单折扣是叠加的
						for (int i = j + 1; i < itemQty + j + 1; i++)
						{
							decimal salePrice_tmp = item.sale_prc;
							// With a VIP type and no sale type, the base becomes the resolved
							// price instead of sale_prc.
							if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(type))//会员5f价格特殊，必须特殊处理
							{
								salePrice_tmp = price.Price.Value;

							}

							decimal salePrice_spec = BizCommon.GetSpecLevelPrice(item_price.SpecLevels, salePrice_tmp, i);//获取优惠价格
							if (salePrice_spec < price.Price.Value)//阶梯优惠比其他优惠绝对值大才采用阶梯优惠，其他优惠相同时，以其他优惠为准
							{
								salePrice_tmp = salePrice_spec;
								// Once any unit takes a tier price, the row is marked with sale
								// type "60".
								price.SaleType = "60";//阶梯类型
							}
							else
							{
								salePrice_tmp = price.Price.Value;

							}

							// The last unit counts in proportion: for quantity 2.5 and j 0, i runs
							// 1 to 3 with weights 1, 1 and 0.5.
							salePrice += salePrice_tmp * Math.Min(1m, itemQty + j - i + 1);

						}

						// Unit price is the total spread over the quantity; two units at 10 and 8
						// give 18 / 2 = 9.
						drr.Cells[cs_sale_price].Value = BizCommon.FormatPrice(salePrice / itemQty);
						if (this.sellWay == SellWay.Return)
						{
							// Return rows store a negative amount.
							drr.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(-Math.Abs(salePrice));
						}
						else
						{
							drr.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(salePrice);
						}


						drr.Cells["discount_info"].Value = BizCommon.GetSpectype(price.SaleType);//打印优惠小票使用
						drr.Cells[cs_spec_type].Value = price.SaleType;

						// The counter moves on by the units the loop above priced, a fractional last
						// unit in proportion, so a row of 2.5 moves it by 3.
						j += (int)Math.Ceiling(itemQty);//j要从上一个j+1的数值开始，防止重复
					}
				}

			}
			else//默认百货组合
			{

				// The multi-piece path skips itemcs_flag "1" items, item_flag "03", item id 0 and
				// return mode.
				if ((item.itemcs_flag == "1" || item.item_flag == "03" || item.item_id == 0) || sellWay == SellWay.Return)//变价商品不叠加折扣
				{
					return;
				}

				var itemQty = GetMoreQty(item);

				var is_more = BizPrice.GetMoreNumPrice(item, item.unit_type, itemQty);

				if (!is_more)//不是多件商品没有叠加折扣
				{
					// When no multi-piece price applies, zero is passed on as the quantity.
					itemQty = 0;
				}

				ChangeQtyMore_yy(item, itemQty, editAmt);
			}
		}
	}
}
