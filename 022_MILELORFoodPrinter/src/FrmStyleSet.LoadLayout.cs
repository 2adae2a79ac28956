using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using System.Xml;
using MILELOR.Utility;
using MILELOR.Food.Printer.BLL;

namespace MILELOR.Food.Printer
{
    public partial class FrmStyleSet : FrmBase
    {
        /// <summary>
        /// 根据单据类型初始化控键
        /// </summary>
        /// <param name="xmldoc"></param>
        private void LoadXml(XmlDocument xmldoc)
        {
            // The loop looks only at the direct children of the root element, and each child is
            // handled by its element name. Elements named "row" carry one header or footer field,
            // chosen by their "id" attribute. An element named "ul" carries the whole dish detail
            // layout. Any other element name is ignored. Controls that no element touches keep
            // whatever state they already had.
            XmlElement rootNode = xmldoc.DocumentElement; //获取根节点
            XmlNodeList topM = rootNode.ChildNodes;
            foreach (XmlNode node in topM)//遍历所有子节点
            {
                string type = node.Name;
                if (type == "row")
                {
                    #region  小票头初始化控键
                    // The "id" attribute is required, but "display" is optional. The row is
                    // treated as shown unless "display" exists and equals exactly "none". For
                    // example, display="block" or no attribute at all gives check = true.
                    string rowName = Utils.ToStringEx(node.Attributes["id"].Value);
                    XmlAttribute attrDisplay = node.Attributes["display"];
                    string display = string.Empty;
                    if (attrDisplay != null)
                    {

                        display = Utils.ToStringEx(node.Attributes["display"].Value);
                    }

                    bool check = true;
                    if (display == "none")
                    {
                        check = false;
                    }
                    // Each row id selects the checkbox, font-size combo and caption textbox for
                    // that field. Some ids here differ from the checkbox Tag strings that
                    // GetPosPrintDetail switches on: "sheet" versus "sheetNo", "flow" versus
                    // "flowId", "operdate" versus "orderDate" and "ordermark" versus "remark".
                    // Both switches reach the same controls, so keep them in step by control, not
                    // by matching strings. An unknown id falls through and changes nothing.
                    switch (rowName)
                    {
                        case "title":
                            SetControl(cbxTitle, cmbTitleName, check, node, txtTitleName); break;
                        case "brandNum":
                            SetControl(cbxBrandNum, cmbBrandNum, check, node, txtBrandNum); break;
                        case "sheet":
                            SetControl(cbxsheetNo, cmbTitle, check, node, txtSheetNo); break;
                        case "flow":
                            SetControl(cbxflowId, cmbFlow, check, node, txtFlowNo); break;
                        case "sect":
                            SetControl(cbxSectName, cmbSect, check, node, txtSectName); break;
                        case "server":
                            SetControl(cbxServer, cmbServer, check, node, txtServer); break;
                        case "operdate":
                            SetControl(cbxOrderTime, cmbOrderDate, check, node, txtOrderDate); break;
                        case "ordermark":
                            SetControl(cbxOrderMark, cmbRemark, check, node, txtOrderMark); break;
                        case "people_nums":
                            SetControl(cbxpeople_nums, cmbpeople_nums, check, node, txtpeople_nums); break;
                        case "operid":
                            SetControl(cbxOperId, cmbOperId, check, node, txtOperId); break;
                        case "opertxt":
                            SetControl(cbxOperTxt, cmbOperTxt, check, node, txtOperTxt); break;
                        case "hc_no":
                            SetControl(cbxhc_no, cmbhc_no, check, node, txthc_no); break;
                        case "hcflow_id":
                            SetControl(cbxhcflow_id, cmbhcflow_id, check, node, txthcflow_id); break;
                        #region 订单底部
                        // The display flag worked out above is not passed here. SetTotalControl
                        // decides both checkboxes from the "display" text in the cell styles
                        // instead. Unlike SetControl it has no try/catch, so a missing cell or
                        // attribute throws out of LoadXml.
                        case "bottom-total":
                            SetTotalControl(cbxSumCount, cbxSumPrice, cmbBottom, cmbQntyAmt, cmbAmt, node);
                            break;
                        // For the bottom time row only the checkbox is set. No font size or
                        // caption is read from the XML for it.
                        case "bottom-time":
                            cbxDate.Checked = check;
                            break;
                        #endregion
                        // The taste row sets its own checkbox and font-size combo through
                        // SetTaste. No caption text is read for it.
                        case "tasteprint":
                            SetTaste(cbxTastePrint, cboTaseFontSize, check, node); break;
                    }
                    #endregion
                }
                else if (type == "ul") //菜单详情
                {
                    #region 菜单详情

                    // The second cell of the first detail row holds a semicolon-separated style.
                    // Only a "line-feed" entry matters here, and it drives cbxTaste. Example:
                    // "font-size:medium;line-feed:0" splits into two entries; "line-feed:0" gives
                    // "0", so the box is cleared. Any other value, such as "1" or " 0" with a
                    // leading space, checks it. With no line-feed entry, cbxTaste keeps its state.
                    string style = Utils.ToStringEx(node.FirstChild.FirstChild.FirstChild.NextSibling.Attributes["style"].Value);
                    string[] array = style.Split(';');
                    XmlNode orderAskParas;
                    for (int i = 0; i < array.Length; i++)
                    {
                        if (array[i].IndexOf("line-feed") != -1)
                        {
                            // The value is whatever follows the first colon, up to any second
                            // colon, and it is not trimmed. Because of this, only the exact text
                            // "0" clears the box.
                            string cur=array[i].Split(':')[1];
                            switch (cur)
                            {
                                case "1":
                                    this.cbxTaste.Checked = true;
                                    break;
                                case "0":
                                    this.cbxTaste.Checked = false;
                                    break;
                                default:
                                    this.cbxTaste.Checked = true;
                                    break;
                            }
                        }
                    }

                    // The third cell holds the return-reason column. Its checkbox is visible only
                    // when print_style equals the decimal string of PrintStyle.ReceiptFive's
                    // integer value. Whether it is checked depends only on the cell's style: any
                    // occurrence of the text "display", whatever its value, clears it. When the
                    // cell is absent, the checked state is left alone.
                    orderAskParas = node.FirstChild.FirstChild.FirstChild.NextSibling.NextSibling;//当为退菜单时才显示退菜原因
                    if (print_style == Utils.ToStringEx((int)PrintStyle.ReceiptFive))
                    {
                        cbxReturnTxt.Visible = true;
                    }
                    else
                    {
                        cbxReturnTxt.Visible = false;
                    }
                    if (orderAskParas != null)
                    {
                        string orderAskStyle = Utils.ToStringEx(orderAskParas.Attributes["style"].Value);
                        if (orderAskStyle.IndexOf("display") != -1)
                        {
                            cbxReturnTxt.Checked = false;
                        }
                        else
                        {
                            cbxReturnTxt.Checked = true;
                        }
                    }

                    // The fourth cell is the dish memo column. It is taken as null when the third
                    // cell is missing, so the later null check covers both cases.
                    XmlNode memoNode = orderAskParas == null ? null : orderAskParas.NextSibling;//点菜单详情 菜备注标题文字

                    // The memo checkbox and its caption box are shown only for the
                    // PrintStyle.OrderChord sheet type, compared as the decimal string of the enum
                    // value. They are set whether or not a memo cell exists.
                    if (print_style == Utils.ToStringEx((int)PrintStyle.OrderChord))
                    {
                        this.cbxSaleMemoTxt.Visible=this.txtSaleMemo.Visible = true;//点菜备注标签型才显示
                    }
                    else
                    {
                        this.cbxSaleMemoTxt.Visible = this.txtSaleMemo.Visible = false;
                    }
                    if (memoNode != null)
                    {
                        string str = Utils.ToStringEx(memoNode.Attributes["style"].Value);
                        if (str.IndexOf("display") != -1)
                        {
                            cbxSaleMemoTxt.Checked = false;
                        }
                        else
                        {
                            cbxSaleMemoTxt.Checked = true;
                            // This path reaches the same fourth cell as memoNode. Its inner text,
                            // with every colon removed, becomes the caption; for example "备注:"
                            // becomes "备注". The caption is only loaded when the column is shown,
                            // so a hidden column keeps the previous caption.
                            this.txtSaleMemo.Text = Utils.ToStringEx(node.FirstChild.FirstChild.FirstChild.NextSibling.NextSibling.NextSibling.InnerText).Replace(":", "");//备注列
                        }
                    }
                    else
                    {
                        cbxSaleMemoTxt.Checked = false;
                        // When there is no memo cell, the column is unchecked and the caption
                        // falls back to the default label.
                        this.txtSaleMemo.Text = "备注";
                    }


                    // The font size of the first cell sets cmbDetail. GetPosPrintDetail uses that
                    // one combo for every detail column: qnty, unit, price, orgprice, returntxt
                    // and salememo. Index 0, 1 and 2 stand for large, medium and small. An
                    // unrecognised size leaves the current selection, unlike SetControl, which
                    // falls back to medium.
                    string detailMenu = Utils.ToStringEx(node.FirstChild.FirstChild.FirstChild.Attributes["style"].Value);
                    string[] Menus = detailMenu.Split(';');
                    for (int i = 0; i < Menus.Length; i++)
                    {
                        if (Menus[i].IndexOf("font-size") != -1)
                        {
                            string cur = Menus[i].Split(':')[1];
                            switch (cur)
                            {
                                case "large":
                                    cmbDetail.SelectedIndex = 0; break;
                                case "medium":
                                    cmbDetail.SelectedIndex = 1; break;
                                case "small":
                                    cmbDetail.SelectedIndex = 2; break;
                            }
                        }
                    }

                    #region 数量
                    // The last row under the node's first child holds the numeric cells. In order
                    // they are quantity, unit and price, and its last cell is the original price.
                    // A "display" anywhere in a cell's style unchecks that column.
                    string detailstyle = Utils.ToStringEx(node.FirstChild.LastChild.FirstChild.Attributes["style"].Value);
                    if (detailstyle.IndexOf("display") != -1)
                    {
                        cbxFoodNum.Checked = false;
                    }
                    else
                    {
                        cbxFoodNum.Checked = true;
                    }
                    //<td align="right" style="width:80px" formatstring="F1">2.0</td>

                    string detailstring = Utils.ToStringEx(node.FirstChild.LastChild.FirstChild.Attributes["formatstring"].Value);
                    // The formatstring F0, F1 or F2 picks index 0, 1 or 2, which equals the
                    // decimal count. GetRound later reads the combo's text, expecting "0位", "1位"
                    // and "2位", so the combo items must be in that order for a load and save round
                    // trip to keep the digits. Any other format leaves the selection unchanged.
                    switch (detailstring)
                    {
                        case "F0":
                            cmbQnty.SelectedIndex = 0; break;
                        case "F1":
                            cmbQnty.SelectedIndex = 1; break;
                        case "F2":
                            cmbQnty.SelectedIndex = 2; break;
                    }
                    #endregion

                    #region 单位
                    // The second numeric cell is the unit column. Only its visibility is read,
                    // because the unit has no decimal setting.
                    string detailunitStyle = Utils.ToStringEx(node.FirstChild.LastChild.FirstChild.NextSibling.Attributes["style"].Value);
                    if (detailunitStyle.IndexOf("display") != -1)
                    {
                        cbxFoodUnit.Checked = false;
                    }
                    else
                    {
                        cbxFoodUnit.Checked = true;
                    }
                    #endregion

                    #region 价格

                    // The third numeric cell is the unit price. Its style sets visibility, and its
                    // formatstring sets the price decimals in the same F0–F2 to index 0–2 way as
                    // quantity.
                    string detailpriceStyle = Utils.ToStringEx(node.FirstChild.LastChild.FirstChild.NextSibling.NextSibling.Attributes["style"].Value);
                    if (detailpriceStyle.IndexOf("display") != -1)
                    {
                        cbxFoodPrice.Checked = false;
                    }
                    else
                    {
                        cbxFoodPrice.Checked = true;
                    }
                    string detailpricestring = Utils.ToStringEx(node.FirstChild.LastChild.FirstChild.NextSibling.NextSibling.Attributes["formatstring"].Value);
                    switch (detailpricestring)
                    {
                        case "F0":
                            cmbPrice.SelectedIndex = 0; break;
                        case "F1":
                            cmbPrice.SelectedIndex = 1; break;
                        case "F2":
                            cmbPrice.SelectedIndex = 2; break;
                    }
                    #endregion

                    #region 菜品原价

                    // The original price is read from the row's last cell rather than by position.
                    // When the row has only three cells, this reads the same cell as the price.
                    string foodOrPriceStyle = Utils.ToStringEx(node.FirstChild.LastChild.LastChild.Attributes["style"].Value);
                    if (foodOrPriceStyle.IndexOf("display") != -1)
                    {
                        cbxFoodOrgPrice.Checked = false;
                    }
                    else
                    {
                        cbxFoodOrgPrice.Checked = true;
                    }
                    string foodOrPriceString = Utils.ToStringEx(node.FirstChild.LastChild.LastChild.Attributes["formatstring"].Value);
                    switch (foodOrPriceString)
                    {
                        case "F0":
                            cmbOrgPrice.SelectedIndex = 0; break;
                        case "F1":
                            cmbOrgPrice.SelectedIndex = 1; break;
                        case "F2":
                            cmbOrgPrice.SelectedIndex = 2; break;
                    }
                    #endregion


                    #endregion

                }
            }
        }


