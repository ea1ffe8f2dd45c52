using System;
using Lorlarex.Win.Common;

namespace Lorlarex.Win.Forms.Firmas.Monitoring
{
    /// <summary>
    /// One monitoring event of a watched company, as the Firmas.lv monitoring reply gives it.
    /// </summary>
    public class MonitoringSearchObject
    {
        public DateTime Event_Date { get; }

        public MonitoringSearchObject(string name, string regNr, string monitorID, bool monitoring, string event_Description, DateTime event_Date, MonitoringType type)
        {
            Event_Date = event_Date;
        }
    }
}
