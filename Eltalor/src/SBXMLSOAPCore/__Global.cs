/*
 * Reads and writes an element's identifier attribute, accepting any attribute whose local name is
 * Id, ID or id and whose namespace is either the 2000-12 SOAP security namespace or empty. The
 * getter returns the first match's value, or an empty string when nothing matches. The setter
 * overwrites the first match, or adds a namespaced Id attribute when no match exists.
 */
using SBXMLCore;

namespace SBXMLSOAPCore
{
	internal partial class __Global
	{
		public static string SOAPSecGetElementId(TElXMLDOMElement Element)
		{
			if (Element == null)
				throw new EElXMLSOAPError(725003, "No XML element available.");

			string Result = "";

			for (int i = 0; i < Element.Attributes.Count; i++)
			{
				TElXMLDOMNode Node = Element.Attributes[i];

				if (Node.NodeType == TElXMLNodeType.ntAttribute && (Node.LocalName == "Id" ||
					Node.LocalName == "ID" || Node.LocalName == "id") && (Node.NamespaceURI == 
					"http://schemas.xmlsoap.org/soap/security/2000-12" || 
					SBStrUtils.__Global.StringIsEmpty(Node.NamespaceURI)))
				{
					Result = Node.NodeValue;
					return Result;
				}
			}

			return Result;
		}

		public static void SOAPSecSetElementId(TElXMLDOMElement Element, string Value)
		{
			if (Element == null)
				throw new EElXMLSOAPError(725003, "No XML element available.");
			
			for (int i = 0; i < Element.Attributes.Count; i++)
			{
				TElXMLDOMNode Node = Element.Attributes[i];

				if (Node.NodeType == TElXMLNodeType.ntAttribute && (Node.LocalName == "Id" ||
					Node.LocalName == "ID" || Node.LocalName == "id") && (Node.NamespaceURI == 
					"http://schemas.xmlsoap.org/soap/security/2000-12" || 
					SBStrUtils.__Global.StringIsEmpty(Node.NamespaceURI)))  
				{
					Node.NodeValue = Value;
					return;
				}
			}

			// This line runs only when no attribute matched, so an existing unqualified id is
			// reused rather than duplicated.
			Element.SetAttributeNS("http://schemas.xmlsoap.org/soap/security/2000-12", "Id", Value);
		}
	}
}
