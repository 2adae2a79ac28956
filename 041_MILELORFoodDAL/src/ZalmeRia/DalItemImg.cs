/*
 * Reads item pictures from bi_pic. One method returns a single stored path for an item and picture
 * slot; the other returns one page of an item's pictures through DalCommand.GetPageData and maps
 * the rows with the inherited ToModel.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DBUtility;//Please add references
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.SrvModel;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// DalItemDetail  图片
    /// </summary>
    public class DalItemImg : ItemImgCommon, IDalItemImg
    {
        #region 扩展方法

        /// <summary>
        ///  获取图片
        /// </summary>
        public object GetItemImg(int softid,int itemid,int picsort)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select pic_path ");
            strSql.Append(" from bi_pic");
            // softid, item_id and pic_sort together pick one picture, and the value returned is
            // the raw scalar from GetSingle, so callers convert it to a path string themselves.
            strSql.Append("  where softid=@softid and item_id=@item_id and pic_sort=@pic_sort");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@item_id", SqlDbType.Int,11),
					new SqlParameter("@pic_sort", SqlDbType.Int,11)};
            parameters[0].Value = softid;
            parameters[1].Value = itemid;
            parameters[2].Value = picsort;
            return DbHelper.GetDbHelper(softid).GetSingle(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public List<bi_picParam> GetPageLst(bi_picParam condition, out PageQueryResult queryResult)
        {
            PageQueryParam param = new PageQueryParam();

            StringBuilder wehere = new StringBuilder();
            param.sFiled = "softid,item_id,pic_sort,pic_path";
            param.sTableName = "bi_pic";
            param.sOverKey = "softid,item_id,pic_sort";
            param.sOrderBy = "pic_sort ";
            // condition.softid must have a value, because reading Value on a null nullable throws
            // InvalidOperationException.
            param.softid = condition.softid.Value;
            param.iPageSize = condition.iPageSize;
            param.iPageIndex = condition.iPageIndex;
            // Pictures are ordered by pic_sort within the tenant and item, and the fragment starts
            // with " and " like the other page filters.
            wehere.AppendFormat(" and softid={0} and item_id={1} ", condition.softid, condition.item_id);


            param.sWhere = Utils.ToStringEx(wehere);
            try
            {
                queryResult = DalCommand.GetPageData(param, false);

                // An empty list, not null, is returned when the page has no table, and failures
                // are logged with the filter text and then rethrown.
                if (queryResult != null && queryResult.dts != null && queryResult.dts.Rows != null)
                {

                    return ToModel(queryResult.dts);
                }
                else
                {
                    return new List<bi_picParam>();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemImg), ex.ToString() + ";sql=" + Utils.ToStringEx(wehere));

                throw ex;
            }
        }
        #endregion
    }
}
