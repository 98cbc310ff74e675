using JSON.GTA.API.Contract;
using JSON.GTA.Utilities;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;

namespace JSON.GTA.Logistics.SFHaiWai
{
    /// <summary>
    /// One order of the order window: an editable copy of the host's order, sent to the carrier by
    /// Submit.
    /// </summary>
    public class SFOrder : INotifyPropertyChanged
    {
        private readonly LogisticsOrder2 _order;

        public SFOrder(LogisticsOrder2 order)
        {
            _order = order;
            PayMethod = PayMethod.寄方付;
            reset();
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void Set<T>(ref T field, T value, string propertyName)
        {
            if (!Equals(field, value))
            {
                field = value;
                OnPropertyChanged(propertyName);
            }
        }

        #region Properties
        public string OrderId
        {
            get { return _order.OrderCode; }
        }

        private string _contact;
        public string Contact
        {
            get { return _contact; }
            set { Set(ref _contact, value, "Contact"); }
        }

        private string _company;
        public string Company
        {
            get { return _company; }
            set { Set(ref _company, value, "Company"); }
        }

        private string _tel = string.Empty;
        /// <summary>
        /// Never null: a missing number is an empty text.
        /// </summary>
        public string Tel
        {
            get { return _tel; }
            set { Set(ref _tel, value ?? string.Empty, "Tel"); }
        }

        private string _mobile = string.Empty;
        /// <summary>
        /// Never null: a missing number is an empty text.
        /// </summary>
        public string Mobile
        {
            get { return _mobile; }
            set { Set(ref _mobile, value ?? string.Empty, "Mobile"); }
        }

        private string _country;
        public string Country
        {
            get { return _country; }
            set { Set(ref _country, value, "Country"); }
        }

        private string _province;
        public string Province
        {
            get { return _province; }
            set { Set(ref _province, value, "Province"); }
        }

        private string _city;
        public string City
        {
            get { return _city; }
            set { Set(ref _city, value, "City"); }
        }

        private string _address;
        public string Address
        {
            get { return _address; }
            set { Set(ref _address, value, "Address"); }
        }

        private string _postCode;
        public string PostCode
        {
            get { return _postCode; }
            set { Set(ref _postCode, value, "PostCode"); }
        }

        private string _expressType;
        /// <summary>
        /// The code of the carrier's express type.
        /// </summary>
        public string ExpressType
        {
            get { return _expressType; }
            set { Set(ref _expressType, value, "ExpressType"); }
        }

        private MyTypes _isReturn;
        /// <summary>
        /// Whether the parcel is returned when it cannot be delivered; its Value (Y or N) is sent.
        /// </summary>
        public MyTypes IsReturn
        {
            get { return _isReturn; }
            set { Set(ref _isReturn, value, "IsReturn"); }
        }

        private PayMethod _payMethod;
        public PayMethod PayMethod
        {
            get { return _payMethod; }
            set { Set(ref _payMethod, value, "PayMethod"); }
        }

        private double _totalWeight;
        /// <summary>
        /// The products' weight × count, three places, summed again when a product's weight or count
        /// changes; it may also be set by hand.
        /// </summary>
        public double TotalWeight
        {
            get { return _totalWeight; }
            set { Set(ref _totalWeight, value, "TotalWeight"); }
        }

        private ObservableCollection<OrderProduct> _containProduct;
        public ObservableCollection<OrderProduct> ContainProduct
        {
            get { return _containProduct; }
            private set { Set(ref _containProduct, value, "ContainProduct"); }
        }

        private bool _isSubmitted;
        public bool IsSubmitted
        {
            get { return _isSubmitted; }
            private set { Set(ref _isSubmitted, value, "IsSubmitted"); }
        }

        private string _mailNo;
        /// <summary>
        /// The carrier's mail number, given when the order is taken.
        /// </summary>
        public string MailNo
        {
            get { return _mailNo; }
            private set { Set(ref _mailNo, value, "MailNo"); }
        }

        private string _message;
        /// <summary>
        /// Why the last submission failed; empty after a success.
        /// </summary>
        public string Message
        {
            get { return _message; }
            private set { Set(ref _message, value, "Message"); }
        }
        #endregion

        /// <summary>
        /// Refills the editable receiver fields and the products from the host's order.
        /// </summary>
        public void reset()
        {
            Contact = _order.ReceiverName;
            Company = _order.ReceiverCompany;
            Tel = _order.ReceiverTel;
            Mobile = _order.ReceiverMobile;
            Country = _order.CountryCode;
            Province = _order.Province;
            City = _order.City;
            Address = _order.Address;
            PostCode = _order.PostCode;
            ContainProduct = new ObservableCollection<OrderProduct>(_order.Products.Select(product => new OrderProduct(product)));
            foreach (var product in ContainProduct)
            {
                product.PropertyChanged += Product_PropertyChanged;
            }
            SumWeight();
        }

        private void Product_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Weight" || e.PropertyName == "Count")
            {
                SumWeight();
            }
        }

        private void SumWeight()
        {
            TotalWeight = Math.Round(ContainProduct.Sum(product => product.Weight * product.Count), 3);
        }

        /// <summary>
        /// Sends the order to the carrier. Products with an error keep it from being sent; a refusal or
        /// a failure is shown in Message. Returns true when the carrier took the order.
        /// </summary>
        public bool Submit(SendAddressInfo sender)
        {
            var error = string.Join(Environment.NewLine, ContainProduct.Select(product => product.Error).Where(n => !string.IsNullOrWhiteSpace(n)));
            if (!string.IsNullOrWhiteSpace(error))
            {
                Message = error;
                return false;
            }

            try
            {
                var response = Helper.Send(client => client.add(CreateXmlData(sender)));
                var xml = new XmlDocument { XmlResolver = null };
                xml.LoadXml(response);
                if (xml.GetElementInnerText("Head") == "OK")
                {
                    MailNo = xml.GetElementsByTagName("OrderResponse")[0].GetAttributeValue("mailno");
                    Message = string.Empty;
                    IsSubmitted = true;
                    return true;
                }
                Message = GetErrorText(xml);
            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }
            return false;
        }

