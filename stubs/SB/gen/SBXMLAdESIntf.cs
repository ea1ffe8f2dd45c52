// Stands in for the unit SBXMLAdESIntf, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLAdESIntf
{
	internal enum TSBXAdESValidity
	{
		xsvValid,
		xsvInvalid,
		xsvIncomplete
	}

}
