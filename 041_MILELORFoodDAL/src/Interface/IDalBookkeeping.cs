/*
 * Declares bookkeeping records handled through one BookkeepingParam: insert, update, approve and
 * delete return nothing, and GetCmpyaccOrder reads the matching CmpyaccOrder.
 */
using MILELOR.Food.Model.Bookkeeping;
namespace MILELOR.Food.DAL.Interface
{
    public interface IDalBookkeeping
    {
        void Insert(BookkeepingParam condition);

        void Update(BookkeepingParam condition);

        void Approve(BookkeepingParam condition);
        /// <summary>
        /// 财务流单
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        CmpyaccOrder GetCmpyaccOrder(BookkeepingParam condition);
        void Delete(BookkeepingParam condition);
    }
}
