/*
 * Sends product records and hotkey layouts to a label scale as text commands over TCP. NetTraData
 * opens the link with Connect, PLUHotKey has ConvertPLU turn the POS items into scale PLU rows and
 * hotkey rows in one pass, ObjConvertXML serializes each list into an XML string, and Send writes
 * each filled command template as UTF-8 and reads a single reply. The socket and the 1024-byte
 * receive buffer are instance fields shared by Connect, Send and NetTraData. NetTraData closes and
 * clears the socket in its finally block, so each transfer opens a new connection, and Send only
 * works while a socket made by Connect is open.
 */
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 耐克斯收银条码秤
    /// </summary>
    public class EBNaikesiADSMDS
    {
        //获取标签机条码指令
        private const string Command_UPLPLU = "UPL\tPLU\t\r\n\x00A0";

        //连接
        private bool Connect(string ip, string bPlusPort)
        {
            // Connect either returns socket.Connected or lets the exception reach the caller;
            // NetTraData treats both a false result and an exception as a failed transfer.
            bool bResult = false;
            try
            {
                // A new TCP socket is made only when the field is empty, which is the case after
                // every NetTraData run because its finally block sets the field back to null.
                if (socket == null)
                {
                    socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                }
                // An already connected socket is reused as it is, so calling Connect again neither
                // opens a second connection nor switches to the new address.
                if(!socket.Connected)
                {
                    // IPAddress.Parse and int.Parse throw FormatException for a malformed address
                    // or port, for example a port of "80a", before any network traffic happens.
                    IPAddress addr = IPAddress.Parse(ip);
                    IPEndPoint ends = new IPEndPoint(addr, int.Parse(bPlusPort));
                    // Socket.Connect throws a SocketException when the scale refuses or cannot be
                    // reached, so a failure normally arrives as an exception rather than as
                    // Connected being false.
                    socket.Connect(ends);
                }
                bResult = socket.Connected;
            }
            catch (Exception ex)
            {
                // Every exception is passed on to the caller; NetTraData catches it, logs it and
                // reports its generic transfer error.
                throw ex;
            }
            return bResult;
        }

        /// <summary>
        /// 下发数据到标签机
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="bPlusPort"></param>
        /// <param name="listobj"></param>
        /// <returns></returns>
        public MILELOR.Cloud.POS.Model.Result NetTraData(string ip, string bPlusPort, List<EbObj> listobj, bool isDownKey = false)
        {
            // The result starts out as a failure and is marked as a success once the data has
            // been sent to the scale.
            MILELOR.Cloud.POS.Model.Result result = new MILELOR.Cloud.POS.Model.Result();
            result.bResult = false;
            result.errMsg = "失败";
            try
            {
                // A Connect that throws skips this branch and lands in the catch below, so this
                // connection-failure message only appears when Connect returns false without an
                // exception.
                if (Connect(ip, bPlusPort) == false)
                {
                    result.errMsg = "耐克斯收银条码称连接失败";
                    return result;
                }
                string plu = string.Empty;
                string hotkey = string.Empty;
                // PLUHotKey either returns true or throws, so conversion errors also end in the
                // catch below and the result stays a failure.
                if (PLUHotKey(listobj, out plu, out hotkey))
                {
                    // The PLU XML fills the {0} slot of the DWL PLU template; the scale's reply is
                    // read but not examined, so success means only that sending and receiving did
                    // not throw.
                    string cmd = Send(string.Format(Commands.ADD_DWLPLU, plu));
                    // Hotkeys go out only when isDownKey is true, after the PLU data and over the
                    // same open connection.
                    if (isDownKey)
                    {
                        string cmdHothey = Send(string.Format(Commands.ADD_DWLSCP, hotkey));
                    }
                    // Reaching this line means the PLU command, and the hotkey command when
                    // requested, were sent and answered without an exception.
                    result.bResult = true;
                    result.errMsg = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and replaced by a fixed message, so callers see only
                // "下发数据异常" and must look in the log for the cause.
                Log.WriteLog(typeof(EBNaikesiADSMDS), ex);
                result.errMsg = "下发数据异常";
            }
            finally
            {
                //释放资源
                if (socket != null)
                {
                    // Closing in finally releases the connection on success, on the early return
                    // above and after an exception alike; clearing the field matters because a
                    // closed Socket cannot be connected again, and Connect creates a new one only
                    // when the field is null.
                    socket.Close();
                    socket = null;
                }
            }
            return result;
        }

        #region 清除数据

        /// <summary>
        /// Command templates sent as UTF-8 text: tab-separated fields, a CR LF and a fixed trailing
        /// character, with {0} in the DWL templates receiving an XML string from ObjConvertXML.
        /// </summary>
        public class Commands
        {
            /// <summary>
            /// Same text as the private Command_UPLPLU constant; GetScalePLU sends this one to
            /// query the scale's PLU data.
            /// </summary>
            public static string CX_UPLPLU = "UPL\tPLU\t\r\n\x00A0";

            /// <summary>
            /// NetTraData fills {0} with the XML whose rows are named PLU.
            /// </summary>
            public static string ADD_DWLPLU = "DWL\tPLU\t{0}\t\r\n\x00A0";

            /// <summary>
            /// NetTraData fills {0} with the XML whose rows are named SCP, built from the hotkey
            /// list.
            /// </summary>
            public static string ADD_DWLSCP = "DWL\tSCP\t{0}\t\r\n\x00A0";

            /// <summary>
            /// Has no placeholder and is sent unchanged by ClearData.
            /// </summary>
            public static string Del_CLRPLU = "CLR\tPLU\t\r\n\x00A0";
        }

        /// <summary>
        /// 清除PLU
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public Result ClearData(string ip)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            try
            {
                // Send writes to the socket field, so a connection opened by Connect must exist
                // when this runs; the ip parameter is not used by this method.
                string cmd = Send(Commands.Del_CLRPLU);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBRongDaLabel), ex);
                result.errMsg = "清除失败";
            }
            return result;
        }

        #endregion

        #region PLU

        /// <summary>
        /// PLU热键
        /// </summary>
        /// <param name="listobj"></param>
        /// <param name="plu"></param>
        /// <param name="hotkey"></param>
        /// <returns></returns>
        private bool PLUHotKey(List<EbObj> listobj, out string plu, out string hotkey)
        {
            bool bResult = false;
            plu = string.Empty;
            hotkey = string.Empty;
            try
            {
                // Starts as null, but ConvertPLU assigns a new list to its out parameter before
                // doing any work, so it is non-null once the call returns.
                List<HotKey> hotkeyList = null;
                // One pass over the items builds both the PLU rows and the hotkey rows, keeping
                // their PLU numbers in step.
                List<NaiKeSiPLU> NaiKeSiPLUList = ConvertPLU(listobj, out hotkeyList);
                // The row element name has to match the DWL PLU command the string is later placed
                // into.
                plu = ObjConvertXML<NaiKeSiPLU>(NaiKeSiPLUList, "PLU");

                // Because ConvertPLU always supplies a list, this check always passes, and an
                // empty item list still yields an SCP document with an empty DocumentElement.
                if (hotkeyList != null)
                {
                    hotkey = ObjConvertXML<HotKey>(hotkeyList, "SCP");
                }

                // Only reached when both conversions succeed; any failure is rethrown to
                // NetTraData instead.
                bResult = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bResult;
        }


        /// <summary>
        /// pos机的PLU，转换成标签机的PLU
        /// </summary>
        /// <param name="listobj"></param>
        /// <returns></returns>
        private List<NaiKeSiPLU> ConvertPLU(List<EbObj> listobj, out List<HotKey> hotkey)
        {
            // Both result lists start empty, so an empty listobj returns no PLU rows and no
            // hotkeys without error, while a null listobj throws in the foreach and the exception
            // is rethrown.
            List<NaiKeSiPLU> listNaiKeSiPLU = new List<NaiKeSiPLU>();
            hotkey = new List<HotKey>();
            try
            {
                NaiKeSiPLU obj = null;
                // face counts from 0 and hotkeyIndex runs from 1 to 48 within a face; together
                // they give each item's hotkey position.
                int face = 0;//热键面
                int hotkeyIndex = 1;//热键面的索引
                int unitId = 1; //单位1=重量2=个

                foreach (EbObj dr in listobj)
                {
                    // Only an Item_Flag of exactly "01" marks a weighed item (unit 1); any other
                    // value, including null or "1", gives a counted item (unit 2).
                    if (dr.Item_Flag == "01")
                        unitId = 1;
                    else
                        unitId = 2;

                    #region PLU热键数据

                    //第一面的热键与第二面的热键关联  同理第二面的热键与第三面的热键关联
                    //PLU存储1-4000
                    //每面存储48个，共支持存储4面，从上往下，从左往右依次增加PLU
                    //PLU存储是从第一面到最后一面
                    //所以每页热键不能超过48个。

                    if (face <= 3)
                    {
                        // Positions exist only for faces 0 to 3, that is 4 × 48 = 192 items; for
                        // example the 49th item gets face 1, position 1, and the 193rd item has
                        // face 4, so it and every later item still get a PLU row but no hotkey.
                        hotkey.Add(new HotKey
                        {
                            Face = face.ToString(),
                            FaceID = hotkeyIndex.ToString(),
                            PLUID = Utils.ToIntEx(dr.Item_SubNo).ToString()
                        });
                    }
                    #endregion

                    obj = new NaiKeSiPLU();

                    // The PLU number is Item_SubNo passed through Utils.ToIntEx, the same value
                    // the hotkey row uses, which is what ties a hotkey to its PLU; the unconverted
                    // code is kept in Remark.
                    obj.PLUID = Utils.ToIntEx(dr.Item_SubNo).ToString();

                    obj.Name = dr.Item_name;//品名

                    obj.Remark = dr.Item_SubNo; //商品编码

                    obj.Index = "0";

                    // The unit chosen from Item_Flag at the top of the loop.
                    obj.UnitID = unitId.ToString();//重量

                    // Written as "0,0", the same comma-separated shape FormatPrice gives Price.
                    obj.Tare = "0,0";//风包

                    // FormatPrice turns the decimal into a whole number plus a count of decimal
                    // places, for example 12.50 becomes "1250,2".
                    obj.Price = FormatPrice(dr.Item_Price);//价格
                                                           //价格浮动
                    obj.PC_UD = dr.ValDate.ToString();//有效期

                    // PS_UD is set to 1 here, replacing its "0" default, while PC_UD above carries
                    // the item's ValDate.
                    obj.PS_UD = "1";//固定天数

                    obj.Packtype = "0";//定量包装
                    obj.PackValue = "0";//包装数量

                    obj.BarF1 = "2";//数据域
                    obj.BarT1 = dr.PRCode;//二维码

                    obj.LabelID1 = "1";//标签主板


                    //下方栏目值自动写入
                    listNaiKeSiPLU.Add(obj);

                    // The position advances for every item, whether or not a hotkey row was added,
                    // so PLU order and hotkey positions stay aligned.
                    hotkeyIndex++;

                    // After position 48 the count restarts at 1 on the next face, so each face
                    // holds at most 48 hotkeys.
                    if (hotkeyIndex > 48)
                    {
                        hotkeyIndex = 1;
                        face++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any conversion exception reaches PLUHotKey unchanged.
                throw ex;
            }

            return listNaiKeSiPLU;
        }

        /// <summary>
        /// 格式化价格
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private string FormatPrice(decimal number)
        {
            // {0:0} prints the scaled price with no decimals and {1} appends the decimal-place
            // count, giving "digits,places".
            string strPriceFormat = "{0:0},{1}";
            int xs = XSWS(number);
            // Multiplying by 10 to the power of the place count moves every decimal digit into the
            // integer part; for 12.5, XSWS returns 1, the value becomes 125 and the result is
            // "125,1".
            switch (XSWS(number))
            {
                case 0:
                    return string.Format(strPriceFormat, number, xs);
                case 1:
                    return string.Format(strPriceFormat, number * 10, xs);
                case 2:
                    return string.Format(strPriceFormat, number * 100, xs);
                case 3:
                    return string.Format(strPriceFormat, number * 1000, xs);
                case 4:
                    return string.Format(strPriceFormat, number * 10000, xs);
                case 5:
                    return string.Format(strPriceFormat, number * 100000, xs);
                case 6:
                    return string.Format(strPriceFormat, number * 1000000, xs);
                // A place count above 6 leaves the value unscaled, and {0:0} then rounds it to a
                // whole number, so 1.2345678 gives "1,7".
                default:
                    return string.Format(strPriceFormat, number, xs); ;
            }
        }

        /// <summary>
        /// 小数位数
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private int XSWS(decimal number)
        {
            // Uses the current-culture text of the decimal, which keeps trailing zeros, so 3.00
            // counts as 2 places, not 0.
            string strnum = number.ToString();
            // Counts the characters after the first '.': for "12.345" the length is 6 and the dot
            // is at index 2, giving 6 - 2 - 1 = 3.
            return strnum.Length - strnum.IndexOf('.') - 1;
        }

        /// <summary>
        /// 对象转XML
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        private string ObjConvertXML<T>(List<T> obj, string rowName)
        {
            string strXML = string.Empty;
            try
            {
                // Builds one DocumentElement root with a child per list item named rowName, and
                // under each of those one element per public property of T, named after the
                // property.
                System.Xml.Linq.XDocument xDoc = new System.Xml.Linq.XDocument();
                System.Xml.Linq.XDeclaration newDec = new System.Xml.Linq.XDeclaration("1.0", "UTF-8", "yes");
                xDoc.Declaration = newDec;
                System.Xml.Linq.XElement root = new System.Xml.Linq.XElement("DocumentElement");
                foreach (var t in obj)
                {
                    System.Xml.Linq.XElement row = new System.Xml.Linq.XElement(rowName);
                    // Properties are read by reflection for every row, so adding a property to
                    // HotKey or NaiKeSiPLU adds an element to every row sent to the scale.
                    var objProps = typeof(T).GetProperties();
                    foreach (var prop in objProps)
                    {
                        System.Xml.Linq.XElement child = new System.Xml.Linq.XElement(prop.Name);
                        var propValue = prop.GetValue(t, null);
                        string val = "";
                        if (propValue != null)
                        {
                            // Non-null values become text through Convert.ToString; null values,
                            // such as the Cost property ConvertPLU never sets, become empty
                            // elements, so every property is always present.
                            val = Convert.ToString(propValue);
                        }
                        child.Value = val;
                        row.Add(child);
                    }
                    root.Add(row);
                }
                xDoc.Add(root);
                // DisableFormatting keeps the whole document on one line without indentation.
                strXML = xDoc.ToString(System.Xml.Linq.SaveOptions.DisableFormatting);
                // XDocument.ToString leaves out the declaration assigned above, so a declaration
                // is prefixed by hand; it carries standalone but no encoding attribute.
                strXML = "<?xml version=\"1.0\" standalone=\"yes\"?>" + strXML;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strXML;
        }
        #endregion

        #region 通讯

        /// <summary>
        /// 查询标签机PLU
        /// </summary>
        /// <returns></returns>
        private string GetScalePLU()
        {
            // Sends the UPL PLU query and returns the raw reply text; like every Send call it
            // needs an open connection.
            return Send(Commands.CX_UPLPLU);
        }

        /// <summary>
        /// 发送指令并读取返回
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        private string Send(string cmd)
        {
            string strResult = string.Empty;
            try
            {
                // The whole command, including any embedded XML, is encoded as UTF-8 bytes.
                byte[] data = Encoding.UTF8.GetBytes(cmd);
                socket.Send(data);
                // A single Receive blocks until some data arrives and returns at most the 1024
                // bytes the buffer holds; only that first chunk becomes the reply.
                int len = socket.Receive(buffer);
                // A length of 0 means the scale closed the connection, and the reply stays empty.
                if (len != 0)
                {
                    // Only the bytes received this time are decoded, because the shared buffer may
                    // still hold older bytes beyond len.
                    strResult = Encoding.UTF8.GetString(buffer, 0, len);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strResult;
        }

        /// <summary>
        /// Created by Connect, used by Send, and closed and cleared by NetTraData; it is null
        /// between transfers.
        /// </summary>
        private Socket socket = null;

        /// <summary>
        /// One buffer reused by every Send call on this instance.
        /// </summary>
        private byte[] buffer = new byte[1024];

        #endregion

        // 耐克斯热键
        public class HotKey
        {
            /// <summary>
            /// 热键面
            /// </summary>
            public string Face { get; set; }
            /// <summary>
            /// 热键面的索引
            /// </summary>
            public string FaceID { get; set; }
            /// <summary>
            /// PLU号
            /// </summary>
            public string PLUID { get; set; }
        }

        // 耐克斯PLU
        public class NaiKeSiPLU
        {
            /// <summary>
            /// 参考PLU号1~4000
            /// </summary>
            public string PLUID { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Remark { get; set; }
            /// <summary>
            /// 标签索引
            /// </summary>
            public string Index { get; set; }
            /// <summary>
            /// 显示单位1：重量2：个
            /// </summary>
            public string UnitID { get; set; }
            /// <summary>
            /// 单价
            /// </summary>
            public string Price { get; set; }
            /// <summary>
            /// 成本
            /// </summary>
            public string Cost { get; set; }
            /// <summary>
            /// 皮重
            /// </summary>
            public string Tare { get; set; }
            /// <summary>
            /// 自定义打印标签 主版
            /// </summary>
            public string LabelID1 { get; set; }
            /// <summary>
            /// 数据 域
            /// </summary>
            public string BarF1 { get; set; }
            /// <summary>
            /// 主板码
            /// </summary>
            public string BarT1 { get; set; }
            /// <summary>
            /// 自定义打印标签 副版
            /// </summary>
            public string LabelID2 { get; set; }
            /// <summary>
            /// 数据域
            /// </summary>
            public string BarF2 { get; set; }
            /// <summary>
            /// 副版码
            /// </summary>
            public string BarT2 { get; set; }
            /// <summary>
            /// 种类
            /// </summary>
            public string ClassID { get; set; }
            /// <summary>
            /// 品名
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// 第四行备注
            /// </summary>
            public string Text1 { get; set; }
            /// <summary>
            /// 第五行备注
            /// </summary>
            public string Text2 { get; set; }
            /// <summary>
            /// 第六行备注
            /// </summary>
            public string Text3 { get; set; }
            /// <summary>
            /// 第七行备注
            /// </summary>
            public string Text4 { get; set; }
            /// <summary>
            ///第八行备注
            /// </summary>
            public string Text6 { get; set; }
            /// <summary>
            ///第九行备注
            /// </summary>
            public string Text5 { get; set; }
            /// <summary>
            ///第十行备注
            /// </summary>
            public string Text7 { get; set; }

            /// <summary>
            /// 畅销开始
            /// </summary>
            public string PC_SD { get; set; }
            /// <summary>
            /// 畅销截至
            /// </summary>
            public string PC_ST { get; set; }
            /// <summary>
            /// 平销开始
            /// </summary>
            public string PC_PD { get; set; }
            /// <summary>
            /// 平销截至
            /// </summary>
            public string PC_PT { get; set; }
            /// <summary>
            /// 上架日期
            /// </summary>
            public string PC_UD { get; set; }
            /// <summary>
            /// 降价日期
            /// </summary>
            public string DF_D { get; set; }
            /// <summary>
            /// 上架日期
            /// </summary>
            public string DF_U { get; set; }
            /// <summary>
            /// 降价金额
            /// </summary>
            public string DF_DN { get; set; }
            /// <summary>
            /// 降价百分比
            /// </summary>
            public string DF_UP { get; set; }
            /// <summary>
            /// 降价1排序
            /// </summary>
            public string DA_Sort1 { get; set; }
            /// <summary>
            /// 星期一1有效
            /// </summary>
            public string DA_Day1_0 { get; set; }
            /// <summary>
            /// 星期二1有效
            /// </summary>
            public string DA_Day1_1 { get; set; }
            /// <summary>
            /// 星期三1有效
            /// </summary>
            public string DA_Day1_2 { get; set; }
            /// <summary>
            /// 星期四1有效
            /// </summary>
            public string DA_Day1_3 { get; set; }
            /// <summary>
            /// 星期五1有效
            /// </summary>
            public string DA_Day1_4 { get; set; }
            /// <summary>
            /// 星期六1有效
            /// </summary>
            public string DA_Day1_5 { get; set; }
            /// <summary>
            /// 星期天 1有效
            /// </summary>
            public string DA_Day1_6 { get; set; }
            /// <summary>
            /// 降价1金额
            /// </summary>
            public string DA_Dn1 { get; set; }
            /// <summary>
            /// 降价百分比
            /// </summary>
            public string DA_Up1 { get; set; }
            /// <summary>
            /// 降价次数
            /// </summary>
            public string DA_Num1 { get; set; }
            /// <summary>
            /// 降价2排序
            /// </summary>
            public string DA_Sort2 { get; set; }
            /// <summary>
            /// 星期一2有效
            /// </summary>
            public string DA_Day2_0 { get; set; }
            /// <summary>
            /// 星期二2有效
            /// </summary>
            public string DA_Day2_1 { get; set; }
            /// <summary>
            /// 星期三2有效
            /// </summary>
            public string DA_Day2_2 { get; set; }
            /// <summary>
            /// 星期四2有效
            /// </summary>
            public string DA_Day2_3 { get; set; }
            /// <summary>
            /// 星期五2有效
            /// </summary>
            public string DA_Day2_4 { get; set; }
            /// <summary>
            /// 星期六2有效
            /// </summary>
            public string DA_Day2_5 { get; set; }
            /// <summary>
            /// 星期天2有效
            /// </summary>
            public string DA_Day2_6 { get; set; }
            /// <summary>
            /// 降价2金额
            /// </summary>
            public string DA_Dn2 { get; set; }
            /// <summary>
            /// 降价2百分比
            /// </summary>
            public string DA_Up2 { get; set; }
            /// <summary>
            /// 降价2次数
            /// </summary>
            public string DA_Num2 { get; set; }
            /// <summary>
            /// 降价3排序
            /// </summary>
            public string DA_Sort3 { get; set; }
            /// <summary>
            /// 星期一2有效
            /// </summary>
            public string DA_Day3_0 { get; set; }
            /// <summary>
            /// 星期二2有效
            /// </summary>
            public string DA_Day3_1 { get; set; }
            /// <summary>
            /// 星期三2有效
            /// </summary>
            public string DA_Day3_2 { get; set; }
            /// <summary>
            /// 星期四3有效
            /// </summary>
            public string DA_Day3_3 { get; set; }
            /// <summary>
            /// 星期五3有效
            /// </summary>
            public string DA_Day3_4 { get; set; }
            /// <summary>
            /// 星期六3有效
            /// </summary>
            public string DA_Day3_5 { get; set; }
            /// <summary>
            /// 星期天3有效
            /// </summary>
            public string DA_Day3_6 { get; set; }
            /// <summary>
            /// 降价3金额
            /// </summary>
            public string DA_Dn3 { get; set; }
            /// <summary>
            /// 降价3百分比
            /// </summary>
            public string DA_Up3 { get; set; }
            /// <summary>
            /// 降价3次数
            /// </summary>
            public string DA_Num3 { get; set; }
            /// <summary>
            /// 降价4排序
            /// </summary>
            public string DA_Sort4 { get; set; }
            /// <summary>
            /// 星期一4有效
            /// </summary>
            public string DA_Day4_0 { get; set; }
            /// <summary>
            /// 星期二4有效
            /// </summary>
            public string DA_Day4_1 { get; set; }
            /// <summary>
            /// 星期三4有效
            /// </summary>
            public string DA_Day4_2 { get; set; }
            /// <summary>
            /// 星期四4有效
            /// </summary>
            public string DA_Day4_3 { get; set; }
            /// <summary>
            /// 星期五4有效
            /// </summary>
            public string DA_Day4_4 { get; set; }
            /// <summary>
            /// 星期六4有效
            /// </summary>
            public string DA_Day4_5 { get; set; }
            /// <summary>
            /// 星期天4有效
            /// </summary>
            public string DA_Day4_6 { get; set; }
            /// <summary>
            /// 降价4金额
            /// </summary>
            public string DA_Dn4 { get; set; }
            /// <summary>
            /// 降价4百分比
            /// </summary>
            public string DA_Up4 { get; set; }
            /// <summary>
            /// 降价4次数
            /// </summary>
            public string DA_Num4 { get; set; }
            /// <summary>
            /// 税类型
            /// </summary>
            public string TaxType { get; set; }
            /// <summary>
            /// 企业税值
            /// </summary>
            public string Tax { get; set; }
            /// <summary>
            /// 包装类型=0定重包装=1定价包装
            /// </summary>
            public string Packtype { get; set; }
            /// <summary>
            /// 包装数量
            /// </summary>
            public string PackValue { get; set; }
            /// <summary>
            /// 包装偏差
            /// </summary>
            public string PackDeviation { get; set; }
            /// <summary>
            /// 图片序号
            /// </summary>
            public string IMGID { get; set; }
            /// <summary>
            /// 积分兑换
            /// </summary>
            public string PointConvert { get; set; }
            /// <summary>
            /// 会员价
            /// </summary>
            public string VIPprice { get; set; }

            /// <summary>
            /// The PS_ fields start as "0", so ObjConvertXML writes 0 for them instead of the empty
            /// text other unset string properties get; ConvertPLU changes only PS_UD.
            /// </summary>
            public string PS_SD { get; set; } = "0";

            public string PS_ST { get; set; } = "0";

            public string PS_PD { get; set; } = "0";

            public string PS_PT { get; set; } = "0";
            /// <summary>
            /// 固定天数
            /// </summary>
            public string PS_UD { get; set; } = "0";
        }
    }
}
