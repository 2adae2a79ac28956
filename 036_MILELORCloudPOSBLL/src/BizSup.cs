using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 供应商业务逻辑层 (Cloud): the supplier-to-branch links that 042's purchase screens
    /// (FrmBuyInbound, FrmBuyOutbound, FrmSelPI, FrmSelPO) filter suppliers by.
    /// </summary>
    public class BizSup
    {
        /// <summary>
        /// 登录加载数据 (after the login and after a download): reads the supplier-to-branch links
        /// again, so a failed local table shows in the log at once.
        /// </summary>
        public static void GetLoadDown()
        {
            GetSupBranch();
        }

        /// <summary>
        /// 取供应商对应机构; an empty list when there are none or the query fails.
        /// </summary>
        public static List<bi_sup_branch> GetSupBranch()
        {
            List<bi_sup_branch> lis = new List<bi_sup_branch>();
            try
            {
                DataTable dt = new DalSup().GetSupBranch(SysPara.softid);
                if (dt?.Rows?.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        lis.Add(new bi_sup_branch
                        {
                            softid = Utils.ToIntEx(dr["softid"]),
                            sup_no = Utils.ToStringEx(dr["sup_no"]),
                            branch_jg = Utils.ToStringEx(dr["branch_jg"])
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSup), ex);
            }
            return lis;
        }
    }
}
