/*
 * Loads item records into the label grid DGItem, fills colour and size quantity strings for
 * clothing items, sets the prices shown on the labels, keeps a running print total and sends the
 * grid's data to a label printer. AddItem walks the incoming items and uses IsExistDG to skip
 * items already in the grid. For each new row it calls FillClothInfoToGrid, AddItemTuple and
 * GetSalePrice/GetBigSalePrice, and it calls TotalPrint once at the end. The methods share the
 * grid, the isCloth flag and the search values _SearchKey and searchNum. toolPrint_Click turns the
 * grid data and a template XML into a print job.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Tools.BLL;
using MILELOR.Tools.HelperClass;
using MILELOR.Tools.Model;
using MILELOR.Cloud.POS;
using SysPara = MILELOR.Tools.Model.SysPara;
using Result = MILELOR.Tools.Model.Result;
using bi_item = MILELOR.Tools.Model.bi_item;
using PrintType = MILELOR.Tools.Device.PrintType;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using System.IO;
using MILELOR.Tools.Device;
using MILELOR.Cloud.POS.Transfer;

namespace MILELOR.Tools
{
    public partial class FrmPrintBarCodeNew : FrmBase
    {
        #region ImportSheet
        /// <summary>
        /// 导入采购单
        /// </summary>
        private void AddItem(List<bi_item> listBi_item, string sheet_memo, bool isQuote = false)
        {
            try
            {
                // Default print count for an item with no positive item_qty. It is 1 for ordinary
                // goods and 0 for clothing, where FillClothInfoToGrid may set the count later from
                // the colour and size data.
                decimal tmp_prc = 1;
                // A null or empty list adds no rows, but the total is still refreshed below.
                if (listBi_item != null && listBi_item.Count > 0)
                {
                    if (isCloth)
                    {
                        tmp_prc = 0;
                    }

                    // Used only to turn cls_no into a class name further down.
                    BizItemCls bc = new BizItemCls();
                    foreach (bi_item item in listBi_item)
                    {
                        // Duplicates are matched by item_id. An item already in the grid is not
                        // overwritten; only clothing rows get extra colour and size quantities
                        // merged in (see the else branch).
                        int index = IsExistDG(item.item_id);
                        if (-1 == index) //不存在就添加行
                        {
                            // A fresh item record is read to supply valid_flag, valid_days and
                            // item_alias. It may be null, which is why those reads use ?.
                            bi_item curItem = bizIteminfo.GetItemInfoList2(new bi_item { softid = SysPara.softid, item_id = item.item_id }).FirstOrDefault();

                            int rowindex = DGItem.Rows.Add();
                            DataGridViewRow dr = DGItem.Rows[rowindex];
                            // The sequence number is the grid's row count just after the add.
                            dr.Cells["Col_No"].Value = DGItem.Rows.Count;//序号
                            dr.Cells["ColSeled"].Value = true;
                            dr.Cells["col_sheet_memo"].Value = sheet_memo;
                            dr.Cells["item_barcode"].Value = item.item_barcode;//商品条码
                            dr.Cells["item_subno"].Value = item.item_subno;//物品编号
                            dr.Cells["item_name"].Value = item.item_name;//名称
                            dr.Cells["cls_no"].Value = item.cls_no == null ? "" : item.cls_no;
                            dr.Cells["brand_no"].Value = item.brand_no == null ? "" : item.brand_no;
                            dr.Cells["brand_name"].Value = item.brand_name == null ? "" : item.brand_name;
                            // The price columns hold formatted strings. The *Old copies keep the
                            // unmodified prices so that the weighed-goods halving below starts
                            // from the original value.
                            dr.Cells["sale_prc"].Value = item.sale_prc.ToString("0.00");//售价
                            dr.Cells["vip_prc"].Value = item.vip_prc;//vip价
                            dr.Cells["in_prc"].Value = item.in_prc;
                            dr.Cells["item_size"].Value = item.item_size == null ? "" : item.item_size;//规格
                            dr.Cells["item_id"].Value = item.item_id;
                            dr.Cells["sale_prcOld"].Value = item.sale_prc.ToString("0.00");
                            dr.Cells["vip_prcOld"].Value = item.vip_prc.ToString("0.00");

                            // The unit cell's type depends on the units. With a big unit it is a
                            // combo of small and big unit, except on a VIP spec sheet where it is
                            // plain text. With only a small unit it is text. With no unit it is an
                            // empty read-only text cell. bigUnit keeps the big unit for a later
                            // switch.
                            if (!string.IsNullOrWhiteSpace(item.maxunit_no))
                            {
                                if (!_isVipSpecSheet)
                                {
                                    DataGridViewComboBoxCell dgvc = new DataGridViewComboBoxCell();
                                    dgvc.Items.Add(item.unit_no);
                                    dgvc.Items.Add(item.maxunit_no);
                                    GridView.SetCell(dr, "unit_no", dgvc);
                                }
                                else
                                {
                                    GridView.SetCell(dr, "unit_no", new DataGridViewTextBoxCell());
                                }
                                dr.Cells["unit_no"].Value = item.unit_no;
                                dr.Cells["orgUnit"].Value = item.unit_no;
                                dr.Cells["bigUnit"].Value = item.maxunit_no;
                            }
                            else if (!string.IsNullOrWhiteSpace(item.unit_no) && string.IsNullOrWhiteSpace(item.maxunit_no))
                            {
                                GridView.SetCell(dr, "unit_no", new DataGridViewTextBoxCell());
                                dr.Cells["unit_no"].Value = item.unit_no;
                                dr.Cells["orgUnit"].Value = item.unit_no;
                            }
                            else
                            {
                                GridView.SetCell(dr, "unit_no", new DataGridViewTextBoxCell());
                                dr.Cells["unit_no"].ReadOnly = true;
                            }
                            dr.Cells["sup_name"].Value = item.sup_name == null ? "" : item.sup_name;
                            dr.Cells["sup_name"].ToolTipText = item.sup_name;
                            dr.Cells["cust_no"].Value = item.cust_no == null ? "" : item.cust_no;
                            dr.Cells["cust_name"].Value = item.cust_name == null ? "" : item.cust_name;
                            dr.Cells["cust_name"].ToolTipText = item.cust_name;
                            dr.Cells["orgSalePrc"].Value = item.org_prc.ToString("0.00");
                            dr.Cells["orgUnit"].Value = item.unit_no;
                            dr.Cells["small_orgprc"].Value = item.org_prc.ToString("0.00");
                            // The small sale price may be lower than sale_prc when a discount
                            // price applies (see GetSalePrice).
                            dr.Cells["small_saleprc"].Value = GetSalePrice(item).Value.ToString("0.00");
                            dr.Cells["small_vipprc"].Value = item.vip_prc.ToString("0.00");
                            dr.Cells["small_barcode"].Value = item.item_barcode;
                            // Stock is shown only when rdbYes is checked.
                            if (rdbYes.Checked)
                            {
                                dr.Cells["stock"].Value = item.item_stock;
                            }
                            // big_orgprc takes the big unit's list price, and big_saleprc shows
                            // the price after any discount for spec B.
                            dr.Cells["big_orgprc"].Value = item.big_saleprc.ToString("0.00");
                            dr.Cells["big_saleprc"].Value = GetBigSalePrice(item).Value.ToString("0.00");
                            dr.Cells["big_vipprc"].Value = item.big_vipprc.ToString("0.00");
                            dr.Cells["big_barcode"].Value = item.big_barcode;
                            // Uses item_qty when it is positive, otherwise the default above.
                            // Convert.ToInt32 rounds a fraction to the nearest even number on a
                            // tie: 3.6 becomes 4 and 2.5 becomes 2.
                            decimal dPrice = Utils.ToDecimal(item.item_qty) > 0 ? Utils.ToDecimal(item.item_qty) : tmp_prc;
                            dr.Cells["ColprintNum"].Value = Convert.ToInt32(dPrice);
                            dr.Cells["ColQtys"].Value = item.colorcm_qty;
                            dr.Cells["spec_vipprc"].Value = item.spec_vipprc;
                            dr.Cells["spec_vipprcOld"].Value = item.spec_vipprc;

                            //服装要填写颜色尺码信息，其他的没有
                            if (isCloth)
                            {
                                FillClothInfoToGrid(item, dr, false);
                            }
                            else
                            {
                                // These two system parameters decide whether a weighed item's sale
                                // price, member prices, or both are halved on the label.
                                string wp_flag = BizSysParam.GetValue(((int)ConstHelper.SysEnum.ws_unit).ToString());
                                string wv_flag = BizSysParam.GetValue(((int)ConstHelper.SysEnum.wv_unit).ToString());

                                //同时读取单价和会员价
                                if (IsWeight(item.item_id))
                                {
                                    // Halving reads the *Old column, so a sale_prcOld of "12.00"
                                    // gives 6. The result is stored as a decimal, not a "0.00"
                                    // string.
                                    if (wp_flag == "1") dr.Cells["sale_prc"].Value = Utils.ToDecimal(dr.Cells["sale_prcOld"].Value) / 2;
                                    if (wv_flag == "1")
                                    {
                                        dr.Cells["vip_prc"].Value = Utils.ToDecimal(dr.Cells["vip_prcOld"].Value) / 2;
                                        dr.Cells["spec_vipprc"].Value = Utils.ToDecimal(dr.Cells["spec_vipprcOld"].Value) / 2;
                                    }
                                }

                                //1斤转500克
                                string unitchange = BizSysParam.GetValue(((int)ConstHelper.SysEnum.UnitChange).ToString());

                                // For weighed items, unitchange "1" or "2" replaces the unit cell
                                // with a text cell holding a fixed unit label. This overrides any
                                // unit combo built above.
                                if (unitchange == "1" && IsWeight(item.item_id))
                                {
                                    GridView.SetCell(dr, "unit_no", new DataGridViewTextBoxCell());
                                    dr.Cells["unit_no"].Value = "斤";
                                }
                                else if (unitchange == "2" && IsWeight(item.item_id))
                                {
                                    GridView.SetCell(dr, "unit_no", new DataGridViewTextBoxCell());
                                    dr.Cells["unit_no"].Value = "500g";
                                }
                                // Shelf-life fields are filled only for non-clothing rows.
                                dr.Cells["valid_flag"].Value = curItem?.valid_flag;
                                dr.Cells["valid_days"].Value = curItem?.valid_days;
                            }

                            dr.Cells["item_area"].Value = item.item_area == null ? "" : item.item_area;//产地

                            dr.Cells["sup_no"].Value = item.sup_no;
                            dr.Cells["str_memo1"].Value = item.str_memo1;
                            dr.Cells["str_memo2"].Value = item.str_memo2;
                            dr.Cells["str_memo3"].Value = item.str_memo3;
                            dr.Cells["num_memo1"].Value = item.num_memo1;
                            dr.Cells["num_memo2"].Value = item.num_memo2;
                            dr.Cells["num_memo3"].Value = item.num_memo3;
                            dr.Cells["item_memo"].Value = item.item_memo;
                            dr.Cells["col_itemyear"].Value = item.item_year;
                            dr.Cells["col_itemsex"].Value = item.item_sex;
                            dr.Cells["col_itemseason"].Value = item.item_season;

                            dr.Cells["vip_prc2"].Value = item.vip_prc2;
                            dr.Cells["small_vipprc2"].Value = item.vip_prc2;
                            dr.Cells["big_vipprc2"].Value = item.big_vipprc2;
                            dr.Cells["vip_prc3"].Value = item.vip_prc3;
                            dr.Cells["small_vipprc3"].Value = item.vip_prc3;
                            dr.Cells["big_vipprc3"].Value = item.big_vipprc3;
                            dr.Cells["bar_qty"].Value = item.bar_qty;
                            dr.Cells["big_barqty"].Value = item.big_barqty;
                            // Builds the barAssist cell from bar_qty; see AddItemTuple.
                            AddItemTuple(rowindex, item.item_id, item.bar_qty);

                            dr.Cells["fabric"].Value = item.fabric;
                            dr.Cells["base_fabric"].Value = item.base_fabric;
                            // Rows whose cls_no is "特价打包" keep the raw value. All other rows show
                            // the class name looked up through BizItemCls.
                            if (item.cls_no != "特价打包")
                            {
                                dr.Cells["cls_no"].Value = bc.GetClsInfo(item.cls_no).cls_name;
                            }
                            dr.Cells["start_date"].Value = item.start_date;
                            dr.Cells["end_date"].Value = item.end_date;

                            //自动赋值库存
                            if (isPrintStockNum && !isQuote)
                                dr.Cells["ColprintNum"].Value = Utils.ToIntEx(item.item_stock);
                            // && binds tighter than ||. The row switches to the big unit when both
                            // units exist and the search text equals the big barcode, or whenever
                            // unit_type is "B". ChangeClsNoIndex is then given the index of the
                            // last grid row.
                            if (!string.IsNullOrWhiteSpace(item.unit_no) && !string.IsNullOrWhiteSpace(item.maxunit_no) && !string.IsNullOrEmpty(searchNum) && searchNum == item.big_barcode
                                || item.unit_type == "B")//选中大的
                            {
                                dr.Cells["unit_no"].Value = item.maxunit_no;
                                int addIndex = DGItem.Rows.Count - 1;
                                ChangeClsNoIndex(addIndex, 1);
                            }
                            dr.Cells["item_alias"].Value = curItem?.item_alias;

                        }
                        else
                        {
                            // For an existing clothing row, only the colour and size quantities
                            // and the print count are updated.
                            if (isCloth)
                            {
                                DataGridViewRow dr = DGItem.Rows[index];
                                FillClothInfoToGrid(item, dr, false);
                            }
                        }


                    }

                }

                // Runs after all items are processed, so the total covers every row in the grid,
                // not just the imported ones.
                TotalPrint(); //汇总打印数量
            }
            catch (Exception ex)
            {
                // Any failure stops the import partway. Rows added before the failure stay in the
                // grid, the total is refreshed and the user is told.
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
                TotalPrint();
                MessageBoxEx.Show("导入出错," + ex.Message);
            }
        }

        /// <summary>
        /// Fills ColQtys and ColprintNum for clothing rows and returns at once otherwise. Each
        /// ColQtys entry has the form itemid_colorid_cmid_barcode:qty|colour|size; for example,
        /// item 5, colour 2, size 3, barcode B7 and qty 2 give "5_2_3_B7:2|name|name;". When
        /// obj.qtys is already filled, it is copied as is. Otherwise the item's colour and size
        /// rows are read from stock. With one row, that combination is used with item_qty or 1.
        /// With several rows, only the one whose colorcm_bar equals _SearchKey is added. With no
        /// rows, a placeholder entry is written.
        /// </summary>
        private void FillClothInfoToGrid(bi_item obj, DataGridViewRow dgRow, bool isClothImport)
        {
            if (!isCloth) return;

            if (string.IsNullOrWhiteSpace(obj.qtys))
            {
                int softid = SysPara.softid;
                int itemid = obj.item_id;

                DataTable dt = new BizStock().SelectColorCm(softid, itemid);
                if (dt != null && dt.Rows.Count >= 1)
                {
                    if (dt.Rows.Count == 1) //只有一个数据
                    {
                        DataRow dr = dt.Rows[0];
                        // The quantity in the entry and the print count are the same number:
                        // item_qty when positive, otherwise 1.
                        int num = Utils.ToIntEx(obj.item_qty) > 0 ? Utils.ToIntEx(obj.item_qty) : 1;
                        string color_name = Utils.ToStringEx(dr["color_name"]);
                        string cm_name = Utils.ToStringEx(dr["cm_name"]);
                        int color_id = Utils.ToIntEx(dr["color_id"]);
                        int cm_id = Utils.ToIntEx(dr["cm_id"]);
                        string colorcm_bar = Utils.ToStringEx(dr["colorcm_bar"]);

                        string newQty = dgRow.Cells["ColQtys"].Value?.ToString();
                        newQty = BuildColQtys(newQty, string.Format("{0}_{1}_{2}_{3}:{4}|{5}|{6};", itemid, color_id, cm_id, colorcm_bar, num, color_name, cm_name));
                        dgRow.Cells["ColQtys"].Value = newQty;
                        dgRow.Cells["ColprintNum"].Value = num;
                    }
                    else
                    {
                        // Single quotes are doubled so the search key can sit inside the
                        // DataTable.Select filter literal.
                        DataRow[] drs = dt.Select("colorcm_bar='" + _SearchKey?.Replace("'", "''") + "'");

                        // No match, or more than one match, leaves the row unchanged.
                        if (drs.Length == 1)//查询出来只有一个，自动填写规格和尺码数量信息
                        {
                            DataRow dr = drs[0];
                            string color_name = Utils.ToStringEx(dr["color_name"]);
                            string cm_name = Utils.ToStringEx(dr["cm_name"]);
                            int color_id = Utils.ToIntEx(dr["color_id"]);
                            int cm_id = Utils.ToIntEx(dr["cm_id"]);
                            string colorcm_bar = Utils.ToStringEx(dr["colorcm_bar"]);


                            string newQty = dgRow.Cells["ColQtys"].Value?.ToString();
                            string newColQty = string.Format("{0}_{1}_{2}_{3}:1|{4}|{5};", itemid, color_id, cm_id, colorcm_bar, color_name, cm_name);

                            // The check compares whole entry text, with the quantity fixed at 1. A
                            // newly added combination raises the print count by exactly one, so
                            // scanning the same barcode twice counts it once.
                            if (!IsExistsColQty(newQty, newColQty))
                            {
                                newQty = BuildColQtys(newQty, newColQty);
                                dgRow.Cells["ColQtys"].Value = newQty;

                                int oldnum = 0;

                                // A null count is treated as 0, so the first added combination
                                // gives a count of 1.
                                if (dgRow.Cells["ColprintNum"].Value != null)
                                {
                                    oldnum = Convert.ToInt32(dgRow.Cells["ColprintNum"].Value);
                                }
                                dgRow.Cells["ColprintNum"].Value = oldnum + 1;
                            }
                        }
                    }
                }
                else if (dt == null || dt.Rows.Count == 0)
                {
                    string num3 = obj.item_subno;
                    // With no colour or size data, the placeholder uses ids 0 and a barcode made
                    // of item_subno followed by "000000". For example, item 7 with subno A12 gives
                    // "7_0_0_A12000000:1|不定|无". The entry quantity is always 1, while the print
                    // count follows item_qty.
                    dgRow.Cells["ColQtys"].Value = string.Format("{0}_0_0_{1}000000:1|不定|无", itemid, num3);
                    dgRow.Cells["ColprintNum"].Value = (Utils.ToIntEx(obj.item_qty) > 0 ? Utils.ToIntEx(obj.item_qty) : 1); ;
                }
            }
            else
            {
                // Pre-built quantity strings replace the cell content rather than being merged
                // with it.
                dgRow.Cells["ColQtys"].Value = obj.qtys;
                int num = Utils.ToIntEx(obj.item_qty);
                // For a clothing import the count is kept even when it is 0; every other caller
                // gets at least 1. AddItem always passes false.
                if (isClothImport)
                {
                    dgRow.Cells["ColprintNum"].Value = num;
                }
                else
                {
                    dgRow.Cells["ColprintNum"].Value = num > 0 ? num : 1;
                }
            }
        }

        /// <summary>
        /// Splits the stored string on ';' and looks for an exact entry equal to the new one, with
        /// trailing semicolons removed. An empty or null stored string means nothing exists yet.
        /// </summary>
        private bool IsExistsColQty(string oldQtys, string newQtys)
        {
            if (string.IsNullOrEmpty(oldQtys)) return false;

            List<string> oldList = oldQtys.Split(';').Distinct().ToList();
            return oldList.Contains(newQtys.TrimEnd(';'));
        }

        /// <summary>
        /// Joins the two strings with ';' and then drops repeated entries with Distinct. The blank
        /// entry that doubled semicolons create survives once: "a;" plus "b;" gives "a;;b;", which
        /// splits to a, "", b, "" and rejoins as "a;;b".
        /// </summary>
        private string BuildColQtys(string oldQtys, string newQtys)
        {
            if (string.IsNullOrEmpty(oldQtys)) return newQtys;

            string qtys = oldQtys + ";" + newQtys;
            List<string> list = qtys.Split(';').Distinct().ToList();
            qtys = string.Join(";", list);
            return qtys;
        }
       
        /// <summary>
        /// 如果是元组条形码，那么获取单品条码对应到DG
        /// </summary>
        private void AddItemTuple(int index, int itemId, int qty, string unit = "A")
        {
            // This flag is set on the cell before it is replaced. Any newly assigned cell starts
            // without it, which is why the last line sets read-only again for non-combo cells.
            DGItem["barAssist", index].ReadOnly = true;
            // The trade comparison ignores case, so "Clothing" and "CLOTHING" both take this
            // branch.
            if (!string.IsNullOrWhiteSpace(MILELOR.Tools.Model.SysPara.posTrade) && MILELOR.Tools.Model.SysPara.posTrade.ToLower() == "clothing")
            {
                DGItem["barAssist", index] = new DataGridViewTextBoxCell();
                DGItem["barAssist", index].Value = "";
            }
            else
            {
                try
                {
                    if (qty <= 0)
                    {
                        DGItem["barAssist", index] = new DataGridViewTextBoxCell();
                        DGItem["barAssist", index].Value = "";

                    }
                    else if (qty == 1)
                    {
                        DGItem["barAssist", index] = new DataGridViewTextBoxCell();
                        //找出套号对应的单品信息
                        var _obj = bizInfo.GetItembarList(itemId, unit);
                        if (_obj != null)
                        {
                            DGItem["barAssist", index].Value = _obj.FirstOrDefault().item_barcode;

                        }
                        else
                        {
                            DGItem["barAssist", index].Value = "";
                        }

                    }
                    else
                    {
                        //找出套号对应的单品信息
                        var _obj = bizInfo.GetItembarList(itemId, unit);
                        if (_obj != null)
                        {
                            DataGridViewComboBoxCell cmb = new DataGridViewComboBoxCell();
                            _obj.ForEach(t => { cmb.Items.Add(t.item_barcode); });
                            DGItem["barAssist", index] = cmb;
                            DGItem["barAssist", index].Value = _obj.FirstOrDefault().item_barcode;
                            // Only the combo cell is left editable, so the user can pick another
                            // single-item barcode.
                            DGItem["barAssist", index].ReadOnly = false;
                        }
                        else
                        {
                            DGItem["barAssist", index] = new DataGridViewTextBoxCell();
                            DGItem["barAssist", index].Value = "";
                        }
                    }


                }
                catch (Exception ex)
                {
                    // An exception ends the branch early without a message to the user. The
                    // closing line below still runs.
                    Log.WriteLog(typeof(FrmPrintbarCode), ex);
                }

            }
            if (!(DGItem["barAssist", index] is DataGridViewComboBoxCell)) DGItem["barAssist", index].ReadOnly = true;
        }

        /// <summary>
        /// Returns the list price when zk_flag is "0". Otherwise it asks BizPrice for the spec A
        /// price and uses it only when the lookup succeeds and the price is lower. With sale_prc
        /// 10, a result of 8 gives 8, while a result of 12 or a failed lookup gives 10. The
        /// starting value of 0 is always replaced before returning.
        /// </summary>
        private decimal? GetSalePrice(bi_item item)
        {
            decimal? retPrice = 0;
            if (item.zk_flag == "0")//折扣关闭
            {
                retPrice = item.sale_prc;
            }
            else
            {
                var retObj = BizPrice.GetSalePrice(item, ConstHelper.SaleSpec.A.ToString(), "", false);
                if (retObj.bResult && retObj.Price < item.sale_prc)
                {
                    retPrice = retObj.Price;
                }
                else
                {
                    retPrice = item.sale_prc;
                }
            }
            return retPrice;
        }
        /// <summary>
        /// Same rule as GetSalePrice, but uses spec B and compares against big_saleprc.
        /// </summary>
        private decimal? GetBigSalePrice(bi_item item)
        {
            decimal? retPrice = 0;
            if (item.zk_flag == "0")//折扣关闭
            {
                retPrice = item.big_saleprc;
            }
            else
            {
                var retObj = BizPrice.GetSalePrice(item, ConstHelper.SaleSpec.B.ToString(), "", false);
                if (retObj.bResult && retObj.Price < item.big_saleprc)
                {
                    retPrice = retObj.Price;
                }
                else
                {
                    retPrice = item.big_saleprc;
                }
            }
            return retPrice;
        }

        /// <summary>
        /// 重新整理打印数量
        /// </summary>
        private void TotalPrint()
        {
            int count = 0;
            for (int i = 0; i < DGItem.Rows.Count; i++)
            {
                count += Utils.ToIntEx(DGItem["ColprintNum", i].Value);
            }
            lblTotalPrint.Text = string.Format("{0}", count);
        }

        /// <summary>
        /// 检索是否已存在Col中
        /// </summary>
        private int IsExistDG(int itemid)
        {
            for (int i = 0; i < DGItem.Rows.Count; i++)
            {
                if (DGItem["item_id", i].Value.ToString() == itemid.ToString())//条码存在
                {
                    return i;
                }
            }
            return -1;
        }
        #endregion

        #region 打印
        /// <summary>
        /// Old-style printing, available only while chkIsBarPrint is unchecked. The user picks a
        /// printer and label type in FrmPrintOption, and the template comes from cmbModel. The grid
        /// data and PrintMold/&lt;template&gt;.xml then become a PrintObj, which PrintBarCode sends
        /// to the printer. Exceptions are logged and shown.
        /// </summary>
        private void toolPrint_Click(object sender, EventArgs e)
        {
            try
            {
                if (!chkIsBarPrint.Checked)
                {
                    FrmPrintOption frm = new FrmPrintOption(DesignType.价格签);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        string printName = frm.printName;
                        PrintType printDiv = DeCommon.GetPrintType(frm.printDivType);
                        string modeType = cmbModel.Text;

                        // Both a printer and a template are required before any data is read.
                        if (string.IsNullOrEmpty(printName)) { MessageBoxEx.Show("没有选择打印机"); return; }
                        if (string.IsNullOrEmpty(modeType)) { MessageBoxEx.Show("没有选择模版"); return; }

                        //取GridView的数据源
                        DataTable dt = GetDGData();
                        // An empty table stops here with the "no rows selected" message, and no
                        // history is written.
                        if (dt.Rows.Count > 0)
                        {
                            // History is written before the template is processed, so it is
                            // recorded even if building the print object then fails.
                            AddHistory(dt);

                            // The label width in pixels depends on the chosen label type and is
                            // passed into the template layout.
                            int im_width = DeCommon.GetPixels(frm.printDivType);
                            ResultT<PrintObj> retObj = FrmDCommon.GetPrintObj(Path.Combine("PrintMold", modeType + ".xml"), dt, im_width); //按模版构造PrintObj
                            if (retObj.bResult)
                            {
                                PrintObj prnObj = retObj.oResult;
                                prnObj.PrintName = printName;
                                prnObj.LableNum = retObj.oResult.LableNum;
                                prnObj.iDarkness = retObj.oResult.iDarkness;
                                PrintBarCode pb = new PrintBarCode();
                                bool IsOldMinPrint = false;
                                // Without food settings, the old small-printer mode stays off.
                                if (setupSet.setupFoodSet != null)
                                {
                                    IsOldMinPrint = setupSet.setupFoodSet.IsOldMinPrint;
                                }
                                Result bRet = pb.Print(printDiv, prnObj, IsOldMinPrint);//打印
                                if (bRet.bResult) { MessageBoxEx.Show("已成功发送到打印机"); } else { MessageBoxEx.Show((bRet.errMsg)); }
                            }
                            else
                            {
                                MessageBoxEx.Show(this, retObj.errMsg);
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show("没有选择任何行");
                        }
                    }
                }
                else
                    MessageBoxEx.Show("开启新打印的模式下不能旧打印!");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
                MessageBoxEx.Show("打印出错," + ex.Message);
            }
        }


        /// <summary>
        /// 保存打印机设置到配置文件
        /// </summary>
        /// <param name="printDivType"></param>
        private void SavePrintConfig(string printDivType, string printName)
        {
            // Loads config.xml, overwrites only the printer type and printer name, and writes the
            // whole object back to the same file.
            Config objConfig = (Config)Xml.Load(typeof(Config), "config.xml");
            objConfig.PrintDivType = printDivType;
            objConfig.PrintName = printName;
            Xml.Save(objConfig, "config.xml");
        }
        #endregion
    }
}
