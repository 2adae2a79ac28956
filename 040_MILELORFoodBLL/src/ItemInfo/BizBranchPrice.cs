/*
 * Holds an IBranchPrice data object, either built by default or passed in through the constructor.
 */
using MILELOR.Food.Model;

namespace MILELOR.Food.BLL.ItemInfo
{
    public class BizBranchPrice : IBase<SalePriceParam, BizResult>
    {
        protected DAL.Interface.IBranchPrice dal;

        public BizBranchPrice()
        {
            dal = new DAL.ItemInfo.DalBranchPrice();
        }

        public BizBranchPrice(DAL.Interface.IBranchPrice _dal)
        {
            dal = _dal;
        }
    }
}
