using System;

using SBXML;
using SBUtils;
using SBConstants;
using SBXMLDefs;
using SBXMLTables;
using SBXMLCore;

namespace SBXMLSec
{
	/// <summary>
	/// The class represents the <c>&lt;RetrievalMethod&gt;</c> element.
	/// </summary>
	/// <remarks>
	/// The &lt;RetrievalMethod&gt; KeyInfo element is used to specify from where to retrieve
	/// information about the signing key. The &lt;RetrievalMethod&gt; element can point to a
	/// &lt;KeyInfo&gt; structure within a signature, or to other memory objects. The &lt;RetrievalMethod&gt; element contains URI
	/// (XPointer) value that is resolved at the signature verification stage (LoadKeyInfo call). <br/>
	/// Child nodes: <c>Transforms</c> <br/>
	/// Specification: <c>http://www.w3.org/TR/xmldsig-core/#sec-RetrievalMethod</c>
	/// See also: <link TElXMLDSigProcessor, XML Digital Signature Processing and Validation>
	/// </remarks>
	internal class TElXMLKeyInfoRetrievalMethod : TElXMLKeyInfoItem
	{
		private string FDataType;
		private string FURI;

		/// <summary>
		/// Loads the key info item from specified XML element.
		/// </summary>
		/// <remarks>Call this method to load the keyinfo item from a specified XML element.</remarks>
		/// <param name="Element">The root XML element representing keyinfo item.</param>
		protected internal override void LoadFromXML(TElXMLDOMNode Element)
		{
			if (Element == null)
				throw new EElXMLError(725003, "No XML element available.");
			// The element must be a DOM element named RetrievalMethod, and it must either carry
			// the XML-DSig namespace or use the ds prefix. Because && binds tighter than ||, a
			// foreign namespace is still accepted under the ds prefix.
			if (!(Element is TElXMLDOMElement) || (Element.LocalName != "RetrievalMethod") ||
				(Element.NamespaceURI != "http://www.w3.org/2000/09/xmldsig#") && (Element.Prefix != "ds"))
				throw new EElXMLError(725009, "Invalid XML element.");
			// A missing Type or URI attribute is read as whatever the element indexer returns for
			// an absent attribute. No default is applied here.
			FDataType = (Element as TElXMLDOMElement)["Type"];
			FURI = (Element as TElXMLDOMElement)["URI"];
		}

		/// <summary>
		/// Saves the key info item to the specified element.
		/// </summary>
		/// <remarks>Call this method to save the key info item to the XML element.</remarks>
		/// <param name="Document">The XML document the key info item is saved to.</param>
		/// <param name="Formatter">The XML formatter.</param>
		/// <returns>The saved XML element.</returns>
		protected internal override TElXMLDOMNode SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter = null)
		{
			TElXMLDOMNode Result;
			// Result is only created here and is not attached to Document. The caller decides
			// where it goes.
			Result = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "RetrievalMethod");
			// A null or empty Type is left off the element rather than written as an empty
			// attribute. The same holds for URI below.
			if (((FDataType != null) ? FDataType.Length : 0) > 0)
				(Result as TElXMLDOMElement)["Type"] = FDataType;
			if (((FURI != null) ? FURI.Length : 0) > 0)
				(Result as TElXMLDOMElement)["URI"] = FURI;			
			return Result;
		}

		/// <summary>
		/// Creates a RetrievalMethod instance.
		/// </summary>
		public TElXMLKeyInfoRetrievalMethod() : base()
		{
			FDataType = SBXMLDefs.__Global.EmptyXMLString;
			FURI = SBXMLDefs.__Global.EmptyXMLString;
		}
		/// <summary>
		/// Destroys a RetrievalMethod instance.
		/// </summary>
		public override void Destroy()
		{

			SBUtils.__Global.ReleaseString(ref FDataType);
			SBUtils.__Global.ReleaseString(ref FURI);
			base.Destroy();
		}

		/// <summary>
		/// Type of retrieved data.
		/// </summary>
		public string DataType
		{
			set
			{
				FDataType = value;
			}
			get
			{
				return FDataType;
			}

		}

		/// <summary>
		/// URI to resource containing this data (usually XPath expression).
		/// </summary>
		public string URI
		{
			set
			{
				FURI = value;
			}
			get
			{
				return FURI;
			}

		}

	}
}
