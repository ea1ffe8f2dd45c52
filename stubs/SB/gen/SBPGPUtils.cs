// Stands in for the unit SBPGPUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPGPUtils
{
	internal partial class TElPGPUserAttrImageSubpacket
	{
		public TElPGPUserAttrImageSubpacket() { }
		public byte[] ImageData;
		public int ImageFormat;
	}

}
