/*
 * Insert hands a multi-sale request straight to Manager.PosMoreSale.Account and returns that
 * BizResult unchanged.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.SrvModel;

namespace MILELOR.Food.BLL.PosSale
{
    public class BizPosMoreSale : IBase<PosMoreSaleParam, BizResult>
    {

        public override BizResult Approve(PosMoreSaleParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Delete(PosMoreSaleParam condition)
        {
            throw new NotImplementedException();
        }

        public override PageQueryResult<PosMoreSaleParam> GetPageLst(PosMoreSaleParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Insert(PosMoreSaleParam condition)
        {
            // There is no try/catch here, so any exception from Account reaches the caller, unlike
            // the deposit and picture classes that fold errors into the result.
            return Manager.PosMoreSale.Account(condition);
        }

        public override BizResult Update(PosMoreSaleParam condition)
        {
            throw new NotImplementedException();
        }
    }
}
