/*
 * Loads, edits and lays out the POS system menu. Each maintenance method stamps a bizType on a
 * sys_menuCodeParam. In cloud mode it then calls the local BizSysMenuCode; otherwise it posts the
 * param to the remote service through one proxy endpoint, and any exception becomes a failed
 * result. Two layout schemes share the class. BindDefaultMenu(PanelEx) sizes a grid from the panel
 * and adds BtnStateEx buttons. InitSysMenu and InitMoreMenu instead create hidden UserMenu
 * placeholders, which BindSysMenu, BindMoreMenu and the Panel overload of BindDefaultMenu later
 * fill and show. Clicks on the created UserMenu controls surface through the MenuClick and
 * MenuMouseDownClick events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using System.Windows.Forms;
using System.Drawing;
using MILELOR.Utility;
using MILELOR.Food.Model.Static;

namespace MILELOR.Food.POS.BLL
{
    public class BizSysMenu
    {
        #region 主页菜单定义
        /// <summary>
        /// Local data layer used for every call made in cloud mode; non-cloud calls go through
        /// SrvProxy instead.
        /// </summary>
        BizSysMenuCode bizSysMenuCode = new BizSysMenuCode();

        /// <summary>
        /// Holds the last BtnStateEx created by SetSysMenu; each new button replaces the reference
        /// after the previous one has been added to the panel.
        /// </summary>
        BtnStateEx paenEx = null;
        /// <summary>
        /// Pixel gap placed between and around grid cells by GetItemAddNum and GetCtrlPoint.
        /// </summary>
        int itemGap = 5;
        /// <summary>
        /// Cell size and its bounds. GetItemAddNum resets all six of these to its own starting
        /// values on every call, so these initial values never reach the layout; GetCtrlPoint and
        /// SetSysMenu then read the width and height it computed.
        /// </summary>
        int iItemWeight = 180;
        int iItemWeightMax = 250;
        int iItemWeightMin = 100;
        int iItemHeightMax = 128;
        int iItemHeightMin = 64;
        int iItemHeight = 80;
        #endregion


        #region 菜单维护
        /// <summary>
        /// Lists menu entries. A branch_no of "0000" queries with softid 0, and any other branch
        /// uses the terminal's SysParam.softId. In cloud mode the local BizSysMenuCode pages the
        /// list; otherwise the request goes to the remote service.
        /// </summary>
        public PageQueryResult<sys_menuCodeParam> GetSysMenu(sys_menuCodeParam param)
        {
            PageQueryResult<sys_menuCodeParam> result = new PageQueryResult<sys_menuCodeParam>();

            string errMsg = string.Empty;
            string xmlString = string.Empty;
            try
            {
                param.bizType = BizType.sys_menu;
                param.softid = 0;
                if (param.branch_no != "0000")
                {
                    param.softid = SysParam.softId;
                }
                if (SysParam.IsCloudModel)
                {
                    result = this.bizSysMenuCode.GetPageLst(param);
                }
                else
                {
                    // Every non-cloud call in this class posts to the same
                    // pubSyncParamsSrvTempCode_Insert endpoint; the bizType set on param is what
                    // tells the service which operation to run.
                    result = SrvProxy.PosProxy.WebRequestQuery<sys_menuCodeParam>(pubQueryModel.pubSyncParamsSrvTempCode_Insert, param);
                }
            }
            catch (Exception ex)
            {
                // An exception from either path becomes a failed result carrying the exception
                // message instead of propagating to the caller.
                result.bResult = false;
                result.errMsg = ex.Message;
            }

            return result;
        }
        /// <summary>
        /// Saves changes to a menu entry with bizType save. In cloud mode the caller's softid and
        /// branch_no are overwritten with this terminal's values; on the remote path they are sent
        /// as the caller set them. The delete, move and add methods below follow the same shape.
        /// </summary>
        public BizResult UpdateSysMenu(sys_menuCodeParam param)
        {
            BizResult result = new BizResult();

            try
            {
                param.bizType = BizType.save;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_no = SysParam.BranchNo;


                    result = this.bizSysMenuCode.Update(param);
                }
                else
                {
                    result = SrvProxy.PosProxy.WebRequest<BizResult>(pubQueryModel.pubSyncParamsSrvTempCode_Insert, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }

            return result;
        }
        /// <summary>
        /// Runs the sys_menu_del operation; softid and branch handling and error handling match
        /// UpdateSysMenu.
        /// </summary>
        public BizResult DelSysMenu(sys_menuCodeParam param)
        {
            BizResult result = new BizResult();

            try
            {
                param.bizType = BizType.sys_menu_del;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_no = SysParam.BranchNo;
                    result = this.bizSysMenuCode.Delete(param);
                }
                else
                {
                    result = SrvProxy.PosProxy.WebRequest<BizResult>(pubQueryModel.pubSyncParamsSrvTempCode_Insert, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }

            return result;
        }
        /// <summary>
        /// Runs the sys_menu_pre operation through SetPreMenu in cloud mode or the service
        /// otherwise, with the same stamping and error handling as UpdateSysMenu.
        /// </summary>
        public BizResult SetPreSysMenu(sys_menuCodeParam param)
        {
            BizResult result = new BizResult();

            try
            {
                param.bizType = BizType.sys_menu_pre;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_no = SysParam.BranchNo;
                    result = this.bizSysMenuCode.SetPreMenu(param);
                }
                else
                {
                    result = SrvProxy.PosProxy.WebRequest<BizResult>(pubQueryModel.pubSyncParamsSrvTempCode_Insert, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }

            return result;
        }
        /// <summary>
        /// Counterpart of SetPreSysMenu for the sys_menu_down operation through SetDownMenu.
        /// </summary>
        public BizResult SetDownSysMenu(sys_menuCodeParam param)
        {
            BizResult result = new BizResult();

            try
            {
                param.bizType = BizType.sys_menu_down;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_no = SysParam.BranchNo;
                    result = this.bizSysMenuCode.SetDownMenu(param);
                }
                else
                {
                    result = SrvProxy.PosProxy.WebRequest<BizResult>(pubQueryModel.pubSyncParamsSrvTempCode_Insert, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }

            return result;
        }
        /// <summary>
        /// Inserts with bizType add. BindDefaultMenu(Panel) also uses it to save a whole list
        /// passed in paramLst.
        /// </summary>
        public BizResult AddSysMenu(sys_menuCodeParam param)
        {
            BizResult result = new BizResult();

            try
            {
                param.bizType = BizType.add;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_no = SysParam.BranchNo;
                    result = this.bizSysMenuCode.Insert(param);
                }
                else
                {
                    result = SrvProxy.PosProxy.WebRequest<BizResult>(pubQueryModel.pubSyncParamsSrvTempCode_Insert, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Unlike the other cloud calls, this passes softid, branch_no, jh_no, code_type and
        /// menu_type separately to GetSysMenuSort, so other fields on param play no part on that
        /// path; the remote path still sends the whole param.
        /// </summary>
        public BizResult GetSysMenuSort(sys_menuCodeParam param)
        {
            BizResult result = new BizResult();

            try
            {
                param.bizType = BizType.sys_menu_sort;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_no = SysParam.BranchNo;
                    result = this.bizSysMenuCode.GetSysMenuSort(param.softid, param.branch_no, param.jh_no,param.code_type, param.menu_type);
                }
                else
                {
                    result = SrvProxy.PosProxy.WebRequest<BizResult>(pubQueryModel.pubSyncParamsSrvTempCode_Insert, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }

            return result;
        }
        #endregion

        #region 默认主界面菜单绑定
        /// <summary>
        /// Raised by DoMenuClick with the original sender, so handlers can read the clicked
        /// control.
        /// </summary>
        public event Action<object, EventArgs> SysMenu_Click;
        void DoMenuClick(object sender, EventArgs e)
        {
            // With no subscribers the click is dropped without error.
            if (SysMenu_Click != null)
            {
                SysMenu_Click(sender, e);
            }
        }
        /// <summary>
        /// 系统默认菜单按钮的填充
        /// </summary>
        /// <param name="pnlMenu">放置按钮的容器</param>
        /// <param name="param">参数</param>
        public void BindDefaultMenu(PanelEx pnlMenu, sys_menuCodeParam param)
        {
            // Fetches the default menu and lays it out as BtnStateEx buttons. Because the method
            // returns nothing and result is local, failures only reach the log.
            PageQueryResult<sys_menuCodeParam> result = new PageQueryResult<sys_menuCodeParam>();

            string errMsg = string.Empty;
            string xmlString = string.Empty;
            try
            {
                param.bizType = BizType.sys_menu;
                if (SysParam.IsCloudModel)
                {
                    // Only the cloud path forces softid 0; the remote path sends the softid the
                    // caller set.
                    param.softid = 0;
                    result = this.bizSysMenuCode.GetPageLst(param);
                }
                else
                {
                    result = SrvProxy.PosProxy.WebRequestQuery<sys_menuCodeParam>(pubQueryModel.pubSyncParamsSrvTempCode_Insert, param);
                }
                // A missing list is turned into an exception carrying the query's own errMsg, so
                // it is logged by the catch below instead of reaching SetSysMenu.
                if (result.LstResult == null)
                    throw new InvalidOperationException(result.errMsg);
                // Unless StaticModel.IsZDVisible is set, entries whose code_name contains the
                // marker text are dropped before layout.
                if (!StaticModel.IsZDVisible)
                    result.LstResult = result.LstResult.FindAll(p => p.code_name.Contains("智鼎") == false);
                this.SetSysMenu(pnlMenu, result.LstResult);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysMenu), ex);
            }
        }

        /// <summary>
        /// Returns the default menu list without touching any control, with softid and branch_no
        /// sent as the caller set them. The list starts empty, so on an exception the caller gets
        /// an empty list and the error goes to the log.
        /// </summary>
        public List<sys_menuCodeParam> LoadDefaultMenu(sys_menuCodeParam param)
        {
            List<sys_menuCodeParam> lst = new List<sys_menuCodeParam>();

            PageQueryResult<sys_menuCodeParam> result = new PageQueryResult<sys_menuCodeParam>();

            try
            {
                param.bizType = BizType.sys_menu;
                if (SysParam.IsCloudModel)
                {
                    result = this.bizSysMenuCode.GetPageLst(param);
                }
                else
                {
                    result = SrvProxy.PosProxy.WebRequestQuery<sys_menuCodeParam>(pubQueryModel.pubSyncParamsSrvTempCode_Insert, param);
                }
                if (result != null)
                {
                    lst = result.LstResult;
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysMenu), ex);
            }

            return lst;

        }

        /// <summary>
        /// 主菜单添加控件
        /// </summary>
        /// <param name="pnlMenu"></param>
        /// <param name="items"></param>
        void SetSysMenu(PanelEx pnlMenu, List<sys_menuCodeParam> items)
        {
            int iRow = 0;
            int iCols = 0;
            int iTopCount = 0;
            try
            {
                // GetItemAddNum must run first: it sets the iItemWeight and iItemHeight fields
                // that GetCtrlPoint and the button Size below read.
                GetItemAddNum(pnlMenu, out iRow, out iCols);
                // One point per grid cell, in row-major order.
                List<PointEx> lstCtrPoints = this.GetCtrlPoint(iRow, iCols);
                // Items take cells in list order. Once items outnumber the iRow*iCols cells, the
                // point lookup throws and the empty catch ends the loop, so the remaining items
                // are not placed.
                foreach (sys_menuCodeParam menuCode in items)
                {
                    // Name and menuCode both carry code_no, while Tag carries code_name.
                    paenEx = new BtnStateEx()
                    {
                        LostForeColor = Color.FromArgb(55, 54, 54),
                        GotForeColor = Color.FromArgb(255, 255, 255),
                        BorderType = DockStyle.None,
                        Tag = menuCode.code_name,
                        Name = menuCode.code_no,
                        menuCode = menuCode.code_no,
                        menuKey = menuCode.code_key,
                        menuType = menuCode.code_type,
                        menuGrant = menuCode.code_grant,
                        ButtonText = string.Format("{0}", menuCode.code_name),
                        Size = new Size(iItemWeight, iItemHeight),
                        ButtonGotColor = Color.FromArgb(248, 123, 54),
                        ButtonLostColor = Color.FromArgb(236, 240, 241),
                        BorderColor = Color.Transparent,
                        Location = new Point(lstCtrPoints[iTopCount].x, lstCtrPoints[iTopCount].y)
                    };
                    pnlMenu.Controls.Add(paenEx);
                    iTopCount++;
                }
            }
            catch (Exception)
            {


            }

        }


        /// <summary>
        /// 获取控件可放置的行及分列
        /// </summary>
        /// <param name="pnlMenu"></param>
        /// <param name="iRow"></param>
        /// <param name="iCols"></param>
        void GetItemAddNum(PanelEx pnlMenu, out int iRow, out int iCols)
        {
            iRow = iCols = 0;
            int iMod = 0;
            // Starting sizes are reset on each call so that a repeated layout does not build on
            // the previous call's results: cells start at 100x80, with widths bounded to 100–150
            // and heights to 60–80.
            iItemWeight = 100;
            iItemHeight = 80;
            iItemWeightMax = 150;
            iItemHeightMax = 80;
            iItemWeightMin = 100;
            iItemHeightMin = 60;
            // Five pixels of the width are held back before dividing. Example width 1005: 1000 %
            // 100 == 0, giving 10 columns of (1000 - 10*5)/10 = 95 pixels.
            iMod = (pnlMenu.Width - 5) % iItemWeight;
            if (iMod == 0)
            {
                iCols = (pnlMenu.Width - 5) / iItemWeight;
                iItemWeight = (pnlMenu.Width - 5 - iCols * itemGap) / iCols;
            }
            else
            {
                // Example width 810: 805 / 100 gives 8 columns of (805 - 40)/8 = 95, below 100, so
                // the next step drops to 7 columns of (805 - 35)/7 = 110.
                iCols = (pnlMenu.Width - 5) / iItemWeight;
                iItemWeight = (pnlMenu.Width - 5 - iCols * itemGap) / iCols;
                // If the computed width falls below the minimum and more than one column remains,
                // one column is dropped and the width is recomputed.
                if (iItemWeight < iItemWeightMin && iCols > 1)
                {
                    iCols = iCols - 1;
                    iItemWeight = (pnlMenu.Width - 5 - iCols * itemGap) / iCols;
                }
                else if (iItemWeight > iItemWeightMax)
                {
                    // Reached when columns would be wider than 150: one more column is added and
                    // the width is recomputed once, with no further check.
                    iCols = iCols + 1;
                    iItemWeight = (pnlMenu.Width - 5 - iCols * itemGap) / iCols;
                }
                else
                {
                    // Within bounds the same formula keeps the width. Example width 856: 8 columns
                    // of (851 - 40)/8 = 101.
                    iItemWeight = (pnlMenu.Width - 5 - iCols * itemGap) / iCols;
                }
            }
            // Rows divide the full height, without the 5-pixel reserve used for width. Example
            // height 400: 400 % 80 == 0, giving 5 rows of (400 - 25)/5 = 75.
            iMod = pnlMenu.Height % iItemHeight;
            if (iMod == 0)
            {
                iRow = pnlMenu.Height / iItemHeight;
                iItemHeight = (pnlMenu.Height - iRow * itemGap) / iRow;
            }
            else
            {
                iRow = (pnlMenu.Height) / iItemHeight;
                iItemHeight = (pnlMenu.Height - iRow * itemGap) / iRow;
                // Example height 500: 6 rows of (500 - 30)/6 = 78, inside 60–80, so the last
                // branch keeps 78.
                if (iItemHeight < iItemHeightMin)
                {
                    // Rows too short: one row fewer, and the height is recomputed once.
                    iRow = iRow - 1;
                    iItemHeight = (pnlMenu.Height - iRow * itemGap) / iRow;
                }
                else if (iItemHeight > iItemHeightMax)
                {
                    // Example height 130: 1 row of 125 is above 80, so this becomes 2 rows of (130
                    // - 10)/2 = 60.
                    iRow = iRow + 1;
                    iItemHeight = (pnlMenu.Height - iRow * itemGap) / iRow;
                }
                else
                {
                    iItemHeight = (pnlMenu.Height - iRow * itemGap) / iRow;
                }
            }
        }

        /// <summary>
        /// 获取菜单元素的放置坐标
        /// </summary>
        /// <param name="row"></param>
        /// <param name="cols"></param>
        /// <returns></returns>
        List<PointEx> GetCtrlPoint(int row, int cols)
        {
            // Builds points for row-by-col cells in row-major order, using the iItemWeight and
            // iItemHeight left by GetItemAddNum. Each cell sits itemGap in from its slot. Example:
            // gap 5 and cells of 101x78 give (5,5), (111,5), then (5,88), (111,88).
            List<PointEx> lstPoint = new List<PointEx>();
            int x1 = 0;
            int y1 = 0;
            PointEx point;
            for (int i = 1; i <= row; i++)
            {
                for (int j = 1; j <= cols; j++)
                {
                    point = new PointEx(this.itemGap + x1, this.itemGap + y1, false);
                    x1 = x1 + iItemWeight + itemGap;
                    lstPoint.Add(point);
                }
                // Resets x to the left edge and moves y down one cell height plus gap for the next
                // row.
                x1 = 0;
                y1 = y1 + iItemHeight + itemGap;
            }
            return lstPoint;
        }
        #endregion


        #region 主页菜单绑定处理


        /// <summary>
        /// Builds the side menu column: ten rows, one column, 2-pixel gaps. Every point but the
        /// last gets a hidden small UserMenu placeholder for BindMenu to fill; the last holds the
        /// visible More entry with hot key [0]. Example: panel height 502 gives tiles (500)/10 - 2
        /// = 48 high.
        /// </summary>
        public void InitSysMenu(Panel panel)
        {
            int itemGap1 = 2;
            int rows = 10;
            int col = 1;
            int iLeftMenuWidth = panel.Width;
            int iLeftMenuHeight = (panel.Height - itemGap1) / rows - itemGap1;

            BizControlEx bizBtn = new BizControlEx(itemGap1, iLeftMenuHeight, iLeftMenuWidth);

            List<PointEx> lst = bizBtn.GetCtrlPoint(panel.Width, panel.Height, rows, col);
            for (int i = 0; i < lst.Count - 1; i++)
            {
                UserMenu menu = new UserMenu(UserMenu.MenuStyle.SMALL);
                menu.Visible = false;
                // Each tile is rightSpan pixels narrower than the panel.
                menu.Width = iLeftMenuWidth - rightSpan;
                menu.Height = iLeftMenuHeight;
                menu.Location = new System.Drawing.Point(lst[i].x, lst[i].y);
                menu.BackColor = Color.FromArgb(245, 245, 245);
                menu.BorderColor = Color.FromArgb(151, 151, 151);
                menu.IsBorder = true;
                // Placeholders report MouseDown through MenuMouseDownClick, while the More tile
                // reports Click through MenuClick.
                menu.MouseDown += new MouseEventHandler(menu_MouseDownClick);
                panel.Controls.Add(menu);
            }
            UserMenu menuShow = new UserMenu();
            menuShow.Visible = true;
            menuShow.Width = iLeftMenuWidth - rightSpan;
            menuShow.Height = iLeftMenuHeight;
            menuShow.menuHotKey = "[0]";
            menuShow.menuKey = "More";
            menuShow.menuName = "更多";
            menuShow.Location = new System.Drawing.Point(lst[lst.Count - 1].x, lst[lst.Count - 1].y);
            menuShow.BackColor = Color.FromArgb(245, 245, 245);
            menuShow.BorderColor = Color.FromArgb(151, 151, 151);
            menuShow.IsBorder = true;
            menuShow.Click += new EventHandler(menu_Click);
            panel.Controls.Add(menuShow);
        }
        /// <summary>
        /// Width trimmed from the right of each InitSysMenu tile.
        /// </summary>
        int rightSpan = 4;

        /// <summary>
        /// Builds a 5x5 grid with 5-pixel gaps. Example: a 505x505 panel gives cells (500)/5 - 5 =
        /// 95 pixels square. All points but the last get hidden placeholders; the last becomes the
        /// AddMenu "＋" tile with its own colours and a 20-point bold font.
        /// </summary>
        public void InitMoreMenu(Panel panel)
        {
            int itemGap1 = 5;
            int rows = 5;
            int col = 5;
            int iLeftMenuWidth = (panel.Width - itemGap1) / col - itemGap1;
            int iLeftMenuHeight = (panel.Height - itemGap1) / rows - itemGap1;

            BizControlEx bizBtn = new BizControlEx(itemGap1, iLeftMenuHeight, iLeftMenuWidth);

            List<PointEx> lst = bizBtn.GetCtrlPoint(panel.Width, panel.Height, rows, col);
            for (int i = 0; i < lst.Count - 1; i++)
            {
                UserMenu menu = new UserMenu(UserMenu.MenuStyle.SMALL);
                menu.Visible = false;
                menu.Width = iLeftMenuWidth;
                menu.Height = iLeftMenuHeight;
                menu.Location = new System.Drawing.Point(lst[i].x, lst[i].y);
                menu.BackColor = Color.FromArgb(245, 245, 245);
                menu.MouseDown += new MouseEventHandler(menu_MouseDownClick);
                panel.Controls.Add(menu);
            }
            UserMenu menuShow = new UserMenu();
            menuShow.Visible = true;
            menuShow.Width = iLeftMenuWidth;
            menuShow.Height = iLeftMenuHeight;
            menuShow.menuHotKey = "";
            menuShow.menuKey = "AddMenu";
            menuShow.menuName = "＋";
            menuShow.Location = new System.Drawing.Point(lst[lst.Count - 1].x, lst[lst.Count - 1].y);
            menuShow.BackColor = Color.FromArgb(245, 245, 245);
            menuShow.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            menuShow.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            menuShow.NameBak = Color.White;
            menuShow.GotFont = menuShow.LostFont = new System.Drawing.Font("微软雅黑", 20, FontStyle.Bold);
            menuShow.Click += new EventHandler(menu_Click);
            panel.Controls.Add(menuShow);
        }
        /// <summary>
        /// Forwarded from a placeholder's MouseDown; the sender is that UserMenu.
        /// </summary>
        public event Action<object, MouseEventArgs> MenuMouseDownClick;
        void menu_MouseDownClick(object sender, MouseEventArgs e)
        {
            if (MenuMouseDownClick != null)
            {
                MenuMouseDownClick(sender, e);
            }
        }
        /// <summary>
        /// Forwarded from the Click of the More or AddMenu tile.
        /// </summary>
        public event Action<object, EventArgs> MenuClick;
        void menu_Click(object sender, EventArgs e)
        {
            if (MenuClick != null)
            {
                MenuClick(sender, e);
            }
        }
        /// <summary>
        /// Rebuilds the side menu for the current screen. ClearMenu first hides earlier entries,
        /// then two queries share one param. With more_flag "1", results fill and show placeholders
        /// and register hot keys; with more_flag "0", they only register hot keys. ShortcutKeyList
        /// keeps the first hot key seen for each code_key, across both queries.
        /// </summary>
        public void BindSysMenu(Panel panel, MainShowStatus showStatus, ref Dictionary<string, string> ShortcutKeyList)
        {
            PageQueryResult<sys_menuCodeParam> result = null;
            try
            {
                this.ClearMenu(panel);
                sys_menuCodeParam param = new sys_menuCodeParam();
                param.bizType = BizType.sys_menu;
                param.softid = SysParam.softId;
                param.branch_no = SysParam.BranchNo;
                param.jh_no = SysParam.Jh;
                param.more_flag = "1";
                // code_type by screen: sales and any unlisted state use "10", order and catering
                // "20", hang "30".
                switch (showStatus)
                {
                    case MainShowStatus.SalesPanel://2016.01.15增加一个销售的菜单
                        param.code_type = "10";
                        break;
                    case MainShowStatus.OrderPanel:
                    case MainShowStatus.CateringPanel:
                        param.code_type = "20";
                        break;
                    case MainShowStatus.HangPanel:
                        param.code_type = "30";
                        break;
                    default:
                        param.code_type = "10";
                        break;
                }
                // menu_type by trade: Retail and unlisted trades use "01", Restaurant "02",
                // BeautySalon "03", OCS "04".
                switch (SysParam.Trade)
                {
                    case PosTrade.Retail:
                        param.menu_type = "01";
                        break;
                    case PosTrade.Restaurant:
                        param.menu_type = "02";
                        break;
                    case PosTrade.BeautySalon:
                        param.menu_type = "03";
                        break;
                    case PosTrade.OCS:
                        param.menu_type = "04";
                        break;
                    default:
                        param.menu_type = "01";
                        break;
                }
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_no = SysParam.BranchNo;
                    result = this.bizSysMenuCode.GetDefaultPageLst(param);
                }
                else
                {
                    result = SrvProxy.PosProxy.WebRequestQuery<sys_menuCodeParam>(pubQueryModel.pubSyncParamsSrvTempCode_Insert, param);
                }
                // Entries are registered and bound only when iPageSize is positive.
                if (result.iPageSize > 0)
                {
                    //添加智鼎的处理
                    if (!StaticModel.IsZDVisible)
                        result.LstResult = result.LstResult.FindAll(p => p.code_name.Contains("智鼎") == false);
                    for (int i = 0; i < result.LstResult.Count; i++)
                    {
                        if (ShortcutKeyList.ContainsKey(result.LstResult[i].code_key))
                        {
                        }
                        else
                            ShortcutKeyList.Add(result.LstResult[i].code_key, result.LstResult[i].code_hotkey);
                    }
                    // The dictionary holds the raw code_hotkey, while BindMenu adds display
                    // brackets to the hot key shown on each control.
                    this.BindMenu(panel, result.LstResult);
                }

                // The second query reuses param with only more_flag changed, so its entries get
                // shortcuts without being shown on the panel.
                param.more_flag = "0";
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_no = SysParam.BranchNo;
                    result = this.bizSysMenuCode.GetDefaultPageLst(param);
                }
                else
                {
                    result = SrvProxy.PosProxy.WebRequestQuery<sys_menuCodeParam>(pubQueryModel.pubSyncParamsSrvTempCode_Insert, param);
                }
                if (result.iPageSize > 0)
                {
                    for (int i = 0; i < result.LstResult.Count; i++)
                    {
                        if (ShortcutKeyList.ContainsKey(result.LstResult[i].code_key))
                        {
                        }
                        else
                            ShortcutKeyList.Add(result.LstResult[i].code_key, result.LstResult[i].code_hotkey);
                    }

                }


            }
            catch (Exception ex)
            {
                // Hot keys added before a failure stay in ShortcutKeyList; the error is only
                // logged.
                Log.WriteLog(typeof(BizDesk), ex);
            }
        }
        /// <summary>
        /// 系统默认菜单按钮的填充
        /// </summary>
        /// <param name="pnlMenu">放置按钮的容器</param>
        /// <param name="param">参数</param>
        public void BindDefaultMenu(Panel pnlMenu, sys_menuCodeParam param)
        {
            // Binds the fetched list into the existing placeholders without calling ClearMenu
            // first, then saves the same list back through AddSysMenu.
            PageQueryResult<sys_menuCodeParam> result = new PageQueryResult<sys_menuCodeParam>();

            string errMsg = string.Empty;
            string xmlString = string.Empty;
            try
            {
                param.bizType = BizType.sys_menu;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_no = SysParam.BranchNo;
                    result = this.bizSysMenuCode.GetPageLst(param);
                }
                else
                {
                    result = SrvProxy.PosProxy.WebRequestQuery<sys_menuCodeParam>(pubQueryModel.pubSyncParamsSrvTempCode_Insert, param);
                }
                //添加智鼎的处理
                if (!StaticModel.IsZDVisible)
                    result.LstResult = result.LstResult.FindAll(p => p.code_name.Contains("智鼎") == false);
                BindMenu(pnlMenu, result.LstResult);
                // Each entry is stamped with this terminal's softid, branch_no and jh_no before
                // saving.
                foreach (sys_menuCodeParam param1 in result.LstResult)
                {
                    param1.softid = SysParam.softId;
                    param1.branch_no = SysParam.BranchNo;
                    param1.jh_no = SysParam.Jh;
                }
                // A fresh param carries the whole list in paramLst, and the result of AddSysMenu
                // is not read.
                param = new sys_menuCodeParam();
                param.paramLst = result.LstResult;
                this.AddSysMenu(param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysMenu), ex);
            }
        }
        public void BindMoreMenu(Panel panel, sys_menuCodeParam param)
        {
            PageQueryResult<sys_menuCodeParam> result = null;
            try
            {
                // Hides earlier entries, queries with the caller's param, and binds only when
                // iPageSize is positive; errors are logged.
                this.ClearMenu(panel);
                param.bizType = BizType.sys_menu;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_no = SysParam.BranchNo;
                    result = this.bizSysMenuCode.GetPageLst(param);
                }
                else
                {
                    result = SrvProxy.PosProxy.WebRequestQuery<sys_menuCodeParam>(pubQueryModel.pubSyncParamsSrvTempCode_Insert, param);
                }
                //添加智鼎的处理
                if (!StaticModel.IsZDVisible)
                    result.LstResult = result.LstResult.FindAll(p => p.code_name.Contains("智鼎") == false);
                if (result.iPageSize > 0)
                    this.BindMenu(panel, result.LstResult);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysMenu), ex);
            }
        }

        /// <summary>
        /// Hides every UserMenu whose menuKey names a ShowWindow value other than AddMenu or
        /// MainMenu; those two are made visible, and menus with a blank key are left as they are.
        /// Enum.Parse is case-sensitive and throws for a key that is not a ShowWindow name, which
        /// ends the pass and leaves later menus unchanged.
        /// </summary>
        void ClearMenu(Panel panel)
        {
            try
            {
                List<UserMenu> lstMenu = this.GetUserMenuLst(panel);
                foreach (var item in lstMenu)
                {
                    if (string.IsNullOrWhiteSpace(item.menuKey) == false)
                    {
                        ShowWindow sw = (ShowWindow)Enum.Parse(typeof(ShowWindow), item.menuKey);
                        if (sw == ShowWindow.AddMenu || sw == ShowWindow.MainMenu)
                        {
                            item.Visible = true;
                        }
                        else
                        {
                            item.Visible = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysMenu), ex);
            }
        }

        /// <summary>
        /// Collects UserMenu controls in Controls order. Any other child counts as a wrapper: only
        /// the UserMenu children of its first child control are taken, one level deep, so each such
        /// child needs at least one child control.
        /// </summary>
        List<UserMenu> GetUserMenuLst(Panel pnlMenu)
        {
            List<UserMenu> lstMenu = new List<UserMenu>();
            foreach (Control ctrl in pnlMenu.Controls)
            {
                if (ctrl is UserMenu)
                {
                    lstMenu.Add((UserMenu)ctrl);
                }
                else
                {
                    foreach (Control itemMenu in ctrl.Controls[0].Controls)
                    {
                        if (itemMenu is UserMenu)
                        {
                            lstMenu.Add((UserMenu)itemMenu);
                        }
                    }
                }
            }
            return lstMenu;
        }

        /// <summary>
        /// Pairs menus with entries in GetUserMenuLst order and stops when the entries run out.
        /// Menus past the end keep their current state, and entries past the last menu are ignored.
        /// On panels built by InitSysMenu or InitMoreMenu, the placeholders come before the More or
        /// ＋ tile in that order.
        /// </summary>
        void BindMenu(Panel panel, List<sys_menuCodeParam> queryLst)
        {
            int i = 0;
            List<UserMenu> lstMenu = this.GetUserMenuLst(panel);
            foreach (UserMenu item in lstMenu)
            {
                if (i >= queryLst.Count)
                {
                    break;
                }
                item.Visible = true;
                item.menuCode = queryLst[i].code_no;
                item.menuKey = queryLst[i].code_key;
                item.codeType = queryLst[i].code_type;
                item.menuType = queryLst[i].menu_type;
                item.menuModel = queryLst[i].code_model;
                item.menuValue = Utils.ToIntEx(queryLst[i].code_value);
                item.menuName = queryLst[i].code_name;
                item.menuCodeGrant = queryLst[i].code_grant;
                string hotKey = queryLst[i].code_hotkey;
                // Only the first entry's hot key is shown with Ctrl: code_hotkey "1" and then "2"
                // display as "[Ctrl+1]" and "[2]".
                if (i == 0)
                {
                    hotKey = "[Ctrl+" + hotKey + "]";
                }
                else
                {
                    hotKey = "[" + hotKey + "]";
                }
                item.menuHotKey = hotKey;
                i++;
            }
        }
        #endregion
    }
}
