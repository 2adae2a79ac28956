/*
 * Reads code-table rows for one software id and code type through DalSysCode and maps each row to
 * a sys_code holding its code_no and code_value columns.
 */
using System.Collections.Generic;
using System.Data;

using MILELOR.Import.Model;
using MILELOR.Import.DAL;
using MILELOR.Utility;

namespace MILELOR.Import.BLL
{
    public class BizSysCode
    {
        DalSysCode sysCode = new DalSysCode();

        /// <summary>
        /// 获取码表列表
        /// </summary>
        /// <param name="sCodeType"></param>
        /// <returns></returns>
        public List<sys_code> GetSysCodeLst(int softId, string sCodeType)
        {
            List<sys_code> list = new List<sys_code>();
            DataTable dt = sysCode.GetSysCodeValue(softId, sCodeType);

            // A null table or one with no rows gives an empty list, so callers never receive null.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                    list.Add(GetModel(dr));
            }

            return list;
        }

        /// <summary>
        /// Columns are read by name, so a table lacking code_no or code_value throws here.
        /// </summary>
        private sys_code GetModel(DataRow dr)
        {
            return new sys_code()
            {
                code_no = UtilityHandler.ToStringEx(dr["code_no"]),
                code_value = UtilityHandler.ToStringEx(dr["code_value"])
            };
        }
    }
}
