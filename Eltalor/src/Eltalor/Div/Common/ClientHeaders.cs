/*
 * Constant header names and values that identify this client library's type and version.
 */
namespace Eltalor.Div.Common
{
    internal class ClientHeaders
    {
        public const string HeaderLibraryType = "ClientType";
        public const string HeaderLibraryVersion = "ClientVersion";

        public const string LibraryTypeEltalorNet = "ELTALOR_NET";
        public const string LibraryActualVersion = "2.13.0";
    }
}
