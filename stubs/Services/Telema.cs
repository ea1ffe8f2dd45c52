// Stand-in for the Telema EDI service as Lorlarex.Data.Telema calls it: the REST API (X-Api-Key header,
// channels/{id}, channels/{id}/inbox, channels/{id}/inbox/received, channels/{id}/outbox) and the older
// SOAP mode (one POST with a SOAPAction and a user name and password in the header) with the same
// operations. Each channel keeps an inbox; a document sent comes back into the channel's own inbox,
// where it stays until it is marked received. Channels and the first inbox documents come from
// data/telema.xml.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Services
{
    public class Telema : StandIn
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private readonly Dictionary<string, List<XElement>> inbox = new Dictionary<string, List<XElement>>();
        private int lastId = 2000;

        public Telema() : base("telema.xml")
        {
            foreach (var channel in Data.Root.Elements("channel"))
            {
                string id = (string)channel.Attribute("id");
                inbox[id] = channel.Elements("document").Select(d => new XElement("document", d.Attributes(),
                    Convert.ToBase64String(Encoding.UTF8.GetBytes(d.Value)))).ToList();
            }
        }

        protected override XElement Handle(HttpListenerRequest request, string body, ref int status)
        {
            XElement channel;
            string op;
            XElement input = null;
            bool soap = request.Headers["SOAPAction"] != null;
            if (soap)
            {
                var envelope = XElement.Parse(body);
                var auth = envelope.Descendants("Auth").FirstOrDefault();
                channel = Data.Root.Elements("channel").FirstOrDefault(c => auth != null &&
                    (string)c.Attribute("soapuser") == (string)auth.Element("Username") &&
                    (string)c.Attribute("soappassword") == (string)auth.Element("Password"));
                var call = envelope.Element(Soap + "Body").Elements().First();
                op = call.Name.LocalName;
                input = call.Elements().FirstOrDefault();
                if (channel == null)
                    return Fault(ref status, 401, "Nepareizs lietotājs vai parole");
            }
            else
            {
                var parts = request.Url.AbsolutePath.Trim('/').Split('/').ToList();
                int at = parts.LastIndexOf("channels");
                if (at < 0 || at + 1 >= parts.Count)
                    return Fault(ref status, 404, "Nav tāda adrese");
                channel = Data.Root.Elements("channel").FirstOrDefault(c => (string)c.Attribute("id") == parts[at + 1]);
                op = string.Join("/", parts.Skip(at + 2)) + ":" + request.HttpMethod;
                op = op == ":GET" ? "Channel" : op == "inbox:GET" ? "Inbox" : op == "inbox/received:POST" ? "Received" : op == "outbox:POST" ? "Send" : op;
                if (body.Length > 0)
                    input = XElement.Parse(body);
                if (channel == null)
                    return Fault(ref status, 404, "Nav tāda kanāla");
                if ((string)channel.Attribute("apikey") != request.Headers["X-Api-Key"])
                    return Fault(ref status, 401, "Nepareiza API atslēga");
            }

            XElement result = Run(op, channel, input, ref status);
            return soap ? new XElement(Soap + "Envelope", new XElement(Soap + "Body",
                status == 200 ? result : new XElement(Soap + "Fault", new XElement("faultcode", status), new XElement("faultstring", result.Value)))) : result;
        }

        private XElement Run(string op, XElement channel, XElement input, ref int status)
        {
            string id = (string)channel.Attribute("id");
            var box = inbox[id];
            switch (op)
            {
                case "Channel":
                    return new XElement("channel", channel.Attribute("id"));
                case "Inbox":
                    int pageSize = (int)Data.Root.Attribute("pagesize");
                    return new XElement("inbox", new XAttribute("remaining", Math.Max(0, box.Count - pageSize)), box.Take(pageSize));
                case "Received":
                    var ids = input.Elements("id").Select(e => e.Value).ToList();
                    if ((string)input.Attribute("gln") != (string)channel.Attribute("gln"))
                        return Fault(ref status, 409, "GLN nesakrīt ar kanāla GLN");
                    var missing = ids.Where(i => box.All(d => (string)d.Attribute("id") != i)).ToList();
                    if (ids.Count == 0 || missing.Count > 0)
                        return Fault(ref status, 404, "Nav tāda dokumenta: " + string.Join(", ", missing));
                    box.RemoveAll(d => ids.Contains((string)d.Attribute("id")));
                    return new XElement("received", new XAttribute("count", ids.Count));
                case "Send":
                    string newId = "T" + (++lastId);
                    string fileName = (string)input.Attribute("fileName");
                    box.Add(new XElement("document", new XAttribute("id", newId), new XAttribute("fileName", newId + System.IO.Path.GetExtension(fileName)), input.Value));
                    return new XElement("sent", new XAttribute("id", newId), new XAttribute("status", "delivered"));
                default:
                    return Fault(ref status, 404, "Nav tādas darbības: " + op);
            }
        }

        private static XElement Fault(ref int status, int code, string text)
        {
            status = code;
            return new XElement("error", text);
        }
    }
}
