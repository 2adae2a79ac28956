/*
 * Shows a paged set of taste buttons for one item on an embedded panel and reports picks and
 * delete requests through events. Loading wires the BizItemTaste click, page and delete events and
 * builds the buttons in the layout chosen by NewUI. QueryTaste records the item id and fills the
 * panel. Page clicks query the same item again with the new page, and ClearTaste hides and resets
 * the buttons when the isTaste setting is on.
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
    /// 商品口味设计参数类
    /// </summary>
    public partial class UCtrlTaste : UserControl
    {
        public UCtrlTaste()
        {
            InitializeComponent();
        }
        #region 成员
        BizItemTaste bizItemTaste = new BizItemTaste();
        /// <summary>
        /// 当前页
        /// </summary>
        int iTastePage = 1;
        /// <summary>
        /// 当前菜品ID
        /// </summary>
        int itemId = 0;
        #endregion
        #region 口味 选择成功
        public event Action<bi_tasteParam> EventItemTasteResult;

        /// <summary>
        /// 口味删除
        /// </summary>
        public event Action EventItemTasteDel;

        #endregion
        private void UCtrlTaste_Load(object sender, EventArgs e)
        {
            
        
        
        }
        #region 口味界面
        private void bizTaste_TasteClick(object sender, EventArgs e)
        {
            // The sender is the clicked UserItem, and its Taste goes to subscribers unchanged.
            this.EventItemTasteResult((sender as MILELOR.Food.ControlEx.UserItem).Taste);
        
        }
        private void bizTaste_TasteDelClick(object sender, EventArgs e)
        {
            // The event has no arguments, so neither the sender nor the clicked item is passed on.
            this.EventItemTasteDel();
        }
        #endregion
        #region 查询商品口味设计
        public void QueryTaste(int itemId)
        {
            this.itemId = itemId;
            // Exceptions from the query are not caught here and reach the caller.
            bizItemTaste.Select(pnlTaste, SysParam.softId, itemId, iTastePage);
        
        }
        #endregion
        #region 切换分页加载
        private void bizTaste_TastePageClick(int indexPage)
        {
            // The page index is used directly and is not stored in iTastePage.
            bizItemTaste.Select(pnlTaste, SysParam.softId, itemId, indexPage);
        }
        #endregion

        internal void Loading()
        {
            if(bizItemTaste!=null)
            {
                // Events reach this control only after Loading has run, and each call attaches all
                // three handlers again.
                bizItemTaste.TasteClick +=new Action<object,EventArgs>(bizTaste_TasteClick);
                bizItemTaste.TastePage +=new Action<int>(bizTaste_TastePageClick);
                bizItemTaste.TasteDelClick += new Action<object, EventArgs>(bizTaste_TasteDelClick);
                if (PosConfig.PosInstance.itemSetup.NewUI)
                {
                    bizItemTaste.SnackInitItem(pnlTaste, MILELOR.Food.POS.ResourcesEx.Properties.Resources.商品按钮);
                }
                else
                {
                    bizItemTaste.InitItem(pnlTaste);
                }
            }
        }
        /// <summary>
        /// 清除已选择口味
        /// </summary>
        public void ClearTaste()
        {
            if (PosConfig.PosInstance.itemSetup.isTaste)
            {
              ClearItem(pnlTaste);
            }
        }
        /// <summary>
        /// 清除选框
        /// </summary>
        /// <param name="panel"></param>
        private void ClearItem(Panel panel)
        {
            // Only direct children of the panel are visited. Taste buttons are hidden, unchecked
            // and lose DeskInfo, and the pager's sizePage returns to 1.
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
