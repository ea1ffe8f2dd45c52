using DevExpress.XtraEditors.Controls;

namespace Lorlarex.Win
{
    /// <summary>
    /// The editor localizer the configuration form sets. The first commit holds none of its texts,
    /// so the editors keep their own.
    /// </summary>
    public class GermanLocalizer : Localizer
    {
    }
}
