/*
 * Exposes TDStructure records through the IBase contract. GetPageLst is the only member that does
 * work: it fetches by softid and ReportType from Manager.TDInfo in this process, without any
 * ISaliSrv check. The other four overrides throw NotImplementedException.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.TDPrintModel;
using MILELOR.Utility;
using MILELOR.Food.Model.Static;
using MILELOR.SrvProxy;

namespace MILELOR.Food.BLL
{
    /// <summary>
    /// 单据格式定制
    /// </summary>
    public class BizTDInfo:IBase<TDStructure, BizResult>
    {
        #region 1,Approve
        public override BizResult Approve(TDStructure condition)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 2,Delete
        public override BizResult Delete(TDStructure condition)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 3,GetPageLst
        /// <summary>
        /// 无此业务类型代码
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult<TDStructure> GetPageLst(TDStructure condition)
        {
            PageQueryResult<TDStructure> result = new PageQueryResult<TDStructure>();
            try
            {
                // The whole list comes back at once in LstResult; no page size is set, so the
                // result carries no paging information.
                result.LstResult = Manager.TDInfo.Get(condition.softid, condition.ReportType);
                result.bResult = true;
            }
            catch(Exception ex)
            {
                // A failed fetch yields bResult false with the exception text, and the error is
                // logged against BizTDInfo.
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizTDInfo), ex);
            }

            return result;
        }
        #endregion

        #region 4,Insert
        public override BizResult Insert(TDStructure condition)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 5,Update
        public override BizResult Update(TDStructure condition)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
