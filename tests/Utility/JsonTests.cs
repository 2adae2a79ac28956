using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using MILELOR.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BackEnd.Tests.Utility
{
    /// <summary>JsonHelp round trips and the table / object copy helpers.</summary>
    public class JsonTests : CultureFixedTests
    {
        [Serializable]
        public class Sheet
        {
            public string sheet_no { get; set; }
            public decimal amt { get; set; }
            public int? qty { get; set; }
            public DateTime oper_date { get; set; }
            public List<string> memos { get; set; } = new List<string>();
        }

        public class SheetText
        {
            public string sheet_no { get; set; }
            public string amt { get; set; }
            public string oper_date { get; set; }
        }

        public class Row
        {
            public int Item_Id { get; set; }
            public string name { get; set; }
            public decimal? price { get; set; }
            public string amount { get; set; }
            public DateTime? created { get; set; }
            public bool flag { get; set; }
            public int untouched { get; set; } = 42;
        }

        private enum PayWay
        {
            [Description("现金")] Cash = 1,
            Card = 2,
        }

        private static Sheet NewSheet()
        {
            return new Sheet
            {
                sheet_no = "S001",
                amt = 12.50m,
                qty = null,
                oper_date = new DateTime(2024, 3, 5, 14, 7, 9),
                memos = new List<string> { "a", "b" },
            };
        }

        [Fact]
        public void ToString_ToObject_RoundTrip()
        {
            Sheet sheet = NewSheet();
            string json = JsonHelp.ToString(sheet);
            Assert.Contains("\"oper_date\":\"2024-03-05T14:07:09\"", json);
            Assert.Equal(json, JsonHelp.ToString<Sheet>(sheet));

            Sheet back = JsonHelp.ToObject<Sheet>(json);
            Assert.Equal("S001", back.sheet_no);
            Assert.Equal(12.50m, back.amt);
            Assert.Null(back.qty);
            Assert.Equal(sheet.oper_date, back.oper_date);
            Assert.Equal(new[] { "a", "b" }, back.memos);
            Assert.Equal("S001", json.ToObject<Sheet>().sheet_no);
            Assert.Equal("null", JsonHelp.ToString(null));
        }

        [Fact]
        public void ToTimeStringAndToJson_WriteDatesAsStoredText()
        {
            string json = JsonHelp.ToTimeString(NewSheet());
            Assert.Contains("\"oper_date\":\"2024-03-05 14:07:09\"", json);
            Assert.Equal(new DateTime(2024, 3, 5, 14, 7, 9), JsonHelp.ToObject<Sheet>(json).oper_date);
            Assert.Equal(json, NewSheet().ToJson());

            DataTable dt = new DataTable();
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("d", typeof(DateTime));
            dt.Rows.Add(1, new DateTime(2024, 3, 5));
            Assert.Equal("[{\"id\":1,\"d\":\"2024-03-05 00:00:00\"}]", JsonHelp.ToJson(dt));
        }

        [Fact]
        public void ToObject_EmptyGivesNull_NullAndMalformedThrow()
        {
            Assert.Null(JsonHelp.ToObject<Sheet>(""));
            Assert.Throws<ArgumentNullException>(() => JsonHelp.ToObject<Sheet>((string)null));
            Assert.ThrowsAny<JsonException>(() => JsonHelp.ToObject<Sheet>("{not json"));
        }

        [Fact]
        public void ToObject_FromParsedOrOtherObjects()
        {
            JObject o = JObject.Parse("{\"sheet_no\":\"S9\",\"amt\":1.5}");
            Assert.Equal("S9", JsonHelp.ToObject<Sheet>((object)o).sheet_no);
            SheetText text = JsonHelp.ToObject<SheetText>((object)NewSheet());
            Assert.Equal("12.50", text.amt);
            Assert.Equal("S001", JsonHelp.ToObject<Sheet>((object)"{\"sheet_no\":\"S001\"}").sheet_no);
        }

        [Fact]
        public void DataTableChangeList_MapsColumnsByNameAndConvertsTypes()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("item_id", typeof(string));
            dt.Columns.Add("NAME", typeof(string));
            dt.Columns.Add("price", typeof(decimal));
            dt.Columns.Add("amount", typeof(decimal));
            dt.Columns.Add("created", typeof(DateTime));
            dt.Columns.Add("flag", typeof(string));
            dt.Columns.Add("extra", typeof(string));
            dt.Rows.Add("12", "cola", 2.5m, 3.50m, new DateTime(2024, 3, 5, 14, 7, 9), "1", "x");
            dt.Rows.Add("bad", DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, "0", "y");

            List<Row> rows = JsonHelp.DataTableChangeList<Row>(dt);
            Assert.Equal(2, rows.Count);
            Assert.Equal(12, rows[0].Item_Id);
            Assert.Equal("cola", rows[0].name);
            Assert.Equal(2.5m, rows[0].price);
            Assert.Equal("3.50", rows[0].amount);
            Assert.Equal(new DateTime(2024, 3, 5, 14, 7, 9), rows[0].created);
            Assert.True(rows[0].flag);
            Assert.Equal(42, rows[0].untouched);

            Assert.Equal(0, rows[1].Item_Id);
            Assert.Null(rows[1].name);
            Assert.Null(rows[1].price);
            Assert.Null(rows[1].created);
            Assert.False(rows[1].flag);

            // No column matches SheetText.sheet_no, so it keeps its default.
            Assert.All(dt.DataTableChangeList<SheetText>(), s => Assert.Null(s.sheet_no));
            Assert.Empty(JsonHelp.DataTableChangeList<Row>(null));
            Assert.Empty(JsonHelp.DataTableChangeList<Row>(new DataTable()));
        }

        [Fact]
        public void DataTableChangeList_WritesDatesToTextProperties()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("oper_date", typeof(DateTime));
            dt.Columns.Add("amt", typeof(decimal));
            dt.Rows.Add(new DateTime(2024, 3, 5, 14, 7, 9), 1.5m);
            SheetText row = dt.DataTableChangeList<SheetText>()[0];
            Assert.Equal("2024-03-05 14:07:09", row.oper_date);
            Assert.Equal("1.5", row.amt);
        }

        [Fact]
        public void GetDescription_UsesTheAttributeElseTheName()
        {
            Assert.Equal("现金", JsonHelp.GetDescription(PayWay.Cash));
            Assert.Equal("Card", JsonHelp.GetDescription(PayWay.Card));
            Assert.Equal("9", JsonHelp.GetDescription((PayWay)9));
            Assert.Equal("", JsonHelp.GetDescription(null));
        }

        [Fact]
        public void Copies_AreDeep_AndCopyToIsShallow()
        {
            Sheet sheet = NewSheet();

            Sheet viaJson = JsonHelp.CopyObject(sheet);
            Sheet viaUtils = Utils.CopyValue(sheet);
            Sheet viaExt = sheet.CopyValue<Sheet, Sheet>();
            List<Sheet> list = new List<Sheet> { sheet };
            List<Sheet> listCopy = list.CopyList();
            foreach (Sheet copy in new[] { viaJson, viaUtils, viaExt, listCopy[0] })
            {
                Assert.NotSame(sheet, copy);
                Assert.NotSame(sheet.memos, copy.memos);
                Assert.Equal(sheet.sheet_no, copy.sheet_no);
                Assert.Equal(sheet.oper_date, copy.oper_date);
                Assert.Equal(new[] { "a", "b" }, copy.memos);
            }
            viaUtils.memos.Add("c");
            Assert.Equal(2, sheet.memos.Count);

            SheetText mapped = Utils.CopyValue<Sheet, SheetText>(sheet);
            Assert.Equal("S001", mapped.sheet_no);
            Assert.Equal("12.50", mapped.amt);
            Assert.Null(JsonHelp.CopyObject<Sheet>(null));

            Sheet target = new Sheet();
            Utils.CopyTo(sheet, target);
            Assert.Equal("S001", target.sheet_no);
            Assert.Same(sheet.memos, target.memos);
        }

        [Fact]
        public void ListToDataTable_OneColumnPerPropertyOneRowPerItem()
        {
            List<Row> rows = new List<Row>
            {
                new Row { Item_Id = 1, name = "a", price = 2.5m },
                new Row { Item_Id = 2, name = null, price = null },
            };
            DataTable dt = rows.ListToDataTable();
            Assert.Equal(typeof(decimal), dt.Columns["price"].DataType);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(2.5m, dt.Rows[0]["price"]);
            Assert.Equal(DBNull.Value, dt.Rows[1]["price"]);
            Assert.Equal(DBNull.Value, dt.Rows[1]["name"]);
            Assert.Equal(0, UtilityHandler.ListToDataTable<Row>(null).Rows.Count);

            List<Row> back = dt.DataTableChangeList<Row>();
            Assert.Equal(2, back[1].Item_Id);
            Assert.Null(back[1].price);
        }
    }
}
