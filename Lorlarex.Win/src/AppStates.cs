namespace Lorlarex.Win
{
    /// <summary>
    /// State of a wizard: Busy while a step works in the background (the buttons are disabled).
    /// </summary>
    internal enum AppStates
    {
        Idle,
        Busy
    }
}
