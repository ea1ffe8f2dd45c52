// Stands in for the unit SBXMLAdES, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLAdES
{
	internal delegate void TSBXAdESBeforeSaveUnsignedPropertyEvent(global::SBXMLAdESIntf.TElXAdESProcessor a0, global::SBXMLAdES.TElXMLAdESElement a1);

	internal delegate void TSBXAdESRetrieveCRLEvent(global::SBXMLAdESIntf.TElXAdESProcessor a0, string a1, global::SBXMLAdES.TElXMLCRLRef a2, ref global::SBCRL.TElAbstractCRL a3, ref bool a4);

	internal delegate void TSBXAdESRetrieveOCSPResponseEvent(global::SBXMLAdESIntf.TElXAdESProcessor a0, string a1, global::SBXMLAdES.TElXMLOCSPRef a2, ref global::SBOCSPClient.TElOCSPResponse a3, ref bool a4);

}
