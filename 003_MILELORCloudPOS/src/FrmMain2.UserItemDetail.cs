/*
 * Implements the main sales window's line-item editing, grid layout persistence and assorted
 * toolbar, timer and grid event handlers. Line items live as rows of dgvSaleDetail, each holding
 * its bi_item object in the "bi_item" cell beside display cells for price, quantity, amount, unit
 * and memo. The detail dialog and the gift button both write back into these cells, then call
 * ChangeQty for the affected items and StatisTotal(false) to recompute totals. Column order, width
 * and visibility are saved to and loaded from GridStyle.cfg, with the isSaveGridStyle flag
 * suppressing saves while a saved layout is being applied. Two timers poll for new web-shop orders
 * and for idle time, which can lock the window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pub;
using System.IO;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using System.Linq;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        #region 方法


        /// <summary>
        /// Warns when the account expiry date in vaildDate is close. Nothing happens if the string
        /// is empty or UtilityHandler.ToDateTime cannot parse it. TimeSpan.Days truncates, so an
        /// expiry 3 days 10 hours away gives days = 3, passes the "&lt; 5" test and is shown as 4
        /// days because of the +1. A date already past also gives a value below 5, so the warning
        /// appears then too.
        /// </summary>
        void ShowMsg(string vaildDate)
        {
            if (!string.IsNullOrEmpty(vaildDate))
            {
                string strDate = vaildDate;

                DateTime? endDate = UtilityHandler.ToDateTime(strDate, null);
                if (endDate.HasValue)
                {
                    var time = endDate - DateTime.Now;
                    int days = time.Value.Days;

                    if (days < 5)
                    {
                        string msg = string.Format("您的企业账户[{0}]机构编号[{1}]离过期还有{2}天，请及时联系供应商续费！",
                            SysPara.softid, SysPara.BranchNo, days + 1);
                        MessageBoxEx.Show(msg, MessageBoxButtons.OK);
                    }
                }
            }
        }

        /// <summary>
        /// 取出明细数据
        /// </summary>
        /// <returns></returns>
        public static List<UserItem> listUserItem;
        /// <summary>
        /// Rebuilds the static listUserItem from the grid on every call, replacing the previous
        /// list, and returns it. Rows with no bi_item, an item_id of 0 or itemcs_flag "1" are
        /// skipped, so those rows never reach the list. Each UserItem takes quantity, prices,
        /// amount and unit from the row's cells, and takes its Order from flow_id.
        /// </summary>
        private List<UserItem> GetUserItemInfo()
        {
            listUserItem = new List<UserItem>();
            if (dgvSaleDetail.Rows.Count <= 0)
                return listUserItem;
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                DataGridViewRow dr = dgvSaleDetail.Rows[i];

                var itemInfo = ((bi_item)dr.Cells["bi_item"].Value);
                if (itemInfo == null)
                    continue;
                if (itemInfo.item_id == 0)
                    continue;
                if (itemInfo.itemcs_flag == "1")
                    continue;

                decimal qty = UtilityHandler.ToDecimal(dr.Cells[cs_item_qty].Value);
                decimal price = UtilityHandler.ToDecimal(dr.Cells["sale_price"].Value);
                string unitType = UtilityHandler.ToStringEx(dr.Cells["unit_type"].Value);
                decimal amt = UtilityHandler.ToDecimal(dr.Cells[cs_sale_amt].Value);

                decimal purch_price = UtilityHandler.ToDecimal(dr.Cells["org_price"].Value);
                int flow_id = UtilityHandler.ToIntEx(dr.Cells["flow_id"].Value);

                // Cell values are copied onto the UserItem, so later edits to the list do not
                // touch the grid.
                UserItem item = new UserItem(UserItem.Style.Normal, itemInfo);
                item.item_qty = qty;
                item.sale_amt = amt;
                item.sale_prc = price;
                item.unit_type = unitType;
                item.org_prc = purch_price;
                item.Order = flow_id;
                listUserItem.Add(item);
            }
            return listUserItem;
        }

        #region 商品明细列表及信息
        /// <summary>
        /// 商品信息
        /// </summary>
        private void ShowItemDetail()
        {
            // Any exception, including a null CurrentRow when no row is current, is caught and
            // only logged.
            try
            {
                int rowIndex = dgvSaleDetail.CurrentRow.Index;
                DataGridViewRow row = dgvSaleDetail.Rows[rowIndex];

                var itemInfo = ((bi_item)row.Cells["bi_item"].Value);
                // Rows with no item, item_id 0 or the itemcs_flag "1" marker get no detail dialog.
                // These are the same rows that GetUserItemInfo skips.
                if (itemInfo == null)
                    return;

                if (itemInfo.item_id == 0)
                    return;

                if (itemInfo.itemcs_flag == "1")
                    return;

                decimal qty = UtilityHandler.ToDecimal(row.Cells[cs_item_qty].Value);
                decimal price = UtilityHandler.ToDecimal(row.Cells["sale_price"].Value);
                string unitType = UtilityHandler.ToStringEx(row.Cells["unit_type"].Value);
                decimal amt = UtilityHandler.ToDecimal(row.Cells[cs_sale_amt].Value);

                decimal purch_price = UtilityHandler.ToDecimal(row.Cells["org_price"].Value);
                int flow_id = UtilityHandler.ToIntEx(row.Cells["flow_id"].Value);

                UserItem info = new UserItem(UserItem.Style.Normal, itemInfo);
                info.item_qty = qty;
                info.sale_amt = amt;
                info.sale_prc = price;
                info.unit_type = unitType;
                info.org_prc = purch_price;
                info.Order = flow_id;
                // Key listening is turned off before the modal dialog opens, so keystrokes typed
                // in the dialog are not handled by the main window's shortcuts.
                isListen = false;//关闭按键监听
                bool flag = false;
                using (FrmItemDetail frm = new FrmItemDetail(info, sellWay, isNoPayRet, vipData, sheetNo))
                {
                    DialogResult res = frm.ShowDialog();
                    // Cancelling the dialog leaves the row untouched. Only OK writes the edited
                    // UserItem back into the grid.
                    if (res != DialogResult.OK) return;
                    // numoramt == 0 selects metering by amount. In that case the quantity goes
                    // into the grid unformatted and the amount is recomputed from it.
                    flag = frm.numoramt == 0;
                }

                // Unit type "B" selects the big unit, so the row shows maxunit_no and big_barcode
                // instead of the base unit and barcode.
                string item_unit = info.unit_type == "B" ? info.itemInfo.maxunit_no : info.itemInfo.unit_no;
                string barcode = info.unit_type == "B" ? info.itemInfo.big_barcode : info.itemInfo.item_barcode;

                row.Cells["org_price"].Value = BizCommon.FormatPrice(info.org_prc);
                row.Cells["sale_price"].Value = BizCommon.FormatPrice(info.sale_prc);
                if (flag)
                {
                    //按金额计量
                    row.Cells[cs_item_qty].Value = info.item_qty;
                    // The amount is computed from the price cell just written, not from
                    // info.sale_amt. For example, a quantity of 1.25 at a formatted price of 8.00
                    // gives 10.00.
                    row.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(info.item_qty * UtilityHandler.ToDecimal(row.Cells["sale_price"].Value));
                }
                else
                {
                    row.Cells[cs_item_qty].Value = BizCommon.FormatQty(info.item_qty);
                    row.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(info.sale_amt);
                }
                row.Cells["unit_type"].Value = info.unit_type;
                row.Cells["item_unit"].Value = item_unit;
                row.Cells["barcode"].Value = barcode;
                row.Cells[cs_spec_type].Value = info.SpecType;
                // For the big unit the spec, discount and activity-sheet cells are cleared, so any
                // promotion marking on the row is dropped.
                if (info.unit_type == "B")
                {
                    row.Cells[cs_spec_type].Value = "";
                    row.Cells["discount_info"].Value = "";
                    row.Cells["SpecSheet"].Value = "";
                }
                // A zero price marks the row as a gift by prefixing cs_give_desc to the name. Any
                // other price restores the plain name and strips the gift marker from the memo.
                if (info.sale_prc == 0)
                {
                    row.Cells[cs_item_name].Value = cs_give_desc + info.itemInfo.item_name;
                }
                else
                {
                    row.Cells[cs_item_name].Value = info.itemInfo.item_name;
                    row.Cells[cs_pos_memo].Value = UtilityHandler.ToStringEx(row.Cells[cs_pos_memo].Value).Replace(cs_give_desc, "");
                }

                // The row's own bi_item is updated to the chosen unit so that later reads of the
                // cell see the same unit as the grid.
                itemInfo.unit_type = info.unit_type;// 更新行信息内部单位值
                row.Cells["bi_item"].Value = itemInfo;

                #region 金额修改标记
                // The "[金额修改]" tag in shopAttributeEx marks a changed total. Amount metering
                // removes it, and a changed total adds it only when it is absent, so the tag never
                // appears twice.
                if (flag)
                {
                    //金额修改不做标记
                    if (row.Cells["shopAttributeEx"].Value != null && row.Cells["shopAttributeEx"].Value.ToString().Contains("[金额修改]"))
                    {
                        row.Cells["shopAttributeEx"].Value = "";
                    }
                }
                else
                {
                    //金额修改
                    if (info.IsChangeTotalPrice)
                    {
                        if (row.Cells["shopAttributeEx"].Value == null)
                        {
                            row.Cells["shopAttributeEx"].Value = "[金额修改]";
                        }
                        else
                        {
                            if (!UtilityHandler.ToStringEx(row.Cells["shopAttributeEx"].Value).Contains("[金额修改]"))
                            {
                                row.Cells["shopAttributeEx"].Value += "[金额修改]";
                            }
                        }
                    }
                }
                #endregion


                //刷新相关商品的数量
                foreach (DataGridViewRow dr in dgvSaleDetail.Rows)
                {
                    if (dr.Cells["bi_item"].Value == null)
                        continue;

                    var iteminfo = (bi_item)dr.Cells["bi_item"].Value;
                    if (iteminfo == null)
                        continue;
                    if (iteminfo.item_id == info.itemInfo.item_id)
                    {
                        ChangeQty(iteminfo);
                    }
                }
                dgvSaleDetail.Update();
                // Totals are recomputed only after all row cells and related quantities have been
                // updated.
                StatisTotal(false);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Resizing a column or a row triggers a save. SaveGridStyle itself ignores the call while
        /// isSaveGridStyle is false.
        /// </summary>
        private void dgvSaleDetail_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            SaveGridStyle();
        }

        private void dgvSaleDetail_RowHeightChanged(object sender, DataGridViewRowEventArgs e)
        {
            SaveGridStyle();
        }

        /// <summary>
        /// Writes the current column layout to GridStyle.cfg. Nothing is written while
        /// isSaveGridStyle is false, which is the case while ApplyGridStyle is changing columns.
        /// </summary>
        private void SaveGridStyle()
        {
            if (!this.isSaveGridStyle)
                return;
            DataGridViewStyleEx gridSty = new DataGridViewStyleEx();

            // Only the first row's height is stored and stands for every row. With no rows the
            // row template height is stored instead.
            gridSty.RowHeight = this.dgvSaleDetail.Rows.Count > 0 ? this.dgvSaleDetail.Rows[0].Height : this.dgvSaleDetail.RowTemplate.Height;
            gridSty.DataGridViewColumns = new List<DataGridViewColumnEx>();

            // These columns are left out of the saved layout. ApplyGridStyle finds no entry for
            // them, so their settings are never restored from the file.
            string[] ignoreCols = new string[]{                 
                    "unit_type","bi_item", "SpecSheet","EditPrice","SpecialType",cs_spec_type
                };
            for (int i = 0; i < this.dgvSaleDetail.Columns.Count; i++)
            {
                DataGridViewColumn col = this.dgvSaleDetail.Columns[i];
                string colName = col.Name;
                // All returns true only when colName matches none of the ignored names.
                if (ignoreCols.All(x => x != colName))
                {
                    // Sort holds DisplayIndex and Weight holds the pixel width. ApplyGridStyle
                    // reads them back under the same names.
                    gridSty.DataGridViewColumns.Add(new DataGridViewColumnEx
                    {
                        Name = colName,
                        Sort = col.DisplayIndex,
                        Weight = col.Width,
                        DisplayName = col.HeaderText,
                        Show = col.Visible
                    });
                }
            }

            //保存
            Xml.SaveConfig<DataGridViewStyleEx>(gridSty, string.Empty, "GridStyle.cfg");
        }

        /// <summary>
        /// Restores the column layout from GridStyle.cfg. When the file is missing or fails to
        /// load, saving is simply turned on, so the first later change creates the file.
        /// </summary>
        private void ApplyGridStyle()
        {
            try
            {
                string file = "GridStyle.cfg";
                if (!File.Exists(file))
                {
                    this.isSaveGridStyle = true;
                    return;
                }

                DataGridViewStyleEx gridSty = Xml.LoadConfig<DataGridViewStyleEx>("GridStyle.cfg");
                if (gridSty == null)
                {
                    this.isSaveGridStyle = true;
                    return;
                }

                // Saving is turned off while columns are changed, because setting DisplayIndex and
                // Width raises the grid events that would otherwise save a half-applied layout
                // over the file.
                this.isSaveGridStyle = false;

                for (int i = 0; i < this.dgvSaleDetail.Columns.Count; i++)
                {
                    // Grid columns with no matching saved entry keep their current order, width
                    // and visibility.
                    foreach (DataGridViewColumnEx dc in gridSty.DataGridViewColumns)
                    {
                        if (this.dgvSaleDetail.Columns[i].Name == dc.Name)
                        {
                            this.dgvSaleDetail.Columns[i].DisplayIndex = dc.Sort;
                            this.dgvSaleDetail.Columns[i].Width = dc.Weight;
                            this.dgvSaleDetail.Columns[i].Visible = dc.Show;
                            break;
                        }
                    }
                }
                // Saving resumes only after every column has been applied.
                this.isSaveGridStyle = true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// The flag check here repeats the guard inside SaveGridStyle, so reordering columns during
        /// ApplyGridStyle saves nothing.
        /// </summary>
        private void dgvSaleDetail_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (this.isSaveGridStyle)
                SaveGridStyle();
        }

        #endregion

        #region 事件

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Key listening is turned off before the modal help window opens.
            isListen = false;
            using (FrmHelper frm = new FrmHelper())
            {
                frm.ShowDialog();
            }
        }

        private void lblUpdata_Click(object sender, EventArgs e)
        {
            using (FrmUnUpData un = new FrmUnUpData())
            {
                un.ShowDialog();
            }
        }

        /// <summary>
        /// Blocks '+' or '-' only as the first character of an empty barcode box. The same keys are
        /// accepted once any text is present.
        /// </summary>
        private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtBarcode.Text.Length == 0)
            {
                if (e.KeyChar == '+' || e.KeyChar == '-')
                {//首字符不允许输入+-
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Clicking any cell in the memo column opens the remark entry for the row, with key
        /// listening turned off first.
        /// </summary>
        private void dgvSaleDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvSaleDetail.Columns[e.ColumnIndex].Name == cs_pos_memo)
            {
                isListen = false;
                AddReMark();
            }
        }

        /// <summary>
        /// Shows the update notes only when a file named "upInfo" plus the local version plus
        /// ".html" exists in the working directory.
        /// </summary>
        void ShowUpInfo()
        {
            string ver = SysPara.LocalVer;
            if (File.Exists("upInfo" + ver + ".html"))
            {
                FrmUpMsg f = new FrmUpMsg(ver);
                f.ShowDialog();
            }
        }

        private void picHelp_Click(object sender, EventArgs e)
        {

            try
            {

                // Invoke from this click handler, which already runs on the UI thread, runs the
                // delegate at once on that thread. Failures from Bw8Helper.StartBW8Client are
                // caught and logged.
                this.Invoke(new ThreadStart(delegate
                {
                    Bw8Helper.StartBW8Client();
                })
                );

            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void dgvSaleDetail_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            ShowItemDetail();
        }

        /// <summary>
        /// Polls for new shop orders only while online, while no notification form is showing and
        /// while no order detail is open, so a popup is never stacked on an open one.
        /// </summary>
        private void tmrGetShopOrder_Tick(object sender, EventArgs e)
        {
            if (SysPara.Net && !FrmNotification.ShowForm && orderDetail == null)//添加订单详情对话框控制
            {
                try
                {
                    // On the first tick the window starts at the current time, so only orders from
                    // then until the end of today are fetched.
                    if (string.IsNullOrWhiteSpace(shopLastTime)) shopLastTime = DateTimeEx.GetNowLongDate;
                    WshopMasterResult masterResult = bizOrder.GetOrder(new WshopPosMasterParam()
                    {
                        beginDate = shopLastTime,
                        endDate = DateTime.Now.ToString("yyyy-MM-dd 23:59:59"),
                        branchNo = SysPara.BranchNo.Substring(0, 4),
                        softid = SysPara.softid,
                        indexPage = 1,
                        pageSize = 50,
                        orderStatus = "0",
                        isRefund = false, //查询下单信息
                        orderNo = ""
                    });

                    // The start time moves forward only after GetOrder returns. If the call
                    // throws, the catch below skips this line, and the next tick queries the same
                    // window again.
                    shopLastTime = DateTimeEx.GetNowLongDate;
                    // A pageSize above zero is taken as the sign that new orders came back. That
                    // triggers the sound and, when auto notify is on, a popup.
                    if (masterResult.pageSize > 0)
                    {
                        BizTimeLoadInstance.Instance.PlayMediaSound();

                        if (BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify)
                        {
                            try
                            {
                                Frm_RefreshShopOrder(masterResult.appMasterLst);
                            }
                            catch (Exception ex)
                            {
                                MILELOR.Utility.Log.Debug("微信商城弹窗提示异常：" + ex);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            }
        }

        /// <summary>
        /// 弹出新订单提示
        /// </summary>
        /// <param name="orders"></param>
        private void Frm_RefreshShopOrder(List<wshop_t_order> orders)
        {
            if (orders != null && orders.Any())
            {
                using (var notify = new FrmNotification(orders[0]))
                {
                    // The popup can raise RefreshTmr, which Frm_RefreshTmr uses to turn off
                    // further notifications.
                    notify.RefreshTmr += Frm_RefreshTmr;
                    notify.StartPosition = FormStartPosition.Manual;
                    notify.TopLevel = true;
                    notify.TopMost = true;
                    notify.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 停止微信新订单推送
        /// </summary>
        /// <param name="flag"></param>
        private void Frm_RefreshTmr(bool flag)
        {
            if (flag)
            {
                BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify = false;
                if (string.IsNullOrWhiteSpace(BizTimeLoadInstance.Instance.setupSet.setupOpSet.SoundPath))
                {
                    tmrGetShopOrder.Stop();
                }
            }
        }

        /// <summary>
        /// Any stored queryType other than "Like" falls back to accurate matching. The button text
        /// shows the active mode.
        /// </summary>
        private void setQueryType()
        {
            if (setupSet.setupOpSet.queryType == "Like")
            {
                queryType = QueryType.Like;
                btnQueryType.ButtonText = "模";
            }
            else
            {
                queryType = QueryType.Accurate;
                btnQueryType.ButtonText = "精";
            }
        }

        /// <summary>
        /// Toggles between accurate and fuzzy matching and saves the choice at once. The value is
        /// stored as the enum's string form, which setQueryType compares against "Like".
        /// </summary>
        private void btnQueryType_Click(object sender, EventArgs e)
        {
            try
            {
                switch (queryType)
                {
                    case QueryType.Accurate:
                        btnQueryType.ButtonText = "模";
                        queryType = QueryType.Like;
                        break;
                    case QueryType.Like:
                        btnQueryType.ButtonText = "精";
                        queryType = QueryType.Accurate;
                        break;
                }
                setupSet.setupOpSet.queryType = UtilityHandler.ToStringEx(queryType);
                setupSet.Save();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Re-read on every tick, so a changed lock setting takes effect without a restart. A value
        /// of 0 or less turns locking off.
        /// </summary>
        private static int lockTime = 0;
        private void tmrChkLock_Tick(object sender, EventArgs e)
        {
            lockTime = BizCommon.GetLockTime();
            if (lockTime > 0)
            {
                long tick = getIdleTick();
                // The idle tick is in milliseconds, so 300000 gives 5 minutes and locks the window
                // when the setting is 5 or less.
                int lock_minute = (int)tick / 60000;
                if (lock_minute >= lockTime)
                {
                    LockWin();
                }
            }
        }

        private void likLblOpenMgr_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowMoreFrm(ChildrenFrm.OpenMgr);
        }

        /// <summary>
        /// Writes the current layout to the file before the column setup dialog opens. The file is
        /// reapplied only when the dialog returns OK.
        /// </summary>
        private void picColSetup_Click(object sender, EventArgs e)
        {
            try
            {
                this.SaveGridStyle();
                using (FrmMainColSetup frmDgvSty = new FrmMainColSetup())
                {
                    frmDgvSty.StartPosition = FormStartPosition.CenterScreen;
                    if (DialogResult.OK != frmDgvSty.ShowDialog())
                        return;
                }
                this.ApplyGridStyle();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 赠送功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnGive_Click(object sender, EventArgs e)
        {
            // Toggles gift status on every selected row that has an item and a non-empty name. A
            // row counts as already a gift when its price cell equals the formatted zero price.
            try
            {
                // Only the first selected row is checked here for an item. Other selected rows
                // without one are skipped in the loop below.
                var itemInfo = dgvSaleDetail.SelectedRows.Count > 0 ? (bi_item)dgvSaleDetail.SelectedRows[0].Cells["bi_item"].Value : null;
                if (itemInfo == null)
                {
                    MessageBoxEx.Show(this, "没有选择行");
                    return;
                }
                foreach (DataGridViewRow dr in dgvSaleDetail.Rows)
                {

                    if (dr.Cells["bi_item"].Value == null)
                        continue;
                    if (!dr.Selected)
                        continue;
                    if (!string.IsNullOrWhiteSpace(UtilityHandler.ToStringEx(dr.Cells[cs_item_name].Value)))
                    {
                        var info = (bi_item)dr.Cells["bi_item"].Value;
                        // Authorization is asked once per qualifying row. A refusal returns at
                        // once, leaving rows already processed changed and skipping StatisTotal.
                        bool bln = AuthOper.Authorized(UserAuth.AE, "", "");
                        if (!bln)
                        {
                            return;
                        }

                        if (UtilityHandler.ToStringEx(
                                dr.Cells["sale_price"].Value)
                                != UtilityHandler.ToStringEx(BizCommon.FormatPrice(0))
                                )
                        {
                            // Packaged special-price items (itemcs_flag "1") cannot be given away,
                            // and the whole operation stops at such a row.
                            if (info.itemcs_flag == "1")
                            {
                                MessageBoxEx.Show(this, "零售特价打包不允许赠送！");
                                return;
                            }

                            // Giving sets the name and memo prefix, zeroes price and amount, logs
                            // the action and clears discount and activity marks, so no promotion
                            // stays on a free line.
                            dr.Cells[cs_item_name].Value = cs_give_desc + info.item_name;//添加赠送标签
                            dr.Cells[cs_pos_memo].Value = (cs_give_desc + info.item_memo);
                            dr.Cells["sale_price"].Value = BizCommon.FormatPrice(0); //价格改为0
                            dr.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(0); //金额改为0

                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = UtilityHandler.ToStringEx((int)LogType.GiveItem),
                                sheet_no = sheetNo,
                                item_id = info.item_id,
                                oper_txt = "赠送商品，条码为：" + dr.Cells["barcode"].Value
                            });

                            dr.Cells["discount_info"].Value = "";
                            dr.Cells[cs_spec_type].Value = "";
                            dr.Cells["SpecSheet"].Value = "";//清除活动标记行
                            DJVideo.SendVideoMsg(LogType.GiveItem, "赠送商品,货号:" + info.item_subno);
                        }
                        else
                        {
                            // The row is already a gift, so a Yes answer restores the name, strips
                            // the gift marker from the memo and reprices the line.
                            DialogResult res = MessageBoxEx.Show(this, "是否取消赠送?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (res == DialogResult.Yes)
                            {
                                dr.Cells[cs_item_name].Value = info.item_name;
                                if (UtilityHandler.ToStringEx(dr.Cells[cs_pos_memo].Value).Contains(cs_give_desc))
                                    dr.Cells[cs_pos_memo].Value = UtilityHandler.ToStringEx(dr.Cells[cs_pos_memo].Value).Replace(cs_give_desc, "");

                                //计算销售价格
                                if (info.item_flag != "03") //不是压金物品
                                {
                                    SalePriceRet priceInfo = BizPrice.GetSalePrice(info, info.unit_type, vipData);

                                    decimal num = UtilityHandler.ToDecimal(dr.Cells[cs_item_qty].Value);

                                    decimal amt = 0;
                                    // For packaged items the returned price is already the line
                                    // amount. For others it is multiplied by the quantity, so 3 ×
                                    // 4.50 gives 13.50.
                                    if (info.itemcs_flag == "1")
                                        amt = priceInfo.Price.Value;
                                    else
                                        amt = priceInfo.Price.Value * num;

                                    #region 金额小数进位方式

                                    string moneyRudType = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                                    // Rounding mode "2" replaces the amount with
                                    // BizPrice.GetPosdecimal's value and stores the difference in
                                    // round_amt. If 13.57 came back as 13.50, round_amt would get
                                    // 0.07.
                                    if (moneyRudType == "2")
                                    {
                                        decimal value_4s_rud = BizPrice.GetPosdecimal(amt);
                                        if (value_4s_rud != amt)
                                        {
                                            dr.Cells["round_amt"].Value = amt - value_4s_rud;
                                        }

                                        amt = value_4s_rud;
                                    }

                                    #endregion


                                    // The price is written with "0.00" rather than
                                    // BizCommon.FormatPrice, while the amount uses FormatPrice.
                                    dr.Cells["sale_price"].Value = priceInfo.Price.Value.ToString("0.00");

                                    dr.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(amt);
                                }
                                else
                                {
                                    dr.Cells["sale_price"].Value = info.sale_prc.ToString("0.00");
                                    // Here the amount uses the quantity held on bi_item, not the
                                    // grid's quantity cell.
                                    dr.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(info.item_qty * info.sale_prc);
                                }

                                BizLog.AddLog(new pos_log()
                                {
                                    oper_type = UtilityHandler.ToStringEx((int)LogType.GiveItem),
                                    sheet_no = sheetNo,
                                    item_id = info.item_id,
                                    oper_txt = "取消赠送，条码为：" + dr.Cells["barcode"].Value
                                });
                                DJVideo.SendVideoMsg(LogType.GiveItem, "取消赠送,货号:" + info.item_subno);
                            }
                        }
                        // ChangeQty runs for every processed row, whether it was given or ungiven.
                        ChangeQty(info);//更新数量
                    }
                }
                // Reached only when no authorization was refused, and recomputes the totals once
                // for all changed rows.
                StatisTotal(false);  //统计总金额
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Toggles receipt printing after a Yes/No confirmation. Answering No changes nothing, and
        /// a confirmed change also swaps the icon and is saved to setupPrintSet.
        /// </summary>
        private void picIsPrint_Click(object sender, EventArgs e)
        {
            if (isprint)
            {
                DialogResult dr1 = MessageBoxEx.Show(this, "是否确定关闭打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr1 == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
                isprint = false;
                picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.noprint1;
            }
            else
            {
                DialogResult dr = MessageBoxEx.Show(this, "是否确定开启打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
                isprint = true;
                picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.print;
            }
            try
            {
                setupSet.setupPrintSet.IsPrint = isprint;
                setupSet.Save();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        #endregion
        /// <summary>
        /// Changes the window caption only when the trade is PosTrade.Mother. Other trades keep the
        /// existing caption.
        /// </summary>
        private void ShowBackImage()
        {
            if (SysPara.Trade == PosTrade.Mother)
            {
                this.Text = "瑞丰POS母婴-键盘版";
            }
        }

        #endregion

        /// <summary>
        /// Shows the selected row's salesperson only when a setting requires a salesperson or item
        /// number per line. EndEdit commits any pending cell edit first and must succeed.
        /// </summary>
        private void dgvSaleDetail_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                string isMustForSaleMan = BizSystem.GetValue(SysIds.PosMustInputToItem);
                string isMustForItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                if (dgvSaleDetail.EndEdit() && dgvSaleDetail.SelectedRows.Count > 0 &&
                    (isMustForSaleMan == "1" ||
                     isMustForItemNo == "1"
                     ))
                {
                    string salemanname = UtilityHandler.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.SelectedRows[0].Index].Cells["sale_manname"].Value);
                    // Names longer than 6 characters are cut, so "ABCDEFGH" is shown as
                    // "ABCDEF...".
                    lblSaleMan.Text = salemanname.Length > 6 ? (salemanname.Substring(0, 6) + "...") : salemanname;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// The gift-token form is created before the AY authorization check. A refusal returns
        /// without showing it, and the using block disposes it either way.
        /// </summary>
        private void btnToken_Click(object sender, EventArgs e)
        {
            using (FrmGiftToken token = new FrmGiftToken())
            {
                isListen = false;
                bool bln = AuthOper.Authorized(UserAuth.AY, "", "");
                if (!bln)
                {
                    return;
                }
                token.ShowDialog();
            }
        }

    }
}
