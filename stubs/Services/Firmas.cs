// Stand-in for the Firmas.lv XML service (api/), as FirmasCommonFunctions and MonitoringFunctions call
// it: act=LOGINXML, a session check (SessionId alone), MONITORING_LIST and MONITORING&start=; and
// FIRM_XML, the company card that the host reads for the comparison box. Users, companies and events
// come from data/firmas.xml; sessions are kept in memory.
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Services
{
    public class Firmas : StandIn
    {
        public Firmas() : base("firmas.xml", "x-schema:http://www.firmas.lv/schemas/firmaslv_header.xsd", "error") { }

        protected override XElement Handle(HttpListenerRequest request, string body, ref int status)
        {
            var query = Query(request);
            string act = (query["act"] ?? "").Trim();
            if (act == "LOGINXML")
                return Login(query, user => new[] {
                    new XElement(Header + "SubscriptionProfiles", (string)user.Attribute("profiles")),
                    new XElement(Header + "SubscriptionProfilesUsed", user.Elements("monitor").Count()),
                    new XElement(Header + "SubscriptionEnd", (string)user.Attribute("end")) });

            if (!Sessions.TryGetValue(query["SessionId"] ?? "", out XElement sessionUser))
                return Error(-3, "Sesija nav derīga");
            var watched = sessionUser.Elements("monitor").ToList();

            switch (act)
            {
                case "":
                    return new XElement("answer", new XElement(Header + "header", new XElement(Header + "SessionId", query["SessionId"])));
                case "MONITORING_LIST":
                    return new XElement("answer", new XElement("list", watched.Select(m => new XElement("monitor",
                        new XElement("code", (string)m.Attribute("code"))))));
                case "MONITORING":
                    // A start date that is no date (the code asks from 1990-04-00) sets no lower bound.
                    DateTime.TryParseExact(query["start"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime start);
                    var events = Data.Root.Elements("event")
                        .Where(e => DateTime.Parse((string)e.Attribute("date"), CultureInfo.InvariantCulture) >= start)
                        .Select(e => new { e, m = watched.FirstOrDefault(m => (string)m.Attribute("code") == (string)e.Attribute("code")) })
                        .Where(x => x.m != null).ToList();
                    return new XElement("answer",
                        new XElement("count_full", events.Count),
                        events.Select(x => new XElement("object",
                            new XElement("name", (string)Company((string)x.e.Attribute("code"))?.Attribute("Name")),
                            new XElement("regcode", (string)x.e.Attribute("code")),
                            new XElement("event_description", (string)x.e.Attribute("description")),
                            new XElement("event_date", (string)x.e.Attribute("date")),
                            new XElement("monitor_id", (string)x.m.Attribute("id")),
                            new XElement("event_type", (string)x.e.Attribute("type")))));
                case "FIRM_XML":
                    var company = Company(query["code"]);
                    if (company == null)
                        return Error(-4, "Uzņēmums nav atrasts");
                    return new XElement("answer", new XElement("firm", company.Attributes().Select(a => new XElement(a.Name.LocalName, a.Value))));
                default:
                    return Error(-2, "Nezināma darbība: " + act);
            }
        }

        private XElement Company(string code)
        {
            return Data.Root.Elements("company").FirstOrDefault(c => (string)c.Attribute("RegNr") == code);
        }
    }
}
