/*
 * Holds a digest algorithm string and digest bytes, and turns them into a DOM element with two
 * children and back again. The DigestMethod child carries the algorithm in its Algorithm
 * attribute, and the DigestValue child carries the bytes as Base64 text. When FVersion is 1, both
 * children are looked up and created in the element's own namespace; for any other version they
 * belong to the XML Signature namespace. LoadFromXML clears the object first and then fills in
 * whichever children it finds, while SaveToXML always writes both children, even when they are
 * empty. A nested MetaClass singleton creates instances from a version, a name and a flag.
 */
using System;

namespace SBXMLAdES
{
	internal class TElXMLDigestAlgAndValue : TElXMLAdESElement
	{
		protected string FDigestMethod;
		protected byte[] FDigestValue;
		/// <summary>
		/// Backs the DigestValue setter: the stored array is what CloneArray returns for the
		/// argument, not the argument itself.
		/// </summary>
		protected void SetDigestValue(byte[] Value)
		{
			
			FDigestValue = SBUtils.__Global.CloneArray(Value);
		}

		public TElXMLDigestAlgAndValue(short AVersion) : this(AVersion, "DigestAlgAndValue", false)
		{
		}

		public TElXMLDigestAlgAndValue(short AVersion, string AName) : this(AVersion, AName, false)
		{
		}

		/// <summary>
		/// Both shorter constructors chain here with SupportedV141 set to false, and the
		/// one-argument form uses "DigestAlgAndValue" as the name. A new object starts with an
		/// empty method and a zero-length value, so IsEmpty reports true.
		/// </summary>
		public TElXMLDigestAlgAndValue(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
			
			FDigestMethod = SBXMLDefs.__Global.EmptyXMLString;
			FDigestValue = new byte[0];
		}

		public override void  Destroy()
		{
			
			// Releases this object's own fields before base.Destroy tears down the inherited
			// state.
			SBUtils.__Global.ReleaseArray(ref FDigestValue);
			SBUtils.__Global.ReleaseString(ref FDigestMethod);
			base.Destroy();
		}

		public override void  Assign(TElXMLAdESElement Source)
		{
			
			// The type check runs before base.Assign, so a source of the wrong type throws and
			// leaves this object untouched.
			if (!((Source is TElXMLDigestAlgAndValue)))
			{
				throw new SBXMLDefs.EElXMLAdESError(726275, "Invalid type cast");
			}
			base.Assign(Source);
			FDigestMethod = ((TElXMLDigestAlgAndValue)Source).FDigestMethod;
			// The digest bytes go through CloneArray, while the method string is taken directly
			// from the source.
			FDigestValue = SBUtils.__Global.CloneArray(((TElXMLDigestAlgAndValue)Source).FDigestValue);
		}

		public override void  Clear()
		{
			
			base.Clear();
			FDigestMethod = SBXMLDefs.__Global.EmptyXMLString;
			FDigestValue = new byte[0];
		}

		public override bool IsEmpty()
		{
			
			// Null counts the same as zero length here. The result is true only when both fields
			// are empty: with a method set and no value, it returns false.
			return ((FDigestMethod != null) ? FDigestMethod.Length : 0) == 0 && ((FDigestValue != null) ? ((byte[])FDigestValue).Length : 0) == 0;
		}

