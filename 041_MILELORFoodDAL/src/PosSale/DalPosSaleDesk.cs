/*
 * Loads the desk record of one sale sheet. Both pos_saledesk and pos_saledesk_bak are queried, the
 * backup table is preferred when it holds the sheet, and the row's columns are copied into a
 * pos_saledesk model.
 */
using MILELOR.DBUtility;
using System;
using System.Data;
using MySql.Data.MySqlClient;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.PosSale
{
	/// <summary>
	/// DalPosSaleDesk
	/// </summary>
	public class DalPosSaleDesk : PosSaleDeskCommon, IDalPosSaleDesk
	{
        /// <summary>
        /// Returns null when the chosen table has no rows for the sheet.
        /// </summary>
        public MILELOR.Food.Model.pos_saledesk GetSaledesk(int softid, string sheetNo)
        {
            // The empty table is only a placeholder, because one of the two query results always
            // replaces it below.
            DataTable dt = new DataTable();
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)
			};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            DataTable dtSale = DBHelperMySQL.QueryTable("select * from pos_saledesk where  softid=@softid  and  sheet_no=@sheet_no", parameters);
            DataTable dtSaleBak = DBHelperMySQL.QueryTable("select * from pos_saledesk_bak where  softid=@softid  and  sheet_no=@sheet_no", parameters);
            // A sheet present in both tables is read from pos_saledesk_bak, and its live row is
            // ignored.
            if (dtSaleBak != null && dtSaleBak.Rows.Count > 0)
            {
                dt = dtSaleBak;
            }
            else
            {
                dt = dtSale;
            }
            pos_saledesk m_pos = null;
            // Each row overwrites m_pos, so if several rows match, the last one read is returned.
            // Column names such as service_pirce must match the table as written.
            foreach (DataRow row in dt.Rows)
            {
               m_pos = new pos_saledesk()
                {
                    softid = row["softid"].ToIntEx(),
                    sheet_no = row["sheet_no"].ToStringEx(),
                    service_amt = row["service_amt"].ToDecimal(),
                    service_pirce = row["service_pirce"].ToDecimal(),
                    cash_total = row["cash_total"].ToDecimal(),
                    cover_amt = row["cover_amt"].ToDecimal(),
                    cover_pirce = row["cover_pirce"].ToDecimal(),
                    desk_date = row["desk_date"].ToDateTimeEx(),
                    desk_status = row["desk_status"].ToStringEx(),
                    dr_no = row["dr_no"].ToStringEx(),
                    main_flag = row["main_flag"].ToStringEx(),
                    mincons_amt = row["mincons_amt"].ToDecimal(),
                    overmoney_amt = row["overmoney_amt"].ToDecimal(),
                    man_nums = row["man_nums"].ToIntEx(),
                    olddr_no = row["olddr_no"].ToStringEx(),
                    tmpdr_name = row["tmpdr_name"].ToStringEx(),
                    overmoney_org_amt = row["overmoney_org_amt"].ToDecimal(),
                    service_org_amt = row["service_org_amt"].ToDecimal(),
                    mincons_org_amt = row["mincons_org_amt"].ToDecimal(),
                    cover_org_amt = row["cover_org_amt"].ToDecimal()
                    };
                    
               
            }
            return m_pos;
        }
    }
}
