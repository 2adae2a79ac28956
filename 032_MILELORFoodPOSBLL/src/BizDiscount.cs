/*
 * Builds two grids of discount buttons on Windows Forms panels, fills them from menu-code records,
 * and sends discount, free-order, member and desk-fee requests. InitDiscount and InitDiscountSet
 * create hidden buttons at points from BizControlEx and must run before BindDisRate or
 * BindDisRateSet. The bind methods hide keyed buttons, query code_type "40" records for the
 * current trade and reveal one button per record. Presses in the plain area surface through
 * MenuMouseDownClick, and clicks in the settings area through MenuClick. UpdateDisSet saves an
 * edited record and rebinds the settings area. The request methods stamp bizType, softid and
 * branchNo from SysParam and choose the cloud or local proxy by SysParam.IsCloudModel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Calculation;
using MILELOR.Food.POS.Device;
using MILELOR.SrvProxy;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 折扣按钮
    /// </summary>
    public class BizDiscount
    {
        #region 页面控件事件

        /// <summary>
        /// Raised from the MouseDown of each UserMenu built by InitDiscount, with the pressed
        /// button as sender; nothing happens when no handler is attached.
        /// </summary>
        public event Action<object, System.Windows.Forms.MouseEventArgs> MenuMouseDownClick;//鼠标按下事件
        private void menu_MouseDownClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (MenuMouseDownClick != null) MenuMouseDownClick(sender, e);
        }

        /// <summary>
        /// Raised from the Click of each BtnStateEx built by InitDiscountSet, with the clicked
        /// button as sender.
        /// </summary>
        public event Action<object, EventArgs> MenuClick;//鼠标点击事件
        private void menu_Click(object sender, EventArgs e)
        {
            if (MenuClick != null) MenuClick(sender, e);
        }
        #endregion

        #region 初始化折扣区
        /// <summary>
        /// 加载界面UI(初始化折扣区)
        /// </summary>
        public void InitDiscount(System.Windows.Forms.Panel panel)
        {
            int xi = 10;//水平距离
            int yi = 2;//垂直间距
            int row = 3;//总列数
            // Button size comes from integer division. For a 400 by 200 panel, xWidth = (400 - 10)
            // / 3 - 10 = 120 and yHeight = (200 - 10) / 2 - 10 = 85. xi serves as both margin and
            // gap, and yi is the divisor for height.
            int xWidth = (panel.Width - xi) / row - xi;
            int yHeight = (panel.Height - xi) / yi - xi;
            BizControlEx bce = new BizControlEx(xi, yHeight, xWidth);
            // One hidden button is created for each point BizControlEx returns for the panel. The
            // buttons stay invisible until BindDisRate fills them, so this method must run before
            // binding.
            List<PointEx> ctrlPoint = bce.GetCtrlPoint(panel.Width, panel.Height, yi, row);
            for (int i = 0; i < ctrlPoint.Count; i++)
            {
                UserMenu menu = new UserMenu();
                menu.Visible = false;
                menu.Width = xWidth;
                menu.Height = yHeight;
                menu.Location = new System.Drawing.Point(ctrlPoint[i].x, ctrlPoint[i].y);
                menu.ButtonGotColor = System.Drawing.Color.FromArgb(185, 140, 80);
                menu.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
                menu.BackColor = System.Drawing.Color.FromArgb(220, 218, 218);
                menu.ForeColor = System.Drawing.Color.Black;
                menu.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular);
                // Only MouseDown is wired for these buttons, and it reaches callers through
                // MenuMouseDownClick.
                menu.MouseDown += new System.Windows.Forms.MouseEventHandler(menu_MouseDownClick);
                panel.Controls.Add(menu);
            }
        }
        /// <summary>
        /// 绑定折扣
        /// </summary>
        public void BindDisRate(System.Windows.Forms.Panel panel)
        {
            PageQueryResult<sys_menuCodeParam> queryResult = null;

            try
            {
                // ClearDis runs first and hides only buttons whose menuKey is non-blank; buttons
                // without a key keep their earlier visibility and text.
                ClearDis(panel);
                sys_menuCodeParam condition = new sys_menuCodeParam();
                condition.bizType = BizType.BQUERY;
                condition.softid = MILELOR.Food.Model.SysParam.softId;
                condition.branch_no = SysParam.BranchNo;
                condition.jh_no = SysParam.Jh;
                condition.more_flag = "1"; //让后台处理按钮过滤
                // code_type "40" and the trade-based menu_type form the query key shared with
                // BindDisRateSet and UpdateDisSet. Any trade not listed falls back to "01", the
                // same as FastFood.
                condition.code_type = "40";
                switch (SysParam.Trade)
                {
                    case PosTrade.FastFood:
                        condition.menu_type = "01";
                        break;

                    case PosTrade.Restaurant:
                        condition.menu_type = "02";
                        break;

                    case PosTrade.Hotel:
                        condition.menu_type = "03";
                        break;

                    case PosTrade.Cafeteria:
                        condition.menu_type = "04";
                        break;

                    default:
                        condition.menu_type = "01";
                        break;
                }
                // In cloud mode the records come from BizSysMenuCode.GetDefaultPageLst, otherwise
                // from PosProxy with POSQ_SaleAmount; BindDisRateSet uses AliSrvProxy for its
                // cloud branch instead.
                if (SysParam.IsCloudModel)
                {
                    queryResult = new BizSysMenuCode().GetDefaultPageLst(condition);
                }
                else
                {
                    queryResult = PosProxy.WebRequestQuery<sys_menuCodeParam>(pubQueryModel.POSQ_SaleAmount, condition);
                }
              
                // Buttons are filled only when iPageSize is positive. Otherwise, or when any step
                // throws and is logged, the panel keeps whatever ClearDis left.
                if (queryResult.iPageSize > 0) BindDisRate(panel, queryResult.LstResult);
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizDiscount), ex);
            }
        }
        /// <summary>
        /// 清除折扣列表
        /// </summary>
        /// <param name="panel"></param>
        private void ClearDis(System.Windows.Forms.Panel panel)
        {
            try
            {
                List<MILELOR.Food.ControlEx.UserMenu> userLst = GetUserDisLst(panel);
                foreach (var item in userLst)
                {
                    if (!string.IsNullOrWhiteSpace(item.menuKey))
                    {
                        item.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizDiscount), ex);
            }
        }
        /// <summary>
        /// 获取控件列表
        /// </summary>
        /// <returns></returns>
        private List<MILELOR.Food.ControlEx.UserMenu> GetUserDisLst(System.Windows.Forms.Panel pnlDis)
        {
            List<MILELOR.Food.ControlEx.UserMenu> controlList = new List<MILELOR.Food.ControlEx.UserMenu>();

            //获取当前折扣区所有控件
            foreach (var item in pnlDis.Controls)
            {
                // Direct UserMenu children are taken as they are. Every other child is expected to
                // hold a container as its first control, and that container's UserMenu children
                // are collected one level deep. The list follows Controls order, which decides
                // which record each button receives.
                if (item is MILELOR.Food.ControlEx.UserMenu)
                {
                    controlList.Add((MILELOR.Food.ControlEx.UserMenu)item);
                }
                else
                {
                    foreach (var cItem in ((System.Windows.Forms.Control)item).Controls[0].Controls)
                    {
                        if (cItem is MILELOR.Food.ControlEx.UserMenu)
                        {
                            controlList.Add((MILELOR.Food.ControlEx.UserMenu)cItem);
                        }
                    }
                }
            }
            return controlList;
        }
        /// <summary>
        /// 绑定折扣列表
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="queryLst"></param>
        private void BindDisRate(System.Windows.Forms.Panel panel, List<sys_menuCodeParam> queryLst)
        {
            // Records are paired with buttons by position. With 9 buttons and 5 records, the first
            // 5 are shown with the record's code_name and code_hotkey and the last 4 are left
            // untouched; records beyond the button count are dropped.
            int iCount = 0; 
            List<MILELOR.Food.ControlEx.UserMenu> userLst = GetUserDisLst(panel);          
            foreach (var item in userLst)
            {
                if (iCount >= queryLst.Count)
                {
                    break;
                }
                item.Visible = true;
        
                item.menuName = queryLst[iCount].code_name;
                item.menuHotKey = queryLst[iCount].code_hotkey;
                iCount++;
            }
        }
        #endregion

        #region 初始化折扣设置区
        /// <summary>
        /// 加载界面UI(初始化折扣设置区)
        /// </summary>
        public void InitDiscountSet(System.Windows.Forms.Panel panel)
        {
            int xi = 8;//水平距离
            int yi = 2;//垂直间距
            int row = 3;//总列数

            // Same layout as InitDiscount with an 8-pixel margin: a 400 by 200 panel gives xWidth
            // = (400 - 8) / 3 - 8 = 122 and yHeight = (200 - 8) / 2 - 8 = 88.
            int xWidth = (panel.Width - xi) / row - xi;
            int yHeight = (panel.Height - xi) / yi - xi;
            BizControlEx bce = new BizControlEx(xi, yHeight, xWidth);
            List<PointEx> ctrlPoint = bce.GetCtrlPoint(panel.Width, panel.Height, yi, row);
            for (int i = 0; i < ctrlPoint.Count; i++)
            {
                BtnStateEx menu = new BtnStateEx();
                menu.LostForeColor = Color.FromArgb(55, 54, 54);
                menu.GotForeColor = Color.FromArgb(255, 255, 255);
                menu.Visible = false;
                menu.Width = xWidth;
                menu.Height = yHeight;
                menu.Location = new System.Drawing.Point(ctrlPoint[i].x, ctrlPoint[i].y);
                menu.ButtonGotColor = Color.FromArgb(248, 123, 54);
                menu.ButtonLostColor = Color.FromArgb(236, 240, 241);
                menu.BackColor = Color.FromArgb(220, 218, 218);
                menu.ForeColor = Color.Black;
                menu.Font = new Font("微软雅黑", 14F, FontStyle.Regular);
                // These buttons forward Click through MenuClick rather than MouseDown.
                menu.Click += new EventHandler(menu_Click);
                panel.Controls.Add(menu);
            }
        }
        /// <summary>
        /// 绑定折扣
        /// </summary>
        public void BindDisRateSet(System.Windows.Forms.Panel panel)
        {
            PageQueryResult<sys_menuCodeParam> queryResult = null;
            try
            {
                // ClearDisSet hides only buttons with a non-blank menuKey. BindDisRateSet stores
                // code_key in menuKey, so a button bound earlier with a non-blank key is hidden
                // before the new query.
                ClearDisSet(panel);
                sys_menuCodeParam condition = new sys_menuCodeParam();
                condition.bizType = BizType.BQUERY;
                condition.softid = MILELOR.Food.Model.SysParam.softId;
                condition.branch_no = SysParam.BranchNo;
                condition.jh_no = SysParam.Jh;
                condition.more_flag = "1";
                condition.code_type = "40";
                switch (SysParam.Trade)
                {
                    case PosTrade.FastFood:
                        condition.menu_type = "01";
                        break;

                    case PosTrade.Restaurant:
                        condition.menu_type = "02";
                        break;

                    case PosTrade.Hotel:
                        condition.menu_type = "03";
                        break;

                    case PosTrade.Cafeteria:
                        condition.menu_type = "04";
                        break;

                    default:
                        condition.menu_type = "01";
                        break;
                }
                if (SysParam.IsCloudModel)
                {
                    // In cloud mode the request goes to AliSrvProxy, otherwise to PosProxy, both
                    // with the POSQ_SaleAmount query model.
                    queryResult = AliSrvProxy.WebRequestQuery<sys_menuCodeParam>(pubQueryModel.POSQ_SaleAmount, condition);
                }
                else
                {
                    queryResult = PosProxy.WebRequestQuery<sys_menuCodeParam>(pubQueryModel.POSQ_SaleAmount, condition);
                }                
                // Filled only when iPageSize is positive. UpdateDisSet also calls this public
                // method to refresh the panel after a save.
                if (queryResult.iPageSize > 0) BindDisRateSet(panel, queryResult.LstResult);
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizDiscount), ex);
            }
        }
        /// <summary>
        /// 清除折扣列表
        /// </summary>
        /// <param name="panel"></param>
        private void ClearDisSet(System.Windows.Forms.Panel panel)
        {
            try
            {
                List<MILELOR.Food.ControlEx.BtnStateEx> userLst = GetUserDisLstSet(panel);
                foreach (var item in userLst)
                {
                    if (!string.IsNullOrWhiteSpace(item.menuKey))
                    {
                        item.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizDiscount), ex);
            }
        }
        /// <summary>
        /// 获取控件列表
        /// </summary>
        /// <returns></returns>
        private List<MILELOR.Food.ControlEx.BtnStateEx> GetUserDisLstSet(System.Windows.Forms.Panel pnlDis)
        {
            List<MILELOR.Food.ControlEx.BtnStateEx> controlList = new List<MILELOR.Food.ControlEx.BtnStateEx>();

            //获取当前折扣区所有控件
            foreach (var item in pnlDis.Controls)
            {
                if (item is MILELOR.Food.ControlEx.BtnStateEx)
                {
                    controlList.Add((MILELOR.Food.ControlEx.BtnStateEx)item);
                }
                else
                {
                    // Same one-level scan as GetUserDisLst, collecting BtnStateEx instead of
                    // UserMenu.
                    foreach (var cItem in ((System.Windows.Forms.Control)item).Controls[0].Controls)
                    {
                        if (cItem is MILELOR.Food.ControlEx.BtnStateEx)
                        {
                            controlList.Add((MILELOR.Food.ControlEx.BtnStateEx)cItem);
                        }
                    }
                }
            }
            return controlList;
        }
        /// <summary>
        /// 绑定折扣设置列表
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="queryLst"></param>
        private void BindDisRateSet(System.Windows.Forms.Panel panel, List<sys_menuCodeParam> queryLst)
        {
            int iCount = 0;

            try
            {
                List<MILELOR.Food.ControlEx.BtnStateEx> userLst = GetUserDisLstSet(panel);
                // Each button stores the record's code_no, code_type, code_value and code_key
                // besides its text and hotkey, so a MenuClick handler can read the code from the
                // sender. Pairing by position works as in BindDisRate.
                if (userLst != null && userLst.Count > 0)
                {
                    foreach (var item in userLst)
                    {
                        if (iCount >= queryLst.Count)
                        {
                            break;
                        }
                        item.Visible = true;
                        item.ButtonText = queryLst[iCount].code_name;
                        item.menuHotKey = queryLst[iCount].code_hotkey;
                        item.menuCode = queryLst[iCount].code_no;
                        item.menuType = queryLst[iCount].code_type;
                        item.menuValue = queryLst[iCount].code_value;
                        item.menuKey = queryLst[iCount].code_key;
                        iCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizDiscount), ex);
            }
        }
        #endregion
        /// <summary>
        /// 修改折扣按钮信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult UpdateDisSet(System.Windows.Forms.Panel panel,sys_menuCodeParam param)
        {
            var result = new BizResult();
            try
            {
                // These assignments overwrite the caller's param object, so any bizType, softid,
                // branch, terminal or code_type it carried is replaced by the current values.
                param.bizType = BizType.BUPDATE;
                param.softid = SysParam.softId;
                param.branch_no = SysParam.BranchNo;
                param.jh_no = SysParam.Jh;
                param.code_type = "40";
                // Saved under the more_flag and menu_type that BindDisRateSet reads back.
                param.more_flag = "1";
                switch (SysParam.Trade)
                {
                    case PosTrade.FastFood:
                        param.menu_type = "01";
                        break;

                    case PosTrade.Restaurant:
                        param.menu_type = "02";
                        break;

                    case PosTrade.Hotel:
                        param.menu_type = "03";
                        break;

                    case PosTrade.Cafeteria:
                        param.menu_type = "04";
                        break;

                    default:
                        param.menu_type = "01";
                        break;
                }
                // The cloud path saves through BizSysMenuCode.Update in process, and the local
                // path posts through PosProxy with POSQ_SaleAmount. Either result replaces the one
                // created above.
                if (SysParam.IsCloudModel)
                {
                    result = new BizSysMenuCode().Update(param);
                }
                else
                {
                    result = PosProxy.WebRequest<BizResult>(pubQueryModel.POSQ_SaleAmount, param);
                }                
                // On success the panel is rebuilt by the public BindDisRateSet, which re-queries
                // and rebinds. A failed save leaves the buttons as they were. If the method
                // throws, it returns the BizResult created at the start, with no message set here.
                if (result.bResult)
                { 
                   //修改成功重新绑定
                    BindDisRateSet(panel);

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDiscount), ex);
            }

            return result;
        }

        /// <summary>
        /// 执行折扣处理
        /// </summary>
        public BizResult DiscountOperation(DiscountParam param)
        {
            var bResult = new BizResult();
            try
            {
                // All six request methods post a DiscountParam to POSQ_DiscountHandle and differ
                // only in bizType: BUPDATE here, then BDELETE, BGIFT, BINSERT, BREMARK and BDESK.
                // Each also overwrites softid and branchNo on the caller's object with SysParam
                // values.
                param.bizType = BizType.BUPDATE;
                param.softid = SysParam.softId;
                param.branchNo = SysParam.BranchNo;

                // Cloud mode posts through AliSrvProxy, otherwise PosProxy; the proxy's BizResult
                // is returned as it is.
                if (SysParam.IsCloudModel)
                { 
                    bResult = AliSrvProxy.WebRequest<BizResult>(pubQueryModel.POSQ_DiscountHandle, param);
                }
                else
                {
                    bResult = PosProxy.WebRequest<BizResult>(pubQueryModel.POSQ_DiscountHandle, param);
                }
            }
            catch (Exception ex)
            {
                // An exception is only logged, so the caller receives the BizResult created before
                // the call, with its fields as constructed.
                Log.WriteLog(typeof(BizDiscount), ex);
            }

            return bResult;
        }

        /// <summary>
        /// 取消折扣处理
        /// </summary>
        public BizResult DiscountCancel(DiscountParam param)
        {
            var bResult = new BizResult();
            try
            {
                // Same request as DiscountOperation except for bizType BDELETE.
                param.bizType = BizType.BDELETE;
                param.softid = SysParam.softId;
                param.branchNo = SysParam.BranchNo;

                if (SysParam.IsCloudModel)
                {
                    bResult = AliSrvProxy.WebRequest<BizResult>(pubQueryModel.POSQ_DiscountHandle, param);
                }
                else
                {
                    bResult = PosProxy.WebRequest<BizResult>(pubQueryModel.POSQ_DiscountHandle, param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDiscount), ex);
            }

            return bResult;
        }

        /// <summary>
        /// 执行免单处理
        /// </summary>
        public BizResult FreeAmtOperation(DiscountParam param)
        {
            var bResult = new BizResult();
            try
            {
                // Identical to DiscountOperation apart from bizType BGIFT, so whatever handles
                // POSQ_DiscountHandle tells these calls apart by bizType alone.
                param.bizType = BizType.BGIFT;
                param.softid = SysParam.softId;
                param.branchNo = SysParam.BranchNo;

                if (SysParam.IsCloudModel)
                {
                    bResult = AliSrvProxy.WebRequest<BizResult>(pubQueryModel.POSQ_DiscountHandle, param);
                }
                else
                {
                    bResult = PosProxy.WebRequest<BizResult>(pubQueryModel.POSQ_DiscountHandle, param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDiscount), ex);
            }

            return bResult;
        }

        /// <summary>
        /// 会员操作
        /// </summary>
        public BizResult Vip_Operation(DiscountParam param)
        {
            var bResult = new BizResult();
            try
            {
                // Only bizType BINSERT differs from the other requests built in this class.
                param.bizType = BizType.BINSERT;
                param.softid = SysParam.softId;
                param.branchNo = SysParam.BranchNo;



                if (SysParam.IsCloudModel)
                {
                    bResult = AliSrvProxy.WebRequest<BizResult>(pubQueryModel.POSQ_DiscountHandle, param);
                }
                else
                {
                    bResult = PosProxy.WebRequest<BizResult>(pubQueryModel.POSQ_DiscountHandle, param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDiscount), ex);
            }

            return bResult;
        }

        /// <summary>
        /// 会员取消
        /// </summary>
        public BizResult Vip_Cancel(DiscountParam param)
        {
            var bResult = new BizResult();
            try
            {
                // bizType BREMARK is the only difference from the request Vip_Operation sends.
                param.bizType = BizType.BREMARK;
                param.softid = SysParam.softId;
                param.branchNo = SysParam.BranchNo;

                if (SysParam.IsCloudModel)
                {
                    bResult = AliSrvProxy.WebRequest<BizResult>(pubQueryModel.POSQ_DiscountHandle, param);
                }
                else
                {
                    bResult = PosProxy.WebRequest<BizResult>(pubQueryModel.POSQ_DiscountHandle, param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDiscount), ex);
            }

            return bResult;
        }

        /// <summary>
        /// 桌位费处理
        /// </summary>
        public BizResult DeskCost(DiscountParam param)
        {
            var bResult = new BizResult();
            try
            {
                // bizType BDESK. As in the other request methods, failures are logged and an
                // exception returns the untouched BizResult.
                param.bizType = BizType.BDESK;
                param.softid = SysParam.softId;
                param.branchNo = SysParam.BranchNo;

                if (SysParam.IsCloudModel)
                {
                    bResult = AliSrvProxy.WebRequest<BizResult>(pubQueryModel.POSQ_DiscountHandle, param);
                }
                else
                {
                    bResult = PosProxy.WebRequest<BizResult>(pubQueryModel.POSQ_DiscountHandle, param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDiscount), ex);
            }

            return bResult;
        }
    }
}
