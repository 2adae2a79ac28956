/*
 * Turns the checked rows of the DGItem grid into a flat DataTable with one row per label to print,
 * and feeds it to template preview, history and export. Item search queries the item service, can
 * keep only items with stock, applies branch, adjusted and special prices, and passes the result
 * to AddItem for the grid. Template choice and toolbar options are read from and written back to
 * BizSysParam, keyed by the text of a SysParamKey hash code, so GetModelName and SaveModelName
 * must use the same key. The isCloth flag decides both the table's columns and how print
 * quantities are read, and chkIsBarPrint turns off the older design and preview paths.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MILELOR.Tools.Model;
using PrintModel = MILELOR.Food.Tools.Model.PrintModel;
using MILELOR.Cloud.POS;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Tools.BLL;
using System.Data.SqlClient;
using System.Linq;
namespace MILELOR.Tools
{
    /// <summary>
    /// 条形码固化打印界面
    /// </summary>
    public partial class FrmPrintbarCode : FrmBase
    {
        /// <summary>
        /// 获取打印列表数据
        /// </summary>
        /// <returns></returns>
        private DataTable GetDGData()
        {
            // Builds the table in two phases: first a fixed column set whose middle part depends
            // on isCloth, then one row per label, so an item with quantity 3 yields three
            // identical rows. Any exception is logged and the rows built so far are still
            // returned, so callers see an empty or short table, never an error.
            DataTable dt = new DataTable();
            bool isSel = false;
            int iPrintNum = 0;//条码数量
            try
            {
                // Focus moves to the search box before anything else, so it happens even if the
                // build fails later.
                txtSechkey.Focus();
                //构造打印表数据集
                dt.Columns.Add("order_num");//序号
                dt.Columns.Add("item_barcode");//条码
                dt.Columns.Add("item_subno");//货号
                dt.Columns.Add("item_name");//名称
                dt.Columns.Add("cls_no");//分类
                dt.Columns.Add("brand_no");//品牌
                dt.Columns.Add("sale_prc");//吊牌价
                dt.Columns.Add("vip_prc");//会员价
                dt.Columns.Add("in_prc");//进价
                dt.Columns.Add("item_size");//尺码
                dt.Columns.Add("unit_no");//单位
                dt.Columns.Add("brand_name");//品牌名称
                dt.Columns.Add("sup_name");//供应商名称
                dt.Columns.Add("org_prc");//原价
                dt.Columns.Add("item_area");//产地
                dt.Columns.Add("sup_no");//供应商编号
                dt.Columns.Add("cust_no");//客户no
                dt.Columns.Add("cust_name");//客户名
                // Clothing tables carry the colour and size columns but no valid_days, and general
                // tables the reverse; each loop below writes only the columns its own branch
                // created, because writing a missing column name throws.
                if (isCloth)
                {
                    dt.Columns.Add("color_name");//颜色
                    dt.Columns.Add("cm_name");//尺码
                    dt.Columns.Add("colorcm_bar");//色码
                    dt.Columns.Add("fabric");//成分
                    dt.Columns.Add("base_fabric");//面料
                }
                else
                {
                    dt.Columns.Add("valid_days");//效期（天数）
                }
                dt.Columns.Add("item_memo");//备注
                dt.Columns.Add("str_memo1");//自定义1
                dt.Columns.Add("str_memo2");
                dt.Columns.Add("str_memo3");
                dt.Columns.Add("num_memo1");//自定义2
                dt.Columns.Add("num_memo2");
                dt.Columns.Add("num_memo3");
                dt.Columns.Add("item_year");//年份
                dt.Columns.Add("item_season");//季节
                dt.Columns.Add("item_sex");//性别
                dt.Columns.Add("barAssist");//助记码
                dt.Columns.Add("vip_prc2");//生日价
                dt.Columns.Add("vip_prc3");//新会员价
                dt.Columns.Add("start_date");//开始日期
                dt.Columns.Add("end_date");//结束日期
                dt.Columns.Add("item_alias");//商品别名
                dt.Columns.Add("spec_vipprc");//特价
                dt.Columns.Add("stocknum");//库存量
                dt.Columns.Add("item_id");
                dt.Columns.Add("sale_memo");//零售价说明

                // Commits a pending cell edit so a checkbox or quantity just typed is read as its
                // new value.
                DGItem.EndEdit();
                //获取是否员工和会员是否获取重量类商品的系统参数
                string strParam = BizSysParam.GetValue(SysParamKey.IsPrintWeightOrder.GetHashCode().ToString());//条码打印页面的打印出来的零售价是应打印出来的的实际零售价除以2
                string strParam1 = BizSysParam.GetValue(SysParamKey.IsPrintWeightVipOrder.GetHashCode().ToString());//条码打印页面的打印出来的会员价是应打印出来的的实际会员价除以2
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    // A checkbox cell never touched has a null value and counts as unselected; a
                    // non-null value is cast straight to bool.
                    if (DGItem["ColSeled", i].Value == null)
                    {
                        isSel = false;
                    }
                    else
                    {
                        isSel = (bool)DGItem["ColSeled", i].Value;
                    }
                    if (isSel)
                    {
                        if (isCloth)
                        {
                            // ColQtys holds ';'-separated entries shaped
                            // pCount_colorid_cmId_StrColorCm:qty|colorname|cmname. For
                            // "1_3_5_A1:2|Red|M", pCount is 1, qty is 2, and two rows are added
                            // with colour Red, size M and colorcm_bar A1.
                            string strQty = Utils.ToStringEx(DGItem["ColQtys", i].Value);
                            string[] arrQty = strQty.Split(';');
                            int num = 0;//控制循环arrQty长度
                            // An empty or whitespace-only ColQtys leaves num at 0, so the selected
                            // row adds no labels.
                            if (arrQty != null && arrQty.Length != 0 && !string.IsNullOrWhiteSpace(strQty))
                            {
                                num = arrQty.Length;//长度大于0，循环一行
                            }
                            for (int j = 0; j < num; j++)
                            {
                                // Blank entries, such as the one after a trailing ';', are
                                // skipped.
                                string str = string.IsNullOrEmpty(arrQty[j]) ? "" : arrQty[j].Trim();
                                if (str == "")
                                {
                                    continue;
                                }
                                // The leading count only acts as a gate: 0 skips the entry, while
                                // the number of rows added comes from qty after the colon.
                                int pCount = Utils.ToIntEx(arrQty[j].Split(':')[0].Split('_')[0]);//打印数量
                                if (pCount == 0)
                                {
                                    continue;//等于0，不打印
                                }
                                // An entry with fewer than four '_' parts or fewer than three '|'
                                // parts throws an index error here or below, which ends the whole
                                // build through the outer catch with the rows added so far.
                                int colorid = Utils.ToIntEx(arrQty[j].Split(':')[0].Split('_')[1]);
                                int cmId = Utils.ToIntEx(arrQty[j].Split(':')[0].Split('_')[2]);
                                string StrColorCm = Utils.ToStringEx(arrQty[j].Split(':')[0].Split('_')[3]);
                                int qty = Utils.ToIntEx(arrQty[j].Split(':')[1].Split('|')[0]);
                                string colorname = Utils.ToStringEx(arrQty[j].Split(':')[1].Split('|')[1]);
                                string cmname = Utils.ToStringEx(arrQty[j].Split(':')[1].Split('|')[2]);
                                // A qty of 0 or less adds no rows for this colour and size.
                                for (int k = 0; k < qty; k++)//重组明细
                                {
                                    // Rows.Add() with no arguments appends a row whose columns all
                                    // start as DBNull, which the spec_vipprc check further down
                                    // relies on.
                                    DataRow dr = dt.Rows.Add();
                                    dr["order_num"] = DGItem["Col_No", i].Value;
                                    dr["item_barcode"] = DGItem["item_barcode", i].Value;
                                    dr["item_subno"] = DGItem["item_subno", i].Value;
                                    dr["item_name"] = DGItem["item_name", i].Value;
                                    dr["cls_no"] = DGItem["cls_no", i].Value;
                                    dr["brand_no"] = DGItem["brand_no", i].Value;
                                    dr["sale_prc"] = DGItem["sale_prc", i].Value;
                                    dr["vip_prc"] = DGItem["vip_prc", i].Value;
                                    //编辑商品时，用VIP价、新VIP价、生日价、特价、除以2【只针对重量商品】打印
                                    if (strParam1 == "1" && IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                                    {
                                        // Halving reads the vip_prcOld and spec_vipprcOld columns
                                        // rather than the shown vip_prc, so an old value of 12.50
                                        // prints as 6.25.
                                        dr["vip_prc"] = Utils.ToDecimal(DGItem["vip_prcOld", i].Value) / 2;
                                        dr["spec_vipprc"] = Utils.ToDecimal(DGItem["spec_vipprcOld", i].Value) / 2;
                                    }
                                    dr["item_size"] = DGItem["item_size", i].Value;
                                    dr["unit_no"] = DGItem["unit_no", i].Value;
                                    dr["brand_name"] = DGItem["brand_name", i].Value;
                                    dr["sup_name"] = DGItem["sup_name", i].Value;
                                    dr["cust_name"] = DGItem["cust_name", i].Value;
                                    dr["cust_no"] = DGItem["cust_no", i].Value;
                                    dr["color_name"] = colorname;
                                    dr["cm_name"] = cmname;
                                    dr["colorcm_bar"] = StrColorCm;
                                    dr["fabric"] = DGItem["fabric", i].Value;
                                    dr["base_fabric"] = DGItem["base_fabric", i].Value;
                                    dr["item_area"] = DGItem["item_area", i].Value;
                                    dr["org_prc"] = DGItem["orgSalePrc", i].Value;//原价应该新加一列记录不改变原价格
                                    dr["sup_no"] = DGItem["sup_no", i].Value;
                                    dr["str_memo1"] = DGItem["str_memo1", i].Value;
                                    dr["str_memo2"] = DGItem["str_memo2", i].Value;
                                    dr["str_memo3"] = DGItem["str_memo3", i].Value;
                                    dr["num_memo1"] = DGItem["num_memo1", i].Value;
                                    dr["num_memo2"] = DGItem["num_memo2", i].Value;
                                    dr["num_memo3"] = DGItem["num_memo3", i].Value;
                                    dr["item_memo"] = DGItem["item_memo", i].Value;
                                    dr["item_year"] = DGItem["col_itemyear", i].Value;//年份
                                    dr["item_season"] = DGItem["col_itemseason", i].Value;//季节
                                    dr["item_sex"] = DGItem["col_itemsex", i].Value;//性别
                                    dr["barAssist"] = DGItem["barAssist", i].Value;
                                    dr["vip_prc2"] = DGItem["vip_prc2", i].Value;
                                    dr["vip_prc3"] = DGItem["vip_prc3", i].Value;
                                    dr["start_date"] = DGItem["start_date", i].Value;
                                    dr["end_date"] = DGItem["end_date", i].Value;
                                    dr["item_alias"] = DGItem["item_alias", i].Value;
                                    // This assignment runs after the halving block above and
                                    // takes the grid value only when that block left
                                    // spec_vipprc unset.
                                    if (dr["spec_vipprc"] == DBNull.Value)
                                        dr["spec_vipprc"] = DGItem["spec_vipprc", i].Value;
                                    // Stock is converted to decimal and item_id to int here, while
                                    // most other fields are copied as raw cell objects.
                                    dr["stocknum"] = Utils.ToDecimal(DGItem["stock", i].Value);
                                    dr["item_id"] = Utils.ToIntEx(DGItem["item_id", i].Value);
                                    // in_prc stays DBNull when the cell is null.
                                    if (DGItem["in_prc", i].Value != null)
                                        dr["in_prc"] = Utils.ToDecimal(DGItem["in_prc", i].Value);
                                    dr["sale_memo"] = Utils.ToStringEx(DGItem["col_sheet_memo", i].Value);

                                }
                            }
                        }
                        else//一般行业
                        {
                            // A blank or zero ColprintNum adds no rows for the selected item.
                            iPrintNum = Utils.ToIntEx(DGItem["ColprintNum", i].Value);//打印数量
                            for (int j = 0; j < iPrintNum; j++)//重组明细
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
                                //编辑商品时，用VIP价、新VIP价、生日价、特价、除以2打印
                                if (strParam1 == "1"
                                    && IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                                {
                                    // Same halving as in the clothing branch, taken from the same
                                    // Old columns.
                                    dr["vip_prc"] = Utils.ToDecimal(DGItem["vip_prcOld", i].Value) / 2;
                                    dr["spec_vipprc"] = Utils.ToDecimal(DGItem["spec_vipprcOld", i].Value) / 2;
                                }
                                dr["item_id"] = Utils.ToIntEx(DGItem["item_id", i].Value);
                                if (DGItem["in_prc", i].Value != null)
                                    dr["in_prc"] = Utils.ToDecimal(DGItem["in_prc", i].Value);
                                dr["item_size"] = DGItem["item_size", i].Value;
                                dr["unit_no"] = DGItem["unit_no", i].Value;
                                dr["brand_name"] = DGItem["brand_name", i].Value;
                                dr["sup_name"] = DGItem["sup_name", i].Value;
                                dr["cust_name"] = DGItem["cust_name", i].Value;
                                dr["cust_no"] = DGItem["cust_no", i].Value;
                                dr["item_area"] = DGItem["item_area", i].Value;
                                //编辑商品时，用零售价价除以2**【只针对重量商品】打印
                                dr["org_prc"] = DGItem["orgSalePrc", i].Value;
                                // org_prc was just copied from orgSalePrc and is replaced here by
                                // half of it for weighed items when strParam is "1", so 8.00
                                // becomes 4.00.
                                if (strParam == "1"
                                    && IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                                    dr["org_prc"] = Utils.ToDecimal(DGItem["orgSalePrc", i].Value) / 2;
                                dr["sup_no"] = DGItem["sup_no", i].Value;
                                dr["str_memo1"] = DGItem["str_memo1", i].Value;
                                dr["str_memo2"] = DGItem["str_memo2", i].Value;
                                dr["str_memo3"] = DGItem["str_memo3", i].Value;
                                dr["num_memo1"] = DGItem["num_memo1", i].Value;
                                dr["num_memo2"] = DGItem["num_memo2", i].Value;
                                dr["num_memo3"] = DGItem["num_memo3", i].Value;
                                dr["item_memo"] = DGItem["item_memo", i].Value;
                                dr["item_year"] = DGItem["col_itemyear", i].Value;//年份
                                dr["item_season"] = DGItem["col_itemseason", i].Value;//季节
                                dr["item_sex"] = DGItem["col_itemsex", i].Value;//性别
                                dr["barAssist"] = DGItem["barAssist", i].Value;
                                dr["vip_prc2"] = DGItem["vip_prc2", i].Value;
                                dr["vip_prc3"] = DGItem["vip_prc3", i].Value;
                                dr["start_date"] = DGItem["start_date", i].Value;
                                dr["end_date"] = DGItem["end_date", i].Value;
                                // valid_days exists only in the general table, so this write is
                                // valid only in this branch.
                                dr["valid_days"] = DGItem["valid_days", i].Value;
                                dr["item_alias"] = DGItem["item_alias", i].Value;
                                // Same order effect as in the clothing branch: the grid value
                                // is used only when no halved spec_vipprc was set earlier.
                                if (dr["spec_vipprc"] == DBNull.Value)
                                    dr["spec_vipprc"] = DGItem["spec_vipprc", i].Value;
                                dr["stocknum"] = Utils.ToDecimal(DGItem["stock", i].Value);
                                dr["sale_memo"] = Utils.ToStringEx(DGItem["col_sheet_memo", i].Value);
                            }
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                // Logged only; callers judge by the row count, so a failure partway through shows
                // up as fewer labels.
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
            return dt;
        }

        /// <summary>
        /// 大小改变时触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPrintbarCode_Resize(object sender, EventArgs e)
        {
            InitMain();
        }

        /// <summary>
        /// 键盘按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPrintbarCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape saves the chosen template name before closing, the same sequence as
            // btnClose_Click.
            if (e.KeyCode == Keys.Escape)//如果按下“ESC”退出
            {
                SaveModelName();
                this.Close();
            }
        }

        /// <summary>
        /// 打印模板设计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolDeMold_Click(object sender, EventArgs e)
        {
            try
            {
                // Design of old templates is refused while chkIsBarPrint is checked.
                if (!chkIsBarPrint.Checked)
                {
                    string strTag = cmbModel.Text;//打勾菜单的值
                    // The built-in 32x19Default template is never opened for editing; on Yes the
                    // designer starts with its new-template action already run, and on No nothing
                    // opens.
                    if (strTag == "32x19Default")
                    {
                        DialogResult dr = MessageBoxEx.Show(this, "默认模板不能设计，您是否新建模板？",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (dr == DialogResult.Yes)
                        {
                            FrmBarCodeDe frmDe = new FrmBarCodeDe(DesignType.printBarCode, strTag);
                            // BindModel reports a template name back to ShowBarModel, which
                            // rebinds the template list and selects that name.
                            frmDe.BindModel += ShowBarModel;
                            frmDe.toolNew_Click(null, null);
                            frmDe.ShowDialog();
                            frmDe.Hide();
                        }
                    }
                    else
                    {
                        FrmBarCodeDe frmDe = new FrmBarCodeDe(DesignType.printBarCode, strTag);
                        frmDe.BindModel += ShowBarModel;
                        frmDe.ShowDialog();
                    }
                }
                else
                {
                    MessageBoxEx.Show("开启新打印的模式下不能旧打印设计!");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// A blank or whitespace name is ignored and leaves the combo unchanged; otherwise the list
        /// is rebound first and then the name is set as the combo text.
        /// </summary>
        private void ShowBarModel(string modelName)
        {
            if (!string.IsNullOrWhiteSpace(modelName))
            {
                BindLabModel(modelName);
                cmbModel.Text = modelName;
            }
        }

        private void toolDDB_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        /// <summary>
        /// The point is in screen terms: the form's location plus toolbar offsets.
        /// </summary>
        private void toolMoldName_Click(object sender, EventArgs e)
        {
            try
            {
                //显示下拉菜单
                int x = this.Location.Y + this.toolMain.Location.Y + this.toolMain.Height;
                // y sums the widths of five toolbar buttons and becomes the horizontal coordinate,
                // while x is the bottom edge of toolMain and becomes the vertical one, so the menu
                // opens below the toolbar, to the right of those buttons.
                int y = this.Location.X + this.toolMain.Location.X + this.toolSelItem.Width + this.toolMoldTile.Width + this.toolOldPrint.Width + this.toolpfxs.Width + toolDel.Width;
                Point p = new Point(y, x);
                this.conMenu.Show(p);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        private void toolSelItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The picker pulls the stock settings through GetParam and hands chosen items to
                // AddItem, the same method the barcode search feeds.
                FrmSelItemInfo frm = new FrmSelItemInfo();
                frm.GetParam += GetStockParam;
                frm.SelItem += AddItem;
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        private void conMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The clicked item's Name, not its Tag, is taken as the template key; an item with an
            // empty name does nothing.
            string tag = e.ClickedItem.Name;//ToolStripMenuItem Tag：1,代表A5模板
            if (!String.IsNullOrEmpty(tag))
            {
                this.toolMoldName.Text = tag;
                InitBarMold(tag);
            }
        }

        private void chkSelAll_CheckedChanged(object sender, EventArgs e)
        {
            // Overwrites every row's checkbox with the master state, so individual choices are
            // lost whenever it toggles.
            bool isSelected = chkSelAll.Checked;
            for (int i = 0; i < DGItem.Rows.Count; i++)
            {
                DGItem["ColSeled", i].Value = isSelected;
            }
        }

        private void toolDel_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a checkbox click still in edit mode so that it counts as checked.
                DGItem.EndEdit();
                int iRowNo = DGItem.Rows.Count - 1;
                // Walks from the last row to the first so removing a row doesn't shift the indices
                // still to be visited.
                for (int i = iRowNo; i >= 0; i--)
                {
                    // A row whose checkbox was never set is treated as not selected.
                    if (DGItem["ColSeled", i].Value != null && (bool)DGItem["ColSeled", i].Value)
                    {
                        DGItem.Rows.Remove(DGItem.Rows[i]);
                    }
                }
                //重新统计
                TotalPrint();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            SaveModelName();
            this.Close();
        }

        private void btnMin_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }
        private void btnMax_Click(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
                this.WindowState = FormWindowState.Maximized;
            else
                this.WindowState = FormWindowState.Normal;
        }

        private void toolpreview1_Click(object sender, EventArgs e)
        {
            try
            {
                // Old-style preview runs only when chkIsBarPrint is off.
                if (!chkIsBarPrint.Checked)
                {
                    string strModelName = cmbModel.Text;
                    if (string.IsNullOrEmpty(strModelName))
                    {
                        MessageBoxEx.Show("没有选择模版");
                        return;
                    }
                    DataTable dt = GetDGData();//返回一个解析过的datatable
                    if (dt.Rows.Count > 0)
                    {
                        // History is recorded before the template is parsed, so rows are stored
                        // even when parsing fails and no preview opens.
                        AddHistory(dt);
                        // The template path is PrintMold\<name>.xml relative to the working
                        // directory; result.bResult decides between opening the preview and
                        // showing errMsg.
                        ResultT<PrintObj> result = FrmDCommon.GetPrintObj(Path.Combine("PrintMold", strModelName + ".xml"), dt, 200);//解析打印模板    
                        if (result.bResult)
                        {
                            FrmPrintPreview frmPre = new FrmPrintPreview(dt, strModelName);
                            frmPre.WindowState = FormWindowState.Normal;
                            frmPre.ShowDialog();
                        }
                        else
                        {
                            MessageBoxEx.Show(this, result.errMsg);
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("没有选择任何数据");
                    }
                }
                else
                {
                    MessageBoxEx.Show("开启新打印的模式下不能旧打印预览!");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
                // Unlike GetDGData, errors here are also shown to the user.
                MessageBoxEx.Show("打印出错," + ex.Message);
            }
        }

        private void toolcustomPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The export field list follows the grid's column order, not the order of
                // gridColsCheck.
                List<PrintEx> printls = new List<PrintEx>();
                //自定义数据导出需要特殊处理，列名条件
                string[] gridColsCheck = new[] { "barAssist", "brand_name", "brand_no", "cls_no", "ColprintNum", "end_date", "item_alias", "item_area",
                "item_barcode","item_memo","item_name","item_size","item_subno" ,"num_memo1","num_memo2","num_memo3","sale_prc",
                "start_date" ,"str_memo1","str_memo2","str_memo3","sup_name" ,"unit_no" ,"valid_days" ,"vip_prc" ,"vip_prc2","vip_prc3"};
                // For the clothing and food trades valid_days is removed from the allowed names;
                // the trade check ignores case, and a blank posTrade keeps the full list.
                if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && (SysPara.posTrade.ToLower() == "clothing"
                    || SysPara.posTrade.ToLower() == "food")) //服装
                {
                    gridColsCheck = gridColsCheck.Except(new[] { "valid_days" }).ToArray();
                }


                //读取datagridview列名给自定义exclle命名
                foreach (DataGridViewColumn item in DGItem.Columns)
                {
                    string colName = item.Name;
                    // Column names match the list without regard to case, and the column's header
                    // text becomes the field caption.
                    if (gridColsCheck.Any(x => x.ToLower() == colName.ToLower()))
                    {
                        printls.Add(new PrintEx(item.Name, item.HeaderText));

                    }
                    // When a clothing grid reaches ColQtys, five derived fields are inserted at
                    // that position; ColQtys itself is not in the list, so it is not exported.
                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing"
                        && colName == "ColQtys")
                    {
                        printls.Add(new PrintEx("color_name", "颜色"));
                        printls.Add(new PrintEx("cm_name", "尺码"));
                        printls.Add(new PrintEx("colorcm_bar", "色码"));
                        printls.Add(new PrintEx("color_id", "颜色id"));
                        printls.Add(new PrintEx("cm_id", "尺码id"));

                    }

                }
                // The export dialog calls back into ExportData with the fields the user picked.
                FrmPrintEpBarCode frm = new FrmPrintEpBarCode(printls);
                frm.Export += ExportData;
                frm.ShowDialog();
            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), er);
            }
        }

        private void ExportData(List<PrintEx> listObj, string fileName, string strSplitChar, bool isImportTitle = true)
        {
            // When the user picked ColprintNum as a field, an empty name is passed to
            // DataGridViewToDataTab; otherwise the ColprintNum column name is passed.
            string printRowNum = "ColprintNum";//打印数量存在，导出数据生成对应的行数 否则一行导出
            // The extension is compared without regard to case; only .txt and .xls produce output,
            // and any other extension returns with no message.
            string module = Path.GetExtension(fileName);
            foreach (PrintEx item in listObj)
            {
                if (item.FieldName == "ColprintNum")
                {
                    printRowNum = "";
                    break;
                }
            }
            DataTable dt = FrmDCommon.DataGridViewToDataTab(DGItem, listObj, printRowNum);
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                if (module.ToLower() == ".txt")//文本格式模式
                {
                    // Only the .txt path reports success or failure, taken from DataTabWriteTxt's
                    // result; the .xls path shows no message.
                    bool isSucceed = FileOP.DataTabWriteTxt(dt, fileName, strSplitChar, isImportTitle);
                    if (isSucceed)
                    {
                        MessageBoxEx.Show(this, "导出成功");
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "导出失败");
                    }
                }
                else if (module.ToLower() == ".xls")
                {
                    NPOIHelper.Export(dt, "", fileName);
                }
            }
            else
            {
                MessageBoxEx.Show(this, "数据导出失败，没有任何数据");
            }
        }

        /// <summary>
        /// //扫描枪回车触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSech_Click(object sender, EventArgs e)
        {
            try
            {
                // The placeholder prompt text counts as empty input, as does whitespace.
                _SearchKey = txtSechkey.Text.Trim();
                if (string.IsNullOrWhiteSpace(_SearchKey) ||
                    txtSechkey.Text == "按条码、货号、拼音码、辅助码、品名检索")
                {
                    MessageBoxEx.Show(this, "检索关键字不能为空");
                    return;
                }
                bi_itemparam parm = new bi_itemparam();
                parm.sortid = SysPara.softid;
                parm.brand_no = SysPara.BranchNo;
                parm.sechkey = txtSechkey.Text.Trim();
                parm.pageIndex = 1;
                // Only the first page of five matches is requested, so a broad key may not return
                // every matching item.
                parm.pageSize = 5;
                parm.queryType = isQuery;
                //增加一个条件查询是否存在子商品
                List<bi_item> itemls = new List<bi_item>();
                itemls = bizIteminfo.GetItemInfoList(parm);

                //按照最小商品规格维度去查询
                if (itemls == null)
                    itemls = new List<bi_item>();
                // Pack items are appended after the normal results, so the same keyword can match
                // both kinds.
                itemls.AddRange(bizIteminfo.GetSpcePackItem(parm));

                //判断是否仅允许输入有库存商品
                if (rdbYes.Checked)
                {
                    // With rdbYes checked, each candidate costs one stock query by item_id; items
                    // with no returned record are dropped, and kept items take the first record's
                    // stock.
                    List<bi_item> templs = new List<bi_item>();
                    BizCheckData bizCheck = new BizCheckData();
                    foreach (bi_item item in itemls)
                    {
                        PosDownCheckParam checkParm = new PosDownCheckParam();
                        checkParm.softId = SysPara.softid;
                        checkParm.branchNo = SysPara.BranchNo;
                        checkParm.sechkey = Utils.ToStringEx(item.item_id);
                        checkParm.IsCheck = false;
                        checkParm.IsStock = true;
                        checkParm.queryType = isQuery;
                        List<CheckDown> stockList = bizCheck.GetCheckData(checkParm);
                        if (stockList != null && stockList.Count > 0)
                        {
                            item.item_stock = stockList[0].stock;
                            templs.Add(item);
                        }
                    }
                    itemls = templs;
                }
                // searchNum holds the raw keyword while the item is added and is cleared at the
                // end, and the search box is emptied before any selection dialog opens.
                searchNum = txtSechkey.Text;
                txtSechkey.Text = "";
                //获取当前门市的VIP价、
                List<bi_item> listbi_item = GetbranchPrice(itemls);
                bi_item itemModel = null;
                if (listbi_item.Count > 0)
                {
                    if (listbi_item.Count > 1)
                    {
                        // With several matches, the dialog's iSelItemId is used as an index into
                        // listbi_item; Cancel ends the search without adding anything.
                        FrmSelItem frmsel = new FrmSelItem(listbi_item);
                        if (frmsel.ShowDialog() == DialogResult.OK)
                        {
                            itemModel = listbi_item[frmsel.iSelItemId];
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (listbi_item.Count == 1)
                    {
                        itemModel = listbi_item[0];
                    }

                    List<bi_item> list = new List<bi_item>();
                    //根据调价单、促销单计算出有效的价格                
                    itemModel.sale_prc = Utils.ToDecimal(GetSalePrice(itemModel).Value);
                    list.Add(itemModel);
                    foreach (bi_item item in list)
                    {
                        // The last special of kind "A" for the item at its new sale price, when
                        // found, sets the special dates and member price; otherwise those fields
                        // keep their loaded values.
                        SpecBase modelSpec = bizSpec.GetLastSpec(item.item_id, item.sale_prc, "A");
                        if (modelSpec != null)
                        {
                            item.start_date = modelSpec.StartDate;
                            item.end_date = modelSpec.EndDate;
                            item.spec_vipprc = modelSpec.vipPri;
                        }
                    }

                    AddItem(list, string.Empty, false);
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
        /// Changes each passed item in place and returns a new list holding the same objects in the
        /// same order. Eight price codes are looked up per item, and a field changes only when its
        /// lookup reports bResult, so a failed lookup keeps the loaded price and a list of n items
        /// costs 8n lookups.
        /// </summary>
        private List<bi_item> GetbranchPrice(List<bi_item> listitem)
        {
            List<bi_item> listbi_item = new List<bi_item>();
            foreach (bi_item model in listitem)
            {
                SalePriceRet result = BizPrice.GetbranchPrice(model, "AS");
                if (result.bResult)
                {
                    model.sale_prc = result.Price.Value;
                }
                SalePriceRet vipprc = BizPrice.GetbranchPrice(model, "AV");
                if (vipprc.bResult)
                {
                    model.vip_prc = vipprc.Price.Value;
                }

                SalePriceRet vipprc2 = BizPrice.GetbranchPrice(model, "AV2");
                if (vipprc2.bResult)
                {
                    model.vip_prc2 = vipprc2.Price.Value;
                }
                SalePriceRet vipprc3 = BizPrice.GetbranchPrice(model, "AV3");
                if (vipprc3.bResult)
                {
                    model.vip_prc3 = vipprc3.Price.Value;
                }
                //批发价格
                SalePriceRet resultB = BizPrice.GetbranchPrice(model, "BS");
                if (resultB.bResult)
                {
                    model.big_saleprc = resultB.Price.Value;
                }
                SalePriceRet vipprcB = BizPrice.GetbranchPrice(model, "BV");
                if (vipprcB.bResult)
                {
                    model.big_vipprc = vipprcB.Price.Value;
                }

                SalePriceRet vipprcB2 = BizPrice.GetbranchPrice(model, "BV2");
                if (vipprcB2.bResult)
                {
                    model.big_vipprc2 = vipprcB2.Price.Value;
                }
                SalePriceRet vipprcB3 = BizPrice.GetbranchPrice(model, "BV3");
                if (vipprcB3.bResult)
                {
                    model.big_vipprc3 = vipprcB3.Price.Value;
                }
                listbi_item.Add(model);
            }
            return listbi_item;
        }

        #region 获取保存模版

        /// <summary>
        /// Defaults to the BarCodeModel system parameter, or in new print mode to the setup's
        /// BarPrintModel. The name is applied only when it equals some item's model_text; no match
        /// leaves cmbModel as it was, and an item that is not a PrintModel throws in the cast,
        /// which is logged.
        /// </summary>
        private void GetModelName()
        {
            try
            {
                string modelName = BizSysParam.GetValue(SysParamKey.BarCodeModel.GetHashCode().ToString());
                if (chkIsBarPrint.Checked)//开启新打印模式保存BarPrintModel参数
                {
                    modelName = setupSet.setupPrintSet.BarPrintModel;
                }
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
        /// The combo text is always saved under BarCodeModel, and in new print mode also to the
        /// setup's BarPrintModel, which GetModelName reads back in that mode.
        /// </summary>
        private void SaveModelName()
        {
            try
            {
                if (chkIsBarPrint.Checked)//开启新打印模式保存BarPrintModel参数
                    setupSet.setupPrintSet.BarPrintModel = cmbModel.Text;
                BizSysParam.SaveValue(new Sys_systemParam()
                {
                    softid = SysPara.softid,
                    is_disp = "1",
                    sys_value = cmbModel.Text,
                    sys_id = Utils.ToStringEx(SysParamKey.BarCodeModel.GetHashCode())
                });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        #endregion

        #region 处理工具栏上的参数条件，如（仓库可打印、货架可打印、重量类商品除以2）

        /// <summary>
        /// Serves as the item picker's GetParam callback. With IsPrintStockG "1" the yes option is
        /// checked, the stock column shown and isPrintStockNum taken from IsPrintStockS; otherwise
        /// the no option is checked and the column hidden, and isPrintStockNum keeps its previous
        /// value.
        /// </summary>
        private void GetStockParam()
        {
            try
            {
                string strParam = BizSysParam.GetValue(SysParamKey.IsPrintStockG.GetHashCode().ToString());
                if (strParam == "1")//可打印
                {
                    rdbYes.Checked = true;
                    this.DGItem.Columns["stock"].Visible = true;
                    strParam = BizSysParam.GetValue(SysParamKey.IsPrintStockS.GetHashCode().ToString());
                    isPrintStockNum = (strParam == "1" ? true : false);
                }
                else
                {
                    rdbNo.Checked = true;
                    this.DGItem.Columns["stock"].Visible = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }
        /// <summary>
        /// Saves any value under the given id for the current softid, marked is_disp "1"; callers
        /// that omit sysId write under the default id.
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
        /// Only the text "1" checks a box, and any other or missing value clears it; these are the
        /// same two parameters GetDGData reads to decide halving.
        /// </summary>
        private void GetWeightPrice()
        {
            try
            {
                string strParam = BizSysParam.GetValue(SysParamKey.IsPrintWeightOrder.GetHashCode().ToString());//重量商品零售价除以2
                if (strParam == "1")
                {
                    chkWeightS.Checked = true;
                }
                else
                {
                    chkWeightS.Checked = false;
                }
                strParam = BizSysParam.GetValue(SysParamKey.IsPrintWeightVipOrder.GetHashCode().ToString());//重量商品会员价除以2
                if (strParam == "1")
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

        /// <summary>
        /// 获取重量类商品打印条码的计算单位
        /// </summary>
        private void GetWeightUnit()
        {
            try
            {
                // Values "1" and "2" select rdbJin and rdbGram, while "0" and any other or missing
                // value fall back to rdbNoHandle.
                string strParam = BizSysParam.GetValue(SysParamKey.WeighUnit.GetHashCode().ToString());
                switch (strParam)
                {
                    case "0":
                        rdbNoHandle.Checked = true;
                        break;
                    case "1":
                        rdbJin.Checked = true;
                        break;
                    case "2":
                        rdbGram.Checked = true;
                        break;
                    default:
                        rdbNoHandle.Checked = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }

        }
        #endregion
    }
}
