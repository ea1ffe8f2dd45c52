/*
 * Maps one file extension to a MIME type and a nullable compression flag.
 */
namespace Eltalor.Div.Client
{
    public class FileTypeConfiguration
    {
        public string Extension { get; set; }

        public string MimeType { get; set; }

        public bool? Compress { get; set; }
    }
}
