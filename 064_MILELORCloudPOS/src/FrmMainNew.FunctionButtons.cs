/*
 * Part of the touch-screen main sales form: it turns scale readings into automatic item adds,
 * labels and dispatches the footer function buttons, shows pending and order counts, applies
 * trade-specific branding, and wires the sale card's events at startup. ChangeWeight and
 * Wegiht_State read the same AIItem candidate list and keep their own counters, so repeated
 * readings must arrive before anything is cleared or added. GetFunCGridStyle writes button
 * captions that btnAllFunC_Click later matches as text, so both switches must use the same
 * strings. Item clicks run through ItemInfo_ClickItemChange and itemInfo_ItemInfoChange into
 * SaleCard.AddSale, but only once a shift number is set.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
	public partial class FrmMainNew : FrmBase
	{
		/// <summary>
		/// Called once per scale reading, and acts only after several readings agree. The threshold
		/// is in kilograms: the default "4g" becomes 4 / 1000 = 0.004. At or below it, isStateZore
		/// counts up, and the fifth such call resets isnext, isWD and the counter. Above it, and
		/// only when bo is true, isWD counts up. The fifth such call can add the single candidate
		/// item, and isnext then blocks further adds until a low reading resets it.
		/// </summary>
		private void Wegiht_State(decimal deckg, bool bo)
		{
			if (this.pnlPYM.Visible)
			{
				return;
			}
			string minAIWeight = SysPara.Instance.SelScaleShow.MinAIWeight;
			if (string.IsNullOrEmpty(minAIWeight))
			{
				minAIWeight = "4g";
			}
			// Only a trailing "g" unit is stripped, so a setting such as "10g" parses to 10 and
			// becomes 0.010 kg.
			decimal num = decimal.Parse(minAIWeight.Replace("g", ""));
			decimal num2 = num / 1000m;
			Log.WriteDebug(string.Format("自动添加商品重量：{0} 最小识别重量:{1}", deckg, num2));
			if (deckg <= num2)
			{
				// The counter is checked before it is incremented, so starting from 0 the reset
				// happens on the fifth consecutive low reading.
				if (this.isStateZore > 3)
				{
					this.isnext = 0;
					this.isWD = 0;
					this.isStateZore = 0;
					Log.WriteDebug("是否换商品:" + this.isnext);
				}
				this.isStateZore++;
			}
			else if (bo)
			{
				if (this.isWD > 3)
				{
					// The add needs exactly one candidate, no add yet in this weighing (isnext 0),
					// and the auto-add setting switched on.
					if (this.AIItem.Count == 1 && this.isnext == 0 && SysPara.Instance.SelScaleShow.IsAIAddSale)
					{
						// A zero-priced candidate with item_flag "01" is not added while
						// IsShowMain is set; returning here also leaves isWD unchanged.
						if (this.AIItem.FirstOrDefault<UserItemNew>().sale_prc == 0m && this.AIItem.FirstOrDefault<UserItemNew>().itemInfo.item_flag == "01" && SysPara.Instance.SelScaleShow.IsShowMain)
						{
							return;
						}
						this.isnext++;
						Log.WriteDebug("自动添加商品");
						// Readings can arrive off the UI thread, so the add is marshalled through
						// Invoke. That path returns without incrementing isWD, while the direct
						// path falls through to the increment.
						if (base.InvokeRequired)
						{
							base.Invoke(new ThreadStart(delegate()
							{
								this.ItemInfo_ClickItemChange(this.AIItem.FirstOrDefault<UserItemNew>(), null);
							}));
							return;
						}
						this.ItemInfo_ClickItemChange(this.AIItem.FirstOrDefault<UserItemNew>(), null);
					}
				}
				this.isWD++;
			}
		}
		/// <summary>
		/// Handles a weight change. A low reading counts in isZore, and on the second and third
		/// consecutive low readings it clears the candidates and the AI display. The isclear flag
		/// limits that to once per empty-scale period. A real weight closes the pinyin keyboard
		/// and, while AIItem is empty, calls AI. Because ainum must not exceed 3, AI runs at most
		/// four times until a low reading resets ainum.
		/// </summary>
		public void ChangeWeight(decimal weight)
		{
			Log.WriteDebug("重量改变");
			Log.WriteDebug("AppExit:" + SysPara.AppExit);
			if (SysPara.AppExit)
			{
				return;
			}
			if (this.pnlPYM.Visible)
			{
				return;
			}
			string minAIWeight = SysPara.Instance.SelScaleShow.MinAIWeight;
			if (string.IsNullOrEmpty(minAIWeight))
			{
				minAIWeight = "4g";
			}
			decimal num = decimal.Parse(minAIWeight.Replace("g", ""));
			decimal num2 = num / 1000m;
			if (weight <= num2)
			{
				if (this.isZore > 0 && this.isZore < 3)
				{
					this.ainum = 0;
					Log.WriteDebug("重量为0,重新识别" + weight);
					if (!this.isclear)
					{
						this.AIItem.Clear();
						this.ClearAI();
						this.isclear = true;
					}
				}
				this.isZore++;
				return;
			}
			// Re-arms the clearing step, so the next empty scale clears the candidates again.
			this.isclear = false;
			this.keyboardPYM1.Visible = false;
			this.pnlPYM.Visible = false;
			this.keyboardPYM1.textBox1.Text = "";
			// Existing candidates are kept as they are; isZore is reset only after this check.
			if (this.AIItem.Count > 0)
			{
				return;
			}
			this.isZore = 0;
			if (this.ainum > 3)
			{
				return;
			}
			this.AI();
			this.ainum++;
		}
		public void AI()
		{
		}
		/// <summary>
		/// Speech runs as a background task, so the caller does not wait for the text to finish
		/// playing.
		/// </summary>
		private void DoTTSSpeak(string msg)
		{
			Task.Factory.StartNew(delegate()
			{
				BWWinTTSSDK.BWTTSSpeek(msg);
			});
		}
		/// <summary>
		/// Looks up each shortcut by its Use key and writes its text onto the matching button. A
		/// key with no entry leaves that button's label unchanged, and any exception is logged and
		/// ends the remaining updates.
		/// </summary>
		private void SetShutControl()
		{
			try
			{
				ShutItem shutItem = ShutData.ShutLst.Find((ShutItem p) => p.Use == "PYM");
				if (shutItem != null)
				{
					string text = this.ShutString(shutItem);
					this.btnPYM.HotKeyText = ((text == null) ? "" : text);
				}
				shutItem = ShutData.ShutLst.Find((ShutItem p) => p.Use == "ZoreCodeItem");
				if (shutItem != null)
				{
					string text2 = this.ShutString(shutItem);
					this.btnZoreCodeItem.HotKeyText = ((text2 == null) ? "" : text2);
				}
				shutItem = ShutData.ShutLst.Find((ShutItem p) => p.Use == "Discount");
				if (shutItem != null)
				{
					string text3 = this.ShutString(shutItem);
					this.btnDiscount.HotKeyText = ((text3 == null) ? "" : text3);
				}
				shutItem = ShutData.ShutLst.Find((ShutItem p) => p.Use == "ChangePrc");
				if (shutItem != null)
				{
					string text4 = this.ShutString(shutItem);
					this.btnChange.HotKeyText = ((text4 == null) ? "" : text4);
				}
				shutItem = ShutData.ShutLst.Find((ShutItem p) => p.Use == "SaveSale");
				if (shutItem != null)
				{
					string text5 = this.ShutString(shutItem);
					this.btnSaveSale.HotKeyText = ((text5 == null) ? "" : text5);
				}
				shutItem = ShutData.ShutLst.Find((ShutItem p) => p.Use == "Vip");
				if (shutItem != null)
				{
					string text6 = this.ShutString(shutItem);
					this.btnVip.HotKeyText = ((text6 == null) ? "" : text6);
				}
				shutItem = ShutData.ShutLst.Find((ShutItem p) => p.Use == "Give");
				if (shutItem != null)
				{
					string text7 = this.ShutString(shutItem);
					this.btnGive.HotKeyText = ((text7 == null) ? "" : text7);
				}
				shutItem = ShutData.ShutLst.Find((ShutItem p) => p.Use == "More");
				if (shutItem != null)
				{
					string text8 = this.ShutString(shutItem);
					this.btnMore.HotKeyText = ((text8 == null) ? "" : text8);
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(base.GetType(), ex);
			}
		}
		/// <summary>
		/// Builds the modifiers in the fixed order Ctrl, Alt, Shift, joined with "+", and then adds
		/// the key. For example, Ctrl and Shift with KeyCode "F5" give "Ctrl+Shift+F5", and no
		/// modifiers give just "F5".
		/// </summary>
		private string ShutString(ShutItem shutItem)
		{
			string text = string.Empty;
			if (shutItem.Ctrl)
			{
				text = "Ctrl";
			}
			if (shutItem.Alt)
			{
				if (string.IsNullOrEmpty(text))
				{
					text = "Alt";
				}
				else
				{
					text += "+Alt";
				}
			}
			if (shutItem.Shift)
			{
				if (string.IsNullOrEmpty(text))
				{
					text = "Shift";
				}
				else
				{
					text += "+Shift";
				}
			}
			if (string.IsNullOrEmpty(text))
			{
				text = shutItem.KeyCode;
			}
			else
			{
				text = text + "+" + shutItem.KeyCode;
			}
			return text;
		}
		private void StartScanCodeTask()
		{
		}
		/// <summary>
		/// Sets the window title by trade type; other trades keep the existing title.
		/// </summary>
		private void ShowBackImage()
		{
			if (SysPara.Trade == PosTrade.fash)
			{
				this.Text = "威云POS服装-触屏版";
				return;
			}
			if (SysPara.Trade == PosTrade.NZP)
			{
				this.Text = "威云POS农资-触屏版";
				// The farm-supply trade allows barcode input of up to 150 characters.
				this.txtBarcode.MaxLength = 150;
				return;
			}
			if (SysPara.Trade == PosTrade.ZHY)
			{
				this.Text = "智慧云-触屏版";
				return;
			}
			if (SysPara.Trade == PosTrade.DBB)
			{
				this.Text = "店宝贝-触屏版";
			}
		}
		/// <summary>
		/// Runs only when at least one configured function is marked shown. It hides the five fixed
		/// buttons and fills footer buttons from the shown entries, sorted by sortId descending.
		/// Buttons are walked in pnlFootBtn.Controls order, and num tracks the position: the first
		/// ButtonForImageEx is skipped, and the next five take list[0] to list[4]. With fewer than
		/// five shown entries, list[num - 2] throws, and the empty catch leaves the later buttons
		/// as they were. For example, three entries fill buttons two to four.
		/// </summary>
		private void GetFunCGridStyle()
		{
			try
			{
				if (SysPara.Instance.setupNewMainSet != null && SysPara.Instance.setupNewMainSet.MyFunCSet != null && SysPara.Instance.setupNewMainSet.MyFunCSet.FindAll((FunCSet t) => t.isShow).Count > 0)
				{
					this.HideFunCStyle();
					int num = 1;
					List<FunCSet> list = (from t in SysPara.Instance.setupNewMainSet.MyFunCSet.FindAll((FunCSet t) => t.isShow)
					orderby t.sortId descending
					select t).ToList<FunCSet>();
					foreach (object current in this.pnlFootBtn.Controls)
					{
						if (current is ButtonForImageEx)
						{
							if (num == 7)
							{
								break;
							}
							if (num == 1)
							{
								num++;
							}
							else
							{
								FunCSet funCSet = list[num - 2];
								(current as ButtonForImageEx).Visible = true;
								(current as ButtonForImageEx).ButtonText = funCSet.funCName;
								(current as ButtonForImageEx).HotKeyText = funCSet.funCHotKey;
								// Picks the image by caption. Names not listed here keep the
								// button's previous image.
								switch (funCSet.funCName.Trim())
								{
								case "折扣":
									(current as ButtonForImageEx).BackImage = Resources.折扣2;
									break;
								case "改价":
									(current as ButtonForImageEx).BackImage = Resources.改价1;
									break;
								case "挂单":
									(current as ButtonForImageEx).BackImage = Resources.挂单1;
									break;
								case "会员":
									(current as ButtonForImageEx).BackImage = Resources.会员1;
									break;
								case "赠送":
									(current as ButtonForImageEx).BackImage = Resources.赠送;
									break;
								case "当班":
									// The caption switches to "交班" once a shift number exists, so
									// btnAllFunC_Click opens DealOff instead of DealNow.
									if (string.IsNullOrWhiteSpace(SysPara.DealNo))
									{
										(current as ButtonForImageEx).ButtonText = "当班";
									}
									else
									{
										(current as ButtonForImageEx).ButtonText = "交班";
									}
									(current as ButtonForImageEx).BackImage = Resources.交班;
									break;
								case "重开单":
									(current as ButtonForImageEx).BackImage = Resources.重开单;
									break;
								case "开钱箱":
									(current as ButtonForImageEx).BackImage = Resources.开钱箱;
									break;
								case "按单退货":
									(current as ButtonForImageEx).BackImage = Resources.按单退货1;
									break;
								case "商品退货":
									// Under the NZP sell way the return caption is kept; otherwise
									// the button reads "销售商品". Both captions open FrmReturn.
									if (sellWay == SellWay.NZP)
									{
										(current as ButtonForImageEx).ButtonText = "商品退货";
										(current as ButtonForImageEx).BackImage = Resources.商品退货;
									}
									else
									{
										(current as ButtonForImageEx).ButtonText = "销售商品";
										(current as ButtonForImageEx).BackImage = Resources.销售商品;
									}
									break;
								case "礼券发行":
									(current as ButtonForImageEx).BackImage = Resources.礼券发行;
									break;
								case "销售查询":
									(current as ButtonForImageEx).BackImage = Resources.销售查询1;
									break;
								case "商品暂存":
									(current as ButtonForImageEx).BackImage = Resources.商品暂存;
									break;
								case "商品取货":
									(current as ButtonForImageEx).BackImage = Resources.商品取货;
									break;
								// "删除" reuses the return image.
								case "删除":
									(current as ButtonForImageEx).BackImage = Resources.商品退货;
									break;
								case "会员查询":
									(current as ButtonForImageEx).BackImage = Resources.会员查询;
									break;
								}
								num++;
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Hides the five fixed buttons; their functions stay reachable through the configured
		/// footer buttons.
		/// </summary>
		private void HideFunCStyle()
		{
			try
			{
				this.btnDiscount.Visible = false;
				this.btnChange.Visible = false;
				this.btnSaveSale.Visible = false;
				this.btnVip.Visible = false;
				this.btnGive.Visible = false;
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Dispatches on the button's visible caption, which must match the captions written by
		/// GetFunCGridStyle. Five captions call the fixed buttons' handlers, and "删除" deletes
		/// through SaleCard. The rest pick a child form that is opened afterwards. An unmatched
		/// caption does nothing, and errors are logged and shown to the user.
		/// </summary>
		private void btnAllFunC_Click(object sender, EventArgs e)
		{
			try
			{
				ButtonForImageEx buttonForImageEx = (ButtonForImageEx)sender;
				ChildrenFrm childrenFrm = ChildrenFrm.None;
				switch (buttonForImageEx.ButtonText.Trim())
				{
				case "折扣":
					this.btnDiscount_Click(sender, e);
					break;
				case "改价":
					this.btnChange_Click(sender, e);
					break;
				case "挂单":
					this.btnSaveSale_Click(sender, e);
					break;
				case "会员":
					this.btnVip_Click(sender, e);
					break;
				case "赠送":
					this.btnGive_Click(sender, e);
					break;
				case "当班":
					childrenFrm = ChildrenFrm.DealNow;
					break;
				case "交班":
					childrenFrm = ChildrenFrm.DealOff;
					break;
				case "重开单":
					childrenFrm = ChildrenFrm.ResetSale;
					break;
				case "开钱箱":
					childrenFrm = ChildrenFrm.OpenMoenyBox;
					break;
				case "按单退货":
					childrenFrm = ChildrenFrm.FrmReturnGoods;
					break;
				case "商品退货":
					childrenFrm = ChildrenFrm.FrmReturn;
					break;
				case "销售商品":
					childrenFrm = ChildrenFrm.FrmReturn;
					break;
				case "礼券发行":
					childrenFrm = ChildrenFrm.FrmLqPublic;
					break;
				case "销售查询":
					childrenFrm = ChildrenFrm.FrmSlae;
					break;
				case "商品暂存":
					childrenFrm = ChildrenFrm.FrmVipStorIns;
					break;
				case "商品取货":
					childrenFrm = ChildrenFrm.FrmVipStorOut;
					break;
				case "删除":
					this.SaleCard.Delete();
					break;
				case "会员查询":
					childrenFrm = ChildrenFrm.FrmVipQuery;
					break;
				}
				if (childrenFrm != ChildrenFrm.None)
				{
					this.ShowMoreFrm(childrenFrm);
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(base.GetType(), ex);
				this.ShowMsgEx(ex.Message);
			}
		}
		/// <summary>
		/// The lock serialises callers. Each count is fetched only when the network flag and its
		/// own setting are both on, so offline the panel is hidden. For example, counts 2 and 5
		/// give "挂: 2  订: 5". With only the order count enabled, the text starts with two spaces.
		/// </summary>
		private void SaveSaleCount()
		{
			try
			{
				lock (obj)
				{
					string text = string.Empty;
					if (SysPara.Net && SysPara.Instance.setupOpSet.IsShowOrderNum)
					{
						int fetchCount = this.bizSale.GetFetchCount();
						text = "挂: " + fetchCount;
					}
					if (SysPara.Net && SysPara.Instance.setupOpSet.IsShowSaleOrderNum)
					{
						int orderCount = this.bizSale.GetOrderCount();
						text = text + "  订: " + orderCount;
					}
					if (!string.IsNullOrWhiteSpace(text))
					{
						if (base.InvokeRequired)
						{
							base.Invoke(new ThreadStart(delegate()
							{
								this.pnlOrder.Visible = true;
								this.lblOrder.Text = text;
							}));
						}
						else
						{
							this.pnlOrder.Visible = true;
							this.lblOrder.Text = text;
						}
					}
					else if (base.InvokeRequired)
					{
						base.Invoke(new ThreadStart(delegate()
						{
							this.pnlOrder.Visible = false;
						}));
					}
					else
					{
						this.pnlOrder.Visible = false;
					}
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(base.GetType(), ex);
			}
		}
		/// <summary>
		/// Refreshes the counts every 60 seconds and never returns, so it blocks whichever thread
		/// runs it.
		/// </summary>
		private void TestGetOrder()
		{
			while (true)
			{
				this.SaveSaleCount();
				Thread.Sleep(60000);
			}
		}
		/// <summary>
		/// Warns when the account expires in fewer than 5 whole days. TimeSpan.Days truncates, and
		/// the message shows days + 1: 2.5 days left gives Days 2 and shows 3. A past date gives a
		/// negative count, which also triggers the warning. An empty or unparsable date shows
		/// nothing.
		/// </summary>
		private void ShowMsg(string vaildDate)
		{
			if (!string.IsNullOrEmpty(vaildDate))
			{
				DateTime? dateTime = UtilityHandler.ToDateTime(vaildDate, null);
				if (dateTime.HasValue)
				{
					TimeSpan? timeSpan = dateTime - DateTime.Now;
					int days = timeSpan.Value.Days;
					if (days < 5)
					{
						string text = string.Format("您的企业账户[{0}]机构编号[{1}]离过期还有{2}天，请及时联系供应商续费！", SysPara.softid, SysPara.BranchNo, days + 1);
						MessageBoxEx.Show(text, MessageBoxButtons.OK);
						return;
					}
				}
			}
		}
		/// <summary>
		/// Picks the logo and icon by trade type. Only the fallback branch shows the company name
		/// label.
		/// </summary>
		private void LoadCompanyInfo()
		{
			try
			{
				if (SysPara.Trade == PosTrade.fashls)
				{
					this.picLog.BackgroundImage = Resources.head2;
					base.Icon = Resources.LogoLS;
				}
				else if (SysPara.Trade == PosTrade.fash)
				{
					this.picLog.BackgroundImage = Resources.clothlog;
					base.Icon = Resources.logoFZ;
				}
				else if (SysPara.Trade == PosTrade.NZP)
				{
					this.picLog.BackgroundImage = Resources.farmlognew;
					base.Icon = Resources.LogoNZ;
				}
				else if (SysPara.Trade == PosTrade.ZHY)
				{
					this.picLog.BackgroundImage = Resources.zhysale;
					base.Icon = Resources.zhylogo;
					this.lblMsg.Text = "";
					this.lblCompanyName.Visible = false;
				}
				else if (SysPara.Trade == PosTrade.DBB)
				{
					this.picLog.BackgroundImage = Resources.dBabysale;
					base.Icon = Resources.dBaby;
					this.lblMsg.Text = "";
					this.lblCompanyName.Visible = false;
				}
				else
				{
					this.lblCompanyName.Visible = true;
					this.lblCompanyName.Text = SysPara.Company.Inc;
				}
				// In OEM mode, a "<ProName>.png" file in the application folder replaces whichever
				// logo was chosen above.
				if (SysPara.Oem)
				{
					string path = Path.Combine(Xml.AppPath, SysPara.Company.ProName + ".png");
					if (File.Exists(path))
					{
						this.picLog.BackgroundImage = Image.FromFile(path);
					}
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(typeof(FrmMainNew), ex);
			}
		}
		private void ShowUpInfo()
		{
			try
			{
				// Shows the release notes only when "upInfo<version>.html" exists, resolved
				// against the current directory.
				string text = BizUpdateApp.BizGetLocalVer();
				if (File.Exists("upInfo" + text + ".html"))
				{
					using (FrmUpMsg frmUpMsg = new FrmUpMsg(text))
					{
						if (!frmUpMsg.IsDisposed)
						{
							frmUpMsg.ShowDialog();
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(typeof(FrmMainNew), ex);
			}
		}
		/// <summary>
		/// Hooks the item panel and sale card events to this form. ResetSale is subscribed through
		/// both StaticDelegate and SaleCard, so either source resets the sale. The method ends by
		/// resetting the sale and labelling the shortcuts.
		/// </summary>
		private void InitializeData()
		{
			this.pnlItemDetail.ItemInfoChange += new Action<object, EventArgs>(this.ItemInfo_ClickItemChange);
			this.pnlItemDetail.EnterChange += new Action<object, EventArgs>(this.itemInfo_EnterChange);
			this.lbljh.Text = string.Format("机号：{0}", SysPara.Jh);
			// The software name comes from system parameter 1009, followed by the branch name in
			// brackets.
			this.lblSoftName.Text = BizSysParam.GetValue(Utils.ToStringEx(1009, false)) + " [" + BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "]";
			this.uSaleCardHead1.SaleMan = (this.saleManId = BizSysOper.GetSaleManName(SysPara.operId));
			this.userItemCls1.uItemList = this.pnlItemDetail;
			this.userItemCls1.LoadCls(new bi_clsparam
			{
				parentNo = "0",
				pageIndex = 1
			});
			this.SaleCard.Frm = this;
			this.SaleCard.ucpnlWegiht = this.ucpnlWegiht;
			this.SaleCard.SaleMan += new Action<string>(this.SetSaleMan);
			this.SaleCard.StateMsg += new Action<string>(this.StateMsg);
			this.SaleCard.ShowMsg += new Action<string>(this.ShowMsgEx);
			StaticDelegate.ResetSale += new Action<int>(this.ResetSale);
			this.SaleCard.ResetSale += new Action<int>(this.ResetSale);
			this.SaleCard.KD += new Action<object, KeyEventArgs>(this.FrmMainNew_KeyDown);
			this.SaleCard.OnTotalAmtQtyChange += new Action(this.SaleCard_OnTotalAmtQtyChange);
			this.pnlItemDetail.KD += new Action<object, KeyEventArgs>(this.FrmMainNew_KeyDown);
			if (SysPara.Instance.setupOpSet.IsSetNumFor1)
			{
				this.SaleCard.pnlJS.Visible = true;
			}
			this.uSaleCardHead1.ReMark_Click += new Action<object, EventArgs>(this.picReMark_Click);
			this.tmrNow.Enabled = false;
			this.tmrNow.Start();
			this.ResetSale(0);
			this.SetShutControl();
		}
		/// <summary>
		/// Each timer is stopped before it is reconfigured, so calling this again applies the
		/// current settings. The download interval is in minutes: 30 gives 30 * 60 * 1000 =
		/// 1,800,000 ms. The shop-order interval is in seconds.
		/// </summary>
		private void LoadAutoLoadTimer()
		{
			this.tmrAutoDownload.Stop();
			if (BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoDownload)
			{
				this.tmrAutoDownload.Interval = BizTimeLoadInstance.Instance.setupSet.setupOpSet.AutoDownloadNum * 60 * 1000;
				this.tmrAutoDownload.Start();
			}
			this.tmrGetShopOrder.Stop();
			// Shop-order polling also starts when only a sound path is configured.
			if (BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify || !string.IsNullOrWhiteSpace(BizTimeLoadInstance.Instance.setupSet.setupOpSet.SoundPath))
			{
				this.tmrGetShopOrder.Interval = 1000 * BizTimeLoadInstance.Instance.setupSet.setupOpSet.ShopTime;
				this.tmrGetShopOrder.Start();
			}
			this.tmrGetXCXOrder.Stop();
			if (SysPara.Instance.setupOpSet.IsGetXCXOrder)
			{
				this.tmrGetXCXOrder.Start();
			}
		}
		private void OperGrant()
		{
		}
		private void itemInfo_EnterChange(object sender, EventArgs e)
		{
			this.SetItemMsg(((UserItemNew)sender).itemInfo, ((UserItemNew)sender).unit_type, ((UserItemNew)sender).sale_prc);
		}
		/// <summary>
		/// For unit type "B", the big-unit barcode is shown. The price is formatted to two
		/// decimals, so 3.5 shows as "3.50".
		/// </summary>
		private void SetItemMsg(bi_item item, string unitType, decimal salePrc)
		{
			string item_name = item.item_name;
			string item_barcode = item.item_barcode;
			if (unitType == "B")
			{
				item_barcode = item.big_barcode;
			}
			this.lblMsg.Text = string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", item_name, item_barcode, salePrc.ToString("F2"));
		}
		private void ShowMsgEx(string msg)
		{
			MessageBoxEx.Show(this, msg, "", false);
		}
		private void StateMsg(string msg)
		{
			this.lblMsg.Text = msg;
		}
		private void SetSaleMan(string _SaleMan)
		{
			this.SaleMan = _SaleMan;
		}
		private void MianSaleMan(string name)
		{
			this.saleManId = name;
		}
		/// <summary>
		/// With real-time query on, the barcode box is cleared before the clicked item is added as
		/// a click.
		/// </summary>
		private void ItemInfo_ClickItemChange(object sender, EventArgs e)
		{
			if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
			{
				this.txtBarcode.Text = "";
			}
			this.itemInfo_ItemInfoChange(sender, e, true, "", "", 0, "", false);
		}
		/// <summary>
		/// An item can be added only during a shift: with no shift number the DealNow form opens
		/// first, and if still none is set nothing is added. The form's sale state is copied onto
		/// SaleCard before AddSale so the line uses the current sell way, member and sheet.
		/// </summary>
		private void itemInfo_ItemInfoChange(object sender, EventArgs e, bool isClick = true, string searchKey = "", string tmpKey = "", int scanSource = 0, string barCodeMsg = "", bool IsScanAmt = false)
		{
			if (string.IsNullOrWhiteSpace(SysPara.DealNo))
			{
				this.ShowMoreFrm(ChildrenFrm.DealNow);
				if (string.IsNullOrWhiteSpace(SysPara.DealNo))
				{
					return;
				}
			}
			this.SaleCard.isNoPayRet = this.isNoPayRet;
			this.SaleCard.sellWay = sellWay;
			this.SaleCard.vipType = this.vipType;
			this.SaleCard.isIntegral = this.isIntegral;
			this.SaleCard.vipInfo = this.vipInfo;
			this.SaleCard.sheetNo = this.sheetNo;
			string text;
			this.SaleCard.AddSale(sender, out text, e, isClick, searchKey, tmpKey, scanSource, barCodeMsg, IsScanAmt);
			// After the add, the pinyin keyboard closes when auto-close is checked. If it stays
			// open and "clear" is checked, its text is emptied and refocused for the next search.
			if (this.pnlPYM.Visible && this.keyboardPYM1.chkIsAutoClose.Checked)
			{
				this.pnlPYM.Visible = false;
				this.keyboardPYM1.Visible = false;
				this.keyboardPYM1.textBox1.Text = "";
			}
			if (this.pnlPYM.Visible && this.keyboardPYM1.chkIsClear.Checked)
			{
				this.keyboardPYM1.textBox1.Focus();
				this.keyboardPYM1.textBox1.Text = "";
			}
		}
		/// <summary>
		/// The Tag records the current link state as text beside the icon.
		/// </summary>
		private void ShowNetState(bool isLink = true)
		{
			if (isLink)
			{
				this.picNet.BackgroundImage = Resources.信号;
				this.picNet.Tag = "联网";
			}
			else
			{
				this.picNet.BackgroundImage = Resources.断开信号;
				this.picNet.Tag = "断网";
			}
			this.picChangeWin.Update();
		}
	}
}
