/*
 * Lists one business day's settled bills in a paged grid and lets the cashier filter them by bill
 * number, step through pages and reprint the selected bill's receipt. GetSaleList starts a
 * background thread that loads the day's sales either online or locally, strips paired "T" bills
 * with MergeAli, caches the result in sale and clears possale, then calls Band. Band marshals onto
 * the UI thread, filters the cached bills, sets PageCount and fills the grid with the current page
 * followed by total rows. The paging and search handlers only re-run Band on the cached sale, so a
 * reload happens only on refresh or when the date changes.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MILELOR.Food.POS.SalesBusiness
{
    public partial class FrmBillingInquiries : Form
    {

        #region 事件处理

        /// <summary>
        /// 刷新单据查询数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblRefresh_Click(object sender, EventArgs e)
        {
            // Goes back to the first page before reloading, so a page number left over from a
            // larger earlier result cannot point past the new PageCount.
            PageIndex = 1;
            GetSaleList();
        }
        /// <summary>
        /// 刷新单据查询数据图标换回原色图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblRefresh_MouseLeave(object sender, EventArgs e)
        {
            // The cast throws if the sender is not a LabelEx, so this handler must only be
            // attached to LabelEx controls.
            LabelEx lbx = (LabelEx)sender;
            if(lbx!=null)
            {
                // MouseLeave restores the normal refresh image and MouseMove below swaps in the
                // highlighted one, which gives the label a hover effect.
                lbx.Image = MILELOR.Food.POS.ResourcesEx.Properties.Resources.刷新;
            }
        }
        /// <summary>
        ///触发时图标改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblRefresh_MouseMove(object sender, MouseEventArgs e)
        {
            LabelEx lbx = (LabelEx)sender;
            if (lbx != null)
            {
                lbx.Image = MILELOR.Food.POS.ResourcesEx.Properties.Resources.刷新选中;
            }
        }
       /// <summary>
       /// 弹出键盘
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            // Blocks the UI thread for 300 ms before the keyboard is toggled.
            Thread.Sleep(300);
            // Acts as a toggle: if a keyboard form is already open, FrmKeyBorad closes it and
            // returns true, so nothing more happens; only when none is open is a new keyboard
            // shown for txtSheet_no.
            if (FrmKeyBorad())
            {

            }
            else
            {
                ShowKeyBorard.ShowKeyborad(this, txtSheet_no, 0, 8);
            } 
        }
        /// <summary>
        /// 关闭数字键盘
        /// </summary>
        /// <returns></returns>
        public bool FrmNumKeyBoardClose()
        {
            // Looks the form up by its name in Application.OpenForms, so it only finds a keyboard
            // form whose Name is exactly this string.
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 关闭键盘
        /// </summary>
        /// <returns></returns>
        public bool FrmKeyBorad()
        {
            // Same lookup as FrmNumKeyBoardClose but for the full keyboard form; the return value
            // tells the caller whether a form was found and closed.
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 文本框获取焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSheet_no_Enter(object sender, EventArgs e)
        {

            // Skips the placeholder handling while the form is hidden, so focus changes during
            // loading or closing leave the text alone.
            if (!this.Visible)
            {
                return;
            }
            TextBoxEx txt = (TextBoxEx)sender;
            // Clears the grey placeholder text when the box gets focus, so the user types into an
            // empty box; any real text is kept.
            if (txt.Text == "单号")
            {
                txt.Text = string.Empty;
            }

            txt.ForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// 文本框失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSheet_no_Leave(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }
            TextBoxEx txt = (TextBoxEx)sender;

            // Whitespace-only input also counts as empty, so the placeholder and its grey colour
            // come back and Band treats the box as having no filter.
            if (string.IsNullOrEmpty(txt.Text.Trim()))
            {
                txt.ForeColor = System.Drawing.Color.FromArgb(183, 181, 180);
                txt.Text = "单号";
            }
        }
        /// <summary>
        /// 文本框回车事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSheet_no_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter runs the same search as the query button; the sender and event arguments
                // are not used there, so null is passed.
                labelEx1_Click(null, null);
            }
        }

        /// <summary>
        /// 查询按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelEx1_Click(object sender, EventArgs e)
        {
            // Searches only the bills already cached in sale without reloading; before the first
            // load finishes there is nothing to filter, so the click does nothing.
            if (sale != null)
            {
                PageIndex = 1;
                Band(PageIndex);
            }
        }

        /// <summary>
        /// 上一页按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            // Example: on page 1 the index drops to 0, is reset to 1 and a message is shown
            // instead of rebinding.
            PageIndex--;
            if(PageIndex < 1)
            {
                PageIndex =1;
                MessageBoxEx.Show("当前已经是最小页！");
            }
            else
              Band(PageIndex);
        }

        /// <summary>
        /// 下一页按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButNextPage_Click(object sender, EventArgs e)
        {
            // Example: with PageCount 3 on page 3, the index becomes 4, is set back to 3 and a
            // message is shown; only a valid page is bound.
            ++PageIndex;
            if(PageIndex > PageCount)
            {
                PageIndex = PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
            }
            else
            {
                Band(PageIndex);
            }
        }
        /// <summary>
        /// 营业日期改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dateOperTime_ValueChanged(object sender, EventArgs e)
        {
            // A new business date needs fresh data from the source, so this reloads instead of
            // re-filtering the cached bills.
            PageIndex = 1;
            GetSaleList();
        }
        #endregion
        #region method
        /// <summary>
        /// 刷新数据
        /// </summary>
        public  void GetSaleList()
        {
            // The checkbox chooses the source: checked loads through GetAliSale, unchecked through
            // GetSale. Both run on a background thread that is given the current page number as
            // its start argument.
            if (chkOnLine.Checked)
            {
                th = new Thread(RefreshAliData);
                th.IsBackground = true;
                th.Start(PageIndex);
            }
            else
            {
                th = new Thread(RefreshData);
                th.IsBackground = true;
                th.Start(PageIndex);
            }
        }
        /// <summary>
        /// Removes each bill whose number starts with "T" together with the bill whose number is
        /// the same with the "T" taken out. Example: if "T0012" is present, both "T0012" and "0012"
        /// are removed. Replace removes every "T" in the number, not just the first one.
        /// </summary>
        void MergeAli(PosSaleAll ali)
        {
            List<string> temp = new List<string>();
            try
            {
                // Collects the numbers first and removes them in a second loop, because removing
                // items from Listmaster while the foreach is enumerating it would throw.
                foreach (var master in ali.Listmaster)
                    if (master.sheet_no.StartsWith("T"))
                        temp.Add(master.sheet_no);

                foreach (var str in temp)
                {
                    string t = str.Replace("T", "");
                    ali.Listmaster.Remove(ali.Listmaster.Where(p => p.sheet_no == str).FirstOrDefault());
                    ali.Listmaster.Remove(ali.Listmaster.Where(p => p.sheet_no == t).FirstOrDefault());
                }
            }
            catch
            { 
            
            }
        }
        private void RefreshAliData(object PageIndex)
        {
            try
            {
                // Formats the picker value as a date and parses it back, which drops the time of
                // day so only the calendar date is sent.
                var re = bizsale.GetAliSale(Convert.ToDateTime(dateOperTime.Value.ToString("yyyy-MM-dd")));
                if (re.bResult && re.Result != null)
                {
                    MergeAli(re.Result);
                    // Replaces the cached sale and clears possale, so a bill selected from the old
                    // data cannot be reprinted after a reload.
                    sale = re.Result;
                    possale = null;
                    // The page number arrives as an object from Thread.Start and is converted with
                    // Utils.ToIntEx before binding.
                    Band(Utils.ToIntEx(PageIndex));
                }
                else
                {
                    MessageBoxEx.Show("数据查询失败! 错误原因：" + re.errMsg);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged and shown while FindClose is false, so exceptions raised
                // while it is set produce no message.
                if (!FindClose)
                {
                    Log.WriteLog(GetType(), ex);
                    MessageBoxEx.Show("数据查询失败,错误原因：" + ex.Message);
                }
            }
          
        }
        /// <summary>
        /// Same flow as RefreshAliData but loads through GetSale; its result also goes through
        /// MergeAli before it is cached.
        /// </summary>
        private void RefreshData(object PageIndex)
        {
            try
            {

                var re = bizsale.GetSale(Convert.ToDateTime(dateOperTime.Value.ToString("yyyy-MM-dd")));
                if (re.bResult && re.Result != null)
                {
                    MergeAli(re.Result);
                    sale = re.Result;
                    possale = null;
                    
                    Band(Utils.ToIntEx(PageIndex));
                }
                else
                {
                    MessageBoxEx.Show("数据查询失败! 错误原因：" + re.errMsg);
                }
            }
            catch (Exception ex)
            {
                if (!FindClose)
                {
                    Log.WriteLog(GetType(), ex);
                    MessageBoxEx.Show("数据查询失败,错误原因：" + ex.Message);
                }
            }
           
        }

        private void PageNumberShow()
        {
            // Runs through Invoke because Band computes PageCount, and the label must be updated
            // on the UI thread.
            labelEx3.Invoke(new ThreadStart(
                     delegate
                     {
                         // With no matching bills PageCount is 0, and the label shows "0/0"
                         // instead of the current page over zero.
                         if (PageCount == 0)
                         {
                             labelEx3.Text = 0.ToString() + "/" + PageCount.ToString();
                         }
                         else
                         {
                             labelEx3.Text = PageIndex.ToString() + "/" + PageCount.ToString();
                         }


                     }
                         ));
        }
        private void Band(int pageIndex)
        {
            try
            {
                // Band is called from the background load threads and from UI handlers, so all
                // grid work is marshalled onto the form's thread with Invoke.
                this.Invoke(new ThreadStart(
                    delegate
                    {
                        if (sale != null && sale.Listmaster != null && sale.Listmaster.Count > 0)
                        {
                            List<pos_master> master;
                            // Club trade shows only settled bills of sheet type "11" with order
                            // type "1". Other trades show every settled bill except sheet types
                            // "41" and "21". In both cases numbers containing "T" are left out and
                            // the settle date must match the selected date.
                            if (SysParam.Trade == PosTrade.Club)
                            {
                                master = sale.Listmaster.FindAll(x => x.settle_date.HasValue && !x.sheet_no.Contains("T") && x.sheet_type == "11" &&
                                    x.order_type == "1"
                                    && Convert.ToDateTime(x.settle_date).ToString("yyyyMMdd") == dateOperTime.Value.ToString("yyyyMMdd"));
                            }
                            else
                            {
                                master =
                                    sale.Listmaster.FindAll(
                                        x =>
                                            x.settle_date.HasValue &&!x.sheet_no.Contains("T") &&
                                            x.sheet_type != "41" &&
                                            x.sheet_type != "21" &&
                                            Convert.ToDateTime(x.settle_date).ToString("yyyyMMdd") ==
                                            dateOperTime.Value.ToString("yyyyMMdd"));
                            }
                            // The bill-number filter is a substring match and is skipped when the
                            // box holds the placeholder text.
                            if (!string.IsNullOrEmpty(txtSheet_no.Text) && txtSheet_no.Text != "单号")
                                master = master.FindAll(x => x.sheet_no.Contains(txtSheet_no.Text));

                            // The empty-result message does not stop the method, so the grid is
                            // still cleared and PageCount becomes 0.
                            if (master?.Count <= 0)
                            {
                                MessageBoxEx.Show("没有找到数据");
                            }
                            // Builds one total per softid from all filtered bills, before paging,
                            // so the total rows show the whole day's sum and not just the visible
                            // page.
                            var pays = from m in master
                                       group m by m.softid into g
                                       select new pos_master { pay_amt = g.Sum(m => m.pay_amt) };

                            // Example: 45 bills with PageSize 20 gives 45 / 20.0 = 2.25, rounded
                            // up to 3 pages.
                            PageCount = Convert.ToInt32(Math.Ceiling(master.Count / Convert.ToDouble(PageSize)));
                            PageNumberShow();
                            // Shows newest settlements first. Example: page 2 with PageSize 20
                            // skips the first 20 bills and takes the next 20.
                            master = master.OrderByDescending(x => x.settle_date).Skip((pageIndex - 1) * PageSize).Take(PageSize).ToList();
                            dataGridViewEx.Rows.Clear();
                            // The deposit column adds depositamt and olddepositamt, and the time
                            // column shows only the settle time, with a leading space, because the
                            // date is already fixed by the picker.
                            foreach (var m in master)
                                dataGridViewEx.Rows.Add(m.sheet_no, m.dr_name, m.pay_amt, m.depositamt + m.olddepositamt, m.oper_id,
                                       Convert.ToDateTime(m.settle_date).ToString(" HH:mm:ss"));

                            // The total rows are added after the page rows, with only the amount
                            // column filled in.
                            foreach (var p in pays)
                                dataGridViewEx.Rows.Add("合计", "", Utils.ToDecimal(p.pay_amt), "", null);
                            panPrints.Refresh();
                        }
                    }
               ));
            }
            catch (Exception ex)
            {
                
            }
   
        }
        #endregion
        #region copy
        /// <summary>
        /// Reprints the receipt for possale, the bill the user selected; without a selection only a
        /// prompt is shown.
        /// </summary>
        private void btnPrintSale_Click(object sender, EventArgs e)
        {
            if (possale != null)
            {
                bool insertRes = false;
                string printMessage = String.Empty;


                // Receipts are only built here when the print mode is not server mode.
                if (PosConfig.PosInstance.PrintSetup.PrintType != PrintMode.服务器)
                {
                    BizPrint bizPrint = new BizPrint();
                    bool isMerge = LocalConfig.IsMergeDetail;
                    bool isMergeTaste = LocalConfig.IsMergeTaste;//合并做法


                    PosSaleParam posTemp = new PosSaleParam();
                    // When detail merging is on, identical dishes, and optionally their taste
                    // options, are merged into a new PosSaleParam, and that copy is printed
                    // instead of possale.
                    if (isMerge)
                    {
                        possale.IsMergeDetail = true;
                        possale.IsMergeTaste = isMergeTaste ? true : false;//合并做法
                        posTemp = bizPrint.MergeDetailAndTaste(possale);             //合并相同菜品
                    }


                    // Copies the bill master's deposit onto both the original and the merged copy,
                    // so whichever one is printed carries the deposit.
                    possale.DepositAmt = this.possale.master.depositamt;
                    posTemp.DepositAmt = this.possale.master.depositamt;
                    if (PosConfig.PosInstance.SetupTDPrintSet.IsTDPrint)
                        if (isMerge)
                            insertRes = bizPrint.PrintPay1(posTemp);
                        else
                            insertRes = bizPrint.PrintPay1(possale);
                    else
                    {
                        //检查是否远程打印
                        string strPrintType = PosConfig.PosInstance.PrintSetup.PrintType.ToString();
                        // Cloud and serial network printing run RunIpPayPrint on a background
                        // thread and return at once, so no success or failure message is shown for
                        // these modes.
                        if (strPrintType.Equals(PrintMode.网络云打印.ToString()) || strPrintType.Equals(PrintMode.网络串口打印.ToString()))
                        {
                            Thread th = new Thread(new BizPrint().RunIpPayPrint);
                            th.IsBackground = true;
                            if (isMerge)
                                th.Start(posTemp);
                            else
                                th.Start(possale);
                            
                            return;
                        }
                        else
                        {
                            // Local printing prints the receipt type of bill and fills
                            // printMessage through ref, which is then used in the failure message
                            // below.
                            if (isMerge)
                                insertRes = bizPrint.PrintData(posTemp, null, null, ref printMessage, PrintType.收银小票);
                            else
                                insertRes = bizPrint.PrintData(possale, null, null, ref printMessage, PrintType.收银小票);
                        }
                    }
                }
                // Shows the result of whichever local print path ran; PrintPay1 does not set
                // printMessage, so its failure message carries an empty reason.
                if (!insertRes)
                {
                    MessageBoxEx.Show("补打收银单失败，原因：" + printMessage);
                }
                else
                {
                    MessageBoxEx.Show("补打收银单成功!");
                }
            }
            else
            {
                MessageBoxEx.Show("请先选中需要操作的单据!");
            }

        }
        #endregion



    }
}
