/*
 * Sends item price lists to a scale through the library Pethnet.dll. TraData first has
 * WritePULFile write the items to PLUFB.txt in the working directory. It then passes that file and
 * the scale address to addprice, together with the current foreground window handle. A positive
 * addprice result is success, and a failed file write stops before the library call and keeps the
 * write's own message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Utility;

using System.Runtime.InteropServices;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 托利多电子秤-芭堤-FRESH-T 给秤下发数据
    /// </summary>
    public class EBACS_FB
    {
        #region   托利多dll接口


        [DllImport("Pethnet.dll")]
        public static extern int addprice(IntPtr hWnd, string addr, string filename);

        /// <summary>
        /// Standard user32 call; the handle it returns is only passed on to addprice.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr GetForegroundWindow();

        #endregion


        #region 电子秤下发

        public Result TraData(string ip, List<EbObj> listobj)
        {

           
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "下发失败";
            try
            { 
                IntPtr hWnd;
                hWnd = new IntPtr();
                // The handle of whatever window is in front when the call runs is what addprice
                // receives.
                hWnd = GetForegroundWindow();



                // A failed write returns its own Result, so the caller sees the file-write message
                // instead of 下发失败.
                result = WritePULFile(ip, listobj);

                if (result.bResult)
                {
                    //调用dll 
                    //ip=16777343 为本机地址
                     int flage = addprice(hWnd, ip, Environment.CurrentDirectory + @"\PLUFB.txt");
                    // Only a result above 0 counts as success. The path is built from
                    // Environment.CurrentDirectory, the same folder that WritePULFile's relative
                    // file name resolves to.
                    if (flage > 0)
                    {
                        result.bResult = true;
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "下发失败";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBACS_FB), ex);
                result.bResult = false;
                result.errMsg = "下发失败";
            }
            // On an exception, the result is marked as failed.
            return result;

        }
        
        #endregion






        #region PLUFB txt文档写入
        /// <summary>
        /// Each item becomes one space-separated line: hot key, sub number, name, price in
        /// hundredths, then eleven zero fields. An empty listobj still writes the file and reports
        /// success.
        /// </summary>
        public Result WritePULFile(string ip, List<EbObj> listobj)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "写入PUL文件失败";
            string newFileName = string.Empty;
            try
            {
                newFileName = "PLUFB.txt";

                //文档结构说明：hotkey cod name price 后续标志位均为0，以空格分隔
                string item_price = string.Empty;
                List<string> listPlu = new List<string>();
                StringBuilder pluLine;

                foreach (EbObj ebObj in listobj)
                {
                    // Rounded to two decimals and then multiplied by 100, so 12.34 becomes 1234
                    // and the price is written in hundredths.
                    item_price = (Math.Round(ebObj.Item_Price, 2) * 100).ToString();
                    pluLine = new StringBuilder();
                    pluLine.Append(ebObj.HotKey + " ");
                    pluLine.Append(ebObj.Item_SubNo + " ");
                    pluLine.Append(ebObj.Item_name + " ");
                    pluLine.Append(item_price + " ");
                    pluLine.Append("0 0 ");//销售单位 货币符
                    pluLine.Append("0 ");
                    pluLine.Append("0 0 0 0 0 0 0 0");
                    listPlu.Add(pluLine.ToString());
                }

                Log.WriteDebug("导出存储路径" + newFileName);
                // Written by the relative name PLUFB.txt, so it lands in the current working
                // directory that TraData later points addprice to.
                FileOP.WriteLine(newFileName, listPlu);
                result.bResult = true;
                result.errMsg = "成功";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBTuoliduo), ex);
                result.errMsg = "写入PUL文件异常";
            }

            return result;
        }
         #endregion
    }
}
