/*
 * Builds and fills the table screen of the point of sale, and wraps the single server requests
 * behind each table operation. Init methods place a fixed grid of navigation buttons or table
 * tiles, usually with a pager in the last cell, on a WinForms panel. Bind methods fetch one page
 * of records and reuse those controls: they hide every control first, then show one control per
 * record and set the pager's page count. Each request goes to AliSrvProxy when
 * SysParam.IsCloudModel is set and to PosProxy otherwise. DoRefreshDesk serializes refreshes on a
 * static lock and applies its results on the panel's thread. Clicks, double clicks and page
 * changes leave through events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.SrvProxy;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Utility;
using System.Threading;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.DeskBooking;
using DictionaryEx = MILELOR.Food.Model.DictionaryEx;

namespace MILELOR.Food.POS.BLL {
    /// <summary>
    /// Apart from the event delegates, the only instance state is the two helper objects below.
    /// Panels are passed into each call, so one instance can drive several panels.
    /// </summary>
    public class BizDesk {
        /// <summary>
        /// Used only in cloud mode, for the paged desk-type queries made by BindNav and BindNavNew;
        /// sale areas use bizSaleArea in the same way.
        /// </summary>
        private BizDeskRoomType bizDeskRoomType = new BizDeskRoomType();
        private BizSaleArea bizSaleArea = new BizSaleArea();

        /// <summary>
        /// Raised by BindDeskType with the number of desk-type pages, and only when a type page
        /// size above zero is passed, as BindNavNew does. It is invoked without a null check, so it
        /// needs a subscriber before BindNavNew runs.
        /// </summary>
        public event Action<int> DeskTypePageSize;
        
        /// <summary>
        /// 动态载入桌台类别
        /// </summary>
        /// <param name="panel"></param>
        /// <returns></returns>
        public void InitNav(Panel panel) {
            // The navigation bar is a single row of iCol equal cells with a 5-pixel gap. With a
            // panel 805 wide and iCol 8, each cell is (805 - 5) / 8 - 5 = 95 pixels wide.
            int iOffset = 5;
            int iRow = 1;
            int iCol = PosConfig.PosInstance.deskSetup.iCol;
            int width = (panel.Width - iOffset) / iCol - iOffset;
            int height = (panel.Height - iOffset) / iRow - iOffset;
            BizControlEx bizControl = new BizControlEx(iOffset, height, width);
            // The BizControlEx helper returns the top-left point of each cell. Every point except
            // the last gets a button, and the last point holds the pager.
            List<PointEx> p1Lst = bizControl.GetCtrlPoint(panel.Width, panel.Height, iRow, iCol);
            for (int i = 0; i < p1Lst.Count - 1; i++) {
                BtnState tsBtn = new BtnState();
                tsBtn.ButtonText = string.Empty;
                tsBtn.Tag = string.Empty;
                tsBtn.BorderType = DockStyle.None;
                tsBtn.Grp = 0;
                tsBtn.BorderColor = Color.FromArgb(255, 255, 255);
                // The idle colour and the starting back colour are the same orange, and
                // ButtonGotColor is the lighter shade. Text and Tag stay empty until BindDeskType
                // or BindSaleArea fills them.
                tsBtn.ButtonLostColor = tsBtn.BackColor = Color.FromArgb(248, 123, 54);
                tsBtn.ForeColor = Color.FromArgb(255, 255, 255);
                tsBtn.ButtonGotColor = Color.FromArgb(252, 155, 101);
                tsBtn.Height = height;
                tsBtn.Location = new Point(p1Lst[i].x, p1Lst[i].y);
                tsBtn.Width = width;
                // Every button shares one handler, which passes the click to NavClick subscribers
                // with the button as sender.
                tsBtn.Click += new EventHandler(button_Click);
                panel.Controls.Add(tsBtn);
            }
            UserPage up = new UserPage();
            up.Width = width;
            up.Height = height;
            up.BackColor = Color.FromArgb(233, 233, 233);
            up.Location = new Point(p1Lst[p1Lst.Count - 1].x, p1Lst[p1Lst.Count - 1].y);
            // This line reads the delegate that NextNavPage holds right now and attaches it to the
            // pager. Handlers added to NextNavPage after InitNav runs never reach this pager, so
            // subscribe first.
            up.NextPage += NextNavPage;
            panel.Controls.Add(up);
        }
        /// <summary>
        /// 动态绑定桌台导航
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="posQueryType"></param>
        /// <param name="iPageIndex"></param>
        public void BindNav(Panel panel, PosQueryType posQueryType, int iPageIndex) {
            PageQueryResult<bi_deskroom_typeParam> oTypeRst = null;
            PageQueryResult<bi_saleareaParam> oSaleAreaRst = null;
            // Page size is the column count minus one, the same number of cells InitNav leaves for
            // buttons. With iCol 8, each page lists 7 types or areas.
            int iPageSize = PosConfig.PosInstance.deskSetup.iCol - 1;
            switch (posQueryType) {
                case PosQueryType.DeskType:
                case PosQueryType.DeskLst:
                    // In cloud mode the helper objects page on the server. In local mode the query
                    // goes straight to PosProxy, and the result is sliced on the client further
                    // down.
                    if (SysParam.IsCloudModel) {
                        oTypeRst = bizDeskRoomType.GetPageLst(new bi_deskroom_typeParam {
                            softid = SysParam.softId,
                            iPageIndex = iPageIndex,
                            iPageSize = iPageSize,
                            branch_jg = SysParam.BranchNo,
                            bizType = BizType.Builder
                        });
                    } else {
                        oTypeRst = PosProxy.WebRequestQuery<bi_deskroom_typeParam>(pubQueryModel.GetDeskLstTypeSql, new bi_deskroom_typeParam {
                            softid = SysParam.softId,
                            iPageIndex = iPageIndex,
                            iPageSize = iPageSize,
                            branch_jg = SysParam.BranchNo,
                            bizType = BizType.Builder
                        });
                    }
                    break;
                case PosQueryType.SaleArea:
                    if (SysParam.IsCloudModel) {
                        oSaleAreaRst = bizSaleArea.GetPageLst(new bi_saleareaParam {
                            softid = SysParam.softId,
                            iPageIndex = iPageIndex,
                            iPageSize = iPageSize,
                            bizType = BizType.Builder
                        });
                    } else {
                        // The local sale-area query sends a CriteriaParam, not a bi_saleareaParam,
                        // and carries no branch code.
                        oSaleAreaRst = PosProxy.WebRequestQuery<bi_saleareaParam>(pubQueryModel.LstSaleAreaGrid, new CriteriaParam {
                            softid = SysParam.softId,
                            iPageIndex = iPageIndex,
                            iPageSize = iPageSize,
                            bizType = BizType.Builder
                        });
                    }
                    break;
                default:
                    break;
            }
            // Clearing happens after the fetch and before the bind, so the buttons are hidden and
            // their Tag and text are emptied even when the query returns nothing.
            ClearNav(panel);
            switch (posQueryType) {
                case PosQueryType.DeskType:
                case PosQueryType.DeskLst:
                    // A null list leaves every button hidden from ClearNav, and the pager keeps
                    // its previous page count.
                    if (oTypeRst.LstResult != null) {
                        if (SysParam.IsCloudModel) {
                            // oTypeRst.iPageSize is read as a total record count: BindDeskType
                            // divides it by the page size to get the number of pages.
                            BindDeskType(panel, oTypeRst.LstResult, oTypeRst.iPageSize);
                        } else {
                            // Client-side paging of the local result. Page 3 with a page size of 7
                            // skips 14 records and takes the next 7.
                            oTypeRst.LstResult = oTypeRst.LstResult.Skip((iPageIndex - 1) * iPageSize).Take(iPageSize).ToList();
                            BindDeskType(panel, oTypeRst.LstResult, oTypeRst.iPageSize);
                        }
                    }
                    break;
                case PosQueryType.SaleArea:
                    if (oSaleAreaRst.LstResult != null) {
                        // Sale areas are bound as returned in both modes, with no client-side
                        // slicing.
                        BindSaleArea(panel, oSaleAreaRst.LstResult, oSaleAreaRst.iPageSize);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 动态载入桌台类别
        /// </summary>
        /// <param name="panel"></param>
        /// <returns></returns>
        public void InitNavNew(Panel panel,int iPageSize) {
            // Buttons have a fixed width of 75 and are laid out left to right 5 pixels apart, so
            // they start at x = 0, 80, 160 and so on. No pager is added here; BindNavNew reports
            // the page count through DeskTypePageSize instead.
            int width = 75;
            int x = 0;
            for (int i = 0; i < iPageSize; i++) {
                BtnState tsBtn = new BtnState();
                tsBtn.ButtonText = string.Empty;
                tsBtn.Tag = string.Empty;
                tsBtn.BorderType = DockStyle.None;
                tsBtn.Grp = 0;
                tsBtn.Font=new Font("微软雅黑", 10.5f);
                tsBtn.BorderColor = Color.FromArgb(255, 255, 255);
                tsBtn.ButtonLostColor = tsBtn.BackColor = Color.FromArgb(248, 123, 54);
                tsBtn.ForeColor = Color.White;           
                tsBtn.ButtonGotColor = Color.FromArgb(252, 155, 101);
                // Each button is 10 pixels shorter than the panel and placed at y = 5, which
                // leaves a 5-pixel margin above and below.
                tsBtn.Height = panel.Height-10;
                tsBtn.Location = new Point(x, 5);                
                tsBtn.Width = width;
                x += tsBtn.Width+5;
                tsBtn.Click += new EventHandler(button_Click);
                panel.Controls.Add(tsBtn);
            }            
        }
        /// <summary>
        /// 动态绑定桌台导航
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="posQueryType"></param>
        /// <param name="iPageIndex"></param>
        public void BindNavNew(Panel panel, PosQueryType posQueryType, int iPageIndex,int iPageSize) {
            PageQueryResult<bi_deskroom_typeParam> oTypeRst = null;
            PageQueryResult<bi_saleareaParam> oSaleAreaRst = null;
            // The caller's page size drives both the query and the client slice. It should match
            // the number of buttons created by InitNavNew, or records will go without buttons or
            // buttons without records.
            int iSize = iPageSize;
            switch (posQueryType) {
                case PosQueryType.DeskType:
                case PosQueryType.DeskLst:
                    if (SysParam.IsCloudModel) {
                        oTypeRst = bizDeskRoomType.GetPageLst(new bi_deskroom_typeParam {
                            softid = SysParam.softId,
                            iPageIndex = iPageIndex,
                            iPageSize = iSize,
                            branch_jg = SysParam.BranchNo,
                            bizType = BizType.Builder
                        });
                    } else {
                        oTypeRst = PosProxy.WebRequestQuery<bi_deskroom_typeParam>(pubQueryModel.GetDeskLstTypeSql, new bi_deskroom_typeParam {
                            softid = SysParam.softId,
                            iPageIndex = iPageIndex,
                            iPageSize = iSize,
                            branch_jg = SysParam.BranchNo,
                            bizType = BizType.Builder
                        });
                    }
                    break;
                // The busy view lists the same desk types as the DeskType and DeskLst views. The
                // only difference is that the result is always sliced on the client.
                case PosQueryType.DeskBusy:
                    if (SysParam.IsCloudModel) {
                        oTypeRst = bizDeskRoomType.GetPageLst(new bi_deskroom_typeParam {
                            softid = SysParam.softId,
                            iPageIndex = iPageIndex,
                            iPageSize = iSize,
                            branch_jg = SysParam.BranchNo,
                            bizType = BizType.Builder
                        });
                    } else {
                        oTypeRst = PosProxy.WebRequestQuery<bi_deskroom_typeParam>(pubQueryModel.GetDeskLstTypeSql, new bi_deskroom_typeParam {
                            softid = SysParam.softId,
                            iPageIndex = iPageIndex,
                            iPageSize = iSize,
                            branch_jg = SysParam.BranchNo,
                            bizType = BizType.Builder
                        });
                    }
                    break;
                case PosQueryType.SaleArea:
                    if (SysParam.IsCloudModel) {
                        oSaleAreaRst = bizSaleArea.GetPageLst(new bi_saleareaParam {
                            softid = SysParam.softId,
                            iPageIndex = iPageIndex,
                            iPageSize = iSize,
                            bizType = BizType.Builder
                        });
                    } else {
                        oSaleAreaRst = PosProxy.WebRequestQuery<bi_saleareaParam>(pubQueryModel.LstSaleAreaGrid, new CriteriaParam {
                            softid = SysParam.softId,
                            iPageIndex = iPageIndex,
                            iPageSize = iSize,
                            bizType = BizType.Builder
                        });
                    }
                    break;
                default:
                    break;
            }
            ClearNav(panel);
            switch (posQueryType) {
                case PosQueryType.DeskType:
                case PosQueryType.DeskLst:
                    if (oTypeRst.LstResult != null) {
                        if (SysParam.IsCloudModel) {
                            // Passing iPageSize as itypeSize makes BindDeskType report the page
                            // count through DeskTypePageSize, instead of writing it to a UserPage.
                            BindDeskType(panel, oTypeRst.LstResult, oTypeRst.iPageSize, iPageSize);
                        } else {
                            oTypeRst.LstResult = oTypeRst.LstResult.Skip((iPageIndex - 1) * iSize).Take(iSize).ToList();
                            BindDeskType(panel, oTypeRst.LstResult, oTypeRst.iPageSize, iPageSize);
                        }
                    }
                    break;
                case PosQueryType.DeskBusy:
                    if (oTypeRst.LstResult != null) {
                        // In both modes the busy-view result is sliced to the requested page: page
                        // 2 of size 5 keeps records 6 to 10.
                        oTypeRst.LstResult = oTypeRst.LstResult.Skip((iPageIndex - 1) * iSize).Take(iSize).ToList();
                        BindDeskType(panel, oTypeRst.LstResult, oTypeRst.iPageSize, iPageSize);
                    }
                    break;
                case PosQueryType.SaleArea:
                    if (oSaleAreaRst.LstResult != null) {
                        BindSaleArea(panel, oSaleAreaRst.LstResult, oSaleAreaRst.iPageSize);
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Resets every navigation button and leaves other controls, such as the pager, as they
        /// are. The Bind methods rely on this so that surplus buttons stay hidden.
        /// </summary>
        private void ClearNav(Panel panel) {
            foreach (Control ctrl in panel.Controls) {
                if (ctrl is BtnState) {
                    ctrl.Visible = false;
                    ((BtnState)ctrl).Checked = false;
                    ((BtnState)ctrl).Tag = string.Empty;
                    ((BtnState)ctrl).ButtonText = string.Empty;
                }
            }
        }

        /// <summary>
        /// Walks the panel's controls in their collection order. The jth button gets the jth
        /// record's name as its text and the type code as its Tag. Once the records run out, the
        /// remaining buttons stay hidden.
        /// </summary>
        private void BindDeskType(Panel panel,List<bi_deskroom_typeParam> queryLst, int ipageSize,int itypeSize=0) {
            try {
                int j = 0;
                foreach (Control ctrl in panel.Controls) {
                    if (ctrl is BtnState) {
                        if (j < queryLst.Count) {
                            ctrl.Visible = true;
                            ((BtnState)ctrl).ButtonText = queryLst[j].drtype_name;
                            ((BtnState)ctrl).Tag = queryLst[j].drtype_no;
                            j++;
                        }
                    } else if (ctrl is UserPage) {
                        // With no type page size (the BindNav path), the pager count is the
                        // ceiling of total / (iCol - 1). For example, 17 types with iCol 8 give 17
                        // / 7 = 2 remainder 3, so 3 pages.
                        if (itypeSize == 0) {
                            if (ipageSize % (PosConfig.PosInstance.deskSetup.iCol - 1) == 0)
                                ((UserPage)ctrl).sizePage = ipageSize / (PosConfig.PosInstance.deskSetup.iCol - 1);
                            else
                                ((UserPage)ctrl).sizePage = ipageSize / (PosConfig.PosInstance.deskSetup.iCol - 1) + 1;
                        }
                    }
                }
                // Ceiling division for the event: 10 types with a page size of 4 give 2 remainder
                // 2, so 3 pages. The event is raised once, after all buttons are filled.
                if (itypeSize > 0) {
                    if (ipageSize % itypeSize == 0)
                        DeskTypePageSize(ipageSize / itypeSize);                    
                    else
                        DeskTypePageSize(ipageSize / itypeSize + 1);
                }
            } catch (Exception ex) {
                // Any exception stops the binding at that point and is only logged, so some
                // buttons may already be shown.
                Log.WriteLog(GetType(),ex);
            }
        }
        
        /// <summary>
        /// Same pattern as BindDeskType, using the area name and code. The foreach has no braces;
        /// its body is the single if/else below it.
        /// </summary>
        private void BindSaleArea(Panel panel, List<bi_saleareaParam> queryLst, int ipageSize) {
            try {
                int j = 0;
                foreach (Control ctrl in panel.Controls)
                    if (ctrl is BtnState) {
                        if (j < queryLst.Count) {
                            ctrl.Visible = true;
                            ((BtnState)ctrl).ButtonText = queryLst[j].salearea_name;
                            ((BtnState)ctrl).Tag = queryLst[j].salearea_no;
                            j++;
                        }
                    } else if (ctrl is UserPage) {
                        // The pager count is always the ceiling of total / (iCol - 1), the page
                        // size used by BindNav.
                        if (ipageSize % (PosConfig.PosInstance.deskSetup.iCol - 1) == 0)
                            ((UserPage)ctrl).sizePage = ipageSize / (PosConfig.PosInstance.deskSetup.iCol - 1);
                        else
                            ((UserPage)ctrl).sizePage = ipageSize / (PosConfig.PosInstance.deskSetup.iCol - 1) + 1;
                    }
               
            } catch (Exception ex) {
                Log.WriteLog(GetType(), ex);
            }
        }

        public event Action<int> NextNavPage;
        public event Action<object, EventArgs> NavClick;
        
        /// <summary>
        /// The handler is attached to every navigation button, so sender is the clicked BtnState
        /// and its Tag holds the code written by the bind methods.
        /// </summary>
        void button_Click(object sender, EventArgs e) {
            if (NavClick != null)
                NavClick(sender, e);
        }

        /// <summary>
        /// 动态载入桌台
        /// </summary>
        /// <param name="panel"></param>
        /// <returns></returns>
        public void InitDeskRoom(Panel panel,bool isMoreCheck=false) {
            // Starts from a 10.5-point regular "微软雅黑" font. The configured font replaces it only
            // when its name, size and style are all set.
            Font fontDeskName = new Font("微软雅黑", 10.5f, FontStyle.Regular);
            string sName = PosConfig.PosInstance.deskSetup.fontDeskName;
            float fSize = PosConfig.PosInstance.deskSetup.fontDeskSize;
            string sStyle = PosConfig.PosInstance.deskSetup.fontDeskStyle;
            // The style string must be a FontStyle name such as "Bold". Enum.Parse also accepts a
            // comma list such as "Bold, Italic".
            if (!string.IsNullOrWhiteSpace(sName) && fSize > 0 && !string.IsNullOrWhiteSpace(sStyle))
                fontDeskName = new Font(sName, fSize, (FontStyle)Enum.Parse(typeof(FontStyle), sStyle));
            int iOffset = 5;
            int iRow = PosConfig.PosInstance.deskSetup.iRow;
            int iCol = PosConfig.PosInstance.deskSetup.iCol;
            // The tile grid is iRow by iCol with 5-pixel gaps. A panel 805 by 605 with 8 columns
            // and 6 rows gives tiles of 95 by 95.
            int width = (panel.Width - iOffset) / iCol - iOffset;
            int height = (panel.Height - iOffset) / iRow - iOffset;            
            BizControlEx bizControl = new BizControlEx(iOffset, height, width);
            List<PointEx> p1Lst = bizControl.GetCtrlPoint(panel.Width, panel.Height, iRow, iCol);
            // Every point but the last gets a tile, created hidden. BindDesk shows a tile only
            // when it gives it a record.
            for (var i = 0; i < p1Lst.Count - 1; i++) {
                UserItem ibtn = new UserItem(UserItem.Style.Desk);
                ibtn.FontDeskPrice = fontDeskName;
                // The tile receives this flag; what it does with multi-selection is decided in
                // UserItem.
                ibtn.isMoreCheck = isMoreCheck;
                ibtn.Visible = false;
                ibtn.Width = width;
                ibtn.Height = height;
                ibtn.Location = new Point(p1Lst[i].x, p1Lst[i].y);
                ibtn.BackColor = Color.FromArgb(233, 233, 233);
                // Both handlers only pass the event on to DeskDoubleClick and DeskClick
                // subscribers, with the tile as sender.
                ibtn.DoubleClick += desk_DoubleClick;
                ibtn.Click += desk_DeskClick;
                panel.Controls.Add(ibtn);
            }
            UserPage up = new UserPage();
            up.Width = width;
            up.Height = height;
            up.BackColor = Color.FromArgb(233, 233, 233);
            up.Location = new Point(p1Lst[p1Lst.Count - 1].x, p1Lst[p1Lst.Count - 1].y);
            // As with NextNavPage, the delegate NextPage holds at this moment is copied to the
            // pager. Handlers must be attached before InitDeskRoom runs.
            up.NextPage += NextPage;
            panel.Controls.Add(up);
        }
       
        /// <summary>
        /// 动态绑定桌台(带查询)
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="posQueryType"></param>
        /// <param name="deskNo"></param>
        /// <param name="isShowDeskInfo"></param>
        /// <param name="sKey"></param>
        /// <param name="iPageIndex"></param>
        public void BindDeskRoom1(Panel panel,PosQueryType posQueryType, string deskNo,bool isShowDeskInfo,string sKey, int iPageIndex) {
            // Differs from BindDeskRoom in two ways: main_flag is always "5", and the busy view
            // also drops rows whose main_flag is "2", "3" or "4".
            PageQueryResult<bi_deskroom_statusParam> deskLst = null;
            try {
                ClearDesk(panel);
                bi_deskroom_statusParam param = new bi_deskroom_statusParam();
                param.softid = SysParam.softId;
                // drtype_no is set from sKey before the switch, whatever the query type. So a
                // SaleArea query sends sKey as both the type code and the area code.
                param.drtype_no = sKey;
                param.iPageIndex = iPageIndex;
                param.branch_jg = SysParam.BranchNo;
                // One cell per page is left for the pager: 6 rows by 8 columns give 6 * 8 - 1 = 47
                // tables per page.
                param.iPageSize = PosConfig.PosInstance.deskSetup.iRow * PosConfig.PosInstance.deskSetup.iCol-1;
                switch (posQueryType) {
                    case PosQueryType.DeskType:
                        param.drtype_no = sKey;
                        break;
                    case PosQueryType.DeskLst:
                        // The list view asks for desk_status "FC" and the busy view for "BC".
                        // DeskLstAll and any other value add no filter beyond the type code.
                        param.desk_status = "FC";
                        break;
                    case PosQueryType.DeskBusy:
                        param.desk_status = "BC";
                        break;
                    case PosQueryType.SaleArea:
                        param.salearea_no=sKey;
                        break;
                    case PosQueryType.DeskLstAll:
                        break;
                    default:
                        break;
                }
                param.main_flag = "5";
                param.bizType = BizType.Builder;
                if (SysParam.IsCloudModel) {
                    deskLst = AliSrvProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.GetDeskGrid, param);
                } else {
                    deskLst = PosProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.GetDeskGrid, param);
                }
                if (posQueryType == PosQueryType.DeskBusy) {
                    // The busy view keeps only rows with an open time whose main_flag is not "4",
                    // "2" or "3". Filtering happens after the query, so a page can hold fewer rows
                    // than the page size.
                    deskLst.LstResult = deskLst.LstResult.FindAll(x => x.open_time != null && x.main_flag != "4" && x.main_flag != "2" && x.main_flag != "3");
                }
             
                // Binding runs only when the total count and the row list are both non-empty.
                // Otherwise every tile stays hidden from ClearDesk, but bookings are still applied
                // below.
                if (deskLst.iPageSize > 0 && deskLst.LstResult != null && deskLst.LstResult.Count > 0) {
                    // param.iPageSize is passed as the slice size, so BindDesk cuts the page out
                    // of the returned list with the same size used in the request.
                    BindDesk(panel, deskLst.LstResult, deskLst.iPageSize,deskNo, isShowDeskInfo,iPageIndex, param.iPageSize);
                }

                //预订
                bi_bookingdesk_masterParam bookingdesk_MasterParam =
                    new bi_bookingdesk_masterParam();
                // Booking masters are fetched with book_status "0" and no paging. RefreshBookDesk
                // matches them to the tiles just bound by table code.
                bookingdesk_MasterParam.softid = SysParam.softId;
                bookingdesk_MasterParam.branch_jg = SysParam.BranchNo;
                bookingdesk_MasterParam.bizType = BizType.Order_GetBookingDeskDataByTimeAndDate;
                bookingdesk_MasterParam.book_status = "0";
                PageQueryResult<bi_bookingdesk_masterParam> LstbookingdesktRst = null;
                if (SysParam.IsCloudModel) {
                    LstbookingdesktRst =
                        AliSrvProxy.WebRequestQuery<bi_bookingdesk_masterParam>(
                            pubQueryModel.GetBookingdesk, bookingdesk_MasterParam);
                } else {
                    LstbookingdesktRst = PosProxy.WebRequestQuery<bi_bookingdesk_masterParam>(
                            pubQueryModel.GetBookingdesk, bookingdesk_MasterParam);
                }

                if (LstbookingdesktRst != null && LstbookingdesktRst.LstResult != null &&
                    LstbookingdesktRst.LstResult.Count > 0) {
                    RefreshBookDesk(panel,LstbookingdesktRst.LstResult);
                }
            } catch (Exception ex) {
                // Errors from either query are written to both logs. Tiles already bound before
                // the failure stay visible.
                Log.WriteLog(typeof (BizDesk), ex);
                BizLog.WriteLog(typeof (BizDesk), ex);
            }
        }

        /// <summary>
        /// 动态绑定桌台(带查询)
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="posQueryType"></param>
        /// <param name="deskNo"></param>
        /// <param name="isShowDeskInfo"></param>
        /// <param name="sKey"></param>
        /// <param name="iPageIndex"></param>
        public void BindDeskRoom(Panel panel, PosQueryType posQueryType, string deskNo,bool isShowDeskInfo,  string sKey, int iPageIndex,string main_flag= "") {
            // main_flag is optional. When it is omitted the request sends an empty main_flag,
            // where BindDeskRoom1 always sends "5".
            PageQueryResult<bi_deskroom_statusParam> deskLst = null;
            try {
                ClearDesk(panel);
                bi_deskroom_statusParam param = new bi_deskroom_statusParam();
                param.softid = SysParam.softId;
                param.drtype_no = sKey;
                param.iPageIndex = iPageIndex;
                param.branch_jg = SysParam.BranchNo;
                param.iPageSize = PosConfig.PosInstance.deskSetup.iRow * PosConfig.PosInstance.deskSetup.iCol-1;
                switch (posQueryType) {
                    case PosQueryType.DeskType:
                        param.drtype_no = sKey;
                        break;
                    case PosQueryType.DeskLst:
                        param.desk_status = "FC";
                        break;
                    case PosQueryType.DeskBusy:
                        param.desk_status = "BC";
                        break;
                    case PosQueryType.SaleArea:
                        param.salearea_no = sKey;
                        break;
                    case PosQueryType.DeskLstAll:
                        break;
                    default:
                        break;
                }
                // A null, empty or blank flag ends up as an empty string; any other value is sent
                // trimmed.
                main_flag= String.IsNullOrEmpty(main_flag)? "": main_flag.Trim();
                if (main_flag != null) {
                    param.main_flag = main_flag;
                }
              
                param.bizType = BizType.Builder;
                if (SysParam.IsCloudModel) {
                    deskLst = AliSrvProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.GetDeskGrid, param);
                } else {
                    deskLst = PosProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.GetDeskGrid, param);
                }
                if (posQueryType == PosQueryType.DeskBusy) {
                    // Unlike BindDeskRoom1, the busy view here keeps every row with an open time,
                    // whatever its main_flag.
                    deskLst.LstResult = deskLst.LstResult.FindAll(x => x.open_time != null);
                }
                if (deskLst.iPageSize > 0 && deskLst.LstResult != null && deskLst.LstResult.Count > 0) {
                    BindDesk(panel, deskLst.LstResult, deskLst.iPageSize,deskNo,isShowDeskInfo,iPageIndex,param.iPageSize);
                }

                //预订
                bi_bookingdesk_masterParam bookingdesk_MasterParam =
                    new bi_bookingdesk_masterParam();
                bookingdesk_MasterParam.softid = SysParam.softId;
                bookingdesk_MasterParam.branch_jg = SysParam.BranchNo;
                bookingdesk_MasterParam.bizType = BizType.Order_GetBookingDeskDataByTimeAndDate;
                bookingdesk_MasterParam.book_status = "0";
                PageQueryResult<bi_bookingdesk_masterParam> LstbookingdesktRst = null;
                if (SysParam.IsCloudModel) {
                    LstbookingdesktRst =
                        AliSrvProxy.WebRequestQuery<bi_bookingdesk_masterParam>(
                            pubQueryModel.GetBookingdesk, bookingdesk_MasterParam);
                } else {
                    LstbookingdesktRst = PosProxy.WebRequestQuery<bi_bookingdesk_masterParam>(
                            pubQueryModel.GetBookingdesk, bookingdesk_MasterParam);
                }

                if (LstbookingdesktRst != null && LstbookingdesktRst.LstResult != null && LstbookingdesktRst.LstResult.Count > 0) {
                    RefreshBookDesk(panel, LstbookingdesktRst.LstResult);
                }
            } catch (Exception ex) {
                Log.WriteLog(typeof(BizDesk), ex);
                BizLog.WriteLog(typeof(BizDesk), ex);
            }
        }

        /// <summary>
        /// Hides every tile, unchecks it and drops its record. RefreshDesk and RefreshBookDesk skip
        /// tiles with no DeskInfo, so hidden tiles are never updated by a refresh.
        /// </summary>
        private void ClearDesk(Panel panel) {
            foreach (Control ctrl in panel.Controls) {
                if (ctrl is UserItem) {
                    ctrl.Visible = false;
                    ((UserItem)ctrl).Checked = false;  
                    ((UserItem)ctrl).DeskInfo =null;
                }
            }
        }

        /// <summary>
        /// ipageSize is the total record count, used only for the pager. size is the number of
        /// tiles per page, used to slice queryLst.
        /// </summary>
        private void BindDesk(Panel panel, List<bi_deskroom_statusParam> queryLst, int ipageSize, string deskNo,bool isShowDeskInfo, int pageIndex, int size) {
            try {
                int j = 0;
                // When isShowDeskInfo is false, the table deskNo is removed before slicing, so
                // every later table moves up one position.
                if (!isShowDeskInfo)
                    queryLst = DelDesk(deskNo, queryLst);
                // Slices the requested page: page 2 with size 47 skips 47 records and takes up to
                // 47.
                queryLst = queryLst.Skip((pageIndex-1)*size).Take(size).ToList();
                foreach (Control ctrl in panel.Controls) {
                    if (ctrl is UserItem) {
                        if (j < queryLst.Count) {
                            ctrl.Visible = true;                           
                            ((UserItem)ctrl).UnionTip = string.Empty;
                            // main_flag "2" adds "[宴]" to the name, "3" adds dr_memo in brackets,
                            // and "4" and "5" set the "[并]" merge tip instead. Names are changed
                            // on the record objects themselves, so the tile's DeskInfo carries the
                            // decorated name.
                            if (queryLst[j].main_flag != null && queryLst[j].main_flag == "2") {
                                queryLst[j].dr_name = (queryLst[j].dr_name ?? "") + "[宴]";
                            } else if (queryLst[j].main_flag != null && queryLst[j].main_flag == "3") {
                                queryLst[j].dr_name = queryLst[j].dr_name + "[" + queryLst[j].dr_memo + "]"; 
                            } else if (queryLst[j].main_flag != null && queryLst[j].main_flag == "4") {
                                ((UserItem)ctrl).UnionTip = "[并]" + queryLst[j].dr_name ?? "";
                            }
                            else if (queryLst[j].main_flag != null && queryLst[j].main_flag == "5") {
                                ((UserItem) ctrl).UnionTip = "[并]" + queryLst[j].uniondeskdeskdrname ?? "";
                            }
                            ((UserItem)ctrl).DeskInfo = queryLst[j];
                            ((UserItem)ctrl).BackColor = GetDeskBackColor(queryLst[j].desk_status);
                           
                            j++;
                        }
                    } else if (ctrl is UserPage) {
                        // Pager count is the ceiling of total / (rows * cols - 1), and the current
                        // page is set as well. 100 tables with 47 per page give 2 remainder 6, so
                        // 3 pages.
                        if (ipageSize % (PosConfig.PosInstance.deskSetup.iRow * PosConfig.PosInstance.deskSetup.iCol-1) == 0)
                            ((UserPage)ctrl).sizePage = ipageSize / (PosConfig.PosInstance.deskSetup.iRow * PosConfig.PosInstance.deskSetup.iCol-1);
                        else
                            ((UserPage)ctrl).sizePage = ipageSize / (PosConfig.PosInstance.deskSetup.iRow * PosConfig.PosInstance.deskSetup.iCol-1) + 1;
                        ((UserPage)ctrl).curPage = pageIndex;
                    }
                }
            } catch (Exception ex) {
                Log.WriteLog(GetType(),ex);
            }
        }

        /// <summary>
        /// Drops every entry whose code equals deskNo, not just the first. A null deskNo drops the
        /// entries whose code is null.
        /// </summary>
        private List<bi_deskroom_statusParam> DelDesk(string deskNo, List<bi_deskroom_statusParam> queryLst) {
            return queryLst.Where(p => p.dr_no != deskNo).ToList();
        }

        public event Action<object, EventArgs> DeskDoubleClick;
        /// <summary>
        /// Forwarded from every tile created by InitDeskRoom; sender is the UserItem.
        /// </summary>
        void desk_DoubleClick(object sender, EventArgs e) {
            if (DeskDoubleClick != null)
                DeskDoubleClick(sender, e);
        }

        public event Action<object, EventArgs> DeskClick;

        /// <summary>
        /// Forwarded from every tile created by InitDeskRoom; sender is the UserItem.
        /// </summary>
        void desk_DeskClick(object sender, EventArgs e) {
            if (DeskClick != null)
                DeskClick(sender, e);
        }

        public event Action<int> NextPage;
        /// <summary>
        /// Static, so refreshes from every BizDesk instance and every thread run one at a time.
        /// </summary>
        public static object oRefreshDesk = new object();

        /// <summary>
        /// Returns at once. The refresh runs on a new lowest-priority background thread, which does
        /// not keep the process alive on exit. Tiles are checked by default because isCheck is not
        /// passed.
        /// </summary>
        public void RefreshDesk(PanelEx pnlDesk, List<string> dr_nos = null) {
            Thread thread = new Thread(() => {
                DoRefreshDesk(pnlDesk, dr_nos);
            });
            thread.Priority = ThreadPriority.Lowest;
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// The lock covers both server requests. The tile update is only queued with BeginInvoke
        /// when called off the panel's thread, so it may run after the lock is released.
        /// </summary>
        public void DoRefreshDesk(PanelEx pnlDesk, List<string> dr_nos, bool isCheck = true) {
            try {
                Monitor.Enter(oRefreshDesk);
                // Returning inside the try still runs the finally block, so the lock is released.
                if (pnlDesk == null) return;
                bi_deskroom_statusParam param = new bi_deskroom_statusParam();
                param.softid = SysParam.softId;
                param.bizType = BizType.Builder;
                param.iPageSize = -1;
                // Sends only the first four characters of BranchNo, where the Bind methods send
                // the whole code. BranchNo must have at least four characters, or Substring throws
                // and the error is logged.
                param.branch_jg = SysParam.BranchNo.Substring(0, 4);
                param.iPageIndex = 1;
                // Asks for page 1 with the same per-page size as the Bind methods. This value
                // replaces the -1 set above.
                param.iPageSize = PosConfig.PosInstance.deskSetup.iRow * PosConfig.PosInstance.deskSetup.iCol-1;
                PageQueryResult<bi_deskroom_statusParam> deskLst = null;
                if (SysParam.IsCloudModel) {
                    deskLst = AliSrvProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.GetDeskGrid, param);
                } else {
                    deskLst = PosProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.GetDeskGrid, param);
                } 

                //预订
                bi_bookingdesk_masterParam bookingdesk_MasterParam = new bi_bookingdesk_masterParam();
                bookingdesk_MasterParam.softid = SysParam.softId;
                bookingdesk_MasterParam.branch_jg = SysParam.BranchNo;
                bookingdesk_MasterParam.bizType = BizType.Order_GetBookingDeskDataByTimeAndDate;
                bookingdesk_MasterParam.book_status = "0";
                PageQueryResult<bi_bookingdesk_masterParam> LstbookingdesktRst = null;
                if (SysParam.IsCloudModel) {
                    LstbookingdesktRst = AliSrvProxy.WebRequestQuery<bi_bookingdesk_masterParam>(pubQueryModel.GetBookingdesk, bookingdesk_MasterParam);
                } else {
                    LstbookingdesktRst = PosProxy.WebRequestQuery<bi_bookingdesk_masterParam>(pubQueryModel.GetBookingdesk, bookingdesk_MasterParam);
                }

                // Tiles change only when the desk query succeeded with a list. A failed booking
                // query leaves LstBookMaster null, and every tile's booking is then reset to an
                // empty one.
                if (deskLst != null && deskLst.bResult && deskLst.LstResult != null) {
                    List<bi_bookingdesk_masterParam> LstBookMaster = null;
                    if (LstbookingdesktRst != null && LstbookingdesktRst.bResult && LstbookingdesktRst.LstResult != null)
                        LstBookMaster = LstbookingdesktRst.LstResult;
                    // The tiles are controls of the panel's thread: a refresh from a polling thread
                    // is applied there, without waiting for it.
                    Action apply = () => {
                        try {
                            // The update may run later on the panel's thread, outside the
                            // surrounding try, so it catches and logs its own exceptions.
                            RefreshDesk(pnlDesk, deskLst.LstResult, LstBookMaster, isCheck);
                        } catch (Exception ex) {
                            Log.WriteLog(typeof(BizDesk), ex);
                        }
                    };
                    if (pnlDesk.InvokeRequired)
                        pnlDesk.BeginInvoke(apply);
                    else
                        apply();
                }
            } catch (Exception ex) {
                Log.WriteLog(typeof(BizDesk), ex);
                BizLog.WriteLog(typeof(BizDesk), ex);
            } finally {
                Monitor.Exit(oRefreshDesk);
            }
        }

        /// <summary>
        /// Collects the DeskInfo of every tile in panel order. Hidden tiles add null entries.
        /// </summary>
        private List<bi_deskroom_statusParam> GetRefreshDeskLst(PanelEx pnlDesk) {
            var queryLst = new List<bi_deskroom_statusParam>();
            foreach (Control ctrl in pnlDesk.Controls) {
                if (ctrl is UserItem)
                    queryLst.Add(((UserItem)ctrl).DeskInfo);
            }
            return queryLst;
        }
        /// <summary>
        /// For each returned record, finds the shown tile with the same table code and updates it
        /// in place. Records for tables not on screen are ignored, and tiles with no matching
        /// record keep their old data.
        /// </summary>
        private void RefreshDesk(PanelEx pnlDesk, List<bi_deskroom_statusParam> deskInfos, List<bi_bookingdesk_masterParam> LstBookMaster, bool isCheck) {
            Font fontDeskName = new Font("微软雅黑", 10.5f, FontStyle.Regular);
            string sName = PosConfig.PosInstance.deskSetup.fontDeskName;
            float fSize = PosConfig.PosInstance.deskSetup.fontDeskSize;
            string sStyle = PosConfig.PosInstance.deskSetup.fontDeskStyle;
            if (!string.IsNullOrWhiteSpace(sName) && fSize > 0 && !string.IsNullOrWhiteSpace(sStyle))
                fontDeskName = new Font(sName, fSize, (FontStyle)Enum.Parse(typeof(FontStyle), sStyle));
            bi_deskroom_statusParam deskInfo = null;
            // Nested search over records and controls; the break below stops after the first
            // matching tile for each record.
            foreach (var item in deskInfos) {
                foreach (Control ctrl in pnlDesk.Controls) {
                    if (ctrl is UserItem) {
                        deskInfo = ((UserItem)ctrl).DeskInfo;
                        if (deskInfo == null) {
                            continue;
                        }
                        if (item.dr_no == deskInfo.dr_no) {
                            
                            ((UserItem) ctrl).UnionTip = string.Empty;
                            if (item.main_flag != null && item.main_flag == "2") {
                                // Same decorations as BindDesk. Because records come fresh from
                                // the server on each refresh, the bracket text is added once per
                                // refresh, not stacked.
                                item.dr_name = item.dr_name + "[宴]";
                            } else if (item.main_flag != null && item.main_flag == "3") {
                                item.dr_name = item.dr_name + "[" + item.dr_memo + "]";
                            } else if (item.main_flag != null && item.main_flag == "4") {
                                ((UserItem) ctrl).UnionTip = "[并]" + item.dr_name;
                            }
                            else if (item.main_flag != null && item.main_flag == "5") {
                                ((UserItem) ctrl).UnionTip = "[并]" + item.uniondeskdeskdrname;
                            }

                            ((UserItem) ctrl).FontDeskPrice = fontDeskName;
                            ((UserItem)ctrl).DeskInfo = item;
                            ((UserItem)ctrl).BackColor = GetDeskBackColor(((UserItem)ctrl).DeskInfo.desk_status);
                            // The time shown counts whole hours, days included, then minutes.
                            // Opened 1 day, 2 hours and 5 minutes ago gives "26:05". Tiles without
                            // an open time keep their previous value.
                            if (item.open_time != null && LocalConfig.ShowDeskTime) {
                                var timeInterval = DateTime.Now - item.open_time.Value;
                                string sDay = (timeInterval.Days * 24 + timeInterval.Hours).ToString("00");
                                string time = sDay + ":" + timeInterval.Minutes.ToString("00");
                                ((UserItem) ctrl).Min = time;
                            }
                            // Every tile updated by this refresh gets the same checked state,
                            // whatever it was before.
                            if (isCheck)
                                ((UserItem)ctrl).Checked = true;
                            else
                                ((UserItem)ctrl).Checked = false;
                         break;
                        }
                    }
                }
            }
            // Bookings are applied after desk data, so the booking reset and match run on the
            // refreshed records.
            RefreshBookDesk(pnlDesk, LstBookMaster);
        }
        
        /// <summary>
        /// 桌台颜色
        /// </summary>
        /// <param name="desk_status"></param>
        /// <returns></returns>
        private Color GetDeskBackColor(string desk_status) {
            // Unknown codes and a null status match no case and keep this light grey. The other
            // colours come from the configured setup for each DeskState name.
            Color col = Color.FromArgb(231, 231, 231);
            switch (desk_status) {
                // An empty status and "00" both use the None (free table) colour. The other overload of
                // BindDesk blanks the status so that it gets this colour.
                case "":
                    col = PosConfig.PosInstance.deskSetup.GetBakColor(DeskState.None.ToString());
                    break;
                case "00":
                    col = PosConfig.PosInstance.deskSetup.GetBakColor(DeskState.None.ToString());
                    break;
                case "BC":
                    col = PosConfig.PosInstance.deskSetup.GetBakColor(DeskState.Order.ToString());
                    break;
                case "FC":
                    col = PosConfig.PosInstance.deskSetup.GetBakColor(DeskState.Sale.ToString());
                    break;
                // "FD" and "BB" both show the Pay colour.
                case "FD":
                    col = PosConfig.PosInstance.deskSetup.GetBakColor(DeskState.Pay.ToString());
                    break;
                case "BB":
                    col = PosConfig.PosInstance.deskSetup.GetBakColor(DeskState.Pay.ToString());
                    break;
                default:
                    break;
            }
            return col;
        }   
        #region 拆台音响

        /// <summary>
        /// 拆台
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult SplitDesk(bi_deskroom_statusParam param) {
            // Fills in the caller's param object (soft id, branch, split type) and sends it. Any
            // exception is turned into a failed result holding the message, so callers always get
            // a BizResult back.
            BizResult result = new BizResult();
            param.softid = SysParam.softId;
            param.branch_jg = SysParam.BranchNo;
            param.bizType = BizType.YD_SplitDesk;
            try {
                if (SysParam.IsCloudModel) {
                    result = AliSrvProxy.WebRequest(pubQueryModel.GetDeskGrid, param);
                } else {
                    result = PosProxy.WebRequest(pubQueryModel.GetDeskGrid, param);
                }
            } catch (Exception ex) {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDesk), ex);
                BizLog.WriteLog(typeof(BizDesk), ex, param.sheet_no);
            }
            return result;
        }

        /// <summary>
        /// Sends a DeskParam to the master-list endpoint rather than the desk grid. The error log
        /// uses param.maindr.sheet_no, so maindr must be set.
        /// </summary>
        public BizResult UnionMoreDesk(DeskParam param) {
            BizResult result = new BizResult();
            param.softid = SysParam.softId;
            param.branch_jg = SysParam.BranchNo;
            param.bizType = BizType.Union;
            try {
                if (SysParam.IsCloudModel) {
                    result = AliSrvProxy.WebRequest(pubQueryModel.GetMasterLst, param);
                } else {
                    result = PosProxy.WebRequest(pubQueryModel.GetMasterLst, param);
                }
            } catch (Exception ex) {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDesk), ex);
                BizLog.WriteLog(typeof(BizDesk), ex, param.maindr.sheet_no);
            }
            return result;
        }

        
        /// <summary>
        /// Only the soft id is filled in here. bizType and branch_jg must be set on param by the
        /// caller, because this method picks no operation.
        /// </summary>
        public BizResult UnionDesk(bi_deskroom_statusParam param) {
            BizResult result = new BizResult();
            param.softid = SysParam.softId;
            try {
                if (SysParam.IsCloudModel) {
                    result = AliSrvProxy.WebRequest(pubQueryModel.GetDeskGrid, param);
                } else {
                    result = PosProxy.WebRequest(pubQueryModel.GetDeskGrid, param);
                }
            } catch (Exception ex) {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDesk), ex);
                BizLog.WriteLog(typeof(BizDesk), ex, param.sheet_no);
            }
            return result;
        }

        /// <summary>
        /// Built the same way as UnionDesk: the caller's bizType decides which operation the server
        /// runs.
        /// </summary>
        public BizResult JoinDesk(bi_deskroom_statusParam param) {
            BizResult result = new BizResult();
            param.softid = SysParam.softId;
            try {
                if (SysParam.IsCloudModel) {
                    result = AliSrvProxy.WebRequest(pubQueryModel.GetDeskGrid, param);
                } else {
                    result = PosProxy.WebRequest(pubQueryModel.GetDeskGrid, param);
                }
            } catch (Exception ex) {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDesk), ex);
                BizLog.WriteLog(typeof(BizDesk), ex, param.sheet_no);
            }
            return result;
        }
        #endregion

        #region 桌台锁定,解锁

        /// <summary>
        /// Sets the lock type and soft id but not the branch, which must already be on param.
        /// </summary>
        public BizResult DeskLock(bi_deskroom_statusParam param) {
            BizResult result = new BizResult();
            param.bizType = BizType.DeskLock;
            param.softid = SysParam.softId;
            try {
                if (SysParam.IsCloudModel) {
                    result = AliSrvProxy.WebRequest(pubQueryModel.GetDeskGrid, param);
                } else {
                    result = PosProxy.WebRequest(pubQueryModel.GetDeskGrid, param);
                }
            } catch (Exception ex) {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDesk), ex);
                BizLog.WriteLog(typeof(BizDesk), ex, param.sheet_no);
            }
            return result;
        }
        #endregion
               
        /// <summary>
        /// Sends the table record with type Order_GetEk. The record keeps that type afterwards,
        /// because param is changed in place.
        /// </summary>
        public BizResult OpenDesk(bi_deskroom_statusParam deskInfo) {
            var result = new BizResult();
            deskInfo.softid = SysParam.softId;
            try {
                deskInfo.bizType = BizType.Order_GetEk;
                if (SysParam.IsCloudModel) 
                    result = AliSrvProxy.WebRequest(pubQueryModel.GetDeskGrid, deskInfo);
                else
                    result = PosProxy.WebRequest(pubQueryModel.GetDeskGrid, deskInfo);
            } catch (Exception ex) {
                Log.WriteLog(typeof(BizDesk), ex);
                result.bResult = false;
                result.errMsg = ex.Message;
                BizLog.WriteLog(typeof(BizDesk), ex, deskInfo.sheet_no);
            }
            return result;
        }

        /// <summary>
        /// Page index and size of -1 are sent to ask for an unpaged list, filtered by search text;
        /// islike chooses partial or exact matching. Returns null after an exception, and whatever
        /// LstResult holds otherwise.
        /// </summary>
        public List<bi_deskroom_statusParam> GetDeskLst(string sKey,bool islike=true) {
            PageQueryResult<bi_deskroom_statusParam> deskLst = new PageQueryResult<bi_deskroom_statusParam>();
            var param = new bi_deskroom_statusParam();
            try {
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.iPageIndex = -1;
                param.iPageSize = -1;
                param.bizType = BizType.Builder;
                param.search = sKey;
                param.IsLike = islike;
                if (SysParam.IsCloudModel) {
                    deskLst = AliSrvProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.GetDeskGrid, param);
                } else {
                    deskLst = PosProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.GetDeskGrid, param);
                }
                return deskLst.LstResult;
            } catch (Exception ex) {
                Log.WriteLog(GetType(), ex);
                BizLog.WriteLog(typeof(BizDesk), ex);
                return null;
            }
        }

        #region 扫码关联桌台获取关联对应的单气
        /// <summary>
        /// 扫码关联桌台获取关联对应的单气
        /// </summary>
        /// <returns></returns>
        public BizResult GetSect() {
            // Only the type and soft id are sent. The generic result is returned as is, and on
            // failure bResult is false with the exception text.
            BizResult result = new BizResult();
            try {
                bi_deskroom_statusParam param = new bi_deskroom_statusParam();
                param.bizType = BizType.bi_deskroom_statusParam_GetSect;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel) {
                    result = AliSrvProxy.WebRequest(pubQueryModel.GetDeskGrid, param);
                } else {
                    result = PosProxy.WebRequest(pubQueryModel.GetDeskGrid, param);
                }
            } catch (Exception ex) {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeal), ex);
                BizLog.WriteLog(typeof(BizDesk), ex);
            }
            return result;
        }
        #endregion
        
        #region 扫码关联桌台获取关联对应的单气
        /// <summary>
        /// 扫码关联桌台获取关联对应的单气
        /// </summary>
        /// <returns></returns>
        public bi_sectinfoParam GetSectModel() {
            // Same request as GetSect but read as a typed result. After an exception it returns
            // Result of the freshly created, empty query result.
            PageQueryResult<bi_sectinfoParam> result = new PageQueryResult<bi_sectinfoParam>();
            try {
                bi_deskroom_statusParam param = new bi_deskroom_statusParam();
                param.bizType = BizType.bi_deskroom_statusParam_GetSect;
                param.softid = SysParam.softId; 
                if (SysParam.IsCloudModel) {
                    result = AliSrvProxy.WebRequestQuery<bi_sectinfoParam>(pubQueryModel.GetDeskGrid, param);
                } else {
                    result = PosProxy.WebRequestQuery<bi_sectinfoParam>(pubQueryModel.GetDeskGrid, param);
                }
            } catch (Exception ex) {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeal), ex);
                BizLog.WriteLog(typeof(BizDesk), ex);
            }
            return result.Result; 
        }
        #endregion

        /// <summary>
        /// 取锁定桌台资料
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult GetDeskLock(bi_deskroom_statusParam param) {
            // Fills type, soft id and branch on the caller's param; on failure the result carries
            // the exception message.
            BizResult result = new BizResult();
            try {
                param.bizType = BizType.Select_DeskLock;
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                if (SysParam.IsCloudModel) {
                    result = AliSrvProxy.WebRequest(pubQueryModel.GetDeskGrid, param);
                } else {
                    result = PosProxy.WebRequest(pubQueryModel.GetDeskGrid, param);
                }
            } catch (Exception ex) {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDesk), ex);
                BizLog.WriteLog(typeof(BizDesk), ex, param.sheet_no);
            }
            return result;
        }
        
        #region 桌台统计
        /// <summary>
        /// Totals are asked for with the first four characters of BranchNo, as DoRefreshDesk does,
        /// and come back as DictionaryEx rows.
        /// </summary>
        public PageQueryResult<DictionaryEx> GetDeskSum() {
            PageQueryResult<DictionaryEx> queryRst = new PageQueryResult<DictionaryEx>();
            bi_deskroomParam param = new bi_deskroomParam();
            try {
                param.softid = SysParam.softId;
                param.bizType = BizType.Select_TotalCount;
                param.branch_jg = SysParam.BranchNo.Substring(0, 4);
                if (SysParam.IsCloudModel) {
                    queryRst = AliSrvProxy.WebRequestQuery<DictionaryEx>(pubQueryModel.GetDeskRoomAll, param);
                } else {
                    queryRst = PosProxy.WebRequestQuery<DictionaryEx>(pubQueryModel.GetDeskRoomAll, param);
                }
            } catch (Exception ex) {
                queryRst.bResult = false;
                queryRst.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDesk), ex);
                BizLog.WriteLog(typeof(BizDesk), ex);
            }
            return queryRst;
        } 
        #endregion        

        /// <summary>
        /// Overloads the private list filter of the same name by parameter type. This one asks the
        /// server to delete the table.
        /// </summary>
        public BizResult DelDesk(bi_deskroom_statusParam deskInfo) {
            var result = new BizResult();
            try {
                deskInfo.bizType = BizType.Del_Desk;
                deskInfo.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                    result = AliSrvProxy.WebRequest(pubQueryModel.GetDeskGrid, deskInfo);
                else
                    result = PosProxy.WebRequest(pubQueryModel.GetDeskGrid, deskInfo);
            } catch (Exception ex) {
                Log.WriteLog(typeof(BizDesk), ex);
                result.bResult = false;
                result.errMsg = ex.Message;
                BizLog.WriteLog(typeof(BizDesk), ex, deskInfo.sheet_no);
            }
            return result;
        }

        #region 桌台门牌对象
        /// <summary>
        /// 取桌台门牌对象
        /// </summary>
        /// <param name="dr_no">桌台编码</param>
        /// <returns></returns>
        public bi_deskroomParam GetDeskModel(string dr_no) {
            // Returns the single record in Result, or whatever Result holds after a failure.
            PageQueryResult<bi_deskroomParam> result = new PageQueryResult<bi_deskroomParam>();
            try {
                bi_deskroomParam param = new bi_deskroomParam();
                param.bizType = BizType.bi_deskroom_GetModel;
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.dr_no = dr_no;
                if (SysParam.IsCloudModel) {
                    result = AliSrvProxy.WebRequestQuery<bi_deskroomParam>(pubQueryModel.GetDeskRoomAll, param);
                } else {
                    result = PosProxy.WebRequestQuery<bi_deskroomParam>(pubQueryModel.GetDeskRoomAll, param);
                }
            } catch (Exception ex) {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDesk), ex);
                BizLog.WriteLog(typeof(BizDesk), ex);
            }
            return result.Result;
        }
        #endregion

        #region 返回桌台名称               
        /// <summary>
        /// 返回桌台名称               
        /// </summary>
        /// <param name="dr_no">桌台编码</param>
        /// <returns>桌台名称</returns>
        public string GetDeskName(string dr_no) {
            // Returns a single space, not an empty string, when the code is empty or no record is
            // found. A found record with no name returns that null name.
            if (string.IsNullOrEmpty(dr_no))
                return " ";
            bi_deskroomParam deskroom = GetDeskModel(dr_no);
            if (deskroom == null)
                return " ";
            return deskroom.dr_name;
            }
        #endregion

        /// <summary>
        /// 桌台类型 
        /// </summary>
        /// <param name="drtype_no"></param>
        /// <returns></returns>
        public bi_deskroom_typeParam GetDeskType(string drtype_no) {
            // Returns the first matching type, or null when the list is empty, missing, or the
            // request failed.
            bi_deskroom_typeParam param1 = null;
            PageQueryResult<bi_deskroom_typeParam> result = new PageQueryResult<bi_deskroom_typeParam>();
            try {
                bi_deskroom_typeParam param = new bi_deskroom_typeParam();
                param.bizType = BizType.Builder;
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.drtype_no = drtype_no;
                if (SysParam.IsCloudModel) {
                    result = AliSrvProxy.WebRequestQuery<bi_deskroom_typeParam>(
                        pubQueryModel.GetDeskLstTypeSql,param );
                } else {
                    result = PosProxy.WebRequestQuery<bi_deskroom_typeParam>(
                         pubQueryModel.GetDeskLstTypeSql, param);
                }
                if (result.LstResult != null && result.LstResult.Count >0) {
                    param1 = result.LstResult[0];
                }
            } catch (Exception ex) {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDesk), ex);
                BizLog.WriteLog(typeof(BizDesk), ex);
            }
            return param1;
         }
       
        #region  桌态资料更新    

        /// <summary>
        /// 桌态资料更新  当前表空闲，清台
        /// </summary>
        /// <param name="param"></param>
        public BizResult UpdateDesk(bi_deskroom_statusParam param) {
            // Changes the caller's param to the desk-state type before sending it.
            var result = new BizResult();
            param.softid = SysParam.softId;
            param.bizType = BizType.Order_DeskState;
            try {
                if (SysParam.IsCloudModel) {
                    result = AliSrvProxy.WebRequest(pubQueryModel.GetDeskGrid, param);
                } else {
                    result = PosProxy.WebRequest(pubQueryModel.GetDeskGrid, param);
                }
            } catch (Exception ex) {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDesk), ex);
                BizLog.WriteLog(typeof(BizDesk), ex, param.sheet_no);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 桌台为单当前工作台气编码
        /// </summary>
        /// <param name="dr_no"></param>
        /// <returns></returns>
        public bi_deskroom_statusParam GetDeskInfo(string dr_no) {
            // Returns the first record of the list, or null when the list is empty. Result is used
            // only when the list itself is null or an exception occurred.
            PageQueryResult<bi_deskroom_statusParam> result = new PageQueryResult<bi_deskroom_statusParam>();
            try {
                bi_deskroom_statusParam param = new bi_deskroom_statusParam();
                param.bizType =BizType.Builder;
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.dr_no = dr_no;
                if (SysParam.IsCloudModel) {
                    result = AliSrvProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.GetDeskGrid, param);
                } else {
                    result = PosProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.GetDeskGrid, param);
                }
                if (result.LstResult != null)
                    return result.LstResult.FirstOrDefault();
            } catch (Exception ex) {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDesk), ex);
                BizLog.WriteLog(typeof(BizDesk), ex);
            }
            return result.Result;
        }

        /// <summary>
        /// 查询桌台单号数量
        /// </summary>
        /// <param name="dr_no"></param>
        /// <returns></returns>
        public int GetDeskQty(string dr_no) {
            // The server's oResult is converted with ToIntEx. Any exception is swallowed without
            // logging, and 0 is returned.
            int iQty = 0;
            var result = new BizResult();
            try {
                bi_deskroom_statusParam param = new bi_deskroom_statusParam();
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.maindr_no = dr_no;
                param.bizType = BizType.DeskSheet_Qty;
                if (SysParam.IsCloudModel) {
                    result = AliSrvProxy.WebRequest(pubQueryModel.GetDeskGrid, param);
                } else {
                    result = PosProxy.WebRequest(pubQueryModel.GetDeskGrid, param);
                }
                iQty = result.oResult.ToIntEx();
            } catch (Exception ex) {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return iQty;
        }

        /// <summary>
        /// 修改人数等信息
        /// </summary>
        /// <param name="deskInfo"></param>
        /// <returns></returns>
        public BizResult UpdateDeskNum(bi_deskroom_statusParam deskInfo) {
            // Sends deskInfo exactly as given. The caller must set soft id, branch and bizType.
            var result = new BizResult();
            try {
                if (SysParam.IsCloudModel)
                    result = AliSrvProxy.WebRequest(pubQueryModel.GetDeskGrid, deskInfo);
                else
                    result = PosProxy.WebRequest(pubQueryModel.GetDeskGrid, deskInfo);
            } catch (Exception ex) {
                Log.WriteLog(typeof(BizDesk), ex);
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 动态绑定桌台(带查)
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="deskNo"></param>
        /// <param name="iPageIndex"></param>
        /// <param name="maindr_no"></param>
        public void BindDeskRoom(Panel panel,string deskNo, int iPageIndex,string maindr_no) {
            // Lists the tables tied to one main table: maindr_no when given, or deskNo when
            // maindr_no is exactly "". A null maindr_no is sent as null.
            PageQueryResult<bi_deskroom_statusParam> deskLst = null;
            try {
                ClearDesk(panel);
                bi_deskroom_statusParam param = new bi_deskroom_statusParam();
                param.softid = SysParam.softId;
                param.iPageIndex = iPageIndex;
                param.branch_jg = SysParam.BranchNo;
                // Same per-page size as the other binds, but the page is not sliced on the client.
                param.iPageSize = PosConfig.PosInstance.deskSetup.iRow * PosConfig.PosInstance.deskSetup.iCol - 1;
                param.bizType = BizType.Builder;
                param.maindr_no = maindr_no == "" ? deskNo : maindr_no;
                if (SysParam.IsCloudModel)
                    deskLst = AliSrvProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.GetDeskGrid, param);
                else
                    deskLst = PosProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.GetDeskGrid, param);
                // Binds only when the total count is positive; otherwise the tiles stay hidden
                // from ClearDesk.
                if (deskLst.iPageSize > 0)
                    BindDesk(panel, deskLst.LstResult, deskLst.iPageSize);
            } catch (Exception ex) {
                Log.WriteLog(typeof(BizDesk), ex);
                BizLog.WriteLog(typeof(BizDesk), ex);
            }
        }

        /// <summary>
        /// Shows records in the order returned, with no removal, slicing or name decoration. The
        /// pager's current page is not set.
        /// </summary>
        private void BindDesk(Panel panel, List<bi_deskroom_statusParam> queryLst, int ipageSize) {
            try {
                int j = 0;
                foreach (Control ctrl in panel.Controls) {
                    if (ctrl is UserItem) {
                        if (j < queryLst.Count) {
                            ctrl.Visible = true;
                            
                            // The blank status is written to the record itself, so the tile's
                            // DeskInfo also carries an empty desk_status.
                            queryLst[j].desk_status = "";
                            ((UserItem)ctrl).DeskInfo = queryLst[j];
                            ((UserItem)ctrl).BackColor = GetDeskBackColor(queryLst[j].desk_status);
                            j++;
                        }
                    } else if (ctrl is UserPage) {
                        // Same ceiling formula as the other BindDesk, based on rows * cols - 1.
                        if (ipageSize % (PosConfig.PosInstance.deskSetup.iRow * PosConfig.PosInstance.deskSetup.iCol-1) == 0)
                            ((UserPage)ctrl).sizePage = ipageSize / (PosConfig.PosInstance.deskSetup.iRow * PosConfig.PosInstance.deskSetup.iCol-1);
                        else
                            ((UserPage)ctrl).sizePage = ipageSize / (PosConfig.PosInstance.deskSetup.iRow * PosConfig.PosInstance.deskSetup.iCol-1) + 1;
                    }
                }
            } catch (Exception ex) {
                Log.WriteLog(GetType(),ex);
            }
        }
        /// <summary>
        /// 选择桌台
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="ListDeskNo"></param>
        public void SetCheckedDesk(Panel panel, List<string> ListDeskNo) {
            // Only adds checks: tiles not in the list keep their state. A null or empty list does
            // nothing, and a code matching several tiles checks them all.
            if (ListDeskNo != null && ListDeskNo.Count > 0) {
                foreach (var item in ListDeskNo) {
                    foreach (Control ctrl in panel.Controls) {
                        if (ctrl is UserItem) {
                            if (((UserItem)ctrl).DeskInfo != null && ((UserItem)ctrl).DeskInfo.dr_no == item) {
                                ((UserItem)ctrl).Checked = true;
                            }
                            
                        }
                    }
                }
            }
        }
        /// <summary>
        /// First gives every bound tile one shared, new empty booking object, which drops the
        /// bookings of an earlier refresh. Then each booking's detail lines are matched to tiles by
        /// table code.
        /// </summary>
        private void RefreshBookDesk(Panel pnlDesk,List<bi_bookingdesk_masterParam> LstBookMaster) {
            bi_deskroom_statusParam deskInfo = null;
            try {
                bi_bookingdesk_masterParam bookingdesk_Master = new bi_bookingdesk_masterParam();
                foreach (Control ctrl in pnlDesk.Controls) 
                {
                    if (ctrl is UserItem)
                    {
                        deskInfo = ((UserItem)ctrl).DeskInfo;
                        if (deskInfo == null)
                        {
                            continue;
                        }
                        ((UserItem)ctrl).BookdeskMaster = bookingdesk_Master;                       
                    }
                }

                // With no bookings the tiles keep the empty booking set above.
                if (LstBookMaster == null || LstBookMaster.Count <= 0)
                {
                    return;
                }

                // When two bookings name the same table, the later one in the list wins.
                // Invalidate repaints the tile so the booking shows at once.
                for (int i = 0; i < LstBookMaster.Count; i++) {
                    if (LstBookMaster[i].Lstbookdetail != null && LstBookMaster[i].Lstbookdetail.Count > 0) {
                        foreach (var item in LstBookMaster[i].Lstbookdetail) {
                            foreach (Control ctrl in pnlDesk.Controls) {
                                if (ctrl is UserItem) {
                                    deskInfo = ((UserItem)ctrl).DeskInfo;
                                    if (deskInfo == null) {
                                        continue;
                                    }
                                    if (item.dr_no == deskInfo.dr_no) {                                                                       
                                        ((UserItem)ctrl).BookdeskMaster = LstBookMaster[i];
                                        ctrl.Invalidate();
                                    }
                                }
                            }
                        }
                    }
                }
             

            } catch (Exception ex) {
                // Errors are only logged; tiles handled before the failure keep their new booking.
                Log.WriteLog(typeof(BizDesk), ex);
            }
           
        }

        /// <summary>
        /// 修改桌台备货人,点名,是否需要出品,修改原因
        /// </summary>
        /// <param name="deskInfo"></param>
        /// <returns></returns>
        public BizResult UpEditDesk(bi_deskroom_statusParam deskInfo) {
            // Sets only the operation type. Soft id and branch must already be on deskInfo.
            var result = new BizResult();
            try {
                deskInfo.bizType = BizType.bi_deskroom_status_UpAddName;
                if (SysParam.IsCloudModel)
                    result = AliSrvProxy.WebRequest(pubQueryModel.GetDeskGrid, deskInfo);
                else
                    result = PosProxy.WebRequest(pubQueryModel.GetDeskGrid, deskInfo);
            } catch (Exception ex) {
                Log.WriteLog(typeof(BizDesk), ex);
                result.bResult = false;
                result.errMsg = ex.Message;
                BizLog.WriteLog(typeof(BizDesk), ex, deskInfo.sheet_no);
            }
            return result;
        }

        /// <summary>
        /// Never returns null: a missing result or an exception gives an empty list.
        /// </summary>
        public List<bi_deskroom_statusParam> GetDeskRoom_StatusList() {
            var param = new bi_deskroom_statusParam();
            try {
                param.softid = SysParam.softId;
                param.iPageIndex = -1;
                param.iPageSize = -1;
                param.bizType = BizType.bi_deskroom_status_AddFunc;
                param.branch_jg = SysParam.BranchNo;
                PageQueryResult<bi_deskroom_statusParam> result = null;
                if (SysParam.IsCloudModel) {                    
                    result = AliSrvProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.GetDeskGrid, param);
                } else {
                    result = PosProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.GetDeskGrid, param);
                }
                if (result != null && result.LstResult != null && result.LstResult.Count >= 0) {
                    return result.LstResult;
                } else {
                    return new List<bi_deskroom_statusParam>();
                }
            } catch (Exception ex) {
                Log.WriteLog(GetType(), ex);
                return new List<bi_deskroom_statusParam>();
            }
        }  

        /// <summary>
        /// 获取联台桌台信息
        /// </summary>
        /// <param name="sheet_no">单号</param>
        /// <returns></returns>
        public List<bi_deskroom_statusParam> GetUnionDeskInfo(string sheet_no) {
            // Returns the list only when the request reports success, and null otherwise.
            // Exceptions are rethrown to the caller.
            List<bi_deskroom_statusParam> lstResutl = null;
            var deskInfo = new bi_deskroom_statusParam();
            deskInfo.softid = SysParam.softId;
            deskInfo.branch_jg = SysParam.BranchNo;
            deskInfo.bizType = BizType.bi_deskroom_GetUnionDeskInfo;
            deskInfo.sheet_no = sheet_no;
            try
            {
                PageQueryResult<bi_deskroom_statusParam> result=null;
                if (SysParam.IsCloudModel) {
                    result = AliSrvProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.GetDeskGrid, deskInfo);
                } else {
                    result = PosProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.GetDeskGrid, deskInfo);
                }
                if (result != null && result.bResult) {
                    lstResutl = result?.LstResult;
                    return lstResutl;
                }

            } catch (Exception ex) {
                
                throw ex;
            }
            return null;
        }

        /// <summary>
        /// 获取主台的桌台信息（应该一个台次，它的桌台号不能和其他的台次存在相同的）
        /// </summary>
        /// <param name="deskInfo"></param>
        /// <returns></returns>
        public List<bi_deskroom_statusParam> GetUnionDeskInfo(bi_deskroom_statusParam deskInfo) {
            // The union tables come back in targetdr of the single DeskParam result. The method
            // returns null when the request fails or that result is missing, and rethrows
            // exceptions.
            List<bi_deskroom_statusParam> lstResutl = null;
            var param = new DeskParam();
            param.softid = SysParam.softId;
            param.branch_jg = SysParam.BranchNo;
            param.bizType = BizType.GetUnionDesk;
            param.maindr = deskInfo;
            try {
                PageQueryResult<DeskParam> result=null;
                if (SysParam.IsCloudModel) {
                    result = AliSrvProxy.WebRequestQuery<DeskParam>(pubQueryModel.GetMasterLst, param);
                } else {
                    result = PosProxy.WebRequestQuery<DeskParam>(pubQueryModel.GetMasterLst, param);
                }
                if (result != null && result.bResult) {
                    if (result.Result != null) {
                        lstResutl =result.Result.targetdr;
                    }
                    
                }
            } catch (Exception ex) {
               
                throw ex;
            }
            return lstResutl;
        }

        /// <summary>
        /// 通过主台台次，获取从台的萨销品项（应该一个台次，它的桌台号不能和其他的台次存在相同的）
        /// </summary>
        /// <param name="desk"></param>
        /// <returns></returns>
        public List<PosSaleParam> GetUnionDeskSale(bi_deskroom_statusParam desk) {
            // Starts from an empty list, so a failed request returns an empty list rather than
            // null. Exceptions are rethrown.
            List<PosSaleParam> lstResult = new List<PosSaleParam>();
            var param = new DeskParam();
            param.softid = SysParam.softId;
            param.branch_jg = SysParam.BranchNo;
            param.bizType = BizType.GetUnionDeskMap;
            param.maindr = desk;
            PageQueryResult<PosSaleParam> result =null;
            try {
                if (SysParam.IsCloudModel) {
                    result = AliSrvProxy.WebRequestQuery<PosSaleParam>(pubQueryModel.GetMasterLst, param);
                } else {
                    result = PosProxy.WebRequestQuery<PosSaleParam>(pubQueryModel.GetMasterLst, param);
                }
                if (result != null && result.bResult) {
                    if (result.LstResult != null) {
                        lstResult = result.LstResult;
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
            return lstResult;
        }



        /// <summary>
        /// 是否存在临时品项
        /// </summary>
        /// <param name="desk"></param>
        /// <param name="drs"></param>
        /// <returns></returns>
        public bool IsTmpOrderDetail(bi_deskroom_statusParam desk, out string drs) {
            // On success, drs takes the text the server puts in errMsg. The flag comes from
            // oResult through Convert.ToBoolean, which gives false for null. drs stays empty and
            // the result false when bResult is false.
            var param = new DeskParam();
            param.softid = SysParam.softId;
            param.branch_jg = SysParam.BranchNo;
            param.bizType = BizType.Order_DelTmpInCashier;
            param.maindr = desk;
            bool bResult = false;
            drs = string.Empty;
            BizResult res;
            try {
                if (SysParam.IsCloudModel) {
                    res= AliSrvProxy.WebRequest(pubQueryModel.GetMasterLst, param);
                } else {
                    res = PosProxy.WebRequest(pubQueryModel.GetMasterLst, param);
                }
                if (res.bResult) {
                    drs = res.errMsg;
                    bResult = Convert.ToBoolean(res.oResult);
                }
            } catch (Exception ex) {

                throw ex;
            }
            return bResult;
        }

        /// <summary>
        /// 判断是否有锁定的单气
        /// </summary>
        /// <param name="desk"></param>
        /// <returns></returns>
        public BizResult IsOrderLock(bi_deskroom_statusParam desk) {
            // Sends the terminal number (Jh) with the main table, and returns the server result
            // unchanged. Exceptions are rethrown.
            var param = new DeskParam();
            param.softid = SysParam.softId;
            param.branch_jg = SysParam.BranchNo;
            param.jh = SysParam.Jh;
            param.maindr = desk;          
            param.bizType = BizType.Order_LockFlag_GetDCOrder;
            
            try {
                if (SysParam.IsCloudModel) {
                    return AliSrvProxy.WebRequest(pubQueryModel.GetMasterLst, param);
                } else {
                    return PosProxy.WebRequest(pubQueryModel.GetMasterLst, param);
                }
                
            } catch (Exception ex) {

                throw ex;
            }
        }

        /// <summary>
        /// 锁定单
        /// </summary>
        /// <param name="desk"></param>
        /// <returns></returns>
        public BizResult OrderLock(bi_deskroom_statusParam desk) {
            
            // Same request shape as IsOrderLock with the update type. An exception is logged and a
            // new default BizResult returned.
            var param = new DeskParam();
            param.softid = SysParam.softId;
            param.branch_jg = SysParam.BranchNo;
            param.jh = SysParam.Jh;
            param.maindr = desk;          
            param.bizType = BizType.Order_LockFlag_UpdDCOrder;
            
            try {
                if (SysParam.IsCloudModel) {
                    return AliSrvProxy.WebRequest(pubQueryModel.GetMasterLst, param);
                } else {
                    return PosProxy.WebRequest(pubQueryModel.GetMasterLst, param);
                }
                
            } catch (Exception ex) {
                Log.WriteLog(GetType(),ex);
                return new BizResult();
            }
            
        }

        /// <summary>
        /// 解锁
        /// </summary>
        /// <param name="desk"></param>
        /// <returns></returns>
        public BizResult OrderLock_Del(bi_deskroom_statusParam desk) {
            
            // Same request shape with the cancel type. An exception is logged and a new default
            // BizResult returned.
            var param = new DeskParam();
            param.softid = SysParam.softId;
            param.branch_jg = SysParam.BranchNo;
            param.jh = SysParam.Jh;
            param.maindr = desk;            
            param.bizType = BizType.Order_LockFlag_CancelDCOrder;
                       
            try {
                if (SysParam.IsCloudModel) {
                    return AliSrvProxy.WebRequest(pubQueryModel.GetMasterLst, param);
                } else {
                    return PosProxy.WebRequest(pubQueryModel.GetMasterLst, param);
                }
               
            } catch (Exception ex) {
                Log.WriteLog(GetType(), ex);
                return new BizResult();
            }
            
        }


        /// <summary>
        /// Overwrites the caller's paging with page 1 of 50, and sets soft id, branch, terminal and
        /// type on condition. Errors are not logged; they come back as bResult false with the
        /// message.
        /// </summary>
        public PageQueryResult<pos_master> GetMasterLst(DeskParam condition) {
            var result = new PageQueryResult<pos_master>();
            condition.softid = SysParam.softId;
            condition.branch_jg = SysParam.BranchNo;
            condition.jh = SysParam.Jh;
            condition.iPageIndex = 1;
            condition.iPageSize = 50;
            condition.bizType = BizType.bi_deskroom_status_AddFunc;
           
            try {
                if (SysParam.IsCloudModel) {
                    result = AliSrvProxy.WebRequestQuery<pos_master>(pubQueryModel.GetMasterLst, condition);
                } else {
                    result = PosProxy.WebRequestQuery<pos_master>(pubQueryModel.GetMasterLst, condition);
                }
            } catch (Exception ex) {
                result.bResult = false;
                result.errMsg = ex.Message;
               
            }
            return result;
        }


        /// <summary>
        /// 联台，联台与被联台都属于的台次
        /// </summary>
        /// <param name="desk"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public BizResult UnionMoreDeskToOne(bi_deskroom_statusParam desk
            ,List<bi_deskroom_statusParam> target)
        {

            // Sends the main table with the list of target tables in one request. An exception is
            // logged and a new default BizResult returned.
            var param = new DeskParam();
            param.softid = SysParam.softId;
            param.branch_jg = SysParam.BranchNo;
            param.jh = SysParam.Jh;
            param.maindr = desk;
            param.targetdr = target;           
            param.bizType = BizType.UnionMoreDeskToOne;
            
            try {
                if (SysParam.IsCloudModel) {
                    return AliSrvProxy.WebRequest(pubQueryModel.GetMasterLst, param);
                } else {
                    return PosProxy.WebRequest(pubQueryModel.GetMasterLst, param);
                }
               
            } catch (Exception ex) {
                Log.WriteLog(GetType(), ex);
                return new BizResult();
            }
            

        }

        
        /// <summary>
        /// 联台，如果不属于同一台次，合并到同一个台次
        /// </summary>
        /// <param name="desk"></param>
        /// <returns></returns>
        public BizResult ReUnionMoreDeskToOne(bi_deskroom_statusParam desk,bool IsPay=false) {
            // Sends only the main table and the IsPay flag. The return inside the catch skips the
            // shared result variable.
            var result = new BizResult();
            var param = new DeskParam();
            param.softid = SysParam.softId;
            param.branch_jg = SysParam.BranchNo;
            param.jh = SysParam.Jh;
            param.maindr = desk;
            param.IsPay = IsPay;
            param.bizType = BizType.ReUnionMoreDeskToOne;
            
            try {
                if (SysParam.IsCloudModel) {
                    result = AliSrvProxy.WebRequest(pubQueryModel.GetMasterLst, param);
                } else {
                    result = PosProxy.WebRequest(pubQueryModel.GetMasterLst, param);
                }
               
            } catch (Exception ex) {
                Log.WriteLog(GetType(),ex);
                return new BizResult();
            }
            return result;
        }

        /// <summary>
        /// 包房名称表 of the handheld: every table/room of the branch, code (6), name (20).
        /// Written from its caller (005 FrmMoble, the handheld ordering bridge, which writes the lines to a
        /// .TXT file for the handheld and lists the names). No file layout came with the code: each line is
        /// fixed-width fields padded by Print.GetOrderDishesText (a Chinese character counts two).
        /// </summary>
        public List<string> GetDeskLst(ref List<string> deskNameLst)
        {
            // Both lists are rebuilt from scratch; the caller's deskNameLst is replaced, not
            // appended to. The query is the unpaged, partial-match search with empty text, and a
            // null result gives two empty lists.
            List<string> lines = new List<string>();
            deskNameLst = new List<string>();
            List<bi_deskroom_statusParam> desks = GetDeskLst("");
            if (desks == null) return lines;
            foreach (bi_deskroom_statusParam desk in desks)
            {
                // Each line is the code padded to 6 followed by the name padded to 20, so the nth
                // line and the nth name describe the same table.
                lines.Add(Print.GetOrderDishesText(Utils.ToStringEx(desk.dr_no), 6) + Print.GetOrderDishesText(Utils.ToStringEx(desk.dr_name), 20));
                deskNameLst.Add(desk.dr_name);
            }
            return lines;
        }
    }

}
