/*
 * Each instance is one row in a list of column settings. A row shows a column's fixed name, an
 * editable header, four flag checkboxes and a display position, or it can act as a caption row for
 * the whole list. All rows are expected to be sibling controls of one parent. Reordering does not
 * move the controls: it swaps the column data between two siblings, chosen by child index.
 * Clicking into a row makes it the only selected row, and checking the line-break flag unchecks it
 * on every other row. None of this interaction works until BindEventHandler has been called and
 * its delay has passed, because the event handlers are attached only there.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Food.ControlEx
{
    public partial class DataGridClsSetItem : UserControl
    {
        /// <summary>
        /// These caption labels are created but are added to Controls only while the row is in
        /// header mode; they then show the captions that InitHeaderTitle removes from the
        /// checkboxes.
        /// </summary>
        private readonly LabelEx lblColumnHeader = new LabelEx();
        private readonly LabelEx lblVisibleFlag = new LabelEx();
        private readonly LabelEx lblPrintFlag = new LabelEx();
        private readonly LabelEx lblEditFlag = new LabelEx();
        private readonly LabelEx lblEnterFlag = new LabelEx();
        /// <summary>
        /// A header row ignores IsSelected and its Enter and Leave handlers, so it stays a static
        /// caption row.
        /// </summary>
        private bool _isHeaderTitle = false;
        /// <summary>
        /// Starts true, but the constructor sets IsSelected to false, so every row begins
        /// unselected with the unselected look applied.
        /// </summary>
        private bool _isSelected = true;
        private Color _oldColor = Color.Transparent;
        private Color _selectColor = Color.Transparent;

        public DataGridClsSetItem()
        {
            this.InitializeComponent();
            // This switches off WinForms cross-thread checks for the whole process, not just this
            // control, so control access from worker threads, as in BindEventHandler's fallback
            // path, raises no exception.
            Control.CheckForIllegalCrossThreadCalls = false;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint
                          | ControlStyles.OptimizedDoubleBuffer
                          | ControlStyles.ResizeRedraw
                          | ControlStyles.Selectable
                          | ControlStyles.UserPaint
                          | ControlStyles.DoubleBuffer
                          | ControlStyles.SupportsTransparentBackColor, true);
            this.UpdateStyles();

            // This must run after InitializeComponent, because it copies the checkbox and text box
            // locations that the designer sets.
            InitHeaderTitle();
            // The designer sets no BackColor on the row, so the unselected colour captured here is
            // whatever BackColor the row has after InitializeComponent, typically the inherited
            // one.
            _oldColor = this.BackColor;
            IsSelected = false;
        }

        #region 初始化标题栏
        /// <summary>
        /// Each caption label sits at the same point as the control it labels. Clearing the
        /// checkbox texts means data rows show bare boxes, and the caption row supplies the words
        /// above them.
        /// </summary>
        private void InitHeaderTitle()
        {
            lblColumnHeader.Text = "列标题（可修改）";
            lblColumnHeader.AutoSize = true;
            lblColumnHeader.Location = new Point(txtColumnHeader.Location.X, lblColumnName.Location.Y);

            lblVisibleFlag.Text = "可显示";
            lblVisibleFlag.AutoSize = true;
            lblVisibleFlag.Location = new Point(ckVisibleFlag.Location.X, ckVisibleFlag.Location.Y);

            lblPrintFlag.Text = "可打印";
            lblPrintFlag.AutoSize = true;
            lblPrintFlag.Location = new Point(ckPrintFlag.Location.X, ckPrintFlag.Location.Y);

            lblEditFlag.Text = "可编辑";
            lblEditFlag.AutoSize = true;
            lblEditFlag.Location = new Point(ckEditFlag.Location.X, ckEditFlag.Location.Y);

            lblEnterFlag.Text = "可换行";
            lblEnterFlag.AutoSize = true;
            lblEnterFlag.Location = new Point(ckEnterFlag.Location.X, ckEnterFlag.Location.Y);

            ckPrintFlag.Text = String.Empty;
            ckVisibleFlag.Text = String.Empty;
            ckEditFlag.Text = String.Empty;
            ckEnterFlag.Text = String.Empty;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 是否作为头显示
        /// </summary>
        [Category("自定义属性")]
        [Description("是否作为头显示")]
        public bool IsHeaderTitle
        {
            get { return _isHeaderTitle; }
            set
            {
                _isHeaderTitle = value;
                // In header mode the caption labels replace the input controls, and the position
                // label switches from a number to a caption.
                if (_isHeaderTitle)
                {
                    this.Controls.Add(lblColumnHeader);
                    this.Controls.Add(lblVisibleFlag);
                    this.Controls.Add(lblPrintFlag);
                    this.Controls.Add(lblEditFlag);
                    this.Controls.Add(lblEnterFlag);

                    lblColumnSort.Text = "显示位置";
                }
                else
                {
                    this.Controls.Remove(lblColumnHeader);
                    this.Controls.Remove(lblVisibleFlag);
                    this.Controls.Remove(lblPrintFlag);
                    this.Controls.Remove(lblEditFlag);
                    this.Controls.Remove(lblEnterFlag);
                }

                txtColumnHeader.Visible = !_isHeaderTitle;
                ckVisibleFlag.Visible = !_isHeaderTitle;
                ckPrintFlag.Visible = !_isHeaderTitle;
                ckEditFlag.Visible = !_isHeaderTitle;
                ckEnterFlag.Visible = !_isHeaderTitle;
                // Visibility depends on both flags. A header row shows only the position label. A
                // data row shows the position combo box and the move buttons when selected, and
                // the position label when not.
                cmbCurrentPosition.Visible = !_isHeaderTitle && _isSelected;
                lblColumnSort.Visible = _isHeaderTitle || !_isSelected;
                btnBackward.Visible = !_isHeaderTitle && _isSelected;
                btnFirst.Visible = !_isHeaderTitle && _isSelected;
                btnForward.Visible = !_isHeaderTitle && _isSelected;
                btnLast.Visible = !_isHeaderTitle && _isSelected;
            }
        }
        /// <summary>
        /// 是否被选择，激活按钮或者隐藏按钮
        /// </summary>
        [Category("自定义属性")]
        [Description("是否被选择，激活按钮或者隐藏按钮")]
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // For a header row the setter returns before anything changes, including
                // _isSelected.
                if (IsHeaderTitle) return;
                _isSelected = value;
                cmbCurrentPosition.Visible = _isSelected;
                int position = 0;
                if (value)
                {
                    try
                    {
                        // This converts the one-based row number to a combo index. For example, a
                        // row code of "3" with 5 items selects index 2. If the index matches the
                        // row's child index, the SelectedIndexChanged handler calls MoveItemValue
                        // with from equal to to, which returns at once. An empty catch drops any
                        // exception from setting the index.
                        if (int.TryParse(lblRowCode.Text, out position) && position <= cmbCurrentPosition.Items.Count)
                        {
                            cmbCurrentPosition.SelectedIndex = position - 1;
                        }
                    }
                    catch { }
                }
                btnBackward.Visible = _isSelected;
                btnFirst.Visible = _isSelected;
                btnForward.Visible = _isSelected;
                btnLast.Visible = _isSelected;
                lblColumnSort.Visible = !_isSelected;
                if (_isSelected)
                {
                    // Setting SelectColor or OldColor later has no visible effect until IsSelected
                    // is assigned again, because the colours are applied only here.
                    this.BackColor = this.SelectColor;
                    txtColumnHeader.BorderStyle = BorderStyle.Fixed3D;
                    txtColumnHeader.BackColor = Color.White;
                    // Selecting all the header text lets the user type over it straight away when
                    // the row becomes selected.
                    txtColumnHeader.SelectAll();
                }
                else
                {
                    this.BackColor = this.OldColor;
                    txtColumnHeader.BorderStyle = BorderStyle.None;
                    txtColumnHeader.BackColor = this.BackColor;
                }
            }
        }
        /// <summary>
        /// 下拉框加载的最大值
        /// </summary>
        [Category("自定义属性")]
        [Description("下拉框加载的最大值")]
        public int CmbItemMaxValue
        {
            get { return cmbCurrentPosition.Items.Count; }
            set
            {
                // The list is rebuilt from scratch as the numbers 1 to value. For example, 4 gives
                // 1, 2, 3, 4, and a value of 0 or less leaves it empty. Clearing the list also
                // drops the current selection.
                cmbCurrentPosition.Items.Clear();
                for (int i = 1; i <= value; i++)
                {
                    cmbCurrentPosition.Items.Add(i);
                }
                cmbCurrentPosition.Update();
            }
        }
        /// <summary>
        /// 列ID，也就是列的Name属性值
        /// </summary>
        [Category("自定义属性")]
        [Description("列ID，也就是列的Name属性值")]
        public String ColumnID { get; set; }
        /// <summary>
        /// 列名称(默认名称)
        /// </summary>
        [Category("自定义属性")]
        [Description("列名称(默认名称)")]
        public String ColumnName
        {
            // ColumnName is shown but not editable, while ColumnHeader comes from the text box the
            // user edits.
            get { return lblColumnName.Text; }
            set { lblColumnName.Text = value; }
        }
        /// <summary>
        /// 显示列头(可修改)
        /// </summary>
        [Category("自定义属性")]
        [Description("显示列头(可修改)")]
        public String ColumnHeader
        {
            get { return txtColumnHeader.Text; }
            set { txtColumnHeader.Text = value; }
        }
        /// <summary>
        /// 显示标志
        /// </summary>
        [Category("自定义属性")]
        [Description("显示标志")]
        public bool VisibleFlag
        {
            get { return ckVisibleFlag.Checked; }
            set { ckVisibleFlag.Checked = value; }
        }
        /// <summary>
        /// 打印标志
        /// </summary>
        [Category("自定义属性")]
        [Description("打印标志")]
        public bool PrintFlag
        {
            get { return ckPrintFlag.Checked; }
            set { ckPrintFlag.Checked = value; }
        }
        /// <summary>
        /// 编辑标志
        /// </summary>
        [Category("自定义属性")]
        [Description("编辑标志")]
        public bool EditFlag
        {
            get { return ckEditFlag.Checked; }
            set { ckEditFlag.Checked = value; }
        }
        /// <summary>
        /// 换行标志
        /// </summary>
        [Category("自定义属性")]
        [Description("换行标志")]
        public bool EnterFlag
        {
            get { return ckEnterFlag.Checked; }
            set { ckEnterFlag.Checked = value; }
        }
        /// <summary>
        /// 显示位置
        /// </summary>
        [Category("自定义属性")]
        [Description("显示位置")]
        public int ColumnSort
        {
            get
            {
                // Any label text that is not an integer, such as the designer's caption text,
                // gives 1.
                int value = 1;
                bool result = int.TryParse(lblColumnSort.Text, out value);
                if (!result)
                {
                    value = 1;
                }
                return value;
            }
            set { lblColumnSort.Text = value.ToStringEx(); }
        }
        /// <summary>
        /// 行的默认背景颜色
        /// </summary>
        [Category("自定义属性")]
        [Description("行的默认背景颜色")]
        public Color OldColor
        {
            get { return _oldColor; }
            set { _oldColor = value; }
        }
        /// <summary>
        /// 行被选中的背景颜色
        /// </summary>
        [Category("自定义属性")]
        [Description("行被选中的背景颜色")]
        public Color SelectColor
        {
            get { return _selectColor; }
            set { _selectColor = value; }
        }
        #endregion

        #region 其他方法
        /// <summary>
        /// 更改换行的值
        /// </summary>
        /// <param name="value">值</param>
        private void SetEnterFlag(bool value)
        {
            // This is reached only from ckEnterFlag_CheckedChanged with value true, so it unchecks
            // every sibling. Each sibling's own handler sees false and returns, so the cascade
            // stops there. Every child of the parent is cast to DataGridClsSetItem.
            if (this.Parent == null) return;
            foreach (DataGridClsSetItem ct in this.Parent.Controls)
            {
                if (ct != this)
                {
                    ct.EnterFlag = !value;
                }
            }
        }
        private void DataGridClsSetItem_Load(object sender, EventArgs e)
        {
            if (!_isHeaderTitle)
            {
                // The row number is the one-based position among the parent's children; for
                // example, child index 0 shows "1". A header row keeps its caption text.
                lblRowCode.Text = (this.Parent.Controls.IndexOf(this) + 1).ToString();
            }
        }
        #region 绑定事件
        private void btnForward_Click(object sender, EventArgs e)
        {
            int ind = this.Parent.Controls.GetChildIndex(this);
            // On the first row this gives -1, and on the last row ind + 1 equals Count.
            // MoveItemValue's range check turns both into no-ops.
            int to = ind - 1;
            MoveItemValue(ind, to);
        }
        private void btnBackward_Click(object sender, EventArgs e)
        {
            int ind = this.Parent.Controls.GetChildIndex(this);
            int to = ind + 1;
            MoveItemValue(ind, to);
        }
        private void btnFirst_Click(object sender, EventArgs e)
        {
            int ind = this.Parent.Controls.GetChildIndex(this);
            int to = 0;
            MoveItemValue(ind, to);
        }
        private void btnLast_Click(object sender, EventArgs e)
        {
            int ind = this.Parent.Controls.GetChildIndex(this);
            int to = this.Parent.Controls.Count - 1;
            MoveItemValue(ind, to);
        }
        private void cmbCurrentPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            int from = this.Parent.Controls.GetChildIndex(this);
            // The combo index is zero-based and is used directly as the target child index, so
            // item "1" maps to child 0.
            int to = ((ComboBox)sender).SelectedIndex;
            MoveItemValue(from, to);
        }
        private void DataGridClsSetItem_Leave(object sender, EventArgs e)
        {
            if (!IsHeaderTitle)
            {
                IsSelected = false;
            }
        }
        private void DataGridClsSetItem_Enter(object sender, EventArgs e)
        {
            if (!IsHeaderTitle)
            {
                IsSelected = true;
                // The loop keeps selection exclusive by clearing every other selected sibling,
                // which also hides their move buttons.
                foreach (DataGridClsSetItem item in this.Parent.Controls)
                {
                    if (item != this && item.IsSelected)
                    {
                        item.IsSelected = false;
                    }
                }
            }
        }
        private void ckEnterFlag_CheckedChanged(object sender, EventArgs e)
        {
            // Only checking the box spreads to siblings, and unchecking does nothing. At most one
            // row therefore stays checked after a user check.
            if (EnterFlag)
            {
                SetEnterFlag(EnterFlag);
            }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 移动项
        /// </summary>
        /// <param name="form">当前信息</param>
        /// <param name="to">结果信息</param>
        public void MoveItemValue(int form, int to)
        {
            // The move is dropped without any message if the two indices are equal, either is out
            // of range, or either child is not a DataGridClsSetItem.
            if (form == to)
            {
                return;
            }
            if (form >= 0 && form < this.Parent.Controls.Count && to >= 0 && to < this.Parent.Controls.Count)
            {
                if (this.Parent.Controls[form] is DataGridClsSetItem && this.Parent.Controls[to] is DataGridClsSetItem)
                {
                    DataGridClsSetItem f = (DataGridClsSetItem)this.Parent.Controls[form];
                    DataGridClsSetItem t = (DataGridClsSetItem)this.Parent.Controls[to];

                    string fid = f.ColumnID;
                    string fname = f.ColumnName;
                    string fheader = f.ColumnHeader;
                    bool fVisible = f.VisibleFlag;
                    bool fPrint = f.PrintFlag;
                    bool fEnter = f.EnterFlag;
                    bool fEdit = f.EditFlag;

                    // The swap copies values, so the two row controls keep their places, row
                    // numbers and colours. Setting EnterFlag here can fire
                    // ckEnterFlag_CheckedChanged. For example, if only t was checked, f.EnterFlag
                    // = true unchecks all siblings, including t, and t.EnterFlag = false then
                    // leaves f as the only checked row. The swapped flags stay consistent in
                    // either order.
                    f.ColumnID = t.ColumnID;
                    f.ColumnName = t.ColumnName;
                    f.ColumnHeader = t.ColumnHeader;
                    f.VisibleFlag = t.VisibleFlag;
                    f.PrintFlag = t.PrintFlag;
                    f.EnterFlag = t.EnterFlag;
                    f.EditFlag = t.EditFlag;

                    t.ColumnID = fid;
                    t.ColumnName = fname;
                    t.ColumnHeader = fheader;
                    t.VisibleFlag = fVisible;
                    t.PrintFlag = fPrint;
                    t.EnterFlag = fEnter;
                    t.EditFlag = fEdit;

                    // Focusing the target raises its Enter event, once handlers are bound, so the
                    // selection follows the moved data to its new row.
                    t.Focus();
                    return;
                }
            }
        }
        /// <summary>
        /// 绑定事件处理程序
        /// </summary>
        /// <param name="m">延时执行(相对于Enter与Leave事件而言)</param>
        public void BindEventHandler(int m)
        {
            // The context is captured on the calling thread before the worker starts, because
            // SynchronizationContext.Current on the new thread would not be the UI context.
            SynchronizationContext uiContext = SynchronizationContext.Current;
            Thread tmpThread = new Thread(() =>
            {
                // The sleep postpones the subscriptions by m milliseconds. Focus changes made
                // while the list is being filled therefore do not change the selection.
                Thread.Sleep(m);
                // The additions are posted back to the thread that called this method.
                SendOrPostCallback attach = state =>
                {
                // Each call adds one more subscription for every handler. Calling this twice makes
                // each handler run twice, until DeleteEventHandler has been called once for each
                // call.
                this.Enter += DataGridClsSetItem_Enter;
                this.Leave += DataGridClsSetItem_Leave;
                this.btnForward.Click += new EventHandler(btnForward_Click);
                this.btnBackward.Click += new EventHandler(btnBackward_Click);
                this.btnFirst.Click += new EventHandler(btnFirst_Click);
                this.btnLast.Click += new EventHandler(btnLast_Click);
                this.cmbCurrentPosition.SelectedIndexChanged += new EventHandler(cmbCurrentPosition_SelectedIndexChanged);
                this.ckEnterFlag.CheckedChanged += new EventHandler(ckEnterFlag_CheckedChanged);
                };
                if (uiContext != null)
                {
                    uiContext.Post(attach, null);
                }
                else
                {
                    // Without a context, the handlers are attached on the worker thread itself.
                    attach(null);
                }
            });
            // As a foreground thread, it keeps the process alive until the sleep and the post have
            // finished.
            tmpThread.IsBackground = false;
            tmpThread.Start();
        }
        /// <summary>
        /// 取消事件处理程序
        /// </summary>
        public void DeleteEventHandler()
        {
            // Removing a newly created delegate works because delegates are equal when their
            // target and method match.
            this.Enter -= DataGridClsSetItem_Enter;
            // If this runs before a pending BindEventHandler delay has finished, the handlers are
            // still attached afterwards, because the worker posts its subscriptions later.
            this.Leave -= DataGridClsSetItem_Leave;
            this.btnForward.Click -= new EventHandler(btnForward_Click);
            this.btnBackward.Click -= new EventHandler(btnBackward_Click);
            this.btnFirst.Click -= new EventHandler(btnFirst_Click);
            this.btnLast.Click -= new EventHandler(btnLast_Click);
            this.cmbCurrentPosition.SelectedIndexChanged -= new EventHandler(cmbCurrentPosition_SelectedIndexChanged);
            this.ckEnterFlag.CheckedChanged -= new EventHandler(ckEnterFlag_CheckedChanged);
        }
        #endregion
        #endregion
    }
}
