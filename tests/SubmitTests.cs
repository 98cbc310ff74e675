using CarrierService;
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics.SFHaiWai.Properties;
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Xunit;

namespace JSON.GTA.Logistics.SFHaiWai.Tests
{
    /// <summary>
    /// Orders sent through SFOrder.Submit, as ViewModels.Submit sends them, to the carrier stand-in
    /// started on a free port, with the default web proxy pointed at it. The stand-in serves plain HTTP,
    /// so the tests choose the carrier's test address, as the README's start does.
    /// </summary>
    public class SubmitTests : IDisposable
    {
        const string Code = "C100", Key = "secret-key", Token = "T100";
        readonly CarrierServer server;
        /// <summary>
        /// Field initializers run before the constructor body, so these hold the process-wide
        /// values from before the test and Dispose can restore them.
        /// </summary>
        readonly IWebProxy proxy = WebRequest.DefaultWebProxy;
        readonly string sandBox = Environment.GetEnvironmentVariable("JSON_GTA_SANDBOX");
        readonly SendAddressInfo sender = new SendAddressInfo
        {
            SendCompany = "Shop", SendContact = "Li Lei", SendTel = "075512345678", SendMobile = "13800000000", SendCountry = "CN",
            SendProvince = "Guangdong", SendCity = "Shenzhen", SendCounty = "Nanshan", SendAddress = "1 Keji Road", SendPostCode = "518000"
        };

        public SubmitTests()
        {
            // Port 0 lets the system pick a free port. The listener is stopped only to free that
            // port for CarrierServer.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = new CarrierServer(port, Code, Key, Token);
            server.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            // The stub's IsSandBox reads this variable, so the client picks the carrier's test
            // address.
            Environment.SetEnvironmentVariable("JSON_GTA_SANDBOX", "1");
            // Rewrites the account file under the program folder on every test, so a key changed
            // by an earlier test does not carry over.
            LogisticsClientHelper.Save(LogisticsCompany.SFHaiWai, new[] { Code, Key, Token });
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = proxy;
            Environment.SetEnvironmentVariable("JSON_GTA_SANDBOX", sandBox);
            server.Stop();
        }

        /// <summary>
        /// An order as the order window sets it up: not returned, the first express type.
        /// </summary>
        static SFOrder Order(string id, params LogisticsProduct2[] products)
        {
            var data = new LogisticsOrder2
            {
                OrderCode = id, ReceiverName = "John Smith", ReceiverTel = "2125550100", CountryCode = "US", Province = "New York",
                City = "New York", Address = "350 Fifth Avenue", PostCode = "10118"
            };
            data.Products.AddRange(products);
            return new SFOrder(data) { IsReturn = new MyTypes { Name = "否", Value = "N" }, ExpressType = Helper.GetExpress()[0].Code };
        }

        static LogisticsProduct2 Product(string sku, string english = "Cup", int quantity = 1)
        {
            // Declared value and weight are always filled, so only the argument under test differs
            // between products.
            return new LogisticsProduct2 { TradeNameCn = "杯子", TradeNameEn = english, Quantity = quantity, DeclareValue = 5m, DeclareWeight = 0.3m, SkuCode = sku };
        }

        static string ErrorText(string code)
        {
            // Single throws unless the error table has exactly one entry with this code, so a
            // missing or duplicated code fails the test here.
            return Helper.GetError().Single(e => e.ErrorCode == code).ErrorMessage;
        }

        [Fact]
        public void TwoOrdersOfTwoProductsEachGetTheirOwnMailNumber()
        {
            var orders = new[] { Order("A1001", Product("S1"), Product("S2")), Order("A1002", Product("S3"), Product("S4")) };

            // If a submit fails, the order's Message becomes the failure text.
            Assert.All(orders, order => Assert.True(order.Submit(sender), order.Message));
            Assert.All(orders, order => Assert.True(order.IsSubmitted));
            Assert.All(orders, order => Assert.False(string.IsNullOrEmpty(order.MailNo)));
            Assert.NotEqual(orders[0].MailNo, orders[1].MailNo);
        }

        [Fact]
        public void ProductionCallsAreEncrypted()
        {
            // Clearing the variable makes IsSandBox false, so Create builds the production client,
            // and Dispose restores the variable afterwards.
            Environment.SetEnvironmentVariable("JSON_GTA_SANDBOX", null);
            var client = Helper.Create();

            // No call is made; only the client's settings are read.
            Assert.Equal(Uri.UriSchemeHttps, client.Endpoint.Address.Uri.Scheme);
            Assert.Equal(BasicHttpSecurityMode.Transport, ((BasicHttpBinding)client.Endpoint.Binding).Security.Mode);
        }

        [Fact]
        public void CarrierRefusalIsShownThroughTheErrorTable()
        {
            // A blank English name leaves Error empty, so the order is sent and the carrier
            // refuses it with code 9023.
            var order = Order("A2001", Product("S1", english: " "));

            Assert.False(order.Submit(sender));
            Assert.False(order.IsSubmitted);
            Assert.Equal(ErrorText("9023"), order.Message);
        }

        [Fact]
        public void WrongKeyBreaksTheSignature()
        {
            LogisticsClientHelper.Save(LogisticsCompany.SFHaiWai, new[] { Code, "other-key", Token });
            var order = Order("A3001", Product("S1"));

            Assert.False(order.Submit(sender));
            Assert.Equal(ErrorText("1003"), order.Message);
        }

        [Fact]
        public void ProductErrorKeepsTheOrderFromBeingSent()
        {
            // A quantity of zero feeds Error, so Submit stops before any call and shows the
            // product's count message.
            var order = Order("A4001", Product("S1", quantity: 0));

            Assert.False(order.Submit(sender));
            Assert.False(order.IsSubmitted);
            Assert.Equal(Resources.ProductCount, order.Message);
        }
    }
}
