/*
 * Handles keyboard input in the sale screen's barcode box and turns it into sale actions: Enter
 * sends the text to product lookup, to payment-code handling or to the payment screen, Right sets
 * a quantity and Left sets a price. SechItem decodes scale barcodes into an item code plus a
 * weight, amount or quantity, looks the item up through bizItemInfo and adds the chosen item to
 * the sale grid, or offers no-code selling or item creation when nothing matches. ResetSale starts
 * a new sale: it takes a new sheet number, clears the grid, totals and member details through
 * ClearSaleDetail, and resets the form's shared flags. The methods share form state such as
 * scanBarcode, isSearch, isListen, sheetNo and sechItemParam, so the order in which they set these
 * fields matters.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        #region Event Handlers


        /// <summary>
        /// Runs on every key press, so scanBarcode is cleared first and is set again only on Enter.
        /// Any exception is only logged, and the user is not told.
        /// </summary>
        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                scanBarcode = string.Empty;

                if (e.KeyCode == Keys.Return)
                {
                    Log.WriteDebug(GetType(), "扫描条码:" + txtBarcode.Text);
                    // barCode holds the scan-pay switch. It is read from the branch value when
                    // IsUseBwPayLocal is set, otherwise from the system value for the current
                    // isPayHq. It is a different variable from barcode below, which holds the
                    // trimmed input.
                    bool isPayHq = SysPara.isPayHq;
                    string barCode = "";
                    if (base.setupSet.setupOpSet.IsUseBwPayLocal)
                        barCode = BizSystem.GetBranchValueNew(SysIds.IsScanPay_Local);
                    else
                        barCode = BizSystem.GetValue(SysIds.IsScanPay, isPayHq);

                    isListen = false;
                    //条码的末尾输入好之后会自动再输入一个空格，这个在控件回车里去掉了
                    isChiness = false;
                    // In exercise mode, when ExePOSOneSheetItem is "1", the input goes to
                    // FrmSelectItemPrice and none of the lookup or payment paths below run.
                    if (SysPara.IsExercisePay && BizSystem.GetExePOSValue("ExePOSOneSheetItem") == "1")
                    {
                        //填充出售商品数据
                        FrmSelectItemPrice fsip = new FrmSelectItemPrice(sheetNo, txtBarcode.Text);
                        fsip.ShowDialog();
                        txtBarcode.Text = string.Empty;
                        return;
                    }

                    string barcode = txtBarcode.Text.Trim();
                    scanBarcode = barcode;
                    sechItemParam.sechkey = barcode;
                    //添加销售商品明细
                    sechItemParam.scanBarcode = barcode;
                    // Enter on an empty box acts as the pay button.
                    if (barcode == "")
                    {
                        isListen = false;
                        bntPay_Click(sender, e);
                        return;
                    }
                    else if ((barCode == "1" || BizCommon.GetPosPayWayIsUse("500"))
                        && barcode.Length == 18
                        && (barcode.StartsWith("1")
                            || barcode.StartsWith("2")
                            || barcode.StartsWith("5")))
                    {
                        // The scale settings here come from SechItemHelper.Instance, while
                        // SechItem reads its prefixes from the bi_itemparam it is given.
                        ScaleSet scaleSet = SechItemHelper.Instance.scaleSet;
                        string weightPrefix = scaleSet.weightStart;
                        string numPrefix = scaleSet.numStart;
                        string barcodeTypeLen = scaleSet.barcodeType;

                        //可能是称重商品
                        if ((barcodeTypeLen.Equals("94") || barcodeTypeLen.Equals("98"))
                        && (barcode.StartsWith(weightPrefix) || barcode.StartsWith(numPrefix)))
                        {
                            Stopwatch st = new Stopwatch();
                            st.Reset();
                            st.Start();
                            SechItem(sechItemParam);
                            st.Stop();
                            Log.WriteDebug("运行时间:" + st.Elapsed.TotalMilliseconds);
                            // SechItem sets isSearch to true when at least one item matched. The
                            // scale item is then on the grid, and the payment path is skipped.
                            if (isSearch)
                            {
                                //成功扫描到商品，行退出。
                                txtBarcode.Text = string.Empty;
                                return;
                            }
                            // SechItem clears scanBarcode, so it is restored here before the
                            // PayCode comparison and the pay log below use it.
                            scanBarcode = barcode;
                        }

                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！");
                            return;
                        }

                        txtBarcode.Text = string.Empty;
                        //如果输入的是会员卡或者医保卡
                        if (isPayCode && scanBarcode == SysPara.PayCode)
                        {
                            isPayCode = false;
                            SysPara.PayCodeCount--;
                        }
                        Log.WriteDebug(GetType(), "Count::" + SysPara.PayCodeCount);

                        //记录日志信息
                        BizLog.AddLog(new pos_log
                        {
                            oper_type = UtilityHandler.ToStringEx(LogType.WzfPayScan),
                            sheet_no = sheetNo,
                            oper_txt = "威支付快捷扫码支付，支付码:" + scanBarcode
                        });
                        bntPay_Click(sender, e);
                    }
                    else if (BizSystem.GetValue(SysIds.IsScanPay, isPayHq) == "1"
                        && barcode.Length == 19
                        && barcode.StartsWith("62"))
                    {
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！");
                            return;
                        }

                        txtBarcode.Text = string.Empty;
                        //如果输入的是会员卡或者医保卡
                        if (isPayCode && scanBarcode == SysPara.PayCode)
                        {
                            isPayCode = false;
                            SysPara.PayCodeCount--;
                        }
                        Log.WriteDebug(GetType(), "Count::" + SysPara.PayCodeCount);

                        //记录日志信息
                        BizLog.AddLog(new pos_log
                        {
                            oper_type = UtilityHandler.ToStringEx(LogType.WzfPayScan),
                            sheet_no = sheetNo,
                            oper_txt = "威支付快捷扫码支付，支付码:" + scanBarcode
                        });
                        bntPay_Click(sender, e);
                    }
                    else
                    {
                        // Any other input is searched as an item. Here the PayCode test uses
                        // Contains rather than equality, so input that includes the pay code also
                        // lowers the counter.
                        txtBarcode.Text = string.Empty;
                        //如果输入的是会员卡或者医保卡
                        if (isPayCode && barcode.Contains(SysPara.PayCode))
                        {
                            isPayCode = false;
                            SysPara.PayCodeCount--;
                            Log.WriteDebug(GetType(), "Count:" + SysPara.PayCodeCount);
                        }

                        Stopwatch st = new Stopwatch();
                        st.Reset();
                        st.Start();
                        SechItem(sechItemParam);
                        st.Stop();
                        Log.WriteDebug("运行时间:" + st.Elapsed.TotalMilliseconds);
                    }
                }
                else if (e.KeyCode == Keys.Right)
                {
                    // Right arrow: the typed number becomes the quantity for QtyAddSub. For
                    // example, 100000 is accepted and 100001 is refused. Zero, a negative number
                    // or text that converts to 0 shows an error, and the box is cleared in every
                    // case.
                    decimal qty = UtilityHandler.ToDecimal(txtBarcode.Text);
                    if (qty > 0)
                    {
                        if (qty > 100000)
                        {
                            MessageBoxEx.Show(this, "不允许修改，修改销售数量大于10万",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, false);
                            txtBarcode.Text = string.Empty;
                            return;
                        }
                        QtyAddSub(qty);
                    }
                    else
                        MessageBoxEx.Show(this, "数量输入错误!");
                    txtBarcode.Text = "";
                }
                else if (e.KeyCode == Keys.Left)
                {
                    // Left arrow: text that converts to 0 but is not literally "0" (for example
                    // "abc") is refused. A real "0" goes on to the gift path below.
                    if (txtBarcode.Text.Trim() != "0" && UtilityHandler.ToDecimal(txtBarcode.Text) == 0)
                    {
                        MessageBoxEx.Show(this, "价格输入错误!");
                        txtBarcode.Text = "";
                        return;
                    }
                    decimal price = UtilityHandler.ToDecimal(txtBarcode.Text);
                    if (price >= 0)
                    {
                        // A price of exactly 0 marks the line as given away through btnGive_Click
                        // instead of changing its price.
                        if (price == 0)
                        {
                            btnGive_Click(null, null);
                            txtBarcode.Text = string.Empty;
                            return;
                        }

                        // Prices above 10,000,000 are refused. Any other positive value goes to
                        // ChgPrice, and a negative value shows the price error.
                        if (price > 10000000)
                        {
                            MessageBoxEx.Show(this, "不允许修改，修改销售价格大于1000万",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, false);
                            txtBarcode.Text = string.Empty;
                            return;
                        }


                        ChgPrice(price);
                    }
                    else
                        MessageBoxEx.Show(this, "价格输入错误!");
                    txtBarcode.Text = string.Empty;
                }
                else if (e.KeyCode == Keys.ProcessKey)
                {
                    // Keys.ProcessKey arrives while an input method editor is composing. isChiness
                    // records this and is cleared again on Enter and in ResetSale.
                    isChiness = true;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private bool IsValidPay()
        {
            return true;
        }

        /// <summary>
        /// Starts a new sale. GetSaleSheetNo must run before the log entry so the entry records the
        /// new sheet number. GetSaleSheetNo and ClearSaleDetail sit outside the try, so their
        /// exceptions reach the caller, while later failures are only logged.
        /// </summary>
        private void ResetSale()
        {
            GetSaleSheetNo();
            ClearSaleDetail();

            try
            {
                // Exercise mode is read again for each new sale, and the on-screen label follows
                // it.
                SysPara.IsExercisePay = BizSysExeplan.IsExercisePay();
                lblExercisePay.Visible = SysPara.IsExercisePay;

                BizLog.AddLog(new pos_log
                {
                    oper_type = UtilityHandler.ToStringEx(LogType.Reset),
                    sheet_no = sheetNo,
                    oper_txt = "重新开单"
                });

                // When video output is enabled, a header block is sent through DJVideo. The four
                // column widths 18 + 6 + 8 + 8 add up to the 40-character line used for the
                // centred rows.
                if (setupSet.setupVideoSet.IsVideo)
                {
                    DJVideo dj = new DJVideo();
                    List<string> sl = new List<string>();
                    string newDate = dj.PaddingCenter("========================================", 40);
                    string sheet = dj.PaddingCenter("重新开单,单号:" + sheetNo, 40);
                    string col1 = dj.PaddingRight("商品", 18);
                    string col2 = dj.PaddingRight("数量".ToStringEx(), 6);
                    string col3 = dj.PaddingRight("单价", 8);
                    string col4 = dj.PaddingRight("金额", 8);
                    sl.Add(newDate);
                    sl.Add(sheet);
                    sl.Add(col1 + col2 + col3 + col4);
                    dj.SendVideoMsg(LogType.重新开单.ToStringEx(), sl);
                }

                // Resets the per-sale flags and totals. isListen is turned back on, and
                // SechItemHelper reloads its data.
                ShowDisplay.ShowDisplayItem(null);
                isPickUpOrder = false;
                isChiness = false;
                isListen = true;
                payList = null;
                ydSheetNo = string.Empty;
                isCancelVip = false;
                totalAmt = 0;
                cPosDetail = null;
                dic_LevelId.Clear();
                FrmPay.disAmtNew = 0;
                SechItemHelper.Instance.Reload();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// BizCommon.GetSheetNo returns the short number kept in sheetNo and gives the long form
        /// through sLongSheetNo, which is the one shown on screen.
        /// </summary>
        private void GetSaleSheetNo()
        {
            //获取单号
            sheetNo = BizCommon.GetSheetNo(out sLongSheetNo);
            UtilityHandler.SetText(lblSheetNo, sLongSheetNo);
        }

        /// <summary>
        /// Resets the sale grid, totals, member, salesman, remark and customer display to an empty
        /// sale, and restarts flowId at 1.
        /// </summary>
        private void ClearSaleDetail()
        {
            //清除销售列表的信息
            uTotalAmt.sale_amt = "0.00";
            tmpAmt = 0;
            SetVipInfo(null);
            sellWay = SellWay.Pos;
            lblSaleMan.Text = saleMan = string.Empty;
            strReMark = string.Empty;
            flowId = 1;
            // Blank rows are added only if the grid had rows. When maximised, count is recomputed
            // as grid height divided by row height using integer division (600 / 30 gives 20).
            // Otherwise the previous count is reused. Then 50 more rows are always added.
            if (dgvSaleDetail.Rows.Count > 0)
            {
                dgvSaleDetail.Rows.Clear();

                if (WindowState == FormWindowState.Maximized)
                {
                    count = dgvSaleDetail.Height / dgvSaleDetail.Rows[0].Height;

                    dgvSaleDetail.Rows.Add(count);
                }
                else
                {
                    dgvSaleDetail.Rows.Add(count);
                    dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[0].Cells[0];
                }
            }

            dgvSaleDetail.Rows.Add(50);
            dgvSaleDetail.Update();
            lblVipNo.Text = string.Empty;
            lblvipName.Text = string.Empty;
            lblMianSheetno.Text = "销售单号";
            lblMianSheetno.ForeColor = Color.FromArgb(90, 157, 224);
            lblQty.Text = lblDiscount.Text = uTotalAmt.sale_amt = "0.00";
            AuthOperId = string.Empty;
            scanBarcode = string.Empty;
            lblOperId.Text = BizSysOper.GetSaleManName(SysPara.operId);
            txtBarcode.Text = string.Empty;
            Display.SendDis(new display_info { disCmd = DisCmd.Clear });
            dictWeight.Clear();
            orgsheetNo = string.Empty;
            isNoPayRet = false;
            lblTotalJS.Text = "件数：0.00";
        }

        /// <summary>
        /// Looks up one input as an item and adds it to the sale. First it rewrites scale barcodes
        /// into a 5-character item code plus a decoded value. Then it queries BindItemData,
        /// resolves several matches through a selection dialog, and adds the item, its pack details
        /// or a limit-priced row to the grid. price is passed on as the variable price, which the
        /// no-code path uses. isSearch reports to callers whether anything matched.
        /// </summary>
        private void SechItem(bi_itemparam item_param, decimal price = 0, bool isSale = false)
        {
            try
            {
                bool isEighteen = false;
                QueryType queryType = this.queryType;
                bool isScaleBarcode = false;
                string weightPrefix = item_param.weightStart;
                string numPrefix = item_param.numStart;
                string barcodeType = item_param.barcodeType;
                int amtPrecision = item_param.amtPrecision;
                int qtyPrecision = item_param.qtyPrecision;

                // typeValue tells BindItemData whether value is an amount ("amt") or a quantity
                // ("qty"). It stays "amt" with value 0 for ordinary barcodes.
                string typeValue = "amt";
                decimal? value = 0;
                string searchKey = item_param.sechkey;
                string itemScanBarcode = item_param.scanBarcode;
                string temp = string.Empty;
                string weighKey = string.Empty;
                isSearch = false;

                if (string.IsNullOrEmpty(searchKey))
                {
                    return;
                }

                // When a return is made against an original trade with isNoPayRet set, items
                // cannot be added.
                if ((isNoPayRet == true) && (sellWay == SellWay.ReturnByTrade))
                {
                    MessageBoxEx.Show(this, @"按单退货不允许添加商品！");
                    return;
                }

                string selScale = setupSet.SelScaleShow.scalgeName;
                if (string.IsNullOrEmpty(selScale))
                {
                    selScale = "无电子秤_none";
                }
                //先不管交易的选择不选择，到后台先判断
                int scan_source = 0;//0，购码，1扫码
                //检查是否是称重商品
                bool isWeigh = searchKey.StartsWith(weightPrefix);
                bool isNum = searchKey.StartsWith(numPrefix);
                bool isPriceWeighing = false;
                bool isQuantityWeighing = false;
                bool isScanAmt = false;
                // scanBarcode is cleared here. Callers that still need it, such as
                // txtBarcode_KeyDown, must set it again after this call.
                scanBarcode = string.Empty;

                //只有是称重模式并且输入的是称重码时才执行
                if (SysPara.Trade == PosTrade.Weigh && searchKey.Length == 13
                    && (searchKey.StartsWith(weightPrefix) || searchKey.StartsWith(numPrefix)))
                {
                    if (setupSet.setupOpSet.IsBarcodeCheckout && !UtilityHandler.BarcodeCheckout(searchKey))
                    {
                        MessageBoxEx.Show("验证校验位失败，称重计份条码有误！");
                        return;
                    }

                    // Both flags are set from the same condition: a num-prefix code, barcode type
                    // "02" and IsJFNumFixOne enabled. They are passed to the query as isJF and
                    // isJFNumFixOne.
                    isQuantityWeighing = isNum && "02" == barcodeType && setupSet.setupOpSet.IsJFNumFixOne;
                    isPriceWeighing = isNum && "02" == barcodeType && setupSet.setupOpSet.IsJFNumFixOne;
                    //如果商品是称重
                    queryType = QueryType.Weight;
                    //得到重量或金额
                    string sjs = searchKey.Substring(2, 5);
                    temp = searchKey.Substring(searchKey.Length - 6, 5);
                    // Type "07" reads the value as a quantity using qtyPrecision. The item is then
                    // looked up by its code with page size 1, and only when exactly one item comes
                    // back with item_flag "02" is the quantity converted to an integer through
                    // ToIntEx.
                    if (barcodeType == "07")
                    {
                        value = UtilityHandler.ToDecimalOfStr(temp, qtyPrecision);
                        typeValue = "qty";
                        //混合编码根据编码类型是否称为数量商品启用整数
                        bi_itemparam qpi = sechItemParam;
                        qpi.pageIndex = 1;
                        qpi.pageSize = 1;
                        qpi.sechkey = sjs;
                        qpi.queryType = queryType;
                        List<bi_item> snames = bizItemInfo.GetItemInfoList(qpi);
                        if (snames != null && snames.Count == 1)
                        {
                            if (snames[0].item_flag == "02")
                            {
                                value = UtilityHandler.ToIntEx(UtilityHandler.ToDecimalOfStr(temp, qtyPrecision));
                            }
                        }
                    }
                    else
                    {
                        // Every other type reads the value as an amount using amtPrecision, and
                        // marks the item as scanned by amount.
                        value = UtilityHandler.ToDecimalOfStr(temp, amtPrecision);
                        typeValue = "amt";
                        isScanAmt = true;
                    }

                    isScaleBarcode = true;
                    // From here on searchKey is the 5-character code. Because of that, the
                    // 18-character branch below cannot also run for the same input.
                    searchKey = sjs;
                    scan_source = 1;
                }

                //如果是前缀字加称标商品则从此续商品可能是称重商品则含重量从此续商品
                //存在则搜索此单价商品
                decimal? weight = 0;
                // Handles 18-character scale codes. Characters 2–6 are the item code, characters
                // 7–11 (weighKey) hold an amount or value, and characters 12–16 (temp) hold the
                // weight, which is read with 0 decimals for num-prefix codes and 3 otherwise.
                if (SysPara.Trade == PosTrade.Weigh && searchKey.Length == 18
                    && (searchKey.StartsWith(weightPrefix) || searchKey.StartsWith(numPrefix)))
                {
                    if (setupSet.setupOpSet.IsBarcodeCheckout && !UtilityHandler.BarcodeCheckout(searchKey))
                    {
                        MessageBoxEx.Show("验证校验位失败，称重计份条码有误！");
                        return;
                    }
                    weight = 0;
                    isEighteen = true;
                    isScaleBarcode = true;
                    queryType = QueryType.Weight;
                    string sjs = searchKey.Substring(2, 5);
                    temp = searchKey.Substring(searchKey.Length - 6, 5);
                    weighKey = searchKey.Substring(searchKey.Length - 11, 5);

                    if (barcodeType == "94")
                    {
                        // For "94" the unit value is amount divided by weight, formatted to
                        // amtPrecision. For example, 12.50 over a weight of 2.500 gives 5. A zero
                        // weight gives 0 and is then refused by the check below.
                        weight = isNum ? UtilityHandler.ToDecimalOfStr(temp, 0) : UtilityHandler.ToDecimalOfStr(temp, 3);
                        decimal? amt = UtilityHandler.ToDecimalOfStr(weighKey, amtPrecision);
                        value = weight == 0 ? 0 : UtilityHandler.ToDecimal(UtilityHandler.ToStringAmtEx(amt / weight, amtPrecision));
                        typeValue = "amt";
                    }
                    else if (barcodeType == "98")
                    {
                        // For "98" the value is taken directly from weighKey using qtyPrecision.
                        weight = isNum ? UtilityHandler.ToDecimalOfStr(temp, 0) : UtilityHandler.ToDecimalOfStr(temp, 3);
                        value = UtilityHandler.ToDecimalOfStr(weighKey, qtyPrecision);
                        typeValue = "amt";
                    }

                    // A zero weight stops the add with a message. Other barcode types leave weight
                    // at 0 and stop here as well.
                    if (weight == 0)
                    {
                        MessageBoxEx.Show(this, @"商品数量为0，请确认是否输入有误！");
                        return;
                    }

                    searchKey = sjs;
                    scan_source = 1;
                }

                // ip always gets IsScanAmt true, while the local isScanAmt is what gets copied
                // onto the chosen item below.
                bi_itemparam ip = sechItemParam;
                ip.pageIndex = 1;
                ip.sechkey = searchKey;
                ip.queryType = queryType;
                ip.isJF = isPriceWeighing;//混合编码只有重量模式
                ip.isJFNumFixOne = isQuantityWeighing;
                ip.isEighteen = isEighteen;
                ip.IsScanAmt = true;
                ip.scanBarcode = itemScanBarcode;
                string pack_idx = "A";
                List<bi_item> items = bizItemInfo.BindItemData(ip, price, value, typeValue, true, weight);//可变单价商品价格，称重商品金额或者重量，称重商品判断标志，不为空重量也为空则做为称重商品
                // isSearch is set as soon as any candidate comes back. If there are several, the
                // user picks one, and cancelling the dialog adds nothing.
                if (items != null && items.Count > 0)
                {
                    isSearch = true;
                    int i = 0;
                    if (items.Count > 1)
                    {
                        //打开选择销售商品的窗体
                        using (FrmSaleSelItem fassi = new FrmSaleSelItem(items))
                        {
                        DialogResult dr = fassi.ShowDialog();
                        if (dr == DialogResult.OK)
                        {
                            i = fassi.iSelItemId;
                        }
                        else
                        {
                            return;
                        }
                        }
                    }

                    bi_item item = items[i];
                    //根据传人的终端类型取出对应的数据
                    if ((item.item_flag == "03" || item.item_flag == "01") && item.org_prc == 0)
                    {
                        item.org_prc = item.sale_prc;
                    }
                    item.scan_source = scan_source;
                    item.scan_barcode = itemScanBarcode;
                    item.isEighteen = isEighteen;
                    item.IsScanAmt = isScanAmt;
                    string unitType = items[i].unit_type;
                    item.isPrimary = item.itemcs_flag == "1";//如果是配码商品则此字段等于1
                    // For an item whose itemcs_flag is "1", each pack-detail row is added with the
                    // name shown as "[parent]child", and the parent itself is not added.
                    if (item.isPrimary)
                    {
                        new BizSpecPackDetail().GetPackDetailModels(item.item_id).ForEach(c =>
                        {
                            c.item_name = string.Format("[{0}]{1}", item.item_name, c.item_name);
                            AddDataGridRow(c, pack_idx, isIntegral, false, searchKey, item.item_qty, false, 0);
                        });
                        return;
                    }

                    // When a limit price of type 1 with a positive limit quantity applies, the row
                    // is added through AddSpecDataGridRow. Otherwise AddDataGridRow receives
                    // !isScaleBarcode and the decoded value.
                    SalePriceRet saleprice = BizPrice.GetSalePrice(item, unitType, vipType, isIntegral, 0, vipInfo);
                    if (saleprice.Limit_Type == 1 && saleprice.Limit_Qty > 0)
                    {
                        AddSpecDataGridRow(item, unitType, isIntegral, !isScaleBarcode, searchKey, item.item_qty, 0, false, false);
                    }
                    else
                    {
                        AddDataGridRow(item, unitType, isIntegral, !isScaleBarcode, searchKey, item.item_qty, ip.isJF, value);
                    }
                }
                else
                {
                    isSearch = false;
                    // An unmatched 18-character scale code returns silently. txtBarcode_KeyDown
                    // then treats the same input as a payment code.
                    if (isEighteen)
                    {
                        return;
                    }



                    string strCanSOnNonCode = BizSystem.GetValue("CanSellNoCodeItem");

                    // No-code sale: when CanSellNoCodeItem is "1", a positive number up to 100
                    // with at most 5 characters is sold as item "000000" at that price. "5" and
                    // "0.5" qualify, "05" does not because it starts with 0 and has no dot, and
                    // "150" is over the limit. Non-numeric text parses to 0 and fails.
                    string testStr = searchKey;
                    bool startZero = true;
                    if (testStr.Substring(0, 1) == "0"
                        && testStr.IndexOf('.') == -1)
                    {
                        startZero = false;
                    }
                    decimal price1 = 0;
                    bool isNumChange = decimal.TryParse(testStr, out price1);

                    if (strCanSOnNonCode == "1"
                        && startZero == true
                        && searchKey.Length <= 5
                        && price1 > 0
                        && price1 <= 100)
                    {
                        price = price1;

                        bi_itemparam iParam = sechItemParam;
                        iParam.sechkey = "000000";
                        iParam.scanBarcode = "";
                        // If "000000" itself is not found, the recursive call skips this branch
                        // because "000000" starts with 0 and is 6 characters long, so it cannot
                        // loop.
                        SechItem(iParam, price); //code000000
                        txtBarcode.Text = string.Empty;


                    }
                    else
                    {
                        isListen = false;

                        // Creating an item needs CanSellCreateItem set to "1", a Yes answer, "BJ"
                        // authorisation and SysPara.Net. After the new-item form returns OK, the
                        // code is searched again as a fresh parameter.
                        string strCanSellCreateItem = BizSystem.GetValue("CanSellCreateItem");
                        if (strCanSellCreateItem == "1")
                        {
                            DialogResult result = MessageBoxEx.Show(this, @"没有此商品是否新建？", MessageBoxButtons.YesNo, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1, true);
                            if (result == DialogResult.Yes)
                            {
                                //验证是否有新建权限 BJ
                                bool isAuth = AuthOper.Authorized("BJ");

                                if (!isAuth) return;

                                if (SysPara.Net)
                                {
                                    FrmNewItemInfo f = new FrmNewItemInfo(searchKey);
                                    f.TopMost = true;
                                    f.StartPosition = FormStartPosition.CenterScreen;
                                    if (f.ShowDialog() == DialogResult.OK)
                                    {
                                        bi_itemparam iParam = sechItemParam;
                                        iParam.sechkey = searchKey;
                                        iParam.scanBarcode = "";
                                        SechItem(new bi_itemparam(searchKey));
                                    }
                                }
                                else
                                {
                                    MessageBoxEx.Show(this, "断网模式下无法新建商品");
                                }
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show(this, "没有此商品", true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        #endregion Event Handlers
    }
}
