/*
 * Keeps the list of sale rows for one checkout screen and turns an item click or barcode scan into
 * either a new row or a higher quantity on a matching row. AddSale holds a lock for the whole
 * call, turns away items that may not be sold and adds made while returning by original sheet,
 * then hands the item to itemInfo_LS unless the trade is V3. itemInfo_LS may run AI identify and
 * training, may ask for a unit, reads the item's sale-price limit, and then either merges through
 * ExistslistUserItem or adds rows through AddSaleItem or AddSpecSaleItem; a package item becomes
 * one row per detail item. ExistslistUserItem changes the matching row's quantity, reprices it,
 * rounds the amount, refreshes the totals and moves that row to the end. These steps share
 * sellWay, sheetNo, vipType, vipInfo and the UserItemNew controls in pnlSaleDetail.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.Promotion;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Device;
#pragma warning disable CS8618

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    public partial class USaleCard : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        public UserItemNew paenEx;
        private PanelEx pnlPage;
        /// <summary>
        /// Holds the UserItemNew rows; ExistZKMList and the refocus loop in ExistslistUserItem
        /// search its controls.
        /// </summary>
        public PanelLine pnlSaleDetail;
        private PanelEx panlPayDisplay;
        private LabelEx lblGiveChange;
        private LabelEx lblAccepted;
        private LabelEx lblReceivable;
        private PanelLineEx pnltotal;
        private PictureBox btnPageUp;
        private PictureBox btnPageNext;
        private PanelLineEx panelLineEx1;
        /// <summary>
        /// Its sale_amt text is the source that TotalAmt parses.
        /// </summary>
        private UserAmt uTotalAmt;
        private PanelLineEx panelLineEx2;
        private Label lblTotalQty;
        private PanelLineEx panelLineEx4;
        private Label label1;
        private Label lblTotalJS;
        public PanelLineEx pnlJS;

        #region protected
        /// <summary>
        /// 秤稳定状态
        /// </summary>
        public void CState(bool bo)
        {
            // Each call is logged; a false reading clears Predeckg, and a true reading leaves the
            // stored weight as it was.
            Log.OperLog($"秤是否稳定:{bo}");
            if (bo == false)
            {
                //2023-2-7 秤不稳定时之前读取的重量值设置为0
                Log.OperLog("秤不稳定，上次重量清0");
                Predeckg = 0;
            }
        }

        //设置属性名
        private Rectangle propertyName;
       
        public Rectangle PropertyName
        {
            get { return this.propertyName; }
            set { this.propertyName = value; }
        }
        #endregion

        /// <summary>
        /// Passed to price lookups as the current sheet number.
        /// </summary>
        public string sheetNo { get; set; }
        /// <summary>
        /// SaleBackByOriSheetNo together with isNoPayRet blocks AddSale, and it makes a merge
        /// subtract one instead of adding one; the unit chooser opens only under SaleSeach.
        /// </summary>
        public SellWay sellWay = SellWay.SaleSeach;
        /// <summary>
        /// 是否退货 单据不存在时需要退货
        /// </summary>
        public bool isNoPayRet = false;
        /// <summary>
        /// Counts merged scans of items whose poison_flag is not "0", and only when the trade is
        /// Pharmacy.
        /// </summary>
        public decimal poisonQty = 0;
        public ucWegihtNew ucpnlWegiht { get; set; }
        /// <summary>
        /// A non-blank value lets the member price replace the base price in the special-level loop
        /// of ExistslistUserItem.
        /// </summary>
        public string vipType = string.Empty;
        public bool isIntegral = false; //是否积分
        public vip_infoResult vipInfo = null;
        public string userId = string.Empty;

        public string strReMark = string.Empty;     //标记

        public event Action<object, KeyEventArgs> KD;

        public decimal dTotal = 0;   
        private decimal oldkg = 0;
        BizItemInfo bizItemInfo = new BizItemInfo();
        /// <summary>
        /// SH and SW take the screen size once, in the constructor; moving the control to another
        /// screen later does not update them.
        /// </summary>
        int SH = 0;
        int SW = 0;

        public List<UserItemNew> listUserItem = new List<UserItemNew>();
        private List<UserItemNew> itemList = new List<UserItemNew>();
        private List<UserItemNew> tmpUserItemList = new List<UserItemNew>();
        public bool isListen = true;
        public bool isChiness = false;
        /// <summary>
        /// Removes the currency sign and parses the rest, so "￥12.50" gives 12.50; text that fails
        /// to parse gives 0, because TryParse sets its out value to 0.
        /// </summary>
        public decimal TotalAmt
        {
            get
            {
                decimal retVal = 0;
                string str = uTotalAmt.sale_amt.Replace("￥", "");
                decimal.TryParse(str, out retVal);
                return retVal;
            }
        }
        
        public bool isCancelVip = false;

        private BizItemInfo itemInfo = null;
        private int paneStyleTyle = 0;
        /// <summary>
        /// Cleared by CState when the scale reports an unstable reading.
        /// </summary>
        private decimal Predeckg = 0;
        public decimal _addSalePrc = 0;
        private decimal tmpAmt = 0;
        private decimal tmpQty = 0;
        private BizZKM bizZKM = new BizZKM();
        private PromotionComputingCenterService service = new PromotionComputingCenterService();
        private System.Windows.Forms.Timer timerShow = new System.Windows.Forms.Timer();
        public bool isPrintInvoinceQrCode = false;

        public USaleCard()
        {
            // The paint styles turn on double buffering, so redrawing the sale rows does not
            // flicker.
            this.InitializeComponent();
            //双缓冲的语句
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.UserPaint
                | ControlStyles.DoubleBuffer
                | ControlStyles.Selectable
                | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.ResizeRedraw, true);

            itemInfo = new BizItemInfo();
            Screen s = Screen.FromControl(this);
            this.SH = s.Bounds.Height;
            this.SW = s.Bounds.Width;
            // Update repaints any invalidated area of the totals panel at once, without waiting
            // for the message loop.
            pnltotal.Update();
        }

        public event Action<string> ShowMsg;
        public event Action<string> StateMsg;
        public event Action<string> SaleMan;
        public event Action<string> MainSaleMan;
        public event Action<int> ResetSale;
        public event Action OnTotalAmtQtyChange;

        #region 从外部传入的变量属性
        /// <summary>
        /// Owner window for the stock checks and message boxes that the add path shows.
        /// </summary>
        public FrmBase Frm { get; set; }

        #endregion

        /// <summary>
        /// 添加商品
        /// </summary>
        /// <param name="sender">点击的控件</param>
        /// <param name="errmsg">错误返回信息</param>
        /// <param name="e">指令</param>
        /// <param name="isClick">是否是点击</param>
        /// <param name="searchKey">点击的时候的快捷条码</param>
        /// <param name="tmpKey">扫描销售条码</param>
        public void AddSale(object sender, out string errmsg,
             System.EventArgs e,
            bool isClick = true, string searchKey = "", string tmpKey = "", int scanSource = 0,string barCodeMsg="",bool IsScanAmt=false)
        {
            // Set first, so every early return leaves an empty message unless itemInfo_LS later
            // writes training text into it.
            errmsg = string.Empty;

            try
            {
                // Serializes adds that come from more than one thread; the finally block releases
                // the lock. Monitor is reentrant, so a nested call on the same thread does not
                // block.
                Monitor.Enter(objAddItem);
                // False for flags "01", "02" and "03". It blocks the merge branch in itemInfo_LS,
                // so these items always take the per-scan branch.
                bool isItemFalg = true;
                UserItemNew userItem = (UserItemNew)sender;
                // An empty tmpKey marks a click; itemInfo_LS reads this field to decide whether to
                // offer the unit chooser.
                userItem.itemInfo.scan_barcode = tmpKey;
                if (userItem.itemInfo.item_flag == "01" || userItem.itemInfo.item_flag == "02" || userItem.itemInfo.item_flag=="03") 
                {
                    isItemFalg = false;
                }
                
                // Only an exact "1" allows the sale; null or any other value shows the message and
                // adds nothing.
                if (userItem.itemInfo.sale_flag != "1")
                {
                    ShowMsg?.Invoke(string.Format("【{0}】商品不允许销售", userItem.itemInfo.item_name));
                    return;
                }
                if (sellWay == SellWay.SaleBackByOriSheetNo && isNoPayRet)
                {
                    ShowMsg?.Invoke("按单退货不允许添加商品！");
                    return;
                }

                // With the V3 trade nothing is added and no message is shown.
                if (SysPara.Trade != PosTrade.V3)
                {
                    itemInfo_LS(userItem, out errmsg, isItemFalg, isClick,scanSource,barCodeMsg,IsScanAmt);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller only sees whatever errmsg
                // holds.
                Log.WriteLog(typeof(USaleCard), ex);
            }
            finally
            {
                Monitor.Exit(objAddItem);
            }

        }

        /// <summary>
        /// 老版添加商品
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="errmsg"></param>
        /// <param name="isItemFalg"></param>
        private void itemInfo_LS(UserItemNew uItem,
            out string errmsg,
            bool isItemFalg,
            bool isClick = true, int scanSource = 0, string barCodeMsg = "",bool IsScanAmt=false
            )
        {
            errmsg = string.Empty;
            try
            {
                //AI销售模式，训练模型
                Log.OperLog("item_flag：" + uItem.itemInfo.item_flag);
                // Only flags "01" and "02" reach the AI steps. A non-AI item is identified first,
                // and training runs when the item is not AI or when its parent holds more than one
                // item control. A failed training only changes errmsg and does not stop the sale.
                if (uItem.itemInfo.item_flag == "01" || uItem.itemInfo.item_flag == "02")
                {
                    MILELOR.Cloud.POS.Model.Result result = new MILELOR.Cloud.POS.Model.Result();
                    // 非AI销售，即常规销售先进行识别
                    if (!uItem.IsAI)
                    {
                        result = BizAI.identify();
                    }

                    // See IsOnlyOneAIGood: true means no second item control was found in the same
                    // parent.
                    bool isOnlyOne = IsOnlyOneAIGood(uItem);
                    Log.OperLog($"【AI商品区商品数量是否只有一个:{isOnlyOne}】 ");
                    if (!uItem.IsAI || !isOnlyOne)
                    {
                        errmsg = $"开始训练商品,货号:【{uItem.itemInfo.item_subno}】,名称：{uItem.itemInfo.item_name}";
                        result = BizAI.gai_training(uItem.itemInfo.item_id, uItem.itemInfo.item_subno, uItem.itemInfo.item_name);
                        if (result.bResult)
                        {
                            errmsg = $"商品训练成功,货号:【{uItem.itemInfo.item_subno}】,名称：{uItem.itemInfo.item_name}";
                        }
                        else
                        {
                            errmsg = $"商品训练失败,货号:【{uItem.itemInfo.item_subno}】,名称：{uItem.itemInfo.item_name},原因：{result.errMsg}";
                        }
                    }
                }

                string barcode_flag ;
                // Both barcodes are trimmed and null becomes "", so the chooser test below
                // compares plain strings.
                if (!string.IsNullOrEmpty(uItem.itemInfo.big_barcode))
                    barcode_flag = uItem.itemInfo.big_barcode.Trim();
                else
                    barcode_flag = "";
                string scan_barcode;
                if (!string.IsNullOrEmpty(uItem.itemInfo.scan_barcode))
                    scan_barcode = uItem.itemInfo.scan_barcode.Trim();
                else
                    scan_barcode = "";
                //校验参数是否配置

                if (SysPara.Instance.setupOpSet.IsClickItemChooseUnit == true && barcode_flag != "" && scan_barcode == "" && sellWay == SellWay.SaleSeach)
                {
                    // Cancel ends the whole add. OK replaces unit_type, which the price lookup,
                    // the matching and the quantity checks that follow all read.
                    FrmChooseUnit frm = new FrmChooseUnit(uItem.itemInfo, uItem.unit_type);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        uItem.unit_type = frm.unit_type;
                    }
                    else
                    {
                        return;
                    }
                }

                //商品数量
                bool isNeedChangeQty = false;
                decimal atomqty = 0;
                // Passed on as the limit quantity to every AddSaleItem or AddSpecSaleItem call
                // below except the stock-prompt path, which builds its own.
                decimal qty = GetMSQty(uItem) + 1;   //限量数量

                // Price is looked up with a zero quantity and no edited price; only Limit_Type and
                // Limit_Qty from the result are used in this method.
                CalcuParam cp = new CalcuParam();
                cp.sheetNo = sheetNo;
                cp.item = uItem.itemInfo;
                cp.unitType = uItem.unit_type;
                cp.viptype_no = this.vipType;
                cp.isIntegral = this.isIntegral;
                cp.qtyValue = 0;
                cp.vipInfo = vipInfo;
                cp.EditPrice = 0;
                cp.isEighteen = false;
                var saleprice = BizPrice.GetSalePrice(cp);

                //是否是限量
                bool isXLTHQTY = false;
                // A limited item, limit type 1 with a positive Limit_Qty, never runs
                // ExistslistUserItem: the || short-circuits, so limited items always go to the
                // new-row logic instead of merging.
                if (saleprice.Limit_Type == 1 && saleprice.Limit_Qty > 0)
                { isXLTHQTY = true; }

                //区分是否是称重   称重和非称重的逻辑不一样
                //S314	销售扫枪是否合并商品	说明：0扫描商品条码不进行数量叠增；1扫描商品条码进行数量叠增，不分次叠份、整包	0:否;1:是		0					0	否	

                //非称重类型1、查询商品 2、非称重类型
                if (BizSystem.GetValue(SysIds.ScanItemAdd, false) == "1" &&
                    isItemFalg && ExistZKMList(uItem.itemInfo, uItem.unit_type))
                {
                    //原始方式
                    if (isXLTHQTY || !ExistslistUserItem(uItem.itemInfo, uItem.unit_type))
                    {
                        #region 累加合并处理(一般) 折扣模式商品无法累加，防止优惠二次计算

                        // Reached when ScanItemAdd is "1", isItemFalg is true, no row of this item
                        // and unit carries a zkm, and either the item is limited or
                        // ExistslistUserItem found no matching row.
                        decimal itemQty;
                        // Package items are checked at their current quantity. Others add one
                        // unit, or unit_factor for unit "B": with 2 already on sale and a factor
                        // of 6, stock is checked for 8.
                        if (uItem.itemInfo.itemcs_flag=="1")
                        {
                            itemQty = GetItemQty(uItem);
                        }
                        else
                        {
                            // This writes to the shared itemInfo, so a zero or negative item_qty
                            // is stored as 1 from here on.
                            if (uItem.itemInfo.item_qty <= 0) uItem.itemInfo.item_qty = 1;

                            if (uItem.unit_type == "B")
                                itemQty = GetItemQty(uItem) + uItem.itemInfo.unit_factor;
                            else
                                itemQty = GetItemQty(uItem) + 1;
                            
                        }

                        // Limited rows are collapsed into one: with two rows already present,
                        // atomqty is 3, the old rows are deleted, and a single row carrying 3 is
                        // added below.
                        if (isXLTHQTY && uItem.itemInfo.itemcs_flag != "1")
                        {
                            isNeedChangeQty = true;
                            atomqty = GetSameItemQty(uItem,false) + 1;

                            if (atomqty > 1)
                            {
                                DelSameItem(uItem, false);
                            }
                        }

                        // itemcs_flag "1" marks a package, and the check below expands it.
                        uItem.itemInfo.isPrimary = uItem.itemInfo.itemcs_flag == "1";

                        #endregion

                        //特殊商品处理（），如果是套餐商品  需要扩大不同的明细 而不是数量
                        if (uItem.itemInfo.isPrimary)
                        {
                            BizSpeak.ScanItemSpeak(uItem.itemInfo.item_name, uItem.sale_prc);
                            BizSpecPackDetail bspd = new BizSpecPackDetail();
                            //获取面签的明细
                            
                            List<bi_item> pItem = bspd.GetPackDetailModels(uItem.itemInfo.item_id);

                            // Each detail item gets the package name in brackets and the package
                            // id as master_id, then becomes its own row in the package's unit; no
                            // stock check runs for these rows.
                            for (int i = 0; i < pItem.Count; i++)
                            {
                                //组合品
                                pItem[i].item_name = $"[{uItem.itemInfo.item_name}]{pItem[i].item_name}";
                                pItem[i].master_id = uItem.itemInfo.item_id;
                                AddSaleItem(pItem[i], uItem.unit_type, SellWay.SaleSeach, isClick, qty, null, false, uItem.isEighteen, 0,scanSource,barCodeMsg,IsScanAmt);
                            }
                            //特殊商品处理（）
                        }
                        else
                        {
                            // When the stock check fails, nothing is added on this branch and no
                            // prompt is shown.
                            if (FrmCommon.CheckItemQty(Frm, uItem.itemInfo, itemQty, sellWay))
                            {
                                bi_item pack = uItem.itemInfo;
                                if (isNeedChangeQty)
                                {
                                    // The copy carries atomqty, so the item_qty on the source
                                    // itemInfo is left unchanged.
                                    pack = this.CopyEntity<bi_item>(uItem.itemInfo);
                                    pack.item_qty = atomqty;
                                    AddSpecSaleItem(pack, uItem.unit_type, SellWay.SaleSeach, isClick, qty,null,false,false,false,0,"","",IsScanAmt);
                                }
                                else   {

                                    AddSaleItem(pack, uItem.unit_type, SellWay.SaleSeach, isClick, qty, null, false, uItem.isEighteen, 0, scanSource,barCodeMsg,IsScanAmt);
                                }
                               
                            }

                        }
                    }
                }
                else
                {
                    // Per-scan branch: the stock check is for the current quantity plus one.
                    decimal nqty = GetItemQty(uItem) + 1;

                    //称重条码和字长型条码设T数量
                    decimal weightItemQty = 0;
                    // For flag "01" with a quantity other than 1, the original is kept in
                    // weightItemQty and a 4-decimal value is stored: 1.23456 rounds to 1.2346,
                    // times 10000 is 12346, cast to int and divided back gives 1.2346.
                    if (uItem.itemInfo.item_flag == "01" && uItem.itemInfo.item_qty != 1 && uItem.itemInfo.item_qty > 0)
                    {
                        weightItemQty = uItem.itemInfo.item_qty;
                        uItem.itemInfo.item_qty = (decimal)((int)(Math.Round(uItem.itemInfo.item_qty, 4) * 10000)) / 10000;
                        nqty = GetItemQty(uItem) + uItem.itemInfo.item_qty;
                    }

                    // Unit "B" replaces nqty with current plus unit_factor, so the weight quantity
                    // is dropped from the check.
                    if (uItem.unit_type == "B")
                        nqty = GetItemQty(uItem) + uItem.itemInfo.unit_factor;
                   

                    // On failure the else branch below offers a partial sale, but only for scanned
                    // weight items.
                    if (FrmCommon.CheckItemQty(Frm, uItem.itemInfo, nqty, sellWay))
                    {
                        #region 记录销售明细

                        //商品数量
                        if (uItem.itemInfo.item_qty <= 0) uItem.itemInfo.item_qty = 1;

                        uItem.itemInfo.isPrimary = uItem.itemInfo.itemcs_flag == "1";

                        //特殊商品处理（，如果是套餐商品  需要扩大不同的明细 而不是数量
                        if (uItem.itemInfo.isPrimary)
                        {
                            // Speech and the customer display run on background tasks so the rows
                            // are added without waiting. Detail rows here always use unit "A" and
                            // pass no scan source or barcode message, unlike the merge branch.
                            Task.Factory.StartNew(() =>
                            {
                                BizSpeak.ScanItemSpeak(uItem.itemInfo.item_name, uItem.sale_prc);
                            });
                            Task.Factory.StartNew(() =>
                            {
                                CommonTools.ShowCustomerInfo(uItem.itemInfo.item_name);
                            });
                            BizSpecPackDetail bspd = new BizSpecPackDetail();
                            //获取面签的明细
                            List<bi_item> pItem = bspd.GetPackDetailModels(uItem.itemInfo.item_id);
                            for (int i = 0; i < pItem.Count; i++)
                            {
                                //组合品
                                pItem[i].item_name = $"[{uItem.itemInfo.item_name}]{pItem[i].item_name}";
                                
                                AddSaleItem(pItem[i], "A", SellWay.SaleSeach, isClick, qty, null, false, uItem.isEighteen, 0,0,"",IsScanAmt);
                            }
                            //特殊商品处理（）
                        }
                        else
                        {
                            // Limited items go through AddSpecSaleItem with no weight quantity;
                            // others pass weightItemQty, which stays 0 unless the weight case
                            // above set it.
                            if (isXLTHQTY)
                                AddSpecSaleItem(uItem.itemInfo, uItem.unit_type, SellWay.SaleSeach, isClick, qty, null, uItem.scanWeight, false, false, 0,"","",IsScanAmt);
                            else
                                AddSaleItem(uItem.itemInfo, uItem.unit_type, SellWay.SaleSeach, isClick, qty, null, uItem.scanWeight, uItem.isEighteen, weightItemQty,scanSource,barCodeMsg,IsScanAmt);
                        }
                        #endregion
                    }
                    else  //商品销售库存判断，重量条码，且未设置负库存销售
                    {
                        // Only flag "01" items not read from the scale get this prompt, and only
                        // when the remaining stock is strictly between 0 and 1.
                        if (uItem.itemInfo.item_flag == "01" 
                            && uItem.scanWeight == false)
                        {
                            //减去原商品已添加的数量比较库存与本次需销售的数量
                            decimal stockQty = FrmCommon.GetStockQty(uItem.itemInfo, GetItemQty(uItem));
                            if (stockQty > 0 && stockQty < 1)
                            {
                                if (MessageBoxEx.Show(Frm, "当前商品库存数量为" + stockQty.ToString() + ",是否继续销售？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.Yes)
                                {
                                    FrmItemEdit frm = new FrmItemEdit(OperType.EditQty, stockQty);
                                    frm.TopMost = true;
                                    frm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                                    if (frm.ShowDialog() == DialogResult.Yes)
                                    {
                                        // Accepted entries lie in (0, stockQty]: with a stock of
                                        // 0.6, 0.5 is sold and 0.8 is refused.
                                        if (frm.Result > 0 && frm.Result <= stockQty)
                                        {
                                            uItem.itemInfo.item_qty = frm.Result;   //重量条码&日期条码等商品，否则会出现重量为0
                                            //限量数量
                                            decimal currentqty = GetMSQty(uItem) + frm.Result;

                                            if (isXLTHQTY)
                                            {
                                                AddSpecSaleItem(uItem.itemInfo, uItem.unit_type, SellWay.SaleSeach, isClick, currentqty, null, false, false, false, 0,"","",IsScanAmt);
                                            }
                                            else
                                            {
                                                AddSaleItem(uItem.itemInfo, uItem.unit_type, SellWay.SaleSeach,
                                                    isClick, currentqty, null, false, uItem.isEighteen, 0,scanSource,barCodeMsg,IsScanAmt);
                                            }
                                           
                                        }
                                        else
                                            MessageBoxEx.Show("输入有误，无法销售", "", false);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed; errmsg keeps any training message set earlier.
                Log.WriteLog(typeof(USaleCard), ex);
            }
        }
        /// <summary>
        /// Counts the UserItemNew controls in uItem's parent, itself included, and returns false as
        /// soon as a second one is found. A null Parent makes the loop throw; the exception is
        /// logged and true is returned.
        /// </summary>
        private bool IsOnlyOneAIGood(UserItemNew uItem)
        {
            bool isExistOtherAI = true;
            try 
            { 
                int count = 0;
                foreach (Control item in uItem.Parent?.Controls)
                {
                    if (item is UserItemNew) count++;
                    if (count > 1)
                    {
                        isExistOtherAI = false;
                        break;
                    }
                }
            } 
            catch (Exception ex)
            {
                Log.WriteLog(typeof(USaleCard), ex);
            }
            return isExistOtherAI;
        }

        /// <summary>
        /// Returns true when no row of this item and unit has a zkm, so a true result lets
        /// itemInfo_LS take the merge branch.
        /// </summary>
        private bool ExistZKMList(bi_item item, string unit_type)
        {
            var userItem = pnlSaleDetail.Controls.OfType<UserItemNew>().FirstOrDefault
               (x => x.itemInfo.item_id == item.item_id &&
                     x.unit_type == unit_type &&
                     x.zkm != null);
            if (userItem == null)

                return true;
            else
                return false;
        }


        /// <summary>
        /// 通过设置老版判断是否累加
        /// </summary>
        private bool ExistslistUserItem(bi_item item, string unit_type)
        {
            // Returns true whenever a matching row is found, even if the stock check then fails
            // and the row is left unchanged; either way the caller adds no new row.
            bool isflag = false;
            // Items with id 0 and package items never merge.
            if (item.item_id == 0)
                return false;

            //不支持拆分明细
            if (item.itemcs_flag == "1")
                return false;
            
            decimal tmp = 0;
            // Read once here for the rounding step below.
            var rudType = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
            List<UserItemNew> uItems = GetSaleDetailItems();
            // The item_flag test looks at the incoming item, so only "00" items can match. The
            // first row that is not a package, or that has a zkm, is taken.
            var uItem = uItems.Where(x => x.itemInfo.item_id == item.item_id
                                          //价换商品分开叠加
                                          && item.item_flag=="00"
                                          && x.unit_type == unit_type).FirstOrDefault(x => x.itemInfo.itemcs_flag != "1" || x.zkm != null);
            if (uItem != null)
            {
                // The row's stored item_qty is raised to 1 when it is zero or negative, before the
                // next quantity is computed.
                if (uItem.itemInfo.item_qty <= 0) uItem.itemInfo.item_qty = 1;
                decimal qty = 0;
                if (uItem.unit_type == "B")
                    qty = GetItemQty(uItem) + uItem.itemInfo.unit_factor;
                else qty = GetItemQty(uItem) + 1;

                if (FrmCommon.CheckItemQty(Frm, item, qty, sellWay))
                {
                    // A return by original sheet subtracts one; any other sale adds one.
                    if (sellWay == SellWay.SaleBackByOriSheetNo)
                    {
                        uItem.item_qty = uItem.item_qty - 1;
                    }
                    else
                    {
                        uItem.item_qty = uItem.item_qty + 1;

                        string poison_flag = uItem.itemInfo.poison_flag;
                        // Null, empty and whitespace-only flags all end up as "0".
                        poison_flag = string.IsNullOrEmpty(poison_flag) ? "0" : poison_flag.Trim();
                        if (poison_flag == "") poison_flag = "0";
                        if (SysPara.Trade == PosTrade.Pharmacy && poison_flag != "0") poisonQty++;
                    }

                    SpecLevelResult specLevel = BizPrice.GetSpecLevelPrice(item);   //特殊等级价格

                    //获得商品销售实价
                    var saleprice = BizPrice.GetSalePrice(item, sheetNo, unit_type, vipType, isIntegral, 0, vipInfo, 0,false);
                    // With special levels, the price of each unit from 1 to the quantity is summed
                    // and averaged: for 3 units priced 10, 10 and 8, tmp becomes 28 and sale_prc
                    // 9.3333.
                    if (specLevel != null && specLevel.SpecLevels != null)
                    {
                        //逐个比较
                        decimal count = uItem.item_qty;
                        for (int i = 1; i <= count; i++)
                        {
                            decimal tmpPrice = item.sale_prc;
                            // A "B" item uses big_saleprc, or sale_prc times unit_factor when that
                            // is 0; a zero factor is first set to 1 on the item itself.
                            if (item.unit_type == "B")
                            {
                                if (item.unit_factor == 0) item.unit_factor = 1;
                                tmpPrice = (item.big_saleprc == 0 ? item.sale_prc * item.unit_factor : item.big_saleprc);
                            }

                            //会员价优先于特殊等级价  //2024-8-30 增加特殊等级大于价格时不使用特殊等级价格
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(saleprice.SaleType))
                            {
                                tmpPrice = Utils.ToDecimal(saleprice.Price);
                            }
                            ///保持次折扣的等级叠加判定为一致
                            if (uItem.unit_type == "A" && uItem.itemInfo.zk_flag == "1")
                            {
                                decimal tPrc = BizCommon.GetSpecLevelPrice(specLevel.SpecLevels, tmpPrice, i,item.sale_prc);
                                //与促销、会员价对比
                                if (tPrc < saleprice.Price.Value)
                                {
                                    tmpPrice = tPrc;
                                    saleprice.SaleType = SpecCode.MJCX;
                                    uItem.SpecType = saleprice.SaleType;
                                    uItem.SpecSheet = saleprice.SaleSheet_no;
                                }
                                else
                                {
                                    tmpPrice = saleprice.Price.Value;
                                }
                            }

                            tmp += tmpPrice;
                            uItem.sale_prc = tmp / count;
                        }
                    }
                    else
                    {
                        //计算是否换价
                        decimal nqty = GetMoreQty(uItem);
                        bool isMore = BizPrice.GetMoreNumPrice(item, uItem.unit_type, nqty);
                        if (isMore)
                        {
                            ChangeQtyMore(uItem, nqty);
                        }
                        tmp = uItem.sale_prc * uItem.item_qty;
                    }

                    // Formatting and parsing again trims tmp to the precision that ToStringAmtEx
                    // gives.
                    tmp = Utils.ToDecimal(Utils.ToStringAmtEx(tmp));
                    //金额取整
                    if (rudType == "2" || rudType == "12")
                    {
                        var atmp = BizPrice.GetPosdecimal(tmp);
                        atmp= Utils.ToDecimal(Utils.ToStringAmtEx(atmp));
                        if (atmp != tmp)
                        {
                            uItem.round_amt = tmp - atmp;
                        }
                        tmp = atmp;
                    }

                    uItem.sale_amt = tmp;
                    uItem.Checked = true;

                    // Recomputes the totals after the row's amount changes.
                    StatisTotal(true);

                    // When the video display is on, it gets a centred line naming the item number
                    // and the amount added, one unit or unit_factor for "B".
                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        //设置显示的商品
                        DJVideo djVideo = new DJVideo();
                        decimal unitqty = 1;
                        if (uItem.unit_type == "B")
                        {
                            unitqty = uItem.itemInfo.unit_factor;
                        }
                        string txt = "商品,货号(" + uItem.itemInfo.item_subno + ")数量累加" + unitqty;
                        txt = djVideo.PaddingCenter(txt, 40);
                        List<string> listLine = new List<string>();
                        listLine.Add(txt);
                        djVideo.SendVideoMsg(Utils.ToStringEx(17, false), listLine);
                    }
                }

                isflag = true;
            }

            if (isflag)
            {
                // Only the first row with this item and unit is checked and moved to the end; all
                // other rows are unchecked.
                UserItemNew yourFocusObj = null;
                foreach (UserItemNew u in pnlSaleDetail.Controls.OfType<UserItemNew>())
                {
                    var bl = yourFocusObj == null && u.itemInfo.item_id == item.item_id && u.unit_type == unit_type;
                    u.Checked = bl;
                    if (bl)
                    {
                        yourFocusObj = u;
                    }
                }
                MoveUserItemToLast(yourFocusObj);
            }

            return isflag;
        }


    }
}
