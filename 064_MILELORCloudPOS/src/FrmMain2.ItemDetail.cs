/*
 * Edits lines of the sale-detail grid and handles several smaller form events; the define keeps
 * this file's Debug.WriteLine call compiled in. A double-click opens a detail dialog for the
 * current row. The edited values are then written back to that row's cells and checked against
 * promotion limits, the minimum price and the purchase price, and StatisTotal is called. The grid
 * layout is saved to GridStyle.cfg on each width, height or order change, and loading it turns
 * isSaveGridStyle off while it applies so those change events write nothing. A timer polls the
 * order service from XCXLastTime onward and shows a modal notice for the first pending order.
 */
#define DEBUG
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using WindowsInput.Native;
using WindowsInput;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Device;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Tools;
using MILELOR.Cloud.POS.Transfer;
using System.Threading;
using System.Threading.Tasks;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 重构的POS收银主窗体
    /// </summary>
    public partial class FrmMain2 : FrmBase//POS收银主界面
    {
        #region 商品修改
        /// <summary>
        /// 【弹框】双击鼠标 --修改商品
        /// </summary>
        private void ShowItemDetail()
        {
            // Every grid read below goes through CurrentRow. If no row is current, the access
            // throws, and the catch at the end only logs it, so the edit is dropped without a
            // message.
            try
            {
                string zk_barcode = dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["zk_barcode"].Value.ToStringEx();

                // Rows with any zk_barcode value are not editable here; only rows where it reads
                // as an empty string go on.
                if (zk_barcode.ToStringEx() != "") return;

                GetUserItemInfo();
                // The bi_item cell holds the item object itself. Rows without one, with item_id 0,
                // or with itemcs_flag "1" open no dialog.
                bi_item itemInfo = (bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value;
                if (itemInfo != null && itemInfo.item_id != 0 && itemInfo.itemcs_flag != "1")
                {
                    // The row's quantity, price, unit and amount before the edit are kept in
                    // locals, to compare with the dialog's result afterwards and, in the
                    // purchase-price check, to restore the old price.
                    decimal item_qty = dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value.ToDecimal();
                    decimal sale_price = dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_price"].Value.ToDecimal();
                    string unit_type = dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["unit_type"].Value.ToStringEx();
                    decimal sale_amt = dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_amt"].Value.ToDecimal();
                    decimal org_price = dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["org_price"].Value.ToDecimal();
                    // flow_id tells this line apart from other rows of the same item; it is
                    // carried as Order and used later to find the edited row again.
                    int Order = dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["flow_id"].Value.ToIntEx();
                    UserItem userItem = new UserItem(UserItem.Style.None, itemInfo, null);
                    userItem.item_qty = item_qty;
                    userItem.sale_amt = sale_amt;
                    userItem.sale_prc = sale_price;
                    userItem.unit_type = unit_type;
                    userItem.org_prc = org_price;
                    userItem.Order = Order;
                    // scanWeight is taken from the scanshop cell only when that cell has text; a
                    // blank cell leaves scanWeight as the UserItem constructor set it.
                    if (!string.IsNullOrWhiteSpace(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["scanshop"].Value.ToStringEx()))
                        userItem.scanWeight = (bool)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["scanshop"].Value;
                    isListen = false;
                    // After OK, the new values are read back from userItem, and frm.numoramt
                    // selects which write-back path is taken.
                    FrmItemDetail frm = new FrmItemDetail(userItem, sellWay, vipType, isIntegral, vipInfo, sheetNo);
                    DialogResult dr = frm.ShowDialog();

                    if (dr == DialogResult.OK)
                    {
                        // When numoramt is 0, the promotion limit is checked before anything is
                        // written to the row.
                        if (frm.numoramt == 0)
                        {
                            // The price lookup is asked for the unit chosen in the dialog, not the
                            // row's old unit.
                            SalePriceRet infoRet = BizPrice.GetSalePrice(itemInfo, sheetNo, userItem.unit_type, vipType, isIntegral, 0, vipInfo);

                            // By operator precedence the test is: ((quantity magnitude grew and
                            // the item has specs) or the unit changed), and Limit_Qty above 0, and
                            // Limit_Type 1. Example: old quantity 2, new quantity 5 on a spec item
                            // with Limit_Qty 3 and Limit_Type 1 takes this branch; the same change
                            // with Limit_Type 0 does not.
                            if ((Math.Abs(userItem.item_qty) > Math.Abs(item_qty) && itemInfo.haveSpec || unit_type != userItem.unit_type) && infoRet.Limit_Qty > 0 && infoRet.Limit_Type == 1)
                            {
                                #region 促销达到限量
                                // Every cell needed to rebuild the line is read before DelItem
                                // runs, and the new line is built only from these locals.
                                string barcode = dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["barcode"].Value.ToStringEx();
                                int scanshop = dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["scanshop"].Value.ToIntEx();
                                decimal qty = userItem.item_qty;
                                decimal EditPrice = 0;
                                if (dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["scanshop"] != null)
                                {
                                    EditPrice = dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["EditPrice"].Value.ToDecimal();
                                }
                                string memo = dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["memo"].Value.ToStringEx();

                                string sale_man = dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_man"].Value.ToStringEx();

                                string sale_manname = dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_manname"].Value.ToStringEx();


                                // The entity for the new line comes from CopyEntity before
                                // DelItem. Its haveSpec, sale_oldPrc and unit_type are set before
                                // AddSpecDataGridRow builds the line with the new quantity. The
                                // method then returns without the write-back below.
                                bi_item item = this.CopyEntity<bi_item>(itemInfo);
                                DelItem(itemInfo, false);
                                item.haveSpec = false;
                                item.sale_oldPrc = userItem.sale_prc;
                                item.unit_type = userItem.unit_type;
                                AddSpecDataGridRow(item, item.unit_type, isIntegral, false, barcode, qty, scanshop, false, false, EditPrice, memo, sale_man, sale_manname, barcode, false);
                                return;
                                #endregion
                            }
                        }
                        string item_unit = string.Empty;//在界面显示的 最小or包装's单位
                        string codeNew = string.Empty;//在界面显示的 最小or包装's码

                        // Unit B shows the package unit and the package barcode; any other unit
                        // shows the base unit and the item barcode.
                        item_unit = userItem.unit_type == "B" ? userItem.itemInfo.maxunit_no : userItem.itemInfo.unit_no;
                        codeNew = userItem.unit_type == "B" ? userItem.itemInfo.big_barcode : userItem.itemInfo.item_barcode;


                        // Prices are written first because the quantity path multiplies by the
                        // formatted price just stored in the sale_price cell.
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["org_price"].Value = BizCommon.FormatPrice(userItem.org_prc);
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_price"].Value = BizCommon.FormatPrice(userItem.sale_prc);
                        if (frm.numoramt == 0)
                        {
                            dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value = userItem.item_qty;
                            // Example: quantity 3 and a stored price of 2.50 give an amount of
                            // 7.50, with commas added when IsAmtAddComma is set.
                            dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_amt"].Value = BizCommon.FormatPrice(userItem.item_qty *dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_price"].Value.ToDecimal()).ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
                        }
                        else
                        {
                            // On this path, with IsCalculatePrice set, a price change needs
                            // chgprc_flag other than "0". When the catalogue price is nonzero, it
                            // also needs authorization. Failing either returns with the row
                            // unchanged.
                            if (SysPara.Instance.setupOpSet.IsCalculatePrice)
                            {
                                if (userItem.itemInfo.chgprc_flag == "0")
                                {
                                    MessageBoxEx.Show(this, "商品档案设置【" + userItem.itemInfo.item_name + "】不允许改价！");
                                    return;
                                }
                                if (userItem.itemInfo.sale_prc != 0)
                                {
                                    // The nonzero check keeps the division from throwing. The
                                    // second argument is the new price as a percentage of the
                                    // catalogue price: for example, 8 against 10 gives 80.
                                    bool IsSuc = AuthOper.Authorized("A9", (userItem.sale_prc / userItem.itemInfo.sale_prc) * 100, sheetNo, userItem.itemInfo.item_id.ToStringEx());
                                    if (!IsSuc)
                                    {
                                        // On refusal, userItem is reset to the catalogue price,
                                        // but the method returns before any cell is written. The
                                        // grid keeps its old values and StatisTotal is not called.
                                        userItem.SpecType = "";

                                        userItem.sale_prc = userItem.itemInfo.sale_prc;
                                       
                                        userItem.sale_amt = item_qty * userItem.sale_prc;
                                        return;
                                    }
                                }
                            }

                            // Items with item_flag 01 or 02 get the weight format for the quantity
                            // and all others the plain quantity format. The amount is taken from
                            // userItem as the dialog left it rather than recomputed.
                            if (userItem?.itemInfo?.item_flag == "01" || userItem?.itemInfo?.item_flag == "02")
                                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value = userItem.item_qty.FormatWeight();
                            else
                                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value = userItem.item_qty.FormatQty();
                            dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_amt"].Value = BizCommon.FormatPrice(userItem.sale_amt).ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
                        }

                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["unit_type"].Value = userItem.unit_type;
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_unit"].Value = item_unit;
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["codeNew"].Value = codeNew;
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["SpecType"].Value = userItem.SpecType;//调价（仅整数优惠、折扣）
                        // pack_qty is derived from the item_qty and unit_type cells just written,
                        // so those writes must stay before this line.
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["pack_qty"].Value = GetPackQty(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value.ToDecimal(), itemInfo, dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["unit_type"].Value.ToStringEx());

                        // For unit B, SpecType, discount_info and SpecSheet are emptied, which
                        // overrides the SpecType written just above.
                        if (userItem.unit_type == "B")//如果外包装可变价 则 让用户重新去改优惠
                        {
                            dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["SpecType"].Value = "";//调价（仅整数优惠、折扣）
                            dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["discount_info"].Value = "";//调价（仅整数优惠、折扣）
                            dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["SpecSheet"].Value = "";//调价（仅整数优惠、折扣）
                        }
                        // A price of 0 marks the line as a gift by prefixing the name. Any other
                        // price restores the plain name and removes that marker from the memo
                        // cell.
                        if (userItem.sale_prc == 0)
                        {
                            dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_name"].Value = "[赠送]" + userItem.itemInfo.item_name;//商品名字
                        }
                        else
                        {
                            dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_name"].Value = userItem.itemInfo.item_name;//商品名字
                            dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["memo"].Value = dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["memo"].Value.ToStringEx().Replace("[赠送]", "");

                        }
                        // The chosen unit is written onto the item object, and the object is
                        // stored again in the bi_item cell, so later reads of the row see the new
                        // unit.
                        itemInfo.unit_type = userItem.unit_type;

                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value = itemInfo;
                        // The amount-edit marker in shopAttributeEx: a quantity edit empties the
                        // whole cell when it contains the marker. An amount edit with
                        // IsChangeTotalPrice adds the marker once, appending to existing text and
                        // never duplicating it.
                        if (frm.numoramt == 0)
                        {
                            //修改数量时 清除 金额修改 状态
                            if (dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["shopAttributeEx"].Value!=null &&dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["shopAttributeEx"].Value.ToString().Contains("[金额修改]"))
                            {
                                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["shopAttributeEx"].Value = "";
                            }
                        }
                        else
                        {
                            if (userItem.IsChangeTotalPrice)
                            {
                                if (dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["shopAttributeEx"].Value == null)
                                {
                                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["shopAttributeEx"].Value = "[金额修改]";
                                }
                                else
                                {
                                    if (!dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["shopAttributeEx"].Value.ToStringEx().Contains("[金额修改]"))
                                    {
                                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["shopAttributeEx"].Value = dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["shopAttributeEx"].Value + "[金额修改]";
                                    }
                                }
                            }
                        }
                        // Every row is scanned for the same item_id and flow_id as the edited
                        // line. Each match gets ChangeQty, then the minimum-price and
                        // purchase-price checks on the values now in its cells.
                        foreach (DataGridViewRow itemrow in dgvSaleDetail.Rows)
                        {
                            if ((bi_item)itemrow.Cells["bi_item"].Value != null)
                            {
                                bi_item itemInfos = (bi_item)itemrow.Cells["bi_item"].Value;
                                int Order2 = itemrow.Cells["flow_id"].Value.ToIntEx();
                                if (itemInfos != null && itemInfos.item_id == userItem.itemInfo.item_id && userItem.Order == Order2)
                                {
                                    ChangeQty(itemInfos, true);
                                    decimal itemrowqty = itemrow.Cells["item_qty"].Value.ToDecimal();
                                    decimal itemrowprc = itemrow.Cells["sale_price"].Value.ToDecimal();
                                    decimal itemrowamt = itemrow.Cells["sale_amt"].Value.ToDecimal();
                                    #region 低价销售 或者 高于本店售价
                                    // Both price checks are skipped for wholesale sales and for
                                    // items with itemcs_flag 1.
                                    if (sellWay != SellWay.Wholesale && itemInfos.itemcs_flag != "1")//商超商品不能低于最低售价
                                    {
                                        //最低销售
                                        decimal qty1 = itemrowqty < 1 ? 1 : itemrowqty;
                                        // Example: with lowsale_prc 5, a quantity of 0.5 counts as
                                        // 1, so the floor is 5. Unit B with unit_factor 12 and
                                        // quantity 2 gives 5 × 12 × 2 = 120. Any other unit_type
                                        // leaves the floor at 0, which skips the check.
                                        decimal lowsale_amt = 0;
                                        if (userItem.unit_type == "A")
                                            lowsale_amt = itemInfos.lowsale_prc * qty1;
                                        else if (userItem.unit_type == "B")
                                            lowsale_amt = itemInfos.lowsale_prc * itemInfos.unit_factor * qty1;
                                        // Below the floor, the discount columns are cleared and
                                        // price, quantity and amount are rewritten from userItem.
                                        // The purchase-price check below still uses the unit price
                                        // read before this reset.
                                        if (itemrowamt < lowsale_amt && lowsale_amt > 0)
                                        {
                                            MessageBoxEx.Show("不能低于最低售价");
                                            //如果是商品修改 或者 赠送商品 判断调价正确性
                                            itemrow.Cells["SpecType"].Value = ""; 
                                            itemrow.Cells["discount_info"].Value = "";
                                            itemrow.Cells["SpecSheet"].Value = "";
                                            itemrow.Cells["sale_price"].Value = BizCommon.FormatPrice(userItem.sale_prc);
                                            itemrow.Cells["item_qty"].Value = userItem.item_qty;
                                            itemrow.Cells["sale_amt"].Value = BizCommon.FormatPrice(userItem.item_qty * itemrow.Cells["sale_price"].Value.ToDecimal()).ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
                                        }

                                        //本店进价
                                        decimal inprc1 = itemInfos.in_prc;
                                        // Unit B compares against the package purchase price
                                        // big_inprc and other units against in_prc. The comparison
                                        // uses the unit price, not the line amount.
                                        if (userItem.unit_type == "B")
                                        {
                                            inprc1 = itemInfos.big_inprc;
                                        }
                                        if (itemrowprc < inprc1)
                                        {
                                            // The lessinPrice system value selects the handling.
                                            // Empty or 0 refuses and rewrites the row with the
                                            // price read before the dialog; 1 moves on silently; 2
                                            // asks and, on No, rewrites the row from userItem. Any
                                            // other value does nothing.
                                            string lessinprice = BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.lessinPrice, false);
                                            if (string.IsNullOrEmpty(lessinprice) || lessinprice == "0")
                                            {
                                                MessageBoxEx.Show("不能低于进价");
                                                //如果是商品修改 或者 赠送商品 判断调价正确性
                                                itemrow.Cells["SpecType"].Value = "";
                                                itemrow.Cells["discount_info"].Value = "";
                                                itemrow.Cells["SpecSheet"].Value = "";
                                                itemrow.Cells["sale_price"].Value = BizCommon.FormatPrice(sale_price);
                                                itemrow.Cells["item_qty"].Value = userItem.item_qty;
                                                itemrow.Cells["sale_amt"].Value = BizCommon.FormatPrice(userItem.item_qty * sale_price).ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
                                            }
                                            else if (lessinprice == "1")
                                            {
                                                continue;
                                            }
                                            else if (lessinprice == "2")//低于进价时询问是否继续
                                            {
                                                if (MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                                                {
                                                    //如果是商品修改 或者 赠送商品 判断调价正确性

                                                    itemrow.Cells["SpecType"].Value = "";
                                                    itemrow.Cells["discount_info"].Value = "";
                                                    itemrow.Cells["SpecSheet"].Value = "";
                                                    itemrow.Cells["sale_price"].Value = BizCommon.FormatPrice(userItem.sale_prc);
                                                    itemrow.Cells["item_qty"].Value = userItem.item_qty;
                                                    itemrow.Cells["sale_amt"].Value = BizCommon.FormatPrice(userItem.item_qty * itemrow.Cells["sale_price"].Value.ToDecimal()).ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
                                                }
                                            }
                                        }
                                    }
                                    #endregion  
                                }
                            }
                        }
                        // StatisTotal is called only here, so each early return above leaves it
                        // uncalled.
                        dgvSaleDetail.Update();
                        StatisTotal(false, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }
        #endregion
        /// <summary>
        /// Width changes save the layout; SaveGridStyle returns at once while isSaveGridStyle is
        /// false.
        /// </summary>
        private void dgvSaleDetail_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            SaveGridStyle();
        }
        private void SetQueryWay()
        {
        }

        private void dgvSaleDetail_RowHeightChanged(object sender, DataGridViewRowEventArgs e)
        {
            SaveGridStyle();
        }

        /// <summary>
        /// Builds a layout of every column except the eight named below, keeping each column's
        /// name, display index, width (in the Weight field), header text and visibility. It writes
        /// this layout with the row height to GridStyle.cfg.
        /// </summary>
        private void SaveGridStyle()//保存列表格式状态
        {
            if (!isSaveGridStyle) return;
            DataGridViewStyleEx dg = new DataGridViewStyleEx();
            // Row 0 gives the height; with no rows the row template height is used.
            dg.RowHeight = dgvSaleDetail.Rows.Count > 0 ? dgvSaleDetail.Rows[0].Height : dgvSaleDetail.RowTemplate.Height;

            dg.DataGridViewColumns = new List<DataGridViewColumnEx>();
            for (int i = 0; i < dgvSaleDetail.Columns.Count; i++)
            {
                // These eight columns are left out of the saved layout, so GetGridStyle never
                // changes their order, width or visibility.
                if (dgvSaleDetail.Columns[i].Name != "unit_type" &&
                    dgvSaleDetail.Columns[i].Name != "bi_item" &&
                    dgvSaleDetail.Columns[i].Name != "SpecType" &&
                    dgvSaleDetail.Columns[i].Name != "SpecSheet" &&
                    dgvSaleDetail.Columns[i].Name != "power_id" &&
                    dgvSaleDetail.Columns[i].Name != "EditPrice" &&
                    dgvSaleDetail.Columns[i].Name != "SpecialType" &&
                    dgvSaleDetail.Columns[i].Name != "shopAttributeEx")
                {
                    dg.DataGridViewColumns.Add(new DataGridViewColumnEx()
                    {
                        Name = dgvSaleDetail.Columns[i].Name,
                        Sort = dgvSaleDetail.Columns[i].DisplayIndex,
                        Weight = dgvSaleDetail.Columns[i].Width,
                        DisplayName = dgvSaleDetail.Columns[i].HeaderText,
                        Show = dgvSaleDetail.Columns[i].Visible
                    });
                }
            }
            Xml.SaveConfig<DataGridViewStyleEx>(dg, string.Empty, "GridStyle.cfg");
        }

        /// <summary>
        /// Applies a saved layout by matching columns by name. Columns missing from the file keep
        /// their current settings, and entries with no matching column are ignored. A null result
        /// from loading changes nothing.
        /// </summary>
        private void GetGridStyle()//获取列表格式状态
        {
            try
            {
                DataGridViewStyleEx dg = MILELOR.Utility.Xml.LoadCoinfig<DataGridViewStyleEx>("GridStyle.cfg");
                if (dg != null)
                {
                    // Saving is switched off while applying, because setting DisplayIndex and
                    // Width raises the display-index and width change events. Those events would
                    // otherwise write a half-applied layout back to the file.
                    isSaveGridStyle = false;

                    for (int i = 0; i < dgvSaleDetail.Columns.Count; i++)
                    {
                        foreach (DataGridViewColumnEx dgc in dg.DataGridViewColumns)
                        {
                            if (dgvSaleDetail.Columns[i].Name == dgc.Name)
                            {
                                dgvSaleDetail.Columns[i].DisplayIndex = dgc.Sort;
                                dgvSaleDetail.Columns[i].Width = dgc.Weight;
                                dgvSaleDetail.Columns[i].Visible = dgc.Show;
                                break;
                            }
                        }
                    }
                }
                // Saving is switched on again whether or not a layout was found.
                isSaveGridStyle = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        private void dgvSaleDetail_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (isSaveGridStyle)
                SaveGridStyle();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // isListen is cleared before the help dialog opens, as it is before the remark editor
            // and the item dialog.
            isListen = false;
            FrmHelper frm = new FrmHelper(false);
            frm.ShowDialog();
        }

        private void lblUpdata_Click(object sender, EventArgs e)
        {
            FrmUnUpData frmUnUpData = new FrmUnUpData();
            frmUnUpData.ShowDialog();
        }

        private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            //增加当键盘方式为POS扫码枪+POS功能 时候 卖场输入条码小票开窗会XCJL和系统报错记录问题
            Debug.WriteLine("txtBarcode_KeyPress");
            // Enter is handled here only when IsOpenPayTime is set and shouldProcessEnter is true.
            // The flag is cleared before txtBarcodeEnter runs, so another Enter falls to the else
            // branch until the flag is set true again.
            if (e.KeyChar == '\r' && SysPara.Instance.setupOpSet.IsOpenPayTime && shouldProcessEnter)
            {
                shouldProcessEnter = false;
                txtBarcodeEnter();
                e.Handled = true;
            }
            else
            {
                // With an empty box, '+', '-' and Enter are swallowed (Keys.Enter converts to
                // '\r'); with text present they pass through.
                if (txtBarcode.Text.Length == 0)
                {
                    if (e.KeyChar == '+' || e.KeyChar == '-' || e.KeyChar == Convert.ToChar(Keys.Enter))
                    {
                        e.Handled = true;
                    }
                }
            }
        }



        /// <summary>
        /// 单元格点击事件 --修改备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSaleDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks in the memo column open the remark editor; clicks in other columns do
            // nothing here.
            if (dgvSaleDetail.Columns[e.ColumnIndex].Name == "memo")
            {
                isListen = false;
                AddReMark();
            }
        }
        /// <summary>
        /// 存在本地版本的更新说明时弹出
        /// </summary>
        private void ShowUpInfo()
        { 
            // The notes file is looked up relative to the current working directory, as upInfo
            // followed by the local version and .html. If there is no such file, no dialog is
            // shown.
            string ver = BizUpdateApp.BizGetLocalVer();
            if (File.Exists("upInfo" + ver + ".html"))
            {
                FrmUpMsg fm = new FrmUpMsg(ver);
                fm.ShowDialog();
            }
        }
        /// <summary>
        /// 打开系统帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Invoke runs the delegate synchronously on the form's thread, so an exception
                // from StartBW8Client reaches this catch and is logged.
                Invoke(new ThreadStart(() =>
                {
                    Bw8Helper.StartBW8Client();
                }));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        /// <summary>
        /// 双击修改
        /// </summary>
        private void dgvSaleDetail_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // ShowItemDetail works on CurrentRow, not e.RowIndex, so a double-click on the header
            // row edits whichever row is current.
            ShowItemDetail();
        }

        private void tmrGetXCXOrder_Tick(object sender, EventArgs e)
        {
            // Polling is skipped when SysPara.Net is false and while FrmNotificationXCX.ShowForm
            // is true.
            if (SysPara.Net && FrmNotificationXCX.ShowForm == false)
            {
                try
                {
                    DateTime dtNow = DateTime.Now;

                    // On the first poll, the window starts one day before now.
                    if (string.IsNullOrWhiteSpace(XCXLastTime))
                    {
                        XCXLastTime = dtNow.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    Result result = bizSaleOrder.Select(new PosOrderParam { branchNo = SysPara.BranchNo, beginDate = XCXLastTime, getAll_flag = "1" });
                    // The last-poll time moves forward only when the query succeeds, to the time
                    // taken before the query, so orders from a failed interval are asked for again.
                    if (result.bResult)
                        XCXLastTime = dtNow.ToString("yyyy-MM-dd HH:mm:ss");
                    if (result.bResult && result.oResult != null)
                    {
                        // The result is parsed from JSON. A notice is shown only when the order
                        // detail list is non-empty and IsGetXCXOrder is enabled.
                        selectPosMasterOrderResult orderR = JsonHelp.ToObject<selectPosMasterOrderResult>(result.oResult.ToStringEx());
                        if (orderR != null && orderR.pos_orderDetailList.Count > 0)
                        {
                            if (SysPara.Instance.setupOpSet.IsGetXCXOrder)
                            {
                                try
                                {
                                    string sMsg = "您有未处理的小程序订单请及时处理";
                                    // The spoken alert runs on a background task so it does not
                                    // hold up the dialog. It only plays when voice is enabled and
                                    // SysVoice is set.
                                    Task.Factory.StartNew(() =>
                                    {
                                        if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice))
                                            BWWinTTSSDK.BWTTSSpeek(sMsg);
                                    });
                                    // The notice is modal, so the timer handler waits here until
                                    // it closes.
                                    Frm_RefreshXCXOrder(orderR.pos_orderDetailList);
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteDebug("小程序订单弹窗提示异常：" + ex);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain), ex);
                }
            }
        }
        private void Frm_RefreshXCXOrder(List<pos_masterorderResult> orders)
        {
            if (orders != null && orders.Any())
            {
                // Only the first order is shown. The using block disposes the form, since a form
                // shown with ShowDialog is not disposed when it closes.
                using (FrmNotificationXCX frmNotificationXCX = new FrmNotificationXCX(orders[0]))
                {
                    // The notice can stop polling through its RefreshTmrXCX event.
                    frmNotificationXCX.RefreshTmrXCX += Frm_RefreshTmrXCX;
                    frmNotificationXCX.StartPosition = FormStartPosition.Manual;
                    frmNotificationXCX.TopLevel = true;
                    frmNotificationXCX.TopMost = true;
                    frmNotificationXCX.ShowDialog();
                }
            }
        }
        /// <summary>
        /// 暂停刷新小程序订单
        /// </summary>
        /// <param name="flag"></param>
        private void Frm_RefreshTmrXCX(bool flag)
        {
            // Only true has an effect, and nothing in this file starts the timer again.
            if (flag)
            {
                this.tmrGetXCXOrder.Stop();
            }
        }
    }
}
