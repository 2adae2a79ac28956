/*
 * Turns pen strokes into candidate characters on a full-screen, semi-transparent form. Ink drawn
 * on the picture box is collected and recognized in the background, and the recognizer's
 * alternates become the texts of the candidate buttons. Clicking a candidate, Del or Esc clears
 * the ink and raises Keyboard with the clicked button. Other buttons clear the pad, pick and save
 * the ink colour, or close the form. Load must run before any stroke or click: it creates the
 * collector, replaces the recognizer context and binds the button handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MILELOR.Utility;
using Microsoft.Ink;
using System.Drawing;
using MILELOR.Food.Model;

namespace MILELOR.Food.ControlEx
{
    public class HandWrite : Form
    {
        #region 定义变量
        /// <summary>
        /// Only a placeholder: ink_ disposes this context during Load and replaces it with one from
        /// the default recognizer.
        /// </summary>
        RecognizerContext rct = new RecognizerContext();
        private InkCollector ic;

        /// <summary>
        /// Alternates of the latest recognition, joined with single spaces; empty when recognition
        /// failed.
        /// </summary>
        string FullCacText;

        /// <summary>
        /// ButtonText of the last clicked button, used to choose the action in MiniKeyboardPress.
        /// </summary>
        private string sText; //保存需要输入的字符
        int X = 0, Y = 0;
        private PosConfig posConfig = null;

        private TextBox txttemp;
        private ColorDialog colDialog;
        private PanelEx pnlBottom;
        private PanelEx pnlBtmCenter;
        private ButtonEx bnt_del;
        private ButtonEx bnt_Esc;
        private ButtonEx btn_tcap;
        private ButtonEx btn_Remove;
        private ButtonEx TxtCol;
        private ButtonEx btn_10;
        private ButtonEx btn_21;
        private ButtonEx btn_9;
        private ButtonEx btn_20;
        private ButtonEx btn_8;
        private ButtonEx btn_19;
        private ButtonEx btn_7;
        private ButtonEx btn_18;
        private ButtonEx btn_6;
        private ButtonEx btn_17;
        private ButtonEx btn_5;
        private ButtonEx btn_16;
        private ButtonEx btn_4;
        private ButtonEx btn_15;
        private ButtonEx btn_3;
        private ButtonEx btn_14;
        private ButtonEx btn_2;
        private ButtonEx btn_13;
        private ButtonEx btn_1;
        private ButtonEx btn_12;
        private ButtonEx btn_0;
        private ButtonEx buttonExbtn_11;
        private PanelEx pnlFill;
        private PictureBoxEx ptbTxt;
        private IContainer components = null;

        #endregion

        #region 构造函数
        public HandWrite()
        {
            InitializeComponent();
            sText = string.Empty;
        }

        #endregion

        private void HandWrite_Load(object sender, EventArgs e)
        {
            
            // Supplies the saved ink colour; every later use checks posConfig and setupOpSet for
            // null.
            posConfig = Xml.LoadCoinfig<PosConfig>("Config.xml");
            //加载控件
          
            ic = new InkCollector(ptbTxt.Handle);

            if (posConfig != null && posConfig.setupOpSet!=null && !string.IsNullOrWhiteSpace(posConfig.setupOpSet.HandWriteCol))
            {
                // HandWriteCol is an HTML colour string, for example "#1e90ff", as written back by
                // MiniKeyboardPress.
                ic.DefaultDrawingAttributes.Color = ColorTranslator.FromHtml(posConfig.setupOpSet.HandWriteCol);
            }

            ic.Stroke += new InkCollectorStrokeEventHandler(ic_Stroke);  //笔划事件
            ic.Enabled = true;
            // Must come before the next two statements, so the alternates handler and the stroke
            // collection are attached to the new context and not to the disposed one.
            ink_();

            rct.RecognitionWithAlternates += new RecognizerContextRecognitionWithAlternatesEventHandler(rct_RecognitionWithAlternates);
            // Points the context at the collector's strokes; ic_Stroke then adds each finished
            // stroke to this set.
            rct.Strokes = ic.Ink.Strokes;

            //加载界面事件
            ShowEx();  
        }

        #region 笔划事件
        private void ic_Stroke(object sender, InkCollectorStrokeEventArgs e)
        {

            // Each new stroke restarts recognition over all strokes drawn so far, so a running
            // pass is stopped first.
            rct.StopBackgroundRecognition();//先中断之前的识别，如果有的话

            
            rct.Strokes.Add(e.Stroke); //添加笔划
           

            // The 0 is custom data for the call. Results arrive through
            // rct_RecognitionWithAlternates, possibly on another thread.
            rct.BackgroundRecognizeWithAlternates(0);
        }
        #endregion

        #region 识别器
        private void ink_()
        {
            Recognizers recs_ = new Recognizers();
            Recognizer rec_ = recs_.GetDefaultRecognizer();

            RecognizerContext oldRct = rct;
            rct = rec_.CreateRecognizerContext();
            if (oldRct != null)
                oldRct.Dispose();
        }
        #endregion

        #region 识别 回调函数
        private void rct_RecognitionWithAlternates(object sender, RecognizerContextRecognitionWithAlternatesEventArgs e)
        {
            string resultString = "";
            if ((e.RecognitionStatus == Microsoft.Ink.RecognitionStatus.NoError))
            {
                // Takes the alternates for the top result's selection. For alternates 中, 申 and 串
                // the loop builds "中 申 串 ", and the Trim after the loop removes the trailing
                // space.
                RecognitionAlternates altSelection = e.Result.GetAlternatesFromSelection();
                foreach (RecognitionAlternate alt in altSelection)
                {
                    resultString += alt.ToString() + " ";
                }
            }
            // On any status other than NoError the text is empty. ResultStr then blanks only
            // btn_0, and the other buttons keep their old text.
            FullCacText = resultString.Trim();
            // Button texts may only be changed on the UI thread, so a call from the recognizer
            // thread is marshalled with BeginInvoke.
            if (InvokeRequired)
                BeginInvoke(new Action<string>(ResultStr), FullCacText);
            else
                ResultStr(FullCacText);
        }
        #endregion

        #region 截取字符串
        private void ResultStr(string resultStrs)
        {

            string[] resultStr = resultStrs.Split(' ');
            string controlName = "btn_";
            string controlAll = "";
            if (resultStr.Length > 0)
            {

                for (int i = 0; i < resultStr.Length; i++)
                {

                    // Candidate i goes to the control named "btn_" + i, e.g. i = 3 gives "btn_3".
                    // Indexes with no such control, including the button named buttonExbtn_11, are
                    // skipped.
                    controlAll = controlName + i.ToString();

                    // Searches child controls as well, because the buttons sit inside pnlBottom
                    // and then pnlBtmCenter.
                    Control[] coll = Controls.Find(controlAll, true);
                    if (coll.Length != 0)
                    {
                        ButtonEx buttonEx = (ButtonEx)coll[0];
                        buttonEx.ButtonText = resultStr[i].ToString();
                    }

                }
            }

        }
        #endregion

        #region 手写输入栏按键清空
        private void RemoveHandWrite()
        {
            // Does nothing while a stroke is still being drawn.
            if (!ic.CollectingInk)
            {
                Strokes ss = ic.Ink.Strokes;
                rct.StopBackgroundRecognition();   //在本次后台同步笔画之前强制停止Recognizer.BackgroundRecognize   
                ic.Ink.DeleteStrokes(ss);
                // Re-attaches the context to the now empty stroke set, so the next recognition
                // starts from nothing.
                rct.Strokes = ic.Ink.Strokes;
                ic.Ink.DeleteStrokes();
                this.ptbTxt.Refresh();
            }
        }
        #endregion

        #region 以下是触发事件
        /// <summary>
        /// Raised with the clicked ButtonEx as sender, after its Text has been set to its
        /// ButtonText.
        /// </summary>
        public event Action<Object, EventArgs> Keyboard;
        #endregion

        #region 重写窗体显示菜单
        /// <summary>
        /// _isClose is not used; both overloads do the same work.
        /// </summary>
        public void ShowEx(bool _isClose)
        {
            DisEvent();
            BindEvent();
        }

        public void ShowEx()
        {
            // Removing first means repeated calls leave exactly one handler per button; removing a
            // handler that is not attached has no effect.
            DisEvent();
            BindEvent();
        }
        #endregion

        #region 绑定键盘事件
        public void BindEvent()
        {
            foreach (Control contorl in pnlBtmCenter.Controls)
            {
                if (contorl is ButtonEx)
                {
                    contorl.Click += new EventHandler(MiniKeyboardPress);
                }
            }
        }
        #endregion

        #region 注销事件
        public void DisEvent()
        {
            foreach (Control contorl in pnlBtmCenter.Controls)
            {
                if (contorl is ButtonEx)
                {
                    contorl.Click -= new EventHandler(MiniKeyboardPress);
                }
            }
        }
        #endregion

        #region 传递按键事件
        private void MiniKeyboardPress(object sender, EventArgs e)
        {
            //被点击的按钮存入键值
            sText = ((ButtonEx)sender).ButtonText;
            if (sText == "清除面板") //清空手写
            {
                RemoveHandWrite();
            }
            else if (sText == "墨水颜色")
            {
                colDialog.FullOpen = true;
                if (colDialog.ShowDialog().Equals(DialogResult.OK))
                {
                    ic.DefaultDrawingAttributes.Color = colDialog.Color;
                    if (posConfig != null && posConfig.setupOpSet != null)
                    {
                        // Color.Name of an unnamed colour is eight hex digits, ARGB. For
                        // "ff1e90ff" the first two are "ff", so "#1e90ff" is saved. A named colour
                        // such as "Red" gives "Re" and is saved by name.
                        string color = colDialog.Color.Name.Remove(2);
                        if (color.Contains("ff"))
                            color = "#" + colDialog.Color.Name.Remove(0, 2);
                        else
                            color = colDialog.Color.Name;

                        posConfig.setupOpSet.HandWriteCol = color;
                        try
                        {
                            // A failed save is only logged; the new colour still applies until the
                            // form closes.
                            Xml.SaveConfig<PosConfig>(posConfig, "", "Config.xml");
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(HandWrite), ex);
                        }
                    }

                
                }
            }
            else if (sText.Length == 1 || sText == "Del" || sText == "Esc")
            {

                // Reached by single-character candidates, Del and Esc. Empty candidate buttons
                // have length 0 and match no branch, so clicking them does nothing.
                RemoveHandWrite();

                ((ButtonEx)sender).Text = ((ButtonEx)sender).ButtonText;
                //导出事件
                if (Keyboard != null)
                    Keyboard(sender, e);
            }
            else if (sText == "键盘输入")
            {
                Close();
            }
        }
        #endregion

        private void ptbTxt_Paint(object sender, PaintEventArgs e)
        {
            // Sets the collector's cursor on every repaint of the ink area.
            ic.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Besides the designer components, releases the ink collector and the recognizer context
        /// created in Load.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                if (ic != null)
                    ic.Dispose();
                if (rct != null)
                    rct.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 界面初始化
        /// <summary>
        /// Gives every key the same look; only the name, caption, position, size and tab order
        /// differ.
        /// </summary>
        private void InitKeyButton(ButtonEx button, string name, string text, int x, int y, int width, int height, int tabIndex)
        {
            button.BorderColor = Color.FromArgb(220, 218, 218);
            button.BorderType = DockStyle.None;
            button.BtnStyle = ButtonEx.ButtonStyle.Default;
            button.ButtonGotColor = Color.WhiteSmoke;
            button.ButtonLostColor = Color.Cyan;
            button.ButtonText = text;
            button.buttonValue = null;
            button.CornerRadius = 8;
            button.ForeColor = Color.Black;
            button.ForeFont = new Font("宋体", 12F);
            button.Grp = 2;
            button.Location = new Point(x, y);
            button.Name = name;
            button.Size = new Size(width, height);
            button.TabIndex = tabIndex;
            button.TabStop = false;
            button.TextAlign = ContentAlignment.MiddleCenter;
            button.UseVisualStyleBackColor = false;
        }

        /// <summary>
        /// The keys array lets all 27 buttons share the same BeginInit, panel insertion and
        /// EndInit. Five are function keys with fixed captions, and 22 are candidate keys whose
        /// captions start empty and are filled by ResultStr.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.colDialog = new ColorDialog();
            this.pnlFill = new PanelEx(this.components);
            this.ptbTxt = new PictureBoxEx(this.components);
            this.pnlBottom = new PanelEx(this.components);
            this.pnlBtmCenter = new PanelEx(this.components);
            this.bnt_del = new ButtonEx(this.components);
            this.bnt_Esc = new ButtonEx(this.components);
            this.btn_tcap = new ButtonEx(this.components);
            this.btn_Remove = new ButtonEx(this.components);
            this.TxtCol = new ButtonEx(this.components);
            this.btn_10 = new ButtonEx(this.components);
            this.btn_21 = new ButtonEx(this.components);
            this.btn_9 = new ButtonEx(this.components);
            this.btn_20 = new ButtonEx(this.components);
            this.btn_8 = new ButtonEx(this.components);
            this.btn_19 = new ButtonEx(this.components);
            this.btn_7 = new ButtonEx(this.components);
            this.btn_18 = new ButtonEx(this.components);
            this.btn_6 = new ButtonEx(this.components);
            this.btn_17 = new ButtonEx(this.components);
            this.btn_5 = new ButtonEx(this.components);
            this.btn_16 = new ButtonEx(this.components);
            this.btn_4 = new ButtonEx(this.components);
            this.btn_15 = new ButtonEx(this.components);
            this.btn_3 = new ButtonEx(this.components);
            this.btn_14 = new ButtonEx(this.components);
            this.btn_2 = new ButtonEx(this.components);
            this.btn_13 = new ButtonEx(this.components);
            this.btn_1 = new ButtonEx(this.components);
            this.btn_12 = new ButtonEx(this.components);
            this.btn_0 = new ButtonEx(this.components);
            this.buttonExbtn_11 = new ButtonEx(this.components);

            ButtonEx[] keys = new ButtonEx[]
            {
                this.bnt_del, this.bnt_Esc, this.btn_tcap, this.btn_Remove, this.TxtCol,
                this.btn_10, this.btn_21, this.btn_9, this.btn_20, this.btn_8, this.btn_19,
                this.btn_7, this.btn_18, this.btn_6, this.btn_17, this.btn_5, this.btn_16,
                this.btn_4, this.btn_15, this.btn_3, this.btn_14, this.btn_2, this.btn_13,
                this.btn_1, this.btn_12, this.btn_0, this.buttonExbtn_11
            };

            this.pnlFill.SuspendLayout();
            ((ISupportInitialize)(this.ptbTxt)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlBtmCenter.SuspendLayout();
            foreach (ButtonEx key in keys)
            {
                ((ISupportInitialize)(key)).BeginInit();
            }
            this.SuspendLayout();
            // 
            // pnlFill
            // 
            this.pnlFill.BackColor = Color.White;
            this.pnlFill.BorderColor = Color.FromArgb(165, 172, 181);
            this.pnlFill.BorderType = DockStyle.None;
            this.pnlFill.Controls.Add(this.ptbTxt);
            this.pnlFill.Dock = DockStyle.Fill;
            this.pnlFill.Location = new Point(0, 0);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new Size(890, 399);
            this.pnlFill.TabIndex = 88;
            // 
            // ptbTxt
            // 
            this.ptbTxt.BackColor = Color.White;
            this.ptbTxt.BorderStyle = BorderStyle.FixedSingle;
            this.ptbTxt.Dock = DockStyle.Fill;
            this.ptbTxt.Location = new Point(0, 0);
            this.ptbTxt.Name = "ptbTxt";
            this.ptbTxt.Size = new Size(890, 399);
            this.ptbTxt.TabIndex = 86;
            this.ptbTxt.TabStop = false;
            this.ptbTxt.Paint += new PaintEventHandler(this.ptbTxt_Paint);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = Color.White;
            this.pnlBottom.BorderColor = Color.FromArgb(165, 172, 181);
            this.pnlBottom.BorderType = DockStyle.None;
            this.pnlBottom.Controls.Add(this.pnlBtmCenter);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 399);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(890, 149);
            this.pnlBottom.TabIndex = 87;
            // 
            // pnlBtmCenter
            // 
            this.pnlBtmCenter.Anchor = AnchorStyles.None;
            this.pnlBtmCenter.BorderColor = Color.FromArgb(165, 172, 181);
            this.pnlBtmCenter.BorderType = DockStyle.None;
            foreach (ButtonEx key in keys)
            {
                this.pnlBtmCenter.Controls.Add(key);
            }
            this.pnlBtmCenter.Location = new Point(12, 9);
            this.pnlBtmCenter.Name = "pnlBtmCenter";
            this.pnlBtmCenter.Size = new Size(875, 137);
            this.pnlBtmCenter.TabIndex = 87;
            // 
            // 功能按键
            // 
            InitKeyButton(this.bnt_del, "bnt_del", "Del", 789, 74, 48, 52, 160);
            InitKeyButton(this.bnt_Esc, "bnt_Esc", "Esc", 789, 16, 48, 52, 159);
            InitKeyButton(this.btn_tcap, "btn_tcap", "键盘输入", 679, 74, 103, 52, 158);
            InitKeyButton(this.btn_Remove, "btn_Remove", "清除面板", 679, 16, 103, 52, 157);
            InitKeyButton(this.TxtCol, "TxtCol", "墨水颜色", 625, 16, 48, 110, 156);
            // 
            // 候选字按键
            // 
            InitKeyButton(this.btn_10, "btn_10", "", 571, 16, 48, 52, 155);
            InitKeyButton(this.btn_21, "btn_21", "", 571, 74, 48, 52, 154);
            InitKeyButton(this.btn_9, "btn_9", "", 517, 16, 48, 52, 153);
            InitKeyButton(this.btn_20, "btn_20", "", 517, 74, 48, 52, 152);
            InitKeyButton(this.btn_8, "btn_8", "", 463, 16, 48, 52, 151);
            InitKeyButton(this.btn_19, "btn_19", "", 463, 74, 48, 52, 150);
            InitKeyButton(this.btn_7, "btn_7", "", 409, 16, 48, 52, 149);
            InitKeyButton(this.btn_18, "btn_18", "", 409, 74, 48, 52, 148);
            InitKeyButton(this.btn_6, "btn_6", "", 355, 16, 48, 52, 147);
            InitKeyButton(this.btn_17, "btn_17", "", 355, 74, 48, 52, 146);
            InitKeyButton(this.btn_5, "btn_5", "", 301, 16, 48, 52, 145);
            InitKeyButton(this.btn_16, "btn_16", "", 301, 74, 48, 52, 144);
            InitKeyButton(this.btn_4, "btn_4", "", 247, 16, 48, 52, 143);
            InitKeyButton(this.btn_15, "btn_15", "", 247, 74, 48, 52, 142);
            InitKeyButton(this.btn_3, "btn_3", "", 193, 16, 48, 52, 141);
            InitKeyButton(this.btn_14, "btn_14", "", 193, 74, 48, 52, 140);
            InitKeyButton(this.btn_2, "btn_2", "", 139, 16, 48, 52, 139);
            InitKeyButton(this.btn_13, "btn_13", "", 139, 74, 48, 52, 138);
            InitKeyButton(this.btn_1, "btn_1", "", 85, 16, 48, 52, 137);
            InitKeyButton(this.btn_12, "btn_12", "", 85, 74, 48, 52, 136);
            InitKeyButton(this.btn_0, "btn_0", "", 31, 16, 48, 52, 135);
            InitKeyButton(this.buttonExbtn_11, "buttonExbtn_11", "", 31, 74, 48, 52, 134);
            // 
            // HandWrite
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightGray;
            this.ClientSize = new Size(890, 548);
            this.Controls.Add(this.pnlFill);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "HandWrite";
            this.Opacity = 0.6D;
            this.ShowInTaskbar = false;
            this.Text = "HandWrite";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.HandWrite_Load);
            this.pnlFill.ResumeLayout(false);
            ((ISupportInitialize)(this.ptbTxt)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBtmCenter.ResumeLayout(false);
            foreach (ButtonEx key in keys)
            {
                ((ISupportInitialize)(key)).EndInit();
            }
            this.ResumeLayout(false);
        }
        #endregion

    }
}
