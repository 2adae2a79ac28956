/*
 * Routes a ChildrenFrm value to the matching child dialog or sale-mode switch on the main POS
 * form, and copies each dialog's results back into the form's sale state. Most cases run the same
 * guards in a fixed order before opening anything: practice mode, the server data-clear flag
 * (re-checked against BizUpdata.IsDataClear when online), an open shift in SysPara.DealNo, no sale
 * in progress, and a permission code through AuthOper.Authorized or BizConfig.AllowOpen. After a
 * dialog closes, fields such as sellWay, orgsheetNo, isNoPayRet, payList and the sheet label are
 * updated, and the sale is often reset with ResetSale. Exceptions are logged and swallowed, and
 * the finally block then attaches or drops the global keyboard hook to match the IsCtrlHomeTray
 * setting.
 */
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
using MILELOR.Pay;
using MILELOR.Pay.Model;
using MILELOR.Cloud.Service;
using MILELOR.Tools;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Xml;
using System.Threading.Tasks;

using WindowsInput.Native;
using WindowsInput;

namespace MILELOR.Cloud.POS {
	public partial class FrmMain2 : FrmBase
	{
		/// <summary>
		/// 界面关联打开
		/// </summary>
		private void ShowMoreFrm(ChildrenFrm childrenfrm)
		{
			// Any exception thrown inside a case is logged and swallowed below. The finally block
			// runs whether a case ends with break or with return, so the keyboard hook is
			// re-synchronised even when a permission check fails.
			try
			{
				// Cleared before any case runs, and this method never sets it back.
				isListen = false;
				switch (childrenfrm)
				{
					//营业员
					case ChildrenFrm.FrmSaleMan:
						// The dialog is built before the permission check because its Tag supplies
						// the permission code; the using block disposes it even on the early
						// returns.
						using (FrmSaleMan frm = new FrmSaleMan("", ""))
						{
							string mustnputToMan = BizSystem.GetValue(SysIds.PosMustInputToItem);
							string mustnputItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo);
							// When either system flag is "1", the salesperson is attached to the
							// selected line instead of the whole sheet, so a selected line with a
							// non-empty flow_id is required first.
							if (mustnputToMan == "1" || mustnputItemNo == "1")
							{
								if (dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["flow_id"] == null || string.IsNullOrEmpty(Utils.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["flow_id"].Value)))
								{
									MessageBoxEx.Show(this, "请选择需要备注的商品！");
									return;
								}
							}
							// The permission code is the dialog's Tag, lower-cased. A denial
							// returns without any message.
							bool bFlag = AuthOper.Authorized(Utils.ToStringEx(frm.Tag).ToLower());
							if (!bFlag)
							{
								return;
							}
							frm.StartPosition = FormStartPosition.CenterScreen;
							frm.TopMost = true;
							// This per-line branch writes only the current row's sale_man columns
							// and leaves the form-level saleMan unchanged; the else branch also
							// sets saleMan for the rest of the sheet.
							if (mustnputToMan == "1" || mustnputItemNo == "1")
							{
								if (frm.ShowDialog() == DialogResult.OK)
								{
									string tempmanname = frm.saleManName;
									// Long names are shortened for the label: an 8-character name
									// shows its first 6 characters plus "...", and a name of 6
									// characters or fewer is shown unchanged.
									lblSaleMan.Text = tempmanname.Length > 6 ? tempmanname.Substring(0, 6) + "..." : tempmanname;
									dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["sale_man"].Value = frm.saleMan; //保存营业员编号
									dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["sale_manname"].Value = frm.saleManName;   //保存营业员名
									// The log text names the line by its barcode column, while the
									// message sent to the video device below uses the subno
									// column.
									BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx((int)LogType.Assnumber), oper_txt = string.Format("商品货号：{2}，营业员编号：{0}，姓名：{1}", frm.saleMan, frm.saleManName, dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["barcode"].Value) });
									//发送数据到讯士机
									if (SysPara.Instance.setupVideoSet.IsVideo)
									{
										DJVideo dj = new DJVideo();
										string videoMsg = string.Format("商品货号：{2}，输入营业员,编号:{0}，姓名:{1}", frm.saleMan, frm.saleManName, dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["subno"].Value);
										// The text is padded through PaddingCenter to width 40 and
										// sent as the only list entry, tagged with the Assnumber
										// log type code.
										videoMsg = dj.PaddingCenter(videoMsg, 40);
										List<string> list = new List<string>();
										list.Add(videoMsg);
										dj.SendVideoMsg(Utils.ToStringEx((int)LogType.Assnumber), list);
									}
								}
							}
							else
							{
								if (frm.ShowDialog() == DialogResult.OK)
								{
									string tempmanname = frm.saleManName;
									lblSaleMan.Text = tempmanname.Length > 6 ? tempmanname.Substring(0, 6) + "..." : tempmanname;
									// This branch also works on an empty grid: the row columns are
									// written only when a cell is selected, while saleMan is set
									// either way.
									if (dgvSaleDetail.CurrentCell != null)
									{
										dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["sale_man"].Value = frm.saleMan; //保存营业员编号
										dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["sale_manname"].Value = frm.saleManName;   //保存营业员名
									}
									saleMan = frm.saleMan;
									BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx((int)LogType.Assnumber), oper_txt = string.Format("营业员编号：{0}，姓名：{1}", frm.saleMan, frm.saleManName) });
									//发送数据到讯士机
									if (SysPara.Instance.setupVideoSet.IsVideo)
									{
										DJVideo dj = new DJVideo();
										string videoMsg = string.Format("输入营业员,编号:{0}，姓名:{1}", frm.saleMan, frm.saleManName);
										videoMsg = dj.PaddingCenter(videoMsg, 40);
										List<string> list = new List<string>();
										list.Add(videoMsg);
										dj.SendVideoMsg(Utils.ToStringEx((int)LogType.Assnumber), list);
									}
								}
							}
						}
						break;
					//库存查询
					case ChildrenFrm.FrmStock:
						// Data-clear guard, repeated in many cases below: the cached flag is
						// checked first. When online, the server is asked, and only when both
						// IsDataClear and IsClearAll are true are the flag and message latched
						// into SysPara. Later calls then stop at the first check without
						// contacting the server.
						if (SysPara.ServerDataClear)
						{
							MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
							break;
						}
						if (SysPara.Net)
						{
							var dc = BizUpdata.IsDataClear();
							if (dc != null)
							{
								if (dc.IsDataClear && dc.IsClearAll)
								{
									SysPara.ServerDataClear = true;
									SysPara.ServerDataClearMsg = dc.errMsg;
									MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
									break;
								}
							}
						}
						// The 倍升 trade uses the clothing stock query form; every other trade uses
						// the general one.
						if (SysPara.Trade == PosTrade.倍升)
						{
							//显示新版商品库存界面
							dialogFrom(new FrmClothStockQuery(), true);
						}
						else
						{
							dialogFrom(new FrmStockQuery(), true);
						}
						break;
					//销售
					case ChildrenFrm.FrmSlae:
						// The query form receives the current sale state and two callbacks, so it
						// can push return or sale lines into this form while it is open. IsRetItem
						// is read only after the dialog closes.
						var frmSale = new FrmNewSaleQuery();
						frmSale.isSale = this.isSale();
						frmSale.sellWay = this.sellWay;
						frmSale.AddRetItem += new Action<List<pos_detail>, vip_infoResult, string>(AddRetItem);
						frmSale.AddSaleItem += new Action<List<pos_detail>, MILELOR.Cloud.POS.Model.vip_infoResult>(AddSaleItem);
						this.dialogFrom(frmSale, true);
						if (frmSale.IsRetItem)
						{
							var isNoPayRet = frmSale.isNoPayRet;
							// A no-pay return switches the main form into return mode (red "退货单:"
							// label) and takes the origin sheet from sheetNo. Otherwise the origin
							// comes from orgSheetNo.
							if (isNoPayRet)
							{
								//设置销售界面的方式为退货方式
								sellWay = SellWay.退货;
								lblMianSheetno.Text = "退货单:";
								lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
								this.isNoPayRet = frmSale.isNoPayRet;
								orgsheetNo = frmSale.sheetNo;

							}
							else
							{
								this.isNoPayRet = frmSale.isNoPayRet;
								orgsheetNo = frmSale.orgSheetNo;
								// Inside this branch isNoPayRet is already false, so the sale is
								// reset here every time.
								if (!frmSale.isNoPayRet)
								{
									//重置销售界面的方式为正向销售方式
									ResetSale();
								}
							}
						}
						break;
					//参数配置
					case ChildrenFrm.FrmSetup:
						// The main form gives up TopMost so the setup dialog can sit above it.
						// IsSetNumFor1 is captured before the dialog so the layout can be adjusted
						// only if the setting changed.
						base.TopMost = false;
						bool IsChange = SysPara.Instance.setupOpSet.IsSetNumFor1;
						using (FrmSetupNew frm = new FrmSetupNew())
						{
							bool sflag = AuthOper.Authorized(Utils.ToStringEx(frm.Tag).ToLower());
							if (!sflag)
							{
								return;
							}
							frm.TopMost = true;
							frm.ShowDialog();
							frm.Dispose();
							//重新加载config配置
							setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
							if (setupSet == null) setupSet = new SetupSet();
							if (setupSet.setupPrintSet == null) setupSet.setupPrintSet = new SetupPrintSet();
							if (setupSet != null)
							{
								bool isPrint = setupSet.setupPrintSet.IsPrint;
								if (isPrint)
									picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.printNew;
								else
									picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.noprintNew;
								// The previous window lock is stopped and replaced on every visit,
								// so only one key handler stays active. The new one is started
								// only when IsMainTopMost is set.
								if (_winlock != null) _winlock.Stop();
								_winlock = new CraneofficeWinLock();
								_winlock.form = this;
								if (setupSet.setupOpSet.IsMainTopMost)
								{
									TopMost = true;
									_winlock.Start(new CraneofficeWinLock.ProcessKeyHandle(_winlock.OnKeyPress));
								}
								else
								{
									_winlock.Stop();
								}

								//倍升修改批改、批量操作
								if (SysPara.Trade == PosTrade.倍升)
									this.dgvSaleDetail.MultiSelect = setupSet.setupOpSet.IsBatChangePri;
							}
							//停止或启用钱箱打开提示信息。
							BizTimeLoadInstance.Instance.ChangeInstanceState();

							//启动页面定时刷新
							LoadAutoLoadTimer();
							// The layout shifts below are relative (Y ±2, width ±35), so they must
							// run only on an actual change. For example, an lblSL 200 px wide
							// becomes 165 when the mode is enabled and returns to 200 when it is
							// disabled; running it twice would drift.
							if (IsChange != SysPara.Instance.setupOpSet.IsSetNumFor1)
							{
								//显示方式和件数不同了，调整显示方式
								if (SysPara.Instance.setupOpSet.IsSetNumFor1)
								{
									lblTotalJS.Visible = true;

									lblSL.Font = new Font("微软雅黑", 12, FontStyle.Bold);
									lblSL.Location = new Point(lblSL.Location.X, lblSL.Location.Y + 2);
									lblSL.Size = new System.Drawing.Size(lblSL.Width - 35, lblSL.Height);

									lblQty.Font = new Font("微软雅黑", 12, FontStyle.Bold);
									lblQty.Dock = DockStyle.None;
									lblQty.AutoSize = true;
									// lblQty is placed 10 px to the right of lblSL's right edge
									// and 12 px below lblSL's top.
									lblQty.Location = new System.Drawing.Point(lblSL.Left + lblSL.Width + 10, lblSL.Location.Y + 12); ;
								}
								else
								{
									lblTotalJS.Visible = false;

									lblSL.Font = new Font("微软雅黑", 24, FontStyle.Bold);
									lblSL.Location = new Point(lblSL.Location.X, lblSL.Location.Y - 2);
									lblSL.Size = new System.Drawing.Size(lblSL.Width + 35, lblSL.Height);

									lblQty.Font = new Font("微软雅黑", 24, FontStyle.Bold);
									lblQty.AutoSize = false;
									lblQty.Dock = DockStyle.Fill;
								}
							}
						}
						break;
					//会员查询
					case ChildrenFrm.FrmVipQuery:
						if (SysPara.ServerDataClear)
						{
							MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
							break;
						}
						if (SysPara.Net)
						{
							var dc = BizUpdata.IsDataClear();
							if (dc != null)
							{
								if (dc.IsDataClear && dc.IsClearAll)
								{
									SysPara.ServerDataClear = true;
									SysPara.ServerDataClearMsg = dc.errMsg;
									MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
									break;
								}
							}
						}
						// Once a member is attached to an order-mode sheet, member lookup is
						// refused so the member cannot change mid-order.
						if (this.sellWay == SellWay.订货 && vipInfo != null)
						{
							MessageBoxEx.Show(this, "订货中您已刷了会员，不允许会员查询操作!");
							break;
						}
						//分单销售时不允许会员查询
						if (!string.IsNullOrWhiteSpace(userId))
						{
							MessageBoxEx.Show(this, "此单为【我店】订单，不允许会员查询操作！");
							break;
						}
						using (FrmVipQuery frm = new FrmVipQuery())
						{
							frm.TopMost = true;
							// The chosen member is delivered through frm_GetVipNo while the dialog
							// is still open.
							frm.GetVipNo += new Action<vip_infoResult>(frm_GetVipNo);
							frm.ShowDialog();
						}
						break;
					//重置销售
					case ChildrenFrm.ResetSale:
						// Resetting the sale requires permission code "AM"; the argument 1 is
						// passed straight to ResetSale.
						bool _flag = AuthOper.Authorized("AM");
						if (_flag)
						{
							ResetSale(1);
						}
						break;
					//无需小票退货
					case ChildrenFrm.FrmReturnGoods:
						{
							// A return is refused while lines are being sold or while in pickup
							// mode.
							if (this.isSale())
							{
								MessageBoxEx.Show(this, "您正在销售，请结算商品后再退货！");
								break;
							}
							if (this.sellWay == SellWay.取货)
							{
								MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！");
								break;
							}
							// IsNewRetGoods selects the newer return dialog. It handles the refund
							// on its own and does not change this form's sell mode.
							if (SysPara.Instance.setupOpSet.IsNewRetGoods)
							{
								bool flag = AuthOper.Authorized("BA");
								if (!flag)
								{
									return;
								}
								using (FrmNewReturnGoods frm = new FrmNewReturnGoods(BizLocalSystem.RetMoenyToSheet))
								{
									frm.StartPosition = FormStartPosition.CenterScreen;
									frm.ShowInTaskbar = false;
									frm.ShowDialog();
								}
							}
							else
							{
								// With the older flow, RetMoenyToSheet values "0" and "1" switch
								// this form into return mode before the dialog opens, and lines
								// arrive through AddRetItem. Any other value opens a plain return
								// dialog and then always resets the sale.
								if (BizLocalSystem.RetMoenyToSheet == "0" || BizLocalSystem.RetMoenyToSheet == "1")
								{
									bool flag = AuthOper.Authorized("BA");
									if (!flag)
									{
										return;
									}
									//设置销售界面的方式为退货方式
									sellWay = SellWay.退货;
									lblMianSheetno.Text = "退货单:";
									lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
									using (FrmReturnGoods frm = new FrmReturnGoods(BizLocalSystem.RetMoenyToSheet))
									{
										frm.TopMost = true;
										frm.AddRetItem += new Action<List<pos_detail>, vip_infoResult, string>(AddRetItem);
										frm.ShowDialog();
										// The dialog's no-pay flag and origin sheet are copied
										// back. When it was not a no-pay return, the form resets
										// to forward sale, which also clears the return mode set
										// above.
										isNoPayRet = frm.isNoPayRet;
										orgsheetNo = frm.orgSheetNo;

										if (!frm.isNoPayRet)
											//重置销售界面的方式为正向销售方式
											ResetSale();
									}
								}
								else
								{
									dialogFrom(new FrmReturnGoods(), true);
									ResetSale();
								}
							}
							break;
						}
					//当班统计
					case ChildrenFrm.DealNow:
						if (SysPara.ServerDataClear)
						{
							MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
							break;
						}
						if (SysPara.Net)
						{
							var dc = BizUpdata.IsDataClear();
							if (dc != null)
							{
								if (dc.IsDataClear && dc.IsClearAll)
								{
									SysPara.ServerDataClear = true;
									SysPara.ServerDataClearMsg = dc.errMsg;
									MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
									break;
								}
							}
						}
						// Permission "A3" covers both the shift statistics view here and the
						// shift-off case below.
						bool _A3 = AuthOper.Authorized("A3");
						if (_A3)
						{
							dialogFrom(new FrmDealNow(), false);
						}
						break;
					//交班
					case ChildrenFrm.DealOff:
						if (SysPara.ServerDataClear)
						{
							MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
							break;
						}
						if (SysPara.Net)
						{
							var dc = BizUpdata.IsDataClear();
							if (dc != null)
							{
								if (dc.IsDataClear && dc.IsClearAll)
								{
									SysPara.ServerDataClear = true;
									SysPara.ServerDataClearMsg = dc.errMsg;
									MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
									break;
								}
							}
						}
						_A3 = AuthOper.Authorized("A3");
						if (_A3)
						{
							// This check runs only after "A3" is granted, and it returns instead
							// of breaking; finally still runs.
							if (this.isSale())
							{
								MessageBoxEx.Show("请结算完之后再交班");
								return;
							}
							// When no shift is open, the current-shift statistics form is shown
							// instead of the shift-off flow.
							if (string.IsNullOrWhiteSpace(SysPara.DealNo))
								dialogFrom(new FrmDealNow(), false);
							else
							{
								string posInFetchNoExit = BizSystem.GetValue(SysIds.posInFetchNoExit);//检验是否存在挂单信息
								// An empty setting is treated like "1": held sheets are counted,
								// and any count above zero blocks the shift-off.
								if (string.IsNullOrEmpty(posInFetchNoExit) || posInFetchNoExit == "1")
								{
									BizSale saleBiz = new BizSale();
									int count = saleBiz.GetFetchCount();
									if (count > 0)
									{
										MessageBoxEx.Show("有挂单不能交班");
										break;
									}
								}
								// When IsUploadData is set, pending data is uploaded before the
								// shift is closed.
								if (SysPara.Instance.setupOpSet.IsUploadData)
									dialogFrom(new FrmUpdata(true), true);

								//班结走签到
								string isMjBj = BizSystem.GetValue(SysIds.IsPOSMangJiaoBan);
								decimal moneyThis = 0;
								// With IsPOSMangJiaoBan set to "1", the cash drawer is opened if
								// "AB" is granted (a failure is logged and shown, but the flow
								// continues). The counted cash is then entered; cancelling that
								// entry aborts the whole shift-off. Exceptions in this block are
								// logged and the flow continues with whatever moneyThis holds,
								// starting from 0.
								if (isMjBj == "1")
								{
									try
									{
										bool boxFlag = AuthOper.Authorized("AB");
										if (boxFlag)
										{
											string cashBoxMessage = "";
											if (!Cashbox.Open(ref cashBoxMessage))
											{
												BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx((int)LogType.Other), oper_txt = "打开钱箱失败，失败原因：" + cashBoxMessage });
												MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + cashBoxMessage);
											}
										}
										using (FrmInputCash frm = new FrmInputCash())
										{
											if (frm.ShowDialog() == DialogResult.OK)
											{
												moneyThis = frm.workAmt;
											}
											else
											{
												return;
											}
										}
									}
									catch (Exception ex)
									{
										Log.WriteLog(this.GetType(), ex);
									}
								}


								// The print setting picks which shift-off dialog is used. Both
								// receive moneyThis and end the same way after OK.
								if (SysPara.Instance.setupPrintPageSet.IsPrintFullNameOfDeal)
								{
									//自动关闭会员模式交班
									using (FrmDealOffNew frm = new FrmDealOffNew(moneyThis))
									{
										frm.TopMost = true;
										if (frm.ShowDialog() == DialogResult.OK)
										{
											this.isShowDialog = false;
											if (SysPara.Instance.setupOpSet.IsDealOffShutDownWin)
											{
												DialogResult dr = MessageBoxEx.Show(this, "是否交班后自动关闭Windows？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
												if (dr == DialogResult.Yes)
												{
													// Shuts Windows down at once; break skips the
													// application restart below.
													Process.Start("shutdown.exe", "-s -t 0");
													break;
												}
											}
											// A completed shift-off always restarts the
											// application unless the shutdown path was taken.
											this.RestartApplication();
	
										}
									}



								}
								else
								{
									//非自动关闭会员模式交班
									using (FrmDealOff1 frm = new FrmDealOff1(moneyThis))
									{
										frm.TopMost = true;
										if (frm.ShowDialog() == DialogResult.OK)
										{
											this.isShowDialog = false;
											if (SysPara.Instance.setupOpSet.IsDealOffShutDownWin)
											{
												DialogResult dr = MessageBoxEx.Show(this, "是否交班后自动关闭Windows？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
												if (dr == DialogResult.Yes)
												{
													Process.Start("shutdown.exe", "-s -t 0");
													break;
												}
											}
											this.RestartApplication();
										}
									}
								}
							}
						}
						break;
					//锁定pos界面
					case ChildrenFrm.FrmLock:
						LockWin();
						break;
					//流水
					case ChildrenFrm.FrmReturn:
						// Opening the sales flow view requires permission "AD".
						bool _AD = AuthOper.Authorized("AD");
						if (_AD)
						{
							RetrunGs();
						}
						break;
					//下载数据
					case ChildrenFrm.DownLoad:
						// Downloading needs the network and no lines on the current sale.
						if (!SysPara.Net)
						{
							MessageBoxEx.Show(this, "离线模式，无法同步数据");
							break;
						}
						if (this.isSale())
						{
							MessageBoxEx.Show(this, "请结算完之后再下载数据！");
							break;
						}
						dialogFrom(new FrmDownData(), true);
						//清空缓存
						DataCache.DelCache("");
						BizCookies.Clear();
						//从新加载参数到本地( 需放在清空缓存之后，不然有数据返回。--基础操作中的设置参数会不准确)
						BizLocalSystem.Refresh();

						//下载供应商信息
						Task.Factory.StartNew(() =>
						{
							// Supplier data is fetched on a background task that is not awaited.
							// Its exceptions do not reach this method's catch, and the code below
							// does not wait for it to finish.
							BizSup.GetLoadDown();
						});

						//判断是否下载Cookies数据
						if (SysPara.Instance.setupOpSet.IsAllCookies) BizCookiesData.LoadCookies();

						//读取支付方式参数
						SysPara.VPayInfo = BizPay.GetPayInfo();

						//清数据缓存
						DataCache.DelCache("");

						// The sale is reset after the download so the current sheet is rebuilt
						// against the newly loaded data.
						ResetSale();

						break;
					//升级
					case ChildrenFrm.Updata:
						dialogFrom(new FrmUpdata(), true);
						break;
					//配置后台
					case ChildrenFrm.OpenMgr:
						// picChangeWin_Click runs first with null arguments, then the admin site
						// address is chosen by trade type, with webSvrUrl as the default.
						picChangeWin_Click(null, null);
						//新增深圳左右眼门店配置后台
						if (SysPara.Trade == PosTrade.左右眼科)
							UtilityHandler.OpenWebMgr(SysPara.zhySvrUrl);
						//DBaby配置后台
						else if (SysPara.Trade == PosTrade.brilaNix)
							UtilityHandler.OpenWebMgr(SysPara.ixtaRioSvrUrl);
						else
							UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
						break;
					//积分兑换
					case ChildrenFrm.ScoeExchange:
						if (SysPara.ServerDataClear)
						{
							MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
							break;
						}
						if (SysPara.Net)
						{
							var dc = BizUpdata.IsDataClear();
							if (dc != null)
							{
								if (dc.IsDataClear && dc.IsClearAll)
								{
									SysPara.ServerDataClear = true;
									SysPara.ServerDataClearMsg = dc.errMsg;
									MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
									break;
								}
							}
						}
						// Points exchange requires an open shift.
						if (string.IsNullOrWhiteSpace(SysPara.DealNo))
						{
							MessageBoxEx.Show(this, "还未当班，不能积分兑换！");
							break;
						}
						dialogFrom(new FrmSoreExchange(), true);
						break;
					//货品信息
					case ChildrenFrm.BiItemInfo:
						using (FrmItemInfo frm = new FrmItemInfo())
						{
							bool flag = AuthOper.Authorized("AH");
							if (!flag)
							{
								return;
							}
							frm.TopMost = true;
							frm.SelectItem += new Action<bi_itemparam, decimal, bool, bool, bool, bool, bool>(SechItem);
							frm.ShowDialog();
						}
						break;
					//开钱箱
					case ChildrenFrm.OpenMoenyBox:
						bool blag = AuthOper.Authorized("AB");
						if (!blag)
						{
							return;
						}
						string message = string.Empty;
						if (!Cashbox.Open(ref message))
						{
							MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + message);
						}
						break;
					//商城订单
					case ChildrenFrm.ShopOrder:
						if (SysPara.ServerDataClear)
						{
							MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
							break;
						}
						if (SysPara.Net)
						{
							var dc = BizUpdata.IsDataClear();
							if (dc != null)
							{
								if (dc.IsDataClear && dc.IsClearAll)
								{
									SysPara.ServerDataClear = true;
									SysPara.ServerDataClearMsg = dc.errMsg;
									MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
									break;
								}
							}
						}
						if (string.IsNullOrWhiteSpace(SysPara.DealNo))
						{
							MessageBoxEx.Show(this, "还未当班，不能进行商城订单操作！");
							break;
						}
						// The order dialog is kept in a field only while it is open. Afterwards
						// the field is cleared and a sheet number is fetched again with
						// GetSaleSheetNo.
						this.orderDetail = new FrmOrderDetail();
						this.dialogFrom(this.orderDetail,true);
						this.orderDetail = null;
						GetSaleSheetNo();
						break;
					//支付宝充值
					case ChildrenFrm.AliRecharge:
						this.dialogFrom(new FrmCaiYangAli(), true);
						break;
					//微信充值
					case ChildrenFrm.WeiXinRecharge:
						this.dialogFrom(new FrmCaiYangWeiXin(), true);
						break;
					//盘点工具
					case ChildrenFrm.PanDian:
						// The tool windows in this and the next two cases get the same context:
						// soft id, operator, branch, trade as a string, and key.
						var frmCheck = new MILELOR.Tools.FrmCheckNew(SysPara.softid, SysPara.operId,
							SysPara.BranchNo,
							MILELOR.Utility.Utils.ToStringEx(SysPara.Trade),
							 SysPara.Key);
						frmCheck.ShowDialog();
						break;
					//条码打印
					case ChildrenFrm.Barcode:
						var f = new FrmPrintbarCode(SysPara.softid, SysPara.operId,
							SysPara.BranchNo,
							MILELOR.Utility.Utils.ToStringEx(SysPara.Trade),
							 SysPara.Key);
						f.ShowDialog();
						break;
					//标签打印
					case ChildrenFrm.LabelCode:
						var c = new FrmPrintLabNew(SysPara.softid, SysPara.operId, SysPara.BranchNo,
							MILELOR.Utility.Utils.ToStringEx(SysPara.Trade), SysPara.Key);
						c.ShowDialog();
						break;
					//电子称打包
					case ChildrenFrm.Weight:
						// IsOpenPL selects the newer scale download form.
						if (SysPara.Instance.setupOpSet.IsOpenPL)
						{
							var fw = new FrmEbDownNew();
							fw.ShowDialog();
						}
						else
						{
							var fw = new FrmEbDown();
							fw.ShowDialog();
						}
						break;
					//交班记录查询
					case ChildrenFrm.DealOffQuery:
						using (FrmDealOffList frm = new FrmDealOffList())
						{
							bool flag = AuthOper.Authorized("AQ");
							if (!flag)
							{
								return;
							}
							frm.ShowDialog();
						}
						break;
					//会员商品取货
					case ChildrenFrm.FrmVipStorOut:

						if (SysPara.ServerDataClear)
						{
							MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
							break;
						}
						if (SysPara.Net)
						{
							var dc = BizUpdata.IsDataClear();
							if (dc != null)
							{
								if (dc.IsDataClear && dc.IsClearAll)
								{
									SysPara.ServerDataClear = true;
									SysPara.ServerDataClearMsg = dc.errMsg;
									MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
									break;
								}
							}
						}
						if (string.IsNullOrWhiteSpace(SysPara.DealNo))
						{
							MessageBoxEx.Show(this, "还未当班，不能商品取货！");
							break;
						}
						using (FrmVipStorOut frm = new FrmVipStorOut())
						{
							bool flag = AuthOper.Authorized("AX");
							if (!flag)
							{
								return;
							}
							frm.ShowDialog();
						}


						break;
					//会员商品暂存
					case ChildrenFrm.FrmVipStorIns:
						if (SysPara.ServerDataClear)
						{
							MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
							break;
						}
						if (SysPara.Net)
						{
							var dc = BizUpdata.IsDataClear();
							if (dc != null)
							{
								if (dc.IsDataClear && dc.IsClearAll)
								{
									SysPara.ServerDataClear = true;
									SysPara.ServerDataClearMsg = dc.errMsg;
									MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
									break;
								}
							}
						}
						if (string.IsNullOrWhiteSpace(SysPara.DealNo))
						{
							MessageBoxEx.Show(this, "还未当班，不能商品暂存！");
							break;
						}
						using (FrmVipStorInsNew frm = new FrmVipStorInsNew())
						{
							var flag = AuthOper.Authorized("AZ");

							if (!flag)
							{
								return;
							}
							frm.ShowDialog();
						}

						break;
					//实名制
					case ChildrenFrm.FrmIdCheck:
						// The dialog is given the current sheet number, and poison is replaced
						// only when it closes with OK.
						using (FrmIdentification frm = new FrmIdentification(this.sheetNo))
						{
							frm.TopMost = true;
							if (frm.ShowDialog() == DialogResult.OK)
							{
								poison = frm.posPoison;
							}
						}
						break;
					//小票找回
					case ChildrenFrm.FrmRetrive:
						using (FrmRetriveGoods frm = new FrmRetriveGoods())
						{
							frm.ShowDialog();
						}
						break;
					//商品订货
					case ChildrenFrm.FrmOrderGoods:
						// Set before any guard, so it stays true even when a guard below stops the
						// order.
						this.isClearNfc = true;
						if (SysPara.IsExercisePay)
						{
							MessageBoxEx.Show(this, "练习模式，不允许操作！");
							break;
						}
						if (SysPara.ServerDataClear)
						{
							MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
							break;
						}
						if (SysPara.Net)
						{
							var dc = BizUpdata.IsDataClear();
							if (dc != null)
							{
								if (dc.IsDataClear && dc.IsClearAll)
								{
									SysPara.ServerDataClear = true;
									SysPara.ServerDataClearMsg = dc.errMsg;
									MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
									break;
								}
							}
						}
						// Guard order: practice mode, data clear, "BC" permission, not in pickup,
						// no lines on sale, online. A denied permission returns; the others break
						// after a message.
						bool _BC = AuthOper.Authorized("BC");
						if (!_BC)
						{
							return;
						}
						if (this.sellWay == SellWay.取货)
						{
							MessageBoxEx.Show(this, "您正在取货，请结算商品后再订货！");
							break;
						}
						if (this.isSale())
						{
							MessageBoxEx.Show(this, "您正在销售，请结算商品后再订货！");
							break;
						}
						if (!SysPara.Net)
						{
							MessageBoxEx.Show(this, "断网模式下不能订货,请知悉！");
							break;
						}
						// Entering order mode fetches a new order sheet number only once. Choosing
						// the command again while already ordering changes nothing.
						if (this.sellWay != SellWay.订货)
						{
							this.sellWay = SellWay.订货;
							GetYDSheetNo();
							lblMianSheetno.Text = "订货单:";
							lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
						}
						break;
					//商品提货
					case ChildrenFrm.FrmPickUpGoods:
						if (SysPara.IsExercisePay)
						{
							MessageBoxEx.Show(this, "练习模式，不允许操作！");
							break;
						}
						if (SysPara.ServerDataClear)
						{
							MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
							break;
						}
						if (SysPara.Net)
						{
							var dc = BizUpdata.IsDataClear();
							if (dc != null)
							{
								if (dc.IsDataClear && dc.IsClearAll)
								{
									SysPara.ServerDataClear = true;
									SysPara.ServerDataClearMsg = dc.errMsg;
									MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
									break;
								}
							}
						}
						bool _BD = AuthOper.Authorized("BD");
						if (!_BD)
						{
							return;
						}
						if (string.IsNullOrWhiteSpace(SysPara.DealNo))
						{
							MessageBoxEx.Show(this, "还未当班，不能提货！");
							break;
						}
						if (this.isSale())
						{
							MessageBoxEx.Show(this, "您正在销售，请结算商品后再提货！");
							break;
						}
						if (!SysPara.Net)
						{
							MessageBoxEx.Show(this, "断网模式下不能提货,请知悉！");
							break;
						}
						// Pickup mode is set before the dialog opens and stays set if the dialog
						// returns OK without an edit.
						if (this.sellWay != SellWay.取货)
						{
							this.sellWay = SellWay.取货;
							lblMianSheetno.Text = "提货单:";
							lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
						}
						using (FrmPickUpGoods frm = new FrmPickUpGoods(this.sheetNo))
						{
							frm.TopMost = true;
							frm.AddOrderItem += new Action<List<pos_detail>, vip_infoResult, pos_masterorderResult>(AddOrderItem);
							if (frm.ShowDialog() == DialogResult.OK)
							{
								// An edited pickup turns back into an order: ydSheetNo takes the
								// dialog's origin sheet and the mode switches to 订货. Otherwise the
								// origin sheet is kept for the pickup. Both paths copy the
								// dialog's payList, and cancelling resets the sale.
								if (frm.isEdit)
								{
									//将生成订货单设置成准备订货状态
									ydSheetNo = frm.orgSheetNo;
									this.sellWay = SellWay.订货;
									lblMianSheetno.Text = "订货单:";
									UtilityHandler.SetText(lblSheetNo, ydSheetNo);
								}
								else
								{
									orgsheetNo = frm.orgSheetNo;
								}
								payList = frm.payList;
							}
							else
							{
								ResetSale();
							}
						}
						break;
					//商品换购
					case ChildrenFrm.FrmChangeGoods:
						if (SysPara.IsExercisePay)
						{
							MessageBoxEx.Show(this, "练习模式，不允许操作！");
							break;
						}
						if (SysPara.ServerDataClear)
						{
							MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
							break;
						}
						if (SysPara.Net)
						{
							var dc = BizUpdata.IsDataClear();
							if (dc != null)
							{
								if (dc.IsDataClear && dc.IsClearAll)
								{
									SysPara.ServerDataClear = true;
									SysPara.ServerDataClearMsg = dc.errMsg;
									MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
									break;
								}
							}
						}
						bool _BE = AuthOper.Authorized("BE");
						if (!_BE)
						{
							return;
						}
						if (string.IsNullOrWhiteSpace(SysPara.DealNo))
						{
							MessageBoxEx.Show(this, "还未当班，不能换购！");
							break;
						}
						if (this.sellWay == SellWay.取货)
						{
							MessageBoxEx.Show(this, "您正在取货，请结算商品后再换购！");
							break;
						}
						if (this.sellWay == SellWay.换购)
						{
							MessageBoxEx.Show(this, "您正在换购，请结算商品后再换购！");
							break;
						}
						// Lines on the sheet block the exchange only in forward-sale mode; pickup
						// and exchange modes were already refused above.
						if (this.isSale() && this.sellWay == SellWay.正向)
						{
							MessageBoxEx.Show(this, "您正在销售，请结算商品后再换购！");
							break;
						}
						using (FrmChangeGoods frm = new FrmChangeGoods(this.sheetNo, saleMan))
						{
							if (frm.ShowDialog() == DialogResult.OK)
							{
								if (this.sellWay != SellWay.换购)
								{
									this.sellWay = SellWay.换购;
									lblMianSheetno.Text = "换购单:";
									lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
								}
								// The member is looked up by exact member number. The JSON result
								// is read as a list and its first entry is used; each exchange
								// line then gets the member name before the member is attached to
								// the sale.
								if (!string.IsNullOrWhiteSpace(frm.OrgOrderVipNo))
								{
									vip_infoResult vip = null;
									BizVipInfo frmSaleSearch = new BizVipInfo();
									Result r = frmSaleSearch.Select(new SechParam { softid = SysPara.softid, querType = "vipNoEqual", querValue = frm.OrgOrderVipNo });
									if (r.bResult && r.oResult != null)
									{
										List<vip_infoResult> list = JsonHelp.ToObject<List<vip_infoResult>>(Utils.ToStringEx(r.oResult));
										if (list != null) vip = list.FirstOrDefault();
									}
									if (vip != null)
									{
										foreach (var v in frm.changeItem)
										{
											v.vip_name = vip.vip_name;
										}
										SetVipInfo(vip);
									}
								}
								// The exchange lines, total and origin sheet are copied into this
								// form for the payment step.
								this.cPosDetail = frm.changeItem;
								this.totalAmt = frm.totalAmt;
								this.orgsheetNo = frm.orgSheetNo;
							}
							else
							{

							}
						}
						break;
					//商品调价
					case ChildrenFrm.FrmChangePrice:
						if (SysPara.ServerDataClear)
						{
							MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
							break;
						}
						if (SysPara.Net)
						{
							var dc = BizUpdata.IsDataClear();
							if (dc != null)
							{
								if (dc.IsDataClear && dc.IsClearAll)
								{
									SysPara.ServerDataClear = true;
									SysPara.ServerDataClearMsg = dc.errMsg;
									MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
									break;
								}
							}
						}
						// Price adjustment is refused while lines are on the sale. After a
						// successful adjustment the cache is cleared and the sale reset, so new
						// prices are used.
						if (this.isSale())
						{
							MessageBoxEx.Show(this, "请结算完之后再进行商品调价！");
						}
						else
						{
							//为什么客户调价也要权限B，需要权限A是对基础资料修改后重新下载的权限
							bool BBflag = AuthOper.Authorized("BB");
							if (!BBflag)
							{
								return;
							}
							FrmAdjustPrice frm = new FrmAdjustPrice();
							if (frm.ShowDialog() == DialogResult.OK)
							{
								//清空缓存
								DataCache.DelCache("");
								ResetSale();
							}
						}
						break;
					//发卡售卡
					case ChildrenFrm.FrmNewGoods:
						// Permission "BJ" is checked before the data-clear guard. A denial breaks
						// instead of returning; both paths still reach finally.
						bool flag2 = AuthOper.Authorized("BJ");
						if (!flag2)
							break;
						if (SysPara.ServerDataClear)
						{
							MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
							break;
						}
						if (SysPara.Net)
						{
							var dc = BizUpdata.IsDataClear();
							if (dc != null)
							{
								if (dc.IsDataClear && dc.IsClearAll)
								{
									SysPara.ServerDataClear = true;
									SysPara.ServerDataClearMsg = dc.errMsg;
									MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
									break;
								}
							}
						}
						using (FrmNewGoods frm = new FrmNewGoods())
						{
							frm.ShowDialog();
						}
						break;
					//输入会员
					case ChildrenFrm.FrmInputVipNo:
						if (SysPara.ServerDataClear)
						{
							MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
							break;
						}
						if (SysPara.Net)
						{
							var dc = BizUpdata.IsDataClear();
							if (dc != null)
							{
								if (dc.IsDataClear && dc.IsClearAll)
								{
									SysPara.ServerDataClear = true;
									SysPara.ServerDataClearMsg = dc.errMsg;
									MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
									break;
								}
							}
						}
						// Quick member payment needs the member network, a forward sale with
						// lines, and pay way "200" enabled.
						if (!SysPara.VipNet)
						{
							MessageBoxEx.Show(this, "会员网络不通！！");
							break;
						}
						if (!this.isSale() || this.sellWay != SellWay.正向)
						{
							MessageBoxEx.Show(this, "请先销售！");
							break;
						}
						if (!BizCommon.GetPosPayWayIsUse("200"))
						{
							MessageBoxEx.Show(this, "未开启储值卡支付！");
							break;
						}
						using (FrmInputVipNo frm = new FrmInputVipNo())
						{
							frm.vipInfo = this.vipInfo;
							frm.GetVipPrice += new Action<vip_infoResult>(frm_GetVipNo);
							frm.SetVipInfo += new Action<vip_infoResult>(frm_SetVipNo);
							frm.ShowDialog();
							if (frm.DialogResult == DialogResult.OK)
							{
								// Once a member is confirmed, isFastVipPay is raised and the pay
								// button handler is called directly, starting payment without
								// another click.
								this.isFastVipPay = true;
								this.bntPay_Click(null, null);
							}
						}
						break;
					//交接班
					case ChildrenFrm.DealDown:
						using (FrmDealDown frm = new FrmDealDown())
						{
							if (frm.ShowDialog() == DialogResult.OK)
							{
								this.isShowDialog = frm.isShowDialog;
								// This path restarts through Application.Restart, not the
								// RestartApplication call used after shift-off.
								Application.Restart();
							}
						}
						break;
					//打印小票附带二维码发票
					case ChildrenFrm.PrintInvoinceQrCode:
						if (SysPara.Trade == PosTrade.发廊 || SysPara.Trade == PosTrade.倍升
						|| SysPara.Trade == PosTrade.母婴 || SysPara.Trade == PosTrade.大客户)
						{
							// For these four trades the flag and the label's visibility toggle
							// together, so the label always shows the current state; other trades
							// ignore the command.
							if (this.isPrintInvoinceQrCode)
								this.labPrintInvoiceQrCode.Visible = this.isPrintInvoinceQrCode = false;
							else
								this.labPrintInvoiceQrCode.Visible = this.isPrintInvoinceQrCode = true;
						}
						break;
					//第三方会员信息查询
					case ChildrenFrm.VipInfoDalneNia:
						if (BizSystem.IsEnableDalneNiaApi())
						{
							// The current third-party member data goes into the dialog and is
							// replaced only on OK.
							using (FrmVipInfoDalneNia frm = new FrmVipInfoDalneNia(this.vipinfo_DalneNia))
							{
								this.isListen = false;
								if (frm.ShowDialog() == DialogResult.OK)
								{
									this.vipinfo_DalneNia = frm.vipInfoDalneNia;
								}
							}
						}
						break;
					//备份脚本
					case ChildrenFrm.BSFunc:
						// A non-blank return value is an error message and is shown to the user.
						string err = BizCommon.OpenBSFunc();
						if (!string.IsNullOrWhiteSpace(err))
						{
							MessageBoxEx.Show(this, err);
						}
						break;
					//商品标记
					case ChildrenFrm.AddReMark:
						this.AddReMark();
						break;
					//进货入库
					case ChildrenFrm.BuyInBound:

						// These stock-in and stock-out cases check permission with
						// BizConfig.AllowOpen before any other guard. A denial returns without a
						// message.
						bool powerFlag = BizConfig.AllowOpen("BuyInbound");//是否有权限操作该功能
						if (!powerFlag)
							return;

						if (SysPara.IsExercisePay)
						{
							MessageBoxEx.Show(this, "练习模式，不允许操作！");
							break;
						}
						if (SysPara.ServerDataClear)
						{
							MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
							break;
						}
						if (SysPara.Net)
						{
							var dc = BizUpdata.IsDataClear();
							if (dc != null)
							{
								if (dc.IsDataClear && dc.IsClearAll)
								{
									SysPara.ServerDataClear = true;
									SysPara.ServerDataClearMsg = dc.errMsg;
									MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
									break;
								}
							}
						}

						using (FrmBuyInbound frm = new FrmBuyInbound())
						{
							frm.ShowDialog();
						}
						break;
					//进货出库
					case ChildrenFrm.BuyOutBound:
						bool powerFlagOut = BizConfig.AllowOpen("BuyOutbound");//是否有权限操作该功能
						if (!powerFlagOut)
							return;
						if (SysPara.IsExercisePay)
						{
							MessageBoxEx.Show(this, "练习模式，不允许操作！");
							break;
						}
						if (SysPara.ServerDataClear)
						{
							MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
							break;
						}
						if (SysPara.Net)
						{
							var dc = BizUpdata.IsDataClear();
							if (dc != null)
							{
								if (dc.IsDataClear && dc.IsClearAll)
								{
									SysPara.ServerDataClear = true;
									SysPara.ServerDataClearMsg = dc.errMsg;
									MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
									break;
								}
							}
						}

						using (FrmBuyOutbound frm = new FrmBuyOutbound())
						{
							frm.ShowDialog();
						}
						break;

					#region 扫码枪支付
					case ChildrenFrm.VPayOrder:
						// Scan-pay flow: a null result ends quietly, and only ret_code "1" counts
						// as paid. pay_amt is read as hundredths, so "1250" gives 12.50.
						VPayParam para = new VPayParam(0);
						PayResultNew result = vPayController.VPayOrder(para, SysPara.VPayInfo.bwPayVer);
						if (result == null) return;
						if (result.ret_code == "1") //支付成功
						{
							Decimal amt = Utils.ToDecimal(result.pay_amt) / 100M;
							string sheetNo003 = string.Empty;
							// A payment already settled against a sheet is only reported and is
							// not applied again.
							if (bizSale.ExistsVPay(out sheetNo003, result.order_no, amt))
							{
								MessageBoxEx.Show(this, "付款单号：" + result.order_no + "\r\n在销售单号:" + sheetNo003 + "已结账");
							}
							else
							{
								// If the payment is recorded but linked to another sheet, the user
								// must confirm, and the record is then moved to the current sheet.
								// A payment with no record is added first. Both paths end in
								// Pay(result).
								if (bizSale.ExistsVPaySheet(out sheetNo003, result.order_no, amt))
								{
									if (this.sheetNo != sheetNo003)
									{
										if (MessageBoxEx.ShowQuestion(this,
											"付款单号：" + result.order_no + "的销售单号:" + sheetNo003 + "和当前销售单号:" + sheetNo + "不匹配,是否继续？",
											MessageBoxButtons.YesNo,
											MessageBoxIcon.Question,
											MessageBoxDefaultButton.Button2) == DialogResult.No)
										{
											return;
										}
										//更新支付表中的付款单号信息
										bizSale.UpdateVpaySheet(this.sheetNo, result.order_no);
									}
								}
								else
								{
									DoAddVPayInfo(amt, result);
								}
								Pay(result);
							}

						}
						break;
					#endregion

					//打印日结单
					case ChildrenFrm.PrintZKM:
						// Printing the daily settlement is refused in practice mode.
						if (SysPara.IsExercisePay)
						{
							MessageBoxEx.Show(this, "练习模式，不允许操作！");
							break;
						}
						using (FrmPrintZKM frm = new FrmPrintZKM())
						{
							frm.ShowDialog();
						}
						break;
					case ChildrenFrm.DayReport:
						// The daily report needs the "DayPrint" permission from
						// BizConfig.AllowOpen.
						bool isAllow = BizConfig.AllowOpen("DayPrint");//是否有权限操作该功能（日结单打印）
						if (!isAllow)
							return;
						using (FrmDayReport frm = new FrmDayReport())
						{
							frm.ShowDialog();
						}
						break;
				}
			}
			catch (Exception ex)
			{
				// Errors from any case are logged under FrmMain2 and go no further.
				Log.WriteLog(typeof(FrmMain2), ex);
			}
			finally
			{
				//启用了快捷键进入交接班的图标
				if (SysPara.Instance.setupOpSet.IsCtrlHomeTray)
				{
					// The hook is created only once. If its constructor throws, the error is
					// ignored and actHook stays null, so the next call to this method tries again.
					if (this.actHook == null)
					{
						try
						{
							this.actHook = new UserActivityHook(false, true);
							this.actHook.KeyDown += new KeyEventHandler(this.actHook_KeyDown);
							IsKeyBoardHook = true;
						}
						catch
						{
						}
					}
				}
				else
				{
					// When the setting is off, the key handler is detached and the hook reference
					// dropped, so keys no longer reach actHook_KeyDown.
					if (this.actHook != null)
					{
						this.actHook.KeyDown -= new KeyEventHandler(this.actHook_KeyDown);
						IsKeyBoardHook = false;
						this.actHook = null;
					}
				}
			}
		}
	}
}
