/*
 * Adds a scanned or clicked item to the current sale. AddSaleItem builds a new UserItem row in the
 * paenEx field from the bi_item and prices it through BizPrice. It may then take a quantity from a
 * scale dialog, the live weight panel or a typed price, and it applies amount rounding. Finally it
 * rebuilds pnlSaleDetail from listUserItem with renumbered orders and refreshes the displays, logs
 * and totals. AddSaleItemSaleMan asks for a salesperson when system settings require it, and
 * IsLessInPrice blocks or confirms prices below the purchase price. AddToWeightList and
 * RemoveFromItemList maintain itemList, whose flag "01" quantities AddSaleItem sums into oldkg for
 * continuous weighing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model.Static;


namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Copies a sale row into itemList so that later weighings can subtract its quantity. The
        /// new bi_item carries only item_id, item_flag, item_subno and item_barcode, so the
        /// itemList entry does not share the sale row's bi_item object. Order, name and quantity
        /// are copied from the row.
        /// </summary>
        private void AddToWeightList(UserItem itemSrc)
        {
            string scanBarcode = itemSrc.itemInfo.scan_barcode;
            if (!string.IsNullOrEmpty(scanBarcode))
            {
                int barcodeLen = scanBarcode.Length;
                // A scan_barcode of exactly 13 or 18 characters returns before anything is added.
                // For example, a 13-character barcode never reaches itemList, so its quantity is
                // never counted in oldkg. An empty or null barcode falls through and is added.
                if (barcodeLen == 13 || barcodeLen == 18)
                {
                    return;
                }
            }
            bi_item itemNew = new bi_item();
            itemNew.item_id = itemSrc.itemInfo.item_id;
            itemNew.item_flag = itemSrc.itemInfo.item_flag;
            itemNew.item_subno = itemSrc.itemInfo.item_subno;
            itemNew.item_barcode = itemSrc.itemInfo.item_barcode;

            UserItem itemNew2 = new UserItem(UserItem.Style.Standard, itemNew);
            itemNew2.Order = itemSrc.Order;
            itemNew2.item_name = itemSrc.item_name;
            itemNew2.item_qty = itemSrc.item_qty;
            //加入到称重列表
            itemList.Add(itemNew2);
        }

        /// <summary>
        /// Removes the first itemList entry whose Order and item_id both match, then shifts later
        /// entries down so Orders stay contiguous. For example, Orders 1, 2, 3 with order 2 removed
        /// become 1, 2. If nothing matches, the list is unchanged.
        /// </summary>
        private void RemoveFromItemList(int aOrder, int aItemId)
        {
            UserItem itemNew = itemList.Find((t) =>
            {
                return t.Order == aOrder && t.itemInfo.item_id == aItemId;
            });
            if (itemNew == null) return;
            itemList.Remove(itemNew);
            foreach (UserItem temp in itemList)
            {
                if (temp.Order > aOrder)
                {
                    temp.Order--;
                }
            }
        }

        private void AddSaleItem(bi_item item, string unitType, SellWay selltype, bool isClick, decimal saleQty, UserItem uItem, bool isAutoItem)
        {
            try
            {
                // oldkg must be taken before the new row exists. It is the total quantity already
                // in itemList for flag "01" entries and is later subtracted from the panel weight
                // in continuous mode.
                oldkg = itemList.Where(x => x.itemInfo.item_flag == "01").Sum(t => t.item_qty);
                string aIsMoneyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                string aRoundType = BizSystem.GetValue(SysIds.moneyround);
                bool iscon = setupSet.SelScaleShow.IsConWeight;

                // paenEx has to be assigned before AddSaleItemSaleMan runs, because that method
                // writes the chosen salesperson onto paenEx.
                paenEx = new UserItem(UserItem.Style.Standard, item);

                paenEx.levelItemId = uItem.levelItemId;
                paenEx.splitId = uItem.splitId;
                paenEx.pcNo = uItem.pcNo;
                paenEx.birthDate = uItem.birthDate;
                paenEx.validDate = uItem.validDate;


                // Forces a negative quantity whatever the incoming sign: 2 becomes -2, and -2
                // stays -2.
                if (sellWay == SellWay.Return)
                    item.item_qty = -Math.Abs(item.item_qty);
                string IsMustInputItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo);//扫描商品时必须输入营业员
                if (IsMustInputItemNo == "1")
                {
                    // A cancelled or unauthorized salesperson prompt aborts adding the item.
                    if (!AddSaleItemSaleMan(item))
                        return;
                }

                decimal saleAmt;
                //判断电子秤模式
                string scalgeName = setupSet.SelScaleShow.scalgeName;
                bool iseditprice_weight = false; //商品编辑时不是称重表示
                // For Credit the price is taken from item.sale_prc directly, and the zero-price,
                // in-price and lowest-price checks are skipped.
                bool bFormat = SellWay.Credit == selltype;// 是打印条码计算

                SalePriceRet salePriceRet = BizPrice.GetSalePrice(item, unitType, vipType, isIntegral, 0, vipInfo);
                if (!bFormat)
                {

                    salePriceRet = BizPrice.GetSalePrice(item, unitType, vipType, isIntegral, 0, vipInfo);

                    // A zero computed price decides whether a price may be typed during weighing.
                    // Item flag "03" is excluded because it always gets a price prompt further
                    // down. In auto mode with the main weight panel shown, typing is allowed only
                    // when the panel state is set and its weight is positive. Otherwise it needs
                    // IsAllowEditPrice_Weight and a scale name other than the "无电子秤_none" literal;
                    // without these the sale is refused.
                    if (salePriceRet.Price.Value == 0 && item.item_flag != "03")
                    {

                        Log.Debug(string.Format("isAutoItem:{0} oldkg:{1} ucpnlWegiht.bstate：{2} ucpnlWegiht.lblWeight：{3}", isAutoItem, oldkg, ucpnlWegiht.bstate, ucpnlWegiht.lblWeight.Text));
                        if (isAutoItem && setupSet.SelScaleShow.IsShowMain)
                        {
                            //非现场播称模式
                            if (!ucpnlWegiht.bstate || UtilityHandler.ToDecimal(ucpnlWegiht.lblWeight.Text) <= 0)
                                iseditprice_weight = false;
                            else

                                iseditprice_weight = true;
                        }
                        else  //当前模式为现场播称
                        {
                            //扫条码后出现售价录入
                            if (setupSet.setupOpSet.IsAllowEditPrice_Weight && scalgeName != "无电子秤_none")
                            {
                                iseditprice_weight = true;
                            }

                            else
                            {
                                MessageBoxEx.Show(this, "价格未录入,不能销售！", "", false);
                                return;
                            }

                        }

                    }

                    if (unitType == "A" && item.zk_flag == "1")
                    {
                        // Passes saleQty and the price result to SetSpecLevelSalePrice before the
                        // amount is derived, so saleAmt reflects any change it makes.
                        SetSpecLevelSalePrice(item, saleQty, salePriceRet);
                    }

                    saleAmt = GetSaleAmt(item, sellWay, salePriceRet);

                    // Price guards are skipped for returns and for itemcs_flag "1". Either guard
                    // returning true stops the item from being added.
                    if (sellWay != SellWay.Return && item.itemcs_flag != "1")
                    {
                        if (IsLessInPrice(item, unitType, salePriceRet, salePriceRet.Price.Value)) return;
                        if (FrmCommon.IsLowestSalePrice(item, unitType, salePriceRet.Price.Value)) return;//低于最低限价则重新计算价格

                    }
                }
                else
                {
                    // Credit path: the computed price is overwritten with the item's own sale
                    // price before the amount is derived.
                    salePriceRet.Price = item.sale_prc;
                    saleAmt = GetSaleAmt(item, sellWay, salePriceRet);
                }

                paenEx.round_amt = salePriceRet.roundAmt;
                paenEx.sale_prc = salePriceRet.Price.Value;
                /**商品级联价格类型**/
                if (salePriceRet.SaleType == "40")
                {
                    // For sale type "40" the item's master_id is stored in SpecSheet instead of
                    // the sheet number.
                    paenEx.SpecSheet = item.master_id.ToStringEx();
                }
                else
                {
                    paenEx.SpecSheet = salePriceRet.SaleSheet_no;
                }

                paenEx.SpecType = salePriceRet.SaleType;
                paenEx.is_integral = salePriceRet.Is_integral ? "1" : "0";

                if (unitType == "B")
                {
                    // For a branch other than "0000", the big-unit price is refreshed from the
                    // branch price first. The original price then falls back to unit price times
                    // factor when big_saleprc is zero. For example, sale_prc 2.50 with unit_factor
                    // 12 and big_saleprc 0 gives org_prc 30.00.
                    paenEx.unit = item.maxunit_no;
                    //现价没有实时更新，更新现价
                    if (SysPara.BranchNo != "0000")
                    {
                        var r = BizPrice.GetBranchPrice(item, unitType + "S");
                        if(r.bResult)
                            item.big_saleprc = r.Price.Value;
                    }
                    paenEx.org_prc = item.big_saleprc == 0 ? (item.sale_prc * item.unit_factor) : item.big_saleprc; // 原单价
                }
                else
                {
                    paenEx.unit = item.unit_no;
                    paenEx.org_prc = item.sale_prc;// 原单价
                }
                Log.Debug(string.Format("2 isClick：{0}; item.item_flag: {1}; unitType:{2}; item.itemcs_flag:{3} iseditprice_weight:{4} IsAllowEditPrice:{5}", isClick, item.item_flag, unitType, item.itemcs_flag, iseditprice_weight, setupSet.setupOpSet.IsAllowEditPrice_Weight));
                // The scale branch runs only for a click on small-unit items with flag "01" or
                // "05" and itemcs_flag not "1". Every other case only updates the weight panel
                // labels, and item_qty stays as passed in.
                if (isClick && (item.item_flag == "01" || item.item_flag == "05") && unitType == "A" && item.itemcs_flag != "1")//称重 自动称重
                {
                    //是否需要称重 售价=0，电子秤不为空 连续重量判断
                    if (!String.IsNullOrEmpty(scalgeName) && scalgeName != "无电子秤_none")
                    {
                        //如果开启了扫描普通计重商品，允许手工录入售价
                        if ((iseditprice_weight || setupSet.setupOpSet.IsAllowEditPrice_Weight) && item.sale_prc == 0)
                        {
                            //录入售价，把售价加到 UserItem与 bi_item对象中

                            decimal sprice = 0;
                            // Cancelling the price entry, or typing a price under the lowest
                            // limit, aborts adding the item.
                            using (FrmItemEdit frmedit = new FrmItemEdit(OperType.修改售价, item, unitType))
                            {
                                frmedit.StartPosition = FormStartPosition.CenterScreen;
                                if (frmedit.ShowDialog() != System.Windows.Forms.DialogResult.Yes)
                                {
                                    return;
                                }
                                sprice = frmedit.Result;
                            }
                            if (FrmCommon.IsLowestSalePrice(item, unitType, sprice))
                                return;

                            paenEx.org_prc = sprice;
                            salePriceRet.Price = sprice;
                            decimal lastPrice = paenEx.itemInfo.sale_prc;
                            decimal bigLastPrice = paenEx.itemInfo.big_saleprc;
                            // The typed price is written into item only so that GetSalePrice can
                            // derive the discounted row price from it. Afterwards sale_prc and
                            // big_saleprc are restored from values read before the overwrite,
                            // while sale_oldPrc keeps the typed price.
                            item.big_saleprc = item.sale_oldPrc=item.sale_prc = paenEx.org_prc;
                            paenEx.sale_prc = item.sale_prc;
                            paenEx.sale_prc = BizPrice.GetSalePrice(item, unitType, vipType, false,0, vipInfo).Price.ToDecimal();//更新折扣价
                            item.sale_prc = lastPrice;
                            item.big_saleprc = bigLastPrice;
                            BizPrice.ChangePrice(paenEx, paenEx.sale_prc);
                        }
                        //非现场播称模式
                        if (!setupSet.SelScaleShow.IsShowMain)
                        {
                            decimal kg;
                            decimal amt;
                            decimal dprice;
                            // Dialog weighing supplies weight, amount and price together. Any
                            // result other than OK aborts the item.
                            using (FrmScaleItem frmeit = new FrmScaleItem(item, salePriceRet.Price.Value, oldkg))
                            {
                                DialogResult isokey = frmeit.ShowDialog();
                                if (isokey != DialogResult.OK)
                                {
                                    return;
                                }
                                kg = frmeit.deckg;
                                amt = frmeit.deAmt;
                                dprice = frmeit.dprice;
                            }
                            // isConWeight is a form field. It is set here and read after the row
                            // is added, to decide whether the row joins itemList.
                            isConWeight = (iscon && ScaleNames.IsContinueWeightScales(scalgeName));
                            Log.Debug("读取后的重量:" + kg.ToString());
                            if (!(sellWay == SellWay.Return))
                            {
                                saleAmt = amt;
                                item.item_qty = kg; //销售
                            }
                            else
                            {
                                saleAmt = -Math.Abs(amt);    //退货
                                item.item_qty = -Math.Abs(kg);
                            }
                            // A price changed in the scale dialog replaces the row price and is
                            // logged together with the computed price.
                            if (salePriceRet.Price.Value != dprice)//修改价格
                            {
                                paenEx.sale_prc = dprice;
                                BizLog.AddLog(new pos_log() { oper_type = ((int)LogType.修改售价).ToStringEx(), item_id = item.item_id, sheet_no = sheetNo, oper_txt = "改价为：" + dprice + " ，原价：" + salePriceRet.Price.Value });
                            }
                        }
                        else //现场播称
                        {
                            ucpnlWegiht.lblPrice.Text = salePriceRet.Price.Value.FormatPrice().ToString();
                            ucpnlWegiht.lblName.Text = item.item_name;

                            isConWeight = (iscon && ScaleNames.IsContinueWeightScales(scalgeName));
                            // The live panel must report a set state and a positive weight, or the
                            // item is refused.
                            if (!ucpnlWegiht.bstate || UtilityHandler.ToDecimal(ucpnlWegiht.lblWeight.Text) <= 0)
                            {
                                MessageBoxEx.Show(this, "请确认称台是否已放商品且已稳定！", "", false);
                                return;
                            }
                            decimal srckg = UtilityHandler.ToDecimal(ucpnlWegiht.lblWeight.Text);
                            Log.Debug(string.Format("ucpnlWegiht获取重量:{0}", srckg));
                            decimal amt = 0;
                            item.item_qty = srckg;

                            // In continuous mode, the weight already on the scale is subtracted.
                            // For example, a panel weight of 1.250 with oldkg 0.800 gives a
                            // quantity of 0.450. If the panel shows no more than oldkg, the item
                            // is silently dropped.
                            decimal tempkg = srckg - oldkg;
                            if (isConWeight && oldkg > 0)//连续重量扣除上一次重量
                            {
                                if (tempkg > 0)
                                    item.item_qty = UtilityHandler.ToDecimal(tempkg.FormatWeight());
                                else
                                    return;
                            }
                            // The amount multiplies the quantity by the price after FormatPrice.
                            // For example, 0.450 × 12.80 gives 5.76.
                            if (!String.IsNullOrWhiteSpace(ucpnlWegiht.lblWeight.Text.ToStringEx()))
                                amt = item.item_qty * UtilityHandler.ToDecimal(salePriceRet.Price.Value.FormatPrice());

                            saleAmt = amt;
                            if (sellWay == SellWay.Return)
                            {
                                item.item_qty = -Math.Abs(item.item_qty);
                                saleAmt = -Math.Abs(saleAmt);
                            }
                        }
                    }
                    else
                    {
                        // No scale is configured, so the panel just echoes the incoming quantity.
                        ucpnlWegiht.lblPrice.Text = salePriceRet.Price.Value.FormatPrice().ToString();
                        ucpnlWegiht.lblName.Text = item.item_name;
                        ucpnlWegiht.lblWeight.Text = item.item_qty.FormatWeight();
                    }
                }
                else
                {
                    ucpnlWegiht.lblPrice.Text = "";
                    ucpnlWegiht.lblName.Text = item.item_name;
                }

                paenEx.item_qty = item.item_qty; //计算总重

                // Items with flag "03" always get a price prompt unless itemcs_flag is "1". The
                // amount is recomputed from the discounted price, replacing any earlier saleAmt;
                // for example, quantity 3 at 4.50 gives 13.50.
                if (item.item_flag == "03" && item.itemcs_flag != "1")
                {
                    decimal sprice = 0;
                    using (FrmItemEdit frmedit = new FrmItemEdit(OperType.修改售价, item, unitType))
                    {
                        frmedit.StartPosition = FormStartPosition.CenterScreen;
                        if (frmedit.ShowDialog() != System.Windows.Forms.DialogResult.Yes)
                        {
                            return;
                        }
                        sprice = frmedit.Result;
                    }
                    if (FrmCommon.IsLowestSalePrice(item, unitType, sprice))
                        return;

                    paenEx.org_prc = sprice;
                    decimal lastPrice = paenEx.itemInfo.sale_prc;
                    decimal bigLastPrice = paenEx.itemInfo.big_saleprc;
                    // Uses the same temporary write-and-restore of item prices as the scale
                    // branch, so only the row carries the new price.
                    item.big_saleprc = item.sale_oldPrc = item.sale_prc = paenEx.org_prc;
                    paenEx.sale_prc = BizPrice.GetSalePrice(item, unitType, vipType, false, 0, vipInfo).Price.ToDecimal();//更新折扣价
                    item.sale_prc = lastPrice;
                    item.big_saleprc = bigLastPrice;

                    saleAmt = paenEx.sale_prc * paenEx.item_qty;
                    BizPrice.ChangePrice(paenEx, paenEx.sale_prc);
                }

                // With setting "2", the amount is replaced by GetPosdecimal's result and the
                // difference is kept in round_amt. For example, if 13.47 comes back as 13.40,
                // round_amt is 0.07. The spec type becomes "20" only when a sale type exists and
                // the round type is not "0".
                if (aIsMoneyRudPriceAmt == "2")
                {
                    decimal amt = BizPrice.GetPosdecimal(saleAmt);
                    if (amt != saleAmt)
                    {
                        paenEx.round_amt = saleAmt - amt;
                        if (!String.IsNullOrEmpty(salePriceRet.SaleType) && aRoundType != "0")
                        {
                            paenEx.SpecType = "20";
                        }
                    }
                    saleAmt = amt;
                }

                paenEx.sale_amt = saleAmt;
                paenEx.unit_type = unitType;
                paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                paenEx.Click += new EventHandler(saleItem_Click);
                // Double-click editing is attached only for a nonzero item_id and an itemcs_flag
                // other than "1". Click is attached to every row.
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    paenEx.DoubleClick += new EventHandler(saleItem_DoubleClick); //产不能修改与删除
                }

                listUserItem.Add(paenEx);
                // The panel is rebuilt from listUserItem on every add, so the list is the only
                // record of the rows.
                pnlSaleDetail.Controls.Clear();
                decimal moreQty = GetMoreQty(paenEx);
                SalePriceRet saleRet = new SalePriceRet();                    
                // When the combined quantity qualifies for a multi-quantity price, a new price is
                // computed for that quantity. SetBulkDiscountItem then applies it to each row in
                // the loop, but not for returns.
                bool moreRet = BizPrice.GetMoreNumPrice(item, unitType, moreQty);
                if (moreRet)
                {
                    saleRet = BizPrice.GetSalePrice(item, unitType, vipType, isIntegral, moreQty, vipInfo);
                }
                // Walks the list from newest to oldest and numbers each row by its index plus one;
                // with 3 rows, index 2 gets Order 3 and is added first. Checked is set only on the
                // last index. Rows are hidden by their forward index: with 10 rows 40 high in a
                // 200-high panel, indices 0 to 4 (the oldest five) are hidden, and nothing here
                // makes them visible again.
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    UserItem uitem = listUserItem[listUserItem.Count - i - 1];
                    uitem.Order = listUserItem.Count - i;
                    listUserItem[i].Checked = listUserItem.Count - 1 == i;
                    if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                    {
                        listUserItem[i].Visible = false;
                    }
                    if (moreRet && sellWay != SellWay.Return)
                    {
                        SetBulkDiscountItem(item, uitem, saleRet);
                    }
                    pnlSaleDetail.Controls.Add(uitem);
                }
                if (isConWeight)
                {
                    // This must follow the list rebuild so the copied Order is final.
                    AddToWeightList(paenEx);
                }

                ReShowPnlWeight();

                //现显示商品信息
                SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
                //记录日志
                string operTxt = FrmCommon.GetScanItemOperText(item);
                BizLog.AddLog(new pos_log() { item_id = item.item_id, sheet_no = this.sheetNo, oper_txt = operTxt, oper_type = ((int)LogType.扫描商品).ToStringEx() });
                //是否开启显示屏
                if (setupSet.setupVideoSet.IsVideo)
                {
                    
                    // The customer display gets two lines: the name padded to 40 characters, then
                    // item number, quantity, price and amount padded to 18, 6, 8 and 8.
                    DJVideo dv = new DJVideo();
                    List<string> list = new List<string> { };
                    string name = dv.PaddingRight(item.item_name, 40);
                    string sno = dv.PaddingRight(item.item_subno, 18);
                    string qty = dv.PaddingRight(paenEx.item_qty.ToStringEx(), 6);
                    string price = dv.PaddingRight(paenEx.sale_prc.ToString("F2"), 8);
                    string amt = dv.PaddingRight(paenEx.sale_amt.ToString("F2"), 8);
                    list.Add(name);
                    list.Add(sno + qty + price + amt);
                    dv.SendVideoMsg(((int)LogType.扫描商品).ToStringEx(), list);
                }
                //是否开启语音播报
                if (setupSet.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(setupSet.setupOpSet.SysVoice) && setupSet.setupOpSet.IsVoiceSearchItem)
                {
                    // Speech runs only when voice is on, a voice is configured and item-search
                    // announcements are enabled.
                    string s = "查询成功";
                    DoTTSSpeak(s);
                }

                //添加商品后显示分页的图片
                ShowLeftPagePanel(listUserItem.Count);
                //总计显示
                StatisTotal();
                ShowDisplay.ShowDisplayImg(item.item_id.ToStringEx());

                //无交易情况下隐藏会员优惠支付信息
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;

            }
            catch (Exception ex)
            {
                // Any failure is logged and shown, and no row is rolled back.
                Log.Error(ex);
                MessageBoxEx.Show(this, "添加商品失败：" + ex.Message, "", false);
            }
        }

        #region  三合一添加商品

        /// <summary>
        /// 添加营业员
        /// </summary>
        /// <returns></returns>
        private bool AddSaleItemSaleMan(bi_item item, bool bAuto = true)
        {
            // Reads three system settings; any one equal to "1" makes the prompt required.
            string IsMustInputToItem = BizSystem.GetValue(SysIds.PosMustInputToItem);//扫描商品时必须输入导购员
            string IsMustInputSaleNo = BizSystem.GetValue(SysIds.PosMustInputSaleNo);//行行小票不分营业员要输入员工号
            string IsMustInputItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo);//扫描商品时必须输入营业员


            if (item != null)
            {
                // With an item given and bAuto true, returns false when no setting requires a
                // salesperson. With a null item the prompt is always offered, subject to
                // authorization.
                if (IsMustInputItemNo != "1" && IsMustInputToItem != "1" && IsMustInputSaleNo != "1" && bAuto)
                {
                    return false;
                }
            }

            KvAny<string, string> saleManKv;
            {
                using (FrmSaleMan frmSaleMan = new FrmSaleMan())
                {
                    // Authorization is checked against the dialog's Tag, lowercased. Failing it,
                    // or closing the dialog without OK, returns false.
                    bool flg = AuthOper.Authorized(frmSaleMan.Tag.ToStringEx().ToLower());
                    if (!flg)
                    {
                        return false;
                    }

                    frmSaleMan.TopMost = true;
                    if (frmSaleMan.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }

                    saleManKv = new KvAny<string, string>(frmSaleMan.saleMan, frmSaleMan.saleManName);
                }
            }

            lblSaleMan.Text = saleManKv.Value;
            // Under per-item settings the salesperson goes onto the current row, paenEx. Otherwise
            // it becomes the form-wide saleMan. The label is updated in both cases.
            if (IsMustInputItemNo == "1" || IsMustInputToItem == "1")
            {
                if (paenEx != null)
                {
                    paenEx.SaleMan = saleManKv.Key;
                    paenEx.SaleManName = saleManKv.Value;
                }
            }
            else
            {
                saleMan = saleManKv.Key;
            }

            if (item != null)
            {
                // The log and customer display entries are written only when an item was given.
                string itemdesc = "商品货号：" + item.item_subno;
                pos_log log = new pos_log();
                log.oper_type = ((int)LogType.输入营业员).ToStringEx(); ;
                log.oper_txt = itemdesc + "，营业员编号：" + saleManKv.Key + "，姓名：" + saleManKv.Value;
                BizLog.AddLog(log);
                if (setupSet.setupVideoSet.IsVideo)
                {
                    //添加客显记录
                    string content = itemdesc + "，输入营业员,编号:" + saleManKv.Key + "，姓名:" + saleManKv.Value;
                    DJVideo.SendVideoMsg(LogType.输入营业员, content);
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// 售价是否低于进价
        /// </summary>
        /// <returns></returns>
        private bool IsLessInPrice(bi_item item, string unitType, SalePriceRet salePriceRet, decimal saleAmt)
        {
            // Only items with flag "00" are checked; all others pass.
            if (item.item_flag != "00")//特价 非特价
            {
                return false;
            }

            // The purchase price is chosen by the item's own unit_type, not by the unitType
            // argument. The saleAmt parameter receives a unit price at the call in AddSaleItem.
            decimal inPrice = item.unit_type == "B" ? item.big_inprc : item.in_prc;

            Result result = BizPrice.SalePriceLessInPrice(item.item_id, inPrice, unitType, salePriceRet, saleAmt);


            // A failed result shows its message and blocks the sale. A successful result carrying
            // a message asks Yes/No, and No blocks it. Otherwise the check passes.
            if (!result.bResult)
            {
                MessageBoxEx.Show(result.errMsg, "", false);
                return true;
            }
            else
            {
                if (!string.IsNullOrEmpty(result.errMsg))
                {
                    DialogResult errMsgIsOk = MessageBoxEx.Show(this, result.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                    if (errMsgIsOk == DialogResult.No)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

    }
}
