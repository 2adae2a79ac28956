/*
 * Exposes a service whose Request method gets a command for the given pubQueryModel and runs it on
 * the criteria string; Test echoes its input. Before dispatch it ensures a shared SQL-URL delegate
 * is set and raises the static ISaliSrv flag, and any exception is logged and its message returned
 * instead of thrown.
 */
using System;
using System.ServiceModel.Activation;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.Srv.BLL;
using MILELOR.Utility;
using MILELOR.Food.BLL;
using MILELOR.Food.BLL.Token;
using MILELOR.Food.Model.Static;



namespace MILELOR.Food.Services
{
    /// <summary>
    ///     <para>名称：MILELOR.Food.Services.Service</para>
    ///		<para>功能：Wcf 服务处理类</para>
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class Service : IService
    {
        /// <summary>
        /// One SrvCommand per Service instance supplies the command for every Request call.
        /// </summary>
        SrvCommand srvCmd = new SrvCommand();
        /// <summary>
        /// 请求中间件
        /// </summary>
        /// <param name="action"></param>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public string Request(pubQueryModel action, string criteria)
        {
            string result = string.Empty;
            #region
            try
            {
                // The delegate is built only while still null, so the first call installs it and
                // later calls reuse it.
                if (PubConstant._DTGetSqlUrl == null)
                {
                    PubConstant._DTGetSqlUrl = new PubConstant.DTGetSqlUrl((new BizToken().DTGetSqlUrl));
                }

                StaticModel.ISaliSrv = true;

                result = srvCmd.GetInstance(action).Run(criteria);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(Service), e);
                result = e.Message;
            }

            #endregion
            return result;
        }


        public string Test(string sinput)
        {
            return sinput;
        }
    }
}
