/*
 * Loads item classes and the station's hidden-class list, and turns classes into rows of BtnState
 * buttons inside a PanelEx. Top-level classes have parent_no "0", and child classes carry their
 * parent's cls_no. Queries are built from SysParam (softId, BranchNo, and NewPosMenu when set). In
 * cloud mode they go through the DalItemCls and DalItemJHCls aliases; otherwise they go to
 * PosProxy. The two Bind methods clear the panel, drop hidden classes, page the list in memory,
 * add buttons wired to BtnBigClsClick or BtnClsClick, and report a page count through
 * ItemBigClsPageSize or ItemClsPageSize. The hidden list they filter on comes from the caller,
 * typically as read by GetHiddenItemCls.
 */
using DalItemCls = MILELOR.Food.BLL.BizItemCls;
using DalItemJHCls = MILELOR.Food.BLL.BizItemClsJH;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.POS.BLL
{
    public class BizCls
    {
        /// <summary>
        /// Each bound button wraps the delegate held at the moment it is built, so handlers added
        /// later are not called by existing buttons. If an event has no subscriber, wrapping it
        /// throws, and the Bind method's catch logs the error and stops adding buttons.
        /// </summary>
        public event Action<object, EventArgs> BtnBigClsClick;
        public event Action<object, EventArgs> BtnClsClick;

        /// <summary>
        /// Raised with the total page count after a bind. Raising it with no subscriber throws, and
        /// the error is caught and logged by the Bind method.
        /// </summary>
        public event Action<int> ItemClsPageSize;
        public event Action<int> ItemBigClsPageSize;
        /// <summary>
        /// 获取商品分类
        /// </summary>
        public List<bi_clsParam> GetItemCls()
        {
            // Builds the result in two stages: first the top-level classes, then one extra query
            // per top-level class to append its children. The list is all parents first, followed
            // by children grouped by parent in parent order.
            bi_clsParam param = new bi_clsParam();
            if (!string.IsNullOrEmpty(SysParam.NewPosMenu))
            {
                param.bizType = BizType.条件查询商品分类_菜单;
                param.pos_menu = SysParam.NewPosMenu;
            }
            else
            {
                param.bizType = BizType.条件查询商品分类_主传参;
            }
            param.parent_no = "0";
            param.iPageIndex = -1;
            param.iPageSize = 0;
            param.softid = SysParam.softId;
            param.branch_no = SysParam.BranchNo;
            param.output_flag = "1";
            PageQueryResult<bi_clsParam> res = null;
            if (SysParam.IsCloudModel)
            {
                res = new DalItemCls().GetPageLst(param);
            }
            else
            {
                res = PosProxy.WebRequestQuery<bi_clsParam>(pubQueryModel.条件查询商品分类, param);
            }
            // A null top-level list returns null rather than an empty list.
            if (res.LstResult == null)
                return null;
            List<bi_clsParam> reslist = new List<bi_clsParam>();
            reslist.AddRange(res.LstResult);

            //查询所有小类
            bi_clsParam paramCh = new bi_clsParam();
            if (!string.IsNullOrEmpty(SysParam.NewPosMenu))
            {
                paramCh.bizType = BizType.条件查询商品分类_菜单;
                paramCh.pos_menu = SysParam.NewPosMenu;
            }
            else
            {
                paramCh.bizType = BizType.条件查询商品分类_主传参;
            }
            paramCh.softid = SysParam.softId;
            paramCh.output_flag = "1";
            paramCh.branch_no = SysParam.BranchNo;
            foreach (var item in res.LstResult)
            {
                // Class "00" stays in the list but is never queried for children.
                if (item.cls_no == "00")//特殊处理预置类
                {
                    continue;
                }
                paramCh.parent_no = item.cls_no;
                PageQueryResult<bi_clsParam> resCh = null;
                if (SysParam.IsCloudModel)
                {
                    if (!string.IsNullOrEmpty(SysParam.NewPosMenu))
                    {
                        resCh = new DalItemCls().GetPosMenuLst(paramCh);
                    }
                    else
                    {
                        resCh = new DalItemCls().GetPageLst(paramCh);
                    }
                }
                else
                {
                    resCh = PosProxy.WebRequestQuery<bi_clsParam>(pubQueryModel.条件查询商品分类, paramCh);
                }
                // A parent whose child query returns no list adds nothing and does not stop the
                // loop.
                if (resCh.LstResult == null)
                {
                    continue;
                }
                reslist.AddRange(resCh.LstResult);
            }
            return reslist;
        }

        /// <summary>
        /// 隐藏的分类
        /// </summary>
        /// <returns></returns>

        public List<bi_clsParam> GetHiddenItemCls()
        {
            // Returns the hidden classes stored for this branch and station number (SysParam.Jh).
            bi_clsJHParam param = new bi_clsJHParam();
            param.softid = SysParam.softId;
            param.branchNo = SysParam.BranchNo;
            param.jh_no = SysParam.Jh;
            param.bizType = BizType.查询整单优惠的折扣方式;
            PageQueryResult<bi_clsJHParam> res;
            if (SysParam.IsCloudModel)
            {
                res = new DalItemJHCls().GetPageLst(param);
            }
            else
            {
                res = PosProxy.WebRequestQuery<bi_clsJHParam>(pubQueryModel.查询门店隐藏的分类, param);
            }
            // Yields null when the response or its Result is missing.
            return res?.Result?.clsData;
        }

        /// <summary>
        /// 保存隐藏的分类
        /// </summary>
        /// <returns></returns>

        public bool AddddenItemCls(List<bi_clsParam> data)
        {
            // Stores the given classes as hidden for this branch and station with bizType 新增, and
            // returns the backend's success flag.
            bi_clsJHParam param = new bi_clsJHParam();
            param.softid = SysParam.softId;
            param.branchNo = SysParam.BranchNo;
            param.jh_no = SysParam.Jh;
            param.clsData = data;
            param.bizType = BizType.新增;
            BizResult res;
            if (SysParam.IsCloudModel)
            {
                res = new DalItemJHCls().Insert(param);
            }
            else
            {
                // Outside cloud mode, save and clear go to the same query model, and only bizType
                // (新增 or 删除) tells them apart.
                res = PosProxy.WebRequest(pubQueryModel.查询门店隐藏的分类, param);
            }
            return res.bResult;
        }
        /// <summary>
        /// 清空隐藏的分类
        /// </summary>
        /// <returns></returns>

        public bool DeleteddenItemCls()
        {
            // Removes the hidden-class entries for this branch and station with bizType 删除, and
            // returns the backend's success flag.
            bi_clsJHParam param = new bi_clsJHParam();
            param.softid = SysParam.softId;
            param.branchNo = SysParam.BranchNo;
            param.jh_no = SysParam.Jh;
            param.bizType = BizType.删除;
            BizResult res;
            if (SysParam.IsCloudModel)
            {
                res = new DalItemJHCls().Delete(param);
            }
            else
            {
                res = PosProxy.WebRequest(pubQueryModel.查询门店隐藏的分类, param);
            }
            return res.bResult;
        }

        /// <summary>
        /// 绑定大类
        /// </summary>
        public void BindBigItemCls(PanelEx panel, int pageIndex, int pageSize, ref string selClsNo, List<bi_clsParam> resultHideen = null)
        {
            // Fills the panel with top-level class buttons for one page. It writes the first shown
            // class into selClsNo so the caller can bind its children next.
            bi_clsParam param = new bi_clsParam();
            if (!string.IsNullOrEmpty(SysParam.NewPosMenu))
            {
                param.bizType = BizType.条件查询商品分类_菜单;
                param.pos_menu = SysParam.NewPosMenu;
            }
            else
            {
                param.bizType = BizType.条件查询商品分类_主传参;
            }
            // pageSize goes both into the query and into the in-memory Skip/Take below. A pageSize
            // of 0 makes the page-count division throw, and that error is caught and logged.
            int dealPageSize = pageSize;
            param.parent_no = "0";
            param.iPageIndex = pageIndex;
            param.iPageSize = dealPageSize;
            param.softid = SysParam.softId;
            param.branch_no = SysParam.BranchNo;
            param.output_flag = "1";
            int startX = 0;
            bool isFirst = true;

            try
            {
                // Controls must be changed on the panel's UI thread, so clearing and adding are
                // marshalled through Invoke when called from another thread.
                if (panel.Controls != null)
                {
                    if (panel.InvokeRequired)
                        panel.Invoke(new ThreadStart(() =>
                        {
                            panel.Controls.Clear();
                        }));
                    else
                        panel.Controls.Clear();
                }

                PageQueryResult<bi_clsParam> res = null;

                if (SysParam.IsCloudModel)
                {
                    if (!string.IsNullOrEmpty(SysParam.NewPosMenu))
                    {
                        res = new DalItemCls().GetPosMenuLst(param);
                    }
                    else
                    {
                        res = new DalItemCls().GetPageLst(param);
                    }
                }
                else
                {
                    res = PosProxy.WebRequestQuery<bi_clsParam>(pubQueryModel.条件查询商品分类, param);
                }
                if (res.LstResult == null)
                    return;
                //是否显示预置类
                if (!LocalConfig.ShowDefaultCls)
                {
                    // The default class is filtered by its display name, not by cls_no.
                    res.LstResult = res.LstResult?.FindAll(x => x.cls_name != "预置类");
                }
                // 去掉隐藏数据
                if (resultHideen?.Count > 0 && res.LstResult != null)
                {
                    // Only hidden entries with parent_no "0" apply to this row. Where no class
                    // matches, Remove is given null and leaves the list unchanged.
                    foreach (var itemcls in resultHideen.Where(p => p.parent_no == "0")
                        )
                    {
                        res.LstResult.Remove(
                            res.LstResult.Where(p => p.cls_no == itemcls.cls_no).FirstOrDefault());
                    }
                }
                // Pages by position. For example, pageIndex 2 with dealPageSize 8 skips 8 and
                // keeps items 9 to 16, and a pageIndex below 1 starts from the first item.
                res.LstResult = res.LstResult.Skip((pageIndex - 1) * dealPageSize).Take(dealPageSize).ToList();
                foreach (var item in res.LstResult)
                {
                    param.bizType = BizType.查询菜品档案生鲜菜标记;
                    param.cls_no = item.cls_no;

                    BtnState button = new BtnState();
                    button.ButtonText = item.cls_name;
                    button.Tag = item.cls_no;
                    button.BorderType = DockStyle.None;
                    button.Grp = 0;
                    button.Font = new System.Drawing.Font("微软雅黑", 10.5F);
                    button.BorderColor = System.Drawing.Color.FromArgb(255, 255, 255);
                    button.ButtonLostColor = button.BackColor = System.Drawing.Color.FromArgb(248, 123, 54);
                    button.ForeColor = System.Drawing.Color.White;
                    button.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
                    // Buttons are 75 wide with a 5-pixel gap, so they sit at x = 0, 80, 160 and so
                    // on, 5 pixels from the top and 10 shorter than the panel.
                    button.Height = panel.Height - 10;
                    button.Location = new System.Drawing.Point(startX, 5);
                    button.Width = 75;
                    startX = startX + button.Width + 5;
                    // Only the first button on the page is checked. An empty page leaves selClsNo
                    // as the caller passed it.
                    if (isFirst)
                    {
                        button.Checked = true;
                        selClsNo = item.cls_no;
                    }
                    button.Click += new EventHandler(BtnBigClsClick);
                    if (panel.InvokeRequired)
                        panel.Invoke(new ThreadStart(() =>
                        {
                            panel.Controls.Add(button);
                        }));
                    else
                        panel.Controls.Add(button);
                    isFirst = false;
                }
                // The count is taken from res.iPageSize as returned, not from the filtered list,
                // and rounded up. For example, 20 with a page size of 8 gives 20 % 8 = 4, so 2 + 1
                // = 3 pages, while 16 gives exactly 2.
                if (res.iPageSize % dealPageSize == 0)
                    this.ItemBigClsPageSize(res.iPageSize / dealPageSize);
                else
                    this.ItemBigClsPageSize(res.iPageSize / dealPageSize + 1);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCls), ex);

                BizLog.WriteLog(typeof(BizCls), ex, null);
            }
        }

        /// <summary>
        /// 小类
        /// </summary>
        public void BindItemCls(PanelEx panel, int pageIndex, int pageSize, string bigClsNo, List<bi_clsParam> resultHideen = null)
        {
            // Same flow as BindBigItemCls for the children of bigClsNo. It has its own colours, no
            // default-class filter and no preselected button.
            bi_clsParam param = new bi_clsParam();
            if (!string.IsNullOrEmpty(SysParam.NewPosMenu))
            {
                param.bizType = BizType.条件查询商品分类_菜单;
                param.pos_menu = SysParam.NewPosMenu;
            }
            else
            {
                param.bizType = BizType.条件查询商品分类_主传参;
            }
            int dealPageSize = pageSize;
            param.parent_no = bigClsNo;
            param.iPageIndex = pageIndex;
            param.iPageSize = dealPageSize;
            param.softid = SysParam.softId;
            param.output_flag = "1";
            param.branch_no = SysParam.BranchNo;
            int startX = 0;
            try
            {
                if (panel.Controls != null)
                {
                    if (panel.InvokeRequired)
                        panel.Invoke(new ThreadStart(() =>
                        {
                            panel.Controls.Clear();
                        }));
                    else
                        panel.Controls.Clear();
                }
                PageQueryResult<bi_clsParam> res = null;
                if (SysParam.IsCloudModel)
                {
                    if (!string.IsNullOrEmpty(SysParam.NewPosMenu))
                    {
                        res = new DalItemCls().GetPosMenuLst(param);
                    }
                    else
                    {
                        res = new DalItemCls().GetPageLst(param);
                    }
                }
                else
                {
                    res = PosProxy.WebRequestQuery<bi_clsParam>(pubQueryModel.条件查询商品分类, param);
                }
                if (res.LstResult == null)
                    return;
                // 去掉隐藏数据
                if (resultHideen?.Count > 0)
                {
                    foreach (var itemcls in resultHideen.Where(p => p.parent_no != "0")
                        )
                    {
                        res.LstResult.Remove(
                            res.LstResult.Where(p => p.cls_no == itemcls.cls_no).FirstOrDefault());
                    }
                }
                res.LstResult = res.LstResult.Skip((pageIndex - 1) * dealPageSize).Take(dealPageSize).ToList();
                foreach (var item in res.LstResult)
                {
                    BtnState button = new BtnState();
                    button.ButtonText = item.cls_name;
                    button.Tag = item.cls_no;
                    button.BorderType = DockStyle.None;
                    button.Grp = 0;
                    button.Font = new System.Drawing.Font("微软雅黑", 10.5F);
                    button.BorderColor = System.Drawing.Color.FromArgb(255, 255, 255);
                    button.ButtonLostColor = button.BackColor = System.Drawing.Color.FromArgb(236, 162, 81);
                    button.ForeColor = System.Drawing.Color.White;
                    button.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
                    button.Height = panel.Height - 10;
                    button.Location = new System.Drawing.Point(startX, 5);
                    button.Width = 75;
                    startX = startX + button.Width + 5;
                    button.Click += new EventHandler(BtnClsClick);
                    if (panel.InvokeRequired)
                        panel.Invoke(new ThreadStart(() =>
                        {
                            panel.Controls.Add(button);
                        }));
                    else
                        panel.Controls.Add(button);
                }
                // Page count is rounded up the same way as for the top-level row. For example, 9
                // with a page size of 4 gives 3 pages.
                if (res.iPageSize % dealPageSize == 0)
                    this.ItemClsPageSize(res.iPageSize / dealPageSize);
                else
                    this.ItemClsPageSize(res.iPageSize / dealPageSize + 1);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCls), ex);
                BizLog.WriteLog(typeof(BizCls), ex, null);
            }
        }

        /// <summary>
        /// Overwrites bizType, branch_no and softid on the caller's object before sending it. In
        /// cloud mode this query goes through AliSrvProxy, unlike the Bind methods. It may return
        /// null.
        /// </summary>
        public List<bi_clsParam> GetBiClsList(bi_clsParam param)
        {
            param.bizType = BizType.条件查询商品分类_主传参;
            param.branch_no = SysParam.BranchNo;
            param.softid = SysParam.softId;
            PageQueryResult<bi_clsParam> res = null;
            if (SysParam.IsCloudModel)
            {
                res = AliSrvProxy.WebRequestQuery<bi_clsParam>(pubQueryModel.条件查询商品分类, param);
            }
            else
            {
                res = PosProxy.WebRequestQuery<bi_clsParam>(pubQueryModel.条件查询商品分类, param);
            }
            return res.LstResult;
        }

        /// <summary>
        /// The fixed POS menu this station is set to in Config.xml (ItemSetup): its menu number when
        /// IsPosMenu is on, else empty. Written from its callers (005 FrmMoble and FrmMain load it into
        /// SysParam.PosMenu, as 070's login does from the same settings).
        /// </summary>
        public string GetISMenu()
        {
            var itemSetup = PosConfig.PosInstance.itemSetup;
            return itemSetup.IsPosMenu ? itemSetup.menu_no : string.Empty;
        }

        /// <summary>
        /// 菜品类别表 of the handheld (005 FrmMoble writes the lines to a .TXT file and lists clsNameList), in the
        /// layout of 036's BizItemCls.GetBiClsList: class code cls_no right-padded with '0' to 6, name (10) padded by
        /// Print.GetOrderDishesText (a Chinese character counts two). A code longer than 6 (more than 3 levels) is
        /// left out and named in clsNameList with 036's reason; the others are listed by name.
        /// </summary>
        public List<string> GetBiClsList(int softid, ref List<string> clsNameList)
        {
            List<string> lines = new List<string>();
            // The caller's list is always replaced, so entries it held before the call are
            // dropped.
            clsNameList = new List<string>();
            // Only softid is set here; the overload above fills bizType and the branch.
            List<bi_clsParam> clsList = GetBiClsList(new bi_clsParam() { softid = softid });
            // When the query returns no list, both the lines and clsNameList come back empty.
            if (clsList == null) return lines;
            foreach (bi_clsParam cls in clsList)
            {
                string clsno = Utils.ToStringEx(cls.cls_no);
                if (clsno.Length > 6)
                {
                    clsNameList.Add("商品类别" + clsno + " " + cls.cls_name + "分级过多,只支持3级分类");
                    continue;
                }
                // Codes are padded to 6, so cls_no "0102" becomes "010200" followed by the padded
                // name. A code such as "01020304" never reaches this line.
                lines.Add(clsno.PadRight(6, '0') + Print.GetOrderDishesText(Utils.ToStringEx(cls.cls_name), 10));
                clsNameList.Add(cls.cls_name);
            }
            return lines;
        }
    }
}
