using System.Data;
using System.Linq;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    [Collection("PosData")]
    public class DalBrandTests : PosDataTest
    {
        public DalBrandTests()
        {
            Exec(DbOperate.Down,
                "create table bi_brand(softid int, brand_no varchar(20), brand_name varchar(40))",
                "create table bi_sup(softid int, sup_no varchar(20), sup_name varchar(40), sup_py varchar(20))",
                "insert into bi_brand values(1,'B02','Beta')",
                "insert into bi_brand values(1,'B01','Alpha')",
                "insert into bi_brand values(1,'B03','Gamma')",
                "insert into bi_brand values(2,'B01','Other')",
                "insert into bi_sup values(1,'S02','Sup two','st')",
                "insert into bi_sup values(1,'S01','Sup one','so')",
                "insert into bi_sup values(2,'S01','Other sup','os')");
        }

        /// <summary>
        /// Brands of the shop by number, narrowed by the search key on number or name, one page
        /// at a time when a page size is given.
        /// </summary>
        [Theory]
        [InlineData(1, null, 0, 0, "B01,B02,B03")]
        [InlineData(1, "amm", 0, 0, "B03")]
        [InlineData(1, "B0", 2, 2, "B03")]
        [InlineData(2, null, 1, 10, "B01")]
        public void GetList_BrandsOfTheShop(int softid, string key, int pageIndex, int pageSize, string expected)
        {
            bi_brandparam param = new bi_brandparam { sortid = softid, sechkey = key, pageIndex = pageIndex, pageSize = pageSize };

            DataTable dt = new DalBrand().GetList(param);

            Assert.Equal(expected, string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r["brand_no"].ToString())));
        }

        /// <summary>
        /// Both supplier lists give the shop's suppliers sorted by number.
        /// </summary>
        [Fact]
        public void GetSupList_SuppliersOfTheShop()
        {
            bi_supParam param = new bi_supParam { softid = 1 };

            Assert.Equal("S01,S02", string.Join(",", new DalBrand().GetSupList(param).Rows.Cast<DataRow>().Select(r => r["sup_no"].ToString())));
            Assert.Equal("Sup one,Sup two", string.Join(",", new DalBrand().GetSupListNew(param).Rows.Cast<DataRow>().Select(r => r["sup_name"].ToString())));
        }

        /// <summary>
        /// Names are looked up within the shop; an unknown number gives an empty string.
        /// </summary>
        [Theory]
        [InlineData(1, "B01", "S02", "Alpha", "Sup two")]
        [InlineData(2, "B01", "S01", "Other", "Other sup")]
        [InlineData(1, "B09", null, "", "")]
        public void GetBrandName_GetSupName(int softid, string brandNo, string supNo, string brandName, string supName)
        {
            Assert.Equal(brandName, DalBrand.GetBrandName(softid, brandNo));
            Assert.Equal(supName, DalBrand.GetSupName(softid, supNo));
        }
    }
}
