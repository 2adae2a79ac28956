/*
 * Uploads products to a scale through the DB3API.dll native routine, which is driven entirely by
 * files. WriteFile writes one comma-separated row per product to SHPlu.txt, plus a download
 * definition INI that maps the target ip to that file. TraData then creates an empty DB3RESULT.txt
 * and passes the INI and result paths to DB3DownloadPLUSimple. All three files sit beside the
 * executable, and WriteFile must succeed before the native call is attempted.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Text;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Device
{
    //舒亨电子秤
    public class EBShuHeng  
    {
        /// <summary>
        /// path is the folder of the running executable; the files are written under it by full
        /// path, the same paths the driver is given, whatever the working directory.
        /// </summary>
        string path = CurProc.ExeName.Substring(0,CurProc.ExeName.LastIndexOf("\\"));
        /// <summary>
        /// Both arguments are full file paths built from path and marshalled as ANSI strings.
        /// </summary>
        [DllImport("DB3API.dll", EntryPoint = "DB3DownloadPLUSimple", CharSet = CharSet.Ansi)]
        static extern void DB3DownloadPLUSimple(string DownloadDefineFileName, string ResultDefineFileName);
        /// <summary>
        /// 下发
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="listobj"></param>
        /// <returns></returns>
        public MILELOR.Cloud.POS.Model.Result TraData(string ip, List<EbObj> listobj)
        {
            MILELOR.Cloud.POS.Model.Result result = new MILELOR.Cloud.POS.Model.Result();
            result.bResult = false;
            result.errMsg = "下发失败";
            try
            {
                var tempResult = WriteFile(listobj,ip);
                if (tempResult.bResult)
                {
                    List<string> listText = new List<string>();
                    // An empty list is written so the result file exists, empty, before the driver
                    // is pointed at it; its contents are not read back here.
                    FileOP.WriteLine(path + "\\DB3RESULT.txt", listText);
                    string DB3Result =path + "\\DB3RESULT.txt";
                    string ini =path+ "\\DownloadSimpleDefine.ini";
                    try
                    {
                        // The driver returns nothing; if it throws, the error is logged and
                        // failure is reported.
                        DB3DownloadPLUSimple(ini, DB3Result);
                        result.bResult = true;
                        result.errMsg = "下发成功";
                    }
                    catch (Exception ex) { Log.WriteLog(typeof(EBShuHeng), ex); }
                }
                else 
                {
                    // A failed write returns WriteFile's own Result, so its 写入失败 message reaches
                    // the caller.
                    result = tempResult;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBShuHeng), ex);
            }
            return result;
        }
        /// <summary>
        /// 写入文件
        /// </summary>
        /// <param name="listobj"></param>
        /// <param name="ip"></param>
        /// <returns></returns>
        private MILELOR.Cloud.POS.Model.Result WriteFile(List<EbObj> listobj,string ip)
        {
            MILELOR.Cloud.POS.Model.Result result = new MILELOR.Cloud.POS.Model.Result();
            result.bResult = false;
            result.errMsg = "写入失败";
            try
            {
                StringBuilder builder;
                List<string> listText = new List<string>();
                string state = "0", splitCh = ",";
                string itembarcode =string.Empty, itemcode=string.Empty;
                int pluIndex = 1;
                foreach (EbObj obj in listobj)
                {
                    // The field commented as a barcode holds the first five characters of the item
                    // name: 红富士苹果大 gives 红富士苹果.
                    itembarcode = obj.Item_name.Length > 5 ? obj.Item_name.Substring(0, 5) : obj.Item_name;
                    // Padding with five zeros then keeping the last five gives a fixed-width item
                    // number: 42 becomes 00042 and 1234567 becomes 34567.
                    itemcode = "00000" + obj.Item_SubNo;
                    //电子秤只支持5位数条码，取后5位
                    itemcode = itemcode.Substring(itemcode.Length - 5, 5);
                    // Item_Flag 01 maps to state 0 and any other value to 1.
                    state = obj.Item_Flag == "01" ? "0" : "1";
                    builder = new StringBuilder();

                    // Each row has ten fields: hotkey, name prefix, item number, price with two
                    // decimals (3.5 gives 3.50), three empty fields, state, one empty field and a
                    // final 1.
                    builder.Append(obj.HotKey + splitCh);//////键码值
                    builder.Append(itembarcode + splitCh);//////条码Barcode
                    builder.Append(itemcode + splitCh);//////品号
                    builder.Append(obj.Item_Price.ToString("0.00") + splitCh);//////单价
                    builder.Append(splitCh);//////去皮值
                    builder.Append(splitCh);//////包装值
                    builder.Append(splitCh);//////最大值
                    builder.Append(state + splitCh); ////0普通品;1固定值品;2价格显示为0的品;3数量品 not
                    builder.Append(splitCh); ////功能晶源编码==
                    builder.Append("1"); //== 语言选择(仅限于外包装模板使用)
                    listText.Add(Utils.ToStringEx(builder));
                    pluIndex++;
                }
                FileOP.WriteLine(path + "\\SHPlu.txt", listText);
                string file = path + "\\SHPlu.txt";
                listText = new List<string>();
                listText.Add("[GeneralDefine]");
                // The INI holds one DownloadDefine entry, ip equal to the full path of SHPlu.txt,
                // so one call targets a single scale.
                listText.Add("MaxThread=20");

                listText.Add("[DownloadDefine]");
                listText.Add(string.Format("{0}={1}", ip, file));
                FileOP.WriteLine(path + "\\DownloadSimpleDefine.ini", listText);
                result.bResult = true;
                result.errMsg = "写文件成功";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBShuHeng), ex);
            }
            return result;
        }
    }

}
