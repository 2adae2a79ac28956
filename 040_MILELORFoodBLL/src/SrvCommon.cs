/*
 * Connects stored configuration to the WinForms user interface and supplies shared helpers.
 * BizSysMenuColumn reads per-menu column settings through the shared ManagerBase instance.
 * BizDataGridView turns those settings into a grid's columns, summary columns and button columns.
 * BizSysMenu loads the flat menu list for a soft id and role, builds a MenuStrip tree from it, and
 * raises MenuClick when an item with a module is clicked. BizCommand wraps data access for table
 * maxima and sheet numbers, and formats quantities and prices with decimal counts taken from
 * system parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using MILELOR.Food.DAL;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;
using MILELOR.Food.BLL.System;

namespace MILELOR.Food.BLL
{
    /// <summary>
    /// 系统菜单
    /// </summary>
    public class BizSysMenuColumn : ISysBase<sys_menu_columnParam, sys_menu_columnResult>
    {
        /// <summary>
        /// Shared data-access entry point; every column query and update in this class goes through
        /// it.
        /// </summary>
        IManagerBase Manager = ManagerBase.Instance;
        /// <summary>
        /// A blank roleId is replaced with "0" before querying, which also changes the caller's
        /// param object; Query behaves the same way.
        /// </summary>
        public List<sys_menu_columnResult> QueryDetail(sys_menu_columnParam param)
        {
            if(string.IsNullOrWhiteSpace(param.roleId)){
                param.roleId ="0";
            }
          return  Manager.SysMenuColumn.GetModel(param);
        }
        public List<sys_menu_columnResult> Query(sys_menu_columnParam param)
        {
            if (string.IsNullOrWhiteSpace(param.roleId))
            {
                param.roleId = "0";
            }
            return Manager.SysMenuColumn.GetModel(param);
        }
        /// <summary>
        /// 更新菜单列
        /// </summary>
        /// <param name="value"></param>
        public void Update(List<sys_menu_columnResult> value)
        {
            // A null or empty list returns without touching storage.
            if (value == null || value.Count == 0) return;
            Manager.SysMenuColumn.Update(value);
        }
    }

    public class BizComboBox
    {
    }
   
    /// <summary>
    /// 常用命令
    /// </summary>
    public static class BizCommand
    {
        /// <summary>
        /// Pads the stored maximum with leading zeros to iLen characters: a maximum of 42 with iLen
        /// 5 gives "00042". A longer value is returned unshortened. Any failure is logged and
        /// yields an empty string.
        /// </summary>
        public static string GetTableMax(int softid, string sTableName, string sFiled, int iLen)
        {
            string sMax = String.Empty;
            try
            {
                sMax = DalCommand.GetTableMax(softid, sTableName, sFiled).ToStringEx().PadLeft(iLen, '0');
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCommand), ex);
            }
            return sMax;
        }

        /// <summary>
        /// 获取单据中序号
        /// </summary>
        /// <param name="sTableId"></param>
        /// <returns></returns>
        public static string GetNewSheetNo(string sTableId)
        {
            return DalCommand.GetNewSheetNo(sTableId);
        }

        public static CriteriaResult GetModel(string sKey)
        { 
            return null;
        }

        /// <summary>
        /// A null quantity is formatted as zero.
        /// </summary>
        public static string FormatQty(this decimal? value)
        {
            return value.GetValueOrDefault().FormatQty();
        }
        /// <summary>
        /// Converts through ToDecimal first, so any object that helper accepts can be formatted.
        /// </summary>
        public static string FormatQty(this object value)
        {
            return value.ToDecimal().FormatQty();
        }
        /// <summary>
        /// Reads the decimals_length system value on every call, so a changed setting applies on
        /// the next call. "0", "1", "3", "4" and "5" select that many decimal places. Any other
        /// value, including "2" or an empty result, gives two places. With "3", 3.14159 becomes
        /// "3.142".
        /// </summary>
        public static string FormatQty(this decimal value)
        {
            string dValue = string.Empty;
            var result = BizSystem.GetSysValue(SysParam.softId, SysParam.BranchNo, "decimals_length", false);
            switch (result.oResult.ToStringEx())
	        {
                case "0":
                    dValue = value.ToString("0");
                    break;
                case "1":
                    dValue = value.ToString("0.0");
                    break;
                case "3":
                    dValue = value.ToString("0.000");
                    break;
                case "4":
                    dValue = value.ToString("0.0000");
                    break;
                case "5":
                    dValue = value.ToString("0.00000");
                    break;
                default:
                    dValue = value.ToString("0.00");
                    break;
	        }
            return dValue;
        }

        public static string FormatPrice(this decimal? value)
        {
            return value.GetValueOrDefault().FormatPrice();
        }
        public static string FormatPrice(this object value)
        {
            return value.ToDecimal().FormatPrice();
        }
        /// <summary>
        /// Follows the same rules as FormatQty but is driven by the price_length system value, so
        /// quantities and prices can carry different decimal counts.
        /// </summary>
        public static string FormatPrice(this decimal value)
        {
            string dValue = string.Empty;
            var result = BizSystem.GetSysValue(MILELOR.Food.Model.SysParam.softId,MILELOR.Food.Model.SysParam.BranchNo,"price_length", false);
            switch (result.oResult.ToStringEx())
            {
                case "0":
                    dValue = value.ToString("0");
                    break;
                case "1":
                    dValue = value.ToString("0.0");
                    break;
                case "3":
                    dValue = value.ToString("0.000");
                    break;
                case "4":
                    dValue = value.ToString("0.0000");
                    break;
                case "5":
                    dValue = value.ToString("0.00000");
                    break;
                default:
                    dValue = value.ToString("0.00");
                    break;
            }
            return dValue;
        }


        /// <summary>
        /// "0" and any value that RegexUtilities.CkeckNumber accepts are returned unchanged.
        /// Otherwise trailing zeros and then a trailing dot are removed, so "12.500" becomes "12.5"
        /// and "12.000" becomes "12". Null or whitespace gives an empty string, and a failure
        /// returns the input.
        /// </summary>
        public static string TrimZero(string value)
        {
            string sValue = string.Empty;
            try
            {
                if (value == "0") return sValue = "0";

                if(RegexUtilities.CkeckNumber(value))return value;

                if (!string.IsNullOrWhiteSpace(value))
                {
                    sValue = value.TrimEnd('0').TrimEnd('.');
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCommand), ex);
                sValue = value;
            }
            return sValue;
        }

        public static DataTable ToFieldCHNName(this DataTable dtFrom, int softId, pubQueryModel queryModel)
        {
            return DalCommand.ToFieldCHNName(dtFrom, softId, queryModel);
        }
    }

    public  class BizDataGridView
    {
        
        /// <summary>
        /// 初始化表格
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="funId"></param>
        /// <param name="dgv"></param>
        public static void InitDataGridView(int softid, string funId, DataGridViewEx dgv)
        {
            // Exceptions are logged and swallowed. Columns added before the failure stay on the
            // grid, so a failed call can leave it partly built.
            try
            {
                doInitDataGridView(softid, funId, dgv);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDataGridView), ex);
            }
        }

        /// <summary>
        /// 获取明细中最大列值
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="dgv"></param>
        /// <param name="colName"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        public static int GetDataGridViewColMax(int softid, DataGridViewEx dgv, string colName, int defValue = 1)
        {
            // The result never falls below defValue: row values 3, 7 and 5 give 7, and an empty
            // grid gives 1 with the default. colName must name an existing column, because looking
            // up a missing name throws.
            int iValue = defValue;
            foreach (global::System.Windows.Forms.DataGridViewRow dgvr in dgv.Rows)
            {
                int iRowValue = dgvr.Cells[colName].Value.ToIntEx();
                if (iRowValue > iValue)
                {
                    iValue = iRowValue;
                }
            }
            return iValue;
        }

        /// <summary>
        /// 根据配置表查询显示列控制
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="funId"></param>
        /// <param name="dgv"></param>
        private static void doInitDataGridView(int softid, string funId, DataGridViewEx dgv)
        {
            BizSysMenuColumn bizSysMenuColumn = new BizSysMenuColumn();

            // Settings are selected by soft id, menu id, the current role in SysParam.roleId and
            // the grid's Tag, so one menu can hold different layouts for different grids.
            var outList = bizSysMenuColumn.QueryDetail(
                new sys_menu_columnParam()
                {
                    softid = softid
                    ,
                    menuId = funId,
                    roleId = SysParam.roleId,
                    menuType = dgv.Tag.ToStringEx()
                });

            List<string> totalCol = new List<string>();
            List<string> buttonMores = new List<string>();
            foreach (sys_menu_columnResult colModle in outList)
            {
                DataGridViewColumn dgvColumn = null;

                // Summary and button columns are collected by ClsId and applied once, after all
                // columns have been added.
                if (colModle.isSum == "1") {totalCol.Add(colModle.ClsId); }
                if (colModle.isAddButton == "1") { buttonMores.Add(colModle.ClsId); }

                // Only the exact value "ckeckbox" makes a check box column; every other clsType,
                // null included, becomes a text column.
                if (colModle.clsType == "ckeckbox")
                {
                    dgvColumn = new DataGridViewCheckBoxColumn();
                    dgvColumn.DisplayIndex = colModle.Sort;
                    dgvColumn.Name = colModle.ClsId;
                    dgvColumn.Width = colModle.Width;
                    dgvColumn.Visible = colModle.isCheck == "1" ? true : false;
                    dgvColumn.HeaderText = colModle.DisplayName;
                    dgvColumn.ReadOnly = colModle.isRead == "1" ? true : false;
                    // Format "2" stores checked and unchecked as "01" and "00"; any other format
                    // uses "1" and "0".
                    if (colModle.Format == "2")
                    {
                        ((DataGridViewCheckBoxColumn)dgvColumn).TrueValue = "01";
                        ((DataGridViewCheckBoxColumn)dgvColumn).FalseValue = "00";
                    }
                    else
                    {
                        ((DataGridViewCheckBoxColumn)dgvColumn).TrueValue = "1";
                        ((DataGridViewCheckBoxColumn)dgvColumn).FalseValue = "0";
                    }
                    dgvColumn.DefaultCellStyle = GetAlignment(colModle);
                    // When several settings have isEnter "1", the last one in the list decides
                    // EnterNextRowColumn.
                    if (colModle.isEnter == "1") { dgv.EnterNextRowColumn = colModle.ClsId; }
                }
                else
                {
                    dgvColumn = new DataGridViewTextBoxColumn();
                    dgvColumn.DisplayIndex = colModle.Sort;
                    dgvColumn.Name = colModle.ClsId;
                    dgvColumn.Width = colModle.Width;
                    dgvColumn.Visible = colModle.isCheck == "1" ? true : false;
                    dgvColumn.HeaderText = colModle.DisplayName;
                    dgvColumn.ReadOnly = colModle.isRead == "1" ? true : false;
                    dgvColumn.DefaultCellStyle = GetAlignment(colModle);
                    if (colModle.isEnter == "1") { dgv.EnterNextRowColumn = colModle.ClsId; }
                }
                // WinForms controls may only be changed on the thread that created them, so a call
                // from another thread marshals the add through Invoke, which waits until it has
                // run.
                if (dgv.InvokeRequired)
                {
                    global::System.Threading.ThreadStart tsMwt = new global::System.Threading.ThreadStart(() =>
                    {
                        dgv.Columns.Add(dgvColumn);
                    });
                    dgv.Invoke(tsMwt);
                }
                else
                {
                    dgv.Columns.Add(dgvColumn);
                }
            }

            // Both properties are assigned only when at least one setting asked for them;
            // otherwise the grid keeps any earlier SummaryColumns or ShowButtonColumns.
            if (totalCol != null && totalCol.Count > 0)
            {
                if (dgv.InvokeRequired)
                {
                    global::System.Threading.ThreadStart tsMwt = new global::System.Threading.ThreadStart(() =>
                        {
                            dgv.SummaryColumns = totalCol.ToArray();
                        });
                    dgv.Invoke(tsMwt);
                }
                else
                {
                    dgv.SummaryColumns = totalCol.ToArray();
                }
            }


            if (buttonMores != null && buttonMores.Count > 0)
            {
                if (dgv.InvokeRequired)
                {
                    global::System.Threading.ThreadStart tsMwt = new global::System.Threading.ThreadStart(() =>
                    {
                        dgv.ShowButtonColumns = buttonMores.ToArray();
                    });
                    dgv.Invoke(tsMwt);
                }
                else
                {
                    dgv.ShowButtonColumns = buttonMores.ToArray();
                }
            }
        }

        /// <summary>
        /// Builds a new style for each column. "left" aligns middle-left, "center" aligns
        /// middle-center, and any other value, null included, aligns middle-right. A non-blank
        /// Format is copied in as the cell format string.
        /// </summary>
        private static global::System.Windows.Forms.DataGridViewCellStyle GetAlignment(sys_menu_columnResult column)
        {
            global::System.Windows.Forms.DataGridViewCellStyle style = null;
            switch (column.Alignment)
            {
                case "left": 
                    style =new global::System.Windows.Forms.DataGridViewCellStyle();
                    style.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft; break;
                case "center": 
                    style =new global::System.Windows.Forms.DataGridViewCellStyle();
                    style.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter; break;
                default : 
                    style =new global::System.Windows.Forms.DataGridViewCellStyle();
                    style.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleRight; break;
            }
            if (!string.IsNullOrWhiteSpace(column.Format))
            {
                style.Format = column.Format;
            }
            return style;
        }
    }

    /// <summary>
    /// 系统菜单
    /// </summary>
    public class BizSysMenu : ISysBase<sys_menuParam, sys_menu>
    {
        /// <summary>
        /// subMenu_Click invokes this event directly, so a handler must be attached before an item
        /// with a module is clicked, or the click throws NullReferenceException.
        /// </summary>
        public event Action<object, EventArgs> MenuClick;
        DALSysMenu dalMenu = new DALSysMenu();

        /// <summary>
        /// Loads every menu once, then builds each two-character top-level entry and its subtree
        /// from that same list.
        /// </summary>
        public void BindMenu(global::System.Windows.Forms.MenuStrip menuStrip,sys_menuParam param)
        {
            var menus = QueryDetail(param);
            foreach (var topMenu in GetTopMenu(menus))
            {   
                var menu =AddTopMenu(topMenu, menuStrip.Items);
                AddSubMenu(ref menu, topMenu, menus);
            }
        }

        /// <summary>
        /// Children are entries whose id is the parent id followed by exactly two more characters.
        /// Under "01", the items "0101" and "0102" are added here, while "010101" is added by the
        /// recursive call for "0101". Only items with a non-blank module get the click handler.
        /// </summary>
        private void AddSubMenu(ref ToolStripMenuItemEx topMenu, sys_menu childMenu,List<sys_menu> menus)
        {
            foreach(sys_menu tmpChildmenu in menus.Where(tmpChildmenu=>tmpChildmenu.menu_id.Length == childMenu.menu_id.Length+2 
                && tmpChildmenu.menu_id.Substring(0, childMenu.menu_id.Length) == childMenu.menu_id))
            {
                var item = new ToolStripMenuItemEx();
                item.Name = tmpChildmenu.menu_id;
                item.Text = tmpChildmenu.menu_name;
                item.Tag = tmpChildmenu.menu_module;
                item.GrantStr = tmpChildmenu.menu_grant;
                if(!string.IsNullOrWhiteSpace(tmpChildmenu.menu_module))
                      item.Click += new EventHandler(subMenu_Click);
                topMenu.DropDownItems.Add(item);

                AddSubMenu(ref item, tmpChildmenu, menus);
            }
        }

        /// <summary>
        /// Unlike child items, the top item's Name is prefixed with "menu_" and it gets no click
        /// handler. menu_sort, converted to an int, is the insert position and must not exceed the
        /// number of items already in the strip, or Insert throws.
        /// </summary>
        private ToolStripMenuItemEx  AddTopMenu(sys_menu sysMenu,global::System.Windows.Forms.ToolStripItemCollection cms)
        {
            ToolStripMenuItemEx subMenu = new ToolStripMenuItemEx();
            subMenu.Text = sysMenu.menu_name;
            subMenu.Name = "menu_" + sysMenu.menu_id;
            subMenu.GrantStr = sysMenu.menu_grant;
            subMenu.Tag = sysMenu.menu_module;

            cms.Insert(Utils.ToIntEx(sysMenu.menu_sort), subMenu);
            return subMenu;
        }


        /// <summary>
        /// Top-level menus are exactly those whose id is two characters long.
        /// </summary>
        private sys_menu[] GetTopMenu(List<sys_menu> menus)
        {
            return menus.Where(menu => menu.menu_id.Length == 2).ToArray();
        }

        /// <summary>
        /// 一级菜单 菜单事件触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void subMenu_Click(object sender, EventArgs e)
        {
            MenuClick(sender,e); 
        }

        /// <summary>
        /// 查询全部菜单信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<sys_menu> QueryDetail(sys_menuParam param)
        {
            // Unlike QueryMenuGrant, this passes a blank roleId to the data layer unchanged.
            return dalMenu.GetMainModels(param.softid,param.roleId);
        }

        /// <summary>
        /// A blank roleId becomes "0"; any failure is logged and null is returned.
        /// </summary>
        public sys_menu QueryMenuGrant(sys_menuParam param)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(param.roleId))
                {
                    param.roleId = "0";
                }
                return dalMenu.GetMenuModels(param.softid, param.menuId, param.roleId);
            }catch(Exception ex)
            {
                Log.WriteLog(typeof(BizSysMenu), ex);
            }
            return null;
        }

        public DataTable GetMenus(int softId, string role_id)
        {
            return dalMenu.GetMenus(softId, role_id);
        }

        public DataTable GetAllMenus(int softId, string role_id)
        {
            return dalMenu.GetAllMenus(softId, role_id);
        }


        /// <summary>
        /// Maps the two-digit grant codes "01" to "15" to their display names; any other code
        /// yields an empty string.
        /// </summary>
        public string GetGrantName(string grantId)
        {
            string sValue = string.Empty;
            switch (grantId)
            {
                case ("01"): sValue = "打开"; break;
                case ("02"): sValue = "新增"; break;
                case ("03"): sValue = "修改"; break;
                case ("04"): sValue = "删除"; break;
                case ("05"): sValue = "查询"; break;
                case ("06"): sValue = "打印"; break;
                case ("07"): sValue = "修改他人单据"; break;
                case ("08"): sValue = "设计"; break;
                case ("09"): sValue = "审核"; break;
                case ("10"): sValue = "保存"; break;
                case ("11"): sValue = "取消"; break;
                case ("12"): sValue = "预览"; break;
                case ("13"): sValue = "导出"; break;
                case ("14"): sValue = "导入"; break;
                case ("15"): sValue = "商品"; break;
                default :break;
            }
            return sValue;
        }
    }
}
