// Stand-in for the carrier's SOAP order service (the OrderService endpoint). It answers SOAP 1.1 POSTs
// for any of the five operations, dispatching on Request/@service: OrderService checks the account and
// the order rules and gives each order it takes a mail number; OrderLabelPrintService answers with a
// link on this server, where a GET returns the labels as plain text (it renders no PDF).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace CarrierService
{
    public class CarrierServer
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Service = "http://soap.coms.service.main.sf.com/";
        static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "1001", "授权码错误" }, { "1002", "接入编码错误" }, { "1003", "数字签名不一致" }, { "1102", "XML 解析错误" },
            { "8018", "未获取到订单信息" }, { "8025", "未传入服务或不提供该服务" }, { "9002", "客户订单号重复" },
            { "9004", "运输方式为空" }, { "9006", "目的国家为空" }, { "9009", "收件人姓名为空" }, { "9013", "联系地址为空" },
            { "9021", "是否退件只能为Y或N" }, { "9022", "海关申报信息为空" }, { "9023", "英文申报品名为空" },
            { "9026", "申报价值必须大于0" }, { "9029", "申报品数量必须为正整数" },
        };

        readonly int port;
        readonly string customer, key, token;
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, string> mailNumbers = new Dictionary<string, string>();
        long lastMailNumber = 700000000000;

        public CarrierServer(int port, string customer, string key, string token)
        {
            this.port = port;
            this.customer = customer;
            this.key = key;
            this.token = token;
            // The wildcard prefix also takes requests sent to this server as a proxy.
            listener.Prefixes.Add("http://*:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(state => Answer(context));
            }
        }

        void Answer(HttpListenerContext context)
        {
            string text, type = "text/xml; charset=utf-8";
            if (context.Request.HttpMethod == "GET")
            {
                text = Labels(context.Request.QueryString);
                type = "text/plain; charset=utf-8";
            }
            else
            {
                string envelope;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    envelope = reader.ReadToEnd();
                }
                text = Envelope(envelope);
            }
            var bytes = Encoding.UTF8.GetBytes(text);
            context.Response.ContentType = type;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>
        /// Takes the request text from the operation's xml element and wraps the answer in the
        /// operation's response.
        /// </summary>
        string Envelope(string envelope)
        {
            var operation = XDocument.Parse(envelope).Root.Element(Soap + "Body").Elements().First();
            var answer = Handle((string)operation.Element("xml"));
            return new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "S", Soap),
                new XElement(Soap + "Body", new XElement(Service + (operation.Name.LocalName + "Response"),
                    new XAttribute(XNamespace.Xmlns + "ns2", Service), new XElement("return", answer))))).ToString(SaveOptions.DisableFormatting);
        }

        string Handle(string xml)
        {
            XElement request;
            try
            {
                request = XElement.Parse(xml);
            }
            catch (Exception)
            {
                return Error("", "1102");
            }
            var service = (string)request.Attribute("service");
            switch (service)
            {
                case "OrderService": return Order(request, xml);
                case "OrderLabelPrintService": return LabelPrint(request);
                default: return Error(service, "8025");
            }
        }

        string Order(XElement request, string xml)
        {
            var head = request.Element("Head") ?? new XElement("Head");
            if ((string)head.Element("customer") != customer)
            {
                return Error("OrderService", "1002");
            }
            if ((string)head.Element("auth") != token)
            {
                return Error("OrderService", "1001");
            }
            if ((string)head.Element("token") != Sign(BodyText(xml)))
            {
                return Error("OrderService", "1003");
            }

            var order = request.Elements("Body").Elements("Order").FirstOrDefault() ?? new XElement("Order");
            var cargos = order.Elements("Cargo").ToList();
            var codes = new List<string>();
            Func<XElement, string, bool> blank = (element, name) => string.IsNullOrWhiteSpace((string)element.Attribute(name));
            decimal amount;
            int count;
            if (blank(order, "express_type")) codes.Add("9004");
            if (blank(order, "d_contact")) codes.Add("9009");
            if (blank(order, "d_address")) codes.Add("9013");
            if (blank(order, "d_country")) codes.Add("9006");
            if (cargos.Count == 0) codes.Add("9022");
            if (cargos.Any(cargo => blank(cargo, "ename"))) codes.Add("9023");
            if (cargos.Any(cargo => !decimal.TryParse((string)cargo.Attribute("amount"), NumberStyles.Number, CultureInfo.InvariantCulture, out amount) || amount <= 0)) codes.Add("9026");
            if (cargos.Any(cargo => !int.TryParse((string)cargo.Attribute("count"), NumberStyles.None, CultureInfo.InvariantCulture, out count) || count <= 0)) codes.Add("9029");
            var returnSign = (string)order.Attribute("returnsign");
            if (returnSign != "Y" && returnSign != "N") codes.Add("9021");
            var orderId = (string)order.Attribute("orderid") ?? "";
            string mailNo;
            lock (mailNumbers)
            {
                if (mailNumbers.ContainsKey(orderId)) codes.Add("9002");
                if (codes.Count > 0)
                {
                    return Error("OrderService", codes.ToArray());
                }
                mailNo = (++lastMailNumber).ToString(CultureInfo.InvariantCulture);
                mailNumbers.Add(orderId, mailNo);
            }
            return Ok("OrderService", new XElement("OrderResponse", new XAttribute("orderid", orderId), new XAttribute("mailno", mailNo)));
        }

        string LabelPrint(XElement request)
        {
            if ((string)request.Element("Head") != customer)
            {
                return Error("OrderLabelPrintService", "1002");
            }
            var print = request.Elements("Body").Elements("OrderLabelPrint").FirstOrDefault() ?? new XElement("OrderLabelPrint");
            var orderIds = ((string)print.Attribute("orderid") ?? "").Split(',');
            lock (mailNumbers)
            {
                if (orderIds.Any(id => !mailNumbers.ContainsKey(id)))
                {
                    return Error("OrderLabelPrintService", "8018");
                }
            }
            var url = "http://localhost:" + port + "/labels?orderid=" + Uri.EscapeDataString(string.Join(",", orderIds))
                + "&dealtype=" + Uri.EscapeDataString((string)print.Attribute("dealtype") ?? "")
                + "&pageversion=" + Uri.EscapeDataString((string)print.Attribute("pageversion") ?? "");
            return Ok("OrderLabelPrintService", new XElement("OrderLabelPrintResponse", new XAttribute("pdfUrl", url)));
        }

        string Labels(System.Collections.Specialized.NameValueCollection query)
        {
            var text = new StringBuilder();
            foreach (var orderId in (query["orderid"] ?? "").Split(','))
            {
                string mailNo;
                lock (mailNumbers)
                {
                    mailNumbers.TryGetValue(orderId, out mailNo);
                }
                text.AppendLine("orderid=" + orderId + " mailno=" + mailNo + " dealtype=" + query["dealtype"] + " pageversion=" + query["pageversion"]);
            }
            return text.ToString();
        }

        /// <summary>
        /// The text of the Body element exactly as it stands in the request.
        /// </summary>
        static string BodyText(string xml)
        {
            var start = xml.IndexOf("<Body", StringComparison.Ordinal);
            var end = xml.LastIndexOf("</Body>", StringComparison.Ordinal);
            return start < 0 || end < start ? "" : xml.Substring(start, end + "</Body>".Length - start);
        }

        /// <summary>
        /// Base64 of the upper-case hex MD5 of the body followed by the key.
        /// </summary>
        string Sign(string body)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(body + key));
                var hex = string.Concat(hash.Select(b => b.ToString("X2")));
                return Convert.ToBase64String(Encoding.ASCII.GetBytes(hex));
            }
        }

        static string Ok(string service, XElement body)
        {
            return new XElement("Response", new XAttribute("service", service), new XElement("Head", "OK"), new XElement("Body", body)).ToString();
        }

        static string Error(string service, params string[] codes)
        {
            return new XElement("Response", new XAttribute("service", service ?? ""), new XElement("Head", "ERR"),
                new XElement("ERROR", new XAttribute("code", string.Join(",", codes)), string.Join("；", codes.Select(code => Texts[code])))).ToString();
        }
    }
}
