/*
 * Handles discount requests by forwarding each DiscountParam to Manager.Discount and returning
 * that result unchanged. Creating an instance also fills three shared static delegates in
 * StaticDelegate: VIP integral lookup, VIP selection and POS detail list. These are bound to
 * methods of this instance's VipManager and BizPosSale, and each is set only while its slot is
 * still null. Comand maps the free-amount, VIP operation, VIP cancel and desk-cost types to their
 * methods. Delete and Update go to DiscountCancel and DiscountOperation.
 */
using MILELOR.Food.BLL.ZalmeRia.VipInfo;
using MILELOR.Food.BLL.PosSale;
using MILELOR.Food.BLL.QianTai;
using MILELOR.Food.DAL.Calculation;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Calculation;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
namespace MILELOR.Food.BLL.Calculation
{
    public class BizDiscount : IBase<DiscountParam, BizResult>
    {
          /// <summary>
          /// Each instance creates its own VipManager and BizPosSale. The delegate slots keep the
          /// first instance's objects reachable for as long as the static fields hold them.
          /// </summary>
          BLL.ZalmeRia.VipInfo.VipManager vip = new VipManager();
          BLL.PosSale.BizPosSale posSale = new BizPosSale();
         public BizDiscount()
         {
             // Each slot is checked for null so that later instances never replace a delegate that
             // is already registered. This makes the first constructed instance's bindings the
             // ones used everywhere.
             if (MILELOR.Food.Model.Static.StaticDelegate._GetVipIntegral == null)
             {
                 MILELOR.Food.Model.Static.StaticDelegate._GetVipIntegral = new MILELOR.Food.Model.Static.StaticDelegate.GetVipIntegral(vip.GetVipIntegral);
             }
             if (MILELOR.Food.Model.Static.StaticDelegate._SelectVip == null)
             {
                 MILELOR.Food.Model.Static.StaticDelegate._SelectVip = new MILELOR.Food.Model.Static.StaticDelegate.SelectVip(vip.SelectVip);
             }
             if (MILELOR.Food.Model.Static.StaticDelegate._GetPosdetailList == null)
             {
                 MILELOR.Food.Model.Static.StaticDelegate._GetPosdetailList = new MILELOR.Food.Model.Static.StaticDelegate.GetPosdetailList(posSale.GetPosdetailList);
             }
         }



        public override BizResult Delete(DiscountParam condition)
        {
           
            BizResult result = new BizResult();
            return Manager.Discount.DiscountCancel(condition);
        }

        public override BizResult Update(DiscountParam condition)
        {
            BizResult result = new BizResult();
            return Manager.Discount.DiscountOperation(condition);
        }
        
        public BizResult FreeAmt(DiscountParam condition)
        {
            BizResult result = new BizResult();
            return Manager.Discount.FreeAmt(condition);
        }

        public BizResult Vip_Operation(DiscountParam condition)
        {
            BizResult result = new BizResult();
            return Manager.Discount.Vip_Operation(condition);
        }

        public BizResult Vip_Cancel(DiscountParam condition)
        {
            BizResult result = new BizResult();
            return Manager.Discount.Vip_Cancel(condition);
        }

        public BizResult DeskCost(DiscountParam condition)
        {
            BizResult result = new BizResult();
            return Manager.Discount.DeskCost(condition);
        }

        public override object Comand(DiscountParam condition)
        {
            // Any bizType not listed here falls through to base.Comand.
            switch (condition.bizType)
            {
                case BizType.Dis_FreeAmt: 
                    return FreeAmt(condition);
                case BizType.Dis_Vip_Oper:
                    return Vip_Operation(condition);
                case BizType.Dis_Vip_Cancel:
                    return Vip_Cancel(condition);
                case BizType.Dis_DeskCost:
                    return DeskCost(condition);
                default:
                    return base.Comand(condition);
            }
        }
    }
}
