/*
 * Shows one row of a function list: an order number, a function name and a shortcut position, plus
 * a hidden position drop-down and four move buttons. Rows are siblings in one parent, and a row's
 * index in Parent.Controls is its position. Clicking or entering a row hides every sibling's
 * buttons and shows its own. A move swaps CodeNo and CodeName between two sibling rows, raises
 * OnOrderChange and focuses the target row. Handlers are attached only through DelayClickBinding
 * after its delay, and DeleteClickBinding detaches them.
 */
using System;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    public partial class MenuItemSet : UserControl
    {
        public MenuItemSet()
        {
            InitializeComponent();
            // This flag is static, so it turns off cross-thread call checks for every control in
            // the process, not just this row. DelayClickBinding waits on a worker thread and
            // attaches handlers on the UI thread.
            Control.CheckForIllegalCrossThreadCalls = false;
            // These styles make the control paint itself through a double buffer and redraw on
            // resize, which cuts flicker when many rows repaint together.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            UpdateStyles();
        }

        private bool isTitle = false;
        /// <summary>
        /// A title row ignores MenuItemSet_Click, so it never shows the move buttons or the
        /// drop-down.
        /// </summary>
        public bool IsTitle
        {
            get { return isTitle; }
            set { isTitle = value; }
        }

        private bool isShowBtn = false;
        /// <summary>
        /// Setting true shows the buttons and the drop-down and preselects the row's own position;
        /// setting false only hides them.
        /// </summary>
        public bool IsShowBtn
        {
            get { return isShowBtn; }
            set 
            { 
                isShowBtn = value;
                btnForward.Visible = isShowBtn;
                btnBackward.Visible = isShowBtn;
                btnFirst.Visible = isShowBtn;
                btnLast.Visible = isShowBtn;
                cmbCodeValue.Visible = isShowBtn;
                //显示时加载功能对应的位置号，便于用户选择
                int order = 0;
                if (value)
                {
                    // CodeOrder is 1-based and the drop-down is 0-based: "3" with five items
                    // selects index 2. Once SelectedIndexChanged is bound, this selection runs
                    // MoveItemValue, which does nothing when the index already equals the row's
                    // child index.
                    bool isTry = int.TryParse(CodeOrder,out order);

                    if (isTry && order - 1 < cmbCodeValue.Items.Count)
                    {
                        cmbCodeValue.SelectedIndex = order - 1;
                    } 
                }
            }
        }

        private string codeNo;
        public string CodeNo
        {
            get { return codeNo; }
            set { codeNo = value; }
        }
        /// <summary>
        /// The order lives only in the label text, so parsing depends on the label holding digits.
        /// </summary>
        public string CodeOrder
        {
            get { return lblCodeOrder.Text; }
            set { lblCodeOrder.Text = value; Invalidate(); }
        }
        public string CodeName
        {
            get { return lblCodeName.Text; }
            set { lblCodeName.Text = value; Invalidate(); }
        }
        public string CodeValue
        {
            get { return lblCodeValue.Text; }
            set { lblCodeValue.Text = value; Invalidate(); }
        }
        /// <summary>
        /// The setter rebuilds the drop-down with 1..value, so 5 gives items 1–5 and 0 or less
        /// leaves it empty. The getter returns the item count.
        /// </summary>
        public int CmbItemMaxValue
        {
            get
            {
                return cmbCodeValue.Items.Count;
            }
            set
            {
                cmbCodeValue.Items.Clear();
                for (int i = 1; i <= value; i++)
                {
                    cmbCodeValue.Items.Add(i);
                }
                cmbCodeValue.Update();
            }
        }

        /// <summary>
        /// Raised once per successful swap, with this row as sender and null event args.
        /// </summary>
        public event EventHandler OnOrderChange;

        /// <summary>
        /// 交换模块功能
        /// </summary>
        /// <param name="form"></param>
        /// <param name="to"></param>
        public void MoveItemValue(int form, int to)
        {
            // Equal indexes, indexes outside the parent's child range, or a sibling that is not a
            // MenuItemSet all return without a swap or an event.
            if (form == to)
                return;
            if (form < 0 || form >= Parent.Controls.Count || to < 0 || to >= Parent.Controls.Count)
                return;
            if (!(Parent.Controls[form] is MenuItemSet))
                return;
            if (!(Parent.Controls[to] is MenuItemSet))
                return;
            MenuItemSet itmForm = (MenuItemSet)Parent.Controls[form];
            MenuItemSet itmTo = (MenuItemSet)Parent.Controls[to];
            //交换的是功能，位置一致
            string codeNoTemp = itmForm.CodeNo;
            string codeNameTemp = itmForm.CodeName;
            // Only the function moves, so after a swap each row's CodeOrder and CodeValue still
            // match its index.
            itmForm.CodeNo = itmTo.CodeNo;
            itmForm.CodeName = itmTo.CodeName;
            itmTo.CodeNo = codeNoTemp;
            itmTo.CodeName = codeNameTemp;
            if (OnOrderChange != null)
            {
                OnOrderChange(this, null);
            }
            // Focus raises Enter on the target row, and once its handlers are bound that runs its
            // MenuItemSet_Click, so the buttons follow the moved function.
            itmTo.Focus();//设置焦点

        }

        /// <summary>
        /// sender and e are not read, which lets the label handlers pass null.
        /// </summary>
        public void MenuItemSet_Click(object sender, EventArgs e)
        {
            if (!IsTitle)
            {
                int order = 0;
                bool isTry = int.TryParse(CodeOrder, out order);
                order--;
                if (isTry)
                {
                    // The combo selection is made before the buttons are shown, and setting
                    // IsShowBtn below selects it again.
                    if (cmbCodeValue.Items.Count > order)
                    {
                        cmbCodeValue.SelectedIndex = order;
                    }
                }
                // The foreach casts every sibling to MenuItemSet, so the parent must hold only
                // rows.
                foreach (MenuItemSet childValue in Parent.Controls)
                {
                    childValue.IsShowBtn = false; 
                }
                IsShowBtn = true;
                
            }   
        }

        /// <summary>
        /// 增加任务，设置延迟事件后绑定事件
        /// </summary>
        /// <param name="m">睡眠时间</param>
        public void DelayClickBinding(int m)
        {
            // The worker sleeps m milliseconds and then runs bind. Calling this twice attaches
            // every handler twice, so each click would run twice.
            System.Threading.Thread th = new System.Threading.Thread(()=>{
                System.Threading.Thread.Sleep(m);
                MethodInvoker bind = delegate
                {
                    Enter += new EventHandler(MenuItemSet_Click);            
                    lblCodeOrder.Click += new EventHandler(lblCodeOrder_Click);
                    lblCodeValue.Click += new EventHandler(lblCodeValue_Click);
                    lblCodeName.Click += new EventHandler(lblCodeName_Click);
                    btnForward.Click +=new EventHandler(btnForward_Click);
                    btnBackward.Click += new EventHandler(btnBackward_Click);
                    btnFirst.Click += new EventHandler(btnFirst_Click);
                    btnLast.Click += new EventHandler(btnLast_Click);
                    cmbCodeValue.SelectedIndexChanged += new EventHandler(cmbCodeValue_SelectedIndexChanged);
                };
                // A control without a window (not shown yet, or closed meanwhile) raises no events.
                if (IsHandleCreated) BeginInvoke(bind); else bind();
            } );
            // As a foreground thread, it keeps the process alive until the sleep ends.
            th.IsBackground = false;
            th.Start();
        }

        /// <summary>
        /// Delegate equality uses target and method, so each call detaches one copy of the handlers
        /// added by DelayClickBinding.
        /// </summary>
        public void DeleteClickBinding()
        {
            Enter -= new EventHandler(MenuItemSet_Click);
            lblCodeOrder.Click -= new EventHandler(lblCodeOrder_Click);
            lblCodeValue.Click -= new EventHandler(lblCodeValue_Click);
            lblCodeName.Click -= new EventHandler(lblCodeName_Click);
            btnForward.Click -= new EventHandler(btnForward_Click);
            btnBackward.Click -= new EventHandler(btnBackward_Click);
            btnFirst.Click -= new EventHandler(btnFirst_Click);
            btnLast.Click -= new EventHandler(btnLast_Click);
            cmbCodeValue.SelectedIndexChanged -= new EventHandler(cmbCodeValue_SelectedIndexChanged);
        }

        #region 强制绑定事件
        /// <summary>
        /// The selected drop-down index is used directly as the target child index.
        /// </summary>
        private void cmbCodeValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            //父控间的顺序号，左上角开始，按行+1
            int form = Parent.Controls.GetChildIndex(this);

            //位置号对应的顺序号，左上角开始，按行+1
            int to = (sender as ComboBox).SelectedIndex;
            MoveItemValue(form, to);
        }
        private void btnFirst_Click(object sender, EventArgs e)
        {
            //父控间的顺序号，左上角开始，按行+1
            int form = Parent.Controls.GetChildIndex(this);

            int to = 0;
            MoveItemValue(form, to);
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            //父控间的顺序号，左上角开始，按行+1
            int form = Parent.Controls.GetChildIndex(this);

            int to = Parent.Controls.Count-1;
            MoveItemValue(form, to);
        }
        private void btnForward_Click(object sender, EventArgs e)
        {
            //父控间的顺序号，左上角开始，按行+1
            int form = Parent.Controls.GetChildIndex(this);

            // On the first row this gives -1, which MoveItemValue rejects.
            int to = form-1;
            MoveItemValue(form, to);
        }

        private void btnBackward_Click(object sender, EventArgs e)
        {
            //父控间的顺序号，左上角开始，按行+1
            int form = Parent.Controls.GetChildIndex(this);

            // On the last row this equals Controls.Count, which MoveItemValue rejects.
            int to = form + 1;
            MoveItemValue(form, to);
        }

        /// <summary>
        /// Clicks on any of the three labels act like a click on the row itself.
        /// </summary>
        private void lblCodeName_Click(object sender, EventArgs e)
        {
            MenuItemSet_Click(null, null);
        }

        private void lblCodeOrder_Click(object sender, EventArgs e)
        {
            MenuItemSet_Click(null, null);
        }

        private void lblCodeValue_Click(object sender, EventArgs e)
        {
            MenuItemSet_Click(null, null);
        }
        #endregion
    }
}
