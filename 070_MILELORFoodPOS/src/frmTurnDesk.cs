/*
 * Moves dish lines from a source desk's sale sheet onto a target desk's sheet. On load both sheets
 * are fetched through BizSale.GetSale: the source lines fill the left grid (dgvAllList) and the
 * target's existing lines fill the right grid (dgvSelList) with colIsNew "0". The arrow buttons
 * copy rows between the grids and mark moved rows colIsNew "1"; each moved row carries its
 * pos_detail in a hidden cell and its item info in the row Tag. The RowEnter handlers widen a
 * selection to linked lines. On OK only the "1" rows become pos_detail records, which go to the
 * TurnDesk service, and on success one operation log is written on each sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using System.Reflection;
using System.Threading.Tasks;
using MILELOR.SrvProxy;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS
{
    public partial class FrmTurnDesk : MILELOR.Food.POS.Base.FormBase
    {
        /// <summary>
        /// Display name of the source desk, shown in brackets after its number on load.
        /// </summary>
        string maindr_name = null;
        /// <summary>
        /// Only assigned by the background task in GetSaleSheetNo; read into param.master.sheet_no
        /// when the desk status is "BC".
        /// </summary>
        string sheetNo = null;
        /// <summary>
        /// Source sheet number, set on load from deskInfo.mainsheet_no; used as the sheet of the
        /// first log entry and inside both log texts.
        /// </summary>
        string sheet_no = null;
        /// <summary>
        /// Target sheet number, set on load from deskInfo.sheet_no and stamped onto every detail
        /// built in btnOk_Click.
        /// </summary>
        string new_sheet_no = null;
        /// <summary>
        /// sign_time of the target sheet's master record, captured on load and sent back as
        /// param.master.sign_time.
        /// </summary>
        string mastersign_time = null;
        /// <summary>
        /// Written into power_id of both operation logs; stays empty unless the caller sets it
        /// before the form is shown.
        /// </summary>
        public string AuthUserId = string.Empty;
        /// <summary>
        /// Rebuilt on each OK click (cleared first), so a retry after a failed service call does
        /// not send earlier lines twice.
        /// </summary>
        List<pos_detail> detailList = new List<pos_detail>();
        /// <summary>
        /// Replaced by the constructor argument; Load also writes the source master's sign_time
        /// into it.
        /// </summary>
        bi_deskroom_statusParam deskInfo = new bi_deskroom_statusParam();
        BizSale bizSale = new BizSale();
        BizItem bizItem = new BizItem();

        /// <summary>
        /// Stores the desk pair only; the grids are filled later, in the Load handler.
        /// </summary>
        public FrmTurnDesk(string _maindr_name, bi_deskroom_statusParam _deskInfo)
        {
            InitializeComponent();
            maindr_name = _maindr_name;
            deskInfo = _deskInfo;
        }

        /// <summary>
        /// Fills both grids from the server, source sheet first and then target sheet; any
        /// exception stops the fill and leaves the rows added so far.
        /// </summary>
        private void FrmTurnDesk_Load(object sender, EventArgs e)
        {
            try
            {
                // Produces labels such as maindr_no "A01" with name "Hall" giving "A01(Hall)"; the
                // target label uses dr_no and dr_name the same way.
                lblmaindr_no.Text = deskInfo.maindr_no + "(" + maindr_name + ")";
                lbldr_no.Text = deskInfo.dr_no + "(" + deskInfo.dr_name + ")";

                // Reads the source desk's sheet; when Result is null the left grid stays empty and
                // the target sheet is still read.
                PageQueryResult<PosSaleParam> res = bizSale.GetSale(SysParam.softId, deskInfo.mainsheet_no);
                if (res.Result != null)
                {
                    if (res.Result.master != null)
                    {
                        // Keeps the source master's sign_time in deskInfo so btnOk_Click can send
                        // it as Mastermainsign_time.
                        deskInfo.Mastermainsign_time = res.Result.master.sign_time;
                    }
                    List<pos_detail> lst = res.Result.details;
                    sheet_no = deskInfo.mainsheet_no;
                    // Highest sheet_sort goes on top, e.g. sorts 1, 2, 3 are listed as 3, 2, 1.
                    lst = lst.OrderByDescending(p => p.sheet_sort).ToList();

                    int rowIndex = 0;
                    foreach (pos_detail posDetail in lst)
                    {
                        // One item lookup per line; the returned bi_itemParam becomes the row Tag,
                        // which btnOk_Click later casts to read the print flags.
                        bi_itemParam iteminfo = bizItem.GetItemInfo(Utils.ToIntEx(posDetail.item_id), posDetail.item_size);
                        rowIndex = dgvAllList.Rows.Add();
                        dgvAllList.Rows[rowIndex].Cells["ColId"].Value = iteminfo.item_id;
                        dgvAllList.Rows[rowIndex].Cells["ColSort"].Value = posDetail.sheet_sort;
                        // Lines with tmpitem_flag "1" show their own tmpitem_name instead of the
                        // catalog item name.
                        if (posDetail.tmpitem_flag == "1") dgvAllList.Rows[rowIndex].Cells["ColName"].Value = posDetail.tmpitem_name;
                        else dgvAllList.Rows[rowIndex].Cells["ColName"].Value = iteminfo.item_name;
                        // real_prc is read through .Value, so a line without a price throws here
                        // and ends the fill via the catch.
                        dgvAllList.Rows[rowIndex].Cells["ColPrc"].Value = posDetail.real_prc.Value.ToString("0.00");
                        // The chained assignment puts sub_qty into both ColQty and ColOldQty; the
                        // old quantity is the upper bound checked in dgvAllList_CellEndEdit.
                        dgvAllList.Rows[rowIndex].Cells["ColQty"].Value = dgvAllList.Rows[rowIndex].Cells["ColOldQty"].Value = posDetail.sub_qty;
                        dgvAllList.Rows[rowIndex].Cells["ColOrgSort"].Value = posDetail.org_sort;
                        // The whole pos_detail is kept in this hidden cell; btnOk_Click reads
                        // unit, post and discount fields from it.
                        dgvAllList.Rows[rowIndex].Cells["cSaleDetail"].Value = posDetail;
                        dgvAllList.Rows[rowIndex].Cells["sign_time"].Value = posDetail.sign_time;
                        dgvAllList.Rows[rowIndex].Tag = iteminfo;
                    }
                }

                //查找新桌台的菜品记录
                res = bizSale.GetSale(SysParam.softId, deskInfo.sheet_no);
                // Same fill for the target sheet, but these rows get no Tag and no sale-detail
                // cell.
                if (res.Result != null)
                {
                    if (res.Result.master != null)
                    {
                        // Target master sign_time, kept for param.master in btnOk_Click.
                        mastersign_time = res.Result.master.sign_time;
                    }
                    List<pos_detail> lst = res.Result.details;
                    new_sheet_no = deskInfo.sheet_no;
                    lst = lst.OrderByDescending(p => p.sheet_sort).ToList();

                    int rowIndex = 0;
                    foreach (pos_detail posDetail in lst)
                    {
                        bi_itemParam iteminfo = bizItem.GetItemInfo(Utils.ToIntEx(posDetail.item_id), posDetail.item_size);
                        rowIndex = dgvSelList.Rows.Add();
                        // "0" marks a line that was already on the target; btnDelLst_Click refuses
                        // to move it back and btnOk_Click skips it.
                        dgvSelList.Rows[rowIndex].Cells["colIsNew"].Value = "0";
                        dgvSelList.Rows[rowIndex].Cells["ColItemId"].Value = iteminfo.item_id;
                        dgvSelList.Rows[rowIndex].Cells["ColItemSort"].Value = posDetail.sheet_sort;
                        if (posDetail.tmpitem_flag == "1") dgvSelList.Rows[rowIndex].Cells["ColItemName"].Value = posDetail.tmpitem_name;
                        else dgvSelList.Rows[rowIndex].Cells["ColItemName"].Value = iteminfo.item_name;
                        dgvSelList.Rows[rowIndex].Cells["ColItemPrc"].Value = posDetail.real_prc.Value.ToString("0.00");
                        dgvSelList.Rows[rowIndex].Cells["ColItemQty"].Value = dgvSelList.Rows[rowIndex].Cells["ColItemOldQty"].Value = posDetail.sub_qty;
                        dgvSelList.Rows[rowIndex].Cells["ColItemOrgSort"].Value = posDetail.org_sort;
                        dgvSelList.Rows[rowIndex].Cells["newsign_time"].Value = posDetail.sign_time;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the form stays open with whatever rows were filled.
                Log.WriteLog(typeof(FrmTurnDesk), ex);
            }
        }

        /// <summary>
        /// Copies every source row into the target grid as a moved row (colIsNew "1") and empties
        /// the source grid afterwards.
        /// </summary>
        private void btnAddAllLst_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvAllList.Rows.Count > 0)
                {
                    int RowIndex = 0;
                    int tmpIndex = 0;
                    int tmpOrgIndex = 0;
                    foreach (DataGridViewRow r in dgvAllList.Rows)
                    {
                        RowIndex = dgvSelList.Rows.Add();
                        dgvSelList.Rows[RowIndex].Cells["ColItemId"].Value = r.Cells["ColId"].Value;
                        dgvSelList.Rows[RowIndex].Cells["ColItemSort"].Value = r.Cells["ColSort"].Value;
                        dgvSelList.Rows[RowIndex].Cells["ColItemOrgSort"].Value = r.Cells["ColOrgSort"].Value;
                        dgvSelList.Rows[RowIndex].Cells["ColItemName"].Value = r.Cells["ColName"].Value;
                        // The price text is parsed and re-formatted to two decimals, e.g. "12.5"
                        // becomes "12.50".
                        dgvSelList.Rows[RowIndex].Cells["ColItemPrc"].Value = Utils.ToDecimal(r.Cells["ColPrc"].Value).ToString("0.00");
                        dgvSelList.Rows[RowIndex].Cells["ColItemQty"].Value = r.Cells["ColQty"].Value;
                        dgvSelList.Rows[RowIndex].Cells["colIsNew"].Value = "1";
                        dgvSelList.Rows[RowIndex].Cells["colSaleDetail"].Value = r.Cells["cSaleDetail"].Value;
                        dgvSelList.Rows[RowIndex].Cells["newsign_time"].Value = r.Cells["sign_time"].Value;
                        // The item info travels in the Tag so btnOk_Click can cast it to
                        // bi_itemParam.
                        dgvSelList.Rows[RowIndex].Tag = r.Tag;
                        // With more than one source row left, rows linked to the first selected
                        // source row are selected as well, using the sort/org-sort rule described
                        // at dgvAllList_RowEnter.
                        if (dgvAllList.Rows.Count > 1)
                        {
                            tmpIndex = Utils.ToIntEx(dgvAllList.SelectedRows[0].Cells["ColSort"].Value);
                            tmpOrgIndex = Utils.ToIntEx(dgvAllList.SelectedRows[0].Cells["ColOrgSort"].Value);
                            for (int i = 0; i < dgvAllList.Rows.Count; i++)
                            {
                                if (Utils.ToIntEx(dgvAllList.Rows[i].Cells["ColOrgSort"].Value) == tmpIndex || (tmpOrgIndex != 0 && Utils.ToIntEx(dgvAllList.Rows[i].Cells["ColOrgSort"].Value) == tmpOrgIndex) || Utils.ToIntEx(dgvAllList.Rows[i].Cells["ColSort"].Value) == tmpIndex || Utils.ToIntEx(dgvAllList.Rows[i].Cells["ColSort"].Value) == tmpOrgIndex)
                                {
                                    dgvAllList.Rows[i].Selected = true;
                                }
                            }
                        }
                        // Takes the first target row as the reference and selects the target rows
                        // linked to it that have the same colIsNew value.
                        tmpIndex = Utils.ToIntEx(dgvSelList.Rows[0].Cells["ColItemSort"].Value);
                        tmpOrgIndex = Utils.ToIntEx(dgvSelList.Rows[0].Cells["ColItemOrgSort"].Value);
                        int isNew = Utils.ToIntEx(dgvSelList.Rows[0].Cells["colIsNew"].Value);
                        for (int i = 0; i < dgvSelList.Rows.Count; i++)
                        {
                            if (Utils.ToIntEx(dgvSelList.Rows[i].Cells["colIsNew"].Value) == isNew)
                            {
                                if (Utils.ToIntEx(dgvSelList.Rows[i].Cells["ColItemOrgSort"].Value) == tmpIndex || (tmpOrgIndex != 0 && Utils.ToIntEx(dgvSelList.Rows[i].Cells["ColItemOrgSort"].Value) == tmpOrgIndex) || Utils.ToIntEx(dgvSelList.Rows[i].Cells["ColItemSort"].Value) == tmpIndex || Utils.ToIntEx(dgvSelList.Rows[i].Cells["ColItemSort"].Value) == tmpOrgIndex)
                                {
                                    dgvSelList.Rows[i].Selected = true;
                                }
                            }
                        }
                    }
                    // Source rows are removed only after every row has been copied.
                    dgvAllList.Rows.Clear();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmTurnDesk), ex);
            }
        }

        /// <summary>
        /// Moves just the selected source rows into the target grid, marks them colIsNew "1" and
        /// removes each from the source grid after copying it.
        /// </summary>
        private void btnAddLst_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvAllList.SelectedRows.Count > 0)
                {
                    int RowIndex = 0;
                    int tmpIndex = 0;
                    int tmpOrgIndex = 0;
                    foreach (DataGridViewRow r in dgvAllList.SelectedRows)
                    {
                        RowIndex = dgvSelList.Rows.Add();
                        dgvSelList.Rows[RowIndex].Cells["ColItemId"].Value = r.Cells["ColId"].Value;
                        dgvSelList.Rows[RowIndex].Cells["ColItemSort"].Value = r.Cells["ColSort"].Value;
                        dgvSelList.Rows[RowIndex].Cells["ColItemOrgSort"].Value = r.Cells["ColOrgSort"].Value;
                        dgvSelList.Rows[RowIndex].Cells["ColItemName"].Value = r.Cells["ColName"].Value;
                        // The price is copied as the already formatted text from the source cell,
                        // without re-parsing.
                        dgvSelList.Rows[RowIndex].Cells["ColItemPrc"].Value = r.Cells["ColPrc"].Value;
                        dgvSelList.Rows[RowIndex].Cells["ColItemQty"].Value = r.Cells["ColQty"].Value;
                        dgvSelList.Rows[RowIndex].Cells["colIsNew"].Value = "1";
                        dgvSelList.Rows[RowIndex].Cells["colSaleDetail"].Value = r.Cells["cSaleDetail"].Value;
                        dgvSelList.Rows[RowIndex].Cells["newsign_time"].Value = r.Cells["sign_time"].Value;
                        dgvSelList.Rows[RowIndex].Tag = r.Tag;
                        // Removal happens right after the copy, so each selected row appears in
                        // only one grid.
                        dgvAllList.Rows.Remove(r);
                        // After a removal, rows linked to the first still-selected source row are
                        // selected again, so the rest of a linked group follows in the same move.
                        if (dgvAllList.Rows.Count > 1)
                        {
                            tmpIndex = Utils.ToIntEx(dgvAllList.SelectedRows[0].Cells["ColSort"].Value);
                            tmpOrgIndex = Utils.ToIntEx(dgvAllList.SelectedRows[0].Cells["ColOrgSort"].Value);
                            for (int i = 0; i < dgvAllList.Rows.Count; i++)
                            {
                                if (Utils.ToIntEx(dgvAllList.Rows[i].Cells["ColOrgSort"].Value) == tmpIndex || (tmpOrgIndex != 0 && Utils.ToIntEx(dgvAllList.Rows[i].Cells["ColOrgSort"].Value) == tmpOrgIndex) || Utils.ToIntEx(dgvAllList.Rows[i].Cells["ColSort"].Value) == tmpIndex || Utils.ToIntEx(dgvAllList.Rows[i].Cells["ColSort"].Value) == tmpOrgIndex)
                                {
                                    dgvAllList.Rows[i].Selected = true;
                                }
                            }
                        }
                        // As in btnAddAllLst_Click, the target rows linked to target row 0, with
                        // the same colIsNew value, are selected.
                        tmpIndex = Utils.ToIntEx(dgvSelList.Rows[0].Cells["ColItemSort"].Value);
                        tmpOrgIndex = Utils.ToIntEx(dgvSelList.Rows[0].Cells["ColItemOrgSort"].Value);
                        int isNew = Utils.ToIntEx(dgvSelList.Rows[0].Cells["colIsNew"].Value);
                        for (int i = 0; i < dgvSelList.Rows.Count; i++)
                        {
                            if (Utils.ToIntEx(dgvSelList.Rows[i].Cells["colIsNew"].Value) == isNew)
                            {
                                if (Utils.ToIntEx(dgvSelList.Rows[i].Cells["ColItemOrgSort"].Value) == tmpIndex || (tmpOrgIndex != 0 && Utils.ToIntEx(dgvSelList.Rows[i].Cells["ColItemOrgSort"].Value) == tmpOrgIndex) || Utils.ToIntEx(dgvSelList.Rows[i].Cells["ColItemSort"].Value) == tmpIndex || Utils.ToIntEx(dgvSelList.Rows[i].Cells["ColItemSort"].Value) == tmpOrgIndex)
                                {
                                    dgvSelList.Rows[i].Selected = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmTurnDesk), ex);
            }
        }

        /// <summary>
        /// Copies every target row back into the source grid and clears the target grid; only id,
        /// sort, sign time, name, price and quantity are copied, whatever the colIsNew value.
        /// </summary>
        private void btnDelAllLst_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvSelList.Rows.Count > 0)
                {
                    int RowIndex = 0;
                    foreach (DataGridViewRow r in dgvSelList.Rows)
                    {
                            RowIndex = dgvAllList.Rows.Add();
                            dgvAllList.Rows[RowIndex].Cells["ColId"].Value = r.Cells["ColItemId"].Value;
                            dgvAllList.Rows[RowIndex].Cells["ColSort"].Value = r.Cells["ColItemSort"].Value;
                            dgvAllList.Rows[RowIndex].Cells["sign_time"].Value = r.Cells["newsign_time"].Value;
                            dgvAllList.Rows[RowIndex].Cells["ColName"].Value = r.Cells["ColItemName"].Value;
                            dgvAllList.Rows[RowIndex].Cells["ColPrc"].Value = r.Cells["ColItemPrc"].Value;
                            dgvAllList.Rows[RowIndex].Cells["ColQty"].Value = r.Cells["ColItemQty"].Value;
                    }
                    dgvSelList.Rows.Clear();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmTurnDesk), ex);
            }
        }

        /// <summary>
        /// Moves selected target rows back to the source grid, but only rows marked colIsNew "1".
        /// </summary>
        private void btnDelLst_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvSelList.SelectedRows.Count > 0)
                {
                    int RowIndex = 0;
                    int tmpIndex = 0;
                    int tmpOrgIndex = 0;
                    foreach (DataGridViewRow r in dgvSelList.SelectedRows)
                    {
                        // Only rows moved in during this session may return, because only they
                        // carry the sale detail and Tag needed to rebuild a source row.
                        if (Utils.ToStringEx(r.Cells["colIsNew"].Value) == "1")
                        {
                            RowIndex = dgvAllList.Rows.Add();
                            dgvAllList.Rows[RowIndex].Cells["ColId"].Value = r.Cells["ColItemId"].Value;
                            dgvAllList.Rows[RowIndex].Cells["ColSort"].Value = r.Cells["ColItemSort"].Value;
                            dgvAllList.Rows[RowIndex].Cells["ColOrgSort"].Value = r.Cells["ColItemOrgSort"].Value;
                            dgvAllList.Rows[RowIndex].Cells["ColName"].Value = r.Cells["ColItemName"].Value;
                            dgvAllList.Rows[RowIndex].Cells["ColPrc"].Value = r.Cells["ColItemPrc"].Value;
                            dgvAllList.Rows[RowIndex].Cells["ColQty"].Value = r.Cells["ColItemQty"].Value;
                            dgvAllList.Rows[RowIndex].Cells["cSaleDetail"].Value = r.Cells["colSaleDetail"].Value;
                            dgvAllList.Rows[RowIndex].Cells["sign_time"].Value = r.Cells["newsign_time"].Value;
                            dgvAllList.Rows[RowIndex].Tag = r.Tag;
                            // The row is removed from the target as soon as its copy exists in the
                            // source grid.
                            dgvSelList.Rows.Remove(r);
                            // Re-selects the target rows linked to the first still-selected target
                            // row; isNew is read here but the match below does not filter on it.
                            if (dgvSelList.Rows.Count > 1)
                            {
                                tmpIndex = Utils.ToIntEx(dgvSelList.SelectedRows[0].Cells["ColItemSort"].Value);
                                tmpOrgIndex = Utils.ToIntEx(dgvSelList.SelectedRows[0].Cells["ColItemOrgSort"].Value);
                                int isNew = Utils.ToIntEx(dgvSelList.SelectedRows[0].Cells["colIsNew"].Value);
                                for (int i = 0; i < dgvSelList.Rows.Count; i++)
                                {
                                    if (Utils.ToIntEx(dgvSelList.Rows[i].Cells["ColItemOrgSort"].Value) == tmpIndex || (tmpOrgIndex != 0 && Utils.ToIntEx(dgvSelList.Rows[i].Cells["ColItemOrgSort"].Value) == tmpOrgIndex) || Utils.ToIntEx(dgvSelList.Rows[i].Cells["ColItemSort"].Value) == tmpIndex || Utils.ToIntEx(dgvSelList.Rows[i].Cells["ColItemSort"].Value) == tmpOrgIndex)
                                    {
                                        dgvSelList.Rows[i].Selected = true;
                                    }
                                }
                            }
                            // Re-selects the source rows linked to the first selected source row
                            // after the row has been returned.
                            tmpIndex = Utils.ToIntEx(dgvAllList.SelectedRows[0].Cells["ColSort"].Value);
                            tmpOrgIndex = Utils.ToIntEx(dgvAllList.SelectedRows[0].Cells["ColOrgSort"].Value);
                            for (int i = 0; i < dgvAllList.Rows.Count; i++)
                            {
                                if (Utils.ToIntEx(dgvAllList.Rows[i].Cells["ColOrgSort"].Value) == tmpIndex || (tmpOrgIndex != 0 && Utils.ToIntEx(dgvAllList.Rows[i].Cells["ColOrgSort"].Value) == tmpOrgIndex) || Utils.ToIntEx(dgvAllList.Rows[i].Cells["ColSort"].Value) == tmpIndex || Utils.ToIntEx(dgvAllList.Rows[i].Cells["ColSort"].Value) == tmpOrgIndex)
                                {
                                    dgvAllList.Rows[i].Selected = true;
                                }
                            }
                        }
                        else
                        {
                            // Tells the user that the selected dish was not moved over and cannot
                            // be changed; the break stops the loop, so rows already returned stay
                            // returned.
                            MessageBoxEx.Show("当前选中菜品不是移过来的，不能改动");
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmTurnDesk), ex);
            }
        }

        /// <summary>
        /// Builds the moved lines, asks for confirmation, calls the TurnDesk service and writes
        /// logs on success; any exception is logged and the form stays open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            pos_detail sale_detail = null;
            try
            {
                detailList.Clear();
                bool del = false;
                // Looks for at least one moved row; rows that were already on the target do not
                // count.
                for (int i = 0; i < dgvSelList.Rows.Count; i++)
                {
                    if (Utils.ToStringEx(dgvSelList.Rows[i].Cells["colIsNew"].Value) == "1")
                    {
                        del = true;
                        break;
                    }
                }

                // With no moved rows the user is told the moved list is empty and to use Cancel to
                // leave; nothing is sent.
                if (dgvSelList.Rows.Count <= 0 || del == false)
                {
                    MessageBoxEx.ShowConfirm("已转项目为空，如要退出请直接点取消");
                    return;
                }
                foreach (DataGridViewRow r in dgvSelList.Rows)
                {
                    // Only moved rows become new details; existing target lines are left to the
                    // server as they are.
                    if (Utils.ToStringEx(r.Cells["colIsNew"].Value) == "1")
                    {
                        pos_detail pdlModel = new pos_detail();
                        pdlModel.item_id = Utils.ToIntEx(r.Cells["ColItemId"].Value);
                        pdlModel.sheet_sort = Utils.ToIntEx(r.Cells["ColItemSort"].Value);
                        pdlModel.item_name = Utils.ToStringEx(r.Cells["ColItemName"].Value);
                        pdlModel.org_sort = Utils.ToIntEx(r.Cells["ColItemOrgSort"].Value);
                        // The Tag set when the row was moved supplies the print flag here and the
                        // two print flags below.
                        pdlModel.is_print = ((bi_itemParam)r.Tag).print_flag;
                        // The branch number comes from BizBranch.GetBranchNo using the model's
                        // class number and the item id.
                        pdlModel.branch_no = BizBranch.GetBranchNo(pdlModel.cls_no, pdlModel.item_id);
                        // The source line's own pos_detail supplies unit, post and discount
                        // fields, which the grids do not show.
                        sale_detail = (pos_detail)r.Cells["colSaleDetail"].Value;
                        // isNew true together with the target sheet number below places each line
                        // on the target sheet.
                        pdlModel.isNew = true;
                        pdlModel.softid = SysParam.softId;
                        pdlModel.sheet_no = new_sheet_no;
                        pdlModel.unit_pack = sale_detail.unit_pack;
                        pdlModel.unit_type = sale_detail.unit_type;
                        pdlModel.is_itemcs = sale_detail.is_itemcs;
                        pdlModel.csprn_flag = ((bi_itemParam)r.Tag).csprn_flag;
                        pdlModel.manyprn_flag = ((bi_itemParam)r.Tag).manyprn_flag;
                        pdlModel.post_flag = sale_detail.post_flag;
                        pdlModel.post_time = sale_detail.post_time;
                        // newsign_time holds the source line's sign_time, copied along when the
                        // row was moved.
                        pdlModel.sign_time = Utils.ToStringEx(r.Cells["newsign_time"].Value);
                        pdlModel.discount = sale_detail.discount;
                        detailList.Add(pdlModel);
                    }
                }
                // The master record always carries the target sheet's sign_time; its other fields
                // are filled only for status "BC".
                bi_deskroom_statusParam param = new bi_deskroom_statusParam();
                BizResult result = new BizResult();
                param.master = new pos_master();
                param.master.sign_time = mastersign_time;
                
                {
                    // For status "BC" the master gets zero amounts, the current operator, terminal
                    // and branch, the current date, and sheetNo as its sheet number.
                    if (deskInfo.desk_status == "BC")
                    {
                        param.master.appr_flag = "0";
                        param.master.branch_jg = SysParam.BranchNo;
                        param.master.cust_addr = string.Empty;
                        param.master.cust_name = string.Empty;
                        param.master.cust_tel = string.Empty;
                        param.master.deal_no = SysParam.DealNo;
                        param.master.free_amt = 0;
                        param.master.jh_no = SysParam.Jh;
                        param.master.ml_amt = 0;
                        param.master.oper_date = DateTime.Now;
                        param.master.oper_id = SysParam.operId;
                        param.master.order_amt = 0;
                        param.master.order_no = string.Empty;
                        param.master.org_amt = 0;
                        param.master.pay_amt = 0;
                        param.master.pay_status = "00";
                        param.master.real_amt = 0;
                        param.master.ret_flag = string.Empty;
                        param.master.sale_type = "00";
                        param.master.sect_no = "01";
                        param.master.service_amt = 0;
                        param.master.oper_txt = DateTimeEx.GetNowDate;
                        param.master.service_man = string.Empty;
                        param.master.sheet_no = sheetNo;
                        param.master.sheet_type = "11";
                        param.master.softid = SysParam.softId;
                        param.master.vip_no = string.Empty;
                        param.master.zk_man = string.Empty;
                    }
                }
                // Asks whether to move the source desk to the target desk; any answer other than
                // OK leaves the form open and sends nothing.
                if (MessageBoxEx.ShowQuestion("确定要把桌台 " + deskInfo.maindr_no + " 转到桌台 " + deskInfo.dr_no + " ？") == DialogResult.OK)
                {
                    param.softid = SysParam.softId;
                    param.oper_id = SysParam.operId;
                    param.branch_jg = SysParam.BranchNo;
                    param.maindr_no = deskInfo.maindr_no;
                    param.dr_no = deskInfo.dr_no;
                    // Both sheet numbers and all three sign times are sent with the details.
                    param.mainsheet_no = deskInfo.mainsheet_no;
                    param.sheet_no = deskInfo.sheet_no;
                    param.mainsign_time = deskInfo.mainsign_time;
                    param.sign_time = deskInfo.sign_time;
                    param.Mastermainsign_time = deskInfo.Mastermainsign_time;
                    param.detailList = detailList;
                    // The request is tagged with the 换台 business type.
                    param.bizType = BizType.换台;
                    // The cloud flag picks the service proxy; both proxies get the same query
                    // model and parameter object.
                    if (SysParam.IsCloudModel)
                    {
                        result = AliSrvProxy.WebRequest(pubQueryModel.TurnDesk, param);
                    }
                    else
                    {
                        result = PosProxy.WebRequest(pubQueryModel.TurnDesk, param);
                    }

                    if (result.bResult)
                    {
                        string oper_txt = string.Empty;
                        // Lists the moved sort numbers, e.g. sorts 3 and 5 give "序号:3,序号:5," with
                        // a trailing comma.
                        for (int i = 0; i < detailList.Count; i++)
                        {
                            oper_txt += "序号:" + detailList[i].sheet_sort.ToString() + ",";
                        }

                        // First log goes on the source sheet and names the target sheet the lines
                        // were moved to.
                        BizLog.AddOperLog(new pos_log()
                            {
                                oper_type = Utils.ToStringEx((int)LogType.TurnItem),
                                sheet_no = sheet_no,
                                power_id = AuthUserId,
                                oper_txt = oper_txt + "转菜到：" + deskInfo.sheet_no
                            }
                            );

                        // Second log goes on the target sheet and names the source sheet the lines
                        // came from, followed by the same list.
                        BizLog.AddOperLog(new pos_log()
                        {
                            oper_type = Utils.ToStringEx((int)LogType.TurnItem),
                            sheet_no = deskInfo.sheet_no,
                            power_id = AuthUserId,
                            oper_txt = "由" + sheet_no + "转来菜" + oper_txt
                        }
                            );
                        MessageBoxEx.Show("转台成功");
                        // DialogResult OK lets the caller know the move succeeded before the form
                        // closes.
                        this.DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        // On failure the service's error text is shown and the form stays open so
                        // the user can retry.
                        MessageBoxEx.Show(result.errMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmTurnDesk), ex);
            }
        }

        /// <summary>
        /// Closes without setting DialogResult, so a dialog caller sees Cancel.
        /// </summary>
        private void btnCance_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region 获取一个点菜单号
        /// <summary>
        /// Starts a background task that asks BizCommon for a new sheet number and stores it in
        /// sheetNo; the method returns at once, so sheetNo is set only when the task finishes, and
        /// task errors are only logged.
        /// </summary>
        private void GetSaleSheetNo()
        {
            Task task1 = new Task(() =>
            {
                try
                {
                    pos_sheetnoResult res = BizCommon.GetSheetNo();
                    sheetNo = res.sheetNo;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(MethodInfo.GetCurrentMethod().DeclaringType, ex);
                }
            }
            );
            task1.Start();
        }

        #endregion

        /// <summary>
        /// Extends the selection in the source grid to every row linked to the entered row; rows
        /// already selected stay selected.
        /// </summary>
        private void dgvAllList_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int tmpIndex = Utils.ToIntEx(dgvAllList.Rows[e.RowIndex].Cells["ColSort"].Value);
                int tmpOrgIndex = Utils.ToIntEx(dgvAllList.Rows[e.RowIndex].Cells["ColOrgSort"].Value);
                for (int i = 0; i < dgvAllList.Rows.Count; i++)
                {
                    // A row matches when its org sort equals the entered sort, its org sort equals
                    // a non-zero entered org sort, or its sort equals either value; e.g. entering
                    // sort 7 with org sort 5 selects row 5, row 7 and any row whose org sort is 5
                    // or 7.
                    if (Utils.ToIntEx(dgvAllList.Rows[i].Cells["ColOrgSort"].Value) == tmpIndex || (tmpOrgIndex != 0 && Utils.ToIntEx(dgvAllList.Rows[i].Cells["ColOrgSort"].Value) == tmpOrgIndex) || Utils.ToIntEx(dgvAllList.Rows[i].Cells["ColSort"].Value) == tmpIndex || Utils.ToIntEx(dgvAllList.Rows[i].Cells["ColSort"].Value) == tmpOrgIndex)
                    {
                        dgvAllList.Rows[i].Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmTurnDesk), ex);
            }
        }

        /// <summary>
        /// Same linked-row selection for the target grid, limited to rows with the same colIsNew
        /// value, so existing and moved lines are never selected together.
        /// </summary>
        private void dgvSelList_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int tmpIndex = Utils.ToIntEx(dgvSelList.Rows[e.RowIndex].Cells["ColItemSort"].Value);
                int tmpOrgIndex = Utils.ToIntEx(dgvSelList.Rows[e.RowIndex].Cells["ColItemOrgSort"].Value);
                int isNew = Utils.ToIntEx(dgvSelList.Rows[e.RowIndex].Cells["colIsNew"].Value);
                for (int i = 0; i < dgvSelList.Rows.Count; i++)
                {
                    if (Utils.ToIntEx(dgvSelList.Rows[i].Cells["colIsNew"].Value) == isNew)
                    {
                        if (Utils.ToIntEx(dgvSelList.Rows[i].Cells["ColItemOrgSort"].Value) == tmpIndex || (tmpOrgIndex != 0 && Utils.ToIntEx(dgvSelList.Rows[i].Cells["ColItemOrgSort"].Value) == tmpOrgIndex) || Utils.ToIntEx(dgvSelList.Rows[i].Cells["ColItemSort"].Value) == tmpIndex || Utils.ToIntEx(dgvSelList.Rows[i].Cells["ColItemSort"].Value) == tmpOrgIndex)
                        {
                            dgvSelList.Rows[i].Selected = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmTurnDesk), ex);
            }
        }

        /// <summary>
        /// Checks an edited source quantity against the line's original quantity and resets it on a
        /// bad value.
        /// </summary>
        private void dgvAllList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string colName = dgvAllList.Columns[e.ColumnIndex].Name;
            if (colName == "ColQty")
            {
                // Despite the names, price holds the new quantity and oldprice the original one
                // from ColOldQty.
                decimal price = Utils.ToDecimal(dgvAllList.Rows[e.RowIndex].Cells["ColQty"].Value);
                decimal oldprice = Utils.ToDecimal(dgvAllList.Rows[e.RowIndex].Cells["ColOldQty"].Value);
                // E.g. with an original 3: entering -1, or 5, shows a message and puts back 3;
                // entering 0 is refused since 3 is above zero; entering 2 is kept and the row
                // selected.
                if (price < 0)
                {
                    MessageBoxEx.Show(this,"数量不能小于0！");
                    dgvAllList.Rows[e.RowIndex].Cells["ColQty"].Value = oldprice;
                }
                else if (price == 0 && oldprice > 0)
                {
                    MessageBoxEx.Show(this,"非赠送品项数量不能为0！");
                    dgvAllList.Rows[e.RowIndex].Cells["ColQty"].Value = oldprice;
                }
                else if (price > oldprice)
                {
                    MessageBoxEx.Show(this,"数量不能大于品项数量！");
                    dgvAllList.Rows[e.RowIndex].Cells["ColQty"].Value = oldprice;
                }
                else
                    dgvAllList.Rows[e.RowIndex].Selected = true;
            }
        }

        /// <summary>
        /// Same quantity check for the target grid, using ColItemOldQty as the original quantity; a
        /// zero original allows a zero entry in both grids.
        /// </summary>
        private void dgvSelList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string colName = dgvSelList.Columns[e.ColumnIndex].Name;
            if (colName == "ColItemQty")
            {
                decimal price = Utils.ToDecimal(dgvSelList.Rows[e.RowIndex].Cells["ColItemQty"].Value);
                decimal oldprice = Utils.ToDecimal(dgvSelList.Rows[e.RowIndex].Cells["ColItemOldQty"].Value);
                if (price < 0)
                {
                    MessageBoxEx.Show(this,"数量不能小于0！");
                    dgvSelList.Rows[e.RowIndex].Cells["ColItemQty"].Value = oldprice;
                }
                else if (price == 0 && oldprice > 0)
                {
                    MessageBoxEx.Show(this, "非赠送品项数量不能为0！");
                    dgvSelList.Rows[e.RowIndex].Cells["ColItemQty"].Value = oldprice;
                }
                else if (price > oldprice)
                {
                    MessageBoxEx.Show(this,"数量不能大于品项数量！");
                    dgvSelList.Rows[e.RowIndex].Cells["ColItemQty"].Value = oldprice;
                }
                else
                    dgvSelList.Rows[e.RowIndex].Selected = true;
            }
        }
    }
}
