/*
 * Handles several steps of the snack-counter sale form: spreading voucher amounts over the amount
 * still owed, setting up and reading an RFID card reader to add dishes, search-mode switching,
 * screen locking and disposal. The two voucher methods merge new voucher entries into the form's
 * voucher dictionaries. They then recompute GiftPay and dPayAmt from scratch and push the result
 * to the labels, the customer display and any subscribed refresh delegate. ReadRfidCardToSale
 * loads the item list on demand and decodes each card segment into an item id and quantity. It
 * then hands each usable item to uCtrlSale_EventItemInfoResult. InitMachine must succeed before
 * card reads can work, since it sets up the reader connection that BWTryReadRFTag uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MILELOR.Utility;
using System.Xml;


namespace MILELOR.Food.POS
{
    public partial class FrmMainSnack : Form
    {
        #region 传送函数
        /// <summary>
        /// 获取dicGiftVoucherPay
        /// </summary>
        private void GetdicGiftVoucherPay(Dictionary<string, decimal> dic, Dictionary<string, decimal> dicNoNum, Dictionary<string, decimal> zdstamp,bool find=true)
        {
            try
            {
                if (dic.Count > 0)
                {
                    foreach (KeyValuePair<string, decimal> pair in dic)
                    {
                        if (dicGiftVoucherPay.ContainsKey(pair.Key))
                        {

                        }
                        else
                        {
                            dicGiftVoucherPay.Add(pair.Key, pair.Value);
                        }
                    }
                }
                else
                {
                    dicGiftVoucherPay.Clear();
                }

                if (dicNoNum.Count > 0)
                {
                    foreach (KeyValuePair<string, decimal> pair in dicNoNum)
                    {
                        if (dicGiftVoucherPayNoNum.ContainsKey(pair.Key))
                        {

                        }
                        else
                        {
                            dicGiftVoucherPayNoNum.Add(pair.Key, pair.Value);
                        }
                    }
                }
                else
                    dicGiftVoucherPayNoNum.Clear();
                if (zdstamp?.Count > 0)
                {
                    foreach (KeyValuePair<string, decimal> pair in zdstamp)
                    {
                        if (dicZDStampVoucherPay.ContainsKey(pair.Key))
                        {

                        }
                        else
                        {
                            dicZDStampVoucherPay.Add(pair.Key, pair.Value);
                        }
                    }
                }

                // GiftPay holds what the vouchers covered on the previous pass, so it is added
                // back to dPayAmt before the recount; without this, repeated calls would subtract
                // the same vouchers again.
                dPayAmt+= GiftPay;
                GiftPay = 0;               
                // Vouchers are applied in dictionary order until the amount owed reaches zero.
                // Example: 100 owed with vouchers 30 then 80 gives GiftPay 30 and dPayAmt 70, then
                // 70 - 80 <= 0 so GiftPay becomes 100 and dPayAmt 0. Any later voucher adds
                // nothing, so GiftPay never exceeds the amount owed.
                foreach (KeyValuePair<string, decimal> pair in dicGiftVoucherPay)
                {
                    if (dPayAmt - pair.Value <= 0)
                    {                        
                        GiftPay += dPayAmt;
                        dPayAmt = 0;

                    }
                    else
                    {
                        GiftPay += pair.Value;
                        dPayAmt -= pair.Value;
                    }
                }
                // No-number vouchers and then stamp vouchers keep reducing the same remaining
                // dPayAmt, so their share depends on what the earlier dictionaries left.
                foreach (KeyValuePair<string, decimal> pair in dicGiftVoucherPayNoNum)
                {
                    if (dPayAmt - pair.Value <= 0)
                    {

                        GiftPay += dPayAmt;
                        dPayAmt = 0;


                    }
                    else
                    {
                        GiftPay += pair.Value;
                        dPayAmt -= pair.Value;
                    }
                }
                foreach (KeyValuePair<string, decimal> pair in dicZDStampVoucherPay)
                {
                    if (dPayAmt - pair.Value <= 0)
                    {

                        GiftPay += dPayAmt;
                        dPayAmt = 0;


                    }
                    else
                    {
                        GiftPay += pair.Value;
                        dPayAmt -= pair.Value;
                    }
                }
                // The voucher label shows GiftPay plus spec_amtfree together, so it includes the
                // promotion-free amount as well as the voucher cover.
                lblQTAmt.Text = "券/促：" + (GiftPay + spec_amtfree).ToStringEx();
                
                if (find)
                {
                    // The customer display is skipped when no device is selected or the setting is
                    // "none", compared case-insensitively after trimming.
                    string ShowSet = string.IsNullOrEmpty(PosConfig.PosInstance.MoneyBox.SeledShowDevice) ? "" : PosConfig.PosInstance.MoneyBox.SeledShowDevice;
                    if (ShowSet.Trim() != "" && ShowSet.ToLower().Trim() != "none")
                    {
                        display_info dis = new display_info();
                        dis.disCmd = DisCmd.ShowText;
                        // The display gets only the remaining dPayAmt, while lblPayAmt below also
                        // adds depditAmt, so the two can show different totals.
                        dis.disText = new string[] { dPayAmt.ToString("0.00") };
                        POS.Device.Display.SendDis(dis);
                    }
                }
                lblPayAmt.Text = (dPayAmt + depditAmt).ToString("0.00");
                // The refresh delegate is only called when something has subscribed to it. It
                // receives a fresh pos_master carrying just the sheet number and a fixed dr_name,
                // plus the pay label text.
                if (MILELOR.Food.Model.Static.StaticDelegate._StaRefreshDisplay != null)
                {
                    PosSaleParam _param = new PosSaleParam();
                    _param.master = new pos_master();
                    _param.master.sheet_no = this.lblSheetNo.Text;
                    _param.master.dr_name = "快餐";
                    MILELOR.Food.Model.Static.StaticDelegate._StaRefreshDisplay(_param, this.lblPayAmt.Text);
                }
            }
            catch (Exception exp)
            {
                // Any exception ends here with a message box. Dictionary and total changes made
                // before the failure stay in place.
                MessageBoxEx.Show("券计算错误： " + exp.Message);
            }
        }
        /// <summary>
        /// 获取dicGiftVoucherPay
        /// </summary>
        private void NoNumGetdicGiftVoucherPay(Dictionary<string, decimal> dicNoNum, bool find = true)
        {
            try
            {
              
               
                if (dicNoNum.Count > 0)
                {
                    foreach (KeyValuePair<string, decimal> pair in dicNoNum)
                    {
                        if (dicGiftVoucherPayNoNum.ContainsKey(pair.Key))
                        {

                        }
                        else
                        {
                            dicGiftVoucherPayNoNum.Add(pair.Key, pair.Value);
                        }
                    }
                }
                else
                    dicGiftVoucherPayNoNum.Clear();

                // Restores the previously covered amount before reallocating, for the same reason
                // as in GetdicGiftVoucherPay.
                dPayAmt += GiftPay;
                GiftPay = 0;
                // Worked example: 50 owed and one 20 entry gives GiftPay 20 and dPayAmt 30; a
                // single 60 entry gives GiftPay 50 and dPayAmt 0.
                foreach (KeyValuePair<string, decimal> pair in dicGiftVoucherPayNoNum)
                {
                    if (dPayAmt - pair.Value <= 0)
                    {

                        GiftPay += dPayAmt;
                        dPayAmt = 0;


                    }
                    else
                    {
                        GiftPay += pair.Value;
                        dPayAmt -= pair.Value;
                    }
                }
                lblQTAmt.Text = "券/促：" + (GiftPay + spec_amtfree).ToStringEx();

                if (find)
                {
                    string ShowSet = string.IsNullOrEmpty(MILELOR.Food.Model.PosConfig.PosInstance.MoneyBox.SeledShowDevice) ? "" : MILELOR.Food.Model.PosConfig.PosInstance.MoneyBox.SeledShowDevice;
                    if (ShowSet.Trim() != "" && ShowSet.ToLower().Trim() != "none")
                    {
                        MILELOR.Food.Model.display_info dis = new MILELOR.Food.Model.display_info();
                        dis.disCmd = MILELOR.Food.Model.DisCmd.ShowText;
                        dis.disText = new string[] { dPayAmt.ToString("0.00") };
                        MILELOR.Food.POS.Device.Display.SendDis(dis);
                    }
                }
                this.lblPayAmt.Text = (dPayAmt + depditAmt).ToString("0.00");
                if (MILELOR.Food.Model.Static.StaticDelegate._StaRefreshDisplay != null)
                {
                    MILELOR.Food.Model.PosSaleParam _param = new MILELOR.Food.Model.PosSaleParam();
                    _param.master = new MILELOR.Food.Model.pos_master();
                    _param.master.sheet_no = this.lblSheetNo.Text;
                    _param.master.dr_name = "快餐";
                    MILELOR.Food.Model.Static.StaticDelegate._StaRefreshDisplay(_param, this.lblPayAmt.Text);
                }
            }
            catch (Exception exp)
            {
                MessageBoxEx.Show("券计算错误： " + exp.Message);
            }
        }
        #endregion

        /// <summary>
        /// Needs the RFID COM port from the setup options. It runs the tag configuration step and
        /// then opens the connection on that port with fixed parameters. If the first connection
        /// fails, it disposes the reader once and repeats both steps a single time. No message
        /// appears when the dispose step or the retried configuration step fails.
        /// </summary>
        private void InitMachine(bool bMessage)
        {
            string szPort =Model.PosConfig.PosInstance.setupOpSet.RfidComPort;
            if (string.IsNullOrWhiteSpace(szPort))
            {
                MessageBoxEx.Show("确认串口是否已连接\n\n确认系统设置已选择串口 ");
            }
            else 
            {
                ReaderEditorResult cResult = new ReaderEditorResult();
                 // The configuration step must succeed before a connection is attempted; on
                 // failure its msg is shown and the method returns.
                 cResult = MILELOR.Food.POS.BLL.BWReaderEditor.BWInitRFIDTagConfig();
                if (cResult.bResult)
                {
                    cResult = MILELOR.Food.POS.BLL.BWReaderEditor.BWInitRFIDConn(2, "192.168.0.222", "9909", szPort, "38400", "8E1");
                    if (cResult.bResult)
                    {
                      
                        MessageBoxEx.Show("初始化参数连接成功 ");
                        return;
                        
                    }
                    else
                    {
                        ReaderEditorResult cResult_2 = new ReaderEditorResult();
                         // Releasing the reader first lets the second configuration and connection
                         // start from a fresh state.
                         cResult_2 =MILELOR.Food.POS.BLL.BWReaderEditor.BWDis_pose();
                        if (cResult_2.bResult)
                        {
                            
                            cResult = MILELOR.Food.POS.BLL.BWReaderEditor.BWInitRFIDTagConfig();
                            if (cResult.bResult)
                            {
                                cResult = MILELOR.Food.POS.BLL.BWReaderEditor.BWInitRFIDConn(2, "192.168.0.222", "9909", szPort, "38400", "8E1");
                                if (cResult.bResult)
                                    MessageBoxEx.Show("初始化参数连接成功 ");
                                else
                                    MessageBoxEx.Show("初始化采集连接参数错误： " + cResult.msg);
                                
                            }
                        }
                    }
                }
                else
                {
                    MessageBoxEx.Show("初始化采集配置参数错误： " + cResult.msg);
                    return ;
                }
               

            }

           
        }

        private void ReadRfidCardToSale()
        {

            // The full item list is fetched only when it is null or empty, and the result is
            // reused by later card reads.
            if (m_listAllitem == null || m_listAllitem.Count <= 0)
            {
                bi_itemParam param = new bi_itemParam();
                param.softid = SysParam.softId;
                m_listAllitem = this.bizItem.GetItemInfoList(param);
            }

            ReaderEditorResult cResult = new ReaderEditorResult();
            // On success msg holds the raw card data; on failure it holds the error text shown
            // below.
            cResult = BWReaderEditor.BWTryReadRFTag();
           
            if (cResult.bResult)
            {
                if (string.IsNullOrWhiteSpace(cResult.msg))
                {
                    MessageBoxEx.Show("读取卡片数据为空 \r\n  " );
                }
                else
                {
                    string qrCode = cResult.msg;
                    // Card data is a list of segments separated by '@'. Segments shorter than 8
                    // characters are skipped.
                    string[] strArry = qrCode.Split('@');
                    if (strArry != null && strArry.Length > 0)
                    {
                        List<bi_itemParam> cItemDeftList = new List<bi_itemParam>();

                        for (int i = 0; i < strArry.Length; i++)
                        {
                            if (strArry[i].Length < 8)
                                continue;
                            // Only the last 8 characters are used: the first 6 are the dish id and
                            // the last 2 the quantity. Example: "AB00012305" gives "00012305",
                            // item id 123 and quantity 5. Non-digit characters make
                            // Convert.ToInt32 throw, and nothing in this method catches it.
                            string item_code = strArry[i].Substring(strArry[i].Length - 8, 8);
                            string item_quality = item_code.Substring(item_code.Length - 2, 2);  // 库存
                            string item_id = item_code.Substring(0, 6);  //菜品编码


                            int Itemid = Convert.ToInt32(item_id);
                            if (m_listAllitem != null && m_listAllitem.Count > 0)
                            {
                                // Ids not in the item list are skipped without any message.
                                MILELOR.Food.Model.bi_itemParam item = m_listAllitem.Find(x => x.item_id == Itemid);
                                if (item != null && item.item_id > 0)
                                {
                                    // Items with status "00" are not sold. They are collected and
                                    // listed together in one message after all segments are
                                    // processed.
                                    if (item.item_status == "00")
                                    {
                                        cItemDeftList.Add(item);
                                        continue;
                                    }

                                    // The quantity is written onto the shared item object in
                                    // m_listAllitem, so the cached entry keeps the last quantity
                                    // read.
                                    item.item_qty = Convert.ToInt32(item_quality);
                                    decimal sale_prc = item.sale_prc.ToDecimal();
                                    int barcodelast = item.big_barcode.Length;
                                    string CheckBarCodeLast = MILELOR.Food.POS.BLL.BizSystem.GetValue("CheckBarCodeLast", false);
                                    int CheckBarCodeLast_Int = CheckBarCodeLast.ToIntEx();
                                    // The big unit "B" is chosen only when the CheckBarCodeLast
                                    // system value is set and big_barcode is longer than its
                                    // integer value. Its price is big_saleprc when positive,
                                    // otherwise sale_prc times unit_factor: 5 with factor 12 gives
                                    // 60. In every other case unit "A" is used with sale_prc.
                                    if (!string.IsNullOrEmpty(CheckBarCodeLast) && barcodelast > CheckBarCodeLast_Int)
                                    {
                                        item.unit_type = "B";
                                        if (item.big_saleprc.ToDecimal() > 0)
                                            sale_prc = item.big_saleprc.ToDecimal();
                                        else
                                            sale_prc = item.sale_prc.ToDecimal() * item.unit_factor.ToDecimal();
                                    }
                                    else
                                        item.unit_type = "A";

                                    // Each decoded item is passed with its chosen price to the
                                    // sale control's item handler, one call per valid segment.
                                    this.uCtrlSale_EventItemInfoResult(item, sale_prc, false);
                                }
                            }

                        }


                        if (cItemDeftList != null && cItemDeftList.Count>0)
                        {
                            string strInfo = "";
                            foreach (var t in cItemDeftList)
                            {
                                strInfo += t.item_barcode + "：" + t.item_name + "\n";
                            }

                            MessageBoxEx.Show("以下菜品已停用： \n" + strInfo);
                        }
                        

                    }
                }
            }
            else {

                MessageBoxEx.Show("读取智能卡片错误： " + cResult.msg);

            }
        }


        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Searching as you type happens only in fuzzy mode and only after at least two
            // non-space characters.
            if (!isLike)
                return;
            string szFind = txtSearch.Text.Trim();
            if (szFind.Length < 2)
                return;
            // Pauses the UI thread for 250 ms before searching. The untrimmed text is then passed
            // to DoSearch.
            System.Threading.Thread.Sleep(250);
            DoSearch(txtSearch.Text, true);
        }

        private void btnWinLock_Click(object sender, EventArgs e)
        {
            LockWin();
        }

        private void LockWin()
        {
            // The lock is written to the operation log before the lock form opens.
            MILELOR.Food.POS.BLL.BizLog.AddOperLog(new MILELOR.Food.Model.pos_log()
            {
                oper_type = MILELOR.Utility.Utils.ToStringEx(1),
                oper_txt = "锁屏"
            });
            var frm = new FrmLock();
            // frmLockBack runs when the lock form closes; its body is empty, so closing the lock
            // needs no extra handling here.
            frm.FrmLockClose = frmLockBack;
            frm.ShowDialog();
        }

        private void frmLockBack()
        {
        }




        private void btnLike_Click(object sender, EventArgs e)
        {
            // The current search is cancelled and the box cleared before switching modes. The
            // cleared text is shorter than two characters, so the TextChanged handler does not
            // search.
            uCtrlItemSearch.btnCanel_Click(sender, e);
            txtSearch.Text = "";
            // The button shows "模" while fuzzy search is on and "精" while exact search is on, and
            // each click flips both the text and isLike.
            if (btnLike.ButtonText == "精")
            {
                btnLike.ButtonText = "模";
                isLike = true;
            }
            else
            {
                btnLike.ButtonText = "精";
                isLike = false;
            }
            // The mode is saved to Config.xml straight away, so it is kept across restarts.
            Model.PosConfig.PosInstance.setupOpSet.IsLike = isLike;
            Utility.Xml.SaveConfig(Model.PosConfig.PosInstance, "", "Config.xml");
        }

        private void panelEx2_Paint(object sender, PaintEventArgs e)
        {
        }

        private void btnKeyboard_Load(object sender, EventArgs e)
        {
        }

        private void btnAdd_Load(object sender, EventArgs e)
        {
        }

        private void btnSub_Load(object sender, EventArgs e)
        {
        }

        private void btnDelete_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is released only during an explicit dispose, while base.Dispose runs in
            // every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
