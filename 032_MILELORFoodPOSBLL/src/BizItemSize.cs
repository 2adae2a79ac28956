/*
 * Fills a panel of size buttons for one menu item, with a pager in the last grid cell.
 * InitItemSize or SnackInitItemSize must run first: it creates the hidden UserItem slots and the
 * UserPage pager, and it wires their click and page events to ItemSizeClick and ItemSizePage.
 * Select then clears the slots with ClearTaste and queries the item's sizes, either through the
 * cloud proxy or through the local POS proxy. It appends the item's own base size, slices out the
 * requested page and hands it to BindItem. BindItem shows one slot per size, picks a price by room
 * type and sets the pager's page count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using System.Drawing;
using System.Threading;

namespace MILELOR.Food.POS.BLL
{
    public class BizItemSize
    {
        /// <summary>
        /// Raised by the pager's NextPage with the requested page number. It must have subscribers
        /// before an Init method runs, because the handler is captured when the pager is built.
        /// </summary>
        public event Action<int> ItemSizePage;

        /// <summary>
        /// One grid cell is kept for the pager. It is subtracted from the column count to get the
        /// page size, and from the panel's control count to get the number of size slots.
        /// </summary>
        private int obligate = 1;

        /// <summary>
        /// Shows one page of sizes for itemParam, with iPageIndex starting at 1. The size equal to
        /// item_size is pre-checked, and prcType chooses which price is shown. Errors are only
        /// logged, and the panel is left cleared.
        /// </summary>
        public void Select(Panel panel, bi_itemParam itemParam, int iPageIndex, string item_size = "",
            bi_deskroom_typeParam prcType = null, int iCol = 0)
        {
            PageQueryResult<bi_sizeParam> pageResult = null;
            string tempName = string.Empty;

            bi_sizeParam param = new bi_sizeParam();
            try
            {
                // Clearing first hides every slot, so slots that BindItem does not refill this
                // time stay hidden.
                ClearTaste(panel);

                param.softid = SysParam.softId;
                param.item_id = itemParam.item_id;
                param.iPageIndex = iPageIndex;
                //每页显示的行数
                if (iCol == 0)
                {
                    iCol = PosConfig.PosInstance.itemSetup.iCol;
                }
                // Six columns give 6 - 1 = 5 sizes per page, because the last cell holds the
                // pager.
                param.iPageSize = (iCol - obligate);
                param.bizType = BizType.QUERY;
                // Cloud mode queries the cloud service; otherwise the query goes to the local POS
                // proxy. Both use the same query code and parameters.
                if (SysParam.IsCloudModel)
                {
                    pageResult = AliSrvProxy.WebRequestQuery<bi_sizeParam>(pubQueryModel.ITEM_SIZE_QUERY, param);
                }
                else
                {
                    pageResult = PosProxy.WebRequestQuery<bi_sizeParam>(pubQueryModel.ITEM_SIZE_QUERY, param);
                }
                // iPageSize holds the record count here. Zero means the item has no extra sizes.
                if (pageResult.iPageSize > 0)
                {
                    BizItem bizItem = new BizItem();
                    bi_itemParam item = bizItem.GetItemInfo(itemParam.item_id, "");
                    if (item != null && item.item_id > 0)
                    {
                        // The item's own base size and prices are added as one more choice, after
                        // the queried sizes.
                        pageResult.LstResult.Add(new bi_sizeParam()
                        {
                            item_id = item.item_id,
                            house_prc = item.house_prc,
                            sale_prc = item.sale_prc,
                            vipdesk_prc = item.vipdesk_prc,
                            viphouse_prc = item.viphouse_prc,
                            softid = item.softid,
                            item_size = item.item_size
                        });

                        // When the caller gives no size, the base item's size becomes the checked
                        // one.
                        if (string.IsNullOrWhiteSpace(item_size))
                        {
                            item_size = item.item_size;
                        }
                        // The record count is raised by one to include the added base size, so the
                        // page count covers it.
                        pageResult.iPageSize = pageResult.iPageSize + 1;
                    }

                    // Page 2 with a page size of 5 skips 5 entries and takes the next 5. Page 1
                    // takes the first 5.
                    pageResult.LstResult = pageResult.LstResult.Skip((iPageIndex - 1) * param.iPageSize).Take(param.iPageSize).ToList();
                    BindItem(panel, pageResult.LstResult, pageResult.iPageSize, item_size, prcType);
                }
                else
                {
                    // With no sizes, the pager is set to a single page and all slots stay hidden.
                    foreach (Control c in panel.Controls)
                    {
                        if (c is UserPage)
                        {
                            ((UserPage)c).sizePage = 1;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (pageResult != null)
                {
                    pageResult.bResult = false;
                    pageResult.errMsg = ex.Message;
                }
                Log.WriteLog(typeof(BizItemSize), ex);
            }
        }

        /// <summary>
        /// 绑定口味
        /// </summary>
        private void BindItem(Panel panel, List<bi_sizeParam> queryLst, int ipageSize, string item_size, bi_deskroom_typeParam param)
        {
            // i indexes queryLst. It advances only when a UserItem slot is filled, so sizes go
            // into the slots in control order.
            int i = 0;
            foreach (Control c in panel.Controls)
            {
                if (c is UserPage)
                {
                    // Controls.Count minus the pager gives the number of slots. For 7 sizes and 4
                    // slots, 7 % 4 = 3, so there are 7 / 4 + 1 = 2 pages. For 8 sizes there are
                    // exactly 2.
                    if (ipageSize % (panel.Controls.Count - obligate) == 0)
                        ((UserPage)c).sizePage = ipageSize / (panel.Controls.Count - obligate);
                    else
                        ((UserPage)c).sizePage = ipageSize / (panel.Controls.Count - obligate) + 1;
                    break;
                }

                if (c is UserItem)
                {
                    // Slots beyond the sizes on this page are skipped and stay hidden from
                    // ClearTaste.
                    if (i >= queryLst.Count)
                    {
                        continue;
                    }
                    c.Visible = true;
                    decimal sale_prc = queryLst[i].sale_prc.ToDecimal();
                    // dr_flag "0" shows house_prc and falls back to sale_prc when house_prc is
                    // zero. Any other flag, or no room type, shows sale_prc.
                    if (param != null)
                    {
                        switch (param.dr_flag)
                        {
                            case "0":
                                sale_prc = queryLst[i].house_prc.ToDecimal();
                                if (sale_prc == 0) sale_prc = queryLst[i].sale_prc.ToDecimal();
                                break;
                            case "1":
                                sale_prc = queryLst[i].sale_prc.ToDecimal();
                                break;
                        }
                    }
                    ((UserItem)c).ItemSize = queryLst[i];
                    ((UserItem)c).sale_prc = sale_prc;
                    ((UserItem)c).BackColor = Color.FromArgb(233, 233, 233);
                    // Only the slot whose size text matches item_size is marked as selected.
                    if (!string.IsNullOrWhiteSpace(item_size) && item_size == queryLst[i].item_size)
                        ((UserItem)c).Checked = true;

                    i++;
                }
            }
        }

        #region 自定义规格

        /// <summary>
        /// Click handler for every size slot. It must be subscribed before the Init methods run,
        /// because they wrap it in an EventHandler at that point.
        /// </summary>
        public event Action<object, EventArgs> ItemSizeClick;

        /// <summary>
        /// 画按钮
        /// </summary>
        public void InitItemSize(Panel panel, int iRow = 1, int iCol = 0)
        {
            // x is the margin in pixels between cells and at the panel edge.
            int x = 5;
            try
            {
                if (iCol == 0)
                {
                    iCol = PosConfig.PosInstance.itemSetup.iCol;
                }
                // A 605-pixel-wide panel with 6 columns gives slots (605 - 5) / 6 - 5 = 95 pixels
                // wide.
                int imgWidth = (panel.Width - x) / iCol - x;
                int imgHeight = (panel.Height - x) / iRow;

                BizControlEx bizCtrlEx = new BizControlEx(x, imgHeight, imgWidth);
                List<PointEx> lstPoint = bizCtrlEx.GetCtrlPoint(panel.Width, panel.Height, iRow, iCol);

                // Every grid point except the last gets a hidden size slot. The last point is kept
                // for the pager.
                for (int i = 0; i < lstPoint.Count - obligate; i++)
                {
                    UserItem userItem = new UserItem((UserItem.Style)5);
                    userItem.Visible = false;
                    userItem.Width = imgWidth;
                    userItem.Height = imgHeight;
                    userItem.Location = new Point(lstPoint[i].x, lstPoint[i].y);
                    userItem.BackColor = Color.FromArgb(233, 233, 233);
                    userItem.BorderColor = Color.FromArgb(248, 123, 54);
                    userItem.Click += new EventHandler(this.ItemSizeClick);
                    panel.Controls.Add(userItem);
                }

                #region 分页组件

                UserPage userPage = new UserPage();
                userPage.Width = imgWidth;
                userPage.Height = imgHeight;
                userPage.BackColor = Color.FromArgb(223, 223, 223);
                // The pager sits on the final grid point, after all size slots, so BindItem
                // reaches the slots before it meets the pager.
                userPage.Location = new Point(lstPoint[lstPoint.Count - 1].x, lstPoint[lstPoint.Count - 1].y);

                userPage.NextPage += new Action<int>(ItemSizePage);
                panel.Controls.Add(userPage);

                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemSize), ex);
            }
        }

        /// <summary>
        /// 自助点餐画按钮
        /// </summary>
        public void SnackInitItemSize(Panel panel, Image img)
        {
            try
            {

                // Single-row layout with a background image. It builds iCol - 1 image slots and a
                // pager at the end of the row, and marshals control adds onto the UI thread.
                int x = 3;
                int y = 3;
                int iCol = PosConfig.PosInstance.itemSetup.iCol;
                // Each cell is panel width / iCol minus the 3-pixel gap. For 600 pixels and 6
                // columns that is 100 - 3 = 97.
                int imgWidth = Utils.ToIntEx(Convert.ToDecimal(panel.Width) / PosConfig.PosInstance.itemSetup.iCol - x);
                int iRow = 1;
                int iheight = iCol * iRow;

                // xOld is the gap plus an even share of the leftover width. For 600 pixels, 6
                // columns and 97-pixel cells, 600 - 6 * 100 = 0 leftover, so xOld = 3.
                int xOld = x + Convert.ToInt32(Math.Floor((Convert.ToDecimal(panel.Width) -
                    iCol * (imgWidth + x)) / (iCol + 1)));

                // yOld centres the row vertically. For a 100-pixel panel and a 60-pixel image:
                // floor((100 - 63) / 2) = 18, plus 3 gives 21.
                int yOld = y + Convert.ToInt32(Math.Floor((Convert.ToDecimal(panel.Height) -
                    iRow * (img.Height + y)) / (iRow + 1)));

                y = yOld;
                int iCount = 1;

                // With one row, this creates iCol - 1 slots. iCount reaches at most iCol, so the
                // row never wraps and the pager stays on the same line.
                for (int i = 0; i < iheight - 1; i++)
                {
                    // The first cell starts at xOld. Each later cell moves right by one gap plus
                    // one cell width.
                    if (iCount == 1)
                        x = xOld;
                    else
                        x = x + xOld + imgWidth;

                    UserItem userItem = new UserItem((UserItem.Style)5);
                    userItem.Visible = false;
                    userItem.Width = imgWidth;
                    userItem.Height = img.Height;
                    userItem.Location = new Point(x, y);
                    userItem.BackColor = Color.WhiteSmoke;
                    userItem.BorderColor = Color.FromArgb(248, 123, 54);
                    userItem.BackgroundImage = img;
                    userItem.BackgroundImageLayout = ImageLayout.Stretch;
                    userItem.Click += new EventHandler(this.ItemSizeClick);
                    // Adding a control from a worker thread must be marshalled to the UI thread.
                    // The pager added below does the same.
                    if (panel.InvokeRequired)
                        panel.Invoke(new ThreadStart(
                                delegate
                                {
                                    panel.Controls.Add(userItem);
                                }));
                    else
                        panel.Controls.Add(userItem);

                    iCount++;
                    if (iCount > iCol)
                    {
                        y = y + yOld + img.Height;
                        iCount = 1;
                    }
                }

                #region 分页组件
                UserPage userPage = new UserPage();
                userPage.Width = imgWidth;
                userPage.Height = img.Height;
                userPage.BackColor = Color.WhiteSmoke;

                userPage.BackgroundImage = img;
                userPage.BackgroundImageLayout = ImageLayout.Stretch;

                // The pager takes the next cell to the right of the last slot.
                x = x + xOld + imgWidth;
                userPage.Location = new Point(x, y);
                userPage.NextPage += new Action<int>(ItemSizePage);
                if (panel.InvokeRequired)
                    panel.Invoke(new ThreadStart(
                            delegate
                            {
                                panel.Controls.Add(userPage);
                            }));
                else
                    panel.Controls.Add(userPage);
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemSize), ex);
            }
        }

        /// <summary>
        /// 清空设置
        /// </summary>
        public void ClearTaste(Panel panel)
        {
            // Hides every size slot and resets its check mark and bound size. The pager and other
            // controls are left untouched.
            foreach (Control c in panel.Controls)
            {
                if (c is UserItem)
                {
                    c.Visible = false;
                    ((UserItem)c).Checked = false;
                    ((UserItem)c).ItemSize = null;
                }
            }
        }
        #endregion
    }
}
