/*
 * Builds and drives the receipt-settings panel of a POS client. The panel is a scrolling column of
 * rows, each pairing a label with a yes/no toggle, a numeric spinner or a text box, beside a
 * preview picture. The public int properties turn each toggle into 1 or 0 and each spinner into
 * its Value, so callers exchange plain numbers with the controls. ShowInfo fills the rows from
 * stored settings for a given id through XmlHelper and copies several of them into SystemCfg on
 * the way. getFont does the same for the two print fonts. InitializeComponent must run first, in
 * the constructor, because every property reaches straight into the controls it creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    ///小票设置
    /// </summary>
    public partial class PanelPageSet : UserControl
    {
        #region  //声明公共变量

        //名称宽度
        public int NameWd
        {
            // Each width property is a thin pass-through to a NumerDownEx Value. No range check
            // happens here, so any limit comes from the spinner itself.
            get { return ndExPageSet_namewd.Value; }

            set { ndExPageSet_namewd.Value = value; }
        }
        //数量宽度
        public int QtyWd2
        {
            get { return ndExPageSet_qtyWd2.Value; }

            set { ndExPageSet_qtyWd2.Value = value; }
        }
        //单价宽度
        public int PriceWd
        {
            get { return ndExPageSet_priceWd.Value; }

            set { ndExPageSet_priceWd.Value = value; }
        }
        //颜色宽度
        public int ColorWd
        {
            get { return ndExPageSet_ColorWidth.Value; }

            set { ndExPageSet_ColorWidth.Value = value; }
        }
        //尺码宽度
        public int CmWd
        {
            get { return ndExPageSet_CMWidth.Value; }

            set { ndExPageSet_CMWidth.Value = value; }
        }
        //小票宽度
        public int PageWd
        {
            get { return ndExPageSet_pageWd.Value; }

            set
            {
                // Snaps the width to one of the two values named on label68: 32 for 58 mm paper
                // and 54 for 80 mm. A value of 25 passes this test and becomes 32, and the next
                // test keeps it. A value of 45 fails this test, passes the next one and becomes
                // 54. The values 32 and 54 stay as they are, and anything below 20, such as 15,
                // passes through unchanged.
                value = (value < 30 && value >= 20) ? 32 : value;
                // Must run after the line above, and needs the != 32 test, so that a value just
                // turned into 32 is not pushed on to 54.
                value = (value >= 30 && value != 32) ? 54 : value;
                ndExPageSet_pageWd.Value = value;
            }
        }
        //货号打印长度
        public int BarcodeLen
        {
            // Bound to the spinner beside lblBarcodeLen in the barcode row, not to
            // ndExPageSet_barcodewd in the width section.
            get { return ndExPageSet_barcodelen.Value; }

            set { ndExPageSet_barcodelen.Value = value; }
        }
        //小计宽度
        public int SumMoneyWd
        {
            get { return ndExPageSet_sumMoneyWd.Value; }

            set { ndExPageSet_sumMoneyWd.Value = value; }
        }
        //原价宽度
        public int OrgPriceWd
        {
            get { return ndExPageSet_orgPriceWd.Value; }

            set { ndExPageSet_orgPriceWd.Value = value; }
        }


        //显示货号
        public int Subno
        {
            // Every toggle property follows this pattern. The getter yields only 1 or 0, and the
            // setter checks for exactly 1, so 0, 2 or -1 all leave the toggle off.
            get { return ChkExPageSet_Subno.Checked ? 1 : 0; }
            set { ChkExPageSet_Subno.Checked = (value == 1); }
        }


        //显示照片
        public int PrintImage
        {
            // Only the on/off switch of the image row; the path and the X/Y offsets in the same
            // row have their own properties.
            get { return cbIsPrintImage.Checked ? 1 : 0; }
            set
            {
                cbIsPrintImage.Checked = (value == 1);
            }
        }

        /// <summary>
        /// 显示尺码
        /// </summary>
        public int ShowType
        {
            // One of the three switches that cmbPrintModel_SelectedIndexChanged rewrites when a
            // template is picked.
            get { return ChkExPageSet_Size.Checked ? 1 : 0; }
            set { ChkExPageSet_Size.Checked = (value == 1); }
        }

        /// <summary>
        /// 显示颜色
        /// </summary>
        public int ShowtypeName
        {
            get { return ChkExPageSet_Color.Checked ? 1 : 0; }
            set { ChkExPageSet_Color.Checked = (value == 1); }
        }

        //显示条码
        public int Barcode
        {
            get { return ChkExPageSet_Barcode.Checked ? 1 : 0; }
            // Turned on only by the barcode template and cleared by the other three.
            set { ChkExPageSet_Barcode.Checked = (value == 1); }
        }
        /// <summary>
        /// 打印品名
        /// </summary>
        public int ShowItemName
        {
            get { return ChkExPageSet_name.Checked ? 1 : 0; }
            set { ChkExPageSet_name.Checked = (value == 1); }
        }
        /// <summary>
        /// 数量
        /// </summary>
        public int ShowQty
        {
            // ShowInfo defaults this to 1 when nothing is stored, unlike most toggles.
            get { return ChkExPageSet_qty.Checked ? 1 : 0; }
            set { ChkExPageSet_qty.Checked = (value == 1); }
        }
        /// <summary>
        /// 打印图片路径
        /// </summary>
        public string PrintImgPath
        {
            // txtPrintImg is read-only in the layout, so the path changes only through this setter
            // or through code that writes the box directly.
            get { return txtPrintImg.Text; }
            set { txtPrintImg.Text = value; }
        }

      
        /// <summary>
        /// 小票标题宽字体显示指令
        /// </summary>
        public string BigTitile
        {
            // Raw box text, passed on without trimming or checking. ShowInfo loads it from the
            // Print section rather than PageSet.
            get { return txtBigTItile.Text; }
            set { txtBigTItile.Text = value; }
        }


        /// <summary>
        /// 小票内容字体
        /// </summary>
        public string ContextFont
        {
            // The combo is a drop-down list whose items are filled only by btnSetFontSize_Click.
            // Until then the setter has no list entries to match against.
            get { return cboContentFont.Text; }
            set { cboContentFont.Text = value; }
        }

        /// <summary>
        /// 打印的题目字体
        /// </summary>
        public string TitleFont
        {
            get { return cboTitleFont.Text; }
            set { cboTitleFont.Text = value; }
        }
        /// <summary>
        /// 切纸指令
        /// </summary>
        public string SheetFlag
        {
            // ShowInfo defaults this to a carriage return ("\r") when no value is stored.
            get { return txtCutPaper.Text; }
            set { txtCutPaper.Text = value; }
        }

        //图片X轴
        public int GdX
        {
            // Parses the box text with Convert.ToInt32, so non-numeric or empty text throws
            // FormatException. The layout starts the box at "128", keeps it disabled and caps it
            // at 5 characters.
            get { return Convert.ToInt32(TxtDis_X.Text); }

            // Writes the decimal text of the number, so reading GdX back returns the same value.
            set { TxtDis_X.Text = value.ToString(); }
        }
        //图片Y轴
        public int GdY
        {
            // Same parsing and exceptions as GdX, against TxtDis_Y.
            get { return Convert.ToInt32(TxtDis_Y.Text); }

            set { TxtDis_Y.Text = value.ToString(); }
        }

        //是否打印单价
        public int ShowMoney
        {
            get { return ChkExPageSet_price.Checked ? 1 : 0; }

            set { ChkExPageSet_price.Checked = (value == 1); }
        }

        //显示原价
        public int ShowOrgPrice
        {
            get { return ChkExPageSet_OrgPrice.Checked ? 1 : 0; }
            set { ChkExPageSet_OrgPrice.Checked = (value == 1); }
        }

        //是否换行
        public int ShowFeedLine
        {
            // Shares the panelLine33 row with NameIsFeedLine. The two toggles are stored under
            // separate keys and both copied into SystemCfg by ShowInfo.
            get { return ChkExPageSet_FeedLine.Checked ? 1 : 0; }

            set { ChkExPageSet_FeedLine.Checked = (value == 1); }
        }

        //单品做法和口味是否换行
        public int IsWrapTaste
        {
            get { return chkIsWrapTaste.Checked ? 1 : 0; }

            set { chkIsWrapTaste.Checked = (value == 1); }
        }

        //是否打印原价金额
        public int IsPrintOrgAmount
        {
            get { return cbIsPrintOrgAmount.Checked ? 1 : 0; }
            set { cbIsPrintOrgAmount.Checked = (value == 1); }
        }

        //是否打印赠送商品
        public int IsPrintGiveGoods
        {
            get { return cbIsPrintGiveGoods.Checked ? 1 : 0; }
            set { cbIsPrintGiveGoods.Checked = (value == 1); }
        }

        //是否打印销售时间
        public int IsPrintSaleTime
        {
            get { return cbxIsPrintSaleTime.Checked ? 1 : 0; }
            set { cbxIsPrintSaleTime.Checked = (value == 1); }
        }

        /// <summary>
        /// 小票流水号截取
        /// </summary>
        public int IsSaleIOnlyPrintFlowNo
        {
            // Its row, panelLine46, is hidden in the layout, but ShowInfo still loads the toggle,
            // so the value survives even though it cannot be seen.
            get { return chkIsSaleIOnlyPrintFlowNo.Checked ? 1 : 0; }
            set { chkIsSaleIOnlyPrintFlowNo.Checked = (value == 1); }
        }

        //是否打印支付单号
        public int IsPrintPayNo
        {
            get { return cbxIsPrintPayNo.Checked ? 1 : 0; }
            set { cbxIsPrintPayNo.Checked = (value == 1); }
        }

        //是否打印总数量
        public int IsPrintSumQty
        {
            get { return cbxIsPrintSumQty.Checked ? 1 : 0; }
            set { cbxIsPrintSumQty.Checked = (value == 1); }
        }

        //是否打印抹零金额
        public int IsPrintRoundAmt
        {
            get { return cbxIsPrintRoundAmt.Checked ? 1 : 0; }
            set { cbxIsPrintRoundAmt.Checked = (value == 1); }
        }



        /// <summary>
        /// 是否打印单品备注
        /// </summary>
        public int IsPrintDPRemark
        {
            get { return chkIsPrintDPRemark.Checked ? 1 : 0; }
            set { chkIsPrintDPRemark.Checked = (value == 1); }
        }
        /// <summary>
        /// 是否打印单品折让
        /// </summary>
        public int IsPrintItemZRAmt
        {
            // The pnlPrintItemZRAmt row is hidden in the layout. The toggle is still loaded and
            // readable through this property.
            get { return chkbtnPrintItemZRAmt.Checked ? 1 : 0; }
            set { chkbtnPrintItemZRAmt.Checked = (value == 1); }
        }
        //是否打印优惠金额
        public int IsPrintYouHuiPrice
        {
            get { return cbxIsPrintYouHuiPrice.Checked ? 1 : 0; }
            set { cbxIsPrintYouHuiPrice.Checked = (value == 1); }
        }



        /// <summary>
        /// 是否打印重量/米数(0:否,1:是)
        /// </summary>
        public int IsPrinWAmount
        {
            // Backs the weighing-quantity row. ShowInfo reads it from a key spelled
            // PageSet_IsPrinWeightAmount and copies it to SystemCfg.PrintWeightAmount.
            get { return cbIsPrinWAmount.Checked ? 1 : 0; }
            set { cbIsPrinWAmount.Checked = (value == 1); }
        }

        //是否打印只有促销折扣
        public int IsSpecresultDiscountRate
        {
            get { return chkSpecresultDiscountRate.Checked ? 1 : 0; }
            set { chkSpecresultDiscountRate.Checked = (value == 1); }
        }

        //是否打印折扣率
        public int DisCountRate
        {
            // ShowInfo mirrors this value into SystemCfg.BillDisCountRate, and the shop-type
            // override forces it to 0.
            get { return ChkExPageSet_DiscountRate.Checked ? 1 : 0; }
            set { ChkExPageSet_DiscountRate.Checked = (value == 1); }
        }
        //是否换行
        public int NameIsFeedLine
        {
            get { return chkNameIsFeedLine.Checked ? 1 : 0; }

            set { chkNameIsFeedLine.Checked = (value == 1); }
        }

        /// <summary>
        /// 是否去掉金额多余的0(0:否,1:是)
        /// </summary>
        public int IsTrimZero
        {
            get { return cbxIsTrimZero.Checked ? 1 : 0; }
            set { cbxIsTrimZero.Checked = (value == 1); }
        }

        //品名单独一行
        public int Nameonlyrow
        {
            // The layout starts this toggle checked, but ShowInfo defaults it to 0, so it ends up
            // off whenever no value is stored.
            get { return chkNameonlyRow.Checked ? 1 : 0; }

            set { chkNameonlyRow.Checked = (value == 1); }
        }
        /// <summary>
        /// 是否打印单位
        /// </summary>
        public int ShowUnit
        {
            get { return ChkExPageSet_unit.Checked ? 1 : 0; }
            set { ChkExPageSet_unit.Checked = (value == 1); }
        }
        /// <summary>
        /// 是否打印市别餐牌号
        /// </summary>
        public int PrintDeskNo
        {
            get { return cbxIsPrintDeskNo.Checked ? 1 : 0; }
            set { cbxIsPrintDeskNo.Checked = (value == 1); }
        }


        /// <summary>
        /// 是否打印餐流水号
        /// </summary>
        public int PrintFlowNo
        {
            get { return cbxIsPrintFlowNo.Checked ? 1 : 0; }
            set { cbxIsPrintFlowNo.Checked = (value == 1); }
        }


        /// <summary>
        /// 是否打印员工
        /// </summary>
        public int PrintSalemn
        {
            get { return cbxIsPrintSaleman.Checked ? 1 : 0; }
            set { cbxIsPrintSaleman.Checked = (value == 1); }
        }

        /// <summary>
        /// 是否打印软件店名
        /// </summary>
        public int PrintSoftName
        {
            get { return cbxIsPrintSoftName.Checked ? 1 : 0; }
            set { cbxIsPrintSoftName.Checked = (value == 1); }
        }


        /// <summary>
        /// 是否打印小票不打印小票单号
        /// </summary>
        public int PrintSheetNo
        {
            // A checked box means the sheet number is left off, because the row label phrases the
            // question in the negative.
            get { return cbxIsPrintSheetNo.Checked ? 1 : 0; }
            set { cbxIsPrintSheetNo.Checked = (value == 1); }
        }

        /// <summary>
        /// 是否打印会员地址
        /// </summary>
        public int PrintVipAddress
        {
            get { return cbxIsPrintVipAddress.Checked ? 1 : 0; }
            set { cbxIsPrintVipAddress.Checked = (value == 1); }
        }
        /// <summary>
        /// 是否打印会员本次积分
        /// </summary>
        public int PrintThisVipIntegral
        {
            get { return cbxIsPrintThisVipIntegral.Checked ? 1 : 0; }
            set { cbxIsPrintThisVipIntegral.Checked = (value == 1); }
        }
        /// <summary>
        /// 是否打印会员积分
        /// </summary>
        public int PrintVipIntegral
        {
            get { return cbxIsPrintVipIntegral.Checked ? 1 : 0; }
            set { cbxIsPrintVipIntegral.Checked = (value == 1); }
        }

        /// <summary>
        /// 是否打印会员储值
        /// </summary>
        public int PrintVipStore
        {
            get { return cbxIsPrintVipStore.Checked ? 1 : 0; }
            set { cbxIsPrintVipStore.Checked = (value == 1); }
        }

        /// <summary>
        /// 是否打印会员手机号
        /// </summary>
        public int PrintVipTel
        {
            get { return chkpnlPrintVipTel.Checked ? 1 : 0; }
            set { chkpnlPrintVipTel.Checked = (value == 1); }
        }
        /// <summary>
        /// Backed by chkPrintHideVipTel, the row for printing the member phone partly hidden.
        /// ShowInfo fills it from the key PageSet_PrintPhone.
        /// </summary>
        public int PrintPhone
        {
            get { return chkPrintHideVipTel.Checked ? 1 : 0; }
            set { chkPrintHideVipTel.Checked = (value == 1); }
        }
        /// <summary>
        /// 是否打印会员名称
        /// </summary>
        public int PrintVipName
        {
            get { return cbxIsPrintVipName.Checked ? 1 : 0; }
            set { cbxIsPrintVipName.Checked = (value == 1); }
        }

        /// <summary>
        /// 是否打印会员卡号
        /// </summary>
        public int PrintVipCard
        {
            get { return cbxIsPrintVipCard.Checked ? 1 : 0; }
            set { cbxIsPrintVipCard.Checked = (value == 1); }
        }


        /// <summary>
        /// 会员卡号隐藏
        /// </summary>
        public int ISPrintPartVipNo
        {
            // Controls partial hiding of the card number and is independent of PrintVipCard, which
            // decides whether the card number prints at all.
            get { return cbxIsPrintPartVipNo.Checked ? 1 : 0; }
            set { cbxIsPrintPartVipNo.Checked = (value == 1); }
        }

        /// <summary>
        /// 会员名称隐藏
        /// </summary>
        public int ISPrintPartVipName
        {
            get { return cbxIsPrintPartVipName.Checked ? 1 : 0; }
            set { cbxIsPrintPartVipName.Checked = (value == 1); }
        }


        /// <summary>
        /// 繁体打印
        /// </summary>
        public int PrintTraditional
        {
            // Loaded from PageSet_PrintTraditional with a default of 0.
            get { return cbxTraditional.Checked ? 1 : 0; }
            set { cbxTraditional.Checked = (value == 1); }
        }
        #endregion


        /// <summary>
        /// InitializeComponent must finish before any property is touched, since every getter and
        /// setter dereferences a control it creates.
        /// </summary>
        public PanelPageSet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on the Load event wired at the end of InitializeComponent. It only swaps in the
        /// preview image from CmdHelper.LoadThemePic and loads no setting values; ShowInfo does
        /// that.
        /// </summary>
        private void PanelPageSet_Load(object sender, EventArgs e)
        {
        
            //小票设置样式
            picPageStyle.Image = CmdHelper.LoadThemePic("默认小票.png");
        }

        /// <summary>
        /// 保存打印机型号
        /// </summary>
        /// <param name="ip"></param>
        public void SavePrintModel(string ip)
        { 
            //用于打印机型号
            if (CmdHelper.SetSysInfoValue(ip, CmdHelper.g_sPrinterType, rbt80.Checked ? "2" : "1") == false)
                return;
        }

        /// <summary>
        /// Loads the settings for the given id from XmlHelper into the controls, each with the
        /// fallback passed as the last argument. Most keys sit in the PageSet section; the
        /// big-title command and the image path come from Print. The shop-type block at the end
        /// runs last, so its forced values win over anything read before it.
        /// </summary>
        public void ShowInfo(int ip)
        {
            // Chained assignment puts the value read into SystemCfg.BillSumMoneyWd and then the
            // same value into the spinner, so the shared config and the panel match without a
            // second read.
            this.SumMoneyWd = SystemCfg.BillSumMoneyWd = XmlHelper.GetInt(ip,"PageSet", "PageSet_sumMoney_wd", 8);
            this.CmWd = SystemCfg.BillCmWd= XmlHelper.GetInt(ip, "PageSet", "PageSet_CM_wd", 4);
            this.ColorWd = SystemCfg.BillColorWd = XmlHelper.GetInt(ip, "PageSet", "PageSet_Color_wd", 8);
            this.PriceWd = SystemCfg.BillPriceWd = XmlHelper.GetInt(ip, "PageSet", "PageSet_price_wd", 8);
            this.QtyWd2 = SystemCfg.BillQtyWd2 = XmlHelper.GetInt(ip, "PageSet", "PageSet_qty_wd2", 8);
            this.OrgPriceWd = SystemCfg.BillOrgPrice = XmlHelper.GetInt(ip, "PageSet", "PageSet_orgPrice_wd", 8);
            // Unlike the widths above, only the panel keeps this value; SystemCfg gets no copy
            // here.
            this.BarcodeLen =XmlHelper.GetInt(ip, "PageSet", "PageSet_barcode_len", 8);
            this.sw_subno = XmlHelper.GetInt(ip, "PageSet", "PageSet_subno",0);
            // Flips the value just read: a stored 0 becomes 1, and any other stored value, such as
            // 1 or 2, becomes 0. The Subno toggle further down reads the same key again without
            // the flip.
            this.sw_subno = this.sw_subno == 0 ? 1 : 0;

            // SystemCfg.BillPage_wd keeps the raw stored number while the spinner shows the
            // snapped one. A stored 45 leaves 45 in SystemCfg but 54 in ndExPageSet_pageWd.
            this.PageWd = SystemCfg.BillPage_wd = XmlHelper.GetInt(ip, "PageSet", "PageSet_page_wd", 32);
            this.NameWd =SystemCfg.BillNameWd= XmlHelper.GetInt(ip, "PageSet", "PageSet_name_wd", 14);
            // The price toggle and the quantity toggle on the next line default to 1 when no value
            // is stored.
            this.ShowMoney = XmlHelper.GetInt(ip, "PageSet", "PageSet_price", 1);
            this.ShowQty = XmlHelper.GetInt(ip, "PageSet", "PageSet_qty", 1);
            this.Barcode =XmlHelper.GetInt(ip, "PageSet", "PageSet_barcode", 0);
            this.PrintImage = XmlHelper.GetInt(ip, "PageSet", "PageSet_Activimage", 0);
                //小票标题宽字体显示指令
            this.BigTitile = XmlHelper.Get(ip, "Print", "SF_PageDailog_bigtitletxt", "");
            this.PrintImgPath = XmlHelper.Get(ip, "Print", "SF_PageDailog_imgpath", "");
            this.ShowFeedLine = SystemCfg.PageSet_FeedLine = XmlHelper.GetInt(ip, "PageSet", "PageSet_FeedLine", 0);
            // The image offsets default to 128 each and go through GdX and GdY, which store them
            // as box text.
            this.GdX = (XmlHelper.GetInt(ip, "PageSet", "POSGDX", 128));
            this.GdY = (XmlHelper.GetInt(ip, "PageSet", "POSGDY", 128));
            this.Subno = XmlHelper.GetInt(ip, "PageSet", "PageSet_subno", 0);
            this.ShowOrgPrice = XmlHelper.GetInt(ip, "PageSet", "PageSet_orgPrice", 0);
            this.DisCountRate = SystemCfg.BillDisCountRate = XmlHelper.GetInt(ip, "PageSet", "PageSet_DiscountRate", 0);
       
            this.ShowType = XmlHelper.GetInt(ip, "PageSet", "PageSet_ShowSize", 0);
            this.ShowtypeName = XmlHelper.GetInt(ip, "PageSet", "PageSet_ShowColor", 0);
            this.NameIsFeedLine = SystemCfg.PageSet_NameFeedLine = XmlHelper.GetInt(ip, "PageSet", "PageSet_NameIsFeedLine", 0);
            this.Nameonlyrow =XmlHelper.GetInt(ip, "PageSet", "PageSet_Nameonlyrow", 0);

            this.IsWrapTaste = SystemCfg.PageSet_IsWrapTaste = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsWrapTaste", 0);
            // The trim-zero toggle defaults to on; the shop-type block may later force it off.
            this.IsTrimZero = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsTrimZero", 1);
            this.ShowUnit = SystemCfg.PageSet_ShowUnit = XmlHelper.GetInt(ip, "PageSet", "PageSet_ShowUnit", 0);
            // The table-number toggle defaults to 1, while the other print toggles in this run
            // default to 0.
            this.PrintDeskNo = XmlHelper.GetInt(ip, "PageSet", "PageSet_PrintDeskNo", 1);
            this.PrintFlowNo = XmlHelper.GetInt(ip, "PageSet", "PageSet_PrintFlowNo", 0);
            this.PrintSalemn = XmlHelper.GetInt(ip, "PageSet", "PageSet_PrintSalemn", 0);
            this.PrintSoftName = XmlHelper.GetInt(ip, "PageSet", "PageSet_PrintSoftName", 0);
            this.PrintSheetNo = XmlHelper.GetInt(ip, "PageSet", "PageSet_PrintSheetNo", 0);
            this.PrintVipAddress = XmlHelper.GetInt(ip, "PageSet", "PageSet_PrintVipAddress", 0);
            this.PrintThisVipIntegral = XmlHelper.GetInt(ip, "PageSet", "PageSet_PrintThisVipIntegral", 0);
            this.PrintVipIntegral = XmlHelper.GetInt(ip, "PageSet", "PageSet_PrintVipIntegral", 0);
            this.PrintVipStore = XmlHelper.GetInt(ip, "PageSet", "PageSet_PrintVipStore", 0);
            this.PrintPhone = XmlHelper.GetInt(ip, "PageSet", "PageSet_PrintPhone", 0);
            this.PrintVipTel = XmlHelper.GetInt(ip, "PageSet", "PageSet_PrintVipTel", 0);
            this.PrintVipName = XmlHelper.GetInt(ip, "PageSet", "PageSet_PrintVipName", 0);
            this.PrintVipCard = XmlHelper.GetInt(ip, "PageSet", "PageSet_PrintVipCard", 0);
            this.ISPrintPartVipNo = XmlHelper.GetInt(ip, "PageSet", "PageSet_ISPrintPartVipNo", 0);
            this.ISPrintPartVipName = XmlHelper.GetInt(ip, "PageSet", "PageSet_ISPrintPartVipName", 0);
            this.PrintTraditional = XmlHelper.GetInt(ip, "PageSet", "PageSet_PrintTraditional", 0);
            // The cut-paper command falls back to a single carriage return when nothing is stored.
            this.SheetFlag =XmlHelper.Get(ip,"PageSet","PageSet_SheetFlag", "\r");
            // These toggles have no wrapper property here, so the test is written inline. The
            // result matches the property setters: only a stored 1 turns a toggle on.
            this.chbIsPrintZRPrice.Checked = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsPrintZRPrice", 0)==1?true:false;
            // Evaluated right to left: the comparison result goes into SystemCfg.Printgoodsgroup
            // first and then into chkgoodgroupprint.Checked.
            this.chkgoodgroupprint.Checked =SystemCfg.Printgoodsgroup = XmlHelper.GetInt(ip, "PageSet", "PageSet_goodgroupprint", 0) == 1 ? true : false;
            this.chkIsPrintSSAmt.Checked = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsPrintSSAmt", 0) == 1 ? true : false;
            // The toggles read from PageSet_IsDealOffShowVpay, PageSet_IsDealOffShowSmallCls and
            // PageSet_IsPrintBWPay default to on; the rest of this group default to off.
            this.chkIsDealOffShowVpay.Checked = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsDealOffShowVpay", 1) == 1 ? true : false;
            this.chkIsDealOffShowSmallCls.Checked = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsDealOffShowSmallCls", 1) == 1 ? true : false;
            this.chkIsHideXJ.Checked = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsHideXJ", 0) == 1 ? true : false;
            this.chkIsContainsDealAmt.Checked = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsContainsDealAmt", 0) == 1 ? true : false;
            this.chkIsPrintBWPay.Checked = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsPrintBWPay", 1) == 1 ? true : false;
            this.chkNewPrintDealOff.Checked = XmlHelper.GetInt(ip, "PageSet", "PageSet_NewPrintDealOff", 0) == 1 ? true : false;
            this.btnPrintFullNameOfDeal.Checked = XmlHelper.GetInt(ip, "PageSet", "PageSet_PrintFullNameOfDeal", 0) == 1 ? true : false;

            this.IsPrintOrgAmount = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsPrintOrgAmount", 0);
            this.IsPrintGiveGoods = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsPrintGiveGoods", 1);
            this.IsPrintSaleTime = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsPrintSaleTime", 0);
            this.IsSaleIOnlyPrintFlowNo = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsSaleIOnlyPrintFlowNo", 0);
            this.IsPrintPayNo = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsPrintPayNo", 0);
            this.IsPrintSumQty = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsPrintSumQty", 0);
            this.IsPrintRoundAmt = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsPrintRoundAmt", 0);
            this.IsPrintYouHuiPrice = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsPrintYouHuiPrice", 0);

            this.IsPrintDPRemark = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsPrintDPRemark", 0);
            this.IsPrintItemZRAmt = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsPrintItemZRAmt", 0);
            // The key and the property are spelled differently. Anyone renaming either must keep
            // PageSet_IsPrinWeightAmount as the stored key.
            this.IsPrinWAmount = SystemCfg.PrintWeightAmount = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsPrinWeightAmount", 0);

            this.IsSpecresultDiscountRate = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsSpecresultDiscountRate", 0);
            this.shownewXSDialog(ip);
            this.IsPrintSalesInvitation = XmlHelper.GetInt(ip, "PageSet", "PageSet_IsPrintSalesInvitation", 0);
            this.ShowItemName = XmlHelper.GetInt(ip, "PageSet", "PageSet_ItemName", 0);
            // Font names default to an empty string here, while getFont falls back to 宋体.
            this.ContextFont = XmlHelper.Get(ip, "PageSet", "PageSet_ContextFont", "");
            this.TitleFont = XmlHelper.Get(ip, "PageSet", "PageSet_TitleFont", "");

            this.ShowInPut = XmlHelper.GetInt(ip,"PageSet","PageSet_IsPrintShowInPut", 0);
            this.IsPrintFractionTip = XmlHelper.GetInt(ip,"PageSet","PageSet_IsPrintFractionTip", 0);
            // When SystemCfg.sShopType equals "1000", this block forces a fixed set of switches
            // after every read above. As a result, the stored values for those switches never show
            // on the panel for that shop type.
            if (SystemCfg.sShopType == "1000")
            {
                this.IsPrintSalesInvitation = 0;
                this.IsPrintSalesInvitation = 0;
                this.ISPrintPartVipName = 0;
                this.IsPrintGiveGoods = 0;
                this.IsSpecresultDiscountRate = 1;
                this.IsWrapTaste = 1;
                this.IsPrintRoundAmt = 1;
                this.IsTrimZero = 0;
                this.DisCountRate = 0;
                this.IsPrinTastes = 1;
            }
        }


        #region 字体设置

        /// <summary>
        /// Visits every installed font family once and asks whether it has a bold style. The answer
        /// is discarded, and an ArgumentException from one family is swallowed so the loop still
        /// reaches the rest.
        /// </summary>
        private void setFisrt()
        {
            foreach (FontFamily ff in FontFamily.Families)
            {
                try
                {
                    ff.IsStyleAvailable(FontStyle.Bold);
                }
                catch (ArgumentException)
                {
                }
            }
        }
          /// <summary>
          /// Rebuilds both font lists from scratch. Clearing first keeps repeated clicks from
          /// duplicating entries, and both combos then get every installed family name in the order
          /// FontFamily.Families returns them. Any selection shown before the click is lost with
          /// the cleared items.
          /// </summary>
          private void btnSetFontSize_Click(object sender, EventArgs e)
          {
              cboTitleFont.Items.Clear();
              cboContentFont.Items.Clear();
              setFisrt();
              foreach (FontFamily ff in FontFamily.Families)
              { 
                  cboTitleFont.Items.Add(ff.Name);
                  cboContentFont.Items.Add(ff.Name);
              }
          }

        /// <summary>
        /// 获取字体设置
        /// </summary>
          public void getFont()
          {
              // Font names come from the current shop, SystemCfg.SelectedShopID, rather than from
              // an id argument. They go through the ContextFont and TitleFont properties, so the
              // combos are updated together with SystemCfg.
              try
              {

                  ContextFont = XmlHelper.Get(SystemCfg.SelectedShopID, "PageSet", "PageSet_ContextFont", "宋体");
                  TitleFont = XmlHelper.Get(SystemCfg.SelectedShopID, "PageSet", "PageSet_TitleFont", "宋体");
    
                  // A null or empty name falls back to 宋体, so SystemCfg always receives a
                  // non-empty font name even when the combo shows none.
                  SystemCfg.SalesTitleFont = (TitleFont == null || TitleFont == "") ? "宋体" : TitleFont;
                  SystemCfg.SalesTextFont = (ContextFont == null || ContextFont == "") ? "宋体" : ContextFont;
                  // The keys cross over: SalesTextLargeFont reads PageSet_TitleLargeFont (default
                  // 8), and SalesTitleLargeFont reads PageSet_ContentLargeFont (default 9).
                  // Swapping either key changes which size the title and the body get.
                  SystemCfg.SalesTextLargeFont = XmlHelper.GetInt(SystemCfg.SelectedShopID, "PageSet", "PageSet_TitleLargeFont", 8);
                  SystemCfg.SalesTitleLargeFont = XmlHelper.GetInt(SystemCfg.SelectedShopID, "PageSet", "PageSet_ContentLargeFont", 9);
              }
              catch (Exception e)
              {
                  // Reached on any exception from the reads above. It writes the values now on
                  // screen back under the same PageSet keys, with the same defaults used for
                  // reading.
                  XmlHelper.Add(SystemCfg.SelectedShopID, "PageSet", "PageSet_ContextFont", "宋体",this.cboContentFont.Text);
                  XmlHelper.Add(SystemCfg.SelectedShopID, "PageSet", "PageSet_TitleFont", "宋体", this.cboTitleFont.Text);
                  XmlHelper.Add(SystemCfg.SelectedShopID, "PageSet", "PageSet_TitleLargeFont", "8", "" + this.ndsize1.Text);
                  XmlHelper.Add(SystemCfg.SelectedShopID, "PageSet", "PageSet_ContentLargeFont", "9", "" + this.ndsize2.Text);
                  // Each of the three flag writes below happens only when the stored flag already
                  // reads 1; a stored 0 leaves it untouched. The cut-paper flag lives in the
                  // PrintSet section, unlike the others.
                  if (XmlHelper.GetInt(SystemCfg.SelectedShopID, "PageSet", "PageSet_OrientaPaper", 0)== 1)
                  {
                      XmlHelper.Add(SystemCfg.SelectedShopID, "PageSet", "PageSet_OrientaPaper", "0", this.cbOrientaPaper.Checked ? "1" : "0");
                  }
                  if (XmlHelper.GetInt(SystemCfg.SelectedShopID, "PageSet", "PageSet_FreePrint", 0) == 1)
                  {
                      XmlHelper.Add(SystemCfg.SelectedShopID, "PageSet", "PageSet_FreePrint", "0", this.cbFreePrint.Checked ? "1" : "0");
                  }
                  if (XmlHelper.GetInt(SystemCfg.SelectedShopID, "PrintSet", "PageSet_PrintCutPaper", 0) == 1)
                  {
                      XmlHelper.Add(SystemCfg.SelectedShopID, "PrintSet", "PageSet_PrintCutPaper", "0", this.PageSet_PrintCutPaper.Checked ? "1" : "0");
                  }
              }
          }
        #endregion

        /// <summary>
        /// 设置物理打印机型号
        /// </summary>
        /// <param name="code"></param>
        public void SetPrinterModel(string code)
        {
        }

        /// <summary>
        /// Picking a template only sets ShowType, ShowtypeName and Barcode, plus Subno for the
        /// item-number template; every other switch keeps its value.
        /// </summary>
        private void cmbPrintModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Matches the combo text exactly, leading spaces included, so these literals must stay
            // identical to the items added in InitializeComponent. Text that matches no case falls
            // to default and changes nothing.
            switch (this.cmbPrintModel.Text)
            {
                case "       品名+价格+数量+小计":
                    ShowType = 0;
                    ShowtypeName = 0;
                    Barcode = 0;
                    break;
                // Only this template turns Subno on, and no template turns it off again. After
                // picking this template and then another one, the item number stays enabled.
                case "货号/品名+价格+数量+小计":
                    ShowType = 0;
                    Subno = 1;
                    ShowtypeName = 0;
                    Barcode = 0;
                    break;
                // Barcode is set to 1 only here; the three other templates clear it.
                case "条码/品名+价格+数量+小计":
                    ShowType = 0;
                    ShowtypeName = 0;
                    Barcode = 1;
                    break;
                // Sets the same three switches as the first template; ShowUnit, the unit column
                // itself, is left as it was.
                case "       品名+价格+数量+单位+小计":
                    ShowType = 0;
                    ShowtypeName = 0;
                    Barcode = 0;
                    break;
                default:
                    break;
            }
        }

        #region 界面布局

        /// <summary>
        /// Holds the PanelLine and TextBoxEx instances created in InitializeComponent, which
        /// receive it through their constructors.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Creates every control, suspends layout while their properties are set, then resumes it.
        /// Rows dock to the top of pnlPageSet, and WinForms docks the last-added control first. So
        /// panelLine12, added last, sits at y 0 and panelLine53, added first, at y 3743; a new row
        /// therefore has to be added before the row meant to sit above it. Within this method only
        /// btnSetFontSize.Click, cmbPrintModel.SelectedIndexChanged and the control's own Load
        /// event get handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PanelPageSet));
            this.pnlPageSet = new Panel();
            this.panelLine53 = new PanelLine(this.components);
            this.chkIsVpayPrintActualPayType = new CheckBoxEx();
            this.label73 = new Label();
            this.panelLine52 = new PanelLine(this.components);
            this.chkIsPrintInputBarCode = new CheckBoxEx();
            this.label72 = new Label();
            this.pnlIsWrapTaste = new PanelLine(this.components);
            this.chkIsWrapTaste = new CheckBoxEx();
            this.label84 = new Label();
            this.panelLine50 = new PanelLine(this.components);
            this.cbIsPrinTastes = new CheckBoxEx();
            this.label70 = new Label();
            this.pnlPrintFullNameOfDeal = new PanelLine(this.components);
            this.btnPrintFullNameOfDeal = new CheckBoxEx();
            this.label83 = new Label();
            this.pnlNewPrintDealOff = new PanelLine(this.components);
            this.chkNewPrintDealOff = new CheckBoxEx();
            this.label81 = new Label();
            this.panelLine54 = new PanelLine(this.components);
            this.chkIsDealOffShowSmallCls = new CheckBoxEx();
            this.label74 = new Label();
            this.panelLine44 = new PanelLine(this.components);
            this.chkIsHideXJ = new CheckBoxEx();
            this.label63 = new Label();
            this.panelLine48 = new PanelLine(this.components);
            this.chkIsPrintBWPay = new CheckBoxEx();
            this.label67 = new Label();
            this.panelLine51 = new PanelLine(this.components);
            this.chkIsContainsDealAmt = new CheckBoxEx();
            this.label71 = new Label();
            this.panelLine49 = new PanelLine(this.components);
            this.chkIsDealOffShowVpay = new CheckBoxEx();
            this.label69 = new Label();
            this.panelLine43 = new PanelLine(this.components);
            this.chkIsPrintSSAmt = new CheckBoxEx();
            this.label60 = new Label();
            this.panelLine40 = new PanelLine(this.components);
            this.chkgoodgroupprint = new CheckBoxEx();
            this.label58 = new Label();
            this.panelLine39 = new PanelLine(this.components);
            this.chbIsPrintZRPrice = new CheckBoxEx();
            this.label57 = new Label();
            this.pnlPrintNewTicket = new PanelLine(this.components);
            this.btnPrintNewTicket = new CheckBoxEx();
            this.label85 = new Label();
            this.pnlWAmount = new PanelLine(this.components);
            this.cbIsPrinWAmount = new CheckBoxEx();
            this.lblWAmount = new Label();
            this.panelLine35 = new PanelLine(this.components);
            this.pnlWPrice = new PanelLine(this.components);
            this.cbIsPrinWPrice = new CheckBoxEx();
            this.lblWPrice = new Label();
            this.checkBoxEx1 = new CheckBoxEx();
            this.label51 = new Label();
            this.panelLine22 = new PanelLine(this.components);
            this.TxtDis_X = new TextBoxEx(this.components);
            this.label61 = new Label();
            this.TxtDis_Y = new TextBoxEx(this.components);
            this.btnPrintImg = new Bntex();
            this.txtPrintImg = new TextBoxEx(this.components);
            this.label43 = new Label();
            this.cbIsPrintImage = new CheckBoxEx();
            this.label42 = new Label();
            this.pnlPrintSaleTime = new PanelLine(this.components);
            this.label55 = new Label();
            this.cbxIsPrintSaleTime = new CheckBoxEx();
            this.label54 = new Label();
            this.panelLine46 = new PanelLine(this.components);
            this.txtPrintSheetNoSub = new NumerDownEx();
            this.chkIsSaleIOnlyPrintFlowNo = new CheckBoxEx();
            this.label65 = new Label();
            this.panelLine47 = new PanelLine(this.components);
            this.cbIsPrintGiveGoods = new CheckBoxEx();
            this.label66 = new Label();
            this.panelLine28 = new PanelLine(this.components);
            this.cbIsPrintOrgAmount = new CheckBoxEx();
            this.label45 = new Label();
            this.panelLine21 = new PanelLine(this.components);
            this.cbxIsPrintPayNo = new CheckBoxEx();
            this.label35 = new Label();
            this.panelLine20 = new PanelLine(this.components);
            this.cbxIsPrintSumQty = new CheckBoxEx();
            this.label34 = new Label();
            this.panelLine19 = new PanelLine(this.components);
            this.cbxIsPrintRoundAmt = new CheckBoxEx();
            this.label33 = new Label();
            this.panelLine15 = new PanelLine(this.components);
            this.cbxIsPrintYouHuiPrice = new CheckBoxEx();
            this.label32 = new Label();
            this.panelLine45 = new PanelLine(this.components);
            this.chkIsPrintDPRemark = new CheckBoxEx();
            this.label64 = new Label();
            this.pnlPrintItemZRAmt = new PanelLine(this.components);
            this.chkbtnPrintItemZRAmt = new CheckBoxEx();
            this.label82 = new Label();
            this.pnlIsPrintRemark = new PanelLine(this.components);
            this.cbxIsPrintRemark = new CheckBoxEx();
            this.label25 = new Label();
            this.pnlIsPrintDeskNo = new PanelLine(this.components);
            this.cbxIsPrintDeskNo = new CheckBoxEx();
            this.label14 = new Label();
            this.pnlIsPrintFlowNo = new PanelLine(this.components);
            this.lblFlowIdLen = new Label();
            this.ndExPageSet_flowidlen = new NumerDownEx();
            this.cbxIsPrintFlowNo = new CheckBoxEx();
            this.label15 = new Label();
            this.pnlSaleMan = new PanelLine(this.components);
            this.cbxIsPrintSaleman = new CheckBoxEx();
            this.label52 = new Label();
            this.pnlIsPrintSoftName = new PanelLine(this.components);
            this.cbxIsPrintSoftName = new CheckBoxEx();
            this.label16 = new Label();
            this.panelLine13 = new PanelLine(this.components);
            this.cbxIsPrintSheetNo = new CheckBoxEx();
            this.label17 = new Label();
            this.panelLine30 = new PanelLine(this.components);
            this.cbxIsPrintVipAddress = new CheckBoxEx();
            this.label49 = new Label();
            this.panelLine14 = new PanelLine(this.components);
            this.cbxIsPrintThisVipIntegral = new CheckBoxEx();
            this.label21 = new Label();
            this.panelLine10 = new PanelLine(this.components);
            this.cbxIsPrintVipIntegral = new CheckBoxEx();
            this.label10 = new Label();
            this.panelLine9 = new PanelLine(this.components);
            this.cbxIsPrintVipStore = new CheckBoxEx();
            this.label9 = new Label();
            this.pnlPrintHideVipTel = new PanelLine(this.components);
            this.chkPrintHideVipTel = new CheckBoxEx();
            this.label80 = new Label();
            this.pnlPrintVipTel = new PanelLine(this.components);
            this.chkpnlPrintVipTel = new CheckBoxEx();
            this.label79 = new Label();
            this.panelLine38 = new PanelLine(this.components);
            this.cbxIsPrintPartVipName = new CheckBoxEx();
            this.label56 = new Label();
            this.panelLine29 = new PanelLine(this.components);
            this.cbxIsPrintPartVipNo = new CheckBoxEx();
            this.label50 = new Label();
            this.panelLine8 = new PanelLine(this.components);
            this.cbxIsPrintVipName = new CheckBoxEx();
            this.label44 = new Label();
            this.cbxIsPrintVipCard = new CheckBoxEx();
            this.label8 = new Label();
            this.panelLine7 = new PanelLine(this.components);
            this.cbxTraditional = new CheckBoxEx();
            this.label7 = new Label();
            this.panelLine42 = new PanelLine(this.components);
            this.chkNameonlyRow = new CheckBoxEx();
            this.label62 = new Label();
            this.panelLine33 = new PanelLine(this.components);
            this.chkNameIsFeedLine = new CheckBoxEx();
            this.label53 = new Label();
            this.ChkExPageSet_FeedLine = new CheckBoxEx();
            this.label36 = new Label();
            this.panelLine32 = new PanelLine(this.components);
            this.btnBigTItile = new Bntex();
            this.txtBigTItile = new TextBox();
            this.label40 = new Label();
            this.panelLine31 = new PanelLine(this.components);
            this.btnCutPaper = new Bntex();
            this.txtCutPaper = new TextBox();
            this.label39 = new Label();
            this.panelLine34 = new PanelLine(this.components);
            this.label37 = new Label();
            this.panelLine36 = new PanelLine(this.components);
            this.cbxIsTrimZero = new CheckBoxEx();
            this.label38 = new Label();
            this.label31 = new Label();
            this.ndExPageSet_sumMoneyWd = new NumerDownEx();
            this.pnlCMWidth = new PanelLine(this.components);
            this.ndExPageSet_CMWidth = new NumerDownEx();
            this.label47 = new Label();
            this.pnlColorWidth = new PanelLine(this.components);
            this.ndExPageSet_ColorWidth = new NumerDownEx();
            this.label46 = new Label();
            this.panelLine27 = new PanelLine(this.components);
            this.ndExPageSet_priceWd = new NumerDownEx();
            this.label30 = new Label();
            this.panelLine26 = new PanelLine(this.components);
            this.ndExPageSet_qtyWd2 = new NumerDownEx();
            this.label29 = new Label();
            this.panelLine6 = new PanelLine(this.components);
            this.label6 = new Label();
            this.ndExPageSet_orgPriceWd = new NumerDownEx();
            this.panelLine3 = new PanelLine(this.components);
            this.ndExPageSet_subnowd = new NumerDownEx();
            this.label3 = new Label();
            this.panelLine4 = new PanelLine(this.components);
            this.ndExPageSet_barcodewd = new NumerDownEx();
            this.label4 = new Label();
            this.panelLine25 = new PanelLine(this.components);
            this.ndExPageSet_namewd = new NumerDownEx();
            this.label28 = new Label();
            this.panelLine24 = new PanelLine(this.components);
            this.ndExPageSet_pageWd = new NumerDownEx();
            this.label27 = new Label();
            this.label68 = new Label();
            this.panelLine23 = new PanelLine(this.components);
            this.label26 = new Label();
            this.pnlContentfont = new PanelLine(this.components);
            this.cboContentFont = new ComboBox();
            this.label78 = new Label();
            this.pnlTitlefont = new PanelLine(this.components);
            this.cboTitleFont = new ComboBox();
            this.label77 = new Label();
            this.pnlfont = new PanelLine(this.components);
            this.btnSetFontSize = new Bntex();
            this.label76 = new Label();
            this.pnlSpecresultDiscountRate = new PanelLine(this.components);
            this.label75 = new Label();
            this.chkSpecresultDiscountRate = new CheckBoxEx();
            this.panelLine5 = new PanelLine(this.components);
            this.label48 = new Label();
            this.ChkExPageSet_DiscountRate = new CheckBoxEx();
            this.label5 = new Label();
            this.ChkExPageSet_OrgPrice = new CheckBoxEx();
            this.panelLine41 = new PanelLine(this.components);
            this.label59 = new Label();
            this.chkIsShowitemsize = new CheckBoxEx();
            this.panelLine2 = new PanelLine(this.components);
            this.label2 = new Label();
            this.ChkExPageSet_Subno = new CheckBoxEx();
            this.panelLine1 = new PanelLine(this.components);
            this.ndExPageSet_barcodelen = new NumerDownEx();
            this.lblBarcodeLen = new Label();
            this.label1 = new Label();
            this.ChkExPageSet_Barcode = new CheckBoxEx();
            this.panelLine37 = new PanelLine(this.components);
            this.label41 = new Label();
            this.ChkExPageSet_sumMoney = new CheckBoxEx();
            this.panelLine16 = new PanelLine(this.components);
            this.ChkExPageSet_price = new CheckBoxEx();
            this.label18 = new Label();
            this.panelLine11 = new PanelLine(this.components);
            this.label12 = new Label();
            this.ChkExPageSet_unit = new CheckBoxEx();
            this.label11 = new Label();
            this.panelLine17 = new PanelLine(this.components);
            this.ChkExPageSet_qty = new CheckBoxEx();
            this.label19 = new Label();
            this.pnlSize = new PanelLine(this.components);
            this.ChkExPageSet_Size = new CheckBoxEx();
            this.label24 = new Label();
            this.pnlColor = new PanelLine(this.components);
            this.ChkExPageSet_Color = new CheckBoxEx();
            this.label22 = new Label();
            this.panelLine18 = new PanelLine(this.components);
            this.ChkExPageSet_name = new CheckBoxEx();
            this.label20 = new Label();
            this.panelLine12 = new PanelLine(this.components);
            this.cmbPrintModel = new ComboBox();
            this.rbt80 = new RadioButton();
            this.rbt58 = new RadioButton();
            this.label13 = new Label();
            this.pnlPageright = new Panel();
            this.picPageStyle = new PictureBox();
            this.label23 = new Label();
            this.openImgDia = new OpenFileDialog();
            this.pnlPageSet.SuspendLayout();
            this.panelLine53.SuspendLayout();
            ((ISupportInitialize)(this.chkIsVpayPrintActualPayType)).BeginInit();
            this.panelLine52.SuspendLayout();
            ((ISupportInitialize)(this.chkIsPrintInputBarCode)).BeginInit();
            this.pnlIsWrapTaste.SuspendLayout();
            ((ISupportInitialize)(this.chkIsWrapTaste)).BeginInit();
            this.panelLine50.SuspendLayout();
            ((ISupportInitialize)(this.cbIsPrinTastes)).BeginInit();
            this.pnlPrintFullNameOfDeal.SuspendLayout();
            ((ISupportInitialize)(this.btnPrintFullNameOfDeal)).BeginInit();
            this.pnlNewPrintDealOff.SuspendLayout();
            ((ISupportInitialize)(this.chkNewPrintDealOff)).BeginInit();
            this.panelLine54.SuspendLayout();
            ((ISupportInitialize)(this.chkIsDealOffShowSmallCls)).BeginInit();
            this.panelLine44.SuspendLayout();
            ((ISupportInitialize)(this.chkIsHideXJ)).BeginInit();
            this.panelLine48.SuspendLayout();
            ((ISupportInitialize)(this.chkIsPrintBWPay)).BeginInit();
            this.panelLine51.SuspendLayout();
            ((ISupportInitialize)(this.chkIsContainsDealAmt)).BeginInit();
            this.panelLine49.SuspendLayout();
            ((ISupportInitialize)(this.chkIsDealOffShowVpay)).BeginInit();
            this.panelLine43.SuspendLayout();
            ((ISupportInitialize)(this.chkIsPrintSSAmt)).BeginInit();
            this.panelLine40.SuspendLayout();
            ((ISupportInitialize)(this.chkgoodgroupprint)).BeginInit();
            this.panelLine39.SuspendLayout();
            ((ISupportInitialize)(this.chbIsPrintZRPrice)).BeginInit();
            this.pnlPrintNewTicket.SuspendLayout();
            ((ISupportInitialize)(this.btnPrintNewTicket)).BeginInit();
            this.pnlWAmount.SuspendLayout();
            ((ISupportInitialize)(this.cbIsPrinWAmount)).BeginInit();
            this.panelLine35.SuspendLayout();
            this.pnlWPrice.SuspendLayout();
            ((ISupportInitialize)(this.cbIsPrinWPrice)).BeginInit();
            ((ISupportInitialize)(this.checkBoxEx1)).BeginInit();
            this.panelLine22.SuspendLayout();
            ((ISupportInitialize)(this.btnPrintImg)).BeginInit();
            ((ISupportInitialize)(this.cbIsPrintImage)).BeginInit();
            this.pnlPrintSaleTime.SuspendLayout();
            ((ISupportInitialize)(this.cbxIsPrintSaleTime)).BeginInit();
            this.panelLine46.SuspendLayout();
            ((ISupportInitialize)(this.chkIsSaleIOnlyPrintFlowNo)).BeginInit();
            this.panelLine47.SuspendLayout();
            ((ISupportInitialize)(this.cbIsPrintGiveGoods)).BeginInit();
            this.panelLine28.SuspendLayout();
            ((ISupportInitialize)(this.cbIsPrintOrgAmount)).BeginInit();
            this.panelLine21.SuspendLayout();
            ((ISupportInitialize)(this.cbxIsPrintPayNo)).BeginInit();
            this.panelLine20.SuspendLayout();
            ((ISupportInitialize)(this.cbxIsPrintSumQty)).BeginInit();
            this.panelLine19.SuspendLayout();
            ((ISupportInitialize)(this.cbxIsPrintRoundAmt)).BeginInit();
            this.panelLine15.SuspendLayout();
            ((ISupportInitialize)(this.cbxIsPrintYouHuiPrice)).BeginInit();
            this.panelLine45.SuspendLayout();
            ((ISupportInitialize)(this.chkIsPrintDPRemark)).BeginInit();
            this.pnlPrintItemZRAmt.SuspendLayout();
            ((ISupportInitialize)(this.chkbtnPrintItemZRAmt)).BeginInit();
            this.pnlIsPrintRemark.SuspendLayout();
            ((ISupportInitialize)(this.cbxIsPrintRemark)).BeginInit();
            this.pnlIsPrintDeskNo.SuspendLayout();
            ((ISupportInitialize)(this.cbxIsPrintDeskNo)).BeginInit();
            this.pnlIsPrintFlowNo.SuspendLayout();
            ((ISupportInitialize)(this.cbxIsPrintFlowNo)).BeginInit();
            this.pnlSaleMan.SuspendLayout();
            ((ISupportInitialize)(this.cbxIsPrintSaleman)).BeginInit();
            this.pnlIsPrintSoftName.SuspendLayout();
            ((ISupportInitialize)(this.cbxIsPrintSoftName)).BeginInit();
            this.panelLine13.SuspendLayout();
            ((ISupportInitialize)(this.cbxIsPrintSheetNo)).BeginInit();
            this.panelLine30.SuspendLayout();
            ((ISupportInitialize)(this.cbxIsPrintVipAddress)).BeginInit();
            this.panelLine14.SuspendLayout();
            ((ISupportInitialize)(this.cbxIsPrintThisVipIntegral)).BeginInit();
            this.panelLine10.SuspendLayout();
            ((ISupportInitialize)(this.cbxIsPrintVipIntegral)).BeginInit();
            this.panelLine9.SuspendLayout();
            ((ISupportInitialize)(this.cbxIsPrintVipStore)).BeginInit();
            this.pnlPrintHideVipTel.SuspendLayout();
            ((ISupportInitialize)(this.chkPrintHideVipTel)).BeginInit();
            this.pnlPrintVipTel.SuspendLayout();
            ((ISupportInitialize)(this.chkpnlPrintVipTel)).BeginInit();
            this.panelLine38.SuspendLayout();
            ((ISupportInitialize)(this.cbxIsPrintPartVipName)).BeginInit();
            this.panelLine29.SuspendLayout();
            ((ISupportInitialize)(this.cbxIsPrintPartVipNo)).BeginInit();
            this.panelLine8.SuspendLayout();
            ((ISupportInitialize)(this.cbxIsPrintVipName)).BeginInit();
            ((ISupportInitialize)(this.cbxIsPrintVipCard)).BeginInit();
            this.panelLine7.SuspendLayout();
            ((ISupportInitialize)(this.cbxTraditional)).BeginInit();
            this.panelLine42.SuspendLayout();
            ((ISupportInitialize)(this.chkNameonlyRow)).BeginInit();
            this.panelLine33.SuspendLayout();
            ((ISupportInitialize)(this.chkNameIsFeedLine)).BeginInit();
            ((ISupportInitialize)(this.ChkExPageSet_FeedLine)).BeginInit();
            this.panelLine32.SuspendLayout();
            ((ISupportInitialize)(this.btnBigTItile)).BeginInit();
            this.panelLine31.SuspendLayout();
            ((ISupportInitialize)(this.btnCutPaper)).BeginInit();
            this.panelLine34.SuspendLayout();
            this.panelLine36.SuspendLayout();
            ((ISupportInitialize)(this.cbxIsTrimZero)).BeginInit();
            this.pnlCMWidth.SuspendLayout();
            this.pnlColorWidth.SuspendLayout();
            this.panelLine27.SuspendLayout();
            this.panelLine26.SuspendLayout();
            this.panelLine6.SuspendLayout();
            this.panelLine3.SuspendLayout();
            this.panelLine4.SuspendLayout();
            this.panelLine25.SuspendLayout();
            this.panelLine24.SuspendLayout();
            this.panelLine23.SuspendLayout();
            this.pnlContentfont.SuspendLayout();
            this.pnlTitlefont.SuspendLayout();
            this.pnlfont.SuspendLayout();
            ((ISupportInitialize)(this.btnSetFontSize)).BeginInit();
            this.pnlSpecresultDiscountRate.SuspendLayout();
            ((ISupportInitialize)(this.chkSpecresultDiscountRate)).BeginInit();
            this.panelLine5.SuspendLayout();
            ((ISupportInitialize)(this.ChkExPageSet_DiscountRate)).BeginInit();
            ((ISupportInitialize)(this.ChkExPageSet_OrgPrice)).BeginInit();
            this.panelLine41.SuspendLayout();
            ((ISupportInitialize)(this.chkIsShowitemsize)).BeginInit();
            this.panelLine2.SuspendLayout();
            ((ISupportInitialize)(this.ChkExPageSet_Subno)).BeginInit();
            this.panelLine1.SuspendLayout();
            ((ISupportInitialize)(this.ChkExPageSet_Barcode)).BeginInit();
            this.panelLine37.SuspendLayout();
            ((ISupportInitialize)(this.ChkExPageSet_sumMoney)).BeginInit();
            this.panelLine16.SuspendLayout();
            ((ISupportInitialize)(this.ChkExPageSet_price)).BeginInit();
            this.panelLine11.SuspendLayout();
            ((ISupportInitialize)(this.ChkExPageSet_unit)).BeginInit();
            this.panelLine17.SuspendLayout();
            ((ISupportInitialize)(this.ChkExPageSet_qty)).BeginInit();
            this.pnlSize.SuspendLayout();
            ((ISupportInitialize)(this.ChkExPageSet_Size)).BeginInit();
            this.pnlColor.SuspendLayout();
            ((ISupportInitialize)(this.ChkExPageSet_Color)).BeginInit();
            this.panelLine18.SuspendLayout();
            ((ISupportInitialize)(this.ChkExPageSet_name)).BeginInit();
            this.panelLine12.SuspendLayout();
            this.pnlPageright.SuspendLayout();
            ((ISupportInitialize)(this.picPageStyle)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPageSet
            // 
            this.pnlPageSet.AutoScroll = true;
            this.pnlPageSet.AutoScrollMinSize = new Size(20, 0);
            this.pnlPageSet.BackColor = Color.FromArgb(50, 50, 50);
            this.pnlPageSet.Controls.Add(this.panelLine53);
            this.pnlPageSet.Controls.Add(this.panelLine52);
            this.pnlPageSet.Controls.Add(this.pnlIsWrapTaste);
            this.pnlPageSet.Controls.Add(this.panelLine50);
            this.pnlPageSet.Controls.Add(this.pnlPrintFullNameOfDeal);
            this.pnlPageSet.Controls.Add(this.pnlNewPrintDealOff);
            this.pnlPageSet.Controls.Add(this.panelLine54);
            this.pnlPageSet.Controls.Add(this.panelLine44);
            this.pnlPageSet.Controls.Add(this.panelLine48);
            this.pnlPageSet.Controls.Add(this.panelLine51);
            this.pnlPageSet.Controls.Add(this.panelLine49);
            this.pnlPageSet.Controls.Add(this.panelLine43);
            this.pnlPageSet.Controls.Add(this.panelLine40);
            this.pnlPageSet.Controls.Add(this.panelLine39);
            this.pnlPageSet.Controls.Add(this.pnlPrintNewTicket);
            this.pnlPageSet.Controls.Add(this.pnlWAmount);
            this.pnlPageSet.Controls.Add(this.panelLine35);
            this.pnlPageSet.Controls.Add(this.panelLine22);
            this.pnlPageSet.Controls.Add(this.pnlPrintSaleTime);
            this.pnlPageSet.Controls.Add(this.panelLine46);
            this.pnlPageSet.Controls.Add(this.panelLine47);
            this.pnlPageSet.Controls.Add(this.panelLine28);
            this.pnlPageSet.Controls.Add(this.panelLine21);
            this.pnlPageSet.Controls.Add(this.panelLine20);
            this.pnlPageSet.Controls.Add(this.panelLine19);
            this.pnlPageSet.Controls.Add(this.panelLine15);
            this.pnlPageSet.Controls.Add(this.panelLine45);
            this.pnlPageSet.Controls.Add(this.pnlPrintItemZRAmt);
            this.pnlPageSet.Controls.Add(this.pnlIsPrintRemark);
            this.pnlPageSet.Controls.Add(this.pnlIsPrintDeskNo);
            this.pnlPageSet.Controls.Add(this.pnlIsPrintFlowNo);
            this.pnlPageSet.Controls.Add(this.pnlSaleMan);
            this.pnlPageSet.Controls.Add(this.pnlIsPrintSoftName);
            this.pnlPageSet.Controls.Add(this.panelLine13);
            this.pnlPageSet.Controls.Add(this.panelLine30);
            this.pnlPageSet.Controls.Add(this.panelLine14);
            this.pnlPageSet.Controls.Add(this.panelLine10);
            this.pnlPageSet.Controls.Add(this.panelLine9);
            this.pnlPageSet.Controls.Add(this.pnlPrintHideVipTel);
            this.pnlPageSet.Controls.Add(this.pnlPrintVipTel);
            this.pnlPageSet.Controls.Add(this.panelLine38);
            this.pnlPageSet.Controls.Add(this.panelLine29);
            this.pnlPageSet.Controls.Add(this.panelLine8);
            this.pnlPageSet.Controls.Add(this.panelLine7);
            this.pnlPageSet.Controls.Add(this.panelLine42);
            this.pnlPageSet.Controls.Add(this.panelLine33);
            this.pnlPageSet.Controls.Add(this.panelLine32);
            this.pnlPageSet.Controls.Add(this.panelLine31);
            this.pnlPageSet.Controls.Add(this.panelLine34);
            this.pnlPageSet.Controls.Add(this.panelLine36);
            this.pnlPageSet.Controls.Add(this.pnlCMWidth);
            this.pnlPageSet.Controls.Add(this.pnlColorWidth);
            this.pnlPageSet.Controls.Add(this.panelLine27);
            this.pnlPageSet.Controls.Add(this.panelLine26);
            this.pnlPageSet.Controls.Add(this.panelLine6);
            this.pnlPageSet.Controls.Add(this.panelLine3);
            this.pnlPageSet.Controls.Add(this.panelLine4);
            this.pnlPageSet.Controls.Add(this.panelLine25);
            this.pnlPageSet.Controls.Add(this.panelLine24);
            this.pnlPageSet.Controls.Add(this.panelLine23);
            this.pnlPageSet.Controls.Add(this.pnlContentfont);
            this.pnlPageSet.Controls.Add(this.pnlTitlefont);
            this.pnlPageSet.Controls.Add(this.pnlfont);
            this.pnlPageSet.Controls.Add(this.pnlSpecresultDiscountRate);
            this.pnlPageSet.Controls.Add(this.panelLine5);
            this.pnlPageSet.Controls.Add(this.panelLine41);
            this.pnlPageSet.Controls.Add(this.panelLine2);
            this.pnlPageSet.Controls.Add(this.panelLine1);
            this.pnlPageSet.Controls.Add(this.panelLine37);
            this.pnlPageSet.Controls.Add(this.panelLine16);
            this.pnlPageSet.Controls.Add(this.panelLine11);
            this.pnlPageSet.Controls.Add(this.panelLine17);
            this.pnlPageSet.Controls.Add(this.pnlSize);
            this.pnlPageSet.Controls.Add(this.pnlColor);
            this.pnlPageSet.Controls.Add(this.panelLine18);
            this.pnlPageSet.Controls.Add(this.panelLine12);
            this.pnlPageSet.Dock = DockStyle.Left;
            this.pnlPageSet.Location = new Point(0, 44);
            this.pnlPageSet.Name = "pnlPageSet";
            this.pnlPageSet.Size = new Size(540, 2769);
            this.pnlPageSet.TabIndex = 14;
            // 
            // panelLine53
            // 
            this.panelLine53.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine53.BorderType = DockStyle.Fill;
            this.panelLine53.Controls.Add(this.chkIsVpayPrintActualPayType);
            this.panelLine53.Controls.Add(this.label73);
            this.panelLine53.CornerRadius = 8;
            this.panelLine53.Dock = DockStyle.Top;
            this.panelLine53.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine53.Grp = 5;
            this.panelLine53.Location = new Point(0, 3743);
            this.panelLine53.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine53.Name = "panelLine53";
            this.panelLine53.Size = new Size(523, 50);
            this.panelLine53.TabIndex = 76;
            // 
            // chkIsVpayPrintActualPayType
            // 
            this.chkIsVpayPrintActualPayType.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkIsVpayPrintActualPayType.BackgroundImage = ((Image)(resources.GetObject("chkIsVpayPrintActualPayType.BackgroundImage")));
            this.chkIsVpayPrintActualPayType.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkIsVpayPrintActualPayType.Checked = false;
            this.chkIsVpayPrintActualPayType.Location = new Point(433, 10);
            this.chkIsVpayPrintActualPayType.Name = "chkIsVpayPrintActualPayType";
            this.chkIsVpayPrintActualPayType.sGotText = "是";
            this.chkIsVpayPrintActualPayType.Size = new Size(72, 31);
            this.chkIsVpayPrintActualPayType.sLostText = "     否";
            this.chkIsVpayPrintActualPayType.TabIndex = 4;
            this.chkIsVpayPrintActualPayType.TabStop = false;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Font = new Font("微软雅黑", 12F);
            this.label73.ForeColor = Color.FromArgb(240, 240, 240);
            this.label73.Location = new Point(6, 15);
            this.label73.Name = "label73";
            this.label73.Size = new Size(298, 21);
            this.label73.TabIndex = 0;
            this.label73.Text = "威支付、三方支付是否打印实际付款渠道";
            // 
            // panelLine52
            // 
            this.panelLine52.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine52.BorderType = DockStyle.Fill;
            this.panelLine52.Controls.Add(this.chkIsPrintInputBarCode);
            this.panelLine52.Controls.Add(this.label72);
            this.panelLine52.CornerRadius = 8;
            this.panelLine52.Dock = DockStyle.Top;
            this.panelLine52.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine52.Grp = 5;
            this.panelLine52.Location = new Point(0, 3693);
            this.panelLine52.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine52.Name = "panelLine52";
            this.panelLine52.Size = new Size(523, 50);
            this.panelLine52.TabIndex = 75;
            // 
            // chkIsPrintInputBarCode
            // 
            this.chkIsPrintInputBarCode.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkIsPrintInputBarCode.BackgroundImage = ((Image)(resources.GetObject("chkIsPrintInputBarCode.BackgroundImage")));
            this.chkIsPrintInputBarCode.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkIsPrintInputBarCode.Checked = false;
            this.chkIsPrintInputBarCode.Location = new Point(433, 10);
            this.chkIsPrintInputBarCode.Name = "chkIsPrintInputBarCode";
            this.chkIsPrintInputBarCode.sGotText = "是";
            this.chkIsPrintInputBarCode.Size = new Size(72, 31);
            this.chkIsPrintInputBarCode.sLostText = "     否";
            this.chkIsPrintInputBarCode.TabIndex = 4;
            this.chkIsPrintInputBarCode.TabStop = false;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Font = new Font("微软雅黑", 12F);
            this.label72.ForeColor = Color.FromArgb(240, 240, 240);
            this.label72.Location = new Point(6, 15);
            this.label72.Name = "label72";
            this.label72.Size = new Size(122, 21);
            this.label72.TabIndex = 0;
            this.label72.Text = "是否打印输入码";
            // 
            // pnlIsWrapTaste
            // 
            this.pnlIsWrapTaste.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlIsWrapTaste.BorderType = DockStyle.Fill;
            this.pnlIsWrapTaste.Controls.Add(this.chkIsWrapTaste);
            this.pnlIsWrapTaste.Controls.Add(this.label84);
            this.pnlIsWrapTaste.CornerRadius = 8;
            this.pnlIsWrapTaste.Dock = DockStyle.Top;
            this.pnlIsWrapTaste.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlIsWrapTaste.Grp = 5;
            this.pnlIsWrapTaste.Location = new Point(0, 3643);
            this.pnlIsWrapTaste.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlIsWrapTaste.Name = "pnlIsWrapTaste";
            this.pnlIsWrapTaste.Size = new Size(523, 50);
            this.pnlIsWrapTaste.TabIndex = 83;
            // 
            // chkIsWrapTaste
            // 
            this.chkIsWrapTaste.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkIsWrapTaste.BackgroundImage = ((Image)(resources.GetObject("chkIsWrapTaste.BackgroundImage")));
            this.chkIsWrapTaste.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkIsWrapTaste.Checked = false;
            this.chkIsWrapTaste.Location = new Point(433, 10);
            this.chkIsWrapTaste.Name = "chkIsWrapTaste";
            this.chkIsWrapTaste.sGotText = "是";
            this.chkIsWrapTaste.Size = new Size(72, 31);
            this.chkIsWrapTaste.sLostText = "     否";
            this.chkIsWrapTaste.TabIndex = 10;
            this.chkIsWrapTaste.TabStop = false;
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Font = new Font("微软雅黑", 12F);
            this.label84.ForeColor = Color.FromArgb(240, 240, 240);
            this.label84.Location = new Point(6, 15);
            this.label84.Name = "label84";
            this.label84.Size = new Size(138, 21);
            this.label84.TabIndex = 9;
            this.label84.Text = "口味做法是否换行";
            // 
            // panelLine50
            // 
            this.panelLine50.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine50.BorderType = DockStyle.Fill;
            this.panelLine50.Controls.Add(this.cbIsPrinTastes);
            this.panelLine50.Controls.Add(this.label70);
            this.panelLine50.CornerRadius = 8;
            this.panelLine50.Dock = DockStyle.Top;
            this.panelLine50.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine50.Grp = 5;
            this.panelLine50.Location = new Point(0, 3593);
            this.panelLine50.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine50.Name = "panelLine50";
            this.panelLine50.Size = new Size(523, 50);
            this.panelLine50.TabIndex = 83;
            // 
            // cbIsPrinTastes
            // 
            this.cbIsPrinTastes.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbIsPrinTastes.BackgroundImage = ((Image)(resources.GetObject("cbIsPrinTastes.BackgroundImage")));
            this.cbIsPrinTastes.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbIsPrinTastes.Checked = true;
            this.cbIsPrinTastes.Location = new Point(433, 10);
            this.cbIsPrinTastes.Name = "cbIsPrinTastes";
            this.cbIsPrinTastes.sGotText = "是";
            this.cbIsPrinTastes.Size = new Size(72, 31);
            this.cbIsPrinTastes.sLostText = "     否";
            this.cbIsPrinTastes.TabIndex = 6;
            this.cbIsPrinTastes.TabStop = false;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new Font("微软雅黑", 12F);
            this.label70.ForeColor = Color.FromArgb(240, 240, 240);
            this.label70.Location = new Point(6, 15);
            this.label70.Name = "label70";
            this.label70.Size = new Size(138, 21);
            this.label70.TabIndex = 0;
            this.label70.Text = "是否打印口味做法";
            // 
            // pnlPrintFullNameOfDeal
            // 
            this.pnlPrintFullNameOfDeal.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlPrintFullNameOfDeal.BorderType = DockStyle.Fill;
            this.pnlPrintFullNameOfDeal.Controls.Add(this.btnPrintFullNameOfDeal);
            this.pnlPrintFullNameOfDeal.Controls.Add(this.label83);
            this.pnlPrintFullNameOfDeal.CornerRadius = 8;
            this.pnlPrintFullNameOfDeal.Dock = DockStyle.Top;
            this.pnlPrintFullNameOfDeal.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlPrintFullNameOfDeal.Grp = 5;
            this.pnlPrintFullNameOfDeal.Location = new Point(0, 3543);
            this.pnlPrintFullNameOfDeal.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlPrintFullNameOfDeal.Name = "pnlPrintFullNameOfDeal";
            this.pnlPrintFullNameOfDeal.Size = new Size(523, 50);
            this.pnlPrintFullNameOfDeal.TabIndex = 83;
            // 
            // btnPrintFullNameOfDeal
            // 
            this.btnPrintFullNameOfDeal.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPrintFullNameOfDeal.BackgroundImage = ((Image)(resources.GetObject("btnPrintFullNameOfDeal.BackgroundImage")));
            this.btnPrintFullNameOfDeal.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnPrintFullNameOfDeal.Checked = false;
            this.btnPrintFullNameOfDeal.Location = new Point(433, 10);
            this.btnPrintFullNameOfDeal.Name = "btnPrintFullNameOfDeal";
            this.btnPrintFullNameOfDeal.sGotText = "是";
            this.btnPrintFullNameOfDeal.Size = new Size(72, 31);
            this.btnPrintFullNameOfDeal.sLostText = "     否";
            this.btnPrintFullNameOfDeal.TabIndex = 8;
            this.btnPrintFullNameOfDeal.TabStop = false;
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Font = new Font("微软雅黑", 12F);
            this.label83.ForeColor = Color.FromArgb(240, 240, 240);
            this.label83.Location = new Point(6, 15);
            this.label83.Name = "label83";
            this.label83.Size = new Size(218, 21);
            this.label83.TabIndex = 2;
            this.label83.Text = "交班单是否打印完整的商品名";
            // 
            // pnlNewPrintDealOff
            // 
            this.pnlNewPrintDealOff.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlNewPrintDealOff.BorderType = DockStyle.Fill;
            this.pnlNewPrintDealOff.Controls.Add(this.chkNewPrintDealOff);
            this.pnlNewPrintDealOff.Controls.Add(this.label81);
            this.pnlNewPrintDealOff.CornerRadius = 8;
            this.pnlNewPrintDealOff.Dock = DockStyle.Top;
            this.pnlNewPrintDealOff.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlNewPrintDealOff.Grp = 5;
            this.pnlNewPrintDealOff.Location = new Point(0, 3493);
            this.pnlNewPrintDealOff.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlNewPrintDealOff.Name = "pnlNewPrintDealOff";
            this.pnlNewPrintDealOff.Size = new Size(523, 50);
            this.pnlNewPrintDealOff.TabIndex = 83;
            // 
            // chkNewPrintDealOff
            // 
            this.chkNewPrintDealOff.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkNewPrintDealOff.BackgroundImage = ((Image)(resources.GetObject("chkNewPrintDealOff.BackgroundImage")));
            this.chkNewPrintDealOff.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkNewPrintDealOff.Checked = false;
            this.chkNewPrintDealOff.Location = new Point(433, 10);
            this.chkNewPrintDealOff.Name = "chkNewPrintDealOff";
            this.chkNewPrintDealOff.sGotText = "是";
            this.chkNewPrintDealOff.Size = new Size(72, 31);
            this.chkNewPrintDealOff.sLostText = "     否";
            this.chkNewPrintDealOff.TabIndex = 7;
            this.chkNewPrintDealOff.TabStop = false;
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Font = new Font("微软雅黑", 12F);
            this.label81.ForeColor = Color.FromArgb(240, 240, 240);
            this.label81.Location = new Point(6, 15);
            this.label81.Name = "label81";
            this.label81.Size = new Size(170, 21);
            this.label81.TabIndex = 1;
            this.label81.Text = "交班单是否采用新打印";
            // 
            // panelLine54
            // 
            this.panelLine54.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine54.BorderType = DockStyle.Fill;
            this.panelLine54.Controls.Add(this.chkIsDealOffShowSmallCls);
            this.panelLine54.Controls.Add(this.label74);
            this.panelLine54.CornerRadius = 8;
            this.panelLine54.Dock = DockStyle.Top;
            this.panelLine54.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine54.Grp = 5;
            this.panelLine54.Location = new Point(0, 3443);
            this.panelLine54.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine54.Name = "panelLine54";
            this.panelLine54.Size = new Size(523, 50);
            this.panelLine54.TabIndex = 83;
            // 
            // chkIsDealOffShowSmallCls
            // 
            this.chkIsDealOffShowSmallCls.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkIsDealOffShowSmallCls.BackgroundImage = ((Image)(resources.GetObject("chkIsDealOffShowSmallCls.BackgroundImage")));
            this.chkIsDealOffShowSmallCls.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkIsDealOffShowSmallCls.Checked = true;
            this.chkIsDealOffShowSmallCls.Location = new Point(433, 10);
            this.chkIsDealOffShowSmallCls.Name = "chkIsDealOffShowSmallCls";
            this.chkIsDealOffShowSmallCls.sGotText = "是";
            this.chkIsDealOffShowSmallCls.Size = new Size(72, 31);
            this.chkIsDealOffShowSmallCls.sLostText = "     否";
            this.chkIsDealOffShowSmallCls.TabIndex = 6;
            this.chkIsDealOffShowSmallCls.TabStop = false;
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Font = new Font("微软雅黑", 12F);
            this.label74.ForeColor = Color.FromArgb(240, 240, 240);
            this.label74.Location = new Point(6, 15);
            this.label74.Name = "label74";
            this.label74.Size = new Size(186, 21);
            this.label74.TabIndex = 0;
            this.label74.Text = "交班分类是否按小类显示";
            // 
            // panelLine44
            // 
            this.panelLine44.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine44.BorderType = DockStyle.Fill;
            this.panelLine44.Controls.Add(this.chkIsHideXJ);
            this.panelLine44.Controls.Add(this.label63);
            this.panelLine44.CornerRadius = 8;
            this.panelLine44.Dock = DockStyle.Top;
            this.panelLine44.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine44.Grp = 5;
            this.panelLine44.Location = new Point(0, 3393);
            this.panelLine44.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine44.Name = "panelLine44";
            this.panelLine44.Size = new Size(523, 50);
            this.panelLine44.TabIndex = 84;
            // 
            // chkIsHideXJ
            // 
            this.chkIsHideXJ.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkIsHideXJ.BackgroundImage = ((Image)(resources.GetObject("chkIsHideXJ.BackgroundImage")));
            this.chkIsHideXJ.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkIsHideXJ.Checked = false;
            this.chkIsHideXJ.Location = new Point(433, 10);
            this.chkIsHideXJ.Name = "chkIsHideXJ";
            this.chkIsHideXJ.sGotText = "是";
            this.chkIsHideXJ.Size = new Size(72, 31);
            this.chkIsHideXJ.sLostText = "     否";
            this.chkIsHideXJ.TabIndex = 6;
            this.chkIsHideXJ.TabStop = false;
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Font = new Font("微软雅黑", 12F);
            this.label63.ForeColor = Color.FromArgb(240, 240, 240);
            this.label63.Location = new Point(6, 15);
            this.label63.Name = "label63";
            this.label63.Size = new Size(138, 21);
            this.label63.TabIndex = 0;
            this.label63.Text = "交班是否隐藏现金";
            // 
            // panelLine48
            // 
            this.panelLine48.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine48.BorderType = DockStyle.Fill;
            this.panelLine48.Controls.Add(this.chkIsPrintBWPay);
            this.panelLine48.Controls.Add(this.label67);
            this.panelLine48.CornerRadius = 8;
            this.panelLine48.Dock = DockStyle.Top;
            this.panelLine48.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine48.Grp = 5;
            this.panelLine48.Location = new Point(0, 3343);
            this.panelLine48.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine48.Name = "panelLine48";
            this.panelLine48.Size = new Size(523, 50);
            this.panelLine48.TabIndex = 84;
            // 
            // chkIsPrintBWPay
            // 
            this.chkIsPrintBWPay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkIsPrintBWPay.BackgroundImage = ((Image)(resources.GetObject("chkIsPrintBWPay.BackgroundImage")));
            this.chkIsPrintBWPay.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkIsPrintBWPay.Checked = true;
            this.chkIsPrintBWPay.Location = new Point(433, 10);
            this.chkIsPrintBWPay.Name = "chkIsPrintBWPay";
            this.chkIsPrintBWPay.sGotText = "是";
            this.chkIsPrintBWPay.Size = new Size(72, 31);
            this.chkIsPrintBWPay.sLostText = "     否";
            this.chkIsPrintBWPay.TabIndex = 6;
            this.chkIsPrintBWPay.TabStop = false;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Font = new Font("微软雅黑", 12F);
            this.label67.ForeColor = Color.FromArgb(240, 240, 240);
            this.label67.Location = new Point(6, 15);
            this.label67.Name = "label67";
            this.label67.Size = new Size(186, 21);
            this.label67.TabIndex = 0;
            this.label67.Text = "威支付付款是否打印小票";
            // 
            // panelLine51
            // 
            this.panelLine51.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine51.BorderType = DockStyle.Fill;
            this.panelLine51.Controls.Add(this.chkIsContainsDealAmt);
            this.panelLine51.Controls.Add(this.label71);
            this.panelLine51.CornerRadius = 8;
            this.panelLine51.Dock = DockStyle.Top;
            this.panelLine51.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine51.Grp = 5;
            this.panelLine51.Location = new Point(0, 3293);
            this.panelLine51.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine51.Name = "panelLine51";
            this.panelLine51.Size = new Size(523, 50);
            this.panelLine51.TabIndex = 84;
            // 
            // chkIsContainsDealAmt
            // 
            this.chkIsContainsDealAmt.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkIsContainsDealAmt.BackgroundImage = ((Image)(resources.GetObject("chkIsContainsDealAmt.BackgroundImage")));
            this.chkIsContainsDealAmt.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkIsContainsDealAmt.Checked = false;
            this.chkIsContainsDealAmt.Location = new Point(433, 10);
            this.chkIsContainsDealAmt.Name = "chkIsContainsDealAmt";
            this.chkIsContainsDealAmt.sGotText = "是";
            this.chkIsContainsDealAmt.Size = new Size(72, 31);
            this.chkIsContainsDealAmt.sLostText = "     否";
            this.chkIsContainsDealAmt.TabIndex = 6;
            this.chkIsContainsDealAmt.TabStop = false;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Font = new Font("微软雅黑", 12F);
            this.label71.ForeColor = Color.FromArgb(240, 240, 240);
            this.label71.Location = new Point(6, 15);
            this.label71.Name = "label71";
            this.label71.Size = new Size(202, 21);
            this.label71.TabIndex = 0;
            this.label71.Text = "交班金额是否包含当班金额";
            // 
            // panelLine49
            // 
            this.panelLine49.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine49.BorderType = DockStyle.Fill;
            this.panelLine49.Controls.Add(this.chkIsDealOffShowVpay);
            this.panelLine49.Controls.Add(this.label69);
            this.panelLine49.CornerRadius = 8;
            this.panelLine49.Dock = DockStyle.Top;
            this.panelLine49.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine49.Grp = 5;
            this.panelLine49.Location = new Point(0, 3243);
            this.panelLine49.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine49.Name = "panelLine49";
            this.panelLine49.Size = new Size(523, 50);
            this.panelLine49.TabIndex = 84;
            // 
            // chkIsDealOffShowVpay
            // 
            this.chkIsDealOffShowVpay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkIsDealOffShowVpay.BackgroundImage = ((Image)(resources.GetObject("chkIsDealOffShowVpay.BackgroundImage")));
            this.chkIsDealOffShowVpay.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkIsDealOffShowVpay.Checked = true;
            this.chkIsDealOffShowVpay.Location = new Point(433, 10);
            this.chkIsDealOffShowVpay.Name = "chkIsDealOffShowVpay";
            this.chkIsDealOffShowVpay.sGotText = "是";
            this.chkIsDealOffShowVpay.Size = new Size(72, 31);
            this.chkIsDealOffShowVpay.sLostText = "     否";
            this.chkIsDealOffShowVpay.TabIndex = 6;
            this.chkIsDealOffShowVpay.TabStop = false;
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Font = new Font("微软雅黑", 12F);
            this.label69.ForeColor = Color.FromArgb(240, 240, 240);
            this.label69.Location = new Point(6, 15);
            this.label69.Name = "label69";
            this.label69.Size = new Size(186, 21);
            this.label69.TabIndex = 0;
            this.label69.Text = "交班是否显示威支付金额";
            // 
            // panelLine43
            // 
            this.panelLine43.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine43.BorderType = DockStyle.Fill;
            this.panelLine43.Controls.Add(this.chkIsPrintSSAmt);
            this.panelLine43.Controls.Add(this.label60);
            this.panelLine43.CornerRadius = 8;
            this.panelLine43.Dock = DockStyle.Top;
            this.panelLine43.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine43.Grp = 5;
            this.panelLine43.Location = new Point(0, 3193);
            this.panelLine43.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine43.Name = "panelLine43";
            this.panelLine43.Size = new Size(523, 50);
            this.panelLine43.TabIndex = 83;
            // 
            // chkIsPrintSSAmt
            // 
            this.chkIsPrintSSAmt.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkIsPrintSSAmt.BackgroundImage = ((Image)(resources.GetObject("chkIsPrintSSAmt.BackgroundImage")));
            this.chkIsPrintSSAmt.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkIsPrintSSAmt.Checked = false;
            this.chkIsPrintSSAmt.Location = new Point(433, 10);
            this.chkIsPrintSSAmt.Name = "chkIsPrintSSAmt";
            this.chkIsPrintSSAmt.sGotText = "是";
            this.chkIsPrintSSAmt.Size = new Size(72, 31);
            this.chkIsPrintSSAmt.sLostText = "     否";
            this.chkIsPrintSSAmt.TabIndex = 6;
            this.chkIsPrintSSAmt.TabStop = false;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new Font("微软雅黑", 12F);
            this.label60.ForeColor = Color.FromArgb(240, 240, 240);
            this.label60.Location = new Point(6, 15);
            this.label60.Name = "label60";
            this.label60.Size = new Size(170, 21);
            this.label60.TabIndex = 0;
            this.label60.Text = "交班是否打印实收金额";
            // 
            // panelLine40
            // 
            this.panelLine40.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine40.BorderType = DockStyle.Fill;
            this.panelLine40.Controls.Add(this.chkgoodgroupprint);
            this.panelLine40.Controls.Add(this.label58);
            this.panelLine40.CornerRadius = 8;
            this.panelLine40.Dock = DockStyle.Top;
            this.panelLine40.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine40.Grp = 5;
            this.panelLine40.Location = new Point(0, 3143);
            this.panelLine40.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine40.Name = "panelLine40";
            this.panelLine40.Size = new Size(523, 50);
            this.panelLine40.TabIndex = 83;
            // 
            // chkgoodgroupprint
            // 
            this.chkgoodgroupprint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkgoodgroupprint.BackgroundImage = ((Image)(resources.GetObject("chkgoodgroupprint.BackgroundImage")));
            this.chkgoodgroupprint.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkgoodgroupprint.Checked = false;
            this.chkgoodgroupprint.Location = new Point(433, 10);
            this.chkgoodgroupprint.Name = "chkgoodgroupprint";
            this.chkgoodgroupprint.sGotText = "是";
            this.chkgoodgroupprint.Size = new Size(72, 31);
            this.chkgoodgroupprint.sLostText = "     否";
            this.chkgoodgroupprint.TabIndex = 6;
            this.chkgoodgroupprint.TabStop = false;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Font = new Font("微软雅黑", 12F);
            this.label58.ForeColor = Color.FromArgb(240, 240, 240);
            this.label58.Location = new Point(6, 15);
            this.label58.Name = "label58";
            this.label58.Size = new Size(154, 21);
            this.label58.TabIndex = 0;
            this.label58.Text = "是否按商品类别打印";
            // 
            // panelLine39
            // 
            this.panelLine39.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine39.BorderType = DockStyle.Fill;
            this.panelLine39.Controls.Add(this.chbIsPrintZRPrice);
            this.panelLine39.Controls.Add(this.label57);
            this.panelLine39.CornerRadius = 8;
            this.panelLine39.Dock = DockStyle.Top;
            this.panelLine39.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine39.Grp = 5;
            this.panelLine39.Location = new Point(0, 3093);
            this.panelLine39.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine39.Name = "panelLine39";
            this.panelLine39.Size = new Size(523, 50);
            this.panelLine39.TabIndex = 82;
            // 
            // chbIsPrintZRPrice
            // 
            this.chbIsPrintZRPrice.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chbIsPrintZRPrice.BackgroundImage = ((Image)(resources.GetObject("chbIsPrintZRPrice.BackgroundImage")));
            this.chbIsPrintZRPrice.BackgroundImageLayout = ImageLayout.Stretch;
            this.chbIsPrintZRPrice.Checked = true;
            this.chbIsPrintZRPrice.Location = new Point(433, 10);
            this.chbIsPrintZRPrice.Name = "chbIsPrintZRPrice";
            this.chbIsPrintZRPrice.sGotText = "是";
            this.chbIsPrintZRPrice.Size = new Size(72, 31);
            this.chbIsPrintZRPrice.sLostText = "     否";
            this.chbIsPrintZRPrice.TabIndex = 6;
            this.chbIsPrintZRPrice.TabStop = false;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Font = new Font("微软雅黑", 12F);
            this.label57.ForeColor = Color.FromArgb(240, 240, 240);
            this.label57.Location = new Point(6, 15);
            this.label57.Name = "label57";
            this.label57.Size = new Size(170, 21);
            this.label57.TabIndex = 0;
            this.label57.Text = "交班是否打印折让金额";
            // 
            // pnlPrintNewTicket
            // 
            this.pnlPrintNewTicket.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlPrintNewTicket.BorderType = DockStyle.Fill;
            this.pnlPrintNewTicket.Controls.Add(this.btnPrintNewTicket);
            this.pnlPrintNewTicket.Controls.Add(this.label85);
            this.pnlPrintNewTicket.CornerRadius = 8;
            this.pnlPrintNewTicket.Dock = DockStyle.Top;
            this.pnlPrintNewTicket.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlPrintNewTicket.Grp = 5;
            this.pnlPrintNewTicket.Location = new Point(0, 3043);
            this.pnlPrintNewTicket.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlPrintNewTicket.Name = "pnlPrintNewTicket";
            this.pnlPrintNewTicket.Size = new Size(523, 50);
            this.pnlPrintNewTicket.TabIndex = 78;
            // 
            // btnPrintNewTicket
            // 
            this.btnPrintNewTicket.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPrintNewTicket.BackgroundImage = ((Image)(resources.GetObject("btnPrintNewTicket.BackgroundImage")));
            this.btnPrintNewTicket.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnPrintNewTicket.Checked = false;
            this.btnPrintNewTicket.Location = new Point(433, 10);
            this.btnPrintNewTicket.Name = "btnPrintNewTicket";
            this.btnPrintNewTicket.sGotText = "是";
            this.btnPrintNewTicket.Size = new Size(72, 31);
            this.btnPrintNewTicket.sLostText = "     否";
            this.btnPrintNewTicket.TabIndex = 8;
            this.btnPrintNewTicket.TabStop = false;
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Font = new Font("微软雅黑", 12F);
            this.label85.ForeColor = Color.FromArgb(240, 240, 240);
            this.label85.Location = new Point(6, 15);
            this.label85.Name = "label85";
            this.label85.Size = new Size(234, 21);
            this.label85.TabIndex = 7;
            this.label85.Text = "是否开启自适应模式的小票打印";
            // 
            // pnlWAmount
            // 
            this.pnlWAmount.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlWAmount.BorderType = DockStyle.Fill;
            this.pnlWAmount.Controls.Add(this.cbIsPrinWAmount);
            this.pnlWAmount.Controls.Add(this.lblWAmount);
            this.pnlWAmount.CornerRadius = 8;
            this.pnlWAmount.Dock = DockStyle.Top;
            this.pnlWAmount.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlWAmount.Grp = 5;
            this.pnlWAmount.Location = new Point(0, 2993);
            this.pnlWAmount.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlWAmount.Name = "pnlWAmount";
            this.pnlWAmount.Size = new Size(523, 50);
            this.pnlWAmount.TabIndex = 78;
            // 
            // cbIsPrinWAmount
            // 
            this.cbIsPrinWAmount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbIsPrinWAmount.BackgroundImage = ((Image)(resources.GetObject("cbIsPrinWAmount.BackgroundImage")));
            this.cbIsPrinWAmount.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbIsPrinWAmount.Checked = true;
            this.cbIsPrinWAmount.Location = new Point(433, 10);
            this.cbIsPrinWAmount.Name = "cbIsPrinWAmount";
            this.cbIsPrinWAmount.sGotText = "是";
            this.cbIsPrinWAmount.Size = new Size(72, 31);
            this.cbIsPrinWAmount.sLostText = "     否";
            this.cbIsPrinWAmount.TabIndex = 6;
            this.cbIsPrinWAmount.TabStop = false;
            // 
            // lblWAmount
            // 
            this.lblWAmount.AutoSize = true;
            this.lblWAmount.Font = new Font("微软雅黑", 12F);
            this.lblWAmount.ForeColor = Color.FromArgb(240, 240, 240);
            this.lblWAmount.Location = new Point(6, 15);
            this.lblWAmount.Name = "lblWAmount";
            this.lblWAmount.Size = new Size(170, 21);
            this.lblWAmount.TabIndex = 0;
            this.lblWAmount.Text = "是否打印称重商品数量";
            // 
            // panelLine35
            // 
            this.panelLine35.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine35.BorderType = DockStyle.Fill;
            this.panelLine35.Controls.Add(this.pnlWPrice);
            this.panelLine35.Controls.Add(this.checkBoxEx1);
            this.panelLine35.Controls.Add(this.label51);
            this.panelLine35.CornerRadius = 8;
            this.panelLine35.Dock = DockStyle.Top;
            this.panelLine35.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine35.Grp = 5;
            this.panelLine35.Location = new Point(0, 2943);
            this.panelLine35.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine35.Name = "panelLine35";
            this.panelLine35.Size = new Size(523, 50);
            this.panelLine35.TabIndex = 77;
            // 
            // pnlWPrice
            // 
            this.pnlWPrice.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlWPrice.BorderType = DockStyle.Fill;
            this.pnlWPrice.Controls.Add(this.cbIsPrinWPrice);
            this.pnlWPrice.Controls.Add(this.lblWPrice);
            this.pnlWPrice.CornerRadius = 8;
            this.pnlWPrice.Dock = DockStyle.Top;
            this.pnlWPrice.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlWPrice.Grp = 5;
            this.pnlWPrice.Location = new Point(0, 0);
            this.pnlWPrice.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlWPrice.Name = "pnlWPrice";
            this.pnlWPrice.Size = new Size(523, 50);
            this.pnlWPrice.TabIndex = 74;
            // 
            // cbIsPrinWPrice
            // 
            this.cbIsPrinWPrice.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbIsPrinWPrice.BackgroundImage = ((Image)(resources.GetObject("cbIsPrinWPrice.BackgroundImage")));
            this.cbIsPrinWPrice.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbIsPrinWPrice.Checked = true;
            this.cbIsPrinWPrice.Location = new Point(433, 10);
            this.cbIsPrinWPrice.Name = "cbIsPrinWPrice";
            this.cbIsPrinWPrice.sGotText = "是";
            this.cbIsPrinWPrice.Size = new Size(72, 31);
            this.cbIsPrinWPrice.sLostText = "     否";
            this.cbIsPrinWPrice.TabIndex = 5;
            this.cbIsPrinWPrice.TabStop = false;
            // 
            // lblWPrice
            // 
            this.lblWPrice.AutoSize = true;
            this.lblWPrice.Font = new Font("微软雅黑", 12F);
            this.lblWPrice.ForeColor = Color.FromArgb(240, 240, 240);
            this.lblWPrice.Location = new Point(6, 15);
            this.lblWPrice.Name = "lblWPrice";
            this.lblWPrice.Size = new Size(170, 21);
            this.lblWPrice.TabIndex = 0;
            this.lblWPrice.Text = "是否打印称重商品单价";
            // 
            // checkBoxEx1
            // 
            this.checkBoxEx1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.checkBoxEx1.BackgroundImage = ((Image)(resources.GetObject("checkBoxEx1.BackgroundImage")));
            this.checkBoxEx1.BackgroundImageLayout = ImageLayout.Stretch;
            this.checkBoxEx1.Checked = false;
            this.checkBoxEx1.Location = new Point(433, 10);
            this.checkBoxEx1.Name = "checkBoxEx1";
            this.checkBoxEx1.sGotText = "是";
            this.checkBoxEx1.Size = new Size(72, 31);
            this.checkBoxEx1.sLostText = "     否";
            this.checkBoxEx1.TabIndex = 4;
            this.checkBoxEx1.TabStop = false;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new Font("微软雅黑", 12F);
            this.label51.ForeColor = Color.FromArgb(240, 240, 240);
            this.label51.Location = new Point(6, 15);
            this.label51.Name = "label51";
            this.label51.Size = new Size(138, 21);
            this.label51.TabIndex = 0;
            this.label51.Text = "是否打印原价金额";
            // 
            // panelLine22
            // 
            this.panelLine22.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine22.BorderType = DockStyle.Fill;
            this.panelLine22.Controls.Add(this.TxtDis_X);
            this.panelLine22.Controls.Add(this.label61);
            this.panelLine22.Controls.Add(this.TxtDis_Y);
            this.panelLine22.Controls.Add(this.btnPrintImg);
            this.panelLine22.Controls.Add(this.txtPrintImg);
            this.panelLine22.Controls.Add(this.label43);
            this.panelLine22.Controls.Add(this.cbIsPrintImage);
            this.panelLine22.Controls.Add(this.label42);
            this.panelLine22.CornerRadius = 8;
            this.panelLine22.Dock = DockStyle.Top;
            this.panelLine22.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine22.Grp = 5;
            this.panelLine22.Location = new Point(0, 2854);
            this.panelLine22.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine22.Name = "panelLine22";
            this.panelLine22.Size = new Size(523, 89);
            this.panelLine22.TabIndex = 72;
            // 
            // TxtDis_X
            // 
            this.TxtDis_X.Enabled = false;
            this.TxtDis_X.EnterToTab = false;
            this.TxtDis_X.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.TxtDis_X.HintText = null;
            this.TxtDis_X.Location = new Point(177, 13);
            this.TxtDis_X.MaxLength = 5;
            this.TxtDis_X.Name = "TxtDis_X";
            this.TxtDis_X.Size = new Size(50, 26);
            this.TxtDis_X.TabIndex = 16;
            this.TxtDis_X.Text = "128";
            this.TxtDis_X.TextHeight = 0;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label61.ForeColor = Color.Gray;
            this.label61.Location = new Point(235, 19);
            this.label61.Name = "label61";
            this.label61.Size = new Size(14, 14);
            this.label61.TabIndex = 18;
            this.label61.Text = "x";
            // 
            // TxtDis_Y
            // 
            this.TxtDis_Y.Enabled = false;
            this.TxtDis_Y.EnterToTab = false;
            this.TxtDis_Y.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.TxtDis_Y.HintText = null;
            this.TxtDis_Y.Location = new Point(256, 13);
            this.TxtDis_Y.MaxLength = 5;
            this.TxtDis_Y.Name = "TxtDis_Y";
            this.TxtDis_Y.Size = new Size(50, 26);
            this.TxtDis_Y.TabIndex = 17;
            this.TxtDis_Y.Text = "128";
            this.TxtDis_Y.TextHeight = 0;
            // 
            // btnPrintImg
            // 
            this.btnPrintImg.BorderColor = Color.Transparent;
            this.btnPrintImg.BorderType = DockStyle.None;
            this.btnPrintImg.BtnStyle = Bntex.ButtonStyle.Default;
            this.btnPrintImg.ButtonGotColor = Color.FromArgb(153, 147, 145);
            this.btnPrintImg.ButtonLostColor = Color.FromArgb(168, 202, 2);
            this.btnPrintImg.ButtonText = "浏览";
            this.btnPrintImg.CardNo = null;
            this.btnPrintImg.CornerRadius = 8;
            this.btnPrintImg.EnterColor = Color.Green;
            this.btnPrintImg.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnPrintImg.ForeFont = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnPrintImg.Grp = 2;
            this.btnPrintImg.HotKey = "";
            this.btnPrintImg.IsPay = "0";
            this.btnPrintImg.Location = new Point(414, 46);
            this.btnPrintImg.Name = "btnPrintImg";
            this.btnPrintImg.Size = new Size(51, 30);
            this.btnPrintImg.TabIndex = 15;
            this.btnPrintImg.TabStop = false;
            this.btnPrintImg.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtPrintImg
            // 
            this.txtPrintImg.EnterToTab = false;
            this.txtPrintImg.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtPrintImg.HintText = null;
            this.txtPrintImg.Location = new Point(99, 49);
            this.txtPrintImg.MaxLength = 500;
            this.txtPrintImg.Name = "txtPrintImg";
            this.txtPrintImg.ReadOnly = true;
            this.txtPrintImg.Size = new Size(309, 26);
            this.txtPrintImg.TabIndex = 14;
            this.txtPrintImg.TextHeight = 0;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new Font("微软雅黑", 12F);
            this.label43.ForeColor = Color.FromArgb(240, 240, 240);
            this.label43.Location = new Point(8, 54);
            this.label43.Name = "label43";
            this.label43.Size = new Size(90, 21);
            this.label43.TabIndex = 13;
            this.label43.Text = "图片路径：";
            // 
            // cbIsPrintImage
            // 
            this.cbIsPrintImage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbIsPrintImage.BackgroundImage = ((Image)(resources.GetObject("cbIsPrintImage.BackgroundImage")));
            this.cbIsPrintImage.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbIsPrintImage.Checked = false;
            this.cbIsPrintImage.Location = new Point(433, 10);
            this.cbIsPrintImage.Name = "cbIsPrintImage";
            this.cbIsPrintImage.sGotText = "是";
            this.cbIsPrintImage.Size = new Size(72, 31);
            this.cbIsPrintImage.sLostText = "     否";
            this.cbIsPrintImage.TabIndex = 4;
            this.cbIsPrintImage.TabStop = false;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Font = new Font("微软雅黑", 12F);
            this.label42.ForeColor = Color.FromArgb(240, 240, 240);
            this.label42.Location = new Point(6, 15);
            this.label42.Name = "label42";
            this.label42.Size = new Size(106, 21);
            this.label42.TabIndex = 0;
            this.label42.Text = "是否打印图片";
            // 
            // pnlPrintSaleTime
            // 
            this.pnlPrintSaleTime.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlPrintSaleTime.BorderType = DockStyle.Fill;
            this.pnlPrintSaleTime.Controls.Add(this.label55);
            this.pnlPrintSaleTime.Controls.Add(this.cbxIsPrintSaleTime);
            this.pnlPrintSaleTime.Controls.Add(this.label54);
            this.pnlPrintSaleTime.CornerRadius = 8;
            this.pnlPrintSaleTime.Dock = DockStyle.Top;
            this.pnlPrintSaleTime.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlPrintSaleTime.Grp = 5;
            this.pnlPrintSaleTime.Location = new Point(0, 2804);
            this.pnlPrintSaleTime.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlPrintSaleTime.Name = "pnlPrintSaleTime";
            this.pnlPrintSaleTime.Size = new Size(523, 50);
            this.pnlPrintSaleTime.TabIndex = 80;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label55.ForeColor = Color.Lime;
            this.label55.Location = new Point(150, 19);
            this.label55.Name = "label55";
            this.label55.Size = new Size(128, 17);
            this.label55.TabIndex = 7;
            this.label55.Text = "（只对重打小票有效）";
            // 
            // cbxIsPrintSaleTime
            // 
            this.cbxIsPrintSaleTime.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsPrintSaleTime.BackgroundImage = ((Image)(resources.GetObject("cbxIsPrintSaleTime.BackgroundImage")));
            this.cbxIsPrintSaleTime.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsPrintSaleTime.Checked = false;
            this.cbxIsPrintSaleTime.Location = new Point(433, 10);
            this.cbxIsPrintSaleTime.Name = "cbxIsPrintSaleTime";
            this.cbxIsPrintSaleTime.sGotText = "是";
            this.cbxIsPrintSaleTime.Size = new Size(72, 31);
            this.cbxIsPrintSaleTime.sLostText = "     否";
            this.cbxIsPrintSaleTime.TabIndex = 6;
            this.cbxIsPrintSaleTime.TabStop = false;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Font = new Font("微软雅黑", 12F);
            this.label54.ForeColor = Color.FromArgb(240, 240, 240);
            this.label54.Location = new Point(6, 15);
            this.label54.Name = "label54";
            this.label54.Size = new Size(138, 21);
            this.label54.TabIndex = 0;
            this.label54.Text = "是否打印销售时间";
            // 
            // panelLine46
            // 
            this.panelLine46.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine46.BorderType = DockStyle.Fill;
            this.panelLine46.Controls.Add(this.txtPrintSheetNoSub);
            this.panelLine46.Controls.Add(this.chkIsSaleIOnlyPrintFlowNo);
            this.panelLine46.Controls.Add(this.label65);
            this.panelLine46.CornerRadius = 8;
            this.panelLine46.Dock = DockStyle.Top;
            this.panelLine46.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine46.Grp = 5;
            this.panelLine46.Location = new Point(0, 2754);
            this.panelLine46.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine46.Name = "panelLine46";
            this.panelLine46.Size = new Size(523, 50);
            this.panelLine46.TabIndex = 74;
            this.panelLine46.Visible = false;
            // 
            // txtPrintSheetNoSub
            // 
            this.txtPrintSheetNoSub.ImeMode = ImeMode.On;
            this.txtPrintSheetNoSub.Location = new Point(278, 10);
            this.txtPrintSheetNoSub.Margin = new Padding(3, 4, 3, 4);
            this.txtPrintSheetNoSub.MinLen = 1;
            this.txtPrintSheetNoSub.Name = "txtPrintSheetNoSub";
            this.txtPrintSheetNoSub.OldValue = 0;
            this.txtPrintSheetNoSub.Size = new Size(123, 32);
            this.txtPrintSheetNoSub.TabIndex = 5;
            this.txtPrintSheetNoSub.Value = 4;
            // 
            // chkIsSaleIOnlyPrintFlowNo
            // 
            this.chkIsSaleIOnlyPrintFlowNo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkIsSaleIOnlyPrintFlowNo.BackgroundImage = ((Image)(resources.GetObject("chkIsSaleIOnlyPrintFlowNo.BackgroundImage")));
            this.chkIsSaleIOnlyPrintFlowNo.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkIsSaleIOnlyPrintFlowNo.Checked = false;
            this.chkIsSaleIOnlyPrintFlowNo.Location = new Point(433, 10);
            this.chkIsSaleIOnlyPrintFlowNo.Name = "chkIsSaleIOnlyPrintFlowNo";
            this.chkIsSaleIOnlyPrintFlowNo.sGotText = "是";
            this.chkIsSaleIOnlyPrintFlowNo.Size = new Size(72, 31);
            this.chkIsSaleIOnlyPrintFlowNo.sLostText = "     否";
            this.chkIsSaleIOnlyPrintFlowNo.TabIndex = 4;
            this.chkIsSaleIOnlyPrintFlowNo.TabStop = false;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Font = new Font("微软雅黑", 12F);
            this.label65.ForeColor = Color.FromArgb(240, 240, 240);
            this.label65.Location = new Point(6, 15);
            this.label65.Name = "label65";
            this.label65.Size = new Size(266, 21);
            this.label65.TabIndex = 0;
            this.label65.Text = "销售单标题后是否打印流水号并截取";
            // 
            // panelLine47
            // 
            this.panelLine47.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine47.BorderType = DockStyle.Fill;
            this.panelLine47.Controls.Add(this.cbIsPrintGiveGoods);
            this.panelLine47.Controls.Add(this.label66);
            this.panelLine47.CornerRadius = 8;
            this.panelLine47.Dock = DockStyle.Top;
            this.panelLine47.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine47.Grp = 5;
            this.panelLine47.Location = new Point(0, 2704);
            this.panelLine47.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine47.Name = "panelLine47";
            this.panelLine47.Size = new Size(523, 50);
            this.panelLine47.TabIndex = 74;
            // 
            // cbIsPrintGiveGoods
            // 
            this.cbIsPrintGiveGoods.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbIsPrintGiveGoods.BackgroundImage = ((Image)(resources.GetObject("cbIsPrintGiveGoods.BackgroundImage")));
            this.cbIsPrintGiveGoods.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbIsPrintGiveGoods.Checked = true;
            this.cbIsPrintGiveGoods.Location = new Point(433, 10);
            this.cbIsPrintGiveGoods.Name = "cbIsPrintGiveGoods";
            this.cbIsPrintGiveGoods.sGotText = "是";
            this.cbIsPrintGiveGoods.Size = new Size(72, 31);
            this.cbIsPrintGiveGoods.sLostText = "     否";
            this.cbIsPrintGiveGoods.TabIndex = 4;
            this.cbIsPrintGiveGoods.TabStop = false;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Font = new Font("微软雅黑", 12F);
            this.label66.ForeColor = Color.FromArgb(240, 240, 240);
            this.label66.Location = new Point(6, 15);
            this.label66.Name = "label66";
            this.label66.Size = new Size(138, 21);
            this.label66.TabIndex = 0;
            this.label66.Text = "是否打印赠送商品";
            // 
            // panelLine28
            // 
            this.panelLine28.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine28.BorderType = DockStyle.Fill;
            this.panelLine28.Controls.Add(this.cbIsPrintOrgAmount);
            this.panelLine28.Controls.Add(this.label45);
            this.panelLine28.CornerRadius = 8;
            this.panelLine28.Dock = DockStyle.Top;
            this.panelLine28.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine28.Grp = 5;
            this.panelLine28.Location = new Point(0, 2654);
            this.panelLine28.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine28.Name = "panelLine28";
            this.panelLine28.Size = new Size(523, 50);
            this.panelLine28.TabIndex = 73;
            // 
            // cbIsPrintOrgAmount
            // 
            this.cbIsPrintOrgAmount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbIsPrintOrgAmount.BackgroundImage = ((Image)(resources.GetObject("cbIsPrintOrgAmount.BackgroundImage")));
            this.cbIsPrintOrgAmount.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbIsPrintOrgAmount.Checked = false;
            this.cbIsPrintOrgAmount.Location = new Point(433, 10);
            this.cbIsPrintOrgAmount.Name = "cbIsPrintOrgAmount";
            this.cbIsPrintOrgAmount.sGotText = "是";
            this.cbIsPrintOrgAmount.Size = new Size(72, 31);
            this.cbIsPrintOrgAmount.sLostText = "     否";
            this.cbIsPrintOrgAmount.TabIndex = 4;
            this.cbIsPrintOrgAmount.TabStop = false;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new Font("微软雅黑", 12F);
            this.label45.ForeColor = Color.FromArgb(240, 240, 240);
            this.label45.Location = new Point(6, 15);
            this.label45.Name = "label45";
            this.label45.Size = new Size(138, 21);
            this.label45.TabIndex = 0;
            this.label45.Text = "是否打印原价金额";
            // 
            // panelLine21
            // 
            this.panelLine21.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine21.BorderType = DockStyle.Fill;
            this.panelLine21.Controls.Add(this.cbxIsPrintPayNo);
            this.panelLine21.Controls.Add(this.label35);
            this.panelLine21.CornerRadius = 8;
            this.panelLine21.Dock = DockStyle.Top;
            this.panelLine21.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine21.Grp = 5;
            this.panelLine21.Location = new Point(0, 2604);
            this.panelLine21.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine21.Name = "panelLine21";
            this.panelLine21.Size = new Size(523, 50);
            this.panelLine21.TabIndex = 71;
            // 
            // cbxIsPrintPayNo
            // 
            this.cbxIsPrintPayNo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsPrintPayNo.BackgroundImage = ((Image)(resources.GetObject("cbxIsPrintPayNo.BackgroundImage")));
            this.cbxIsPrintPayNo.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsPrintPayNo.Checked = false;
            this.cbxIsPrintPayNo.Location = new Point(433, 10);
            this.cbxIsPrintPayNo.Name = "cbxIsPrintPayNo";
            this.cbxIsPrintPayNo.sGotText = "是";
            this.cbxIsPrintPayNo.Size = new Size(72, 31);
            this.cbxIsPrintPayNo.sLostText = "     否";
            this.cbxIsPrintPayNo.TabIndex = 4;
            this.cbxIsPrintPayNo.TabStop = false;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new Font("微软雅黑", 12F);
            this.label35.ForeColor = Color.FromArgb(240, 240, 240);
            this.label35.Location = new Point(6, 15);
            this.label35.Name = "label35";
            this.label35.Size = new Size(138, 21);
            this.label35.TabIndex = 0;
            this.label35.Text = "是否打印支付单号";
            // 
            // panelLine20
            // 
            this.panelLine20.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine20.BorderType = DockStyle.Fill;
            this.panelLine20.Controls.Add(this.cbxIsPrintSumQty);
            this.panelLine20.Controls.Add(this.label34);
            this.panelLine20.CornerRadius = 8;
            this.panelLine20.Dock = DockStyle.Top;
            this.panelLine20.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine20.Grp = 5;
            this.panelLine20.Location = new Point(0, 2554);
            this.panelLine20.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine20.Name = "panelLine20";
            this.panelLine20.Size = new Size(523, 50);
            this.panelLine20.TabIndex = 70;
            // 
            // cbxIsPrintSumQty
            // 
            this.cbxIsPrintSumQty.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsPrintSumQty.BackgroundImage = ((Image)(resources.GetObject("cbxIsPrintSumQty.BackgroundImage")));
            this.cbxIsPrintSumQty.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsPrintSumQty.Checked = false;
            this.cbxIsPrintSumQty.Location = new Point(433, 10);
            this.cbxIsPrintSumQty.Name = "cbxIsPrintSumQty";
            this.cbxIsPrintSumQty.sGotText = "是";
            this.cbxIsPrintSumQty.Size = new Size(72, 31);
            this.cbxIsPrintSumQty.sLostText = "     否";
            this.cbxIsPrintSumQty.TabIndex = 4;
            this.cbxIsPrintSumQty.TabStop = false;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new Font("微软雅黑", 12F);
            this.label34.ForeColor = Color.FromArgb(240, 240, 240);
            this.label34.Location = new Point(6, 15);
            this.label34.Name = "label34";
            this.label34.Size = new Size(122, 21);
            this.label34.TabIndex = 0;
            this.label34.Text = "是否打印总数量";
            // 
            // panelLine19
            // 
            this.panelLine19.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine19.BorderType = DockStyle.Fill;
            this.panelLine19.Controls.Add(this.cbxIsPrintRoundAmt);
            this.panelLine19.Controls.Add(this.label33);
            this.panelLine19.CornerRadius = 8;
            this.panelLine19.Dock = DockStyle.Top;
            this.panelLine19.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine19.Grp = 5;
            this.panelLine19.Location = new Point(0, 2504);
            this.panelLine19.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine19.Name = "panelLine19";
            this.panelLine19.Size = new Size(523, 50);
            this.panelLine19.TabIndex = 69;
            // 
            // cbxIsPrintRoundAmt
            // 
            this.cbxIsPrintRoundAmt.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsPrintRoundAmt.BackgroundImage = ((Image)(resources.GetObject("cbxIsPrintRoundAmt.BackgroundImage")));
            this.cbxIsPrintRoundAmt.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsPrintRoundAmt.Checked = false;
            this.cbxIsPrintRoundAmt.Location = new Point(433, 10);
            this.cbxIsPrintRoundAmt.Name = "cbxIsPrintRoundAmt";
            this.cbxIsPrintRoundAmt.sGotText = "是";
            this.cbxIsPrintRoundAmt.Size = new Size(72, 31);
            this.cbxIsPrintRoundAmt.sLostText = "     否";
            this.cbxIsPrintRoundAmt.TabIndex = 4;
            this.cbxIsPrintRoundAmt.TabStop = false;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new Font("微软雅黑", 12F);
            this.label33.ForeColor = Color.FromArgb(240, 240, 240);
            this.label33.Location = new Point(6, 15);
            this.label33.Name = "label33";
            this.label33.Size = new Size(138, 21);
            this.label33.TabIndex = 0;
            this.label33.Text = "是否打印抹零金额";
            // 
            // panelLine15
            // 
            this.panelLine15.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine15.BorderType = DockStyle.Fill;
            this.panelLine15.Controls.Add(this.cbxIsPrintYouHuiPrice);
            this.panelLine15.Controls.Add(this.label32);
            this.panelLine15.CornerRadius = 8;
            this.panelLine15.Dock = DockStyle.Top;
            this.panelLine15.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine15.Grp = 5;
            this.panelLine15.Location = new Point(0, 2454);
            this.panelLine15.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine15.Name = "panelLine15";
            this.panelLine15.Size = new Size(523, 50);
            this.panelLine15.TabIndex = 68;
            // 
            // cbxIsPrintYouHuiPrice
            // 
            this.cbxIsPrintYouHuiPrice.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsPrintYouHuiPrice.BackgroundImage = ((Image)(resources.GetObject("cbxIsPrintYouHuiPrice.BackgroundImage")));
            this.cbxIsPrintYouHuiPrice.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsPrintYouHuiPrice.Checked = false;
            this.cbxIsPrintYouHuiPrice.Location = new Point(433, 10);
            this.cbxIsPrintYouHuiPrice.Name = "cbxIsPrintYouHuiPrice";
            this.cbxIsPrintYouHuiPrice.sGotText = "是";
            this.cbxIsPrintYouHuiPrice.Size = new Size(72, 31);
            this.cbxIsPrintYouHuiPrice.sLostText = "     否";
            this.cbxIsPrintYouHuiPrice.TabIndex = 4;
            this.cbxIsPrintYouHuiPrice.TabStop = false;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new Font("微软雅黑", 12F);
            this.label32.ForeColor = Color.FromArgb(240, 240, 240);
            this.label32.Location = new Point(6, 15);
            this.label32.Name = "label32";
            this.label32.Size = new Size(138, 21);
            this.label32.TabIndex = 0;
            this.label32.Text = "是否打印优惠金额";
            // 
            // panelLine45
            // 
            this.panelLine45.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine45.BorderType = DockStyle.Fill;
            this.panelLine45.Controls.Add(this.chkIsPrintDPRemark);
            this.panelLine45.Controls.Add(this.label64);
            this.panelLine45.CornerRadius = 8;
            this.panelLine45.Dock = DockStyle.Top;
            this.panelLine45.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine45.Grp = 5;
            this.panelLine45.Location = new Point(0, 2404);
            this.panelLine45.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine45.Name = "panelLine45";
            this.panelLine45.Size = new Size(523, 50);
            this.panelLine45.TabIndex = 68;
            // 
            // chkIsPrintDPRemark
            // 
            this.chkIsPrintDPRemark.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkIsPrintDPRemark.BackgroundImage = ((Image)(resources.GetObject("chkIsPrintDPRemark.BackgroundImage")));
            this.chkIsPrintDPRemark.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkIsPrintDPRemark.Checked = false;
            this.chkIsPrintDPRemark.Location = new Point(433, 9);
            this.chkIsPrintDPRemark.Name = "chkIsPrintDPRemark";
            this.chkIsPrintDPRemark.sGotText = "是";
            this.chkIsPrintDPRemark.Size = new Size(72, 31);
            this.chkIsPrintDPRemark.sLostText = "     否";
            this.chkIsPrintDPRemark.TabIndex = 4;
            this.chkIsPrintDPRemark.TabStop = false;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Font = new Font("微软雅黑", 12F);
            this.label64.ForeColor = Color.FromArgb(240, 240, 240);
            this.label64.Location = new Point(6, 15);
            this.label64.Name = "label64";
            this.label64.Size = new Size(138, 21);
            this.label64.TabIndex = 0;
            this.label64.Text = "是否打印单品备注";
            // 
            // pnlPrintItemZRAmt
            // 
            this.pnlPrintItemZRAmt.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlPrintItemZRAmt.BorderType = DockStyle.Fill;
            this.pnlPrintItemZRAmt.Controls.Add(this.chkbtnPrintItemZRAmt);
            this.pnlPrintItemZRAmt.Controls.Add(this.label82);
            this.pnlPrintItemZRAmt.CornerRadius = 8;
            this.pnlPrintItemZRAmt.Dock = DockStyle.Top;
            this.pnlPrintItemZRAmt.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlPrintItemZRAmt.Grp = 5;
            this.pnlPrintItemZRAmt.Location = new Point(0, 2354);
            this.pnlPrintItemZRAmt.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlPrintItemZRAmt.Name = "pnlPrintItemZRAmt";
            this.pnlPrintItemZRAmt.Size = new Size(523, 50);
            this.pnlPrintItemZRAmt.TabIndex = 68;
            this.pnlPrintItemZRAmt.Visible = false;
            // 
            // chkbtnPrintItemZRAmt
            // 
            this.chkbtnPrintItemZRAmt.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkbtnPrintItemZRAmt.BackgroundImage = ((Image)(resources.GetObject("chkbtnPrintItemZRAmt.BackgroundImage")));
            this.chkbtnPrintItemZRAmt.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkbtnPrintItemZRAmt.Checked = false;
            this.chkbtnPrintItemZRAmt.Location = new Point(433, 10);
            this.chkbtnPrintItemZRAmt.Name = "chkbtnPrintItemZRAmt";
            this.chkbtnPrintItemZRAmt.sGotText = "是";
            this.chkbtnPrintItemZRAmt.Size = new Size(72, 31);
            this.chkbtnPrintItemZRAmt.sLostText = "     否";
            this.chkbtnPrintItemZRAmt.TabIndex = 6;
            this.chkbtnPrintItemZRAmt.TabStop = false;
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Font = new Font("微软雅黑", 12F);
            this.label82.ForeColor = Color.FromArgb(240, 240, 240);
            this.label82.Location = new Point(6, 16);
            this.label82.Name = "label82";
            this.label82.Size = new Size(170, 21);
            this.label82.TabIndex = 5;
            this.label82.Text = "是否打印单品折让金额";
            // 
            // pnlIsPrintRemark
            // 
            this.pnlIsPrintRemark.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlIsPrintRemark.BorderType = DockStyle.Fill;
            this.pnlIsPrintRemark.Controls.Add(this.cbxIsPrintRemark);
            this.pnlIsPrintRemark.Controls.Add(this.label25);
            this.pnlIsPrintRemark.CornerRadius = 8;
            this.pnlIsPrintRemark.Dock = DockStyle.Top;
            this.pnlIsPrintRemark.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlIsPrintRemark.Grp = 5;
            this.pnlIsPrintRemark.Location = new Point(0, 2304);
            this.pnlIsPrintRemark.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlIsPrintRemark.Name = "pnlIsPrintRemark";
            this.pnlIsPrintRemark.Size = new Size(523, 50);
            this.pnlIsPrintRemark.TabIndex = 67;
            // 
            // cbxIsPrintRemark
            // 
            this.cbxIsPrintRemark.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsPrintRemark.BackgroundImage = ((Image)(resources.GetObject("cbxIsPrintRemark.BackgroundImage")));
            this.cbxIsPrintRemark.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsPrintRemark.Checked = false;
            this.cbxIsPrintRemark.Location = new Point(433, 9);
            this.cbxIsPrintRemark.Name = "cbxIsPrintRemark";
            this.cbxIsPrintRemark.sGotText = "是";
            this.cbxIsPrintRemark.Size = new Size(72, 31);
            this.cbxIsPrintRemark.sLostText = "     否";
            this.cbxIsPrintRemark.TabIndex = 4;
            this.cbxIsPrintRemark.TabStop = false;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new Font("微软雅黑", 12F);
            this.label25.ForeColor = Color.FromArgb(240, 240, 240);
            this.label25.Location = new Point(6, 15);
            this.label25.Name = "label25";
            this.label25.Size = new Size(106, 21);
            this.label25.TabIndex = 0;
            this.label25.Text = "是否打印单注";
            // 
            // pnlIsPrintDeskNo
            // 
            this.pnlIsPrintDeskNo.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlIsPrintDeskNo.BorderType = DockStyle.Fill;
            this.pnlIsPrintDeskNo.Controls.Add(this.cbxIsPrintDeskNo);
            this.pnlIsPrintDeskNo.Controls.Add(this.label14);
            this.pnlIsPrintDeskNo.CornerRadius = 8;
            this.pnlIsPrintDeskNo.Dock = DockStyle.Top;
            this.pnlIsPrintDeskNo.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlIsPrintDeskNo.Grp = 5;
            this.pnlIsPrintDeskNo.Location = new Point(0, 2254);
            this.pnlIsPrintDeskNo.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlIsPrintDeskNo.Name = "pnlIsPrintDeskNo";
            this.pnlIsPrintDeskNo.Size = new Size(523, 50);
            this.pnlIsPrintDeskNo.TabIndex = 61;
            // 
            // cbxIsPrintDeskNo
            // 
            this.cbxIsPrintDeskNo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsPrintDeskNo.BackgroundImage = ((Image)(resources.GetObject("cbxIsPrintDeskNo.BackgroundImage")));
            this.cbxIsPrintDeskNo.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsPrintDeskNo.Checked = true;
            this.cbxIsPrintDeskNo.Location = new Point(433, 10);
            this.cbxIsPrintDeskNo.Name = "cbxIsPrintDeskNo";
            this.cbxIsPrintDeskNo.sGotText = "是";
            this.cbxIsPrintDeskNo.Size = new Size(72, 31);
            this.cbxIsPrintDeskNo.sLostText = "     否";
            this.cbxIsPrintDeskNo.TabIndex = 4;
            this.cbxIsPrintDeskNo.TabStop = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("微软雅黑", 12F);
            this.label14.ForeColor = Color.FromArgb(240, 240, 240);
            this.label14.Location = new Point(6, 15);
            this.label14.Name = "label14";
            this.label14.Size = new Size(122, 21);
            this.label14.TabIndex = 0;
            this.label14.Text = "是否打印餐牌号";
            // 
            // pnlIsPrintFlowNo
            // 
            this.pnlIsPrintFlowNo.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlIsPrintFlowNo.BorderType = DockStyle.Fill;
            this.pnlIsPrintFlowNo.Controls.Add(this.lblFlowIdLen);
            this.pnlIsPrintFlowNo.Controls.Add(this.ndExPageSet_flowidlen);
            this.pnlIsPrintFlowNo.Controls.Add(this.cbxIsPrintFlowNo);
            this.pnlIsPrintFlowNo.Controls.Add(this.label15);
            this.pnlIsPrintFlowNo.CornerRadius = 8;
            this.pnlIsPrintFlowNo.Dock = DockStyle.Top;
            this.pnlIsPrintFlowNo.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlIsPrintFlowNo.Grp = 5;
            this.pnlIsPrintFlowNo.Location = new Point(0, 2204);
            this.pnlIsPrintFlowNo.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlIsPrintFlowNo.Name = "pnlIsPrintFlowNo";
            this.pnlIsPrintFlowNo.Size = new Size(523, 50);
            this.pnlIsPrintFlowNo.TabIndex = 62;
            // 
            // lblFlowIdLen
            // 
            this.lblFlowIdLen.AutoSize = true;
            this.lblFlowIdLen.Font = new Font("微软雅黑", 12F);
            this.lblFlowIdLen.ForeColor = Color.FromArgb(240, 240, 240);
            this.lblFlowIdLen.Location = new Point(147, 15);
            this.lblFlowIdLen.Name = "lblFlowIdLen";
            this.lblFlowIdLen.Size = new Size(106, 21);
            this.lblFlowIdLen.TabIndex = 8;
            this.lblFlowIdLen.Text = "显示后几位：";
            this.lblFlowIdLen.Visible = false;
            // 
            // ndExPageSet_flowidlen
            // 
            this.ndExPageSet_flowidlen.ImeMode = ImeMode.On;
            this.ndExPageSet_flowidlen.Location = new Point(253, 9);
            this.ndExPageSet_flowidlen.Margin = new Padding(3, 4, 3, 4);
            this.ndExPageSet_flowidlen.Name = "ndExPageSet_flowidlen";
            this.ndExPageSet_flowidlen.OldValue = 0;
            this.ndExPageSet_flowidlen.Size = new Size(123, 32);
            this.ndExPageSet_flowidlen.TabIndex = 7;
            this.ndExPageSet_flowidlen.Value = 5;
            this.ndExPageSet_flowidlen.Visible = false;
            // 
            // cbxIsPrintFlowNo
            // 
            this.cbxIsPrintFlowNo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsPrintFlowNo.BackgroundImage = ((Image)(resources.GetObject("cbxIsPrintFlowNo.BackgroundImage")));
            this.cbxIsPrintFlowNo.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsPrintFlowNo.Checked = false;
            this.cbxIsPrintFlowNo.Location = new Point(433, 10);
            this.cbxIsPrintFlowNo.Name = "cbxIsPrintFlowNo";
            this.cbxIsPrintFlowNo.sGotText = "是";
            this.cbxIsPrintFlowNo.Size = new Size(72, 31);
            this.cbxIsPrintFlowNo.sLostText = "     否";
            this.cbxIsPrintFlowNo.TabIndex = 4;
            this.cbxIsPrintFlowNo.TabStop = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new Font("微软雅黑", 12F);
            this.label15.ForeColor = Color.FromArgb(240, 240, 240);
            this.label15.Location = new Point(6, 15);
            this.label15.Name = "label15";
            this.label15.Size = new Size(122, 21);
            this.label15.TabIndex = 0;
            this.label15.Text = "是否打印流水号";
            // 
            // pnlSaleMan
            // 
            this.pnlSaleMan.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlSaleMan.BorderType = DockStyle.Fill;
            this.pnlSaleMan.Controls.Add(this.cbxIsPrintSaleman);
            this.pnlSaleMan.Controls.Add(this.label52);
            this.pnlSaleMan.CornerRadius = 8;
            this.pnlSaleMan.Dock = DockStyle.Top;
            this.pnlSaleMan.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlSaleMan.Grp = 5;
            this.pnlSaleMan.Location = new Point(0, 2154);
            this.pnlSaleMan.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlSaleMan.Name = "pnlSaleMan";
            this.pnlSaleMan.Size = new Size(523, 50);
            this.pnlSaleMan.TabIndex = 79;
            // 
            // cbxIsPrintSaleman
            // 
            this.cbxIsPrintSaleman.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsPrintSaleman.BackgroundImage = ((Image)(resources.GetObject("cbxIsPrintSaleman.BackgroundImage")));
            this.cbxIsPrintSaleman.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsPrintSaleman.Checked = false;
            this.cbxIsPrintSaleman.Location = new Point(433, 10);
            this.cbxIsPrintSaleman.Name = "cbxIsPrintSaleman";
            this.cbxIsPrintSaleman.sGotText = "是";
            this.cbxIsPrintSaleman.Size = new Size(72, 31);
            this.cbxIsPrintSaleman.sLostText = "     否";
            this.cbxIsPrintSaleman.TabIndex = 4;
            this.cbxIsPrintSaleman.TabStop = false;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Font = new Font("微软雅黑", 12F);
            this.label52.ForeColor = Color.FromArgb(240, 240, 240);
            this.label52.Location = new Point(6, 15);
            this.label52.Name = "label52";
            this.label52.Size = new Size(122, 21);
            this.label52.TabIndex = 0;
            this.label52.Text = "是否打印营业员";
            // 
            // pnlIsPrintSoftName
            // 
            this.pnlIsPrintSoftName.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlIsPrintSoftName.BorderType = DockStyle.Fill;
            this.pnlIsPrintSoftName.Controls.Add(this.cbxIsPrintSoftName);
            this.pnlIsPrintSoftName.Controls.Add(this.label16);
            this.pnlIsPrintSoftName.CornerRadius = 8;
            this.pnlIsPrintSoftName.Dock = DockStyle.Top;
            this.pnlIsPrintSoftName.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlIsPrintSoftName.Grp = 5;
            this.pnlIsPrintSoftName.Location = new Point(0, 2104);
            this.pnlIsPrintSoftName.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlIsPrintSoftName.Name = "pnlIsPrintSoftName";
            this.pnlIsPrintSoftName.Size = new Size(523, 50);
            this.pnlIsPrintSoftName.TabIndex = 63;
            // 
            // cbxIsPrintSoftName
            // 
            this.cbxIsPrintSoftName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsPrintSoftName.BackgroundImage = ((Image)(resources.GetObject("cbxIsPrintSoftName.BackgroundImage")));
            this.cbxIsPrintSoftName.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsPrintSoftName.Checked = false;
            this.cbxIsPrintSoftName.Location = new Point(433, 10);
            this.cbxIsPrintSoftName.Name = "cbxIsPrintSoftName";
            this.cbxIsPrintSoftName.sGotText = "是";
            this.cbxIsPrintSoftName.Size = new Size(72, 31);
            this.cbxIsPrintSoftName.sLostText = "     否";
            this.cbxIsPrintSoftName.TabIndex = 4;
            this.cbxIsPrintSoftName.TabStop = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new Font("微软雅黑", 12F);
            this.label16.ForeColor = Color.FromArgb(240, 240, 240);
            this.label16.Location = new Point(6, 15);
            this.label16.Name = "label16";
            this.label16.Size = new Size(106, 21);
            this.label16.TabIndex = 0;
            this.label16.Text = "是否打印店名";
            // 
            // panelLine13
            // 
            this.panelLine13.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine13.BorderType = DockStyle.Fill;
            this.panelLine13.Controls.Add(this.cbxIsPrintSheetNo);
            this.panelLine13.Controls.Add(this.label17);
            this.panelLine13.CornerRadius = 8;
            this.panelLine13.Dock = DockStyle.Top;
            this.panelLine13.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine13.Grp = 5;
            this.panelLine13.Location = new Point(0, 2054);
            this.panelLine13.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine13.Name = "panelLine13";
            this.panelLine13.Size = new Size(523, 50);
            this.panelLine13.TabIndex = 64;
            // 
            // cbxIsPrintSheetNo
            // 
            this.cbxIsPrintSheetNo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsPrintSheetNo.BackgroundImage = ((Image)(resources.GetObject("cbxIsPrintSheetNo.BackgroundImage")));
            this.cbxIsPrintSheetNo.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsPrintSheetNo.Checked = false;
            this.cbxIsPrintSheetNo.Location = new Point(433, 10);
            this.cbxIsPrintSheetNo.Name = "cbxIsPrintSheetNo";
            this.cbxIsPrintSheetNo.sGotText = "是";
            this.cbxIsPrintSheetNo.Size = new Size(72, 31);
            this.cbxIsPrintSheetNo.sLostText = "     否";
            this.cbxIsPrintSheetNo.TabIndex = 4;
            this.cbxIsPrintSheetNo.TabStop = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new Font("微软雅黑", 12F);
            this.label17.ForeColor = Color.FromArgb(240, 240, 240);
            this.label17.Location = new Point(6, 15);
            this.label17.Name = "label17";
            this.label17.Size = new Size(154, 21);
            this.label17.TabIndex = 0;
            this.label17.Text = "是否不打印小票单号";
            // 
            // panelLine30
            // 
            this.panelLine30.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine30.BorderType = DockStyle.Fill;
            this.panelLine30.Controls.Add(this.cbxIsPrintVipAddress);
            this.panelLine30.Controls.Add(this.label49);
            this.panelLine30.CornerRadius = 8;
            this.panelLine30.Dock = DockStyle.Top;
            this.panelLine30.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine30.Grp = 5;
            this.panelLine30.Location = new Point(0, 2004);
            this.panelLine30.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine30.Name = "panelLine30";
            this.panelLine30.Size = new Size(523, 50);
            this.panelLine30.TabIndex = 60;
            // 
            // cbxIsPrintVipAddress
            // 
            this.cbxIsPrintVipAddress.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsPrintVipAddress.BackgroundImage = ((Image)(resources.GetObject("cbxIsPrintVipAddress.BackgroundImage")));
            this.cbxIsPrintVipAddress.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsPrintVipAddress.Checked = false;
            this.cbxIsPrintVipAddress.Location = new Point(433, 10);
            this.cbxIsPrintVipAddress.Name = "cbxIsPrintVipAddress";
            this.cbxIsPrintVipAddress.sGotText = "是";
            this.cbxIsPrintVipAddress.Size = new Size(72, 31);
            this.cbxIsPrintVipAddress.sLostText = "     否";
            this.cbxIsPrintVipAddress.TabIndex = 4;
            this.cbxIsPrintVipAddress.TabStop = false;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new Font("微软雅黑", 12F);
            this.label49.ForeColor = Color.FromArgb(240, 240, 240);
            this.label49.Location = new Point(6, 15);
            this.label49.Name = "label49";
            this.label49.Size = new Size(138, 21);
            this.label49.TabIndex = 0;
            this.label49.Text = "是否打印会员地址";
            // 
            // panelLine14
            // 
            this.panelLine14.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine14.BorderType = DockStyle.Fill;
            this.panelLine14.Controls.Add(this.cbxIsPrintThisVipIntegral);
            this.panelLine14.Controls.Add(this.label21);
            this.panelLine14.CornerRadius = 8;
            this.panelLine14.Dock = DockStyle.Top;
            this.panelLine14.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine14.Grp = 5;
            this.panelLine14.Location = new Point(0, 1954);
            this.panelLine14.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine14.Name = "panelLine14";
            this.panelLine14.Size = new Size(523, 50);
            this.panelLine14.TabIndex = 59;
            // 
            // cbxIsPrintThisVipIntegral
            // 
            this.cbxIsPrintThisVipIntegral.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsPrintThisVipIntegral.BackgroundImage = ((Image)(resources.GetObject("cbxIsPrintThisVipIntegral.BackgroundImage")));
            this.cbxIsPrintThisVipIntegral.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsPrintThisVipIntegral.Checked = false;
            this.cbxIsPrintThisVipIntegral.Location = new Point(433, 10);
            this.cbxIsPrintThisVipIntegral.Name = "cbxIsPrintThisVipIntegral";
            this.cbxIsPrintThisVipIntegral.sGotText = "是";
            this.cbxIsPrintThisVipIntegral.Size = new Size(72, 31);
            this.cbxIsPrintThisVipIntegral.sLostText = "     否";
            this.cbxIsPrintThisVipIntegral.TabIndex = 4;
            this.cbxIsPrintThisVipIntegral.TabStop = false;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new Font("微软雅黑", 12F);
            this.label21.ForeColor = Color.FromArgb(240, 240, 240);
            this.label21.Location = new Point(6, 15);
            this.label21.Name = "label21";
            this.label21.Size = new Size(170, 21);
            this.label21.TabIndex = 0;
            this.label21.Text = "是否打印本次会员积分";
            // 
            // panelLine10
            // 
            this.panelLine10.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine10.BorderType = DockStyle.Fill;
            this.panelLine10.Controls.Add(this.cbxIsPrintVipIntegral);
            this.panelLine10.Controls.Add(this.label10);
            this.panelLine10.CornerRadius = 8;
            this.panelLine10.Dock = DockStyle.Top;
            this.panelLine10.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine10.Grp = 5;
            this.panelLine10.Location = new Point(0, 1904);
            this.panelLine10.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine10.Name = "panelLine10";
            this.panelLine10.Size = new Size(523, 50);
            this.panelLine10.TabIndex = 58;
            // 
            // cbxIsPrintVipIntegral
            // 
            this.cbxIsPrintVipIntegral.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsPrintVipIntegral.BackgroundImage = ((Image)(resources.GetObject("cbxIsPrintVipIntegral.BackgroundImage")));
            this.cbxIsPrintVipIntegral.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsPrintVipIntegral.Checked = true;
            this.cbxIsPrintVipIntegral.Location = new Point(433, 10);
            this.cbxIsPrintVipIntegral.Name = "cbxIsPrintVipIntegral";
            this.cbxIsPrintVipIntegral.sGotText = "是";
            this.cbxIsPrintVipIntegral.Size = new Size(72, 31);
            this.cbxIsPrintVipIntegral.sLostText = "     否";
            this.cbxIsPrintVipIntegral.TabIndex = 4;
            this.cbxIsPrintVipIntegral.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("微软雅黑", 12F);
            this.label10.ForeColor = Color.FromArgb(240, 240, 240);
            this.label10.Location = new Point(6, 15);
            this.label10.Name = "label10";
            this.label10.Size = new Size(138, 21);
            this.label10.TabIndex = 0;
            this.label10.Text = "是否打印会员积分";
            // 
            // panelLine9
            // 
            this.panelLine9.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine9.BorderType = DockStyle.Fill;
            this.panelLine9.Controls.Add(this.cbxIsPrintVipStore);
            this.panelLine9.Controls.Add(this.label9);
            this.panelLine9.CornerRadius = 8;
            this.panelLine9.Dock = DockStyle.Top;
            this.panelLine9.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine9.Grp = 5;
            this.panelLine9.Location = new Point(0, 1854);
            this.panelLine9.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine9.Name = "panelLine9";
            this.panelLine9.Size = new Size(523, 50);
            this.panelLine9.TabIndex = 57;
            // 
            // cbxIsPrintVipStore
            // 
            this.cbxIsPrintVipStore.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsPrintVipStore.BackgroundImage = ((Image)(resources.GetObject("cbxIsPrintVipStore.BackgroundImage")));
            this.cbxIsPrintVipStore.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsPrintVipStore.Checked = true;
            this.cbxIsPrintVipStore.Location = new Point(433, 10);
            this.cbxIsPrintVipStore.Name = "cbxIsPrintVipStore";
            this.cbxIsPrintVipStore.sGotText = "是";
            this.cbxIsPrintVipStore.Size = new Size(72, 31);
            this.cbxIsPrintVipStore.sLostText = "     否";
            this.cbxIsPrintVipStore.TabIndex = 4;
            this.cbxIsPrintVipStore.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("微软雅黑", 12F);
            this.label9.ForeColor = Color.FromArgb(240, 240, 240);
            this.label9.Location = new Point(6, 15);
            this.label9.Name = "label9";
            this.label9.Size = new Size(138, 21);
            this.label9.TabIndex = 0;
            this.label9.Text = "是否打印会员储值";
            // 
            // pnlPrintHideVipTel
            // 
            this.pnlPrintHideVipTel.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlPrintHideVipTel.BorderType = DockStyle.Fill;
            this.pnlPrintHideVipTel.Controls.Add(this.chkPrintHideVipTel);
            this.pnlPrintHideVipTel.Controls.Add(this.label80);
            this.pnlPrintHideVipTel.CornerRadius = 8;
            this.pnlPrintHideVipTel.Dock = DockStyle.Top;
            this.pnlPrintHideVipTel.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlPrintHideVipTel.Grp = 5;
            this.pnlPrintHideVipTel.Location = new Point(0, 1804);
            this.pnlPrintHideVipTel.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlPrintHideVipTel.Name = "pnlPrintHideVipTel";
            this.pnlPrintHideVipTel.Size = new Size(523, 50);
            this.pnlPrintHideVipTel.TabIndex = 81;
            // 
            // chkPrintHideVipTel
            // 
            this.chkPrintHideVipTel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkPrintHideVipTel.BackgroundImage = ((Image)(resources.GetObject("chkPrintHideVipTel.BackgroundImage")));
            this.chkPrintHideVipTel.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkPrintHideVipTel.Checked = false;
            this.chkPrintHideVipTel.Location = new Point(433, 10);
            this.chkPrintHideVipTel.Name = "chkPrintHideVipTel";
            this.chkPrintHideVipTel.sGotText = "是";
            this.chkPrintHideVipTel.Size = new Size(72, 31);
            this.chkPrintHideVipTel.sLostText = "     否";
            this.chkPrintHideVipTel.TabIndex = 8;
            this.chkPrintHideVipTel.TabStop = false;
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Font = new Font("微软雅黑", 12F);
            this.label80.ForeColor = Color.FromArgb(240, 240, 240);
            this.label80.Location = new Point(6, 15);
            this.label80.Name = "label80";
            this.label80.Size = new Size(186, 21);
            this.label80.TabIndex = 7;
            this.label80.Text = "会员手机号部分隐藏打印";
            // 
            // pnlPrintVipTel
            // 
            this.pnlPrintVipTel.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlPrintVipTel.BorderType = DockStyle.Fill;
            this.pnlPrintVipTel.Controls.Add(this.chkpnlPrintVipTel);
            this.pnlPrintVipTel.Controls.Add(this.label79);
            this.pnlPrintVipTel.CornerRadius = 8;
            this.pnlPrintVipTel.Dock = DockStyle.Top;
            this.pnlPrintVipTel.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlPrintVipTel.Grp = 5;
            this.pnlPrintVipTel.Location = new Point(0, 1754);
            this.pnlPrintVipTel.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlPrintVipTel.Name = "pnlPrintVipTel";
            this.pnlPrintVipTel.Size = new Size(523, 50);
            this.pnlPrintVipTel.TabIndex = 81;
            // 
            // chkpnlPrintVipTel
            // 
            this.chkpnlPrintVipTel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkpnlPrintVipTel.BackgroundImage = ((Image)(resources.GetObject("chkpnlPrintVipTel.BackgroundImage")));
            this.chkpnlPrintVipTel.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkpnlPrintVipTel.Checked = false;
            this.chkpnlPrintVipTel.Location = new Point(433, 10);
            this.chkpnlPrintVipTel.Name = "chkpnlPrintVipTel";
            this.chkpnlPrintVipTel.sGotText = "是";
            this.chkpnlPrintVipTel.Size = new Size(72, 31);
            this.chkpnlPrintVipTel.sLostText = "     否";
            this.chkpnlPrintVipTel.TabIndex = 6;
            this.chkpnlPrintVipTel.TabStop = false;
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Font = new Font("微软雅黑", 12F);
            this.label79.ForeColor = Color.FromArgb(240, 240, 240);
            this.label79.Location = new Point(6, 15);
            this.label79.Name = "label79";
            this.label79.Size = new Size(154, 21);
            this.label79.TabIndex = 5;
            this.label79.Text = "是否打印会员手机号";
            // 
            // panelLine38
            // 
            this.panelLine38.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine38.BorderType = DockStyle.Fill;
            this.panelLine38.Controls.Add(this.cbxIsPrintPartVipName);
            this.panelLine38.Controls.Add(this.label56);
            this.panelLine38.CornerRadius = 8;
            this.panelLine38.Dock = DockStyle.Top;
            this.panelLine38.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine38.Grp = 5;
            this.panelLine38.Location = new Point(0, 1704);
            this.panelLine38.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine38.Name = "panelLine38";
            this.panelLine38.Size = new Size(523, 50);
            this.panelLine38.TabIndex = 81;
            // 
            // cbxIsPrintPartVipName
            // 
            this.cbxIsPrintPartVipName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsPrintPartVipName.BackgroundImage = ((Image)(resources.GetObject("cbxIsPrintPartVipName.BackgroundImage")));
            this.cbxIsPrintPartVipName.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsPrintPartVipName.Checked = false;
            this.cbxIsPrintPartVipName.Location = new Point(433, 10);
            this.cbxIsPrintPartVipName.Name = "cbxIsPrintPartVipName";
            this.cbxIsPrintPartVipName.sGotText = "是";
            this.cbxIsPrintPartVipName.Size = new Size(72, 31);
            this.cbxIsPrintPartVipName.sLostText = "     否";
            this.cbxIsPrintPartVipName.TabIndex = 6;
            this.cbxIsPrintPartVipName.TabStop = false;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new Font("微软雅黑", 12F);
            this.label56.ForeColor = Color.FromArgb(240, 240, 240);
            this.label56.Location = new Point(6, 15);
            this.label56.Name = "label56";
            this.label56.Size = new Size(170, 21);
            this.label56.TabIndex = 0;
            this.label56.Text = "会员名称部分隐藏打印";
            // 
            // panelLine29
            // 
            this.panelLine29.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine29.BorderType = DockStyle.Fill;
            this.panelLine29.Controls.Add(this.cbxIsPrintPartVipNo);
            this.panelLine29.Controls.Add(this.label50);
            this.panelLine29.CornerRadius = 8;
            this.panelLine29.Dock = DockStyle.Top;
            this.panelLine29.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine29.Grp = 5;
            this.panelLine29.Location = new Point(0, 1654);
            this.panelLine29.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine29.Name = "panelLine29";
            this.panelLine29.Size = new Size(523, 50);
            this.panelLine29.TabIndex = 76;
            // 
            // cbxIsPrintPartVipNo
            // 
            this.cbxIsPrintPartVipNo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsPrintPartVipNo.BackgroundImage = ((Image)(resources.GetObject("cbxIsPrintPartVipNo.BackgroundImage")));
            this.cbxIsPrintPartVipNo.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsPrintPartVipNo.Checked = false;
            this.cbxIsPrintPartVipNo.Location = new Point(433, 10);
            this.cbxIsPrintPartVipNo.Name = "cbxIsPrintPartVipNo";
            this.cbxIsPrintPartVipNo.sGotText = "是";
            this.cbxIsPrintPartVipNo.Size = new Size(72, 31);
            this.cbxIsPrintPartVipNo.sLostText = "     否";
            this.cbxIsPrintPartVipNo.TabIndex = 6;
            this.cbxIsPrintPartVipNo.TabStop = false;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new Font("微软雅黑", 12F);
            this.label50.ForeColor = Color.FromArgb(240, 240, 240);
            this.label50.Location = new Point(6, 15);
            this.label50.Name = "label50";
            this.label50.Size = new Size(170, 21);
            this.label50.TabIndex = 0;
            this.label50.Text = "会员卡号部分隐藏打印";
            // 
            // panelLine8
            // 
            this.panelLine8.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine8.BorderType = DockStyle.Fill;
            this.panelLine8.Controls.Add(this.cbxIsPrintVipName);
            this.panelLine8.Controls.Add(this.label44);
            this.panelLine8.Controls.Add(this.cbxIsPrintVipCard);
            this.panelLine8.Controls.Add(this.label8);
            this.panelLine8.CornerRadius = 8;
            this.panelLine8.Dock = DockStyle.Top;
            this.panelLine8.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine8.Grp = 5;
            this.panelLine8.Location = new Point(0, 1604);
            this.panelLine8.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine8.Name = "panelLine8";
            this.panelLine8.Size = new Size(523, 50);
            this.panelLine8.TabIndex = 56;
            // 
            // cbxIsPrintVipName
            // 
            this.cbxIsPrintVipName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsPrintVipName.BackgroundImage = ((Image)(resources.GetObject("cbxIsPrintVipName.BackgroundImage")));
            this.cbxIsPrintVipName.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsPrintVipName.Checked = true;
            this.cbxIsPrintVipName.Location = new Point(433, 10);
            this.cbxIsPrintVipName.Name = "cbxIsPrintVipName";
            this.cbxIsPrintVipName.sGotText = "是";
            this.cbxIsPrintVipName.Size = new Size(72, 31);
            this.cbxIsPrintVipName.sLostText = "     否";
            this.cbxIsPrintVipName.TabIndex = 6;
            this.cbxIsPrintVipName.TabStop = false;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new Font("微软雅黑", 12F);
            this.label44.ForeColor = Color.FromArgb(240, 240, 240);
            this.label44.Location = new Point(280, 15);
            this.label44.Name = "label44";
            this.label44.Size = new Size(138, 21);
            this.label44.TabIndex = 5;
            this.label44.Text = "是否打印会员名称";
            // 
            // cbxIsPrintVipCard
            // 
            this.cbxIsPrintVipCard.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsPrintVipCard.BackgroundImage = ((Image)(resources.GetObject("cbxIsPrintVipCard.BackgroundImage")));
            this.cbxIsPrintVipCard.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsPrintVipCard.Checked = true;
            this.cbxIsPrintVipCard.Location = new Point(159, 10);
            this.cbxIsPrintVipCard.Name = "cbxIsPrintVipCard";
            this.cbxIsPrintVipCard.sGotText = "是";
            this.cbxIsPrintVipCard.Size = new Size(72, 31);
            this.cbxIsPrintVipCard.sLostText = "     否";
            this.cbxIsPrintVipCard.TabIndex = 4;
            this.cbxIsPrintVipCard.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("微软雅黑", 12F);
            this.label8.ForeColor = Color.FromArgb(240, 240, 240);
            this.label8.Location = new Point(6, 15);
            this.label8.Name = "label8";
            this.label8.Size = new Size(138, 21);
            this.label8.TabIndex = 0;
            this.label8.Text = "是否打印会员卡号";
            // 
            // panelLine7
            // 
            this.panelLine7.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine7.BorderType = DockStyle.Fill;
            this.panelLine7.Controls.Add(this.cbxTraditional);
            this.panelLine7.Controls.Add(this.label7);
            this.panelLine7.CornerRadius = 8;
            this.panelLine7.Dock = DockStyle.Top;
            this.panelLine7.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine7.Grp = 5;
            this.panelLine7.Location = new Point(0, 1554);
            this.panelLine7.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine7.Name = "panelLine7";
            this.panelLine7.Size = new Size(523, 50);
            this.panelLine7.TabIndex = 55;
            // 
            // cbxTraditional
            // 
            this.cbxTraditional.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxTraditional.BackgroundImage = ((Image)(resources.GetObject("cbxTraditional.BackgroundImage")));
            this.cbxTraditional.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxTraditional.Checked = false;
            this.cbxTraditional.Location = new Point(433, 10);
            this.cbxTraditional.Name = "cbxTraditional";
            this.cbxTraditional.sGotText = "是";
            this.cbxTraditional.Size = new Size(72, 31);
            this.cbxTraditional.sLostText = "     否";
            this.cbxTraditional.TabIndex = 4;
            this.cbxTraditional.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("微软雅黑", 12F);
            this.label7.ForeColor = Color.FromArgb(240, 240, 240);
            this.label7.Location = new Point(6, 15);
            this.label7.Name = "label7";
            this.label7.Size = new Size(106, 21);
            this.label7.TabIndex = 0;
            this.label7.Text = "是否打印繁体";
            // 
            // panelLine42
            // 
            this.panelLine42.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine42.BorderType = DockStyle.Fill;
            this.panelLine42.Controls.Add(this.chkNameonlyRow);
            this.panelLine42.Controls.Add(this.label62);
            this.panelLine42.CornerRadius = 8;
            this.panelLine42.Dock = DockStyle.Top;
            this.panelLine42.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine42.Grp = 5;
            this.panelLine42.Location = new Point(0, 1504);
            this.panelLine42.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine42.Name = "panelLine42";
            this.panelLine42.Size = new Size(523, 50);
            this.panelLine42.TabIndex = 46;
            // 
            // chkNameonlyRow
            // 
            this.chkNameonlyRow.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkNameonlyRow.BackgroundImage = ((Image)(resources.GetObject("chkNameonlyRow.BackgroundImage")));
            this.chkNameonlyRow.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkNameonlyRow.Checked = true;
            this.chkNameonlyRow.Location = new Point(159, 10);
            this.chkNameonlyRow.Name = "chkNameonlyRow";
            this.chkNameonlyRow.sGotText = "是";
            this.chkNameonlyRow.Size = new Size(72, 31);
            this.chkNameonlyRow.sLostText = "     否";
            this.chkNameonlyRow.TabIndex = 4;
            this.chkNameonlyRow.TabStop = false;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Font = new Font("微软雅黑", 12F);
            this.label62.ForeColor = Color.FromArgb(240, 240, 240);
            this.label62.Location = new Point(6, 15);
            this.label62.Name = "label62";
            this.label62.Size = new Size(106, 21);
            this.label62.TabIndex = 0;
            this.label62.Text = "品名单独一行";
            // 
            // panelLine33
            // 
            this.panelLine33.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine33.BorderType = DockStyle.Fill;
            this.panelLine33.Controls.Add(this.chkNameIsFeedLine);
            this.panelLine33.Controls.Add(this.label53);
            this.panelLine33.Controls.Add(this.ChkExPageSet_FeedLine);
            this.panelLine33.Controls.Add(this.label36);
            this.panelLine33.CornerRadius = 8;
            this.panelLine33.Dock = DockStyle.Top;
            this.panelLine33.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine33.Grp = 5;
            this.panelLine33.Location = new Point(0, 1454);
            this.panelLine33.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine33.Name = "panelLine33";
            this.panelLine33.Size = new Size(523, 50);
            this.panelLine33.TabIndex = 45;
            // 
            // chkNameIsFeedLine
            // 
            this.chkNameIsFeedLine.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkNameIsFeedLine.BackgroundImage = ((Image)(resources.GetObject("chkNameIsFeedLine.BackgroundImage")));
            this.chkNameIsFeedLine.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkNameIsFeedLine.Checked = false;
            this.chkNameIsFeedLine.Location = new Point(433, 10);
            this.chkNameIsFeedLine.Name = "chkNameIsFeedLine";
            this.chkNameIsFeedLine.sGotText = "是";
            this.chkNameIsFeedLine.Size = new Size(72, 31);
            this.chkNameIsFeedLine.sLostText = "     否";
            this.chkNameIsFeedLine.TabIndex = 6;
            this.chkNameIsFeedLine.TabStop = false;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new Font("微软雅黑", 12F);
            this.label53.ForeColor = Color.FromArgb(240, 240, 240);
            this.label53.Location = new Point(312, 15);
            this.label53.Name = "label53";
            this.label53.Size = new Size(106, 21);
            this.label53.TabIndex = 5;
            this.label53.Text = "品名是否换行";
            // 
            // ChkExPageSet_FeedLine
            // 
            this.ChkExPageSet_FeedLine.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ChkExPageSet_FeedLine.BackgroundImage = ((Image)(resources.GetObject("ChkExPageSet_FeedLine.BackgroundImage")));
            this.ChkExPageSet_FeedLine.BackgroundImageLayout = ImageLayout.Stretch;
            this.ChkExPageSet_FeedLine.Checked = false;
            this.ChkExPageSet_FeedLine.Location = new Point(159, 10);
            this.ChkExPageSet_FeedLine.Name = "ChkExPageSet_FeedLine";
            this.ChkExPageSet_FeedLine.sGotText = "是";
            this.ChkExPageSet_FeedLine.Size = new Size(72, 31);
            this.ChkExPageSet_FeedLine.sLostText = "     否";
            this.ChkExPageSet_FeedLine.TabIndex = 4;
            this.ChkExPageSet_FeedLine.TabStop = false;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new Font("微软雅黑", 12F);
            this.label36.ForeColor = Color.FromArgb(240, 240, 240);
            this.label36.Location = new Point(6, 15);
            this.label36.Name = "label36";
            this.label36.Size = new Size(106, 21);
            this.label36.TabIndex = 0;
            this.label36.Text = "品名之后换行";
            // 
            // panelLine32
            // 
            this.panelLine32.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine32.BorderType = DockStyle.Fill;
            this.panelLine32.Controls.Add(this.btnBigTItile);
            this.panelLine32.Controls.Add(this.txtBigTItile);
            this.panelLine32.Controls.Add(this.label40);
            this.panelLine32.CornerRadius = 8;
            this.panelLine32.Dock = DockStyle.Top;
            this.panelLine32.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine32.Grp = 5;
            this.panelLine32.Location = new Point(0, 1404);
            this.panelLine32.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine32.Name = "panelLine32";
            this.panelLine32.Size = new Size(523, 50);
            this.panelLine32.TabIndex = 48;
            // 
            // btnBigTItile
            // 
            this.btnBigTItile.BackgroundImage = ((Image)(resources.GetObject("btnBigTItile.BackgroundImage")));
            this.btnBigTItile.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnBigTItile.BorderColor = Color.Transparent;
            this.btnBigTItile.BorderType = DockStyle.None;
            this.btnBigTItile.BtnStyle = Bntex.ButtonStyle.Default;
            this.btnBigTItile.ButtonGotColor = Color.Transparent;
            this.btnBigTItile.ButtonLostColor = Color.Transparent;
            this.btnBigTItile.ButtonText = "";
            this.btnBigTItile.CardNo = null;
            this.btnBigTItile.CornerRadius = 8;
            this.btnBigTItile.EnterColor = Color.Green;
            this.btnBigTItile.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnBigTItile.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnBigTItile.ForeFont = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnBigTItile.Grp = 2;
            this.btnBigTItile.HotKey = "";
            this.btnBigTItile.IsPay = "0";
            this.btnBigTItile.Location = new Point(253, 10);
            this.btnBigTItile.Name = "btnBigTItile";
            this.btnBigTItile.Size = new Size(42, 32);
            this.btnBigTItile.TabIndex = 29;
            this.btnBigTItile.TabStop = false;
            this.btnBigTItile.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtBigTItile
            // 
            this.txtBigTItile.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtBigTItile.Location = new Point(108, 11);
            this.txtBigTItile.Name = "txtBigTItile";
            this.txtBigTItile.Size = new Size(134, 29);
            this.txtBigTItile.TabIndex = 28;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new Font("微软雅黑", 12F);
            this.label40.ForeColor = Color.FromArgb(240, 240, 240);
            this.label40.Location = new Point(8, 15);
            this.label40.Name = "label40";
            this.label40.Size = new Size(94, 21);
            this.label40.TabIndex = 0;
            this.label40.Text = "大标题指令:";
            // 
            // panelLine31
            // 
            this.panelLine31.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine31.BorderType = DockStyle.Fill;
            this.panelLine31.Controls.Add(this.btnCutPaper);
            this.panelLine31.Controls.Add(this.txtCutPaper);
            this.panelLine31.Controls.Add(this.label39);
            this.panelLine31.CornerRadius = 8;
            this.panelLine31.Dock = DockStyle.Top;
            this.panelLine31.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine31.Grp = 5;
            this.panelLine31.Location = new Point(0, 1354);
            this.panelLine31.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine31.Name = "panelLine31";
            this.panelLine31.Size = new Size(523, 50);
            this.panelLine31.TabIndex = 47;
            // 
            // btnCutPaper
            // 
            this.btnCutPaper.BackgroundImage = ((Image)(resources.GetObject("btnCutPaper.BackgroundImage")));
            this.btnCutPaper.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCutPaper.BorderColor = Color.Transparent;
            this.btnCutPaper.BorderType = DockStyle.None;
            this.btnCutPaper.BtnStyle = Bntex.ButtonStyle.Default;
            this.btnCutPaper.ButtonGotColor = Color.Transparent;
            this.btnCutPaper.ButtonLostColor = Color.Transparent;
            this.btnCutPaper.ButtonText = "";
            this.btnCutPaper.CardNo = null;
            this.btnCutPaper.CornerRadius = 8;
            this.btnCutPaper.EnterColor = Color.Green;
            this.btnCutPaper.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCutPaper.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnCutPaper.ForeFont = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCutPaper.Grp = 2;
            this.btnCutPaper.HotKey = "";
            this.btnCutPaper.IsPay = "0";
            this.btnCutPaper.Location = new Point(253, 10);
            this.btnCutPaper.Name = "btnCutPaper";
            this.btnCutPaper.Size = new Size(42, 32);
            this.btnCutPaper.TabIndex = 29;
            this.btnCutPaper.TabStop = false;
            this.btnCutPaper.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtCutPaper
            // 
            this.txtCutPaper.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtCutPaper.Location = new Point(108, 11);
            this.txtCutPaper.Name = "txtCutPaper";
            this.txtCutPaper.Size = new Size(134, 29);
            this.txtCutPaper.TabIndex = 28;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new Font("微软雅黑", 12F);
            this.label39.ForeColor = Color.FromArgb(240, 240, 240);
            this.label39.Location = new Point(8, 15);
            this.label39.Name = "label39";
            this.label39.Size = new Size(78, 21);
            this.label39.TabIndex = 0;
            this.label39.Text = "切纸指令:";
            // 
            // panelLine34
            // 
            this.panelLine34.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine34.BorderType = DockStyle.Fill;
            this.panelLine34.Controls.Add(this.label37);
            this.panelLine34.CornerRadius = 8;
            this.panelLine34.Dock = DockStyle.Top;
            this.panelLine34.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine34.Grp = 5;
            this.panelLine34.Location = new Point(0, 1320);
            this.panelLine34.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine34.Name = "panelLine34";
            this.panelLine34.Size = new Size(523, 34);
            this.panelLine34.TabIndex = 44;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new Font("微软雅黑", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label37.ForeColor = Color.FromArgb(168, 202, 2);
            this.label37.Location = new Point(6, 10);
            this.label37.Name = "label37";
            this.label37.Size = new Size(88, 26);
            this.label37.TabIndex = 0;
            this.label37.Text = "其它设置";
            // 
            // panelLine36
            // 
            this.panelLine36.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine36.BorderType = DockStyle.Fill;
            this.panelLine36.Controls.Add(this.cbxIsTrimZero);
            this.panelLine36.Controls.Add(this.label38);
            this.panelLine36.Controls.Add(this.label31);
            this.panelLine36.Controls.Add(this.ndExPageSet_sumMoneyWd);
            this.panelLine36.CornerRadius = 8;
            this.panelLine36.Dock = DockStyle.Top;
            this.panelLine36.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine36.Grp = 5;
            this.panelLine36.Location = new Point(0, 1270);
            this.panelLine36.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine36.Name = "panelLine36";
            this.panelLine36.Size = new Size(523, 50);
            this.panelLine36.TabIndex = 43;
            // 
            // cbxIsTrimZero
            // 
            this.cbxIsTrimZero.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbxIsTrimZero.BackgroundImage = ((Image)(resources.GetObject("cbxIsTrimZero.BackgroundImage")));
            this.cbxIsTrimZero.BackgroundImageLayout = ImageLayout.Stretch;
            this.cbxIsTrimZero.Checked = true;
            this.cbxIsTrimZero.Location = new Point(433, 10);
            this.cbxIsTrimZero.Name = "cbxIsTrimZero";
            this.cbxIsTrimZero.sGotText = "是";
            this.cbxIsTrimZero.Size = new Size(72, 31);
            this.cbxIsTrimZero.sLostText = "     否";
            this.cbxIsTrimZero.TabIndex = 6;
            this.cbxIsTrimZero.TabStop = false;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new Font("微软雅黑", 12F);
            this.label38.ForeColor = Color.FromArgb(240, 240, 240);
            this.label38.Location = new Point(218, 15);
            this.label38.Name = "label38";
            this.label38.Size = new Size(195, 21);
            this.label38.TabIndex = 5;
            this.label38.Text = "数量金额是否去除多余的0";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new Font("微软雅黑", 12F);
            this.label31.ForeColor = Color.FromArgb(240, 240, 240);
            this.label31.Location = new Point(8, 13);
            this.label31.Name = "label31";
            this.label31.Size = new Size(90, 21);
            this.label31.TabIndex = 0;
            this.label31.Text = "小计字宽：";
            // 
            // ndExPageSet_sumMoneyWd
            // 
            this.ndExPageSet_sumMoneyWd.ImeMode = ImeMode.On;
            this.ndExPageSet_sumMoneyWd.Location = new Point(94, 7);
            this.ndExPageSet_sumMoneyWd.Margin = new Padding(3, 4, 3, 4);
            this.ndExPageSet_sumMoneyWd.Name = "ndExPageSet_sumMoneyWd";
            this.ndExPageSet_sumMoneyWd.OldValue = 0;
            this.ndExPageSet_sumMoneyWd.Size = new Size(123, 32);
            this.ndExPageSet_sumMoneyWd.TabIndex = 1;
            this.ndExPageSet_sumMoneyWd.Value = 8;
            // 
            // pnlCMWidth
            // 
            this.pnlCMWidth.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlCMWidth.BorderType = DockStyle.Fill;
            this.pnlCMWidth.Controls.Add(this.ndExPageSet_CMWidth);
            this.pnlCMWidth.Controls.Add(this.label47);
            this.pnlCMWidth.CornerRadius = 8;
            this.pnlCMWidth.Dock = DockStyle.Top;
            this.pnlCMWidth.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlCMWidth.Grp = 5;
            this.pnlCMWidth.Location = new Point(0, 1220);
            this.pnlCMWidth.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlCMWidth.Name = "pnlCMWidth";
            this.pnlCMWidth.Size = new Size(523, 50);
            this.pnlCMWidth.TabIndex = 75;
            // 
            // ndExPageSet_CMWidth
            // 
            this.ndExPageSet_CMWidth.ImeMode = ImeMode.On;
            this.ndExPageSet_CMWidth.Location = new Point(94, 7);
            this.ndExPageSet_CMWidth.Margin = new Padding(3, 4, 3, 4);
            this.ndExPageSet_CMWidth.Name = "ndExPageSet_CMWidth";
            this.ndExPageSet_CMWidth.OldValue = 0;
            this.ndExPageSet_CMWidth.Size = new Size(123, 32);
            this.ndExPageSet_CMWidth.TabIndex = 1;
            this.ndExPageSet_CMWidth.Value = 6;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new Font("微软雅黑", 12F);
            this.label47.ForeColor = Color.FromArgb(240, 240, 240);
            this.label47.Location = new Point(8, 15);
            this.label47.Name = "label47";
            this.label47.Size = new Size(90, 21);
            this.label47.TabIndex = 0;
            this.label47.Text = "尺码字宽：";
            // 
            // pnlColorWidth
            // 
            this.pnlColorWidth.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlColorWidth.BorderType = DockStyle.Fill;
            this.pnlColorWidth.Controls.Add(this.ndExPageSet_ColorWidth);
            this.pnlColorWidth.Controls.Add(this.label46);
            this.pnlColorWidth.CornerRadius = 8;
            this.pnlColorWidth.Dock = DockStyle.Top;
            this.pnlColorWidth.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlColorWidth.Grp = 5;
            this.pnlColorWidth.Location = new Point(0, 1170);
            this.pnlColorWidth.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlColorWidth.Name = "pnlColorWidth";
            this.pnlColorWidth.Size = new Size(523, 50);
            this.pnlColorWidth.TabIndex = 74;
            // 
            // ndExPageSet_ColorWidth
            // 
            this.ndExPageSet_ColorWidth.ImeMode = ImeMode.On;
            this.ndExPageSet_ColorWidth.Location = new Point(94, 7);
            this.ndExPageSet_ColorWidth.Margin = new Padding(3, 4, 3, 4);
            this.ndExPageSet_ColorWidth.Name = "ndExPageSet_ColorWidth";
            this.ndExPageSet_ColorWidth.OldValue = 0;
            this.ndExPageSet_ColorWidth.Size = new Size(123, 32);
            this.ndExPageSet_ColorWidth.TabIndex = 1;
            this.ndExPageSet_ColorWidth.Value = 8;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new Font("微软雅黑", 12F);
            this.label46.ForeColor = Color.FromArgb(240, 240, 240);
            this.label46.Location = new Point(8, 15);
            this.label46.Name = "label46";
            this.label46.Size = new Size(90, 21);
            this.label46.TabIndex = 0;
            this.label46.Text = "颜色字宽：";
            // 
            // panelLine27
            // 
            this.panelLine27.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine27.BorderType = DockStyle.Fill;
            this.panelLine27.Controls.Add(this.ndExPageSet_priceWd);
            this.panelLine27.Controls.Add(this.label30);
            this.panelLine27.CornerRadius = 8;
            this.panelLine27.Dock = DockStyle.Top;
            this.panelLine27.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine27.Grp = 5;
            this.panelLine27.Location = new Point(0, 1120);
            this.panelLine27.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine27.Name = "panelLine27";
            this.panelLine27.Size = new Size(523, 50);
            this.panelLine27.TabIndex = 41;
            // 
            // ndExPageSet_priceWd
            // 
            this.ndExPageSet_priceWd.ImeMode = ImeMode.On;
            this.ndExPageSet_priceWd.Location = new Point(94, 7);
            this.ndExPageSet_priceWd.Margin = new Padding(3, 4, 3, 4);
            this.ndExPageSet_priceWd.Name = "ndExPageSet_priceWd";
            this.ndExPageSet_priceWd.OldValue = 0;
            this.ndExPageSet_priceWd.Size = new Size(123, 32);
            this.ndExPageSet_priceWd.TabIndex = 1;
            this.ndExPageSet_priceWd.Value = 8;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new Font("微软雅黑", 12F);
            this.label30.ForeColor = Color.FromArgb(240, 240, 240);
            this.label30.Location = new Point(8, 15);
            this.label30.Name = "label30";
            this.label30.Size = new Size(90, 21);
            this.label30.TabIndex = 0;
            this.label30.Text = "单价字宽：";
            // 
            // panelLine26
            // 
            this.panelLine26.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine26.BorderType = DockStyle.Fill;
            this.panelLine26.Controls.Add(this.ndExPageSet_qtyWd2);
            this.panelLine26.Controls.Add(this.label29);
            this.panelLine26.CornerRadius = 8;
            this.panelLine26.Dock = DockStyle.Top;
            this.panelLine26.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine26.Grp = 5;
            this.panelLine26.Location = new Point(0, 1070);
            this.panelLine26.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine26.Name = "panelLine26";
            this.panelLine26.Size = new Size(523, 50);
            this.panelLine26.TabIndex = 40;
            // 
            // ndExPageSet_qtyWd2
            // 
            this.ndExPageSet_qtyWd2.ImeMode = ImeMode.On;
            this.ndExPageSet_qtyWd2.Location = new Point(94, 7);
            this.ndExPageSet_qtyWd2.Margin = new Padding(3, 4, 3, 4);
            this.ndExPageSet_qtyWd2.Name = "ndExPageSet_qtyWd2";
            this.ndExPageSet_qtyWd2.OldValue = 0;
            this.ndExPageSet_qtyWd2.Size = new Size(123, 32);
            this.ndExPageSet_qtyWd2.TabIndex = 1;
            this.ndExPageSet_qtyWd2.Value = 8;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new Font("微软雅黑", 12F);
            this.label29.ForeColor = Color.FromArgb(240, 240, 240);
            this.label29.Location = new Point(8, 15);
            this.label29.Name = "label29";
            this.label29.Size = new Size(90, 21);
            this.label29.TabIndex = 0;
            this.label29.Text = "数量字宽：";
            // 
            // panelLine6
            // 
            this.panelLine6.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine6.BorderType = DockStyle.Fill;
            this.panelLine6.Controls.Add(this.label6);
            this.panelLine6.Controls.Add(this.ndExPageSet_orgPriceWd);
            this.panelLine6.CornerRadius = 8;
            this.panelLine6.Dock = DockStyle.Top;
            this.panelLine6.Enabled = false;
            this.panelLine6.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine6.Grp = 5;
            this.panelLine6.Location = new Point(0, 1020);
            this.panelLine6.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine6.Name = "panelLine6";
            this.panelLine6.Size = new Size(523, 50);
            this.panelLine6.TabIndex = 54;
            this.panelLine6.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("微软雅黑", 12F);
            this.label6.ForeColor = Color.FromArgb(240, 240, 240);
            this.label6.Location = new Point(8, 13);
            this.label6.Name = "label6";
            this.label6.Size = new Size(90, 21);
            this.label6.TabIndex = 0;
            this.label6.Text = "原价字宽：";
            // 
            // ndExPageSet_orgPriceWd
            // 
            this.ndExPageSet_orgPriceWd.ImeMode = ImeMode.On;
            this.ndExPageSet_orgPriceWd.Location = new Point(94, 7);
            this.ndExPageSet_orgPriceWd.Margin = new Padding(3, 4, 3, 4);
            this.ndExPageSet_orgPriceWd.Name = "ndExPageSet_orgPriceWd";
            this.ndExPageSet_orgPriceWd.OldValue = 0;
            this.ndExPageSet_orgPriceWd.Size = new Size(123, 32);
            this.ndExPageSet_orgPriceWd.TabIndex = 1;
            this.ndExPageSet_orgPriceWd.Value = 8;
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine3.BorderType = DockStyle.Fill;
            this.panelLine3.Controls.Add(this.ndExPageSet_subnowd);
            this.panelLine3.Controls.Add(this.label3);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = DockStyle.Top;
            this.panelLine3.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine3.Grp = 5;
            this.panelLine3.Location = new Point(0, 970);
            this.panelLine3.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new Size(523, 50);
            this.panelLine3.TabIndex = 52;
            // 
            // ndExPageSet_subnowd
            // 
            this.ndExPageSet_subnowd.ImeMode = ImeMode.On;
            this.ndExPageSet_subnowd.Location = new Point(94, 7);
            this.ndExPageSet_subnowd.Margin = new Padding(3, 4, 3, 4);
            this.ndExPageSet_subnowd.Name = "ndExPageSet_subnowd";
            this.ndExPageSet_subnowd.OldValue = 0;
            this.ndExPageSet_subnowd.Size = new Size(123, 32);
            this.ndExPageSet_subnowd.TabIndex = 1;
            this.ndExPageSet_subnowd.Value = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("微软雅黑", 12F);
            this.label3.ForeColor = Color.FromArgb(240, 240, 240);
            this.label3.Location = new Point(40, 15);
            this.label3.Name = "label3";
            this.label3.Size = new Size(58, 21);
            this.label3.TabIndex = 0;
            this.label3.Text = "货号：";
            // 
            // panelLine4
            // 
            this.panelLine4.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine4.BorderType = DockStyle.Fill;
            this.panelLine4.Controls.Add(this.ndExPageSet_barcodewd);
            this.panelLine4.Controls.Add(this.label4);
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.Dock = DockStyle.Top;
            this.panelLine4.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine4.Grp = 5;
            this.panelLine4.Location = new Point(0, 920);
            this.panelLine4.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new Size(523, 50);
            this.panelLine4.TabIndex = 51;
            // 
            // ndExPageSet_barcodewd
            // 
            this.ndExPageSet_barcodewd.ImeMode = ImeMode.On;
            this.ndExPageSet_barcodewd.Location = new Point(94, 7);
            this.ndExPageSet_barcodewd.Margin = new Padding(3, 4, 3, 4);
            this.ndExPageSet_barcodewd.Name = "ndExPageSet_barcodewd";
            this.ndExPageSet_barcodewd.OldValue = 0;
            this.ndExPageSet_barcodewd.Size = new Size(123, 32);
            this.ndExPageSet_barcodewd.TabIndex = 1;
            this.ndExPageSet_barcodewd.Value = 12;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("微软雅黑", 12F);
            this.label4.ForeColor = Color.FromArgb(240, 240, 240);
            this.label4.Location = new Point(40, 15);
            this.label4.Name = "label4";
            this.label4.Size = new Size(58, 21);
            this.label4.TabIndex = 0;
            this.label4.Text = "条码：";
            // 
            // panelLine25
            // 
            this.panelLine25.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine25.BorderType = DockStyle.Fill;
            this.panelLine25.Controls.Add(this.ndExPageSet_namewd);
            this.panelLine25.Controls.Add(this.label28);
            this.panelLine25.CornerRadius = 8;
            this.panelLine25.Dock = DockStyle.Top;
            this.panelLine25.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine25.Grp = 5;
            this.panelLine25.Location = new Point(0, 870);
            this.panelLine25.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine25.Name = "panelLine25";
            this.panelLine25.Size = new Size(523, 50);
            this.panelLine25.TabIndex = 39;
            // 
            // ndExPageSet_namewd
            // 
            this.ndExPageSet_namewd.ImeMode = ImeMode.On;
            this.ndExPageSet_namewd.Location = new Point(94, 7);
            this.ndExPageSet_namewd.Margin = new Padding(3, 4, 3, 4);
            this.ndExPageSet_namewd.Name = "ndExPageSet_namewd";
            this.ndExPageSet_namewd.OldValue = 0;
            this.ndExPageSet_namewd.Size = new Size(123, 32);
            this.ndExPageSet_namewd.TabIndex = 1;
            this.ndExPageSet_namewd.Value = 14;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new Font("微软雅黑", 12F);
            this.label28.ForeColor = Color.FromArgb(240, 240, 240);
            this.label28.Location = new Point(8, 15);
            this.label28.Name = "label28";
            this.label28.Size = new Size(90, 21);
            this.label28.TabIndex = 0;
            this.label28.Text = "品名字宽：";
            // 
            // panelLine24
            // 
            this.panelLine24.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine24.BorderType = DockStyle.Fill;
            this.panelLine24.Controls.Add(this.ndExPageSet_pageWd);
            this.panelLine24.Controls.Add(this.label27);
            this.panelLine24.Controls.Add(this.label68);
            this.panelLine24.CornerRadius = 8;
            this.panelLine24.Dock = DockStyle.Top;
            this.panelLine24.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine24.Grp = 5;
            this.panelLine24.Location = new Point(0, 820);
            this.panelLine24.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine24.Name = "panelLine24";
            this.panelLine24.Size = new Size(523, 50);
            this.panelLine24.TabIndex = 38;
            // 
            // ndExPageSet_pageWd
            // 
            this.ndExPageSet_pageWd.ImeMode = ImeMode.On;
            this.ndExPageSet_pageWd.Location = new Point(94, 7);
            this.ndExPageSet_pageWd.Margin = new Padding(3, 4, 3, 4);
            this.ndExPageSet_pageWd.MinLen = 21;
            this.ndExPageSet_pageWd.Name = "ndExPageSet_pageWd";
            this.ndExPageSet_pageWd.OldValue = 0;
            this.ndExPageSet_pageWd.Size = new Size(123, 32);
            this.ndExPageSet_pageWd.TabIndex = 1;
            this.ndExPageSet_pageWd.Value = 45;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new Font("微软雅黑", 12F);
            this.label27.ForeColor = Color.FromArgb(240, 240, 240);
            this.label27.Location = new Point(8, 15);
            this.label27.Name = "label27";
            this.label27.Size = new Size(90, 21);
            this.label27.TabIndex = 0;
            this.label27.Text = "小票总宽：";
            // 
            // label68
            // 
            this.label68.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label68.ForeColor = Color.DarkGray;
            this.label68.Location = new Point(239, 8);
            this.label68.Name = "label68";
            this.label68.Size = new Size(283, 40);
            this.label68.TabIndex = 0;
            this.label68.Text = "设置参考：纸宽58MM(热敏)设为32，纸宽80MM(热敏)设为54";
            // 
            // panelLine23
            // 
            this.panelLine23.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine23.BorderType = DockStyle.Fill;
            this.panelLine23.Controls.Add(this.label26);
            this.panelLine23.CornerRadius = 8;
            this.panelLine23.Dock = DockStyle.Top;
            this.panelLine23.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine23.Grp = 5;
            this.panelLine23.Location = new Point(0, 776);
            this.panelLine23.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine23.Name = "panelLine23";
            this.panelLine23.Size = new Size(523, 44);
            this.panelLine23.TabIndex = 37;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label26.ForeColor = Color.DarkGray;
            this.label26.Location = new Point(6, 12);
            this.label26.Name = "label26";
            this.label26.Size = new Size(201, 20);
            this.label26.TabIndex = 0;
            this.label26.Text = "自定义小票商品栏(单位：字符)";
            // 
            // pnlContentfont
            // 
            this.pnlContentfont.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlContentfont.BorderType = DockStyle.Fill;
            this.pnlContentfont.Controls.Add(this.cboContentFont);
            this.pnlContentfont.Controls.Add(this.label78);
            this.pnlContentfont.CornerRadius = 8;
            this.pnlContentfont.Dock = DockStyle.Top;
            this.pnlContentfont.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlContentfont.Grp = 5;
            this.pnlContentfont.Location = new Point(0, 732);
            this.pnlContentfont.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlContentfont.Name = "pnlContentfont";
            this.pnlContentfont.Size = new Size(523, 44);
            this.pnlContentfont.TabIndex = 37;
            // 
            // cboContentFont
            // 
            this.cboContentFont.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboContentFont.FormattingEnabled = true;
            this.cboContentFont.Location = new Point(141, 10);
            this.cboContentFont.Name = "cboContentFont";
            this.cboContentFont.Size = new Size(121, 20);
            this.cboContentFont.TabIndex = 7;
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Font = new Font("微软雅黑", 12F);
            this.label78.ForeColor = Color.FromArgb(240, 240, 240);
            this.label78.Location = new Point(6, 10);
            this.label78.Name = "label78";
            this.label78.Size = new Size(106, 21);
            this.label78.TabIndex = 6;
            this.label78.Text = "小票内容字体";
            // 
            // pnlTitlefont
            // 
            this.pnlTitlefont.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlTitlefont.BorderType = DockStyle.Fill;
            this.pnlTitlefont.Controls.Add(this.cboTitleFont);
            this.pnlTitlefont.Controls.Add(this.label77);
            this.pnlTitlefont.CornerRadius = 8;
            this.pnlTitlefont.Dock = DockStyle.Top;
            this.pnlTitlefont.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlTitlefont.Grp = 5;
            this.pnlTitlefont.Location = new Point(0, 688);
            this.pnlTitlefont.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlTitlefont.Name = "pnlTitlefont";
            this.pnlTitlefont.Size = new Size(523, 44);
            this.pnlTitlefont.TabIndex = 37;
            // 
            // cboTitleFont
            // 
            this.cboTitleFont.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboTitleFont.FormattingEnabled = true;
            this.cboTitleFont.Location = new Point(141, 11);
            this.cboTitleFont.Name = "cboTitleFont";
            this.cboTitleFont.Size = new Size(121, 20);
            this.cboTitleFont.TabIndex = 6;
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Font = new Font("微软雅黑", 12F);
            this.label77.ForeColor = Color.FromArgb(240, 240, 240);
            this.label77.Location = new Point(6, 11);
            this.label77.Name = "label77";
            this.label77.Size = new Size(106, 21);
            this.label77.TabIndex = 5;
            this.label77.Text = "小票标题字体";
            // 
            // pnlfont
            // 
            this.pnlfont.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlfont.BorderType = DockStyle.Fill;
            this.pnlfont.Controls.Add(this.btnSetFontSize);
            this.pnlfont.Controls.Add(this.label76);
            this.pnlfont.CornerRadius = 8;
            this.pnlfont.Dock = DockStyle.Top;
            this.pnlfont.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlfont.Grp = 5;
            this.pnlfont.Location = new Point(0, 644);
            this.pnlfont.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlfont.Name = "pnlfont";
            this.pnlfont.Size = new Size(523, 44);
            this.pnlfont.TabIndex = 37;
            // 
            // btnSetFontSize
            // 
            this.btnSetFontSize.BorderColor = Color.Transparent;
            this.btnSetFontSize.BorderType = DockStyle.None;
            this.btnSetFontSize.BtnStyle = Bntex.ButtonStyle.Default;
            this.btnSetFontSize.ButtonGotColor = Color.FromArgb(153, 147, 145);
            this.btnSetFontSize.ButtonLostColor = Color.Green;
            this.btnSetFontSize.ButtonText = "设置字体";
            this.btnSetFontSize.CardNo = null;
            this.btnSetFontSize.CornerRadius = 8;
            this.btnSetFontSize.EnterColor = Color.Green;
            this.btnSetFontSize.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSetFontSize.ForeFont = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSetFontSize.Grp = 2;
            this.btnSetFontSize.HotKey = "";
            this.btnSetFontSize.IsPay = "0";
            this.btnSetFontSize.Location = new Point(141, 7);
            this.btnSetFontSize.Name = "btnSetFontSize";
            this.btnSetFontSize.Size = new Size(101, 30);
            this.btnSetFontSize.TabIndex = 16;
            this.btnSetFontSize.TabStop = false;
            this.btnSetFontSize.TextAlign = ContentAlignment.MiddleCenter;
            this.btnSetFontSize.Click += new EventHandler(this.btnSetFontSize_Click);
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label76.ForeColor = Color.DarkGray;
            this.label76.Location = new Point(6, 12);
            this.label76.Name = "label76";
            this.label76.Size = new Size(93, 20);
            this.label76.TabIndex = 1;
            this.label76.Text = "设置打印字体";
            // 
            // pnlSpecresultDiscountRate
            // 
            this.pnlSpecresultDiscountRate.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlSpecresultDiscountRate.BorderType = DockStyle.Fill;
            this.pnlSpecresultDiscountRate.Controls.Add(this.label75);
            this.pnlSpecresultDiscountRate.Controls.Add(this.chkSpecresultDiscountRate);
            this.pnlSpecresultDiscountRate.CornerRadius = 8;
            this.pnlSpecresultDiscountRate.Dock = DockStyle.Top;
            this.pnlSpecresultDiscountRate.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlSpecresultDiscountRate.Grp = 5;
            this.pnlSpecresultDiscountRate.Location = new Point(0, 600);
            this.pnlSpecresultDiscountRate.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlSpecresultDiscountRate.Name = "pnlSpecresultDiscountRate";
            this.pnlSpecresultDiscountRate.Size = new Size(523, 44);
            this.pnlSpecresultDiscountRate.TabIndex = 37;
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Font = new Font("微软雅黑", 12F);
            this.label75.ForeColor = Color.FromArgb(240, 240, 240);
            this.label75.Location = new Point(6, 11);
            this.label75.Name = "label75";
            this.label75.Size = new Size(74, 21);
            this.label75.TabIndex = 4;
            this.label75.Text = "促销折扣";
            // 
            // chkSpecresultDiscountRate
            // 
            this.chkSpecresultDiscountRate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkSpecresultDiscountRate.BackgroundImage = ((Image)(resources.GetObject("chkSpecresultDiscountRate.BackgroundImage")));
            this.chkSpecresultDiscountRate.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkSpecresultDiscountRate.Checked = false;
            this.chkSpecresultDiscountRate.Location = new Point(433, 7);
            this.chkSpecresultDiscountRate.Name = "chkSpecresultDiscountRate";
            this.chkSpecresultDiscountRate.sGotText = "是";
            this.chkSpecresultDiscountRate.Size = new Size(72, 31);
            this.chkSpecresultDiscountRate.sLostText = "     否";
            this.chkSpecresultDiscountRate.TabIndex = 5;
            this.chkSpecresultDiscountRate.TabStop = false;
            // 
            // panelLine5
            // 
            this.panelLine5.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine5.BorderType = DockStyle.Fill;
            this.panelLine5.Controls.Add(this.label48);
            this.panelLine5.Controls.Add(this.ChkExPageSet_DiscountRate);
            this.panelLine5.Controls.Add(this.label5);
            this.panelLine5.Controls.Add(this.ChkExPageSet_OrgPrice);
            this.panelLine5.CornerRadius = 8;
            this.panelLine5.Dock = DockStyle.Top;
            this.panelLine5.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine5.Grp = 5;
            this.panelLine5.Location = new Point(0, 550);
            this.panelLine5.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new Size(523, 50);
            this.panelLine5.TabIndex = 53;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new Font("微软雅黑", 12F);
            this.label48.ForeColor = Color.FromArgb(240, 240, 240);
            this.label48.Location = new Point(334, 15);
            this.label48.Name = "label48";
            this.label48.Size = new Size(58, 21);
            this.label48.TabIndex = 4;
            this.label48.Text = "折扣率";
            // 
            // ChkExPageSet_DiscountRate
            // 
            this.ChkExPageSet_DiscountRate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ChkExPageSet_DiscountRate.BackgroundImage = ((Image)(resources.GetObject("ChkExPageSet_DiscountRate.BackgroundImage")));
            this.ChkExPageSet_DiscountRate.BackgroundImageLayout = ImageLayout.Stretch;
            this.ChkExPageSet_DiscountRate.Checked = false;
            this.ChkExPageSet_DiscountRate.Location = new Point(433, 10);
            this.ChkExPageSet_DiscountRate.Name = "ChkExPageSet_DiscountRate";
            this.ChkExPageSet_DiscountRate.sGotText = "是";
            this.ChkExPageSet_DiscountRate.Size = new Size(72, 31);
            this.ChkExPageSet_DiscountRate.sLostText = "     否";
            this.ChkExPageSet_DiscountRate.TabIndex = 5;
            this.ChkExPageSet_DiscountRate.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("微软雅黑", 12F);
            this.label5.ForeColor = Color.FromArgb(240, 240, 240);
            this.label5.Location = new Point(6, 15);
            this.label5.Name = "label5";
            this.label5.Size = new Size(42, 21);
            this.label5.TabIndex = 0;
            this.label5.Text = "原价";
            // 
            // ChkExPageSet_OrgPrice
            // 
            this.ChkExPageSet_OrgPrice.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ChkExPageSet_OrgPrice.BackgroundImage = ((Image)(resources.GetObject("ChkExPageSet_OrgPrice.BackgroundImage")));
            this.ChkExPageSet_OrgPrice.BackgroundImageLayout = ImageLayout.Stretch;
            this.ChkExPageSet_OrgPrice.Checked = false;
            this.ChkExPageSet_OrgPrice.Location = new Point(91, 10);
            this.ChkExPageSet_OrgPrice.Name = "ChkExPageSet_OrgPrice";
            this.ChkExPageSet_OrgPrice.sGotText = "是";
            this.ChkExPageSet_OrgPrice.Size = new Size(72, 31);
            this.ChkExPageSet_OrgPrice.sLostText = "     否";
            this.ChkExPageSet_OrgPrice.TabIndex = 3;
            this.ChkExPageSet_OrgPrice.TabStop = false;
            // 
            // panelLine41
            // 
            this.panelLine41.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine41.BorderType = DockStyle.Fill;
            this.panelLine41.Controls.Add(this.label59);
            this.panelLine41.Controls.Add(this.chkIsShowitemsize);
            this.panelLine41.CornerRadius = 8;
            this.panelLine41.Dock = DockStyle.Top;
            this.panelLine41.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine41.Grp = 5;
            this.panelLine41.Location = new Point(0, 500);
            this.panelLine41.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine41.Name = "panelLine41";
            this.panelLine41.Size = new Size(523, 50);
            this.panelLine41.TabIndex = 51;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Font = new Font("微软雅黑", 12F);
            this.label59.ForeColor = Color.FromArgb(240, 240, 240);
            this.label59.Location = new Point(6, 15);
            this.label59.Name = "label59";
            this.label59.Size = new Size(42, 21);
            this.label59.TabIndex = 0;
            this.label59.Text = "规格";
            // 
            // chkIsShowitemsize
            // 
            this.chkIsShowitemsize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkIsShowitemsize.BackgroundImage = ((Image)(resources.GetObject("chkIsShowitemsize.BackgroundImage")));
            this.chkIsShowitemsize.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkIsShowitemsize.Checked = false;
            this.chkIsShowitemsize.Location = new Point(433, 11);
            this.chkIsShowitemsize.Name = "chkIsShowitemsize";
            this.chkIsShowitemsize.sGotText = "是";
            this.chkIsShowitemsize.Size = new Size(72, 31);
            this.chkIsShowitemsize.sLostText = "     否";
            this.chkIsShowitemsize.TabIndex = 3;
            this.chkIsShowitemsize.TabStop = false;
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine2.BorderType = DockStyle.Fill;
            this.panelLine2.Controls.Add(this.label2);
            this.panelLine2.Controls.Add(this.ChkExPageSet_Subno);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = DockStyle.Top;
            this.panelLine2.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine2.Grp = 5;
            this.panelLine2.Location = new Point(0, 450);
            this.panelLine2.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new Size(523, 50);
            this.panelLine2.TabIndex = 50;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("微软雅黑", 12F);
            this.label2.ForeColor = Color.FromArgb(240, 240, 240);
            this.label2.Location = new Point(6, 15);
            this.label2.Name = "label2";
            this.label2.Size = new Size(42, 21);
            this.label2.TabIndex = 0;
            this.label2.Text = "货号";
            // 
            // ChkExPageSet_Subno
            // 
            this.ChkExPageSet_Subno.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ChkExPageSet_Subno.BackgroundImage = ((Image)(resources.GetObject("ChkExPageSet_Subno.BackgroundImage")));
            this.ChkExPageSet_Subno.BackgroundImageLayout = ImageLayout.Stretch;
            this.ChkExPageSet_Subno.Checked = false;
            this.ChkExPageSet_Subno.Location = new Point(433, 11);
            this.ChkExPageSet_Subno.Name = "ChkExPageSet_Subno";
            this.ChkExPageSet_Subno.sGotText = "是";
            this.ChkExPageSet_Subno.Size = new Size(72, 31);
            this.ChkExPageSet_Subno.sLostText = "     否";
            this.ChkExPageSet_Subno.TabIndex = 3;
            this.ChkExPageSet_Subno.TabStop = false;
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine1.BorderType = DockStyle.Fill;
            this.panelLine1.Controls.Add(this.ndExPageSet_barcodelen);
            this.panelLine1.Controls.Add(this.lblBarcodeLen);
            this.panelLine1.Controls.Add(this.label1);
            this.panelLine1.Controls.Add(this.ChkExPageSet_Barcode);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = DockStyle.Top;
            this.panelLine1.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine1.Grp = 5;
            this.panelLine1.Location = new Point(0, 400);
            this.panelLine1.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new Size(523, 50);
            this.panelLine1.TabIndex = 49;
            // 
            // ndExPageSet_barcodelen
            // 
            this.ndExPageSet_barcodelen.ImeMode = ImeMode.On;
            this.ndExPageSet_barcodelen.Location = new Point(227, 9);
            this.ndExPageSet_barcodelen.Margin = new Padding(3, 4, 3, 4);
            this.ndExPageSet_barcodelen.Name = "ndExPageSet_barcodelen";
            this.ndExPageSet_barcodelen.OldValue = 0;
            this.ndExPageSet_barcodelen.Size = new Size(123, 32);
            this.ndExPageSet_barcodelen.TabIndex = 5;
            this.ndExPageSet_barcodelen.Value = 18;
            // 
            // lblBarcodeLen
            // 
            this.lblBarcodeLen.AutoSize = true;
            this.lblBarcodeLen.Font = new Font("微软雅黑", 12F);
            this.lblBarcodeLen.ForeColor = Color.FromArgb(240, 240, 240);
            this.lblBarcodeLen.Location = new Point(121, 17);
            this.lblBarcodeLen.Name = "lblBarcodeLen";
            this.lblBarcodeLen.Size = new Size(106, 21);
            this.lblBarcodeLen.TabIndex = 4;
            this.lblBarcodeLen.Text = "显示后几位：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 12F);
            this.label1.ForeColor = Color.FromArgb(240, 240, 240);
            this.label1.Location = new Point(6, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(42, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "条码";
            // 
            // ChkExPageSet_Barcode
            // 
            this.ChkExPageSet_Barcode.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ChkExPageSet_Barcode.BackgroundImage = ((Image)(resources.GetObject("ChkExPageSet_Barcode.BackgroundImage")));
            this.ChkExPageSet_Barcode.BackgroundImageLayout = ImageLayout.Stretch;
            this.ChkExPageSet_Barcode.Checked = false;
            this.ChkExPageSet_Barcode.Location = new Point(433, 11);
            this.ChkExPageSet_Barcode.Name = "ChkExPageSet_Barcode";
            this.ChkExPageSet_Barcode.sGotText = "是";
            this.ChkExPageSet_Barcode.Size = new Size(72, 31);
            this.ChkExPageSet_Barcode.sLostText = "     否";
            this.ChkExPageSet_Barcode.TabIndex = 3;
            this.ChkExPageSet_Barcode.TabStop = false;
            // 
            // panelLine37
            // 
            this.panelLine37.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine37.BorderType = DockStyle.Fill;
            this.panelLine37.Controls.Add(this.label41);
            this.panelLine37.Controls.Add(this.ChkExPageSet_sumMoney);
            this.panelLine37.CornerRadius = 8;
            this.panelLine37.Dock = DockStyle.Top;
            this.panelLine37.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine37.Grp = 5;
            this.panelLine37.Location = new Point(0, 350);
            this.panelLine37.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine37.Name = "panelLine37";
            this.panelLine37.Size = new Size(523, 50);
            this.panelLine37.TabIndex = 36;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new Font("微软雅黑", 12F);
            this.label41.ForeColor = Color.FromArgb(240, 240, 240);
            this.label41.Location = new Point(6, 15);
            this.label41.Name = "label41";
            this.label41.Size = new Size(42, 21);
            this.label41.TabIndex = 0;
            this.label41.Text = "小计";
            // 
            // ChkExPageSet_sumMoney
            // 
            this.ChkExPageSet_sumMoney.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ChkExPageSet_sumMoney.BackgroundImage = ((Image)(resources.GetObject("ChkExPageSet_sumMoney.BackgroundImage")));
            this.ChkExPageSet_sumMoney.BackgroundImageLayout = ImageLayout.Stretch;
            this.ChkExPageSet_sumMoney.Checked = false;
            this.ChkExPageSet_sumMoney.Location = new Point(433, 11);
            this.ChkExPageSet_sumMoney.Name = "ChkExPageSet_sumMoney";
            this.ChkExPageSet_sumMoney.sGotText = "是";
            this.ChkExPageSet_sumMoney.Size = new Size(72, 31);
            this.ChkExPageSet_sumMoney.sLostText = "     否";
            this.ChkExPageSet_sumMoney.TabIndex = 3;
            this.ChkExPageSet_sumMoney.TabStop = false;
            // 
            // panelLine16
            // 
            this.panelLine16.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine16.BorderType = DockStyle.Fill;
            this.panelLine16.Controls.Add(this.ChkExPageSet_price);
            this.panelLine16.Controls.Add(this.label18);
            this.panelLine16.CornerRadius = 8;
            this.panelLine16.Dock = DockStyle.Top;
            this.panelLine16.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine16.Grp = 5;
            this.panelLine16.Location = new Point(0, 300);
            this.panelLine16.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine16.Name = "panelLine16";
            this.panelLine16.Size = new Size(523, 50);
            this.panelLine16.TabIndex = 9;
            // 
            // ChkExPageSet_price
            // 
            this.ChkExPageSet_price.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ChkExPageSet_price.BackgroundImage = ((Image)(resources.GetObject("ChkExPageSet_price.BackgroundImage")));
            this.ChkExPageSet_price.BackgroundImageLayout = ImageLayout.Stretch;
            this.ChkExPageSet_price.Checked = true;
            this.ChkExPageSet_price.Location = new Point(433, 11);
            this.ChkExPageSet_price.Name = "ChkExPageSet_price";
            this.ChkExPageSet_price.sGotText = "是";
            this.ChkExPageSet_price.Size = new Size(72, 31);
            this.ChkExPageSet_price.sLostText = "     否";
            this.ChkExPageSet_price.TabIndex = 3;
            this.ChkExPageSet_price.TabStop = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new Font("微软雅黑", 12F);
            this.label18.ForeColor = Color.FromArgb(240, 240, 240);
            this.label18.Location = new Point(6, 15);
            this.label18.Name = "label18";
            this.label18.Size = new Size(42, 21);
            this.label18.TabIndex = 0;
            this.label18.Text = "单价";
            // 
            // panelLine11
            // 
            this.panelLine11.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine11.BorderType = DockStyle.Fill;
            this.panelLine11.Controls.Add(this.label12);
            this.panelLine11.Controls.Add(this.ChkExPageSet_unit);
            this.panelLine11.Controls.Add(this.label11);
            this.panelLine11.CornerRadius = 8;
            this.panelLine11.Dock = DockStyle.Top;
            this.panelLine11.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine11.Grp = 5;
            this.panelLine11.Location = new Point(0, 250);
            this.panelLine11.LostColor = Color.Empty;
            this.panelLine11.Name = "panelLine11";
            this.panelLine11.Size = new Size(523, 50);
            this.panelLine11.TabIndex = 59;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("微软雅黑", 10.5F);
            this.label12.ForeColor = Color.DarkGray;
            this.label12.Location = new Point(56, 15);
            this.label12.Name = "label12";
            this.label12.Size = new Size(227, 20);
            this.label12.TabIndex = 4;
            this.label12.Text = "增加单位显示，数量字宽不能小于8";
            // 
            // ChkExPageSet_unit
            // 
            this.ChkExPageSet_unit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ChkExPageSet_unit.BackgroundImage = ((Image)(resources.GetObject("ChkExPageSet_unit.BackgroundImage")));
            this.ChkExPageSet_unit.BackgroundImageLayout = ImageLayout.Stretch;
            this.ChkExPageSet_unit.Checked = false;
            this.ChkExPageSet_unit.Location = new Point(433, 10);
            this.ChkExPageSet_unit.Name = "ChkExPageSet_unit";
            this.ChkExPageSet_unit.sGotText = "是";
            this.ChkExPageSet_unit.Size = new Size(72, 31);
            this.ChkExPageSet_unit.sLostText = "     否";
            this.ChkExPageSet_unit.TabIndex = 3;
            this.ChkExPageSet_unit.TabStop = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new Font("微软雅黑", 12F);
            this.label11.ForeColor = Color.FromArgb(240, 240, 240);
            this.label11.Location = new Point(6, 15);
            this.label11.Name = "label11";
            this.label11.Size = new Size(42, 21);
            this.label11.TabIndex = 0;
            this.label11.Text = "单位";
            // 
            // panelLine17
            // 
            this.panelLine17.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine17.BorderType = DockStyle.Fill;
            this.panelLine17.Controls.Add(this.ChkExPageSet_qty);
            this.panelLine17.Controls.Add(this.label19);
            this.panelLine17.CornerRadius = 8;
            this.panelLine17.Dock = DockStyle.Top;
            this.panelLine17.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine17.Grp = 5;
            this.panelLine17.Location = new Point(0, 200);
            this.panelLine17.LostColor = Color.Empty;
            this.panelLine17.Name = "panelLine17";
            this.panelLine17.Size = new Size(523, 50);
            this.panelLine17.TabIndex = 8;
            // 
            // ChkExPageSet_qty
            // 
            this.ChkExPageSet_qty.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ChkExPageSet_qty.BackgroundImage = ((Image)(resources.GetObject("ChkExPageSet_qty.BackgroundImage")));
            this.ChkExPageSet_qty.BackgroundImageLayout = ImageLayout.Stretch;
            this.ChkExPageSet_qty.Checked = true;
            this.ChkExPageSet_qty.Location = new Point(433, 10);
            this.ChkExPageSet_qty.Name = "ChkExPageSet_qty";
            this.ChkExPageSet_qty.sGotText = "是";
            this.ChkExPageSet_qty.Size = new Size(72, 31);
            this.ChkExPageSet_qty.sLostText = "     否";
            this.ChkExPageSet_qty.TabIndex = 3;
            this.ChkExPageSet_qty.TabStop = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new Font("微软雅黑", 12F);
            this.label19.ForeColor = Color.FromArgb(240, 240, 240);
            this.label19.Location = new Point(6, 15);
            this.label19.Name = "label19";
            this.label19.Size = new Size(42, 21);
            this.label19.TabIndex = 0;
            this.label19.Text = "数量";
            // 
            // pnlSize
            // 
            this.pnlSize.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlSize.BorderType = DockStyle.Fill;
            this.pnlSize.Controls.Add(this.ChkExPageSet_Size);
            this.pnlSize.Controls.Add(this.label24);
            this.pnlSize.CornerRadius = 8;
            this.pnlSize.Dock = DockStyle.Top;
            this.pnlSize.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlSize.Grp = 5;
            this.pnlSize.Location = new Point(0, 150);
            this.pnlSize.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlSize.Name = "pnlSize";
            this.pnlSize.Size = new Size(523, 50);
            this.pnlSize.TabIndex = 66;
            // 
            // ChkExPageSet_Size
            // 
            this.ChkExPageSet_Size.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ChkExPageSet_Size.BackgroundImage = ((Image)(resources.GetObject("ChkExPageSet_Size.BackgroundImage")));
            this.ChkExPageSet_Size.BackgroundImageLayout = ImageLayout.Stretch;
            this.ChkExPageSet_Size.Checked = true;
            this.ChkExPageSet_Size.Location = new Point(433, 9);
            this.ChkExPageSet_Size.Name = "ChkExPageSet_Size";
            this.ChkExPageSet_Size.sGotText = "是";
            this.ChkExPageSet_Size.Size = new Size(72, 31);
            this.ChkExPageSet_Size.sLostText = "     否";
            this.ChkExPageSet_Size.TabIndex = 2;
            this.ChkExPageSet_Size.TabStop = false;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new Font("微软雅黑", 12F);
            this.label24.ForeColor = Color.FromArgb(240, 240, 240);
            this.label24.Location = new Point(6, 15);
            this.label24.Name = "label24";
            this.label24.Size = new Size(42, 21);
            this.label24.TabIndex = 0;
            this.label24.Text = "尺码";
            // 
            // pnlColor
            // 
            this.pnlColor.BorderColor = Color.FromArgb(78, 78, 78);
            this.pnlColor.BorderType = DockStyle.Fill;
            this.pnlColor.Controls.Add(this.ChkExPageSet_Color);
            this.pnlColor.Controls.Add(this.label22);
            this.pnlColor.CornerRadius = 8;
            this.pnlColor.Dock = DockStyle.Top;
            this.pnlColor.GotColor = Color.FromArgb(60, 60, 60);
            this.pnlColor.Grp = 5;
            this.pnlColor.Location = new Point(0, 100);
            this.pnlColor.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new Size(523, 50);
            this.pnlColor.TabIndex = 65;
            // 
            // ChkExPageSet_Color
            // 
            this.ChkExPageSet_Color.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ChkExPageSet_Color.BackgroundImage = ((Image)(resources.GetObject("ChkExPageSet_Color.BackgroundImage")));
            this.ChkExPageSet_Color.BackgroundImageLayout = ImageLayout.Stretch;
            this.ChkExPageSet_Color.Checked = true;
            this.ChkExPageSet_Color.Location = new Point(433, 9);
            this.ChkExPageSet_Color.Name = "ChkExPageSet_Color";
            this.ChkExPageSet_Color.sGotText = "是";
            this.ChkExPageSet_Color.Size = new Size(72, 31);
            this.ChkExPageSet_Color.sLostText = "     否";
            this.ChkExPageSet_Color.TabIndex = 2;
            this.ChkExPageSet_Color.TabStop = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new Font("微软雅黑", 12F);
            this.label22.ForeColor = Color.FromArgb(240, 240, 240);
            this.label22.Location = new Point(6, 15);
            this.label22.Name = "label22";
            this.label22.Size = new Size(42, 21);
            this.label22.TabIndex = 0;
            this.label22.Text = "颜色";
            // 
            // panelLine18
            // 
            this.panelLine18.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine18.BorderType = DockStyle.Fill;
            this.panelLine18.Controls.Add(this.ChkExPageSet_name);
            this.panelLine18.Controls.Add(this.label20);
            this.panelLine18.CornerRadius = 8;
            this.panelLine18.Dock = DockStyle.Top;
            this.panelLine18.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine18.Grp = 5;
            this.panelLine18.Location = new Point(0, 50);
            this.panelLine18.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine18.Name = "panelLine18";
            this.panelLine18.Size = new Size(523, 50);
            this.panelLine18.TabIndex = 7;
            // 
            // ChkExPageSet_name
            // 
            this.ChkExPageSet_name.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ChkExPageSet_name.BackgroundImage = ((Image)(resources.GetObject("ChkExPageSet_name.BackgroundImage")));
            this.ChkExPageSet_name.BackgroundImageLayout = ImageLayout.Stretch;
            this.ChkExPageSet_name.Checked = true;
            this.ChkExPageSet_name.Location = new Point(433, 9);
            this.ChkExPageSet_name.Name = "ChkExPageSet_name";
            this.ChkExPageSet_name.sGotText = "是";
            this.ChkExPageSet_name.Size = new Size(72, 31);
            this.ChkExPageSet_name.sLostText = "     否";
            this.ChkExPageSet_name.TabIndex = 2;
            this.ChkExPageSet_name.TabStop = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new Font("微软雅黑", 12F);
            this.label20.ForeColor = Color.FromArgb(240, 240, 240);
            this.label20.Location = new Point(6, 15);
            this.label20.Name = "label20";
            this.label20.Size = new Size(42, 21);
            this.label20.TabIndex = 0;
            this.label20.Text = "品名";
            // 
            // panelLine12
            // 
            this.panelLine12.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine12.BorderType = DockStyle.Fill;
            this.panelLine12.Controls.Add(this.cmbPrintModel);
            this.panelLine12.Controls.Add(this.rbt80);
            this.panelLine12.Controls.Add(this.rbt58);
            this.panelLine12.Controls.Add(this.label13);
            this.panelLine12.CornerRadius = 8;
            this.panelLine12.Dock = DockStyle.Top;
            this.panelLine12.GotColor = Color.FromArgb(60, 60, 60);
            this.panelLine12.Grp = 5;
            this.panelLine12.Location = new Point(0, 0);
            this.panelLine12.LostColor = Color.FromArgb(50, 50, 50);
            this.panelLine12.Name = "panelLine12";
            this.panelLine12.Size = new Size(523, 50);
            this.panelLine12.TabIndex = 60;
            // 
            // cmbPrintModel
            // 
            this.cmbPrintModel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrintModel.ForeColor = SystemColors.WindowText;
            this.cmbPrintModel.FormattingEnabled = true;
            this.cmbPrintModel.Items.AddRange(new object[] {
            "       品名+价格+数量+小计",
            "货号/品名+价格+数量+小计",
            "条码/品名+价格+数量+小计",
            "       品名+价格+数量+单位+小计"});
            this.cmbPrintModel.Location = new Point(293, 15);
            this.cmbPrintModel.Name = "cmbPrintModel";
            this.cmbPrintModel.Size = new Size(230, 20);
            this.cmbPrintModel.TabIndex = 9;
            this.cmbPrintModel.SelectedIndexChanged += new EventHandler(this.cmbPrintModel_SelectedIndexChanged);
            // 
            // rbt80
            // 
            this.rbt80.AutoSize = true;
            this.rbt80.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.rbt80.ForeColor = Color.White;
            this.rbt80.Location = new Point(215, 15);
            this.rbt80.Name = "rbt80";
            this.rbt80.Size = new Size(80, 26);
            this.rbt80.TabIndex = 8;
            this.rbt80.Text = "80mm";
            this.rbt80.UseVisualStyleBackColor = true;
            // 
            // rbt58
            // 
            this.rbt58.AutoSize = true;
            this.rbt58.Checked = true;
            this.rbt58.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.rbt58.ForeColor = Color.White;
            this.rbt58.Location = new Point(131, 15);
            this.rbt58.Name = "rbt58";
            this.rbt58.Size = new Size(80, 26);
            this.rbt58.TabIndex = 7;
            this.rbt58.TabStop = true;
            this.rbt58.Text = "58mm";
            this.rbt58.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("微软雅黑", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = Color.FromArgb(168, 202, 2);
            this.label13.Location = new Point(6, 15);
            this.label13.Name = "label13";
            this.label13.Size = new Size(126, 26);
            this.label13.TabIndex = 0;
            this.label13.Text = "默认打印模板";
            // 
            // pnlPageright
            // 
            this.pnlPageright.Controls.Add(this.picPageStyle);
            this.pnlPageright.Dock = DockStyle.Fill;
            this.pnlPageright.Location = new Point(540, 44);
            this.pnlPageright.Name = "pnlPageright";
            this.pnlPageright.Size = new Size(358, 2769);
            this.pnlPageright.TabIndex = 15;
            // 
            // picPageStyle
            // 
            this.picPageStyle.BackgroundImageLayout = ImageLayout.None;
            this.picPageStyle.Location = new Point(22, 121);
            this.picPageStyle.Name = "picPageStyle";
            this.picPageStyle.Size = new Size(313, 396);
            this.picPageStyle.TabIndex = 0;
            this.picPageStyle.TabStop = false;
            // 
            // label23
            // 
            this.label23.BackColor = Color.FromArgb(50, 50, 50);
            this.label23.Dock = DockStyle.Top;
            this.label23.Font = new Font("微软雅黑", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label23.ForeColor = Color.White;
            this.label23.Location = new Point(0, 0);
            this.label23.Name = "label23";
            this.label23.Size = new Size(898, 44);
            this.label23.TabIndex = 16;
            this.label23.Text = "小票设置";
            // 
            // PanelPageSet
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(50, 50, 50);
            this.Controls.Add(this.pnlPageright);
            this.Controls.Add(this.pnlPageSet);
            this.Controls.Add(this.label23);
            this.Name = "PanelPageSet";
            this.Size = new Size(898, 2813);
            this.Load += new EventHandler(this.PanelPageSet_Load);
            this.pnlPageSet.ResumeLayout(false);
            this.panelLine53.ResumeLayout(false);
            this.panelLine53.PerformLayout();
            ((ISupportInitialize)(this.chkIsVpayPrintActualPayType)).EndInit();
            this.panelLine52.ResumeLayout(false);
            this.panelLine52.PerformLayout();
            ((ISupportInitialize)(this.chkIsPrintInputBarCode)).EndInit();
            this.pnlIsWrapTaste.ResumeLayout(false);
            this.pnlIsWrapTaste.PerformLayout();
            ((ISupportInitialize)(this.chkIsWrapTaste)).EndInit();
            this.panelLine50.ResumeLayout(false);
            this.panelLine50.PerformLayout();
            ((ISupportInitialize)(this.cbIsPrinTastes)).EndInit();
            this.pnlPrintFullNameOfDeal.ResumeLayout(false);
            this.pnlPrintFullNameOfDeal.PerformLayout();
            ((ISupportInitialize)(this.btnPrintFullNameOfDeal)).EndInit();
            this.pnlNewPrintDealOff.ResumeLayout(false);
            this.pnlNewPrintDealOff.PerformLayout();
            ((ISupportInitialize)(this.chkNewPrintDealOff)).EndInit();
            this.panelLine54.ResumeLayout(false);
            this.panelLine54.PerformLayout();
            ((ISupportInitialize)(this.chkIsDealOffShowSmallCls)).EndInit();
            this.panelLine44.ResumeLayout(false);
            this.panelLine44.PerformLayout();
            ((ISupportInitialize)(this.chkIsHideXJ)).EndInit();
            this.panelLine48.ResumeLayout(false);
            this.panelLine48.PerformLayout();
            ((ISupportInitialize)(this.chkIsPrintBWPay)).EndInit();
            this.panelLine51.ResumeLayout(false);
            this.panelLine51.PerformLayout();
            ((ISupportInitialize)(this.chkIsContainsDealAmt)).EndInit();
            this.panelLine49.ResumeLayout(false);
            this.panelLine49.PerformLayout();
            ((ISupportInitialize)(this.chkIsDealOffShowVpay)).EndInit();
            this.panelLine43.ResumeLayout(false);
            this.panelLine43.PerformLayout();
            ((ISupportInitialize)(this.chkIsPrintSSAmt)).EndInit();
            this.panelLine40.ResumeLayout(false);
            this.panelLine40.PerformLayout();
            ((ISupportInitialize)(this.chkgoodgroupprint)).EndInit();
            this.panelLine39.ResumeLayout(false);
            this.panelLine39.PerformLayout();
            ((ISupportInitialize)(this.chbIsPrintZRPrice)).EndInit();
            this.pnlPrintNewTicket.ResumeLayout(false);
            this.pnlPrintNewTicket.PerformLayout();
            ((ISupportInitialize)(this.btnPrintNewTicket)).EndInit();
            this.pnlWAmount.ResumeLayout(false);
            this.pnlWAmount.PerformLayout();
            ((ISupportInitialize)(this.cbIsPrinWAmount)).EndInit();
            this.panelLine35.ResumeLayout(false);
            this.panelLine35.PerformLayout();
            this.pnlWPrice.ResumeLayout(false);
            this.pnlWPrice.PerformLayout();
            ((ISupportInitialize)(this.cbIsPrinWPrice)).EndInit();
            ((ISupportInitialize)(this.checkBoxEx1)).EndInit();
            this.panelLine22.ResumeLayout(false);
            this.panelLine22.PerformLayout();
            ((ISupportInitialize)(this.btnPrintImg)).EndInit();
            ((ISupportInitialize)(this.cbIsPrintImage)).EndInit();
            this.pnlPrintSaleTime.ResumeLayout(false);
            this.pnlPrintSaleTime.PerformLayout();
            ((ISupportInitialize)(this.cbxIsPrintSaleTime)).EndInit();
            this.panelLine46.ResumeLayout(false);
            this.panelLine46.PerformLayout();
            ((ISupportInitialize)(this.chkIsSaleIOnlyPrintFlowNo)).EndInit();
            this.panelLine47.ResumeLayout(false);
            this.panelLine47.PerformLayout();
            ((ISupportInitialize)(this.cbIsPrintGiveGoods)).EndInit();
            this.panelLine28.ResumeLayout(false);
            this.panelLine28.PerformLayout();
            ((ISupportInitialize)(this.cbIsPrintOrgAmount)).EndInit();
            this.panelLine21.ResumeLayout(false);
            this.panelLine21.PerformLayout();
            ((ISupportInitialize)(this.cbxIsPrintPayNo)).EndInit();
            this.panelLine20.ResumeLayout(false);
            this.panelLine20.PerformLayout();
            ((ISupportInitialize)(this.cbxIsPrintSumQty)).EndInit();
            this.panelLine19.ResumeLayout(false);
            this.panelLine19.PerformLayout();
            ((ISupportInitialize)(this.cbxIsPrintRoundAmt)).EndInit();
            this.panelLine15.ResumeLayout(false);
            this.panelLine15.PerformLayout();
            ((ISupportInitialize)(this.cbxIsPrintYouHuiPrice)).EndInit();
            this.panelLine45.ResumeLayout(false);
            this.panelLine45.PerformLayout();
            ((ISupportInitialize)(this.chkIsPrintDPRemark)).EndInit();
            this.pnlPrintItemZRAmt.ResumeLayout(false);
            this.pnlPrintItemZRAmt.PerformLayout();
            ((ISupportInitialize)(this.chkbtnPrintItemZRAmt)).EndInit();
            this.pnlIsPrintRemark.ResumeLayout(false);
            this.pnlIsPrintRemark.PerformLayout();
            ((ISupportInitialize)(this.cbxIsPrintRemark)).EndInit();
            this.pnlIsPrintDeskNo.ResumeLayout(false);
            this.pnlIsPrintDeskNo.PerformLayout();
            ((ISupportInitialize)(this.cbxIsPrintDeskNo)).EndInit();
            this.pnlIsPrintFlowNo.ResumeLayout(false);
            this.pnlIsPrintFlowNo.PerformLayout();
            ((ISupportInitialize)(this.cbxIsPrintFlowNo)).EndInit();
            this.pnlSaleMan.ResumeLayout(false);
            this.pnlSaleMan.PerformLayout();
            ((ISupportInitialize)(this.cbxIsPrintSaleman)).EndInit();
            this.pnlIsPrintSoftName.ResumeLayout(false);
            this.pnlIsPrintSoftName.PerformLayout();
            ((ISupportInitialize)(this.cbxIsPrintSoftName)).EndInit();
            this.panelLine13.ResumeLayout(false);
            this.panelLine13.PerformLayout();
            ((ISupportInitialize)(this.cbxIsPrintSheetNo)).EndInit();
            this.panelLine30.ResumeLayout(false);
            this.panelLine30.PerformLayout();
            ((ISupportInitialize)(this.cbxIsPrintVipAddress)).EndInit();
            this.panelLine14.ResumeLayout(false);
            this.panelLine14.PerformLayout();
            ((ISupportInitialize)(this.cbxIsPrintThisVipIntegral)).EndInit();
            this.panelLine10.ResumeLayout(false);
            this.panelLine10.PerformLayout();
            ((ISupportInitialize)(this.cbxIsPrintVipIntegral)).EndInit();
            this.panelLine9.ResumeLayout(false);
            this.panelLine9.PerformLayout();
            ((ISupportInitialize)(this.cbxIsPrintVipStore)).EndInit();
            this.pnlPrintHideVipTel.ResumeLayout(false);
            this.pnlPrintHideVipTel.PerformLayout();
            ((ISupportInitialize)(this.chkPrintHideVipTel)).EndInit();
            this.pnlPrintVipTel.ResumeLayout(false);
            this.pnlPrintVipTel.PerformLayout();
            ((ISupportInitialize)(this.chkpnlPrintVipTel)).EndInit();
            this.panelLine38.ResumeLayout(false);
            this.panelLine38.PerformLayout();
            ((ISupportInitialize)(this.cbxIsPrintPartVipName)).EndInit();
            this.panelLine29.ResumeLayout(false);
            this.panelLine29.PerformLayout();
            ((ISupportInitialize)(this.cbxIsPrintPartVipNo)).EndInit();
            this.panelLine8.ResumeLayout(false);
            this.panelLine8.PerformLayout();
            ((ISupportInitialize)(this.cbxIsPrintVipName)).EndInit();
            ((ISupportInitialize)(this.cbxIsPrintVipCard)).EndInit();
            this.panelLine7.ResumeLayout(false);
            this.panelLine7.PerformLayout();
            ((ISupportInitialize)(this.cbxTraditional)).EndInit();
            this.panelLine42.ResumeLayout(false);
            this.panelLine42.PerformLayout();
            ((ISupportInitialize)(this.chkNameonlyRow)).EndInit();
            this.panelLine33.ResumeLayout(false);
            this.panelLine33.PerformLayout();
            ((ISupportInitialize)(this.chkNameIsFeedLine)).EndInit();
            ((ISupportInitialize)(this.ChkExPageSet_FeedLine)).EndInit();
            this.panelLine32.ResumeLayout(false);
            this.panelLine32.PerformLayout();
            ((ISupportInitialize)(this.btnBigTItile)).EndInit();
            this.panelLine31.ResumeLayout(false);
            this.panelLine31.PerformLayout();
            ((ISupportInitialize)(this.btnCutPaper)).EndInit();
            this.panelLine34.ResumeLayout(false);
            this.panelLine34.PerformLayout();
            this.panelLine36.ResumeLayout(false);
            this.panelLine36.PerformLayout();
            ((ISupportInitialize)(this.cbxIsTrimZero)).EndInit();
            this.pnlCMWidth.ResumeLayout(false);
            this.pnlCMWidth.PerformLayout();
            this.pnlColorWidth.ResumeLayout(false);
            this.pnlColorWidth.PerformLayout();
            this.panelLine27.ResumeLayout(false);
            this.panelLine27.PerformLayout();
            this.panelLine26.ResumeLayout(false);
            this.panelLine26.PerformLayout();
            this.panelLine6.ResumeLayout(false);
            this.panelLine6.PerformLayout();
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            this.panelLine4.ResumeLayout(false);
            this.panelLine4.PerformLayout();
            this.panelLine25.ResumeLayout(false);
            this.panelLine25.PerformLayout();
            this.panelLine24.ResumeLayout(false);
            this.panelLine24.PerformLayout();
            this.panelLine23.ResumeLayout(false);
            this.panelLine23.PerformLayout();
            this.pnlContentfont.ResumeLayout(false);
            this.pnlContentfont.PerformLayout();
            this.pnlTitlefont.ResumeLayout(false);
            this.pnlTitlefont.PerformLayout();
            this.pnlfont.ResumeLayout(false);
            this.pnlfont.PerformLayout();
            ((ISupportInitialize)(this.btnSetFontSize)).EndInit();
            this.pnlSpecresultDiscountRate.ResumeLayout(false);
            this.pnlSpecresultDiscountRate.PerformLayout();
            ((ISupportInitialize)(this.chkSpecresultDiscountRate)).EndInit();
            this.panelLine5.ResumeLayout(false);
            this.panelLine5.PerformLayout();
            ((ISupportInitialize)(this.ChkExPageSet_DiscountRate)).EndInit();
            ((ISupportInitialize)(this.ChkExPageSet_OrgPrice)).EndInit();
            this.panelLine41.ResumeLayout(false);
            this.panelLine41.PerformLayout();
            ((ISupportInitialize)(this.chkIsShowitemsize)).EndInit();
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            ((ISupportInitialize)(this.ChkExPageSet_Subno)).EndInit();
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            ((ISupportInitialize)(this.ChkExPageSet_Barcode)).EndInit();
            this.panelLine37.ResumeLayout(false);
            this.panelLine37.PerformLayout();
            ((ISupportInitialize)(this.ChkExPageSet_sumMoney)).EndInit();
            this.panelLine16.ResumeLayout(false);
            this.panelLine16.PerformLayout();
            ((ISupportInitialize)(this.ChkExPageSet_price)).EndInit();
            this.panelLine11.ResumeLayout(false);
            this.panelLine11.PerformLayout();
            ((ISupportInitialize)(this.ChkExPageSet_unit)).EndInit();
            this.panelLine17.ResumeLayout(false);
            this.panelLine17.PerformLayout();
            ((ISupportInitialize)(this.ChkExPageSet_qty)).EndInit();
            this.pnlSize.ResumeLayout(false);
            this.pnlSize.PerformLayout();
            ((ISupportInitialize)(this.ChkExPageSet_Size)).EndInit();
            this.pnlColor.ResumeLayout(false);
            this.pnlColor.PerformLayout();
            ((ISupportInitialize)(this.ChkExPageSet_Color)).EndInit();
            this.panelLine18.ResumeLayout(false);
            this.panelLine18.PerformLayout();
            ((ISupportInitialize)(this.ChkExPageSet_name)).EndInit();
            this.panelLine12.ResumeLayout(false);
            this.panelLine12.PerformLayout();
            this.pnlPageright.ResumeLayout(false);
            ((ISupportInitialize)(this.picPageStyle)).EndInit();
            this.ResumeLayout(false);
        }

        private Panel pnlPageSet;
        private PanelLine panelLine53;
        /// <summary>
        /// Public toggles like this one have no wrapper property in this class and are not loaded
        /// by ShowInfo; other code can reach them only through the field.
        /// </summary>
        public CheckBoxEx chkIsVpayPrintActualPayType;
        private Label label73;
        private PanelLine panelLine52;
        public CheckBoxEx chkIsPrintInputBarCode;
        private Label label72;
        private PanelLine pnlIsWrapTaste;
        /// <summary>
        /// Wrapped by IsWrapTaste and mirrored into SystemCfg.PageSet_IsWrapTaste on load.
        /// </summary>
        public CheckBoxEx chkIsWrapTaste;
        private Label label84;
        private PanelLine panelLine50;
        /// <summary>
        /// Starts checked in the layout; this class has no property or ShowInfo line that names the
        /// field.
        /// </summary>
        public CheckBoxEx cbIsPrinTastes;
        private Label label70;
        private PanelLine pnlPrintFullNameOfDeal;
        public CheckBoxEx btnPrintFullNameOfDeal;
        private Label label83;
        private PanelLine pnlNewPrintDealOff;
        public CheckBoxEx chkNewPrintDealOff;
        private Label label81;
        private PanelLine panelLine54;
        public CheckBoxEx chkIsDealOffShowSmallCls;
        private Label label74;
        private PanelLine panelLine44;
        public CheckBoxEx chkIsHideXJ;
        private Label label63;
        private PanelLine panelLine48;
        public CheckBoxEx chkIsPrintBWPay;
        private Label label67;
        private PanelLine panelLine51;
        public CheckBoxEx chkIsContainsDealAmt;
        private Label label71;
        private PanelLine panelLine49;
        public CheckBoxEx chkIsDealOffShowVpay;
        private Label label69;
        private PanelLine panelLine43;
        public CheckBoxEx chkIsPrintSSAmt;
        private Label label60;
        private PanelLine panelLine40;
        public CheckBoxEx chkgoodgroupprint;
        private Label label58;
        private PanelLine panelLine39;
        /// <summary>
        /// Set directly by ShowInfo from PageSet_IsPrintZRPrice; no property wraps it.
        /// </summary>
        public CheckBoxEx chbIsPrintZRPrice;
        private Label label57;
        /// <summary>
        /// Public, unlike most row panels, so code outside the class can reach this row as well as
        /// its toggle btnPrintNewTicket.
        /// </summary>
        public PanelLine pnlPrintNewTicket;
        public CheckBoxEx btnPrintNewTicket;
        private Label label85;
        private PanelLine pnlWAmount;
        public CheckBoxEx cbIsPrinWAmount;
        private Label lblWAmount;
        private PanelLine panelLine35;
        private PanelLine pnlWPrice;
        public CheckBoxEx cbIsPrinWPrice;
        private Label lblWPrice;
        /// <summary>
        /// No property or ShowInfo line refers to this toggle; IsPrintOrgAmount uses
        /// cbIsPrintOrgAmount instead.
        /// </summary>
        private CheckBoxEx checkBoxEx1;
        private Label label51;
        private PanelLine panelLine22;
        /// <summary>
        /// Disabled in the layout, so its text changes only through the GdX setter; TxtDis_Y works
        /// the same way through GdY.
        /// </summary>
        private TextBoxEx TxtDis_X;
        private Label label61;
        private TextBoxEx TxtDis_Y;
        public Bntex btnPrintImg;
        public TextBoxEx txtPrintImg;
        private Label label43;
        public CheckBoxEx cbIsPrintImage;
        private Label label42;
        private PanelLine pnlPrintSaleTime;
        private Label label55;
        public CheckBoxEx cbxIsPrintSaleTime;
        private Label label54;
        private PanelLine panelLine46;
        /// <summary>
        /// Sits in the hidden panelLine46 row and starts at 4; nothing in this class reads it.
        /// </summary>
        private NumerDownEx txtPrintSheetNoSub;
        public CheckBoxEx chkIsSaleIOnlyPrintFlowNo;
        private Label label65;
        private PanelLine panelLine47;
        public CheckBoxEx cbIsPrintGiveGoods;
        private Label label66;
        private PanelLine panelLine28;
        public CheckBoxEx cbIsPrintOrgAmount;
        private Label label45;
        private PanelLine panelLine21;
        public CheckBoxEx cbxIsPrintPayNo;
        private Label label35;
        private PanelLine panelLine20;
        public CheckBoxEx cbxIsPrintSumQty;
        private Label label34;
        private PanelLine panelLine19;
        public CheckBoxEx cbxIsPrintRoundAmt;
        private Label label33;
        private PanelLine panelLine15;
        public CheckBoxEx cbxIsPrintYouHuiPrice;
        private Label label32;
        private PanelLine panelLine45;
        public CheckBoxEx chkIsPrintDPRemark;
        private Label label64;
        private PanelLine pnlPrintItemZRAmt;
        public CheckBoxEx chkbtnPrintItemZRAmt;
        private Label label82;
        private PanelLine pnlIsPrintRemark;
        public CheckBoxEx cbxIsPrintRemark;
        private Label label25;
        private PanelLine pnlIsPrintDeskNo;
        public CheckBoxEx cbxIsPrintDeskNo;
        private Label label14;
        private PanelLine pnlIsPrintFlowNo;
        private Label lblFlowIdLen;
        /// <summary>
        /// Hidden together with lblFlowIdLen and starts at 5; no property exposes it.
        /// </summary>
        private NumerDownEx ndExPageSet_flowidlen;
        public CheckBoxEx cbxIsPrintFlowNo;
        private Label label15;
        private PanelLine pnlSaleMan;
        public CheckBoxEx cbxIsPrintSaleman;
        private Label label52;
        private PanelLine pnlIsPrintSoftName;
        public CheckBoxEx cbxIsPrintSoftName;
        private Label label16;
        private PanelLine panelLine13;
        public CheckBoxEx cbxIsPrintSheetNo;
        private Label label17;
        private PanelLine panelLine30;
        public CheckBoxEx cbxIsPrintVipAddress;
        private Label label49;
        private PanelLine panelLine14;
        public CheckBoxEx cbxIsPrintThisVipIntegral;
        private Label label21;
        private PanelLine panelLine10;
        public CheckBoxEx cbxIsPrintVipIntegral;
        private Label label10;
        private PanelLine panelLine9;
        public CheckBoxEx cbxIsPrintVipStore;
        private Label label9;
        private PanelLine pnlPrintHideVipTel;
        /// <summary>
        /// The backing control for PrintPhone, not for PrintVipTel.
        /// </summary>
        public CheckBoxEx chkPrintHideVipTel;
        private Label label80;
        private PanelLine pnlPrintVipTel;
        public CheckBoxEx chkpnlPrintVipTel;
        private Label label79;
        private PanelLine panelLine38;
        public CheckBoxEx cbxIsPrintPartVipName;
        private Label label56;
        private PanelLine panelLine29;
        public CheckBoxEx cbxIsPrintPartVipNo;
        private Label label50;
        private PanelLine panelLine8;
        public CheckBoxEx cbxIsPrintVipName;
        private Label label44;
        /// <summary>
        /// Shares panelLine8 with cbxIsPrintVipName, placed to the left of it at x 159.
        /// </summary>
        public CheckBoxEx cbxIsPrintVipCard;
        private Label label8;
        private PanelLine panelLine7;
        public CheckBoxEx cbxTraditional;
        private Label label7;
        private PanelLine panelLine42;
        public CheckBoxEx chkNameonlyRow;
        private Label label62;
        private PanelLine panelLine33;
        public CheckBoxEx chkNameIsFeedLine;
        private Label label53;
        public CheckBoxEx ChkExPageSet_FeedLine;
        private Label label36;
        private PanelLine panelLine32;
        public Bntex btnBigTItile;
        public TextBox txtBigTItile;
        private Label label40;
        private PanelLine panelLine31;
        public Bntex btnCutPaper;
        public TextBox txtCutPaper;
        private Label label39;
        private PanelLine panelLine34;
        private Label label37;
        private PanelLine panelLine36;
        public CheckBoxEx cbxIsTrimZero;
        private Label label38;
        private Label label31;
        public NumerDownEx ndExPageSet_sumMoneyWd;
        private PanelLine pnlCMWidth;
        public NumerDownEx ndExPageSet_CMWidth;
        private Label label47;
        private PanelLine pnlColorWidth;
        public NumerDownEx ndExPageSet_ColorWidth;
        private Label label46;
        private PanelLine panelLine27;
        public NumerDownEx ndExPageSet_priceWd;
        private Label label30;
        private PanelLine panelLine26;
        public NumerDownEx ndExPageSet_qtyWd2;
        private Label label29;
        private PanelLine panelLine6;
        private Label label6;
        /// <summary>
        /// Its row panelLine6 is hidden and disabled, yet OrgPriceWd still reads and writes this
        /// spinner, and ShowInfo fills it from PageSet_orgPrice_wd.
        /// </summary>
        public NumerDownEx ndExPageSet_orgPriceWd;
        private PanelLine panelLine3;
        /// <summary>
        /// Starts at 6 and has no wrapper property; ndExPageSet_barcodewd below starts at 12 and
        /// likewise has none.
        /// </summary>
        public NumerDownEx ndExPageSet_subnowd;
        private Label label3;
        private PanelLine panelLine4;
        public NumerDownEx ndExPageSet_barcodewd;
        private Label label4;
        private PanelLine panelLine25;
        public NumerDownEx ndExPageSet_namewd;
        private Label label28;
        private PanelLine panelLine24;
        /// <summary>
        /// Starts at 45, which ShowInfo replaces through PageWd with the snapped value.
        /// </summary>
        public NumerDownEx ndExPageSet_pageWd;
        private Label label27;
        private Label label68;
        private PanelLine panelLine23;
        private Label label26;
        private PanelLine pnlContentfont;
        /// <summary>
        /// A drop-down list, so only names added by btnSetFontSize_Click can be chosen by the user.
        /// </summary>
        public ComboBox cboContentFont;
        private Label label78;
        private PanelLine pnlTitlefont;
        public ComboBox cboTitleFont;
        private Label label77;
        private PanelLine pnlfont;
        public Bntex btnSetFontSize;
        private Label label76;
        private PanelLine pnlSpecresultDiscountRate;
        private Label label75;
        public CheckBoxEx chkSpecresultDiscountRate;
        private PanelLine panelLine5;
        private Label label48;
        public CheckBoxEx ChkExPageSet_DiscountRate;
        private Label label5;
        public CheckBoxEx ChkExPageSet_OrgPrice;
        private PanelLine panelLine41;
        private Label label59;
        public CheckBoxEx chkIsShowitemsize;
        private PanelLine panelLine2;
        private Label label2;
        public CheckBoxEx ChkExPageSet_Subno;
        private PanelLine panelLine1;
        public NumerDownEx ndExPageSet_barcodelen;
        /// <summary>
        /// Public label for the barcode-length spinner in the barcode row.
        /// </summary>
        public Label lblBarcodeLen;
        private Label label1;
        public CheckBoxEx ChkExPageSet_Barcode;
        private PanelLine panelLine37;
        private Label label41;
        /// <summary>
        /// No property or ShowInfo line refers to this toggle.
        /// </summary>
        public CheckBoxEx ChkExPageSet_sumMoney;
        private PanelLine panelLine16;
        public CheckBoxEx ChkExPageSet_price;
        private Label label18;
        private PanelLine panelLine11;
        private Label label12;
        public CheckBoxEx ChkExPageSet_unit;
        private Label label11;
        private PanelLine panelLine17;
        public CheckBoxEx ChkExPageSet_qty;
        private Label label19;
        private PanelLine pnlSize;
        public CheckBoxEx ChkExPageSet_Size;
        private Label label24;
        private PanelLine pnlColor;
        public CheckBoxEx ChkExPageSet_Color;
        private Label label22;
        private PanelLine panelLine18;
        public CheckBoxEx ChkExPageSet_name;
        private Label label20;
        private PanelLine panelLine12;
        /// <summary>
        /// Starts with no item selected, so the template handler does not run until a user picks
        /// one.
        /// </summary>
        public ComboBox cmbPrintModel;
        public RadioButton rbt80;
        /// <summary>
        /// Paired with rbt80 in the same row and starts checked. SavePrintModel stores "2" only
        /// when rbt80 is checked and "1" otherwise.
        /// </summary>
        public RadioButton rbt58;
        private Label label13;
        private Panel pnlPageright;
        /// <summary>
        /// Filled in PanelPageSet_Load with the default receipt preview image.
        /// </summary>
        public PictureBox picPageStyle;
        private Label label23;
        private OpenFileDialog openImgDia;

        #endregion

    }
}
