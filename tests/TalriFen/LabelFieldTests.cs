using TalriFen;
using TalriFen.NORMELOR;
using Xunit;

namespace BackEnd.Tests.TalriFen
{
    public class LabelFieldTests
    {
        private const char Esc = (char)27;

        [Theory]
        [InlineData(5.5, 2.0, 1.5, 3.0, 5.5)]       // an explicit price wins
        [InlineData(-10, 2.0, 1.5, 3.0, 3.0)]       // else unit price times weight
        [InlineData(-10, -10, 1.5, 2.5, 25.0)]      // else unit-unit price per 100 scaled to 1000
        [InlineData(-10, 2.0, -10, 3.0, 30.0)]      // a weight never set is no source
        [InlineData(-10, -10, 1.5, -10, 0.0)]       // else nothing to charge
        public void Price_takes_the_first_positive_source(double price, double unitPrice, double weight, double perUnitPrice, double expected)
        {
            var product = new Product("1", "Apple", "", "", -10, -10, -10, weight, price, unitPrice,
                new UnitPriceUnit(100, "g", perUnitPrice, true));

            Assert.Equal(expected, product.Price, 2);
        }

        [Theory]
        [InlineData("@42Apple", 73, "^[73; \u001b|42fTApple")]
        [InlineData("Apple", 61, "^[61; Apple")]
        [InlineData("@x1Bad", 27, "^[27; @x1Bad")]
        [InlineData(null, 36, "^[36; ")]
        public void A_field_text_may_open_with_a_font_size_and_prints_behind_its_id(string text, int id, string expected)
        {
            var field = new BLDField(text) { ID = id };

            Assert.Equal(expected, field.ToPrintStr());
        }

        [Theory]
        [InlineData(2.5, true, "/100g")]
        [InlineData(2.5, false, "")]
        [InlineData(0, true, "/100g")]
        public void Unit_price_prints_a_positive_amount_and_its_unit_only_when_asked(double price, bool printDesc, string suffix)
        {
            var unit = new UnitPriceUnit(100, "g", price, printDesc);

            string amount = price > 0 ? price.ToString("N2") : "";
            Assert.Equal("^[21; " + amount + suffix, unit.ToPrintStr());
        }

        [Theory]
        [InlineData(0)]
        [InlineData(3)]
        public void Devices_are_numbered_one_and_two_only(int devNo)
        {
            Assert.Null(DevicesControler.GetPrinter(devNo));
            Assert.Null(DevicesControler.GetCashDrawer(devNo));
            Assert.Null(DevicesControler.GetScale(devNo));
        }
    }
}
