/*
 * Sets up the milk-tea point-of-sale main form and handles its sale-line actions. LoadComponent
 * runs once: it fills the header labels, starts background threads for network checks, wires the
 * product-class and product pickers, and lays out and saves the payment buttons. The event
 * handlers then edit the UserItemFood rows in pnlSaleDetail, changing their taste, cup size, gift
 * state and return mode, and recalculate totals. Shared form state ties the steps together:
 * tasteInfos, itemParam, the page counters, sellWay and lockTime, which the lock timer reads on
 * each tick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using System.Threading;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Food
{
    /// <summary>
    /// 主界面
    /// </summary>
    public partial class FrmMainMilkTea : Form
    {
        /// <summary>
        /// 装载数据
        /// </summary>
        private void LoadComponent()
        {
            // Every step runs inside one try block, so an exception is logged and all later steps
            // in this method are skipped.
            try
            {
                lblBranchName.Text = SysPara.ShopName;
                lblSoftId.Text = Utils.ToStringEx(SysPara.softid);
                SysPara.Trade = PosTrade.Tea;//奶茶版
                label7.Text = "操作员：" + (!string.IsNullOrWhiteSpace(SysPara.operId) ? SysPara.operId : "0001");
                lblNet.Text = SysPara.Net ? "联网" : "断网";
                BizSysOper.AddLoginTime();
                lockTime = BizCommon.GetLockTime();
                lblVer.Text = BizUpdateApp.BizGetLocalVer();
                this.lblJhNo.Text = SysPara.Jh;
                string s_SetMenu = BizSysParam.GetValue(((int)ValueTypeEnum.SYS_SetMenu).ToString());

                // The two network probes run on background threads so the form can finish loading
                // without waiting, and IsBackground lets the process exit while they are still
                // running.
                Thread thNet = new Thread(TestNet);
                thNet.IsBackground = true;
                thNet.Start();

                Thread thVipNet = new Thread(TestVipNet);
                thVipNet.IsBackground = true;
                thVipNet.Start();
                
                lblSoftName.Text = BizSysParam.GetValue(Utils.ToStringEx((int)ValueTypeEnum.SYS_SoftName)) + " [" + BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "]";
               
                // InitializeData must run before LoadItemCls, because it subscribes the class and
                // product pickers whose events drive the product grid.
                InitializeData();//初始化
                LoadBtnMenu();//加载功能菜单
                LoadItemCls();//加载商品分类信息
                ResetSale();
                ShowDisplay.Show(this.Location);
                //设置按钮
                bizPosUser = new BizPosUser();
                bizPosUser = new BizPosUser();
                // SetButton lays the payment buttons out in Tag order first. GetGridStyle then
                // copies the saved text, name and pay flag onto them, and SaveGridStyle writes the
                // resulting state back to PayTypeSet.cfg.
                SetButton();
                GetGridStyle();
                SaveGridStyle();

                isprint = SysPara.Instance.setupPrintSet.IsPrint;
                if (isprint)
                    picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.print;
                else
                    picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.noprint1;
                        
                // The card-payment interface is set up only when softid equals 108203, on its own
                // background thread.
                if (SysPara.softid == 108203)
                {
                    Thread thBwCmbc = new Thread(BwCmbcInit);
                    thBwCmbc.IsBackground = true;
                    thBwCmbc.Start();
                }

                string scalgeName = SysPara.Instance.SelScaleShow.scalgeName;
                // The scale connection is opened only for the two scale names tested here. For any
                // other scale name no port is opened.
                if (scalgeName == "PS1XD" || scalgeName == "PS1X6")
                {
                    EBDingJianNew.CreateComm();
                }
                if (SysPara.Instance.setupMoneyBox.SeledShowDevice == "VC110")
                {
                    HSDisplay.OpenHSCom();
                }                                
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }
        /// <summary>
        /// 民生银行，接口初始化
        /// </summary>
        private void BwCmbcInit()
        {

            try
            {
                SetupPayInfo setUpStore = BizPay.GetPayInfo();
                string aMrchNo = setUpStore.aMrchNo;//商户号
                string aCmbcCerFile = Application.StartupPath + "\\CMBCCert\\cmbcTest.cer";//民生兑付证书
                string aMrchCerFile = Application.StartupPath + "\\CMBCCert\\cust0001.cer";//客户公钥证书
                string aMrchSm2File = Application.StartupPath + "\\CMBCCert\\A00012017060000000691.sm2";//客户私钥证书
                string aMrchPassword = setUpStore.aMrchPassword;
                if (!System.IO.File.Exists(aCmbcCerFile))
                {
                    Log.WriteLog(typeof(FrmMainMilkTea), "民生银行，接口初始化失败！错误：不存在文件" + aCmbcCerFile);
                    return;
                }
                if (!System.IO.File.Exists(aMrchCerFile))
                {
                    Log.WriteLog(typeof(FrmMainMilkTea), "民生银行，接口初始化失败！错误：不存在文件" + aMrchCerFile);
                    return;
                }
                if (!System.IO.File.Exists(aMrchSm2File))
                {
                    Log.WriteLog(typeof(FrmMainMilkTea), "民生银行，接口初始化失败！错误：不存在文件" + aMrchSm2File);
                    return;
                }
                Log.WriteDebug(typeof(FrmMainMilkTea), "aMrchNo:" + aMrchNo + "\r\naCmbcCerFile:" + aCmbcCerFile + "\r\naMrchCerFile:" + aMrchCerFile + "\r\naMrchSm2File:" + aMrchSm2File);
                FrmCommon.StaBwCmbcInit = cmbc.BwCmbcInit(aMrchNo, aCmbcCerFile, aMrchCerFile, aMrchSm2File, aMrchPassword);
                if (FrmCommon.StaBwCmbcInit.bResult)
                {
                    Log.WriteLog(typeof(FrmMainMilkTea), "民生银行，接口初始化成功！");
                }
                else
                {
                    Log.WriteLog(typeof(FrmMainMilkTea), "民生银行，接口初始化失败！,错误：" + FrmCommon.StaBwCmbcInit.statusChinese() + "---" + FrmCommon.StaBwCmbcInit.msg + "---");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), "民生银行，接口初始化失败！错误：" + ex.Message);
            }
        }
        /// <summary>
        /// 支付按钮设置显示
        /// </summary>
        private void GetGridStyle()
        {
            // If the config file cannot be loaded (point is null), the buttons keep their designer
            // text. Otherwise each Bntex takes its values from the first entry whose Sort equals
            // its Tag as an int.
            PayTypeSetUp point = Xml.LoadCoinfig<PayTypeSetUp>("PayTypeSet.cfg");
            if (point != null)
            {
                foreach (Control ctrl in pnlPay.Controls)
                {
                    if (ctrl is Bntex)
                    {
                        foreach (PayTypeSetUpEx p in point.PayTypeSetUpEx)
                        {
                            if (Utils.ToIntEx(((Bntex)ctrl).Tag) == p.Sort)
                            {
                                ((Bntex)ctrl).ButtonText = p.CardName;
                                ((Bntex)ctrl).Name = p.CardNo;
                                ((Bntex)ctrl).IsPay = p.IsPay;
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 支付按钮设置
        /// </summary>
        private void SetButton()
        {
            // Precondition: pnlPay must hold at least one control, since the width is the panel
            // width divided by the count. For example, a panel 600 wide with 4 buttons gives each
            // button 600/4-6 = 144, placed at x = 5, 154, 303 and 452.
            int num = this.pnlPay.Controls.Count;
            int width = this.pnlPay.Width / num;
            width -= 6;
            int index = 5;
            //排序------
            List<Control> controlList = new List<Control>();
            foreach (Control ctrl in this.pnlPay.Controls)
            {
                controlList.Add(ctrl);
            }
            // The controls are placed left to right in ascending Tag order, not in the order they
            // appear in the Controls collection.
            var newControlList = controlList.OrderBy(p => p.Tag);
            //----排序
            foreach (Control ctrl in newControlList)
            {
                ctrl.Size = new System.Drawing.Size(width, ctrl.Height);
                ctrl.Location = new System.Drawing.Point(index, ctrl.Location.Y);
                index += width + 5;
            }
            pnlPay.Update();
        }
        /// <summary>
        /// 按钮按钮显示方式,保存为文件
        /// </summary>
        private void SaveGridStyle()
        {
            // Builds the config from the buttons: the Bntex buttons tagged "1" and "2" become
            // shown entries. Every other pay card whose name differs from those two buttons' text
            // is then appended as a hidden entry with Sort 0.
            PayTypeSetUp point = new PayTypeSetUp();
            point.PayTypeSetUpEx = new List<PayTypeSetUpEx>();
            // weight ends up holding the width of the last Bntex visited, and the hidden entries
            // all use that width.
            int weight = 0;
            string A = string.Empty;
            string B = string.Empty;
            foreach (Control ctrl in this.pnlPay.Controls)
            {
                if (ctrl is Bntex)
                {
                    weight = ((Bntex)ctrl).Width;
                     if (Utils.ToStringEx(((Bntex)ctrl).Tag) == "1" || Utils.ToStringEx(((Bntex)ctrl).Tag) == "2")
                    {
                        int PCardNo = Utils.ToIntEx(((Bntex)ctrl).Name);
                        // When a button's Name does not parse to a number (it becomes 0), a
                        // default card number is chosen from its text: 500 for the WeChat text and
                        // 400 for the Alipay text. Any other text keeps 0.
                        if (((Bntex)ctrl).ButtonText == "微信支付" && PCardNo == 0) { PCardNo = 500; }
                        else if (((Bntex)ctrl).ButtonText == "支付宝支付" && PCardNo == 0) { PCardNo = 400; }
                        if (Utils.ToStringEx(((Bntex)ctrl).Tag) == "1")
                            A = ((Bntex)ctrl).ButtonText;
                        if (Utils.ToStringEx(((Bntex)ctrl).Tag) == "2")
                            B = ((Bntex)ctrl).ButtonText;
                        point.PayTypeSetUpEx.Add(new PayTypeSetUpEx { CardName = ((Bntex)ctrl).ButtonText, Sort = Utils.ToIntEx(((Bntex)ctrl).Tag), Weight = ((Bntex)ctrl).Width, CardNo = Utils.ToStringEx(PCardNo), IsPay = ((Bntex)ctrl).IsPay, Show = true });
                    }
                }
            }
            List<PayCard> payCardInfoList = BizPay.GetAllPayCard();
            if (payCardInfoList != null)
            {
                foreach (PayCard p in payCardInfoList)
                {
                    if (p != null && p.CardName != A && p.CardName != B)
                    {
                        point.PayTypeSetUpEx.Add(new PayTypeSetUpEx { CardName = p.CardName, Sort = 0, Weight = weight, CardNo = p.CardNo, IsPay = "0", Show = false });
                    }
                }
            }
            Xml.SaveConfig<PayTypeSetUp>(point, string.Empty, "PayTypeSet.cfg");
        }
        /// <summary>
        /// 选择商品口味
        /// </summary>
        public void bizTaste_TasteChange(object sender, EventArgs e)
        {
            try
            {
                // Only adds: each checked taste in pnlTaste whose taste_no is not yet in
                // tasteInfos is appended. Tastes that are unchecked are not removed here.
                foreach (Control ctrl in this.pnlTaste.Controls)
                {
                    if (ctrl is UserItemFood)
                    {
                        if (((UserItemFood)ctrl).Checked)
                        {
                            if(tasteInfos == null) tasteInfos = new List<bi_taste>();
                            // A checked taste that is already in the list is skipped, so it is
                            // not added twice.
                            bool exists = false;
                            if (tasteInfos.Count > 0)
                            {
                                for (int i = 0; i < tasteInfos.Count; i++)
                                {
                                    if (((UserItemFood)ctrl).tasteInfo.taste_no == tasteInfos[i].taste_no)
                                        exists = true;
                                }
                            }
                            if (!exists)
                                tasteInfos.Add(((UserItemFood)ctrl).tasteInfo);
                        }
                    }
                }
                // The full accumulated list, not just the newly added tastes, is passed on to the
                // result handler.
                this.trlTaste_ResultTasteInfo(tasteInfos);
                SetNextButton();//检测有显示栏
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 选择商品口味通知物品
        /// </summary>
        public void bizTaste_EscTaste(object sender, EventArgs e)
        {
            try
            {
                // Each checked sale line loses the last taste in its list. If several lines are
                // checked, tasteInfos holds the last such line's list when it is passed to the
                // result handler.
                foreach (Control ctrl in this.pnlSaleDetail.Controls)
                {
                    if (ctrl is UserItemFood)
                    {
                        if (((UserItemFood)ctrl).Checked)
                        {
                            tasteInfos = ((UserItemFood)ctrl).tasteInfos;
                            if (tasteInfos != null && tasteInfos.Count > 0)
                            {
                                // Removing the last element of the row's own tasteInfos undoes
                                // tastes in reverse order of selection.
                                tasteInfos.Remove(((UserItemFood)ctrl).tasteInfos[tasteInfos.Count - 1]);
                                SetUpButton();//自动配置
                            }
                        }
                    }
                }
                this.trlTaste_ResultTasteInfo(tasteInfos);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取可用金额
        /// </summary>
        /// <returns></returns>
        private decimal getPayable()
        {
            // Sums sale_amt over lines whose zk_flag is "1". It skips lines with itemcs_flag "1"
            // and lines with sale_amt 0. When IsMoreDiscount is "1" it also skips lines already
            // priced below org_prc. Example: a 10 line at full price plus a 15 line discounted
            // from 18, both flagged, give 25 when the setting is not "1" and 10 when it is.
            decimal payable;
            payable = 0;
            UserItemFood userItem;
            string isMoreDiscount = BizSystem.GetValue("IsMoreDiscount", false);
            foreach (Control ctrl in this.pnlSaleDetail.Controls)
            {
                if (ctrl is UserItemFood)
                {
                    userItem = (UserItemFood)ctrl;

                    decimal org_prc = userItem.org_prc;
                    decimal sale_prc = userItem.sale_prc;
                    //赠品和称重不参与优惠
                    if (((UserItemFood)ctrl).itemInfo.itemcs_flag == "1")
                    {
                        continue;
                    }
                    //退货商品不参与优惠
                    if (((UserItemFood)ctrl).sale_amt == 0)
                    {
                        continue;
                    }
                    if (sale_prc < org_prc)//若有折扣
                    {
                        if (isMoreDiscount == "1")
                        {
                            continue;
                        }
                    }
                    //该品不可优惠
                    if (userItem.itemInfo.zk_flag == "1")
                    {
                        payable += userItem.sale_amt;
                    }
                }
            }
            return payable;
        }
        /// <summary>
        /// 选择商品杯型
        /// </summary>
        public void bizItemSize_ItemSizeChange(object sender, EventArgs e)
        {
            // If no size button is checked, itemInfo stays a newly constructed bi_item and that
            // item is applied to the checked sale lines.
            bi_item itemInfo = new bi_item();
            //点击商品新增
            foreach (Control ctrl in this.pnlSize.Controls)
            {
                if (ctrl is UserItemFood)
                {
                    if (((UserItemFood)ctrl).Checked)
                    {
                        itemInfo = ((UserItemFood)ctrl).itemInfo;
                        break;
                    }
                }
            }
            foreach (Control ctrl in this.pnlSaleDetail.Controls)
            {
                if (ctrl is UserItemFood)
                {
                    // Every checked sale line takes the chosen size's item and price. The amount
                    // is recomputed from the line's own quantity, so a price of 12 with a quantity
                    // of 2 gives 24.
                    if (((UserItemFood)ctrl).Checked)
                    {
                        ((UserItemFood)ctrl).itemInfo = itemInfo;
                        ((UserItemFood)ctrl).sale_prc = itemInfo.sale_prc;
                        ((UserItemFood)ctrl).sale_amt = itemInfo.sale_prc * ((UserItemFood)ctrl).item_qty;
                    }
                }
            }
            // SetPricePrc runs after all lines are updated so the displayed totals reflect the new
            // prices.
            SetPricePrc();
        }
        /// <summary>
        /// 初始化菜单数据
        /// </summary>
        private void InitializeData()
        {
            // The handlers are added with +=, so calling this method more than once would
            // subscribe each handler again and fire it repeatedly. The top-level classes are bound
            // starting from parent "0", page 1.
            try
            {
                //绑定物品金类
                itemCls.ItemSubClsPageSize += new Action<int>(itemCls_ItemSubClsPageSize);
                itemCls.ItemClsPageSize += new Action<int>(itemCls_ItemClsPageSize);
                itemCls.ItemClsChange += new Action<object, EventArgs>(itemCls_ItemClsChange);
                itemCls.ItemSubClsChange += new Action<object, EventArgs>(itemCls_ItemSubClsChange);
                itemCls.BindItemCls(pnlItemBigCls, new bi_clsparam() { parentNo = "0", pageIndex = 1 });

                itemInfo.ItemInfoChange += new Action<object, EventArgs>(itemInfo_ItemInfoChange);
                itemInfo.NextPage += itemInfo_NextPage;
                itemInfo.PrePage += itemInfo_PrePage;              
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 金额反退
        /// </summary>
        private void RetrunGs()
        {
            try
            {
                // Switching from sale to return is refused while any item is on the current sale.
                // From any other mode the sale is reset instead.
                if (sellWay == SellWay.Sale)
                {
                    if (isSale())
                    {
                        MessageBoxEx.Show(this, "当前有商品在销售，不能变为商品退货");
                        return;
                    }
                    else
                    {
                        sellWay = SellWay.SaleReturn;
                        lblOrder.Text = "退货单";
                        lblOrder.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
                    }
                }
                else//退货开单
                {
                    ResetSale();
                }
                ShowFrom(ShowWindow.Print, null, null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }
        /// <summary>
        /// 赠送物品
        /// </summary>
        private void GiveItem()
        {
            try
            {
                foreach (Control ctrl in this.pnlSaleDetail.Controls)
                {
                    if (ctrl is UserItemFood)
                    {
                        if (((UserItemFood)ctrl).Checked)
                        {
                            // A line with both price and amount non-zero becomes a gift: both are
                            // set to 0, the collected payments list is replaced with an empty one,
                            // and the action is logged. A line already at zero asks whether to
                            // cancel the gift.
                            if (((UserItemFood)ctrl).sale_prc != 0 && ((UserItemFood)ctrl).sale_amt != 0)
                            {
                                ((UserItemFood)ctrl).sale_prc = 0;
                                ((UserItemFood)ctrl).sale_amt = 0;
                                pays = new List<pos_pay>();
                                BizLog.AddLog(new pos_log
                                {
                                    oper_type = Utils.ToStringEx((int)PosOperType.GiveItem),
                                    sheet_no = sheetNo,
                                    item_id = ((UserItemFood)ctrl).itemInfo.item_id,
                                    oper_txt = "赠送商品，条码为：" + ((UserItemFood)ctrl).itemInfo.item_barcode
                                });       
                            }
                            else
                            {
                                DialogResult dr = MessageBoxEx.Show(this, "是否取消赠送?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dr == DialogResult.Yes)
                                {
                                    bi_item itemInfo = ((UserItemFood)ctrl).itemInfo;
                                    // Items whose item_flag is not "03" are repriced through
                                    // BizPrice with the current VIP type and points flag, then
                                    // multiplied by the line quantity. Items flagged "03" fall
                                    // back to the item's own price times its quantity.
                                    if (itemInfo.item_flag != "03")//称重
                                    {
                                        SalePriceRet salePriceRet = null;
                                        decimal item_qty = 0;
                                        decimal itemSalePrice = 0;
                                        string isMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);//四舍五入方式
                                        salePriceRet = BizPrice.GetSalePrice(itemInfo, ((UserItemFood)ctrl).unit_type, vipType, isIntegral);
                                        item_qty = ((UserItemFood)ctrl).item_qty;
                                        itemSalePrice = ((decimal)salePriceRet.Price) * item_qty;
                                        // In rounding mode "2" the amount is replaced by
                                        // GetPosdecimal's result and the difference is kept in
                                        // round_amt. For example, if 12.34 came back as 12.30,
                                        // round_amt would be 0.04.
                                        if (isMoneyRudPriceAmt == "2")//取分模式
                                        {
                                            decimal newPrice = BizPrice.GetPosdecimal(itemSalePrice);
                                            if (newPrice != itemSalePrice)
                                            { 
                                                ((UserItemFood)ctrl).round_amt = itemSalePrice - newPrice;
                                            }
                                            itemSalePrice = newPrice;
                                        }
                                        
                                        itemInfo.is_integral = salePriceRet.Is_integral ? "1" : "0";
                                        ((UserItemFood)ctrl).sale_prc = Utils.ToDecimal(salePriceRet.Price.Value.ToString("0.00"));
                                        ((UserItemFood)ctrl).sale_amt = Utils.ToDecimal(BizCommon.FormatPrice(itemSalePrice));
                                    }
                                    else
                                    {
                                        ((UserItemFood)ctrl).sale_prc = itemInfo.sale_prc;
                                        ((UserItemFood)ctrl).sale_amt = itemInfo.item_qty * itemInfo.sale_prc;
                                    }
                                    BizLog.AddLog(new pos_log
                                    {
                                        oper_type = Utils.ToStringEx((int)PosOperType.GiveItem),
                                        sheet_no = sheetNo,
                                        item_id = itemInfo.item_id,
                                        oper_txt = "取消赠送，条码为：" + itemInfo.item_barcode
                                    });
                                }   
                            }
                        }
                    }
                }
                // Totals are recalculated once after every checked line has been processed.
                StatisTotal();
            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 时间倒计时
        /// </summary>
        private void tmrChkLock_Tick(object sender, EventArgs e)
        {
            // The lock time is read again on each tick, so a changed setting takes effect without
            // a restart, and a value of 0 or less turns locking off. Idle milliseconds are divided
            // by 60000 into whole minutes. For example, 185000 ms counts as 3 minutes and locks
            // the screen when lockTime is 3 or less.
            lockTime = BizCommon.GetLockTime();
            if (lockTime > 0)
            {
                long idle = getIdleTick();
                int time = (int)idle / 60000;
                if (time >= lockTime)
                {
                    LockWin();
                }
            }
        }
        /// <summary>
        /// 锁屏
        /// </summary>
        private void LockWin()
        {
            // The timer is stopped while the modal lock form is open so ticks cannot open a second
            // lock form. frmLockBack turns it back on when the lock form reports it has closed.
            tmrChkLock.Enabled = false;
            using (FrmLock frmLock = new FrmLock())
            {
                frmLock.FrmLockClose = new Action(frmLockBack);
                frmLock.ShowDialog();
            }
        }
        /// <summary>
        /// 解锁
        /// </summary>
        private void frmLockBack()
        {
            tmrChkLock.Enabled = true;
        }
        /// <summary>
        /// 商品信息
        /// </summary>
        /// <param name="action"></param>
        /// <param name="isContainDetail"></param>
        /// <param name="itemInfos"></param>
        private void frmDetail_GetSaleLst(ShowWindow action, bool isContainDetail, List<UserItemFood> itemInfos)
        {
            // qty starts at 1 and is only reassigned for unit types "A" and "B". A line with any
            // other unit type is stock-checked with the quantity left from the previous line.
            decimal qty = 1;
            try
            {
                string isCheckStock = BizSystem.GetValue("IsCheckStock", false);
                trlMore_Button_Click(ShowWindow.Print, -1, string.Empty);
                // Validation pass: the first failing item shows a message and returns before
                // anything is added, so either all items are added or none.
                foreach (var item in itemInfos)
                {
                    if (isCheckStock == "1" && SysPara.Net && item.itemInfo.stock_flag == "1")
                    {
                        if (item.itemInfo.unit_type == "A")
                            qty = item.item_qty;
                        else if (item.itemInfo.unit_type == "B")
                            qty = item.item_qty * item.itemInfo.unit_factor;
                        if (!FrmCommon.CheckStockQty(item.itemInfo, qty, this)) return;
                    }
                    SalePriceRet salePriceRet = new SalePriceRet();
                    // By operator precedence the price check applies when the item is primary with
                    // itemcs_flag "1", or when itemcs_flag is "0". It is skipped when sellWay
                    // equals SellWay.Return, and items flagged "03" may have a zero price.
                    if (item.itemInfo.isPrimary && item.itemInfo.itemcs_flag == "1" || item.itemInfo.itemcs_flag == "0")
                    {
                        if (SellWay.Return != sellWay)//退货时不检查价格
                        {
                            salePriceRet = BizPrice.GetSalePrice(item.itemInfo, item.unit_type, vipType, isIntegral);
                            if (salePriceRet.Price.Value == 0 && item.itemInfo.item_flag != "03")
                            {
                                MessageBoxEx.Show(this, "价格未录入,不能销售！");
                                return;
                            }
                        }
                    }
                    if (item.itemInfo.item_status == "00")
                    {
                        MessageBoxEx.Show(this, "商品[" + item.itemInfo.item_name + "]已停用,不能销售！");
                        return;
                    }
                    if (item.itemInfo.sale_flag != "1")
                    {
                        MessageBoxEx.Show(this, "商品[" + item.itemInfo.item_name + "]不可销售！");
                        return;
                    }
                }
                //保存商品行，优惠信息
                foreach (var item in itemInfos)
                {
                    // Second pass: each validated item is added to the sale with a quantity of
                    // one. Lines with itemcs_flag "1" refresh the sale panel unless
                    // isContainDetail is true.
                    if (AddSaleItem(item.itemInfo, item.unit_type, sellWay, false, item.PrimaryId, decimal.One))
                    {
                        if (item.itemInfo.itemcs_flag == "1" && isContainDetail == false)
                            pnlSaleDetail.Update();
                    }
                }
                this.pnlTaste.Update();
                this.pnlTaste.Controls.Clear();
                // The taste panel is rebuilt for the first item only, which requires itemInfos to
                // hold at least one entry. An item_flag of "00" hides the panel instead.
                if (itemInfos[0].itemInfo.item_flag != "00")
                    bizTaste.BindTaste(pnlTaste, itemInfos[0].itemInfo.item_id, false, "01", "", 1, UserItemFood.Style.TasteLine);
                else {
                    pnlTaste.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }        
        /// <summary>
        /// 物品分页
        /// </summary>
        /// <param name="pageSize"></param>
        private void itemCls_ItemClsPageSize(int pageSize)
        {
            // Enables the class pager buttons by comparing clsIndex with the page count. For
            // example, with 3 pages and clsIndex 2 both buttons are enabled, and at clsIndex 3
            // only Previous stays enabled.
            if (pageSize == 1)
            {
                this.btnClsPre.Enabled = false;
                this.btnClsNext.Enabled = false;
            }
            else
            {
                if (clsIndex == pageSize)
                {
                    this.btnClsNext.Enabled = false;
                    this.btnClsPre.Enabled = true;
                }
                else
                { 
                    if (clsIndex == 1)
                    {
                        this.btnClsPre.Enabled = false;
                    }
                    if (clsIndex > 1)
                    {
                        this.btnClsPre.Enabled = true;
                    }
                    if (clsIndex < pageSize)
                    {
                        this.btnClsNext.Enabled = true;
                    }
                }
            }
        }
        /// <summary>
        /// 按金类查找事件
        /// </summary>
        private void itemCls_ItemClsChange(object sender, EventArgs e)
        {
            try
            {
                // Choosing a top-level class resets both page counters to the first page and loads
                // that class's subclasses, using the button's Tag as the parent number.
                indexPage1 = 1;
                clsSubIndex = 1;
                GetItemSubClsInfo(new bi_clsparam() { pageIndex = 1, parentNo = Utils.ToStringEx(((BtnState)sender).Tag) });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }
        /// <summary>
        /// 按金类查找子类
        /// </summary>
        /// <param name="param"></param>
        private void GetItemSubClsInfo(bi_clsparam param)
        {
            try
            {
                indexPage1 = 1;
                string subItemCls = string.Empty;
                this.pnlItemCls2.Controls.Clear();
                this.pnlItemCls2.Update();
                indexPage = 1;
                // The subclass panel is hidden when the class has no subclasses, but
                // BindSubItemCls is still called on it.
                if (itemCls.GetSubItemClsNum(param) == 0)
                {
                    pnlItemCls2.Visible = false;
                }
                else
                {
                    pnlItemCls2.Visible = true;
                }
                itemCls.BindSubItemCls(this.pnlItemCls2, param);
                foreach (Control btnTemp in this.pnlItemCls2.Controls)
                {
                    if (btnTemp is BtnState && ((BtnState)btnTemp).Checked)
                    {
                        subItemCls = Utils.ToStringEx(btnTemp.Tag);
                        break;
                    }
                }
                this.pnlItemInfo.Update();
                pnlItemInfo.Controls.Clear();

                // The product grid is filtered by the parent class at page 1, not by the checked
                // subclass.
                itemParam = new bi_itemparam() { pageIndex = indexPage, itemCls = param.parentNo, parent_no = "0" };
                itemInfo.BindItemDataFood(pnlItemInfo, itemParam, 0, 0);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }
        /// <summary>
        /// 按金类查找事件
        /// </summary>
        private void itemCls_ItemSubClsChange(object sender, EventArgs e)
        {
            indexPage1 = 1;
            indexPage = 1;
            try
            {
                // When the new class matches the current query, the grid is left as it is, which
                // avoids reloading the same page.
                if (isChangeQuerParam(new bi_itemparam() { pageIndex = indexPage, itemCls = UtilityHandler.TryStr(((BtnState)sender).Tag) }))
                    return;
                itemParam = new bi_itemparam() { pageIndex = indexPage, itemCls = UtilityHandler.TryStr(((BtnState)sender).Tag) };
                itemInfo.BindItemDataFood(pnlItemInfo, itemParam, 0, 0);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }
        /// <summary>
        /// 判断查询条件是否改变
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool isChangeQuerParam(bi_itemparam param)
        {
            // Returns true only when both itemCls and sechkey equal the current itemParam. The
            // caller's parameter leaves sechkey unset, so any search key stored in itemParam makes
            // the result false.
            if (itemParam.itemCls != param.itemCls)
                return false;
            else if (itemParam.sechkey != param.sechkey)
                return false;
            else
                return true;
        }
        /// <summary>
        /// 商品信息点击事件
        /// </summary>
        private void itemInfo_ItemInfoChange(object sender, EventArgs e)
        {
            this.itemInfo_ItemInfoChange(sender, e, true, false);
        }
    }
}
