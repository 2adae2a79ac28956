/*
 * Adds a tapped or scanned menu item to the milk-tea sale list and keeps the running totals
 * current. The click handler checks the deal number, the sale flag, the component status and the
 * set-meal contents. It then either merges the item into a matching row through ExistsSaleList or
 * builds a new row through AddSaleItem, and AddSaleDetailItem expands a set meal by calling
 * AddSaleItem once per part. AddSaleItem prices the row in the shared paenEx field, may open
 * salesman, weighing or price dialogs, appends the row to listUserItemFood and rebuilds
 * pnlSaleDetail from that list. StatisTotal then re-sums pnlSaleDetail into dPaidTotal, dPayAmt
 * and dQnty and pushes the results to the labels, the customer display and the quick-pay keys.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Device;

namespace MILELOR.Cloud.POS.Food {
    public partial class FrmMainMilkTea : Form {
        #region 事件
        /// <summary>
        /// The sender must be a UserItemFood; any other type makes the cast below throw, and the
        /// catch only logs it. isClick is passed through to AddSaleItem, where it decides whether
        /// the weighing dialog may open. isContainDetail set to true stops the set-meal parts from
        /// being expanded after the primary row is added.
        /// </summary>
        private void itemInfo_ItemInfoChange(object sender, EventArgs e, bool isClick = true, bool isContainDetail = false) {
            // Clearing the taste list on each item click keeps tastes picked for the previous item
            // from carrying over.
            tasteInfos = new List<bi_taste>();

            decimal addQty = 1.00M;
            string showPrice = string.Empty;

            UserItemFood itemFood = null;
            try {

                // With no deal number set, the trailer dialog is opened first. If the number is
                // still blank after that dialog closes, nothing is added.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo)) {
                    //加菜码不存在,线弹出加菜码
                    trlMore_Button_Click(ShowWindow.TrailerlessCookfood, 0, string.Empty);
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo)) {
                        //没输入加菜码
                        return;
                    }
                }

                itemFood = (UserItemFood)sender;

                // Only a sale_flag of exactly "1" may be sold; any other value, null included,
                // shows the message and stops here.
                if (itemFood.itemInfo.sale_flag != "1") {
                    MessageBoxEx.Show(this, string.Format("【{0}】商品不允许销售", ((UserItemFood)sender).itemInfo.item_name), "", false);
                    return;
                }

                // isStopSale has already shown its own message when it returns true, so the whole
                // add is skipped silently here. That includes the taste panel refresh at the end
                // of this method.
                if (!isStopSale(itemFood.itemInfo.item_id)) {
                    // These checks apply only to the primary row of a set meal. A set meal with no
                    // parts is refused, and a false result from isBranchCls ends the add without a
                    // further message.
                    if (itemFood.itemInfo.itemcs_flag == "1" && itemFood.itemInfo.isPrimary) {

                        if (isItemcs((UserItemFood)sender)) {
                            MessageBoxEx.Show("套菜未增加子菜，不能销售", "", false);
                            // 继续向下执行汇出現空白
                            return;
                        }

                        if (!isBranchCls((UserItemFood)sender)) {
                            return;
                        }
                    }

                    // With ScanItemAdd set to "1", a matching row already on the list absorbs the
                    // item through ExistsSaleList, and no new row is created. When it does, the
                    // size panel is cleared.
                    if (BizSystem.GetValue("ScanItemAdd", false) == "1") {
                        //如果存在销售主商品,则数量直接加1
                        if (!ExistsSaleList(itemFood.itemInfo, itemFood.unit_type)) {
                            if (((UserItemFood)sender).itemInfo.item_qty <= 0)
                                ((UserItemFood)sender).itemInfo.item_qty = 1;

                            // The candidate quantity is the existing quantity plus one more unit.
                            // For example, with 2 already counted, unit type "A" gives 3, while
                            // unit type "B" with item_qty 1 and unit_factor 6 gives 2 + 6 = 8.
                            // This value is checked for stock and passed as saleQty, where it only
                            // selects the tier price. The row quantity itself comes from item_qty.
                            if (itemFood.unit_type == "A")
                                addQty = GetItemQty((UserItemFood)sender) + 1;
                            else if (itemFood.unit_type == "B")
                                addQty = GetItemQty((UserItemFood)sender) + ((UserItemFood)sender).itemInfo.item_qty * itemFood.itemInfo.unit_factor;
                            // The stock check uses the form's sellWay, while the row is added with
                            // SellWay.Retail. That only means the discounted price is looked up
                            // rather than the list price.
                            if (FrmCommon.CheckItemQty(((UserItemFood)sender).itemInfo, addQty, sellWay, this)) {
                                // An ordinary item (flag "0") rebuilds the size panel from its
                                // size list. A primary set meal instead gets a fresh 32-hex-digit
                                // PrimaryId (a Guid with its dashes removed), which its parts then
                                // share.
                                if (itemFood.itemInfo.itemcs_flag == "0") {
                                    pnlSize.Controls.Clear();
                                    ////规格商品
                                    List<bi_item> list = bizItemSize.GetItemSizeLst(itemFood.itemInfo.item_id);
                                    if (list != null && list.Count > 0) {
                                        pnlSize.Visible = true;
                                        bizItemSize.BindItemSize(pnlSize, list);
                                    }
                                    else {
                                        pnlSize.Visible = false;
                                    }
                                } else if (itemFood.itemInfo.itemcs_flag == "1" && itemFood.itemInfo.isPrimary)
                                    itemFood.PrimaryId = Guid.NewGuid().ToString().Replace("-", "");

                                //添加销售主商品
                                if (AddSaleItem(itemFood.itemInfo, itemFood.unit_type, SellWay.Retail, isClick, itemFood.PrimaryId, addQty)) {
                                    //套菜商品,递归添加
                                    if (itemFood.itemInfo.itemcs_flag == "1" && !isContainDetail)
                                        AddSaleDetailItem((UserItemFood)sender, string.Empty);
                                }
                            }
                        }
                        else {
                            // The item was merged into an existing row, so no size choice applies
                            // and the size panel is emptied and hidden.
                            pnlSize.Controls.Clear();
                            pnlSize.Visible = false;
                        }
                    }
                    else {
                        //普通加菜模式
                        decimal qM = 1.00M;
                        // A quantity of zero or less is forced to 1 before the quantity check, so
                        // that unit type "B" adds at least one unit factor.
                        if (((UserItemFood)sender).itemInfo.item_qty <= 0)
                            ((UserItemFood)sender).itemInfo.item_qty = 1;
                        // The quantity is derived as in the merge mode. For example, unit type "B"
                        // with 1 already counted, item_qty 2 and unit_factor 12 gives qM = 1 + 24
                        // = 25.
                        if (itemFood.unit_type == "A")
                            qM = GetItemQty((UserItemFood)sender) + 1;
                        else if (itemFood.unit_type == "B")
                            qM = GetItemQty((UserItemFood)sender) + itemFood.itemInfo.item_qty * itemFood.itemInfo.unit_factor;

                        // The stock check must pass before any row is added. If it fails, the
                        // method falls through to the taste refresh without changing the sale
                        // list.
                        if (FrmCommon.CheckItemQty(((UserItemFood)sender).itemInfo, qM, sellWay, this)) {
                            if (((UserItemFood)sender).itemInfo.item_qty <= 0)
                                ((UserItemFood)sender).itemInfo.item_qty = 1;

                            addQty = 1;

                            // The size choices shown belong to the ordinary item just added. They
                            // are bound before AddSaleItem so the panel matches the newest row.
                            if (itemFood.itemInfo.itemcs_flag == "0") {
                                pnlSize.Controls.Clear();
                                ////规格商品
                                List<bi_item> list = bizItemSize.GetItemSizeLst(itemFood.itemInfo.item_id);
                                if (list != null && list.Count > 0) {
                                    pnlSize.Visible = true;

                                    bizItemSize.BindItemSize(pnlSize, list);
                                }
                                else {
                                    pnlSize.Visible = false;
                                }
                            } else if (itemFood.itemInfo.itemcs_flag == "1" && itemFood.itemInfo.isPrimary)
                                itemFood.PrimaryId = Guid.NewGuid().ToString().Replace("-", "");

                            //添加销售主商品
                            if (AddSaleItem(itemFood.itemInfo, itemFood.unit_type, SellWay.Retail, isClick, itemFood.PrimaryId, qM)) {
                                //套菜商品,递归添加
                                if (itemFood.itemInfo.itemcs_flag == "1" && !isContainDetail)
                                    AddSaleDetailItem((UserItemFood)sender, string.Empty);
                            }
                        }
                    }

                    // The taste panel is rebuilt for the clicked item whenever the stop-sale check
                    // passed, even if the quantity check failed or the item was merged. Items with
                    // item_flag "00" get no tastes and the panel is hidden. All other items bind
                    // level-"01" tastes starting on page 1.
                    pnlTaste.Update();
                    pnlTaste.Controls.Clear();
                    if (itemFood.itemInfo.item_flag != "00")
                        bizTaste.BindTaste(pnlTaste, itemFood.itemInfo.item_id, false, "01",
                            "", 1);////奶茶口味加料改为一级样式
                    else {
                        pnlTaste.Visible = false;
                    }
                }
            } catch (Exception ex) {
                // Failures are only logged, so the caller gets no signal that the add did not
                // happen.
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 检查是否可以销售
        /// </summary>
        /// <param name="item"></param>
        /// <param name="selltype"></param>
        /// <returns></returns>
        private Result CheckSaleItem(bi_item item, SellWay selltype) {
            Result rret = new Result();
            return rret;
        }

        /// <summary>
        /// Builds one sale row in the paenEx field and returns false when the salesman
        /// authorisation fails or is cancelled, the price is zero, a below-cost warning stops the
        /// sale, the weighing or price dialog is cancelled, or an exception occurs. saleQty feeds
        /// only the tier-price lookup; the row quantity is item.item_qty.
        /// </summary>
        private bool AddSaleItem(bi_item item, string unitType, SellWay selltype, bool isClick, string sPrimaryId, decimal saleQty = 1) {
            try {
                // Each new row restarts the taste paging at the first page.
                TastePage = 1;

                //商品单价保留2位小数, 舍去 或 四舍五入
                string eleIsDouPrice = BizSystem.GetValue("eleIsDouPrice", false);
                // A blank scale name is replaced by a fixed marker string, and the weighing dialog
                // below opens only when the name differs from that marker.
                string scaleType = SysPara.Instance.SelScaleShow.scalgeName;
                if (string.IsNullOrEmpty(scaleType)) {
                    scaleType = "无电子秤_none";
                }
                SalePriceRet salePriceRet = new SalePriceRet();
                decimal amt;
                amt = 0M;
                // IsMoneyRudPriceAmt "2" rounds each row amount here, and "3" rounds the grand
                // total in StatisTotal. The moneyround setting only affects the SpecType override
                // further down.
                string saleSelType = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                string moneyRountWay = BizSystem.GetValue("moneyround", false);

                // paenEx is a form field that is overwritten on every call. After a set meal is
                // expanded, it refers to the last part added.
                paenEx = new UserItemFood(UserItemFood.Style.Detail, item);
                paenEx.PrimaryId = sPrimaryId;

                // With PosMustInputItemNo set, every row needs a salesman. Authorisation is
                // checked against the lower-cased Tag of the salesman form before it is shown, and
                // a cancel returns before anything is added to the list.
                if (BizSystem.GetValue("PosMustInputItemNo", false) == "1") {
                    using (FrmSaleMan fsm = new FrmSaleMan("", "")) {
                        bool reviewAuth = false;
                        reviewAuth = AuthOper.Authorized(Utils.ToString(fsm.Tag).ToLower());
                        if (!reviewAuth) {
                            return false;
                        }

                        fsm.TopMost = true;
                        if (fsm.ShowDialog() == DialogResult.OK) {
                            // The chosen salesman is shown on the form label, stored on the row,
                            // and logged as operation type 27. When video is enabled, the same
                            // text is centred to width 40 and sent to the video overlay.
                            lblSaleMan.Text = paenEx.SaleManName = fsm.saleManName;
                            paenEx.SaleMan = fsm.saleMan;

                            string msg = string.Format("商品货号：{0}", item.item_subno);

                            BizLog.AddLog(new pos_log {
                                oper_type = Utils.ToString(27),
                                oper_txt = string.Format("{2}，营业员编号：{0}，姓名：{1}", fsm.saleMan, fsm.saleManName,
                                    msg)
                            });

                            if (SysPara.Instance.setupVideoSet.IsVideo) {
                                DJVideo djVideo = new DJVideo();

                                string text = string.Format("{2}，输入营业员,编号:{0}，姓名:{1}", fsm.saleMan, fsm.saleManName, msg);
                                text = djVideo.PaddingCenter(text, 40);
                                List<string> listText = new List<string>();
                                listText.Add(text);
                                djVideo.SendVideoMsg(Utils.ToString(27), listText);
                            }
                        }
                        else {
                            return false;
                        }
                    }
                }

                // Because && binds tighter than ||, this reads as "primary set meal, or ordinary
                // item". Set-meal parts skip this pricing entirely, so they keep an empty
                // SalePriceRet and no unit.
                if (item.isPrimary && item.itemcs_flag == "1" || item.itemcs_flag == "0") {
                    // Every sell way except PrimalValue takes the discounted price for the current
                    // VIP type, points setting and VIP info.
                    if (SellWay.PrimalValue != selltype) {
                        //非原价销售 取优惠价格 
                        //子商品无优惠价格
                        salePriceRet = BizPrice.GetSalePrice(item, unitType, vipType, isIntegral, 0.00M, vipInfo);

                        // A zero price blocks the sale except for item_flag "03", whose price is
                        // typed into FrmItemEdit further down.
                        if (salePriceRet.Price.Value == 0M && item.item_flag != "03") {
                            MessageBoxEx.Show(this, "价格未录入,不能销售！", "", false);
                            return false;
                        }

                        // For small-unit items flagged zk_flag "1", the tier price for saleQty
                        // replaces the price only when it is lower, and the sale type is marked
                        // "70". For example, a price of 10 with a tier price of 8 for saleQty 3
                        // becomes 8.
                        if (unitType == "A" && item.zk_flag == "1") {
                            EvenzkResult evenzk = BizPrice.GetEvenzkPrice(item);
                            if (evenzk != null && evenzk.EvevLevels != null) {
                                decimal levelPrice = BizCommon.GetSpecLevelPrice(evenzk.EvevLevels, item.sale_prc, saleQty);
                                if (levelPrice < salePriceRet.Price.Value) {
                                    salePriceRet.Price = levelPrice;
                                    salePriceRet.SaleType = "70";
                                }
                            }
                        }

                        // The row amount uses item_qty, not saleQty. For example, a price of 8
                        // with item_qty 1 gives amt 8.
                        amt = salePriceRet.Price.Value * item.item_qty;

                        // 添加 商品售价低于进价 提示
                        var ret = BizPrice.SalePriceLessInPrice(item.item_id, item.in_prc, unitType, salePriceRet, amt);
                        // Only item_flag "00" items are held to the below-cost result. A failed
                        // check refuses the sale, and a passing check that still carries a message
                        // asks Yes/No, where No cancels the row.
                        if (!ret.bResult && item.item_flag == "00") //休闲食品可以销售
                        {
                            MessageBoxEx.Show(ret.errMsg, "", false);
                            return false;
                        }

                        if (!string.IsNullOrEmpty(ret.errMsg) && item.item_flag == "00") {
                            DialogResult rt = MessageBoxEx.Show(this, ret.errMsg,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1);
                            if (rt == DialogResult.No)
                                return false;
                        }
                    }
                    else {
                        //原价销售
                        salePriceRet.Price = item.sale_prc;
                        amt = salePriceRet.Price.Value * item.item_qty;
                    }
                    // The original and sale prices both start at the resolved price, so any later
                    // change to sale_prc can be compared against org_prc.
                    paenEx.org_prc = paenEx.sale_prc = salePriceRet.Price.Value;
                    paenEx.SpecSheet = salePriceRet.SaleSheet_no;
                    paenEx.SpecType = salePriceRet.SaleType;
                    paenEx.is_integral = salePriceRet.Is_integral;

                    // Unit type "B" sells in the larger unit, so the row shows maxunit_no instead
                    // of unit_no.
                    if (unitType == "B") {
                        paenEx.unit = item.maxunit_no;
                    }
                    else {
                        paenEx.unit = item.unit_no;
                    }
                }

                // In return mode the quantity is forced negative whatever its sign. For example, 2
                // and -2 both become -2.
                paenEx.item_qty = item.item_qty;
                if (sellWay == SellWay.Return) {
                    paenEx.item_qty = -Math.Abs(item.item_qty);
                }
                // The weighing dialog opens only for clicked rows, so parts added by
                // AddSaleDetailItem never open it. It also needs item_flag "01" and a configured
                // scale. The weighed amount and weight replace amt and the quantity, and a cancel
                // drops the row.
                if (isClick && item.item_flag == "01" && scaleType != "无电子秤_none") {
                    // pos 上直接打。 不加称重模块
                    using (FrmScaleItem frm = new FrmScaleItem(item, salePriceRet.Price.Value, 0)) {
                    DialogResult DialogRe = frm.ShowDialog();

                    if (DialogRe == DialogResult.OK) {
                        paenEx.sale_amt = amt = frm.deAmt;
                        paenEx.item_qty = frm.deckg;
                    }
                    else {
                        return false;
                    }
                    }
                }

                else if (item.item_flag == "01" && eleIsDouPrice == "1") {
                    // 小数定价商品加入明细列表
                    paenEx.sale_amt = salePriceRet.Price.Value * item.item_qty;
                }
                else if (item.item_flag == "03" && (item.isPrimary && item.itemcs_flag == "1" || item.itemcs_flag == "0")) {
                    // Time-price items (flag "03") that carry their own price get a price-entry
                    // dialog centred over pnlItemInfo. Only a Yes result applies the typed price
                    // through BizPrice.ChangePrice; any other result drops the row.
                    using (FrmItemEdit frm = new FrmItemEdit(OperType.Price, item, unitType)) {
                    frm.Location = new Point(pnlItemInfo.Location.X + pnlItemInfo.Width / 2, pnlItemInfo.Location.Y + pnlItemInfo.Height / 2 - frm.Height / 2);
                    frm.StartPosition = FormStartPosition.Manual;
                    if (frm.ShowDialog() == DialogResult.Yes) {
                        decimal price = frm.Result;
                        // 时价商品输入价格修改
                        BizPrice.ChangePrice(paenEx, price);
                    }
                    else {
                        return false;
                    }
                    }
                }
                else {
                    // Priced rows take amt. A set-meal part with add_pri "1" is charged its own
                    // sale_prc once, and any other part is charged 0.
                    if (item.isPrimary && item.itemcs_flag == "1" || item.itemcs_flag == "0")
                        paenEx.sale_amt = amt;
                    else if (item.add_pri == "1") {
                        //套菜不分拆子商品需要加入金额.
                        paenEx.org_prc = paenEx.sale_prc = item.sale_prc;
                        paenEx.sale_amt = item.sale_prc;
                    }
                    else
                        paenEx.sale_amt = 0;
                }

                // In mode "2" the rounded amount replaces sale_amt, and any difference is kept in
                // round_amt. For example, if GetPosdecimal turned 12.34 into 12.30, round_amt
                // would be 0.04.
                if (saleSelType == "2") {
                    decimal dmoney = BizPrice.GetPosdecimal(amt);
                    if (dmoney != amt) {
                        paenEx.round_amt = amt - dmoney;
                    }
                    paenEx.sale_amt = dmoney;

                    // When a special price type is set and moneyround is not "0", the row is
                    // re-marked with SpecType "20".
                    if (!string.IsNullOrEmpty(salePriceRet.SaleType) && moneyRountWay != "0") {
                        paenEx.SpecType = "20";
                    }
                }

                // sale_amt keeps whatever the weighing dialog, the rounding step or the branches
                // above left in it.
                paenEx.unit_type = unitType;
                // The row uses a pale background when it loses focus and a warmer tint when it
                // gains focus.
                paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);

                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Height = 60;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                // Each row gets its own click handler so that it can be selected later for edits.
                paenEx.Click += new EventHandler(saleItem_Click);

                // listUserItemFood holds the rows in the order they were added, and pnlSaleDetail
                // is always rebuilt from it.
                listUserItemFood.Add(paenEx);

                // The panel is emptied and refilled from the newest row to the oldest, and every
                // row is unchecked along the way. The j counter is not read after the loop.
                pnlSaleDetail.Controls.Clear();

                int j = 1;
                for (int i = 0; i < listUserItemFood.Count; i++) {
                    if (listUserItemFood[i].itemInfo.itemcs_flag == "0" || (listUserItemFood[i].itemInfo.itemcs_flag == "1" && listUserItemFood[i].itemInfo.isPrimary)) {
                        j++;
                    }
                    listUserItemFood[i].Checked = false;
                    pnlSaleDetail.Controls.Add(listUserItemFood[listUserItemFood.Count - i - 1]);
                }

                // Scanning backwards checks the newest priced row, meaning an ordinary item or a
                // set-meal primary. After a set meal is expanded, that is the primary, because its
                // parts are never selected here.
                for (int i = 0; i < listUserItemFood.Count; i++) {
                    if (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "0" || (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "1" && listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.isPrimary)) {
                        listUserItemFood[listUserItemFood.Count - 1 - i].Checked = true;
                        break;
                    }
                }

                OderbySort();

                SetNextButton();

                // The status line shows the list sale_prc of the item, not the discounted or tier
                // price resolved above.
                lblMsg.Text = string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", item.item_name, item.item_barcode, item.sale_prc.ToString("F2"));

                // 记录操作日志 扫描热键加菜
                BizLog.AddLog(new pos_log
                {
                    item_id = item.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "扫描商品" + item.item_barcode,
                    oper_type = Utils.ToString(20)
                });

                // Totals are recomputed after every row, so a set meal with three parts recomputes
                // them four times.
                StatisTotal();

                ShowDisplay.ShowDisplayImg(Utils.ToString(item.item_id));
                // Adding an item hides the payment panel if it is showing.
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
            } catch (Exception ex) {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
                return false;
            }

            // Returns false when an exception was logged, so callers do not expand set-meal
            // parts.
            return true;
        }

        /// <summary>
        /// Fetches the parts of a set meal and adds each as a child row. A missing PrimaryId on the
        /// parent is created here; otherwise a blank primaryId argument takes the parent's id,
        /// while a non-blank argument is used as given.
        /// </summary>
        private void AddSaleDetailItem(UserItemFood itemFood, string primaryId) {
            try {
                List<bi_item> mcsList = bizDetail.GetcsModels(new bi_detailcsparam {
                    itemId = itemFood.itemInfo.item_id,
                    softid = SysPara.softid
                });
                if (string.IsNullOrWhiteSpace(itemFood.PrimaryId)) {
                    primaryId = Guid.NewGuid().ToString().Replace("-", "");
                    itemFood.PrimaryId = primaryId;
                }
                else if (string.IsNullOrWhiteSpace(primaryId)) {
                    primaryId = itemFood.PrimaryId;
                }

                //子商品
                for (int i = 0; i < mcsList.Count; i++) {
                    // The parts are marked as non-primary set-meal rows linked to the parent item.
                    // That routes them to the part branches in AddSaleItem and StatisTotal.
                    mcsList[i].main_id = itemFood.itemInfo.item_id;
                    mcsList[i].isPrimary = false;
                    mcsList[i].itemcs_flag = "1";
                    mcsList[i].child_id = mcsList[i].item_id;
                    //销售明细,数量都是1
                    AddSaleItem(mcsList[i], itemFood.unit_type, sellWay, false, primaryId);
                    // Each part is added with isClick false and the default saleQty of 1, and its
                    // result is ignored, so one refused part does not stop the rest. The panel is
                    // repainted after each part.
                    pnlSaleDetail.Update();
                }
            } catch (Exception ex) {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// Checks the item's components, not the item itself. The first component that is stopped
        /// (status "00") or marked not for sale (sale_flag "0") shows a message and returns true.
        /// An empty list or an exception returns false, so the sale goes ahead.
        /// </summary>
        private bool isStopSale(int item_id) {
            bool isStopSale = false;

            try {
                List<bi_item> mcsList = bizDetail.GetcsModels(new bi_detailcsparam {
                    itemId = item_id,
                    softid = SysPara.softid
                });

                for (int i = 0; i < mcsList.Count; i++) {
                    if (mcsList[i].item_status == "00") {
                        MessageBoxEx.Show(this, "商品[" + mcsList[i].item_name + "]已停用,不能销售！", "", false);
                        return true;
                    }

                    if (mcsList[i].sale_flag == "0") {
                        MessageBoxEx.Show(this, "商品[" + mcsList[i].item_name + "]不可销售！", "", false);
                        return true;
                    }
                }
            } catch (Exception ex) {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }

            return isStopSale;
        }
        /// <summary>
        /// Returns true only when the component list is null or empty. An exception is logged and
        /// returns false.
        /// </summary>
        private bool isItemcs(UserItemFood itemFood) {
            bool ret = false;

            try {
                List<bi_item> mcsList = bizDetail.GetcsModels(new bi_detailcsparam {
                    itemId = itemFood.itemInfo.item_id,
                    softid = SysPara.softid
                });

                if (mcsList == null || mcsList.Count == 0) {
                    ret = true;
                }
            } catch (Exception ex) {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }

            return ret;
        }
        /// <summary>
        /// The quantity already counted for the item is taken from FrmCommon.GetItemQtyMilkTea.
        /// </summary>
        public decimal GetItemQty(UserItemFood uItem) {
            decimal qty = 0;

            qty = FrmCommon.GetItemQtyMilkTea(uItem);

            return qty;
        }
        /// <summary>
        /// Looks for the first row with the same id, unit type, set-meal flag and size, and only
        /// when the incoming item has item_flag "00". It returns true once such a row is found,
        /// even when the stock check fails and nothing changes, so the caller adds no new row. An
        /// item_id of 0 never matches.
        /// </summary>
        private bool ExistsSaleList(bi_item item, string unit_type) {
            if (item.item_id == 0)
                return false;

            bool isExist = false;
            decimal itemprice = 0M;
            decimal addqty = 1;

            try {
                string saleSelType = BizSystem.GetValue("IsMoneyRudPriceAmt", false);//商品单价保留2位小数, 舍去 或 四舍五入

                foreach (Control control in pnlSaleDetail.Controls) {
                    if (control is UserItemFood) {
                        if (((UserItemFood)control).itemInfo.item_id == item.item_id && item.item_flag == "00"
                            && ((UserItemFood)control).unit_type == unit_type && ((UserItemFood)control).itemInfo.itemcs_flag == item.itemcs_flag && item.item_size == ((UserItemFood)control).itemInfo.item_size) {
                            //商品限制为00,商品属性为自由定价--包称,时价,会员
                            if (((UserItemFood)control).itemInfo.item_qty <= 0)
                                ((UserItemFood)control).itemInfo.item_qty = 1;

                            // addqty is derived as in the click handler and is used only for the
                            // stock check.
                            if (unit_type == "A")
                                addqty = GetItemQty((UserItemFood)control) + 1;
                            else if (unit_type == "B")
                                addqty = GetItemQty((UserItemFood)control) + ((UserItemFood)control).itemInfo.item_qty * ((UserItemFood)control).itemInfo.unit_factor;

                            // The row quantity moves by exactly 1, down in return mode and up
                            // otherwise, even for unit type "B", whose checked addqty includes the
                            // unit factor.
                            if (FrmCommon.CheckItemQty(item, addqty, sellWay, this)) {
                                if (sellWay == SellWay.Return) {
                                    ((UserItemFood)control).item_qty = ((UserItemFood)control).item_qty - 1;
                                }
                                else {
                                    ((UserItemFood)control).item_qty = ((UserItemFood)control).item_qty + 1;
                                }

                                // 累加的价格增加特价处理 
                                // 如果原价销售,不取特价
                                EvenzkResult evenzk = BizPrice.GetEvenzkPrice(item);
                                // For zk_flag "1" small-unit rows, each unit position from 1 to
                                // the quantity is priced at the lower of its tier price and the
                                // current price. The row price becomes the average. For example,
                                // with a price of 10 and tier prices 10, 10, 8 for positions 1 to
                                // 3, the sum is 28 and sale_prc is about 9.33.
                                SalePriceRet salePriceRet = BizPrice.GetSalePrice(item, unit_type, vipType, isIntegral, 0.00M, vipInfo);
                                if (evenzk != null && evenzk.EvevLevels != null) {
                                    if (((UserItemFood)control).unit_type == "A" && ((UserItemFood)control).itemInfo.zk_flag == "1") {
                                        decimal canwis = ((UserItemFood)control).item_qty;
                                        for (int iIdx = 1; iIdx <= canwis; iIdx++) {
                                            decimal curPrice = item.sale_prc;
                                            decimal levelPrice = BizCommon.GetSpecLevelPrice(evenzk.EvevLevels, item.sale_prc, iIdx);
                                            if (levelPrice < salePriceRet.Price.Value) {
                                                curPrice = levelPrice;
                                                salePriceRet.SaleType = "70";
                                            }
                                            else {
                                                curPrice = salePriceRet.Price.Value;
                                            }

                                            itemprice += curPrice;
                                        }

                                        ((UserItemFood)control).sale_prc = itemprice / canwis;
                                    }
                                    else {
                                        // Rows without tier pricing keep their unit price. For
                                        // example, 5.50 × 3 = 16.50.
                                        itemprice = ((UserItemFood)control).sale_prc * ((UserItemFood)control).item_qty;
                                    }
                                }
                                else {
                                    // 非待客价格问题.
                                    itemprice = ((UserItemFood)control).sale_prc * ((UserItemFood)control).item_qty;
                                }

                                // Mode "2" rounds the row amount here, matching the per-row
                                // rounding in AddSaleItem.
                                if (saleSelType == "2") {
                                    // 四舍五入模式
                                    itemprice = BizPrice.GetPosdecimal(itemprice);
                                }

                                ((UserItemFood)control).sale_amt = itemprice;
                                ((UserItemFood)control).Checked = true;

                                // Totals are refreshed as soon as the merged quantity and amount
                                // are written.
                                StatisTotal();
                            }

                            // The loop stops at the first matching row, so at most one row is
                            // incremented per call.
                            isExist = true;
                            break;
                        }
                    }
                }

                // The highlight pass compares id, unit type and set-meal flag but not size, so
                // other sizes of the same item are checked as well.
                if (isExist) {
                    foreach (Control control in pnlSaleDetail.Controls) {
                        if (control is UserItemFood) {
                            if (((UserItemFood)control).itemInfo.item_id == item.item_id && ((UserItemFood)control).unit_type == unit_type && ((UserItemFood)control).itemInfo.itemcs_flag == item.itemcs_flag) {
                                ((UserItemFood)control).Checked = true;
                            }
                            else
                                ((UserItemFood)control).Checked = false;
                        }
                    }
                }
            } catch (Exception ex) {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }

            return isExist;
        }
        /// <summary>
        /// Sums the rows in pnlSaleDetail. Priced rows add their absolute amount and their
        /// quantity, while set-meal parts with add_pri "1" add only their amount. Every row's
        /// tastes add add_range times the quantity when qty_dou is "1", otherwise once. For
        /// example, 2 cups with a 1.50 taste add 3.00 or 1.50.
        /// </summary>
        private void StatisTotal() {
            //总数量
            dPaidTotal = 0M; //最终支付金额
            dQnty = 0M; //总数量
            // firstAmt is the absolute amount of the first row in pnlSaleDetail.Controls order. It
            // is shown on the customer display when the total is not sent.
            decimal firstAmt = 0;//第一个支付金额
            int i = 0;

            try {
                foreach (Control control in pnlSaleDetail.Controls) {
                    if (control is UserItemFood) {
                        UserItemFood uItem = (UserItemFood)control;
                        if ((uItem.itemInfo.itemcs_flag == "0" || uItem.itemInfo.itemcs_flag == "1" && uItem.itemInfo.isPrimary)) {
                            dPaidTotal = dPaidTotal + Math.Abs(uItem.sale_amt);
                            dQnty = dQnty + uItem.item_qty;
                        }
                        else if (uItem.itemInfo.itemcs_flag == "1" && uItem.itemInfo.add_pri == "1") {
                            dPaidTotal = dPaidTotal + Math.Abs(uItem.sale_amt);
                        }

                        if (uItem.tasteInfos != null && uItem.tasteInfos.Count > 0) {
                            foreach (bi_taste taste in uItem.tasteInfos) {
                                if (taste.qty_dou == "1") //口味加价是否数量作用
                                    dPaidTotal = dPaidTotal + Math.Abs(uItem.item_qty * taste.add_range);
                                else
                                    dPaidTotal = dPaidTotal + Math.Abs(taste.add_range);
                            }
                        }

                        if (i == 0) {
                            firstAmt = Math.Abs(uItem.sale_amt);
                        }
                        i++;
                    }
                }

                string saleSelType = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                // Mode "3" rounds the grand total rather than each row.
                if (saleSelType == "3") {
                    dPaidTotal = BizPrice.GetPosdecimal(dPaidTotal); // 四角五入 四舍五入模式
                }

                // dPayAmt keeps the gross total before the FreeAmt, otherAmt and yfPayAmt
                // deductions.
                dPayAmt = dPaidTotal;

                // In return mode the gross total is negated and the deductions are subtracted,
                // capped at 0 from above. For example, a gross of 20 with 5 of deductions gives
                // dPayAmt -20 and dPaidTotal -25. In sale mode the same figures give 15, floored
                // at 0.
                if (sellWay == SellWay.Return) {
                    dPayAmt = -dPaidTotal;
                    dPaidTotal = -dPaidTotal - FreeAmt - otherAmt - yfPayAmt;
                    if (dPaidTotal > 0)
                        dPaidTotal = 0;
                } else {
                    dPaidTotal = dPaidTotal - FreeAmt - otherAmt - yfPayAmt;
                    if (dPaidTotal < 0)
                        dPaidTotal = 0;
                }

                display_info displate;
                // The customer display shows the net payable when IsSendTotalAmt is true, and the
                // first row's amount otherwise.
                if (BizSystem.IsSendTotalAmt()) {
                    displate = new display_info();
                    displate.disCmd = DisCmd.GetSaleMoney;
                    displate.disText = new string[] { dPaidTotal.ToString("0.00") };
                    Display.SendDis(displate);
                }
                else {
                    displate = new display_info();
                    displate.disCmd = DisCmd.GetSaleMoney;
                    displate.disText = new string[] { firstAmt.ToString("0.00") };
                    Display.SendDis(displate);
                }

                // The quick-pay buttons are recomputed from the net payable, not from the gross
                // total.
                SetQuickKey(dPaidTotal);

                uReceipt.sale_amt = dPaidTotal.ToString("0.00");
                uTotalAmt.sale_amt = dPayAmt.ToString("0.00");

                // lblTotal_TextChanged runs only when the gross total differs from the last value
                // seen in tmpAmt, which is then updated.
                if (tmpAmt != dPayAmt) {
                    lblTotal_TextChanged(null, null);
                    tmpAmt = dPayAmt;
                }

                // The sale counts as settled when the net payable rounds to 0 at four decimals, as
                // it does for an empty list or a fully deducted total.
                if (Math.Round(dPaidTotal, 4) == 0) {
                    isOk = true;
                }
                else {
                    isOk = false;
                }

                lblQnty.Text = dQnty.ToString("0.00");
                // Both VIP flags are set back to true after every recompute.
                if (!isVipPay) {
                    isVipPay = true;
                }

                if (!isVipZC)
                    isVipZC = true;

            } catch (Exception ex) {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }
        /// <summary>
        /// GetQuickKeyLst must return at least four amounts, mapped in order to bntex6, bntex5,
        /// bntex4 and bntex1. A shorter list throws, and StatisTotal's catch logs it.
        /// </summary>
        private void SetQuickKey(decimal payAmt) {
            var quickList = BizPay.GetQuickKeyLst(payAmt);

            bntex6.ButtonText = quickList[0].ToString();
            bntex5.ButtonText = quickList[1].ToString();
            bntex4.ButtonText = quickList[2].ToString();
            bntex1.ButtonText = quickList[3].ToString();
        }
        #endregion
    }
}
