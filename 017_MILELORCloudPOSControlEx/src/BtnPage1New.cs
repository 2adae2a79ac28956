/*
 * A paging bar: it keeps a page size, a current page and a page count, and its buttons and two
 * digit-only text boxes move the current page and raise Query with the new page number. Navigation
 * happens only while Query has a subscriber, and the host updates pageCount once it knows the
 * total. Every move goes through SetCurText, which redraws the "current/total" label, re-reads the
 * page-size box and enables or disables the four buttons.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.ControlEx
{
    public partial class BtnPage1New : UserControl
    {
        /// <summary>
        /// These defaults match the designer's initial texts "25" and "1/1".
        /// </summary>
        private int _pageSize = 25;
        private int _indexPage = 1;
        private int _pageCount = 1;

        public BtnPage1New()
        {
            InitializeComponent();
        }

        [Category("Text")]
        [Browsable(true)]
        [Description("每页数量")]
        public int pageSize
        {
            get { return _pageSize; }
            // Writing the box keeps it in step, because SetCurText reads the page size back from
            // this box.
            set { _pageSize = value; txtPageSize.Text = _pageSize.ToString(); }
        }

        [Category("Text")]
        [Browsable(true)]
        [Description("当前页码")]
        public int indexPage
        {
            get { return _indexPage; }
            // Any value is stored as given and the display is refreshed; the handlers below keep
            // it within 1..pageCount before assigning it.
            set { _indexPage = value; SetCurText(value); }
        }

        [Category("Text")]
        [Browsable(true)]
        [Description("总页码")]
        public int pageCount
        {
            get { return _pageCount; }
            // Re-renders with the current page, so setting a total of 7 while on page 3 shows
            // "3/7".
            set { _pageCount = value; SetCurText(_indexPage); }
        }

        /// <summary>
        /// Receives the page number to load; without a subscriber the buttons and Enter keys do not
        /// change the page.
        /// </summary>
        public event Action<int> Query;

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (Query != null)
            {
                // On the last page, for example page 5 of 5, it returns without querying.
                if (indexPage >= pageCount)
                    return;

                indexPage++;
                SetCurText(indexPage);
                Query(indexPage);
            }
        }

        private void SetCurText(int currPage)
        {
            lblCurr.Text = currPage + "/" + pageCount;
            lblCurr.Update();
            // A positive number in the box becomes the page size; anything else, such as "0",
            // resets both the box and the field to 25.
            if (Utils.ToIntEx(txtPageSize.Text) > 0)
            {
                pageSize = Utils.ToIntEx(txtPageSize.Text);
            }
            else
            {
                txtPageSize.Text = "25";
                pageSize = 25;
            }
            // Page 1 disables First and Up, and disables Next and Last too when there is at most
            // one page; at or past the last page Next and Last are disabled; otherwise all four
            // buttons are enabled.
            if (indexPage <= 1)//当前页为1
            {
                SetBtnEnable("first");
            }
            else if (indexPage >= pageCount)
            {
                SetBtnEnable("last");
            }
            else
            {
                SetBtnEnable("");
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            if (Query != null)
            {
                if (indexPage == 1)
                    return;

                indexPage--;
                SetCurText(indexPage);
                Query(indexPage);
            }
        }

        private void btnFirst_Click(object sender, EventArgs e)
        {
            if (Query != null)
            {
                indexPage = 1;
                Query(indexPage);
                SetCurText(indexPage);
            }
        }

        private void SetBtnEnable(string type)
        {
            switch (type)
            {
                case "first":
                    // A pageCount of 0 or 1 leaves nothing to navigate, so every button is
                    // disabled.
                    if (pageCount <= 1)
                    {
                        btnFirst.Enabled = false;
                        btnUp.Enabled = false;
                        btnNext.Enabled = false;
                        btnLast.Enabled = false;
                    }
                    else
                    {
                        btnFirst.Enabled = false;
                        btnUp.Enabled = false;
                        btnNext.Enabled = true;
                        btnLast.Enabled = true;
                    }
                    break;
                case "last":
                    btnFirst.Enabled = true;
                    btnUp.Enabled = true;
                    btnNext.Enabled = false;
                    btnLast.Enabled = false;
                    break;
                default:
                    btnFirst.Enabled = true;
                    btnUp.Enabled = true;
                    btnNext.Enabled = true;
                    btnLast.Enabled = true;
                    break;
            }
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            if (Query != null)
            {
                indexPage = pageCount;
                Query(indexPage);
            }
            // This runs with or without a subscriber, so the label and buttons still refresh.
            SetCurText(indexPage);
        }

        private void txtPageSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            //限制只能输入数字
            int n = (int)(e.KeyChar);
            // Codes 48 to 57 are the characters '0' to '9' and 8 is Backspace; marking any other
            // key as handled keeps it out of the box.
            if ((n < 48 || n > 57) && n != 8)
            {
                e.Handled = true;
                
            }
            // Raises this control's own KeyPress event with the same arguments.
            base.OnKeyPress(e);
        }

        private void txtPageSize_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Leaving the box with the mouse applies the typed size but does not run a query.
                pageSize = Utils.ToIntEx(txtPageSize.Text.Trim());
                if (pageSize <= 0)
                {
                    txtPageSize.Text = "25";
                    pageSize = 25;
                }
            }
            catch (Exception)
            {
            }
        }

        private void txtPageSize_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter applies the new page size and reloads the current page with it.
                if (e.KeyCode == Keys.Return)
                {
                    if (Query != null)
                    {
                        pageSize = Utils.ToIntEx(txtPageSize.Text.Trim());
                        if (pageSize <= 0)
                        {
                            txtPageSize.Text = "25";
                            pageSize = 25;
                        }
                        Query(indexPage);
                        SetCurText(indexPage);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void txtPageLine_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (Query != null)
                    {
                        int pageLine = Utils.ToIntEx(txtPageLine.Text.Trim());
                        // A non-positive entry, or a total of zero pages, leaves the page
                        // unchanged.
                        if (pageLine <= 0 || pageCount == 0)
                        {
                            return;
                        }
                        // An entry beyond the end is clamped: typing 9 with 5 pages loads page 5
                        // and rewrites the box to "5".
                        if (pageLine > pageCount)
                        {
                            indexPage = pageCount;
                            txtPageLine.Text = pageCount.ToString();
                        }
                        else
                        {
                            indexPage = pageLine;
                        }
                        Query(indexPage);
                        SetCurText(indexPage);
                    }
                }
            }
            catch (Exception)
            {
                // Errors here are rethrown, whereas the page-size handlers swallow them.
                throw;
            }

        }

        private void txtPageLine_KeyPress(object sender, KeyPressEventArgs e)
        {
            //限制只能输入数字
            int n = (int)(e.KeyChar);
            if ((n < 48 || n > 57) && n != 8)
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
