/*
 * Wraps Manager.SaleSheetNo for sheet-number rows. Only Insert does any work, copying the boolean
 * from Add into bResult, while Delete, Update, Approve and GetPageLst throw
 * NotImplementedException.
 */
using MILELOR.Food.Model;
using System;

namespace MILELOR.Food.BLL.PosSale
{
    public class BizSaleSheetNo : IBase<pos_t_sheetnoParam, BizResult>
    {
        public override BizResult Insert(pos_t_sheetnoParam condition)
        {

            BizResult result = new BizResult();
            // There is no try/catch, so an exception from Add reaches the caller instead of being
            // put in errMsg.
            result.bResult = Manager.SaleSheetNo.Add(condition);
            return result;
        }

        public override BizResult Delete(pos_t_sheetnoParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Update(pos_t_sheetnoParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Approve(pos_t_sheetnoParam condition)
        {
            throw new NotImplementedException();
        }

        public override PageQueryResult<pos_t_sheetnoParam> GetPageLst(pos_t_sheetnoParam condition)
        {
            throw new NotImplementedException();
        }

        public override object Comand(pos_t_sheetnoParam condition)
        {
            switch (condition.bizType)
            {
                // type7 answers with an empty string without calling the manager; other bizType
                // values go to the base class's Comand.
                case BizType.type7:
                    return "";
            }
            return base.Comand(condition);
        }

    }
}
