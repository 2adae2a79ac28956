/*
 * Maps a DataTable into bi_cbstyleParam objects, reading only softid, cb_no, print_style and
 * print_no and skipping any of these the table lacks. Other columns in the result are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Utility;
using System.Data;
using MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.DAL
{
   public class CookStyleCommon:BaseCommon
    {
        /// <summary>
        /// 根据查询的数据返回实体类
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        protected virtual List<bi_cbstyleParam> ToModels(DataTable dataTable)
        {
            var optSoft = new bi_cbstyleParam();
            var list = new List<bi_cbstyleParam>();

            // A null table gives an empty list, so the result is never null.
            if (dataTable != null)
            {
                foreach (DataRow dr in dataTable.Rows)
                {
                    // Each row gets its own instance so entries don't share state, because without
                    // it every entry would show the last row.
                    optSoft = new bi_cbstyleParam();
                    if (dr.Table.Columns.Contains("softid"))
                    {
                       
                        // softid is the one integer field, while cb_no, print_style and print_no
                        // go through ToStringEx.
                        optSoft.softid = Utils.ToIntEx(dr["softid"]);
                    }
                    if (dr.Table.Columns.Contains("cb_no"))
                    {
                        optSoft.cb_no = Utils.ToStringEx(dr["cb_no"]);

                    }
                    
                    if (dr.Table.Columns.Contains("print_style"))
                    {
                        optSoft.print_style = Utils.ToStringEx(dr["print_style"]);
                    }
                    if (dr.Table.Columns.Contains("print_no"))
                    {

                        optSoft.print_no =Utils.ToStringEx(dr["print_no"]);
                    }
                   
                    list.Add(optSoft);
                }
            }

            return list;
        }
    }
}
