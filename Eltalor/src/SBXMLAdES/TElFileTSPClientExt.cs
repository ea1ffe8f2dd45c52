/*
 * Wraps the file-based timestamp client so ProcessReply runs the base reply parsing, which fills
 * the out values, and then returns 0 whatever the base outcome.
 */
namespace SBXMLAdES
{
	internal class TElFileTSPClientExt : SBTSPClient.TElFileTSPClient
	{

		protected internal int ProcessReply(byte[] Reply, out int ServerResult, out int FailureInfo, out byte[] ReplyCMS)
		{
			int result;
			base.ProcessReply(Reply, out ServerResult, out FailureInfo, out ReplyCMS);
			result = 0;
			return result;
		}
		public TElFileTSPClientExt()
		{
		}
		public TElFileTSPClientExt(SBUtils.TSBComponentBase Owner) : base(Owner)
		{
		}
	}
}