        /// <summary>
        /// Each code of the answer's ERROR through Helper.GetError(), an unknown code as it is; the
        /// ERROR text where no code is given.
        /// </summary>
        private static string GetErrorText(XmlDocument xml)
        {
            var node = xml.GetElementsByTagName("ERROR").Cast<XmlNode>().FirstOrDefault();
            var codes = node == null ? null : node.GetAttributeValue("code");
            if (string.IsNullOrWhiteSpace(codes))
            {
                return node == null ? xml.OuterXml : node.InnerText;
            }
            var errors = Helper.GetError();
            return string.Join(Environment.NewLine, codes.Split(',').Select(code =>
            {
                var known = errors.FirstOrDefault(e => e.ErrorCode == code.Trim());
                return known == null ? code : known.ErrorMessage;
            }));
        }

        /// <summary>
        /// The carrier's OrderService request; the Head's token signs the Body's text as it is sent
        /// with the account key.
        /// </summary>
        private string CreateXmlData(SendAddressInfo sender)
        {
            var account = LogisticsClientHelper.Read(LogisticsCompany.SFHaiWai);
            var body = WriteXml(true, writer =>
            {
                writer.WriteStartElement("Body");
                writer.WriteStartElement("Order");
                CreateAttributeString(writer, "orderid", OrderId);
                CreateAttributeString(writer, "express_type", ExpressType);
                CreateAttributeString(writer, "pay_method", ((int)PayMethod).ToString(CultureInfo.InvariantCulture));
                CreateAttributeString(writer, "returnsign", IsReturn == null ? null : IsReturn.Value);
                CreateAttributeString(writer, "cargo_total_weight", TotalWeight.ToString(CultureInfo.InvariantCulture));
                CreateAttributeString(writer, "j_company", sender.SendCompany);
                CreateAttributeString(writer, "j_contact", sender.SendContact);
                CreateAttributeString(writer, "j_tel", sender.SendTel);
                CreateAttributeString(writer, "j_mobile", sender.SendMobile);
                CreateAttributeString(writer, "j_country", sender.SendCountry);
                CreateAttributeString(writer, "j_province", sender.SendProvince);
                CreateAttributeString(writer, "j_city", sender.SendCity);
                CreateAttributeString(writer, "j_county", sender.SendCounty);
                CreateAttributeString(writer, "j_address", sender.SendAddress);
                CreateAttributeString(writer, "j_post_code", sender.SendPostCode);
                CreateAttributeString(writer, "d_company", Company);
                CreateAttributeString(writer, "d_contact", Contact);
                CreateAttributeString(writer, "d_tel", Tel);
                CreateAttributeString(writer, "d_mobile", Mobile);
                CreateAttributeString(writer, "d_country", Country);
                CreateAttributeString(writer, "d_province", Helper.GetProvinceCode(Province));
                CreateAttributeString(writer, "d_city", City);
                CreateAttributeString(writer, "d_address", Address);
                CreateAttributeString(writer, "d_post_code", PostCode);
                foreach (var product in ContainProduct)
                {
                    writer.WriteStartElement("Cargo");
                    CreateAttributeString(writer, "name", product.Name);
                    CreateAttributeString(writer, "ename", product.EName);
                    CreateAttributeString(writer, "count", product.Count.ToString(CultureInfo.InvariantCulture));
                    CreateAttributeString(writer, "unit", typeof(UnitCode).GetField(product.Unit.ToString()).GetCustomAttribute<DisplayAttribute>().Name);
                    CreateAttributeString(writer, "weight", product.Weight.ToString(CultureInfo.InvariantCulture));
                    CreateAttributeString(writer, "amount", product.Amount.ToString(CultureInfo.InvariantCulture));
                    CreateAttributeString(writer, "currency", product.Currency.ToString());
                    CreateAttributeString(writer, "source_area", product.SourceArea);
                    CreateAttributeString(writer, "hscode", product.HsCode);
                    CreateAttributeString(writer, "dinote", product.DiNote);
                    CreateAttributeString(writer, "dipickname", product.DiPickName);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            });

            return WriteXml(false, writer =>
            {
                writer.WriteStartElement("Request");
                CreateAttributeString(writer, "service", "OrderService");
                CreateAttributeString(writer, "lang", "zh-CN");
                writer.WriteStartElement("Head");
                writer.WriteElementString("customer", account[0]);
                writer.WriteElementString("auth", account[2]);
                writer.WriteElementString("token", Helper.Encryption(body, account[1]));
                writer.WriteEndElement();
                writer.WriteRaw(body);
                writer.WriteEndElement();
            });
        }

        /// <summary>
        /// UTF-8 without a byte order mark. The Body is written on one line and without a declaration,
        /// so its signed text is the same on both ends.
        /// </summary>
        private static string WriteXml(bool fragment, Action<XmlWriter> write)
        {
            var ms = new MemoryStream();
            var setting = new XmlWriterSettings();
            setting.Encoding = new UTF8Encoding(false);
            setting.Indent = !fragment;
            setting.OmitXmlDeclaration = fragment;
            using (XmlWriter writer = XmlWriter.Create(ms, setting))
            {
                write(writer);
            }
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        private static void CreateAttributeString(XmlWriter writer, string name, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                writer.WriteAttributeString(name, value);
            }
        }
    }
}
