/*
 * Drives a Dahua network scale. TraData writes three tab-separated settings files and a PLU text
 * file through FileWriteIni, then calls dhSendPluDefault and turns its return code into a
 * BizResult message. ExportData only writes the PLU file to a chosen path. Both paths go through
 * FileWritePLU, which builds one fixed-width text record per item and handles only PLU type "3".
 * Each method catches exceptions, logs them and returns a failed BizResult instead of throwing, so
 * callers must check bResult and errMsg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using MILELOR.Food.Model;
using MILELOR.Utility;


namespace MILELOR.Food.POS.Device
{
    /// <summary>
    /// 大华电子称
    /// </summary>
   public class EBDaHua
    {
        //获取PLU
        [DllImport("dhplunet.dll", CharSet = CharSet.Ansi)]
        public static extern int dhGetObjPluText();

        //发送PLU的代码
        [DllImport("DhScalePluNet.dll", CharSet = CharSet.Ansi)]
        public static extern int dhSendPluDefault();

        /// <summary>
        /// 传秤
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="listobj"></param>
        /// <returns></returns>
        public BizResult TraData(string ip, List<EbObj> listobj)
        {
            //dhip.ini,dhpluversion.ini,dhplupathname.ini,写入到这三个文件
            //构建PLU文件 //3为PLU_3DC型号
            BizResult result = new BizResult() { bResult=false,errMsg="下发失败"};
            // The result starts as a failure, so it stays bResult false with "下发失败" when the file
            // write fails or the DLL returns a code not listed below.
            try
            {
                // The settings and PLU files must exist before dhSendPluDefault runs, since its
                // error codes refer to them. "dhPlu.txt" is both the PLU file written and the path
                // recorded in dhplupathname.ini, so the two match. When this call fails, its own
                // message is dropped and the default message is returned.
                BizResult breuslt = FileWriteIni(ip, "dhPlu.txt", "3", listobj);
                if (breuslt.bResult)
                {
                    // dhSendPluDefault takes no arguments, so the IP, version and PLU path reach
                    // it only through the files just written.
                    int iresult = dhSendPluDefault();
                    switch (iresult)
                    {
                        case 0:
                            result.errMsg = "下发成功";
                            result.bResult=true;
                            break;
                        case -1:
                            result.errMsg="dhip.ini为空或者设置错误";
                            break;
                        case -2:
                            result.errMsg="dhpluversion.int为空或者设置错误";
                            break;
                        case -3:
                            result.errMsg = "dhplupathname.ini为空或者设置错误";
                            break;
                        case -4:
                            result.errMsg="dhplupathname.ini中读取的路径不对,所指向的Plu文件不存在";
                            break;
                        case -5:
                            result.errMsg="Plu文本为空或设置错误(如:\tplu源文件内容与plu版本不一致)";
                            break;
                        case -6:
                            result.errMsg = "网络通信错误";
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBDaHua), ex);
                result.errMsg = "下发异常错误";
            }
            return result;
        }

        /// <summary>
        /// 导出文件
        /// </summary>
        public BizResult ExportData(string filename, List<EbObj> listobj)
        {
            BizResult result = new BizResult() { bResult=false,errMsg="导出失败"};
            try
            {
                //下发文件  此设备只支持 3.0文件
                string plutype="3";
                // The returned BizResult replaces the default, so the caller sees FileWritePLU's
                // own message: success, a skipped-item count or no data.
                result = FileWritePLU(filename, plutype, listobj);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBDaHua), ex);
                result.errMsg = "导出异常错误";
            }
            return result;
        }

        /// <summary>
        /// 大华电子秤写入文件
        /// </summary>
        /// <param name="dhip"></param>
        /// <param name="dhplupathname"></param>
        /// <param name="PLU_VERSION"></param>
        /// <param name="listebobj"></param>
        private BizResult FileWriteIni(string dhip, string dhplupathname, string PLU_VERSION, List<EbObj> listebobj)
        {
            BizResult result = new BizResult() { bResult=false,errMsg="文件写入失败"}; 
            try
            {
                List<string> strlist = new List<string>();

                //dhip.ini (IP,电子秤型号)
                strlist.Add("IP地址\t\t秤型");
                // dhip.ini gets a header line followed by the IP and the version joined by a tab.
                // The other two files each get a single tab-separated key/value line, and all
                // three names carry no directory.
                strlist.Add(string.Format("{0}\t{1}", dhip, PLU_VERSION));
                FileOP.WriteLine("dhip.ini", strlist);

                //写入到dhpluversion.ini文件中
                strlist = new List<string>();
                strlist.Add(string.Format("PLU_VERSION\t{0}", PLU_VERSION));
                FileOP.WriteLine("dhpluversion.ini", strlist);

                //写入到dhplupathname.ini文件中
                strlist = new List<string>();
                strlist.Add(string.Format("_PLU_PATH_\t{0}", dhplupathname));
                FileOP.WriteLine("dhplupathname.ini", strlist);

                //写入PLU文件
                BizResult breuslt = FileWritePLU(dhplupathname, PLU_VERSION, listebobj);
                // On success the detailed message from FileWritePLU, such as the skipped-item
                // count, is replaced by a plain "成功". On failure its result is returned as it is.
                if (breuslt.bResult)
                {
                    result.bResult = true;
                    result.errMsg = "成功"; 
                }
                else
                {
                    result = breuslt;
                }
            }
            catch (Exception ex)
            {
                // An exception leaves the default "文件写入失败" result, and any files written before
                // the exception stay on disk.
                Log.WriteLog(typeof(EBDaHua), ex);
            }
            return result;
        }

        /// <summary>
        /// 大华电子写入PLU文件
        /// </summary>
        /// <param name="fileName"></param>
        public BizResult FileWritePLU(string fileName, string pluType, List<EbObj> listebobj)
        {
            int iPropow = 100;//秤是按照分来算的，所以元转成分
            BizResult result = new BizResult() { bResult = false, errMsg = "写入文件失败" };
            try
            {
                // A null or empty list writes no file and reports "没有任何数据下发". A pluType other than
                // "3" also writes nothing and keeps the default failure.
                if (listebobj != null && listebobj.Count > 0)
                {
                    List<string> listinfo = new List<string>();
                    int ierrcount = 0;
                    #region 写入对应文件
                    string key = string.Empty;
                    string barcode = string.Empty;
                    string price = string.Empty;
                    string packtype = string.Empty;
                    string pluname = string.Empty;

                    if (pluType == "3")
                    {
                        foreach (var ebobj in listebobj)
                        {
                            StringBuilder sb = new StringBuilder();
                            // An item is skipped and counted in ierrcount when its Item_SubNo is
                            // null, shorter than four characters or equal to "10000". A skipped
                            // item does not stop the rest of the write.
                            if (ebobj.Item_SubNo != null && ebobj.Item_SubNo.Length >= 4 && ebobj.Item_SubNo != "10000")//条码至少需要4位
                            {
                                // The hot key is left-padded to four digits by prefixing zeros and
                                // keeping the last four characters: HotKey "5" gives "00005" and
                                // then "0005".
                                key="0000"+ebobj.HotKey;
                                key = key.Substring(key.Length - 4, 4);

                                // The barcode is padded the same way to seven characters:
                                // Item_SubNo "12345" becomes "000000012345", and its last seven
                                // characters "0012345" go into the record.
                                barcode= "0000000" + ebobj.Item_SubNo;
                                // The price is scaled by 100 and cast to int, then padded and cut
                                // to its last six characters. For example, 12.35 becomes 1235,
                                // then "0001235", then "001235".
                                price = Utils.ToStringEx((int)(Utils.ToDecimalRound(ebobj.Item_Price, 2) * iPropow).Value);
                                price = ("000000" + price);
                                // Only Item_Flag "01" gives pack type 0. Any other value,
                                // including null, gives 1.
                                if (ebobj.Item_Flag == "01") // 计件的写0 称重的写1 
                                {
                                    packtype = "0";
                                }
                                else
                                {
                                    packtype = "1";
                                }
                                // Names longer than 13 characters are cut to the first 13, and the
                                // same name fills all three "##" fields.
                                pluname = ebobj.Item_name.Length > 13 ? ebobj.Item_name.Substring(0, 13) : ebobj.Item_name;
                                sb.Append("1P" + key);
                                sb.Append("A" + barcode.Substring(barcode.Length - 7, 7));
                                sb.Append(price.Substring(price.Length - 6, 6));
                                sb.Append(packtype);
                                sb.Append("000000030");         //3位小数
                                sb.Append(ebobj.PRCode);        //货号
                                sb.Append(ebobj.PRCode);        //货号
                                sb.Append("0000000000000");     //磅数信息
                                sb.Append("00000");             //去皮重
                                sb.Append("00");                //小标签内容类型
                                sb.Append("00");                //打印格式
                                sb.Append("000000000000000000000000");
                                sb.Append("##" + pluname);
                                sb.Append("##" + pluname);
                                sb.Append("##" + pluname);
                                listinfo.Add(Utils.ToStringEx(sb));
                            }
                            else
                            {
                                ierrcount++;
                            }
                        }
                        // The file is written and bResult set to true even when every item was
                        // skipped. In that case the message carries the skipped count.
                        FileOP.WriteLine(fileName, listinfo);
                        if (ierrcount > 0)
                        {
                            result.errMsg = string.Format("下发成功!有({0})数据不成功,原因货号不正确", ierrcount);
                        }
                        else
                        {
                            result.errMsg = "下发成功";
                        }
                        result.bResult = true;
                    }
                    #endregion
                }
                else
                {
                    result.errMsg = "没有任何数据下发";
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBDaHua), ex);
            }
            return result;
        }
    }
}
