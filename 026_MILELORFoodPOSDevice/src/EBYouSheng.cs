/*
 * Sends products to a networked scale by writing two files and then calling the native
 * JHScale_TxDevice with the IP and the data file. The data file, JHScaleT.txt, is a tab-separated
 * PLU list. The transfer configuration, JHScale.ini, names that file and the target IP. TraData
 * calls WriteFile first and only contacts the scale when writing succeeded, then maps the native
 * return code to a message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using MILELOR.Utility;
using MILELOR.Food.Model;

namespace MILELOR.Food.POS.Device
{
    /// <summary>
    /// 佑升电子秤
    /// </summary>
    public class EBYouSheng
    {
        #region 外部方法

        /// <summary>
        /// TraData treats a return of 0 as success and every other value as a failure.
        /// </summary>
        [DllImport("JHScale.dll", CharSet = CharSet.Ansi)]
        private static extern int JHScale_TxDevice(string ip, string file);

        #endregion

        /// <summary>
        /// 佑升网络电子秤传送商品信息
        /// </summary>
        /// <param name="ip">电子秤ip地址</param>
        /// <param name="listobj">商品集合</param>
        public BizResult TraData(string ip, List<EbObj> listobj)
        {
            BizResult bres = new BizResult { bResult = false, errMsg = "下发失败" };
            try
            {
                //写入文本
                BizResult result = this.WriteFile(listobj, ip);

                // WriteFile catches its own exceptions and returns its '写入失败' result. That result
                // is passed back unchanged, and the scale is never called.
                if (result.bResult)
                {
                    int iRet = JHScale_TxDevice(ip, "JHScaleT.txt");

                    #region 
/*
                    0:成功

                    1:通讯错误

                    2:TxFile错误

                    任何部分:未知错误

    */
                    #endregion

                    switch (iRet)
                    {
                        case 0:
                            bres.bResult = true;
                            bres.errMsg = "下发成功";
                            break;
                        case 1:
                            bres.errMsg = "连接错误";
                            break;
                        case 2:
                            bres.errMsg = "传输文件错误";
                            break;
                        // Codes other than 0, 1 and 2 are reported as '未知错误'.
                        default:
                            bres.errMsg = "未知错误";
                            break;
                    }
                }
                else
                {
                    bres = result;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog((typeof(EBTuoliduo)), ex);
            }

            return bres;
        }

        /// <summary>
        /// 佑升的格式数据
        /// </summary>
        /// <param name="listobj"></param>
        /// <param name="ip">电子秤ip</param>
        /// <returns></returns>
        private BizResult WriteFile(List<EbObj> listobj, string ip)
        {
            BizResult bres = new BizResult { bResult = false, errMsg = "写入失败" };
            try
            {
                StringBuilder sb;
                List<string> lswirte = new List<string>();
                char sp = '\t';
                string classcode = "1";  //1-生鲜模式;2-预包装模式
                string name = string.Empty;
                string code = string.Empty;
                int index = 1;
                foreach (EbObj eb in listobj)
                {
                    // Names are cut to five characters. A null Item_name throws, and WriteFile
                    // returns failure.
                    name = eb.Item_name.Length > 5 ? eb.Item_name.Substring(0, 5) : eb.Item_name;

                    // Codes are left-padded with zeros and cut to the last five characters: "12"
                    // becomes "00012", "123456" becomes "23456", and a null Item_SubNo gives
                    // "00000".
                    code = "00000" + eb.Item_SubNo;
                    code = code.Substring(code.Length - 5, 5);

                    // Item_Flag "01" selects 1 and anything else selects 2, per the values noted
                    // at classcode.
                    classcode = eb.Item_Flag == "01" ? "1" : "2";
                    //固定格式：PLU	1	00101	1234567890123	棒骨绞	7.8	1	0	1 0 1
                    sb = new StringBuilder();
                    sb.Append("PLU" + sp);
                    sb.Append(index.ToStringEx() + sp);   //序号
                    sb.Append(code + sp);   //商品编号
                    // The barcode column is the same fixed literal for every product.
                    sb.Append("1234567890123" + sp); //商品条码
                    sb.Append(name + sp);  //商品名称
                    sb.Append(eb.Item_Price.ToString("0.00") + sp);  //商品价格
                    sb.Append(classcode + sp);  //数据类型
                    sb.Append("0" + sp); //标签类型
                    sb.Append("1" + sp);  //标签类型
                    // The last field joins "0" and the hotkey with a comma, so a null or empty
                    // HotKey leaves just "0,".
                    sb.Append("0" + "," + eb.HotKey); //IDX

                    lswirte.Add(sb.ToString());
                    index++;
                }

                //写入文件
                FileOP.WriteLine("JHScaleT.txt", lswirte);
                lswirte = new System.Collections.Generic.List<string>();  //传输配置
                lswirte.Add("TxFile=JHScaleT.txt");
                lswirte.Add("RxFile=JHScaleR.txt");
                lswirte.Add("ResultFile=JHScaleE.txt");
                lswirte.Add("TxFormat=FILE_PLU#S#DPLU#S#@Number#S#@ItemCode#S#@Index#S#@Name#S#f0.2#@Price#S#@Unit#S#f1#@PS_ShelfDate#S#f1#@PC_ShelfDate#_SCP#S#DPLU#S#@PLU#S#S#S#S#S#S#S#S#@PageID");
                lswirte.Add("RxFormat=");
                lswirte.Add("UDPSearch=5000");
                lswirte.Add("TCPList=");
                // The ip given to TraData is written here as TCPDevice and is also passed directly
                // to JHScale_TxDevice.
                lswirte.Add(string.Format("TCPDevice={0}", ip));
                lswirte.Add("ASKCMD=");
                lswirte.Add("AutoClose=0");

                FileOP.WriteLine("JHScale.ini", lswirte);

                // Success is reported once both files are written.
                bres.bResult = true;
                bres.errMsg = "写文件成功";
            }
            catch (Exception ex)
            {
                Log.WriteLog((typeof(EBYouSheng)), ex);
            }
            return bres;
        }
    }
}
