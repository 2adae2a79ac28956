/*
 * Runs the sale screen of the main form. Picking a row binds its taste and size panels, and a
 * barcode search fills the item panel. The delete and quantity buttons change rows, and the form
 * is cleared between sales. Rows are UserItemFood controls in pnlSaleDetail, with a static list
 * kept beside them, and deletion, reselection and numbering read both. A change to the total label
 * starts a background task that builds a display list from the rows on the UI thread and sends it
 * to the customer display under a shared lock. The title panel's mouse handlers let the user drag
 * the window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using System.Drawing;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Pay;
using System.Data;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Transfer;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmMainMilkTea : Form
    {
        #region 成员变量

        /// <summary>
        /// Rows in the current sale, in the order they were added. Deletion removes from this list
        /// and from the panel together, and the reselection step after a delete walks it from the
        /// end to find the most recent countable row.
        /// </summary>
        public static List<UserItemFood> listUserItemFood = new List<UserItemFood>();
        /// <summary>
        /// Current transaction mode, shared by every instance. GetDisplayItemInfo reads it to
        /// decide the sign of quantities and amounts, and ClearSaleDetail puts it back to xiaoshou
        /// for each new sale.
        /// </summary>
        public static MILELOR.Cloud.POS.Model.SellWay sellWay = MILELOR.Cloud.POS.Model.SellWay.xiaoshou;
        /// <summary>
        /// Set to true by ShowDisplayData() when item pictures are enabled. Nothing in this part of
        /// the class sets it back to false.
        /// </summary>
        private static bool isShowItemPic;
        /// <summary>
        /// Lock taken by ShowItemInfo so that display updates from overlapping background tasks run
        /// one at a time.
        /// </summary>
        public static object obShowAd = new object();

        #endregion

        private void saleItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The clicked row is kept as the current selection, and the taste page goes back
                // to the first page.
                paenEx = (UserItemFood)sender;
                TastePage = 1;

                tasteInfos = ((UserItemFood)sender).tasteInfos;

                // When item_flag is "00" no taste choices are bound, and the taste panel is
                // emptied and hidden instead.
                if (((UserItemFood)sender).itemInfo.item_flag != "00")
                    bizTaste.BindTaste(pnlTaste, ((UserItemFood)sender).itemInfo.item_id, false, "01", "", 1, UserItemFood.Style.Taste);
                else
                {
                    pnlTaste.Controls.Clear();
                    pnlTaste.Visible = false;
                }

                // The size panel is rebuilt only for rows whose itemcs_flag is "0". For other rows
                // it keeps whatever the previous selection left in it.
                if (((UserItemFood)sender).itemInfo.itemcs_flag == "0")
                {
                    pnlSize.Controls.Clear();
                    pnlSize.Visible = false;
                    // The panel is hidden before the lookup, so it only shows again when at least
                    // one size item comes back.
                    List<bi_item> listSizeItem = bizItemSize.GetItemSizeLst(((UserItemFood)sender).itemInfo.item_id);
                    if (listSizeItem != null && listSizeItem.Count > 0)
                    {
                        pnlSize.Visible = true;
                        bizItemSize.BindItemSize(pnlSize, listSizeItem);
                    }
                    else
                    {
                        pnlSize.Visible = false;
                    }
                }

                lblMsg.Text = string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", ((UserItemFood)sender).itemInfo.item_name, ((UserItemFood)sender).itemInfo.item_barcode, ((UserItemFood)sender).sale_prc.ToString("F2"));
                lblMsg.Update();

                // operateFlag carries a pending mode. Clicking a row while in taste or change mode
                // runs that button's handler straight away for the new selection.
                if (operateFlag == "taste")
                {
                    btnTaste_Click(null, null);
                }
                else if (operateFlag == "change")
                {
                    btnChange_Click(null, null);
                }

                // When this setting is "1", the label shows the salesperson stored on the clicked
                // row.
                string PosMustInputToItem = BizSystem.GetValue("PosMustInputToItem", false);
                if (PosMustInputToItem == "1")
                {
                    lblSaleMan.Text = (((UserItemFood)sender).SaleManName);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        public void saleItem_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 打开客显窗口
        /// </summary>
        private void ShowDisplayData()
        {
            // The customer display form is only created when the setup enables it. Otherwise
            // frmdisplay stays null, and the other overload then does nothing.
            if (SysPara.Instance.setupOpSet.IsUserDis)
            {
                //客显打开框体
                frmdisplay = new FrmDisplay();
                frmdisplay.Show();
            }
            if (SysPara.Instance.setupOpSet.IsShowItemPic)
            {
                isShowItemPic = true;
            }
        }

        /// <summary>
        /// 商品详细信息显示
        /// </summary>
        /// <param name="itemid"></param>
        /// <param name="itemname"></param>
        /// <param name="price"></param>
        /// <param name="qnty"></param>
        /// <param name="sumAmt"></param>
        /// <param name="vipno"></param>
        /// <param name="vip_integral"></param>
        private void ShowDisplayData(int itemid, string itemname, string price, string qnty, string sumAmt, string vipno = "", string vip_integral = "")
        {
            // Only itemid is used here, and only when the display form exists and item pictures
            // are on. The other parameters are accepted but not read.
            try
            {
                if (frmdisplay != null)
                {
                    if (isShowItemPic)
                    {
                        frmdisplay.SetItemImg(itemid.ToStringEx());
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        private void lblTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The display update runs on a pool thread so that changing the total does not
                // block the UI. Each text change starts its own task.
                new Task(() =>
                {
                    ShowItemInfo();
                }).Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }
        private void ShowItemInfo()
        {
            try
            {
                // The lock covers both building the list and sending it, so two tasks cannot
                // interleave their output to the display.
                Monitor.Enter(obShowAd);
                List<MILELOR.Cloud.POS.Model.DisplayItemInfo> itemLst = GetItemLst();
                ShowDisplay.ShowDisplayItem(itemLst, uTotalAmt.sale_amt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
            finally
            {
                Monitor.Exit(obShowAd);
            }
        }

        #region  移动主窗体
        private void pnlTitle2_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left == e.Button)
            {
                // isLeft marks that a drag began on the title panel. MouseMove ignores left-button
                // moves that started somewhere else.
                isLeft = true;
                Point position = this.PointToScreen(e.Location);
                //取出鼠标所在位置距离form的偏移量
                offset = new Point(position.X - this.Left, position.Y - this.Top);
            }
        }

        private void pnlTitle2_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left == e.Button)
            {
                if (isLeft)
                {
                    //判断form移动范围不超越屏幕
                    Point pt = Control.MousePosition;
                    // The new top-left corner is the cursor position minus the offset saved on
                    // mouse down. For example, a cursor at (500,300) with offset (40,10) moves the
                    // form to (460,290).
                    int left = pt.X - offset.X;
                    int top = pt.Y - offset.Y;
                    // Only the left and top edges are clamped, at 0. A cursor at (20,5) with
                    // offset (40,10) gives (-20,-5), which becomes (0,0).
                    left = left < 0 ? 0 : left;
                    top = top < 0 ? 0 : top;
                    this.Location = new Point(left, top);
                }
            }
        }

        private void pnlTitle2_MouseUp(object sender, MouseEventArgs e)
        {
            isLeft = false;
        }

        #endregion

        /// <summary>
        /// 根据商品列表
        /// </summary>      
        /// <returns></returns>
        private List<MILELOR.Cloud.POS.Model.DisplayItemInfo> GetItemLst()
        {
            List<MILELOR.Cloud.POS.Model.DisplayItemInfo> itemLst = new List<MILELOR.Cloud.POS.Model.DisplayItemInfo>();
            // The method is called from ShowItemInfo on a background task, so the control walk is
            // marshalled to the UI thread with Invoke. Invoke blocks until the walk finishes, so
            // itemLst is complete when it is returned.
            if (pnlSaleDetail.InvokeRequired)
            {
                pnlSaleDetail.Invoke(new ThreadStart(() =>
                {
                    foreach (Control ctl in pnlSaleDetail.Controls)
                    {
                        if (ctl is UserItemFood)
                        {
                            // Each row is inserted at the front, so the list comes out in reverse
                            // of the panel's control order. Controls X, Y, Z give Z, Y, X.
                            itemLst.Insert(0, GetDisplayItemInfo((UserItemFood)ctl));
                        }
                    }
                }));
            }
            else
            {
                foreach (Control ctl in pnlSaleDetail.Controls)
                {
                    if (ctl is UserItemFood)
                    {
                        itemLst.Insert(0, GetDisplayItemInfo((UserItemFood)ctl));
                    }
                }
            }
            return itemLst;
        }

        private MILELOR.Cloud.POS.Model.DisplayItemInfo GetDisplayItemInfo(UserItemFood tmp)
        {
            MILELOR.Cloud.POS.Model.DisplayItemInfo dii = new MILELOR.Cloud.POS.Model.DisplayItemInfo();
            dii.sort = tmp.Order;
            dii.itemName = tmp.itemInfo.item_name;
            dii.itemPrc = tmp.sale_prc.ToString("0.00");
            dii.itemOrg = tmp.org_prc.ToString("0.00");
            dii.itemUnit = tmp.unit;
            // In return mode (tuihuo) both values are written as absolute values with a leading
            // minus. A stored quantity of 2 or -2 shows as "-2.000" either way.
            if (sellWay != MILELOR.Cloud.POS.Model.SellWay.tuihuo)
            {
                // Quantities use three decimal places, while prices and amounts use two.
                dii.itemQty = tmp.item_qty.ToString("0.000");
                dii.itemAmt = tmp.sale_amt.ToString("0.00");
            }
            else
            {
                dii.itemQty = "-" + Math.Abs(tmp.item_qty).ToString("0.000");
                dii.itemAmt = "-" + Math.Abs(tmp.sale_amt).ToString("0.00");
            }
            return dii;
        }

        /// <summary>
        /// 搜索商品
        /// </summary>
        /// <param name="sechkey">商品关键字 </param>
        /// <param name="price">价格</param>
        /// <param name="qtype">查询方式: 0:模糊查询; 1:精确查询</param>
        private void SechItem(string sechkey, decimal price = 0, int qtype = 0)
        {
            // Any qtype other than 1 falls back to a fuzzy search.
            try
            {
                //查询方式:0,模糊查询;1.精确查询
                if (qtype == 1)
                    queryType = MILELOR.Cloud.POS.Model.QueryType.Accuracy;
                else
                    queryType = MILELOR.Cloud.POS.Model.QueryType.Fuzzy;

                #region 特殊编码处理

                // These settings are read again on every search, so a change takes effect with the
                // next scan. An empty setting falls back to the fixed default on the following
                // lines.
                string elescalageStart = BizSystem.GetValue("elescalageStart", false);
                string elenumStart = BizSystem.GetValue("elenumStart", false);
                string elebarCodeType = BizSystem.GetValue("elebarCodeType", false);
                // This first value is overwritten once elebarCodeType has its default, so an empty
                // setting still yields a number.
                int intelebarCodeType = Utils.ToIntEx(BizSystem.GetValue("elebarCodeType", false));
                int intelescalageQty = Utils.ToIntEx(BizSystem.GetValue("elescalageQty", false));

                if (string.IsNullOrEmpty(elescalageStart)) { elescalageStart = "22"; }
                if (string.IsNullOrEmpty(elenumStart)) { elenumStart = "25"; }
                if (string.IsNullOrEmpty(elebarCodeType)) { elebarCodeType = "02"; }
                intelebarCodeType = Utils.ToIntEx(elebarCodeType);

                #region 搜索商品

                // Each new search starts from the first page of results.
                indexPage = 1;
                bool isWightCode = false;
                decimal? numamt = 0;
                string qtyOrAmt = string.Empty;

                if (string.IsNullOrEmpty(sechkey))
                {
                    lblMsg.Text = "没有输入搜索关键字";
                    return;
                }

                qtyOrAmt = "amt";
                // A code is treated as a scale code only when it is exactly 13 characters long and
                // starts with one of the two configured prefixes. Any other key is searched as
                // typed.
                if (sechkey.Length == 13 && (sechkey.StartsWith(elescalageStart) || sechkey.StartsWith(elenumStart)))
                {
                    // For a scale code, the 5 characters from index 2 become the search key, and
                    // the 5 characters from index 7 carry the value. For "2212345006789" the key
                    // is "12345", the value text is "00678", and the last character is not used.
                    isWightCode = true;

                    //取条码
                    string itembarCode = sechkey.Substring(2, 5);
                    //取数量或金额
                    string tempAmt = sechkey.Substring(sechkey.Length - 6, 5);
                    // With type "07" the value text is converted using elescalageQty and passed on
                    // as a quantity. Every other type converts it using the type's own integer
                    // value and passes it on as an amount.
                    if (elebarCodeType == "07")
                    {

                        numamt = UtilityHandler.ToDecimalOfStr(tempAmt, intelescalageQty);
                        qtyOrAmt = "qty";
                    }
                    else
                    {
                        numamt = UtilityHandler.ToDecimalOfStr(tempAmt, intelebarCodeType);
                        qtyOrAmt = "amt";
                    }
                    //取出条码
                    sechkey = itembarCode;
                }
                // The search parameters keep the shortened key for scale codes, so the item panel
                // looks up the embedded item code and not the full scan.
                itemParam = new bi_itemparam
                {
                    pageIndex = indexPage,
                    sechkey = sechkey,
                    queryType = queryType
                };
                itemInfo.BindItemDataFood(pnlItemInfo, itemParam, price, numamt, qtyOrAmt, false, 0);
                // A single match is added to the sale straight away. The third argument is true
                // only for ordinary codes, because scale codes already carry their quantity or
                // amount in numamt.
                if (((Control)pnlItemInfo).Controls.Count == 1)
                {
                    itemInfo_ItemInfoChange(((Control)pnlItemInfo).Controls[0], null, !isWightCode, false);
                }
                else if (((Control)pnlItemInfo).Controls.Count == 0 && sechkey != "000000")
                {
                    if (isWightCode)
                    {
                        MessageBoxEx.Show(this, "没有此商品", true);
                        return;
                    }
                    string canSellNoCodeItem = BizSystem.GetValue("CanSellNoCodeItem", false);
                }
                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 搜索商品
        /// </summary>
        /// <param name="listSechKey">商品关键字 </param>
        /// <param name="price">价格</param>
        /// <param name="qtype">查询方式</param>
        private void SechItem1(List<string> listSechKey, decimal price = 0, int qtype = 0)
        {
            try
            {
                foreach (string tmp in listSechKey)
                {
                    // Each key is handled like a SechItem call, except that the search is always
                    // exact.
                    string sechkey = tmp;
                    queryType = MILELOR.Cloud.POS.Model.QueryType.Accuracy;

                    #region 特殊编码处理

                    string elescalageStart = BizSystem.GetValue("elescalageStart", false);
                    string elenumStart = BizSystem.GetValue("elenumStart", false);
                    string elebarCodeType = BizSystem.GetValue("elebarCodeType", false);
                    int intelebarCodeType = Utils.ToIntEx(BizSystem.GetValue("elebarCodeType", false));
                    int intelescalageQty = Utils.ToIntEx(BizSystem.GetValue("elescalageQty", false));

                    if (string.IsNullOrEmpty(elescalageStart)) { elescalageStart = "22"; }
                    if (string.IsNullOrEmpty(elenumStart)) { elenumStart = "25"; }
                    if (string.IsNullOrEmpty(elebarCodeType)) { elebarCodeType = "02"; }
                    intelebarCodeType = Utils.ToIntEx(elebarCodeType);

                    #region 搜索商品

                    indexPage = 1;
                    bool isWightCode = false;
                    decimal? numamt = 0;
                    string qtyOrAmt = string.Empty;

                    // An empty key, or a scale code with no match, returns from the whole method,
                    // so any keys after it in the list are not processed. An exception also ends
                    // the loop through the outer catch.
                    if (string.IsNullOrEmpty(sechkey))
                    {
                        lblMsg.Text = "没有输入搜索关键字";
                        return;
                    }

                    qtyOrAmt = "amt";
                    // Scale codes are split the same way as in SechItem: 5 characters from index 2
                    // become the key, and 5 from index 7 carry the quantity or amount.
                    if (sechkey.Length == 13 && (sechkey.StartsWith(elescalageStart) || sechkey.StartsWith(elenumStart)))
                    {
                        isWightCode = true;

                        //取条码
                        string itembarCode = sechkey.Substring(2, 5);
                        //取数量或金额
                        string tempAmt = sechkey.Substring(sechkey.Length - 6, 5);
                        if (elebarCodeType == "07")
                        {

                            numamt = UtilityHandler.ToDecimalOfStr(tempAmt, intelescalageQty);
                            qtyOrAmt = "qty";
                        }
                        else
                        {
                            numamt = UtilityHandler.ToDecimalOfStr(tempAmt, intelebarCodeType);
                            qtyOrAmt = "amt";
                        }
                        //取出条码
                        sechkey = itembarCode;
                    }
                    itemParam = new bi_itemparam
                    {
                        pageIndex = indexPage,
                        sechkey = sechkey,
                        queryType = queryType
                    };
                    itemInfo.BindItemDataFood(pnlItemInfo, itemParam, price, numamt, qtyOrAmt, false, 0);
                    if (((Control)pnlItemInfo).Controls.Count == 1)
                    {
                        itemInfo_ItemInfoChange(((Control)pnlItemInfo).Controls[0], null, !isWightCode, false);
                    }
                    else if (((Control)pnlItemInfo).Controls.Count == 0 && sechkey != "000000")
                    {
                        if (isWightCode)
                        {
                            MessageBoxEx.Show(this, "没有此商品", true);
                            return;
                        }
                        string canSellNoCodeItem = BizSystem.GetValue("CanSellNoCodeItem", false);
                    }
                    #endregion
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        #region  公共操作
        private void pnlClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region  商品编码

        /// <summary>
        /// Starts a new sale. The sheet number is requested on a background task, so this method
        /// returns before sheetNo and the label are updated.
        /// </summary>
        private void ResetSale()
        {
            try
            {
                GetSaleSheetNo();
                ClearSaleDetail();

                // The static row list is cleared here, after ClearSaleDetail has removed the panel
                // controls, so the list and the panel are both empty again.
                listUserItemFood.Clear();
                pnlSize.Controls.Clear();
                pnlTaste.Controls.Clear();
                pnlSize.Visible = false;
                pnlTaste.Visible = false;

                // The customer display is sent an empty item list with a zero total and no member
                // information.
                ShowDisplay.ShowDisplayItem(null, "0.00");
                ShowDisplay.ShowDisVipInfo(null);
                // The exercise-pay flag is evaluated again for every new sale.
                SysPara.IsExercisePay = BizSysExeplan.IsExercisePay();
                pnlSaleDetail.Refresh();
                pnlPage.Visible = false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 获取小票号
        /// </summary>
        private void GetSaleSheetNo()
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // sheetNo and sLongSheetNo are written from the task thread. A failure is only
                    // logged, and both keep their previous values.
                    sheetNo = BizCommon.GetSheetNo(out sLongSheetNo);
                    this.lblSheetNo.SetText(sLongSheetNo);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(MethodBase.GetCurrentMethod().DeclaringType, ex);
                }
            });
        }

        /// <summary>
        /// 清空销售单
        /// </summary>
        private void ClearSaleDetail()
        {
            try
            {
                pnlSaleDetail.Controls.Clear();
                dPaidTotal = 0;
                lblMsg.Text = string.Empty;
                // The chained assignment sets the quantity label, the total, the receipt and the
                // change label to "0.00" together.
                this.lblQnty.Text = this.uTotalAmt.sale_amt =
                    this.uReceipt.sale_amt = this.lblChange.Text = "0.00";
                tmpAmt = 0;
                sellWay = MILELOR.Cloud.POS.Model.SellWay.xiaoshou;
                vipType = string.Empty;
                this.lblVipNo.Text = this.lblVipName.Text = string.Empty;
                isIntegral = false;
                this.lblStore.Text = this.lblIntegral.Text = "0.00";
                vipInfo = null;

                this.isVipPay = true;
                this.isVipZC = true;

                Device.Display.SendDis(new display_info { disCmd = DisCmd.costDis });
                saleDate = DateTimeEx.GetNowLongDate;

                // When the date text has three space-separated parts, only the first and third are
                // kept. For "a b c" the result is "a c", and any other shape is used unchanged.
                string[] date = saleDate.Split(' ');
                //销售日期赋值
                if (date.Length == 3)
                {
                    saleDate = date[0] + " " + date[2];
                }

                //清空销售凭证
                pays = new List<pos_pay>();
                lblRemark.Text = string.Empty;
                remarks = null;

                //免费积分
                FreeAmt = 0;
                otherAmt = 0;
                //导购员
                saleMan = string.Empty;
                lblSaleMan.Text = string.Empty;

                this.lblOrder.Text = "销售单";
                this.lblOrder.ForeColor = Color.Black;

                deskNo = string.Empty;

                #region  菜品

                pnlSize.Controls.Clear();
                pnlTaste.Controls.Clear();
                pnlSize.Visible = false;
                pnlTaste.Visible = false;

                #endregion

                thisPayAmt = 0;
                yfPayAmt = 0;

                // dPaidTotal was already zeroed above. This line repeats it and resets dQnty as
                // well.
                dPaidTotal = dQnty = 0;

                changeZC = 0;
                isSync = true;

                tokenList = new List<string>();

                // After clearing, the main form view is shown again.
                ShowFrom(ShowWindow.MainForm);
                memo = string.Empty;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 删除选中商品
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            string sItemBarcode = string.Empty;
            try
            {
                // Deleting a row needs authorization "AN". If that is refused, nothing changes,
                // including the memo and the panels.
                bool pDelete = AuthOper.Authorized("AN");
                if (!pDelete) { return; }
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (item is UserItemFood)
                    {
                        //获取当前选中商品的唯一键
                        if (((UserItemFood)item).Checked)
                        {
                            // PrimaryId links the rows of one set. An empty PrimaryId means a
                            // standalone row, which is removed here directly.
                            sItemBarcode = ((UserItemFood)item).PrimaryId;
                            if (!string.IsNullOrWhiteSpace(sItemBarcode))
                            {
                                // A checked set row that is not the primary one cannot be deleted
                                // alone. The handler returns before anything is removed or
                                // reselected.
                                if (!((UserItemFood)item).itemInfo.isPrimary)
                                {
                                    MessageBoxEx.Show(this, "套菜明细不能单独删除！", "", false);
                                    sItemBarcode = string.Empty;
                                    return;
                                }
                            }
                            else
                            {
                                //移除选中按钮
                                pnlSaleDetail.Controls.Remove(item);
                                //集合中移除数据
                                listUserItemFood.Remove((UserItemFood)item);
                                // The quantity totals are updated for the standalone row that was
                                // just removed. Set deletion goes through DelItem instead.
                                ChangeQty((UserItemFood)item);

                                //添加日志
                                string operateInfo = string.Format("货号：{0}", ((UserItemFood)item).itemInfo.item_subno);
                                BizLog.AddLog(new pos_log
                                {
                                    oper_type = Utils.ToStringEx(6),
                                    item_id = ((UserItemFood)item).itemInfo.item_id,
                                    sheet_no = sheetNo,
                                    oper_txt = operateInfo
                                });
                            }
                            // Only the first checked row is acted on.
                            break;
                        }
                    }
                }
                // For a primary set row, the loop only records its PrimaryId. Every row sharing
                // that id, the primary row included, is then removed by DelItem.
                if (!string.IsNullOrWhiteSpace(sItemBarcode)) { DelItem(sItemBarcode); }

                memo = string.Empty;
                remarks = null;
                lblRemark.Text = memo;
                pnlSize.Controls.Clear();
                pnlTaste.Controls.Clear();
                // Index Count-1-i walks the list from the newest row back. The first row with
                // itemcs_flag "0", or a primary row with flag "1", becomes the new selection, and
                // its taste and size panels are rebound.
                for (int i = 0; i < listUserItemFood.Count; i++)
                {
                    if (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "0"
                        || (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "1"
                        && listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.isPrimary))
                    {
                        listUserItemFood[listUserItemFood.Count - 1 - i].Checked = true;
                        if (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.item_flag != "00")
                            bizTaste.BindTaste(pnlTaste, listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.item_id, false, "01", "", 1, UserItemFood.Style.Taste);

                        if (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "0")
                        {
                            List<bi_item> listSizeItem = bizItemSize.GetItemSizeLst(listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.item_id);
                            if (listSizeItem != null && listSizeItem.Count > 0)
                            {
                                pnlSize.Visible = true;
                                bizItemSize.BindItemSize(pnlSize, listSizeItem);
                            }
                            else
                            {
                                pnlSize.Visible = false;
                            }
                        }
                        // The page panel is shown when the rows, at the height of the first panel
                        // control, would be taller than the sale panel.
                        if (listUserItemFood.Count * ((UserItemFood)pnlSaleDetail.Controls[0]).Height > pnlSaleDetail.Height)
                        {
                            pnlPage.Visible = true;
                        }
                        else
                        {
                            pnlPage.Visible = false;
                        }
                        break;
                    }
                }
                // After the delete, the rows are numbered again, the buttons are updated, and the
                // totals are recalculated from the remaining rows.
                OderbySort();

                SetUpButton();
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);

                MessageBoxEx.Show(this, ex.Message, "", false);
            }
        }

        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="primaryId">套菜主键</param>
        private void DelItem(string primaryId)
        {
            // Removes every row whose PrimaryId matches and logs each removal with operation type
            // 6.
            bool isok = false;
            foreach (Control item in pnlSaleDetail.Controls)
            {
                if (item is UserItemFood)
                {
                    if (((UserItemFood)item).PrimaryId == primaryId)
                    {
                        isok = true;
                        //移除选中按钮
                        pnlSaleDetail.Controls.Remove(item);
                        //集合中移除数据
                        listUserItemFood.Remove((UserItemFood)item);

                        //添加日志
                        string operateInfo = string.Format("货号：{0}", ((UserItemFood)item).itemInfo.item_subno);
                        BizLog.AddLog(new pos_log
                        {
                            oper_type = Utils.ToStringEx(6),
                            item_id = ((UserItemFood)item).itemInfo.item_id,
                            sheet_no = sheetNo,
                            oper_txt = operateInfo
                        });
                        pnlSaleDetail.Update();
                    }
                }
            }
            // After any removal the whole scan runs again. Recursion stops only when a full pass
            // finds no matching row, so the result does not depend on how the enumeration behaves
            // while rows are removed.
            if (isok) DelItem(primaryId);
        }

        /// <summary>
        /// 设置销售面板显示
        /// </summary>
        private void SetSalePage()
        {
            // i tracks the index of the current control, because the foreach variable is not used.
            int i = 0, k = 0;
            try
            {
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    // Each control is checked in turn, and k makes the
                    // change happen at most once.
                    if (!pnlSaleDetail.Controls[i].Visible && k == 0)
                    {
                        pnlSaleDetail.Controls[i].Visible = true;
                        k++;
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 按输入商品重排序号
        /// </summary>
        private void OderbySort()
        {
            // OrderTotal comes from the static list. Each control then gets OrderTotal minus the
            // number of counted rows before it. Rows A and B give 2 and 1, and a set detail row
            // shares the number of the next counted row.
            int OrderTotal = GetOrderCount();
            int t = 0;

            for (int i = 0; i < pnlSaleDetail.Controls.Count; i++)
            {
                if (pnlSaleDetail.Controls[i] is UserItemFood)
                {
                    ((UserItemFood)pnlSaleDetail.Controls[i]).Order = OrderTotal - t;
                }
                // Only rows with itemcs_flag "0", or primary rows with flag "1", advance the
                // counter. Set detail rows therefore do not take up their own number.
                if (((UserItemFood)pnlSaleDetail.Controls[i]).itemInfo.itemcs_flag == "0"
                    || (((UserItemFood)pnlSaleDetail.Controls[i]).itemInfo.itemcs_flag == "1"
                    && ((UserItemFood)pnlSaleDetail.Controls[i]).itemInfo.isPrimary)) t++;
            }
        }

        /// <summary>
        /// 获取菜单序号
        /// </summary>
        /// <returns></returns>
        private int GetOrderCount()
        {
            int ordercount = 0;
            // Counts rows under the same rule that OderbySort uses to advance its counter, so the
            // first counted control gets the highest number.
            foreach (UserItemFood item in listUserItemFood)
            {
                if (item.itemInfo.itemcs_flag == "0"
                    || (item.itemInfo.itemcs_flag == "1"
                    && item.itemInfo.isPrimary))
                {
                    ordercount++;
                }
            }
            return ordercount;
        }

        #endregion

        #region  交易模式

        /// <summary>
        /// 是否销售状态
        /// </summary>
        /// <returns></returns>
        private bool isSale()
        {
            try
            {
                // A sale is in progress as soon as the panel holds at least one row control. An
                // error while checking is logged and counts as no sale.
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (item is UserItemFood) return true;
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmMainMilkTea), ex); }
            return false;
        }

        /// <summary>
        /// 商品数量加1
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string strRes = string.Empty;
            try
            {
                // The "+" mode with a value of 0 asks ChangeQty to add one to the selected row.
                ChangeQty("+", 0);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 商品数量减1
        /// </summary>
        private void btnSub_Click(object sender, EventArgs e)
        {
            // Reducing a quantity needs authorization "A0", which is checked before anything else.
            // Increasing it does not.
            bool isAuth = AuthOper.Authorized("A0");
            if (!isAuth)
            { return; }
            string strRes = string.Empty;
            try
            {
                ChangeQty("-", 0);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 商品修改数量
        /// </summary>
        private void btnQty_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (item is UserItemFood)
                    {
                        //获取当前选中商品的唯一键
                        if (((UserItemFood)item).Checked)
                        {
                            // As with delete, a checked set row that is not primary blocks the
                            // edit before the input dialog opens.
                            if (!((UserItemFood)item).itemInfo.isPrimary)
                            {
                                MessageBoxEx.Show(this, "套菜明细不能单独修改数量！", "", false);
                                return;
                            }
                        }
                    }
                }
                using (FrmItemEdit frmEdit = new FrmItemEdit(OperType.Edit))
                {
                    frmEdit.TopMost = true;
                    frmEdit.StartPosition = FormStartPosition.CenterScreen;
                    // Only a Yes result applies the value. Cancelling, or entering a value equal
                    // to zero, leaves the row unchanged.
                    if (frmEdit.ShowDialog() == DialogResult.Yes)
                    {
                        if (frmEdit.Result.ToDecimal() == 0) return;
                        ChangeQty("edit", frmEdit.Result);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        #endregion
    }
}
