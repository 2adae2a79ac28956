/*
 * Shows extra POS functions as a grid of buttons built from menu-code records, and tells the host
 * which window to open. On load, and again on every change to the search box, RestButtonLocation
 * discards the old buttons, fetches matching records from BizMenuCode, and sizes the grid with
 * GetItemAddNum. It then places one button per record at the slots from GetCtrlPoint.
 * GetItemAddNum must run before GetCtrlPoint, because it sets the shared iWeight and iHeight that
 * the slot positions are built from. Clicks, Escape and the two bottom buttons all report through
 * the Button_Click event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.JS.Properties;
using MILELOR.Cloud.POS.Device;

namespace MILELOR.Cloud.POS.JS
{
    /// <summary>
    /// 更多菜式界面
    /// </summary>
    public partial class FrmMoreFood : pnlBaseCtrl
    {
        public FrmMoreFood()
        {
            InitializeComponent();
            // Created after InitializeComponent, before Load fires, so RestButtonLocation can
            // query it on the first layout.
            bizMenuCode = new BizMenuCode();
        }

        BizMenuCode bizMenuCode = null;

        string txtOld = string.Empty;
        /// <summary>
        /// Layout state shared by GetItemAddNum and GetCtrlPoint; iWeight and iHeight are rewritten
        /// on each rebuild, not just set once here.
        /// </summary>
        int iGap = 10;
        int iWeight = 150;
        int iWeightMax = 200;
        int iWeightMin = 100;
        int iHeightMax = 80;
        int iHeightMin = 60;
        int iHeight = 70;

        /// <summary>
        /// Each handler raises this without a null check, so the host must subscribe before any
        /// button, key or load-time click can fire.
        /// </summary>
        public override event Action<ShowWindow, int, string> Button_Click;

        /// <summary>
        ///  取消按钮
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel asks the host to go back to the menu window, passing 0 and an empty string as
            // the other arguments.
            Button_Click(ShowWindow.menu, 0, string.Empty);
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void txtFind_TextChanged(object sender, EventArgs e)
        {
            // Rebuilds the whole grid on each keystroke, using the current text as the filter.
            RestButtonLocation(txtFind.Text);
        }

        private void pnlMore_Load(object sender, EventArgs e)
        {
            // The first build uses the default empty filter.
            RestButtonLocation();
        }

        /// <summary>
        /// 重置控件位置
        /// </summary>
        private void RestButtonLocation(string sWhere = "")
        {
            int iheigtTop = 60;
            // Disposing a child control removes it from its parent's Controls collection, so the
            // loop walks from the last index down to keep the remaining indexes valid.
            for (int j = this.pnlMoreInfo.Controls.Count - 1; j >= 0; j--)
                this.pnlMoreInfo.Controls[j].Dispose();
            this.pnlMoreInfo.Controls.Clear();
            // The filter text is passed with the fixed second argument "10".
            List<sys_menu_code> lstMenu = bizMenuCode.GetModels(sWhere, "10");

            int iRow = 0;
            int iCol = 0;
            // Sets iWeight and iHeight for this panel size and returns how many rows and columns
            // fit.
            GetItemAddNum(out iRow, out iCol);
            // Slots come back in row-major order, and record i is placed at slot i.
            List<PointEx> lstPoint = GetCtrlPoint(iRow, iCol);
            for (int i = 0; i < lstMenu.Count; i++)
            {
                Bntex btn = new Bntex();
                btn.Width = iWeight;
                btn.Height = iHeight;
                // The Name carries code_key, which button_Click switches on; code_no rides along
                // in Tag.
                btn.Name = lstMenu[i].code_key;
                btn.Tag = lstMenu[i].code_no;
                btn.ButtonText = lstMenu[i].code_value+" "+lstMenu[i].code_name;
                btn.BorderColor = Color.Transparent;
                btn.ForeColor = Color.Black;
                btn.Click += new System.EventHandler(button_Click);
                btn.ButtonGotColor = Color.FromArgb(247, 120, 30);
                btn.ButtonLostColor = Color.FromArgb(255, 240, 229);
                // Adds a fixed 60-pixel top offset to every slot, on top of the iGap offset
                // already in the slot.
                btn.Location = new System.Drawing.Point(lstPoint[i].x, iheigtTop + lstPoint[i].y);
                this.pnlMoreInfo.Controls.Add(btn);
            }
            this.pnlMoreInfo.Update();
        }

        /// <summary>
        /// 显示指定的更多菜式窗口
        /// </summary>
        private void button_Click(object snder, EventArgs e)
        {
            // Dispatches on the button Name set from code_key; a key that matches no case does
            // nothing.
            string key = (snder as Bntex).Name;
            bool bResult = false;
            switch (key)
            { 
                case "memo":
                    Button_Click(ShowWindow.wndMemo, 0, string.Empty);
                    break;
                case "discount":
                    // Only "discount" checks authorization first; if AuthOper.Authorized("AA")
                    // returns false, no window is requested.
                    bResult = AuthOper.Authorized("AA");
                    if (!bResult) break;
                    Button_Click(ShowWindow.discount, 0, string.Empty);
                    break;
                case "orderDiscount":
                    Button_Click(ShowWindow.discountorder, 0, string.Empty);
                    break;
                case "free":
                    Button_Click(ShowWindow.wndFree, 0, string.Empty);
                    break;
                case "setup":
                    Button_Click(ShowWindow.wndSetup, 0, string.Empty);
                    break;
                case "queryitem":
                    Button_Click(ShowWindow.wndQueryItem, 0, string.Empty);
                    break;
                case "give":
                    Button_Click(ShowWindow.give, 0, string.Empty);
                    break;
                case "lockscreen":
                    Button_Click(ShowWindow.wndLockScreen, 0, string.Empty);
                    break;
                case "allDel":
                    Button_Click(ShowWindow.allDel, 0, string.Empty);
                    break;
                case "openMgr":
                    Button_Click(ShowWindow.openclose, 0, string.Empty);
                    break;
                case "changeDeal":
                    Button_Click(ShowWindow.iswapdealno, 0, string.Empty);
                    break;
                case "downdata":
                    Button_Click(ShowWindow.down, 0, string.Empty);
                    break;
                case "updata":
                    Button_Click(ShowWindow.up, 0, string.Empty);
                    break;
                case "saleQuery":
                    Button_Click(ShowWindow.wndSaleQuery, 0, string.Empty);
                    break;
                case "saleret":
                    Button_Click(ShowWindow.wndSaleBack, 0, string.Empty);
                    break;
                case "saleman":
                    Button_Click(ShowWindow.slaeman, 0, string.Empty);
                    break;
                case "cashbox":
                    Button_Click(ShowWindow.wndCashBox, 0, string.Empty);
                    break;
                case "dealQuery":
                    Button_Click(ShowWindow.wndDealQuery, 0, string.Empty);
                    break;
                case "tempItemName":
                    Button_Click(ShowWindow.tempName, 0, string.Empty);
                    break;
                case "returnGoods":
                    Button_Click(ShowWindow.returnGoods, 0, string.Empty);
                    break;
                case "newgoods":
                    Button_Click(ShowWindow.newgoods, 0, string.Empty);
                    break;
                case "changefood":
                    Button_Click(ShowWindow.ichangeitemno, 0, string.Empty);
                    break;
                case "stockquery":
                    Button_Click(ShowWindow.wndSearchStock, 0, string.Empty);
                    break;
                default:
                    break;
            }
        }

        private List<PointEx> GetCtrlPoint(int row, int cols)
        {
            List<PointEx> lstPoint = new List<PointEx>();
            int x = 0;      //第几列
            int y = 0;      //第几行
            PointEx Pe;
            // Builds row × cols points. For example, with iGap 10, iWeight 138 and iHeight 62, the
            // first row's x values are 10, 158, 306, and the second row starts at y 82.
            for (int i = 1; i <= row; i++)
            {
                for (int j = 1; j <= cols; j++)
                {
                    Pe = new PointEx(iGap + x, iGap + y, false);
                    x += iWeight + iGap;
                    lstPoint.Add(Pe);
                }
                x = 0;
                y += iHeight + iGap;
            }
            return lstPoint;
        }

        /// <summary>
        /// 按钮尺寸不合适往左边填, 而不是只加宽
        /// </summary>
        private void GetItemAddNum(out int iRow, out int iCols)
        {
            iRow = iCols = 0;
            int iMod = 0;

            // These bounds are reset on each call, but iWeight is not, so each rebuild starts from
            // the width the previous rebuild computed.
            iHeightMin = 120;
            iHeight = 61;
            iWeightMax = 140;
            iHeightMax = 100;
            iWeightMin = 100;
            iHeightMin = 61;

            // 横向按钮间距
            iMod = this.Width % iWeight;
            // The remainder is taken from this control's width, while the column count uses the
            // panel's width. When the remainder is zero, the min/max adjustment below is skipped.
            if (iMod == 0)
            {
                iCols = pnlMoreInfo.Width / iWeight;
                // Shares the width left after one iGap per column. For example, with width 741 and
                // iWeight 150 there are 741/150 = 4 columns, giving (741-40)/4 = 175.
                iWeight = (pnlMoreInfo.Width - iCols * iGap) / iCols;
            }
            else
            {
                iCols = pnlMoreInfo.Width / iWeight;
                iWeight = (pnlMoreInfo.Width - iCols * iGap) / iCols;
                if (iWeight < iWeightMin)
                {
                    iCols = iCols - 1;
                    iWeight = (pnlMoreInfo.Width - iCols * iGap) / iCols;
                }
                else if (iWeight > iWeightMax)
                {
                    // Too wide, so one more column is added. In the example, 175 > 140 gives 5
                    // columns of (741-50)/5 = 138.
                    iCols = iCols + 1;
                    iWeight = (pnlMoreInfo.Width - iCols * iGap) / iCols;
                }
                else
                {
                    iWeight = (pnlMoreInfo.Width - iCols * iGap) / iCols;
                }
            }

            // 纵向按钮间距
            iMod = pnlMoreInfo.Height % iHeight;
            // Rows follow the same scheme. For example, with height 362 and iHeight 61 there are 5
            // rows of (362-50)/5 = 62, which lies inside 61–100, so no row is added or removed.
            if (iMod == 0)
            {
                iRow = pnlMoreInfo.Height / iHeight;
                iHeight = (pnlMoreInfo.Height - iRow * iGap) / iRow;
            }
            else
            {
                iRow = pnlMoreInfo.Height / iHeight;
                iHeight = (pnlMoreInfo.Height - iRow * iGap) / iRow;
                if (iHeight < iHeightMin)
                {
                    iRow = iRow - 1;
                    iHeight = (pnlMoreInfo.Height - iRow * iGap) / iRow;
                }
                else if (iHeight > iHeightMax)
                {
                    iRow = iRow + 1;
                    iHeight = (pnlMoreInfo.Height - iRow * iGap) / iRow;
                }
                else
                {
                    iHeight = (pnlMoreInfo.Height - iRow * iGap) / iRow;
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The button captioned 设置 asks the host for the kitchen window.
            Button_Click(ShowWindow.kitchen, 0, string.Empty);
        }

        private void FrmMoreFood_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape://out
                        // Escape behaves like the cancel button.
                        this.Button_Click(ShowWindow.menu, 0, string.Empty);
                        return;
                }
            }
            catch (Exception err)
            {
                // Any exception raised from the handler is logged instead of propagating out of
                // the key event.
                Log.WriteLog(typeof(FrmMoreFood), err);
            }
        }
    }
}
