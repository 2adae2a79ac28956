using MILELOR.Food.Model.PromotionModuleModel;
using System.Collections.Generic;

namespace MILELOR.Food.DAL.Interface.PromotionModule
{
    /// <summary>
    /// Price and promotion rules applied to an order line or an order total.
    /// </summary>
    public interface IDalPromotionCalculation
    {
        /// <summary>
        /// 单品会员日打折
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_id"></param>
        /// <param name="Price"></param>
        /// <returns></returns>
        decimal VipDayDiscount(int softid, int item_id, decimal Price);

        /// <summary>
        /// 类别折扣（特殊）
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_id"></param>
        /// <param name="Price"></param>
        /// <param name="Vip_Type"></param>
        /// <returns></returns>
        decimal Spec_Clszk_Result(int softid, int item_id, decimal Price, string Vip_Type);

        /// <summary>
        /// 单品折扣（特殊）
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_id"></param>
        /// <param name="Price"></param>
        /// <param name="Vip_Type"></param>
        /// <param name="item_size"></param>
        /// <param name="unitType"></param>
        /// <param name="unit_factor"></param>
        /// <returns></returns>
        decimal Spec_Itemzk_Result(int softid, int item_id, decimal Price, string Vip_Type, string item_size, string unitType = "A", decimal unit_factor = 1m);

        /// <summary>
        /// 满额赠送
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="real_amt"></param>
        /// <param name="Vip_Type"></param>
        /// <returns></returns>
        List<spec_amtgive_result> GetAllAmtGive(int softid, decimal real_amt, string Vip_Type);

        /// <summary>
        /// 满额赠送明细
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        List<spec_amtgive_give> GetAllAmtGiveInfo(int softid, List<string> sheet_no);

        /// <summary>
        /// 满额减免
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="real_amt"></param>
        /// <param name="Vip_Type"></param>
        /// <returns></returns>
        spec_amtfree_result GetAmtFree(int softid, decimal real_amt, string Vip_Type);

        /// <summary>
        /// 时价
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_id"></param>
        /// <param name="item_size"></param>
        /// <param name="sale_way"></param>
        /// <param name="dr_flag"></param>
        /// <returns></returns>
        decimal Spec_CurrentPrice_Result(int softid, int item_id, string item_size, string sale_way, string dr_flag);

        /// <summary>
        /// 获取菜品类别
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_id"></param>
        /// <returns></returns>
        string Get_Item_Cls_no(int softid, int item_id);

        /// <summary>
        /// 是否时价菜
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_id"></param>
        /// <returns></returns>
        bool ISCurrentPrice(int softid, int item_id);

    }
}
