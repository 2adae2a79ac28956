/*
 * Declares discount operations on a sale that each take a DiscountParam and return a BizResult:
 * apply and cancel a discount, free amounts, the VIP operation and its cancel, and desk cost.
 * ItemDis works on one pos_detail line using its tastes, VIP, branch, a Find flag and the desk
 * status. GetPosdecimal maps one decimal to another, and GetModels reads a per-branch mode flag.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Calculation;
namespace MILELOR.Food.DAL.Interface
{
    public interface IDalDiscount
    {
        BizResult DiscountOperation(DiscountParam condition);

        pos_detail ItemDis(pos_detail detailInfo, decimal discount, vip_infoParam vip, List<pos_detailtaste> lsitTaste, string branch_jg, bool Find, bi_deskroom_statusParam deskStatus);

        decimal GetPosdecimal(decimal dVal);

        BizResult DiscountCancel(DiscountParam condition);

        BizResult FreeAmt(DiscountParam condition);

        BizResult Vip_Operation(DiscountParam condition);

        BizResult Vip_Cancel(DiscountParam condition);

        // 取折扣模式;
        bool GetModels(int softid, string branchNo);

        /// <summary>
        /// 房台费
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        BizResult DeskCost(DiscountParam condition);
    }
}
