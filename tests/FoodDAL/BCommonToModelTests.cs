using System;
using System.Collections.Generic;
using System.Data;
using MILELOR.Food.DAL;
using MILELOR.Food.Model;
using MILELOR.Food.Model.RowNumber;
using Xunit;

namespace BackEnd.Tests.FoodDAL
{
    /// <summary>Row-to-model conversion of 041's SortDataCommon (queue tickets) and VipInfoCommon (members), no database.</summary>
    public class BCommonToModelTests
    {
        private class SortData : SortDataCommon
        {
            public List<pos_sortdata_local> Run(DataTable dt) { return ToModel(dt); }
        }

        private class VipInfo : VipInfoCommon
        {
            public List<vip_infoParam> Run(DataTable dt) { return GetList(dt); }
        }

        private const string VipColumns = "birth_date,birth_date2,credit_amt,end_date,is_integral,is_spare,least_amt,pub_branch,pub_date,"
            + "sale_nums,softid,spare_amt,start_date,totalgive_amt,valid_flag,vip_addr,vip_email,vip_fax,vip_integral,vip_memo,"
            + "vip_mobile,vip_name,vip_no,vip_pass,vip_qq,vip_sex,vip_status,vip_tel,vip_totamt,vip_wx,vip_zip,viparea_no,vipin_id,viptype_no";

        /// <summary>
        /// A card with valid_flag "1" is valid only between start_date and end_date; any other flag
        /// makes it valid whatever its dates.
        /// </summary>
        [Theory]
        [InlineData("1", -1, 1, true)]
        [InlineData("1", -10, -1, false)]
        [InlineData("0", -10, -1, true)]
        public void VipInfo_ValidFlagLimitsCardToItsDates(string validFlag, int startDays, int endDays, bool expectedValid)
        {
            var dt = new DataTable();
            foreach (string c in VipColumns.Split(','))
                dt.Columns.Add(c, typeof(object));
            DataRow dr = dt.NewRow();
            dr["vip_no"] = "V001";
            dr["valid_flag"] = validFlag;
            dr["start_date"] = DateTime.Now.AddDays(startDays);
            dr["end_date"] = DateTime.Now.AddDays(endDays);
            dt.Rows.Add(dr);

            vip_infoParam model = Assert.Single(new VipInfo().Run(dt));

            Assert.Equal("V001", model.vip_no);
            Assert.Equal(expectedValid, model.is_valid);
        }

        /// <summary>is_use, is_up and is_phone each land in their own field, none overwrites another.</summary>
        [Fact]
        public void SortData_FlagColumnsKeepTheirOwnFields()
        {
            var dt = new DataTable();
            dt.Columns.Add("rownum_no");
            dt.Columns.Add("is_use");
            dt.Columns.Add("is_up");
            dt.Columns.Add("is_phone");
            dt.Rows.Add("A001", "1", "0", "2");

            pos_sortdata_local model = Assert.Single(new SortData().Run(dt));

            Assert.Equal("A001", model.rownum_no);
            Assert.Equal("1", model.is_use);
            Assert.Equal("0", model.is_up);
            Assert.Equal("2", model.is_phone);
        }
    }
}
