using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MILELOR.Tool.UControlEx;
using MILELOR.Tools.Device;
using MILELOR.Tools.HelperClass;
using MILELOR.Tools.Model;
using MILELOR.Utility;

namespace MILELOR.Tools
{
    /// <summary>
    /// Label template designer: text items (ULableEx) and barcodes (UImgEx) are placed on a label
    /// drawn at printer dots (200 per inch) and saved as UlistXml in PrintMold\&lt;name&gt;.xml
    /// (PrintLabMold for labels), the file FrmDCommon reads to print. On closing, BindModel gets the
    /// name last saved (empty when nothing was saved). Written from its callers.
    /// </summary>
    public class FrmBarCodeDe : Form
    {
        public event Action<string> BindModel;

        private string moldDir;
        private string savedName = string.Empty;
        private Control curItem;
        private Point dragStart;

        private TextBox txtName;
        private NumericUpDown numWidth, numHeight, numLableNum, numLeft, numUp, numDarkness;
        private ComboBox cmbField;
        private Panel pnlLabel;
        private Dictionary<string, string> fields;

        public FrmBarCodeDe(DesignType designType, string modelName)
        {
            moldDir = designType == DesignType.PrintNewLabel ? "PrintLabMold" : "PrintMold";
            fields = BarCodeHelper.Instance.GetNewPrintKeyValue(true);
            InitializeComponent();
            toolNew_Click(null, null);
            if (!string.IsNullOrWhiteSpace(modelName))
            {
                LoadModel(modelName);
            }
        }

        private void InitializeComponent()
        {
            this.Text = "标签模版设计";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(900, 560);

            ToolStrip tool = new ToolStrip();
            tool.Items.Add("新建", null, toolNew_Click);
            tool.Items.Add("保存", null, toolSave_Click);
            tool.Items.Add("添加文本", null, toolAddText_Click);
            tool.Items.Add("添加条码", null, toolAddBar_Click);
            tool.Items.Add("删除", null, toolDelete_Click);

            Panel pnlLeft = new Panel { Dock = DockStyle.Left, Width = 220 };
            int top = 10;
            txtName = new TextBox();
            AddRow(pnlLeft, "模版名称", txtName, ref top);
            numWidth = NewNum(1, 500);
            AddRow(pnlLeft, "标签宽(mm)", numWidth, ref top);
            numHeight = NewNum(1, 500);
            AddRow(pnlLeft, "标签高(mm)", numHeight, ref top);
            numLableNum = NewNum(1, 10);
            AddRow(pnlLeft, "每行个数", numLableNum, ref top);
            numLeft = NewNum(0, 100);
            AddRow(pnlLeft, "左边距(mm)", numLeft, ref top);
            numUp = NewNum(0, 100);
            AddRow(pnlLeft, "上边距(mm)", numUp, ref top);
            numDarkness = NewNum(0, 30);
            AddRow(pnlLeft, "打印浓度", numDarkness, ref top);
            cmbField = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (string caption in fields.Keys) cmbField.Items.Add(caption);
            cmbField.SelectedIndex = 0;
            AddRow(pnlLeft, "字段", cmbField, ref top);
            numWidth.ValueChanged += LabelSize_Changed;
            numHeight.ValueChanged += LabelSize_Changed;

            Panel pnlBack = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.Gray };
            pnlLabel = new Panel { Location = new Point(10, 10), BackColor = Color.White };
            pnlBack.Controls.Add(pnlLabel);

            this.Controls.Add(pnlBack);
            this.Controls.Add(pnlLeft);
            this.Controls.Add(tool);
            this.FormClosing += FrmBarCodeDe_FormClosing;
        }

        private static NumericUpDown NewNum(int min, int max)
        {
            return new NumericUpDown { Minimum = min, Maximum = max, DecimalPlaces = 0 };
        }

        private static void AddRow(Panel pnl, string caption, Control ctrl, ref int top)
        {
            pnl.Controls.Add(new Label { Text = caption, Left = 8, Top = top + 4, Width = 75 });
            ctrl.Left = 88;
            ctrl.Top = top;
            ctrl.Width = 120;
            pnl.Controls.Add(ctrl);
            top += 32;
        }

        private void LabelSize_Changed(object sender, EventArgs e)
        {
            pnlLabel.Size = new Size(Utils.ToIntEx(DeCommon.mmToPixels(200, numWidth.Value)), Utils.ToIntEx(DeCommon.mmToPixels(200, numHeight.Value)));
        }

        /// <summary>
        /// 新建模版:清空标签,默认40x30mm、每行1个
        /// </summary>
        public void toolNew_Click(object sender, EventArgs e)
        {
            pnlLabel.Controls.Clear();
            curItem = null;
            txtName.Text = string.Empty;
            numWidth.Value = 40;
            numHeight.Value = 30;
            numLableNum.Value = 1;
            numLeft.Value = 0;
            numUp.Value = 0;
            numDarkness.Value = 10;
            LabelSize_Changed(null, null);
        }

        private void toolAddText_Click(object sender, EventArgs e)
        {
            string caption = cmbField.Text;
            ULableEx lab = new ULableEx();
            lab.ProItem = new ProItemName { Title = caption, DBFiled = fields[caption], X = 5, Y = 5, font = new Font("宋体", 9f), maxLength = 30, Round = 2, sheetLength = 17 };
            AddItem(lab, new Point(5, 5));
        }

