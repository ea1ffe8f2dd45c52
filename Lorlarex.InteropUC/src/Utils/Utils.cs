namespace Lorlarex.Utils
{
    /// <summary>
    /// The host's utility namespace, which CommonController and GridEventController import; they call none
    /// of its members, so it holds nothing more.
    /// </summary>
    internal static class Utils
    {
    }
}
