using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// 添加特价商品: the long form FrmMain's callers use (FrmMainAI.AddSpecSaleItem.cs holds the same
        /// form for FrmMainAI); it hands its arguments to AddSpecSaleItem(bi_item, AddSaleItemParam).
        /// </summary>
        private void AddSpecSaleItem(bi_item item, string unitType, SellWay selltype, bool isClick, decimal saleQty, bi_itemcolorcm colorcm = null, bool scanshop = false, bool reFresh = false, bool needConWeight = false, decimal? EditPrice = 0, string memo = "", string saleMan = "", string saleManName = "", bool isAI = false)
        {
            AddSpecSaleItem(item, new AddSaleItemParam(unitType, selltype, isClick, saleQty, colorcm, scanshop, reFresh, needConWeight, EditPrice, memo, saleMan, saleManName, 0, "", "", false, false) { isAI = isAI });
        }
    }
}
