/*
 * Supplies printer layout helpers and a few server calls. The size-based getters read
 * PrintConfig.PrintInstance on every call and fall back to built-in values when it is null. The
 * labels "小号字体", "中号字体" and "大号字体" pick one of three entries, and any other label is treated like
 * "小号字体". GetValue and the parameterless TestNet choose AliSrvProxy or PosProxy from
 * SysParam.IsCloudModel. TestNet(string) instead stores its address in the static url, and
 * InstanceSvr reads that field each time WebRequest builds a client, so the address must be set
 * before WebRequest targets it.
 */
using System;
using System.Xml.Serialization;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;

namespace MILELOR.Food.Printer.BLL
{
    public class BizCommand
    {
        #region 字体

        /// <summary>
        /// Builds three candidate fonts and replaces them with the configured ones when PrintConfig
        /// is present. It then picks one by label and disposes the other two, so only the returned
        /// font stays live and the caller owns it. Any exception, such as a style text that
        /// Enum.Parse rejects, is logged, and whatever font holds at that moment is returned.
        /// </summary>
        public System.Drawing.Font GetFont(string fontSize = "小号字体", System.Drawing.FontStyle fontStyle = System.Drawing.FontStyle.Regular)
        {
            System.Drawing.Font font = new System.Drawing.Font("宋体", 9, fontStyle);
            try
            {
                System.Drawing.Font fontBig = new System.Drawing.Font("宋体", 15, fontStyle);
                System.Drawing.Font fontMid = new System.Drawing.Font("宋体", 12, fontStyle);
                System.Drawing.Font fontSmall = new System.Drawing.Font("宋体", 9, fontStyle);

                PrintConfig config = PrintConfig.PrintInstance;
                if (config != null)
                {
                    fontBig.Dispose();
                    fontMid.Dispose();
                    fontSmall.Dispose();
                    // Each style text must name FontStyle members, such as "Bold" or "Bold,
                    // Italic". An unknown name makes Enum.Parse throw, which lands in the catch
                    // below.
                    fontBig = new System.Drawing.Font(config.fontBigName, config.fontBigSize, (System.Drawing.FontStyle)Enum.Parse(typeof(System.Drawing.FontStyle), config.fontBigStyle));
                    fontMid = new System.Drawing.Font(config.fontMidName, config.fontMidSize, (System.Drawing.FontStyle)Enum.Parse(typeof(System.Drawing.FontStyle), config.fontMidStyle));
                    fontSmall = new System.Drawing.Font(config.fontSmallName, config.fontSmallSize, (System.Drawing.FontStyle)Enum.Parse(typeof(System.Drawing.FontStyle), config.fontSmallStyle));
                }

                // The initial 9-point font is released here because one of the three candidates
                // always replaces it in the switch.
                font.Dispose();
                switch (fontSize)
                {
                    case "小号字体":
                        font = fontSmall;
                        break;
                    case "大号字体":
                        font = fontBig;
                        break;
                    case "中号字体":
                        font = fontMid;
                        break;
                    default:
                        font = fontSmall;
                        break;
                }
                // Reference comparison keeps the chosen font alive and frees the two unused ones.
                if (fontBig != font) fontBig.Dispose();
                if (fontMid != font) fontMid.Dispose();
                if (fontSmall != font) fontSmall.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

            return font;
        }

        /// <summary>
        /// 换行长度
        /// </summary>
        public int GetFlowLength()
        {
            // Without PrintConfig the wrap length is 5; otherwise config.setFlowLength is returned
            // as is.
            int flowLength = 5;
            PrintConfig config = PrintConfig.PrintInstance;
            if (config != null)
            {
                flowLength = config.setFlowLength;
            }

            return flowLength;
        }
        #endregion

        #region 宽度

        /// <summary>
        /// With no PrintConfig the defaults are 2 for big, 1 for mid and 0 for small. For example,
        /// GetWidth("大号字体") returns 2 and an unknown label returns 0. With a config, the three
        /// configured widths replace these defaults before the label is matched.
        /// </summary>
        public int GetWidth(string fontSize = "小号字体")
        {
            int width = 0;
            int fontBigWidth = 2;
            int fontMidWidth = 1;
            int fontSmallWidth = 0;

            PrintConfig config = PrintConfig.PrintInstance;
            if (config != null)
            {
                fontBigWidth = config.fontBigWidth;
                fontMidWidth = config.fontMidWidth;
                fontSmallWidth = config.fontSmallWidth;
            }

            switch (fontSize)
            {
                case "小号字体":
                    width = fontSmallWidth;
                    break;
                case "大号字体":
                    width = fontBigWidth;
                    break;
                case "中号字体":
                    width = fontMidWidth;
                    break;
                default:
                    width = fontSmallWidth;
                    break;
            }

            return width;
        }

        #endregion

        #region 高度

        /// <summary>
        /// Chooses a height by the same label rules as GetWidth, with the same 2/1/0 fallbacks when
        /// PrintConfig.PrintInstance is null.
        /// </summary>
        public int GetHeight(string fontSize = "小号字体")
        {
            int height = 0;
            int fontBigHeight = 2;
            int fontMidHeight = 1;
            int fontSmallHeight = 0;

            PrintConfig config = PrintConfig.PrintInstance;
            if (config != null)
            {
                fontBigHeight = config.fontBigHeight;
                fontMidHeight = config.fontMidHeight;
                fontSmallHeight = config.fontSmallHeight;
            }

            switch (fontSize)
            {
                case "小号字体":
                    height = fontSmallHeight;
                    break;
                case "大号字体":
                    height = fontBigHeight;
                    break;
                case "中号字体":
                    height = fontMidHeight;
                    break;
                default:
                    height = fontSmallHeight;
                    break;
            }

            return height;
        }
        #endregion

        #region 字符宽度

        /// <summary>
        /// Only "大号字体" doubles the width, so 12 becomes 24; every other label returns the input
        /// unchanged.
        /// </summary>
        public int GetCharWidth(int charWidth, string fontSize = "小号字体")
        {
            int charWidthResult = charWidth;
            switch (fontSize)
            {
                case "小号字体":
                    charWidthResult = charWidth;
                    break;
                case "大号字体":
                    charWidthResult = charWidth * 2;
                    break;
                case "中号字体":
                    charWidthResult = charWidth;
                    break;
                default:
                    charWidthResult = charWidth;
                    break;
            }

            return charWidthResult;
        }
        #endregion


        #region 打印
        /// <summary>
        /// Reverses GetCharWidth for "大号字体" using integer division, so 7 becomes 3 and 24 becomes
        /// 12; other labels return temp_len unchanged.
        /// </summary>
        public int GetLength(int temp_len, string fontSize = "小号字体")
        {
            int charWidthResult = temp_len;

            switch (fontSize)
            {
                case "小号字体":
                    charWidthResult = temp_len;
                    break;
                case "大号字体":
                    charWidthResult = temp_len / 2;
                    break;
                case "中号字体":
                    charWidthResult = temp_len;
                    break;
                default:
                    charWidthResult = temp_len;
                    break;
            }

            return charWidthResult;
        }
        #endregion
        /// <summary>
        /// Filled by GetCfgInstance on its first read and reused afterwards. If the load yields
        /// null, the next read tries "Config.xml" again.
        /// </summary>
        private static PrintConfig _config = null;

        public static PrintConfig GetCfgInstance
        {
            get
            {
                if (_config == null) _config = Xml.LoadCoinfig<PrintConfig>("Config.xml");
                return _config;
            }
        }

        public static string GetLocalVer()
        {
            string lvVersion = "1.0.0.1";
            try
            {
                string executablePath = System.Windows.Forms.Application.ExecutablePath;

                System.Reflection.Assembly app = System.Reflection.Assembly.LoadFile(executablePath);
                System.Reflection.AssemblyName assemblySelf = app.GetName();
                lvVersion = assemblySelf.Version.ToString();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCommand), ex);
            }