        private void toolAddBar_Click(object sender, EventArgs e)
        {
            UImgEx img = new UImgEx();
            img.ProItem = new ProbarImg { DBFiled = fields[cmbField.Text], X = 5, Y = 5, Width = 200, Height = 50 };
            AddItem(img, new Point(5, 5));
        }

        private void toolDelete_Click(object sender, EventArgs e)
        {
            if (curItem != null)
            {
                pnlLabel.Controls.Remove(curItem);
                curItem = null;
            }
        }

        private void AddItem(Control item, Point location)
        {
            item.Location = location;
            item.MouseDown += Item_MouseDown;
            item.MouseMove += Item_MouseMove;
            pnlLabel.Controls.Add(item);
            curItem = item;
        }

        private void Item_MouseDown(object sender, MouseEventArgs e)
        {
            curItem = (Control)sender;
            dragStart = e.Location;
        }

        private void Item_MouseMove(object sender, MouseEventArgs e)
        {
            // 拖动:松开时控件自己记下位置
            if (e.Button == MouseButtons.Left)
            {
                Control c = (Control)sender;
                c.Location = new Point(Math.Max(0, c.Left + e.X - dragStart.X), Math.Max(0, c.Top + e.Y - dragStart.Y));
            }
        }

        private void toolSave_Click(object sender, EventArgs e)
        {
            try
            {
                string name = txtName.Text.Trim();
                if (string.IsNullOrEmpty(name))
                {
                    MessageBox.Show("请输入模版名称");
                    return;
                }
                UlistXml ulistXml = new UlistXml();
                ulistXml.LableWidth = numWidth.Value;
                ulistXml.LableHeight = numHeight.Value;
                ulistXml.LableNum = numLableNum.Value;
                ulistXml.LableLeftMargin = numLeft.Value;
                ulistXml.LableUpMargin = numUp.Value;
                ulistXml.PageWidth = (numWidth.Value + numLeft.Value) * numLableNum.Value;
                ulistXml.PageHeight = numHeight.Value + numUp.Value;
                ulistXml.iDarkness = (int)numDarkness.Value;
                ulistXml.ListObj = new List<Ulist>();
                foreach (Control c in pnlLabel.Controls)
                {
                    if (c is ULableEx)
                    {
                        ProItemName p = ((ULableEx)c).ProItem;
                        p.X = c.Left;
                        p.Y = c.Top;
                        string ctrName = string.IsNullOrWhiteSpace(p.Title) ? "[" + p.DBFiled + "]" : p.Title + ":[" + p.DBFiled + "]";
                        ulistXml.ListObj.Add(new Ulist { TypeName = "ULableEx", CtrName = ctrName, XmlCon = JsonHelp.ToString(p) });
                    }
                    else if (c is UImgEx)
                    {
                        ProbarImg p = ((UImgEx)c).ProItem;
                        p.X = c.Left;
                        p.Y = c.Top;
                        ulistXml.ListObj.Add(new Ulist { TypeName = "UImgEx", CtrName = "[" + p.DBFiled + "]", XmlCon = JsonHelp.ToString(p) });
                    }
                }
                Directory.CreateDirectory(moldDir);
                if (Xml.Save(ulistXml, Path.Combine(moldDir, name + ".xml")))
                {
                    savedName = name;
                    MessageBox.Show("保存成功");
                }
                else
                {
                    MessageBox.Show("保存失败");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBarCodeDe), ex);
                MessageBox.Show("保存出错," + ex.Message);
            }
        }

        private void LoadModel(string modelName)
        {
            try
            {
                UlistXml ulistXml = (UlistXml)Xml.Load(typeof(UlistXml), Path.Combine(moldDir, modelName + ".xml"));
                if (ulistXml == null) return;
                txtName.Text = modelName;
                numWidth.Value = Math.Max(numWidth.Minimum, Math.Min(numWidth.Maximum, ulistXml.LableWidth));
                numHeight.Value = Math.Max(numHeight.Minimum, Math.Min(numHeight.Maximum, ulistXml.LableHeight));
                numLableNum.Value = Math.Max(numLableNum.Minimum, Math.Min(numLableNum.Maximum, ulistXml.LableNum));
                numLeft.Value = Math.Max(numLeft.Minimum, Math.Min(numLeft.Maximum, ulistXml.LableLeftMargin));
                numUp.Value = Math.Max(numUp.Minimum, Math.Min(numUp.Maximum, ulistXml.LableUpMargin));
                numDarkness.Value = Math.Max(numDarkness.Minimum, Math.Min(numDarkness.Maximum, ulistXml.iDarkness));
                if (ulistXml.ListObj == null) return;
                foreach (Ulist item in ulistXml.ListObj)
                {
                    if (item.TypeName == "ULableEx")
                    {
                        ProItemName p = JsonHelp.ToObject<ProItemName>(item.XmlCon);
                        ULableEx lab = new ULableEx();
                        lab.ProItem = p;
                        AddItem(lab, new Point(p.X, p.Y));
                    }
                    else if (item.TypeName == "UImgEx")
                    {
                        ProbarImg p = JsonHelp.ToObject<ProbarImg>(item.XmlCon);
                        UImgEx img = new UImgEx();
                        img.ProItem = p;
                        AddItem(img, new Point(p.X, p.Y));
                    }
                }
                curItem = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBarCodeDe), ex);
            }
        }

        private void FrmBarCodeDe_FormClosing(object sender, FormClosingEventArgs e)
        {
            BindModel?.Invoke(savedName);
        }
    }
}
