/*
 * ILogistics2 provider that reports the SF company. Order creation goes to the CreateOrder dialog
 * and label printing to the PrintLabels window, while tracking queries throw
 * NotSupportedException. Credentials for request heads are read from the SFHaiWai store.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics.SFHaiWai.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Xml;

namespace JSON.GTA.Logistics.SFHaiWai
{
    public class SFLogistics : ILogistics2
    {
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.SF; }
        }


        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            return CreateOrder.ShowDialog(datas,type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds an OrderSearchService request for one order id, with the same UTF-8, no-BOM,
        /// indented layout as the label request.
        /// </summary>
        private string CreateXmlData(string orderID)
        {
            var ms = new MemoryStream();
            var setting = new XmlWriterSettings();
            setting.Encoding = new UTF8Encoding(false);
            setting.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(ms, setting))
            {
                writer.WriteStartElement("Request");
                CreateAttributeString(writer, "service", "OrderSearchService");
                CreateAttributeString(writer, "lang", "zh-CN");
                var account = LogisticsClientHelper.Read(LogisticsCompany.SFHaiWai) ;
                // The head joins the first two stored entries with a comma only when exactly two
                // are stored; any other count, or no stored account, yields a lone comma.
                if (account != null && account.Length == 2)
                {
                    writer.WriteElementString("Head", account[0] + "," + account[1]);
                }
                else
                {
                    writer.WriteElementString("Head", ",");
                }
                writer.WriteStartElement("Body");
                writer.WriteStartElement("OrderSearch");
                // A blank order id leaves the attribute out.
                CreateAttributeString(writer, "orderid", orderID);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return System.Text.Encoding.UTF8.GetString(ms.ToArray());
        }

        private void CreateAttributeString(XmlWriter writer, string name, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                writer.WriteAttributeString(name, value);
            }
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            // Package codes are collected in array order and become the order ids that the label
            // window joins into its request.
            var datas = new List<string>();
            foreach (var item in packageList)
            {
                datas.Add(item.PackageCode);
            }
            var win = new PrintLabels(datas.ToArray());
            // Returns true only when the window's dialog result is true.
            return win.ShowDialog() == true;
        }

        public void Dispose()
        {
        }
    }
}
