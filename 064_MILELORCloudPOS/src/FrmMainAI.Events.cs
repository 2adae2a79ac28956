/*
 * Handles AI product recognition and the first-time layout and wiring of the touch-screen sales
 * form. AI calls the native recognizer, or takes a configured test result instead, and parses the
 * JSON. It then fills the AI item panel through bizItemInfo, shows the first match on the weighing
 * panel and optionally speaks a templated line through text-to-speech. The remaining methods set
 * trade-specific branding, scale buttons and panels to the panel and screen sizes, and subscribe
 * to category, item and paging events. InitializeData attaches event handlers with +=, so it is
 * meant to run once per form instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Pay;
using MILELOR.Tools;
using MILELOR.Utility;
using ZXing;
using Image = System.Drawing.Image;
using Point = System.Drawing.Point;
using Resources = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources;
using System.Text;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : FrmBase
    {
        /// <summary>
        /// Clears the pinyin keyboard, the scanned barcode and earlier AI items first, so a new
        /// recognition never mixes with a previous one. The native call writes its JSON into a
        /// 1024-capacity buffer, and a return of 1 counts as success. With SysPara.IsTestAI set,
        /// the native result is ignored and SysPara.TestAIGood is parsed instead, even when the
        /// native call failed.
        /// </summary>
        public void AI()
        {
            UIHelper.SetControlVisible(pnlPYM, false, false);
            UIHelper.SetControlVisible(keyboardPYM1, false, false);
            UIHelper.SetText(keyboardPYM1.textBox1, "");

            scanBarcode = string.Empty;
            ClearAIItem();
            Log.WriteDebug("AI商品识别启动");

            StringBuilder data = new StringBuilder(1024);
            Log.WriteDebug("开始AI识别");

            if (BWGoodsAICore.gai_identify(data) == 1 || SysPara.IsTestAI)
            {
                ClearAIItem();
                string jsonValue = data.ToString();
                if (SysPara.IsTestAI)
                {
                    jsonValue = SysPara.TestAIGood;
                }
                Log.WriteDebug("AI识别结果：" + jsonValue);
                // Failures are reported in three tiers through ShowAiState: recognizer failure, no
                // items in the parsed JSON, and items that BindAIItemData could not match to local
                // products.
                AIIdentifyResult jsonData = JsonHelp.ToObject<AIIdentifyResult>(jsonValue);
                if (jsonData != null && jsonData.items != null && jsonData.items.Count > 0)
                {
                    // Hands the recognized items to bizItemInfo, then binds page 1 into
                    // pnlAIItemDetail. AIindexPage is reset here so the AI next/previous page
                    // handlers start from the first page.
                    bizItemInfo.GetAIItem(jsonData.items);
                    AIindexPage = 1;
                    List<UserItem> dt = bizItemInfo.BindAIItemData(pnlAIItemDetail, AIindexPage);
                    if (dt.Count > 0)
                    {
                        // The weighing panel shows only the first matched item. Its price comes
                        // from the UserItem's sale_prc, while the spoken and status texts use
                        // itemInfo.sale_prc.
                        UIHelper.SetText(ucpnlWegiht.lblPrice, BizCommon.FormatPrice(dt.FirstOrDefault().sale_prc));
                        UIHelper.SetText(ucpnlWegiht.lblName, dt.FirstOrDefault().itemInfo.item_name);
                        AIItem.AddRange(dt);
                        string suss = SysPara.Instance.SelScaleShow.AIIdentifySussModel;
                        // A null or blank template disables the spoken prompt entirely.
                        suss = string.IsNullOrEmpty(suss) ? "" : suss.Trim();//中文播出的文字
                        if (suss != "")
                        {
                            // Speech needs three settings at once: voice enabled, a non-blank
                            // system voice, and AI-item voice on in the scale display settings.
                            if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice) && SysPara.Instance.SelScaleShow.IsVoiceAIItem)
                            {
                                string msg1 = suss;
                                if (dt?.Count > 0)
                                {
                                    // Replace changes every placeholder on the first pass, so
                                    // later items find none. With two items, "$itemName$
                                    // $itemPrc$" becomes the first item's name and price only.
                                    foreach (UserItem dr in dt)
                                    {
                                        //提示音
                                        msg1 = msg1.Replace("$itemName$", dr.itemInfo.item_name).Replace("$itemPrc$", dr.itemInfo.sale_prc.ToStringAmtEx(2));
                                    }
                                }
                                else
                                {
                                    msg1 = msg1.Replace("$itemName$", "").Replace("$itemPrc$", "");
                                }
                                DoTTSSpeak(msg1);
                            }
                        }
                        // Unlike the spoken text, the status line lists every matched item with
                        // its price, joined by commas.
                        string ai = "AI识别成功，识别到的商品为：" + string.Join(",", dt.Select(p => p.itemInfo.item_name + " 价格：" + p.itemInfo.sale_prc));
                        ShowAiState(ai);
                    }
                    else
                    {
                        ShowAiState("AI识别到的商品在软件中没有找到");
                    }
                }
                else
                {
                    Log.WriteDebug("AI识别失败,未返回识别商品" + data.ToString());
                    ShowAiState("AI识别失败,未返回识别商品");
                }
            }
            else
            {
                Log.WriteDebug("AI识别失败" + data.ToString());
                ShowAiState("AI识别失败");
            }
        }

        /// <summary>
        /// Runs the speech on a separate task so AI returns without waiting for playback to finish.
        /// </summary>
        private void DoTTSSpeak(string msg)
        {
            Task.Factory.StartNew(() =>
            {
                BWWinTTSSDK.BWTTSSpeek(msg);
            });
        }

        private void StartScanCodeTask()
        {
        }

        /// <summary>
        /// 设置按钮位置
        /// </summary>
        private void SetButtonLocation()
        {
            int pnlToolW = pnlTool.Height;
            int btnAddX = btnAdd.Location.X;
            int btnAddY = btnAdd.Location.Y;
            int btnAddH = btnAdd.Height;
            int btnAddW = btnAdd.Width;
            int intv = 1;
            // Integer division truncates. With a height of 740: (740 - 12 - 58) / 11 = 670 / 11 =
            // 60, so each button is 60 high and the 10 leftover pixels sit above the pay button.
            int m = Convert.ToInt32((pnlToolW - intv * (12) - (58)) / 11);
            UIHelper.SetHeight(btnAdd, m);
            UIHelper.SetHeight(btnSub, m);
            UIHelper.SetHeight(bntQty, m);
            UIHelper.SetHeight(btnDel, m);
            UIHelper.SetHeight(btnDiscount, m);
            UIHelper.SetHeight(btnChange, m);
            UIHelper.SetHeight(btnSaveSale, m);
            UIHelper.SetHeight(btnVip, m);
            UIHelper.SetHeight(btnGive, m);
            UIHelper.SetHeight(btnMore, m);
            UIHelper.SetHeight(btnToken, m);
            UIHelper.SetHeight(bntPay, 58);

            // Button k (counting from 1) is placed at y = k * intv + (k - 1) * m. With m = 60,
            // btnSub sits at 2 + 60 = 62. btnToken takes slot 10 and btnMore slot 11, which is not
            // the order of the height calls above.
            UIHelper.SetLocation(btnAdd, 2, intv);
            UIHelper.SetLocation(btnSub, 2, intv * 2 + m);
            UIHelper.SetLocation(bntQty, 2, intv * 3 + m * 2);
            UIHelper.SetLocation(btnDel, 2, intv * 4 + m * 3);
            UIHelper.SetLocation(btnDiscount, 2, intv * 5 + m * 4);
            UIHelper.SetLocation(btnChange, 2, intv * 6 + m * 5);
            UIHelper.SetLocation(btnSaveSale, 2, intv * 7 + m * 6);
            UIHelper.SetLocation(btnVip, 2, intv * 8 + m * 7);
            UIHelper.SetLocation(btnGive, 2, intv * 9 + m * 8);
            UIHelper.SetLocation(btnToken, 2, intv * 10 + m * 9);
            UIHelper.SetLocation(btnMore, 2, intv * 11 + m * 10);

            // The pay button is anchored to the bottom, at height minus 59: its 58 pixels plus a
            // 1-pixel margin.
            UIHelper.SetLocation(bntPay, 2, pnlToolW - 59);
        }

        /// <summary>
        /// Sets the title bar image and window caption by trade type. Only the agriculture trade
        /// also raises the barcode box limit to 150 characters. Trades without a branch keep the
        /// default title image and the existing caption.
        /// </summary>
        private void ShowBackImage()
        {
            if (SysPara.Trade == PosTrade.PT_ClothT)
            {
                UIHelper.SetBackgroundImage(pnlTitle, Resources.mainTopCloth);
                UIHelper.SetText(this, "威云POS服装-触屏版");

            }
            else if (SysPara.Trade == PosTrade.PT_Argonomy)
            {
                UIHelper.SetBackgroundImage(pnlTitle, Resources.maintopAg);
                UIHelper.SetText(this, "威云POS农资-触屏版");
                UIHelper.SetMaxLength(txtBarcode, 150);
            }
            else if (SysPara.Trade == PosTrade.PT_ZhhPro)
            {
                UIHelper.SetText(this, "智慧云-触屏版");
                UIHelper.SetBackgroundImage(pnlTitle, Resources.mainTop);
            }
            else if (SysPara.Trade == PosTrade.PT_DB)
            {
                UIHelper.SetText(this, "店宝贝-触屏版");
                UIHelper.SetBackgroundImage(pnlTitle, Resources.mainTop);
            }
            else
            {
                UIHelper.SetBackgroundImage(pnlTitle, Resources.mainTop);

            }


        }
        /// <summary>
        /// Chooses the logo and window icon by trade type. The two trades with their own branding
        /// blank the message and phone labels and hide tslInc. The default branch appends the
        /// company product name to lblMsg's current text, so each call appends it again, and it
        /// shows the phone label only when a phone number is set.
        /// </summary>
        private void LoadCompanyInfo()
        {
            try
            {
                if (SysPara.Trade == PosTrade.PT_Sale)
                {

                    UIHelper.SetBackgroundImage(picLog, Resources.head3);
                    this.Icon = Resources.LogoLS;
                }
                else if (SysPara.Trade == PosTrade.PT_ClothT)
                {
                    UIHelper.SetBackgroundImage(picLog, Resources.clothlog);
                    this.Icon = Resources.logoFZ;
                }
                else if (SysPara.Trade == PosTrade.PT_Argonomy)
                {
                    UIHelper.SetBackgroundImage(picLog, Resources.farmlognew);
                    this.Icon = Resources.LogoNZ;
                }
                else if (SysPara.Trade == PosTrade.PT_ZhhPro)
                {
                    UIHelper.SetBackgroundImage(picLog, Resources.zhysale);
                    this.Icon = Resources.zhylogo;
                    UIHelper.SetText(lblMsg, this, "");
                    UIHelper.SetControlVisible(tslInc, this, false, false);
                    UIHelper.SetText(tslTel, this, "");
                }
                else if (SysPara.Trade == PosTrade.PT_DB)
                {
                    UIHelper.SetBackgroundImage(picLog, Resources.dBabysale);
                    this.Icon = Resources.dBaby;
                    UIHelper.SetText(lblMsg, this, "");
                    UIHelper.SetControlVisible(tslInc, this, false, false);
                    UIHelper.SetText(tslTel, this, "");
                }

                else
                {
                    UIHelper.SetControlVisible(tslInc, this, true, false);
                    UIHelper.SetText(lblMsg, this, lblMsg.Text + SysPara.Company.ProName);
                    UIHelper.SetText(tslInc, this, SysPara.Company.Inc);
                    if (!string.IsNullOrWhiteSpace(SysPara.Company.Tel))
                        UIHelper.SetText(tslTel, this, "电话：" + SysPara.Company.Tel);

                }
                // In OEM mode, a PNG in the application folder named after the company product
                // name replaces whichever logo the trade branch chose, if the file exists.
                if (SysPara.Oem)
                {
                    string ImgPath = Path.Combine(Xml.AppPath, SysPara.Company.ProName + ".png");
                    if (File.Exists(ImgPath))
                        UIHelper.SetBackgroundImage(picLog, Image.FromFile(ImgPath));
                }


            }
            catch (Exception ex)
            {
                // Errors are only logged. The form keeps whatever branding was applied before the
                // exception.
                MILELOR.Utility.Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }
        private void InitializeData()
        {
            // The four weight-panel columns share equally the width left after the status panel.
            // Example: a 1000-wide panel with a 200-wide status panel gives each column (1000 -
            // 200) / 4 = 200.
            int w = (this.ucpnlWegiht.Width - this.ucpnlWegiht.pnlStatus.Width) / 4;
            UIHelper.SetWidth(this.ucpnlWegiht.pnlItemWeight, w);
            UIHelper.SetWidth(this.ucpnlWegiht.pnlItemPrice, w);
            UIHelper.SetWidth(this.ucpnlWegiht.pnlItemAmt, w);
            UIHelper.SetWidth(this.ucpnlWegiht.pnlItemName, w);

            // Extra compaction applies only when the primary screen is exactly 800 pixels wide.
            if (Screen.PrimaryScreen.Bounds.Width == 800)
            {
                UIHelper.SetWidth(pnlLeftSubMeun, 80);
                UIHelper.SetWidth(panel3, 200);
                UIHelper.SetWidth(pnlTool, pnlTool.Width - 40);
                int intv = 0;
                // Each Bntex button is shortened by 5 and moved up by a running offset that grows
                // by 9. The first button moves 0, the second 9, the third 18, and so on, which
                // closes the gaps that the shorter heights open.
                foreach (Control ctr in pnlTool.Controls)
                {
                    if (ctr is Bntex)
                    {
                        UIHelper.SetWidth(ctr, ctr.Width - 10);
                        UIHelper.SetHeight(ctr, ctr.Height - 5);
                        UIHelper.SetLocation(ctr, 2, ctr.Location.Y - intv);
                        intv = intv + 9;
                    }

                }
                // Re-anchors the pay button 53 from the bottom of the toolbar, which is already
                // narrower by now.
                UIHelper.SetLocation(bntPay, 2, pnlTool.Height - 53);


                int w1 = 0, h = 0;


                w1 = txtBarcode.Width - 30;
                UIHelper.SetWidth(txtBarcode, w1);

                h = panelLine1.Height - 10;
                UIHelper.SetHeight(panelLine1, h);
                h = panelLine3.Height - 40;
                UIHelper.SetHeight(panelLine3, h);

                UIHelper.SetFont(lblSheetNo, new Font("黑体", 11));
                UIHelper.SetControlVisible(lblMianSheetno, true, false);
                UIHelper.SetLocation(lblMianSheetno, 3, lblMianSheetno.Location.Y + 5);
                Font font = new Font("微软雅黑", 8);
                UIHelper.SetFont(lblMianSheetno, font);

                w1 = pnlSaleDetail.Width - 70;
                UIHelper.SetWidth(pnlSaleDetail, w1);


                UIHelper.SetFont(lblOperId, font);
                UIHelper.SetFont(lblOperIdtitle, font);
                UIHelper.SetFont(lblVipName, font);
                UIHelper.SetFont(lblVipNameTitle, font);
                UIHelper.SetFont(lblVipNo, font);
                UIHelper.SetFont(lblVipNotitle, font);
                UIHelper.SetFont(lblSaleMantitle, font);
                UIHelper.SetFont(lblSaleMan, font);

                UIHelper.SetLocation(lblOperId, lblOperId.Location.X - 15, lblOperId.Location.Y);
                UIHelper.SetLocation(lblSaleMantitle, lblSaleMantitle.Location.X - 30, lblSaleMantitle.Location.Y);
                UIHelper.SetLocation(lblSaleMan, lblSaleMan.Location.X - 40, lblSaleMan.Location.Y);
                UIHelper.SetLocation(lblVipNo, lblVipNo.Location.X - 20, lblVipNo.Location.Y);
                UIHelper.SetLocation(lblVipNameTitle, lblVipNameTitle.Location.X - 50, lblVipNameTitle.Location.Y);
                UIHelper.SetLocation(lblVipName, lblVipName.Location.X - 60, lblVipName.Location.Y);
                UIHelper.SetLocation(label12, label12.Location.X - 30, label12.Location.Y);
                UIHelper.SetLocation(lblSoftId, lblSoftId.Location.X - 30, lblSoftId.Location.Y);
                UIHelper.SetLocation(label17, label17.Location.X - 50, label17.Location.Y);
                UIHelper.SetLocation(lblNetTitle, lblNetTitle.Location.X - 100, lblNetTitle.Location.Y);
                UIHelper.SetLocation(lblUpdata, lblUpdata.Location.X - 50, lblUpdata.Location.Y);
                UIHelper.SetLocation(lblNet, lblNet.Location.X - 100, lblNet.Location.Y);
            }
            // The product grid and the AI item grid split the list panel height equally after a
            // 40-pixel reserve. Example: 640 high gives (640 - 40) / 2 = 300 each.
            int h1 = this.pnlItemLst.Height - 40;
            UIHelper.SetHeight(pnlItemDetail, h1 / 2);
            UIHelper.SetHeight(pnlAIItemDetail, h1 / 2);



            var ZoreCodeCanSell = BizSystem.GetValue(SysIds.CanSellNoCodeItem);
            // The no-code item button shows only when the system value is exactly "1".
            UIHelper.SetControlVisible(btnZoreCodeItem, ZoreCodeCanSell == "1", false);

            string type = string.Empty;

            // Handlers are added with += to instance events and to static delegates on
            // StaticDelegateOld and StaticDelegate. Calling this method again adds them again, and
            // the static delegates keep referring to this form.
            itemCls.ItemClsChange += itemCls_ItemClsChange;
            itemCls.ItemSubClsChange += itemSubCls_ItemClsChange;
            itemCls.ItemClsPageSize += itemCls_ItemClsPageSize;
            itemCls.ItemSubClsPageSize += itemCls_ItemSubClsPageSize;
            itemInfo.ItemInfoChange += ItemInfo_ClickItemChange;
            itemInfo.EnterChange += itemInfo_EnterChange;
            StaticDelegateOld._onClickItem += itemInfo_EnterChange;
            StaticDelegateOld._itemInfo_ClickItem += ItemInfo_ClickItemChange;

            StaticDelegate.ResetSale += ResetSale;

            itemInfo.NextPage += itemInfo_NextPage;
            itemInfo.PrePage += itemInfo_PrePage;

            bizItemInfo.AINextPage += AIitemInfo_NextPage;
            bizItemInfo.AIPrePage += AIitemInfo_PrePage;

            //初始化商品类别
            itemCls.BindItemCls(penItemCls, new bi_clsparam() { parentNo = "0", pageIndex = 1 });
            LoadItemCls();

            UIHelper.SetEnabled(tmrNow, this, false);


            tmrNow.Start();

            // ResetSale(0) runs after the event wiring, so the form begins with the sale state
            // reset.
            ResetSale(0);

            //校验数量为1
            UIHelper.SetControlVisible(pnlJS, SysPara.Instance.setupOpSet.IsSetNumFor1, false);

            // The software name label combines system parameter 1009 with the current branch name
            // in brackets.
            UIHelper.SetText(lblSoftName, BizSysParam.GetValue(1009.ToStringEx()) + " [" + BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "]");
            UIHelper.SetText(lblNet, SysPara.Net ? "联网" : "断网");
            UIHelper.SetText(lblJh, this, $"机号：{SysPara.Jh}");

            SetShutControl();
        }


    }
}
