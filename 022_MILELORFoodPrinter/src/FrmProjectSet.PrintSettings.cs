/*
 * Builds one bi_cookroomParam from this form's kitchen printer and print-plan controls and saves
 * it through bizCookroom. Picking a connection type in cmbPortType rebuilds the name, IP or port
 * controls and shows only the fields that type uses. Each sheet checkbox enables its style panel,
 * and each style button opens FrmStyleSet for the chosen style. GetCookRoom reads every control,
 * using GetSheetTypes to encode the checked sheets and their styles, and SaveProjectSet sends the
 * result. After a successful save, btnSave_Click stores that param in cookroomParam and its JSON
 * in cookroomMD5, which CheckMD5 later compares with a fresh read of the form.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Printer.BLL;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Food.Printer
{
    public partial class FrmProjectSet : FrmBase
    {
        #region 打印机设置

        /// <summary>
        /// 打印机类型控件Change事件
        /// </summary>
        private void cmbPortType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any exception is logged, and the controls stay as far as the switch got. This
            // includes the one SelectedItem.ToString() throws when cmbPortType has no selection.
            try
            {
                string strCmb = this.cmbPortType.SelectedItem.ToString();
                // The three item texts matched here are also matched by GetCookRoom,
                // SaveProjectSet and btnPrintTest_Click, so renaming an item in cmbPortType means
                // changing all four places. Any other text changes nothing.
                switch (strCmb)
                {
                    case "驱动":
                        lblNames.Text = "  打印机";
                        lblNames_bak.Text = "  备用机";
                        // Driver mode makes both combos pick-only lists of installed printer
                        // names, so a name that is not installed cannot be typed in.
                        cmbNames_bak.DropDownStyle = cmbNames.DropDownStyle = ComboBoxStyle.DropDownList;
                        cmbNames_bak.Width = cmbNames.Width = 221;
                        cmbNames.Items.Clear();
                        cmbNames_bak.Items.Clear();
                        // Both lists get the same printers in the same order. Clearing them first
                        // keeps repeated mode switches from adding the entries twice.
                        foreach (string fPrinterName in PrinterSettings.InstalledPrinters)
                        {
                            this.cmbNames.Items.Add(fPrinterName);//可用打印机
                            this.cmbNames_bak.Items.Add(fPrinterName);//可用打印机
                        }

                        if (cmbNames.Items.Count > 0)
                        {
                            // The name in print_name is selected again only while that printer is
                            // still installed; otherwise the first printer is chosen. With no
                            // printers installed, the combo stays empty with nothing selected.
                            if (!string.IsNullOrWhiteSpace(print_name) && cmbNames.Items.Contains(print_name))
                            {
                                this.cmbNames.Text = print_name;
                            }
                            else
                            {
                                this.cmbNames.SelectedIndex = 0;
                            }
                        }
                        if (cmbNames_bak.Items.Count > 0)
                        {
                            // The backup combo follows the same rule using print_name_bak,
                            // independently of the primary choice, so both can end up on the same
                            // printer.
                            if (!string.IsNullOrWhiteSpace(print_name_bak) && cmbNames_bak.Items.Contains(print_name_bak))
                            {
                                this.cmbNames_bak.Text = print_name_bak;
                            }
                            else
                            {
                                this.cmbNames_bak.SelectedIndex = 0;
                            }
                        }
                        // Driver mode uses no serial settings, cut or append commands, or model
                        // selection, so all of those are hidden while the backup printer row stays
                        // visible.
                        this.lblDataBits.Visible = false;
                        this.cmbDataBits.Visible = false;
                        this.lblBaudRate.Visible = false;
                        this.cmbBaudRate.Visible = false;
                        this.lblStopBits.Visible = false;
                        this.cmbStopBits.Visible = false;
                        this.pnlLine.Visible = false;
                        this.pnlLine_bak.Visible = false;
                        lblPrintModel.Visible = false;
                        cmbPrintModel.Visible = false;
                        this.lblPrintModel_bak.Visible = false;
                        cmbPrintModel_bak.Visible = false;
                        this.lblNames_bak.Visible = cmbNames_bak.Visible = true;
                        this.panelLineadd.Visible = false;
                        break;
                    case "网口":
                        lblNames.Text = "打印机IP";
                        lblNames_bak.Text = "备用机IP";
                        // Network mode turns both combos into editable boxes with no list items,
                        // because the IP address is typed rather than picked.
                        cmbNames.DropDownStyle = ComboBoxStyle.DropDown;
                        cmbNames.Width = 148;
                        cmbNames.Items.Clear();
                        // When print_ip is blank, the combo shows the text "请输入IP地址".
                        // SaveProjectSet and btnPrintTest_Click treat that exact string as empty,
                        // and so does GetCookRoom for the backup, so changing it here means
                        // changing it there too.
                        if (!string.IsNullOrWhiteSpace(print_ip))
                        {
                            cmbNames.Text = print_ip;
                        }
                        else
                        {
                            cmbNames.Text = "请输入IP地址";
                        }

                        cmbNames_bak.DropDownStyle = ComboBoxStyle.DropDown;
                        cmbNames_bak.Width = 148;
                        cmbNames_bak.Items.Clear();
                        // The backup IP follows the same placeholder rule using print_ip_bak.
                        if (!string.IsNullOrWhiteSpace(print_ip_bak))
                        {
                            cmbNames_bak.Text = print_ip_bak;
                        }
                        else
                        {
                            cmbNames_bak.Text = "请输入IP地址";
                        }
                        this.lblDataBits.Visible = false;
                        this.cmbDataBits.Visible = false;
                        this.lblBaudRate.Visible = false;
                        this.cmbBaudRate.Visible = false;
                        this.lblStopBits.Visible = false;
                        this.cmbStopBits.Visible = false;
                        // Network mode is the only mode that shows the model choices, the backup
                        // cut panel and panelLineadd. GetCookRoom saves the txtAddCmd text as
                        // add_cmd only in this mode.
                        this.pnlLine.Visible = true;
                        this.pnlLine_bak.Visible = true;
                        lblPrintModel.Visible = true;
                        cmbPrintModel.Visible = true;
                        this.lblPrintModel_bak.Visible = true;
                        cmbPrintModel_bak.Visible = true;
                        this.lblNames_bak.Visible = cmbNames_bak.Visible = true;
                        this.panelLineadd.Visible = true;
                        break;
                    case "串口":
                        // Serial mode hides the backup printer controls, the backup labels and the
                        // backup line panel, which it does not use.
                        lblNames.Text = "  端口号";
                        // The port list is read from SerialPort.GetPortNames at the moment of
                        // switching, so a port attached later appears only after switching modes
                        // again.
                        cmbNames.DropDownStyle = ComboBoxStyle.DropDownList;
                        cmbNames.Width = 148;
                        cmbNames.Items.Clear();
                        cmbNames.Items.AddRange(SerialPort.GetPortNames());//串口名称
                        if (this.cmbNames.Items.Count > 0)
                        {
                            // print_port is selected again only if that port exists right now;
                            // otherwise the first port is chosen. With no ports, the combo stays
                            // empty.
                            if (!string.IsNullOrWhiteSpace(print_port) && cmbNames.Items.Contains(print_port))
                            {
                                cmbNames.Text = print_port;
                            }
                            else
                            {
                                this.cmbNames.SelectedIndex = 0;
                            }
                        }
                        lblDataBits.Visible = true;
                        cmbDataBits.Visible = true;
                        // Every switch into serial mode resets data bits, baud rate and stop bits
                        // to these fixed list positions, overwriting any earlier pick. If a combo
                        // has fewer items than the index, the assignment throws and the catch
                        // below logs it.
                        cmbDataBits.SelectedIndex = 3;
                        lblBaudRate.Visible = true;
                        cmbBaudRate.Visible = true;
                        cmbBaudRate.SelectedIndex = 0;
                        lblStopBits.Visible = true;
                        cmbStopBits.Visible = true;
                        cmbStopBits.SelectedIndex = 0;
                        this.pnlLine.Visible = true;//切刀指令
                        lblPrintModel.Visible = false;
                        cmbPrintModel.Visible = false;
                        this.panelLineadd.Visible = false;//追加指令
                        this.lblNames_bak.Visible = cmbNames_bak.Visible = false;
                        this.pnlLine_bak.Visible = false;
                        this.lblPrintModel_bak.Visible = false;
                        cmbPrintModel_bak.Visible = false;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // The error is only logged; the user sees no message.
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 加载厨部规则
        /// </summary>
        private void LoadRule()
        {
            // GetCookRoom turns these three rule texts into the cookroom_rule codes "1", "2" and
            // "3".
            this.cmbPrintRule.Items.Clear();
            this.cmbPrintRule.Items.Add("一菜一打");
            this.cmbPrintRule.Items.Add("一单一打");
            this.cmbPrintRule.Items.Add("一类一打");
        }
        /// <summary>
        /// 只加载一单一打规则
        /// </summary>
        private void LoadOneRule()
        {
            // With only this item available, GetCookRoom can produce only cookroom_rule "2". That
            // is also the code it falls back to when nothing is selected.
            cmbPrintRule.Items.Clear();
            cmbPrintRule.Items.Add("一单一打");
        }

        #endregion 打印机设置

        #region 打印方案设置

        /// <summary>
        /// 总单打印复选框改变触发
        /// </summary>
        private void cbxTotalPrint_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking only disables the style panel, and the style combo keeps its value.
            // GetSheetTypes skips unchecked sheets, so that style is not saved.
            if (cbxTotalPrint.Checked)
            {
                pnlTotalStyle.Enabled = true;
            }
            else
            {
                pnlTotalStyle.Enabled = false;
            }
        }

        /// <summary>
        /// 明细单打印复选框改变触发
        /// </summary>
        private void cbxDetailPrint_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxDetailPrint.Checked)
            {
                pnlDetailStyle.Enabled = true;
            }
            else
            {
                pnlDetailStyle.Enabled = false;
            }
        }

        /// <summary>
        /// 留言单打印复选框改变触发
        /// </summary>
        private void cbxMsgPrint_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxMsgPrint.Checked)
            {
                pnlMsgStyle.Enabled = true;
            }
            else
            {
                pnlMsgStyle.Enabled = false;
            }
        }

        /// <summary>
        /// 催菜默认打印复选框改变触发
        /// </summary>
        private void cbxReminderPrint_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxReminderPrint.Checked)
            {
                pnlReminderStyle.Enabled = true;
            }
            else
            {
                pnlReminderStyle.Enabled = false;
            }
        }

        /// <summary>
        /// 退单默认打印复选框改变触发
        /// </summary>
        private void cbxReturnPrint_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxReturnPrint.Checked)
            {
                pnlReturnStyle.Enabled = true;
            }
            else
            {
                pnlReturnStyle.Enabled = false;
            }
        }

        /// <summary>
        /// 叫起单打印复选框改变触发
        /// </summary>
        private void cbxDeskPrint_CheckedChanged(object sender, EventArgs e)
        {
            // This handler reads cbxUpCallPrint, whatever control raised the event, and sets
            // pnlUpCallStyle to match.
            if (cbxUpCallPrint.Checked)
            {
                pnlUpCallStyle.Enabled = true;
            }
            else
            {
                pnlUpCallStyle.Enabled = false;
            }
        }

        /// <summary>
        /// 交班单打印复选框改变触发
        /// </summary>
        private void cbxChagPrint_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxChagPrint.Checked)
            {
                pnlChagStyle.Enabled = true;
            }
            else
            {
                pnlChagStyle.Enabled = false;
            }
        }

        /// <summary>
        /// 合起单打印复选框改变触发
        /// </summary>
        private void cbxUnionPrint_CheckedChanged(object sender, EventArgs e)
        {
            // This handler reads cbxCallUpPrint, whatever control raised the event, and sets
            // pnlCallUpStyle to match.
            if (cbxCallUpPrint.Checked)
            {
                pnlCallUpStyle.Enabled = true;
            }
            else
            {
                pnlCallUpStyle.Enabled = false;
            }
        }

        /// <summary>
        /// 菜肴沽清打印复选框改变触发
        /// </summary>
        private void cbxDishPrint_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxDishPrint.Checked)
            {
                pnlDishStyle.Enabled = true;
            }
            else
            {
                pnlDishStyle.Enabled = false;
            }
        }

        #endregion 打印方案设置

        #region 单据样式设置

        private void ShowStyleSet(string print_no, string print_type)
        {
            // Both values are required. If the style combo has no selected value or the checkbox
            // has no Tag, the click does nothing and shows no message.
            if (!string.IsNullOrWhiteSpace(print_no) && !string.IsNullOrWhiteSpace(print_type))
            {
                // The dialog is modal and its outcome is not read, so the style combos are not
                // rebound afterwards, unlike in btnAddPrintStyle_Click.
                FrmStyleSet frm = new FrmStyleSet(print_no, print_type);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// 总单样式设置按钮点击
        /// </summary>
        private void btnTotalStyle_Click(object sender, EventArgs e)
        {
            // SelectedValue gives the style number bound to the combo, and the checkbox Tag gives
            // the sheet type code. GetSheetTypes writes that same Tag into print_style.
            string print_no = Utils.ToStringEx(cmbTotalStyle.SelectedValue);
            string print_type = Utils.ToStringEx(cbxTotalPrint.Tag);
            ShowStyleSet(print_no, print_type);
        }

        /// <summary>
        /// 明细单样式设置按钮点击
        /// </summary>
        private void btnDetailStyle_Click(object sender, EventArgs e)
        {
            string print_no = Utils.ToStringEx(cmbDetailStyle.SelectedValue);
            string print_type = Utils.ToStringEx(cbxDetailPrint.Tag);
            ShowStyleSet(print_no, print_type);
        }

        /// <summary>
        /// 留言单样式设置按钮点击
        /// </summary>
        private void btnMsgStyle_Click(object sender, EventArgs e)
        {
            string print_no = Utils.ToStringEx(cmbMsgStyle.SelectedValue);
            string print_type = Utils.ToStringEx(cbxMsgPrint.Tag);
            ShowStyleSet(print_no, print_type);
        }

        /// <summary>
        /// 催菜样式设置
        /// </summary>
        private void btnReminderStyle_Click(object sender, EventArgs e)
        {
            string print_no = Utils.ToStringEx(cmbReminderStyle.SelectedValue);
            string print_type = Utils.ToStringEx(cbxReminderPrint.Tag);
            ShowStyleSet(print_no, print_type);
        }

        /// <summary>
        /// 退单样式设置按钮点击
        /// </summary>
        private void btnReturnStyle_Click(object sender, EventArgs e)
        {
            string print_no = Utils.ToStringEx(cmbReturnStyle.SelectedValue);
            string print_type = Utils.ToStringEx(cbxReturnPrint.Tag);
            ShowStyleSet(print_no, print_type);
        }

        /// <summary>
        /// 叫起样式设置按钮点击
        /// </summary>
        private void btnDeskStyle_Click(object sender, EventArgs e)
        {
            string print_no = Utils.ToStringEx(cmbUpCallStyle.SelectedValue);
            string print_type = Utils.ToStringEx(cbxUpCallPrint.Tag);
            ShowStyleSet(print_no, print_type);
        }

        /// <summary>
        /// 交班单样式设置按钮点击
        /// </summary>
        private void btnChagStyle_Click(object sender, EventArgs e)
        {
            string print_no = Utils.ToStringEx(cmbChagStyle.SelectedValue);
            string print_type = Utils.ToStringEx(cbxChagPrint.Tag);
            ShowStyleSet(print_no, print_type);
        }

        /// <summary>
        /// 合起单样式设置按钮点击
        /// </summary>
        private void btnUnionStyle_Click(object sender, EventArgs e)
        {
            string print_no = Utils.ToStringEx(cmbCallUpStyle.SelectedValue);
            string print_type = Utils.ToStringEx(cbxCallUpPrint.Tag);
            ShowStyleSet(print_no, print_type);
        }

        /// <summary>
        /// 菜肴沽清样式设置按钮点击
        /// </summary>
        private void btnDishStyle_Click(object sender, EventArgs e)
        {
            string print_no = Utils.ToStringEx(cmbDishStyle.SelectedValue);
            string print_type = Utils.ToStringEx(cbxDishPrint.Tag);
            ShowStyleSet(print_no, print_type);
        }

        /// <summary>
        /// 备餐单样式设置按钮点击
        /// </summary>
        private void btnPrepareMealStyle_Click(object sender, EventArgs e)
        {
            // This button pairs values the same way as the other style buttons. GetSheetTypes
            // reads this same combo for PrintType.ReadyBill.
            string print_no = Utils.ToStringEx(cmbPrepareMealStyle.SelectedValue);
            string print_type = Utils.ToStringEx(cbxPrepareMealPrint.Tag);
            ShowStyleSet(print_no, print_type);
        }

        #endregion 单据样式设置

        #region 保存 取消

        /// <summary>
        /// 取消按钮点击
        /// </summary>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            // Closes the form without calling SaveProjectSet.
            this.Close();
        }

        /// <summary>
        /// 获取 打印方案 待打印单据类型
        /// </summary>
        private string GetSheetTypes()
        {
            string sheetTypes = string.Empty;
            try
            {
                // Each child of pnlCBStyleLeft is read with its sheet checkbox as its first
                // control. A child whose first control is not a CheckBox is skipped. A child with
                // no controls throws; the catch then logs it and returns what was built so far,
                // trailing comma included.
                foreach (Control pnl in this.pnlCBStyleLeft.Controls)
                {
                    //打印方案：当前被选中的单据
                    if (pnl.Controls[0] is CheckBox && ((CheckBox)pnl.Controls[0]).Checked)
                    {
                        string type = Utils.ToStringEx(((CheckBox)pnl.Controls[0]).Tag);
                        string styleNo = string.Empty;
                        //获取该单据对应的样式
                        PrintType printType = (PrintType)Utils.ToIntEx(type);
                        switch (printType)
                        {
                            case PrintType.Bill:
                                styleNo = Utils.ToStringEx(this.cmbTotalStyle.SelectedValue);
                                break;

                            case PrintType.BillDetail:
                                styleNo = Utils.ToStringEx(this.cmbDetailStyle.SelectedValue);
                                break;

                            // PrintType.Log takes its style from cmbReminderStyle.
                            case PrintType.Log:
                                styleNo = Utils.ToStringEx(this.cmbReminderStyle.SelectedValue);
                                break;

                            case PrintType.Return:
                                styleNo = Utils.ToStringEx(this.cmbReturnStyle.SelectedValue);
                                break;

                            case PrintType.UpCall:
                                styleNo = Utils.ToStringEx(this.cmbUpCallStyle.SelectedValue);
                                break;

                            case PrintType.Chag:
                                styleNo = Utils.ToStringEx(this.cmbChagStyle.SelectedValue);
                                break;

                            case PrintType.Callup:
                                styleNo = Utils.ToStringEx(this.cmbCallUpStyle.SelectedValue);
                                break;

                            case PrintType.DishJoke:
                                styleNo = Utils.ToStringEx(this.cmbDishStyle.SelectedValue);
                                break;
                            case PrintType.ReadyBill:
                                styleNo = Utils.ToStringEx(this.cmbPrepareMealStyle.SelectedValue);
                                break;
                            case PrintType.TranItemJoke:
                                styleNo = Utils.ToStringEx(this.cmbTranItemStyle.SelectedValue);
                                break;
                            case PrintType.MsgPrint:
                                styleNo = Utils.ToStringEx(this.cmbMsgStyle.SelectedValue);
                                break;
                        }
                        // Each checked sheet appends "type|style,". For example, Tags "1" and "5"
                        // with styles "S01" and "S02" build "1|S01,5|S02,", and TrimEnd leaves
                        // "1|S01,5|S02". With nothing checked, the result is an empty string.
                        sheetTypes += type + "|" + styleNo + ",";
                    }
                }
                sheetTypes = sheetTypes.TrimEnd(',');
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return sheetTypes;
        }

        /// <summary>
        /// 保存按钮点击
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The snapshot is refreshed only after a successful save, so after a failed save
                // CheckMD5 still compares against the last saved state.
                bool isSuccess = SaveProjectSet();
                if (isSuccess)
                {
                    // GetCookRoom is called again rather than reusing the object SaveProjectSet
                    // sent. The form is read anew after the message box closes, and its JSON in
                    // cookroomMD5 becomes the baseline for CheckMD5.
                    cookroomParam = GetCookRoom();
                    cookroomMD5 = JsonHelp.ToString(cookroomParam);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 保存按钮点击
        /// </summary>
        private bool SaveProjectSet()
        {
            bool isSuccess = false;
            try
            {
                // Saving requires at least one row in dgvCBList; otherwise the user is told to
                // create a kitchen record in the back office first.
                if (this.dgvCBList == null || this.dgvCBList.Rows.Count == 0)
                {
                    MessageBoxEx.Show(this, "厨部不存在\r\n请先在后台新建厨部档案");
                    return false;
                }

                string printType = Utils.ToStringEx(this.cmbPortType.SelectedItem);
                // Only network mode validates its address here. An empty driver or serial
                // selection is saved as GetCookRoom reads it.
                if (printType == "网口")
                {
                    if (string.IsNullOrWhiteSpace(cmbNames.Text) || cmbNames.Text == "请输入IP地址")
                    {
                        MessageBoxEx.Show(this, "打印机IP地址不能为空！");
                        cmbNames.Focus();
                        return false;
                    }
                }

                // The new BizResult is replaced by the service's return value. A null return ends
                // the method with false and no message.
                BizResult result = new BizResult();
                bi_cookroomParam param = GetCookRoom();
                result = bizCookroom.SavePrintProject(param);
                string msg = "";
                if (result == null) return false;
                if (result.bResult)
                {
                    // When InfoOperLog is 1, the operation log gets a timestamp, a success line,
                    // the before state and the JSON just sent as the after state, then two blank
                    // lines. The before state is the JSON of cookroomParam, the param last stored
                    // by btnSave_Click or CheckMD5.
                    if (config.InfoOperLog == 1)
                    {
                        Log.OperLog("本地时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        Log.OperLog("参数保存成功");
                        Log.OperLog("保存前数据:" + JsonHelp.ToString(cookroomParam));
                        Log.OperLog("保存后数据:" + JsonHelp.ToString(param));
                        Log.OperLog("");
                        Log.OperLog("");
                    }
                    msg = "保存成功";
                }
                else
                {
                    msg = result.errMsg;
                }
                // The message box shows either the success text or the service's errMsg, and the
                // return value follows bResult. An exception is logged and the method returns
                // false.
                isSuccess = result.bResult;
                MessageBoxEx.Show(this, msg);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return isSuccess;
        }

        /// <summary>
        /// 获取厨房信息
        /// </summary>
        /// <returns></returns>
        private bi_cookroomParam GetCookRoom()
        {
            // A new param is built on each call. Fields that a mode does not assign keep the
            // values a new bi_cookroomParam holds. An exception partway through is logged, and the
            // partly filled object is returned.
            bi_cookroomParam param = new bi_cookroomParam();
            try
            {
                // softid and branch_jg are copied from SysParam, and cb_no from the form's field
                // of that name.
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.cb_no = cb_no;
                param.print_style = GetSheetTypes();

                // Rule text maps to a code: "一菜一打" gives "1", "一单一打" gives "2", "一类一打" gives "3",
                // and anything else, including no selection, gives "2".
                string rule = Utils.ToStringEx(this.cmbPrintRule.SelectedItem);
                switch (rule)
                {
                    case "一菜一打":
                        param.cookroom_rule = "1";
                        break;

                    case "一单一打":
                        param.cookroom_rule = "2";
                        break;

                    case "一类一打":
                        param.cookroom_rule = "3";
                        break;

                    default:
                        param.cookroom_rule = "2";
                        break;
                }

                // The copies text maps to a number from 1 to 4; any other text or no selection
                // gives 1.
                string count = Utils.ToStringEx(this.cmbPrintCount.SelectedItem);
                switch (count)
                {
                    case "1份":
                        param.print_num = 1;
                        break;

                    case "2份":
                        param.print_num = 2;
                        break;

                    case "3份":
                        param.print_num = 3;
                        break;

                    case "4份":
                        param.print_num = 4;
                        break;

                    default:
                        param.print_num = 1;
                        break;
                }

                string _printType = Utils.ToStringEx(this.cmbPortType.SelectedItem);
                switch (_printType)
                {
                    // Driver mode saves type "01" with both printer names taken from the list
                    // selections. It blanks the network and serial fields and uses -1 for data
                    // bits and stop bits. print_model and the backup IP, model and cut command are
                    // left unassigned.
                    case "驱动":
                        param.print_type = "01";
                        param.print_name = Utils.ToStringEx(this.cmbNames.SelectedItem);
                        param.print_name_bak = Utils.ToStringEx(this.cmbNames_bak.SelectedItem);
                        param.print_id = "";
                        param.print_port = "";
                        param.cut_cmd = "";
                        param.baud_rate = "";
                        param.databits = -1;
                        param.stopbits = -1;
                        break;

                    // Network mode saves type "02". The primary IP is saved exactly as typed,
                    // while a backup that still shows the placeholder is saved as "", so an unset
                    // backup stays blank.
                    case "网口":
                        param.print_type = "02";
                        param.print_name = "";
                        param.print_id = this.cmbNames.Text.Trim();
                        param.print_model = Utils.ToStringEx(this.cmbPrintModel.SelectedItem);
                        param.print_id_bak = this.cmbNames_bak.Text.Trim() == "请输入IP地址" ? "" : this.cmbNames_bak.Text.Trim();
                        param.print_model_bak = Utils.ToStringEx(this.cmbPrintModel_bak.SelectedItem);
                        param.cut_cmd_bak = this.txtCutPaper_bak.Text.Trim();
                        param.add_cmd = this.txtAddCmd.Text.Trim();
                        param.print_port = "";
                        param.cut_cmd = this.txtCutPaper.Text.Trim();
                        param.baud_rate = "";
                        param.databits = -1;
                        param.stopbits = -1;
                        break;

                    // Serial mode saves type "03" with the port, baud rate and data bits from
                    // their combos and the primary cut command. The backup fields are left
                    // unassigned.
                    case "串口":
                        param.print_type = "03";
                        param.print_name = "";
                        param.print_id = "";
                        param.print_port = Utils.ToStringEx(this.cmbNames.SelectedItem);
                        param.cut_cmd = this.txtCutPaper.Text.Trim();
                        param.baud_rate = Utils.ToStringEx(this.cmbBaudRate.SelectedItem);
                        param.databits = Utils.ToIntEx(Utils.ToStringEx(this.cmbDataBits.SelectedItem));
                        string stopbits = Utils.ToStringEx(this.cmbStopBits.SelectedItem);
                        // Stop bits text becomes a code: "1" gives 0, "1.5" gives 1 and "2" gives
                        // 2. Any other text leaves stopbits at the value a new param holds.
                        switch (stopbits)
                        {
                            case "1": param.stopbits = 0; break;
                            case "1.5": param.stopbits = 1; break;
                            case "2": param.stopbits = 2; break;
                        }
                        break;

                    // An unmatched port type is saved like network mode, with type "02" and the
                    // typed text as print_id, but without the model, backup or append fields.
                    default:
                        param.print_type = "02";
                        param.print_name = "";
                        param.print_id = this.cmbNames.Text.Trim();
                        param.print_port = "";
                        param.cut_cmd = this.txtCutPaper.Text.Trim();
                        param.baud_rate = "";
                        param.databits = -1;
                        param.stopbits = -1;
                        break;
                }
                // print_line and moredeskmorebill are read the same way in every mode.
                param.print_line = Utils.ToIntEx(this.upLineCount.Value);
                param.moredeskmorebill = btnMoreDesk.Checked;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return param;
        }

        /// <summary>
        /// 打印机是否改变
        /// </summary>
        /// <returns></returns>
        private bool CheckMD5()
        {
            bool flag = false;
            try
            {
                // Reading the form here also overwrites cookroomParam, so a later SaveProjectSet
                // logs this read as its before state.
                cookroomParam = GetCookRoom();
                string cookroomjson = JsonHelp.ToString(cookroomParam);
                // True means the form now differs from the JSON stored at the last successful
                // save. An exception is logged and the method returns false.
                flag = (cookroomjson != cookroomMD5);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmProjectSet), ex);
            }
            return flag;
        }

        #endregion 保存 取消

        #region 新增样式 测试打印

        private void btnAddPrintStyle_Click(object sender, EventArgs e)
        {
            // The style dialog is opened with the bool constructor. The style lists are rebound
            // through BindPrintStyle only when the dialog reports isSuccess.
            FrmStyleSet frm = new FrmStyleSet(true);
            frm.ShowDialog();
            if (frm.isSuccess)
            {
                BindPrintStyle();
            }
        }

        /// <summary>
        /// 小票打印机测试打印
        /// </summary>
        private void btnPrintTest_Click(object sender, EventArgs e)
        {
            // Only driver and network modes pass on to validation. Serial and any other mode
            // return at once without a message.
            string _printType = Utils.ToStringEx(this.cmbPortType.SelectedItem);
            int print_line = Utils.ToIntEx(this.upLineCount.Value);
            string print_type;
            switch (_printType)
            {
                case "驱动":
                    print_type = "01";
                    string drvName = Utils.ToStringEx(this.cmbNames.SelectedItem);
                    if (string.IsNullOrWhiteSpace(drvName))
                    {
                        MessageBoxEx.Show(this, "请先选择打印机！");
                        cmbNames.Focus();
                        return;
                    }
                    break;
                case "网口":
                    print_type = "02";
                    // The address counts as missing when it is blank or still shows the
                    // placeholder text.
                    bool checkIP = string.IsNullOrWhiteSpace(cmbNames.Text) ? true : cmbNames.Text == "请输入IP地址";
                    if (checkIP)
                    {
                        MessageBoxEx.Show(this, "打印机IP地址不能为空！");
                        cmbNames.Focus();
                        return;
                    }
                    break;
                default:
                    return;
            }

            string print_name = this.cmbNames.Text.Trim();//IP端口
            string print_model = Utils.ToStringEx(this.cmbPrintModel.SelectedItem);//型号
            string cut_cmd = this.txtCutPaper.Text.Trim();//切刀指令
        }

        private void pnlTop_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// 打印客户结账存账单设置
        /// </summary>
        private void btnBillOfAccounts_Click(object sender, EventArgs e)
        {
            // Opens FrmPosStyleSet modally and reads nothing back from it.
            FrmPosStyleSet frm = new FrmPosStyleSet();
            frm.ShowDialog();
        }

        private void btnHandover_Click(object sender, EventArgs e)
        {
        }

        #endregion 新增样式 测试打印

        #region 备餐

        private void cbxPrepareMealPrint_CheckedChanged(object sender, EventArgs e)
        {
            // The prepare-meal panel follows the same enable rule as the sheet checkboxes above.
            if (cbxPrepareMealPrint.Checked)
            {
                pnlPrepareMealStyle.Enabled = true;
            }
            else
            {
                pnlPrepareMealStyle.Enabled = false;
            }
        }

        #endregion 备餐

        #region 转菜

        private void btnTranItemStyle_Click(object sender, EventArgs e)
        {
            // GetSheetTypes reads this same combo for PrintType.TranItemJoke, and the Tag of
            // cbxtranitemPrint supplies the type code.
            string print_no = Utils.ToStringEx(cmbTranItemStyle.SelectedValue);
            string print_type = Utils.ToStringEx(cbxtranitemPrint.Tag);
            ShowStyleSet(print_no, print_type);
        }

        private void cbxtranitem_CheckedChanged(object sender, EventArgs e)
        {
            // pnlTranItem is enabled only while cbxtranitemPrint is checked.
            if (cbxtranitemPrint.Checked)
            {
                pnlTranItem.Enabled = true;
            }
            else
            {
                pnlTranItem.Enabled = false;
            }
        }

        #endregion

        /// <summary>
        /// The designer's components container is disposed only when disposing is true, and then
        /// the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
