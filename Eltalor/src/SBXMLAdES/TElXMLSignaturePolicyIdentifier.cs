/*
 * Models a SignaturePolicyIdentifier element; SaveToXML writes exactly one of two children, a
 * SignaturePolicyId object or an empty SignaturePolicyImplied marker. FSignaturePolicyImplied
 * chooses between them. It defaults to true only when the version is 1, and on load it is set by
 * whether the marker is present. The SignaturePolicyId object is created on demand by its getter
 * and when the implied flag is set to false. Clear, Destroy and Assign free it.
 */
using System;
using SBUtils;
using SBXMLDefs;
using SBXMLCore;
using SBXMLUtils;
using SBXMLTransform;
using SBXMLSec;
using SBCertificateValidator;
using SBX509;
using SBSHA2;
using SBSHA;
using SBMD5;
using SBXCommon;
using SBWinCert;
using SBRDN;
using SBMerkleHashTree;
using SBRTFXMLTransform;
using SBEDDSAXMLTransform;
using SBESXML;
using SBCustomCertStorage;
using SBSHA3;
using SBCrypto;
using SBSocket;
using SBESXMLDefs;

namespace SBXMLAdES
{
	internal class TElXMLSignaturePolicyIdentifier : TElXMLAdESElement
	{
		protected TElXMLSignaturePolicyId FSignaturePolicyId;
		/// <summary>
		/// When true, SaveToXML writes only the SignaturePolicyImplied marker and ignores any
		/// SignaturePolicyId content.
		/// </summary>
		protected bool FSignaturePolicyImplied;

		protected TElXMLSignaturePolicyId GetSignaturePolicyId()
		{
			if (FSignaturePolicyId == null)
			{
				FSignaturePolicyId = new TElXMLSignaturePolicyId(FVersion);
			}
			
			return FSignaturePolicyId;
		}
		
		/// <summary>
		/// Turning the flag off makes sure a policy id object exists for SaveToXML to write;
		/// turning it on keeps any existing id.
		/// </summary>
		protected void SetSignaturePolicyImplied(bool Value)
		{
			FSignaturePolicyImplied = Value;
			if (!FSignaturePolicyImplied && FSignaturePolicyId == null)
			{
				FSignaturePolicyId = new TElXMLSignaturePolicyId(FVersion);
			}
		}

		public TElXMLSignaturePolicyIdentifier(short AVersion) : this(AVersion, "SignaturePolicyIdentifier")
		{
		}
		
		public TElXMLSignaturePolicyIdentifier(short AVersion, string AName) : this(AVersion, AName, false)
		{
		}
		
		public TElXMLSignaturePolicyIdentifier(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
			// For example, with AVersion 1 a new object starts implied and saves as a wrapper
			// holding only the SignaturePolicyImplied marker; any other version starts with the
			// flag false.
			FSignaturePolicyImplied = AVersion == 1;
		}
		
		public override void Destroy()
		{
			object Temp = FSignaturePolicyId;
			SBUtils.__Global.FreeAndNil(ref Temp);
			FSignaturePolicyId = Temp as TElXMLSignaturePolicyId;
			base.Destroy();
		}

		/// <summary>
		/// Raises error 726275 unless Source is a TElXMLSignaturePolicyIdentifier. This object's id
		/// is freed first. If the source has an id, a new one is created through the getter and
		/// filled by Assign, so the two objects never share an id instance.
		/// </summary>
		public override void Assign(TElXMLAdESElement Source)
		{
			if (!((Source) is TElXMLSignaturePolicyIdentifier)) throw new EElXMLAdESError(726275, "Invalid type cast");
			
			base.Assign(Source);
			
			FSignaturePolicyImplied = (Source as TElXMLSignaturePolicyIdentifier).FSignaturePolicyImplied;
			object Temp = FSignaturePolicyId;
			SBUtils.__Global.FreeAndNil(ref Temp);
			FSignaturePolicyId = Temp as TElXMLSignaturePolicyId;
			if ((Source as TElXMLSignaturePolicyIdentifier).FSignaturePolicyId != null)
			{
				SignaturePolicyId.Assign((Source as TElXMLSignaturePolicyIdentifier).FSignaturePolicyId);
			}
		}
		
