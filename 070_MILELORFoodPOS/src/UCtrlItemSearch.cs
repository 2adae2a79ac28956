/*
 * Shows the results of an item search in a grid and hands the picked item back to its host through
 * two events. doQuery loads items matching a key, may drop the items with ids -1 to -4, and binds
 * them on the grid's UI thread. DataBind picks per row either the base unit ("A") or the big unit
 * ("B") with its barcode and price, and stores the item in the row's Tag. A click, Key_Enter or
 * the cancel button then raises EventItemInfoResult followed by EventSetMainControl; Key_Up and
 * Key_Down move the selection with wrap-around.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 商品搜索
    /// </summary>
    public partial class UCtrlItemSearch : UserControl
    {
        /// <summary>
        /// 随机餐台
        /// </summary>
        public string dr_type { get; set; }
        /// <summary>
        /// 随机餐台
        /// </summary>
        PageQueryResult<bi_deskroom_typeParam> result = null;

        /// <summary>
        /// Used here only to load the desk room type that doQuery caches in result.
        /// </summary>
        BizSale bizSale = new BizSale();
        BizItem bizItem = new BizItem();
        public UCtrlItemSearch()
        {
            InitializeComponent();
            // On screens narrower than 1440 pixels the fixed-width columns are narrowed so the
            // Fill-mode item name column keeps more room; each Contains check skips a column that
            // is not in the grid.
            if ( Screen.PrimaryScreen.Bounds.Width < 1440 )
            {
                if ( dgvItemInfo.Columns.Contains("colBarcode") )
                {
                    dgvItemInfo.Columns["colBarcode"].Width = 170;
                }
                if ( dgvItemInfo.Columns.Contains("colUnitNo") )
                {
                    dgvItemInfo.Columns["colUnitNo"].Width = 50;
                }
                if ( dgvItemInfo.Columns.Contains("colItemSize") )
                {
                    dgvItemInfo.Columns["colItemSize"].Width = 50;
                }
                if ( dgvItemInfo.Columns.Contains("colSalePrc") )
                {
                    dgvItemInfo.Columns["colSalePrc"].Width = 85;
                }
            }
        }
        protected override void WndProc(ref Message m)
        {
            // Returning without calling base drops the erase-background message, so the control's
            // background is never erased before painting.
            if ( m.Msg == 0x0014 ) // 禁掉清除背景消息
                return;
            base.WndProc(ref m);
        }
        /// <summary>
        /// Arguments are the item, its unit price and a flag from the btnIsChangeNum local setting
        /// (forced false for weighed items); btnCanel_Click raises it with null, 0 and false.
        /// </summary>
        public event Action<bi_itemParam, decimal, bool> EventItemInfoResult;
        public event Action EventSetMainControl;
        private void UCtrlDeskSearch_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 查询商品
        /// </summary>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public void doQuery(TextBoxEx sender,string sKey, bool islike = true)
        {
            // The desk room type is fetched only while result is null, so it is loaded on the
            // first query with a dr_type set and reused afterwards.
            if ( !string.IsNullOrEmpty(dr_type) && result == null )
            {
                result = bizSale.GetDeskRoomType(dr_type);
            }
            bi_itemParam item = new bi_itemParam();
            item.softid = SysParam.softId;
            item.item_name = sKey;
            item.branch_no = SysParam.BranchNo;
            item.isLike = islike;
            List<bi_itemParam> itemInfos = bizItem.GetItemList(item, true);
            //按钮系统管理
            if ( !GetLocalValue("btnOtherExpenses", true) )
            {
                if ( itemInfos != null )
                {
                    // Removing a null that FirstOrDefault returns for a missing id removes
                    // nothing, so ids absent from the list are harmless.
                    int[] itemIds = { -1, -2, -3, -4 };
                    bi_itemParam idItemParam = null;
                    foreach ( var itemid in itemIds )
                    {
                        idItemParam = itemInfos.Where(p => p.item_id == itemid).FirstOrDefault();
                        itemInfos.Remove(idItemParam);
                    }
                }
            }


            // BeginInvoke queues the bind and returns at once, so the empty check below tests
            // itemInfos, not the grid rows.
            if ( dgvItemInfo.InvokeRequired )
                dgvItemInfo.BeginInvoke(new ThreadStart(delegate
                {
                    DataBind(itemInfos, sKey);
                }));
            else
                DataBind(itemInfos, sKey);
            // A null list from GetItemList is treated the same as an empty one.
            if ( itemInfos == null || !(itemInfos.Count > 0) )
            {
                MessageBoxEx.Show("没有找到商品");
                // Cancelling raises the events with a null item so the host can leave this
                // control, then the caller's text is selected for retyping; sender must not be
                // null on this path.
                btnCanel_Click(null, null);
                sender.SelectAll();

            }
        }
        /// <summary>
        /// 获取本地参数值
        /// </summary>
        /// <returns></returns>
        private bool GetLocalValue(string key, bool def = false)
        {
            // Returns def only when the settings query fails or is empty; if settings exist but
            // the key is absent the result is false. A match is true only for the exact text
            // "true", so "True" gives false.
            bool bResult = def;
            PageQueryResult<sys_localsystemParam> pageQueryResult = BizSystem.GetListLocalValue();
            if ( pageQueryResult.bResult && pageQueryResult.LstResult != null && pageQueryResult.LstResult.Count > 0 )
            {
                bool valueFlag = false;
                for ( int i = 0; i < pageQueryResult.LstResult.Count; i++ )
                {
                    if ( pageQueryResult.LstResult[i].sys_id == key )
                    {
                        bResult = pageQueryResult.LstResult[i].sys_value == "true";
                        valueFlag = true;
                        break;
                    }
                }
                if ( !valueFlag )
                {
                    bResult = false;
                }
            }
            return bResult;
        }
        /// <summary>
        /// 查询绑定
        /// </summary>
        /// <param name="itemInfos"></param>
        /// <param name="sechkey"></param>
        private void DataBind(List<bi_itemParam> itemInfos, string sechkey)
        {
            // Rows from the previous query are cleared before the new list is added.
            if ( dgvItemInfo.Rows != null )
                dgvItemInfo.Rows.Clear();
            if ( itemInfos != null )
            {
                foreach ( bi_itemParam m in itemInfos )
                {
                    int i = dgvItemInfo.Rows.Add();
                    string item_barcode = m.item_barcode;
                    string unit_no = m.unit_no;
                    decimal sale_prc = Utils.ToDecimal(m.sale_prc);

                    #region 随机餐台
                    //随机餐台需要验证
                    if ( result?.Result != null && result.Result.dr_flag == "0" && m.house_prc != null && m.house_prc > 0 )
                    {
                        // Writing the house price back into m.sale_prc makes the big-unit fallback
                        // below multiply it; e.g. house_prc 12 with unit_factor 6 and no
                        // big_saleprc shows 72.00.
                        sale_prc = Utils.ToDecimal(m.house_prc);
                        m.sale_prc = sale_prc;
                    }
                    #endregion
                    #region 条码
                    int big_barcodeLength = m.big_barcode.Length;
                    // CheckBarCodeLast is read on every row and gives a suffix length N: the key
                    // picks the big unit when it equals big_barcode or its last N characters. E.g.
                    // N = 4, big_barcode "6901234567890", key "7890" matches; a barcode of exactly
                    // N characters matches only by full equality.
                    string CheckBarCodeLast = BizSystem.GetValue("CheckBarCodeLast", false);
                    int CheckLength = Utils.ToIntEx(CheckBarCodeLast);
                    if ( m.big_barcode == sechkey ||
                        ( !string.IsNullOrEmpty(CheckBarCodeLast) && big_barcodeLength > CheckLength && m.big_barcode.Substring(big_barcodeLength - CheckLength, CheckLength) == sechkey ) )
                    {
                        // unit_type "B" is read back by dgvDeskInfo_Click to decide how to convert
                        // the displayed price.
                        m.unit_type = "B";
                        item_barcode = m.big_barcode;
                        unit_no = m.maxunit_no;
                        if ( Utils.ToDecimal(m.big_saleprc) > 0 )
                        {
                            sale_prc = Utils.ToDecimal(m.big_saleprc);
                        }
                        else
                        {
                            // With no big-unit price the big unit is priced as base price times
                            // unit_factor, e.g. 3.50 × 12 = 42.00.
                            sale_prc = Utils.ToDecimal(m.sale_prc) * Utils.ToDecimal(m.unit_factor);
                        }
                    }
                    else
                    {
                        m.unit_type = "A";
                    }
                    #endregion
                    dgvItemInfo.Rows[i].Cells["colItemSubno"].Value = m.item_subno;
                    dgvItemInfo.Rows[i].Cells["colBarcode"].Value = item_barcode;
                    dgvItemInfo.Rows[i].Cells["colItemName"].Value = m.item_name;
                    dgvItemInfo.Rows[i].Cells["colUnitNo"].Value = unit_no;
                    dgvItemInfo.Rows[i].Cells["colItemSize"].Value = m.item_size;
                    // The price is stored as two-decimal text and parsed back from this cell when
                    // the row is picked.
                    dgvItemInfo.Rows[i].Cells["colSalePrc"].Value = sale_prc.ToString("0.00");

                    // The Tag holds the same item object whose unit_type and sale_prc were set
                    // above, and it is what the click handler passes on.
                    dgvItemInfo.Rows[i].Tag = m;
                }
            }
        }
        private void dgvDeskInfo_Click(object sender, EventArgs e)
        {
            // With no rows nothing is raised.
            if ( !( dgvItemInfo.RowCount > 0 ) )
                return;
            bool bResult = false;
            bi_itemParam itemParam = new bi_itemParam();
            itemParam = (bi_itemParam)dgvItemInfo.Rows[dgvItemInfo.CurrentCell.RowIndex].Tag;
            // A big-unit row without its own big price shows base price × unit_factor, so below it
            // is divided back to a base-unit price, e.g. 42.00 / 12 = 3.50; every other row passes
            // the displayed price unchanged.
            if ( itemParam != null && itemParam.unit_type == "B" && itemParam.big_saleprc <= 0 )
            {
                PageQueryResult<sys_localsystemParam> listLocalValue = BizSystem.GetListLocalValue();
                if ( listLocalValue.bResult && listLocalValue.LstResult != null && listLocalValue.LstResult.Count > 0 )
                {
                    for ( int i = 0; i < listLocalValue.LstResult.Count; i++ )
                    {
                        // The loop does not stop at a match; any btnIsChangeNum entry with value
                        // "true" sets the flag.
                        if ( listLocalValue.LstResult[i].sys_id == "btnIsChangeNum" && listLocalValue.LstResult[i].sys_value == "true" )
                            bResult = true;
                    }
                }
                //称重货品必须是整数
                if ( itemParam.weigh_flag == "1" ) bResult = false;
                EventItemInfoResult(itemParam, Utils.ToDecimal(dgvItemInfo.Rows[dgvItemInfo.CurrentCell.RowIndex].Cells["colSalePrc"].Value) / Utils.ToDecimal(itemParam.unit_factor), bResult);
                if ( EventSetMainControl != null )
                    EventSetMainControl();
            }
            else
            {
                PageQueryResult<sys_localsystemParam> listLocalValue = BizSystem.GetListLocalValue();
                if ( listLocalValue.bResult && listLocalValue.LstResult != null && listLocalValue.LstResult.Count > 0 )
                {
                    for ( int i = 0; i < listLocalValue.LstResult.Count; i++ )
                    {
                        if ( listLocalValue.LstResult[i].sys_id == "btnIsChangeNum" && listLocalValue.LstResult[i].sys_value == "true" )
                            bResult = true;
                    }
                }
                //称重货品必须是整数
                if ( itemParam.weigh_flag == "1" ) bResult = false;
                // Here the displayed price is passed as is, which for a "B" row is its
                // big_saleprc.
                EventItemInfoResult(itemParam, Utils.ToDecimal(dgvItemInfo.Rows[dgvItemInfo.CurrentCell.RowIndex].Cells["colSalePrc"].Value), bResult);
                if ( EventSetMainControl != null )
                    EventSetMainControl();
            }
        }
        /// <summary>
        /// 回车键
        /// </summary>
        public void Key_Enter()
        {
            // Shares the click path; the handler ignores sender and e.
            dgvDeskInfo_Click(null, null);
        }
        /// <summary>
        /// 方向键
        /// </summary>
        public void Key_Down()
        {
            if ( dgvItemInfo.SelectedRows.Count > 0 )
            {
                if ( dgvItemInfo.SelectedRows[0].Index + 1 == dgvItemInfo.Rows.Count )
                {
                    // Column 1 (barcode) is used because column 0 is hidden, and a hidden cell
                    // cannot be made current; from the last row the selection wraps to the first.
                    dgvItemInfo.CurrentCell = dgvItemInfo[1, 0];
                }
                else
                {
                    dgvItemInfo.CurrentCell = dgvItemInfo[1, dgvItemInfo.SelectedRows[0].Index + 1];
                }
            }
            else
            {
                dgvItemInfo.CurrentCell = dgvItemInfo[1, 0];
            }
        }
        /// <summary>
        /// 方向键
        /// </summary>
        public void Key_Up()
        {
            if ( dgvItemInfo.SelectedRows.Count > 0 )
            {
                if ( dgvItemInfo.SelectedRows[0].Index - 1 < 0 )
                {
                    // From the first row the selection wraps to the last row.
                    dgvItemInfo.CurrentCell = dgvItemInfo[1, dgvItemInfo.Rows.Count - 1];
                }
                else
                {
                    dgvItemInfo.CurrentCell = dgvItemInfo[1, dgvItemInfo.SelectedRows[0].Index - 1];
                }
            }
            else
            {
                dgvItemInfo.CurrentCell = dgvItemInfo[1, 0];
            }
        }
        /// <summary>
        /// 点击取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnCanel_Click(object sender, EventArgs e)
        {
            // A null item with price 0 tells the host that nothing was chosen.
            if ( EventItemInfoResult != null )
                EventItemInfoResult(null, 0, false);
            if ( EventSetMainControl != null )
                EventSetMainControl();
        }
    }
}
