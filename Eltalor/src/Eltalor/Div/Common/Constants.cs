/*
 * Shared string constants: an XML namespace, the SolutionPrefix, a day.month.year 24-hour
 * date-time format, the electronic invoice document type code and API error codes.
 */
namespace Eltalor.Div.Common
{
    internal class Constants
    {
        public const string Namespace = "urn:eltalor:div";
        public const string SolutionPrefix = "Eltalor.Div.";
        public const string DateTimeFormat = "dd.MM.yyyy HH:mm:ss";

        public static class DocumentTypes
        {
            public const string ElectronicInvoice = "EINVOICE";
        }

        public const string ApiBusinessErrorCode = "BusinessError";
        public const string ApiUnexpectedErrorCode = "UnexpectedError";
    }
}
