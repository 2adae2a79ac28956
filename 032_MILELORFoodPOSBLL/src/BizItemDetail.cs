/*
 * Builds the touch-screen tiles for set dishes and their alternatives, and writes set dishes out
 * as fixed-width text lines. Each Bind method calls GetItemAddNum to fit rows, columns and tile
 * size to the target panel. It then calls GetCtrlPoint for a row-major grid of positions and
 * places UserItemFood tiles on it, using data from GetcsModels and GetDetailcsModels. Tile size
 * lives in the shared fields iItemWeight and iItemHeight, so GetItemAddNum must run before
 * GetCtrlPoint and before tiles are sized. Set and change tiles send clicks to DoItemDetailClick,
 * which rejects dishes whose status is not "01" and otherwise raises ItemDetailChange.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.ControlEx;
using System.Windows.Forms;
using System.Drawing;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using MILELOR.Food.POS.Device;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 套菜或可选
    /// </summary>
    public class BizItemDetail
    {
        /// <summary>
        /// ResetCreateItemDetailCtrl
        /// </summary>
        public event System.Action<object, EventArgs> ItemDetailChange;

        /// <summary>
        /// 行 +1,列+5;大小60*40
        /// 套菜明细显示
        /// </summary>
        /// <param name="pnlItemcsDetail"></param>
        /// <param name="param"></param>
        public void BindItemDetailcs(Panel pnlItemcsDetail, bi_itemcsParam param)
        {
            // iStart indexes the grid points of the current group's panel and is reset after each
            // group. iCs counts down from the number of groups and is used as the id of each
            // group's header tile.
            int row = 0, cols = 0, iStart = 0, iAdj = 0;
            int iCs = 1;
            UserItemFood item = null;
            int item_id = -1;
            // An exception stops the build at the current group: groups already added stay in the
            // panel, and the error is only logged.
            try
            {
                List<bi_itemParam> parlst = null;
                List<bi_itemParam> lstDetaiCsl = null;
                bool bShowCsPri = LocalConfig.ShowcsPri;
                item_id = param.item_id;
                //静态展示
                parlst = GetcsModels(param);
                iCs = parlst.Count;
                iAdj = parlst.Count;
                pnlItemcsDetail.Controls.Clear();
                // Groups are built in descending item_subno order. Each group is a separate panel
                // docked to the top of pnlItemcsDetail, with its own coordinates starting at grid
                // point 0.
                foreach (var keyvalue in parlst.OrderByDescending(p => p.item_subno))
                {
                    PanelEx pItemDetail = new PanelEx();
                    pItemDetail.BackColor = Color.Transparent;
                    pItemDetail.Dock = DockStyle.Top;

                    // The grid is refitted to the outer panel on every pass, which also resets
                    // iItemWeight and iItemHeight. lstpoint holds row*cols points, so one group
                    // can place at most that many tiles.
                    GetItemAddNum(pnlItemcsDetail, out row, out cols);
                    List<PointEx> lstpoint = GetCtrlPoint(row, cols);
                    iAdj = row * cols - 1;
                    // The query carries the set as item_id and this group's dish as child_id, so
                    // GetDetailcsModels returns the dishes offered in its place.
                    bi_itemcsParam qparam = new bi_itemcsParam() { softid = SysParam.softId, item_id = param.item_id, child_id = keyvalue.item_id };
                    lstDetaiCsl = new List<bi_itemParam>();
                    lstDetaiCsl = GetDetailcsModels(qparam);

                    // The group height fits the alternatives in rows of cols-2. With cols 8 and
                    // itemGap 5: 4 alternatives give 80+5 = 85; 12 give 12/6 = 2 rows, 2*65+20 =
                    // 150; 13 give 3 rows, 215.
                    int ttHigh = 0;
                    if (lstDetaiCsl.Count < cols - 2)
                    {
                        ttHigh = 80 + itemGap;
                    }
                    else
                    {
                        if (lstDetaiCsl.Count % (cols - 2) == 0)
                        {
                            ttHigh = ((lstDetaiCsl.Count) / (cols - 2)) * (60 + itemGap) + 20;
                        }
                        else
                            ttHigh = ((lstDetaiCsl.Count) / (cols - 2) + 1) * (60 + itemGap) + 20;
                    }
                    pItemDetail.Size = new Size(pnlItemcsDetail.Width, ttHigh);
                    //调整高度
                    //套头菜
                    string tips = (lstDetaiCsl.Count + 1).ToString() + " 选 1";
                    // The header tile is disabled and built from a new bi_itemParam whose item_id
                    // is the countdown iCs; it takes grid point 0.
                    item = new UserItemFood(UserItemFood.Style.CS, new bi_itemParam() { item_id = iCs, item_name = tips });
                    item.ShowItemCsPri = bShowCsPri;
                    item.Enabled = false;
                    item.Size = new Size(iItemWeight, iItemHeight);
                    item.item_qty = 1;
                    item.ButtonGotColor = Color.FromArgb(204, 187, 184);
                    item.Location = new Point(lstpoint[iStart].x, lstpoint[iStart].y);
                    pItemDetail.Controls.Add(item);
                    iStart++;

                    //套菜头
                    keyvalue.main_id = item_id;
                    keyvalue.child_id = keyvalue.item_id;
                    keyvalue.sale_prc = 0;
                    item = new UserItemFood(UserItemFood.Style.CSDetail, keyvalue);
                    item.ShowItemCsPri = bShowCsPri;
                    item.Click += DoItemDetailClick;
                    item.Size = new Size(iItemWeight, iItemHeight);
                    item.item_qty = 1;
                    // The default dish starts checked and takes grid point 1.
                    item.Checked = true;
                    item.ButtonGotColor = Color.FromArgb(204, 187, 184);
                    item.Location = new Point(lstpoint[iStart].x, lstpoint[iStart].y);
                    pItemDetail.Controls.Add(item);
                    iStart++;
                    //套菜明细
                    for (int i = 0; i < lstDetaiCsl.Count; i++)
                    {
                        // When iStart lands on the first column of a row, that point is skipped,
                        // so wrapped alternatives start one column in. With cols 8, alternatives
                        // fill points 2 to 7, then 9 to 15.
                        if (iStart % cols == 0)
                        {
                            iStart++;
                        }
                        // Each alternative gets child_id set to this group's default dish and
                        // main_id set to the set. Its price is zeroed like the default tile, but
                        // its quantity comes from the fetched data instead of 1.
                        lstDetaiCsl[i].child_id = keyvalue.item_id;//wholeId
                        lstDetaiCsl[i].main_id = item_id;
                        //建套菜口味
                        lstDetaiCsl[i].sale_prc = 0;

                        item = new UserItemFood(UserItemFood.Style.CSDetail, lstDetaiCsl[i]);
                        item.ShowItemCsPri = bShowCsPri;
                        item.Click += DoItemDetailClick;
                        item.Size = new Size(iItemWeight, iItemHeight);
                        item.item_qty = lstDetaiCsl[i].item_qty;
                        item.ButtonGotColor = Color.FromArgb(204, 187, 184);
                        item.Location = new Point(lstpoint[iStart].x, lstpoint[iStart].y);
                        pItemDetail.Controls.Add(item);
                        iStart++;
                    }
                    // iCs counts down for the next group's header id. iStart returns to 0 because
                    // the next group is a new panel with its own coordinates.
                    iCs--;
                    iStart = 0;
                    pnlItemcsDetail.Controls.Add(pItemDetail);
                }
            }
            catch (Exception ex)
            {

                MILELOR.Utility.Log.WriteLog(typeof(BizItemDetail), ex);
            }
        }

        /// <summary>
        /// 换菜明细
        /// </summary>
        /// <param name="pnlItemInfo"></param>
        /// <param name="param"></param>
        public void BindChangeFood(Panel pnlItemInfo, ChangeParam param)
        {
            int row = 0, cols = 0, iStart = 0, iAdj = 0;
            UserItemFood item = null;
            int item_id = -1;
            // Tiles go straight onto pnlItemInfo, without clearing it first: the replacement dish,
            // then its alternatives, one after another from grid point 0.
            try
            {
                List<bi_itemParam> parlst = null;
                // Both queries carry the set as item_id and the slot being changed as child_id.
                bi_itemcsParam qparam = new bi_itemcsParam() { softid = SysParam.softId, item_id = param.ItemId, child_id = param.ChildId };
                parlst = GetcsModels(qparam);
                List<bi_itemParam> lstDetaiCsl = null;
                item_id = param.ItemId;
                lstDetaiCsl = new List<bi_itemParam>();
                // Reusing qparam works because GetDetailcsModels overwrites the bizType that
                // GetcsModels set.
                lstDetaiCsl = GetDetailcsModels(qparam);

                GetItemAddNum(pnlItemInfo, out row, out cols);
                List<PointEx> lstpoint = GetCtrlPoint(row, cols);
                iAdj = row * cols;

                int hight = 0;
                if (lstDetaiCsl.Count < cols)
                {
                    hight = 80 + itemGap;
                }
                else
                {
                    if (lstDetaiCsl.Count % cols == 0)
                    {
                        hight = (lstDetaiCsl.Count / cols) * (60 + itemGap) + 20;
                    }
                    else
                        hight = (lstDetaiCsl.Count / cols + 1) * (60 + itemGap) + 20;
                }
                //换主菜
                if (parlst != null && parlst.Count > 0)
                {
                    // Only the first returned entry is shown, as the dish for the slot. An empty
                    // or null result shows the alternatives alone, from grid point 0.
                    parlst[0].main_id = item_id;
                    parlst[0].child_id = parlst[0].item_id;
                    item = new UserItemFood(UserItemFood.Style.CSDetail, parlst[0]);
                    item.Click += DoItemDetailClick;
                    item.Size = new Size(iItemWeight, iItemHeight);
                    item.item_qty = 1;
                    item.ButtonGotColor = Color.FromArgb(204, 187, 184);
                    item.Location = new Point(lstpoint[iStart].x, lstpoint[iStart].y);
                    pnlItemInfo.Controls.Add(item);
                    iStart++;
                }
                //换主菜口味
                for (int i = 0; i < lstDetaiCsl.Count; i++)
                {
                    // Alternatives take child_id from param.ChildId and main_id from the set.
                    // Unlike the set view, their sale_prc is kept as fetched and ShowItemCsPri is
                    // not set.
                    lstDetaiCsl[i].child_id = param.ChildId;//wholeId
                    lstDetaiCsl[i].main_id = item_id;
                    item = new UserItemFood(UserItemFood.Style.CSDetail, lstDetaiCsl[i]);
                    item.Click += DoItemDetailClick;
                    item.Size = new Size(iItemWeight, iItemHeight);
                    item.item_qty = lstDetaiCsl[i].item_qty;
                    item.ButtonGotColor = Color.FromArgb(204, 187, 184);
                    item.Location = new Point(lstpoint[iStart].x, lstpoint[iStart].y);
                    iStart++;
                    pnlItemInfo.Controls.Add(item);
                }
            }
            catch (Exception ex)
            {

                MILELOR.Utility.Log.WriteLog(typeof(BizItemDetail), ex);
            }
        }

        /// <summary>
        /// 多选 不要动态计算，性能好
        /// </summary>
        /// <param name="pnlItemMany"></param>
        /// <param name="param"></param>
        public void BindItemMany(Panel pnlItemMany,bi_itemcsParam param)
        {
            int row = 0, cols = 0, iStart = 0;
            UserItemFood item = null;
            try
            {
                List<bi_itemParam> lstItemMany = new List<bi_itemParam>();
                lstItemMany = GetcsModels(param);
                // The panel is cleared and every fetched option becomes a multi-select tile; the
                // first is checked and tinted.
                pnlItemMany.Controls.Clear();
                GetItemAddNum(pnlItemMany, out row, out cols);
                List<PointEx> lstpoint = GetCtrlPoint(row, cols);
                // Tile size is recomputed after GetCtrlPoint has run, so positions follow the
                // GetItemAddNum size while tiles take this one. With width 815 and 8 columns:
                // (815-5)/8-5 = 96.
                iItemWeight = (pnlItemMany.Width - 5) / cols - 5;
                iItemHeight = (pnlItemMany.Height - 5) / row - 5;

                MILELOR.Food.ControlEx.BizControlEx caculate = new ControlEx.BizControlEx(5, iItemHeight, iItemWeight);

                for (int i = 0; i < lstItemMany.Count; i++)
                {
                    lstItemMany[i].child_id = lstItemMany[i].item_id;
                    item = new UserItemFood(UserItemFood.Style.CSDetail, lstItemMany[i]);
                    // These clicks go to ItemManyClick, not DoItemDetailClick, so no status check
                    // or ItemDetailChange follows.
                    item.Click += ItemManyClick;
                    item.isMoreCheck = true;
                    if (i == 0)
                    {
                        item.Checked = true;
                        item.BackColor = Color.FromArgb(204, 187, 184);
                    }
                    item.Size = new Size(iItemWeight, iItemHeight);
                    item.item_qty = lstItemMany[i].item_qty;
                    item.ButtonGotColor = Color.FromArgb(204, 187, 184);
                    item.Location = new Point(lstpoint[iStart].x, lstpoint[iStart].y);
                    //add
                    pnlItemMany.Controls.Add(item);
                    iStart++;
                }
            }
            catch (Exception)
            {

                // Unlike the other Bind methods, errors are passed on to the caller rather than
                // logged.
                throw;
            }
        }

        /// <summary>
        /// Spacing in pixels between tiles and around the grid, used both when fitting the size and
        /// when placing points.
        /// </summary>
        public int itemGap = 5;

        /// <summary>
        /// 相应的计算/宽支持200
        /// </summary>
        public int iItemWeight = 200;
        /// <summary>
        /// Bounds that GetItemAddNum also resets, to 100–150 for width and 60–80 for height, before
        /// using them to adjust the column and row counts.
        /// </summary>
        private int iItemWeightMax = 250;
        private int iItemWeightMin = 200;
        /// <summary>
        /// 高支持100
        /// </summary>
        public int iItemHeight = 100;
        private int iItemHeightMax = 150;
        private int iItemHeightMin = 100;

        /// <summary>
        /// Click handler of the multi-select tiles; its body is empty.
        /// </summary>
        public void ItemManyClick(Object sender, EventArgs e)
        {
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoItemDetailClick(object sender, EventArgs e)
        {
            // Only a UserItemFood sender is checked; any other sender goes straight on to
            // ItemDetailChange.
            if (sender != null)
            {
                UserItemFood ctrl = sender as UserItemFood;
                if (ctrl != null)
                {
                    // A status other than "01" shows a message, unchecks the tile and returns
                    // without raising the event. A missing itemInfo counts as such a status,
                    // because its status reads as null.
                    if (ctrl.itemInfo?.item_status != "01")
                    {
                        MILELOR.Food.ControlEx.MessageBoxEx.Show($"【{ctrl.itemInfo?.item_name}】已停用或已只销，无法换此菜");
                        ctrl.Checked = false;
                        return;
                    }
                }
            }

            // Subscribers only see clicks that passed the status check.
            if (ItemDetailChange != null)
                this.ItemDetailChange(sender, e);
        }


        /// <summary>
        ///计算算列数及行数
        /// </summary>
        /// <param name="pnlItemDetail">套菜可选菜容器</param>
        /// <param name="iRow">行数</param>
        /// <param name="iCols">列数</param>
        public void GetItemAddNum(Panel pnlItemDetail, out int iRow, out int iCols)
        {
            // Starts from a 100x60 tile with fixed bounds, overwriting the fields, so the outcome
            // depends only on the panel size and itemGap.
            iRow = iCols = 0;
            int iRest = 0;
            iItemWeight = 100;
            iItemWeightMax = 150;
            iItemWeightMin = 100;

            iItemHeight = 60;
            iItemHeightMax = 80;
            iItemHeightMin = 60;
            //行数
            iRest = (pnlItemDetail.Width - 15) % (iItemWeight);
            if (iRest == 0)
            {
                iCols = (pnlItemDetail.Width - 15) / iItemWeight;
                iItemWeight = iCols > 0 ? (pnlItemDetail.Width - 15 - iCols * itemGap) / iCols : 0;
            }
            else
            {
                // Otherwise the quotient still gives the columns and the width is shared the same
                // way. A share under 100 drops a column and one over 150 adds one. For 870:
                // 855/100 = 8 columns of (855-40)/8 = 101, inside the bounds.
                iCols = (pnlItemDetail.Width - 15) / iItemWeight;
                iItemWeight = (pnlItemDetail.Width - 15 - iCols * itemGap) / (iCols);

                if (iItemWeight < iItemWeightMin)
                {
                    iCols = iCols - 1;
                    iItemWeight = (pnlItemDetail.Width - 15 - iCols * itemGap) / (iCols);
                }
                else if (iItemWeight > iItemWeightMax)
                {
                    iCols = iCols + 1;
                    iItemWeight = (pnlItemDetail.Width - 15 - iCols * itemGap) / (iCols);
                }
                else
                {
                    iItemWeight = (pnlItemDetail.Width - 15 - iCols * itemGap) / (iCols);
                }

            }

            //列数
            iRest = (pnlItemDetail.Height) % iItemHeight;
            if (iRest == 0)
            {
                iRow = (pnlItemDetail.Height) / iItemHeight;

                iItemHeight = iRow > 0 ? (pnlItemDetail.Height - iRow * itemGap) / iRow : 0;
            }
            else
            {
                iRow = (pnlItemDetail.Height) / iItemHeight;
                iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
                if (iItemHeight < iItemHeightMin)
                {
                    iRow = iRow - 1;
                    iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
                }
                else if (iItemHeight > iItemHeightMax)
                {
                    iRow = iRow + 1;
                    iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
                }
                else
                    iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
            }
        }
        /// <summary>
        /// 获取控件所要点
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="cols">列</param>
        /// <returns></returns>
        public List<PointEx> GetCtrlPoint(int row, int cols)
        {
            // Points run row by row, each offset by itemGap and stepping by the current tile size
            // plus itemGap. With width 95, height 55 and gap 5, row one sits at y 5 with x 5, 105,
            // 205, and row two at y 65. The point for row r and column c is at index r*cols+c.
            List<PointEx> lstpoint = new List<PointEx>();
            int leftx = 0;
            int lefty = 0;
            PointEx point;
            for (int i = 1; i <= row; i++)
            {
                for (int j = 1; j <= cols; j++)
                {
                    point = new PointEx(itemGap + leftx, itemGap + lefty, false);
                    lstpoint.Add(point);
                    leftx += iItemWeight + itemGap;

                }
                leftx = 0;
                lefty += iItemHeight + itemGap;
            }
            return lstpoint;
        }


        /// <summary>
        /// 获取可选菜
        /// <see cref="pubQueryModel.POSGetItemcsLst"/>
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetcsModels(bi_itemcsParam param)
        {
            // Writes bizType and softid into the caller's param, so any softid the caller set is
            // replaced by SysParam.softId. The proxy's LstResult is returned as it comes.
            List<bi_itemParam> lstResult = new List<bi_itemParam>();
            param.bizType = BizType.Bi_itemcs_Get;
            param.softid = SysParam.softId;
            if (SysParam.IsCloudModel)
            {
                lstResult = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.POSGetItemcsLst, param).LstResult;
            }
            else
            {
                lstResult = PosProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.POSGetItemcsLst, param).LstResult;
            }
            return lstResult;
        }


        /// <summary>
        /// 获取菜品明细（套菜、可选菜）
        /// <see cref="pubQueryModel.POSGetItemcsLst"/>
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetDetailcsModels(bi_itemcsParam param)
        {
            List<bi_itemParam> lstResult = new List<bi_itemParam>();
            // Uses the same endpoint as GetcsModels; only bizType differs, so that field alone
            // chooses the request.
            param.bizType = BizType.Bi_itemcs_GetDetail;
            param.softid = SysParam.softId;
            if (SysParam.IsCloudModel)
            {
                lstResult = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.POSGetItemcsLst, param).LstResult;
            }
            else
                lstResult = PosProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.POSGetItemcsLst, param).LstResult;
            return lstResult;
        }


        /// <summary>
        /// 获取菜品换菜及可选菜关系
        /// </summary>
        /// <param name="itemId">菜品id</param>
        /// <returns></returns>
        public List<bi_itemcs_detailParam> GetItemcsAndChange(int itemId)
        {
            // Builds its own query for the given item id and reads the separate cs-detail list
            // endpoint.
            List<bi_itemcs_detailParam> lstResult = new List<bi_itemcs_detailParam>();
            bi_itemcs_detailParam param = new bi_itemcs_detailParam();
            param.bizType = BizType.Bi_itemcsDetail_Get;
            param.item_id = itemId;
            param.softid = SysParam.softId;
            if (SysParam.IsCloudModel)
            {
                lstResult = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<bi_itemcs_detailParam>(pubQueryModel.POSGetItemcsDetailLst, param).LstResult;
            }
            else
                lstResult = PosProxy.WebRequestQuery<bi_itemcs_detailParam>(pubQueryModel.POSGetItemcsDetailLst, param).LstResult;
            return lstResult;
        }

        /// <summary>
        /// 菜品套餐表 of the handheld (005 FrmMoble writes the lines to a .TXT file and lists entreeNameList), in the
        /// layout of 036's BizItemDetail.GetEntreeModels: for each set dish (itemcs_flag "1") its item_id left-padded
        /// with '0' to 6, name (20) padded by Print.GetOrderDishesText (a Chinese character counts two), the number of
        /// its dishes left-padded with '0' to 2, and its price right-aligned in 9. A set of 100 dishes or more is left
        /// out and named in entreeNameList with 036's reason; the others are listed by name.
        /// </summary>
        public List<string> GetEntreeModels(int softid, ref List<string> entreeNameList)
        {
            // entreeNameList is replaced, not appended to. softid only selects the item list; the
            // per-set queries use SysParam.softId because GetcsModels overwrites it.
            List<string> lines = new List<string>();
            entreeNameList = new List<string>();
            List<bi_itemParam> items = new BizItem().GetItemInfoList(new bi_itemParam() { softid = softid });
            // A null item list gives an empty result.
            if (items == null) return lines;
            foreach (bi_itemParam item in items.Where(x => x.itemcs_flag == "1"))
            {
                // A null dish list counts as 0 dishes and still produces a line.
                List<bi_itemParam> dishes = GetcsModels(new bi_itemcsParam() { item_id = item.item_id });
                int itemCount = dishes == null ? 0 : dishes.Count;
                // With 100 or more, the count would not fit its two digits, so the set gets a
                // message instead of a line.
                if (itemCount >= 100)
                {
                    entreeNameList.Add("货号" + item.item_subno + " " + item.item_name + "商品 套餐主菜的默认数量已超过最大限制数，每种商品套餐主菜的默认数量最大为99种");
                    continue;
                }
                // Example: item_id 42, 3 dishes and a price printing as 12.5 give "000042", the
                // 20-wide name, "03", then six spaces and "12.5".
                lines.Add(item.item_id.ToString().PadLeft(6, '0') + Print.GetOrderDishesText(Utils.ToStringEx(item.item_name), 20)
                    + itemCount.ToString().PadLeft(2, '0') + item.sale_prc.ToString().PadLeft(9, ' '));
                entreeNameList.Add(item.item_name);
            }
            return lines;
        }

        /// <summary>
        /// 菜品套餐内容表 of the handheld (005 FrmMoble writes the lines to a .TXT file and lists csNameList), in the
        /// layout of 036's BizItemDetail.GetcsModels: for each dish of a set, the set's item_id (6, '0'), the dish's
        /// number in the set (2 digits, then "00"), the dish's item_id (6, '0'), name (20), quantity left-aligned in 4,
        /// price "0.00" right-aligned in 9 and unit (4); after it each dish it may be changed for, with the set's
        /// item_id, the dish's number and its own number (2 digits each), its item_id, name (20), quantity ('0'-filled
        /// to 4), its price (9) and unit (4). Numbers past 99 are left out and named in csNameList with 036's reason.
        /// </summary>
        public List<string> GetcsModels(int softid, ref List<string> csNameList)
        {
            // csNameList is replaced, not appended to; as in GetEntreeModels, the per-set queries
            // use SysParam.softId.
            List<string> lines = new List<string>();
            csNameList = new List<string>();
            List<bi_itemParam> items = new BizItem().GetItemInfoList(new bi_itemParam() { softid = softid });
            if (items == null) return lines;
            foreach (bi_itemParam item in items.Where(x => x.itemcs_flag == "1"))
            {
                List<bi_itemParam> details = GetcsModels(new bi_itemcsParam() { item_id = item.item_id });
                // A set whose dish list is null is skipped.
                if (details == null) continue;
                int itemNum = 1;
                foreach (bi_itemParam detail in details)
                {
                    // Numbering stops at 99. The 100th dish adds one message, and the
                    // post-increment moves itemNum past 100 so later dishes are skipped silently.
                    if (itemNum >= 100)
                    {
                        if (itemNum++ == 100)
                            csNameList.Add("货号" + item.item_subno + " " + item.item_name + "商品 套餐主菜的默认数量已超过最大限制数，每种商品套餐主菜的默认数量最大为99种");
                        continue;
                    }
                    // The slot number is two digits, padded with "00" on the dish line (slot 7
                    // gives "0700"). Change lines use "07" followed by their own number, as in
                    // "0703".
                    string strItemNum = itemNum.ToString().PadLeft(2, '0');
                    // The dish line prints the price as "0.00" and pads the quantity right with
                    // spaces, so quantity 2 gives "2   ".
                    lines.Add(item.item_id.ToString().PadLeft(6, '0') + strItemNum.PadRight(4, '0') + detail.item_id.ToString().PadLeft(6, '0')
                        + Print.GetOrderDishesText(Utils.ToStringEx(detail.item_name), 20) + Utils.ToIntEx(detail.item_qty).ToString().PadRight(4, ' ')
                        + "0.00".PadLeft(9, ' ') + Print.GetOrderDishesText(Utils.ToStringEx(detail.unit_no), 4));
                    csNameList.Add(item.item_name + "-" + detail.item_name);
                    // Alternatives are fetched with the set as item_id and this dish as child_id;
                    // a null list counts as none.
                    List<bi_itemParam> changes = GetDetailcsModels(new bi_itemcsParam() { item_id = item.item_id, child_id = detail.item_id });
                    int childNum = 1;
                    foreach (bi_itemParam change in changes ?? new List<bi_itemParam>())
                    {
                        // Same cap as for dishes: one message at the 100th alternative, then
                        // silence.
                        if (childNum >= 100)
                        {
                            if (childNum++ == 100)
                                csNameList.Add("货号" + change.item_subno + " " + change.item_name + "商品 套餐的子菜已超过最大限制数，每种商品套餐子菜数量最大为99种");
                            continue;
                        }
                        // Change lines pad the quantity right with '0' instead of spaces, so
                        // quantity 2 gives "2000", and take the price from sale_prc_bak.
                        lines.Add(item.item_id.ToString().PadLeft(6, '0') + strItemNum + childNum.ToString().PadLeft(2, '0') + change.item_id.ToString().PadLeft(6, '0')
                            + Print.GetOrderDishesText(Utils.ToStringEx(change.item_name), 20) + Utils.ToIntEx(change.item_qty).ToString().PadRight(4, '0')
                            + change.sale_prc_bak.ToString().PadLeft(9, ' ') + Print.GetOrderDishesText(Utils.ToStringEx(change.unit_no), 4));
                        csNameList.Add(item.item_name + "-" + change.item_name);
                        childNum++;
                    }
                    // itemNum only advances here or in the cap branch, so slot numbers follow the
                    // dishes actually written.
                    itemNum++;
                }
            }
            return lines;
        }
    }
}
