/*
 * Shows a product's preparation options as a grid of UserItem buttons, filled one page at a time
 * from the cloud or local service. InitItem or SnackInitItem builds the controls once and resets
 * obligate, iRow and iCol, which Select then uses to compute the page size. Select clears the
 * panel, queries, filters and slices one page locally, then hands it to BindItem, which also sets
 * the page count on the UserPage. Clicks on option buttons, the paging control and the cancel
 * button reach callers through TasteClick, TastePage and TasteDelClick. GetLocalValue reads a
 * local on/off setting that picks the query type.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Food.POS.BLL
{
    public class BizItemTaste
    {
        /// <summary>
        /// Number of grid cells held back from option buttons for the paging control and the cancel
        /// button; the page size is always iRow * iCol - obligate, so a layout method should run
        /// before Select.
        /// </summary>
        private int obligate = 1;
        /// <summary>
        /// Starts from the taste setup grid, but InitItem and SnackInitItem overwrite both values,
        /// so after either one runs the page size follows the item setup column count instead.
        /// </summary>
        private int iRow = PosConfig.PosInstance.tasteSetup.iRow;
        private int iCol = PosConfig.PosInstance.tasteSetup.iCol;

        /// <summary>
        /// These events are turned into control handlers when the layout is built, so subscribers
        /// must be attached before InitItem or SnackInitItem; creating a handler from an event with
        /// no subscriber throws, and subscribers added later are not reached by controls already
        /// created.
        /// </summary>
        public event Action<object, EventArgs> TasteClick;
        public event Action<object, EventArgs> TasteDelClick;
        public event Action<int> TastePage;

        /// <summary>
        /// 查询商品做法
        /// </summary>
        public void Select(Panel panel, int softid, int itemId, int iPageIndex, string taste_type = "")
        {
            //商品做法查询
            PageQueryResult<bi_itemtasteParam> PageQueryResult = null;
            string ErrMsgStr = string.Empty;

            bi_itemtasteParam bi_itemtasteParam = new bi_itemtasteParam();
            try
            {
                // Every UserItem is hidden and emptied first, so a failed or empty query never
                // leaves the previous page's options on screen.
                ClearTaste(panel);

                bi_itemtasteParam.softid = MILELOR.Food.Model.SysParam.softId;

                bi_itemtasteParam.item_id = itemId;

                bi_itemtasteParam.taste_type = taste_type;

                bi_itemtasteParam.iPageIndex = iPageIndex;

                // Page size is the grid minus the reserved cells; for example, 2 rows × 5 columns
                // with obligate 2 gives 8 options per page.
                bi_itemtasteParam.iPageSize = iRow * iCol - obligate;
                //查询条件
                if (GetLocalValue("btnItemTaste", true))
                {
                    bi_itemtasteParam.bizType = BizType.operat;
                }
                else
                    bi_itemtasteParam.bizType = BizType.CustomWhere2;

                if (MILELOR.Food.Model.SysParam.IsCloudModel)
                {
                    // 走阿里云
                    PageQueryResult = AliSrvProxy.WebRequestQuery<bi_itemtasteParam>(pubQueryModel.bi_itemtaste, bi_itemtasteParam);
                }
                else
                {
                    PageQueryResult = PosProxy.WebRequestQuery<bi_itemtasteParam>(pubQueryModel.bi_itemtaste, bi_itemtasteParam);
                }
                // taste_type is left-padded with zeros to two characters before comparing, so a
                // caller passing "1" matches records stored as "01".
                if (bi_itemtasteParam.bizType == BizType.CustomWhere2 && taste_type != "")
                {
                    PageQueryResult.LstResult = PageQueryResult.LstResult.Where(p => p.taste_type == taste_type.PadLeft(2, '0')).ToList();
                }
                // Binding needs a positive iPageSize from the service and an itemId other than
                // -1000; otherwise the buttons stay hidden from ClearTaste and the paging control
                // is set to a single page.
                if (PageQueryResult.iPageSize > 0&&itemId!=-1000)
                {
                    //去除样本库默认数据
                    PageQueryResult.LstResult = PageQueryResult.LstResult.Where(x => x.taste_no != "-5").ToList();
                    // From here on, iPageSize holds the filtered total, which BindItem turns into
                    // a page count rather than using it as a page size.
                    PageQueryResult.iPageSize = PageQueryResult.LstResult.Count;
                     // The page is cut locally from the full list; with a page size of 8, page 2
                     // skips 8 records and takes up to the next 8.
                     PageQueryResult.LstResult = PageQueryResult.LstResult.Skip((iPageIndex - 1) * bi_itemtasteParam.iPageSize).Take(bi_itemtasteParam.iPageSize).ToList();
                    BindItem(panel,PageQueryResult.LstResult,PageQueryResult.iPageSize);
                }
                else
                {
                    // The loop stops at the first UserPage found; no other control is touched.
                    foreach (Control control in panel.Controls)
                    {
                        if (control is UserPage)
                        {
                            (control as UserPage).sizePage = 1;
                            break;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Exceptions are logged and not rethrown, so the panel keeps whatever state it had
                // reached, usually cleared by ClearTaste.
                if (PageQueryResult != null)
                {
                    PageQueryResult.bResult = false;
                    PageQueryResult.errMsg = ex.Message;
                }
                Log.WriteLog(typeof(BizTaste), ex);
            }
        }
       
        /// <summary>
        /// Walks the panel controls in order and gives each UserItem one record; ipageSize is the
        /// total record count, used only to work out the number of pages.
        /// </summary>
        private void BindItem(Panel panel, List<bi_itemtasteParam> queryLst,int ipageSize)
        {
            int index = 0;
            foreach (Control control in panel.Controls)
            {
                if (control is UserPage)
                {
                    // The page count is a ceiling division: 17 records at 8 per page gives 17 / 8
                    // = 2, plus 1 for the remainder, which makes 3; 16 records give exactly 2.
                    if (ipageSize % (iRow * iCol - obligate) == 0) (control as UserPage).sizePage = ipageSize / (iRow * iCol - obligate);
                    else (control as UserPage).sizePage = ipageSize / (iRow * iCol - obligate) + 1;
                }
                else if (control is UserItem)
                {
                    // UserItems left over after the page's records run out stay hidden, as
                    // ClearTaste left them.
                    if (index < queryLst.Count)
                    {
                        // Each record is copied into a new bi_tasteParam, with item_id mapped to
                        // itemId, so the control holds its own object rather than the list entry.
                        control.Visible = true;

                        (control as UserItem).Taste = new bi_tasteParam
                        {
                            add_range = queryLst[index].add_range,
                            add_type = queryLst[index].add_type,
                            addchg_flag = queryLst[index].addchg_flag,
                            itemId = queryLst[index].item_id,
                            qty_dou = queryLst[index].qty_dou,
                            softid = queryLst[index].softid,
                            taste_name = queryLst[index].taste_name,
                            taste_no = queryLst[index].taste_no,
                            taste_type = queryLst[index].taste_type
                        };                      

                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Lays out a two-row grid whose last two points are reserved: every earlier point gets a
        /// hidden option button, the second-to-last gets the paging control and the last gets the
        /// cancel button, so GetCtrlPoint must return at least two points.
        /// </summary>
        public void InitItem(Panel panel)
        {
            int spacing = 5;//边框间距

            obligate = 2;//预留2个
            iRow = 2;
            iCol = MILELOR.Food.Model.PosConfig.PosInstance.itemSetup.iCol;

            // Each cell spreads the panel over the grid with 5 pixels of spacing; for example, a
            // panel 505 wide with 5 columns gives (505 - 5) / 5 - 5 = 95.
            int ctrlWidth = (panel.Width - spacing) / iCol - spacing;
            int ctrlHeigth = (panel.Height - spacing) / iRow - spacing;
 
            BizControlEx bizControlEx = new BizControlEx(spacing, ctrlHeigth, ctrlWidth);
            List<PointEx> lstPoint = bizControlEx.GetCtrlPoint(panel.Width, panel.Height, iRow, iCol);

            for (int i = 0; i < lstPoint.Count-obligate; i++)
            {
                UserItem userItem = new UserItem(UserItem.Style.Taste);
                userItem.Visible = false;
                userItem.Width = ctrlWidth;
                userItem.Height = ctrlHeigth;
                userItem.Location = new System.Drawing.Point(lstPoint[i].x, lstPoint[i].y);
                userItem.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
                userItem.BorderColor= System.Drawing.Color.FromArgb(248, 123, 54);

                userItem.Click += new EventHandler(this.TasteClick);

                panel.Controls.Add(userItem);
            }

            UserPage userPage = new UserPage();
            userPage.Width = ctrlWidth;
            userPage.Height = ctrlHeigth;
            userPage.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
            userPage.Location = new System.Drawing.Point(lstPoint[lstPoint.Count-2].x, lstPoint[lstPoint.Count-2].y);
            userPage.NextPage += new Action<int>(this.TastePage);
            panel.Controls.Add(userPage);

            ButtonEx btn_Sure = new ButtonEx();
            btn_Sure.Width = ctrlWidth;
            btn_Sure.Height = ctrlHeigth;
            btn_Sure.ForeColor = System.Drawing.Color.Black;
            btn_Sure.BackColor = System.Drawing.Color.Transparent;
            btn_Sure.ButtonText = "取消做法";
            // The chained assignment sets ButtonLostColor and BackColor together, and
            // ButtonGotColor then copies the same colour, so both button states look the same.
            btn_Sure.ButtonLostColor = btn_Sure.BackColor = System.Drawing.Color.FromArgb(210, 223, 242);
            btn_Sure.ButtonGotColor = btn_Sure.BackColor;

            btn_Sure.BorderType = DockStyle.None;
            btn_Sure.Location = new System.Drawing.Point(lstPoint[lstPoint.Count-1].x, lstPoint[lstPoint.Count-1].y);
            btn_Sure.Click += new EventHandler(this.TasteDelClick);
            panel.Controls.Add(btn_Sure);
        }

        /// <summary>
        /// Snack layout: two rows of buttons sized to the image height, with the paging control and
        /// cancel button after the last taste button in the same row. obligate is set to 2 here,
        /// so Select pages with the two reserved cells left out.
        /// </summary>
        public void SnackInitItem(Panel panel, System.Drawing.Image img)
        {
            int poinX = 3, poinY = 3;//默认X,Y边框
            obligate = 2;//预留2个
            // Rows and columns are swapped relative to InitItem, but their product, and so the
            // page size, stays the same: itemSetup.iCol × 2 - 2.
            iRow = MILELOR.Food.Model.PosConfig.PosInstance.itemSetup.iCol;
            iCol = 2;

            int crow = Model.PosConfig.PosInstance.itemSetup.iCol;

            // Button width is the panel width divided by the column count, minus the 3-pixel
            // margin; for example, 600 / 4 - 3 = 147.
            int ctrlWidth = Utils.ToIntEx(Convert.ToDecimal(panel.Width) / Model.PosConfig.PosInstance.itemSetup.iCol - poinX);

            int num = 2;
            int maxCtrlNum = crow * num;

            // p is the horizontal gap, the 3-pixel margin plus an even share of the width left
            // after all columns, e.g. 3 + floor((600 - 4 × 150) / 5) = 3; h works the same way
            // vertically for two rows of image-high buttons, e.g. a panel 200 high and an image 60
            // high give 3 + floor((200 - 126) / 3) = 27.
            var p = poinX + Utils.ToIntEx(Math.Floor((Convert.ToDecimal(panel.Width) - crow * (ctrlWidth + poinX)) / (crow + 1)));
            var h = poinY + Utils.ToIntEx(Math.Floor((Convert.ToDecimal(panel.Height) - num * (img.Height + poinY)) / (num + 1)));

            poinY = h;
            int index = 1;

            // Places 2 × crow - 2 option buttons; index counts columns from 1 to crow, puts X back
            // at p at the start of each row, and moves Y down by h plus the image height after a
            // full row.
            for (int i = 0; i < maxCtrlNum - 2; i++)
            {
                if (index == 1) poinX = p;
                else poinX = poinX + p + ctrlWidth;

                UserItem userItem = new UserItem(UserItem.Style.Taste);
                userItem.Visible = false;
                userItem.Width = ctrlWidth; userItem.Height = img.Height;
                userItem.Location = new System.Drawing.Point(poinX, poinY);
                userItem.BackColor = System.Drawing.Color.WhiteSmoke;
                userItem.BorderColor = System.Drawing.Color.FromArgb(248, 123, 54);
                userItem.BackgroundImage = img;
                userItem.BackgroundImageLayout = ImageLayout.Stretch;
                userItem.Click += new EventHandler(this.TasteClick);

                // When the panel belongs to another thread, the add is run on the panel's thread
                // through Invoke.
                if (panel.InvokeRequired)
                    panel.Invoke(new System.Threading.ThreadStart(delegate
                    {
                        panel.Controls.Add(userItem);
                    }));
                else
                {
                    panel.Controls.Add(userItem);
                }
                index++;
                if (index > crow) { poinY = poinY + h + img.Height; index = 1; }
            }

            UserPage userPage = new UserPage();
            userPage.Width = ctrlWidth; userPage.Height = img.Height;
            userPage.BackColor = System.Drawing.Color.WhiteSmoke;
            userPage.BackgroundImage = img;
            userPage.BackgroundImageLayout = ImageLayout.Stretch;
            // The last row holds crow - 2 option buttons, so the paging control and then the
            // cancel button take the next two column positions along that row.
            poinX = poinX + p + ctrlWidth;
            userPage.Location = new System.Drawing.Point(poinX, poinY);
            userPage.NextPage += new Action<int>(this.TastePage);
            panel.Controls.Add(userPage);

            ButtonEx btn_Sure = new ButtonEx();
            btn_Sure.Width = ctrlWidth; btn_Sure.Height = img.Height;
            btn_Sure.ForeColor = System.Drawing.Color.Black;
            btn_Sure.BackColor = System.Drawing.Color.WhiteSmoke;
            btn_Sure.BackgroundImage = img;
            btn_Sure.BackgroundImageLayout = ImageLayout.Stretch;
            btn_Sure.ButtonText = "取消做法";
            poinX = poinX + p + ctrlWidth;
            btn_Sure.Location = new System.Drawing.Point(poinX, poinY);
            btn_Sure.Click += new EventHandler(this.TasteDelClick);

            if (panel.InvokeRequired)
                panel.Invoke(new System.Threading.ThreadStart(delegate
                {
                    panel.Controls.Add(btn_Sure);
                }));
            else
            {
                panel.Controls.Add(btn_Sure);
            }
        }


        /// <summary>
        /// Only UserItems are reset; the paging control and cancel button added by the layout
        /// methods keep their state.
        /// </summary>
        public void ClearTaste(Panel panel)
        {
            foreach (Control cltTaste in panel.Controls)
            {
                if (cltTaste is UserItem)
                {
                    (cltTaste as UserItem).Visible = false;
                    (cltTaste as UserItem).Checked = false;
                    (cltTaste as UserItem).Taste = null;
                }
            }
        }
        /// <summary>
        /// 获取全部做法
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public List<bi_itemtasteParam> GetAllTasteInfo(int itemId)
        {
            // Exceptions from the proxy calls are not caught here and reach the caller; the
            // returned list is whatever LstResult the service gave.
            List<bi_itemtasteParam> lstResult = new List<bi_itemtasteParam>();
            bi_itemtasteParam bi_itemtasteParam = new bi_itemtasteParam();
            bi_itemtasteParam.bizType = BizType.CustomWhere2;
            bi_itemtasteParam.softid = MILELOR.Food.Model.SysParam.softId;
            bi_itemtasteParam.iPageIndex = -1;
            if (MILELOR.Food.Model.SysParam.IsCloudModel)
            {
                // 走阿里云
                lstResult = AliSrvProxy.WebRequestQuery<bi_itemtasteParam>(pubQueryModel.bi_itemtaste, bi_itemtasteParam).LstResult;
            }
            else
            {
                lstResult = PosProxy.WebRequestQuery<bi_itemtasteParam>(pubQueryModel.bi_itemtaste, bi_itemtasteParam).LstResult;
            }
            return lstResult;
        }
        /// <summary>
        /// 若为系统参数
        /// 没有找到 key
        /// def=True 返回true
        /// def = False 返回false
        /// 找到 key
        /// def=True 返回 对应结果
        /// def = False 返回 对应结果
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private bool GetLocalValue(string key, bool def = false)
        {
            // The settings list is fetched again on every call, and the first entry whose sys_id
            // equals key decides the result: true only for the exact lowercase string "true". A
            // failed or empty fetch, or a missing key, leaves def, because the branch after the
            // loop sets false only when def is already false.
            bool result = def;
            PageQueryResult<sys_localsystemParam> queryResult = BizSystem.GetListLocalValue();

            if (queryResult.bResult && queryResult.LstResult != null && queryResult.LstResult.Count > 0)
            {
                bool flag = false;
                for (int i = 0; i < queryResult.LstResult.Count; i++)
                {
                    if (queryResult.LstResult[i].sys_id == key)
                    {
                        result = queryResult.LstResult[i].sys_value == "true";
                        flag = true;
                        break;
                    }
                }
                if (!flag && !def)
                {
                    result = false;
                }
            }
            return result;
        }
    }
}
