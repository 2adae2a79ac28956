/*
 * Reads and writes system parameters through a DalSysCode instance that each BizSysCode creates in
 * its constructor and uses for every call. Lookups return either a single string value, one
 * sys_code built from the first matching row, or a list of sys_code built from every row of a code
 * type. Each DataRow is turned into a model by GetModel, so all results carry only the code number
 * and value. The list lookup can also remove a fixed set of codes for VIP stores.
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    ///系统参数类
    /// </summary>
    public class BizSysCode
    {
        private DalSysCode sysCode;
        public BizSysCode()
        {
            sysCode = new DalSysCode();
        }

        /// <summary>
        /// 增加新的参数值
        /// </summary>
        /// <param name="model"></param>
        public bool AddReplace(sys_code model)
        {
            return sysCode.AddReplace(model);
        }

        /// <summary>
        /// 获取系统参数的值
        /// </summary>
        /// <param name="sCodeNo">参数编码</param>
        /// <returns></returns>
        public string GetSysCodeValue(string sCodeNo)
        {
            return sysCode.GetSysCodeValue(sCodeNo).TryStr();
        }

        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="sCodeType"></param>
        /// <param name="sCodeNo"></param>
        /// <returns></returns>
        public sys_code GetSysCodeValue(int softId, string sCodeType, string sCodeNo)
        {
            // If several rows match, only the first is used; a null or empty table gives null
            // instead of a model.
            DataTable dt = sysCode.GetSysCodeValue(softId, sCodeType, sCodeNo);
            if (dt != null && dt.Rows.Count > 0)
                return  GetModel(dt.Rows[0]);
            else
                return null;
        }
        /// <summary>
        /// 获取系统参数集合
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="sCodeType"></param>
        /// <returns></returns>
        public List<sys_code> GetSysCodeLst(int softId,string sCodeType,bool isVipStore = false)
        {
            List<sys_code> syscodes = new List<sys_code>();
            // The two-argument DAL overload is used here, so the table holds every parameter of
            // the given code type for this softId.
            DataTable dt = sysCode.GetSysCodeValue(softId, sCodeType);

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    syscodes.Add(GetModel(row));
                }
            }

            // The filter runs only when isVipStore is true and there are entries; ToList then
            // replaces syscodes with a new list holding the entries whose code_no is not in
            // NoShowList.
            if (isVipStore && syscodes.Count > 0)
            {
                List<string> NoShowList = new List<string> { "101", "102", "103", "104", "200", "201", "202", "203", "607" };
                syscodes = syscodes.Where(t => !NoShowList.Contains(t.code_no)).ToList();
            }

            return syscodes;
        }

        /// <summary>
        /// 系统参数实体类
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private sys_code GetModel(DataRow dr)
        {
            sys_code model = new sys_code();
            // Only code_no and code_value are copied from the row, so every other sys_code
            // property keeps its default.
            model.code_no = dr["code_no"].ToStringEx();//编码
            model.code_value = dr["code_value"].ToStringEx();//值
            return model;
        }
    }
}
