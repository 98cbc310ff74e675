// Stand-in for the host program's plug-in contract (JSON.GTA.API.Contract): the interface the host
// calls and the order data it hands in, with only the members the plug-in uses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace JSON.GTA.API.Contract
{
    public enum ShopType
    {
    }

    public interface ILogistics2 : IDisposable
    {
        LogisticsCompany Company { get; }

        bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type);

        LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type);

        bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type);
    }

    public class LogisticsOrder2
    {
        public LogisticsOrder2()
        {
            Products = new List<LogisticsProduct2>();
        }

        public string OrderCode { get; set; }
        public string ReceiverName { get; set; }
        public string ReceiverCompany { get; set; }
        public string ReceiverTel { get; set; }
        public string ReceiverMobile { get; set; }
        public string CountryCode { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Address { get; set; }
        public string PostCode { get; set; }
        public List<LogisticsProduct2> Products { get; private set; }
    }

    public class LogisticsProduct2
    {
        public string TradeNameCn { get; set; }
        public string TradeNameEn { get; set; }
        public int Quantity { get; set; }
        public decimal? DeclareWeight { get; set; }
        public decimal? DeclareValue { get; set; }
        public string SkuCode { get; set; }
        public string SkuProperties { get; set; }
    }

    public class LogisticsPackage
    {
        public string PackageCode { get; set; }
    }

    public class LogisticsResult2
    {
    }
}
