using MILELOR.Food.Model;
using System.Collections.Generic;

namespace MILELOR.Food.DAL.Interface
{
    /// <summary>
    /// 台位状态表操作
    /// </summary>
    public interface ISaleDeskManager
    {
        /// <summary>
        /// 判断数据存在
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        bool Exist(int? softid, string sheet_no);

        /// <summary>
        /// 新增销售台位单
        /// </summary>
        /// <param name="param"></param>
        /// <param name="desk_status">台位状态 FC 预订 FB点菜(挂起)</param>
        /// <returns></returns>
        DBUtility.CommandInfo Add(pos_saledesk param, string desk_status = "FC");



        /// <summary>
        /// 退菜
        /// </summary>
        /// <param name="saleDesk"></param>
        /// <param name="sheetNoRet"></param>
        DBUtility.CommandInfo Back(pos_saledesk saleDesk, string sheetNoRet); 
        /// <summary>
        /// 获取销售台位
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        pos_saledesk Get(int softid, string sheetNo);

        /// <summary>
        /// 获取销售台位
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        List<pos_saledesk> Get(int softid);
    }
}
