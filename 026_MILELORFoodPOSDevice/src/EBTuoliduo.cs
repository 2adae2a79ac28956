/*
 * Sends product (PLU) data to an Ethernet scale through the native Transfer_Ethernet_EX call, or
 * only exports it to a file. TraData goes through WriteFile, which writes ScaleAddress.ini with
 * the single target IP, then TransScale.ini naming Tdplu.txt, then Tdplu.txt itself via
 * WritePULFile, and only then calls the native transfer. ExportData calls WritePULFile directly
 * with the caller's file name, so no scale is contacted. Results come back as BizResult values,
 * and exceptions are caught and logged at each level.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using MILELOR.Utility;
using MILELOR.Food.Model;

namespace MILELOR.Food.POS.Device
{
    public class EBTuoliduo
    {
        #region 外部方法

        [DllImport("TransferEth_Ex.dll", CharSet = CharSet.Ansi)]
        private static extern int Transfer_Ethernet_EX(string strTransScale, int iKey);

        #endregion



        /// <summary>
        /// 向托利多以太网电子秤传送商品信息
        /// </summary>
        /// <param name="ip">电子秤ip地址</param>
        /// <param name="listobj">商品集合</param>
        public BizResult TraData(string ip, List<EbObj> listobj)
        {
            // This default failure result is what the caller gets if WriteFile throws past its own
            // handler.
            BizResult bres = new BizResult { bResult = false, errMsg = "下发失败" };
            try
            {
                bres = WriteFile(ip, listobj);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBTuoliduo), ex);
            }

            return bres;
        }

        /// <summary>
        /// 托利多导出商品信息
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="listobj"></param>
        /// <returns></returns>
        public BizResult ExportData(string filename, List<EbObj> listobj)
        {
            // Export writes the same PLU format as a scale transfer, but to the given file and
            // without any native call.
            BizResult bres = new BizResult { bResult = false, errMsg = "导出失败" };
            try
            {
                bres = this.WritePULFile(filename, listobj);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBTuoliduo), ex);
            }

            return bres;
        }

        /// <summary>
        /// 写入文件，执行下发
        /// </summary>
        /// <param name="ip">电子秤ip</param>
        /// <param name="listobj">商品信息</param>
        /// <returns></returns>
        private BizResult WriteFile(string ip, List<EbObj> listobj)
        {
            // All three files are written before the native call, which receives only the name of
            // a configuration file rather than the product data.
            BizResult bres = new BizResult { bResult = false, errMsg = "写入文件失败" };
            try
            {
                //写入文件
                List<string> scalelist = new List<string>();   //电子秤ip配置
                scalelist.Add("[CONFIG]");
                scalelist.Add("MEDIA=1");
                scalelist.Add("THREADNUM=10");
                scalelist.Add("[1]");
                scalelist.Add("NAME=1");
                scalelist.Add(string.Format("IP={0}", ip));
                scalelist.Add("STYLE=0");
                scalelist.Add("PORT=3001");
                // Only one scale section is written, so each call targets just the IP passed in.
                FileOP.WriteLine("ScaleAddress.ini", scalelist); //写入文件，存放在指定路径下

                List<string> scalelist2 = new List<string>();  //传输配置
                scalelist2.Add("Tdplu.txt");
                scalelist2.Add("1");
                FileOP.WriteLine("TransScale.ini", scalelist2); //写入文件，存放在指定路径下

                // If the PLU file cannot be written, its failure result is returned unchanged and
                // the scale is never contacted.
                BizResult result = this.WritePULFile("Tdplu.txt", listobj);

                if (result.bResult)
                {
                    int iRet = Transfer_Ethernet_EX("Transscale.ini", 0);//执行转发
                    // Only the four listed codes count as failures, and 9996 and 9997 share one
                    // message. Any other return value, negative ones included, is reported as
                    // success.
                    switch (iRet)
                    {
                        case 9999:
                            bres.errMsg = "数据传输已中断";
                            break;
                        case 9998:
                            bres.errMsg = "电子秤IP地址错误，请重新设置";
                            break;
                        case 9996:
                            bres.errMsg = "打开文件错误";
                            break;
                        case 9997:
                            bres.errMsg = "打开文件错误";
                            break;
                        default:
                            bres.bResult = true;
                            bres.errMsg = "下发成功";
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
                Log.WriteLog(typeof(EBTuoliduo), ex);
                bres.errMsg = "写入文件异常";
            }
            return bres;
        }

        /// <summary>
        /// 写PUL格式的商品信息
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="listobj"></param>
        /// <returns></returns>
        public BizResult WritePULFile(string filename, List<EbObj> listobj)
        {
            // Builds one header line and one comma-separated row per product. When any product has
            // a hotkey, it adds a second header followed by hotkey rows. It then writes all of
            // them to filename in that order.
            BizResult bres = new BizResult { bResult = false, errMsg = "写入PUL文件失败" };
            try
            {
                string name = string.Empty;
                string labelType = string.Empty;
                string Price = string.Empty;
                List<string> lsWrite = new List<string>();
                List<string> lsWrite1 = new List<string>();
                lsWrite.Add("[MT_STAND_FIRE,PLU,WRITE,0,0,0,0,c:\\aaa.txt]");
                lsWrite1.Add("[MT_STAND_FIRE,Preset key,WRITE,0,0,0,0,C:\\bbb.bin]");

                foreach (EbObj eb in listobj)
                {
                    name = eb.Item_name;
                    // Names longer than seven characters are cut to their first seven. A null
                    // Item_name throws and ends in the catch below with '写入PUL文件异常'.
                    name = name.Length > 7 ? name.Substring(0, 7) : name;
                    // The price always has two decimals, so 12.5 becomes "12.50".
                    Price = eb.Item_Price.ToString("0.00");
                    //7500工作模式：生鲜模式0;预包模式1
                    if (eb.Item_Flag == "01")
                    {
                        labelType = "0";
                    }
                    else
                    {
                        labelType = "1";
                    }
                    StringBuilder sb = new StringBuilder();
                    sb.Append(eb.Item_SubNo + ",");  //商品编号
                    sb.Append(eb.Item_SubNo + ",");
                    sb.Append("0,");
                    sb.Append(Price + ",");                            //商品单价
                    sb.Append("0,0,0,1,0,0,");  //生鲜模式，预包装模式
                    sb.Append(labelType + ",");      //{ 0-1-2-3}:生鲜条码格式
                    sb.Append("1,1,");
                    sb.Append(name + ",");           //商品名称
                    lsWrite.Add(sb.ToString());
                    // Products without a hotkey get a PLU row but no hotkey row.
                    if (!string.IsNullOrEmpty(eb.HotKey))
                    {
                        lsWrite1.Add(string.Format("{0},{1}", eb.HotKey, eb.Item_SubNo));
                    }
                }

                // lsWrite1 always holds its header, so a count above one means at least one hotkey
                // row exists. With none, the hotkey header is left out of the file.
                if (lsWrite1.Count > 1)
                {
                    foreach (string item in lsWrite1)
                    {
                        lsWrite.Add(item);
                    }
                }

                FileOP.WriteLine(filename, lsWrite); //写入文件，存放在指定路径下
                bres.bResult = true;
                bres.errMsg = "成功";
            }
            catch (Exception ex)
            {
                Log.WriteLog((typeof(EBTuoliduo)), ex);
                bres.errMsg = "写入PUL文件异常";
            }
            return bres;
        }
    }
}
