/*
 * Lists and inserts VIP information records through Manager.VPayVipInfo. Each method starts from a
 * failure result. It switches to success only when the manager returns a non-null list or returns
 * true. On an exception it logs the error and puts the exception message in errMsg.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
namespace MILELOR.Food.BLL.VipInfo
{
    public class BizVPayVipInfo : IBase<vip_infoParam, BizResult>
    {
        public override PageQueryResult<vip_infoParam> GetPageLst(vip_infoParam condition)
        {
            PageQueryResult<vip_infoParam> result = new PageQueryResult<vip_infoParam>();
            result.errMsg = "查询失败";
            result.bResult = false;
            try
            {
                List<vip_infoParam> lst= Manager.VPayVipInfo.GetList(condition);
                // A null list keeps the failure result. An empty list still counts as a successful
                // query.
                if (lst != null)
                {
                    result.LstResult = lst;
                    result.bResult = true;
                    result.errMsg = "查询成功";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                result.errMsg = ex.Message;
            }
            return result;
        }

        public override BizResult Insert(vip_infoParam condition)
        {
            BizResult result = new BizResult();
            result.errMsg = "新增失败";
            result.bResult = false;
            try
            {
                // A false return without an exception leaves the default "新增失败" message in place.
                if (Manager.VPayVipInfo.Insert(condition))
                {
                    result.errMsg = "新增成功";
                    result.bResult = true;
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                result.errMsg = ex.Message;
            }
            return result;
        }
    }
}
