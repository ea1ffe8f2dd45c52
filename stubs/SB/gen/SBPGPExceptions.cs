// Stands in for the unit SBPGPExceptions, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPGPExceptions
{
	internal partial class EElPGPInvalidDataException : global::System.Exception
	{
		public EElPGPInvalidDataException() { }
		public EElPGPInvalidDataException(string a1) { }
	}

	internal partial class EElPGPInvalidSignatureException
	{
		public EElPGPInvalidSignatureException() { }
	}

	internal partial class EElPGPInvalidTypeCastException : global::System.Exception
	{
		public EElPGPInvalidTypeCastException() { }
		public EElPGPInvalidTypeCastException(string a1) { }
	}

}
