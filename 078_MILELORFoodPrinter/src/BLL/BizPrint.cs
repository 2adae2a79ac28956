/*
 * Builds and fills the WinForms panels that show kitchen print stations (cook rooms) and
 * print-style buttons. InitPrint creates a grid of hidden UserItem tiles sized from the cook-room
 * count. BindCookPrint clears the tiles and binds cook rooms to them in control order. DoRefresh
 * later updates the bound tiles by cb_no under a shared lock, and tile clicks are forwarded
 * through the PrintClick event. InitPrintStyleCtrl and BindPrintStyleCtrl do the same
 * create-then-bind for one row of five style buttons, and InsertStyle sends a print-type request
 * on model m03011105.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.Printer.BLL
{
    public class BizPrint
    {
        /// <summary>
        /// Must run before BindCookPrint, which only shows and fills tiles that this method has
        /// added.
        /// </summary>
        public void InitPrint(Panel panel, int pWidth, bool isMoreCheck = false)
        {
            int margin = 5;    //按照要求设置为3行
            int rowCount = 0;
            int row = 3;
            // With margin 5 and three tiles per row, a 400-pixel panel gives (400 - 5) / 3 - 5 =
            // 126 pixels per tile, using integer division.
            int width = (panel.Width - margin) / row - margin;
            int height = 94;
            bi_cookroomParam qpara = new bi_cookroomParam();
            qpara.softid = SysParam.softId;
            qpara.branch_jg = SysParam.BranchNo;
            qpara.bizType = BizType.pubQuery;
            PageQueryResult<bi_cookroomParam> rslt = null;
            if (SysParam.IsCloudModel)
            {
                rslt = AliSrvProxy.WebRequestQuery<bi_cookroomParam>(pubQueryModel.m03011003, qpara);
            }
            else
            {
                rslt = PosProxy.WebRequestQuery<bi_cookroomParam>(pubQueryModel.m03011003, qpara);
            }
            // iPageSize is used as the cook-room count. A null result makes the lifted comparison
            // false, which leaves rowCount at 0. Rows are found by ceiling division: 7 rooms give
            // 7 / 3 + 1 = 3 rows.
            if (rslt?.iPageSize > 0)
            {
                rowCount = rslt.iPageSize % row == 0 ? rslt.iPageSize / row : rslt.iPageSize / row + 1;
            }
            // Beyond three rows the panel grows in height; for example, 4 rows give 94 * 4 + 5 * 5
            // = 401 pixels. Otherwise the panel width is set to pWidth minus the margin, and the
            // tile width is recomputed for that width.
            if (rowCount > 3)
            {
                panel.Height = (height * rowCount) + (rowCount + 1) * margin;
            }
            else
            {
                panel.Width = pWidth - margin;
                width = (panel.Width - margin) / row - margin;
            }
            BizControlEx CtrlEx = new BizControlEx(margin, height, width);
            // One tile is created for each returned point, and each stays hidden until BindPrint
            // shows it.
            List<PointEx> list = CtrlEx.GetCtrlPoint(panel.Width, panel.Height, rowCount, row);
            for (int i = 0; i < list.Count; i++)
            {
                UserItem ctl = new UserItem(UserItem.Style.CookPrint);
                ctl.isMoreCheck = isMoreCheck;
                ctl.Visible = false;
                ctl.Width = width;
                ctl.Height = height;
                ctl.Location = new Point(list[i].x, list[i].y);
                ctl.BackColor = Color.FromArgb(233, 233, 233);
                // Clicks go through print_Click, so PrintClick subscribers receive the tile as
                // sender.
                ctl.Click += new EventHandler(print_Click);
                panel.Controls.Add(ctl);
            }
        }

        /// <summary>
        /// 绑定厨打机构
        /// </summary>
        /// <param name="panel"></param>
        public void BindCookPrint(Panel panel)
        {
            PageQueryResult<bi_cookroomParam> rslt = null;
            try
            {
                // Clearing first hides every tile and drops its cook room, so tiles beyond the new
                // result count do not keep stale data.
                ClearPrint(panel);
                //查询机构
                bi_cookroomParam pag = new bi_cookroomParam();
                pag.softid = SysParam.softId;
                pag.branch_jg = SysParam.BranchNo;
                pag.bizType = BizType.pubQuery;
                if (SysParam.IsCloudModel)
                {
                    rslt = AliSrvProxy.WebRequestQuery<bi_cookroomParam>(pubQueryModel.m03011003, pag);
                }
                else
                {
                    rslt = PosProxy.WebRequestQuery<bi_cookroomParam>(pubQueryModel.m03011003, pag);
                }

                // A null response throws here and is logged, and the panel is left cleared.
                if (rslt.iPageSize > 0)
                    BindPrint(panel, rslt.LstResult);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPrint), ex);
            }
        }

        private void ClearPrint(Panel panel)
        {
            foreach (Control ctl in panel.Controls)
            {
                if (ctl is UserItem)
                {
                    ctl.Visible = false;
                    ((UserItem)ctl).Checked = false;
                    ((UserItem)ctl).CookRoom = null;//刷新之前需清空内容
                }
            }
        }

        private void BindPrint(Panel panel, List<bi_cookroomParam> queryLst)
        {
            try
            {
                int i = 0;
                // Cook rooms are assigned to UserItem tiles in panel.Controls order. Other
                // controls are skipped without using an index, and rooms beyond the number of
                // tiles are not shown.
                foreach (Control ctl in panel.Controls)
                {
                    if (ctl is UserItem)
                    {
                        if (i < queryLst.Count)
                        {
                            ctl.Visible = true;
                            ((UserItem)ctl).CookRoom = queryLst[i];
                            ((UserItem)ctl).order_qty = queryLst[i].orderNum.ToIntEx();
                            i++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        public event Action<object, EventArgs> PrintClick;

        void print_Click(object sender, EventArgs e)
        {
            if (PrintClick != null) PrintClick(sender, e);
        }

        //刷新
        public static object oRefresh = new object();
        /// <summary>
        /// oRefresh is static, so refreshes from every BizPrint instance run one at a time.
        /// </summary>
        public void DoRefresh(PanelEx pnlPrint)
        {
            try
            {
                // The lock is taken inside try, and the early return for a null panel still passes
                // through finally, which releases it.
                System.Threading.Monitor.Enter(oRefresh);
                if (pnlPrint == null)
                    return;
                PageQueryResult<bi_cookroomParam> rslt = null;
                bi_cookroomParam pag = new bi_cookroomParam();
                pag.softid = SysParam.softId;
                pag.branch_jg = SysParam.BranchNo;
                pag.bizType = BizType.pubQuery;

                if (SysParam.IsCloudModel)
                {
                    rslt = AliSrvProxy.WebRequestQuery<bi_cookroomParam>(pubQueryModel.m03011003, pag);
                }
                else
                {
                    rslt = PosProxy.WebRequestQuery<bi_cookroomParam>(pubQueryModel.m03011003, pag);
                }
                // A null response throws on rslt.LstResult. The error goes to both logs, and the
                // lock is still released.
                RefreshPrint(pnlPrint, rslt.LstResult);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPrint), ex);
                BizLog.WriteLog(typeof(BizPrint), ex);
            }
            finally
            {
                System.Threading.Monitor.Exit(oRefresh);
            }
        }

        private void RefreshPrint(PanelEx pnlPrint, List<bi_cookroomParam> PrintInfos)
        {
            // For each returned cook room, every bound tile with the same cb_no gets the new data
            // and order count. Tiles with no CookRoom are skipped, so rooms added since
            // BindCookPrint are not shown and removed rooms keep their last data.
            bi_cookroomParam info = null;
            //更新面板
            foreach (bi_cookroomParam item in PrintInfos)
            {
                foreach (Control ctl in pnlPrint.Controls)
                {
                    if (ctl is UserItem)
                    {
                        info = ((UserItem)ctl).CookRoom;
                        if (info == null)
                            continue;
                        if (item.cb_no == info.cb_no)
                        {
                            ((UserItem)ctl).CookRoom = item;
                            ((UserItem)ctl).order_qty = item.orderNum.ToIntEx();
                        }
                    }
                }
            }
        }

        public void InitPrintStyleCtrl(Panel panel)
        {
            int margin = 2;
            int row = 1;
            int line = 5;
            // The buttons sit five in one row: a 500-pixel panel gives (500 - 2) / 5 - 2 = 97
            // pixels each, and the height is the panel height minus 4.
            int width = (panel.Width - margin) / line - margin;
            int height = (panel.Height - margin) / row - margin;
            BizControlEx CtrlEx = new BizControlEx(margin, height, width);
            List<PointEx> list = CtrlEx.GetCtrlPoint(panel.Width, panel.Height, row, line);
            for (int i = 0; i < list.Count; i++)
            {
                BtnPrintStyle ctl = new BtnPrintStyle();
                ctl.Visible = false;
                ctl.Width = width;
                ctl.Height = height;
                ctl.Location = new Point(list[i].x, list[i].y);
                ctl.BackColor = Color.FromArgb(233, 233, 233);
                ctl.ForeColor = Color.Black;
                ctl.ButtonGotColor = Color.FromArgb(233, 233, 233);
                ctl.ButtonLostColor = Color.FromArgb(233, 233, 233);
                ctl.BorderType = DockStyle.Fill;
                ctl.BorderColor = Color.FromArgb(248, 123, 54);
                panel.Controls.Add(ctl);
            }
        }

        public void BindPrintStyleCtrl(Panel panel, List<bi_printinfoParam> list)
        {
            try
            {
                ClearPrintStyle(panel);
                // list[i] is paired with panel.Controls[i], so entries line up with buttons only
                // when the style buttons hold the panel's first positions. Buttons beyond the list
                // stay hidden by ClearPrintStyle.
                for (int i = 0; i < panel.Controls.Count; i++)
                {
                    if (panel.Controls[i] is BtnPrintStyle)
                    {
                        if (list.Count > i)
                        {
                            ((BtnPrintStyle)panel.Controls[i]).Visible = true;
                            ((BtnPrintStyle)panel.Controls[i]).Checked = false;
                            ((BtnPrintStyle)panel.Controls[i]).ButtonText = list[i].print_name;
                            ((BtnPrintStyle)panel.Controls[i]).ButtonValue = list[i].print_no;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void ClearPrintStyle(Panel panel)
        {
            foreach (Control ctl in panel.Controls)
            {
                if (ctl is BtnPrintStyle)
                {
                    ctl.Visible = false;
                    ((BtnPrintStyle)ctl).Checked = false;
                }
            }
        }

        public BizResult InsertStyle(int softid)
        {
            BizResult rslt = new BizResult();
            sys_operParam para = new sys_operParam();
            try
            {
                // Sends bizType print on the operator model m03011105, and adds branch_no only in
                // cloud mode.
                para.bizType = BizType.print;
                para.softid = softid;
                if (SysParam.IsCloudModel)
                {
                    para.branch_no = SysParam.BranchNo;
                    rslt = AliSrvProxy.WebRequest(pubQueryModel.m03011105, para);
                }
                else
                {
                    rslt = PosProxy.WebRequest(pubQueryModel.m03011105, para);
                }

            }
            catch (Exception ex)
            {
                // Failures are returned in the BizResult rather than thrown, so callers check
                // bResult and errMsg.
                rslt.bResult = false;
                rslt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPrint), ex);
            }
            return rslt;
        }
    }
}
