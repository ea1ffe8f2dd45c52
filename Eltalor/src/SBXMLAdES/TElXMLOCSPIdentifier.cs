/*
 * Models an OCSP identifier element holding a responder ID, a production time string and an
 * optional URI attribute, and converts it to and from XML DOM elements. The element shape depends
 * on FVersion: for versions 1 and 2, ResponderID carries text directly; for other versions it
 * wraps a ByName or ByKey child, chosen by ResponderIDType 1 or 2. LoadFromXML clears the object
 * before parsing, SaveToXML builds a new element from the fields, and both record that element in
 * FXMLElement. The nested MetaClass singleton lets generic code create instances from a version
 * and an element name.
 */
using System;

using SBUtils;
using SBStrUtils;
using SBXMLCore;
using SBXMLDefs;
using SBXMLUtils;
using SBXMLSec;

namespace SBXMLAdES
{
    /* TElXMLOCSPIdentifier */

    #region Auxilliary declarations

    using TElXMLOCSPIdentifierBase = TElXMLAdESElement;

    using TMetaClass = TElXMLAdESElement.MetaClass;

    #endregion

    #region TElXMLOCSPIdentifier class implementation

    internal class TElXMLOCSPIdentifier : TElXMLOCSPIdentifierBase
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
                get { return typeof(TElXMLOCSPIdentifier); }
            }

            public Object @new(System.Int16 AVersion)
            {
                return new TElXMLOCSPIdentifier(AVersion);
            }

            public Object @new(System.Int16 AVersion, String AName)
            {
                return new TElXMLOCSPIdentifier(AVersion, AName);
            }

            public override Object @new(System.Int16 AVersion, String AName, Boolean SupportedV141)
            {
                return new TElXMLOCSPIdentifier(AVersion, AName, SupportedV141);
            }
        }

	    #endregion

	    #region Fields

        protected String FResponderID;
        /// <summary>
        /// Kept as the XML date-time string; ProducedAtUTC converts to and from it on each access,
        /// so ProducedAt and ProducedAtUTC always agree.
        /// </summary>
        protected String FProducedAt;
        protected String FURI;
        /// <summary>
        /// 1 means ByName and 2 means ByKey for versions other than 1 and 2; SaveToXML writes
        /// ByName for any value except 2.
        /// </summary>
        protected Int16 FResponderIDType;

	    #endregion

	    #region Getters and setters

        protected DateTime GetProducedAtUTC()
        {
            return SBXMLUtils.__Global.XMLStringToDateTime(FProducedAt);
        }

        protected void SetProducedAtUTC(DateTime Value)
        {
            FProducedAt = SBXMLUtils.__Global.DateTimeToXMLString(Value);
        }

        protected void SetResponderIDType(Int16 Value)
        {
            // Versions 1 and 2 have no ByName/ByKey choice, so setting the type there throws;
            // TElXMLOCSPRefs.AddOCSP sets it only for other versions.
            if ((FVersion == 1) || (FVersion == 2))
				throw new EElXMLAdESError(726279, "Property not supported in specified XAdES version.");
            
            FResponderIDType = Value;	
        }

        #endregion

        #region Constructors and destructors

        /// <summary>
        /// Uses the element name OCSPIdentifier with SupportedV141 false.
        /// </summary>
        public TElXMLOCSPIdentifier(System.Int16 AVersion)
            : this(AVersion, "OCSPIdentifier", false)
		{
		}

        public TElXMLOCSPIdentifier(System.Int16 AVersion, String AName)
            : this(AVersion, AName, false)
		{

		}

        public TElXMLOCSPIdentifier(System.Int16 AVersion, String AName, Boolean SupportedV141)
			: base(AVersion, AName, SupportedV141)
		{
            FResponderID = SBXMLDefs.__Global.EmptyXMLString;
            FProducedAt = SBXMLDefs.__Global.EmptyXMLString;
            FURI = SBXMLDefs.__Global.EmptyXMLString;
            // Starts as type 1 (ByName), the same state that Clear restores.
            FResponderIDType = 1;
		}

        public override void Destroy()
		{
			SBUtils.__Global.ReleaseString(ref FResponderID);
			SBUtils.__Global.ReleaseString(ref FProducedAt);
			SBUtils.__Global.ReleaseString(ref FURI);

			base.Destroy();
		}

		#endregion

		#region Methods

        public override void Clear()
		{
			base.Clear();

			FResponderID = SBXMLDefs.__Global.EmptyXMLString;
			FProducedAt = SBXMLDefs.__Global.EmptyXMLString;
			FURI = SBXMLDefs.__Global.EmptyXMLString;
			FResponderIDType = 1;
		}

        public override Boolean IsEmpty(){
			Boolean result = false;
			// Only the three strings decide emptiness, and a null string counts as empty;
			// ResponderIDType is ignored.
			result = (FResponderID == null ? 0 : FResponderID.Length) == 0 && (FProducedAt == null ? 0 : FProducedAt.Length) == 0 && (FURI == null ? 0 : FURI.Length) == 0;
			return result;
		}

        public override void LoadFromXML(TElXMLDOMElement Element)
		{
			TElXMLDOMElement vChildElement;
	        
			// Clearing first means a load that throws leaves the object reset rather than holding
			// values from an earlier load.
			Clear();

			if (Element == null)
			{
                throw new EElXMLAdESError(725003, "No XML element available.");
			}

			// The local name must match FName ignoring case, while the namespace must match
			// exactly.
			if (!((Element is TElXMLDOMElement) && (SBStrUtils.__Global.LowerCase(Element.LocalName) == SBStrUtils.__Global.LowerCase(FName))) ||
				(Element.NamespaceURI != FNamespaceURI))
			{
                throw new EElXMLAdESError(725009, "Invalid XML element.");
			}

			FXMLElement = Element;

			FURI = Element["URI"];
			
			vChildElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "ResponderID", FNamespaceURI);
			if (vChildElement != null)
			{
				if ((FVersion == 1) || (FVersion == 2))
				{
					FResponderID = SBXMLUtils.__Global.GetStrictTextFromXMLElement(vChildElement);
				}
				else
				{
					TElXMLDOMElement byName;
					byName = SBXMLSec.__Global.FindChildElementXAdES(vChildElement, "ByName", FNamespaceURI);
					// Defaults to ByName before probing, so a ResponderID with neither child is
					// read as type 1.
					FResponderIDType = 1;
					if (byName != null)
					{
						FResponderID = SBXMLUtils.__Global.GetStrictTextFromXMLElement(byName);
					}
					else
					{
						TElXMLDOMElement byKey;
						byKey = SBXMLSec.__Global.FindChildElementXAdES(vChildElement, "ByKey", FNamespaceURI);
						if (byKey != null)
						{
							FResponderIDType = 2;
							FResponderID = SBXMLUtils.__Global.GetStrictTextFromXMLElement(byKey);
						}
						else
						{
							// With neither ByName nor ByKey present, the text of ResponderID
							// itself is taken through the non-strict text reader.
							FResponderID = SBXMLUtils.__Global.GetTextFromXMLElement(vChildElement);
						}
					}
				}
			}

			vChildElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "ProducedAt", FNamespaceURI);
			if (vChildElement != null)
			{
				// Surrounding whitespace is trimmed before the string is stored.
				FProducedAt = SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(vChildElement));
			}
		}

		public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
		{
			TElXMLDOMElement result;
			TElXMLDOMElement vChildElement;
			TElXMLDOMElement vInnerChildElement;
			if (Document == null)
			{
                throw new EElXMLAdESError(725002, "No XML document available.");
			}

			result = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = result;

			// The URI attribute is written only when non-empty, so loading and then saving an
			// element without it adds none.
			if ((FURI == null ? 0 : FURI.Length) > 0)
			{
				result["URI"] = FURI;
			}

			if ((FVersion == 1) || (FVersion == 2))
			{
				vChildElement = Document.CreateElementNS(FNamespaceURI, "ResponderID");
				if (Formatter != null)
				{
					Formatter.AppendElementWithText(result, vChildElement, FResponderID);
				}
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(FResponderID, vChildElement);
					result.AppendChild(vChildElement);
				}
			}
			else
			{
				vChildElement = Document.CreateElementNS(FNamespaceURI, "ResponderID");

				if (Formatter != null)
				{
					// Push and Pop bracket the building of the inner ByName/ByKey child, and
					// ResponderID is appended to result only after Pop.
					Formatter.Push(result);
				}

				if (FResponderIDType == 2)
					vInnerChildElement = Document.CreateElementNS(FNamespaceURI, "ByKey");
				else
					vInnerChildElement = Document.CreateElementNS(FNamespaceURI, "ByName");

				if (Formatter != null)
				{
					Formatter.AppendElementWithText(vChildElement, vInnerChildElement, FResponderID);
				}
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(FResponderID, vInnerChildElement);
					vChildElement.AppendChild(vInnerChildElement);
				}

				if (Formatter != null)
				{
					Formatter.Pop();
					Formatter.AppendElement(result, vChildElement);
				}
				else
				{
					result.AppendChild(vChildElement);
				}
			}

			// ProducedAt is always written, even when empty.
			vChildElement = Document.CreateElementNS(FNamespaceURI, "ProducedAt");
			if (Formatter != null)
			{
				Formatter.AppendElementWithText(result, vChildElement, FProducedAt);
			}
			else
			{
				SBXMLUtils.__Global.AddTextToXMLElement(FProducedAt, vChildElement);
				result.AppendChild(vChildElement);
			}

			return result;
		}

		#endregion

		#region Properties

		public String ResponderID
		{
			get { return FResponderID; }
			set { FResponderID = value; }
		}

		public String ProducedAt
		{
			get { return FProducedAt; }
			set { FProducedAt = value; }
		}

		public DateTime ProducedAtUTC
		{
			get { return GetProducedAtUTC(); }
            set { SetProducedAtUTC(value); }
		}

		public String URI
		{
			get { return FURI; }
			set { FURI = value; }
		}

		public Int16 ResponderIDType
		{
			get { return FResponderIDType; }
            set { SetResponderIDType(value); }
		}

		#endregion

        #region Abstract member implementations

        /// <summary>
        /// Returns the shared singleton, so every instance reports the same metaclass object.
        /// </summary>
        public override TMetaClass GetMetaClass()
        {
            return TElXMLOCSPIdentifier.MetaClass.fInstance;
        }

        #endregion
    }

	#endregion
}
