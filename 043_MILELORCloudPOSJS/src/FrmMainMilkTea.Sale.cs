using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.CaiYang;
using MILELOR.Cloud.POS.Pay.CMBC;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Pay;
using MILELOR.Pay.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.JS
{
    /// <summary>
    /// The sale core of 043's milk-tea sale screen, which its three files call and hold in no file:
    /// 043's FrmMainMilkTea is the fork of 019's (the same screen in another namespace, so the two
    /// parts can't share one copy), and these are 019's FrmMainMilkTea members that 043's files
    /// lack, as 019 has them: adding, changing and totalling the dish lines, the sale's master,
    /// lines and pays, printing and the cash box, the start (LoadComponent) and the handlers its
    /// designer half wires.
    /// </summary>
    public partial class FrmMainMilkTea : Form
    {
        // The fields 019's FrmMainMilkTea declares for these members, which 043's files declare in
        // no file: the dish lines, the customer-display lock and picture flag, the member balance
        // in the change, the pay display and the screen timer.
        public static List<UserItemFood> listUserItemFood = new List<UserItemFood>();
        private static bool isShowItemPic;
        public static object obShowAd = new object();
        private decimal changeZC = decimal.Zero;
        private bool isVipZC = true;
        private System.Windows.Forms.Timer timerShow = new System.Windows.Forms.Timer();
        private PanelEx panlPayDisplay;
        private LabelEx lblGiveChange;
        private LabelEx lblAccepted;
        private LabelEx lblReceivable;

        private void btnSaveSale_Click(object sender, EventArgs e)
        {
            try
            {
                // Holding an order needs an open shift, is refused during returns, and then needs
                // permission AC.
                if (String.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，不能挂单！", "", false);
                    return;
                }
                if (sellWay == SellWay.TheSaleRetWay)
                {
                    MessageBoxEx.Show("退货时不能挂单！", "", false);
                    return;
                }
                bool r = AuthOper.Authorized("AC");
                if (!r)
                {
                    return;
                }
                // The button state is checked after permission is granted, so a disabled button
                // still prompts for authorization.
                if (!btnSaveSale.Enabled) return;
                // When there is a current sale, this button holds it. When there is none, it opens
                // the held-order list to recall one.
                if (isSale())
                {
                    string posInFetchInputNo = BizSystem.GetValue("posInFetchInputNo");
                    // With posInFetchInputNo "1", the user types a hold number. Cancelling or
                    // entering an empty number saves nothing.
                    if (posInFetchInputNo == "1")
                    {
                        using (FrmFatchSheetNo f = new FrmFatchSheetNo())
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                if (!string.IsNullOrEmpty(f.sheet_no))
                                {
                                    SaveFatchSheet(f.sheet_no);
                                }
                            }
                        }
                    }
                    else
                    {
                        SaveFatchSheet("");
                    }
                }
                else
                {
                    using (FrmFetchSale frm = new FrmFetchSale())
                    {
                        frm.SetFetchSale += new Action<List<bi_item>, string, vip_infoResult, string, string, string>(frm_SetFetchSale);

                        System.Drawing.Point location;
                        location = default(System.Drawing.Point);
                        System.Drawing.Rectangle screen = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                        // The recall window is placed manually at the center of the primary
                        // screen.
                        location.X = screen.Width / 2 - frm.Width / 2;
                        location.Y = screen.Height / 2 - frm.Height / 2;
                        frm.Location = location;

                        frm.TopMost = true;
                        frm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;  //开启固定坐标  设置设备最大兼容
                        if (frm.ShowDialog() == DialogResult.OK)
                        {

                        }
                    }
                    //设置焦点
                    for (int i = 0; i < listUserItemFood.Count; i++)
                    {
                        //从后往前拿对象
                        if (listUserItemFood[(listUserItemFood.Count - 1) - i].itemInfo.itemcs_flag == "0"
                            || listUserItemFood[(listUserItemFood.Count - 1) - i].itemInfo.itemcs_flag == "1" && listUserItemFood[(listUserItemFood.Count - 1) - i].itemInfo.isPrimary)
                        {
                            listUserItemFood[(listUserItemFood.Count - 1) - i].Checked = true;
                            // Tastes are bound unless item_flag is "00". Sizes are looked up only
                            // for single items.
                            if (listUserItemFood[(listUserItemFood.Count - 1) - i].itemInfo.item_flag != "00")
                                bizTaste.BindTaste(this.pnlTaste, listUserItemFood[(listUserItemFood.Count - 1) - i].itemInfo.item_id
                                    , false, "01", "", 1, UserItemFood.Style.Menu);
                            if (listUserItemFood[(listUserItemFood.Count - 1) - i].itemInfo.itemcs_flag == "0")
                            {
                                List<bi_item> lstitem_size = bizItemSize.GetItemSizeLst(listUserItemFood[(listUserItemFood.Count - 1) - i].itemInfo.item_id);
                                if (lstitem_size != null && lstitem_size.Count > 0)
                                {
                                    this.pnlSize.Visible = true;
                                    bizItemSize.BindItemSize(this.pnlSize, lstitem_size);
                                }
                                else
                                {
                                    this.pnlSize.Visible = false;
                                }
                            }
                            // Paging shows when the rows' total height exceeds the panel. The
                            // height used is that of the first control in the panel.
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
                }
            }
            catch (Exception ex) { Log.WriteDebug(typeof(FrmMainMilkTea), ex); }

        }

        /// <summary>
        /// 保存挂单
        /// </summary>
        private void SaveFatchSheet(string fetch_sheetNo = "")
        {
            try
            {
                if (string.IsNullOrEmpty(fetch_sheetNo))
                {
                    fetch_sheetNo = BizCommon.GetFetchSheetNo();
                }
                decimal realAmt = Utils.ToDecimal(uTotalAmt.sale_amt);
                string vip_no = lblVipNo.Text;

                List<pos_detailtaste> posTastes = null;
                List<pos_detail> posdetailInfoList = GetSaleDetail(ref posTastes);
                foreach (pos_detail item in posdetailInfoList)
                {
                    item.sheet_no = fetch_sheetNo;
                    if (item.detailcss != null && item.detailcss.Count > 0)
                    {
                        for (int i = 0; i < item.detailcss.Count; i++)
                        {
                            item.detailcss[i].sheet_no = fetch_sheetNo;
                        }
                    }
                }
                // posTastes is filled by GetSaleDetail through ref; the loop relies on it not
                // being null afterwards.
                for (int i = 0; i < posTastes.Count; i++)
                {
                    posTastes[i].sheet_no = fetch_sheetNo;
                }
                // An empty sale is not held, but the fetch number has already been taken by this
                // point.
                if (posdetailInfoList.Count == 0) return;
                string errMsg = string.Empty;

                pos_master posMaster = new pos_master
                {
                    appr_flag = "0",
                    branch_no = SysPara.StockNo,
                    deal_no = SysPara.DealNo,
                    jh_no = SysPara.Jh,
                    ml_amt = 0,
                    oper_id = SysPara.operId,
                    oper_txt = DateTimeEx.GetNowDate,
                    oper_date = DateTimeEx.GetNowLongDate,
                    pay_amt = realAmt,
                    sheet_no = fetch_sheetNo,
                    softid = Utils.ToStringEx(SysPara.softid),
                    vip_no = string.Format("{0}:{1}:{2}:{3}:{4}", vip_no, vipType, isIntegral ? "1" : "0", lblStore.Text, lblIntegral.Text),
                    org_amt = realAmt,
                    sheet_type = Utils.ToStringEx(21),
                    pos_memo = memo.TrimEnd(';'),
                    desk_no = deskNo
                };
                // An empty setting counts the same as "1": the held order keeps the current sale
                // number as its original sheet, and the sale number is advanced afterwards.
                // Otherwise a separate held-order number is issued.
                string isLockOrgSheet = Utils.ToStringEx(BizSystem.GetValue("IsLockOrg_sheet"));
                if (isLockOrgSheet == "1" || string.IsNullOrEmpty(isLockOrgSheet))
                    posMaster.org_sheet = sheetNo;
                else
                    posMaster.org_sheet = BizCommon.GetGDSheetNo();//多单位奶茶挂单新增单号需求

                List<pos_pay> list = new List<pos_pay>();
                Result strErr = bizsale.AddLocal(posMaster, posdetailInfoList, list, posTastes);
                if (strErr.bResult)
                {
                    BizSheetNo bizSheetNo = new BizSheetNo();
                    if (isLockOrgSheet == "1" || string.IsNullOrEmpty(isLockOrgSheet))
                    {
                        string strSheetNoTemp = BizCommon.GetSheetNo(out sLongSheetNo);
                        // The sale number is advanced only while it still equals the one just used
                        // for the held order.
                        if (strSheetNoTemp == sheetNo)
                        {
                            bizSheetNo.AddDateSheetNo();
                            GetSaleSheetNo();
                        }
                        else
                            GetSaleSheetNo();
                    }
                    ClearSaleDetail();
                    // The line list is cleared only after a successful save; on failure the lines
                    // stay so the sale is not lost.
                    listUserItemFood.Clear();
                    strReMark = string.Empty;
                    memo = string.Empty;
                    ShowDisplay.ShowDisplayItem(null, "0.00");
                    ShowDisplay.ShowDisVipInfo(null);
                    //添加挂单记录
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx(9),
                        sheet_no = fetch_sheetNo,
                        oper_txt = "挂单"
                    });
                }
                else
                {
                    MessageBoxEx.Show(this, strErr.errMsg, "",false);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, ex.Message, "",false);
            }
        }

        /// <summary>
        /// 挂单取单设定传递单号
        /// </summary>
        /// <param name="listItem">销售明细</param>
        /// <param name="FetchSaleno">销售单号</param>
        /// <param name="vipObj">会员信息</param>
        /// <param name="sale_man">销售员</param>
        /// <param name="org_sheet">原销售单号</param>
        /// <param name="desk_no">桌号</param>
        private void frm_SetFetchSale(List<bi_item> listItem, string FetchSaleno, vip_infoResult vipObj, string sale_man, string org_sheet, string desk_no)
        {
            try
            {
                TastePage = 1;
                deskNo = desk_no;
                saleMan = sale_man;
                decimal itemQty = 0;
                string isCheckStock = BizSystem.GetValue("IsCheckStock");
                BizSale bizsale = new BizSale();
                if (!String.IsNullOrWhiteSpace(sale_man))
                    lblSaleMan.Text = BizSysOper.GetSaleManName(sale_man);

                // Only a 17-character original sheet number is adopted; any other length keeps the
                // current sheet number and label unchanged.
                if (!String.IsNullOrWhiteSpace(org_sheet) && org_sheet.Length == 17)
                {
                    // When the lock setting is "0", the larger of the local and recalled sheet
                    // numbers wins, so the local counter never moves backwards. Both must parse as
                    // decimals or Convert throws and the whole recall falls to the catch.
                    if (BizSystem.GetValue("IsLockOrg_sheet") == "0")
                    {
                        decimal sheetNoLocal = Convert.ToDecimal(sheetNo);
                        decimal org_sheetNo = Convert.ToDecimal(org_sheet);
                        if (sheetNoLocal >= org_sheetNo)
                            org_sheet = sheetNo;
                        else
                            sheetNo = org_sheet;
                    }
                    else
                    {
                        sheetNo = org_sheet;
                    }
                    // The sheet number is cut into fixed slices to form the long display number;
                    // the slices depend on the 17-character length checked above, so a
                    // different length would misplace or overrun them.
                    string ymd = org_sheet.Substring(0, 4);
                    string mm = org_sheet.Substring(4, 2);
                    string dd = org_sheet.Substring(6, 6);
                    string hh = org_sheet.Substring(12, 5);
                    sLongSheetNo = string.Format("{0}{1}-{2}-{3}", ymd, mm, dd, hh);
                    lblSheetNo.SetText(sLongSheetNo);
                }

                vipInfo = vipObj;
                vipType = vipObj.viptype_no;
                isIntegral = vipObj.is_integral == "1" ? true : false;
                this.Invoke(new ThreadStart(() =>
                {
                    lblVipName.Text = vipObj.vip_name;
                    lblVipNo.Text = vipObj.vip_no;
                    lblIntegral.Text = Utils.ToDecimal(vipObj.vip_integral).ToString("0.00");
                    lblStore.Text = Utils.ToDecimal(vipObj.spare_amt).ToString("0.00");
                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }));
                
                DateTime nowTime = DateTime.Now;
                List<pos_bi_item> needStockList = new List<pos_bi_item>();
                foreach (pos_bi_item item in listItem)
                {
                    // Items go through the server stock check only when stock checking is on, the
                    // item is stock-tracked and the terminal is online; all others are added
                    // straight away.
                    if (isCheckStock == "1" && item.stock_flag == "1" && SysPara.Net)
                    {
                        needStockList.Add(item);
                    }
                    else
                    {
                        this.Invoke(new ThreadStart(() =>
                        {
                            IsReMark(item);
                            UserItemFood itemFoodTemp = new UserItemFood(UserItemFood.Style.MilkTea, item);
                            if (itemFoodTemp.itemInfo.itemcs_flag == "1" && itemFoodTemp.itemInfo.isPrimary) itemFoodTemp.PrimaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");
                            if (AddFetchSaleItem(item, isIntegral, itemFoodTemp.PrimaryId))
                            {
                                memo = item.sale_memo;
                                if (!string.IsNullOrWhiteSpace(memo))
                                {
                                    string[] tempReMark = memo.Split(';');
                                    remarks = new Dictionary<string, string>();
                                    strReMark = string.Empty;
                                    foreach (var temp in tempReMark)
                                    {
                                        // Each remark entry is expected as "key,text" split on its
                                        // last comma. An entry with no comma gives index -1 and
                                        // Substring throws; a repeated key makes Add throw. Either
                                        // one aborts the recall.
                                        int index = temp.LastIndexOf(',');
                                        remarks.Add(temp.Substring(0, index), temp.Substring(index + 1));
                                        strReMark += temp.Substring(index + 1) + ";";
                                    }
                                    lblRemark.Text = strReMark.TrimEnd(';');
                                }
                                //插入子菜
                                if (itemFoodTemp.itemInfo.itemcs_flag == "1" && item.detailcs != null)
                                    AddFetchSaleDetailItem(itemFoodTemp, item.detailcs, isIntegral, string.Empty);
                            }
                        }));
                    }
                }
                // With no item left for the stock check, the held order is deleted here.
                if (needStockList.Count == 0)
                    bizsale.Del(FetchSaleno);
                if (needStockList.Count > 0)
                {
                    StringBuilder str = new StringBuilder();
                    foreach (pos_bi_item temp in needStockList)
                    {
                        str.Append(temp.item_id); str.Append(",");
                    }
                    if (str.Length > 1)
                    {
                        str.Remove(str.Length - 1, 1);
                    }
                    BizStock bizStock = new BizStock();
                    Result rs = bizStock.GetSerStockNums(str.ToString());
                    if (rs.bResult)
                    {
                        List<pos_bi_item> listNO = new List<pos_bi_item>();
                        Dictionary<int?, decimal> dicStock = JsonHelp.ToObject<Dictionary<int?, decimal>>(Utils.ToStringEx(rs.oResult));
                        decimal stockQty;
                        foreach (pos_bi_item itemInfo in needStockList)
                        {
                            stockQty = GetdicStock(dicStock, itemInfo.item_id);
                            itemQty = itemInfo.item_qty;
                            // Quantities in unit "B" are converted to base units before comparing
                            // with stock, e.g. 2 boxes with a factor of 12 need 24 in stock.
                            if (itemInfo.unit_type == "B")
                            {
                                itemQty = itemInfo.item_qty * itemInfo.unit_factor;
                            }
                            if (stockQty >= itemQty)//库存数量大于或者等于销售数量
                            {
                                this.Invoke(new ThreadStart(() =>
                                {
                                    IsReMark(itemInfo);
                                    UserItemFood itemFoodTemp = new UserItemFood(UserItemFood.Style.MilkTea, itemInfo);
                                    if (itemFoodTemp.itemInfo.itemcs_flag == "1" && itemFoodTemp.itemInfo.isPrimary) itemFoodTemp.PrimaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");
                                    if (AddFetchSaleItem(itemInfo, isIntegral, itemFoodTemp.PrimaryId))
                                        dicStock[itemInfo.item_id] -= itemQty;
                                }));
                            }
                            else
                            {
                                itemInfo.stock_qty = stockQty;
                                // Items short of stock keep the available quantity so the dialog
                                // can show it. The held order is deleted only if the user confirms
                                // that dialog, so cancelling leaves it available to recall again.
                                listNO.Add(itemInfo);   //listNO记录库存不足的品种，便于添加新的品种
                            }
                        }
                        if (listNO.Count > 0)
                        {
                            this.Invoke(new ThreadStart(() =>
                            {
                                FrmFetchNoStock frm = new FrmFetchNoStock(listNO);
                                frm.AddItemMain += AddItemBuy;
                                DialogResult result = frm.ShowDialog();
                                if (result == DialogResult.OK)
                                {
                                    bizsale.Del(FetchSaleno);
                                }
                            }));
                        }
                        else
                        {
                            // With every stock-checked item accepted, the held order can be
                            // removed.
                            bizsale.Del(FetchSaleno);
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, rs.errMsg, "",false);
                    }
                }
                //插入挂单取单记录
                BizLog.AddLog(new pos_log
                {
                    oper_type = Utils.ToStringEx(10),
                    sheet_no = FetchSaleno,
                    oper_txt = "取单"
                });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
                MessageBoxEx.Show("取单错误！", "",false);
            }
        }

        /// <summary>
        /// A missing item, an empty map or a null map all give zero stock, which makes the item
        /// count as short rather than fail.
        /// </summary>
        decimal GetdicStock(Dictionary<int?, decimal> dicStock, int item_id)
        {
            decimal stockQty = 0;
            try
            {
                if (dicStock != null && dicStock.Count > 0)
                {
                    stockQty = dicStock[item_id];
                }
            }
            catch
            {
            }
            return stockQty;
        }

        /// <summary>
        /// 无库存取单返回新的商品拼人销售界面
        /// </summary>
        /// <param name="pItem"></param>
        private void AddItemBuy(pos_bi_item pItem)
        {
            IsReMark(pItem);
            UserItemFood itemFoodTemp = new UserItemFood(UserItemFood.Style.MilkTea, pItem);
            if (itemFoodTemp.itemInfo.itemcs_flag == "1" && itemFoodTemp.itemInfo.isPrimary) itemFoodTemp.PrimaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");
            AddFetchSaleItem(pItem, isIntegral, itemFoodTemp.PrimaryId);
        }

        private void IsReMark(pos_bi_item pItem)
        {
            if (!string.IsNullOrEmpty(pItem.sale_memo))
            {
                strReMark = pItem.sale_memo;
            }
        }

        /// <summary>
        /// 将销售品种显示在界面上
        /// </summary>
        /// <param name="item"></param>
        /// <param name="is_Integral">判断此品种在该会员下是否参与积分  主要是整单积分时会用到</param>
        /// <param name="sPrimaryId">主键集合</param>
        private bool AddFetchSaleItem(pos_bi_item item, bool is_Integral, string sPrimaryId, string itemcs = "0")
        {
            try
            {
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;//当在支付界面取单时，用取单回填销售界面
                string unitType = item.unit_type;
                decimal showPrice = 0;//界面显示的商品
                #region 老代码
                string isMoneyRud = BizSystem.GetValue("IsMoneyRudPriceAmt");
                string moneyround = BizSystem.GetValue("moneyround");
                #endregion

                paenEx = new UserItemFood(UserItemFood.Style.MilkTea, item);
                paenEx.PrimaryId = sPrimaryId;

                List<bi_taste> tasteInfos = new List<bi_taste>();
                if (item.detailtaste != null && item.detailtaste.Count > 0)
                {
                    foreach (pos_detailtaste tasteTemp in item.detailtaste)
                    {
                        bi_taste tasteInfo = new bi_taste();
                        tasteInfo.softid = tasteTemp.softid;
                        tasteInfo.taste_no = tasteTemp.taste_no;
                        tasteInfo.taste_name = tasteTemp.taste_name;
                        tasteInfo.taste_sort = tasteTemp.sheet_sort;
                        tasteInfo.taste_type = tasteTemp.taste_type;
                        tasteInfo.qty_dou = tasteTemp.qty_dou;
                        if (tasteTemp.qty_dou == "1" && tasteTemp.isFetch)
                        {
                            // A double-quantity topping on a recalled line is stored as a line
                            // total; dividing by the held quantity gives the per-unit amount, e.g.
                            // 6 over 3 cups gives 2. A zero quantity is treated as 1 to avoid
                            // division by zero.
                            tasteTemp.add_range = tasteTemp.add_range / ((item.gd_qty == 0 ? 1 : item.gd_qty));
                        }
                        tasteInfo.add_range = Utils.ToDecimal(tasteTemp.add_range);
                        tasteInfos.Add(tasteInfo);
                    }
                }
                paenEx.tasteInfos = tasteInfos;
                paenEx.sale_prc = (decimal)item.real_prc;
                paenEx.sale_amt = (decimal)item.real_amt;
                paenEx.SpecSheet = item.spec_sheet;
                paenEx.SpecType = item.spec_type;

                String msgCrew = BizSystem.GetValue("PosMustInputToItem");
                if (msgCrew == "1")
                {
                    paenEx.SaleMan = item.sale_man;
                    paenEx.SaleManName = lblSaleMan.Text = BizSysOper.GetSaleManName(item.sale_man);
                }

                paenEx.is_integral = is_Integral;//是否允许积分
                //子菜取实际数量
                if (itemcs == "1") paenEx.item_qty = item.gd_qty;
                else paenEx.item_qty = item.item_qty;

                paenEx.unit = unitType == "A" ? item.unit_no : item.maxunit_no;
                paenEx.unit_type = unitType;
                paenEx.ButtonLostColor = System.Drawing.Color.FromArgb(242, 233, 230);
                paenEx.ButtonGotColor = System.Drawing.Color.FromArgb(250, 234, 200);
                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Dock = DockStyle.Top;

                paenEx.BorderType = DockStyle.Bottom;
                paenEx.Click += new EventHandler(saleItem_Click);
                paenEx.DoubleClick += new EventHandler(saleItem_DoubleClick);

                listUserItemFood.Add(paenEx);//存放总集合

                // The panel is rebuilt from the full list in reverse order, because Top-docked
                // controls stack with the last added control at the top, so the list keeps its
                // order on screen.
                pnlSaleDetail.Controls.Clear();
                int memocount = 1;
                for (int i = 0; i < listUserItemFood.Count; i++)
                {
                    if (listUserItemFood[i].itemInfo.itemcs_flag == "0" || (listUserItemFood[i].itemInfo.itemcs_flag == "1" && listUserItemFood[i].itemInfo.isPrimary)) { memocount++; }
                    listUserItemFood[i].Checked = false;
                    pnlSaleDetail.Controls.Add(listUserItemFood[listUserItemFood.Count - i - 1]);
                }
                //将选中的定位在最后一个有效品种上
                for (int i = 0; i < listUserItemFood.Count; i++)
                {
                    if (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "0" || (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "1" && listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.isPrimary))
                    {
                        listUserItemFood[listUserItemFood.Count - 1 - i].Checked = true;
                        break;
                    }
                }

                OderbySort();
                SetNextButton();
                lblMsg.Text = string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", item.item_name, item.item_barcode, item.sale_prc.ToString("F2"));
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
            // This always reports success, even after an exception; callers that branch on the
            // result always go ahead.
            return true;
        }

        /// <summary>
        /// 取单将子菜插入
        /// </summary>
        /// <param name="itemFood">销售界面控件</param>
        /// <param name="itemcsList">子菜集合</param>
        /// <param name="isIntegral">是否参与积分</param>
        /// <param name="primaryId">主菜标识</param>
        private void AddFetchSaleDetailItem(UserItemFood itemFood, List<pos_detailcs> itemcsList, bool isIntegral, string primaryId)
        {
            BizItemInfo itemInfo = new BizItemInfo();
            try
            {
                // Sub-items are linked to the main item by PrimaryId. A main item without one gets
                // a new id, so all its sub-items share it.
                if (string.IsNullOrWhiteSpace(itemFood.PrimaryId))
                {
                    primaryId = Guid.NewGuid().ToString().Replace("-", "");
                    itemFood.PrimaryId = primaryId;
                }
                else if (string.IsNullOrWhiteSpace(primaryId))
                {
                    primaryId = itemFood.PrimaryId;
                }
                pos_bi_item item = null;
                foreach (pos_detailcs itemCS in itemcsList)
                {
                    bi_item itemInfoCS = itemInfo.GetItemInfo(Utils.ToStringEx(itemCS.child_id));
                    item = new pos_bi_item();
                    item.sale_prc = Utils.ToDecimal(itemCS.add_range);
                    item.real_amt = Utils.ToDecimal(itemCS.add_range) * itemCS.cs_qty;
                    item.real_prc = Utils.ToDecimal(itemCS.add_range);
                    item.item_name = itemCS.item_name;
                    item.main_id = itemFood.itemInfo.item_id;
                    // Per-unit sub-item quantity, e.g. 4 sub-items on 2 main items gives 2. A zero
                    // main quantity is treated as 1.
                    item.item_qty = Utils.ToDecimal(itemCS.cs_qty) / (itemFood.itemInfo.item_qty == 0 ? 1 : itemFood.itemInfo.item_qty);
                    item.gd_qty = Utils.ToDecimal(itemCS.cs_qty);
                    item.item_flag = itemInfoCS.item_flag;
                    item.item_barcode = itemInfoCS.item_barcode;
                    item.isPrimary = false;
                    item.itemcs_flag = "1";
                    item.item_id = itemCS.child_id;
                    item.child_id = itemCS.chg_id;
                    item.item_subno = itemCS.item_subno;
                    if (itemCS.add_range != 0)
                        item.add_pri = "1";
                    item.detailtaste = itemCS.detailTastes;
                    item.sale_memo = itemInfoCS.sale_memo;
                    AddFetchSaleItem(item, isIntegral, primaryId, itemcs: "1");
                    pnlSaleDetail.Update();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        private void bntex3_Click(object sender, EventArgs e)
        {
            trlMore_Button_Click(ShowWindow.BAPayConvert, -1, string.Empty);
        }

        private void bntex2_Click(object sender, EventArgs e)
        {
            pay = ((Bntex)sender).ButtonText;
            payway = Utils.ToIntEx(((Bntex)sender).Name);
            isBarcodePay = ((Bntex)sender).IsPay;
            bntPay_Click(sender, e);
        }

        private bool isBranchCls(UserItemFood itemFood)
        {
            BizItemInfo biItem = new BizItemInfo();
            bool result = true;
            try
            {
                List<bi_item> ListItemTemp = bizDetail.GetcsModels(new bi_detailcsparam { itemId = itemFood.itemInfo.item_id, softid = SysPara.softid });
                foreach (var itemTemp in ListItemTemp)
                {
                    string cls_no = itemTemp.cls_no;
                    bool Isresult = biItem.isBranchCls(cls_no);
                    if (!Isresult)
                    {
                        MessageBoxEx.Show("套菜子菜中含有该机构不允许销售的品项！\r\n" + itemTemp.item_name, "", false);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
                result = false;
            }
            return result;
        }

        private void tmrNow_Tick(object sender, EventArgs e)
        {
            lblTime.Text = DateTimeEx.GetNowLongDate;
            //支付界面未显示时停止定时器
            if (!panlPayDisplay.Visible && timerShow.Enabled)
            {
                timerShow.Stop();
                timerShow.Enabled = false;
            }
        }

        private bool VipDebtCertain(out decimal alDebt)
        {
            bool result = false;
            alDebt = 0;
            if (vipInfo == null)
            {
                MessageBoxEx.Show(this, "会员信息为空,不允许会员欠款支付!", "", false);
                return result;
            }
            // A vip with no info, credit disabled ("0"), or a credit limit of zero or less is
            // refused before any call to the service.
            if (vipInfo.can_credit == "0")//是否允许使用信誉额度--2 是--0 不可以--1可以
            {
                MessageBoxEx.Show(this, "当前会员不允许欠款支付!", "", false);
                return result;
            }
            if (vipInfo.credit_amt <= 0)//判断会员可以透支的金额是否小于等于0
            {
                MessageBoxEx.Show(this, "当前会员信誉额度不足，不允许会员欠款支付!", "", false);
                return result;
            }
            BizVipInfo vipbll = new BizVipInfo();
            rp_vipdebtParam vipparam = new rp_vipdebtParam();
            vipparam.softid = Utils.ToIntEx(SysPara.softid);
            vipparam.vip_no = vipInfo.vip_no;
            Result rsVipDebt = vipbll.SelectVipDebt(vipparam);
            if (rsVipDebt.bResult)
            {
                // On success, alDebt holds the debt already owed as reported by the service.
                alDebt = Utils.ToDecimal(rsVipDebt.oResult);
                return result = true;
            }
            else
            {
                MessageBoxEx.Show("会员欠款失败:可能服务查询失败", "错误代码" + rsVipDebt.errMsg, false);
                return result;
            }
        }

        /// <summary>
        /// 改变显示方案
        /// </summary>
        private void picPayStyleSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // A default layout file is written first so the setup form has something to load.
                if (!System.IO.File.Exists(@"PayTypeSet.cfg"))
                    SaveGridStyle();
                FrmMainColSetup frmMainMainColSetup = new FrmMainColSetup();
                frmMainMainColSetup.StartPosition = FormStartPosition.CenterScreen;
                frmMainMainColSetup.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        private void picIsPrint_Click(object sender, EventArgs e)
        {
            if (isprint == true)
            {
                isprint = false;
                picIsPrint.BackgroundImage = Resources.noprint1;
            }
            else
            {
                isprint = true;
                picIsPrint.BackgroundImage = Resources.print;
            }
            try
            {
                // The toggle is saved to Config.xml at once, creating default sections when they
                // are missing, so the choice outlives a restart. The on-screen state changes even
                // if saving fails.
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
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        private void FrmMainMilkTea_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // An open sale always blocks exit, whatever the held-order setting says.
                if (isSale())
                {
                    MessageBoxEx.Show(this, "请结算完之后再退出软件！");
                    e.Cancel = true;
                    return;
                }
                string v = BizSystem.GetValue("posInFetchNoExit");
                // An empty setting counts as "1", so held orders block exit by default. Any other
                // value lets the shop exit with held orders.
                if (string.IsNullOrEmpty(v) || v == "1")//挂单不退出
                {
                    //当前挂单数量
                    BizSale m_Sale = new BizSale();
                    int count = m_Sale.GetFetchCount();
                    if (count > 0)
                    {
                        MessageBoxEx.Show("有挂单不能退出软件");
                        e.Cancel = true;
                        return;
                    }

                }
                // When isShowDialog is false nothing below runs. The form then closes with no
                // prompt, no sale backup, no CMBC release and no config save.
                if (isShowDialog)
                {
                    if (MessageBoxEx.Show(this, "是否退出软件？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // Unhook this handler before Application.Exit so the close that Exit
                        // raises does not run these checks and the prompt a second time.
                        this.FormClosing -= FrmMainMilkTea_FormClosing;
                        bizSale.BakSaleData();
                        //招行资源释放
                        cmbc.BwCmbcFree();
                        //保存配置文件
                        MILELOR.Utility.Xml.CheckConfig("Config.xml");
                        Application.Exit();
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is only logged. e.Cancel keeps whatever value it already had, so
                // the close may still go ahead.
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 威支付
        /// </summary>
        private void btnChangePay(string vip_no)
        {
            string vipHasZCnotUp = BizSystem.GetValue("posVipHasZCnotUp");
            // temp1 is taken from the digits after the point of the paid total. A total printed as
            // 23.5 gives 0.5. With no fraction, or a zero fraction, it stays 0.
            string[] amt = Utils.ToStringEx(dPaidTotal).Split('.');
            decimal temp1;
            temp1 = 0;
            if (amt.Length == 2 && Utils.ToIntEx(amt[1]) > 0)
                temp1 = Utils.ToDecimal("0." + amt[1]);
            // With "0" change pay is always offered. With "1" it is offered only if the stored
            // change is under 1 and covers temp1. Any other value, including empty, skips it.
            if (vipHasZCnotUp == "0" || (vipHasZCnotUp == "1" && vipInfo.chg_amt < 1 && vipInfo.chg_amt >= temp1))
            {
                payWay = "202";
                var frmChgPay = new MILELOR.Cloud.POS.Pub.FrmChangePay();
                frmChgPay.orderAmt = dPaidTotal;
                frmChgPay.chgAmt = vipInfo.chg_amt;
                frmChgPay.tNum = temp1;
                if (frmChgPay.ShowDialog() == DialogResult.OK)
                {
                    // Add the change amount before validate() so validation counts it. Each reject
                    // path below subtracts the same amount, leaving otherAmt as it was.
                    otherAmt = otherAmt + frmChgPay.chgAmt;//威币支付成为支付多样化
                    Result res = validate();
                    if (!res.bResult)
                    {
                        MessageBoxEx.Show(this, Utils.ToStringEx(res.oResult), "", true);
                        Log.WriteLog(GetType(), "威支付失败：" + Utils.ToStringEx(res.oResult));
                        otherAmt = otherAmt - frmChgPay.chgAmt;
                        return;
                    }
                    else
                    {
                        // A message on a passing result is a question. Answering No backs the
                        // change amount out again.
                        if (!string.IsNullOrEmpty(Utils.ToStringEx(res.oResult)))
                        {
                            DialogResult ret = MessageBoxEx.Show(this, Utils.ToStringEx(res.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (ret == DialogResult.No)
                            {
                                otherAmt = otherAmt - frmChgPay.chgAmt;
                                return;
                            }
                        }

                    }
                    //保存威支付单
                    pays.Add(new pos_pay()
                            {
                                card_no = vip_no,
                                pay_amt = frmChgPay.chgAmt,
                                pay_type = "01",
                                pay_way = "202",
                                sheet_no = sheetNo,
                                sheet_sort = pays.Count + 1,
                                softid = Utils.ToStringEx(SysPara.softid),
                                oper_date = saleDate,
                                trade_no = vip_no
                            });
                    if (frmChgPay.chgAmt >= dPaidTotal)
                    {
                        StatisTotal();
                    }
                    else
                    {
                        StatisTotal();
                    }
                }
                else
                {
                    // Cancelling the change dialog clears the member change-pay flag.
                    isVipZC = false;
                }
            }
        }

        /// <summary>
        /// 点击标签 手动修改网络状态
        /// </summary>
        private void lblNet_Click(object sender, EventArgs e)
        {
            NetControl();
        }

        /// <summary>
        /// 控制网络
        /// </summary>
        public bool NetControl()
        {
            // Going offline needs no network test. LostNet marks it as a manual disconnect.
            if (lblNet.Text == "联网")
            {
                lblNet.Text = "断网";
                SysPara.LostNet = true;
                SysPara.Net = false;
                return true;
            }

            try
            {
                // A false result or a timeout after LostNetTimeout keeps the shop offline.
                bool bResult = RunTimeout.RunTaskWithTimeout(TestBussNet, SysPara.LostNetTimeout);

                if (bResult)
                {
                    BizSysOper biz = new BizSysOper();
                    UserInfo user = new UserInfo();
                    if (string.IsNullOrEmpty(SysPara.Key))
                    {
                        // With no key and a NotLogined state, nothing changes but true is still
                        // returned.
                        if (oldNet != NetState.NotLogined)
                        {
                            user.iSoftid = SysPara.softid;
                            user.sIsfast = "0";
                            user.sUserId = SysPara.operId;
                            user.sUserPwd = SysPara.Pwd;
                            lblNet.Text = "正在登录...";
                            // Clear LostNet before the login call so the attempt is not treated as
                            // offline.
                            SysPara.LostNet = false;
                            LoginUserResult res = biz.LoginSvr(user);
                            if (res.bResult)
                            {
                                SysPara.Net = true;
                                SysPara.LostNet = false;//取消自动断网
                                //增加联网判断token判断
                                SysPara.Key = res.sKey;
                                lblNet.Text = "联网";
                                UpdateData();
                                oldNet = NetState.Logined;
                            }
                            else
                            {
                                // A failed login still marks the network as up. The label shows it
                                // is not logged in, and the connect handler is run.
                                lblNet.Text = "联网,未登录";
                                SysPara.Net = true;
                                SysPara.LostNet = false;//取消自动断网
                                //请求连接前后台抛异常
                                bntConNet_Click(null, null);
                            }
                        }
                    }
                    else
                    {
                        // An existing key is reused without logging in again.
                        SysPara.Net = true;
                        SysPara.LostNet = false;//取消自动断网
                        lblNet.Text = "联网";
                        UpdateData();
                        oldNet = NetState.Logined;
                    }
                    return true;
                }
                else
                {
                    MessageBoxEx.Show(@"网络不佳或无法连接网络，无法进入联网模式！");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
                return false;
            }
        }

        /// <summary>
        /// 装载数据
        /// </summary>
        private void LoadComponent()
        {
            try
            {
                lblBranchName.Text = SysPara.ShopName;
                lblSoftId.Text = Utils.ToStringEx(SysPara.softid);
                // The trade mode is fixed to milk tea before any later step reads SysPara.Trade.
                SysPara.Trade = PosTrade.Tea;//奶茶版
                // If no operator id is set, "0001" is shown. This only changes the label and
                // leaves SysPara.operId as it is.
                label7.Text = "操作员：" + (!string.IsNullOrWhiteSpace(SysPara.operId) ? SysPara.operId : "0001");
                lblNet.Text = SysPara.Net ? "联网" : "断网";
                BizSysOper.AddLoginTime();
                lockTime = BizCommon.GetLockTime();
                lblVer.Text = BizUpdateApp.BizGetLocalVer();
                this.lblJhNo.Text = SysPara.Jh;
                string s_SetMenu = BizSysParam.GetValue(((int)ValueTypeEnum.SYS_SetMenu).ToString());

                // The network checks run on background threads so startup does not wait on them,
                // and they do not keep the process alive after the form closes.
                Thread thNet = new Thread(TestNet);
                thNet.IsBackground = true;
                thNet.Start();

                Thread thVipNet = new Thread(TestVipNet);
                thVipNet.IsBackground = true;
                thVipNet.Start();
                
                lblSoftName.Text = BizSysParam.GetValue(Utils.ToStringEx((int)ValueTypeEnum.SYS_SoftName)) + " [" + BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "]";
               
                InitializeData();//初始化
                LoadBtnMenu();//加载功能菜单
                LoadItemCls();//加载商品分类信息
                ResetSale();
                ShowDisplay.Show(this.Location);
                //设置按钮
                bizPosUser = new BizPosUser();
                bizPosUser = new BizPosUser();
                // The layout is sized before GetGridStyle runs, so the widths come from the
                // control count and not from any saved Weight.
                SetButton();
                // GetGridStyle renames and retags the buttons from the saved file before
                // SaveGridStyle writes them back. Running the save first would overwrite the saved
                // file with the designer defaults.
                GetGridStyle();
                SaveGridStyle();

                isprint = SysPara.Instance.setupPrintSet.IsPrint;
                if (isprint)
                    picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.print;
                else
                    picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.noprint1;
                        
                // The bank link is set up only for this softid, on a background thread because it
                // loads certificate files.
                if (SysPara.softid == 108203)
                {
                    Thread thBwCmbc = new Thread(BwCmbcInit);
                    thBwCmbc.IsBackground = true;
                    thBwCmbc.Start();
                }

                string scalgeName = SysPara.Instance.SelScaleShow.scalgeName;
                // The serial link is opened only for these two scale models.
                if (scalgeName == "PS1XD" || scalgeName == "PS1X6")
                {
                    EBDingJianNew.CreateComm();
                }
                if (SysPara.Instance.setupMoneyBox.SeledShowDevice == "VC110")
                {
                    HSDisplay.OpenHSCom();
                }                                
            }
            catch (Exception ex)
            {
                // Any startup failure is only logged, so later steps after the failing one are
                // skipped without any message to the user.
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 民生银行，接口初始化
        /// </summary>
        private void BwCmbcInit()
        {

            try
            {
                SetupPayInfo setUpStore = BizPay.GetPayInfo();
                string aMrchNo = setUpStore.aMrchNo;//商户号
                string aCmbcCerFile = Application.StartupPath + "\\CMBCCert\\cmbcTest.cer";//民生兑付证书
                string aMrchCerFile = Application.StartupPath + "\\CMBCCert\\cust0001.cer";//客户公钥证书
                string aMrchSm2File = Application.StartupPath + "\\CMBCCert\\A00012017060000000691.sm2";//客户私钥证书
                string aMrchPassword = setUpStore.aMrchPassword;
                // Each certificate file must exist before the bank init call. If any one is
                // missing, the failure is logged and init is skipped, leaving StaBwCmbcInit unset.
                if (!System.IO.File.Exists(aCmbcCerFile))
                {
                    Log.WriteLog(typeof(FrmMainMilkTea), "民生银行，接口初始化失败！错误：不存在文件" + aCmbcCerFile);
                    return;
                }
                if (!System.IO.File.Exists(aMrchCerFile))
                {
                    Log.WriteLog(typeof(FrmMainMilkTea), "民生银行，接口初始化失败！错误：不存在文件" + aMrchCerFile);
                    return;
                }
                if (!System.IO.File.Exists(aMrchSm2File))
                {
                    Log.WriteLog(typeof(FrmMainMilkTea), "民生银行，接口初始化失败！错误：不存在文件" + aMrchSm2File);
                    return;
                }
                Log.WriteDebug(typeof(FrmMainMilkTea), "aMrchNo:" + aMrchNo + "\r\naCmbcCerFile:" + aCmbcCerFile + "\r\naMrchCerFile:" + aMrchCerFile + "\r\naMrchSm2File:" + aMrchSm2File);
                // The result is stored on FrmCommon so that other screens can see whether the bank
                // link is ready.
                FrmCommon.StaBwCmbcInit = cmbc.BwCmbcInit(aMrchNo, aCmbcCerFile, aMrchCerFile, aMrchSm2File, aMrchPassword);
                if (FrmCommon.StaBwCmbcInit.bResult)
                {
                    Log.WriteLog(typeof(FrmMainMilkTea), "民生银行，接口初始化成功！");
                }
                else
                {
                    Log.WriteLog(typeof(FrmMainMilkTea), "民生银行，接口初始化失败！,错误：" + FrmCommon.StaBwCmbcInit.statusChinese() + "---" + FrmCommon.StaBwCmbcInit.msg + "---");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), "民生银行，接口初始化失败！错误：" + ex.Message);
            }
        }

        /// <summary>
        /// 支付按钮设置显示
        /// </summary>
        private void GetGridStyle()
        {
            PayTypeSetUp point = Xml.LoadCoinfig<PayTypeSetUp>("PayTypeSet.cfg");
            if (point != null)
            {
                foreach (Control ctrl in pnlPay.Controls)
                {
                    if (ctrl is Bntex)
                    {
                        foreach (PayTypeSetUpEx p in point.PayTypeSetUpEx)
                        {
                            // The button Tag is matched to the saved Sort value. The first
                            // matching entry wins, and buttons with no match keep their designer
                            // text.
                            if (Utils.ToIntEx(((Bntex)ctrl).Tag) == p.Sort)
                            {
                                ((Bntex)ctrl).ButtonText = p.CardName;
                                ((Bntex)ctrl).Name = p.CardNo;
                                ((Bntex)ctrl).IsPay = p.IsPay;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 支付按钮设置
        /// </summary>
        private void SetButton()
        {
            int num = this.pnlPay.Controls.Count;
            // Integer division spreads the panel width evenly across every child control. For
            // example, a 600-pixel panel with 4 buttons gives 150, minus 6 for the gap, so 144. An
            // empty panel divides by zero, and no guard exists here.
            int width = this.pnlPay.Width / num;
            width -= 6;
            int index = 5;
            //排序------
            List<Control> controlList = new List<Control>();
            foreach (Control ctrl in this.pnlPay.Controls)
            {
                controlList.Add(ctrl);
            }
            // Buttons are laid out in Tag order rather than the panel's z-order. Tags must
            // therefore be comparable values of one type, or OrderBy throws when it compares them.
            var newControlList = controlList.OrderBy(p => p.Tag);
            //----排序
            foreach (Control ctrl in newControlList)
            {
                ctrl.Size = new System.Drawing.Size(width, ctrl.Height);
                // Buttons start at x=5 and each one moves right by its width plus 5. With a
                // 144-pixel width, the second button sits at 154 and the third at 303.
                ctrl.Location = new System.Drawing.Point(index, ctrl.Location.Y);
                index += width + 5;
            }
            pnlPay.Update();
        }

        /// <summary>
        /// 按钮按钮显示方式,保存为文件
        /// </summary>
        private void SaveGridStyle()
        {
            PayTypeSetUp point = new PayTypeSetUp();
            point.PayTypeSetUpEx = new List<PayTypeSetUpEx>();
            int weight = 0;
            string A = string.Empty;
            string B = string.Empty;
            foreach (Control ctrl in this.pnlPay.Controls)
            {
                if (ctrl is Bntex)
                {
                    weight = ((Bntex)ctrl).Width;
                     // Only the buttons tagged 1 and 2 are saved as visible payment buttons. Every
                     // other button on the panel is left out of the file.
                     if (Utils.ToStringEx(((Bntex)ctrl).Tag) == "1" || Utils.ToStringEx(((Bntex)ctrl).Tag) == "2")
                    {
                        int PCardNo = Utils.ToIntEx(((Bntex)ctrl).Name);
                        // An unset card number on the WeChat or Alipay button falls back to a
                        // fixed code, so the saved entry never carries 0 for these two.
                        if (((Bntex)ctrl).ButtonText == "微信支付" && PCardNo == 0) { PCardNo = 500; }
                        else if (((Bntex)ctrl).ButtonText == "支付宝支付" && PCardNo == 0) { PCardNo = 400; }
                        if (Utils.ToStringEx(((Bntex)ctrl).Tag) == "1")
                            A = ((Bntex)ctrl).ButtonText;
                        if (Utils.ToStringEx(((Bntex)ctrl).Tag) == "2")
                            B = ((Bntex)ctrl).ButtonText;
                        point.PayTypeSetUpEx.Add(new PayTypeSetUpEx { CardName = ((Bntex)ctrl).ButtonText, Sort = Utils.ToIntEx(((Bntex)ctrl).Tag), Weight = ((Bntex)ctrl).Width, CardNo = Utils.ToStringEx(PCardNo), IsPay = ((Bntex)ctrl).IsPay, Show = true });
                    }
                }
            }
            List<PayCard> payCardInfoList = BizPay.GetAllPayCard();
            if (payCardInfoList != null)
            {
                foreach (PayCard p in payCardInfoList)
                {
                    // Cards already shown on button 1 or 2 are skipped, matched by name, so the
                    // same card is not saved twice. These extra cards are saved hidden with Sort
                    // 0.
                    if (p != null && p.CardName != A && p.CardName != B)
                    {
                        // Weight reuses the width of the last Bntex seen in the loop above, or 0
                        // if the panel has none.
                        point.PayTypeSetUpEx.Add(new PayTypeSetUpEx { CardName = p.CardName, Sort = 0, Weight = weight, CardNo = p.CardNo, IsPay = "0", Show = false });
                    }
                }
            }
            Xml.SaveConfig<PayTypeSetUp>(point, string.Empty, "PayTypeSet.cfg");
        }

        /// <summary>
        /// 选择商品口味
        /// </summary>
        public void bizTaste_TasteChange(object sender, EventArgs e)
        {
            try
            {
                foreach (Control ctrl in this.pnlTaste.Controls)
                {
                    if (ctrl is UserItemFood)
                    {
                        if (((UserItemFood)ctrl).Checked)
                        {
                            if(tasteInfos == null) tasteInfos = new List<bi_taste>();
                            // Selecting a taste that is already in the list leaves the method at
                            // once, so neither the result callback nor SetNextButton runs on a
                            // duplicate.
                            if (tasteInfos.Count > 0)
                            {
                                for (int i = 0; i < tasteInfos.Count; i++)
                                {
                                    if (((UserItemFood)ctrl).tasteInfo.taste_no == tasteInfos[i].taste_no)
                                        return;
                                }
                            }
                            tasteInfos.Add(((UserItemFood)ctrl).tasteInfo);
                        }
                    }
                }
                this.trlTaste_ResultTasteInfo(tasteInfos);
                SetNextButton();//检测有显示栏
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 选择商品口味通知物品
        /// </summary>
        public void bizTaste_EscTaste(object sender, EventArgs e)
        {
            try
            {
                foreach (Control ctrl in this.pnlSaleDetail.Controls)
                {
                    if (ctrl is UserItemFood)
                    {
                        if (((UserItemFood)ctrl).Checked)
                        {
                            tasteInfos = ((UserItemFood)ctrl).tasteInfos;
                            if (tasteInfos != null && tasteInfos.Count > 0)
                            {
                                // This removes the last taste added, one per call. tasteInfos is
                                // the item's own list here, so the item changes too.
                                tasteInfos.Remove(((UserItemFood)ctrl).tasteInfos[tasteInfos.Count - 1]);
                                SetUpButton();//自动配置
                            }
                        }
                    }
                }
                this.trlTaste_ResultTasteInfo(tasteInfos);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取可用金额
        /// </summary>
        /// <returns></returns>
        private decimal getPayable()
        {
            decimal payable;
            payable = 0;
            UserItemFood userItem;
            string isMoreDiscount = BizSystem.GetValue("IsMoreDiscount", false);
            foreach (Control ctrl in this.pnlSaleDetail.Controls)
            {
                if (ctrl is UserItemFood)
                {
                    userItem = (UserItemFood)ctrl;

                    decimal org_prc = userItem.org_prc;
                    decimal sale_prc = userItem.sale_prc;
                    //赠品和称重不参与优惠
                    if (((UserItemFood)ctrl).itemInfo.itemcs_flag == "1")
                    {
                        // Items with itemcs_flag "1" are left out of the discountable total.
                        continue;
                    }
                    //退货商品不参与优惠
                    if (((UserItemFood)ctrl).sale_amt == 0)
                    {
                        // A zero amount marks a returned or free item, and such items are
                        // excluded.
                        continue;
                    }
                    if (sale_prc < org_prc)//若有折扣
                    {
                        // When IsMoreDiscount is "1", an item already sold below its original
                        // price is not discounted again.
                        if (isMoreDiscount == "1")
                        {
                            continue;
                        }
                    }
                    //该品不可优惠
                    if (userItem.itemInfo.zk_flag == "1")
                    {
                        payable += userItem.sale_amt;
                    }
                }
            }
            return payable;
        }

        /// <summary>
        /// 选择商品杯型
        /// </summary>
        public void bizItemSize_ItemSizeChange(object sender, EventArgs e)
        {
            // If no cup size is checked, a blank bi_item is applied. The checked sale line then
            // gets that item's default price and amount.
            bi_item itemInfo = new bi_item();
            //点击商品新增
            foreach (Control ctrl in this.pnlSize.Controls)
            {
                if (ctrl is UserItemFood)
                {
                    if (((UserItemFood)ctrl).Checked)
                    {
                        itemInfo = ((UserItemFood)ctrl).itemInfo;
                        break;
                    }
                }
            }
            foreach (Control ctrl in this.pnlSaleDetail.Controls)
            {
                if (ctrl is UserItemFood)
                {
                    if (((UserItemFood)ctrl).Checked)
                    {
                        ((UserItemFood)ctrl).itemInfo = itemInfo;
                        ((UserItemFood)ctrl).sale_prc = itemInfo.sale_prc;
                        ((UserItemFood)ctrl).sale_amt = itemInfo.sale_prc * ((UserItemFood)ctrl).item_qty;
                    }
                }
            }
            SetPricePrc();
        }

        /// <summary>
        /// 初始化菜单数据
        /// </summary>
        private void InitializeData()
        {
            try
            {
                //绑定物品金类
                itemCls.ItemSubClsPageSize += new Action<int>(itemCls_ItemSubClsPageSize);
                itemCls.ItemClsPageSize += new Action<int>(itemCls_ItemClsPageSize);
                itemCls.ItemClsChange += new Action<object, EventArgs>(itemCls_ItemClsChange);
                itemCls.ItemSubClsChange += new Action<object, EventArgs>(itemCls_ItemSubClsChange);
                itemCls.BindItemCls(pnlItemBigCls, new bi_clsparam() { parentNo = "0", pageIndex = 1 });

                itemInfo.ItemInfoChange += new Action<object, EventArgs>(itemInfo_ItemInfoChange);
                itemInfo.NextPage += itemInfo_NextPage;
                itemInfo.PrePage += itemInfo_PrePage;              
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 金额反退
        /// </summary>
        private void RetrunGs()
        {
            try
            {
                // Switching to return mode is refused while items are on the sale. Pressing the
                // button again while in return mode resets the sale back to normal.
                if (sellWay == SellWay.Sale)
                {
                    if (isSale())
                    {
                        MessageBoxEx.Show(this, "当前有商品在销售，不能变为商品退货");
                        return;
                    }
                    else
                    {
                        sellWay = SellWay.SaleReturn;
                        lblOrder.Text = "退货单";
                        lblOrder.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
                    }
                }
                else//退货开单
                {
                    ResetSale();
                }
                ShowFrom(ShowWindow.Print, null, null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 赠送物品
        /// </summary>
        private void GiveItem()
        {
            try
            {
                foreach (Control ctrl in this.pnlSaleDetail.Controls)
                {
                    if (ctrl is UserItemFood)
                    {
                        if (((UserItemFood)ctrl).Checked)
                        {
                            // A line with a nonzero price and amount becomes free. Otherwise the
                            // user is asked whether to cancel the gift and restore the price.
                            if (((UserItemFood)ctrl).sale_prc != 0 && ((UserItemFood)ctrl).sale_amt != 0)
                            {
                                ((UserItemFood)ctrl).sale_prc = 0;
                                ((UserItemFood)ctrl).sale_amt = 0;
                                // Clearing the payment list means any payments already entered
                                // must be taken again after a line is made free.
                                pays = new List<pos_pay>();
                                BizLog.AddLog(new pos_log
                                {
                                    oper_type = Utils.ToStringEx((int)PosOperType.GiveItem),
                                    sheet_no = sheetNo,
                                    item_id = ((UserItemFood)ctrl).itemInfo.item_id,
                                    oper_txt = "赠送商品，条码为：" + ((UserItemFood)ctrl).itemInfo.item_barcode
                                });       
                            }
                            else
                            {
                                DialogResult dr = MessageBoxEx.Show(this, "是否取消赠送?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dr == DialogResult.Yes)
                                {
                                    bi_item itemInfo = ((UserItemFood)ctrl).itemInfo;
                                    // Items with item_flag other than "03" are repriced through
                                    // BizPrice. Items with "03" fall back to their stored unit
                                    // price times the stored quantity.
                                    if (itemInfo.item_flag != "03")//称重
                                    {
                                        SalePriceRet salePriceRet = null;
                                        decimal item_qty = 0;
                                        decimal itemSalePrice = 0;
                                        string isMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);//四舍五入方式
                                        salePriceRet = BizPrice.GetSalePrice(itemInfo, ((UserItemFood)ctrl).unit_type, vipType, isIntegral);
                                        item_qty = ((UserItemFood)ctrl).item_qty;
                                        itemSalePrice = ((decimal)salePriceRet.Price) * item_qty;
                                        // In mode "2", the amount is rounded by GetPosdecimal and
                                        // the difference is kept in round_amt. For example, 10.37
                                        // becoming 10.30 records 0.07.
                                        if (isMoneyRudPriceAmt == "2")//取分模式
                                        {
                                            decimal newPrice = BizPrice.GetPosdecimal(itemSalePrice);
                                            if (newPrice != itemSalePrice)
                                            { 
                                                ((UserItemFood)ctrl).round_amt = itemSalePrice - newPrice;
                                            }
                                            itemSalePrice = newPrice;
                                        }
                                        
                                        itemInfo.is_integral = salePriceRet.Is_integral ? "1" : "0";
                                        ((UserItemFood)ctrl).sale_prc = Utils.ToDecimal(salePriceRet.Price.Value.ToString("0.00"));
                                        ((UserItemFood)ctrl).sale_amt = Utils.ToDecimal(BizCommon.FormatPrice(itemSalePrice));
                                    }
                                    else
                                    {
                                        ((UserItemFood)ctrl).sale_prc = itemInfo.sale_prc;
                                        ((UserItemFood)ctrl).sale_amt = itemInfo.item_qty * itemInfo.sale_prc;
                                    }
                                    BizLog.AddLog(new pos_log
                                    {
                                        oper_type = Utils.ToStringEx((int)PosOperType.GiveItem),
                                        sheet_no = sheetNo,
                                        item_id = itemInfo.item_id,
                                        oper_txt = "取消赠送，条码为：" + itemInfo.item_barcode
                                    });
                                }   
                            }
                        }
                    }
                }
                // Totals are recalculated once after the whole loop, so several checked lines can
                // be gifted or ungifted in one action.
                StatisTotal();
            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 时间倒计时
        /// </summary>
        private void tmrChkLock_Tick(object sender, EventArgs e)
        {
            lockTime = BizCommon.GetLockTime();
            // A lock time of 0 or less turns auto-lock off. The value is read again on every tick,
            // so a changed setting takes effect without a restart.
            if (lockTime > 0)
            {
                long idle = getIdleTick();
                // Idle milliseconds are turned into whole minutes. For example, 179999 ms gives 2,
                // so the lock fires only after the full minute count is reached.
                int time = (int)idle / 60000;
                if (time >= lockTime)
                {
                    LockWin();
                }
            }
        }

        /// <summary>
        /// 锁屏
        /// </summary>
        private void LockWin()
        {
            // The timer is stopped while the lock dialog is open so the screen does not lock again
            // on top of itself. frmLockBack starts it again when the dialog closes.
            tmrChkLock.Enabled = false;
            using (FrmLock frmLock = new FrmLock())
            {
                frmLock.FrmLockClose = new Action(frmLockBack);
                frmLock.ShowDialog();
            }
        }

        /// <summary>
        /// 解锁
        /// </summary>
        private void frmLockBack()
        {
            tmrChkLock.Enabled = true;
        }

        /// <summary>
        /// 商品信息
        /// </summary>
        /// <param name="action"></param>
        /// <param name="isContainDetail"></param>
        /// <param name="itemInfos"></param>
        private void frmDetail_GetSaleLst(ShowWindow action, bool isContainDetail, List<UserItemFood> itemInfos)
        {
            decimal qty = 1;
            try
            {
                string isCheckStock = BizSystem.GetValue("IsCheckStock", false);
                trlMore_Button_Click(ShowWindow.Print, -1, string.Empty);
                foreach (var item in itemInfos)
                {
                    // Stock is checked only when the check is switched on, the till is online, and
                    // the item tracks stock. Unit type B is converted to base units by unit_factor
                    // first.
                    if (isCheckStock == "1" && SysPara.Net && item.itemInfo.stock_flag == "1")
                    {
                        if (item.itemInfo.unit_type == "A")
                            qty = item.item_qty;
                        else if (item.itemInfo.unit_type == "B")
                            qty = item.item_qty * item.itemInfo.unit_factor;
                        // Any single failing item stops the whole batch before anything is added.
                        // The check loop runs fully before the add loop for this reason.
                        if (!FrmCommon.CheckStockQty(item.itemInfo, qty, this)) return;
                    }
                    SalePriceRet salePriceRet = new SalePriceRet();
                    // && binds tighter than ||. The price check applies to primary items with
                    // itemcs_flag "1" and to every item with itemcs_flag "0".
                    if (item.itemInfo.isPrimary && item.itemInfo.itemcs_flag == "1" || item.itemInfo.itemcs_flag == "0")
                    {
                        if (SellWay.Return != sellWay)//退货时不检查价格
                        {
                            salePriceRet = BizPrice.GetSalePrice(item.itemInfo, item.unit_type, vipType, isIntegral);
                            if (salePriceRet.Price.Value == 0 && item.itemInfo.item_flag != "03")
                            {
                                MessageBoxEx.Show(this, "价格未录入,不能销售！");
                                return;
                            }
                        }
                    }
                    if (item.itemInfo.item_status == "00")
                    {
                        MessageBoxEx.Show(this, "商品[" + item.itemInfo.item_name + "]已停用,不能销售！");
                        return;
                    }
                    if (item.itemInfo.sale_flag != "1")
                    {
                        MessageBoxEx.Show(this, "商品[" + item.itemInfo.item_name + "]不可销售！");
                        return;
                    }
                }
                //保存商品行，优惠信息
                foreach (var item in itemInfos)
                {
                    if (AddSaleItem(item.itemInfo, item.unit_type, sellWay, false, item.PrimaryId, decimal.One))
                    {
                        if (item.itemInfo.itemcs_flag == "1" && isContainDetail == false)
                            pnlSaleDetail.Update();
                    }
                }
                this.pnlTaste.Update();
                this.pnlTaste.Controls.Clear();
                // This reads the first item without checking, so an empty list throws and the
                // exception is logged below.
                if (itemInfos[0].itemInfo.item_flag != "00")
                    bizTaste.BindTaste(pnlTaste, itemInfos[0].itemInfo.item_id, false, "01", "", 1, UserItemFood.Style.TasteLine);
                else {
                    pnlTaste.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 物品分页
        /// </summary>
        /// <param name="pageSize"></param>
        private void itemCls_ItemClsPageSize(int pageSize)
        {
            // With a single page both arrows are disabled. On the last page only Previous stays
            // enabled.
            if (pageSize == 1)
            {
                this.btnClsPre.Enabled = false;
                this.btnClsNext.Enabled = false;
            }
            else
            {
                if (clsIndex == pageSize)
                {
                    this.btnClsNext.Enabled = false;
                    this.btnClsPre.Enabled = true;
                }
                else
                { 
                    if (clsIndex == 1)
                    {
                        this.btnClsPre.Enabled = false;
                    }
                    if (clsIndex > 1)
                    {
                        this.btnClsPre.Enabled = true;
                    }
                    if (clsIndex < pageSize)
                    {
                        this.btnClsNext.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 按金类查找事件
        /// </summary>
        private void itemCls_ItemClsChange(object sender, EventArgs e)
        {
            try
            {
                indexPage1 = 1;
                clsSubIndex = 1;
                // The Tag of the clicked category button is used as the parent number for its
                // subcategories, and paging restarts at page 1.
                GetItemSubClsInfo(new bi_clsparam() { pageIndex = 1, parentNo = Utils.ToStringEx(((BtnState)sender).Tag) });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 按金类查找子类
        /// </summary>
        /// <param name="param"></param>
        private void GetItemSubClsInfo(bi_clsparam param)
        {
            try
            {
                indexPage1 = 1;
                string subItemCls = string.Empty;
                this.pnlItemCls2.Controls.Clear();
                this.pnlItemCls2.Update();
                indexPage = 1;
                // The subcategory panel is hidden when the category has no children. The items are
                // still bound under the parent category.
                if (itemCls.GetSubItemClsNum(param) == 0)
                {
                    pnlItemCls2.Visible = false;
                }
                else
                {
                    pnlItemCls2.Visible = true;
                }
                itemCls.BindSubItemCls(this.pnlItemCls2, param);
                foreach (Control btnTemp in this.pnlItemCls2.Controls)
                {
                    if (btnTemp is BtnState && ((BtnState)btnTemp).Checked)
                    {
                        subItemCls = Utils.ToStringEx(btnTemp.Tag);
                        break;
                    }
                }
                this.pnlItemInfo.Update();
                pnlItemInfo.Controls.Clear();

                itemParam = new bi_itemparam() { pageIndex = indexPage, itemCls = param.parentNo, parent_no = "0" };
                itemInfo.BindItemDataFood(pnlItemInfo, itemParam, 0, 0);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 按金类查找事件
        /// </summary>
        private void itemCls_ItemSubClsChange(object sender, EventArgs e)
        {
            indexPage1 = 1;
            indexPage = 1;
            try
            {
                // isChangeQuerParam returns true when the category and search key are unchanged.
                // In that case the item grid is not rebound.
                if (isChangeQuerParam(new bi_itemparam() { pageIndex = indexPage, itemCls = UtilityHandler.TryStr(((BtnState)sender).Tag) }))
                    return;
                itemParam = new bi_itemparam() { pageIndex = indexPage, itemCls = UtilityHandler.TryStr(((BtnState)sender).Tag) };
                itemInfo.BindItemDataFood(pnlItemInfo, itemParam, 0, 0);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 判断查询条件是否改变
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool isChangeQuerParam(bi_itemparam param)
        {
            if (itemParam.itemCls != param.itemCls)
                return false;
            else if (itemParam.sechkey != param.sechkey)
                return false;
            else
                return true;
        }

        /// <summary>
        /// 商品信息点击事件
        /// </summary>
        private void itemInfo_ItemInfoChange(object sender, EventArgs e)
        {
            this.itemInfo_ItemInfoChange(sender, e, true, false);
        }

        private void itemInfo_ItemInfoChange(object sender, EventArgs e, bool isClick = true, bool isContainDetail = false) {
            tasteInfos = new List<bi_taste>();

            decimal addQty = 1.00M;
            string showPrice = string.Empty;

            UserItemFood itemFood = null;
            try {

                // A sale cannot start without a deal number. The prompt is shown once, and if it
                // is still empty afterwards the click is ignored.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo)) {
                    //加菜码不存在,线弹出加菜码
                    trlMore_Button_Click(ShowWindow.TrailerlessCookfood, 0, string.Empty);
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo)) {
                        //没输入加菜码
                        return;
                    }
                }

                itemFood = (UserItemFood)sender;

                if (itemFood.itemInfo.sale_flag != "1") {
                    MessageBoxEx.Show(this, string.Format("【{0}】商品不允许销售", ((UserItemFood)sender).itemInfo.item_name), "", false);
                    return;
                }

                if (!isStopSale(itemFood.itemInfo.item_id)) {
                    // Only the primary line of a set meal is checked for parts and branch rules;
                    // part lines arrive here with isPrimary false.
                    if (itemFood.itemInfo.itemcs_flag == "1" && itemFood.itemInfo.isPrimary) {

                        if (isItemcs((UserItemFood)sender)) {
                            MessageBoxEx.Show("套菜未增加子菜，不能销售", "", false);
                            // 继续向下执行汇出現空白
                            return;
                        }

                        if (!isBranchCls((UserItemFood)sender)) {
                            return;
                        }
                    }

                    if (BizSystem.GetValue("ScanItemAdd", false) == "1") {
                        //如果存在销售主商品,则数量直接加1
                        if (!ExistsSaleList(itemFood.itemInfo, itemFood.unit_type)) {
                            // In scan-add mode an existing matching line absorbs the scan, and
                            // nothing below runs. A quantity of zero or less is forced to 1 before
                            // the quantity check so that unit type "B" adds at least one unit
                            // factor.
                            if (((UserItemFood)sender).itemInfo.item_qty <= 0)
                                ((UserItemFood)sender).itemInfo.item_qty = 1;

                            // addQty is the quantity the line would reach: for unit type "A" the
                            // current quantity plus one, and for unit type "B" the current
                            // quantity plus item_qty × unit_factor, for example 0 + 1 × 12 = 12.
                            if (itemFood.unit_type == "A")
                                addQty = GetItemQty((UserItemFood)sender) + 1;
                            else if (itemFood.unit_type == "B")
                                addQty = GetItemQty((UserItemFood)sender) + ((UserItemFood)sender).itemInfo.item_qty * itemFood.itemInfo.unit_factor;
                            if (FrmCommon.CheckItemQty(((UserItemFood)sender).itemInfo, addQty, sellWay, this)) {
                                if (itemFood.itemInfo.itemcs_flag == "0") {
                                    pnlSize.Controls.Clear();
                                    ////规格商品
                                    List<bi_item> list = bizItemSize.GetItemSizeLst(itemFood.itemInfo.item_id);
                                    if (list != null && list.Count > 0) {
                                        pnlSize.Visible = true;
                                        bizItemSize.BindItemSize(pnlSize, list);
                                    }
                                    else {
                                        pnlSize.Visible = false;
                                    }
                                } else if (itemFood.itemInfo.itemcs_flag == "1" && itemFood.itemInfo.isPrimary)
                                    itemFood.PrimaryId = Guid.NewGuid().ToString().Replace("-", "");

                                //添加销售主商品
                                if (AddSaleItem(itemFood.itemInfo, itemFood.unit_type, SellWay.Retail, isClick, itemFood.PrimaryId, addQty)) {
                                    //套菜商品,递归添加
                                    if (itemFood.itemInfo.itemcs_flag == "1" && !isContainDetail)
                                        AddSaleDetailItem((UserItemFood)sender, string.Empty);
                                }
                            }
                        }
                        else {
                            // The scan was merged into an existing line, so a size panel from an
                            // earlier product must not stay on screen.
                            pnlSize.Controls.Clear();
                            pnlSize.Visible = false;
                        }
                    }
                    else {
                        //普通加菜模式
                        decimal qM = 1.00M;
                        // A quantity of zero or less is forced to 1 before the quantity check, so
                        // that unit type "B" adds at least one unit factor.
                        if (((UserItemFood)sender).itemInfo.item_qty <= 0)
                            ((UserItemFood)sender).itemInfo.item_qty = 1;
                        if (itemFood.unit_type == "A")
                            qM = GetItemQty((UserItemFood)sender) + 1;
                        else if (itemFood.unit_type == "B")
                            qM = GetItemQty((UserItemFood)sender) + itemFood.itemInfo.item_qty * itemFood.itemInfo.unit_factor;

                        if (FrmCommon.CheckItemQty(((UserItemFood)sender).itemInfo, qM, sellWay, this)) {
                            if (((UserItemFood)sender).itemInfo.item_qty <= 0)
                                ((UserItemFood)sender).itemInfo.item_qty = 1;

                            addQty = 1;

                            if (itemFood.itemInfo.itemcs_flag == "0") {
                                pnlSize.Controls.Clear();
                                ////规格商品
                                List<bi_item> list = bizItemSize.GetItemSizeLst(itemFood.itemInfo.item_id);
                                if (list != null && list.Count > 0) {
                                    pnlSize.Visible = true;

                                    bizItemSize.BindItemSize(pnlSize, list);
                                }
                                else {
                                    pnlSize.Visible = false;
                                }
                            } else if (itemFood.itemInfo.itemcs_flag == "1" && itemFood.itemInfo.isPrimary)
                                itemFood.PrimaryId = Guid.NewGuid().ToString().Replace("-", "");

                            //添加销售主商品
                            if (AddSaleItem(itemFood.itemInfo, itemFood.unit_type, SellWay.Retail, isClick, itemFood.PrimaryId, qM)) {
                                //套菜商品,递归添加
                                if (itemFood.itemInfo.itemcs_flag == "1" && !isContainDetail)
                                    AddSaleDetailItem((UserItemFood)sender, string.Empty);
                            }
                        }
                    }

                    pnlTaste.Update();
                    pnlTaste.Controls.Clear();
                    // Item flag "00" hides the taste and topping panel. Every other flag rebinds
                    // it in the single-level style used by this milk-tea screen.
                    if (itemFood.itemInfo.item_flag != "00")
                        bizTaste.BindTaste(pnlTaste, itemFood.itemInfo.item_id, false, "01",
                            "", 1);////奶茶口味加料改为一级样式
                    else {
                        pnlTaste.Visible = false;
                    }
                }
            } catch (Exception ex) {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        private bool AddSaleItem(bi_item item, string unitType, SellWay selltype, bool isClick, string sPrimaryId, decimal saleQty = 1) {
            try {
                // Topping paging restarts at the first page for each newly added line.
                TastePage = 1;

                //商品单价保留2位小数, 舍去 或 四舍五入
                string eleIsDouPrice = BizSystem.GetValue("eleIsDouPrice", false);
                string scaleType = SysPara.Instance.SelScaleShow.scalgeName;
                if (string.IsNullOrEmpty(scaleType)) {
                    scaleType = "无电子秤_none";
                }
                SalePriceRet salePriceRet = new SalePriceRet();
                decimal amt;
                amt = 0M;
                string saleSelType = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                string moneyRountWay = BizSystem.GetValue("moneyround", false);

                paenEx = new UserItemFood(UserItemFood.Style.Detail, item);
                paenEx.PrimaryId = sPrimaryId;

                // When a salesperson number is required, both the authorisation and the dialog
                // must succeed before the line is built; a cancelled dialog adds nothing.
                if (BizSystem.GetValue("PosMustInputItemNo", false) == "1") {
                    using (FrmSaleMan fsm = new FrmSaleMan("", "")) {
                        bool reviewAuth = false;
                        reviewAuth = AuthOper.Authorized(Utils.ToString(fsm.Tag).ToLower());
                        if (!reviewAuth) {
                            return false;
                        }

                        fsm.TopMost = true;
                        if (fsm.ShowDialog() == DialogResult.OK) {
                            lblSaleMan.Text = paenEx.SaleManName = fsm.saleManName;
                            paenEx.SaleMan = fsm.saleMan;

                            string msg = string.Format("商品货号：{0}", item.item_subno);

                            BizLog.AddLog(new pos_log {
                                oper_type = Utils.ToString(27),
                                oper_txt = string.Format("{2}，营业员编号：{0}，姓名：{1}", fsm.saleMan, fsm.saleManName,
                                    msg)
                            });

                            if (SysPara.Instance.setupVideoSet.IsVideo) {
                                DJVideo djVideo = new DJVideo();

                                string text = string.Format("{2}，输入营业员,编号:{0}，姓名:{1}", fsm.saleMan, fsm.saleManName, msg);
                                // The video overlay text is centred to 40 characters before it is
                                // sent.
                                text = djVideo.PaddingCenter(text, 40);
                                List<string> listText = new List<string>();
                                listText.Add(text);
                                djVideo.SendVideoMsg(Utils.ToString(27), listText);
                            }
                        }
                        else {
                            return false;
                        }
                    }
                }

                // Priced lines are ordinary items (flag "0") and set-meal primaries. Set-meal
                // parts skip pricing and get their amount from add_pri further down.
                if (item.isPrimary && item.itemcs_flag == "1" || item.itemcs_flag == "0") {
                    if (SellWay.PrimalValue != selltype) {
                        //非原价销售 取优惠价格 
                        //子商品无优惠价格
                        salePriceRet = BizPrice.GetSalePrice(item, unitType, vipType, isIntegral, 0.00M, vipInfo);

                        // A zero price blocks the sale, except for open-price items (item_flag
                        // "03"), whose price is entered later.
                        if (salePriceRet.Price.Value == 0M && item.item_flag != "03") {
                            MessageBoxEx.Show(this, "价格未录入,不能销售！", "", false);
                            return false;
                        }

                        // Tier pricing applies only to the small unit "A" with zk_flag "1", and it
                        // replaces the price only when it is lower. SaleType "70" marks a tier
                        // price.
                        if (unitType == "A" && item.zk_flag == "1") {
                            EvenzkResult evenzk = BizPrice.GetEvenzkPrice(item);
                            if (evenzk != null && evenzk.EvevLevels != null) {
                                decimal levelPrice = BizCommon.GetSpecLevelPrice(evenzk.EvevLevels, item.sale_prc, saleQty);
                                if (levelPrice < salePriceRet.Price.Value) {
                                    salePriceRet.Price = levelPrice;
                                    salePriceRet.SaleType = "70";
                                }
                            }
                        }

                        // amt is based on item_qty, not on saleQty; saleQty only chooses the tier.
                        amt = salePriceRet.Price.Value * item.item_qty;

                        // 添加 商品售价低于进价 提示
                        var ret = BizPrice.SalePriceLessInPrice(item.item_id, item.in_prc, unitType, salePriceRet, amt);
                        // The below-cost check blocks or asks for confirmation only for item_flag
                        // "00". Other flags pass even when the price is under cost.
                        if (!ret.bResult && item.item_flag == "00") //休闲食品可以销售
                        {
                            MessageBoxEx.Show(ret.errMsg, "", false);
                            return false;
                        }

                        if (!string.IsNullOrEmpty(ret.errMsg) && item.item_flag == "00") {
                            DialogResult rt = MessageBoxEx.Show(this, ret.errMsg,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1);
                            if (rt == DialogResult.No)
                                return false;
                        }
                    }
                    else {
                        //原价销售
                        salePriceRet.Price = item.sale_prc;
                        amt = salePriceRet.Price.Value * item.item_qty;
                    }
                    paenEx.org_prc = paenEx.sale_prc = salePriceRet.Price.Value;
                    paenEx.SpecSheet = salePriceRet.SaleSheet_no;
                    paenEx.SpecType = salePriceRet.SaleType;
                    paenEx.is_integral = salePriceRet.Is_integral;

                    if (unitType == "B") {
                        paenEx.unit = item.maxunit_no;
                    }
                    else {
                        paenEx.unit = item.unit_no;
                    }
                }

                paenEx.item_qty = item.item_qty;
                // A return always stores a negative quantity, whatever sign the item quantity had.
                if (sellWay == SellWay.Return) {
                    paenEx.item_qty = -Math.Abs(item.item_qty);
                }
                // The scale dialog opens only for a weighed item (flag "01") that was clicked and
                // when a scale is configured. Its weight and amount replace the quantity and the
                // amount.
                if (isClick && item.item_flag == "01" && scaleType != "无电子秤_none") {
                    // pos 上直接打。 不加称重模块
                    using (FrmScaleItem frm = new FrmScaleItem(item, salePriceRet.Price.Value, 0)) {
                    DialogResult DialogRe = frm.ShowDialog();

                    if (DialogRe == DialogResult.OK) {
                        paenEx.sale_amt = amt = frm.deAmt;
                        paenEx.item_qty = frm.deckg;
                    }
                    else {
                        return false;
                    }
                    }
                }

                else if (item.item_flag == "01" && eleIsDouPrice == "1") {
                    // 小数定价商品加入明细列表
                    paenEx.sale_amt = salePriceRet.Price.Value * item.item_qty;
                }
                else if (item.item_flag == "03" && (item.isPrimary && item.itemcs_flag == "1" || item.itemcs_flag == "0")) {
                    // The open-price dialog is centred vertically beside the item panel.
                    // Cancelling it aborts the whole add.
                    using (FrmItemEdit frm = new FrmItemEdit(OperType.Price, item, unitType)) {
                    frm.Location = new Point(pnlItemInfo.Location.X + pnlItemInfo.Width / 2, pnlItemInfo.Location.Y + pnlItemInfo.Height / 2 - frm.Height / 2);
                    frm.StartPosition = FormStartPosition.Manual;
                    if (frm.ShowDialog() == DialogResult.Yes) {
                        decimal price = frm.Result;
                        // 时价商品输入价格修改
                        BizPrice.ChangePrice(paenEx, price);
                    }
                    else {
                        return false;
                    }
                    }
                }
                else {
                    if (item.isPrimary && item.itemcs_flag == "1" || item.itemcs_flag == "0")
                        paenEx.sale_amt = amt;
                    else if (item.add_pri == "1") {
                        //套菜不分拆子商品需要加入金额.
                        paenEx.org_prc = paenEx.sale_prc = item.sale_prc;
                        paenEx.sale_amt = item.sale_prc;
                    }
                    else
                        paenEx.sale_amt = 0;
                }

                // With rounding mode "2" the difference between the raw and rounded amount goes
                // into round_amt, and a special-price line is re-tagged with SpecType "20" unless
                // the money rounding way is "0".
                if (saleSelType == "2") {
                    decimal dmoney = BizPrice.GetPosdecimal(amt);
                    if (dmoney != amt) {
                        paenEx.round_amt = amt - dmoney;
                    }
                    paenEx.sale_amt = dmoney;

                    if (!string.IsNullOrEmpty(salePriceRet.SaleType) && moneyRountWay != "0") {
                        paenEx.SpecType = "20";
                    }
                }

                // sale_amt keeps whatever the weighing dialog, the rounding step or the branches
                // above left in it.
                paenEx.unit_type = unitType;
                paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);

                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Height = 60;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                paenEx.Click += new EventHandler(saleItem_Click);

                listUserItemFood.Add(paenEx);

                // The panel is rebuilt from the list in reverse, so the newest line ends up docked
                // nearest the top, and every line is unchecked first.
                pnlSaleDetail.Controls.Clear();

                int j = 1;
                for (int i = 0; i < listUserItemFood.Count; i++) {
                    if (listUserItemFood[i].itemInfo.itemcs_flag == "0" || (listUserItemFood[i].itemInfo.itemcs_flag == "1" && listUserItemFood[i].itemInfo.isPrimary)) {
                        j++;
                    }
                    listUserItemFood[i].Checked = false;
                    pnlSaleDetail.Controls.Add(listUserItemFood[listUserItemFood.Count - i - 1]);
                }

                // Checks the newest line that is not a set-meal part, so a set meal's primary
                // stays selected while its parts are added.
                for (int i = 0; i < listUserItemFood.Count; i++) {
                    if (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "0" || (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "1" && listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.isPrimary)) {
                        listUserItemFood[listUserItemFood.Count - 1 - i].Checked = true;
                        break;
                    }
                }

                OderbySort();

                SetNextButton();

                lblMsg.Text = string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", item.item_name, item.item_barcode, item.sale_prc.ToString("F2"));

                // 记录操作日志 扫描热键加菜
                BizLog.AddLog(new pos_log
                {
                    item_id = item.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "扫描商品" + item.item_barcode,
                    oper_type = Utils.ToString(20)
                });

                StatisTotal();

                ShowDisplay.ShowDisplayImg(Utils.ToString(item.item_id));
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
            } catch (Exception ex) {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
                return false;
            }

            // Returns false when an exception was logged, so callers do not expand set-meal
            // parts.
            return true;
        }

        private void AddSaleDetailItem(UserItemFood itemFood, string primaryId) {
            try {
                List<bi_item> mcsList = bizDetail.GetcsModels(new bi_detailcsparam {
                    itemId = itemFood.itemInfo.item_id,
                    softid = SysPara.softid
                });
                // A set meal without a key gets a new one, and an empty primaryId argument falls
                // back to the item's existing key.
                if (string.IsNullOrWhiteSpace(itemFood.PrimaryId)) {
                    primaryId = Guid.NewGuid().ToString().Replace("-", "");
                    itemFood.PrimaryId = primaryId;
                }
                else if (string.IsNullOrWhiteSpace(primaryId)) {
                    primaryId = itemFood.PrimaryId;
                }

                //子商品
                for (int i = 0; i < mcsList.Count; i++) {
                    mcsList[i].main_id = itemFood.itemInfo.item_id;
                    mcsList[i].isPrimary = false;
                    mcsList[i].itemcs_flag = "1";
                    mcsList[i].child_id = mcsList[i].item_id;
                    //销售明细,数量都是1
                    AddSaleItem(mcsList[i], itemFood.unit_type, sellWay, false, primaryId);
                    pnlSaleDetail.Update();
                }
            } catch (Exception ex) {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// Returns true as soon as one part of the item is disabled (status "00") or not for sale.
        /// An exception is logged and the item counts as sellable.
        /// </summary>
        private bool isStopSale(int item_id) {
            bool isStopSale = false;

            try {
                List<bi_item> mcsList = bizDetail.GetcsModels(new bi_detailcsparam {
                    itemId = item_id,
                    softid = SysPara.softid
                });

                for (int i = 0; i < mcsList.Count; i++) {
                    if (mcsList[i].item_status == "00") {
                        MessageBoxEx.Show(this, "商品[" + mcsList[i].item_name + "]已停用,不能销售！", "", false);
                        return true;
                    }

                    if (mcsList[i].sale_flag == "0") {
                        MessageBoxEx.Show(this, "商品[" + mcsList[i].item_name + "]不可销售！", "", false);
                        return true;
                    }
                }
            } catch (Exception ex) {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }

            return isStopSale;
        }

        private bool isItemcs(UserItemFood itemFood) {
            bool ret = false;

            try {
                List<bi_item> mcsList = bizDetail.GetcsModels(new bi_detailcsparam {
                    itemId = itemFood.itemInfo.item_id,
                    softid = SysPara.softid
                });

                // true means the set meal has no parts. An empty result or a null result is
                // treated the same way.
                if (mcsList == null || mcsList.Count == 0) {
                    ret = true;
                }
            } catch (Exception ex) {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }

            return ret;
        }

        public decimal GetItemQty(UserItemFood uItem) {
            decimal qty = 0;

            qty = FrmCommon.GetItemQtyMilkTea(uItem);

            return qty;
        }

        private bool ExistsSaleList(bi_item item, string unit_type) {
            // An item id of 0 never matches an existing line.
            if (item.item_id == 0)
                return false;

            bool isExist = false;
            decimal itemprice = 0M;
            decimal addqty = 1;

            try {
                string saleSelType = BizSystem.GetValue("IsMoneyRudPriceAmt", false);//商品单价保留2位小数, 舍去 或 四舍五入

                foreach (Control control in pnlSaleDetail.Controls) {
                    if (control is UserItemFood) {
                        // A line is merged only when the item id, unit type, set-meal flag and
                        // size all match, and only for items with item_flag "00"; weighed,
                        // open-price and other flagged items always get a line of their own.
                        if (((UserItemFood)control).itemInfo.item_id == item.item_id && item.item_flag == "00"
                            && ((UserItemFood)control).unit_type == unit_type && ((UserItemFood)control).itemInfo.itemcs_flag == item.itemcs_flag && item.item_size == ((UserItemFood)control).itemInfo.item_size) {
                            //商品限制为00,商品属性为自由定价--包称,时价,会员
                            if (((UserItemFood)control).itemInfo.item_qty <= 0)
                                ((UserItemFood)control).itemInfo.item_qty = 1;

                            if (unit_type == "A")
                                addqty = GetItemQty((UserItemFood)control) + 1;
                            else if (unit_type == "B")
                                addqty = GetItemQty((UserItemFood)control) + ((UserItemFood)control).itemInfo.item_qty * ((UserItemFood)control).itemInfo.unit_factor;

                            if (FrmCommon.CheckItemQty(item, addqty, sellWay, this)) {
                                if (sellWay == SellWay.Return) {
                                    ((UserItemFood)control).item_qty = ((UserItemFood)control).item_qty - 1;
                                }
                                else {
                                    ((UserItemFood)control).item_qty = ((UserItemFood)control).item_qty + 1;
                                }

                                // 累加的价格增加特价处理 
                                // 如果原价销售,不取特价
                                EvenzkResult evenzk = BizPrice.GetEvenzkPrice(item);
                                SalePriceRet salePriceRet = BizPrice.GetSalePrice(item, unit_type, vipType, isIntegral, 0.00M, vipInfo);
                                if (evenzk != null && evenzk.EvevLevels != null) {
                                    if (((UserItemFood)control).unit_type == "A" && ((UserItemFood)control).itemInfo.zk_flag == "1") {
                                        decimal canwis = ((UserItemFood)control).item_qty;
                                        // Rebuilds the line price from scratch for every unit: the
                                        // unit price for unit n is the lower of the tier price at
                                        // quantity n and the normal sale price. For example, with
                                        // a normal price of 10, a tier price of 8 from the third
                                        // cup and a quantity of 3, the sum is 10 + 10 + 8 = 28 and
                                        // sale_prc becomes 28 / 3.
                                        for (int iIdx = 1; iIdx <= canwis; iIdx++) {
                                            decimal curPrice = item.sale_prc;
                                            decimal levelPrice = BizCommon.GetSpecLevelPrice(evenzk.EvevLevels, item.sale_prc, iIdx);
                                            if (levelPrice < salePriceRet.Price.Value) {
                                                curPrice = levelPrice;
                                                salePriceRet.SaleType = "70";
                                            }
                                            else {
                                                curPrice = salePriceRet.Price.Value;
                                            }

                                            itemprice += curPrice;
                                        }

                                        ((UserItemFood)control).sale_prc = itemprice / canwis;
                                    }
                                    else {
                                        itemprice = ((UserItemFood)control).sale_prc * ((UserItemFood)control).item_qty;
                                    }
                                }
                                else {
                                    // 非待客价格问题.
                                    itemprice = ((UserItemFood)control).sale_prc * ((UserItemFood)control).item_qty;
                                }

                                if (saleSelType == "2") {
                                    // 四舍五入模式
                                    itemprice = BizPrice.GetPosdecimal(itemprice);
                                }

                                ((UserItemFood)control).sale_amt = itemprice;
                                ((UserItemFood)control).Checked = true;

                                StatisTotal();
                            }

                            isExist = true;
                            break;
                        }
                    }
                }

                if (isExist) {
                    // Re-marks the selection so that every line of the same item, unit type and
                    // set-meal flag shows as checked and all others are cleared. Size is not
                    // compared here, so all sizes of the item stay highlighted.
                    foreach (Control control in pnlSaleDetail.Controls) {
                        if (control is UserItemFood) {
                            if (((UserItemFood)control).itemInfo.item_id == item.item_id && ((UserItemFood)control).unit_type == unit_type && ((UserItemFood)control).itemInfo.itemcs_flag == item.itemcs_flag) {
                                ((UserItemFood)control).Checked = true;
                            }
                            else
                                ((UserItemFood)control).Checked = false;
                        }
                    }
                }
            } catch (Exception ex) {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }

            return isExist;
        }

        private void StatisTotal() {
            //总数量
            dPaidTotal = 0M; //最终支付金额
            dQnty = 0M; //总数量
            decimal firstAmt = 0;//第一个支付金额
            int i = 0;

            try {
                foreach (Control control in pnlSaleDetail.Controls) {
                    if (control is UserItemFood) {
                        UserItemFood uItem = (UserItemFood)control;
                        // Only main lines count toward the quantity total. Parts add money only
                        // when add_pri is "1". Amounts are summed as absolute values, and the sign
                        // for returns is applied afterwards.
                        if ((uItem.itemInfo.itemcs_flag == "0" || uItem.itemInfo.itemcs_flag == "1" && uItem.itemInfo.isPrimary)) {
                            dPaidTotal = dPaidTotal + Math.Abs(uItem.sale_amt);
                            dQnty = dQnty + uItem.item_qty;
                        }
                        else if (uItem.itemInfo.itemcs_flag == "1" && uItem.itemInfo.add_pri == "1") {
                            dPaidTotal = dPaidTotal + Math.Abs(uItem.sale_amt);
                        }

                        if (uItem.tasteInfos != null && uItem.tasteInfos.Count > 0) {
                            foreach (bi_taste taste in uItem.tasteInfos) {
                                // A topping with qty_dou "1" is charged per unit, for example 2
                                // cups × 3 = 6; otherwise it is charged once per line.
                                if (taste.qty_dou == "1") //口味加价是否数量作用
                                    dPaidTotal = dPaidTotal + Math.Abs(uItem.item_qty * taste.add_range);
                                else
                                    dPaidTotal = dPaidTotal + Math.Abs(taste.add_range);
                            }
                        }

                        // firstAmt is the first line in panel order, which is the newest line; it
                        // is shown on the customer display when the total is not sent.
                        if (i == 0) {
                            firstAmt = Math.Abs(uItem.sale_amt);
                        }
                        i++;
                    }
                }

                string saleSelType = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                // Mode "3" rounds the whole receipt; modes "2" and others round per line.
                if (saleSelType == "3") {
                    dPaidTotal = BizPrice.GetPosdecimal(dPaidTotal); // 四角五入 四舍五入模式
                }

                dPayAmt = dPaidTotal;

                if (sellWay == SellWay.Return) {
                    dPayAmt = -dPaidTotal;
                    // For returns the amount due is negative and is capped at 0 from above; for
                    // sales it is capped at 0 from below. In both cases discount, other and
                    // prepaid amounts are subtracted first.
                    dPaidTotal = -dPaidTotal - FreeAmt - otherAmt - yfPayAmt;
                    if (dPaidTotal > 0)
                        dPaidTotal = 0;
                } else {
                    dPaidTotal = dPaidTotal - FreeAmt - otherAmt - yfPayAmt;
                    if (dPaidTotal < 0)
                        dPaidTotal = 0;
                }

                display_info displate;
                if (BizSystem.IsSendTotalAmt()) {
                    displate = new display_info();
                    displate.disCmd = DisCmd.GetSaleMoney;
                    displate.disText = new string[] { dPaidTotal.ToString("0.00") };
                    Display.SendDis(displate);
                }
                else {
                    displate = new display_info();
                    displate.disCmd = DisCmd.GetSaleMoney;
                    displate.disText = new string[] { firstAmt.ToString("0.00") };
                    Display.SendDis(displate);
                }

                SetQuickKey(dPaidTotal);

                uReceipt.sale_amt = dPaidTotal.ToString("0.00");
                uTotalAmt.sale_amt = dPayAmt.ToString("0.00");

                // The total-changed handler runs only when the payable amount actually differs
                // from the last value.
                if (tmpAmt != dPayAmt) {
                    lblTotal_TextChanged(null, null);
                    tmpAmt = dPayAmt;
                }

                // Rounding to 4 decimals before the zero test treats tiny leftovers as settled.
                if (Math.Round(dPaidTotal, 4) == 0) {
                    isOk = true;
                }
                else {
                    isOk = false;
                }

                lblQnty.Text = dQnty.ToString("0.00");
                if (!isVipPay) {
                    isVipPay = true;
                }

                if (!isVipZC)
                    isVipZC = true;

            } catch (Exception ex) {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        private void SetQuickKey(decimal payAmt) {
            var quickList = BizPay.GetQuickKeyLst(payAmt);

            // The four quick-pay buttons show the first four suggestions, so the list is expected
            // to hold at least four entries.
            bntex6.ButtonText = quickList[0].ToString();
            bntex5.ButtonText = quickList[1].ToString();
            bntex4.ButtonText = quickList[2].ToString();
            bntex1.ButtonText = quickList[3].ToString();
        }

        private void saleItem_Click(object sender, EventArgs e)
        {
            try
            {
                paenEx = (UserItemFood)sender;
                TastePage = 1;

                // The panel state is taken from the clicked line first, so the taste and change
                // handlers below work on this line.
                tasteInfos = ((UserItemFood)sender).tasteInfos;

                // Items whose item_flag is "00" have no tastes, so the taste panel is emptied and
                // hidden.
                if (((UserItemFood)sender).itemInfo.item_flag != "00")
                    bizTaste.BindTaste(pnlTaste, ((UserItemFood)sender).itemInfo.item_id, false, "01", "", 1, UserItemFood.Style.Taste);
                else
                {
                    pnlTaste.Controls.Clear();
                    pnlTaste.Visible = false;
                }

                // Sizes are offered only for plain items (itemcs_flag "0"). For other items the
                // size panel keeps whatever it showed before.
                if (((UserItemFood)sender).itemInfo.itemcs_flag == "0")
                {
                    pnlSize.Controls.Clear();
                    pnlSize.Visible = false;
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

                // operateFlag holds the mode chosen earlier, so clicking a line re-runs taste
                // selection or item change for that line.
                if (operateFlag == "taste")
                {
                    btnTaste_Click(null, null);
                }
                else if (operateFlag == "change")
                {
                    btnChange_Click(null, null);
                }

                // When PosMustInputToItem is "1", the salesperson label follows the clicked line's
                // salesperson.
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

        private void lblTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The customer display is refreshed on a worker task so the total label's change
                // event does not wait on the device. GetItemLst marshals back to the UI thread to
                // read the controls.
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
                // Serialises display updates, because several total changes in a row start
                // overlapping tasks. Monitor.Exit in the finally runs even when Enter threw, which
                // would raise its own exception there.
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

        private void pnlTitle2_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left == e.Button)
            {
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
                    int left = pt.X - offset.X;
                    int top = pt.Y - offset.Y;
                    // Left and top are clamped at zero only. The form can still be moved past the
                    // right or bottom edge of the screen.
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

        /// <summary>
        /// 根据商品列表
        /// </summary>      
        /// <returns></returns>
        private List<MILELOR.Cloud.POS.Model.DisplayItemInfo> GetItemLst()
        {
            List<MILELOR.Cloud.POS.Model.DisplayItemInfo> itemLst = new List<MILELOR.Cloud.POS.Model.DisplayItemInfo>();
            // When called from a worker task, the panel controls are read on the UI thread through
            // a blocking Invoke. itemLst is filled in place, so it is complete once Invoke
            // returns.
            if (pnlSaleDetail.InvokeRequired)
            {
                pnlSaleDetail.Invoke(new ThreadStart(() =>
                {
                    foreach (Control ctl in pnlSaleDetail.Controls)
                    {
                        if (ctl is UserItemFood)
                        {
                            // Inserting at index 0 reverses the panel order, so the display gets
                            // lines in the opposite order from pnlSaleDetail.Controls.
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
            // On a return sale, quantity and amount are shown with a leading minus, using absolute
            // values so a value that is already negative is not shown with two minus signs.
            if (sellWay != MILELOR.Cloud.POS.Model.SellWay.tuihuo)
            {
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
            try
            {
                //查询方式:0,模糊查询;1.精确查询
                if (qtype == 1)
                    queryType = MILELOR.Cloud.POS.Model.QueryType.Accuracy;
                else
                    queryType = MILELOR.Cloud.POS.Model.QueryType.Fuzzy;

                #region 特殊编码处理

                string elescalageStart = BizSystem.GetValue("elescalageStart", false);
                string elenumStart = BizSystem.GetValue("elenumStart", false);
                string elebarCodeType = BizSystem.GetValue("elebarCodeType", false);
                int intelebarCodeType = Utils.ToIntEx(BizSystem.GetValue("elebarCodeType", false));
                int intelescalageQty = Utils.ToIntEx(BizSystem.GetValue("elescalageQty", false));

                // These defaults apply only when the setting is empty. The prefixes are compared
                // with StartsWith, so they may be any length, but the code is always cut from
                // fixed positions after the first two characters.
                if (string.IsNullOrEmpty(elescalageStart)) { elescalageStart = "22"; }
                if (string.IsNullOrEmpty(elenumStart)) { elenumStart = "25"; }
                if (string.IsNullOrEmpty(elebarCodeType)) { elebarCodeType = "02"; }
                intelebarCodeType = Utils.ToIntEx(elebarCodeType);

                #region 搜索商品

                indexPage = 1;
                bool isWightCode = false;
                decimal? numamt = 0;
                string qtyOrAmt = string.Empty;

                // An empty key only shows a message. Nothing is searched and the item panel is
                // left as it was.
                if (string.IsNullOrEmpty(sechkey))
                {
                    lblMsg.Text = "没有输入搜索关键字";
                    return;
                }

                qtyOrAmt = "amt";
                // A 13-character key that starts with the scale or count prefix is read as a scale
                // barcode. Characters 2 to 6 are the item code. The five characters just before
                // the last one hold the amount or quantity; the last character is not used.
                if (sechkey.Length == 13 && (sechkey.StartsWith(elescalageStart) || sechkey.StartsWith(elenumStart)))
                {
                    isWightCode = true;

                    //取条码
                    string itembarCode = sechkey.Substring(2, 5);
                    //取数量或金额
                    string tempAmt = sechkey.Substring(sechkey.Length - 6, 5);
                    // Type "07" reads the value as a quantity, scaled by the elescalageQty
                    // setting. Any other type reads it as an amount, scaled by elebarCodeType
                    // parsed as a number. The default "02" gives a scale of 2.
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
                // A single match goes straight into the sale. For a scale code, the third argument
                // is false, which turns off whatever behaviour it controls for keyed entries.
                if (((Control)pnlItemInfo).Controls.Count == 1)
                {
                    itemInfo_ItemInfoChange(((Control)pnlItemInfo).Controls[0], null, !isWightCode, false);
                }
                else if (((Control)pnlItemInfo).Controls.Count == 0 && sechkey != "000000")
                {
                    // A scale code with no match reports the missing item and stops. The key
                    // "000000" skips this branch even when nothing matched.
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

                    // This return ends the whole loop, not just the current key, so keys after an
                    // empty one are never searched.
                    if (string.IsNullOrEmpty(sechkey))
                    {
                        lblMsg.Text = "没有输入搜索关键字";
                        return;
                    }

                    qtyOrAmt = "amt";
                    // The same scale-code parsing as in SechItem, done for each key. Keys here are
                    // always matched exactly, whatever qtype is passed.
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
                            // A scale code with no match also ends the loop for every remaining
                            // key.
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

        private void pnlClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ResetSale()
        {
            try
            {
                // The sheet number is fetched on a background task. Until it finishes, sheetNo may
                // still hold the previous sale's number.
                GetSaleSheetNo();
                ClearSaleDetail();

                listUserItemFood.Clear();
                pnlSize.Controls.Clear();
                pnlTaste.Controls.Clear();
                pnlSize.Visible = false;
                pnlTaste.Visible = false;

                // Blanks the customer display and member info after the local state has been
                // cleared.
                ShowDisplay.ShowDisplayItem(null, "0.00");
                ShowDisplay.ShowDisVipInfo(null);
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
                    sheetNo = BizCommon.GetSheetNo(out sLongSheetNo);
                    // The label is set from the background task through SetText.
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
                // The chained assignment sets all four fields to "0.00".
                this.lblQnty.Text = this.uTotalAmt.sale_amt =
                    this.uReceipt.sale_amt = this.lblChange.Text = "0.00";
                tmpAmt = 0;
                // Every reset puts the sale back into normal sale mode, which ends any return
                // mode.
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

                // When the timestamp splits into three parts on spaces, the middle part is
                // dropped. Any other shape is used as it is.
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

                dPaidTotal = dQnty = 0;

                changeZC = 0;
                isSync = true;

                // A new token list is created for each sale, so tokens from earlier sales are not
                // carried over.
                tokenList = new List<string>();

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
                // Deleting a line needs the "AN" permission. Without it the handler returns before
                // anything is removed or logged.
                bool pDelete = AuthOper.Authorized("AN");
                if (!pDelete) { return; }
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (item is UserItemFood)
                    {
                        //获取当前选中商品的唯一键
                        if (((UserItemFood)item).Checked)
                        {
                            sItemBarcode = ((UserItemFood)item).PrimaryId;
                            if (!string.IsNullOrWhiteSpace(sItemBarcode))
                            {
                                // A non-empty PrimaryId marks a set-meal line. Only the primary
                                // may start the delete; a detail line stops the whole handler, so
                                // nothing below runs.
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
                            // Only the first checked line is handled. The break also stops the
                            // foreach right after a control was removed from the collection it
                            // walks.
                            break;
                        }
                    }
                }
                // A set-meal primary is removed through DelItem so all lines sharing its PrimaryId
                // go together. Plain items were already removed inside the loop, where
                // sItemBarcode stayed empty.
                if (!string.IsNullOrWhiteSpace(sItemBarcode)) { DelItem(sItemBarcode); }

                memo = string.Empty;
                remarks = null;
                lblRemark.Text = memo;
                pnlSize.Controls.Clear();
                pnlTaste.Controls.Clear();
                // Walks the list from its last entry backward and selects the first plain item or
                // set-meal primary it finds. The taste and size panels are then rebuilt for that
                // line.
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
                        // Shows the paging panel when the lines need more height than the panel
                        // has. This reads Controls[0], so it needs at least one line left; the
                        // loop runs only when listUserItemFood is not empty.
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
            // Removing a control while iterating changes the collection, so the loop can skip
            // neighbours. It runs again after any removal and stops only after a pass that removes
            // nothing, which clears every line sharing this PrimaryId.
            if (isok) DelItem(primaryId);
        }

        /// <summary>
        /// 按输入商品重排序号
        /// </summary>
        private void OderbySort()
        {
            int OrderTotal = GetOrderCount();
            int t = 0;

            for (int i = 0; i < pnlSaleDetail.Controls.Count; i++)
            {
                if (pnlSaleDetail.Controls[i] is UserItemFood)
                {
                    ((UserItemFood)pnlSaleDetail.Controls[i]).Order = OrderTotal - t;
                }
                // Only plain items (itemcs_flag "0") and set-meal primaries advance the counter,
                // so the detail lines of a set meal share their primary's number. The cast assumes
                // every control in the panel is a UserItemFood.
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
            // Counts numbered lines: plain items plus set-meal primaries. Detail lines of a set
            // meal are left out so the count matches what OderbySort hands out.
            int ordercount = 0;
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

        /// <summary>
        /// 是否销售状态
        /// </summary>
        /// <returns></returns>
        private bool isSale()
        {
            try
            {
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
            // Lowering quantity needs the "A0" permission. Raising quantity in btnAdd_Click has no
            // such check.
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
                            // Any checked set-meal detail line blocks the edit before the dialog
                            // opens. The quantity of a set meal can only be changed through its
                            // primary.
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
                    if (frmEdit.ShowDialog() == DialogResult.Yes)
                    {
                        // A result of zero is treated as no change, so this dialog never sets a
                        // quantity to zero.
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

        /// <summary>
        /// 改变量
        /// </summary>
        /// <param name="operType"></param>
        /// <param name="qnty"></param>
        private void ChangeQty(string operType, decimal qnty = 0)
        {
            // itemNO ends up holding the PrimaryId of the checked main item, which links its
            // set-meal parts to it.
            string itemNO = string.Empty;
            // The first pass only blocks the change when any checked line is a set-meal part;
            // parts always follow their main item.
            foreach (Control item in pnlSaleDetail.Controls)
            {
                if (item is UserItemFood)
                {
                    if (((UserItemFood)item).Checked)
                    {
                        if (!((UserItemFood)item).itemInfo.isPrimary)
                        {
                            MessageBoxEx.Show(this, "套菜明细不能单独修改数量！", "", false);
                            return;
                        }
                    }
                }
            }

            foreach (Control item in pnlSaleDetail.Controls)
            {
                if (item is UserItemFood && ((UserItemFood)item).Checked)
                {
                    // The PrimaryId is read before the quantity changes because the part lookups
                    // below match on it.
                    itemNO = ((UserItemFood)item).PrimaryId;
                    switch (operType)
                    {
                        case "+":
                            if (sellWay == SellWay.Food_Back)
                            {
                                // In a return sale quantities are negative, so "+" moves one step
                                // further from zero: -2 becomes -3.
                                qnty = ((UserItemFood)item).item_qty - 1;
                            }
                            else
                            {
                                qnty = ((UserItemFood)item).item_qty + 1;
                            }
                            break;
                        case "-":
                            if (sellWay == SellWay.Food_Back)
                            {
                                // In a return sale "-" moves toward zero; reaching 0 means the
                                // line was at -1 and cannot shrink further.
                                qnty = ((UserItemFood)item).item_qty + 1;
                                if (qnty == 0)
                                {
                                    MessageBoxEx.Show(this, "数量已经为-1，不能再减少！", "", false);
                                    return;
                                }
                            }
                            else
                            {
                                // A normal sale line must keep at least 1; going from 1 to 0 is
                                // refused rather than deleting the line.
                                qnty = ((UserItemFood)item).item_qty - 1;
                                if (qnty <= 0)
                                {
                                    MessageBoxEx.Show(this, "数量小于等于1时，不能再减少！", "", false);
                                    return;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    // Every set-meal part is checked against the new main quantity before anything
                    // changes, so one failing part cancels the whole change and no line is left
                    // half updated.
                    if (((UserItemFood)item).itemInfo.isPrimary)
                    {
                        foreach (Control control in pnlSaleDetail.Controls)
                        {
                            if (control is UserItemFood)
                            {
                                if (!((UserItemFood)control).itemInfo.isPrimary
                                    && ((UserItemFood)control).PrimaryId == itemNO)
                                {
                                    if (!FrmCommon.CheckQty((UserItemFood)control, qnty, sellWay))
                                        return;
                                }
                            }
                        }
                    }
                    // The log entry is written whether or not ChangQty accepted the new quantity.
                    if (FrmCommon.ChangQty((UserItemFood)item, qnty, sellWay))
                    {
                        ChangeQty((UserItemFood)item);
                    }
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = Utils.ToStringEx((SellOper.Qty_Chang)),
                        item_id = ((UserItemFood)item).itemInfo.item_id
                    });
                    if (((UserItemFood)item).itemInfo.isPrimary)
                    {
                        foreach (Control control in pnlSaleDetail.Controls)
                        {
                            if (control is UserItemFood)
                            {
                                if (!((UserItemFood)control).itemInfo.isPrimary
                                    && ((UserItemFood)control).PrimaryId == itemNO)
                                {
                                    // A part's itemInfo.item_qty is its count per set, so its line
                                    // quantity is that times the new main quantity: 2 per set with
                                    // 3 sets gives 6.
                                    FrmCommon.ChangQty((UserItemFood)control, ((UserItemFood)control).itemInfo.item_qty * ((UserItemFood)item).item_qty, sellWay);
                                    BizLog.AddLog(new pos_log()
                                    {
                                        oper_type = Utils.ToStringEx((SellOper.Qty_Chang)),
                                        item_id = ((UserItemFood)control).itemInfo.item_id
                                    });
                                }
                            }
                        }
                    }
                }
            }
            // Totals are recomputed once after all lines change, not for each line.
            StatisTotal();
        }

        /// <summary>
        /// 点击会员事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVipInfo_Click(object sender, EventArgs e)
        {
            try
            {
                bool isSure = AuthOper.Authorized("A6");
                if (!isSure)
                {
                    return;
                }
                using (FrmVipInfo frm = new FrmVipInfo(null, null))
                {
                    // The current member is cleared before the dialog opens, so cancelling leaves
                    // the sale with no member.
                    vipInfo = null;
                    Point p = this.PointToScreen(this.btnMore.Location);
                    // The position taken from btnMore is overwritten here, which centres the
                    // dialog on this form.
                    p.X = (this.Width / 2) - frm.Width / 2;
                    p.Y = (this.Height / 2) - frm.Height / 2;
                    frm.Location = p;
                    frm.StartPosition = FormStartPosition.Manual;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        frmVipInfo_SelVipInfo(frm.objVipInfo);
                        BizLog.AddLog(new pos_log(){
                            oper_type = Utils.ToStringEx(SellOper.VipOtherPay),
                            oper_txt = "会员编号：" + frm.VipNo
                        });
                    }
                    else
                    {
                        // On cancel the customer display is cleared to match the cleared member.
                        ShowDisplay.ShowDisVipInfo(null);
                    }
                }
            }
            catch (Exception ex)
            {
                this.lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 会员信息
        /// </summary>
        /// <param name="vipInfo"></param>
        private void frmVipInfo_SelVipInfo(vip_infoResult vipInfo)
        {
            try
            {
                this.vipInfo = vipInfo;
                if (vipInfo != null)
                {
                    vipType = vipInfo.viptype_no;
                    lblVipNo.Text = vipInfo.vip_no;
                    lblVipName.Text = vipInfo.vip_name;
                    lblIntegral.Text = Utils.ToDecimal(vipInfo.vip_integral).ToString("0.00");
                    lblStore.Text = Utils.ToDecimal(vipInfo.spare_amt).ToString("0.00");
                    isIntegral = vipInfo.is_integral == "1";
                    // Member prices are applied only when the member has a number; points and
                    // balance are shown either way.
                    if (!string.IsNullOrWhiteSpace(vipInfo.vip_no))
                        SetPricePrc();
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = Utils.ToStringEx(SellOper.VipOtherPay),
                        sheet_no = sheetNo,
                        oper_txt = "会员号：" + vipInfo.vip_no + ",消费前金额：" + vipInfo.spare_amt.ToString()
                    });
                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 会员重新计算价格
        /// </summary>
        private void SetPricePrc()
        {
            MILELOR.Cloud.POS.Model.bi_item itemInfo = null;
            MILELOR.Cloud.POS.Model.SalePriceRet ret = null;
            foreach (Control item in this.pnlSaleDetail.Controls)
            {
                if (item is UserItemFood)
                {
                    ret = new MILELOR.Cloud.POS.Model.SalePriceRet();
                    itemInfo = new bi_item();
                    itemInfo = ((UserItemFood)item).itemInfo;
                    // Lines with item_flag "03", lines with no discount flag, and lines with a
                    // zero amount keep their current price.
                    if (itemInfo.item_flag != "03" && itemInfo.zk_flag == "1" && ((UserItemFood)item).sale_amt != 0)
                    {
                        ChangePrice((UserItemFood)item, vipType);
                        // Repainting after each line keeps the list responsive when many lines are
                        // repriced.
                        Application.DoEvents();
                    }
                }
            }
            StatisTotal();
        }

        /// <summary>
        /// 会员则改变价格
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="vipType"></param>
        private void ChangePrice(MILELOR.Cloud.POS.ControlEx.UserItemFood uItem, string vipType)
        {
            decimal amt = 0;
            decimal roundAmt = 0;
            string isMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
            SalePriceRet ret = BizPrice.GetSalePrice(uItem.itemInfo, uItem.unit_type, vipType,
                      isIntegral, 0, vipInfo, uItem.sale_prc);
            // The amount uses the new price times the current quantity, so a 12.00 price on 2 cups
            // gives 24.00 before any doubling or rounding.
            amt = ret.Price.Value * uItem.item_qty;
            string eleIsDouPrice = BizSystem.GetValue("eleIsDouPrice", false);
            // When eleIsDouPrice is "1", lines with item_flag "01" that are not chef items are
            // counted twice.
            if (uItem.itemInfo.item_flag == "01" && eleIsDouPrice == "1" && uItem.itemInfo.itemcs_flag != "1")
            {
                amt *= 2; 
            }
            // With rounding mode "2", the rounded-off part is kept in round_amt: 24.37 rounded to
            // 24.30 stores 0.07.
            if (isMoneyRudPriceAmt == "2")
            {
                decimal posAmt = BizPrice.GetPosdecimal(amt);
                if (posAmt != amt)
                {
                    roundAmt = amt - posAmt;
                }
                amt = posAmt;
            }
            // Lines with no discount, and chef items unless the price rule is type "40", keep
            // their old price; only the integral flag below is updated.
            if (uItem.itemInfo.zk_flag == "0" ||
                (uItem.itemInfo.itemcs_flag == "1" && ret.SaleType != "40"))//厨师不打折
            {
            }
            else
            {
                // The new price is taken only when it is lower, or when the rule marks it as a
                // member price, which applies even if higher.
                if (ret.Price < uItem.sale_prc || (!string.IsNullOrEmpty(ret.SaleMsg) && ret.SaleMsg == "vipprc"))
                {
                    uItem.sale_prc = ret.Price.Value;
                    uItem.sale_amt = amt;
                    if (isMoneyRudPriceAmt == "2")
                        uItem.round_amt = roundAmt;
                    uItem.SpecType = ret.SaleType;
                    uItem.SpecSheet = ret.SaleSheet_no;
                }
            }
            // The integral flag and redraw happen even when the price was not changed.
            uItem.is_integral = ret.Is_integral;
            uItem.Update();
        }

        private void dialogFrom(System.Windows.Forms.Form frm, bool IsCenter = false)
        {
            bool flag = true;
            try
            {
                    if (flag)
                    {
                        Point pt = new System.Drawing.Point();
                        if (IsCenter)
                        {
                            System.Drawing.Rectangle rect = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                            // Centred on the primary screen rather than on this form.
                            pt.X = (rect.Width - frm.Width) / 2;
                            pt.Y = (rect.Height - frm.Height) / 2;
                        }
                        else
                        {
                            pt = this.PointToScreen(btnMore.Location);
                            // Otherwise the dialog is placed relative to btnMore: 390 pixels right
                            // and raised by half its height plus 140.
                            pt.X += 390;
                            pt.Y -= (frm.Height / 2 + 140);
                        }
                        frm.Location = pt;
                        frm.StartPosition = FormStartPosition.Manual;
                        frm.TopMost = true;
                        frm.ShowDialog();
                        // The form is disposed here, so callers must not use it after this call.
                        frm.Dispose();
                    }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 取消菜品口味
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancleTaste_Click(object sender, EventArgs e)
        {
            bizTaste_EscTaste(null, null);
        }

        /// <summary>
        /// 重置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReset_Click(object sender, EventArgs e)
        {
            // Resetting needs the "AM" permission; without it the sale stays as is.
            bool IsSure = AuthOper.Authorized("AM");
            if (!IsSure)
            {
                return;
            }
            ResetSale();
            ShowFrom(ShowWindow.Btn, null, null);
        }

        /// <summary>
        /// 快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMainMilkTea_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl alone matches; Ctrl+Shift+N does not start network payment.
            if (Control.ModifierKeys == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.N:
                        NetControl();
                        break;
                    default:
                        break;
                }
            }
            if (e.KeyCode == Keys.F12)
            {//110W余额支付
                // Balance payment by F12 needs a member with chg_amt above zero, a normal sale,
                // pay way "202" enabled and isVipZC set.
                if (vipInfo != null && vipInfo.chg_amt > 0 && sellWay != SellWay.Food_Back 
                    && BizCommon.GetPosPayWayIsUse("202")
                    && isVipZC)
                {
                    btnChangePay(vipInfo.vip_no);
                }
            }
        }

        void DoPrint(pos_master master, List<pos_detail> details, List<pos_pay> pays, vip_infoResult vipInfo, List<pos_detailtaste> detailTastes)
        {
            try
            {
                Result result = new Result();
                string errmsg = string.Empty;
                // Runs on the print thread, so the form label is set on the UI thread.
                this.Invoke(new ThreadStart(() => { lblMsg.Text = "保存数据成功"; }));
                bool isPrintSuc = false;
                // The only difference between branches is whether img is passed; the layout choice
                // is the same in both.
                if (img != null)
                {
                    if (SysPara.Trade == PosTrade.HexDragon && SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
                        isPrintSuc = bizSale.PrintData(master, details, pays, vipInfo, img, detailTastes, ref errmsg);
                    else
                        isPrintSuc = bizSale.PrintDataBak(master, details, pays, vipInfo, img, detailTastes, ref errmsg);
                }
                else
                {
                    if (SysPara.Trade == PosTrade.HexDragon && SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
                        isPrintSuc = bizSale.PrintData(master, details, pays, vipInfo, null, detailTastes, ref errmsg);
                    else
                        isPrintSuc = bizSale.PrintDataBak(master, details, pays, vipInfo, null, detailTastes, ref errmsg);
                }

                if (!isPrintSuc)
                {
                    if (!string.IsNullOrWhiteSpace(errmsg))
                        MessageBoxEx.Show(this, "打印出错，错误原因：" + errmsg, "", false);
                    return;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        void DoOpenCashbox()
        {
            string errmsg = string.Empty;
            try
            {
                // When Open fails with an empty message, nothing is shown or logged.
                if (!Cashbox.Open(ref errmsg))
                {
                    if (!string.IsNullOrWhiteSpace(errmsg))
                    {
                        MessageBoxEx.Show(this, "无法打开钱箱，错误信息:" + errmsg, "", false);
                        return;
                    }
                }
                else
                {
                    // Log type 19 records each drawer opening.
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = 19.ToStringEx(),
                    });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                // Invoke marshals the close onto the UI thread; an error here, for example after
                // the form is gone, is swallowed.
                this.Invoke(new ThreadStart(() =>
                {
                    if (frmwait != null)
                        frmwait.Close();
                }));
            }
            catch { }
        }

        /// <summary>
        /// 计算商品数量
        /// </summary>
        void ChangeQty(UserItemFood uItem)
        {
            bi_item itemInfo = uItem.itemInfo;
            EvenzkResult result = BizPrice.GetEvenzkPrice(itemInfo);
            if (result != null && result.EvevLevels != null)
            {
                if (uItem.unit_type == "A")
                {
                    SalePriceRet ret = BizPrice.GetSalePrice(itemInfo, uItem.unit_type, vipType, isIntegral, 0, vipInfo);//0实际售价
                    List<UserItemFood> list = new List<UserItemFood>();
                    foreach (Control ctrl in pnlSaleDetail.Controls)
                    {
                        if (ctrl is UserItemFood)
                        {
                            if (((UserItemFood)ctrl).itemInfo.item_id == uItem.itemInfo.item_id
                                && (((UserItemFood)ctrl).unit_type == "A") && ((UserItemFood)ctrl).itemInfo.zk_flag == "1")
                            {
                                list.Add((UserItemFood)ctrl);
                            }
                        }
                    }

                    if (list != null && list.Count > 0)
                    {
                        int hasQty = 0;
                        // Lines are taken in Order so the price tiers run through the total
                        // quantity: with lines of 2 and 3, the second line uses tiers 3 to 5.
                        list = list.OrderBy(p => p.Order).ToList();
                        foreach (var itmeUser in list)
                        {
                            decimal _dAmt = 0;
                            decimal intqty = Math.Abs(itmeUser.item_qty);
                            // Lines with fewer than one unit are skipped and do not move the tier
                            // count.
                            if (intqty < 1)
                            {
                                continue;
                            }
                            for (int i = hasQty + 1; i <= (intqty + hasQty); i++)
                            {
                                decimal _price = itemInfo.sale_prc;

                                decimal _spePrice = BizCommon.GetSpecLevelPrice(result.EvevLevels, itemInfo.sale_prc, i);
                                // The tier price is used only when it is cheaper than the normal
                                // price, and sale type 70 then marks the whole item.
                                if (_spePrice < ret.Price.Value)
                                {
                                    _price = _spePrice;
                                    ret.SaleType = "70";
                                }
                                else
                                {
                                    _price = ret.Price.Value;
                                }

                                _dAmt = _dAmt + _price;
                            }

                            if (sellWay == SellWay.TunChangRefund)
                            {
                                // During a return the amount is forced negative whatever the sign
                                // of the quantity.
                                itmeUser.sale_amt = -Math.Abs(_dAmt);
                            }
                            else
                            {
                                itmeUser.sale_amt = _dAmt;
                            }
                            // The unit price is the average over the tiers: 10 + 8 for 2 units
                            // gives 9.
                            itmeUser.sale_prc = _dAmt / intqty;

                            hasQty += intqty.ToIntEx();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 组织付款数据
        /// </summary>
        List<PayInfo> GetPayInfos()
        {
            List<PayInfo> list = new List<PayInfo>();
            foreach (var item in pays)
            {
                list.Add(new PayInfo() { CardNo = item.card_no, PayType = item.pay_way, Paid = item.pay_amt.ToDecimal() });//CardNo = 支付账号,PayType = 支付方式编码, Paid = 支付金额
            }
            return list;
        }

        pos_master GetSaleMaster()
        {
            pos_master master = new pos_master();
            try
            {
                master.appr_flag = "0";
                // The branch number stored on the sale is the system branch with "01" appended.
                master.branch_no = SysPara.BranchNo + "01";
                master.deal_no = SysPara.DealNo;
                master.jh_no = SysPara.Jh;
                master.ml_amt = decimal.Zero;
                master.oper_id = SysPara.operId;
                master.oper_txt = DateTimeEx.GetNowDate;
                // Paid, original and real amount all take dPayAmt, so no discount is recorded on
                // the master.
                master.pay_amt = this.dPayAmt;
                master.sheet_no = sheetNo;
                master.softid = SysPara.softid.ToStringEx();
                master.vip_no = lblVipNo.Text;
                master.oper_date = saleDate;
                master.org_amt = this.dPayAmt;

                // The sheet type is the numeric value of sellWay, which also picks the payment
                // list in SaveSale.
                master.sheet_type = ((int)sellWay).ToStringEx();
                master.real_amt = this.dPayAmt;
                master.pos_memo = this.lblRemark.Text;

                master.posTrade = PosTrade.Service;
                master.desk_no = deskNo;
            }

            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
            return master;
        }

        /// <summary>
        /// 获取销售单商品类(暂停后获取)
        /// </summary>
        /// <returns></returns>
        private List<pos_detail> GetSaleDetail(ref List<pos_detailtaste> tastes, bool isKitchenPrint = false)
        {
            int number = 1;
            List<pos_detail> sList = new List<pos_detail>();
            tastes = new List<pos_detailtaste>();
            pos_detail sInfo = null;
            bi_item item = null;
            decimal ItemIntegral = 0m;
            decimal salePrice = 0.0m;//单价
            string sUnit_type = string.Empty;

            try
            {

                string PosMustInputSaleNo = BizSystem.GetValue("PosMustInputSaleNo", false);
                string PosMustInputToItem = BizSystem.GetValue("PosMustInputToItem", false);
                string PosMustInputItemNo = BizSystem.GetValue("PosMustInputItemNo", false);

                string sIntegral = BizSystem.GetValue("ItemIntegral", false);
                foreach (Control control in pnlSaleDetail.Controls)
                {
                    bool isLock = true;
                    if (control is UserItemFood)
                    {
                            item = new bi_item();
                            item = ((UserItemFood)control).itemInfo;
                            sInfo = new pos_detail();
                            // Only combo main items and items that belong to no combo become sale
                            // lines. Combo parts are picked up later by the inner loop under their
                            // main item, so they are never written twice.
                            if ((item.itemcs_flag == "1" && item.isPrimary) || (item.itemcs_flag == "0" && string.IsNullOrWhiteSpace(((UserItemFood)control).PrimaryId)))//组合主商品和非组合子件的商品添加到销售单
                            {
                                // On a refund the line quantity is forced negative whatever sign
                                // the control held. The control's own quantity is also set
                                // negative, so later reads of item_qty in this pass (original
                                // amount, taste ranges) see the refund sign.
                                if (sellWay == SellWay.退单)
                                {
                                    sInfo.sub_qty = (-Math.Abs(((UserItemFood)control).item_qty));//数量
                                    ((UserItemFood)control).item_qty = (-Math.Abs(((UserItemFood)control).item_qty));//数量
                                    // The amount is negated rather than passed through Math.Abs.
                                    // It ends up negative only when sale_amt was positive.
                                    sInfo.real_amt = (-((UserItemFood)control).sale_amt);//实售金额
                                }
                                else
                                {
                                    sInfo.sub_qty = ((UserItemFood)control).item_qty;//数量
                                    sInfo.real_amt = ((UserItemFood)control).sale_amt;//实售金额
                                }
                                
                                sInfo.item_flag = item.item_flag;
                                sInfo.input_bar = item.item_barcode;
                                sInfo.item_id = item.item_id;
                                string tmpName, tmpFlag;
                                if (!isKitchenPrint)
                                {
                                    sInfo.item_name = item.item_name;//商品名称
                                    sInfo.tmpitem_flag = ((UserItemFood)control).tmpitem_flag;//临时菜名
                                    sInfo.tmpitem_name = ((UserItemFood)control).tmpitem_name;//临时菜名
                                }
                                else {
                                    tmpFlag = ((UserItemFood)control).tmpitem_flag;
                                    tmpName = ((UserItemFood)control).tmpitem_name;
                                    if (!string.IsNullOrEmpty(tmpName) && tmpFlag == "1")
                                        sInfo.item_name = tmpName;//临时菜名
                                    else
                                        sInfo.item_name = item.item_name;//商品名称
                                }
                                sInfo.item_subno = item.item_subno;//商品简码
                                sInfo.ml_amt = (decimal?)0m;//毛利额
                                sInfo.cls_no = item.cls_no;//类别编码
                                sInfo.is_print = item.print_flag;
                                //取价格
                                if (((UserItemFood)control).unit_type == "A")
                                {
                                    salePrice = item.sale_prc;
                                    sInfo.vip_prc = item.vip_prc;
                                }
                                else
                                {
                                    // A big unit with no price of its own falls back to the
                                    // small-unit price times the pack factor. For example,
                                    // sale_prc 8 with unit_factor 6 and big_saleprc 0 gives 48.
                                    salePrice = item.big_saleprc <= 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
                                    sInfo.vip_prc = item.big_vipprc;
                                }
                                sInfo.org_prc = salePrice;//原价
                                // This uses the control's quantity, which on a refund has already
                                // been made negative above. That gives a negative original amount
                                // for refunds.
                                sInfo.org_amt = (((UserItemFood)control).item_qty) * salePrice;//原价金额
                                sInfo.real_prc = ((UserItemFood)control).sale_prc;//实售单价
                                if (PosMustInputToItem == "1" || PosMustInputItemNo == "1")
                                {
                                    sInfo.sale_man = ((UserItemFood)control).SaleMan;//销售人员
                                }
                                else
                                {
                                    sInfo.sale_man = this.saleMan;//销售人员
                                }
                                // This passes the unit price actually charged, so a zero-priced
                                // line is marked "C" on a normal sale (see GetSell_way).
                                sInfo.sell_way = GetSell_way(((UserItemFood)control).sale_prc);//销售方式
                                sInfo.sheet_no = this.sheetNo;//单据号
                                sInfo.sheet_sort = Utils.ToIntEx(((UserItemFood)control).Order);//序号    
                                sInfo.softid = Utils.ToStringEx(SysPara.softid);//软件ID
                                sInfo.spec_type = ((UserItemFood)control).SpecType;//特殊关系
                                sInfo.spec_sheet = ((UserItemFood)control).SpecSheet;//特殊关系单号
                                sInfo.power_id = this.AuthOperId;//操作员
                                sInfo.is_itemcs = item.itemcs_flag;//组合商品标志
                                sInfo.is_print = item.print_flag;
                                sInfo.item_size = item.item_size;
                                sUnit_type = ((UserItemFood)control).unit_type;//单位类型
                                if (sUnit_type == "A")//小单位
                                {
                                    sInfo.unit_no = item.unit_no;//计量单位
                                    sInfo.unit_pack = (decimal)number;//小包装数量 
                                }
                                else if (sUnit_type == "B")//大单位
                                {
                                    sInfo.unit_no = item.maxunit_no;//计量单位
                                    sInfo.unit_pack = item.unit_factor;//小包装数量 
                                }
                                sInfo.unit_type = sUnit_type;//单位类型
                                ItemIntegral = 0m;
                                string specType = ((UserItemFood)control).SpecType;
                                // The integral modes map to sets of special-relation codes that
                                // may earn points. Mode "1" allows 00, 30, 31, 10, 40 and 50. Mode
                                // "2" allows 00, 10, 40 and 50. Mode "3" allows only 30 and 31.
                                // Any other code, an empty code or mode "0" leaves isLock true,
                                // and no points are earned.
                                if (!string.IsNullOrWhiteSpace(specType) && sIntegral != "0")//是否参与积分
                                {
                                    if (sIntegral == "1") //积分模式1
                                    {
                                        if (specType == "00" || specType == "30" || specType == "31" || specType == "10" || specType == "40" || specType == "50") isLock = false;
                                    }
                                    else if (sIntegral == "2") //积分模式2
                                    {
                                        if (specType == "00" || specType == "10" || specType == "40" || specType == "50") isLock = false;

                                    }
                                    else if (sIntegral == "3")//积分模式3
                                    {
                                        if (specType == "30" || specType == "31") isLock = false;
                                    }
                                }

                                if (vipInfo != null && vipInfo.is_integral == "1")
                                {
                                    decimal integralRate = item.integral_rate;
                                    bool isIntegral = (((UserItemFood)control)).is_integral;
                                    // Points need both the line's own is_integral flag and an
                                    // unlocked special code.
                                    if (isIntegral)
                                        isIntegral = isLock;
                                    // A rate of -1 means the member card's rule decides the
                                    // points. A return of -1 from GetVipIntegral falls to zero
                                    // here, because the inner rate check cannot pass while the
                                    // rate is -1.
                                    if (integralRate == -1)//等于-1时,按会员卡积分率规则积分
                                    {
                                        if (isIntegral)  //符合按照规则积分条件计算积分
                                        {
                                            ItemIntegral = BizVipInfo.GetVipIntegral(item, vipInfo, ((UserItemFood)control).sale_amt);
                                            if (ItemIntegral == -1)
                                            {
                                                ItemIntegral = 0m;
                                                if (integralRate > 0)
                                                {
                                                    if (integralRate > 0 && integralRate < 1)
                                                    {
                                                        bi_item ITEM = bizItemInfo.GetItemInfo(Utils.ToStringEx(item.item_id));
                                                        if (ITEM != null)
                                                            integralRate = ITEM.integral_rate;
                                                        Log.WriteLog(typeof(FrmMainMilkTea), "积分率为小数," + integralRate.ToString());
                                                    }
                                                    ItemIntegral = MILELOR.Utility.UtilityHandler.ToDecimalRound(((UserItemFood)control).sale_prc * ((UserItemFood)control).item_qty / integralRate, 2).Value;
                                                    ItemIntegral = Math.Abs(integralRate <= 0 ? 0m : ItemIntegral);
                                                    string log = string.Format("商品ID：{0}，积分：{1}", ((UserItemFood)control).itemInfo.item_id, ItemIntegral);
                                                    BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)OperType.消费积分), oper_txt = log });
                                                }
                                            }
                                        }
                                    }
                                    else if (integralRate > 0)//按素材积分率
                                    {
                                        if (isIntegral)
                                        {
                                            // A rate between 0 and 1 is reloaded from the stored
                                            // item before dividing. A fractional rate would
                                            // multiply the points instead of dividing them.
                                            if (integralRate > 0 && integralRate < 1)
                                            {
                                                bi_item ITEM = bizItemInfo.GetItemInfo(Utils.ToStringEx(item.item_id));
                                                if (ITEM != null)
                                                    integralRate = ITEM.integral_rate;
                                                Log.WriteLog(typeof(FrmMainMilkTea), "积分率为小数," + integralRate.ToString());
                                            }

                                            ItemIntegral = MILELOR.Utility.UtilityHandler.ToDecimalRound(((UserItemFood)control).sale_prc * ((UserItemFood)control).item_qty / integralRate, 2).Value;
                                            // The value is forced non-negative here. The refund
                                            // sign is applied once, when vip_integral is set
                                            // below.
                                            ItemIntegral = Math.Abs(integralRate <= 0 ? 0m : ItemIntegral);
                                            string log = string.Format("商品ID：{0}，积分：{1}", ((UserItemFood)control).itemInfo.item_id, ItemIntegral);
                                            BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)OperType.消费积分), oper_txt = log });
                                        }
                                    }
                                }
                                // The sign of the points follows the sale mode, not the amount:
                                // refunds always record negative points and sales non-negative
                                // points.
                                sInfo.vip_integral = (sellWay == SellWay.退单) ? -Math.Abs(ItemIntegral) : Math.Abs(ItemIntegral);//vip积分
                                // The same order-wide memo is copied onto every line, with
                                // trailing separators removed.
                                sInfo.sale_memo = memo.TrimEnd(';');//备注  
                                sInfo.oper_date = this.saleDate;
                                sInfo.brand_no = item.brand_no;
                                sInfo.brand_name = DalBrand.GetBrandName(SysPara.softid, item.brand_no);
                                // sup_no is filled with the supplier name lookup, not the raw
                                // code.
                                sInfo.sup_no = DalBrand.GetSupName(SysPara.softid, item.sup_no);

                                if (((UserItemFood)control).tasteInfos != null && ((UserItemFood)control).tasteInfos.Count > 0)//口味做法
                                {
                                    foreach (var taste in ((UserItemFood)control).tasteInfos)
                                    {
                                        // A taste surcharge is either a flat amount or, when
                                        // qty_dou is "1", multiplied by the line quantity. For
                                        // example, a range of 2 with qty 3 gives 6. The result is
                                        // made positive first and then negated for refunds.
                                        decimal tasteRange = Math.Abs(taste.add_range);
                                        if (taste.qty_dou == "1")
                                            tasteRange = Math.Abs(((UserItemFood)control).item_qty * taste.add_range);
                                        tastes.Add(new pos_detailtaste()
                                        {
                                            add_range = sellWay == SellWay.退单 ? -Math.Abs(tasteRange) : tasteRange,
                                            item_id = item.item_id,
                                            sheet_no = this.sheetNo,
                                            sheet_sort = ((UserItemFood)control).Order,
                                            softid = SysPara.softid,
                                            taste_no = taste.taste_no,
                                            taste_name = taste.taste_name,
                                            taste_type = taste.taste_type
                                        });
                                    }
                                }
                                //套餐商品的子件
                                if (((UserItemFood)control).itemInfo.isPrimary)
                                {
                                    // Parts are matched to their main item by sharing the same
                                    // PrimaryId string.
                                    string primaryId = ((UserItemFood)control).PrimaryId;
                                    sInfo.detailcss = new List<pos_detailcs>();
                                    foreach (Control control1 in pnlSaleDetail.Controls)
                                    {
                                        if (control1 is UserItemFood)
                                        {
                                            if (!((UserItemFood)control1).itemInfo.isPrimary)
                                            {

                                                if (((UserItemFood)control1).PrimaryId == primaryId)
                                                {
                                                    // This reassigns the outer item variable to the
                                                    // part. Everything on sInfo that reads item is set
                                                    // before this point, so that order must be kept.
                                                    item = ((UserItemFood)control1).itemInfo;
                                                    pos_detailcs cInfo = new pos_detailcs();
                                                    cInfo.child_id = item.item_id;
                                                    cInfo.cost_prc = 0m;
                                                    cInfo.cs_qty = ((UserItemFood)control1).item_qty;
                                                    cInfo.sheet_no = this.sheetNo;
                                                    // Parts take the main item's Order, so they sort
                                                    // with the main line rather than with their own
                                                    // position.
                                                    cInfo.sheet_sort = ((UserItemFood)control).Order;
                                                    cInfo.softid = SysPara.softid;
                                                    cInfo.item_name = item.item_name;
                                                    cInfo.item_subno = item.item_subno;
                                                    cInfo.chg_id = item.child_id;
                                                    cInfo.input_bar = item.item_barcode;
                                                    // A part priced as an add-on carries its own sale
                                                    // price as the surcharge, negated on refunds. Other
                                                    // parts keep the default add_range.
                                                    if (((UserItemFood)control1).itemInfo.add_pri == "1")
                                                    {
                                                        cInfo.add_range = sellWay == SellWay.退单 ? -Math.Abs(((UserItemFood)control1).itemInfo.sale_prc) : ((UserItemFood)control1).itemInfo.sale_prc;
                                                    }
                                                    if (((UserItemFood)control1).tasteInfos != null && ((UserItemFood)control1).tasteInfos.Count > 0)//口味做法
                                                    {
                                                        foreach (var taste in ((UserItemFood)control1).tasteInfos)
                                                        {
                                                            // For parts, the surcharge is multiplied by the main
                                                            // item's quantity, not the part's. The part's taste
                                                            // object keeps its own range.
                                                            decimal child_range;
                                                            if (taste.qty_dou == "1")
                                                                child_range = Math.Abs(((UserItemFood)control).item_qty * taste.add_range);
                                                            else
                                                                child_range = Math.Abs(taste.add_range);//口味加价
                                                            tastes.Add(new pos_detailtaste()
                                                            {
                                                                add_range = sellWay == SellWay.退单 ? -Math.Abs(child_range) : child_range,
                                                                item_id = item.item_id,
                                                                sheet_no = this.sheetNo,
                                                                sheet_sort = ((UserItemFood)control).Order,
                                                                softid = SysPara.softid,
                                                                taste_no = taste.taste_no,
                                                                taste_name = taste.taste_name,
                                                                taste_type = taste.taste_type
                                                            });
                                                        }
                                                    }
                                                    // Parts are also inserted at the front, so their
                                                    // order is reversed relative to the panel.
                                                    sInfo.detailcss.Insert(0, cInfo);//增加子商品至主商品集合                           
                                                }
                                            }
                                        }
                                    }

                                }
                                // Inserting at the front reverses the panel order. Controls are
                                // visited in collection order, so the returned list runs
                                // last-to-first relative to pnlSaleDetail.Controls.
                                sList.Insert(0, sInfo);//商品详细插入到销售单
                            }
                    }
                }
            }
            catch (Exception er)
            {
                // Any exception ends the scan; it is logged and passed on to the caller.
                Log.WriteLog(typeof(FrmMainMilkTea), er);
                throw;
            }
            return sList;
        }

        private List<pos_pay> GetPays()
        {
            try
            {
                //解决：录入超出优惠额度的积分？要求收2元的现金情况下，漏记2元付款记录
                if ((dPaidTotal > 0 && sellWay == SellWay.开单) || (dPaidTotal < 0 && sellWay == SellWay.退单))//现金
                {
                    // Rows are added to the shared pays list, not to a new one. Repeated calls
                    // keep adding rows, and sheet_sort continues from the existing count.
                    pays.Add(new pos_pay
                    {
                        card_no = string.Empty,//卡号
                        oper_date = this.saleDate,//日期
                        pay_amt = 0m,//付款金额
                        pay_memo = string.Empty,//备注
                        pay_type = "01",//付款类型
                        pay_way = "100", //付款方式
                        sheet_no = this.sheetNo,//单据号
                        sheet_sort = pays.Count + 1,//序号
                        softid = Utils.ToStringEx(SysPara.softid),//软件ID
                        trade_no = string.Empty,//流水号                           
                    });

                }
                // Change is read back from the label text, so the displayed value is the one
                // recorded.
                if (Utils.ToDecimal(lblChange.Text) > 0)
                {// 找零 
                    decimal refund = 0m;
                    string pay_way = "100";
                    string isWxChange = BizSystem.GetValue("IsWxChange", false);
                    // QR-code change is offered only when enabled and the change is above 0 and
                    // below 100.
                    if (isWxChange == "1" && Utils.ToDecimal(lblChange.Text) > 0 && Utils.ToDecimal(lblChange.Text) < 100) // '找零使用微信支付宝
                    {
                        DialogResult rlt = MessageBoxEx.Show("确定使用微信找零吗?", MessageBoxButtons.YesNo);
                        if (rlt == DialogResult.Yes)
                        {
                            CYPayConfig config = new CYPayConfig();
                            // A new uid and order number are generated for each attempt, so two
                            // attempts never share an order number.
                            config.uid = Guid.NewGuid().ToString().Replace("-", "").ToLower();
                            config.amount = Utils.ToDecimal(lblChange.Text);
                            config.orderNo = Guid.NewGuid().ToString().Replace("-", "").ToLower();
                            config.payType = CYPayType.微信;
                            CYPayApi PayApi = new CYPayApi(config);
                            MILELOR.Cloud.POS.Pay.PayResult result = PayApi.GetPayResult(config);
                            // Only a successful result switches the change row to way "501" and
                            // keeps the QR code for display. A declined or failed request still
                            // records change as cash "100".
                            if (result.status == true)
                            {
                                pay_way = "501";
                                this.img = result.QRCode;
                            }
                        }

                    }

                    // The change row is type "00" and carries the member number as both card and
                    // trade number when a member is attached.
                    pays.Add(new pos_pay()
                    {
                        card_no = vipInfo != null ? vipInfo.vip_no : string.Empty,//卡号
                        oper_date = this.saleDate,//日期
                        pay_amt = refund,//付款金额
                        pay_memo = string.Empty,//备注
                        pay_type = "00",//付款类型
                        pay_way = pay_way, //付款方式
                        sheet_no = this.sheetNo,//单据号
                        sheet_sort = pays.Count + 1,//序号
                        softid = Utils.ToStringEx(SysPara.softid),//软件ID
                        trade_no = vipInfo != null ? vipInfo.vip_no : string.Empty,//流水号                           
                    });

                }
                // A discount amount above zero adds a type "02" row. Zero or negative discounts
                // add nothing.
                if (FreeAmt > 0)
                {
                    pays.Add(new pos_pay
                    {
                        card_no = vipInfo != null ? vipInfo.vip_no : string.Empty,//卡号
                        oper_date = this.saleDate,//日期
                        pay_amt = FreeAmt,//付款金额
                        pay_memo = string.Empty,//备注
                        pay_type = "02",//付款类型
                        pay_way = "100", //付款方式
                        sheet_no = this.sheetNo,//单据号
                        sheet_sort = pays.Count + 1,//序号
                        softid = Utils.ToStringEx(SysPara.softid),//软件ID
                        trade_no = vipInfo != null ? vipInfo.vip_no : string.Empty,//流水号                           
                    });

                }
            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), er);
            }
            return pays;
        }

        /// <summary>
        /// 获取销售方式
        /// </summary>
        /// <param name="salePrice"></param>
        /// <returns></returns>
        private string GetSell_way(decimal salePrice)
        {
            // This local shadows the static field of the same name. The switch therefore reads the
            // field through the class name.
            string sellWay = "A";
            switch (FrmMainMilkTea.sellWay)
            {
                case SellWay.开单:
                    if (salePrice == 0)
                        sellWay = "C";
                    else
                        sellWay = "A";
                    break;
                case SellWay.退单:
                    sellWay = "B";
                    break;
                default:
                    break;
            }
            return sellWay;
        }

        /// <summary>
        /// 加载菜品类别
        /// </summary>
        private void LoadItemCls()
        {
            string itemClsNo = string.Empty;
            try
            {
                // The checked top-level category loads its subcategories from page 1 and becomes
                // the filter until a subcategory is checked.
                foreach (Control control in pnlItemBigCls.Controls)
                {
                    if (control is BtnState)
                    {
                        if (((BtnState)control).Checked)
                        {
                            itemClsNo = Utils.ToStringEx(control.Tag);
                            itemCls.BindSubItemCls(pnlItemCls2, new bi_clsparam() { parentNo = Utils.ToStringEx(control.Tag), pageIndex = 1 });
                            break;
                        }
                    }
                }

                // A checked subcategory overrides the top-level category. If neither is checked,
                // an empty category code is passed.
                foreach (Control control in pnlItemCls2.Controls)
                {
                    if (control is BtnState)
                    {
                        if (((BtnState)control).Checked)
                        {
                            itemClsNo = Utils.ToStringEx(control.Tag);
                            break;
                        }
                    }
                }
                itemParam = new bi_itemparam()
                {
                    pageIndex = indexPage,
                    itemCls = itemClsNo
                };
                itemInfo.BindItemDataFood(pnlItemInfo, itemParam, 0m);//显示商品
            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), er);
            }
        }

        /// <summary>
        /// 口味做法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTaste_Click(object sender, EventArgs e)
        {
            bool flag = false;
            try
            {
                // This only checks whether any line is selected. The taste window itself works
                // from the selected line.
                foreach (Control control in pnlSaleDetail.Controls)
                {
                    if (control is UserItemFood)
                    {
                        if (((UserItemFood)control).Checked)
                        {
                            flag = true;
                        }
                    }

                }
                if (flag)
                    this.ShowFrom(ShowWindow.MainToTaste, null, null);
                else
                    MessageBoxEx.Show(this, "选择菜品之后才可以添加口味做法！", "", false);
            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), er);
            }
        }

        /// <summary>
        /// 口味做法窗口返回口味做法
        /// </summary>
        /// <param name="tasteInfos"></param>
        public void trlTaste_ResultTasteInfo(List<bi_taste> tasteInfos)
        {
            try
            {
                // The taste count before and after is compared to decide which way the line list
                // needs re-paging. 1 means more tastes, -1 means fewer, and 0 means no re-page.
                int addOrDel=0;

                // The same list instance is shared by the form and the selected line, so changes
                // made to one show up in the other.
                this.tasteInfos = tasteInfos;
                foreach (Control control in pnlSaleDetail.Controls)
                {
                    if (control is UserItemFood)
                    {
                        if (((UserItemFood)control).Checked)
                        {
                            if (((UserItemFood)control).tasteInfos == null)
                                addOrDel = 1;
                            else if(((UserItemFood)control).tasteInfos.Count < tasteInfos.Count)
                                addOrDel = 1;
                            else if (((UserItemFood)control).tasteInfos.Count > tasteInfos.Count)
                                addOrDel = -1;
                            ((UserItemFood)control).tasteInfos = tasteInfos;
                            // Only the first checked line receives the tastes.
                            break;
                        }
                    }
                    
                }

                if (addOrDel==-1)
                    SetUpButton();
                else if(addOrDel==1)
                    SetNextButton();

                // Totals are recomputed after every taste change, since surcharges affect the
                // amount.
                StatisTotal();
            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), er);
            }
        }

        /// <summary>
        /// Each line with tastes is 60 pixels plus 20 per taste. For example, 3 tastes gives 120
        /// pixels. Lines with an empty taste list reset to 60, and lines with no list keep their
        /// current height.
        /// </summary>
        private void SetNextButton()
        {
            int height = 0;
            foreach (Control control in pnlSaleDetail.Controls)
            {
                if (control is UserItemFood)
                {
                    if (((UserItemFood)control).tasteInfos != null && ((UserItemFood)control).tasteInfos.Count > 0)
                    {
                        control.Height = 60;
                        height += (control.Height + ((UserItemFood)control).tasteInfos.Count * 20);
                        control.Height += ((UserItemFood)control).tasteInfos.Count * 20;
                    }
                    else if (((UserItemFood)control).tasteInfos != null && ((UserItemFood)control).tasteInfos.Count == 0)
                    {
                        control.Height = 60;
                        height += control.Height;
                    }
                    else
                    {
                        height += control.Height;
                    }


                }
            }

            // The height is compared against the panel less the pager. When it overflows, the
            // pager is shown and the detail panel ends above it, then the view moves to the next
            // page. The panel's full height reaches down to the pager; it is set from that on
            // each call, so repeated calls do not keep reducing it.
            int fullHeight = pnlPage.Top - pnlSaleDetail.Top;
            if (height > fullHeight - pnlPage.Height)
            {
                pnlPage.Visible = true;
                pnlSaleDetail.Height = fullHeight - pnlPage.Height;
                itemInfo.ShowNextPageLine(pnlSaleDetail, 0);
            }
            else
            {
                pnlSaleDetail.Height = fullHeight;
                pnlPage.Visible = false;
                itemInfo.ShowAllPageLine(pnlSaleDetail, 0);
            }

        }

        /// <summary>
        /// This uses the same height rule as SetNextButton. It is used when tastes were removed and
        /// moves to the previous page when the lines still overflow.
        /// </summary>
        private void SetUpButton()
        {
            int height = 0;
            foreach (Control control in pnlSaleDetail.Controls)
            {
                if (control is UserItemFood)
                {
                    if (((UserItemFood)control).tasteInfos != null && ((UserItemFood)control).tasteInfos.Count > 0)
                    {
                        control.Height = 60;
                        height += (control.Height + ((UserItemFood)control).tasteInfos.Count * 20);
                        control.Height += ((UserItemFood)control).tasteInfos.Count * 20;
                    }
                    else if (((UserItemFood)control).tasteInfos != null && ((UserItemFood)control).tasteInfos.Count == 0)
                    {
                        control.Height = 60;
                        height += control.Height;
                    }
                    else
                    {
                        height += control.Height;
                    }


                }
            }

            // Unlike SetNextButton, this compares against the full panel height without
            // subtracting the pager.
            if (height > pnlSaleDetail.Height)
            {
                pnlPage.Visible = true;
                pnlSaleDetail.Height = pnlPage.Top - pnlSaleDetail.Top - pnlPage.Height;
                itemInfo.ShowUpPageLine(pnlSaleDetail, 0);
            }
            else
            {
                pnlSaleDetail.Height = pnlPage.Top - pnlSaleDetail.Top;
                pnlPage.Visible = false;
                itemInfo.ShowAllPageLine(pnlSaleDetail, 0);
            }

        }

        /// <summary>
        /// 获取口味做法
        /// </summary>
        /// <returns></returns>
        public List<bi_taste> GetTaste()
        {
            // If no line is checked, an empty list is returned. If the checked line has no tastes,
            // null may be returned. When several lines are checked, the last one wins.
            List<bi_taste> tastes = new List<bi_taste>();
            try
            {
                foreach (Control control in pnlSaleDetail.Controls)
                {
                    if (control is UserItemFood)
                    {
                        if (((UserItemFood)control).Checked)
                        {
                            tastes = ((UserItemFood)control).tasteInfos;
                        }
                    }

                }
            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), er);
            }
            return tastes;
        }

        /// <summary>
        /// 组合加减料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDetailcs_Click(object sender, EventArgs e)
        {
            ShowFrom(ShowWindow.MainToDetailcs, null, null);
        }

        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPageUp_Click(object sender, EventArgs e)
        {
            itemInfo.ShowUpPageLine(pnlSaleDetail, 0);
        }

        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            itemInfo.ShowNextPageLine(pnlSaleDetail, 0);
        }

        /// <summary>
        /// 换菜
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChange_Click(object sender, EventArgs e)
        {
            // Swapping a dish requires the "AO" permission. Without it, the click does nothing.
            if (!AuthOper.Authorized("AO"))//权限
            {
                return;
            }
            else
                ShowFrom(ShowWindow.MainToChange, null, null);
        }

        /// <summary>
        /// 获取换菜传入值
        /// </summary>
        /// <returns></returns>
        private ChangeParam frmChange_GetChangeEvent()
        {
            ChangeParam param = new ChangeParam();
            try
            {
                string itemcs_flag = string.Empty;
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (item is UserItemFood)
                    {
                        if (((UserItemFood)item).Checked)
                        {

                            itemcs_flag = ((UserItemFood)item).itemInfo.itemcs_flag;
                            // For a combo child the main item and child group are passed, and a
                            // price of -1 tells the swap window that no single price applies.
                            if (itemcs_flag == "1")
                            {
                                param.ChildId = ((UserItemFood)item).itemInfo.child_id;
                                param.ItemId = ((UserItemFood)item).itemInfo.main_id;
                                param.salePrice = -1;
                            }
                            else
                            {
                                param.ItemId = ((UserItemFood)item).itemInfo.item_id;
                                param.salePrice = ((UserItemFood)item).itemInfo.sale_prc;
                            }
                            break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
            return param;
        }

        /// <summary>
        /// 换菜回调函数
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="itemInfo"></param>
        /// <param name="qty"></param>
        /// <param name="pri"></param>
        private void frmChange_GetChangeItem(ShowWindow frm, bi_item itemInfo, decimal qty, decimal pri)
        {
            try
            {
                bool isPrimary = false;
                decimal mainQty = 1;
                string primaryId = string.Empty;
                int rade = -1;
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    // Every control in the panel is cast to UserItemFood without a type check
                    // here, so the panel must hold only item lines.
                    if (((UserItemFood)item).Checked)
                    {
                        rade = ((UserItemFood)item).Order;
                        break;
                    }
                }
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    // A child that already exists in the same order group (same Order) cannot be
                    // chosen again.
                    if (((UserItemFood)item).itemInfo.item_id == itemInfo.item_id && ((UserItemFood)item).itemInfo.main_id == itemInfo.main_id && rade == ((UserItemFood)item).Order)
                    {
                        MessageBoxEx.Show(this, "不允许换成已存在的子菜", "", false);
                        return;
                    }
                }
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    //目前只处理单品的换菜
                    if (item is UserItemFood)
                    {
                        if (((UserItemFood)item).Checked)
                        {
                            foreach (Control item2 in pnlSaleDetail.Controls)
                            {
                                isPrimary = ((MILELOR.Cloud.POS.ControlEx.UserItemFood)(item2)).itemInfo.isPrimary;
                                if (isPrimary && ((MILELOR.Cloud.POS.ControlEx.UserItemFood)(item2)).Order == ((UserItemFood)item).Order)
                                {
                                    // The replacement quantity is scaled by the quantity of the
                                    // primary line in the same group, e.g. choosing 1 for a
                                    // primary of 3 cups sets 3.
                                    mainQty = ((UserItemFood)item2).item_qty;
                                }
                            }
                        }
                    }
                }
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    //目前只处理单品的换菜
                    if (item is UserItemFood)
                    {
                        if (((UserItemFood)item).Checked)
                        {
                            string itemcs_flag = ((UserItemFood)item).itemInfo.itemcs_flag;
                            decimal item_qty = ((UserItemFood)item).item_qty;//数量
                            if (itemcs_flag == "1")
                            {
                                // The primary line of a combo cannot be swapped; the call returns
                                // without a message.
                                if (((UserItemFood)item).itemInfo.isPrimary) { return; }
                            }
                            if (itemInfo.item_status == "00")
                            {
                                MessageBoxEx.Show(this, "商品[" + itemInfo.item_name + "]已停用,不能销售！", "", false);
                                return;
                            }

                            if (itemInfo.sale_flag != "1")
                            {
                                MessageBoxEx.Show(this, "商品[" + itemInfo.item_name + "]不可销售！", "", false);
                                return;
                            }
                            isPrimary = ((UserItemFood)item).itemInfo.isPrimary;
                            primaryId = ((UserItemFood)item).PrimaryId;
                            itemInfo.isPrimary = isPrimary;
                            // The new item must belong to the same child group as the selected
                            // line, or carry no group; a grouped line cannot take an item with a
                            // negative group. On failure the swap window is reopened.
                            if (!(((UserItemFood)item).itemInfo.child_id == itemInfo.child_id || itemInfo.child_id <= 0) || (((UserItemFood)item).itemInfo.child_id > 0 && itemInfo.child_id < 0))
                            {
                                MessageBoxEx.Show(this, "不是该菜品的可换菜，请重新选择", "", false);
                                btnChange_Click(null, null);
                                return;
                            }

                            // The quantity check runs before any field is changed, so a rejected
                            // swap leaves the line as it was.
                            if (!FrmCommon.CheckQty(itemInfo, qty * mainQty, sellWay)) return;
                            ((UserItemFood)item).itemInfo = itemInfo;
                            ((UserItemFood)item).item_qty = qty * mainQty;
                            ((UserItemFood)item).sale_prc = pri;
                            ((UserItemFood)item).sale_amt = Math.Abs(qty * mainQty * pri);
                            StatisTotal();
                            break;
                        }
                    }
                }
                // After a swap, or when no line is checked, the preparation window is shown.
                ShowFrom(ShowWindow.ChoosePrep, null, null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 设置折扣方式
        /// </summary>
        /// <param name="param"></param>
        private void frmDiscount_SetDiscountValue(MILELOR.Cloud.POS.Model.DiscountParam param)
        {
            decimal dValue = 0;
            // Computed before the switch, so it reflects whether any checked item already carries
            // SpecType "31"; for a whole-order discount it is forced to false unless
            // IsMoreDiscount is "1".
            bool canSet = isDiscount(param);//是否已经折扣了
            string IsMoreDiscount = BizSystem.GetValue("IsMoreDiscount", false);
            try
            {
                switch (param.disWay)
                {
                    case "discountAmt":
                        decimal Payable = getPayable();
                        // For an amount discount, dValue is the ratio of the entered target
                        // against the payable total, net of what is still unpaid; e.g. payable 50,
                        // nothing outstanding (dPaidTotal 0), entered 40 gives (40 - 0 + 50) / 50
                        // = 1.8 only when dPaidTotal is not already the payable, so the ratio
                        // depends on dPaidTotal being set by StatisTotal beforehand. A zero
                        // payable throws, is caught below and still reaches StatisTotal in
                        // finally.
                        dValue = Math.Abs(((param.disValue - dPaidTotal + Payable) / Payable));// 传入的是金额
                        break;
                    case "discountRate":
                        // A rate arrives as a percentage, so 85 becomes 0.85 and multiplies the
                        // current sale price.
                        dValue = param.disValue / 100;//传入的是百分比
                        break;
                }
                switch (param.disType)
                {
                    case "discount":
                        // Cancelling an item discount skips authorisation; applying one needs
                        // right "AA" checked against the entered value.
                        if (param.isdisCancel) { break; }
                        bool bo = AuthOper.Authorized("AA", param.disValue);
                        if (!bo) return;
                        break;
                    case "alldiscount":
                        if (IsMoreDiscount != "1")
                        {
                            canSet = false;
                        }
                        break;
                    default:
                        break;
                }
                if (param.disType == "discount")
                {
                    foreach (Control ctl in pnlSaleDetail.Controls)
                    {
                        if (ctl is UserItemFood && ((UserItemFood)ctl).Checked)
                        {
                            // Only plain items (itemcs_flag "0") and the primary line of a combo
                            // (itemcs_flag "1" with isPrimary) are priced; combo children follow
                            // their primary and are left untouched.
                            if(((UserItemFood)ctl).itemInfo.itemcs_flag == "0" || ((UserItemFood)ctl).itemInfo.itemcs_flag == "1" && ((UserItemFood)ctl).itemInfo.isPrimary)
                            {
                                //打折处理
                                if (param.isdisCancel) //取消打折
                                {
                                    decimal Price = 0;
                                    ((UserItemFood)ctl).SpecType = "";
                                    // Item flags "01" and "03" restore the stored original price;
                                    // other items re-query the "A" price for the current member,
                                    // falling back to the catalogue price when the lookup fails.
                                    if (((UserItemFood)ctl).itemInfo.item_flag == "01" || ((UserItemFood)ctl).itemInfo.item_flag == "03")
                                    {
                                        Price = ((UserItemFood)ctl).org_prc;
                                    }
                                    else
                                    {
                                        SalePriceRet salePrice = BizPrice.GetSalePrice(((UserItemFood)ctl).itemInfo, "A", vipType, isIntegral, 0, vipInfo, 0);
                                        if (salePrice.bResult)
                                            Price = salePrice.Price.Value;
                                        else
                                            Price = ((UserItemFood)ctl).itemInfo.sale_prc;
                                    }
                                    BizPrice.ChangePrice((UserItemFood)ctl, Price);
                                }
                                else
                                {
                                    if (((UserItemFood)ctl).itemInfo.zk_flag == "1")
                                    {
                                        // When stacked discounts are allowed, a line already
                                        // marked "31" is refused here, since the whole-order check
                                        // above is not applied to single items.
                                        if (IsMoreDiscount == "1" && ((UserItemFood)ctl).SpecType == "31")
                                        {
                                            MessageBoxEx.Show("商品已经折扣，不允许再次折扣", "", false);
                                            return;
                                        }
                                        decimal inPrice = 0;
                                        decimal Price = 0;
                                        int item_id = ((UserItemFood)ctl).itemInfo.item_id;
                                        ItemPrice inPriceModel = BizPrice.GetInPrice(item_id);

                                        // Cost price is taken per unit type; any unit type other
                                        // than "A" or "B" leaves cost at 0, so the below-cost
                                        // check never fires for it.
                                        if (((UserItemFood)ctl).unit_type == "A")
                                        {
                                            inPrice = BizCommon.GetInPriceOfBranch("A", ((UserItemFood)ctl).itemInfo.item_id, inPriceModel.in_prc);
                                        }
                                        else if (((UserItemFood)ctl).unit_type == "B")
                                        {
                                            inPrice = BizCommon.GetInPriceOfBranch("B", ((UserItemFood)ctl).itemInfo.item_id, inPriceModel.big_inprc);
                                        }

                                        if (param.disWay == "discountAmt")
                                        {
                                            // For an amount discount on a single item the entered
                                            // value is the new unit price itself, not the ratio
                                            // computed above.
                                            Price = param.disValue;
                                        }
                                        else
                                        {
                                            Price = ((UserItemFood)ctl).sale_prc * dValue; //dValue 折扣
                                        }

                                        //判断是否折母价小于进价
                                        if (Price < inPrice)
                                        {
                                            // lessinPrice: empty or "0" blocks selling below cost,
                                            // "1" allows it silently, "2" asks the cashier; any
                                            // other value also allows it.
                                            string str = BizSystem.GetValue("lessinPrice", false);
                                            if (string.IsNullOrEmpty(str) || str == "0") { MessageBoxEx.Show("不能低于进价", "", false); return; }
                                            if (str == "1")
                                            {
                                            }
                                            else if (str == "2")
                                            {
                                                DialogResult dr = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                                if (dr == DialogResult.No)
                                                {
                                                    return;
                                                }
                                            }
                                        }
                                        // SpecType "31" marks the line as discounted; isDiscount
                                        // and the stacking check above rely on this mark, and
                                        // cancelling clears it.
                                        BizPrice.ChangePrice((UserItemFood)ctl, Price);
                                        ((UserItemFood)ctl).SpecType = "31";
                                    }
                                    else
                                        MessageBoxEx.Show(this, string.Format("[{0}]不允许折扣", ((UserItemFood)ctl).itemInfo.item_name), "", false);
                                }
                            }
                            
                        }
                    }
                }
                else if (param.disType == "alldiscount")
                {
                    // canSet here means a checked line is already discounted and stacking is
                    // allowed; in that case a whole-order discount is refused.
                    if (canSet)
                    {
                        MessageBoxEx.Show("商品已经折扣，不允许再次折扣", "", false);
                        return;
                    }

                    // 设置验证码
                    if (!param.isdisCancel)
                    {
                        // Right "A7" is checked against the rate as a percentage, e.g. 0.85 is
                        // passed as 85.
                        bool bok = AuthOper.Authorized("A7", dValue * 100);
                        if (!bok) return;
                    }
                    foreach (Control ctl in pnlSaleDetail.Controls)
                    {
                        if (ctl is UserItemFood)
                        {
                            // Free lines (amount 0) are skipped so that neither discounting nor
                            // cancelling changes them.
                            if (((UserItemFood)ctl).sale_amt == 0) continue;
                            if(((UserItemFood)ctl).itemInfo.itemcs_flag == "0" || ((UserItemFood)ctl).itemInfo.itemcs_flag == "1" && ((UserItemFood)ctl).itemInfo.isPrimary)
                            {
                                //打折处理
                                if (param.isdisCancel) //取消打折
                                {
                                    decimal Price = 0;
                                    ((UserItemFood)ctl).SpecType = "";
                                    if (((UserItemFood)ctl).itemInfo.item_flag == "01" || ((UserItemFood)ctl).itemInfo.item_flag == "03")
                                    {
                                        Price = ((UserItemFood)ctl).org_prc;
                                    }
                                    else
                                    {
                                        SalePriceRet salePrice = BizPrice.GetSalePrice(((UserItemFood)ctl).itemInfo, "A", vipType, isIntegral, 0, vipInfo, 0);
                                        if (salePrice.bResult)
                                            Price = salePrice.Price.Value;
                                        else
                                            Price = ((UserItemFood)ctl).itemInfo.sale_prc;
                                    }
                                    BizPrice.ChangePrice((UserItemFood)ctl, Price);
                                }
                                else
                                {
                                    if (((UserItemFood)ctl).itemInfo.zk_flag == "1")
                                    {
                                        decimal inPrice = 0;
                                        decimal Price = 0;
                                        int item_id = ((UserItemFood)ctl).itemInfo.item_id;
                                        ItemPrice inPriceModel = BizPrice.GetInPrice(item_id);

                                        if (((UserItemFood)ctl).unit_type == "A")
                                        {
                                            inPrice = BizCommon.GetInPriceOfBranch("A", ((UserItemFood)ctl).itemInfo.item_id, inPriceModel.in_prc);
                                        }
                                        else if (((UserItemFood)ctl).unit_type == "B")
                                        {
                                            inPrice = BizCommon.GetInPriceOfBranch("B", ((UserItemFood)ctl).itemInfo.item_id, inPriceModel.big_inprc);
                                        }

                                        // The whole-order path always multiplies by dValue, so an
                                        // amount discount is applied as a ratio of each line's
                                        // price.
                                        Price = ((UserItemFood)ctl).sale_prc * dValue; //dValue 折扣
                                        //判断是否折母价小于进价
                                        if (Price < inPrice)
                                        {
                                            string str = BizSystem.GetValue("lessinPrice", false);
                                            // Unlike the single-item path, a below-cost line here
                                            // stops silently, and lines already changed earlier in
                                            // the loop keep their new price.
                                            if (string.IsNullOrEmpty(str) || str == "0") { return; }
                                            if (str == "1")
                                            {
                                            }
                                            else if (str == "2")
                                            {
                                                DialogResult dr = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                                if (dr == DialogResult.No)
                                                {
                                                    return;
                                                }
                                            }
                                        }

                                        BizPrice.ChangePrice((UserItemFood)ctl, Price);
                                        ((UserItemFood)ctl).SpecType = "31";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
            finally
            {
                //统计金额
                StatisTotal();
            }
        }

        /// <summary>
        /// 判断是否已经折扣了
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool isDiscount(DiscountParam param)
        {
            bool canSet = false;
            foreach (Control ctl in pnlSaleDetail.Controls)
            {
                if (ctl is UserItemFood && ((UserItemFood)ctl).Checked)
                {
                    if (((UserItemFood)ctl).itemInfo.itemcs_flag == "0" || ((UserItemFood)ctl).itemInfo.itemcs_flag == "1" && ((UserItemFood)ctl).itemInfo.isPrimary)
                    {
                        //打折处理
                        if (param.isdisCancel) //取消打折
                        {
                            canSet = false;
                        }
                        else
                        {
                            if (((UserItemFood)ctl).SpecType == "31")
                                canSet = true;
                        }
                    }
                }
            }
            return canSet;
        }

        /// <summary>
        /// 免折扣免购
        /// </summary>
        /// <param name="freeAmt"></param>
        public void freeOrder_ResultFreeAmt(decimal freeAmt)
        {
            FreeAmt = freeAmt;
            StatisTotal();//统计金额
        }

        /// <summary>
        /// 支付结果处理
        /// </summary>
        /// <param name="vipInfo"></param>
        /// <param name="payWay"></param>
        /// <param name="payAmt"></param>
        /// <param name="transNo"></param>
        private void frmPay_ResultPay(MILELOR.Cloud.POS.Model.vip_infoResult vipInfo, string payWay, decimal payAmt, string transNo)
        {
            try
            {
                saleDate = DateTimeEx.GetNowLongDate;
                string[] saleDateArray = saleDate.Split(' ');
                // A three-part date string is reduced to its first and last parts, dropping the
                // middle token.
                if (saleDateArray.Length == 3)
                {
                    saleDate = saleDateArray[0] + " " + saleDateArray[2];
                }
                pay_way = payWay;
                this.vipInfo = vipInfo;
                // The payment is added before validation so validate() sees it; every rejection
                // path subtracts it again to keep otherAmt consistent.
                otherAmt += payAmt;
                MILELOR.Cloud.POS.Model.Result r = validate();
                if (!r.bResult)
                {
                    MessageBoxEx.Show(this, Utils.ToStringEx(r.oResult), "", true);

                    otherAmt -= payAmt;
                    return;
                }
                if (!string.IsNullOrEmpty(Utils.ToStringEx(r.oResult)))
                {
                    DialogResult dr2 = MessageBoxEx.Show(this, Utils.ToStringEx(r.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                    if (dr2 == DialogResult.No)
                    {
                        otherAmt -= payAmt;
                        return;
                    }
                }
                MILELOR.Cloud.POS.Model.pos_pay singlePays = new pos_pay();
                singlePays.card_no = transNo;
                singlePays.pay_amt = payAmt;
                singlePays.pay_type = "01";
                singlePays.pay_way = payWay;
                singlePays.sheet_no = sheetNo;
                // Payment lines are numbered from 1 in the order they were added.
                singlePays.sheet_sort = pays.Count + 1;
                singlePays.oper_date = saleDate;
                singlePays.softid = Utils.ToStringEx(SysPara.softid);
                singlePays.trade_no = transNo;
                singlePays.pay_memo = transNo;
                pays.Add(singlePays);
                StatisTotal();//统计金额
                // Any pay way other than "100" and below 800 marks the sale as not synced.
                if (payWay != "100" && Utils.ToIntEx(payWay) < 800) isSync = false;
                // When nothing is left outstanding, checkout runs at once.
                if (dPaidTotal == 0)
                {
                    bntPay_Click(null, null);

                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 串用支付回调
        /// </summary>
        /// <param name="PayWay"></param>
        /// <param name="PayWayName"></param>
        private void frmPay_ResultPayWay(string PayWay, string PayWayName)
        {
            payWay = PayWay;
            payWayName = PayWayName;
        }

        private void picChangeWin_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.WindowState == FormWindowState.Normal)
                {
                    this.WindowState = FormWindowState.Maximized;
                    picChangeWin.BackgroundImage = Properties.Resources.最小化;
                    picChangeWin.Update();
                    panlPayDisplay.BringToFront();
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;
                    picChangeWin.BackgroundImage = Properties.Resources.最大化;
                    picChangeWin.Update();
                    this.Location = new Point(0, 0);
                    // The restored window is a strip across the screen top, only as tall as the
                    // title bar.
                    this.Size = new Size(Screen.GetBounds(this).Width, pnlTitle2.Height);
                    panlPayDisplay.SendToBack();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 线程检测业务网络
        /// </summary>
        private bool TestBussNet()
        {
            bool res = PosProxy.TestNet();
            if (!res)
            {
                string url2 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service2"]);
                string url3 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service3"]);
                string url4 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service4"]);
                res = BizCommon.TestNet(url2, url3, url4);
            }
            return res;
        }

        /// <summary>
        /// 线程检测网络
        /// </summary>
        private void TestNet()
        {
            BizSysOper bll = new BizSysOper();
            UserInfo user = new UserInfo();
            while (true)
            {
                try
                {
                    // The check runs with a timeout so a hanging service cannot stall this loop; a
                    // timeout counts as offline.
                    bool bTestNet = RunTimeout.RunTaskWithTimeout(TestBussNet, SysPara.LostNetTimeout);//线程中检测网络
                    if (bTestNet)
                    {
                        //首先判断pos登录时是否是离线登录
                        if (!SysPara.LostNet)
                        {
                            if (string.IsNullOrEmpty(SysPara.Key))
                            {
                                // With no session key, a re-login is only tried when the last
                                // state was not "online but not logged in", so a failed login is
                                // not repeated every cycle.
                                if (oldNet != NetState.NetNull)
                                {
                                    user.iSoftid = SysPara.softid;
                                    user.sIsfast = "0";
                                    user.sUserId = SysPara.operId;
                                    user.sUserPwd = SysPara.Pwd;
                                    SetNetText("正在登录...");
                                    LoginUserResult res = bll.LoginSvr(user);
                                    if (res.bResult)
                                    {
                                        SysPara.Net = true;
                                        SysPara.Key = res.sKey;
                                        SetNetText("联网");
                                        // Pending data is uploaded only on the transition from
                                        // offline to online.
                                        if (oldNet == NetState.NetNo) UpdateData();
                                        oldNet = NetState.NetOk;
                                    }
                                    else
                                    {
                                        SetNetText("联网,未登录");
                                        SysPara.Net = false;
                                        // This toggles, not shows, the reconnect button, so it
                                        // relies on the state changes above happening once per
                                        // transition.
                                        ShowHideBntConNet();
                                        oldNet = NetState.NetNull;
                                    }
                                }
                            }
                            else
                            {
                                SysPara.Net = true;
                                SetNetText("联网");
                                if (oldNet != NetState.NetOk) UpdateData();
                                oldNet = NetState.NetOk;
                            }
                        }
                    }
                    else
                    {
                        SysPara.Net = false;
                        SetNetText("断网");
                        if (oldNet == NetState.NetNull) ShowHideBntConNet();
                        oldNet = NetState.NetNo;
                    }
                    int notUpTotal = bizSale.GetNotUpload();
                    if (lblUpdata.InvokeRequired)
                        lblUpdata.Invoke(new ThreadStart(() =>
                        {
                            try
                            {
                                lblUpdata.Update();
                                lblUpdata.Text = Utils.ToStringEx(notUpTotal);
                            }
                            catch { }
                        }));
                    else
                        lblUpdata.Text = Utils.ToStringEx(notUpTotal);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainMilkTea), ex);
                }
                // Polls every two seconds for the life of the process; the loop never exits.
                Thread.Sleep(2000);
            }
        }
        private void SetNetText(string text)
        {
            if (lblNet.InvokeRequired)
                lblNet.Invoke(new ThreadStart(() => lblNet.Text = text));
            else
                lblNet.Text = text;
        }
    }
}
