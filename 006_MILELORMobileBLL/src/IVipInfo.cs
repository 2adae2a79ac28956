using System;
using MILELOR.Mobile.Model;
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Security.Cryptography;

namespace MILELOR.Mobile.BLL
{
	/// <summary>
	/// Abstract contract: every operation returns a Result rather than throwing, so callers
	/// must inspect the Result for failure. Several lookups and sales take an extra string key
	/// beside the parameter object, and an implementation must accept it on each of those calls.
	/// </summary>
	public abstract class IVipInfo
	{
		/// <summary>
		/// 新增会员资料
		/// </summary>
		/// <param name="queryparam">实体参数</param>
		/// <returns></returns>
		public abstract Result Add(NewVipInfoParam param);
		/// <summary>
		/// 192.更新会员信息
		/// </summary>
		/// <param name="queryparam">实体参数</param>
		/// <returns></returns>
		public abstract Result Update(pos_t_vip_infoParam param);
		/// <summary>
		/// 查询会员资料
		/// </summary>
		/// <param name="queryparam">实体参数</param>
		/// <returns></returns>
		public abstract Result SelectVipInfo(SechParam param,string key);
		/// <summary>
		/// 精确查询会员资料
		/// </summary>
		public abstract Result ExactQueryVipInfo(SechParam param);
		/// <summary>
		/// 查询会员资料列表
		/// </summary>
		/// <param name="queryparam">实体参数</param>
		/// <returns></returns>
		public abstract Result SelectVipList(VipInfoListParam param);
		/// <summary>
		/// 查询会员等级列表
		/// </summary>
		/// <param name="queryparam">实体参数</param>
		/// <returns></returns>
		public abstract Result SelectVipTypeList(VipInfoListParam param);
		/// <summary>
		/// 192.会员充值
		/// </summary>
		/// <param name="queryparam">实体参数</param>
		/// <returns></returns>
		public abstract Result Viprecharge(posVipInfoParam param);

		/// <summary>
		/// 获取会员密码
		/// </summary>
		public abstract Result SelectVipPwd(VipSaleParam param,string key);
		/// <summary>
		/// 获取OpenID
		/// </summary>
		public abstract Result SelectOpenId(VipopenIDParam param);
		/// <summary>
		/// 会员消费、生产会员消费单
		/// </summary>
		public abstract Result VipSaleSheet(VipSaleParam param,string key);

        /// <summary>
        /// Same inputs as VipSaleSheet, including the key, but declared as a separate operation
        /// that also checks giveaways. Callers must pick one of the two, since both produce a
        /// consumption sheet for the same sale parameters.
        /// </summary>
        public abstract Result VipSaleSheetAndCheckGive(VipSaleParam param, string key);
		/// <summary>
		/// 获取会员消费的积分金额
		/// </summary>
		public abstract Result SelectZCAmt(posVipZCParam param);
		/// <summary>
		/// 会员消费进行制造积分
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public abstract Result VipChangeAmt(posVipZCParam param);


        /// <summary>
        /// 会员未支付存储订单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result VipNoPaySale(VipSaleParam param);
        /// <summary>
        /// 全场返券-获取会员返券列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result VipFullCouponList(VipFullCouponListParam param);
        /// <summary>
        /// 全场返券-销售单使用会员返券
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result VipFullCoupon(VipFullCouponParam param);
        /// <summary>
        /// 450  全场返券-获取会员权益
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result VipBenefits(VipFullCouponParam param);

       /// <summary>
        ///  VIP生日检查
       /// </summary>
       /// <param name="param"></param>
       /// <returns></returns>
       public virtual Result VipBirthFlag(VipSaleParam param) { throw new NotImplementedException("不存在此接口"); }

       /// <summary>
       /// 按条件获取首个会员卡号
       /// </summary>
       /// <param name="strWhere">条件，取值参数为@value</param>
       /// <param name="value">参数值</param>
       /// <returns></returns>
       protected string GetVipCardId(string strWhere, string value)
       {
           SqlParameter[] parameters = { new SqlParameter("@value", SqlDbType.VarChar, 100) };
           parameters[0].Value = value ?? string.Empty;
           return UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select top 1 card_id from pos_t_vip_info where " + strWhere, parameters));
       }
    }
}
