// Stands in for the unit SBXMLUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLUtils
{
	internal partial class __Global
	{
		/// <summary>
		/// Each helper here throws NotImplementedException on every call, whereas the real unit's
		/// helpers compute results, so a call path that reaches one fails at that call.
		/// </summary>
		public static bool ExtractIdFromLocalURI(string a1, out string a2) => throw new System.NotImplementedException();
		public static global::SBXMLCore.TElXMLDOMElement FindElementById(dynamic a1, string a2) => throw new System.NotImplementedException();
		public static global::System.DateTime XMLStringToDateTime(string a1) => throw new System.NotImplementedException();
		public static string DateTimeToXMLString(global::System.DateTime a1) => throw new System.NotImplementedException();
		public static string GetStrictTextFromXMLElement(global::SBXMLCore.TElXMLDOMElement a1) => throw new System.NotImplementedException();
		public static void AddTextToXMLElement(string a1, global::SBXMLCore.TElXMLDOMElement a2) => throw new System.NotImplementedException();
		public static string ConvertToBase64String(object a1) => throw new System.NotImplementedException();
		public static string GetTextFromXMLElement(global::SBXMLCore.TElXMLDOMElement a1) => throw new System.NotImplementedException();
		public static void AddPrefixes(global::SBXMLCore.TElXMLDOMElement a1, string a2, string a3) => throw new System.NotImplementedException();
		public static short URIToCanonicalizationMethod(string a1) => throw new System.NotImplementedException();
		public static string CanonicalizationMethodToURI(short a1) => throw new System.NotImplementedException();
		public static global::SBXMLCore.TElXMLDOMElement FindChildElement(global::SBXMLCore.TElXMLDOMElement a1, string a2, string a3, string a4) => throw new System.NotImplementedException();
		public static byte[] ConvertFromBase64String(object a1) => throw new System.NotImplementedException();
		public static global::SBXMLCore.TElXMLDOMElement FindElementByName(global::SBXMLCore.TElXMLDOMElement a1, string a2, string a3) => throw new System.NotImplementedException();
		public static global::SBXMLCore.TElXMLDOMNodeList ParseNodeListFromXMLString(string a1, global::SBXMLCore.TElXMLDOMDocument a2) => throw new System.NotImplementedException();
		public static global::SBXMLCore.TElXMLDOMNode ParseElementFromXMLString(string a1, global::SBXMLCore.TElXMLDOMDocument a2) => throw new System.NotImplementedException();
		public static global::SBXMLCore.TElXMLDOMElement FindElementById(global::SBXMLCore.TElXMLDOMElement a1, string a2, string a3) => throw new System.NotImplementedException();
		public static string GetElementId(global::SBXMLCore.TElXMLDOMElement a1) => throw new System.NotImplementedException();
		public static global::SBXMLCore.TElXMLDOMNode FindChildElementByLocalName(global::SBXMLCore.TElXMLDOMElement a1, string a2) => throw new System.NotImplementedException();
		public static byte[] ConvertBigIntToBinary(object a1, bool a2) => throw new System.NotImplementedException();
		public static string ConvertBinaryToBigInt(byte[] a1, bool a2) => throw new System.NotImplementedException();
		public static byte[] ConvertHexToBinary(object a1) => throw new System.NotImplementedException();
		public static global::SBXMLCore.TElXMLDOMElement FindElementByName(global::SBXMLCore.TElXMLDOMElement a1, string a2) => throw new System.NotImplementedException();
		public static void InsertTextBeforeXMLElement(string a1, global::SBXMLCore.TElXMLDOMElement a2, global::SBXMLCore.TElXMLDOMNode a3) => throw new System.NotImplementedException();
	}

}
