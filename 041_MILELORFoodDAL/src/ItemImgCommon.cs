/*
 * Maps a DataTable of item pictures to bi_picParam objects, one per row in table order, copying
 * only the columns the table contains.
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
    public class ItemImgCommon : BaseCommon
    {
        /// <summary>
        /// 把从数据库中获取到的数据表中的数据装载到实体中
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        protected virtual List<bi_picParam> ToModel(DataTable dataTable)
        {
            List<bi_picParam> list = new List<bi_picParam>();
            bi_picParam item = null;
            if (dataTable != null)
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    // A new object per row keeps each list entry a distinct instance.
                    item = new bi_picParam();
                    if (dataTable.Columns.Contains("softid"))
                    {
                        item.softid = Utils.ToIntEx(row["softid"]);
                    }
                    if (dataTable.Columns.Contains("item_id"))
                    {
                        item.item_id = Utils.ToIntEx(row["item_id"]);
                    }
                    if (dataTable.Columns.Contains("pic_path"))
                    {
                        item.pic_path = Utils.ToStringEx(row["pic_path"]);
                    }
                    if (dataTable.Columns.Contains("pic_sort"))
                    {
                        item.pic_sort = Utils.ToIntEx(row["pic_sort"]);
                    }
                    list.Add(item);
                }
            }
            return list;
        }
        public ItemImgCommon()
            : base()
        { }

    }
}
