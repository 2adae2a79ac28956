using System;
using System.Web;
using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.Utility;
using System.ServiceProcess;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;

namespace MILELOR.Mobile.BLL
{
    #region 平板验证客户端相关接口 
    /// <summary>
    /// Interface for the checkout tablet. Sales, deals, logs, stocktake and held orders are
    /// submitted in batches.
    /// </summary>
    public abstract class IAndroidShouYing
    {

        /// <summary>
        /// 检查新版本
        /// </summary>
        /// <param name="param">客户端软件</param>
        /// <returns></returns>
        public abstract Result SelectSale(biUpdata param);

        /// <summary>
        /// 前台销售
        /// </summary>
        /// <param name="param">验证数据模型</param>
        /// <returns></returns>
        public abstract Result QianTaiSaleAdd(List<QianTaiSaleParam> param, string key);

        /// <summary>
        /// 前台销售--根据通用模式
        /// </summary>
        /// <param name="models">验证数据模型</param>
        /// <returns></returns>
        public virtual Result QianTaiSaleAddByTY(List<QianTaiSaleParam> models, string key) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 会员销售--返利
        /// </summary>
        /// <param name="models">验证数据模型</param>
        /// <returns></returns>
        public abstract Result QianTaiVipSaleAdd(List<QianTaiSaleParam> models);

        /// <summary>
        /// 同步交易信息
        /// </summary>
        /// <param name="param">验证数据模型</param>
        /// <returns></returns>
        public abstract Result DealAdd(List<pos_t_deal_nowParam> param);

        /// <summary>
        /// 添加口令文件
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract SaveReturnResult PosAdd(List<posUpdata> param);

        /// <summary>
        /// 后台销售得盘点录入--第一步
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result PdAdd(List<pdUpdata> param);

        /// <summary>
        /// 查询口令编号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectPosMaxFlow(jhParam param);

        /// <summary>
        ///  添加口令文件日志
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result AddOperatorLog(List<pos_t_operator_logParam> param);

        /// <summary>
        ///  添加口令文件日志
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result AddSysOperatorLog(List<sys_t_operator_logParam> param);

        /// <summary>
        /// 前台销售挂单
        /// </summary>
        /// <param name="models">验证数据模型</param>
        /// <returns></returns>
        public abstract Result QianTaiGuaDanSaleAdd(QianTaiGuaDanSaleParam models);


        /// <summary>
        /// 前台销售挂单取出--更新状态
        /// </summary>
        /// <param name="up">验证数据模型</param>
        /// <returns></returns>
        public abstract Result QianTaiGuaDanSaleUpdate(QianTaiGuaDanSaleParam up);
    }
    #endregion
}
