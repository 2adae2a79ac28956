/*
 * Runs order entry for one table: it either loads an existing sheet's lines from BizSale or starts
 * a blank order and fetches a new sheet number in the background. Lines are added from the item
 * panel and edited for quantity, price, tastes, gifts and returns, then saved back as a master,
 * detail rows and taste rows. Each line is a UserItemFood control kept both in
 * pnlSaleDetail.Controls and in the static listUserItemFood. Most handlers act on the Checked
 * control and then call StatisTotal, which recomputes totals, numbers new lines and reselects.
 * Set-meal components share their primary line's PrimaryId and are changed, blocked or saved with
 * it. The cancel, close-button, Escape, successful-save and paid exits all unlock the table
 * through BizDesk.DeskLock with dr_lock "0".
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// Order screen opened for one table; the caller passes the table's status row, whose sheet_no
    /// decides whether a sheet is loaded or a new one is started.
    /// </summary>
    public class FrmSale : Form
    {
        /// <summary>
        /// Raises the category button events that BtnBigCls_Click and BtnClsClick subscribe to in
        /// Loading.
        /// </summary>
        BizCls bizCls = new BizCls();
        /// <summary>
        /// Builds the item buttons in pnlItemLst and raises ItemClick, which adds a line; also
        /// pages and moves the selection in the sale list.
        /// </summary>
        BizItem bizItem = new BizItem();
        //大类页码
        int bigClsPageIndex = 1;
        //菜品类别页码
        int clsPageIndex = 1;
        //菜品页码
        int itemPageIndex = 1;
        //销售方式
        SellWay sellWay = SellWay.FrmSale;
        //本次单据的基本消费信息(包含主单和明细)
        PosSaleParam posSale = new PosSaleParam();
        /// <summary>
        /// Loads an existing sheet in InitSaleDetail; SaveOrder uses its own local instance
        /// instead.
        /// </summary>
        BizSale bizSale = new BizSale();
        /// <summary>
        /// Used only to release the table lock on the exit paths.
        /// </summary>
        BizDesk bizDesk = new BizDesk();
        //单据号
        string sheetNo = string.Empty;
        /// <summary>
        /// Running total field kept beside the two totals that StatisTotal maintains.
        /// </summary>
        decimal dTotal = 0;
        //合计数量
        decimal dQty = 0;
        //是否是新增加单据
        bool isNewOrder = true;

        /// <summary>
        /// Table number copied from deskInfo; written into every saved master and detail row.
        /// </summary>
        public string deskNo = string.Empty;
        /// <summary>
        /// Passed to every BizPrice.GetSalePrice call as the member type; nothing in this form
        /// assigns it, so lookups get an empty string.
        /// </summary>
        string vipType = string.Empty;
        /// <summary>
        /// Table status row from the constructor; supplies dr_no for unlocking and is handed to
        /// FrmPay.
        /// </summary>
        MILELOR.Food.Model.bi_deskroom_statusParam deskInfo = null;
        /// <summary>
        /// Set by btnQty_Click and btnChangePrc_Click to the checked line's item info.
        /// </summary>
        bi_itemParam bi_item = null;
        /// <summary>
        /// Replaced with a new empty list each time a line is given away in btnGive_Click.
        /// </summary>
        List<pos_pay> pays = null;
        //是否为积分消费
        bool isIntegral = false;
        /// <summary>
        /// Category code taken from the Tag of the last category button pressed.
        /// </summary>
        string bigClsNo = string.Empty;
        //总的折扣金额
        decimal dPaidTotal = 0;
        //总的实际消费金额
        decimal dPayAmt = 0;
        /// <summary>
        /// 总数量
        /// </summary>
        decimal dQnty = 0;

        /// <summary>
        /// Wait dialog shown modally during load; CloseWait closes it from whichever thread
        /// finishes loading.
        /// </summary>
        FrmWait frm = null;
        /// <summary>
        /// For an existing sheet this is the master loaded in InitSaleDetail, and GetSaleMaster
        /// returns it unchanged at save time.
        /// </summary>
        pos_master master = new pos_master();

        /// <summary>
        /// Static, so every FrmSale instance shares one list; ResetSale and InitSaleDetail replace
        /// it, and FrmPay receives it.
        /// </summary>
        public static List<UserItemFood> listUserItemFood = new List<UserItemFood>();

        /// <summary>
        /// Sets up labels from the table row; for a table without a sheet it clears the screen and
        /// starts fetching a sheet number before the labels below are filled.
        /// </summary>
        public FrmSale(MILELOR.Food.Model.bi_deskroom_statusParam deskInfo)
        {
            // Turning off this static check lets the Loading thread and the sheet-number task
            // write to controls without the debug-time cross-thread exception; it applies to every
            // control in the process.
            Control.CheckForIllegalCrossThreadCalls = false;
            InitializeComponent(); 
            //双向缓冲
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            deskNo = deskInfo.dr_no;
            // A blank sheet_no means no order is open on this table yet, so a fresh sheet is
            // started.
            if (string.IsNullOrWhiteSpace(deskInfo.sheet_no))
            {
                isNewOrder = true;
                // ResetSale blanks lblDeskNo and lblJh, which is why those labels are set again
                // after this branch.
                ResetSale();
            }
            else
            {
                isNewOrder = false;
                // An existing sheet keeps its number; its lines are loaded later by Loading
                // through InitSaleDetail.
                sheetNo = deskInfo.sheet_no;
            }
            this.deskInfo = deskInfo;
            // For a new sheet this is usually still empty here; GetSaleSheetNo's task writes the
            // label once the number arrives.
            this.lblSheetNo.Text = sheetNo;
            this.lblDeskNo.Text = this.deskInfo.dr_no + "(" + this.deskInfo.dr_name + ")";
            this.lblJh.Text = SysParam.Jh;
        }
        /// <summary>
        /// Exit without saving: asks before discarding when any line is unsaved, then unlocks the
        /// table and closes with DialogResult.Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // CheckSave is true when any line still has isNew set, meaning it has not been saved
            // to the sheet.
            if (CheckSave()) {
                if (MessageBoxEx.ShowQuestion("存在未落单品项，是否取消点菜并退出！") != DialogResult.OK)  return;
            }
            // The unlock runs whether or not anything was saved, so leaving the form always frees
            // the table for others.
            bizDesk.DeskLock(new MILELOR.Food.Model.bi_deskroom_statusParam() { softid = SysParam.softId,
                branch_jg = SysParam.BranchNo,
                dr_no = this.deskInfo.dr_no, dr_lock = "0" });
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnBigClsNext_Click(object sender, EventArgs e)
        {
           
        }

        private void FrmSale_Load(object sender, EventArgs e)
        {
            // The wait form is shown modally, so this handler blocks until Loading calls CloseWait
            // from the worker thread. A throw in Loading is logged and also closes the dialog.
            frm = new FrmWait("");
            Thread thr = new Thread(new ThreadStart(() =>
        {
            try
            {
                Loading();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSale), ex);
                CloseWait();
            }
        }));
            // Background threads do not keep the process alive if the application exits while
            // loading.
            thr.IsBackground = true;
            thr.Start();
            frm.ShowDialog();
        }
        /// <summary>
        /// Runs on the worker thread: hooks the category and item events, builds the item buttons,
        /// loads the saved lines for an existing sheet, then closes the wait dialog so FrmSale_Load
        /// can return.
        /// </summary>
        private void Loading()
        {
            DateTime t1 = DateTime.Now;
            bizCls.BtnBigClsClick += new Action<object, EventArgs>(BtnBigCls_Click);
            bizCls.BtnClsClick += new Action<object, EventArgs>(BtnCls_Click);

            bizItem.ItemPage += new Action<int>(bizItem_ItemPage);
            bizItem.ItemClick += new Action<object, EventArgs>(bizItem_ItemClick);

            // The second argument passed as false is forwarded to BizItem.InitItem unchanged.
            bizItem.InitItem(this.pnlItemLst, false);
            // New sheets have nothing to load; their lines come only from item clicks.
            if (!isNewOrder)
                InitSaleDetail();
            DateTime t2 = DateTime.Now;
            TimeSpan ts = t2 - t1;
            // Reached only on success; the catch in FrmSale_Load closes the dialog when Loading
            // throws.
            CloseWait();
        }
        /// <summary>
        /// 初始化点菜信息
        /// </summary>
        private void InitSaleDetail()
        {
            // Fetches the sheet with its master, details and tastes by software id and sheet
            // number; when Result is null the screen is left as it is.
            MILELOR.Food.Model.PageQueryResult<MILELOR.Food.Model.PosSaleParam> resPosSale = bizSale.GetSale(SysParam.softId, this.sheetNo);
            if (resPosSale.Result != null)
            {
                //加载主表
                this.posSale = resPosSale.Result;
                // Kept so GetSaleMaster saves this same master back instead of building a new one.
                master = posSale.master;
                // Called from the Loading thread, so clearing the panel is marshalled to the UI
                // thread when needed.
                if (this.pnlSaleDetail.InvokeRequired)
                    this.pnlSaleDetail.Invoke(new ThreadStart(() => { this.pnlSaleDetail.Controls.Clear(); }));
                else
                    this.pnlSaleDetail.Controls.Clear();
                // The shared list is replaced before rebuilding so it holds exactly the loaded
                // lines.
                listUserItemFood = new List<UserItemFood>();
                MILELOR.Utility.Utils.SetText(lblSaleMan,master.oper_id);
                // Lines are built first, then StatisTotal totals them and assigns order numbers to
                // any that lack one.
                SetSaleDetails(resPosSale.Result);
                StatisTotal();
            }
        }

        /// <summary>
        /// 设置点菜头表信息
        /// </summary>
        /// <param name="posSale"></param>
        private void SetSaleDetails(MILELOR.Food.Model.PosSaleParam posSale)
        {
            // Rebuilds one UserItemFood per saved detail row, followed by one per set-meal
            // component row, each with the tastes stored for it.
            string primary_guid = string.Empty;
            List<pos_detail> listPos_Det = posSale.details;
            // Rows are added in descending sheet_sort; with DockStyle.Top each added control docks
            // above the ones before it.
            listPos_Det = listPos_Det.OrderByDescending(p => p.sheet_sort).ToList();
            foreach (var infoDeskDetail in listPos_Det)
            {
                // Catalog data is fetched fresh for each row, then overwritten below with the
                // saved quantity, status and sell way.
                bi_itemParam itemInfo = bizItem.GetItemInfo(MILELOR.Utility.Utils.ToIntEx(infoDeskDetail.item_id), "");
                itemInfo.item_qty = MILELOR.Utility.Utils.ToDecimal(infoDeskDetail.sub_qty);
                itemInfo.sale_status = infoDeskDetail.sale_status;
                itemInfo.sell_way = infoDeskDetail.sell_way;

                // A primary set-meal row gets a new GUID that its component rows below share as
                // PrimaryId, which is how later code finds the group.
                if (itemInfo.itemcs_flag == "1" && itemInfo.isPrimary)
                {
                    primary_guid = Utils.ToStringEx(Guid.NewGuid());
                }
                // Return and give quantities pass through ToString("0.00") so they come back
                // rounded to two decimals, for example 1.005 becomes 1.01 under the default
                // rounding. isClick false keeps the scale dialog from opening while loading.
                AddSaleItem(itemInfo, Utils.ToDecimal(infoDeskDetail.real_prc), infoDeskDetail.unit_type, sellWay, Utils.ToDecimal(infoDeskDetail.ret_qty.ToString("0.00")), Utils.ToDecimal(infoDeskDetail.give_qty.ToString("0.00")), false, primary_guid, infoDeskDetail.isNew,infoDeskDetail.sheet_sort, GetSaleTastes(posSale.posTastes, infoDeskDetail.sheet_sort, Utils.ToIntEx(infoDeskDetail.item_id)));
                // Called for every row, so the action-button captions end up matching the last row
                // loaded.
                this.SetSaleStatus(itemInfo.sale_status);
                if (infoDeskDetail.posDetails != null)
                {
                    foreach (pos_detailcs infoDetailCs in infoDeskDetail.posDetails)
                    {
                        itemInfo = bizItem.GetItemInfo(Utils.ToIntEx(infoDetailCs.child_id), "");
                        // Child rows take the parent row's price, unit, return and give
                        // quantities, and sheet_sort. Their tastes are those saved under the
                        // child's own child_sort and child_id.
                        AddSaleItem(itemInfo, Utils.ToDecimal(infoDeskDetail.real_prc), infoDeskDetail.unit_type, sellWay, Utils.ToDecimal(infoDeskDetail.ret_qty.ToString("0.00")), Utils.ToDecimal(infoDeskDetail.give_qty.ToString("0.00")), false, primary_guid, false, infoDeskDetail.sheet_sort, GetSaleTastes(posSale.posTastes, infoDetailCs.child_sort, infoDetailCs.child_id));
                    }
                }
                // Cleared so the next top-level row does not join this group.
                primary_guid = string.Empty;
            }
        }

        /// <summary>
        /// 获得点菜口味信息
        /// </summary>
        /// <param name="tastes"></param>
        /// <param name="sheet_sort"></param>
        /// <param name="item_id"></param>
        /// <returns></returns>
        private List<bi_tasteParam> GetSaleTastes(List<pos_detailtaste> tastes, int sheet_sort, int item_id)
        {
            // Converts the saved taste rows that belong to one line into the bi_tasteParam list a
            // UserItemFood holds.
            List<bi_tasteParam> lisiTaste = new List<bi_tasteParam>();
            // A null source gives null rather than an empty list; StatisTotal and GetSaleDetail
            // both check for null before reading tastes.
            if (tastes == null) return null;
            // Tastes are tied to a line by sheet_sort and item_id together. A component's
            // tastes use its child_sort as the sort.
            IEnumerable<pos_detailtaste> saleTastes = tastes.Where(p => p.sheet_sort == sheet_sort && p.item_id == item_id);
            foreach (var saleTaste in saleTastes)
            {
                bi_tasteParam Taste = new bi_tasteParam();
                Taste.add_range = saleTaste.add_range;
                Taste.taste_no = saleTaste.taste_no;
                // The saved text field teste_txt becomes the taste_name shown on the line.
                Taste.taste_name = saleTaste.teste_txt;
                lisiTaste.Add(Taste);
            }
            return lisiTaste;
        }
        /// <summary>
        /// A new top-level category resets the class paging to the first page and remembers the
        /// chosen code from the button's Tag.
        /// </summary>
        private void BtnBigCls_Click(object sender, EventArgs e)
        {
            clsPageIndex = 1;
            bigClsNo = Utils.ToStringEx(((BtnState)sender).Tag);
        }
        /// <summary>
        /// Choosing a class resets item paging to the first page.
        /// </summary>
        private void BtnCls_Click(object sender, EventArgs e)
        {
            itemPageIndex = 1;
            string clsNo = Utils.ToStringEx(((BtnState)sender).Tag);
        }
        /// <summary>
        /// 菜品页码
        /// </summary>
        /// <param name="ipageSize"></param>
        private void bizItem_ItemPage(int ipageSize)
        {
        }

        /// <summary>
        /// Adds a fresh line for the clicked item button at the button's price and the item's
        /// default unit, then refreshes totals.
        /// </summary>
        private void bizItem_ItemClick(object sender, EventArgs e)
        {
            MILELOR.Food.Model.bi_itemParam item = ((UserItem)sender).itemInfo;
            // isNew true marks the line as unsaved for CheckSave; sheetSort -1 leaves numbering to
            // OderbySort inside StatisTotal.
            AddSaleItem(item, ((UserItem)sender).sale_prc, item.unit_type, sellWay, 0, 0, true, string.Empty, true, -1);
            StatisTotal();
        }

        /// <summary>
        /// 增加点菜信息
        /// </summary>
        /// <param name="item"></param>
        /// <param name="sale_prc"></param>
        /// <param name="unitType"></param>
        private bool AddSaleItem(MILELOR.Food.Model.bi_itemParam item, decimal sale_prc, string unitType, SellWay selltype, decimal retqty, decimal giveqty, bool isClick, string sPrimaryId, bool isNew, int sheetSort, List<bi_tasteParam> tastes = null)
        {
            // Returns false only when a price check or a scale or price dialog stops the add; an
            // exception is logged and the method still returns true.
            try
            {
                UserItemFood userItem = null;
                // When set to "1", weighed items that do not go through the scale dialog are
                // charged at double the normal amount, see the branch further down.
                string eleIsDouPrice = BizSystem.GetValue("eleIsDouPrice", false);
                string scaleName = MILELOR.Food.Model.PosConfig.PosInstance.SelScaleShow.scalgeName;
                // An empty scale name is replaced with a marker that the scale check below
                // compares against, so a missing setting means no scale.
                if (string.IsNullOrEmpty(scaleName)) scaleName = "无电子秤_none";
                MILELOR.Food.Model.SalePriceRet salePrice = new MILELOR.Food.Model.SalePriceRet();
                decimal dSalAmt = 0;

                // "2" rounds each line amount with GetPosdecimal here; "3" is handled in
                // StatisTotal, where the whole total is rounded instead.
                string strIsRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                string moneyround = BizSystem.GetValue("moneyround", false);//多方式收银找零

                // Every call builds a new control, so picking the same item twice gives two
                // separate lines rather than a larger quantity.
                userItem = new UserItemFood(UserItemFood.Style.Default, item);
                userItem.PrimaryId = sPrimaryId;
                userItem.sell_way = item.sell_way;
                //增加退数量和赠送数量
                userItem.ret_totalqty = retqty;
                userItem.give_qty = giveqty;
                // The catalog price is kept as org_prc even when the line is later priced
                // differently.
                userItem.org_prc = Utils.ToDecimal(item.sale_prc);
                userItem.item_qty = item.item_qty;
                // Only standalone items and the primary row of a set meal are priced here;
                // component rows skip this and get their amount in the final else branch.
                if ((item.isPrimary && item.itemcs_flag == "1") || item.itemcs_flag == "0")
                {
                    if (SellWay.AsGive != selltype)
                    {
                        // BizPrice resolves the selling price from the given price, unit and
                        // member type; the amount is price times quantity, for example 12.50 × 2 =
                        // 25.00.
                        salePrice = BizPrice.GetSalePrice(item, sale_prc, "", unitType, vipType, item.is_integral, "", -1);
                        dSalAmt = salePrice.Price.Value * item.item_qty;

                        if (strIsRudPriceAmt == "2")
                        {
                            dSalAmt = BizPrice.GetPosdecimal(dSalAmt);
                        }
                        // Compares the selling price with the cost price; a false bResult blocks
                        // ordinary items, and a message with a true bResult only asks for
                        // confirmation. Other item flags skip both checks.
                        MILELOR.Food.Model.BizResult resultSale = MILELOR.Food.POS.BLL.BizPrice.SalePriceLessInPrice(item.item_id, item.in_prc.Value, unitType, salePrice, dSalAmt);
                        if (!resultSale.bResult && item.item_flag == "00") //普通菜品不允许低于进价销售  套菜暂时不走这块
                        {
                            MessageBoxEx.Show(resultSale.errMsg);
                            return false;
                        }
                        else if (!string.IsNullOrEmpty(resultSale.errMsg) && item.item_flag == "00")
                        {
                            DialogResult dret = MessageBoxEx.ShowQuestion(resultSale.errMsg);
                            if (dret == System.Windows.Forms.DialogResult.Cancel) return false;
                        }
                    }
                    else
                    {
                        // Give-away mode skips the price lookup and the cost check and uses the
                        // catalog price as it is.
                        salePrice.Price = item.sale_prc;
                        dSalAmt = salePrice.Price.Value * item.item_qty;
                    }

                    userItem.sale_prc = salePrice.Price.Value;

                    userItem.SpecSheet = salePrice.SaleSheet_no;
                    userItem.SpecType = salePrice.SaleType;
                    userItem.is_integral = salePrice.Is_integral;
                    // Unit type "B" shows the large unit, anything else the base unit.
                    if (unitType == "B")
                        userItem.unit = item.maxunit_no;
                    else userItem.unit = item.unit_no;
                }

                if (sellWay == SellWay.AsCancel)
                {
                    // Math.Abs makes cancel-mode lines negative whatever sign the quantity had, so
                    // 2 and -2 both become -2.
                    userItem.item_qty = -Math.Abs(item.item_qty);
                }

                // The scale dialog opens only when the operator clicks a weighed item and a scale
                // is configured; its weight and amount replace the line's, and cancelling adds
                // nothing.
                if (isClick && item.item_flag == "01" && scaleName != "无电子秤_none")
                {
                    FrmScaleItem frm = new FrmScaleItem(item, salePrice.Price.Value);
                    DialogResult mRet = frm.ShowDialog();
                    if (mRet == DialogResult.OK)
                    {
                        userItem.sale_amt = frm.deAmt;
                        userItem.item_qty = frm.deckg;
                    }
                    else return false;
                }
                else
                    if (item.item_flag == "01" && eleIsDouPrice == "1")
                {
                    // Without the scale dialog a weighed item is doubled when eleIsDouPrice is
                    // "1", for example 10.00 × 1.5 × 2 = 30.00.
                    userItem.sale_amt = salePrice.Price.Value * item.item_qty * 2;
                }
                else if (item.item_flag == "03" && ((item.isPrimary && item.itemcs_flag == "1") || item.itemcs_flag == "0"))
                {
                    // Items flagged "03" at the top level always prompt for a price; only a Yes
                    // result adds the line.
                    FrmItemEdit frmY = new FrmItemEdit(OperType.inPrice, item, unitType);
                    // Places the dialog's left edge at the middle of the item panel and centres it
                    // vertically on that panel; Manual start position is needed for Location to be
                    // used.
                    frmY.Location = new System.Drawing.Point(pnlItemLst.Location.X + (pnlItemLst.Width / 2), this.pnlItemLst.Location.Y + (pnlItemLst.Height / 2) - frmY.Height / 2);
                    frmY.StartPosition = FormStartPosition.Manual;
                    if (frmY.ShowDialog() == DialogResult.Yes)
                    {
                        decimal saleprice = frmY.Result;
                        // The entered price replaces the looked-up one through
                        // BizPrice.ChangePrice.
                        BizPrice.ChangePrice(userItem, saleprice, true);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Standalone and primary rows take the amount worked out above. A component
                    // whose add_pri is "1" charges its own catalog price once, not times the
                    // quantity; other components cost nothing.
                    if ((item.isPrimary && item.itemcs_flag == "1") || item.itemcs_flag == "0")
                        userItem.sale_amt = dSalAmt;
                    else
                        if (item.add_pri == "1")
                        {
                            userItem.sale_prc = item.sale_prc.Value;
                            userItem.sale_amt = item.sale_prc.Value;
                        }
                        else
                            userItem.sale_amt = 0;
                }

                userItem.unit_type = unitType;
                userItem.BackColor = userItem.ButtonLostColor = Color.FromArgb(255, 255, 255);
                userItem.ButtonGotColor = Color.FromArgb(210, 223, 242);
                // Height 60 is the step SelectLastCtrl uses when deciding which lines still fit in
                // the panel.
                userItem.Width = pnlSaleDetail.Width;
                userItem.Height = 60;
                userItem.Dock = DockStyle.Top;
                userItem.BorderType = DockStyle.Bottom;
                // A blank status defaults to "1"; this writes into the item object that was passed
                // in.
                if (string.IsNullOrWhiteSpace(item.sale_status)) item.sale_status = "1";
                userItem.saleStatus = item.sale_status;
                userItem.isNew = isNew;
                userItem.tasteInfos = tastes;
                // -1 from item clicks means not yet numbered; OderbySort replaces it with the next
                // free number.
                userItem.Order = sheetSort;
                // Selecting a line updates the action-button captions to fit its status.
                userItem.Click += new EventHandler(saleDetail_Click);

                // The list and the panel must stay in step: FrmPay is given the list, btnPay
                // re-adds controls from it, and deletions remove from both.
                listUserItemFood.Add(userItem);

                // During loading this runs on the worker thread, so adding to the panel is
                // marshalled when required.
                if (this.pnlSaleDetail.InvokeRequired)
                    this.pnlSaleDetail.Invoke(new ThreadStart(() => { this.pnlSaleDetail.Controls.Add(userItem); }));
                else
                    this.pnlSaleDetail.Controls.Add(userItem);
                // Every added line is logged as a scan with its barcode, including lines rebuilt
                // while loading a sheet.
                BizLog.AddOperLog(new pos_log() { item_id = item.item_id, sheet_no = this.sheetNo, oper_txt = "扫描商品" + item.item_barcode, oper_type = Utils.ToStringEx((int)LogType.ScanItem) });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSale), ex);
            }
            return true;
        }

        /// <summary>
        /// Gives each line whose Order is still negative a number one above the current maximum, so
        /// new lines follow the saved ones.
        /// </summary>
        private void OderbySort()
        {
            for (int i = 0; i < pnlSaleDetail.Controls.Count; i++)
            {
                if (pnlSaleDetail.Controls[i] is UserItemFood)
                {
                    // GetOrderMax reads the list and this line's Order is set before the next
                    // call, so numbers rise one at a time: with a maximum of 3, two new lines
                    // become 4 and 5.
                    if (((UserItemFood)pnlSaleDetail.Controls[i]).Order < 0)
                    {
                        ((UserItemFood)pnlSaleDetail.Controls[i]).Order = GetOrderMax() + 1;
                    }
                }
                //主辅料菜新增的辅料菜显示与主菜一起
                if (((UserItemFood)pnlSaleDetail.Controls[i]).itemInfo.itemcs_flag == "0" || (((UserItemFood)pnlSaleDetail.Controls[i]).itemInfo.itemcs_flag == "1" && ((UserItemFood)pnlSaleDetail.Controls[i]).itemInfo.isPrimary))
                    if (((UserItemFood)pnlSaleDetail.Controls[i]).Order < 0)
                    {
                        ((UserItemFood)pnlSaleDetail.Controls[i]).Order = GetOrderMax() + 1;
                    }
            }
        }
        /// <summary>
        /// 从列表中知道最大的点菜排序
        /// </summary>
        /// <returns></returns>
        private int GetOrderMax()
        {
            // Takes the highest Order in listUserItemFood; a negative maximum is treated as 0, so
            // on a sheet of only unnumbered lines the first gets 1.
            int iRet = 0;
            iRet = listUserItemFood.Max(p => p.Order);
            if (iRet < 0) iRet = 0;
            return iRet;
        }

        /// <summary>
        /// 选择菜品上下选择
        /// </summary>
        /// <param name="type"></param>
        private void SelectItemUp(string type)
        {
            // Moves the highlighted line up or down in the sale list through BizItem; only "up"
            // goes up, any other value goes down.
            if (type == "up")
            {
                bizItem.SelectItemUp(this.pnlSaleDetail);
            }
            else
            {
                bizItem.SelectItemNext(this.pnlSaleDetail);
            }
        }

        /// <summary>
        /// 统计总金额
        /// </summary>
        private void StatisTotal()
        {
            // Totals are rebuilt from the panel on every call rather than adjusted, so any change
            // to a line is picked up by calling this again.
            dPaidTotal = 0;
            dQnty = 0;
            try
            {
                foreach (Control ct in pnlSaleDetail.Controls)
                {
                    if (ct is UserItemFood)
                    {
                        UserItemFood u_Item = (UserItemFood)ct;
                        // Standalone and primary rows add |quantity × price| and count towards the
                        // quantity; components add only when add_pri is "1" and never add to the
                        // quantity.
                        if (u_Item.itemInfo.itemcs_flag == "0" || (u_Item.itemInfo.itemcs_flag == "1" && u_Item.itemInfo.isPrimary))
                        {
                            dPaidTotal += Math.Abs(u_Item.item_qty * u_Item.sale_prc);
                            dQnty += u_Item.item_qty;
                        }
                        else if (u_Item.itemInfo.itemcs_flag == "1" && u_Item.itemInfo.add_pri == "1")
                        {
                            dPaidTotal += Math.Abs(u_Item.item_qty * u_Item.sale_prc);
                        }
                        // Taste surcharges marked qty_dou "1" scale with quantity, others are
                        // flat: 2 × 18.00 = 36.00 plus a 3.00 taste gives 42.00 when scaled or
                        // 39.00 when flat.
                        if (u_Item.tasteInfos != null && u_Item.tasteInfos.Count > 0)
                        {
                            foreach (var u_Taste in u_Item.tasteInfos)
                            {
                                if (u_Taste.qty_dou == "1")
                                    dPaidTotal += Math.Abs(u_Item.item_qty * u_Taste.add_range.Value);
                                else
                                    dPaidTotal += Math.Abs(u_Taste.add_range.Value);
                            }
                        }
                    }
                }
                string strIsRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                // "3" rounds the whole total with GetPosdecimal, unlike "2", which rounds each
                // line in AddSaleItem.
                if (strIsRudPriceAmt == "3")
                {
                    dPaidTotal = BizPrice.GetPosdecimal(dPaidTotal);
                }


                dPayAmt = dPaidTotal;
                // Math.Abs above made every term positive, so cancel mode turns the displayed
                // amount negative here.
                if (sellWay == SellWay.AsCancel)
                {
                    dPayAmt = -dPaidTotal;
                    dPaidTotal = -dPaidTotal;
                    if (dPaidTotal > 0)
                        dPaidTotal = 0;
                }
                else
                {
                    if (dPaidTotal < 0)
                        dPaidTotal = 0;
                }
                // These writes can run on the Loading thread through InitSaleDetail, relying on
                // the cross-thread check turned off in the constructor.
                lblQty.Text = dQnty.ToString("0.00");
                lblPayAmt.Text = dPayAmt.ToString("0.00");
                // Numbering runs on every total refresh, so new lines already have a sheet_sort
                // when GetSaleDetail reads them.
                OderbySort();
                SelectLastCtrl();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSale), ex);
            }
        }

        /// <summary>
        /// Hides lines that would overflow the panel and checks the control at index 0.
        /// </summary>
        private void SelectLastCtrl()
        {
            //选中最后一个libl
            int allHeght = 0;
            int count = this.pnlSaleDetail.Controls.Count;
            for (int i = 0; i < count; i++)
            {
                // Heights add up in Controls index order; with 60-pixel lines in a 354-pixel
                // panel, five lines reach 300 and the sixth reaches 360, so it and every later one
                // are hidden.
                allHeght += this.pnlSaleDetail.Controls[i].Height;
                if (allHeght > pnlSaleDetail.Height)
                    this.pnlSaleDetail.Controls[i].Visible = false;
            }
            // Controls[0] is the first control added, which is checked so that later button
            // actions have a target.
            if (count > 0)
                ((UserItemFood)this.pnlSaleDetail.Controls[0]).Checked = true;
        }

        /// <summary>
        /// 重置点菜
        /// </summary>
        private void ResetSale()
        {
            //重置界面
            lblOrderMan.Text = string.Empty;
            // Clears the header labels, the shared line list and the panel, then starts fetching a
            // new sheet number.
            lblSaleMan.Text = string.Empty;
            lblDeskNo.Text = string.Empty;
            lblJh.Text = string.Empty;
            lblSheetNo.Text = string.Empty;

            //重置列表信息
            listUserItemFood = new List<UserItemFood>();
            pnlSaleDetail.Controls.Clear();
            // Runs in the background, so sheetNo can still be empty when the constructor returns.
            GetSaleSheetNo();
        }

        /// <summary>
        /// 取得单据号
        /// </summary>
        private void GetSaleSheetNo()
        {
            // Asks the server for the next sheet number on a pool thread and shows it; a failure
            // is only logged, and GetSaleMaster tries again at save time.
            new Task(() => {
                try
                {
                    pos_sheetnoResult resultSheetNo = BizCommon.GetSheetNo();
                    sheetNo = resultSheetNo.sheetNo;
                    Utils.SetText(lblSheetNo, sheetNo);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(MethodBase.GetCurrentMethod().DeclaringType, ex);
                }
            }).Start();
        }

        /// <summary>
        /// Saves the order; on success the form closes.
        /// </summary>
        private void btnSale_Click(object sender, EventArgs e)
        {
            SaveOrder();
        }

        /// <summary>
        /// 落单
        /// </summary>
        private void SaveOrder()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // posSale is rebuilt from the screen on every save, so whatever was loaded into it
                // is replaced.
                posSale = new PosSaleParam();
                posSale.master = GetSaleMaster();
                List<pos_detailtaste> tastes = null;
                // GetSaleDetail fills the taste list through ref while it walks the lines, so both
                // come from one pass.
                posSale.details = GetSaleDetail(ref tastes);
                posSale.posTastes = tastes;
                // Tells the save whether this is a new sheet or an update of the loaded one.
                posSale.isNew = this.isNewOrder;
                BizSale bizSale = new BizSale();
                BizResult resultPos = new BizResult();
                resultPos = bizSale.Save(posSale);
                if (resultPos.bResult)
                {
                    // Same unlock as btnCancel_Click; the form closes with Cancel even though the
                    // save succeeded.
                    bizDesk.DeskLock(new MILELOR.Food.Model.bi_deskroom_statusParam() { softid = SysParam.softId, branch_jg = SysParam.BranchNo, dr_no = this.deskInfo.dr_no, dr_lock = "0" });
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    
                }
                else
                {
                    MessageBoxEx.Show("落单失败，失败原因：" + resultPos.errMsg);
                }

            }
            catch(Exception ex)
            {
                Log.WriteLog(typeof(FrmSale), ex);
                // Exceptions, including a missing sheet number thrown from GetSaleMaster, are
                // shown to the operator as well as logged.
                MessageBoxEx.Show("落单失败，失败原因：" + ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
           
        }

        private void CloseFrm()
        {
            if (this != null)
            {
                // Closing is marshalled onto the form's own thread when called from elsewhere.
                if (this.InvokeRequired)
                    this.Invoke(new ThreadStart(() => { this.Close(); }));
                else
                    this.Close();
            }
        }

        /// <summary>
        /// Closes the wait dialog on its own thread, which ends the ShowDialog call in
        /// FrmSale_Load.
        /// </summary>
        private void CloseWait()
        {
            
            if (frm != null)
            {
                
                if (frm.InvokeRequired)
                    frm.Invoke(new ThreadStart(() => { frm.Close();  }));
                else
                    frm.Close();
            }
        }
        /// <summary>
        /// 获取主表
        /// </summary>
        /// <returns></returns>
        private pos_master GetSaleMaster()
        {
            // A new order gets a freshly filled master with zero amounts; an existing order
            // returns the master loaded in InitSaleDetail untouched.
            if (isNewOrder)
            {
                master = new pos_master();
                master.appr_flag = "0";
                master.branch_jg = SysParam.BranchNo;
                master.cust_addr = string.Empty;
                master.cust_name = string.Empty;
                master.cust_tel = string.Empty;
                master.deal_no = SysParam.DealNo;//班次
                master.dr_no = deskNo;
                master.free_amt = 0;
                master.jh_no = SysParam.Jh;
                master.ml_amt = 0;
                master.oper_date = DateTime.Now;
                master.oper_id = SysParam.operId;
                master.order_amt = 0;
                master.order_no = string.Empty;
                master.org_amt = 0;
                master.pay_amt = 0;
                master.pay_status = "00";
                master.real_amt = 0;
                master.ret_flag = string.Empty;
                master.sale_type = "00";
                master.sect_no = "01";//分区
                master.service_amt = 0;// 服务费 
                // oper_txt holds the current date string from DateTimeEx.
                master.oper_txt = DateTimeEx.GetNowDate;
                master.service_man = string.Empty;
                // A sheetNo still empty at save time, because GetSaleSheetNo failed or has not
                // finished, is fetched here first.
                if (string.IsNullOrWhiteSpace(sheetNo))
                {
                    pos_sheetnoResult resultSheetNo = BizCommon.GetSheetNo();
                    // Still none: SaveOrder's catch shows the reason and nothing is saved.
                    if (string.IsNullOrWhiteSpace(resultSheetNo.sheetNo))
                        throw new Exception(resultSheetNo.errMsg);
                    sheetNo = resultSheetNo.sheetNo;
                    Utils.SetText(lblSheetNo, sheetNo);
                }
                master.sheet_no = sheetNo;
                master.sheet_type = "11";
                master.softid = SysParam.softId;
                master.vip_no = string.Empty;
                master.zk_man = string.Empty;
            }
            return master;
        }
        /// <summary>
        /// 获取明细
        /// </summary>
        /// <returns></returns>
        private List<pos_detail> GetSaleDetail(ref List<pos_detailtaste> tastes)
        {
            // Pack size used for the base unit; the large unit uses the item's unit_factor
            // instead.
            int cgy = 1;
            List<pos_detail> details = new List<pos_detail>();
            tastes = new List<MILELOR.Food.Model.pos_detailtaste>();
            pos_detail saledetail = new pos_detail();
            bi_itemParam item = null;
            foreach (Control uc in pnlSaleDetail.Controls)
            {
                if (uc is UserItemFood)
                {
                    item = new bi_itemParam();
                    item = ((UserItemFood)uc).itemInfo;
                    saledetail = new pos_detail();
                    //套菜主菜直接显示，如果有明细，将明细作为主菜的子表记录
                    if (((item.itemcs_flag == "1" && item.isPrimary)) || (item.itemcs_flag == "0" && string.IsNullOrWhiteSpace(((UserItemFood)uc).PrimaryId)))
                    {
                        saledetail.ret_qty = ((UserItemFood)uc).ret_totalqty;
                        saledetail.give_qty = ((UserItemFood)uc).give_qty;
                        // The originally ordered quantity is rebuilt from what remains plus what
                        // was returned or given: 3 + 1 + 1 = 5.
                        saledetail.orgsale_qty = ((UserItemFood)uc).item_qty + saledetail.ret_qty + saledetail.give_qty;
                        saledetail.sub_qty = ((UserItemFood)uc).item_qty;
                        saledetail.real_amt = ((UserItemFood)uc).sale_amt;
                        saledetail.input_bar = item.item_barcode;
                        saledetail.item_id = item.item_id;
                        saledetail.ml_amt = 0;
                        saledetail.is_print = item.print_flag;
                        if (((UserItemFood)uc).unit_type == "A")
                        {
                            saledetail.org_prc = item.sale_prc;
                        }
                        else
                        {
                            // For the large unit the original price is big_saleprc, or the base
                            // price times unit_factor when that is zero or less: 8.00 × 6 = 48.00.
                            saledetail.org_prc = item.big_saleprc <= 0 ? (item.sale_prc * item.unit_factor) : item.big_saleprc;
                        }
                        saledetail.org_amt = ((UserItemFood)uc).item_qty * saledetail.org_prc;

                        saledetail.real_prc = ((UserItemFood)uc).sale_prc;

                        saledetail.sell_way = ((UserItemFood)uc).sell_way;
                        saledetail.sheet_no = this.sheetNo;
                        saledetail.sheet_sort = MILELOR.Utility.Utils.ToIntEx(((UserItemFood)uc).Order);
                        saledetail.softid = SysParam.softId;
                        saledetail.spec_type = ((UserItemFood)uc).SpecType;
                        saledetail.spec_sheet = ((UserItemFood)uc).SpecSheet;
                        saledetail.is_itemcs = "0";//套菜明细标志位0；
                        saledetail.is_print = item.print_flag;
                        //一个单品的大小份标志
                        saledetail.item_size = item.item_size;
                        saledetail.cook_man = string.Empty;
                        saledetail.cookprn_flag = "0";
                        saledetail.cost_amt = 0;
                        saledetail.cost_prc = 0;
                        saledetail.isNew = ((UserItemFood)uc).isNew;
                        saledetail.dr_no = deskNo;
                        saledetail.oper_date = DateTime.Now;
                        saledetail.sale_man = ((UserItemFood)uc).sale_man;
                        //催单，kds使用
                        saledetail.hasten_nums = 0;
                        saledetail.hasten_time = null;
                        // Any line still in status "1" is saved as "2"; lines in status "2" are
                        // then refused by delete, + and - and switch the delete button to return.
                        if (((UserItemFood)uc).saleStatus == "1")
                            saledetail.sale_status = "2";
                        else
                            saledetail.sale_status = ((UserItemFood)uc).saleStatus;

                        // unit_pack comes out as 1 for unit "A" and unit_factor for "B"; unit_no
                        // ends up as the control's own unit after the next lines.
                        if (((UserItemFood)uc).unit_type == "A")
                        {
                            saledetail.unit_no = item.unit_no;
                            saledetail.unit_pack = cgy;
                        }
                        else if (((UserItemFood)uc).unit_type == "B")
                        {
                            saledetail.unit_no = item.maxunit_no;
                            saledetail.unit_pack = item.unit_factor;
                        }
                        saledetail.unit_type = ((UserItemFood)uc).unit_type;
                        saledetail.unit_no = ((UserItemFood)uc).unit;

                        //口味
                        if (((UserItemFood)uc).tasteInfos != null && ((UserItemFood)uc).tasteInfos.Count > 0)
                        {
                            foreach (bi_tasteParam taste in ((UserItemFood)uc).tasteInfos)
                            {
                                tastes.Add(new pos_detailtaste
                                {
                                    add_range = taste.add_range,
                                    item_id = item.item_id,
                                    sheet_no = sheetNo,
                                    sheet_sort = MILELOR.Utility.Utils.ToIntEx(((UserItemFood)uc).Order),
                                    softid = SysParam.softId,
                                    taste_no = taste.taste_no,
                                    teste_txt = taste.taste_name
                                });
                            }
                        }

                        // A primary line scans the whole panel again for non-primary lines with
                        // the same PrimaryId and stores them as its component rows.
                        if (((UserItemFood)uc).itemInfo.isPrimary)
                        {
                            string puid = ((UserItemFood)uc).PrimaryId;
                            saledetail.posDetails = new List<pos_detailcs>();
                            //加载isPrimary的菜辅料
                            foreach (Control ctr in pnlSaleDetail.Controls)
                            {
                                if (ctr is UserItemFood)
                                {
                                    if (!((UserItemFood)ctr).itemInfo.isPrimary)
                                        if (((UserItemFood)ctr).PrimaryId == puid)
                                        {
                                            item = ((UserItemFood)ctr).itemInfo;
                                            pos_detailcs posDetailCs = new pos_detailcs();
                                            posDetailCs.child_id = item.item_id;
                                            posDetailCs.cost_prc = 0;
                                            posDetailCs.cs_qty = ((UserItemFood)ctr).item_qty;
                                            posDetailCs.sheet_no = this.sheetNo;
                                            // Component rows carry the primary line's Order, which
                                            // SetSaleDetails uses to attach them on reload.
                                            posDetailCs.sheet_sort = ((UserItemFood)uc).Order;
                                            posDetailCs.softid = SysParam.softId;
                                            if (((UserItemFood)ctr).itemInfo.add_pri == "1")
                                            {
                                                posDetailCs.add_range = ((UserItemFood)ctr).itemInfo.sale_prc;
                                            }
                                            //口味
                                            if (((UserItemFood)ctr).tasteInfos != null && ((UserItemFood)ctr).tasteInfos.Count > 0)
                                            {
                                                foreach (bi_tasteParam taste in ((UserItemFood)ctr).tasteInfos)
                                                {
                                                    tastes.Add(new pos_detailtaste
                                                    {
                                                        add_range = taste.add_range * saledetail.sub_qty,
                                                        item_id = item.item_id,
                                                        sheet_no = sheetNo,
                                                        sheet_sort = MILELOR.Utility.Utils.ToIntEx(((UserItemFood)uc).Order),
                                                        softid = SysParam.softId,
                                                        taste_no = taste.taste_no
                                                    });
                                                }
                                            }
                                            // Insert(0) stores components, and below the detail
                                            // rows, in reverse panel order.
                                            saledetail.posDetails.Insert(0, posDetailCs);
                                        }
                                }
                            }
                        }
                        details.Insert(0, saledetail);
                    }
                }
            }
            return details;
        }

        /// <summary>
        /// Maps the form's mode to a sell-way code: a zero price in normal mode gives "C", cancel
        /// mode gives "B", anything else "A"; these match the codes set by btnGive_Click and
        /// frm_saleRetEvent.
        /// </summary>
        private string GetSell_way(decimal salePrice)
        {
            string sell_wayPos = "A";
            switch (sellWay)
            {
                case SellWay.FrmSale: if (salePrice == 0) sell_wayPos = "C"; else sell_wayPos = "A"; break;
                case SellWay.AsCancel: sell_wayPos = "B"; break;
            }
            return sell_wayPos;
        }

        private List<pos_detailtaste> GetSaleTastes()
        {
            return null;
        }
        /// <summary>
        /// Opens the extra-functions dialog modally.
        /// </summary>
        private void btnMore_Click(object sender, EventArgs e)
        {
            FrmDeskMore frmDeskMore = new FrmDeskMore();
            frmDeskMore.ShowDialog();
        }

        /// <summary>
        /// Acts as delete for unsaved lines and as return for saved ones, depending on the caption
        /// SetSaleStatus last set.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (btnDel.ButtonText == "删除")
            {
                try
                {
                    // Only the first checked line is handled.
                    foreach (Control uc in pnlSaleDetail.Controls)
                    {
                        if (uc is UserItemFood)
                        {
                            if (((UserItemFood)uc).Checked)
                            {
                                // Saved lines cannot be deleted; they must go through the return
                                // flow.
                                if (((UserItemFood)uc).saleStatus == "2")
                                {
                                    MessageBoxEx.Show(this, "落单菜品不允许删除！");
                                    return;
                                }
                                string primaryID = ((UserItemFood)uc).PrimaryId;
                                if (!string.IsNullOrWhiteSpace(primaryID))
                                {
                                    // A component cannot be removed on its own because it is tied
                                    // to its primary through PrimaryId.
                                    if(!((UserItemFood)uc).itemInfo.isPrimary)
                                    {
                                        MessageBoxEx.Show(this, "套菜明细不能单独删除！");
                                        primaryID = string.Empty;
                                        return;
                                    }
                                }
                                else
                                {
                                    // Removed from both the panel and the shared list so the two
                                    // stay in step.
                                    this.pnlSaleDetail.Controls.Remove(uc);
                                    listUserItemFood.Remove((UserItemFood)uc);
                                    BizLog.AddOperLog(new pos_log() { oper_type = Utils.ToStringEx((int)LogType.Del), item_id = ((UserItemFood)uc).itemInfo.item_id });
                                }
                                // The loop must stop here: after Controls.Remove, continuing the
                                // foreach over the same collection would throw.
                                break;
                            }
                        }
                    }
                    // Totals and numbering are refreshed after the removal.
                    StatisTotal();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(MethodBase.GetCurrentMethod().DeclaringType, ex);
                }
            }
            else btnRet_Click(sender, e);
        }

        /// <summary>
        /// Removes every line from the list and the panel, saved or not, and refreshes totals,
        /// which become zero.
        /// </summary>
        private void btnDelAll_Click(object sender, EventArgs e)
        {
            try
            {
                listUserItemFood.Clear();
                this.pnlSaleDetail.Controls.Clear();
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(MethodBase.GetCurrentMethod().DeclaringType, ex);
            }
        }

        /// <summary>
        /// Refuses to change a saved checked line; otherwise adds one to its quantity through
        /// ChangeQty.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string strAuth = string.Empty;

            try
            {
                foreach (Control uc in pnlSaleDetail.Controls)
                {
                    if (uc is UserItemFood)
                    {
                        if (((UserItemFood)uc).Checked)
                        {
                            if (((UserItemFood)uc).saleStatus == "2")
                            {
                                MessageBoxEx.Show(this, "落单菜品不允许增加数量！");
                                return;
                            }
                        }
                    }
                }
                ChangeQty("+",0);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSale), ex);
            }
        }

        /// <summary>
        /// Needs the "SubQty" permission from AuthOper before anything else; a refusal ends the
        /// handler silently.
        /// </summary>
        private void btnSub_Click(object sender, EventArgs e)
        {
            string strErr = string.Empty;
            string strAuth = string.Empty;
            bool isAuth = AuthOper.Authorized("SubQty", ref strAuth);
            if (!isAuth)
            {
                return;
            }
            try
            {
                foreach (Control uc in pnlSaleDetail.Controls)
                {
                    if (uc is UserItemFood)
                    {
                        if (((UserItemFood)uc).Checked)
                        {
                            if (((UserItemFood)uc).saleStatus == "2")
                            {
                                MessageBoxEx.Show(this, "落单菜品不允许减数量！");
                                return;
                            }
                        }
                    }
                }
                // The quantity floor is checked inside ChangeQty, which refuses going below 1.
                ChangeQty("-", 0);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSale), ex);
            }
        }

        /// <summary>
        /// Sets the checked line's quantity to a number typed on the keypad.
        /// </summary>
        private void btnQty_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (Control uc in pnlSaleDetail.Controls)
                {
                    if (uc is UserItemFood)
                    {
                        if (((UserItemFood)uc).Checked)
                        {
                            // Components cannot be changed alone; their quantity follows the
                            // primary in ChangeQty.
                            if (!(((UserItemFood)uc).itemInfo.isPrimary) && !string.IsNullOrWhiteSpace(((UserItemFood)uc).PrimaryId))
                            {
                                MessageBoxEx.Show(this, "套菜明细不能单独修改数量！");
                                return;
                            }
                            this.bi_item = ((UserItemFood)uc).itemInfo;
                        }
                    }
                }
                using (FrmNumKeys frmNumQty = new FrmNumKeys(OperType.Qnty, null,"",0))
                {
                    frmNumQty.TopMost = true;
                    frmNumQty.StartPosition = FormStartPosition.CenterScreen;
                    if (frmNumQty.ShowDialog() == DialogResult.Yes)
                    {
                        // A zero entry leaves the quantity unchanged.
                        if (Utils.ToDecimal(frmNumQty.Result) == 0) return;
                        // "edit" matches no case in ChangeQty's switch, so the typed value is used
                        // as the new quantity as it is.
                        ChangeQty("edit", frmNumQty.Result);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSale), ex);
            }
        }
        /// <summary>
        /// 改变一件商品的数量
        /// </summary>
        /// <param name="operType"></param>
        /// <param name="qnty"></param>
        private void ChangeQty(string operType, decimal qnty = 0)
        {
            string primaryID = string.Empty;
            // A first pass rejects the whole change if any checked line is a component, before
            // anything is modified.
            foreach (Control uc in pnlSaleDetail.Controls)
            {
                if (uc is UserItemFood)
                {
                    if (((UserItemFood)uc).Checked)
                    {
                        if (!(((UserItemFood)uc).itemInfo.isPrimary) && !string.IsNullOrWhiteSpace(((UserItemFood)uc).PrimaryId))
                        {
                            MessageBoxEx.Show(this, "套菜明细不能单独修改数量！");
                            return;
                        }
                    }
                }
            }
            foreach (Control uc in pnlSaleDetail.Controls)
            {
                if (uc is UserItemFood && ((UserItemFood)uc).Checked)
                {
                        primaryID = ((UserItemFood)uc).PrimaryId;
                        switch (operType)
                        {
                            case "+":
                                // In cancel mode quantities are negative, so "+" moves away from
                                // zero by subtracting and "-" moves towards zero by adding.
                                if (sellWay == SellWay.AsCancel)
                                {
                                    qnty = ((UserItemFood)uc).item_qty - 1;
                                }
                                else
                                    qnty = ((UserItemFood)uc).item_qty + 1;
                                break;
                            case "-":
                                if (sellWay == SellWay.AsCancel)
                                {
                                    qnty = ((UserItemFood)uc).item_qty + 1;
                                    // Stops cancel-mode lines from reaching zero: -1 + 1 = 0 is
                                    // refused.
                                    if (qnty == 0)
                                    {
                                        MessageBoxEx.Show(this, "数量已经为-1，不能再减少！");
                                        return;
                                    }
                                }
                                else
                                {
                                    qnty = ((UserItemFood)uc).item_qty - 1;
                                    // Stops normal lines from going below 1: a quantity of 1 minus
                                    // 1 is refused.
                                    if (qnty <= 0)
                                    {
                                        MessageBoxEx.Show(this, "数量小于等于1时不能再减少！");
                                        return;
                                    }
                                }
                                break;
                        }

                        // Every component is checked against the new quantity before any change,
                        // so a refusal leaves the whole group untouched.
                        if(((UserItemFood)uc).itemInfo.isPrimary)
                        {
                            foreach (Control ctr in pnlSaleDetail.Controls)
                            {
                                if (ctr is UserItemFood)
                                {
                                    if ((!((UserItemFood)ctr).itemInfo.isPrimary) && ((UserItemFood)ctr).PrimaryId == primaryID)
                                    {
                                        if (!FrmCommon.CheckQty(((UserItemFood)ctr), qnty, sellWay))
                                            return;
                                    }
                                }
                            }
                        }
                        FrmCommon.ChangQty((UserItemFood)uc, qnty, sellWay);
                        BizLog.AddOperLog(new pos_log() { oper_type = Utils.ToStringEx((int)LogType.EditQty), item_id = ((UserItemFood)uc).itemInfo.item_id });
                        if (((UserItemFood)uc).itemInfo.isPrimary)
                        {
                            foreach (Control ctr in pnlSaleDetail.Controls)
                            {
                                if (ctr is UserItemFood)
                                {
                                    if ((!((UserItemFood)ctr).itemInfo.isPrimary) && ((UserItemFood)ctr).PrimaryId == primaryID)
                                    {
                                        // Each component's quantity is its per-set amount times
                                        // the primary's new quantity: 2 per set × 3 sets = 6.
                                        FrmCommon.ChangQty((UserItemFood)ctr, ((UserItemFood)ctr).itemInfo.item_qty * ((UserItemFood)uc).item_qty, sellWay);
                                        BizLog.AddOperLog(new pos_log() { oper_type = Utils.ToStringEx((int)LogType.EditQty), item_id = ((UserItemFood)ctr).itemInfo.item_id });
                                    }
                                }
                            }
                        }
                }
            }
            StatisTotal();
        }

        /// <summary>
        /// Opens the taste dialog for the checked line, seeded with that line's current tastes; the
        /// choice comes back through trlTaste_ResultTasteInfo.
        /// </summary>
        private void btnTaste_Click(object sender, EventArgs e)
        {
            bool bFlag = false;
            List<MILELOR.Food.Model.bi_tasteParam> listTaste = null;
            try
            {
                foreach (Control uc in pnlSaleDetail.Controls)
                {
                    if (uc is UserItemFood)
                    {
                        if (((UserItemFood)uc).Checked)
                        {
                            // With several lines checked, the last one's tastes seed the dialog.
                            listTaste = ((UserItemFood)uc).tasteInfos;
                            bFlag = true;
                        }
                    }
                }
                if (bFlag)
                {
                    FrmTaste frmTrl = new FrmTaste(listTaste, -1);
                    frmTrl.ResultTasteInfo += new Action<List<bi_tasteParam>, int>(trlTaste_ResultTasteInfo);
                    frmTrl.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSale), ex);
            }
        }
        /// <summary>
        /// 口味和做法选择
        /// </summary>
        /// <param name="list"></param>
        public void trlTaste_ResultTasteInfo(List<MILELOR.Food.Model.bi_tasteParam> list, int item_id)
        {
            
            foreach (Control uc in pnlSaleDetail.Controls)
            {
                if (uc is UserItemFood)
                {
                    if (((UserItemFood)uc).Checked && ((UserItemFood)uc).itemInfo.item_id == item_id)
                    {
                        ((UserItemFood)uc).tasteInfos = list;
                    }
                }
            }
        }

        /// <summary>
        /// Sets a new price for the checked line after the scale, gift, permission, size and cost
        /// checks, then logs it and refreshes totals.
        /// </summary>
        private void btnChangePrc_Click(object sender, EventArgs e)
        {
            decimal price;
            decimal dInPrc = 0;
            foreach (Control uc in pnlSaleDetail.Controls)
            {
                if (uc is UserItemFood)
                {
                    if (((UserItemFood)uc).Checked)
                    {
                        // Weighed items can be repriced only when elenumChangePrice is not "0";
                        // the same test runs again after the keypad closes.
                        if (((UserItemFood)uc).itemInfo.item_flag == "01")
                        {
                            string is_eleNumChangePrice = MILELOR.Food.POS.BLL.BizSystem.GetValue("elenumChangePrice", false);
                            if (is_eleNumChangePrice == "0")
                            {
                                MessageBoxEx.Show("称重产品不允许改价");
                                return;
                            }

                        }
                        // A zero amount is taken to mean the line is a gift, which cannot be
                        // repriced.
                        if (((UserItemFood)uc).sale_amt == 0)
                        {
                            MessageBoxEx.Show(this, "赠送商品不允许改价！");
                            return;
                        }
                        this.bi_item = ((UserItemFood)uc).itemInfo;
                    }
                }
            }

            FrmNumKeys numFrm = new FrmNumKeys(OperType.Price, null, "", 0);
            try
            {
                string strAuth = string.Empty;
                // The permission asked for is keyed by the keypad form's Tag.
                bool isAuth = AuthOper.Authorized(Utils.ToStringEx(numFrm.Tag), ref strAuth);
                if (!isAuth)
                {
                    return;
                }
                // Places the keypad 434 pixels right of btnTaste's position converted to screen
                // coordinates, centred vertically on that point.
                Point p = this.PointToScreen(btnTaste.Location);
                p.X += 434;
                p.Y -= (numFrm.Height / 2);
                numFrm.Location = p;
                numFrm.TopMost = true;
                numFrm.StartPosition = FormStartPosition.Manual;

                if (numFrm.ShowDialog() == DialogResult.Yes)
                {
                    foreach (Control uc in pnlSaleDetail.Controls)
                    {
                        if (uc is UserItemFood)
                        {
                            if (((UserItemFood)uc).Checked)
                            {
                                if (((UserItemFood)uc).itemInfo.item_flag == "01")
                                {
                                    string is_eleNumChangePrice = MILELOR.Food.POS.BLL.BizSystem.GetValue("elenumChangePrice", false);
                                    if (is_eleNumChangePrice == "0")
                                    {
                                        MessageBoxEx.Show("称重产品不允许改价");
                                        return;
                                    }

                                }
                                int item_id = ((UserItemFood)uc).itemInfo.item_id;
                                // The cost price comes from the branch, for the base unit or the
                                // large unit depending on the line's unit type.
                                if (((UserItemFood)uc).unit_type == "A")
                                {
                                    dInPrc = MILELOR.Food.POS.BLL.BizPrice.GetInPriceOfBranch("A", ((UserItemFood)uc).itemInfo.item_id, Utils.ToDecimal(((UserItemFood)uc).itemInfo.in_prc));
                                }
                                else if (((UserItemFood)uc).unit_type == "B")
                                {
                                    dInPrc = MILELOR.Food.POS.BLL.BizPrice.GetInPriceOfBranch("B", ((UserItemFood)uc).itemInfo.item_id, Utils.ToDecimal(((UserItemFood)uc).itemInfo.big_inprc));
                                }
                                // A zero price gives the line away, so it needs the "Give"
                                // permission instead of the cost checks.
                                if (numFrm.Result == 0)
                                {
                                    bool isAuth1 = AuthOper.Authorized("Give", ref strAuth);
                                    if (!isAuth1)
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    //单品改价大于1万提示
                                    if (numFrm.Result > 10000)
                                    {
                                        if (MessageBoxEx.ShowQuestion("修改销售价格大于1万是否继续？") != DialogResult.OK)
                                        {
                                            return;
                                        }
                                    }
                                    if (numFrm.Result < dInPrc)
                                    {
                                        string strLessinPrice = MILELOR.Food.POS.BLL.BizSystem.GetValue("lessinPrice", false);
                                        // Below cost, an empty or "0" lessinPrice setting blocks
                                        // the change, "2" asks first, and any other value allows
                                        // it.
                                        if (string.IsNullOrEmpty(strLessinPrice) || strLessinPrice == "0")
                                        {
                                            MessageBoxEx.Show("不能低于进价");
                                            return;
                                        }
                                        else
                                        {
                                            if (strLessinPrice == "2")
                                            {
                                                DialogResult dret = MessageBoxEx.ShowQuestion("低于进价销售,是否继续?");
                                                if (dret == System.Windows.Forms.DialogResult.Cancel) return;
                                            }
                                        }
                                    }
                                }
                                price = numFrm.Result;
                                // ChangePrice applies the price to the line; SpecType "30" then
                                // records that the price was set by hand.
                                MILELOR.Food.POS.BLL.BizPrice.ChangePrice(((UserItemFood)uc), price, true);
                                
                                ((UserItemFood)uc).SpecType = "30";

                                BizLog.AddOperLog(new pos_log() { oper_type = Utils.ToStringEx((int)LogType.EditPrice), item_id = ((UserItemFood)uc).itemInfo.item_id, sheet_no = this.sheetNo, oper_txt = "改价为：" + ((UserItemFood)uc).sale_prc.ToString() + " ，原价：" + ((UserItemFood)uc).itemInfo.sale_prc });
                                // Only the first checked line is repriced.
                                break;
                            }
                        }
                    }
                    StatisTotal();
                }
            }
            finally
            {
                // Disposed in every path, including the early returns above.
                numFrm?.Dispose();
            }
        }

        /// <summary>
        /// Toggles give-away on each checked line: an unfree line is given in full or in part, and
        /// a given line can be taken back and repriced.
        /// </summary>
        private void btnGive_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (Control uc in pnlSaleDetail.Controls)
                {
                    if (uc is UserItemFood)
                    {
                        if (((UserItemFood)uc).Checked)
                        {
                            if (((UserItemFood)uc).item_qty != 0 && ((UserItemFood)uc).sell_way != "C")
                            {
                                // With more than one unit the keypad asks how many to give:
                                // quantity 3 with 1 given becomes give_qty 1 and item_qty 2, sell
                                // way "C".
                                if (((UserItemFood)uc).item_qty > 1)
                                {
                                    using (FrmNumKeys frm = new FrmNumKeys(OperType.GiveQnty, null,"",((UserItemFood)uc).item_qty))
                                    {
                                        frm.ShowDialog();
                                        if (frm.DialogResult == DialogResult.Yes)
                                        {
                                            ((UserItemFood)uc).sell_way = "C";
                                            ((UserItemFood)uc).give_qty += frm.Result;
                                            ((UserItemFood)uc).item_qty -= frm.Result;
                                            ((UserItemFood)uc).isEdit = true;
                                        }
                                    }
                                }
                                else
                                {
                                    ((UserItemFood)uc).sell_way = "C";
                                    ((UserItemFood)uc).give_qty = 1;
                                    ((UserItemFood)uc).item_qty = 0;
                                    ((UserItemFood)uc).isEdit = true;
                                }
                                pays = new List<pos_pay>();
                                BizLog.AddOperLog(new pos_log() { oper_type = Utils.ToStringEx((int)LogType.Give), sheet_no = this.sheetNo, item_id = ((UserItemFood)uc).itemInfo.item_id, oper_txt = "赠送商品，条码为：" + ((UserItemFood)uc).itemInfo.item_barcode });
                            }
                            else if (((UserItemFood)uc).sell_way == "C")
                            {
                                if (MessageBoxEx.ShowQuestion("是否取消赠送？") == DialogResult.OK)
                                {
                                    bi_itemParam item;
                                    // A single given unit goes straight back; otherwise the keypad
                                    // asks how many, and cancelling stops the handler.
                                    if (((UserItemFood)uc).give_qty == 1)
                                    {
                                        ((UserItemFood)uc).item_qty += ((UserItemFood)uc).give_qty;
                                        ((UserItemFood)uc).give_qty = 0;
                                    }
                                    else
                                    {
                                        using (FrmNumKeys frm = new FrmNumKeys(OperType.GiveQnty, null,"",((UserItemFood)uc).give_qty))
                                        {
                                            frm.ShowDialog();
                                            if (frm.DialogResult == DialogResult.Yes)
                                            {
                                                ((UserItemFood)uc).give_qty -= frm.Result;
                                                ((UserItemFood)uc).item_qty += frm.Result;
                                            }
                                            else return;
                                        }
                                    }
                                    ((UserItemFood)uc).sell_way = "A";
                                    item = ((UserItemFood)uc).itemInfo;
                                    // Taking back a gift reprices the line through BizPrice with
                                    // the line's size and unit, rounding the amount when
                                    // IsMoneyRudPriceAmt is "2"; items flagged "03" go back to the
                                    // catalog price instead.
                                    if (item.item_flag != "03")
                                    {
                                        SalePriceRet salePrice = null;
                                        decimal dSalAmp=0;
                                        decimal dSalAmt = 0;
                                        string strIsRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                                        salePrice = BizPrice.GetSalePrice(item, ((UserItemFood)uc).sale_prc, ((UserItemFood)uc).item_size, item.unit_type, vipType, isIntegral,"",-1);
                                        dSalAmp = ((UserItemFood)uc).item_qty;
                                        dSalAmt = salePrice.Price.Value * dSalAmp;
                                        if (strIsRudPriceAmt == "2")
                                        {
                                            dSalAmt = BizPrice.GetPosdecimal(dSalAmt);
                                        }
                                        item.is_integral = salePrice.Is_integral;
                                        ((UserItemFood)uc).sale_prc = Utils.ToDecimal(salePrice.Price.Value.ToString("0.00"));
                                        ((UserItemFood)uc).sale_amt = Utils.ToDecimal(BizCommon.FormatPrice(dSalAmt));
                                    }
                                    else
                                    {
                                        ((UserItemFood)uc).sale_prc = Utils.ToDecimal(item.sale_prc);
                                        ((UserItemFood)uc).sale_amt = item.item_qty * Utils.ToDecimal(item.sale_prc);
                                    }
                                    BizLog.AddOperLog(new pos_log() { oper_type = Utils.ToStringEx((int)LogType.Give), sheet_no = this.sheetNo, item_id = item.item_id, oper_txt = "取消赠送，条码为：" + item.item_barcode });
                                }
                            }
                        }
                    }
                }
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSale), ex);
            }
        }

        /// <summary>
        /// Opens payment only when every line has been saved, and closes the order screen when
        /// payment returns OK.
        /// </summary>
        private void btnPay_Click(object sender, EventArgs e)
        {
            if (CheckSave())
                MessageBoxEx.Show("有新品，请先落单！");
            else
            {
                FrmPay frm = new FrmPay(deskInfo, posSale,listUserItemFood);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // btnCancel_Click unlocks the table and closes; CheckSave is false here, so no
                    // question is asked.
                    btnCancel_Click(null, null);
                }
                // Each control in listUserItemFood is added to pnlSaleDetail again after the
                // dialog closes, whichever result it returned.
                foreach (UserItemFood userItem in listUserItemFood)
                    this.pnlSaleDetail.Controls.Add(userItem);
            }
        }


        /// <summary>
        /// True as soon as any line is still marked isNew, meaning it has not been saved.
        /// </summary>
        private bool CheckSave()
        {
            foreach (Control ctr in this.pnlSaleDetail.Controls)
            {
                if (ctr is UserItemFood)
                {
                    if (((UserItemFood)ctr).isNew)
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 将控件选中
        /// </summary>
        /// <param name="sender"></param>
        public void saleDetail_Click(object sender, EventArgs e)
        {
            SetSaleStatus(((UserItemFood)sender).saleStatus);
        }

        /// <summary>
        /// Resets the three kitchen buttons to their default captions, then changes the one
        /// matching the status: "3" shows call up, "4" shows send, "5" shows cancel marking. Status
        /// "2" also turns delete into return.
        /// </summary>
        private void SetSaleStatus(string saleStatus)
        {
            this.BtnWaitOn.ButtonText = "等叫";
            this.btnSend.ButtonText = "不出";
            this.btnMarker.ButtonText = "划菜";
            switch (saleStatus)
            {
                case "3":
                    this.BtnWaitOn.ButtonText = "叫起";
                    break;
                case "4":
                    this.btnSend.ButtonText = "出品";
                    break;
                case "5":
                    this.btnMarker.ButtonText = "取消划菜";
                    break;
            }
            if (saleStatus == "2")
                this.btnDel.ButtonText = "退菜";
            else
                this.btnDel.ButtonText = "删除";
        }

        private void btnMarker_Click(object sender, EventArgs e)
        {

            // Marking toggles only between "2" and "5" on the first checked line; lines in other
            // statuses are left unchanged.
            foreach (Control uc in pnlSaleDetail.Controls)
            {
                if (uc is UserItemFood && ((UserItemFood)uc).Checked)
                {
                    if (((UserItemFood)uc).saleStatus == "5")
                    {
                        ((UserItemFood)uc).saleStatus = "2";
                        SetSaleStatus("2");
                        break;
                    }
                    else if (((UserItemFood)uc).saleStatus == "2")
                    {
                        ((UserItemFood)uc).saleStatus = "5";
                        SetSaleStatus("5");
                        break;
                    }
                }
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // Holding toggles only between "1" and "4" on the first checked line.
            foreach (Control uc in pnlSaleDetail.Controls)
            {
                if (uc is UserItemFood && ((UserItemFood)uc).Checked)
                {
                    if (((UserItemFood)uc).saleStatus == "1")
                    {
                        ((UserItemFood)uc).saleStatus = "4";
                        SetSaleStatus("4");
                        break;
                    }
                    else if (((UserItemFood)uc).saleStatus == "4")
                    {
                        ((UserItemFood)uc).saleStatus = "1";
                        SetSaleStatus("1");
                        break;
                    }

                }
            }
        }

        private void BtnWaitOn_Click(object sender, EventArgs e)
        {
            // Waiting toggles only between "1" and "3" on the first checked line.
            foreach (Control uc in pnlSaleDetail.Controls)
            {
                if (uc is UserItemFood && ((UserItemFood)uc).Checked)
                {
                    if (((UserItemFood)uc).saleStatus == "1")
                    {
                        ((UserItemFood)uc).saleStatus = "3";
                        SetSaleStatus("3");
                        break;
                    }
                    else if (((UserItemFood)uc).saleStatus == "3")
                    {
                        ((UserItemFood)uc).saleStatus = "1";
                        SetSaleStatus("1");
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the whole-table dialog; the status it reports is applied to every line through
        /// frm_saleStatusEvent.
        /// </summary>
        private void btnAllDeskOper_Click(object sender, EventArgs e)
        {
            FrmAllDeskOper frm = new FrmAllDeskOper();
            frm.saleStatusEvent += new Action<string>(frm_saleStatusEvent);
            frm.ShowDialog();
        }

        /// <summary>
        /// Applies to all lines, checked or not: status "1" takes the reported status, "3" or "4"
        /// go back to "1", and any other status stays; the captions follow the last line changed.
        /// </summary>
        private void frm_saleStatusEvent(string saleStatus)
        {
            foreach (Control uc in pnlSaleDetail.Controls)
            {
                if (uc is UserItemFood)
                {
                    if (((UserItemFood)uc).saleStatus == "1")
                    {
                        ((UserItemFood)uc).saleStatus = saleStatus;
                        SetSaleStatus(saleStatus);
                    }
                    else if (((UserItemFood)uc).saleStatus == "3" || ((UserItemFood)uc).saleStatus == "4")
                    {
                        ((UserItemFood)uc).saleStatus = "1";
                        SetSaleStatus("1");
                    }
                }
            }
        }

        /// <summary>
        /// Opens the return dialog seeded with the first checked line's quantity; a checked line
        /// with zero quantity stops here. The dialog reports back through frm_saleRetEvent, and
        /// totals refresh once it closes.
        /// </summary>
        private void btnRet_Click(object sender, EventArgs e)
        {
            decimal qnty = 0;
            foreach (Control uc in pnlSaleDetail.Controls)
            {
                if (uc is UserItemFood)
                {
                    if (((UserItemFood)uc).Checked)
                    {
                        if (((UserItemFood)uc).item_qty != 0)
                            qnty = ((UserItemFood)uc).item_qty;
                        else return;
                        break;
                    }
                }
            }
            FrmReturnCause frmReturn = new FrmReturnCause(qnty, "7");
            frmReturn.saleRetEvent += new Action<string, decimal, string>(frm_saleRetEvent);
            frmReturn.ShowDialog();
            StatisTotal();
        }
        /// <summary>
        /// Moves the returned amount from item_qty to ret_totalqty on every checked line and marks
        /// it edited: quantity 3 with 1 returned becomes 2 and 1.
        /// </summary>
        private void frm_saleRetEvent(string retCause, decimal qnty, string AuthUserId)
        {
            foreach (Control uc in pnlSaleDetail.Controls)
            {
                if (uc is UserItemFood)
                {
                    if (((UserItemFood)uc).Checked)
                    {
                        ((UserItemFood)uc).sell_way = "B";
                        ((UserItemFood)uc).ret_totalqty += qnty;
                        ((UserItemFood)uc).item_qty -= qnty;
                        ((UserItemFood)uc).isEdit = true;
                    }
                }
            }
        }

        private void btnPageUp_Click(object sender, EventArgs e)
        {
            // Pages the sale list upward through BizItem.
            bizItem.ShowUpPageLine(this.pnlSaleDetail, 0);
        }
        private void btnNext_Click(object sender, EventArgs e)
        {
            bizItem.ShowNextPageLine(this.pnlSaleDetail, 0);
        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys reach it before the focused control; only
        /// Escape, F9, Delete, Up and Down trigger actions.
        /// </summary>
        private void FrmSale_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        // Escape takes the same exit path as btnCancel_Click, including the unlock.
                        btnCancel_Click(sender, e);
                        break;
                    case Keys.F1:
                        break;
                    case Keys.F2:
                        break;
                    case Keys.F3:
                        break;
                    case Keys.F4:
                        break;
                    case Keys.F5:

                        break;
                    case Keys.F6:
                        break;
                    case Keys.F7:
                        break;
                    case Keys.F8:
                        break;
                    case Keys.F9:
                        // F9 toggles give-away on the checked lines.
                        btnGive_Click(sender, e);
                        break;
                    case Keys.F10:
                        break;
                    case Keys.Delete:
                        // Delete goes through btnDel_Click, so it deletes or returns depending on
                        // the line's status.
                        btnDel_Click(sender, e);
                        break;
                    case Keys.Up:
                        SelectItemUp("up");
                        break;
                    case Keys.Down:
                        SelectItemUp("next");
                        break;
                    case Keys.F11:
                        break;
                    case Keys.F12:
                        break;
                    case Keys.Tab:

                        break;
                    default:
                        if (ModifierKeys == Keys.Control)
                        {
                            switch (e.KeyCode)
                            {
                                case Keys.Home:
                                    break;
                                case Keys.M:
                                    break;
                            }
                        }
                        else if (Control.ModifierKeys == Keys.Alt)
                        {
                            switch (e.KeyCode)
                            {
                                case Keys.A:
                                    break;
                                case Keys.B:
                                    break;
                                case Keys.C:
                                    break;
                                case Keys.D:
                                    break;
                                case Keys.E:
                                    break;
                                case Keys.F:
                                    break;
                                case Keys.G:
                                    break;
                                case Keys.H:
                                    break;
                                case Keys.I:
                                    break;
                                case Keys.J:
                                    break;
                                case Keys.K:
                                    break;
                                case Keys.L:
                                    break;
                                case Keys.M:
                                    break;
                                case Keys.N:
                                    break;
                                case Keys.O:
                                    break;
                                case Keys.P:
                                    break;
                                case Keys.Q:
                                    break;
                                case Keys.R:
                                    break;
                                case Keys.S:
                                    break;
                                case Keys.T:
                                    break;
                                case Keys.U:
                                    break;
                                case Keys.V:
                                    break;
                                case Keys.W:
                                    break;
                                case Keys.X:
                                    break;
                                case Keys.Y:
                                    break;
                                case Keys.Z:
                                    break;
                            }
                        }
                        int k = e.KeyValue;
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSale), ex);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container that owns the panels, buttons and labels created
            // in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a top bar with the close button, a left column with the sheet header,
        /// column titles, the sale list, totals with paging and the kitchen status buttons, a
        /// column of edit buttons, the category and item area, and a bottom row with save, pay and
        /// back. The close button shares btnCancel_Click, and the form opens maximized without a
        /// border.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlItemLst = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlClsDetail = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlCls = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonEx19 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx18 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlBigClsDetail = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlBigCls = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnBigClsNext = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx20 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnPay = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSale = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlMenu = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnRet = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnDelAll = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnMore = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnGive = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnTaste = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnAdd = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnDel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnQty = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSub = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnChangePrc = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlLeft = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlSaleDetail = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx6 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.pnlPage = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx7 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblQty = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblPayAmt = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnNext = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnPageUp = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.plnSaleTitle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblJh = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx8 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblSaleMan = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblOrderMan = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblSheetNo = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblDeskNo = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx6 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx9 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnAllDeskOper = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnMarker = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSend = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.BtnWaitOn = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnFrmClose = new MILELOR.Food.ControlEx.ButtonForImage();
            this.panelEx5.SuspendLayout();
            this.pnlClsDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx18)).BeginInit();
            this.pnlBigClsDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBigClsNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx20)).BeginInit();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSale)).BeginInit();
            this.pnlMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTaste)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSub)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangePrc)).BeginInit();
            this.pnlLeft.SuspendLayout();
            this.panelEx6.SuspendLayout();
            this.pnlPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPageUp)).BeginInit();
            this.plnSaleTitle.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAllDeskOper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMarker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BtnWaitOn)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx5
            // 
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Controls.Add(this.pnlItemLst);
            this.panelEx5.Controls.Add(this.pnlClsDetail);
            this.panelEx5.Controls.Add(this.pnlBigClsDetail);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx5.Location = new System.Drawing.Point(427, 47);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(597, 633);
            this.panelEx5.TabIndex = 4;
            // 
            // pnlItemLst
            // 
            this.pnlItemLst.BackColor = System.Drawing.Color.White;
            this.pnlItemLst.BorderColor = System.Drawing.Color.FromArgb(193, 195, 195);
            this.pnlItemLst.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlItemLst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemLst.Location = new System.Drawing.Point(0, 182);
            this.pnlItemLst.Name = "pnlItemLst";
            this.pnlItemLst.Size = new System.Drawing.Size(597, 451);
            this.pnlItemLst.TabIndex = 2;
            // 
            // pnlClsDetail
            // 
            this.pnlClsDetail.BackColor = System.Drawing.Color.White;
            this.pnlClsDetail.BorderColor = System.Drawing.Color.FromArgb(193, 195, 195);
            this.pnlClsDetail.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlClsDetail.Controls.Add(this.pnlCls);
            this.pnlClsDetail.Controls.Add(this.buttonEx19);
            this.pnlClsDetail.Controls.Add(this.buttonEx18);
            this.pnlClsDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlClsDetail.Location = new System.Drawing.Point(0, 91);
            this.pnlClsDetail.Name = "pnlClsDetail";
            this.pnlClsDetail.Size = new System.Drawing.Size(597, 91);
            this.pnlClsDetail.TabIndex = 1;
            // 
            // pnlCls
            // 
            this.pnlCls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCls.BackColor = System.Drawing.Color.White;
            this.pnlCls.BorderColor = System.Drawing.Color.FromArgb(247, 120, 37);
            this.pnlCls.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlCls.Location = new System.Drawing.Point(85, 2);
            this.pnlCls.Name = "pnlCls";
            this.pnlCls.Size = new System.Drawing.Size(426, 88);
            this.pnlCls.TabIndex = 9;
            // 
            // buttonEx19
            // 
            this.buttonEx19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEx19.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.buttonEx19.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx19.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Green;
            this.buttonEx19.ButtonGotColor = System.Drawing.Color.FromArgb(30, 174, 74);
            this.buttonEx19.ButtonLostColor = System.Drawing.Color.FromArgb(58, 193, 99);
            this.buttonEx19.ButtonText = ">";
            this.buttonEx19.buttonValue = null;
            this.buttonEx19.CornerRadius = 8;
            this.buttonEx19.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx19.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonEx19.ForeFont = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx19.Grp = 2;
            this.buttonEx19.Location = new System.Drawing.Point(517, 5);
            this.buttonEx19.Name = "buttonEx19";
            this.buttonEx19.Size = new System.Drawing.Size(74, 80);
            this.buttonEx19.TabIndex = 8;
            this.buttonEx19.TabStop = false;
            this.buttonEx19.Text = ">";
            this.buttonEx19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx19.UseVisualStyleBackColor = false;
            // 
            // buttonEx18
            // 
            this.buttonEx18.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.buttonEx18.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx18.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Green;
            this.buttonEx18.ButtonGotColor = System.Drawing.Color.FromArgb(30, 174, 74);
            this.buttonEx18.ButtonLostColor = System.Drawing.Color.FromArgb(58, 193, 99);
            this.buttonEx18.ButtonText = "<";
            this.buttonEx18.buttonValue = null;
            this.buttonEx18.CornerRadius = 8;
            this.buttonEx18.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx18.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonEx18.ForeFont = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx18.Grp = 2;
            this.buttonEx18.Location = new System.Drawing.Point(5, 5);
            this.buttonEx18.Name = "buttonEx18";
            this.buttonEx18.Size = new System.Drawing.Size(74, 80);
            this.buttonEx18.TabIndex = 10;
            this.buttonEx18.TabStop = false;
            this.buttonEx18.Text = "<";
            this.buttonEx18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx18.UseVisualStyleBackColor = false;
            // 
            // pnlBigClsDetail
            // 
            this.pnlBigClsDetail.BackColor = System.Drawing.Color.White;
            this.pnlBigClsDetail.BorderColor = System.Drawing.Color.FromArgb(193, 195, 195);
            this.pnlBigClsDetail.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBigClsDetail.Controls.Add(this.pnlBigCls);
            this.pnlBigClsDetail.Controls.Add(this.btnBigClsNext);
            this.pnlBigClsDetail.Controls.Add(this.buttonEx20);
            this.pnlBigClsDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBigClsDetail.Location = new System.Drawing.Point(0, 0);
            this.pnlBigClsDetail.Name = "pnlBigClsDetail";
            this.pnlBigClsDetail.Size = new System.Drawing.Size(597, 91);
            this.pnlBigClsDetail.TabIndex = 0;
            // 
            // pnlBigCls
            // 
            this.pnlBigCls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBigCls.BackColor = System.Drawing.Color.White;
            this.pnlBigCls.BorderColor = System.Drawing.Color.FromArgb(247, 120, 37);
            this.pnlBigCls.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBigCls.Location = new System.Drawing.Point(86, 1);
            this.pnlBigCls.Name = "pnlBigCls";
            this.pnlBigCls.Size = new System.Drawing.Size(426, 88);
            this.pnlBigCls.TabIndex = 12;
            // 
            // btnBigClsNext
            // 
            this.btnBigClsNext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBigClsNext.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnBigClsNext.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBigClsNext.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Green;
            this.btnBigClsNext.ButtonGotColor = System.Drawing.Color.FromArgb(30, 174, 74);
            this.btnBigClsNext.ButtonLostColor = System.Drawing.Color.FromArgb(58, 193, 99);
            this.btnBigClsNext.ButtonText = ">";
            this.btnBigClsNext.buttonValue = null;
            this.btnBigClsNext.CornerRadius = 8;
            this.btnBigClsNext.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBigClsNext.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnBigClsNext.ForeFont = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBigClsNext.Grp = 2;
            this.btnBigClsNext.Location = new System.Drawing.Point(518, 4);
            this.btnBigClsNext.Name = "btnBigClsNext";
            this.btnBigClsNext.Size = new System.Drawing.Size(74, 80);
            this.btnBigClsNext.TabIndex = 11;
            this.btnBigClsNext.TabStop = false;
            this.btnBigClsNext.Text = ">";
            this.btnBigClsNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBigClsNext.UseVisualStyleBackColor = false;
            this.btnBigClsNext.Click += new System.EventHandler(this.btnBigClsNext_Click);
            // 
            // buttonEx20
            // 
            this.buttonEx20.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.buttonEx20.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx20.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Green;
            this.buttonEx20.ButtonGotColor = System.Drawing.Color.FromArgb(30, 174, 74);
            this.buttonEx20.ButtonLostColor = System.Drawing.Color.FromArgb(58, 193, 99);
            this.buttonEx20.ButtonText = "<";
            this.buttonEx20.buttonValue = null;
            this.buttonEx20.CornerRadius = 8;
            this.buttonEx20.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx20.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonEx20.ForeFont = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx20.Grp = 2;
            this.buttonEx20.Location = new System.Drawing.Point(6, 4);
            this.buttonEx20.Name = "buttonEx20";
            this.buttonEx20.Size = new System.Drawing.Size(74, 80);
            this.buttonEx20.TabIndex = 13;
            this.buttonEx20.TabStop = false;
            this.buttonEx20.Text = "<";
            this.buttonEx20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx20.UseVisualStyleBackColor = false;
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.Color.White;
            this.panelEx2.BorderColor = System.Drawing.Color.White;
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.btnCancel);
            this.panelEx2.Controls.Add(this.btnPay);
            this.panelEx2.Controls.Add(this.btnSale);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelEx2.ForeColor = System.Drawing.Color.White;
            this.panelEx2.Location = new System.Drawing.Point(427, 680);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(597, 88);
            this.panelEx2.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ButtonText = "返回";
            this.btnCancel.buttonValue = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(497, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 66);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "返回";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPay
            // 
            this.btnPay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPay.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPay.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Red;
            this.btnPay.ButtonGotColor = System.Drawing.Color.FromArgb(216, 42, 42);
            this.btnPay.ButtonLostColor = System.Drawing.Color.FromArgb(234, 60, 60);
            this.btnPay.ButtonText = "结算";
            this.btnPay.buttonValue = null;
            this.btnPay.CornerRadius = 8;
            this.btnPay.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPay.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPay.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPay.Grp = 2;
            this.btnPay.Location = new System.Drawing.Point(413, 11);
            this.btnPay.Name = "btnPay";
            this.btnPay.Size = new System.Drawing.Size(78, 66);
            this.btnPay.TabIndex = 2;
            this.btnPay.TabStop = false;
            this.btnPay.Text = "结算";
            this.btnPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPay.UseVisualStyleBackColor = false;
            this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
            // 
            // btnSale
            // 
            this.btnSale.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSale.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnSale.ButtonGotColor = System.Drawing.Color.FromArgb(72, 133, 215);
            this.btnSale.ButtonLostColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnSale.ButtonText = "落单";
            this.btnSale.buttonValue = null;
            this.btnSale.CornerRadius = 8;
            this.btnSale.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSale.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSale.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSale.Grp = 2;
            this.btnSale.Location = new System.Drawing.Point(20, 11);
            this.btnSale.Name = "btnSale";
            this.btnSale.Size = new System.Drawing.Size(78, 66);
            this.btnSale.TabIndex = 1;
            this.btnSale.TabStop = false;
            this.btnSale.Text = "落单";
            this.btnSale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSale.UseVisualStyleBackColor = false;
            this.btnSale.Click += new System.EventHandler(this.btnSale_Click);
            // 
            // pnlMenu
            // 
            this.pnlMenu.BackColor = System.Drawing.Color.White;
            this.pnlMenu.BorderColor = System.Drawing.Color.FromArgb(193, 195, 195);
            this.pnlMenu.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlMenu.Controls.Add(this.btnRet);
            this.pnlMenu.Controls.Add(this.btnDelAll);
            this.pnlMenu.Controls.Add(this.btnMore);
            this.pnlMenu.Controls.Add(this.btnGive);
            this.pnlMenu.Controls.Add(this.btnTaste);
            this.pnlMenu.Controls.Add(this.btnAdd);
            this.pnlMenu.Controls.Add(this.btnDel);
            this.pnlMenu.Controls.Add(this.btnQty);
            this.pnlMenu.Controls.Add(this.btnSub);
            this.pnlMenu.Controls.Add(this.btnChangePrc);
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMenu.Location = new System.Drawing.Point(340, 47);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(87, 721);
            this.pnlMenu.TabIndex = 3;
            // 
            // btnRet
            // 
            this.btnRet.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnRet.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnRet.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnRet.ButtonGotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnRet.ButtonLostColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnRet.ButtonText = "";
            this.btnRet.buttonValue = null;
            this.btnRet.CornerRadius = 8;
            this.btnRet.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRet.ForeColor = System.Drawing.Color.Black;
            this.btnRet.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRet.Grp = 2;
            this.btnRet.Location = new System.Drawing.Point(4, 644);
            this.btnRet.Name = "btnRet";
            this.btnRet.Size = new System.Drawing.Size(78, 66);
            this.btnRet.TabIndex = 4;
            this.btnRet.TabStop = false;
            this.btnRet.Text = "退菜";
            this.btnRet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRet.UseVisualStyleBackColor = false;
            this.btnRet.Click += new System.EventHandler(this.btnRet_Click);
            // 
            // btnDelAll
            // 
            this.btnDelAll.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnDelAll.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnDelAll.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnDelAll.ButtonGotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnDelAll.ButtonLostColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDelAll.ButtonText = "群删";
            this.btnDelAll.buttonValue = null;
            this.btnDelAll.CornerRadius = 8;
            this.btnDelAll.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelAll.ForeColor = System.Drawing.Color.Black;
            this.btnDelAll.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelAll.Grp = 2;
            this.btnDelAll.Location = new System.Drawing.Point(4, 14);
            this.btnDelAll.Name = "btnDelAll";
            this.btnDelAll.Size = new System.Drawing.Size(78, 66);
            this.btnDelAll.TabIndex = 3;
            this.btnDelAll.TabStop = false;
            this.btnDelAll.Text = "群删";
            this.btnDelAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelAll.UseVisualStyleBackColor = false;
            this.btnDelAll.Click += new System.EventHandler(this.btnDelAll_Click);
            // 
            // btnMore
            // 
            this.btnMore.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnMore.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnMore.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnMore.ButtonGotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnMore.ButtonLostColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnMore.ButtonText = "更多";
            this.btnMore.buttonValue = null;
            this.btnMore.CornerRadius = 8;
            this.btnMore.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMore.ForeColor = System.Drawing.Color.Black;
            this.btnMore.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMore.Grp = 2;
            this.btnMore.Location = new System.Drawing.Point(4, 574);
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new System.Drawing.Size(78, 66);
            this.btnMore.TabIndex = 2;
            this.btnMore.TabStop = false;
            this.btnMore.Text = "更多";
            this.btnMore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMore.UseVisualStyleBackColor = false;
            this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
            // 
            // btnGive
            // 
            this.btnGive.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnGive.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnGive.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnGive.ButtonGotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnGive.ButtonLostColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnGive.ButtonText = "赠送";
            this.btnGive.buttonValue = null;
            this.btnGive.CornerRadius = 8;
            this.btnGive.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGive.ForeColor = System.Drawing.Color.Black;
            this.btnGive.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGive.Grp = 2;
            this.btnGive.Location = new System.Drawing.Point(4, 504);
            this.btnGive.Name = "btnGive";
            this.btnGive.Size = new System.Drawing.Size(78, 66);
            this.btnGive.TabIndex = 2;
            this.btnGive.TabStop = false;
            this.btnGive.Text = "赠送";
            this.btnGive.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGive.UseVisualStyleBackColor = false;
            this.btnGive.Click += new System.EventHandler(this.btnGive_Click);
            // 
            // btnTaste
            // 
            this.btnTaste.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnTaste.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnTaste.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnTaste.ButtonGotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnTaste.ButtonLostColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnTaste.ButtonText = "口味";
            this.btnTaste.buttonValue = null;
            this.btnTaste.CornerRadius = 8;
            this.btnTaste.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTaste.ForeColor = System.Drawing.Color.Black;
            this.btnTaste.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTaste.Grp = 2;
            this.btnTaste.Location = new System.Drawing.Point(4, 434);
            this.btnTaste.Name = "btnTaste";
            this.btnTaste.Size = new System.Drawing.Size(78, 66);
            this.btnTaste.TabIndex = 2;
            this.btnTaste.TabStop = false;
            this.btnTaste.Text = "口味做法";
            this.btnTaste.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTaste.UseVisualStyleBackColor = false;
            this.btnTaste.Click += new System.EventHandler(this.btnTaste_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnAdd.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnAdd.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnAdd.ButtonGotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnAdd.ButtonLostColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnAdd.ButtonText = "+";
            this.btnAdd.buttonValue = null;
            this.btnAdd.CornerRadius = 8;
            this.btnAdd.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.ForeColor = System.Drawing.Color.Black;
            this.btnAdd.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.Grp = 2;
            this.btnAdd.Location = new System.Drawing.Point(4, 84);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(78, 66);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.TabStop = false;
            this.btnAdd.Text = "+";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDel
            // 
            this.btnDel.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnDel.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnDel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnDel.ButtonGotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnDel.ButtonLostColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDel.ButtonText = "删除";
            this.btnDel.buttonValue = null;
            this.btnDel.CornerRadius = 8;
            this.btnDel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDel.ForeColor = System.Drawing.Color.Black;
            this.btnDel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDel.Grp = 2;
            this.btnDel.Location = new System.Drawing.Point(4, 294);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(78, 66);
            this.btnDel.TabIndex = 2;
            this.btnDel.TabStop = false;
            this.btnDel.Text = "删菜";
            this.btnDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.UseVisualStyleBackColor = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnQty
            // 
            this.btnQty.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnQty.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnQty.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnQty.ButtonGotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnQty.ButtonLostColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnQty.ButtonText = "数量";
            this.btnQty.buttonValue = null;
            this.btnQty.CornerRadius = 8;
            this.btnQty.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQty.ForeColor = System.Drawing.Color.Black;
            this.btnQty.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQty.Grp = 2;
            this.btnQty.Location = new System.Drawing.Point(4, 224);
            this.btnQty.Name = "btnQty";
            this.btnQty.Size = new System.Drawing.Size(78, 66);
            this.btnQty.TabIndex = 2;
            this.btnQty.TabStop = false;
            this.btnQty.Text = "数量";
            this.btnQty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQty.UseVisualStyleBackColor = false;
            this.btnQty.Click += new System.EventHandler(this.btnQty_Click);
            // 
            // btnSub
            // 
            this.btnSub.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnSub.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnSub.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnSub.ButtonGotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnSub.ButtonLostColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSub.ButtonText = "-";
            this.btnSub.buttonValue = null;
            this.btnSub.CornerRadius = 8;
            this.btnSub.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSub.ForeColor = System.Drawing.Color.Black;
            this.btnSub.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSub.Grp = 2;
            this.btnSub.Location = new System.Drawing.Point(4, 154);
            this.btnSub.Name = "btnSub";
            this.btnSub.Size = new System.Drawing.Size(78, 66);
            this.btnSub.TabIndex = 2;
            this.btnSub.TabStop = false;
            this.btnSub.Text = "_";
            this.btnSub.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSub.UseVisualStyleBackColor = false;
            this.btnSub.Click += new System.EventHandler(this.btnSub_Click);
            // 
            // btnChangePrc
            // 
            this.btnChangePrc.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnChangePrc.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnChangePrc.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnChangePrc.ButtonGotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnChangePrc.ButtonLostColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnChangePrc.ButtonText = "价格";
            this.btnChangePrc.buttonValue = null;
            this.btnChangePrc.CornerRadius = 8;
            this.btnChangePrc.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnChangePrc.ForeColor = System.Drawing.Color.Black;
            this.btnChangePrc.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnChangePrc.Grp = 2;
            this.btnChangePrc.Location = new System.Drawing.Point(4, 364);
            this.btnChangePrc.Name = "btnChangePrc";
            this.btnChangePrc.Size = new System.Drawing.Size(78, 66);
            this.btnChangePrc.TabIndex = 2;
            this.btnChangePrc.TabStop = false;
            this.btnChangePrc.Text = "改价";
            this.btnChangePrc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChangePrc.UseVisualStyleBackColor = false;
            this.btnChangePrc.Click += new System.EventHandler(this.btnChangePrc_Click);
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.FromArgb(255, 240, 229);
            this.pnlLeft.BorderColor = System.Drawing.Color.FromArgb(247, 120, 37);
            this.pnlLeft.BorderType = System.Windows.Forms.DockStyle.Right;
            this.pnlLeft.Controls.Add(this.pnlSaleDetail);
            this.pnlLeft.Controls.Add(this.panelEx6);
            this.pnlLeft.Controls.Add(this.pnlPage);
            this.pnlLeft.Controls.Add(this.plnSaleTitle);
            this.pnlLeft.Controls.Add(this.panelEx9);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 47);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(340, 721);
            this.pnlLeft.TabIndex = 2;
            // 
            // pnlSaleDetail
            // 
            this.pnlSaleDetail.BackColor = System.Drawing.Color.White;
            this.pnlSaleDetail.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.pnlSaleDetail.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSaleDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSaleDetail.Location = new System.Drawing.Point(0, 195);
            this.pnlSaleDetail.Name = "pnlSaleDetail";
            this.pnlSaleDetail.Size = new System.Drawing.Size(340, 354);
            this.pnlSaleDetail.TabIndex = 3;
            // 
            // panelEx6
            // 
            this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(247, 120, 37);
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx6.Controls.Add(this.label16);
            this.panelEx6.Controls.Add(this.label14);
            this.panelEx6.Controls.Add(this.label13);
            this.panelEx6.Controls.Add(this.label1);
            this.panelEx6.Controls.Add(this.label11);
            this.panelEx6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx6.Location = new System.Drawing.Point(0, 145);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(340, 50);
            this.panelEx6.TabIndex = 10;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.FromArgb(74, 82, 90);
            this.label16.Dock = System.Windows.Forms.DockStyle.Left;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(257, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(82, 50);
            this.label16.TabIndex = 7;
            this.label16.Text = "价格";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.FromArgb(74, 82, 90);
            this.label14.Dock = System.Windows.Forms.DockStyle.Left;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(204, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 50);
            this.label14.TabIndex = 6;
            this.label14.Text = "数量";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.FromArgb(74, 82, 90);
            this.label13.Dock = System.Windows.Forms.DockStyle.Left;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(88, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(116, 50);
            this.label13.TabIndex = 5;
            this.label13.Text = "菜品";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(74, 82, 90);
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(44, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 50);
            this.label1.TabIndex = 8;
            this.label1.Text = "状态";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.FromArgb(74, 82, 90);
            this.label11.Dock = System.Windows.Forms.DockStyle.Left;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(0, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(44, 50);
            this.label11.TabIndex = 4;
            this.label11.Text = "序号";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlPage
            // 
            this.pnlPage.BackColor = System.Drawing.Color.White;
            this.pnlPage.BorderColor = System.Drawing.Color.FromArgb(250, 236, 217);
            this.pnlPage.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnlPage.Controls.Add(this.labelEx7);
            this.pnlPage.Controls.Add(this.lblQty);
            this.pnlPage.Controls.Add(this.lblPayAmt);
            this.pnlPage.Controls.Add(this.btnNext);
            this.pnlPage.Controls.Add(this.btnPageUp);
            this.pnlPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPage.Location = new System.Drawing.Point(0, 549);
            this.pnlPage.Name = "pnlPage";
            this.pnlPage.Size = new System.Drawing.Size(340, 86);
            this.pnlPage.TabIndex = 7;
            // 
            // labelEx7
            // 
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx7.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelEx7.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx7.Location = new System.Drawing.Point(170, 0);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(25, 86);
            this.labelEx7.TabIndex = 10;
            this.labelEx7.Text = "合计";
            this.labelEx7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblQty
            // 
            this.lblQty.BackColor = System.Drawing.Color.Transparent;
            this.lblQty.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblQty.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblQty.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblQty.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblQty.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblQty.Location = new System.Drawing.Point(195, 0);
            this.lblQty.Name = "lblQty";
            this.lblQty.Size = new System.Drawing.Size(66, 86);
            this.lblQty.TabIndex = 9;
            this.lblQty.Text = "...";
            this.lblQty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPayAmt
            // 
            this.lblPayAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblPayAmt.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblPayAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblPayAmt.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblPayAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayAmt.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblPayAmt.Location = new System.Drawing.Point(261, 0);
            this.lblPayAmt.Name = "lblPayAmt";
            this.lblPayAmt.Size = new System.Drawing.Size(79, 86);
            this.lblPayAmt.TabIndex = 8;
            this.lblPayAmt.Text = "....";
            this.lblPayAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnNext
            // 
            this.btnNext.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnNext.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnNext.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnNext.ButtonGotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnNext.ButtonLostColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNext.ButtonText = "下一页";
            this.btnNext.buttonValue = null;
            this.btnNext.CornerRadius = 8;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.Black;
            this.btnNext.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnNext.Grp = 2;
            this.btnNext.Location = new System.Drawing.Point(88, 14);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(78, 66);
            this.btnNext.TabIndex = 7;
            this.btnNext.TabStop = false;
            this.btnNext.Text = "下一页";
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPageUp
            // 
            this.btnPageUp.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnPageUp.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnPageUp.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnPageUp.ButtonGotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnPageUp.ButtonLostColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPageUp.ButtonText = "上一页";
            this.btnPageUp.buttonValue = null;
            this.btnPageUp.CornerRadius = 8;
            this.btnPageUp.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageUp.ForeColor = System.Drawing.Color.Black;
            this.btnPageUp.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnPageUp.Grp = 2;
            this.btnPageUp.Location = new System.Drawing.Point(7, 14);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.Size = new System.Drawing.Size(78, 66);
            this.btnPageUp.TabIndex = 6;
            this.btnPageUp.TabStop = false;
            this.btnPageUp.Text = "上一页";
            this.btnPageUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPageUp.UseVisualStyleBackColor = false;
            this.btnPageUp.Click += new System.EventHandler(this.btnPageUp_Click);
            // 
            // plnSaleTitle
            // 
            this.plnSaleTitle.BackColor = System.Drawing.Color.White;
            this.plnSaleTitle.BorderColor = System.Drawing.Color.FromArgb(193, 195, 195);
            this.plnSaleTitle.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.plnSaleTitle.Controls.Add(this.lblJh);
            this.plnSaleTitle.Controls.Add(this.labelEx8);
            this.plnSaleTitle.Controls.Add(this.panelEx4);
            this.plnSaleTitle.Controls.Add(this.panelEx3);
            this.plnSaleTitle.Controls.Add(this.lblDeskNo);
            this.plnSaleTitle.Controls.Add(this.labelEx6);
            this.plnSaleTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.plnSaleTitle.Location = new System.Drawing.Point(0, 0);
            this.plnSaleTitle.Name = "plnSaleTitle";
            this.plnSaleTitle.Size = new System.Drawing.Size(340, 145);
            this.plnSaleTitle.TabIndex = 6;
            // 
            // lblJh
            // 
            this.lblJh.AutoSize = true;
            this.lblJh.BackColor = System.Drawing.Color.Transparent;
            this.lblJh.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblJh.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblJh.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblJh.Location = new System.Drawing.Point(229, 111);
            this.lblJh.Name = "lblJh";
            this.lblJh.Size = new System.Drawing.Size(28, 21);
            this.lblJh.TabIndex = 3;
            this.lblJh.Text = "05";
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx8.Location = new System.Drawing.Point(188, 115);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(35, 12);
            this.labelEx8.TabIndex = 2;
            this.labelEx8.Text = "机号:";
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(193, 195, 195);
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx4.Controls.Add(this.lblSaleMan);
            this.panelEx4.Controls.Add(this.labelEx4);
            this.panelEx4.Controls.Add(this.lblOrderMan);
            this.panelEx4.Controls.Add(this.labelEx3);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx4.Location = new System.Drawing.Point(0, 51);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(340, 51);
            this.panelEx4.TabIndex = 8;
            // 
            // lblSaleMan
            // 
            this.lblSaleMan.AutoSize = true;
            this.lblSaleMan.BackColor = System.Drawing.Color.Transparent;
            this.lblSaleMan.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblSaleMan.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSaleMan.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSaleMan.Location = new System.Drawing.Point(229, 15);
            this.lblSaleMan.Name = "lblSaleMan";
            this.lblSaleMan.Size = new System.Drawing.Size(58, 21);
            this.lblSaleMan.TabIndex = 3;
            this.lblSaleMan.Text = "张先生";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.Location = new System.Drawing.Point(176, 19);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(47, 12);
            this.labelEx4.TabIndex = 2;
            this.labelEx4.Text = "收银员:";
            // 
            // lblOrderMan
            // 
            this.lblOrderMan.AutoSize = true;
            this.lblOrderMan.BackColor = System.Drawing.Color.Transparent;
            this.lblOrderMan.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblOrderMan.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblOrderMan.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOrderMan.Location = new System.Drawing.Point(65, 15);
            this.lblOrderMan.Name = "lblOrderMan";
            this.lblOrderMan.Size = new System.Drawing.Size(58, 21);
            this.lblOrderMan.TabIndex = 3;
            this.lblOrderMan.Text = "张先生";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Location = new System.Drawing.Point(12, 19);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(35, 12);
            this.labelEx3.TabIndex = 2;
            this.labelEx3.Text = "点菜:";
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(193, 195, 195);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx3.Controls.Add(this.lblSheetNo);
            this.panelEx3.Controls.Add(this.labelEx1);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Location = new System.Drawing.Point(0, 0);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(340, 51);
            this.panelEx3.TabIndex = 7;
            // 
            // lblSheetNo
            // 
            this.lblSheetNo.AutoSize = true;
            this.lblSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.lblSheetNo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblSheetNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSheetNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSheetNo.Location = new System.Drawing.Point(59, 14);
            this.lblSheetNo.Name = "lblSheetNo";
            this.lblSheetNo.Size = new System.Drawing.Size(181, 21);
            this.lblSheetNo.TabIndex = 1;
            this.lblSheetNo.Text = "1234567890123456789";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Location = new System.Drawing.Point(12, 18);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(35, 12);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "单号:";
            // 
            // lblDeskNo
            // 
            this.lblDeskNo.AutoSize = true;
            this.lblDeskNo.BackColor = System.Drawing.Color.Transparent;
            this.lblDeskNo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblDeskNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblDeskNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDeskNo.Location = new System.Drawing.Point(62, 111);
            this.lblDeskNo.Name = "lblDeskNo";
            this.lblDeskNo.Size = new System.Drawing.Size(102, 21);
            this.lblDeskNo.TabIndex = 3;
            this.lblDeskNo.Text = "05(湖南包间)";
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx6.Location = new System.Drawing.Point(12, 115);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(35, 12);
            this.labelEx6.TabIndex = 2;
            this.labelEx6.Text = "桌号:";
            // 
            // panelEx9
            // 
            this.panelEx9.BackColor = System.Drawing.Color.White;
            this.panelEx9.BorderColor = System.Drawing.Color.FromArgb(250, 236, 217);
            this.panelEx9.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelEx9.Controls.Add(this.btnAllDeskOper);
            this.panelEx9.Controls.Add(this.btnMarker);
            this.panelEx9.Controls.Add(this.btnSend);
            this.panelEx9.Controls.Add(this.BtnWaitOn);
            this.panelEx9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx9.Location = new System.Drawing.Point(0, 635);
            this.panelEx9.Name = "panelEx9";
            this.panelEx9.Size = new System.Drawing.Size(340, 86);
            this.panelEx9.TabIndex = 4;
            // 
            // btnAllDeskOper
            // 
            this.btnAllDeskOper.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnAllDeskOper.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnAllDeskOper.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnAllDeskOper.ButtonGotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnAllDeskOper.ButtonLostColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnAllDeskOper.ButtonText = "整桌操作";
            this.btnAllDeskOper.buttonValue = null;
            this.btnAllDeskOper.CornerRadius = 8;
            this.btnAllDeskOper.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAllDeskOper.ForeColor = System.Drawing.Color.Black;
            this.btnAllDeskOper.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAllDeskOper.Grp = 2;
            this.btnAllDeskOper.Location = new System.Drawing.Point(250, 10);
            this.btnAllDeskOper.Name = "btnAllDeskOper";
            this.btnAllDeskOper.Size = new System.Drawing.Size(78, 66);
            this.btnAllDeskOper.TabIndex = 4;
            this.btnAllDeskOper.TabStop = false;
            this.btnAllDeskOper.Text = "整桌操作";
            this.btnAllDeskOper.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAllDeskOper.UseVisualStyleBackColor = false;
            this.btnAllDeskOper.Click += new System.EventHandler(this.btnAllDeskOper_Click);
            // 
            // btnMarker
            // 
            this.btnMarker.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnMarker.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnMarker.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnMarker.ButtonGotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnMarker.ButtonLostColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnMarker.ButtonText = "划菜";
            this.btnMarker.buttonValue = null;
            this.btnMarker.CornerRadius = 8;
            this.btnMarker.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMarker.ForeColor = System.Drawing.Color.Black;
            this.btnMarker.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMarker.Grp = 2;
            this.btnMarker.Location = new System.Drawing.Point(7, 10);
            this.btnMarker.Name = "btnMarker";
            this.btnMarker.Size = new System.Drawing.Size(78, 66);
            this.btnMarker.TabIndex = 6;
            this.btnMarker.TabStop = false;
            this.btnMarker.Text = "划菜";
            this.btnMarker.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMarker.UseVisualStyleBackColor = false;
            this.btnMarker.Click += new System.EventHandler(this.btnMarker_Click);
            // 
            // btnSend
            // 
            this.btnSend.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnSend.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnSend.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnSend.ButtonGotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnSend.ButtonLostColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSend.ButtonText = "出品";
            this.btnSend.buttonValue = null;
            this.btnSend.CornerRadius = 8;
            this.btnSend.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSend.ForeColor = System.Drawing.Color.Black;
            this.btnSend.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSend.Grp = 2;
            this.btnSend.Location = new System.Drawing.Point(169, 10);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(78, 66);
            this.btnSend.TabIndex = 5;
            this.btnSend.TabStop = false;
            this.btnSend.Text = "不出品";
            this.btnSend.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSend.UseVisualStyleBackColor = false;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // BtnWaitOn
            // 
            this.BtnWaitOn.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.BtnWaitOn.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.BtnWaitOn.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.BtnWaitOn.ButtonGotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.BtnWaitOn.ButtonLostColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.BtnWaitOn.ButtonText = "等叫";
            this.BtnWaitOn.buttonValue = null;
            this.BtnWaitOn.CornerRadius = 8;
            this.BtnWaitOn.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnWaitOn.ForeColor = System.Drawing.Color.Black;
            this.BtnWaitOn.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnWaitOn.Grp = 2;
            this.BtnWaitOn.Location = new System.Drawing.Point(88, 10);
            this.BtnWaitOn.Name = "BtnWaitOn";
            this.BtnWaitOn.Size = new System.Drawing.Size(78, 66);
            this.BtnWaitOn.TabIndex = 4;
            this.BtnWaitOn.TabStop = false;
            this.BtnWaitOn.Text = "等叫";
            this.BtnWaitOn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnWaitOn.UseVisualStyleBackColor = false;
            this.BtnWaitOn.Click += new System.EventHandler(this.BtnWaitOn_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Controls.Add(this.btnFrmClose);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1024, 47);
            this.panelEx1.TabIndex = 0;
            // 
            // btnFrmClose
            // 
            this.btnFrmClose.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.Close;
            this.btnFrmClose.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnFrmClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnFrmClose.ButtonText = "";
            this.btnFrmClose.CornerRadius = 8;
            this.btnFrmClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFrmClose.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnFrmClose.ForeColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnFrmClose.GotColor = System.Drawing.Color.FromArgb(253, 119, 20);
            this.btnFrmClose.Grp = 1;
            this.btnFrmClose.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnFrmClose.Location = new System.Drawing.Point(981, 0);
            this.btnFrmClose.LostColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnFrmClose.Name = "btnFrmClose";
            this.btnFrmClose.Size = new System.Drawing.Size(43, 47);
            this.btnFrmClose.TabIndex = 3;
            this.btnFrmClose.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnFrmClose.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmSale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(255, 240, 229);
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.panelEx5);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.pnlMenu);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.panelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmSale";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = "FrmSale";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmSale_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSale_KeyDown);
            this.panelEx5.ResumeLayout(false);
            this.pnlClsDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx18)).EndInit();
            this.pnlBigClsDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnBigClsNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx20)).EndInit();
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSale)).EndInit();
            this.pnlMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnRet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTaste)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSub)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangePrc)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.panelEx6.ResumeLayout(false);
            this.pnlPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPageUp)).EndInit();
            this.plnSaleTitle.ResumeLayout(false);
            this.plnSaleTitle.PerformLayout();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.panelEx9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnAllDeskOper)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMarker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BtnWaitOn)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Container that Dispose releases; the custom panels and buttons are created with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.PanelEx pnlLeft;
        private MILELOR.Food.ControlEx.PanelEx pnlMenu;
        private MILELOR.Food.ControlEx.PanelEx panelEx5;
        private MILELOR.Food.ControlEx.PanelEx pnlClsDetail;
        private MILELOR.Food.ControlEx.PanelEx pnlBigClsDetail;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;
        private MILELOR.Food.ControlEx.ButtonEx btnPay;
        private MILELOR.Food.ControlEx.ButtonEx btnSale;
        private MILELOR.Food.ControlEx.ButtonEx btnChangePrc;
        private MILELOR.Food.ControlEx.ButtonEx btnMore;
        private MILELOR.Food.ControlEx.ButtonEx btnGive;
        private MILELOR.Food.ControlEx.ButtonEx btnTaste;
        private MILELOR.Food.ControlEx.ButtonEx btnAdd;
        private MILELOR.Food.ControlEx.ButtonEx btnDel;
        private MILELOR.Food.ControlEx.ButtonEx btnQty;
        private MILELOR.Food.ControlEx.ButtonEx btnSub;
        private MILELOR.Food.ControlEx.PanelEx panelEx9;
        /// <summary>
        /// Holds the UserItemFood lines; most handlers search it for the Checked line.
        /// </summary>
        private MILELOR.Food.ControlEx.PanelEx pnlSaleDetail;
        private MILELOR.Food.ControlEx.ButtonEx btnMarker;
        private MILELOR.Food.ControlEx.ButtonEx btnSend;
        private MILELOR.Food.ControlEx.ButtonEx BtnWaitOn;
        private MILELOR.Food.ControlEx.ButtonEx btnDelAll;
        /// <summary>
        /// Filled with item buttons by BizItem.InitItem during Loading; AddSaleItem also uses its
        /// bounds to place the price dialog.
        /// </summary>
        private MILELOR.Food.ControlEx.PanelEx pnlItemLst;
        private MILELOR.Food.ControlEx.ButtonEx btnAllDeskOper;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx19;
        private MILELOR.Food.ControlEx.PanelEx pnlCls;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx18;
        private MILELOR.Food.ControlEx.PanelEx pnlBigCls;
        private MILELOR.Food.ControlEx.ButtonEx btnBigClsNext;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx20;
        private MILELOR.Food.ControlEx.PanelEx pnlPage;
        private MILELOR.Food.ControlEx.ButtonEx btnNext;
        private MILELOR.Food.ControlEx.ButtonEx btnPageUp;
        private MILELOR.Food.ControlEx.PanelEx plnSaleTitle;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        /// <summary>
        /// Shows the sheet number once it is known; GetSaleSheetNo and GetSaleMaster both update
        /// it.
        /// </summary>
        private MILELOR.Food.ControlEx.LabelEx lblSheetNo;
        private MILELOR.Food.ControlEx.LabelEx lblOrderMan;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.LabelEx lblSaleMan;
        private MILELOR.Food.ControlEx.LabelEx labelEx4;
        private MILELOR.Food.ControlEx.LabelEx lblDeskNo;
        private MILELOR.Food.ControlEx.LabelEx labelEx6;
        private MILELOR.Food.ControlEx.LabelEx lblJh;
        private MILELOR.Food.ControlEx.LabelEx labelEx8;
        private MILELOR.Food.ControlEx.PanelEx panelEx6;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label1;
        private MILELOR.Food.ControlEx.ButtonEx btnRet;
        private MILELOR.Food.ControlEx.LabelEx labelEx7;
        /// <summary>
        /// Shows the total quantity written by StatisTotal, formatted to two decimals.
        /// </summary>
        private MILELOR.Food.ControlEx.LabelEx lblQty;
        /// <summary>
        /// Shows the amount due written by StatisTotal, negative in cancel mode.
        /// </summary>
        private MILELOR.Food.ControlEx.LabelEx lblPayAmt;
        /// <summary>
        /// Public, unlike the other controls; its click runs the same exit as the back button.
        /// </summary>
        public MILELOR.Food.ControlEx.ButtonForImage btnFrmClose;
    }
}
