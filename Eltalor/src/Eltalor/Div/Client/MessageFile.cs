using System.IO;
using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    /// <summary>
    /// A file of a message: content to send, or the description of a received file whose content is
    /// read in sections through IntegrationClient.SaveMessageFileContent.
    /// </summary>
    public class MessageFile
    {
        public MessageFile() { }

        public MessageFile(byte[] content, string name)
        {
            Content = content;
            Name = name;
        }

        public MessageFile(Stream inputStream, string name)
        {
            using (var buffer = new MemoryStream())
            {
                inputStream.CopyTo(buffer);
                Content = buffer.ToArray();
            }
            Name = name;
        }

        public string ContentId { get; set; }
        public string Name { get; set; }
        public byte[] Content { get; set; }

        /// <summary>Server message ID and section count of a received file.</summary>
        internal string MessageId { get; set; }
        internal long SectionCount { get; set; }

        internal FileStructure SchemaType
        {
            get { return new FileStructure { ContentId = ContentId, FileName = Name }; }
            set
            {
                ContentId = value.ContentId;
                Name = value.FileName;
            }
        }
    }
}
