using System.Collections.Generic;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudPOSPub
{
    /// <summary>
    /// An order of a recommended bundle (FrmOrderGoods) is saved as the bundle's component rows:
    /// each priced at the member type's price, and negative with sell way "B" on a return sale.
    /// </summary>
    [Collection("PosData")]
    public class BundleDetailTests : PosDataTest
    {
        [Theory]
        [InlineData(SellWay.Sale, null, "A", 2, 4.5)]
        [InlineData(SellWay.ReturnGds, "02", "B", -2, -3.5)]
        public void BundleRows_PricedByMemberTypeAndSignedBySellWay(SellWay sellWay, string saleWay, string expWay, double expQty, double expAmt)
        {
            SysPara.softid = 1;
            Exec(DbOperate.Down,
                "create table spec_packdetail(softid int, master_id int, item_id int, item_qty decimal, sale_prc decimal, vip_prc decimal, vip_prc2 decimal, vip_prc3 decimal)",
                "create table bi_item(softid int, item_id int, cls_no varchar(10), brand_no varchar(10), item_flag varchar(2), item_subno varchar(20), item_barcode varchar(30), item_name varchar(40), item_alias varchar(40), item_memo varchar(40), str_memo1 varchar(10), str_memo2 varchar(10), str_memo3 varchar(10), num_memo1 decimal, num_memo2 decimal, num_memo3 decimal, py_code varchar(20), unit_no varchar(10), maxunit_no varchar(10), unit_factor decimal, item_size varchar(20), in_prc decimal, integral_rate decimal, poison_flag varchar(2), nz_no varchar(20), zl_type varchar(2), jx_type varchar(2), birth_com varchar(20), sour_bar varchar(20), stock_flag varchar(2))",
                "create table vip_typeinfo(softid int, viptype_no varchar(10), viptype_name varchar(20), sale_way varchar(2), is_integral varchar(2), is_spare varchar(2), discount decimal, pay_rate decimal, vpaychatid varchar(20), vpaychatname varchar(20))",
                "insert into spec_packdetail values(1,100,7,2,4.5,4,3.5,3)",
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,unit_factor) values(1,7,'01','01','S7','6900007','cup','pc',1)",
                "insert into vip_typeinfo(softid,viptype_no,sale_way) values(1,'V1','02')");
            vip_infoResult vip = saleWay == null ? null : new vip_infoResult { viptype_no = "V1" };

            List<pos_spec_detail> rows = new BizSale().CreateSpecPagDetail(100, "set", sellWay, "A", "S001", vip?.viptype_no ?? "", false, vip);

            pos_spec_detail row = Assert.Single(rows);
            Assert.Equal(7, row.item_id);
            Assert.Equal(100, row.pack_no);
            Assert.Equal("[set]cup", row.item_name);
            Assert.Equal(expWay, row.sell_way);
            Assert.Equal((decimal)expQty, row.sub_qty);
            Assert.Equal((decimal)expAmt, row.real_amt);
        }
    }
}
