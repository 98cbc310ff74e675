// Does the host order program's part and no more: starts WPF, hands two orders to the plug-in, asks for
// their labels and disposes the plug-in. WPF runs on Windows only, not under Mono.
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics.SFHaiWai;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Example
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            // The windows are dialogs; the program ends when Main does, not when a window closes.
            var application = new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };
            var orders = new[] { Order("E1001", "Cup", "Pen"), Order("E1002", "Notebook", "Lamp") };
            using (var orderPlugin = new SFHaiWaiLogistics())
            using (var labelPlugin = new SFLogistics())
            {
                orderPlugin.CreateOrders(new ReadOnlyCollection<LogisticsOrder2>(orders), default(ShopType));
                labelPlugin.GetPrintLabels(orders.Select(order => new LogisticsPackage { PackageCode = order.OrderCode }).ToArray(), default(ShopType));
            }
            application.Shutdown();
        }

        static LogisticsOrder2 Order(string code, params string[] products)
        {
            var order = new LogisticsOrder2
            {
                OrderCode = code, ReceiverName = "John Smith", ReceiverTel = "2125550100", ReceiverMobile = "2125550101", CountryCode = "US",
                Province = "New York", City = "New York", Address = "350 Fifth Avenue", PostCode = "10118"
            };
            order.Products.AddRange(products.Select(name => new LogisticsProduct2
            {
                TradeNameCn = name, TradeNameEn = name, Quantity = 1, DeclareWeight = 0.2m, DeclareValue = 8m, SkuCode = code + "-" + name
            }));
            return order;
        }
    }
}
