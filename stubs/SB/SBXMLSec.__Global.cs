// Stands in for the part of the unit SBXMLSec that the repo lacks: the routine its callers use
// and the repo's SBXMLSec.__Global does not hold.
namespace SBXMLSec
{
	partial class __Global
	{
		public static void ExtractRDN(string a1, global::SBRDN.TElRelativeDistinguishedName a2) => throw new System.NotImplementedException();
	}
}
