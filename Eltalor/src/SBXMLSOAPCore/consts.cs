/*
 * Holds the SOAP version codes, the error texts used by the SOAP element classes, and the mapping
 * from a version code to its envelope namespace.
 */
namespace SBXMLSOAPCore
{
	internal partial class __Global
	{
		public const short SOAP_v1_1 = 1;
		public const short SOAP_v1_2 = 2;
		public const string SSOAPUnsupportedOperation = "This operation is not supported";
		public const string SSOAPHeaderElementNotLoaded = "Header element is not loaded";
		public const string SSOAPHeaderBlockNotLoaded = "Header block is not loaded";
		public const string SSOAPBodyElementNotLoaded = "Body element is not loaded";
		public const string SSOAPDocumentElementExists = "The XML document already contains a DocumentElement";
		public const string SSOAPEnvelopeHeaderElementExists = "SOAP envelope already contain a Header element";
		public const string SSOAPEnvelopeBodyElementExists = "SOAP envelope already contain a Body element";
		/// <summary>
		/// Any code other than SOAP_v1_2 falls back to the SOAP 1.1 envelope namespace, so a
		/// version of 0 or 3 also yields the 1.1 URI.
		/// </summary>
		public static string GetSOAPNamespaceURI(short Version)
		{
			switch (Version)
			{
				case SOAP_v1_1:
					return "http://schemas.xmlsoap.org/soap/envelope/";
				case SOAP_v1_2:
					return SBXMLDefs.__Global.xmlSOAPEnvelopeNamespace_v1_2.DefaultVersion;
				default:
					return "http://schemas.xmlsoap.org/soap/envelope/";
			}
		}
	}

	internal class Unit : __Global
	{
	}
}
