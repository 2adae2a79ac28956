/*
 * Lists today's held sales (sheet type "31") and shows the lines and tastes of the chosen one, so
 * it can be resumed or deleted. Loading or querying runs GetSheetList, which asks BizSale for a
 * page of masters and passes them to QuerySheet; that fills the sheet grid and loads the first
 * sheet through GetSaleDetail, Showlistdetail and Showlisttaste. Entering another sheet row, or
 * selecting another line, reloads the lower grids. The posSale field holds the sale loaded last,
 * and OK reads it together with the selected grid row before raising SetFetchSale1 and closing.
 * Delete removes the selected held sale through BizSale, reloads the list and writes an operation
 * log.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.ResourcesEx.Properties;
using MILELOR.Food.POS.Service;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MILELOR.Food.POS.FrmDelivery
{
    public partial class FrmFetchSale : Base.FormBase
    {
        /// <summary>
        /// Service for the master list, the full sale lookup and the delete, kept for the life of
        /// the form.
        /// </summary>
        BizSale bizSale = new BizSale();
        BizItem bizItem = new BizItem();
        /// <summary>
        /// Raw result of the last GetSale call; GetSaleDetail replaces it on each load.
        /// </summary>
        PageQueryResult<PosSaleParam> posSaleInfo = new PageQueryResult<PosSaleParam>();
        /// <summary>
        /// The sale loaded last; GetFetch and dgvDetail_SelectionChanged read its details and
        /// tastes, so it must belong to the row the user sees.
        /// </summary>
        PosSaleParam posSale = new PosSaleParam();
        FrmWait frmwait = null;
        /// <summary>
        /// Page size and page index sent with every list query; nothing in this form changes
        /// iIndex, so the first page of up to 50 sheets is always requested.
        /// </summary>
        int iPage = 50;
        int iIndex = 1;

        public FrmFetchSale()
        {
            InitializeComponent();
        }

        public event Action<List<bi_itemParam>, string, vip_infoParam, ZDVipInfo, string, string, string> SetFetchSale;
        void DoSetFetchSale(List<bi_itemParam> listItem, string sheetno, vip_infoParam vipobj, ZDVipInfo zdvipobj, string sale_man, string org_sheet, string desk_no)
        {
            if (SetFetchSale != null)
                SetFetchSale(listItem, sheetno, vipobj, zdvipobj, sale_man, org_sheet, desk_no);
        }
        /// <summary>
        /// Raised on OK with, in order: the loaded sale, its sheet number, the member record (null
        /// when there is none or the lookup fails), a second member slot that this form passes as
        /// null, the first line's sale_man, org_sheet, tablet number, free amount, whole-sheet
        /// discount rate and memo.
        /// </summary>
        public event Action<PosSaleParam, string, vip_infoParam, ZDVipInfo, string, string, string, decimal, decimal,string> SetFetchSale1;
        void DoSetFetchSale1(PosSaleParam posSale, string sheetno, vip_infoParam vipobj, ZDVipInfo zdvipobj, string sale_man, string org_sheet,string tablet_no,decimal freeamt, decimal discount,string memo)
        {
            // With no subscriber nothing is raised, and OK just closes the form.
            if (SetFetchSale1 != null)
                SetFetchSale1(posSale, sheetno, vipobj, zdvipobj, sale_man, org_sheet, tablet_no,freeamt,discount,memo);
        }

        /// <summary>
        /// Fills the sheet list when the form opens and puts focus on it so keys move through
        /// sheets.
        /// </summary>
        private void FrmFetchSale_Load(object sender, EventArgs e)
        {
            GetSheetList();
            this.dgvSheetlist.Focus();
        }

        /// <summary>
        /// 获得挂单列表 
        /// </summary>
        private void GetSheetList()
        {
            // Any exception is only logged, so the grids can be left cleared or half filled.
            try
            {
                // All three grids are cleared first, so a query that returns nothing shows no
                // lines or tastes from the sheet shown before.
                this.dgvSheetlist.Rows.Clear();
                this.dgvDetail.Rows.Clear();
                this.dgvTaste.Rows.Clear();

                // Today's date as yyyyMMdd is sent as operDate together with the typed sheet
                // number.
                string prev_date = DateTime.Now.ToString("yyyyMMdd");
                string sheetno = this.txtSheetNo.Text.Trim();
                PosSaleParam popsalePara = new PosSaleParam();
                popsalePara.sheetNo = sheetno;
                popsalePara.operDate = prev_date;
                popsalePara.sheet_type = "31"; //单据类型为挂单
                popsalePara.iPageIndex = iIndex;
                popsalePara.iPageSize = iPage;
                popsalePara.master = new pos_master();

                // The tablet filter is set only when the box holds more than whitespace; otherwise
                // the master has no tablet number.
                if (!string.IsNullOrEmpty(this.txttablet_no.Text.Trim()))
                    popsalePara.master.tablet_no = this.txttablet_no.Text;

                // When LstResult is null the sheet grid stays empty.
                PageQueryResult<pos_master> posReslut = bizSale.GetMasterLst(popsalePara);
                if (posReslut.LstResult != null)
                {
                    // The InvokeRequired check lets this run from a worker thread; on the UI
                    // thread it fills the grid directly.
                    if (this.dgvSheetlist.InvokeRequired)
                        this.dgvSheetlist.Invoke(new ThreadStart(() =>
                        {
                            QuerySheet(posReslut.LstResult);
                        }));
                    else
                        QuerySheet(posReslut.LstResult);

                    sheetno = posReslut.LstResult.FirstOrDefault().sheet_no;

                }
                else
                {
                    this.dgvSheetlist.Rows.Clear();
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmFetchSale), ex);
            }
        }


        /// <summary>
        /// Adds one row per master, numbered from 1, writing each cell into the row just added
        /// (Rows.Count - 1), then loads the first sheet's lines so the lower grids match row 0. An
        /// empty or null list only moves focus to the sheet number box.
        /// </summary>
        void QuerySheet(List<pos_master> listmaster)
        {
            try
            {
                if (listmaster != null && listmaster.Count > 0)
                {
                    int rowno = 1;
                    foreach (var master in listmaster)
                    {
                        this.dgvSheetlist.Rows.Add();
                        this.dgvSheetlist["CloNo", this.dgvSheetlist.Rows.Count - 1].Value = rowno;
                        this.dgvSheetlist["sheet_no", this.dgvSheetlist.Rows.Count - 1].Value = master.sheet_no;
                        this.dgvSheetlist["oper_date", this.dgvSheetlist.Rows.Count - 1].Value = master.oper_date;
                        // The total column shows the master's real_amt.
                        this.dgvSheetlist["pay_amt", this.dgvSheetlist.Rows.Count - 1].Value = master.real_amt;
                        this.dgvSheetlist["oper_id", this.dgvSheetlist.Rows.Count - 1].Value = master.oper_id;

                        this.dgvSheetlist["Vip_No", this.dgvSheetlist.Rows.Count - 1].Value = master.vip_no;
                        this.dgvSheetlist["pos_memo", this.dgvSheetlist.Rows.Count - 1].Value = master.pos_memo;
                        this.dgvSheetlist["org_sheet", this.dgvSheetlist.Rows.Count - 1].Value = master.sheet_no;
                        this.dgvSheetlist["tablet_no", this.dgvSheetlist.Rows.Count - 1].Value = master.tablet_no;
                        this.dgvSheetlist["freeamt", this.dgvSheetlist.Rows.Count - 1].Value = master.free_amt; ;
                        this.dgvSheetlist["discount", this.dgvSheetlist.Rows.Count - 1].Value = master.discount;
                        rowno++;
                    }

                    // Loads details for the first row, the same sheet that GetFetch reads if the
                    // user does not move the selection.
                    if (this.dgvSheetlist.Rows.Count > 0)
                    {
                        string strSheetNo = Utils.ToStringEx(this.dgvSheetlist["sheet_no", 0].Value);
                        GetSaleDetail(strSheetNo);
                    }
                    this.dgvSheetlist.Focus();
                }
                else
                {
                    this.txtSheetNo.Focus();
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmFetchSale), ex);
            }
        }

        /// <summary>
        /// Fetches the whole sale for this terminal's softId and sheet number; on success it stores
        /// the result in posSale and shows its lines, and failures go to WriteLog.
        /// </summary>
        void GetSaleDetail(string sheetNo)
        {
            try
            {
                // The result is kept in fields because the resume and taste handlers read posSale
                // later; a failed lookup leaves posSale empty.
                posSale = new PosSaleParam();
                posSaleInfo = bizSale.GetSale(SysParam.softId, sheetNo);

                if (posSaleInfo.bResult)
                {
                    posSale = posSaleInfo.Result;
                    // When details is null the line and taste grids are left as they are.
                    if (posSaleInfo.Result.details != null)
                    {
                        if (this.dgvDetail.InvokeRequired)
                            this.dgvDetail.Invoke(new ThreadStart(() =>
                            {
                                Showlistdetail(posSaleInfo.Result.details, posSaleInfo.Result.posTastes);
                            }));
                        else
                            Showlistdetail(posSaleInfo.Result.details, posSaleInfo.Result.posTastes);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Writes one row per sale line, flagged 1 in colIsPrimary. A line with child dishes gets a
        /// "[套]" prefix and is followed by one row per child, flagged 0. Child rows have no row
        /// number, so numbering counts main lines only; for line A with two children and then line
        /// B, the rows read 1 A, blank, blank, 2 B.
        /// </summary>
        void Showlistdetail(List<pos_detail> listdetail, List<pos_detailtaste> listtaste)
        {
            try
            {
                // An empty or null list leaves the grid untouched, so callers clear it first.
                if (listdetail != null && listdetail.Count > 0)
                {
                    this.dgvDetail.Rows.Clear();
                    int rowno = 1;
                    foreach (var detail in listdetail)
                    {
                        this.dgvDetail.Rows.Add();
                        this.dgvDetail["RowNo", this.dgvDetail.Rows.Count - 1].Value = rowno;
                        this.dgvDetail["input_bar", this.dgvDetail.Rows.Count - 1].Value = detail.input_bar;
                        // The price column shows the line's real_amt, not real_prc.
                        this.dgvDetail["real_prc", this.dgvDetail.Rows.Count - 1].Value = detail.real_amt;
                        this.dgvDetail["sub_qty", this.dgvDetail.Rows.Count - 1].Value = detail.sub_qty;
                        var unitno = detail.unit_no;
                        if (string.IsNullOrEmpty(unitno))
                        {
                            unitno = detail.item_size; //这里如果没有单位就显示大小规格规格
                        }
                        this.dgvDetail["unit_no", this.dgvDetail.Rows.Count - 1].Value = unitno;
                        this.dgvDetail["colReMark", this.dgvDetail.Rows.Count - 1].Value = detail.sale_memo;
                        this.dgvDetail["colSheetNo", this.dgvDetail.Rows.Count - 1].Value = detail.sheet_no;
                        // The hidden sheet number, sort number and item id are the key used to
                        // find a row's tastes and, in GetFetch, its sale line.
                        this.dgvDetail["colSheetSort", this.dgvDetail.Rows.Count - 1].Value = detail.sheet_sort;
                        this.dgvDetail["colItemId", this.dgvDetail.Rows.Count - 1].Value = detail.item_id;
                        this.dgvDetail["item_SubNo", this.dgvDetail.Rows.Count - 1].Value = detail.item_subno;
                        // GetFetch builds items only from rows flagged 1; child rows are reached
                        // through their parent line.
                        this.dgvDetail["colIsPrimary", this.dgvDetail.Rows.Count - 1].Value = 1;
                        rowno++;

                        //显示菜子
                        if (detail.posDetails != null && detail.posDetails.Count > 0)
                        {
                            this.dgvDetail["item_name", this.dgvDetail.Rows.Count - 1].Value = "[套]" + detail.item_name;
                            foreach (var child in detail.posDetails)
                            {
                                this.dgvDetail.Rows.Add();
                                this.dgvDetail["input_bar", this.dgvDetail.Rows.Count - 1].Value = child.input_bar;
                                this.dgvDetail["item_name", this.dgvDetail.Rows.Count - 1].Value = child.child_name;
                                // For a child row the price column holds its add_range and the
                                // quantity column its cs_qty.
                                this.dgvDetail["real_prc", this.dgvDetail.Rows.Count - 1].Value = child.add_range;
                                this.dgvDetail["sub_qty", this.dgvDetail.Rows.Count - 1].Value = child.cs_qty;
                                this.dgvDetail["colSheetNo", this.dgvDetail.Rows.Count - 1].Value = child.sheet_no;
                                this.dgvDetail["colSheetSort", this.dgvDetail.Rows.Count - 1].Value = child.child_sort;
                                // A child row keeps child_id in colItemId, so selecting it shows
                                // the child's own tastes, which are keyed the same way.
                                this.dgvDetail["colItemId", this.dgvDetail.Rows.Count - 1].Value = child.child_id;
                                this.dgvDetail["item_SubNo", this.dgvDetail.Rows.Count - 1].Value = child.item_subno;
                                this.dgvDetail["colIsPrimary", this.dgvDetail.Rows.Count - 1].Value = 0;

                                this.dgvDetail["colChgId", this.dgvDetail.Rows.Count - 1].Value = child.chg_id;
                            }
                        }
                        else
                        {
                            this.dgvDetail["item_name", this.dgvDetail.Rows.Count - 1].Value = detail.item_name;
                        }
                    }

                    // Shows the tastes of row 0 by matching sheet_no, sheet_sort and item_id; a
                    // null listtaste makes Where throw ArgumentNullException, which the catch
                    // logs.
                    if (this.dgvDetail.Rows.Count > 0)
                    {
                        string strSheetno = Utils.ToStringEx(this.dgvDetail["colSheetNo", 0].Value);
                        int item_id = Utils.ToIntEx(this.dgvDetail["colItemId", 0].Value);
                        int sheetsort = Utils.ToIntEx(this.dgvDetail["colSheetSort", 0].Value);
                        List<pos_detailtaste> listtastes = listtaste.Where(p => p.sheet_no == strSheetno && p.sheet_sort == sheetsort && p.item_id == item_id).ToList();
                        Showlisttaste(listtastes);
                    }
                    this.dgvDetail.Focus();

                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmFetchSale), ex);
            }
        }

        /// <summary>
        /// Writes one row per taste, numbered from 1. A null or empty list leaves the grid as it
        /// was, so callers clear it first.
        /// </summary>
        void Showlisttaste(List<pos_detailtaste> listdetailtaste)
        {
            try
            {
                if (listdetailtaste != null && listdetailtaste.Count > 0)
                {
                    this.dgvTaste.Rows.Clear();
                    int rowno = 1;
                    foreach (var detailtaste in listdetailtaste)
                    {
                        string strType = "";
                        // Code "01" maps to a cooking-method label and "02" to a flavour label;
                        // any other code leaves the hidden type column blank.
                        switch (detailtaste.taste_type)
                        {
                            case "01":
                                strType = "做法";
                                break;
                            case "02":
                                strType = "口味";
                                break;
                        }

                        this.dgvTaste.Rows.Add();
                        this.dgvTaste["colRowNo", this.dgvTaste.Rows.Count - 1].Value = rowno;
                        this.dgvTaste["colTasteName", this.dgvTaste.Rows.Count - 1].Value = detailtaste.teste_txt;
                        this.dgvTaste["colTasteType", this.dgvTaste.Rows.Count - 1].Value = strType;
                        // Shows the taste's surcharge amount.
                        this.dgvTaste["colAddRange", this.dgvTaste.Rows.Count - 1].Value = detailtaste.add_range;
                        rowno++;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmFetchSale), ex);
            }
        }

        #region 按钮,关闭
        /// <summary>
        /// Opens the on-screen number pad, which types into the sheet number box.
        /// </summary>
        private void btnKeySheetNo_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowNumBorad(this, this.txtSheetNo, true);
        }

        /// <summary>
        /// Same number pad, typing into the tablet number box.
        /// </summary>
        private void btnKeyDeskNo_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowNumBorad(this, this.txttablet_no, false);
        }

        /// <summary>
        /// Closes without raising SetFetchSale1, so nothing is resumed.
        /// </summary>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The click handler returns before GetFetch runs, because the Task only queues GetFetch
        /// onto the UI thread.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // GetFetch is marshalled back to the UI thread through Invoke, so every grid and
            // control access inside it happens on the UI thread.
            Task initTask = new Task(() =>
            {
                this.Invoke(new Action(GetFetch));
            });
            initTask.Start();
        }

        /// <summary>
        /// Builds an item for each main row in the line grid from posSale and the item master,
        /// collects each item's child dishes with their tastes, then raises SetFetchSale1 with
        /// posSale and closes. The taste and child objects changed here come from posSale's own
        /// lists, so the subscriber sees those changes through the posSale it receives.
        /// </summary>
        void GetFetch()
        {
            try
            {
                pos_master posmaster = posSale.master;
                List<pos_detail> posdetails = posSale.details;
                List<pos_detailtaste> posdetailstaste = posSale.posTastes;

                pos_bi_item bitem;
                bi_itemParam itempara;
                List<bi_itemParam> listbitem = new List<bi_itemParam>();

                Thread.Sleep(100);
                // With no selected sheet row the user is told there is no held sale and focus
                // returns to the sheet number box.
                if (this.dgvSheetlist.SelectedRows.Count > 0)
                {
                    vip_infoParam vipobj = null;
                    // All header values come from the selected grid row, not from posSale.master.
                    string sheetno = Utils.ToStringEx(this.dgvSheetlist["sheet_no", this.dgvSheetlist.SelectedRows[0].Index].Value);
                    string vipno = Utils.ToStringEx(this.dgvSheetlist["Vip_No", this.dgvSheetlist.SelectedRows[0].Index].Value);
                    string org_sheet = Utils.ToStringEx(this.dgvSheetlist["org_sheet", this.dgvSheetlist.SelectedRows[0].Index].Value);

                    string tabletNo = Utils.ToStringEx(this.dgvSheetlist["tablet_no", this.dgvSheetlist.SelectedRows[0].Index].Value);
                    decimal freeamt = Utils.ToDecimal(this.dgvSheetlist["freeamt", this.dgvSheetlist.SelectedRows[0].Index].Value);
                    decimal discount = Utils.ToDecimal(this.dgvSheetlist["discount", this.dgvSheetlist.SelectedRows[0].Index].Value);
                    string memo = Utils.ToStringEx(this.dgvSheetlist["pos_memo", this.dgvSheetlist.SelectedRows[0].Index].Value);

                    // The member lookup runs only when the row has a member number; if it fails,
                    // vipobj stays null and the resume still goes ahead.
                    if (!string.IsNullOrEmpty(vipno))
                    {
                        PageQueryResult<vip_infoParam> result = new BizVipInfo().GetVipInfo(vipno);
                        if (result.bResult)
                        {
                            vipobj = result.Result;
                        }
                    }

                    string sale_man = string.Empty;
                    // sale_man is taken from the first line; an empty details list throws here,
                    // and the catch shows the generic error message.
                    sale_man = posdetails[0].sale_man;

                    for (int j = 0; j < this.dgvDetail.Rows.Count; j++)
                    {
                        int sheetsort = Utils.ToIntEx(this.dgvDetail.Rows[j].Cells["colSheetSort"].Value);
                        int item_id = Utils.ToIntEx(this.dgvDetail.Rows[j].Cells["colItemId"].Value);
                        int isprimary = Utils.ToIntEx(this.dgvDetail.Rows[j].Cells["colIsPrimary"].Value);

                        // Child rows carry flag 0 and are handled through their parent's
                        // posDetails below.
                        if (isprimary == 0)
                        {
                            //子菜跳过
                            continue;
                        }

                        for (int i = 0; i < posdetails.Count; i++)
                        {
                            // A sale line matches a grid row when its softid, sheet number, sort
                            // number and item id all agree.
                            if (posdetails[i].softid == SysParam.softId && posdetails[i].sheet_no == sheetno
                            && posdetails[i].sheet_sort == sheetsort && posdetails[i].item_id == item_id)
                            {
                                // If the item master record is missing, break stops the search for
                                // this row and the row adds no item.
                                itempara = bizItem.GetItemInfo(item_id, "");
                                if (itempara == null)
                                {
                                    break;   
                                }

                                bitem = new pos_bi_item();
                                bitem.item_name = posdetails[i].item_name; 
                                bitem.real_prc = posdetails[i].real_prc;
                                bitem.real_amt = posdetails[i].real_amt;
                                bitem.item_barcode = posdetails[i].input_bar;
                                // sub_qty, item_id and unit_pack are read with .Value; a null in
                                // any of them throws and ends the whole resume in the catch.
                                bitem.item_qty = posdetails[i].sub_qty.Value;
                                bitem.gd_qty = posdetails[i].sub_qty.Value;
                                bitem.item_id = posdetails[i].item_id.Value;
                                bitem.item_subno = posdetails[i].item_subno;
                                bitem.unit_factor = posdetails[i].unit_pack.Value;
                                bitem.unit_type = posdetails[i].unit_type; 
                                bitem.spec_sheet = posdetails[i].spec_sheet;
                                bitem.spec_type = posdetails[i].spec_type; 
                                bitem.item_memo = posdetails[i].sale_memo;
                                bitem.big_vipprc = itempara.big_vipprc;
                                bitem.big_saleprc = itempara.big_saleprc;
                                bitem.maxunit_no = itempara.maxunit_no;
                                // sale_prc comes from the held line's org_prc, while org_prc, the
                                // vip and big-unit prices, units and flags come from the current
                                // item master.
                                bitem.sale_prc = Utils.ToDecimal(posdetails[i].org_prc);
                                bitem.unit_no = itempara.unit_no;
                                bitem.org_prc = itempara.org_prc;
                                bitem.item_flag = itempara.item_flag;
                                bitem.stock_flag = itempara.stock_flag;
                                bitem.integral_rate = itempara.integral_rate;
                                bitem.itemcs_flag = itempara.itemcs_flag;
                                bitem.item_size = posdetails[i].item_size;
                                bitem.cls_no = posdetails[i].cls_no;
                                bitem.isPrimary = true;

                                int item_id2 = posdetails[i].item_id.Value;
                                List<pos_detailtaste> listtaste = posdetailstaste.Where(p => p.sheet_no == sheetno && p.sheet_sort == sheetsort && p.item_id == item_id).ToList();

                                if (listtaste != null && listtaste.Count > 0)
                                {
                                    foreach (pos_detailtaste t in posdetailstaste)
                                    {
                                        t.qty_dou = "0"; //主菜带出的做法或口味，第二份子菜不取做法和口味
                                        t.isFetch = true;
                                    }
                                }
                                bitem.detailtaste = posdetailstaste;

                                //取出子菜信息
                                List<pos_detailcs> listdetailcs = new List<pos_detailcs>();
                                // For each child dish its tastes are picked by sheet number, the
                                // parent's sort number and the child's id, marked with qty_dou "0"
                                // and isFetch, and attached to the child before it is added to
                                // detailcs.
                                if (posdetails[i].posDetails != null && posdetails[i].posDetails.Count > 0)
                                {
                                    List<pos_detailtaste> listtaste2 = null;
                                    foreach (var child in posdetails[i].posDetails)
                                    {
                                        listtaste2 = new List<pos_detailtaste>();
                                        int chgId = child.child_id;
                                        listtaste2 = posdetailstaste.Where(p => p.sheet_no == sheetno && p.sheet_sort == sheetsort && p.item_id == chgId).ToList();
                                        if (listtaste2 != null && listtaste2.Count > 0)
                                        {
                                            foreach (pos_detailtaste t in listtaste2)
                                            {
                                                t.qty_dou = "0"; //主菜带出的做法或口味，第二份子菜不取做法和口味
                                                t.isFetch = true;
                                            }

                                        }
                                        child.detailTastes = listtaste2;

                                        listdetailcs.Add(child);
                                    }


                                }
                                bitem.detailcs = listdetailcs;

                                listbitem.Add(bitem);
                                // Only the first matching sale line is used for each grid row.
                                break;
                            }
                        }
                    }
                    // The second member argument is always null here.
                    DoSetFetchSale1(posSale, sheetno, vipobj, null, sale_man, org_sheet, tabletNo, freeamt, discount,memo);

                    // The form closes only after the subscriber has returned.
                    this.Close();
                }
                else
                {
                    MessageBoxEx.Show(this,"没有任何挂单");
                    this.txtSheetNo.Focus();
                    this.txtSheetNo.SelectAll();
                }

            }
            catch (Exception ex)
            {
                // On any exception the form stays open and a generic error message is shown.
                Log.WriteLog(typeof(FrmFetchSale), ex);
                MessageBoxEx.Show("取单发生异常错误!");
            }
        }

        #endregion

        #region 焦点事件
        /// <summary>
        /// RowEnter supplies the entered row index before the current row changes, so e.RowIndex is
        /// used rather than the selection. The line grid is cleared first; a blank sheet number
        /// then leaves it empty and keeps the previous posSale.
        /// </summary>
        private void dgvSheetlist_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            dgvDetail.Rows.Clear();
            if (dgvSheetlist != null && dgvSheetlist.Rows.Count > 0)
            {
                string strSheetno = Utils.ToStringEx(this.dgvSheetlist["sheet_no", e.RowIndex].Value);
                if (!string.IsNullOrEmpty(strSheetno))
                {
                    GetSaleDetail(strSheetno);
                }
            }


        }
        #endregion

        #region 查询
        /// <summary>
        /// Reruns the list query with the current sheet and tablet filters, always from the first
        /// page.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            GetSheetList();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {

                // Nothing happens when the list is empty.
                if (this.dgvSheetlist.Rows.Count == 0)
                {
                    return;
                }
                if (MessageBoxEx.ShowQuestion("确认删除挂单") == System.Windows.Forms.DialogResult.OK)
                {
                    // The sheet comes from the selected row; with rows but no selection
                    // SelectedRows[0] throws and the catch only logs it.
                    string sheetno = Utils.ToStringEx(this.dgvSheetlist["sheet_no", this.dgvSheetlist.SelectedRows[0].Index].Value);
                    if (!string.IsNullOrEmpty(sheetno))
                    {
                        // On success the list is reloaded first and the delete is then logged with
                        // operation type "6" and the sheet number.
                        bool bresult = bizSale.DelFetch(sheetno);
                        if (bresult)
                        {
                            MessageBoxEx.Show("删除成功");
                            GetSheetList();
                            BizLog.AddOperLog(new pos_log()
                            {
                                oper_type = Utils.ToStringEx(6),
                                sheet_no = sheetno,
                                oper_txt = "删除挂单"
                            });
                        }
                        else
                        {
                            MessageBoxEx.Show("删除失败！");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmFetchSale), ex);
            }
        }
        #endregion

        #region dgvDetail
        /// <summary>
        /// Clears the taste grid and fills it with posSale's tastes that match the current line
        /// row's sheet number, sort number and item id. A row with a blank sheet number shows
        /// nothing; a null posTastes throws inside Where and is logged.
        /// </summary>
        private void dgvDetail_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                this.dgvTaste.Rows.Clear();
                if (dgvDetail != null && dgvDetail.Rows.Count > 0 && dgvDetail.CurrentRow != null)
                {
                    string sheet_no = Utils.ToStringEx(dgvDetail.CurrentRow.Cells["colSheetNo"].Value);
                    int sheet_sort = Utils.ToIntEx(dgvDetail.CurrentRow.Cells["colSheetSort"].Value);
                    int item_id = Utils.ToIntEx(dgvDetail.CurrentRow.Cells["colItemId"].Value);
                    if (!string.IsNullOrWhiteSpace(sheet_no))
                    {
                        List<pos_detailtaste> listtastes = posSale.posTastes.Where(p => p.sheet_no == sheet_no && p.sheet_sort == sheet_sort && p.item_id == item_id).ToList();
                        Showlisttaste(listtastes);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmFetchSale), ex);
            }
        }

        #endregion
    }
}
