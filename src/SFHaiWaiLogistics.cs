/*
 * ILogistics2 provider for the SFHaiWai company that supports only order creation, which it hands
 * to the CreateOrder dialog. Tracking queries and label printing throw NotSupportedException, and
 * Dispose has nothing to release.
 */
using JSON.GTA.API.Contract;
using System;
using System.Collections.ObjectModel;

namespace JSON.GTA.Logistics.SFHaiWai
{
    public class SFHaiWaiLogistics : ILogistics2
    {
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.SFHaiWai; }
        }


        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            return CreateOrder.ShowDialog(datas, type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            throw new NotSupportedException();
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
        }
    }
}
