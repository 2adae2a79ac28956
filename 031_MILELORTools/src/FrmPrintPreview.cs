/*
 * Builds an on-screen preview of a label sheet from a DataTable and an XML template under
 * PrintMold, and prints it on request. Load calls ShowPreView, which reads the template, sizes
 * pnlMain and places one label panel per data row in a grid of LableNum columns. AddLable then
 * fills each panel with text and barcode controls from that row. The dt and fileName fields, set
 * in the constructor before InitializeComponent, feed both the preview and toolPrint_Click, which
 * asks for a printer and print type and sends the same template and table to PrintBarCode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MILELOR.Tools.Device;
using MILELOR.Utility;
using MILELOR.Tools.Model;
using MILELOR.Cloud.POS;
namespace MILELOR.Tools
{
    public partial class FrmPrintPreview : Form
    {
        private DataTable dt = null;
        private string fileName = string.Empty;

        public FrmPrintPreview(DataTable _dt, string _fileName)
        {
            dt = _dt;
            fileName = _fileName;
            InitializeComponent();
        }
        private void FrmPreview_Load(object sender, EventArgs e)
        {
            this.BackColor = Color.FromArgb(144, 153, 174);
            ShowPreView();
        }
        /// <summary>
        /// 显示预览信息
        /// </summary>
        private void ShowPreView()
        {
            int rowX = 0;
            int rowY = 0;
            int LeftMargin = 0;
            int uMargin = 0;
            //1单位毫米对应8像素
            int pScale = 8;
            // The path is relative to the working directory. A missing template returns silently
            // and leaves the preview empty.
            string fileUrl = Path.Combine("PrintMold", fileName + ".xml");
            if (!System.IO.File.Exists(fileUrl))
            {
                return;
            }
            // A null result from deserialization also leaves the preview empty, with pnlMain
            // keeping its designer size.
            UlistXml BOXModel = (UlistXml)MILELOR.Utility.Xml.Load(typeof(UlistXml), fileUrl);
            if (BOXModel != null)
            {
                if (dt != null && dt.Rows != null)
                {
                    this.pnlMain.Width = Utils.ToIntEx(BOXModel.PageWidth * pScale);
                    // The number of row bands is Rows.Count / LableNum, truncated, plus one. With
                    // 10 rows and LableNum 3 that gives 4 bands, and 9 rows also gives 4. Each
                    // band is PageHeight*8 plus LableUpMargin*5.
                    this.pnlMain.Height = Utils.ToIntEx((BOXModel.PageHeight * pScale + BOXModel.LableUpMargin * 5) * ((int)(dt.Rows.Count / BOXModel.LableNum) + 1));
                    this.pnlMain.BackColor = Color.FromArgb(235, 235, 235);
                    // The panel is centred on the form's outer width and placed at the toolbar
                    // height. FrmPrintPreview_Resize repeats this.
                    this.pnlMain.Location = new Point((this.Width / 2) - (this.pnlMain.Width / 2), this.toolMain.Height);
                    //标签左右边距
                    LeftMargin = Utils.ToIntEx(BOXModel.LableLeftMargin * pScale);
                    //标签上下边距
                    uMargin = Utils.ToIntEx(BOXModel.LableUpMargin * pScale);
                    Point point;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The column is i modulo LableNum, and each column step is label width
                        // plus left margin, in pixels. With LableNum 3, LableWidth 40 and
                        // LableLeftMargin 2, row i=4 lands in column 1 at 1*42*8+16 = 352.
                        rowX = Utils.ToIntEx(((decimal)i % BOXModel.LableNum) * ((BOXModel.LableWidth + BOXModel.LableLeftMargin) * pScale) + LeftMargin);
                        // The band is i / LableNum. With LableUpMargin 2 and LableHeight 30, row
                        // i=4 is in band 1 at 16+(16+240)*1 = 272.
                        rowY = Utils.ToIntEx(uMargin + (uMargin + BOXModel.LableHeight * pScale) * (int)(i / BOXModel.LableNum));
                        point = new System.Drawing.Point(rowX, rowY);
                        //加载容器
                        Panel pnlBarCode = new Panel();
                        pnlBarCode.Width = Utils.ToIntEx(BOXModel.LableWidth * pScale);
                        pnlBarCode.Height = Utils.ToIntEx(BOXModel.LableHeight * pScale);
                        pnlBarCode.Location = point;
                        pnlBarCode.BackgroundImage = Properties.Resources.barcodeByimg;
                        pnlBarCode.BackgroundImageLayout = ImageLayout.Stretch;
                        //一个标答打印的容器
                        this.pnlMain.Controls.Add(pnlBarCode);
                        // Passing i makes every control in this panel read its value from row i of
                        // dt.
                        AddLable(BOXModel.ListObj, pnlBarCode, i);
                    }
                }
            }
        }
        /// <summary>
        /// Only template items of type ULableEx or UImgEx produce controls, and other type names
        /// are skipped. The control is added before its config is checked, so a config that fails
        /// to deserialize leaves a blank control at the default position.
        /// </summary>
        private void AddLable(List<Ulist> listUobj, Panel pnlBarCode, int i)
        {
            MILELOR.Tool.UControlEx.ULableEx ul = null;
            string strValue = string.Empty;
            Bitmap bitmap = null;
            int maxLength = 0;
            string str = string.Empty;
            string str1 = string.Empty;
            //加载每一个容器里面的 构造
            foreach (Ulist uobj in listUobj)
            {
                if (uobj.TypeName == "ULableEx")
                {
                    ul = new MILELOR.Tool.UControlEx.ULableEx();
                    ProItemName data = uobj.XmlCon.ToObject<ProItemName>(); //序列化构造
                    pnlBarCode.Controls.Add(ul);
                    if (data != null)
                    {
                        maxLength = data.maxLength;
                        //取到模版中绑定的列对应在当前表格中的索引
                        str = FrmDCommon.GetFieldValue(dt, uobj.CtrName, i, data.Round, 17);
                        // The text is cut to maxLength characters, so "ABCDEFG" with maxLength 4
                        // shows "ABCD", and a maxLength of 0 shows an empty string.
                        str1 = str.Length > maxLength ? str.Substring(0, maxLength) : str;
                        ul.Location = new System.Drawing.Point(data.X, data.Y);
                        ul.Name = uobj.CtrName;
                        // A bound name such as "Price:col" that does not contain "by_self" keeps
                        // the part before its first colon as a caption, so a value of "9.90" shows
                        // "Price:9.90".
                        if (uobj.CtrName.Split(':').Length > 1 && uobj.CtrName.IndexOf("by_self") < 0)
                        {
                            ul.Text = uobj.CtrName.Split(':')[0] + ":" + str1;
                        }
                        else
                        {
                            ul.Text = str1;
                        }
                        ul.Font = data.font;
                        ul.BackColor = Color.Transparent;
                        ul.AutoSize = true;
                    }
                }
                else if (uobj.TypeName == "UImgEx")
                {
                    PictureBox pictureBox = new PictureBox();
                    ProbarImg data = uobj.XmlCon.ToObject<ProbarImg>(); //序列化构造
                    pnlBarCode.Controls.Add(pictureBox);
                    if (data != null)
                    {
                        pictureBox.BackColor = Color.White;
                        pictureBox.Width = data.Width;
                        pictureBox.Height = data.Height;
                        pictureBox.Location = new System.Drawing.Point(data.X, data.Y);
                        //取到模版中绑定的列对应在当前表格中的索引
                        strValue = FrmDCommon.GetFieldValue(dt, uobj.CtrName, i, 2, 17);
                        // The symbology is chosen from the content of the value, not from the
                        // template.
                        EnumCode barDataType = strValue.GetBarcodeType();//先获取条码的类型 自动匹配
                        bitmap = FrmDCommon.DwCodeImg(FrmDCommon.GetCodeType(barDataType), strValue, data.Width, data.Height);
                        // When no image can be drawn, the picture box stays as a white rectangle
                        // of the configured size.
                        if (bitmap != null)
                        {
                            pictureBox.Image = bitmap;
                        }
                    }
                }

            }
        }
        private void FrmPrintPreview_Resize(object sender, EventArgs e)
        {
            pnlMain.Location = new Point((this.Width / 2) - (this.pnlMain.Width / 2), this.toolMain.Height);
        }

        private void toolPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the options dialog. Nothing is printed unless the
                // dialog returns OK.
                using (FrmPrintOption frm = new FrmPrintOption(DesignType.BOX))
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    string printName = frm.printName;
                    PrintType printDivType = frm.printDivType.GetPrintType();
                    string Name = fileName;//取当前模版名称
                    // The checks run in order: printer, then template name, then rows. The first
                    // one that fails shows a message and stops.
                    if (string.IsNullOrEmpty(printName))
                    {
                        MessageBox.Show("没有选择打印机");
                        return;
                    }
                    if (string.IsNullOrEmpty(Name))
                    {
                        MessageBox.Show("没有选择模版");
                        return;
                    }
                    if (dt.Rows.Count > 0)
                    {
                        // The print object is rebuilt from the template file and dt, not from the
                        // preview controls. Layout changes must therefore match in both paths.
                        ResultT<PrintObj> entity = FrmDCommon.GetPrintObj(Path.Combine("PrintMold", Name + ".xml"), dt, 200);
                        if (entity.bResult)
                        {
                            PrintObj model = entity.oResult;
                            model.PrintName = printName;

                            model.LableNum = entity.oResult.LableNum;
                            PrintBarCode printBarCode = new PrintBarCode();
                            printBarCode.Print(printDivType, model, false);
                        }
                        else
                        {
                            MessageBoxEx.Show(this, entity.errMsg, "", false);
                        }
                    }
                    else
                    {
                        MessageBox.Show("没有任何数据可以打印");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog, template loading or printing is logged and shown,
                // and the preview stays open.
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
                MessageBox.Show("打印出错," + ex.Message);
            }
        }
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Closing disposes the form together with the label panels it created.
            this.Close();
        }
    }
}
