/*
 * Handles product lookup for the sale screen, plus the helpers around it: on-screen keypad digits
 * typed into the barcode box, fetching a new sheet number, and resetting the sale. SechItem takes
 * a search key and, depending on ScanRule, either runs the scale/points barcode parser
 * (bizScalageCode.ScaleJF) before the item lookup or only falls back to it when a plain lookup
 * finds nothing. Matches go through an optional picker dialog and are added to dgvSaleDetail as
 * pack components, limited-time rows or normal rows. Keys with no match may be sold as a typed
 * open-price amount or offered for new-item creation. ClearSaleDetail resets the form-level sale
 * state that SechItem and the row-adding methods read, such as sellWay, vipInfo, vipType and
 * isIntegral.
 */
using MILELOR.Cloud.Service;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Tools;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class FrmMain2 : FrmBase
    {
        private void StartScanerHook()
        { 
        }

        /// <param name="isPayCode"></param>
        /// <param name="payCode"></param>
        private void Listener_ScanerPayCodeEvent(bool isPayCode, string payCode)
        {
        }

        /// <summary>
        /// 监听软键盘
        /// </summary>
        /// <param name="code"></param>
        private void Listener_ScanerCodeEvent(int code)
        {
            // Inserts the pressed digit at the caret rather than appending it. For example, text
            // "1234" with the caret at 2 and code '7' gives prefix "12" and suffix "34", so the
            // text becomes "12734" and the caret moves to 3, just after the new digit.
            try
            {
                string temp = txtBarcode.Text;
                int curCur = txtBarcode.SelectionStart;
                string prefix = temp.Substring(0, curCur);
                string suffix = temp.Substring(curCur, temp.Length - curCur);
                // The char case labels convert to their int values (48 to 57), so only digit codes
                // change the text.
                switch (code)
                {
                    case '0':
                        txtBarcode.Text = (prefix + "0" + suffix);
                        break;
                    case '1':
                        txtBarcode.Text = (prefix + "1" + suffix);
                        break;
                    case '2':
                        txtBarcode.Text = (prefix + "2" + suffix);
                        break;
                    case '3':
                        txtBarcode.Text = (prefix + "3" + suffix);
                        break;
                    case '4':
                        txtBarcode.Text = (prefix + "4" + suffix);
                        break;
                    case '5':
                        txtBarcode.Text = (prefix + "5" + suffix);
                        break;
                    case '6':
                        txtBarcode.Text = (prefix + "6" + suffix);
                        break;
                    case '7':
                        txtBarcode.Text = (prefix + "7" + suffix);
                        break;
                    case '8':
                        txtBarcode.Text = (prefix + "8" + suffix);
                        break;
                    case '9':
                        txtBarcode.Text = (prefix + "9" + suffix);
                        break;
                }
                txtBarcode.SelectionStart = prefix.Length + 1;
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so a bad keypad event never reaches the
                // caller.
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        /// <summary>
        /// 获取新单号
        /// </summary>
        private void GetSaleSheetNo()
        {
            // BizCommon returns the short sheet number, which is kept in sheetNo for later price
            // lookups, and gives the long form through the out parameter; only the long form is
            // shown on screen.
            sheetNo = BizCommon.GetSheetNo(out sLongSheetNo);
            UtilityHandler.SetText(lblSheetNo, sLongSheetNo);
        }

        /// <summary>
        /// Resets every per-sale field and control so that the next scan starts a fresh sale.
        /// isRetSale only changes whether the customer display is cleared.
        /// </summary>
        private void ClearSaleDetail(bool isRetSale = false)
        {
            uTotalAmt.sale_amt = "0.00";
            tmpAmt = 0;
            lblVipNo.Text = string.Empty;
            // The sale mode goes back to welfare and member data is dropped. Later lookups then
            // price items without member discounts until a member is set again.
            sellWay = SellWay.welfare;
            vipType = string.Empty;
            isIntegral = false;
            lblSaleMan.Text = saleMan = vipNo = string.Empty;
            strReMark = string.Empty;
            vipInfo = null;
            flowId = 1;
            if (dgvSaleDetail.Rows != null)
            {
                dgvSaleDetail.Rows.Clear();

                // When the form is maximized, the number of blank placeholder rows is recomputed
                // from the grid height. For example, a 400-pixel grid with 25-pixel rows gives
                // count = 16. Otherwise the previous count is reused and the current cell is moved
                // to the first cell.
                if (this.WindowState == FormWindowState.Maximized)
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
            // Fifty more blank rows are added after the placeholder rows in both window states.
            dgvSaleDetail.Rows.Add(50);
            dgvSaleDetail.Update();
            lblTotalJS.Text = "件数：0.00";
            lblVipNo.Text = string.Empty;
            lblvipName.Text = string.Empty;
            lblMianSheetno.Text = "销售单号";
            lblMianSheetno.ForeColor = Color.FromArgb(90, 157, 224);
            uTotalAmt.sale_amt = lblQty.Text = lblDiscount.Text = lblVipIntegral.Text = lblVipStore.Text = "0.00";
            AuthOperId = string.Empty;
            scanBarcode = string.Empty;
            lblOperId.Text = BizSysOper.GetSaleManName(SysPara.operId);
            isFastVipPay = false;
            // fastVipInfo gets a new empty object rather than null, so code that reads its fields
            // after a reset finds an instance.
            fastVipInfo = new vip_infoResult();
            txtBarcode.Text = string.Empty;

            // After a completed return sale the customer display is reset only if IsPayGusetClear
            // is set. A plain reset always sends the pre command.
            if (isRetSale && SysPara.Instance.setupMoneyBox.IsPayGusetClear)
            {
                Display.SendDis(new display_info { disCmd = DisCmd.pre });
            }
            else if (!isRetSale)
            {
                Display.SendDis(new display_info { disCmd = DisCmd.pre });
            }

            if (wList != null && wList.Count > 0)
                wList.Clear();
            // The poison-item quantity and record are cleared along with the original sheet number
            // and the no-pay return flag, so return-by-sheet mode does not carry over.
            poisonQty = 0;
            poison = null;
            orgsheetNo = string.Empty;
            isNoPayRet = false;
            this.labPrintInvoiceQrCode.Visible = this.isPrintInvoinceQrCode = false;
            this.vipinfo_DalneNia = null;
        }

        /// <summary>
        ///  搜索商品
        /// </summary>
        private void SechItem(bi_itemparam bi_Itemparam, decimal price = 0, bool isSale = false, bool isZoreCode = false, bool isScanCode = false, bool isPYM = false, bool isPYMRealTimeQuery = false)
        {
            try
            {
                // isSearch stays false unless at least one item is found further down. Callers can
                // read it after the call to learn whether the key matched.
                isSearch = false;
                bool bEighteen = false;
                QueryType realType = queryType;
                bool bScalage = false;
                decimal? qty = 0;
                string spxEleScaleStart = BizSystem.GetValue(SysIds.elescalageStart, false);
                string spxEleNumStart = BizSystem.GetValue(SysIds.elenumStart, false);
                string spxEleCodeNum = BizSystem.GetValue(SysIds.elebarCodeType, false);

                int spxAmtNum = MILELOR.Utility.Utils.ToIntEx(BizSystem.GetValue(SysIds.elescalageAmt, false));
                int spxQtyNum = MILELOR.Utility.Utils.ToIntEx(BizSystem.GetValue(SysIds.elescalageQty, false));
                // Fixed defaults are used when the scale prefix settings are empty.
                if (string.IsNullOrEmpty(spxEleScaleStart))
                {
                    spxEleScaleStart = "22";
                }
                if (string.IsNullOrEmpty(spxEleNumStart))
                {
                    spxEleNumStart = "25";
                }
                if (string.IsNullOrEmpty(spxEleCodeNum))
                {
                    spxEleCodeNum = "02";
                }
                string codeType = "amt";
                decimal? amtQty = 0;
                string eleScale_No = string.Empty;
                string barCodeType = string.Empty;
                // An empty key returns at once and leaves the grid untouched.
                if (string.IsNullOrEmpty(bi_Itemparam.sechkey))
                {
                    return;
                }

                // In return-by-order mode without payment, no items may be added to the sale.
                if (sellWay == SellWay.orderReturn && isNoPayRet)
                {
                    MessageBoxEx.Show(this, "按单退货不允许添加商品！", "", false);
                    return;
                }

                // checkkey keeps the key exactly as entered, before ScaleJF or truncation rewrite
                // sechkey. It is what gets stored as scan_barcode and passed to the rows.
                string temp = bi_Itemparam.sechkey;//临时存放用户扫描或输入的条码
                string checkkey = bi_Itemparam.sechkey;

                string eleScale_Name = SysPara.Instance.SelScaleShow.scalgeName;
                if (string.IsNullOrEmpty(eleScale_Name))
                {
                    eleScale_Name = "无电子秤_none";
                }

                int scanSource = 0;
                bool isScanIntegral = false;
                bool isScanAmt = false;

                List<bi_item> Items = new List<bi_item>();
                // Rule 0 parses the code as a scale/points barcode first and searches with the
                // parsed key. Rule 1 searches the raw key first and parses only when that finds
                // nothing.
                if (SysPara.Instance.setupOpSet.ScanRule == 0)//0：自定义规则  1：普通规则收银规则
                {
                    BizResultPlus<ScalageJFModel> result = bizScalageCode.ScaleJF(bi_Itemparam);
                    // Only a result with scanSource 1 counts. A failed parse of that kind shows
                    // its error and aborts; any other result leaves the defaults (amount code
                    // type, zero quantities, original key).
                    if (!result.bResult && result.Single.scanSource == 1)
                    {
                        MessageBoxEx.Show(this, result.errMsg, "", false);
                        return;
                    }
                    else if (result.bResult && result.Single.scanSource == 1)
                    {
                        qty = result.Single.saleQty;
                        bEighteen = result.Single.isEighteen;
                        bScalage = result.Single.isScalage;
                        realType = result.Single.realType;
                        amtQty = result.Single.saleAmtQty;
                        codeType = result.Single.codeType;
                        scanSource = result.Single.scanSource;
                        // From here the search uses the key extracted from the barcode, not the
                        // scanned text.
                        bi_Itemparam.sechkey = result.Single.tempsechkey;                        
                        barCodeType = result.Single.barCodeType;
                        isScanIntegral = result.Single.IsJF;
                        isScanAmt = result.Single.IsScanAmt;
                    }
                    // In baby trade the key is cut to the configured prefix length when it is at
                    // least that long. For example, a setting of 13 and an 18-character key keep
                    // the first 13 characters.
                    if (SysPara.Trade == PosTrade.baby && setupSet.setupOpSet.BarCodeSubstring > 0 && !(bi_Itemparam.sechkey.Length < setupSet.setupOpSet.BarCodeSubstring))//22条码
                        bi_Itemparam.sechkey = bi_Itemparam.sechkey.Substring(0, setupSet.setupOpSet.BarCodeSubstring);

                     // itemParam is stored on the form, not local, because its isJF flag is read
                     // again when the normal row is added.
                     itemParam = new bi_itemparam
                    {
                        pageIndex = 1,
                        isScalage = bScalage,
                        sechkey = bi_Itemparam.sechkey,
                        queryType = realType,
                        scan_source = scanSource, //二开二维码需要                         
                        isJF= isScanIntegral,
                        IsScanAmt= isScanAmt
                    };

                    Items = bizItemInfo.BindItemData(itemParam, price, amtQty, codeType, isSale, bEighteen, qty, isZoreCode);
                }
                else if (SysPara.Instance.setupOpSet.ScanRule == 1)//扫条码时先查询bi_item,没有就按普通规则查询bi_itembprcm
                {
                    if (SysPara.Trade == PosTrade.baby && setupSet.setupOpSet.BarCodeSubstring > 0 && !(bi_Itemparam.sechkey.Length < setupSet.setupOpSet.BarCodeSubstring))//22条码
                        bi_Itemparam.sechkey = bi_Itemparam.sechkey.Substring(0, setupSet.setupOpSet.BarCodeSubstring);
                    // The first rule-1 lookup runs before any parsing, so scanSource is 0, the
                    // points and amount flags are false, and isScalage is left unset.
                    itemParam = new bi_itemparam
                    {
                        pageIndex = 1,
                        sechkey = bi_Itemparam.sechkey,
                        queryType = realType,
                        scan_source = scanSource, //二开二维码需要                          
                        isJF = isScanIntegral,
                        IsScanAmt = isScanAmt
                    };

                    Items = bizItemInfo.BindItemData(itemParam, price, amtQty, codeType, isSale, bEighteen, qty, isZoreCode);

                    // The fallback repeats the rule-0 parsing, truncation and lookup on the
                    // possibly rewritten key.
                    if (Items == null || Items.Count == 0)
                    {
                        BizResultPlus<ScalageJFModel> result = bizScalageCode.ScaleJF(bi_Itemparam);
                        if (!result.bResult && result.Single.scanSource == 1)
                        {
                            MessageBoxEx.Show(this, result.errMsg, "", false);
                            return;
                        }
                        else if (result.bResult && result.Single.scanSource == 1)
                        {
                            qty = result.Single.saleQty;
                            bEighteen = result.Single.isEighteen;
                            bScalage = result.Single.isScalage;
                            realType = result.Single.realType;
                            amtQty = result.Single.saleAmtQty;
                            codeType = result.Single.codeType;
                            scanSource = result.Single.scanSource;
                            bi_Itemparam.sechkey = result.Single.tempsechkey;                            
                            barCodeType = result.Single.barCodeType;
                            isScanIntegral = result.Single.IsJF;
                            isScanAmt = result.Single.IsScanAmt;
                        }
                        if (SysPara.Trade == PosTrade.baby && setupSet.setupOpSet.BarCodeSubstring > 0 && !(bi_Itemparam.sechkey.Length < setupSet.setupOpSet.BarCodeSubstring))//22条码
                            bi_Itemparam.sechkey = bi_Itemparam.sechkey.Substring(0, setupSet.setupOpSet.BarCodeSubstring);
                        // This query sets neither isScalage nor IsScanAmt, so both keep their
                        // defaults. isScanAmt is still passed to AddDataGridRow later.
                        itemParam = new bi_itemparam
                        {
                            pageIndex = 1,
                            sechkey = bi_Itemparam.sechkey,
                            queryType = realType,
                            scan_source = scanSource, //二开二维码需要
                            isJF = isScanIntegral
                        };
                        Items = bizItemInfo.BindItemData(itemParam, price, amtQty, codeType, isSale, bEighteen, qty, isZoreCode);
                    }
                }

                // The pending scan buffer is cleared whether or not the lookup matched.
                scanBarcode = string.Empty;
                if (Items != null && Items.Count > 0)
                {
                    isSearch = true;
                    int rowid = 0;
                    // With several matches the cashier picks one in FrmSaleSelItem. Cancelling
                    // returns without adding anything; a single match uses index 0.
                    if (Items.Count > 1)
                    {
                        using (FrmSaleSelItem FrmItem = new FrmSaleSelItem(Items))
                        {
                            if (FrmItem.ShowDialog() == DialogResult.OK)
                            {
                                rowid = FrmItem.iSelItemId;
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                    bi_item item = Items[rowid];
                    //处理电子秤编码商品,进行特殊处理
                    if ((item.item_flag == "03" || item.item_flag == "01") && item.org_prc == 0)
                    {
                        // For example, a flag-03 item with sale_prc 12.50 and org_prc 0 ends up
                        // with org_prc 12.50.
                        item.org_prc = item.sale_prc;
                    }

                    item.scan_barcode = checkkey;

                    //获取单位，包装规格
                    string utype = Items[rowid].unit_type;

                    //编码调价和价格策略都要受电子秤参数的影响,一箱码
                    bool bContainPrimaryCode = item.isPrimary = item.itemcs_flag == "1";

                    // A one-box code is announced by speech and then expanded into its component
                    // items. Each component gets its own row with unit "A", the quantity from the
                    // pack detail and a name shown as "[box name]component name".
                    if (bContainPrimaryCode)
                    {
                        BizSpeak.ScanItemSpeak(item.item_name, item.sale_prc);

                        if (SysPara.Trade == PosTrade.baby && item.itemcs_flag == "1")//内衣新增要求，一箱码销售对应颜色及尺码必须要正常状态且存在对应的颜色尺码，否则不校验
                        {
                            string itemname = string.Empty;
                            // HasCmColor returns the item name through the out parameter for the
                            // message. A false result blocks the whole box sale.
                            if (!this.HasCmColor(item.item_id, out itemname))
                            {
                                MessageBoxEx.Show(this, itemname + Environment.NewLine + "颜色尺码全部停用,不能销售！", "", false);
                                return;
                            }
                        }

                        BizSpecPackDetail BizPack = new BizSpecPackDetail();
                        List<bi_item> lstItems = BizPack.GetPackDetailModels(item.item_id);
                        for (int j = 0; j < lstItems.Count; j++)
                        {
                            lstItems[j].item_name = string.Format("[{0}]{1}", item.item_name, lstItems[j].item_name);
                            AddDataGridRow(lstItems[j], "A", isIntegral, false, bi_Itemparam.sechkey, lstItems[j].item_qty, scanSource, checkkey, false, 0, false);
                        }
                    }
                    else
                    {
                        //获取参考价，如果参考价不为零则进行限时商品的替换
                        SalePriceRet sw = new SalePriceRet();//此处添加参数获取会员价与策略价
                        // The reference price is computed with the current sheet, unit, member
                        // type, points flag and member info. Only its limit fields are used here
                        // to choose the row type.
                        sw = BizPrice.GetSalePrice(item, this.sheetNo, utype, vipType, isIntegral, 0, vipInfo, 0, false);

                        if (sw.Limit_Type == 1 && sw.Limit_Qty > 0)//Limit_Type为1表示当前为限时商品，且限时商品额度大于0
                        {
                            // The second flag is true only for non-scale items. Scale items keep
                            // the weight or amount parsed from the barcode instead.
                            AddSpecDataGridRow(item, utype, isIntegral, !bScalage, bi_Itemparam.sechkey, item.item_qty, scanSource, false, false, 0, "", "", "", checkkey, false);
                        }
                        else
                        {
                            AddDataGridRow(item, utype, isIntegral, !bScalage, bi_Itemparam.sechkey, item.item_qty, scanSource, checkkey, itemParam.isJF, amtQty, isScanAmt);
                        }
                    }
                }
                else
                {
                    isSearch = false;
                    // Codes recognised as eighteen-digit codes fail silently, without the no-item
                    // prompts.
                    if (bEighteen)//会员编号不提示此错误
                        return;
                    //处理手工输入现金券
                    string isShoworder = BizSystem.GetValue(SysIds.CanSellNoCodeItem, false);

                    string sa = bi_Itemparam.sechkey;
                    bool bs = true;

                    // A key starting with "0" and without a decimal point is not taken as an
                    // amount. For example, "05" is rejected, while "0.5" and "35" pass.
                    if (sa.Substring(0, 1) == "0" && sa.IndexOf('.') == -1)
                    {
                        bs = false;
                    }
                    decimal v_sa = MILELOR.Utility.Utils.ToDecimal(sa);//如果字符串第一个是0 则设置不可识别
                    decimal canSellNotCodeItemNum = MILELOR.Utility.Utils.ToDecimal(BizSystem.GetValue(SysIds.CanSellNoCodeItemNum, false));

                    // Short numeric keys of up to five characters can be sold as an open-price
                    // item when the no-code setting is "1". The key's value becomes the price and
                    // a recursive search for the "000000" item runs with the zero-code flag.
                    if (isShoworder == "1" & bs && bi_Itemparam.sechkey.Length <= 5 && v_sa > 0)
                    {
                        // A positive cap limits the amount. With a cap of 100, "35" sells at 35,
                        // while "150" does nothing and gives no message; a zero or unparsable cap
                        // allows any positive amount.
                        if (canSellNotCodeItemNum > 0)
                        {
                            if (v_sa <= canSellNotCodeItemNum)
                            {
                                price = v_sa;
                                SechItem(new bi_itemparam { sechkey = "000000" }, price, false, true, true);
                                txtBarcode.Text = string.Empty;
                            }
                        }
                        else
                        {
                            price = v_sa;
                            SechItem(new bi_itemparam { sechkey = "000000" }, price, false, true, true);
                            txtBarcode.Text = string.Empty;
                        }
                    }
                    else
                    {
                        // Keyboard/scanner listening is turned off while the not-found prompts are
                        // handled.
                        isListen = false;

                        //完全没有此商品时，记录下时间，如果此时间5分钟内查询此商品销售数量大于3次弹出新建商品界面
                        SysPara.LastNoSeachItemTime = DateTime.Now;

                        string isNoItemCreateItem = BizSystem.GetValue(SysIds.CanSellCreateItem, false);
                        // New-item creation is offered only when its setting is "1" and the trade
                        // is one of the five listed. All other cases show a plain not-found
                        // message.
                        if (isNoItemCreateItem == "1" && (SysPara.Trade == PosTrade.humanMachine || SysPara.Trade == PosTrade.clothing || SysPara.Trade == PosTrade.mustang || SysPara.Trade == PosTrade.shoes || SysPara.Trade == PosTrade.baby))
                        {
                            DialogResult result = MessageBoxEx.Show(this, "没有此商品是否新建？", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, true);
                            if (result == DialogResult.Yes)
                            {
                                // The cashier must pass the "BJ" authorization; a refusal ends the
                                // search quietly.
                                bool isClose = AuthOper.Authorized("BJ", "", "");
                                if (!isClose) return;

                                if (SysPara.Net)// 离线不能添加商品
                                {
                                    using (FrmNewItemInfo frm = new FrmNewItemInfo(bi_Itemparam.sechkey))
                                    {
                                        frm.TopMost = true;
                                        frm.StartPosition = FormStartPosition.CenterScreen;
                                        if (frm.ShowDialog() == DialogResult.OK)
                                        {
                                            // After the new item is saved, the same parameter is
                                            // searched again so the created item is added straight
                                            // away. The key used is the possibly rewritten
                                            // sechkey, not checkkey.
                                            SechItem(bi_Itemparam, 0, false, false, true);

                                        }
                                    }
                                }
                                else
                                {
                                    MessageBoxEx.Show(this, "断网模式下无法新建商品", "", false);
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
                // Any exception is logged and swallowed. Rows already added and flags already set
                // before the failure stay as they are.
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }
    }
}
