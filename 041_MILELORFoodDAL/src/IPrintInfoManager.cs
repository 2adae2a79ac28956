using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 打印信息表
    /// </summary>
    public interface IPrintInfoManager
    {
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="print_no"></param>
        /// <returns></returns>
        string Delete(int? softid, string print_no);

        /// <summary>
        /// Returns an int marker of the last change to the backup print table.
        /// </summary>
        int GetBakLastChange(int? softid);

        /// <summary>
        /// Returns a string rather than a bool, so the caller reads the outcome from its text.
        /// </summary>
        string AddBak(int? softid, string print_no);

        /// <summary>
        /// Returns a string rather than a bool, as AddBak does.
        /// </summary>
        string UpdateBak(int? softid, string print_no);


        /// <summary>
        /// 检查是否存在
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="print_no"></param>
        /// <returns></returns>
        bool Exists(int? softid, string print_no);
       
        /// <summary>
        /// 检查是否存在(订单打单表)
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="print_no"></param>
        /// <returns></returns>
        bool ExistsBak(int? softid,string print_no);
        /// <summary>
        /// Filters by the filled fields of model.
        /// </summary>
        List<bi_printinfoParam> GetPrintinfo(bi_printinfoParam model);

        /// <summary>
        /// The highest print number within one branch.
        /// </summary>
        int GetMaxNo(int? softid, string branch_jg);

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Update(bi_printinfoParam model);


        /// <summary>
        /// Paging details come back through queryResult.
        /// </summary>
        List<bi_printinfoParam> GetPageLst(bi_printinfoParam condition, out PageQueryResult queryResult);
    }
}
