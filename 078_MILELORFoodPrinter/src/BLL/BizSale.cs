/*
 * Fetches a bill's detail for self-service sale. It sends bizType selfSale, the tenant id and the
 * sheet number to model m03010503 through the cloud or local proxy, and returns the deserialised
 * BizResult.
 */
using System;
using MILELOR.SrvProxy;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.Printer.BLL
{
    public class BizSale
    {
        //获取账单明细
        public BizResult GetDetail(string sheet_no)
        {
            BizResult rslt = new BizResult();
            pos_printdetailParam info = new pos_printdetailParam();
            try
            {
                info.bizType = BizType.selfSale;
                info.softid = SysParam.softId;
                info.sheet_no = sheet_no;
                if (SysParam.IsCloudModel)
                {
                    rslt = AliSrvProxy.WebRequestObj<BizResult>(pubQueryModel.m03010503, info);
                }
                else
                {
                    rslt = PosProxy.WebRequestObj<BizResult>(pubQueryModel.m03010503, info);
                }
            }
            catch (Exception ex)
            {
                // Errors are not logged here; they come back with bResult false and the exception
                // message in errMsg.
                rslt.bResult = false;
                rslt.errMsg = ex.Message;
            }
            return rslt;
        }
    }
}
