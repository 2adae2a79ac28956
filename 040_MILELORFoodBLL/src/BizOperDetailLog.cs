/*
 * Writes operation log records through a data-access object picked on each call by the
 * StaticModel.ISaliSrv flag. The outcome comes back as a BizResult instead of an exception
 * escaping to the caller.
 */
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;

namespace MILELOR.Food.BLL
{
    using MILELOR.Food.DAL.ZalmeRia;
    using MILELOR.Food.DAL.System;
    using global::System;

    /// <summary>
    /// 操作日志
    /// </summary>
    public class BizOperDetailLog : IBase<pos_log, BizResult>
    {
        /// <summary>
        /// A new data-access object is built on every read of this property: the ZalmeRia
        /// implementation when ISaliSrv is true, otherwise the System one, so a change to the flag
        /// applies from the next call.
        /// </summary>
        protected IOperDetailLog OperDetailLog
        {
            get
            {
                if (StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.OperDetailLog();
                }
                else
                {
                    return new MILELOR.Food.DAL.System.OperDetailLog();
                }

            }
        }

        public override BizResult Insert(pos_log condition)
        {
            BizResult bizResult = new BizResult();
            try
            {
                OperDetailLog.Insert(condition);
                bizResult.bResult = true;
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
            }
            return bizResult;
        }
    }
}