        /// <summary>
        /// This works like SetControl, but has no caption textbox and receives its controls already
        /// typed. The checkbox is set first, so when reading the style throws, the box stays
        /// updated while the combo does not. The exception is logged and swallowed. An unrecognised
        /// font-size value selects index 1 (medium), and a style with no font-size entry leaves the
        /// combo unchanged.
        /// </summary>
        private void SetTaste(CheckBox chk, ComboBox cmb, bool flag, XmlNode node)
        {
            try
            {
                chk.Checked = flag;
                string str = Utils.ToStringEx(node.FirstChild.FirstChild.Attributes["style"].Value);
                string[] array = str.Split(';');
                for (int i = 0; i < array.Length; i++)
                {
                    if (array[i].IndexOf("font-size") != -1)
                    {
                        string curStr = array[i].Split(':')[1];
                        switch (curStr)
                        {
                            case "large":
                                cmb.SelectedIndex = 0; break;
                            case "medium":
                                cmb.SelectedIndex = 1; break;
                            case "small":
                                cmb.SelectedIndex = 2; break;
                            default:
                                cmb.SelectedIndex = 1; break;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }



        /// <summary>
        /// The first argument must be a CheckBox and the second a ComboBox; they are cast with
        /// "as". The optional textbox gets the first grandchild's inner text with every colon
        /// removed; for example "单号:" becomes "单号". The same grandchild's style sets the font-size
        /// combo: large, medium and small give 0, 1 and 2, and anything else gives 1. Any
        /// exception, such as a missing style attribute, is logged and swallowed after the earlier
        /// steps have already run.
        /// </summary>
        private void SetControl(Control a, Control b, bool flag, XmlNode node, TextBox textbox = null)
        {
            try
            {
                var cbx = a as CheckBox;
                cbx.Checked = flag;
                var cmb = b as ComboBox;
                if (textbox != null)
                {
                    textbox.Text = Utils.ToStringEx(node.FirstChild.FirstChild.InnerText).Replace(":", "");
                }
                string str = Utils.ToStringEx(node.FirstChild.FirstChild.Attributes["style"].Value);
                string[] array = str.Split(';');
                for (int i = 0; i < array.Length; i++)
                {
                    if (array[i].IndexOf("font-size") != -1)
                    {
                        string curStr = array[i].Split(':')[1];
                        switch (curStr)
                        {
                            case "large":
                                cmb.SelectedIndex = 0; break;
                            case "medium":
                                cmb.SelectedIndex = 1; break;
                            case "small":
                                cmb.SelectedIndex = 2; break;
                            default:
                                cmb.SelectedIndex = 1; break;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }


        /// <summary>
        /// The bottom total row feeds two checkboxes and three combos. The node's first child's
        /// second child is the total quantity cell, and its last child is the total amount cell.
        /// Only the quantity cell's font size sets the shared cmbTotal. The fallbacks differ from
        /// other methods: an unknown font size gives index 2 (small), an unknown quantity format
        /// gives 0 decimals, and an unknown amount format gives 2 decimals.
        /// </summary>
        private void SetTotalControl(Control a, Control b, Control c, Control d, Control e, XmlNode node)
        {
            var cbxTotalCount = a as CheckBox;
            var cbxTotalPrice = b as CheckBox;
            var cmbTotal = c as ComboBox;
            var cmbTotalCount = d as ComboBox;
            var cmbTotalPrice = e as ComboBox;

            #region 店铺总量
            string bottom = Utils.ToStringEx(node.FirstChild.FirstChild.NextSibling.Attributes["style"].Value);
            string[] arrayb = bottom.Split(';');
            for (int i = 0; i < arrayb.Length; i++)
            {
                if (arrayb[i].IndexOf("font-size") != -1)
                {
                    string curStr = arrayb[i].Split(':')[1];
                    switch (curStr)
                    {
                        case "large":
                            cmbTotal.SelectedIndex = 0; break;
                        case "medium":
                            cmbTotal.SelectedIndex = 1; break;
                        case "small":
                            cmbTotal.SelectedIndex = 2; break;
                        default:
                            cmbTotal.SelectedIndex = 2; break;
                    }
                }
            }

            // The quantity checkbox follows the same style string as the font size. Any mention of
            // "display" in it unchecks the box.
            if (bottom.IndexOf("display") != -1)
            {
                cbxTotalCount.Checked = false;
            }
            else
            {
                cbxTotalCount.Checked = true;
            }

            string bottomQty = Utils.ToStringEx(node.FirstChild.FirstChild.NextSibling.Attributes["formatstring"].Value);
            switch (bottomQty)
            {
                case "F0":
                    cmbTotalCount.SelectedIndex = 0; break;
                case "F1":
                    cmbTotalCount.SelectedIndex = 1; break;
                case "F2":
                    cmbTotalCount.SelectedIndex = 2; break;
                default:
                    cmbTotalCount.SelectedIndex = 0; break;
            }
            #endregion


            #region 总金额

            // The amount cell's style only decides visibility. Its font size is ignored because
            // both totals share cmbTotal.
            string bottom1 = Utils.ToStringEx(node.FirstChild.LastChild.Attributes["style"].Value);

            if (bottom1.IndexOf("display") != -1)
            {
                cbxTotalPrice.Checked = false;
            }
            else
            {
                cbxTotalPrice.Checked = true;
            }

            string bottomPrice = Utils.ToStringEx(node.FirstChild.LastChild.Attributes["formatstring"].Value);
            switch (bottomPrice)
            {
                case "F0":
                    cmbTotalPrice.SelectedIndex = 0; break;
                case "F1":
                    cmbTotalPrice.SelectedIndex = 1; break;
                case "F2":
                    cmbTotalPrice.SelectedIndex = 2; break;
                default:
                    cmbTotalPrice.SelectedIndex = 2; break;
            }
            #endregion
        }


        /// <summary>
        /// This turns the current state of the form's controls into a PosPrinter. The preview uses
        /// it, and it is the reverse of LoadXml. A line count of 0 becomes 28: upLineCount = 0
        /// gives printSize 28, while 32 gives 32. Only GroupBoxes directly on pnlDetailPrint are
        /// visited, and printDetails keeps the order of the Controls collections, so reordering
        /// controls changes the detail order.
        /// </summary>
        private PosPrinter GetPosPrint()
        {
            PosPrinter posPrint = new PosPrinter();

            //创建小票类型
            posPrint.printType = print_style;
            //小票长度
            posPrint.printSize = Utils.ToIntEx(Utils.ToStringEx(upLineCount.Value)) == 0 ? 28 : Utils.ToIntEx(Utils.ToStringEx(upLineCount.Value));
            posPrint.printDetails = new List<PosPrintDetail>();

            PosPrintDetail ppd = null;

            foreach (Control c in pnlDetailPrint.Controls)
            {
                if (c is GroupBox)
                {
                    // The group with this caption holds options that are not detail fields, so
                    // none of its checkboxes become entries.
                    if (c.Text == "打印控制")
                    {
                        continue;
                    }
                    else if (c.Text == "单头设置")
                    {
                        // For the header group, checkboxes are read from panel1 rather than from
                        // the group itself. Only panel1's direct children are examined, so a
                        // checkbox nested deeper inside panel1 is not collected.
                        foreach (Control d in panel1.Controls)
                        {
                            if (d is CheckBox)
                            {
                                ppd = GetPosPrintDetail((CheckBox)d);
                                if (ppd != null)
                                    posPrint.printDetails.Add(ppd);

                            }
                        }
                    }
                    else
                    {
                        // For every other group, direct checkboxes are mapped at once. Any other
                        // child control is searched recursively through FindChecked.
                        foreach (Control d in c.Controls)
                        {

                            if (d is CheckBox)
                            {
                                ppd = GetPosPrintDetail((CheckBox)d);
                                if (ppd != null)
                                    posPrint.printDetails.Add(ppd);
                            }
                            else
                            {
                                FindChecked(ref posPrint, d);
                            }
                        }
                    }
                }


            }
            return posPrint;
        }
        /// <summary>
        /// 获取打印的控键
        /// </summary>
        /// <param name="print"></param>
        /// <param name="ctrl"></param>
        private void FindChecked(ref PosPrinter print, Control ctrl)
        {
            PosPrintDetail ppd = null;
            foreach (Control c in ctrl.Controls)
            {
                if (c is CheckBox)
                {
                    ppd = GetPosPrintDetail((CheckBox)c);
                    if (ppd != null)
                        print.printDetails.Add(ppd);
                }
                else
                {
                    FindChecked(ref print, c);
                }
            }
        }

        /// <summary>
        /// The checkbox's trimmed Tag chooses the entry. An untagged checkbox or an unknown tag
        /// returns null, which both callers skip, so a new field needs a case here before it
        /// reaches the printout. fontSize is copied as the combo's displayed text, not converted
        /// through GetFontStr. Text fields get round = -1, and numeric fields get the decimals from
        /// GetRound. Only title and brandNum set alignment and lineFeed.
        /// </summary>
        private PosPrintDetail GetPosPrintDetail(CheckBox cbx)
        {
            PosPrintDetail ppd = null;
            string tag = Utils.ToStringEx(cbx.Tag).Trim();

            switch (tag)
            {
                #region 标题
                case "title":
                    ppd = new PosPrintDetail();
                    ppd.fontSize = cmbTitleName.Text;
                    ppd.isPrint = cbx.Checked;
                    ppd.PrintTag = tag;
                    ppd.PrintName = this.txtTitleName.Text;
                    ppd.round = -1;
                    ppd.alignment = Alignment.center;
                    ppd.lineFeed = true;//标题回车
                    break;
                #endregion
                #region 品牌编号
                case "brandNum":
                    ppd = new PosPrintDetail();
                    ppd.fontSize = cmbBrandNum.Text;
                    ppd.PrintTag = tag;
                    ppd.PrintName = this.txtBrandNum.Text;
                    ppd.isPrint = cbx.Checked;
                    ppd.round = -1;
                    ppd.alignment = Alignment.left;//品牌编号内容居左
                    ppd.lineFeed = true;//品牌编号回车
                    break;
                #endregion
                #region 单号
                // The sheet number reads cmbTitle, the same combo that LoadXml fills from the
                // "sheet" row. cmbTitleName belongs to the title row.
                case "sheetNo":
                    ppd = new PosPrintDetail();
                    ppd.fontSize = cmbTitle.Text;
                    ppd.PrintTag = tag;
                    ppd.PrintName = this.txtSheetNo.Text;
                    ppd.isPrint = cbx.Checked;
                    ppd.round = -1;
                    break;
                #endregion
                #region 流水号
                case "flowId":
                    ppd = new PosPrintDetail();
                    ppd.isPrint = cbx.Checked;
                    ppd.fontSize = cmbFlow.Text;
                    ppd.PrintTag = tag;
                    ppd.PrintName = this.txtFlowNo.Text;
                    ppd.round = -1;
                    break;
                #endregion
                #region 档口名称
                case "sectName":
                    ppd = new PosPrintDetail();
                    ppd.isPrint = cbx.Checked;
                    ppd.fontSize = cmbSect.Text;
                    ppd.PrintTag = tag;
                    ppd.PrintName = this.txtSectName.Text;
                    ppd.round = -1;
                    break;
                #endregion
                #region 员工名称
                case "server":
                    ppd = new PosPrintDetail();
                    ppd.isPrint = cbx.Checked;
                    ppd.fontSize = cmbServer.Text;
                    ppd.PrintTag = tag;
                    ppd.PrintName = this.txtServer.Text;
                    ppd.round = -1;
                    break;
                #endregion
                #region 订单时间
                case "orderDate":
                    ppd = new PosPrintDetail();
                    ppd.fontSize = cmbOrderDate.Text;
                    ppd.PrintTag = tag;
                    ppd.PrintName = this.txtOrderDate.Text;
                    ppd.isPrint = cbx.Checked;
                    ppd.round = -1;
                    break;
                #endregion
                #region 订单标记 remark
                case "remark":
                    ppd = new PosPrintDetail();
                    ppd.isPrint = cbx.Checked;
                    ppd.fontSize = cmbRemark.Text;
                    ppd.PrintTag = tag;
                    ppd.PrintName = this.txtOrderMark.Text;
                    ppd.round = -1;
                    break;
                #endregion
                case "people_nums":
                    ppd = new PosPrintDetail();
                    ppd.isPrint = cbx.Checked;
                    ppd.fontSize = cmbpeople_nums.Text;
                    ppd.PrintTag = tag;
                    ppd.PrintName = this.txtpeople_nums.Text;
                    ppd.round = -1;
                    break;
                #region 操作员
                case "operid":
                    ppd = new PosPrintDetail();
                    ppd.isPrint = cbx.Checked;
                    ppd.fontSize = cmbOperId.Text;
                    ppd.PrintTag = tag;
                    ppd.PrintName = this.txtOperId.Text;
                    ppd.round = -1;
                    break;
                case "opertxt":
                    ppd = new PosPrintDetail();
                    ppd.isPrint = cbx.Checked;
                    ppd.fontSize = cmbOperTxt.Text;
                    ppd.PrintTag = tag;
                    ppd.PrintName = this.txtOperTxt.Text;
                    ppd.round = -1;
                    break;
                #endregion
                case "hc_no":
                    ppd = new PosPrintDetail();
                    ppd.isPrint = cbx.Checked;
                    ppd.fontSize = cmbhc_no.Text;
                    ppd.PrintTag = tag;
                    ppd.PrintName = this.txthc_no.Text;
                    ppd.round = -1;
                    break;
                case "hcflow_id":
                    ppd = new PosPrintDetail();
                    ppd.isPrint = cbx.Checked;
                    ppd.fontSize = cmbhcflow_id.Text;
                    ppd.PrintTag = tag;
                    ppd.PrintName = this.txthcflow_id.Text;
                    ppd.round = -1;
                    break;
                #region 数量
                case "qnty":
                    ppd = new PosPrintDetail();
                    ppd.isPrint = cbx.Checked;
                    ppd.fontSize = cmbDetail.Text;
                    ppd.PrintTag = tag;
                    ppd.round = GetRound(cmbQnty);
                    break;
                #endregion
                #region 单位
                // The unit, tasteprint and returntxt entries do not set round or PrintName here,
                // so those keep whatever PosPrintDetail starts with.
                case "unit":
                    ppd = new PosPrintDetail();
                    ppd.isPrint = cbx.Checked;
                    ppd.fontSize = cmbDetail.Text;
                    ppd.PrintTag = tag;
                    break;
                #endregion
                #region 价格
                case "price":
                    ppd = new PosPrintDetail();
                    ppd.isPrint = cbx.Checked;
                    ppd.fontSize = cmbDetail.Text;
                    ppd.PrintTag = tag;
                    ppd.round = GetRound(cmbPrice);
                    break;
                #endregion
                #region 原价
                case "orgprice":
                    ppd = new PosPrintDetail();
                    ppd.isPrint = cbx.Checked;
                    ppd.fontSize = cmbDetail.Text;
                    ppd.PrintTag = tag;
                    ppd.round = GetRound(cmbOrgPrice);
                    break;
                #endregion
                #region 口味
                case "tasteprint":
                    ppd = new PosPrintDetail();
                    ppd.isPrint = cbx.Checked;
                    ppd.fontSize = cboTaseFontSize.Text;
                    ppd.PrintTag = tag;
                    break;
                // The "taste" checkbox does not set isPrint. Its checked state is carried in
                // lineFeed, which mirrors how LoadXml reads it from the "line-feed" style entry.
                case "taste":
                    ppd = new PosPrintDetail();
                    ppd.PrintTag = tag;
                    ppd.lineFeed = cbx.Checked;
                    break;
                #endregion
                #region 退菜原因
                case "returntxt":
                    ppd = new PosPrintDetail();
                    ppd.isPrint = cbx.Checked;
                    ppd.fontSize = cmbDetail.Text;
                    ppd.PrintTag = tag;
                    break;
                #endregion
                #region 菜备注(点菜备注)
                case "salememo":
                    ppd = new PosPrintDetail();
                    ppd.isPrint = cbx.Checked;
                    ppd.fontSize = cmbDetail.Text;
                    ppd.PrintTag = tag;
                    ppd.PrintName = this.txtSaleMemo.Text;
                    ppd.round = -1;
                    break;
                #endregion
                #region 店铺 数量
                // Both bottom totals use cmbBottom for the font size, which is the combo
                // SetTotalControl fills as cmbTotal. Each gets its own decimal combo.
                case "qntyAmt":
                    ppd = new PosPrintDetail();
                    ppd.isPrint = cbx.Checked;
                    ppd.fontSize = cmbBottom.Text;
                    ppd.PrintTag = tag;
                    ppd.round = GetRound(cmbQntyAmt);
                    break;
                #endregion
                #region 金额
                case "priceAmt":
                    ppd = new PosPrintDetail();
                    ppd.isPrint = cbx.Checked;
                    ppd.fontSize = cmbBottom.Text;
                    ppd.PrintTag = tag;
                    ppd.round = GetRound(cmbAmt);
                    break;
                #endregion
                #region 日期
                // The bottom date shares cmbBottom's font size with the totals. It has no
                // decimals, so round is -1.
                case "date":
                    ppd = new PosPrintDetail();
                    ppd.isPrint = cbx.Checked;
                    ppd.fontSize = cmbBottom.Text;
                    ppd.PrintTag = tag;
                    ppd.round = -1;
                    break;
                #endregion
                default:
                    break;
            }
            return ppd;
        }
        /// <summary>
        /// 获取小数点位数
        /// </summary>
        /// <param name="cmb"></param>
        /// <returns></returns>
        private int GetRound(ComboBox cmb)
        {
            int round = 0;
            switch (cmb.Text)
            {
                case "0位":
                    round = 0;
                    break;
                case "1位":
                    round = 1;
                    break;
                case "2位":
                    round = 2;
                    break;
            }
            return round;
        }

        /// <summary>
        /// This turns a font-size label into "small", "large" or "medium", the same words LoadXml
        /// reads from font-size style entries. Any label other than the small and large ones,
        /// including null, gives "medium".
        /// </summary>
        private string GetFontStr(string fontSize)
        {
            string print_font_size = "medium";
            switch (fontSize)
            {
                case "小号字体":
                    print_font_size = "small";
                    break;
                case "大号字体":
                    print_font_size = "large";
                    break;
                case "中号字体":
                    print_font_size = "medium";
                    break;
                default:
                    print_font_size = "medium";
                    break;
            }
            return print_font_size;
        }

        /// <summary>
        /// Each paint rebuilds the PosPrinter from the current controls and draws it onto the panel
        /// through BizPrintContent. The two checkboxes pass the detail and item-name line-feed
        /// options straight to DrawString. Any exception is logged with a preview prefix and not
        /// rethrown, so a bad setting cannot stop the form from painting.
        /// </summary>
        private void pnlShow_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                BizPrintContent bp = new BizPrintContent();
                PosPrinter print = GetPosPrint();
                if (print != null)
                    bp.DrawString(e.Graphics, print, this.chkprintdetail.Checked, this.chkitemNameNoLinefeed.Checked);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "打印效果预览异常：" + ex);
            }
        }
        /// <summary>
        /// 重置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReset_Click(object sender, EventArgs e)
        {
            // Resetting replaces the current settings with the stored default for the selected
            // sheet type.
            Reset();
        }
        /// <summary>
        /// 重置
        /// </summary>
        private void Reset()
        {
            try
            {
                string strStyle = Utils.ToStringEx(this.cmbSheetType.SelectedItem);
                bi_printinfoParam model = new bi_printinfoParam();
                model.print_style = GetPrintStyle(strStyle);
                model.softid = 0;
                List<bi_printinfoParam> data = BizCookroomManage.SelectPrintStyle(model);
                if (data != null && data.Count > 0)
                {
                    ResetDefaultStyle(data[0]);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
    }
}
