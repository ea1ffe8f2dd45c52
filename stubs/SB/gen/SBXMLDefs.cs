// Stands in for the unit SBXMLDefs, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLDefs
{
	internal partial class __Global
	{
		public static string EmptyXMLString;
		public const int XML_ELEMENT_NODE = 1;
		public static readonly TSBXMLURI xmlSignatureAlgorithmGOSTR341094_GOSTR3411 = new TSBXMLURI("http://www.w3.org/2001/04/xmldsig-more#gostr341094-gostr3411");
		public static readonly TSBXMLURI xmlSignatureAlgorithmGOSTR34102001_GOSTR3411 = new TSBXMLURI("http://www.w3.org/2001/04/xmldsig-more#gostr34102001-gostr3411");
		public static readonly TSBXMLURI xmlSOAPEnvelopeNamespace_v1_2 = new TSBXMLURI("http://www.w3.org/2003/05/soap-envelope");
		public static readonly TSBXMLURI xmlCanonicalization = new TSBXMLURI("http://www.w3.org/TR/2001/REC-xml-c14n-20010315");
		public static readonly TSBXMLURI xmlCanonicalizationWithComments = new TSBXMLURI("http://www.w3.org/TR/2001/REC-xml-c14n-20010315#WithComments");
		public static readonly TSBXMLURI xmlCanonicalization_v1_1 = new TSBXMLURI("http://www.w3.org/2006/12/xml-c14n11");
		public static readonly TSBXMLURI xmlCanonicalizationWithComments_v1_1 = new TSBXMLURI("http://www.w3.org/2006/12/xml-c14n11#WithComments");
		public static readonly TSBXMLURI xmlCanonicalizationExcl = new TSBXMLURI("http://www.w3.org/2001/10/xml-exc-c14n#");
		public static readonly TSBXMLURI xmlCanonicalizationExclWithComments = new TSBXMLURI("http://www.w3.org/2001/10/xml-exc-c14n#WithComments");
		public static readonly TSBXMLURI xmlDigestMethodGOSTR3411 = new TSBXMLURI("http://www.w3.org/2001/04/xmldsig-more#gostr3411");
		public static readonly TSBXMLURI xmlXPathFilter2 = new TSBXMLURI("http://www.w3.org/2002/06/xmldsig-filter2");
		public static readonly TSBXMLURI xmlXPath = new TSBXMLURI("http://www.w3.org/TR/1999/REC-xpath-19991116");
	}

	// A URI the code compares against and writes out (the W3C/RFC identifier).
	internal partial class TSBXMLURI
	{
		readonly string[] Versions;
		public TSBXMLURI(params string[] a1) { Versions = a1; }
		public string DefaultVersion => Versions[0];
		public bool IsEqual(string a1) => global::System.Array.IndexOf(Versions, a1) >= 0;
	}

	internal partial class EElXMLAdESError : global::System.Exception
	{
		/// <summary>
		/// Every exception constructor in this file drops its arguments, so a caught error has the
		/// default .NET Message and no error code, unlike the real classes, which keep them.
		/// </summary>
		public EElXMLAdESError() { }
		public EElXMLAdESError(int a1, string a2, int a3) { }
		public EElXMLAdESError(int a1, string a2) { }
	}

	internal partial class EElXMLDecryptionError : global::System.Exception
	{
		public EElXMLDecryptionError() { }
		public EElXMLDecryptionError(int a1, string a2) { }
	}

	internal partial class EElXMLEncryptedDataStructureError : global::System.Exception
	{
		public EElXMLEncryptedDataStructureError() { }
		public EElXMLEncryptedDataStructureError(int a1, string a2) { }
		public EElXMLEncryptedDataStructureError(int a1, string a2, string a3) { }
	}

	internal partial class EElXMLEncryptionError : global::System.Exception
	{
		public EElXMLEncryptionError() { }
		public EElXMLEncryptionError(int a1, string a2) { }
	}

	internal partial class EElXMLError : global::System.Exception
	{
		public EElXMLError() { }
		public EElXMLError(int a1, string a2) { }
		public EElXMLError(int a1, string a2, int a3) { }
		public EElXMLError(int a1, string a2, string a3) { }
	}

	internal partial class EElXMLSecurityError : global::System.Exception
	{
		public EElXMLSecurityError() { }
		public EElXMLSecurityError(int a1, string a2) { }
		public EElXMLSecurityError(string a1) { }
		public EElXMLSecurityError(int a1, int a2, string a3) { }
		public EElXMLSecurityError(int a1, string a2, global::System.Exception a3) { }
		public EElXMLSecurityError(int a1, string a2, bool a3) { }
		public EElXMLSecurityError(int a1, string a2, string a3) { }
		public EElXMLSecurityError(int a1, string a2, int a3) { }
		public EElXMLSecurityError(int a1, string a2, string a3, int a4) { }
		public EElXMLSecurityError(int a1, string a2, int a3, string a4) { }
		public EElXMLSecurityError(int a1, string a2, int a3, int a4) { }
		public EElXMLSecurityError(int a1, string a2, string a3, string a4) { }
		public EElXMLSecurityError(int a1, string a2, string a3, int a4, int a5) { }
		public EElXMLSecurityError(int a1, string a2, int a3, int a4, int a5) { }
		public EElXMLSecurityError(int a1, string a2, int a3, int a4, int a5, int a6) { }
		public EElXMLSecurityError(int a1, int a2, string a3, string a4) { }
		public EElXMLSecurityError(int a1, int a2, string a3, int a4) { }
		public EElXMLSecurityError(int a1, int a2, string a3, int a4, int a5) { }
		public EElXMLSecurityError(int a1, int a2, string a3, int a4, string a5) { }
		public EElXMLSecurityError(int a1, int a2, string a3, string a4, string a5) { }
	}

	internal partial class EElXMLTransformError : global::System.Exception
	{
		public EElXMLTransformError() { }
		public EElXMLTransformError(int a1, string a2) { }
		public EElXMLTransformError(int a1, string a2, string a3, string a4) { }
		public EElXMLTransformError(int a1, string a2, int a3) { }
		public EElXMLTransformError(int a1, string a2, object[] a3) { }
	}

	internal partial class EXMLDOMHierarchyRequest : global::System.Exception
	{
		public EXMLDOMHierarchyRequest() { }
		public EXMLDOMHierarchyRequest(int a1, string a2) { }
	}

	internal partial class EXMLDOMNotSupported : global::System.Exception
	{
		public EXMLDOMNotSupported() { }
		public EXMLDOMNotSupported(int a1, string a2) { }
	}

	internal partial class EXMLDOMSyntax : global::System.Exception
	{
		public EXMLDOMSyntax() { }
		public EXMLDOMSyntax(int a1, string a2) { }
	}

	internal partial class EXMLDOMWrongDocument : global::System.Exception
	{
		public EXMLDOMWrongDocument() { }
		public EXMLDOMWrongDocument(int a1, string a2) { }
	}

	internal delegate void TSBXMLFormatElementEvent(global::SBXMLSec.TElXMLFormatter a0, global::SBXMLCore.TElXMLDOMElement a1, int a2, string a3, ref string a4, ref string a5);

	internal delegate void TSBXMLFormatTextEvent(global::SBXMLSec.TElXMLFormatter a0, ref string a1, short a2, int a3, string a4);

	internal enum XMLTextType
	{
		xtText
	}

}
