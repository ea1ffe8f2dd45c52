namespace Lorlarex.Data
{
    /// <summary>
    /// An error message for the Telema log (Telema.LogFile), which the Telema log window shows.
    /// </summary>
    public class CustomError
    {
        private readonly string message;

        public CustomError(string message)
        {
            this.message = message;
        }

        public void writeLogEntry()
        {
            Telema.Log(message);
        }
    }
}
