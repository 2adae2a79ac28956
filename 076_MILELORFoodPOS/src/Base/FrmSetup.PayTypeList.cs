using MILELOR.Food.ControlEx;
using MILELOR.Food.Tools;
using MILELOR.Food.Model.LocalConfig;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base.Setup;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.Pay;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Drawing;
using System.IO.Ports;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System;

namespace MILELOR.Food.POS.Base
{
    // Handlers and helpers that FrmSetup's designer and code use and only FrmSetupNew (the other edition of this
    // screen, which the program opens) holds, written after FrmSetupNew's for FrmSetup's own controls and tabs.
    public partial class FrmSetup : FormBase
    {
        /// <summary>
        /// 加载支付方式
        /// </summary>
        private void LoadPayType()
        {
            try
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    var result = new BizPayInfoTmp().GetAllPay();
                    if (((IResult)result).bResult)
                    {
                        List<bi_payinfotmpParam> param = result.LstResult;

                        if (!StaticModel.IsZDVisible)
                        {
                            bi_payinfotmpParam fidParam = param?.Find(p => p.pay_way == "111");
                            if (fidParam != null)
                            {
                                param.Remove(fidParam);
                            }
                        }

                        if (!StaticModel.IsBWCloudVIPVisible)
                        {
                            bi_payinfotmpParam fidParam = param?.Find(p => p.pay_way == "112");
                            if (fidParam != null)
                            {
                                param.Remove(fidParam);
                            }
                        }

                        var tempParam = param?.Where(p => p.display_flag == false).OrderBy(p => p.item_sort);
                        ShowLstAll(tempParam);
                        var tempParam2 = param?.Where(p => p.display_flag == true).OrderBy(p => p.item_sort);
                        ShowLstView(tempParam2);

                    }
                });
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Empties both payment lists; it adds nothing back, so after Load both lists are empty.
        /// </summary>
        private void GetGridStyle()
        {
            LstView.Items.Clear();
            LstAll.Items.Clear();
        }

        /// <summary>
        /// 移除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelLstView_Click(object sender, EventArgs e)
        {
            SetHidden();
        }

