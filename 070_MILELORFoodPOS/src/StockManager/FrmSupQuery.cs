/*
 * A supplier picker dialog: it fetches the supplier list once per query, keeps it in m_LstbiSup,
 * and pages through it in memory. On load or Query, GetAllLstSup fetches suppliers for this softid
 * whose name matches the key box. BindGridView then sorts the list by sup_no and shows one page.
 * The page buttons move PageIndex and rebind that page. Choose or a double-click looks up the
 * highlighted row's sup_no in m_LstbiSup, stores the result in m_SupParam, and closes with OK.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base;
using MILELOR.Utility.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Food.POS.StockManager
{
    public partial class FrmSupQuery : FormBase
    {
        /// <summary>
        /// The current page, 1-based. It is public, and LoadSupData binds whatever value it holds,
        /// so only the Query button resets it to 1.
        /// </summary>
        public int PageIndex = 1;
        int PageCount = 1;
        /// <summary>
        /// This starting value of 8 is replaced on every fetch by the number of rows the grid can
        /// show.
        /// </summary>
        int PageSize = 8;

        /// <summary>
        /// Holds the full result of the last query. Paging and selection both read it rather than
        /// the grid's bound page.
        /// </summary>
        List<bi_supParam> m_LstbiSup = null;
        BizSup bizSup = new BizSup();
        public FrmSupQuery()
        {
            InitializeComponent();
            // The grid shows only the designer's columns, filled by their DataPropertyName, so
            // extra properties on bi_supParam never appear.
            dgvSupInfo.AutoGenerateColumns = false;
        }

        private void FrmSupQuery_Load(object sender, EventArgs e)
        {
            LoadSupData();
        }

        /// <summary>
        /// 加载供应商信息
        /// </summary>
        private void LoadSupData()
        {
            m_LstbiSup = GetAllLstSup();
            if (m_LstbiSup != null && m_LstbiSup.Count > 0)
            {
                BindGridView(PageIndex);
            }
            else
            {
                dgvSupInfo.DataSource = null;
                // With no suppliers, PageCount of 0 makes the label read "0/0".
                PageCount = 0;
                PageNumberShow();
            }

        }

        private void BindGridView(int pageIndex)
        {
            dgvSupInfo.DataSource = null;
            dgvSupInfo.Refresh();
            try
            {
                Invoke(new System.Threading.ThreadStart(() =>
                {
                    if (m_LstbiSup != null && m_LstbiSup.Count > 0)
                    {
                        // Rounds up so a partial page counts. For example, 20 suppliers with
                        // PageSize 8 gives ceil(2.5) = 3 pages.
                        PageCount = Convert.ToInt32(Math.Ceiling(m_LstbiSup.Count / Convert.ToDouble(PageSize)));
                        PageNumberShow();
                        // The list is sorted before paging so each page index always maps to the
                        // same rows. Page 3 of 20 skips 16 rows and takes the last 4.
                        List<bi_supParam> lstUnit = m_LstbiSup.OrderBy(x => x.sup_no).Skip((pageIndex - 1) * PageSize).Take(PageSize).ToList();
                        dgvSupInfo.DataSource = lstUnit;
                    }
                }
                ));
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(ex.Message);
            }
        }

        private void PageNumberShow()
        {
            labelEx3.Invoke(new System.Threading.ThreadStart(() =>
            {
                if (PageCount == 0)
                {
                    labelEx3.Text = 0.ToString() + "/" + PageCount.ToString();
                }
                else
                {
                    labelEx3.Text = PageIndex.ToString() + "/" + PageCount.ToString();
                }
            }
                ));
        }

        private List<bi_supParam> GetAllLstSup()
        {
            // PageSize must be set before BindGridView uses it, so it is refreshed here on each
            // fetch.
            PageSize = ToolsDgv.GetGridRowsNum(dgvSupInfo);
            PageQueryResult<bi_supParam> pageResult = bizSup.GetListbi_sup(new bi_supParam() { softid = SysParam.softId, sup_name = txtKey.Text });
            if (pageResult != null && pageResult.LstResult != null && pageResult.LstResult.Count > 0)
                return pageResult.LstResult;
            // Returns an empty list instead of null, so callers see "no suppliers" the same way in
            // both cases.
            return new List<bi_supParam>();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            PageIndex = 1;
            LoadSupData();
        }

        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            if (m_LstbiSup == null || m_LstbiSup.Count <= 0)
                return;
            // When PageIndex steps past either end, it is put back before returning, so it never
            // leaves 1..PageCount.
            PageIndex = PageIndex - 1;
            if (PageIndex < 1)
            {
                PageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
                return;
            }
            BindGridView(PageIndex);
        }

        private void ButNextPage_Click(object sender, EventArgs e)
        {
            if (m_LstbiSup == null || m_LstbiSup.Count <= 0)
                return;
            PageIndex = PageIndex + 1;
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
                return;
            }
            BindGridView(PageIndex);


        }

        /// <summary>
        /// The chosen supplier, which the caller reads after an OK result. If no entry matches the
        /// row's sup_no, it keeps its earlier value.
        /// </summary>
        public bi_supParam m_SupParam = null;
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (dgvSupInfo.CurrentRow == null)
            {
                MessageBoxEx.Show("请选择供应商！");
                return;
            }
            if (dgvSupInfo.SelectedRows == null || dgvSupInfo.SelectedRows.Count == 0)
            {
                MessageBoxEx.Show("请选择供应商！");
                return;
            }
            // Convert.ToString turns a null cell into an empty string, so the Find below compares
            // strings only.
            var sup_no = Convert.ToString(dgvSupInfo.SelectedRows[0].Cells["sup_no"].Value);
            if (m_LstbiSup != null && m_LstbiSup.Count > 0)
            {
                bi_supParam bi_supParam = m_LstbiSup.Find(x => x.sup_no == sup_no);
                if (bi_supParam != null)
                    m_SupParam = Utils.CopyValue(bi_supParam);
            }
            // OK is returned even when no matching entry was found.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void dgvSupInfo_DoubleClick(object sender, EventArgs e)
        {
            if (dgvSupInfo.CurrentRow == null)
                return;
            if (dgvSupInfo.SelectedRows == null || dgvSupInfo.SelectedRows.Count == 0)
                return;
            var sup_no = Convert.ToString(dgvSupInfo.SelectedRows[0].Cells["sup_no"].Value);
            if (m_LstbiSup != null && m_LstbiSup.Count > 0)
            {
                bi_supParam bi_supParam = m_LstbiSup.Find(x => x.sup_no == sup_no);
                if (bi_supParam != null)
                    m_SupParam = Utils.CopyValue(bi_supParam);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();

        }
    }
}
