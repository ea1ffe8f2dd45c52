/*
 * Models an OCSP reference element made of an OCSPIdentifier and an optional DigestAlgAndValue. It
 * reads and writes the element as XML, and IsMatch checks whether an OCSP response's digest equals
 * the stored one. The identifier is created in the constructor and kept for the object's life, and
 * Clear only empties it. The digest part is created on first access to DigestAlgAndValue, and
 * Clear frees it again. SaveToXML writes the identifier first and the digest only when present and
 * non-empty.
 */
using System;

using SBUtils;
using SBXMLCore;
using SBXMLDefs;
using SBXMLSec;

using SBOCSPClient;

namespace SBXMLAdES
{
    /* TElXMLOCSPRef */

    #region Auxilliary declarations

    using TElXMLOCSPRefBase = TElXMLAdESElement;

    using TMetaClass = TElXMLAdESElement.MetaClass;

    #endregion

    #region TElXMLOCSPRef class implementation

    internal class TElXMLOCSPRef : TElXMLOCSPRefBase
    {
	    #region MetaClass class declaration

        public new class MetaClass : TMetaClass
        {
            internal static readonly MetaClass fInstance = new MetaClass();

            public MetaClass()
            {
            }

            public static MetaClass Instance
            {
                get { return fInstance; }
            }

            public override Type ActualType
            {
                get { return typeof(TElXMLOCSPRef); }
            }

            public Object @new(System.Int16 AVersion)
            {
                return new TElXMLOCSPRef(AVersion);
            }

            public Object @new(System.Int16 AVersion, String AName)
            {
                return new TElXMLOCSPRef(AVersion, AName);
            }

            public override Object @new(System.Int16 AVersion, String AName, Boolean SupportedV141)
            {
                return new TElXMLOCSPRef(AVersion, AName, SupportedV141);
            }
        }

	    #endregion

	    #region Fields

        protected TElXMLDigestAlgAndValue FDigestAlgAndValue;
        protected TElXMLOCSPIdentifier FOCSPIdentifier;

	    #endregion

	    #region Getters and setters

	    /// <summary>
	    /// Creates the digest part on demand with the current FVersion, so reading
	    /// DigestAlgAndValue never yields null, even from IsMatch or LoadFromXML.
	    /// </summary>
	    protected TElXMLDigestAlgAndValue GetDigestAlgAndValue()
		{
			if (FDigestAlgAndValue == null)
			{
				FDigestAlgAndValue = new TElXMLDigestAlgAndValue(FVersion);
			}

			return FDigestAlgAndValue;
		}

        #endregion

        #region Constructors and destructors

        public TElXMLOCSPRef(System.Int16 AVersion)
            : this(AVersion, "OCSPRef", false)
		{
		}

        public TElXMLOCSPRef(System.Int16 AVersion, String AName)
            : this(AVersion, AName, false)
		{
		}

        public TElXMLOCSPRef(System.Int16 AVersion, String AName, Boolean SupportedV141)
			: base(AVersion, AName, SupportedV141)
		{
            // The identifier takes the same version but its own default element name, not AName.
            FOCSPIdentifier = new TElXMLOCSPIdentifier(AVersion);
            // The digest part stays null until first requested, and IsEmpty and SaveToXML treat
            // null as empty.
            FDigestAlgAndValue = null;
		}

        public override void Destroy()
		{
			Object vTemp;

			vTemp = FDigestAlgAndValue;
			SBUtils.__Global.FreeAndNil(ref vTemp);
			FDigestAlgAndValue = (TElXMLDigestAlgAndValue)vTemp;

			vTemp = FOCSPIdentifier;
			SBUtils.__Global.FreeAndNil(ref vTemp);
			FOCSPIdentifier = (TElXMLOCSPIdentifier)vTemp;

			base.Destroy();
		}

		#endregion

		#region Methods

        public override void Clear()
		{
			Object vTemp;
			base.Clear();

			// Freeing the digest part returns it to the null state, while the identifier is kept
			// and only emptied.
			vTemp = FDigestAlgAndValue;
			SBUtils.__Global.FreeAndNil(ref vTemp);
			FDigestAlgAndValue =  (TElXMLDigestAlgAndValue)vTemp;

			FOCSPIdentifier.Clear();
		}

		public override Boolean IsEmpty()
		{
            // Empty when the identifier is empty and the digest part is either absent or empty.
            return (FOCSPIdentifier.IsEmpty() && ((FDigestAlgAndValue != null) ? FDigestAlgAndValue.IsEmpty() : true));
		}

