/*
 * Shows, for each cashier, the summed payments per pay way over a date range and an optional shift
 * number, and can export or print that summary. Each query runs the parameterless LoadData on a
 * background thread. It reads the filters on the UI thread and fetches records through BizTotCash.
 * It groups them by cashier and pay way, rebuilds the grid through Invoke, and then publishes the
 * results into the form's fields. Printing reads those fields, while export reads the grid itself,
 * and loadLock makes overlapping queries run one after another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using System.Threading;
using MILELOR.Food.POS.Base;
using ThoughtWorks.QRCode.Codec;
using System.Diagnostics;
using MILELOR.Food.POS.Pay;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public partial class FrmTotCash : FormBase
    {
        private readonly BizTotCash bizTotCash = new BizTotCash();
        private readonly BizDeal bizDeal = new BizDeal();
        private readonly BizExport bizExport = new BizExport();
        private readonly BizPrint bizPrint = new BizPrint();
        private readonly object loadLock = new object();
        /// <summary>
        /// Results of the last finished query: Data maps cashier to column key to formatted sum,
        /// and payInfoDic maps column key to header text, with the cashier entry always first. The
        /// fields are reset to empty at the start of each query and replaced on the UI thread when
        /// it completes.
        /// </summary>
        Dictionary<string, Dictionary<string, string>> Data = new Dictionary<string, Dictionary<string, string>>();
        Dictionary<string, string> payInfoDic = new Dictionary<string, string>();
        List<RptTotCashResult> Lst = new List<RptTotCashResult>();
        public FrmTotCash()
        {
            InitializeComponent();
            // In cloud mode the uploaded-payment option is hidden and forced off, so every query
            // passes false for it.
            if (SysParam.IsCloudModel)
            {
                chkOnLine.Visible = false;
                chkOnLine.Checked = false;
            }
            // Both pickers start at the current day, so the query run on form load covers today
            // only.
            this.dateOperTimestart.Value = System.DateTime.Now;
            this.dateOperTimeEnd.Value = System.DateTime.Now;
        }

        /// <summary>
        /// The query button and the checkbox also call this handler, so each click starts another
        /// thread. Those threads wait on loadLock and run in turn. Thread takes a ThreadStart,
        /// which selects the parameterless LoadData overload.
        /// </summary>
        private void FrmTotCash_Load(object sender, EventArgs e)
        {
            Thread ts = null;
            ts = new Thread(LoadData);
            ts.IsBackground = true;
            ts.Start();
        }

        #region 获取时间
        /// <summary>
        /// Orders the pickers so start is always the earlier one, swapping them when the start
        /// picker is later. With showtime the range spans whole days, from 00:00:00 of the first
        /// day to 23:59:59 of the last; without it only the yyyy-MM-dd dates are returned. The
        /// incoming start and end values are overwritten in every branch.
        /// </summary>
        private void GetDate(ref string start, ref string end, bool showtime = true)
        {
            if (this.dateOperTimestart.Value > this.dateOperTimeEnd.Value)
            {
                if (showtime)
                {
                    start = this.dateOperTimeEnd.Value.ToString("yyyy-MM-dd") + " 00:00:00";
                    end = this.dateOperTimestart.Value.ToString("yyyy-MM-dd") + " 23:59:59";
                }
                else
                {
                    start = this.dateOperTimeEnd.Value.ToString("yyyy-MM-dd");
                    end = this.dateOperTimestart.Value.ToString("yyyy-MM-dd");
                }
            }
            else
            {
                if (showtime)
                {
                    start = this.dateOperTimestart.Value.ToString("yyyy-MM-dd") + " 00:00:00";
                    end = this.dateOperTimeEnd.Value.ToString("yyyy-MM-dd") + " 23:59:59";
                }
                else
                {
                    start = this.dateOperTimestart.Value.ToString("yyyy-MM-dd");
                    end = this.dateOperTimeEnd.Value.ToString("yyyy-MM-dd");
                }
            }
        }
        #endregion

        #region 查询
        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            lock (loadLock)
            try
            {
                // These locals shadow the fields of the same names, so all building happens off
                // the UI thread and the fields change only inside Invoke.
                var payInfoDic = new Dictionary<string, string>();
                payInfoDic.Clear();
                var Lst = new List<RptTotCashResult>();
                Lst.Clear();
                var Data = new Dictionary<string, Dictionary<string, string>>();
                Data.Clear();
                ClearDG();
                string StartDate = null;
                string EndDate = null;
                string DealNo = null;
                bool OnLine = false;
                // Picker and text box values must be read on the UI thread. Emptying the fields
                // here makes a print during the query report no data. The StartDate and EndDate
                // set here are replaced by GetDate.
                this.Invoke(new ThreadStart(delegate
                {
                    this.payInfoDic = new Dictionary<string, string>();
                    this.Lst = new List<RptTotCashResult>();
                    this.Data = new Dictionary<string, Dictionary<string, string>>();
                    StartDate = dateOperTimeEnd.Value.ToString("yyyy-MM-dd") + " 00:00:00";
                    EndDate = dateOperTimestart.Value.ToString("yyyy-MM-dd") + " 23:59:59";
                    GetDate(ref StartDate, ref EndDate, true);
                    DealNo = txtDealNo.Text;
                    OnLine = chkOnLine.Checked;
                }));
                #region 获取付款信息
                // A failed first call ends the query with the grid left empty by ClearDG.
                PageQueryResult<RptTotCashResult> qr = bizTotCash.GetPosPay(StartDate, EndDate, DealNo, DataState.None, OnLine);
                if (!qr.bResult)
                {
                    MessageBoxEx.Show(qr.errMsg);
                    return;
                }
                Lst.AddRange(qr.LstResult);
                // With the checkbox on, a second call adds records in the Upload state. If that
                // call fails, its records are left out without a message.
                if (OnLine)
                {
                    qr = bizTotCash.GetPosPay(StartDate, EndDate, DealNo, DataState.Upload, false);
                    if (qr.bResult)
                    {
                        Lst.AddRange(qr.LstResult);
                    }
                }
                //配置
                payInfoDic.Add("DG_oper_name_S", "收银员");
                #endregion
                Dictionary<string, string> Data_Tmp = new Dictionary<string, string>();
                //格式化为汇总信息
                foreach (var item in Lst.GroupBy(p => p.oper_name))
                {
                    // Each cashier gets a fresh inner dictionary. For example, cashier A with pay
                    // way 01 amounts 10 and 5.5 and pay way 02 amount 3 gets { DG_01_F: 15.5,
                    // DG_02_F: 3 }, each formatted by ToStringAmtEx.
                    Data_Tmp = new Dictionary<string, string>();
                    foreach (var item_pay_name in item.GroupBy(p => p.pay_way))
                    {
                        // The key is built from pay_way, for example "DG_01_F". The header comes
                        // from the first pay_name seen for that pay_way. Within one cashier,
                        // payments with the same pay_way are summed together.
                        string keyName = "DG_" + item_pay_name.FirstOrDefault().pay_way + "_F";
                        // A header is registered once across all cashiers, so a pay way used by
                        // several cashiers still makes one column.
                        if (!payInfoDic.ContainsKey(keyName))
                        {
                            payInfoDic.Add(keyName, item_pay_name.FirstOrDefault().pay_name);
                        }
                        Data_Tmp.Add(keyName, item_pay_name.Sum(p => p.pay_amt).ToStringAmtEx());
                    }
                    Data.Add(item.Key, Data_Tmp);
                }
                //初始化列表
                DGInit(payInfoDic);
                // Rows are filled by matching column names, so this must follow DGInit. Both calls
                // move their grid work to the UI thread themselves.
                LoadDataDG(Data);
                // Publishing on the UI thread means btnPrint, which also runs there, never sees
                // half-built collections.
                this.Invoke(new ThreadStart(delegate
                {
                    this.payInfoDic = payInfoDic;
                    this.Lst = Lst;
                    this.Data = Data;
                }));
            }
            catch (Exception ee)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ee);
                // A query that ends after the form has closed has no one to tell.
                if (this.IsDisposed || !this.IsHandleCreated)
                    return;
                this.Invoke(new ThreadStart(delegate
                {
                    MessageBoxEx.Show(this, "数据查询失败,错误原因：" + ee.Message);
                }));
            }
        }
        /// <summary>
        /// Moves the row fill onto the grid's thread and calls the dictionary overload of LoadData.
        /// </summary>
        private void LoadDataDG(Dictionary<string, Dictionary<string, string>> param)
        {
            if (DG.InvokeRequired)
            {
                DG.Invoke(new ThreadStart(delegate
                {
                    LoadData(param);
                }));
            }
            else
            {
                LoadData(param);
            }
        }
        /// <summary>
        /// Adds one row per cashier, in param's order, and fills each cell by its column name.
        /// DG_No_I gets the 1-based row number, DG_oper_name_S the cashier, a payment column that
        /// cashier's sum, and any other column "0.00". For example, a cashier who only paid by pay
        /// way 02 shows "0.00" under DG_01_F. Nothing is added when there are no columns or no
        /// cashiers.
        /// </summary>
        private void LoadData(Dictionary<string, Dictionary<string, string>> param)
        {
            if (DG.Columns.Count > 0)
            {
                if (param.Count > 0)
                {
                    DataGridViewRow row;
                    int i = 0;
                    foreach (var item in param)
                    {
                        row = new DataGridViewRow();
                        row.Height = 30;
                        i = DG.Rows.Add(row);
                        for (int j = 0; j < DG.Columns.Count; j++)
                        {
                            string ColName = DG.Columns[j].Name;
                            if (ColName == "DG_No_I")
                            {
                                // The grid was cleared before this fill, so the index from
                                // Rows.Add runs from 0 and the numbers shown run 1 to n.
                                DG.Rows[i].Cells[j].Value = i + 1;//序号
                            }
                            else if (ColName == "DG_oper_name_S")
                            {
                                DG.Rows[i].Cells[j].Value = item.Key;
                            }
                            else if (item.Value.ContainsKey(ColName))
                            {
                                DG.Rows[i].Cells[j].Value = item.Value[ColName];
                            }
                            else
                            {
                                DG.Rows[i].Cells[j].Value = "0.00";
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// DG初始化
        /// </summary>
        /// <param name="param"></param>
        private void DGInit(Dictionary<string, string> param)
        {
            // Clearing drops the designer's operName and cash columns too, so after the first
            // query the grid holds only the sequence column and the payInfoDic columns. The catch
            // passes the exception on to LoadData's handler.
            try
            {
                ClearDG();
                AddDGColumn(param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void AddDGColumn(Dictionary<string, string> param)
        {
            if (DG.InvokeRequired)
            {
                DG.Invoke(new ThreadStart(delegate
                {
                    IniDGColumn(param);
                }));
            }
            else
            {
                IniDGColumn(param);
            }
        }
        /// <summary>
        /// Builds the 50-pixel frozen sequence column, then one 150-pixel read-only column per
        /// entry of param. Each column is named by its key so LoadData can match cells to it.
        /// </summary>
        private void IniDGColumn(Dictionary<string, string> param)
        {
            int width = 150;
            DataGridViewColumn col = new DataGridViewColumn();
            col.HeaderText = "序号";
            col.Width = 50;
            col.Name = "DG_No_I";
            col.Frozen = true;
            col.ReadOnly = true;//设置是否只读状态，即是否可以修改
            col.CellTemplate = new DataGridViewTextBoxCell();
            col.SortMode = DataGridViewColumnSortMode.NotSortable;//不允许排序
            col.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
                Font = new System.Drawing.Font("微软雅黑", 12F)
            };
            DG.Columns.Add(col);
            foreach (KeyValuePair<string, string> kv in param)
            {
                string colname = string.IsNullOrEmpty(kv.Value) ? "" : kv.Value.Trim();
                // A blank header falls back to the key without its "DG_" prefix and two-character
                // suffix. For "DG_01_F", length 7, Substring(3, 2) gives "01".
                if (colname == "") colname = kv.Key.Substring(3, kv.Key.Length - 5);
                col = new DataGridViewColumn();
                col.HeaderText = colname;
                col.Width = width;
                col.ReadOnly = true;//设置是否只读状态，即是否可以修改
                col.Name = kv.Key;
                col.CellTemplate = new DataGridViewTextBoxCell();
                col.SortMode = DataGridViewColumnSortMode.NotSortable;//不允许排序
                col.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
                {
                    Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
                    Font = new System.Drawing.Font("微软雅黑", 12F)
                };
                // Freezing the cashier column with the sequence column keeps both visible while
                // scrolling sideways.
                if (kv.Key == "DG_oper_name_S")
                {//收银员
                    col.Frozen = true;
                }
                DG.Columns.Add(col);
            }
        }
        /// <summary>
        /// Empties rows and then columns on the grid's thread, so it can be called from the query
        /// thread.
        /// </summary>
        private void ClearDG()
        {
            if (DG.InvokeRequired)
            {
                DG.Invoke(new ThreadStart(delegate
                {
                    DG.Rows.Clear();
                    DG.Columns.Clear();
                }));
            }
            else
            {
                DG.Rows.Clear();
                DG.Columns.Clear();
            }
        }
        #endregion
        #region 按钮事件
        //查询
        private void butQuery_Click(object sender, EventArgs e)
        {
            FrmTotCash_Load(sender, e);
        }
        /// <summary>
        /// 包括已上传的记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkOnLine_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the checkbox reruns the query straight away with the new setting.
            FrmTotCash_Load(sender, e);
        }

        private void btnOutExcel_Click(object sender, EventArgs e)
        {
            string errMsg = string.Empty;
            string ExportDir = PosConfig.PosInstance.setupOpSet.LastExportDir;
            ExportDir = string.IsNullOrEmpty(ExportDir) ? "" : ExportDir.Trim();
            // Without a configured last export directory, the file goes to the user's Personal
            // folder.
            if (ExportDir == "") ExportDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Exports the grid as it stands, so it holds the columns and rows of the last query to
            // reach the grid.
            bool result = bizExport.ExportExcel(ExportDir, DG, ref errMsg);
            if (!result)
            {
                if (!string.IsNullOrEmpty(errMsg) || errMsg != "")
                    MessageBoxEx.Show(errMsg);
            }
            else
            {
                MessageBoxEx.Show("导出成功");
                try
                {
                    // On success errMsg is used as the exported file's path and opened with its
                    // associated program if the file exists. A failure to open is ignored.
                    if (File.Exists(errMsg)) Process.Start(errMsg);
                }
                catch { }
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Data and payInfoDic are filled only by a finished query and emptied when one starts.
            // payInfoDic holds the cashier entry after any query, so when no records were found,
            // Data being empty is what stops the print.
            if (payInfoDic == null || Data == null || payInfoDic.Count <= 0 || Data.Count <= 0)
            {
                MessageBoxEx.Show("没有数据");
                return;
            }
            try
            {
                // Date-only strings, ordered by GetDate, which overwrites these initial values.
                string start = dateOperTimeEnd.Value.ToString("yyyy-MM-dd");
                string end = dateOperTimestart.Value.ToString("yyyy-MM-dd");
                GetDate(ref start, ref end, false);
                #region 打印收银汇总
                string errMsg = string.Empty;
                //打印小票
                bool bResult = bizPrint.PrintTotCash(Data, payInfoDic, start, end, txtDealNo.Text, ref errMsg);
                if (!bResult)
                {
                    MessageBoxEx.Show(errMsg);
                    return;
                }
                else
                {
                    MessageBoxEx.Show("打印成功");
                }
                #endregion
            }
            catch (Exception ee)
            {
                // Exceptions are only logged; the user sees no message for them.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ee);
            }
        }
        #endregion
    }
}
