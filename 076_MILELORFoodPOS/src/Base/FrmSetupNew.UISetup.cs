/*
 * Copies POS settings between the configuration object and the controls of the settings form's
 * panels, in both directions. The Set and Load methods read the configuration (through
 * PosConfig.PosInstance or the posConfig field) and fill text boxes, toggles, sample fonts and
 * combo boxes, binding stock, menu and print-template lists fetched from business objects. The
 * Save methods read those controls back into posConfig, and SaveUISetup also updates SysParam.
 * SaveUISetup indexes the menulist field that SetUISetup fills, so SetUISetup must run first. The
 * Save methods here only change in-memory fields and do not write anything to storage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using MILELOR.Food.Model;
using MILELOR.Utility;

using MILELOR.Food.Model.PrintModel;

using MILELOR.Food.POS.Base.Setup;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Pay;
using PrintStyle = MILELOR.Food.POS.Base.POSPrintStyle;

namespace MILELOR.Food.POS.Base
{
	public partial class FrmSetupNew : FormBase
	{
		#region "UI设置" 方法
        /// <summary>
        /// Fills the UI, trade-mode, stock, menu, card and serial-port controls from the
        /// configuration, and sets SysParam.Trade as a side effect before anything is saved.
        /// </summary>
        private void SetUISetup()
        {
            pnlUiSet1.txtItemRow.Text = Utils.ToStringEx(PosConfig.PosInstance.itemSetup.iRow);
            pnlUiSet1.txtItemCol.Text = Utils.ToStringEx(PosConfig.PosInstance.itemSetup.iCol);

            pnlUiSet1.btnNewUI.Checked = PosConfig.PosInstance.itemSetup.NewUI;
            pnlUiSet1.btnPrepPay.Checked = PosConfig.PosInstance.itemSetup.PrepPay;
            pnlUiSet1.txtDeskRow.Text = Utils.ToStringEx(PosConfig.PosInstance.deskSetup.iRow);
            string deskFontName = PosConfig.PosInstance.deskSetup.fontDeskName;
            float deskFontSize = PosConfig.PosInstance.deskSetup.fontDeskSize;
            string deskFontStyle = PosConfig.PosInstance.deskSetup.fontDeskStyle;
            // The fallback font is used unless all three stored values are present and the size is
            // positive. Enum.Parse throws on style text it does not recognise, and this method has
            // no catch.
            Font fontDesk = new Font("微软雅黑", 10.5F, FontStyle.Regular);
            if (!string.IsNullOrWhiteSpace(deskFontName) && deskFontSize > 0 && !string.IsNullOrWhiteSpace(deskFontStyle))
                fontDesk = new Font(deskFontName, deskFontSize, (FontStyle)Enum.Parse(typeof(FontStyle), deskFontStyle));
            // The sample label also stores the chosen font: SaveUISetup reads the name, size and
            // style back from this label rather than from separate fields.
            pnlUiSet1.lbxDeskPrice.Font = fontDesk;

            //菜品名称字体设置
            string itemNameFontName = PosConfig.PosInstance.itemSetup.ItemNameFontName;
            float itemNameFontSize = PosConfig.PosInstance.itemSetup.ItemNameFontSize;
            string itemNameFontStyle = PosConfig.PosInstance.itemSetup.ItemNameFontStyle;
            Font fontItemName = new Font("微软雅黑", 10.5F, FontStyle.Regular);
            if (!string.IsNullOrWhiteSpace(itemNameFontName) && itemNameFontSize > 0 && !string.IsNullOrWhiteSpace(itemNameFontStyle))
                fontItemName = new Font(itemNameFontName, itemNameFontSize, (FontStyle)Enum.Parse(typeof(FontStyle), itemNameFontStyle));
            pnlUiSet1.lbxItemName.Font = fontItemName;


            pnlUiSet1.txtDeskCol.Text = Utils.ToStringEx(PosConfig.PosInstance.deskSetup.iCol);
            pnlUiSet1.txtRefresh.Text = Utils.ToStringEx(PosConfig.PosInstance.setupOpSet.RefreshTime);
            pnlSystemSet1.txtLockTime.Text = Utils.ToStringEx(PosConfig.PosInstance.setupOpSet.LockTime);
            pnlSystemSet1.btnVoicePlay.Checked = PosConfig.PosInstance.setupOpSet.VoicePlay;
            pnlSystemSet1.btnAutomaticOrder.Checked = PosConfig.PosInstance.setupOpSet.AutomaticOrder;
            pnlSystemSet1.cbxSize.Checked = PosConfig.PosInstance.itemSetup.isSize;
            pnlSystemSet1.cbxTaste.Checked = PosConfig.PosInstance.itemSetup.isTaste;
            // The bar flag is read through the posConfig field, while the lines around it use
            // PosConfig.PosInstance.
            pnlSystemSet1.cbxBar.Checked = posConfig.itemSetup.isBar;
            // Only shows the buffet group. Nothing here hides it when the box is unchecked, though
            // the trade-mode switch below may change it again.
            if (pnlSystemSet1.cbxBar.Checked)
            {
                this.pnlSystemSet1.grpBuffet.Visible = true;
            }
            #region 加载库存

            // The branch list feeds the stock combo. If it comes back null or empty, the combo is
            // left unbound and keeps any earlier binding.
            List<bi_branchParam> lstStockItem = bizBranch.GetBranchInfo(false).LstResult;
            if (lstStockItem != null && lstStockItem.Count > 0)
            {
                // Keeps only branches whose number is longer than four characters. For example,
                // "0001" is dropped and "00010" is kept.
                lstStockItem = lstStockItem.FindAll(x => x.branch_no.Length > 4);
                this.pnlSystemSet1.cmbSelStock.ValueMember = "branch_no";
                this.pnlSystemSet1.cmbSelStock.DisplayMember = "branch_name";
                // ValueMember and DisplayMember are set before DataSource, so the binding picks
                // them up when the list is attached.
                this.pnlSystemSet1.cmbSelStock.DataSource = lstStockItem;
                this.pnlSystemSet1.cmbSelStock.DropDownStyle
                    = ComboBoxStyle.DropDownList;

                // Selects by branch_no. A stored stock number that was filtered out above or no
                // longer exists matches no item.
                this.pnlSystemSet1.cmbSelStock.SelectedValue = PosConfig.PosInstance.itemSetup.stock;
            }
            #endregion

            #region 加载菜单

            // Chained assignment: the toggle's Checked state and the menu combo's Enabled state
            // both take IsPosMenu.
            pnlSystemSet1.btnIsPosMenu.Checked =
               this.pnlSystemSet1.cmbSelMenu.Enabled = posConfig.itemSetup.IsPosMenu;
            // Stored in a field because SaveUISetup later reads branch_jg from this same list by
            // the combo's SelectedIndex, which only lines up because the combo is bound to this
            // list.
            menulist = bizPosMenu.GetPosMenu(false).LstResult;
            if (this.menulist != null)
            {

                this.pnlSystemSet1.cmbSelMenu.ValueMember = "menu_no";
                this.pnlSystemSet1.cmbSelMenu.DisplayMember = "menu_name";
                this.pnlSystemSet1.cmbSelMenu.DataSource = this.menulist;
                this.pnlSystemSet1.cmbSelMenu.DropDownStyle
                    = ComboBoxStyle.DropDownList;
                // Applies the stored menu only when it is non-blank. Otherwise the combo keeps the
                // selection the binding gives it.
                if (!string.IsNullOrWhiteSpace(PosConfig.PosInstance.itemSetup.menu_no))
                    this.pnlSystemSet1.cmbSelMenu.SelectedValue = PosConfig.PosInstance.itemSetup.menu_no;
            }
            #endregion

            SysParam.Trade = PosConfig.PosInstance.deskSetup.posTrade;
            // Dinner shows the desk groups, the bar checkbox and the buffet group. Milk tea hides
            // the desk groups and leaves the bar checkbox as it is. Snack hides the desk groups
            // and the bar checkbox. A value with no case leaves all of these untouched.
            switch (PosConfig.PosInstance.deskSetup.posTrade)
            {
                case PosTrade.正餐:
                    this.pnlSystemSet1.rdoDinner.Checked = true;
                    pnlUiSet1.grpDesk.Visible =
                        pnlUiSet1.grpDeskColor.Visible = true;
                    this.pnlSystemSet1.cbxBar.Visible =
                    this.pnlSystemSet1.grpBuffet.Visible = true;

                    break;
                case PosTrade.奶茶店:
                    this.pnlSystemSet1.rdoMilkTea.Checked = true;
                    pnlUiSet1.grpDesk.Visible =
                        pnlUiSet1.grpDeskColor.Visible = false;

                    break;
                case PosTrade.快餐:
                    this.pnlSystemSet1.rdoSnack.Checked = true;
                    pnlUiSet1.grpDesk.Visible =
                        pnlUiSet1.grpDeskColor.Visible = false;
                    this.pnlSystemSet1.cbxBar.Visible = false;
                    break;
            }
            // The stored card type is used directly as the combo's index. A value outside -1 to
            // the item count minus one makes the SelectedIndex setter throw.
            int cardMold = PosConfig.PosInstance.setupOpSet.CardMold;
            pnlSystemSet1.cmbCardMold.SelectedIndex = cardMold;

            //加载串口设备

            pnlSystemSet1.cmbComPort.Items.Clear();//清空原有的列表
            // The port list is rebuilt from the serial ports present on this machine each time, so
            // the stored port appears only if it still exists.
            string[] array = SerialPort.GetPortNames();
            for (int i = 0; i < array.Length; i++)
            {
                this.pnlSystemSet1.cmbComPort.Items.Add(array[i]);
            }

            string comport = PosConfig.PosInstance.setupOpSet.RfidComPort;

            // If the stored port name is not among the listed ports, it matches no item.
            // SaveUISetup then saves the empty string that Convert.ToString returns for a null
            // selection.
            this.pnlSystemSet1.cmbComPort.SelectedItem = comport;

            this.pnlSystemSet1.btnIsRfidMac.Checked = PosConfig.PosInstance.setupOpSet.IsInitComPort;//串口Mac地址
            this.pnlSystemSet1.btnIsRestartAfterSave.Checked = PosConfig.PosInstance.setupOpSet.IsRestartAfterSave;//保存设置是否重启
            this.pnlSystemSet1.btncookprinttip.Checked = PosConfig.PosInstance.setupOpSet.IsCookPrintTip;//厨打传库提示
            pnlSystemSet1.btnNormalQnty.Checked = PosConfig.PosInstance.setupOpSet.IsNormalQnty;//同单品赠送联动
            pnlSystemSet1.btnGiveAutomaticOrder.Checked = PosConfig.PosInstance.setupOpSet.IsGiveAutomaticOrder;//赠送联动
            pnlSystemSet1.btnUnionRetaindesk.Checked = PosConfig.PosInstance.setupOpSet.IsUnionRetaindesk;//保留点单联动

        }
		#endregion
		#region "保存UI设置" 方法
		/// <summary>
		/// Writes the trade mode, desk and item fonts, grid sizes, stock, menu and operation
		/// options from the controls back into posConfig, and updates SysParam.StockNo.
		/// </summary>
		private void SaveUISetup()
		{
			// Anything other than Dinner or Snack is saved as milk tea, including the case where
			// no radio button is checked.
			if (pnlSystemSet1.rdoDinner.Checked)
				posConfig.deskSetup.posTrade = PosTrade.正餐;
			else if (pnlSystemSet1.rdoSnack.Checked)
				posConfig.deskSetup.posTrade = PosTrade.快餐;
			else
				posConfig.deskSetup.posTrade = PosTrade.奶茶店;
			posConfig.deskSetup.iCol = Utils.ToIntEx(pnlUiSet1.txtDeskCol.Text);
			posConfig.deskSetup.iRow = Utils.ToIntEx(pnlUiSet1.txtDeskRow.Text);
			// The font is read from the sample labels that SetUISetup filled, so it saves whatever
			// font the user last assigned to those labels.
			posConfig.deskSetup.fontDeskName = pnlUiSet1.lbxDeskPrice.Font.Name;
			posConfig.deskSetup.fontDeskSize = pnlUiSet1.lbxDeskPrice.Font.Size;
			posConfig.deskSetup.fontDeskStyle = Utils.ToStringEx(pnlUiSet1.lbxDeskPrice.Font.Style);
			posConfig.itemSetup.ItemNameFontName = pnlUiSet1.lbxItemName.Font.Name;
			posConfig.itemSetup.ItemNameFontSize = pnlUiSet1.lbxItemName.Font.Size;
			posConfig.itemSetup.ItemNameFontStyle = Utils.ToStringEx(pnlUiSet1.lbxItemName.Font.Style);
			posConfig.itemSetup.isSize = pnlSystemSet1.cbxSize.Checked;
			posConfig.itemSetup.isTaste = pnlSystemSet1.cbxTaste.Checked;
			// The bar flag is kept only in dinner mode and forced to false otherwise, which
			// matches the bar checkbox being hidden for snack mode in SetUISetup.
			if (pnlSystemSet1.rdoDinner.Checked)
			{
				posConfig.itemSetup.isBar = pnlSystemSet1.cbxBar.Checked;
			}
			else
			{
				posConfig.itemSetup.isBar = false;
			}
			// The three checks guard the list lookup: the menu toggle must be on, the list must be
			// loaded and an item must be selected. Otherwise branch_jg keeps its previous value.
			if (pnlSystemSet1.btnIsPosMenu.Checked && menulist != null && this.pnlSystemSet1.cmbSelMenu.SelectedIndex >= 0)
			{
				posConfig.itemSetup.branch_jg = menulist[this.pnlSystemSet1.cmbSelMenu.SelectedIndex].branch_jg;
			}
			// The same selected stock value goes both to the runtime SysParam and to the saved
			// configuration, so both agree after a save.
			SysParam.StockNo = Utils.ToStringEx(this.pnlSystemSet1.cmbSelStock.SelectedValue);
			posConfig.itemSetup.stock = Utils.ToStringEx(this.pnlSystemSet1.cmbSelStock.SelectedValue);//库存
			// menu_no is saved even when the POS-menu toggle is off, so the last selected menu is
			// kept for the next time it is turned on.
			posConfig.itemSetup.menu_no = Utils.ToStringEx(this.pnlSystemSet1.cmbSelMenu.SelectedValue);

			posConfig.setupOpSet.RefreshTime = Utils.ToIntEx(pnlUiSet1.txtRefresh.Text.Trim());
			posConfig.setupOpSet.LockTime = Utils.ToIntEx(pnlSystemSet1.txtLockTime.Text.Trim());
			posConfig.setupOpSet.CardMold = pnlSystemSet1.cmbCardMold.SelectedIndex;
			posConfig.setupOpSet.AutomaticOrder = pnlSystemSet1.btnAutomaticOrder.Checked;
			posConfig.setupOpSet.VoicePlay = pnlSystemSet1.btnVoicePlay.Checked;
			// Convert.ToString turns a null SelectedItem into an empty string, so saving with no
			// port selected clears RfidComPort instead of keeping the old port.
			posConfig.setupOpSet.RfidComPort = Convert.ToString(pnlSystemSet1.cmbComPort.SelectedItem);//选中的串口
			posConfig.setupOpSet.IsInitComPort = pnlSystemSet1.btnIsRfidMac.Checked;
			posConfig.setupOpSet.IsRestartAfterSave = pnlSystemSet1.btnIsRestartAfterSave.Checked;
			posConfig.setupOpSet.IsCookPrintTip = pnlSystemSet1.btncookprinttip.Checked;
			posConfig.setupOpSet.IsNormalQnty = pnlSystemSet1.btnNormalQnty.Checked;
			posConfig.setupOpSet.IsGiveAutomaticOrder = pnlSystemSet1.btnGiveAutomaticOrder.Checked;
			posConfig.setupOpSet.IsUnionRetaindesk = pnlSystemSet1.btnUnionRetaindesk.Checked;
		}
		#endregion


		#region "保存广告设置" 方法
		/// <summary>
		/// Copies the customer-display advertising options into posConfig.adSetup. The image
		/// interval is clamped to a positive default.
		/// </summary>
		private void SaveAdSetup()
		{
			posConfig.adSetup.isShowAD = pnlDisplsySet1.cbxIsDisplay.Checked;
			posConfig.adSetup.isShowImg = pnlDisplsySet1.cbxIsShowImg.Checked;
			// A converted value of zero or below falls back to 5 seconds. For example, "8" saves
			// 8, while "0" and "-3" both save 5.
			posConfig.adSetup.ImgDate = Utils.ToIntEx(pnlDisplsySet1.txtImgDate.Text) > 0 ? Utils.ToIntEx(pnlDisplsySet1.txtImgDate.Text) : 5;//默认5秒
			posConfig.adSetup.isImgUrl = pnlDisplsySet1.txtPicUrl.Text;
			posConfig.adSetup.bQRcode = pnlDisplsySet1.btnIsQRCode.Checked;
		}

		/// <summary>
		/// Restores only the two display checkboxes. LoadPrintSetup also fills these, plus the
		/// image URL, interval and QR toggle.
		/// </summary>
		private void SetAdSetup()
		{
			pnlDisplsySet1.cbxIsDisplay.Checked = PosConfig.PosInstance.adSetup.isShowAD;
			pnlDisplsySet1.cbxIsShowImg.Checked = PosConfig.PosInstance.adSetup.isShowImg;
		}
		#endregion
		#region "保存销售设置" 方法
		/// <summary>
		/// Saves the item grid rows and columns and the two item-screen toggles that SetUISetup
		/// loads at its start.
		/// </summary>
		private void SaveSaleSetup()
		{

			posConfig.itemSetup.iCol = Utils.ToIntEx(pnlUiSet1.txtItemCol.Text);
			posConfig.itemSetup.iRow = Utils.ToIntEx(pnlUiSet1.txtItemRow.Text);
			posConfig.itemSetup.NewUI = pnlUiSet1.btnNewUI.Checked;
			posConfig.itemSetup.PrepPay = pnlUiSet1.btnPrepPay.Checked;

		}
		#endregion

		#region "保存打印设置" 方法
		/// <summary>
		/// Saves the print mode chosen by the radio buttons, copies, lines and template numbers,
		/// plus only the connection fields that belong to the chosen mode.
		/// </summary>
		private void SavePrintSetup()
		{
			// If none of the five radio buttons is checked, PrintType keeps its previous value,
			// and the mode-specific branch below follows that old value.
			if (pnlPrintSetup1.pnlPrint1.btnDrivePrint.Checked)
				posConfig.PrintSetup.PrintType = Model.PrintMode.驱动打印;
			else if (pnlPrintSetup1.pnlPrint1.btnNonePrint.Checked)
			{
				posConfig.PrintSetup.PrintType = Model.PrintMode.不打印;
			}
			else if (pnlPrintSetup1.pnlPrint1.bntIpPrint.Checked)
				posConfig.PrintSetup.PrintType = Model.PrintMode.网口打印1;
			else if (pnlPrintSetup1.pnlPrint1.btnLptPrint.Checked)
				posConfig.PrintSetup.PrintType = Model.PrintMode.LPT打印;
			else if (pnlPrintSetup1.pnlPrint1.btnComPrint.Checked)
				posConfig.PrintSetup.PrintType = Model.PrintMode.COM打印;
			posConfig.PrintSetup.PrintLine = pnlPrintSetup1.pnlPrint1.numPrintLine.Value;
			posConfig.PrintSetup.PrintNum = pnlPrintSetup1.pnlPrint1.numPrintNum.Value;
			// Template numbers come from the SelectedValue of combos bound to print_no in
			// LoadPrintSetup. A combo with no selection saves whatever ToStringEx makes of null.
			posConfig.PrintSetup.TableList_Print_no = Utils.ToStringEx(pnlPrintSetup1.pnlPrint1.cmbTableListName.SelectedValue);
			posConfig.PrintSetup.ISFindTableList = pnlPrintSetup1.pnlPrint1.btnTableList.Checked;
			posConfig.PrintSetup.IsRemItem = pnlPrintSetup1.pnlPrint1.btnIsRemItem.Checked;

			posConfig.PrintSetup.IsKCPayPrint = pnlPrintSetup1.btnIsKCPayPrint.Checked;
			posConfig.PrintSetup.IsQJPrintTotalOrder = pnlPrintSetup1.btnPrintTotalOrder.Checked;
			posConfig.PrintSetup.IsPrepareMeal = pnlPrintSetup1.btnPrepareMeal.Checked;

			posConfig.PrintSetup.BillOfAccountsName = Utils.ToStringEx(pnlPrintSetup1.pnlPrint1.cmbBillOfAccountsName.SelectedValue);
			posConfig.PrintSetup.PreplayTheBillName = Utils.ToStringEx(pnlPrintSetup1.pnlPrint1.cmbPreplayTheBillName.SelectedValue);
			posConfig.PrintSetup.TDPrintNum = pnlPrintSetup1.pnlPrint1.TDnumPrintNum.Value;
			// Only the fields of the active mode are written. Fields of the other modes keep their
			// old values, so switching back restores them.
			if (posConfig.PrintSetup.PrintType.Equals(PrintMode.网口打印1))
			{
				// In network mode the printer-list combo's text is stored as the printer address.
				// In driver mode (below), the same control supplies the printer name.
				posConfig.PrintSetup.PrintIP = pnlPrintSetup1.pnlPrint1.cmbPrintList.Text;
				posConfig.PrintSetup.PrinterMold = Utils.ToStringEx(pnlPrintSetup1.pnlPrint1.cmbPrintModel1.SelectedItem);
				posConfig.PrintSetup.CutCmd = pnlPrintSetup1.pnlPrint1.txtCutPaper.Text;
			}
			else if (posConfig.PrintSetup.PrintType.Equals(PrintMode.驱动打印))
			{
				if (pnlPrintSetup1.pnlPrint1.cmbPrintList != null)
					posConfig.PrintSetup.PrinterName = pnlPrintSetup1.pnlPrint1.cmbPrintList.Text;

			}
			else if (posConfig.PrintSetup.PrintType.Equals(PrintMode.LPT打印))
			{
				if (pnlPrintSetup1.pnlPrint1.cmbPrintList != null)
				{
					// LPT and COM modes read the same two controls, the printer-model combo's text
					// and the port-name box, into different configuration fields.
					posConfig.PrintSetup.LptPost = pnlPrintSetup1.pnlPrint1.cmbPrintModel1.Text;
					posConfig.PrintSetup.LptPostName = pnlPrintSetup1.pnlPrint1.txtPostName.Text;
				}
			}
			else if (posConfig.PrintSetup.PrintType.Equals(PrintMode.COM打印))
			{
				if (pnlPrintSetup1.pnlPrint1.cmbPrintList != null)
				{
					posConfig.PrintSetup.ComPrint = pnlPrintSetup1.pnlPrint1.cmbPrintModel1.Text;
					posConfig.PrintSetup.ComPrintName = pnlPrintSetup1.pnlPrint1.txtPostName.Text;
				}
			}

		}

		/// <summary>
		/// 加载打印端口参数
		/// </summary>
		private void LoadPrintSetup()
		{
			// Any exception is only logged. A failure partway through leaves the controls after
			// that point unfilled, with no message to the user.
			try
			{

				pnlPrintSetup1.btnTDPrint.Checked = posConfig.PrintSetup.IsTDPrint;
				pnlPrintSetup1.btnIsPrint.Checked = posConfig.PrintSetup.IsPrint;

				// Each case checks exactly one of the five mode radio buttons and clears the other
				// four, keeping the group consistent with PrintType. A mode with no case leaves
				// the radios as they were.
				switch (posConfig.PrintSetup.PrintType)
				{
					case PrintMode.COM打印:
						pnlPrintSetup1.pnlPrint1.bntIpPrint.Checked = false;
						pnlPrintSetup1.pnlPrint1.btnDrivePrint.Checked = false;
						pnlPrintSetup1.pnlPrint1.btnNonePrint.Checked = false;
						pnlPrintSetup1.pnlPrint1.btnLptPrint.Checked = false;
						pnlPrintSetup1.pnlPrint1.btnComPrint.Checked = true;
						SelPrintPost(PrintMode.COM打印, 0);//加载打印机列表
						break;
					case PrintMode.驱动打印:
						pnlPrintSetup1.pnlPrint1.bntIpPrint.Checked = false;
						pnlPrintSetup1.pnlPrint1.btnDrivePrint.Checked = true;
						pnlPrintSetup1.pnlPrint1.btnNonePrint.Checked = false;
						pnlPrintSetup1.pnlPrint1.btnLptPrint.Checked = false;
						pnlPrintSetup1.pnlPrint1.btnComPrint.Checked = false;
						// Only driver mode restores the saved printer name into the list text and
						// calls PrintList. The other modes go through SelPrintPost with their own
						// mode.
						pnlPrintSetup1.pnlPrint1.cmbPrintList.Text = posConfig.PrintSetup.PrinterName;
						PrintList();//加载打印机列表
						break;
					// The network printer (网口打印1, which SavePrintSetup writes, is 网口打印 of the printing code).
					case PrintMode.网口打印1:
						pnlPrintSetup1.pnlPrint1.bntIpPrint.Checked = true;
						pnlPrintSetup1.pnlPrint1.btnDrivePrint.Checked = false;
						pnlPrintSetup1.pnlPrint1.btnNonePrint.Checked = false;
						pnlPrintSetup1.pnlPrint1.btnLptPrint.Checked = false;
						pnlPrintSetup1.pnlPrint1.btnComPrint.Checked = false;
						SelPrintPost(PrintMode.网口打印1, 0);
						break;
					case PrintMode.LPT打印:
						pnlPrintSetup1.pnlPrint1.bntIpPrint.Checked = false;
						pnlPrintSetup1.pnlPrint1.btnDrivePrint.Checked = false;
						pnlPrintSetup1.pnlPrint1.btnNonePrint.Checked = false;
						pnlPrintSetup1.pnlPrint1.btnLptPrint.Checked = true;
						pnlPrintSetup1.pnlPrint1.btnComPrint.Checked = false;
						SelPrintPost(PrintMode.LPT打印, 0);
						break;
					case PrintMode.不打印:
						pnlPrintSetup1.pnlPrint1.bntIpPrint.Checked = false;
						pnlPrintSetup1.pnlPrint1.btnDrivePrint.Checked = false;
						pnlPrintSetup1.pnlPrint1.btnNonePrint.Checked = true;
						pnlPrintSetup1.pnlPrint1.btnLptPrint.Checked = false;
						pnlPrintSetup1.pnlPrint1.btnComPrint.Checked = false;
						SelPrintPost(PrintMode.不打印, 0);
						break;
				}

				// The NumericUpDown setter throws if the stored value is outside the control's
				// Minimum to Maximum range. The outer catch then skips everything below.
				pnlPrintSetup1.pnlPrint1.numPrintLine.Value = posConfig.PrintSetup.PrintLine;
				pnlPrintSetup1.pnlPrint1.numPrintNum.Value = posConfig.PrintSetup.PrintNum;
				// Template combos are bound only when printer templates were loaded. With an empty
				// list they keep any earlier binding.
				if (listbi_print != null && listbi_print.Count > 0)
				{

					// print_style is stored as the decimal string of the style enum's integer
					// value, so the enum is cast to int and converted before comparing.
					pnlPrintSetup1.pnlPrint1.cmbTableListName.DataSource = listbi_print.FindAll(delegate (bi_printinfoParam x) { return x.print_style == Utils.ToStringEx((int)PrintStyle.清单打印模式); });
					pnlPrintSetup1.pnlPrint1.cmbTableListName.DisplayMember = "print_name";
					pnlPrintSetup1.pnlPrint1.cmbTableListName.ValueMember = "print_no";
					if (posConfig.PrintSetup.TableList_Print_no != null)
					{
						pnlPrintSetup1.pnlPrint1.cmbTableListName.SelectedValue = posConfig.PrintSetup.TableList_Print_no;
					}
					else
					{
						// -1 is an integer, not a print_no string, so it matches no template. It
						// leaves the combo without a saved choice when none was stored.
						pnlPrintSetup1.pnlPrint1.cmbTableListName.SelectedValue = -1;
					}

					/*结账单模板选择*/
					pnlPrintSetup1.pnlPrint1.cmbBillOfAccountsName.DataSource
						= listbi_print.FindAll(x => x.print_style == Utils.ToStringEx((int)PrintStyle.结账小票打印模式));
					pnlPrintSetup1.pnlPrint1.cmbBillOfAccountsName.DisplayMember = "print_name";
					pnlPrintSetup1.pnlPrint1.cmbBillOfAccountsName.ValueMember = "print_no";
					if (posConfig.PrintSetup.BillOfAccountsName != null)
					{
						pnlPrintSetup1.pnlPrint1.cmbBillOfAccountsName.SelectedValue = posConfig.PrintSetup.BillOfAccountsName;
					}
					else
					{
						pnlPrintSetup1.pnlPrint1.cmbBillOfAccountsName.SelectedValue = -1;
					}
					/*-------------END-------------*/

					/*预打账单模板选择*/
					pnlPrintSetup1.pnlPrint1.cmbPreplayTheBillName.DataSource
						= listbi_print.FindAll(x => x.print_style == Utils.ToStringEx((int)PrintStyle.预打账单打印模式));
					pnlPrintSetup1.pnlPrint1.cmbPreplayTheBillName.DisplayMember = "print_name";
					pnlPrintSetup1.pnlPrint1.cmbPreplayTheBillName.ValueMember = "print_no";
					if (posConfig.PrintSetup.PreplayTheBillName != null)
					{
						pnlPrintSetup1.pnlPrint1.cmbPreplayTheBillName.SelectedValue = posConfig.PrintSetup.PreplayTheBillName;
					}
					else
					{
						pnlPrintSetup1.pnlPrint1.cmbPreplayTheBillName.SelectedValue = -1;
					}
					/*-------------END-------------*/


				}
				// These flags and the copy count are restored outside the template block, so they
				// load even when no templates exist.
				pnlPrintSetup1.pnlPrint1.btnTableList.Checked = posConfig.PrintSetup.ISFindTableList;
				pnlPrintSetup1.pnlPrint1.btnIsRemItem.Checked = posConfig.PrintSetup.IsRemItem;

				pnlPrintSetup1.btnIsKCPayPrint.Checked = posConfig.PrintSetup.IsKCPayPrint;
				pnlPrintSetup1.btnPrintTotalOrder.Checked = posConfig.PrintSetup.IsQJPrintTotalOrder;
				pnlPrintSetup1.btnPrepareMeal.Checked = posConfig.PrintSetup.IsPrepareMeal;
				pnlPrintSetup1.pnlPrint1.TDnumPrintNum.Value = posConfig.PrintSetup.TDPrintNum;

				// The advertising settings are restored here too, including the fields that
				// SetAdSetup does not cover and that SaveAdSetup writes.
				pnlDisplsySet1.cbxIsDisplay.Checked = posConfig.adSetup.isShowAD;
				pnlDisplsySet1.cbxIsShowImg.Checked = posConfig.adSetup.isShowImg;
				pnlDisplsySet1.txtPicUrl.Text = posConfig.adSetup.isImgUrl;
				pnlDisplsySet1.txtImgDate.Text = Utils.ToStringEx(posConfig.adSetup.ImgDate);
				pnlDisplsySet1.btnIsQRCode.Checked = posConfig.adSetup.bQRcode;

			}
			catch (Exception ex)
			{
				// The log records the form's type and the exception. Execution continues normally
				// after the catch, with no rethrow.
				Log.WriteLog(this.GetType(), ex);
			}
		}

		#endregion

	}
}
