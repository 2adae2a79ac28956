/*
 * Declares item picture access: a paged list of picture rows, and a download of one picture chosen
 * by softid, item id and picture sort, returned as object.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.SrvModel;
using System.Collections.Generic;

namespace MILELOR.Food.DAL
{
    public interface IDalItemImg
    {
        /// <summary>
        /// 查询菜品图片明细信息
        /// </summary>
        List<bi_picParam> GetPageLst(bi_picParam condition, out PageQueryResult queryResult);

        /// <summary>
        /// 下载图片
        /// </summary>
        object GetItemImg(int softid, int itemid, int picsort);


    }
}
