// Stand-in for the Lursoft company register's XML service (server3), as PartnerEditLursoftForm calls
// it: act=LOGINXML, URSEARCH_XML, URPERSON_XML and LOGOUTXML. Users and companies come from
// data/lursoft.xml; sessions are kept in memory.
using System;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Services
{
    public class Lursoft : StandIn
    {
        public Lursoft() : base("lursoft.xml", "x-schema:/schemas/lursoft_header.xsd", "Error") { }

        protected override XElement Handle(HttpListenerRequest request, string body, ref int status)
        {
            var query = Query(request);
            string act = (query["act"] ?? "").Trim();
            if (act == "LOGINXML")
                return Login(query, user => null);

            string session = query["SessionId"] ?? "";
            if (!Sessions.ContainsKey(session))
                return Error(-3, "Sesija nav derīga");

            switch (act)
            {
                case "LOGOUTXML":
                    Sessions.Remove(session);
                    return new XElement("answer", new XElement(Header + "header"));
                case "URSEARCH_XML":
                    return Search(query);
                case "URPERSON_XML":
                    var person = Data.Root.Elements("person").FirstOrDefault(p => (string)p.Attribute("virtualid") == query["code"]);
                    if (person == null)
                        return Error(-4, "Uzņēmums nav atrasts");
                    return new XElement("answer", new XElement("person",
                        new[] { "statuss", "firm", "fname", "regcode", "registered", "register", "phone" }
                            .Select(n => new XElement(n, (string)person.Attribute(n))),
                        new XElement("address",
                            new[] { "adress_full", "city", "index", "region" }.Select(n => new XElement(n, (string)person.Attribute(n))))));
                default:
                    return Error(-2, "Nezināma darbība: " + act);
            }
        }

        /// <summary>One page of the companies whose code starts with, or name or address holds, the word.</summary>
        private XElement Search(System.Collections.Specialized.NameValueCollection query)
        {
            Func<XElement, bool> match;
            if (query["code"] != null)
                match = p => ((string)p.Attribute("regcode")).StartsWith(query["code"].Trim());
            else if (query["name"] != null)
                match = p => Plain(Name(p)).Contains(Plain(query["name"]).Trim());
            else
                match = p => Plain((string)p.Attribute("adress_full")).Contains(Plain(query["adr"] ?? "").Trim());

            var found = Data.Root.Elements("person").Where(match).ToList();
            int pageSize = (int)Data.Root.Attribute("pagesize");
            int.TryParse(query["from"], out int from);
            if (from < 1)
                from = 1;
            var page = found.Skip(from - 1).Take(pageSize).ToList();
            return new XElement("answer",
                new XElement("count_full", found.Count),
                new XElement("count", page.Count),
                new XElement("count_from", from),
                page.Select(p => new XElement("object",
                    new XElement("name", Name(p)),
                    new XElement("regcode", (string)p.Attribute("regcode")),
                    new XElement("address", (string)p.Attribute("adress_full")),
                    new XElement("virtualid", (string)p.Attribute("virtualid")))));
        }

        private static string Name(XElement person)
        {
            string firm = (string)person.Attribute("firm");
            return string.IsNullOrEmpty(firm) ? (string)person.Attribute("fname") : firm + ", " + (string)person.Attribute("fname");
        }
    }
}
