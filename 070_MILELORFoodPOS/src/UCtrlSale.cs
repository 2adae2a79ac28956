/*
 * Drives the ordering screen and, in the WestFoodBar and WestSnackBar trades, its quick checkout.
 * Load and Loading bind two rows of paged category buttons and the item grid through BizCls and
 * BizItem, and the click and page handlers rebind them from the shared fields bigClsNo, clsNo and
 * prcType. Item, taste, size and payment outcomes go back to the host through events. For a quick
 * payment, SetQuickPay must first store sheetNo and dPayAmt; QuickPayClick then fetches the sale
 * through GetPayInfosEvent and saves it with SaveSale. SaveSale then runs Print on a worker thread
 * while a watchdog thread and a modal wait form keep the UI waiting.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MILELOR.Utility;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.Service;
using System.IO;
using MILELOR.Food.POS.ResourcesEx.Properties;
using MILELOR.Food.Model.GiftVoucher;

namespace MILELOR.Food.POS
{
    public partial class UCtrlSale : UserControl
    {
        /// <summary>
        /// Set to true by Print's finally block or by the watchdog after a timeout; the watchdog
        /// thread started in SaveSale polls it about once a second to know when to close the wait
        /// form.
        /// </summary>
        bool finish = false;//线程中判断打印流程是否完成
        /// <summary>
        /// The modal wait form shown during printing. It is created fresh in each SaveSale run and
        /// closed through CloseWait from the print thread or the watchdog thread.
        /// </summary>
        FrmWait frmwait = null;
        /// <summary>
        /// Kept in a field so the watchdog thread can abort the print thread when the five second
        /// limit passes.
        /// </summary>
        private Thread thdPrint;

        /// <summary>
        /// The size and taste rows are shown or hidden once here, from the item setup flags; the
        /// same flags decide later whether LoadTasteSize and ShoppingCarItem_ItemClick query them.
        /// </summary>
        public UCtrlSale()
        {
            InitializeComponent();
            uCtrlSize.Visible = PosConfig.PosInstance.itemSetup.isSize;
            uCtrlTaste.Visible = PosConfig.PosInstance.itemSetup.isTaste;
        }

        #region 变量
        /// <summary>
        /// Binds the big category and sub category buttons and reports page totals and button
        /// clicks back through the events wired in Loading.
        /// </summary>
        BizCls bizCls = new BizCls();

        /// <summary>
        /// Builds the item grid, binds items for a category and page, and computes the row heights
        /// used in Load.
        /// </summary>
        BizItem bizItem = new BizItem();

        BizTaste bizTaste = new BizTaste();

        BizSale bizSale = new BizSale();

        /// <summary>
        /// The sale being paid or sent for delivery. GetPayInfosEvent replaces it on each
        /// QuickPayClick or DeliveryOrder. SaveSale and Print can replace it again with a copy
        /// reloaded by sheet number.
        /// </summary>
        PosSaleParam saleParam = new PosSaleParam();

        UCtrlShoppingCart uCtrlShoppingCart = new UCtrlShoppingCart(false);

        /// <summary>
        /// Written only by SetQuickPay; SaveSale and DeliveryOrder refuse to continue while it is
        /// empty or whitespace.
        /// </summary>
        private string sheetNo = string.Empty;

        /// <summary>
        /// 大类起始页
        /// </summary>
        int bigClsPageIndex = 1;

        /// <summary>
        /// 大类总页数
        /// </summary>
        int bigClsPageSize = 1;

        /// <summary>
        /// 分类总页数
        /// </summary>
        int clsPageSize = 1;

        /// <summary>
        /// 分类起始页
        /// </summary>
        int clsPageIndex = 1;

        /// <summary>
        /// 每行固定的商品大类个数
        /// </summary>
        int iclsPageSize = 6;
        /// <summary>
        /// 选中的大类
        /// </summary>
        string bigClsNo = string.Empty;

        /// <summary>
        /// Total set by SetQuickPay as the payable amount plus discounts, gift, rounding and
        /// deposit payments; DeliveryOrder writes it into the order's original, paid and real
        /// amounts.
        /// </summary>
        decimal dPayAmt = 0;
        #endregion

        #region 变量
        /// <summary>
        /// Empty when no sub category is selected, in which case item paging and GetItems bind by
        /// bigClsNo instead; BtnBigCls_Click resets it to empty.
        /// </summary>
        string clsNo = string.Empty;
        /// <summary>
        /// Set by DeskInfoClick from the quick pay control and copied into the delivery order's
        /// dr_no.
        /// </summary>
        string deskNo = string.Empty;
        string deskType = string.Empty;
        /// <summary>
        /// Desk room type from GetItems, passed to item binding and size queries as the price
        /// basis; it stays null until GetItems gets a successful result, and a failed lookup leaves
        /// the previous value.
        /// </summary>
        bi_deskroom_typeParam prcType = null;
        #endregion

        /// <summary>
        /// The host supplies the current sale through this event; without a handler the previous
        /// saleParam is reused.
        /// </summary>
        public event GetPayInfosDlgt GetPayInfosEvent;

        /// <summary>
        /// 查询商品信息返回结果事件
        /// </summary>
        public event Action<bi_itemParam, decimal, bool> EventItemInfoResult;

        /// <summary>
        /// 查询商品口味信息返回结果事件
        /// </summary>
        public event Action<bi_tasteParam> EventItemTasteResult;
        /// <summary>
        /// 删除口味事件
        /// </summary>
        public event Action EventItemTasteDel;

        /// <summary>
        /// 查询商品规格信息返回结果事件
        /// </summary>
        public event Action<bi_sizeParam> EventSizeInfoResult;
        /// <summary>
        /// 获取快捷支付结果
        /// </summary>
        public event Action<string> EventQuickPayResult;
        #region 事件
        /// <summary>
        /// Forwarded to the quick pay control in Load, which receives the handlers attached to
        /// CheckSaleEvent at that moment.
        /// </summary>
        public delegate bool CheckSale();
        public event CheckSale CheckSaleEvent;
        public delegate PosSaleParam GetPayInfosDlgt();
        #endregion
        /// <summary>
        /// Sizes the screen, loads its data, then wires child controls. The category row capacity
        /// is the strip width minus both paging panels, divided by 80 pixels with integer division:
        /// 800 - 85 - 85 = 630, and 630 / 80 gives 7 buttons per page. Any exception is logged, and
        /// the remaining steps after it are skipped.
        /// </summary>
        private void UCtrlSale_Load(object sender, EventArgs e)
        {
            try
            {
                int width = pnlBigClsDetail.Width - pnlPageLeft1.Width - pnlPageRight1.Width;
                iclsPageSize = width / 80;
                // Each row height comes from BizItem for a named kind ("sale", "taste", "size"),
                // measured against pnlItem and the quick pay bar.
                pnlItemLst.Height = bizItem.GetRowHeight(pnlItem, uCtrlQuickPay1, "sale");
                pnlItemLst.Width = pnlItem.Width;
                pnlItemLst.Update();
                // Loading runs before the taste and size rows are wired, so the category and item
                // bind calls happen first.
                this.Loading();
                uCtrlTaste.Height = bizItem.GetRowHeight(pnlItem, uCtrlQuickPay1, "taste");
                uCtrlTaste.Refresh();
                // Creating a delegate from this control's event captures the handlers attached to
                // it at this moment, so the host has to subscribe to EventItemTasteResult,
                // EventItemTasteDel and EventSizeInfoResult before Load runs; handlers added later
                // are not forwarded.
                uCtrlTaste.EventItemTasteResult += new Action<bi_tasteParam>(EventItemTasteResult);
                uCtrlTaste.EventItemTasteDel += new Action(EventItemTasteDel);
                uCtrlTaste.Loading();
                uCtrlSize.Height = bizItem.GetRowHeight(pnlItem, uCtrlQuickPay1, "size");
               
                uCtrlSize.EventSizeInfoResult += new Action<bi_sizeParam>(EventSizeInfoResult);
                uCtrlSize.Refresh();
                uCtrlSize.Loading();

                // The quick pay bar is shown and wired only for these two trades; SetQuickPay
                // tests the same condition before storing any amounts.
                if (PosConfig.PosInstance.deskSetup.posTrade == PosTrade.WestFoodBar || PosConfig.PosInstance.deskSetup.posTrade == PosTrade.WestSnackBar)
                {
                    this.uCtrlQuickPay1.Visible = true;
                    uCtrlQuickPay1.CheckSaleEvent += new UCtrlQuickPay.CheckSale(CheckSaleEvent);
                    uCtrlQuickPay1.QuickPayClick += QuickPayClick;
                    uCtrlQuickPay1.DeskInfoClick += DeskInfoClick;
                }
                // Static delegates let other screens push a discount text to the status bar and
                // ask for item pictures to be refreshed after a setup change.
                MILELOR.Food.Model.Static.StaticDelegate._Discount += SetDiscount;
                MILELOR.Food.Model.Static.StaticDelegate._RefreshSetup += RefreshImage;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 设置折扣信息
        /// </summary>
        private void SetDiscount(string str)
        {
            // Passes the discount text on to the desk status bar without changing it.
            ctrDeskStatus.SetDisCount(str);
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        public void Loading()
        {
            //获取隐藏分类
            List<bi_clsParam> cls = bizCls.GetHiddenItemCls();
            System.DateTime dt = System.DateTime.Now;

            // Wired before the first bind. These two handlers are the only writers of
            // bigClsPageSize and clsPageSize, the totals the paging buttons check.
            bizCls.ItemBigClsPageSize += bizCls_ItemBigClsPageSize;
            bizCls.ItemClsPageSize += bizCls_ItemClsPageSize;
            bizCls.BtnBigClsClick += BtnBigCls_Click;
            //加载商品大类
            bizCls.BindBigItemCls(this.pnlBigCls, bigClsPageIndex, iclsPageSize, ref bigClsNo, cls);

            bizCls.BtnClsClick += BtnCls_Click;
            //加载商品分类
            if (!string.IsNullOrWhiteSpace(bigClsNo))
            {
                bizCls.BindItemCls(this.pnlCls, clsPageIndex, iclsPageSize, bigClsNo, cls);
            }

            bizItem.ItemPage += bizItem_ItemPage;
            bizItem.ItemClick += bizItem_ItemClick;
            //加载商品界面
            if (PosConfig.PosInstance.itemSetup.NewUI)
            {
                bizItem.SnackInitItem(this.pnlItemLst, Resources.商品按钮);
            }
            else
            {
                bizItem.InitItem(this.pnlItemLst, false);
            }
            if (!string.IsNullOrWhiteSpace(bigClsNo))
            {
                // The first item page is bound with no price type, because no desk type has been
                // chosen yet; GetItems rebinds with prcType later.
                bizItem.BindItemInfo(this.pnlItemLst, bigClsNo, string.Empty, 1, GetCls_falg(), false, null);
            }

            // The desk status bar's background task runs only outside cloud mode.
            if (!SysParam.IsCloudModel) ctrDeskStatus.StartTask();
        }

        /// <summary>
        /// 刷新商品图片
        /// </summary>
        public void RefreshImage()
        {
            try
            {
                // Reloads the show-picture setting, then applies it to every UserItem in the item
                // grid. Items without itemInfo are skipped. When pictures are on and the item has
                // picture bytes, those bytes are decoded; otherwise the background image is
                // cleared, and each control is repainted.
                LocalConfig.RefreshShowItemPic();
                if (pnlItemLst?.Controls?.Count > 0)
                {
                    foreach (var control in pnlItemLst.Controls)
                    {
                        if (control is UserItem)
                        {
                            if (((UserItem)control).itemInfo == null)
                            {
                                continue;
                            }
                            Debug.WriteLine(LocalConfig.ShowItemPic);
                            ((UserItem)control).ShowItemImage = LocalConfig.ShowItemPic;
                            if (LocalConfig.ShowItemPic)
                            {
                                if (((UserItem)control).itemInfo.picStream != null)
                                {
                                    ((UserItem)control).BackImage = ByteToImage(((UserItem)control).itemInfo.picStream);
                                }
                                else
                                {
                                    ((UserItem)control).BackImage = null;
                                }
                            }
                            else
                            {
                                ((UserItem)control).BackImage = null;
                            }
                            ((UserItem)control).Invalidate();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

        }


        /// <summary>
        /// Decodes picture bytes into a Bitmap, then copies it into a second Bitmap and disposes
        /// the first. On bytes that cannot be decoded, the exception is logged and null is
        /// returned, and RefreshImage then shows no picture for that item.
        /// </summary>
        private Image ByteToImage(byte[] bytes)
        {
            Image image = null; 
            MemoryStream ms = null;
            try
            {
                ms = new System.IO.MemoryStream(bytes);
                Bitmap a = new Bitmap(ms);
        
                image = new Bitmap(a);
                a.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                if (ms != null)
                {
                    // The returned image is a copy that no longer depends on this stream, so the
                    // stream can be closed here.
                    ms.Close();
                    ms.Dispose();
                    ms = null;
                }
            }
            return image;
        }

        /// <summary>
        /// 分页显示 商品
        /// </summary>
        private void bizItem_ItemPage(int ipageSize)
        {
            if (string.IsNullOrWhiteSpace(clsNo))
                bizItem.BindItemInfo(this.pnlItemLst, bigClsNo, string.Empty, ipageSize, GetCls_falg(), false, prcType);
            else
                bizItem.BindItemInfo(this.pnlItemLst, clsNo, string.Empty, ipageSize, GetCls_falg(), false, prcType);
            //清空信息
            ClearTasteSize();
        }

        /// <summary>
        /// 商品点击
        /// </summary>
        private void bizItem_ItemClick(object sender, EventArgs e)
        {
            // The sender is expected to be a UserItem. Its item and its shown sale price go to the
            // host with false as the third argument.
            var item = ((Food.ControlEx.UserItem)sender).itemInfo;
            EventItemInfoResult?.Invoke(item, ((Food.ControlEx.UserItem)sender).sale_prc, false);
        }
        /// <summary>
        /// 查询商品信息
        /// </summary>
      
        public void GetItems(string deskType = "")
        {
            // Loads prices for a desk type and rebinds everything. prcType is replaced only when
            // the lookup succeeds. Then the categories and item page 1 are rebound with it. The
            // page indices are kept, so the current category pages stay in place.
            this.deskType = deskType;//先把台类型保存下来
            //获取隐藏分类
            List<bi_clsParam> cls = bizCls.GetHiddenItemCls();
            //加载商品大类
            PageQueryResult<bi_deskroom_typeParam> deskRoomTypeResult = bizSale.GetDeskRoomType(deskType);//根据台类型查询
            if (deskRoomTypeResult.bResult)
            {
                prcType = deskRoomTypeResult.Result;//台类型赋值
            }
            bizCls.BindBigItemCls(this.pnlBigCls, bigClsPageIndex, iclsPageSize, ref bigClsNo, cls);
            //加载商品分类
            if (!string.IsNullOrWhiteSpace(bigClsNo))
            {
                bizCls.BindItemCls(this.pnlCls, clsPageIndex, iclsPageSize, bigClsNo, cls);
            }
            //加载商品界面

            if (string.IsNullOrWhiteSpace(clsNo))
                bizItem.BindItemInfo(this.pnlItemLst, bigClsNo, string.Empty, 1, GetCls_falg(), false, prcType);
            else
                bizItem.BindItemInfo(this.pnlItemLst, clsNo, string.Empty, 1, GetCls_falg(), false, prcType);
            ClearTasteSize();

        }


        /// <summary>
        /// 查询商品口味和规格信息
        /// </summary>
        public void LoadTasteSize(bi_itemParam itemInfo)
        {
           
            //根据参数是否加载口味
            if (PosConfig.PosInstance.itemSetup.isTaste)
            {
                // Taste options are looked up by item id only, while the size query also takes the
                // desk price type.
                uCtrlTaste.QueryTaste(itemInfo.item_id);
            }
            //根据参数是否加载规格
            if (PosConfig.PosInstance.itemSetup.isSize)
            {
                // An empty current size is passed, since this item was just picked and not taken
                // from the cart.
                uCtrlSize.QuerySize(itemInfo, "", prcType);//传台类型到查询价格的方法
            }
        }

        /// <summary>
        /// 点菜界面购物车商品点击处理
        /// </summary>
        public void ShoppingCarItem_ItemClick(object sender, EventArgs e)
        {
            // The sender is a cart line (UserItemFood). Its current item_size is passed to the
            // size row so that row can reflect the size already chosen.
            bi_itemParam item = ((Food.ControlEx.UserItemFood)sender).itemInfo;
           
            //根据参数是否加载口味
            if (PosConfig.PosInstance.itemSetup.isTaste)
            {
                uCtrlTaste.QueryTaste(item.item_id);
            }
            //根据参数是否加载规格
            if (PosConfig.PosInstance.itemSetup.isSize)
            {
                string itemsize = ((Food.ControlEx.UserItemFood)sender).item_size;
                uCtrlSize.QuerySize(item, itemsize,prcType);//传台类型到查询价格的方法
            }
        }

        /// <summary>
        /// 大类别点击处理
        /// </summary>
        private void BtnBigCls_Click(object sender, EventArgs e)
        {
            //获取隐藏分类
            List<bi_clsParam> cls = bizCls.GetHiddenItemCls();
            // A new big category starts its sub categories at page 1. clsNo is cleared, so later
            // item paging binds by the big category.
            clsPageIndex = 1;
            // The button's Tag holds the category number; ToStringEx converts it to text before it
            // is stored.
            bigClsNo = ((Food.ControlEx.BtnState)sender).Tag.ToStringEx();
            clsNo = "";
            //加载商品分类
            bizCls.BindItemCls(this.pnlCls, clsPageIndex, iclsPageSize, bigClsNo, cls);
            //加载商品界面
            bizItem.BindItemInfo(this.pnlItemLst, bigClsNo, string.Empty, 1, ((Food.ControlEx.BtnState)sender).cls_flag, false, prcType);//传递台类型价格参数
            //清空信息
            ClearTasteSize();
        }

        /// <summary>
        /// 分类别点击处理
        /// </summary>
        private void BtnCls_Click(object sender, EventArgs e)
        {
            // The item list uses this sub category together with the cls_flag of whichever big
            // category button is checked.
            clsNo = ((Food.ControlEx.BtnState)sender).Tag.ToStringEx();
            //加载商品界面
            bizItem.BindItemInfo(this.pnlItemLst, clsNo, string.Empty, 1, GetCls_falg(), false, prcType);//传递台类型价格参数
            //清空信息
            ClearTasteSize();
        }

        /// <summary>
        /// 获取商品类型
        /// </summary>
        public string GetCls_falg()
        {
            // Scans the big category panel for the first checked BtnState and returns its
            // cls_flag; with no checked button the result is an empty string.
            string cls_falg = string.Empty;
            foreach (Control control in this.pnlBigCls.Controls)
            {
                if (control is Food.ControlEx.BtnState)
                {
                    if (((Food.ControlEx.BtnState)control).Checked)
                    {
                        cls_falg = ((Food.ControlEx.BtnState)control).cls_flag;
                        break;
                    }
                }
            }
            return cls_falg;
        }

        /// <summary>
        /// 每页显示商品大类个数，参数用于分页控件功能
        /// </summary>
        private void bizCls_ItemBigClsPageSize(int bigClsPageSize)
        {
            this.bigClsPageSize = bigClsPageSize;
        }


        /// <summary>
        /// 每页显示商品分类个数，参数用于分页控件功能
        /// </summary>
        private void bizCls_ItemClsPageSize(int clsPageSize)
        {
            this.clsPageSize = clsPageSize;
        }


        #region 分页处理
        /// <summary>
        /// 分类下一页
        /// </summary>
        private void btnClsNext_Click(object sender, EventArgs e)
        {
            // The index is advanced first and rolled back when it passes the total. With
            // clsPageSize 3 on page 3, it goes to 4, returns to 3, and nothing is rebound.
            clsPageIndex++;
            //获取隐藏分类
            List<bi_clsParam> cls = bizCls.GetHiddenItemCls();
            if (clsPageIndex > clsPageSize)
            {
                clsPageIndex--;
                return;
            }

            bizCls.BindItemCls(this.pnlCls, clsPageIndex, iclsPageSize, bigClsNo, cls);
            //清空信息
            ClearTasteSize();
        }

        /// <summary>
        /// 大类下一页
        /// </summary>
        private void btnBigClsNext_Click(object sender, EventArgs e)
        {
            // Same advance-then-rollback rule as the sub category button, checked against
            // bigClsPageSize.
            bigClsPageIndex++;
            //获取隐藏分类
            List<bi_clsParam> cls = bizCls.GetHiddenItemCls();
            if (bigClsPageIndex > bigClsPageSize)
            {
                bigClsPageIndex--;
                return;
            }
            // bigClsNo is passed by ref, so turning the page can change the selected big category.
            bizCls.BindBigItemCls(this.pnlBigCls, bigClsPageIndex, iclsPageSize, ref bigClsNo, cls);
            //清空信息
            ClearTasteSize();
        }

        private void btnBigClsPre_Click(object sender, EventArgs e)
        {
            // Moving back from page 1 gives 0, which resets to 1 and returns without rebinding.
            bigClsPageIndex--;
            //获取隐藏分类
            List<bi_clsParam> cls = bizCls.GetHiddenItemCls();
            if (bigClsPageIndex <= 0)
            {
                bigClsPageIndex = 1;
                return;
            }
            bizCls.BindBigItemCls(this.pnlBigCls, bigClsPageIndex, iclsPageSize, ref bigClsNo, cls);
            //清空信息
            ClearTasteSize();
        }


        /// <summary>
        /// 获取行高
        /// </summary>
        private int GetRowHeight(Panel panel, string type)
        {
            return bizItem.GetRowHeight(panel, uCtrlQuickPay1, type);
        }


        /// <summary>
        /// 分类上一页
        /// </summary>
        private void btnClsPre_Click(object sender, EventArgs e)
        {
            // Same rule as the big category back button: page 0 is reset to 1 and nothing is
            // rebound.
            clsPageIndex--;
            //获取隐藏分类
            List<bi_clsParam> cls = bizCls.GetHiddenItemCls();
            if (clsPageIndex <= 0)
            {
                clsPageIndex = 1;
                return;
            }
            bizCls.BindItemCls(this.pnlCls, clsPageIndex, iclsPageSize, bigClsNo, cls);
            //清空信息
            ClearTasteSize();
        }
        #endregion

        /// <summary>
        /// 设置快捷支付
        /// </summary>
        /// <param name="dPayAmt">支付金额</param>
        public void SetQuickPay(decimal dPayAmt, string sheetNo, decimal freeAmt, decimal spec_amtfree, List<pos_detail> list, decimal GiftPay, decimal mlAmt, List<pos_pay> LstPay = null)
        {
            // Amounts are stored only for the two quick pay trades; in other trades sheetNo and
            // dPayAmt keep their earlier values.
            if (PosConfig.PosInstance.deskSetup.posTrade == PosTrade.WestFoodBar || PosConfig.PosInstance.deskSetup.posTrade == PosTrade.WestSnackBar)
            {
                //订金
                decimal LstPayAmt = 0;
                if (LstPay != null && LstPay.Count > 0)
                    LstPayAmt = Convert.ToDecimal(LstPay.Sum(x => x.pay_amt));

                // Example: payable 50, discount 5, special discount 0, gift 10, rounding 0.5 and
                // deposits 20 give 85.5. The quick pay control receives the separate original
                // values, not this total.
                this.dPayAmt = dPayAmt + freeAmt + spec_amtfree + GiftPay + mlAmt + LstPayAmt;
                this.sheetNo = sheetNo;

                this.uCtrlQuickPay1.SetQuickPay(dPayAmt, sheetNo, freeAmt, spec_amtfree, list, GiftPay, mlAmt,LstPay);
            }
        }

        /// <summary>
        /// Builds one deposit row for the sheet, with fixed codes, the given pay way and amount,
        /// and the current operator and time, then inserts it. An insert failure or exception is
        /// only logged, so the checkout that called it carries on.
        /// </summary>
        void SetDepditAmt(string sheetNo, string payway, decimal amt)
        {
            try
            {
                BizPosDeposit posDepositBll = new BizPosDeposit();
                pos_deposit posDeposit = new pos_deposit();
                posDeposit.softid = SysParam.softId;
                posDeposit.dr_no = "kczt";
                posDeposit.sheet_no = sheetNo;
                posDeposit.sheet_sort = 1;
                posDeposit.deposit_type = "10";
                posDeposit.pay_way = payway;
                posDeposit.deposit_amt = amt;

                posDeposit.oper_id = SysParam.operId;
                posDeposit.oper_date = DateTime.Now;
                posDeposit.model = "1";
                posDeposit.print_time = 0;
                posDeposit.approve_flag = "0";
                posDeposit.rever_pay_flag = "0";
                posDeposit.bizType = BizType.新增;

                var resul = posDepositBll.Insert(posDeposit);
                if (!resul.bResult)
                {
                    Log.WriteLog(this.GetType(), resul.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 快捷支付事件处理
        /// </summary>
        void QuickPayClick(List<pos_pay> pos_pays, decimal depditAmt)
        {
            // Stays empty; it is appended as an empty suffix to the settlement log text.
            string zhaol = string.Empty;
            try
            {
                if (GetPayInfosEvent != null)
                {
                    saleParam = GetPayInfosEvent.Invoke();
                }

                // Nothing happens when there is no sale, no master row, or no detail lines; no
                // message is shown.
                if (saleParam != null && saleParam.master != null && saleParam.details != null && saleParam.details.Count > 0)
                {
                    // Default pay way for the deposit row when the payment list is null or empty.
                    string payway = "100";
                    if (pos_pays?.Count > 0)
                    {
                        payway = pos_pays.FirstOrDefault().pay_way;
                    }

                    //保存账单和支付
                    BizResult valiResult = SaveSale(pos_pays, depditAmt);
                    //如果支付成功
                    if (valiResult.bResult)
                    {
                        // The deposit row is written only after the sale is saved. It records the
                        // first payment's pay_way, or "100" when there are no payments.
                        if (depditAmt > 0) SetDepditAmt(saleParam.master.sheet_no, payway, depditAmt);
                        //储值金额支付清零
                        if (MILELOR.Food.Model.Static.StaticDelegate._DepditAmtAction != null)
                        {
                            // The stored-value amount is reset through the static delegate twice:
                            // once before the payment display dialog and again after it closes.
                            MILELOR.Food.Model.Static.StaticDelegate._DepditAmtAction(0M);
                        }

                        //实收金额
                        decimal payAmt = 0;
                        // The received amount counts only lines with pay_type "01", "05", "06" or
                        // "07". For example, 01:100, 05:20 and 03:30 give 120. When pos_pays is
                        // empty, the lines on saleParam are summed instead.
                        if (pos_pays?.Count > 0)
                        {
                            for (int i = 0; i < pos_pays.Count; i++)
                            {
                                if (pos_pays[i].pay_type == "01" || pos_pays[i].pay_type == "05" || pos_pays[i].pay_type == "06" || pos_pays[i].pay_type == "07")
                                {
                                    payAmt += Utils.ToDecimal(pos_pays[i].pay_amt);
                                }
                            }
                        }
                        else if (saleParam?.posPays != null)
                        {
                            for (int i = 0; i < saleParam.posPays.Count; i++)
                            {
                                if (saleParam.posPays[i].pay_type == "01" || saleParam.posPays[i].pay_type == "05" || saleParam.posPays[i].pay_type == "06" || saleParam.posPays[i].pay_type == "07")
                                {
                                    payAmt += Utils.ToDecimal(saleParam.posPays[i].pay_amt);
                                }
                            }
                        }

                        //找零金额
                        decimal changeAmt = 0;
                        // Change is the line with pay_type "00", shown as a positive amount; for
                        // example, -12.5 becomes 12.50. Without such a line the change is 0.
                        var changePay = pos_pays.Find(x => x.pay_type == "00");
                        if (changePay != null)
                        {
                            changeAmt = Math.Abs(Utils.ToDecimal(changePay.pay_amt));
                        }
                        // Read before the screen is reset: FrmMainSnack's reset clears its pay lines, which are pos_pays.
                        if (EventQuickPayResult != null) EventQuickPayResult(string.Empty);

                        // The modal display shows the amounts paid and the change, both formatted
                        // to two decimals.
                        FrmPayDisplay frmDisplay = new FrmPayDisplay();
                        frmDisplay.pay = payAmt.ToString("0.00");
                        frmDisplay.zhaol = changeAmt.ToString("0.00");

                        zhaol = string.Empty;
                        #region 日志
                        var log = new pos_log();
                        log.oper_type = ((int)OperType.结算).ToStringEx();
                        log.sheet_no = sheetNo;
                        // The receivable amount in the log is read from the quick pay control,
                        // while the paid and change amounts are the formatted display values.
                        log.oper_txt = string.Format("结算完成，应收：{0}，实收：{1}，找零：{2}{3}",
                            this.uCtrlQuickPay1.payAmt, frmDisplay.pay, frmDisplay.zhaol, zhaol);

                        BizLog.AddOperLog(log);
                        #endregion
                        frmDisplay.ShowDialog();
                        frmDisplay.Dispose();

                        //储值金额支付清零
                        if (MILELOR.Food.Model.Static.StaticDelegate._DepditAmtAction != null)
                        {
                            MILELOR.Food.Model.Static.StaticDelegate._DepditAmtAction(0M);
                        }

                        #region 客显
                        //发送客显
                        string arrangeCategoryInfo = string.IsNullOrEmpty(PosConfig.PosInstance.MoneyBox.SeledShowDevice) ? "" : PosConfig.PosInstance.MoneyBox.SeledShowDevice;
                        // The customer display is sent the change amount with the checkout command
                        // only when a display device is set and is not "none", in any letter case.
                        if (arrangeCategoryInfo.Trim() != ""
                            && arrangeCategoryInfo.ToLower().Trim() != "none"
                            )
                        {
                            display_info dis = new display_info();
                            dis.disCmd = MILELOR.Food.Model.DisCmd.结账;
                            dis.disText = new string[] { changeAmt.ToString("0.00") };
                            MILELOR.Food.POS.Device.Display.SendDis(dis);
                        }
                        #endregion
                    }
                    else
                    {
                        // Only a failed SaveSale result is reported; exceptions in this method are
                        // logged without a message box.
                        MessageBoxEx.Show("支付失败，原因：" + valiResult.errMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 选台显示会话方法
        /// </summary>
        /// <param name="deskNo"></param>
        void DeskInfoClick(string deskNo)
        {
            this.deskNo = deskNo;
        }

        /// <summary>  
        /// 保存具体表中的信息
        /// </summary>  
        /// <param name="pos_pays">支付渠道信息</param>
        private BizResult SaveSale(List<pos_pay> pos_pays, decimal depditAmt)
        {
            // Order matters: every check runs before bizSale.QuickPay, so a rejected payment list
            // saves nothing. After a successful save, the voucher and stored-value steps only log
            // their failures, and the result stays successful.
            BizResult valiResult = new BizResult();
            valiResult.bResult = false;
            try
            {
                if (string.IsNullOrWhiteSpace(sheetNo))
                {
                    valiResult.bResult = false;
                    valiResult.errMsg = "销售单号为空，请重新销售此单！";
                    return valiResult;
                }
                // Uses pay_amt.Value, so a line with a null amount throws; the catch then puts the
                // exception text into errMsg and the result stays failed.
                saleParam.master.pay_amt = pos_pays.Sum(p => p.pay_amt.Value);
                saleParam.master.service_amt = 0;
                saleParam.master.pay_status = "02";
                saleParam.master.order_amt = 0;

                saleParam.posPays = pos_pays;
                // For pay way "101" lines whose pay_type is not "03", an empty trade_no is filled
                // from card_no. When both are empty, the method fails before saving.
                for (int i = 0; i < saleParam.posPays.Count; i++)
                {
                    //扫描顾客手机二维码转换来
                    if (saleParam.posPays[i].pay_way == "101" && saleParam.posPays[i].pay_type != "03")//如果是储值卡付款，但是储值卡号又是虚拟的保存
                    {
                        if (string.IsNullOrWhiteSpace(saleParam.posPays[i].trade_no) && !string.IsNullOrWhiteSpace(saleParam.posPays[i].card_no))
                        {
                            saleParam.posPays[i].trade_no = saleParam.posPays[i].card_no;
                        }
                        else if (string.IsNullOrWhiteSpace(saleParam.posPays[i].trade_no) && string.IsNullOrWhiteSpace(saleParam.posPays[i].card_no))
                        {
                            BizResult valiResult2 = new BizResult();
                            valiResult2.bResult = false;
                            valiResult2.errMsg = "付款类型使用储值卡付款，但是无法获取会员号，请重新刷会员付款！";
                            return valiResult2;
                        }
                    }
                }
                // Any line with an empty pay way fails the whole payment before saving.
                foreach (var item in saleParam.posPays)
                {
                    if (string.IsNullOrWhiteSpace(item.pay_way))
                    {
                        BizResult valiResult2 = new BizResult();
                        valiResult2.bResult = false;
                        valiResult2.errMsg = "付款方式为空，请重新付款！";
                        return valiResult2;
                    }
                }
                valiResult = bizSale.QuickPay(saleParam);
                if (valiResult.bResult)
                {
                    BizResult addCard = new BizResult();
                    // When the sale has exactly one detail with item_id -5, paid by a single "103"
                    // line, the sale is reloaded by sheet number. The reloaded copy replaces
                    // saleParam only when it has deskStatus.
                    if (saleParam.details.Count == 1&&saleParam.details[0].item_id == -5 && saleParam.posPays.Count==1 && saleParam.posPays[0].pay_way=="103") {
                        var saleResult=bizSale.GetSale(SysParam.softId, saleParam.master.sheet_no);
                        if (saleResult.Result != null && saleResult.Result.deskStatus != null)
                        {
                            saleParam = saleResult.Result;
                        }
                    }
                    // Collects card numbers from pay_type "06" lines as a quoted, comma-separated
                    // list, doubling any single quote inside: A1 and B'2 become 'A1','B''2'. The
                    // last comma is then cut off.
                    string card_ids = string.Empty;
                    //更新礼品券的订单编号
                    for (int i = 0; i < saleParam.posPays.Count; i++)
                    {
                        if (saleParam.posPays[i].pay_type == "06")
                        {
                            card_ids += "'" + (saleParam.posPays[i].card_no ?? string.Empty).Replace("'", "''") + "',";
                        }
                    }
                    if (!string.IsNullOrEmpty(card_ids))
                    {
                        card_ids = card_ids.Substring(0, card_ids.Length - 1);

                        vip_trading_stampParam vt_stamp = new vip_trading_stampParam();
                        vt_stamp.card_id = card_ids;
                        vt_stamp.sheet_no =saleParam.master.sheet_no;
                        // Links the listed vouchers to this sheet; a failure is logged and does
                        // not change the sale's result.
                        addCard = new BizGiftVoucher().TradingPay(vt_stamp);
                        if (!addCard.bResult)
                        {
                            Log.WriteLog(this.GetType(), addCard.errMsg);
                        }
                    }

                    //扣除储值
                    BizVipFlow bizVipflow = new BizVipFlow();
                    // The deposit amount is set on the sale before the stored-value deduction, and
                    // a failed deduction is only logged.
                    saleParam.DepositAmt = depditAmt;
                    addCard = bizVipflow.VipPayAmt(saleParam);
                    if (!addCard.bResult)
                    {
                        Log.WriteLog(this.GetType(), addCard.errMsg);
                    }
                    bool isPrint = false;

                    string printInfo = string.Empty;
                    bool isOpenCash = false;
                    bool isPrintBarcode = false;
                    // Label printing follows the label setting alone; the checks below decide the
                    // cash drawer and the receipt.
                    isPrintBarcode = PosConfig.PosInstance.LabelSet.IsLabelPrint;
                    // The drawer stays shut when it is tied to the printer but no printer name is
                    // set, or when it has its own port set to "NONE". Otherwise it opens only when
                    // a pay line uses pay way "100".
                    if (String.IsNullOrWhiteSpace(PosConfig.PosInstance.PrintSetup.PrinterName) && PosConfig.PosInstance.MoneyBox.IsConPrinter)
                        isOpenCash = false;
                    // 判断是打印机打开钱箱还是独立钱箱
                    else if (PosConfig.PosInstance.MoneyBox.MoneyBoxPort.ToUpper() == "NONE" && !PosConfig.PosInstance.MoneyBox.IsConPrinter)
                        isOpenCash = false;
                    else
                    {
                        if (saleParam.posPays.Find(x => x.pay_way == "100") != null)
                        {
                            isOpenCash = true;
                            printInfo = "打开钱箱";
                        }
                    }
                    // No receipt in print mode type1, when printing is off, or when no bill
                    // template name is set. When both actions apply, the receipt text replaces the
                    // drawer text in the wait message.
                    if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.type1)
                        isPrint = false;
                    else if (!PosConfig.PosInstance.PrintSetup.IsPrint)
                        isPrint = false;
                    else if (String.IsNullOrEmpty(PosConfig.PosInstance.PrintSetup.BillOfAccountsName))
                        isPrint = false;
                    else
                    {
                        isPrint = true;
                        printInfo = "打印结账小票";
                    }
                    // With nothing to print or open, the saved result is returned without the wait
                    // form or threads.
                    if (!isPrint && !isOpenCash && !isPrintBarcode)
                    {
                        return valiResult;
                    }
                    //新开一个线程用于执行打印操作,主界面显示提示框
                    finish = false;
                    // The wait form is created before either thread starts, because both threads
                    // close it through CloseWait.
                    frmwait = new FrmWait("正在" + printInfo + "...");
                    // The watchdog polls about once a second. When finish is set, it closes the
                    // wait form. After 5000 ms it shows a timeout message on the UI thread, aborts
                    // the print thread, marks finish and closes the form. A print that ends at 2.5
                    // s is seen at the next check.
                    Thread cthd = new Thread(() =>
                     {
                         DateTime dtm = DateTime.Now;
                         while (true)
                         {
                             if (finish)
                             {
                                 this.CloseWait(frmwait);
                                 break;
                             }
                             if ((DateTime.Now - dtm).TotalMilliseconds > 5000)
                             {
                                 try
                                 {
                                     this.Invoke(new ThreadStart(() =>
                                    {
                                        MessageBoxEx.Show(printInfo + "超时，请检查设置");
                                        if (thdPrint != null)
                                        {
                                            thdPrint.Abort();
                                        }
                                        this.finish = true;
                                        this.CloseWait(frmwait);
                                    }));
                                 }
                                 catch { }
                                 break;
                             }
                             Thread.Sleep(1000);
                         }
                     });
                    cthd.IsBackground = true;
                    cthd.Start();

                    //用于打印以及钱箱打开的线程
                    thdPrint = new Thread(() =>
                    {
                        // Print reads saleParam and can replace it with the reloaded sale, so it
                        // uses the state this method left behind.
                        this.Print(isPrint, isOpenCash, isPrintBarcode, depditAmt);
                    });
                    thdPrint.IsBackground = true;
                    thdPrint.Start();
                    // ShowDialog blocks the UI thread until CloseWait closes the form; its message
                    // loop runs the Invoke calls made from the two worker threads.
                    frmwait.ShowDialog();
                    frmwait.Dispose();
                }
            }
            catch (Exception ex)
            {
                // The exception text is returned as errMsg, and bResult keeps the value it had
                // when the exception happened.
                valiResult.errMsg = ex.ToStringEx();
                Log.WriteLog(this.GetType(), ex);
            }
            return valiResult;
        }

        /// <summary>
        /// 存操作日志
        /// </summary>
        private void OperAddLog(PayInfo payInfo)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        #region  外卖下单
        /// <summary>
        /// 外卖下单
        /// </summary>
        /// <param name="Cust_Addr">顾客地址</param>
        /// <param name="Cust_Name">顾客姓名</param>
        /// <param name="Cust_Tel">顾客电话</param>
        public BizResult DeliveryOrder(string Cust_Addr, string Cust_Name, string Cust_Tel)
        {
            // Sends the current sale as a delivery order. SetQuickPay must have run first, because
            // sheetNo has to be set and the amounts come from dPayAmt. A missing sale or detail
            // lines return a failed result with no message.
            BizResult valiResult = new BizResult();
            valiResult.bResult = false;
            try
            {
                if (GetPayInfosEvent != null)
                {
                    saleParam = GetPayInfosEvent.Invoke();
                }
                if (saleParam != null && saleParam.master != null && saleParam.details != null && saleParam.details.Count > 0)
                {
                    if (string.IsNullOrWhiteSpace(sheetNo))
                    {
                        valiResult.bResult = false;
                        valiResult.errMsg = "销售单号为空，请重新销售此单！";
                        return valiResult;
                    }
                    saleParam.master.cust_addr = Cust_Addr;
                    saleParam.master.cust_tel = Cust_Tel;
                    saleParam.master.cust_name = Cust_Name;
                    // The sheet type becomes delivery only when an address is given; without one
                    // the host's sheet type is kept.
                    if (!string.IsNullOrEmpty((saleParam.master.cust_addr)))
                    {
                        saleParam.master.sheet_type = ((int)SellWay.Delivery).ToStringEx();
                    }
                    // All three amounts take the total stored by SetQuickPay, the discount,
                    // rounding, service and order amounts are zeroed, and the pay status is "00".
                    saleParam.master.org_amt = dPayAmt;
                    saleParam.master.pay_amt = dPayAmt;
                    saleParam.master.real_amt = dPayAmt;
                    saleParam.master.ml_amt = 0;
                    saleParam.master.service_amt = 0;
                    saleParam.master.pay_status = "00";
                    saleParam.master.order_amt = 0;
                    saleParam.master.free_amt = 0;//折价金额
                    saleParam.master.dr_no = this.deskNo;
                    saleParam.master.ret_flag = "0";
                    valiResult = bizSale.DeliveryOrder(saleParam);
                    if (valiResult.bResult)
                    {
                        // On success the host gets the desk number, while QuickPayClick sends an
                        // empty string through the same event.
                        if (EventQuickPayResult != null) EventQuickPayResult(saleParam.master.dr_no);
                    }
                    else
                    {
                        MessageBoxEx.Show("外送下单失败，失败原因：" + valiResult.errMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                valiResult.errMsg = ex.ToStringEx();
                Log.WriteLog(this.GetType(), ex);
            }
            return valiResult;
        }
        #endregion

        /// <summary>
        /// 清空口味和规格
        /// </summary>
        private void ClearTasteSize()
        {
            // Clears both rows even when they are hidden, because category and page changes call
            // this in every trade.
            this.uCtrlTaste.ClearTaste();
            this.uCtrlSize.ClearSize();
        }

        /// <summary>
        /// Uses Invoke to close the form on the UI thread, blocking the calling thread until the
        /// call is done; exceptions are ignored. The watchdog and Print can both call it for the
        /// same form.
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                this.Invoke(new ThreadStart(() =>
                {
                    if (frmwait != null) ((Form)frmwait).Close();
                }));
            }
            catch { }
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="isPrint"></param>
        /// <param name="isOpenCash"></param>
        private void Print(bool isPrint, bool isOpenCash, bool isPrintLabe, decimal depditAmt)
        {
            // Runs on the print thread. The cash drawer is opened first, then the receipt and
            // label are printed. Whatever happens, the finally block marks finish and closes the
            // wait form.
            string error = string.Empty;
            try
            {
                if (isOpenCash) DoOpenCashbox();
                if (isPrint)
                {
                    //重新查询销售对象
                    BizPrint bizPrint = new BizPrint();
                    MILELOR.Food.POS.BLL.BizSale bizSale = new MILELOR.Food.POS.BLL.BizSale();
                    // This local sheet number hides the field. The sale is reloaded unless the
                    // number is empty or the literal "合计", and the deposit amount is set again on
                    // the reloaded copy.
                    string sheetNo = saleParam.master.sheet_no;
                    if (!String.IsNullOrEmpty(sheetNo) && sheetNo != "合计")
                    {
                        PageQueryResult<PosSaleParam> queryResult = bizSale.GetSale(SysParam.softId, sheetNo);
                        if (queryResult != null && queryResult.bResult && queryResult.Result != null)
                        {
                            saleParam = queryResult.Result;
                            saleParam.DepositAmt = depditAmt;
                        }
                    }

                    string type = PosConfig.PosInstance.PrintSetup.PrintType.ToString();
                    // In TSC and Epson LAN modes the receipt prints on a further background thread
                    // that is not awaited, so finish can be set before that print ends.
                    if (type.Equals(PrintMode.TSC打印.ToString()) || type.Equals(PrintMode.爱普生局域网.ToString()))
                    {
                        //消费小票
                        System.Threading.Thread thread = new Thread(new ParameterizedThreadStart(new BizPrint().RunIpPayPrint));
                        thread.IsBackground = true;
                        thread.Start(saleParam);
                    }
                    // USB driver mode prints on this thread, and a failure is reported with the
                    // returned error text.
                    if (type.Equals(PrintMode.UBS驱动打印.ToString()))
                    {
                        if (!bizPrint.PrintData(saleParam, null, null, ref error, PrintType.CloseRestAccount))
                        {
                            MILELOR.Food.ControlEx.MessageBoxEx.Show("结账单打印失败，原因：" + error);
                        }
                    }
                }
                // Labels print only in the WestSnackBar trade, even when label printing is on.
                if (isPrintLabe)
                {
                    if (MILELOR.Food.Model.SysParam.Trade == PosTrade.WestSnackBar)
                    {
                        MILELOR.Food.POS.BLL.BizPrintBarcode bizPrint = new MILELOR.Food.POS.BLL.BizPrintBarcode();
                        bizPrint.RunIpLabelPrint(saleParam);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
            finally
            {
                finish = true;
                this.CloseWait(frmwait);
            }
        }

        /// <summary>
        /// 开钱箱
        /// </summary>
        private void DoOpenCashbox()
        {
            // Outside the Epson LAN case, Cashbox.Open is used. When it fails with an error text,
            // a message is shown and logged; when it fails with no text, nothing is reported; a
            // success is logged.
            string error = string.Empty;
            try
            {
                // In Epson LAN mode a drawer wired to the printer is opened by a print job, and
                // this method then returns. A drawer on its own port is opened by Cashbox.Open.
                if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.爱普生局域网 && PosConfig.PosInstance.MoneyBox.IsConPrinter)
                {
                    if (PosConfig.PosInstance.MoneyBox.IsConPrinter)
                    {
                        //钱箱控制指令
                        string cmd = string.Empty;
                        // The configured drawer command is only written to the debug log; the job
                        // sent is a single text line.
                        cmd = PosConfig.PosInstance.MoneyBox.MoneyBoxCmd;

                        Log.WriteDebug("开钱箱指令：" + cmd);
                        List<PrintText> printList = new List<PrintText>();
                        printList.Add(new PrintText { isBig = false, isCenter = false, text = "打开钱箱" });
                        Thread thread = new Thread(new ParameterizedThreadStart(new BizPrint().RunIpPubPrint));
                        thread.IsBackground = true;
                        thread.Start(printList);
                    }
                    return;
                }
                if (!Cashbox.Open(ref error))
                {
                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        MessageBoxEx.Show("无法打开钱箱，错误信息:" + error);
                        //日志记录
                        Model.pos_log log = new Model.pos_log()
                        {
                            oper_type = Utility.Utils.ToStringEx(((int)OperType.打开钱箱).ToString()),
                            oper_txt = "无法打开钱箱，错误信息:" + error,
                        };
                        BizLog.AddOperLog(log);
                        return;
                    }
                }
                else
                {
                    //日志记录
                    Model.pos_log log = new Model.pos_log()
                    {
                        oper_type = Utility.Utils.ToStringEx(((int)OperType.打开钱箱).ToString()),
                        oper_txt = "打开钱箱成功",
                    };
                    BizLog.AddOperLog(log);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        private void uCtrlSize_Load(object sender, EventArgs e)
        {

        }

        private void uCtrlTaste_Load(object sender, EventArgs e)
        {

        }
    }
}
