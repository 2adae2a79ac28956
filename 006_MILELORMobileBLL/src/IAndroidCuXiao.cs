using System;
using System.Collections.Generic;
using MILELOR.Mobile.Model;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL
{
	/// <summary>
	/// Promotion operations for the handheld terminals. Each store-specific class overrides all of
	/// them and reports the outcome in a Result.
	/// </summary>
	public abstract class IAndroidCuXiao
	{
        #region 打印促销查询

        /// <summary>
        /// 打印促销
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectCuXiaoInfo(SelectCuXiaoParam param);

        /// <summary>
        /// 打印改价促销
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result ChangeCuXiaoInfo(SelectCuXiaoParam param);

        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result Viprecharge(posVipInfoParam param);

        /// <summary>
        /// 会员充值赠送
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result VipRechargeGift(posVipInfoParam param);

        /// <summary>
        /// 查询特价
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectTeJia(SelectTeJiaParam param);
        #endregion

        #region 查询促销

        /// <summary>
        /// 查询促销接口
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectCuXiao(SelectCuXiaoTJParam param);

        #endregion

        #region 满减活动

        /// <summary>
        /// 满减活动
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectManJianCuXiao(SelectCuXiaoManJianParam param);

        #endregion

        #region 随机促销

        /// <summary>
        /// 随机促销
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SelectSuiJiCuXiao(SelectCuXiaoSuiJiParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 随机促销确认
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SaleSuiJiCuXiao(SuiJiCuXiaoParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 随机促销取消
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result CancelSuiJiCuXiao(SuiJiCuXiaoParam param) { throw new NotImplementedException("不存在此接口"); }

        #endregion

        #region 特价打印

        /// <summary>
        /// 特价打印查询[改价促销至少调用两次，打印结束后返回上传结果]
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SelItemZKPrintList(ItemDiscountParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 特价价格促销
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result UpItemZKPrintList(UpItemDiscountParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 折扣上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public virtual Result ZkAdd(List<zkUpdata> models) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 查询出折扣的类型单子
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SelZKMasterList(ItemDiscountParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 查询出折扣的类型单子商品明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SelZKDetailList(ItemDiscountParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 查询出折扣商品的条形信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SelZKDetailBarcodeList(ItemDiscountBarcodeParam param) { throw new NotImplementedException("不存在此接口"); }

        #endregion
    }

}
