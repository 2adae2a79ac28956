/*
 * Turns a receipt style XML into an ordered list of print details on a PosPrinter, and sends print
 * jobs to a driver or network printer chosen by type code and model string. LoadStyle walks the
 * root's child elements and appends one or more PosPrintDetail entries for each recognised
 * element, using GetPosPrinter, GetRound and GetFontSize. GetPostPrintDetail later finds those
 * entries by tag. PrintOut and IsConn dispatch on the model string, and IsConn records the model
 * and the last connection error in static fields shared by all instances. CutQty and GetPrintLen
 * format quantities and clamp line widths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.Model;
using System.Xml;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Device.ThreadPrint
{
    public class PrintCommon
    {
        /// <summary>
        /// Every IsConn call sets this to the model it was given. Being static, the value is shared
        /// by all PrintCommon instances.
        /// </summary>
        public static string printModel = "";

        /// <summary>
        /// Returns true only when the selected printer reports success. Type "01" goes to the
        /// driver printer, "02" picks a network printer by exact model string, and "03" or any
        /// other type does nothing and returns false. The printer objects are created anew on each
        /// call, and any exception is logged with false returned.
        /// </summary>
        public bool PrintOut(List<pos_printdetailParam> lstPrint,PosPrinter posPrinter,string PrintType,string PrintModel, List<PrintText> printTexts = null, List<vip_infoParam> lstvip_info = null)
        {
            IpBWPrinter bwPrint = new IpBWPrinter();
            IpBYPrinter byPrint = new IpBYPrinter();

            DrivePrinter tdPrint = new DrivePrinter();

            bool PrintFlag = false;
            try
            {
                if (PrintType == "01")
                {
                   PrintFlag= tdPrint.PrintOut(lstPrint, posPrinter);
                }
                else if (PrintType == "02")
                {
                    // Three model strings go to the same network printer class, which also
                    // receives the extra text lines. The remaining listed model goes to the other
                    // class, which takes no text lines, and an unlisted model leaves the result
                    // false.
                    switch (PrintModel)
                    {
                          // The till's settings screens list this 325-L model as "Contoso CT325-L" (076 FrmSetup) and "示例 TP325-L" (FrmSetupNew).
                          case "Contoso CT325-L":
                          case "示例 TP325-L":
						  case "智百威 ZBW325-L":
                          PrintFlag = bwPrint.PrintOut(lstPrint, posPrinter, printTexts, lstvip_info);
                          break;
						  case "北洋 BTP-M388":
                          PrintFlag = byPrint.PrintOut(lstPrint, posPrinter, lstvip_info);
                          break;
                        default:
                          break;
                    }
                }
                else if (PrintType == "03")
                {
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(),ex);
            }

            return PrintFlag;
        }

        /// <summary>
        /// 测试连接
        /// </summary>
        /// <param name="sIP"></param>
        /// <returns></returns>
        public bool IsConn(string sIP,string sPrintModel="")
        {
            // Unknown or empty models fall to the default branch and are tested with the same
            // class as the first listed model. lasterror is updated only by the second listed
            // model and the default branch; the first listed model's branch leaves it at whatever
            // an earlier call stored.
            bool flag = false;
            printModel = sPrintModel;
            IpBWPrinter bwPrint = new IpBWPrinter();
            IpBYPrinter byPrint = new IpBYPrinter();

            switch (sPrintModel)
            {                
					 case "智百威 ZBW325-L":
                    flag = bwPrint.IsConn(sIP).bResult;
                       break;
					 case "北洋 BTP-M388":
                    flag = byPrint.IsConn(sIP).bResult;
                    lasterror = byPrint.IsConn(sIP).errMsg;
                       break;
                default:
                    flag = bwPrint.IsConn(sIP).bResult;
                    lasterror = bwPrint.IsConn(sIP).errMsg;
                    break;
            }


            return flag;
        }

        /// <summary>
        /// Static, so one value is shared by all instances and calls. It starts as "no error" and
        /// is overwritten by IsConn.
        /// </summary>
        public static string lasterror="no error";

        /// <summary>
        /// Calls Close on a newly created instance of each of the two network printer classes, one
        /// after the other.
        /// </summary>
        public void Close()
        {
            IpBWPrinter bwPrint = new IpBWPrinter();
            IpBYPrinter byPrint = new IpBYPrinter();

            bwPrint.Close();
            byPrint.Close();
        }
        /// <summary>
        /// 解析xml样式
        /// </summary>
        /// <param name="xmlstr"></param>
        public void LoadStyle(string xmlstr, ref PosPrinter posPrinter)
        {
            // Any exception is caught and logged, for example from malformed XML or from an
            // element lacking an expected child or attribute. Details appended before the failure
            // stay in the list.
            try
            {
                // A fresh list is made on each call, so loading a style replaces the details from
                // an earlier load rather than adding to them.
                posPrinter.printDetails = new List<PosPrintDetail>();
                PosPrintDetail posDetail = null;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlstr);
                if (doc != null && xmlstr!="")
                {
                    XmlElement xmlRoot = doc.DocumentElement;
                    // The root's style attribute is required and holds ';'-separated name:value
                    // pairs. For example "width:48;temp:80" sets printSize to 48 and printTemp to
                    // "80". A part matches when it contains the name anywhere, and the value taken
                    // is the text after the first ':'.
                    string rootStyle = Utils.ToStringEx(xmlRoot.Attributes["style"].Value);

                    var style=rootStyle.Split(';');
                    if (style != null)
                    {
                        for (int i = 0; i < style.Length; i++)
                        {
                            if (style[i].IndexOf("width") != -1)
                            {
                                posPrinter.printSize = Utils.ToIntEx(style[i].Split(':')[1]);
                            }
                            if (style[i].IndexOf("temp") != -1)
                            {
                                posPrinter.printTemp = style[i].Split(':')[1];
                            }
                        }
                    }
                    
                    // Each child element takes its role from the element name and must carry an id
                    // attribute. Role and id decide which tags are appended and in what order, and
                    // that order becomes the order of printDetails.
                    XmlNodeList nodeList = xmlRoot.ChildNodes;
                    foreach (XmlNode node in nodeList)
                    {
                        posDetail = new PosPrintDetail();
                        string nodeRole = node.Name; //节点属性
                        string nodeId = node.Attributes["id"].Value.ToString();// 节点id
                        XmlAttribute display=node.Attributes["display"];
                        string str = string.Empty;
                        

                        if(display!=null)
                        {
                            str = Utils.ToStringEx(node.Attributes["display"].Value);
                        }

                        // Only the exact value "none" hides the element; a missing display
                        // attribute or any other value keeps it printed.
                        bool isPrint = true;
                        if (str == "none")
                        {
                            isPrint = false;
                        }
                        posDetail.isPrint = isPrint;
                        
                        // A row is handled one of two ways depending on whether it has a display
                        // attribute at all, not on that attribute's value. With one, only a tag is
                        // recorded; without one, the label and font size are also read from the
                        // element's content.
                        if (nodeRole == "row")
                        {                           
                             if(display!=null)
                             {
                                switch (nodeId)
                                {
                                    case "title":           // 打印标题
                                    case "brandNum":// 品牌编号
                                    case "sheet":           // 输出账号
                                    case "flow":            // 打印流水
                                    case "sect":            // 营业点名称
                                    case "server":          // 服务员编号| 初级版(开启)
                                    case "memo":            // 团队备注
                                    case "operdate":        // 打帐时间| 初级版(关闭)
                                    case "ordermark": //订单备注
                                    case "separateTop":                         
                                    case "separateEnd":
                                        posDetail.PrintTag = nodeId;
                                        posPrinter.printDetails.Add(posDetail);
                                        break;
                                    // This one element yields two details: the total quantity with
                                    // no decimals and the total price with two.
                                    case "bottom-total":    // 产生总数和总价
                                        posDetail.PrintTag = "totalNum";
                                        posDetail.round = 0;
                                        posPrinter.printDetails.Add(posDetail);
                                        posDetail = new PosPrintDetail();
                                        posDetail.PrintTag = "totalPri";
                                        posDetail.round = 2;
                                        posPrinter.printDetails.Add(posDetail);
                                        break;
                                    // The time row is stored under the tag "date" rather than
                                    // under its id.
                                    case "bottom-time":     // 时间提打
                                        posDetail.PrintTag = "date";
                                        posPrinter.printDetails.Add(posDetail);
                                        break;
                                    default:
                                        break;
                                }
                             }
                             else
                             {
                                // The first group records label and font with lineFeed false, and
                                // the second group records them with lineFeed true. Some ids
                                // differ across the groups only by capital letters, such as "sect"
                                // and "Sect", so case decides the line feed. "operid" and
                                // "opertxt" are recognised only in this branch.
                                switch (nodeId)
                                {
                                    case "title":           // 打印标题
                                    case "brandNum":        // 品牌编号
                                    case "sheet":           // 输出账号
                                    case "flow":            // 打印流水
                                    case "sect":            // 营业点名称
                                    case "server":          // 服务员编号| 初级版(开启)
                                    case "memo":            // 团队备注
                                    case "operdate":        // 打帐时间| 初级版(关闭)
                                    case "ordermark":        //订单备注
                                    case "operid":
                                    case "opertxt":
                                    GetPosPrinter(nodeId, node, posDetail, ref posPrinter, false);                            
                                    break;

                                 case "xpbt1":		
                                 case "xpbt2":   
                                 case "WorkNumber":    
                                 case "MachineNumber":   
                                 case "Sect":            // 营业点
                                 case "Desk":            // 台号
                                 case "Sheet_no":      // 账单
                                 case "OrderTime":     //下单时间
                                 case "EndTime":       //结帐时间                         
                                    GetPosPrinter(nodeId, node, posDetail, ref posPrinter,true);                               
                                    break;
                                    case "bottom-total":    // 产生总数和总价
                                    // The total row's layout is fixed: inside its first child, the
                                    // second child describes the quantity and the last child
                                    // describes the price, and each needs style and formatstring
                                    // attributes. The word "display" anywhere in a style string
                                    // hides that part, whatever its value.
                                    var nodeTotalStyle = node.FirstChild.FirstChild.NextSibling.Attributes["style"].Value.ToString();
                                    var style2 = nodeTotalStyle.Split(';');
                                for (int i = 0; i < style2.Length; i++)
                                {
                                    if (style2[i].IndexOf("font-size") != -1)
                                    {
                                        string fontSize = style2[i].Split(':')[1];
                                        posDetail.fontSize = GetFontSize(fontSize);
                                    }
                                }
                                if (nodeTotalStyle.IndexOf("display") != -1)
                                {
                                    posDetail.isPrint = false;
                                }
                                else
                                {
                                    posDetail.isPrint = true;
                                }
                                var totalformat = node.FirstChild.FirstChild.NextSibling.Attributes["formatstring"].Value.ToString();
                                // For example, formatstring "F1" gives 1 decimal place, and an
                                // unrecognised format gives 2.
                                posDetail.round = GetRound(totalformat);
                                posDetail.PrintTag = "totalNum";
                                posPrinter.printDetails.Add(posDetail);
                                    // A new detail is needed here because the quantity detail is
                                    // already in the list and would otherwise be changed.
                                    posDetail = new PosPrintDetail();
                                    var nodePriStyle = node.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                var style3 = nodePriStyle.Split(';');
                                for (int i = 0; i < style3.Length; i++)
                                {
                                    if (style3[i].IndexOf("font-size") != -1)
                                    {
                                        string fontSize = style3[i].Split(':')[1];
                                        posDetail.fontSize = GetFontSize(fontSize);
                                    }
                                }
                                if (nodePriStyle.IndexOf("display") != -1)
                                {
                                    posDetail.isPrint = false;
                                }
                                else
                                {
                                    posDetail.isPrint = true;
                                }
                                var priformat = node.FirstChild.LastChild.Attributes["formatstring"].Value.ToString();
                                posDetail.round = GetRound(priformat);
                                posDetail.PrintTag = "totalPri";
                                posPrinter.printDetails.Add(posDetail);
                                  break;
                                    case "bottom-time":     // 时间提打
                                        // The time row is recorded under the tag "date" with
                                        // lineFeed false, unlike the ids that keep their own name.
                                        GetPosPrinter("date", node, posDetail, ref posPrinter);                                     
                                        break;
                                    case "separateTop":       // 分割线                                        
                                      // Separator lines always use the small font, the same label
                                      // GetFontSize returns for "small".
                                      posDetail.fontSize= "小号字体";
                                      posDetail.PrintTag = nodeId;
                                      if (posPrinter.printType != null)
                                      {
                                          // For these two print types the tag is capitalised, so
                                          // the separator is stored as "SeparateTop" rather than
                                          // "separateTop". printType must be set on posPrinter
                                          // before LoadStyle runs for this to apply.
                                          if (posPrinter.printType.Equals("预打账单") || posPrinter.printType.Equals("结账单"))
                                          {
                                              posDetail.PrintTag = "SeparateTop";
                                          }
                                      }
                                      posPrinter.printDetails.Add(posDetail);
                                     break;
                                    case "separateEnd":       // 分割线
                                      posDetail.fontSize= "小号字体";
                                      posDetail.PrintTag = nodeId;
                                      if (posPrinter.printType != null)
                                      {
                                          if (posPrinter.printType.Equals("预打账单") || posPrinter.printType.Equals("结账单"))
                                          {
                                              posDetail.PrintTag = "SeparateEnd";
                                          }
                                      }
                                      posPrinter.printDetails.Add(posDetail);
                                     break;
                                    default:
                                        break;
                                }                                                                                                                         
                            }                          
                        }
                        else if (nodeRole == "ul")
                        {                              
                            // An item list yields five details in this order: taste, returntxt,
                            // num, unit, pri. The paths are fixed. In the first grandchild group,
                            // the first cell gives the font size, the second the line-feed flag
                            // and the third the visibility of returntxt. In the last child of the
                            // first child, the first, second and last cells give num, unit and
                            // pri.
                            var ulLineFeed = node.FirstChild.FirstChild.FirstChild.NextSibling.Attributes["style"].Value.ToString();
                            var ulLineFeedStyle = ulLineFeed.Split(';');
                            for (int i = 0; i < ulLineFeedStyle.Length; i++)
                            {
                                // The line-feed value must be exactly "1" to turn line feed on;
                                // "0", any other text or a missing entry leaves it off.
                                if (ulLineFeedStyle[i].IndexOf("line-feed") != -1)
                                {
                                    var lineFeed = ulLineFeedStyle[i].Split(':')[1];
                                    switch (lineFeed)
                                    {
                                        case "1":
                                    posDetail.lineFeed = true;
                                    break;
                                        case "0":
                                    posDetail.lineFeed = false;
                                    break;
                                        default:
                                    posDetail.lineFeed = false;
                                    break;
                                }
                            }
                            }
                            // Of the five details, only taste carries the element's display
                            // setting. Each later detail is new and takes its visibility from its
                            // own cell's style.
                            posDetail.PrintTag = "taste";
                            posPrinter.printDetails.Add(posDetail);
                            posDetail = new PosPrintDetail();

                            var nodeTasteStyle = node.FirstChild.FirstChild.FirstChild.NextSibling.NextSibling.Attributes["style"].Value.ToString();
                            if (nodeTasteStyle.IndexOf("display") != -1)
                            {
                                posDetail.isPrint = false;
                            }
                            else
                            {
                                posDetail.isPrint = true;
                            }
                            posDetail.PrintTag = "returntxt";
                            posPrinter.printDetails.Add(posDetail);
                            posDetail = new PosPrintDetail();
                            // The name cell's font size ends up on the num detail, because
                            // posDetail at this point is the one later tagged "num".
                            var nodeNameStyle = node.FirstChild.FirstChild.FirstChild.Attributes["style"].Value.ToString();
                            var style1 = nodeNameStyle.Split(';');
                            for (int i = 0; i < style1.Length; i++)
                            {
                                if (style1[i].IndexOf("font-size") != -1)
                                {
                                    string fontSize = style1[i].Split(':')[1];
                                    posDetail.fontSize = GetFontSize(fontSize);
                                }
                            }

                            var nodeNumberStyle = node.FirstChild.LastChild.FirstChild.Attributes["style"].Value.ToString();
                            if (nodeNumberStyle.IndexOf("display") != -1)
                            {
                                posDetail.isPrint = false;
                            }
                            else
                            { 
                                posDetail.isPrint = true;
                            }
                            // For example, formatstring "F0" makes quantities print with 0
                            // decimals.
                            var numberformat = node.FirstChild.LastChild.FirstChild.Attributes["formatstring"].Value.ToString();
                            posDetail.round = GetRound(numberformat);
                            posDetail.PrintTag = "num";
                            posPrinter.printDetails.Add(posDetail);
                            posDetail = new PosPrintDetail();
                            var nodeUnitStyle = node.FirstChild.LastChild.FirstChild.NextSibling.Attributes["style"].Value.ToString();
                            if (nodeUnitStyle.IndexOf("display") != -1)
                            {
                                posDetail.isPrint = false;
                            }
                            else
                            {
                                posDetail.isPrint = true;
                            }
                            posDetail.PrintTag = "unit";
                            posPrinter.printDetails.Add(posDetail);

                            posDetail = new PosPrintDetail();                            
                            var nodePriceStyle = node.FirstChild.LastChild.LastChild.Attributes["style"].Value.ToString();
                            if (nodePriceStyle.IndexOf("display") != -1)
                            {
                                posDetail.isPrint = false;
                            }
                            else
                            {
                                posDetail.isPrint = true;
                            }                                            
                            var priceformat = node.FirstChild.LastChild.LastChild.Attributes["formatstring"].Value.ToString();
                            posDetail.round = GetRound(priceformat);
                            posDetail.PrintTag = "pri";
                            posPrinter.printDetails.Add(posDetail);
                        }
                        // This is not else-linked to the ul branch, but an element has only one
                        // name, so at most one role branch runs per element.
                        if (nodeRole == "content")
                        {

                            // Each of the seven content ids is recorded under its own id, with
                            // label, font size and lineFeed false; other ids add nothing.
                            switch (nodeId)
                            {
                                case "FoodName":
                                    GetPosPrinter(nodeId, node, posDetail, ref posPrinter);                                    
                                    break;
                                case "FoodNumber":
                                    GetPosPrinter(nodeId, node, posDetail, ref posPrinter);                                    
                                    break;
                                case "MXOriginalPrice":
                                    GetPosPrinter(nodeId, node, posDetail, ref posPrinter);                                    
                                    break;
                                case "RealPrice":
                                    GetPosPrinter(nodeId, node, posDetail, ref posPrinter);
                                    break;
                                  case "SmallPlan"://乘客
                                    GetPosPrinter(nodeId, node, posDetail, ref posPrinter);
                                    break; 
                                    case "Taste"://口味备注
                                    GetPosPrinter(nodeId, node, posDetail, ref posPrinter);
                                    break;
                                    case "ItemcsPrice"://特价
                                    GetPosPrinter(nodeId, node, posDetail, ref posPrinter);
                                    break;
                                default:
                                    break;
                            }
                        }
                        if (nodeRole == "bottom")
                        {
                            switch (nodeId)
                            {
                                case "bottom-Number":
                                case "bottom-ServiceCharge":
                                case "bottom-TeaPositionFee":
                                case "bottom-MinimumConsumption":
                                case "bottom-OverMoneyAmt":
                                case "bottom-OriginalPrice":
                                case "bottom-Discount":
                                case "bottom-WholeDiscount":
                                case "bottom-Receivable":
                                case "bottom-PaymentMethod":
                                case "bottom-NetReceipts":
                                case "bottom-GiveChange":
                                case "bottom-MemberCard":
                                case "bottom-MemberAddress":
                                case "bottom-AddIntegral":
                                case "bottom-ReduceIntegral":
                                case "bottom-TotalConsumption":
                                case "bottom-TotalIntegral":
                                case "bottom-Balance":
                                case "bottom-CheckoutPerson":
                                    case "bottom-cbx1":
                                    case "bottom-cbx2":
                                    case "bottom-cbx3":
                                    case "bottom-cbx4":
                                    case "bottom-cbx5":
                                    case "bottom-cbx6":
                                    case "bottom-Phone":
                                    // The tag is the part after the first '-', so
                                    // "bottom-ServiceCharge" becomes "ServiceCharge". Every bottom
                                    // entry has lineFeed true.
                                    GetPosPrinter(nodeId.Split('-')[1], node, posDetail, ref posPrinter,true);
                                    break; 
                                    default:
                                    break;
                            }
                        }                       
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PrintCommon), ex);
            }
        }

        /// <summary>
        ///  获取打印标签集合(文字显示和添加固定值)
        /// </summary>
        /// <param name="tag">标签</param>
        /// <param name="node">节点</param>
        /// <param name="detail">打印详细类</param>
        /// <param name="posPrinter">打印机集合</param>
        /// <param name="lineFeed">是否回车</param>
        private void GetPosPrinter(string tag,XmlNode node,PosPrintDetail detail,ref PosPrinter posPrinter,bool lineFeed=false)
        {
            // Reads the element's first child's last child: its style gives the font size and its
            // text gives the label, with trailing ASCII ':' removed. For example, "台号:" becomes
            // "台号", while a full-width '：' stays. The passed detail is filled in and appended, so
            // each call needs its own PosPrintDetail, and fontSize stays unchanged when no
            // font-size entry exists.
            var nodeStyle = Utils.ToStringEx(node.FirstChild.LastChild.Attributes["style"].Value);
            var nodeName = Utils.ToStringEx(node.FirstChild.LastChild.InnerText).TrimEnd(':');
            var style1 = nodeStyle.Split(';');
            for (int i = 0; i < style1.Length; i++)
            {
                if (style1[i].IndexOf("font-size") != -1)
                {
                    // The value is used exactly as written after ':', so " large" with a leading
                    // space maps to the small font.
                    string fontSize = style1[i].Split(':')[1];
                    detail.fontSize = GetFontSize(fontSize);
                }
            }
            detail.PrintTag = tag;
            detail.PrintName = nodeName;
            detail.lineFeed = lineFeed;
            posPrinter.printDetails.Add(detail);
        }

        /// <summary>
        /// 获取保留位数
        /// </summary>
        /// <param name="strRound"></param>
        /// <returns></returns>
        private int GetRound(string strRound)
        {
            // Maps "F0", "F1" and "F2" to 0, 1 and 2 decimals; any other value, null included,
            // gives 2.
            int round = 0;
            switch (strRound)
            {
                case "F0":
                    round = 0;
                    break;
                case "F1":
                    round = 1;
                    break;
                case "F2":
                    round = 2;
                    break;
                default:
                    round = 2;
                    break;
            }
            return round;
        }

        /// <summary>
        /// 获取字体大小
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        private string GetFontSize(string size = "small")
        {
            // Sizes are matched case-sensitively, so "Large" or any unknown value gives the
            // small-font label, as does calling with no argument.
            string font = "";
            switch (size)
            {
                case "large":
                    font = "大号字体";
                    break;
                case "medium":
                    font = "中号字体";
                    break;
                case "small":
                    font = "小号字体";
                    break;
                default:
                    font = "小号字体";
                    break;
            }
            return font;
        }

        /// <summary>
        /// 获取小票明细
        /// </summary>
        /// <param name="printDetails"></param>
        /// <param name="printTag"></param>
        /// <returns></returns>
        public PosPrintDetail GetPostPrintDetail(List<PosPrintDetail> printDetails, string printTag)
        {
            // Returns the first detail with the tag in list order, or null when none matches. With
            // duplicate tags, the one added earliest wins.
            return printDetails.Where(o => o.PrintTag == printTag).FirstOrDefault();
        }

        /// <summary>
        ///数量是整数返回整数，不是才返回小数点
        /// </summary>
        /// <param name="num"></param>
        /// <param name="n">保留最多小数点位数</param>
        /// <returns></returns>
        public string CutQty(decimal num, int n)
        {
            // "0.00" keeps the leading zero, e.g. 0.5 becomes "0.50"; the zero case is handled
            // apart.
            string s = num.ToString("0.00");
            // Zero always gives "0". Whole numbers are re-formatted by n: 3 gives "3" with n 0,
            // "3.0" with n 1, and "3.00" with n 2 or more. A number with a fraction keeps the
            // two-place form whatever n is, so 2.5 gives "2.50" and 2.456 gives "2.46".
            if (num == 0)
                s = "0";
            else
            {
                switch (n)
                {
                    case 0:
                        s = s.EndsWith(".00") ? num.ToString("#") : s;
                        break;
                    case 1:
                        s = s.EndsWith(".00") ? num.ToString("#.0") : s;
                        break;
                    case 2:
                        s = s.EndsWith(".00") ? num.ToString("#.00") : s;
                        break;
                    default:
                        s = s.EndsWith(".00") ? num.ToString("#.00") : s;
                        break;
                }
            }
            return s;
        }

        /// <summary>
        ///数量是整数返回整数，不是才返回小数点
        /// </summary>
        /// <param name="num"></param>
        /// <param name="n">保留最多小数点位数</param>
        /// <returns></returns>
        public string CutQty(decimal num, int n, int m)
        {
            // Rounds to two places first, then cuts characters, so the fraction is dropped rather
            // than rounded. With n 0, 12.56 gives "12.56" and then "12"; with n 1 it gives "12.5".
            // The width m passed to Print.GetPrintNum is reduced by the number of characters cut
            // (3 or 1), and passes unchanged for n 2 or more.
            string s = num.ToString("0.00");
            switch (n)
            {
                case 0:
                    s = s.Substring(0, s.Length - 3);
                    s = Print.GetPrintNum(s, m - 3);
                    break;
                case 1:
                    s = s.Substring(0, s.Length - 1);
                    s = Print.GetPrintNum(s, m - 1);
                    break;
                case 2:
                    s = Print.GetPrintNum(s, m);
                    break;
                default:
                    s = Print.GetPrintNum(s, m);
                    break;
            }
            return s;
        }

        /// <summary>
        /// 获取打印长度
        /// </summary>
        /// <param name="tempType"></param>
        /// <param name="tempLen"></param>
        public int GetPrintLen(string tempType, int tempLen)
        {
            // Clamps the width only from above: paper type "58" caps at 32, "76" at 40, "80" at
            // 48, and any other type at 32. For example, ("80", 60) gives 48, while ("76", 30)
            // stays 30.
            switch (tempType)
            {
                case "58":
                    if (tempLen > 32)
                    {
                        tempLen = 32;
                    }
                    break;
                case "76":
                    if (tempLen > 40)
                    {
                        tempLen = 40;
                    }
                    break;
                case "80":
                    if (tempLen > 48)
                    {
                        tempLen = 48;
                    }
                    break;
                default:
                    if (tempLen > 32)
                    {
                        tempLen = 32;
                    }
                    break;
            }

            return tempLen;
        }
    }
}
