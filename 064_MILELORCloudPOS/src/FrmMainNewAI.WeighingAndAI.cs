/*
 * Runs the scale-and-recognition flow of the touch-screen sales form and sets up its footer
 * buttons, hotkey captions, branding, order counters and expiry notice. Weight readings arrive
 * through ChangeWeight and Wegiht_State, which share counter fields: ChangeWeight clears old
 * recognition after the load is removed and calls AI for a new load. AI fills AIItem from the
 * recognition library, and Wegiht_State adds the single recognised item to the sale once readings
 * have stayed above the threshold. GetFunCGridStyle writes configured function names onto footer
 * buttons, and btnAllFunC_Click dispatches clicks by that same text, so captions and case labels
 * must match. Display updates from other threads go through Invoke or BeginInvoke.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.DrawControl;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Tools;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNewAI : FrmBase
    {
        /// <summary>
        /// 电子秤显示重量
        /// </summary>
        /// <param name="deckg"></param>
        private void Wegiht_State(decimal deckg, bool bo)
        {
            // While the pinyin keyboard panel is shown, scale readings are ignored entirely, so no
            // counter moves and nothing is added.
            if (pnlPYM.Visible)
            {
                return;
            }
            // The minimum recognition weight is a setting such as "4g": the "g" is stripped and
            // the number divided by 1000, so "4g" gives 0.004, the unit deckg is compared in. An
            // empty setting falls back to "4g", and a value with any other suffix makes
            // decimal.Parse throw.
            string MinAIWeight = SysPara.Instance.SelScaleShow.MinAIWeight; if (string.IsNullOrEmpty(MinAIWeight)) MinAIWeight = "4g"; decimal MinAIWeightD = decimal.Parse(MinAIWeight.Replace("g", "")); decimal MinAIWeightK = MinAIWeightD / 1000;

            Log.WriteDebug(string.Format("自动添加商品重量：{0} 最小识别重量:{1}", deckg,MinAIWeightK));
            // Any reading above the threshold restarts the count of consecutive light readings.
            if (deckg > MinAIWeightK) isStateZore = 0;
            if (deckg <= MinAIWeightK)
            {
                // isStateZore counts consecutive readings at or below the threshold and reaches 4
                // after the fourth such reading, so the fifth resets isnext and isWD, which
                // re-arms auto-add for the next item; the increment below then leaves the count at
                // 1.
                if (isStateZore > 3)
                {
                    isnext = 0;
                    isWD = 0;
                    isStateZore = 0;
                    Log.WriteDebug("是否换商品:" + isnext.ToString());
                }
                isStateZore = isStateZore + 1;
            }
            else if (bo)
            {
                // isWD counts readings above the threshold with bo set and is not reset by
                // readings where bo is false. Starting from 0, this check first passes on the
                // fifth such reading, because isWD is incremented after the check.
                if (isWD > 3)
                {
                    // Auto-add needs exactly one recognised candidate in AIItem, isnext still 0 so
                    // it has not already fired for this load, and the IsAIAddSale setting on.
                    if (AIItem.Count == 1 && isnext == 0 && SysPara.Instance.SelScaleShow.IsAIAddSale)
                    {
                        // An item with zero sale price and item_flag "01" is not added when
                        // IsShowMain is on; this return also skips the isWD increment.
                        if (AIItem.FirstOrDefault().sale_prc == 0 && AIItem.FirstOrDefault().itemInfo.item_flag == "01"&& SysPara.Instance.SelScaleShow.IsShowMain)
                        {
                            return;
                        }
                        // Raising isnext before adding blocks repeated adds on later readings
                        // until five light readings reset it.
                        isnext=isnext+1;
                        Log.WriteDebug("自动添加商品");
                        // Readings may arrive off the UI thread, so the add runs synchronously on
                        // the form's thread through Invoke.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new ThreadStart(() =>
                            {
                                ItemInfo_ClickItemChange(AIItem.FirstOrDefault(), null);
                            }));
                        }
                        else
                        {
                            ItemInfo_ClickItemChange(AIItem.FirstOrDefault(), null);
                        }
                    }
                }
                // Incremented on every qualifying reading, including after an add, so isWD keeps
                // growing while the load stays on the scale.
                isWD++;
            }
        }
        /// <summary>
        /// 显示重量
        /// </summary>
        /// <param name="weight"></param>
        public void ChangeWeight(decimal weight)
        {
            Log.WriteDebug("重量改变");
            Log.WriteDebug("AppExit:" + SysPara.AppExit);
            // Readings that arrive while the application is exiting are dropped before any control
            // is touched.
            if (SysPara.AppExit) return;
            if (pnlPYM.Visible)
            {
                return;
            }
            string MinAIWeight = SysPara.Instance.SelScaleShow.MinAIWeight; if (string.IsNullOrEmpty(MinAIWeight)) MinAIWeight = "4g"; decimal MinAIWeightD = decimal.Parse(MinAIWeight.Replace("g","")); decimal MinAIWeightK= MinAIWeightD / 1000;
            if (weight <= MinAIWeightK)
            {
                // isZore counts consecutive light readings and is reset only when a heavier
                // reading arrives with AIItem empty. The clear runs on the second and third light
                // readings (isZore 1 and 2), and the first light reading is passed over. ainum is
                // reset on both so the next load gets fresh recognition attempts.
                if (isZore > 0 && isZore < 3)
                {
                    ainum = 0;
                    Log.WriteDebug("重量为0,重新识别" + weight.ToString());
                    // isclear makes the list and display clear happen once per removal; the next
                    // heavy reading sets it false again.
                    if (!isclear)
                    {
                        AIItem.Clear();
                        ClearAI();
                        isclear = true;
                    }
                }
                isZore = isZore + 1;
            }
            else
            {
                isclear = false;
                // The keyboard panel is closed and its text emptied on the UI thread whenever a
                // load is above the threshold.
                if (this.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        pnlPYM.Visible = keyboardPYM1.Visible = false;
                        keyboardPYM1.textBox1.Text = "";
                    }));
                }
                else
                {
                    pnlPYM.Visible = keyboardPYM1.Visible = false;
                    keyboardPYM1.textBox1.Text = "";
                }
                // Once recognition has produced candidates, further heavy readings do nothing
                // here, which also leaves isZore unreset until AIItem is emptied.
                if (AIItem.Count > 0)
                {
                    return;
                }
                isZore = 0;
                // ainum caps recognition at four calls per load (ainum 0 to 3) while AI keeps
                // producing no candidates; after that, heavy readings stop calling AI until a
                // light reading resets ainum.
                if (ainum <= 3)
                {
                    AI();
                    ainum = ainum + 1;
                }
                
            }
        }
        /// <summary>
        /// ai
        /// </summary>
        public void AI()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ThreadStart(() =>
                {
                    pnlPYM.Visible = keyboardPYM1.Visible = false;
                    keyboardPYM1.textBox1.Text = "";
                }));
            }
            else
            {
                pnlPYM.Visible = keyboardPYM1.Visible = false;
                keyboardPYM1.textBox1.Text = "";
            }
            // AIItem is emptied before identification, so a failed or empty result leaves no stale
            // candidate for Wegiht_State to add.
            AIItem.Clear();
            Log.WriteDebug("AI商品识别启动");
            // The recognition call writes its JSON result into this buffer; a return value of 1 is
            // taken as success and any other value as failure.
            var sb = new StringBuilder(1024);
            Log.WriteDebug("开始AI识别");
            var resultGAI = BWGoodsAICore.gai_identify(sb);
            if (resultGAI == 1)
            {
                AIItem.Clear();
                string data = sb.ToString();
                Log.OperLog("AI识别结果：" + data);
                // The JSON is mapped to AIIdentifyResult; a null result, a null item list or an
                // empty list all take the not-returned branch.
                AIIdentifyResult AIRes = JsonHelp.ToObject<AIIdentifyResult>(data);
                
                if (AIRes != null && AIRes.items != null && AIRes.items.Count>0)
                {
                    // BindItemDataAINew draws the recognised entries into pnlAIItemDetail and
                    // returns the matching candidates; an empty returned list leads to the
                    // not-found message.
                    List<UserItemNew> list = bizItemInfo.BindItemDataAINew(pnlAIItemDetail, AIRes.items, SW, 0);
                    
                    scanBarcode = string.Empty;
                    if (list.Count > 0)
                    {
                        // The weighing panel shows the first candidate's price and name, each
                        // label being updated through its own Invoke when called off its thread.
                        if (ucpnlWegiht.lblPrice.InvokeRequired) //lblPrice
                        {
                            ucpnlWegiht.lblPrice.Invoke(new ThreadStart(() =>
                            {
                                ucpnlWegiht.lblPrice.Text = BizCommon.FormatPrice(list.FirstOrDefault().sale_prc);
                            }));
                        }
                        else
                            ucpnlWegiht.lblPrice.Text = BizCommon.FormatPrice(list.FirstOrDefault().sale_prc);
                        if (ucpnlWegiht.lblName.InvokeRequired) //lblName
                        {
                            ucpnlWegiht.lblName.Invoke(new ThreadStart(() =>
                            {
                                ucpnlWegiht.lblName.Text = list.FirstOrDefault().itemInfo.item_name;
                            }));
                        }
                        else
                        ucpnlWegiht.lblName.Text = list.FirstOrDefault().itemInfo.item_name;
                        // Every candidate is stored, but Wegiht_State auto-adds only when exactly
                        // one is present.
                        AIItem.AddRange(list);
                        string AIIdentifySussModel = SysPara.Instance.SelScaleShow.AIIdentifySussModel;
                        AIIdentifySussModel = string.IsNullOrEmpty(AIIdentifySussModel) ? "" : AIIdentifySussModel.Trim();
                        // The voice template is spoken only when it is non-blank, voice is
                        // enabled, a system voice is set and AI item announcements are on.
                        if (AIIdentifySussModel!="")
                        {
                            if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice) && SysPara.Instance.SelScaleShow.IsVoiceAIItem)
                            {
                                var text = AIIdentifySussModel;

                                if (list?.Count > 0)
                                {
                                    // Each Replace consumes the placeholders, so only the first
                                    // candidate is spoken: with template "$itemName$ $itemPrc$"
                                    // and candidates A and B, the pass for A fills both
                                    // placeholders and the pass for B finds nothing left to
                                    // replace.
                                    foreach (var p in list)
                                    {
                                        // The spoken price comes from itemInfo.sale_prc, while the
                                        // price label above uses the candidate's own sale_prc.
                                        text = text.Replace("$itemName$", p.itemInfo.item_name).Replace("$itemPrc$", p.itemInfo.sale_prc.ToStringAmtEx(2));
                                    }
                                }
                                else
                                {
                                    text = text.Replace("$itemName$", "").Replace("$itemPrc$", "");
                                }

                                DoTTSSpeak(text);
                            }
                        }
                        
                        // The status text lists every candidate with its itemInfo price, unlike
                        // the speech, which names only the first.
                        string msg = "AI识别成功，识别到的商品为：" + string.Join(",", list.Select(p => p.itemInfo.item_name + " 价格：" + p.itemInfo.sale_prc));
                        this.ShowAiState(msg);
                        
                    }
                    else
                    {
                        this.ShowAiState("AI识别到的商品在软件中没有找到");
                    }
                }
                else 
                {
                    Log.WriteDebug("AI识别失败,未返回识别商品" + sb.ToString());
                    this.ShowAiState("AI识别失败,未返回识别商品");
                }
            }
            else
            {
                // The buffer content is logged on failure as well, as it may hold whatever the
                // call wrote.
                Log.WriteDebug("AI识别失败" + sb.ToString());
                this.ShowAiState("AI识别失败");
            }
        }
        /// <summary>
        /// 文本转语音
        /// </summary>
        /// <param name="msg"></param>
        private void DoTTSSpeak(string msg)
        {
            // Speech runs on a thread-pool task that is not awaited, so the caller, here the
            // recognition path, does not wait for it and an exception inside it is not observed by
            // this method.
            Task.Factory.StartNew(() =>
            {
                BWWinTTSSDK.BWTTSSpeek(msg);
            });
        }
        /// <summary>
        /// 设置快捷键按钮显示内容
        /// </summary>
        private void SetShutControl()
        {
            try
            {
                // Each lookup takes the first ShutItem whose Use matches; when none matches, that
                // button's hotkey caption is left unchanged. Any exception, such as a null
                // ShutLst, is logged and skips the remaining buttons.
                ShutItem shutItem = ShutData.ShutLst.Find(p => p.Use == "PYM");
                if (shutItem != null)
                {
                    string str = ShutString(shutItem);
                    this.btnPYM.HotKeyText = str ?? "";
                }
                shutItem = ShutData.ShutLst.Find(p => p.Use == "ZoreCodeItem");
                if (shutItem != null)
                {
                    string str = ShutString(shutItem);
                    this.btnZoreCodeItem.HotKeyText = str ?? "";
                }
                shutItem = ShutData.ShutLst.Find(p => p.Use == "Discount");
                if (shutItem != null)
                {
                    string str = ShutString(shutItem);
                    this.btnDiscount.HotKeyText = str ?? "";
                }
                shutItem = ShutData.ShutLst.Find(p => p.Use == "ChangePrc");
                if (shutItem != null)
                {
                    string str = ShutString(shutItem);
                    this.btnChange.HotKeyText = str ?? "";
                }
                shutItem = ShutData.ShutLst.Find(p => p.Use == "SaveSale");
                if (shutItem != null)
                {
                    string str = ShutString(shutItem);
                    this.btnSaveSale.HotKeyText = str ?? "";
                }
                shutItem = ShutData.ShutLst.Find(p => p.Use == "Vip");
                if (shutItem != null)
                {
                    string str = ShutString(shutItem);
                    this.btnVip.HotKeyText = str ?? "";
                }
                shutItem = ShutData.ShutLst.Find(p => p.Use == "Give");
                if (shutItem != null)
                {
                    string str = ShutString(shutItem);
                    this.btnGive.HotKeyText = str ?? "";
                }
                shutItem = ShutData.ShutLst.Find(p => p.Use == "More");
                if (shutItem != null)
                {
                    string str = ShutString(shutItem);
                    this.btnMore.HotKeyText = str ?? "";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
        /// <summary>
        /// 快捷键转字符串
        /// </summary>
        /// <param name="shutItem"></param>
        /// <returns></returns>
        private string ShutString(ShutItem shutItem)
        {
            // Modifiers are joined in the fixed order Ctrl, Alt, Shift, then the key: Ctrl and
            // Shift with KeyCode "F3" give "Ctrl+Shift+F3".
            string hotkey = string.Empty;
            if (shutItem.Ctrl)
            {
                hotkey = "Ctrl";
            }
            if (shutItem.Alt)
            {
                if (string.IsNullOrEmpty(hotkey))
                {
                    hotkey = "Alt";
                }
                else
                {
                    hotkey += "+Alt";
                }
            }
            if (shutItem.Shift)
            {
                if (string.IsNullOrEmpty(hotkey))
                {
                    hotkey = "Shift";
                }
                else
                {
                    hotkey += "+Shift";
                }
            }
            if (string.IsNullOrEmpty(hotkey))
            {
                // With no modifier the result is KeyCode itself, which may be null; the callers in
                // SetShutControl turn null into an empty string.
                hotkey = shutItem.KeyCode;
            }
            else
            {
                hotkey = hotkey + "+" + shutItem.KeyCode;
            }
            return hotkey;
        }
        private void StartScanCodeTask()
        {
        }
        /// <summary>
        /// 显示背景图
        /// </summary>
        void ShowBackImage()
        {
            // The window title is chosen by trade type; trade types not listed keep the existing
            // title.
            if (MILELOR.Cloud.POS.Model.SysPara.Trade == PosTrade.服装)
            {
                Text = "威云POS服装-触屏版";
            }
            else if (MILELOR.Cloud.POS.Model.SysPara.Trade == PosTrade.农资)
            {
                Text = "威云POS农资-触屏版";
                // This trade type also allows barcode entries of up to 150 characters.
                this.txtBarcode.MaxLength = 150;
            }
            else if (MILELOR.Cloud.POS.Model.SysPara.Trade == PosTrade.智慧云)
            {
                Text = "智慧云-触屏版";
            }
            else if (MILELOR.Cloud.POS.Model.SysPara.Trade == PosTrade.店宝贝)
            {
                Text = "店宝贝-触屏版";
            }
        }
        /// <summary>
        /// 获取功能菜单显示样式
        /// </summary>
        void GetFunCGridStyle()
        {
            try
            {
                // Nothing changes unless at least one configured function is marked to show; then
                // HideFunCStyle hides five named buttons first, and each button filled below is
                // set visible.
                if (SysPara.Instance.setupNewMainSet != null)
                {
                    if (SysPara.Instance.setupNewMainSet.MyFunCSet != null && SysPara.Instance.setupNewMainSet.MyFunCSet.FindAll(t => t.isShow).Count > 0)
                    {
                        HideFunCStyle();
                        // buttonIndex counts ButtonForImageEx controls in pnlFootBtn's collection
                        // order: the first is left untouched, the second to sixth receive lstFC[0]
                        // to lstFC[4], and the loop stops at the seventh, so at most five
                        // functions are shown, highest sortId first.
                        int buttonIndex = 1;
                        List<FunCSet> lstFC = SysPara.Instance.setupNewMainSet.MyFunCSet.FindAll(t => t.isShow).OrderByDescending(t => t.sortId).ToList();
                        foreach (Control btn in pnlFootBtn.Controls)
                        {
                            if (btn is ButtonForImageEx)
                            {
                                if (buttonIndex == 7)
                                {
                                    break;
                                }
                                if (buttonIndex == 1)
                                {
                                    buttonIndex++;
                                    continue;
                                }
                                // When fewer functions are visible than slots, this index runs
                                // past the list and throws; the empty catch then ends the pass,
                                // and the remaining buttons stay as they were.
                                FunCSet fc = lstFC[buttonIndex - 2];
                                ((ButtonForImageEx)btn).Visible = true;
                                ((ButtonForImageEx)btn).ButtonText = fc.funCName;
                                ((ButtonForImageEx)btn).HotKeyText = fc.funCHotKey;
                                // The image is chosen by the trimmed function name, and a name not
                                // listed keeps the button's previous image. The ButtonText written
                                // here is what btnAllFunC_Click switches on.
                                switch (fc.funCName.Trim())
                                {
                                    case "折扣":
                                        ((ButtonForImageEx)btn).BackImage = ResourcesEx.Properties.Resources.折扣2;
                                        break;
                                    case "改价":
                                        ((ButtonForImageEx)btn).BackImage = ResourcesEx.Properties.Resources.改价1;
                                        break;
                                    case "挂单":
                                        ((ButtonForImageEx)btn).BackImage = ResourcesEx.Properties.Resources.挂单1;
                                        break;
                                    case "会员":
                                        ((ButtonForImageEx)btn).BackImage = ResourcesEx.Properties.Resources.会员1;
                                        break;
                                    case "赠送":
                                        ((ButtonForImageEx)btn).BackImage = ResourcesEx.Properties.Resources.赠送;
                                        break;
                                    case "当班":
                                        // The caption reads "当班" when SysPara.DealNo is blank and
                                        // "交班" otherwise, and btnAllFunC_Click opens a different
                                        // form for each.
                                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                            ((ButtonForImageEx)btn).ButtonText = "当班";
                                        else
                                            ((ButtonForImageEx)btn).ButtonText = "交班";
                                        ((ButtonForImageEx)btn).BackImage = ResourcesEx.Properties.Resources.交班;
                                        break;
                                    case "重开单":
                                        ((ButtonForImageEx)btn).BackImage = ResourcesEx.Properties.Resources.重开单;
                                        break;
                                    case "开钱箱":
                                        ((ButtonForImageEx)btn).BackImage = ResourcesEx.Properties.Resources.开钱箱;
                                        break;
                                    case "按单退货":
                                        ((ButtonForImageEx)btn).BackImage = ResourcesEx.Properties.Resources.按单退货1;
                                        break;
                                    case "商品退货":
                                        // In retail sell mode the button offers item return; in
                                        // any other mode it reads "销售商品", which btnAllFunC_Click
                                        // sends to the same return form.
                                        if (sellWay == SellWay.零售)
                                        {
                                            ((ButtonForImageEx)btn).ButtonText = "商品退货";
                                            ((ButtonForImageEx)btn).BackImage = ResourcesEx.Properties.Resources.商品退货;
                                        }
                                        else
                                        {
                                            ((ButtonForImageEx)btn).ButtonText = "销售商品";
                                            ((ButtonForImageEx)btn).BackImage = ResourcesEx.Properties.Resources.销售商品;
                                        }
                                        break;
                                    case "礼券发行":
                                        ((ButtonForImageEx)btn).BackImage = ResourcesEx.Properties.Resources.礼券发行;
                                        break;
                                    case "销售查询":
                                        ((ButtonForImageEx)btn).BackImage = ResourcesEx.Properties.Resources.销售查询1;
                                        break;
                                    case "商品暂存":
                                        ((ButtonForImageEx)btn).BackImage = ResourcesEx.Properties.Resources.商品暂存;
                                        break;
                                    case "商品取货":
                                        ((ButtonForImageEx)btn).BackImage = ResourcesEx.Properties.Resources.商品取货;
                                        break;
                                    case "删除":
                                        ((ButtonForImageEx)btn).BackImage = ResourcesEx.Properties.Resources.商品退货;
                                        break;
                                    case "会员查询":
                                        ((ButtonForImageEx)btn).BackImage = ResourcesEx.Properties.Resources.会员查询;
                                        break;
                                }

                                buttonIndex++;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// 重置显示菜单按钮显示样式
        /// </summary>
        void HideFunCStyle()
        {
            try
            {
                // Only these five buttons are hidden; other footer buttons keep their visibility.
                this.btnDiscount.Visible = false;
                this.btnChange.Visible = false;
                this.btnSaveSale.Visible = false;
                this.btnVip.Visible = false;
                this.btnGive.Visible = false;
            }
            catch (Exception ex)
            {
            }
        }

        private void btnAllFunC_Click(object sender, EventArgs e)
        {
            try
            {
                // The clicked button's current caption selects the action: the first five cases
                // call the dedicated click handlers with the same sender, "删除" deletes through
                // SaleCard, and the rest pick a child form. A caption not listed leaves c as None
                // and does nothing, and any exception, including a sender that is not a
                // ButtonForImageEx, is swallowed.
                ChildrenFrm c = ChildrenFrm.None;
                ButtonForImageEx btnEx = (ButtonForImageEx)sender;
                switch (btnEx.ButtonText.Trim())
                {
                    case "折扣":
                        this.btnDiscount_Click(sender, e);
                        break;
                    case "改价":
                        this.btnChange_Click(sender, e);
                        break;
                    case "挂单":
                        this.btnSaveSale_Click(sender, e);
                        break;
                    case "会员":
                        this.btnVip_Click(sender, e);
                        break;
                    case "赠送":
                        this.btnGive_Click(sender, e);
                        break;
                    case "当班":
                        c = ChildrenFrm.DealNow;
                        break;
                    case "交班":
                        c = ChildrenFrm.DealOff;
                        break;
                    case "重开单":
                        c = ChildrenFrm.ResetSale;
                        break;
                    case "开钱箱":
                        c = ChildrenFrm.OpenMoenyBox;
                        break;
                    case "按单退货":
                        c = ChildrenFrm.FrmReturnGoods;
                        break;
                    case "商品退货":
                        c = ChildrenFrm.FrmReturn;
                        break;
                    case "销售商品":
                        c = ChildrenFrm.FrmReturn;
                        break;
                    case "礼券发行":
                        c = ChildrenFrm.FrmLqPublic;
                        break;
                    case "销售查询":
                        c = ChildrenFrm.FrmSlae;
                        break;
                    case "商品暂存":
                        c = ChildrenFrm.FrmVipStorIns;
                        break;
                    case "商品取货":
                        c = ChildrenFrm.FrmVipStorOut;
                        break;
                    case "删除":
                        SaleCard.Delete();
                        break;
                    case "会员查询":
                        c = ChildrenFrm.FrmVipQuery;
                        break;
                }
                // Child forms are opened in one place after the switch, and only when a case
                // selected one.
                if (c != ChildrenFrm.None)
                {
                    this.ShowMoreFrm(c);
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 保存销售总单
        /// </summary>
        void SaveSaleCount()
        {
            try
            {
                // The lock on obj stops concurrent calls from running the count queries and panel
                // updates at the same time.
                lock (obj)
                {
                    string countString = string.Empty;
                    // Counts are fetched only when online and the matching setting is on. With
                    // only the order count enabled, the text starts with two spaces but is still
                    // not blank, so the panel shows.
                    if (SysPara.Net && SysPara.Instance.setupOpSet.IsShowOrderNum)
                    {
                        int fetchCount = bizSale.GetFetchCount();
                        countString = "挂: " + fetchCount.ToString();
                    }
                    if (SysPara.Net && SysPara.Instance.setupOpSet.IsShowSaleOrderNum)
                    {
                        int fetchCount = bizSale.GetOrderCount();
                        countString = countString + "  订: " + fetchCount.ToString();
                    }

                    if (!string.IsNullOrWhiteSpace(countString))
                    {
                        // BeginInvoke posts the update without waiting, so the lock is not held
                        // while the UI thread is busy; the lambda captures the finished
                        // countString.
                        if (this.InvokeRequired)
                        {
                            this.BeginInvoke(new ThreadStart(() =>
                            {
                                pnlOrder.Visible = true;
                                lblOrder.Text = countString;
                            }));
                        }
                        else
                        {
                            pnlOrder.Visible = true;
                            lblOrder.Text = countString;
                        }
                    }
                    else
                    {
                        // When neither count applies, the order panel is hidden.
                        if (this.InvokeRequired)
                        {
                            this.BeginInvoke(new ThreadStart(() =>
                            {
                                pnlOrder.Visible = false;
                            }));
                        }
                        else
                        {
                            pnlOrder.Visible = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        void TestGetOrder()
        {
            // Never returns, refreshing the counts every 60000 ms, so it has to run on its own
            // background thread.
            while (true)
            {
                SaveSaleCount();
                Thread.Sleep(60000);
            }
        }

        /// <summary>
        /// 系统到期提示
        /// </summary>
        /// <param name="vaildDate"></param>
        void ShowMsg(string vaildDate)
        {
            if (!string.IsNullOrEmpty(vaildDate))
            {
                // The date is parsed by the ToDateTime extension; an empty string or a null parse
                // result shows nothing.
                DateTime? time = vaildDate.ToDateTime();
                if (time != null)
                {
                    // TimeSpan.Days truncates toward zero and the message adds one: an expiry 2.5
                    // days away gives Days 2 and shows 3, and one 0.5 days past gives Days 0 and
                    // shows 1. Dates further past give negative values that still pass the check.
                    int days = (time - DateTime.Now).Value.Days;
                    if (days < 5)
                    {
                        string str =
                        string.Format("您的企业账户[{0}]机构编号[{1}]离过期还有{2}天，请及时联系供应商续费！", SysPara.softid, SysPara.BranchNo,
                        days+1);
                        MessageBoxEx.Show(str, MessageBoxButtons.OK);
                    }
                }
            }
        }

        /// <summary>
        /// 加载企业信息
        /// </summary>
        void LoadCompanyInfo()
        {
            try
            {
                // Logo and icon follow the trade type. Two trade types also clear lblMsg and hide
                // the company name, the final branch shows the company name, and the remaining
                // branches leave both as they were.
                if (SysPara.Trade == PosTrade.超市餐饮)
                {
                    picLog.BackgroundImage = ResourcesEx.Properties.Resources.head2;
                    this.Icon = ResourcesEx.Properties.Resources.LogoLS;
                }
                else if (SysPara.Trade == PosTrade.服装)
                {
                    picLog.BackgroundImage = ResourcesEx.Properties.Resources.clothlog;
                    Icon = ResourcesEx.Properties.Resources.logoFZ;
                }
                else if (SysPara.Trade == PosTrade.农资)
                {
                    picLog.BackgroundImage = ResourcesEx.Properties.Resources.farmlognew;
                    Icon = ResourcesEx.Properties.Resources.LogoNZ;
                }
                else if (SysPara.Trade == PosTrade.智慧云)
                {
                    picLog.BackgroundImage = ResourcesEx.Properties.Resources.zhysale;
                    Icon = ResourcesEx.Properties.Resources.zhylogo;
                    lblMsg.Text = "";
                    lblCompanyName.Visible = false;
                }
                else if (SysPara.Trade == PosTrade.店宝贝)
                {
                    picLog.BackgroundImage = ResourcesEx.Properties.Resources.dBabysale;
                    Icon = ResourcesEx.Properties.Resources.dBaby;
                    lblMsg.Text = "";
                    lblCompanyName.Visible = false;
                }
                else
                {
                    lblCompanyName.Visible = true;
                    lblCompanyName.Text = SysPara.Company.Inc;
                }
                if (SysPara.Oem)
                {
                    // In OEM mode a PNG named after the product name in the application folder
                    // replaces the logo when present; Image.FromFile keeps that file open while
                    // the image is in use.
                    string picPath = Path.Combine(Xml.AppPath, SysPara.Company.ProName + ".png");
                    if (File.Exists(picPath)) picLog.BackgroundImage = System.Drawing.Image.FromFile(picPath);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainNewAI), ex);
            }
        }
        /// <summary>
        /// 显示更新信息
        /// </summary>
        void ShowUpInfo()
        {
            try
            {
                // The release-notes file name is built from the local version and resolved against
                // the current working directory, not against Xml.AppPath.
                string version = BizUpdateApp.BizGetLocalVer();
                string path = "upInfo" + version + ".html";
                if (File.Exists(path))
                {
                    FrmUpMsg frm = new FrmUpMsg(version);
                    // The dialog is shown only if the form did not dispose itself while being
                    // constructed.
                    if (!frm.IsDisposed)
                    {
                        frm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainNewAI), ex);
            }
        }
    }
}
