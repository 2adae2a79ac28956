/*
 * Wraps the customer service and builds the touch-screen button grids that show customers and
 * their contacts. Query, insert, update, delete and code requests each set a bizType on a
 * bi_cmpy_master and send it through AliSrvProxy to the same bw_food_deskhq_btn_cmpy endpoint,
 * turning exceptions into a failed result. The grids must exist before binding: InitCmpyCtrl or
 * InitCmpyManCtrl creates hidden BtnState buttons placed by BizControlEx. ClearMenu hides them,
 * and BindCmpy or BindCmpyMan shows one button per record, with the record in Tag. Clicks on
 * customer buttons are passed on to the Cmpy_Click event, and BindCmpyCtrl loads customers on a
 * worker thread behind a modal wait form.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;


namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 单位业务类
    /// </summary>
    public class BizCmpy
    {
        /// <summary>
        /// 根据编号查询客户
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="cmpy_no"></param>
        /// <returns></returns>
        public PageQueryResult<bi_cmpy_master> GetCmpyMaster(int softid,string cmpy_no)
        {
            PageQueryResult<bi_cmpy_master> result = new PageQueryResult<bi_cmpy_master>();
            string cacheKey = string.Empty;
            string cmdText = string.Empty;
            //调用服务
            bi_cmpy_master param = new bi_cmpy_master();
            try
            {
                // The request's softid is taken from SysParam.softId and iPageSize is set to -1
                // before the query is sent.
                param.bizType = BizType.cmpyQuery;
                param.softid = SysParam.softId;
                param.iPageSize = -1;
                param.cmpy_no = cmpy_no;
                result = AliSrvProxy.WebRequestQuery<bi_cmpy_master>(pubQueryModel.bw_food_deskhq_btn_cmpy, param);
            }
            catch (Exception ex)
            {
                // Exceptions become a failed result instead of propagating, so callers must check
                // bResult; the error goes to both the local log and BizLog.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizCmpy), ex);
                BizLog.WriteLog(typeof(BizCmpy), ex);

            }

            return result;
        }
        /// <summary>
        /// 获取客户数据后，再查询客户联系人数据
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="cmpy_no"></param>
        /// <returns></returns>
        public PageQueryResult<bi_cmpy_detail> GetDetailCmpy(int softid, string cmpy_no)
        {
            PageQueryResult<bi_cmpy_detail> result = new PageQueryResult<bi_cmpy_detail>();
            string cacheKey = string.Empty;
            string cmdText = string.Empty;
            //调用服务
            bi_cmpy_master param = new bi_cmpy_master();
            try
            {
                // The request is built like the one in GetCmpyMaster, but with cmpy_detailQuery,
                // and the reply is read as bi_cmpy_detail rows for the given customer number.
                param.bizType = BizType.cmpy_detailQuery;
                param.softid = SysParam.softId;
                param.cmpy_no = cmpy_no;
                param.iPageSize = -1;
                result = AliSrvProxy.WebRequestQuery<bi_cmpy_detail>(pubQueryModel.bw_food_deskhq_btn_cmpy, param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizCmpy), ex);
                BizLog.WriteLog(typeof(BizCmpy), ex);

            }

            return result;
        }
        /// <summary>
        /// 删除单位
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult DeleteCmpy(bi_cmpy_master param)
        {
            BizResult result = new BizResult();
            try
            {
                result.bResult = true;
                // The caller's object is changed in place: its bizType is overwritten before it is
                // sent.
                param.bizType = BizType.cmpyDelete;
                result = AliSrvProxy.WebRequest(pubQueryModel.bw_food_deskhq_btn_cmpy, param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizCmpy), ex);
                BizLog.WriteLog(typeof(BizCmpy), ex);

            }
            return result;
        }

        /// <summary>
        /// 添加单位
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Insert(bi_cmpy_master param)
        {
            BizResult result = new BizResult();
            try
            {
                result.bResult = true;
                // Insert, Update and DeleteCmpy differ only in the bizType stamped on the caller's
                // object before the same endpoint call.
                param.bizType = BizType.cmpyInsert;
                result = AliSrvProxy.WebRequest(pubQueryModel.bw_food_deskhq_btn_cmpy, param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizCmpy), ex);
                BizLog.WriteLog(typeof(BizCmpy), ex);

            }
            return result;
        }

        /// <summary>
        /// 修改单位
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Update(bi_cmpy_master param)
        {
            BizResult result = new BizResult();
            try
            {
                result.bResult = true;
                param.bizType = BizType.cmpyUpdate;
                result = AliSrvProxy.WebRequest(pubQueryModel.bw_food_deskhq_btn_cmpy, param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizCmpy), ex);
                BizLog.WriteLog(typeof(BizDesk), ex);

            }
            return result;
        }
        /// <summary>
        /// Builds a fixed 5×5 grid of hidden customer buttons; a call with one argument picks this
        /// overload over the one with a default count, by C# overload rules. Each cell is (panel
        /// size − 2) / 5 − 2 pixels, so a 502-pixel-wide panel gives 98-pixel-wide buttons.
        /// </summary>
        public void InitCmpyCtrl(Panel panel)
        {
            panel.AutoScroll = true;
            int heightFix = 2;
            int row = 5;
            // 设置每页显示的行列数
            int column = 5;
            // 计算按钮的宽度，高度
            int  width = (panel.Width - heightFix) / column - heightFix;
            int height = (panel.Height - heightFix) / row - heightFix;
            BizControlEx conf = new BizControlEx(heightFix, height, width);
            List<PointEx> points = conf.GetCtrlPoint(panel.Width, panel.Height, row, column);
            // One button is made for each point from GetCtrlPoint except the last; each starts
            // hidden and is shown only when BindCmpy gives it a record.
            for (int i = 0; i < points.Count - 1; i++)
            {
                BtnState itemBtn = new BtnState();
                itemBtn.Visible = false;
                itemBtn.Width = width;
                itemBtn.Height = height;
                itemBtn.Location = new Point(points[i].x, points[i].y);
                itemBtn.BackColor = Color.FromArgb(233, 233, 233);
                itemBtn.ForeColor = Color.Black;
                itemBtn.ButtonGotColor = Color.FromArgb(233, 233, 233);
                itemBtn.ButtonLostColor = Color.FromArgb(233, 233, 233);
                itemBtn.BorderType = DockStyle.Fill;
                itemBtn.BorderColor = Color.FromArgb(248, 123, 54);
                // 加载完成后点击事件
                itemBtn.Click += new EventHandler(btnCmpy_MouseDownClick);

                panel.Controls.Add(itemBtn);
            }
        }
        /// <summary>
        /// 生成动态数量客户
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="count"></param>
        public void InitCmpyCtrl(Panel panel,int count=23)
        {
            // Sizes the grid for count customers: rows = ceil((count + 2) / 5), at least 5, with 5
            // columns always. For example, count 23 gives 25 / 5 = 5 rows, and count 30 gives 32 /
            // 5 = 6 remainder 2, so 7 rows.
            int heightFix = 2;
            int row = 5;
            // 设置每页显示的行列数
            int column = (count + 2) / 5;
            if ((count + 2) % 5!=0)
            {
                column++;
            }
            if (column < 5) column = 5;
            row = column;
            // 计算按钮的宽度，高度
            int width = (panel.Width - heightFix) / 5 - heightFix;
            int height = (panel.Height - heightFix) / row - heightFix;
            int height1 = (panel.Height - heightFix) / 5 - heightFix;
            //行数超过5行时需要可滚动
            if (height<height1)
            {
                // When the row height would fall below the 5-row height, the buttons keep the
                // 5-row height and are narrowed by 3 pixels, so the grid grows past the panel and
                // scrolls. For 7 rows in a 502-pixel-high panel, 500 / 7 − 2 = 69 is replaced by
                // 98.
                panel.AutoScroll = true;
                panel.BackColor = Color.White;
                height = height1;
                width = width - 3;
                panel.Scroll += Panel_Scroll;//重画scroll

            }
            BizControlEx conf = new BizControlEx(heightFix, height, width);
            List<PointEx> points = conf.GetCtrlPoint(panel.Width, panel.Height, row, 5);
            for (int i = 0; i < points.Count - 1; i++)
            {
                BtnState itemBtn = new BtnState();
                itemBtn.Visible = false;
                itemBtn.Width = width;
                itemBtn.Height = height;
                itemBtn.Location = new Point(points[i].x, points[i].y);
                itemBtn.BackColor = Color.FromArgb(233, 233, 233);
                itemBtn.ForeColor = Color.Black;
                itemBtn.ButtonGotColor = Color.FromArgb(233, 233, 233);
                itemBtn.ButtonLostColor = Color.FromArgb(233, 233, 233);
                itemBtn.BorderType = DockStyle.Fill;
                itemBtn.BorderColor = Color.FromArgb(248, 123, 54);
                // 加载完成后点击事件
                itemBtn.Click += new EventHandler(btnCmpy_MouseDownClick);

                panel.Controls.Add(itemBtn);
            }
        }
        /// <summary>
        /// 客户滚动条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Panel_Scroll(object sender, ScrollEventArgs e)
        {
            // Only a PanelEx is repainted on scroll, together with its child controls; other Panel
            // types are left as they are.
            if (sender is PanelEx)
            {
                (sender as PanelEx).Invalidate(true);
            }
        }
        /// <summary>
        /// Raised for each click on a customer button; sender is the clicked BtnState, whose Tag
        /// holds the bound bi_cmpy_master once BindCmpy has run.
        /// </summary>
        public event Action<object, EventArgs> Cmpy_Click;

        /// <summary>
        /// 客户按钮点击事件，可自定义重新生成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCmpy_MouseDownClick(Object sender, EventArgs e)
        {
            // If nothing has subscribed, the click does nothing.
            if (Cmpy_Click != null)
                Cmpy_Click(sender, e);
        }
        /// <summary>
        /// 隐藏面板内所有按钮
        /// </summary>
        /// <param name="panel"></param>
        private void ClearMenu(Panel panel)
        {
            try
            {
                // Buttons are hidden, not removed, so the next bind reuses the same controls, and
                // any button left without a record stays invisible.
                foreach (Control c in panel.Controls)
                {
                    c.Visible = false;
                }

            }
            catch (Exception ex)
            {
                // Errors while hiding are logged and swallowed, so the bind that follows still
                // runs.
                Log.WriteLog(typeof(BizCmpy), ex);
                BizLog.WriteLog(typeof(BizCmpy), ex);
            }
        }
        /// <summary>
        /// 查询并绑定客户数据
        /// </summary>
        /// <param name="panel"></param>
        public void BindCmpyCtrl(Panel panel)
        {
            // Shared between the worker thread, which assigns it, and the UI delegate, which reads
            // it after the request finishes.
            PageQueryResult<bi_cmpy_master> queryResult = null;
            try
            {
                // 清空原始界面
                ClearMenu(panel);
                // The wait form's Shown handler starts the worker, and ShowDialog blocks this
                // method until the worker closes the form.
                FrmWait frmwait = new FrmWait("");

                //异步请求数据
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        // Runs off the UI thread; the service call and its wait happen here while
                        // the dialog keeps the UI responsive.
                        queryResult = GetCmpyMaster(SysParam.softId,string.Empty);

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(typeof(BizCmpy), ex);
                        MessageBoxEx.Show("请求失败，错误:" + ex.Message);
                    }
                    finally
                    {
                        // Closing has to run on the wait form's UI thread; the thread starts only
                        // once the form is shown, so the form is open here.
                        frmwait.Invoke(new ThreadStart(delegate
                        {
                            if (frmwait != null)
                            {
                                frmwait.Close();
                            }
                        }));

                    }
                    // The panel's controls are touched only through Invoke on their owning thread,
                    // and records are bound only when the reply's iPageSize is above 0.
                    if (panel.InvokeRequired)
                    {
                        panel.Invoke(new ThreadStart(delegate
                        { if (queryResult.iPageSize > 0)
                                BindCmpy(panel, queryResult.LstResult);
                        }));
                    }
                });
                // A background thread does not keep the process alive if the application exits
                // while the request is still pending.
                thread.IsBackground = true;

                frmwait.Shown += delegate { thread.Start(); };
                frmwait.ShowDialog();

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDesk), ex);
                BizLog.WriteLog(typeof(BizCmpy), ex);
            }
        }
        /// <summary>
        /// 绑定客户
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="list"></param>
        private void BindCmpy(Panel panel, List<bi_cmpy_master> list)
        {
            // More than 23 customers do not fit the default grid, so every button is disposed and
            // a grid with ceil((count + 2) / 5) rows is built. With 23 or fewer, the existing
            // buttons are reused.
            if (list.Count > 23)
            {
                for (int j = panel.Controls.Count - 1; j >= 0; j--)
                    panel.Controls[j].Dispose();
                panel.Controls.Clear();
                InitCmpyCtrl(panel, list.Count);
            }

            // Records fill the buttons in the order the controls were added, which is the grid's
            // point order; the last control is not visited.
            for (int i = 0; i < panel.Controls.Count - 1; i++)
            {
                if (panel.Controls[i] is BtnState)
                {
                    if (list.Count > i)
                    {
                        // Each shown button gets the customer name as its text, an unchecked state
                        // and the full record in Tag for Cmpy_Click handlers.
                        panel.Controls[i].Visible = true;
                        (panel.Controls[i] as BtnState).Checked = false;
                        (panel.Controls[i] as BtnState).ButtonText = list[i].cmpy_name;
                        (panel.Controls[i] as BtnState).Tag = list[i];
                    }
                }
            }
        }
        /// <summary>
        /// 生成客户联系人按钮,一列5个
        /// </summary>
        /// <param name="panel"></param>
        public void InitCmpyManCtrl(Panel panel)
        {
            // Builds one column of 5 hidden contact buttons across the panel width. For example, a
            // 300×252 panel gives buttons 296 pixels wide and 48 pixels high. No click handler is
            // attached here.
            int heightFix = 2;
            int row = 5;
            // 设置每页显示的行列数
            int column = 1;
            // 计算按钮的宽度，高度
            int width = (panel.Width - heightFix) / column - heightFix;
            int height = (panel.Height - heightFix) / row - heightFix;
            BizControlEx conf = new BizControlEx(heightFix, height, width);
            List<PointEx> points = conf.GetCtrlPoint(panel.Width, panel.Height, row, column);
            // As in InitCmpyCtrl, the last returned point gets no button.
            for (int i = 0; i < points.Count - 1; i++)
            {
                BtnState btn = new BtnState();
                btn.Visible = false;
                btn.Width = width;
                btn.Height = height;
                btn.Location = new Point(points[i].x, points[i].y);
                btn.BackColor = Color.FromArgb(233, 233, 233);
                btn.ForeColor = Color.Black;
                btn.ButtonGotColor = Color.FromArgb(233, 233, 233);
                btn.ButtonLostColor = Color.FromArgb(233, 233, 233);
                btn.BorderType = DockStyle.Fill;
                btn.BorderColor = Color.FromArgb(248, 123, 54);
                panel.Controls.Add(btn);
            }
        }

        /// <summary>
        /// Loads and shows the contacts of the customer numbered cmpyNo on the calling thread, with
        /// no wait form. The buttons hidden by ClearMenu stay hidden unless the reply's iPageSize
        /// is above 0.
        /// </summary>
        public void BindCmpyManCtrl(Panel panel, String cmpyNo)
        {
            PageQueryResult<bi_cmpy_detail> queryResult = null;
            try
            {
                //先清空
                ClearMenu(panel);
                queryResult = GetDetailCmpy(SysParam.softId,cmpyNo);
                if (queryResult.iPageSize > 0)
                  BindCmpyMan(panel, queryResult.LstResult);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCmpy), ex);
                BizLog.WriteLog(typeof(BizCmpy), ex);
            }

        }
        /// <summary>
        /// This visits every control and never rebuilds the grid, unlike BindCmpy, so it shows at
        /// most as many contacts as there are buttons, each with cus_man as its text.
        /// </summary>
        private void BindCmpyMan(Panel panel, List<bi_cmpy_detail> list)
        {
            for (int i = 0; i < panel.Controls.Count; i++)
            {
                if (panel.Controls[i] is BtnState)
                {
                    if (list.Count > i)
                    {
                        panel.Controls[i].Visible = true;
                        (panel.Controls[i] as BtnState).Checked = false;
                        (panel.Controls[i] as BtnState).ButtonText = list[i].cus_man;
                        (panel.Controls[i] as BtnState).Tag = list[i];
                    }
                }
            }
        }
        /// <summary>
        /// Sends a customerCode request with only softid and bizType set; errors come back in the
        /// result without being logged.
        /// </summary>
        public BizResult SelCmpyNo()
        {
            BizResult result = new BizResult();
            try
            {
                bi_cmpy_master param = new bi_cmpy_master();
                param.softid = SysParam.softId;
                param.bizType = BizType.customerCode;
                result = AliSrvProxy.WebRequest(pubQueryModel.bw_food_deskhq_btn_cmpy, param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;

            }
            return result;
        }
       
    }
}
