/*
 * Checks how OrderProduct turns a host product line into the carrier's product fields, and how it
 * reports field errors. The string indexer gives an empty string for a valid field and a resource
 * message otherwise. Error joins the messages of only some fields. Product() builds a fully filled
 * product, so each test can break one field at a time.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics.SFHaiWai.Properties;
using System;
using Xunit;

namespace JSON.GTA.Logistics.SFHaiWai.Tests
{
    public class OrderProductTests
    {
        static OrderProduct Product()
        {
            return new OrderProduct(new LogisticsProduct2 { TradeNameCn = "杯子", TradeNameEn = "Cup", Quantity = 2, DeclareWeight = 0.5m, DeclareValue = 10m, SkuCode = "A1" });
        }

        [Fact]
        public void DefaultsFillWhatTheHostLeftOut()
        {
            var product = new OrderProduct(new LogisticsProduct2 { TradeNameEn = "Cup", Quantity = 1, SkuCode = "A1", SkuProperties = "red" });

            // With no declared weight the weight falls back to 0.1, and Amount is 2 even though no
            // value was declared.
            Assert.Equal(0.1, product.Weight);
            Assert.Equal(2, product.Amount);
            Assert.Equal(CurrencyCode.USD, product.Currency);
            Assert.Equal(UnitCode.件, product.Unit);
            Assert.Equal("CN", product.SourceArea);
            // The note is the SKU code and SKU properties joined by a bar.
            Assert.Equal("A1|red", product.DiNote);
            Assert.Equal("A1", product.DiPickName);
            // With both SKU parts missing the note is the bar alone, so missing parts become empty
            // text.
            Assert.Equal("|", new OrderProduct(new LogisticsProduct2()).DiNote);
            // A declared 1.23456 comes out as 1.235, so the weight keeps three decimal places.
            Assert.Equal(1.235, new OrderProduct(new LogisticsProduct2 { DeclareWeight = 1.23456m }).Weight);
        }

        [Fact]
        public void PickNameMustBeFilledAndAtMostThirtyLong()
        {
            var product = Product();
            // A value of only spaces counts as empty.
            product.DiPickName = " ";
            Assert.Equal(Resources.NotNull, product["DiPickName"]);
            // 31 characters fail and 30 pass, so the limit is 30.
            product.DiPickName = new string('x', 31);
            Assert.Equal(string.Format(Resources.ContentLength, "商家编码"), product["DiPickName"]);
            product.DiPickName = new string('x', 30);
            Assert.Equal("", product["DiPickName"]);
        }

        [Fact]
        public void AmountMustBeAboveOneCent()
        {
            var product = Product();
            // 0.01 itself is refused and 0.02 passes, so the amount must be strictly above one
            // cent.
            product.Amount = 0.01;
            Assert.Equal(Resources.ProductAmount, product["Amount"]);
            product.Amount = 0.02;
            Assert.Equal("", product["Amount"]);
        }

        [Fact]
        public void NameLengthsAreCheckedPerField()
        {
            var product = Product();
            // An empty Chinese name passes, because only its length is checked, and 26 characters
            // is too long.
            product.Name = "";
            Assert.Equal("", product["Name"]);
            product.Name = new string('名', 26);
            Assert.Equal(Resources.ProductNameLength, product["Name"]);
            // A blank English name, unlike the Chinese name, is an error.
            product.EName = " ";
            Assert.Equal(Resources.ProductEname, product["EName"]);
            product.EName = new string('e', 51);
            Assert.Equal(Resources.ProductEnameLength, product["EName"]);
            // A missing HS code passes, while eleven characters is too long.
            product.HsCode = null;
            Assert.Equal("", product["HsCode"]);
            product.HsCode = "12345678901";
            Assert.Equal(Resources.HsCodeLength, product["HsCode"]);
        }

        [Fact]
        public void OnlyPickNameCountAndAmountFeedError()
        {
            var product = Product();
            product.Name = new string('名', 26);
            product.EName = "";
            product.HsCode = "12345678901";
            // Name, EName and HsCode errors show in the indexer but leave Error empty.
            Assert.Equal("", product.Error);

            product.Count = 0;
            product.Amount = 0;
            // Error puts the count message before the amount message, joined by
            // Environment.NewLine with no trailing break.
            Assert.Equal(Resources.ProductCount + Environment.NewLine + Resources.ProductAmount, product.Error);
        }
    }
}
