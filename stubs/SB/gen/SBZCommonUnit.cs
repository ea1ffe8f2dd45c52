// Stands in for the unit SBZCommonUnit, which the repo lacks: only what the SB*/cs* code calls.
namespace SBZCommonUnit
{
	internal partial class __Global
	{
		public __Global() { }
		public static object zlibVersion() => throw new System.NotImplementedException();
	}

	internal partial class TZStreamRec
	{
		public TZStreamRec() { }
		public byte[] next_in;
		public int next_in_index;
		public int avail_in;
		public byte[] next_out;
		public int next_out_index;
		public int avail_out;
	}

}
