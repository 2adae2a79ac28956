/*
 * Rebuilds, saves and reloads the layout of barcode and button controls in a panel, and supplies
 * field lists for print templates. CreateXml turns the panel's visible UImgEx and Bntex controls
 * into CtrlSelfControl records and saves them as XML. ReadLineXml loads records from
 * BarCodeDetion.xml, filters and sorts them. TransferSelfControl passes each record to AddControl
 * to recreate a control. GetNewPrintKeyValue, AddTemplateData and AddMockTemplateData build
 * template data independently of the layout methods. The only shared state is the single instance
 * and a flag set when it is created.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Tool.UControlEx;
using MILELOR.Tools.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
namespace MILELOR.Tools.HelperClass
{
    public class BarCodeHelper
    {
        /// <summary>
        /// Holds the one instance handed out by Instance; it is created on first access.
        /// </summary>
        private static BarCodeHelper _instance = null;
        /// <summary>
        /// Set only once, when the instance is created, from whether BarCodeDetion.xml exists in
        /// the startup folder; it is not refreshed if the file appears or disappears later.
        /// </summary>
        private static bool XmlExistFlag = false;
        private BarCodeHelper() { }
        static object lockObject = new object();
        public static BarCodeHelper Instance
        {
            get
            {
                if(_instance == null)
                    lock(lockObject)
                    {
                        _instance = new BarCodeHelper();
                        if(File.Exists(Path.Combine(Application.StartupPath,"BarCodeDetion.xml")))XmlExistFlag = true;
                    }
                   
                return _instance;
            }
        }
        #region 模板方法
        /// <summary>
        /// Recreates controls from loaded records. Fixed-value bar records whose posTrade is
        /// "Default" take TabIndex values from 1001 upward, and every other record takes them from
        /// 1101 upward. Only the last such bar control is removed from the result. For example,
        /// records bar, button, bar get TabIndex 1001, 1101 and 1002; the 1002 bar is dropped and
        /// the 1001 bar is kept.
        /// </summary>
        public List<Control> TransferSelfControl(CtrlBarCodeDetion barCode, string posTrade)
        {
            // Each counter is passed by ref, so AddControl raises it before use and the first
            // control of each group gets 1001 or 1101.
            int controlTotal = 1000;
            int controlTotalButton = 1100;
            List<Control> properties = new List<Control>();
            // Overwritten by every qualifying bar record, so after the loop it refers only to the
            // last one.
            Control control=null;
            foreach (CtrlSelfControl item in barCode.SelfControls)
            {
                // CreateXml always writes "Default", so records saved by it take this branch.
                if (item.posTrade == "Default") {
                    if (item.IsFixedValue && item.CtrlStyle == LeftStyle.bar)
                    {
                        control = AddControl(item, ref controlTotal);
                        properties.Add(control);
                    }
                    else
                    {
                        properties.Add(AddControl(item, ref controlTotalButton));
                    }
                }
                else
                    properties.Add(AddControl(item, ref controlTotalButton));
            }
            // Removing the last bar here leaves any earlier bars in the returned list.
            if (control != null && properties.Contains(control))
            {
                properties.Remove(control);
            }
            return properties;
        }
        /// <summary>
        /// Raises the counter first and uses the new value as the control's TabIndex. Returns a
        /// 142x40 UImgEx for bar, a 142x34 Bntex for btn, and null for any other style. Images are
        /// read from FrmBarCodeDe's resources, so those resource keys must exist there.
        /// </summary>
        private Control AddControl(CtrlSelfControl param, ref int controlTotal)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmBarCodeDe));
            controlTotal += 1;
            if (param.CtrlStyle == LeftStyle.bar)
            {

                // The ProbarImg data item has no data field and sits at 0,0 with the same 142x40
                // size as the control.
                ProbarImg propertyItem = new ProbarImg();
                propertyItem.DBFiled = null;
                propertyItem.Height = 40;
                propertyItem.Width = 142;
                propertyItem.X = 0;
                propertyItem.Y = 0;
                UImgEx uImgColorCmBar = new UImgEx();
                // uImgColorCmBar
                uImgColorCmBar.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("uImgColorCmBar.BackgroundImage")));
                uImgColorCmBar.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
                uImgColorCmBar.Dock = global::System.Windows.Forms.DockStyle.Top;
                // Name and Tag come from the record, which lets CreateXml rebuild the same Tag on
                // the next save.
                uImgColorCmBar.Name = param.CtrlName;
                uImgColorCmBar.ProItem = (global::MILELOR.Tools.Model.ProbarImg)(propertyItem);
                uImgColorCmBar.Size = new global::System.Drawing.Size(142, 40);
                uImgColorCmBar.TabIndex = controlTotal;
                uImgColorCmBar.TabStop = false;
                uImgColorCmBar.Tag = (object)param.CtrlTag;
                uImgColorCmBar.Visible = true;
                return uImgColorCmBar;

            }
            else if (param.CtrlStyle == LeftStyle.btn)
            {
                Bntex bntex5 = new global::MILELOR.Cloud.POS.ControlEx.Bntex();

                // bntex5
                bntex5.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("bntex5.BackgroundImage")));
                bntex5.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
                bntex5.BorderColor = global::System.Drawing.Color.Transparent;
                bntex5.BorderType = global::System.Windows.Forms.DockStyle.Bottom;
                bntex5.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.ESign5;
                bntex5.ButtonGotColor = Color.FromArgb(224, 224, 224);
                bntex5.ButtonLostColor = Color.FromArgb(224, 224, 224);
                bntex5.ButtonText = param.CtrlText;
                bntex5.CornerRadius = 0;
                bntex5.Dock = global::System.Windows.Forms.DockStyle.Top;
                bntex5.EnterColor = System.Drawing.Color.Green;
                bntex5.ForeColor = global::System.Drawing.Color.Black;
                bntex5.ForeFont = new global::System.Drawing.Font("宋体", 10.5F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                bntex5.Grp = 0;
                bntex5.HotKey = "";
                bntex5.Image = ((global::System.Drawing.Image)(resources.GetObject("bntex5.Image")));
                bntex5.InitialImage = ((global::System.Drawing.Image)(resources.GetObject("bntex5.InitialImage")));
                bntex5.IsPay = "0";
                bntex5.Name = param.CtrlName;
                bntex5.Size = new global::System.Drawing.Size(142, 34);
                bntex5.TabIndex = controlTotal;
                bntex5.TabStop = false;
                bntex5.Tag = (object)param.CtrlTag;
                bntex5.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
                return bntex5;
            }
            return null;
        }
        /// <summary>
        /// Walks the panel's controls from the last index to the first. TabIndex in the records
        /// counts 1, 2, 3 in that order, and only saved controls use up a number. Controls that are
        /// hidden, of another type, or a Bntex whose ButtonText equals the "数据字段" text produce no
        /// record.
        /// </summary>
        public void CreateXml(Panel pnl)
        {
            var barCode = new CtrlBarCodeDetion();
            barCode.SelfControls = new List<CtrlSelfControl>();
            var tabindex = 0;
            for (var i = pnl.Controls.Count - 1; i >= 0; i--)
            {
                Control ctrl = pnl.Controls[i];
                // A fresh record is made for every control but added to the list only by the two
                // type branches below.
                var selfControl = new CtrlSelfControl();
                if (ctrl is UImgEx)
                {
                    var uLogo = (UImgEx)ctrl;
                    if (!uLogo.Visible)
                    {
                        continue;
                    }
                    selfControl.CtrlStyle = LeftStyle.bar;
                    selfControl.CtrlName = "Uimg_" + uLogo.Tag?.ToString();
                    selfControl.CtrlText = "条码信息";
                    selfControl.CtrlTag = uLogo.Tag.ToStringEx();
                    selfControl.TabIndex = ++tabindex;
                    selfControl.IsFixedValue = true;
                    selfControl.posTrade = "Default";
                    // Bar records get ExplanID 1000, below every button ID (1100 and up), so
                    // ReadLineXml sorts them first.
                    selfControl.Explan = new CtrlExplan { Description = "条码编号", ExplanID = 1000 };
                    barCode.SelfControls.Add(selfControl);
                }
                if (ctrl is Bntex)
                {
                    var bntext = (Bntex)ctrl;
                    if (!bntext.Visible)
                    {
                        continue;
                    }
                    if (bntext.ButtonText == "数据字段")
                        continue;
                    selfControl.CtrlStyle = LeftStyle.btn;
                    selfControl.CtrlName = "btn_" + bntext.Tag?.ToString();
                    selfControl.CtrlText = bntext.ButtonText;
                    selfControl.CtrlTag = bntext.Tag.ToStringEx();
                    selfControl.TabIndex = ++tabindex;
                    selfControl.IsFixedValue = true;
                    selfControl.posTrade = "Default";
                    selfControl.Explan = new CtrlExplan();
                    // These checks test the leading digits of the button's own TabIndex as text. For
                    // example, both 1150 and 1157 start with "115" and map to 1150. The checks run in
                    // order, and anything unmatched falls back to 1100.
                    if (bntext.TabIndex.ToStringEx().StartsWith("115"))
                    {
                        selfControl.Explan.Description = "操作编号";
                        selfControl.Explan.ExplanID = 1150;
                    }
                    else if (bntext.TabIndex.ToStringEx().StartsWith("116"))
                    {
                        selfControl.Explan.Description = "供应商编号";
                        selfControl.Explan.ExplanID = 1160;
                    }
                    else if (bntext.TabIndex.ToStringEx().StartsWith("118"))
                    {
                        selfControl.Explan.Description = "备注编号";
                        selfControl.Explan.ExplanID = 1180;
                    }
                    else if (bntext.TabIndex.ToStringEx().StartsWith("1199"))
                    {
                        // The prefix here has four digits, so values such as 1190 to 1198 do not
                        // match it and fall through to 1100.
                        selfControl.Explan.Description = "自定义编号";
                        selfControl.Explan.ExplanID = 1199;
                    }
                    else
                    {
                        // A button recreated by TransferSelfControl with TabIndex 1101 starts with
                        // "110", matches no prefix and lands here with ID 1100.
                        selfControl.Explan.Description = "基础编号";
                        selfControl.Explan.ExplanID = 1100;
                    }
                    barCode.SelfControls.Add(selfControl);
                }

            }
            // Writes the collected records under the file name BarCodeDetion_xyz.xml.
            Xml.SaveConfig<CtrlBarCodeDetion>(barCode, "", "BarCodeDetion_xyz.xml");
        }
        /// <summary>
        /// Returns null and leaves isOpenLeft untouched when BarCodeDetion.xml is absent from the
        /// startup folder. Otherwise it sets isOpenLeft to true and keeps only records that have an
        /// Explan with a nonzero ExplanID.
        /// </summary>
        public CtrlBarCodeDetion ReadLineXml(ref bool isOpenLeft)
        {
            CtrlBarCodeDetion barCodeSave=null;
            if (File.Exists(Path.Combine(Application.StartupPath, "BarCodeDetion.xml"))) 
            {
                barCodeSave = Xml.LoadConfig<CtrlBarCodeDetion>("BarCodeDetion.xml");
                // OrderBy and ThenBy are stable. IDs and TabIndex values 1150/2, 1000/3 and 1150/1
                // come out as 1000/3, 1150/1, 1150/2.
                barCodeSave.SelfControls = barCodeSave.SelfControls.Where(t => t.Explan != null && t.Explan.ExplanID != 0)
                                                               .OrderBy(t => t.Explan.ExplanID)
                                                               .ThenBy(t => t.TabIndex)
                                                               .ToList();
                isOpenLeft = true;
            }
            return barCodeSave;
        }
        //添加模板数据
        public void AddTemplateData(StringBuilder templateData, string EName, string CName, string DataType)
        {
            // Appends one Field element with EName, CName and DataType children in that order; it
            // adds no enclosing element.
            templateData.Append("<Field>");
            templateData.AppendFormat("<EName>{0}</EName>", EName);
            templateData.AppendFormat("<CName>{0}</CName>", CName);
            templateData.AppendFormat("<DataType>{0}</DataType>", DataType);
            templateData.Append("</Field>");
        }
        public void AddMockTemplateData(StringBuilder templateData, object mock)
        {
            // AppendFormat renders a null mock as an empty Value element.
            templateData.AppendFormat("<Value>{0}</Value>", mock);

        }
        public Dictionary<string,string> GetNewPrintKeyValue(bool isCloth)
        {
            // Dictionary.Add throws on a repeated key, so every template label below must stay
            // unique.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // The colour, size and fabric fields are clothing's only: the print screens' rows have those columns only then.
            dic.Add("序列号", "order_num");
            dic.Add("条码数字", "item_barcode");
            //模板字段和接口传递数据匹配
            dic.Add("商品名字", "item_name");
            dic.Add("货号", "item_subno");
            dic.Add("品牌", "brand_name");
            dic.Add("单位", "unit_no");
            dic.Add("规格", "item_size");
            dic.Add("售价", "sale_prc");
            dic.Add("原价", "org_prc");
            dic.Add("会员价", "vip_prc");
            dic.Add("供应商", "sup_name");
            dic.Add("产地", "item_area");
            dic.Add("货商编号", "sup_no");
            // With isCloth the dictionary holds 32 entries; without it, 27.
            if (isCloth)
            {
                dic.Add("色码", "colorcm_bar");
                dic.Add("颜色", "color_name");
                dic.Add("尺码", "cm_name");
                dic.Add("面料", "fabric");
                dic.Add("底料", "base_fabric");
            }
            dic.Add("备注", "item_memo");
            dic.Add("备注1", "str_memo1");
            dic.Add("备注2", "str_memo2");
            dic.Add("备注3", "str_memo3");
            dic.Add("数字备注1", "num_memo1");

            dic.Add("数字备注2", "num_memo2");
            dic.Add("数字备注3", "num_memo3");
            dic.Add("年份", "item_year");
            dic.Add("季节", "item_season");
            dic.Add("性别", "item_sex");
            dic.Add("辅助条码", "barAssist");
            dic.Add("二级会员价", "vip_prc2");
            dic.Add("三级会员价", "vip_prc3");
            dic.Add("类别", "cls_no");

            return dic;
        }
        #endregion
    }
    /// <summary>
    /// Root object that is saved to and loaded from the XML file.
    /// </summary>
    public class CtrlBarCodeDetion
    {
        /// <summary>
        /// Null on a new instance; CreateXml assigns a list before saving.
        /// </summary>
        public List<CtrlSelfControl> SelfControls;
    }
    /// <summary>
    /// One saved control. TabIndex here is the 1-based save order from CreateXml, not the control's
    /// own TabIndex.
    /// </summary>
    public class CtrlSelfControl
    {   //种类
        public LeftStyle CtrlStyle { get; set; }
        //名字
        public string CtrlName { get; set; }
        //文本
        public string CtrlText { get; set; }
        //标记
        public string CtrlTag { get; set; }
        //顺序
        public int TabIndex { get; set; }
        //是否固定值
        public bool IsFixedValue { get; set; }
        //交易类型
        public string posTrade { get; set; }
        //标签说明
        public CtrlExplan Explan { get; set; }
    }

    /// <summary>
    /// ExplanID groups records and drives the load order; ReadLineXml discards records whose ID is
    /// 0.
    /// </summary>
    public class CtrlExplan
    {
        //说明
        public string Description { get; set; }
        //编号
        public int ExplanID { get; set; }
    }
    /// <summary>
    /// 按钮底栏样式枚举
    /// </summary>
    public enum LeftStyle
    {
        /// <summary>
        /// 条形码
        /// </summary>
        bar,
        /// <summary>
        /// 按钮
        /// </summary>
        btn
    }
}