        /// <summary>
        /// 移除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LstView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            SetHidden();
        }

        private void btnPayTypeSet_Click(object sender, EventArgs e)
        {
            tabCtrlSetup.SelectedTab = tabPayTypeSet;
        }

        /// <summary>
        /// Opens the category arranger modally; nothing here reloads this form's data when it
        /// closes.
        /// </summary>
        private void btnSetItemCls_Click(object sender, EventArgs e)
        {
            FrmSetItemCls frm = new FrmSetItemCls();
            frm.ShowDialog();
        }

        private void butDownload_Click(object sender, EventArgs e)
        {
            if (MessageBoxEx.ShowQuestion("是否确认下载，下载成功后将会自动替换本地配置文件！") == DialogResult.OK)
            {
                ThreadDownload();
            }
        }

        private void butUpload_Click(object sender, EventArgs e)
        {
            ThreadUpload();
        }

        /// <summary>
        /// The barcode designer opens as a modal dialog; this form waits until it is closed.
        /// </summary>
        private void btnDesignBarcodePrint_Click(object sender, EventArgs e)
        {
            FrmPrintbarCode frmPrint = new FrmPrintbarCode();
            frmPrint.ShowDialog();
        }

        /// <summary>
        /// 显示左边listview
        /// </summary>
        /// <param name="param"></param>
        private void ShowLstAll(IEnumerable<bi_payinfotmpParam> param)
        {
            if (param == null) return;
            try
            {
                if (LstAll.InvokeRequired)
                {

                    LstAll.Invoke(
                        new System.Threading.ThreadStart(delegate
                        {
                            ShowLstAll(param);
                        }));
                }
                else
                {
                    LstAll.Items.Clear();
                    System.Windows.Forms.ListViewItem lview;
                    foreach (var p in param)
                    {
                        var text = p.display_name;

                        var hotkey = string.Empty;
                        if (!string.IsNullOrEmpty(p.hot_key) && p.hot_key.Trim() != "")
                        {
                            if (p.isctrl)
                            {
                                if (string.IsNullOrEmpty(hotkey)) hotkey += "Ctrl"; else hotkey += "+Ctrl";
                            }
                            if (p.isalt)
                            {
                                if (string.IsNullOrEmpty(hotkey)) hotkey += "Alt"; else hotkey += "+Alt";
                            }
                            if (p.isshift)
                            {
                                if (string.IsNullOrEmpty(hotkey)) hotkey += "Shift"; else hotkey += "+Shift";
                            }

                            if (string.IsNullOrEmpty(hotkey))
                            {
                                hotkey += p.hot_key;
                            }
                            else
                            {
                                hotkey += "+" + p.hot_key;
                            }
                        }
                        if (!string.IsNullOrEmpty(hotkey) && hotkey != "")
                            text = p.display_name + "(" + hotkey + ")";
                        if (p.softid == 0)
                        {
                            text = "【内置】" + text;
                        }
                        else
                        {
                            text = "【自定】" + text;
                        }

                        lview = new System.Windows.Forms.ListViewItem();
                        lview.Text = text;
                        lview.Name = p.pay_way;
                        lview.Tag = p;
                        LstAll.Items.Add(lview);
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 根据参数加载付款方式
        /// </summary>
        /// <param name="param"></param>
        private void ShowLstView(IEnumerable<bi_payinfotmpParam> param)
        {
            if (param == null) return;
            try
            {
                if (LstView.InvokeRequired)
                {
                    LstView.Invoke(new ThreadStart(() => { ShowLstView(param); }));
                }
                else
                {
                    // The list is rebuilt from scratch on every call, so param must hold every
                    // shortcut that should stay visible, not just the changed ones.
                    LstView.Items.Clear();
                    foreach (var p in param)
                    {
                        string strName = p.display_name;
                        string strHotKey = string.Empty;
                        // Modifiers are only shown when a key is set, so a stored Ctrl/Alt/Shift
                        // flag with a blank hot_key displays no hotkey at all.
                        if (!string.IsNullOrEmpty(p.hot_key) && p.hot_key.Trim() != "")
                        {
                            // The label order is fixed as Ctrl, Alt, Shift, then the key, e.g.
                            // isctrl and isshift with key "F2" give "Ctrl+Shift+F2".
                            if (p.isctrl)
                            {
                                if (string.IsNullOrEmpty(strHotKey))
                                {
                                    strHotKey += "Ctrl";
                                }
                                else
                                {
                                    strHotKey += "+Ctrl";
                                }
                            }
                            if (p.isalt)
                            {
                                if (string.IsNullOrEmpty(strHotKey))
                                {
                                    strHotKey += "Alt";
                                }
                                else
                                {
                                    strHotKey += "+Alt";
                                }
                            }
                            if (p.isshift)
                            {
                                if (string.IsNullOrEmpty(strHotKey))
                                {
                                    strHotKey += "Shift";
                                }
                                else
                                {
                                    strHotKey += "+Shift";
                                }
                            }
                            if (string.IsNullOrEmpty(strHotKey))
                            {
                                strHotKey += p.hot_key;
                            }
                            else
                            {
                                strHotKey = strHotKey + "+" + p.hot_key;
                            }
                        }
                        if (!string.IsNullOrEmpty(strHotKey) && strHotKey != "")
                            strName = p.display_name + "(" + strHotKey + ")";
                        // These prefixes carry meaning: GetDisplayCount counts items by the "【内置】"
                        // prefix, so changing the text here changes the limit check in SetShow.
                        if (p.softid == 0)
                        {
                            strName = "【内置】" + strName;
                        }
                        else
                        {
                            strName = "【自定】" + strName;
                        }
                        var lstItem = new ListViewItem();
                        lstItem.Text = strName;
                        // The item Name holds pay_way, which SetHidden and the move buttons pass
                        // back to the business layer to find the record.
                        lstItem.Name = p.pay_way;
                        // Tag keeps the whole record so the hotkey dialog can be opened from the
                        // selected item.
                        lstItem.Tag = p;
                        LstView.Items.Add(lstItem);
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        /// <summary>
        /// 设置要显示的，并且刷新控件
        /// </summary>
        private void SetShow()
        {
            var bLL = new BizPayInfoTmp();
            try
            {
                if (LstAll.SelectedItems?.Count > 0)
                {
                    int iCount = GetDisplayCount();
                    // With 7 built-in shortcuts already shown, adding any further item is refused,
                    // whether it is built-in or custom.
                    if (iCount >= 7)
                    {
                        MessageBoxEx.Show("内置付款方式个数不能超过7个");
                        return;
                    }
                    var item = LstAll.SelectedItems[0];
                    PageQueryResult<bi_payinfotmpParam> pqr = bLL.SetDisplayAndReurn(item.Name);
                    if (pqr.bResult)
                    {
                        if (!StaticModel.IsZDVisible)
                        {
                            var model = pqr.LstResult?.Find(p => p.pay_way == "111");
                            if (model != null)
                            {
                                pqr.LstResult.Remove(model);
                            }
                        }
                        if (!StaticModel.IsBWCloudVIPVisible)
                        {
                            var model = pqr.LstResult?.Find(p => p.pay_way == "112");
                            if (model != null)
                            {
                                pqr.LstResult.Remove(model);
                            }
                        }
                        var everyOne = pqr.LstResult?.Where(p => p.display_flag == false).OrderBy(p => p.item_sort);
                        ShowLstAll(everyOne);
                        var lstItems = pqr.LstResult?.Where(p => p.display_flag).OrderBy(p => p.item_sort);
                        ShowLstView(lstItems);
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        /// <summary>
        /// 设置要隐藏的，并且刷新控件
        /// </summary>
        private void SetHidden()
        {
            var bLL = new BizPayInfoTmp();
            try
            {

                // Only the first selected item is acted on, even if several are selected.
                if (LstView.SelectedItems?.Count > 0)
                {
                    var item = LstView.SelectedItems[0];
                    PageQueryResult<bi_payinfotmpParam> pqr = bLL.SetHiddenAndReurn(item.Name);
                    if (pqr.bResult)
                    {
                        // Pay way "111" is dropped from both lists while IsZDVisible is false, so
                        // it never shows in either list.
                        if (!StaticModel.IsZDVisible)
                        {
                            var model = pqr.LstResult?.Find(p => p.pay_way == "111");
                            if (model != null)
                            {
                                pqr.LstResult.Remove(model);
                            }
                        }
                        // Pay way "112" is removed in the same way while IsBWCloudVIPVisible is
                        // false.
                        if (!StaticModel.IsBWCloudVIPVisible)
                        {
                            var model = pqr.LstResult?.Find(p => p.pay_way == "112");
                            if (model != null)
                            {
                                pqr.LstResult.Remove(model);
                            }
                        }
                        // The returned list holds every pay way, and display_flag splits it: false
                        // goes to the available list, true to the shortcut list, each ordered by
                        // item_sort.
                        var everyOne = pqr.LstResult?.Where(p => p.display_flag == false).OrderBy(p => p.item_sort);
                        ShowLstAll(everyOne);
                        var lstItems = pqr.LstResult?.Where(p => p.display_flag).OrderBy(p => p.item_sort);
                        ShowLstView(lstItems);
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        /// <summary>
        /// 获取快捷方式栏位的显示数量
        /// </summary>
        /// <returns></returns>
        private int GetDisplayCount()
        {
            int iCount = 0;
            try
            {
                if (LstView.Items?.Count > 0)
                {
                    foreach (ListViewItem item in LstView.Items)
                    {
                        // Only built-in shortcuts are counted, by the label prefix ShowLstView
                        // adds; custom ones do not count toward the limit.
                        if (item.Text.StartsWith("【内置】")) iCount++;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return iCount;
        }

        private void buttonEx1_Click(object sender, EventArgs e)
        {
            FontDialog fontDailog = new FontDialog();
            fontDailog.Font = lbxItemName.Font;
            fontDailog.ShowDialog();
            lbxItemName.Font = fontDailog.Font;
        }

        private void btnSetDeskFont_Click(object sender, EventArgs e)
        {
            FontDialog fontDailog = new FontDialog();
            fontDailog.Font = lbxDeskPrice.Font;
            fontDailog.ShowDialog();
            lbxDeskPrice.Font = fontDailog.Font;
        }

        private void btnCode_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = true;
            fileDialog.Title = "请选择二维码文件";
            fileDialog.Filter = "|*.jpg;*.png;*.gif;*.jpeg;*.bmp";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                txtCodePath.Text = fileDialog.FileName;
            }
        }

        private void btnDeskCode_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog { Description = "请选择桌台码所在文件夹" };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(dialog.SelectedPath))
                {
                    MessageBoxEx.Show("文件夹路径不能为空");
                    return;
                }
                else
                    txtDeskCodePath.Text = dialog.SelectedPath;
            }
        }

        private void btnLabelDesign_Click(object sender, EventArgs e)
        {
            try
            {
                string selPath = Utils.ToStringEx(this.cmbBarcodeModel.SelectedValue);
                if (selPath == null || selPath.Length <= 0)
                {
                    MessageBoxEx.Show("模版文件为空！请选择模版");
                    return;
                }

                PrintEditorResult per = new PrintEditorResult();
                per = BWPrintEditorReport.BWPrintInit();
                if (per.bResult == true)
                {
                    per = BWPrintEditorReport.BWPrintReady(selPath, 1);
                    if (per.bResult == true)
                    {
                        per = BWPrintEditorReport.BWPrintExecPrint("", 2, 1, selPath);
                    }
                    else
                    {
                        MessageBoxEx.Show("设计模版文件出错！" + per.msg.ToString());
                    }
                }
                else
                {
                    MessageBoxEx.Show("设计模版文件出错！" + per.msg.ToString());
                }
            }
            catch (Exception)
            {
            }
            finally
            {

                BWPrintEditorReport.BWPrintFree();
            }
        }

        private void btnInitMachine_Click(object sender, EventArgs e)
        {
            if (StaticDelegate._InitPortMachine != null)
            {
                StaticDelegate._InitPortMachine(true);
            }

        }

        private void cbxBar_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxBar.Checked)
            {
                btnOpenDeskBuffet.Visible = false;
                labelEx74.Visible = false;
                labelEx75.Visible = false;
                btnDKALLDEPOSIT.Visible = false;
            }
            else
            {
                btnOpenDeskBuffet.Visible = true;
                labelEx74.Visible = true;
                labelEx75.Visible = true;
                btnDKALLDEPOSIT.Visible = true;
            }
        }

        /// <summary>
        /// 下载
        /// </summary>
        private void ThreadDownload()
        {
            try
            {
                Thread threadQuery = null;
                Thread threadTimeOut = new Thread(new ThreadStart(() =>
                {
                    startTime = DateTime.Now;
                    while (true)
                    {
                        if (finish)//判断线程已经结束， 不执行超时判断
                        {
                            CloseWait(frmWait);
                            break;
                        }
                        if ((DateTime.Now - startTime).Seconds > 15)
                        {
                            try
                            {
                                this.Invoke(new ThreadStart(() =>
                                    {
                                        MessageBoxEx.Show(this, "联网超时,请检查网络状况。");
                                        if (threadQuery != null)//如果当前线程没有请求过并且有超时了，先看请求的线程 是否存在 如果不存在终止当前线程，如果存在 杀死该线程
                                        {
                                            try
                                            {
                                                threadQuery.Abort();
                                            }
                                            catch { }
                                        }
                                        finish = true;
                                        CloseWait(frmWait);
                                    }));
                            }
                            catch { }
                            return;
                        }
                        Thread.Sleep(1 * 1000);
                    }
                    return;
                }));
                threadTimeOut.IsBackground = true;
                threadTimeOut.Start();

                frmWait = new FrmWait("");
                threadQuery = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        try
                        {
                            sys_config sys = new sys_config();
                            sys.jh_no = SysParam.Jh;
                            sys.type = "00";
                            var result = bizconfig.Download(sys);
                            if (result != null && result.bResult && result.LstResult != null && result.LstResult.Count > 0)
                            {
                                XmlDocument doc = new XmlDocument();
                                string key = "CHANGEME";
                                string docstr = MILELOR.Utility.IOEDString.Out(result.LstResult[0].content, key);
                                if (string.IsNullOrEmpty(docstr))
                                {
                                    MessageBoxEx.Show("下载内容为空，云端保存文件有误!");
                                    return;
                                }
                                doc.LoadXml(docstr);
                                string curFile = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                                string _directory = curFile.Substring(0, curFile.LastIndexOf(@"\"));
                                doc.Save(System.IO.Path.Combine(_directory, "Config.xml"));
                                MessageBoxEx.Show("本地配置文件下载成功,软件即将重启！");
                                Application.ExitThread();
                                Application.Exit();
                                Application.Restart();
                                Process.GetCurrentProcess().Kill();
                            }
                            else if (result != null && result.bResult && (result.LstResult == null || result.LstResult.Count <= 0 || result.LstResult == null))
                            {
                                MessageBoxEx.Show("本地配置文件下载失败，失败原因：云端未保存配置文件！");
                            }
                            else
                            {
                                MessageBoxEx.Show("本地配置文件下载失败，失败原因：" + result.errMsg);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBoxEx.Show("本地配置文件下载失败，失败原因：" + ex.Message);
                        }
                    }
                    finally
                    {
                        finish = true;
                        CloseWait(frmWait);
                    }
                }));

                threadQuery.IsBackground = true;
                frmWait.Shown += (s, ev) => threadQuery.Start();

                frmWait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

        }

        /// <summary>
        /// 上传
        /// </summary>
        private void ThreadUpload()
        {
            try
            {

                Thread threadQuery = null;
                Thread threadTimeOut = new Thread(new ThreadStart(() =>
                {
                    startTime = DateTime.Now;
                    while (true)
                    {
                        if (finish)//判断线程已经结束， 不执行超时判断
                        {
                            CloseWait(frmWait);
                            break;
                        }
                        if ((DateTime.Now - startTime).Seconds > 15)
                        {
                            try
                            {
                                this.Invoke(new ThreadStart(() =>
                                    {
                                        MessageBoxEx.Show(this, "联网超时,请检查网络状况。");
                                        if (threadQuery != null)//如果当前线程没有请求过并且有超时了，先看请求的线程 是否存在 如果不存在终止当前线程，如果存在 杀死该线程
                                        {
                                            try
                                            {
                                                threadQuery.Abort();
                                            }
                                            catch { }
                                        }
                                        finish = true;
                                        CloseWait(frmWait);
                                    }));
                            }
                            catch { }
                            return;
                        }
                        Thread.Sleep(1 * 1000);
                    }
                    return;
                }));
                threadTimeOut.IsBackground = true;
                threadTimeOut.Start();

                frmWait = new FrmWait("");
                threadQuery = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        try
                        {
                            XmlDocument doc = new XmlDocument();
                            string curFile = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                            string _directory = curFile.Substring(0, curFile.LastIndexOf(@"\"));
                            if (!System.IO.File.Exists(System.IO.Path.Combine(_directory, "Config.xml")))
                            {
                                MessageBoxEx.Show("本地配置文件不存在，无法上传！");
                                return;
                            }
                            doc.Load(System.IO.Path.Combine(_directory, "Config.xml"));
                            string docstr = doc.InnerXml.ToStringEx();
                            if (!string.IsNullOrEmpty(docstr))
                            {
                                sys_config sys = new sys_config();
                                string key = "CHANGEME";
                                sys.content = MILELOR.Utility.IOEDString.Request(docstr, key);
                                sys.type = "00";
                                sys.jh_no = SysParam.Jh;
                                var result = bizconfig.Upload(sys);
                                if (result.bResult)
                                {
                                    MessageBoxEx.Show("本地配置文件上传成功！");
                                }
                                else
                                {
                                    MessageBoxEx.Show("本地配置文件上传失败，失败原因：" + result.errMsg);
                                }
                            }
                            else
                            {
                                MessageBoxEx.Show("本地配置文件内容为空，无法上传！");
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBoxEx.Show("本地配置文件上传失败，失败原因：" + ex.Message);
                        }
                    }
                    finally
                    {
                        finish = true;
                        CloseWait(frmWait);
                    }
                }));

                threadQuery.IsBackground = true;
                frmWait.Shown += (s, ev) => threadQuery.Start();

                frmWait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);

            }

        }

        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                if (frmwait.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        if (frmwait != null)
                        {
                            frmwait.Close();
                        }
                    }));
                }
                else
                {
                    if (frmwait != null)
                    {
                        frmwait.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        // Handlers the designer hooks that do nothing: the on/off buttons switch themselves, and their
        // state is read when the settings are saved.
        private void btnShowYYY_Click(object sender, EventArgs e)
        {
        }

        private void labelEx72_Click(object sender, EventArgs e)
        {
        }

        private void labelEx71_Click(object sender, EventArgs e)
        {
        }

        private void labelEx48_Click(object sender, EventArgs e)
        {
        }

        private void labelEx61_Click(object sender, EventArgs e)
        {
        }

        private void btnOtherExpenses_Click(object sender, EventArgs e)
        {
        }

        private void labelEx75_Click(object sender, EventArgs e)
        {
        }

        private void labelEx74_Click(object sender, EventArgs e)
        {
        }

        private void groupBoxEx29_Enter(object sender, EventArgs e)
        {
        }

        private void labelEx70_Click(object sender, EventArgs e)
        {
        }

        private void labelEx80_Click(object sender, EventArgs e)
        {
        }

        private void labelEx79_Click(object sender, EventArgs e)
        {
        }

        private void btnUnionRetaindesk_Click(object sender, EventArgs e)
        {
        }

        private void labelEx63_Click(object sender, EventArgs e)
        {
        }

        private void rdoSnack_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
        }
    }
}
