/*
 * Lets staff switch single receipt-template fields on or off and shows a sample receipt for the
 * chosen paper width. Each template entry becomes a row in panContent with a yes/no toggle, and
 * clicking the toggle saves the new state through NewStaPrint and repaints the preview. The
 * preview is painted on panel1, whose width the paper-size radio buttons set from their Tag.
 * DrawPrint builds the sample text with GetModel, which places and splits each field using the
 * template entry's X, and Add gathers the pieces into one list that is drawn top to bottom.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Device;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Base
{
    /// <summary>
    /// 打印模板
    /// </summary>
    public class UCtrlPrint : UserControl
    {
        /// <summary>
        /// Container for designer components; Dispose releases it.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Silver backdrop that holds panel1, the white area whose width stands for the paper
        /// width.
        /// </summary>
        private Panel picPrint;
        /// <summary>
        /// Scrollable host for the per-field toggle rows built by PanlPaint.
        /// </summary>
        private Panel panContent;
        private PanelEx panTop;
        public ComboBox cmbPrintModel;
        public Label label3;
        /// <summary>
        /// The three width radio buttons carry the preview width in pixels in their Tag: 189 for
        /// 58mm, 270 for 76mm, 283 for 80mm.
        /// </summary>
        public RadioButton rbt80;
        public RadioButton rbt58;
        private Label label1;
        public RadioButton rbt76;
        private Panel panel1;
        public UCtrlPrint()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// 清空打印模板记录
        /// </summary>
        /// <param name="Name"></param>
        private void Band(string Name)
        {
            // Removes every toggle row.
            panContent.Controls.Clear();
        }

        /// <summary>
        /// 绘制打印模板记录
        /// </summary>
        /// <param name="ptlist"></param>
        private void PanlPaint(List<NewPrintTmplate> ptlist)
        {
            for (int i = 0; i < ptlist.Count; i++)
            {
                // Rows are 60 px apart starting at y=10 and are 50 px tall, leaving a 10 px gap;
                // the row at i=2 sits at y=130.
                Point myPoint = new Point(5, 60 * i + 10);
                PanelEx hzpan = new PanelEx();
                panContent.Controls.Add(hzpan);
                hzpan.Location = myPoint;
                hzpan.Name = "hzpan" + i;
                hzpan.Size = new Size(329, 50);

                LabelEx lblDesk = new LabelEx();
                lblDesk.AutoSize = true;
                lblDesk.BackColor = Color.Transparent;
                lblDesk.BorderColor = Color.Transparent;
                lblDesk.BorderType = DockStyle.None;
                lblDesk.Location = new Point(26, 13);
                lblDesk.ForeColor = Color.Black;
                lblDesk.Name = "lblDesk" + i;
                if (ptlist[i].Name.Trim() == "口味做法")
                {
                    // The flavour entry is labelled as also covering sub-dishes.
                    lblDesk.Text = ptlist[i].Name.Trim() + "和子菜:";
                }
                else
                {
                    lblDesk.Text = ptlist[i].Name.Trim() + ":";
                }
                hzpan.Controls.Add(lblDesk);

                BtnOnOff ischecked = new BtnOnOff();
                ComponentResourceManager resources = new ComponentResourceManager(typeof(UCtrlPrint));
                // Each toggle's background image is looked up in the control's resources by its
                // index-based name, "ChkItem" plus i.
                ischecked.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ChkItem" + i + ".BackgroundImage")));
                ischecked.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                ischecked.Checked = ptlist[i].IsPrint;
                ischecked.Location = new System.Drawing.Point(165, 6);

                ischecked.Name = "ChkItem" + i;
                ischecked.sGotText = "是";
                ischecked.Size = new System.Drawing.Size(87, 35);
                ischecked.sLostText = "否";
                ischecked.TabStop = false;
                ischecked.Click += new System.EventHandler(this.btn_Click);
                // The template entry rides on the toggle so btn_Click knows which entry to save.
                ischecked.Tag = ptlist[i];
                if (ptlist[i].Name.Trim() == "数量")
                {
                    // The quantity field's toggle is disabled, so its print state cannot be
                    // changed here.
                    ischecked.Enabled = false;
                }
                hzpan.Controls.Add(ischecked);
            }
        }
        /// <summary>
        /// 每种模板的切换按钮（是，否）
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            BtnOnOff btn = (BtnOnOff)sender;
            // Stores the new on/off state under the entry's Url and Name, reloads all templates,
            // then refreshes picPrint so the preview redraws with its child panel1.
            NewStaPrint.SaveToConfigure(((NewPrintTmplate)btn.Tag).Url, ((NewPrintTmplate)btn.Tag).Name, Utils.ToStringEx(btn.Checked));
            NewStaPrint.GetAllPrintTmplate();
            picPrint.Refresh();
        }

        /// <summary>
        /// 打印模板更改
        /// </summary>
        private void cmbPrintModel_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Switching template clears the rows and moves focus to the content panel.
            Band(cmbPrintModel.Text);
            panContent.Select();
        }
        /// <summary>
        /// 绘制打印预览
        /// </summary>
        private void picPrint_Paint(object sender, PaintEventArgs e)
        {
            // Wired to panel1.Paint, so the drawing surface is the white receipt area, and its
            // width is the paper width.
            DrawPrint(e.Graphics);
        }
        private void DrawPrint(Graphics g)
        {
            //小票宽度
            float width = panel1.Width;

            List<NewPrintTmplate> list = new List<NewPrintTmplate>();
            if (list.Count == 0)
            {
                return;
            }
            //设置绘图的开始点
            float x, y;
            x = 10;
            y = 20;
            SizeF size;
            string str = string.Empty;
            Font titleFont14 = new Font("宋体", 10);

            List<NewPrintText> data = new List<NewPrintText>();
            List<NewPrintText> model = new List<NewPrintText>();
            //打印内容
            //1．	菜品名称+口味2份 标签
            model = GetModel("测试商品", false, null, "品名", list, Utils.ToIntEx(width));//菜名
            // Fields switched off or not found in the template add nothing, because GetModel then
            // returns an empty list.
            Add(ref data, model);
            // On 80mm paper the quantity stays on the dish-name line (Wrap false); on narrower
            // paper it starts its own line.
            if (rbt80.Checked)
            {
                model = GetModel("2", false, new System.Drawing.Font("宋体", 10), "数量", list, Utils.ToIntEx(width));//数量
                Add(ref data, model);
            }
            else
            {
                model = GetModel("2", true, new System.Drawing.Font("宋体", 10), "数量", list, Utils.ToIntEx(width));//数量
                Add(ref data, model);
            }
            model = GetModel("60.00", false, new System.Drawing.Font("宋体", 10), "原价", list, Utils.ToIntEx(width));//原价
            Add(ref data, model);
            model = GetModel("50.00", false, new System.Drawing.Font("宋体", 10), "实价", list, Utils.ToIntEx(width));//实价
            Add(ref data, model);
            model = GetModel("100", false, new System.Drawing.Font("宋体", 10), "小计", list, Utils.ToIntEx(width));//小计
            Add(ref data, model);
            model = GetModel("口味:加辣，加急，加盐", true, null, "口味做法", list, Utils.ToIntEx(width));//口味做法
            Add(ref data, model);
            model = GetModel("客人数：2", true, null, "客人数", list, Utils.ToIntEx(width));//客人数：2
            Add(ref data, model);
            model = GetModel("服务费：10", true, null, "服务费", list, Utils.ToIntEx(width));//服务费：10
            Add(ref data, model);
            model = GetModel("茶位费：10", true, null, "茶位费", list, Utils.ToIntEx(width));//茶位费：10
            Add(ref data, model);
            model = GetModel("最低消费额：150", true, null, "最低消费额", list, Utils.ToIntEx(width));//最低消费额：150
            Add(ref data, model);
            model = GetModel("原价总金额：140.00", true, null, "原价总金额", list, Utils.ToIntEx(width));//原价总金额：140.00
            Add(ref data, model);
            model = GetModel("优惠总金额：20.00", true, null, "优惠总金额", list, Utils.ToIntEx(width));//优惠总金额：20.00
            Add(ref data, model);
            model = GetModel("总金额：150.00", true, null, "总金额", list, Utils.ToIntEx(width));//总金额：150.00
            Add(ref data, model);
            model = GetModel("实收金额：150.00", true, null, "实收金额", list, Utils.ToIntEx(width));//实收金额：150.00
            Add(ref data, model);
            model = GetModel("支付明细：现金", true, null, "支付明细", list, Utils.ToIntEx(width));//支付明细：现金
            Add(ref data, model);
            model = GetModel("结账人：小李子", true, null, "结账人", list, Utils.ToIntEx(width));//结账人：小李子
            Add(ref data, model);
            model = GetModel("请保留小票以保障你的权益！谢谢惠顾，欢迎下次光临！", true, null, "欢迎语", list, Utils.ToIntEx(width));//请保留小票以保障你的权益！谢谢惠顾，欢迎下次光临！
            Add(ref data, model);
            model = GetModel("联系电话：9889898989", true, null, "联系电话", list, Utils.ToIntEx(width));//联系电话：9889898989
            Add(ref data, model);


            string a = string.Empty;

            str = "示例商户";

            size = g.MeasureString(str, new Font("宋体", 14F));
            // Header lines are centred: with width 189 and a measured text width of 100, x = (189
            // - 100) / 2 = 44.5.
            x = (width - size.Width) / 2.0F;
            y += size.Height;
            g.DrawString(str, new Font(FontFamily.GenericSerif, 14), Brushes.Black, new PointF(x, y));

            str = MILELOR.Food.Model.SysParam.branch_name;
            size = g.MeasureString(str, new Font("宋体", 14F));
            x = (width - size.Width) / 2.0F;
            y += size.Height + 5;
            g.DrawString(str, new Font(FontFamily.GenericSerif, 14), Brushes.Black, new PointF(x, y));

            str = "工号：1001" + " 机号：" + "06";
            size = g.MeasureString(str, titleFont14);
            x = 0;
            y += size.Height + 5;
            g.DrawString(str, new Font(FontFamily.GenericSerif, 10), Brushes.Black, new PointF(x, y));

            str = "单号：" + "000000554545";
            size = g.MeasureString(str, titleFont14);
            x = 0;
            y += size.Height + 5;
            g.DrawString(str, new Font(FontFamily.GenericSerif, 10), Brushes.Black, new PointF(x, y));
            x = 10;
            size = g.MeasureString("高高", titleFont14);
            y += size.Height + 5;
            // Column headings (Type 1 entries that are printed) share one row, each at its own X.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].IsPrint && list[i].Type == 1)
                {
                    str = list[i].Name;
                    size = g.MeasureString(str, titleFont14);
                    g.DrawString(str, titleFont14, Brushes.Black, new PointF(list[i].X, y));
                }
            }
            y += size.Height;
            for (int i = 0; i < data.Count; i++)
            {
                // The first item never moves y down; later items start a new line only when Wrap
                // is set, otherwise they share the current line at their own X.
                if (i != 0)
                {
                    if (data[i].Wrap == true)
                    {
                        // Moves down by the height of the item measured just before, not the
                        // current one.
                        y += size.Height;
                    }
                }
                size = g.MeasureString(data[i].text, data[i].Typeface);
                g.DrawString(data[i].text, data[i].Typeface, Brushes.Black, new PointF(data[i].X, y));
            }
        }

        /// <summary>
        /// 计算头和数据的初始X
        /// </summary>
        private void CalculationX(int Width, ref List<NewPrintTmplate> list)
        {

            // Gives each entry a running X: each entry gets the sum of the earlier entries' widths
            // plus 5 px each, and a Type 2 entry resets the sum to 0 and begins a new row.
            int value = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Type == 2)
                {
                    value = 0;
                }
                list[i].X = value;
                string name = list[i].Name;
                if (!name.Contains("数量"))
                {
                    // Names other than quantity are padded with spaces by paper width: 4 spaces at
                    // 283, 3 at 270, 1 otherwise, which widens their columns.
                    if (Width == 283)
                    {
                        name = "    " + name;
                    }
                    else if (Width == 270)
                    {
                        name = "   " + name;
                    }
                    else
                    {
                        name = " " + name;
                    }
                }
                Graphics g = this.CreateGraphics();
                StringFormat mm = StringFormat.GenericTypographic;
                // MeasureTrailingSpaces makes the padding count; a padded name 40 px wide moves
                // the next X on by 45.
                mm.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                SizeF size = g.MeasureString(name, new Font("宋体", 10), 0, mm);
                value += Utils.ToIntEx(size.Width) + 5;
            }
        }

        /// <summary>
        /// Returns the display pieces for one field: empty if the field is missing or switched off,
        /// one piece if it fits, or several equal-length pieces when X plus the text width goes
        /// past Width. A null font falls back to 宋体 10.
        /// </summary>
        public List<NewPrintText> GetModel(string Content, bool Wrap, Font font, string TypeName, List<NewPrintTmplate> list, int Width)
        {
            if (font == null)
            {
                font = new Font("宋体", 10);
            }
            List<NewPrintText> newlist = new List<NewPrintText>();

            NewPrintTmplate ptmodel = list.Find(x => x.Name.Trim() == TypeName);
            if (ptmodel != null && ptmodel.IsPrint)
            {
                int value = 0;
                Graphics g = this.CreateGraphics();
                // For a name holding spaces, the offset is its full measured width minus the
                // trimmed typographic width minus 5, which shifts the text right by about the
                // padding.
                if (ptmodel.Name.Contains(" "))
                {
                    SizeF tt = g.MeasureString(ptmodel.Name, font);
                    int text = MILELOR.Utility.Utils.ToIntEx(tt.Width);
                    StringFormat mm = StringFormat.GenericTypographic;
                    mm.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                    tt = g.MeasureString(ptmodel.Name.Trim(), new Font("宋体", 10), 0, mm);
                    value = text - Utils.ToIntEx(tt.Width) - 5;
                }
                SizeF si = g.MeasureString(Content, font);
                if ((ptmodel.X + si.Width) > Width)
                {
                    // Splits by character count, not by measured width: with X=0, a text width of
                    // 400 and Width 189, a = ceil(2.12) = 3; 20 characters give b = 6 and pieces
                    // of 6, 6 and 8.
                    int a = MILELOR.Utility.Utils.ToIntEx(Math.Ceiling((ptmodel.X + si.Width) / Width));

                    int b = MILELOR.Utility.Utils.ToIntEx(Math.Floor((Utils.ToDecimal(Content.Length) / Utils.ToDecimal(a))));

                    for (int j = 0; j < a; j++)
                    {
                        string star = string.Empty;

                        if ((j + 1) < a)
                        {
                            star = Content.Substring(j * b, b);
                        }
                        else
                        {
                            // The last piece takes all remaining characters, so nothing is lost to
                            // the rounding down of b.
                            star = Content.Substring(j * b, Content.Length - (j * b));
                        }

                        newlist.Add(new NewPrintText()
                        {
                            text = star,
                            Typeface = font,
                            Wrap = Wrap,
                            X = ptmodel.X + value,
                            TypeName = TypeName,
                        });
                    }
                }
                else
                {
                    newlist.Add(new NewPrintText()
                    {
                        text = Content,
                        Typeface = font,
                        Wrap = Wrap,
                        X = ptmodel.X + value,
                        TypeName = TypeName,
                    });
                }

            }
            return newlist;
        }

        public void Add(ref List<NewPrintText> oldlist, List<NewPrintText> newlist)
        {
            // Does nothing if either list is null; otherwise appends the new pieces in order.
            if (oldlist != null && newlist != null)
            {
                if (newlist.Count > 0)
                {
                    for (int i = 0; i < newlist.Count; i++)
                    {
                        oldlist.Add(newlist[i]);
                    }
                }

            }
        }

        private void UCtrlPrint_Load(object sender, EventArgs e)
        {
        }

        private void rbt58_Click(object sender, EventArgs e)
        {
            // Shared by all three width radio buttons; the Tag value becomes panel1's width before
            // the preview is repainted.
            RadioButton rb = (RadioButton)sender;
            if (rb != null)
            {
                panel1.Width = Utils.ToIntEx(rb.Tag);
                picPrint.Refresh();
            }
        }

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picPrint = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panContent = new System.Windows.Forms.Panel();
            this.panTop = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.rbt76 = new System.Windows.Forms.RadioButton();
            this.cmbPrintModel = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.rbt80 = new System.Windows.Forms.RadioButton();
            this.rbt58 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.picPrint.SuspendLayout();
            this.panTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // picPrint
            // 
            this.picPrint.BackColor = System.Drawing.Color.Silver;
            this.picPrint.Controls.Add(this.panel1);
            this.picPrint.Dock = System.Windows.Forms.DockStyle.Right;
            this.picPrint.Location = new System.Drawing.Point(358, 0);
            this.picPrint.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.picPrint.Name = "picPrint";
            this.picPrint.Size = new System.Drawing.Size(293, 637);
            this.picPrint.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Location = new System.Drawing.Point(5, 120);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(189, 514);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.picPrint_Paint);
            // 
            // panContent
            // 
            this.panContent.AutoScroll = true;
            this.panContent.BackColor = System.Drawing.Color.White;
            this.panContent.Location = new System.Drawing.Point(0, 120);
            this.panContent.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panContent.Name = "panContent";
            this.panContent.Size = new System.Drawing.Size(354, 517);
            this.panContent.TabIndex = 0;
            // 
            // panTop
            // 
            this.panTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panTop.BorderType = System.Windows.Forms.DockStyle.None;
            this.panTop.Controls.Add(this.rbt76);
            this.panTop.Controls.Add(this.cmbPrintModel);
            this.panTop.Controls.Add(this.label3);
            this.panTop.Controls.Add(this.rbt80);
            this.panTop.Controls.Add(this.rbt58);
            this.panTop.Location = new System.Drawing.Point(0, 40);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(354, 80);
            this.panTop.TabIndex = 17;
            // 
            // rbt76
            // 
            this.rbt76.AutoSize = true;
            this.rbt76.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbt76.ForeColor = System.Drawing.Color.Black;
            this.rbt76.Location = new System.Drawing.Point(174, 9);
            this.rbt76.Name = "rbt76";
            this.rbt76.Size = new System.Drawing.Size(80, 26);
            this.rbt76.TabIndex = 14;
            this.rbt76.Tag = "270";
            this.rbt76.Text = "76mm";
            this.rbt76.UseVisualStyleBackColor = true;
            this.rbt76.Click += new System.EventHandler(this.rbt58_Click);
            // 
            // cmbPrintModel
            // 
            this.cmbPrintModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintModel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbPrintModel.FormattingEnabled = true;
            this.cmbPrintModel.Items.AddRange(new object[] {
            "结账单",
            "预打账单"});
            this.cmbPrintModel.Location = new System.Drawing.Point(8, 42);
            this.cmbPrintModel.Name = "cmbPrintModel";
            this.cmbPrintModel.Size = new System.Drawing.Size(322, 29);
            this.cmbPrintModel.TabIndex = 13;
            this.cmbPrintModel.SelectedIndexChanged += new System.EventHandler(this.cmbPrintModel_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.label3.Location = new System.Drawing.Point(3, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 26);
            this.label3.TabIndex = 10;
            this.label3.Text = "打印模板";
            // 
            // rbt80
            // 
            this.rbt80.AutoSize = true;
            this.rbt80.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbt80.ForeColor = System.Drawing.Color.Black;
            this.rbt80.Location = new System.Drawing.Point(259, 10);
            this.rbt80.Name = "rbt80";
            this.rbt80.Size = new System.Drawing.Size(80, 26);
            this.rbt80.TabIndex = 12;
            this.rbt80.Tag = "283";
            this.rbt80.Text = "80mm";
            this.rbt80.UseVisualStyleBackColor = true;
            this.rbt80.Click += new System.EventHandler(this.rbt58_Click);
            // 
            // rbt58
            // 
            this.rbt58.AutoSize = true;
            this.rbt58.Checked = true;
            this.rbt58.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbt58.ForeColor = System.Drawing.Color.Black;
            this.rbt58.Location = new System.Drawing.Point(96, 10);
            this.rbt58.Name = "rbt58";
            this.rbt58.Size = new System.Drawing.Size(80, 26);
            this.rbt58.TabIndex = 11;
            this.rbt58.TabStop = true;
            this.rbt58.Tag = "189";
            this.rbt58.Text = "58mm";
            this.rbt58.UseVisualStyleBackColor = true;
            this.rbt58.Click += new System.EventHandler(this.rbt58_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 21);
            this.label1.TabIndex = 16;
            this.label1.Text = "打印机设置";
            // 
            // UCtrlPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panTop);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picPrint);
            this.Controls.Add(this.panContent);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "UCtrlPrint";
            this.Size = new System.Drawing.Size(651, 637);
            this.Load += new System.EventHandler(this.UCtrlPrint_Load);
            this.picPrint.ResumeLayout(false);
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
