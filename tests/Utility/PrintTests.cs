using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.Utility
{
    /// <summary>Print's cutting of receipt text into columns.</summary>
    public class PrintTests
    {
        [Fact]
        public void GetSubStringNew_ReturnsTheRestWhenItIsShorterThanTheColumns()
        {
            // The last piece of a wrapped dish name: 10 columns asked for, fewer left after the start.
            string name = "红烧狮子头";
            Assert.Equal(name.Substring(Print.GetStrIndex(name, 4)), Print.GetSubStringNew(name, 4, 10));
        }
    }
}
