namespace Lorlarex.Win.Common
{
    /// <summary>
    /// Kind of a Firmas.lv monitoring event; the monitoring check files every event as Null.
    /// </summary>
    public enum MonitoringType
    {
        Null
    }
}
