/*
 * Sends products to a scale through DB3API.dll, using files written in the folder of the running
 * executable. WriteFile turns the items into SHPlu.txt and writes a DownloadSimpleDefine.ini that
 * pairs the scale's IP with that file. TraData then writes an empty list to DB3RESULT.txt and
 * passes the ini path and the result path to DB3DownloadPLUSimple. WriteFile has to succeed before
 * the driver is called; if it fails, its result is returned unchanged. Both methods report through
 * BizResult and log exceptions instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Device
{
    public class EBShuHeng
    {
        /// <summary>
        /// This is the folder of the running executable. The files are written here under their
        /// full paths, which are the paths the driver is given, whatever the working directory.
        /// </summary>
        string path = Process.GetCurrentProcess().MainModule.FileName.Substring(0, Process.GetCurrentProcess().MainModule.FileName.LastIndexOf("\\"));




        [DllImport("DB3API.dll", CharSet = CharSet.Ansi, EntryPoint = "DB3DownloadPLUSimple")]
        static extern void DB3DownloadPLUSimple(string DownloadDefineFileName, string ResultDefineFileName);

        /// <summary>
        /// 电子秤数据传输
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="listobj"></param>
        /// <returns></returns>
        public BizResult TraData(string ip, List<EbObj> listobj)
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "下发失败";

            try
            {
                BizResult WriteModel = WriteFile(listobj, ip);
                if (WriteModel.bResult)
                {
                    List<string> filelist = new List<string>();
                    // FileOP.WriteLine gets an empty list for DB3RESULT.txt. This is the same path
                    // that is passed to the driver as its result file.
                    FileOP.WriteLine(path + "\\DB3RESULT.txt", filelist);


                    string DB3ResultDefineFileName = path + "\\DB3RESULT.txt";

                    string DownloadDefineFileName = path + "\\DownloadSimpleDefine.ini";
                    try
                    {
                        // The driver call returns nothing. If it throws, the exception is logged
                        // and the method reports failure.
                        DB3DownloadPLUSimple(DownloadDefineFileName, DB3ResultDefineFileName);
                        result.bResult = true;
                        result.errMsg = "下发成功";

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(typeof(EBShuHeng), ex);
                    }
                }
                else
                {
                    // A WriteFile failure is returned as it is, so the caller sees 写入失败 and the
                    // driver is never called.
                    result = WriteModel;
                }
            }

            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBShuHeng), ex);

            }

            return result;


        }//end TraData



        /// <summary>
        /// 生成文件
        /// </summary>
        /// <param name="listobj"></param>
        /// <returns></returns>
        private BizResult WriteFile(List<EbObj> listobj, string ip)
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "写入失败";

            try
            {

                //导出文件分割符
                List<string> plunamelist = new List<string>();
                string separator = ",";
                StringBuilder outStr;
                string unit = "0";
                string name = string.Empty;
                string plu = string.Empty;
                int seqNo = 1;


                foreach (EbObj item in listobj)
                {


                    // Names longer than five characters keep only their first five. A null
                    // Item_name throws, and the whole write fails.
                    name = item.Item_name.Length > 5 ? item.Item_name.Substring(0, 5) : item.Item_name;
                    plu = "00000" + item.Item_SubNo;
                    // Padding with five zeros and keeping the last five characters gives a
                    // five-digit code. For example, "42" becomes "00042" and "1234567" becomes
                    // "34567".
                    plu = plu.Substring(plu.Length - 5, 5);

                    //unit 0:kg 1:count 

                    unit = item.Item_Flag == "01" ? "0" : "1";

                    outStr = new StringBuilder();
                    // Each row has ten comma-separated fields, four of them empty. HotKey and name
                    // are written without escaping.
                    outStr.Append(item.HotKey + separator);  //热键
                    outStr.Append(name + separator);  //名称
                    outStr.Append(plu + separator);  //PLU码
                    // The price is written with two decimals in the current culture's format, so
                    // 3.5 becomes "3.50".
                    outStr.Append(item.Item_Price.ToString("0.00") + separator);  //单价
                    outStr.Append(separator); //有效期1
                    outStr.Append(separator); //有效期2
                    outStr.Append(separator); //售价
                    outStr.Append(unit + separator); //单位
                    outStr.Append(separator);  // 0:不进行物价对应 1:进行物价对应
                    outStr.Append("1");  //0:无置零 1:需要置零

                    plunamelist.Add(outStr.ToStringEx());

                    seqNo += 1;
                } //end foreach

                FileOP.WriteLine(path + "\\SHPlu.txt", plunamelist);

                string txtPath = path + "\\SHPlu.txt";

                plunamelist = new List<string>();
                plunamelist.Add("[GeneralDefine]");
                plunamelist.Add("MaxThread=20");
                plunamelist.Add("[DownloadDefine]");
                // This pairs this scale's IP with the full path of SHPlu.txt. Only this one scale
                // is listed, so each call downloads to a single address.
                plunamelist.Add(string.Format("{0}={1}", ip, txtPath));

                FileOP.WriteLine(path + "\\DownloadSimpleDefine.ini", plunamelist);

                result.bResult = true;
                result.errMsg = "写文件成功";
            }
            catch (Exception ex)
            {
                // On an exception the result keeps 写入失败, and TraData passes that on.
                Log.WriteLog(typeof(EBShuHeng), ex);
            }

            return result;

        }




    }

}
