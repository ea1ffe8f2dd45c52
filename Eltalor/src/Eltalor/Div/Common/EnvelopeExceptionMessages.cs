namespace Eltalor.Div.Common
{
    /// <summary>
    /// Messages of the errors that Envelope.CombineEnvelopeParts raises.
    /// </summary>
    internal static class EnvelopeExceptionMessages
    {
        public const string CombineInvalidXmlRoot = "Envelope part with root element '{0}' cannot be combined.";
        public const string CombinePartAlreadyDefined = "Envelope section '{0}' is given by more than one part.";
        public const string CombinePartNoInfo = "Envelope part holds no section to combine.";
    }

    internal static class StringExtensions
    {
        /// <summary>
        /// Turns Windows line ends into plain line feeds, so serialized text is the same on every system.
        /// </summary>
        public static string NewLineCleaning(this string value)
        {
            return value.Replace("\r\n", "\n");
        }
    }
}
