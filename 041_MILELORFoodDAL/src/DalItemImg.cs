/*
 * Reads item picture records from the MySQL bi_pic table in two ways. One returns a single picture
 * path for a software id, item id and sort position. The other returns one page of an item's
 * pictures ordered by pic_sort. The single lookup runs parameterized SQL through
 * DBHelperMySQL.GetSingle. The paged read fills a PageQueryParam, passes it to
 * DalCommand.MySqlGetPageData and turns the returned table into bi_picParam objects.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Food.Model.SrvModel;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 菜品图片数据操作
    /// </summary>
    public class DalItemImg : ItemImgCommon, IDalItemImg
    {
        /// <summary>
        /// 获取菜色图片地址
        /// </summary>
        /// <returns></returns>
        public object GetItemImg(int softid, int itemid, int picsort)
        {
            string sql = @"select pic_path  from bi_pic";
            sql += "  where softid=@softid and item_id=@item_id and pic_sort=@pic_sort";
            MySqlParameter[] parms ={
                                          new MySqlParameter("@softid",MySqlDbType.Int32,4),
                                          new MySqlParameter("@item_id",MySqlDbType.Int32,11),
                                          new MySqlParameter("@pic_sort",MySqlDbType.Int32,11)
                                      };
            // Values are assigned by index, so the array order softid, item_id, pic_sort must
            // match the parameters declared above.
            parms[0].Value = softid; parms[1].Value = itemid; parms[2].Value = picsort;
            // The path comes back as an untyped scalar, so callers convert it themselves.
            return DBHelperMySQL.GetSingle(sql, parms);
        }

        /// <summary>
        /// 根据菜品分页获取图片
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryResult"></param>
        /// <returns></returns>
        public List<bi_picParam> GetPageLst(bi_picParam condition, out PageQueryResult queryResult)
        {
            PageQueryParam pageQueryParam = new PageQueryParam();
            StringBuilder strWhere = new StringBuilder();
            pageQueryParam.sFiled = @"softid,item_id,pic_sort,pic_path";
            pageQueryParam.sTableName = "bi_pic";
            pageQueryParam.sOverKey = "softid,item_id,pic_sort";
            pageQueryParam.sOrderBy = "pic_sort ";
            pageQueryParam.softid = (int)condition.softid;
            pageQueryParam.iPageSize = condition.iPageSize;
            pageQueryParam.iPageIndex = condition.iPageIndex;
            // Filter values are formatted straight into the SQL text rather than bound as
            // parameters; softid 3 and item 12 give " and softid=3 and item_id=12 ".
            strWhere.AppendFormat(" and softid={0} and item_id={1} ", condition.softid, condition.item_id);

            pageQueryParam.sWhere = Utils.ToStringEx(strWhere);
            try
            {
                queryResult = DalCommand.MySqlGetPageData(pageQueryParam, false);
                // If the result, its table or the table's rows are missing, an empty list is
                // returned instead of null.
                if (queryResult != null && queryResult.dts != null && queryResult.dts.Rows != null)
                {
                    return this.ToModel(queryResult.dts);
                }
                return new List<bi_picParam>();
            }
            catch (Exception ex)
            {
                // The log entry carries the where text so the failing filter can be seen, and the
                // exception then propagates to the caller.
                Log.WriteLog(typeof(DalItemImg), ex + ";sql=" + Utils.ToStringEx(strWhere));
                throw ex;
            }
        }

        /// <summary>
        /// 对象实体属性赋值
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        protected List<bi_picParam> DataRowToModels(DataTable dataTable)
        {

            List<bi_picParam> list = new List<bi_picParam>();
            bi_picParam model = null;
            // A null table gives an empty list.
            if (dataTable != null)
            {

                foreach (DataRow row in dataTable.Rows)
                {
                    model = new bi_picParam();
                    // Columns are read by name, so the table must contain softid, item_id,
                    // pic_path and pic_sort, each converted through Utils.
                    model.softid = Utils.ToIntEx(row["softid"]); model.item_id = Utils.ToIntEx(row["item_id"]); model.pic_path = Utils.ToStringEx(row["pic_path"]); model.pic_sort = Utils.ToIntEx(row["pic_sort"]);
                    list.Add(model);
                }
            }
            return list;

        }
 
    }


}
