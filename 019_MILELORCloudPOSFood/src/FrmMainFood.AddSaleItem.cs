/*
 * Adds dishes to the current food order and keeps the order totals up to date. The click handler
 * first makes sure a table deal exists and checks that the item and its set-meal sub-dishes can be
 * sold. It then either merges the dish into an existing cart line through ExistsSaleList or prices
 * a new line through AddSaleItem. AddSaleItem builds a UserItemFood row, may prompt for salesman,
 * scale weight or price, and rebuilds pnlSaleDetail from listUserItemFood. A set-meal primary
 * shares a PrimaryId with the sub-dishes that AddSaleDetailItem then adds through AddSaleItem, and
 * every added line ends with StatisTotal recomputing totals, customer display, quick pay keys and
 * isOk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Pay;
using MILELOR.Utility;
namespace MILELOR.Cloud.POS.Food
{
public partial class FrmMainFood : Form
{
    /// <summary>
    ///商品信息
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <param name="isClick">true:手动点击商品 false:条码/助记码</param>
    /// <param name="isContainDetail">是否包含套菜子菜</param>
    private void itemInfo_ItemInfoChange(object sender, EventArgs e, bool isClick = true, bool isContainDetail = false, bool isShowISize = true)
    {
        // The running quantity for the ScanItemAdd "1" branch; it reaches AddSaleItem as saleQty,
        // which is only used there for the tiered discount lookup.
        decimal decSaleQty = 1;
        string deskIds = string.Empty;

        UserItemFood uItem = null;
        try
        {
            #region 所有菜都按品相超市第一步先选桌台
            // An empty deal number means no table is selected yet, so the table selection window
            // opens first; if the user still leaves it empty, nothing is added.
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
            {

                trlMore_Button_Click(ShowWindow.FrmSelDesk, 0, string.Empty);
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    return;
                }
            }
            #endregion



           //商品销售判断，0462

            uItem = (UserItemFood)sender;
            // Only a sale_flag of exactly "1" passes; any other value, including null, shows the
            // message and stops.
            if (uItem.itemInfo.sale_flag != "1")
            {
                MessageBoxEx.Show(this, string.Format("【{0}】商品不允许销售",((UserItemFood)sender).itemInfo.item_name), "", false);
                return;
            }
            // When sellWay is NoPayReturn and isNoPayRet is set, adding items is refused outright.
            if (sellWay == SellWay.NoPayReturn && isNoPayRet == true)
            {
                MessageBoxEx.Show(this, "按单退货不允许添加商品！", "", false);
                return;
            }
            //检查顾客是否可以消费
            if (!isStopSale(uItem.itemInfo.item_id))
            {
                #region 套菜
                // A set-meal primary is refused when isItemcs finds no sub-dishes, and stops
                // silently when isBranchCls returns false.
                if (uItem.itemInfo.itemcs_flag == "1" && uItem.itemInfo.isPrimary == true)
                {
                    if (isItemcs((UserItemFood)sender))
                    {
                        MessageBoxEx.Show("套菜未增加子菜，不能销售", "", false);
                        return;
                    }
                    if (!isBranchCls((UserItemFood)sender))
                    {
                        return;
                    }

                }
               
                #endregion

                #region 加减状态

                //扫描商品销售方式 0-商品数量累加 1-商品数量不累加
                if (BizSystem.GetValue("ScanItemAdd", false) == "1")
                {
                    // ExistsSaleList returns true whenever a matching line exists, and it updates
                    // that line itself, so a new line is only built when it returns false. A match
                    // whose quantity check fails also returns true, so nothing is added in that
                    // case.
                    if (!ExistsSaleList(uItem.itemInfo, uItem.unit_type))
                    {
                            // Forces item_qty to at least 1 before the quantity is computed, so a
                            // "B" line never contributes zero.
                            if (((UserItemFood)sender).itemInfo.item_qty <= 0)
                                ((UserItemFood)sender).itemInfo.item_qty = 1;
                            // Unit "A" adds one to the quantity already in the cart, and unit "B"
                            // adds item_qty times unit_factor, e.g. 2 in cart, item_qty 1,
                            // unit_factor 6 gives 8. Any other unit type leaves the value at 1.
                            if (uItem.unit_type == "A")
                                decSaleQty = GetItemQty((UserItemFood)sender) + 1;
                            else if (uItem.unit_type == "B")
                                decSaleQty = GetItemQty((UserItemFood)sender) + ((UserItemFood)sender).itemInfo.item_qty * uItem.itemInfo.unit_factor;

                            // The cumulative quantity is validated against the current sellWay; on
                            // false the item is not added.
                            if (FrmCommon.CheckItemQty(((UserItemFood)sender).itemInfo, decSaleQty, sellWay, this))
                            {
                                // An ordinary item with size variants opens the size window and
                                // returns here without adding a line; only a set-meal primary gets
                                // a fresh dash-free GUID as PrimaryId, which its sub-dishes later
                                // share.
                                if (uItem.itemInfo.itemcs_flag == "0" & isShowISize  )
                                {
                                    List<bi_item> itemSizeLst = bizItemSize.GetItemSizeLst(uItem.itemInfo.item_id);
                                    if (itemSizeLst != null && itemSizeLst.Count > 0 )
                                    {
                                        ShowFrom(ShowWindow.FrmItemSize, itemSizeLst);
                                        return;
                                    }
                                }
                                else if (uItem.itemInfo.itemcs_flag == "1" && uItem.itemInfo.isPrimary) //套菜生成主ID 用于判定吊子菜的条件
                                    uItem.PrimaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");
                                // Sub-dishes are added only when the primary line was actually
                                // added and the caller has not said the details are already
                                // included.
                                if (AddSaleItem(uItem.itemInfo, uItem.unit_type, SellWay.ScanProductAdd, isClick, uItem.PrimaryId, decSaleQty))
                                    if (uItem.itemInfo.itemcs_flag == "1" && isContainDetail == false)
                                        AddSaleDetailItem((UserItemFood)sender, string.Empty);

                            }
                    }


                }
                else
                {
                    // Reached when ScanItemAdd is not "1": no existing line is looked up, so every
                    // click builds a new line.
                    decimal decSaleQuantity = 1;


                    if (uItem.unit_type == "A")
                        decSaleQuantity = GetItemQty((UserItemFood)sender) + 1;
                    else if (uItem.unit_type == "B")
                        decSaleQuantity = GetItemQty((UserItemFood)sender) + uItem.itemInfo.item_qty * uItem.itemInfo.unit_factor;


                    // Unlike the other branch, item_qty is normalised only after this check, so a
                    // "B" item with item_qty 0 is checked with the cart quantity plus 0.
                    if (FrmCommon.CheckItemQty(((UserItemFood)sender).itemInfo, decSaleQuantity, sellWay, this))
                    {
                            if (((UserItemFood)sender).itemInfo.item_qty <= 0)
                                ((UserItemFood)sender).itemInfo.item_qty = 1;

                            decSaleQty = 1;
                            if (uItem.itemInfo.itemcs_flag == "0" & isShowISize)
                            {
                                List<bi_item> itemSizeLst = bizItemSize.GetItemSizeLst(uItem.itemInfo.item_id);
                                if (itemSizeLst != null && itemSizeLst.Count > 0)
                                {
                                    ShowFrom(ShowWindow.FrmItemSize, itemSizeLst);
                                    return;
                                }
                            }
                            else if (uItem.itemInfo.itemcs_flag == "1" && uItem.itemInfo.isPrimary) //套菜生成主ID 用于判定吊子菜的条件
                                uItem.PrimaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");
                            // Here decSaleQuantity, not decSaleQty, is what AddSaleItem receives
                            // for the tier lookup.
                            if (AddSaleItem(uItem.itemInfo, uItem.unit_type, SellWay.ScanProductAdd, isClick, uItem.PrimaryId, decSaleQuantity))
                                if (uItem.itemInfo.itemcs_flag == "1" && isContainDetail == false)
                                    AddSaleDetailItem((UserItemFood)sender, string.Empty);
                    }
                }
            }
            // Runs after every path that does not return early, including when isStopSale blocks
            // the sale, so the keypad is hidden and the code box cleared.
            keyBorad.Visible = false;
            keyBorad.Enabled = false;
            txtCode.Text = "";
            #endregion
        }
        catch (Exception ex)
        {
            // Exceptions are only logged; the user sees no message and the cart keeps whatever was
            // added before the failure.
            Log.WriteLog(typeof(FrmMainFood), ex);
        }
    }
    /// <summary>
    /// 将点击键加入销售
    /// </summary>
    /// <param name="uItem">点击对象</param>
    private bool AddSaleItem(bi_item item, string unitType, SellWay selltype, bool isClick, string sPrimaryId, decimal saleQty = 1)
    {

        // Returns true only when a line was appended; every cancelled dialog or failed check
        // returns false so the caller skips sub-dishes.
        try
        {
            //1479 - 半价收费（前后台菜品价格小数为.5的都是半价）
            string sEleisDouPrice = BizSystem.GetValue("eleIsDouPrice", false);  //扫描商品价格.采用半价规则
            // An empty scale name is replaced with the "无电子秤_none" marker, which the scale check
            // further down compares against.
            string sScaleType = SysPara.Instance.SelScaleShow.scalgeName;
            if (string.IsNullOrEmpty(sScaleType))
            {
                sScaleType = "无电子秤_none";
            }
            // Starts empty; it is only filled inside the pricing block, so lines that skip that
            // block keep an unset Price.
            SalePriceRet saleprcret = new SalePriceRet();
            decimal decPaidTotal = 0;
            // A value of "2" here turns on per-line amount rounding further down; StatisTotal
            // reads the same setting and rounds the order total on "3".
            string sMoneyRud = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
            //特价单折算规则，金额尾数处理
            string sMoneyRudPriceAmt = BizSystem.GetValue("moneyround", false);
            // A new row control is created on every call and stored in paenEx, so paenEx always
            // refers to the most recently built line.
            this.paenEx = new UserItemFood(UserItemFood.Style.GoodsShow, item);
            this.paenEx.PrimaryId = sPrimaryId;

            //是否输入营业员控制
            string sInputSalesMan = BizSystem.GetValue("PosMustInputItemNo");
            // When a salesman is mandatory, the operator must first pass AuthOper for the dialog's
            // lower-cased Tag and then confirm the dialog; failing or cancelling either one
            // returns false and no line is added.
            if (sInputSalesMan == "1")
            {
                using (FrmSaleMan frm = new FrmSaleMan("", ""))
                {
                    bool retflag = false;
                    retflag = AuthOper.Authorized(Utils.ToStringEx(frm.Tag).ToLower());
                    if (!retflag)
                    {
                        return false;
                    }

                    frm.TopMost = true;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen salesman is stored on the line and shown in lblSaleMan,
                        // logged with the item number, and sent as a 40-character centred text
                        // when video overlay is enabled.
                        lblSaleMan.Text = this.paenEx.SaleManName = frm.saleManName;
                        this.paenEx.SaleMan = frm.saleMan;
                        string itemstr = string.Format("商品货号：{0}", item.item_subno);
                        BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx(27),  oper_txt = string.Format("{2}，营业员编号：{0}，姓名：{1}", frm.saleMan, frm.saleManName, itemstr) });
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo djvideo = new DJVideo();

                            string video = string.Format("{2}，输入营业员,编号:{0}，姓名:{1}", frm.saleMan, frm.saleManName, itemstr);
                            video = djvideo.PaddingCenter(video, 40);
                            List<string> vMsg = new List<string>();
                            vMsg.Add(video);
                            djvideo.SendVideoMsg(Utils.ToStringEx(27), vMsg);
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            //计算价格
            if (item.isPrimary &&
               item.itemcs_flag == "1" || item.itemcs_flag == "0")
            {
                // Only set-meal primaries and ordinary items get here, because && binds tighter
                // than ||; sub-dishes skip pricing. The Assist sell way skips the price lookup and
                // the checks and takes item.sale_prc as it stands.
                if (SellWay.Assist != selltype)
                {
                    // The price comes from BizPrice with the current VIP data; a zero price is
                    // refused except for item_flag "03", whose price is entered in the edit dialog
                    // further down.
                    saleprcret = BizPrice.GetSalePrice(item, unitType, vipType, isIntegral, 0, vipInfo, 0);  //不传入优惠类型
                    if (saleprcret.Price == 0 && item.item_flag != "03")
                    {
                        MessageBoxEx.Show(this, "价格未录入,不能销售！", "", false);
                        return false;
                    }
                    // For unit "A" items with zk_flag "1", the tier price for saleQty replaces the
                    // looked-up price only when it is lower, e.g. 8 against 10 gives 8, and
                    // SaleType becomes "70".
                    if (unitType == "A" && item.zk_flag == "1")
                    {
                        EvenzkResult evenzk = BizPrice.GetEvenzkPrice(item);
                        if (evenzk != null && evenzk.EvevLevels != null)
                        {
                            decimal price = BizCommon.GetSpecLevelPrice(evenzk.EvevLevels, item.sale_prc, saleQty);
                            if (price < saleprcret.Price)
                            {

                                saleprcret.Price = price;
                                saleprcret.SaleType = "70";
                            }
                        }
                    }
                    // The line total uses item.item_qty, not saleQty, so the cumulative quantity
                    // only affects the tier price.
                    decPaidTotal = saleprcret.Price.Value * item.item_qty; //总额
                    // On a failed check only item_flag "00" items are blocked; on success with a
                    // message, "00" items ask Yes/No and No aborts. Other flags pass in both
                    // cases.
                    Result retResult = BizPrice.SalePriceLessInPrice(item.item_id, item.in_prc, unitType, saleprcret, decPaidTotal);
                    if (!retResult.bResult)
                    {
                        if (item.item_flag == "00")
                        {
                            MessageBoxEx.Show(retResult.errMsg, "", false);
                            return false;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(retResult.errMsg))
                        {
                            if (item.item_flag == "00")
                            {
                                DialogResult ret = MessageBoxEx.Show(this, retResult.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                if (ret == DialogResult.No)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    saleprcret.Price = item.sale_prc;
                    decPaidTotal = saleprcret.Price.Value * item.item_qty; //总额
                }
                // Original and selling price both start as the final looked-up price, together
                // with the special sheet, special type and integral flag it came with.
                paenEx.org_prc = saleprcret.Price.Value;
                paenEx.sale_prc = saleprcret.Price.Value;
                paenEx.SpecSheet = saleprcret.SaleSheet_no;
                paenEx.SpecType = saleprcret.SaleType;
                paenEx.is_integral = saleprcret.Is_integral;
                //2013-08-13 标记是否有扫描重量 主要用于预结算
                paenEx.scanWeight = item.scan_source == 1 ? true : false;
                // Unit "B" shows the large unit number; every other unit type shows the base unit.
                if (unitType == "B")
                {
                    paenEx.unit = item.maxunit_no;
                }
                else
                {
                    paenEx.unit = item.unit_no;
                }
            }
            // The quantity is copied for every line, sub-dishes included; a no-pay return always
            // stores it negative, e.g. 2 becomes -2 and -3 stays -3.
            paenEx.item_qty = item.item_qty;
            if (sellWay == SellWay.NoPayReturn)
            {
                paenEx.item_qty = -Math.Abs(item.item_qty);
            }
           
            // Only clicked items with item_flag "01" and a configured scale go through the
            // weighing dialog; scanned entries skip it. Cancelling returns false and adds nothing.
            if (isClick && item.item_flag == "01" && sScaleType != "无电子秤_none")//散装一定要从电子称读入，
            {
                using (FrmScaleItem frm = new FrmScaleItem(item, saleprcret.Price.Value, 0))
                {
                DialogResult dr = frm.ShowDialog();
                if (dr == DialogResult.OK)
                {

                    Log.WriteLog(this.GetType(), "读取后的重量:" + frm.deckg);

                    // decPaidTotal is also overwritten with the weighed amount.
                    paenEx.sale_amt = decPaidTotal = frm.deAmt;
                    paenEx.item_qty = frm.deckg;
                    paenEx.IsMoneyRudPriceAmt = sMoneyRud;
                }
                else
                {
                    return false;
                }
                }
            }
            else if (item.item_flag == "01" && sEleisDouPrice == "1") //半价收费
            {
                // For item_flag "01" under the half-price setting, the amount is the looked-up
                // price times item_qty.
                paenEx.sale_amt = saleprcret.Price.Value * item.item_qty;
            }
            else if (item.item_flag == "03" && ((item.isPrimary && item.itemcs_flag == "1") || item.itemcs_flag == "0"))
            {
                // item_flag "03" items on priced lines get their price from an edit dialog placed
                // at the centre of pnlItemInfo; Yes applies the entered value through
                // BizPrice.ChangePrice, anything else aborts.
                using (FrmItemEdit frm = new FrmItemEdit(OperType.AddItem, item, unitType))
                {
                frm.Location = new Point(this.pnlItemInfo.Location.X + this.pnlItemInfo.Width / 2, this.pnlItemInfo.Location.Y + this.pnlItemInfo.Height / 2 - frm.Height / 2);
                frm.StartPosition = FormStartPosition.Manual;
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    decimal d = frm.Result;
                    BizPrice.ChangePrice(paenEx, d);
                }
                else
                {
                    return false;
                }
                }
            }
            else
            {
                // Priced lines take the computed total. A sub-dish with add_pri "1" carries its
                // own sale_prc as price and amount, as for one unit. Any other sub-dish gets
                // amount 0, so StatisTotal adds nothing for it.
                if (item.isPrimary && item.itemcs_flag == "1" || item.itemcs_flag == "0")
                    paenEx.sale_amt = decPaidTotal;
                else if (item.add_pri == "1")
                {
                    paenEx.org_prc = item.sale_prc;
                    paenEx.sale_prc = item.sale_prc;
                    paenEx.sale_amt = item.sale_prc;
                }
                else
                    paenEx.sale_amt = 0;
            }
            //分摊特价打折规则，明细计算规则，需将明细thh
            if (sMoneyRud == "2")
            {
                // With rounding mode "2", the amount is replaced by BizPrice.GetPosdecimal's
                // result and any difference is kept in round_amt, e.g. if 12.34 becomes 12.30,
                // round_amt is 0.04.
                decimal decNewsale_amt = BizPrice.GetPosdecimal(paenEx.sale_amt);
                if (decNewsale_amt != paenEx.sale_amt)
                {
                    paenEx.round_amt = paenEx.sale_amt - decNewsale_amt;
                }
                paenEx.sale_amt = decNewsale_amt;
                //规则，采用特价灵活尾数处理，无特价时采用0处理
                if (!string.IsNullOrEmpty(saleprcret.SaleType) && sMoneyRudPriceAmt != "0")
                {
                    // When a special price type is set and moneyround is not "0", the line's
                    // SpecType is overwritten with "20".
                    paenEx.SpecType = "20";
                }
            }
            paenEx.unit_type = unitType;
            paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
            paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);

            // Each row spans the detail panel, is 60 pixels high and docks to the top.
            paenEx.Width = pnlSaleDetail.Width;
            paenEx.Height = 60;
            paenEx.Dock = DockStyle.Top;
            paenEx.BorderType = DockStyle.Bottom;
            // The click handler is wired before the row is appended, so every row can be selected.
            paenEx.Click += new EventHandler(saleItem_Click);
            // The new row is appended to listUserItemFood, and the panel is then rebuilt from that
            // list rather than patched.
            listUserItemFood.Add(paenEx);
            pnlSaleDetail.Controls.Clear();



            int position = 1;
            for (int i = 0; i < listUserItemFood.Count; i++)
            {
                if (listUserItemFood[i].itemInfo.itemcs_flag == "0" ||
                    (listUserItemFood[i].itemInfo.itemcs_flag == "1" &&
                    listUserItemFood[i].itemInfo.isPrimary == true))
                {
                    position++;
                }
                // This loop unchecks every row and adds the controls in reverse list order.
                listUserItemFood[i].Checked = false;

                pnlSaleDetail.Controls.Add(listUserItemFood[listUserItemFood.Count - i - 1]);
            }
            // Only the newest ordinary or set-meal primary row is checked. While sub-dishes are
            // being added, the primary keeps the selection.
            for (int i = 0; i < listUserItemFood.Count; i++)
            {
                if (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "0" ||
                    (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "1" &&
                    listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.isPrimary == true))
                {
                    listUserItemFood[listUserItemFood.Count - 1 - i].Checked = true;
                    break;
                }
            }


            // The message shows the item's catalog sale_prc, which can differ from the price set
            // on the line.
            OderbySort();
            SetNextButton();
            lblMsg.Text = string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", item.item_name, item.item_barcode, item.sale_prc.ToString("F2"));
            // Each added line, each sub-dish included, writes a log entry against the current
            // sheetNo.
            BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "扫描商品" + item.item_barcode, oper_type = Utils.ToStringEx(20) });
            // Totals are recomputed after each line, so a set meal triggers StatisTotal once for
            // the primary and once per sub-dish.
            StatisTotal();
            if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
            #region 多媒体
            ShowDisplay.ShowDisplayImg(Utils.ToStringEx(item.item_id));
            #endregion

        }
        catch (Exception ex)
        {
            // Any exception returns false, so the caller adds no sub-dishes.
            Log.WriteLog(typeof(FrmMainFood), ex);
            return false;
        }
        // A caught exception returns false, so the caller does not go on to add sub-dishes.
        return true;
    }
    /// <summary>
    /// 添加套菜子菜
    /// </summary>
    /// <param name="itemFood">扫描的套菜主菜</param>
    /// <param name="primaryId">传入的套菜主菜标志</param>
    private void AddSaleDetailItem(UserItemFood itemFood, string primaryId)
    {
        try
        {
            #region 查履套菜二级菜
            // Sub-dishes are fetched for the main item id and the current softid; a null list ends
            // in the catch below.
            List<bi_item> detailItems = bizDetail.GetcsModels(new bi_detailcsparam { itemId = itemFood.itemInfo.item_id, softid = SysPara.softid });
            // A main line without a PrimaryId gets a new dash-free GUID. Otherwise a blank
            // primaryId argument falls back to the main line's PrimaryId, and a non-blank one is
            // used as passed.
            if (string.IsNullOrWhiteSpace(itemFood.PrimaryId))
            {
                primaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");
                itemFood.PrimaryId = primaryId;
            }
            else if (string.IsNullOrWhiteSpace(primaryId))
            {
                primaryId = itemFood.PrimaryId;
            }
            // Each sub-dish is marked as a non-primary set-meal child of the main item before
            // being added. isClick is false, so no scale dialog opens, and saleQty stays at its
            // default.
            for (int i = 0; i < detailItems.Count; i++)
            {
                detailItems[i].main_id = itemFood.itemInfo.item_id;
                detailItems[i].isPrimary = false;
                detailItems[i].itemcs_flag = "1";
                detailItems[i].child_id = detailItems[i].item_id;
                // The result is ignored, so one refused sub-dish does not stop the rest; the panel
                // is repainted after each one.
                AddSaleItem(detailItems[i], itemFood.unit_type, sellWay, false, primaryId);
                pnlSaleDetail.Update();
            }
            #endregion
        }
        catch (Exception ex)
        {
            // Sub-dishes added before a failure stay in the cart.
            Log.WriteLog(typeof(FrmMainFood), ex);

        }
    }
    #region 检查顾客是否可以消费
    /// <summary>
    /// 检查顾客是否可以消费
    /// </summary>
    /// <param name="item_id"></param>
    /// <returns></returns>
    private bool isStopSale(int item_id)
    {
        //0462
        bool bIsStopSale = false;
        try
        {
            // Only the set-meal sub-dishes returned for the item are checked. The first one with
            // item_status "00" or sale_flag "0" shows a message and returns true; an item with no
            // sub-dishes passes.
            List<bi_item> detailItems = bizDetail.GetcsModels(new bi_detailcsparam { itemId = item_id, softid = SysPara.softid });
            for (int i = 0; i < detailItems.Count; i++)
            {
                if (detailItems[i].item_status == "00")
                {
                    MessageBoxEx.Show(this, "商品[" + detailItems[i].item_name + "]已停用,不能销售！", "", false);
                    return true;
                }
                if (detailItems[i].sale_flag == "0")
                {
                    MessageBoxEx.Show(this, "商品[" + detailItems[i].item_name + "]不可销售！", "", false);
                    return true;
                }
            }



        }
        catch (Exception ex)
        {
            // After an exception the result stays false, so the sale goes on.
            Log.WriteLog(typeof(FrmMainFood), ex);

        }
        return bIsStopSale;
    }
    #endregion

    #region 套菜检验
    /// <summary>
    /// 套菜检验
    /// </summary>
    /// <returns></returns>
    private bool isItemcs(UserItemFood itemFood)
    {
        // True means the set meal has no sub-dishes, which makes the caller refuse it.
        bool isbol = false;
        try
        {
            #region 查履套菜二级菜
            // A null or empty sub-dish list both count as no sub-dishes.
            List<bi_item> detailItems = bizDetail.GetcsModels(new bi_detailcsparam { itemId = itemFood.itemInfo.item_id, softid = SysPara.softid });
            if (detailItems == null || detailItems.Count == 0)
            {
                isbol = true;
            }
            #endregion
        }
        catch (Exception ex)
        {
            // After an exception the result stays false, so the set meal is not refused.
            Log.WriteLog(typeof(FrmMainFood), ex);

        }
        return isbol;
    }
    #endregion

    #region 结算相关

    /// <summary>
    /// 取购物车商品累计数量
    /// </summary>
    /// <param name="item_id"> </param>
    /// <param name="item_flag"></param>
    /// <returns></returns>
    public decimal GetItemQty(UserItemFood uItem)
    {
        decimal count = 0;

        // The count comes from FrmCommon.GetItemQty for this row.
        count = FrmCommon.GetItemQty(uItem);
        return count;
    }

    /// <summary>
    /// 判断购物车中是否已有该商品
    /// </summary>
    /// <param name="item_id"></param>
    /// <param name="item_flag"></param>
    /// <returns></returns>
    private bool ExistsSaleList(bi_item item, string unit_type)
    {
        // An id of 0 never matches, so the caller builds a new line.
        if (item.item_id == 0)
        {
            return false;
        }
        bool result = false;

        // salePrice collects the recomputed amount of the matched line; qty is the cumulative
        // quantity checked for it.
        decimal salePrice = 0, qty = 1;
        try
        {
            //特价单折算规则，金额尾数处理
            string sMoneyRud = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
            // The rows on the panel are searched, not listUserItemFood. Only incoming item_flag
            // "00" items can match, and only when id, unit type, set flag and item_size are all
            // equal.
            foreach (Control conSaleItem in pnlSaleDetail.Controls)
            {
                if (conSaleItem is UserItemFood)
                {
                    UserItemFood saleItem = (UserItemFood)conSaleItem;
                    if (saleItem.itemInfo.item_id == item.item_id && item.item_flag == "00" && saleItem.unit_type == unit_type && saleItem.itemInfo.itemcs_flag == item.itemcs_flag && item.item_size == saleItem.itemInfo.item_size)
                    {
                        if (saleItem.itemInfo.item_qty <= 0)
                            saleItem.itemInfo.item_qty = 1;

                        // This mirrors the caller's cumulative quantity: unit "A" adds one, unit
                        // "B" adds item_qty times unit_factor.
                        if (unit_type == "A")
                            qty = GetItemQty(saleItem) + 1;
                        else if (unit_type == "B")
                            qty = GetItemQty(saleItem) + saleItem.itemInfo.item_qty * saleItem.itemInfo.unit_factor;

                        // A failed check leaves the line unchanged, but the method still reports a
                        // match and the loop stops at the first matching row.
                        if (FrmCommon.CheckItemQty(item, qty, sellWay, this))
                        {
                            //1491 餐饮做特价时因将减去点菜数量没有处理。
                            if (sellWay == SellWay.NoPayReturn)
                            {
                                // The row quantity moves by exactly one whatever the unit type:
                                // down for a no-pay return, up otherwise.
                                saleItem.item_qty = saleItem.item_qty - 1; //1398
                            }
                            else
                            {
                                saleItem.item_qty = saleItem.item_qty + 1;
                            }

                            //计算销售价
                            EvenzkResult evenzk = BizPrice.GetEvenzkPrice(item);
                            SalePriceRet saleprcret = BizPrice.GetSalePrice(item, unit_type, vipType, isIntegral, 0, vipInfo, 0);  //不传入优惠类型
                            if (evenzk != null && evenzk.EvevLevels != null)
                            {
                                if (saleItem.unit_type == "A" && saleItem.itemInfo.zk_flag == "1")
                                {
                                    decimal SaleQty = saleItem.item_qty;
                                    // Each unit i from 1 to the quantity is priced at the lower of
                                    // its tier price and the regular price, and the sum is the
                                    // line amount. For example, 3 units with regular 10 and tier
                                    // prices 10, 9, 8 give 27, and sale_prc becomes the average 9.
                                    for (int i = 1; i <= SaleQty; i++)
                                    {
                                        decimal SalePrice = item.sale_prc;
                                        decimal price = BizCommon.GetSpecLevelPrice(evenzk.EvevLevels, item.sale_prc, i);
                                        if (price < saleprcret.Price.Value)
                                        {
                                            SalePrice = price;
                                            saleprcret.SaleType = "70";
                                        }
                                        else
                                        {
                                            SalePrice = saleprcret.Price.Value;
                                        }
                                        salePrice += SalePrice;
                                    }
                                    saleItem.sale_prc = salePrice / SaleQty;
                                }
                                else
                                {
                                    // Lines without tiering keep their unit price, and the amount
                                    // is unit price times the new quantity.
                                    salePrice = saleItem.sale_prc * saleItem.item_qty;
                                }
                            }
                            else
                            {
                                salePrice = saleItem.sale_prc * saleItem.item_qty;
                            }

                            //规则
                            if (sMoneyRud == "2")
                            {
                                // Rounding mode "2" replaces the amount with
                                // BizPrice.GetPosdecimal's result and keeps the difference in
                                // round_amt.
                                decimal decNewsale_amt = BizPrice.GetPosdecimal(salePrice);
                                if (decNewsale_amt != salePrice)
                                {
                                    saleItem.round_amt = salePrice - decNewsale_amt;
                                }
                                salePrice = decNewsale_amt;
                            }
                            // The matched row is checked and totals are recomputed immediately.
                            saleItem.sale_amt = salePrice;
                            saleItem.Checked = true;
                            StatisTotal();
                        }
                        result = true;
                        break;
                    }
                }
            }
            // After a match, rows with the same id, unit type and set flag are checked and all
            // others unchecked; item_size is not compared here.
            if (result)
            {
                foreach (Control conSaleItem in pnlSaleDetail.Controls)
                {
                    if (conSaleItem is UserItemFood)
                    {
                        UserItemFood saleItem = (UserItemFood)conSaleItem;
                        if (saleItem.itemInfo.item_id == item.item_id && saleItem.unit_type == unit_type && saleItem.itemInfo.itemcs_flag == item.itemcs_flag)
                        {
                            saleItem.Checked = true;
                        }
                        else saleItem.Checked = false;
                    }
                }
            }


        }
        catch (Exception ex)
        {
            // The result may already be true when an exception happens, and the caller then adds
            // nothing.
            Log.WriteLog(typeof(FrmMainFood), ex);

        }
        return result;
    }


    /// <summary>
    /// 结算统计
    /// </summary>
    private void StatisTotal()
    {
        // The running totals are rebuilt from scratch on every call, from the rows on the panel.
        dPaidTotal = 0;
        dQnty = 0;
        decimal decDisplaySum = 0; //客显提示的总额
        int iItemgodscs_line = 0;
        try
        {
            foreach (Control conSaleItem in pnlSaleDetail.Controls)
            {
                if (conSaleItem is UserItemFood)
                {
                    UserItemFood saleItem = (UserItemFood)conSaleItem;

                    // Ordinary and primary rows add their absolute amount and their quantity.
                    // Sub-dishes with add_pri "1" add only the amount, and all other sub-dishes
                    // add nothing.
                    if (saleItem.itemInfo.itemcs_flag == "0" || (saleItem.itemInfo.itemcs_flag == "1" && saleItem.itemInfo.isPrimary))
                    {
                        dPaidTotal = dPaidTotal + Math.Abs(saleItem.sale_amt);
                        dQnty += saleItem.item_qty;
                    }
                    //0532 对产品加价模式不需要累加商品数重做
                    else if (saleItem.itemInfo.itemcs_flag == "1" && saleItem.itemInfo.add_pri == "1")
                    {
                        dPaidTotal += Math.Abs(saleItem.sale_amt);
                    }
                    //套菜--增加口味金额的累加
                    if (saleItem.tasteInfos != null && saleItem.tasteInfos.Count > 0)
                    {
                        // The tastes of every row, sub-dishes included, are added. A qty_dou of
                        // "1" scales the surcharge by quantity, so quantity 2 with add_range 3
                        // adds 6 instead of 3.
                        foreach (bi_taste taste in saleItem.tasteInfos)
                        {
                            if (taste.qty_dou == "1")
                                dPaidTotal += Math.Abs(saleItem.item_qty * taste.add_range);
                            else
                                dPaidTotal += Math.Abs(taste.add_range);
                        }
                    }
                    // The customer display amount is the first row in panel control order, not the
                    // order total.
                    if (iItemgodscs_line == 0)
                    {
                        decDisplaySum = Math.Abs(saleItem.sale_amt);
                    }
                    iItemgodscs_line++;
                }
            }

            //总数进行商品舍位制分摊
            string sMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
            // Rounding mode "3" rounds the whole total instead of each line.
            if (sMoneyRudPriceAmt == "3")
            {
                dPaidTotal = BizPrice.GetPosdecimal(dPaidTotal);
            }

            // dPayAmt keeps the gross amount before free, other and prepaid amounts are deducted.
            dPayAmt = dPaidTotal;
            #region 冲减减免金额
            //冲减减免金额
            if (sellWay == SellWay.NoPayReturn)
            {
                // For a no-pay return both values turn negative and the deductions are subtracted,
                // capped at 0. For a sale, e.g. 50 gross with FreeAmt 5 gives 45, and deductions
                // of 60 give 0, not -10.
                dPayAmt = -dPaidTotal;
                dPaidTotal = -dPaidTotal - FreeAmt - otherAmt - yfPayAmt;
                if (dPaidTotal > 0) dPaidTotal = 0;
            }
            else
            {
                dPaidTotal = dPaidTotal - FreeAmt - otherAmt - yfPayAmt;
                if (dPaidTotal < 0) dPaidTotal = 0;   //防止负数的发生
            }
            #endregion
            #region 发送金额到客显
            // The customer display shows either the net total or the first row's amount, depending
            // on the setting.
            if (BizSystem.IsSendTotalAmt())
            {
                display_info disInfo = new display_info();
                disInfo.disCmd = DisCmd.dspPress;          //显示码
                disInfo.disText = new string[] { dPaidTotal.ToString("0.00") };   //显示内容
                Display.SendDis(disInfo);
            }
            else
            {
                display_info disInfo = new display_info();
                disInfo.disCmd = DisCmd.dspPress;          //显示码
                disInfo.disText = new string[] { decDisplaySum.ToString("0.00") };   //显示内容
                Display.SendDis(disInfo);
            }
            #endregion
            // Quick keys and receipt text use the net total, and dPaidTotal is then rounded to two
            // decimals through its text form.
            SetQuickKey(dPaidTotal);
            uReceipt.sale_amt = dPaidTotal.ToString("0.00");
            dPaidTotal = Utils.ToDecimal(dPaidTotal.ToString("0.00"));
            // The total label shows the gross dPayAmt, not the net.
            uTotalAmt.sale_amt = dPayAmt.ToString("0.00");
            //发生变动时触发
            if (tmpAmt != dPayAmt)
            {
                // lblTotal_TextChanged fires only when the gross amount changed since the last
                // call, and tmpAmt stores that amount.
                lblTotal_TextChanged(null, null);
                tmpAmt = dPayAmt;
            }

            #region 最终结算应为0

            // isOk becomes true when the net amount is zero at four decimals, e.g. an empty cart
            // or deductions that cover everything.
            if (Math.Round(dPaidTotal, 4) == 0)
            {
                isOk = true;
            }
            else
            {
                isOk = false;
            }
            Log.WriteDebug(this.GetType(),"结算完成标识isOk："+isOk);
            #endregion
            // Setting "0" leaves the payment box at 0.00; any other value pre-fills it with the
            // receipt amount.
            if (BizSystem.GetValue("receiptMoenySet", false) == "0")
                txtPay.Text = "0.00";
            else
                txtPay.Text = uReceipt.sale_amt;

            lblQnty.Text = dQnty.ToString("0.00");
            txtPay.Update();
        }
        catch (Exception ex)
        {
            // Exceptions are only logged, so labels updated before the failure keep their new
            // values.
            Log.WriteLog(typeof(FrmMainFood), ex);
        }
    }
    /// <summary>
    /// 设置弹出框格式
    /// </summary>
    /// <param name="payAmt">实际支付金额</param>
    private void SetQuickKey(decimal payAmt)
    {
        // The list is read at indexes 0 to 3 without a length check, so fewer than four entries
        // throws; StatisTotal's catch then logs it.
        List<decimal> ret = BizPay.GetQuickKeyLst(payAmt);
        bntex23.Tag = bntex23.ButtonText = ret[0].ToString();
        bntex24.Tag = bntex24.ButtonText = ret[1].ToString();
        bntex25.Tag = bntex25.ButtonText = ret[2].ToString();
        bntex26.Tag = bntex26.ButtonText = ret[3].ToString();
    }
    #endregion

}
}
