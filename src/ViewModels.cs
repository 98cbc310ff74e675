using JSON.GTA.API.Contract;
using JSON.GTA.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace JSON.GTA.Logistics.SFHaiWai
{
    /// <summary>
    /// The order window's data: the orders, the sender address and the choices the orders offer.
    /// </summary>
    public class ViewModels
    {
        private const string PickupAddressName = "SFHaiWaiPickupAddress";

        public ViewModels(Window owner, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            IsReturns = new[] { new MyTypes { Name = "是", Value = "Y" }, new MyTypes { Name = "否", Value = "N" } };
            ExpressTypes = Helper.GetExpress();
            SelectedExpressType = ExpressTypes.FirstOrDefault();
            // Orders start as not returned, with the first express type.
            Orders = new ObservableCollection<SFOrder>(datas.Select(data => new SFOrder(data) { IsReturn = IsReturns[1] }));
            MappingWays();
            Sender = new SendAddressInfo();
            LoadPickupAddress();
        }

        public ObservableCollection<SFOrder> Orders { get; private set; }

        public SendAddressInfo Sender { get; private set; }

        public MyTypes[] IsReturns { get; private set; }

        public ExpressType[] ExpressTypes { get; private set; }

        public ExpressType SelectedExpressType { get; set; }

        /// <summary>
        /// Gives every order the selected express type.
        /// </summary>
        public void MappingWays()
        {
            var code = SelectedExpressType == null ? null : SelectedExpressType.Code;
            foreach (var order in Orders)
            {
                order.ExpressType = code;
            }
        }

        /// <summary>
        /// Reads the saved sender address, one field a line; fields with no saved line are emptied.
        /// </summary>
        public void LoadPickupAddress()
        {
            var lines = Helper.Read(PickupAddressName) ?? new string[0];
            var values = lines.Concat(Enumerable.Repeat<string>(null, 10)).ToArray();
            Sender.SendCompany = values[0];
            Sender.SendContact = values[1];
            Sender.SendTel = values[2];
            Sender.SendMobile = values[3];
            Sender.SendCountry = values[4];
            Sender.SendProvince = values[5];
            Sender.SendCity = values[6];
            Sender.SendCounty = values[7];
            Sender.SendAddress = values[8];
            Sender.SendPostCode = values[9];
        }

        public void SavePickupAddress()
        {
            Helper.Save(PickupAddressName, Sender.SendCompany, Sender.SendContact, Sender.SendTel, Sender.SendMobile, Sender.SendCountry,
                Sender.SendProvince, Sender.SendCity, Sender.SendCounty, Sender.SendAddress, Sender.SendPostCode);
        }

        /// <summary>
        /// Sends the orders not yet submitted; true when at least one of them was taken. Never throws:
        /// each order shows its own failure.
        /// </summary>
        public bool Submit(SFOrder[] orders)
        {
            var submitted = false;
            foreach (var order in orders.Where(o => !o.IsSubmitted))
            {
                submitted |= order.Submit(Sender);
            }
            return submitted;
        }

        public bool Submit(SFOrder order)
        {
            return Submit(new[] { order });
        }
    }
}
