/*
 * Models XAdES revocation references and validation values: CompleteRevocationRefs,
 * CertificateValues, and lists of encapsulated CRL and OCSP values. The element classes load from
 * a DOM element by checking its local name (case-insensitive) and its namespace (exact). They then
 * walk its child elements into item lists they own. SaveToXML reverses this, either through a
 * formatter or by appending children directly. The CRL and OCSP value lists also keep a parallel
 * ArrayList of parsed objects, decoded from the encapsulated bytes on first indexer access and
 * freed on Clear. Each element class has a singleton MetaClass that can create instances of it.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;

using SBUtils;
using SBStrUtils;
using SBX509;
using SBBinaryTreeUtils;
using SBCRL;
using SBX509Ext;
using SBPKCS7;
using SBRDN;
using SBASN1Tree;
using SBPublicKeyCrypto;
using SBPKCS10;
using SBHTTPClient;
using SBHTTPCommon;
using SBPublicKeyCryptoProvider;
using SBConstants;
using SBMIME;
using SBMIMEUtils;
using SBMessages;
using SBMessageFormatter;
using SBOCSPCommon;
using SBCadesCommon;
using SBRDNUtil;
using SBCertValidation;
using SBTrustedCerts;
using SBXMLCore;
using SBXMLUtils;
using SBTimestampingCommon;
using SBXMLDSig;
using SBHTTPAccess;
using SBCryptoProv;
using SBDigest;
using SBOCSPClient;
using SBXMLSec;
using SBX509Crl;
using SBCRLCommon;
using SBASN1;
using SBOID;
using SBASN1Utils;
using SBTree;
using SBLDAPClient;
using SBLDAPClientCommon;
using SBTSPClient;
using SBURI;
using SBEncoding;
using SBXMLDefs;
using SBSignedXML;

namespace SBXMLAdES
{
	/// <summary>
	/// Holds references to CRLs, OCSP responses and other revocation data in three owned lists,
	/// plus an optional Id. The lists are created in the constructor and live until Destroy.
	/// </summary>
	internal class TElXMLCompleteRevocationRefs : TElXMLAdESElement
	{
		/// <summary>
		/// Id attribute value; an empty or null value means SaveToXML writes no Id attribute.
		/// </summary>
		protected string FID;

		protected TElXMLCRLRefs FCRLRefs;
		
		protected TElXMLOCSPRefs FOCSPRefs;

		protected TElXMLAnyTypeList FOtherRefs;

		/// <summary>
		/// Default element name is "CompleteRevocationRefs", with SupportedV141 false.
		/// </summary>
		public TElXMLCompleteRevocationRefs(short AVersion) : this(AVersion, "CompleteRevocationRefs", false)
		{
		}

		public TElXMLCompleteRevocationRefs(short AVersion, string AName) : this(AVersion, AName, false)
		{
		}

		public TElXMLCompleteRevocationRefs(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
			FCRLRefs = new TElXMLCRLRefs();
			FOCSPRefs = new TElXMLOCSPRefs();
			FOtherRefs = new TElXMLAnyTypeList();

			FID = SBXMLDefs.__Global.EmptyXMLString;
		}

		/// <summary>
		/// FreeAndNil takes an Object by ref, so each field goes through a local and is cast back,
		/// which leaves the field null.
		/// </summary>
		public override void Destroy()
		{
			Object o1;

			o1 = FCRLRefs;
			SBUtils.__Global.FreeAndNil(ref o1);
			FCRLRefs = (TElXMLCRLRefs)o1;

			o1 = FOCSPRefs;
			SBUtils.__Global.FreeAndNil(ref o1);
			FOCSPRefs = (TElXMLOCSPRefs)o1;

			o1 = FOtherRefs;
			SBUtils.__Global.FreeAndNil(ref o1);
			FOtherRefs = (TElXMLAnyTypeList)o1;

			SBUtils.__Global.ReleaseString(ref FID);

			base.Destroy();
		}
		
		/// <summary>
		/// Clears the lists but keeps them allocated, so the object can be reused; LoadFromXML
		/// depends on this.
		/// </summary>
		public override void Clear()
		{
			base.Clear();

			FCRLRefs.Clear();
			FOCSPRefs.Clear();
			FOtherRefs.Clear();

			FID = SBXMLDefs.__Global.EmptyXMLString;
		}

		/// <summary>
		/// True only when there is no Id and all three lists are empty; a null Id counts as empty.
		/// </summary>
		public override Boolean IsEmpty()
		{
			return (((FID != null) ? FID.Length : 0) == 0) && (FCRLRefs.Count == 0) && (FOCSPRefs.Count == 0) && (FOtherRefs.Count == 0);
		}

		public override void LoadFromXML(TElXMLDOMElement Element)
		{
			// Clearing first keeps items from an earlier load out of the new result; items parsed
			// before a later failure stay in the lists.
			Clear();

			if (Element == null)
				throw new EElXMLAdESError(725003, "No XML element available.");

			// The local name must match FName ignoring case, while the namespace URI must match
			// exactly; either mismatch raises 725009.
			if ((!(Element is TElXMLDOMElement) || (SBStrUtils.__Global.LowerCase(((TElXMLDOMElement)Element).LocalName) != SBStrUtils.__Global.LowerCase(FName))) ||
				Element.NamespaceURI != FNamespaceURI)
				throw new EElXMLAdESError(725009, "Invalid XML element.");

			// Remembers the source element so the object refers to the DOM node it came from.
			FXMLElement = Element;

			FID = Element["Id"];

			// A missing CRLRefs container is not an error; the list simply stays empty.
			TElXMLDOMElement CRLRefs = SBXMLSec.__Global.FindChildElementXAdES(Element, "CRLRefs", FNamespaceURI);
			if (CRLRefs != null)
			{
				TElXMLDOMNode ChildNode = CRLRefs.FirstChild;
				while (ChildNode != null)
				{
					// NodeType 1 selects element nodes, so text and comments are skipped; elements
					// with other names are ignored silently.
					if (ChildNode.NodeType == 1 && SBStrUtils.__Global.LowerCase(ChildNode.LocalName) == "crlref")
					{
						TElXMLCRLRef CRLRef = new TElXMLCRLRef(FVersion);
						try
						{
							CRLRef.LoadFromXML(ChildNode as TElXMLDOMElement);
							FCRLRefs.Add(CRLRef);
						}
						catch (Exception)
						{
							// The item is not yet owned by the list when loading fails, so it is
							// freed here before the exception is rethrown.
							Object o1 = CRLRef;
							SBUtils.__Global.FreeAndNil(ref o1);
							CRLRef = (TElXMLCRLRef)o1;
							throw;
						}
					}

					ChildNode = ChildNode.NextSibling;
				}
			}

			// Same pattern as CRLRefs: missing container means no OCSP references, unknown
			// children are skipped.
			TElXMLDOMElement OCSPRefs = SBXMLSec.__Global.FindChildElementXAdES(Element, "OCSPRefs", FNamespaceURI);
			if (OCSPRefs != null)
			{
				TElXMLDOMNode ChildNode = OCSPRefs.FirstChild;
				while (ChildNode != null)
				{
					if (ChildNode.NodeType == 1 && SBStrUtils.__Global.LowerCase(ChildNode.LocalName) == "ocspref")
					{
						TElXMLOCSPRef OCSPRef = new TElXMLOCSPRef(FVersion);
						try
						{
							OCSPRef.LoadFromXML(ChildNode as TElXMLDOMElement);
							FOCSPRefs.Add(OCSPRef);
						}
						catch (Exception)
						{
							Object o1 = OCSPRef;
							SBUtils.__Global.FreeAndNil(ref o1);
							OCSPRef = (TElXMLOCSPRef)o1;
							throw;
						}
					}

					ChildNode = ChildNode.NextSibling;
				}
			}

			// OtherRef children are read through the generic TElXMLAnyType loader (see the cast
			// below), so their content is kept as arbitrary XML.
			TElXMLDOMElement OtherRefs = SBXMLSec.__Global.FindChildElementXAdES(Element, "OtherRefs", FNamespaceURI);
			if (OtherRefs != null)
			{
				TElXMLDOMNode ChildNode = OtherRefs.FirstChild;
				while (ChildNode != null)
				{
					if (ChildNode.NodeType == 1 && SBStrUtils.__Global.LowerCase(ChildNode.LocalName) == "otherref")
					{
						TElXMLOtherRef OtherRef = new TElXMLOtherRef(FVersion);
						try
						{
							((TElXMLAnyType)OtherRef).LoadFromXML(ChildNode as TElXMLDOMElement);
							FOtherRefs.Add(OtherRef);
						}
						catch (Exception)
						{
							Object o1 = OtherRef;
							SBUtils.__Global.FreeAndNil(ref o1);
							OtherRef = (TElXMLOtherRef)o1;
							throw;
						}
					}

					ChildNode = ChildNode.NextSibling;
				}
			}
		}

		/// <summary>
		/// Always creates a fresh element; containers for empty lists are not written, so an object
		/// with only an Id saves as a bare element.
		/// </summary>
		public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
		{
			if (Document == null)
				throw new EElXMLAdESError(725002, "No XML document available.");

			TElXMLDOMElement Result = Document.CreateElementNS(FNamespaceURI, FName);
			// FXMLElement now points at the newly created element, replacing any element from an
			// earlier load.
			FXMLElement = Result;

			if (((FID != null) ? FID.Length : 0) > 0)
				Result["Id"] = FID;

			TElXMLDOMElement SubElement;

			int I;

			int i;

			if (FCRLRefs.Count > 0)
			{
				SubElement = Document.CreateElementNS(FNamespaceURI, "CRLRefs");

				// With a formatter, Push(Result) and Pop bracket the item appends, and the
				// container is attached to Result only after Pop; without one, plain AppendChild
				// is used.
				if (Formatter != null)
					Formatter.Push(Result);

				i = FCRLRefs.Count - 1;
				I = 0;
				if (I <= i)
					do
					{
						if (Formatter != null)
							Formatter.AppendElement(SubElement, FCRLRefs[I], Document);
						else
						{
							TElXMLDOMElement Subelem = FCRLRefs[I].SaveToXML(Document);
							SubElement.AppendChild(Subelem);
						}
						I++;
					} while (I <= i);

				if (Formatter != null)
				{
					Formatter.Pop();
					Formatter.AppendElement(Result, SubElement);
				}
				else
					Result.AppendChild(SubElement);
			}

			if (FOCSPRefs.Count > 0)
			{
				SubElement = Document.CreateElementNS(FNamespaceURI, "OCSPRefs");

				if (Formatter != null)
					Formatter.Push(Result);

				i = FOCSPRefs.Count - 1;
				I = 0;
				if (I <= i)
					do
					{
						if (Formatter != null)
							Formatter.AppendElement(SubElement, FOCSPRefs[I], Document);
						else
						{
							TElXMLDOMElement Subelem = FOCSPRefs[I].SaveToXML(Document);
							SubElement.AppendChild(Subelem);
						}
						I++;
					} while (I <= i);

				if (Formatter != null)
				{
					Formatter.Pop();
					Formatter.AppendElement(Result, SubElement);
				}
				else
					Result.AppendChild(SubElement);
			}

			if (FOtherRefs.Count > 0)
			{
				SubElement = Document.CreateElementNS(FNamespaceURI, "OtherRefs");

				if (Formatter != null)
					Formatter.Push(Result);

				i = FOtherRefs.Count - 1;
				I = 0;
				if (I <= i)
					do
					{
						// Each item's name is forced to "OtherRef" before saving, so items added
						// under another name still serialize with the expected tag.
						FOtherRefs[I].FName = "OtherRef";

						if (Formatter != null)
							Formatter.AppendElement(SubElement, FOtherRefs[I], Document);
						else
						{
							TElXMLDOMElement Subelem = FOtherRefs[I].SaveToXML(Document);
							SubElement.AppendChild(Subelem);
						}
						I++;
					} while (I <= i);

				if (Formatter != null)
				{
					Formatter.Pop();
					Formatter.AppendElement(Result, SubElement);
				}
				else
					Result.AppendChild(SubElement);
			}

			return Result;
		}

		public string ID
		{
			get => FID;

			set => FID = value;
		}

		/// <summary>
		/// The lists are returned directly; callers add and remove items in place, and this object
		/// still frees the lists in Destroy.
		/// </summary>
		public TElXMLCRLRefs CRLRefs => FCRLRefs;

		public TElXMLOCSPRefs OCSPRefs => FOCSPRefs;

		public TElXMLAnyTypeList OtherRefs => FOtherRefs;

		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return TElXMLCompleteRevocationRefs.MetaClass.fInstance;
		}

		public class MetaClass : TElXMLAdESElement.MetaClass
		{
			internal static readonly MetaClass fInstance;

			public MetaClass() : base()
			{
			}

			public static MetaClass Instance => fInstance;

			public override Type ActualType => typeof(TElXMLCompleteRevocationRefs);

			public Object @new(short AVersion)
			{
				return new TElXMLCompleteRevocationRefs(AVersion);
			}

			public Object @new(short AVersion, string AName)
			{
				return new TElXMLCompleteRevocationRefs(AVersion, AName);
			}

			public override Object @new(short AVersion, string AName, bool SupportedV141)
			{
				return new TElXMLCompleteRevocationRefs(AVersion, AName, SupportedV141);
			}

			static MetaClass()
			{
				fInstance = new MetaClass();
			}
		}
	}

	/// <summary>
	/// Holds certificate values as encapsulated X.509 certificates and arbitrary other
	/// certificates, with an optional Id. Items sit directly under the element, with no container.
	/// </summary>
	internal class TElXMLCertificateValues : TElXMLAdESElement
	{
		protected string FID;

		protected TElXMLEncapsulatedX509Certificates FEncapsulatedX509Certificates;

		protected TElXMLAnyTypeList FOtherCertificates;

		public TElXMLCertificateValues(short AVersion) : this(AVersion, "CertificateValues", false)
		{
		}

		public TElXMLCertificateValues(short AVersion, string AName) : this(AVersion, AName, false)
		{
		}

		public TElXMLCertificateValues(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
			FEncapsulatedX509Certificates = new TElXMLEncapsulatedX509Certificates();
			// Other certificates are kept as generic XML elements.
			FOtherCertificates = new TElXMLAnyTypeList();

			FID = SBXMLDefs.__Global.EmptyXMLString;
		}

		public override void Destroy()
		{
			Object o1;

			o1 = FEncapsulatedX509Certificates;
			SBUtils.__Global.FreeAndNil(ref o1);
			FEncapsulatedX509Certificates = (TElXMLEncapsulatedX509Certificates)o1;

			o1 = FOtherCertificates;
			SBUtils.__Global.FreeAndNil(ref o1);
			FOtherCertificates = (TElXMLAnyTypeList)o1;

			SBUtils.__Global.ReleaseString(ref FID);

			base.Destroy();
		}

		public override void Clear()
		{
			base.Clear();

			FID = SBXMLDefs.__Global.EmptyXMLString;

			FEncapsulatedX509Certificates.Clear();
			FOtherCertificates.Clear();
		}

		public override Boolean IsEmpty()
		{
			// Empty only with no Id and no certificates of either kind.
			return (((FID != null) ? FID.Length : 0) == 0) && (FEncapsulatedX509Certificates.Count == 0) && (FOtherCertificates.Count == 0);
		}

		public override void LoadFromXML(TElXMLDOMElement Element)
		{
			Clear();

			if (Element == null)
				throw new EElXMLAdESError(725003, "No XML element available.");

			if ((!(Element is TElXMLDOMElement) || (SBStrUtils.__Global.LowerCase(((TElXMLDOMElement)Element).LocalName) != SBStrUtils.__Global.LowerCase(FName))) ||
				Element.NamespaceURI != FNamespaceURI)
				throw new EElXMLAdESError(725009, "Invalid XML element.");

			FXMLElement = Element;

			// Children are read directly from this element, unlike CompleteRevocationRefs, which
			// reads them from named containers.
			FID = Element["Id"];
			TElXMLDOMNode ChildNode = Element.FirstChild;
			while (ChildNode != null)
			{
				if (ChildNode.NodeType == 1)
				{
					if (SBStrUtils.__Global.LowerCase(ChildNode.LocalName) == "encapsulatedx509certificate")
					{
						// The item is created with the name "EncapsulatedX509Certificate" so that
						// its own LoadFromXML name check accepts this child.
						TElXMLEncapsulatedPKIData EncapsulatedX509Certificate =
							new TElXMLEncapsulatedPKIData(FVersion, "EncapsulatedX509Certificate");
						try
						{							
							EncapsulatedX509Certificate.LoadFromXML(ChildNode as TElXMLDOMElement);
							FEncapsulatedX509Certificates.Add(EncapsulatedX509Certificate);
						}
						catch (Exception)
						{
							Object o1 = EncapsulatedX509Certificate;
							SBUtils.__Global.FreeAndNil(ref o1);
							EncapsulatedX509Certificate = (TElXMLEncapsulatedPKIData)o1;
							throw;
						}
					}
					else
					if (SBStrUtils.__Global.LowerCase(ChildNode.LocalName) == "othercertificate")
					{
						// Created under the name "OtherCertificate" for the same name check.
						TElXMLAnyType OtherCertificate = new TElXMLAnyType(FVersion, "OtherCertificate");
						try
						{
							OtherCertificate.LoadFromXML(ChildNode as TElXMLDOMElement);
							FOtherCertificates.Add(OtherCertificate);
						}
						catch (Exception)
						{
							Object o1 = OtherCertificate;
							SBUtils.__Global.FreeAndNil(ref o1);
							OtherCertificate = (TElXMLAnyType)o1;
							throw;
						}
					}
					else
						throw new EElXMLAdESError(725009, "Invalid XML element.");
				}

				ChildNode = ChildNode.NextSibling;
			}
		}

		public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
		{
			if (Document == null)
				throw new EElXMLAdESError(725002, "No XML document available.");

			TElXMLDOMElement Result = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = Result;

			if (((FID != null) ? FID.Length : 0) > 0)
				Result["Id"] = FID;

			// Saving writes all encapsulated certificates first, then all other certificates, so
			// an interleaved order from loaded XML is not preserved.
			int i = FEncapsulatedX509Certificates.Count - 1;
			int I = 0;
			TElXMLDOMElement SubElement;
			if (I <= i)
				do
				{
					// The name is forced so items added under another name serialize as
					// EncapsulatedX509Certificate.
					FEncapsulatedX509Certificates[I].FName = "EncapsulatedX509Certificate";
					if (Formatter != null)
						Formatter.AppendElement(Result, FEncapsulatedX509Certificates[I], Document);
					else
					{
						SubElement = FEncapsulatedX509Certificates[I].SaveToXML(Document);
						Result.AppendChild(SubElement);
					}
					I++;
				} while (I <= i);

			i = FOtherCertificates.Count - 1;
			I = 0;
			if (I <= i)
				do
				{
					// Same forcing for OtherCertificate items.
					FOtherCertificates[I].FName = "OtherCertificate";
					if (Formatter != null)
						Formatter.AppendElement(Result, FOtherCertificates[I], Document);
					else
					{
						SubElement = FOtherCertificates[I].SaveToXML(Document);
						Result.AppendChild(SubElement);
					}
					I++;
				} while (I <= i);

			return Result;
		}

		public string ID
		{
			get => FID;

			set => FID = value;
		}

		public TElXMLEncapsulatedX509Certificates EncapsulatedX509Certificates => FEncapsulatedX509Certificates;

		public TElXMLAnyTypeList OtherCertificates => FOtherCertificates;

		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return TElXMLCertificateValues.MetaClass.fInstance;
		}

		public class MetaClass : TElXMLAdESElement.MetaClass
		{
			internal static readonly MetaClass fInstance;

			public MetaClass() : base()
			{
			}

			public static MetaClass Instance => fInstance;

			public override Type ActualType => typeof(TElXMLCertificateValues);

			public Object @new(short AVersion)
			{
				return new TElXMLCertificateValues(AVersion);
			}

			public Object @new(short AVersion, string AName)
			{
				return new TElXMLCertificateValues(AVersion, AName);
			}

			public override Object @new(short AVersion, string AName, bool SupportedV141)
			{
				return new TElXMLCertificateValues(AVersion, AName, SupportedV141);
			}

			static MetaClass()
			{
				fInstance = new MetaClass();
			}
		}
	}

	/// <summary>
	/// Differs from TElXMLEncapsulatedPKIData only in its default element name; loading, saving and
	/// data handling are inherited.
	/// </summary>
	internal class TElXMLEncapsulatedCRLValue : TElXMLEncapsulatedPKIData
	{
		public TElXMLEncapsulatedCRLValue(short AVersion) : this(AVersion, "EncapsulatedCRLValue", false)
		{
		}

		public TElXMLEncapsulatedCRLValue(short AVersion, string AName) : this(AVersion, AName, false)
		{
		}

		public TElXMLEncapsulatedCRLValue(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
		}

		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return TElXMLEncapsulatedCRLValue.MetaClass.fInstance;
		}

		/// <summary>
		/// Hides the base MetaClass so ActualType and the factory methods report and build this
		/// type.
		/// </summary>
		public new class MetaClass : TElXMLEncapsulatedPKIData.MetaClass
		{
			internal static readonly MetaClass fInstance;

			public MetaClass() : base()
			{
			}

			public static new MetaClass Instance => fInstance;

			public override Type ActualType => typeof(TElXMLEncapsulatedCRLValue);

			public new Object @new(short AVersion)
			{
				return new TElXMLEncapsulatedCRLValue(AVersion);
			}

			public new Object @new(short AVersion, string AName)
			{
				return new TElXMLEncapsulatedCRLValue(AVersion, AName);
			}

			public override Object @new(short AVersion, string AName, bool SupportedV141)
			{
				return new TElXMLEncapsulatedCRLValue(AVersion, AName, SupportedV141);
			}

			static MetaClass()
			{
				fInstance = new MetaClass();
			}
		}
	}

	/// <summary>
	/// Encapsulated CRL list whose indexer returns parsed CRL objects. FCRLs is a cache aligned by
	/// index with the base items; it may be shorter than Count and is padded on demand.
	/// </summary>
	internal class TElXMLCRLValues : TElXMLEncapsulatedPKIDataList
	{
		/// <summary>
		/// Parsed CRLs owned by this list; a null entry means not yet parsed.
		/// </summary>
		protected ArrayList FCRLs;

		/// <summary>
		/// Returns the cached CRL at Index, parsing the encapsulated bytes on first access; Index
		/// must be within 0..Count-1 or 724995 is raised.
		/// </summary>
		protected TElAbstractCRL GetCRL(int Index)
		{
			if (Index < 0 || Index >= Count)
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);

			// Pads the cache with nulls up to Index; for example Count 5, cache length 2, Index 3
			// adds nulls at positions 2 and 3, giving length 4.
			if (Index >= FCRLs.Count)
				while (Index >= FCRLs.Count)
					FCRLs.Add(null);

			TElAbstractCRL CRL = FCRLs[Index] as TElAbstractCRL;
			if (CRL == null)
			{
				TElXMLEncapsulatedPKIData PKIData = GetPKIData(Index);

				// Creates the default CRL object from the CRL factory and fills it from the item's
				// Data; only a successful load is stored, so later calls return the same object.
				CRL = SBCRL.__Global.CRLObjectFactory().CreateDefaultCRLObject();

				try
				{
					CRL.LoadFromBuffer(PKIData.Data);

					FCRLs[Index] = CRL;
				}
				catch (Exception)
				{
					// On a parse failure the CRL is freed and the slot stays null, so the next
					// access tries to parse again.
					Object o1 = CRL;
					SBUtils.__Global.FreeAndNil(ref o1);
					CRL = (TElAbstractCRL)o1;
					throw;
				}
			}

			return CRL;
		}

		public TElXMLCRLValues()
		{
			FCRLs = new ArrayList();
		}

		public override void Destroy()
		{
			// Clear runs first so cached CRL objects are freed before the cache list itself.
			Clear();
			Object o1 = FCRLs;
			SBUtils.__Global.FreeAndNil(ref o1);
			FCRLs = (ArrayList)o1;

			base.Destroy();
		}

		/// <summary>
		/// Serializes ACRL, wraps the bytes in a new EncapsulatedCRLValue item and returns its
		/// index from Add. The cache is not filled here; the indexer parses the bytes later.
		/// </summary>
		public Int32 AddCRL(TElAbstractCRL ACRL, short AXAdESVersion)
		{
			Byte[] Buff = null;
			try
			{

				int Size = 0;
				// The first call passes a null buffer to learn Size; the buffer is then sized, and
				// the second call writes into it.
				ACRL.SaveToBuffer(ref Buff, ref Size);

				SBUtils.__Global.SetLength(ref Buff, Size);

				ACRL.SaveToBuffer(ref Buff, ref Size);

				// Trims the buffer to the Size reported by the second call.
				SBUtils.__Global.SetLength(ref Buff, Size);

				TElXMLEncapsulatedCRLValue xmlCRL = new TElXMLEncapsulatedCRLValue(AXAdESVersion);

				xmlCRL.Data = Buff;


				// For every XAdES version other than 1, Encoding is set to 1; for version 1 the
				// item's default encoding is kept.
				if (AXAdESVersion != 1)
					xmlCRL.Encoding = Convert.ToByte(1);

				return Add(xmlCRL);

			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref Buff);
			}
		}

		public override void Clear()
		{
			base.Clear();

			// The null check lets Clear run when the cache is not allocated, for example after
			// Destroy has released it.
			if (FCRLs == null)
				return;

			int i = FCRLs.Count - 1;
			int I = 0;
			if (I <= i)
				do
				{
					// Only parsed entries hold objects; null slots are skipped.
					if (FCRLs[I] != null)
					{
						((TElAbstractCRL)(FCRLs[I])).Free();
						FCRLs[I] = null;
					}
					I++;
				} while (I <= i);

			FCRLs.Clear();
		}

		/// <summary>
		/// A read-only indexer named CRLs; each read goes through GetCRL, so it may parse and can
		/// throw on bad data.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("CRLs")]
		public TElAbstractCRL this[int Index]
		{
			get
			{
				return GetCRL(Index);
			}
		}
	}

	/// <summary>
	/// Differs from TElXMLEncapsulatedPKIData only in its default element name
	/// "EncapsulatedOCSPValue".
	/// </summary>
	internal class TElXMLEncapsulatedOCSPValue : TElXMLEncapsulatedPKIData
	{
		public TElXMLEncapsulatedOCSPValue(short AVersion) : this(AVersion, "EncapsulatedOCSPValue", false)
		{
		}

		public TElXMLEncapsulatedOCSPValue(short AVersion, string AName) : this(AVersion, AName, false)
		{
		}

		public TElXMLEncapsulatedOCSPValue(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
		}

		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return TElXMLEncapsulatedOCSPValue.MetaClass.fInstance;
		}

		public new class MetaClass : TElXMLEncapsulatedPKIData.MetaClass
		{
			internal static readonly MetaClass fInstance;

			public MetaClass() : base()
			{
			}

			public static new MetaClass Instance => fInstance;

			public override Type ActualType => typeof(TElXMLEncapsulatedOCSPValue);

			public new Object @new(short AVersion)
			{
				return new TElXMLEncapsulatedOCSPValue(AVersion);
			}

			public new Object @new(short AVersion, string AName)
			{
				return new TElXMLEncapsulatedOCSPValue(AVersion, AName);
			}

			public override Object @new(short AVersion, string AName, bool SupportedV141)
			{
				return new TElXMLEncapsulatedOCSPValue(AVersion, AName, SupportedV141);
			}

			static MetaClass()
			{
				fInstance = new MetaClass();
			}
		}
	}

	/// <summary>
	/// Encapsulated OCSP response list with a parsed-response cache aligned by index with the base
	/// items, following the same scheme as TElXMLCRLValues.
	/// </summary>
	internal class TElXMLOCSPValues : TElXMLEncapsulatedPKIDataList
	{
		protected ArrayList FOCSPResponses;

		/// <summary>
		/// Index must be within 0..Count-1 or 724995 is raised; the response is parsed on first
		/// access and cached.
		/// </summary>
		protected TElOCSPResponse GetOCSPResponse(int Index)
		{
			if (Index < 0 || Index >= Count)
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);

			if (Index >= FOCSPResponses.Count)
				while (Index >= FOCSPResponses.Count)
					FOCSPResponses.Add(null);

			TElOCSPResponse Resp = FOCSPResponses[Index] as TElOCSPResponse;
			if (Resp == null)
			{
				TElXMLEncapsulatedPKIData PKIData = GetPKIData(Index);

				Resp = new TElOCSPResponse();

				try
				{
					// A null Data is passed as length 0 instead of reading its Length.
					Resp.Load(PKIData.Data, 0, (PKIData.Data != null) ? PKIData.Data.Length : 0);

					FOCSPResponses[Index] = Resp;
				}
				catch (Exception)
				{
					// A failed parse frees the response and leaves the slot null for a later
					// retry.
					Object o1 = Resp;
					SBUtils.__Global.FreeAndNil(ref o1);
					Resp = (TElOCSPResponse)o1;
					throw;
				}
			}

			return Resp;
		}

		public TElXMLOCSPValues()
		{
			FOCSPResponses = new ArrayList();
		}

		public override void Destroy()
		{
			Clear();
			Object o1 = FOCSPResponses;
			SBUtils.__Global.FreeAndNil(ref o1);
			FOCSPResponses = (ArrayList)o1;

			base.Destroy();
		}

		/// <summary>
		/// Serializes the response in two passes like AddCRL, stores the bytes in a new
		/// EncapsulatedOCSPValue item and returns the index from Add.
		/// </summary>
		public Int32 AddOCSPResponse(TElOCSPResponse AOCSPResponse, short AXAdESVersion)
		{
			Byte[] Buff = null;
			try
			{

				int Size = 0;
				AOCSPResponse.Save(ref Buff, 0, ref Size);

				SBUtils.__Global.SetLength(ref Buff, Size);

				AOCSPResponse.Save(ref Buff, 0, ref Size);

				SBUtils.__Global.SetLength(ref Buff, Size);

				TElXMLEncapsulatedOCSPValue xmlOCSPR = new TElXMLEncapsulatedOCSPValue(AXAdESVersion);

				xmlOCSPR.Data = Buff;


				// Encoding is set to 1 except for XAdES version 1, the same rule as for CRL
				// values.
				if (AXAdESVersion != 1)
					xmlOCSPR.Encoding = Convert.ToByte(1);

				return Add(xmlOCSPR);

			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref Buff);
			}
		}

		/// <summary>
		/// Frees every cached response and empties the cache after the base items are cleared; a
		/// null cache is tolerated.
		/// </summary>
		public override void Clear()
		{
			base.Clear();

			if (FOCSPResponses == null)
				return;

			int i = FOCSPResponses.Count - 1;
			int I = 0;
			if (I <= i)
				do
				{
					if (FOCSPResponses[I] != null)
					{
						((TElOCSPResponse)(FOCSPResponses[I])).Free();
						FOCSPResponses[I] = null;
					}
					I++;
				} while (I <= i);

			FOCSPResponses.Clear();
		}

		/// <summary>
		/// A read-only indexer named OCSPResponses that returns parsed, list-owned response
		/// objects.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("OCSPResponses")]
		public TElOCSPResponse this[int Index]
		{
			get
			{
				return GetOCSPResponse(Index);
			}
		}
	}
}
