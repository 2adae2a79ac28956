using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudPOSPub
{
    /// <summary>
    /// The receipt lines that the member storage screens (FrmVipStorInsNew, FrmVipGoodsIn) offer to
    /// store: one line per item of the sheet with its quantities summed; a code narrows them to
    /// the item of that code or bar code.
    /// </summary>
    [Collection("PosData")]
    public class VipStoreTests : PosDataTest
    {
        [Theory]
        [InlineData("", "11:3,12:1")]
        [InlineData("6901", "12:1")]
        public void DetailQueryByCode_SumsEachItemOfTheSheet(string code, string expected)
        {
            SysPara.softid = 7;
            Exec(DbOperate.Bus,
                "create table pos_v_detail(softid int, sheet_no varchar(30), sheet_sort int, oper_date datetime, item_id int, input_bar varchar(20), unit_type varchar(1), unit_pack numeric, sub_qty numeric, item_subno varchar(20), item_name varchar(40), item_barcode varchar(20), color_id int, cm_id int)",
                "insert into pos_v_detail values(7,'S1',1,'2026-12-14 10:00:00',11,'A-11','A',1,2,'A-11','apple','6900',0,0)",
                "insert into pos_v_detail values(7,'S1',2,'2026-12-14 10:01:00',12,'6901','A',1,1,'P-12','pear','6901',0,0)",
                "insert into pos_v_detail values(7,'S1',3,'2026-12-14 10:02:00',11,'A-11','A',1,1,'A-11','apple','6900',0,0)",
                "insert into pos_v_detail values(7,'S2',1,'2026-12-14 11:00:00',11,'A-11','A',1,5,'A-11','apple','6900',0,0)");

            List<pos_detail> lines = new BizSale().DetailQueryByCode(new pos_detailParam { softid = 7, sheet_no = "S1", item_subno = code });

            Assert.Equal(expected, string.Join(",", lines.OrderBy(x => x.item_id).Select(x => x.item_id + ":" + x.sub_qty.Value.ToString("0"))));
        }
    }
}
