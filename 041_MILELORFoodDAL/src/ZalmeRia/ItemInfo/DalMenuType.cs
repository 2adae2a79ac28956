/*
 * Loads every pos_menu_type row for one softid and branch through a parameterized query on that
 * softid's DbHelper and maps the table with the inherited ToModel.
 */
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data.Common;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.ZalmeRia.ItemInfo
{
	/// <summary>
	/// 数据访问类:DalMenuType
	/// </summary>
	public class DalMenuType:MenuTypeCommon, IDalMenuType
	{
        /// <summary>
        /// 菜单类型查询微服务改造使用
        /// 20150624
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public List<pos_menu_type> GetAll(int softid, string branchNo)
        {

            // branch_jg is compared with branchNo, which is sent as a VarChar of size 6.
            string sql = "select * from pos_menu_type where softid=@softid and branch_jg=@branch_jg";
            SqlParameter[] paras = new SqlParameter[]{
				new SqlParameter("@softid", SqlDbType.Int),
                new SqlParameter("@branch_jg", SqlDbType.VarChar,6)
			};
            paras[0].Value = softid;
            paras[1].Value = branchNo;

            DataTable dtMenuType = new DbHelper(softid).QueryTable(sql, paras);
            return ToModel(dtMenuType);
        }
    }
}