		public override void Clear()
		{
			base.Clear();
			
			object Temp = FSignaturePolicyId;
			SBUtils.__Global.FreeAndNil(ref Temp);
			FSignaturePolicyId = Temp as TElXMLSignaturePolicyId;
			// Restores the same version-based default as the constructor.
			FSignaturePolicyImplied = FVersion == 1;
		}
		
		public override bool IsEmpty()
		{
			// Empty only when the flag is false and the id is absent or empty; an implied policy
			// always counts as content.
			return (FSignaturePolicyId == null ? true : FSignaturePolicyId.IsEmpty()) && !FSignaturePolicyImplied;
		}
		
		/// <summary>
		/// After Clear, the implied flag is set only by whether a SignaturePolicyImplied child
		/// exists, which overrides the version default. For example, a version 1 element that
		/// carries only a SignaturePolicyId loads with the flag false.
		/// </summary>
		public override void LoadFromXML(TElXMLDOMElement Element)
		{
			TElXMLDOMElement TempElement = default(TElXMLDOMElement);
			
			Clear();
			
			if (Element == null) throw new EElXMLAdESError(725003, "No XML element available.");
			if ((!((Element) is TElXMLDOMElement) || SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName)) || !String.Equals(Element.NamespaceURI, FNamespaceURI)) throw new EElXMLAdESError(725009, "Invalid XML element.");
			
			FXMLElement = Element;
			TempElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "SignaturePolicyId", FNamespaceURI);
			if (TempElement != null)
			{
				// The getter creates the id object before the child is loaded into it.
				SignaturePolicyId.LoadFromXML(TempElement);
			}
			TempElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "SignaturePolicyImplied", FNamespaceURI);
			FSignaturePolicyImplied = TempElement != null;
		}
		
		public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
		{
			TElXMLDOMElement result = default(TElXMLDOMElement);
			if (Document == null) throw new EElXMLAdESError(725002, "No XML document available.");
			
			result = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = result;
			
			// When the flag is false, the getter is used, so an id object with no content is
			// created and written if none was set.
			if (!FSignaturePolicyImplied)
			{
				if (Formatter != null)
				{
					Formatter.AppendElement(result, SignaturePolicyId, Document);
				}
				else
				{
					result.AppendChild(SignaturePolicyId.SaveToXML(Document));
				}
			}
			else
			{
				TElXMLDOMElement Element = Document.CreateElementNS(FNamespaceURI, "SignaturePolicyImplied");
				if (Formatter != null)
				{
					Formatter.AppendElement(result, Element);
				}
				else
				{
					result.AppendChild(Element);
				}
			}
			
			return result;
		}

		public TElXMLSignaturePolicyId SignaturePolicyId
		{
			get
			{
				return GetSignaturePolicyId();
			}
			
			set
			{
				FSignaturePolicyId = value;
			}
		}

		public bool SignaturePolicyImplied
		{
			get
			{
				return FSignaturePolicyImplied;
			}
			
			set
			{
				SetSignaturePolicyImplied(value);
			}
		}

		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return MetaClass.Instance;
		}
		
		public class MetaClass : TElXMLAdESElement.MetaClass
		{
			static internal readonly MetaClass fInstance = new MetaClass();

			public MetaClass() : base()
			{
			}
			
			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}
			
			public override Type ActualType
			{
				get
				{
					return typeof(TElXMLSignaturePolicyIdentifier);
				}
			}
			
			public object @new(short AVersion)
			{
				return new TElXMLSignaturePolicyIdentifier(AVersion);
			}
			
			public object @new(short AVersion, string AName)
			{
				return new TElXMLSignaturePolicyIdentifier(AVersion, AName);
			}
			
			public override object @new(short AVersion, string AName, bool SupportedV141)
			{
				return new TElXMLSignaturePolicyIdentifier(AVersion, AName, SupportedV141);
			}
		}
	}
}
