/*
 * Exports items in two scale file formats, without contacting a scale. ExportDataTop2000 builds
 * fixed-width lines with a zero-padded code and a price in hundredths, and writes them to a .scl
 * file next to the given name. ExportDataHappy2000 builds comma-separated lines with a decimal
 * price and writes them to the given name unchanged. Both methods turn an Item_Flag of "01" into
 * "0" and anything else into "1", cut names to seven characters, and report through BizResult,
 * logging any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.IO;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Device
{
    public class EBSiGang
    {
        /// <summary>
        /// 电子秤导出
        /// </summary>
        /// <param name="fileName">导出文件地址</param>
        /// <param name="listObj">成功的商品列表 </param>
        /// <returns></returns>
        public BizResult ExportDataTop2000(string fileName, List<EbObj> listObj)
        {
            //导出设置项
            int balpriceRatio = 100;

            //先是返回一个校验结果对象
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "导出失败";

            try
            {

                string itemName = string.Empty;
                string itemCode = string.Empty;
                string itemPrice = string.Empty;
                string itemFlag = string.Empty; //计重 称重 计件
                List<string> plunamelist = new List<string>();
                List<string> plunamelist1 = new List<string>();
                StringBuilder outStr;

                foreach (EbObj eobj in listObj)
                {


                    // Padding with six zeros and keeping the last six characters gives a six-digit
                    // code. For example, "42" becomes "000042"; a longer SubNo keeps only its last
                    // six characters.
                    itemCode = "000000" + eobj.Item_SubNo;
                    itemCode = itemCode.Substring(itemCode.Length - 6, 6);
                    itemName = eobj.Item_name;
                    itemName = itemName.Length > 7 ? itemName.Substring(0, 7) : itemName;

                    itemPrice = ((int)(Utils.ToDecimalRound(eobj.Item_Price, 2) * balpriceRatio).Value).ToStringEx();

                    itemPrice = "000000" + itemPrice;
                    // The price in hundredths is padded to six digits, so 8.8 becomes 880 and then
                    // "000880". From 10000.00 upward only the last six digits remain, so 12345.67
                    // becomes "234567".
                    itemPrice = itemPrice.Substring(itemPrice.Length - 6, 6);

                    if (eobj.Item_Flag == "01")
                    {
                        itemFlag = "0";
                    }
                    else
                    {
                        itemFlag = "1";
                    }


                    //build txt line
                    outStr = new StringBuilder();
                    // The fields have no separator, so their widths define the line: six-digit
                    // code, one flag character, six-digit price, "01", PRCode at whatever length
                    // it has, the last five digits of the code, "000000001", the name, then "@ @".
                    outStr.Append(itemCode);

                    outStr.Append(itemFlag);
                    outStr.Append(itemPrice);
                    outStr.Append("01");
                    outStr.Append(eobj.PRCode);
                    outStr.Append(itemCode.Substring(1, 5)); 
                    outStr.Append("000000001");
                    outStr.Append(itemName);
                    outStr.Append("@ @");

                    plunamelist.Add(outStr.ToString());

                }

                //save the file using string array
                string outFile = System.IO.Path.GetFileNameWithoutExtension(fileName) + ".scl";
                string directory = System.IO.Path.GetDirectoryName(fileName);

                string outPath = System.IO.Path.Combine(directory, outFile);

                FileOP.WriteLine(outPath, plunamelist);

                result.bResult = true;
                result.errMsg = "成功";

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBSiGang), ex);
                // Any exception, including a null Item_SubNo or Item_name, means no file is
                // written, because the write only happens after the loop.
                result.errMsg = "导出异常";
            }

            return result;

        } //end ExportDataTop2000

        /// <summary>
        /// 电子快乐秤导出
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="listObj"></param>
        /// <returns></returns>
        public BizResult ExportDataHappy2000(string fileName, List<EbObj> listObj)
        {
            //先是返回一个校验结果对象
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "导出失败";

            try
            {

                string placard = string.Empty;
                string flag = string.Empty; //计重 称重 计件
                string m_price = string.Empty;
                string plu = string.Empty;
                List<string> plunamelist = new List<string>();
                List<string> plunamelist1 = new List<string>();
                StringBuilder outStr;


                foreach (EbObj eobj in listObj)
                {


                    // This gives a five-digit code, which the first field then prefixes with three
                    // zeros. For example, SubNo "42" gives "00000042".
                    plu = "00000" + eobj.Item_SubNo;
                    plu = plu.Substring(plu.Length - 5, 5);
                    placard = eobj.Item_name;
                    placard = placard.Length > 7 ? placard.Substring(0, 7) : placard;

                    // The price is written as a decimal with two places, so 8.8 becomes "8.80". It
                    // is not converted to hundredths as in the Top2000 format.
                    m_price = eobj.Item_Price.ToString("0.00");

                    if (eobj.Item_Flag == "01")
                    {
                        flag = "0";
                    }
                    else
                    {
                        flag = "1";
                    }


                    //build txt line
                    outStr = new StringBuilder();
                    outStr.Append("000" + plu + ",");
                    outStr.Append(placard + ",");
                    outStr.Append(m_price + ",");
                    outStr.Append(flag + ",");
                    // No comma follows PRCode, so PRCode and the five-digit code form one field.
                    // The line then ends with "1,1,,".
                    outStr.Append(eobj.PRCode);
                    outStr.Append(plu + ",");
                    outStr.Append("1,1,,");
                    plunamelist.Add(outStr.ToString());


                } //end foreach

                // The file is written to fileName unchanged, unlike the Top2000 export, which
                // changes the extension.
                FileOP.WriteLine(fileName, plunamelist);

                result.bResult = true;
                result.errMsg = "成功";

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBSiGang), ex);
                result.errMsg = "导出异常";
            }

            return result;

        } //end ExportDataHappy2000

    }
}
