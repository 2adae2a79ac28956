namespace MILELOR.Cloud.POS
{
	using System;
	using MILELOR.Cloud.POS.ControlEx;
	using MILELOR.Colund.POS.BLL;
	using MILELOR.Cloud.POS.Model;
	using MILELOR.Cloud.POS.Pub;
	using MILELOR.Utility;

	public partial class FrmMain : FrmBase
	{
		public bool NetControl()
		{
			if (this.lblNet.Text == "联网")
			{
				this.lblNet.Text = "断网";
				SysPara.LostNet = true;
				SysPara.Net = false;
				return true;
			}
			bool flag;
			string oldNetText = this.lblNet.Text;
			bool oldLostNet = SysPara.LostNet;
			try
			{
				bool key = RunTimeout.RunTaskWithTimeout<bool>(new Func<bool>(this.TestBussNet), SysPara.LostNetTimeout);
				if (!key)
				{
					MessageBoxEx.Show("网络不佳或无法连接网络，无法进入联网模式！", "", false);
					flag = false;
					return flag;
				}
				else
				{
					var bizSysOper = new BizSysOper();
					UserInfo userInfo = new UserInfo();
					if (string.IsNullOrEmpty(SysPara.Key))
					{
						NetState netState = this.oldNet;
						if (netState != NetState.OldNetStop)
						{
							userInfo.iSoftid = new int?(SysPara.softid);
							userInfo.sIsfast = "0";
							userInfo.sUserId = SysPara.operId;
							userInfo.sUserPwd = SysPara.Pwd;
							this.lblNet.Text = "正在登录...";
							SysPara.LostNet = false;
							LoginUserResult loginUserResult = bizSysOper.LoginSvr(userInfo);
							if (loginUserResult.bResult)
							{
								SysPara.Net = true;
								SysPara.LostNet = false;
								SysPara.Key = loginUserResult.sKey;
								this.lblNet.Text = "联网";
								this.UpdateData();
								this.oldNet = NetState.NetOnLine;
							}
							else
							{
								this.lblNet.Text = "联网,未登录";
								SysPara.Net = true;
								SysPara.LostNet = false;
								this.bntConNet_Click(null, null);
							}
						}
						else
						{
							flag = false;
							return flag;
						}
					}
					else
					{
						SysPara.Net = true;
						SysPara.LostNet = false;
						this.lblNet.Text = "联网";
						this.UpdateData();
						this.oldNet = NetState.NetOnLine;
						flag = true;
						return flag;
					}
					flag = true;
				}
			}
			catch (Exception ex)
			{
				var exception = ex;
				Log.Error(exception);
				if (this.lblNet.Text == "正在登录...")
				{
					this.lblNet.Text = oldNetText;
					SysPara.LostNet = oldLostNet;
				}
				flag = false;
			}
			return flag;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
