using System;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 口味分页按钮：左半边上一页，右半边下一页，中间显示“当前页/总页数”
    /// </summary>
    public class UserPageTaste : Label
    {
        public UserPageTaste()
        {
            AutoSize = false;
            TextAlign = ContentAlignment.MiddleCenter;
            BackColor = Color.FromArgb(245, 246, 250);
            Cursor = Cursors.Hand;
            SetBtn();
        }

        /// <summary>
        /// 下一页
        /// </summary>
        public event Action<object, EventArgs> NextPage;

        /// <summary>
        /// 上一页
        /// </summary>
        public event Action<object, EventArgs> PrePage;

        /// <summary>
        /// 当前页
        /// </summary>
        public int curPage { get { return _curPage; } set { _curPage = value; SetBtn(); } }
        private int _curPage = 1;

        /// <summary>
        /// 总页数
        /// </summary>
        public int sizePage { get { return _sizePage; } set { _sizePage = value; SetBtn(); } }
        private int _sizePage = 1;

        private void SetBtn()
        {
            Text = string.Format("上页  {0}/{1}  下页", _curPage, _sizePage);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.X <= Width / 2)
            {
                if (_curPage <= 1) return;
                if (PrePage != null) PrePage(this, e);
            }
            else
            {
                if (_curPage >= _sizePage) return;
                if (NextPage != null) NextPage(this, e);
            }
        }
    }
}
