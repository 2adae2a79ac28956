// The members of the weighing edition's sale screen FrmMain that its other parts call and no 055
// file holds, each from the copy of the same screen that holds it (the retail edition's FrmMain in
// 064, its older parts in 003), on this edition's fields and controls.
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.Promotion;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.BrileNor;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.DBUtility;
using MILELOR.Pay;
using MILELOR.Pay.Model;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Media;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// The page of the AI result panel (pnlAIItemDetail) shown.
        /// </summary>
        private int AIindexPage = 1;

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hwnd);

        /// <summary>
        /// Lock of the held and ordered sheet counts (064 FrmMain.StaticFields).
        /// </summary>
        private static object obj = new object();

        /// <summary>
        /// The pack (special package) masters and details (064 FrmMain's fields).
        /// </summary>
        private BizSpecPackMaster bizSpecPackMaster = new BizSpecPackMaster();
        private BizSpecPackDetail bizPackDetail = new BizSpecPackDetail();

        /// <summary>
        /// The more-functions screen switches the network state through this (as FrmMain2).
        /// </summary>
        private bool Manualnet()
        {
            return NetControl();
        }

        /// <summary>
        /// 碰一碰的操作类 (064 FrmMain.SaleLines): created on first use, bound to the barcode box's window.
        /// </summary>
        private NFCPay nfcPay
        {
            get
            {
                if (aNfcPay == null)
                {
                    aNfcPay = new NFCPay(txtBarcode.Handle);
                }
                return aNfcPay;
            }
        }

        /// <summary>
        /// 选中的商品大类按钮 (064's GetCheckedItem): null when none is checked.
        /// </summary>
        private BtnState GetCheckedItemCls()
        {
            return this.penItemCls.Controls.OfType<BtnState>().FirstOrDefault(x => x.Checked);
        }

        /// <summary>
        /// 选中的商品大类编码 (the Tag of GetCheckedItemCls), empty when none is checked.
        /// </summary>
        private string GetCheckedItemClsTag()
        {
            BtnState state = GetCheckedItemCls();
            return state == null ? string.Empty : state.Tag.ToStringEx();
        }

// from 064 FrmMain.Event.cs
        private void ClearAIItem()
        {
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
            // The list kept by bizItemInfo is cleared together with AIItem, so the two stay in
            // step. AIItem is never left null.
            bizItemInfo.ClearAIItem();
        }

// from 064 FrmMain.Event.cs
        /// <summary>
        /// AI测试数据
        /// </summary>
        private void TestAI()
        {
            // Test mode only applies when an AI type other than "0、无" is configured and
            // devaitest.json exists in the app folder. Any failure leaves test mode off.
            try
            {
                string AIType = SysPara.Instance.SelScaleShow.AIType;
                if (Utils.ToStringEx(AIType, true) != "0、无" && Utils.ToStringEx(AIType, true) != "")
                {
                    string AppPath = Path.Combine(Xml.AppPath, "devaitest.json");
                    if (File.Exists(AppPath))
                    {
                        // The file content is used later as the recognition result in place of the
                        // native identify output.
                        SysPara.TestAIGood = File.ReadAllText(AppPath);
                        SysPara.IsTestAI = true;
                    }


                }
            }
            catch { }
        }

