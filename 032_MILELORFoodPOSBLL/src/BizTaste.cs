/*
 * Loads taste and cooking-method records from the cloud or local service proxy and shows them in a
 * WinForms panel laid out as an iRow by iCol grid. The last grid cell is a UserPage control and
 * every other cell is a UserItem, so one page holds iRow*iCol-1 records. InitItem builds the grid
 * once, and InitType adds two category buttons. Select or BindItem then fill it, calling
 * ClearTaste to hide all items before showing the current page. Click, double-click, category and
 * page events are raised through this class's public events.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Food.POS.BLL
{
    public class BizTaste
    {
        /// <summary>
        /// The softid argument is not read; SysParam.softId is sent instead. The page size is one
        /// less than the grid cell count because the last cell is the page control; a 4 by 5 grid
        /// gives 19.
        /// </summary>
        public void Select(Panel panel, int softid, string type, int iPageIndex)
        {
            MILELOR.Food.Model.PageQueryResult<MILELOR.Food.Model.bi_tasteParam> result = null;

            string msg = string.Empty;
            var reqParam = new MILELOR.Food.Model.bi_tasteParam();
            try
            {
                reqParam.softid = SysParam.softId;
                reqParam.taste_type = type;
                reqParam.iPageIndex = iPageIndex;
                reqParam.iPageSize = PosConfig.PosInstance.tasteSetup.iRow * PosConfig.PosInstance.tasteSetup.iCol - 1;
                // The btnItemTaste local setting chooses the query type, and it defaults to true
                // when the settings cannot be read or are empty.
                if (GetLocalValue("btnItemTaste", true))
                    reqParam.bizType = BizType.SetPosTaste;
                else
                    reqParam.bizType = BizType.AloneGetPosTaste;

                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<bi_tasteParam>(pubQueryModel.QTasteList, reqParam);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequestQuery<bi_tasteParam>(pubQueryModel.QTasteList, reqParam);
                }

                // Only the AloneGetPosTaste query is narrowed here, comparing against the type
                // left-padded to two characters, so "1" matches "01".
                if (reqParam.bizType == BizType.AloneGetPosTaste && type != "")
                    result.LstResult = result.LstResult.Where(p => p.taste_type == type.PadLeft(2, '0')).ToList();
                // The returned iPageSize is replaced by the count left after filtering, and
                // BindItem uses that count to work out the page total. The requested page is then
                // cut from the filtered list; for page 2 with size 19, records 20 to 38 are shown.
                if (result.iPageSize > 0)
                {
                    result.LstResult = result.LstResult.Where(x => x.taste_no != "-5").ToList();
                    result.iPageSize = result.LstResult.Count;
                    result.LstResult = result.LstResult.Skip((iPageIndex - 1) * reqParam.iPageSize).Take(reqParam.iPageSize).ToList();
                    BindItem(panel, result.LstResult, result.iPageSize);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown; the flag and message set on result are not
                // returned to the caller.
                if (result != null)
                {
                    result.bResult = false;
                    result.errMsg = ex.Message;
                }
                MILELOR.Utility.Log.WriteLog(typeof(BizTaste), ex);
            }
        }
        /// <summary>
        /// 获取本地配置
        /// </summary>
        /// <param name="key">字段名</param>
        /// <param name="def">没有此配置时的默认值</param>
        /// <returns></returns>
        private bool GetLocalValue(string key, bool def = false)
        {
            // Returns def when the settings query fails or returns nothing, and also when the key
            // is absent. A matching key gives true only when its value is exactly the lowercase
            // string "true".
            bool res = def;
            MILELOR.Food.Model.PageQueryResult<sys_localsystemParam> result = MILELOR.Food.POS.BLL.BizSystem.GetListLocalValue();
            if (result.bResult && result.LstResult != null && result.LstResult.Count > 0)
            {
                var isSign = false;
                for (int i = 0; i < result.LstResult.Count; i++)
                {
                    if (result.LstResult[i].sys_id == key)
                    {
                        res = (result.LstResult[i].sys_value == "true");
                        isSign = true;
                        break;
                    }
                }
                if (!isSign && !def)
                {
                    res = false;
                }
            }
            return res;
        }
        /// <summary>
        /// Asks for page size -1 with the SetPosTaste query and returns the whole filtered list
        /// rather than one page. It returns null when the service reports a page size of 0 or less.
        /// After an exception it returns whatever list the result already held, or null if no
        /// result arrived.
        /// </summary>
        public List<bi_tasteParam> QueryListTaste(int softid, string type, int iPageIndex)
        {
            MILELOR.Food.Model.PageQueryResult<MILELOR.Food.Model.bi_tasteParam> result = null;
            string msg = string.Empty;
            var reqParam = new MILELOR.Food.Model.bi_tasteParam();
            try
            {
                reqParam.softid = SysParam.softId;
                reqParam.taste_type = type;
                reqParam.iPageIndex = iPageIndex;
                reqParam.iPageSize = -1;
                int _iPageSize = PosConfig.PosInstance.tasteSetup.iRow * PosConfig.PosInstance.tasteSetup.iCol - 1;
                reqParam.bizType = BizType.SetPosTaste;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<bi_tasteParam>(pubQueryModel.QTasteList, reqParam);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequestQuery<bi_tasteParam>(pubQueryModel.QTasteList, reqParam);
                }

                if (result.iPageSize > 0)
                {
                    result.LstResult = result.LstResult.Where(x => x.taste_no != "-5").ToList();
                    return result.LstResult;
                }
                return null;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizTaste), ex);
                if (result == null)
                    return null;
                result.bResult = false;
                result.errMsg = ex.Message;
                return result.LstResult;
            }
        }

        /// <summary>
        /// ipageSize is the total record count and not the page size. The page total is that count
        /// divided by the grid's item count, rounded up; 45 records with 19 per page gives 45/19+1
        /// = 3.
        /// </summary>
        public void BindItem(Panel panel, List<bi_tasteParam> queryLst, int ipageSize)
        {
            ClearTaste(panel);
            int i = 0;
            foreach (Control item in panel.Controls)
            {
                if (item is UserPage)
                {
                    if (ipageSize % (PosConfig.PosInstance.tasteSetup.iRow * PosConfig.PosInstance.tasteSetup.iCol - 1) == 0)
                        ((UserPage)item).sizePage = ipageSize / (PosConfig.PosInstance.tasteSetup.iRow * PosConfig.PosInstance.tasteSetup.iCol - 1);
                    else
                        ((UserPage)item).sizePage = ipageSize / (PosConfig.PosInstance.tasteSetup.iRow * PosConfig.PosInstance.tasteSetup.iCol - 1) + 1;
                }
                else if (item is UserItem)
                {
                    // Items past the end of the list stay hidden from ClearTaste. Records are
                    // matched to UserItems in panel control order, which is the order InitItem
                    // added them.
                    if (i >= queryLst.Count)
                    {
                        continue;
                    }
                    item.Visible = true;
                    ((UserItem)item).Taste = queryLst[i];
                    ((UserItem)item).BackColor = Color.FromArgb(233, 233, 233);
                    // The first shown record starts out checked.
                    if (i == 0)
                        ((UserItem)item).Checked = true;
                    i++;
                }
            }
        }

        /// <summary>
        /// TasteClick is bound straight to each item's Click when InitItem runs, so handlers must
        /// be attached before that call. The double-click event is read at click time through
        /// taste_DoubleClick, so later subscribers still receive it.
        /// </summary>
        public event Action<object, EventArgs> TasteClick;
        public event Action<object, EventArgs> TasteDoubleClick;

        void taste_DoubleClick(object sender, EventArgs e)
        {
            if (this.TasteDoubleClick != null)
                TasteDoubleClick(sender, e);
        }
        public event Action<object, EventArgs> BtnTypeClick;
        public event Action<int> NextPage;
        /// <summary>
        /// Cell size is the panel size less one leading gap, split evenly, less a trailing gap; a
        /// 505-wide panel with 5 columns gives (505-5)/5-5 = 95. Each control is added through
        /// Invoke when called off the UI thread.
        /// </summary>
        public void InitItem(Panel panel)
        {
            int space = 5;
            int iRow = PosConfig.PosInstance.tasteSetup.iRow;
            int iCol = PosConfig.PosInstance.tasteSetup.iCol;
            int ctrlWidth = (panel.Width - space) / iCol - space;
            int ctrlHeight = (panel.Height - space) / iRow - space;
            MILELOR.Food.ControlEx.BizControlEx ctrlUtil = new MILELOR.Food.ControlEx.BizControlEx(space, ctrlHeight, ctrlWidth);
            var pointLst = ctrlUtil.GetCtrlPoint(panel.Width, panel.Height, iRow, iCol);
            // All points except the last become hidden taste items; the last point is kept for the
            // page control.
            for (int i = 0; i < pointLst.Count - 1; i++)
            {
                UserItem taste = new UserItem(UserItem.Style.Taste);
                taste.Visible = false;
                taste.Width = ctrlWidth;
                taste.Height = ctrlHeight;
                taste.Location = new Point(pointLst[i].x, pointLst[i].y);
                taste.BackColor = Color.FromArgb(233, 233, 233);
                taste.BorderColor = Color.FromArgb(248, 123, 54);
                taste.DoubleClick += new EventHandler(taste_DoubleClick);
                taste.Click += new EventHandler(TasteClick);
                if (panel.InvokeRequired)
                    panel.Invoke(new System.Threading.ThreadStart(() => { panel.Controls.Add(taste); }));
                else
                    panel.Controls.Add(taste);
            }

            UserPage nextPage = new UserPage();
            nextPage.Width = ctrlWidth;
            nextPage.Height = ctrlHeight;
            nextPage.BackColor = Color.FromArgb(210, 223, 242);
            nextPage.Location = new Point(pointLst[pointLst.Count - 1].x, pointLst[pointLst.Count - 1].y);
            // This copies the NextPage handlers present now, so subscribers added after InitItem
            // are not forwarded.
            nextPage.NextPage += NextPage;
            if (panel.InvokeRequired)
                panel.Invoke(new System.Threading.ThreadStart(() => { panel.Controls.Add(nextPage); }));
            else
                panel.Controls.Add(nextPage);
        }

        /// <summary>
        /// Stacks two full-width buttons, tagged 1 and 2, each one seventh of the panel height with
        /// a 10-pixel gap. With a 350-high panel both are 50 high, at y 5 and y 65. Only the first
        /// starts checked, and both send their Click to the BtnTypeClick handlers attached at the
        /// time of this call.
        /// </summary>
        public void InitType(Panel panel)
        {
            int space = 5;
            BtnState btnCheckout = new BtnState();
            btnCheckout.ButtonText = "做法";
            btnCheckout.Tag = 1;
            btnCheckout.BorderType = DockStyle.None;
            btnCheckout.Grp = 0;
            btnCheckout.Font = new System.Drawing.Font("微软雅黑", 12F);
            btnCheckout.BorderColor = Color.FromArgb(255, 255, 255);
            btnCheckout.BackColor = btnCheckout.ButtonLostColor = Color.FromArgb(248, 123, 54);
            btnCheckout.ForeColor = Color.White;
            btnCheckout.ButtonGotColor = Color.FromArgb(252, 155, 101);
            btnCheckout.Height = panel.Height / 7;
            btnCheckout.Location = new Point(10, space);
            btnCheckout.Width = panel.Width - 20;
            space += btnCheckout.Height + 10;
            btnCheckout.Checked = true;
            btnCheckout.Click += new EventHandler(BtnTypeClick);
            if (panel.InvokeRequired)
                panel.Invoke(new System.Threading.ThreadStart(() => { panel.Controls.Add(btnCheckout); }));
            else
                panel.Controls.Add(btnCheckout);

            btnCheckout = new BtnState();
            btnCheckout.ButtonText = "口味";
            btnCheckout.Tag = 2;
            btnCheckout.BorderType = DockStyle.None;
            btnCheckout.Grp = 0;
            btnCheckout.Font = new System.Drawing.Font("微软雅黑", 12F);
            btnCheckout.BorderColor = Color.FromArgb(255, 255, 255);
            btnCheckout.BackColor = btnCheckout.ButtonLostColor = Color.FromArgb(248, 123, 54);
            btnCheckout.ForeColor = Color.White;
            btnCheckout.ButtonGotColor = Color.FromArgb(252, 155, 101);
            btnCheckout.Height = panel.Height / 7;
            btnCheckout.Location = new Point(10, space);
            btnCheckout.Width = panel.Width - 20;
            space += btnCheckout.Height + 10;
            btnCheckout.Click += new EventHandler(BtnTypeClick);
            if (panel.InvokeRequired)
                panel.Invoke(new System.Threading.ThreadStart(() => { panel.Controls.Add(btnCheckout); }));
            else
                panel.Controls.Add(btnCheckout);
        }

        /// <summary>
        /// Only UserItems are reset; the page control keeps its page total until BindItem sets it
        /// again.
        /// </summary>
        public void ClearTaste(Panel panel)
        {
            foreach (Control item in panel.Controls)
            {
                if (item is UserItem)
                {
                    item.Visible = false;
                    ((UserItem)item).Checked = false;
                    ((UserItem)item).Taste = null;
                }
            }
        }

        /// <summary>
        /// 客户要求表 of the handheld (005 FrmMoble writes the lines to a .TXT file and lists tasteNameList), in the
        /// layout of 036's BizTaste.GetTasteModels: taste code left-padded with '0' to 3, name (20), pinyin code (10)
        /// padded by Print.GetOrderDishesText (a Chinese character counts two), then 10 spaces. A code of 4 or more
        /// characters is left out and named in tasteNameList with 036's reason; the others are listed by name.
        /// </summary>
        public List<string> GetTasteModels(int softid, ref List<string> tasteNameList)
        {
            // tasteNameList is always replaced by a new list, so anything the caller passed in is
            // discarded.
            List<string> lines = new List<string>();
            tasteNameList = new List<string>();
            // A null type and page -1 fetch every record. When the query returns null, both lists
            // come back empty.
            List<bi_tasteParam> tastes = QueryListTaste(softid, null, -1);
            if (tastes == null) return lines;
            foreach (bi_tasteParam taste in tastes)
            {
                string tasteNo = MILELOR.Utility.Utils.ToStringEx(taste.taste_no);
                // The length test runs on the converted code string, so "999" passes while "1000"
                // is rejected.
                if (tasteNo.Length >= 4)
                {
                    tasteNameList.Add("做法ID" + tasteNo + " " + taste.taste_name + " ,已超出口味做法(客户要求表)最大种类，最大种类为999种");
                    continue;
                }
                // The code is zero-padded on the left, so "7" becomes "007".
                lines.Add(tasteNo.PadLeft(3, '0') + MILELOR.Utility.Print.GetOrderDishesText(MILELOR.Utility.Utils.ToStringEx(taste.taste_name), 20)
                    + MILELOR.Utility.Print.GetOrderDishesText(MILELOR.Utility.Utils.ToStringEx(taste.py_code), 10) + string.Empty.PadRight(10, ' '));
                tasteNameList.Add(taste.taste_name);
            }
            return lines;
        }
    }
}
