/*
 * Decides what text typed or scanned into the barcode box of the main sales form stands for, and
 * acts on it. The KeyDown handler turns Enter into a call to txtBarcodeEnter, or only stamps the
 * time and raises shouldProcessEnter when the double-Enter time guard is on. txtBarcodeEnter tests
 * the text in a fixed order: the clothing "#" shortcut, then 18-character discount codes, then
 * practice mode, then empty text meaning pay, then pay codes or 19-digit "62" card numbers, and
 * finally an item lookup through SechItem. Single-item discount codes become a new cart line
 * through SechZKMItem, while category codes are applied to the selected line through bizZKM.Calc.
 * The routines share the form's txtBarcode text, scanBarcode, isPayCode, isBack, isListen,
 * isChiness, listUserItem and pnlSaleDetail.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Pay;
using MILELOR.Utility;
using System.Drawing;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Transfer;
using System.Linq;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pay;
using System.Text.RegularExpressions;
using MILELOR.Cloud.POS.Model.Static;
using System.Diagnostics;
using System.Xml.Serialization;
using MILELOR.Tools;
using MILELOR.Cloud.Service;
using System.Data;
using System.Drawing.Printing;
using WindowsInput;
using WindowsInput.Native;
using System.Runtime.Remoting.Messaging;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Xml.Linq;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : Pub.FrmBase
    {
        #region 扫折扣码
        /// <summary>
        /// Adds a cart line for a single-item discount code. The item comes from zkm.item_id, its
        /// price from the branch price table, the discount rule or the member price, whichever
        /// applies. The line is then added to listUserItem, the sale panel is rebuilt, and the
        /// customer display, video overlay, logs, voice output, totals and LED are all updated. Any
        /// exception is only written to the log, so steps that already ran, such as adding the
        /// line, are not rolled back.
        /// </summary>
        private void SechZKMItem(zkmModel zkm)
        {
            try
            {
                // A discount line can only be added to an open deal, so the DealNow child form is
                // shown first to let the cashier start one.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    ShowMoreFrm(ChildrenFrm.DealNow);
                    // If the cashier closed the deal form without a deal number being set, nothing
                    // is added.
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo)) return;
                }

                int itemId = zkm.item_id;//商品id
                // The item id is passed to the lookup as a string, and a null result means no item
                // exists for that id.
                bi_item bizInfo = bizItemInfo.GetItemInfoItemId(itemId.ToStringEx());

                if (bizInfo == null)
                {
                    //查询不到商品提示
                    MessageBoxEx.Show(this, "折扣码:" + zkm.zk_barcode + "找不到商品");
                    return;
                }
                else
                {
                    // Branch "0000" keeps the item master price. Any other branch takes the unit
                    // "A" branch price when BizPrice reports success, and copies it into both
                    // org_prc and sale_prc, so the discount below is worked out from the branch
                    // price.
                    if (SysPara.BranchNo != "0000")
                    {
                        var sp = BizPrice.GetbranchPrice(bizInfo, "A");
                        if (sp.bResult)
                        {
                            bizInfo.org_prc = sp.Price.ToDecimal();
                            bizInfo.sale_prc = sp.Price.ToDecimal();
                        }
                    }

                    // The line is created in the default style with no parent, and the code's
                    // barcode and model are stored on it. The duplicate check in txtBarcodeEnter
                    // finds used codes through the zkm field.
                    UserItem ue = new UserItem(UserItem.Style.Default, bizInfo, null);

                    ue.zk_barcode = zkm.zk_barcode;
                    ue.zkm = zkm;
                    ue.sale_memo = "使用折扣码:" + zkm.zk_barcode;
                    ue.round_amt = 0;
                    // Lines from a discount code are tagged "31" in both SpecialType and SpecType.
                    // The member-price branch below changes both tags to "40".
                    ue.SpecialType = "31";
                    ue.SpecSheet = string.Empty;
                    ue.SpecType = "31";
                    decimal itemPrice = bizInfo.sale_prc;
                    // prc_zk selects how prc_zkrate is used. With "0" it is the final price, so a
                    // rate of 12 gives 12 whatever the sale price is. With "1" it scales the
                    // price, so a sale price of 20 and a rate of 0.8 give 16. Any other value
                    // leaves the sale price unchanged.
                    if (zkm.prc_zk == "0")
                    {
                        itemPrice = zkm.prc_zkrate;
                    }
                    else if (zkm.prc_zk == "1")
                    {
                        itemPrice = itemPrice * zkm.prc_zkrate;
                    }
                    string viptype_no = string.Empty;

                    // Without a member on the sale, an empty member type goes to the price lookup
                    // below.
                    if (vipInfo != null)
                    {
                        viptype_no = vipInfo.viptype_no;
                    }
                    //折扣码解析到的都是一件
                    ue.item_qty = 1;
                    ue.unit_type = "A";
                    // org_prc keeps the price from before the discount, so the line still shows
                    // what the item cost before the code was used.
                    ue.org_prc = bizInfo.sale_prc;
                    ue.Barcode=zkm.zk_barcode;

                    // GetZKPrice gets the discounted price, the member type, unit "A" and whether
                    // the item earns points. Only a successful result with SaleType "40" is used.
                    // That price then replaces the discount code price, and the line is no longer
                    // bound to the code.
                    SalePriceRet pricm = MILELOR.Cloud.POS.BLL.BizPrice.GetZKPrice(SysPara.softid, this.sheetNo, bizInfo, viptype_no, "A", bizInfo.is_integral == "1",
                                                                                       itemPrice);
                    if (pricm.bResult && pricm.SaleType == "40")
                    {
                        itemPrice = pricm.Price.ToDecimal();
                        ue.zkm = null;
                        ue.zk_barcode = string.Empty;
                        ue.SpecialType = "40";
                        ue.SpecType = "40";
                        string salememo = ue.sale_memo.ToStringEx(true);
                        // ToStringEx(true) is used on the memo so that the empty check and the
                        // marker search work on a plain string.
                        if (salememo != "" && salememo.Contains("使用折扣码"))
                        {
                            // Cuts out the memo marker plus the code after it, up to 24 characters
                            // in all per the inline note, starting where the marker begins.
                            string str1 = salememo.Substring(salememo.IndexOf("使用折扣码"), Math.Min(24, salememo.Length - salememo.IndexOf("使用折扣码")));//"使用折扣码".Length + 16
                            // Replace removes every copy of the cut-out text from the memo, not
                            // only the first one.
                            salememo = salememo.Replace(str1, "");
                        }
                        ue.sale_memo = salememo;
                    }

                    ue.sale_prc = itemPrice;
                    ue.sale_prc1 = itemPrice;
                    // The quantity is always 1, so the amount equals the unit price. It is rounded
                    // to two decimals by formatting it as a string and parsing it back.
                    ue.sale_amt = (itemPrice).ToStringAmtEx(2).ToDecimal();

                    ue.unit = bizInfo.unit_no;
                    // The two colours set how the line button looks when it is not focused and
                    // when it is focused.
                    ue.ButtonLostColor = Color.FromArgb(242, 233, 230);
                    ue.ButtonGotColor = Color.FromArgb(250, 234, 200);

                    // Each line is as wide as the sale panel and docked to the top, with a bottom
                    // border between lines.
                    ue.Width = pnlSaleDetail.Width;
                    ue.Dock = DockStyle.Top;
                    ue.BorderType = DockStyle.Bottom;

                    // On clothing installs, double-clicking the line opens the clothing handler,
                    // the same one the "#" shortcut calls.
                    if (SysPara.Trade == PosTrade.Clothing)
                    {
                        ue.DoubleClick += new EventHandler(saleItem_Cloth_DoubleClick);
                    }
                    //是服装商品，需要查询颜色，尺寸
                    if (SysPara.Trade == PosTrade.Clothing)
                    {
                        // A clothing line needs a colour and size. The first combination returned
                        // is used, and when there are none the method shows a message and returns
                        // before the line reaches listUserItem.
                        var pi = bizClothColorCm.GetItemcolorcm(itemId);
                        if (pi != null && pi.Count > 0)
                        {
                            bi_itemcolorcm frist = pi.FirstOrDefault();
                            ue.colorId = frist.color_id;
                            ue.cmId = frist.cm_id;
                            ue.colorName = frist.color_name;
                            ue.cmName = frist.cm_name;
                            ue.colorcmBar = frist.colorcm_bar;
                        }
                        else
                        {
                            MessageBoxEx.Show(this, bizInfo.item_name + ":颜色尺码全部停用,不能销售！");
                            return;
                        }
                    }
                    // The new line goes to the end of the list and becomes the form's current line
                    // in paenEx, before the panel is cleared and refilled.
                    listUserItem.Add(ue);
                    this.paenEx = ue;
                    UIHelper.ClearPanel(pnlSaleDetail);

                    //按钮高度，解决控件排序丢失问题
                    int p_height = ue.Height;
                    // The loop walks the list from its newest end, so us is the newest line first.
                    // For three lines, i=0 gives list[2] Order 3 and i=2 gives list[0] Order 1.
                    // Checked and the visibility change use listUserItem[i], indexed from the
                    // front, so only the last line (the newest) ends up checked.
                    for (int i = 0; i < listUserItem.Count; i++)
                    {
                        UserItem us = listUserItem[listUserItem.Count - i - 1];
                        us.Order = listUserItem.Count - i;
                        //前面的items是不选中的
                        if (listUserItem.Count - 1 == i)
                        {
                            listUserItem[i].Checked = true;
                        }
                        else
                        {
                            listUserItem[i].Checked = false;
                        }
                        //分页显示

                        if ((listUserItem.Count - i) * p_height > pnlSaleDetail.Height)
                        {
                            UIHelper.SetControlVisible(pnlPage, true);
                            UIHelper.SetControlVisible(listUserItem[i], false);
                        }
                        else
                        {
                            UIHelper.SetControlVisible(pnlPage, false);
                        }

                        ShowCartItemSubNo(us);
                        UIHelper.AddPanel(pnlSaleDetail, us);
                    }
                    // The paging panel is set again from the full count, which overrides the
                    // toggling inside the loop. It is shown only when all the lines together are
                    // taller than the sale panel.
                    if ((listUserItem.Count) * p_height > pnlSaleDetail.Height)
                    {
                        UIHelper.SetControlVisible(pnlPage, true);
                    }
                    else
                    {
                        UIHelper.SetControlVisible(pnlPage, false);
                    }


                    //客显
                    SetItemMsg(ue.itemInfo, ue.unit_type, ue.sale_prc);
                    //加入日志操作
                    MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log
                    {
                        item_id = itemId,
                        sheet_no = sheetNo,
                        oper_txt = "扫描商品，折扣码为：" + zkm.zk_barcode,
                        oper_type = 20.ToStringEx()
                    });

                    // When the video overlay is on, two lines are sent with code "20". The first
                    // is the item name padded to 40 characters. The second joins the item subno
                    // (18), quantity (6), price (8) and amount (8), with price and amount in
                    // two-decimal format.
                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        DJVideo djvideo = new DJVideo();
                        List<string> msg = new List<string>();
                        string strname = djvideo.PaddingRight(bizInfo.item_name, 40);
                        string strbar = djvideo.PaddingRight(bizInfo.item_subno, 18);
                        string strqty = djvideo.PaddingRight(ue.item_qty.ToStringEx(), 6);
                        string strprc = djvideo.PaddingRight(ue.sale_prc.ToString("F2"), 8);
                        string stramt = djvideo.PaddingRight(ue.sale_amt.ToString("F2"), 8);
                        msg.Add(strname);
                        msg.Add(strbar + strqty + strprc + stramt);
                        djvideo.SendVideoMsg(20.ToStringEx(), msg);
                    }

                    // This second log entry has type 18 and other_flag "1", and also records the
                    // terminal, operator and soft id. The type 20 entry above records only the
                    // item, sheet and text.
                    MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log { item_id = itemId, jh_no = (SysPara.Jh), oper_id = SysPara.operId, sheet_no = sheetNo, softid = (SysPara.softid), oper_txt = "使用折扣码:" + zkm.zk_barcode, other_flag = "1", oper_type = 18.ToStringEx() });
                    //播报
                    BizSpeak.ScanItemSpeak(bizInfo.item_name, ue.sale_prc);//播报操作
                    // The totals are worked out again only after the line has been added and the
                    // displays updated, so the new line is included.
                    StatisTotal(true);
                    //LED显示
                    Pub.ShowDisplay.ShowDisplayImg(bizInfo.item_id.ToStringEx());
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the form's runtime type and are not shown to the cashier.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion
        /// <summary>
        /// Handles one Enter in the barcode box. The order of the checks matters: discount codes
        /// are tested before pay codes, so an 18-character string from this branch with a valid
        /// date is read as a discount code first. Strings that no earlier branch accepts, including
        /// discount codes that are not found or do not match the category, go on to the pay code
        /// and item checks.
        /// </summary>
        private void txtBarcodeEnter()
        {
            // This is the default for the IsScanPay setting. It becomes true when IsPayHq is "1".
            bool _isScanPay = false;//是否支路支付
            try
            {

                //处理回车操作，两次扫描枪条码
                FlowLog.Log(FlowLogEnum.asdf01, "扫描条码:" + txtBarcode.Text);
                Debug.WriteLine("执行回车");
                Log.WriteDebug(GetType(), "扫描条码:" + txtBarcode.Text);
                // Scanners can leave CR and LF in the text when two scans run together, and both
                // are stripped before any length or prefix test.
                if (txtBarcode.Text.Contains("\r"))
                {
                    FlowLog.Log(FlowLogEnum.asdf02, txtBarcode.Text);
                    txtBarcode.Text = txtBarcode.Text.Replace("\r", "").Replace("\n", "");
                    FlowLog.Log(FlowLogEnum.asdf03, txtBarcode.Text);
                }
                //服装需求#X
                if (SysPara.Trade == PosTrade.Clothing && txtBarcode.Text.Trim() == "#")
                {
                    FlowLog.Log(FlowLogEnum.asdf10);
                    bool isSale;
                    UserItem ue = GetSaleDetailCheckedItem(out isSale);
                    if (!isSale && ue != null)
                    {
                        if (ue.itemInfo.itemcs_flag == "1")
                        {
                            FlowLog.Log(FlowLogEnum.asdf11);
                            saleItem_Cloth_DoubleClick(ue, null);
                            txtBarcode.Text = "";
                            return;
                        }
                    }

                }

                //扫描折扣码
                var isPOSZKM = BizSystem.GetValue(SysIds.IsPOSZKM, false);
                // Discount codes are recognised only when the IsPOSZKM setting is "1".
                if (isPOSZKM == "1")
                {
                    // An 18-character code carries the branch number in characters 2 to 5 and a
                    // yyMMdd date in characters 6 to 11. For "XX0001240315XXXXXX" the branch is
                    // "0001" and the date is "240315".
                    if (txtBarcode.Text.Trim().Length == 18)
                    {
                        var branch = txtBarcode.Text.Trim().Substring(2, 4);
                        var dateTime = txtBarcode.Text.Trim().Substring(6, 6);
                        FlowLog.Log(FlowLogEnum.asdf20, "branch:" + branch + ",datetime:" + dateTime);
                        //判断是否是本门店的折扣码
                        string pattern = @"^\d{2}(0[1-9]|1[0-2])(0[1-9]|[12]\d|3[01])";
                        // The regex accepts two digits for the year, a month from 01 to 12 and a
                        // day from 01 to 31. Codes from another branch, or with a date that does
                        // not match, are not looked up and go on to the pay and item checks.
                        if (branch == SysPara.BranchNo && Regex.IsMatch(dateTime, pattern))
                        {
                            try
                            {
                                FlowLog.Log(FlowLogEnum.asdf21);
                                // If the lookup fails or returns no model, none of the branches
                                // below runs, and the text goes on to the pay and item checks.
                                var single=bizZKM.GetZKMInfo(txtBarcode.Text.Trim());
                                if (single.bResult)
                                {
                                    zkmModel zkm=single.Single;
                                    if (zkm != null)
                                    {
                                        //判断是否标志
                                        if (zkm.clsbrand_flag == "0")
                                        {
                                            //判断当前码是否已被使用
                                            bool isUser = false;
                                            // A code counts as used when any UserItem control in
                                            // the sale panel already holds a discount model with
                                            // the same barcode.
                                            foreach (UserItem item in this.pnlSaleDetail.Controls.OfType<UserItem>())
                                            {
                                                if (item.zkm != null)
                                                {
                                                    if (item.zkm.zk_barcode == txtBarcode.Text.Trim())
                                                    {
                                                        FlowLog.Log(FlowLogEnum.asdf51);
                                                        isUser = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (isUser)
                                            {
                                                FlowLog.Log(FlowLogEnum.asdf52,"折扣码："+txtBarcode.Text+"已被使用");
                                                MessageBoxEx.Show(this, "折扣码：" + txtBarcode.Text + "已被使用");
                                                txtBarcode.Text = "";
                                                return;
                                            }
                                            //单品折扣
                                            SechZKMItem(zkm);
                                            txtBarcode.Text = "";
                                            return;
                                        }
                                        else if (zkm.clsbrand_flag == "1")
                                        {
                                            // A category code needs a selected line. Each
                                            // rejection below returns with the code still in the
                                            // text box.
                                            UserItem ue = GetSaleDetailCheckedItem();
                                            if (ue != null)
                                            {
                                                FlowLog.Log(FlowLogEnum.asdf30);
                                                // When userId is set, the sale is an order of the
                                                // type named in the message, and category discounts
                                                // are refused.
                                                if (!string.IsNullOrWhiteSpace(userId))
                                                {
                                                    FlowLog.Log(FlowLogEnum.asdf31);
                                                    MessageBoxEx.Show(this, "此单为【我店】订单，不允许折扣！");
                                                    return;
                                                }
                                                if (ue.itemInfo.itemcs_flag == "1")
                                                {
                                                    FlowLog.Log(FlowLogEnum.asdf32);
                                                    MessageBoxEx.Show(this, "零售特价打包不允许折扣！");
                                                    return;
                                                }
                                                // A line with a zero amount is a gift line, and it
                                                // is refused.
                                                if (ue.sale_amt == 0)
                                                {
                                                    FlowLog.Log(FlowLogEnum.asdf33);
                                                    MessageBoxEx.Show(this, "赠送商品不允许折扣！");
                                                    return;
                                                }
                                                if (ue.itemInfo.zk_flag != "1")
                                                {
                                                    FlowLog.Log(FlowLogEnum.asdf34);
                                                    MessageBoxEx.Show(this, "商品不允许折扣！");
                                                    return;
                                                }
                                                //经过秤处理及18+折扣码判断及合作组混用判断，保证当前订单未使用     
                                                if (ue.IsScanAmt || ue.isEighteen || ue.itemInfo.master_id > 0)
                                                {
                                                    FlowLog.Log(FlowLogEnum.asdf35);
                                                    MessageBoxEx.Show(this, "商品不允许折扣！");
                                                    return;
                                                }
                                                //判断类别是否一致，数量是否为1
                                                //参与计算折扣额
                                                else if (ue.item_qty == 1)
                                                {
                                                    try
                                                    {
                                                        FlowLog.Log(FlowLogEnum.asdf36);
                                                        var cls = ue.itemInfo.cls_no;
                                                        // The category match is a prefix test, so
                                                        // clsbrand_no "01" matches cls_no "0102" but not
                                                        // "1001". When there is no match nothing is applied,
                                                        // and the code goes on to the pay and item checks.
                                                        if (cls.StartsWith(zkm.clsbrand_no))
                                                        {
                                                            FlowLog.Log(FlowLogEnum.asdf50);
                                                            bool isUser = false;
                                                            foreach (UserItem item in this.pnlSaleDetail.Controls.OfType<UserItem>())
                                                            {
                                                                if (item.zkm != null)
                                                                {
                                                                    // The selected line is skipped by its Order.
                                                                    // Scanning the same code again on the line that
                                                                    // already holds it is therefore not reported as
                                                                    // used, and Calc runs again for that line.
                                                                    if (item.Order!=ue.Order&&item.zkm.zk_barcode == txtBarcode.Text.Trim())
                                                                    {
                                                                        FlowLog.Log(FlowLogEnum.asdf51);
                                                                        isUser = true;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            if (isUser)
                                                            {
                                                                FlowLog.Log(FlowLogEnum.asdf52, "折扣码：" + txtBarcode.Text + "已被使用");
                                                                MessageBoxEx.Show(this, "折扣码：" + txtBarcode.Text + "已被使用");
                                                                txtBarcode.Text = "";
                                                                return;
                                                            }
                                                            FlowLog.Log(FlowLogEnum.asdf53);
                                                            // Calc gets the sheet number, the line's Order, the
                                                            // line and the code model. The totals are worked out
                                                            // again straight after it.
                                                            bizZKM.Calc(this.sheetNo, ue.Order, ue, single.Single);
                                                            FlowLog.Log(FlowLogEnum.asdf54);
                                                            StatisTotal(true);
                                                            txtBarcode.Text = "";
                                                            return;
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex);
                                                        MessageBoxEx.Show(this, "折扣码处理失败！");
                                                        return;
                                                    }
                                                }
                                                else if (ue.item_qty != 1)
                                                {
                                                    MessageBoxEx.Show(this, "折扣码要求数量必须是1");
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                // A category code scanned with no line selected is
                                                // rejected, and the code stays in the text box.
                                                MessageBoxEx.Show(this, "类别折扣码，请先扫商品后，再扫折扣码！");
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex);
                                MessageBoxEx.Show(this, "折扣码处理失败！");
                                return;
                            }
                        }
                    }
                }
                //以下代码才是有效扣的有效数据
                var isvip_just = BizSystem.GetValue(SysIds.PosJustVipCard, false);//只限主卡操作

                if (BizSystem.GetValue(SysIds.IsPayHq, false) == "1")
                {
                    _isScanPay = true;
                }

                string isScanPay = "";

                // When IsUseBwPayLocal is on, the branch-level "IsScanPay_Local" value replaces
                // the IsScanPay system setting.
                if (SysPara.Instance.setupOpSet.IsUseBwPayLocal)
                    isScanPay = BizSystem.GetBranchValueNew("IsScanPay_Local");
                else
                    isScanPay = BizSystem.GetValue(SysIds.IsScanPay, _isScanPay);

                // isListen and isChiness are cleared on every Enter. KeyDown sets isChiness again
                // when the input method sends its process key.
                isListen = false;
                isChiness = false;
                // In practice mode with ExePOSOneSheetItem "1", every entry goes to the item price
                // selection dialog instead of the normal handling, and the box is cleared
                // afterwards.
                if (SysPara.IsExercisePay)
                {
                    if (BizSystem.GetExePOSValue(SysIds.ExePOSOneSheetItem) == "1")
                    {
                        FrmSelectItemPrice frm = new FrmSelectItemPrice(sheetNo, txtBarcode.Text);
                        frm.ShowDialog();
                        txtBarcode.SetText(string.Empty);
                        return;
                    }
                }
                //扫描支付码，直接支付
                if (txtBarcode.Text == "" && !isBack)
                {
                    isListen = false;
                    btnPay_Click(null, null);
                }
                else
                {
                    //是否支持支付盘，模块采购时，需要整模块全部支持
                    if ((isScanPay == "1" || BizCommon.GetPosPayWayIsUse("500")) &&
                        txtBarcode.Text.Length == 18 && (txtBarcode.Text.StartsWith("1")
                        || txtBarcode.Text.StartsWith("2") || txtBarcode.Text.StartsWith("5")))//支付码 
                    {
                        // When the scale barcode type is "94" or "98", a pay-shaped code that
                        // starts with the scale or count prefix is looked up as an item instead,
                        // and the method returns whatever the lookup gives.
                        if ((BizLocalSystem.ElebarCodeType.Equals("94") || BizLocalSystem.ElebarCodeType.Equals("98")) && (txtBarcode.Text.StartsWith(BizLocalSystem.ScalageStart) ||
                                txtBarcode.Text.StartsWith(BizLocalSystem.NumStart)))
                        {
                           
                            Stopwatch watch = new Stopwatch();
                            watch.Reset();
                            watch.Start();
                            SechItemParam itemParam = new SechItemParam
                            {
                                bi_Itemparam = new bi_itemparam
                                {
                                    sechkey = txtBarcode.Text.Trim()
                                }
                            };
                            var result= SechItem(itemParam);
                            watch.Stop();
                            MILELOR.Utility.Log.WriteDebug("运行时间:" + watch.Elapsed.TotalMilliseconds.ToString());
                            // When isSearch is set after the lookup, the box is cleared. Either
                            // way the method returns here, so isBack is not reset on this path.
                            if (isSearch)
                            {
                                txtBarcode.SetText(string.Empty);
                                return;
                            }
                            if (SysPara.Instance.setupOpSet.IsRealTimeQuery && result.B && result.bResult)
                            {
                                txtBarcode.SetText(string.Empty);
                                scanBarcode = string.Empty;
                                return;
                            }
                            return;
                        }
                        //练习模式不能支付
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！");
                            return;
                        }
                        //刷会员卡就不能刷工具卡
                        if (isvip_just == "1" && vipInfo != null && vipInfo.is_spare == "1"
                            && !string.IsNullOrEmpty(lblVipNo.Text.ToStringEx()))
                        {
                            MessageBoxEx.Show(this, "前台刷卡仅支持储值卡付款");
                            return;
                        }
                        // The code is moved into scanBarcode for btnPay_Click, and the box is
                        // cleared before payment starts. KeyDown clears scanBarcode again on the
                        // next key.
                        scanBarcode = txtBarcode.Text;
                        txtBarcode.SetText(string.Empty);
                        // A code equal to the expected PayCode uses up the pending pay code once.
                        // isPayCode is cleared and the counter goes down by one.
                        if (isPayCode && scanBarcode == SysPara.PayCode)
                        {
                            isPayCode = false;//该种类码是支付码
                            SysPara.PayCodeCount--;
                        }
                        Log.WriteDebug(GetType(), string.Format("Count:{0}", SysPara.PayCodeCount));
                        MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log
                        {
                            oper_type = 56.ToStringEx(),
                            sheet_no = sheetNo,
                            oper_txt = string.Format("威支付快捷扫码支付，支付码:{0}", scanBarcode)
                        });
                        btnPay_Click(null, null);
                    }
                    else if (isScanPay == "1" && txtBarcode.Text.Length == 19 && txtBarcode.Text.StartsWith("62"))//支付盘
                        //pos遥控器滑动
                    {
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！");
                            return;
                        }

                        // Unlike the 18-character branch, this check does not need a member number
                        // to be shown on the form.
                        if (isvip_just == "1" && vipInfo != null && vipInfo.is_spare == "1")
                        {
                            MessageBoxEx.Show(this, "前台刷卡仅支持储值卡付款");
                            return;
                        }
                        scanBarcode = txtBarcode.Text;
                        txtBarcode.SetText(string.Empty);
                        if (isPayCode && scanBarcode == SysPara.PayCode)
                        {
                            isPayCode = false;//该种类码是支付码
                            SysPara.PayCodeCount--;
                        }
                        Log.WriteDebug(GetType(), "Count::" + SysPara.PayCodeCount.ToStringEx());
                        MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log
                        {
                            oper_type = 56.ToStringEx(),
                            sheet_no = sheetNo,
                            oper_txt = string.Format("威支付快捷扫码支付，支付码:{0}", scanBarcode)
                        });
                        // Only this card path writes operation log "3" before payment opens.
                        Log.OperLog("3");
                        btnPay_Click(null, null);
                    }
                    else//商品
                    {
                        // With live query off, the box is cleared before the lookup. With it on,
                        // the text stays until SechItem reports both B and bResult.
                        string barcode = txtBarcode.Text.Trim();
                        if (!SysPara.Instance.setupOpSet.IsRealTimeQuery)
                        {
                            txtBarcode.SetText(string.Empty);
                        }

                        // Here the pending pay code is matched with Contains, so a barcode that
                        // includes PayCode anywhere also uses it up.
                        if (isPayCode && barcode.Contains(SysPara.PayCode))
                        {
                            isPayCode = false;//该种类码是支付码
                            SysPara.PayCodeCount--;
                            Log.WriteDebug(GetType(), "Count:" + SysPara.PayCodeCount.ToStringEx());
                        }

                        Stopwatch watch = new Stopwatch();
                        watch.Reset();
                        watch.Start();

                        //服装0无条码商品
                        var _canSellNOFlag = BizSystem.GetValue(SysIds.CanSellNoCodeItem, false);
                        // When CanSellNoCodeItem is "1", the barcode "000000" sells an item that
                        // has no barcode. The price is entered in FrmItemEdit, and the method
                        // returns if the dialog does not end with Yes.
                        if (_canSellNOFlag == "1" && barcode == "000000")
                        {
                            decimal p_result = new decimal();
                            using (FrmItemEdit fd = new FrmItemEdit(OperType.Add_0))
                            {
                                fd.TopMost = true;
                                fd.StartPosition = FormStartPosition.Manual;
                                // The second assignment is the one that takes effect, so the
                                // dialog opens in the centre of the screen.
                                fd.StartPosition = FormStartPosition.CenterScreen;
                                if (fd.ShowDialog() != DialogResult.Yes)
                                    return;

                                p_result = fd.Result;
                            }
                            // The entered price goes with isZoreCode set, so SechItem can tell the
                            // no-barcode item apart from a normal scan.
                            SechItemParam param = new SechItemParam
                            {
                                bi_Itemparam = new bi_itemparam
                                {
                                    sechkey = "000000"
                                },
                                price = p_result,
                                isSale = false,
                                isZoreCode = true,
                                isScanCode = true
                            };
                            var result1 = SechItem(param);
                            if (SysPara.Instance.setupOpSet.IsRealTimeQuery && result1.B && result1.bResult)
                            {
                                txtBarcode.SetText(string.Empty);
                                scanBarcode = string.Empty;
                                return;
                            }
                        }
                        else
                        {
                            // Normal scans go in with price 0 and isZoreCode false, so the price
                            // comes from the item lookup.
                            SechItemParam param1 = new SechItemParam
                            {
                                bi_Itemparam = new bi_itemparam
                                {
                                    sechkey = barcode
                                },
                                price = 0,
                                isSale = false,
                                isZoreCode = false,
                                isScanCode = true
                            };
                            var result2 = SechItem(param1);
                            if (SysPara.Instance.setupOpSet.IsRealTimeQuery && result2.B && result2.bResult)
                            {
                                txtBarcode.SetText(string.Empty);
                                scanBarcode = string.Empty;
                                return;
                            }
                        }
                        watch.Stop();
                        Log.WriteDebug("运行时间:" + watch.Elapsed.TotalMilliseconds.ToString());
                    }
                }

                // isBack is reset only when the method reaches this point. Every early return
                // above leaves it as it was.
                isBack = false;
            }
            catch (Exception ex)
            {
                // Any error is logged and the entry is dropped without a message.
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex);
                return;
            }
        }

        /// <summary>
        /// 扫描枪录入，要加回车
        /// </summary>
        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            // scanBarcode is cleared on every key, so a pay code can only reach btnPay_Click from
            // the Enter that set it.
            try
            {
                scanBarcode = string.Empty;//清空支付码
                bool _isShowPayCode = false;//是否显示支付码
                //扫描枪，会输入回车，此时会按下秤,有脉宽扫描枪导致收银员按回车没反应
                if (e.KeyCode == Keys.Return)
                {
                    FlowLog.Log(FlowLogEnum.asdf04,txtBarcode.Text);
                    //两次参数

                    if (SysPara.Instance.setupOpSet.IsOpenPayTime)
                    {
                        FlowLog.Log(FlowLogEnum.asdf05);
                       //两次回车直接间隔时间大于配置值，则该操作为有效操作
                        TimeSpan sp = DateTime.Now.Subtract(startEnter);
                        if (sp.TotalMilliseconds < SysPara.Instance.setupOpSet.PayTime)
                        {
                            FlowLog.Log(FlowLogEnum.asdf06, string.Format("两个回车时间间隔小于{0}", SysPara.Instance.setupOpSet.PayTime));
                            return;
                        }
                        else
                        {
                           
                            // On this path txtBarcodeEnter is not called here. Only the time stamp
                            // and shouldProcessEnter are set.
                            startEnter = DateTime.Now;
                            //本次回车应该处理
                            shouldProcessEnter = true;
                        }

                    }
                    else
                    {
                        FlowLog.Log(FlowLogEnum.asdf07);
                        txtBarcodeEnter();
                        FlowLog.Log(FlowLogEnum.asdf08);
                    }
                    
                }
                // The numpad Add key stops here. KeyUp clears the box for it.
                if (e.KeyCode == Keys.Add)
                {
                    FlowLog.Log(FlowLogEnum.asdf100);
                    return;
                }
                // ProcessKey is the key code Windows sends while an input method is composing.
                // isChiness records this, and the next Enter clears it again.
                if (e.KeyCode == Keys.ProcessKey)
                {
                    FlowLog.Log(FlowLogEnum.asdf101);
                    //他是占位符
                    isChiness = true;
                }
                else if ((e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || e.KeyCode == Keys.Back)
                {
                    FlowLog.Log(FlowLogEnum.asdf102);
                    if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
                    {
                        FlowLog.Log(FlowLogEnum.asdf103);
                        if (e.KeyCode == Keys.Back)
                        {
                            FlowLog.Log(FlowLogEnum.asdf104);
                            // Marks the Enter that this Backspace triggers, so an empty box does
                            // not start payment.
                            isBack = true;
                        }

                        // A Backspace that leaves one character or none does not start a search.
                        if (e.KeyCode == Keys.Back && txtBarcode.Text.Length <= 1)
                        {
                            FlowLog.Log(FlowLogEnum.asdf105);
                            return;
                        }

                        if (txtBarcode.Text.Length <= 0 || txtBarcode.Text.Length >= 15)
                        {
                            FlowLog.Log(FlowLogEnum.asdf106);
                            return;
                        }

                        FlowLog.Log(FlowLogEnum.asdf107);
                        //此时会触发回车
                        System.Windows.Forms.SendKeys.Send("{Enter}");
                    }
                }
            }
            catch (Exception ex)
            {
                FlowLog.Log(FlowLogEnum.asdf108);
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex);
            }
        }
        /// <summary>
        /// 识别优惠券
        /// </summary>
        private void txtBarcode_KeyUp(object sender, KeyEventArgs e)
        {

            // When a slash, backslash, plus, Shift with the equals key, or either minus key is
            // released, the whole box is cleared. This happens on KeyUp, after the character has
            // already been typed.
            if (e.KeyCode == Keys.OemQuestion
               || e.KeyCode == Keys.OemBackslash
               || e.KeyCode == Keys.Add
               || (Control.ModifierKeys == Keys.Shift && e.KeyCode == Keys.Oemplus)
             || e.KeyCode == Keys.Subtract
            || e.KeyCode == Keys.OemMinus)
            {
                FlowLog.Log(FlowLogEnum.asdf150);
                txtBarcode.SetText("");
            }
        }

        /// <summary>
        /// 根据行数，列数，第几，返回amazeui table 坐标
        /// </summary>
        /// <param name="rows">行数0开始</param>
        /// <param name="cols">列数0开始</param>
        /// <param name="index">index从0</param>
        /// <returns>index 在table位置</returns>
        public Point CalcTableXY(int rows, int cols, int index)
        {
            // The position uses only cols and index. The column is index modulo cols, and the row
            // is index divided by cols, rounded down. With cols 4 and index 9 this gives x 1 and y
            // 2, both counted from zero. If cols is 0, the decimal division throws.
            Point p = new Point(0, 0);
            int y = MILELOR.Utility.Utils.ToIntEx(Math.Floor((Decimal)index / cols));
            int x = index % cols;
            p = new Point(x, y);
            return p;
        }
        #region 是否可以支付
        /// <summary>
        /// Always returns true, so this check never blocks payment.
        /// </summary>
        private bool IsValidPay()
        {
            return true;
        }
        #endregion

        #region 清除件数
        private void picSechDel_Click(object sender, EventArgs e)
        {
            // Sends a Backspace to the control that has the focus. Any KeyDown handling for
            // Backspace on that control runs as if the key had been pressed.
            SendKeys.Send("{BACKSPACE}");
        }
        #endregion

    }
}
