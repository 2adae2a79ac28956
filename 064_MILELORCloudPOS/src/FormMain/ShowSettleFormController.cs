/*
 * Opens the payment dialog with the sale's data and returns its payDisplay result, or null when
 * the dialog is not confirmed. While the dialog is open, its ItemDiscount event calls back into
 * frm_ItemDiscount. For a discount, that handler reprices the discountable items of a copied list
 * by a rate; for a cancel, it passes the list on unchanged. It then refreshes the cart through
 * ShoppingCatController and hands the dialog the new sale details and payable total.
 */
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.SettleAccount;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub.Controller;
using MILELOR.Utility;
using System.Collections.Generic;
using MILELOR.Cloud.Service.Calculation;

namespace MILELOR.Cloud.POS.FormMain
{
    public class ShowSettleFormController
    {

        public PriceCalculationService priceCalculationService = new PriceCalculationService();

        public PayDisplayOrderInfo ShowSettleForm(ShowSettleFormParmete parmete)
        {
            using (FrmPayNew frm = new FrmPayNew(parmete.sellWay,parmete.vipInfoModel?.VipInfo))
            {
                // The handler is attached before ShowDialog so that discounts applied inside the
                // dialog reach this controller.
                frm.ItemDiscount += frm_ItemDiscount;
                frm.SaleDetail = parmete.SaleDetail;
                frm.payable = parmete.payable;
                frm.disPayable = parmete.disPayable;
                frm.SheetNo = parmete.SheetNo;
                frm.VipNo = parmete.VipNo;
                frm.ReMark = parmete.ReMark;
                frm.ScanBarcode = parmete.ScanBarcode;
                frm.OrgSheetNo = parmete.OrgSheetNo;
                frm.PosPay = parmete.PosPay;
                frm.isPickUpOrder = parmete.isPickUpOrder;
                frm.ChangeDetail = parmete.ChangeDetail;
                frm.totalAmt = parmete.totalAmt;
                frm.poison = parmete.poison;
                frm.ItemControls = parmete.ItemControls;
                // Any result other than OK, such as a closed or cancelled dialog, falls through to
                // the null return after the form is disposed.
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return frm.payDisplay;
                }
            }
            return null;
        }



        #region FrmPay回调
        /// <summary>
        /// 结算界面折扣事件
        /// </summary>
        private FrmPayNew.DiscountItemInfo frm_ItemDiscount(DisType disType, decimal disrebate, List<OrderItemControl> ItemControls,bool bakDis=false)
        {
            List<OrderItemControl> TmpitemControls;
            // Cancelling skips all repricing and works on the caller's own list rather than on a
            // copy.
            if (disType == DisType.CancelDis)
            {
                TmpitemControls = ItemControls;
            }
            else
            {
                // When the IsMoreDiscount setting is "1", items already priced below their org_prc
                // are left out of this discount.
                var isMoreDiscount = StaticDelegate._GetCacheService("IsMoreDiscount")=="1";
                TmpitemControls = Utils.CopyList(ItemControls);
                foreach (OrderItemControl itemControl in TmpitemControls)
                {
                    if (itemControl.bi_T_Item_Info.itemcs_flag == "1")
                    {
                        continue;//超市参考价商品不享受任何优惠
                    }
                    // An item marked "31" still passes with a zero total, because this handler
                    // sets that mark when it reprices an item.
                    if (itemControl.PriceTotal == 0 && itemControl.SpecialType != "31")
                    {
                        continue;
                    }

                    var orgprc = itemControl.bi_T_Item_Info.org_prc;
                    var price = itemControl.Price;
                    if (disType != DisType.CancelDis && disType != DisType.None)
                    {
                        if (price < orgprc)
                        {
                            if (isMoreDiscount)
                            {
                                continue;
                            }
                        }
                    }

                    if (itemControl.bi_T_Item_Info.zk_flag == "1")
                    {
                        // With DisType.None the item is repriced at its current Price; otherwise
                        // the price is multiplied by the rate, so a price of 10 at a rate of 0.9
                        // becomes 9.
                        if (disType == DisType.None)
                        {
                            //还原价格
                            priceCalculationService.ChangePrice(itemControl, itemControl.Price, false);
                        }
                        else
                        {
                            //改变价格
                            priceCalculationService.ChangePrice(itemControl, itemControl.Price*disrebate, false);
                            itemControl.SpecialType = "31";
                        }
                    }
                }
            }



            ShoppingCatController._RefreshOrder?.Invoke(new RefreshOrderParam() {IsMaxIndex = true, TmpItemControls = TmpitemControls });

            // The total is read before OrderPriceTotal runs on the same list.
            var disPay = ShoppingCatController.GetOrderPriceTotal(TmpitemControls);
            //改变价格
            ShoppingCatController.OrderPriceTotal(TmpitemControls);


            return new FrmPayNew.DiscountItemInfo() { details = ShoppingCatController.GetSaleDetail(TmpitemControls, ""), disPay = disPay };
        }
        #endregion
    }
}
