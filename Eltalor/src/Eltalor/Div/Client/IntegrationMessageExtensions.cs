/*
 * Trims surrounding whitespace from a string and returns null when the input is null.
 */
namespace Eltalor.Div.Client
{
    internal static class IntegrationMessageExtensions
    {
        public static string ClientTrim(this string value)
        {
            return value?.Trim();
        }
    }
}
