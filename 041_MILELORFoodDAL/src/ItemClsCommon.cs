/*
 * Turns a DataTable of item categories into bi_clsParam objects. Each column is copied only when
 * the table contains it, so partial queries load without error and absent fields keep their
 * defaults. A null table gives null rather than an empty list, so callers must check the result
 * before iterating.
 */
using MILELOR.Food.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Food.Model.SrvModel;

namespace MILELOR.Food.DAL
{
    public class ItemClsCommon : BaseCommon
    {
        /// <summary>
        /// 把从数据库中获取到的数据表中的数据装载到实体中
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        protected List<bi_clsParam> ToModel(DataTable dts)
        {
            List<bi_clsParam> list = new List<bi_clsParam>();
            bi_clsParam item = null;
            if (dts == null)
            {
                // Callers get null here, whereas the ItemImgCommon, OtherPayCommon and
                // PayInfoCommon mappers return an empty list for a null table.
                return null;
            }
            foreach (DataRow dr in dts.Rows)
            {
                item = new bi_clsParam();
                if (dr.Table.Columns.Contains("cls_no"))
                {
                    item.cls_no = Utils.ToStringEx(dr["cls_no"]);
                }
                if (dr.Table.Columns.Contains("cls_name"))
                {
                    item.cls_name = Utils.ToStringEx(dr["cls_name"]);
                }
                if (dr.Table.Columns.Contains("parent_no"))
                {
                    item.parent_no = Utils.ToStringEx(dr["parent_no"]);
                }
                if (dr.Table.Columns.Contains("pos_disp"))
                {
                    item.pos_disp = Utils.ToStringEx(dr["pos_disp"]);
                }
                if (dr.Table.Columns.Contains("cls_sort"))
                {
                    // Int32.Parse throws FormatException on a non-numeric cls_sort; a null or empty
                    // sort value leaves the default.
                    string sortText = Utils.ToStringEx(dr["cls_sort"]);
                    if (!string.IsNullOrEmpty(sortText))
                    {
                        item.cls_sort = Int32.Parse(sortText);
                    }
                }
                if (dr.Table.Columns.Contains("cb_no"))
                {
                    item.cb_no = Utils.ToStringEx(dr["cb_no"]);
                }
                if (dr.Table.Columns.Contains("pad_flag"))
                {
                    item.pad_flag = Utils.ToStringEx(dr["pad_flag"]);
                }
                if (dr.Table.Columns.Contains("wx_flag"))
                {
                    item.wx_flag = Utils.ToStringEx(dr["wx_flag"]);
                }
                if (dr.Table.Columns.Contains("dcb_no"))
                {
                    // dcb_no uses Object.ToString instead of Utils.ToStringEx, so a DBNull value
                    // becomes an empty string.
                    item.dcb_no = dr["dcb_no"].ToString();
                }
                list.Add(item);
            }
            return list;
        }

        public ItemClsCommon()
            : base()
        { }

    }
}
