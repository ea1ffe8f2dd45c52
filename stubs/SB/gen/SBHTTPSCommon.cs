// Stands in for the unit SBHTTPSCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBHTTPSCommon
{
	internal partial class __Global
	{
		/// <summary>
		/// Every helper here throws NotImplementedException instead of doing its work.
		/// </summary>
		public static void FreeAndNil(ref object a1) => throw new System.NotImplementedException();
		public static void ReleaseString(ref string a1) => throw new System.NotImplementedException();
		public static void ReleaseArray(ref long[] a1) => throw new System.NotImplementedException();
		public static void SetLength(ref long[] a1, int a2) => throw new System.NotImplementedException();
		public static int GetWkDay(object a1) => throw new System.NotImplementedException();
		public static int GetMon(string a1) => throw new System.NotImplementedException();
		public static global::System.TimeSpan StrToTimeEx(object a1) => throw new System.NotImplementedException();
		public static int GetWeekDay(object a1) => throw new System.NotImplementedException();
	}

	partial class TElHTTPCompressedProcessor
	{
		/// <summary>
		/// SkipGZHeader and the TElHTTPRanges accessors below also throw NotImplementedException,
		/// so no range or gzip state is kept.
		/// </summary>
		public global::SBHTTPSCommon.TGZHeaderSkipped SkipGZHeader(byte[] a1, ref int a2, ref int a3, object a4) => throw new System.NotImplementedException();
	}

	partial class TElHTTPRanges
	{
		public long GetRangeEnd(int a1) => throw new System.NotImplementedException();
		public void SetRangeEnd(int a1, long a2) => throw new System.NotImplementedException();
		public long GetRangeStart(int a1) => throw new System.NotImplementedException();
		public void SetRangeStart(int a1, long a2) => throw new System.NotImplementedException();
		public void SetRangeCount(int a1) => throw new System.NotImplementedException();
	}

	internal enum TGZHeaderSkipped
	{
		gzFinished,
		gzNone
	}

	internal enum TSBHTTPChunkState
	{
		chSize,
		chData,
		chHeader
	}

}
