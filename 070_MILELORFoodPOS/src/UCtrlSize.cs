/*
 * Shows a paged set of size buttons for one item on an embedded panel and reports the one the user
 * picks. Loading wires the BizItemSize click and page events and builds the buttons, in one of two
 * layouts chosen by the NewUI setting. QuerySize then stores the item, current size and price type
 * and fills the panel. Page clicks repeat the query with those stored values, and a button click
 * raises EventSizeInfoResult with that button's size.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 商品规格设计参数类
    /// </summary>
    public partial class UCtrlSize : UserControl
    {
        public UCtrlSize()
        {
            InitializeComponent();
        }
        #region 成员
        BizItemSize bizSize = new BizItemSize();
        /// <summary>
        /// 当前商品信息
        /// </summary>
        bi_itemParam ItemParam;
        /// <summary>
        /// 当前选择规格
        /// </summary>
        string Item_size;
        /// <summary>
        /// 时价查询当前选择类型
        /// </summary>
        bi_deskroom_typeParam PrcType = null;
        #endregion
        #region 查询商品规格设计
        /// <summary>
        /// The three values are saved before the query so that later page changes can repeat it;
        /// exceptions are written to the log and not rethrown.
        /// </summary>
        internal void QuerySize(bi_itemParam itemParam, string item_size, bi_deskroom_typeParam prcType = null)
        {
            try
            {
                if (bizSize != null)
                {
                    ItemParam = itemParam;
                    Item_size = item_size;
                    PrcType = prcType;
                    // A new query always asks for page 1.
                    bizSize.Select(pnlSize, itemParam, 1, item_size, prcType);
                }
            }
            catch (Exception ee)
            {
                Log.WriteLog(this.GetType(), ee);

            }
        }
        #endregion
        #region 规格 选择成功
        public event Action<bi_sizeParam> EventSizeInfoResult;
        private void bizSize_ItemSizeClick(object sender, EventArgs e)
        {
            // The sender is the clicked UserItem, and its ItemSize goes to subscribers unchanged.
            this.EventSizeInfoResult((sender as MILELOR.Food.ControlEx.UserItem).ItemSize);
        }
        #endregion
        #region 初始时
        public void Loading()
        {
            try
            {
                if (bizSize != null)
                {
                    // Clicks and page changes reach this control only after Loading has run, and
                    // each call attaches both handlers again.
                    bizSize.ItemSizeClick += new Action<object, EventArgs>(bizSize_ItemSizeClick);
                    bizSize.ItemSizePage += new Action<int>(bizItemSizePageClick);
                    if (PosConfig.PosInstance.itemSetup.NewUI)
                    {
                        bizSize.SnackInitItemSize(pnlSize, MILELOR.Food.POS.ResourcesEx.Properties.Resources.商品按钮);
                    }
                    else
                    {
                        bizSize.InitItemSize(pnlSize);
                    }
                }
            }
            catch (Exception ee)
            {
                Log.WriteLog(this.GetType(), ee);
            }
        }
        #endregion
        private void bizItemSizePageClick(int indexPage)
        {
            // Only the page index changes here. The item, size and price type come from the last
            // QuerySize and are null if none has run.
            bizSize.Select(pnlSize, ItemParam, indexPage, Item_size,PrcType);
        }

        private void UCtrlSize_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 清除已选择规格
        /// </summary>
        public void ClearSize()
        {
            // Nothing is cleared when the isSize setting is off.
            if (PosConfig.PosInstance.itemSetup.isSize)
            {
                ClearItem(pnlSize);
            }
        }
        /// <summary>
        /// 清除选框
        /// </summary>
        /// <param name="panel"></param>
        private void ClearItem(Panel panel)
        {
            // Only direct children of the panel are visited. Item buttons are hidden and unchecked
            // with DeskInfo cleared, and the pager's sizePage returns to 1.
            foreach (Control c in panel.Controls)
            {
                if (c is MILELOR.Food.ControlEx.UserItem)
                {
                    c.Visible = false;
                    (c as MILELOR.Food.ControlEx.UserItem).Checked = false;
                    (c as MILELOR.Food.ControlEx.UserItem).DeskInfo = null;
                }
                else if (c is MILELOR.Food.ControlEx.UserPage)
                {
                    (c as MILELOR.Food.ControlEx.UserPage).sizePage = 1;
                }
            }
        }
    }
}
