/*
 * Carries the state of an asynchronous request together with an error text and an FTP file name.
 */
namespace Eltalor.Div.Client
{
    public class ChangedAddresseeRecordsAsyncResult
    {
        public string Error { get; set; }
        public string FtpFileName { get; set; }
        public AsyncRequestStatus Status { get; set; }
    }
}
