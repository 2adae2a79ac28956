/*
 * Attaches event handlers to the controls of the form's sub-panels and sets the starting
 * visibility of the dependent rows from the current check states. The panels cover operation
 * options, ticket printing, receipt layout, cash drawer and customer display, scale, kitchen and
 * label printing, video, payment types and main-screen functions. AddButtonEvent does everything
 * in one try block. It subscribes handlers, loads several printer, model and voice lists from
 * setupSet, then shows or hides panels based on checkboxes and radio buttons. It expects setupSet
 * and the control states to be filled before it runs, and calling it again would subscribe every
 * handler a second time, because each += adds another delegate.
 */
using System;
using System.Data.Common;
using System.IO.Ports;
using System.Media;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Tools;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Transfer;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmSetupNew : FrmBase
    {
        #region 事件
               /// <summary>
        /// 新增按钮事件
        /// </summary>
        private void AddButtonEvent()
        {
            // One try block covers every subscription and every list load. If any statement
            // throws, the method stops there: controls wired earlier keep their handlers, every
            // later control gets none, and the catch at the end only logs the exception.
            try
            {
                //定义托盘事件
                #region  托盘各按键事件
                panelSetupOPNew.chkPing.Click += ChkPing_Click;   //心跳检测
                panelSetupOPNew.chkIsSelfStart.Click += chkIsSelfStart_Click;   //开机自动启动
                panelSetupOPNew.chkIsOpenBK.Click += chkIsOpenBK_Click;  //新单是否拖出是否弹出 钱框
                panelSetupOPNew.chkIsMoveItemToLast.Click += chkIsMoveItemToLast_Click;  //新单这个商品到行尾
                panelSetupOPNew.chkIsWeightItemShowSubNo.Click += chkIsWeightItemShowSubNo_Click;  //销售时称重商品显示子条码信息
                panelSetupOPNew.chkIsAllowChgSearchType.Click += chkIsAllowChgSearchType_Click;  //允许自由切换查询设置
                panelSetupOPNew.chkIsAmtAddComma.Click += chkIsAmtAddComma_Click;   //金额显示千分位逗号
                panelSetupOPNew.chkweightCodeOrgPri.Click += chkweightCodeOrgPri_Click;  //按原价处理
                panelSetupOPNew.chkIsAuths.Click += chkIsAuths_Click;  //启用分级授权
                panelSetupOPNew.chkIsVoiceSearchItem.Click += chkIsVoiceSearchItem_Click;  //启用语音搜索商品
                panelSetupOPNew.chkRealSpec.Click += chkRealSpec_Click;  //启用规格库存
                panelSetupOPNew.chkIsDisHideVipName.Click += chkIsDisHideVipName_Click;  //显示的VIP名称以手机姓
                panelSetupOPNew.chkIsDisHideVipNo.Click += chkIsDisHideVipNo_Click;  //显示的VIP卡号以手机姓
                panelSetupOPNew.chkIsShowOrgAmt.Click += chkIsShowOrgAmt_Click;  //显示折扣金额计算规则
                panelSetupOPNew.chkIsDealOffShutDownWin.Click += chkIsDealOffShutDownWin_Click;  //交班后自动关机
                panelSetupOPNew.chkIsBarcodeCheckout.Click += chkIsBarcodeCheckout;  //交班开启条码钱箱
                panelSetupOPNew.chkJFNumFixOne.Click += chkJFNumFixOne_Click; //定额取整模式    
                panelSetupOPNew.chkSpareZeroIsInputPwd.Click += chkSpareZeroIsInputPwd_Click;  //开启园中园功能
                panelSetupOPNew.ChkUploadData.Click += ChkUploadData_Click; //上传开关单
                panelSetupOPNew.chkpmlNewCusPayOnlySel.Click += chkpmlNewCusPayOnlySel_Click;  //新支付强制使用新支付查询
                panelSetupOPNew.chkNewCusPayIsOK.Click += chkNewCusPayIsOK_Click;  //新支付默认结算
                panelSetupOPNew.chkIsShowVipPayForm.Click += chkIsShowVipPayForm_Click;  //会员储值后显示充值小票
                // The control and the handler have different names here (chkIsShowVipChangePay and
                // chkIsOpenVipPayKey_Click), so a search for the checkbox name will not find its
                // handler.
                panelSetupOPNew.chkIsShowVipChangePay.Click += chkIsOpenVipPayKey_Click;  //开启会员储值按键
                panelSetupOPNew.chkIsPrintPendingOrder.Click += chkIsPrintPendingOrder_Click;  //支付后打印挂单小票
                panelSetupOPNew.chkVipPayReCalc.Click += chkVipPayReCalc_Click;  //会员储值时重算
                panelSetupOPNew.chkIsSechItemMoreShowWin.Click += chkIsSechItemMoreShowWin_Click;  //查询到多档显示窗口
                panelSetupOPNew.chkIsOnlySelectCZ.Click += chkIsOnlySelectCZ_Click;  //开启前台充值查询折扣
                panelSetupOPNew.chkIsPYMOnlySelectCZ.Click += chkIsPYMOnlySelectCZ_Click;  //开启前台充值兑现查询折扣
                panelSetupOPNew.btnPYMOnlyCls.Click += btnPYMOnlyCls_Click;  //设置
                panelSetupOPNew.chkIsPYMFirstShowCZ.Click += chkIsPYMFirstShowCZ_Click;  //开启前台充值兑现折扣优先
                panelSetupOPNew.chkPYMczjfFrond.Click += IsPYMCZJFFrond_Click;  //兑现积分充值作优先
                panelSetupOPNew.chkHot.Click += chkHot_Click;  //开启热点
                panelSetupOPNew.chkTipFreeSpace.Click += chkTipFreeSpace_Click;  //弹出自由空间窗口
                // SelectedIndexChanged, unlike Click, fires whenever SelectedIndex changes,
                // including when code assigns it. Any code that fills or selects these combos
                // after this point runs their handlers as if the user had chosen.
                panelSetupOPNew.cboCKDay.SelectedIndexChanged += cboCKDay_SelectedIndexChanged;
                panelSetupOPNew.cmbTipFreeSpace.SelectedIndexChanged += cmbTipFreeSpace_SelectedIndexChanged;
                panelSetupOPNew.cboScanRule.SelectedIndexChanged += cboScanRule_SelectedIndexChanged;
                panelSetupOPNew.cboIdentification.SelectedIndexChanged += cboIdentification_SelectedIndexChanged;
                panelSetupOPNew.chkIsAISearchLike.Click += chkIsAISearchLike_Click;  //AI模糊查询
                panelSetupOPNew.chkLikeSeachPack.Click += chkLikeSeachPack_Click;  //AI模糊显示规格
                panelSetupOPNew.chkNewRetGoods.Click += chkNewRetGoods_Click;  //新增退货
                panelSetupOPNew.chkIsAIChoiceCodeType.Click += chkIsAIChoiceCodeType_Click;  //AI按模式价查询
                panelSetupOPNew.chkBatChangePri.Click += chkBatChangePri_Click;  //启用批次更改促销价
                panelSetupOPNew.chkChooseUnit.Click += chkChooseUnit_Click; //计量
                panelSetupOPNew.btnClearData.Click += btnClearData_Click; //一键清除？
                panelSetupOPNew.chkIsSetNumFor1.Click += chkIsSetNumFor1_Click;  //开启商店1为数购
                panelSetupOPNew.chkIsUseDis.Click += chkIsUseDis_Click;  //启用拆零
                panelSetupOPNew.chkIsUseDZPayType.Click += chkIsUseDZPayType_Click; //开启一单多零售
                panelSetupOPNew.chkIsSendLQAdvance.Click += chkIsSendLQAdvance_Click;  //预扣时自动领取
                panelSetupOPNew.chkIsShowItemPic.Click += chkIsShowItemPic_Click;  //销售显示相对图片
                panelSetupOPNew.chkVipCZAutoRePay.Click += chkVipCZAutoRePay_Click;  //支付时自动充值后支付
                panelSetupOPNew.chkVipDebt.Click += chkVipDebt_Click;  //启用储值欠款
                panelSetupOPNew.chkshowfk.Click += chkshowfk_Click;  //标准付款右侧显示付款合计
                panelSetupOPNew.chkcuspayshowleft.Click += chkcuspayshowleft_Click;  //新支付左侧显示
                panelSetupOPNew.chkIsShowItemWeightFlag.Click += chkIsShowItemWeightFlag_Click;  //显示秤重商品小票标记
                panelSetupOPNew.chkRemoteSaveSale.Click += chkRemoteSaveSale_Click;  //启用数据拆分
                panelSetupOPNew.chkIsShowItemOrg.Click += chkIsShowItemOrg_Click;  //显示商品原价信息
                panelSetupOPNew.chkIsGetXCXOrder.Click += chkIsGetXCXOrder_Click;  //获取小程序订单
                panelSetupOPNew.chkIsSelfImg.Click += chkIsSelfImg_Click;  //使用自定义主界面背景
                panelSetupOPNew.btnSelfImg.Click += btnSelfImg_Click;
                panelSetupOPNew.chkMedia.Click += chkMedia_Click;  //开启自定义广告
                panelSetupOPNew.btnMedia.Click += btnMedia_Click;
                panelSetupOPNew.ChkAutoDownload.Click += ChkAutoDownload_Click;  //自动下载广告图片
                panelSetupOPNew.ChkAutoDeleteSet.Click += ChkAutoDeleteSet_Click;  //设置自动清除提示日期
                panelSetupOPNew.btnAutoDeleteTip.Click += btnAutoDeleteTip_Click;
                panelSetupOPNew.chkIsListenPayTime.Click += chkIsListenPayTime_Click;  //启动支付监听时间
                panelSetupOPNew.chkPayTimeout.Click += chkPayTimeout_Click;  //支付超时弹出界面
                panelSetupOPNew.chkPayTime.Click += chkPayTime_Click;  //支付时间
                panelSetupOPNew.ChkExIsFullName.Click += ChkExIsFullName_Click;  //根据商品名称判断规格
                panelSetupOPNew.cmbCardMold.SelectedIndexChanged += cmbCardMold_SelectedIndexChanged;
                panelSetupOPNew.cboItemMode.SelectedIndexChanged += cboItemMode_SelectedIndexChanged;
                panelSetupOPNew.cboPayTheme.SelectedIndexChanged += cboPayTheme_SelectedIndexChanged;
                // This combo belongs to pnlFoodSetup, not panelSetupOPNew, but it is wired in the
                // operation group next to cboItemMode. Its handler is a separate method,
                // cboItemModeFood_SelectedIndexChanged.
                pnlFoodSetup.cboItemModeFood.SelectedIndexChanged += cboItemModeFood_SelectedIndexChanged;
                panelSetupOPNew.cbxAutoClose.Click += cbxAutoClose_Click;  //超时自动关闭
                panelSetupOPNew.cbxAutoShopNotify.Click += cbxAutoShopNotify_Click;  //自动导出关闭后数据到工具
                panelSetupOPNew.btnSound.Click += btnSound_Click;  //立即导出数据
                panelSetupOPNew.ChkNotShowCls.Click += ChkNotShowCls_Click;
                panelSetupOPNew.chkCloseWindows.Click += chkCloseWindows_Click;
                // The reader row and its caption label are both routed to pnlIDCardReader_Click,
                // so a click on either control runs the same selection code.
                panelSetupOPNew.pnlIDCardReader.Click += pnlIDCardReader_Click;  //点击选择身份证阅读器
                panelSetupOPNew.lblSelIDCardReader.Click += pnlIDCardReader_Click;
                panelSetupOPNew.btnBindDevid.Click += btnBindDevid_Click;  //绑定EAS
                panelSetupOPNew.chkShowOrderNum.Click += ChkIsShowOrdeNum_Click;  //显示订购单模式
                panelSetupOPNew.chkIsShowSaleOrderNum.Click += ChkIsShowSaleOrderNum_Click;  //显示订货单模式
                panelSetupOPNew.chkChoiceCodeType.Click += ChkChoiceCodeType_Click;  //选择模式价
                // This cmProt is the operation panel's own field, separate from
                // pnlElebalance.cmProt wired further down. The two take different handlers,
                // cmProtOp_TextChanged here and cmProt_TextChanged for the scale. TextChanged also
                // fires when code sets Text.
                panelSetupOPNew.cmProt.TextChanged += cmProtOp_TextChanged;
                panelSetupOPNew.chbIsHandWrite.Click += chbIsHandWrite_Click;
                panelSetupOPNew.btnRest.Click += btnRest_Click;
                // Some handlers here, such as chkIsShowItemSize and chkIsRealTimeQuery, have no
                // _Click suffix and share names with panel fields. There is no clash, because the
                // fields are reached through panelSetupOPNew while the method groups belong to
                // this form.
                panelSetupOPNew.chkIsShowItem_size.Click += chkIsShowItemSize;  //显示商品规格
                panelSetupOPNew.chkTJDBOnlyShowMain.Click += chkTJDBOnlyShowMain_Click;  //交班只打印主号
                panelSetupOPNew.chkTJDBPrintDetail.Click += chkTJDBPrintDetail_Click;  //交班数据明细
                panelSetupOPNew.chkIsRealTimeQuery.Click += chkIsRealTimeQuery;  //实时
                panelSetupOPNew.chkIsAutoSetLocalTime.Click += chkIsAutoSetLocalTime;  //时间
                panelSetupOPNew.chkIsShowKB_always.Click += chkIsShowKBAlways;  //新开出单自动弹出键盘
                // cbxReadCard's click runs chkReadCardOnPay. The handler's name does not match the
                // control's, so trace this control through this line.
                panelSetupOPNew.cbxReadCard.Click += chkReadCardOnPay;  //自动读卡
                panelSetupOPNew.cmbSysVoices.SelectedIndexChanged += CmbSysVoices_SelectedIndexChanged;  //选择的系统自带音色
                panelSetupOPNew.btnNameFont.Click += btnNameFont_Click;  //客显名称字体设置
                panelSetupOPNew.chkIsAllowVipPay.Click += chkIsAllowVipPay_Click;  //开启会员储值支付
                panelSetupOPNew.chkIsAutoShowSoreExchange.Click += chkIsAutoShowSoreExchange_Click;  //自动弹出积分兑换支付界面
                panelSetupOPNew.chkIsZoreJF.Click += chkIsZoreJF_Click;  //校验积分为0积分界面弹出确认框
                panelSetupOPNew.chkIsMLByRetGoods.Click += chkIsMLByRetGoods_Click;
                panelSetupOPNew.chkIsMainTopMost.Click += chkIsMainTopMost_Click;  //主界面置顶
                panelSetupOPNew.chkIsAllowEditPrice_Weight.Click += chkIsAllowEditPrice_Weight;  //允许修改称重金额  
                panelSetupOPNew.chkIsAllowEditWight_Weight.Click += chkIsAllowEditWight_Weight;  //允许修改称重重量
                panelSetupOPNew.chkIsShowInputBarCode.Click += chkIsShowInputBarCode_Click;  //条码录入模式
                panelSetupOPNew.chkAllCookies.Click += chkAllCookies_Click;  //自动获取平台Cookies
                panelSetupOPNew.btnReLoadCookies.Click += btnReLoadCookies_Click; //自动获取平台Cookies
                panelSetupOPNew.chkKCisShowMainTaste.Click += chkKCisShowMainTaste_Click;  //KC展示主商品口味信息
                panelSetupOPNew.btnCXClothCM.Click += btnCXClothCM_Click;  //CXClothCM
                #endregion



                // Each printer port row (nport, dport, pport, sport) is registered twice, once on
                // its panel and once on its label, with the same handler. Clicking either control
                // picks that port type.
                PnlPrintSet.pnlPrintSet_nport.Click += pnlPrintSet_nport_Click;  //点击cmbXzbPortName
                PnlPrintSet.lblPrintSet_nPost.Click += pnlPrintSet_nport_Click;
                PnlPrintSet.pnlPrintSet_dport.Click += pnlPrintSet_dport_Click; //点击cmbTDPrint
                // rbtNormalPrint gets a Click handler here. The row visibility based on its
                // Checked state is computed only once, further down in this method.
                PnlPrintSet.rbtNormalPrint.Click += rbtNormalPrint_Click;
                PnlPrintSet.lblPrintSet_drivePost.Click += pnlPrintSet_dport_Click;
                PnlPrintSet.pnlPrintSet_pport.Click += pnlPrintSet_pport_Click; //点击cmbPrint
                PnlPrintSet.lblPrintSet_parallelport.Click += pnlPrintSet_pport_Click;
                PnlPrintSet.pnlPrintSet_sport.Click += pnlPrintSet_sport_Click;  //点击cmbPort
                PnlPrintSet.lblPrintSet_serPost.Click += pnlPrintSet_sport_Click;
                PnlPrintSet.btnTestPrint.Click += btnTestPrint_Click;
                // For the page-count fields, NumerClick and NumerLeave both go to one handler, so
                // the same handler runs whichever of the two events the numeric control raises.
                PnlPrintSet.ndExprintset_pagenumLines.NumerClick += ndExprintset_pagenumLines_NumerClick; 
                PnlPrintSet.ndExprintset_pagenumLines.NumerLeave += ndExprintset_pagenumLines_NumerClick;
                PnlPrintSet.ndExprintset_pagenum.NumerClick += ndExprintset_pagenum_NumerClick;
                PnlPrintSet.ndExprintset_pagenum.NumerLeave += ndExprintset_pagenum_NumerClick;
                PnlPrintSet.ndExprintset_TDpagenum.NumerClick += ndExprintset_TDpagenum_NumerClick;
                PnlPrintSet.ndExprintset_TDpagenum.NumerLeave += ndExprintset_TDpagenum_NumerClick;
                PnlPrintSet.cmbPrintList.SelectedIndexChanged += cmbPrintList_SelectedIndexChanged;
                PnlPrintSet.chkIsPrint.Click += chkIsPrint_Click;  //启用小票打印
                // pnlPageSet's RefreshDraw event reaches this form only through this subscription.
                // Without it, DrawTextPage is never invoked by the panel.
                pnlPageSet.RefreshDraw += DrawTextPage;
                pnlPageSet.cmbPrintModel.SelectedIndexChanged += cmbPrintModel_SelectedIndexChanged;
                panelSetupOPNew.cbxIsOpenVoice.Click += ChkOpenVoice_Click;  //开启语音语速调节
                panelSetupOPNew.chkCtrlHomeTray.Click += chkCtrlHomeTray_Click;
                panelSetupOPNew.chkQuerySaleRePay.Click += chkQuerySaleRePay_Click;

                panelSetupOPNew.chkSour.Click += chkSour_Click;        //酸奶切片称
                //80和58纸事件
                pnlPageSet.rbt58.Click += rbt58Select_Click;
                pnlPageSet.rbt80.Click += rbt80Select_Click;
                pnlPageSet.chkIsDealOffShowSmallCls.Click += chkIsDealOffShowSmallCls_Click;
                pnlPageSet.chkIsVpayPrintActualPayType.Click += chkIsVpayPrintActualPayType_Click;
                pnlPageSet.btnBigTItile.Click += btnBigTItile_Click;
                pnlPageSet.btnCutPaper.Click += btnCutPaper_Click;
                //自定义小票事件
                pnlPageSet.ChkExPageSet_name.Click += ChkExPageSet_name_Click;
                pnlPageSet.cbxTraditional.Click += cbxTraditional_Click;
                pnlPageSet.ChkExPageSet_price.Click += ChkExPageSet_price_Click;
                pnlPageSet.ChkExPageSet_qty.Click += ChkExPageSet_qty_Click;
                pnlPageSet.ChkExPageSet_unit.Click += ChkExPageSet_unit_Click;
                // ChkExPageSet_FeedLine goes to ChkExPageSet_subno_Click, and ChkExPageSet_Subno
                // below goes to ChkExPageSet_Subno_Click. C# is case-sensitive, so these are two
                // different methods even though their names differ only in the letter case of
                // "subno".
                pnlPageSet.ChkExPageSet_FeedLine.Click += ChkExPageSet_subno_Click;
                pnlPageSet.chkNameonlyRow.Click += ChkNameOnlyRow_Click;
                pnlPageSet.chkNameIsFeedLine.Click += ChkNameIsFeedLine_Click;
                pnlPageSet.ChkExPageSet_sumMoney.Click += ChkExPageSet_sumMoney_Click;
                pnlPageSet.ChkExPageSet_Barcode.Click += ChkExPageSet_Barcode_Click;
                pnlPageSet.ChkExPageSet_Subno.Click += ChkExPageSet_Subno_Click;
                pnlPageSet.ChkExPageSet_OrgPrice.Click += ChkExPageSet_OrgPrice_Click;
                pnlPageSet.ChkExPageSet_DiscountRate.Click += ChkExPageSet_DiscountRate_Click;
                pnlPageSet.chkIsShowitemsize.Click += chkIsShowitemsize_Click;
                pnlPageSet.cbxIsPrintVipCard.Click += cbxIsPrintVipCard_Click;
                pnlPageSet.cbxIsPrintPartVipNo.Click += cbxIsPrintPartVipNo_Click;
                pnlPageSet.cbxIsPrintPartVipName.Click += cbxIsPrintPartVipName_Click;
                pnlPageSet.cbxIsPrintVipName.Click += cbxIsPrintVipName_Click;
                pnlPageSet.cbxIsPrintVipStore.Click += cbxIsPrintVipStore_Click;
                pnlPageSet.cbxIsPrintVipIntegral.Click+=cbxIsPrintVipIntegral_Click;
                pnlPageSet.cbxIsPrintThisVipIntegral.Click+=cbxIsPrintThisVipIntegral_Click;
                pnlPageSet.cbxIsPrintVipAddress.Click += cbxIsPrintVipAddress_Click;
                pnlPageSet.cbxIsPrintDeskNo.Click += cbxIsPrintDeskNo_Click;
                pnlPageSet.cbxIsPrintFlowNo.Click += cbxIsPrintFlowNo_Click;
                pnlPageSet.cbxIsPrintSoftName.Click += cbxIsPrintSoftName_Click;
                pnlPageSet.cbxIsPrintSheetNo.Click += cbxIsPrintSheetNo_Click;
                pnlPageSet.cbxIsPrintYouHuiPrice.Click += cbxIsPrintYouHuiPrice_Click;
                pnlPageSet.cbxIsPrintRoundAmt.Click += cbxIsPrintRoundAmt_Click;
                pnlPageSet.cbxIsPrintSumQty.Click += cbxIsPrintSumQty_Click;
                pnlPageSet.cbxIsPrintPayNo.Click += cbxIsPrintPayNo_Click;

                // For the width fields, pageWd, orgPriceWd and subnowd send both events to one
                // handler. namewd, priceWd, qtyWd2, sumMoneyWd, ColorWidth and CMWidth have
                // separate Click and Leave handlers, so a change to one field's logic may need to
                // be made in two places.
                pnlPageSet.ndExPageSet_pageWd.NumerClick += ndExPageSet_pageWd_NumerClick;
                pnlPageSet.ndExPageSet_pageWd.NumerLeave += ndExPageSet_pageWd_NumerClick;
                pnlPageSet.ndExPageSet_namewd.NumerLeave += ndExPageSet_namewd_NumerLeave;
                pnlPageSet.ndExPageSet_namewd.NumerClick += ndExPageSet_namewd_NumerClick;

                pnlPageSet.ndExPageSet_orgPriceWd.NumerClick += ndExPageSet_orgPriceWd_NumerClick;
                pnlPageSet.ndExPageSet_orgPriceWd.NumerLeave += ndExPageSet_orgPriceWd_NumerClick;

                pnlPageSet.ndExPageSet_priceWd.NumerClick += ndExPageSet_priceWd_NumerClick;
                pnlPageSet.ndExPageSet_priceWd.NumerLeave += ndExPageSet_priceWd_NumerLeave;
                // The qtyWd2 control is wired to handlers named ndExPageSet_qtyWd_*. Those handler
                // names do not include the control's "2" suffix.
                pnlPageSet.ndExPageSet_qtyWd2.NumerClick += ndExPageSet_qtyWd_NumerClick;

                pnlPageSet.ndExPageSet_qtyWd2.NumerLeave += ndExPageSet_qtyWd_NumerLeave;
                pnlPageSet.ndExPageSet_sumMoneyWd.NumerClick += ndExPageSet_sumMoneyWd_NumerClick;

                pnlPageSet.ndExPageSet_sumMoneyWd.NumerLeave += ndExPageSet_sumMoneyWd_NumerLeave;
                // For barcodewd, both NumerClick and NumerLeave go to the method named
                // ndExPageSet_barcodewd_NumerLeave. That method therefore runs for click events as
                // well.
                pnlPageSet.ndExPageSet_barcodewd.NumerClick += ndExPageSet_barcodewd_NumerLeave;
                pnlPageSet.ndExPageSet_barcodewd.NumerLeave += ndExPageSet_barcodewd_NumerLeave;
                pnlPageSet.ndExPageSet_subnowd.NumerClick += ndExPageSet_subnowd_NumerClick;
                pnlPageSet.ndExPageSet_subnowd.NumerLeave += ndExPageSet_subnowd_NumerClick;
                pnlPageSet.ChkExPageSet_Color.Click += ChkExPageSet_Color_Click;
                pnlPageSet.ChkExPageSet_Size.Click += ChkExPageSet_Size_Click;
                pnlPageSet.cbxIsPrintRemark.Click += cbxIsPrintRemark_Click;
                // The lines below mix the cbx, chk, chb and cb name prefixes. Some handlers use a
                // different prefix from their control: for example, chkIsPrintSSAmt is handled by
                // chbIsPrintSSPrice_Click and chkIsHideXJ by chbIsHideXJ_Click.
                pnlPageSet.chkIsPrintDPRemark.Click+=chkIsPrintDPRemark_Click;
                pnlPageSet.chkbtnPrintItemZRAmt.Click += chkbtnPrintItemZRAmt_Click;
                pnlPageSet.cbxIsTrimZero.Click += cbxIsTrimZero_Click;
                pnlPageSet.btnPrintImg.Click+=btnPrintImg_Click;
                pnlPageSet.cbIsPrintImage.Click += cbIsPrintImage_Click;
                pnlPageSet.cbIsPrintOrgAmount.Click += cbxIsPrintOrgAmount_Click;
                pnlPageSet.cbIsPrintGiveGoods.Click += cbIsPrintGiveGoods_Click;
                pnlPageSet.cbIsPrinWPrice.Click += cbIsPrinWPrice_Click;
                pnlPageSet.cbIsPrinWAmount.Click += cbIsPrinWAmount_Click;
                pnlPageSet.cbxIsPrintSaleman.Click += cbxIsPrintSaleman_Click;
                pnlPageSet.cbxIsPrintSaleTime.Click += cbxIsPrintSaleTime_Click;
                pnlPageSet.chbIsPrintZRPrice.Click += chbIsPrintZRPrice_Click;
               
                pnlPageSet.chkIsPrintSSAmt.Click += chbIsPrintSSPrice_Click;
                pnlPageSet.chkIsDealOffShowVpay.Click += chkIsDealOffShowVpay_Click;
                pnlPageSet.chkIsHideXJ.Click += chbIsHideXJ_Click;
                pnlPageSet.chkNewPrintDealOff.Click += chkNewPrintDealOff_Click;
                pnlPageSet.btnPrintFullNameOfDeal.Click += btnPrintFullNameOfDeal_Click;
                pnlPageSet.chkIsContainsDealAmt.Click += chkIsContainsDealAmt_Click;
                pnlPageSet.chkgoodgroupprint.Click += chkgoodgroupprint_Click;
                pnlPageSet.btnPrintNewTicket.Click += btnPrintNewTicket_Click;
                // This checkbox sits on pnlFoodSetup, but it is wired inside the page-layout
                // group. Look here, not in the food-setup group below, when tracing it.
                pnlFoodSetup.chkprintjiajia.Click+=chkprintjiajia_Click;
                pnlPageSet.chkIsPrintBWPay.Click += chkIsPrintBWPay_Click;
                pnlPageSet.chkIsPrintInputBarCode.Click += chkIsPrintInputBarCode_Click;
                pnlPageSet.chkIsSaleIOnlyPrintFlowNo.Click += chbIsSaleOnlyPrintFlowNo_Click;
                pnlPageSet.chkSpecresultDiscountRate.Click += chkSpecresultDiscountRate_Click;
                // The color and size column widths follow the split pattern: each numeric control
                // has one handler for NumerClick and another for NumerLeave.
                pnlPageSet.ndExPageSet_ColorWidth.NumerClick += ndExPageSet_colorWd_NumerClick;
                pnlPageSet.ndExPageSet_ColorWidth.NumerLeave += ndExPageSet_colorWd_NumerLeave;
                pnlPageSet.ndExPageSet_CMWidth.NumerClick += ndExPageSet_cmWd_NumerClick;
                pnlPageSet.ndExPageSet_CMWidth.NumerLeave += ndExPageSet_cmWd_NumerLeave;
                pnlPageSet.cbIsPrinTastes.Click += cbIsPrinTastes_Click;
                pnlPageSet.chkIsWrapTaste.Click += chkIsWrapTaste_Click;

                // The title and content font combos use SelectedIndexChanged, so any code that
                // sets their selection after this point also runs these handlers.
                pnlPageSet.cboTitleFont.SelectedIndexChanged += cboTitleFont_SelectedIndexChanged;
                pnlPageSet.cboContentFont.SelectedIndexChanged += cboContentFont_SelectedIndexChanged;

                // The two phone-number options have separate handlers, even though both concern
                // the member telephone on the receipt.
                pnlPageSet.chkpnlPrintVipTel.Click += chkPrintVipTel_Click;
                pnlPageSet.chkPrintHideVipTel.Click += chkPrintHideVipTel_Click;

                pnlPageSet.btnSetFontSize.Click += btnSetFontSize_Click;

                //钱箱屏幕设置事件
                pnlMoneyBoxSet.pnlGuestShow_ZH.Click += pnlGuestShow_ZH_Click;  //选中中文内码
                // Each customer-display encoding option (ZH, EN, none, num) is wired on both its
                // panel and its label to one handler per option. Clicking either the row or its
                // caption has the same effect.
                pnlMoneyBoxSet.lblGuestShow_ZH.Click += pnlGuestShow_ZH_Click;  //选中中文内码
                pnlMoneyBoxSet.pnlGusetShow_EN.Click += pnlGusetShow_EN_Click;  //选中英文内码
                pnlMoneyBoxSet.lblGusetShow_EN.Click += pnlGusetShow_EN_Click;  //选中英文内码
                pnlMoneyBoxSet.pnlGusetShow_none.Click += pnlGusetShow_none_Click;  //选中不显示
                pnlMoneyBoxSet.lblGuestShow_none.Click += pnlGusetShow_none_Click;  //选中不显示
                pnlMoneyBoxSet.pnlGusetShow_num.Click += pnlGusetShow_num_Click;  //选中数字模式
                pnlMoneyBoxSet.lblGuestShow_num.Click += pnlGusetShow_num_Click;  //选中数字模式
                pnlMoneyBoxSet.chkGusetClear.Click += chkGusetClear_Click;  //结算清除客显
                pnlMoneyBoxSet.bntex7.Click += bntex7_Click;  //通过QueryString 指令打开钱箱
                pnlMoneyBoxSet.bntTestMoneyBox.Click += bntTestMoneyBox_Click;  //测试钱箱
                pnlMoneyBoxSet.chkIsConPrinter.Click += chkIsConPrinter_Click;  //启动联动打印机
                pnlMoneyBoxSet.chkIsOpenMoneyBox.Click += chkIsOpenMoneyBox_Click;  //是否启动钱箱
                // TextChanged on a TextBox fires on every edit. Typing a three-character command
                // runs txtbMoneyBox_Cmd_TextChanged three times, once with each partial string.
                pnlMoneyBoxSet.txtbMoneyBox_Cmd.TextChanged += txtbMoneyBox_Cmd_TextChanged;  //钱箱指令
                pnlMoneyBoxSet.cmbMoneyBox_GuestDev.SelectedIndexChanged += cmbMoneyBox_GuestDev_SelectedIndexChanged;  //客显设备
                pnlMoneyBoxSet.cmbGuestBaudRate.SelectedIndexChanged += cmbGuestBaudRate_SelectedIndexChanged;  //客显端口波特率
                // The display device, baud rate and drawer port combos use SelectedIndexChanged.
                // Filling or selecting them in code after this point runs the handlers.
                pnlMoneyBoxSet.cmbMoneyBox_Port.SelectedIndexChanged += cmbMoneyBox_Port_SelectedIndexChanged;  //钱箱设备端口


                //电子秤设置事件
                pnlElebalance.bntTest.Click += bntRunenv_Click;   //运行AI识别
                // The bntTest button is wired to bntRunenv_Click. The button name does not match
                // the handler name.
                pnlElebalance.bntAISet.Click += bntAISet_Click;  //设置AI识别的相关属性参数
                pnlElebalance.pnlSelScale.Click += pnlSelScale_Click;  //点击选中秤 lblScale
                pnlElebalance.lblSelDveScale.Click += pnlSelScale_Click; //点击选中秤  pnlScale
                pnlElebalance.bntex9.Click += bntex9_Click;  //点击获取读取的重量值
                // lblSelDveScale has both a Click handler (shared with pnlSelScale above) and a
                // TextChanged handler. Any code that assigns its Text raises
                // lblSelDveScale_TextChanged.
                pnlElebalance.lblSelDveScale.TextChanged += lblSelDveScale_TextChanged; 
                pnlElebalance.cmbFlag.TextChanged += cmbFlag_TextChanged;
                pnlElebalance.cmProt.TextChanged += cmProt_TextChanged;  //选择秤的端口
                pnlElebalance.cmbBaudRate.SelectedIndexChanged += cmbBaudRate_SelectedIndexChanged;  //选择秤的端口波特率
                pnlElebalance.cmbWeightNum.SelectedIndexChanged += cmbWeightNum_SelectedIndexChanged;  //选择秤的重量位数
                pnlElebalance.cboScaleWC.SelectedIndexChanged += cboScaleWC_SelectedIndexChanged;  //选择秤的重量差
                pnlElebalance.txtAIIdentifySussModel.TextChanged += txtAIIdentifySussModel_TextChanged;  //AI识别成功语音播报模板
                pnlElebalance.txtAIIdentifySussRealAmtModel.TextChanged += txtAIIdentifySussRealAmtModel_TextChanged;  //AI识别成功实付语音播报模板
                pnlElebalance.txtScanItemSpeak.TextChanged += txtScanItemSpeak_TextChanged; //通过扫描商品播报语音模板
                // cboAIList is handled by a method named cmdAIEncrypt_SelectedIndexChanged. Search
                // for that name when changing what a list selection does.
                pnlElebalance.cboAIList.SelectedIndexChanged += cmdAIEncrypt_SelectedIndexChanged; //获取AI称
                pnlElebalance.cboMinAIWeight.SelectedIndexChanged += cboMinAIWeight_SelectedIndexChanged;  //支持最小的重量
                pnlElebalance.chkIsAIAddSale.Click += chkIsAIAddSale_Click;
                pnlElebalance.chkIsVoiceAIItem.Click += chkIsVoiceAIItem_Click;  //天平AI模式切换
                pnlElebalance.chkOpenNewAI.Click += chkIsOpenNewAI_Click;  //打开新AI接口
                pnlElebalance.chkOnlyWeight.Click += chkOnlyWeight_Click;  //只读取重量不识别商品
                pnlElebalance.chkSomeWeightTip.Click += chkSomeWeightTip_Click;  //多个称重提示

                //小票打印事件
                pnlFoodSetup.cbxIsKitchenPrint.Click += cbxIsKitchenPrint_Click;  //厨房联动打印
                // The printer IP and port boxes use TextChanged, so the handlers receive every
                // intermediate value while the user types, including incomplete addresses.
                pnlFoodSetup.txtPrintIp.TextChanged += txtPrintIp_TextChanged;
                pnlFoodSetup.txtPrintport.TextChanged += txtPrintport_TextChanged;
                pnlFoodSetup.btnTestBarcode.Click += btnTestBarcode_Click;
                pnlFoodSetup.btnDesignBarcode.Click += btnDesignBarcode_Click;
                pnlFoodSetup.cbxIsPrintLabel.Click += cbxIsPrintLabel_Click;
                pnlFoodSetup.chkPrintLableIsSub.Click += chkPrintLableIsSub_Click;
                pnlFoodSetup.cbxIsNewPrintLabel.Click += cbxIsNewPrintLabel_Click;
                pnlFoodSetup.chkZoreIsPrintLab.Click += chkZoreIsPrintLab_Click;
                pnlFoodSetup.cmbPrint.SelectedIndexChanged += cmbPrint_SelectedIndexChanged;
                pnlFoodSetup.cmbPrintMold.SelectedIndexChanged += cmbPrintMold_SelectedIndexChanged;
                pnlFoodSetup.btnTestPrint.Click += btnTestPrintKitchen_Click;
                pnlFoodSetup.cmbBarcodeModel.SelectedIndexChanged += cmbBarcodeModel_SelectedIndexChanged;
                pnlFoodSetup.cboDealZKRange.SelectedIndexChanged += cboDealZKRange_SelectedIndexChanged;
                pnlFoodSetup.btnSaveBarcodeModel.Click += btnSaveBarcodeModel_Click;
                pnlFoodSetup.cbxIsTaoCaicsPrint.Click += cbxIsTaoCaicsPrint_Click;
                pnlFoodSetup.chkIsOrgPricePrint.Click += chkIsOrgPricePrint_Click;
                pnlFoodSetup.chkIsPrintBumByDetail.Click += chkIsPrintNumByDetail_Click;
                pnlFoodSetup.chkIsOldMinPrint.Click += chkIsOldMinPrint_Click;
                pnlFoodSetup.chkIsPrintZCItem.Click += chkIsPrintZCItem_Click;
                // The label-printer rows (mode, name, test) are shown only when cbxIsPrintLabel is
                // checked, and the kitchen server row only when cbxIsKitchenPrint is checked. The
                // checkboxes are read once here, so their states must already be loaded before
                // this method runs.
                pnlFoodSetup.pnlPrintMode.Visible = pnlFoodSetup.pnlPrintName.Visible = pnlFoodSetup.pnlPrintTest.Visible=pnlFoodSetup.cbxIsPrintLabel.Checked;
                pnlFoodSetup.pnlKitchenSrv.Visible = pnlFoodSetup.cbxIsKitchenPrint.Checked;
                // These loads read setupSet.setupFoodSet and setupSet.setupOpSet. If either is
                // null, the exception goes to the catch below, and every subscription after this
                // point, including all remaining print, video and payment wiring, is skipped.
                GetLablePrintMold(setupSet.setupFoodSet.LabePrintMold);//打印机模板
                GetLablePrintInfo(setupSet.setupFoodSet.LabePrintName);//打印信息
                GetLabelPrintModel(setupSet.setupFoodSet.LabelPrintModelName);  //条码信息
                // cmbSysVoices' SelectedIndexChanged handler was attached earlier in this method.
                // If GetSysVoiceList selects an item, CmbSysVoices_SelectedIndexChanged runs
                // during this load.
                GetSysVoiceList(setupSet.setupOpSet.SysVoice);   //获取本地系统自带语音音色
                // This TextChanged subscription comes after the label list loads. If those loads
                // set this box's text, that change does not reach txtBarPrintport_TextChanged.
                pnlFoodSetup.txtBarPrintport.TextChanged += txtBarPrintport_TextChanged;

                //同道设置事件
                PnlPrintSet.chkIsTDPrint.Click += chkIsTDPrint_Click;  //启用同道打印
                PnlPrintSet.rbtTDPrint.Click += rbtTDPrint_Click;
                PnlPrintSet.chkIsOrderGoodsTD.Click += chkIsOrderGoodsTD_Click;  //订货时打印同道小票
                PnlPrintSet.chkIsPickUpGoodsTD.Click += chkIsPickUpGoodsTD_Click;  //提货时打印同道小票
                PnlPrintSet.txtTDPrintport.TextChanged += txtTDPrintport_TextChanged;
                PnlPrintSet.btnDesignTDModel.Click += btnDesignTDModel_Click;
                PnlPrintSet.btnDesignOrderDHTDModel.Click += btnDesignOrderDHTDModel_Click;
                PnlPrintSet.btnDesignOrderQHTDModel.Click += btnDesignOrderQHTDModel_Click;

                // Each of the three template kinds (plain, DH and QH) has its own design, save and
                // delete buttons. Each button is wired to a handler for its own template kind.
                PnlPrintSet.btnSaveTDModel.Click += btnSaveTDModel_Click;
                PnlPrintSet.btnSaveOrderDHTDModel.Click += btnSaveOrderDHTDModel_Click;
                PnlPrintSet.btnSaveOrderQHTDModel.Click += btnSaveOrderQHTDModel_Click;

                PnlPrintSet.btnTDOutputStyle.Click += btnTDOutputStyle_Click;  //导出配置格式
                PnlPrintSet.btnTDInputStyle.Click += btnTDInputStyle_Click;  //导入配置格式

                PnlPrintSet.btnDeleteStyle.Click += btnDeleteTDModel_Click;  //删除同道格式
                PnlPrintSet.btnDeleteOrderDHStyle.Click += btnDeleteOrderDHStyle_Click;  //删除订货格式
                PnlPrintSet.btnDeleteOrderQHStyle.Click += btnDeleteOrderQHStyle_Click;  //删除提货格式

                // These template combos are wired before GetTDPrint and the other template loads
                // further down. Any selection those loads make runs these SelectedIndexChanged
                // handlers during setup.
                PnlPrintSet.cmbTDPrint.SelectedIndexChanged += cmbTDPrint_SelectedIndexChanged;
                PnlPrintSet.cmbTDPrintModel.SelectedIndexChanged+=cmbTDPrintModel_SelectedIndexChanged;
                PnlPrintSet.cmbOrderDHTDPrintModel.SelectedIndexChanged+=cmbOrderDHTDPrintModel_SelectedIndexChanged;
                PnlPrintSet.cmbOrderQHTDPrintModel.SelectedIndexChanged+=cmbOrderQHTDPrintModel_SelectedIndexChanged;
                //餐饮禁用小票打印事件
                if (SysPara.Trade == PosTrade.ResCafe)
                {
                    PnlPrintSet.rbtNormalPrint.Visible = PnlPrintSet.chkIsPrint.Checked;
                    PnlPrintSet.rbtTDPrint.Visible = false;
                    PnlPrintSet.chkIsOrderGoodsTD.Visible = false;
                    // panelLine3 and panelLine5 are assigned again in the group below from
                    // rbtTDPrint.Checked, and that later assignment wins. The false set here only
                    // lasts while rbtTDPrint is unchecked.
                    PnlPrintSet.panelLine3.Visible = false;
                    PnlPrintSet.chkIsPickUpGoodsTD.Visible = false;
                    PnlPrintSet.panelLine5.Visible = false;
                    panelSetupOPNew.pnlVoice.Visible = panelSetupOPNew.panelLine14.Visible = panelSetupOPNew.panelLine15.Visible = false;
                }
                else
                {
                    // For every other trade, both print-mode radio buttons show or hide together
                    // with chkIsPrint. For example, if chkIsPrint is unchecked, neither radio
                    // button is visible.
                    PnlPrintSet.rbtNormalPrint.Visible = PnlPrintSet.rbtTDPrint.Visible = PnlPrintSet.chkIsPrint.Checked;
                }
                PnlPrintSet.pnlPrintSet_nport.Visible
                  = PnlPrintSet.pnlPrintSet_sport.Visible
                  = PnlPrintSet.pnlPrintSet_pport.Visible
                  = PnlPrintSet.pnlPrintSet_dport.Visible
                  = PnlPrintSet.panelLine8.Visible
                  = PnlPrintSet.panelLine9.Visible
                  = PnlPrintSet.panelLine10.Visible
                  = PnlPrintSet.panelLine11.Visible = PnlPrintSet.rbtNormalPrint.Checked;

                // Traced with the two radio buttons: normal checked and TD unchecked makes
                // pnlAddTDModel hidden. If neither is checked, this line is skipped and the panel
                // keeps the state it already had.
                if (PnlPrintSet.rbtNormalPrint.Checked) PnlPrintSet.pnlAddTDModel.Visible = PnlPrintSet.rbtTDPrint.Checked;

                // The TD printer, template and count rows, their separator lines and the TD title
                // follow rbtTDPrint.Checked. This group is the last writer of panelLine3 and
                // panelLine5.
                PnlPrintSet.panelLine3.Visible
                    = PnlPrintSet.panelLine5.Visible
                    = PnlPrintSet.panelLine2.Visible
                    = PnlPrintSet.pnlTDPrintName.Visible
                    = PnlPrintSet.panelLine1.Visible
                    = PnlPrintSet.pnlTDPrintMode.Visible
                    = PnlPrintSet.pnlTDPrintNum.Visible
                    = PnlPrintSet.lblTDTitle.Visible = PnlPrintSet.rbtTDPrint.Checked ;
                // With TD checked and normal unchecked, pnlAddTDModel is hidden here. Combined
                // with the earlier line, the panel stays hidden whenever exactly one mode is
                // checked.
                if (PnlPrintSet.rbtTDPrint.Checked) PnlPrintSet.pnlAddTDModel.Visible = PnlPrintSet.rbtNormalPrint.Checked;

                // These calls read four values from setupSet.setupPrintSet. If that object is
                // null, the exception skips the video, payment-type, function and serial-display
                // wiring that follows.
                GetTDPrint(setupSet.setupPrintSet.TDPrintName);//打印机模板
                GetTDPrintModel(setupSet.setupPrintSet.TDPrintModel);  //条码信息
                GetOrderDHTDPrintModel(setupSet.setupPrintSet.OrderDHTDPrintModel); 
                GetOrderQHTDPrintModel(setupSet.setupPrintSet.OrderQHTDPrintModel);

                //视频设置事件
                pnlVideoSet.cbxIsVideo.Click += cbxIsVideo_Click;
                pnlVideoSet.cbxIsClear.Click += cbxIsClear_Click;
                pnlVideoSet.cmbVideoModel.SelectedIndexChanged += cmbVideoModel_SelectedIndexChanged;
                pnlVideoSet.pnlVideoSrv.Visible = pnlVideoSet.pnlVideoModel.Visible = pnlVideoSet.pnlClear.Visible = pnlVideoSet.cbxIsVideo.Checked;
                // The video IP, port, X, Y and line-count boxes use TextChanged. Each keystroke
                // runs the handler with the partial text, for example "19" before "192".
                pnlVideoSet.txtVideoIp.TextChanged += txtVideoIp_TextChanged;
                pnlVideoSet.txtVideoPort.TextChanged += txtVideoPort_TextChanged;
                pnlVideoSet.txtVideoX.TextChanged += txtVideoX_TextChanged;
                pnlVideoSet.txtVideoY.TextChanged += txtVideoY_TextChanged;
                pnlVideoSet.txtVideoLineNum.TextChanged += txtVideoLineNum_TextChanged;
                pnlVideoSet.btnTestVideo.Click += btnTestVideo_Click;

                //品类积分加加载支付方式 
                pnlPayTypeSet.btnAddLstView.Click += btnAddLstView_Click;  //添加品类支付方式
                pnlPayTypeSet.btnAddAllLstView.Click += btnAddAllLstView_Click;  //全部添加品类支付方式
                pnlPayTypeSet.btnDelLstView.Click += btnDelLstView_Click;  // 删除品类支付方式
                pnlPayTypeSet.btnDelAllLstView.Click += btnDelAllLstView_Click;  //全部删除品类支付方式
                pnlPayTypeSet.btnSetHotKey.Click += btnSetHotKey_Click;  //设置快捷按键
                pnlPayTypeSet.btnUp.Click += btnUp_Click;  //支付方式上移一位
                pnlPayTypeSet.btnDown.Click += btnDown_Click;  //支付方式下移一位
                pnlPayTypeSet.btnChangeOld.Click += btnChangeOld_Click; //柜台支付方式更改老风格

                //常用功能加加载支付方式 
                pnlNewMainSet.btnAddLstView.Click += btnAddFunCLstView_Click; //添加常用按钮
                pnlNewMainSet.btnDelLstView.Click += btnDelFunCLstView_Click; //删除常用按钮
                pnlNewMainSet.btnDelAllLstView.Click += btnDelAllFunCLstView_Click; //全部删除常用按钮
                pnlNewMainSet.btnUp.Click += btnFunCUp_Click; //常用功能上移
                pnlNewMainSet.btnDown.Click += btnFunCDown_Click; //常用功能下移
                pnlNewMainSet.btnChangeOld.Click += btnFunCChangeOld_Click;  //常用功能更改老风格

                // rbtTouch and rbtKeyboard share rbtTouch_Click, while rbtTouchNew has its own
                // handler. Inside rbtTouch_Click, the two buttons can only be told apart by sender
                // or by their Checked states.
                panelSetupOPNew.rbtTouchNew.Click += rbtTouchNew_Click; //轻触新风格
                panelSetupOPNew.rbtTouch.Click += rbtTouch_Click; //触摸
                panelSetupOPNew.rbtKeyboard.Click += rbtTouch_Click; //键盘

                //小钻柜显屏
                pnlComSet.cmbXzbPortName.SelectedIndexChanged += CmbXzbPortName_SelectedIndexChanged;  
                pnlComSet.cmbXzbBaudRate.SelectedIndexChanged += cmbXzbBaudRate_SelectedIndexChanged;  
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller carries on with a form
                // whose controls may be only partly wired and gets no sign that anything failed.
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }
        #endregion
    }
}
