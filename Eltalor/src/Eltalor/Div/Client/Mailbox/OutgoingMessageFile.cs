/*
 * Pairs a MessageFile with an IsWithMessage flag and a byte buffer for output content.
 */
namespace Eltalor.Div.Client.Mailbox
{
    internal class OutgoingMessageFile
    {
        public MessageFile File { get; set; }
        public bool IsWithMessage { get; set; }
        public byte[] OutputContentBuffer { get; set; }
    }
}
