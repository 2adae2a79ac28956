/*
 * Lets the user pick replacement goods for one item when a member's stored-value sale is returned,
 * and passes them back as sale detail lines in changeItem. On load the form fetches the waiting
 * item again, sets its sale price from the branch minimum price or the catalog price, shows it,
 * and reloads earlier saved lines from detail_models. A search keeps only goods whose sale_prc
 * equals that price, resolves unit, price check and colour/size, then adds grid rows. Each row
 * keeps its bi_item in the hidden bi_item column, and flowId tracks the next row number.
 * Confirming turns the rows into pos_detail objects and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.BLL;
using System.Data;


namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 会员储值退货时换购
    /// </summary>
    public partial class FrmVipStorOutChangeGoods : FrmBaseNew
    {
        /// <summary>
        /// Used for the catalog search by key in btnSearch_Click and for refetching the waiting
        /// item by id in the Load handler.
        /// </summary>
        BizItemInfo bizIteminfo = new BizItemInfo();
        /// <summary>
        /// 换购的商品集合
        /// </summary>
        public List<pos_detail> changeItem = new List<pos_detail>();
        /// <summary>
        /// One-based number of the next grid row. AddChangeGoods writes at index flowId - 1 and
        /// then increments it, and btnDelete_Click resets it to row count + 1, so new rows append
        /// after the last one.
        /// </summary>
        private int flowId = 1;
        private string sheetno = string.Empty;
        /// <summary>
        /// Default sale_man for every generated detail line; GetSaleDetail replaces it with
        /// item_memo when that is non-empty.
        /// </summary>
        private string saleMan = string.Empty;
        /// <summary>
        /// 待调换的商品
        /// </summary>
        public bi_item wait_change_item = new bi_item();
        /// <summary>
        /// 待换货的商品对应的小票明细
        /// </summary>
        public List<pos_detail> detail_models = new List<pos_detail>();
        /// <summary>
        /// 会员信息
        /// </summary>
        private vip_infoResult vipInfo = null;
        /// <summary>
        /// Running sum of the absolute row quantities, rebuilt by GetSaleDetail and compared with
        /// wait_change_item.item_qty in btnSure_Click.
        /// </summary>
        private decimal? total_qty = 0;

        /// <summary>
        /// 会员储值退货时换购
        /// </summary>
        /// <param name="_wait_change_item">待调换的商品</param>
        public FrmVipStorOutChangeGoods(bi_item _wait_change_item, List<pos_detail> _detail_models, vip_infoResult _vipInfo)
        {
            InitializeComponent();
            // The arguments are only stored here; the Load handler reads them later, after the
            // controls exist, to fill the labels and reload the saved lines.
            wait_change_item = _wait_change_item;
            //待换货的小票明细
            this.detail_models = _detail_models;
            //会员信息
            this.vipInfo = _vipInfo;
        }

        #region 控件事件
        /// <summary>
        /// 根据输入的商品条码或者商品编号查找商品
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Any exception in the search is only logged, so the user sees no message for it.
            try
            {
                // The raw key is kept so it can be compared with big_barcode below to pick the
                // unit type.
                string sechkey = txtBarCode.Text;
                if (string.IsNullOrEmpty(sechkey))
                {
                    MessageBoxEx.Show("请输入要换购的商品!");
                    return;
                }
                // Asks for the first page of at most 50 matches for the key; any match beyond that
                // page is never seen here.
                bi_itemparam itemParam = new bi_itemparam()
                {
                    sechkey = txtBarCode.Text,
                    parent_no = "0",
                    softid = SysPara.softid,
                    pageIndex = 1,
                    queryType = QueryType.Detail,
                    pageSize = 50
                };
                List<bi_item> itemInfoList = bizIteminfo.GetItemInfoList(itemParam);
                // With no match the method returns silently and leaves the typed text in the box.
                if (itemInfoList == null || itemInfoList.Count <= 0)
                    return;
                List<bi_item> itemInfoNew = new List<bi_item>();
                //取与换货商品售价相同的商品
                itemInfoNew = itemInfoList.Where(x => x.sale_prc == wait_change_item.sale_prc).ToList();
                if (itemInfoNew.Count <= 0)
                {
                    MessageBoxEx.Show("未查询到同等价位商品，请换一个商品再试");
                    txtBarCode.Text = string.Empty;
                    return;
                }
                if (itemInfoNew.Count > 0)
                {
                    // With a single match index 0 is used directly; with several, FrmChangeSelItem
                    // returns the chosen index, and cancelling it aborts without clearing the box.
                    int i = 0;//选择商品下标
                    if (itemInfoNew.Count > 1)
                    {
                        FrmChangeSelItem frmChangeSelItem = new FrmChangeSelItem(itemInfoNew);
                        if (frmChangeSelItem.ShowDialog() == DialogResult.OK)
                        {
                            i = frmChangeSelItem.iSelItemId;
                        }
                        else
                        {
                            return;
                        }
                    }
                    //选中的商品记录
                    bi_item itemInfo = itemInfoNew[i];
                    //作品自动采集价格
                    if ((itemInfo.item_flag == "03" || itemInfo.item_flag == "01") && itemInfo.org_prc == 0)
                    {
                        // For item_flag "03" or "01" with a zero org_prc, the sale price is copied
                        // into org_prc.
                        itemInfo.org_prc = itemInfo.sale_prc;
                    }
                    // Unit type A is the default; B is chosen only when the typed key equals
                    // big_barcode exactly.
                    string unitType = "A";//是否按包装单位
                    if (itemInfo.big_barcode == sechkey)
                    {
                        unitType = "B";
                        // The same-price filter above compared sale_prc before this replacement,
                        // so a B row carries big_saleprc as its price.
                        itemInfo.sale_prc = itemInfo.big_saleprc;
                    }
                    AddDataGridRow(itemInfo, unitType);
                }
                // Cleared only on this path and on the no-same-price path; the empty-result return
                // and the cancelled selection keep the text.
                txtBarCode.Text = string.Empty;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// 添加商品（将获取的商品记录绑定到DataGrid上）
        /// </summary>
        private void AddDataGridRow(bi_item itemInfo, string unitType, bool isLoadData = false, pos_detail detailModel = null)
        {
            try
            {
                // Only two parts of the result are used: Price for the zero check below and
                // Is_integral; the row price itself still comes from itemInfo.sale_prc.
                SalePriceRet salePrice = BizPrice.GetSalePrice(itemInfo, unitType, null, 1, 0);
                // The missing-price check is skipped for item_flag "03" and for itemcs_flag "1".
                if (itemInfo.item_flag != "03" && itemInfo.itemcs_flag != "1")
                {
                    if (salePrice.Price == null || salePrice.Price.Value == 0)
                    {
                        MessageBoxEx.Show(this, "价格未录入,不能换购！");
                        return;
                    }
                }
                // This mutates the passed object; on reload that is the saved item_model itself,
                // so reloaded rows start with quantity 1.
                itemInfo.item_qty = 1;
                itemInfo.unit_type = unitType;
                itemInfo.is_integral = salePrice.Is_integral ? "1" : "0";
                // Outside colour/size trade, or when reloading, the item goes straight to one grid
                // row without a copy; a reload in colour/size trade first takes colour and size
                // from the saved detail, so no dialog appears.
                if ((SysPara.Trade != PosTrade.StoreColorSize) || isLoadData)
                {
                    if (detailModel != null && (SysPara.Trade == PosTrade.StoreColorSize) && isLoadData)
                    {
                        itemInfo.color_id = detailModel.color_id;
                        itemInfo.cm_id = detailModel.cm_id;
                        itemInfo.color_name = detailModel.color_name;
                        itemInfo.cm_name = detailModel.cm_name;
                    }

                    AddChangeGoods(itemInfo);
                    return;
                }
                List<bi_itemcolorcm> listColorCm = null;//选择的颜色尺码列表
                bi_itemcolorcm itemColorCm = null;
                int itemId = itemInfo.item_id;
                int softId = SysPara.softid;
                BizClothColorCm itemcolorCm = new BizClothColorCm();
                BizStock stock = new BizStock();
                // A non-empty colorcm_bar means the search already resolved one colour/size, so it
                // is used as is.
                if (!string.IsNullOrWhiteSpace(itemInfo.colorcm_bar))
                {
                    itemColorCm = new bi_itemcolorcm();
                    itemColorCm.color_id = itemInfo.color_id;
                    itemColorCm.color_name = itemInfo.color_name;
                    itemColorCm.cm_id = itemInfo.cm_id;
                    itemColorCm.cm_name = itemInfo.cm_name;
                    itemColorCm.colorcm_bar = itemInfo.colorcm_bar;
                }
                else
                {
                    // Colour/size rows come from stock when SysPara.Net is set and the IsShowStock
                    // setting is "1", otherwise from SelectColorCm; an empty stock list leaves an
                    // empty table and ends at the all-disabled message.
                    DataTable dt = new DataTable();
                    //判断是否有打开直营服装的库存
                    string isShowStock = BizSystem.GetValue(SysIds.IsShowStock, false);
                    if (SysPara.Net && isShowStock == "1")
                    {
                        var _list = stock.GetItemColorCm(SysPara.StockNo, itemId);
                        if (_list != null && _list.Count > 0)
                        {
                            dt = _list.ListToDataTable();
                        }
                    }
                    else
                    {
                        dt = itemcolorCm.SelectColorCm(softId, itemId, "");
                    }
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Exactly one combination is taken without asking, and its colorcm_bar is
                        // looked up in the same table by softid, item_id, color_id and cm_id.
                        if (dt.Rows.Count == 1)
                        {
                            itemColorCm = new bi_itemcolorcm();
                            itemColorCm.color_id = dt.Rows[0]["color_id"].ToIntEx();
                            itemColorCm.color_name = dt.Rows[0]["color_name"].ToStringEx();
                            itemColorCm.cm_id = dt.Rows[0]["cm_id"].ToIntEx();
                            itemColorCm.cm_name = dt.Rows[0]["cm_name"].ToStringEx();
                            DataRow[] row = dt.Select("softid =" + SysPara.softid + " and item_id=" + itemId + " and color_id=" + itemColorCm.color_id + " and cm_id=" + itemColorCm.cm_id);
                            if (row.Length > 0)
                            {
                                itemColorCm.colorcm_bar = row[0]["colorcm_bar"].ToStringEx();
                            }
                        }
                        else
                        {
                            // Several combinations open FrmColorCmPub; cancelling adds nothing,
                            // and OK returns the chosen combinations, each with its own quantity.
                            using (FrmColorCmPub frmColorCmPrice = new FrmColorCmPub(dt, itemId, itemInfo.stock_flag, "sale", SellWay.ClothGift))
                            {
                                frmColorCmPrice.StartPosition = FormStartPosition.CenterScreen;
                                if (frmColorCmPrice.ShowDialog() != DialogResult.OK)
                                {
                                    return;
                                }
                                listColorCm = frmColorCmPrice.colorcmList;
                            }
                        }
                    }
                }
                if (listColorCm != null)
                {
                    // Each chosen combination becomes its own row via a shallow copy, e.g. two
                    // sizes with quantities 1 and 2 give two rows.
                    foreach (bi_itemcolorcm colorcm in listColorCm)
                    {
                        bi_item addItemInfo = CopyEntity(itemInfo);
                        addItemInfo.color_id = colorcm.color_id;
                        addItemInfo.cm_id = colorcm.cm_id;
                        addItemInfo.item_qty = colorcm.item_qty;
                        addItemInfo.color_name = colorcm.color_name;
                        addItemInfo.cm_name = colorcm.cm_name;
                        AddChangeGoods(addItemInfo);
                    }
                }
                else if (itemColorCm != null)
                {
                    // The single resolved combination becomes one row with quantity 1.
                    bi_item addItemInfo = CopyEntity(itemInfo);
                    addItemInfo.color_id = itemColorCm.color_id;
                    addItemInfo.cm_id = itemColorCm.cm_id;
                    addItemInfo.item_qty = 1;
                    addItemInfo.color_name = itemColorCm.color_name;
                    addItemInfo.cm_name = itemColorCm.cm_name;
                    AddChangeGoods(addItemInfo);
                }
                else
                {
                    // Reached when neither a selection list nor a single combination was found.
                    MessageBoxEx.Show(this, "颜色尺码全部停用,不能销售！");
                }

            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// 添加商品
        /// </summary>
        /// <param name="itemInfo"></param>
        private void AddChangeGoods(bi_item itemInfo)
        {
            try
            {
                // Items without a name add no row, but EndEdit below still runs.
                if (itemInfo != null && !string.IsNullOrEmpty(itemInfo.item_name))
                {
                    // A row is added only when the grid holds fewer rows than flowId, e.g. 2 rows
                    // with flowId 3 adds a third row and writes index 2.
                    if (dgvChangeGoods.Rows.Count < flowId)
                        dgvChangeGoods.Rows.Add(); //添加行                    
                    //排序号
                    dgvChangeGoods["colRowNo", flowId - 1].Value = flowId;
                    //条码
                    if (string.IsNullOrWhiteSpace(itemInfo.item_barcode))
                        dgvChangeGoods["colBarCode", flowId - 1].Value = itemInfo.item_subno;
                    else
                        dgvChangeGoods["colBarCode", flowId - 1].Value = itemInfo.item_barcode;
                    //名称
                    dgvChangeGoods["colItemName", flowId - 1].Value = itemInfo.item_name;
                    //小记
                    dgvChangeGoods["col_totalAmt", flowId - 1].Value = itemInfo.sale_prc * itemInfo.item_qty;
                    //单价
                    dgvChangeGoods["col_price", flowId - 1].Value = itemInfo.sale_prc.ToDecimal();
                    //数量
                    dgvChangeGoods["colItemQty", flowId - 1].Value = itemInfo.item_qty;
                    //颜色
                    dgvChangeGoods["colColorName", flowId - 1].Value = itemInfo.color_name; //颜色;
                    //尺码
                    dgvChangeGoods["colCmName", flowId - 1].Value = itemInfo.cm_name; //尺码;
                    //bi_item
                    dgvChangeGoods["bi_item", flowId - 1].Value = itemInfo;
                    // Writing colItemQty above raises CellValueChanged, which recomputes
                    // col_totalAmt from price × quantity; the hidden bi_item cell keeps the object
                    // that GetSaleDetail reads back.
                    flowId++;//没添加一行，序号+1
                }
                // Commits the programmatic edits so the values are in place for later reads.
                dgvChangeGoods.EndEdit();

            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 单击确定按钮
        /// </summary>
        private void btnSure_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits any pending cell edit before the rows are read.
                dgvChangeGoods.EndEdit();
                if (dgvChangeGoods.Rows.Count > 0)
                {
                    // The log entry is written before the quantity check, so it is also written
                    // when the check then rejects the confirm.
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = 79.ToStringEx(),
                        sheet_no = "",
                        oper_txt = "取货换购"
                    });//打印日志

                    // GetSaleDetail rebuilds total_qty and returns null once the sum exceeds the
                    // waiting quantity; the check below then rejects it.
                    changeItem = GetSaleDetail();
                    // Nullable arithmetic: with a null waiting quantity the result is null, null <
                    // 0 is false, and the confirm passes. Example: waiting 3, rows 2 and 2 give
                    // total 4, value -1, rejected.
                    decimal? value = wait_change_item.item_qty - total_qty;
                    if (value < 0)
                    {
                        MessageBoxEx.Show("换购商品数量不得超过原商品数量，请核对！");
                        return;
                    }
                    // Setting DialogResult closes the modal form; the caller reads changeItem.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    // An empty grid is confirmed only after a Yes, and then changeItem is returned
                    // as null rather than as an empty list.
                    DialogResult result = MessageBoxEx.Show("换购商品列表为空，若原商品存在已换购商品也将被清空，是否继续?", MessageBoxButtons.YesNo);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                    changeItem = null;
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

        }

        /// <summary>
        /// 单击取消按钮
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form returns Cancel to ShowDialog, and changeItem is left unchanged.
            this.Close();
        }

        /// <summary>
        /// 输入条码的地方的输入回车键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the box runs the same search as the button; the handlers ignore their
            // sender and event arguments, so null is passed.
            if (e.KeyCode == Keys.Return)
            {
                btnSearch_Click(null, null);
                return;
            }
        }

        /// <summary>
        /// 窗口按键事件
        /// </summary>
        private void FrmVipStorOutChangeGoods_KeyDown(object sender, KeyEventArgs e)
        {
            // F1, F2, F3 and F6 call the matching button handlers; other keys fall through
            // unchanged.
            if (e.KeyCode == Keys.F1) //查找
            {
                btnSearch_Click(null, null);
                return;
            }
            if (e.KeyCode == Keys.F2) //改数量
            {
                btnChangePty_Click(null, null);
                return;
            }
            if (e.KeyCode == Keys.F3) //结算
            {
                btnSure_Click(null, null);
                return;
            }
            if (e.KeyCode == Keys.F6) //删除
            {
                btnDelete_Click(null, null);
                return;
            }
        }
        #endregion

        /// <summary>
        /// 根据DataGridView里面所有的记录获取要销售的小票明细
        /// </summary>
        /// <returns></returns>
        private List<pos_detail> GetSaleDetail()
        {
            // sheetsort is never incremented, so every A-unit line gets unit_pack 1.
            int sheetsort = 1;      //小票明细排序号
            List<pos_detail> dtl_s = new List<pos_detail>();    //小票明细表
            // Reset first so repeated confirm attempts do not add to an earlier sum.
            total_qty = 0;
            foreach (DataGridViewRow row in dgvChangeGoods.Rows)
            {
                // Rows without a stored bi_item are skipped and add nothing to total_qty.
                bi_item item = (bi_item)row.Cells["bi_item"].Value;

                if (item == null) continue;

                pos_detail detail = new pos_detail();//小票明细
                // The absolute value is used, so a quantity of -2 counts as 2.
                detail.sub_qty = Math.Abs(row.Cells["colItemQty"].Value.ToDecimal());
                this.total_qty = total_qty + detail.sub_qty;
                // Returns as soon as the running sum exceeds the waiting quantity; total_qty then
                // holds that partial sum.
                decimal? vv = wait_change_item.item_qty - total_qty;
                if (vv < 0)
                    return null;
                // Taken from the subtotal cell, which CellValueChanged keeps as price × quantity.
                detail.real_amt = Math.Abs(row.Cells["col_totalAmt"].Value.ToDecimal());//实收金额
                detail.input_bar = item.item_barcode;               //录入条码
                detail.item_id = item.item_id;                      //商品ID
                detail.old_itemId = wait_change_item.item_id;
                detail.item_name = item.item_name;                  //商品名称
                detail.item_subno = item.item_subno;                //货号
                detail.item_flag = item.item_flag;           //商品类型
                detail.cls_no = item.cls_no;                         //大类编码
                detail.brand_no = item.brand_no;                     //品牌编码
                detail.ml_amt = 0;                                  //毛利额(以.后台计算)
                decimal synGetPrice = 0;

                // A or empty unit type uses sale_prc; B uses big_saleprc when positive, otherwise
                // sale_prc × unit_factor, e.g. 5 × 12 = 60, and records big_barcode as the input
                // barcode.
                if (item.unit_type == "A" || string.IsNullOrEmpty(item.unit_type))
                {                                                   //单位类型(A基本单位、B大包装单位)
                    synGetPrice = item.sale_prc;
                }
                else
                {
                    synGetPrice = item.big_saleprc <= 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
                    detail.input_bar = item.big_barcode;

                }
                detail.vip_prc = item.vip_prc;
                detail.sale_man = saleMan;
                //同步获取的销售员，按此加载
                if (!string.IsNullOrEmpty(item.item_memo))
                    detail.sale_man = item.item_memo;
                detail.org_prc = synGetPrice;       //原价 
                // Original amount is |quantity × original price|, e.g. 3 × 13.33 = 39.99.
                detail.org_amt = Math.Abs(row.Cells["colItemQty"].Value.ToDecimal() * synGetPrice);
                // Unlike the amounts above, the price is taken as it is, without Math.Abs.
                detail.real_prc = row.Cells["col_price"].Value.ToDecimal(); //实售价
                detail.sell_way = "A";                                //销售方式(A销售B退货)
                // Taken from the row number cell, which btnDelete_Click renumbers after each
                // removal.
                detail.sheet_sort = row.Cells["colRowNo"].Value.ToIntEx();//小票排序号
                detail.softid = SysPara.softid.ToStringEx();               //软件ID
                detail.power_id = "";                               //沽清更新权限ID（所有商品都用一把钥匙，所以不用管）
                // An empty unit type matches neither branch, so unit_no and unit_pack keep their
                // defaults even though the price logic above treats empty as A.
                if (item.unit_type == "A")                               //单位类型(A基本单位、B大包装单位)
                {
                    detail.unit_no = item.unit_no;                       //单位编码
                    detail.unit_pack = sheetsort;                        //(基本)单位包装
                }
                else if (item.unit_type == "B")
                {
                    detail.unit_no = item.maxunit_no;                        //单位编码
                    detail.unit_pack = item.unit_factor;                     //(基本)单位包装
                }
                detail.unit_type = item.unit_type;                       //单位类型(A基本单位、B大包装单位)
                detail.sale_memo = "取货换购";                             //销售备注
                detail.is_print = item.print_flag;                    //是否打印
                detail.oper_date = DateTimeEx.GetNowLongDate;      //操作员时间
                detail.item_flag = item.item_flag;                   //是否特殊管理
                detail.is_itemcs = item.itemcs_flag;                  //是否套餐商品

                detail.pack_no = item.master_id;                     //套餐关联主表ID
                detail.item_size = item.item_size;                   //尺寸ID
                // Combo lines get is_itemcs "2" and org_amt set to the single price, e.g. quantity
                // 3 at 10 gives 10, not 30.
                if (item.itemcs_flag == "1")                           //为套餐
                {
                    detail.is_itemcs = "2";
                    detail.pack_no = item.master_id;
                    detail.org_amt = synGetPrice;                    //明细原价
                }
                // Colour and size are copied only in colour/size trade.
                if (SysPara.Trade == PosTrade.StoreColorSize)
                {
                    detail.color_id = item.color_id;
                    detail.cm_id = item.cm_id;
                    detail.color_name = item.color_name;
                    detail.cm_name = item.cm_name;
                }
                // The bi_item kept here is what the Load handler passes back to AddDataGridRow
                // when the form is reopened with these lines.
                detail.item_model = item;
                dtl_s.Add(detail);

            }
            return dtl_s;
        }

        /// <summary>
        /// 单击删除按钮
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                {
                    // The row number of the current cell's row is checked, but the selected row is
                    // removed; with full-row, single selection these are normally the same row.
                    if (dgvChangeGoods.Rows.Count > 0)
                    {
                        if (dgvChangeGoods.Rows[dgvChangeGoods.CurrentCell.RowIndex].Cells["colRowNo"].Value.ToIntEx() >= 1)
                            dgvChangeGoods.Rows.Remove(dgvChangeGoods.SelectedRows[0]);
                    }
                }
                // Renumbers the remaining rows 1..n and sets flowId to n + 1, e.g. deleting the
                // middle of 3 rows leaves 1, 2 and flowId 3.
                int row = 1; //行号
                for (int i = 0; i < dgvChangeGoods.RowCount; i++)
                {
                    dgvChangeGoods["colRowNo", i].Value = row;
                    row++;
                }
                flowId = row;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 换购DataGridView按键事件
        /// </summary>
        private void dgvChangeGoods_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete and Backspace in the grid act like the delete button.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
                btnDelete_Click(sender, e);
        }

        private void FrmVipStorOutChangeGoods_Load(object sender, EventArgs e)
        {
            // If the item is no longer found, the labels keep their placeholder texts and no saved
            // lines are reloaded.
            bi_item item = bizIteminfo.GetItemInfoNoLimit(wait_change_item.item_id.ToStringEx());
            if (item == null)
            {
                MessageBoxEx.Show(string.Format("待换货的商品不存在。{0}", wait_change_item.item_id));
                return;
            }
            //取分店最低售价
            bi_distprc distPrice = BizPrice.SetMinBranchPrice(item, "AS");
            // The price set here is the one the search filter matches against: the branch minimum
            // item_prc when one is returned, otherwise the catalog sale_prc.
            if (distPrice != null)
                wait_change_item.sale_prc = distPrice.item_prc;
            else
                wait_change_item.sale_prc = item.sale_prc;
            lblBarCode.Text = wait_change_item.item_barcode;
            lblItemName.Text = wait_change_item.item_name;
            lblQty.Text = wait_change_item.item_qty.ToStringEx();
            lblSalePrc.Text = wait_change_item.sale_prc.ToStringEx();
            // Nothing to reload when no saved lines were passed in.
            if (this.detail_models == null || this.detail_models.Count <= 0)
                return;

            foreach (var model in this.detail_models)
            {
                // Every saved line is reloaded with its own saved unit type.
                AddDataGridRow(model.item_model, model.unit_type, true, model);
            }
        }
        /// <summary>
        /// Uses the search box as the input for the new quantity of the selected row.
        /// </summary>
        private void btnChangePty_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvChangeGoods == null || dgvChangeGoods.SelectedRows.Count <= 0)
                    return;
                if (string.IsNullOrEmpty(txtBarCode.Text))
                {
                    MessageBoxEx.Show(this, "请输入要改数量的数据值!");
                    return;
                }
                decimal temp;
                // Any decimal is accepted, including zero or negative; zero clears the subtotal,
                // and GetSaleDetail later takes absolute values. The box is not cleared
                // afterwards.
                if (!decimal.TryParse(txtBarCode.Text, out temp))
                {
                    MessageBoxEx.Show(this, "输入有误,请确认!");
                    return;
                }
                // Writing colItemQty raises CellValueChanged, which recomputes the subtotal.
                if (dgvChangeGoods.SelectedRows.Count > 0)
                    dgvChangeGoods["colItemQty", dgvChangeGoods.SelectedRows[0].Index].Value = temp;
                else
                    MessageBoxEx.Show(this, "没有选择任何行!");
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// DataGridView里面的数量有改动的时候进行检查
        /// </summary>
        private void dgvChangeGoods_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The subtotal is recomputed only for quantity edits. A zero price leaves the old
            // subtotal, and a zero quantity clears it. For example, a price of 13.33 with quantity 2 gives 26.66.
            if (e.RowIndex == -1 || dgvChangeGoods.Columns[e.ColumnIndex].Name != "colItemQty")
                return;

            // This also runs for the programmatic quantity writes in AddChangeGoods and
            // btnChangePty_Click.
            if (dgvChangeGoods["col_price", e.RowIndex].Value.ToDecimal() == 0)
                return;
            if (dgvChangeGoods["colItemQty", e.RowIndex].Value.ToDecimal() == 0)
            {
                dgvChangeGoods["col_totalAmt", e.RowIndex].Value = 0m;
                return;
            }
            dgvChangeGoods["col_totalAmt", e.RowIndex].Value = dgvChangeGoods["col_price", e.RowIndex].Value.ToDecimal() * dgvChangeGoods["colItemQty", e.RowIndex].Value.ToDecimal();
        }

        /// <summary>
        /// Makes a shallow copy so each colour/size row gets its own bi_item while sharing the
        /// other field values.
        /// </summary>
        private T CopyEntity<T>(T obj)
        {
            try
            {
                // MemberwiseClone is protected on object, so it is reached through reflection;
                // reference-type fields stay shared, and any failure is logged and returns the
                // type's default value.
                MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
                T obj2 = (T)clone.Invoke(obj, null);
                return obj2;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return default(T);
        }
    }
}
