/*
 * Sends product records to a scale through TransferEth_Ex.dll, which reads its job from files in
 * the working directory. WriteFile writes ScaleAddress.ini with the target IP on port 3001, then
 * TransScale.ini naming Tdplu.txt, then the PLU lines through WritePULFile. Only after the data
 * file is written does it call Transfer_Ethernet_EX with the ini name. ExportData reuses
 * WritePULFile to save the same lines to a chosen path. The public methods log exceptions and
 * return a Result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 托利多
    /// </summary>
    public class EBTuoliduo
    {
        #region Dll Method
        /// <summary>
        /// Takes the name of the transfer ini and a key argument, and returns an int status that
        /// WriteFile maps to messages.
        /// </summary>
        [DllImport("TransferEth_Ex.dll", CharSet = CharSet.Ansi)]
        extern static int Transfer_Ethernet_EX(string strTransScale, int iKey);
        #endregion
        #region 外部使用方法

        /// <summary>
        /// 传输数据
        /// </summary>
        /// <returns>DataResult</returns>
        public Result TraData(string ip, List<EbObj> listobj)
        {
            // This default is replaced by WriteFile's Result; it is returned only if that call
            // throws.
            Result re = new Result();
            re.bResult = false;
            re.errMsg = "下发失败";

            try
            {
                re = WriteFile(ip, listobj);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBTuoliduo), ex);
            }

            return re;
        }

        public Result ExportData(string filename, List<EbObj> listobj)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "导出失败";

            try
            {
                result = WritePULFile(filename, listobj);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBTuoliduo), ex);

            }

            return result;
        }


        #endregion

        #region 方法体

        private Result WriteFile(string ip, List<EbObj> listobj)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "写入文件失败";

            try
            {
                // Describes a single scale, section [1], at the given IP and port 3001.
                List<string> list = new List<string>(); ;
                list.Add("[CONFIG]");
                list.Add("MEDIA=1");
                list.Add("THREADNUM=10");
                list.Add("[1]");
                list.Add("NAME=1");
                list.Add(string.Format("IP={0}", ip));
                list.Add("STYLE=0");
                list.Add("PORT=3001");
                FileOP.WriteLine("ScaleAddress.ini", list);

                list = new List<string>();
                // Names the data file to send; WritePULFile below writes Tdplu.txt under that
                // name.
                list.Add("Tdplu.txt");
                list.Add("1");
                FileOP.WriteLine("TransScale.ini", list);

                //写数据文件 Tdplu.txt
                Result re = WritePULFile("Tdplu.txt", listobj);
                if (re.bResult)
                {
                    int i = Transfer_Ethernet_EX("Transscale.ini", 0);
                    // Only the codes 9996 to 9999 are treated as errors; any other value, such as
                    // 0, reports success.
                    switch (i)
                    {
                        case 9999:
                            result.errMsg = "数据传输已中断";
                            break;
                        case 9998:
                            result.errMsg = "电子秤IP地址错误，请重新设置";
                            break;
                        case 9996:
                            result.errMsg = "打开文件错误";
                            break;
                        case 9997:
                            result.errMsg = "打开文件错误";
                            break;
                        default:
                            result.bResult = true;
                            result.errMsg = "下发成功";
                            break;
                    }
                }
                else
                {
                    // Passes on WritePULFile's failure message unchanged.
                    result = re;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBTuoliduo), ex);
                result.errMsg = "写入文件异常";
            }
            return result;
        }


        /// <summary>
        /// Each item becomes one comma-separated line: SubNo twice, 0, price, three zeros, the
        /// shelf-life value, two zeros, the weigh/count flag, 1, 1, then the name with a trailing
        /// comma.
        /// </summary>
        public Result WritePULFile(string filename, List<EbObj> listobj)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "写入PUL文件失败";
            // 生成数据文件 Tdplu.txt
            try
            {
                string name = string.Empty, bt = string.Empty, price = string.Empty;
                string validtime = "1";


                List<string> list = new List<string>();

                //写入PLU数据文件
                foreach (EbObj item in listobj)
                {
                    name = item.Item_name;
                    // Names longer than seven characters keep their first seven. A null name
                    // throws and ends in the "写入PUL文件异常" result.
                    name = name.Length > 7 ? name.Substring(0, 7) : name;
                    // Two decimals, e.g. 12.5 becomes "12.50".
                    price = item.Item_Price.ToString("0.00");
                    validtime = item.ValDate.ToString();
                    if (item.Item_Flag == "01")
                    {
                        //计重
                        bt = "0";
                    }
                    else
                    {
                        bt = "1";
                    }
                    StringBuilder sb = new StringBuilder();
                    sb.Append(item.Item_SubNo + ",");
                    sb.Append(item.Item_SubNo + ",");
                    sb.Append("0,");
                    sb.Append(price + ",");
                    sb.Append("0,0,0,");
                    sb.Append(validtime + ",");
                    sb.Append("0,0,");
                    sb.Append(bt + ",");
                    sb.Append("1,1,");
                    sb.Append(name + ",");
                    list.Add(sb.ToString());
                }
                // The lines are written to Tdplu.txt and again to filename, so an export also
                // writes Tdplu.txt. WriteFile passes Tdplu.txt as filename, so that file is
                // written twice.
                FileOP.WriteLine("Tdplu.txt", list);
                Log.WriteDebug("导出存储路径" + filename);
                FileOP.WriteLine(filename, list);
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
