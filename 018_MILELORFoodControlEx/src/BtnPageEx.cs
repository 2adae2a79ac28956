/*
 * Pager bar that shows the current page over the total, lets the user move to the first, previous,
 * next or last page, and accepts a page size. A navigation click changes indexPage, whose setter
 * runs SetCurText. SetCurText refreshes the label, re-reads the page-size box and sets which
 * buttons are enabled. The click then raises Query with the new page number so the host can load
 * that page. Clicks do nothing unless Query has a subscriber; the exception is that the last-page
 * button still refreshes the display. The host sets pageCount, which bounds forward moves.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Food.ControlEx.Properties;

namespace MILELOR.Food.ControlEx
{
    public partial class BtnPageEx : UserControl
    {
        /// <summary>
        /// Starts at 50 although the designer text box shows 25. The field takes the box's value
        /// only once SetCurText or one of the page-size handlers runs.
        /// </summary>
        private int _pageSize = 50;//每页数量
        private int _indexPage = 1;//当前页码
        private int _pageCount = 1; //总页数
        /// <summary>
        ///构造
        /// </summary>
        public BtnPageEx()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 每页数量
        /// </summary>
        [Category("Text")]
        [Browsable(true), Description("每页数量")]
        public int pageSize
        {
            get
            {
                return _pageSize;

            }
            set
            {
                // Writing the property also rewrites the text box, so the two stay in step when
                // the size is set from code.
                _pageSize = value;
                this.txtPageSize.Text = _pageSize.ToString();
            }
        }

        /// <summary>
        /// 当前页码
        /// </summary>
        [Category("Text")]
        [Browsable(true), Description("当前页码")]
        public int indexPage
        {
            get { return _indexPage; }
            set
            {
                // The setter does not clamp to 1..pageCount; callers keep the value in range.
                _indexPage = value;
                SetCurText(value);
            }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        [Category("Text")]
        [Browsable(true), Description("总页码")]
        public int pageCount
        {
            get { return _pageCount; }
            set
            {
                // Refreshes the label and button state for the current page once the total
                // changes.
                _pageCount = value;
                SetCurText(_indexPage);
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <returns></returns>
        public event Action<int> Query;

        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Bounded at pageCount: on the last page the click returns without raising Query.
            if (this.Query != null)
            {
                //赋值页码信息
                if (indexPage == pageCount) return;
                indexPage = indexPage + 1;
                SetCurText(indexPage);
                //调用查询数据
                this.Query(indexPage);
            }
        }


        /// <summary>
        /// 设置分页控制按钮状态
        /// </summary>
        /// <param name="currPage"></param>
        private void SetCurText(int currPage)
        {
            // Example: page 3 of 10 shows "3/10". Update makes the label repaint right away
            // instead of waiting for the message loop.
            this.lblCurr.Text = currPage + "/" + pageCount;
            this.lblCurr.Update();
            // A page-size box that converts to zero or less is reset to 50. Otherwise its value
            // becomes pageSize, whose setter writes the text back.
            if (Utils.ToIntEx(this.txtPageSize.Text) <= 0)
            {
                this.txtPageSize.Text = "50";
                this.pageSize = 50;
            }
            else
            {
                pageSize = Utils.ToIntEx(this.txtPageSize.Text);
            }
            // Button state follows the indexPage property; currPage only feeds the label. The
            // first-page test wins, so a single page (index 1, count 1) takes the "first" branch,
            // and that branch disables all four buttons when pageCount is 1 or less.
            if (indexPage <= 1)
                SetBtnEnable("first");
            else if (indexPage >= pageCount)
                SetBtnEnable("last");
            else
                SetBtnEnable("");
        }

        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (this.Query != null)
            {
                //赋值页码信息
                if (indexPage == 1) return;
                indexPage = indexPage - 1;
                SetCurText(indexPage);
                //调用查询数据
                this.Query(indexPage);
            }
        }

        /// <summary>
        /// 首页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            if (this.Query != null)
            {
                //赋值页码信息
                this.indexPage = 1;
                //调用查询数据
                this.Query(indexPage);
                // Query is raised before this refresh, though the indexPage setter has already
                // refreshed the display once.
                SetCurText(indexPage);
            }
        }
        /// <summary>
        /// 设置Btn按钮是否可用
        /// </summary>
        /// <param name="type"></param>
        private void SetBtnEnable(string type)
        {
            switch (type)
            {
                case "first":                    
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
                // At or past the last page only the backward buttons stay enabled.
                case "last":
                    btnFirst.Enabled = true;
                    btnUp.Enabled = true;
                    btnNext.Enabled = false;
                    btnLast.Enabled = false;
                    break;
                // Any other value, including the empty string, enables all four buttons.
                default:
                    btnFirst.Enabled = true;
                    btnUp.Enabled = true;
                    btnNext.Enabled = true;
                    btnLast.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// 尾页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLast_Click(object sender, EventArgs e)
        {
            if (this.Query != null)
            {
                //赋值页码信息
                this.indexPage = this.pageCount;
                //调用查询数据
                this.Query(indexPage);
            }
            // Runs even without a Query subscriber, so the label and buttons refresh although no
            // data is loaded.
            SetCurText(indexPage);
        }

        /// <summary>
        /// 输入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPageSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            int keychar = e.KeyChar;
            // Only the digits 0 to 9 and backspace (code 8) get through. Every other key is marked
            // handled so the box drops it. The event is then passed on to this control's own
            // KeyPress handlers.
            if ((keychar < 48 || keychar > 57) && keychar != 08)//只允许输入数字
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// 鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPageSize_MouseLeave(object sender, EventArgs e)
        {
            // Commits the typed size when the pointer leaves the box, without reloading data; zero
            // or less falls back to 50.
            int pSize = Utils.ToIntEx(this.txtPageSize.Text.Trim());
            pageSize = pSize;
            if (pageSize <= 0)
            {
                this.txtPageSize.Text = "50";
                this.pageSize = 50;
            }
        }

        /// <summary>
        /// 按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPageSize_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (this.Query != null)
                {
                    // Enter applies a new page size: it goes back to page 1, commits the size and
                    // raises Query so the host reloads with it. Nothing happens without a
                    // subscriber.
                    indexPage = 1;
                    pageSize = Utils.ToIntEx(this.txtPageSize.Text.Trim());
                    if (pageSize <= 0)
                    {
                        this.txtPageSize.Text = "50";
                        this.pageSize = 50;
                    }
                    this.Query(indexPage);
                    SetCurText(indexPage);
                }
            }
        }
    }
}
