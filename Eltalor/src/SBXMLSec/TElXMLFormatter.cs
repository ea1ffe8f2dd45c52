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
	/// An object that allows to configure the signature creation process.
	/// </summary>
	/// <remarks>
	/// A class whose instance allows user to configure some aspects of the signature creation process by providing a way to
	/// insert valued into signed XML message in spite of signing mechanics.
	///
	/// There are two ways to get values inserted into signed XML: by specifying a custom instance or overriding the default behaviour
	/// for the certain processor.
	///
	/// To override the default behaviour for a certain processor, assign the OnFormatElement and the OnFormatText events to the
	/// processor's OnFormatElement and the OnFormatText properties.
	///
	/// To assign a custom instance, assign this instance to the processor's Formatter property.
	///
	/// <para>See also: <link TElXMLSignatureCreator, XML Digital Signature Creation and Validation>,
	///	<link TElXMLEncryptor, XML Encryption Processing and Validation>,
	///	<link TElXMLDecryptor, XML Decryption Processing and Validation> and <link TElXMLDSigProcessor, Base class for processing of digital signatures (both creation and validation>.
	///</para>
	/// </remarks>
	internal class TElXMLFormatter : TElXMLCustomFormatter
	{
		protected int FLevel;
		protected string FPath;
		protected TSBXMLFormatElementEvent FOnFormatElement;
		protected TSBXMLFormatTextEvent FOnFormatText;

		/// <summary>
		/// Builds the path segment for an element. Known security namespaces map to fixed short
		/// prefixes, so the path does not depend on the prefix used in the document. For example, a
		/// SignedInfo element in the XML-DSig namespace gives "ds:SignedInfo". Any other namespace
		/// falls back to NodeName.
		/// </summary>
		protected string GetElementName(TElXMLDOMElement Element)
		{
			string result;
			if (Element == null)
				result = SBXMLDefs.__Global.EmptyXMLString;
			else if (Element.NamespaceURI == "http://www.w3.org/2000/09/xmldsig#")
				result = "ds:" + Element.LocalName;
			else if (Element.NamespaceURI == "http://www.w3.org/2001/04/xmlenc#")
				result = "xenc:" + Element.LocalName;
			else if (Element.NamespaceURI == "http://www.w3.org/2002/07/decrypt#")
				result = "http://www.w3.org/2002/07/decrypt#:" + Element.LocalName;
			else if (Element.NamespaceURI == "http://www.w3.org/2001/10/xml-exc-c14n#")
				result = "ec:" + Element.LocalName;
			else if (Element.NamespaceURI == "http://uri.etsi.org/01903/v1.1.1#")
				result = "xades_v111:" + Element.LocalName;
			else if (Element.NamespaceURI == "http://uri.etsi.org/01903/v1.2.2#")
				result = "xades_v122:" + Element.LocalName;
			else if (Element.NamespaceURI == "http://uri.etsi.org/01903/v1.3.2#")
				result = "xades_v132:" + Element.LocalName;
			else if (Element.NamespaceURI == "http://uri.etsi.org/01903/v1.4.1#")
				result = "xades_v141:" + Element.LocalName;
			else 
				result = Element.NodeName;
			return result;
		}

		public TElXMLFormatter() : base() 
		{
			FPath = SBXMLDefs.__Global.EmptyXMLString;
			FLevel = 0;
		}

		public override void Destroy()
		{
			SBUtils.__Global.ReleaseString(ref FPath);
			base.Destroy();
		}


		/// <summary>
		/// Inserts a child element to a given parent.
		/// </summary>
		/// <remarks>
		/// Call this method to insert a child element.
		///
		/// Do not call this method directly.
		/// </remarks>
		/// <param name="Parent">The parent element.</param>
		/// <param name="Child">The child element to insert.</param>
		public override void AppendElement(TElXMLDOMElement Parent, TElXMLDOMElement Child)
		{
			if (OnFormatElement != null)
			{
				string beforeText, afterText;

				beforeText = SBXMLDefs.__Global.EmptyXMLString;
				afterText = SBXMLDefs.__Global.EmptyXMLString;

				// The path and level are raised only while the event runs, and they are restored
				// in finally even if the handler throws. Path is the parent's path, for example
				// "/ds:Signature" while formatting a child of Signature.
				string OldPath = FPath;
				try
				{
					FPath = FPath + '/' + GetElementName(Parent);
					FLevel++;
					try
					{
						OnFormatElement(this, Child, FLevel, FPath, ref beforeText, ref afterText);
					}
					finally
					{
						FPath = OldPath;
						FLevel--;
					}
					// beforeText goes into Parent ahead of the child. afterText is added inside
					// the child after its existing content, not after the child.
					if (((beforeText != null) ? beforeText.Length : 0) > 0)
						SBXMLUtils.__Global.AddTextToXMLElement(beforeText, Parent);
					Parent.AppendChild(Child);
					if (((afterText != null) ? afterText.Length : 0) > 0)
						SBXMLUtils.__Global.AddTextToXMLElement(afterText, Child);
				}
				finally
				{
					SBUtils.__Global.ReleaseString(ref beforeText);
					SBUtils.__Global.ReleaseString(ref afterText);
					SBUtils.__Global.ReleaseString(ref OldPath);
				}
			}
			else
				Parent.AppendChild(Child);
		}

		/// <summary>
		/// Appends a child element to a given parent.
		/// </summary>
		/// <remarks>
		/// Do not call this method directly.
		/// </remarks>
		/// <param name="Parent">The parent element.</param>
		/// <param name="Child">The child element to append.</param>
		/// <param name="Document">The XML document the <c>Parent</c> and <c>Child</c> elements belong to.</param>
		/// <returns>An XML element.</returns>
		public override TElXMLDOMElement AppendElement(TElXMLDOMElement Parent, TElXMLCustomElement Child,
			TElXMLDOMDocument Document)
		{
			string beforeText, afterText, oldPath;
			TElXMLDOMElement elementToAppend;
			if (OnFormatElement != null)
			{
				beforeText = SBXMLDefs.__Global.EmptyXMLString;
				afterText = SBXMLDefs.__Global.EmptyXMLString;
				oldPath = FPath;
				try
				{
					// Parent may be null here. The child is then saved and formatted but never
					// attached, and the caller receives the detached element.
					if (Parent != null)
					FPath = FPath + '/' + GetElementName(Parent);
					FLevel++;
					try
					{
						// The child is saved while the level is raised, so formatting calls made
						// from inside it see this depth. A null result skips the event and is
						// returned as null.
						elementToAppend = Child.SaveToXML(Document, this);
						
						if (elementToAppend == null)
							return null;
							
						OnFormatElement(this, elementToAppend, FLevel, FPath, 
							ref beforeText, ref afterText); 
					}
					finally
					{
						FPath = oldPath;
						FLevel--;
					}
					if (Parent != null)
					{
						if (((beforeText != null) ? beforeText.Length : 0) > 0)
							SBXMLUtils.__Global.AddTextToXMLElement(beforeText, Parent);
						Parent.AppendChild(elementToAppend);
					}
					if (((afterText != null) ? afterText.Length : 0) > 0)
						SBXMLUtils.__Global.AddTextToXMLElement(afterText, elementToAppend);
				}
				finally
				{
					SBUtils.__Global.ReleaseString(ref beforeText);
					SBUtils.__Global.ReleaseString(ref afterText);
					SBUtils.__Global.ReleaseString(ref oldPath);
				}
			}
			else
			{
				elementToAppend = Child.SaveToXML(Document, this);
				if ((Parent != null) && (elementToAppend != null))
					Parent.AppendChild(elementToAppend);
			}
			return elementToAppend;
		}

		/// <summary>
		/// Appends a child element with text value to a given parent.
		/// </summary>
		/// <remarks>
		/// Call this method to append a child node with a specified value.
		///
		/// Do not call this method directly.
		/// </remarks>
		/// <param name="Parent">The parent element.</param>
		/// <param name="Child">The child element to append.</param>
		/// <param name="ChildText">The text value of the child element.</param>
		/// <param name="ChildTextType">The text value type of the child element.</param>
		public override void AppendElementWithText(TElXMLDOMElement Parent, TElXMLDOMElement Child,
			String ChildText, Int16 ChildTextType)
		{
			if ((OnFormatElement != null) || (OnFormatText != null))
			{
				string beforeText, afterText, oldPath;
				beforeText = SBXMLDefs.__Global.EmptyXMLString;
				afterText = SBXMLDefs.__Global.EmptyXMLString;
				oldPath = FPath; 
				try
				{
					FPath = FPath + '/' + GetElementName(Parent);
					FLevel++;
					try
					{
						// The text is added through AppendText while the level and path are
						// raised, so OnFormatText sees one extra level compared with the
						// Parent-based path.
						AppendText(Child, ChildText, ChildTextType);
						if (OnFormatElement != null)
							OnFormatElement(this, Child, FLevel, FPath, 
								ref beforeText, ref afterText); 
					}
					finally
					{
						FPath = oldPath;
						FLevel--;
					}
					if (((beforeText != null) ? beforeText.Length : 0) > 0)
						SBXMLUtils.__Global.AddTextToXMLElement(beforeText,Parent);
					Parent.AppendChild(Child);
					if (((afterText != null) ? afterText.Length : 0) > 0)
						SBXMLUtils.__Global.AddTextToXMLElement(afterText,Child);
				}
				finally
				{
					SBUtils.__Global.ReleaseString(ref beforeText);
					SBUtils.__Global.ReleaseString(ref afterText);
					SBUtils.__Global.ReleaseString(ref oldPath);
				}
			}
			else 
			{
				// Without handlers, the text is put on the child before the child is attached to
				// Parent.
				SBXMLUtils.__Global.AddTextToXMLElement(ChildText,Child);
				Parent.AppendChild(Child);
			}
		}

		/// <summary>
		/// Appends a child text element to a given parent.
		/// </summary>
		/// <remarks>
		/// Call this method to append a child node with a specified text value.
		///
		/// Do not call this method directly.
		/// </remarks>
		/// <param name="Parent">The parent element.</param>
		/// <param name="Text">The text value of the child element to append.</param>
		/// <param name="TextType">The text value type of the child element.</param>
		public override void AppendText(TElXMLDOMElement Parent, String Text, Int16 TextType)
		{
			if (OnFormatText != null)
			{
				string ChildText = Text;
				string oldPath = FPath;
				try
				{
					FPath = FPath + '/' + GetElementName(Parent);
					FLevel++;
					try
					{					
						OnFormatText(this, ref ChildText, TextType, FLevel, FPath); 
					}
					finally
					{
						FPath = oldPath;
						FLevel--;
					}
					SBXMLUtils.__Global.AddTextToXMLElement(ChildText,Parent);
				}
				finally
				{
					SBUtils.__Global.ReleaseString(ref ChildText);
					SBUtils.__Global.ReleaseString(ref oldPath);
				}
			}
			else 
			{
				SBXMLUtils.__Global.AddTextToXMLElement(Text,Parent);
			}
		}

		/// <summary>
		/// Inserts a new child element before the specified child element.
		/// </summary>
		/// <remarks>
		/// Calling this method to insert new child element into a parent element.
		/// </remarks>
		/// <param name="Parent">The parent element reference.</param>
		/// <param name="ChildRef">The child element reference.</param>
		/// <param name="Child">The child element to append.</param>
		/// <param name="Document">The XML document the <c>Parent</c> and <c>Child</c> elements belong to.</param>
		public override void InsertBefore(TElXMLDOMElement Parent, TElXMLDOMNode ChildRef,
			TElXMLCustomElement Child, TElXMLDOMDocument Document)
		{
			if (OnFormatElement != null)
			{
				string beforeText, afterText, oldPath;
				beforeText = SBXMLDefs.__Global.EmptyXMLString;
				afterText = SBXMLDefs.__Global.EmptyXMLString;
				oldPath = FPath;
				try
				{
					FPath = FPath + '/' + GetElementName(Parent);
					FLevel++;
					TElXMLDOMElement elementToAppend;
					try
					{
						elementToAppend = Child.SaveToXML(Document, this);
						OnFormatElement(this, elementToAppend, 
							FLevel, FPath, ref beforeText, ref afterText);	
					}
					finally
					{
						FPath = oldPath;
						FLevel--;
					}
					if (((beforeText != null) ? beforeText.Length : 0) > 0)
						SBXMLUtils.__Global.InsertTextBeforeXMLElement(beforeText,Parent,ChildRef);
					Parent.InsertBefore(elementToAppend,ChildRef);
					if (((afterText != null) ? afterText.Length : 0) > 0)
						SBXMLUtils.__Global.AddTextToXMLElement(afterText,elementToAppend);
				}
				finally
				{
					SBUtils.__Global.ReleaseString(ref beforeText);
					SBUtils.__Global.ReleaseString(ref afterText);
					SBUtils.__Global.ReleaseString(ref oldPath);
				}
			}
			else 
				Parent.InsertBefore(Child.SaveToXML(Document, this),ChildRef);
		}

		/// <summary>
		/// Resets the formatter to the initial state.
		/// </summary>
		/// <remarks>
		/// Use this method to reset the formatter to the initial state. This method is called by security processor before the message
		/// is formed to make the formatter instance fall into the same fashion.
		/// </remarks>
		public override void Clear()
		{
			// Resetting both the level and the path lets one formatter be reused from a clean root
			// for each message.
			FLevel = 0;
			FPath = SBXMLDefs.__Global.EmptyXMLString;
		}

		/// <summary>
		/// Moves one level deeper in the formatter hierarchy.
		/// </summary>
		/// <remarks>
		/// Call this method to move one level deeper in the tree. This method is used by the message builder to specify that element being
		/// built was added, logically modifying the message structure.
		/// You must pair always call TElXMLFormatter::Push and <see cref="M:TElXMLFormatter.Pop">TElXMLFormatter::Pop</see> methods.
		///
		/// <example>
		///   Suppose you are building an element, which may be inserted into two different places (for example, <c>ds:Signature</c>, which
		///   is used to sign element and document). You still want part of the tree to be the same regardless of the actual location of
		///   the element, so you call push to move the formatter and the preformatting event is sure to occur regardless of insertion place.
		/// </example>
		/// </remarks>
		/// <param name="Element">The element the formatter is pushed for.</param>
		public override void Push(TElXMLDOMElement Element)
		{
			// The level is always increased, but the path grows only for a non-null element.
			// Popping after Push(null) therefore strips a path segment that Push never added.
			FLevel++;
			if (Element != null)
				FPath = FPath + '/' + GetElementName(Element);
		}

		/// <summary>
		/// Returns one level up in the formatter hierarchy.
		/// </summary>
		/// <remarks>
		/// Call this method to return one level up in the hierarchy. You must always pair TElXMLFormatter::Push and Pop methods. Do not call this method directly.
		/// </remarks>
		public override void Pop()
		{
			FLevel--;
			// Removes the last "/segment". For example, "/ds:Signature/ds:KeyInfo" becomes
			// "/ds:Signature", and "/ds:Signature" becomes "". A path with no slash is cleared
			// entirely.
			int L = ((FPath != null) ? FPath.Length : 0) - 1;
			while (!(L < 0 || (FPath[L] == '/')))
				L--;
			if (!(L < 0))
				FPath = SBStrUtils.__Global.StringSubstring(FPath, 0, L - (0));
			else
				FPath = "";
		}

		/// <summary>
		/// Use this event to modify enclosing elements inserted into message during signing process.
		/// </summary>
		public TSBXMLFormatElementEvent OnFormatElement
		{
			set
			{
				FOnFormatElement = value;
			}
			get
			{
				return FOnFormatElement;
			}

		}

		/// <summary>
		/// Use this event to modify text inserted into message during signing process.
		/// </summary>
		public TSBXMLFormatTextEvent OnFormatText
		{
			set
			{
				FOnFormatText = value;
			}
			get
			{
				return FOnFormatText;
			}

		}

		/// <summary>
		/// Get the current element level at which message is built during signing.
		/// </summary>
		public int Level
		{
			set
			{
				FLevel = value;
			}
			get
			{
				return FLevel;
			}

		}

		/// <summary>
		/// The path to the element being built currently. It is literally the XPath child locator,
		/// it does not include namespaces.
		/// </summary>
		public string Path
		{
			set
			{
				FPath = value;
			}
			get
			{
				return FPath;
			}

		}

	}
}
