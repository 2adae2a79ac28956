using System;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
	/// <summary>
	/// Although the name starts with I, this is an abstract class, so a back end derives from it
	/// and overrides every member. Adding another abstract member stops every derived class
	/// compiling until it overrides it too. Most calls take one parameter object and return Result.
	/// QianTaiLogin returns LoginUserResult instead, and ExistVer takes nothing and returns a plain
	/// string.
	/// </summary>
	public abstract class IAndroidCashierLogin
	{
		/// <summary>
		/// Declared outside any region and without a summary. Like the other members, every
		/// concrete subclass must override it.
		/// </summary>
		public virtual MILELOR.Mobile.Model.Result GetTestChange(MILELOR.Mobile.Model.GetTestChangeParam param) { throw new NotImplementedException("不存在此接口"); }

		#region 获取分店列表
		/// <summary>
		/// 获取分店列表
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public virtual MILELOR.Mobile.Model.Result SelectBranchList(MILELOR.Mobile.Model.RParam param) { throw new NotImplementedException("不存在此接口"); }
		#endregion

		#region 验证服务点信息
		/// <summary>
		/// 验证服务点信息
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public virtual MILELOR.Mobile.Model.Result CheckServiceSite(MILELOR.Mobile.Model.AuthorizationCheckParam param) { throw new NotImplementedException("不存在此接口"); }
		#endregion

		#region 检查交易号
		/// <summary>
		/// 检查交易号
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public virtual MILELOR.Mobile.Model.Result CheckJH(MILELOR.Mobile.Model.jhParam param) { throw new NotImplementedException("不存在此接口"); }
		#endregion

		#region 取交易号
		/// <summary>
		/// 获取交易号
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public virtual MILELOR.Mobile.Model.Result SelectJH(MILELOR.Mobile.Model.jhParam param) { throw new NotImplementedException("不存在此接口"); }
		#endregion

		#region 更新交易号
		/// <summary>
		/// 更新交易号
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public virtual MILELOR.Mobile.Model.Result UpdateJH(MILELOR.Mobile.Model.jhParam param) { throw new NotImplementedException("不存在此接口"); }
		#endregion

		#region 前台登录验证
		/// <summary>
		/// 前台登录验证
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public virtual LoginUserResult QianTaiLogin(MILELOR.Mobile.Model.QianTaiLoginParam param) { throw new NotImplementedException("不存在此接口"); }
		#endregion

		#region 广告登录
		/// <summary>
		/// 广告登录
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public virtual MILELOR.Mobile.Model.Result GGLogin(MILELOR.Mobile.Model.GGParam param) { throw new NotImplementedException("不存在此接口"); }
		#endregion

		#region 获取收银机框切换的广告位信息
		/// <summary>
		/// 获取收银机框切换的广告位信息
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public virtual MILELOR.Mobile.Model.Result GetScreenList(MILELOR.Mobile.Model.GGParam param) { throw new NotImplementedException("不存在此接口"); }
		#endregion

		#region 绑定广告位
		/// <summary>
		/// 绑定广告位
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public virtual MILELOR.Mobile.Model.Result BindScreen(MILELOR.Mobile.Model.GGParam param) { throw new NotImplementedException("不存在此接口"); }
		#endregion

		#region 获取广告业务日期
		/// <summary>
		/// 获取广告业务日期
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public virtual MILELOR.Mobile.Model.Result SelectGG(MILELOR.Mobile.Model.GGParam param) { throw new NotImplementedException("不存在此接口"); }
		#endregion

		#region 广告状态
		/// <summary>
		/// 广告状态
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public virtual MILELOR.Mobile.Model.Result UpdateStatus(MILELOR.Mobile.Model.GGParam param) { throw new NotImplementedException("不存在此接口"); }
		#endregion

		#region 广告图片路径
		/// <summary>
		/// 广告图片路径
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public abstract MILELOR.Mobile.Model.Result UpdatePic(MILELOR.Mobile.Model.imageParam param);
		#endregion

		#region 查询广告图片路径
		/// <summary>
		/// 查询广告图片路径
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public abstract MILELOR.Mobile.Model.Result SelPicInfo(MILELOR.Mobile.Model.selImageParam param); 
		#endregion

		#region 删除
		/// <summary>
		/// Deletes an ad image entry. It takes its own delImageParam rather than the imageParam
		/// used by UpdatePic or the selImageParam used by SelPicInfo, so a change to one image
		/// call's parameters does not carry over to the others.
		/// </summary>
		public abstract MILELOR.Mobile.Model.Result DelPicInfo(MILELOR.Mobile.Model.delImageParam param); 
		#endregion

		#region 下载广告
		/// <summary>
		/// 下载广告
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public virtual MILELOR.Mobile.Model.Result DownAdMeta(MILELOR.Mobile.Model.GGParam param) { throw new NotImplementedException("不存在此接口"); }
		#endregion

		#region 获取此服务端ip信息
		/// <summary>
		/// 获取此服务端ip信息
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public virtual MILELOR.Mobile.Model.Result GetGGAddr(MILELOR.Mobile.Model.GGParam param) { throw new NotImplementedException("不存在此接口"); }
		#endregion

		#region 获取当前最新包的版本信息
        /// <summary>
        /// 获取当前最新包的版本信息
        /// </summary>
        /// <returns></returns>
        public virtual string ExistVer() { throw new NotImplementedException("不存在此接口"); }
		#endregion

		#region 记录操作日志
		/// <summary>
		/// 记录操作日志
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
        public virtual Result ExecOperatorLog(QianTaiLoginParam param) { throw new NotImplementedException("不存在此接口"); }
		#endregion
    }
}
