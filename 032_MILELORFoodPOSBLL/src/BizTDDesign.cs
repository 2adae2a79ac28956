/*
 * Fetches print-layout designs of the TDPrint business type for the current softid and a given
 * report type. It asks the cloud proxy when SysParam.IsCloudModel is set and the POS proxy
 * otherwise.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.TDPrintModel;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Food.POS.BLL
{
    public class BizTDDesign
    {
        public List<TDStructure> GetDesign(string reporttype)
        {
            List<TDStructure> designs = new List<TDStructure>();
            try
            {
                TDStructure tdStructure = new TDStructure();
                tdStructure.softid = SysParam.softId;
                tdStructure.bizType = BizType.TDPrint;
                tdStructure.ReportType = reporttype;
                PageQueryResult<TDStructure> tdDesignResult = null;
                if (SysParam.IsCloudModel)
                {
                    tdDesignResult = SrvProxy.AliSrvProxy.WebRequestQuery<TDStructure>(pubQueryModel.Get_Design, tdStructure);
                }
                else
                {
                    tdDesignResult = SrvProxy.PosProxy.WebRequestQuery<TDStructure>(pubQueryModel.Get_Design, tdStructure);
                }
                // A null result, a failed query, a null list or an exception all end with an empty
                // list, so callers never receive null.
                if (tdDesignResult != null && tdDesignResult.bResult)
                {
                    designs = tdDesignResult.LstResult;
                    if (designs == null)
                        return new List<TDStructure>();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, and the empty list is returned.
                Log.WriteLog(GetType(), ex);
            }
            return designs;
        }
    }
}