            return lvVersion;
        }

        /// <summary>
        /// Sends a single_query for sysId with softid 0 and returns oResult converted by
        /// Utils.ToStringEx when bResult is true. On failure or an exception the result is an empty
        /// string; the error fields set in the catch are not returned.
        /// </summary>
        public static string GetValue(string sysId)
        {
            BizResult oresult = new BizResult();
            string value = string.Empty;
            string strErrMsg = "BizCommand.GetValue" + sysId;
            sys_systemParam oOperInfo = new sys_systemParam();
            try
            {
                oOperInfo.softid = 0;
                oOperInfo.bizType = BizType.single_query;
                oOperInfo.sys_id = sysId;
                if (SysParam.IsCloudModel)
                {
                    oresult = AliSrvProxy.WebRequest(pubQueryModel.sys_systemParam_QUERY, oOperInfo);
                }
                else
                {
                    oresult = PosProxy.WebRequest(pubQueryModel.sys_systemParam_QUERY, oOperInfo);
                }
                if (oresult.bResult)
                {
                    value = Utils.ToStringEx(oresult.oResult);
                }
            }
            catch (Exception ex)
            {
                oresult.bResult = false;
                oresult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizCommand), ex);
            }
            return value;
        }

        /// <summary>
        /// Asks the server for runtime info through the proxy for the current mode and reports only
        /// bResult.
        /// </summary>
        public static bool TestNet()
        {
            sys_systemParam param = new sys_systemParam();
            param.bizType = BizType.sys_server_runtimeInfo;
            BizResult oresult = new BizResult();
            if (SysParam.IsCloudModel)
            {
                oresult = AliSrvProxy.WebRequest(pubQueryModel.sys_systemParam_QUERY, param);
            }
            else
            {
                oresult = PosProxy.WebRequest(pubQueryModel.sys_systemParam_QUERY, param);
            }

            return oresult.bResult;
        }


        /// <summary>
        /// 测试网络
        /// </summary>
        /// <returns></returns>
        public static bool TestNet(string svrAddr)
        {
            // The address stays in the static url, so later WebRequest calls also reach it until
            // another TestNet(string) call changes it.
            url = svrAddr;
            sys_systemParam param = new sys_systemParam();
            param.bizType = BizType.sys_server_runtimeInfo;
            BizResult oresult = new BizResult();
            oresult = WebRequest(pubQueryModel.sys_systemParam_QUERY, param);

            return oresult.bResult;
        }

        /// <summary>
        /// Serializes param to JSON, sends it through a freshly built client and deserializes a
        /// non-blank reply into the result. A blank reply returns a default BizResult. A
        /// WebException yields the fixed network message, and any other exception yields its own
        /// message, including the NullReferenceException raised when InstanceSvr returns null. The
        /// finally block closes the client and falls back to Abort if Close throws, so no channel
        /// outlives the call.
        /// </summary>
        public static BizResult WebRequest(pubQueryModel action, IParam param)
        {
            BizResult bizResult = new BizResult();
            string result = string.Empty;
            string strParam = string.Empty;
            MILELOR.SrvProxy.PosService.PosSrvClient svr = null;
            try
            {
                strParam = JsonHelp.ToString(param);
                svr = InstanceSvr;
                result = svr.Request(action, strParam);

                if (!string.IsNullOrWhiteSpace(result)) bizResult = JsonHelp.ToObject<BizResult>(result);
            }
            catch (System.Net.WebException ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = "网络异常";
                Log.WriteLog(typeof(PosProxy), ex);
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                Log.WriteLog(typeof(PosProxy), ex);
            }
            finally
            {
                if (svr != null)
                {
                    try { svr.Close(); }
                    catch { svr.Abort(); }
                }
            }

            return bizResult;
        }


        /// <summary>
        /// 连接本地点菜服务
        /// </summary>

        private static MILELOR.SrvProxy.PosService.PosSrvClient __instanceSvr = null;

        private static string url = string.Empty;

        /// <summary>
        /// Each read creates a new client on a BasicHttpBinding with all four timeouts set to 3000
        /// ms and enlarged message and reader quotas, then also stores it in __instanceSvr. If
        /// construction fails, for example because url is not a valid URI, the error is logged and
        /// null is returned.
        /// </summary>
        private static MILELOR.SrvProxy.PosService.PosSrvClient InstanceSvr
        {
            get
            {
                string szUrl = url;
                int iTimeOut = 3000;

                try
                {
                    var bindingH = new System.ServiceModel.BasicHttpBinding();
                    bindingH.ReceiveTimeout = TimeSpan.FromMilliseconds(iTimeOut);
                    bindingH.OpenTimeout = TimeSpan.FromMilliseconds(iTimeOut);
                    bindingH.SendTimeout = TimeSpan.FromMilliseconds(iTimeOut);
                    bindingH.CloseTimeout = TimeSpan.FromMilliseconds(iTimeOut);
                    bindingH.MaxReceivedMessageSize = 256548536;

                    System.Xml.XmlDictionaryReaderQuotas quotas = new System.Xml.XmlDictionaryReaderQuotas();
                    quotas.MaxArrayLength = int.MaxValue;
                    quotas.MaxStringContentLength = int.MaxValue;
                    bindingH.ReaderQuotas = quotas;

                    __instanceSvr = new MILELOR.SrvProxy.PosService.PosSrvClient(bindingH, new System.ServiceModel.EndpointAddress(szUrl));
                }
                catch (Exception ex)
                {
                    __instanceSvr = null;
                    Log.WriteLog(typeof(PosProxy), ex);
                }


                return __instanceSvr;
            }
        }
    }
}
