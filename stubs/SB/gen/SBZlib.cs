// Stands in for the unit SBZlib, which the repo lacks: only what the SB*/cs* code calls.
namespace SBZlib
{
	internal partial class __Global
	{
		public __Global() { }
		public static void FinalizeCompressionEx(ref global::SBZlib.TZlibContext a1, ref byte[] a2, ref uint a3) => throw new System.NotImplementedException();
		public static void InitializeCompressionEx(ref global::SBZlib.TZlibContext a1, int a2, int a3) => throw new System.NotImplementedException();
		public static void Compress(ref global::SBZlib.TZlibContext a1, byte[] a2, uint a3, ref byte[] a4, ref uint a5) => throw new System.NotImplementedException();
	}

	internal partial class TZlibContext
	{
		public TZlibContext() { }
	}

}
