/*
 * Maps rows to sys_codeParam models, reading code_no, code_type, code_value and is_system as
 * strings through Utils.ToStringEx.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL
{
    public class SysCodeCommon : BaseCommon
    {
        /// <summary>
        /// 组装成model集合
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        protected List<sys_codeParam> ToModel(DataTable dts)
        {
            List<sys_codeParam> models = new List<sys_codeParam>();
            sys_codeParam model = null;
            // A null table returns null, not an empty list; callers must check before iterating.
            if (dts == null)
            {
                return null;
            }

            // All four columns are required; the DataRow indexer throws ArgumentException if any
            // is missing.
            foreach (DataRow dr in dts.Rows)
            {
                model = new sys_codeParam();
                model.code_no = Utils.ToStringEx(dr["code_no"]);
                model.code_type = Utils.ToStringEx(dr["code_type"]);
                model.code_value = Utils.ToStringEx(dr["code_value"]);
                model.is_system = Utils.ToStringEx(dr["is_system"]);
                models.Add(model);
            }
            return models;
        }
    }
}
