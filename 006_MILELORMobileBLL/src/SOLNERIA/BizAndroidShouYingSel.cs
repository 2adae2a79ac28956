/*
 * Supplies this edition's versions of the front-desk operations that submit and delete a pending
 * order. Neither has any logic: both override the inherited members only to throw
 * NotImplementedException, so a caller that reaches either one gets an exception and never a
 * Result.
 */
using System;
using System.Data.SqlClient;

using MILELOR.Utility;
using MILELOR.DBUtility;

using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.SOLNERIA
{
    public class BizAndroidShouYingSel :   IAndroidShouYingSel
    {


        /// <summary>
        /// 前台挂单提单统一接口
        /// 接口名称：QianTaiGuaDanSaleUpdate
        /// </summary>
        /// <param name="param">参数为挂单流水号</param>
        /// <returns></returns>
        public override Result QianTaiGuaDanSaleUpdate(QianTaiGuaDanSelParam param)
        {
            // The message tells the caller that this version has no such interface. The delete
            // operation below behaves the same way.
            throw new NotImplementedException("此版本无该接口");
        }

        /// <summary>
        /// 删除提单
        /// 接口名称：DeleteQianTaiGuaDan
        /// </summary>
        /// <param name="param">参数为挂单流水号</param>
        /// <returns></returns>
        public override Result DeleteQianTaiGuaDan(QianTaiGuaDanSelParam param)
        {
            throw new NotImplementedException("此版本无该接口");
        }


    }
}
