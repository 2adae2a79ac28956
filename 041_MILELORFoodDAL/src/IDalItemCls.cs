using MILELOR.Food.Model;
using System.Collections.Generic;
using System.Data;


namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Dish classes, keyed by softid and cls_no.
    /// </summary>
    public interface IDalItemCls
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool Exists(int softid, string cls_no);

        /// <summary>
        /// Highest child class number under parent_no.
        /// </summary>
        int GetMaxClsNo(int softId, string parent_no);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool Add(bi_clsParam model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(bi_clsParam model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int softid, string cls_no);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool DeleteList(int softid, string cls_nolist);

        /// <summary>
        ///获得数据列表
        /// </summary>
        List<bi_clsParam> Get(bi_clsParam param);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetItemClsInfo(bi_clsParam param);

        /// <summary>
        /// Function 获取该类别的菜单类型对应的标记编号
        /// </summary>
        string GetClsFlag(string softid, string menuno, string cls_no);

        /// <summary>
        /// 获取分页数据
        /// </summary>
        List<bi_clsParam> GetPageLst(bi_clsParam criteria, out int iPageSize);

        /// <summary>
        /// Classes of POS menus. The total comes back through iPageSize.
        /// </summary>
        List<bi_clsParam> GetPosMenuLst(bi_clsParam criteria, out int iPageSize);

        /// <summary>
        /// 获取菜品类别列表(直接取默认菜单数据，用于沽清)
        /// </summary>
        List<bi_clsParam> GetClsList(int softid, out int iPageSize);

        /// <summary>
        /// 获取机号类别
        /// </summary>
        List<bi_clsParam> GetClsjh(int softid, string branchNo, string jh);

        /// <summary>
        /// 添加机号
        /// </summary>
        bool AddClsJH(int softid, string branchNo, string jh, List<bi_clsParam> data);

        /// <summary>
        ///  删除机号
        /// </summary>
        bool DeleteClsjh(int softid, string branchNo, string jh);


        /// <summary>
        /// Full list for the softid.
        /// </summary>
        List<bi_clsParam> GetRedisData(int softid);
        /// <summary>
        /// Limited to a single branch.
        /// </summary>
        List<bi_clsParam> GetRedisData(int softid, string branch_jg);
    }
}
