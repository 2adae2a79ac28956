/*
 * Builds, prices and shows the sale rows of the main POS form. AddSaleItem prices a scanned or
 * clicked item: member and level prices, cost and minimum-price checks, an optional salesperson
 * prompt, scale or price-entry dialogs, money rounding and quantity promotions. It then wraps the
 * item in a UserItem row and rebuilds pnlSaleDetail from listUserItem. AddFetchSaleItem rebuilds a
 * row from a stored pos_bi_item using its saved prices. Both replace the form-level paenEx,
 * rebuild the panel and paging, and end with SetItemMsg and StatisTotal. GetItemLst and
 * GetDisplayItemInfo turn the panel's rows into display records, and saleItem_Click makes a
 * clicked row current.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Transfer;
using System.Linq;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        #region 公共方法

        /// <summary>
        /// 添加销售商品
        /// </summary>
        /// <param name="item"></param>
        /// <param name="unitType"></param>
        /// <param name="selltype"></param>
        /// <param name="isClick">是否扫描进来的 单击还是回车触发的</param>
        private void AddSaleItem(MILELOR.Cloud.POS.Model.bi_item item, string unitType, MILELOR.Cloud.POS.Model.SellWay selltype, bool isClick,decimal saleQty,MILELOR.Cloud.POS.Model.bi_itemcolorcm colorcm = null)
        {
            // Every exception below is caught and only logged, so a failure part way through
            // leaves earlier changes to item, paenEx and the lists in place and the caller sees no
            // error.
            try
            {
                // Set to true only when the scale dialog is accepted, weighing is enabled and one
                // of two specific scale names is configured; it decides whether the new row also
                // joins itemList at the end.
                bool isscale = false;
                #region 计价器重量验证

                // oldkg is the summed quantity of the rows in itemList, for example rows of 0.5
                // and 0.75 give 1.25; it is handed to the scale dialog below together with the
                // price.
                if (itemList == null || itemList.Count == 0) oldkg = 0;
                else oldkg = itemList.Sum(t => t.item_qty);

                #endregion

                // A value of "1" doubles the line amount of items with item_flag "01", in the
                // scale branch and also in the branch without the dialog.
                string isdouPrice = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("eleIsDouPrice");//翻倍计价

                // An empty scale name is replaced by the sentinel "无电子秤_none", and the scale
                // dialog below opens only when the name differs from that sentinel.
                string eleTyle = MILELOR.Cloud.POS.Model.SysPara.Instance.SelScaleShow.scalgeName;
                if (string.IsNullOrEmpty(eleTyle))
                {
                    eleTyle = "无电子秤_none";
                }
                // On the return-sheet path only Price is filled in, so roundAmt, SaleType,
                // SaleSheet_no and Is_integral keep whatever defaults SalePriceRet starts with.
                MILELOR.Cloud.POS.Model.SalePriceRet salePriceRet = new MILELOR.Cloud.POS.Model.SalePriceRet();
                decimal amt;
                //价格舍尾处理
                string IsMoneyRudPriceAmt = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("IsMoneyRudPriceAmt");
                //舍尾类型
                string Moneyround = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("moneyround");
                //选秤重商品标记
                bool isWeight = MILELOR.Cloud.POS.Model.SysPara.Instance.SelScaleShow.IsConWeight;

                // paenEx is the form-level current row and is replaced before any check, while the
                // row joins listUserItem only near the end, so each early return below drops it
                // unshown.
                paenEx = new MILELOR.Cloud.POS.ControlEx.UserItem(MILELOR.Cloud.POS.ControlEx.UserItem.Style.Lin1, item);

                //退货商品  写一个负号，以、表示退货商品
                if (sellWay == MILELOR.Cloud.POS.Model.SellWay.back)
                    item.item_qty = -Math.Abs(item.item_qty);

                // When this setting is "1", every added item first needs a salesperson; lacking
                // the permission named by the FrmSaleMan Tag, or cancelling the dialog, ends the
                // add with nothing added.
                string isMustInputToItemNo = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("PosMustInputItemNo");
                if (isMustInputToItemNo == "1")
                {
                    using (var frm = new MILELOR.Cloud.POS.Pub.FrmSaleMan())
                    {
                        bool auth = false;
                        //判断权限
                        auth = MILELOR.Cloud.POS.Pub.AuthOper.Authorized(frm.Tag.ToStringEx().ToLower());
                        if (!auth)
                        {
                            return;
                        }
                        frm.TopMost = true;
                        if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // The chosen salesperson goes to the form label and onto the new row,
                            // both name and code.
                            lblSaleMan.Text = frm.saleManName;
                            if (paenEx != null)
                            {
                                paenEx.SaleManName = frm.saleManName;
                            }
                            paenEx.SaleMan = frm.saleMan;

                            // The log and voice text name the item by its sub number, or in GOO
                            // trade mode, when a colour/size record was passed, by that record's
                            // barcode.
                            string colorcmstr = string.Format("商品货号：{0}",item.item_subno);
                            if (MILELOR.Cloud.POS.Model.SysPara.Trade == MILELOR.Cloud.POS.Model.PosTrade.GOO)
                            {
                                if (colorcm != null)
                                {
                                    colorcmstr = string.Format("商品色码：{0}", colorcm.colorcm_bar);
                                }
                            }

                            // Operation type "27" is used for both the log entry and the voice
                            // message of the salesperson step.
                            MILELOR.Cloud.POS.BLL.BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log()
                            {
                                oper_type = "27",
                                oper_txt = string.Format("{2}，营业员编号：{0}，姓名：{1}", frm.saleMan, frm.saleManName, colorcmstr)
                            });
                            //加入语音提示
                            if (MILELOR.Cloud.POS.Model.SysPara.Instance.setupVideoSet.IsVideo)
                            {
                                // The voice text is centred to a width of 40 by PaddingCenter and
                                // sent as a one-line list.
                                MILELOR.Cloud.POS.Device.DJVideo video = new Device.DJVideo();
                                string vieostr = string.Format("{2}，输入营业员,编号:{0}，姓名:{1}", frm.saleMan, frm.saleManName, colorcmstr);
                                vieostr = video.PaddingCenter(vieostr, 40);
                                List<string> listvideo = new List<string>();
                                listvideo.Add(vieostr);
                                video.SendVideoMsg("27", listvideo);
                            }
                           
                        }
                        else
                        {
                            // Cancelling the salesperson dialog ends the add before any price is
                            // computed.
                            return;
                        }
                    }
                }
                //判断是否是退货
                if (MILELOR.Cloud.POS.Model.SellWay.backSheet != selltype)
                {
                    // Every sale way except a return sheet prices through GetSalePrice with the
                    // member type, integral flag and member info, passing zero as the quantity;
                    // for itemcs_flag "1" the line amount is the price alone, otherwise price ×
                    // quantity.
                    salePriceRet = MILELOR.Cloud.POS.BLL.BizPrice.GetSalePrice(item, unitType, vipType, isIntegral, decimal.Zero, vipInfo);
                    // A zero price blocks the sale unless item_flag is "03"; such items get their
                    // price typed in later through FrmItemEdit.
                    if (salePriceRet.Price.Value == 0 && item.item_flag != "03")
                    {
                        MessageBoxEx.Show(this, "价格未录入,不能销售！", "");
                        return;
                    }

                    //特别分级会员价格
                    if (unitType == "A" && item.zk_flag == "1")
                    {
                        //获取特别分级会员价格
                        MILELOR.Cloud.POS.Model.SpecLevelResult specLeveInfo = MILELOR.Cloud.POS.BLL.BizPrice.GetSpecLevelPrice(item);
                        if (specLeveInfo != null && specLeveInfo.SpecLevels != null)
                        {
                            // Level pricing applies only to small-unit sales of items with zk_flag
                            // "1"; the base is the list price, or the member price when a member
                            // type is set and no promotion type came back.
                            decimal cost = item.sale_prc;
                            if (!String.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(salePriceRet.SaleType))
                            {
                                cost = salePriceRet.Price.Value;
                            }
                            decimal realprc = MILELOR.Cloud.POS.BLL.BizCommon.GetSpecLevelPrice(specLeveInfo.SpecLevels, cost, saleQty);

                            // The level price wins only when lower, and it then marks the line
                            // with SaleType "60"; for example a member price of 9 and a level
                            // price of 8.5 give 8.5, while a level price of 9.5 leaves 9.
                            if (realprc < salePriceRet.Price.Value)
                            {
                                salePriceRet.Price = realprc;
                                salePriceRet.SaleType = "60";
                            }

                        }
                    }

                    //如果是称重商品，则price为一公斤的价格，如果不是称重商品则直接
                    if (item.itemcs_flag == "1")
                        amt = salePriceRet.Price.Value;
                    else
                        amt = salePriceRet.Price.Value * item.item_qty;

                    //非退货销售、且非称重商品则需验证售价
                    if (sellWay != MILELOR.Cloud.POS.Model.SellWay.back && item.itemcs_flag != "1")
                    {
                        //判断是否低于进价销售(ret:0 不限制 1允许但提示 2限制)
                        MILELOR.Cloud.POS.Model.Result result;
                        // The cost check runs only on normal sales of items whose itemcs_flag is
                        // not "1", and it uses big_inprc when the item's own unit_type is "B",
                        // otherwise in_prc. A failed result aborts only for item_flag "00", and a
                        // message without failure asks Yes/No, where No aborts; other flags pass
                        // silently.
                        result = MILELOR.Cloud.POS.BLL.BizPrice.SalePriceLessInPrice(item.item_id, item.unit_type == "B" ? item.big_inprc : item.in_prc, unitType, salePriceRet, amt);
                        if (!result.bResult && item.item_flag == "00")
                        {
                            MessageBoxEx.Show(result.errMsg, "");
                            return;
                        }

                        if (!string.IsNullOrEmpty(result.errMsg) && item.item_flag == "00")
                        {
                            var dr = MessageBoxEx.Show(this, result.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (dr == DialogResult.No)
                            {
                                return;
                            }
                        }

                        // The minimum price is stored per small unit and scaled by unit_factor for
                        // big-unit sales, for example 2 with a factor of 12 gives 24; a minimum of
                        // zero switches the check off.
                        decimal lowprc = 0;
                        //小单位验证最低售价
                        if (unitType == "A")
                            lowprc = item.lowsale_prc;
                        //大单位验证最低售价
                        else if (unitType == "B")
                            lowprc = item.lowsale_prc * item.unit_factor;

                        if (salePriceRet.Price.Value < lowprc && lowprc > 0)
                        {
                            MessageBoxEx.Show("不能低于最低售价", "");
                            return;
                        }
                    }
                }
                //退货取原商品价格
                else
                {
                    // A return sheet takes the item's own sale_prc, with no promotion, cost or
                    // minimum-price check.
                    salePriceRet.Price = item.sale_prc;
                    //如果是称重商品，则price为一公斤的价格，如果不是称重商品则直接
                    if (item.itemcs_flag == "1")
                        amt = salePriceRet.Price.Value;
                    else
                        amt = salePriceRet.Price.Value * item.item_qty;
                }
                
                // The rounding amount from pricing may be overwritten later by the money-rounding
                // step.
                paenEx.round_amt = salePriceRet.roundAmt;

                paenEx.sale_prc = salePriceRet.Price.Value;
                // SaleType "40" records the item's master_id as the promotion sheet, and every
                // other type records SaleSheet_no.
                if (salePriceRet.SaleType == "40")
                {
                    paenEx.SpecSheet = item.master_id.ToStringEx();
                }
                else
                {
                    paenEx.SpecSheet = salePriceRet.SaleSheet_no;
                }
                paenEx.SpecType = salePriceRet.SaleType;
                paenEx.is_integral = salePriceRet.Is_integral;

                //赋值数量  退货和正常一致
                paenEx.item_qty = item.item_qty;

                //GOO
                if (MILELOR.Cloud.POS.Model.SysPara.Trade == MILELOR.Cloud.POS.Model.PosTrade.GOO)
                {
                    // Colour and size fields are copied only in GOO trade mode and only when a
                    // colorcm record was passed.
                    if (colorcm != null)
                    {
                        paenEx.colorId = colorcm.color_id;
                        paenEx.cmId = colorcm.cm_id;
                        paenEx.colorName = colorcm.color_name;
                        paenEx.cmName = colorcm.cm_name;
                        paenEx.colorcmBar = colorcm.colorcm_bar;
                    }
                }
                // Batch number and dates are taken from the row's itemInfo, which the UserItem
                // constructor received from item.
                paenEx.pcNo = paenEx.itemInfo.pcNo;
                paenEx.birthDate = paenEx.itemInfo.birthDate;
                paenEx.validDate = paenEx.itemInfo.validDate;

                //大单位销售
                if (unitType == "B")
                {
                    //大单位
                    paenEx.unit = item.maxunit_no;
                    // For big-unit sales at a branch other than "0000", a successful branch price
                    // (unit type suffixed with "S") overwrites item.big_saleprc on the item object
                    // itself.
                    if (MILELOR.Cloud.POS.Model.SysPara.BranchNo != "0000")
                    {
                        MILELOR.Cloud.POS.Model.SalePriceRet ret = MILELOR.Cloud.POS.BLL.BizPrice.GetbranchPrice(item, unitType + "S");
                        if (ret.bResult) item.big_saleprc = ret.Price.Value;
                    }

                }
                //小单位销售
                else
                {
                    //小单位
                    paenEx.unit = item.unit_no;
                }
                // org_prc follows item.unit_type rather than the unitType argument, so big_saleprc
                // is used only when the item itself is marked "B".
                paenEx.org_prc = item.unit_type == "B" ? item.big_saleprc : item.sale_prc;
                //弹出计价器重量数据显示框
                if (isClick && item.item_flag == "01" && eleTyle != "无电子秤_none" && unitType == "A" && item.itemcs_flag != "1")
                {
                    // The scale dialog opens only for isClick entries of small-unit items with
                    // item_flag "01" and itemcs_flag other than "1" while a scale is configured;
                    // it gets the current price and oldkg.
                    using (MILELOR.Cloud.POS.Pub.FrmScaleItem Scaleitem = new MILELOR.Cloud.POS.Pub.FrmScaleItem(item, Convert.ToDecimal(salePriceRet.Price.Value), oldkg))
                    {
                    DialogResult drScale = Scaleitem.ShowDialog();

                    if (drScale == DialogResult.OK)
                    {
                        // Which branch applies next depends on the item's preset quantity. Between
                        // 0 and 1, the reading deckg must not exceed it, so 0.5 accepts 0.45 and
                        // aborts on 0.6. At 1 or more, any reading is taken. Otherwise the sale is
                        // a return made negative earlier, and the reading is forced negative.
                        if (isWeight && (eleTyle == "大华ACS-A" || eleTyle == "PBX-OS2系列")) isscale = true;

                        //判断商品是普通数量还是称重数量
                        if (0 < item.item_qty && item.item_qty < 1)
                        {
                            //称重数量小于等于原本数量
                            if (Scaleitem.deckg <= item.item_qty)
                            {
                                amt = Scaleitem.deAmt;
                                paenEx.item_qty = Scaleitem.deckg;
                                // With doubling on, the dialog's amount is logged before and
                                // after, for example 12.30 becomes 24.60, under operation type
                                // "20".
                                if (isdouPrice == "1")
                                {
                                    MILELOR.Cloud.POS.BLL.BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log()
                                    {
                                        item_id = item.item_id,
                                        sheet_no = sheetNo,
                                        oper_txt = "金额翻倍：由" + amt + "金额 翻倍为：" + (amt * 2),
                                        oper_type = "20"
                                    });
                                    amt = amt * 2;
                                }
                            }
                            //称重数量大于原本数量,认为不是此商品,则退出
                            else
                            {
                                return;
                            }
                        }
                        else if (item.item_qty >= 1)
                        {
                            amt = Scaleitem.deAmt;
                            paenEx.item_qty = Scaleitem.deckg;
                            if (isdouPrice == "1")
                            {
                                MILELOR.Cloud.POS.BLL.BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log()
                                {
                                    item_id = item.item_id,
                                    sheet_no = sheetNo,
                                    oper_txt = "金额翻倍：由" + amt + "金额 翻倍为：" + (amt * 2),
                                    oper_type = "20"
                                });
                                amt = amt * 2;
                            }
                        }
                        else
                        {
                            // The signs of the dialog's values are ignored and both amount and
                            // weight are made negative, keeping a return line negative.
                            amt = -Math.Abs(Scaleitem.deAmt);
                            paenEx.item_qty = -Math.Abs(Scaleitem.deckg);
                            if (isdouPrice == "1")
                            {
                                MILELOR.Cloud.POS.BLL.BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log()
                                {
                                    item_id = item.item_id,
                                    sheet_no = sheetNo,
                                    oper_txt = "金额翻倍：由" + amt + "金额 翻倍为：" + (amt * 2),
                                    oper_type = "20"
                                });
                                amt = amt * 2;
                            }

                        }
                    }
                    else
                    {
                        // Cancelling the scale dialog ends the add with nothing added.
                        return;
                    }
                    }
                }
                //金额翻倍，价格为基础数的翻倍，数量为基础数
                else if (item.item_flag == "01" && isdouPrice == "1" && item.itemcs_flag != "1")
                {
                    //修改为翻倍的弄法
                    amt = salePriceRet.Price.Value * item.item_qty * 2;
                }
                else if (item.item_flag == "03" && item.itemcs_flag != "1")
                {
                    // When no scale dialog opens, an "01" item with doubling on gets price ×
                    // quantity × 2, for example 5 × 2 × 2 = 20, with no log entry; an "03" item
                    // instead opens FrmItemEdit to type its price.
                    using (MILELOR.Cloud.POS.Pub.FrmItemEdit Scaleitem = new MILELOR.Cloud.POS.Pub.FrmItemEdit(MILELOR.Cloud.POS.Pub.OperType.套餐调价, item, unitType))
                    {
                    // The price dialog is placed at the horizontal centre of pnlItemDetail and
                    // vertically centred on it.
                    Scaleitem.Location = new Point(pnlItemDetail.Location.X + pnlItemDetail.Width / 2, pnlItemDetail.Location.Y + pnlItemDetail.Height / 2 - Scaleitem.Height / 2);
                    Scaleitem.StartPosition = FormStartPosition.Manual;
                    Scaleitem.Text = "输入价格";
                    // Only DialogResult.Yes accepts the typed price; any other result ends the
                    // add.
                    if (Scaleitem.ShowDialog() == DialogResult.Yes)
                    {
                        decimal result = Scaleitem.Result;
                        paenEx.org_prc = result;

                        // The typed price is written into item.sale_prc and big_saleprc just long
                        // enough for GetSalePrice, with integral false and quantity zero, to
                        // derive the row's price from it; then the values saved from itemInfo are
                        // written back to item.
                        decimal saleprc = paenEx.itemInfo.sale_prc;
                        decimal big_saleprc = paenEx.itemInfo.big_saleprc;
                        paenEx.sale_prc = item.sale_prc = item.big_saleprc = paenEx.org_prc;
                        paenEx.sale_prc = Convert.ToDecimal(MILELOR.Cloud.POS.BLL.BizPrice.GetSalePrice(item, unitType, vipType, false, 0, vipInfo).Price);
                        item.sale_prc = saleprc;
                        item.big_saleprc = big_saleprc;

                        // The amount uses the row's quantity, and ChangePrice then receives the
                        // row and its price with false as the last argument.
                        amt = paenEx.sale_prc * paenEx.item_qty;

                        //修改价格/折扣值 利用以前调价作废的函数
                        MILELOR.Cloud.POS.BLL.BizPrice.ChangePrice(paenEx, paenEx.sale_prc,false);//数量为1 条码逻辑不用调整

                    }
                    else
                    {
                        return;
                    }
                    }
                }

                // Money rounding runs only when IsMoneyRudPriceAmt is "2". GetPosdecimal gives the
                // rounded amount, and any difference goes to round_amt, positive when cut off and
                // negative when added; for example 12.37 rounded to 12.30 stores 0.07. A line with
                // a promotion type is re-marked SpecType "20" unless moneyround is "0".
                if (IsMoneyRudPriceAmt == "2")
                {
                    //得到舍尾金额
                    decimal meAmt = MILELOR.Cloud.POS.BLL.BizPrice.GetPosdecimal(amt);//得到舍尾金额
                    if (meAmt != amt)
                    {
                        paenEx.round_amt = amt - meAmt;//大于0为舍去，小于0为加
                    }
                    amt = meAmt;

                    if (!string.IsNullOrEmpty(salePriceRet.SaleType) && Moneyround != "0")
                    {
                        paenEx.SpecType = "20";
                    }
                }


                // The row's amount is final from here, except for the quantity-promotion pass
                // below, and the rest is its look and docking in the panel.
                paenEx.sale_amt = amt;
                paenEx.unit_type = unitType;
                paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                paenEx.Click += new EventHandler(saleItem_Click);

                // Double-click is wired only for rows with a non-zero item_id and itemcs_flag
                // other than "1".
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    paenEx.DoubleClick += new EventHandler(saleItem_DoubleClick);
                }
                // The panel is emptied and rebuilt from listUserItem on every add, so listUserItem
                // is the single record of the rows.
                listUserItem.Add(paenEx);
                pnlSaleDetail.Controls.Clear();
                //取大单位的值
                decimal qty = GetMoreQty(paenEx);
                //指定的大单位，的 特价活动
                MILELOR.Cloud.POS.Model.SalePriceRet saleBPrice = new MILELOR.Cloud.POS.Model.SalePriceRet();
                bool bresult = MILELOR.Cloud.POS.BLL.BizPrice.GetMoreNumPrice(item, unitType, qty);
                if (bresult)
                {
                    saleBPrice = MILELOR.Cloud.POS.BLL.BizPrice.GetSalePrice(item, unitType, vipType, isIntegral, qty, vipInfo);
                }
                // Order ends up as each row's 1-based position in listUserItem, for example 1, 2,
                // 3 for three rows, and only the last row in the list, the one just added, is
                // checked.
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    //最新插入的放在第一行
                    MILELOR.Cloud.POS.ControlEx.UserItem uitem = listUserItem[listUserItem.Count - i - 1];
                    uitem.Order = listUserItem.Count - i;
                    if (listUserItem.Count - 1 == i)
                    {
                        listUserItem[i].Checked = true;
                    }
                    else
                    {
                        listUserItem[i].Checked = false;
                    }

                    //当选中行过一页时，显示上页与下页
                    if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                    {
                        pnlPage.Visible = true;
                        listUserItem[i].Visible = false;
                    }
                    else
                    {
                        pnlPage.Visible = false;
                    }
                    //说明大单位商品存在特别活动
                    if (bresult && uitem.itemInfo.item_id == item.item_id && uitem.unit_type == item.unit_type)
                    {
                        //当点击的是已经调价的商品时候，不进行活动计算,主要是解决扫描商品时，又累计这个商品特价的问题

                        bool bIsChusiy = (uitem.sale_prc == 0 && uitem.sale_amt == 0);
                        bool bIsPresent = (uitem.SpecType == "31" || uitem.SpecType == "30");
                        if (uitem.itemInfo != null && !bIsPresent && !bIsChusiy && !uitem.IsChangeTotalPrice)
                        {
                            if (uitem.sale_prc > saleBPrice.Price.ToDecimal())
                            {
                                uitem.sale_amt = saleBPrice.Price.ToDecimal() * uitem.item_qty;
                                uitem.sale_prc = saleBPrice.Price.ToDecimal();
                                uitem.round_amt = saleBPrice.roundAmt;
                                uitem.SpecSheet = saleBPrice.SaleSheet_no;
                                uitem.SpecType = saleBPrice.SaleType;
                                uitem.is_integral = saleBPrice.Is_integral;
                                uitem.itemInfo.is_integral = saleBPrice.Is_integral;
                            }
                        }
                    }
                    pnlSaleDetail.Controls.Add(uitem);
                }
                // Only weighed rows join itemList, and itemList supplies oldkg on the next add.
                if (isscale) itemList.Add(paenEx);

                // Paging shows when all rows together exceed the panel, for example 8 × 50 = 400
                // against a height of 300.
                if (listUserItem.Count * paenEx.Height > pnlSaleDetail.Height)
                {
                    pnlPage.Visible = true;
                }
                else
                {
                    pnlPage.Visible = false;
                }
                SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
                // The scan log uses operation type "20". The voice message has a name line padded
                // to 40, then one line of sub number (18), quantity (6), price (8) and amount (8),
                // built from item's own quantity and sale_prc rather than the row's final values.
                MILELOR.Cloud.POS.BLL.BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log() { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "扫描商品，条码为：" + item.item_barcode, oper_type = "20" });
                //加入语音提示
                if (MILELOR.Cloud.POS.Model.SysPara.Instance.setupVideoSet.IsVideo)
                {
                    MILELOR.Cloud.POS.Device.DJVideo video = new Device.DJVideo();
                    List<string> list = new List<string>();
                    string strName = video.PaddingRight(item.item_name, 40);
                    string strNo = video.PaddingRight(item.item_subno, 18);
                    string strQty = video.PaddingRight(item.item_qty.ToStringEx(), 6);
                    string strPrc = video.PaddingRight(item.sale_prc.ToString("F2"), 8);
                    string strAmt = video.PaddingRight((item.item_qty * item.sale_prc).ToString("F2"), 8);
                    list.Add(strName);
                    list.Add(strNo + strQty + strPrc + strAmt);
                    video.SendVideoMsg("20", list);
                }

                //统计合计的相关条目
                StatisTotal();

                MILELOR.Cloud.POS.Pub.ShowDisplay.ShowDisplayImg(item.item_id.ToStringEx());

                // The payment panel is hidden once an item is added.
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
            }
            catch (Exception ex)
            {
                // Errors are logged against FrmMain and not rethrown.
                Log.WriteLog(typeof(MILELOR.Cloud.POS.FrmMain), ex);
            }
        }

        /// <summary>
        /// Reads the UserItem controls in pnlSaleDetail and skips any other control. Off the UI
        /// thread the loop runs through the synchronous Invoke, so the list is filled before it is
        /// returned. Each record is inserted at index 0, so the list runs opposite to the Controls
        /// order.
        /// </summary>
        List<MILELOR.Cloud.POS.Model.DisplayItemInfo> GetItemLst()
        {
            List<MILELOR.Cloud.POS.Model.DisplayItemInfo> itemLst = new List<Model.DisplayItemInfo>();
            if (pnlSaleDetail.InvokeRequired)
            {
                this.pnlSaleDetail.Invoke(new System.Threading.ThreadStart(() =>
                {
                    foreach (Control cItem in pnlSaleDetail.Controls)
                    {
                        if (cItem is MILELOR.Cloud.POS.ControlEx.UserItem)
                        {
                            itemLst.Insert(0, GetDisplayItemInfo(cItem as MILELOR.Cloud.POS.ControlEx.UserItem));
                        }
                    }
                }));
            }
            else
            {
                foreach (Control cItem in pnlSaleDetail.Controls)
                {
                    if (cItem is MILELOR.Cloud.POS.ControlEx.UserItem)
                    {
                        itemLst.Insert(0, GetDisplayItemInfo(cItem as MILELOR.Cloud.POS.ControlEx.UserItem));
                    }
                }
            }

            return itemLst;
        }

        /// <summary>
        /// Prices are formatted with two decimals and quantity with three; when the form-level
        /// sellWay is a return, quantity and amount show their absolute values with a leading
        /// minus, for example -1.5 and 12 become "-1.500" and "-12.00".
        /// </summary>
        MILELOR.Cloud.POS.Model.DisplayItemInfo GetDisplayItemInfo(MILELOR.Cloud.POS.ControlEx.UserItem tmp)
        {
            MILELOR.Cloud.POS.Model.DisplayItemInfo dItemInfo = new MILELOR.Cloud.POS.Model.DisplayItemInfo();
            dItemInfo.sort = tmp.Order;
            dItemInfo.itemName = tmp.itemInfo.item_name;
            dItemInfo.itemPrc = tmp.sale_prc.ToString("0.00");
            dItemInfo.itemOrg = tmp.org_prc.ToString("0.00");
            //退货
            if (sellWay == MILELOR.Cloud.POS.Model.SellWay.back)
            {
                dItemInfo.itemQty = "-" + Math.Abs(tmp.item_qty).ToString("0.000");
                dItemInfo.itemAmt = "-" + Math.Abs(tmp.sale_amt).ToString("0.00");
            }
            else
            {
                dItemInfo.itemQty = tmp.item_qty.ToString("0.000");
                dItemInfo.itemAmt = tmp.sale_amt.ToString("0.00");
            }

            return dItemInfo;
        }

        /// <summary>
        /// Recreates a row from a stored pos_bi_item. Its saved real price, amount, promotion
        /// sheet, promotion type and original price are kept instead of newly computed ones. A
        /// freshly computed price only decides whether the add goes ahead.
        /// </summary>
        private void AddFetchSaleItem(MILELOR.Cloud.POS.Model.pos_bi_item item, bool is_Integral)
        {
            try
            {
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
                string unitType = item.unit_type;
                decimal amt = 0;
                //价格舍尾处理
                string IsMoneyRudPriceAmt = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("IsMoneyRudPriceAmt");
                //舍尾类型
                string Moneyround = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("moneyround");

                paenEx = new MILELOR.Cloud.POS.ControlEx.UserItem(MILELOR.Cloud.POS.ControlEx.UserItem.Style.Lin1, item);
                paenEx.pcNo = item.pcNo;
                paenEx.birthDate = item.birthDate;
                paenEx.validDate = item.validDate;
                // This lookup passes the form-level isIntegral, while the is_Integral parameter is
                // what ends up on the row.
                MILELOR.Cloud.POS.Model.SalePriceRet salePriceRet = MILELOR.Cloud.POS.BLL.BizPrice.GetSalePrice(item, unitType, vipType, isIntegral, decimal.Zero, vipInfo);
                if (salePriceRet.Price.Value == 0 && item.item_flag != "03")
                {
                    MessageBoxEx.Show(this, "价格未录入,不能销售！", "");
                    return;
                }

                //如果是称重商品，则price为一公斤的价格，如果不是称重商品则直接
                if (item.itemcs_flag == "1")
                    amt = salePriceRet.Price.Value;
                else
                    amt = salePriceRet.Price.Value * item.item_qty;

                // real_prc and real_amt are read through .Value, so the stored record is expected
                // to carry both.
                paenEx.sale_prc = item.real_prc.Value;
                paenEx.sale_amt = item.real_amt.Value;
                paenEx.SpecSheet = item.spec_sheet;
                paenEx.SpecType = item.spec_type;
                paenEx.org_prc = item.org_prc;

                //GOO
                if (MILELOR.Cloud.POS.Model.SysPara.Trade == MILELOR.Cloud.POS.Model.PosTrade.GOO)
                {
                    // Colour and size are copied in GOO trade mode without a colour/size barcode.
                    paenEx.cmId = item.cm_id;
                    paenEx.cmName = item.cm_name;
                    paenEx.colorId = item.color_id;
                    paenEx.colorName = item.color_name;
                }

                //赋值营业员
                paenEx.SaleMan = item.sale_man;
                // The salesperson name is looked up from the stored code and also shown on the
                // form label.
                paenEx.SaleManName = lblSaleMan.Text = MILELOR.Colund.POS.BLL.BizSysOper.GetSaleManName(item.sale_man);

                paenEx.is_integral = is_Integral;
                paenEx.item_qty = item.item_qty;
                paenEx.unit = unitType == "A" ? item.unit_no : item.maxunit_no;
                paenEx.unit_type = unitType;
                paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                paenEx.Click += new EventHandler(saleItem_Click);
                // A "金额修改" marker in sale_memo sets IsChangeTotalPrice and is removed from the
                // memo; the rest goes to strReMark, so the last fetched item's memo is what
                // remains there.
                if (item.sale_memo.Contains("金额修改"))
                {
                    paenEx.IsChangeTotalPrice = true;
                    item.sale_memo = item.sale_memo.Replace("金额修改", "");
                }
                else
                {
                    paenEx.IsChangeTotalPrice = false;
                }
                strReMark = item.sale_memo;
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    paenEx.DoubleClick += new EventHandler(saleItem_DoubleClick);
                }
                listUserItem.Add(paenEx);
                pnlSaleDetail.Controls.Clear();
                // The same rebuild as in AddSaleItem, with Order as each row's position, the
                // newest row checked and overflowing rows hidden, but without the
                // quantity-promotion pass.
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    //最新插入的放在第一行
                    listUserItem[listUserItem.Count - i - 1].Order = listUserItem.Count - i;
                    if (listUserItem.Count - 1 == i)
                    {
                        listUserItem[i].Checked = true;
                    }
                    else
                    {
                        listUserItem[i].Checked = false;
                    }

                    //当选中行过一页时，显示上页与下页
                    if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                    {
                        pnlPage.Visible = true;
                        listUserItem[i].Visible = false;
                    }
                    else
                    {
                        pnlPage.Visible = false;
                    }

                    pnlSaleDetail.Controls.Add(listUserItem[listUserItem.Count - i - 1]);
                }

                // Paging shows when all rows together exceed the panel height.
                if (listUserItem.Count * paenEx.Height > pnlSaleDetail.Height)
                {
                    pnlPage.Visible = true;
                }
                else
                {
                    pnlPage.Visible = false;
                }
                // Unlike AddSaleItem, there is no scan log, voice message or display image here;
                // only the item details and the totals are refreshed.
                SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
                //统计合计的相关条目
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(MILELOR.Cloud.POS.FrmMain), ex);
            }
        }

        /// <summary>
        /// The clicked row becomes paenEx and its details are shown; the salesperson label follows
        /// the row only when either salesperson setting is "1".
        /// </summary>
        void saleItem_Click(object sender, EventArgs e)
        {
            paenEx = (MILELOR.Cloud.POS.ControlEx.UserItem)sender;
            SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
            //商品录入未选择营业员时,自动显示商品的营业员
            //允许退货未选择营业员时,自动显示商品的营业员
            string isMustInputToItem = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("PosMustInputToItem");
            string isMustInputToItemNo = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("PosMustInputItemNo");
            if (isMustInputToItem == "1" || isMustInputToItemNo == "1")
            {
                lblSaleMan.Text = (sender as MILELOR.Cloud.POS.ControlEx.UserItem).SaleManName;
            }
        }
        #endregion
    }
}
