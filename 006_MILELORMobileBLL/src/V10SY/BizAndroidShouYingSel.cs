/*
 * Overrides the two held-order operations of IAndroidShouYingSel so that each of them throws
 * NotImplementedException with a message saying this version has no such interface, and neither
 * one touches the database.
 */
using System;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using System.Data.SqlTypes;

namespace MILELOR.Mobile.BLL.V10SY
{
    public class BizAndroidShouYingSel : IAndroidShouYingSel
    {
        public override Result QianTaiGuaDanSaleUpdate(QianTaiGuaDanSelParam param)
        {
            throw new NotImplementedException("此版本无该接口");
        }

        public override Result DeleteQianTaiGuaDan(QianTaiGuaDanSelParam param)
        {
            throw new NotImplementedException("此版本无该接口");
        }
    }
}
