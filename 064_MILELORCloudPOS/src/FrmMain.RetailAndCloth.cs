/*
 * Turns a tapped or scanned product tile (a UserItem) into sale rows, and clears promotion marks
 * from rows that are already on the sale. The retail path works in a fixed order: optional AI
 * scale training, an optional unit prompt, a price lookup that only reads the purchase-limit
 * fields, a stock check, and then AddSaleItem, or AddSpecSaleItem for limited items. The FZ path
 * follows the same add flow without AI or the unit prompt, and runs Spec afterwards. Both paths
 * read form state shared with the rest of FrmMain (sellWay, sheetNo, vipType, isIntegral, vipInfo)
 * and settings from SysPara and BizSystem. SpecClear works through pnlSaleDetail tiles and
 * listUserItem.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.Service;
using MILELOR.Cloud.POS.Transfer;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.DAL;
using System.Drawing.Printing;
using MILELOR.Cloud.POS.Device;
using System.Diagnostics;


namespace MILELOR.Cloud.POS
{
    public partial class FrmMain
    {
        /// <summary>
        /// The sender must be a UserItem or the cast throws into the outer catch. Any failure in
        /// the AI block is only logged and shown, so the item is still added. Any other exception
        /// is logged by the outer catch, and whatever was added before it stays.
        /// </summary>
        private void itemInfo_LS(object sender, SaleItemParam param)
        {
            try
            {
                UserItem uItem = (UserItem)sender;

                // One stopwatch is shared by every timed AI step. It is reset and restarted before
                // each measured call, so each log line reports only that step's milliseconds.
                Stopwatch watchAI = new Stopwatch();
                watchAI.Reset();
                watchAI.Start();

                try
                {
                    // Initialisation runs only when AI is on, the item is weighed and IsAIInit is
                    // not 1. Training below tests IsAIInit again, so if iniAi does not leave it at
                    // 1, this click adds the item without training.
                    Log.WriteDebug("SysPara.IsAIInit:" + SysPara.IsAIInit.ToString());
                    //1.判断是否需要初始化
                    if (SysPara.IsOpenAI && param.isWeight && SysPara.IsAIInit != 1)
                    {
                        Log.WriteDebug("开始初始化");
                        Log.OperLog(string.Format("当前时间：{0} 【开始初始化】 ", DateTime.Now));

                        watchAI.Reset();
                        watchAI.Start();

                        iniAi();

                        watchAI.Stop();
                        Log.OperLog(string.Format("当前时间：{0} 【结束初始化】花费时间:{1}毫秒 ", DateTime.Now, watchAI.Elapsed.TotalMilliseconds));


                        watchAI.Reset();
                        watchAI.Start();

                        Log.WriteDebug("结束初始化");
                    }

                    if (SysPara.IsOpenAI && param.isWeight && SysPara.IsAIInit == 1)
                    {
                        //1.开始训练
                        StringBuilder sLableID = new StringBuilder();
                        // The label ID is the item id left-padded with zeros to four characters,
                        // so id 12 becomes 0012; ids longer than four digits are kept whole.
                        sLableID.Append(uItem.itemInfo.item_id.ToString().PadLeft(4, '0'));

                        StringBuilder sLableName = new StringBuilder();
                        sLableName.Append(uItem.itemInfo.item_name);

                        // This 1024-character buffer is passed to identify and then to training as
                        // its third argument. On a failed training, its text is logged and shown
                        // as the reason.
                        StringBuilder sAILableID = new StringBuilder(1024);

                        //1.1在训练前先识别下
                        if (!uItem.IsAI)
                        {
                            // Only a tile that was not offered by AI recognition is identified
                            // first. For an AI-offered tile the buffer stays empty going into
                            // training.
                            Log.WriteDebug("AI开始识别商品");
                            Log.OperLog(string.Format("当前时间：{0} 【AI开始训练前识别商品】 ", DateTime.Now));

                            watchAI.Reset();
                            watchAI.Start();

                            BWGoodsAICore.gai_identify(sAILableID);

                            watchAI.Stop();
                            Log.OperLog(string.Format("当前时间：{0} 【AI开始训练前识别商品】花费时间:{1}毫秒", DateTime.Now, watchAI.Elapsed.TotalMilliseconds));

                            watchAI.Reset();
                            watchAI.Start();
                            Log.WriteDebug("AI结束识别商品");
                        }
                        //是否只有一个称重商品
                        bool isOnlyOne = IsOnlyOneAIGood(uItem);
                        // Training is skipped only when the tile came from AI recognition and it
                        // is the sole tile in its parent. A manual pick, or a pick among two or
                        // more AI tiles, is always trained.
                        Log.OperLog(string.Format("当前时间：{0} 【AI商品区商品数量是否只有一个:{1}】 ", DateTime.Now, isOnlyOne));
                        //1.2判断AI识别的结果
                        if ((!isOnlyOne && uItem.IsAI) || !uItem.IsAI)
                        {
                            Log.WriteDebug(string.Format("开始训练商品ID【{0}】", uItem.itemInfo.item_id.ToString().PadLeft(4, '0')));
                            ShowAiState(string.Format("开始训练商品,货号:【{0}】,名称：{1}", uItem.itemInfo.item_subno, uItem.itemInfo.item_name));
                            Log.OperLog(string.Format("当前时间：{0} 【开始训练商品ID:{1}】 ", DateTime.Now, uItem.itemInfo.item_id.ToString().PadLeft(4, '0')));

                            watchAI.Reset();
                            watchAI.Start();

                            // A return of 1 counts as success. Any other value is a failure whose
                            // reason is read back from the buffer.
                            if (BWGoodsAICore.gai_training(sLableID, sLableName, sAILableID) == 1)
                            {
                                watchAI.Stop();
                                Log.OperLog(string.Format("当前时间：{0} 【AI学习训练】花费时间:{1}毫秒", DateTime.Now, watchAI.Elapsed.TotalMilliseconds));

                                watchAI.Reset();
                                watchAI.Start();
                                Log.WriteDebug(string.Format("商品ID【{0}】训练成功", uItem.itemInfo.item_id.ToString().PadLeft(4, '0')));
                                ShowAiState(string.Format("商品训练成功,货号:【{0}】,名称：{1}", uItem.itemInfo.item_subno, uItem.itemInfo.item_name));
                            }
                            else
                            {
                                Log.WriteDebug(string.Format("商品ID【{0}】训练失败,原因：{1}", uItem.itemInfo.item_id.ToString().PadLeft(4, '0'), sAILableID.ToString()));
                                ShowAiState(string.Format("商品训练失败,货号:【{0}】,名称：{1},原因：{2}", uItem.itemInfo.item_subno, uItem.itemInfo.item_name, sAILableID.ToString()));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The AI exception is swallowed here, so the sale steps below still run for
                    // this tile.
                    Log.WriteLog(GetType(), string.Format("商品ID【{0}】训练失败,{1}", uItem.itemInfo.item_id.ToString().PadLeft(4, '0'), ex.Message));
                    ShowAiState(string.Format("商品训练失败,货号:【{0}】,名称：{1},原因：{2}", uItem.itemInfo.item_subno, uItem.itemInfo.item_name, ex.Message));
                }
                watchAI.Stop();

                // Null barcodes become empty and others are trimmed. The unit prompt therefore
                // needs a non-blank big_barcode, a blank scan_barcode, the IsClickItemChooseUnit
                // setting and sell way X.
                var vNum = (string.IsNullOrEmpty(uItem.itemInfo.big_barcode) ? "" : uItem.itemInfo.big_barcode.Trim());
                var vscanBarCode = (string.IsNullOrEmpty(uItem.itemInfo.scan_barcode) ? "" : uItem.itemInfo.scan_barcode.Trim());
                if (SysPara.Instance.setupOpSet.IsClickItemChooseUnit && vNum != "" && vscanBarCode == "" && sellWay == SellWay.X) //表示扫的是货号，并且点击非包装商品,如果没有扫描条码
                {
                    // Cancelling the dialog returns before anything is priced or added. OK
                    // replaces the tile's unit_type, which then decides the B-unit quantity and
                    // the price lookup below.
                    using (FrmChooseUnit frm = new FrmChooseUnit(uItem.itemInfo, uItem.unit_type))
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        uItem.unit_type = frm.unit_type;
                    }
                    else
                    {
                        return;
                    }

                }

                bool isSameItem = false;
                decimal sameItemQty = decimal.Zero;
                // msQty is GetMSQty plus the one unit being added. It goes unchanged to every add
                // call except the stock-short weight path, which recomputes it with the entered
                // weight.
                decimal msQty = GetMSQty(uItem) + decimal.One;
                // The price is read only for its limit fields. Limit_Type 1 with a positive
                // Limit_Qty sets scanFlag, which sends non-combo items to AddSpecSaleItem instead
                // of AddSaleItem.
                SalePriceRet price = BizPrice.GetSalePrice(uItem.itemInfo, sheetNo, uItem.unit_type, vipType, isIntegral, decimal.Zero, vipInfo);
                bool scanFlag = false;
                if (price.Limit_Type == 1 && price.Limit_Qty > decimal.Zero)
                {
                    scanFlag = true;
                }
                // This first branch needs ScanItemAdd set to "1", param.bItemFlag and ExistZKMList
                // all true. If any of them is false, the click goes to the general branch.
                if (BizSystem.GetValue(SysIds.ScanItemAdd, false) == "1" && param.bItemFlag && ExistZKMList(uItem.itemInfo, uItem.unit_type))
                {
                    // When the item is already in the sale list and no limit applies, this branch
                    // adds nothing.
                    if (scanFlag || (!ExistsSaleList(uItem.itemInfo, uItem.unit_type)))
                    {
                        decimal itemQty;
                        // This sets the quantity sent to the stock check. A combo uses GetItemQty
                        // as is. A B unit adds unit_factor, so factor 12 with 5 already counted
                        // gives 17. Any other unit adds one.
                        if (uItem.itemInfo.itemcs_flag == "1")//组合商品
                        {
                            itemQty = GetItemQty(uItem);
                        }
                        else
                        {
                            // A zero or negative item_qty is raised to 1 before it is used as the
                            // added quantity.
                            if (uItem.itemInfo.item_qty <= decimal.Zero) uItem.itemInfo.item_qty = decimal.One;
                            if (uItem.unit_type == "B")
                            {
                                itemQty = GetItemQty(uItem) + uItem.itemInfo.unit_factor;
                            }
                            else
                            {
                                itemQty = GetItemQty(uItem) + decimal.One;
                            }
                        }
                        // For limited non-combo items, the existing same-item quantity plus one is
                        // summed. Above one, the old rows are removed, and a single copied row
                        // carrying the total is re-added below. For example, 2 existing plus 1
                        // gives one row of 3.
                        if (scanFlag && uItem.itemInfo.itemcs_flag != "1")
                        {
                            isSameItem = true;
                            sameItemQty = GetSameItemQty(uItem, false) + decimal.One;
                            if (sameItemQty > decimal.One)
                            {
                                DelSameItem(uItem, false);
                            }
                        }
                        // This reads isPrimary as it already stands, without reassigning it. A
                        // combo taking this path skips the CheckItemQty stock check that plain
                        // items get.
                        if (uItem.itemInfo.isPrimary && uItem.itemInfo.itemcs_flag == "1")
                        {
                            BizSpeak.ScanItemSpeak(uItem.itemInfo.item_name, uItem.sale_prc);
                            if (param.IsAI)
                            {
                                BizSpeak.SpeakAIRealAmt(uItem.itemInfo.item_name, uItem.sale_amt);
                            }

                            uItem.itemInfo.isAi = param.IsAI;

                            // With IsTJDBOnlyShowMain on and sell way X, S or D, the combo goes in
                            // as one row flagged to show only the main item. Otherwise each
                            // component returned by GetPackDetailModels becomes its own row.
                            if (SysPara.Instance.setupOpSet.IsTJDBOnlyShowMain && (sellWay == SellWay.X || sellWay == SellWay.S || sellWay == SellWay.D))
                            {
                                uItem.itemInfo.IsTJDBOnlyShowMain = true;
                                AddSaleItem(uItem.itemInfo, new AddSaleItemParam(uItem.unit_type, SellWay.X, param.isClick, msQty, null, false, uItem.isEighteen, 0, false, uItem.sale_memo,
                                    param.scanSource, param.barCodeMsg, param.searchKey, param.isJF, param.IsScanAmt) { isAI = param.IsAI, IsTJDBOnlyShowMain = true });
                            }
                            else
                            {
                                BizSpecPackDetail bizPackDetail = new BizSpecPackDetail();
                                List<bi_item> itemInfos = bizPackDetail.GetPackDetailModels(uItem.itemInfo.item_id);
                                for (int j = 0; j < itemInfos.Count; j++)
                                {
                                    // Each component name is prefixed with the combo name in
                                    // brackets, and master_id links the component to the combo's
                                    // item_id. Both components keep the tile's unit_type.
                                    itemInfos[j].item_name = string.Format("[{0}]{1}", uItem.itemInfo.item_name, itemInfos[j].item_name);
                                    itemInfos[j].master_id = uItem.itemInfo.item_id;
                                    AddSaleItem(itemInfos[j], new AddSaleItemParam(uItem.unit_type, SellWay.X, param.isClick, msQty, null, false, uItem.isEighteen, 0, false, "",
                                        param.scanSource, param.barCodeMsg, param.searchKey, param.isJF, param.IsScanAmt));
                                }
                            }


                        }
                        else
                        {

                            // A failed stock check adds nothing on this path, and there is no
                            // stock-short fallback here.
                            if (FrmCommon.CheckItemQty(this, uItem.itemInfo, itemQty, sellWay))//检查库存
                            {

                                // When offline, with stock_flag "1" and IsCheckStock "1" or "2",
                                // the sale still goes ahead but carries a memo saying offline
                                // real-time stock cannot be fetched. The merged-row path below
                                // passes an empty memo instead.
                                string checkStock = BizSystem.GetValue(SysIds.IsCheckStock, false);
                                if (!SysPara.Net && uItem.itemInfo.stock_flag == "1" && (checkStock == "1" || checkStock == "2"))
                                {
                                    uItem.sale_memo = "离线无法获取实时库存";
                                }

                                bi_item _item = uItem.itemInfo;
                                if (isSameItem)
                                {
                                    // The entity is copied so the tile's own item keeps its
                                    // quantity while the single merged row carries the summed
                                    // total.
                                    _item = CopyEntity<bi_item>(uItem.itemInfo);
                                    _item.item_qty = sameItemQty;
                                    AddSpecSaleItem(_item, new AddSaleItemParam(uItem.unit_type, SellWay.X, param.isClick, msQty, null, false, false, false, 0, "", "", "",
                                        param.scanSource, param.barCodeMsg, param.searchKey, param.isJF, param.IsScanAmt) { isAI = param.IsAI });
                                }
                                else
                                {
                                    AddSaleItem(_item, new AddSaleItemParam(uItem.unit_type, SellWay.X, param.isClick, msQty, null, false, uItem.isEighteen, 0, false, uItem.sale_memo,
                                        param.scanSource, param.barCodeMsg, param.searchKey, param.isJF, param.IsScanAmt) { isAI = param.IsAI });
                                }
                            }
                        }
                    }
                }
                else
                {
                    // In the general branch, the baseline quantity for the stock check is the
                    // counted quantity plus one.
                    decimal itemQty = GetItemQty(uItem) + decimal.One;
                    decimal itemweightAI = decimal.Zero;
                    // For item_flag "01" with a positive quantity other than 1, the raw value is
                    // kept as itemweightAI and item_qty is rounded to four decimals. For example,
                    // 0.123456 rounds to 0.1235, which times 10000 gives 1235, which divided back
                    // gives 0.1235. The check then adds this quantity instead of one.
                    if (uItem.itemInfo.item_flag == "01" && uItem.itemInfo.item_qty != decimal.One && uItem.itemInfo.item_qty > decimal.Zero)
                    {
                        itemweightAI = uItem.itemInfo.item_qty;
                        uItem.itemInfo.item_qty = (decimal)((int)(Math.Round(uItem.itemInfo.item_qty, 4) * 10000)) / 10000;
                        itemQty = GetItemQty(uItem) + uItem.itemInfo.item_qty;
                    }
                    // A B unit overrides the quantity above: the check adds unit_factor even when
                    // a weighed quantity was just set.
                    if (uItem.unit_type == "B")
                    {
                        itemQty = GetItemQty(uItem) + uItem.itemInfo.unit_factor;
                    }
                    // A passing check adds the item. A failing one can still sell a partial weight
                    // through the prompt further down.
                    if (FrmCommon.CheckItemQty(this, uItem.itemInfo, itemQty, sellWay))
                    {
                        string checkStock = BizSystem.GetValue(SysIds.IsCheckStock, false);
                        if (!SysPara.Net && uItem.itemInfo.stock_flag == "1" && (checkStock == "1" || checkStock == "2"))
                        {
                            uItem.sale_memo = "离线无法获取实时库存";
                        }
                        // The zero-or-less normalisation happens after the stock check, so it does
                        // not change the quantity that was checked.
                        if (uItem.itemInfo.item_qty <= decimal.Zero) uItem.itemInfo.item_qty = decimal.One;
                        itemQty = decimal.One;
                        // The condition assigns isPrimary from itemcs_flag before testing it, so
                        // on this branch the flag is refreshed on every click.
                        if (uItem.itemInfo.isPrimary = uItem.itemInfo.itemcs_flag == "1")//组合商品
                        {
                            BizSpeak.ScanItemSpeak(uItem.itemInfo.item_name, uItem.sale_prc);
                            if (param.IsAI)
                            {
                                BizSpeak.SpeakAIRealAmt(uItem.itemInfo.item_name, uItem.sale_amt);
                            }
                            // The same combo rule as the first branch applies: one flagged row for
                            // sell ways X, S and D, otherwise the components are expanded.
                            if (SysPara.Instance.setupOpSet.IsTJDBOnlyShowMain && (sellWay == SellWay.X || sellWay == SellWay.S || sellWay == SellWay.D))
                            {
                                uItem.itemInfo.IsTJDBOnlyShowMain = true;
                                AddSaleItem(uItem.itemInfo, new AddSaleItemParam(uItem.unit_type, SellWay.X, param.isClick, msQty, null, false, uItem.isEighteen, 0, false, uItem.sale_memo,
                                    param.scanSource, param.barCodeMsg, param.searchKey, param.isJF, param.IsScanAmt) { isAI = param.IsAI, IsTJDBOnlyShowMain = true });
                            }
                            else
                            {
                                BizSpecPackDetail bizPackDetail = new BizSpecPackDetail();
                                List<bi_item> itemInfos = bizPackDetail.GetPackDetailModels(uItem.itemInfo.item_id);
                                for (int j = 0; j < itemInfos.Count; j++)
                                {
                                    itemInfos[j].item_name = string.Format("[{0}]{1}", uItem.itemInfo.item_name, itemInfos[j].item_name);
                                    // Here every component is added with unit "A" and gets no
                                    // master_id, whatever unit the tile had.
                                    AddSaleItem(itemInfos[j], new AddSaleItemParam("A", SellWay.X, param.isClick, msQty, null, false, uItem.isEighteen, 0, false, "",
                                        param.scanSource, param.barCodeMsg, param.searchKey, param.isJF, param.IsScanAmt));
                                }
                            }
                        }
                        else
                        {
                            bi_item itemInfo = uItem.itemInfo;
                            // Limited items go to AddSpecSaleItem with scanWeight. Otherwise
                            // AddSaleItem also receives itemweightAI, isAutoItem and the memo.
                            if (scanFlag)
                            {
                                AddSpecSaleItem(itemInfo, new AddSaleItemParam(uItem.unit_type, SellWay.X, param.isClick, msQty, null, false, false, uItem.scanWeight, 0, "", "", "",
                                    param.scanSource, param.barCodeMsg, param.searchKey, param.isJF, param.IsScanAmt) { isAI = param.IsAI });
                            }
                            else
                            {
                                AddSaleItem(itemInfo, new AddSaleItemParam(uItem.unit_type, SellWay.X, param.isClick, msQty, null, uItem.scanWeight, uItem.isEighteen, itemweightAI, param.isAutoItem, uItem.sale_memo,
                                    param.scanSource, param.barCodeMsg, param.searchKey, param.isJF, param.IsScanAmt) { isAI = param.IsAI });
                            }
                        }
                    }
                    else
                    {
                        //判断库存不足，是否自动写入库存数量
                        if (uItem.itemInfo.item_flag == "01" && !uItem.scanWeight)
                        {
                            // The stock-short fallback applies only to item_flag "01" tiles that
                            // did not come from a scanned weight. It opens only when remaining
                            // stock lies strictly between 0 and 1, for example 0.6.
                            var qty = FrmCommon.GetStockQty(uItem.itemInfo, GetItemQty(uItem));
                            if (qty > decimal.Zero && qty < decimal.One)
                            {
                                // The prompt defaults to No. The entered value must be above zero
                                // and at most the remaining stock, so 0.4 of 0.6 is accepted while
                                // 0.7 or 0 shows the error box and adds nothing.
                                if (MessageBoxEx.Show(this, string.Format("当前商品库存数量为{0},是否继续销售？", qty), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                {
                                    using (var editItem = new FrmItemEdit(OperType.计重, qty))
                                    {
                                    editItem.TopMost = true;
                                    editItem.StartPosition = FormStartPosition.CenterScreen;
                                    // The edit dialog has to return Yes rather than OK; any other
                                    // result adds nothing.
                                    if (editItem.ShowDialog() == DialogResult.Yes)
                                    {
                                        if (editItem.Result > decimal.Zero && editItem.Result <= qty)
                                        {
                                            bi_item itemInfo = uItem.itemInfo;
                                            // The tile's own item takes the entered weight, and
                                            // msQty is recomputed with that weight instead of one.
                                            itemInfo.item_qty = editItem.Result;
                                            itemQty = GetItemQty(uItem) + editItem.Result;
                                            msQty = GetMSQty(uItem) + editItem.Result;
                                            if (scanFlag)
                                            {
                                                AddSpecSaleItem(itemInfo, new AddSaleItemParam(uItem.unit_type, SellWay.X, param.isClick, msQty, null, false, false, 0, false, "",
                                                    param.scanSource, param.barCodeMsg, param.searchKey, param.isJF, param.IsScanAmt) { isAI = param.IsAI });
                                            }
                                            else
                                            {
                                                AddSaleItem(itemInfo, new AddSaleItemParam(uItem.unit_type, SellWay.X, param.isClick, msQty, null,false, uItem.isEighteen, 0, param.isAutoItem, "",
                                                    param.scanSource, param.barCodeMsg, param.searchKey, param.isJF, param.IsScanAmt) { isAI = param.IsAI });
                                            }
                                        }
                                        else
                                        {
                                            MessageBoxEx.Show(this, "输入有误，无法销售");
                                        }
                                    }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from pricing, stock checks or adding ends up here and is only
                // logged.
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// Reports whether the tile's parent holds at most one UserItem, stopping at the second one
        /// seen. With no parent, the foreach over null throws and the catch leaves the result true.
        /// </summary>
        private bool IsOnlyOneAIGood(UserItem uItem)
        {
            bool IsOnlyOne = true;
            try
            {
                int count = 0;
                foreach (Control uC in uItem.Parent?.Controls)
                {
                    if (uC is UserItem)
                    {
                        count++;
                    }
                    if (count > 1)
                    {
                        IsOnlyOne = false;
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
            return IsOnlyOne;
        }

        /// <summary>
        /// 加工
        /// </summary>
        private void itemInfo_FZ(UserItem uItem, bool isItemFalg, bi_itemcolorcm colorcm, bool isClick = true, bool IsScanAmt = false,
           bool isAI = false)
        {
            // Runs the same add flow as itemInfo_LS but without AI training, the unit prompt or
            // the stock-short fallback. It uses the FZ sale-list and stock checks, and passes
            // colorcm to every add. There is no catch here, so exceptions reach the caller and
            // Spec is then skipped.
            bool isSameItem = false;
            decimal sameItemQty = decimal.Zero;
            SalePriceRet price = BizPrice.GetSalePrice(uItem.itemInfo, sheetNo, uItem.unit_type, vipType, isIntegral, decimal.Zero, vipInfo);
            bool scanFlag = false;
            if (price.Limit_Type == 1 && price.Limit_Qty > decimal.Zero)
            {
                scanFlag = true;
            }
            // The first branch has the same gate as in itemInfo_LS: ScanItemAdd "1", isItemFalg,
            // and the item found by ExistZKMList.
            if ((BizSystem.GetValue(SysIds.ScanItemAdd, false) == "1") && (isItemFalg && ExistZKMList(uItem.itemInfo, uItem.unit_type)))
            {
                // An item already in the FZ sale list without a limit adds nothing, but Spec still
                // runs at the end.
                if (scanFlag || (!ExistsSaleListFZ(uItem.itemInfo, uItem.unit_type)))
                {
                    if (uItem.itemInfo.item_qty <= decimal.Zero) uItem.itemInfo.item_qty = decimal.One;
                    // Every item here, combos included, is stock-checked with the counted quantity
                    // plus one; there is no B-unit factor.
                    decimal itemQty = GetItemQty(uItem) + decimal.One;
                    decimal msQty = GetMSQty(uItem) + decimal.One;
                    // For limited non-combo items, the existing same-item rows are folded into one
                    // copied row, as in itemInfo_LS, for example 2 plus 1 gives 3.
                    if (scanFlag && uItem.itemInfo.itemcs_flag != "1")
                    {
                        isSameItem = true;
                        sameItemQty = GetSameItemQty(uItem, false) + decimal.One;
                        if (sameItemQty > decimal.One)
                        {
                            DelSameItem(uItem, false);
                        }
                    }

                    if (FrmCommon.CheckItemQtyFZ(this, uItem.itemInfo, itemQty, sellWay))//检查库存
                    {
                        // isPrimary is refreshed from itemcs_flag before it is tested.
                        uItem.itemInfo.isPrimary = (uItem.itemInfo.itemcs_flag == "1");//组合商品
                        if (uItem.itemInfo.isPrimary)
                        {
                            #region 查询成功播报
                            // The voice needs IsOpenVoice, a non-blank SysVoice and
                            // IsVoiceSearchItem. The template swaps in $itemName$ and $itemPrc$ to
                            // two decimals, so a price of 12.5 reads 12.50. A blank template or
                            // any error falls back to the default text.
                            if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice)
                                    && SysPara.Instance.setupOpSet.IsVoiceSearchItem)
                            {
                                string voiceLable = "查询成功";
                                try
                                {
                                    string nameLabel = string.IsNullOrEmpty(SysPara.Instance.SelScaleShow.ScanItemSpeak) ? "查询成功" : SysPara.Instance.SelScaleShow.ScanItemSpeak.Trim();
                                    if (nameLabel == "") nameLabel = "查询成功";

                                    voiceLable = nameLabel.Replace("$itemName$", uItem.itemInfo.item_name).Replace("$itemPrc$", uItem.sale_prc.ToString("F2"));
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(GetType(), ex);
                                }
                                DoTTSSpeak(voiceLable);
                            }
                            #endregion

                            if (isAI)
                            {
                                // The AI amount is spoken only for tiles flagged as coming from AI
                                // recognition.
                                BizSpeak.SpeakAIRealAmt(uItem.itemInfo.item_name, uItem.sale_amt);
                            }

                            BizSpecPackDetail bizPackDetail = new BizSpecPackDetail();
                            List<bi_item> itemInfos = bizPackDetail.GetPackDetailModels(uItem.itemInfo.item_id);
                            for (int j = 0; j < itemInfos.Count; j++)
                            {
                                itemInfos[j].item_name = string.Format("[{0}]{1}", uItem.itemInfo.item_name, itemInfos[j].item_name);
                                // Components are added with unit "A", the tile's colorcm and a
                                // name prefixed with the combo name. They are always expanded,
                                // because this path has no IsTJDBOnlyShowMain single-row option.
                                AddSaleItem(itemInfos[j], "A", SellWay.X, isClick, msQty, colorcm, false, uItem.isEighteen);
                            }
                        }
                        else
                        {
                            bi_item itemInfo = uItem.itemInfo;
                            if (isSameItem)
                            {
                                // The copy keeps the tile's item_qty intact while the merged row
                                // carries sameItemQty.
                                itemInfo = CopyEntity<bi_item>(uItem.itemInfo);
                                itemInfo.item_qty = sameItemQty;
                                AddSpecSaleItem(itemInfo, uItem.unit_type, SellWay.X, isClick, msQty, colorcm, false, false, false,isAI:isAI);
                            }
                            else
                            {
                                AddSaleItem(itemInfo, uItem.unit_type, SellWay.X, isClick, msQty, colorcm, false, uItem.isEighteen,
                                    0, false, "", isAI, 0);
                            }
                        }
                    }
                }
            }
            else
            {
                // In the general branch, stock is checked before item_qty is normalised, and the
                // quantity is always the counted quantity plus one.
                decimal itemQty = GetItemQty(uItem) + decimal.One;
                decimal msQty = GetMSQty(uItem) + decimal.One;
                if (FrmCommon.CheckItemQtyFZ(this, uItem.itemInfo, itemQty, sellWay))
                {
                    if (uItem.itemInfo.item_qty <= decimal.Zero) uItem.itemInfo.item_qty = decimal.One;
                    uItem.itemInfo.isPrimary = (uItem.itemInfo.itemcs_flag == "1");//组合商品
                    if (uItem.itemInfo.isPrimary)
                    {
                        #region 查询成功播报
                        // The announcement follows the same template and fallback rules as the
                        // first branch.
                        if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice)
                                && SysPara.Instance.setupOpSet.IsVoiceSearchItem)
                        {
                            string voiceLable = "查询成功";
                            try
                            {
                                string nameLabel = string.IsNullOrEmpty(SysPara.Instance.SelScaleShow.ScanItemSpeak) ? "查询成功" : SysPara.Instance.SelScaleShow.ScanItemSpeak.Trim();
                                if (nameLabel == "") nameLabel = "查询成功";

                                voiceLable = nameLabel.Replace("$itemName$", uItem.itemInfo.item_name).Replace("$itemPrc$", uItem.sale_prc.ToString("F2"));
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(GetType(), ex);
                            }
                            DoTTSSpeak(voiceLable);
                        }
                        #endregion

                        if (isAI)
                        {
                            BizSpeak.SpeakAIRealAmt(uItem.itemInfo.item_name, uItem.sale_amt);
                        }

                        BizSpecPackDetail bizPackDetail = new BizSpecPackDetail();
                        List<bi_item> itemInfos = bizPackDetail.GetPackDetailModels(uItem.itemInfo.item_id);
                        for (int j = 0; j < itemInfos.Count; j++)
                        {
                            itemInfos[j].item_name = string.Format("[{0}]{1}", uItem.itemInfo.item_name, itemInfos[j].item_name);
                            AddSaleItem(itemInfos[j], "A", SellWay.X, isClick, msQty, colorcm, false, uItem.isEighteen);
                        }
                    }
                    else
                    {
                        // A limited item goes to AddSpecSaleItem; all other items go to
                        // AddSaleItem with an empty memo.
                        if (scanFlag)
                        {
                            AddSpecSaleItem(uItem.itemInfo, uItem.unit_type, SellWay.X, isClick, msQty, colorcm, false, false, false,isAI:isAI);
                        }
                        else
                        {
                            AddSaleItem(uItem.itemInfo, uItem.unit_type, SellWay.X, isClick, msQty, colorcm, false, uItem.isEighteen);
                        }
                    }
                }
            }
            // Spec runs after every path, including a failed stock check or an item already in the
            // list.
            Spec();
        }

        /// <summary>
        /// Clears give flags and some promotion fields, and passes list rows to ChangeQty. It does
        /// nothing unless IsRealSpec is on, the trade is Trade3 and the sell way is X or Z. An
        /// exception is logged and stops the remaining rows.
        /// </summary>
        void SpecClear()
        {
            if (SysPara.Instance.setupOpSet.IsRealSpec
                && SysPara.Trade == PosTrade.Trade3
                && (sellWay == SellWay.X || sellWay == SellWay.Z))
            {
                try
                {
                    // For panel tiles, spec type "60" is left untouched. Every other tile loses
                    // both give flags. Types starting with E, F, G, B or C lose SpecialType,
                    // SpecSheet and discount_info. Tiles are not passed to ChangeQty in this loop.
                    var userItems = pnlSaleDetail.Controls.OfType<UserItem>();
                    foreach (var item in userItems)
                    {
                        string spectype = string.IsNullOrEmpty(item.SpecType) ? "" : item.SpecType.Trim();
                        if (spectype != "60")
                        {
                            item.is_Give = false;
                            item.is_MasterGive = false;
                            if (spectype != "" && spectype != "30" && spectype != "31")
                            {
                                if (spectype.StartsWith("E") || spectype.StartsWith("F") || spectype.StartsWith("G") || spectype.StartsWith("B") || spectype.StartsWith("C"))
                                {
                                    spectype = string.Empty;
                                    item.SpecialType = string.Empty;
                                    item.SpecSheet = string.Empty;
                                    item.discount_info = string.Empty;
                                }
                            }
                        }
                    }
                    // For list rows, the give flags are reset on every row, "60" included.
                    // Prefix-matched types are cleared as for tiles, but here SpecType itself is
                    // emptied.
                    if (listUserItem?.Count > 0)
                    {
                        foreach (var item in listUserItem)
                        {
                            item.is_Give = false;
                            item.is_MasterGive = false;
                            string spectype = string.IsNullOrEmpty(item.SpecType) ? "" : item.SpecType.Trim();
                            if (spectype != "" && spectype != "30" && spectype != "31" && spectype != "60")
                            {
                                if (spectype.StartsWith("E") || spectype.StartsWith("F") || spectype.StartsWith("G") || spectype.StartsWith("B") || spectype.StartsWith("C"))
                                {
                                    spectype = string.Empty;
                                    item.SpecType = string.Empty;
                                    item.SpecSheet = string.Empty;
                                    item.discount_info = string.Empty;
                                }
                            }
                            // The possibly cleared local value decides here. So "E1" becomes empty
                            // and is recalculated, "A1" is recalculated unchanged, and "30", "31"
                            // and "60" are left as they are.
                            if (spectype != "30" && spectype != "31" && spectype != "60")
                            {
                                /*重算价格体系确定折扣率特价*/
                                ChangeQty(item, true);
                            }

                        }

                    }


                }
                catch (Exception ex)
                {
                    Log.WriteLog(GetType(), ex);
                }
            }
        }


    }
}
