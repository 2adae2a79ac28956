/*
 * Builds a grid of menu buttons from the records returned by bizMenuCode.GetModels and turns a
 * click on one of them into a Button_Click notification that names the window the host should
 * show. On load and on every change to txtFind, RestButtonLocation disposes the old buttons,
 * queries records with the typed text as filter, sizes the grid with GetItemAddNum, gets cell
 * positions from GetCtrlPoint and places one button per record. GetItemAddNum and GetCtrlPoint
 * share the iGap, iWeight and iHeight fields, so sizes must be computed before positions and
 * before each button's size is set. Clicks are dispatched on the button's Name, and most cases
 * first pass a permission check through AuthOper.Authorized.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmMoreFood : pnlBaseCtrl
    {
        private MILELOR.Cloud.POS.BLL.BizMenuCode bizMenuCode = null;

        #region 变量

        string txtOld = string.Empty;
        /// <summary>
        /// Spacing used both between cells and between the panel's top-left edge and the first
        /// cell.
        /// </summary>
        int iGap = 10;
        /// <summary>
        /// Cell width. The 150 only seeds the first GetItemAddNum call, which replaces it with the
        /// computed width; later calls start from that width instead. On a 741-wide panel the first
        /// call gives 138, and a second call keeps 138.
        /// </summary>
        int iWeight = 150;
        /// <summary>
        /// GetItemAddNum overwrites these limits and iHeight on every call before reading them, so
        /// none of these initial values takes effect.
        /// </summary>
        int iWeightMax = 200;
        int iWeightMin = 100;

        int iHeightMax = 80;
        int iHeightMin = 60;
        int iHeight = 70;
        #endregion

        public FrmMoreFood()
        {
            InitializeComponent();

            bizMenuCode = new MILELOR.Cloud.POS.BLL.BizMenuCode();
        }

        #region 通知显示窗体
        /// <summary>
        /// Every raise in this class passes a ShowWindow target with 0 and an empty string; what is
        /// shown is left to the subscriber.
        /// </summary>
        public override event Action<ShowWindow, int, string> Button_Click;

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Button_Click(ShowWindow.MENU, 0, string.Empty);
        }
        #endregion

        private void txtFind_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke re-queries the records and rebuilds the whole grid, including its
            // sizing, so the buttons always reflect the current text.
            RestButtonLocation(txtFind.Text);
        }

        #region 加载控件

        private void pnlMore_Load(object sender, EventArgs e)
        {
            // The first display uses an empty filter.
            RestButtonLocation("");
        }
        #endregion

        private void RestButtonLocation(string sWhere = "")
        {
            int iRow = 0;
            int iCols = 0;

            // Disposing a control removes it from its parent's Controls collection, so the loop
            // walks from the end; counting upward would skip every other control as the indices
            // shift.
            for (int c = pnlMoreInfo.Controls.Count - 1; c >= 0; c--)
            {
                pnlMoreInfo.Controls[c].Dispose();
            }
            pnlMoreInfo.Controls.Clear();

            // Records are placed in the order returned, so record i fills grid cell i in row-major
            // order.
            List<sys_menu_code> lst = bizMenuCode.GetModels(sWhere, "10");

            // Must run before GetCtrlPoint and before the Width and Height assignments below,
            // because it rewrites iWeight and iHeight, which both of those read.
            GetItemAddNum(out iRow, out iCols);

            List<PointEx> lstPoint = GetCtrlPoint(iRow, iCols);
            Bntex bnex;
            for (int i = 0; i < lst.Count; i++)
            {
                bnex = new Bntex();
                bnex.Width = iWeight;
                bnex.Height = iHeight;
                // button_Click switches on this Name, so a code_key with no matching case gives a
                // button that does nothing when clicked.
                bnex.Name = lst[i].code_key;
                bnex.Tag = lst[i].code_no;
                bnex.ButtonText = lst[i].code_value + " " + lst[i].code_name;
                bnex.BorderColor = System.Drawing.Color.Transparent;
                bnex.ForeColor = System.Drawing.Color.Black;
                // All grid buttons share one handler, which tells them apart by Name only.
                bnex.Click += new EventHandler(button_Click);
                bnex.ButtonGotColor = System.Drawing.Color.FromArgb(247, 120, 30);
                bnex.ButtonLostColor = System.Drawing.Color.FromArgb(255, 240, 229);

                // Button i takes cell i, so lst.Count must not exceed iRow * iCols or lstPoint[i]
                // throws. Every button is placed exactly at its cell.
                bnex.Location = new System.Drawing.Point(lstPoint[i].x, lstPoint[i].y);
                pnlMoreInfo.Controls.Add(bnex);
            }

            pnlMoreInfo.Update();
        }

        #region 菜单点击
        private void button_Click(Object snder, EventArgs e)
        {
            string strname = ((Bntex)snder).Name;
            bool bRet = false;
            // Names with no case fall through without raising anything.
            switch (strname)
            {
                case "memo":
                    Button_Click(ShowWindow.ITEMMEMO, 0, string.Empty);
                    break;
                case "discount":
                    // When Authorized returns false the method returns before raising
                    // Button_Click, so the host is not notified; the cases below repeat this shape
                    // with their own codes.
                    bRet = AuthOper.Authorized("AA");//权限判断
                    if (!bRet)
                    {
                        return;
                    }
                    Button_Click(ShowWindow.DISCOUNTOR, 0, string.Empty);
                    break;
                case "orderDiscount"://整单折扣
                    bRet = AuthOper.Authorized("A7");//权限判断
                    if (!bRet)
                    {
                        return;
                    }
                    Button_Click(ShowWindow.ORDERPREFORM, 0, string.Empty);
                    break;
                case "free"://免单
                    bRet = AuthOper.Authorized("AP");//权限判断
                    if (!bRet)
                    {
                        return;
                    }
                    Button_Click(ShowWindow.FREEORDER, 0, string.Empty);
                    break;
                case "setup":
                    bRet = AuthOper.Authorized("A4");//权限判断
                    if (!bRet)
                    {
                        return;
                    }
                    Button_Click(ShowWindow.SETUP, 0, string.Empty);
                    break;
                case "queryitem":
                    bRet = AuthOper.Authorized("AH");//权限判断
                    if (!bRet)
                    {
                        return;
                    }
                    Button_Click(ShowWindow.QUERYITEM, 0, string.Empty);
                    break;
                case "give":    //赠菜
                    bRet = AuthOper.Authorized("AE");//权限判断
                    if (!bRet)
                    {
                        return;
                    }
                    Button_Click(ShowWindow.GIVE, 0, string.Empty);
                    break;
                case "lockscreen":    //锁屏
                    Button_Click(ShowWindow.LOCKSCREEN, 0, string.Empty);
                    break;
                case "integralexchange":   //积分兑换
                    // Integral exchange needs a current shift number in SysPara.DealNo; a null,
                    // empty or whitespace value shows a message and stops.
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show("还未当班，不能积分兑换！", "", false);
                        return;
                    }
                    Button_Click(ShowWindow.INTEGRALEXCHANGE, 0, string.Empty);
                    break;
                case "allDel":   //全部删除
                    bRet = AuthOper.Authorized("AG");//权限判断
                    if (!bRet)
                    {
                        return;
                    }
                    Button_Click(ShowWindow.ALLDELETEORDER, 0, string.Empty);
                    break;
                case "openMgr":   //开班管理
                    Button_Click(ShowWindow.OPENDEALMGR, 0, string.Empty);
                    break;
                case "changeDeal":               //交接班
                    bRet = AuthOper.Authorized("A3");//权限判断
                    if (!bRet)
                    {
                        return;
                    }
                    Button_Click(ShowWindow.CHANGEDEAL, 0, string.Empty);
                    break;
                case "downdata":         //下载数据
                    Button_Click(ShowWindow.DOWNDATA, 0, string.Empty);
                    break;
                case "updata":           //上传数据
                    Button_Click(ShowWindow.UPDATA, 0, string.Empty);
                    break;
                case "saleQuery":               //销售查询
                    bRet = AuthOper.Authorized("A5");//权限判断
                    if (!bRet)
                    {
                        return;
                    }
                    Button_Click(ShowWindow.SALEQUERY, 0, string.Empty);
                    break;
                case "saleret":               //销售退货
                    bRet = AuthOper.Authorized("AD");//权限判断
                    if (!bRet)
                    {
                        return;
                    }
                    Button_Click(ShowWindow.SALERET, 0, string.Empty);
                    break;
                case "saleman":               //销售员
                    bRet = AuthOper.Authorized("A8");//权限判断
                    if (!bRet)
                    {
                        return;
                    }
                    Button_Click(ShowWindow.SALEMAN, 0, string.Empty);
                    break;
                case "cashbox":               //钱箱
                    bRet = AuthOper.Authorized("AB");//权限判断
                    if (!bRet)
                    {
                        return;
                    }
                    Button_Click(ShowWindow.CASHBOX, 0, string.Empty);
                    break;
                case "dealQuery":
                    bRet = AuthOper.Authorized("AQ");//权限判断
                    if (!bRet)
                    {
                        return;
                    }
                    Button_Click(ShowWindow.QUERYDEAL, 0, string.Empty);
                    break;
                case "tempItemName":
                    Button_Click(ShowWindow.PreStoreOrder, 0, string.Empty);
                    break;
                case "dealDown":
                    Button_Click(ShowWindow.SUMDOWN, 0, string.Empty);
                    break;
            }
        }

        #endregion


        #region 获取显示的坐标点

        /// <summary>
        /// Returns row*cols positions in row-major order. Cell (i, j) sits at x = iGap +
        /// (j-1)*(iWeight+iGap) and y = iGap + (i-1)*(iHeight+iGap). With 5 columns of 138, the x
        /// values are 10, 158, 306, 454 and 602, and the last cell ends at 740.
        /// </summary>
        private List<PointEx> GetCtrlPoint(int row, int cols)
        {
            List<PointEx> lstPoint = new List<PointEx>();
            int iWidth = 0;
            // This local shadows the field, which is why the row step below reads this.iHeight.
            int iHeight = 0;
            PointEx point;
            for (int i = 1; i <= row; i++)
            {
                for (int j = 1; j <= cols; j++)
                {
                    point = new PointEx(iGap + iWidth, iGap + iHeight, false);
                    iWidth += this.iWeight + iGap;
                    lstPoint.Add(point);
                }
                // Each new row restarts at the left edge.
                iWidth = 0;
                iHeight += this.iHeight + iGap;
            }
            return lstPoint;
        }

        /// <summary>
        /// Chooses a column count and a row count, then stretches the cell width and height so that
        /// those cells plus one gap each fill the panel. A count is adjusted by one step when the
        /// stretched size falls outside the min/max limits.
        /// </summary>
        private void GetItemAddNum(out int iRow, out int iCols)
        {
            iRow = iCols = 0;
            int iCount = 0;
            #region ver3.98 修改适应放大缩小的情况下 的默认值 
            // iHeightMin is set twice, and the later value of 61 is the one in force.
            iHeightMin = 120;
            iHeight = 61;
            iWeightMax = 140;
            iHeightMax = 100;
            iWeightMin = 100;
            iHeightMin = 61;
            #endregion

            //计算横向
            iCount = this.Width % iWeight;
            if (iCount == 0) //正好显示整数个 
            {
                iCols = pnlMoreInfo.Width / iWeight;//列数
                // The panel must be at least one cell wide, because a column count of 0 makes this
                // division throw.
                iWeight = (pnlMoreInfo.Width - iCols * iGap) / iCols;
            }
            else    //补间距
            {
                iCols = pnlMoreInfo.Width / iWeight;//列数

                iWeight = (pnlMoreInfo.Width - iCols * iGap) / iCols;
                //如果宽度超出上下限，调整个数
                if (iWeight < iWeightMin)
                {
                    iCols = iCols - 1;
                    iWeight = (pnlMoreInfo.Width - iCols * iGap) / iCols;
                }
                else if (iWeight > iWeightMax)
                {
                    iCols = iCols + 1;
                    iWeight = (pnlMoreInfo.Width - iCols * iGap) / iCols;
                }
                else
                {
                    iWeight = (pnlMoreInfo.Width - iCols * iGap) / iCols;
                }
            }
            //计算高度
            iCount = pnlMoreInfo.Height % iHeight;
            if (iCount == 0) //正好显示整数个 
            {
                iRow = pnlMoreInfo.Height / iHeight;
                iHeight = (pnlMoreInfo.Height - iRow * iGap) / iRow;
            }
            else    //补间距
            {
                iRow = pnlMoreInfo.Height / iHeight;
                iHeight = (pnlMoreInfo.Height - iRow * iGap) / iRow;

                //如果高度超出上下限，调整个数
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
        #endregion

        /// <summary>
        /// The 设置 button asks the host for SETLIST, just as Cancel asks for MENU.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Button_Click(ShowWindow.SETLIST, 0, string.Empty);
        }

    }
}
