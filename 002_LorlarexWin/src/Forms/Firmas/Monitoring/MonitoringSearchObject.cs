using System;
using Lorlarex.Win.Common;

namespace Lorlarex.Win.Forms.Firmas.Monitoring
{
    /// <summary>
    /// One monitoring event of a watched company, as the Firmas.lv monitoring reply gives it.
    /// </summary>
    public class MonitoringSearchObject
    {
        public string Name { get; }
        public string RegNr { get; }
        public string MonitorID { get; }
        public bool Monitoring { get; set; }
        public string Event_Description { get; }
        public DateTime Event_Date { get; }
        public MonitoringType Type { get; }

        public MonitoringSearchObject(string name, string regNr, string monitorID, bool monitoring, string event_Description, DateTime event_Date, MonitoringType type)
        {
            Name = name;
            RegNr = regNr;
            MonitorID = monitorID;
            Monitoring = monitoring;
            Event_Description = event_Description;
            Event_Date = event_Date;
            Type = type;
        }
    }
}
