/*
 * Business layer for vpay sheet records of type pos_t_vpay_sheetParam, implementing IBase. Query,
 * insert and delete go straight to Manager.VpaySheet, with no ISaliSrv switch and no remote proxy.
 * Exceptions are logged and turned into bResult false with the exception message. Update and
 * Approve return a new BizResult and do nothing else, and Comand passes the call to the base
 * class.
 */
using MILELOR.Food.DAL;
using MILELOR.Food.DAL.Vpay;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model.Vpay;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;

namespace MILELOR.Food.BLL.Vpay
{
    public class BizVpay : IBase<pos_t_vpay_sheetParam, BizResult>
    {
        public override PageQueryResult<pos_t_vpay_sheetParam> GetPageLst(pos_t_vpay_sheetParam param)
        {
            PageQueryResult<pos_t_vpay_sheetParam> result = new PageQueryResult<pos_t_vpay_sheetParam>();
            try
            {
                // The data layer's result replaces the empty one; on exception the catch marks the
                // original instance instead.
                result = Manager.VpaySheet.GetVpaySheet(param);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVpay),ex);
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        public override BizResult Insert(pos_t_vpay_sheetParam criteria)
        {
            BizResult result = new BizResult();
            try
            {
                // The insert outcome is only the data layer's boolean; errMsg stays unset when it
                // returns false.
                result.bResult = Manager.VpaySheet.InsertVpaySheet(criteria);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVpay), ex);
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        public override BizResult Delete(pos_t_vpay_sheetParam criteria)
        {
            BizResult result = new BizResult();
            try
            {
                // Same pattern as Insert: a false from the data layer comes back without a
                // message, and only an exception fills errMsg.
                result.bResult = Manager.VpaySheet.DeleteVpaySheet(criteria);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVpay), ex);
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        public override BizResult Update(pos_t_vpay_sheetParam criteria)
        {
            return new BizResult();
        }

        public override BizResult Approve(pos_t_vpay_sheetParam criteria)
        {
            return new BizResult();
        }

        public override object Comand(pos_t_vpay_sheetParam condition)
        {
            return base.Comand(condition);
        }
    }
}
