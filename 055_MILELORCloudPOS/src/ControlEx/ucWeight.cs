/*
 * Hosts the weighing panel and manages its scale connection. Load resets reading state from
 * settings and opens the configured scale through the serial or the driver path, and ReLoad runs
 * Load again. FinishCom stops polling, waits for a read in progress and closes the open
 * connection. The file also stores values from the native weight callback, passes zero and tare
 * clicks to ScaleUtils and widens those buttons on wide screens for one scale type.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Device;
using MILELOR.Utility;

using System.Drawing;
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Text;

namespace MILELOR.Cloud.POS.ControlEx
{
	public partial class ucWeight : UserControl
	{
		/// <summary>
		/// Static, so shared by every instance: only the first control loaded in the process clears
		/// the labels and sets the unit captions.
		/// </summary>
		static bool isFirstLoad = true;
		/// <summary>
		/// Static lock, so FinishCom calls from any instance run one at a time.
		/// </summary>
		static object GetLockObjet = new object();
		public ucWeight()
		{
			InitializeComponent();
		}

		#region 窗口加载事件
		private void ucWegiht_Load(object sender, EventArgs e)
		{
			try
			{
				if (isFirstLoad)
				{
					lblWeight.Text = lblAmt.Text = lblPrice.Text = lblName.Text = "";

					isDouble = selScaleShow.IsDouWeight;
					ChangeLabelText(isDouble);
					isFirstLoad = false;
					obj = new bi_item();
				}
				EbName = selScaleShow.scalgeName;
				// When the scale is not shown on the main screen, loading stops before any reset
				// or open, except for the one name that is always opened.
				if (!selScaleShow.IsShowMain && EbName != "托利多Ariva-S") return;

				deckg = deAmt = dprice = 0;
				NetWeight = TareWeight = IsStable = AtZero = AtTare = 0;
				strstate = "";
				bstate = false;
				lastDeckg = 0;
				lblSetZero.Visible = ScaleUtils.EnableZero(EbName);
				labTare.Visible = ScaleUtils.EnableTare(EbName);

				// "4g" is the default; "10g" gives 0.01 kg. A value that is not a number makes
				// decimal.Parse throw, which is caught below, so no scale is opened.
				var minWeight = selScaleShow.MinAIWeight;
				if (string.IsNullOrEmpty(minWeight)) minWeight = "4g";
				var minWgNum = decimal.Parse(minWeight.Replace("g", ""));
				this.mind = minWgNum / 1000;

				oldkg = 0;
				isContinue = true;
				isConWeight = isAutoEnter = listening = isClose = false;
				// References are dropped here without closing; closing is FinishCom's job, so it
				// has to run before a reload.
				serialPort = null;
				sport = null;
				threadScale = null;
				switch (EbName)
				{
					case "麟罗ACS-PC":
					case "TCS-15系列收银一体机":
					case "TCS-150Ab":
					case "PBX-OS2X":
					case "大华ACS-A":
					case "力度一体机":
					case "PS1X":
					case "大华ACS-A30AB":
					case "建宇一体机":
					case "锐箭JKS-1010":
					case "锐箭ACS-A30":
					case "七华ACS-15":
					case "大华ACS-15Ab":
					case "大华TCS-300Ab":
						IntComEB();
						break;
					case "寺岗RM-5800":
					case "寺冈5800II":
					case "FreshWay-T":
					case "ACS-S313":
					case "容大AURORA-S1":
					case "容大AURORA-Y1":
					case "容大AURORA-Y2":
					case "ACS-S系列":
					case "PS1XD":
					case "PS1X6":
					case "PBX-OS2系列":
					case "顶尖PBX(OS2)":
					case "PS1X-New":
					case "LONGFLY ACS-C6":
					case "中崎MSART-A182":
					case "映拓-ENTOAM":
					case "PS1X-Old":
					case "佰伦斯PC秤":
					case "壹佳一C-P8W":
					case "托利多Ariva-S":
						IntDllEB();
						break;
					default:
						break;
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex);
			}
		}

		#endregion

		#region 改变重量、金额、单位显示项
		/// <summary>
		/// Sets the captions to jin or kg per unit; from the reading thread the change is queued to
		/// the UI thread.
		/// </summary>
		private void ChangeLabelText(bool bDouble)
		{
			if (this.InvokeRequired) this.BeginInvoke(new ThreadStart(() =>
			{
				if (bDouble) { lbl_weight.Text = "重量(斤)"; lbl_price.Text = "单价(元/斤)"; }
				else { lbl_weight.Text = "重量(kg)"; lbl_price.Text = "单价(元/kg)"; }
			}));
			else
			{
				if (bDouble) { lbl_weight.Text = "重量(斤)"; lbl_price.Text = "单价(元/斤)"; }
				else { lbl_weight.Text = "重量(kg)"; lbl_price.Text = "单价(元/kg)"; }
			}
		}
		#endregion

		#region 重新加载 ReLoad
		public void ReLoad()
		{
			try
			{
				ucWegiht_Load(null, null);
			}
			catch (Exception ex)
			{
				Log.Error(ex);
			}
		}
		#endregion

		#region 程序关闭时，关闭串口
		/// <summary>
		///程序关闭时，关闭串口
		/// </summary>
		public void FinishCom()
		{
			try
			{
				Monitor.Enter(GetLockObjet);
				// The polling loop ends after its current sleep; the thread is not joined here.
				isContinue = false;
				if (serialPort != null)
				{
					Log.Debug("触发关闭窗口事件");
					// Application.DoEvents keeps the message loop running while waiting, so queued
					// BeginInvoke updates can still finish.
					isClose = true;
					while (listening)
						Application.DoEvents();
					if (serialPort.IsOpen)
						serialPort.Close();
					serialPort = null;
					isClose = false;
					Log.Debug("关闭com");
				}

				// This else branch runs whenever sport is null, including right after a SerialPort
				// was closed above; the driver closes inside it are chosen by EbName.
				if (sport != null)
				{
					Log.Debug("触发关闭窗口事件");
					isClose = true;
					while (listening)
						Application.DoEvents();
					if (sport.IsOpen)
						sport.Close(false);
					sport = null;
					isClose = false;
					Log.Debug("关闭com");
				}
				else
				{
					isClose = true;
					while (listening)
						Application.DoEvents();

					if (EbName == "中崎MSART-A182")
					{
						if (!EBZhongQi.Disconnect())
						{
							Log.Debug("关闭窗口事件Disconnect失败！");
						}
					}
					if (EbName == "PBX-OS2系列")
					{
						EBPBXOS2New.__Close();
					}
					if (EbName == "顶尖PBX(OS2)")
					{
						EBPBXOS2.__Close();
					}
					if (EbName == "PS1XD" || EbName == "PS1X6" || EbName == "PS1X-New")
					{
						EBDingJianNew.closeport();
					}
					if (EbName == "容大AURORA-Y2" || EbName == "容大AURORA-S1" || EbName == "容大AURORA-Y1")
					{
						EBRongDa.pcbox_CloseComm();
					}
					if (EbName == "映拓-ENTOAM")
					{
						StringBuilder result = new StringBuilder(1024);
						EBYingTuo.pcs_close(result);
					}
					else if (EbName == "PS1X-Old")
					{
						if (EBDingJianPS1Old.IsOpen)
						{
							EBDingJianPS1Old.closeport();
							EBDingJianPS1Old.IsOpen = false;
						}
					}
					else if (EbName == "佰伦斯PC秤")
					{
						StringBuilder errMsg = new StringBuilder(512);

						if (EBBLS_PC.close_term_init(errMsg) == 0)
							Log.Debug("佰伦斯PC秤触发关闭窗口事件close_term_init 成功");
						else
							Log.Debug("佰伦斯PC秤触发关闭窗口事件close_term_init 关闭失败");
					}
					else if (EbName == "托利多Ariva-S")
					{
						EbMtArivaCom.Instance.MtArivaClose();
					}
					isClose = false;
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex);
			}
			finally
			{
				Monitor.Exit(GetLockObjet);
			}
		}

		#endregion

		#region 获取实秤返回重量
		/// <summary>
		/// Runs when native code calls the registered callback; the values are stored for the
		/// polling loop to read.
		/// </summary>
		private void GetWeightFun(int netWeight, int tareWeight, int isStable, int atZero, int atTare, int isOver)
		{
			NetWeight = netWeight;
			TareWeight = tareWeight;
			IsStable = isStable;
			AtZero = atZero;
			AtTare = atTare;
		}
		#endregion

		#region 归零
		private void lblSetZero_Click(object sender, EventArgs e)
		{
			var scaleName = selScaleShow.scalgeName;
			// For driver-based scales serialPort is null here.
			ScaleUtils.DoScaleZero(scaleName, serialPort);
		}
		#endregion
		#region 去皮
		private void labTare_Click(object sender, EventArgs e)
		{
			string scaleName = selScaleShow.scalgeName;
			string tmp = lblWeight.Text;
			// The tare value is the weight shown on the label; an empty label sends 0.
			decimal val = string.IsNullOrEmpty(tmp) ? 0 : UtilityHandler.ToDecimal(tmp);
			ScaleUtils.DoScaleTare(scaleName, serialPort, val);
		}
		#endregion
		private void ucWegiht_Resize(object sender, EventArgs e)
		{
			var scalgeName = selScaleShow.scalgeName;
			if (scalgeName == "顶尖PBX(OS2)") //水果店皮去归零换行
			{
				//获取改页面所显示的屏幕
				Screen scr = Screen.FromControl(this);
				//当前分辨率宽
				int screenWidth = scr.Bounds.Width;
				//当分辨率大于1024时 显示宽度会被收缩 将归零及皮去重置宽度
				if (screenWidth > 1024)
				{
					lblSetZero.Width = 80;
					labTare.Width = 80;
					// The 80-pixel labels sit 90 pixels from the right edge of the weight panel,
					// which leaves a 10-pixel margin.
					lblSetZero.Location = new System.Drawing.Point(this.pnlItemWeight.Width - 90, lblSetZero.Location.Y);
					labTare.Location = new System.Drawing.Point(this.pnlItemWeight.Width - 90, labTare.Location.Y);
				}
			}
		}
	}
}
