/*
 * Exports product lists as files for two scale formats, with no device connection.
 * ExportDataTop2000 builds fixed-width records and writes them to a .scl file beside the requested
 * path, while ExportDataHappy2000 builds comma-separated rows and writes them to the path as
 * given. Both map Item_Flag 01 to status 0 and every other flag to 1, and cut names to seven
 * characters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Remoting;
using MILELOR.Utility;
using System.Text;
using MILELOR.Cloud.POS.Model;


namespace MILELOR.Cloud.POS.Device
{
    //思刚-sgas电子秤
    public class EBSiGang 
    {
      
        /// <summary>
        /// 导出数据
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="listObj"></param>
        /// <returns></returns>
        public Result ExportDataTop2000(string fileName, List<EbObj> listObj)
        {
            // myrate turns the price into hundredths before padding: 12.5 gives 1250, written as
            // 001250.
            int myrate = 100;
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "导出失败";
            try
            {
                string name = string.Empty;
                string status = string.Empty;
                string unitprice = string.Empty;
                string classcode = string.Empty;
                List<string> listText = new List<string>();
                List<string> listFlatText = new List<string>();
                StringBuilder builder;
                foreach (EbObj obj in listObj)
                {
                    // The code is zero-padded and cut to its last six characters: 123 gives 000123
                    // and 12345678 gives 345678.
                    string itemcode = "000000" + obj.Item_SubNo;
                    itemcode = itemcode.Substring(itemcode.Length - 6, 6);
                    name = obj.Item_name;
                    // Names longer than seven characters keep their first seven; shorter names
                    // stay short, so records vary in width from this field on.
                    name = name.Length > 7 ? name.Substring(0, 7) : name;
                    unitprice = Utils.ToStringEx((int)(((decimal?)obj.Item_Price).ToDecimalRound(2) * myrate));
                    unitprice = "000000" + unitprice;
                    // Prices of 10000.00 or more exceed six digits and keep only the last six:
                    // 12345.67 gives 1234567, written as 234567.
                    unitprice = unitprice.Substring(unitprice.Length - 6, 6);
                    if (obj.Item_Flag == "01")
                    {
                        status = "0";
                    }
                    else
                    {
                        status = "1";
                    }
                    classcode = obj.PRCode;

                    builder = new StringBuilder();
                    // A record is code (6 characters), status (1), price (6), the literal 01, the
                    // PRCode as given, five code digits, the literal 000000001, the name, and a
                    // closing @ @.
                    builder.Append(itemcode);
                    builder.Append(status);//0：单价 1：按重量
                    builder.Append(unitprice);//单位价格
                    builder.Append("01");
                    builder.Append(classcode);  //产品代码
                    // Substring(1, 5) drops the first of the six code digits: 000123 gives 00123.
                    builder.Append(itemcode.Substring(1, 5)); //皮重
                    builder.Append("000000001");//次数（毛重）
                    builder.Append(name);////产品名称
                    builder.Append("@ @");
                    listText.Add(builder.ToString());
                }
                // The caller's folder and base name are kept but the extension becomes .scl: a
                // path ending in plu.txt is written as plu.scl in the same folder.
                string newFileName = System.IO.Path.GetFileNameWithoutExtension(fileName) + ".scl";
                string strFileDir = System.IO.Path.GetDirectoryName(fileName);
                string filename = System.IO.Path.Combine(strFileDir, newFileName);
                FileOP.WriteLine(filename, listText);
                result.bResult = true;
                result.errMsg = "成功";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBSiGang), ex);
                result.errMsg = "导出异常";
            }

            return result;
        }
        /// <summary>
        /// 导出数据
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="listObj"></param>
        /// <returns></returns>
        public Result ExportDataHappy2000(string fileName, List<EbObj> listObj)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "导出失败";
            try
            {
                string name = string.Empty;
                string status = string.Empty;
                string unitprice = string.Empty;
                string classcode = string.Empty;
                List<string> listText = new List<string>();
                List<string> listFlatText = new List<string>();
                StringBuilder builder;
                foreach (EbObj obj in listObj)
                {
                    // Five-digit code: 42 gives 00042, and the first field prefixes 000, giving
                    // 00000042.
                    string itemcode = "00000" + obj.Item_SubNo;
                    itemcode = itemcode.Substring(itemcode.Length - 5, 5);
                    name = obj.Item_name;
                    name = name.Length > 7 ? name.Substring(0, 7) : name;
                    // The price is written as decimal text with two places, 3.5 as 3.50, not in
                    // hundredths as in the other format.
                    unitprice = obj.Item_Price.ToString("0.00");
                    if (obj.Item_Flag == "01")
                    {
                        status = "0";
                    }
                    else
                    {
                        status = "1";
                    }
                    classcode = obj.PRCode;

                    builder = new StringBuilder();
                    builder.Append("000" + itemcode+",");
                    builder.Append(name+",");
                    builder.Append(unitprice + ",");
                    builder.Append(status + ",");//0：单价 1：按重量
                    // No comma follows the PRCode, so it and the five-digit code share one field:
                    // PRCode 01 with code 00042 gives 0100042.
                    builder.Append(classcode);  //产品代码
                    builder.Append(itemcode+",");
                    // The fixed tail 1,1,, ends each row, leaving two empty fields at its end.
                    builder.Append("1,1,,"); //皮重
                    
                    listText.Add(builder.ToString());
                }
                // Unlike the other export, the file goes to fileName unchanged.
                FileOP.WriteLine(fileName, listText);
                result.bResult = true;
                result.errMsg = "成功";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBSiGang), ex);
                result.errMsg = "导出异常";
            }

            return result;
        }
    }
}
