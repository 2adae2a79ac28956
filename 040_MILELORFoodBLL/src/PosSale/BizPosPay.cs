/*
 * Handles temporary POS payment lines keyed by softid and sheet_no: listing, adding and deleting
 * go through Manager.PosPayTemp, while refunds go through Manager.PosPay. Comand routes a
 * PosRefundPay request to RefundPay and leaves other request types to the base class. The wrapped
 * methods report errors as bResult false with the exception message, without logging.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.PosSale
{
    public class BizPosPay : IBase<pos_pay, BizResult>
    {

        public override BizResult Approve(pos_pay condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Delete(pos_pay condition)
        {
            var result = new BizResult();
            try
            {
                // bResult mirrors the manager's boolean, so a false return without an exception
                // leaves errMsg unset.
                var bResult = Manager.PosPayTemp.Delpos_pay_temp(condition.softid, condition.sheet_no);
                result.bResult = bResult;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        public override PageQueryResult<pos_pay> GetPageLst(pos_pay condition)
        {
            PageQueryResult<pos_pay> result = new PageQueryResult<pos_pay>();
            try
            {
                // Success is set whenever the lookup returns, so an empty list for the sheet still
                // counts as a successful query.
                result.LstResult = Manager.PosPayTemp.Getpos_pay_temp(condition.softid, condition.sheet_no);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        public override BizResult Insert(pos_pay condition)
        {
            var result = new BizResult();
            try
            {
                // softid is passed separately as well as inside the record itself.
                var bResult = Manager.PosPayTemp.Addpos_pay_temp(condition.softid, condition);
                result.bResult = bResult;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        public override BizResult Update(pos_pay condition)
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// RefundPay is not one of the base operations; it is reached through Comand or by a direct
        /// call.
        /// </summary>
        public BizResult RefundPay(pos_pay condition)
        {
            var result = new BizResult();
            try
            {
                var bResult = Manager.PosPay.RefundPay(condition);
                result.bResult = bResult;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        public override object Comand(pos_pay condition)
        {
            if (condition.bizType == MILELOR.Food.Model.BizType.PosRefundPay)
            {
                return RefundPay(condition);
            }
            return base.Comand(condition);

        }
    }
}
