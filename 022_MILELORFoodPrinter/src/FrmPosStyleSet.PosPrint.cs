/*
 * Builds receipt layouts from the style form, imports a style from XML, deletes a saved style, and
 * moves the kitchen-ticket styles between the local store and the server. GetPosPrint reads the
 * form's checkboxes, combo boxes and text boxes into one PosPrinter whose detail rows follow a
 * fixed order. The delete handler works only on the template held in printInfo, and only after the
 * server delete succeeds does it remove the local XML and reset the form. ThreadUpload and
 * ThreadDownload share one pattern: a watcher thread and a worker thread coordinate through the
 * finish, startTime and frmWait fields, while the UI thread sits in frmWait.ShowDialog. A download
 * overwrites the print_text of local styles whose style code matches what the server returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Printer.BLL;
using MILELOR.Food.Printer.Device;
using MILELOR.Utility;
using System.Diagnostics;
using System.Threading;

namespace MILELOR.Food.Printer
{
    public partial class FrmPosStyleSet : FrmBase
    {
        #region 06121新增方法
        /// <summary>
        /// Turns the current form state into a PosPrinter. The row list has a fixed order: header
        /// rows, order info, food detail rows, then totals. Each row takes its font from the combo
        /// box of its section. cmbDetail covers every food row and cmbBottom covers every total
        /// row, so changing one section font changes all the rows in that section.
        /// </summary>
        private PosPrinter GetPosPrint()
        {
            PosPrinter posPrint = new PosPrinter();

            // printType holds the selected sheet type's text. The same text is compared with "结账单"
            // further down to decide whether the extra rows are included.
            posPrint.printType = cmbSheetType.SelectedItem.ToStringEx();

            // The width is fixed at 42 no matter what the form shows, so every layout built here
            // uses that one value.
            posPrint.printSize = 42;

            // Rows are appended in the order they should appear. Moving a block of Add calls
            // changes the row order that any consumer of printDetails sees.
            posPrint.printDetails = new List<PosPrintDetail>();

            PosPrintDetail pd = null;

            pd = new PosPrintDetail();
            pd.fontSize = cmbTitleName.Text;
            pd.isPrint = cbxTitle.Checked;
            pd.PrintTag = "Title";
            pd.PrintName = txtTitleName.Text;

            // round is -1 on the text-only rows. On quantity and money rows it comes from
            // GetRound, which reads the matching precision combo box.
            pd.round = -1;
            pd.alignment = Alignment.Center;
            pd.lineFeed = true;
            posPrint.printDetails.Add(pd);

            // The two DYBT rows set PrintName to an empty string, so only their tag, font and
            // print flag are carried.
            pd = new PosPrintDetail();
            pd.fontSize = comboBox1.Text;
            pd.isPrint = checkBox1.Checked;
            pd.PrintTag = "DYBT1";
            pd.PrintName = "";

            pd.round = -1;
            pd.alignment = Alignment.left;
            pd.lineFeed = true;
            posPrint.printDetails.Add(pd);

            pd = new PosPrintDetail();
            pd.fontSize = comboBox2.Text;
            pd.isPrint = checkBox2.Checked;
            pd.PrintTag = "DYBT2";
            pd.PrintName = "";
            pd.round = -1;
            pd.alignment = Alignment.left;
            pd.lineFeed = true;
            posPrint.printDetails.Add(pd);

            pd = new PosPrintDetail();
            pd.fontSize = cmbWorkNumber.Text;
            pd.isPrint = cbxWorkNumber.Checked;
            pd.PrintTag = "WorkNumber";
            pd.PrintName = txtWorkNumber.Text;
            pd.round = -1;
            pd.alignment = Alignment.left;
            // WorkNumber has lineFeed false and the next row, MachineNumber, has true. Sect and
            // Desk follow the same false-then-true pattern below.
            pd.lineFeed = false;
            posPrint.printDetails.Add(pd);

            pd = new PosPrintDetail();
            pd.fontSize = cmbMachineNumber.Text;
            pd.isPrint = cbxMachineNumber.Checked;
            pd.PrintTag = "MachineNumber";
            pd.PrintName = txtMachineNumber.Text;
            pd.round = -1;
            pd.alignment = Alignment.left;
            pd.lineFeed = true;
            posPrint.printDetails.Add(pd);

            pd = new PosPrintDetail();
            pd.fontSize = cmbSect.Text;
            pd.isPrint = cbxSect.Checked;
            pd.PrintTag = "Sect";
            pd.PrintName = txtSect.Text;
            pd.round = -1;
            pd.alignment = Alignment.left;
            pd.lineFeed = false;
            posPrint.printDetails.Add(pd);

            pd = new PosPrintDetail();
            pd.fontSize = cmbDesk.Text;
            pd.isPrint = cbxDesk.Checked;
            pd.PrintTag = "Desk";
            pd.PrintName = txtDesk.Text;
            pd.round = -1;
            pd.alignment = Alignment.left;
            pd.lineFeed = true;
            posPrint.printDetails.Add(pd);

            pd = new PosPrintDetail();
            pd.fontSize = cmbSheet_no.Text;
            pd.isPrint = cbxSheet_no.Checked;
            pd.PrintTag = "Sheet_no";
            pd.PrintName = txtSheet_no.Text;
            pd.round = -1;
            pd.alignment = Alignment.left;
            pd.lineFeed = true;
            posPrint.printDetails.Add(pd);
            pd = new PosPrintDetail();
            pd.fontSize = cmbOrderTime.Text;
            pd.isPrint = cbxOrderTime.Checked;
            pd.PrintTag = "OrderTime";
            pd.PrintName = txtOrderTime.Text;
            pd.round = -1;
            pd.alignment = Alignment.left;
            pd.lineFeed = true;
            posPrint.printDetails.Add(pd);
            // The EndTime row exists only for the "结账单" sheet type. For any other type the list
            // skips straight from OrderTime to the order mark, so the row count depends on the
            // sheet type.
            if (cmbSheetType.Text == "结账单")
            {
                pd = new PosPrintDetail();
                pd.fontSize = cmbEndTime.Text;
                pd.isPrint = cbxEndTime.Checked;
                pd.PrintTag = "EndTime";
                pd.PrintName = txtEndTime.Text;
                pd.round = -1;
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);
            }
            pd = new PosPrintDetail();
            pd.fontSize = cmbRemark.Text;
            pd.isPrint = cbxOrderMark.Checked;
            pd.PrintTag = "ordermark";
            pd.PrintName = txtOrderMark.Text;
            pd.round = -1;
            pd.alignment = Alignment.left;
            pd.lineFeed = true;
            posPrint.printDetails.Add(pd);

            // All food detail rows share cmbDetail as their font. Only FoodName ends with lineFeed
            // true; the quantity and price rows after it have lineFeed false.
            pd = new PosPrintDetail();
            pd.fontSize = cmbDetail.Text;
            pd.isPrint = cbxFoodName.Checked;
            pd.PrintTag = "FoodName";
            pd.PrintName = txtFoodName.Text;
            pd.round = -1;
            pd.alignment = Alignment.left;
            pd.lineFeed = true;
            posPrint.printDetails.Add(pd);

            pd = new PosPrintDetail();
            pd.fontSize = cmbDetail.Text;
            pd.isPrint = cbxFoodNumber.Checked;
            pd.PrintTag = "FoodNumber";
            pd.PrintName = txtFoodNumber.Text;
            // Quantity takes its rounding from cmbQntyAmt. The price and fee rows take theirs from
            // cmbAmt, so quantities and amounts can round to different precisions.
            pd.round = GetRound(cmbQntyAmt);
            pd.alignment = Alignment.left;
            pd.lineFeed = false;
            posPrint.printDetails.Add(pd);

            pd = new PosPrintDetail();
            pd.fontSize = cmbDetail.Text;
            pd.isPrint = cbxMXOriginalPrice.Checked;
            pd.PrintTag = "MXOriginalPrice";
            pd.PrintName = txtMXOriginalPrice.Text;
            pd.round = GetRound(cmbAmt);
            pd.alignment = Alignment.left;
            pd.lineFeed = false;
            posPrint.printDetails.Add(pd);

            pd = new PosPrintDetail();
            pd.fontSize = cmbDetail.Text;
            pd.isPrint = cbxRealPrice.Checked;
            pd.PrintTag = "RealPrice";
            pd.PrintName = txtRealPrice.Text;
            pd.round = GetRound(cmbAmt);
            pd.alignment = Alignment.left;
            pd.lineFeed = false;
            posPrint.printDetails.Add(pd);

            pd = new PosPrintDetail();
            pd.fontSize = cmbDetail.Text;
            pd.isPrint = cbxSmallPlan.Checked;
            pd.PrintTag = "SmallPlan";
            pd.PrintName = txtSmallPlan.Text;
            pd.round = GetRound(cmbAmt);
            pd.alignment = Alignment.left;
            pd.lineFeed = false;
            posPrint.printDetails.Add(pd);


            // The Taste and ItemcsPrice rows set only font, print flag and tag. PrintName, round,
            // alignment and lineFeed stay at whatever defaults PosPrintDetail gives them.
            pd = new PosPrintDetail();
            pd.fontSize = cmbDetail.Text;
            pd.isPrint = cbxTaste.Checked;
            pd.PrintTag = "Taste";
            posPrint.printDetails.Add(pd);

            pd = new PosPrintDetail();
            pd.fontSize = cmbDetail.Text;
            pd.isPrint = cbxItemcsPrice.Checked;
            pd.PrintTag = "ItemcsPrice";
            posPrint.printDetails.Add(pd);
            // From this row on, every row uses the cmbBottom font. Number is the only text-only
            // row before the money rows, which all get round from cmbAmt.
            pd = new PosPrintDetail();
            pd.fontSize = cmbBottom.Text;
            pd.isPrint = cbxNumber.Checked;
            pd.PrintTag = "Number";
            pd.PrintName = txtNumber.Text;
            pd.round = -1;
            pd.alignment = Alignment.left;
            pd.lineFeed = true;
            posPrint.printDetails.Add(pd);

            pd = new PosPrintDetail();
            pd.fontSize = cmbBottom.Text;
            pd.isPrint = cbxServiceCharge.Checked;
            pd.PrintTag = "ServiceCharge";
            pd.PrintName = txtServiceCharge.Text;
            pd.round = GetRound(cmbAmt);
            pd.alignment = Alignment.left;
            pd.lineFeed = true;
            posPrint.printDetails.Add(pd);

            pd = new PosPrintDetail();
            pd.fontSize = cmbBottom.Text;
            pd.isPrint = cbxTeaPositionFee.Checked;
            pd.PrintTag = "TeaPositionFee";
            pd.PrintName = txtTeaPositionFee.Text;
            pd.round = GetRound(cmbAmt);
            pd.alignment = Alignment.left;
            pd.lineFeed = true;
            posPrint.printDetails.Add(pd);

            pd = new PosPrintDetail();
            pd.fontSize = cmbBottom.Text;
            pd.isPrint = cbxMinimumConsumption.Checked;
            pd.PrintTag = "MinimumConsumption";
            pd.PrintName = txtMinimumConsumption.Text;
            pd.round = GetRound(cmbAmt);
            pd.alignment = Alignment.left;
            pd.lineFeed = true;
            posPrint.printDetails.Add(pd);


            pd = new PosPrintDetail();
            pd.fontSize = cmbBottom.Text;
            pd.isPrint = cbxOverMoneyAmt.Checked;
            pd.PrintTag = "OverMoneyAmt";
            pd.PrintName = txtOverMoneyAmt.Text;
            pd.round = GetRound(cmbAmt);
            pd.alignment = Alignment.left;
            pd.lineFeed = true;
            posPrint.printDetails.Add(pd);

            pd = new PosPrintDetail();
            pd.fontSize = cmbBottom.Text;
            pd.isPrint = cbxOriginalPrice.Checked;
            pd.PrintTag = "OriginalPrice";
            pd.PrintName = txtOriginalPrice.Text;
            pd.round = GetRound(cmbAmt);
            pd.alignment = Alignment.left;
            pd.lineFeed = true;
            posPrint.printDetails.Add(pd);

            pd = new PosPrintDetail();
            pd.fontSize = cmbBottom.Text;
            pd.isPrint = cbxDiscount.Checked;
            pd.PrintTag = "Discount";
            pd.PrintName = txtDiscount.Text;
            pd.round = GetRound(cmbAmt);
            pd.alignment = Alignment.left;
            pd.lineFeed = true;
            posPrint.printDetails.Add(pd);

            pd = new PosPrintDetail();
            pd.fontSize = cmbBottom.Text;
            pd.isPrint = cbxWholeDis.Checked;
            pd.PrintTag = "WholeDiscount";
            pd.PrintName = txtWholeDiscount.Text;
            pd.round = GetRound(cmbAmt);
            pd.alignment = Alignment.left;
            pd.lineFeed = true;
            posPrint.printDetails.Add(pd);

            pd = new PosPrintDetail();
            pd.fontSize = cmbBottom.Text;
            pd.isPrint = cbxReceivable.Checked;
            pd.PrintTag = "Receivable";
            pd.PrintName = txtReceivable.Text;
            pd.round = GetRound(cmbAmt);
            pd.alignment = Alignment.left;
            pd.lineFeed = true;
            posPrint.printDetails.Add(pd);
            // This second "结账单" block adds the payment, change, member, integral, balance,
            // checkout-person, cbx1 to cbx6 and phone rows. Other sheet types end their list at
            // Receivable.
            if (cmbSheetType.Text == "结账单")
            {

                pd = new PosPrintDetail();
                pd.fontSize = cmbBottom.Text;
                pd.isPrint = cbxPaymentMethod.Checked;
                pd.PrintTag = "PaymentMethod";
                pd.PrintName = txtPaymentMethod.Text;
                pd.round = -1;
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);

                pd = new PosPrintDetail();
                pd.fontSize = cmbBottom.Text;
                pd.isPrint = cbxGiveChange.Checked;
                pd.PrintTag = "GiveChange";
                pd.PrintName = txtGiveChange.Text;
                pd.round = GetRound(cmbAmt);
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);

                pd = new PosPrintDetail();
                pd.fontSize = cmbBottom.Text;
                pd.isPrint = cbxNetReceipts.Checked;
                pd.PrintTag = "NetReceipts";
                pd.PrintName = txtNetReceipts.Text;
                pd.round = GetRound(cmbAmt);
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);

                pd = new PosPrintDetail();
                pd.fontSize = cmbBottom.Text;
                pd.isPrint = cbxMemberCard.Checked;
                pd.PrintTag = "MemberCard";
                pd.PrintName = txtMemberCard.Text;
                pd.round = -1;
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);

                pd = new PosPrintDetail();
                pd.fontSize = cmbBottom.Text;
                pd.isPrint = cbxMemberName.Checked;
                pd.PrintTag = "MemberName";
                pd.PrintName = txtMemberName.Text;
                pd.round = -1;
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);

                pd = new PosPrintDetail();
                pd.fontSize = cmbBottom.Text;
                pd.isPrint = cbxMemberAddress.Checked;
                pd.PrintTag = "MemberAddress";
                pd.PrintName = txtMemberAddress.Text;
                pd.round = -1;
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);

                pd = new PosPrintDetail();
                pd.fontSize = cmbBottom.Text;
                pd.isPrint = cbxAddIntegral.Checked;
                pd.PrintTag = "AddIntegral";
                pd.PrintName = txtAddIntegral.Text;
                pd.round = -1;
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);

                pd = new PosPrintDetail();
                pd.fontSize = cmbBottom.Text;
                pd.isPrint = cbxReduceIntegral.Checked;
                pd.PrintTag = "ReduceIntegral";
                pd.PrintName = txtReduceIntegral.Text;
                pd.round = -1;
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);

                pd = new PosPrintDetail();
                pd.fontSize = cmbBottom.Text;
                pd.isPrint = cbxTotalConsumption.Checked;
                pd.PrintTag = "TotalConsumption";
                pd.PrintName = txtTotalConsumption.Text;
                pd.round = -1;
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);

                pd = new PosPrintDetail();
                pd.fontSize = cmbBottom.Text;
                pd.isPrint = cbxTotalIntegral.Checked;
                pd.PrintTag = "TotalIntegral";
                pd.PrintName = txtTotalIntegral.Text;
                pd.round = -1;
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);

                pd = new PosPrintDetail();
                pd.fontSize = cmbBottom.Text;
                pd.isPrint = cbxBalance.Checked;
                pd.PrintTag = "Balance";
                pd.PrintName = txtBalance.Text;
                pd.round = -1;
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);

                pd = new PosPrintDetail();
                pd.fontSize = cmbBottom.Text;
                pd.isPrint = cbxCheckoutPerson.Checked;
                pd.PrintTag = "CheckoutPerson";
                pd.PrintName = txtCheckoutPerson.Text;
                pd.round = -1;
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);

                // The cbx1 to cbx6 rows have no PrintName, so each row carries only its tag and
                // checkbox state.
                pd = new PosPrintDetail();
                pd.fontSize = cmbBottom.Text;
                pd.isPrint = cbx1.Checked;
                pd.PrintTag = "cbx1";
                pd.round = -1;
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);

                pd = new PosPrintDetail();
                pd.fontSize = cmbBottom.Text;
                pd.isPrint = cbx2.Checked;
                pd.PrintTag = "cbx2";
                pd.round = -1;
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);

                pd = new PosPrintDetail();
                pd.fontSize = cmbBottom.Text;
                pd.isPrint = cbx3.Checked;
                pd.PrintTag = "cbx3";
                pd.round = -1;
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);

                pd = new PosPrintDetail();
                pd.fontSize = cmbBottom.Text;
                pd.isPrint = cbx4.Checked;
                pd.PrintTag = "cbx4";
                pd.round = -1;
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);

                pd = new PosPrintDetail();
                pd.fontSize = cmbBottom.Text;
                pd.isPrint = cbx5.Checked;
                pd.PrintTag = "cbx5";
                pd.round = -1;
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);

                pd = new PosPrintDetail();
                pd.fontSize = cmbBottom.Text;
                pd.isPrint = cbx6.Checked;
                pd.PrintTag = "cbx6";
                pd.round = -1;
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);

                pd = new PosPrintDetail();
                pd.fontSize = cmbBottom.Text;
                pd.isPrint = cbxPhone.Checked;
                pd.PrintTag = "Phone";
                pd.PrintName = txtPhone.Text;
                pd.round = -1;
                pd.alignment = Alignment.left;
                pd.lineFeed = true;
                posPrint.printDetails.Add(pd);
            }
            // The caller gets a new PosPrinter on every call. Nothing on the form is changed while
            // building it.
            return posPrint;
        }
        #endregion

        /// <summary>
        /// Loads a style XML chosen by the user and applies it through LoadXml. A missing file,
        /// unparseable XML and an empty document all reach the same failure message.
        /// </summary>
        private void btnInport_Click(object sender, EventArgs e)
        {
            // The dialog's file name is preset before it opens.
            openFileDia.FileName = ".xml";
            if (openFileDia.ShowDialog() == DialogResult.OK)
            {
                string FilePath = openFileDia.FileName;
                // The sheetstyle folder is found next to the running executable, by cutting the
                // main module's path at its last backslash.
                string strPath = Process.GetCurrentProcess().MainModule.FileName;
                strPath = strPath.Substring(0, strPath.LastIndexOf("\\")) + "\\sheetstyle";
                strPath = Path.Combine(strPath, FilePath);
                XmlDocument objDoc = new XmlDocument();
                // Setting XmlResolver to null stops the document from resolving external resources
                // such as DTDs or entities while it loads.
                objDoc.XmlResolver = null;
                // isRefresh is held false while the document is read and applied. It is set back
                // to true on both the success and the failure branch, so it is never left false
                // after a load attempt.
                isRefresh = false;
                if (File.Exists(strPath))
                {
                    try
                    {
                        // A load that throws XmlException is replaced with an empty document. Its
                        // InnerXml is then empty, which sends control to the failure message
                        // instead of to LoadXml.
                        objDoc.Load(strPath);
                    }
                    catch (XmlException)
                    {
                        objDoc = new XmlDocument();
                    }
                }
                // When the file does not exist, objDoc is still the fresh empty document, so this
                // test also covers the missing-file case.
                if (objDoc != null && objDoc.InnerXml != "")
                {
                    LoadXml(objDoc);
                    isRefresh = true;
                    // The preview panel is repainted only after LoadXml has applied the new
                    // settings and isRefresh is true again.
                    pnlShow.Refresh();
                }
                else
                {
                    isRefresh = true;
                    MessageBoxEx.Show("引用格式失败，请检查格式是否正确");
                }
            }
        }

        /// <summary>
        /// Deletes the style held in printInfo after the user confirms. Only templates whose number
        /// is above the default threshold can be deleted, and the server is asked to delete before
        /// any local file is touched.
        /// </summary>
        private void btnDle_Click(object sender, EventArgs e)
        {
            // A null printInfo or a blank print_no means nothing is selected, and the user is
            // asked to select first.
            if (printInfo != null && !string.IsNullOrWhiteSpace(printInfo.print_no))
            {
                if (MessageBoxEx.ShowQuestion(string.Format("是否确定删除'{0}'打印格式？",
                    printInfo.print_name)) == DialogResult.OK)
                {
                    try
                    {
                        BizCookroomManage bcm = new BizCookroomManage();
                        BizResult bResult = new BizResult();
                        // print_no is parsed as an integer and compared with the value from
                        // IsDefaultPaint. Numbers equal to or below that value count as default
                        // templates and are refused. A non-numeric print_no throws here, and the
                        // catch below reports it as a failed delete.
                        if (Convert.ToInt32(printInfo.print_no) > BizCookroomManage.IsDefaultPaint())
                        {
                            // The local file name is rebuilt from the selected template as
                            // name_size_lines.xml, as the save names it, so a 58mm template named
                            // A with 3 lines maps to "A_58_3.xml", whatever the form fields show.
                            string str = printInfo.print_name.ToStringEx().Trim() + "_" + printInfo.print_type.ToStringEx() + "_" + Utils.ToStringEx(printInfo.print_len) + ".xml";
                            string strPath = Process.GetCurrentProcess().MainModule.FileName;
                            strPath = strPath.Substring(0, strPath.LastIndexOf("\\")) + "\\sheetstyle";
                            strPath = Path.Combine(strPath, str);
                            // DlePrintStyle's BizResult decides everything after it. On failure,
                            // its errMsg is added to the message and both the local file and the
                            // form stay as they were.
                            bResult = bcm.DlePrintStyle(printInfo);

                            string strErrorCodes = "删除失败!";
                            if (bResult.bResult == true)
                            {
                                if (File.Exists(strPath))
                                {
                                    // The local XML is deleted only after the server delete
                                    // succeeds.
                                    File.Delete(strPath);
                                }
                                strErrorCodes = "删除成功";
                                // The style list is rebound first so the deleted entry disappears.
                                // btnNew_Click then resets the editor, so printInfo no longer
                                // points at the removed template.
                                BindPrintStyle();
                                btnNew_Click(sender, e);
                            }
                            else
                            {
                                strErrorCodes = "删除失败,错误原因：" + bResult.errMsg;
                            }
                            MessageBoxEx.Show ( this, strErrorCodes);

                        }
                        else
                        {
                            MessageBoxEx.Show("不可以删除默认打印模板！");
                        }
                    }
                    catch (Exception exp)
                    {
                        // Any exception, including the print_no parse, is logged and then shown
                        // with its message. The local file is deleted only inside the success
                        // branch, so an exception thrown by DlePrintStyle leaves the file in
                        // place.
                        Log.WriteLog(GetType(), exp);
                        MessageBoxEx.Show("删除失败,错误原因：" + exp.Message);
                    }
                }
            }
            else
            {
                MessageBoxEx.Show("请先选中，再进行删除！");
            }
        }

        /// <summary>
        /// 上传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butUpload_Click(object sender, EventArgs e)
        {
            // The upload runs without a confirmation prompt. The download asks for confirmation
            // first.
            ThreadUpload();
        }
        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butDownload_Click(object sender, EventArgs e)
        {
            // Downloading replaces local kitchen-ticket styles, so the user must confirm with OK.
            // Any other answer returns before any thread starts.
            if (MessageBoxEx.ShowQuestion("是否确认下载？\n下载成功后将会自动替换本地配置厨打小票格式！") != DialogResult.OK)
            {
                return;
            }

            ThreadDownload();
        }

        #region 线程
        /// <summary>
        /// Uploads the local styles with codes "14" and "24" to the server config. A background
        /// worker does the work, a background watcher handles the timeout, and the UI thread blocks
        /// in the wait dialog until one of them closes it.
        /// </summary>
        private void ThreadUpload()
        {
            try
            {
                Thread threadQuery = null;
                // finish is shared by the watcher and the worker. It must be reset before the
                // watcher starts, or a value left true by an earlier run would make the watcher
                // close the dialog at once.
                finish = false;
                // The watcher polls finish about once a second. When the worker sets finish, the
                // watcher closes the wait form and exits. When the elapsed check fires first, it
                // warns the user and ends the worker.
                Thread thrdTimeOut = new Thread(new ThreadStart(delegate()
                {
                    //计算开始时间
                    startTime = DateTime.Now;
                    // startTime is a shared field set by the watcher itself, so the elapsed time
                    // is measured from when this thread begins to run.
                    while (true)
                    {
                        if (finish)//查询结果返回完成
                        {
                            CloseWait(frmWait);
                            return;
                        }
                        else if ((DateTime.Now - startTime).Seconds > 15)//如果查超过15秒，提示查询超时
                        {
                            try
                            {
                                // Invoke runs the timeout handling on the UI thread. There the
                                // message box is shown over the form, the worker is aborted and
                                // the wait form is closed. Any exception from Invoke is swallowed
                                // and the watcher still returns.
                                Invoke(new ThreadStart(delegate()
                                {
                                    MessageBoxEx.Show(this, "联网超时,请检查网络状况。");
                                    if (threadQuery != null)
                                    {
                                        try
                                        {
                                            // An abort that fails, for example because the worker
                                            // has already finished, is ignored so the timeout path
                                            // can still set finish and close the wait form.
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
                        // Sleeping one second between checks is what sets how often finish and the
                        // elapsed time are looked at.
                        Thread.Sleep(1000);
                    }
                }));
                // Both threads are background threads, so neither keeps the process alive if the
                // form's application exits.
                thrdTimeOut.IsBackground = true;
                thrdTimeOut.Start();
                //显示等待窗口
                frmWait = new FrmWait("");
                // The worker loads the styles, uploads each matching one and reports the result.
                // Its finally block sets finish and closes the wait form, so the dialog is
                // released even after an exception or the early return.
                threadQuery = new Thread(new ThreadStart(delegate()
                {
                    try
                    {
                        try
                        {
                            bool isSUCC = true;
                            List<string> list = new List<string>();
                            MILELOR.Food.Model.PrintModel.bi_printinfoParam bll = new bi_printinfoParam();
                            bll.softid = SysParam.softId;
                            // Styles are queried for the current SysParam.softId, then cut down to
                            // those with print_style "14" or "24". All other style codes are never
                            // uploaded.
                            List<bi_printinfoParam> lstParam = BizCookroomManage.SelectPrintStyle(bll);
                            if (lstParam != null && lstParam.Count > 0)
                            {
                                lstParam = lstParam.FindAll(x => x.print_style == "14" || x.print_style == "24");
                            }
                            if (lstParam == null || lstParam.Count <= 0)
                            {
                                // When there is no matching style, the worker returns without a
                                // message. The finally block still ends the wait.
                                return;
                            }
                            foreach (var item in lstParam)
                            {
                                // Each style becomes a sys_config whose type is the style code and
                                // whose content is the stored print_text. jh_no is always "-1",
                                // the same value the download sends, so both directions target the
                                // same config entries.
                                Model.LocalConfig.sys_config obj = new Model.LocalConfig.sys_config();
                                obj.type = item.print_style;
                                obj.jh_no = "-1";
                                obj.content = item.print_text;
                                BizResult result = bizconfig.Upload(obj);
                                if (!result.bResult)
                                {
                                    isSUCC = false;
                                    list.Add(item.print_name);
                                }
                            }
                            // A failed upload does not stop the loop. Every style is tried, and
                            // the names of those whose Upload returned bResult false are gathered
                            // into one message.
                            if (!isSUCC || list.Count > 0)
                            {
                                string strName = "";
                                foreach (var item in list)
                                {
                                    // Each failed name is followed by "\n\r", so two failures
                                    // named A and B give "A\n\rB\n\r" under the header line.
                                    strName += item + "\n\r";
                                }
                                MessageBoxEx.Show("以下小票格式上传失败：\n" + strName);
                            }
                            else
                            {
                                MessageBoxEx.Show("上传小票格式成功");
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBoxEx.Show("本地配置小票格式上传失败，失败原因：" + ex.Message);
                        }
                    }
                    finally
                    {
                        finish = true;
                        CloseWait(frmWait);
                    }
                }));
                threadQuery.IsBackground = true;
                threadQuery.Start();
                // ShowDialog blocks the UI thread here until CloseWait closes frmWait, whether
                // from the worker's finally block or from the watcher.
                frmWait.ShowDialog();
            }
            catch (Exception ex)
            {
                // Only exceptions from setting up the threads or the dialog reach this catch.
                // Errors inside the worker are shown to the user by the worker.
                Log.WriteLog(GetType(), ex);
            }
        }
        /// <summary>
        /// Downloads the config entries for jh_no "-1" and copies the content of entries with type
        /// "14" or "24" into the local print style with the same print_style code. It uses the same
        /// watcher, worker and wait-dialog pattern as ThreadUpload.
        /// </summary>
        private void ThreadDownload()
        {
            try
            {
                Thread threadQuery = null;
                finish = false;
                // This watcher follows the same rules as the upload watcher. It shares finish,
                // startTime and frmWait, so only one upload or download can use these fields at a
                // time.
                Thread thrdTimeOut = new Thread(new ThreadStart(delegate()
                {
                    //计算开始时间
                    startTime = DateTime.Now;
                    while (true)
                    {
                        if (finish)//查询结果返回完成
                        {
                            CloseWait(frmWait);
                            return;
                        }
                        else if ((DateTime.Now - startTime).Seconds > 15)//如果查超过15秒，提示查询超时
                        {
                            try
                            {
                                Invoke(new ThreadStart(delegate()
                                {
                                    MessageBoxEx.Show(this, "联网超时,请检查网络状况。");
                                    if (threadQuery != null)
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
                        Thread.Sleep(1000);
                    }
                }));
                thrdTimeOut.IsBackground = true;
                thrdTimeOut.Start();
                //显示等待窗口
                frmWait = new FrmWait("");
                threadQuery = new Thread(new ThreadStart(delegate()
                {
                    try
                    {
                        bool isSUCC = true;
                        List<string> list = new List<string>();
                        Model.LocalConfig.sys_config obj = new Model.LocalConfig.sys_config();
                        obj.jh_no = "-1";
                        // The request carries only jh_no "-1". The server's reply decides which
                        // style codes come back.
                        PageQueryResult<Model.LocalConfig.sys_config> result = bizconfig.Download(obj);
                        if (result != null && result.bResult && result.LstResult != null && result.LstResult.Count > 0)
                        {
                            MILELOR.Food.Model.PrintModel.bi_printinfoParam bllPrint = new bi_printinfoParam();
                            bllPrint.softid = SysParam.softId;
                            // The local styles are loaded once before the loop, and each
                            // downloaded entry is matched against this same list by its type code.
                            List<bi_printinfoParam> lstParam = BizCookroomManage.SelectPrintStyle(bllPrint);
                            foreach (var item in result.LstResult)
                            {
                                // Entries of type "01" are skipped outright. Any type other than
                                // "01", "14" or "24" falls through both branches and is ignored as
                                // well.
                                if (item.type == "01")
                                {
                                    continue;
                                }
                                else if (item.type == "14" || item.type == "24")
                                {
                                    // info starts as a new object and is replaced by the first
                                    // local style whose print_style equals the entry's type. Only
                                    // a style with a non-empty print_text is overwritten and
                                    // saved.
                                    bi_printinfoParam info = new bi_printinfoParam();
                                    if (lstParam != null && lstParam.Count > 0)
                                        info = lstParam.Find(x => x.print_style == item.type);
                                    if (info != null && info.print_text.Length > 0)
                                    {
                                        // The downloaded content replaces print_text on the
                                        // matched local style, and SavePrintStyle then writes the
                                        // whole style back.
                                        info.print_text = item.content;
                                        BizResult bizResult = new BizResult();
                                        // Each save that fails adds the style's print_name to the
                                        // list. The loop still goes on to the remaining entries.
                                        bizResult = bizCookroom.SavePrintStyle(info);
                                        if (!bizResult.bResult)
                                        {
                                            isSUCC = false;
                                            list.Add(info.print_name);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A null reply, a false bResult or an empty list each end the worker
                            // with this message. The finally block still sets finish and closes
                            // the wait form.
                            MessageBoxEx.Show("下载小票格式失败");
                            return;
                        }
                        // When the server returns nothing or bResult is false, no style is
                        // touched and a failure is reported above.
                        if (!isSUCC || list.Count > 0)
                        {
                            string strName = "";
                            foreach (var item in list)
                            {
                                strName += item + "\n\r";
                            }
                            MessageBoxEx.Show("以下小票格式下载失败：\n" + strName);
                        }
                        else
                        {
                            MessageBoxEx.Show("下载小票格式成功");
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(GetType(), "下载小票格式异常：" + ex);
                        MessageBoxEx.Show("下载小票格式失败，失败原因：" + ex.Message);
                    }
                    finally
                    {
                        // Setting finish here tells the watcher to stop. Closing the wait form
                        // lets the ShowDialog call below return on the UI thread.
                        finish = true;
                        CloseWait(frmWait);
                    }
                }));
                threadQuery.IsBackground = true;
                threadQuery.Start();
                // The UI thread stays in the modal wait dialog until the worker's finally block or
                // the watcher closes it.
                frmWait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "下载小票格式异常：" + ex);
            }
        }
        #endregion
    }
}
