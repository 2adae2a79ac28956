/*
 * Drives the sale screen's scale-based product recognition and some of its layout and branding
 * setup. Weight readings enter through ChangeWeight, which shows the AI panel and calls AI up to
 * four times per placement. AI asks the native recognizer, or uses a canned JSON result in test
 * mode, then binds the matches, shows the first one's price and name, and can speak them. iniAi
 * must run first: it sets the SysPara flags that the other methods check, and it may trigger a
 * full item import behind a wait dialog. Several members share form state: AIItem, ainum, isZore,
 * isclear and scanBarcode.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// FrmMain.cs 
    /// </summary>
    public partial class FrmMain : FrmBase
    {
        #region 秤事件处理，显示商品信息
        /// <summary>
        /// 称重事件 显示重量 数量 总额
        /// </summary>
        /// <param name="weight"></param>
        public void ChangeWeight(decimal weight)
        {
            // The exit flag is checked first so that readings arriving while the application shuts
            // down touch no controls.
            Log.WriteDebug("AppExit:" + SysPara.AppExit.ToString());
            if (SysPara.AppExit) //是否退出
                return;

            // The setting is a gram count with a "g" suffix, for example "4g" becomes 4 and then
            // 0.004, which is compared with the incoming weight; any other suffix would make
            // decimal.Parse throw.
            string MinWeight = SysPara.Instance.SelScaleShow.MinAIWeight;//最小识别重量
            if (string.IsNullOrEmpty(MinWeight)) MinWeight = "4g";
            decimal weightL = decimal.Parse(MinWeight.Replace("g", "")); //识别重量上限

            decimal minW = weightL / 1000;
            // Readings at or below the threshold count as an empty scale, so for "4g" a reading of
            // 0.003 is treated as nothing on the tray.
            if (weight <= minW)//称上没有商品  重置
            {
                // The reset happens only on the second consecutive empty reading: after an item is
                // removed, the first low reading just raises isZore from 0 to 1, and the next one
                // clears the recognition.
                if (isZore > 0)
                {
                    ainum = 0;
                    Log.WriteDebug("重量为0,重新识别" + weight.ToString());
                    // isclear makes the clearing run once per empty period rather than on every
                    // low reading; it is set back to false as soon as weight returns.
                    if (!isclear)
                    {
                        ClearAIItem();
                        ClearAI();
                        isclear = true;
                    }
                }


                isZore++;


            }
            else
            {
                isclear = false;
                // Any weight closes the pinyin search panel and disables its button, so the AI
                // panel is the only search surface while goods are on the scale.
                UIHelper.SetControlVisible(pnlPYM, false, false);
                UIHelper.SetControlVisible(keyboardPYM1, false, false);
                UIHelper.SetText(keyboardPYM1.textBox1, "");


                UIHelper.SetControlEnable(btnPYM, false, false);

                // Once a recognition has filled AIItem, further readings for the same placement
                // stop here, before isZore is reset.
                if (AIItem.Count > 0) return;

                isZore = 0;

                // ainum limits retries: identification runs while ainum is 0 to 3, so at most four
                // attempts are made per placement when nothing is matched.
                if (ainum > 3) return;

                // The panels are switched only on the first attempt of a placement, so the retries
                // do not repaint the layout.
                if (ainum == 0)
                {
                    UIHelper.SetControlVisible(pnlItemDetail, false, false);
                    UIHelper.SetControlVisible(panelLine4, false, false);

                    UIHelper.SetControlVisible(panelAI, true, false);
                    AIKeyBoard.Txt = "";
                    UIHelper.SetControlVisible(AIKeyBoard, true, false);
                    UIHelper.SetControlVisible(pnlAIItemDetail, true, false);
                    UIHelper.SetUpdate(panelAI);
                }
                AI();

                ainum++;

            }
        }
        /// <summary>
        /// AI测试数据
        /// </summary>
        private void TestAI()
        {
            // Test mode is enabled only when a real AI type is configured and a devaitest.json
            // file sits in the application path; the file's text then replaces the recognizer's
            // output in AI. Any error leaves test mode off.
            try
            {
                string AIType = SysPara.Instance.SelScaleShow.AIType;
                if (Utils.ToStringEx(AIType, true) != "0、无" && Utils.ToStringEx(AIType, true) != "")
                {
                    string AppPath = Path.Combine(Xml.AppPath, "devaitest.json");
                    if (File.Exists(AppPath))
                    {
                        SysPara.TestAIGood = File.ReadAllText(AppPath);
                        SysPara.IsTestAI = true;
                    }


                }
            }
            catch { }
        }
        /// <summary>
        /// ai 初始化
        /// </summary>
        private void iniAi()
        {
            // In test mode the native recognizer is never initialised, so IsAIInit stays unset and
            // ReAI_Click does nothing.
            TestAI();
            if (SysPara.IsTestAI) return;
            //先控制AI版本，再控制之前的
            string AIType = SysPara.Instance.SelScaleShow.AIType;
            if (string.IsNullOrEmpty(AIType)) return;
            // A type without the '、' separator leaves IsOpenAI unchanged. "0、无" turns AI off, and
            // any other value turns it on, with the text before the separator used as the
            // application id.
            if (AIType.IndexOf('、') == -1) return;
            if (AIType == "0、无")
            {
                SysPara.IsOpenAI = false;
                return;
            }
            SysPara.IsOpenAI = true;
            string aiType = AIType.Split('、')[0];
            StringBuilder appId = new StringBuilder();
            appId.Append(aiType);
            StringBuilder apptoken = new StringBuilder();
            apptoken.Append(SysPara.softid);

            StringBuilder storeID = new StringBuilder();
            storeID.Append(SysPara.BranchNo);

            StringBuilder xi_id = new StringBuilder();
            // The station number is left-padded to four digits, for example "7" becomes "0007".
            xi_id.Append(SysPara.Jh.PadLeft(4, '0'));


            StringBuilder operatorID = new StringBuilder();
            operatorID.Append(SysPara.operId);

            StringBuilder skinTheme = new StringBuilder();
            skinTheme.Append("skyblue");
            // The capacity of 1024 gives the native call room to write its error text, which is
            // shown to the user when initialisation fails.
            StringBuilder error = new StringBuilder(1024);
            Log.WriteDebug("主窗口初始化AI");
            int initResult = BWGoodsAICore.gai_init(appId, apptoken, storeID, xi_id, operatorID, skinTheme, error);
            Log.WriteDebug("AI初始化返回值：" + initResult.ToString());
            // Only a return value of 1 counts as success. That is stored in IsAIInit and checked
            // later by ReAI_Click; any other value stores 0.
            if (initResult == 1)
            {
                SysPara.IsAIInit = initResult;
                Log.WriteDebug("初始化AI成功" + SysPara.IsAIInit.ToString());
                QueryAIModel();
            }
            else
            {
                SysPara.IsAIInit = 0;
                Log.WriteDebug("初始化AI失败" + SysPara.IsAIInit.ToString());
                MessageBoxEx.Show(this, error.ToString(), "", false);
            }
        }

        /// <summary>
        /// Asks the initialised recognizer for its import mode and runs the full item import only
        /// for mode 1; any exception is logged and startup continues without importing.
        /// </summary>
        private void QueryAIModel()
        {
            try
            {
                int import_Mode = BWGoodsAICore.gai_item_import_mode();
                Log.WriteDebug("获取导入模式：" + import_Mode.ToString());
                if (import_Mode == 1)//1表示21版本开始的全量导入  
                {
                    LoadAIItem();
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug("获取导入模式异常" + ex.Message);
            }
        }

        /// <summary>
        /// 21 - 带工匠开始的三证合一 - 导入商品信息 
        /// </summary>
        private void LoadAIItem()
        {
            try
            {
                // The wait form is created before the worker starts, so the finally block in the
                // task always has a form to close.
                frmwait = new FrmWait("正在导入AI商品，请稍后。。。");
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // The native import only runs when the weighed-item list was obtained. It
                        // reads weighItemList.txt from the process's current working directory,
                        // which is not necessarily Xml.AppPath.
                        bool result = bizItemInfo.GetWeighItemList();
                        if (result)
                        {
                            StringBuilder formResult = new StringBuilder(1024);
                            int itemImport = 0;
                            StringBuilder itemFileName = new StringBuilder();
                            itemFileName.Append(Environment.CurrentDirectory + @"\" + "weighItemList.txt");
                            itemImport = BWGoodsAICore.gai_item_import(itemFileName, formResult);
                            Log.WriteDebug("AI导入返回：" + itemImport.ToString());
                        }
                    }
                    finally
                    {
                        // The wait form is closed whether or not the item list was obtained, and
                        // when the export or import throws.
                        frmwait.FormClose();
                    }
                });
                // ShowDialog blocks the UI thread until the worker calls FormClose, so the import
                // finishes before initialisation goes on.
                frmwait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteDebug("AI导入异常：" + ex.Message);
            }
        }

        public  void AI()
        {
            // Recognition hides the pinyin search and clears any half-read scanned barcode, so
            // keyboard input cannot mix with the AI result.
            UIHelper.SetControlVisible(pnlPYM, false, false);
            UIHelper.SetControlVisible(keyboardPYM1, false, false);
            UIHelper.SetText(keyboardPYM1.textBox1, "");


            UIHelper.SetControlEnable(btnPYM, false, false);

            scanBarcode = String.Empty;

            ClearAIItem();

            Log.WriteDebug("AI商品识别启动");
            StringBuilder formAIResult = new StringBuilder(1024);
            Log.WriteDebug("开始AI识别");
            // formAIResult receives the recognizer's JSON. In test mode the return code is ignored
            // and the canned text from TestAI is parsed instead.
            int iAIGoodsResult = BWGoodsAICore.gai_identify(formAIResult);
            if (iAIGoodsResult == 1
                || SysPara.IsTestAI == true)
            {

                ClearAIItem();

                string FormAIResultStr = formAIResult.ToString();
                if (SysPara.IsTestAI == true)
                {
                    FormAIResultStr = SysPara.TestAIGood;
                }
                Log.WriteDebug("AI识别结果：" + FormAIResultStr);

                // A null result or an empty items list is reported as a failure with no returned
                // goods, which is different from goods that were returned but not found in the
                // catalogue.
                AIIdentifyResult AIGoodResult = JsonHelp.ToObject<AIIdentifyResult>(FormAIResultStr);
                if ((AIGoodResult != null
                    && AIGoodResult.items != null
                    && AIGoodResult.items.Count > 0))
                {
                    // GetAIItem takes in the recognized entries, and BindAIItemData then fills the
                    // AI detail panel starting at page 1 and returns the items it could match
                    // locally.
                    bizItemInfo.GetAIItem(AIGoodResult.items);

                    AIindexPage = 1;
                    var ItemList = bizItemInfo.BindAIItemData(pnlAIItemDetail, AIindexPage);
                    if (ItemList.Count > 0)
                    {
                        // The first match is treated as the default choice, and its sale price and
                        // name are copied into the weight panel, where ReShowPnlWeight multiplies
                        // the price by the weight.
                        string strPrice = BizCommon.FormatPrice(ItemList.FirstOrDefault().sale_prc);
                        UIHelper.SetText(ucpnlWegiht.lblPrice, strPrice);
                        string strName = ItemList.FirstOrDefault().itemInfo.item_name;
                        UIHelper.SetText(ucpnlWegiht.lblName, strName);
                        // Filling AIItem is what makes ChangeWeight stop re-identifying for this
                        // placement.
                        AIItem.AddRange(ItemList);

                        string AIIdentifySussModel =
                            Utils.ToStringEx(
                                SysPara.Instance.SelScaleShow.AIIdentifySussModel,
                                true
                            );
                        // Speech needs all four of these: a success template, voice enabled, a
                        // system voice set and the AI-item voice option on.
                        if (AIIdentifySussModel != "")//AI识别成功语音模板
                        {
                            if (SysPara.Instance.setupOpSet.IsOpenVoice)
                            {
                                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice)
                                    && SysPara.Instance.SelScaleShow.IsVoiceAIItem
                                    )
                                {
                                    string msg = AIIdentifySussModel;
                                    if (ItemList?.Count > 0)
                                    {
                                        // Replace removes the $itemName$ and $itemPrc$
                                        // placeholders on the first pass, so with several matches
                                        // only the first item's name and price end up in the
                                        // spoken message.
                                        foreach (UserItem item in ItemList)
                                        {
                                            msg = msg.Replace("$itemName$", item.itemInfo.item_name).Replace("$itemPrc$", Utils.ToStringAmtEx(item.itemInfo.sale_prc, 2));

                                        }
                                    }
                                    else
                                    {
                                        msg = msg.Replace("$itemName$", "").Replace("$itemPrc$", "");
                                    }

                                    DoTTSSpeak(msg);
                                }
                            }
                        }

                        // The status line lists every matched item with its price, unlike the
                        // spoken message.
                        string msg2 = $"AI识别成功，识别到的商品为：{string.Join(",", ItemList.Select(p => p.itemInfo.item_name + " 价格：" + p.itemInfo.sale_prc))}";
                        ShowAiState(msg2);
                    }
                    else
                    {
                        ShowAiState($"AI识别到的商品在软件中没有找到");
                    }
                }
                else
                {
                    Log.WriteDebug("AI识别失败,未返回识别商品" + formAIResult.ToString());
                    ShowAiState("AI识别失败,未返回识别商品");
                }
            }
            else
            {
                Log.WriteDebug("AI识别失败" + formAIResult.ToString());
                ShowAiState("AI识别失败");
            }
        }

        /// <summary>
        /// 语音播报
        /// </summary>
        /// <param name="msg"></param>
        private void DoTTSSpeak(string msg)
        {
            // Speech runs on a thread-pool task so that synthesis does not block the UI or the
            // scale event that triggered it.
            Task.Factory.StartNew(() =>
            {
                Log.WriteDebug("语音播报：" + msg);
                Log.OperLog("语音播报：" + msg);
                BWWinTTSSDK.BWTTSSpeek(msg);
            });
        }

        /// <summary>
        /// 拼音码键盘上键盘按回车搜索
        /// </summary>
        /// <param name="str"></param>
        private void TextPYM_KeyDown(string str)
        {
            // Blank input is ignored. After a search the keyboard text is cleared, and if that
            // raises TextPYM_TextChanged, the empty string makes it return without a second
            // search.
            if (Utils.ToStringEx(str, true) == "") return;
            Log.WriteDebug("AI键盘搜索" + str);
            SechItemAI(str);
            AIKeyBoard.Txt = "";
        }
        /// <summary>
        /// 拼音码键盘上键盘输入字段改变时
        /// </summary>
        /// <param name="str"></param>
        private void TextPYM_TextChanged(string str)
        {
            try
            {


                if (Utils.ToStringEx(str, true) == "") return;


                // Typing only searches when the AI keyboard's real-time option is on; otherwise
                // the search waits for Enter in TextPYM_KeyDown.
                if (!AIKeyBoard.isRealTimeQuery)
                {
                    return;
                }

                Log.WriteDebug("AI键盘搜索" + str);
                SechItemAI(str);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// 拼音码键盘内容改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextPY_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Live search needs the real-time checkbox, at least two characters and some
                // non-digit character: "ab" and "a1" search, while "a" and "123" do not.
                if (!keyboardPYM1.chkRealTimeQuery.Checked)
                {
                    return;
                }

                if (keyboardPYM1.textBox1.Text == "") return;

                if (keyboardPYM1.textBox1.Text.Length < 2) return;
                if (Regex.IsMatch(keyboardPYM1.textBox1.Text, @"^\d+$"))
                {
                    return;
                }
                Log.WriteDebug("拼音码键盘搜索" + keyboardPYM1.textBox1.Text);

                string pymitemCls = string.Empty;
                // With the category-only option, the search is limited to the category whose
                // button is checked, taken from its Tag; with no checked button the limit stays
                // empty.
                if (SysPara.Instance.setupOpSet.IsPYMOnlyCls)
                {
                    BtnState btnTem = GetCheckedItem();

                    if (btnTem != null)
                    {
                        pymitemCls = Utils.ToStringEx(btnTem.Tag, false);
                    }
                }

                // The stopwatch only measures the search time for the debug log.
                Stopwatch sw = new Stopwatch();
                sw.Reset();
                sw.Start();
                // The search key is flagged as a pinyin search, and every optional flag and the
                // quantity are passed as off or zero.
                SechItem(
                    new bi_itemparam() { sechkey = keyboardPYM1.textBox1.Text, PYMitemCls = pymitemCls, IsPYMSeach = true },
                    decimal.Zero, false, false, false, false, false
                );

                sw.Stop();
                Log.WriteDebug("运行时间:" + sw.Elapsed.TotalMilliseconds.ToString());
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// 搜索商品
        /// </summary>
        private void SechItemAI(string sechkey)
        {
            // Runs a keyboard search for the AI panel and shows the results in the AI detail panel
            // instead of the main item grid.
            string scalgeName = SysPara.Instance.SelScaleShow.scalgeName;

            try
            {
                string elescalageStart = BizSystem.GetValue(SysIds.elescalageStart, false);
                string elenumStart = BizSystem.GetValue(SysIds.elenumStart, false);
                string elebarCodeType = BizSystem.GetValue(SysIds.elebarCodeType, false);
                int elescalageAmt = Utils.ToIntEx(BizSystem.GetValue(SysIds.elescalageAmt, false));
                int elescalageQty = Utils.ToIntEx(BizSystem.GetValue(SysIds.elescalageQty, false));

                // Empty scale barcode settings fall back to fixed defaults.
                if (string.IsNullOrEmpty(elescalageStart))
                {
                    elescalageStart = "22";
                }
                if (string.IsNullOrEmpty(elenumStart))
                {
                    elenumStart = "25";
                }
                if (string.IsNullOrEmpty(elebarCodeType))
                {
                    elebarCodeType = "02";
                }

                // The form's shared page index and itemParam are overwritten, so the search always
                // starts again at page 1.
                indexPage = 1;
                bool reloaditem = true;
                decimal? priceRank = new decimal?(decimal.Zero);
                string upDown = string.Empty;
                string orderField = "amt";
                int scan_source = 0;
                QueryType qType = queryType;
                // The AI-search-like option forces a Like query; otherwise the form's current
                // queryType is used.
                if (SysPara.Instance.setupOpSet.IsAISearchLike) qType = QueryType.Like;
                Log.WriteDebug("AI键盘开始搜索");
                itemParam = new bi_itemparam()
                {
                    pageIndex = indexPage,
                    sechkey = sechkey,
                    queryType = qType,
                    scan_source = scan_source
                };

                var bilist = itemInfo.BindItemDataAI(pnlAIItemDetail, itemParam, reloaditem, decimal.Zero, priceRank, orderField, false, true);

                Log.WriteDebug("AI键盘搜索到商品：" + string.Join(",", bilist.Select(p => p.item_name)));

                // scanBarcode is cleared after binding, so scanner input that arrived during the
                // search is not carried into the next scan.
                scanBarcode = String.Empty;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// 选择商品
        /// </summary>
        /// <param name="sechkey"></param>
        private bi_item SechItemAIByChoiceCodeType(string sechkey)
        {
            // Looks up items by the choice code. Two or more hits open FrmSaleSelItem, and the row
            // it returns in iSelItemId indexes the list; a cancelled picker yields null. With a
            // single hit, the first entry is used.
            bi_item item = new bi_item();

            try
            {
                Log.WriteDebug("AI键盘开始搜索");
                bi_itemparam itemParam = new bi_itemparam();

                itemParam.parent_no = "0";
                itemParam.itemCls = "";
                itemParam.softid = SysPara.softid;
                itemParam.sechkey = sechkey;

                var items = bizItemInfo.GetItemByChoiceCodeType(itemParam);

                if (items != null && items.Count >= 2)
                {
                    int rowCount = 0;

                    FrmSaleSelItem frm = new FrmSaleSelItem(items);

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        rowCount = frm.iSelItemId;
                        item = items[rowCount];
                    }
                    else
                        item = null;

                    frm.Dispose();
                }
                else
                {
                    if (items != null)
                        item = items[0];
                }

                if (item == null)
                {
                    Log.WriteDebug("AI键盘搜索结束，找不到商品");
                }
                else
                {
                    Log.WriteDebug("AI键盘搜索结束，找到商品");
                }
                return item;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                return item;
            }
        }



        /// <summary>
        /// 清空AI识别原有录入记录
        /// </summary>
        private void ReAI_Click()
        {
            // Clearing learned data needs both a successful native initialisation and
            // StaticGrant.RS authorisation; a denied authorisation returns silently.
            if (SysPara.IsAIInit == 1)
            {

                try
                {
                    bool result = AuthOper.Authorized(StaticGrant.RS, "", "");

                    if (!result) return;

                    BizAI.reidentify();
                    ShowAiState("清空学习成功");
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain), ex);
                }
            }
        }
        /// <summary>
        /// AI键盘关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KeyBroadAIClose_Click(object sender, EventArgs e)
        {
        }

        private void KeyBroadPYMClose_Click(object sender, EventArgs e)
        {
            // Closing the pinyin keyboard also drops any partly collected scanned barcode.
            UIHelper.SetControlVisible(pnlPYM, false, false);

            scanBarcode = String.Empty;
        }
        #endregion
        #region 秤重量 称重量
        /// <summary>
        /// 设置是否回零
        /// </summary>
        /// <param name="state"></param>
        private void Wegiht_CState(bool state)
        {
            // Stores the scale's return-to-zero state in IsReZore for other code in the form to
            // read.
            IsReZore = state;
        }
        /// <summary>
        /// 显示称
        /// </summary>
        private void ReShowPnlWeight()
        {
            // BeginInvoke marshals the calculation to the weight panel's UI thread, because it
            // reads and writes label text and may be called from a scale thread.
            ucpnlWegiht.BeginInvoke(new ThreadStart(() =>
            {
                // The amount is price times weight, for example 12.50 × 0.400 = 5.00, shown with
                // two decimals.
                decimal weiamt = Utils.ToDecimal(ucpnlWegiht.lblPrice.Text) * Utils.ToDecimal(ucpnlWegiht.lblWeight.Text);
                string IsMoneyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                // Settings "2" and "12" pass the amount through BizPrice.GetPosdecimal before
                // display, so only the displayed amount is adjusted, not the unit price.
                if (IsMoneyRudPriceAmt == "2" || IsMoneyRudPriceAmt == "12")//等价抹零处理，当为重量小数点模式为“左右”时，只对收银金额做等价抹零，不对扫描单价进行等价抹零
                    weiamt = BizPrice.GetPosdecimal(Utils.ToDecimal(weiamt));
                UIHelper.SetText(ucpnlWegiht.lblAmt, weiamt.ToString("0.00"));
            }));
        }

        private void ClearAIItem()
        {
            // After this runs, AIItem is never null and is always empty. bizItemInfo's own AI list
            // is cleared as well, so the form and the business layer stay in step.
            if (AIItem != null)
            {
                AIItem.Clear();
                if (AIItem.Count > 0)
                {
                    AIItem = null;
                    AIItem = new List<UserItem>();
                    AIItem.Clear();
                }
            }
            else
            {
                AIItem = new List<UserItem>();
                AIItem.Clear();
            }
            bizItemInfo.ClearAIItem();
        }
        #endregion

        #region 设置界面基本信息

        /// <summary>
        /// 设置左右按钮按钮的位置
        /// </summary>
        private void SetButtonLocation()
        {
            int PanelHeight = pnlTool.Height;
            int x = btnAdd.Location.X;
            int y = btnAdd.Location.Y;
            int height = btnAdd.Height;
            int width = btnAdd.Width;
            int j = 1;//按钮间隔
            // Eleven buttons of equal height k share the panel with twelve 1-pixel gaps and a
            // 58-pixel pay button. For a 600-pixel panel, k = (600 − 12 − 58) / 11 = 48 with
            // integer division.
            int k = (PanelHeight - j * 12 - 58) / 11;
            UIHelper.SetHeight(btnAdd, k);
            UIHelper.SetHeight(btnSub, k);
            UIHelper.SetHeight(bntQty, k);
            UIHelper.SetHeight(btnDel, k);
            UIHelper.SetHeight(btnDiscount, k);
            UIHelper.SetHeight(btnChange, k);
            UIHelper.SetHeight(btnSaveSale, k);
            UIHelper.SetHeight(btnVip, k);
            UIHelper.SetHeight(btnGive, k);
            UIHelper.SetHeight(btnMore, k);
            UIHelper.SetHeight(btnToken, k);
            UIHelper.SetHeight(bntPay, 58);

            // Button number n in the column is placed at y = n gaps plus (n − 1) button heights.
            // btnToken takes the tenth slot and btnMore the eleventh, which differs from the order
            // of the height calls.
            UIHelper.SetLocation(btnAdd, 2, j);
            UIHelper.SetLocation(btnSub, 2, j * 2 + k);
            UIHelper.SetLocation(bntQty, 2, j * 3 + k * 2);
            UIHelper.SetLocation(btnDel, 2, j * 4 + k * 3);
            UIHelper.SetLocation(btnDiscount, 2, j * 5 + k * 4);
            UIHelper.SetLocation(btnChange, 2, j * 6 + k * 5);
            UIHelper.SetLocation(btnSaveSale, 2, j * 7 + k * 6);
            UIHelper.SetLocation(btnVip, 2, j * 8 + k * 7);
            UIHelper.SetLocation(btnGive, 2, j * 9 + k * 8);
            UIHelper.SetLocation(btnToken, 2, j * 10 + k * 9);
            UIHelper.SetLocation(btnMore, 2, j * 11 + k * 10);
            // The pay button is anchored 59 pixels above the panel bottom, so any remainder from
            // the integer division ends up as space above it.
            UIHelper.SetLocation(bntPay, 2, PanelHeight - 59);
        }

        /// <summary>
        /// 设置界面背景图
        /// </summary>
        private void ShowBackImage()
        {
            // Each trade gets its own title bar image and window caption. Trades not listed keep
            // the existing caption and get the default image.
            if (SysPara.Trade == PosTrade.AllInOne)
            {
                pnlTitle.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.mainTopCloth;
                this.Text = "威云POS服装-触屏版";
            }
            else if (SysPara.Trade == PosTrade.Agriculture)
            {
                pnlTitle.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.maintopAg;
                this.Text = "威云POS农资-触屏版";
                // The agriculture trade allows barcode input of up to 150 characters.
                txtBarcode.MaxLength = 150;
            }
            else if (SysPara.Trade == PosTrade.Cloud)
            {
                this.Text = "智慧云-触屏版";
                pnlTitle.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.mainTop;
            }
            else if (SysPara.Trade == PosTrade.dBaby)
            {
                this.Text = "店宝贝-触屏版";
                pnlTitle.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.mainTop;
            }
            else
            {
                pnlTitle.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.mainTop;
            }
        }

        /// <summary>
        /// 显示公司信息
        /// </summary>
        private void LoadCompanyInfo()
        {
            try
            {
                // Each trade picks its own logo and window icon. The Cloud and dBaby trades also
                // blank the message and phone labels and hide the company label.
                if (SysPara.Trade == PosTrade.Hospital)
                {
                    picLog.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.head3;
                    this.Icon = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.LogoLS;
                }
                else if (SysPara.Trade == PosTrade.AllInOne)
                {
                    picLog.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.clothlog;
                    this.Icon = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.logoFZ;
                }
                else if (SysPara.Trade == PosTrade.Agriculture)
                {
                    picLog.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.farmlognew;
                    this.Icon = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.LogoNZ;
                }
                else if (SysPara.Trade == PosTrade.Cloud)
                {
                    picLog.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.zhysale;
                    this.Icon = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.zhylogo;
                    UIHelper.SetText(lblMsg, this, "");
                    UIHelper.SetControlVisible(tslInc, this, false, false);
                    UIHelper.SetText(tslTel, this, "");
                }
                else if (SysPara.Trade == PosTrade.dBaby)
                {
                    picLog.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.dBabysale;
                    this.Icon = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.dBaby;
                    UIHelper.SetText(lblMsg, this, "");
                    UIHelper.SetControlVisible(tslInc, this, false, false);
                    UIHelper.SetText(tslTel, this, "");
                }
                else
                {
                    UIHelper.SetControlVisible(tslInc, this, true, false);
                    // The product name is appended to whatever lblMsg already shows, so running
                    // this twice would repeat it.
                    string proinfo = lblMsg.Text + SysPara.Company.ProName;
                    UIHelper.SetText(lblMsg, this, proinfo);
                    UIHelper.SetText(tslInc, this, SysPara.Company.Inc);

                    // The phone label is only filled when a telephone number is configured.
                    if (!string.IsNullOrWhiteSpace(SysPara.Company.Tel))
                        UIHelper.SetText(tslTel, this, "电话：" + SysPara.Company.Tel);
                }

                // In OEM mode a PNG named after the product in the application path overrides the
                // trade logo chosen above; if the file is missing, that logo stays.
                if (SysPara.Oem == true)
                {
                    string logoPath = Path.Combine(Xml.AppPath, SysPara.Company.ProName + ".png");
                    if (File.Exists(logoPath))
                        picLog.BackgroundImage = Image.FromFile(logoPath);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }
        #endregion

        #region NFC融合刷卡支付

        /// <summary>
        /// 通知刷卡结果
        /// udisplay 屏给收银机的 NFC消息通知
        /// </summary>
        /// <param name="code">0成功 其他失败</param>
        /// <param name="sub_code">消息结果</param>
        /// <param name="subMsg">是否成功</param>
        /// <param name="result">消息结果</param>
        private void NFC_OnServiceFinished(int code, string sub_code, string subMsg, string result)
        {
        }
        #endregion
    }
}
