/*
 * Provides an on-screen touch keyboard with a search box. Clicking a key moves focus to the text
 * box and synthesizes a real keystroke there, through InputSimulator when IsWin10 is set and
 * through SendKeys otherwise. The host therefore learns of input through the text box's
 * TextChanged and KeyDown handlers, which forward the text to Txt_Changed and Txt_Enter. The
 * caption, text box, checkbox and keys are each built lazily by a property getter that also wires
 * its click handler, and RefreshLayout places those same instances into a freshly built
 * TableLayoutPanelEx whose grid is 4×15 or 5×12 depending on the screen the control is on.
 * VisibleChanged keeps the real-time-query checkbox in step with the PYMRealQuery setting in
 * Config.xml, while the clear, change and relearn keys act on the text box directly or raise
 * ChangeMode and ReAI instead of sending keystrokes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Utility;
using System.Threading;
using MILELOR.Cloud.POS.Model;
using WindowsInput.Native;
using WindowsInput;
namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// Holds one instance of each child control for its whole life. Each layout rebuild creates
    /// only a new table around those instances, so handlers wired inside the getters stay attached
    /// exactly once no matter how often the grid is rebuilt.
    /// </summary>
    public class AIKeyBoard : UserControl
    {
        /// <summary>
        /// Invoked from the text box's TextChanged handler with the whole current text, so it runs
        /// for each keystroke that changes the text, for the Clear key and for assignments to Txt.
        /// Because this is a public delegate field rather than an event, assigning it with =
        /// replaces every earlier subscriber, and any outside code can also invoke it.
        /// </summary>
        public System.Action<string> Txt_Changed;
        /// <summary>
        /// Invoked with the current text when the text box sees a KeyDown whose KeyData is exactly
        /// Keys.Enter; the on-screen Enter key reaches it by synthesizing that key. KeyData
        /// includes modifier flags, so Shift+Enter or Ctrl+Enter does not invoke it.
        /// </summary>
        public System.Action<string> Txt_Enter;
        /// <summary>
        /// 重新学习回调事件
        /// </summary>
        public System.Action ReAI;
        /// <summary>
        /// Raised only by the bntChange key. Unlike the other callbacks this is a real event, so
        /// outside code can add or remove handlers but cannot invoke it or overwrite the existing
        /// subscribers.
        /// </summary>
        public event System.Action ChangeMode;
        /// <summary>
        /// Feeds the table padding in RefreshLayout: (5 - 1) / 2 uses integer division and gives a
        /// 2-pixel border around the grid.
        /// </summary>
        private int itemGap = 5;
        /// <summary>
        /// The grid currently on screen. Each RefreshLayout call replaces it with a new panel and
        /// disposes the previous one, so any reference to an earlier table becomes a disposed
        /// object.
        /// </summary>
        private TableLayoutPanelEx table = null;
        /// <summary>
        /// These defaults are overwritten with the bounds of the screen holding this control at the
        /// start of every RefreshLayout call, and they are read only there.
        /// </summary>
        private int ScreenWidth = 1024;
        private int ScreenHeight = 768;
        /// <summary>
        /// Grid shape chosen by RefreshLayout. The placement code tests only ColumnCount == 15 and
        /// treats any other value as the 5×12 arrangement, so the row and column counts must be
        /// changed together.
        /// </summary>
        private int RowCount = 4;
        private int ColumnCount = 15;
        /// <summary>
        /// One simulator shared by every key press on the IsWin10 path. It injects input at system
        /// level, so the keys reach whatever has keyboard focus, which is why KeyboardPress focuses
        /// the text box before using it.
        /// </summary>
        private InputSimulator sim = new InputSimulator();
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it;
        /// the child controls are released through base.Dispose instead.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Turns on double buffering and user painting so the redraw of dozens of keys is composed
        /// off screen, then hooks VisibleChanged for the settings sync. No key exists yet: the keys
        /// are built on first access, which happens when Load calls RefreshLayout.
        /// </summary>
        public AIKeyBoard()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.VisibleChanged += new EventHandler(AIKeyBoard_VisibleChanged);
        }

        /// <summary>
        /// Keeps the real-time-query checkbox and the PYMRealQuery setting in Config.xml in step.
        /// Each visibility change reloads the file; a show copies the setting into the checkbox,
        /// and a hide copies the checkbox back and writes the file. VisibleChanged also fires when
        /// a parent's visibility changes, so hiding the host form saves the setting as well.
        /// </summary>
        private void AIKeyBoard_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloading immediately before a save means the write carries whatever else the
                // file holds at that moment, with only PYMRealQuery changed, rather than a copy
                // read when the control was shown.
                SetupSet setupSet = MILELOR.Utility.Xml.LoadCoinfig<SetupSet>("Config.xml");
                // When the loader yields null, this check and the next fall back to default
                // objects. A show then uses the SetupSet default, and the next hide writes a
                // complete file.
                if (setupSet == null) setupSet = new SetupSet();
                if (setupSet.setupOpSet == null) setupSet.setupOpSet = new SetupOpSet();
                // sender is this control, because only its own VisibleChanged is wired to this
                // handler. Visible is read after the change, so true means the control has just
                // been shown.
                if (((AIKeyBoard)sender).Visible)
                {
                    // Assigning Checked raises CheckedChanged when the value differs, and that
                    // handler copies it into _isRealTimeQuery, so isRealTimeQuery agrees with the
                    // file straight away.
                    chkRealTimeQuery.Checked = setupSet.setupOpSet.PYMRealQuery;
                }
                else
                {
                    // Only this one flag is changed before the loaded settings object is written
                    // back as a whole.
                    setupSet.setupOpSet.PYMRealQuery = chkRealTimeQuery.Checked;
                    MILELOR.Utility.Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                // Any failure to read, parse or write the file is logged and swallowed, and the
                // checkbox keeps its state. If the save fails, the next show reloads the older
                // value from the file.
                MILELOR.Utility.Log.WriteLog(typeof(AIKeyBoard), ex);
            }
        }


        /// <summary>
        /// Chooses how KeyboardPress produces keystrokes: true uses InputSimulator virtual-key
        /// codes and text entry, false uses SendKeys strings. It is a plain switch set by the host
        /// or the designer; nothing in this control inspects the operating system.
        /// </summary>
        [System.ComponentModel.Category("自定义"), System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(false), System.ComponentModel.Description("是否Win10系统.")]
        public bool IsWin10 { get; set; } = false;


        private Label _txtCaption = null;
        /// <summary>
        /// Lazily built caption label for row 0, column 0 in both layouts. AddItemCtrl later docks
        /// it to fill that cell, so the fixed Size set here applies only until it is placed.
        /// </summary>
        private Label txtCaption
        {
            get
            {
                if (_txtCaption == null)
                {
                    _txtCaption = new Label();
                    _txtCaption.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    _txtCaption.Name = "txtCaption";
                    _txtCaption.Size = new System.Drawing.Size(52, 14);
                    _txtCaption.Text = "搜索：";
                    _txtCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    _txtCaption.AutoSize = false;
                }
                return _txtCaption;
            }
        }

        /// <summary>
        /// Backing field shared by three lazy creators: the txtBox getter and both accessors of
        /// Txt. Whichever runs first builds the box and wires its two handlers, and the null check
        /// in each creator keeps those handlers from being attached a second time.
        /// </summary>
        private TextBox _txtBox;

        /// <summary>
        /// Destination of every synthesized keystroke. KeyboardPress focuses this box before
        /// sending input, and its TextChanged and KeyDown handlers are the only places that invoke
        /// Txt_Changed and Txt_Enter.
        /// </summary>
        private TextBox txtBox
        {
            get
            {
                if (_txtBox == null)
                {
                    _txtBox = new TextBox();
                    _txtBox.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold,
                        System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    // ImeMode.Off asks Windows to keep the input method disabled while this box
                    // has focus. The SendKeys path in KeyboardPress still checks separately
                    // whether a Chinese input method is active.
                    _txtBox.ImeMode = ImeMode.Off;
                    _txtBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    _txtBox.Name = "txtBox";
                    _txtBox.Size = new System.Drawing.Size(198, 30);
                    // Passes the whole text rather than the change, so tapping 7 and then 8
                    // delivers "7" and then "78". It also fires for assignments through Txt and
                    // for the Clear key, whenever the text actually changes.
                    _txtBox.TextChanged += (sender, e) =>
                    {
                        Txt_Changed?.Invoke(_txtBox.Text);
                    };

                    // KeyDown is handled on the box itself, so Enter is seen only while the box
                    // has focus; KeyboardPress provides that focus for the on-screen keys.
                    _txtBox.KeyDown += (sender, e) =>
                    {
                        if (e.KeyData == Keys.Enter)
                        {
                            Txt_Enter?.Invoke(_txtBox.Text);
                        }
                    };
                }

                return _txtBox;
            }
        }
        /// <summary>
        /// txt文本框文本
        /// </summary>
        [System.ComponentModel.Category("自定义")]
        [System.ComponentModel.Description("文本框内容")]
        public string Txt
        {
            // Builds the text box if no other accessor has done so yet, with the same settings and
            // handlers as the txtBox getter. Reading Txt before any layout therefore returns the
            // new box's empty text instead of failing.
            get
            {
                if (_txtBox == null)
                {
                    _txtBox = new TextBox();
                    _txtBox.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold,
                        System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    _txtBox.ImeMode = ImeMode.Off;
                    _txtBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    _txtBox.Name = "txtBox";
                    _txtBox.Size = new System.Drawing.Size(198, 30);
                    _txtBox.TextChanged += (sender, e) =>
                    {
                        Txt_Changed?.Invoke(_txtBox.Text);
                    };

                    _txtBox.KeyDown += (sender, e) =>
                    {
                        if (e.KeyData == Keys.Enter)
                        {
                            Txt_Enter?.Invoke(_txtBox.Text);
                        }
                    };
                }
                return _txtBox.Text;
            }
            // Creates the box if needed and then assigns the text. That raises TextChanged when
            // the value differs, so setting Txt also invokes Txt_Changed with the new text;
            // assigning the same text again does not.
            set
            {
                if (_txtBox == null)
                {
                    _txtBox = new TextBox();
                    _txtBox.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold,
                        System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    _txtBox.ImeMode = ImeMode.Off;
                    _txtBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    _txtBox.Name = "txtBox";
                    _txtBox.Size = new System.Drawing.Size(198, 30);
                    _txtBox.TextChanged += (sender, e) =>
                    {
                        Txt_Changed?.Invoke(_txtBox.Text);
                    };

                    _txtBox.KeyDown += (sender, e) =>
                    {
                        if (e.KeyData == Keys.Enter)
                        {
                            Txt_Enter?.Invoke(_txtBox.Text);
                        }
                    };
                }
                _txtBox.Text = value;
            }
        }

        /// <summary>
        /// Created in the checked state by whichever of chkRealTimeQuery, isRealTimeQuery or the
        /// VisibleChanged handler touches it first. The first show then overwrites that state with
        /// the saved setting.
        /// </summary>
        private CheckBox _chkRealTimeQuery = null;
        /// <summary>
        /// Lazily built checkbox placed in row 0, at column 5 in the 15-column grid or spanning
        /// columns 3–4 in the 12-column grid. Its CheckedChanged handler keeps _isRealTimeQuery in
        /// step.
        /// </summary>
        private CheckBox chkRealTimeQuery
        {
            get
            {
                if (_chkRealTimeQuery == null)
                {
                    _chkRealTimeQuery = new CheckBox();
                    _chkRealTimeQuery.AutoSize = true;
                    _chkRealTimeQuery.Checked = true;
                    _chkRealTimeQuery.CheckState = CheckState.Checked;
                    _chkRealTimeQuery.Name = "chkRealTimeQuery";
                    _chkRealTimeQuery.Size = new System.Drawing.Size(75, 21);
                    _chkRealTimeQuery.Text = "实时查询";
                    _chkRealTimeQuery.UseVisualStyleBackColor = true;
                    _chkRealTimeQuery.CheckedChanged += chkRealTimeQuery_CheckedChanged;
                }
                return _chkRealTimeQuery;
            }
        }

        /// <summary>
        /// Cached copy of the checkbox state. The getter below re-reads the checkbox before
        /// returning it, so the checkbox is what decides the reported value.
        /// </summary>
        bool _isRealTimeQuery = false;
        /// <summary>
        /// 是否实时查询.
        /// </summary>
        [System.ComponentModel.Category("自定义"), System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(false), System.ComponentModel.Description("是否实时查询.")]
        public bool isRealTimeQuery
        {
            // Creates the checkbox if needed, then re-reads Checked, so the result is whatever the
            // user last toggled. A newly created box reports true.
            get
            {
                if (_chkRealTimeQuery == null)
                {
                    _chkRealTimeQuery = new CheckBox();
                    _chkRealTimeQuery.AutoSize = true;
                    _chkRealTimeQuery.Checked = true;
                    _chkRealTimeQuery.CheckState = CheckState.Checked;
                    _chkRealTimeQuery.Name = "chkRealTimeQuery";
                    _chkRealTimeQuery.Size = new System.Drawing.Size(75, 21);
                    _chkRealTimeQuery.Text = "实时查询";
                    _chkRealTimeQuery.UseVisualStyleBackColor = true;
                    _chkRealTimeQuery.CheckedChanged += chkRealTimeQuery_CheckedChanged;
                }
                _isRealTimeQuery = _chkRealTimeQuery.Checked;
                return _isRealTimeQuery;
            }
            // Stores the value and then pushes it into the checkbox, which raises CheckedChanged
            // and stores it again. The next hide writes this value to Config.xml, while the next
            // show replaces it with what the file holds.
            set
            {
                _isRealTimeQuery = value;
                if (_chkRealTimeQuery == null)
                {
                    _chkRealTimeQuery = new CheckBox();
                    _chkRealTimeQuery.AutoSize = true;
                    _chkRealTimeQuery.Checked = true;
                    _chkRealTimeQuery.CheckState = CheckState.Checked;
                    _chkRealTimeQuery.Name = "chkRealTimeQuery";
                    _chkRealTimeQuery.Size = new System.Drawing.Size(75, 21);
                    _chkRealTimeQuery.Text = "实时查询";
                    _chkRealTimeQuery.UseVisualStyleBackColor = true;
                    _chkRealTimeQuery.CheckedChanged += chkRealTimeQuery_CheckedChanged;
                }
                _chkRealTimeQuery.Checked = value;
            }
        }

        /// <summary>
        /// Runs for user clicks and programmatic Checked changes alike. It reads through the
        /// property, which returns the existing box, because this handler is attached only to that
        /// box.
        /// </summary>
        private void chkRealTimeQuery_CheckedChanged(object sender, EventArgs e)
        {
            _isRealTimeQuery = chkRealTimeQuery.Checked;
        }

        private Bntex _btnReAI = null;
        /// <summary>
        /// Lazily built relearn button. Its click goes straight to ReAI rather than to
        /// KeyboardPress, so it sends no keystroke and does not move focus to the text box. It
        /// spans columns 10–11 of row 0 in both layouts.
        /// </summary>
        private Bntex btnReAI
        {
            get
            {
                if (_btnReAI == null)
                {
                    _btnReAI = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_btnReAI)).BeginInit();
                    this._btnReAI.BorderColor = System.Drawing.Color.Transparent;
                    this._btnReAI.BorderType = System.Windows.Forms.DockStyle.None;
                    this._btnReAI.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._btnReAI.ButtonGotColor = System.Drawing.Color.Green;
                    this._btnReAI.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
                    this._btnReAI.ButtonText = "重新学习";
                    this._btnReAI.CardNo = null;
                    this._btnReAI.CornerRadius = 8;
                    this._btnReAI.EnterColor = System.Drawing.Color.Green;
                    this._btnReAI.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._btnReAI.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._btnReAI.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._btnReAI.Grp = 2;
                    this._btnReAI.HotKey = "";
                    this._btnReAI.IsPay = "0";
                    this._btnReAI.Location = new System.Drawing.Point(757, 6);
                    this._btnReAI.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._btnReAI.Name = "btnReAI";
                    this._btnReAI.Size = new System.Drawing.Size(123, 57);
                    this._btnReAI.TabIndex = 54;
                    this._btnReAI.TabStop = false;
                    this._btnReAI.Tag = "i";
                    this._btnReAI.Text = "i";
                    this._btnReAI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    // The ?. call means a click with no ReAI subscriber does nothing.
                    _btnReAI.Click += (sender, e) =>
                    {
                        ReAI?.Invoke();
                    };
                    ((System.ComponentModel.ISupportInitialize)(_btnReAI)).EndInit();
                }
                return _btnReAI;
            }
        }
        private Bntex _bnt7 = null;

        /// <summary>
        /// Digit key identified by its ButtonText "7", which is what KeyboardPress reads. On the
        /// IsWin10 path the character is mapped by Utils.ToVirtualKeyCode; on the SendKeys path its
        /// code 55 falls in 48–57 and is sent as "7". It sits at row 0, column 12 of the 15-column
        /// grid and row 1, column 7 of the 12-column grid.
        /// </summary>
        private Bntex bnt7
        {
            get
            {
                if (_bnt7 == null)
                {
                    _bnt7 = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bnt7)).BeginInit();
                    this._bnt7.BorderColor = System.Drawing.Color.Transparent;
                    this._bnt7.BorderType = System.Windows.Forms.DockStyle.None;
                    this._bnt7.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bnt7.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bnt7.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bnt7.ButtonText = "7";
                    this._bnt7.CardNo = null;
                    this._bnt7.CornerRadius = 8;
                    this._bnt7.EnterColor = System.Drawing.Color.Green;
                    this._bnt7.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bnt7.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt7.Grp = 2;
                    this._bnt7.HotKey = "";
                    this._bnt7.IsPay = "0";
                    // Location, Size and TabIndex are the same for every key. AddItemCtrl docks
                    // each key to fill its table cell, so the cell decides the key's final bounds.
                    this._bnt7.Location = new System.Drawing.Point(575, 68);
                    this._bnt7.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bnt7.Name = "bnt7";
                    this._bnt7.Size = new System.Drawing.Size(84, 92);
                    this._bnt7.TabIndex = 40;
                    this._bnt7.TabStop = false;
                    // KeyboardPress ignores Tag and Text and reads ButtonText, so ButtonText alone
                    // decides which key is sent.
                    this._bnt7.Tag = "7";
                    this._bnt7.Text = "u";
                    this._bnt7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    // The click is wired inside the getter, which builds the key only once, so the
                    // key keeps exactly one KeyboardPress subscription however often RefreshLayout
                    // re-places it.
                    this._bnt7.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bnt7)).EndInit();
                }
                return _bnt7;
            }
        }
        private Bntex _bnt8 = null;

        /// <summary>
        /// Digit key with ButtonText "8" (code 56). SendKeys sends it unchanged and the IsWin10
        /// path maps it through Utils.ToVirtualKeyCode. Its cells are row 0, column 13 in the
        /// 15-column grid and row 1, column 8 in the 12-column grid.
        /// </summary>
        private Bntex bnt8
        {
            get
            {
                if (_bnt8 == null)
                {
                    _bnt8 = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bnt8)).BeginInit();
                    this._bnt8.BorderColor = System.Drawing.Color.Transparent;
                    this._bnt8.BorderType = System.Windows.Forms.DockStyle.None;
                    this._bnt8.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bnt8.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bnt8.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bnt8.ButtonText = "8";
                    this._bnt8.CardNo = null;
                    this._bnt8.CornerRadius = 8;
                    this._bnt8.EnterColor = System.Drawing.Color.Green;
                    this._bnt8.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bnt8.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt8.Grp = 2;
                    this._bnt8.HotKey = "";
                    this._bnt8.IsPay = "0";
                    this._bnt8.Location = new System.Drawing.Point(575, 68);
                    this._bnt8.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bnt8.Name = "bnt8";
                    this._bnt8.Size = new System.Drawing.Size(84, 92);
                    this._bnt8.TabIndex = 40;
                    this._bnt8.TabStop = false;
                    this._bnt8.Tag = "8";
                    this._bnt8.Text = "u";
                    this._bnt8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bnt8.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bnt8)).EndInit();
                }
                return _bnt8;
            }
        }
        private Bntex _bnt9 = null;

        /// <summary>
        /// Digit key "9" (code 57, the top of the 48–57 range the SendKeys path accepts as a
        /// digit). It occupies the top-right cell of the number pad at row 0, column 14 with 15
        /// columns, and row 1, column 9 with 12 columns.
        /// </summary>
        private Bntex bnt9
        {
            get
            {
                if (_bnt9 == null)
                {
                    _bnt9 = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bnt9)).BeginInit();
                    this._bnt9.BorderColor = System.Drawing.Color.Transparent;
                    this._bnt9.BorderType = System.Windows.Forms.DockStyle.None;
                    this._bnt9.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bnt9.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bnt9.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bnt9.ButtonText = "9";
                    this._bnt9.CardNo = null;
                    this._bnt9.CornerRadius = 8;
                    this._bnt9.EnterColor = System.Drawing.Color.Green;
                    this._bnt9.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bnt9.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt9.Grp = 2;
                    this._bnt9.HotKey = "";
                    this._bnt9.IsPay = "0";
                    this._bnt9.Location = new System.Drawing.Point(575, 68);
                    this._bnt9.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bnt9.Name = "bnt9";
                    this._bnt9.Size = new System.Drawing.Size(84, 92);
                    this._bnt9.TabIndex = 40;
                    this._bnt9.TabStop = false;
                    this._bnt9.Tag = "9";
                    this._bnt9.Text = "u";
                    this._bnt9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bnt9.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bnt9)).EndInit();
                }
                return _bnt9;
            }
        }
        private Bntex _bnt4 = null;

        /// <summary>
        /// Digit key "4", code 52. In the 15-column grid it starts the number pad's second row at
        /// row 1, column 12; in the 12-column grid it sits in the digit row at row 1, column 4.
        /// </summary>
        private Bntex bnt4
        {
            get
            {
                if (_bnt4 == null)
                {
                    _bnt4 = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bnt4)).BeginInit();
                    this._bnt4.BorderColor = System.Drawing.Color.Transparent;
                    this._bnt4.BorderType = System.Windows.Forms.DockStyle.None;
                    this._bnt4.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bnt4.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bnt4.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bnt4.ButtonText = "4";
                    this._bnt4.CardNo = null;
                    this._bnt4.CornerRadius = 8;
                    this._bnt4.EnterColor = System.Drawing.Color.Green;
                    this._bnt4.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bnt4.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt4.Grp = 2;
                    this._bnt4.HotKey = "";
                    this._bnt4.IsPay = "0";
                    this._bnt4.Location = new System.Drawing.Point(575, 68);
                    this._bnt4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bnt4.Name = "bnt4";
                    this._bnt4.Size = new System.Drawing.Size(84, 92);
                    this._bnt4.TabIndex = 40;
                    this._bnt4.TabStop = false;
                    this._bnt4.Tag = "4";
                    this._bnt4.Text = "u";
                    this._bnt4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bnt4.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bnt4)).EndInit();
                }
                return _bnt4;
            }
        }
        private Bntex _bnt5 = null;

        /// <summary>
        /// Digit key "5", code 53, sent as-is through SendKeys or mapped by Utils.ToVirtualKeyCode
        /// under IsWin10. Its cells are row 1, column 13 in the 15-column grid and row 1, column 5
        /// in the 12-column grid.
        /// </summary>
        private Bntex bnt5
        {
            get
            {
                if (_bnt5 == null)
                {
                    _bnt5 = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bnt5)).BeginInit();
                    this._bnt5.BorderColor = System.Drawing.Color.Transparent;
                    this._bnt5.BorderType = System.Windows.Forms.DockStyle.None;
                    this._bnt5.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bnt5.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bnt5.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bnt5.ButtonText = "5";
                    this._bnt5.CardNo = null;
                    this._bnt5.CornerRadius = 8;
                    this._bnt5.EnterColor = System.Drawing.Color.Green;
                    this._bnt5.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bnt5.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt5.Grp = 2;
                    this._bnt5.HotKey = "";
                    this._bnt5.IsPay = "0";
                    this._bnt5.Location = new System.Drawing.Point(575, 68);
                    this._bnt5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bnt5.Name = "bnt5";
                    this._bnt5.Size = new System.Drawing.Size(84, 92);
                    this._bnt5.TabIndex = 40;
                    this._bnt5.TabStop = false;
                    this._bnt5.Tag = "5";
                    this._bnt5.Text = "u";
                    this._bnt5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bnt5.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bnt5)).EndInit();
                }
                return _bnt5;
            }
        }
        private Bntex _bnt6 = null;

        /// <summary>
        /// Digit key "6", code 54. It takes row 1, column 14 in the 15-column grid and row 1,
        /// column 6 in the 12-column grid.
        /// </summary>
        private Bntex bnt6
        {
            get
            {
                if (_bnt6 == null)
                {
                    _bnt6 = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bnt6)).BeginInit();
                    this._bnt6.BorderColor = System.Drawing.Color.Transparent;
                    this._bnt6.BorderType = System.Windows.Forms.DockStyle.None;
                    this._bnt6.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bnt6.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bnt6.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bnt6.ButtonText = "6";
                    this._bnt6.CardNo = null;
                    this._bnt6.CornerRadius = 8;
                    this._bnt6.EnterColor = System.Drawing.Color.Green;
                    this._bnt6.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bnt6.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt6.Grp = 2;
                    this._bnt6.HotKey = "";
                    this._bnt6.IsPay = "0";
                    this._bnt6.Location = new System.Drawing.Point(575, 68);
                    this._bnt6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bnt6.Name = "bnt6";
                    this._bnt6.Size = new System.Drawing.Size(84, 92);
                    this._bnt6.TabIndex = 40;
                    this._bnt6.TabStop = false;
                    this._bnt6.Tag = "6";
                    this._bnt6.Text = "u";
                    this._bnt6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bnt6.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bnt6)).EndInit();
                }
                return _bnt6;
            }
        }
        private Bntex _bnt1 = null;

        /// <summary>
        /// Digit key "1", code 49. It opens the third row of the number pad at row 2, column 12 in
        /// the 15-column grid, and sits at row 1, column 1 in the 12-column grid.
        /// </summary>
        private Bntex bnt1
        {
            get
            {
                if (_bnt1 == null)
                {
                    _bnt1 = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bnt1)).BeginInit();
                    this._bnt1.BorderColor = System.Drawing.Color.Transparent;
                    this._bnt1.BorderType = System.Windows.Forms.DockStyle.None;
                    this._bnt1.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bnt1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bnt1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bnt1.ButtonText = "1";
                    this._bnt1.CardNo = null;
                    this._bnt1.CornerRadius = 8;
                    this._bnt1.EnterColor = System.Drawing.Color.Green;
                    this._bnt1.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bnt1.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt1.Grp = 2;
                    this._bnt1.HotKey = "";
                    this._bnt1.IsPay = "0";
                    this._bnt1.Location = new System.Drawing.Point(575, 68);
                    this._bnt1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bnt1.Name = "bnt1";
                    this._bnt1.Size = new System.Drawing.Size(84, 92);
                    this._bnt1.TabIndex = 40;
                    this._bnt1.TabStop = false;
                    this._bnt1.Tag = "1";
                    this._bnt1.Text = "u";
                    this._bnt1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bnt1.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bnt1)).EndInit();
                }
                return _bnt1;
            }
        }
        private Bntex _bnt2 = null;

        /// <summary>
        /// Digit key "2", code 50. It sits at row 2, column 13 in the 15-column grid and row 1,
        /// column 2 in the 12-column grid.
        /// </summary>
        private Bntex bnt2
        {
            get
            {
                if (_bnt2 == null)
                {
                    _bnt2 = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bnt2)).BeginInit();
                    this._bnt2.BorderColor = System.Drawing.Color.Transparent;
                    this._bnt2.BorderType = System.Windows.Forms.DockStyle.None;
                    this._bnt2.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bnt2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bnt2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bnt2.ButtonText = "2";
                    this._bnt2.CardNo = null;
                    this._bnt2.CornerRadius = 8;
                    this._bnt2.EnterColor = System.Drawing.Color.Green;
                    this._bnt2.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bnt2.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt2.Grp = 2;
                    this._bnt2.HotKey = "";
                    this._bnt2.IsPay = "0";
                    this._bnt2.Location = new System.Drawing.Point(575, 68);
                    this._bnt2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bnt2.Name = "bnt2";
                    this._bnt2.Size = new System.Drawing.Size(84, 92);
                    this._bnt2.TabIndex = 40;
                    this._bnt2.TabStop = false;
                    this._bnt2.Tag = "2";
                    this._bnt2.Text = "u";
                    this._bnt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bnt2.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bnt2)).EndInit();
                }
                return _bnt2;
            }
        }
        private Bntex _bnt3 = null;

        /// <summary>
        /// Digit key "3", code 51. It sits at row 2, column 14 in the 15-column grid and row 1,
        /// column 3 in the 12-column grid.
        /// </summary>
        private Bntex bnt3
        {
            get
            {
                if (_bnt3 == null)
                {
                    _bnt3 = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bnt3)).BeginInit();
                    this._bnt3.BorderColor = System.Drawing.Color.Transparent;
                    this._bnt3.BorderType = System.Windows.Forms.DockStyle.None;
                    this._bnt3.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bnt3.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bnt3.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bnt3.ButtonText = "3";
                    this._bnt3.CardNo = null;
                    this._bnt3.CornerRadius = 8;
                    this._bnt3.EnterColor = System.Drawing.Color.Green;
                    this._bnt3.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bnt3.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt3.Grp = 2;
                    this._bnt3.HotKey = "";
                    this._bnt3.IsPay = "0";
                    this._bnt3.Location = new System.Drawing.Point(575, 68);
                    this._bnt3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bnt3.Name = "bnt3";
                    this._bnt3.Size = new System.Drawing.Size(84, 92);
                    this._bnt3.TabIndex = 40;
                    this._bnt3.TabStop = false;
                    this._bnt3.Tag = "3";
                    this._bnt3.Text = "u";
                    this._bnt3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bnt3.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bnt3)).EndInit();
                }
                return _bnt3;
            }
        }
        private Bntex _bnt0 = null;

        /// <summary>
        /// Digit key "0", code 48, the bottom of the digit range on the SendKeys path. It takes the
        /// number pad's last row at row 3, column 12 in the 15-column grid, and the first cell of
        /// the digit row, row 1, column 0, in the 12-column grid.
        /// </summary>
        private Bntex bnt0
        {
            get
            {
                if (_bnt0 == null)
                {
                    _bnt0 = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bnt0)).BeginInit();
                    this._bnt0.BorderColor = System.Drawing.Color.Transparent;
                    this._bnt0.BorderType = System.Windows.Forms.DockStyle.None;
                    this._bnt0.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bnt0.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bnt0.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bnt0.ButtonText = "0";
                    this._bnt0.CardNo = null;
                    this._bnt0.CornerRadius = 8;
                    this._bnt0.EnterColor = System.Drawing.Color.Green;
                    this._bnt0.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bnt0.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt0.Grp = 2;
                    this._bnt0.HotKey = "";
                    this._bnt0.IsPay = "0";
                    this._bnt0.Location = new System.Drawing.Point(575, 68);
                    this._bnt0.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bnt0.Name = "bnt0";
                    this._bnt0.Size = new System.Drawing.Size(84, 92);
                    this._bnt0.TabIndex = 40;
                    this._bnt0.TabStop = false;
                    this._bnt0.Tag = "0";
                    this._bnt0.Text = "u";
                    this._bnt0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bnt0.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bnt0)).EndInit();
                }
                return _bnt0;
            }
        }
        private Bntex _bnt00 = null;

        /// <summary>
        /// Double-zero key. Its two-character ButtonText "00" cannot use the single-character
        /// rules, so KeyboardPress handles it by name: TextEntry types "00" under IsWin10, and
        /// SendKeys sends "00" otherwise. Its cells are row 3, column 13 with 15 columns and row 1,
        /// column 10 with 12 columns.
        /// </summary>
        private Bntex bnt00
        {
            get
            {
                if (_bnt00 == null)
                {
                    _bnt00 = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bnt00)).BeginInit();
                    this._bnt00.BorderColor = System.Drawing.Color.Transparent;
                    this._bnt00.BorderType = System.Windows.Forms.DockStyle.None;
                    this._bnt00.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bnt00.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bnt00.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bnt00.ButtonText = "00";
                    this._bnt00.CardNo = null;
                    this._bnt00.CornerRadius = 8;
                    this._bnt00.EnterColor = System.Drawing.Color.Green;
                    this._bnt00.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt00.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bnt00.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnt00.Grp = 2;
                    this._bnt00.HotKey = "";
                    this._bnt00.IsPay = "0";
                    this._bnt00.Location = new System.Drawing.Point(575, 68);
                    this._bnt00.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bnt00.Name = "bnt00";
                    this._bnt00.Size = new System.Drawing.Size(84, 92);
                    this._bnt00.TabIndex = 40;
                    this._bnt00.TabStop = false;
                    this._bnt00.Tag = "00";
                    this._bnt00.Text = "u";
                    this._bnt00.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bnt00.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bnt00)).EndInit();
                }
                return _bnt00;
            }
        }
        private Bntex _bntDot = null;

        /// <summary>
        /// Decimal-point key with ButtonText ".", code 46. Under IsWin10 it goes through
        /// Utils.ToVirtualKeyCode; on the SendKeys path it is neither a letter nor a digit, so it
        /// falls into the 33–96 branch and is sent as "{.}". Its cells are row 3, column 14 in the
        /// 15-column grid and row 1, column 11 in the 12-column grid.
        /// </summary>
        private Bntex bntDot
        {
            get
            {
                if (_bntDot == null)
                {
                    _bntDot = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntDot)).BeginInit();
                    this._bntDot.BorderColor = System.Drawing.Color.Transparent;
                    this._bntDot.BorderType = System.Windows.Forms.DockStyle.None;
                    this._bntDot.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntDot.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntDot.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntDot.ButtonText = ".";
                    this._bntDot.CardNo = null;
                    this._bntDot.CornerRadius = 8;
                    this._bntDot.EnterColor = System.Drawing.Color.Green;
                    this._bntDot.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntDot.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntDot.ForeFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntDot.Grp = 2;
                    this._bntDot.HotKey = "";
                    this._bntDot.IsPay = "0";
                    this._bntDot.Location = new System.Drawing.Point(575, 68);
                    this._bntDot.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntDot.Name = "bntDot";
                    this._bntDot.Size = new System.Drawing.Size(84, 92);
                    this._bntDot.TabIndex = 40;
                    this._bntDot.TabStop = false;
                    this._bntDot.Tag = ".";
                    this._bntDot.Text = "u";
                    this._bntDot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntDot.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntDot)).EndInit();
                }
                return _bntDot;
            }
        }

        #region 大字母键盘
        private Bntex _bntq = null;
        /// <summary>
        /// Letter key with upper-case ButtonText "Q" (code 81). The SendKeys path sends "q" while a
        /// Chinese input method is active and "Q" otherwise; the IsWin10 path maps it with
        /// Utils.ToVirtualKeyCode. It sits at row 1, column 0 of the 15-column grid and row 2,
        /// column 0 of the 12-column grid.
        /// </summary>
        private Bntex bntq
        {
            get
            {
                if (_bntq == null)
                {
                    _bntq = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntq)).BeginInit();
                    this._bntq.BorderColor = System.Drawing.Color.Transparent;
                    this._bntq.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bntq.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntq.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntq.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntq.ButtonText = "Q";
                    this._bntq.CardNo = null;
                    this._bntq.CornerRadius = 8;
                    this._bntq.EnterColor = System.Drawing.Color.Green;
                    this._bntq.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntq.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntq.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntq.Grp = 0;
                    this._bntq.HotKey = "";
                    this._bntq.IsPay = "0";
                    this._bntq.Location = new System.Drawing.Point(29, 168);
                    this._bntq.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntq.Name = "bntq";
                    this._bntq.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntq.Size = new System.Drawing.Size(84, 92);
                    this._bntq.TabIndex = 0;
                    this._bntq.TabStop = false;
                    // Tag and Text hold the lower-case letter, but KeyboardPress reads the
                    // upper-case ButtonText "Q", and that upper-case code is what the SendKeys
                    // path tests against 65–90.
                    this._bntq.Tag = "q";
                    this._bntq.Text = "q";
                    this._bntq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntq.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntq)).EndInit();
                }
                return _bntq;
            }
        }
        private Bntex _bntw = null;
        /// <summary>
        /// Letter key "W", code 87, lowered to "w" by the SendKeys path only while a Chinese input
        /// method is active. Its cells are row 1, column 1 with 15 columns and row 2, column 1 with
        /// 12 columns.
        /// </summary>
        private Bntex bntw
        {
            get
            {
                if (_bntw == null)
                {
                    _bntw = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntw)).BeginInit();
                    this._bntw.BorderColor = System.Drawing.Color.Transparent;
                    this._bntw.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bntw.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntw.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntw.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntw.ButtonText = "W";
                    this._bntw.CardNo = null;
                    this._bntw.CornerRadius = 8;
                    this._bntw.EnterColor = System.Drawing.Color.Green;
                    this._bntw.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntw.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntw.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntw.Grp = 0;
                    this._bntw.HotKey = "";
                    this._bntw.IsPay = "0";
                    this._bntw.Location = new System.Drawing.Point(29, 168);
                    this._bntw.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntw.Name = "bntw";
                    this._bntw.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntw.Size = new System.Drawing.Size(84, 92);
                    this._bntw.TabIndex = 0;
                    this._bntw.TabStop = false;
                    this._bntw.Tag = "w";
                    this._bntw.Text = "w";
                    this._bntw.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntw.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntw)).EndInit();
                }
                return _bntw;
            }
        }
        private Bntex _bnte = null;
        /// <summary>
        /// Letter key "E", code 69. It sits at row 1, column 2 of the 15-column grid and row 2,
        /// column 2 of the 12-column grid.
        /// </summary>
        private Bntex bnte
        {
            get
            {
                if (_bnte == null)
                {
                    _bnte = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bnte)).BeginInit();
                    this._bnte.BorderColor = System.Drawing.Color.Transparent;
                    this._bnte.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bnte.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bnte.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bnte.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bnte.ButtonText = "E";
                    this._bnte.CardNo = null;
                    this._bnte.CornerRadius = 8;
                    this._bnte.EnterColor = System.Drawing.Color.Green;
                    this._bnte.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnte.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bnte.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnte.Grp = 0;
                    this._bnte.HotKey = "";
                    this._bnte.IsPay = "0";
                    this._bnte.Location = new System.Drawing.Point(29, 168);
                    this._bnte.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bnte.Name = "bnte";
                    this._bnte.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bnte.Size = new System.Drawing.Size(84, 92);
                    this._bnte.TabIndex = 0;
                    this._bnte.TabStop = false;
                    this._bnte.Tag = "e";
                    this._bnte.Text = "e";
                    this._bnte.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bnte.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bnte)).EndInit();
                }
                return _bnte;
            }
        }
        private Bntex _bntr = null;
        /// <summary>
        /// Letter key "R", code 82, sent as "R" or, under a Chinese input method on the SendKeys
        /// path, as "r". Its cells are row 1, column 3 and row 2, column 3 in the two grids.
        /// </summary>
        private Bntex bntr
        {
            get
            {
                if (_bntr == null)
                {
                    _bntr = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntr)).BeginInit();
                    this._bntr.BorderColor = System.Drawing.Color.Transparent;
                    this._bntr.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bntr.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntr.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntr.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntr.ButtonText = "R";
                    this._bntr.CardNo = null;
                    this._bntr.CornerRadius = 8;
                    this._bntr.EnterColor = System.Drawing.Color.Green;
                    this._bntr.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntr.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntr.Grp = 0;
                    this._bntr.HotKey = "";
                    this._bntr.IsPay = "0";
                    this._bntr.Location = new System.Drawing.Point(29, 168);
                    this._bntr.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntr.Name = "bntr";
                    this._bntr.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntr.Size = new System.Drawing.Size(84, 92);
                    this._bntr.TabIndex = 0;
                    this._bntr.TabStop = false;
                    this._bntr.Tag = "r";
                    this._bntr.Text = "r";
                    this._bntr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntr.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntr)).EndInit();
                }
                return _bntr;
            }
        }
        private Bntex _bntt = null;
        /// <summary>
        /// Letter key "T", code 84. It sits at row 1, column 4 of the 15-column grid and row 2,
        /// column 4 of the 12-column grid.
        /// </summary>
        private Bntex bntt
        {
            get
            {
                if (_bntt == null)
                {
                    _bntt = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntt)).BeginInit();
                    this._bntt.BorderColor = System.Drawing.Color.Transparent;
                    this._bntt.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bntt.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntt.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntt.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntt.ButtonText = "T";
                    this._bntt.CardNo = null;
                    this._bntt.CornerRadius = 8;
                    this._bntt.EnterColor = System.Drawing.Color.Green;
                    this._bntt.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntt.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntt.Grp = 0;
                    this._bntt.HotKey = "";
                    this._bntt.IsPay = "0";
                    this._bntt.Location = new System.Drawing.Point(29, 168);
                    this._bntt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntt.Name = "bntt";
                    this._bntt.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntt.Size = new System.Drawing.Size(84, 92);
                    this._bntt.TabIndex = 0;
                    this._bntt.TabStop = false;
                    this._bntt.Tag = "t";
                    this._bntt.Text = "t";
                    this._bntt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntt.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntt)).EndInit();
                }
                return _bntt;
            }
        }
        private Bntex _bnty = null;
        /// <summary>
        /// Letter key "Y", code 89. It occupies row 1, column 5 of the 15-column grid and row 2,
        /// column 5 of the 12-column grid.
        /// </summary>
        private Bntex bnty
        {
            get
            {
                if (_bnty == null)
                {
                    _bnty = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bnty)).BeginInit();
                    this._bnty.BorderColor = System.Drawing.Color.Transparent;
                    this._bnty.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bnty.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bnty.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bnty.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bnty.ButtonText = "Y";
                    this._bnty.CardNo = null;
                    this._bnty.CornerRadius = 8;
                    this._bnty.EnterColor = System.Drawing.Color.Green;
                    this._bnty.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnty.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bnty.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnty.Grp = 0;
                    this._bnty.HotKey = "";
                    this._bnty.IsPay = "0";
                    this._bnty.Location = new System.Drawing.Point(29, 168);
                    this._bnty.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bnty.Name = "bnty";
                    this._bnty.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bnty.Size = new System.Drawing.Size(84, 92);
                    this._bnty.TabIndex = 0;
                    this._bnty.TabStop = false;
                    this._bnty.Tag = "y";
                    this._bnty.Text = "y";
                    this._bnty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bnty.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bnty)).EndInit();
                }
                return _bnty;
            }
        }
        private Bntex _bntu = null;
        /// <summary>
        /// Letter key "U", code 85, mapped by Utils.ToVirtualKeyCode under IsWin10 or by the letter
        /// range on the SendKeys path. Its cells are row 1, column 6 and row 2, column 6 in the two
        /// grids.
        /// </summary>
        private Bntex bntu
        {
            get
            {
                if (_bntu == null)
                {
                    _bntu = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntu)).BeginInit();
                    this._bntu.BorderColor = System.Drawing.Color.Transparent;
                    this._bntu.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bntu.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntu.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntu.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntu.ButtonText = "U";
                    this._bntu.CardNo = null;
                    this._bntu.CornerRadius = 8;
                    this._bntu.EnterColor = System.Drawing.Color.Green;
                    this._bntu.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntu.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntu.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntu.Grp = 0;
                    this._bntu.HotKey = "";
                    this._bntu.IsPay = "0";
                    this._bntu.Location = new System.Drawing.Point(29, 168);
                    this._bntu.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntu.Name = "bntu";
                    this._bntu.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntu.Size = new System.Drawing.Size(84, 92);
                    this._bntu.TabIndex = 0;
                    this._bntu.TabStop = false;
                    this._bntu.Tag = "u";
                    this._bntu.Text = "u";
                    this._bntu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntu.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntu)).EndInit();
                }
                return _bntu;
            }
        }
        private Bntex _bnti = null;
        /// <summary>
        /// Letter key "I", code 73. It sits at row 1, column 7 of the 15-column grid and row 2,
        /// column 7 of the 12-column grid.
        /// </summary>
        private Bntex bnti
        {
            get
            {
                if (_bnti == null)
                {
                    _bnti = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bnti)).BeginInit();
                    this._bnti.BorderColor = System.Drawing.Color.Transparent;
                    this._bnti.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bnti.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bnti.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bnti.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bnti.ButtonText = "I";
                    this._bnti.CardNo = null;
                    this._bnti.CornerRadius = 8;
                    this._bnti.EnterColor = System.Drawing.Color.Green;
                    this._bnti.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnti.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bnti.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnti.Grp = 0;
                    this._bnti.HotKey = "";
                    this._bnti.IsPay = "0";
                    this._bnti.Location = new System.Drawing.Point(29, 168);
                    this._bnti.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bnti.Name = "bnti";
                    this._bnti.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bnti.Size = new System.Drawing.Size(84, 92);
                    this._bnti.TabIndex = 0;
                    this._bnti.TabStop = false;
                    this._bnti.Tag = "i";
                    this._bnti.Text = "i";
                    this._bnti.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bnti.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bnti)).EndInit();
                }
                return _bnti;
            }
        }
        private Bntex _bnto = null;
        /// <summary>
        /// Letter key "O", code 79. It sits at row 1, column 8 of the 15-column grid and row 2,
        /// column 8 of the 12-column grid.
        /// </summary>
        private Bntex bnto
        {
            get
            {
                if (_bnto == null)
                {
                    _bnto = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bnto)).BeginInit();
                    this._bnto.BorderColor = System.Drawing.Color.Transparent;
                    this._bnto.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bnto.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bnto.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bnto.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bnto.ButtonText = "O";
                    this._bnto.CardNo = null;
                    this._bnto.CornerRadius = 8;
                    this._bnto.EnterColor = System.Drawing.Color.Green;
                    this._bnto.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnto.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bnto.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnto.Grp = 0;
                    this._bnto.HotKey = "";
                    this._bnto.IsPay = "0";
                    this._bnto.Location = new System.Drawing.Point(29, 168);
                    this._bnto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bnto.Name = "bnto";
                    this._bnto.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bnto.Size = new System.Drawing.Size(84, 92);
                    this._bnto.TabIndex = 0;
                    this._bnto.TabStop = false;
                    this._bnto.Tag = "o";
                    this._bnto.Text = "o";
                    this._bnto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bnto.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bnto)).EndInit();
                }
                return _bnto;
            }
        }
        private Bntex _bntp = null;
        /// <summary>
        /// Letter key "P", code 80, the last letter of the top letter row. It sits at row 1, column
        /// 9 with 15 columns and row 2, column 9 with 12 columns, just before Backspace.
        /// </summary>
        private Bntex bntp
        {
            get
            {
                if (_bntp == null)
                {
                    _bntp = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntp)).BeginInit();
                    this._bntp.BorderColor = System.Drawing.Color.Transparent;
                    this._bntp.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bntp.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntp.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntp.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntp.ButtonText = "P";
                    this._bntp.CardNo = null;
                    this._bntp.CornerRadius = 8;
                    this._bntp.EnterColor = System.Drawing.Color.Green;
                    this._bntp.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntp.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntp.Grp = 0;
                    this._bntp.HotKey = "";
                    this._bntp.IsPay = "0";
                    this._bntp.Location = new System.Drawing.Point(29, 168);
                    this._bntp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntp.Name = "bntp";
                    this._bntp.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntp.Size = new System.Drawing.Size(84, 92);
                    this._bntp.TabIndex = 0;
                    this._bntp.TabStop = false;
                    this._bntp.Tag = "p";
                    this._bntp.Text = "p";
                    this._bntp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntp.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntp)).EndInit();
                }
                return _bntp;
            }
        }
        private Bntex _bntBackspace = null;
        /// <summary>
        /// Backspace key identified by ButtonText "退格". KeyboardPress sends it as
        /// VirtualKeyCode.BACK or "{BACKSPACE}", acting on the text box at its caret or selection,
        /// and Txt_Changed follows whenever text was removed. It spans two columns from row 1,
        /// column 10 in the 15-column grid, or from row 2, column 10 in the 12-column grid.
        /// </summary>
        private Bntex bntBackspace
        {
            get
            {
                if (_bntBackspace == null)
                {
                    _bntBackspace = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntBackspace)).BeginInit();
                    this._bntBackspace.BorderColor = System.Drawing.Color.Transparent;
                    this._bntBackspace.BorderType = System.Windows.Forms.DockStyle.None;
                    this._bntBackspace.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntBackspace.ButtonGotColor = System.Drawing.Color.LightSkyBlue;
                    this._bntBackspace.ButtonLostColor = System.Drawing.Color.RoyalBlue;
                    this._bntBackspace.ButtonText = "退格";
                    this._bntBackspace.CardNo = null;
                    this._bntBackspace.CornerRadius = 8;
                    this._bntBackspace.EnterColor = System.Drawing.Color.Green;
                    this._bntBackspace.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntBackspace.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntBackspace.ForeFont = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntBackspace.Grp = 0;
                    this._bntBackspace.HotKey = "";
                    this._bntBackspace.IsPay = "0";
                    this._bntBackspace.Location = new System.Drawing.Point(29, 168);
                    this._bntBackspace.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntBackspace.Name = "bntBackspace";
                    this._bntBackspace.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntBackspace.Size = new System.Drawing.Size(84, 92);
                    this._bntBackspace.TabIndex = 0;
                    this._bntBackspace.TabStop = false;
                    this._bntBackspace.Tag = "Del";
                    this._bntBackspace.Text = "Del";
                    this._bntBackspace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntBackspace.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntBackspace)).EndInit();
                }
                return _bntBackspace;
            }
        }
        private Bntex _bnta = null;
        /// <summary>
        /// Letter key "A", code 65, the lower bound of the upper-case range the SendKeys path
        /// tests. It starts the middle letter row at row 2, column 0 with 15 columns and row 3,
        /// column 0 with 12 columns.
        /// </summary>
        private Bntex bnta
        {
            get
            {
                if (_bnta == null)
                {
                    _bnta = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bnta)).BeginInit();
                    this._bnta.BorderColor = System.Drawing.Color.Transparent;
                    this._bnta.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bnta.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bnta.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bnta.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bnta.ButtonText = "A";
                    this._bnta.CardNo = null;
                    this._bnta.CornerRadius = 8;
                    this._bnta.EnterColor = System.Drawing.Color.Green;
                    this._bnta.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnta.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bnta.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnta.Grp = 0;
                    this._bnta.HotKey = "";
                    this._bnta.IsPay = "0";
                    this._bnta.Location = new System.Drawing.Point(29, 168);
                    this._bnta.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bnta.Name = "bnta";
                    this._bnta.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bnta.Size = new System.Drawing.Size(84, 92);
                    this._bnta.TabIndex = 0;
                    this._bnta.TabStop = false;
                    this._bnta.Tag = "a";
                    this._bnta.Text = "a";
                    this._bnta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bnta.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bnta)).EndInit();
                }
                return _bnta;
            }
        }
        private Bntex _bnts = null;
        /// <summary>
        /// Letter key "S", code 83. It sits at row 2, column 1 of the 15-column grid and row 3,
        /// column 1 of the 12-column grid.
        /// </summary>
        private Bntex bnts
        {
            get
            {
                if (_bnts == null)
                {
                    _bnts = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bnts)).BeginInit();
                    this._bnts.BorderColor = System.Drawing.Color.Transparent;
                    this._bnts.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bnts.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bnts.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bnts.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bnts.ButtonText = "S";
                    this._bnts.CardNo = null;
                    this._bnts.CornerRadius = 8;
                    this._bnts.EnterColor = System.Drawing.Color.Green;
                    this._bnts.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnts.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bnts.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnts.Grp = 0;
                    this._bnts.HotKey = "";
                    this._bnts.IsPay = "0";
                    this._bnts.Location = new System.Drawing.Point(29, 168);
                    this._bnts.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bnts.Name = "bnts";
                    this._bnts.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bnts.Size = new System.Drawing.Size(84, 92);
                    this._bnts.TabIndex = 0;
                    this._bnts.TabStop = false;
                    this._bnts.Tag = "s";
                    this._bnts.Text = "s";
                    this._bnts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bnts.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bnts)).EndInit();
                }
                return _bnts;
            }
        }
        private Bntex _bntd = null;
        /// <summary>
        /// Letter key "D", code 68. It sits at row 2, column 2 of the 15-column grid and row 3,
        /// column 2 of the 12-column grid.
        /// </summary>
        private Bntex bntd
        {
            get
            {
                if (_bntd == null)
                {
                    _bntd = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntd)).BeginInit();
                    this._bntd.BorderColor = System.Drawing.Color.Transparent;
                    this._bntd.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bntd.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntd.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntd.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntd.ButtonText = "D";
                    this._bntd.CardNo = null;
                    this._bntd.CornerRadius = 8;
                    this._bntd.EnterColor = System.Drawing.Color.Green;
                    this._bntd.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntd.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntd.Grp = 0;
                    this._bntd.HotKey = "";
                    this._bntd.IsPay = "0";
                    this._bntd.Location = new System.Drawing.Point(29, 168);
                    this._bntd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntd.Name = "bntd";
                    this._bntd.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntd.Size = new System.Drawing.Size(84, 92);
                    this._bntd.TabIndex = 0;
                    this._bntd.TabStop = false;
                    this._bntd.Tag = "d";
                    this._bntd.Text = "d";
                    this._bntd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntd.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntd)).EndInit();
                }
                return _bntd;
            }
        }
        private Bntex _bntf = null;
        /// <summary>
        /// Letter key "F", code 70. It sits at row 2, column 3 of the 15-column grid and row 3,
        /// column 3 of the 12-column grid.
        /// </summary>
        private Bntex bntf
        {
            get
            {
                if (_bntf == null)
                {
                    _bntf = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntf)).BeginInit();
                    this._bntf.BorderColor = System.Drawing.Color.Transparent;
                    this._bntf.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bntf.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntf.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntf.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntf.ButtonText = "F";
                    this._bntf.CardNo = null;
                    this._bntf.CornerRadius = 8;
                    this._bntf.EnterColor = System.Drawing.Color.Green;
                    this._bntf.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntf.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntf.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntf.Grp = 0;
                    this._bntf.HotKey = "";
                    this._bntf.IsPay = "0";
                    this._bntf.Location = new System.Drawing.Point(29, 168);
                    this._bntf.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntf.Name = "bntf";
                    this._bntf.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntf.Size = new System.Drawing.Size(84, 92);
                    this._bntf.TabIndex = 0;
                    this._bntf.TabStop = false;
                    this._bntf.Tag = "f";
                    this._bntf.Text = "f";
                    this._bntf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntf.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntf)).EndInit();
                }
                return _bntf;
            }
        }
        private Bntex _bntg = null;
        /// <summary>
        /// Letter key "G", code 71, lowered to "g" by the SendKeys path under a Chinese input
        /// method. Its cells are row 2, column 4 and row 3, column 4 in the two grids.
        /// </summary>
        private Bntex bntg
        {
            get
            {
                if (_bntg == null)
                {
                    _bntg = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntg)).BeginInit();
                    this._bntg.BorderColor = System.Drawing.Color.Transparent;
                    this._bntg.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bntg.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntg.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntg.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntg.ButtonText = "G";
                    this._bntg.CardNo = null;
                    this._bntg.CornerRadius = 8;
                    this._bntg.EnterColor = System.Drawing.Color.Green;
                    this._bntg.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntg.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntg.Grp = 0;
                    this._bntg.HotKey = "";
                    this._bntg.IsPay = "0";
                    this._bntg.Location = new System.Drawing.Point(29, 168);
                    this._bntg.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntg.Name = "bntg";
                    this._bntg.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntg.Size = new System.Drawing.Size(84, 92);
                    this._bntg.TabIndex = 0;
                    this._bntg.TabStop = false;
                    this._bntg.Tag = "g";
                    this._bntg.Text = "g";
                    this._bntg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntg.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntg)).EndInit();
                }
                return _bntg;
            }
        }
        private Bntex _bnth = null;
        /// <summary>
        /// Letter key "H", code 72. It sits at row 2, column 5 of the 15-column grid and row 3,
        /// column 5 of the 12-column grid.
        /// </summary>
        private Bntex bnth
        {
            get
            {
                if (_bnth == null)
                {
                    _bnth = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bnth)).BeginInit();
                    this._bnth.BorderColor = System.Drawing.Color.Transparent;
                    this._bnth.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bnth.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bnth.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bnth.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bnth.ButtonText = "H";
                    this._bnth.CardNo = null;
                    this._bnth.CornerRadius = 8;
                    this._bnth.EnterColor = System.Drawing.Color.Green;
                    this._bnth.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnth.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bnth.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bnth.Grp = 0;
                    this._bnth.HotKey = "";
                    this._bnth.IsPay = "0";
                    this._bnth.Location = new System.Drawing.Point(29, 168);
                    this._bnth.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bnth.Name = "bnth";
                    this._bnth.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bnth.Size = new System.Drawing.Size(84, 92);
                    this._bnth.TabIndex = 0;
                    this._bnth.TabStop = false;
                    this._bnth.Tag = "h";
                    this._bnth.Text = "h";
                    this._bnth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bnth.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bnth)).EndInit();
                }
                return _bnth;
            }
        }
        private Bntex _bntj = null;
        /// <summary>
        /// Letter key "J", code 74. It sits at row 2, column 6 of the 15-column grid and row 3,
        /// column 6 of the 12-column grid.
        /// </summary>
        private Bntex bntj
        {
            get
            {
                if (_bntj == null)
                {
                    _bntj = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntj)).BeginInit();
                    this._bntj.BorderColor = System.Drawing.Color.Transparent;
                    this._bntj.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bntj.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntj.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntj.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntj.ButtonText = "J";
                    this._bntj.CardNo = null;
                    this._bntj.CornerRadius = 8;
                    this._bntj.EnterColor = System.Drawing.Color.Green;
                    this._bntj.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntj.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntj.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntj.Grp = 0;
                    this._bntj.HotKey = "";
                    this._bntj.IsPay = "0";
                    this._bntj.Location = new System.Drawing.Point(29, 168);
                    this._bntj.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntj.Name = "bntj";
                    this._bntj.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntj.Size = new System.Drawing.Size(84, 92);
                    this._bntj.TabIndex = 0;
                    this._bntj.TabStop = false;
                    this._bntj.Tag = "j";
                    this._bntj.Text = "j";
                    this._bntj.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntj.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntj)).EndInit();
                }
                return _bntj;
            }
        }
        private Bntex _bntk = null;
        /// <summary>
        /// Letter key "K", code 75. It sits at row 2, column 7 of the 15-column grid and row 3,
        /// column 7 of the 12-column grid.
        /// </summary>
        private Bntex bntk
        {
            get
            {
                if (_bntk == null)
                {
                    _bntk = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntk)).BeginInit();
                    this._bntk.BorderColor = System.Drawing.Color.Transparent;
                    this._bntk.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bntk.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntk.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntk.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntk.ButtonText = "K";
                    this._bntk.CardNo = null;
                    this._bntk.CornerRadius = 8;
                    this._bntk.EnterColor = System.Drawing.Color.Green;
                    this._bntk.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntk.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntk.Grp = 0;
                    this._bntk.HotKey = "";
                    this._bntk.IsPay = "0";
                    this._bntk.Location = new System.Drawing.Point(29, 168);
                    this._bntk.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntk.Name = "bntk";
                    this._bntk.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntk.Size = new System.Drawing.Size(84, 92);
                    this._bntk.TabIndex = 0;
                    this._bntk.TabStop = false;
                    this._bntk.Tag = "k";
                    this._bntk.Text = "k";
                    this._bntk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntk.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntk)).EndInit();
                }
                return _bntk;
            }
        }
        private Bntex _bntl = null;
        /// <summary>
        /// Letter key "L", code 76, the last letter of the middle row. Its cells are row 2, column
        /// 8 with 15 columns and row 3, column 8 with 12 columns, directly before Enter.
        /// </summary>
        private Bntex bntl
        {
            get
            {
                if (_bntl == null)
                {
                    _bntl = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntl)).BeginInit();
                    this._bntl.BorderColor = System.Drawing.Color.Transparent;
                    this._bntl.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bntl.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntl.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntl.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntl.ButtonText = "L";
                    this._bntl.CardNo = null;
                    this._bntl.CornerRadius = 8;
                    this._bntl.EnterColor = System.Drawing.Color.Green;
                    this._bntl.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntl.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntl.Grp = 0;
                    this._bntl.HotKey = "";
                    this._bntl.IsPay = "0";
                    this._bntl.Location = new System.Drawing.Point(29, 168);
                    this._bntl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntl.Name = "bntl";
                    this._bntl.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntl.Size = new System.Drawing.Size(84, 92);
                    this._bntl.TabIndex = 0;
                    this._bntl.TabStop = false;
                    this._bntl.Tag = "l";
                    this._bntl.Text = "l";
                    this._bntl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntl.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntl)).EndInit();
                }
                return _bntl;
            }
        }
        private Bntex _bntEnter = null;
        /// <summary>
        /// Enter key identified by ButtonText "回車" as matched in KeyboardPress, which sends
        /// VirtualKeyCode.RETURN or "{Enter}". The resulting KeyDown in the text box invokes
        /// Txt_Enter. It spans columns 9–11 of row 2 in the 15-column grid but only columns 9–10 of
        /// row 3 in the 12-column grid.
        /// </summary>
        private Bntex bntEnter
        {
            get
            {
                if (_bntEnter == null)
                {
                    _bntEnter = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntEnter)).BeginInit();
                    this._bntEnter.BorderColor = System.Drawing.Color.Transparent;
                    this._bntEnter.BorderType = System.Windows.Forms.DockStyle.None;
                    this._bntEnter.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntEnter.ButtonGotColor = System.Drawing.Color.LightSkyBlue;
                    this._bntEnter.ButtonLostColor = System.Drawing.Color.RoyalBlue;
                    this._bntEnter.ButtonText = "回车";
                    this._bntEnter.CardNo = null;
                    this._bntEnter.CornerRadius = 8;
                    this._bntEnter.EnterColor = System.Drawing.Color.Green;
                    this._bntEnter.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntEnter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntEnter.ForeFont = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntEnter.Grp = 0;
                    this._bntEnter.HotKey = "";
                    this._bntEnter.IsPay = "0";
                    this._bntEnter.Location = new System.Drawing.Point(29, 168);
                    this._bntEnter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntEnter.Name = "bntEnter";
                    this._bntEnter.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntEnter.Size = new System.Drawing.Size(84, 92);
                    this._bntEnter.TabIndex = 0;
                    this._bntEnter.TabStop = false;
                    this._bntEnter.Tag = "Enter";
                    this._bntEnter.Text = "Enter";
                    this._bntEnter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntEnter.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntEnter)).EndInit();
                }
                return _bntEnter;
            }
        }
        private Bntex _bntz = null;
        /// <summary>
        /// Letter key "Z", code 90, the upper bound of the upper-case range on the SendKeys path.
        /// It starts the bottom letter row at row 3, column 0 with 15 columns and row 4, column 0
        /// with 12 columns.
        /// </summary>
        private Bntex bntz
        {
            get
            {
                if (_bntz == null)
                {
                    _bntz = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntz)).BeginInit();
                    this._bntz.BorderColor = System.Drawing.Color.Transparent;
                    this._bntz.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bntz.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntz.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntz.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntz.ButtonText = "Z";
                    this._bntz.CardNo = null;
                    this._bntz.CornerRadius = 8;
                    this._bntz.EnterColor = System.Drawing.Color.Green;
                    this._bntz.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntz.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntz.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntz.Grp = 0;
                    this._bntz.HotKey = "";
                    this._bntz.IsPay = "0";
                    this._bntz.Location = new System.Drawing.Point(29, 168);
                    this._bntz.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntz.Name = "bntz";
                    this._bntz.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntz.Size = new System.Drawing.Size(84, 92);
                    this._bntz.TabIndex = 0;
                    this._bntz.TabStop = false;
                    this._bntz.Tag = "z";
                    this._bntz.Text = "z";
                    this._bntz.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntz.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntz)).EndInit();
                }
                return _bntz;
            }
        }
        private Bntex _bntx = null;
        /// <summary>
        /// Letter key "X", code 88. It sits at row 3, column 1 of the 15-column grid and row 4,
        /// column 1 of the 12-column grid.
        /// </summary>
        private Bntex bntx
        {
            get
            {
                if (_bntx == null)
                {
                    _bntx = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntx)).BeginInit();
                    this._bntx.BorderColor = System.Drawing.Color.Transparent;
                    this._bntx.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bntx.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntx.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntx.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntx.ButtonText = "X";
                    this._bntx.CardNo = null;
                    this._bntx.CornerRadius = 8;
                    this._bntx.EnterColor = System.Drawing.Color.Green;
                    this._bntx.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntx.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntx.Grp = 0;
                    this._bntx.HotKey = "";
                    this._bntx.IsPay = "0";
                    this._bntx.Location = new System.Drawing.Point(29, 168);
                    this._bntx.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntx.Name = "bntx";
                    this._bntx.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntx.Size = new System.Drawing.Size(84, 92);
                    this._bntx.TabIndex = 0;
                    this._bntx.TabStop = false;
                    this._bntx.Tag = "x";
                    this._bntx.Text = "x";
                    this._bntx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntx.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntx)).EndInit();
                }
                return _bntx;
            }
        }
        private Bntex _bntc = null;
        /// <summary>
        /// Letter key "C", code 67. It sits at row 3, column 2 of the 15-column grid and row 4,
        /// column 2 of the 12-column grid.
        /// </summary>
        private Bntex bntc
        {
            get
            {
                if (_bntc == null)
                {
                    _bntc = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntc)).BeginInit();
                    this._bntc.BorderColor = System.Drawing.Color.Transparent;
                    this._bntc.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bntc.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntc.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntc.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntc.ButtonText = "C";
                    this._bntc.CardNo = null;
                    this._bntc.CornerRadius = 8;
                    this._bntc.EnterColor = System.Drawing.Color.Green;
                    this._bntc.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntc.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntc.Grp = 0;
                    this._bntc.HotKey = "";
                    this._bntc.IsPay = "0";
                    this._bntc.Location = new System.Drawing.Point(29, 168);
                    this._bntc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntc.Name = "bntc";
                    this._bntc.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntc.Size = new System.Drawing.Size(84, 92);
                    this._bntc.TabIndex = 0;
                    this._bntc.TabStop = false;
                    this._bntc.Tag = "c";
                    this._bntc.Text = "c";
                    this._bntc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntc.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntc)).EndInit();
                }
                return _bntc;
            }
        }
        private Bntex _bntv = null;
        /// <summary>
        /// Letter key "V", code 86. It sits at row 3, column 3 of the 15-column grid and row 4,
        /// column 3 of the 12-column grid.
        /// </summary>
        private Bntex bntv
        {
            get
            {
                if (_bntv == null)
                {
                    _bntv = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntv)).BeginInit();
                    this._bntv.BorderColor = System.Drawing.Color.Transparent;
                    this._bntv.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bntv.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntv.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntv.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntv.ButtonText = "V";
                    this._bntv.CardNo = null;
                    this._bntv.CornerRadius = 8;
                    this._bntv.EnterColor = System.Drawing.Color.Green;
                    this._bntv.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntv.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntv.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntv.Grp = 0;
                    this._bntv.HotKey = "";
                    this._bntv.IsPay = "0";
                    this._bntv.Location = new System.Drawing.Point(29, 168);
                    this._bntv.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntv.Name = "bntv";
                    this._bntv.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntv.Size = new System.Drawing.Size(84, 92);
                    this._bntv.TabIndex = 0;
                    this._bntv.TabStop = false;
                    this._bntv.Tag = "v";
                    this._bntv.Text = "v";
                    this._bntv.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntv.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntv)).EndInit();
                }
                return _bntv;
            }
        }
        private Bntex _bntb = null;
        /// <summary>
        /// Letter key "B", code 66. It sits at row 3, column 4 of the 15-column grid and row 4,
        /// column 4 of the 12-column grid.
        /// </summary>
        private Bntex bntb
        {
            get
            {
                if (_bntb == null)
                {
                    _bntb = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntb)).BeginInit();
                    this._bntb.BorderColor = System.Drawing.Color.Transparent;
                    this._bntb.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bntb.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntb.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntb.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntb.ButtonText = "B";
                    this._bntb.CardNo = null;
                    this._bntb.CornerRadius = 8;
                    this._bntb.EnterColor = System.Drawing.Color.Green;
                    this._bntb.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntb.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntb.Grp = 0;
                    this._bntb.HotKey = "";
                    this._bntb.IsPay = "0";
                    this._bntb.Location = new System.Drawing.Point(29, 168);
                    this._bntb.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntb.Name = "bntb";
                    this._bntb.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntb.Size = new System.Drawing.Size(84, 92);
                    this._bntb.TabIndex = 0;
                    this._bntb.TabStop = false;
                    this._bntb.Tag = "b";
                    this._bntb.Text = "b";
                    this._bntb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntb.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntb)).EndInit();
                }
                return _bntb;
            }
        }
        private Bntex _bntn = null;
        /// <summary>
        /// Letter key "N", code 78. It sits at row 3, column 5 of the 15-column grid and row 4,
        /// column 5 of the 12-column grid.
        /// </summary>
        private Bntex bntn
        {
            get
            {
                if (_bntn == null)
                {
                    _bntn = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntn)).BeginInit();
                    this._bntn.BorderColor = System.Drawing.Color.Transparent;
                    this._bntn.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bntn.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntn.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntn.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntn.ButtonText = "N";
                    this._bntn.CardNo = null;
                    this._bntn.CornerRadius = 8;
                    this._bntn.EnterColor = System.Drawing.Color.Green;
                    this._bntn.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntn.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntn.Grp = 0;
                    this._bntn.HotKey = "";
                    this._bntn.IsPay = "0";
                    this._bntn.Location = new System.Drawing.Point(29, 168);
                    this._bntn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntn.Name = "bntn";
                    this._bntn.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntn.Size = new System.Drawing.Size(84, 92);
                    this._bntn.TabIndex = 0;
                    this._bntn.TabStop = false;
                    this._bntn.Tag = "n";
                    this._bntn.Text = "n";
                    this._bntn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntn.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntn)).EndInit();
                }
                return _bntn;
            }
        }
        private Bntex _bntm = null;
        /// <summary>
        /// Letter key "M", code 77, the last letter of the bottom row. Its cells are row 3, column
        /// 6 with 15 columns and row 4, column 6 with 12 columns, just before Clear.
        /// </summary>
        private Bntex bntm
        {
            get
            {
                if (_bntm == null)
                {
                    _bntm = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntm)).BeginInit();
                    this._bntm.BorderColor = System.Drawing.Color.Transparent;
                    this._bntm.BorderType = System.Windows.Forms.DockStyle.Fill;
                    this._bntm.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntm.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
                    this._bntm.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
                    this._bntm.ButtonText = "M";
                    this._bntm.CardNo = null;
                    this._bntm.CornerRadius = 8;
                    this._bntm.EnterColor = System.Drawing.Color.Green;
                    this._bntm.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntm.ForeFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntm.Grp = 0;
                    this._bntm.HotKey = "";
                    this._bntm.IsPay = "0";
                    this._bntm.Location = new System.Drawing.Point(29, 168);
                    this._bntm.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntm.Name = "bntm";
                    this._bntm.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntm.Size = new System.Drawing.Size(84, 92);
                    this._bntm.TabIndex = 0;
                    this._bntm.TabStop = false;
                    this._bntm.Tag = "m";
                    this._bntm.Text = "m";
                    this._bntm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntm.Click += new System.EventHandler(this.KeyboardPress);
                    ((System.ComponentModel.ISupportInitialize)(_bntm)).EndInit();
                }
                return _bntm;
            }
        }
        private Bntex _bntclear = null;
        /// <summary>
        /// Clear key wired to bntclear_Click instead of KeyboardPress, so it empties the text
        /// directly rather than by synthesizing keys. In both grids it spans two columns starting
        /// at column 7 of the bottom row.
        /// </summary>
        private Bntex bntClear
        {
            get
            {
                if (_bntclear == null)
                {
                    _bntclear = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntclear)).BeginInit();
                    this._bntclear.BorderColor = System.Drawing.Color.Transparent;
                    this._bntclear.BorderType = System.Windows.Forms.DockStyle.None;
                    this._bntclear.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntclear.ButtonGotColor = System.Drawing.Color.LightSkyBlue;
                    this._bntclear.ButtonLostColor = System.Drawing.Color.RoyalBlue;
                    this._bntclear.ButtonText = "清除";
                    this._bntclear.CardNo = null;
                    this._bntclear.CornerRadius = 8;
                    this._bntclear.EnterColor = System.Drawing.Color.Green;
                    this._bntclear.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntclear.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntclear.ForeFont = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntclear.Grp = 0;
                    this._bntclear.HotKey = "";
                    this._bntclear.IsPay = "0";
                    this._bntclear.Location = new System.Drawing.Point(29, 168);
                    this._bntclear.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntclear.Name = "bntclear";
                    this._bntclear.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntclear.Size = new System.Drawing.Size(84, 92);
                    this._bntclear.TabIndex = 0;
                    this._bntclear.TabStop = false;
                    this._bntclear.Tag = "clear";
                    this._bntclear.Text = "Clear";
                    this._bntclear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntclear.Click += new System.EventHandler(this.bntclear_Click);
                    ((System.ComponentModel.ISupportInitialize)(_bntclear)).EndInit();
                }
                return _bntclear;
            }
        }

        /// <summary>
        /// Setting the text to empty raises TextChanged, so the host receives Txt_Changed with an
        /// empty string unless the box was already empty. Focus is not moved.
        /// </summary>
        private void bntclear_Click(object sender, EventArgs e)
        {
            txtBox.Text = "";
        }

        private Bntex _bntchange = null;
        /// <summary>
        /// Change key whose click only raises ChangeMode and sends no keystroke; what changes in
        /// response is up to the host's handler. In both grids it spans columns 9–11 of the bottom
        /// row.
        /// </summary>
        private Bntex bntChange
        {
            get
            {
                if (_bntchange == null)
                {
                    _bntchange = new Bntex();
                    ((System.ComponentModel.ISupportInitialize)(_bntchange)).BeginInit();
                    this._bntchange.BorderColor = System.Drawing.Color.Transparent;
                    this._bntchange.BorderType = System.Windows.Forms.DockStyle.None;
                    this._bntchange.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
                    this._bntchange.ButtonGotColor = System.Drawing.Color.PaleVioletRed;
                    this._bntchange.ButtonLostColor = System.Drawing.Color.Crimson;
                    this._bntchange.ButtonText = "切换";
                    this._bntchange.CardNo = null;
                    this._bntchange.CornerRadius = 8;
                    this._bntchange.EnterColor = System.Drawing.Color.Green;
                    this._bntchange.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntchange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                    this._bntchange.ForeFont = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this._bntchange.Grp = 0;
                    this._bntchange.HotKey = "";
                    this._bntchange.IsPay = "0";
                    this._bntchange.Location = new System.Drawing.Point(29, 168);
                    this._bntchange.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                    this._bntchange.Name = "bntChange";
                    this._bntchange.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
                    this._bntchange.Size = new System.Drawing.Size(84, 92);
                    this._bntchange.TabIndex = 0;
                    this._bntchange.TabStop = false;
                    this._bntchange.Tag = "Change";
                    this._bntchange.Text = "Change";
                    this._bntchange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    this._bntchange.Click += new System.EventHandler(this.bntchange_Click);
                    ((System.ComponentModel.ISupportInitialize)(_bntchange)).EndInit();
                }
                return _bntchange;
            }
        }

        /// <summary>
        /// The ?. call skips the event when no handler is attached.
        /// </summary>
        private void bntchange_Click(object sender, EventArgs e)
        {
            ChangeMode?.Invoke();
        }
        #endregion
        /// <summary>
        /// Turns a key click into a real keystroke in the text box. It reads the clicked key's
        /// ButtonText, focuses the text box so the synthesized input lands there, then maps the
        /// text to keys along one of two paths chosen by IsWin10. Named keys are matched first and
        /// remaining single characters are mapped by character; any other text that matches no
        /// branch produces no input.
        /// </summary>
        private void KeyboardPress(object sender, EventArgs e)
        {
            // Every control wired to this handler in this file is a Bntex, so the as-cast yields a
            // Bntex here.
            string tag = (sender as Bntex).ButtonText;
            // Focus has to come before the send: both InputSimulator and SendKeys deliver to
            // whatever has keyboard focus, and without this step the keystroke would go to
            // whichever control held focus before the click.
            txtBox.Focus();

            if (this.IsWin10)
            {
                // Matches a ButtonText of "Enter". The Enter key built in this file has ButtonText
                // "回车" and is handled two branches further down.
                if (tag == "Enter")
                {
                    this.sim.Keyboard.KeyPress(VirtualKeyCode.RETURN);
                }
                else if (tag == "退格")
                {
                    this.sim.Keyboard.KeyPress(VirtualKeyCode.BACK);
                }
                else if (tag == "回车")
                {
                    // The branch taken by the on-screen Enter key on the IsWin10 path, since its
                    // ButtonText is "回车".
                    this.sim.Keyboard.KeyPress(VirtualKeyCode.RETURN);
                }
                else if (tag == " ")
                {
                    this.sim.Keyboard.KeyPress(VirtualKeyCode.SPACE);
                }
                else if ((tag == "_")
                      || (tag == "——")
                      || (tag == "`")
                      || (tag == "~")
                      || (tag == "[")
                      || (tag == "]")
                      || (tag == "{")
                      || (tag == "}")
                      || (tag == "|")
                      || (tag == "?")
                      || (tag == ",")
                      || (tag == "<")
                      || (tag == ">")
                      || (tag == ";")
                      || (tag == ":")
                      || (tag == "00")
                      || (tag == "`")
                      || (tag == "'")
                    )
                {
                    //特殊符号   
                    this.sim.Keyboard.TextEntry(tag);
                }
                else if (tag.Length == 1)
                {
                    // Reached by single characters not in the symbol list above, such as letters,
                    // digits and ".". The symbol list, which includes "00", is typed with
                    // TextEntry as Unicode text instead of virtual keys. Here the
                    // InputHelper.IsCapsLook result is handed to Utils.ToVirtualKeyCode, which
                    // returns the key sequence to send.
                    bool IsCapsLook = InputHelper.IsCapsLook();

                    // The ?. count test treats a null list and an empty list alike as nothing to
                    // send.
                    List<VirtualKeyCode> Codes = Utils.ToVirtualKeyCode(tag, IsCapsLook);
                    if (Codes?.Count > 0)
                    {
                        if (Codes.Count == 1)
                        {
                            // One code: a plain press and release of that key.
                            this.sim.Keyboard.KeyPress(Codes[0]);
                        }
                        else if (Codes.Count == 2)
                        {
                            // Two codes: the first is held down as the modifier while the second
                            // is pressed and released. A list of three or more codes matches
                            // neither branch, and nothing is sent.
                            this.sim.Keyboard.ModifiedKeyStroke(Codes[0],Codes[1]);
                        }
                    }
                }
            }
            else
            {
                //Win7
                if (tag == "Enter")
                {
                    // SendKeys.Send queues the keys and returns without waiting for them to be
                    // processed. Delivery happens through the UI thread's message loop, which is
                    // the thread that raised this click.
                    SendKeys.Send("{Enter}");
                }
                else if (tag == "退格")
                {
                    SendKeys.Send("{BACKSPACE}");
                }
                else if (tag == "回车")
                {
                    // The branch taken by the on-screen Enter key on the SendKeys path, since its
                    // ButtonText is "回车".
                    SendKeys.Send("{Enter}");
                }
                else if (tag == " ")
                {
                    SendKeys.Send(" ");
                }
                else if (tag == "00")
                {
                    // Sent as two characters in one call so that both zeros land in the box. The
                    // single-character rules below would not accept a two-character string.
                    SendKeys.Send("00");
                }
                else if (tag.Length == 1)
                {
                    // keyInt is the UTF-16 code of the only character, and the ranges below
                    // classify it: 65–90 is A–Z, 97–122 is a–z, 48–57 is 0–9, and the rest of
                    // 33–96 is punctuation. For example, "W" (87) becomes "w" under a Chinese
                    // input method and stays "W" otherwise, "5" (53) is sent as-is, and "." (46)
                    // is sent wrapped as "{.}".
                    int keyInt = tag.First();

                    // Under a Chinese input method upper-case letters are sent in lower case.
                    // Lower-case letters match here in any mode, and ToLower leaves them
                    // unchanged.
                    if ((InputMethodChecker.IsChineseInputMethod() && (keyInt >= 65 && keyInt <= 90))
                        || (keyInt >= 97 && keyInt <= 122)
                        )
                    {
                        SendKeys.Send(tag.ToLower());
                    }
                    else if (((keyInt >= 65 && keyInt <= 90)
                        || (keyInt >= 97 && keyInt <= 122)
                        || (keyInt >= 48 && keyInt <= 57) //数字
                        ))
                    {
                        // Reached by upper-case letters while no Chinese input method is active,
                        // and by digits.
                        SendKeys.Send(tag);
                    }
                    else if ((keyInt >= 33 && keyInt <= 96))//特殊键
                    {
                        // Braces make SendKeys treat the character literally, which matters for
                        // its special characters such as +, ^, %, ~ and parentheses. A character
                        // outside every range here, such as { or ~ (codes 123 and 126), sends
                        // nothing.
                        SendKeys.Send("{" + tag + "}");
                    }
                }
            }
        }


        /// <summary>
        /// Rebuilds the key grid for the screen the control is currently on. It picks the grid
        /// shape from that screen's bounds, creates a new TableLayoutPanelEx with equal percent
        /// rows and columns, places the same lazily built controls into it, and swaps it in for the
        /// previous table. Load calls it once, and the grid shape changes only when it is called
        /// again.
        /// </summary>
        public void RefreshLayout()
        {
            // Exceptions thrown anywhere below are caught and discarded without logging.
            try
            {
                // This is a static switch: it turns off the cross-thread check for every control
                // in the process, not just this one, and it stays off after the method returns.
                Control.CheckForIllegalCrossThreadCalls = false;
                // Uses the bounds of the screen containing this control, not the control's own
                // size, so even a small keyboard on a wide monitor gets the 15-column grid.
                ScreenWidth = Screen.FromControl(this).Bounds.Width;
                ScreenHeight = Screen.FromControl(this).Bounds.Height;

                // Worked cases: 1920×1080 passes this first test and gives 4×15. 1366×768 fails
                // it, but its height is below 960 and its width is at least 1360, so it also gives
                // 4×15. 1024×768 and 1280×1024 both end as 5×12, the latter because its height is
                // at least 960.
                if (ScreenWidth >= 1440)
                {
                    RowCount = 4;
                    ColumnCount = 15;
                }
                else if (ScreenHeight < 960)
                {
                    if (ScreenWidth >= 1360)
                    {
                        RowCount = 4;
                        ColumnCount = 15;
                    }
                    else
                    {
                        RowCount = 5;
                        ColumnCount = 12;
                    }
                }
                else
                {
                    RowCount = 5;
                    ColumnCount = 12;
                }

                // The old table stays on screen until the new one has been added, so the control
                // is never left without a grid while the new one is filled.
                TableLayoutPanelEx oldTable = table;
                table = new TableLayoutPanelEx();
                // Suspending layout during the many Controls.Add calls below means the grid is
                // arranged once, after ResumeLayout, rather than after each addition.
                table.SuspendLayout();
                table.Dock = DockStyle.Fill;
                table.BackColor = this.BackColor;
                table.Margin = new Padding(0);
                // (5 - 1) / 2 = 2 with integer division, so the grid has a 2-pixel padding on each
                // side.
                table.Padding = new Padding((itemGap - 1) / 2);
                table.RowCount = RowCount;
                table.ColumnCount = ColumnCount;
                // The new panel has not been sized yet, so these values come from its default
                // size. Because every row gets the same value and every column the same value, the
                // percent styles still split the space evenly; with 5 rows, for example, each row
                // gets one fifth of the height.
                float hei = Convert.ToSingle(table.Height) / Convert.ToSingle(RowCount);
                float wid = Convert.ToSingle(table.Width) / Convert.ToSingle(ColumnCount);
                for (int i = 0; i < ColumnCount; i++)
                {
                    table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, wid));
                }

                for (int i = 0; i < RowCount; i++)
                    table.RowStyles.Add(new RowStyle(SizeType.Percent, hei));

                // Only 15 and 12 columns are ever chosen above, and this test picks the matching
                // placement. With 15 columns the number pad sits in columns 12–14 beside the
                // letters; with 12 columns the digits get their own row 1 and the letter rows move
                // down one. Cells are given as zero-based row, then column.
                if (ColumnCount == 15)
                {
                    AddItemCtrl(table, txtCaption, 0, 0);
                    // The text box spans four columns (1–4) here; the 12-column layout gives it
                    // only two.
                    AddItemCtrl(table, txtBox, 0, 1, 4);
                    AddItemCtrl(table, chkRealTimeQuery, 0, 5);
                    // The relearn button uses columns 10–11 of row 0 in both layouts, which leaves
                    // columns 6–9 of row 0 empty here and columns 5–9 empty in the 12-column grid.
                    AddItemCtrl(table, btnReAI, 0, 10, 2);
                    AddItemCtrl(table, bnt7, 0, 12);
                    AddItemCtrl(table, bnt8, 0, 13);
                    AddItemCtrl(table, bnt9, 0, 14);
                    AddItemCtrl(table, bnt4, 1, 12);
                    AddItemCtrl(table, bnt5, 1, 13);
                    AddItemCtrl(table, bnt6, 1, 14);
                    AddItemCtrl(table, bnt1, 2, 12);
                    AddItemCtrl(table, bnt2, 2, 13);
                    AddItemCtrl(table, bnt3, 2, 14);
                    AddItemCtrl(table, bnt0, 3, 12);
                    AddItemCtrl(table, bnt00, 3, 13);
                    AddItemCtrl(table, bntDot, 3, 14);
                    #region 大字母键盘
                    AddItemCtrl(table, bntq, 1, 0);
                    AddItemCtrl(table, bntw, 1, 1);
                    AddItemCtrl(table, bnte, 1, 2);
                    AddItemCtrl(table, bntr, 1, 3);
                    AddItemCtrl(table, bntt, 1, 4);
                    AddItemCtrl(table, bnty, 1, 5);
                    AddItemCtrl(table, bntu, 1, 6);
                    AddItemCtrl(table, bnti, 1, 7);
                    AddItemCtrl(table, bnto, 1, 8);
                    AddItemCtrl(table, bntp, 1, 9);
                    AddItemCtrl(table, bntBackspace, 1, 10, 2);
                    AddItemCtrl(table, bnta, 2, 0);
                    AddItemCtrl(table, bnts, 2, 1);
                    AddItemCtrl(table, bntd, 2, 2);
                    AddItemCtrl(table, bntf, 2, 3);
                    AddItemCtrl(table, bntg, 2, 4);
                    AddItemCtrl(table, bnth, 2, 5);
                    AddItemCtrl(table, bntj, 2, 6);
                    AddItemCtrl(table, bntk, 2, 7);
                    AddItemCtrl(table, bntl, 2, 8);
                    // Enter spans columns 9–11, so row 2 fills all twelve letter-side columns:
                    // nine letters in columns 0–8 plus this three-wide key.
                    AddItemCtrl(table, bntEnter, 2, 9, 3);
                    AddItemCtrl(table, bntz, 3, 0);
                    AddItemCtrl(table, bntx, 3, 1);
                    AddItemCtrl(table, bntc, 3, 2);
                    AddItemCtrl(table, bntv, 3, 3);
                    AddItemCtrl(table, bntb, 3, 4);
                    AddItemCtrl(table, bntn, 3, 5);
                    AddItemCtrl(table, bntm, 3, 6);
                    // Clear takes columns 7–8 and Change takes 9–11, completing row 3 after the
                    // seven letters Z–M in columns 0–6.
                    AddItemCtrl(table, bntClear, 3, 7, 2);
                    AddItemCtrl(table, bntChange, 3, 9, 3);
                    #endregion
                }
                else
                {
                    AddItemCtrl(table, txtCaption, 0, 0);
                    // With three fewer columns overall, the text box shrinks to columns 1–2 and
                    // the checkbox takes columns 3–4.
                    AddItemCtrl(table, txtBox, 0, 1, 2);
                    AddItemCtrl(table, chkRealTimeQuery, 0, 3, 2);
                    AddItemCtrl(table, btnReAI, 0, 10, 2);
                    // The twelve keys of row 1 fill it exactly: digits 0–9 in columns 0–9, then 00
                    // in column 10 and the decimal point in column 11.
                    AddItemCtrl(table, bnt0, 1, 0);
                    AddItemCtrl(table, bnt1, 1, 1);
                    AddItemCtrl(table, bnt2, 1, 2);
                    AddItemCtrl(table, bnt3, 1, 3);
                    AddItemCtrl(table, bnt4, 1, 4);
                    AddItemCtrl(table, bnt5, 1, 5);
                    AddItemCtrl(table, bnt6, 1, 6);
                    AddItemCtrl(table, bnt7, 1, 7);
                    AddItemCtrl(table, bnt8, 1, 8);
                    AddItemCtrl(table, bnt9, 1, 9);
                    AddItemCtrl(table, bnt00, 1, 10);
                    AddItemCtrl(table, bntDot, 1, 11);
                    #region 大字母键盘
                    AddItemCtrl(table, bntq, 2, 0);
                    AddItemCtrl(table, bntw, 2, 1);
                    AddItemCtrl(table, bnte, 2, 2);
                    AddItemCtrl(table, bntr, 2, 3);
                    AddItemCtrl(table, bntt, 2, 4);
                    AddItemCtrl(table, bnty, 2, 5);
                    AddItemCtrl(table, bntu, 2, 6);
                    AddItemCtrl(table, bnti, 2, 7);
                    AddItemCtrl(table, bnto, 2, 8);
                    AddItemCtrl(table, bntp, 2, 9);
                    AddItemCtrl(table, bntBackspace, 2, 10, 2);
                    AddItemCtrl(table, bnta, 3, 0);
                    AddItemCtrl(table, bnts, 3, 1);
                    AddItemCtrl(table, bntd, 3, 2);
                    AddItemCtrl(table, bntf, 3, 3);
                    AddItemCtrl(table, bntg, 3, 4);
                    AddItemCtrl(table, bnth, 3, 5);
                    AddItemCtrl(table, bntj, 3, 6);
                    AddItemCtrl(table, bntk, 3, 7);
                    AddItemCtrl(table, bntl, 3, 8);
                    // Enter spans only two columns here (9–10), so column 11 of row 3 stays empty.
                    AddItemCtrl(table, bntEnter, 3, 9, 2);
                    AddItemCtrl(table, bntz, 4, 0);
                    AddItemCtrl(table, bntx, 4, 1);
                    AddItemCtrl(table, bntc, 4, 2);
                    AddItemCtrl(table, bntv, 4, 3);
                    AddItemCtrl(table, bntb, 4, 4);
                    AddItemCtrl(table, bntn, 4, 5);
                    AddItemCtrl(table, bntm, 4, 6);
                    AddItemCtrl(table, bntClear, 4, 7, 2);
                    AddItemCtrl(table, bntChange, 4, 9, 3);
                    #endregion
                }

                this.Controls.Add(table);
                table.ResumeLayout(false);
                // Every key has moved to the new table by now, so the earlier table is empty.
                if (oldTable != null)
                {
                    this.Controls.Remove(oldTable);
                    // Disposing the old panel releases only the panel itself; the keys, text box
                    // and checkbox now belong to the new table and keep their wired handlers.
                    oldTable.Dispose();
                }
            }
            catch (Exception)
            { }
        }


        /// <summary>
        /// Places a control in a cell and stretches it across spanColumn columns. When called off
        /// the UI thread it re-runs itself through Invoke, which blocks until the UI thread has
        /// done the work. Controls.Add on a table layout takes the column before the row, so iCols
        /// and iRows are passed in the reverse of this method's own parameter order.
        /// </summary>
        private void AddItemCtrl(TableLayoutPanelEx table, Bntex btn, int iRows, int iCols, int spanColumn)
        {
            if (table.InvokeRequired)
            {
                table.Invoke(new System.Threading.ThreadStart(delegate ()
                {
                    AddItemCtrl(table, btn, iRows, iCols, spanColumn);
                }));
            }
            else
            {
                // Docking to fill makes the cell, rather than the Location and Size set in the
                // getter, decide the control's bounds.
                btn.Dock = DockStyle.Fill;
                table.Controls.Add(btn, iCols, iRows);
                // The span counts the start column, so a start column of 9 with a span of 3 covers
                // columns 9, 10 and 11.
                table.SetColumnSpan(btn, spanColumn);
            }

        }

        /// <summary>
        /// Single-cell variant used for most keys; the control keeps the default span of one
        /// column.
        /// </summary>
        private void AddItemCtrl(TableLayoutPanelEx table, Bntex btn, int iRows, int iCols)
        {
            if (table.InvokeRequired)
            {
                table.Invoke(new System.Threading.ThreadStart(delegate ()
                {
                    AddItemCtrl(table, btn, iRows, iCols);
                }));
            }
            else
            {
                btn.Dock = DockStyle.Fill;
                table.Controls.Add(btn, iCols, iRows);
            }

        }

        /// <summary>
        /// Checkbox variant. Dock is set first and then replaced by the Anchor assignment below,
        /// since a WinForms control keeps only one of Dock and Anchor. Anchored left and right
        /// inside a cell, the box stretches across the cell's width and is centered vertically.
        /// </summary>
        private void AddItemCtrl(TableLayoutPanelEx table, CheckBox chk, int iRows, int iCols)
        {
            if (table.InvokeRequired)
            {
                table.Invoke(new System.Threading.ThreadStart(delegate ()
                {
                    AddItemCtrl(table, chk, iRows, iCols);
                }));
            }
            else
            {
                chk.Dock = DockStyle.Fill;
                table.Controls.Add(chk, iCols, iRows);
                chk.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            }

        }

        /// <summary>
        /// Spanning checkbox variant used by the 12-column layout, where the box covers columns 3–4
        /// of row 0. As in the single-cell variant, the left-right Anchor replaces the Dock
        /// setting.
        /// </summary>
        private void AddItemCtrl(TableLayoutPanelEx table, CheckBox chk, int iRows, int iCols, int spanColumn)
        {
            if (table.InvokeRequired)
            {
                table.Invoke(new System.Threading.ThreadStart(delegate ()
                {
                    AddItemCtrl(table, chk, iRows, iCols, spanColumn);
                }));
            }
            else
            {
                chk.Dock = DockStyle.Fill;
                table.Controls.Add(chk, iCols, iRows);
                table.SetColumnSpan(chk, spanColumn);
                chk.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            }

        }

        private void AddItemCtrl(TableLayoutPanelEx table, TextBox txt, int iRows, int iCols)
        {
            if (table.InvokeRequired)
            {
                table.Invoke(new System.Threading.ThreadStart(delegate ()
                {
                    AddItemCtrl(table, txt, iRows, iCols);
                }));
            }
            else
            {
                txt.Dock = DockStyle.Fill;
                table.Controls.Add(txt, iCols, iRows);
                txt.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            }

        }

        /// <summary>
        /// Text-box variant used by both layouts with a span of four or two columns. The Anchor
        /// assignment replaces the Dock set just before it, so the box stretches across its spanned
        /// columns and is centered vertically in row 0.
        /// </summary>
        private void AddItemCtrl(TableLayoutPanelEx table, TextBox txt, int iRows, int iCols, int spanColumn)
        {
            if (table.InvokeRequired)
            {
                table.Invoke(new System.Threading.ThreadStart(delegate ()
                {
                    AddItemCtrl(table, txt, iRows, iCols, spanColumn);
                }));
            }
            else
            {
                txt.Dock = DockStyle.Fill;
                table.Controls.Add(txt, iCols, iRows);
                table.SetColumnSpan(txt, spanColumn);
                txt.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            }

        }

        /// <summary>
        /// Label variant used for the caption. Filling the cell with centered text alignment places
        /// the caption text in the middle of its cell.
        /// </summary>
        private void AddItemCtrl(TableLayoutPanelEx table, Label lbl, int iRows, int iCols)
        {
            if (table.InvokeRequired)
            {
                table.Invoke(new System.Threading.ThreadStart(delegate ()
                {
                    AddItemCtrl(table, lbl, iRows, iCols);
                }));
            }
            else
            {
                lbl.Dock = DockStyle.Fill;
                lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                table.Controls.Add(lbl, iCols, iRows);
                txtBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            }

        }



        private void AddItemCtrl(TableLayoutPanelEx table, Label lbl, int iRows, int iCols, int spanColumn)
        {
            if (table.InvokeRequired)
            {
                table.Invoke(new System.Threading.ThreadStart(delegate ()
                {
                    AddItemCtrl(table, lbl, iRows, iCols, spanColumn);
                }));
            }
            else
            {
                lbl.Dock = DockStyle.Fill;
                lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                table.Controls.Add(lbl, iCols, iRows);
                table.SetColumnSpan(lbl, spanColumn);
                txtBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            }

        }

        /// <summary>
        /// Resizing needs no code here: the docked table's percent rows and columns rescale the
        /// keys without a rebuild, and the grid shape changes only when RefreshLayout runs.
        /// </summary>
        private void AIKeyBoard_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds the first grid when the control loads; until then no key has been created or
        /// placed on screen.
        /// </summary>
        private void AIKeyBoard_Load(object sender, EventArgs e)
        {
            RefreshLayout();
        }

        /// <summary>
        /// components stays null in this control, so disposal goes on to base.Dispose, which also
        /// disposes the child controls, including the current table and the keys inside it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the designer defaults (background colour, font and a 1257×466 size) and hooks Load
        /// to AIKeyBoard_Load and Resize to AIKeyBoard_Resize. It creates no child controls, since
        /// those come from the lazy getters when RefreshLayout first runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "AIKeyBoard";
            this.Size = new System.Drawing.Size(1257, 466);
            this.Load += new System.EventHandler(this.AIKeyBoard_Load);
            this.Resize += new System.EventHandler(this.AIKeyBoard_Resize);
            this.ResumeLayout(false);
        }
    }
}
