namespace Lorlarex.Win.Common
{
    /// <summary>
    /// Which register's data the partner comparison box shows.
    /// </summary>
    public enum PartnerFormType
    {
        Firmas,
        Lursoft
    }
}
