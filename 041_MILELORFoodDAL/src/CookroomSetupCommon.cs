/*
 * Builds kitchen parameter models from a query result, reading only the first column of each row
 * into cb_no and carrying the last non-empty value forward.
 */
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 厨房设置操作 优化范围服务器 的公共方法
    /// </summary>
    public class CookroomSetupCommon:BaseCommon
    {

        //转成实体模型
        protected virtual List<bi_cookroomParam> ToModel(DataTable dt)
        {
            List<bi_cookroomParam> cookroom = new List<bi_cookroomParam>();
            string controlCook = "0";
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // A blank value reuses the previous row's value, starting from "0". For
                        // example, rows "A", "", "B" give A, A, B.
                        if (!string.IsNullOrEmpty(Utils.ToStringEx(dt.Rows[i][0])))
                        {
                            controlCook = Utils.ToStringEx(dt.Rows[i][0]);
                        }
                        cookroom.Add(new bi_cookroomParam() { cb_no = controlCook });
                    }
                }
                else
                {
                    // A table with no rows still yields one entry with "0"; only a null table
                    // gives an empty list.
                    cookroom.Add(new bi_cookroomParam() { cb_no = controlCook });
                }

            }
            return cookroom;
        }

    }
}
