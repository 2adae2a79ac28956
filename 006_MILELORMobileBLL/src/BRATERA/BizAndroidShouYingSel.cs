/*
 * Overrides the two QianTaiGuaDan operations of IAndroidShouYingSel so that each one throws
 * NotImplementedException instead of returning a Result.
 */
namespace MILELOR.Mobile.BLL.BRATERA
{
    using System;

    public class BizAndroidShouYingSel : IAndroidShouYingSel
    {
        /// <summary>
        /// Throws before reading param, so any input, null included, gives callers the exception
        /// rather than a Result.
        /// </summary>
        public override MILELOR.Mobile.Model.Result QianTaiGuaDanSaleUpdate(MILELOR.Mobile.Model.QianTaiGuaDanSelParam param)
        {
            throw new NotImplementedException("此版本无该接口");
        }

        public override MILELOR.Mobile.Model.Result DeleteQianTaiGuaDan(MILELOR.Mobile.Model.QianTaiGuaDanSelParam param)
        {
            throw new NotImplementedException("此版本无该接口");
        }
    }
}
