/*
 * Wraps DalMenuCode so that each call is scoped to the current SysPara.softid, BranchNo and Jh.
 * Building an instance asks the data layer to create default rows for that scope, so defaults
 * exist before any query. Property and function codes share these methods and are told apart by a
 * code type, which defaults to "10".
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Collections.Generic;
namespace MILELOR.Cloud.POS.BLL
{
    public class BizMenuCode
    {
        DalMenuCode dal = new DalMenuCode();

        public BizMenuCode()
        {
            // Runs every time an instance is constructed, before any of the query or update
            // methods can be called.
            dal.CreateDefaultData(SysPara.softid, SysPara.BranchNo, SysPara.Jh);
        }

        /// <summary>
        /// 获属性列表
        /// </summary>
        /// <returns></returns>
        public List<sys_menu_code> GetModels(string codeValue, string codeType = "10")
        {
            // The data layer takes the code type before the code value, the reverse of this
            // method's parameter order.
            return dal.GetModels(SysPara.softid, SysPara.BranchNo, SysPara.Jh, codeType, codeValue);
        }

        /// <summary>
        /// 修改各种属性是否使用标识
        /// 由于功能代码使用方法与属性一样，固保留了code_type参数
        /// </summary>
        /// <param name="menuCodes"></param>
        public void UpdatedisSetup(List<sys_menu_code> menuCodes)
        {
            dal.UpdatedisSetup(menuCodes);
        }

        /// <summary>
        /// 重置各种属性/功能参数为系统默认值
        /// </summary>
        public void ResetdisSetup(string code_type = "10")
        {
            dal.ResetdisSetup(SysPara.softid, SysPara.BranchNo, SysPara.Jh, code_type);
        }

        /// <summary>
        /// 获取属性列表
        /// </summary>
        /// <returns></returns>
        public List<sys_menu_code> GetModelsNum(int num = 8, string code_type = "10")
        {
            // Passes the requested count through as the last argument; the default is 8.
            return dal.GetModelsNum(SysPara.softid, SysPara.BranchNo, SysPara.Jh, code_type, num);
        }
    }
}
