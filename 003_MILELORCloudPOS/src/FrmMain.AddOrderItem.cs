/*
 * Loads a pick-up order onto the sale screen. AddOrderItem takes the order's detail rows, VIP
 * info, master record and optional batch rows, and turns each detail into a UserItem row control
 * from item data looked up per row. It can check server stock along the way, then rebuilds the
 * sale detail panel and recomputes totals. The static listUserItem is the shared list of sale rows
 * it appends to and lays out. Two smaller members show a reservation sheet number and drop VIP
 * pricing when isCancelVip is set.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Colund.POS.BLL;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        #region 提取单

        /// <summary>
        /// Any exception in the steps below ends in the catch block, so a failure mid-loop leaves
        /// no half-handled load without a message.
        /// </summary>
        private void AddOrderItem(List<pos_detail> lstDetails, vip_infoResult vip_info, pos_masterorderResult master, List<pos_detail_pc> detailPcs)
        {
            try
            {
                // The pay display is hidden so the loaded order's rows are what the cashier sees.
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
                isPickUpOrder = true;
                order_master = master;

                SetVipInfo(vip_info);

                //获取所有提取单的商品信息
                var itemIds = lstDetails.Select(x => x.item_id.ToIntEx()).ToList();
                BizItemInfo bizItemInfo = new BizItemInfo();

                var lstItems = new List<bi_item>();
                // GetItemInfo is called once per detail row, so an item id that appears on several
                // rows is fetched several times.
                foreach (var item in itemIds)
                {
                    var itemInfo = bizItemInfo.GetItemInfo(SysPara.softid, item);
                    lstItems.Add(itemInfo);
                }

                //是否需要输入营业员
                var mustItem = BizSystem.GetValue(SysIds.PosMustInputToItem, false);
                // Both settings are compared with "1" below; if either is on, the salesman goes
                // onto each row rather than onto the form.
                var mustItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);

                //是否检查库存
                var checkStock = BizSystem.GetValue(SysIds.IsCheckStock, false);

                var userInfo = new UserInfo()
                {
                    iSoftid = SysPara.softid,
                    sBranch_no = SysPara.BranchNo
                };
                // A row earns points only if both the item and the current VIP data allow it.
                var integral = vipData.isIntegral;

                foreach (var detail in lstDetails)
                {
                    #region 查找商品信息
                    // An empty bi_item is used when no match is found, so the row is still built
                    // from the detail's own fields.
                    var itemInfo = lstItems.FirstOrDefault(x => x.item_id == detail.item_id.ToIntEx());
                    if (itemInfo == null)
                    {
                        itemInfo = new bi_item();
                    }
                    #endregion

                    #region 映射

                    itemInfo.item_id = detail.item_id.ToIntEx();
                    itemInfo.item_name = itemInfo.item_name.TryUse(detail.item_name);
                    itemInfo.item_barcode = itemInfo.item_barcode.TryUse(detail.input_bar);
                    itemInfo.unit_no = itemInfo.unit_no.TryUse(detail.unit_no);
                    itemInfo.vip_prc = detail.vip_prc;
                    itemInfo.item_size = itemInfo.item_size.TryUse(detail.item_size);
                    itemInfo.brand_no = itemInfo.brand_no.TryUse(detail.brand_no);
                    itemInfo.item_subno = itemInfo.item_subno.TryUse(detail.item_subno);
                    itemInfo.org_prc = detail.org_prc.ToDecimal();
                    // Math.Abs turns a negative quantity such as -2 into 2, so every loaded row
                    // carries a positive quantity.
                    itemInfo.item_qty = Math.Abs(detail.sub_qty.ToDecimal());
                    itemInfo.is_integral = itemInfo.is_integral && integral;

                    // paenEx is reassigned on every row; after the loop it holds the last row,
                    // whose Height the layout loop uses for all rows.
                    paenEx = new UserItem(UserItem.Style.Style1, itemInfo);

                    paenEx.sale_prc = detail.real_prc.ToDecimal();
                    paenEx.is_integral = itemInfo.is_integral;
                    paenEx.item_qty = itemInfo.item_qty;

                    #region 款色尺码
                    //如果是时尚店
                    if (SysPara.Trade == PosTrade.TradeStyle)
                    {
                        paenEx.colorId = detail.color_id;
                        paenEx.cmId = detail.cm_id;
                        paenEx.colorName = detail.color_name;
                        paenEx.cmName = detail.cm_name;
                    }
                    #endregion

                    //如果导单的时候有营业员
                    if (!string.IsNullOrEmpty(detail.sale_man))
                    {

                        //获取营业员信息
                        var oper = BizSysOper.OperList.FirstOrDefault(x => x.oper_id == detail.sale_man);
                        string operName = (oper == null ? "" : oper.oper_name);

                        //需要输入营业员时
                        if (mustItem == "1" || mustItemNo == "1")
                        {
                            paenEx.SaleMan = detail.sale_man;
                            // The chained assignment sets the row's salesman name and the form
                            // label together.
                            paenEx.SaleManName = lblSaleMan.Text = operName;
                        }
                        else
                        {
                            // Without per-row salesmen the value is stored once for the form, so
                            // when several rows carry one, the last row's salesman wins.
                            saleMan = detail.sale_man;
                            lblSaleMan.Text = operName;
                        }
                    }

                    paenEx.unit = itemInfo.unit_no;
                    paenEx.org_prc = itemInfo.org_prc;
                    paenEx.sale_amt = detail.real_amt.ToDecimal();
                    paenEx.unit_type = itemInfo.unit_type.TryUse(detail.unit_type);

                    paenEx.ButtonLostColor = System.Drawing.Color.FromArgb(242, 233, 230);
                    paenEx.ButtonGotColor = System.Drawing.Color.FromArgb(250, 234, 200);

                    paenEx.Width = pnlSaleDetail.Width;
                    paenEx.Dock = System.Windows.Forms.DockStyle.Top;
                    paenEx.BorderType = System.Windows.Forms.DockStyle.Bottom;
                    paenEx.Click += new System.EventHandler(saleItem_Click);

                    if (detailPcs != null && detailPcs.Any())
                    {
                        // The batch is matched on the master's softid and sheet_no and the
                        // detail's sheet_sort, so each row takes its own batch.
                        var d_pc = detailPcs.FirstOrDefault(t => t.softid == master.softid && t.sheet_no == master.sheet_no && t.sheet_sort == detail.sheet_sort);
                        if (d_pc != null)
                        {
                            paenEx.pcNo = d_pc.pc_no;

                            // A null date converts to DateTime.MinValue and shows as 0001-01-01; a
                            // string that cannot be parsed throws into the catch block.
                            paenEx.birthDate = Convert.ToDateTime(d_pc.birth_date).ToString("yyyy-MM-dd");
                            paenEx.validDate = Convert.ToDateTime(d_pc.valid_date).ToString("yyyy-MM-dd");
                        }
                    }


                    var qty = itemInfo.item_qty;
                    // Stock is checked only when the setting is "1", the till is online and the
                    // item's stock_flag is "1"; items with item_flag "01" pass even when short.
                    if (checkStock == "1" && SysPara.Net)
                    {
                        if (itemInfo.stock_flag == "1")
                        {
                            var stockHandle = new BizStock();
                            var stockss = stockHandle.GetSerStockNum(itemInfo.item_id.ToStringEx());

                            if (stockss.bResult)
                            {
                                var currentStock = stockss.oResult.ToDecimal();
                                // For example, qty 5 against a server stock of 3 shows the
                                // shortage message, resets the sale and stops, so later rows are
                                // not added.
                                if (qty > currentStock && itemInfo.item_flag != "01")
                                {
                                    MessageBoxEx.Show(itemInfo.item_name + "商品库存不足");
                                    ResetSale();
                                    return;
                                }
                            }
                            else
                            {
                                MessageBoxEx.Show("库存无法获取，可能访问服务器错误");
                                ResetSale();
                                return;
                            }
                        }
                    }
                    // Rows are appended to the shared static list, so any rows already in it stay
                    // and are laid out with these.
                    listUserItem.Add(paenEx);

                    #endregion
                }

                if (listUserItem.Any())
                {
                    pnlSaleDetail.Controls.Clear();
                    var firstItem = listUserItem[0];

                    // For 3 rows: i=0 gives item[2] Order 3 and adds it first, i=1 gives item[1]
                    // Order 2, and i=2 gives item[0] Order 1. Only item[2], the last row, ends up
                    // checked.
                    for (int i = 0; i < listUserItem.Count; i++)
                    {
                        listUserItem[listUserItem.Count - i - 1].Order = listUserItem.Count - i;
                        if (listUserItem.Count - 1 == i)
                        {
                            listUserItem[i].Checked = true;
                        }
                        else
                        {
                            listUserItem[i].Checked = false;
                        }
                        // A row is hidden when (Count - i) row heights exceed the panel. With
                        // height 50, a panel of 120 and 3 rows, i=0 gives 150 > 120 and hides row
                        // 0; i=1 gives 100 and keeps row 1.
                        if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                        {
                            listUserItem[i].Visible = false;
                        }
                        pnlSaleDetail.Controls.Add(listUserItem[listUserItem.Count - i - 1]);
                    }
                    //自动显示商品信息
                    var ss = firstItem.itemInfo;
                    // The message shows the first row's item name, barcode and sale price
                    // formatted to two decimals.
                    lblMsg.Text = "名称:【" + ss.item_name + "】条码:【" + ss.item_barcode + "】价格:￥:" + ss.sale_prc.ToString("F2");
                }

                // Paging and totals are refreshed even when no rows were added.
                ShowLeftPagePanel(listUserItem.Count);
                StatisTotal();
            }
            catch (Exception ex)
            {
                // Errors are logged, reported and the partly loaded order is cleared.
                Log.Error(ex);
                MessageBoxEx.Show("提取单加载失败：" + ex.Message);
                // The sale is reset so the partly loaded rows are not left on screen for checkout.
                ResetSale();
            }
        }

        #endregion

        #region 母婴会员卡

        /// <summary>
        /// This list is static, so every FrmMain instance shares the same sale rows.
        /// </summary>
        public static List<UserItem> listUserItem = new List<UserItem>();

        #endregion

        #region 叫单

        void tmrKeybd_Tick(object sender, EventArgs e)
        {

        }

        #endregion

        #region 预定

        /// <summary>
        /// The reservation sheet number is fetched and shown in the sheet number label.
        /// </summary>
        private void GetYDSheetNo()
        {
            ydSheetNo = BizCommon.GetYDSheetNo();
            lblSheetNo.SetText(ydSheetNo);
        }

        #endregion

        /// <summary>
        /// 取消会员信息
        /// </summary>
        private void CancelVipInfo()
        {
            // The call does nothing unless isCancelVip is set. Otherwise it clears the VIP and
            // then reprices the rows, so member prices are removed.
            if (!isCancelVip)
                return;
            this.SetVipInfo(null);
            this.SetPricePrc();
        }
    }
}