		public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
		{
			
			// Clearing comes before validation, so an element that is rejected leaves the object
			// empty rather than still holding earlier data.
			this.Clear();
			if (Element == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");
			}
			// The local name is compared without regard to case, but the namespace must match
			// exactly. For example, "digestalgandvalue" is accepted when its namespace equals
			// FNamespaceURI.
			if (!(Element is SBXMLCore.TElXMLDOMElement) || SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName) || Element.NamespaceURI != FNamespaceURI)
			{
				throw new SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");
			}
			FXMLElement = Element;
			SBXMLCore.TElXMLDOMElement DigestMethodElement = default(SBXMLCore.TElXMLDOMElement);
			if (FVersion == 1)
			{
				DigestMethodElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "DigestMethod", FNamespaceURI);
			}
			else
			{
				DigestMethodElement = SBXMLSec.__Global.FindChildElementSig(Element, "DigestMethod");
			}
			// When the child is missing, the empty string set by Clear is kept.
			if (DigestMethodElement != null)
			{
				FDigestMethod = DigestMethodElement["Algorithm"];
			}
			SBXMLCore.TElXMLDOMElement DigestValueElement = default(SBXMLCore.TElXMLDOMElement);
			if (FVersion == 1)
			{
				DigestValueElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "DigestValue", FNamespaceURI);
			}
			else
			{
				DigestValueElement = SBXMLSec.__Global.FindChildElementSig(Element, "DigestValue");
			}
			if (DigestValueElement != null)
			{
				// The child's text is decoded from Base64. When the child is absent, the
				// zero-length array from Clear remains.
				FDigestValue = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetTextFromXMLElement(DigestValueElement));
			}
		}

		public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
		{
			
			string sValue = default(string);
			if (Document == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");
			}
			// FXMLElement is repointed to the new element, replacing any element set by an earlier
			// load or save.
			SBXMLCore.TElXMLDOMElement Result = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = Result;
			SBXMLCore.TElXMLDOMElement DigestMethodElement = default(SBXMLCore.TElXMLDOMElement);
			if (FVersion == 1)
			{
				DigestMethodElement = Document.CreateElementNS(FNamespaceURI, "DigestMethod");
			}
			else
			{
				DigestMethodElement = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "DigestMethod");
			}
			// The attribute is written even when the method is empty.
			DigestMethodElement["Algorithm"] = FDigestMethod;
			if (Formatter != null)
			{
				Formatter.AppendElement(Result, DigestMethodElement);
			}
			else
			{
				Result.AppendChild(DigestMethodElement);
			}
			if (FVersion == 1)
			{
				// The same local variable is reused for the DigestValue child.
				DigestMethodElement = Document.CreateElementNS(FNamespaceURI, "DigestValue");
			}
			else
			{
				DigestMethodElement = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "DigestValue");
			}
			// A zero-length digest still produces a DigestValue child, whose text is the Base64
			// form of no bytes.
			sValue = SBXMLUtils.__Global.ConvertToBase64String(FDigestValue);
			if (Formatter != null)
			{
				// With a formatter, the text and the append are handled by AppendElementWithText.
				// Otherwise the text is added first and the child is appended afterwards.
				Formatter.AppendElementWithText(Result, DigestMethodElement, sValue, 1);
			}
			else
			{
				SBXMLUtils.__Global.AddTextToXMLElement(sValue, DigestMethodElement);
				Result.AppendChild(DigestMethodElement);
			}
			SBUtils.__Global.ReleaseString(ref sValue);
			return Result;
		}

		public string DigestMethod
		{
			set
            {
				FDigestMethod = value;
            }
            get
            {
				return FDigestMethod;
            }
        }

        public byte[] DigestValue
        {
			set
            {
				
                // Assigning to the property goes through SetDigestValue, but reading it returns
                // the stored array itself.
                SetDigestValue(value);
            }
            get
            {
				return FDigestValue;
            }
        }
                        

         public override TElXMLAdESElement.MetaClass GetMetaClass() 
         {
           return TElXMLDigestAlgAndValue.MetaClass.fInstance;
         }

         public new class MetaClass : TElXMLAdESElement.MetaClass
         {      
            public static MetaClass Instance
            {
                get { return fInstance; }
            }

            public override System.Type ActualType
            {
              get
              {
                return typeof(TElXMLDigestAlgAndValue);
              }
            }

            public new object @new(short AVersion)
            {
                return new TElXMLDigestAlgAndValue(AVersion);
            }

            public new object @new(short AVersion, string AName)
            {
                return new TElXMLDigestAlgAndValue(AVersion, AName);
            }

            public override object @new(short AVersion, string AName, bool SupportedV141) 
            {
              return new TElXMLDigestAlgAndValue(AVersion, AName, SupportedV141);
            }
            
            internal static readonly MetaClass fInstance;
            
            static MetaClass()
            {
                fInstance = new MetaClass();
            }
         }
     }

}
