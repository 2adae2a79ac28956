/*
 * Adds goods to the current food order as sale lines, prices them, merges repeat scans into
 * existing lines and expands combos into component lines. Each line is a UserItemFood control. The
 * form keeps them in listUserItemFood and mirrors them in pnlSaleDetail.Controls, and paenEx holds
 * the line currently being worked on. After a line is added or changed, StatisTotal recomputes the
 * form's total fields from the panel, updates the quick-pay keys, the receipt fields and the
 * customer display. When the payable amount changes, it starts a background task that reads the
 * panel back on the UI thread under a lock. The title panel handlers let the borderless form be
 * dragged.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.ShopMall;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Pay;
using MILELOR.Tools;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmMainFood : Form
    {
        /// <summary>
        /// Builds a new line for item and fills in its price, unit and amount. It runs the optional
        /// salesperson, weighing and manual-price dialogs, applies per-line rounding, then appends
        /// the line and rebuilds the panel. It returns false when any dialog is cancelled,
        /// authorization fails, a price check refuses the sale or an exception is logged, and true
        /// otherwise. sPrimaryId is copied onto the line so combo components can share their
        /// parent's id.
        /// </summary>
        private bool AddSaleItem(bi_item item, string unitType, SellWay selltype,bool isClick,string sPrimaryId,decimal saleQty=1)
        {
            try
            {
                string eleIsDouPrice = BizSystem.GetValue("eleIsDouPrice");
                string scalgeName = SysPara.Instance.SelScaleShow.scalgeName;
                // Substituting a fixed "no scale" text lets the weighing branch below detect a
                // missing scale with one string comparison, with no null check.
                if (string.IsNullOrEmpty(scalgeName))
                {
                    scalgeName = "无电子秤_none";
                }
                SalePriceRet priModel = new SalePriceRet();
                decimal totalPrice=0;
                string isRudPrice = BizSystem.GetValue("IsMoneyRudPriceAmt");
                string moneyround = BizSystem.GetValue("moneyround");
                // paenEx is reassigned before any prompt, so after an early false return it refers
                // to a line that was never added to listUserItemFood.
                paenEx = new UserItemFood(MILELOR.Cloud.POS.ControlEx.UserItemFood.Style.ItemFood, item);
                paenEx.PrimaryId = sPrimaryId;

                string PosMustInputItemNo = BizSystem.GetValue("PosMustInputItemNo");
                // When this setting is "1", the operator must hold the permission named by the
                // salesperson dialog's Tag and must pick a salesperson. Refusal or cancel aborts
                // the add. The choice is stored on the line and on lblSaleMan, logged, and sent to
                // the video overlay when video is enabled.
                if (PosMustInputItemNo=="1")
                {
                    using (FrmSaleMan frmSaleMan = new FrmSaleMan())
                    {
                        bool isAuthorized = false;
                        isAuthorized = AuthOper.Authorized(frmSaleMan.Tag.ToStringEx().ToLower());
                        if (!isAuthorized)
                        {
                            return false;
                        }

                        frmSaleMan.TopMost = true;
                        if (frmSaleMan.ShowDialog() == DialogResult.OK)
                        {
                            lblSaleMan.Text =paenEx.SaleManName= frmSaleMan.saleManName;
                            paenEx.SaleMan = frmSaleMan.saleMan;
                            string msgText = string.Format("商品货号：{0}", item.item_subno);
                            BizLog.AddLog(new pos_log
                            {
                                oper_type = ((int)OperType.InSaleMan).ToStringEx(),
                                oper_txt = string.Format("{2}，营业员编号：{0}，姓名：{1}", frmSaleMan.saleMan, frmSaleMan.saleManName,msgText)
                            });
                            if (SysPara.Instance.setupVideoSet.IsVideo)
                            {
                                DJVideo dJVideo = new DJVideo();
                                string msg = string.Format("{2}，输入营业员,编号:{0}，姓名:{1}", frmSaleMan.saleMan, frmSaleMan.saleManName, msgText);
                                // The overlay text is centred to a width of 40 before it is sent
                                // as a single-line list.
                                msg = dJVideo.PaddingCenter(msg, 40);
                                List<string> lstr = new List<string>();
                                lstr.Add(msg);
                                dJVideo.SendVideoMsg(((int)OperType.InSaleMan).ToStringEx(), lstr);
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // Pricing runs only for ordinary items (itemcs_flag "0") and for the parent of a
                // combo (flag "1" with isPrimary). Combo components skip this block, so priModel
                // stays freshly constructed for them, and their amount is set in the final else
                // branch further down.
                if ((item.isPrimary && item.itemcs_flag == "1") || (item.itemcs_flag == "0"))
                {
                    // An exchange keeps the item's stored sale_prc. Every other sell way asks
                    // BizPrice for a price using the current member type, member info, integral
                    // flag and saleQty.
                    if (SellWay.exchange != selltype)
                    {
                        priModel = BizPrice.GetSalePrice(item, unitType, vipType, isIntegral, saleQty, vipInfo);
                        // A zero price blocks the sale except for items flagged "03", which get
                        // their price from the manual edit dialog later in this method.
                        if (priModel.Price.Value==0&&item.item_flag!="03")
                        {
                            MessageBoxEx.Show(this,"价格未录入,不能销售！", "", false);
                            return false;
                        }
                        // The level discount applies only to unit "A" with zk_flag "1", and the
                        // cheaper price wins. For example, with a regular price of 10, a level
                        // price of 8 for this saleQty gives price 8 and SaleType "70". A level
                        // price of 12 leaves 10 and the original SaleType.
                        if (unitType=="A"&&item.zk_flag=="1")
                        {
                            EvenzkResult evenzkResult = BizPrice.GetEvenzkPrice(item);
                            if (evenzkResult!=null&&evenzkResult.EvevLevels!=null)
                            {
                                decimal decLevelPrice = BizCommon.GetSpecLevelPrice(evenzkResult.EvevLevels, item.sale_prc, saleQty);
                                if (decLevelPrice < priModel.Price.Value)
                                {
                                    priModel.Price = decLevelPrice;
                                    priModel.SaleType = "70";
                                }
                            }
                        }
                        // The amount uses item.item_qty, not saleQty, so saleQty affects only
                        // which price is looked up.
                        totalPrice = priModel.Price.Value * item.item_qty;
                        // The price is compared with in_prc. For items flagged "00", a false
                        // result shows its message and aborts. A message that comes with a true
                        // result asks Yes/No, and No aborts. Other item flags pass both checks.
                        var result = BizPrice.SalePriceLessInPrice(item.item_id, item.in_prc, unitType, priModel, totalPrice);
                        if (!result.bResult&&item.item_flag=="00")
                        {
                            MessageBoxEx.Show(result.errMsg, "", false);
                            return false;
                        }
                        if (!string.IsNullOrEmpty(result.errMsg) && item.item_flag == "00")
                        {
                            var res = MessageBoxEx.Show(this,
                            result.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1);
                            if (res == DialogResult.No) return false;
                        }
                    }
                    else
                    {
                        priModel.Price = item.sale_prc;
                        totalPrice = priModel.Price.Value * item.item_qty;
                    }
                    paenEx.sale_prc = priModel.Price.Value;
                    paenEx.SpecSheet = priModel.SaleSheet_no;
                    paenEx.SpecType = priModel.SaleType;
                    paenEx.is_integral = priModel.Is_integral;
                    // scanWeight is true only when the item came in with scan_source 1.
                    paenEx.scanWeight = item.scan_source == 1 ? true : false;
                    // Unit type "B" shows the larger unit number, and every other unit type shows
                    // the base unit.
                    if (unitType == "B")
                    {
                        paenEx.unit = item.maxunit_no;
                    }
                    else
                    {
                        paenEx.unit = item.unit_no;
                    }
                }
                paenEx.item_qty = item.item_qty;
                // A recovery sale always stores a negative quantity, for example 2 becomes -2 and
                // -2 stays -2. This tests the form's sellWay field, while the pricing above tests
                // the selltype argument.
                if (sellWay == SellWay.recovery)
                {
                    paenEx.item_qty = -Math.Abs(item.item_qty);
                }

                // Exactly one branch sets sale_amt. A clicked item flagged "01" with a scale
                // configured takes amount and weight from the weighing dialog, and the weight
                // replaces the quantity. Cancelling aborts the add.
                if (isClick && item.item_flag == "01" && scalgeName != "无电子秤_none")
                {
                    using (FrmScaleItem frmScaleItem = new FrmScaleItem(item, priModel.Price.Value, 0))
                    {
                    DialogResult dialogResult = frmScaleItem.ShowDialog();
                    if (dialogResult == DialogResult.OK)
                    {
                        paenEx.sale_amt = frmScaleItem.deAmt;
                        paenEx.item_qty = frmScaleItem.deckg;
                    }
                    else
                    {
                        return false;
                    }
                    }
                }
                else if (item.item_flag == "01" && eleIsDouPrice == "1")
                {
                    paenEx.sale_amt = priModel.Price.Value * item.item_qty;
                }
                else if (item.item_flag == "03" && (item.isPrimary && item.itemcs_flag == "1" || item.itemcs_flag == "0"))
                {
                    using (FrmItemEdit frmItemEdit = new FrmItemEdit(OperType.MaintPrc, item, unitType))
                    {
                    // The dialog's left edge sits at the horizontal centre of pnlItemInfo, and it
                    // is centred vertically on that panel. StartPosition must be Manual or this
                    // Location is ignored.
                    frmItemEdit.Location = new Point(pnlItemInfo.Location.X + pnlItemInfo.Width / 2, pnlItemInfo.Location.Y + pnlItemInfo.Height / 2 - frmItemEdit.Height / 2);
                    frmItemEdit.StartPosition = FormStartPosition.Manual;
                    if (frmItemEdit.ShowDialog() == DialogResult.Yes)
                    {
                        decimal pValue = frmItemEdit.Result;
                        BizPrice.ChangePrice(paenEx, pValue);
                    }
                    else
                    {
                        return false;
                    }
                    }
                }
                else
                {
                    // Main-level lines take the computed totalPrice. A combo component with
                    // add_pri "1" charges its own sale_prc once, regardless of quantity, for
                    // example sale_prc 3 gives sale_prc 3 and sale_amt 3. Other components are
                    // recorded at 0.
                    if ((item.isPrimary && item.itemcs_flag == "1") || (item.itemcs_flag == "0")) paenEx.sale_amt = totalPrice;
                    else if (item.add_pri == "1") { paenEx.sale_prc = item.sale_prc; paenEx.sale_amt = item.sale_prc; }
                    else paenEx.sale_amt = 0;
                }
                // Mode "2" of this setting rounds each line, and mode "3" rounds only the order
                // total in StatisTotal. The removed part is kept in round_amt. For example, if
                // GetPosdecimal returned 12.30 for 12.37, round_amt would be 0.07 and sale_amt
                // 12.30.
                if (isRudPrice == "2")
                {
                    decimal tmpAmt = BizPrice.GetPosdecimal(paenEx.sale_amt);
                    if (tmpAmt != paenEx.sale_amt)
                    {
                        paenEx.round_amt = paenEx.sale_amt - tmpAmt;
                    }
                    paenEx.sale_amt = tmpAmt;
                    // When pricing produced a SaleType and moneyround is not "0", the line's
                    // SpecType is overwritten with "20".
                    if (!string.IsNullOrEmpty(priModel.SaleType) && moneyround != "0")
                    {
                        paenEx.SpecType = "20";
                    }
                }
                paenEx.unit_type = unitType;
                paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Height = 60;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                // Clicking a line makes it the current paenEx, and the taste and change actions
                // work on paenEx.
                paenEx.Click += new System.EventHandler(saleItem_Click);
                listUserItemFood.Add(paenEx);
                // The panel is rebuilt from scratch: every line is unchecked and re-added in
                // reverse list order, newest first. Together with Dock Top, this sets the
                // on-screen order.
                pnlSaleDetail.Controls.Clear();
                int curIndex = 1;
                for (int i = 0; i < listUserItemFood.Count; i++)
                {
                    if (listUserItemFood[i].itemInfo.itemcs_flag == "0" || ((listUserItemFood[i].itemInfo.itemcs_flag == "1" && listUserItemFood[i].itemInfo.isPrimary)))
                    {
                        curIndex++;
                    }
                    listUserItemFood[i].Checked = false;
                    pnlSaleDetail.Controls.Add(listUserItemFood[listUserItemFood.Count - i - 1]);
                }
                // The newest main-level line is then checked. Combo components are skipped, so
                // after a combo expands, the selection stays on its parent.
                for (int i = 0; i < listUserItemFood.Count; i++)
                {
                    if (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "0" || ((listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "1" && listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.isPrimary)))
                    {
                        listUserItemFood[listUserItemFood.Count - 1 - i].Checked = true;
                        break;
                    }
                }
                OderbySort();
                SetNextButton();
                lblMsg.Text = string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", item.item_name, item.item_barcode, item.sale_prc.ToString("F2"));
                BizLog.AddLog(new pos_log
                {
                    item_id = item.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "扫描商品"+item.item_barcode,
                    oper_type = ((int)OperType.ScanBinBarcode).ToStringEx()
                });
                // StatisTotal reads pnlSaleDetail.Controls, so it must run after the rebuild
                // above.
                StatisTotal();
                ShowDisplay.ShowDisplayImg(item.item_id.ToStringEx());
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
            }
            catch (Exception ex)
            {
                // A failure after listUserItemFood.Add leaves the line in the list even though
                // false is returned.
                Log.WriteLog(typeof(FrmMainFood), ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 添加套餐
        /// </summary>
        /// <param name="itemFood"></param>
        private void AddSaleDetailItem(UserItemFood itemFood,string primaryId)
        {
            try
            {
                // The components of the parent item are loaded through GetcsModels, keyed by item
                // id and softid.
                List<bi_item> listDetailItem = bizDetail.GetcsModels(new bi_detailcsparam
                {
                    itemId = itemFood.itemInfo.item_id,
                    softid = SysPara.softid
                });
                // The parent and its components share one id. A parent without one gets a new GUID
                // with the dashes removed, 32 hex characters. Otherwise the parent's id fills in
                // an empty argument, and a non-empty argument is used as given.
                if (string.IsNullOrWhiteSpace(itemFood.PrimaryId))
                {
                    primaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");
                    itemFood.PrimaryId = primaryId;
                }
                else if (string.IsNullOrWhiteSpace(primaryId))
                {
                    primaryId = itemFood.PrimaryId;
                }
                // Each component is marked as a non-primary combo line and linked to the parent
                // through main_id, and child_id takes its own item id. Because of these flags,
                // AddSaleItem skips pricing and charges only add_pri components. isClick false
                // skips the weighing dialog, and the salesperson prompt, when enabled, still runs
                // once per component.
                for (int i = 0; i < listDetailItem.Count; i++)
                {
                    listDetailItem[i].main_id = itemFood.itemInfo.item_id;
                    listDetailItem[i].isPrimary = false;
                    listDetailItem[i].itemcs_flag = "1";
                    listDetailItem[i].child_id = listDetailItem[i].item_id;
                    AddSaleItem(listDetailItem[i], itemFood.unit_type, sellWay, false, primaryId, decimal.One);
                    // The panel is repainted after each component so lines appear as they are
                    // added.
                    pnlSaleDetail.Update();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }
        /// <summary>
        /// 获取商品是否停用/不可销售
        /// </summary>
        /// <param name="item_id"></param>
        /// <returns></returns>
        private bool isStopSale(int item_id)
        {
            bool isSure = false;
            try
            {
                // Only the item's combo components are examined, not the item itself, so an empty
                // component list or a logged exception gives false.
                List<bi_item> lstItem = bizDetail.GetcsModels(new bi_detailcsparam
                {
                    itemId = item_id,
                    softid = SysPara.softid
                });
                // The first component with status "00" or sale_flag "0" shows its message and
                // returns true at once, so later components are not checked.
                for (int i = 0; i < lstItem.Count; i++)
                {
                    if (lstItem[i].item_status == "00")
                    {
                        MessageBoxEx.Show(this, "商品[" + lstItem[i].item_name + "]已停用,不能销售！", "", false);
                        return true;
                    }
                    else
                    {
                        if (lstItem[i].sale_flag == "0")
                        {
                            MessageBoxEx.Show(this, "商品[" + lstItem[i].item_name + "]不可销售！", "", false);
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
            return isSure;
        }
        /// <summary>
        /// 获取商品是否套餐
        /// </summary>
        /// <param name="itemFood"></param>
        /// <returns></returns>
        private bool isItemcs(UserItemFood itemFood)
        {
            bool isSure = false;
            try
            {
                List<bi_item> listDetailItem = bizDetail.GetcsModels(new bi_detailcsparam
                {
                    itemId = itemFood.itemInfo.item_id,
                    softid = SysPara.softid
                });
                // The result is true when the component lookup returns null or nothing, and false
                // when components exist or the lookup throws.
                if (listDetailItem == null || listDetailItem.Count == 0)
                {
                    isSure = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
            return isSure;
        }

        /// <summary>
        /// The quantity comes entirely from FrmCommon.GetItemQty for the given line.
        /// </summary>
        public decimal GetItemQty(UserItemFood uItem)
        {
            decimal iQty = 0;
            iQty = FrmCommon.GetItemQty(uItem);
            return iQty;
        }
        /// <summary>
        /// Tries to add one more unit to an existing line instead of creating a new one, and
        /// returns true when a matching line was found. When it returns false, nothing on the panel
        /// has changed.
        /// </summary>
        private bool ExistsSaleList(bi_item item, string unit_type)
        {
            // Item id 0 never merges.
            if (item.item_id == 0)
            {
                return false;
            }
            else
            {
                bool flag = false;
                decimal tmpPrice = 0;
                decimal totalQty = 1;
                try
                {
                    string isRudPrice = BizSystem.GetValue("IsMoneyRudPriceAmt");
                    foreach (Control ctl in pnlSaleDetail.Controls)
                    {
                        if (ctl is UserItemFood)
                        {
                            // A line matches only on the same item id, unit type, combo flag and
                            // item_size, and only items flagged "00" can match. Weighed and
                            // manually priced items therefore always get a new line.
                            if (((UserItemFood)ctl).itemInfo.item_id == item.item_id && item.item_flag == "00" && ((UserItemFood)ctl).unit_type == unit_type && ((UserItemFood)ctl).itemInfo.itemcs_flag == item.itemcs_flag && item.item_size == ((UserItemFood)ctl).itemInfo.item_size)
                            {
                                // A non-positive item_qty on the stored item is reset to 1 before
                                // it is used as the pack count for unit "B".
                                if (((UserItemFood)ctl).itemInfo.item_qty <= 0)
                                    ((UserItemFood)ctl).itemInfo.item_qty = 1;
                                // totalQty is the quantity the stock check will see. Unit "A" adds
                                // 1. Unit "B" adds a whole pack, for example existing 24 plus 1 ×
                                // unit_factor 12 gives 36.
                                if (unit_type == "A")
                                    totalQty = (GetItemQty(((UserItemFood)ctl)) + 1);
                                else if (unit_type == "B")
                                    totalQty = GetItemQty(((UserItemFood)ctl)) + ((UserItemFood)ctl).itemInfo.item_qty * ((UserItemFood)ctl).itemInfo.unit_factor;
                               

                                // If CheckItemQty refuses, the line is left unchanged, but flag is
                                // still set below, so the item counts as found and no new line is
                                // implied.
                                if (FrmCommon.CheckItemQty(item, totalQty, sellWay, this))
                                {
                                    // A recovery line moves one further below zero, for example -2
                                    // becomes -3.
                                    if (sellWay == SellWay.recovery)
                                    {
                                        ((UserItemFood)ctl).item_qty -= 1;
                                    }
                                    else
                                    {
                                        ((UserItemFood)ctl).item_qty += 1;
                                    }
                                    // The price is fetched again for the new quantity, which lets
                                    // quantity-based prices change.
                                    EvenzkResult evenzkResult = BizPrice.GetEvenzkPrice(item);
                                    SalePriceRet priModel = BizPrice.GetSalePrice(item, unit_type, vipType, isIntegral, ((UserItemFood)ctl).item_qty, vipInfo);
                                    if (evenzkResult!=null&&evenzkResult.EvevLevels!=null)
                                    {
                                        if (((UserItemFood)ctl).unit_type == "A" && ((UserItemFood)ctl).itemInfo.zk_flag == "1")
                                        {
                                            decimal saleQty = ((UserItemFood)ctl).item_qty;
                                            // The tiered price is applied unit by unit. For each k
                                            // from 1 to the quantity, the cheaper of the level
                                            // price for k and the regular price is added to
                                            // tmpPrice, and the average becomes sale_prc. For
                                            // example, with a regular price of 9 and level prices
                                            // of 10, 8 and 8, the result is 9 + 8 + 8 = 25 and
                                            // sale_prc 25/3. tmpPrice then holds the line total.
                                            for (int k = 1; k <= Math.Abs(saleQty); k++)
                                            {
                                                decimal priceSale= item.sale_prc;
                                                decimal decLevelPrice = BizCommon.GetSpecLevelPrice(evenzkResult.EvevLevels, item.sale_prc, k);
                                                if (decLevelPrice < priModel.Price.Value)
                                                {
                                                    priceSale = decLevelPrice;
                                                    priModel.SaleType = "70";
                                                }
                                                else
                                                {
                                                    priceSale = priModel.Price.Value;
                                                }
                                                tmpPrice += priceSale;
                                            }
                                            ((UserItemFood)ctl).sale_prc = tmpPrice / Math.Abs(saleQty);
                                        }
                                        else
                                        {
                                            // Without a level discount, the amount is the line's
                                            // existing sale_prc times the new quantity, and the
                                            // re-fetched price is not applied.
                                            tmpPrice = ((UserItemFood)ctl).sale_prc * ((UserItemFood)ctl).item_qty;
                                        }
                                    }
                                    else
                                    {
                                        tmpPrice = ((UserItemFood)ctl).sale_prc * ((UserItemFood)ctl).item_qty;
                                    }
                                    // Per-line rounding works as in AddSaleItem, with the
                                    // difference kept in round_amt.
                                    if (isRudPrice == "2")
                                    {
                                        decimal tmp = BizPrice.GetPosdecimal(tmpPrice);
                                        if (tmp != tmpPrice)
                                        {
                                            ((UserItemFood)ctl).round_amt = tmpPrice - tmp;
                                        }
                                        tmpPrice = tmp;
                                    }
                                    ((UserItemFood)ctl).sale_amt = tmpPrice;
                                    ((UserItemFood)ctl).Checked = true;
                                    StatisTotal();
                                   
                                }
                                flag = true;

                                break;
                            }
                        }
                    }
                    if (flag)
                    {
                        // Matching lines are checked and all others unchecked. item_size is not
                        // compared here, so the same item in another size is also checked.
                        foreach (Control ctl in pnlSaleDetail.Controls)
                        {
                            if (ctl is UserItemFood)
                            {
                                if (((UserItemFood)ctl).itemInfo.item_id == item.item_id && ((UserItemFood)ctl).unit_type == unit_type && ((UserItemFood)ctl).itemInfo.itemcs_flag == item.itemcs_flag)
                                {
                                    ((UserItemFood)ctl).Checked = true;
                                }
                                else
                                    ((UserItemFood)ctl).Checked = false;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainFood), ex);
                }
                return flag;
            }
        }


        /// <summary>
        /// 金额统计
        /// </summary>
        private void StatisTotal()
        {
            // The totals are rebuilt from zero on every call by walking the panel's controls.
            dPaidTotal = 0;
            dQnty = 0;
            decimal firstItemAmt = 0;
            int rIndex = 0;
            try
            {
                foreach (Control ctl in pnlSaleDetail.Controls)
                {
                    if (ctl is UserItemFood)
                    {
                        var uItem = ((UserItemFood)ctl);
                        // Main-level lines add the absolute amount and their quantity. Combo
                        // components add only their amount, and only with add_pri "1". This way,
                        // refunds are also summed as positive values.
                        if (uItem.itemInfo.itemcs_flag == "0" || ((uItem.itemInfo.itemcs_flag == "1" && uItem.itemInfo.isPrimary)))
                        {
                            dPaidTotal += Math.Abs(uItem.sale_amt);
                            dQnty += uItem.item_qty; 
                        }
                          
                        else if ((uItem.itemInfo.itemcs_flag == "1" && uItem.itemInfo.add_pri == "1"))
                            dPaidTotal += Math.Abs(uItem.sale_amt);

                        // Taste surcharges with qty_dou "1" scale with quantity, for example 2 ×
                        // 1.5 gives 3.0. Other surcharges are added once.
                        if (uItem.tasteInfos != null && uItem.tasteInfos.Count > 0)
                        {
                            foreach (bi_taste tInfo in uItem.tasteInfos)
                            {
                                if (tInfo.qty_dou == "1")
                                    dPaidTotal += Math.Abs(uItem.item_qty * tInfo.add_range);
                                else
                                    dPaidTotal += Math.Abs(tInfo.add_range);
                            }
                        }
                        // firstItemAmt is the amount of the first control in the panel's
                        // collection. The display shows it when the total is not sent.
                        if (rIndex == 0) {
                            firstItemAmt = Math.Abs(uItem.sale_amt);
                        }
                        rIndex++;
                    }
                }
                string isRudPrice = BizSystem.GetValue("IsMoneyRudPriceAmt");
                if (isRudPrice == "3")
                {
                    dPaidTotal =BizPrice.GetPosdecimal( dPaidTotal);
                }
                // dPayAmt is the gross amount. dPaidTotal becomes the amount still due after
                // FreeAmt, otherAmt and yfPayAmt are subtracted.
                dPayAmt = dPaidTotal;
                if (sellWay == SellWay.recovery)
                {
                    dPayAmt = -dPaidTotal;
                    // For recovery the gross is negated and the deductions are still subtracted,
                    // and the result is capped at 0 from above. For example, a gross of 50 with
                    // FreeAmt 5 gives dPayAmt -50 and dPaidTotal -55.
                    dPaidTotal = (-dPaidTotal) - FreeAmt - otherAmt - yfPayAmt;
                    if (dPaidTotal > 0)
                        dPaidTotal = 0;
                }
                else
                {
                    // For example, a gross of 50 with FreeAmt 5 gives 45. A result below zero is
                    // floored to 0.
                    dPaidTotal = dPaidTotal - FreeAmt - otherAmt - yfPayAmt;
                    if (dPaidTotal < 0)
                        dPaidTotal = 0;
                }
                if (BizSystem.IsSendTotalAmt())
                {
                    display_info displayInfo = new display_info();
                    displayInfo.disCmd = DisCmd.WriteTotalMoney;
                    displayInfo.disText = new string[1] { dPaidTotal.ToString("0.00") };
                    Display.SendDis(displayInfo);
                }
                else
                {
                    display_info displayInfo = new display_info();
                    displayInfo.disCmd = DisCmd.WriteTotalMoney;
                    displayInfo.disText = new string[1] { firstItemAmt.ToString("0.00") };
                    Display.SendDis(displayInfo);
                }
                SetQuickKey(dPaidTotal);
                uReceipt.sale_amt = dPaidTotal.ToString("0.00");
                uTotalAmt.sale_amt = dPayAmt.ToString("0.00");
                // The field tmpAmt remembers the last payable amount, so the background display
                // refresh starts only when dPayAmt actually changes.
                if (tmpAmt != dPayAmt)
                {
                    lblTotal_TextChanged(null, null);
                    tmpAmt = dPayAmt;
                }
                // isOk becomes true when the amount due rounds to zero at four decimals, for
                // example after deductions cover the whole order.
                if (Math.Round(dPaidTotal, 4) == 0)
                {
                    isOk = true;
                }
                else
                {
                    isOk = false;
                }
                Log.WriteDebug(typeof(FrmMainFood), "结算完成标识isOk：" + isOk);
                // The tendered-amount box starts at 0.00 when receiptMoenySet is "0", and
                // otherwise at the amount due.
                if (BizSystem.GetValue("receiptMoenySet") == "0")
                    this.txtPay.Text = "0.00";
                else
                    this.txtPay.Text = uReceipt.sale_amt;
                this.lblQnty.Text = dQnty.ToString("0.00");
                txtPay.Update();
                // All three member flags end up true after every successful recalculation.
                if (!isVipPay)
                {
                    isVipPay = true;
                }
                if (!isVipZC) isVipZC = true;
                if (!isVipFL) isVipFL = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        private void SetQuickKey(decimal payAmt)
        {
            //当前需要支付金额
            List<decimal> lstPay = BizPay.GetQuickKeyLst(payAmt);
            // The first four amounts from GetQuickKeyLst label the four quick keys, and each Tag
            // holds the same text. The list must have at least four entries.
            this.bntex23.Tag = this.bntex23.ButtonText = lstPay[0].ToString();
            this.bntex24.Tag = this.bntex24.ButtonText = lstPay[1].ToString();
            this.bntex25.Tag = this.bntex25.ButtonText = lstPay[2].ToString();
            this.bntex26.Tag = this.bntex26.ButtonText = lstPay[3].ToString();
        }

        /// <summary>
        /// 子项被选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saleItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The clicked line becomes paenEx, the target for the taste, change and other line
                // actions.
                this.paenEx = (UserItemFood)sender;
                lblMsg.Text = string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", ((UserItemFood)sender).itemInfo.item_name, ((UserItemFood)sender).itemInfo.item_barcode, ((UserItemFood)sender).sale_prc.ToString("F2"));
                lblMsg.Update();
                // While a taste or change mode is active, clicking a line immediately runs that
                // action on it.
                if (operateFlag == "taste")
                {
                    btnTaste_Click(null, null);
                }
                else if (operateFlag == "change")
                {
                    btnChange_Click(null, null);
                }
                string PosMustInputToItem = BizSystem.GetValue("PosMustInputToItem");
                // When salespeople are tracked per line, the label shows the clicked line's
                // salesperson.
                if (PosMustInputToItem == "1")
                {
                    this.lblSaleMan.Text = ((UserItemFood)sender).SaleManName;

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        public void saleItem_DoubleClick(object sender, EventArgs e)
        {

        }

        private void ShowDisplayData()
        {
            // The customer display form is created only when enabled, and the overload below does
            // nothing while it is null.
            if (SysPara.Instance.setupOpSet.IsUserDis)
            {
                frmdisplay = new FrmDisplay();
                frmdisplay.Show();

            }
            if (SysPara.Instance.setupOpSet.IsShowItemPic)
            {
                isShowItemPic = true;
            }
        }
        private void ShowDisplayData(int itemid, string itemname, string price, string qnty, string sumAmt,string vipno="",string vip_integral="")
        {
            try
            {
                // Only the item image is sent, and only when showing item pictures was enabled.
                if (frmdisplay != null)
                {

                    if (isShowItemPic)
                    {
                        frmdisplay.SetItemImg(itemid.ToStringEx());
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        private void lblTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The refresh runs on a thread-pool task so the sale screen is not held up, and
                // ShowItemInfo catches and logs its own errors.
                Task task = new Task(() => { ShowItemInfo(); });
                task.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        private void ShowItemInfo()
        {
            try
            {
                try
                {
                    // obShowAd serialises overlapping refresh tasks so the display receives one
                    // complete list at a time.
                    Monitor.Enter(obShowAd);
                    List<DisplayItemInfo> itemLst = GetItemLst();
                    ShowDisplay.ShowDisplayItem(itemLst, uTotalAmt.sale_amt);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainFood), ex);
                }
            }
            finally
            {
                Monitor.Exit(obShowAd);
            }
        }

        private void pnlTitle2_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left-button press starts a drag. offset is the cursor's distance from the
            // form's top-left corner.
            if (MouseButtons.Left != e.Button) return;
            isLeft = true;
            Point p = this.PointToScreen(e.Location);
            offset = new Point(p.X - this.Left, p.Y - this.Top);
        }

        private void pnlTitle2_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left != e.Button) return;
            if (isLeft)
            {
                Point p = Control.MousePosition;
                int x = p.X - offset.X;
                int y = p.Y - offset.Y;
                // The new position is clamped so the form cannot be dragged past the top or left
                // screen edge.
                if (x < 0)
                {
                    x = 0;
                }
                if (y < 0)
                {
                    y = 0;
                }
                Location = new Point(x, y);
            }
        }

        private void pnlTitle2_MouseUp(object sender, MouseEventArgs e)
        {
            isLeft = false;
        }
        /// <summary>
        /// 获取展示的商品列表
        /// </summary>
        /// <returns></returns>
        private List<DisplayItemInfo> GetItemLst()
        {
            List<DisplayItemInfo> itemLst = new List<DisplayItemInfo>();
            // The list is built from a background task, so the panel's controls are read through
            // Invoke on the UI thread. Insert(0) reverses the panel's control order.
            if (pnlSaleDetail.InvokeRequired)
            {
                pnlSaleDetail.Invoke(new ThreadStart(delegate
                {
                    foreach (Control ctl in pnlSaleDetail.Controls)
                    {
                        if (ctl is UserItemFood)
                        {
                            itemLst.Insert(0, GetDisplayItemInfo((UserItemFood)ctl));
                        }
                    }
                }));

            }
            else
            {
                foreach (Control ctl in pnlSaleDetail.Controls)
                {
                    if (ctl is UserItemFood)
                    {
                        itemLst.Insert(0, GetDisplayItemInfo((UserItemFood)ctl));
                    }
                }
            }

            return itemLst;
           
        }

        private DisplayItemInfo GetDisplayItemInfo(UserItemFood tmp)
        {
            DisplayItemInfo itemInfo = new DisplayItemInfo();
            itemInfo.sort = tmp.Order;
            itemInfo.itemName = tmp.itemInfo.item_name;
            itemInfo.itemPrc = tmp.sale_prc.ToString("0.00");
            // In recovery, quantity and amount always get exactly one minus sign on their absolute
            // values, for example -2 becomes "-2.000".
            if (sellWay == SellWay.recovery)
            {
                itemInfo.itemQty = "-" + Math.Abs(tmp.item_qty).ToString("0.000");
                itemInfo.itemAmt = "-" + Math.Abs(tmp.sale_amt).ToString("0.00");
            }
            else
            {
                itemInfo.itemQty = tmp.item_qty.ToString("0.000");
                itemInfo.itemAmt = tmp.sale_amt.ToString("0.00");
            }

            return itemInfo;
        }

        private void pnlClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
