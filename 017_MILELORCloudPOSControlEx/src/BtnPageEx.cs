/*
 * A paging bar in which four buttons move a current page index within 1..pageCount, and each move
 * raises Query with the new page number so the host can load that page. Setting indexPage or
 * pageCount redraws the "current/total" label through SetCurText. That method also pulls the page
 * size from the text box, falling back to 50, and enables or disables the buttons by position. The
 * size box accepts digits and backspace only; leaving it with the mouse stores the size, and Enter
 * stores it and queries page 1. The page index changes only while a Query handler is attached.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MILELOR.Utility;
using WindowsInput;
using WindowsInput.Native;
using System.Data.SqlClient;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 按钮翻页控件
    /// </summary>
    public partial class BtnPageEx : UserControl
    {
        public BtnPageEx()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 每页数量
        /// </summary>
        private int _pageSize = 50;

        [Category("Text"), Browsable(true), Description("每页数量")]
        public int pageSize
        {
            get { return _pageSize; }
            set
            {
                // Only the field and the text box change here; SetCurText reads the box back into
                // this property, so the two stay equal without recursing.
                _pageSize = value;
                txtPageSize.Text = _pageSize.ToString();
            }
        }
        /// <summary>
        /// 当前页码
       /// </summary>
        private int _indexPage = 1;
                
       [Category("Text"), Browsable(true), Description("当前页码")]
        public int indexPage
        {
            get { return _indexPage; }
            set 
            {
                // Every assignment, including those in the click handlers, redraws the label and
                // button states at once.
                _indexPage = value;
                SetCurText(value);
            }
        }
        /// <summary>
        /// 总页码
        /// </summary>
        private int _pageCount = 1;
        [Category("Text"), Browsable(true), Description("总页码")]
        public int pageCount
        {
            get { return _pageCount; }
            // Changing the total re-evaluates which buttons are enabled for the current page.
            set { _pageCount = value; SetCurText(_indexPage); }
        }
        /// <summary>
        /// 查询事件
        /// </summary>
        public event Action<int> Query;

        /// <summary>
        /// 下一页
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (Query != null)
            {
                // Stops at the last page; with pageCount 3 and indexPage 3 no query is raised.
                if (this.indexPage == this.pageCount)
                    return;
                this.indexPage += 1;
                // The setter has already called SetCurText, so this repeats the same redraw.
                SetCurText(this.indexPage);
                Query(this.indexPage);

            }
        }
        
        private void SetCurText(int currPage)
        {
            // The label shows the page passed in, but the button states below use the indexPage
            // property, so callers pass the current index.
            lblCurr.Text = currPage + "/" + pageCount;
            lblCurr.Update();

            // The box text takes precedence over the stored size; text that does not convert to a
            // positive number is replaced by 50.
            if (txtPageSize.Text.ToIntEx() > 0)
            {
                this.pageSize = txtPageSize.Text.ToIntEx();
            }
            else
            {
                txtPageSize.Text = "50";
                this.pageSize = 50;
            }
            // With pageCount 1 and indexPage 1 the first branch runs and every button is disabled;
            // with indexPage 4 of 4 only First and Up stay enabled.
            if (indexPage <= 1)
                SetBtnEnable("first");
            else if (indexPage >= pageCount)
                SetBtnEnable("last");
            else
                this.SetBtnEnable(string.Empty);
        }
        /// <summary>
        /// 上一页
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (Query != null)
            {
                if (this.indexPage == 1)
                    return;
                this.indexPage -= 1;
                SetCurText(this.indexPage);
                Query(this.indexPage);
            }
        }
        /// <summary>
        /// 首页
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            if (Query != null)
            {
                this.indexPage = 1;
                // Query fires before the redraw here, unlike Next and Up; the setter has already
                // redrawn anyway.
                Query(this.indexPage);
                SetCurText(this.indexPage);

            }

        }
        /// <summary>
        /// 设置按钮状态
        /// </summary>
        private void SetBtnEnable(string type)
        {
            switch (type)
            {
                case "first":
                    // A single page leaves nowhere to move, so all four buttons are disabled.
                    if (pageCount > 1)
                    {
                        this.btnFirst.Enabled = false;
                        this.btnUp.Enabled = false;
                        this.btnNext.Enabled = true;
                        this.btnLast.Enabled = true;
                    }
                    else
                    {
                        this.btnFirst.Enabled = false;
                        this.btnUp.Enabled = false;
                        this.btnNext.Enabled = false;
                        this.btnLast.Enabled = false;
                    }
                    break;
                case "last":
                    this.btnFirst.Enabled = true;
                    this.btnUp.Enabled = true;
                    this.btnNext.Enabled = false;
                    this.btnLast.Enabled = false;
                    break;
                default:
                    this.btnFirst.Enabled = true;
                    this.btnUp.Enabled = true;
                    this.btnNext.Enabled = true;
                    this.btnLast.Enabled = true;
                    break;
            }
        }
        /// <summary>
        /// 末页
        /// </summary>
        private void btnLast_Click(object sender, EventArgs e)
        {
            if (Query != null)
            {
                this.indexPage = pageCount;
                Query(this.indexPage);
               
            }
            // Runs even without a Query handler, so the label and buttons refresh although the
            // page is unchanged.
            SetCurText(this.indexPage);
        }

        private void txtPageSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            int key = e.KeyChar;
            // Code 8 is backspace; any other non-digit is swallowed, so the box holds only digits.
            if ((key < '0' || key > '9') && key != 8)
            {
                e.Handled = true;//false屏蔽后的符号可以输入 true 屏蔽后的符号不能输
            }
            // Raises this control's own KeyPress event with the same arguments, so its subscribers
            // see the key too.
            base.OnKeyPress(e);
        }

        private void txtPageSize_MouseLeave(object sender, EventArgs e)
        {
            // Stores the typed size without querying; the new size applies from the next Query.
            this.pageSize = txtPageSize.Text.Trim().ToIntEx();
            if (this.pageSize <= 0)
            {
                txtPageSize.Text = "50";
                this.pageSize = 50;
            }
        }

        private void txtPageSize_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (Query != null)
                {
                    // A new page size shifts the page boundaries, so paging restarts at page 1
                    // before the query.
                    this.indexPage = 1;
                    this.pageSize = txtPageSize.Text.Trim().ToIntEx();
                    if (this.pageSize <= 0)
                    {
                        txtPageSize.Text = "50";
                        this.pageSize = 50;
                    }
                    Query(this.indexPage);
                    SetCurText(this.indexPage);
                }

            }
        } 
    }
}
