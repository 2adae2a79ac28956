/*
 * Records and lists other-payment flows through Manager.OtherPay, and can turn a DataTable into
 * pos_otherpay_flow models.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.BLL.ItemInfo
{
    public class BizOtherPay : IBase<pos_otherpay_flow, BizResult>
    {
        public override BizResult Insert(pos_otherpay_flow condition)
        {
            // The manager's BizResult is returned unchanged, with no catch, so an exception from
            // Add reaches the caller.
            return Manager.OtherPay.Add(condition);
        }

        public override PageQueryResult<pos_otherpay_flow> GetPageLst(pos_otherpay_flow condition)
        {
            PageQueryResult<pos_otherpay_flow> bres = new PageQueryResult<pos_otherpay_flow>();
            try
            {
                int pagesize = -1;
                var lstT = Manager.OtherPay.GetPageLst(condition, out pagesize);
                bres.LstResult = lstT;
                bres.iPageSize = pagesize;
                // bResult is set true whenever no exception occurs, even if the manager returns a
                // null list.
                bres.bResult = true;
            }
            catch (Exception ex)
            {
                bres.bResult = false; bres.errMsg = ex.Message;
                Log.WriteLog(typeof(BizOtherPay), ex);
            }
            return bres;
        }

        /// <summary>
        /// A null table yields an empty list rather than null.
        /// </summary>
        private List<pos_otherpay_flow> DataRowToModels(DataTable dts)
        {
            List<pos_otherpay_flow> models = new List<pos_otherpay_flow>();
            pos_otherpay_flow model = null;

            if (dts != null)
            {
                foreach (DataRow dr in dts.Rows)
                {
                    model = new pos_otherpay_flow();
                    // Only pay_name, pay_type and m_memo are copied; a table lacking one of these
                    // columns makes the DataRow indexer throw.
                    model.pay_name = dr["pay_name"].ToStringEx();
                    model.pay_type = dr["pay_type"].ToStringEx();
                    model.m_memo = dr["m_memo"].ToStringEx();
                    models.Add(model);
                }
            }
            return models;
        }
    }
}
