/*
 * Applies cashier edits to the current line of the sale grid, guards closing the main window,
 * warns about account expiry and collects the grid lines for promotion processing. ChgPrice and
 * QtyAddSub run a series of refusal checks first (packaged-promotion flag, permission codes,
 * system parameters, stock, return limits), then write price, quantity, rounding and amount cells
 * on the current row, log the change and finish with StatisTotal. ChgPrice stores the edited price
 * in the EditPrice cell, which QtyAddSub later passes to ChangeQty. Both edits rely on
 * GetCurrentRow/CurrentRow pointing at the line being edited.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using System.Threading.Tasks;
using MILELOR.Cloud.POS.ControlEx;
using System.Collections.Concurrent;
using MILELOR.Cloud.POS.DAL;
namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// 改变价格
        /// </summary>
        /// <param name="price"></param>
        void ChgPrice(decimal price, bool isChgPrc = false)
        {
            // Stays 0 unless the unit type is "A" or "B", so for any other unit only a negative
            // price fails the in-price comparison below.
            decimal InPrice = 0;
            try
            {
                bi_item BItem = (bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_bi_item].Value;
                if (BItem == null) { MessageBoxEx.Show("没有选择行"); return; }

                if (BItem.itemcs_flag == "1")
                {
                    MessageBoxEx.Show("特价打包促销商品不允许改价！");
                    return;
                }
                // A line whose amount is already 0 is treated as a gift and cannot be repriced.
                if (UtilityHandler.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_sale_amt].Value) == 0)
                {
                    MessageBoxEx.Show("赠送商品不允许改价！");
                    return;
                }

                bool auth = AuthOper.Authorized("A9");
                if (!auth)
                {
                    return;
                }
                // Flags "01" and "05" are the same ones QtyAddSub treats as weighed items; the
                // parameter value "0" blocks repricing them.
                if (BItem.item_flag == "01" || BItem.item_flag == "05")
                {
                    string sValue = BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.elenumChangePrice, false);
                    if (sValue == "0")
                    {
                        MessageBoxEx.Show("称重产品不允许改价");
                        return;
                    }
                }

                //校验价格是否低于进价
                if (price == 0)
                {

                    bool auth2 = AuthOper.Authorized("AE");
                    if (!auth2)
                    {
                        return;
                    }
                    else
                    {
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_memo].Value = "赠送";
                    }
                }
                else
                {
                    // Every check above this point returns before any cell is written, so a
                    // refusal there leaves the row unchanged.
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_memo].Value = "";
                    ItemPrice stItemPrice = BizPrice.GetInPrice(BItem.item_id);
                    if (BItem.unit_type == "A")
                    {
                        InPrice = BizCommon.GetInPriceOfBranch("A", BItem.item_id, stItemPrice.in_prc);
                    }
                    else if (BItem.unit_type == "B")
                    {
                        InPrice = BizCommon.GetInPriceOfBranch("B", BItem.item_id, stItemPrice.big_inprc);
                    }
                    string lessinPrice = BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.lessinPrice, false);
                    if (price < InPrice)
                    {
                        // An empty parameter counts as "0", so selling below the in-price is
                        // refused unless the parameter is explicitly "1" or "2".
                        if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")//"参数0 不能低于AND 1开启允许并且权限默认开启， 2开启允许但是弹出二次确认");
                        {
                            MessageBoxEx.Show("不能低于进价");
                            return;
                        }
                        else if (lessinPrice == "1")//默认不弹出二次告警， 确认即可改价 权限控制按上面 是否有感知权限
                        {

                        }
                        else if (lessinPrice == "2")
                        {
                            DialogResult result = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (result == DialogResult.No)
                            {
                                return;
                            }
                        }


                    }
                   
                    // Returns without changing anything when IsLowestSalePrice reports true.
                    if (IsLowestSalePrice(BItem, BItem.unit_type, price)) return;
                    if (this.sellWay == SellWay.退货退款 && isNoPayRet && Math.Abs(price) > Math.Abs(BItem.sale_prc))
                    {
                        MessageBoxEx.Show(this, "按单退货价格不能大于原销售价格！");
                        return;
                    }
                }
                
                string isRound = string.Empty;

                // Mode "1" rounds the unit price here, and mode "2" rounds the line amount further
                // down; in both modes cs_round_amt keeps the removed difference, e.g. if
                // GetPosdecimal returned 12.30 for 12.34, the round amount would be 0.04.
                isRound = BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.IsMoneyRudPriceAmt, false);

                if (isRound == "1")
                {
                    var price2 = BizPrice.GetPosdecimal(price);
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_round_amt].Value = price - price2;
                    price = price2;
                }
                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_sale_price].Value = BizCommon.FormatPrice(price);

                //特价打包商品记录一下主商品的默认价格，当价格修改时记录，返回原价时使用
                

                if (BItem.item_flag == "03" & isChgPrc)
                {
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_org_price].Value = BizCommon.FormatPrice(price);
                }

                // Reads the price back from the cell, so the amount uses the formatted, possibly
                // rounded price times the quantity shown on the row.
                var saleAmt = UtilityHandler.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_item_qty].Value)
                    * UtilityHandler.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_sale_price].Value);

                if (isRound == "2")
                {
                    var saleAmt2 = BizPrice.GetPosdecimal(saleAmt);
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_round_amt].Value = saleAmt - saleAmt2;
                    saleAmt = saleAmt2;
                }

                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_sale_amt].Value = UtilityHandler.ToStringAmtEx(saleAmt);

                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Selected = true;
                //改价只用SpecType字段 但是读取是有SpecialType的
                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["SpecType"].Value = "30";
                // EditPrice is read by QtyAddSub and handed to ChangeQty, so later quantity
                // changes keep this edited price.
                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["EditPrice"].Value = BizCommon.FormatPrice(price);
                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["SpecialType"].Value = "30";
                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["discount_info"].Value = BizCommon.GetSpectype("30");

                dgvSaleDetail.Update();

                BizLog.AddLog(new pos_log { oper_type = ((int)LogType.改价).ToStringEx(), item_id = BItem.item_id, sheet_no = this.sheetNo, oper_txt = "价格改为：" + price.ToString() });
                if (base.setupSet.setupVideoSet.IsVideo)
                {
                    string msg = "将商品,货号(" + BItem.item_subno + ")价格改为:" + price.ToString();
                    DJVideo.SendVideoMsg(LogType.改价, msg);
                }
                // Runs last so the totals include the new line amount.
                StatisTotal();
            }
            catch (Exception ex)
            {
                // Failures are only logged, and any cells written before the exception keep their
                // new values.
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Asks for a new quantity in a modal dialog and passes it to QtyAddSub only if the dialog
        /// returns Yes and the value is within range.
        /// </summary>
        void QtyFrmAddSub()
        {

            if (dgvSaleDetail.SelectedRows.Count == 0) return;

            bi_item BItem = (bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_bi_item].Value;
            if (BItem == null) { MessageBoxEx.Show("没有选择行"); return; }

            decimal qnty = 0;

            using (FrmItemEdit frmItemEdit = new FrmItemEdit(OperType.数量, null, ""))
            {
                isListen = false;
                // Position is computed from the two forms' sizes only; StartPosition.Manual is
                // needed for Location to take effect.
                Point p = new Point(this.Width / 2 - frmItemEdit.Width / 2, this.Height / 2 - frmItemEdit.Height / 2);
                frmItemEdit.Location = p;
                frmItemEdit.TopMost = true;
                frmItemEdit.StartPosition = FormStartPosition.Manual;

                if (frmItemEdit.ShowDialog() != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
                qnty = UtilityHandler.ToDecimal(frmItemEdit.Result);
            }

            if (qnty > 0)
            {
                // Accepted range is above 0 up to and including 100000; larger values also clear
                // the barcode box.
                if (qnty > 100000)
                {
                    MessageBoxEx.Show(this, "不允许修改，修改销售数量大于10万", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    txtBarcode.Text = string.Empty;
                    return;
                }
                QtyAddSub(qnty);
            }
            else
            {
                MessageBoxEx.Show(this, "数量不正确");
                return;
            }


        }

        /// <summary>
        /// Falls back to row 0 when nothing is selected, so the grid must contain at least one row
        /// or the indexer throws.
        /// </summary>
        private DataGridViewRow GetCurrentRow()
        {
            var idx = dgvSaleDetail.SelectedRows.Count > 0 ? dgvSaleDetail.CurrentRow.Index : 0;
            DataGridViewRow gridViewRow = dgvSaleDetail.Rows[idx];
            return gridViewRow;
        }
        /// <summary>
        /// Returns null for a row without an item object, which callers report as "no row
        /// selected".
        /// </summary>
        private bi_item GetCurrentItem()
        {
            DataGridViewRow gridViewRow = GetCurrentRow();
            if (gridViewRow.Cells[cs_bi_item].Value == null)
                return null;
            bi_item BItem = (bi_item)gridViewRow.Cells[cs_bi_item].Value;
            return BItem;
        }
        /// <summary>
        /// Replaces the current line's quantity after checking the promotion flag, weighed-scan
        /// rule, stock, permission and return limits, then rewrites either the whole line (limited
        /// special price) or its quantity, rounding and amount cells.
        /// </summary>
        void QtyAddSub(decimal qnty)
        {

            var BItem = GetCurrentItem();
            if (BItem == null) 
            { 
                MessageBoxEx.Show("没有选择行"); 
                return;
            }
            else if (BItem.itemcs_flag == "1")
            {
                MessageBoxEx.Show("特价打包促销商品不允许修改数量！");
                return;
            }
            var gridViewRow = GetCurrentRow();

            decimal qntyOld = UtilityHandler.ToDecimal(gridViewRow.Cells[cs_item_qty].Value);
            decimal qntyNew = qnty;

            // Only weighed items that were scanned (scan_source 1) are blocked, and only while the
            // helper setting returns true.
            if ((BItem.item_flag == "01" || BItem.item_flag == "05") && BLL.Singleton.BizCommonHelper.Instance.GetCZItemUpdateQty()
                && BItem.scan_source == 1)
            {
                MessageBoxEx.Show(this, "扫描的称重商品不允许手动修改数量！");
               return;
            }

            // For big units both quantities are converted to base units before the stock check,
            // e.g. factor 12, old 1 and new 3 become 12 and 36.
            if (BItem.unit_type == "B")
            {
                qntyOld *= BItem.unit_factor;
                qntyNew *= BItem.unit_factor;
            }

            decimal existsQty = ExistsSaleQty(BItem);

            //新实现库存校验
            bool chk = FrmCommon.CheckItemQty(this, BItem, (qntyNew + existsQty - qntyOld), sellWay, BItem.pcNo);
            if (chk == false) return;

            // Lowering a quantity needs permission "A0"; raising it does not.
            if (qntyNew < qntyOld)
            {
                bool auth = AuthOper.Authorized("A0");
                if (!auth)
                {
                    return;
                }
            }
            // Applied after the stock check, so that check uses positive quantities while the
            // cells and logs get the negative return quantity.
            if (sellWay == SellWay.退货退款) qnty = -Math.Abs(qnty);

            if (sellWay == SellWay.退货退款 && isNoPayRet && Math.Abs(qnty) > Math.Abs(BItem.item_qty))
            {
                MessageBoxEx.Show(this, "按单退货数量不能大于原销售数量！");
                return;
            }

            var stSalePrice2 = BizPrice.GetSalePrice(BItem, BItem.unit_type, this.vipType, this.isIntegral, 0, this.vipInfo);

            // For a quantity-limited special price on a line that has it, the line is removed and
            // rebuilt through AddSpecDataGridRow instead of edited in place.
            if (stSalePrice2.Limit_Qty > 0 && stSalePrice2.Limit_Type == 1 && BItem.haveSpec)
            {
                // These cell values are captured before DelItem removes the row, because they are
                // carried into the rebuilt line.
                string barcode = gridViewRow.Cells[cs_barcode].Value.ToStringEx();
                decimal oldPrice = UtilityHandler.ToDecimal(gridViewRow.Cells[cs_sale_price].Value);
                decimal specAmt = 0;
                string specMemo = gridViewRow.Cells[cs_memo].Value.ToStringEx();
                string saleMan = gridViewRow.Cells[cs_sale_man].Value.ToStringEx();
                string saleManName = gridViewRow.Cells["sale_manname"].Value.ToStringEx();

                DelItem(BItem);

                //更改此行特价信息
                bi_item tbItem = this.CopyEntity<bi_item>(BItem);

                // The copy drops the special flag and keeps the current grid price as sale_oldPrc.
                tbItem.haveSpec = false;
                tbItem.sale_oldPrc = oldPrice;
                AddSpecDataGridRow(tbItem, tbItem.unit_type, this.isIntegral, false, barcode, qnty, 0, false, false, specAmt, specMemo, saleMan, saleManName);

            }
            else
            {
                // Flags "01", "02" and "05" use weight formatting, all other items quantity
                // formatting.
                if (BItem.item_flag == "01" || BItem.item_flag == "02" || BItem.item_flag=="05")
                    gridViewRow.Cells[cs_item_qty].Value = BizCommon.FormatWeight(qnty);
                else
                    gridViewRow.Cells[cs_item_qty].Value = BizCommon.FormatQty(qnty);

                decimal roundPrice = UtilityHandler.ToDecimal(gridViewRow.Cells[cs_round_amt].Value);
                // Scales the stored rounding amount by the quantity ratio in base units, e.g. big
                // unit factor 10, old cell 1 (qntyOld 10), round 0.05, new qnty 2 gives 0.05 / 10
                // * 20 = 0.1; an old quantity of 0 leaves it as is.
                if (qntyOld != 0) gridViewRow.Cells[cs_round_amt].Value = (roundPrice / qntyOld) * (BItem.unit_type == "B" ? qnty * BItem.unit_factor : qnty);

                decimal saleAmt = qnty * UtilityHandler.ToDecimal(gridViewRow.Cells[cs_sale_price].Value);
                string isRound = BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.IsMoneyRudPriceAmt, false);
                // In mode "2" the line amount is rounded again and the rounding cell is
                // overwritten with the new difference.
                if (isRound == "2")
                {
                    var saleAmt2 = BizPrice.GetPosdecimal(saleAmt);
                    gridViewRow.Cells[cs_round_amt].Value = saleAmt - saleAmt2;
                    saleAmt = saleAmt2;
                }
                gridViewRow.Cells[cs_sale_amt].Value = UtilityHandler.ToStringAmtEx(saleAmt);
                gridViewRow.Selected = true;
            }

            BizLog.AddLog(new pos_log { oper_type = ((int)LogType.修改数量).ToStringEx(), item_id = BItem.item_id, sheet_no = this.sheetNo, oper_txt = "修改数量为：" + qnty.ToString() });

            if (base.setupSet.setupVideoSet.IsVideo)
            {
                string msg = "将商品,货号(" + BItem.item_subno + ")数量改为:" + qnty.ToString(); ;
                DJVideo.SendVideoMsg(LogType.修改数量, msg);
            }

            // Passes the price ChgPrice stored in EditPrice before totals are recalculated.
            ChangeQty(BItem, UtilityHandler.ToDecimal(gridViewRow.Cells["EditPrice"].Value));
            StatisTotal();
        }

        /// <summary>
        /// Blocks closing during a sale, or while held orders exist if the parameter allows that;
        /// otherwise, when isShowDialog is set, it confirms and releases devices before exiting the
        /// application.
        /// </summary>
        private void FrmMain2_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (isSale())
                {
                    MessageBoxEx.Show(this, "销售状态下不允许关闭程序！");
                    e.Cancel = true;
                    return;
                }
                string sValue = BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.posInFetchNoExit, false);
                // An empty parameter behaves like "1", so held orders block exit unless the
                // parameter has another value.
                if (string.IsNullOrEmpty(sValue) || sValue == "1")
                {
                    BizSale bizSale = new BizSale();
                    int FetchCount = bizSale.GetFetchCount();
                    if (FetchCount > 0)
                    {
                        MessageBoxEx.Show("有挂单不能退出软件");
                        e.Cancel = true;
                        return;
                    }
                }

                // When isShowDialog is false, this handler neither cancels nor runs the cleanup
                // below, and the close goes ahead.
                if (isShowDialog)
                {
                    if (MessageBoxEx.Show(this, "是否退出软件？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Unsubscribing first keeps Application.Exit, which raises FormClosing
                        // again, from re-entering this handler and asking a second time.
                        this.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(FrmMain2_FormClosing);
                        //关闭程序时 写退出日志
                        bizPosUser.UserLeave();
                        this.bizSale.BakSaleData();
                        DJVideo.SendVideoMsg(LogType.退出, "退出软件");
                        //关闭语音
                        Task.Factory.StartNew(() =>
                        {
                            if (setupSet.setupOpSet.IsOpenVoice && SysPara.IsIniVoice)
                                BWWinTTSSDK.BWTTS_Free();
                        });

                        string scalgeName = setupSet.SelScaleShow.scalgeName;
                        // The newer scale models call CreateComm before destoryComm; the old model
                        // closes its port and destroys its comm only when open or initialized, and
                        // its errors are logged so exit still continues.
                        if (scalgeName == "PS1XD" || scalgeName == "PS1X6" || scalgeName == "PS1X-New")
                        {
                            EBDingJianNew.CreateComm();
                            EBDingJianNew.destoryComm();
                        }
                        else if (scalgeName == "PS1X-Old")
                        {
                            try
                            {
                                if (EBDingJianPS1Old.IsOpen)
                                    EBDingJianPS1Old.closeport();
                                if (EBDingJianPS1Old.IsInit)
                                    EBDingJianPS1Old.destoryComm();
                            }
                            catch (Exception eds)
                            {
                                Log.Error(scalgeName + "关闭出错。" + eds.Message);
                            }
                        }
                        if (setupSet.setupMoneyBox.SeledShowDevice == "VC110")
                        {
                            HSDisplay.CloseHSCom();
                        }
                        Xml.CheckConfig("Config.xml");

                        Application.Exit();
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception es)
            {
                // An exception is only logged; if e.Cancel was not set yet, the window still
                // closes.
                Log.Error(es);
            }
        }
        /// <summary>
        /// Shows an expiry warning when the date string parses and fewer than 5 whole days remain.
        /// </summary>
        void ShowMsg(string vaildDate)
        {
            if (!string.IsNullOrEmpty(vaildDate))
            {
                var dtNullORValue = vaildDate.ToDateTime();
                if (dtNullORValue != null)
                {
                    Nullable<DateTime> dt = dtNullORValue;
                    // TimeSpan.Days truncates toward zero, so 2.7 days left gives 2 and the
                    // message shows 3; a date already past gives 0 or a negative count.
                    var num = (dt - DateTime.Now).GetValueOrDefault().Days;
                    if (num < 5)
                    {
                        var str = string.Format("您的企业账户[{0}]机构编号[{1}]离过期还有{2}天，请及时联系供应商续费！", SysPara.softid, SysPara.BranchNo, num + 1);
                        MessageBoxEx.Show(str, System.Windows.Forms.MessageBoxButtons.OK);
                    }
                }
            }
        }
        /// <summary>
        /// 取出参与对象集合
        /// </summary>
        /// <returns></returns>
        List<UserItem> GetUserItemInfo()
        {
            listUserItem = new List<UserItem>();
            if (dgvSaleDetail.Rows.Count > 0)
            {
                for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
                {
                    DataGridViewRow dgvr = dgvSaleDetail.Rows[i];
                    bi_item item = (bi_item)dgvr.Cells[cs_bi_item].Value;
                    // Skips rows without an item, with item_id 0, or with packaged-promotion flag
                    // "1", the same flag that blocks price and quantity edits.
                    if (item != null && item.item_id != 0 && item.itemcs_flag != "1")
                    {
                        // pcNo is read from row i's own item, so every collected line carries
                        // its own pcNo.
                        bi_item pitem = item;
                        decimal qty = UtilityHandler.ToDecimal(dgvr.Cells[cs_item_qty].Value);
                        decimal salePrice = UtilityHandler.ToDecimal(dgvr.Cells[cs_sale_price].Value);
                        string unit_type = UtilityHandler.ToStringEx(dgvr.Cells[cs_unit_type].Value);
                        decimal saleAmt = UtilityHandler.ToDecimal(dgvr.Cells[cs_sale_amt].Value);
                        decimal org_prc = UtilityHandler.ToDecimal(dgvr.Cells[cs_org_price].Value);
                        var Order = UtilityHandler.ToIntEx(dgvr.Cells[cs_flow_id].Value);
                        // A cell value of 1 marks the line as scanned with an amount; any other
                        // value gives false.
                        var IsScanAmt = UtilityHandler.ToIntEx(dgvSaleDetail.Rows[i].Cells[cs_IsScanAmt].Value) == 1;
                        UserItem uitem = new UserItem(UserItem.Style.销售状态, item)
                        {
                            item_qty = qty,
                            sale_amt = saleAmt,
                            sale_prc = salePrice,
                            unit_type = unit_type,
                            org_prc = org_prc,
                            Order=Order,
                            pcNo=pitem.pcNo,
                            IsScanAmt= IsScanAmt
                        };
                        listUserItem.Add(uitem);
                    }
                }
            }
            return listUserItem;
        }
    }
}
