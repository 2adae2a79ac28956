/*
 * Parks and restores held ("挂单") sales on the main cashier form, and handles scanning a
 * discount-code item. LocalSaveSale and RemoteSaveSale write a held sale through BizSale with an
 * empty payment list, and the remote one refuses when PosProxy.TestNet fails. SaveFatchSheet_old
 * builds a pos_master from the current cart, saves it, and on success renumbers and clears the
 * cart. frm_SetFetchSale does the reverse: it takes a held sale's sheet number, member and items,
 * checks stock for stock-tracked lines, adds lines to the cart on the UI thread, and deletes the
 * held record only once its items have been taken. The remaining handlers cover barcode keys, the
 * soft keyboard, colour/size switching and discount-code scanning.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : FrmBase
    {
        #region AI部分

        #region 放同时收银的数据


        /// <summary>
        /// 同时收银保存销售
        /// </summary>
        /// <param name="fetch_sheetNo"></param>
        /// <param name="master"></param>
        /// <param name="saledetail"></param>
        private Result LocalSaveSale(string fetch_sheetNo, pos_master master, List<pos_detail> saledetail)
        {
            // Any exception is rethrown to the caller, so failures surface there rather than as a
            // failed Result.
            try
            {
                // A held sale is stored without payments, so an empty pay list is passed.
                List<pos_pay> list = new List<pos_pay>();
                BizSale bizSaleRemote = new BizSale();
                #region
                return bizSaleRemote.AddLocal(master, saledetail, list, null, true);
                #endregion

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 新增销售数据 远程
        /// </summary>
        /// <param name="fetch_sheetNo"></param>
        /// <returns></returns>
        private Result RemoteSaveSale(string fetch_sheetNo, pos_master master, List<pos_detail> saledetail)
        {
            // Unlike LocalSaveSale, this returns a failed Result when offline instead of
            // attempting the save.
            try
            {
                List<pos_pay> list = new List<pos_pay>();
                BizSale bizSaleRemote = new BizSale();

                // TestNet gates the remote write, so remote holding is impossible without a
                // connection.
                if (PosProxy.TestNet())
                {
                    #region
                    Result ret = bizSaleRemote.AddRemote(master, saledetail, list, null, true);
                    return ret;
                    #endregion

                }
                else
                {
                    // In offline mode the caller gets bResult false with a message and can show
                    // errMsg as is.
                    Result ret = new Result();
                    ret.bResult = false;
                    ret.errMsg = "离线模式不允许远程挂单";
                    return ret;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void SaveFatchSheet_old(string fetch_sheetNo = "")
        {
            try
            {
                #region 挂单销售单赋值
                // An empty or omitted number means a new hold, so a fresh fetch sheet number is
                // generated.
                if (string.IsNullOrEmpty(fetch_sheetNo))
                {
                    fetch_sheetNo = BizCommon.GetFetchSheetNo();
                }

                decimal pay_amt = Utils.ToDecimal(uTotalAmt.sale_amt);

                string vip_waiterid = lblVipNo.Text;
                List<pos_detail> saledetail = GetSaleDetail(fetch_sheetNo);

                #region
                for (int i = 0; i < saledetail.Count; i++)
                {
                    saledetail[i].sheet_no = fetch_sheetNo;
                }
                // An empty cart returns without saving or showing any message.
                if (saledetail.Count == 0)
                {
                    return;
                }
                // The master is built from the running cart total and the current station
                // settings, with approval flag "0" and ml_amt 0.
                pos_master master = new pos_master()
                {
                    appr_flag = "0",
                    branch_no = SysPara.StockNo,
                    deal_no = SysPara.DealNo,
                    jh_no = SysPara.Jh,
                    ml_amt = 0,
                    oper_id = SysPara.operId,
                    oper_txt = DateTimeEx.GetNowDate,
                    oper_date = DateTimeEx.GetNowLongDate,
                    pay_amt = pay_amt,
                    sheet_no = fetch_sheetNo,
                    softid = Utils.ToStringEx(SysPara.softid)
                    ,
                    vip_no = string.Format("{0}:{1}:{2}:{3}:{4}", vip_waiterid, vipType, isIntegral ? "1" : "0", lblvipMoeny.Text, lblvipIntegral.Text)
                };
                // The original amount equals the pay amount because no discount has been applied
                // to a held sale.
                master.org_amt = pay_amt;
                //销售单、挂回瞎扣号不一致
                var islockorg_sheet = Utils.ToStringEx(MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.IsLockOrg_sheet));

                // When the lock parameter is "1" or unset, the hold keeps the current sale sheet
                // number as its original sheet. Otherwise a separate GD number is taken, and the
                // current sheet number stays available.
                if (islockorg_sheet == "1" || string.IsNullOrEmpty(islockorg_sheet))
                    master.org_sheet = this.sheetNo;
                else
                    master.org_sheet = BizCommon.GetGDSheetNo();

                //#12523
                master.sheet_type = Utils.ToStringEx((int)SheetType.XS);
                List<pos_pay> listPay = new List<pos_pay>();
                BizSale bizSaleRemote = new BizSale();
                // Add is given the same empty payment list and flags that LocalSaveSale and
                // RemoteSaveSale pass.
                Result ret = bizSaleRemote.Add(master, saledetail, listPay, null, true);
                #endregion
                #endregion

                #region 挂单成功，则从本地清除销售单
                // The cart is cleared only after a successful save, so a failed hold leaves the
                // sale on screen with the error message.
                if (ret.bResult)
                {
                    //更新销售单顺序号
                    if (islockorg_sheet == "1" || string.IsNullOrEmpty(islockorg_sheet))
                    {
                        // With the lock on, the current number was consumed by the hold. If the
                        // next number from GetSheetNo equals the current one, AddDateSheetNo
                        // advances the sequence first, so GetSaleSheetNo does not hand out the
                        // same number again.
                        string _sheetno = BizCommon.GetSheetNo(out sLongSheetNo);
                        if (_sheetno == sheetNo)
                        {
                            sheet.AddDateSheetNo();
                            GetSaleSheetNo();
                        }
                        else
                            GetSaleSheetNo();
                    }
                    // After the details are cleared, the user items, remark, customer display, log
                    // and video message are reset in turn, leaving the form ready for a new sale.
                    ClearSaleDetail(false);
                    listUserItem.Clear();
                    strReMark = string.Empty;

                    #region 清空客显
                    ShowDisplay.ShowDisplayItem(null, "0.00");
                    ShowDisplay.ShowDisVipInfo(null);
                    #endregion
                    #region 挂单日志

                    BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)LogType.挂单), sheet_no = fetch_sheetNo, oper_txt = "挂单" });
                    #endregion

                    SendMsgToVideo(LogType.挂单, "挂单,单号:" + fetch_sheetNo);
                }
                else
                {
                    MessageBoxEx.Show(this, ret.errMsg, "", false);
                }
                #endregion
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, ex.Message, "", false);
            }
        }

        /// <summary>
        /// Restores a held sale into the cart. isLocal chooses between the local delete (Del plus
        /// DeleteZkbarcodes) and the remote DelSale for removing the held record. The UI work goes
        /// through Invoke, so the caller's thread does not have to own the form.
        /// </summary>
        private void frm_SetFetchSale(List<bi_item> listItem, string FetchSaleno, vip_infoResult vipObj, string sale_man,
            string org_sheet, bool isLocal, Model.DalneNiaApiModel.VipInfoDalneNia vipInfoDalneNia, string pos_memo)
        {
            #region

            try
            {
                saleMan = sale_man;
                decimal itemQty = Utils.ToDecimal(0);

                // The IsCheckStock value is read once here and applied per item in the loop below.
                string ischkStock = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.IsCheckStock);
                BizSale bizsale = new BizSale();
                if (!string.IsNullOrWhiteSpace(sale_man))
                    lblSaleMan.Text = BizSysOper.GetSaleManName(sale_man);
                #region 取单时销售单号从新订
                // Only a 17-character original sheet number is parsed. It splits into 4 characters
                // of shop, 2 of station, 6 held as sDate and 5 of sequence. For example,
                // "10010212345600015" becomes the display form "100102-123456-00015".
                if (!string.IsNullOrWhiteSpace(org_sheet) && org_sheet.Length == 17)
                {
                    if (Utils.ToStringEx(MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.IsLockOrg_sheet)) == "0")
                    {
                        decimal newSheet = Convert.ToDecimal(sheetNo);
                        decimal orgSheet = Convert.ToDecimal(org_sheet);
                        if (newSheet >= orgSheet)
                            org_sheet = sheetNo;
                        else
                        {
                            sheetNo = org_sheet;
                        }
                    }
                    else
                    {
                        sheetNo = org_sheet;
                    }
                    var sShopNo = org_sheet.Substring(0, 4);
                    var sPosNo = org_sheet.Substring(4, 2);
                    var sDate = org_sheet.Substring(6, 6);
                    var sNo = org_sheet.Substring(12, 5);
                    sLongSheetNo = string.Format("{0}{1}-{2}-{3}", sShopNo, sPosNo, sDate, sNo);
                    // When the rule is not "1", the chosen number is checked against existing
                    // sales. Its 5-digit sequence is raised by one until a free number is found.
                    // For example, if 00015 and 00016 exist, the loop settles on 00017 and updates
                    // both sheetNo and sLongSheetNo.
                    if (SysPara.POSSheetEndSubRule != "1")//收银机参数设置：P000425  1--流水循环后四位自动减1
                    {
                        sheetNo = sLongSheetNo.Replace("-", "");
                        if (bizSale.Exists(sheetNo))
                        {
                            int _sNO = Utils.ToIntEx(sNo);
                            while (true)
                            {
                                _sNO = _sNO + 1;
                                sNo = Utils.ToStringEx(_sNO).PadLeft(5, '0');
                                var _sheetNo = string.Format("{0}{1}{2}{3}", sShopNo, sPosNo, sDate, sNo);
                                if (!bizSale.Exists(_sheetNo))
                                {
                                    sheetNo = _sheetNo;
                                    sLongSheetNo = string.Format("{0}{1}-{2}-{3}", sShopNo, sPosNo, sDate, sNo);
                                    break;
                                }
                            }
                        }

                    }
                    UtilityHandler.SetText(lblSheetNo, sLongSheetNo);
                }

                #endregion
                // The member fields are set before any item is added, so AddFetchSaleItem and
                // later totals see the restored member and integral flag.
                vipInfo = vipObj;
                vipType = vipObj.viptype_no;
                isIntegral = vipObj.is_integral == "1" ? true : false;
                vipinfo_DalneNia = vipInfoDalneNia;
                strReMark = pos_memo;

                // Invoke runs the label and customer-display updates on the thread that owns the
                // form's controls.
                this.Invoke(new ThreadStart(() =>
                {
                    lblVipName.Text = vipObj.vip_name;
                    lblVipNo.Text = vipObj.vip_no;
                    lblvipIntegral.Text = Utils.ToDecimal(vipObj.vip_integral).ToString("0.00");
                    lblvipMoeny.Text = Utils.ToDecimal(vipObj.spare_amt).ToString("0.00");
                    //客显
                    ShowDisplay.ShowDisVipInfo(vipObj);
                }));
                #region 提取小票商品
                List<pos_bi_item> listItemToStock = new List<pos_bi_item>();

                // 判断是否启用“扣减库存检查”参数
                int fetchGoodsCount = listItem.Count;
                // The counter starts at 1 and rises after each added line. toSaleCompleted is true
                // only for the line whose counter equals the total, which tells AddFetchSaleItem
                // that it is the last line. With 3 items, the third call gets true and the counter
                // ends at 4.
                int fetchToSaleCount = 1;
                bool toSaleCompleted = false;
                // A line goes to the stock check only if all of these hold: it is not a manual
                // item (id 0), stock checking is on, its stock flag is "1", the station is online,
                // itemcs_flag is not "1" and cs_flag is not "05". Every other line is added
                // straight away.
                foreach (pos_bi_item item in listItem)
                {
                    //条码不等于[000000](手工录入)且开启商品库存检查、且库存用量不等于[05](门店不记库存用量)
                    if (!Utils.ToStringEx(item.item_id).Equals("0") && ischkStock == "1" &&
                        item.stock_flag == "1" && SysPara.Net && item.itemcs_flag != "1" &&
                        item.cs_flag != "05")
                    {
                        listItemToStock.Add(item);
                    }
                    else
                    {
                        #region 不检查库存
                        //收银明细加载商品         
                        this.Invoke(new ThreadStart(() =>
                        {
                            toSaleCompleted = fetchToSaleCount == fetchGoodsCount;
                            AddFetchSaleItem(item, isIntegral, false, toSaleCompleted);
                            fetchToSaleCount++;
                        }));

                        //全部物品直接加入后从数据库删除相应的小票记录
                        if (fetchToSaleCount == fetchGoodsCount + 1)
                        {
                            if (isLocal)
                            {
                                bizsale.Del(FetchSaleno);
                                bizsale.DeleteZkbarcodes(SysPara.softid, FetchSaleno);
                            }
                            else
                                bizsale.DelSale(FetchSaleno);
                        }
                        #endregion
                    }
                }

                #region 库存检查
                if (listItemToStock.Count > 0)
                {
                    {

                        //商品编号集
                        StringBuilder sbItemId = new StringBuilder();
                        foreach (pos_bi_item item in listItemToStock)
                        {
                            int itemid = item.item_id;
                            if (item.cs_flag != "04")
                            {
                                int SplitItid = Utils.ToIntEx(bizItemInfo.GetAutoSplitInfo(item.item_id));
                                if (SplitItid != 0)
                                    itemid = SplitItid;
                            }
                            sbItemId.Append(itemid);
                            sbItemId.Append(",");
                        }
                        // The trailing comma is trimmed, giving a list such as "101,205,330".
                        if (sbItemId.Length > 1)
                        {
                            sbItemId.Remove(sbItemId.Length - 1, 1);
                        }

                        BizStock bizStock = new BizStock();
                        Result ret = bizStock.GetSerStockNums(Utils.ToStringEx(sbItemId));
                        if (ret.bResult)
                        {
                            List<pos_bi_item> listNO = new List<pos_bi_item>();

                            //返回门店编码得到库存集合
                            Dictionary<int?, decimal> dicStock =
                                JsonHelp.ToObject<Dictionary<int?, decimal>>(Utils.ToStringEx(ret.oResult));
                                        

                            #region

                            // 检查库存
                            foreach (pos_bi_item itemInfo in listItemToStock)
                            {

                                int itemId = itemInfo.item_id;
                                if (itemInfo.cs_flag != "04")
                                {
                                    int SplitItid = Utils.ToIntEx(bizItemInfo.GetAutoSplitInfo(itemInfo.item_id));
                                    if (SplitItid != 0)
                                        itemId = SplitItid;
                                }
                                // GetdicStock yields 0 for an id the map lacks, so such a line is
                                // treated as short unless its quantity is not positive.
                                decimal stock_qty = GetdicStock(dicStock, itemId);
                                itemQty = itemInfo.item_qty;
                                // Quantities in unit type "B" are converted to base units before
                                // comparing. For example, 2 of them with unit_factor 12 need 24 in
                                // stock.
                                if (itemInfo.unit_type == "B")
                                {
                                    itemQty = itemInfo.item_qty * itemInfo.unit_factor;
                                }
                                if (stock_qty >= itemQty)
                                {
                                    #region 库存够
                                    //收银明细加载商品         
                                    this.Invoke(new ThreadStart(() =>
                                    {
                                        toSaleCompleted = fetchToSaleCount == fetchGoodsCount;
                                        AddFetchSaleItem(itemInfo, isIntegral, false, toSaleCompleted);
                                        //用掉库存
                                        dicStock[itemId] = dicStock[itemId] - itemQty;
                                        fetchToSaleCount++;
                                    }));
                                    #endregion
                                }
                                else
                                {
                                    // The available quantity is recorded on the short line so the
                                    // no-stock dialog can show it.
                                    itemInfo.stock_qty = stock_qty;
                                    listNO.Add(itemInfo);
                                }
                            }

                            #endregion
                            // When some lines are short, the held record is deleted only if the
                            // user confirms the dialog with OK. Lines chosen there come back
                            // through AddItemMain into AddItemBuy with isFetchStock and isComplete
                            // set to true. Cancelling leaves the held record in place.
                            if (listNO.Count > 0)
                            {
                                this.Invoke(new ThreadStart(() =>
                                {
                                    FrmFetchNoStock frmFetchNoStock = new FrmFetchNoStock(listNO);
                                    frmFetchNoStock.AddItemMain += pItem => AddItemBuy(pItem, true, true);
                                    if (frmFetchNoStock.ShowDialog() == DialogResult.OK)
                                    {
                                        if (isLocal)
                                        {
                                            bizsale.Del(FetchSaleno);
                                            bizsale.DeleteZkbarcodes(SysPara.softid, FetchSaleno);
                                        }
                                        else
                                        {
                                            bizsale.DelSale(FetchSaleno);
                                        }
                                    }
                                }));
                            }
                            else
                            {
                                if (isLocal)
                                {
                                    bizsale.Del(FetchSaleno);
                                    bizsale.DeleteZkbarcodes(SysPara.softid, FetchSaleno);
                                }
                                else
                                    bizsale.DelSale(FetchSaleno);
                            }
                        }
                        else
                        {
                            // If the stock query fails, no stock-checked line is added and the
                            // held record is kept, so the hold can be fetched again.
                            MessageBoxEx.Show(this, ret.errMsg, "", false);
                        }

                    }
                }
                #endregion

                #region 取单：添加Log日志
                // One log entry is written per fetched line, followed by a summary entry with
                // item_id -1 that gives the line count.
                if (listItem?.Count > 0)
                {
                    foreach (var item in listItem)
                    {
                        BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)LogType.扫描商品), sheet_no = FetchSaleno, item_id = item.item_id, oper_txt = $"交易{item.item_qty}个" });
                    }
                }
                BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)LogType.扫描商品), sheet_no = FetchSaleno, item_id = -1, oper_txt = $"取单,共{listItem?.Count}行商品" });
                #endregion

                // The grid and totals are refreshed once at the end rather than after each added
                // line.
                this.Invoke(new ThreadStart(() =>
                {
                    ReflashDataGridView();
                    StatisTotal(true);
                }));
                #endregion
                SendMsgToVideo(LogType.扫描商品, "取单,单号:" + FetchSaleno);
            }
            catch (Exception ex)
            {
                // Any failure, including a bad sheet number or a failed delete, is logged and
                // reported only as a generic fetch error.
                Log.WriteLog(typeof(FrmMainAI), ex);
                MessageBoxEx.Show("取单错误！", "", false);
            }
            #endregion
        }

        /// <summary>
        /// Returns 0 when the map is null or empty, and also when the id is absent: the
        /// KeyNotFoundException is caught and logged, and 0 is returned.
        /// </summary>
        private decimal GetdicStock(Dictionary<int?, decimal> dicStock, int item_id)
        {
            decimal stock_qty = 0;
            try
            {
                if (dicStock != null && dicStock.Count > 0)
                {
                    stock_qty = dicStock[item_id];
                }
            }
            catch (Exception ex)
            {
                Log.Error("获取服务器返回的库存数异常。", ex);
            }
            return stock_qty;

        }

        /// <summary>
        /// Matches the AddItemMain event signature and adds the line with the form's current
        /// integral flag.
        /// </summary>
        private void AddItemBuy(pos_bi_item pItem, bool isFetchStock, bool isComplete)
        {
            AddFetchSaleItem(pItem, isIntegral, isFetchStock, isComplete);
        }


        /// <summary>
        /// 扫描货号，回车开始交易
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // When pay-time mode is on, the first Enter runs txtBarcodeEnter and is consumed.
                // shouldProcessEnter is cleared first, so further Enters skip this branch until
                // the flag is set true again.
                if (e.KeyChar == '\r' && SysPara.Instance.setupOpSet.IsOpenPayTime && shouldProcessEnter)
                {
                    shouldProcessEnter = false;
                    txtBarcodeEnter();
                    //阻止继续处理回车
                    e.Handled = true;
                    return;
                }
                //商品原来的编码
                if (txtBarcode.Text.Length == 0)
                {
                    if ((e.KeyChar == '+' || e.KeyChar == '-') || e.KeyChar == '\r')
                    {
                        e.Handled = true;
                    }
                }

                // These characters are explicitly left unhandled, so they still reach the text
                // box.
                if (e.KeyChar == 'p' || e.KeyChar == 'q' || e.KeyChar == 'r' || e.KeyChar == 's' || e.KeyChar == 't' || e.KeyChar == 'u' || e.KeyChar == 'v' || e.KeyChar == 'w' ||
                    e.KeyChar == 'x' || e.KeyChar == 'y' || e.KeyChar == 'z' || e.KeyChar == '{')
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }

        private void picSechItem_Click(object sender, EventArgs e)
        {
            #region 显示隐藏软键盘
            // The offset puts the keyboard to the right of the barcode box and its two icons, with
            // a 10-pixel gap.
            var x = this.txtBarcode.Width + picSechDel.Width + picSechItem.Width + 10;
            // In style 0 the click toggles one keyboard window: it closes and forgets an open one,
            // or opens one and keeps its reference. Other styles call ShowNum on every click.
            if (SysPara.Instance.setupOpSet.PosMainKeyboardStyle == 0)//兼容专业版原键盘模式            
            {
                if (this.keyboard != null)
                {
                    this.keyboard.Close();
                    FrmKeyboardCommon.IsShow = false;
                    this.keyboard = null;
                }
                else
                    this.keyboard = (FrmKeyboardCommon)ShowKeyBorard.ShowKeyboradNum(this, this.txtBarcode, x, true);
            }
            else
            {
                ShowKeyBorard.ShowNum(this, this.txtBarcode, x, true);
            }
            #endregion
        }
        /// <summary>
        /// 双击商品时切换颜色尺码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void saleItem_Cloth_DoubleClick(object sender, EventArgs e)
        {
            #region 切换颜色尺码
            if (!(sender is UserItem))
                return;
            // isListen is switched off before the colour/size picker is shown.
            isListen = false;
            UserItem item = sender as UserItem;

            // A null result, such as a cancelled choice, leaves the line's colour and size
            // unchanged.
            bi_itemcolorcm colorCm = GetItemColorCm(item, item.colorcmBar);
            if (colorCm != null)
            {
                item.cmId = colorCm.cm_id;
                item.cmName = colorCm.cm_name;
                item.colorcmBar = colorCm.colorcm_bar;
                item.colorId = colorCm.color_id;
                item.colorName = colorCm.color_name;

            }

            #endregion
        }
        private void SechZKMItem(zkmModel zkm)
        {
            #region 扫描折扣码
            try
            {
                // A discount code cannot be sold without a deal number. The DealNow screen is
                // offered, and the scan is dropped if the number is still empty afterwards.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    ShowMoreFrm(ChildrenFrm.DealNow);
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        return;
                    }
                }
                int itemId = zkm.item_id;
                bi_item itemInfo = bizItemInfo.GetItemInfoItemId(Utils.ToStringEx(itemId));
                if (itemInfo == null)
                {
                    MessageBoxEx.Show(this, "折扣码:" + zkm.zk_barcode + "找不到商品", "", false);
                    return;
                }



                // For any branch other than "0000", the branch's price replaces both the original
                // and the sale price before the discount is applied.
                if (SysPara.BranchNo != "0000")
                {
                    SalePriceRet ret1 = BizPrice.GetbranchPrice(itemInfo, "A");
                    if (ret1.bResult)
                    {
                        itemInfo.org_prc = Utils.ToDecimal(ret1.Price);
                        itemInfo.sale_prc = Utils.ToDecimal(ret1.Price);
                    }
                }
                UserItem item = new UserItem(UserItem.Style.SaleWindow, itemInfo, null);
                item.zk_barcode = zkm.zk_barcode;
                item.org_prc = itemInfo.sale_prc;
                item.Barcode = zkm.zk_barcode;
                item.zkm = zkm;
                item.sale_memo = "使用折扣码:" + zkm.zk_barcode;
                item.round_amt = 0;
                item.SpecialType = Utils.ToStringEx((int)SaleType.CANZKM);
                item.SpecSheet = string.Empty;
                item.SpecType = Utils.ToStringEx((int)SaleType.CANZKM);

                // prc_zk "0" sets a fixed price equal to prc_zkrate, and "1" multiplies by it. For
                // example, 50 × 0.8 gives 40. Any other value keeps the list price.
                decimal sale_prc = itemInfo.sale_prc;
                if (zkm.prc_zk == "0")
                {
                    sale_prc = zkm.prc_zkrate;
                }
                else if (zkm.prc_zk == "1")
                {
                    sale_prc = sale_prc * zkm.prc_zkrate;
                }

                //如果当前有会员
                string vipType = string.Empty;
                if (this.vipInfo != null)
                {
                    vipType = this.vipInfo.viptype_no;
                }
                // The discounted price is passed to GetZKPrice together with the member type
                // (empty when there is no member). If GetZKPrice answers with a CANTEMPZC price,
                // that price overrides the discount code.
                SalePriceRet zkRet = BizPrice.GetZKPrice(SysPara.softid, this.sheetNo, itemInfo, vipType, "A", itemInfo.is_integral == "1" ? true : false, sale_prc);
                if (zkRet.bResult)
                {
                    if (zkRet.SaleType == Utils.ToStringEx((int)SaleType.CANTEMPZC))
                    {
                        sale_prc = Utils.ToDecimal(zkRet.Price);
                        // Under CANTEMPZC the line no longer carries the discount code, so its
                        // code fields are cleared and both sale types are switched.
                        item.zkm = null;
                        item.zk_barcode = string.Empty;
                        item.SpecialType = Utils.ToStringEx((int)SaleType.CANTEMPZC);
                        item.SpecType = Utils.ToStringEx((int)SaleType.CANTEMPZC);
                        string saleMemo = Utils.ToStringEx(item.sale_memo, true);
                        if (saleMemo != "" && saleMemo.Contains("使用折扣码"))
                        {
                            // Up to 24 characters are removed, starting at the memo marker.
                            string zkmMemo = saleMemo.Substring(saleMemo.IndexOf("使用折扣码"), Math.Min(24, saleMemo.Length - saleMemo.IndexOf("使用折扣码")));
                            saleMemo = saleMemo.Replace(zkmMemo, "");
                        }
                        item.sale_memo = saleMemo;
                    }
                }

                // A discount-code line is always quantity 1, so its amount is the price rounded
                // through ToStringAmtEx.
                item.item_qty = 1;
                item.sale_prc = sale_prc;
                item.sale_prc1 = sale_prc;
                item.sale_amt = Utils.ToDecimal(Utils.ToStringAmtEx(sale_prc));
                item.unit = itemInfo.unit_no;
                item.ButtonLostColor = Color.FromArgb(242, 233, 230);
                item.ButtonGotColor = Color.FromArgb(250, 234, 200);
                item.Width = pnlSaleDetail.Width;
                item.Dock = DockStyle.Top;

                item.BorderType = DockStyle.Bottom;

                if (SysPara.Trade == PosTrade.服饰鞋包)
                {
                    item.DoubleClick += new EventHandler(saleItem_Cloth_DoubleClick);
                }
                #region 服饰
                // For clothing, the line takes the first active colour/size combination. If there
                // is none, the scan stops before the line joins the cart.
                if (SysPara.Trade == PosTrade.服饰鞋包)
                {
                    //assigned with colorId and cmId

                    List<bi_itemcolorcm> clolist = bizClothColorCm.GetItemcolorcm(itemId);
                    if (clolist?.Count > 0)
                    {
                        bi_itemcolorcm obj = clolist.FirstOrDefault();
                        item.colorId = obj.color_id;
                        item.cmId = obj.cm_id;
                        item.colorName = obj.color_name;
                        item.cmName = obj.cm_name;
                        item.colorcmBar = obj.colorcm_bar;
                    }
                    else
                    {
                        MessageBoxEx.Show(this, itemInfo.item_name + ":颜色尺码全部停用,不能销售！", "", false);
                        return;
                    }
                }
                #endregion
                // The line is appended to the cart list, and the panel is rebuilt from that list
                // below.
                listUserItem.Add(item); //添加到销售listname.    
                #region 设置当前选中的paenel
                this.paenEx = item;
                #endregion

                #region 刷新界面中的销售商品列表

                UIHelper.ClearPanel(this.pnlSaleDetail);
                int h = item.Height;
                // The panel is refilled from the newest line backwards, numbering lines from the
                // count downwards. The newest line is checked, and a line whose stacked height
                // would exceed the panel is hidden while the pager is shown.
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    UserItem newuser = listUserItem[listUserItem.Count - i - 1];
                    newuser.Order = listUserItem.Count - i;
                    if (listUserItem.Count - 1 == i)
                    {
                        listUserItem[i].Checked = true;
                    }
                    else
                    {
                        listUserItem[i].Checked = false;
                    }
                    if ((listUserItem.Count - i) * h > this.pnlSaleDetail.Height)
                    {
                        UIHelper.SetControlVisible(this.pnlPage, true, false);
                        UIHelper.SetControlVisible(listUserItem[i], false, false);
                    }
                    else
                    {
                        UIHelper.SetControlVisible(this.pnlPage, false, false);
                    }
                    ShowCartItemSubNo(newuser);
                    UIHelper.AddPanel(this.pnlSaleDetail, newuser);
                }
                // The final pager state depends on the total height. For example, 6 lines of 60
                // pixels (360) in a 300-pixel panel show the pager.
                if (listUserItem.Count * h > this.pnlSaleDetail.Height)
                {
                    UIHelper.SetControlVisible(this.pnlPage, true, false);
                }
                else
                {
                    UIHelper.SetControlVisible(this.pnlPage, false, false);
                }
                #endregion

                #region 设置界面所有显示信息
                SetItemMsg(item.itemInfo, item.unit_type, item.sale_prc);
                #endregion
                #region 扫描折扣码：添加Log日志
                BizLog.AddLog(new pos_log()
                {
                    item_id = itemId,
                    sheet_no = this.sheetNo,
                    oper_txt = "扫描商品，折扣码为：" + zkm.zk_barcode,
                    oper_type = Utils.ToStringEx((int)LogType.扫描折扣码)
                });

                #endregion
                #region 客显商品信息和视频

                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo dj = new DJVideo();
                    List<string> list = new List<string>();
                    // The video overlay gets two 40-character lines: the name padded to 40, then
                    // subno 18 + quantity 6 + price 8 + amount 8.
                    string ln1 = dj.PaddingRight(itemInfo.item_name, 40);

                    string ln2 = dj.PaddingRight(itemInfo.item_subno, 18);
                    string qty2 = dj.PaddingRight(Utils.ToStringEx(item.item_qty), 6);
                    string pr2 = dj.PaddingRight(item.sale_prc.ToString("F2"), 8);
                    string am2 = dj.PaddingRight(item.sale_amt.ToString("F2"), 8);
                    list.Add(ln1);
                    list.Add((ln2 + qty2 + pr2 + am2));
                    dj.SendVideoMsg(Utils.ToStringEx((int)LogType.扫描折扣码), list);
                }
                #endregion
                // A second log entry of type 效能 records the code use with station, operator and
                // softid, with other_flag "1".
                BizLog.AddLog(new pos_log()
                {
                    item_id = itemId,
                    jh_no = SysPara.Jh,
                    oper_id = SysPara.operId,
                    sheet_no = this.sheetNo,
                    softid = SysPara.softid,
                    oper_txt = "使用折扣码:" + zkm.zk_barcode,
                    other_flag = "1",
                    oper_type = Utils.ToStringEx((int)LogType.效能)
                });

                BizSpeak.ScanItemSpeak(itemInfo.item_name, item.sale_prc);
                // Totals are recalculated after the line is in the list, so they include the
                // discounted amount.
                StatisTotal(true);

                ShowDisplay.ShowDisplayImg(Utils.ToStringEx(itemInfo.item_id));
            }
            catch (Exception ex)
            {
                Log.WriteLog(base.GetType(), ex);
            }
            #endregion
        }
        #endregion
        #endregion
    }


}
