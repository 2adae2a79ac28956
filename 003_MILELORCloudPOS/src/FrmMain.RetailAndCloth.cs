/*
 * Adds a scanned or clicked item to the sale list on the main form. It has a retail path
 * (itemInfo_LS) and a clothing path (itemInfo_FZ) that also tells lines apart by batch, color and
 * size. When the ScanItemAdd setting is "1" and the scan flag is set, each path first tries to
 * merge the scan into an existing line through ExistsSaleList or ExistsSaleListFZ, which raises
 * that line's quantity, reprices it and recounts the totals. Only when no line matches is a new
 * line built through AddSaleItem, after a FrmCommon quantity check. The three Get*Qty methods
 * simply pass through to FrmCommon.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Device;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// 销售商品
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="isItemFalg">是否是商品标志扫描Item_Flag==08时 产品编号等于条码</param>
        private void itemInfo_LS(UserItem uItem, bool isItemFalg, bool isClick = true)
        {
            // tempDecimal holds the projected quantity that is passed to the stock check; every
            // branch that reads it assigns it first.
            decimal tempDecimal;
            decimal spQty;//特价数量
            // spQty is the quantity from GetMSQty plus this one unit and is passed to AddSaleItem;
            // only the low-stock branch below recomputes it.
            spQty = GetMSQty(uItem) + 1;
            bool isPrimary;
            // The non-short-circuit & evaluates both operands, and both must be true to try
            // merging; with the setting on but isItemFalg false, control takes the else branch and
            // never merges.
            if (BizSystem.GetValue("ScanItemAdd", false) == "1" & isItemFalg)
            {
                // A true result means an existing line matched and nothing more is added here.
                // That includes a match whose quantity check failed inside ExistsSaleList, so the
                // scan adds no line.
                if (!ExistsSaleList(uItem.itemInfo, uItem.unit_type))
                {
                    if (uItem.itemInfo.itemcs_flag == "1")//临时散装码
                    {
                        // For a temporary bulk code the projected quantity is only what is already
                        // sold, with no unit added.
                        tempDecimal = GetItemQty(uItem);//获取已经销售的散装码数量 用重量计量还是数量计量

                    }
                    else
                    {
                        // A non-positive item_qty is forced to 1 so that one scanned barcode
                        // counts as one unit.
                        if (uItem.itemInfo.item_qty <= 0)
                            uItem.itemInfo.item_qty = 1;//扫描单个条码为1
                        // A box unit "B" adds unit_factor base units: with 5 already sold and a
                        // factor of 12, the checked quantity is 17.
                        if (uItem.unit_type == "B")
                        {
                            tempDecimal = GetItemQty(uItem) + uItem.itemInfo.unit_factor;
                        }
                        else
                        {
                            tempDecimal = GetItemQty(uItem) + 1;

                        }
                    }
                    // The flag is stored on the item and in the local that picks the branch below.
                    uItem.itemInfo.isPrimary = isPrimary = uItem.itemInfo.itemcs_flag == "1";//是否是散装码
                    if (isPrimary)
                    {
                        // A bulk master item expands into its pack detail items, and each is added
                        // without its own stock check. A master named "Box" with detail "Tea"
                        // gives "[Box]Tea", and master_id ties the detail to the master.
                        BizSpecPackDetail specPackDetail = new BizSpecPackDetail();
                        List<bi_item> specItemList = specPackDetail.GetPackDetailModels(uItem.itemInfo.item_id);
                        for (int i = 0; i < specItemList.Count; i++)
                        {
                            specItemList[i].item_name = string.Format("[{0}]{1}", uItem.itemInfo.item_name, specItemList[i].item_name);
                            specItemList[i].master_id = uItem.itemInfo.item_id;//主编码商品 
                            AddSaleItem(specItemList[i], uItem.unit_type, SellWay.Wholesale, isClick, spQty, null);

                        }
                    }
                    else
                    {
                        // The line is added only if CheckItemQty accepts the projected quantity
                        // under the current sellWay, while AddSaleItem always receives
                        // SellWay.Wholesale.
                        if (FrmCommon.CheckItemQty(this, uItem.itemInfo, tempDecimal, sellWay))
                        {
                            var tempItem = uItem.itemInfo;
                            AddSaleItem(tempItem, uItem.unit_type, SellWay.Wholesale, isClick, spQty, null);
                        }
                    }



                }
            }
            else
            {

                // This branch never merges and adds a new line whenever the quantity check passes.
                decimal tempQty = GetItemQty(uItem) + 1;//获取已经销售的数量

                // For box units the factor replaces the single unit added above.
                if (uItem.unit_type == "B")
                {
                    tempQty = GetItemQty(uItem) + uItem.itemInfo.unit_factor;
                }
                if (FrmCommon.CheckItemQty(this, uItem.itemInfo, tempQty, sellWay))
                {
                    // Here item_qty is normalized after the check, not before it as in the scan
                    // branch.
                    if (uItem.itemInfo.item_qty <= 0) uItem.itemInfo.item_qty = 1;
                    tempDecimal = 1;
                    uItem.itemInfo.isPrimary = isPrimary = uItem.itemInfo.itemcs_flag == "1";//是否是散装码
                    if (isPrimary)
                    {
                        BizSpecPackDetail specPackDetail = new BizSpecPackDetail();
                        List<bi_item> specItemList = specPackDetail.GetPackDetailModels(uItem.itemInfo.item_id);
                        for (int i = 0; i < specItemList.Count; i++)
                        {
                            specItemList[i].item_name = string.Format("[{0}]{1}", uItem.itemInfo.item_name, specItemList[i].item_name);
                            // In this branch detail items are always added with unit "A", and
                            // master_id is not set on them.
                            AddSaleItem(specItemList[i], "A", SellWay.Wholesale, isClick, spQty, null);

                        }
                    }
                    else
                    {
                        bi_item tempItem = uItem.itemInfo;
                        AddSaleItem(tempItem, uItem.unit_type, SellWay.Wholesale, isClick, spQty, null);
                    }

                }
                else
                {
                    // When the check fails, only items with item_flag "01" get a second chance,
                    // and only when the stock value is strictly between 0 and 1, such as 0.4.
                    if (uItem.itemInfo.item_flag == "01")
                    {

                        // tempStorageQty comes from FrmCommon.GetStockQty given the quantity
                        // already on the sale, and it is the figure shown to the cashier.
                        decimal tempStorageQty = FrmCommon.GetStockQty(uItem.itemInfo, GetItemQty(uItem));
                        if (tempStorageQty > 0 && tempStorageQty < 1)
                        {
                            //直接售出
                            if (MessageBoxEx.Show(this, "当前商品库存数量为" + tempStorageQty.ToString() + ",是否继续销售？",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                // The quantity editor opens with the remaining stock. With stock
                                // 0.4, entering 0.3 adds a line with item_qty 0.3, while 0 or 0.5
                                // shows the input-error message.
                                FrmItemEdit frmIE = new FrmItemEdit(OperType.Quantity, tempStorageQty);
                                frmIE.TopMost = true;
                                frmIE.StartPosition = FormStartPosition.CenterScreen;
                                if (frmIE.ShowDialog() == DialogResult.Yes)
                                {
                                    if (frmIE.Result > 0 && frmIE.Result <= tempStorageQty)
                                    {
                                        bi_item tempItem = uItem.itemInfo;
                                        tempItem.item_qty = frmIE.Result;
                                        tempQty = GetItemQty(uItem) + frmIE.Result;//获取已经销售的数量
                                        // spQty is rebuilt with the entered quantity instead of
                                        // one unit, so AddSaleItem sees the real amount.
                                        spQty = GetMSQty(uItem) + frmIE.Result;
                                        AddSaleItem(tempItem, uItem.unit_type, SellWay.Wholesale, isClick, spQty, null);
                                    }
                                    else
                                    {
                                        MessageBoxEx.Show("输入有误，无法销售", "", false);
                                    }
                                }
                                // The editor is disposed whether or not a quantity was accepted.
                                frmIE.Dispose();

                            }

                        }
                    }
                }
            }
        }
        /// <summary>
        /// 销售商品
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="isItemFalg">是否是商品标志扫描Item_Flag==08时 产品编号等于条码</param>
        private void itemInfo_FZ(UserItem uItem, bool isItemFalg, bi_itemcolorcm colorcm, bool isClick = true,
            bi_item itemInfo = null)
        {
            // The flow matches itemInfo_LS but has no bulk-code or box-factor handling, so the
            // projected quantity always grows by exactly one.
            decimal spQty;
            // Merging also requires the setting "1" and the scan flag, and matching uses the
            // line's batch number pcNo.
            if (BizSystem.GetValue("ScanItemAdd", false) == "1" & isItemFalg)
            {
                if (!ExistsSaleListFZ(uItem.itemInfo, uItem.unit_type, uItem.pcNo))
                {
                    if (uItem.itemInfo.item_qty <= 0) uItem.itemInfo.item_qty = 1;
                    decimal tempQty = GetItemQty(uItem) + 1;//获取已经销售的数量
                    spQty = GetMSQty(uItem) + 1;
                    // CheckItemQtyFZ receives the batch number, so the quantity check covers that
                    // batch.
                    if (FrmCommon.CheckItemQtyFZ(this, uItem.itemInfo, tempQty, sellWay, uItem.pcNo))
                    {

                        // An itemInfo argument, when given, replaces uItem.itemInfo as the item
                        // added, while the check and quantities still come from uItem; colorcm
                        // passes through to AddSaleItem.
                        if (itemInfo == null)
                            AddSaleItem(uItem.itemInfo, uItem.unit_type, SellWay.Wholesale, isClick, spQty, colorcm);
                        else
                            AddSaleItem(itemInfo, uItem.unit_type, SellWay.Wholesale, isClick, spQty, colorcm);
                    }
                }
            }
            else
            {
                decimal tempQty = GetItemQty(uItem) + 1;//获取已经销售的数量
                spQty = GetMSQty(uItem) + 1;
                if (FrmCommon.CheckItemQtyFZ(this, uItem.itemInfo, tempQty, sellWay, uItem.pcNo))
                {
                    // item_qty is normalized only after the check passes on this path.
                    if (uItem.itemInfo.item_qty <= 0) uItem.itemInfo.item_qty = 1;
                    if (itemInfo == null)
                        AddSaleItem(uItem.itemInfo, uItem.unit_type, SellWay.Wholesale, isClick, spQty, colorcm);
                    else
                        AddSaleItem(itemInfo, uItem.unit_type, SellWay.Wholesale, isClick, spQty, colorcm);
                }
            }
        }

	    /// <summary>
	    /// 是否已经在销售列表中存在
	    /// </summary>
	    /// <param name="item"></param>
	    /// <param name="unit_type"></param>
	    /// <returns></returns>
	    private bool ExistsSaleList(bi_item item, string unit_type)
	    {
	        // An item with item_id 0 never merges, so the caller adds it as a new line.
	        if (item.item_id == 0)
	        {
	            return false;
	        }

	        #region 查找明细中是否存在该商品

	        // Bulk codes always get their own line.
	        if (item.itemcs_flag == "1")
	        {
	            return false;
	        }

	        bool IsFound = false;//是否找到该商品
	        decimal tempDecimal = 0;//当前数量或重量累加
	        decimal tempDecimal1;
	        // Read once before the loop; per its comment, "2" means truncating amounts.
	        string isMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false); //确定收银找零钱方式 0正常1四舍五入2去尾   
	        // The scan stops at the first UserItem with the same item_id and unit_type, and only
	        // when the incoming item has item_flag "00".
	        foreach (Control ctr in pnlSaleDetail.Controls)
	        {
	            if (ctr is UserItem)
	            {
	                if (((UserItem) ctr).itemInfo.item_id == item.item_id && item.item_flag == "00" &&
	                    ((UserItem) ctr).unit_type == unit_type) //正常商品 单位等于该符 //商品标志为08的不需要排除
	                {
	                    // Bulk lines are skipped even when ids match, so the search goes on to the
	                    // next control.
	                    if (((UserItem) ctr).itemInfo.itemcs_flag == "1")
	                    {
	                        continue;
	                    }
	                    // The matched line's own item_qty is normalized the same way as a new
	                    // scan.
	                    if (((UserItem) ctr).itemInfo.item_qty <= 0) ((UserItem) ctr).itemInfo.item_qty = 1;
	                    //判断是否箱 累加因子
	                    if (((UserItem) ctr).unit_type == "B")
	                    {
	                        // The projected quantity adds the box factor for "B" lines and one
	                        // unit otherwise.
	                        tempDecimal1 = GetItemQty((UserItem) ctr) + ((UserItem) ctr).itemInfo.unit_factor; //销售数量           
	                    }
	                    else
	                    {
	                        tempDecimal1 = GetItemQty((UserItem) ctr) + 1; //销售数量           
	                    }



	                    // A failed check leaves the line untouched, but IsFound is still set
	                    // below, so the method returns true.
	                    if (MILELOR.Cloud.POS.Pub.FrmCommon.CheckItemQty(this, item, tempDecimal1, sellWay))
	                    {
	                        // Returns take one unit off the line, and other sell modes add one.
	                        // The step is one line unit even for a box line.
	                        if (sellWay == SellWay.Returns)//退货
	                        {
	                            ((UserItem) ctr).item_qty = ((UserItem) ctr).item_qty - 1;
	                        }
	                        else
	                        {
	                            ((UserItem) ctr).item_qty = ((UserItem) ctr).item_qty + 1;
	                        }
	                        //销售相同商品可能设置不同特殊售价，而且设置售价后需要累加到该商品
	                        SpecLevelResult specResult = BizPrice.GetSpecLevelPrice(item);
	                        //获取会员价格策略
	                        SalePriceRet tmpSPR = BizPrice.GetSalePrice(item, unit_type, vipType, isIntegral, 0, vipInfo);
	                        // Tiered pricing needs special levels from BizPrice.GetSpecLevelPrice;
	                        // otherwise the multi-quantity price path runs.
	                        if (specResult != null && specResult.SpecLevels != null)
	                        {
	                            // Tiered pricing is applied only to base unit "A" lines with
	                            // zk_flag "1"; other lines with special levels keep their price
	                            // and their amount is price times quantity.
	                            if (((UserItem) ctr).unit_type == "A" && ((UserItem) ctr).itemInfo.zk_flag == "1")
	                            {
	                                // Each unit i from 1 to itemQty is priced apart, the prices
	                                // are summed, and their mean becomes sale_prc. With quantity
	                                // 3, a member price of 10 and tier prices 10, 9 and 8, the
	                                // total is 27 and sale_prc becomes 9. A fractional quantity
	                                // such as 2.5 prices only units 1 and 2.
	                                decimal itemQty = ((UserItem) ctr).item_qty;
	                                for (int i = 1; i <= itemQty; i++)
	                                {
	                                    decimal tmpPrc = item.sale_prc;
	                                    //当前会员价
	                                    if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(tmpSPR.SaleType))
	                                    {
	                                        // The member price is the base only while a VIP type
	                                        // is set and no sale type has been recorded yet.
	                                        tmpPrc = tmpSPR.Price.ToDecimal();
	                                    }
	                                    //链接到特殊销售商品策略
	                                    decimal resultPrc = BizCommon.GetSpecLevelPrice(specResult.SpecLevels, tmpPrc, i);
	                                    //如果特殊策略得到的售价低于当前会员价的话选择特殊策略
	                                    if (resultPrc < tmpSPR.Price.Value)
	                                    {
	                                        tmpPrc = resultPrc;
	                                        // Once SaleType becomes "60", later units pass
	                                        // item.sale_prc, not the member price, to the tier
	                                        // lookup.
	                                        tmpSPR.SaleType = "60";
	                                    }
	                                    else
	                                    {
	                                        tmpPrc = tmpSPR.Price.Value;
	                                    }
	                                    tempDecimal += tmpPrc;
	                                }
	                                ((UserItem) ctr).sale_prc = tempDecimal/itemQty;
	                            }
	                            else
	                            {
	                                // Lines not priced per unit keep their sale_prc, and the
	                                // amount is price times the new quantity.
	                                tempDecimal = ((UserItem) ctr).sale_prc*((UserItem) ctr).item_qty;
	                            }

	                        }
	                        else
	                        {
	                            // Without tiers, ChangeQtyMore runs only when
	                            // BizPrice.GetMoreNumPrice returns true, and the amount is then
	                            // computed from the line's current price.
	                            decimal moreQty = GetMoreQty((UserItem) ctr);

	                            bool isSuc = BizPrice.GetMoreNumPrice(item, ((UserItem) ctr).unit_type, moreQty);
	                            if (isSuc)
	                            {
	                                
	                                ChangeQtyMore((UserItem) ctr, moreQty);
	                            }
	                            tempDecimal = ((UserItem) ctr).sale_prc*((UserItem) ctr).item_qty;
	                        }
	                        // In truncation mode the line amount becomes GetPosdecimal's result
	                        // and the cut-off part goes to round_amt. round_amt is overwritten,
	                        // not added to, and keeps its old value when nothing is cut off.
	                        if (isMoneyRudPriceAmt == "2")
	                        {
	                            decimal tempDec = MILELOR.Cloud.POS.BLL.BizPrice.GetPosdecimal(tempDecimal);
	                            if (tempDec != tempDecimal)
	                            {
	                                ((UserItem) ctr).round_amt = tempDecimal - tempDec; //累加优惠金额
	                            }
	                            // The truncated value is what sale_amt receives just below.
	                            tempDecimal = tempDec;
	                        }
	                        ((UserItem) ctr).sale_amt = tempDecimal;
	                        ((UserItem) ctr).Checked = true;

	                        //更改价格后重新统计
	                        StatisTotal();

	                        //声音提示
	                        if (Model.SysPara.Instance.setupVideoSet.IsVideo)
	                        {
	                            // With the customer display enabled, a message with item_subno and
	                            // the unit step (the box factor for "B") is centered to width 40
	                            // and sent under the SaleGoodInfo code.
	                            DJVideo dj = new DJVideo();
	                            decimal FactorQty = 1;//因子数量
	                            if (((UserItem) ctr).unit_type == "B")
	                            {
	                                FactorQty = ((UserItem) ctr).itemInfo.unit_factor;
	                            }
	                            string deviceText = "商品,货号(" + ((UserItem) ctr).itemInfo.item_subno + ")数量累加" + FactorQty;
	                            deviceText = dj.PaddingCenter(deviceText, 40);
	                            List<string> listVoiceInfo = new List<string>();
	                            listVoiceInfo.Add(deviceText);
	                            dj.SendVideoMsg(((int) (DJVideoEnum.SaleGoodInfo)).ToStringEx(), listVoiceInfo);
	                        }

	                    }
	                    // The match counts as found whether or not the quantity check passed.
	                    IsFound = true;
	                    break;
	                }
	            }
	        }
	        // After a match, every line with the same item_id and unit_type is checked and all
	        // other lines are unchecked.
	        if (IsFound)
	        {
	            foreach (Control ctr in pnlSaleDetail.Controls)
	            {
	                if (ctr is UserItem)
	                {
	                    if (((UserItem) ctr).itemInfo.item_id == item.item_id && ((UserItem) ctr).unit_type == unit_type)
	                    {
	                        ((UserItem) ctr).Checked = true;
	                    }
	                    else
	                        ((UserItem) ctr).Checked = false;
	                }
	            }
	        }
	        #endregion

	        return IsFound;
	    }

		#region 有色棉扫描条码相同匹配
		/// <summary>
		/// 是否已经在销售列表中存在
		/// </summary>
		/// <param name="item"></param>
		/// <param name="unit_type"></param>
		/// <param name="pc_no">批次号</param>
		/// <returns></returns>
		private bool ExistsSaleListFZ(bi_item item, string unit_type, string pc_no)
		{
			// An item_id of 0 never matches, as in ExistsSaleList.
			if (item.item_id == 0)
			{
				return false;
			}

			#region 查找明细中是否存在该商品

			// Bulk codes always take a new line.
			if (item.itemcs_flag == "1")
			{
				return false;
			}

			bool IsFound = false;//是否找到该商品
			decimal tempDecimal = 0;//当前数量或重量累加
			decimal tempDecimal1;
			string isMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false); //确定收银找零钱方式 0正常1四舍五入2去尾   
			foreach (Control ctr in pnlSaleDetail.Controls)
			{
				if (ctr is UserItem)
				{
					// A match also needs the same batch number and the same line colorId and cmId
					// as the scanned item's color_id and cm_id.
					if (((UserItem)ctr).pcNo == pc_no && ((UserItem)ctr).itemInfo.item_id == item.item_id
						&& ((UserItem)ctr).colorId == item.color_id && ((UserItem)ctr).cmId == item.cm_id
						&& item.item_flag == "00" && ((UserItem)ctr).unit_type == unit_type) //正常商品 单位等于该符 //商品标志为08的不需要排除
					{
						if (((UserItem)ctr).itemInfo.itemcs_flag == "1")
						{
							continue;
						}
						if (((UserItem)ctr).itemInfo.item_qty <= 0) ((UserItem)ctr).itemInfo.item_qty = 1;
						//判断是否箱 累加因子
						if (((UserItem)ctr).unit_type == "B")
						{
							tempDecimal1 = GetItemQty((UserItem)ctr) + ((UserItem)ctr).itemInfo.unit_factor; //销售数量           
						}
						else
						{
							tempDecimal1 = GetItemQty((UserItem)ctr) + 1; //销售数量           
						}



						// The batch-aware check decides whether the quantity changes, and a
						// failure still counts as found.
						if (FrmCommon.CheckItemQtyFZ(this, item, tempDecimal1, sellWay, pc_no))
						{
							if (sellWay == SellWay.Returns)//退货
							{
								((UserItem)ctr).item_qty = ((UserItem)ctr).item_qty - 1;
							}
							else
							{
								((UserItem)ctr).item_qty = ((UserItem)ctr).item_qty + 1;
							}
							//销售相同商品可能设置不同特殊售价，而且设置售价后需要累加到该商品
                            SpecLevelResult specResult = BizPrice.GetSpecLevelPrice(item);
							//获取会员价格策略
                            SalePriceRet tmpSPR = BizPrice.GetSalePrice(item, unit_type, vipType, isIntegral, 0, vipInfo);
							//计算特殊销售策略
							if (specResult != null && specResult.SpecLevels != null && unit_type == "A")
							{
								decimal itemQty = ((UserItem)ctr).item_qty;
								for (int i = 1; i <= itemQty; i++)
								{
									decimal tmpPrc = item.sale_prc;
									//当前会员价
									if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(tmpSPR.SaleType))
									{
										tmpPrc = tmpSPR.Price.ToDecimal();
									}
									//链接到特殊销售商品策略
									decimal resultPrc = BizCommon.GetSpecLevelPrice(specResult.SpecLevels, tmpPrc, i);
									//如果特殊策略得到的售价低于当前会员价的话选择特殊策略
									if (resultPrc < tmpSPR.Price.Value)
									{
										tmpPrc = resultPrc;
										tmpSPR.SaleType = "60";
									}
									else
									{
										tmpPrc = tmpSPR.Price.Value;
									}
                                    // The per-unit sum and averaging work as in ExistsSaleList.
                                    tempDecimal += tmpPrc;
								}
								((UserItem)ctr).sale_prc = tempDecimal / itemQty;
							}
							else
							{
								decimal moreQty = this.GetMoreQty((UserItem)ctr);
								bool isSuc = BizPrice.GetMoreNumPrice(item, ((UserItem)ctr).unit_type, moreQty);
								if (isSuc)
								{
								
									ChangeQtyMore((UserItem)ctr, moreQty);
								}
								tempDecimal = ((UserItem)ctr).sale_prc * ((UserItem)ctr).item_qty;
							}
							// Truncation stores the cut-off part in round_amt as in
							// ExistsSaleList.
							if (isMoneyRudPriceAmt == "2")
							{
								decimal tempDec = MILELOR.Cloud.POS.BLL.BizPrice.GetPosdecimal(tempDecimal);
								if (tempDec != tempDecimal)
								{
									((UserItem)ctr).round_amt = tempDecimal - tempDec; //累加优惠金额
								}
								tempDecimal = tempDec;

							}
							((UserItem)ctr).sale_amt = tempDecimal;
							((UserItem)ctr).Checked = true;

							//更改价格后重新统计
							StatisTotal();
						}
						IsFound = true;
						break;
					}
				}
			}
			if (IsFound)
			{
				foreach (Control ctr in pnlSaleDetail.Controls)
				{
					if (ctr is UserItem)
					{
						// The recheck compares itemInfo.color_id and cm_id, not the line's colorId
						// and cmId, and skips the batch, so same-colored lines from other batches
						// also stay checked.
						if (((UserItem)ctr).itemInfo.item_id == item.item_id && ((UserItem)ctr).itemInfo.color_id == item.color_id
							&& ((UserItem)ctr).itemInfo.cm_id == item.cm_id && ((UserItem)ctr).unit_type == unit_type)
						{
							((UserItem)ctr).Checked = true;
						}
						else
							((UserItem)ctr).Checked = false;
					}
				}
			}
			#endregion

			return IsFound;
		}
		#endregion

        /// <summary>
        /// Returns FrmCommon.GetItemQty for the line; callers add the new unit or box factor to it
        /// before checking stock.
        /// </summary>
        public decimal GetItemQty(UserItem uItem)
        {
            
            decimal tempDecimal = 0;

            tempDecimal = FrmCommon.GetItemQty(uItem);

            

            return tempDecimal;
        }

        /// <summary>
        /// Returns FrmCommon.GetMSQty for the line, which callers add to before passing it to
        /// AddSaleItem.
        /// </summary>
        public decimal GetMSQty(UserItem uItem)
        {

            decimal tempDecimal = 0;

            tempDecimal = FrmCommon.GetMSQty(uItem);

            

            return tempDecimal;
        }


        /// <summary>
        /// Returns FrmCommon.GetMoreQty, the quantity that the multi-quantity price lookup and
        /// ChangeQtyMore receive.
        /// </summary>
        public decimal GetMoreQty(UserItem uItem)
        {

            decimal tempDecimal = 0;

            tempDecimal = FrmCommon.GetMoreQty(uItem);



            return tempDecimal;
        }

        /// <summary>
        /// The sender must be a UserItem, or the cast throws; its item, unit and current price go
        /// to SetItemMsg.
        /// </summary>
        private void itemInfo_EnterChange(object sender, EventArgs e)
        {
            SetItemMsg(((UserItem)sender).itemInfo, ((UserItem)sender).unit_type, ((UserItem)sender).sale_prc);
        }

        
    }
}
