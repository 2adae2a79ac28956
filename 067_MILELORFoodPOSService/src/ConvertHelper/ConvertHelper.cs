/*
 * Routes POS requests to the login, system and currency services. Each request is keyed first by a
 * query-model action and then by the parameter's business type. The generic IParam is mapped with
 * AutoMapper into the DTO that the chosen service expects. The service reply is wrapped as a
 * BizResult or PageQueryResult by the base-class converters. WebRequestQuery serves paged query
 * results and WebRequest serves execute-type results. Any action or business type not handled
 * returns null rather than a failed result, so callers must check for null.
 */
using MILELOR.Food.Model;
using MILELOR.Food.POS.Service.Login;
using MILELOR.Food.POS.ServiceModel.AutoMapperHelper;
using MILELOR.Food.POS.ServiceModel.Business.System.DTO_System;
using MILELOR.Food.POS.ServiceModel.Staff.DTO_Staff;
using MILELOR.Food.POS.Service.System;
using MILELOR.Food.POS.ServiceModel.Business.System.DTO_Currency;

namespace MILELOR.Food.POS.Service.ConvertHelper
{
    public class ConvertHelper : BaseConvertHelper
    {
        /// <summary>
        /// Shared static service instances are created once, when the class is first used, and
        /// every call reuses them.
        /// </summary>
        static LoginService loginService = new LoginService();
        static SystemService systemService = new SystemService();
        static CurrencyService currencyService = new CurrencyService();

        #region 查询
        /// <summary>
        /// 查询
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="action"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static PageQueryResult<T> WebRequestQuery<T>(pubQueryModel action, IParam param) where T : class
        {
            switch (action)
            {
                //系统
                case pubQueryModel.SysOper:
                    return SysOper<T>(param);
            }

            // Every action other than SysOper falls through to null.
            return null;
        }

        #endregion 查询

        #region 执行 仅用于调用接口发送出去执行

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="action"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static BizResult WebRequest(pubQueryModel action, IParam param)
        {
            switch (action)
            {
                //系统
                case pubQueryModel.SysExec:
                    return System(param);
            }

            // Every action other than SysExec falls through to null.
            return null;
        }

        //系统操作
        public static BizResult System(IParam param)
        {
            // Second-level dispatch on the business type handles only POS_SysValue and
            // POS_CurrencyTestNet.
            switch (param.bizType)
            {
                //系统 加载服务器端系统值
                case BizType.POS_SysValue:
                    return ConvertResult(systemService.GetSysValue(AutoMapperHelper.MapTo<IParam, SysValueDto>(param)));
                //货币 测试传输(前台->服务器)
                case BizType.POS_CurrencyTestNet:
                    return ConvertResult(currencyService.TestNet(AutoMapperHelper.MapTo<IParam, CurrencyTestNetDto>(param)));
                default: break;
            }
            // An unhandled business type returns null, not a failed BizResult.
            return null;
        }
        #endregion 执行 仅用于调用接口发送出去执行

        /*********************************************************/
        #region 系统功能

        private static PageQueryResult<T> SysOper<T>(IParam param) where T : class
        {
            switch (param.bizType)
            {
                //登录
                case BizType.POS_Login:
                    // The login reply, whose elements are LoginRep, is converted into a page
                    // result of the caller's element type T.
                    return ConvertPageQueryResults<T, LoginRep>(loginService.Login(AutoMapperHelper.MapTo<IParam, LoginDto>(param)));
            }
            // Business types other than POS_Login return null.
            return null;
        }

        #endregion 系统功能
    }
}
