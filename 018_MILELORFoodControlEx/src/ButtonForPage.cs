/*
 * Implements a paging bar whose buttons, Enter-key page box and page-size list reach either the
 * clamping PageIndex setter or a direct query. Each query raises DoQuery with the current page and
 * page size and stores the returned record count in TotalNumber. Setting TotalNumber runs
 * CalculatDetail, which recomputes the page count, pulls the current page back into range and
 * rewrites the labels and page box. Page size is read from the combo text whenever it is needed,
 * so no separate field has to be kept in sync. Handler errors are logged, and some paths then
 * reset the count to zero.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using MILELOR.Utility;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// 带按钮的分页
    /// </summary>
    public partial class ButtonForPage : UserControl
    {
        /// <summary>
        /// 查询事件
        /// </summary>
        [Browsable(true)]
        [Category("查询")]
        [Description("查询事件")]
        public event DoQueryEventHandler DoQuery;

        /// <summary>
        /// 总页数格式化
        /// </summary>
        private static string _FormatTotalPage;

        /// <summary>
        /// 总记录数格式化
        /// </summary>
        private static string _FormatTotalDetail;

        /// <summary>
        /// 总页数
        /// </summary>
        private int _TotalPage;

        /// <summary>
        /// 记录是否第一次加载界面的时候就查询
        /// </summary>
        [Browsable(true)]
        [Category("查询")]
        [Description("是否第一次加载界面的时候就查询")]
        public bool IsLoadQuery { get; set; }

        /// <summary>
        /// 总记录数
        /// </summary>
        [Browsable(true)]
        [Category("查询")]
        [Description("总记录数")]
        public int TotalNumber
        {
            get { return _TotalNumber; }
            // Every assignment, including each DoQuery result, recomputes the page count and
            // labels, so callers never call CalculatDetail themselves after changing the total.
            set
            {
                _TotalNumber = value;
                CalculatDetail();
            }
        }

        /// <summary>
        /// 每页显示记录条数
        /// </summary>
        private int _PerPageNumber
        {
            get
            {
                // Falls back to 50 when the combo text is not an integer, for example before any
                // item is selected.
                int PerPageNumber = 50;

                if (!int.TryParse(cmbQueryNumber.Text, out PerPageNumber))
                {
                    PerPageNumber = 50;
                }

                return PerPageNumber;
            }
        }

        /// <summary>
        /// 当前面数
        /// </summary>
        private int PageIndex
        {
            get { return _PageIndex; }
            set
            {
                // Clamps the request into 1.._TotalPage before querying. With no pages (total 0),
                // any request becomes page 1.
                if (value <= 0 || _TotalPage == 0)
                {
                    _PageIndex = 1;
                }
                else if (value > _TotalPage)
                {
                    _PageIndex = _TotalPage;
                }
                else
                {
                    _PageIndex = value;
                }

                try
                {
                    if (DoQuery != null)
                    {
                        // The returned count goes through TotalNumber, so if the data shrank,
                        // CalculatDetail may pull _PageIndex down again after this query has run.
                        TotalNumber = DoQuery(_PageIndex, _PerPageNumber);
                    }
                    else
                    {
                        TotalNumber = 0;
                    }
                }
                catch (Exception err)
                {
                    // A failing handler zeroes the total, which leaves zero pages and page 1.
                    Log.WriteLog(typeof(ButtonForPage), err);
                    TotalNumber = 0;
                }

                // Written after the query so the box shows the index as finally clamped by
                // CalculatDetail.
                txtPageIndex.Text = _PageIndex.ToString();
            }
        }

        /// <summary>
        /// 总记录数
        /// </summary>
        private int _TotalNumber = 0;

        /// <summary>
        /// 当前页数
        /// </summary>
        private int _PageIndex = 1;

        public ButtonForPage()
        {
            InitializeComponent();

            // These static formats are shared by all instances and reassigned by each constructor.
            // The detail format uses only argument {2}, the total.
            _FormatTotalPage = "共[{0}]页";
            _FormatTotalDetail = "共[{2}]条记录";

            // Selecting the first item raises SelectedIndexChanged. No DoQuery subscriber can
            // exist yet inside the constructor, so this only recalculates the display.
            if (cmbQueryNumber.Items.Count > 0) cmbQueryNumber.SelectedIndex = 0;

            _PageIndex = 1;
            // Assigning zero through the property replaces the designer's sample label text with
            // computed values.
            TotalNumber = 0;
        }

        private void DataGridPageBar_Load(object sender, EventArgs e)
        {
            try
            {
                // The first query on Load runs only when IsLoadQuery is set. Otherwise the bar
                // waits for Query, a button or the page box.
                if (this.IsLoadQuery && DoQuery != null)
                {
                    TotalNumber = DoQuery(_PageIndex, _PerPageNumber);
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(ButtonForPage), err);
                TotalNumber = 0;
            }
        }

        /// <summary>
        /// 计算总页数
        /// </summary>
        private void CalculatDetail()
        {
            try
            {
                // Rounds up, so 120 records at 50 per page gives 3 pages, and 0 records gives 0
                // pages.
                _TotalPage = (int)Math.Ceiling((double)_TotalNumber / _PerPageNumber);
                lblTotalPage.Text = string.Format(_FormatTotalPage, _TotalPage);

                if (_PageIndex <= 0 || _TotalPage == 0)
                {
                    _PageIndex = 1;
                }
                else if (_PageIndex > _TotalPage)
                {
                    _PageIndex = _TotalPage;
                }
                txtPageIndex.Text = _PageIndex.ToString();

                int iStart = 0; // 当前字段查询开始数
                int iEnd = 0; // 当前字段查询结束数

                if (_TotalPage > 0)
                {
                    // Only the last page may be partial. With 120 records at 50 per page, page 3
                    // has 120 % 50 = 20 rows, so it spans 101 to 120. With 100 records the modulus
                    // is 0, so page 2 spans a full 51 to 100.
                    if (_TotalPage == _PageIndex)
                    {
                        int iModulus = _TotalNumber % _PerPageNumber;
                        iStart = _PerPageNumber * (_PageIndex - 1) + 1;
                        iEnd = iStart + (iModulus == 0 ? _PerPageNumber : iModulus) - 1;
                    }
                    else
                    {
                        // Earlier pages are full, for example page 2 at 50 per page spans 51 to
                        // 100.
                        iStart = _PerPageNumber * (_PageIndex - 1) + 1;
                        iEnd = iStart + _PerPageNumber - 1;
                    }
                }

                lblTotalDetail.Text = string.Format(_FormatTotalDetail, iStart, iEnd, _TotalNumber);
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(ButtonForPage), err);
            }
        }

        /// <summary>
        /// 转到首页
        /// </summary>
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            PageIndex = 1;
        }

        /// <summary>
        /// 上页 
        /// </summary>
        private void btnPerPage_Click(object sender, EventArgs e)
        {
            // On page 1 this asks for page 0, which the setter turns back into page 1 and still
            // queries.
            PageIndex = _PageIndex - 1;
        }

        /// <summary>
        /// 下页
        /// </summary>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            PageIndex = _PageIndex + 1;
        }

        /// <summary>
        /// 到最后
        /// </summary>
        private void btnLastPage_Click(object sender, EventArgs e)
        {
            // With _TotalPage 0 the setter turns this into page 1.
            PageIndex = _TotalPage;
        }

        /// <summary>
        /// 执行查询
        /// </summary>
        public void Query()
        {
            // Refreshes at the current page, the same as pressing the refresh button.
            btnFlashPage_Click(null, null);
        }

        /// <summary>
        /// 物理刷新
        /// </summary>
        private void btnFlashPage_Click(object sender, EventArgs e)
        {
            // Runs before the query so the page index is clamped against the current page size.
            // The query result then recalculates again through TotalNumber, while a failing query
            // keeps the previous total.
            CalculatDetail();

            try
            {
                if (DoQuery != null)
                {
                    TotalNumber = DoQuery(_PageIndex, _PerPageNumber);
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(ButtonForPage), err);
            }
        }

        /// <summary>
        /// 每页显示信息数改变
        /// </summary>
        private void cmbQueryNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Recalculates first so the current page fits the page count under the new size. For
            // example, with 120 records, page 3 at 50 per page becomes page 2 after switching to
            // 100.
            CalculatDetail();

            try
            {
                if (DoQuery != null)
                {
                    TotalNumber = DoQuery(_PageIndex, _PerPageNumber);
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(ButtonForPage), err);
            }
        }

        /// <summary>
        /// 处理页数输入框按键
        /// </summary>
        private void txtPageIndex_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Enter commits the typed page. A number goes through the clamping PageIndex
                // setter, and anything else restores the current index.
                if (e.KeyCode == Keys.Enter)
                {
                    int iPageIdx = 0;

                    if (int.TryParse(txtPageIndex.Text, out iPageIdx))
                    {
                        // 数字 
                        PageIndex = iPageIdx;
                    }
                    else
                    {
                        // 非数字
                        txtPageIndex.Text = _PageIndex.ToString();
                    }
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(ButtonForPage), err);
            }
        }
    }
}
