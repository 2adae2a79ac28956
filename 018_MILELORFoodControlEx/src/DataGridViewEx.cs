/*
 * Extends the WinForms DataGridView with a bottom summary row of per-column totals, two-level
 * grouped column headers, alternating row colours, vertical merging of equal adjacent cells, a
 * per-column ellipsis button and Enter-key navigation between editable cells. Most of this runs
 * through painting: OnPaint calls ResetSummaryContainer, which fills _SummaryTextHashTable with
 * one SummaryTextBox per column, lays the boxes out under their columns and writes CalcSum totals
 * into the configured ones; column, binding, resize and value events run the same path.
 * OnCellPainting calls DrawHeaderTitle, then DrawSingleOrDoubleStyle, then DrawCell or the
 * SpanRows header drawing, and only then the base painter. AddHeaderEx groups must exist before
 * the first header paint, because the header tree is built once, while _iNodeLevels is still 0.
 */
using System;
using System.Collections;
using System.Collections.Generic; 
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Linq;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.ComponentModel;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// DataGridViewEX扩展类
    /// </summary>
    public class DataGridViewEx : DataGridView
    {
        /// <summary>
        /// 标题行
        /// </summary>
        private TreeNode _root;
        /// <summary>
        /// 标题列
        /// </summary>
        private SortedSet<DataGridHeaderTitle> _set;
        /// <summary>
        /// 包含一级多列标题的列表集合
        /// </summary>
        private IList<TreeNode> _ColLists = new List<TreeNode>();
        /// <summary>
        /// 列标题的层数
        /// </summary>
        private int _iNodeLevels;
        /// <summary>
        /// 每个单元格的高度
        /// </summary>
        private int _iCellHeight;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 底部统计
        /// </summary>
        private Panel _SummaryContainer = new Panel();
        /// <summary>
        /// Sits at the left end of the summary panel, under the row headers, and shows
        /// SummaryHeaderText; it is not stored in _SummaryTextHashTable, so ShowSummaryTextInfo
        /// skips it by its fixed name RowsHeader_Label and styles it separately at the end.
        /// </summary>
        SummaryTextBox _SummaryRowHeaderLabel = new SummaryTextBox();

        /// <summary>
        /// Tracks whether the first summary position shows text; ShowSummaryTextInfo resets it to
        /// None and sets Text when it finds a box flagged IsHeaderLabel, and in that case it does
        /// not write SummaryHeaderText into the row-header label.
        /// </summary>
        enum SummaryTextType
        {
            Number = 0,
            Text = 1,
            None = 2,
        }

        /// <summary>
        /// 统计文本列表
        /// </summary>
        System.Collections.Hashtable _SummaryTextHashTable = new System.Collections.Hashtable();
        /// <summary>
        /// 第一显示列统计文本类型
        /// </summary>
        SummaryTextType _FirstColSumTextType = SummaryTextType.None;
        /// <summary>
        /// 增加修改按钮
        /// </summary>
        Button buttonMore = new Button();

        /// <summary>
        /// 统计标题(为空则按第一个统计列所在的列标题作为此标题)
        /// </summary>
        private string _SummaryHeaderText;
        /// <summary>
        /// Setting the header text lays out the whole summary row at once through
        /// ResetSummaryContainer, whereas most colour properties below only store their value and
        /// take effect on the next paint.
        /// </summary>
        [Category("合计")]
        [Browsable(true)]
        [Description("统计标题文本")]
        public string SummaryHeaderText
        {
            get { return _SummaryHeaderText; }
            set
            {
                _SummaryHeaderText = value;
                ResetSummaryContainer();
            }
        }
        /// <summary>
        /// 是否显示统计私有变量
        /// </summary>
        private bool _SummaryRowVisible = true;
        /// <summary>
        /// 是否显示统计行
        /// </summary>
        [Category("合计")]
        [Browsable(true)]
        [Description("是否显示统计行")]
        public bool SummaryRowVisible
        {
            get { return _SummaryRowVisible; }
            set
            {
                // RefreshSummaryTextBoxCache reapplies this flag on each reset, but it hides the
                // panel anyway while SummaryColumns is null or empty, so true shows the row only
                // after summary columns are set.
                _SummaryRowVisible = value;
                if (_SummaryContainer != null)
                {
                    _SummaryContainer.Visible = value;
                }
            }
        }

        /// <summary>
        /// 最后统计行背景颜色
        /// </summary>
        private System.Drawing.Color _SummaryRowBackColor;
        /// <summary>
        /// Reading the property turns a stored White into GridColor, e.g. White with a Gray grid
        /// reads back as Gray; the layout code uses the field _SummaryRowBackColor directly, so the
        /// boxes themselves are still painted White in that case.
        /// </summary>
        [Category("合计")]
        [Browsable(true)]
        [Description("统计行的背景颜色")]
        public Color SummaryRowBackColor
        {
            get
            {
                if (_SummaryRowBackColor == Color.White) return this.GridColor;
                else return _SummaryRowBackColor;
            }
            set
            {
                // The setter only stores the colour; the next OnPaint, through
                // AdjustSummaryTextBoxWidth and ShowSummaryTextInfo, copies it onto the boxes.
                _SummaryRowBackColor = value;
            }
        }
        /// <summary>
        /// 统计行的文本颜色
        /// </summary>
        private System.Drawing.Color _SummaryRowForeColor;
        /// <summary>
        /// ShowSummaryTextInfo copies this colour onto the summary boxes it matches to a column;
        /// the row-header label uses SummaryHeaderForeColor instead.
        /// </summary>
        [Category("合计")]
        [Browsable(true)]
        [Description("统计行的前景(文本)颜色")]
        public Color SummaryRowForeColor
        {
            get { return _SummaryRowForeColor; }
            set { _SummaryRowForeColor = value; }
        }
        /// <summary>
        /// 统计标题是否加粗
        /// </summary>
        private bool _SummaryHeaderBold;
        /// <summary>
        /// Read by GetSummaryHeaderFont, which makes a new cached header font whenever this flag no
        /// longer matches the cached font's style.
        /// </summary>
        [Category("合计")]
        [Browsable(true)]
        [Description("统计标题是否加粗")]
        public bool SummaryHeaderBold
        {
            get { return _SummaryHeaderBold; }
            set { _SummaryHeaderBold = value; }
        }
        /// <summary>
        /// 统计标题背景颜色
        /// </summary>
        private System.Drawing.Color _SummaryHeaderBackColor = System.Drawing.Color.FromArgb(202, 224, 240);
        /// <summary>
        /// The constructor replaces this initializer with the column-header default back colour;
        /// ResetSummaryContainer copies the field onto the row-header label on each reset.
        /// </summary>
        [Category("合计")]
        [Browsable(true)]
        [Description("统计标题的背景颜色")]
        public Color SummaryHeaderBackColor
        {
            get { return _SummaryHeaderBackColor; }
            set
            {
                _SummaryHeaderBackColor = value;
            }
        }
        /// <summary>
        /// 统计标题文本颜色
        /// </summary>
        private System.Drawing.Color _SummaryHeaderForeColor = System.Drawing.Color.FromArgb(202, 224, 240);
        /// <summary>
        /// The initializer equals the back colour, but the constructor overwrites both fields with
        /// the column-header default style colours before either is used.
        /// </summary>
        [Category("合计")]
        [Browsable(true)]
        [Description("统计标题的文本颜色")]
        public Color SummaryHeaderForeColor
        {
            get { return _SummaryHeaderForeColor; }
            set { _SummaryHeaderForeColor = value; }
        }
        /// <summary>
        /// 要统计的列(统计列按显示顺序优先级，第一统计列放在最左边，其次是第二，依次从左到右)
        /// </summary>
        private string[] _SummaryColumns;
        /// <summary>
        /// Entries are looked up in GridViewColumns, which is keyed by column Name, so an entry
        /// that matches only a DataPropertyName gets no total and its column gets a blank box.
        /// </summary>
        [Category("合计")]
        [Browsable(true)]
        [Description("需要统计的列，按照Column的Name或DataPropertyName来设置")]
        public string[] SummaryColumns
        {
            get { return _SummaryColumns; }
            set
            {
                this._SummaryColumns = value;
                // Emptying both the cache and the panel forces new boxes for the new set; the
                // Clear also removes the row-header label, which ResetSummaryContainer adds back
                // on its next run.
                _SummaryTextHashTable.Clear();
                this._SummaryContainer.Controls.Clear();
                RefreshSummaryTextBoxCache();
                AdjustSummaryTextBoxWidth();
                ShowSummaryTextInfo();
            }
        }
        /// <summary>
        /// 需要添加buttonClick列
        /// </summary>
        private string[] _showButtonColumns;
        /// <summary>
        /// Compared by exact column Name in OnCellEnter; a match makes the entered cell read-only
        /// and shows buttonMore at its right edge.
        /// </summary>
        [Category("增加button")]
        [Browsable(true)]
        [Description("需要增加button列")]
        public string[] ShowButtonColumns
        {
            get { return _showButtonColumns; }
            set { _showButtonColumns = value; }
        }
        private bool _AddToolMenuStript = false;
        /// <summary>
        /// 增加工具菜单
        /// </summary>
        [Category("菜单")]
        [Browsable(true)]
        [Description("是否增加帮助菜单")]
        public bool AddToolMenuStript
        {
            get { return _AddToolMenuStript; }
            set { _AddToolMenuStript = value; AddToolMenuScript(); }
        }

        /// <summary>
        /// 按列名索引的列集合(第一列之后只包含可见列)
        /// </summary>
        private Dictionary<string, DataGridViewColumn> GridViewColumns
        {
            get
            {
                // Builds a new dictionary on each read by walking columns in display order from
                // GetFirstColumn; the first column is taken even when hidden, later ones must be
                // visible, and blank or repeated names are skipped. Callers inside loops therefore
                // rebuild it on each access.
                Dictionary<string, DataGridViewColumn> columns = new Dictionary<string, DataGridViewColumn>();
                DataGridViewColumn col = this.Columns.GetFirstColumn(DataGridViewElementStates.None);
                // When the first column's name is blank the result is empty, so the summary row
                // gets no boxes and CalcSummaryContainerWidth counts only the row headers.
                if (col == null || string.IsNullOrWhiteSpace(col.Name))
                    return columns;
                columns.Add(col.Name, col);
                while ((col = this.Columns.GetNextColumn(col, DataGridViewElementStates.None, DataGridViewElementStates.None)) != null)
                {
                    if (!col.Visible)
                        continue;
                    if (!columns.ContainsKey(col.Name) && col.Name.Trim() != "")
                        columns.Add(col.Name, col);
                }
                return columns;
            }
        }

        /// <summary>
        /// 奇数行背景颜色
        /// </summary>
        private System.Drawing.Color _singleRowBackColor;
        /// <summary>
        /// DrawSingleOrDoubleStyle applies this to rows with an even RowIndex (0, 2, 4), i.e. the
        /// first, third and fifth rows; both stripe colours start as the row-header back colour, so
        /// no striping shows until one of them is changed.
        /// </summary>
        [Category("单双行样式")]
        [Browsable(true)]
        [Description("奇数行背景颜色")]
        public Color SingleRowBackColor
        {
            get { return _singleRowBackColor; }
            set { _singleRowBackColor = value; }
        }
        /// <summary>
        /// 偶数行背景颜色
        /// </summary>
        private System.Drawing.Color _doubleRowBackColor;
        /// <summary>
        /// Applied to rows with an odd RowIndex (1, 3, 5), the second, fourth and sixth rows.
        /// </summary>
        [Category("单双行样式")]
        [Browsable(true)]
        [Description("偶数行背景颜色")]
        public Color DoubleRowBackColor
        {
            get { return _doubleRowBackColor; }
            set { _doubleRowBackColor = value; }
        }
        /// <summary>
        /// 绘制单双行样式时不需要绘制的列
        /// </summary>
        private string[] _jumpColumns;
        /// <summary>
        /// Matched against a column's HeaderText or its DataPropertyName, not its Name; a match
        /// keeps that column's own back colour in both stripe colours.
        /// </summary>
        [Category("单双行样式")]
        [Browsable(true)]
        [Description("绘制单双行样式时不需要绘制的列")]
        public string[] JumpColumns
        {
            get { return _jumpColumns; }
            set { _jumpColumns = value; }
        }

        /// <summary>
        /// Maps a column index to the span caption that OnCellPainting draws in the upper half of
        /// that column's header; the SpanInfo's Left and Right column indices bound the caption and
        /// Position trims the fill edge.
        /// </summary>
        Dictionary<int, SpanInfo> SpanRows = new Dictionary<int, SpanInfo>();
        // The designers call these directly; the base class has them only through ISupportInitialize.
        public void BeginInit() { ((ISupportInitialize)this).BeginInit(); }
        public void EndInit() { ((ISupportInitialize)this).EndInit(); }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DataGridViewEx()
        {
            // UserPaint together with AllPaintingInWmPaint and the double-buffer styles makes the
            // control paint itself through a back buffer, which matters because OnPaint lays out
            // the summary panel again on each paint.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            UpdateStyles();
            //设置列标题列表
            this._root = new TreeNode();
            this._set = new SortedSet<DataGridHeaderTitle>();
            // These assignments replace the field initializers, so all four summary colours start
            // equal to the default header cell styles.
            this._SummaryHeaderBackColor = this.ColumnHeadersDefaultCellStyle.BackColor;
            this._SummaryHeaderForeColor = this.ColumnHeadersDefaultCellStyle.ForeColor;
            this._SummaryRowBackColor = this.RowHeadersDefaultCellStyle.BackColor;
            this._SummaryRowForeColor = this.RowHeadersDefaultCellStyle.ForeColor;

            _SummaryContainer.AutoSize = false;
            _SummaryContainer.BorderStyle = this.BorderStyle;
            // The panel is one pixel shorter than a template row while its boxes are a full row
            // high; ResetSummaryContainer uses this panel height to pin it to the bottom edge.
            _SummaryContainer.Height = this.RowTemplate.Height - 1;
            _SummaryContainer.Padding = new Padding(0);
            _SummaryContainer.Margin = new Padding(0);
            // The panel is a child of the grid, so it is drawn over the bottom of the data area
            // rather than below the control.
            this.Controls.Add(_SummaryContainer);
            //隔行颜色
            this._doubleRowBackColor = this.RowHeadersDefaultCellStyle.BackColor;
            this._singleRowBackColor = this.RowHeadersDefaultCellStyle.BackColor;
            //body事件
            this.ColumnHeadersHeightChanged += new EventHandler(DataGridViewEx_ColumnHeadersHeightChanged);
            // VerticalScrollBar is the grid's own scroll bar; its handler raises it in front of
            // the summary panel when it appears, because both are children of the grid.
            this.VerticalScrollBar.VisibleChanged += new EventHandler(VerticalScrollBar_VisibleChanged);
            this.Scroll += new ScrollEventHandler(DataGridViewEx_Scroll);
            this.VisibleChanged += new EventHandler(DataGridViewEx_VisibleChanged);
            this.Resize += new EventHandler(DataGridViewEx_Resize);
            // A cell value change recomputes totals at once, while column add, remove and reorder
            // throw away and rebuild the cached boxes.
            this.CellValueChanged += new DataGridViewCellEventHandler(DataGridViewEx_CellValueChanged);
            this.CellValidated += new DataGridViewCellEventHandler(DataGridViewEx_CellValidated);
            this.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(DataGridViewEx_ColumnDisplayIndexChanged);
            this.ColumnWidthChanged += new DataGridViewColumnEventHandler(DataGridViewEx_ColumnWidthChanged);
            this.ColumnAdded += new DataGridViewColumnEventHandler(DataGridViewEx_ColumnAdded);
            this.ColumnRemoved += new DataGridViewColumnEventHandler(DataGridViewEx_ColumnRemoved);
            this.DataSourceChanged += new EventHandler(DataGridViewEx_DataSourceChanged);
            this.DataError += new DataGridViewDataErrorEventHandler(DataGridViewEx_DataError);
            this.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(DataGridViewEx_DataBindingComplete);
            this.CellBeginEdit += new DataGridViewCellCancelEventHandler(DataGridViewEx_CellBeginEdit);
            this.CellEndEdit += new DataGridViewCellEventHandler(DataGridViewEx_CellEndEdit);
            //三个点按钮事件初始化
            buttonMore.BackgroundImage = global::MILELOR.Food.ControlEx.Properties.Resources.ico_more;
            buttonMore.Click += new EventHandler(BuutonMore);
            buttonMore.Visible = false;
            buttonMore.Size = new System.Drawing.Size(20, 20);
            this.Controls.Add(buttonMore);
        }

        #region 工具菜单
        /// <summary>
        /// 右键帮助菜单
        /// </summary>
        ContextMenuStripEx cmsTool;
        private void AddToolMenuScript()
        {
            // Returns at once when the flag is false, so turning the property off never detaches a
            // menu that is already attached, and each true assignment builds a fresh menu.
            if (!_AddToolMenuStript) return;
            //添加右键菜单
            cmsTool = new MILELOR.Food.ControlEx.ContextMenuStripEx();
            // Assigning here replaces whatever ContextMenuStrip the host had set on the grid.
            this.ContextMenuStrip = cmsTool;
            //增加一行
            ToolStripMenuItem tsAdd = new ToolStripMenuItem { Text = "增加明细"};
            tsAdd.Click += new EventHandler(AddRow);
            cmsTool.Items.Add(tsAdd);
            //减少一行
            tsAdd = new ToolStripMenuItem { Text = "删除明细" };
            tsAdd.Click += new EventHandler(DelRow);
            cmsTool.Items.Add(tsAdd);
        }
        private void AddRow(object sender, EventArgs e)
        {
            if (ReadOnly) return;
            // Rows.Add(1) appends one empty row; on a grid with a DataSource the row collection
            // rejects this with an exception, which the Enter-key path in ProcessCmdKey catches.
            Rows.Add(1);
        }
        private void DelRow(object sender, EventArgs e)
        {
            if (ReadOnly) return;
            // The row is removed only after the user answers the prompt with OK; exceptions from
            // Remove, such as for the uncommitted new row, are swallowed.
            if (MessageBoxEx.ShowQuestion("确认删除？") == DialogResult.OK)
            {
                if (Rows != null && CurrentCell.RowIndex>0)
                {
                    try
                    {
                        Rows.Remove(Rows[CurrentCell.RowIndex]);
                    }
                    catch { }
                }
            }
        }
        #endregion

        #region 单元格编辑事件
        
        /// <summary>
        /// Compares the value saved in DataGridViewEx_CellBeginEdit with the cell value after
        /// editing and raises DataGridViewEdit(true) when they differ. Equals compares the stored
        /// objects, so an int 5 replaced by the string "5" counts as a change, while an edit that
        /// puts back the same value raises nothing.
        /// </summary>
        private void DataGridViewEx_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A cell that started empty counts as edited only when it now holds a value; null to
            // null raises nothing.
            if (_OldEditValue == null)
            {
                if (this.Rows[e.RowIndex].Cells[e.ColumnIndex].Value!=null)
                {
                    if (DataGridViewEdit!=null)
                        DataGridViewEdit(true);
                }
            }
            else
            {
                if (!_OldEditValue.Equals(this.Rows[e.RowIndex].Cells[e.ColumnIndex].Value))
                {
                    if (DataGridViewEdit!=null)
                        DataGridViewEdit(true);  
                }
            }
        }
        /// <summary>
        /// Each raise in this class passes true and happens from CellEndEdit after a detected value
        /// change.
        /// </summary>
        public event Action<bool> DataGridViewEdit;
        /// <summary>
        /// Holds the cell value captured at CellBeginEdit; it is overwritten whenever an edit
        /// starts, so it belongs to the cell currently being edited.
        /// </summary>
        private object _OldEditValue;
        private void DataGridViewEx_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            _OldEditValue =  this.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
        }
        #endregion

        /// <summary>
        /// 列样式改变时重置列样式的高度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DataGridViewEx_ColumnHeadersHeightChanged(object sender, EventArgs e)
        {
            //DataGridView的ColumnHeadersHeight属性的改变是在DataGridView的ColumnHeadersHeightChanged事件中实现的
            //如果采用双层列标题，则重置列样式的高度
            if (_iNodeLevels != 0)
            {
                // Splits the header height into _iNodeLevels equal bands and keeps the band height
                // even by growing the header one pixel at a time, and each growth raises this
                // event again. Example with two levels: 50 gives 25, odd, so 51; 51 gives 25.5, so
                // 52; 52 gives 26, which becomes _iCellHeight. Nothing happens while _iNodeLevels
                // is still 0, before the first header paint builds the tree.
                double iHalfHeight = (double)this.ColumnHeadersHeight / (double)_iNodeLevels;
                if (iHalfHeight % 2 == 0)
                {
                    _iCellHeight = (int)iHalfHeight;
                }
                else
                {
                    this.ColumnHeadersHeight += 1;
                }
            }
        }

        #region 表格事件
        void DataGridViewEx_VisibleChanged(object sender, EventArgs e)
        {
            // Lays out the summary row again when the grid is shown; becoming hidden does nothing
            // here.
            if (this.Visible) ResetSummaryContainer();
        }
        void DataGridViewEx_Scroll(object sender, ScrollEventArgs e)
        {
            // Repaints the grid with its child controls after a scroll; the resulting OnPaint
            // moves the summary boxes by the new HorizontalScrollingOffset.
            this.Invalidate(this.Bounds, true);
        }
        void DataGridViewEx_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Totals are recomputed once binding completes, since the bound rows are in place at
            // that point.
            ResetSummaryContainer();
        }
        /// <summary>
        /// Having a handler at all stops the grid from showing its default error dialog for bad
        /// cell values; the error is dropped here.
        /// </summary>
        void DataGridViewEx_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
        void DataGridViewEx_DataSourceChanged(object sender, EventArgs e)
        {
            ResetSummaryContainer();
        }
        void DataGridViewEx_ColumnRemoved(object sender, DataGridViewColumnEventArgs e)
        {
            // The cache is keyed by column object, so after a column is removed both cache and
            // panel are emptied and ResetSummaryContainer rebuilds boxes for the remaining
            // columns.
            _SummaryTextHashTable.Clear();
            _SummaryContainer.Controls.Clear();
            ResetSummaryContainer();
        }
        void DataGridViewEx_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            _SummaryTextHashTable.Clear();
            _SummaryContainer.Controls.Clear();
            ResetSummaryContainer();
        }
        void DataGridViewEx_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Requests a repaint after a width change; the OnPaint that follows recomputes summary
            // box widths from the new column widths.
            this.Invalidate(this.RowTemplate.HeaderCell.GetContentBounds(-1), true);
        }
        void DataGridViewEx_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            _SummaryTextHashTable.Clear();
            _SummaryContainer.Controls.Clear();
            ResetSummaryContainer();
        }
        void DataGridViewEx_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the column-header row, which has no DataGridViewRow; for data rows,
            // validating any cell clears the whole row's error text.
            if (e.RowIndex == -1) return;
            this.Rows[e.RowIndex].ErrorText = "";
        }
        void DataGridViewEx_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // CalcSum walks the rows again for each summary column on each value change.
            ShowSummaryTextInfo();
        }
        void DataGridViewEx_Resize(object sender, EventArgs e)
        {
            ResetSummaryContainer();
        }
        void VerticalScrollBar_VisibleChanged(object sender, EventArgs e)
        {
            if (this.VerticalScrollBar.Visible)
            {
                // One arrow click of the scroll bar moves two template rows; BringToFront keeps
                // the bar above the summary panel.
                this.VerticalScrollBar.SmallChange = this.RowTemplate.Height * 2;
                this.VerticalScrollBar.BringToFront();
            }
        }
        #endregion

        #region 绘制两级标题名称

        /// <summary>
        /// 初始化两级列标题（双排标题）
        ///dataGridViewEx1.AddHeaderEx("自动模块", 0, 2);//0+2-1列
        ///dataGridViewEx1.AddHeaderEx("手动模块", 2, 2);//2+2-1列
        ///dataGridViewEx1.AddHeaderEx("气体模块", 4, 2);//4+2-1列
        ///dataGridViewEx1.AddHeaderEx("测试", 7, 2);//7+2-1列
        ///dataGridViewEx1.AddHeaderEx("其他参数", 9, 3);//9+3-1列
        /// </summary>
        /// <param name="text">标题名称</param>
        /// <param name="start">起始列</param>
        /// <param name="span">跨越的列数</param>
        public bool AddHeaderEx(string text, int start, int span = 2)
        {
            // Registers a group caption over columns start through start+span-1, e.g. start 3 with
            // span 3 covers columns 3, 4 and 5. Groups become part of the header tree only on the
            // first header paint, so calls made after that are not drawn. Returns false for a span
            // below 2, an overlapping range, or an exception while adding.
            try
            {
                //跨越列数小于2时报错
                if (span < 2)
                {
                    return false;
                }
                //检查跨越列是否已经设置，已设置范围的，新增加的两列级标题列不能与已经设置的重叠
                if (!CheckSpanColumnsValid(start, span))
                {
                    return false;
                }
                this._set.Add(new DataGridHeaderTitle { Text = text, Level = 1, SpanColumn = span, StartIndex = start });
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查跨越列是否已经设置，已设置范围的，新增加的两列级标题列不能与已经设置的重叠
        /// </summary>
        /// <param name="start"></param>
        /// <param name="span"></param>
        /// <returns></returns>
        private bool CheckSpanColumnsValid(int start, int span)
        {
            //没有设置的新增一标题范围可用
            if (_set.Count == 0)
                return true;
            // Returns false as soon as one existing range overlaps the new one; otherwise the new
            // range is valid when it fits within ColumnCount.
            foreach (DataGridHeaderTitle item in _set)
            {
                //与已设置的范围重叠则不可用
                if (start <= item.StartIndex + item.SpanColumn - 1 && start + span - 1 >= item.StartIndex)
                {
                    // Overlap example: an existing group at 0 with span 2 covers 0..1; a new one
                    // at 1 with span 2 covers 1..2, and 1 <= 1 and 2 >= 0 hold, so it is refused;
                    // a new one at 2 passes because 2 <= 1 fails.
                    return false;
                }
            }
            // With ColumnCount 5, start 4 and span 2 give 6 > 5, so the range is refused; the
            // columns must already exist when such a group is added.
            return !(start + span > ColumnCount);
        }
        /// <summary>
        /// 转换第一和第二行列标题到树节点字典
        /// </summary>
        private void SetConvertToTreeNode()
        {
            // Builds the header tree in two passes: group captions from _set become top-level
            // nodes, then each column's HeaderText is offered to InsertColumnus, which places it
            // under the group whose range holds its index or beside the groups. The order matters
            // because InsertColumnus finds groups among nodes already under _root; with no groups
            // _root has no nodes, nothing is inserted, and the header stays single-level.
            foreach (DataGridHeaderTitle item in this._set)
            {
                InsertNode(item);
            }
            if (this.ColumnCount == 0)
                return;
            for (int i = 0; i < this.Columns.Count; i++)
            {
                DataGridViewColumn dgc = this.Columns[i];
                // HeaderText becomes the node text that PaintUnitHeader later matches against the
                // cell's FormattedValue to find the child's place inside its group.
                InsertColumnus(dgc.HeaderText, i);
            }
        }
        //排序插入节点(要求标题不能重叠)
        private void InsertNode(DataGridHeaderTitle item)
        {
            if (this._root == null)
                return;
            // The first group goes straight in; later ones are placed by comparing their column
            // range with the ranges held in the existing nodes' Tags, which InsertColumnus and the
            // painting code also read back.
            if (this._root.Nodes.Count == 0)//空表直接插入
            {
                TreeNode tn = new TreeNode();
                tn.Name = item.Text;
                tn.Text = item.Text;
                tn.Tag = item;
                this._root.Nodes.Insert(0, tn);
                return;
            }
            //从小到大查找插入位置
            foreach (TreeNode node in this._root.Nodes)
            {
                DataGridHeaderTitle tag = node.Tag as DataGridHeaderTitle;
                if (tag != null)
                {
                    //结束index小于节点开始索引插入节点
                    if (item.StartIndex + item.SpanColumn - 1 < tag.StartIndex)
                    {
                        TreeNode tn = new TreeNode();
                        tn.Name = item.Text;
                        tn.Text = item.Text;
                        tn.Tag = item;
                        this._root.Nodes.Insert(node.Index, tn);
                    }
                    else if (item.StartIndex > tag.StartIndex + tag.SpanColumn - 1 && node.NextNode == null)
                    {
                        TreeNode tn = new TreeNode();
                        tn.Name = item.Text;
                        tn.Text = item.Text;
                        tn.Tag = item;
                        this._root.Nodes.Insert(node.Index + 1, tn);
                    }

                }
            }
        }
        /// <summary>
        /// 插入列标题
        /// </summary>
        /// <param name="text"></param>
        /// <param name="index"></param>
        private void InsertColumnus(string text, int index)
        {
            // Walks the top-level nodes in order: an index below a group's StartIndex is inserted
            // before that group, an index inside its range becomes the group's next child, and an
            // index past the last node is appended. Example with one group at 2 span 2: columns 0
            // and 1 go before the group, 2 and 3 become its children, 4 is appended at the end.
            foreach (TreeNode node in this._root.Nodes)
            {
                DataGridHeaderTitle tag = node.Tag as DataGridHeaderTitle;
                if (tag != null)
                {
                    if (index < tag.StartIndex)
                    {
                        this._root.Nodes.Insert(node.Index, text);
                        return;
                    }
                    if (index < tag.StartIndex + tag.SpanColumn)
                    {
                        node.Nodes.Insert(node.Nodes.Count, text);
                        return;
                    }
                }
                if (node.NextNode == null)
                {
                    this._root.Nodes.Add(text);
                    return;
                }
            }
        }
        /// <summary>
        /// 设置单元格高度
        /// </summary>
        private void SetColHeaderHeigh()
        {
            // Resets the level count and leaf list, builds the tree, then multiplies the header
            // height by the level count; _iCellHeight first takes the old height as one band, and
            // the height-changed handler may then adjust it. Example: a 25-pixel header with one
            // filled group becomes 50 high.
            this._iNodeLevels = 1;
            this._ColLists.Clear();
            this.SetConvertToTreeNode();
            int iNodeLevels = GetNodeLevelsAndSaveNodes(this._root.Nodes);
            this._iCellHeight = this.ColumnHeadersHeight;
            this.ColumnHeadersHeight = this.ColumnHeadersHeight * iNodeLevels;
        }

        /// <summary>
        /// 获取节点的子节点层数并保存一级节点
        /// </summary>
        /// <param name="tnc"></param>
        /// <returns></returns>
        private int GetNodeLevelsAndSaveNodes(TreeNodeCollection tnc)
        {
            // Depth-first walk that records the deepest TreeNode.Level seen and appends leaves to
            // _ColLists in tree order, which is the column order InsertColumnus built, so
            // _ColLists[i] is the node for column i. Under _root, top-level nodes are level 1 and
            // group children level 2, so a grid with a filled group reports 2.
            if (tnc == null)
                return 0;
            foreach (TreeNode node in tnc)
            {
                if (node.Level > this._iNodeLevels)
                {
                    this._iNodeLevels = node.Level;
                }
                if (node.Nodes.Count > 0)
                {
                    this.GetNodeLevelsAndSaveNodes(node.Nodes);
                }
                else
                {
                    this._ColLists.Add(node);
                }
            }
            return this._iNodeLevels;
        }

        /// <summary>
        /// 论列表集合中获取列表集合中的位置索引
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private int GetColumnListNodeIndex(TreeNode node)
        {
            // Linear search giving a leaf's position in _ColLists, which is its column index, or
            // -1 when the node is not in the list.
            for (int i = 0; i <= this._ColLists.Count - 1; i++)
            {
                if (this._ColLists[i].Equals(node)) return i;
            }
            return -1;
        }

        /// <summary>
        /// 获取节点标题下的标题的宽度
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private int GetUnitHeaderWidth(TreeNode node)
        {
            // A leaf's width is its column's Width found through its _ColLists position; a group's
            // width is the sum of its children's, e.g. children 80 and 100 wide give 180.
            int width = 0;
            if (node.Nodes == null)
                return this.Columns[this.GetColumnListNodeIndex(node)].Width;
            if (node.Nodes.Count == 0)
                return this.Columns[this.GetColumnListNodeIndex(node)].Width;
            for (int i = 0; i <= node.Nodes.Count - 1; i++)
            {
                width += this.GetUnitHeaderWidth(node.Nodes[i]);
            }
            return width;
        }
        /// <summary>
        /// 绘制双层标题
        /// </summary>
        /// <param name="node"></param>
        /// <param name="e"></param>
        /// <param name="level"></param>
        private void PaintUnitHeader(TreeNode node, DataGridViewCellPaintingEventArgs e, int level)
        {
            // Draws one header band for the node, then recurses to its parent with one level less,
            // so a grouped column paints its own lower band and then the group caption above it;
            // recursion stops at level 0 or at _root, whose Text is empty.
            if (level == 0) return;
            RectangleF r2;
            int Width;
            SolidBrush boardBrush = new SolidBrush(this.GridColor);
            SolidBrush backbursh = new SolidBrush(e.CellStyle.BackColor);
            SolidBrush forebursh = new SolidBrush(e.CellStyle.ForeColor);
            Pen pWiteLine = new Pen(boardBrush);
            StringFormat sftLeftAligned = new StringFormat();
            sftLeftAligned.Alignment = StringAlignment.Center;
            Width = GetUnitHeaderWidth(node);
            if (node.Nodes.Count == 0)
            {
                // A leaf starts at its own band and stretches to the bottom. With 2 levels and
                // 26-pixel bands, an ungrouped column (level 1) gets offset 0 and height 51,
                // covering both bands; a grouped column (level 2) gets offset 26 and height 25.
                r2 = new Rectangle(e.CellBounds.Left, ((e.CellBounds.Top + (node.Level - 1) * _iCellHeight)), Width - 1, (_iCellHeight * (_iNodeLevels - (node.Level - 1)) - 1));
            }
            else
            {
                // A group's rectangle begins at its first child's left edge: the widths of
                // children before the one being painted are subtracted from this cell's left.
                // Example: children 80 and 100 wide, painting the second at x 300 gives left 220
                // and width 179. The child is found by text, so two children with the same
                // HeaderText resolve to the first.
                int left = e.CellBounds.Left;
                int unitwidth = 0;
                for (int i = 0; i <= node.Nodes.Count - 1; i++)
                {
                    if (e.FormattedValue.Equals(node.Nodes[i].Text))
                    {
                        left -= unitwidth;
                        break;
                    }
                    else unitwidth += GetUnitHeaderWidth(node.Nodes[i]);
                }

                r2 = new Rectangle(left, ((e.CellBounds.Top + (node.Level - 1) * _iCellHeight)), Width - 1, (_iCellHeight - 1));
            }

            //重绘单元格的背景，否者会与相邻的列合在一起
            e.Graphics.FillRectangle(backbursh, r2);

            //标题单位受上边线
            if (r2.Top == 0.0)
            {
                e.Graphics.DrawLine(pWiteLine, r2.Left, r2.Top, r2.Right, r2.Top);
            }
            //标题单位下边线
            e.Graphics.DrawLine(pWiteLine, r2.Left, r2.Bottom, r2.Right, r2.Bottom);
            //右边线
            e.Graphics.DrawLine(pWiteLine, r2.Right, r2.Top, r2.Right, r2.Bottom);

            //标题文本显示的居中位置Left,Top
            float Left = (r2.Left + ((r2.Width / 2.0f)) - e.Graphics.MeasureString(node.Text, this.ColumnHeadersDefaultCellStyle.Font).Width / 2.0f) - 1;
            //处理为NUllLeft<r2.Left报错
            if (Left < r2.Left) Left = r2.Left;
            // The caption is centred in its band by measuring it with the header font; both
            // offsets are clamped, so text wider or taller than the band starts at the band's edge
            // instead of before it.
            float Top = (r2.Top + ((r2.Height / 2.0f)) - e.Graphics.MeasureString(node.Text, this.ColumnHeadersDefaultCellStyle.Font).Height / 2.0f);
            if (Top < r2.Top) Top = r2.Top;
            e.Graphics.DrawString(node.Text, this.ColumnHeadersDefaultCellStyle.Font, forebursh, Left, Top);
            pWiteLine.Dispose();
            boardBrush.Dispose();
            backbursh.Dispose();
            forebursh.Dispose();
            sftLeftAligned.Dispose();
            //递归加载标题
            if (node.Parent != null && !string.IsNullOrEmpty(node.Parent.Text))
            {
                this.PaintUnitHeader(node.Parent, e, (level - 1));
            }

        }
        /// <summary>
        /// 绘制双层标题
        /// </summary>
        /// <param name="e"></param>
        private void DrawHeaderTitle(DataGridViewCellPaintingEventArgs e)
        {
            // Handles column-header cells only. The first such paint, with _iNodeLevels still 0,
            // builds the tree and sets the height; later paints with a single level return at
            // once. Any exception is discarded and, since e.Handled stays false, the cell gets
            // normal header painting.
            try
            {
                //没有列
                if (e.ColumnIndex < 0)
                {
                    return;
                }
                //没有多层标题的
                if (_iNodeLevels == 1)
                {
                    return;
                }
                //绘制列标题
                if (e.RowIndex == -1)
                {
                    //列标题大小调整设置只能手动调整
                    if (ColumnHeadersHeightSizeMode != DataGridViewColumnHeadersHeightSizeMode.EnableResizing)
                    {
                        // Switching to EnableResizing takes the header out of autosize mode, so
                        // the height multiplied by SetColHeaderHeigh is kept.
                        ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                    }
                    // _iNodeLevels is 0 only before the tree is built; SetColHeaderHeigh sets it
                    // to at least 1, so the tree is built once per control.
                    if (this._iNodeLevels == 0)
                    {
                        //设置列标题
                        this.SetColHeaderHeigh();
                    }


                    if (this._root != null && e.ColumnIndex < this._ColLists.Count)
                    {
                        // Handled stops the base painter from drawing the plain single-level
                        // header over the bands just drawn.
                        PaintUnitHeader(this._ColLists[e.ColumnIndex], e, this._iNodeLevels);
                        e.Handled = true;
                    }

                }
            }
            catch (Exception)
            {

            }

        }

        #endregion
        //绘制单元格合计统计部分
        #region 绘制屌丝统计部分
        /// <summary>
        /// 计算统计容器长度
        /// </summary>
        /// <returns></returns>
        private int CalcSummaryContainerWidth()
        {
            // Panel width is the row headers plus the visible columns, with Fill columns counted
            // by MinimumWidth rather than their current width. Example: row headers 41, a 100-wide
            // column and a Fill column with MinimumWidth 5 give 146. A sum of 0 falls back to the
            // grid width.
            int iResult = this.RowHeadersVisible ? this.RowHeadersWidth : 1;

            foreach (DataGridViewColumn col in GridViewColumns.Values)
            {
                if (!col.Visible)
                {
                    continue;
                }
                else if (col.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill)
                {
                    iResult += col.MinimumWidth;
                }
                else iResult += col.Width;
            }
            if (iResult == 0) iResult = this.Width;
            return iResult;
        }
        /// <summary>
        /// 重置统计行大小
        /// </summary>
        private void ResetSummaryContainer()
        {
            #region 创建并初始化统计数据到统计容器
            // Layout step run on each paint and after column, binding, size and visibility events:
            // it fills the box cache, pins the panel to the bottom edge, places the row-header
            // label, sizes the panel, lays out the boxes and rewrites their text, in that order.
            this.RefreshSummaryTextBoxCache();
            int iHeight = this._SummaryContainer.Height;
            if (this.HorizontalScrollBar != null)
                if (this.HorizontalScrollBar.Visible)
                {
                    // Example: grid height 300, panel 21 and a visible 17-pixel horizontal bar
                    // give Top 300 - 21 - 17 - 1 = 261.
                    _SummaryContainer.Top = this.Height - iHeight - this.HorizontalScrollBar.Height - 1;
                }
                else
                {
                    _SummaryContainer.Top = this.Height - iHeight - 1;
                }

            ///统计行的标题列，显示
            _SummaryRowHeaderLabel.Name = "RowsHeader_Label";
            _SummaryRowHeaderLabel.IsHeaderLabel = true;
            _SummaryRowHeaderLabel.Text = this.SummaryHeaderText;
            _SummaryRowHeaderLabel.Top = 0;
            _SummaryRowHeaderLabel.Left = 0;
            _SummaryRowHeaderLabel.BorderColor = this.GridColor;
            _SummaryRowHeaderLabel.Height = this.RowTemplate.Height;
            _SummaryRowHeaderLabel.Width = this.RowHeadersWidth;
            _SummaryRowHeaderLabel.BackColor = this._SummaryHeaderBackColor;
            _SummaryRowHeaderLabel.ForeColor = this._SummaryHeaderForeColor;
            // The name check keeps repeated resets from adding the label twice; after a
            // Controls.Clear the label is added back here.
            if (!_SummaryContainer.Controls.ContainsKey("RowsHeader_Label")) _SummaryContainer.Controls.Add(_SummaryRowHeaderLabel);

            _SummaryContainer.Left = 0;
            _SummaryContainer.Width = this.CalcSummaryContainerWidth();
            _SummaryContainer.Invalidate();

            AdjustSummaryTextBoxWidth();
            ShowSummaryTextInfo();
            #endregion

        }
        /// <summary>
        /// Makes sure _SummaryTextHashTable has a box for each column in GridViewColumns: summary
        /// columns first get boxes marked IsSummary, the rest get blank boxes. Entries already
        /// cached are kept, so an old IsSummary flag stays until the cache is cleared, which is why
        /// the SummaryColumns setter clears it first. Box names are the DataPropertyName, or the
        /// Name when that is blank.
        /// </summary>
        private void RefreshSummaryTextBoxCache()
        {
            // With no summary columns the panel is hidden and no boxes are made, whatever
            // SummaryRowVisible says.
            if (this._SummaryColumns == null || this._SummaryColumns.Length == 0)
            {
                _SummaryContainer.Visible = false;
                return;
            }
            _SummaryContainer.Visible = _SummaryRowVisible;
            for (int i = 0; i < this._SummaryColumns.Length; i++)
            {
                if (this.GridViewColumns.ContainsKey(this._SummaryColumns[i]))
                {
                    SummaryTextBox item = new SummaryTextBox();
                    DataGridViewColumn dgCol = this.GridViewColumns[_SummaryColumns[i]];
                    item.Name = dgCol.DataPropertyName.Trim() == "" ? dgCol.Name : dgCol.DataPropertyName;
                    item.IsSummary = true;
                    item.IsHeaderLabel = false;
                    if (!this._SummaryTextHashTable.ContainsKey(dgCol)) this._SummaryTextHashTable.Add(dgCol, item);
                    if (dgCol.DisplayIndex == 0) this._FirstColSumTextType = SummaryTextType.Number;
                }
            }
            foreach (DataGridViewColumn dgCol in GridViewColumns.Values)
            {
                if (!this._SummaryTextHashTable.ContainsKey(dgCol))
                {
                    SummaryTextBox item = new SummaryTextBox();
                    item.Name = dgCol.DataPropertyName.Trim() == "" ? dgCol.Name : dgCol.DataPropertyName;
                    item.IsSummary = false;
                    item.IsHeaderLabel = false;
                    this._SummaryTextHashTable.Add(dgCol, item);
                }
            }
        }
        /// <summary>
        /// 列数据按DataPropertyName后修改位置顺序值与Column.DisplayIndex不等,以Column.DisplayIndex为准
        /// </summary>
        private void AdjustSummaryTextBoxWidth()
        {
            // Walks the columns and places each box under its column: x starts at the row-header
            // edge and advances by column width, shifts by HorizontalScrollingOffset while the
            // horizontal bar shows, is clipped to the row-header edge on the left and to the grid
            // width on the right, and is mirrored for right-to-left layout.
            int iLeft = this.RowHeadersVisible ? (this.RowHeadersWidth - 1) : 0;
            int iCurrentLeft = iLeft;
            int iLabelWidth = 0;
            foreach (DataGridViewColumn dgCol in GridViewColumns.Values)
            {
                SummaryTextBox item = (SummaryTextBox)_SummaryTextHashTable[dgCol];
                if (item == null)
                {
                    continue;
                }
                else if (!item.Visible)
                {
                    // Widths of visible columns whose box is hidden gather in iLabelWidth and are
                    // added to the next box flagged IsHeaderLabel, so that box can stretch over
                    // them.
                    if (dgCol.Visible) iLabelWidth += dgCol.Width;
                    continue;
                }
                //初始化背景颜色，如果在统计行还有操作，“底部背景色”等相关属性的set方法中调用AdjustSummaryTextBoxWidth，设置操作才可以正常进行
                item.BorderColor = this.GridColor;
                item.BackColor = this._SummaryRowBackColor;
                if (!dgCol.Visible)
                {
                    item.Visible = false;
                    continue;
                }
                int iWidth;
                int iItemLeft = iCurrentLeft;

                if (this.HorizontalScrollBar.Visible) iItemLeft = iCurrentLeft - this.HorizontalScrollingOffset;
                iWidth = dgCol.Width;
                if (item.IsHeaderLabel) iWidth = iLabelWidth + dgCol.Width;
                if (iItemLeft < iLeft)
                {
                    // Example: row headers 41 wide give iLeft 40; a 100-wide first column scrolled
                    // by 30 starts at 10, so it is cut to 70 and moved to 40.
                    iWidth -= iLeft - iItemLeft;
                    iItemLeft = iLeft;
                }
                if (iItemLeft + iWidth > this.Width)
                    iWidth = this.Width - iItemLeft;
                // Right-to-left mirrors the position: with grid width 500, x 40 and width 100 the
                // box moves to 360.
                if (this.RightToLeft == RightToLeft.Yes)
                    iItemLeft = this.Width - iItemLeft - iWidth;
                //避免Container.Controls.Add(item)重复设置，导致子控件宽度不正确
                if (item.Left != iItemLeft || item.Width != iWidth)
                {
                    // Bounds are set only when they changed, so repeated paints do not keep
                    // resizing or re-adding boxes; the extra pixel of width overlaps the
                    // neighbour's border. A control already in the panel under the box's name gets
                    // the same bounds, otherwise the box is added.
                    item.SetBounds(iItemLeft, 0, iWidth + 1, this.RowTemplate.Height);
                    item.BorderColor = this.GridColor;
                    item.Visible = true;
                    if (this._SummaryContainer.Controls.ContainsKey(item.Name))
                    {
                        SummaryTextBox ss = this._SummaryContainer.Controls[item.Name] as SummaryTextBox;
                        ss.SetBounds(iItemLeft, 0, iWidth + 1, this.RowTemplate.Height);
                        ss.Invalidate();
                        ss.BringToFront();
                    }
                    else
                    {
                        this._SummaryContainer.Controls.Add(item);
                    }
                    item.BringToFront();
                }
                if (item.IsHeaderLabel)
                {
                    iCurrentLeft += iLabelWidth + dgCol.Width;
                }
                else
                {
                    iCurrentLeft += dgCol.Width;
                }
                item.Invalidate();
            }
            this._SummaryContainer.Refresh();
        }
        /// <summary>
        /// Writes the text of the boxes in the panel: each box is matched back to its column by
        /// name, summary boxes get CalcSum's total with the column's Format and alignment, and the
        /// others are blanked. The row-header label then gets SummaryHeaderText unless a box
        /// flagged IsHeaderLabel took that role; boxes whose name matches no current column are
        /// left untouched.
        /// </summary>
        private void ShowSummaryTextInfo()
        {
            int iSummaryColControlCount = _SummaryContainer.Controls.Count;
            _FirstColSumTextType = SummaryTextType.None;

            //统一绘制统计显示的内容和样式，其中包含统计列标题和统计列
            foreach (Control control in _SummaryContainer.Controls)
            {
                SummaryTextBox txt = control as SummaryTextBox;
                //统计列
                if (txt == null)
                {
                    continue;
                }

                if (txt.Name == "RowsHeader_Label")
                {
                    continue;
                }

                DataGridViewColumn dgvCol;
                // Boxes are matched back to columns by the name they were given: the
                // DataPropertyName, or the Name when that is blank.
                dgvCol = this.GridViewColumns.Values.FirstOrDefault(c => (c.DataPropertyName.Trim() == "" ? c.Name : c.DataPropertyName) == txt.Name);
                if (dgvCol == null)
                {
                    continue;
                }
                txt.ForeColor = this._SummaryRowForeColor;
                txt.BackColor = this._SummaryRowBackColor;
                if (txt.IsHeaderLabel)
                {
                    txt.Text = this._SummaryHeaderText;
                    txt.TextAlign = HorizontalAlignment.Center;
                    txt.Font = GetSummaryHeaderFont();
                    this._FirstColSumTextType = SummaryTextType.Text;
                    txt.Invalidate();
                }
                else if (txt.IsSummary)
                {
                    txt.Text = this.CalcSum(dgvCol);
                    txt.FormatString = dgvCol.DefaultCellStyle.Format;
                    txt.TextAlign = DataGridAligmentHelper.TranslateGridColumnAligment(dgvCol.DefaultCellStyle.Alignment);
                    txt.Invalidate();
                }
                else if (!txt.IsHeaderLabel && !txt.IsSummary)
                {
                    txt.Text = "";
                    txt.Invalidate();
                }
            }
            //绘制统计行的标题列，统计行标题显示
            if (this._FirstColSumTextType != SummaryTextType.Text)
            {
                this._SummaryRowHeaderLabel.Text = this._SummaryHeaderText;
            }
            this._SummaryRowHeaderLabel.TextAlign = HorizontalAlignment.Center;
            this._SummaryRowHeaderLabel.Font = GetSummaryHeaderFont();
            this._SummaryRowHeaderLabel.Invalidate();
        }
        /// <summary>
        /// Cached header font shared by the row-header label and any header-label box, so repeated
        /// paints reuse one Font object until the base font or bold flag changes.
        /// </summary>
        private System.Drawing.Font _SummaryHeaderFont;
        /// <summary>
        /// Returns the cached font built from DefaultCellStyle.Font in bold or regular style,
        /// creating a new one only when the cache is empty or its style, family name, size or unit
        /// no longer match.
        /// </summary>
        private System.Drawing.Font GetSummaryHeaderFont()
        {
            System.Drawing.Font baseFont = this.DefaultCellStyle.Font;
            FontStyle style = this._SummaryHeaderBold ? FontStyle.Bold : FontStyle.Regular;
            if (_SummaryHeaderFont == null || _SummaryHeaderFont.Style != style || _SummaryHeaderFont.Name != baseFont.Name
                || _SummaryHeaderFont.Size != baseFont.Size || _SummaryHeaderFont.Unit != baseFont.Unit)
            {
                _SummaryHeaderFont = new System.Drawing.Font(baseFont, style);
            }
            return _SummaryHeaderFont;
        }
        /// <summary>
        /// 为整形集合
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        protected bool IsInteger(object o)
        {
            // Only Int16, Int32 and Int64 count; byte, unsigned and other integer types fall
            // through to the string-parsing path in CalcSum.
            bool result = false;
            if (o is Int64) result = true;
            if (o is Int32) result = true;
            if (o is Int16) result = true;
            return result;
        }
        /// <summary>
        /// 是否为小数类型
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        protected bool IsDecimal(object o)
        {
            // decimal, float and double count; CalcSum turns them into decimal with
            // Convert.ToDecimal, which throws for NaN or values beyond decimal's range, and the
            // catch then leaves that cell out.
            bool result = false;
            if (o is decimal) result = true;
            if (o is float) result = true;
            if (o is double) result = true;
            return result;
        }
        /// <summary>
        /// Gives false with value 0 for null or an empty string; otherwise parses ToString() with
        /// Double.TryParse, so the accepted decimal and group separators follow the current
        /// culture.
        /// </summary>
        protected bool IsDoubleByString(object o, out double value)
        {
            bool result = false;
            value = 0;
            if (o != null && o.ToString() != "")
            {
                result = Double.TryParse(o.ToString(), out value);
            }
            return result;
        }
        /// <summary>
        /// 单列统计
        /// </summary>
        /// <param name="col">被统计的列</param>
        /// <returns></returns>
        private string CalcSum(DataGridViewColumn col)
        {
            // Totals one column over the rows, starting from the box's Tag (0 when null) and
            // adding integers, floating and decimal values, and strings that parse as numbers, all
            // as decimal; null and DBNull cells are skipped and a cell whose conversion throws is
            // left out. Example: 3 (int), 2.5 (double), "4" and an empty string give 9.5. The
            // column needs a box in the cache, since txt.Tag is read first.
            SummaryTextBox txt = this._SummaryTextHashTable[col] as SummaryTextBox;
            Object obj = txt.Tag;
            foreach (DataGridViewRow dgvRow in Rows)
            {
                if (this._SummaryTextHashTable.ContainsKey(col))
                {
                    if (txt != null && txt.IsSummary)
                    {
                        if (obj == null) obj = 0;

                        if (dgvRow.Cells[col.Index].Value != null && !(dgvRow.Cells[col.Index].Value is System.DBNull))
                        {
                            if (IsInteger(dgvRow.Cells[col.Index].Value))
                            {
                                try
                                {
                                    obj = Convert.ToDecimal(obj) + Convert.ToInt64(dgvRow.Cells[col.Index].Value == null || dgvRow.Cells[col.Index].Value.ToString() == "" ? 0 : dgvRow.Cells[col.Index].Value);
                                }
                                catch
                                {
                                }
                            }
                            else if (IsDecimal(dgvRow.Cells[col.Index].Value))
                            {
                                try
                                {
                                    obj = Convert.ToDecimal(obj) + Convert.ToDecimal(dgvRow.Cells[col.Index].Value == null || dgvRow.Cells[col.Index].Value.ToString() == "" ? 0 : dgvRow.Cells[col.Index].Value);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                double dblvalue = 0;
                                if (IsDoubleByString(dgvRow.Cells[col.Index].Value, out dblvalue))
                                {
                                    try
                                    {
                                        obj = Convert.ToDecimal(obj) + Convert.ToDecimal(dblvalue);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // With no rows the loop never runs and obj stays the Tag, so a null Tag formats as an
            // empty string rather than 0.
            return string.Format("{0}", obj);
        }
        /// <summary>
        /// 统计某列的值
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public decimal GetCalColSum(string col)
        {
            // Adds Utils.ToDecimal of the named column's value over Rows, which includes the
            // new-row placeholder when AllowUserToAddRows is on; it ignores the summary boxes and
            // their Tag, and an unknown column name makes the cell indexer throw.
            decimal cal = 0;
            foreach (DataGridViewRow dgvRow in Rows)
            {
                cal += Utils.ToDecimal(dgvRow.Cells[col].Value);
            }
            return cal;
        }
        #endregion
        /// <summary>
        /// 设置双行颜色
        /// </summary>
        /// <param name="e"></param>
        /// <param name="column"></param>
        private void DrawSingleOrDoubleStyle(DataGridViewCellPaintingEventArgs e, string[] column)
        {
            // Only sets e.CellStyle.BackColor, so the base painter draws the stripe; DrawCell,
            // which runs next, fills merged cells with this same striped colour. Header cells and
            // the row-header column return unchanged.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (e.RowIndex % 2 == 0)
            {
                // The colour is skipped when JumpColumns has this column's HeaderText or its
                // DataPropertyName. When JumpColumns is null, Contains is never called on null.
                if (!(column != null && (column.Contains(this.Columns[e.ColumnIndex].HeaderText)
                    || column.Contains(this.Columns[e.ColumnIndex].DataPropertyName))))
                {
                    e.CellStyle.BackColor = _singleRowBackColor;
                }
            }
            else
            {
                if (!(column != null && (column.Contains(this.Columns[e.ColumnIndex].HeaderText)
                    || column.Contains(this.Columns[e.ColumnIndex].DataPropertyName))))
                {
                    e.CellStyle.BackColor = _doubleRowBackColor;
                }
            }
        }

        private List<string> _mergerowname = new List<string>();
        /// <summary>
        /// Column Names, matched exactly in DrawCell, whose runs of equal adjacent values are
        /// painted as one tall block.
        /// </summary>
        [MergableProperty(false)]
        [Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        [Description("设置合并行的集合")]
        [Browsable(true)]
        [Category("单元格合并")]
        public List<string> MergeRowNames
        {
            get 
            { 
                return _mergerowname; }
            set 
                      { 
            _mergerowname=value; 
            }
        }

        #region 绘制合并单元格方法
        /// <summary>
        /// 绘制合并单元格方法
        /// </summary>
        /// <param name="e"></param>
        private void DrawCell(DataGridViewCellPaintingEventArgs e)
        {
            // NotSet alignment is turned into MiddleCenter for each painted cell, merged or not,
            // so PaintingFont has an alignment to follow. Then, for data cells in a MergeRowNames
            // column, the run of rows holding the same text is measured; runs of two or more are
            // painted by hand, shorter ones return to normal painting.
            if (e.CellStyle.Alignment == DataGridViewContentAlignment.NotSet)
            {
                e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            SolidBrush boardBrush = new SolidBrush(this.GridColor);
            SolidBrush backbursh = new SolidBrush(e.CellStyle.BackColor);
            SolidBrush forebursh = new SolidBrush(e.CellStyle.ForeColor);
            int wiWidth;
            int UpRows = 0, DownRows = 0;
            int count = 0;
            if (MergeRowNames.Contains(Columns[e.ColumnIndex].Name) && !(e.RowIndex == -1))
            {
                wiWidth = e.CellBounds.Width;
                Pen pWiteLine = new Pen(boardBrush);
                String preString = e.Value == null ? "" : e.Value.ToString().Trim();
                String endstring = CurrentRow.Cells[e.ColumnIndex].Value == null ? "" : CurrentRow.Cells[e.ColumnIndex].Value.ToString().Trim();
                if (!string.IsNullOrEmpty(preString))
                {
                    // DownRows counts from this row downward and UpRows from this row upward, both
                    // including it, so count = DownRows + UpRows - 1. Example: rows 2 to 4 hold
                    // "A" and row 3 paints: DownRows 2, UpRows 2, count 3. wiWidth ends as the
                    // narrowest cell width in the run.
                    for (int i = e.RowIndex; i < Rows.Count; i++)
                    {
                        if (Convert.ToString(Rows[i].Cells[e.ColumnIndex].Value).Equals(preString))
                        {
                            DownRows += 1;
                            if (!(e.RowIndex == i))
                            {
                                wiWidth = wiWidth < Rows[i].Cells[e.ColumnIndex].Size.Width ? wiWidth : Rows[i].Cells[e.ColumnIndex].Size.Width;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    for (int i = e.RowIndex; i >= 0; i--)
                    {
                        if (Convert.ToString(Rows[i].Cells[e.ColumnIndex].Value).Equals(preString))
                        {
                            UpRows += 1;
                            if (!(e.RowIndex == i))
                            {
                                wiWidth = wiWidth < Rows[i].Cells[e.ColumnIndex].Size.Width ? wiWidth : Rows[i].Cells[e.ColumnIndex].Size.Width;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    count = DownRows + UpRows - 1;
                    if (count < 2)
                    {
                        pWiteLine.Dispose();
                        boardBrush.Dispose();
                        backbursh.Dispose();
                        forebursh.Dispose();
                        return;
                    }
                }

                // A selected row paints its part of the block in the selection colours, so within
                // a merged block the selection shows row by row.
                if (Rows[e.RowIndex].Selected)
                {
                    backbursh.Color = e.CellStyle.SelectionBackColor;
                    forebursh.Color = e.CellStyle.SelectionForeColor;
                }
                // Each row of the run fills only its own cell and draws the text at a position
                // computed for the whole run, using UpRows to find the run's top.
                e.Graphics.FillRectangle(backbursh, e.CellBounds);
                PaintingFont(e, wiWidth, UpRows, DownRows, count);
                // The bottom grid line is drawn only on the run's last row, where DownRows is 1,
                // so the rows above join into one block; the right line is drawn on each row.
                if (DownRows == 1)
                {
                    e.Graphics.DrawLine(pWiteLine, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                    count = 0;
                }
                e.Graphics.DrawLine(pWiteLine, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);
                e.Handled = true;
                pWiteLine.Dispose();
            }
            boardBrush.Dispose();
            backbursh.Dispose();
            forebursh.Dispose();
        }
        /// <summary>
        /// 绘制合并单元格文本
        /// </summary>
        /// <param name="e"></param>
        /// <param name="cellwidth"></param>
        /// <param name="UpRows"></param>
        /// <param name="DownRows"></param>
        /// <param name="count"></param>
        private void PaintingFont(DataGridViewCellPaintingEventArgs e,int cellwidth, int UpRows, int DownRows,int count)
        {
            // Positions the text for the whole run rather than this cell: the run's top is
            // CellBounds.Y - rowheight*(UpRows-1) and its height rowheight*count, taking this
            // row's height for all. Example: 22-pixel rows, row 3 of run 2..4 (UpRows 2, count 3),
            // text 14 high, MiddleCenter: y = Y - 22 + (66 - 14)/2 = Y + 4. Bottom alignments use
            // rowheight*DownRows, the distance to the run's bottom.
            SolidBrush forebursh = new SolidBrush(e.CellStyle.ForeColor);
            int cellheight = (int)e.Graphics.MeasureString(e.Value.ToString(), e.CellStyle.Font).Height;
            int cellfontwidth = (int)e.Graphics.MeasureString(e.Value.ToString(), e.CellStyle.Font).Width;
            int rowheight = e.CellBounds.Height;
            if (e.CellStyle.Alignment == DataGridViewContentAlignment.BottomCenter)
            {
                e.Graphics.DrawString(e.Value.ToString(), e.CellStyle.Font, forebursh, (e.CellBounds.X + (cellwidth - cellfontwidth) / 2), (e.CellBounds.Y + rowheight * DownRows - cellheight));
            }
            else if (e.CellStyle.Alignment == DataGridViewContentAlignment.BottomLeft)
            {
                e.Graphics.DrawString(e.Value.ToString(), e.CellStyle.Font, forebursh, (e.CellBounds.X), (e.CellBounds.Y + rowheight * DownRows - cellheight));
            }
            else if (e.CellStyle.Alignment == DataGridViewContentAlignment.BottomRight)
            {
                e.Graphics.DrawString(e.Value.ToString(), e.CellStyle.Font, forebursh, (e.CellBounds.X + cellwidth - cellfontwidth), (e.CellBounds.Y + rowheight * DownRows - cellheight));
            }
            else if (e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleCenter)
            {
                e.Graphics.DrawString(e.Value.ToString(), e.CellStyle.Font, forebursh, (e.CellBounds.X + (cellwidth - cellfontwidth) / 2), (e.CellBounds.Y - rowheight * (UpRows - 1) + (rowheight * count - cellheight) / 2));
            }
            else if (e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleLeft)
            {
                e.Graphics.DrawString(e.Value.ToString(), e.CellStyle.Font, forebursh, (e.CellBounds.X), (e.CellBounds.Y - rowheight * (UpRows - 1) + (rowheight * count - cellheight) / 2));
            }
            else if (e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleRight)
            {
                e.Graphics.DrawString(e.Value.ToString(), e.CellStyle.Font, forebursh, (e.CellBounds.X + cellwidth - cellfontwidth), (e.CellBounds.Y - rowheight * (UpRows - 1) + (rowheight * count - cellheight) / 2));
            }
            else if (e.CellStyle.Alignment == DataGridViewContentAlignment.TopCenter)
            {
                e.Graphics.DrawString(e.Value.ToString(), e.CellStyle.Font, forebursh, (e.CellBounds.X + (cellwidth - cellfontwidth) / 2), (e.CellBounds.Y - rowheight * (UpRows - 1)));
            }
            else if (e.CellStyle.Alignment == DataGridViewContentAlignment.TopLeft)
            {
                e.Graphics.DrawString(e.Value.ToString(), e.CellStyle.Font, forebursh, (e.CellBounds.X), (e.CellBounds.Y - rowheight * (UpRows - 1)));
            }
            else if (e.CellStyle.Alignment == DataGridViewContentAlignment.TopRight)
            {
                e.Graphics.DrawString(e.Value.ToString(), e.CellStyle.Font, forebursh, (e.CellBounds.X + cellwidth - cellfontwidth), (e.CellBounds.Y - rowheight * (UpRows - 1)));
            }
            else
            {
                // The one remaining value, NotSet, is drawn like MiddleCenter.
                e.Graphics.DrawString(e.Value.ToString(), e.CellStyle.Font, forebursh, (e.CellBounds.X + (cellwidth - cellfontwidth) / 2), (e.CellBounds.Y - rowheight * (UpRows - 1) + (rowheight * count - cellheight) / 2));
            }
            forebursh.Dispose();
        }
        #endregion

        #region 主框体事件
        /// <summary>
        /// Runs the custom steps in a fixed order before the base painter: group headers may set
        /// e.Handled, the stripe colour goes into e.CellStyle, then data cells go to DrawCell and
        /// header cells with a SpanRows entry get the span drawing. base.OnCellPainting, which
        /// raises the CellPainting event, is last inside the try, so when a step throws, the
        /// exception is dropped and the base call is skipped for that cell.
        /// </summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            //绘制双层标题--已经放置绘制
            DrawHeaderTitle(e);

            //绘制单双行颜色
            DrawSingleOrDoubleStyle(e, this._jumpColumns);

            //绘制合并单元格
            try
            {
                if (e.RowIndex > -1 && e.ColumnIndex > -1)
                {
                    DrawCell(e);
                }
                else
                {
                    if (e.RowIndex == -1)
                    {
                        if (SpanRows.ContainsKey(e.ColumnIndex))
                        {
                            Graphics g = e.Graphics;
                            // The span header is split horizontally: the upper half is cleared to
                            // BackgroundColor for the span caption, the lower half shows this
                            // column's own header value, and a grid line runs between them.
                            e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
                            int x = e.CellBounds.Left;
                            int top = e.CellBounds.Top + 2;
                            int right = e.CellBounds.Right;
                            int bottom = e.CellBounds.Bottom;
                            // Position trims the edges of the upper-half fill: 1 moves the left
                            // edge 2 pixels in, 3 moves the right edge 2 pixels in, 2 keeps the
                            // full cell width.
                            switch (SpanRows[e.ColumnIndex].Position)
                            {
                                case 1:
                                    //上
                                    x += 2;
                                    break;
                                case 2:
                                    break;
                                //下
                                case 3:
                                    right = right - 2;
                                    break;
                            }
                            using (SolidBrush backBrush = new SolidBrush(this.BackgroundColor))
                                g.FillRectangle(backBrush, x, top, right - x, (bottom - top) / 2);
                            using (Pen linePen = new Pen(this.GridColor))
                                g.DrawLine(linePen, x, (top + bottom) / 2, right, (top + bottom) / 2);
                            StringFormat ft = new StringFormat();
                            ft.Alignment = StringAlignment.Center;
                            ft.LineAlignment = StringAlignment.Center;
                            g.DrawString(e.Value?.ToString() ?? "", e.CellStyle.Font, Brushes.Black, new Rectangle(x, (top + bottom) / 2, right - x, (bottom - top) / 2), ft);
                            // The caption spans from the left edge of the SpanInfo's Left column
                            // to the right edge of its Right column. A column scrolled out of view
                            // gives an empty rectangle, so x becomes -2 and is replaced by the
                            // row-header width, and right becomes -2 and is replaced by the grid
                            // width.
                            x = this.GetColumnDisplayRectangle(SpanRows[e.ColumnIndex].Left, true).Left - 2;
                            if (x < 0)
                                x = this.GetCellDisplayRectangle(-1, -1, true).Width;
                            right = this.GetColumnDisplayRectangle(SpanRows[e.ColumnIndex].Right, true).Right - 2;
                            if (right < 0)
                                right = this.Width;
                            g.DrawString(SpanRows[e.ColumnIndex].Text, e.CellStyle.Font, Brushes.Black, new Rectangle(x, top, right - x, (bottom - top) / 2), ft);
                            ft.Dispose();
                            e.Handled = true;
                        }
                    }
                }
                base.OnCellPainting(e);
            }
            catch
            {



            }
        }

        /// <summary>
        /// Raised on Enter before any navigation; false consumes the key and leaves the current
        /// cell as it is, true lets the Enter handling go on. With several handlers the last one's
        /// return value decides.
        /// </summary>
        public event InputEnterAgr InputEnterEvt;
        public delegate bool InputEnterAgr();

        /// <summary>
        /// Shift+Enter跳到上一个单元格，Enter跳到下一个可编辑单元格或换行
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            try
            {
                // Key-down and system key-down messages are handled; other messages, and keys
                // other than Enter and Shift+Enter, go to the base.
                const int WM_KEYDOWN = 0x0100;
                const int WM_SYSKEYDOWN = 0x0104;

                if (msg.Msg == WM_KEYDOWN || msg.Msg == WM_SYSKEYDOWN)
                {
                    switch (keyData)
                    {
                        case Keys.Shift | Keys.Return:
                            // SendKeys turns Shift+Enter into Shift+Tab, so the grid's own
                            // navigation moves to the previous cell.
                            System.Windows.Forms.SendKeys.Send("+{TAB}");
                            return true;
                        case Keys.Return:
                            #region 处理光标Enter键定位
                            if (this.InputEnterEvt != null)
                            {
                                if (!this.InputEnterEvt())
                                    return true;
                            }
                            // In the EnterNextRowColumn column, Enter appends a row, moves to the
                            // first column of the next row and starts editing there, or goes on to
                            // the next editable cell when that column is read-only. An exception
                            // on the way, such as AddRow on a bound grid, is dropped and the key
                            // falls through to base processing.
                            if (this.IsEnterNextColumn())
                            {
                                this.AddRow(null, null);
                                if (this.CurrentCell.RowIndex + 1 < this.Rows.Count && ColumnCount > 0)
                                {
                                    CurrentCell = Rows[CurrentCell.RowIndex + 1].Cells[0];
                                    if (!CurrentCell.OwningColumn.ReadOnly)
                                    {
                                        BeginEdit(true);
                                    }
                                    else JumpNextEditCell();
                                }
                                return true;
                            }
                            JumpNextEditCell();
                            return true;
                            #endregion 
                    }
                }

            }
            catch
            { 

            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// True when EnterNextRowColumn equals the current column's Name or DataPropertyName,
        /// compared ordinally and case-sensitively; a null or empty setting gives false.
        /// </summary>
        private bool IsEnterNextColumn()
        {
            if (string.IsNullOrEmpty(this.EnterNextRowColumn)) return false;
            if (this.EnterNextRowColumn.Equals(this.CurrentCell.OwningColumn.Name) || this.EnterNextRowColumn.Equals(this.CurrentCell.OwningColumn.DataPropertyName))
            {
                return true;
            }
            return false;
         }
        /// <summary>
        /// 按Enter键跳到下一行的列名称或者属性名
        /// </summary>
        [Category("Enter换行")]
        [Browsable(true)]
        [Description("按Enter键跳到下一行的列名称或者属性名")]
        public string EnterNextRowColumn { get; set; }
        /// <summary>
        /// Moves right along the current row to the first visible, writable cell and starts editing
        /// it; the first check covers the adjacent column and the loop the rest. Columns are
        /// scanned by index, not DisplayIndex. When no such cell remains in the row, a Tab is sent
        /// so the grid's own navigation moves on.
        /// </summary>
        private void JumpNextEditCell()
        {
            if (CurrentCell.ColumnIndex + 1 < Columns.Count
                   && !Rows[CurrentCell.RowIndex].Cells[CurrentCell.ColumnIndex + 1].ReadOnly
                  && Rows[CurrentCell.RowIndex].Cells[CurrentCell.ColumnIndex + 1].Visible)
            {
                CurrentCell = Rows[CurrentCell.RowIndex].Cells[CurrentCell.ColumnIndex + 1];
                BeginEdit(true);
            }
            else
            {
                bool IsEditCell = false;
                for (int i = CurrentCell.ColumnIndex + 1; i < Columns.Count; i++)
                {
                    if (Rows[CurrentCell.RowIndex].Cells[i].Visible && !Rows[CurrentCell.RowIndex].Cells[i].ReadOnly)
                    {
                        CurrentCell = Rows[CurrentCell.RowIndex].Cells[i];
                        BeginEdit(true);
                        IsEditCell = true;
                        break;
                    }
                }
                //向下统计为找到可编辑的列
                if (!IsEditCell)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
        }
        /// <summary>
        /// Lays out the summary row before each paint so the boxes follow scrolling, resizing and
        /// width changes; colour properties that only store a value take effect here.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            this.ResetSummaryContainer();
            base.OnPaint(e);
        }
        /// <summary>
        /// Shows buttonMore over the right end of the entered cell when its column is in
        /// ShowButtonColumns and hides it otherwise. The cell is set read-only, so it cannot be
        /// edited in place while the button is offered; the position is taken from CurrentCell
        /// rather than from e.
        /// </summary>
        protected override void OnCellEnter(DataGridViewCellEventArgs e)
        {
            if (IsShowButtonColumn(this.Columns[this.CurrentCell.ColumnIndex].Name, _showButtonColumns))
            {
                #region 显示按纽
                Point p;
                p = new Point();
                Rows[CurrentCell.RowIndex].Cells[CurrentCell.ColumnIndex].ReadOnly = true;
                // The height follows the current row, while the width stays the 20 pixels set in
                // the constructor.
                if (buttonMore.Height != Rows[CurrentCell.RowIndex].Height)
                {
                    buttonMore.Height = Rows[CurrentCell.RowIndex].Height;
                }
                if (RowHeadersVisible)
                {
                    p.X += RowHeadersWidth;
                }
                // The X position is the sum of the visible column widths from the first displayed
                // column up to and including the current one, less the hidden part of the first column. The
                // button is then moved back by its own width so it sits at the right edge of the
                // cell.
                for (int i = FirstDisplayedCell.ColumnIndex; i < CurrentCell.ColumnIndex; i++)
                {
                    if (Columns[i].Visible)
                    {
                        p.X += Columns[i].Width + Columns[i].DividerWidth;
                    }
                }
                p.X += Columns[CurrentCell.ColumnIndex].Width;
                p.X -= FirstDisplayedScrollingColumnHiddenWidth;
                // Example: row headers 41, first displayed column 0, current column 2, columns 0
                // and 1 of 80 and 100 with no dividers, current width 60, nothing scrolled, button
                // 20: X = 41 + 180 + 60 - 0 - 20 = 261.
                p.X -= buttonMore.Width;
                if (ColumnHeadersVisible)
                {
                    p.Y += ColumnHeadersHeight;
                }
                // Y adds the heights and dividers of visible rows from
                // FirstDisplayedScrollingRowIndex down to the row above the current one, below the
                // column headers when they show.
                for (int i = FirstDisplayedScrollingRowIndex; i < CurrentCell.RowIndex; i++)
                {
                    if (Rows[i].Visible)
                    {
                        p.Y += Rows[i].Height + Rows[i].DividerHeight;
                    }
                }
                this.buttonMore.Location = p;
                this.buttonMore.Visible = true;
                #endregion
            }
            else
            {
                this.buttonMore.Visible = false;
            }
            base.OnCellEnter(e);
        }
        /// <summary>
        /// 确定添加button的列索引名称
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="ShowButtonColumns"></param>
        /// <returns></returns>
        private bool IsShowButtonColumn(string columnName, string[] ShowButtonColumns)
        {
            // Exact, case-sensitive match on the column Name; a null or empty name or list gives
            // false.
            if (string.IsNullOrEmpty(columnName) || ShowButtonColumns == null || ShowButtonColumns.Length < 1) return false;
            foreach (var item in ShowButtonColumns)
                if (item == columnName)
                    return true;
            return false;
        }
        /// <summary>
        /// Raised with no arguments when buttonMore is clicked; handlers can read the current cell
        /// through GetSelectColValue or GetSelectColObject.
        /// </summary>
        public event ButtonClick ButtonSelectClick;
        public delegate void ButtonClick();
        private void BuutonMore(object sender, EventArgs e)
        {
            if (ButtonSelectClick != null) ButtonSelectClick();
        }
        #endregion

        #region 选择行
        /// <summary>
        /// Returns the named column's value in the current cell's row as text through
        /// Utils.ToStringEx, but only while SelectedRows is non-empty, which needs whole rows
        /// selected; a blank name or no selected row gives an empty string. Errors such as an
        /// unknown column name are logged and also give an empty string.
        /// </summary>
        public string GetSelectColValue(string colName)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(colName)) return string.Empty;
                if (this != null && this.SelectedRows.Count > 0)
                    return Utils.ToStringEx(this.Rows[this.CurrentCell.RowIndex].Cells[colName].Value);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(DataGridViewEx), e);
            }
            return string.Empty;
        }
        /// <summary>
        /// Same lookup returning the raw cell value, or null with no selected row; there is no
        /// catch, so an unknown column name throws from the cell collection's name indexer.
        /// </summary>
        public object GetSelectColObject(string colName)
        {
            if (this != null && this.SelectedRows.Count > 0)
                return Rows[this.CurrentCell.RowIndex].Cells[colName].Value;
            else return null;
        }

        /// <summary>
        /// 获取当前行的Tag值
        /// </summary>
        /// <returns></returns>
        public object GetSelRowTag()
        {
            // Returns the Tag of the current cell's row; CurrentCell is dereferenced directly, so
            // a grid with no current cell throws here.
            return this.Rows[this.CurrentCell.RowIndex].Tag;
        }
        #endregion

    }
}
