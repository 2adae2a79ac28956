using System;
using System.Collections.Generic;
using System.Data;
using MILELOR.Food.DAL.ConvertToModel;
using MILELOR.Food.Model;
using Xunit;

namespace BackEnd.Tests.FoodDAL
{
    /// <summary>Row-to-model conversion of 041's ConvertToModel classes (no database).</summary>
    public class AConvertToModelTests
    {
        private class ItemDetail : ItemDetailCommon
        {
            public List<bi_itemParam> Run(DataTable dt) { return ToModel(dt); }
        }

        private class Detailcs : Pos_detailcsCommon
        {
            public List<pos_detailcs> Run(DataTable dt) { return ToModel(dt); }
        }

        private class Master : PosMasterCommon
        {
            public List<pos_master> Run(DataTable dt) { return MasterToModel(dt); }
        }

        private class OrderLock : OrderLockCommon
        {
            public List<pos_orderlock> Run(DataTable dt) { return ToModel(dt); }
        }

        /// <summary>A one-row table with the given columns, each holding DBNull unless set in values.</summary>
        private static DataTable Row(string columns, IDictionary<string, object> values = null)
        {
            var dt = new DataTable();
            foreach (var c in columns.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                dt.Columns.Add(c, typeof(object));
            DataRow dr = dt.NewRow();
            if (values != null)
                foreach (var kv in values)
                    dr[kv.Key] = kv.Value;
            dt.Rows.Add(dr);
            return dt;
        }

        private const string ItemColumns = "softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,"
            + "unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vipdesk_prc,sup_no,item_status,integral_rate,sale_flag,"
            + "stock_flag,zk_flag,item_sort,big_barcode,big_inprc,big_saleprc,big_vipprc,salepri,itemcs_flag,cs_qty";

        /// <summary>
        /// salepri, when given, replaces sale_prc; sale_prc_bak keeps the stored sale price; empty
        /// numeric cells leave the model defaults.
        /// </summary>
        [Theory]
        [InlineData("12", "15", 15.0, 12.0)]
        [InlineData("12", null, 12.0, 12.0)]
        [InlineData(null, "15", 15.0, null)]
        public void ItemDetail_SalePriOverridesSalePrice(string salePrc, string salePri, double expectedSale, double? expectedBak)
        {
            var values = new Dictionary<string, object> { { "softid", "7" }, { "item_id", "101" }, { "item_name", "Noodles" }, { "cs_qty", "2" } };
            if (salePrc != null) values["sale_prc"] = salePrc;
            if (salePri != null) values["salepri"] = salePri;

            bi_itemParam item = Assert.Single(new ItemDetail().Run(Row(ItemColumns, values)));

            Assert.Equal(7, item.softid);
            Assert.Equal(101, item.item_id);
            Assert.Equal("Noodles", item.item_name);
            Assert.Equal((decimal)expectedSale, item.sale_prc);
            Assert.Equal(expectedBak.HasValue ? (decimal?)expectedBak.Value : null, item.sale_prc_bak);
            Assert.Equal(2m, item.item_qty);
        }

        private const string DetailcsColumns = "softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,item_name,item_barcode,unit_no,add_range,"
            + "post_flag,post_time,child_sort,Item_Type,print_flag,org_range";

        /// <summary>
        /// Recipe lines take child_name, input_bar and is_print from the item_name, item_barcode
        /// and print_flag columns; diffPrc is optional.
        /// </summary>
        [Theory]
        [InlineData(false, 0.0)]
        [InlineData(true, 1.5)]
        public void Detailcs_MapsRenamedColumns(bool withDiffPrc, double expectedDiff)
        {
            var values = new Dictionary<string, object> { { "sheet_no", "S001" }, { "sheet_sort", 3 }, { "item_name", "Egg" }, { "item_barcode", "690001" }, { "print_flag", "1" }, { "add_range", "0.5" } };
            string columns = DetailcsColumns;
            if (withDiffPrc)
            {
                columns += ",diffPrc";
                values["diffPrc"] = "1.5";
            }

            pos_detailcs cs = Assert.Single(new Detailcs().Run(Row(columns, values)));

            Assert.Equal("S001", cs.sheet_no);
            Assert.Equal(3, cs.sheet_sort);
            Assert.Equal("Egg", cs.child_name);
            Assert.Equal("690001", cs.input_bar);
            Assert.Equal("1", cs.is_print);
            Assert.Equal(0.5m, cs.add_range);
            Assert.Equal((decimal)expectedDiff, cs.diffprc);
        }

        private const string MasterColumns = "softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,"
            + "pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man,"
            + "zk_man,order_no,order_amt,free_amt,drsheet_no,pos_frm,sign_time,settle_date";

        /// <summary>totalPay_amt comes from the totalPaymat column and is 0 when the query has none.</summary>
        [Theory]
        [InlineData(false, 0.0)]
        [InlineData(true, 88.5)]
        public void Master_TotalPayAmountFromTotalPaymat(bool withTotal, double expected)
        {
            var values = new Dictionary<string, object> { { "softid", 7 }, { "sheet_no", "S001" }, { "real_amt", "100.5" }, { "oper_date", new DateTime(2023, 5, 6, 7, 8, 9) } };
            string columns = MasterColumns;
            if (withTotal)
            {
                columns += ",totalPaymat";
                values["totalPaymat"] = "88.5";
            }

            pos_master master = Assert.Single(new Master().Run(Row(columns, values)));

            Assert.Equal("S001", master.sheet_no);
            Assert.Equal(100.5m, master.real_amt);
            Assert.Equal(new DateTime(2023, 5, 6, 7, 8, 9), master.oper_date);
            Assert.Equal((decimal)expected, master.totalPay_amt);
        }

        [Fact]
        public void NullTables_GiveEmptyLists()
        {
            Assert.Empty(new Master().Run(null));
            Assert.Empty(new Detailcs().Run(null));
            Assert.Empty(new OrderLock().Run(null));
        }

        [Fact]
        public void OrderLock_MissingColumnsKeepDefaults()
        {
            pos_orderlock lockRow = Assert.Single(new OrderLock().Run(Row("sheet_no,ismanual", new Dictionary<string, object> { { "sheet_no", "S009" }, { "ismanual", "1" } })));

            Assert.Equal("S009", lockRow.sheet_no);
            Assert.Equal(1, lockRow.ismanual);
            Assert.Null(lockRow.openid);
        }
    }
}
