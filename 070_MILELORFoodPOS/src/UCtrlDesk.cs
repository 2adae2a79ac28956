/*
 * A desk-selection panel for the point-of-sale screen: a top strip pages through desk-area buttons
 * drawn by BizDesk into pnlNav, and the middle area shows the desks of the checked area, either
 * opened desks only or all desks. A desk click raises EventResultDeskInfo with the desk and its
 * booking and starts a background sale lookup whose discount is shown in the status bar. Every
 * rebind of pnlDesk ends with GetDeskLst, which snapshots the shown desk numbers into drNos. A
 * low-priority polling task started on load reads that snapshot and asks BizDesk to refresh those
 * desks until isTrue is cleared in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model.DeskBooking;

namespace MILELOR.Food.POS
{
    public partial class UCtrlDesk : UserControl
    {
        #region 变量
        /// <summary>
        /// Current desk filter; the btnNav label mirrors it, with "已开台" while in DeskOpened mode
        /// and "所有" while in AllDesk mode.
        /// </summary>
        private PosQueryType posQueryType = PosQueryType.DeskOpened;
        /// <summary>
        /// Desk number to highlight when an area is bound; NavClick sets it and the area-click
        /// handler reuses it.
        /// </summary>
        private string desk_no = string.Empty;
        private BizDesk bizDesk = new BizDesk();
        /// <summary>
        /// iPageIndex and iPageSize page the area strip, with iPageSize pushed by BizDesk through
        /// DeskTypePageSize; iDeskPageIndex pages the desks; iDeskPageSize is how many area buttons
        /// fit in one strip page.
        /// </summary>
        int iDeskPageIndex = 1, iPageIndex = 1, iPageSize = 1, iDeskPageSize = 1;
        /// <summary>
        /// Keeps the polling loop in StartTask running; Dispose sets it to false so the loop ends
        /// after its current sleep.
        /// </summary>
        bool isTrue = true;
        /// <summary>
        /// Tag of the last checked area button, reused as the filter when the desk pages change.
        /// </summary>
        private string lastWhere = string.Empty;

        /// <summary>
        /// Read by the polling task on another thread and replaced as a whole by GetDeskLst on the
        /// UI thread; volatile makes the new reference visible to the poller.
        /// </summary>
        private volatile List<string> drNos = new List<string>();

        /// <summary>
        /// Bumped on each desk click, so only the latest sale lookup updates the discount label.
        /// </summary>
        private int saleLookupVersion;
        #endregion

        #region 构造函数
        public UCtrlDesk()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Message 0x0014 is swallowed here and never reaches the base handler; every other message
        /// goes through unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0014)
            {
                return;
            }
            base.WndProc(ref m);
        }
        #endregion

        #region 事件
       /// <summary>
       /// Raised with the clicked desk (possibly null when the tile has no desk info), its booking
       /// master, and whether the click was a double click.
       /// </summary>
       public event Action<bi_deskroom_statusParam,bi_bookingdesk_masterParam, bool> EventResultDeskInfo;
        #endregion

        #region 控件事件
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCtrlDesk_Load(object sender, EventArgs e)
        {
            //桌台列表页数
            iDeskPageSize = (pnlNavBody.Width - pnlPageLeft.Width - pnlPageRight.Width - pnlAllDesk.Width) / 80;
            #region 绑定局部AR
            // Handlers are wired before the first bind below, so any of these events raised while
            // binding is already handled.
            bizDesk.NavClick += new Action<object, EventArgs>(bizDesk_NavClick);
            bizDesk.DeskTypePageSize += new Action<int>(bizDesk_DeskTypePageSize);
            bizDesk.DeskDoubleClick += new Action<object, EventArgs>(bizDesk_DeskDoubleClick);
            bizDesk.DeskClick += new Action<object, EventArgs>(bizDesk_DeskClick);
            bizDesk.NextPage += new Action<int>(bizDesk_DeskPageChg);
            #endregion
            //初始化显示区域头信息
            bizDesk.InitNavNew(pnlNav, iDeskPageSize);
            // At the design width the strip gets (800 - 85 - 80 - 85) / 80 = 550 / 80 = 6 area
            // buttons per page, using integer division.
            bizDesk.BindNavNew(pnlNav, posQueryType, iPageIndex, iDeskPageSize);
            //初始化显示桌台逻辑
            bizDesk.InitDeskRoom(pnlDesk, false);
            // Binds the desks of whichever area is checked, which also fills drNos through
            // GetDeskLst.
            BindDeskRoom(string.Empty);
            //线程轮询开台
            StartTask();
            // Two pollers run from here: this control's desk refresh and the status bar's own
            // task.
            ctrDeskStatus.StartTask();
            // Discount text broadcast through StaticDelegate is forwarded to the status bar.
            StaticDelegate._Discount += new StaticDelegate.Discount(SetDiscount);
            //每次进入桌台时 先刷新一次
            if (drNos == null || drNos.Count == 0)
                return;
            // An immediate refresh with the fresh drNos, so the desks are current without waiting
            // for the first poll interval.
            if (bizDesk != null)
                bizDesk.DoRefreshDesk(pnlDesk, drNos, false);


        }
        void SetDiscount(string str)
        {
            ctrDeskStatus.SetDisCount(str);
        }
        /// <summary>
        /// Called from the lookup task; marshals to the UI thread and applies the text only if no
        /// newer desk click has bumped saleLookupVersion in between. Does nothing once the control
        /// is disposed or has no handle.
        /// </summary>
        private void ShowSaleDiscount(int ver, string text)
        {
            if (IsDisposed || !IsHandleCreated)
                return;
            BeginInvoke(new Action(() =>
            {
                if (ver == saleLookupVersion)
                    ctrDeskStatus.SetDisCount(text);
            }));
        }
        private void bizDesk_DeskTypePageSize(int iPageSize)
        {
            this.iPageSize = iPageSize;
        }
        /// <summary>
        /// 所有桌位 向右
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeskTypeNext_Click(object sender, EventArgs e)
        {
            // Moves one strip page forward and undoes the step when it would pass iPageSize, so
            // the index stays within 1..iPageSize.
            iPageIndex++;
            if (iPageIndex > iPageSize)
            {
                iPageIndex--;
                return;
            }
            bizDesk.BindNavNew(pnlNav, posQueryType, iPageIndex, iDeskPageSize);
        }
        /// <summary>
        /// 所有桌位 向左
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeskTypePre_Click(object sender, EventArgs e)
        {
            // Moves one strip page back; on reaching 0 the index is reset to 1 and nothing is
            // rebound.
            iPageIndex--;
            if (iPageIndex <= 0)
            {
                iPageIndex = 1;
                return;
            }
            bizDesk.BindNavNew(pnlNav, posQueryType, iPageIndex, iDeskPageSize);
        }
        void bizDesk_DeskClick(object sender, EventArgs e)
        {
            ResultDeskInfo(sender, false);
        }
        void bizDesk_DeskDoubleClick(object sender, EventArgs e)
        {
            ResultDeskInfo(sender, true);
        }
        /// <summary>
        /// Public entry that behaves like a double click on the given tile.
        /// </summary>
        public void VipIntegralDeskClick(object sender, EventArgs e)
        {
            ResultDeskInfo(sender, true);
        }
        /// <summary>
        /// 桌台点击后数据传递
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="isDoubleClick"></param>
        void ResultDeskInfo(object sender, bool isDoubleClick)
        {
            if (EventResultDeskInfo != null)
            {
                try
                {
                    // Assumes sender is a UserItem; the cast result is used directly.
                    bi_deskroom_statusParam ds = (sender as UserItem).DeskInfo;
                     if (ds != null)
                      {
                          // For main_flag "3" the clicked desk is replaced by the desk named in
                          // maindr_no, its name gets "[宴]" appended and its desk_qty is that
                          // desk's GetDeskQty plus 1; main_flag "2" computes desk_qty the same way
                          // on its own dr_no.
                          if (ds.main_flag == "3")
                          {
                              ds = bizDesk.GetDeskInfo(ds.maindr_no);
                              ds.dr_name = ds.dr_name + "[宴]";
                              ds.desk_qty = bizDesk.GetDeskQty(ds.dr_no)+1;
                          }
                          else if (ds.main_flag == "2")
                          {
                              ds.desk_qty = bizDesk.GetDeskQty(ds.dr_no)+1;
                          }

                        // The old discount is cleared at once, and the version taken here tags the
                        // lookup started below so that a slower earlier lookup cannot overwrite
                        // it.
                        ctrDeskStatus.SetDisCount("");
                        int lookupVer = ++saleLookupVersion;
                     
                     // The sale lookup runs on a pool thread so the click is not blocked; the
                     // result goes back to the UI only through ShowSaleDiscount.
                     Task.Factory.StartNew(()=>{
                     PageQueryResult<PosSaleParam> res= new BizSale().GetSale(SysParam.softId, ds.sheet_no);
                        if (res.bResult)
                        {

                          // A null result, master or discount all lead to an empty label.
                          decimal? dis= res.Result?.master?. discount;

                          if (!dis.HasValue)
                          {
                              ShowSaleDiscount(lookupVer, "");
                          }
                          else
                          {
                              if (dis.Value != 0)
                              {
                                  // The discount rate times 10 gives the label value, e.g. a rate
                                  // of 0.85 becomes "整单折扣:8.50折"; a zero rate shows nothing.
                                  ShowSaleDiscount(lookupVer, string.Format("整单折扣:{0}折", dis.Value * 10));
                              }
                              else
                              {
                                 
                                  ShowSaleDiscount(lookupVer, "");

                              }
                          }
                        
                        }
                     
                     });
                      }

                    bi_bookingdesk_masterParam bkMaster = (sender as UserItem).BookdeskMaster;
                    // Raised right after the lookup is started, so the subscriber runs before the
                    // discount label is filled in.
                    EventResultDeskInfo(ds, bkMaster, isDoubleClick);
                }
                catch (Exception er)
                {
                    Utility.Log.WriteLog(typeof(UCtrlDesk), er);
                }
            }
        }
        /// <summary>
        /// 桌台区域NAV点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bizDesk_NavClick(object sender, EventArgs e)
        {
            // Picking an area always returns to the opened-desk filter with page 1 of that area.
            posQueryType = PosQueryType.DeskOpened;
            btnNav.ButtonText = "已开台";
            lastWhere = (sender as BtnState).Tag.ToString();
            iDeskPageIndex = 1;
            bizDesk.BindDeskRoom(pnlDesk, posQueryType, desk_no, true, lastWhere, iDeskPageIndex, "");
            //获取桌台最新列表
            GetDeskLst();
            // Highlights desk_no among the newly bound desks, if it is set.
            SelDesk(desk_no);

        }
        public void NavClick(string tag, string dr_no)
        {
            // The stored desk number is also used later by bizDesk_NavClick for highlighting.
            desk_no = dr_no;
             // First pass unchecks every checked area button whose tag differs from tag; the
             // second pass checks the first button with that tag.
             foreach (Control c in pnlNav.Controls)
            {
                if (c is BtnState)
                {
                    if ((c as BtnState).Checked&&(c as BtnState).Tag.ToString()!=tag)
                {
                    (c as BtnState).Checked = false;
                }
                }
            }




            foreach (Control c in pnlNav.Controls)
            {
                if (c is BtnState)
                {
                    if ((c as BtnState).Tag.ToString() == tag)
                    {
                         (c as BtnState).Checked = true;
                        break;
                    }
                }
            }
            // Applies the same reset as an area click, but binds with the given dr_no and without
            // calling SelDesk.
            posQueryType = PosQueryType.DeskOpened;
            btnNav.ButtonText = "已开台";
            lastWhere = tag;
            iDeskPageIndex = 1;
            bizDesk.BindDeskRoom(pnlDesk, posQueryType, dr_no, true, lastWhere, iDeskPageIndex, "");
            //获取桌台最新列表
            GetDeskLst();
       
        }
        /// <summary>
        /// 桌台翻页
        /// </summary>
        /// <param name="obj"></param>
        private void bizDesk_DeskPageChg(int obj)
        {
            // Keeps the current filter and area and binds the page number BizDesk reported.
            iDeskPageIndex = obj;
            bizDesk.BindDeskRoom(pnlDesk, posQueryType, string.Empty, true, lastWhere, iDeskPageIndex, "");
            //获取桌台最新列表
            GetDeskLst();

        }

        /// <summary>
        /// Both overloads pass the desk numbers straight to BizDesk to refresh those tiles in
        /// pnlDesk.
        /// </summary>
        public void RefreshDesk(params string[] deskNos)
        {
           
            bizDesk.RefreshDesk(pnlDesk, deskNos.ToList());
        }

        public void RefreshDesk(List<string> deskNos)
        {
           
            bizDesk.RefreshDesk(pnlDesk, deskNos);
        }
        #endregion

        #region 公有函数
        public void BindDeskRoom(string desk)
        {
            string w = string.Empty;
            // If several area buttons are checked, the tag of the last one in control order wins;
            // none checked gives an empty filter.
            foreach (Control c in pnlNav.Controls)
            {
                if (c is BtnState)
                {
                    if ((c as BtnState).Checked)
                        w = (c as BtnState).Tag.ToString();
                }
            }
            bizDesk.BindDeskRoom(pnlDesk, posQueryType, desk, true, w, iDeskPageIndex, "");
            //获取桌台最新列表
            GetDeskLst();
        }
        /// <summary>
        /// A blank drNo leaves the selection unchanged; otherwise all tiles with desk info are
        /// unchecked and only the one matching drNo with a non-blank desk_status is checked.
        /// </summary>
        public void SelDesk(string drNo)
        {
            if (string.IsNullOrWhiteSpace(drNo))
                return;
            foreach (Control c in pnlDesk.Controls)
            {
                if (c is UserItem)
                {
                    if ((c as UserItem).DeskInfo != null)
                    {
                        (c as UserItem).Checked = false;
                        if ((c as UserItem).DeskInfo.dr_no == drNo && !string.IsNullOrWhiteSpace((c as UserItem).DeskInfo.desk_status))
                        {
                            (c as UserItem).Checked = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the first checked tile's desk info, or null when none is checked or the scan
        /// throws.
        /// </summary>
        public bi_deskroom_statusParam GetSelectedDesk()
        {
            try
            {
                foreach (Control c in pnlDesk.Controls)
                {
                    if (c is UserItem)
                    {
                        if ((c as UserItem).Checked)
                            return (c as UserItem).DeskInfo;
                    }
                }
            }
            catch (Exception er)
            {
                Utility.Log.WriteLog(this.GetType(), er);
            }
            return null;
        }
        /// <summary>
        /// 获取桌台列表号
        /// </summary>
        private void GetDeskLst()
        {
            // A fresh list is filled and assigned only when complete, instead of clearing the
            // existing one, because the polling task may be iterating it.
            List<string> lst = new List<string>();
            try
            {
                foreach (Control c in pnlDesk.Controls)
                {
                    if (c is UserItem)
                    {
                        if ((c as UserItem).DeskInfo != null)
                            lst.Add((c as UserItem).DeskInfo.dr_no);
                    }
                }
            }
            catch (Exception er)
            {
                Utility.Log.WriteLog(typeof(UCtrlDesk), er);
            }
            // A single reference assignment publishes the finished list to the poller; on an
            // exception the desks collected so far are published.
            drNos = lst;

        }
        public void StartTask()
        {
           
            try
            {
                // Each call starts a new polling loop; the refresh time from the POS setup is in
                // seconds, falling back to 5 seconds when it is missing or not positive.
                new Task(() =>
                {
                    System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Lowest;
                    //线程轮询开台
                    while (isTrue)
                    {
                        if (PosConfig.PosInstance != null && PosConfig.PosInstance.setupOpSet != null
                            && PosConfig.PosInstance.setupOpSet.RefreshTime > 0)
                        {
                            System.Threading.Thread.Sleep(PosConfig.PosInstance.setupOpSet.RefreshTime * 1000);
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(5 * 1000);
                        }
                        // Sleeping before the check means the first refresh comes one interval
                        // after the start.
                        if (drNos == null || drNos.Count == 0)
                            continue;
                        // Refreshes only while the desk area is visible; the refresh is handed
                        // pnlDesk from this pool thread.
                        if (bizDesk != null && pnlDesk.Visible)
                            bizDesk.DoRefreshDesk(pnlDesk, drNos, false);
                    }
                }).Start();
            }
            catch (Exception er)
            {
                Utility.Log.WriteLog(this.GetType(), er);
            }
        }

        /// <summary>
        /// Toggles between the two filters, always restarting at desk page 1.
        /// </summary>
        private void btnNav_Click(object sender, EventArgs e)
        {
            string w = string.Empty;
            foreach (Control c in pnlNav.Controls)
            {
                if (c is BtnState)
                {
                    if ((c as BtnState).Checked)
                        w = (c as BtnState).Tag.ToString();
                }
            }
            iDeskPageIndex = 1;
            if (btnNav.ButtonText == "已开台")
            {
                // Going to all desks keeps the checked area as the filter.
                posQueryType = PosQueryType.AllDesk;
                btnNav.ButtonText = "所有";
            }
            else
            {
             
                // Going back to opened desks clears the area filter and unchecks every area
                // button.
                w = string.Empty;
                lastWhere = string.Empty;
                foreach (Control c in pnlNav.Controls)
                {
                    if (c is BtnState)
                    {
                        if ((c as BtnState).Checked)
                            (c as BtnState).Checked = false;
                    }
                }
                posQueryType = PosQueryType.DeskOpened;
                btnNav.ButtonText = "已开台";

            }
            bizDesk.BindDeskRoom(pnlDesk, posQueryType, string.Empty, true, w, iDeskPageIndex, "");
            //获取桌台最新列表
            GetDeskLst();

        }

        /// <summary>
        /// 判断当前桌位是否空表
        /// </summary>
        /// <returns></returns>
        public bool IsEmptyDesk()
        {
            // Returns false as soon as any tile has desk info with a status other than "" and "BC"
            // and a non-null detail list; with no tiles it returns true.
            bool bb = true;
            foreach (Control c in pnlDesk.Controls)
            {
                if (c is UserItem)
                {
                    if ((c as UserItem).DeskInfo != null && (c as UserItem).DeskInfo.desk_status != "" && (c as UserItem).DeskInfo.desk_status != "BC" && (c as UserItem).DeskInfo.detailList != null)
                        bb = false;
                }
            }
            return bb;
        }

        /// <summary>
        /// Pages the area strip through BindNav with the opened-desk filter.
        /// </summary>
        void bizNavDesk_PageChg(int obj)
        {
            iPageIndex = obj;
            bizDesk.BindNav(pnlNav, PosQueryType.DeskOpened, iPageIndex);
        }
        /// <summary>
        /// 刷新桌台人数
        /// </summary>
        /// <param name="dr_no"></param>
        /// <param name="number"></param>
        public void UpdateDeskNumber(string dr_no, int number)
        {
            try
            {
                foreach (Control c in pnlDesk.Controls)
                {
                    if (c is UserItem)
                    {
                        // Updates both head counts on the first tile whose dr_no matches; with no
                        // match nothing changes.
                        if ((c as UserItem).DeskInfo != null && (c as UserItem).DeskInfo.dr_no == dr_no)
                        {
                            (c as UserItem).DeskInfo.people_nums = number;
                            (c as UserItem).DeskInfo.man_nums = number;
                            break;
                        }
                    }
                }
            }
            catch (Exception er)
            {
                Utility.Log.WriteLog(this.GetType(),er);
            }
        }
        #endregion
    }
}
