/*
 * Loads the POS setup form's controls from the running configuration and writes them back when the
 * user saves. On load, FrmSetup_Load gets the print style records, takes posConfig from
 * PosConfig.PosInstance and reads a separate OriginalposConfig from Config.xml, then the Load and
 * Set methods fill the controls. On save, btnSave_Click runs the Save methods to copy control
 * values into posConfig, writes it to Config.xml and uploads it. It then compares posConfig with
 * OriginalposConfig through IsFind to choose between a forced restart, a restart notice or a plain
 * success message. OriginalposConfig is reloaded after each successful write, so the next
 * comparison starts from the saved state.
 */
#region Using Derivtives
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO.Ports;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device.ThreadPrint;
using MILELOR.Food.POS.Device;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model.LocalConfig;

#endregion

namespace MILELOR.Food.POS.Base
{
    public partial class FrmSetup : FormBase
    {
        #region 方法

        /// <summary>
        /// Form load handler. The whole body is inside one try, so an exception part way through is
        /// only logged, and the form opens with just the controls filled before the failure.
        /// </summary>
        private void FrmSetup_Load(object sender, EventArgs e)
        {
            try
            {
                LoadSysLocalValue();

                #region 菜谱和切配
                // The query is limited to the current software id and branch.
                bi_printinfoParam bs_print = new bi_printinfoParam();
                bs_print.softid = SysParam.softId;
                bs_print.branch_jg = SysParam.BranchNo;

                listbi_print = BizCookroomManage.SelectPrintStyle(bs_print);

                if (listbi_print != null && listbi_print.Count > 0)
                {
                    // print_style is a string, so each enum member is cast to int and turned into
                    // a string before comparing. Only records for BillAccount, PreplayTheBill and
                    // CookLableN are kept.
                    listbi_print = listbi_print.FindAll(x => x.print_style == Utils.ToStringEx((int)POSPrintStyle.BillAccount)
                            || x.print_style == Utils.ToStringEx((int)POSPrintStyle.PreplayTheBill) || x.print_style == Utils.ToStringEx((int)POSPrintStyle.CookLableN));
                }
                #endregion
                // posConfig is the object the Save methods edit and serialize. OriginalposConfig
                // is read separately from Config.xml and is only a baseline for IsFind and the
                // restart check.
                posConfig = PosConfig.PosInstance;
                OriginalposConfig = Xml.LoadCoinfig<PosConfig>("Config.xml");
                PosConfig.Check(ref OriginalposConfig);   //判断Config是否合法，并且给空值赋初始值
                // adSetup may still be null after Check. It is filled with a new ADSetup because
                // IsFind reads OriginalposConfig.adSetup fields directly.
                if (null == OriginalposConfig.adSetup)
                {
                    OriginalposConfig.adSetup = new ADSetup();
                }
                // The selection options are read from SelOption.xml.
                seloption = Xml.LoadCoinfig<SelOption>("SelOption.xml");
                // The loaders run after posConfig is set because LoadMoneyBox and SetUISetup read
                // from it.
                LoadPayType();
                LoadPrintStyle();
                LoadPrintSetup();
                SetUISetup();
                Elebalance();
                LoadBarcodePrint();
                LoadMoneyBox();
                GetGridStyle();
                //显示对应的
                ShowPrintStyle(posConfig.PrintSetup.PrintType.ToString());
                //*****这两步是为了适应的*****
                grpPrintType.Top = groupBoxEx5.Top;
                grpPrintType.Height = grpPrintType.Height + groupBoxEx5.Height;
                // The download validate button is only made visible when the system value tx_pay
                // is "1". Any other value leaves its visibility unchanged.
                if(Utils.ToStringEx(BizSystem.GetValue("tx_pay", false))=="1")btnDownValidate.Visible = true;
            }
            catch (Exception ex)
            {
                // The exception is only logged; no message is shown to the user.
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 读取钱箱默认配置
        /// </summary>
        private void LoadMoneyBox()
        {
            //串口加载
           
            //显示串口号
            cbxDisplayCom.Items.Add("none");
            // Both port lists begin with "none", so a device can be left without a port.
            cmbMoneyCom.Items.Add("none");
            // The display and drawer lists get a fixed COM1 to COM6, unlike cmbComPort in
            // SetUISetup, which lists the ports that SerialPort reports.
            for (int i = 1; i <= 6; i++)
            {
                cbxDisplayCom.Items.Add("COM" + Convert.ToString(i));
                cmbMoneyCom.Items.Add("COM" + Convert.ToString(i));
            }
            // Only the drawer list also gets LPT1 to LPT6. It ends up with 13 entries, while the
            // display list has 7.
            for (int i = 1; i <= 6; i++)
            {
                cmbMoneyCom.Items.Add("LPT" + Convert.ToString(i));
            }

            // Saved values are matched against the items by value, so a stored port must equal an
            // entry such as "COM3" exactly to be shown as selected.
            cbxDisplayModel.SelectedItem = posConfig.MoneyBox.SeledShowDevice;
            cbxDisplayCom.SelectedItem = posConfig.MoneyBox.SeledShowDevicePort;
            cmbGuestBaudRate.SelectedItem = posConfig.MoneyBox.SeledGuestBaudRate;
            txtMoneyBoxCmd.Text = posConfig.MoneyBox.MoneyBoxCmd;
            btnIsOnlinePrint.Checked = posConfig.MoneyBox.IsConPrinter;
            cmbMoneyCom.SelectedItem = posConfig.MoneyBox.MoneyBoxPort;
            // The drawer port box is disabled while the drawer is set to go through the printer.
            // SaveMoenyBox still saves whatever port is selected.
            if (btnIsOnlinePrint.Checked)
            {
                cmbMoneyCom.Enabled = false;
            } 
            else
            {
                cmbMoneyCom.Enabled = true;
            }
            // The drawer open flag is restored last and does not depend on the port settings.
            chkIsOpenMoneyBox.Checked = posConfig.MoneyBox.IsOpenMoneyBox;
        }

        /// <summary>
        /// 点击不保存按钮，关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving. Edits made in the controls are not copied into posConfig.
            Close();
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Any exception from the Save methods or the file write is shown to the user with its
            // message and logged.
            try
            {
                bool result;
                // The open desk check only runs in dinner mode, and only when the bar checkbox
                // differs from the current posConfig value.
                if (rdoDinner.Checked)
                {
                    if (posConfig.itemSetup.isBar != cbxBar.Checked)
                    {
                        List<bi_deskroom_statusParam> listbi_deskroom_status = new List<bi_deskroom_statusParam>();
                        // Fetches the current desk statuses to look for desks that would block the
                        // change.
                        listbi_deskroom_status = new Food.POS.BLL.BizDesk().GetDeskRoom_StatusList();
                        if (listbi_deskroom_status != null && listbi_deskroom_status.Count > 0)
                        {
                            // One desk in status "BC" or "FC" is enough to block the change.
                            bi_deskroom_statusParam model = listbi_deskroom_status.Find(x => x.desk_status == "BC" || x.desk_status == "FC");
                            // The block is skipped while SysParam.Trade is Retail. Returning here
                            // happens before any Save method, so nothing is changed or written.
                            if (model != null && SysParam.Trade != PosTrade.Retail)
                            {
                                MessageBoxEx.ShowConfirm("存在未结算的桌台！请先处理桌台再切换营业模式");
                                return;
                            }
                        }
                    }
                }
                // The flag returned here only chooses between the two messages shown when IsFind
                // finds no difference.
                result = SaveSysLocalValue();
                // Every Save method only copies control values into posConfig. None of them writes
                // a file; the single write happens at the SaveConfig call below.
                SaveUISetup();
                SaveAdSetup();
                SaveSaleSetup();
                SavePrintSetup();
                SavePrintStyle();
                SaveElebalance();
                SaveMoenyBox();
                SaveLabelPrintStyle();

                // Upload and the change checks only run after Config.xml has been written.
                if (Xml.SaveConfig<PosConfig>(posConfig, "", "Config.xml"))
                {
                    // The upload is made before the restart check, so it also happens when the
                    // program is about to restart.
                    UploadFile(posConfig);
                    if (IsFind())
                    {
                        // A change of trade mode or bar flag restarts the program at once. Kill
                        // ends the current process, so Refresh and the notice below run only for
                        // the other differences IsFind detects.
                        if (OriginalposConfig.deskSetup.posTrade != posConfig.deskSetup.posTrade || (OriginalposConfig.itemSetup.isBar != posConfig.itemSetup.isBar ))
                        {
                            MessageBoxEx.ShowConfirm("文件保存成功，程序将会立即重启！");
                            Application.ExitThread();
                            Application.Exit();
                            Application.Restart();
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                        }
                       
                        PosConfig.Refresh();
                        MessageBoxEx.ShowConfirm("文件保存成功，需要重启之后配置才生效！");
                    }
                    else
                    {
                        // No compared field changed. The message then depends on what
                        // SaveSysLocalValue returned.
                        if(result == true)
                        {
                            MessageBoxEx.ShowConfirm("保存成功，需要重启之后才生效！");
                        }
                        else
                            MessageBoxEx.Show("保存成功！");
                    }
                    // Reloading the baseline from the saved file means a second save in the same
                    // session only reacts to newer edits.
                    OriginalposConfig = Xml.LoadCoinfig<PosConfig>("Config.xml");
                }
                else
                {
                    MessageBoxEx.Show("保存失败！");
                }
                // The refresh callback runs after a failed write too, since it is outside the
                // success branch. It is skipped only when an exception is thrown.
                if (StaticDelegate._RefreshSetup != null)
                {
                    StaticDelegate._RefreshSetup();
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("保存失败,失败原因：" + ex.Message);
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 上传至云端
        /// </summary>
        /// <param name="posConfig">配置信息</param>
        private void UploadFile(PosConfig posConfig)
        {
            // A null configuration uploads nothing.
            if (posConfig == null) return;
            // Exceptions during serialization or upload are caught and discarded, so the caller
            // goes on as if the upload worked.
            try
            {
                // An empty XML result skips the upload.
                string sendstr = Xml.ObjToXml<PosConfig>(posConfig);

                if (!string.IsNullOrEmpty(sendstr))
                {
                    sys_config Syscon = new sys_config();

                    string key = "CONFIG_KEY_PLACEHOLDER";

                    // The XML text goes through IOEDString.Request with a fixed key, and the
                    // result becomes the record content. The record is tagged type "00" and
                    // SysParam.Jh.
                    Syscon.content = IOEDString.Request(sendstr, key);
                    Syscon.type = "00";
                    Syscon.jh_no = SysParam.Jh;

                    // Sends the record through bizconfig.Upload.
                    BizResult res = bizconfig.Upload(Syscon);
                }
            }
            catch{}

        }
        /// <summary>
        /// 判断是否有更改，如果有则退出，初始化
        /// </summary>
        /// <returns></returns>
        private bool IsFind()
        {
            // Returns true as soon as any compared field differs between the file baseline and
            // posConfig. The compared fields cover grid sizes, taste and size options, trade mode,
            // the three print names, advertising, NewUI and the bar flag. Font, money box and
            // setupOpSet values are not compared, so changing only those leads to the plain
            // success message.
            bool isfind = false;
            if (OriginalposConfig.deskSetup.iCol != posConfig.deskSetup.iCol
                || OriginalposConfig.deskSetup.iRow != posConfig.deskSetup.iRow
                || OriginalposConfig.itemSetup.iCol != posConfig.itemSetup.iCol
                || OriginalposConfig.itemSetup.iRow != posConfig.itemSetup.iRow
                || OriginalposConfig.itemSetup.isTaste != posConfig.itemSetup.isTaste
                || OriginalposConfig.itemSetup.isTaste != posConfig.itemSetup.isTaste
                || OriginalposConfig.itemSetup.isSize != posConfig.itemSetup.isSize
                || OriginalposConfig.deskSetup.posTrade != posConfig.deskSetup.posTrade
                || OriginalposConfig.PrintSetup.TableList_Print_no != posConfig.PrintSetup.TableList_Print_no
                || OriginalposConfig.PrintSetup.BillOfAccountsName != posConfig.PrintSetup.BillOfAccountsName
                || OriginalposConfig.PrintSetup.PreplayTheBillName != posConfig.PrintSetup.PreplayTheBillName
                || OriginalposConfig.adSetup.isShowAD != posConfig.adSetup.isShowAD
                || OriginalposConfig.adSetup.isShowImg != posConfig.adSetup.isShowImg
                || OriginalposConfig.adSetup.ImgDate != posConfig.adSetup.ImgDate
                || OriginalposConfig.adSetup.isImgUrl != posConfig.adSetup.isImgUrl
                || OriginalposConfig.itemSetup.NewUI != posConfig.itemSetup.NewUI
                || OriginalposConfig.itemSetup.isBar != posConfig.itemSetup.isBar
               )
            {
                isfind = true;
            }
            return isfind;
        }

        /// <summary>
        /// 钱箱设置保存
        /// </summary>
        private void SaveMoenyBox()
        {
            // Each combo selection is stored as a string, so choosing "none" saves the literal
            // text "none".
            posConfig.MoneyBox.SeledShowDevice = Utils.ToStringEx(cbxDisplayModel.SelectedItem);
            posConfig.MoneyBox.SeledShowDevicePort = Utils.ToStringEx(cbxDisplayCom.SelectedItem);
            posConfig.MoneyBox.SeledGuestBaudRate = Utils.ToStringEx(cmbGuestBaudRate.SelectedItem);
            posConfig.MoneyBox.MoneyBoxCmd = txtMoneyBoxCmd.Text;
            posConfig.MoneyBox.IsConPrinter = btnIsOnlinePrint.Checked;
            posConfig.MoneyBox.MoneyBoxPort = Utils.ToStringEx(cmbMoneyCom.SelectedItem);
            posConfig.MoneyBox.IsOpenMoneyBox = chkIsOpenMoneyBox.Checked;
        }

        /// <summary>
        /// 界面风格
        /// </summary>
        private void SaveUISetup()
        {
            // The radio buttons map to modes: rdoDinner to TakeOut, rdoSnack to Retail, and
            // anything else to TakeAway. This matches the switch in SetUISetup, which checks the
            // radios back from the same values.
            if (rdoDinner.Checked)
                posConfig.deskSetup.posTrade = PosTrade.TakeOut;
            else if(rdoSnack.Checked)
                posConfig.deskSetup.posTrade = PosTrade.Retail;
            else
                posConfig.deskSetup.posTrade = PosTrade.TakeAway;

            // Row and column text is turned into numbers with Utils.ToIntEx.
            posConfig.deskSetup.iCol = Utils.ToIntEx(txtDeskCol.Text);
            posConfig.deskSetup.iRow = Utils.ToIntEx(txtDeskRow.Text);
            // Fonts are taken from the preview labels. The style is stored as text, which
            // SetUISetup turns back with Enum.Parse; for example, Bold plus Italic becomes "Bold,
            // Italic" and parses back to both flags.
            posConfig.deskSetup.fontDeskName = lbxDeskPrice.Font.Name;
            posConfig.deskSetup.fontDeskSize = lbxDeskPrice.Font.Size;
            posConfig.deskSetup.fontDeskStyle = Utils.ToStringEx(lbxDeskPrice.Font.Style);
            posConfig.itemSetup.ItemNameFontName = lbxItemName.Font.Name;
            posConfig.itemSetup.ItemNameFontSize = lbxItemName.Font.Size;
            posConfig.itemSetup.ItemNameFontStyle = Utils.ToStringEx(lbxItemName.Font.Style);
            posConfig.itemSetup.isSize = cbxSize.Checked;
            posConfig.itemSetup.isTaste = cbxTaste.Checked;
            // The bar flag only comes from the checkbox in dinner mode. Every other mode saves it
            // as false.
            if (rdoDinner.Checked)
            {
                posConfig.itemSetup.isBar = cbxBar.Checked;
            }
            else
            {
                posConfig.itemSetup.isBar = false;
            }
            if (btnIsPosMenu.Checked)
            {
                // The branch is looked up in menulist by the combo's selected index, which only
                // lines up because the combo is bound to menulist. An index of -1 throws, and
                // btnSave_Click's catch reports it.
                posConfig.itemSetup.branch_jg = menulist[cmbSelMenu.SelectedIndex].branch_jg;
            }
          
            // SysParam.StockNo changes at once, before Config.xml is written, so running code sees
            // the new stock even if the write fails.
            SysParam.StockNo = Utils.ToStringEx(cmbSelStock.SelectedValue);
            posConfig.itemSetup.stock = Utils.ToStringEx(cmbSelStock.SelectedValue);
            posConfig.itemSetup.menu_no = Utils.ToStringEx(cmbSelMenu.SelectedValue);

            posConfig.setupOpSet.RefreshTime = Utils.ToIntEx(txtRefresh.Text.Trim());
            posConfig.setupOpSet.LockTime = Utils.ToIntEx(txtLockTime.Text.Trim());
            // The card type is saved as a list index, and SetUISetup gives it back as
            // SelectedIndex.
            posConfig.setupOpSet.CardMold = cmbCardMold.SelectedIndex;
            posConfig.setupOpSet.AutomaticOrder = btnAutomaticOrder.Checked;
            posConfig.setupOpSet.VoicePlay = btnVoicePlay.Checked;
            // Convert.ToString turns a null selection into an empty string, so no port is saved
            // when none is selected.
            posConfig.setupOpSet.RfidComPort = Convert.ToString(cmbComPort.SelectedItem);
            posConfig.setupOpSet.IsInitComPort = btnIsRfidMac.Checked;
            posConfig.setupOpSet.IsRestartAfterSave = btnIsRestartAfterSave.Checked;
            posConfig.setupOpSet.IsCookPrintTip = btncookprinttip.Checked;
            posConfig.setupOpSet.IsNormalQnty = btnNormalQnty.Checked;
            posConfig.setupOpSet.IsGiveAutomaticOrder = btnGiveAutomaticOrder.Checked;
            posConfig.setupOpSet.IsUnionRetaindesk = btnUnionRetaindesk.Checked;
        }
        /// <summary>
        /// 界面风格加载
        /// </summary>
        private void SetUISetup()
        {
            // Most fields are read from PosConfig.PosInstance, the same source FrmSetup_Load used
            // for posConfig.
            txtItemRow.Text = Utils.ToStringEx(PosConfig.PosInstance.itemSetup.iRow);
            txtItemCol.Text = Utils.ToStringEx(PosConfig.PosInstance.itemSetup.iCol);
            btnNewUI.Checked = PosConfig.PosInstance.itemSetup.NewUI;
            btnPrepPay.Checked = PosConfig.PosInstance.itemSetup.PrepPay;
            txtDeskRow.Text = Utils.ToStringEx(PosConfig.PosInstance.deskSetup.iRow);
            string fontdeskname = PosConfig.PosInstance.deskSetup.fontDeskName;
            float fontdesksize = PosConfig.PosInstance.deskSetup.fontDeskSize;
            string fontdeskstyle = PosConfig.PosInstance.deskSetup.fontDeskStyle;
            // The default font is kept unless the name, a size above zero and the style are all
            // present. For example, a saved size of 0 keeps the default. A style text that
            // Enum.Parse rejects throws and ends the load.
            Font fontdesk = new Font("微软雅黑", 10.5f, FontStyle.Regular);
            if (!string.IsNullOrWhiteSpace(fontdeskname) && fontdesksize > 0 && !string.IsNullOrWhiteSpace(fontdeskstyle))
                fontdesk = new Font(fontdeskname, fontdesksize, (FontStyle)Enum.Parse(typeof(FontStyle), fontdeskstyle));
            lbxDeskPrice.Font = fontdesk;
            string fontItemname = PosConfig.PosInstance.itemSetup.ItemNameFontName;
            float fontItemsize = PosConfig.PosInstance.itemSetup.ItemNameFontSize;
            string fontItemstyle = PosConfig.PosInstance.itemSetup.ItemNameFontStyle;
            Font fontItem = new Font("微软雅黑", 10.5f, FontStyle.Regular);
            if (!string.IsNullOrWhiteSpace(fontItemname) && fontItemsize > 0 && !string.IsNullOrWhiteSpace(fontItemstyle))
                fontItem = new Font(fontItemname, fontItemsize, (FontStyle)Enum.Parse(typeof(FontStyle), fontItemstyle));
            lbxItemName.Font = fontItem;
            txtDeskCol.Text = Utils.ToStringEx(PosConfig.PosInstance.deskSetup.iCol);
            txtRefresh.Text = Utils.ToStringEx(PosConfig.PosInstance.setupOpSet.RefreshTime);
            txtLockTime.Text = Utils.ToStringEx(PosConfig.PosInstance.setupOpSet.LockTime);
            btnVoicePlay.Checked = PosConfig.PosInstance.setupOpSet.VoicePlay;
            btnAutomaticOrder.Checked = PosConfig.PosInstance.setupOpSet.AutomaticOrder;
            cbxSize.Checked = PosConfig.PosInstance.itemSetup.isSize;
            cbxTaste.Checked = PosConfig.PosInstance.itemSetup.isTaste;
            cbxBar.Checked = posConfig.itemSetup.isBar ;

            // The buffet group is shown when bar is on. The trade switch below can change this
            // again.
            if (cbxBar.Checked)
            {
                grpBuffet.Visible = true;
            }
            //加载库存
            List<bi_branchParam> ListStock = bizBranch.GetBranchInfo(false).LstResult;
            if (ListStock != null && ListStock.Count > 0)
            {
                ListStock = ListStock.FindAll(x => x.branch_no.Length > 4);
                cmbSelStock.ValueMember = "branch_no";
                cmbSelStock.DisplayMember = "branch_name";
                cmbSelStock.DataSource = ListStock;
                cmbSelStock.DropDownStyle = ComboBoxStyle.DropDownList;
                cmbSelStock.SelectedValue = PosConfig.PosInstance.itemSetup.stock;
            }
            //菜单
            btnIsPosMenu.Checked = cmbSelMenu.Enabled = posConfig.itemSetup.IsPosMenu;
            // menulist is kept in a field because SaveUISetup looks up the selected menu's branch
            // by index.
            menulist = bizPosMenu.GetPosMenu(false).LstResult;
            if (menulist != null)
            {
                cmbSelMenu.ValueMember = "menu_no";
                cmbSelMenu.DisplayMember = "menu_name";
                cmbSelMenu.DataSource = menulist;
                cmbSelMenu.DropDownStyle = ComboBoxStyle.DropDownList;
                if (!string.IsNullOrWhiteSpace(PosConfig.PosInstance.itemSetup.menu_no))
                    cmbSelMenu.SelectedValue = PosConfig.PosInstance.itemSetup.menu_no;
            }
            //门店类型
            SysParam.Trade = PosConfig.PosInstance.deskSetup.posTrade;
            // Shows the desk groups only for dinner (TakeOut). Snack (Retail) also hides the bar
            // checkbox and three buffet or deposit options with their labels.
            switch (PosConfig.PosInstance.deskSetup.posTrade)
            {
                case PosTrade.TakeOut:
                    rdoDinner.Checked = true;
                    grpBuffet.Visible = cbxBar.Visible= grpDesk.Visible = grpDeskColor.Visible = true;
                    break;
                case PosTrade.TakeAway:
                    rdoMilkTea.Checked = true;
                    grpDeskColor.Visible= grpDesk.Visible = false;
                    break;
                case PosTrade.Retail:
                    rdoSnack.Checked = true;
                    cbxBar.Visible= grpDeskColor.Visible = grpDesk.Visible = false;
                    grpBuffet.Visible = true;
                    btnOpenDeskBuffet.Visible = labelEx74.Visible = false;
                    btnDKALLDEPOSIT.Visible = labelEx75.Visible = false;
                    btnmoredeskpay.Visible = labelEx85.Visible = false;
                    break;

            }
            int cardmold = PosConfig.PosInstance.setupOpSet.CardMold;
            // A stored index outside the list range throws and ends the load.
            cmbCardMold.SelectedIndex = cardmold;
            cmbComPort.Items.Clear();
            // Unlike the fixed port lists, this list shows the serial ports the system reports. It
            // is cleared first so ports are not listed twice.
            string[] allcom = SerialPort.GetPortNames();
            for(int i =0;i<allcom.Length;i++)
            {
                cmbComPort.Items.Add(allcom[i]);
            }
            string comportname = PosConfig.PosInstance.setupOpSet.RfidComPort;
            // The stored RFID port is only selected if that port is in the list.
            cmbComPort.SelectedItem = comportname;
            btnIsRfidMac.Checked = PosConfig.PosInstance.setupOpSet.IsInitComPort;
            btnIsRestartAfterSave.Checked = PosConfig.PosInstance.setupOpSet.IsRestartAfterSave;
            btncookprinttip.Checked = PosConfig.PosInstance.setupOpSet.IsCookPrintTip;
            btnNormalQnty.Checked = PosConfig.PosInstance.setupOpSet.IsNormalQnty;
            btnGiveAutomaticOrder.Checked = PosConfig.PosInstance.setupOpSet.IsGiveAutomaticOrder;
            btnUnionRetaindesk.Checked = PosConfig.PosInstance.setupOpSet.IsUnionRetaindesk;
        }
        /// <summary>
        /// 销售设置
        /// </summary>
        private void SaveSaleSetup()
        {
            // Product grid size and the NewUI and PrepPay flags go into itemSetup. SaveUISetup
            // fills the rest of itemSetup.
            posConfig.itemSetup.iCol = Utils.ToIntEx(txtItemCol.Text);
            posConfig.itemSetup.iRow = Utils.ToIntEx(txtItemRow.Text);
            posConfig.itemSetup.NewUI = btnNewUI.Checked;
            posConfig.itemSetup.PrepPay = btnPrepPay.Checked;
        }

        /// <summary>
        /// 广告设置
        /// </summary>
        private void SaveAdSetup()
        {
            posConfig.adSetup.isShowAD = cbxIsDisplay.Checked;
            posConfig.adSetup.isShowImg = cbxIsShowImg.Checked;
            // The image interval falls back to 5 when the entry is not above zero. For example,
            // "0" saves 5 and "12" saves 12.
            posConfig.adSetup.ImgDate = Utils.ToIntEx(txtImgDate.Text) > 0 ? Utils.ToIntEx(txtImgDate.Text) : 5;
            // The picture URL text and the QR code flag are saved as entered.
            posConfig.adSetup.isImgUrl = txtPicUrl.Text;
            posConfig.adSetup.bQRcode = btnIsQRCode.Checked;
        }
        /// <summary>
        /// 广告设置加载
        /// </summary>
        private void SetAdSetup()
        {
            // Only the two display flags are put back into the controls.
            cbxIsDisplay.Checked = PosConfig.PosInstance.adSetup.isShowAD;
            cbxIsShowImg.Checked = PosConfig.PosInstance.adSetup.isShowImg;
        }
        /// <summary>
        /// 打印设置保存
        /// </summary>
        private void SavePrintSetup()
        {
            //获得枚举值
            if (btnDrivePrint.Checked)
                posConfig.PrintSetup.PrintType = PrintMode.DrivePrint;
            else if (btnNonePrint.Checked)
            {
                // If no print mode radio is checked, PrintType keeps its old value.
                posConfig.PrintSetup.PrintType = PrintMode.NonePrint;
            }
            else if (bntIpPrint.Checked)
                posConfig.PrintSetup.PrintType = PrintMode.IPPrint;
            else if (btnLptPrint.Checked)
                posConfig.PrintSetup.PrintType = PrintMode.LPTPrint;
            else if (btnComPrint.Checked)
                posConfig.PrintSetup.PrintType = PrintMode.ComPrint;
            // Line spacing, copy counts and TDPrintNum are taken from numeric controls as their
            // decimal Value.
            posConfig.PrintSetup.PrintLine = numPrintLine.Value;
            posConfig.PrintSetup.PrintNum = numPrintNum.Value;
            posConfig.PrintSetup.IsPrintVipInfo = btnVipInfo.Checked;
            posConfig.PrintSetup.IsPrintVipIntegral = btnIntegral.Checked;
            posConfig.PrintSetup.IsPrintVipStore = btnVipStore.Checked;
            posConfig.PrintSetup.IsPrintThisVipIntegral = btnLocalIntegral.Checked;
            posConfig.PrintSetup.IsPrintDeskNo = btnDeskNo.Checked;
            // The three print name values are the combos' SelectedValue, and IsFind compares them.
            posConfig.PrintSetup.TableList_Print_no = Utils.ToStringEx(cmbTableListName.SelectedValue);
            posConfig.PrintSetup.ISFindTableList = btnTableList.Checked;
            posConfig.PrintSetup.IsRemItem = btnIsRemItem.Checked;
            posConfig.PrintSetup.IsKCPayPrint = btnIsKCPayPrint.Checked;
            posConfig.PrintSetup.IsQJPrintTotalOrder = btnPrintTotalOrder.Checked;
            posConfig.PrintSetup.BillOfAccountsName = Utils.ToStringEx(cmbBillOfAccountsName.SelectedValue);
            posConfig.PrintSetup.PreplayTheBillName = Utils.ToStringEx(cmbPreplayTheBillName.SelectedValue);
            posConfig.PrintSetup.IsPrepareMeal = btnPrepareMeal.Checked;
            posConfig.PrintSetup.TDPrintNum = TDnumPrintNum.Value;

            // Only the fields for the chosen mode are overwritten; the others keep their old
            // values. IP mode takes the address from cmbPrintList text, plus the model and cut
            // command. NonePrint writes nothing more.
            if (posConfig.PrintSetup.PrintType.Equals(PrintMode.IPPrint))
            {
                posConfig.PrintSetup.PrintIP = cmbPrintList.Text;
                posConfig.PrintSetup.PrinterMold = Utils.ToStringEx(cmbPrintModel1.SelectedItem);
                posConfig.PrintSetup.CutCmd = txtCutPaper.Text;
            }
            else if (posConfig.PrintSetup.PrintType.Equals(PrintMode.DrivePrint))
            {
                // Driver mode saves only the printer name typed or chosen in cmbPrintList.
                if (cmbPrintList != null)
                    posConfig.PrintSetup.PrinterName = cmbPrintList.Text;
            }
            else if (posConfig.PrintSetup.PrintType.Equals(PrintMode.LPTPrint))
            {
                if (cmbPrintList != null)
                {
                    // LPT and COM modes both use cmbPrintModel1 for the port and txtPostName for
                    // the name.
                    posConfig.PrintSetup.LptPost = cmbPrintModel1.Text;
                    posConfig.PrintSetup.LptPostName = txtPostName.Text;
                }

            }
            else if (posConfig.PrintSetup.PrintType.Equals(PrintMode.ComPrint))
            {
                if (cmbPrintList != null)
                {
                    // COM mode saves the same two controls as LPT, into the ComPrint fields
                    // instead.
                    posConfig.PrintSetup.ComPrint = cmbPrintModel1.Text;
                    posConfig.PrintSetup.ComPrintName = txtPostName.Text;
                }
            }
        }
        #endregion
    }
}
