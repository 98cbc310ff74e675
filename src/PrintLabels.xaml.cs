/*
 * Window that requests a printable label PDF for a set of order ids fixed at construction.
 * Build_Click marks the view model as waiting and runs GetLabel on a worker through ThreadProxy.
 * GetLabel sends the XML from CreateXmlData. GetLabelCallback clears the waiting flag and parses
 * the reply. It then either opens the returned pdfUrl and closes the window, or shows the error
 * text.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.SFHaiWai.Properties;
using JSON.GTA.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml;

namespace JSON.GTA.Logistics.SFHaiWai
{
    /// <summary>
    /// 打印面单界面
    /// </summary>
    public partial class PrintLabels : BaseWindow
    {
        /// <summary>
        /// Holds only the waiting flag and is set as the window's DataContext.
        /// </summary>
        private class ViewModel : INotifyPropertyChanged
        {
            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            private bool _isWaiting;
            public bool IsWaiting
            {
                get { return this._isWaiting; }
                set
                {
                    if (this._isWaiting != value)
                    {
                        this._isWaiting = value;
                        this.OnPropertyChanged("IsWaiting");
                    }
                }
            }
        }

        private string[] Corpbillids;
        /// <summary>
        /// Pairs each display text with a code from 1 to 4 for the label-size list.
        /// </summary>
        private static readonly IEnumerable<KeyValuePair<string, string>> PrintType = new KeyValuePair<string, string>[]
                {
                    new KeyValuePair<string,string>("标准打印没有配货单","1"),
                    new KeyValuePair<string,string>("包含简版、整版配货单","2"),
                    new KeyValuePair<string,string>("简版配货单有配货名称*数量信息","3"),
                    new KeyValuePair<string,string>("整版配货单","4"),
                };
        public PrintLabels(string[] corpbillids)
        {
            Corpbillids = corpbillids;
            this.InitializeComponent();
            this.labelSize.ItemsSource = PrintType;
            // The paper list offers a4 and label, with a4 preselected.
            this.paperSize.ItemsSource = new Dictionary<string, string>() { { "a4", "a4" }, { "label", "label" } };
            this.paperSize.SelectedIndex = 0;
            this.DataContext = vm = new ViewModel();
        }
        ViewModel vm;
        private void Build_Click(object sender, RoutedEventArgs e)
        {
            this.vm.IsWaiting = true;
            // The selected values are read here on the UI thread and passed in, so GetLabel never
            // touches the controls from the worker.
            ThreadProxy.Execute<string, string, string>(GetLabel, labelSize.SelectedValue.ToString(), paperSize.SelectedValue.ToString(), GetLabelCallback);
        }

        private void GetLabelCallback(ThreadProxyCallbackResult obj)
        {
            // The flag is cleared before any outcome check, so errors and failed replies also end
            // the waiting state.
            vm.IsWaiting = false;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                return;
            }

            var res = (string)obj.Result;
            var xml = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities referenced by the
            // reply.
            xml.XmlResolver = null;
            xml.LoadXml(res);
            // Success needs the Head text to be exactly OK; if it is OK but no Body element
            // exists, nothing is shown and the window stays open.
            if (string.Compare(xml.GetElementInnerText("Head"), "OK") == 0)
            {
                var list = xml.GetElementsByTagName("Body");
                if (list.Count > 0)
                {
                    // Only the first child of the first Body element is read for pdfUrl.
                    ProcessHelper.OpenUri(list[0].ChildNodes[0].GetAttributeValue("pdfUrl"));
                    this.Close();
                    return;
                }
            }
            else
            {
                MessageBoxHelper.ShowMessage(xml.GetElementInnerText("ERROR"));
            }
        }

        private string GetLabel(string labelSize, string paperSize)
        {
            return Helper.Send(client => client.query(CreateXmlData(labelSize, paperSize)));
        }

        private void CreateAttributeString(XmlWriter writer, string name, string value)
        {
            // Blank values are dropped instead of written as empty attributes, so the empty mailno
            // below never appears.
            if (!string.IsNullOrWhiteSpace(value))
            {
                writer.WriteAttributeString(name, value);
            }
        }

        private string CreateXmlData(string labelSize, string paperSize)
        {
            var ms = new MemoryStream();
            var setting = new XmlWriterSettings();
            // UTF8Encoding(false) writes no byte order mark, so the returned string does not start
            // with one.
            setting.Encoding = new UTF8Encoding(false);
            setting.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(ms, setting))
            {
                writer.WriteStartElement("Request");
                CreateAttributeString(writer, "service", "OrderLabelPrintService");
                CreateAttributeString(writer, "lang", "zh-CN");
                var account = LogisticsClientHelper.Read(LogisticsCompany.SFHaiWai);
                // The head is the customer code when the three stored entries (code, key, token)
                // exist; otherwise a single space is sent.
                if (account != null && account.Length == 3)
                {
                    writer.WriteElementString("Head", account[0]);
                }
                else
                {
                    writer.WriteElementString("Head", " ");
                }
                writer.WriteStartElement("Body");
                writer.WriteStartElement("OrderLabelPrint");
                // Order ids are comma-joined, e.g. A and B give orderid="A,B".
                CreateAttributeString(writer, "orderid", string.Join(",", Corpbillids));
                CreateAttributeString(writer, "mailno", "");
                CreateAttributeString(writer, "dealtype", labelSize);
                CreateAttributeString(writer, "pageversion", paperSize);
                // The three end calls close OrderLabelPrint, Body and Request in that order.
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            // Disposing the writer flushes it, which is why the stream is read only after the
            // using block ends.
            return System.Text.Encoding.UTF8.GetString(ms.ToArray());
        }
    }
}
