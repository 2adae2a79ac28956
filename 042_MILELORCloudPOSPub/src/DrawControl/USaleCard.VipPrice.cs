using System;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    public partial class USaleCard
    {
        /// <summary>
        /// 按会员类型重新取价并改写明细行的价格、金额、特价信息（SetPricePrc调用）
        /// </summary>
        private void ChangePrice(UserItemNew line, string vipType)
        {
            SalePriceRet priceRet = BizPrice.GetSalePrice(line.itemInfo, sheetNo, line.unit_type, vipType, isIntegral, line.item_qty, vipInfo);
            if (priceRet == null || priceRet.Price == null)
                return;
            line.sale_prc = Utils.ToDecimal(priceRet.Price);
            line.is_integral = priceRet.Is_integral ? "1" : "0";
            line.SpecType = string.IsNullOrWhiteSpace(priceRet.SaleType) ? "" : priceRet.SaleType;
            line.SpecSheet = string.IsNullOrWhiteSpace(priceRet.SaleSheet_no) ? "" : priceRet.SaleSheet_no;
            BizPrice.ChangePrice(line, line.sale_prc, false, priceRet);
        }
    }
}
