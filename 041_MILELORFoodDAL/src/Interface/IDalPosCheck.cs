/*
 * Declares pos_check records driven by one pos_checkParam. Exists, insert, update and delete
 * return a bool, and two paged reads cover the filtered list and lookup by sheet number.
 */
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.Interface
{
    public interface IDalPosCheck
    {
        bool Exists(pos_checkParam model);
        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="model">实体类实例</param>
        bool Insert(pos_checkParam model);

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="model">实体类实例</param>
        bool Update(pos_checkParam model);

        PageQueryResult<pos_checkParam> GetListPosCheck(pos_checkParam param);

        bool Delete(pos_checkParam model);

        PageQueryResult<pos_checkParam> GetPosCheckBySheeNo(pos_checkParam param);
    }
}
