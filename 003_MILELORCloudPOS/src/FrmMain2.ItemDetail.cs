/*
 * Handles the sale-detail grid of the main cashier window and the small controls around it.
 * ShowItemDetail copies the current row into a UserItem, opens the item dialog, and writes the
 * edited values back. btnGive_Click switches selected rows into and out of gift pricing. Both
 * paths then run ChangeQty for the affected items and finish with StatisTotal(false). Grid layout
 * is saved to and loaded from GridStyle.cfg, guarded by isSaveGridStyle. Query mode and print
 * switching share the setupSet field saved in Config.xml, and two timers poll for shop orders and
 * for idle locking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System.IO;
using System.Threading;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// Minutes of idle time allowed before locking. tmrChkLock_Tick reloads it on every tick,
        /// so a changed setting takes effect on the next tick; zero or less turns locking off.
        /// </summary>
        private static int lockTime;

        /// <summary>
        /// 显示商品详细窗体
        /// </summary>
        private void ShowItemDetail()
        {
            try
            {
                GetUserItemInfo();

                DataGridViewRow item = this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index];
                bi_item sale_item = (bi_item)item.Cells["bi_item"].Value;

                // Rows with no item, or with item_id 0, have nothing to edit and are skipped.
                if (sale_item == null || sale_item.item_id == 0)
                    return;

                // Items with itemcs_flag "1" never open the detail dialog; btnGive_Click also
                // refuses to gift these items while they have a price.
                if (sale_item.itemcs_flag != "1")
                {
                    // The grid, not the bi_item, holds the current quantity, price, unit and
                    // amount, so they are copied into the UserItem the dialog edits. After OK the
                    // results are read back from that same uitem.
                    decimal item_qty = UtilityHandler.ToDecimal(this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value);
                    decimal sale_price = UtilityHandler.ToDecimal(this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["sale_price"].Value);
                    string unit_type = UtilityHandler.ToStringEx(this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["unit_type"].Value);
                    decimal sale_amt = UtilityHandler.ToDecimal(this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["sale_amt"].Value);
                    decimal org_price = UtilityHandler.ToDecimal(this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["org_price"].Value);
                    int Order = UtilityHandler.ToIntEx(this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["flow_id"].Value);
                    UserItem uitem = new UserItem(UserItem.Style.Ticket, sale_item);
                    uitem.item_qty = item_qty;
                    uitem.sale_amt = sale_amt;
                    uitem.sale_prc = sale_price;
                    uitem.unit_type = unit_type;
                    uitem.org_prc = org_price;
                    uitem.Order = Order;
                    // isListen is cleared before each modal dialog in this form.
                    isListen = false;

                    FrmItemDetail frm = new FrmItemDetail(uitem, this.sellWay, this.vipType, this.isIntegral, this.vipInfo, sheetNo);
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        string item_unit = string.Empty;
                        string barcode = string.Empty;
                        // Unit type "B" selects the larger unit's number and barcode; any other
                        // value uses the base unit and the item barcode.
                        item_unit = uitem.unit_type == "B" ? uitem.itemInfo.maxunit_no : uitem.itemInfo.unit_no;
                        barcode = uitem.unit_type == "B" ? uitem.itemInfo.big_barcode : uitem.itemInfo.item_barcode;

                        this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["org_price"].Value = BizCommon.FormatPrice(uitem.org_prc);
                        this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["sale_price"].Value = BizCommon.FormatPrice(uitem.sale_prc);
                        // In quantity mode the amount is recalculated from the price just written
                        // to the row, e.g. qty 3 at 2.50 gives 7.50. In amount mode the dialog's
                        // sale_amt is kept as entered and the quantity is only formatted.
                        if (frm.numoramt == 0)//数量进入
                        {
                            this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value = uitem.item_qty;
                            this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["sale_amt"].Value = BizCommon.FormatPrice(uitem.item_qty * UtilityHandler.ToDecimal(this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["sale_price"].Value));
                        }
                        else//金额进入
                        {
                            this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value = BizCommon.FormatQty(uitem.item_qty);
                            this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["sale_amt"].Value = BizCommon.FormatPrice(uitem.sale_amt);
                        }
                        this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["unit_type"].Value = uitem.unit_type;
                        this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["item_unit"].Value = item_unit;
                        this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["barcode"].Value = barcode;
                        this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["SpecType"].Value = uitem.SpecType;

                        // Switching to unit "B" clears the spec and discount cells, since they no
                        // longer describe the row.
                        if (uitem.unit_type == "B")
                        {
                            this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["SpecType"].Value = "";
                            this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["discount_info"].Value = "";
                            this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["SpecSheet"].Value = "";
                        }
                        // A zero price marks the row as a gift in its name. Otherwise the name is
                        // reset from itemInfo and any gift tag is removed from the memo, so an
                        // earlier gift mark is undone.
                        if (uitem.sale_prc == decimal.Zero)
                        {
                            this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["item_name"].Value = "[赠送]" + uitem.itemInfo.item_name;
                        }
                        else
                        {
                            this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["item_name"].Value = uitem.itemInfo.item_name;
                            this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["memo"].Value = UtilityHandler.ToStringEx(this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["memo"].Value).Replace("[赠送]", "");
                        }
                        // The row's bi_item also records the chosen unit, so code that reads the
                        // stored item sees the same unit as the grid.
                        sale_item.unit_type = uitem.unit_type;
                        this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value = sale_item;
                        //数量进入的价格修改的时候清除价格修改的数据标记

                        if (frm.numoramt == 0)
                        {

                            // Quantity entry replaces the whole shopAttributeEx cell with an empty
                            // string when it holds the amount-changed tag, not just the tag
                            // itself.
                            if (this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["shopAttributeEx"].Value != null)
                            {
                                if (this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["shopAttributeEx"].Value.ToString().Contains("[金额修改]"))
                                {
                                    this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["shopAttributeEx"].Value = "";
                                }
                            }

                        }
                        else
                        {
                            // Amount entry that changed the total adds the amount-changed tag
                            // once. A null cell receives the tag alone, and a cell that already
                            // has it is left as it is.
                            if (uitem.IsChangeTotalPrice == true)
                            {
                                if (this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["shopAttributeEx"].Value == null)
                                {
                                    this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["shopAttributeEx"].Value = "[金额修改]";
                                }
                                else
                                {
                                    if (!UtilityHandler.ToStringEx(this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["shopAttributeEx"].Value).Contains("[金额修改]"))
                                    {
                                        DataGridViewCell cell = this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["shopAttributeEx"];
                                        cell.Value = cell.Value + "[金额修改]";
                                    }
                                }
                            }
                        }

                        DataGridViewRow goodsitems;
                        bi_item tmpitem;
                        // Every row with the same item_id is passed to ChangeQty, not just the
                        // edited row, so the counts for that item are rebuilt across the whole
                        // sale.
                        for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
                        {
                            goodsitems = dgvSaleDetail.Rows[i];
                            if ((bi_item)goodsitems.Cells["bi_item"].Value != null)
                            {
                                tmpitem = (bi_item)goodsitems.Cells["bi_item"].Value;
                                if (tmpitem != null && tmpitem.item_id == uitem.itemInfo.item_id)
                                {
                                    //改变砍价等计数信息
                                    ChangeQty(tmpitem);
                                }
                            }
                        }

                        this.dgvSaleDetail.Update();
                        // Totals are recalculated only after all rows have been updated.
                        StatisTotal(false);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }

        }
        /// <summary>
        /// Any change to a column width is written to GridStyle.cfg straight away.
        /// </summary>
        private void dgvSaleDetail_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            SaveGridStyle();
        }
        /// <summary>
        /// 设置查询方式
        /// </summary>
        private void SetQueryWay()
        {
        }

        private void dgvSaleDetail_RowHeightChanged(object sender, DataGridViewRowEventArgs e)
        {
            SaveGridStyle();
        }

        /// <summary>
        /// 保存主窗口表格样式
        /// </summary>
        private void SaveGridStyle()
        {
            // GetGridStyle turns this flag off while it applies saved widths and order. Setting
            // those properties raises the width and display-index events, which would otherwise
            // save a layout that is only half applied.
            if (!isSaveGridStyle) return;
            DataGridViewStyleEx gridEx = new DataGridViewStyleEx();
            // The row height is read from the first row, or from the row template when the grid
            // has no rows.
            gridEx.RowHeight = this.dgvSaleDetail.Rows.Count > 0 ? this.dgvSaleDetail.Rows[0].Height : this.dgvSaleDetail.RowTemplate.Height;
            gridEx.DataGridViewColumns = new List<DataGridViewColumnEx>();
            for (int i = 0; i < this.dgvSaleDetail.Columns.Count; i++)
            {
                // Six internal columns are left out of the file. GetGridStyle finds no entry for
                // them, so they keep their designer settings.
                if (dgvSaleDetail.Columns[i].Name != "unit_type" && dgvSaleDetail.Columns[i].Name != "bi_item" && dgvSaleDetail.Columns[i].Name != "SpecType" && dgvSaleDetail.Columns[i].Name != "SpecSheet" && dgvSaleDetail.Columns[i].Name != "EditPrice" && dgvSaleDetail.Columns[i].Name != "SpecialType")
                {
                    gridEx.DataGridViewColumns.Add(new DataGridViewColumnEx()
                    {
                        Name = this.dgvSaleDetail.Columns[i].Name,
                        Sort = this.dgvSaleDetail.Columns[i].DisplayIndex,
                        Weight = this.dgvSaleDetail.Columns[i].Width,
                        DisplayName = this.dgvSaleDetail.Columns[i].HeaderText,
                        Show = this.dgvSaleDetail.Columns[i].Visible
                    });
                }
            }
            Xml.SaveConfig<DataGridViewStyleEx>(gridEx, string.Empty, "GridStyle.cfg");
        }
        /// <summary>
        /// 主窗口表格样式
        /// </summary>
        private void GetGridStyle()
        {
            try
            {
                // A null result leaves the designed layout untouched, but saving is still
                // re-enabled below.
                DataGridViewStyleEx gridEx = Xml.LoadCoinfig<DataGridViewStyleEx>("GridStyle.cfg");
                if (gridEx != null)
                {
                    isSaveGridStyle = false;

                    // Columns are matched by name, and the first match in the file wins. Columns
                    // the file does not list keep their current width, order and visibility.
                    for (int i = 0; i < this.dgvSaleDetail.Columns.Count; i++)
                    {
                        foreach (var col in gridEx.DataGridViewColumns)
                        {
                            if (this.dgvSaleDetail.Columns[i].Name == col.Name)
                            {
                                this.dgvSaleDetail.Columns[i].DisplayIndex = col.Sort;
                                this.dgvSaleDetail.Columns[i].Width = col.Weight;
                                this.dgvSaleDetail.Columns[i].Visible = col.Show;
                                break;
                            }
                        }
                    }
                }

                // Saving is re-enabled on the normal path whether or not a file was found.
                isSaveGridStyle = true;

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        private void dgvSaleDetail_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            //保存列顺序
            if (isSaveGridStyle)
                SaveGridStyle();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            isListen = false;
            FrmHelper frm = new FrmHelper();
            frm.ShowDialog();
        }
        /// <summary>
        /// 显示软件更新
        /// </summary>
        private void lblUpdata_Click(object sender, EventArgs e)
        {
            FrmUnUpData frmUnUpdata = new FrmUnUpData();
            frmUnUpdata.ShowDialog();
        }

        /// <summary>
        /// 条码为空时屏蔽正负号输入
        /// </summary>
        private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Plus and minus are blocked only while the barcode box is empty; once any text is
            // typed they pass through.
            if (this.txtBarcode.Text.Length == 0)
            {
                if (e.KeyChar == '+' || e.KeyChar == '-')
                {
                    e.Handled = true;
                }
            }
        }

        private void dgvSaleDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the memo column opens the remark entry; clicks on other columns do nothing
            // here.
            if (dgvSaleDetail.Columns[e.ColumnIndex].Name == "memo")
            {
                isListen = false;
                AddReMark();
            }
        }
        /// <summary>
        /// 显示最近的更新信息
        /// </summary>
        private void ShowUpInfo()
        {
            string localVersion = BizUpdateApp.BizGetLocalVer();
            // The update-notes dialog opens only if a file named "upInfo" plus the local version
            // plus ".html" exists in the working directory.
            if (File.Exists("upInfo" + localVersion + ".html"))
            {
                FrmUpMsg frm = new FrmUpMsg(localVersion);
                frm.ShowDialog();
            }
        }
        private void picHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Invoke from this click handler runs the start call synchronously on the UI
                // thread; any exception is logged.
                this.Invoke(new ThreadStart(() =>
                {
                    Bw8Helper.StartBW8Client();
                }));
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        /// <summary>
        /// 商品列表行双击
        /// </summary>
        private void dgvSaleDetail_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            ShowItemDetail();
        }
        //订单通知
        private void tmrGetShopOrder_Tick(object sender, EventArgs e)
        {
            // Polls only when the network flag is on, no notification form is open and no order
            // detail is pending, so popups never stack.
            if (SysPara.Net && FrmNotification.ShowForm == false && orderDetail == null)
            {
                try
                {
                    // On the first poll the window starts at the current time. The end of the
                    // window is always the end of today.
                    if (string.IsNullOrWhiteSpace(shopLastTime))
                        shopLastTime = DateTimeEx.GetNowLongDate;
                    // The branch number is cut to its first four characters, and only the first
                    // page of up to 50 orders is requested.
                    WshopMasterResult rt = bizOrder.GetOrder(new WshopPosMasterParam() { beginDate = shopLastTime, endDate = DateTime.Now.ToString("yyyy-MM-dd 23:59:59"), branchNo = SysPara.BranchNo.Substring(0, 4), softid = SysPara.softid, indexPage = 1, pageSize = 50, orderStatus = "0", isRefund = false,orderNo = "" });
                    // The start time moves forward only after GetOrder returns. If the call
                    // throws, the next tick asks for the same window again.
                    shopLastTime = DateTimeEx.GetNowLongDate;
                    // A positive pageSize is taken to mean orders came back. The sound plays
                    // whether or not the automatic popup is turned on.
                    if (rt.pageSize > 0)
                    {
                        bool isSuccess = BizTimeLoadInstance.Instance.PlayMediaSound();
                        if (BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify)
                        {
                            try {
                                Frm_RefreshShopOrder(rt.appMasterLst);
                            }
                            catch(Exception ex) {
                                Log.WriteDebug("微信商城弹窗提示异常："+ex);
                            }
                     
                        }
                            
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain2), ex);
                }
            }
        }

        /// <summary>
        /// 刷新收银窗体订单通知
        /// </summary>
        /// <param name="orders"></param>
        private void Frm_RefreshShopOrder(List<wshop_t_order> orders)
        {
            if (orders != null && orders.Any())
            {
                // Only the first order in the list is shown; the using block disposes the form
                // once the modal dialog closes.
                using (FrmNotification notify = new FrmNotification(orders[0]))
                {
                    notify.RefreshTmr += Frm_RefreshTmr;
                    notify.StartPosition = FormStartPosition.Manual;
                    notify.TopLevel = true;
                    notify.TopMost = true;
                    notify.ShowDialog();
                }
            }
        }

        /// <summary>
        /// A true flag turns off automatic popups in memory only, without saving. The timer stops
        /// only when no sound path is set; otherwise polling goes on and new orders still call
        /// PlayMediaSound.
        /// </summary>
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
        /// 设置查询方式
        /// </summary>
        private void setQueryType()
        {
            //设置查询方式
            setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
            if (setupSet == null)
                setupSet = new SetupSet();
            if (setupSet.setupOpSet == null)
                setupSet.setupOpSet = new SetupOpSet();
            // Only the exact string "Like" selects fuzzy search; any other value, null included,
            // means exact search.
            if (setupSet.setupOpSet.queryType == "Like")
            {
                queryType = QueryType.Like;
                this.btnQueryType.ButtonText = "模";
            }
            else
            {
                queryType = QueryType.Exact;
                this.btnQueryType.ButtonText = "精";
            }
        }
        private void btnQueryType_Click(object sender, EventArgs e)
        {
            try
            {
                // Clicking flips between the two modes and updates the button label to match.
                switch (queryType)
                {
                    case QueryType.Exact:
                        this.btnQueryType.ButtonText = "模";
                        queryType = QueryType.Like;
                        break;
                    case QueryType.Like:
                        this.btnQueryType.ButtonText = "精";
                        queryType = QueryType.Exact;
                        break;
                    default:
                        break;
                }
                if (setupSet != null)
                {
                    // The saved text is what setQueryType compares against "Like". setupOpSet is
                    // not null-checked here, which relies on setQueryType having filled it in.
                    setupSet.setupOpSet.queryType = queryType.ToStringEx();
                    Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        private void tmrChkLock_Tick(object sender, EventArgs e)
        {
            lockTime = BizCommon.GetLockTime();
            if (lockTime > 0)
            {
                long idleTick = getIdleTick();
                // The idle tick is divided by 60000 to get whole minutes, treating the tick count
                // as milliseconds: 125000 gives 2, so a lockTime of 2 locks the window.
                int idleMinute = (int)idleTick / 60000;
                if (idleMinute >= lockTime)
                {
                    LockWin();
                }
            }
        }

        private void likLblOpenMgr_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowMoreFrm(ChildrenFrm.OpenMgr);
        }

        private void picColSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // Writes the current layout first when no GridStyle.cfg exists, so the column
                // setup dialog has a file to open. Nothing is written while isSaveGridStyle is
                // false.
                if (!File.Exists("GridStyle.cfg"))
                    SaveGridStyle();

                FrmMainColSetup frm = new FrmMainColSetup();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        /// <summary>
        /// 赠送商品
        /// </summary>
        private void btnGive_Click(object sender, EventArgs e)
        {
            try
            {
                bi_item selectItem;
                // Only the first selected row is checked for an item. The loop below then handles
                // every selected row.
                if (this.dgvSaleDetail.SelectedRows[0].Cells["bi_item"].Value == null)
                {
                    MessageBoxEx.Show(this, "没有选择行");
                    return;
                }
                else
                {
                    selectItem = (bi_item)this.dgvSaleDetail.SelectedRows[0].Cells["bi_item"].Value;
                }
                DataGridViewRow row;
                // Rows with no item, or with an empty name, are skipped. Each remaining selected
                // row is toggled by comparing its price text with the formatted zero price.
                for (int j = 0; j < dgvSaleDetail.Rows.Count; j++)
                {
                    row = dgvSaleDetail.Rows[j];
                    if ((bi_item)row.Cells["bi_item"].Value == null)
                    {
                        continue;
                    }
                    if (row.Selected)
                    {
                        if (!string.IsNullOrWhiteSpace(UtilityHandler.ToStringEx(row.Cells["item_name"].Value)))
                        {
                            bi_item item = (bi_item)row.Cells["bi_item"].Value;
                            // Authorization is checked for each selected row. A refusal aborts the
                            // rest of the rows, and StatisTotal then runs for the rows already done.
                            bool b = Pub.AuthOper.Authorized("AE");
                            if (!b)
                            {
                                break;
                            }

                            if (UtilityHandler.ToStringEx(row.Cells["sale_price"].Value) != UtilityHandler.ToStringEx(BizCommon.FormatPrice(0)))
                            {
                                //零售特价打包商品不允许赠送
                                if (item.itemcs_flag == "1")
                                {
                                    MessageBoxEx.Show(this, "零售特价打包不允许赠送！");
                                    // A bundled special-price row stops the whole loop, so later
                                    // selected rows are not gifted.
                                    break;
                                }
                                // Gifting sets the price and amount to zero, puts the gift tag on
                                // the name and memo, and clears discount and spec information.
                                row.Cells["item_name"].Value = "[赠送]" + item.item_name;
                                row.Cells["memo"].Value = "[赠送]" + item.sale_memo;
                                row.Cells["sale_price"].Value = BizCommon.FormatPrice(0);
                                row.Cells["sale_amt"].Value = BizCommon.FormatPrice(0);

                                //添加操作日志
                                BizLog.AddLog(new pos_log()
                                {
                                    oper_type = UtilityHandler.ToStringEx(11),
                                    sheet_no = sheetNo,
                                    item_id = item.item_id,
                                    oper_txt = "赠送商品，条码为：" + row.Cells["barcode"].Value
                                });


                                row.Cells["discount_info"].Value = "";
                                row.Cells["SpecType"].Value = "";
                                row.Cells["SpecSheet"].Value = "";
                                // When the video setting is on, the gift action and the item's
                                // sub-number are also sent, centred to 40 characters, through
                                // DJVideo.
                                if (SysPara.Instance.setupVideoSet.IsVideo)
                                {
                                    DJVideo djvideo = new DJVideo();
                                    string shows = string.Format("赠送商品,货号:{0}", item.item_subno);
                                    shows = djvideo.PaddingCenter(shows, 40);
                                    List<string> showcontents = new List<string>();
                                    showcontents.Add(shows);
                                    djvideo.SendVideoMsg(UtilityHandler.ToStringEx(11), showcontents);
                                }


                            }
                            else
                            {
                                // A row already at zero price offers to cancel the gift. Answering
                                // No leaves the row unchanged, though ChangeQty still runs for it.
                                DialogResult dr = MessageBoxEx.Show(this, "是否取消赠送?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                if (dr == DialogResult.Yes)
                                {
                                    row.Cells["item_name"].Value = item.item_name;

                                    // 去掉备注中的[赠送]
                                    if (UtilityHandler.ToStringEx(row.Cells["memo"].Value).Contains("[赠送]"))
                                        row.Cells["memo"].Value = UtilityHandler.ToStringEx(row.Cells["memo"].Value).Replace("[赠送]", "");

                                    // Items whose item_flag is not "03" are repriced through
                                    // GetSalePrice. Here tmpsaleprice holds the row's quantity,
                                    // not a price, e.g. price 4.00 times qty 3 gives 12.00.
                                    if (item.item_flag != "03")
                                    {
                                        SalePriceRet priceRet = null;
                                        decimal tmpsaleprice = decimal.Zero;
                                        decimal tmpsaleAmt = decimal.Zero;
                                        string accountRule = BLL.BizSystem.GetValue("IsMoneyRudPriceAmt");

                                        priceRet = BLL.BizPrice.GetSalePrice(item, item.unit_type, vipType, isIntegral, 0, vipInfo, 0);
                                        tmpsaleprice = UtilityHandler.ToDecimal(row.Cells["item_qty"].Value);
                                        // For itemcs_flag "1" the returned price is used as the
                                        // whole amount, without multiplying by quantity.
                                        if (item.itemcs_flag == "1")
                                            tmpsaleAmt = priceRet.Price.Value;
                                        else
                                            tmpsaleAmt = priceRet.Price.Value * tmpsaleprice;
                                        // With rule "2" the amount goes through GetPosdecimal and
                                        // any difference is stored in round_amt. If 12.37 became
                                        // 12.30, round_amt would hold 0.07. An unchanged amount
                                        // leaves round_amt as it was.
                                        if (accountRule == "2")
                                        {
                                            decimal rndsaleAmt = BizPrice.GetPosdecimal(tmpsaleAmt);
                                            if (rndsaleAmt != tmpsaleAmt)
                                            {
                                                row.Cells["round_amt"].Value = (tmpsaleAmt - rndsaleAmt);
                                            }
                                            tmpsaleAmt = rndsaleAmt;
                                        }
                                        row.Cells["sale_price"].Value = priceRet.Price.Value.ToString("0.00");
                                        row.Cells["sale_amt"].Value = BizCommon.FormatPrice(tmpsaleAmt);
                                    }
                                    else
                                    {
                                        // Item_flag "03" rows restore the price and quantity
                                        // stored on the bi_item rather than the quantity shown in
                                        // the grid.
                                        row.Cells["sale_price"].Value = item.sale_prc.ToString("0.00");
                                        row.Cells["sale_amt"].Value = BizCommon.FormatPrice(item.item_qty * item.sale_prc);
                                    }

                                    //添加操作日志
                                    BizLog.AddLog(new pos_log()
                                    {
                                        oper_type = UtilityHandler.ToStringEx(11),
                                        sheet_no = sheetNo,
                                        item_id = item.item_id,
                                        oper_txt = "取消赠送，条码为：" + row.Cells["barcode"].Value
                                    });

                                    if (SysPara.Instance.setupVideoSet.IsVideo)
                                    {
                                        DJVideo djvideo = new DJVideo();
                                        string shows = string.Format("取消赠送,货号:{0}", item.item_subno);
                                        shows = djvideo.PaddingCenter(shows, 40);
                                        List<string> showcontents = new List<string>();
                                        showcontents.Add(shows);
                                        djvideo.SendVideoMsg(UtilityHandler.ToStringEx(11), showcontents);
                                    }

                                }
                            }
                            // ChangeQty runs for every row processed, whether it was gifted,
                            // cancelled or left unchanged.
                            ChangeQty(item);
                        }
                    }
                }
                // Totals are recalculated once, after the loop, including when it stopped early.
                StatisTotal(false);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        private void picIsPrint_Click(object sender, EventArgs e)
        {
            // Each direction asks for confirmation; answering No returns before the flag, the icon
            // or the file change.
            if (isprint == true)
            {
                DialogResult dr = MessageBoxEx.Show(this, "是否确定关闭打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.No)
                {
                    return;
                }
                isprint = false;

                this.picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.noprint1;
            }
            else
            {
                DialogResult dr = MessageBoxEx.Show(this, "是否确定开启打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.No)
                {
                    return;
                }
                isprint = true;
                this.picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.print;
            }

            try
            {
                // Config.xml is reloaded before saving, so other settings already in the file are
                // kept. The reloaded copy also replaces the setupSet field.
                setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (setupSet == null)
                    setupSet = new SetupSet();
                if (setupSet.setupPrintSet == null)
                    setupSet.setupPrintSet = new SetupPrintSet();
                if (setupSet != null)
                {
                    setupSet.setupPrintSet.IsPrint = isprint;
                    Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        /// <summary>
        /// 根据行业设置窗体标题
        /// </summary>
        private void ShowBackImage()
        {
            //母婴
            if ((int)SysPara.Trade == 12)
            {
                this.Text = "威云POS母婴-键盘版";
            }
        }

        /// <summary>
        /// 显示当前点击的行的营业员名称
        /// </summary>
        private void dgvSaleDetail_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // The salesperson label updates only when one of the two settings is "1" and the
                // pending cell edit commits.
                string MustInput = BizSystem.GetValue("PosMustInputToItem", false);
                string PosMustInputItemNo = BizSystem.GetValue("PosMustInputItemNo", false);
                if (dgvSaleDetail.EndEdit())
                {
                    if (dgvSaleDetail.SelectedRows.Count > 0 && (MustInput == "1" || PosMustInputItemNo == "1"))
                    {
                        string value = UtilityHandler.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.SelectedRows[0].Index].Cells["sale_manname"].Value);
                        // Names longer than six characters are cut to their first six, followed by
                        // "...". An eight-character name, for example, shows six characters and
                        // the dots.
                        this.lblSaleMan.Text = value.Length > 6 ? value.Substring(0, 6) + "..." : value;
                    }
                }
            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        private void btnToken_Click(object sender, EventArgs e)
        {
            using (FrmGiftToken frmgifttoken = new Pub.FrmGiftToken())
            {
                isListen = false;
                // A failed authorization returns inside the using block, so the gift-token form is
                // disposed without being shown.
                bool b = Pub.AuthOper.Authorized("AY");
                if (!b)
                {
                    return;
                }
                frmgifttoken.ShowDialog();
            }
        }
    }
}