// from 064 FrmMain.Event.cs
        private void QueryAIModel()
        {
            try
            {
                int import_Mode = BWGoodsAICore.gai_item_import_mode();
                Log.WriteDebug("获取导入模式：" + import_Mode.ToString());
                // Full item import only happens for mode 1. Other modes skip loading items.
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

// from 064 FrmMain.Event.cs
        /// <summary>
        /// 21 - 带工匠开始的三证合一 - 导入商品信息 
        /// </summary>
        private void LoadAIItem()
        {
            try
            {
                frmwait = new FrmWait("正在导入AI商品，请稍后。。。");
                // The item list is fetched and imported on a worker thread while the wait form
                // runs modally. FormClose from the task ends ShowDialog.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        bool result = bizItemInfo.GetWeighItemList();
                        if (result)
                        {
                            StringBuilder formResult = new StringBuilder(1024);
                            int itemImport = 0;
                            StringBuilder itemFileName = new StringBuilder();
                            // The import reads weighItemList.txt from the current directory. The list
                            // is only imported when GetWeighItemList reports success.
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
                frmwait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteDebug("AI导入异常：" + ex.Message);
            }
        }
// from 064 FrmMain.Event.cs
        /// <summary>
        /// Runs one recognition attempt and fills pnlAIItemDetail with matching items. It also
        /// shows the first match's price and name, and can announce the result by voice.
        /// </summary>
        public  void AI()
        {
            UIHelper.SetControlVisible(pnlPYM, false, false);
            UIHelper.SetControlVisible(keyboardPYM1, false, false);
            UIHelper.SetText(keyboardPYM1.textBox1, "");


            UIHelper.SetControlEnable(btnPYM, false, false);

            scanBarcode = String.Empty;

            // The previous result is cleared before identifying, so a failed attempt leaves no
            // stale items.
            ClearAIItem();

            Log.WriteDebug("AI商品识别启动");
            StringBuilder formAIResult = new StringBuilder(1024);
            Log.WriteDebug("开始AI识别");
            int iAIGoodsResult = BWGoodsAICore.gai_identify(formAIResult);
            // In test mode the result is taken from the test file even when the native identify
            // call fails.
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

                AIIdentifyResult AIGoodResult = JsonHelp.ToObject<AIIdentifyResult>(FormAIResultStr);
                if ((AIGoodResult != null
                    && AIGoodResult.items != null
                    && AIGoodResult.items.Count > 0))
                {
                    bizItemInfo.GetAIItem(AIGoodResult.items);

                    // A new result always starts on the first page.
                    AIindexPage = 1;
                    var ItemList = bizItemInfo.BindAIItemData(pnlAIItemDetail, AIindexPage);
                    if (ItemList.Count > 0)
                    {
                        string strPrice = BizCommon.FormatPrice(ItemList.FirstOrDefault().sale_prc);
                        UIHelper.SetText(ucpnlWegiht.lblPrice, strPrice);
                        string strName = ItemList.FirstOrDefault().itemInfo.item_name;
                        UIHelper.SetText(ucpnlWegiht.lblName, strName);
                        // A non-empty AIItem makes ChangeWeight skip further recognition for this
                        // load.
                        AIItem.AddRange(ItemList);

                        string AIIdentifySussModel =
                            Utils.ToStringEx(
                                SysPara.Instance.SelScaleShow.AIIdentifySussModel,
                                true
                            );
                        // Voice output needs a template, voice enabled, a configured system voice
                        // and AI item announcing on. All four must hold.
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
                                        // Each replace removes its placeholders, so only the first
                                        // item's name and price end up in the message. Later
                                        // iterations find nothing to replace.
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

// from 064 FrmMain.Event.cs
        /// <summary>
        /// 语音播报
        /// </summary>
        /// <param name="msg"></param>
        private void DoTTSSpeak(string msg)
        {
            // Speech runs on a background task so the UI thread is not held while speaking.
            Task.Factory.StartNew(() =>
            {
                Log.WriteDebug("语音播报：" + msg);
                Log.OperLog("语音播报：" + msg);
                BWWinTTSSDK.BWTTSSpeek(msg);
            });
        }

// from 064 FrmMain.Event.cs
        private void KeyBroadPYMClose_Click(object sender, EventArgs e)
        {
            UIHelper.SetControlVisible(pnlPYM, false, false);

            scanBarcode = String.Empty;
        }

// from 064 FrmMain.Event.cs
        /// <summary>
        /// 显示称
        /// </summary>
        private void ReShowPnlWeight()
        {
            // BeginInvoke posts the update to the UI thread, so this method may be called from the
            // scale's thread.
            ucpnlWegiht.BeginInvoke(new ThreadStart(() =>
            {
                // The amount is unit price times weight. For example, 12.50 × 0.400 gives 5.00.
                decimal weiamt = Utils.ToDecimal(ucpnlWegiht.lblPrice.Text) * Utils.ToDecimal(ucpnlWegiht.lblWeight.Text);
                string IsMoneyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                // Rounding modes "2" and "12" apply rounding to the computed amount only, not to
                // the unit price.
                if (IsMoneyRudPriceAmt == "2" || IsMoneyRudPriceAmt == "12")//等价抹零处理，当为重量小数点模式为“左右”时，只对收银金额做等价抹零，不对扫描单价进行等价抹零
                    weiamt = BizPrice.GetPosdecimal(Utils.ToDecimal(weiamt));
                UIHelper.SetText(ucpnlWegiht.lblAmt, weiamt.ToString("0.00"));
            }));
        }

// from 064 FrmMain.Event.cs
        /// <summary>
        /// 识别键盘上按回车搜索 (064's TextPYM_KeyDown on this screen's AI keyboard, whose text box
        /// raises KeyDown): blank input is ignored and the keyboard text is cleared after the search.
        /// </summary>
        private void TextPYM_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            string str = keyBoardCommonNew1.textBox1.Text;
            if (Utils.ToStringEx(str, true) == "") return;
            Log.WriteDebug("AI键盘搜索" + str);
            SechItemAI(str);
            keyBoardCommonNew1.textBox1.Text = "";
        }

// from 064 FrmMain.Event.cs
        /// <summary>
        /// 拼音码键盘内容改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextPY_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!keyboardPYM1.chkRealTimeQuery.Checked)
                {
                    return;
                }

                if (keyboardPYM1.textBox1.Text == "") return;

                // A real-time pinyin search needs at least two characters. Input made only of
                // digits is not searched here.
                if (keyboardPYM1.textBox1.Text.Length < 2) return;
                if (Regex.IsMatch(keyboardPYM1.textBox1.Text, @"^\d+$"))
                {
                    return;
                }
                Log.WriteDebug("拼音码键盘搜索" + keyboardPYM1.textBox1.Text);

                string pymitemCls = string.Empty;
                // When pinyin search is limited to the current category, the tag of the checked
                // category button filters the search. With no button checked, all categories are
                // searched.
                if (SysPara.Instance.setupOpSet.IsPYMOnlyCls)
                {
                    BtnState btnTem = GetCheckedItemCls();

                    if (btnTem != null)
                    {
                        pymitemCls = Utils.ToStringEx(btnTem.Tag, false);
                    }
                }

                Stopwatch sw = new Stopwatch();
                sw.Reset();
                sw.Start();
                SechItem(new bi_itemparam() { sechkey = keyboardPYM1.textBox1.Text, PYMitemCls = pymitemCls, IsPYMSeach = true }, decimal.Zero, false);

                sw.Stop();
                Log.WriteDebug("运行时间:" + sw.Elapsed.TotalMilliseconds.ToString());
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

// from 064 FrmMain.Event.cs
        /// <summary>
        /// ai 初始化
        /// </summary>
        private void iniAi()
        {
            TestAI();
            // In test mode the native AI library is never initialised, and IsOpenAI and IsAIInit
            // are left untouched.
            if (SysPara.IsTestAI) return;
            //先控制AI版本，再控制之前的
            string AIType = SysPara.Instance.SelScaleShow.AIType;
            if (string.IsNullOrEmpty(AIType)) return;
            // The AI type has the form "<id>、<name>". A value without the separator returns
            // without changing IsOpenAI.
            if (AIType.IndexOf('、') == -1) return;
            if (AIType == "0、无")
            {
                SysPara.IsOpenAI = false;
                return;
            }
            SysPara.IsOpenAI = true;
            // The part before the separator is passed to gai_init as the app id.
            string aiType = AIType.Split('、')[0];
            StringBuilder appId = new StringBuilder();
            appId.Append(aiType);
            StringBuilder apptoken = new StringBuilder();
            apptoken.Append(SysPara.softid);

            StringBuilder storeID = new StringBuilder();
            storeID.Append(SysPara.BranchNo);

            StringBuilder xi_id = new StringBuilder();
            // The terminal number is left-padded to four digits. For example, "7" becomes "0007".
            xi_id.Append(SysPara.Jh.PadLeft(4, '0'));


            StringBuilder operatorID = new StringBuilder();
            operatorID.Append(SysPara.operId);

            StringBuilder skinTheme = new StringBuilder();
            skinTheme.Append("skyblue");
            // The native call writes its error text into this buffer, so it needs capacity up
            // front.
            StringBuilder error = new StringBuilder(1024);
            Log.WriteDebug("主窗口初始化AI");
            int initResult = BWGoodsAICore.gai_init(appId, apptoken, storeID, xi_id, operatorID, skinTheme, error);
            Log.WriteDebug("AI初始化返回值：" + initResult.ToString());
            // Only a return of 1 counts as success. Any other value sets IsAIInit to 0, which
            // keeps ReAI_Click inactive.
            if (initResult == 1)
            {
                SysPara.IsAIInit = initResult;
                Log.WriteDebug("初始化AI成功" + SysPara.IsAIInit.ToString());
                // The item import mode is only queried after a successful init.
                QueryAIModel();
            }
            else
            {
                SysPara.IsAIInit = 0;
                Log.WriteDebug("初始化AI失败" + SysPara.IsAIInit.ToString());
                MessageBoxEx.Show(this, error.ToString(), "", false);
            }
        }

// from 064 FrmMain.Startup.cs
        /// <summary>
        /// "+号按键加一 
        /// </summary>
        private void AddSaleItemQty(object sender, KeyEventArgs e)
        {
            // Same rule as for "-": with any text before the "+" the key is left as input instead
            // of adding one to the quantity.
            var bhm = txtBarcode.Text.Trim().Split(new char[] { '+' });
            if (string.IsNullOrWhiteSpace(bhm[0]))
            {
                btnAdd_Click(sender, e);
            }
        }





// from 064 FrmMain.InitializeData.cs
        /// <summary>
        /// 功能菜单(左侧场景模式)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemCls_ItemClsChange(object sender, EventArgs e)
        {
            // Choosing a new top-level category resets sub-category paging to the first page.
            // Sender must be a BtnState, or the cast throws.
            this.clsSubIndex = 1;

            this.GetItemSubClsInfo(new bi_clsparam
            {
                pageIndex = 1,
                parentNo = Utils.ToStringEx(((BtnState)sender).Tag)
            });
        }



// from 064 FrmMain.SameItemLines.cs
        public decimal GetMSQty(UserItem uItem)
        {
            decimal totQty = FrmCommon.GetMSQty(uItem);
            return totQty;
        }

// from 064 FrmMain.SameItemLines.cs
        public decimal GetMoreQty(UserItem uItem)
        {
            decimal totQty = FrmCommon.GetMoreQty(uItem);
            return totQty;
        }

// from 064 FrmMain.SaleLines.cs
        /// <summary>
        /// 发送金额到碰一碰设备 (this screen drives the main-window tap-to-pay only; it holds no
        /// separate tap-to-pay device)
        /// </summary>
        /// <param name="aTotalAmt">碰一碰销售金额</param>
        private void SetNfcAmt(decimal aTotalAmt, bool isAsync = true)
        {
            List<string> listStr = new List<string>();
            listStr.Add("发送碰一碰设备的ConcurrentStack");
            try
            {
                // Mode 0 sends through the main-window tap-to-pay, and only when it is enabled
                // with "1". Mode 1 uses the separate tap-to-pay.
                if (SysPara.IsApplyAloneNFC == 0)//主窗口威支付碰一碰
                {
                    if (nfcPay.isEnabled == "" || nfcPay.isEnabled != "1") return;//开启碰一碰：1关闭0

                    listStr.Add("威支付的碰一碰");
                    Log.OperLog($"时间:{DateTime.Now},发碰一碰(主窗口)");
                    // While isClearNfc is set, 0 is sent and no sale detail is attached.
                    decimal dNfcAmt = isClearNfc ? decimal.Zero : aTotalAmt;//清理碰一碰
                    Log.Debug($"SetNfcAmt total:{aTotalAmt} nfcAmt:{dNfcAmt} 打折:{isClearNfc}");
                    try
                    {
                        if (isAsync)
                        {
                            // By default the send runs on a worker task, so the UI thread does not
                            // wait on the device. Exceptions inside that task are not caught by
                            // the surrounding catch.
                            Task.Factory.StartNew(() =>
                            {
                                var detail = dNfcAmt == 0 ? null : GetSaleDetail("");
                                nfcPay.SetAmt(dNfcAmt, detail, sheetNo);
                            });
                        }
                        else
                        {
                            var detail = dNfcAmt == 0 ? null : GetSaleDetail("");
                            nfcPay.SetAmt(dNfcAmt, detail, sheetNo);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                        listStr.Add("发送碰一碰设备的ConcurrentStack失败：" + ex.Message);
                    }
                    Log.OperLog($"时间:{DateTime.Now},完成碰一碰(主窗口)");
                    listStr.Add("完成碰一碰ConcurrentStack发送");
                }
            }
            catch (Exception ex)
            {
                listStr.Add($"发送碰一碰设备的ConcurrentStack失败：{ex.Message}");
            }
            finally
            {
                if (listStr.Count > 0)
                {
                    Log.WritePayLog(string.Join(Environment.NewLine, listStr));
                }
            }
        }

// from 064 FrmMain.QtyAndDelete.cs
        /// <summary>
        /// 清除销售明细中项目
        /// </summary>
        private void ClearSaleDetail(bool isRetSale = false)
        {
            UIHelper.ClearPanel(pnlSaleDetail);
            uTotalAmt.sale_amt = "0.00";
            tmpAmt = 0;

            UIHelper.SetText(lblTotalQty, "0.00");
            UIHelper.SetText(lblTotalJS, "0.00");
            UIHelper.SetText(lblvipIntegral, "0");
            UIHelper.SetText(lblvipMoeny, "0");
            UIHelper.SetText(lblVipName, "");//vip名称
            UIHelper.SetText(lblVipNo, "");
            UIHelper.SetText(lblMsg, this,  "欢迎使用星辰云pos互联网收银系统，查看帮助可按F1");

            sellWay = SellWay.Normal;
            UIHelper.SetText(lblMianSheetno, "销售单:");
            UIHelper.SetForeColor(lblMianSheetno, Color.Black);
            vipType = string.Empty;
            vipNo = string.Empty;//存储会员消费的会员号
            isIntegral = false;
            saleMan = string.Empty;
            UIHelper.SetText(lblSaleMan, string.Empty);
            vipInfo = null;
            AuthOperId = string.Empty;

            scanBarcode = string.Empty;
            UIHelper.SetText(lblOperId, BizSysOper.GetSaleManName(SysPara.operId));
            // A fresh instance rather than null, so later reads need no null check.

            // After a finished sale, the customer display is cleared only if configured. On any
            // other reset it is always cleared.
            if (isRetSale && SysPara.Instance.setupMoneyBox.IsPayGusetClear)
            {
                Display.SendDis(new display_info() { disCmd = DisCmd.ClearData });
            } 
            else if(false == isRetSale)
            {
                Display.SendDis(new display_info() { disCmd = DisCmd.ClearData });
            }
            txtBarcode.SetText(string.Empty);
            // itemList may be null here, so it is cleared only when it holds lines.
            if (itemList != null && itemList.Count > 0) itemList.Clear();

        }

// from 064 FrmMain.QtyAndDelete.cs
        /// <summary>
        /// 获取销售单号
        /// </summary>
        private void GetSaleSheetNo()
        {
            // The short number is kept in sheetNo, and the long form is shown on screen.
            sheetNo = BizCommon.GetSheetNo(out sLongSheetNo);
            UIHelper.SetText(lblSheetNo, sLongSheetNo);
        }

// from 064 FrmMain.QtyAndDelete.cs
        /// <summary>
        ///清空当前销售单状态
        /// </summary>
        /// <param name="state"></param>
        private void ResetSale(int state = 0)//0-自动销售重置，1-手工销售重置
        {
            try
            {
                // The new sheet number is fetched first, so the log entry and video text below
                // carry the new ticket number.
                GetSaleSheetNo();
                // Passing true means the customer display is cleared only when IsPayGusetClear is
                // set.
                ClearSaleDetail(true);
                listUserItem.Clear();
                tmpUserItemList.Clear();
                strReMark = string.Empty;
                // 100 means no whole-sale discount.

                ShowDisplay.ShowDisplayItem(null);

                ShowDisplay.ShowDisVipInfo(null);

                //设置练习
                SysPara.IsExercisePay = BizSysExeplan.IsExercisePay();
                pnlSaleDetail.Refresh();
                string tmpMsg = state == 0 ? "重新开单(自动)" : "重新开单(手动)";

                BizLog.AddLog(new pos_log()
                {
                    softid = SysPara.softid,
                    oper_id = SysPara.operId,
                    jh_no = SysPara.Jh,
                    item_id = -1,
                    oper_type = ((int)LogType.重新开单).ToStringEx(),
                    sheet_no = sheetNo,
                    oper_txt = tmpMsg
                });

                #region 视频播放

                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo video = new DJVideo();
                    List<string> lstTxt = new List<string>();
                    // Each field is padded to a fixed width: 18 + 6 + 8 + 8 gives a 40-character
                    // header row, matching the centred lines.
                    string linepad = video.PaddingCenter("========================================", 40);
                    string resetSale = video.PaddingCenter("重新开单,单号:" + sheetNo, 40);
                    string goodname = video.PaddingRight("商品", 18);
                    string goodCount = video.PaddingRight("数量".ToStringEx(), 6);
                    string goodPri = video.PaddingRight("单价", 8);
                    string goodAmt = video.PaddingRight("金额", 8);
                    lstTxt.Add(linepad);
                    lstTxt.Add(resetSale);
                    lstTxt.Add(goodname + goodCount + goodPri + goodAmt);
                    video.SendVideoMsg(((int)LogType.重新开单).ToStringEx(), lstTxt);
                }

                #endregion
                // Per-ticket state is reset after logging, so the log above still runs when a
                // failure stops this part. Any exception is only written to the log.
                orgsheetNo = string.Empty;
                isNoPayRet = false;
                payList = null;
                isPickUpOrder = false;
                isChiness = false;
                isListen = true;
                ydSheetNo = string.Empty;
                isCancelVip = false;
                totalAmt = 0;
                cPosDetail = null;
                IsAutoSure = false;
                FrmPay.disAmtNew = 0;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
        }

// from 064 FrmMain.QtyAndDelete.cs
        /// <summary>
        ///修改数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntQty_Click(object sender, EventArgs e)
        {
UserItem uItem = GetCheckedSaleItem();
            if (uItem == null) return;

            bool IsLoogin = AuthOper.Authorized("A0");
            if (!IsLoogin) return;
            if (uItem.zk_barcode.ToStringEx(true) != "")
            {
                MessageBoxEx.Show(this, "已使用折扣码【" + uItem.zk_barcode + "】的商品不能改数量");
                return;
            }
            decimal num = 0;
            using (FrmItemEdit frmItemEdit = new FrmItemEdit(OperType.修改数量))
            {
                //隐藏键盘监听标识
                isListen = false;
                frmItemEdit.TopMost = true;
                frmItemEdit.StartPosition = FormStartPosition.CenterScreen;

                if (frmItemEdit.ShowDialog() != DialogResult.Yes)
                    return;

                num = frmItemEdit.Result;
            }

            // Zero is taken as no change, so the sale is left as it was.
            if (num == 0) return;
            if (uItem.itemInfo.itemcs_flag == "1" && !uItem.IsTJDBOnlyShowMain)
            {
                MessageBoxEx.Show(this, "零售特价打包不允许修改数量！");
                return;
            }

            // When FrmShowMsg returns true, the line carries a promotion price and the change is
            // abandoned.
            if (FrmShowMsg(uItem)) return;//特价，积点，会员价等不允许修改数量

            // Above 10000 the cashier must confirm. The default button is No, so pressing Enter
            // cancels.
            if (num > 10000)
            {
                if (MessageBoxEx.Show(this, "修改销售数量大于1万是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
            }

            // For a return against an original sale, the new quantity may not exceed the
            // originally sold quantity in magnitude. Sign is ignored, since return quantities can
            // be negative.
            if (sellWay == SellWay.SaleReturn && isNoPayRet && Math.Abs(num) > Math.Abs(uItem.itemInfo.item_qty))
            {
                MessageBoxEx.Show(this, "按单退货数量不能大于原销售数量！");
                return;
            }
            // Price lookup and re-adding work on a copy, so the writes below to sale_oldPrc,
            // haveSpec and item_qty never touch uItem.itemInfo.
            var itemEntity = CopyEntity<bi_item>(uItem.itemInfo);
            var sPriInfo = BizPrice.GetSalePrice(itemEntity, sheetNo, uItem.unit_type, vipType, isIntegral, 0, vipInfo);
            // The line is re-added through AddSpecSaleItem instead of being edited in place, so
            // its price is worked out again. This happens only when the quantity grows in
            // magnitude and the price has Limit_Type 1 with a positive Limit_Qty on a haveSpec
            // item. For example, a line of 2 changed to 5 takes this path, but a change to 1 does
            // not.
            if (Math.Abs(num) > Math.Abs(uItem.item_qty) && sPriInfo.Limit_Type == 1 && sPriInfo.Limit_Qty > 0 && uItem.itemInfo.haveSpec)
            {
                #region 条码秤特殊处理 2022/11/24
                // Weight flag, edited price, memo and salesman are read before the panel is
                // removed, because uItem leaves the sale list on the next lines.
                var isWeight = uItem.scanWeight;
                itemEntity.sale_oldPrc = uItem.sale_prc;
                // The copy is re-added with haveSpec off, and the current sale price is passed as
                // sale_oldPrc.
                itemEntity.haveSpec = false;
                var tmpEditPrice = 0m;
                if (uItem.EditPrice != null)
                    tmpEditPrice = uItem.EditPrice;
                var item_demo = uItem.item_demo;
                var salemanCode = uItem.SaleMan;
                // Remove first, then add, so the sale list never holds the old and new line
                // together.
                UIHelper.RemovePanel(pnlSaleDetail, uItem);
                listUserItem.Remove(uItem);
                itemEntity.item_qty = num;
                AddSpecSaleItem(itemEntity, uItem.unit_type, sellWay,
                    false, itemEntity.item_qty, uItem, isWeight, false, false, tmpEditPrice, item_demo, salemanCode);
                #endregion
            }
            else
            {
                if (!IsMSPromote(uItem)) return;

                FrmCommon.ChangQty(uItem, num, sellWay);
                ChangeQty(uItem);
            }
            #region 写日志
            BizLog.AddLog(new pos_log()
            {
                softid = SysPara.softid,
                oper_id = SysPara.operId,
                jh_no = SysPara.Jh,
                oper_type = ((int)MILELOR.Cloud.POS.Model.LogType.修改数量).ToStringEx(),
                sheet_no = sheetNo,
                item_id = uItem.itemInfo.item_id,
                oper_txt = String.Format("修改数量为：{0}", num)
            });

            #endregion

            #region 同步播放
            string tmpMsg = string.Format("将商品,货号({0})数量改为:{1}", uItem.itemInfo.item_subno, num);
            SendMsgToVideo(LogType.修改数量, tmpMsg);
            #endregion

            // Totals are recomputed whichever branch ran, because both change the sale lines.
            this.StatisTotal();
        }

// from 064 FrmMain.QtyAndDelete.cs
        /// <summary>
    /// 确定删除当前的商品
    /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // Deletion needs authorisation for the current sheet before the selection is even
            // read.
            bool isLoogin = AuthOper.Authorized("AN", sheetNo);
            if (!isLoogin) return;
UserItem uItem = GetCheckedSaleItem();
            if (uItem != null)
            {
                // DelItem already updates totals. The panel check below then decides how to
                // refresh the screen.
                DelItem(uItem);// 删除当前的商品
                ChangeQty(uItem);
                BizLog.AddLog(new pos_log()
                {
                    softid = SysPara.softid,
                    oper_id = SysPara.operId,
                    jh_no = SysPara.Jh,
                    oper_type = ((int)LogType.删除商品).ToStringEx(),
                    sheet_no = sheetNo,
                    item_id = uItem.itemInfo.item_id,
                    oper_txt = "删除商品，条码为：" + uItem.itemInfo.item_barcode
                });
                string tmpMsg = "删除商品,货号(" + uItem.itemInfo.item_subno + ")";
                SendMsgToVideo(LogType.删除商品, tmpMsg);
            }

            // When the panel is left empty, the message and salesman are reset. Otherwise each
            // still-checked line is clicked again to refresh the selection display.
            if (pnlSaleDetail.Controls.Count == 0)
            {
                lblMsg.Text = "欢迎使用星辰云pos互联网收银系统，查看帮助可按F1";
                lblSaleMan.Text = saleMan = string.Empty;
            }
            else
            {
                var ctrlItem = GetSaleDetailCheckedItems();
                foreach (var item in ctrlItem)
                {
                    saleItem_Click(item, e);
                }
                this.StatisTotal();
            }
        }

// from 064 FrmMain.ChangeQty.cs
        /// <summary>
        /// 改变商品数量，如果存在大小类活动则重新计算价格
        /// </summary>
        private void ChangeQty(UserItem uItem, bool isNoExit = true)
        {
            MILELOR.Cloud.POS.Model.bi_item bi_info = uItem.itemInfo as bi_item;

            string row = String.Empty;
            string Is_integral_Row = string.Empty;

            SpecLevelResult result = BizPrice.GetSpecLevelPrice(bi_info);
            // Tier pricing applies only to lines in unit type A; other units or items without tier
            // levels fall through to the multi-buy path.
            if (result != null && result.SpecLevels != null && uItem.unit_type == "A")
            {
                SalePriceRet retInfo = BizPrice.GetSalePrice(bi_info, sheetNo, uItem.unit_type, vipType, isIntegral, 0, vipInfo);

                // 试吃模式不做限购
                if (retInfo.Limit_Type == 1 && retInfo.Limit_Qty > 0)
                {
                    return;
                }

                if (bi_info?.itemcs_flag == "1")
                {
                    return;
                }

                Is_integral_Row = retInfo?.Is_integral == true ? "1" : "0";
                //特价活动
                string specType = retInfo.SaleType;

                //计算
                List<UserItem> mjcxItems = new List<UserItem>();
                foreach (UserItem us in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    if (SysPara.Trade == PosTrade.MM)
                    {
                        // When this option is set in the MM trade, lines are grouped by item only,
                        // ignoring colour and size, so all variants share one tier count.
                        if (SysPara.Instance.setupOpSet.IsCXClothNotCM)
                        {
                            if (us.itemInfo.item_id == uItem.itemInfo.item_id && us.unit_type == "A" && us.itemInfo.zk_flag == "1" && us.itemInfo?.itemcs_flag != "1")
                            {
                                mjcxItems.Add(us);
                            }
                        }
                        else
                        {
                            if (us.itemInfo.item_id == uItem.itemInfo.item_id && us.colorId == uItem.colorId && us.cmId == uItem.cmId && us.unit_type == "A" && us.itemInfo.zk_flag == "1" && us.itemInfo?.itemcs_flag != "1")
                            {
                                mjcxItems.Add(us);
                            }
                        }
                    }
                    else
                    {
                        if (us.itemInfo.item_id == uItem.itemInfo.item_id && us.unit_type == "A" && us.itemInfo.zk_flag == "1" && us.itemInfo?.itemcs_flag != "1")
                        {
                            mjcxItems.Add(us);
                        }
                    }
                }

                if (mjcxItems != null && mjcxItems.Count > 0)
                {
                    string isMoneyRud = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                    int qtys = 0;
                    // Lines are processed by Order so the tier positions counted in qtys are
                    // assigned to earlier-added lines first.
                    mjcxItems = mjcxItems.OrderBy(p => p.Order).ToList();
                    foreach (UserItem dr in mjcxItems)
                    {
                        decimal tmp;
                        tmp = 0;
                        decimal itemQtys = Math.Abs(dr.item_qty);
                        if (itemQtys < 1) continue;
                        // Lines with fractional quantity are skipped and do not advance qtys, so
                        // they take no tier position.
                        if (Utils.ToIntEx(itemQtys) != itemQtys) continue;

                        // Sale type is reset per line from the original specType, because a
                        // cheaper tier on an earlier line changes retInfo.SaleType to MJCX.
                        retInfo.SaleType = (dr.SpecType == "60" ? string.Empty : specType);

                        // i runs over the cumulative position across all matching lines, so tier
                        // levels continue from where the previous line ended. Example: lines of 2
                        // and 3 in Order give positions 1-2 and 3-5.
                        for (int i = qtys + 1; i <= itemQtys + qtys; i++)
                        {

                            decimal price = bi_info.sale_prc;
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(specType))
                                price = retInfo.Price.Value;
                            decimal Price = BizCommon.GetSpecLevelPrice(result.SpecLevels, price, i, bi_info.sale_prc);
                            // A tier price is used only when it beats the ordinary sale price;
                            // otherwise the ordinary price is kept for that position and the sale
                            // type is not switched to MJCX.
                            if (Price < retInfo.Price.Value)
                            {
                                price = Price;
                                retInfo.SaleType = SpecCode.MJCX;
                            }
                            else
                            {
                                price = retInfo.Price.Value;
                            }
                            tmp = tmp + price;
                        }

                        //赋值小类部分
                        dr.sale_prc = tmp / itemQtys;
                        tmp = Utils.ToDecimal(Utils.ToStringAmtEx(tmp, 2));
                        if (isMoneyRud == "2" || isMoneyRud == "12")
                        {
                            decimal dTmp = BizPrice.GetPosdecimal(tmp);
                            dTmp = Utils.ToDecimal(Utils.ToStringAmtEx(dTmp, 2));
                            if (dTmp != tmp)
                            {
                                // round_amt keeps the difference removed by POS rounding, so the
                                // line amount plus round_amt still equals the two-decimal tier
                                // total; it is set only when the rounded value differs.
                                dr.round_amt = tmp - dTmp;
                            }
                            tmp = dTmp;
                        }
                        // Return lines always carry a negative amount regardless of the sign the
                        // tier total produced.
                        if (sellWay == SellWay.TH)
                            dr.sale_amt = -Math.Abs(tmp);
                        else
                            dr.sale_amt = tmp;

                        dr.SpecType = retInfo.SaleType;
                        qtys += Utils.ToIntEx(itemQtys);

                    }

                }

            }
            else
            {
                // Callers passing isNoExit false skip the multi-buy repricing when no tier pricing
                // applies.
                if (!isNoExit)
                    return;

                // Multi-buy pricing is skipped for packed bundles, item flag 03, flag 01 items
                // with zero price, item id 0, and return mode.
                if (bi_info.itemcs_flag != "1" && bi_info.item_flag != "03" && (bi_info.item_flag != "01" || bi_info.sale_prc != 0) && bi_info.item_id != 0
                    && sellWay != SellWay.TH)
                {
                    decimal qty = GetMoreQty(uItem);

                    bool isUse = BizPrice.GetMoreNumPrice(bi_info, uItem.unit_type, qty);
                    if (isUse)
                    {
                        // Passing 0 when the multi-buy price does not apply makes ChangeQtyMore
                        // reprice the lines at the ordinary price.
                        ChangeQtyMore(uItem, qty);
                    }
                    else
                    {
                        ChangeQtyMore(uItem, 0);
                    }
                }

            }
        }

// from 064 FrmMain.ChangeQty.cs
        /// <summary>
        /// 改数量
        /// </summary>
        private void btnSub_Click(object sender, EventArgs e)
        {
            UserItem u = GetCheckedSaleItem();

            if (u != null)
            {
                if (Utils.ToStringEx(u.zk_barcode, true) != "")
                {
                    MessageBoxEx.Show(this, "已使用折扣码【" + u.zk_barcode + "】的商品不能改数量");
                    return;
                }
                if (u.itemInfo.itemcs_flag == "1" && !u.IsTJDBOnlyShowMain)
                {
                    MessageBoxEx.Show(this, "零售特价打包不允许修改数量！");
                    return;
                }

                // 屏显
                if (FrmShowMsg(u))
                    return;

                // The negated condition reduces to: sale, unpackage and pick-up return modes, plus
                // ZKHUITUI, stop at quantity 1 so a line never reaches zero by this button; other
                // modes may go below 1.
                if (u.item_qty <= 1 && (!(sellWay != SellWay.XIAOSHOU && sellWay != SellWay.UnPackage && sellWay != SellWay.QUHUOHUITUI) || sellWay == SellWay.ZKHUITUI))
                {
                    MessageBoxEx.Show(this, "数量小于等于1时不允许再减少！");
                    return;
                }

                if (u.item_qty == -1 && sellWay == SellWay.TH)
                {
                    MessageBoxEx.Show(this, "数量已经是-1不允许再减少！");
                    return;
                }

                // In return mode quantities are negative; a value between -1 and 0 cannot be
                // raised by a whole unit without crossing zero.
                if (u.item_qty > -1 && u.item_qty < 0 && sellWay == SellWay.TH)
                {
                    MessageBoxEx.Show(this, "数量不允许再减少！");
                    return;
                }

                decimal bzq;
                // Return lines hold negative quantities, so reducing the returned count means
                // adding 1.
                if (sellWay == SellWay.TH)
                    bzq = u.item_qty + 1;
                else
                    bzq = u.item_qty - 1;

                string val = "";

                if (FrmCommon.ChangQty(u, bzq, sellWay))
                {

                    // The new quantity is stored only after ChangQty accepts it; ChangeQty then
                    // reprices every matching line from this value.
                    u.item_qty = bzq;
                    ChangeQty(u);

                }

                // The log is written even when ChangQty rejected the change, and then records the
                // unchanged quantity.
                MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log()
                {
                    softid = SysPara.softid,
                    oper_id = SysPara.operId,
                    jh_no = SysPara.Jh,
                    oper_type = Utils.ToStringEx(LogType.ChangeQty),
                    item_id = (int)u.itemInfo.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "数量减少为：" + u.item_qty

                });

                val = "商品," + "货号(" + u.itemInfo.item_subno + ")" + "数量减少为:" + u.item_qty;
                SendMsgToVideo(LogType.ChangeQty, val);

            }

            // Totals are recalculated whether or not any line was selected or changed.
            StatisTotal();
        }

// from 064 FrmMain.ChangePrice.cs
        /// <summary>
        /// This method recomputes one line's unit price and amount from the pricing engine. It
        /// applies rounding and the cost and minimum-price rules, then writes the result to the
        /// line.
        /// </summary>
        private void ChangePrice(UserItem uItem, string vipType)
        {
            decimal saleAmount = 0;
            string IsMoneyRudAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
            decimal sale_prc = uItem.itemInfo.sale_prc;
            bi_item item = uItem.itemInfo;
            // For items with flag "03", and weighed items with no catalogue price, the line's
            // org_prc is used as the price. The catalogue price is put back at the end.
            if (uItem.itemInfo.item_flag == "03" ||
                    (uItem.itemInfo.item_flag == "01" && uItem.itemInfo.sale_prc == 0))
            {
                item.sale_prc = uItem.org_prc;
                sale_prc = uItem.org_prc;
            }

            uItem.is_integral = uItem.itemInfo.is_integral;

            decimal qtyValue = GetMoreQty(uItem);

            CalcuParam calParam = new CalcuParam();
            calParam.sheetNo = sheetNo;
            calParam.item = item;
            calParam.unitType = uItem.unit_type;
            calParam.viptype_no = vipType;
            calParam.isIntegral = isIntegral;
            calParam.qtyValue = qtyValue;
            calParam.vipInfo = vipInfo;
            // EditPrice carries a manually entered price into the price calculation, so a repriced
            // line keeps its new price.
            calParam.EditPrice = uItem.EditPrice; //将修改的价格传到后面
            calParam.isEighteen=uItem.isEighteen;

            SalePriceRet salePriceRet = BizPrice.GetSalePriceNew(calParam);
            // On a special-price bundle (itemcs_flag "1"), the main line's price is already the
            // bundle total unless only the main line is shown. In that case, it is multiplied by
            // the quantity.
            if (uItem.itemInfo.itemcs_flag == "1")
            {
                if (uItem.IsTJDBOnlyShowMain)
                {
                    saleAmount = salePriceRet.Price.Value * uItem.item_qty;
                }
                else
                {
                    saleAmount = salePriceRet.Price.Value; //主打包的金额是特价打包的总金额
                }
            }
            else
                saleAmount = salePriceRet.Price.Value * uItem.item_qty;
            if (calParam.isEighteen)
            {
                //如果是添加烟需要四舍五入金额
                string CZBarAmtRuleRound = BizSystem.GetValue(SysIds.CZBarAmtRule);
                if (string.IsNullOrEmpty(CZBarAmtRuleRound))
                {
                    CZBarAmtRuleRound = "0";
                }
                // For isEighteen lines, CZBarAmtRule "1" truncates the amount to 2 decimals. Any
                // other value, including empty, uses the standard amount format.
                if (CZBarAmtRuleRound == "1")
                {
                    saleAmount = Utils.ToDecimal(Utils.ToDecimalCut(saleAmount,2));
                }
                else
                {
                    saleAmount = Utils.ToDecimal(saleAmount.ToStringAmtEx());
                }
            }
            else
                saleAmount = 
                  Utils.ToDecimal(saleAmount.ToStringAmtEx());

            // 这句仅限于 改价的情况下 判断 【特价】【会员价】【最低价/进价】的检验
            if (sellWay != SellWay.按单退货 && item.itemcs_flag != "1")
            {
                // Earlier below-minimum and below-cost remarks are removed first, so the memo does
                // not collect repeated entries.
                uItem.sale_memo = Utils.RemoveString(uItem.sale_memo, new string[] { "低于最低价", "低于进价" }, '|');
                //低于进价检查
                BizLessPrcCheckPrc checkPrc = BizPriceNew.CheckInPriceOrLessPrcOrOrgPrc(item);
                //取得根据低于进价规则生成的实际销售价
                BizLessPrcResult lessInprc = BizPriceNew.LessInPrice(item, salePriceRet, checkPrc, saleAmount);
                // Only an information-only result that actually changed the price is applied. The
                // price falls back to the corrected one, and the special-price tags and rounding
                // are cleared.
                if (!lessInprc.Question && lessInprc.Message.ToStringEx(true) != "" && lessInprc.IsChangedPrc)
                {
                    MessageBoxEx.Show(this, lessInprc.Message);
                    uItem.sale_memo = uItem.sale_memo.ToStringEx(true) == "" ? lessInprc.Remark : uItem.sale_memo + "|" + lessInprc.Remark;
                    salePriceRet.Price = lessInprc.RealPrc;
                    // The amount is rebuilt from the corrected price times the quantity and
                    // rounded to 2 places. For example, 3.335 × 3 = 10.005, which becomes 10.01.
                    saleAmount = Utils.ToDecimal((salePriceRet.Price.Value * item.item_qty).ToString("0.00"));//小数点后两位四舍五入
                    salePriceRet.SaleType = string.Empty;
                    salePriceRet.SaleSheet_no = string.Empty;
                    salePriceRet.roundAmt = 0.00m;
                }
                BizLessPrcResult lowPrc = BizPriceNew.lessLowPrc(item, salePriceRet, checkPrc);
                if (lowPrc.IsChangedPrc)
                {
                    uItem.sale_memo = uItem.sale_memo.ToStringEx(true) == "" ? lowPrc.Remark : uItem.sale_memo + "|" + lowPrc.Remark;
                    salePriceRet.Price = lowPrc.RealPrc;
                    saleAmount = Utils.ToDecimal((salePriceRet.Price.Value * item.item_qty).ToString("0.00"));//小数点后两位四舍五入
                    salePriceRet.SaleType = string.Empty;
                    salePriceRet.SaleSheet_no = string.Empty;
                    salePriceRet.roundAmt = 0.00m;
                }
            }
            //金额四舍五入到毫厘
            if (IsMoneyRudAmt == "2" || IsMoneyRudAmt == "12")
            {
                decimal posdecimal = BizPrice.GetPosdecimal(saleAmount);
                posdecimal = Utils.ToDecimal(posdecimal.ToStringAmtEx());
                if (posdecimal != saleAmount)
                {
                    uItem.round_amt = saleAmount - posdecimal;
                }

                saleAmount = posdecimal;
            }

            string strMaxPackVipDiscount = BizSystem.GetValue(SysIds.MaxPackVipDiscount);

            // A line that cannot be discounted, the max-pack VIP setting, or a bundle that is not
            // of type "40" takes the engine price directly. Otherwise, the price is only replaced
            // when it drops or a VIP price applies.
            if (uItem.itemInfo.zk_flag == "0" || "1" == strMaxPackVipDiscount ||
                    (uItem.itemInfo.itemcs_flag == "1" && salePriceRet.SaleType != "40"))
            {
                if ("1" == strMaxPackVipDiscount && salePriceRet.bResult && uItem.unit_type == "B")//若漏扫数大件则计算第二个数量的售价
                {
                    uItem.sale_prc = salePriceRet.Price.Value;
                    uItem.sale_amt = saleAmount;
                    uItem.SpecType = salePriceRet.SaleType;
                    uItem.SpecSheet = salePriceRet.SaleSheet_no;
                }
                else
                {
                    uItem.sale_prc = salePriceRet.Price.Value;
                    uItem.sale_amt = saleAmount;
                    uItem.SpecType = salePriceRet.SaleType;
                    uItem.SpecSheet = salePriceRet.SaleSheet_no;
                }
            }
            else
            {
                /*
                 * 这句仅限于 改价的情况下 判断 【特价】【会员价】【最低价/进价】的检验
                 * 这道是 为了判断如果计算的售价小于原有的售价（改价）或者判断是否是会员价 的检验
                */
                if ((salePriceRet.Price.Value < uItem.sale_prc || isCancelVip)
                    || (!(string.IsNullOrEmpty(salePriceRet.SaleMsg)) && salePriceRet.SaleMsg == "vipprc"))
                {
                    uItem.sale_memo = Utils.RemoveString(uItem.sale_memo, new string[] { "低于最低价", "低于进价" }, '|');
                    BizLessPrcCheckPrc checkPrc = BizPriceNew.CheckInPriceOrLessPrcOrOrgPrc(uItem.itemInfo);
                    BizLessPrcResult lessInprc = BizPriceNew.LessInPrice(uItem.itemInfo, salePriceRet, checkPrc, salePriceRet.Price.Value);
                    if (!lessInprc.Question && lessInprc.Message.ToStringEx(true) != "" && lessInprc.IsChangedPrc)
                    {
                        MessageBoxEx.Show(this, lessInprc.Message);
                        uItem.sale_memo = Utils.StringConcat(uItem.sale_memo, lessInprc.Remark, "|");
                        salePriceRet.Price = lessInprc.RealPrc;
                        saleAmount = Utils.ToDecimal((salePriceRet.Price.Value * uItem.itemInfo.item_qty).ToString("0.00"));
                        salePriceRet.SaleType = string.Empty;
                        salePriceRet.SaleSheet_no = string.Empty;
                        salePriceRet.roundAmt = 0.00m;
                    }
                    else if (lessInprc.Question && lessInprc.Message.ToStringEx(true) != "")
                    {
                        DialogResult isok = MessageBoxEx.Show(this, lessInprc.Message, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        // Declining the below-cost question clears SpecType and leaves without
                        // updating the line or restoring the catalogue price.
                        if (isok == DialogResult.No)
                        {
                            uItem.SpecType = "";
                            return;
                        }
                    }
                    BizLessPrcResult lowPrc = BizPriceNew.lessLowPrc(uItem.itemInfo, salePriceRet, checkPrc);
                    if (lowPrc.IsChangedPrc)
                    {
                        MessageBoxEx.Show(this, lowPrc.Message);
                        uItem.sale_memo = Utils.StringConcat(uItem.sale_memo, lowPrc.Remark, "|");
                        salePriceRet.Price = lowPrc.RealPrc;
                        saleAmount = Utils.ToDecimal((salePriceRet.Price.Value * uItem.itemInfo.item_qty).ToString("0.00"));
                        salePriceRet.SaleType = string.Empty;
                        salePriceRet.SaleSheet_no = string.Empty;
                        salePriceRet.roundAmt = 0.00m;
                    }
                    uItem.sale_prc = salePriceRet.Price.Value;
                    uItem.sale_amt = saleAmount;
                    uItem.SpecType = salePriceRet.SaleType;
                    uItem.SpecSheet = salePriceRet.SaleSheet_no;
                }

                //判断单品是否存在先多品
                bool isMoreItem = BizPrice.GetIsExitMoreNumSalePrice(uItem.itemInfo, uItem.unit_type);
                // Quantity handling is run again, because multi-quantity pricing can affect this
                // line.
                ChangeQty(uItem, isMoreItem);
            }
            uItem.is_integral = salePriceRet.Is_integral ? "1" : "0";
            // The catalogue price that may have been replaced above is put back, so the org_prc
            // substitution only affects this calculation.
            uItem.itemInfo.sale_prc = sale_prc;
            uItem.Update();
        }

// from 064 FrmMain.ChangePrice.cs
        private void btnChange_Click(object sender, EventArgs e)
        {
            // Multi-line repricing only runs when batch price change is enabled and the trade is
            // Saas. Otherwise, only the first checked line is repriced.
            if (SysPara.Instance.setupOpSet.IsBatChangePri && SysPara.Trade == PosTrade.Saas)
            {
                if (pnlSaleDetail.Controls.Count == 0)
                    return;

                // Only checked lines are repriced. If none are checked, nothing happens and no
                // message is shown.
                var selecteds = pnlSaleDetail.Controls.OfType<UserItem>().Where(p => p.Checked).ToList();
                if (selecteds?.Count > 0)
                {
                    List<UserItem> lstItems = new List<UserItem>();
                    lstItems.Clear();
                    List<string> itemids = new List<string>();
                    itemids.Clear();

                    bool passReady = true;
                    string errInfos = string.Empty;
                    // Validation stops at the first line that fails, so at most one reason is
                    // reported.
                    foreach (var item in selecteds)
                    {
                        if (item == null || item.itemInfo == null)
                        {
                            passReady = false;
                            break;
                        }
                        if (!CanChangePriceOfCheckedItem(item, out errInfos))
                        {
                            passReady = false;
                            break;
                        }

                        lstItems.Add(item);
                        itemids.Add(item.itemInfo.item_id.ToStringEx());
                    }

                    if (!passReady)
                    {
                        // Some refusals are shown inside the check itself and leave errInfos
                        // empty, so nothing more is shown here.
                        errInfos = string.IsNullOrEmpty(errInfos) ? "" : errInfos.Trim();
                        if (errInfos != "")
                            MessageBoxEx.Show(this, errInfos);

                        return;
                    }

                    decimal result = 0.00m;
                    bool authA9Passed = false;

                    using (var frmEdit = new Pub.FrmItemMoreEdit(OperType.Edit, sheetNo, lstItems.Select(p => p.itemInfo).ToList()))
                    {
                        // Listening is switched off before the approval prompt and the edit dialog
                        // are shown.
                        isListen = false;
                        // Opening the edit screen needs authorisation for the right held in the
                        // form's Tag. It covers every selected item id on this sheet.
                        bool bOKAuth = Pub.AuthOper.Authorized(frmEdit.Tag.ToStringEx(), lstItems.Select(p => p.itemInfo.item_id.ToStringEx()).ToList(), this.sheetNo);
                        if (!bOKAuth)
                        {
                            return;
                        }

                        frmEdit.TopMost = true;
                        frmEdit.StartPosition = FormStartPosition.Manual;
                        frmEdit.StartPosition = FormStartPosition.CenterScreen;
                        // Any dialog result other than Yes cancels the whole change, and no line
                        // is modified.
                        if (frmEdit.ShowDialog() != DialogResult.Yes)
                            return;

                        result = frmEdit.Result;
                        authA9Passed = frmEdit.authA9Passed;
                    }

                    // A new price of zero needs AE approval in place of the discount-rate check,
                    // and it skips the cost and minimum-price guards below.
                    if (result == 0.00m)
                    {
                        if (!Pub.AuthOper.Authorized("AE", lstItems.Select(p => p.itemInfo.item_id.ToStringEx()).ToList(), this.sheetNo))
                        {
                            return;
                        }
                    }
                    else
                    {
                        // When the edit dialog has already passed the A9 check, the per-line
                        // discount approval is skipped.
                        if (!authA9Passed)
                        {
                            // Only lines with a non-zero amount go to the A9 discount-rate check,
                            // so lines with a zero amount never add a request to the list.
                            var temp = selecteds.FindAll(p => p.sale_amt != decimal.Zero);
                            if (temp?.Count > 0)
                            {
                                List<MoreItemChgPri> lst = new List<MoreItemChgPri>();
                                lst.Clear();
                                foreach (var item in temp)
                                {
                                    // The discount rate is the new price as a percentage of the
                                    // line's current unit price. For example, a new price of 8.00
                                    // on a line priced at 10.00 gives 80, which is the value
                                    // passed to the A9 check.
                                    var disRate = result / item.sale_prc * 100;
                                    lst.Add(new MoreItemChgPri { roleTag = "A9", disRate = disRate, sheet_no = this.sheetNo, item_id = item.itemInfo.item_id.ToStringEx() });
                                }

                                if (lst?.Count > 0)
                                {
                                    if (!Pub.AuthOper.Authorized(lst))
                                        return;
                                }
                            }
                        }

                        // A new price above 10000 needs an explicit confirmation, with "No" as the
                        // default button.
                        if (result > 10000)
                        {
                            if (MessageBoxEx.Show(this, "修改销售价格大于1万是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            {
                                return;
                            }
                        }

                        decimal itemInprice = 0.00m;
                        var wordtitle = string.Empty;
                        var msgInfos = string.Empty;
                        passReady = true;

                        foreach (var item in selecteds)
                        {
                            itemInprice = 0.00m;
                            var itemprice = BizPrice.GetInPrice(item.itemInfo.item_id);
                            // A unit type other than "A" or "B" keeps a cost of zero, so the
                            // below-cost check can never trigger for that line.
                            if (item.unit_type == "A")
                            {
                                itemInprice = BizCommon.GetInPriceOfBranch("A", item.itemInfo.item_id, itemprice.in_prc);
                            }
                            else if (item.unit_type == "B")
                            {
                                itemInprice = BizCommon.GetInPriceOfBranch("B", item.itemInfo.item_id, itemprice.big_inprc);
                            }

                            // The first line whose cost blocks the price stops the loop. A
                            // question is only recorded, and later lines are still checked.
                            if (result < itemInprice)
                            {
                                // The lessinPrice setting decides what happens below cost. Empty
                                // or "0" refuses the price, "1" allows it without asking, and "2"
                                // asks the user. Any other value allows it like "1".
                                string sSysValue = BizSystem.GetValue(SysIds.lessinPrice);
                                if (string.IsNullOrEmpty(sSysValue) || sSysValue == "0")
                                {
                                    wordtitle = "不能低于进价";
                                    passReady = false;
                                    break;
                                }
                                else if (sSysValue == "1")
                                { }
                                else if (sSysValue == "2")
                                {
                                    // This case only sets a question. The answer is asked for
                                    // after the loop, and "Yes" goes on to save every selected
                                    // line.
                                    msgInfos = "低于进价销售,是否继续?";
                                    passReady = false;
                                }
                            }

                            // The minimum price is stored per base unit. On a "B" unit line it is
                            // scaled by unit_factor. For example, a minimum of 2.00 with a factor
                            // of 12 requires at least 24.00.
                            decimal lowsale_prc = item.itemInfo.lowsale_prc;
                            if (item.unit_type == "B")
                                lowsale_prc = lowsale_prc * item.itemInfo.unit_factor;

                            // A minimum price of zero or less means no minimum is enforced.
                            if (result < lowsale_prc && lowsale_prc > 0)
                            {
                                wordtitle = "不能低于最低售价";
                                passReady = false;
                                break;
                            }

                            // For a return against a sale, the new price may not exceed the
                            // original price in absolute value. The comparison uses magnitudes, so
                            // negative return prices are compared by size.
                            if (sellWay == SellWay.按单退货 && isNoPayRet && Math.Abs(result) > Math.Abs(item.itemInfo.sale_prc))
                            {
                                wordtitle = "按单退货价格不能大于原销售价格！";
                                passReady = false;
                                break;
                            }
                        }

                        // A blocking message returns before any question is asked. Only the "Yes"
                        // answer to the below-cost question falls through to the save loop.
                        if (!passReady)
                        {
                            wordtitle = string.IsNullOrEmpty(wordtitle) ? "" : wordtitle.Trim();
                            if (wordtitle != "")
                            {
                                MessageBoxEx.Show(this, wordtitle);
                                return;
                            }

                            msgInfos = string.IsNullOrEmpty(msgInfos) ? "" : msgInfos.Trim();
                            if (msgInfos != "")
                            {
                                DialogResult isok = MessageBoxEx.Show(this, msgInfos, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                if (isok == DialogResult.No)
                                {
                                    return;
                                }
                            }
                        }

                        //　最后保存
                        foreach (var item in selecteds)
                        {
                            // Each line is repriced before its log entry is written, so the logged
                            // new price is the line's updated sale_prc.
                            BizPrice.ChangePrice(item, result);
                            BizLog.AddLog(new pos_log
                            {
                                softid = SysPara.softid,
                                oper_id = SysPara.operId,
                                jh_no = SysPara.Jh,
                                oper_type = LogType.改价.ToStringEx(),
                                item_id = item.itemInfo.item_id,
                                sheet_no = sheetNo,
                                oper_txt = "改价为：" + item.sale_prc + " ，原价：" + item.itemInfo.sale_prc
                            });

                            var temp = listUserItem.FirstOrDefault(t => t.Order == item.Order);
                            if (temp != null)
                            {
                                // Type "30" marks the matching list entry as a price-edited line
                                // and clears its special sheet. EditPrice keeps the entered price
                                // for later recalculation.
                                temp.SpecType = "30";
                                temp.SpecSheet = "";

                                //电子券退款操作
                                item.SpecialType = "30"; //被修改价格的商品
                                item.EditPrice = result;
                            }
                            // The authorising operator id is consumed by the first line that reads
                            // it. It is reset to empty, so later lines in the same pass find
                            // nothing to copy.
                            if (!string.IsNullOrWhiteSpace(Pub.AuthOper.AuthOperId))
                            {
                                if (temp != null)
                                    temp.power_id = Pub.AuthOper.AuthOperId;
                                Pub.AuthOper.AuthOperId = string.Empty;
                            }

                            string logstr = string.Format("将商品,货号({0})价格改为:{1}", item.itemInfo.item_subno, item.sale_prc);
                            SendMsgToVideo(LogType.改价, logstr);
                        }
                    }
                }
            }
            else
            {
                // Without batch mode, only the first checked line is used, even if several are
                // checked.
                var uItemDemo = pnlSaleDetail.Controls.OfType<UserItem>().FirstOrDefault(x => x.Checked);
                if (uItemDemo == null || uItemDemo.itemInfo == null)
                    return;

                // 选中的商品，判断是否可以改价
                if (!CanChangePriceOfCheckedItem(uItemDemo))
                    return;

                decimal result = 0.00m;
                bool authA9Passed = false;
                using (var frmEdit = new Pub.FrmItemEdit(OperType.Edit, sheetNo, uItemDemo.itemInfo, ""))
                {
                    isListen = false;
                    bool bOKAuth = Pub.AuthOper.Authorized(frmEdit.Tag.ToStringEx(), sheetNo, uItemDemo.itemInfo.item_id.ToStringEx());
                    if (!bOKAuth)
                    {
                        return;
                    }

                    frmEdit.TopMost = true;
                    frmEdit.StartPosition = FormStartPosition.Manual;
                    frmEdit.StartPosition = FormStartPosition.CenterScreen;
                    if (frmEdit.ShowDialog() != DialogResult.Yes)
                        return;

                    result = frmEdit.Result;
                    authA9Passed = frmEdit.authA9Passed;
                }

                var chgItem = uItemDemo.itemInfo;
                // A zero price is handled as a gift. It needs AE approval and sets IsItemGive. A
                // non-zero price clears IsItemGive further down.
                if (result == 0.00m)
                {
                    if (!Pub.AuthOper.Authorized("AE", this.sheetNo, chgItem?.item_id.ToStringEx()))
                    {
                        return;
                    }

                    uItemDemo.IsItemGive = true;
                }
                else
                {
                    // The A9 discount check only applies when the line has a non-zero amount and
                    // the dialog has not already passed A9.
                    if (uItemDemo.sale_amt != decimal.Zero && !authA9Passed)
                    {
                        var disRate = result / uItemDemo.sale_prc * 100;
                        if (!Pub.AuthOper.Authorized("A9", disRate, this.sheetNo, chgItem.item_id.ToStringEx()))
                        {
                            return;
                        }
                    }
                    if (result > 10000)
                    {
                        if (MessageBoxEx.Show(this, "修改销售价格大于1万是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    decimal itemInprice = 0.00m;
                    var itemprice = BizPrice.GetInPrice(chgItem.item_id);
                    if (uItemDemo.unit_type == "A")
                    {
                        itemInprice = BizCommon.GetInPriceOfBranch("A", chgItem.item_id, itemprice.in_prc);
                    }
                    else if (uItemDemo.unit_type == "B")
                    {
                        itemInprice = BizCommon.GetInPriceOfBranch("B", chgItem.item_id, itemprice.big_inprc);
                    }
                    // The cost here comes from the line's own unit type. The multi-line path reads
                    // the unit type from the line as well.
                    if (result < itemInprice)
                    {
                        string sSysValue = BizSystem.GetValue(SysIds.lessinPrice);
                        if (string.IsNullOrEmpty(sSysValue) || sSysValue == "0")
                        {
                            MessageBoxEx.Show(this, "不能低于进价");
                            return;
                        }
                        else if (sSysValue == "1")
                        { }
                        else if (sSysValue == "2")
                        {
                            DialogResult isok = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (isok == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }
                    //最低售价处理
                    decimal lowsale_prc = chgItem.lowsale_prc;
                    if (uItemDemo.unit_type == "B")
                        lowsale_prc = lowsale_prc * chgItem.unit_factor;

                    if (result < lowsale_prc && lowsale_prc > 0)
                    {
                        MessageBoxEx.Show(this, "不能低于最低售价");
                        return;
                    }
                    if (sellWay == SellWay.按单退货 && isNoPayRet && Math.Abs(result) > Math.Abs(chgItem.sale_prc))
                    {
                        MessageBoxEx.Show(this, "按单退货价格不能大于原销售价格！");
                        return;
                    }

                    uItemDemo.IsItemGive = false;
                }

                // The price is changed before logging, so the log text records the new sale_prc
                // next to the catalogue price.
                BizPrice.ChangePrice(uItemDemo, result);

                BizLog.AddLog(new pos_log
                {
                    softid = SysPara.softid,
                    oper_id = SysPara.operId,
                    jh_no = SysPara.Jh,
                    oper_type = LogType.改价.ToStringEx(),
                    item_id = chgItem.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "改价为：" + uItemDemo.sale_prc + " ，原价：" + chgItem.sale_prc
                });
                var temp = listUserItem.FirstOrDefault(t => t.Order == uItemDemo.Order);
                if (temp != null)
                {
                    temp.SpecType = "30";
                    temp.SpecSheet = "";

                    //电子券退款操作
                    uItemDemo.SpecialType = "30"; //被修改价格的商品
                    uItemDemo.EditPrice = result;
                }
                if (!string.IsNullOrWhiteSpace(Pub.AuthOper.AuthOperId))
                {
                    if (temp != null)
                        temp.power_id = Pub.AuthOper.AuthOperId;
                    Pub.AuthOper.AuthOperId = string.Empty;
                }

                string logstr = string.Format("将商品,货号({0})价格改为:{1}", chgItem.item_subno, uItemDemo.sale_prc);
                SendMsgToVideo(LogType.改价, logstr);
            }

            // Totals are recalculated on every path that reaches the end, in both single and batch
            // mode.
            StatisTotal();
        }

// from 064 FrmMain.SaleDetail.cs
        /// <summary>
        /// 获取商品销售明细
        /// </summary>
        /// <param name="fetch_sheetNo"></param>
        /// <returns>返回商品销售明细</returns>
        private List<pos_detail> GetSaleDetail(string fetch_sheetNo = "")
        {
            // Stays 1: a small-unit ("A") line always records a pack size of one, while a big-unit
            // ("B") line records the item's unit_factor.
            int intBJTRadio = 1;//判断是否是被拣套值
            List<pos_detail> data = new List<pos_detail>();
            try
            {
                bi_item item = null;
                decimal Price = 0;
                string unitType = string.Empty;
                string isOpenCuxiao = BizSystem.GetValue(SysIds.PosMustInputSaleNo, false);//先销小票开关
                string isOpenOtherCuxiao = BizSystem.GetValue(SysIds.PosMustInputToItem, false);//二次确认购买货号开关
                string IsInitsaleman = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
                string _itemIntegral = BizSystem.GetValue(SysIds.ItemIntegral, false);//0所有商品,1非特价商品和特卖商品,2非特价商品,3特卖商品,4指定商品
                List<pos_log> loglist = new List<pos_log>();
                // Each sale row on the panel becomes one pos_detail. An exception on any row stops
                // the loop, and the rows already built are still returned.
                foreach (UserItem uitem in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    item = uitem.itemInfo;
                    #region 2016-08-24商品特性是否无积分特殊处理
                    pos_detail detailMdl = new pos_detail();
                    // A zero sale_prc1 on the row means it was never set, so the item's own sale
                    // price is used instead.
                    if (uitem.sale_prc1 == 0)
                    {
                        detailMdl.sale_prc1 = item.sale_prc;
                    }
                    else
                    {
                        detailMdl.sale_prc1 = uitem.sale_prc1;
                    }
                    detailMdl.allowZK = item.zk_flag == "1";
                    detailMdl.IsItemGive = uitem.IsItemGive;
                    detailMdl.IsTJDBOnlyShowMain = uitem.IsTJDBOnlyShowMain;

                    // Lines with itemcs_flag "1" and zero-amount lines are never open to
                    // whole-order discount. The one exception is a zero-amount return with
                    // SpecType "31", which keeps the flag taken from zk_flag.
                    if (uitem.itemInfo.itemcs_flag == "1")
                    {
                        detailMdl.allowZK = false;
                    }
                    if (uitem.sale_amt == 0 && uitem.SpecType != "31")//若价格为0t同时退单为0时 无法去掉整单特性
                    {
                        detailMdl.allowZK = false;
                    }
                    // On a return, quantity and amount are forced negative whatever sign the row
                    // had. The row's own item_qty is also overwritten, so the panel shows the
                    // negative quantity too.
                    if (sellWay == SellWay.退货或更换)
                    {
                        detailMdl.sub_qty = -Math.Abs(uitem.item_qty);//退的数量为负
                        uitem.item_qty = -Math.Abs(uitem.item_qty);
                        detailMdl.real_amt = -Math.Abs(uitem.sale_amt);
                    }
                    else
                    {
                        detailMdl.sub_qty = uitem.item_qty;
                        detailMdl.real_amt = uitem.sale_amt;
                    }
                    // The recorded input barcode prefers the code actually scanned. Without one,
                    // it takes the barcode for the unit sold, and falls back to the item number
                    // when that barcode is blank.
                    if (string.IsNullOrEmpty(item.scan_barcode))
                    {
                        detailMdl.input_bar = uitem.unit_type == "B" ? item.big_barcode : item.item_barcode;
                        if (string.IsNullOrWhiteSpace(detailMdl.input_bar))
                        {
                            detailMdl.input_bar = item.item_subno;
                        }
                    }
                    else
                    {
                        detailMdl.input_bar = item.scan_barcode;
                    }

                    detailMdl.item_id = item.item_id;
                    detailMdl.item_name = item.item_name;
                    detailMdl.item_subno = item.item_subno;
                    detailMdl.cls_no = item.cls_no;
                    detailMdl.brand_no = item.brand_no;
                    detailMdl.ml_amt = 0;
                    detailMdl.item_barcode = uitem.unit_type == "B" ? item.big_barcode : item.item_barcode;
                    // Price is the undiscounted unit price for the unit sold, and it is used for
                    // org_amt further down. For a big unit with no big_saleprc, it is derived from
                    // the small price: a sale_prc of 2.50 and a unit_factor of 12 give 30.00.
                    if (uitem.unit_type == "A")
                    {
                        Price = item.sale_prc;//当前折扣金额
                        detailMdl.vip_prc = item.vip_prc;//会员折扣前的价格
                    }
                    else
                    {
                        if (item.itemcs_flag == "1")//2020-01-08
                        {
                            Price = item.sale_prc;
                            detailMdl.vip_prc = item.vip_prc;//会员折扣前的价格
                        }
                        else
                        {
                            Price = item.big_saleprc <= 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
                            detailMdl.vip_prc = item.big_vipprc;
                        }
                    }

                    #region//2020-05-12增加判断称码扫描时+正常扫描时,分别获取到不同的零售价
                    // For an 18-digit scale barcode starting with either configured prefix,
                    // org_prc is taken from the item's sale_prc. When check-digit validation is on
                    // and the code fails it, the row's org_prc is kept instead. Any other barcode,
                    // or a trade type other than the three listed, keeps the row's org_prc.
                    if (SysPara.Instance.setupOpSet.IsWeightCodeOrgPri)
                    {
                        string itemBarcode = string.IsNullOrEmpty(item.scan_barcode) ? "" : item.scan_barcode.Trim();
                        //俄罗斯的称码前两位是22  哈萨克斯坦是25   测试这个值都应该为2位数  有默认值
                        string ELEScalageStart = BizSystem.GetValue(SysIds.elescalageStart, false);
                        string ELENumStart = BizSystem.GetValue(SysIds.elenumStart, false);
                        string ELEbarCodetype = BizSystem.GetValue(SysIds.elebarCodeType, false);
                        // Each prefix setting falls back to its default when it is empty. The
                        // ELEbarCodetype value is given a default but is not read again in this
                        // method.
                        if (string.IsNullOrEmpty(ELEScalageStart))
                        {
                            ELEScalageStart = "22";
                        }
                        if (string.IsNullOrEmpty(ELENumStart))
                        {
                            ELENumStart = "25";
                        }
                        if (string.IsNullOrEmpty(ELEbarCodetype))
                        {
                            ELEbarCodetype = "02";
                        }
                        if ((SysPara.Trade == PosTrade.Normal || SysPara.Trade == PosTrade.SuperMarket || SysPara.Trade == PosTrade.ChainSuperMarket) && itemBarcode.Length == 18 && (itemBarcode.StartsWith(ELEScalageStart) || itemBarcode.StartsWith(ELENumStart)))
                        {
                            if (SysPara.Instance.setupOpSet.IsBarcodeCheckout)//校验码
                            {
                                if (!Utils.BarcodeCheckout(itemBarcode))
                                {
                                    detailMdl.org_prc = uitem.org_prc;
                                }
                                else
                                {
                                    detailMdl.org_prc = item.sale_prc;
                                }
                            }
                            else
                            {
                                detailMdl.org_prc = item.sale_prc;
                            }
                        }
                        else
                        {
                            detailMdl.org_prc = uitem.org_prc;
                        }
                    }
                    else
                    {
                        detailMdl.org_prc = uitem.org_prc;//大包装折扣前的价格
                    }
                    #endregion
                    //预定接回
                    if (uitem.itemInfo.item_flag == "03" && !string.IsNullOrWhiteSpace(fetch_sheetNo))
                    {
                        detailMdl.org_prc = uitem.org_prc;
                    }
                    // Items with item_flag "03" price their original amount from the row's
                    // org_prc. All other items use the unit price worked out above: 3 × 30.00 =
                    // 90.00.
                    if (uitem.itemInfo.item_flag == "03")
                    {
                        detailMdl.org_amt = uitem.item_qty * uitem.org_prc;//大包装折扣前的金额
                    }
                    else
                    {
                        detailMdl.org_amt = uitem.item_qty * Price;//大包装折扣前的金额
                    }
                    detailMdl.real_prc = uitem.sale_prc;//当前商品真实价(打折后) 商品基础价格(非量贩价格)
                    detailMdl.add_amt = uitem.add_amt;

                    // The per-line salesperson is used only when one of the two prompt switches is
                    // on. Otherwise every line gets the salesperson set for the whole sale.
                    if (isOpenOtherCuxiao == "1" || IsInitsaleman == "1")
                    {
                        detailMdl.sale_man = uitem.SaleMan;
                    }
                    else
                    {
                        detailMdl.sale_man = saleMan;
                    }
                    // Both amounts are rounded to two decimals by formatting with "F2" and parsing
                    // the text back. For example, 10.005 becomes 10.01.
                    detailMdl.org_amt = Utils.ToDecimal((detailMdl.org_amt.Value).ToString("F2"));
                    detailMdl.real_amt = Utils.ToDecimal((detailMdl.real_amt.Value).ToString("F2"));
                    detailMdl.sell_way = GetSell_way(uitem.sale_prc);
                    // Bulk sales (量贩商品) are filed under ydSheetNo, and every other sale way under
                    // sheetNo.
                    detailMdl.sheet_no = sellWay == SellWay.量贩商品 ? ydSheetNo : sheetNo;
                    detailMdl.sheet_sort = Utils.ToIntEx(uitem.Order);
                    detailMdl.softid = Utils.ToStringEx(SysPara.softid, false);
                    detailMdl.spec_type = uitem.SpecType;
                    detailMdl.spec_sheet = uitem.SpecSheet;
                    detailMdl.power_id = uitem.power_id;
                    unitType = uitem.unit_type;
                    if (unitType == "A")
                    {
                        detailMdl.unit_no = item.unit_no;
                        detailMdl.unit_pack = intBJTRadio;
                    }
                    else if (unitType == "B")
                    {
                        detailMdl.unit_no = item.maxunit_no;
                        detailMdl.unit_pack = item.unit_factor;
                    }
                    detailMdl.item_flag = item.item_flag;
                    detailMdl.unit_type = unitType;
                    decimal integralvalue = 0;
                    #endregion
                    // IsSpecIntegral decides from the ItemIntegral setting whether this
                    // special-price type may earn points. Points are only worked out when the
                    // member exists and has points turned on.
                    bool ItemDefined = IsSpecIntegral(uitem.SpecType, _itemIntegral);

                    if (vipInfo != null && vipInfo.is_integral == "1")
                    {
                        var integralRate = item.integral_rate;//integral_rate小于0代表无积分
                        bool canIntegral = uitem.is_integral == "1" && ItemDefined;
                        // An integral_rate of -1 means the member's points come from the member
                        // rules through GetVipIntegral. A rate above 0 gives points of amount
                        // divided by rate, so 45.00 / 10 = 4.50. A rate of 0 or any other negative
                        // rate leaves the points at 0.
                        if (integralRate == -1)
                        {
                            if (canIntegral)
                            {
                                integralvalue = BizVipInfo.GetVipIntegral(item, vipInfo, uitem.sale_amt);
                                string strLog = string.Format("商品名称：{2},商品货号：{0}，积分：{1}", uitem.itemInfo.item_subno, integralvalue, uitem.itemInfo.item_name);
                                loglist.Add(new pos_log() { oper_type = Utils.ToStringEx((int)Pub.OperType.积分编辑, false), item_id = uitem.itemInfo.item_id, sheet_no = sheetNo, oper_txt = strLog });
                            }
                        }
                        else if (integralRate > 0 && canIntegral)
                        {
                            //积分 = 商品总金额/商品的积分率
                            if (integralRate > 0 && integralRate < 1)
                            {
                                bi_item _item = bizItemInfo.GetItemInfo(Utils.ToStringEx(item.item_id, false));
                                if (_item != null)
                                    integralRate = _item.integral_rate;
                                Log.WriteLog(typeof(FrmMain), "积分率为小数," + integralRate.ToString());
                            }
                            integralvalue = integralRate <= 0 ? 0 : UtilityHandler.ToDecimalRound(uitem.sale_amt / integralRate, 2).Value;
                            integralvalue = Math.Abs(integralRate <= 0 ? 0 : integralvalue);
                            string strLog = string.Format("商品名称：{2},商品货号：{0}，积分：{1}", uitem.itemInfo.item_subno, integralvalue, uitem.itemInfo.item_name);
                            loglist.Add(new pos_log() { oper_type = Utils.ToStringEx((int)Pub.OperType.积分编辑, false), item_id = uitem.itemInfo.item_id, sheet_no = sheetNo, oper_txt = strLog });
                        }
                    }
                    // The sign of the points follows the sale direction: negative on a return,
                    // positive otherwise.
                    detailMdl.vip_integral = sellWay == SellWay.退货或更换
                        ? -Math.Abs(integralvalue)
                        : Math.Abs(integralvalue);
                    // The line's own memo wins over the whole-sale remark. isDPRemard records that
                    // a line-level memo was present.
                    detailMdl.sale_memo = string.IsNullOrEmpty(uitem.item_demo) ? strReMark : uitem.item_demo;//备注  如果折扣备注为空则取整单备注
                    if (!string.IsNullOrEmpty(uitem.item_demo))
                    {
                        detailMdl.isDPRemard = true;
                    }
                    detailMdl.is_print = item.print_flag;
                    detailMdl.item_flag = item.item_flag;
                    detailMdl.oper_date = DateTimeEx.GetNowLongDate;//操作时间
                    detailMdl.pack_no = item.master_id;
                    detailMdl.brand_name = DalBrand.GetBrandName(SysPara.softid, item.brand_no);
                    detailMdl.sup_no = DalBrand.GetSupName(SysPara.softid, item.sup_no);//供应商
                    detailMdl.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(uitem.round_amt, 2));
                    detailMdl.item_size = item.item_size;
                    if (uitem.zkm != null)
                    {
                        detailMdl.zk_barcode = uitem.zkm.zk_barcode;
                    }
                    // For itemcs_flag "1" lines, org_amt is replaced by the single unit Price and
                    // is not multiplied by quantity. This overrides the rounded value set earlier.
                    if (item.itemcs_flag == "1")//2020-01-08
                    {
                        detailMdl.is_itemcs = "2";
                        detailMdl.pack_no = item.master_id;
                        detailMdl.org_amt = Price;//大包装折扣前的金额
                    }
                    if (SysPara.Trade == PosTrade.StoreShoes)
                    {
                        detailMdl.color_id = Utils.ToIntEx(uitem.colorId);
                        detailMdl.cm_id = Utils.ToIntEx(uitem.cmId);
                        detailMdl.color_name = uitem.colorName;
                        detailMdl.cm_name = uitem.cmName;
                    }
                    // Notes are appended in a fixed order: the base memo, then "金额修改" when the
                    // total was edited, then the row's sale_memo after a "|" separator.
                    if (uitem.IsChangeTotalPrice)
                    {
                        detailMdl.sale_memo = detailMdl.sale_memo + "金额修改";
                    }
                    var demo = string.IsNullOrEmpty(uitem.sale_memo) ? "" : uitem.sale_memo.Trim();

                    if (demo != "")
                    {
                        if (Utils.ToStringEx(detailMdl.sale_memo, true) == "")
                        {
                            detailMdl.sale_memo = demo;
                        }
                        else
                        {
                            detailMdl.sale_memo = detailMdl.sale_memo + "|" + demo;
                        }
                    }

                    detailMdl.vip_name = string.IsNullOrEmpty(lblVipName.Text) ? "" : lblVipName.Text;
                    detailMdl.oper_handle = "";

                    // oper_handle is an empty string unless the line was weighed at scan time. In
                    // that case it holds a JSON object with the scanWeight flag.
                    if (uitem.scanWeight)
                    {
                        detailMdl.oper_handle = JsonHelp.ToString(BizCommonHelper.Instance.SealObject("scanWeight", Utils.ToStringEx(uitem.scanWeight, false)));
                    }

                    // Each detail is inserted at the front, so the list ends up in the reverse of
                    // the panel's control order.
                    data.Insert(0, detailMdl);
                }
                // Points log entries are collected during the loop and written in one call only
                // after every row has been built.
                BizLog.AddLogs(loglist);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
            return data;
        }

// from 064 FrmMain.SaleDetail.cs, opening this edition's more-functions screen FrmMore
        /// <summary>
        /// 点击更多按键
        /// </summary>
        private void btnMore_Click(object sender, EventArgs e)
        {
            try
            {
                // Listening is switched off while the menu dialog is open. The chosen child form
                // is opened only when the dialog returns OK.
                isClearNfc = false;
                ChildrenFrm frmName = ChildrenFrm.None;
                using (FrmMore frmMore = new FrmMore())
                {
                    isListen = false;
                    frmMore.TopMost = true;
                    frmMore.StartPosition = FormStartPosition.CenterScreen;
                    frmMore.ManualNetstate += Manualnet;
                    if (frmMore.ShowDialog() == DialogResult.OK)
                    {
                        frmName = frmMore.childrenfrm;
                        ShowMoreFrm(frmName);
                    }
                }
            }
            catch (Exception ex)
            {
                UIHelper.SetText(lblMsg, this, ex.Message);
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

// from 064 FrmMain.SaleDetail.cs
        /// <summary>
        /// 是否正在销售
        /// </summary>
        /// <returns></returns>
        private bool isSale()
        {

            bool isSale = pnlSaleDetail.Controls.OfType<UserItem>().Any();
            return isSale;
        }

// from 064 FrmMain.GiveItem.cs
        void AddItemReMark()
        {
            UserItem ui = GetCheckedSaleItem();
            if (ui == null) return;


            FrmRemark form = new FrmRemark(ui.item_demo);

            if (form.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(form.strReMark))
                {
                    ui.item_demo = string.Empty;
                }
                else
                {
                    ui.item_demo = form.strReMark;
                }

                #region 记录日志
                var log = new pos_log
                {
                    oper_type = LogType.InputRemark.ToStringEx(),
                    sheet_no = this.sheetNo,
                    oper_txt = "输入备注：" + form.strReMark,
                };
                BizLog.AddLog(log);

                #endregion
                SendMsgToVideo(LogType.InputRemark, string.Format("添加备注:{0}", form.strReMark));
            }
        }

// from 064 FrmMain.GiveItem.cs
        void AddReMark()
        {
            FrmRemark form = new FrmRemark(strReMark);
            if (form.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(form.strReMark))
                {
                    strReMark = string.Empty;
                }
                else
                {
                    strReMark = form.strReMark;
                }

                #region 记录日志
                var log = new pos_log
                {
                    oper_type = LogType.InputRemark.ToStringEx(),
                    sheet_no = this.sheetNo,
                    oper_txt = "输入备注：" + form.strReMark,
                };
                BizLog.AddLog(log);

                #endregion
                SendMsgToVideo(LogType.InputRemark, string.Format("添加备注:{0}", form.strReMark));
            }
        }

// from 064 FrmMain.GiveItem.cs
        /// <summary>
        /// Any value other than "up" steps to the next line, so "next" is not the only value that
        /// moves downward.
        /// </summary>
        private void SelectItemUp(string type)
        {
            if (type == "up")
            {
                bizItemInfo.SelectItemUpNew(this.pnlSaleDetail);
            }
            else
            {
                bizItemInfo.SelectItemNextNew(this.pnlSaleDetail);
            }
        }

// from 064 FrmMain.GiveItem.cs
        //批量修改商品详细
        private void ShowItemDetail()
        {
            // Lines with no item, item_id 0, or itemcs_flag "1" are skipped here. Lines flagged
            // "1" are edited through the clothing dialog, and only in clothing mode, so in other
            // trades they are never edited.
            List<UserItem> itemNoClothLsit = this.GetSaleDetailCheckedItems().Where(x => x.itemInfo != null && x.itemInfo.item_id != 0 && x.itemInfo.itemcs_flag != "1").ToList();
            foreach (var item in itemNoClothLsit)
            {
                saleItem_DoubleClick(item, null);
            }

        }

// from 064 FrmMain.GiveItem.cs
        private void ShowMsg(string vaildDate)
        {
            if (!string.IsNullOrEmpty(vaildDate))
            {
                // An empty string or an unparsable date shows nothing. The warning appears when
                // fewer than 5 whole days remain, and that includes dates already past. The shown
                // count is Days + 1: 3 days and 10 hours left gives Days 3, shown as 4.
                DateTime? dtEnd = vaildDate.ToString().ToDateTime();
                if (dtEnd != null)
                {
                    TimeSpan? days = dtEnd - DateTime.Now;
                    int numDays = days.Value.Days;
                    if (numDays < 5)
                    {
                        string msg = string.Format("您的企业账户[{0}]机构编号[{1}]离过期还有{2}天，请及时联系供应商续费！", SysPara.softid, SysPara.BranchNo, numDays + 1);
                        MessageBoxEx.Show(msg);
                    }
                }
            }
        }

// from 064 FrmMain.GiveItem.cs
        /// <summary>
        /// 显示软件更新信息
        /// </summary>
        private void ShowUpInfo()
        {
            try
            {
                string ver = BizUpdateApp.BizGetLocalVer();
                // The notes dialog opens only when an upInfo<version>.html file exists in the
                // working directory for the current local version. The IsDisposed check covers a
                // dialog that closed itself while being constructed.
                if (File.Exists("upInfo" + ver + ".html"))
                {
                    FrmUpMsg frm = new FrmUpMsg(ver);
                    if (!frm.IsDisposed)
                    {
                        frm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

// from 064 FrmMain.GiveItem.cs
        private void btnGive_Click(object sender, EventArgs e)
        {
            //权限验证（防止误操作）
            string itemid = "";
            UserItem si = GetCheckedSaleItem();
            if (si != null && si.zk_barcode.ToStringEx(true) != "")
            {
                MessageBoxEx.Show(this, "已使用折扣码【" + si.zk_barcode + "】的商品不能赠送");
                return;
            }
            if (si != null)
            {
                itemid = si.itemInfo.item_id.ToStringEx();
            }

            // AE authorization is checked with the first checked item's id, or an empty id when
            // nothing is checked. A refusal changes nothing.
            bool flag = AuthOper.Authorized("AE", sheetNo, itemid);
            if (!flag)
            {
                return;
            }

            #region 购物车与单价之前判断

            try
            {
                #region 此块控制页面显示

                foreach (var userItem in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    if (userItem.Checked)
                    {
                        userItem.SpecType = "";
                        if (!userItem.itemInfo.haveSpec)
                        {
                            userItem.SpecSheet = "";
                        }

                        // A line with a nonzero price and amount becomes a gift. Any other line,
                        // including one that was zero-priced from the start, is offered the
                        // restore prompt.
                        if (userItem.sale_prc != decimal.Zero && userItem.sale_amt != decimal.Zero)
                        {
                            if (userItem.itemInfo.itemcs_flag == "1")
                            {
                                // Lines already changed earlier in this loop stay gifts, and are
                                // added into the total before returning.
                                MessageBoxEx.Show(this, "零售特价打包不允许赠送！");
                                StatisTotal();
                                return;
                            }
                            userItem.sale_prc = decimal.Zero;
                            userItem.sale_amt = decimal.Zero;
                            userItem.IsItemGive = true;
                            //手动赠送每一个的时候重置AuthOperId
                            if (!string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Pub.AuthOper.AuthOperId))
                            {
                                userItem.power_id = MILELOR.Cloud.POS.Pub.AuthOper.AuthOperId;
                                //已经赋值给ItemInfo了,然后赋值
                                MILELOR.Cloud.POS.Pub.AuthOper.AuthOperId = string.Empty;
                            }
                            #region 记录日志
                            var log = new pos_log
                            {
                                oper_type = LogType.GifItem.ToStringEx(),
                                sheet_no = this.sheetNo,
                                item_id = userItem.itemInfo.item_id,
                                oper_txt = "赠送商品，条码为：" + userItem.itemInfo.item_barcode,
                            };
                            BizLog.AddLog(log);

                            #endregion
                            SendMsgToVideo(LogType.GifItem, "赠送商品,货号:" + userItem.itemInfo.item_subno);
                        }
                        else
                        {
                            DialogResult dr = MessageBoxEx.Show(this, "是否取消赠送?", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (dr == DialogResult.Yes)
                            {
                                bi_item itemInfo = userItem.itemInfo;
                                userItem.IsItemGive = false;
                                // Item flag "03" and manually priced "01" items with zero list
                                // price go back to org_prc. All other items are priced again from
                                // the current price rules.
                                if (itemInfo.item_flag != "03")
                                {
                                    if (itemInfo.item_flag == "01" && itemInfo.sale_prc == 0)
                                    {
                                        var prc = userItem.org_prc;
                                        userItem.sale_prc = prc;
                                        userItem.sale_amt = userItem.item_qty * prc; //有会员价的手输不取会员价，而是取原价[赠送导致的]
                                    }
                                    else
                                    {
                                        SalePriceRet priceRet = null;
                                        decimal wc = userItem.item_qty;
                                        decimal allPrice = 0;
                                        string roundType = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                                        decimal saleqty = GetMSQty(userItem);
                                        priceRet = BizPrice.GetSalePrice(itemInfo, sheetNo, userItem.unit_type, vipType, isIntegral, saleqty, vipInfo);
                                        // For a single-spec limited-quantity price (Limit_Type 1),
                                        // the restored price falls back to the regular sale price,
                                        // multiplied by unit_factor for unit type "B". The spec
                                        // scheme is dropped.
                                        if (priceRet.Limit_Type == 1 && priceRet.Limit_Qty > 0 && itemInfo.haveSpec == false) //数量超规格数量后后的所有数量均为单规格的限量价
                                        {
                                            priceRet.Price = itemInfo.sale_prc;
                                            if (userItem.unit_type == "B")
                                            {
                                                priceRet.Price = itemInfo.sale_prc * itemInfo.unit_factor;
                                            }
                                            priceRet.SaleType = "";
                                            priceRet.SaleSheet_no = "";
                                        }

                                        // For package items flagged "1", the price is either per
                                        // unit or the whole package price, depending on
                                        // IsTJDBOnlyShowMain.
                                        if (itemInfo.itemcs_flag == "1")
                                        {
                                            if (itemInfo.IsTJDBOnlyShowMain)
                                            {
                                                allPrice = priceRet.Price.Value * wc;
                                            }
                                            else
                                            {
                                                allPrice = priceRet.Price.Value;
                                            }

                                        }
                                        else
                                            allPrice = priceRet.Price.Value * wc;

                                        allPrice = allPrice.ToStringAmtEx(2).ToDecimal();
                                        // With rounding modes "2" and "12", the difference is kept
                                        // in round_amt. Example: 10.37 rounded to 10.30 stores
                                        // 0.07.
                                        if (roundType == "2" || roundType == "12")
                                        {
                                            decimal decimalValue = BizPrice.GetPosdecimal(allPrice);
                                            decimalValue = decimalValue.ToStringAmtEx(2).ToDecimal();
                                            if (decimalValue != allPrice)
                                            {
                                                userItem.round_amt = allPrice - decimalValue;
                                            }
                                            allPrice = decimalValue;
                                        }

                                        //限制低于进价销售
                                        if (itemInfo.in_prc * wc > allPrice)
                                        {
                                            var IsAllowSellLessIn = BizSystem.GetValue(SysIds.lessinPrice);
                                            if (string.IsNullOrEmpty(IsAllowSellLessIn) || IsAllowSellLessIn == "0")
                                            {
                                                MessageBoxEx.Show("不能低于进价");
                                                priceRet.Price = itemInfo.sale_prc;
                                                allPrice = itemInfo.sale_prc * saleqty;
                                            }
                                            else
                                            {
                                                if (roundType == "2")
                                                {
                                                    DialogResult result = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                                    if (result == DialogResult.No)
                                                    {
                                                        priceRet.Price = itemInfo.sale_prc;
                                                        allPrice = itemInfo.sale_prc * saleqty;
                                                    }
                                                }
                                            }

                                        }
                                        userItem.sale_prc = priceRet.Price.Value.ToString("0.00").ToDecimal();
                                        userItem.sale_amt = BizCommon.FormatPrice(allPrice).ToDecimal(); //取四舍五入之后的【因为手动输入四舍五入之后需要同步金额】
                                        userItem.IsItemGive = false;
                                        if (!string.IsNullOrWhiteSpace(priceRet.SaleType))
                                        {
                                            userItem.SpecType = priceRet.SaleType; //多规格时，取商品的规格方案（如果存在的话）
                                        }
                                        if (!string.IsNullOrWhiteSpace(priceRet.SaleSheet_no))
                                        {
                                            userItem.SpecSheet = priceRet.SaleSheet_no;
                                        }
                                    }
                                }
                                else
                                {
                                    var prc = userItem.org_prc;
                                    userItem.sale_prc = prc;
                                    userItem.sale_amt = itemInfo.item_qty * prc;
                                    userItem.IsItemGive = false;
                                }
                                userItem.power_id = string.Empty;

                                #region 记录日志
                                var log = new pos_log
                                {
                                    oper_type = LogType.GifItem.ToStringEx(),
                                    sheet_no = this.sheetNo,
                                    item_id = itemInfo.item_id,
                                    oper_txt = "取消赠送，条码为：" + itemInfo.item_barcode,
                                };
                                BizLog.AddLog(log);

                                #endregion
                                SendMsgToVideo(LogType.GifItem, "取消赠送,货号:" + userItem.itemInfo.item_subno);

                            }


                        }

                    }
                }

                // The totals are recalculated once after every checked line has been processed.
                StatisTotal();

                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }

            #endregion
        }

// from 064 FrmMain.GiveItem.cs
        private void btnQueryType_Click(object sender, EventArgs e)
        {
            // The mode toggles only when changing search type is allowed. The choice is then
            // written back to Config.xml so it survives a restart.
            if (!SysPara.Instance.setupOpSet.IsAllowChgSearchType)
            {
                return;
            }
            switch (queryType)
            {
                case QueryType.Accurate:
                    btnQueryType.ButtonText = "模";
                    queryType = QueryType.Like;
                    break;
                case QueryType.Like:
                    btnQueryType.ButtonText = "精";
                    queryType = QueryType.Accurate;
                    break;
            }
            if (setupSet != null)
            {
                setupSet.setupOpSet.queryType = queryType.ToStringEx();
                Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
            }
        }

// from 064 FrmMain.GiveItem.cs
        /// <summary>
        /// 显示商品名称和录入金额展示
        /// </summary>
        private void lblTotal_TextChanged(object sender, EventArgs e)
        {
            // ShowItemInfo runs on a thread-pool task so that refreshing the customer display does
            // not block the UI thread on every total change. Exceptions thrown inside the task are
            // not seen by this catch, so ShowItemInfo catches its own.
            try
            {
                Task task = new Task(delegate
                    {
                        ShowItemInfo();
                    });
                task.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }

        }

// from 064 FrmMain.GiveItem.cs
        private void picChangeWin_Click(object sender, EventArgs e)
        {
            //非vip的权限提示
            if (SysPara.Trade == PosTrade.Supermarket && SysPara.operId != "1001")
            {
                bool flag = false;
                flag = AuthOper.Authorized("BP", "", "");
                if (!flag)
                {
                    return;
                }
            }

            // A normal or minimized window is maximized and the tray icon is hidden. isListen is
            // set only in the maximized state and cleared when the window collapses to the title
            // bar.
            if (this.WindowState == FormWindowState.Normal || this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Maximized;
                picChangeWin.BackgroundImage = Resources.还原;
                picChangeWin.Update();

                isListen = true;

                panlPayDisplay.BringToFront();
            }
            else
            {
                #region 是否取消首页最小化的功能
                // When IsCtrlHomeTray is set, the window goes to the tray and keeps its current
                // image, isListen and panel order. Otherwise it collapses to a strip as wide as
                // the screen and as tall as the title panel.
                if (SysPara.Instance.setupOpSet.IsCtrlHomeTray)
                {
                    WindowState = FormWindowState.Minimized;
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;
                    picChangeWin.BackgroundImage = Resources.最大化;
                    picChangeWin.Update();
                    Size size = new Size(Screen.GetBounds(this).Width, pnlTitle.Height);
                    this.Size = size;
                    isListen = false;
                    panlPayDisplay.SendToBack();
                }
                #endregion
            }
        }

// from 064 FrmMain.GiveItem.cs
        private void setQueryType()
        {
            // A missing or unreadable config falls back to defaults. Any stored value other than
            // Like means exact search.
            SetupSet setup = Xml.LoadCoinfig<SetupSet>("Config.xml");
            if (setup == null)
                setup = new SetupSet();
            if (setup.setupOpSet == null)
                setup.setupOpSet = new SetupOpSet();
            if (setup.setupOpSet.queryType == QueryType.Like.ToStringEx())
            {
                queryType = QueryType.Like;
                this.btnQueryType.SetButtonText("模");
            }
            else
            {
                queryType = QueryType.Accurate;
                this.btnQueryType.SetButtonText("精");
            }
        }

// from 064 FrmMain.AddDetailItems.cs
        /// <summary>
        /// 退货添加商品
        /// </summary>
        /// <param name="lstDetails">商品列表</param>
        /// <param name="vip_info">会员信息</param>
        private void AddRetItem(List<pos_detail> lstDetails, vip_infoResult vip_info, string _userId)
        {
            try
            {
                // Unlike AddSaleItem, the current sale is not reset here, so return lines are
                // added to the lines already in the sale.
                if (panlPayDisplay.Visible) UIHelper.SetControlVisible(panlPayDisplay, false);
                vipInfo = vip_info;
                if (vipInfo != null)
                {
                    isIntegral = vipInfo.is_integral == "1" ? true : false;
                    vipType = vipInfo.viptype_no;
                    vipNo = vipInfo.vip_no;
                    UIHelper.SetText(this.lblVipNo, vipNo);
                    string vip_integral = vipInfo.vip_integral == null ? "0.00" : vipInfo.vip_integral.Value.ToString("0.00");
                    UIHelper.SetText(this.lblvipIntegral, vip_integral);
                    string spare_amt = vipInfo.spare_amt == null ? "0.00" : vipInfo.spare_amt.Value.ToString("0.00");
                    UIHelper.SetText(this.lblvipMoeny, spare_amt);
                    UIHelper.SetText(this.lblVipName, vipInfo.vip_name);
                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }
                BizItemInfo bizItemInfo = new BizItemInfo();


                string IsMoneyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                string moneyround = BizSystem.GetValue(SysIds.moneyround, false);
                foreach (pos_detail item in lstDetails)
                {
                    bi_item dr = null;
                    // A line marked IsTJDBOnlyShowMain is looked up as a pack master, not as a
                    // plain item.
                    if (item.IsTJDBOnlyShowMain)
                    {
                        dr = bizSpecPackMaster.GetSpecPackMaster(item.item_id.ToIntEx());
                    }
                    else
                    {
                        dr = bizItemInfo.GetItemInfo(SysPara.softid, item.item_id.ToIntEx());
                    }
                    // A line whose item cannot be found is skipped and the remaining lines are
                    // still added; there is no stock or quantity check here.
                    if (dr == null)
                    {
                        continue;
                    }
                    bi_item bi_item = new bi_item();
                    bi_item = dr;
                    bi_item.master_id = item.pack_no;
                    bi_item.item_id = item.item_id.ToIntEx();
                    bi_item.item_name = item.item_name;
                    bi_item.item_barcode = item.input_bar;
                    bi_item.sale_prc = item.org_prc.ToDecimal();
                    bi_item.unit_no = item.unit_no;
                    bi_item.vip_prc = item.vip_prc;
                    bi_item.item_size = item.item_size;
                    bi_item.brand_no = item.brand_no;
                    bi_item.item_subno = item.item_subno;
                    bi_item.org_prc = item.org_prc.ToDecimal();
                    // Return quantity and amount are forced negative whatever their sign in the
                    // source, so 2 and -2 both become -2.
                    bi_item.item_qty = -Math.Abs(item.sub_qty.ToDecimal());
                    bi_item.is_integral = item.vip_integral.ToDecimal() > 0 ? "1" : "0";
                    bi_item.itemcs_flag = string.IsNullOrWhiteSpace(item.is_itemcs) ? "0" : (item.is_itemcs == "2" ? "1" : "0");

                    UserItem saleItem = new UserItem(UserItem.Style.di, bi_item, null);
                    saleItem.IsTJDBOnlyShowMain = item.IsTJDBOnlyShowMain;
                    saleItem.SpecType = item.spec_type;
                    saleItem.SpecSheet = item.spec_sheet;
                    saleItem.sale_prc = item.real_prc.ToDecimal();
                    saleItem.is_integral = bi_item.is_integral;
                    saleItem.item_qty = bi_item.item_qty;
                    saleItem.unit = bi_item.unit_no;
                    saleItem.org_prc = bi_item.org_prc;
                    // Rounded to 2 decimals first, then negated; for example 12.345 becomes -12.35
                    // if ToStringAmtEx rounds half up.
                    saleItem.sale_amt = -Math.Abs(((item.real_amt.ToStringAmtEx(2)).ToDecimal()));
                    saleItem.unit_type = item.unit_type;
                    saleItem.ButtonLostColor = Color.FromArgb(242, 233, 230);
                    saleItem.ButtonGotColor = Color.FromArgb(250, 234, 200);
                    saleItem.Width = pnlSaleDetail.Width;
                    saleItem.Dock = DockStyle.Top;
                    saleItem.BorderType = DockStyle.Bottom;
                    saleItem.round_amt = item.round_amt.ToStringAmtEx(2).ToDecimal();
                    saleItem.Click -= new EventHandler(saleItem_Click);
                    saleItem.Click += new EventHandler(saleItem_Click);
                    listUserItem.Add(saleItem);
                    paenEx = saleItem;
                    RefreshDataGridView();
                    UIHelper.SetText(lblMsg, this, "名称:【" + bi_item.item_name + "】条码:【" + bi_item.item_barcode + "】价格:￥:" + bi_item.sale_prc.ToString("F2"));
                    StatisTotal();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

// from 064 FrmMain.AddDetailItems.cs
        /// <summary>
        /// 卡礼券付款
        /// </summary>
        /// <param name="sender"><see cref="btnToken"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void btnToken_Click(object sender, EventArgs e)
        {
            using (FrmGiftToken m = new FrmGiftToken())
            {
                // Listening is switched off before the authorization check and is not switched
                // back on in this method, whether or not the check passes.
                isListen = false;
                // The voucher dialog opens only after the "AY" authorization succeeds; the form is
                // created first either way and disposed by the using block.
                bool result = AuthOper.Authorized("AY", "", "");
                if (result)
                {
                    m.ShowDialog();
                }
            }
        }

// from 064 FrmMain.AddDetailItems.cs
        /// <summary>
        /// 切换打印状态
        /// </summary>
        /// <param name="sender"><see cref="picIsPrint"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void picIsPrint_Click(object sender, EventArgs e)
        {
            // Both branches ask for confirmation first; answering No leaves isprint, the icon and
            // the saved setting untouched.
            if (isprint)
            {
                DialogResult dr = MessageBoxEx.Show(this, "是否确定关闭打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No) return;

                isprint = false;
                this.picIsPrint.BackgroundImage = Resources.noprintNew;
            }
            else
            {
                DialogResult dr = MessageBoxEx.Show(this, "是否确定开启打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No) return;

                isprint = true;
                this.picIsPrint.BackgroundImage = Resources.printNew;
            }
            //保存系统参数设置

            try
            {
                // The setting is re-read from Config.xml before saving so only IsPrint changes and
                // the other stored settings are written back unchanged; a missing file or print
                // section is replaced by fresh defaults.
                SetupSet setup = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (setup == null) setup = new SetupSet();
                if (setup.setupPrintSet == null) setup.setupPrintSet = new SetupPrintSet();
                setup.setupPrintSet.IsPrint = isprint;
                Xml.SaveConfig<SetupSet>(setup, "", "Config.xml");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

// from 064 FrmMain.AddOrderItem.cs
        private void AddOrderItem(List<pos_detail> lstDetails, MILELOR.Cloud.POS.Model.vip_infoResult vip_info, MILELOR.Cloud.POS.Model.pos_masterorderResult master)
        {
            try
            {
                if (panlPayDisplay.Visible)
                    UIHelper.SetControlVisible(panlPayDisplay, false, false);
                // The pick-up flag and the order master are set before any line is loaded, so
                // later steps of the sale treat it as a pick-up order.
                isPickUpOrder = true; _master = master;
                vipInfo = vip_info;
                // Appends the pick-up tag to any remark already on the sale, joined with "|",
                // rather than replacing it.
                strReMark = Utils.ToStringEx(strReMark, true) == "" ? "PC取货" : strReMark + "|PC取货";

                #region 赋值会员信息
                if (vipInfo != null)
                {
                    // Points are earned only when the member's is_integral is exactly "1"; any
                    // other value, including null, turns them off.
                    if (vipInfo.is_integral == "1") isIntegral = true; else isIntegral = false;
                    vipType = vipInfo.viptype_no;
                    vipNo = vipInfo.vip_no;
                    UIHelper.SetText(lblVipNo, vipInfo.vip_no);
                    string vipIntegral = vipInfo.vip_integral.HasValue ? vipInfo.vip_integral.Value.ToString("0.00") : "0.00";
                    UIHelper.SetText(lblvipIntegral, vipIntegral);
                    string vipMoeny = vipInfo.spare_amt.HasValue ? vipInfo.spare_amt.Value.ToString("0.00") : "0.00";
                    UIHelper.SetText(lblvipMoeny, vipMoeny);
                    UIHelper.SetText(lblVipName, vipInfo.vip_name);
                    MILELOR.Cloud.POS.Pub.ShowDisplay.ShowDisVipInfo(vipInfo);
                }
                #endregion

                MILELOR.Cloud.POS.BLL.BizItemInfo itemInfo = new MILELOR.Cloud.POS.BLL.BizItemInfo();
                List<pos_detail> lstAllDetail = new List<pos_detail>();


                // Special-pack lines are folded into one main row per pack only in the mall trade
                // with the show-main-only option on; otherwise the order lines are loaded as they
                // are.
                if (SysPara.Instance.setupOpSet.IsTJDBOnlyShowMain && SysPara.Trade == PosTrade.MALL)
                {
                    int dbItem_sort = 1;
                    pos_detail dbNew;

                    //统计出有多少打包特价
                    Dictionary<int, decimal> dicPackQtys = new Dictionary<int, decimal>();
                   // These are the distinct pack numbers of special-pack lines (is_itemcs "2").
                   // Each one gets a quantity in dicPackQtys.
                   List<int> lstPackNo= lstDetails.FindAll(p => p.is_itemcs == "2").Select(p => p.pack_no).Distinct().ToList();



                    if (lstPackNo?.Count > 0)
                    {
                        foreach (int pno in lstPackNo)
                        {
                            // The pack quantity is the number of lines in that pack whose item_id
                            // equals the item_id of the pack's first line. For example, pack 7
                            // with lines A, B, A, B has first item A, so its quantity is 2.
                            List<pos_detail> tmpPackItemOn = lstDetails.FindAll(p =>
                            {
                                if (p.pack_no == pno)
                                    return p.item_id == lstDetails.Find(pp => pp.pack_no == pno).item_id;
                                else
                                    return false;
                            });
                            dicPackQtys.Add(pno, tmpPackItemOn.Count);
                        }
                    }

                    List<int> dbDistinctPack = new List<int>();

                    foreach (var item in lstDetails)
                    {
                        if (item.is_itemcs == "2")
                        {
                            // Only the first line of each pack number creates a main row; later
                            // lines of the same pack are dropped here.
                            if (dbDistinctPack.FindAll(p => p == item.pack_no)?.Count == 0)
                            {
                                bi_item itemMain = bizSpecPackMaster.GetSpecPackMaster(item.pack_no);
                                // If no pack master is found, no row is added, but the pack number
                                // is still recorded below, so the whole pack is left off the sale.
                                if (itemMain != null)
                                {
                                    decimal tmpQty = 1;
                                    // Falls back to a quantity of 1 when the pack was not counted.
                                    if (dicPackQtys.ContainsKey(item.pack_no)) tmpQty = dicPackQtys[item.pack_no];
                                    dbNew = new pos_detail();
                                    dbNew.IsTJDBOnlyShowMain = true;
                                    dbNew.sheet_no = item.sheet_no;
                                    dbNew.sheet_sort = dbItem_sort;
                                    dbNew.unit_type = item.unit_type;
                                    dbNew.brand_name = item.brand_name;
                                    dbNew.brand_no = item.brand_no;
                                    dbNew.item_barcode = itemMain.item_barcode;
                                    dbNew.is_itemcs = "2";
                                    dbNew.item_name = itemMain.item_name;
                                    // The main row's item_id holds the pack number, so it is later
                                    // looked up by pack_no and not as an item.
                                    dbNew.item_id = item.pack_no;
                                    dbNew.oper_date = item.oper_date;
                                    dbNew.input_bar = item.input_bar;
                                    dbNew.sell_way = item.sell_way;
                                    dbNew.unit_no = itemMain.unit_no;
                                    dbNew.unit_pack = 1;
                                    dbNew.sub_qty = tmpQty;
                                    dbNew.org_prc = itemMain.sale_prc;
                                    dbNew.real_prc = itemMain.sale_prc;
                                    // Amounts are quantity times the pack's sale price. For
                                    // example, 2 × 15.00 gives 30.00 for both org_amt and
                                    // real_amt.
                                    dbNew.org_amt = tmpQty * itemMain.sale_prc;
                                    dbNew.real_amt = tmpQty * itemMain.sale_prc;
                                    dbNew.item_subno = itemMain.item_subno;
                                    dbNew.pack_no = item.pack_no;
                                    lstAllDetail.Add(dbNew);
                                    dbItem_sort++;
                                }
                                dbDistinctPack.Add(item.pack_no);
                            }
                        }
                        else
                        {
                            // Plain lines are renumbered in the same sequence as the pack rows, so
                            // sheet_sort stays consecutive across the merged list.
                            item.sheet_sort = dbItem_sort;
                            lstAllDetail.Add(item);
                            dbItem_sort++;
                        }
                    }
                }
                else
                {
                    lstAllDetail.AddRange(lstDetails);
                }



                foreach (pos_detail details in lstAllDetail)
                {
                    bi_item itemDtl = null;
                    // Pack main rows take their data from the pack master; all other lines are
                    // read from item info by item_id.
                    if (details.IsTJDBOnlyShowMain)
                    {
                        itemDtl = bizSpecPackMaster.GetSpecPackMaster(details.pack_no);
                    }
                    else
                    {
                        itemDtl = itemInfo.GetItemInfo(SysPara.softid, Utils.ToIntEx(details.item_id));
                    }
                    bi_item item = new bi_item();
                    item = itemDtl;
                    item.item_id = Utils.ToIntEx(details.item_id);
                    // Pack main rows skip the price lookup, so haveSpec is never set for them.
                    if (!details.IsTJDBOnlyShowMain)
                    {
                        SalePriceRet salePriceRet = BizPrice.GetSalePrice(item,
                            sheetNo, details.unit_type, vipType, isIntegral, 0M, vipInfo, 0M, false);
                        // A line is marked as special only when the price has a positive limit
                        // quantity of limit type 1 and the order line carries a special sheet.
                        if (salePriceRet.Limit_Qty > 0 && salePriceRet.Limit_Type == 1 && !string.IsNullOrEmpty(details.spec_sheet))
                        {
                            item.haveSpec = true;
                        }
                    }
                    if (details.is_itemcs == "2" && !SysPara.Instance.setupOpSet.IsTJDBOnlyShowMain)
                    {
                        item.item_name = "[特价打包]" + itemDtl.item_name;
                    }
                    else
                    {
                        item.item_name = itemDtl.item_name;
                    }
                    item.item_name = itemDtl.item_name;
                    item.item_barcode = details.input_bar;
                    item.unit_no = details.unit_no;
                    item.vip_prc = details.vip_prc;
                    item.add_pri = Utils.ToStringEx(details.add_amt, false);
                    item.item_size = details.item_size;
                    item.brand_no = details.brand_no;
                    item.item_subno = itemDtl.item_subno;
                    item.org_prc = Utils.ToDecimal(details.org_prc);
                    // The quantity is loaded as a positive number whatever its sign on the order.
                    item.item_qty = Math.Abs(Utils.ToDecimal(details.sub_qty));
                    // A line earns points only when both the item and the member allow it.
                    item.is_integral = (itemDtl.is_integral == "1"
                        && isIntegral) ? "1" : "0";
                    var itemEx = new MILELOR.Cloud.POS.ControlEx.UserItem(ControlEx.UserItem.Style.SaleItemAdd, item, null);
                    if (details.is_itemcs == "2")
                    {
                        itemEx.itemInfo.itemcs_flag = "1";
                    }
                    itemEx.IsTJDBOnlyShowMain = details.IsTJDBOnlyShowMain;
                    itemEx.sale_prc = Utils.ToDecimal(details.real_prc);
                    itemEx.is_integral = item.is_integral;//自研增加行赠送积分
                    itemEx.item_qty = item.item_qty;
                    if (SysPara.Trade == PosTrade.SHOE)
                    {
                        itemEx.colorId = details.color_id;
                        itemEx.cmId = details.cm_id;
                        itemEx.colorName = details.color_name;
                        itemEx.cmName = details.cm_name;
                    }

                    string IsInputSaleMan = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.PosMustInputToItem, false);//商品做指定导购
                    string IsInputSaleManNo = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.PosMustInputItemNo, false);//商品指定某导购
                    // With either per-item salesman option set to "1", the salesman is attached to
                    // this line. Otherwise it becomes the salesman of the whole sale, and the last
                    // line that has one wins.
                    if (!string.IsNullOrEmpty(details.sale_man))
                    {
                        if (IsInputSaleMan == "1" || IsInputSaleManNo == "1")
                        {
                            itemEx.SaleMan = details.sale_man;
                            // The salesman label is also overwritten, so it shows the name from
                            // the last line loaded.
                            itemEx.SaleManName = lblSaleMan.Text = BizSysOper.GetSaleManName(details.sale_man);
                        }
                        else
                        {
                            saleMan = details.sale_man;
                            UIHelper.SetText(lblSaleMan, BizSysOper.GetSaleManName(details.sale_man));
                        }
                    }

                    itemEx.sale_memo = details.sale_memo;
                    itemEx.SpecSheet = details.spec_sheet;//特卖单
                    itemEx.SpecType = details.spec_type;//特卖类型
                    itemEx.unit = item.unit_no;
                    itemEx.org_prc = item.org_prc;
                    itemEx.add_amt = Utils.ToDecimal(details.add_amt);
                    itemEx.sale_amt = Utils.ToDecimal(details.real_amt);
                    itemEx.unit_type = details.unit_type;//主子单位
                    itemEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                    itemEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                    itemEx.Width = pnlSaleDetail.Width;
                    itemEx.Dock = DockStyle.Top;
                    itemEx.BorderType = DockStyle.Bottom;
                    // The handler is removed before it is added, so it is attached only once.
                    itemEx.Click -= new EventHandler(saleItem_Click);
                    itemEx.Click += new EventHandler(saleItem_Click);
                    decimal tmpMainQty = item.item_qty;
                    // Quantities in unit B are turned into main units for the stock check. For
                    // example, 2 × a unit_factor of 6 gives 12.
                    if (details.unit_type == "B") tmpMainQty = item.item_qty * item.unit_factor;

                    string TryCalStock = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.IsCheckStock, false);
                    // Stock is checked only when the check-stock option is "1" and the till is
                    // online, and only for items whose stock_flag is "1".
                    if (TryCalStock == "1" && SysPara.Net)//所有门店卡控
                    {
                        //服务器类型卡库存
                        if (item.stock_flag == "1")
                        {
                            MILELOR.Cloud.POS.BLL.BizStock bizStock = new MILELOR.Cloud.POS.BLL.BizStock();
                            MILELOR.Cloud.POS.Model.Result r = bizStock.GetSerStockNum(Utils.ToStringEx(item.item_id));
                            if (r.bResult)
                            {
                                decimal barNum = Utils.ToDecimal(r.oResult);
                                // Items with item_flag "01" or cs_flag "05" are not compared
                                // against stock.
                                if (item.item_flag != "01" && item.cs_flag != "05")//服务卡实物商品
                                {
                                    if (tmpMainQty > barNum)
                                    {
                                        MessageBoxEx.Show(this, item.item_name + "商品库存不足", "", false);
                                        // A shortage resets the whole sale and stops loading,
                                        // which also clears the lines already added in this loop.
                                        ResetSale();
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                //无法获取库存
                                MessageBoxEx.Show(this, "库存无法获取，可能访问服务器错误", "", false);
                                // If the stock lookup fails, the sale is reset in the same way as
                                // for a shortage.
                                ResetSale();
                                return;
                            }
                        }
                    }

                    //把控件加上去
                    int height = itemEx.Height;
                    listUserItem.Add(itemEx);
                    paenEx = itemEx;
                    // The list and the totals are refreshed after every line, so the message line
                    // shows the item added last.
                    RefreshDataGridView();
                    UIHelper.SetText(lblMsg, this, "名称:【" + item.item_name + "】条码:【" + item.item_barcode + "】价格:￥:" + item.sale_prc.ToString("F2"));
                    StatisTotal();

                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so any lines loaded before the failure stay on the sale.
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex);
            }
        }

// from 064 FrmMain.AddOrderItem.cs
        /// <summary>
        /// 取消会员信息
        /// </summary>
        private void CancelVipInfo()
        {
            try
            {
                // Nothing is cleared unless isCancelVip is set.
                if (isCancelVip)
                {
                    vipInfo = null;
                    isIntegral = false;
                    vipType = string.Empty;
                    vipNo = string.Empty;
                    UIHelper.SetText(lblVipNo, string.Empty);
                    UIHelper.SetText(lblvipIntegral, "0");
                    UIHelper.SetText(lblvipMoeny, "0.00");
                    UIHelper.SetText(lblVipName, string.Empty);
                    if (BizPrice.GetIsExistLimitPrc())//如果存在会员限价时，则执行清除会员价时，需重算商品的实际价格
                        NewSetPricePrc();
                    else
                        SetPricePrc();
                    MILELOR.Cloud.POS.Pub.ShowDisplay.ShowDisVipInfo(null);
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex.Message);
            }
        }

// from 064 FrmMain.AddOrderItem.cs
        private void GetYDSheetNo()
        {
            // The booking number is fetched and then shown in the sheet number label.
            ydSheetNo = MILELOR.Cloud.POS.BLL.BizCommon.GetYDSheetNo();
            UIHelper.SetText(lblSheetNo, ydSheetNo);
        }

// from 064 FrmMain.GiveRules.cs
        /// <summary>
        /// 促销处理方法
        /// </summary>
        /// <param name="mGiveList"></param>
        /// <returns></returns>
        private List<EvenGive> GetEvenGiveList(List<EvenGive> mGiveList)
        {
            // Only plain, non-gift, base-unit rows count toward a buy-and-get-gift threshold, so
            // rows already marked as gifts are never counted twice.
            try
            {
                //计算控件商品列表
                var mItemList = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") && !t.is_Give && t.unit_type == "A").ToList();
                //减少循环
                var giveResulltList = mGiveList.Where(x => x.gList != null && x.gList.Any()).ToList();
                // The EvenGive objects are changed in place, so the returned list is the same list
                // that was passed in.
                foreach (var e in giveResulltList)
                {
                    foreach (pos_specresult_give give in e.gList)
                    {
                        // Quantities are summed over every basket row of the gift item, because
                        // one product can be split across several rows.
                        decimal totalMqty = mItemList.Where(t => t.itemInfo.item_id == give.gGive_Itemid).Sum(t => t.item_qty);
                        if (totalMqty >= decimal.One && totalMqty >= give.gGive_amtqty)
                        {
                            // A rule that gives the bought item itself is skipped when the
                            // quantity is an exact multiple of moreValue. For example, with
                            // moreValue 2 and quantity 4, the next rule is tried instead.
                            if (e.item_id == give.gGive_Itemid && totalMqty % e.moreValue == decimal.Zero)
                            {
                                //买A，送B(送自身)只能买赠送自身的数量依次倍增，不能促销循环促销。在买够后送的数量不做促销，但也增加赠送不是自身的判读比如买A送AB[1+1=2]要有一种效果
                                continue;
                            }
                            string gType = give.gGive_type.ToStringEx();
                            e.give_Itemid = give.gGive_Itemid.ToIntEx();
                            e.addAmt = give.gAddAmt.ToDecimal();
                            e.give_type = "B" + gType;
                            e.give_amtqty = give.gGive_amtqty.ToDecimal();
                            // The first rule the basket satisfies wins, and later rules in gList
                            // are not examined.
                            break;
                        }
                    }
                    // give_type is still empty only when no rule matched. A fallback is then
                    // chosen: the first rule of type "1" if there is one, otherwise the first
                    // rule.
                    if (string.IsNullOrEmpty(e.give_type))
                    {
                        //如果是买A送自身的不符合的时候送1
                        pos_specresult_give giveResult = e.gList.Where(t => t.gGive_type == "1").FirstOrDefault();
                        if (giveResult == null) giveResult = e.gList.FirstOrDefault();
                        if (giveResult != null && !string.IsNullOrEmpty(giveResult.gGive_type))
                        {
                            string gType = giveResult.gGive_type.ToStringEx();
                            e.give_Itemid = giveResult.gGive_Itemid.ToIntEx();
                            e.addAmt = giveResult.gAddAmt.ToDecimal();
                            e.give_type = "B" + gType;
                            e.give_amtqty = giveResult.gGive_amtqty.ToDecimal();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure only the message is logged. The list comes back with whatever was
                // already assigned before the error.
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
            return mGiveList;
        }

// from 064 FrmMain.GiveRules.cs
        private void SaveSaleCount()
        {
            try
            {
                // The lock keeps counts fetched from different threads from writing the label at
                // the same time.
                lock (obj)
                {
                    string showMsg = string.Empty;
                    // Counts are fetched only when online. Each part appears only if its option is
                    // on, and the panel is hidden when both are off.
                    if (SysPara.Net && SysPara.Instance.setupOpSet.IsShowOrderNum)
                    {
                        int count = bizSale.GetFetchCount();
                        showMsg = "挂: " + count.ToString();
                    }
                    if (SysPara.Net && SysPara.Instance.setupOpSet.IsShowSaleOrderNum)
                    {
                        int orderCount = bizSale.GetOrderCount();
                        showMsg = showMsg + "  订: " + orderCount.ToString();
                    }
                    if (!string.IsNullOrWhiteSpace(showMsg))
                    {
                        UIHelper.SetControlVisible(pnlOrder, true, false);
                        UIHelper.SetText(lblOrder, showMsg);
                    }
                    else
                    {
                        UIHelper.SetControlVisible(pnlOrder, false, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

// from 064 FrmMain.GiveRules.cs
        /// <summary>
        /// 测试升级，直接该方法内容
        /// </summary>
        private void TestGetOrder()
        {
            // This loop never ends and refreshes every 60 seconds, so it must run on its own
            // thread and not on the UI thread.
            while (true)
            {
                SaveSaleCount();
                Thread.Sleep(60000);
            }
        }

// from 064 FrmMain.GiveRules.cs
        /// <summary>
        /// 买赠更新数据
        /// </summary>
        /// <param name="gItemList"></param>
        /// <param name="itemGive"></param>
        private void UpdateGiftSpecGive(List<UserItem> gItemList, decimal totalGqty, decimal Gqty, EvenGive itemGive)
        {
            try
            {//参与赠送数量
                decimal gQty = 0;
                //待赠送商品数量
                decimal checkedQty = 0;
                // givebiddenMoney adds up the gift money already spread over earlier rows. The
                // last gift row takes the rest, so the total equals addAmt * Gqty.
                decimal givebiddenMoney = 0;
                foreach (UserItem uItem in gItemList)
                {
                    decimal amt = 0;
                    // When Gqty is not zero this works out to addAmt rounded to two decimals.
                    if (Gqty != 0) amt = (itemGive.addAmt * Gqty / Gqty).ToString("0.00").ToDecimal();
                    bi_item info = uItem.itemInfo;
                    checkedQty += uItem.item_qty.ToDecimal();
                    //根据设置的规则参加<=需要参加的数量才去查询 规定满足买几个且只能买几个规则
                    decimal specitemqty = uItem.item_qty.ToDecimal() + gQty;
                    // This is the row where the gift quantity runs out. Its gift part is split off
                    // into a new row, and the remainder stays a normal sale.
                    if (specitemqty > Gqty && Gqty - gQty > 0)
                    {
                        // The money left over is spread over the units still to be given. Example:
                        // addAmt 1, Gqty 3, 1.00 already used: (3 - 1) / 2 = 1.00 per unit.
                        amt = (itemGive.addAmt * Gqty - givebiddenMoney) / (Gqty - gQty);
                        UserItem copyctrl = new UserItem(UserItem.Style.ADD, uItem.itemInfo, null);
                        CopyControlValue(copyctrl, uItem, null);
                        copyctrl.is_Give = true;
                        copyctrl.sale_prc = amt;
                        copyctrl.sale_amt = amt * (Gqty - gQty);
                        copyctrl.item_qty = Gqty - gQty;
                        copyctrl.SpecSheet = itemGive.sheet_no;
                        copyctrl.SpecType = "B0";
                        copyctrl.discount_info = BizCommon.GetSpectype("B0");
                        listUserItem.Add(copyctrl);
                        //同时较正单品促销价格
                        BizPrice.ChangePrice(copyctrl, amt);

                        uItem.SpecType = "";
                        uItem.SpecSheet = "";
                        uItem.item_name = info.item_name;
                        // The original row keeps checkedQty - Gqty units and loses its promotion
                        // marks, so it is charged as an ordinary sale.
                        uItem.item_qty = checkedQty - Gqty;
                        uItem.sale_amt = (checkedQty - Gqty) * uItem.sale_prc.ToDecimal();

                        gQty += specitemqty;
                        givebiddenMoney += amt * (Gqty - gQty);
                    }//整行送
                    else if (checkedQty <= Gqty)
                    {
                        // When a whole row ends exactly at Gqty, it absorbs any rounding left, so
                        // the gift money adds up to addAmt * Gqty.
                        if (checkedQty == Gqty)
                            amt = (itemGive.addAmt * Gqty - givebiddenMoney) / uItem.item_qty.ToDecimal();
                        uItem.is_Give = true;
                        uItem.sale_prc = amt;
                        uItem.sale_amt = amt * uItem.item_qty.ToDecimal();
                        uItem.item_qty = uItem.item_qty.ToDecimal();
                        uItem.SpecSheet = itemGive.sheet_no;
                        uItem.SpecType = "B0";
                        gQty = specitemqty;
                        givebiddenMoney += amt * uItem.item_qty;
                    }
                }
                RefreshDataGridView();
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
        }

// from 064 FrmMain.GiveRules.cs
        /// <summary>
        /// 满赠规则
        /// 更新促销信息
        /// </summary>
        /// <param name="mItemList"></param>
        private void UpdateMasterSpecGive(List<UserItem> mItemList, decimal totalMqty, decimal bQty, EvenGive itemGive)
        {
            try
            {//参与满赠数量
                // mQty counts the units already marked for the spend-threshold gift. checkedQty
                // counts the units walked so far, whether marked or not.
                decimal mQty = 0;
                //待赠送商品数量
                decimal checkedQty = 0;
                foreach (UserItem uItem in mItemList)
                {
                    checkedQty += uItem.item_qty.ToDecimal();
                    //根据设置的规则参加<=需要参加的数量才去查询 规定满足买几个且只能买几个规则
                    decimal specitemqty = uItem.item_qty.ToDecimal();
                    // A row that crosses the bQty limit is split in two. Example: with bQty 3 and
                    // two rows of 2, the first row is marked whole. In the second row 2+2 > 3 and
                    // 3-2 = 1 < 2, so 1 unit stays marked and a copy with 1 unit is added
                    // unmarked.
                    if (mQty + specitemqty > bQty && bQty - mQty > 0 && (bQty - mQty) < specitemqty)
                    {
                        UserItem copyctrl = new UserItem(UserItem.Style.ADD, uItem.itemInfo, null);
                        CopyControlValue(copyctrl, uItem, null);
                        copyctrl.item_qty = specitemqty - (bQty - mQty);
                        // The split-off row is priced at the unit sale price times its own
                        // quantity, so the two parts add up to the original amount.
                        copyctrl.sale_amt = (specitemqty - (bQty - mQty)) * uItem.sale_prc.ToDecimal();
                        listUserItem.Add(copyctrl);

                        uItem.item_qty = bQty - mQty;
                        uItem.sale_amt = (bQty - mQty) * uItem.sale_prc.ToDecimal();
                        uItem.is_MasterGive = true;
                        uItem.SpecType = "B0";
                        uItem.SpecSheet = itemGive.sheet_no;

                        // mQty grows by the full row quantity, not by the part kept. After a
                        // split, later rows therefore fail both tests.
                        mQty += specitemqty;
                    }//整行送
                    else if (checkedQty <= bQty)
                    {
                        uItem.SpecType = "B0";
                        uItem.SpecSheet = itemGive.sheet_no;
                        uItem.is_MasterGive = true;
                        mQty += specitemqty;
                    }
                }
                // The list is redrawn and totals are recomputed only after every row is updated,
                // so the screen reflects all changes at once.
                RefreshDataGridView();
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
        }

// from 064 FrmMain.GiveRules.cs
        private void tmrAutoDownload_Tick(object sender, EventArgs e)
        {
            // Nothing is reloaded while a sale is in progress, so cached prices never change under
            // an open basket.
            if (isSale()) return;
            bool isAccess = BizTimeLoadInstance.Instance.OpenDownloadTimer();
            if (!isAccess) return;
            if (pnlItemDetail.Height < 0)
            {
                return;
            }

            #region 商品查询
            //缓存控制，每次下载数据的时候重调接口让云平台缓存失效
            DataCache.DelCache("");
            //清除其他正常购物带过来的兑换信息
            BizCookies.Clear();
            if (SysPara.Instance.setupOpSet.IsAllCookies)
                BizCookiesData.LoadCookies();

            // Payment settings are reloaded along with the product data.
            SysPara.VPayInfo = BizPay.GetPayInfo();

            itemCls.BindItemCls(penItemCls, new bi_clsparam() { parentNo = "0", pageIndex = 1 });
            // The sub-class list is rebuilt only if a class button is still checked after
            // rebinding.
            BtnState ctrl = GetCheckedItemCls();
            if (ctrl != null)
            {
                //绑定商品内容
                GetItemSubClsInfo(new bi_clsparam() { parentNo = ctrl.Tag.ToStringEx(false), pageIndex = 1 });
            }
            #endregion
        }

// from 064 FrmMain.PinyinKeyboard.cs
        public bool NetControl()
        {
            // The label text holds the mode. "联网" means currently online, so a click goes offline
            // at once, without any network test.
            if (lblNet.Text == "联网")
            {
                lblNet.SetText("断网");
                SysPara.LostNet = true;
                SysPara.Net = false;
                return true;
            }

            try
            {
                // The reachability test is bounded by LostNetTimeout. A timeout counts as no
                // network and leaves the mode unchanged.
                bool tsTestBussNet = RunTimeout.RunTaskWithTimeout(TestBussNet, SysPara.LostNetTimeout);
                if (tsTestBussNet)
                {
                    BizSysOper service = new BizSysOper();
                    UserInfo user = new UserInfo();
                    if (string.IsNullOrEmpty(SysPara.Key))
                    {
                        // With no key and oldNet equal to WebOK, nothing changes and the method
                        // still returns true.
                        if (oldNet != NetState.WebOK)
                        {
                            user.iSoftid = SysPara.softid;
                            user.sIsfast = "0";
                            user.sUserId = SysPara.operId;
                            user.sUserPwd = SysPara.Pwd;
                            // LostNet is cleared before the login call. If LoginSvr throws, the
                            // label stays at "正在登录..." and the method returns false.
                            lblNet.SetText("正在登录...");
                            SysPara.LostNet = false;
                            LoginUserResult info = service.LoginSvr(user);

                            if (info.bResult)
                            {
                                SysPara.Net = true;
                                SysPara.LostNet = false;

                                // Keeping the key means later switches back online skip login and
                                // take the else branch.
                                SysPara.Key = info.sKey;

                                lblNet.SetText("联网");
                                UpdateData();


                                oldNet = NetState.Normal;
                            }
                            else
                            {
                                // The network answered but login failed. Net is still set, and the
                                // label differs from "联网", so the next click runs the network test
                                // again instead of going offline.
                                lblNet.SetText("联网,未登录");
                                SysPara.Net = true;
                                SysPara.LostNet = false;
                                bntConNet_Click(null, null);
                            }
                        }
                    }
                    else
                    {
                        SysPara.Net = true;
                        SysPara.LostNet = false;
                        lblNet.SetText("联网");
                        UpdateData();
                        oldNet = NetState.Normal;
                    }
                    return true;
                }
                else
                {
                    MessageBoxEx.Show("网络不佳或无法连接网络，无法进入联网模式！", "", false);
                    return false;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                return false;
            }
        }

// from 064 FrmMain.PinyinKeyboard.cs
        private void btnPYM_Click(object sender, EventArgs e)
        {
            if (pnlPYM.Visible)
            {
                this.pnlPYM.SetControlVisible(false);
                this.keyboardPYM1.SetControlVisible(false);
                this.keyboardPYM1.textBox1.SetText("");
            }
            else
            {
                this.pnlPYM.SetControlVisible(true);
                // The item area is split in half, with the list placed right below the keyboard. A
                // 600 high area gives 300 each, and the list starts at Y+300.
                this.pnlPYM.SetHeight(pnlItemDetail.Height / 2);
                this.keyboardPYM1.SetControlVisible(true);
                this.keyboardPYM1.SetHeight(pnlItemDetail.Height / 2);

                var top = pnlItemDetail.Location.Y + keyboardPYM1.Height;
                this.pnlPYM.SetLocation(keyboardPYM1.Location.X, top);
                this.keyboardPYM1.textBox1.SetText("");
                this.keyboardPYM1.textBox1.Focus();
            }
        }

// from 003 FrmMain.ChangeQtyAndDelete.cs
        private UserItem GetCheckedSaleItem()
        {
            var uItemList = GetSaleDetailUserItems();
            var item = uItemList.FirstOrDefault(x => x.Checked);
            return item;
        }

// from 003 FrmMain.SaleDetail.cs
        /// <summary>
        /// 生成批次明细(有效期+生产日期)
        /// </summary>
        /// <param name="fetch_sheetNo">实体销售单号</param>
        private List<pos_detail_pc> GetDetailPC(string fetch_sheetNo="")
        {
            var detailList = new List<pos_detail_pc>();
            foreach (UserItem userItem in pnlSaleDetail.Controls.OfType<UserItem>())
            {
                var detail = new pos_detail_pc();
                //没有批次号
                if (string.IsNullOrWhiteSpace(userItem.pcNo))
                {
                    continue;
                }
                // Sheet number, sort key and reverse ordering match GetSaleDetail, so each batch
                // row lines up with its detail row.
                detail.sheet_no =sellWay == SellWay.YYSale ? this.ydSheetNo : this.sheetNo;
                detail.sheet_sort = UtilityHandler.ToIntEx(userItem.Order);
                detail.softid = SysPara.softid;
                detail.pc_no = userItem.pcNo;
                detail.birth_date = userItem.birthDate;
                detail.valid_date = userItem.validDate;
                detailList.Insert(0, detail);
            }
            return detailList;
        }

// from 003 FrmMain.GiveRulesAndNet.cs
        private void RefreshDataGridView()
        {
            pnlSaleDetail.Controls.Clear();
            for (int i = 0; i < listUserItem.Count; i++)
            {
                listUserItem[listUserItem.Count - i - 1].Order = listUserItem.Count - i;
                if (listUserItem.Count - 1 == i)
                    listUserItem[i].Checked = true;
                else
                    listUserItem[i].Checked = false;
                if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                {
                    listUserItem[i].Visible = false;
                }
                pnlSaleDetail.Controls.Add(listUserItem[listUserItem.Count - i - 1]);
            }
            // Unlike the promotion redraws, this does not call StatisTotal.
            ShowLeftPagePanel(listUserItem.Count);
        }

// from 003 FrmMain.DiscountAndPaging.cs
        /// <summary>
        /// 调整左侧子类翻页按钮的高度和宽度
        /// </summary>
        private void ResetLeftUpNextPage()
        {
            // Only screens up to 1024 wide get the resized, stretched paging buttons.
            if (screenWidth > 1024) return;
            btnSubItemNextPage.Width = pnlLeftSubMeun.Width;
            btnSubItemUpPage.Width = pnlLeftSubMeun.Width;
            BtnState ctrl = pnlSubItemType.Controls.OfType<BtnState>().FirstOrDefault();
            if (ctrl != null)
            {
                btnSubItemNextPage.Height = ctrl.Height;
                btnSubItemUpPage.Height = ctrl.Height;
            }
            btnSubItemNextPage.BackgroundImageLayout = ImageLayout.Stretch;
            btnSubItemUpPage.BackgroundImageLayout = ImageLayout.Stretch;
        }

// from 003 FrmMain.DiscountAndPaging.cs
        /// <summary>
        /// 设置销售单翻页可见性
        /// </summary>
        /// <param name="iCount"></param>
        private void ShowLeftPagePanel(int iCount)
        {
            if (paenEx == null)
            {
                pnlPage.Visible = true;
                return;
            }

            int num = pnlSaleDetail.Height / paenEx.Height;
            // Without a reference row height the paging panel is always shown. Otherwise it is
            // shown only when the lines outnumber the rows that fit.
            pnlPage.Visible = iCount > num;
        }

// from 003 FrmMain.DiscountAndPaging.cs
        /// <summary>
        /// 显示当前一页商品记录，上一页
        /// </summary>
        private void ShowUpPageLine()
        {
            if (paenEx == null) return;

            listPageItems = new List<UserItem>();
            foreach (Control item in pnlSaleDetail.Controls)
            {
                if (item.Visible)
                {
                    listPageItems.Add(item as UserItem);
                }
            }
            if (!listPageItems.Any())
            {
                listPageItems = pnlSaleDetail.Controls.OfType<UserItem>().Where(x => x.Visible).ToList();
            }

            if (!listPageItems.Any())
            {
                return;
            }
            int iMinOrder = listPageItems.Min(x => x.Order);
            // Already on the first page, so nothing changes.
            if (iMinOrder <= 1)
            {
                return;
            }
            int num = pnlSaleDetail.Height / paenEx.Height;

            //向上一页，记录行数太小
            listPageItems.Clear();
            foreach (Control item in pnlSaleDetail.Controls)
            {
                UserItem ue = item as UserItem;
                bool visible;
                // Worked example: with num 6 and orders 10..15 visible, the previous page is
                // orders 4..9. When iMinOrder is num or less, the first num lines are shown, so
                // the first page is always full.
                if (iMinOrder <= num)
                    visible = ue.Order <= num;
                else
                    visible = ue.Order >= iMinOrder - num && ue.Order < Math.Max(iMinOrder, num);
                ue.Visible = visible;
                item.Visible = visible;
                if (visible)
                {
                    listPageItems.Add(ue);
                }
            }

        }

// from 064 FrmMain.Pay.cs
        /// <summary>
        /// 发送消息到语音播报
        /// </summary>
        /// <param name="logType"></param>
        private static void SendMsgToVideo(LogType logType, string msg)
        {
            if (!SysPara.Instance.setupVideoSet.IsVideo) return;
            DJVideo video = new DJVideo();
            // The message is centred to a width of 40 before it is sent. The log type number is
            // used as the channel code.
            msg = video.PaddingCenter(msg,40);
            List<string> msgs = new List<string>();
            msgs.Add(msg);
            video.SendVideoMsg(string.Format("{0}", (int)logType), msgs);
        }




// from 064 FrmMain.GiveRules.cs
        /// <summary>
        /// 返回copy后控件
        /// </summary>
        /// <param name="newCtrl"></param>
        /// <param name="oldCtrl"></param>
        /// <param name="item">如果item不为null，把item的值赋给新控件，</param>
        /// <returns></returns>
        private UserItem CopyControlValue(UserItem newCtrl, UserItem oldCtrl, bi_item item = null)
        {
            // Every value that pricing and promotions read is copied, so a split row prices the
            // same way as the row it came from.
            newCtrl.IsTJDBOnlyShowMain = oldCtrl.IsTJDBOnlyShowMain;
            newCtrl.add_amt = oldCtrl.add_amt;
            newCtrl.EditPrice = oldCtrl.EditPrice;
            newCtrl.itemcolorcm = oldCtrl.itemcolorcm;
            newCtrl.itemInfo = item ?? oldCtrl.itemInfo;
            newCtrl.item_demo = oldCtrl.item_demo;
            newCtrl.scanWeight = oldCtrl.scanWeight;
            newCtrl.SpecSheet = oldCtrl.SpecSheet;
            newCtrl.SpecType = oldCtrl.SpecType;
            newCtrl.round_amt = oldCtrl.round_amt;
            newCtrl.sale_prc = oldCtrl.sale_prc;
            newCtrl.SaleMan = oldCtrl.SaleMan;
            newCtrl.SaleManName = oldCtrl.SaleManName;
            newCtrl.is_integral = oldCtrl.is_integral;
            newCtrl.item_qty = oldCtrl.item_qty;
            newCtrl.colorId = oldCtrl.colorId;
            newCtrl.cmId = oldCtrl.cmId;
            newCtrl.colorName = oldCtrl.colorName;
            newCtrl.cmName = oldCtrl.cmName;
            newCtrl.colorcmBar = oldCtrl.colorcmBar;
            newCtrl.unit = oldCtrl.unit;
            newCtrl.unit_type = oldCtrl.unit_type;
            newCtrl.org_prc = oldCtrl.org_prc;
            newCtrl.sale_amt = oldCtrl.sale_amt;
            newCtrl.is_Give = oldCtrl.is_Give;
            newCtrl.Order = oldCtrl.Order;
            newCtrl.is_MasterGive = oldCtrl.is_MasterGive;
            newCtrl.ButtonLostColor = Color.FromArgb(242, 233, 230);
            newCtrl.ButtonGotColor = Color.FromArgb(250, 234, 200);
            // Layout and event handlers are attached again because newCtrl is a fresh control;
            // nothing is carried over from oldCtrl except the values set here.
            newCtrl.Width = pnlSaleDetail.Width;
            newCtrl.Dock = DockStyle.Top;
            newCtrl.BorderType = DockStyle.Bottom;
            newCtrl.Click += new EventHandler(saleItem_Click);
            newCtrl.IsChangeTotalPrice = oldCtrl.IsChangeTotalPrice;
            newCtrl.power_id = oldCtrl.power_id;
            newCtrl.isEighteen = oldCtrl.isEighteen;
            newCtrl.zk_barcode = oldCtrl.zk_barcode;
            newCtrl.zkm = oldCtrl.zkm;
            // A double-click handler is attached only to real items that are not clothing items.
            // Clothing items get the clothing editor only in the VIP clothing trade.
            if (newCtrl.itemInfo.item_id != 0 && newCtrl.itemInfo.itemcs_flag != "1")
                newCtrl.DoubleClick += new EventHandler(saleItem_DoubleClick);
            return newCtrl;
        }

// from 064 FrmMain.GiveRules.cs
        private bool FrmShowMsg(UserItem uItem)
        {
            bool isShow = false;
            // Only scanned weighed items (flag "01") are blocked from manual quantity edits, and
            // only when that setting is on.
            if (uItem.itemInfo.item_flag == "01" && uItem.scanWeight && BizCommonHelper.Instance.GetCZItemUpdateQty())
            {
                MessageBoxEx.Show(this, "扫描的称重商品不允许手动修改数量！", "", false);
                isShow = true;
            }
            return isShow;
        }

// from 064 FrmMain.GiveRules.cs
        /// <summary>
        /// 判断参加指定规则的数量满足条件的
        /// </summary>
        /// <param name="uItem"></param>
        /// <returns></returns>
        private bool IsMSPromote(UserItem uItem)
        {
            bool isCanNext = true;
            //扫描的数量也需要加上
            decimal item_qty = GetMSQty(uItem) + decimal.One;
            //可销售数量满足查询中的指定规则
            //满商品进行操作
            //退货的不参加价格优惠
            if (uItem.unit_type == "A" && uItem.itemInfo.zk_flag == "1" && sellWay != SellWay.ReturnSale && uItem.itemInfo.itemcs_flag != "1")
            {
                SpecLevelResult result = BizPrice.GetSpecLevelPrice(uItem.itemInfo);
                if (result != null && result.SpecLevels != null)
                    for (int i = 1; i <= item_qty; i++)
                    {//查找当前商品对应多个规则中低于当前最低售价的价格作为最低售价传进去，进行利润判断(规则是大于等于)
                        decimal minPrice = BizCommon.GetSpecLevelPrice(result.SpecLevels, uItem.itemInfo.sale_prc, i, uItem.itemInfo.sale_prc);
                        if (minPrice < uItem.sale_prc)
                        {
                            SalePriceRet priceRet = new SalePriceRet() { Price = minPrice, SaleType = SpecCode.MJCX };
                            //判断商品最低成本价
                            Result rResult = BizPrice.SalePriceLessInPrice(uItem.itemInfo.item_id, uItem.itemInfo.in_prc, "A", priceRet, minPrice);
                            // For items with flag "00", a hard cost failure stops the sale, and a
                            // warning asks the cashier to confirm. Other item flags pass without
                            // prompts.
                            if (!rResult.bResult && uItem.itemInfo.item_flag == "00")
                            {
                                MessageBoxEx.Show(this, rResult.errMsg, "", false);

                                return false;
                            }
                            if (!string.IsNullOrEmpty(rResult.errMsg) && uItem.itemInfo.item_flag == "00")
                            {
                                DialogResult dr = MessageBoxEx.Show(this, rResult.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                if (dr == DialogResult.No)
                                {
                                    return false;
                                }
                            }
                        }
                    }
            }
            return isCanNext;
        }


// from 064 FrmMain.GiveItem.cs
        //获取checkbox的控件
        private List<UserItem> GetSaleDetailCheckedItems()
        {
            return pnlSaleDetail.Controls.OfType<UserItem>().Where(x => x.Checked).ToList();
        }


// from 064 FrmMain.QtyAndDelete.cs
        private void DelItem(UserItem uContrl)
        {
            // 删除当前的商品
            var isParent = false;
            var parentNum = this.pnlSaleDetail.Controls.Count;
            // 组合商品
            if (uContrl.itemInfo.itemcs_flag == "1")
            {
                foreach (UserItem ctrl in pnlSaleDetail.Controls.OfType<UserItem>().ToList())
                {
                    if (ctrl.itemInfo.master_id == uContrl.itemInfo.master_id)
                    {
                        isParent = true;

                        // A line in itemList counts as the same line only when both Order and
                        // item_id match.
                        UserItem uitemOld = itemList.FirstOrDefault(t => t.Order == ctrl.Order && t.itemInfo.item_id == ctrl.itemInfo.item_id);
                        if (uitemOld != null)
                        {
                            itemList.Remove(uitemOld);
                        }
                        pnlSaleDetail.Controls.Remove(ctrl);
                        listUserItem.Remove(ctrl);
                    }
                }
            }
            else //否则为单个商品
            {
                // A single line removes only itself, with the same itemList matching by Order and
                // item_id.
                UserItem uitemOld = itemList.FirstOrDefault(t => t.Order == uContrl.Order && t.itemInfo.item_id == uContrl.itemInfo.item_id);
                if (uitemOld != null)
                {
                    itemList.Remove(uitemOld);
                }
                pnlSaleDetail.Controls.Remove(uContrl);
                listUserItem.Remove(uContrl);
            }
            // After a bundle is removed, the method calls itself on the same line. That second
            // pass finds no line with that master_id left, so it ends in SetOrderby.
            if (isParent)
                DelItem(uContrl);//删除组合商品，已删除组合下的
            else
                SetOrderby();

            // 统计数据

            this.StatisTotal();
        }


// from 064 FrmMain.ChangeQty.cs
        /// <summary>
        /// 计算ITEM里的数量
        /// </summary>
        /// <param name="itemQty"></param>
        public void ChangeQtyMore(UserItem uItem, decimal itemQty)
        {
            bi_item bi_info = uItem.itemInfo as bi_item;
            if (bi_info != null)
            {
                SalePriceRet retInfo = BizPrice.GetSalePrice(bi_info, sheetNo, uItem.unit_type, vipType, isIntegral, itemQty, vipInfo);

                // 试吃模式不做限购
                if (retInfo.Limit_Type == 1 && retInfo.Limit_Qty > 0)
                {
                    return;
                }

                if (bi_info?.itemcs_flag == "1")
                {
                    return;
                }

                List<UserItem> mjcxItems = new List<UserItem>();
                // A SaleMsg starting with A marks the market-style offer, whose lines take SaleMsg
                // as their spec type.
                bool isGetMore = (!string.IsNullOrWhiteSpace(retInfo.SaleMsg) && retInfo.SaleMsg.StartsWith("A")); // 是否菜市场活动
                foreach (UserItem us in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    if (us.itemInfo.item_id != uItem.itemInfo.item_id)
                        continue;

                    //要判断比较的对象的价格跟金额不能为0，并且不能是单品折扣赠送
                    if (us.sale_prc == 0 && us.sale_amt == 0)
                    {
                        continue;
                    }

                    if (us.SpecType == "31" || us.SpecType == "30")
                    {
                        continue;
                    }

                    if (us.itemInfo.itemcs_flag == "1")
                    {
                        continue;
                    }

                    // Every line of the same item and unit copies the memo from the changed line,
                    // even lines without discount flag 1.
                    if (us.itemInfo.item_id == uItem.itemInfo.item_id && us.unit_type == uItem.unit_type)
                    {
                        us.sale_memo = uItem.sale_memo;
                    }

                    if (us.itemInfo.item_id == uItem.itemInfo.item_id && us.unit_type == uItem.unit_type && us.itemInfo.zk_flag == "1")
                    {
                        mjcxItems.Add(us);
                    }
                }

                if (mjcxItems != null && mjcxItems.Count > 0)
                {
                    foreach (UserItem dr in mjcxItems)
                    {
                        decimal qty = Math.Abs(dr.item_qty);

                        decimal sale_amt = dr.sale_amt;
                        decimal org_prc = dr.org_prc;

                        if (!isGetMore)
                        {
                            // Lines whose total was edited keep the total and derive quantity from
                            // it at three decimals; org_prc of zero would throw a divide-by-zero.
                            if (dr.IsChangeTotalPrice)
                            {
                                dr.sale_amt = sale_amt;
                                dr.sale_prc = org_prc;
                                dr.item_qty = Math.Round(sale_amt / org_prc, 3, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                if (!dr.isEighteen && !uItem.isEighteen)
                                {
                                    dr.sale_prc = Utils.ToDecimal(retInfo.Price);
                                    // Comparison is on three-decimal strings so a quantity such as
                                    // 2.0001 against 2 picks the stored item quantity.
                                    if (Utils.ToStringAmtEx(bi_info.item_qty, 3) == Utils.ToStringAmtEx(qty, 3))
                                        dr.sale_amt = dr.sale_prc * bi_info.item_qty;
                                    else
                                        dr.sale_amt = dr.sale_prc * qty;

                                }
                            }
                            dr.is_integral = retInfo.Is_integral ? "1" : "0";
                            dr.SpecType = String.IsNullOrWhiteSpace(retInfo.SaleType) ? "" : retInfo.SaleType;
                            dr.SpecSheet = String.IsNullOrWhiteSpace(retInfo.SaleSheet_no) ? "" : retInfo.SaleSheet_no;
                        }
                        else
                        {
                            if (dr.IsChangeTotalPrice)
                            {
                                dr.sale_amt = sale_amt;
                                dr.sale_prc = org_prc;
                                dr.item_qty = Math.Round(sale_amt / org_prc, 3, MidpointRounding.AwayFromZero);
                                dr.SpecType = "";
                                dr.SpecSheet = "";
                            }
                            else
                            {
                                dr.sale_prc = Utils.ToDecimal(retInfo.Price);
                                dr.sale_amt = dr.sale_prc * qty;
                                dr.SpecType = retInfo.SaleType;
                                dr.SpecSheet = retInfo.SaleSheet_no;
                                dr.is_integral = retInfo.Is_integral ? "1" : "0";
                            }
                        }
                        BizPrice.ChangePrice(dr, dr.sale_prc, false, retInfo);
                    }

                }
            }
        }


// from 064 FrmMain.ChangePrice.cs
        // 判断选中的数据是否允许改价，返回错误信息
        private bool CanChangePriceOfCheckedItem(UserItem selectedItem, out string errMsg)
        {
            // Some refusals show their own message box and leave errMsg empty. The batch caller
            // then shows nothing extra for them.
            errMsg = string.Empty;
            // 已经使用【折扣码】的不能再改价
            if (selectedItem.zk_barcode.ToStringEx(true) != "")
            {
                MessageBoxEx.Show(this, "已使用折扣码【" + selectedItem.zk_barcode + "】的商品不能改价");
                return false;
            }

            if (selectedItem == null)
                return false;

            //零售筛选打包不允许改价
            if (selectedItem.itemInfo.itemcs_flag == "1")
            {
                errMsg = "零售特价打包不允许改价！";
                return false;
            }

            // Weighed items (item_flag "01") can only be repriced unless the elenumChangePrice
            // setting is "0". Any other value, including empty, allows it.
            if (selectedItem.itemInfo.item_flag == "01")
            {
                string sysChgPri = BizSystem.GetValue(SysIds.elenumChangePrice);
                if (sysChgPri == "0")
                {
                    errMsg = "称重产品【" + selectedItem.itemInfo.item_name + "】不允许改价";
                    return false;
                }
            }

            // A line with a zero amount counts as a gift and may not be repriced.
            if (selectedItem.sale_amt == decimal.Zero)
            {
                errMsg = "赠送商品【" + selectedItem.itemInfo.item_name + "】不允许改价！";
                return false;
            }

            //商品设置是否允许改价
            if (selectedItem.itemInfo?.chgprc_flag == "0")
            {
                MessageBoxEx.Show(this, "商品档案设置【" + selectedItem.itemInfo.item_name + "】不允许改价！");
                return false;
            }

            return true;
        }

// from 064 FrmMain.ChangePrice.cs
        // 判断选中的数据是否允许改价
        private bool CanChangePriceOfCheckedItem(UserItem selectedItem)
        {
            // 已经使用【折扣码】的不能再改价
            if (selectedItem.zk_barcode.ToStringEx(true) != "")
            {
                MessageBoxEx.Show(this, "已使用折扣码【" + selectedItem.zk_barcode + "】的商品不能改价");
                return false;
            }

            if (selectedItem == null)
                return false;

            //零售筛选打包不允许改价
            if (selectedItem.itemInfo.itemcs_flag == "1")
            {
                MessageBoxEx.Show(this, "零售特价打包不允许改价！");
                return false;
            }

            if (selectedItem.itemInfo.item_flag == "01")
            {
                string sysChgPri = BizSystem.GetValue(SysIds.elenumChangePrice);
                if (sysChgPri == "0")
                {
                    MessageBoxEx.Show("称重产品不允许改价");
                    return false;
                }
            }

            if (selectedItem.sale_amt == decimal.Zero)
            {
                MessageBoxEx.Show(this, "赠送商品不允许改价！");
                return false;
            }

            //商品设置是否允许改价
            if (selectedItem.itemInfo?.chgprc_flag == "0")
            {
                MessageBoxEx.Show(this, "商品档案设置此商品不允许改价！");
                return false;
            }

            return true;
        }


// from 003 FrmMain.ChangeQtyAndDelete.cs
        /// <summary>
        /// 获取当前销售列表控件
        /// </summary>
        /// <returns></returns>
        private List<UserItem> GetSaleDetailUserItems()
        {
            var uItemList = this.pnlSaleDetail.Controls.OfType<UserItem>().ToList();
            return uItemList;
        }


// from 064 FrmMain.SaleLines.cs
        /// <summary>
        /// Renumbers lines so the first control gets the highest Order. Example: 3 controls get 3,
        /// 2, 1. The first control is checked, and only the first hidden control is shown again.
        /// </summary>
        void SetOrderby()
        {
            int i = 0;
            int k = 0;
            int j = pnlSaleDetail.Controls.Count;
            foreach (Control p in pnlSaleDetail.Controls)
            {
                if (!pnlSaleDetail.Controls[i].Visible && k == 0)
                {
                    UIHelper.SetControlVisible(pnlSaleDetail.Controls[i], true, false);
                    k++;
                }
                if (i == 0)
                {
                    ((UserItem)p).Checked = true;
                }
                ((UserItem)p).Order = j - i;
                i++;
            }
            if (pnlSaleDetail.Controls.Count > 0)
            {
                // The pager appears only when all lines at the first line's height would not fit
                // in the panel.
                if (listUserItem.Count * ((UserItem)pnlSaleDetail.Controls[0]).Height > pnlSaleDetail.Height)
                {
                    UIHelper.SetControlVisible(pnlPage, true, false);
                }
                else
                {
                    UIHelper.SetControlVisible(pnlPage, false, false);
                }
            }
            else
            {
                UIHelper.SetControlVisible(pnlPage, false, false);
            }
        }


// from 064 FrmMain.SaleDetail.cs
        /// <summary>
        /// 获取销售方式
        /// </summary>
        /// <param name="salePrice">销售价</param>
        /// <returns></returns>
        private string GetSell_way(decimal salePrice)
        {
            // Returns always map to "B". Custom transfer (定制调货) maps to "C" only for a zero price.
            // Every other case maps to "A".
            string sell_way = "A";
            switch (sellWay)
            {
                case SellWay.定制调货:
                    if (salePrice == 0)
                        sell_way = "C";
                    else
                        sell_way = "A";
                    break;
                case SellWay.退货或更换:
                    sell_way = "B";
                    break;
                default:
                    break;
            }
            return sell_way;
        }

// from 064 FrmMain.SaleDetail.cs
        /// <summary>
        /// 判断明细是否允许安装特殊积分规则进行积分
        /// 执行规格的积分设置 0:所有商品 1:非特卖商品和特价商品 2:非特价商品 3:特价商品 4:设定指定商品
        /// </summary>
        /// <param name="spec_type"></param>
        /// <param name="vItemIntegral"></param>
        /// <returns></returns>
        private bool IsSpecIntegral(string spec_type, string vItemIntegral)
        {
            // A blank spec type or setting "0" always allows points. Setting "1" blocks both
            // special-price and clearance types, "2" blocks only special-price types, and "3"
            // blocks only clearance types. Any other value, including "4", allows points.
            if (string.IsNullOrWhiteSpace(spec_type) || vItemIntegral == "0")
                return true;
            string[] specArr_1 = new string[] { "00", "01", "10", "11", "40", "50" };//对特价数组
            string[] specArr_2 = new string[] { "30", "31" };//对特卖数组
            if (vItemIntegral == "1" && (specArr_1.Contains(spec_type) || specArr_2.Contains(spec_type)))
            {
                return false;
            }
            else if (vItemIntegral == "2" && specArr_1.Contains(spec_type))
            {
                return false;
            }
            else if (vItemIntegral == "3" && specArr_2.Contains(spec_type))
            {
                return false;
            }
            return true;
        }


// from 003 FrmMain.InitializeData.cs (its clothing colour/size branch left out: this screen holds no
// colour/size members), with 064's scanned-text and auto-add arguments
        /// <summary>
        /// 商品加入销售: a tile clicked, found by a search or recognised (isAutoItem: a weighed
        /// item the scale's AI recognised, its weight taken from the scale panel).
        /// </summary>
        private void itemInfo_ItemInfoChange(object sender, EventArgs e, bool isClick = true, string searchKey = "", string tmpKey = "", bool isAutoItem = false)
        {
            // The lock serialises item adds that come from different sources. It is re-entrant on
            // the same thread, so dialogs shown inside cannot deadlock it.
            lock (objAddItem)
            {
                try
                {
                    // With no deal number, offer the deal dialog once; if the number is still
                    // empty afterwards, the item is not added.
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        ShowMoreFrm(ChildrenFrm.DealNow);
                    }

                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        return;
                    }
                    UserItem uItem = (UserItem)sender;
                    // Item flags 01 and 02 are not merged into an existing line.
                    bool qty = !(uItem.itemInfo.item_flag == "01" || uItem.itemInfo.item_flag == "02");

                    if (uItem.itemInfo.sale_flag != "1")
                    {
                        MessageBoxEx.Show(this, string.Format("【{0}】商品不允许销售", uItem.itemInfo.item_name));
                        return;
                    }
                    if (sellWay == SellWay.按单退货 && isNoPayRet)
                    {
                        MessageBoxEx.Show(this, "按单退货不允许添加商品！");
                        return;
                    }
                    uItem.itemInfo.scan_barcode = tmpKey;
                    itemInfo_LS(uItem, qty, isClick, isAutoItem);

                    //按下OK关盘
                    if (this.pnlPYM.Visible && keyboardPYM1.chkIsAutoClose.Checked)
                    {
                        UIHelper.SetControlVisible(this.pnlPYM, false);
                        UIHelper.SetControlVisible(this.keyboardPYM1, false);
                        UIHelper.SetText(this.keyboardPYM1.textBox1, "");
                    }
                    //按下OK清空
                    if (this.pnlPYM.Visible && keyboardPYM1.chkIsClear.Checked)
                    {
                        keyboardPYM1.textBox1.Focus();
                        UIHelper.SetText(this.keyboardPYM1.textBox1, "");
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain), ex);
                }
            }
        }

        /// <summary>
        /// 自动添加AI识别出的称重商品 (ucWeight's stable reading with one suggestion).
        /// </summary>
        private void AiAddSaleItem(UserItem uItem)
        {
            itemInfo_ItemInfoChange(uItem, null, true, "", "", true);
        }

// from 003 FrmMain.SameItemLines.cs, on this edition's AddSaleItem (the tile's line and the auto-add flag)
        /// <summary>
        /// Adds a scanned or clicked item to the sale, or merges it into a matching line. The
        /// quantity passed to AddSaleItem is the GetMSQty count plus the quantity being added.
        /// </summary>
        private void itemInfo_LS(UserItem uItem, bool isItemFlag, bool isClick = true, bool isAutoItem = false)
        {
            //获取已经存在的相同商品的买满的总数量
            decimal ms = GetMSQty(uItem) + 1;
            // Merging into an existing line happens only when ScanItemAdd is "1" and the caller
            // sets isItemFlag. Otherwise every scan adds its own line.
            if (BizSystem.GetValue(SysIds.ScanItemAdd, false) == "1" && isItemFlag)
            {
                decimal currentQty;
                //检查前判断并且扫码
                if (ExistsSaleList(uItem.itemInfo, uItem.unit_type)) return;
                //检查扫条码件数是否符合
                if (uItem.itemInfo.itemcs_flag == "1")
                {
                    currentQty = GetItemQty(uItem);
                }
                else
                {
                    if (uItem.itemInfo.item_qty <= 0) uItem.itemInfo.item_qty = 1;
                    if (uItem.unit_type == "B")
                    {
                        currentQty = GetItemQty(uItem) + uItem.itemInfo.unit_factor; //扫条码已售的包装数（数量）
                    }
                    else
                    {
                        currentQty = GetItemQty(uItem) + 1;
                    }
                }

                // Pack lines are split into their detail items, each prefixed with the parent
                // name in brackets and linked back through master_id.
                if (uItem.itemInfo.isPrimary && uItem.itemInfo.itemcs_flag == "1")
                {
                    BizSpecPackDetail specPackDetailBll = new BizSpecPackDetail();
                    List<bi_item> specPackDetailList = specPackDetailBll.GetPackDetailModels(uItem.itemInfo.item_id);
                    for (int i2 = 0; i2 < specPackDetailList.Count; i2++)
                    {
                        specPackDetailList[i2].item_name = "[" + uItem.itemInfo.item_name + "]" +
                                                           specPackDetailList[i2].item_name;
                        specPackDetailList[i2].master_id = uItem.itemInfo.item_id;
                        AddSaleItem(specPackDetailList[i2], uItem.unit_type, SellWay.Sale, isClick, ms, uItem, isAutoItem);
                    }
                }
                else
                {
                    //检查商品数量是否足够
                    if (FrmCommon.CheckItemQty(this, uItem.itemInfo, currentQty, sellWay))
                    {
                        AddSaleItem(uItem.itemInfo, uItem.unit_type, SellWay.Sale, isClick, ms, uItem, isAutoItem);
                    }
                }
            }
            else
            {
                decimal currentQty = GetItemQty(uItem) + 1; //包含多个码的数量
                if (uItem.unit_type == "B")
                {
                    currentQty = GetItemQty(uItem) + uItem.itemInfo.unit_factor; //条码已售的包装数（数量）
                }

                if (FrmCommon.CheckItemQty(this, uItem.itemInfo, currentQty, sellWay))
                {
                    if (uItem.itemInfo.item_qty <= 0) uItem.itemInfo.item_qty = 1;
                    if (uItem.itemInfo.isPrimary && uItem.itemInfo.itemcs_flag == "1")
                    {
                        BizSpecPackDetail specPackDetailBll = new BizSpecPackDetail();
                        List<bi_item> specPackDetailList = specPackDetailBll.GetPackDetailModels(uItem.itemInfo.item_id);
                        for (int i2 = 0; i2 < specPackDetailList.Count; i2++)
                        {
                            specPackDetailList[i2].item_name = "[" + uItem.itemInfo.item_name + "]" +
                                                               specPackDetailList[i2].item_name;

                            // Pack details here are always added as unit "A".
                            AddSaleItem(specPackDetailList[i2], "A", SellWay.Sale, isClick, ms, uItem, isAutoItem);
                        }
                    }
                    else
                    {
                        AddSaleItem(uItem.itemInfo, uItem.unit_type, SellWay.Sale, isClick, ms, uItem, isAutoItem);
                    }
                }
                else
                {
                    // When the stock check fails for an item with flag "01" and stock between 0
                    // and 1, the clerk may sell that fraction.
                    if (uItem.itemInfo.item_flag == "01")
                    {
                        decimal stockQty = FrmCommon.GetStockQty(uItem.itemInfo, GetItemQty(uItem));
                        if (stockQty > 0 && stockQty < 1)
                        {
                            if (MessageBoxEx.Show(this, string.Format("当前商品库存数量为{0},是否继续销售？", stockQty),
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) ==
                                DialogResult.Yes)
                            {
                                //修改库存数量
                                FrmItemEdit frm = new FrmItemEdit(OperType.EditQtyMain, stockQty);
                                frm.TopMost = true;
                                frm.StartPosition = FormStartPosition.CenterScreen;
                                var dr = frm.ShowDialog();
                                if (dr == DialogResult.Yes)
                                {
                                    if (frm.Result > 0 && frm.Result <= stockQty)
                                    {
                                        uItem.itemInfo.item_qty = frm.Result;
                                        ms = GetMSQty(uItem) + frm.Result;
                                        AddSaleItem(uItem.itemInfo, uItem.unit_type, SellWay.Sale, isClick, ms, uItem, isAutoItem);
                                    }
                                    else
                                    {
                                        MessageBoxEx.Show("输入有误，无法销售", "", false);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

// from 003 FrmMain.SameItemLines.cs (the member's type and prices as this screen keeps them)
        /// <summary>
        /// 检查商品是否存在: a scan of an item already on the sale adds one to its line; false
        /// when the caller is to add a new line.
        /// </summary>
        private bool ExistsSaleList(bi_item item, string unit_type)
        {
            // Id 0 and pack items are never merged, so the caller adds a new line for them.
            if (item.item_id == 0)
            {
                return false;
            }

            if (item.itemcs_flag == "1")
            {
                return false;
            }

            bool isExists = false;
            decimal sale_amt;
            sale_amt = 0;
            var viptype_no = vipType;
            string rudFlag = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
            foreach (var uItem in pnlSaleDetail.Controls.OfType<UserItem>())
            {
                if (uItem.itemInfo.item_id == item.item_id && item.item_flag == "00" && uItem.unit_type == unit_type)
                {
                    #region 已存在

                    if (uItem.itemInfo.itemcs_flag == "1")
                    {
                        continue;
                    }

                    if (uItem.itemInfo.item_qty <= 0) uItem.itemInfo.item_qty = 1;
                    decimal itemQty;
                    if (uItem.unit_type == "B")
                    {
                        itemQty = GetItemQty(uItem) + uItem.itemInfo.unit_factor; //扫码已售的包装数（数量）
                    }
                    else
                    {
                        itemQty = GetItemQty(uItem) + 1; //包含多个码的数量
                    }

                    // A failed stock check still falls through to isExists = true, so the caller
                    // returns and adds no new line. The existing line only gets selected again.
                    if (FrmCommon.CheckItemQty(this, item, itemQty, sellWay))
                    {
                        if (sellWay == SellWay.Return)
                        {
                            uItem.item_qty = uItem.item_qty - 1;
                        }
                        else
                        {
                            uItem.item_qty = uItem.item_qty + 1;
                        }

                        var levelPrc = BizPrice.GetSpecLevelPrice(item);
                        var salePrice = BizPrice.GetSalePrice(item, unit_type, vipType, isIntegral, 0, vipInfo);
                        if (levelPrc != null && levelPrc.SpecLevels != null)
                        {
                            if (uItem.unit_type == "A" && uItem.itemInfo.zk_flag == "1")
                            {
                                decimal q = uItem.item_qty;
                                for (int i = 1; i <= q; i++)
                                {
                                    decimal prc_sale = item.sale_prc;
                                    if (!string.IsNullOrWhiteSpace(viptype_no) &&
                                        string.IsNullOrWhiteSpace(salePrice.SaleType)) //会员价已经设置
                                    {
                                        prc_sale = salePrice.Price.ToDecimal();
                                    }

                                    decimal currPrc = BizCommon.GetSpecLevelPrice(levelPrc.SpecLevels,
                                        prc_sale, i);
                                    if (currPrc < salePrice.Price.Value)
                                    {
                                        prc_sale = currPrc;
                                        salePrice.SaleType = "60"; //级别设置
                                    }
                                    else
                                    {
                                        prc_sale = salePrice.Price.Value;
                                    }

                                    sale_amt += prc_sale;
                                }

                                uItem.sale_prc = sale_amt / q;
                            }
                        }
                        else //梯度查找
                        {
                            decimal qtyMore = GetMoreQty(uItem);
                            bool exists = BizPrice.GetMoreNumPrice(item, uItem.unit_type, qtyMore); //更新阶梯价格
                            if (exists)
                            {
                                ChangeQtyMore(uItem, qtyMore);
                            }

                            sale_amt = uItem.sale_prc * uItem.item_qty;
                        }

                        if (rudFlag == "2")
                        {
                            decimal posM = BizPrice.GetPosdecimal(sale_amt);
                            if (posM != sale_amt)
                            {
                                uItem.round_amt = sale_amt - posM;
                            }

                            sale_amt = posM;
                        }

                        uItem.sale_amt = sale_amt;
                        uItem.Checked = true;
                        StatisTotal();
                        if (setupSet.setupVideoSet.IsVideo)
                        {
                            decimal currentQty = 1; //1件
                            if (uItem.unit_type == "B")
                            {
                                currentQty = uItem.itemInfo.unit_factor;
                            }

                            string msgCurr = string.Format("商品,货号({0})数量累加{1}", uItem.itemInfo.item_subno,
                                currentQty);
                            DJVideo.SendVideoMsg(LogType.OpItem, msgCurr, System.Windows.Forms.VisualStyles.HorizontalAlign.Center, 40);
                        }
                    }

                    isExists = true;

                    break;

                    #endregion
                }
            }

            if (!isExists) return false;
            foreach (var uItem in pnlSaleDetail.Controls.OfType<UserItem>()) //清空其他为未勾选状态
            {
                uItem.Checked = (uItem.itemInfo.item_id == item.item_id && uItem.unit_type == unit_type);
            }

            return isExists;
        }

// from 064 FrmMain.SameItemLines.cs
        public decimal GetItemQty(UserItem uItem)
        {
            var now = FrmCommon.GetItemQty(uItem);
            return now;
        }

// from 064 FrmMain.ItemInfoChange.cs
        /// <summary>
        /// 点击商品后(键盘，子类，点击，扫描枪)
        /// </summary>
        private void ItemInfo_ClickItemChange(object sender, EventArgs e)
        {
            if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
            {
                txtBarcode.Text = "";
            }
            itemInfo_ItemInfoChange(sender, e, true, "", "");
        }

// from 064 FrmMain.SameItemLines.cs
        private void itemInfo_EnterChange(object sender, EventArgs e)
        {
            SetItemEnterMsg(sender);
        }

// from 064 FrmMain.SameItemLines.cs
        /// <summary>
        /// 鼠标停留
        /// </summary>
        private void SetItemEnterMsg(object sender)
        {
            UserItem uItem = sender as UserItem;
            if (uItem == null)
                return;
            SetItemMsg(uItem.itemInfo, uItem.unit_type, uItem.sale_prc);
        }


// from 064 FrmMain.InitializeData.cs, on this screen's panels: the item tiles drawn in pnlItemDetail and the
// sub-categories in pnlSubItemType (the retail screen's two-level category row, item grid and
// compact 800-wide layout are not on this screen)
        /// <summary>
        /// 大类选中后: its sub-categories in the left menu (hidden when it has none) and its items.
        /// </summary>
        private void GetItemSubClsInfo(bi_clsparam param)
        {
            UIHelper.ClearPanel(this.pnlSubItemType);
            this.pnlSubItemType.Update();

            // Changing the category always goes back to item page 1.
            this.indexPage = 1;

            UIHelper.SetControlVisible(this.pnlLeftSubMeun, this.itemCls.GetSubItemClsNum(param) != 0);
            this.itemCls.BindSubItemCls(this.pnlSubItemType, param);

            itemParam = new bi_itemparam { pageIndex = this.indexPage, itemCls = param.parentNo, parent_no = "0", queryType = this.queryType };
            this.itemInfo.BindItemData(this.pnlItemDetail, this.itemParam, false, 0M, 0M, "", false, false, false, 0M);

            this.scanBarcode = string.Empty;
        }

// from 064 FrmMain.InitializeData.cs (the same steps on this screen's controls)
        /// <summary>
        /// 初始化: the category and item events hooked, the categories and items of the first
        /// category shown, a new sale started and the status captions set.
        /// </summary>
        private void InitializeData()
        {
            // The weight strip gives four equal columns the width left over after the status
            // panel.
            int itemWidth = (this.ucpnlWegiht.Width - ucpnlWegiht.pnlStatus.Width) / 4;
            UIHelper.SetWidth(this.ucpnlWegiht.pnlItemWeight, itemWidth);
            UIHelper.SetWidth(this.ucpnlWegiht.pnlItemPrice, itemWidth);
            UIHelper.SetWidth(this.ucpnlWegiht.pnlItemAmt, itemWidth);
            UIHelper.SetWidth(this.ucpnlWegiht.pnlItemName, itemWidth);

            itemCls.ItemClsChange += new Action<object, EventArgs>(this.itemCls_ItemClsChange);
            itemCls.ItemSubClsChange += new Action<object, EventArgs>(this.itemSubCls_ItemClsChange);
            itemCls.ItemClsPageSize += new Action<int>(this.itemCls_ItemClsPageSize);
            itemCls.ItemSubClsPageSize += new Action<int>(this.itemCls_ItemSubClsPageSize);

            // 选择商品
            itemInfo.ItemInfoChange += new Action<object, EventArgs>(this.ItemInfo_ClickItemChange);
            itemInfo.EnterChange += new Action<object, EventArgs>(itemInfo_EnterChange);
            StaticDelegate.ResetSale += new Action<int>(ResetSale);

            itemInfo.NextPage += new Action<object, EventArgs>(itemInfo_NextPage);
            itemInfo.PrePage += new Action<object, EventArgs>(itemInfo_PrePage);

            bizItemInfo.AINextPage += new Action<object, EventArgs>(AIitemInfo_NextPage);
            bizItemInfo.AIPrePage += new Action<object, EventArgs>(AIitemInfo_PrePage);

            // The top-level category list always starts from parent "0" at page 1.
            itemCls.BindItemCls(penItemCls, new bi_clsparam { parentNo = "0", pageIndex = 1 });

            this.LoadItemCls();
            UIHelper.SetEnabled(this.tmrNow, this, false);
            this.tmrNow.Start();

            // This resets to a fresh sale only after the category and item panels exist.
            this.ResetSale(0);

            UIHelper.SetControlVisible(this.pnlJS, SysPara.Instance.setupOpSet.IsSetNumFor1);

            UIHelper.SetText(lblSoftName, BizSysParam.GetValue(Utils.ToStringEx(1009)) + " [" + BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "]");
            UIHelper.SetText(lblNet, SysPara.Net ? "联网" : "断网");
            lblJh.Text = string.Format("机号：{0}", SysPara.Jh);
        }

// from 064 FrmMain.InitializeData.cs (this screen has no mini-program order timer)
        /// <summary>
        /// 加载自动下载计数器
        /// </summary>
        private void LoadAutoLoadTimer()
        {
            // Each timer is stopped first, so calling this again after settings change never
            // leaves a timer running on an old interval.
            this.tmrAutoDownload.Stop();
            //自动下载是否开启
            if (BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoDownload)
            {
                // AutoDownloadNum is in minutes. For example, 5 gives 300000 ms.
                UIHelper.SetInterval(this.tmrAutoDownload, this,
                                     BizTimeLoadInstance.Instance.setupSet.setupOpSet.AutoDownloadNum * 60 * 1000);
                this.tmrAutoDownload.Start();
            }

            //重启定时器
            this.tmrGetShopOrder.Stop();
            // Shop-order polling also starts when only a sound path is set. ShopTime is in
            // seconds.
            if (BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify || !string.IsNullOrWhiteSpace(BizTimeLoadInstance.Instance.setupSet.setupOpSet.SoundPath))
            {
                UIHelper.SetInterval(this.tmrGetShopOrder, this, 1000 * BizTimeLoadInstance.Instance.setupSet.setupOpSet.ShopTime);
                this.tmrGetShopOrder.Start();
            }
        }

// from 064 FrmMain.InitializeData.cs (its one-level branch, on this screen's item panel)
        /// <summary>
        /// 加载商品信息(门店时): the items of the checked sub-category, else of the checked category.
        /// </summary>
        private void LoadItemCls()
        {
            string itemClsNo = string.Empty;

            BtnState obj = this.GetCheckedItemCls();
            if (obj != null)
            {
                itemClsNo = Utils.ToStringEx(obj.Tag);

                itemCls.BindSubItemCls(this.pnlSubItemType, new bi_clsparam { parentNo = itemClsNo, pageIndex = 1 });
            }

            foreach (var item in this.pnlSubItemType.Controls.OfType<BtnState>())
            {
                if (item.Checked)
                {
                    itemClsNo = Utils.ToStringEx(item.Tag);
                    break;
                }
            }

            itemParam = new bi_itemparam { pageIndex = this.indexPage, itemCls = itemClsNo, queryType = this.queryType };
            this.itemInfo.BindItemData(this.pnlItemDetail, this.itemParam, false, 0M, 0M, "", false, false, false, 0M);
            // Clearing the pending scan means a partly typed barcode does not apply to the newly
            // loaded item page.
            this.scanBarcode = string.Empty;
        }

// from 064 FrmMain.ItemInfoChange.cs, on this screen's item panel
        private void itemSubCls_ItemClsChange(object sender, EventArgs e)
        {
            indexPage = 1;
            bi_itemparam queryModel = new bi_itemparam() { pageIndex = indexPage, itemCls = UtilityHandler.TryStr((sender as BtnState).Tag) };
            // Returns when isChangeQuerParam finds the query unchanged, so itemParam and the shown
            // items stay as they were.
            if (isChangeQuerParam(queryModel)) return;

            itemParam = queryModel;
            itemInfo.BindItemData(pnlItemDetail, itemParam, false, 0M, 0M, "", false, false, false, 0M);

            // Clears any partly built scan so a barcode typed before the category change is not
            // joined to the next one.
            scanBarcode = string.Empty;
        }


// from 064 FrmMain.Discount.cs
        private void AIitemInfo_NextPage(object sender, EventArgs e)
        {
            AIindexPage++;
            bizItemInfo.BindAIItemData(pnlAIItemDetail, AIindexPage);
        }

// from 064 FrmMain.Discount.cs
        private void AIitemInfo_PrePage(object sender, EventArgs e)
        {
            AIindexPage--;
            if (AIindexPage <= 0) AIindexPage = 1;
            bizItemInfo.BindAIItemData(pnlAIItemDetail, AIindexPage);
        }


// from 064 FrmMain.GiveItem.cs
        private void ShowItemInfo()
        {
            try
            {
                // The lock on obShowAd serializes display updates, because several text changes in
                // quick succession can start overlapping tasks. The lock is released in finally
                // even when an update fails.
                Monitor.Enter(obShowAd);
                // 广告或者实时更新展示；
                List<DisplayItemInfo> itemInfoList = GetItemLst();
                ShowDisplay.ShowDisplayItem(itemInfoList, uTotalAmt.sale_amt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
            finally
            {
                Monitor.Exit(obShowAd);
            }
        }

// from 064 FrmMain.GiveItem.cs
        private void bntConNet_Click(object sender, EventArgs e)
        {
            FrmReLogin frmReLogin = new FrmReLogin();
            DialogResult result = frmReLogin.ShowDialog();
            frmReLogin.Dispose();
            if (result == DialogResult.OK)
            {
                this.lblSoftName.SetText(BizSysParam.GetValue(Utils.ToStringEx(SysIds.SoftName)) + " [" + BizBranchInfo.GetBranch_name(MILELOR.Cloud.POS.Model.SysPara.BranchNo) + "]");
                this.lblOperId.SetText(BizSysOper.GetSaleManName(SysPara.operId));
                this.lblNet.SetText("联网");
                this.bntConNet.SetControlVisible(false);
                oldNet = NetState.Net;

                dialogFrom(new FrmDownData(), true);
            }
        }


// from 064 FrmMain.QtyAndDelete.cs
        /// <summary>
        /// 确定增加当前的商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            UserItem uItem = GetCheckedSaleItem();
            if (uItem != null)
            {
                bool isLoogin = AuthOper.Authorized("A0");
                if (!isLoogin)
                {
                    return;
                }
                if (uItem.zk_barcode.ToStringEx(true) != "")
                {
                    MessageBoxEx.Show(this, "已使用折扣码【" + uItem.zk_barcode + "】的商品不能改数量");
                    return;
                }
                if (uItem.itemInfo.itemcs_flag == "1" && !uItem.IsTJDBOnlyShowMain)
                {
                    MessageBoxEx.Show(this, "零售特价打包不允许修改数量！");
                    return;
                }


                if (FrmShowMsg(uItem)) return;//特价，积点，会员价等不允许修改数量
                // A return steps the quantity down by 1 and a sale steps it up by 1. For example,
                // a return line at -2 becomes -3.
                decimal old = uItem.item_qty;

                if (sellWay == SellWay.SaleReturn)
                {
                    old = uItem.item_qty - 1;
                    // The limit is checked against the stepped value, so a return that would pass
                    // the original sold quantity is stopped before any change.
                    if (isNoPayRet && Math.Abs(old) > Math.Abs(uItem.itemInfo.item_qty))
                    {
                        MessageBoxEx.Show(this, "按单退货数量不能大于原销售数量！");
                        return;
                    }
                }
                else
                {
                    old = uItem.item_qty + 1;
                }

                var itemEntity = CopyEntity<bi_item>(uItem.itemInfo);
                var sPriInfo = BizPrice.GetSalePrice(itemEntity, sheetNo, uItem.unit_type, vipType, isIntegral, 1, vipInfo);
                // Unlike the quantity dialog, this has no check on whether the quantity grows. Any
                // limited-price haveSpec item is re-added with the stepped quantity.
                if (sPriInfo.Limit_Type == 1 && sPriInfo.Limit_Qty > 0 && uItem.itemInfo.haveSpec)
                {
                    #region 条码秤特殊处理 2022/11/24
                    var isWeight = uItem.scanWeight;
                    itemEntity.sale_oldPrc = uItem.sale_prc;
                    itemEntity.haveSpec = false;
                    var tmpQty = uItem.item_qty;
                    var tmpEditPrice = 0m;
                    if (uItem.EditPrice != null)
                        tmpEditPrice = uItem.EditPrice;
                    var item_demo = uItem.item_demo;
                    var salemanCode = uItem.SaleMan;
                    UIHelper.RemovePanel(pnlSaleDetail, uItem);
                    listUserItem.Remove(uItem);
                    if (sellWay == SellWay.SaleReturn)
                    {
                        itemEntity.item_qty = tmpQty - 1;
                    }
                    else
                    {
                        itemEntity.item_qty = tmpQty + 1;
                    }
                    AddSpecSaleItem(itemEntity, uItem.unit_type, sellWay,
                        false, itemEntity.item_qty, uItem, isWeight, false, false, tmpEditPrice, item_demo, salemanCode);
                    #endregion
                }
                else
                {
                    if (!IsMSPromote(uItem)) return;
                    // item_qty is updated only when ChangQty accepts the new quantity.
                    if (FrmCommon.ChangQty(uItem, old, sellWay))
                    {
                        // item_qty is written after ChangQty, so the log text below reports the
                        // new quantity.
                        uItem.item_qty = old;
                        ChangeQty(uItem);
                    }
                }
                #region 写日志
                BizLog.AddLog(new pos_log()
                {
                    softid = SysPara.softid,
                    oper_id = SysPara.operId,
                    jh_no = SysPara.Jh,
                    oper_type = ((int)MILELOR.Cloud.POS.Model.LogType.修改数量).ToStringEx(),
                    item_id = uItem.itemInfo.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "数量增加为：" + uItem.item_qty.ToString()
                });
                string tmpMsg = "商品,货号(" + uItem.itemInfo.item_subno + ")数量增加为:" + uItem.item_qty.ToString();
                SendMsgToVideo(LogType.修改数量, tmpMsg);
                #endregion
            }

            this.StatisTotal();
        }



// from 064 FrmMain.Pay.cs
        /// <summary>
        /// 检查是否需要选择营业员
        /// </summary>
        /// <returns></returns>
        private bool CheckSaleMan()
        {
            //是否必须选择营业员
            var IsMustSale = BizSystem.GetValue(SysIds.PosMustInputSaleNo, false);
            //是否需要输入商品编号
            var IsItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
            //是否需要到单品输入营业员
            var IsItemSale = BizSystem.GetValue(SysIds.PosMustInputToItem, false);

            //优先判断是否需要输入商品编号
            if (IsItemNo == "1")
            {
                IsMustSale = "0";
            }
            else if (IsMustSale == "1" && IsItemSale == "1")
            {
                //判断是否有任何商品选择了营业员
                var details = GetSaleDetail(string.Empty);
                if (details.All(x => string.IsNullOrWhiteSpace(x.sale_man)))
                {
                    MessageBoxEx.Show(this, "没有任何商品选择营业员！");
                    return false;
                }
                IsMustSale = "0";
            }

            //判断是否需要选择营业员
            if (IsMustSale == "1" && string.IsNullOrEmpty(saleMan))
            {
                ShowMoreFrm(ChildrenFrm.FrmSaleMan);
                if (string.IsNullOrEmpty(saleMan))
                {
                    return false;
                }
            }
            return true;
        }

// from 064 FrmMain.Pay.cs
        private void VpaySetVip() //维护方式是掌贝的情况下
        {
            try
            {
                var IsBWPayVIP = BizSystem.GetValue(SysIds.IsBWPayVIP);

                var  ishq = BizSystem.GetValue(SysIds.IsPayHq) == "1";
                var IsScanPay = "";
                if (SysPara.Instance.setupOpSet.IsUseBwPayLocal)
                    IsScanPay = BizSystem.GetBranchValueNew("IsScanPay_Local");
                else
                    IsScanPay = BizSystem.GetValue(SysIds.IsScanPay, ishq);

                // The member is looked up from the scan only when a barcode was scanned, the
                // scan-pay member option and scan pay are on, the terminal is online, fast pay is
                // off, and pay way 502 is enabled. Any exception is only logged, and checkout goes
                // on.
                if (!string.IsNullOrWhiteSpace(scanBarcode) &&
                    IsBWPayVIP == "1" &&
                    SysPara.Net &&
                    !SysPara.IsFastPay &&
                    IsScanPay == "1" && BizCommon.GetPosPayWayIsUse("502"))
                {
                    //通过二维码获取微信的用户标识
                    BizVipInfo biz = new BizVipInfo();
                    var setuppay = BizPay.GetPayInfo();
                    VPayController pay = new VPayController();
                    VPayParam p = new Pay.WPay.VPayParam(0);
                    p.qRCode = scanBarcode;
                    PayResultNew prn = pay.GetVWXOpenId(p,setuppay.bwPayVer);
                    if (prn != null && prn.ret_code == "1" && !string.IsNullOrWhiteSpace(prn.buyer_id))
                    {
                        var rs = biz.SelectVpayVip(prn.buyer_id);
                        // The follow-up lookup runs when bResult is false and oResult still holds
                        // data. The vip_no from that result is then confirmed with an exact-match
                        // query.
                        if (rs != null && !rs.bResult)
                        {
                            var vip = Utils.ToStringEx(rs.oResult);
                            if (string.IsNullOrWhiteSpace(vip)) return;
                            List<vip_infoResult> list = JsonHelp.ToObject<List<vip_infoResult>>(vip);
                            SechParam sp = new SechParam();
                            sp.softid = SysPara.softid;
                            sp.querType = "vipNoEqual";
                            sp.querValue = list[0].vip_no;
                            var rs5 = biz.Select(sp);
                            if (rs5 != null && rs5.bResult)
                            {
                                var vip2 = Utils.ToStringEx(rs5.oResult);
                                if (string.IsNullOrWhiteSpace(vip2)) return;
                                List<vip_infoResult> vipNo = JsonHelp.ToObject<List<vip_infoResult>>(vip2);
                                if (vipNo == null || !vipNo.Any()) return;
                                frm_GetVipNo(vipNo[0]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

// from 064 FrmMain.Pay.cs
        /// <summary>
        /// 判断是否必须大于0
        /// </summary>
        /// <param name="SellWay"></param>
        private bool CheckSaleAmt(SellWay sellWay, decimal payable)
        {
            // Only a sale with a zero or negative total is blocked, and only when IsMoneyZero is
            // "0". Returns and other modes always pass.
            if (sellWay != SellWay.Sale || payable > 0)
            return true;            
            //是否必须先设置金额大于0方可结算
            var isMustZero = BizSystem.GetValue(SysIds.IsMoneyZero, false);
            if (isMustZero != "0")
                return true;
            
            UIHelper.SetText(lblMsg, this, "销售金额大于0元才能结算！");
            MessageBoxEx.Show(this, "销售金额大于0元才能结算！");
            return false;
        }

// from 064 FrmMain.Pay.cs
        /// <summary>
        /// 检查提货单
        /// </summary>
        /// <param name="sellWay"></param>
        /// <param name="payable"></param>
        /// <returns></returns>
        private bool CheckPickUpAmt(SellWay sellWay, List<pos_pay> payList, decimal payable)
        {
            //提货销售
            if (sellWay != SellWay.PickUp) return true;
            //没有支付方式
            if (payList == null || !payList.Any()) return true;
            //付款方式总金额高于销售金额
            var payamt = Utils.ToDecimal(payList.Sum(t => t.pay_amt));
            if (payamt > payable)
            {
                MessageBoxEx.Show(this, "提货单金额低于订货金额,请确认！");
                return false;
            }
            return true;
        }

// from 064 FrmMain.Pay.cs
        /// <summary>
        /// 应付金额
        /// </summary>
        /// <returns></returns>
        private decimal GetPayable()
        {
            // Gives the amount that can take a discount: items that are not itemcs_flag "1", not
            // zero-amount, and marked zk_flag "1". With IsMoreDiscount "1", lines already priced
            // below org_prc are left out.
            var list = pnlSaleDetail.Controls.OfType<UserItem>().Where(x => x.itemInfo.itemcs_flag != "1" && x.sale_amt != 0 && x.itemInfo.zk_flag == "1").ToList();
            var isMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount, false);

            if (isMoreDiscount == "1")
            {
                list = list.Where(x => x.sale_prc >= x.org_prc).ToList();
            }

            var payable = list.Sum(x => x.sale_amt);
            return payable;
        }


// from 064 FrmMain.Pay.cs
        /// <summary>
        /// 自助兑换礼品
        /// </summary>
        /// <param name="vipNo"></param>
        private static void ShowIntegralForGiftForm(string vipNo)
        {
            // The gift-exchange form opens only when the option is on, the member is found, and
            // the server returns at least one gift the member's points can buy.
            if (string.IsNullOrWhiteSpace(vipNo) || !SysPara.Instance.setupOpSet.IsAutoShowSoreExchange) return;

            BizVipInfo bll = new BizVipInfo();
            SechParam sechParam = new SechParam();
            sechParam.querType = "vip_no";
            sechParam.querValue = vipNo;
            Result rs = bll.Select(sechParam);//查询vip信息  
            List<vip_infoResult> list3 = new List<vip_infoResult>();
            if (rs.bResult && rs.oResult != null)
            {
                list3 = JsonHelp.ToObject<List<vip_infoResult>>(Utils.ToStringEx(rs.oResult));
            }
            if (list3 == null || list3.Count == 0) return;
            //检查是否有礼品可以兑换
            pos_gift inParam = new pos_gift();
            inParam.softid = SysPara.softid;
            inParam.num = list3[0].vip_integral;    //传入积分
            string sRequest = JsonHelp.ToString(inParam);
            // The request is encoded with the first 8 characters of SysPara.Key and signed with an
            // MD5 hash of the encoded text. The key must be at least 8 characters long, or
            // Substring throws.
            string sTempRequest = IOEDString.Request(sRequest, SysPara.Key.Substring(0, 8));
            string sMD5Temp = HashEncode.GetMD5(sTempRequest);
            /////请求数据
            var obj = PosProxy.NetRequest(Condition.SoreExchangeSearch, sTempRequest, sMD5Temp, SysPara.Key);

            if (!obj.bResult) return;
            Result res = JsonHelp.ToObject<Result>(Utils.ToStringEx(obj.oResult));
            if (!res.bResult) return;
            var gifts = JsonHelp.ToObject<List<pos_gift>>(Utils.ToStringEx(res.oResult));

            if (gifts == null || gifts.Count <= 0) return;
            using (var frm = new FrmSoreExchange(vipNo))//显示窗口
            {
                frm.TopMost = true;
                frm.ShowDialog();
            }
        }

// from 064 FrmMain.Pay.cs
        /// <summary>
        /// 还原销售列表
        /// </summary>
        private void RestoreUserItemList()
        {
            UIHelper.ClearPanel(this.pnlSaleDetail);
            // The saved list is walked in reverse, so Order numbers the rows from Count down to 1.
            // Only the last item in the list is left checked.
            for (int i = 0; i < tmpUserItemList.Count; i++)
            {
                var tmp = tmpUserItemList[tmpUserItemList.Count - i - 1];
                tmp.Order = tmpUserItemList.Count - i;
                if (tmpUserItemList.Count - 1 == i)
                {
                    tmpUserItemList[i].Checked = true;
                }
                else
                {
                    tmpUserItemList[i].Checked = false;
                }
                this.ShowCartItemSubNo(tmp);
                UIHelper.AddPanel(this.pnlSaleDetail, tmp);
            }
            // Paging is shown only when the rows would be taller than the panel.
            if (tmpUserItemList.Count * paenEx.Height > pnlSaleDetail.Height)
            {
                UIHelper.SetControlVisible(pnlPage, true, false);
            }
            else
            {
                UIHelper.SetControlVisible(pnlPage, false, false);
            }
            listUserItem.Clear();
            listUserItem.AddRange(tmpUserItemList);
        }


// from 064 FrmMain.PinyinKeyboard.cs
        private void OrderRecalculatePrice()
        {
            try
            {
                // Copies each current line before the service call replaces the lines.
                tmpUserItemList = new List<UserItem>();
                foreach (var item in listUserItem)
                {
                    var og = new UserItem(UserItem.Style.LineStyle, item.itemInfo, null);
                    CopyControlValue(og, item);
                    tmpUserItemList.Add(og);
                }

                //这几行代码调用中台-计算促销-订单购物车项重算价格，如果哪里报错了，先看看配置文件的中台域名是否设置正确
                var data = new PromotionComputingCenter<UserItem>()
                {
                    VipTypeNo = vipInfo?.viptype_no,
                    OldDatas = listUserItem
                };
                data = service.OrderRecalculatePrice(data);

                // A null or empty result leaves the panel and totals untouched.
                if (data != null && data.Datas != null && data.Datas.Count > 0)
                {
                    pnlSaleDetail.ClearPanel();
                    for (int i = 0; i < data.Datas.Count; i++)
                    {
                        UserItem item = data.Datas[i];

                        // Handlers are attached only when the width differs from the panel. Lines
                        // that already match are reused as they are, which keeps handlers from
                        // being added twice.
                        if (item.Width != pnlSaleDetail.Width)
                        {
                            //重新计算配置参数
                            item.ButtonLostColor = Color.FromArgb(242, 233, 230);
                            item.ButtonGotColor = Color.FromArgb(250, 234, 200);

                            item.SetWidth(pnlSaleDetail.Width);
                            item.Dock = DockStyle.Top;
                            item.BorderType = DockStyle.Bottom;
                            item.Click += saleItem_Click;

                            // Lines with item_id 0 and itemcs_flag "1" lines get no normal
                            // double-click. In the DC trade, itemcs_flag "1" lines get the cloth
                            // handler instead.
                            if (item.itemInfo.item_id != 0 && data.Datas[i].itemInfo.itemcs_flag != "1")
                            {
                                item.DoubleClick += saleItem_DoubleClick;
                            }


                        }

                        // Exactly one line ends up checked, the last one returned.
                        if (data.Datas.Count - 1 == i)
                            item.SetChecked(true);
                        else
                            item.SetChecked(false);

                        ShowCartItemSubNo(item);

                        // After AddPanel, BringToFront makes each new top-docked line dock after
                        // the earlier ones. This stacks lines top to bottom in data order.
                        pnlSaleDetail.AddPanel(item);
                        item.BringToFront();
                    }
                    // Row height is taken from paenEx. For example, 12 rows of 40 give 480, which
                    // is more than a 450 panel, so the pager shows.
                    if (data.Datas.Count * paenEx.Height > pnlSaleDetail.Height)
                        pnlPage.SetControlVisible(true);
                    else
                        pnlPage.SetControlVisible(false);

                    // The list is swapped only after the panel is rebuilt, and before totals are
                    // recomputed.
                    listUserItem = data.Datas;
                    StatisTotal();
                }
            }
            catch (Exception ex)
            {
                // An exception after ClearPanel leaves the panel partly rebuilt while listUserItem
                // still holds the old lines.
                MessageBoxEx.Show("买送类促销计算失败：" + ex.Message, "", false);
                Log.WriteLog(GetType(), ex);
            }
        }

// from 064 FrmMain.PinyinKeyboard.cs
        /// <summary>
        /// 付款界面
        /// </summary>
        /// <param name="payDisplay"></param>
        public void PayDisplay(PayDisplayOrderInfo payDisplay)
        {
            //如果不用显示则直接返回
            if (!SysPara.Instance.setupOpSet.IsShowZL)
                return;
            //0或负数不用显示
            if (SysPara.Instance.setupOpSet.AutoFormCloseTime <= 0)
            {
                panlPayDisplay.SetControlVisible(false);
                return;
            }

            panlPayDisplay.SetControlVisible(true);

            // A refund shows refunded and due-back amounts and no change.
            if (sellWay != SellWay.CashierRefund)
            {
                lblAccepted.SetText("付款：" + Utils.ToStringAmtEx(payDisplay.Accepted, 2));
                lblGiveChange.SetText("找零：" + Utils.ToStringAmtEx(payDisplay.GiveChange, 2));
                lblReceivable.SetText("应收：" + Utils.ToStringAmtEx(payDisplay.Receivable, 2));
            }
            else
            {
                lblAccepted.SetText("已退：" + Utils.ToStringAmtEx(payDisplay.Accepted, 2));
                lblGiveChange.SetText(string.Empty);
                lblReceivable.SetText("应退：" + Utils.ToStringAmtEx(payDisplay.Receivable, 2));
            }

            //看参数里，付款界面停留的时间（秒）
            timerShow.SetInterval(this, SysPara.Instance.setupOpSet.AutoFormCloseTime * 1000);
            timerShow.Tick -= t_Tick;
            timerShow.Tick += t_Tick;
            timerShow.Start();
        }


// from 064 FrmMain.GiveRules.cs
        /// <summary>
        /// Only sale-more-add rules that the current basket satisfies are returned. A null or empty
        /// input gives an empty list.
        /// </summary>
        public List<BizSaleMoreAdd> GetResultPayList(List<BizSaleMoreAdd> saleMoreAddList)
        {
            List<BizSaleMoreAdd> payMoreAddList = new List<BizSaleMoreAdd>();
            if (saleMoreAddList != null && saleMoreAddList.Count > 0)
            {
                foreach (var t in saleMoreAddList)
                {
                    var findSMAModel = BizSalePriceInstance.Instance.GetEnoughMoreAdd(t, pnlSaleDetail.Controls, false);
                    if (findSMAModel != null)
                    {
                        payMoreAddList.Add(findSMAModel);
                    }
                }
            }
            return payMoreAddList;
        }

// from 064 FrmMain.GiveRules.cs
        public void UpdatePayList(List<BizSaleMoreAdd> moreAddList)
        {
            // repositoryUserItem is shared by the discount and amount passes below, so rows
            // handled by one pass are visible to the next.
            Dictionary<int, UserItem> repositoryUserItem = new Dictionary<int, UserItem>();
            // The three passes run in this order: give-item rules, then exchange-price rules, then
            // spend-amount rules. Later passes see prices already changed by earlier ones.
            var moreAddByReat = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 0).ToList();
            if (moreAddByReat.Any())
            {
                foreach (var t in moreAddByReat)
                {
                    Dictionary<int, string> localAddOrderDic = new Dictionary<int, string>();
                    var bym = BizSalePriceInstance.Instance.GetEnoughMoreAdd(t, pnlSaleDetail.Controls, true, localAddOrderDic);
                    #region 第二层循环
                    if (bym != null)
                    {
                        bi_item findItem = bym.AddShopGoods(SysPara.softid);//有两种条件：1.满1件送商品赠送金额,2.折扣促销(直接返回商品金额-优惠金额)
                        if (findItem != null && localAddOrderDic.Any())
                        {
                            foreach (var dic in localAddOrderDic)
                            {
                                UserItem addItem = listUserItem.FirstOrDefault(sss => sss.Order == dic.Key);
                                /*减回扣*/
                                decimal perPrice = bym.SendDetail.AddAmt / bym.SendDetail.GiveAmtqty;
                                // If the row fits inside the promoted quantity, the whole row
                                // becomes promoted. Otherwise the row shrinks and a new promoted
                                // row is added for the promoted quantity.
                                if (addItem.item_qty <= dic.Value.ToDecimal())
                                {
                                    addItem.SpecType = "C0";
                                    addItem.SpecSheet = bym.SheetNo;
                                    addItem.sale_prc = perPrice;
                                    addItem.sale_amt = addItem.sale_prc * addItem.item_qty;
                                }
                                else
                                {
                                    addItem.item_qty = addItem.item_qty - dic.Value.ToDecimal();
                                    addItem.sale_amt = addItem.sale_prc * addItem.item_qty;
                                    AddDataGridView(findItem, "C0", t.SheetNo, t.IsIntegral, (decimal)dic.Value.ToDecimal(), perPrice);
                                }
                            }
                        }
                        RefreshDataGridView();
                    }
                    #endregion
                }
            }
            //换购送赠差异单价问题
            var moreAddByGift = moreAddList.Where(t => t.GiveType == 2).ToList();
            if (moreAddByGift.Any())
            {
                foreach (var t in moreAddByGift)
                {
                    var findSMAModel = BizSalePriceInstance.Instance.GetEnoughMoreAdd(t, pnlSaleDetail.Controls, true);
                    #region 第二层循环
                    if (findSMAModel != null)
                    {
                        // Rows are walked from the end of listUserItem backwards.
                        for (int i = 0; i < listUserItem.Count; i++)
                        {
                            /*减整单常规折*/
                            UserItem mainItem = listUserItem[listUserItem.Count - i - 1];
                            BizSalePriceInstance.Instance.DealWithMainUserItem(mainItem, findSMAModel, repositoryUserItem, "C2");
                        }
                    }
                    #endregion
                }
                StatisTotal();
            }

            var moreAddByAmt = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 1).ToList();
            //满够送 总实际金额  老系统是分摊上去
            if (moreAddByAmt.Any())
            {
                foreach (var t in moreAddByAmt)
                {
                    var findSMAModel = BizSalePriceInstance.Instance.GetEnoughMoreAdd(t, pnlSaleDetail.Controls, true);
                    #region 第二层循环
                    if (findSMAModel != null)
                    {
                        Dictionary<int, decimal> saledAmt = new Dictionary<int, decimal>();
                        for (int i = 0; i < listUserItem.Count; i++)
                        {
                            /*减整单常规折*/
                            UserItem mainItem = listUserItem[listUserItem.Count - i - 1];
                            var isSale = BizSalePriceInstance.Instance.DealWithMainUserItem(mainItem, findSMAModel, repositoryUserItem, "C1");
                            if (isSale)
                            {
                                saledAmt.Add(mainItem.Order, mainItem.sale_amt);
                            }
                        }
                        //将比例过后减剩下的钱给第一条数据 
                        //比方说满60 送14  30/166*14=2.5301204819277108433734939759036
                        //前3个应该分摊2.53 而此时前3个值1*2.53+1*2.53+1*2.53是7.59 和实际的7.56不符
                        if (saledAmt != null && saledAmt.Count > 0)
                        {
                            decimal totalAmt = saledAmt.Sum(x => x.Value);
                            // The amounts of the discounted rows must add up to TotalAmt -
                            // GiveAmtqty exactly. Any rounding gap is put on the first recorded
                            // row, and its unit price is recomputed from it.
                            if (totalAmt != findSMAModel.TotalAmt - findSMAModel.SendDetail.GiveAmtqty)
                            {
                                var firstOrder = saledAmt.FirstOrDefault().Key;
                                var firstItem = repositoryUserItem[firstOrder];
                                decimal firstAmt = firstItem.sale_amt;
                                firstItem.sale_amt = findSMAModel.TotalAmt - findSMAModel.SendDetail.GiveAmtqty - (totalAmt - firstAmt);
                                firstItem.sale_prc = firstItem.sale_amt / firstItem.item_qty;
                            }
                        }
                    }
                    #endregion
                }
            }
            StatisTotal();
        }


// from 064 FrmMain.Startup.cs
        /// <summary>
        /// Brings this window to the foreground and puts the caret in the barcode box, then logs
        /// which window and process actually hold the foreground afterwards.
        /// </summary>
        private void SetActivate()
        {
            try
            {
                // Reentrant: from a worker thread it re-invokes itself on the UI thread and does
                // the work there.
                if (InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        SetActivate();
                    }));
                }
                else
                {
                    IntPtr handl = WindowsAPI.GetForegroundWindow();
                    Log.OperLog($"当前活动窗口句柄:{handl}，主窗口句柄:{this.Handle}");
                    SetForegroundWindow(this.Handle);
                    this.BringToFront();
                    this.Activate();
                    this.Focus();
                    txtBarcode.Focus();
                    handl = WindowsAPI.GetForegroundWindow();
                    Log.OperLog($"当前活动窗口句柄:{handl}");
                    int pid = -1;
                    WindowsAPI.GetWindowThreadProcessId(handl, ref pid);
                    // GetProcessById throws when pid stays -1 or the process has gone; the empty
                    // catch below swallows that along with every other failure.
                    Process p = Process.GetProcessById(pid);
                    if (p != null)
                    {
                        string title = WindowsAPI.GetWindowTitle(handl);
                        Log.OperLog($"当前活动窗口句柄:{handl},所在程序：{p.ProcessName},所在窗口:{title}");
                    }


                }
            }
            catch
            {

            }
        }


// from 003 FrmMain.ChangePriceAndPay.cs: this edition's pay screen FrmPay is the one 003's FrmMain opens (003's
// FrmPay files are its pieces); the member is this screen's vipInfo, the order its _master
        /// <summary>
        /// 开始销售，如果当前vipData不为null，则执行会员销售
        /// </summary>
        private void bntPay_Click(object sender, EventArgs e)
        {
            // Order: something sold, payment valid, salesperson, A1 right, member, re-pricing,
            // amount check, then either the reserve form or FrmPay. Exceptions are shown in lblMsg
            // and logged, not rethrown.
            try
            {
                lock (lockPay)
                {
                    // Stays true while payment is open; it is set back to false after a successful
                    // reserve and after FrmPay closes.
                    isClearNfc = true;
                    this.isListen = false;
                    if (!isSale())
                    {
                        lblMsg.Text = "请先销售再结算！";
                        MessageBoxEx.Show(this, "请先销售再结算！");
                        return;
                    }
                    if (!IsValidPay()) return;
                    var listSaleDetail = new List<pos_detail>();
                    if (!CheckSaleMan()) return;
                    var resSite = AuthOper.Authorized("A1", "");
                    if (!resSite)
                    {
                        return;
                    }
                    VpaySetVip();
                    //零售&提货
                    if (sellWay == SellWay.Normal || sellWay == SellWay.PickUp)
                    {
                        // PosSaleNewWay "1" recalculates the whole order. Otherwise gift rules
                        // run, then add-on offers for the member type, and payList changes only
                        // when there are offers.
                        if (BizSystem.GetValue(SysIds.PosSaleNewWay) == "1")
                        {
                            //重新计算优惠价格
                            OrderRecalculatePrice();
                        }
                        else
                        {
                            SpecOrderGive();
                            BizSalePriceInstance.Instance.LoadSaleMoreAddList(vipInfo?.viptype_no);
                            var tmpPayList = GetResultPayList(BizSalePriceInstance.Instance.SaleMoreAddList);
                            if (tmpPayList.Any())
                            {
                                UpdatePayList(tmpPayList);
                            }
                        }

                    }

                    // Read after re-pricing, so it includes the changes made above.
                    var payable = this.uTotalAmt.sale_amt.ToDecimal();
                    if (!CheckSaleAmt(sellWay, payable)) return;
                    BizLog.AddLog(new pos_log
                    {
                        sheet_no = this.sheetNo,
                        oper_txt = "结算(触摸屏模式)",
                        oper_type = ((int)LogType.结算).ToStringEx()
                    });
                    if (setupSet.setupVideoSet.IsVideo)
                    {
                        DJVideo.SendVideoMsg(LogType.结算, "结算,单号:" + sheetNo);
                    }
                    // Reserve orders go to FrmOrderGoods and return before the pickup check and
                    // FrmPay. The sale is reset only on OK.
                    if (sellWay == SellWay.Reserve)
                    {
                        if (listSaleDetail == null || !listSaleDetail.Any())
                        {
                            listSaleDetail = GetSaleDetail("");
                        }
                        using (var frmOrderGoods = new FrmOrderGoods(vipInfo, payList, _master))
                        {
                            frmOrderGoods.SaleDetail = listSaleDetail;
                            frmOrderGoods.payable = payable;
                            frmOrderGoods.SheetNo = ydSheetNo;
                            frmOrderGoods.ReMark = strReMark;
                            if (frmOrderGoods.ShowDialog() == DialogResult.OK)
                            {
                                this.isClearNfc = false;
                                ResetSale();
                            }
                        }
                        return;
                    }
                    if (!CheckPickUpAmt(sellWay, payList, payable)) return;
                    if (string.IsNullOrEmpty(sheetNo) || sheetNo == "")
                    {
                        // Falls back to the shown sheet number with its hyphens removed.
                        sheetNo = this.lblSheetNo.Text.Replace("-", "");
                    }
                    // The detail panel and NFC amount are frozen while FrmPay is open and are
                    // restored after it closes.
                    pnlItemDetail.Enabled = false;
                    SetNfcAmt(0m, true);
                    // CheckSaleMan only reassigns its own parameter, so this list is still empty
                    // here and is built now.
                    if (listSaleDetail == null || !listSaleDetail.Any())
                    {
                        listSaleDetail = GetSaleDetail("");

                    }
                    using (FrmPay frm = new FrmPay(sellWay, vipInfo))
                    {
                        this.isListen = false;
                        frm.ItemDiscount += new FrmPay.ItemDiscounteEventHandle(frm_ItemDiscount);
                        if (_master != null)
                        {
                            frm.pos_frm = _master.pos_frm;
                        }
                        frm.SaleDetail = listSaleDetail;
                        frm.DetailPC = GetDetailPC("");
                        frm.payable = payable;
                        frm.disPayable = GetPayable();
                        frm.SheetNo = sheetNo;
                        frm.VipNo = lblVipNo.Text;
                        frm.ReMark = strReMark;
                        frm.ScanBarcode = this.scanBarcode;
                        frm.OrgSheetNo = this.orgsheetNo;
                        frm.PosPay = this.payList;
                        frm.isPickUpOrder = isPickUpOrder;
                        frm.ChangeDetail = cPosDetail;
                        frm.totalAmt = totalAmt;
                        frm.finalOpenId = finalOpenId;
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            //结算成功后自动弹出换购界面
                            if (sellWay == SellWay.Normal)
                            {
                                // Member number priority: vipInfo.vip_no, then the member label.
                                var vipNo = string.Empty;
                                if (vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no)) vipNo = vipInfo.vip_no;
                                else if (!string.IsNullOrEmpty(this.lblVipNo.Text)) vipNo = this.lblVipNo.Text;
                                // The points exchange is offered only for normal sales with a
                                // member number and the auto-show option on. The form opens only
                                // when the gift list comes back non-empty.
                                if (!string.IsNullOrWhiteSpace(vipNo) && setupSet.setupOpSet.IsAutoShowSoreExchange)
                                {
                                    BizVipInfo bll = new BizVipInfo();
                                    SechParam serch = new SechParam();
                                    serch.querType = "vip_no";
                                    serch.querValue = vipNo;
                                    var re = bll.Select(serch);
                                    var lisvip = new List<vip_infoResult>();
                                    if (re.bResult && re.oResult != null)
                                    {
                                        lisvip = re.oResult.ToStringEx().ToObject<List<vip_infoResult>>();
                                    }

                                    pos_gift pos = new pos_gift();
                                    pos.softid = SysPara.softid;
                                    pos.num = lisvip[0].vip_integral;
                                    var json = JsonHelp.ToString(pos);
                                    // The request body is encoded with the first eight characters
                                    // of SysPara.Key, and the MD5 of the encoded body is sent with
                                    // it.
                                    var resultJson = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                                    var md5Promax = HashEncode.GetMD5(resultJson);
                                    var rspit = PosProxy.NetRequest(Condition.GetSorencehangeGifts, resultJson, md5Promax, SysPara.Key);
                                    if (rspit.bResult)
                                    {
                                        var rspsult = rspit.oResult.ToStringEx().ToObject<Result>();
                                        if (rspsult.bResult)
                                        {
                                            List<pos_gift> li = rspsult.oResult.ToStringEx().ToObject<List<pos_gift>>();
                                            if (li != null && li.Count > 0)
                                            {
                                                using (FrmSoreExchange ti = new FrmSoreExchange(vipNo))
                                                {
                                                    ti.TopMost = true;
                                                    ti.ShowDialog();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Reset comes after the exchange form closes; the payment display is
                            // shown after the reset.
                            ResetSale();
                            PayDisplay(frm.payDisplay);
                        }
                        else
                        {
                            // On a cancelled payment the saved rows are put back.
                            if (tmpUserItemList.Any())
                            {
                                if (sellWay == SellWay.Normal || sellWay == SellWay.PickUp)
                                {
                                    //批进另存后移除相应的子控件
                                    pnlSaleDetail.Controls.Clear();
                                    for (int i = 0; i < tmpUserItemList.Count; i++)
                                    {
                                        // Element k gets Order k + 1. Controls are added from the
                                        // last element to the first, and only the last element is
                                        // checked.
                                        tmpUserItemList[tmpUserItemList.Count - i - 1].Order = tmpUserItemList.Count - i;
                                        if (i == tmpUserItemList.Count - 1)
                                        {
                                            tmpUserItemList[i].Checked = true;
                                        }
                                        else
                                        {
                                            tmpUserItemList[i].Checked = false;
                                        }
                                        //根据显示的行数隐藏显示 多余的不显示  
                                        if ((tmpUserItemList.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                                        {
                                            tmpUserItemList[i].Visible = false;
                                        }
                                        pnlSaleDetail.Controls.Add(tmpUserItemList[tmpUserItemList.Count - i - 1]);
                                    }

                                    FrmPay.disAmtNew = 0.0m;
                                    listUserItem.Clear();
                                    listUserItem.AddRange(tmpUserItemList);
                                    ShowLeftPagePanel(listUserItem.Count);
                                    StatisTotal();
                                }
                                // Cleared for any sell way, even when the rows were not rebuilt.
                                scanBarcode = string.Empty;
                            }
                        }
                    }

                    // Reached after FrmPay closes either way, but not after an exception or on the
                    // reserve path.
                    pnlItemDetail.Enabled = true;
                    this.isClearNfc = false;
                    SetNfcAmt(this.tmpAmt, true);
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.Error(ex);
            }
        }

// from 003 FrmMain.SaleDetail.cs (the member as this screen keeps it)
        private FrmPay.DiscountItemInfo frm_ItemDiscount(DisType disType, decimal disrebate)
        {
            string IsMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount, false);
            foreach (UserItem item in this.pnlSaleDetail.Controls.OfType<UserItem>())
            {
                decimal price1 = item.org_prc;//小计单价（原价=行单价）
                decimal price2 = item.sale_prc;//小计单价（折后价=行单价）
                //如果是赠品，跳过
                if (item.itemInfo.itemcs_flag == "1")
                {
                    continue;
                }
                if (item.itemInfo.zk_flag != "1")
                {
                    continue;
                }
                // A zero-amount line is still handled when SpecType is "31", so a line that an
                // earlier whole-order discount took to zero can still be cancelled or discounted
                // again.
                if (item.sale_amt == decimal.Zero && item.SpecType != "31")
                {
                    continue;
                }
                // The skip for lines already below original price applies only when a discount is
                // being applied; cancel and the default type always reach every eligible line.
                if (disType != DisType.CancelDis && disType != default(DisType))
                {
                    if (price2 < price1)
                    {
                        //如果已经是特价的单据再次特价（处理）
                        if (IsMoreDiscount == "1") continue;
                    }
                }
                //取消优惠
                if (disType == DisType.CancelDis)
                {
                    // Cancel reprices the line from the price rules for the current member, with
                    // both extra amounts zero, instead of restoring a stored price.
                    SalePriceRet salePriceRet = BizPrice.GetSalePrice(item.itemInfo, item.unit_type, vipType, isIntegral, decimal.Zero, vipInfo);
                    decimal priceRet = UtilityHandler.ToDecimal(salePriceRet.Price);
                    BizPrice.ChangePrice(item, priceRet);
                    if (item.SpecType == "31") item.SpecType = "";
                }
                else if (disType == DisType.None)
                {
                    if (IsMoreDiscount == "2")
                        BizPrice.ChangePrice(item, item.org_prc);
                    else
                        BizPrice.ChangePrice(item, item.sale_prc);
                }
                else if (disType == DisType.Price)
                {
                    BizPrice.ChangePrice(item, item.sale_prc * disrebate);
                }
                else
                {
                    // With IsMoreDiscount "2" the rate works from the original price, otherwise
                    // from the current sale price. Example: org 100, sale 80, rate 0.9 gives 90
                    // under "2" and 72 otherwise.
                    if (IsMoreDiscount == "2")
                        BizPrice.ChangePrice(item, item.org_prc * disrebate);
                    else
                        BizPrice.ChangePrice(item, item.sale_prc * disrebate);
                    // Mark "31" is what lets a later cancel clear the mark and lets zero-amount
                    // lines stay in scope.
                    item.SpecType = "31";//修改特价类型--整单折合到商品
                }
                if (disType != DisType.CancelDis && disType != default(DisType))
                {
                    string disDescription = JsonHelp.GetDescription(disType);

                    disDescription = "整单折扣(" + disDescription + ")";

                    string item_memo = item.itemInfo.item_memo;
                    if (string.IsNullOrEmpty(item_memo))
                    {
                        item.itemInfo.item_memo = disDescription;
                    }
                    else
                    {
                        // A memo that already holds "手动折扣" is left unchanged. Otherwise the
                        // description is appended each time a discount is applied, so repeated
                        // discounts add repeated text.
                        if (!item_memo.Contains("手动折扣"))
                        {
                            item.itemInfo.item_memo = item_memo + "," + disDescription;
                        }
                    }
                }
                item.Update();
            }
            int num = this.pnlSaleDetail.Controls.Count;
            decimal disAmt = disType == DisType.Price ? FrmPay.disAmtNew : decimal.Zero;
            // Rounding fix for price-mode discounts only. num starts at the panel's total control
            // count and drops once per UserItem, so lastUIT is set only when every control is a
            // UserItem. The gap between FrmPay.disAmtNew and the sum of line amounts rounded to 2
            // places goes onto that line. Example: rounded lines sum to 99.99 and disAmtNew is
            // 100.00, so the last line gains 0.01.
            if (disAmt != decimal.Zero && disType == DisType.Price)
            {
                decimal disAmtTotal = 0;
                UserItem lastUIT = null;
                foreach (UserItem item in this.pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    num--;

                    disAmtTotal += UtilityHandler.ToDecimal(UtilityHandler.ToStringAmtEx(item.sale_amt, 2));
                    if (num == 0)
                        lastUIT = item;
                }
                if (num == 0 && lastUIT != null)
                {
                    if (disAmtTotal < disAmt)
                        lastUIT.sale_amt += Math.Abs(disAmtTotal - disAmt);
                    else
                        lastUIT.sale_amt -= Math.Abs(disAmtTotal - disAmt);

                    lastUIT.Update();
                }
            }
            // Totals must be recomputed after the line changes, because disPay below is read from
            // uTotalAmt.
            StatisTotal();
            return new FrmPay.DiscountItemInfo
            {
                details = this.GetSaleDetail(""),
                disPay = UtilityHandler.ToDecimal(this.uTotalAmt.sale_amt),
                disType = disType
            };
        }


// from 064 FrmMain.CartItemSubNo.cs
        /// <summary>
        /// Applies the saved sub-number display setting to a single cart line, for example one just
        /// added to the sale list.
        /// </summary>
        private void ShowCartItemSubNo(UserItem item)
        {
            // A null line is ignored, so callers need not check first.
            if (item == null)
            {
                return;
            }

            // Outside café mode the line is left as it is rather than forced off, so the setting
            // only ever takes effect in café mode.
            if (SysPara.Trade != PosTrade.Cafe)
            {
                return;
            }

            item.IsShowCartSubNo = MILELOR.Cloud.POS.Model.SysPara.Instance.setupOpSet.IsShowCarItemSubNo;

        }

// from 064 FrmMain.CartItemSubNo.cs
        /// <summary>
        /// Reapplies the saved setting to every line in the sale list, for example after the
        /// setting changes.
        /// </summary>
        private void ShowCartItemSubNo()
        {
            if (SysPara.Trade != PosTrade.Cafe)
            {
                return;
            }

            // Read once so every line gets the same value.
            var isSubNo = MILELOR.Cloud.POS.Model.SysPara.Instance.setupOpSet.IsShowCarItemSubNo;

            // Only UserItem controls directly inside pnlSaleDetail are updated; other control
            // types and items nested deeper in the panel are skipped.
            var userItems = pnlSaleDetail.Controls.OfType<UserItem>();

            foreach (var item in userItems)
            {
                item.IsShowCartSubNo = isSubNo;
            }
        }


// from 064 FrmMain.PinyinKeyboard.cs
        private void t_Tick(object sender, EventArgs e)
        {
            if (panlPayDisplay.Visible)
            {
                panlPayDisplay.SetControlVisible(false);
                (sender as System.Windows.Forms.Timer).Stop();
            }
        }


// from 064 FrmMain.GiveRules.cs
        /// <summary>
        /// 增加一条新数据项
        /// </summary>
        /// <param name="item"></param>
        private void AddDataGridView(bi_item item, string SpecType, string SheetNo, bool IsIntegral, decimal sendQty, decimal sendPrice)
        {
            // The quantity shown and charged is always sendQty, whatever item.item_qty held
            // before.
            UserItem uItem = new UserItem(UserItem.Style.ADD, item, null);

            if (sellWay == SellWay.ReturnSale)
                item.item_qty = -Math.Abs(item.item_qty);
            uItem.round_amt = 0;
            uItem.SpecSheet = SheetNo;
            uItem.SpecType = SpecType;
            uItem.is_integral = IsIntegral ? "1" : "0";
            uItem.item_qty = item.item_qty;
            uItem.unit = item.unit_no;
            uItem.org_prc = item.sale_prc;
            uItem.unit_type = "A";
            uItem.ButtonLostColor = Color.FromArgb(242, 233, 230);
            uItem.ButtonGotColor = Color.FromArgb(250, 234, 200);
            uItem.Width = pnlSaleDetail.Width;
            uItem.Dock = DockStyle.Top;
            uItem.BorderType = DockStyle.Bottom;
            uItem.Click += new EventHandler(saleItem_Click);
            if (item.item_id != 0 && item.itemcs_flag != "1")
                uItem.DoubleClick += new EventHandler(saleItem_DoubleClick);

            uItem.sale_prc = 0;
            uItem.item_qty = sendQty;
            // The amount is rounded to two decimals before the row is stored.
            uItem.sale_amt = (sendQty * sendPrice).ToStringAmtEx(2).ToDecimal();
            uItem.sale_prc = sendPrice;
            listUserItem.Add(uItem);
        }


// from 064 FrmMain.PinyinKeyboard.cs (its TextPY_KeyDwon; the discount-code branch left out: this screen holds
// no discount-code lookup), paying through this screen's bntPay_Click
        /// <summary>
        /// 拼音码键盘上回车: a payment code starts the payment, anything else is searched.
        /// </summary>
        private void TextPY_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Cleared on every key, so only an Enter sets it again.
                scanBarcode = string.Empty;
                if (keyboardPYM1.textBox1.Text == "")
                    return;
                if (e.KeyCode == Keys.Enter)
                {
                    string itemCls = string.Empty;
                    // With IsPYMOnlyCls, the search is limited to the checked category's tag.
                    if (SysPara.Instance.setupOpSet.IsPYMOnlyCls)
                    {
                        BtnState itemClstNode = GetCheckedItemCls();
                        if (itemClstNode != null)
                        {
                            itemCls = itemClstNode.Tag.ToStringEx(false);
                        }
                    }
                    Log.WriteDebug("拼音码键盘搜索" + keyboardPYM1.textBox1.Text);
                    scanBarcode = keyboardPYM1.textBox1.Text;
                    string payPop = BizSystem.GetValue(SysIds.PosJustVipCard);
                    string isScanPay = string.Empty;
                    if (SysPara.Instance.setupOpSet.IsUseBwPayLocal)
                        isScanPay = BizLocalSystem.IsScanPay_Local;
                    else
                        isScanPay = BizLocalSystem.IsScanPay;
                    // An 18-character code starting with 1, 2 or 5 is taken as a payment code when
                    // scan pay is on or pay way "500" is in use.
                    if ((isScanPay == "1" || BizCommon.GetPosPayWayIsUse("500")) && scanBarcode.Length == 18 && (scanBarcode.StartsWith("1") || scanBarcode.StartsWith("2") || scanBarcode.StartsWith("5")))
                    {
                        // For scale types 94 and 98, a code with the scale or maker prefix is
                        // tried as an item first.
                        if (((BizLocalSystem.ElebarCodeType.Equals("94") || BizLocalSystem.ElebarCodeType.Equals("98")) && (scanBarcode.StartsWith(BizLocalSystem.ScalageStart) || scanBarcode.StartsWith(BizLocalSystem.NumStart))))
                        {
                            SechItem(new bi_itemparam()
                            {
                                sechkey = scanBarcode.Trim(),
                                PYMitemCls = itemCls,
                                IsPYMSeach = true
                            });
                            if (this.isSearch)
                            {
                                keyboardPYM1.textBox1.Text = string.Empty;
                                return;
                            }
                        }

                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                            return;
                        }
                        if (payPop == "1" && vipInfo != null && vipInfo.is_spare == "1" && !string.IsNullOrEmpty(Utils.ToStringEx(lblVipNo.Text, false)))
                        {
                            MessageBoxEx.Show(this, "前台刷卡仅支持储值卡付款", "", false);
                            return;
                        }

                        keyboardPYM1.textBox1.Text = string.Empty;
                        if (isPayCode && scanBarcode == SysPara.PayCode)
                        {
                            isPayCode = false;
                            SysPara.PayCodeCount--;
                        }
                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = ((int)LogType.WeiPayBarcodeScanPay).ToStringEx(),
                            sheet_no = sheetNo,
                            oper_txt = String.Format("威支付快捷扫码支付，支付码:{0}", scanBarcode)
                        });
                        bntPay_Click(sender, e);
                    }
                    else if (isScanPay == "1" && scanBarcode.Length == 19 && (scanBarcode.StartsWith("62")))//扫描的银联的数值，62开头为银联支付码
                    {
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                            return;
                        }
                        if (payPop == "1" && vipInfo != null && vipInfo.is_spare == "1")
                        {
                            MessageBoxEx.Show(this, "前台刷卡仅支持储值卡付款", "", false);
                            return;
                        }
                        keyboardPYM1.textBox1.Text = string.Empty;
                        if (isPayCode && scanBarcode == SysPara.PayCode)
                        {
                            isPayCode = false;
                            SysPara.PayCodeCount--;
                        }
                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = ((int)LogType.WeiPayBarcodeScanPay).ToStringEx(),
                            sheet_no = sheetNo,
                            oper_txt = String.Format("威支付快捷扫码支付，支付码:{0}", scanBarcode)
                        });
                        bntPay_Click(sender, e);
                    }
                    else
                    {
                        // Searches the untrimmed box text. The scale path above trims it.
                        SechItem(new bi_itemparam()
                        {
                            sechkey = keyboardPYM1.textBox1.Text,
                            PYMitemCls = itemCls,
                            IsPYMSeach = true
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// 改价 of the line shown in the weight panel (its price double-clicked): the change-price
        /// action of the 改价 button.
        /// </summary>
        private void DoChangePrice(bool isWeightPanel)
        {
            btnChange_Click(this, EventArgs.Empty);
        }

    }
}
