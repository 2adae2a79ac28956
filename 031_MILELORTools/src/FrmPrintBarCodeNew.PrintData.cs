/*
 * Turns the items listed in the print grid into label data and drives the screens around it:
 * previewing templates, designing templates, exporting to text or Excel, searching for items and
 * saving settings. GetDGData reads each checked grid row and repeats it as many times as labels
 * are wanted, giving one DataTable row per label. The preview and export handlers both start from
 * that grid. The search handler looks up items, fills in branch and promotion prices, and hands
 * them to AddItem to add rows to the grid. The template name, stock display and whole-weight price
 * flags are stored as system parameters, and the template name is also kept in the print setup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Text;

using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Data.Common;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Tools.Model;
using PrintModel = MILELOR.Food.Tools.Model.PrintModel;
using MILELOR.Cloud.POS;
using bi_itemparam = MILELOR.Tools.Model.bi_itemparam;
using Sys_systemParam = MILELOR.Tools.Model.Sys_systemParam;
using SysPara = MILELOR.Tools.Model.SysPara;
using SalePriceRet = MILELOR.Tools.Model.SalePriceRet;
using bi_item = MILELOR.Tools.Model.bi_item;
using MILELOR.Tools.BLL;
using MILELOR.Utility;
using ZXing;


namespace MILELOR.Tools
{
    public partial class FrmPrintBarCodeNew : FrmBase
    {
        /// <summary>
        /// 打印 获得打印数据
        /// </summary>
        /// <returns>需要打印的数据</returns>
        private DataTable GetDGData()
        {
            // Builds one DataTable row for every label to print. Its columns are the field names a
            // print template can bind to. Any exception is logged and the rows built so far are
            // still returned, so callers must not treat a non-empty table as a sign that every row
            // was read.
            DataTable dt = new DataTable();

            // Reused for every grid row; it is reset before each test, so no row inherits the
            // previous row's selection.
            Boolean isSeled = false;
            // Used only in the non-clothing branch, where it holds the label count from the
            // ColprintNum cell.
            int iprintNum = 0;
            try
            {
                // Moves focus off the grid so an edit in progress in a cell can be committed
                // before the values are read.
                txtSechkey.Focus();
                dt.Columns.Add("order_num");
                dt.Columns.Add("item_barcode");
                dt.Columns.Add("item_subno");
                dt.Columns.Add("item_name");
                dt.Columns.Add("cls_no");
                dt.Columns.Add("brand_no");
                dt.Columns.Add("sale_prc");
                dt.Columns.Add("vip_prc");
                dt.Columns.Add("in_prc");
                dt.Columns.Add("item_size");
                dt.Columns.Add("unit_no");
                dt.Columns.Add("brand_name");
                dt.Columns.Add("sup_name");
                dt.Columns.Add("org_prc");
                dt.Columns.Add("item_area");
                dt.Columns.Add("sup_no");
                dt.Columns.Add("cust_no");
                dt.Columns.Add("cust_name");
                // The column set depends on the mode. Clothing mode adds colour, size and fabric
                // columns, while the other mode adds valid_days instead. Each fill branch below
                // writes only the columns that exist in its own mode.
                if (isCloth)
                {
                    dt.Columns.Add("color_name");
                    dt.Columns.Add("cm_name");
                    dt.Columns.Add("colorcm_bar");
                    dt.Columns.Add("fabric");
                    dt.Columns.Add("base_fabric");
                }
                else
                {
                    dt.Columns.Add("valid_days");
                }
                dt.Columns.Add("item_memo");
                dt.Columns.Add("str_memo1");
                dt.Columns.Add("str_memo2");
                dt.Columns.Add("str_memo3");
                dt.Columns.Add("num_memo1");
                dt.Columns.Add("num_memo2");
                dt.Columns.Add("num_memo3");
                dt.Columns.Add("item_year");
                dt.Columns.Add("item_season");
                dt.Columns.Add("item_sex");
                dt.Columns.Add("barAssist");
                dt.Columns.Add("vip_prc2");
                dt.Columns.Add("vip_prc3");
                dt.Columns.Add("start_date");
                dt.Columns.Add("end_date");
                dt.Columns.Add("item_alias");
                dt.Columns.Add("spec_vipprc");
                dt.Columns.Add("stocknum");
                dt.Columns.Add("item_id");
                dt.Columns.Add("sale_memo");
                // Commits any pending cell edit, such as a checkbox just clicked, so the ColSeled
                // values read below are current.
                DGItem.EndEdit();
                // Both flags are read once per call. Only the value "1" turns on halving for
                // weighed items: the non-clothing branch halves the original price, and both
                // branches halve the member price.
                string isPrintOrgPrc = BizSysParam.GetValue(((int)SysParamId.BARPRINT_SYSID_WEIGHT_S).ToString());//是否打印整斤整公斤
                string isPrintVipPrc = BizSysParam.GetValue(((int)SysParamId.BARPRINT_SYSID_WEIGHT_V).ToString());//是否打印整斤整公斤
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    // A selection cell that was never set is null and counts as unselected.
                    if (DGItem["ColSeled", i].Value == null)
                    {
                        isSeled = false;
                    }
                    else
                    {
                        isSeled = (bool)DGItem["ColSeled", i].Value;
                    }
                    if (isSeled)
                    {
                        // In clothing mode the number of labels comes from the ColQtys string, one
                        // entry per colour and size, rather than from ColprintNum.
                        if (isCloth)//isCloth 服装模式
                        {
                            // Entries are separated by ';'. Each entry has the form key:rest,
                            // where key is four '_'-separated parts and rest is count|colour|size.
                            // A blank string gives iQty 0, so the row adds nothing.
                            string colorinfo = Utils.ToStringEx(DGItem["ColQtys", i].Value);
                            string[] arrayqty = colorinfo.Split(';');
                            int iQty = 0;
                            if (arrayqty != null && arrayqty.Length > 0 && !string.IsNullOrWhiteSpace(colorinfo))
                                iQty = arrayqty.Length;
                            for (int j = 0; j < iQty; j++)
                            {
                                string qtyLine = string.IsNullOrEmpty(arrayqty[j]) ? "" : arrayqty[j].Trim();
                                // Empty entries, such as the one left after a trailing ';', are
                                // skipped.
                                if (qtyLine == "")
                                {
                                    continue;
                                }
                                // An entry whose first key part converts to 0 is skipped entirely,
                                // so none of its labels are printed.
                                if (Utils.ToIntEx(arrayqty[j].Split(':')[0].Split('_')[0]) == 0)
                                {
                                    continue;
                                }
                                // i_colorId shopid,i_cmId,i_codeBar
                                int i_colorId = Utils.ToIntEx(arrayqty[j].Split(':')[0].Split('_')[1]);
                                int i_cmId = Utils.ToIntEx(arrayqty[j].Split(':')[0].Split('_')[2]);
                                string colorcmBar = Utils.ToStringEx(arrayqty[j].Split(':')[0].Split('_')[3]);
                                int pNum = Utils.ToIntEx(arrayqty[j].Split(':')[1].Split('|')[0]);
                                string colorName = Utils.ToStringEx(arrayqty[j].Split(':')[1].Split('|')[1]);
                                string cmName = Utils.ToStringEx(arrayqty[j].Split(':')[1].Split('|')[2]);
                                // Every copy gets identical values, because one row is one
                                // physical label.
                                for (int m = 0; m < pNum; m++)
                                {
                                    DataRow dr = dt.Rows.Add();
                                    dr["order_num"] = DGItem["Col_No", i].Value;
                                    dr["item_barcode"] = DGItem["item_barcode", i].Value;
                                    dr["item_subno"] = DGItem["item_subno", i].Value;
                                    dr["item_name"] = DGItem["item_name", i].Value;
                                    dr["cls_no"] = DGItem["cls_no", i].Value;
                                    dr["brand_no"] = DGItem["brand_no", i].Value;
                                    dr["sale_prc"] = DGItem["sale_prc", i].Value;
                                    dr["vip_prc"] = DGItem["vip_prc", i].Value;
                                    // When the weight setting is on and the item is weighed, the
                                    // member and special prices are taken from the *Old columns
                                    // and halved. For example, a vip_prcOld of 20.00 prints as 10.
                                    if (isPrintVipPrc == "1" && IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                                    {
                                        dr["vip_prc"] = DGItem["vip_prcOld", i].Value.ToDecimal() / 2;
                                        dr["spec_vipprc"] = DGItem["spec_vipprcOld", i].Value.ToDecimal() / 2;
                                    }
                                    dr["item_size"] = DGItem["item_size", i].Value;
                                    dr["unit_no"] = DGItem["unit_no", i].Value;
                                    dr["brand_name"] = DGItem["brand_name", i].Value;
                                    dr["sup_name"] = DGItem["sup_name", i].Value;
                                    dr["cust_no"] = DGItem["cust_no", i].Value;
                                    dr["cust_name"] = DGItem["cust_name", i].Value;
                                    dr["color_name"] = colorName;
                                    dr["cm_name"] = cmName;
                                    dr["colorcm_bar"] = colorcmBar;
                                    dr["fabric"] = DGItem["fabric", i].Value;
                                    dr["base_fabric"] = DGItem["base_fabric", i].Value;
                                    dr["item_area"] = DGItem["item_area", i].Value;
                                    dr["org_prc"] = DGItem["orgSalePrc", i].Value;
                                    dr["sup_no"] = DGItem["sup_no", i].Value;
                                    dr["str_memo1"] = DGItem["str_memo1", i].Value;
                                    dr["str_memo2"] = DGItem["str_memo2", i].Value;
                                    dr["str_memo3"] = DGItem["str_memo3", i].Value;
                                    dr["num_memo1"] = DGItem["num_memo1", i].Value;
                                    dr["num_memo2"] = DGItem["num_memo2", i].Value;
                                    dr["num_memo3"] = DGItem["num_memo3", i].Value;
                                    dr["item_memo"] = DGItem["item_memo", i].Value;
                                    dr["item_year"] = DGItem["col_itemyear", i].Value;
                                    dr["item_season"] = DGItem["col_itemseason", i].Value;
                                    dr["item_sex"] = DGItem["col_itemsex", i].Value;
                                    dr["barAssist"] = DGItem["barAssist", i].Value;
                                    dr["vip_prc2"] = DGItem["vip_prc2", i].Value;
                                    dr["vip_prc3"] = DGItem["vip_prc3", i].Value;
                                    dr["start_date"] = DGItem["start_date", i].Value;
                                    dr["end_date"] = DGItem["end_date", i].Value;
                                    dr["item_alias"] = DGItem["item_alias", i].Value;
                                    // The same test is repeated in the negated form so that a
                                    // halved special price written above is not overwritten by the
                                    // grid's value.
                                    if (!(isPrintVipPrc == "1" && IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value))))
                                        dr["spec_vipprc"] = DGItem["spec_vipprc", i].Value;
                                    dr["stocknum"] = DGItem["stock", i].Value.ToDecimal();
                                    dr["item_id"] = Utils.ToIntEx(DGItem["item_id", i].Value);
                                    // in_prc stays empty when the grid cell is null, instead of
                                    // failing the decimal conversion.
                                    if (DGItem["in_prc", i].Value != null)
                                        dr["in_prc"] = DGItem["in_prc", i].Value.ToDecimal();
                                    dr["sale_memo"] = DGItem["col_sheet_memo", i].Value.ToStringEx();
                                }
                            }
                        }
                        else
                        {
                            // A count of zero or less skips the inner loop, so a checked row with
                            // no count adds no labels.
                            iprintNum = Utils.ToIntEx(DGItem["ColprintNum", i].Value);
                            for (int j = 0; j < iprintNum; j++)
                            {
                                DataRow dr = dt.Rows.Add();
                                dr["order_num"] = DGItem["Col_No", i].Value;
                                dr["item_barcode"] = DGItem["item_barcode", i].Value;
                                dr["item_subno"] = DGItem["item_subno", i].Value;
                                dr["item_name"] = DGItem["item_name", i].Value;
                                dr["cls_no"] = DGItem["cls_no", i].Value;
                                dr["brand_no"] = DGItem["brand_no", i].Value;
                                dr["sale_prc"] = DGItem["sale_prc", i].Value;
                                dr["vip_prc"] = DGItem["vip_prc", i].Value;
                                // Same weighed-item halving as in the clothing branch. The halved
                                // special price is protected by the negated test further down.
                                if (isPrintVipPrc == "1" && IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                                {
                                    dr["vip_prc"] = DGItem["vip_prcOld", i].Value.ToDecimal() / 2;
                                    dr["spec_vipprc"] = DGItem["spec_vipprcOld", i].Value.ToDecimal() / 2;
                                }
                                dr["item_id"] = Utils.ToIntEx(DGItem["item_id", i].Value);
                                if (DGItem["in_prc", i].Value != null)
                                    dr["in_prc"] = DGItem["in_prc", i].Value.ToDecimal();
                                dr["item_size"] = DGItem["item_size", i].Value;
                                dr["unit_no"] = DGItem["unit_no", i].Value;
                                dr["brand_name"] = DGItem["brand_name", i].Value;
                                dr["sup_name"] = DGItem["sup_name", i].Value;
                                dr["cust_no"] = DGItem["cust_no", i].Value;
                                dr["cust_name"] = DGItem["cust_name", i].Value;
                                dr["item_area"] = DGItem["item_area", i].Value;
                                dr["org_prc"] = DGItem["orgSalePrc", i].Value;
                                // This branch also halves the original price for weighed items
                                // when the original-price flag is "1". For example, an orgSalePrc
                                // of 12.00 is written as 6.
                                if (isPrintOrgPrc == "1" && IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                                    dr["org_prc"] = DGItem["orgSalePrc", i].Value.ToDecimal() / 2;
                                dr["sup_no"] = DGItem["sup_no", i].Value;
                                dr["str_memo1"] = DGItem["str_memo1", i].Value;
                                dr["str_memo2"] = DGItem["str_memo2", i].Value;
                                dr["str_memo3"] = DGItem["str_memo3", i].Value;
                                dr["num_memo1"] = DGItem["num_memo1", i].Value;
                                dr["num_memo2"] = DGItem["num_memo2", i].Value;
                                dr["num_memo3"] = DGItem["num_memo3", i].Value;
                                dr["item_memo"] = DGItem["item_memo", i].Value;
                                dr["item_year"] = DGItem["col_itemyear", i].Value;
                                dr["item_season"] = DGItem["col_itemseason", i].Value;
                                dr["item_sex"] = DGItem["col_itemsex", i].Value;
                                dr["barAssist"] = DGItem["barAssist", i].Value;
                                dr["vip_prc2"] = DGItem["vip_prc2", i].Value;
                                dr["vip_prc3"] = DGItem["vip_prc3", i].Value;
                                dr["start_date"] = DGItem["start_date", i].Value;
                                dr["end_date"] = DGItem["end_date", i].Value;
                                // valid_days is written only here, because that column exists only
                                // outside clothing mode.
                                dr["valid_days"] = DGItem["valid_days", i].Value;
                                dr["item_alias"] = DGItem["item_alias", i].Value;
                                if (!(isPrintVipPrc == "1" && IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value))))
                                    dr["spec_vipprc"] = DGItem["spec_vipprc", i].Value;
                                dr["stocknum"] = DGItem["stock", i].Value.ToDecimal();
                                dr["sale_memo"] = DGItem["col_sheet_memo", i].Value.ToStringEx();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the type FrmPrintbarCode rather than this form's own
                // type.
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
            return dt;
        }

        /// <summary>
        /// 大小变化后处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPrintbarCode_Resize(object sender, EventArgs e)
        {
            // Rebuilds the main layout on every resize, so InitMain must be cheap enough to run
            // repeatedly.
            InitMain();
        }

        /// <summary>
        /// 按键处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPrintbarCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Saves the selected template name before closing, so Escape keeps the same choice
                // as the close button.
                SaveModelName();
                this.Close();
            }
        }

        /// <summary>
        /// 模版编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolDeMold_Click(object sender, EventArgs e)
        {
            // Template design is available only in the old printing mode, that is, while
            // chkIsBarPrint is unchecked.
            try
            {
                if (!chkIsBarPrint.Checked)
                {
                    //绘制模板
                    string modelName = cmbModel.Text;
                    // The built-in template "32x19Default" cannot be edited. The user is instead
                    // offered a new design that starts from it.
                    if (modelName == "32x19Default")
                    {
                        DialogResult dia = MessageBoxEx.Show(this, "默认模板不能设计，您是否新建模板？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (dia == DialogResult.Yes)
                        {
                            FrmBarCodeDe frm = new FrmBarCodeDe(DesignType.NewDesign, modelName);
                            // When the designer reports a template name, ShowBarModel reloads the
                            // template list and selects that name.
                            frm.BindModel += ShowBarModel;
                            // Starts a blank design before the dialog opens, so the user does not
                            // edit the default template.
                            frm.toolNew_Click(null, null);
                            frm.ShowDialog();
                            frm.Hide();
                        }
                    }
                    else
                    {
                        FrmBarCodeDe frm = new FrmBarCodeDe(DesignType.NewDesign, modelName);
                        frm.BindModel += ShowBarModel;
                        frm.ShowDialog();
                    }
                }
                else
                    MessageBoxEx.Show("开启新打印的模式下不能旧打印设计!");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// 窗体关闭 则刷新模板
        /// </summary>
        /// <param name="modelName"></param>
        private void ShowBarModel(string modelName)
        {
            // A blank name (for example when the designer closes without saving) leaves the
            // template list and the current selection unchanged.
            if (!string.IsNullOrWhiteSpace(modelName))
            {
                // The list is rebound first so that the new name exists among the combo box items
                // before it is selected.
                BindLabModel(modelName);
                cmbModel.Text = modelName;
            }
        }

        /// <summary>
        /// 菜单处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolDDB_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// 模版选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolMoldName_Click(object sender, EventArgs e)
        {
            try
            {
                //弹出菜单
                int heigth = Location.Y + toolMain.Location.Y + toolMain.Height;
                // Places the menu in screen coordinates. The point sits just under the toolbar, to
                // the right of the combined widths of the listed toolbar buttons, offset by the
                // form's own position.
                int lenth = Location.X + toolMain.Location.X + toolSelItem.Width + toolMoldTile.Width + toolOldPrint.Width + toolpfxs.Width + toolDel.Width;
                Point p = new Point(lenth, heigth);
                conMenu.Show(p);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// 增加明细按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolSelItem_Click(object sender, EventArgs e)
        {
            try
            {
                FrmSelItemInfo frm = new FrmSelItemInfo();
                // The selection dialog gets the stock display settings through GetStockParam and
                // sends the chosen items back through AddItem, the same path the search button
                // uses.
                frm.GetParam += GetStockParam;
                frm.SelItem += AddItem;
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        #region 公共方法

        /// <summary>
        /// 菜单项点击 : 切换 打印模版
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void conMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Uses the menu item's Name, not its caption, as the template key. Items with an empty
            // Name are ignored.
            string sText = e.ClickedItem.Name;
            if (!string.IsNullOrEmpty(sText))
            {
                toolMoldName.Text = sText;
                //  加载 型号模板
                InitBarMold(sText);
            }
        }

        /// <summary>
        /// 选择框 点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSelAll_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the same value into every row's selection cell, including rows the user
            // toggled one by one.
            Boolean isSelAll = chkSelAll.Checked;
            for (int i = 0; i < DGItem.Rows.Count; i++)
            {
                DGItem["ColSeled", i].Value = isSelAll;
            }
        }

        /// <summary>
        /// Removes every checked row from the print grid, then recalculates the totals.
        /// </summary>
        private void toolDel_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a checkbox edit still in progress so the last click is counted before
                // deleting.
                DGItem.EndEdit();
                // Walks backwards so that removing a row does not shift rows not yet visited. A
                // null selection cell counts as unselected.
                for (int i = DGItem.Rows.Count - 1; i >= 0; i--)
                {
                    if (DGItem["ColSeled", i].Value != null && (Boolean)DGItem["ColSeled", i].Value)
                    {
                        DGItem.Rows.Remove(DGItem.Rows[i]);
                    }
                }
                // Totals are recalculated after removal so the counts shown match the rows that
                // remain.
                TotalPrint();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// 退出 关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Same save-then-close order as the Escape key handler.
            SaveModelName();
            this.Close();
        }

        /// <summary>
        /// 最小化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMin_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// 最大化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMax_Click(object sender, EventArgs e)
        {
            // Toggles only between Normal and Maximized. A minimized form is restored to Normal.
            if (this.WindowState == FormWindowState.Normal)
                this.WindowState = FormWindowState.Maximized;
            else
                this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// 预览按钮点击事件 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolpreview1_Click(object sender, EventArgs e)
        {
            // Preview uses the old template engine and is refused while the new printing mode
            // (chkIsBarPrint) is on.
            try
            {
                if (!chkIsBarPrint.Checked)
                {
                    string modelName = cmbModel.Text;//型号

                    // An empty template name stops here, before any label rows are built.
                    if (string.IsNullOrEmpty(modelName))
                    {
                        MessageBoxEx.Show("没有选择模版", "", false);
                        return;
                    }

                    //获取打印数据
                    DataTable dt = GetDGData();
                    if (dt.Rows.Count > 0)
                    {
                        // The history is written as soon as there is data, even if the template
                        // then fails to load below.
                        AddHistory(dt);
                        // The template is loaded from PrintMold\<name>.xml and checked against the
                        // label table. The preview opens only if this succeeds; otherwise the
                        // error text returned is shown.
                        ResultT<PrintObj> res = FrmDCommon.GetPrintObj(Path.Combine("PrintMold", modelName + ".xml"), dt, 200);
                        if (res.bResult)
                        {
                            FrmPrintPreview frm = new FrmPrintPreview(dt, modelName);
                            frm.WindowState = FormWindowState.Normal;
                            frm.ShowDialog();
                        }
                        else
                        {
                            MessageBoxEx.Show(this, res.errMsg, "", false);
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("没有选择任何数据", "", false);
                    }
                }
                else
                    MessageBoxEx.Show("开启新打印的模式下不能旧打印预览!");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
                MessageBoxEx.Show("打印出错," + ex.Message, "", false);
            }

        }

        /// <summary>
        /// 导出为EXCEL 按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolcustomPrint_Click(object sender, EventArgs e)
        {
            try
            {
                List<PrintEx> listObj = new List<PrintEx>();
                // The whitelist of grid columns that may be offered for export, matched regardless
                // of case.
                string[] colFilter = new string[] { "barAssist", "brand_name", "brand_no", "cls_no", "ColprintNum", "end_date", "item_alias", "item_area", "item_barcode", "item_memo", "item_name", "item_size", "item_subno", "num_memo1", "num_memo2", "num_memo3", "sale_prc", "start_date", "str_memo1", "str_memo2", "str_memo3", "sup_name", "unit_no", "valid_days", "vip_prc", "vip_prc2", "vip_prc3" };
                // valid_days is taken out of the whitelist when the trade setting is clothing or
                // food, ignoring case.
                if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && (SysPara.posTrade.ToLower() == "clothing" || SysPara.posTrade.ToLower() == "food"))
                {
                    colFilter = colFilter.Except(new string[] { "valid_days" }).ToArray();
                }
                foreach (DataGridViewColumn column in DGItem.Columns)
                {
                    string colName = column.Name;
                    // Columns are offered in grid order, so the export field list follows the
                    // on-screen column order.
                    if (colFilter.Any(x => x.ToLower() == colName.ToLower()))
                    {
                        listObj.Add(new PrintEx(column.Name, column.HeaderText, 30, false));
                    }
                    // In clothing trade mode, five colour and size fields are inserted at the
                    // position of the ColQtys column. Their field names are not grid columns.
                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing" && colName == "ColQtys")//服饰
                    {
                        listObj.Add(new PrintEx("color_name", "颜色", 30, false));
                        listObj.Add(new PrintEx("cm_name", "尺码", 30, false));
                        listObj.Add(new PrintEx("colorcm_bar", "色码", 30, false));
                        listObj.Add(new PrintEx("color_id", "颜色id", 30, false));
                        listObj.Add(new PrintEx("cm_id", "尺码id", 30, false));
                    }
                }

                FrmPrintEpBarCode bcFrm = new FrmPrintEpBarCode(listObj);
                // The export dialog calls ExportData with the fields chosen, the target file and
                // the text separator.
                bcFrm.Export += ExportData;
                bcFrm.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// Converts the grid to a table using the chosen fields, then writes it. The file extension
        /// decides the format: .txt goes through the text writer with separator and optional title
        /// row, .xls goes through the NPOI Excel export, and other extensions write nothing.
        /// </summary>
        private void ExportData(List<PrintEx> listObj, string fileName, string strSplitChar, bool isImportTitle = true)
        {
            // "ColprintNum" is passed to the converter as the filter unless the user picked that
            // field, in which case an empty filter is passed.
            string colFilter = "ColprintNum";
            string wFileType = Path.GetExtension(fileName);
            foreach (PrintEx ex in listObj)
            {
                if (ex.FieldName == "ColprintNum")
                {
                    colFilter = "";
                    break;
                }
            }
            DataTable dt = FrmDCommon.DataGridViewToDataTab(DGItem, listObj, colFilter);
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // The extension test ignores case, so ".TXT" and ".Xls" match.
                if (wFileType.ToLower() == ".txt")
                {
                    bool isOK = FileOP.DataTabWriteTxt(dt, fileName, strSplitChar, isImportTitle);
                    if (isOK)
                    {
                        MessageBoxEx.Show(this, "导出成功", "", false);
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "导出失败", "", false);
                    }
                }
                else if (wFileType.ToLower() == ".xls")
                {
                    // The .xls path shows no success or failure message, unlike the .txt path.
                    NPOIHelper.Export(dt, "", fileName);
                }
            }
            else
            {
                MessageBoxEx.Show(this, "数据导出失败，没有任何数据", "", false);
            }
        }



        /// <summary>
        /// 查询按钮 回车查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSech_Click(object sender, EventArgs e)
        {
            try
            {
                _SearchKey = txtSechkey.Text.Trim();
                // The placeholder hint text in the box counts as empty input, just like
                // whitespace.
                if (string.IsNullOrWhiteSpace(_SearchKey) || txtSechkey.Text == "按条码、货号、拼音码、辅助码、品名检索")
                {
                    MessageBoxEx.Show(this, "检索关键字不能为空", "", false);
                    return;
                }

                bi_itemparam param = new bi_itemparam();
                param.sortid = SysPara.softid;
                param.brand_no = SysPara.BranchNo;
                param.sechkey = txtSechkey.Text.Trim();
                // Asks for only the first page of five matches. Special pack items are then
                // appended to that list.
                param.pageIndex = 1;
                param.pageSize = 5;
                param.queryType = isQuery;
                List<bi_item> ItemList = new List<bi_item>();
                ItemList = bizIteminfo.GetItemInfoList(param);
                if (ItemList == null)
                    ItemList = new List<bi_item>();
                ItemList.AddRange(bizIteminfo.GetSpcePackItem(param));

                // When stock display is on, each item is checked one at a time for stock data.
                // Items with no stock record are dropped, and the rest get item_stock from the
                // first record found.
                if (rdbYes.Checked)
                {
                    List<bi_item> listdata = new List<bi_item>();

                    if (ItemList != null && ItemList.Count > 0)
                    {
                        foreach (bi_item item in ItemList)
                        {
                            PosDownCheckParam pdParam = new PosDownCheckParam();
                            pdParam.softId = SysPara.softid;
                            pdParam.branchNo = SysPara.BranchNo;
                            pdParam.sechkey = Utils.ToStringEx(item.item_id);
                            pdParam.IsCheck = false;
                            pdParam.IsStock = true;
                            pdParam.queryType = isQuery;
                            BizCheckData bizData = new BizCheckData();
                            List<CheckDown> listCheck = new List<CheckDown>();
                            listCheck = bizData.GetCheckData(pdParam);
                            if (listCheck != null && listCheck.Count > 0)
                            {
                                item.item_stock = listCheck[0].stock;
                                listdata.Add(item);
                            }
                        }
                    }
                    ItemList = listdata;
                }
                // searchNum holds the raw search text while AddItem runs and is cleared
                // afterwards. The search box is emptied ready for the next scan.
                searchNum = txtSechkey.Text;
                txtSechkey.Text = "";
                List<bi_item> listitemunit = GetbranchPrice(ItemList);
                if (listitemunit.Count > 0)
                {
                    bi_item itemunit = null;
                    // With more than one match the user picks one. Cancelling returns without
                    // adding anything.
                    if (listitemunit.Count > 1)
                    {
                        FrmSelItem frmsel = new FrmSelItem(listitemunit);
                        if (frmsel.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            itemunit = listitemunit[frmsel.iSelItemId];
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (listitemunit.Count == 1)
                    {
                        itemunit = listitemunit[0];
                    }

                    List<bi_item> _listitemUnit = new List<bi_item>();
                    // The chosen item's sale price is recalculated by GetSalePrice. That price is
                    // then used to look up the latest promotion of type "A", which fills the start
                    // date, end date and special member price.
                    itemunit.sale_prc = Utils.ToDecimal(GetSalePrice(itemunit).Value);
                    _listitemUnit.Add(itemunit);
                    foreach (bi_item item in _listitemUnit)
                    {
                        SpecBase spec = bizSpec.GetLastSpec(item.item_id, item.sale_prc, "A");
                        if (spec != null)
                        {
                            item.start_date = spec.StartDate;
                            item.end_date = spec.EndDate;
                            item.spec_vipprc = spec.vipPri;
                        }
                    }
                    // Passes an empty string and false, the same AddItem entry point that the
                    // item-selection dialog uses.
                    AddItem(_listitemUnit, string.Empty, false);
                    txtSechkey.Focus();
                }
                searchNum = "";

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// Overwrites an item's prices with branch prices for eight price types: sale, three member
        /// levels, and the same four for the larger unit. A price changes only when its lookup
        /// reports success; otherwise the item's existing value stays. Items are changed in place,
        /// and the same objects are returned in a new list.
        /// </summary>
        private List<bi_item> GetbranchPrice(List<bi_item> listitem)
        {
            List<bi_item> listdata = new List<bi_item>();
            foreach (bi_item di in listitem)
            {
                SalePriceRet saleRet = BizPrice.GetbranchPrice(di, "AS");
                if (saleRet.bResult)
                {
                    di.sale_prc = saleRet.Price.Value;
                }
                SalePriceRet vipRet = BizPrice.GetbranchPrice(di, "AV");
                if (vipRet.bResult)
                {
                    di.vip_prc = vipRet.Price.Value;
                }
                SalePriceRet vipRet2 = BizPrice.GetbranchPrice(di, "AV2");
                if (vipRet2.bResult)
                {
                    di.vip_prc2 = vipRet2.Price.Value;
                }
                SalePriceRet vipRet3 = BizPrice.GetbranchPrice(di, "AV3");
                if (vipRet3.bResult)
                {
                    di.vip_prc3 = vipRet3.Price.Value;
                }
                SalePriceRet bigsaleRet = BizPrice.GetbranchPrice(di, "BS");
                if (bigsaleRet.bResult)
                {
                    di.big_saleprc = bigsaleRet.Price.Value;
                }
                SalePriceRet bigvipRet = BizPrice.GetbranchPrice(di, "BV");
                if (bigvipRet.bResult)
                {
                    di.big_vipprc = bigvipRet.Price.Value;
                }
                SalePriceRet bigvipRet2 = BizPrice.GetbranchPrice(di, "BV2");
                if (bigvipRet2.bResult)
                {
                    di.big_vipprc2 = bigvipRet2.Price.Value;
                }
                SalePriceRet bigvipRet3 = BizPrice.GetbranchPrice(di, "BV3");
                if (bigvipRet3.bResult)
                {
                    di.big_vipprc3 = bigvipRet3.Price.Value;
                }
                listdata.Add(di);
            }
            return listdata;
        }
        #region 模板读取保存

        /// <summary>
        /// 读取保存的模板名
        /// </summary>
        private void GetModelName()
        {
            try
            {
                // Reads the template name from the system parameter first. In the new printing
                // mode it is then replaced by the name held in the print setup.
                string modelName = BizSysParam.GetValue(((int)SysParamId.DEFAULT_MODL_NAME).ToString());
                if (chkIsBarPrint.Checked)
                {
                    modelName = setupSet.setupPrintSet.BarPrintModel;
                }

                // The name is selected only if a combo box item has exactly that model_text.
                // Otherwise the current selection is kept. Every item is assumed to be a
                // PrintModel.
                if (cmbModel.Items != null && cmbModel.Items.Count > 0)
                {
                    for (int i = 0; i < cmbModel.Items.Count; i++)
                    {
                        if (((PrintModel)cmbModel.Items[i]).model_text == modelName)
                        {
                            cmbModel.Text = modelName;
                            break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// 保存使用的模板名
        /// </summary>
        private void SaveModelName()
        {
            try
            {
                // In the new printing mode the name is also stored in the print setup. The system
                // parameter is written in both modes.
                if (chkIsBarPrint.Checked)
                    setupSet.setupPrintSet.BarPrintModel = cmbModel.Text;
                BizSysParam.SaveValue(new Sys_systemParam()
                {
                    softid = SysPara.softid,
                    is_disp = "1",
                    sys_value = cmbModel.Text,
                    sys_id = Utils.ToStringEx((int)SysParamId.DEFAULT_MODL_NAME)
                });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }
        #endregion
        #region 库存显示
        /// <summary>
        /// 读取库存显示
        /// </summary>
        private void GetStockParam()
        {
            try
            {
                string Stock = BizSysParam.GetValue(((int)SysParamId.BarPRINT_SYSID_STOCK_NUM).ToString());
                // Only the value "1" turns stock display on. That setting drives both the radio
                // buttons and whether the stock column is visible.
                if (Stock == "1")
                {
                    rdbYes.Checked = true;
                    rdbNo.Checked = false;
                    DGItem.Columns["stock"].Visible = true;
                    // A second parameter decides whether stock quantities are printed. When stock
                    // display is off, isPrintStockNum is left as it was.
                    Stock = BizSysParam.GetValue(((int)SysParamId.BarPRINT_SYSID_STOCKNUM).ToString());
                    if (Stock == "1")
                    {
                        isPrintStockNum = true;
                    }
                    else
                    {
                        isPrintStockNum = false;
                    }
                }
                else
                {
                    rdbNo.Checked = true;
                    rdbYes.Checked = false;
                    DGItem.Columns["stock"].Visible = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }
        /// <summary>
        /// 保存显示库存 
        /// </summary>
        private void SaveStockParam(string sysValue, string sysId = "3001")
        {
            try
            {
                BizSysParam.SaveValue(new Sys_systemParam()
                {
                    softid = SysPara.softid,
                    is_disp = "1",
                    sys_value = sysValue,
                    sys_id = Utils.ToStringEx(sysId)
                });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }
        /// <summary>
        /// 读取称重打印设置中的SysFlag
        /// </summary>
        private void GetWeightPrice()
        {
            try
            {
                // Sets the two whole-weight checkboxes from the same parameters that GetDGData
                // reads, so the checkboxes show the halving rules that printing will apply.
                string barPrintWeight_S = BizSysParam.GetValue(((int)SysParamId.BARPRINT_SYSID_WEIGHT_S).ToString());
                if (barPrintWeight_S == "1")
                {
                    chkWeightS.Checked = true;
                }
                else
                {
                    chkWeightS.Checked = false;
                }
                string barPrintWeight_V = BizSysParam.GetValue(((int)SysParamId.BARPRINT_SYSID_WEIGHT_V).ToString());
                if (barPrintWeight_V == "1")
                {
                    chkWeightV.Checked = true;
                }
                else
                {
                    chkWeightV.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }
        #endregion


        #endregion

    }
}
