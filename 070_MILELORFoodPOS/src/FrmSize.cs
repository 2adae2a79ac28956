/*
 * Shows the size choices of one dish in a dialog. On load, Loading attaches the click and paging
 * handlers and prepares pnlDetail, then QuerySize lists page 1 of the sizes for itemParam.
 * Clicking a size raises EventSizeInfoResult with that size, sets DialogResult to OK and closes
 * the form. Clicking a page number lists that page with the same dish, desk and mode. Callers set
 * itemParam, and desk if needed, before showing the form; without itemParam no sizes are listed.
 */
using System; 
using System.Data; 
using System.Linq; 
using System.Windows.Forms; 

using MILELOR.Food.POS.Base; 
using MILELOR.Food.POS.BLL; 
using MILELOR.Food.Model; 
using MILELOR.Food.ControlEx; 
using MILELOR.Utility; 
 

namespace MILELOR.Food.POS 
{ 
    /// <summary> 
    /// 多规格 
    /// </summary> 
    public partial class FrmSize : FormBase 
    { 
        private BizItemSize bizSize = new BizItemSize(); 
        /// <summary> 
        /// 规格选择时传菜品信息 
        /// </summary> 
        public bi_itemParam itemParam { get; set; } 
        /// <summary> 
        /// 获取返回桌位信息 
        /// </summary> 
        public bi_deskroom_typeParam desk { get; set; } 

        /// <summary> 
        /// 查询规格 
        /// </summary> 
        internal void QuerySize() 
        { 
            try 
            { 
                if (itemParam != null) 
                { 
                    // Page 1 is listed first; the paging handler repeats this call with only the
                    // page number changed.
                    bizSize.Select(this.pnlDetail, itemParam, 1, "", desk, 5); 
                } 
            } 
            catch (Exception ex) 
            { 
                // Errors are logged and not rethrown, so the dialog still opens, with an empty or
                // partly filled panel.
                Log.WriteLog(this.GetType(), ex); 
            } 
        } 

        /// <summary> 
        /// 选中规格单击 
        /// </summary> 
        public event Action<bi_sizeParam> EventSizeInfoResult; 
 
        private void bizSize_ItemSizeClick(object sender, EventArgs e) 
        { 
            // The size comes from the UserItem that raised the click and is passed on before the
            // form closes, so the subscriber gets it while the dialog is still open.
            this.EventSizeInfoResult((sender as UserItem).ItemSize); 
            this.DialogResult = DialogResult.OK; 
            this.Close(); 
        } 
 
        /// <summary> 
        /// 前台分页规格加载 
        /// </summary> 
        public void Loading() 
        { 
            try 
            { 
                if (this.bizSize != null) 
                { 
                    this.bizSize.ItemSizeClick += bizSize_ItemSizeClick; 
                    this.bizSize.ItemSizePage += bizItemSizePageClick; 
                    this.bizSize.InitItemSize(this.pnlDetail, 1, 5);//规格(1:菜品,2:套餐)5扫码点菜 
                } 
            } 
            catch (Exception ex) 
            { 
                Log.WriteLog(this.GetType(), ex); 
            } 
        } 

        public FrmSize() 
        { 
            InitializeComponent(); 
        } 

        private void FrmSize_Load(object sender, EventArgs e) 
        { 
            // Loading runs before QuerySize so that the handlers are attached and pnlDetail is
            // prepared before sizes are listed.
            this.Loading(); 
            this.QuerySize(); 
        } 
 
        //退出
        private void btnCancel_Click(object sender, EventArgs e) 
        { 
            // DialogResult is not set to OK here, so callers can tell a cancel from a chosen size.
            this.Close(); 
        } 
 
        /// <summary> 
        /// 前台分页 
        /// </summary> 
        /// <param name="obj"></param> 
        private void bizItemSizePageClick(int obj) 
        { 
            // The page number comes from the ItemSizePage event.
            bizSize.Select(this.pnlDetail, itemParam, obj, "", desk, 5); 
        } 
    } 
} 
