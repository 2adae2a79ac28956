/*
 * Maps a DataTable of per-sheet desk records to pos_saledesk objects. All twenty columns are
 * optional and copied only when present, so a query returning any subset maps without error.
 * Charges come in pairs of a plain _amt column and a matching _org_amt column, for service, cover,
 * minimum consumption and overtime money.
 */
using MILELOR.Food.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Food.Model.SrvModel;

namespace MILELOR.Food.DAL
{
    public class PosSaleDeskCommon : BaseCommon
    {

        /// <summary>
        /// A null table, or one whose Rows is null, returns an empty list and never null, unlike
        /// the PosPayCommon and PosSaleCommon mappers. Otherwise each row yields one new object in
        /// table order, with absent columns left at their defaults.
        /// </summary>
        protected virtual List<pos_saledesk> ToModel(DataTable dt)
        {
            List<pos_saledesk> list = new List<pos_saledesk>();
            if (dt == null || dt.Rows == null)
            {
                return list;
            }
            pos_saledesk item = null;
            foreach (DataRow row in dt.Rows)
            {
                item = new pos_saledesk();
                if (dt.Columns.Contains("softid"))
                {
                    item.softid = Utils.ToIntEx(row["softid"]);
                }
                if (dt.Columns.Contains("sheet_no"))
                {
                    item.sheet_no = Utils.ToStringEx(row["sheet_no"]);
                }
                if (dt.Columns.Contains("service_amt"))
                {
                    item.service_amt = Utils.ToDecimal(row["service_amt"]);
                }
                // The column and property names service_pirce and cover_pirce are spelled the same
                // way on both sides. Changing the spelling on one side without the other stops the
                // value from being copied.
                if (dt.Columns.Contains("service_pirce"))
                {
                    item.service_pirce = Utils.ToDecimal(row["service_pirce"]);
                }
                if (dt.Columns.Contains("cash_total"))
                {
                    item.cash_total = Utils.ToDecimal(row["cash_total"]);
                }
                if (dt.Columns.Contains("cover_amt"))
                {
                    item.cover_amt = Utils.ToDecimal(row["cover_amt"]);
                }
                if (dt.Columns.Contains("cover_pirce"))
                {
                    item.cover_pirce = Utils.ToDecimal(row["cover_pirce"]);
                }
                if (dt.Columns.Contains("desk_date"))
                {
                    item.desk_date = Utils.ToDateTimeEx(row["desk_date"]);
                }
                if (dt.Columns.Contains("desk_status"))
                {
                    item.desk_status = Utils.ToStringEx(row["desk_status"]);
                }
                if (dt.Columns.Contains("dr_no"))
                {
                    item.dr_no = Utils.ToStringEx(row["dr_no"]);
                }
                if (dt.Columns.Contains("main_flag"))
                {
                    item.main_flag = Utils.ToStringEx(row["main_flag"]);
                }
                if (dt.Columns.Contains("mincons_amt"))
                {
                    item.mincons_amt = Utils.ToDecimal(row["mincons_amt"]);
                }
                if (dt.Columns.Contains("overmoney_amt"))
                {
                    item.overmoney_amt = Utils.ToDecimal(row["overmoney_amt"]);
                }
                if (dt.Columns.Contains("man_nums"))
                {
                    // man_nums is the only integer field besides softid. desk_date is read as a
                    // DateTime, and sheet_no, desk_status, dr_no, main_flag, olddr_no and
                    // tmpdr_name as strings.
                    item.man_nums = Utils.ToIntEx(row["man_nums"]);
                }
                if (dt.Columns.Contains("olddr_no"))
                {
                    item.olddr_no = Utils.ToStringEx(row["olddr_no"]);
                }
                if (dt.Columns.Contains("tmpdr_name"))
                {
                    item.tmpdr_name = Utils.ToStringEx(row["tmpdr_name"]);
                }
                // Each _org_amt column is mapped independently of its plain counterpart, so a
                // query may return one without the other. The missing one keeps its default.
                if (dt.Columns.Contains("overmoney_org_amt"))
                {
                    item.overmoney_org_amt = Utils.ToDecimal(row["overmoney_org_amt"]);
                }
                if (dt.Columns.Contains("service_org_amt"))
                {
                    item.service_org_amt = Utils.ToDecimal(row["service_org_amt"]);
                }
                if (dt.Columns.Contains("mincons_org_amt"))
                {
                    item.mincons_org_amt = Utils.ToDecimal(row["mincons_org_amt"]);
                }
                if (dt.Columns.Contains("cover_org_amt"))
                {
                    item.cover_org_amt = Utils.ToDecimal(row["cover_org_amt"]);
                }
                list.Add(item);
            }
            return list;
        }

        public PosSaleDeskCommon()
            : base()
        { }

    }
}