        public override void LoadFromXML(TElXMLDOMElement Element)
		{
			TElXMLDOMElement vChildElement;
	        
			// Clearing first drops any earlier digest part, so loading an element without
			// DigestAlgAndValue leaves it null.
			Clear();

			if (Element == null)
			{
                throw new EElXMLAdESError(725003, "No XML element available.");
			}

			if (!((Element is TElXMLDOMElement) && (SBStrUtils.__Global.LowerCase(Element.LocalName) == SBStrUtils.__Global.LowerCase(FName))) ||
				(Element.NamespaceURI != FNamespaceURI))
			{
                throw new EElXMLAdESError(725009, "Invalid XML element.");
			}

			FXMLElement = Element;


			vChildElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "DigestAlgAndValue", FNamespaceURI);
			if (vChildElement != null)
			{
				// Goes through the property so that the digest part exists before it is loaded.
				DigestAlgAndValue.LoadFromXML(vChildElement);
			}

			vChildElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "OCSPIdentifier", FNamespaceURI);
			if (vChildElement != null)
			{
                OCSPIdentifier.LoadFromXML(vChildElement);
			}
		}

        public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
		{
			TElXMLDOMElement result;
			TElXMLDOMElement vChildElement;

			if (Document == null)
			{
                throw new EElXMLAdESError(725002, "No XML document available.");
			}

			result = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = result;

			if (Formatter != null)
			{
                // The identifier is always written, even when empty.
                Formatter.AppendElement(result, FOCSPIdentifier, Document);
			}
			else
			{
                vChildElement = FOCSPIdentifier.SaveToXML(Document);
				result.AppendChild(vChildElement);
			}

			// The digest part is skipped when it was never created or is empty; otherwise it
			// follows the identifier.
			if ((FDigestAlgAndValue != null) && (!FDigestAlgAndValue.IsEmpty()))
			{
				if (Formatter != null)
				{
					Formatter.AppendElement(result, FDigestAlgAndValue, Document);
				}
				else
				{
					vChildElement = FDigestAlgAndValue.SaveToXML(Document);
					result.AppendChild(vChildElement);
				}
			}

			return result;
		}

        #endregion

        #region Methods

        public Boolean IsMatch(TElOCSPResponse OCSPResponse)
        {
            Byte[] vBuf = null;
            Boolean result = false;
            if (OCSPResponse == null)
            {
                return result;
            }
            try
            {
                Int32 vBufSize = 0;
                // Same two-pass save as TElXMLOCSPRefs.AddOCSP: the first call reports the size,
                // the second fills the sized buffer, and SetLength trims it.
                OCSPResponse.Save(ref vBuf, 0, ref vBufSize);
                SBUtils.__Global.SetLength(ref vBuf, vBufSize);
                OCSPResponse.Save(ref vBuf, 0, ref vBufSize);
                SBUtils.__Global.SetLength(ref vBuf, vBufSize);
                // The response is hashed with the method decoded from the stored DigestMethod URI,
                // so a reference built with some method code is checked with that same method;
                // vBuf now holds the digest and is released in finally.
                vBuf = SBXMLSec.__Global.CalculateDigest(vBuf, SBXMLSec.__Global.URIToDigestMethod(DigestAlgAndValue.DigestMethod));
                // Any mismatch returns false; result becomes true only after the bytes compare
                // equal.
                if (!SBUtils.__Global.CompareMem(DigestAlgAndValue.DigestValue, vBuf))
                {
                    return result;
                }
                result = true;
            }
            finally
            {
                SBUtils.__Global.ReleaseArray(ref vBuf);
            }
            return result;
        }


        #endregion

        #region Properties

        public TElXMLDigestAlgAndValue DigestAlgAndValue
		{
			get { return GetDigestAlgAndValue(); }
			// Assigns the given object as the digest part; Clear and Destroy free whatever object
			// is held here.
			set { FDigestAlgAndValue = value; }
		}

        public TElXMLOCSPIdentifier OCSPIdentifier
        {
            get { return FOCSPIdentifier; }
        }

        #endregion

        #region Abstract member implementations

        /// <summary>
        /// Returns the shared singleton metaclass.
        /// </summary>
        public override TMetaClass GetMetaClass()
        {
            return TElXMLOCSPRef.MetaClass.fInstance;
        }

        #endregion
    }

	#endregion
}
