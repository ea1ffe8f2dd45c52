/*
 * Models the XAdES certificate-identifier elements that tie a signature to the certificates that
 * made it, and matches them against X.509 certificates. TElXMLCertID holds a digest plus an issuer
 * name and serial number, and TElXMLCertIDV2 holds a digest plus an opaque IssuerSerialV2 byte
 * blob. Each loads from and saves to an XML element by name and namespace. TElXMLCertIDList and
 * TElXMLCertIDListV2 own their items, free them on Delete, Clear and Destroy, and find a
 * certificate by calling each item's IsMatch in order. Only TElXMLCertIDListV2 is itself an XML
 * element; it reads and writes its items as "Cert" children.
 */
using System;

using SBUtils;
using SBXMLCore; using SBXMLDSig; using SBXMLEnc; using SBWSDL; using SBXMLDefs; using SBUDDI; using SBXMLAdES; using SBUPSP; using SBSAML; using SBSAML11; using SBXMLSec;

namespace SBXMLAdES
{
	/// <summary>
	/// One certificate reference: a CertDigest child and an IssuerSerial child. When FVersion is
	/// not 1, it can also carry an optional URI attribute.
	/// </summary>
	internal class TElXMLCertID : TElXMLAdESElement
	{
		
		/// <summary>
		/// Digest algorithm URI and digest value of the certificate. It is created in the
		/// constructor and reused across Clear and LoadFromXML.
		/// </summary>
		protected TElXMLDigestAlgAndValue FCertDigest;
		
		/// <summary>
		/// Issuer distinguished name and serial number of the certificate. It is created with this
		/// element's namespace, so it saves in the same namespace.
		/// </summary>
		protected SBXMLSec.TElXMLIssuerSerial FIssuerSerial;
		
		/// <summary>
		/// Value of the optional URI attribute. An empty value means the attribute is not written.
		/// </summary>
		protected string FURI;
		
		/// <summary>
		/// Rejects any assignment when FVersion is 1, so the URI attribute can only be set on other
		/// versions.
		/// </summary>
		protected void SetURI(string Value)
		{
			if (FVersion == 1)
			{
				throw new SBXMLDefs.EElXMLAdESError(726278, "Property not supported in specified XAdES version.");
			}
			FURI = Value;
		}
		public TElXMLCertID(short AVersion) : this(AVersion, "Cert", false)
		{
		}
		
		public TElXMLCertID(short AVersion, string AName) : this(AVersion, AName, false)
		{
		}
		
		/// <summary>
		/// The other constructors pass the default name "Cert" and false here. The children are
		/// built once and live until Destroy.
		/// </summary>
		public TElXMLCertID(short AVersion, string AName, bool SupportedV141) : 
				base(AVersion, AName, SupportedV141)
		{
			FCertDigest = new TElXMLDigestAlgAndValue(AVersion, "CertDigest");
			FIssuerSerial = new SBXMLSec.TElXMLIssuerSerial("IssuerSerial", FNamespaceURI, "");
			FURI = SBXMLDefs.__Global.EmptyXMLString;
		}
		
		/// <summary>
		/// Frees both child objects and releases the URI before the base teardown. The element must
		/// not be used after this call.
		/// </summary>
		public override void Destroy()
		{
			object obj = FIssuerSerial;
			SBUtils.__Global.FreeAndNil(ref obj);
			FIssuerSerial = (SBXMLSec.TElXMLIssuerSerial)(obj);
			obj = FCertDigest;
			SBUtils.__Global.FreeAndNil(ref obj);
			FCertDigest = (TElXMLDigestAlgAndValue)(obj);
			SBUtils.__Global.ReleaseString(ref FURI);
			base.Destroy();
		}
		
		/// <summary>
		/// Resets the children's contents rather than replacing them, so references taken from
		/// CertDigest or IssuerSerial stay valid.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			FCertDigest.Clear();
			FIssuerSerial.Clear();
			FURI = SBXMLDefs.__Global.EmptyXMLString;
		}

		/// <summary>
		/// Only the digest and the issuer/serial decide emptiness. An element holding nothing but a
		/// URI still counts as empty.
		/// </summary>
		public override bool IsEmpty()
		{
			return FCertDigest.IsEmpty() && FIssuerSerial.IsEmpty();
		}

		/// <summary>
		/// Clear runs first, so an element that fails the checks below is left empty rather than
		/// holding old data.
		/// </summary>
		public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
		{
			Clear();
			if (Element == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");
			}
			// The local name is compared case-insensitively against FName, while the namespace
			// must match exactly.
			if ((!((object)Element is SBXMLCore.TElXMLDOMElement) || SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName)) || Element.NamespaceURI != FNamespaceURI)
			{
				throw new SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");
			}
			FXMLElement = Element;
			// When FVersion is 1, any URI attribute in the input is ignored and the stored URI
			// stays empty.
			if (FVersion == 1)
			{
				FURI = "";
			}
			else
			{
				FURI = Element["URI"];
			}
			// A missing CertDigest or IssuerSerial child is not an error; that part simply stays
			// in its cleared state.
			SBXMLCore.TElXMLDOMElement child = SBXMLSec.__Global.FindChildElementXAdES(Element, "CertDigest", FNamespaceURI);
			if (child != null)
			{
				FCertDigest.LoadFromXML(child);
			}
			child = SBXMLSec.__Global.FindChildElementXAdES(Element, "IssuerSerial", FNamespaceURI);
			if (child != null)
			{
				FIssuerSerial.LoadFromXML(child);
			}
		}

		/// <summary>
		/// Creates a new element each call and records it as FXMLElement. The existing content is
		/// then written into it.
		/// </summary>
		public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
		{
			if (Document == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");
			}
			SBXMLCore.TElXMLDOMElement element = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = element;
			// The URI attribute is written only when FVersion is not 1 and the URI is non-empty; a
			// null URI counts as empty.
			bool hasURI;
			if (FVersion != 1)
			{
				string uri = FURI;
				int uriLength;
				if (uri != null)
				{
					uriLength = uri.Length;
				}
				else
				{
					uriLength = 0;
				}
				hasURI = uriLength > 0;
			}
			else
			{
				hasURI = false;
			}
			if (hasURI)
			{
				element["URI"] = FURI;
			}
			// Both children are always appended, CertDigest first and IssuerSerial second, even
			// when they are empty. A given Formatter takes over the appending.
			if (Formatter != null)
			{
				Formatter.AppendElement(element, FCertDigest, Document);
				Formatter.AppendElement(element, FIssuerSerial, Document);
			}
			else
			{
				element.AppendChild(FCertDigest.SaveToXML(Document));
				element.AppendChild(FIssuerSerial.SaveToXML(Document));
			}
			return element;
		}
		
		public bool IsMatch(SBX509.TElX509Certificate Cert)
		{
			return IsMatch(Cert, false);
		}
		
		/// <summary>
		/// A certificate matches when three checks pass in order: the stored digest equals the
		/// certificate's digest under the stored algorithm, the issuer names agree, and the serials
		/// agree. A null certificate or any failed check gives false.
		/// </summary>
		public bool IsMatch(SBX509.TElX509Certificate Cert, bool LiberalMode)
		{
			bool result = false;
			if (Cert == null)
			{
				return result;
			}
			byte[] digest;
			// The SHA-1 and MD5 URIs are matched by exact string and use the certificate's
			// ready-made hashes. Each computed digest array is released on both the mismatch and
			// the match path.
			if (CertDigest.DigestMethod == "http://www.w3.org/2000/09/xmldsig#sha1")
			{
				digest = SBUtils.__Global.DigestToBinary160(Cert.GetHashSHA1());
				if (!SBUtils.__Global.CompareMem(CertDigest.DigestValue, digest))
				{
					SBUtils.__Global.ReleaseArray(ref digest);
					return result;
				}
				SBUtils.__Global.ReleaseArray(ref digest);
			}
			else if (CertDigest.DigestMethod == "http://www.w3.org/2001/04/xmldsig-more#md5")
			{
				digest = SBUtils.__Global.DigestToBinary128(Cert.GetHashMD5());
				if (!SBUtils.__Global.CompareMem(CertDigest.DigestValue, digest))
				{
					SBUtils.__Global.ReleaseArray(ref digest);
					return result;
				}
				SBUtils.__Global.ReleaseArray(ref digest);
			}
			else
			{
				// Any other algorithm URI is mapped to a hash algorithm and run over the
				// certificate's encoded bytes. An exception from this path is passed to
				// DefaultExceptionHandler, which decides between rethrowing and returning false.
				try
				{
					SBHashFunction.TElHashFunction hashFunction = new SBHashFunction.TElHashFunction(SBXMLSec.__Global.DigestMethodToHashAlgorithm(SBXMLSec.__Global.URIToDigestMethod(CertDigest.DigestMethod)), (SBCryptoProv.TElCustomCryptoProvider)null);
					try
					{
						hashFunction.Update(Cert.CertificateBinary, 0, Cert.CertificateSize);
						digest = hashFunction.Finish();
						if (!SBUtils.__Global.CompareMem(CertDigest.DigestValue, digest))
						{
							SBUtils.__Global.ReleaseArray(ref digest);
							return result;
						}
						SBUtils.__Global.ReleaseArray(ref digest);
					}
					finally
					{
						object obj = hashFunction;
						SBUtils.__Global.FreeAndNil(ref obj);
						hashFunction = (SBHashFunction.TElHashFunction)(obj);
					}
				}
				catch (System.Exception ex)
				{
					if (SBUtils.__Global.DefaultExceptionHandler(ex))
					{
						throw;
					}
					else
					{
						return result;
					}
				}
			}
			// The issuer names are compared with the non-strict RDN comparison. If they differ,
			// the result stays false.
			if (SBRDN.__Global.NonstrictCompareRDNAsStrings(IssuerSerial.IssuerRDN, Cert.IssuerRDN))
			{
				byte[] serial = IssuerSerial.SerialNumber;
				int serialLength;
				if (serial != null)
				{
					serialLength = serial.Length;
				}
				else
				{
					serialLength = 0;
				}
				// In liberal mode, an empty stored serial is accepted without comparing serials.
				// For example, a reference with a matching digest and issuer but no serial number
				// matches when LiberalMode is true, and otherwise goes on to the serial
				// comparison.
				if (serialLength == 0 && LiberalMode)
				{
					result = true;
				}
				else 
				{
                    byte[] certSerial;
                    byte[] idSerial;
					// Both serials go through ToCryptoBinary before CompareContent, so the
					// comparison sees the certificate's serial and the stored one in the same
					// form.
					certSerial = SBXMLSec.__Global.ToCryptoBinary(Cert.SerialNumber);
					idSerial = SBXMLSec.__Global.ToCryptoBinary(IssuerSerial.SerialNumber);
					if (SBUtils.__Global.CompareContent(certSerial, idSerial))
					{
						result = true;
					}
					SBUtils.__Global.ReleaseArray(ref certSerial);
					SBUtils.__Global.ReleaseArray(ref idSerial);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Returns the live child object, so edits to it change what SaveToXML writes and what
		/// IsMatch compares.
		/// </summary>
		public TElXMLDigestAlgAndValue CertDigest
		{
			get
			{
				return FCertDigest;
			}
		}

		public SBXMLSec.TElXMLIssuerSerial IssuerSerial
		{
			get
			{
				return FIssuerSerial;
			}
		}

		/// <summary>
		/// The setter goes through SetURI and throws when FVersion is 1.
		/// </summary>
		public string URI
		{
			get
			{
				return FURI;
			}
			set
			{
				SetURI(value);
			}
		}
		

		/// <summary>
		/// Returns the shared MetaClass instance, which lets callers create this element type
		/// through the base-class factory.
		/// </summary>
		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return TElXMLCertID.MetaClass.fInstance;
		}
		
		public class MetaClass : TElXMLAdESElement.MetaClass
		{
			
			internal static readonly TElXMLCertID.MetaClass fInstance;
			public MetaClass() : 
                base()
			{
			}
			
			public static TElXMLCertID.MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}
			
			public override System.Type ActualType
			{
				get
				{
					return typeof(TElXMLCertID);
				}
			}
			static MetaClass()
			{
				fInstance = new TElXMLCertID.MetaClass();
			}
			
			public object @new(short AVersion)
			{
				return new TElXMLCertID(AVersion);
			}
			
			public object @new(short AVersion, string AName)
			{
				return new TElXMLCertID(AVersion, AName);
			}
			
			public override object @new(short AVersion, string AName, bool SupportedV141)
			{
				return new TElXMLCertID(AVersion, AName, SupportedV141);
			}
		}
	}

	/// <summary>
	/// Plain container of TElXMLCertID items. It is not an XML element itself, and it frees every
	/// item it holds.
	/// </summary>
	internal class TElXMLCertIDList : SBUtils.TSBDisposableBase
	{
		
		/// <summary>
		/// Owns its items: Delete, Clear and Destroy free them, so an item must not be freed
		/// elsewhere while it is in the list.
		/// </summary>
		protected System.Collections.ArrayList FCertIDs;
		
		/// <summary>
		/// Linear scan that returns the index of the first item whose IsMatch accepts the
		/// certificate. A null certificate or an empty list gives -1. The bound is raised by one to
		/// serve as an exclusive end: with Count 3, last becomes 2 and then 3, so i visits 0, 1 and
		/// 2.
		/// </summary>
		protected int HasCertificate(SBX509.TElX509Certificate ACertificate, bool LiberalMode)
		{
			int index = -1;
			if (ACertificate == null)
			{
				return index;
			}
			int last = FCertIDs.Count - 1;
			int i = 0;
			if (i <= last)
			{
				last++;
				do
				{
					if ((FCertIDs[i] as TElXMLCertID).IsMatch(ACertificate, LiberalMode))
					{
						index = i;
						return index;
					}
					i++;
				} while (i != last);
			}
			return index;
		}
		
		public int HasCertificate(SBX509.TElX509Certificate ACertificate)
		{
			return HasCertificate(ACertificate, false);
		}
		
		protected int GetCount()
		{
			return FCertIDs.Count;
		}
		
		/// <summary>
		/// Valid indexes run from 0 to Count - 1; any other index throws an EElXMLAdESError
		/// carrying the index.
		/// </summary>
		protected TElXMLCertID GetCertID(int Index)
		{
			TElXMLCertID certID;
			if (Index >= 0 && Index < Count)
			{
				certID = (FCertIDs[Index] as TElXMLCertID);
			}
			else
			{
				throw new SBXMLDefs.EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
			return certID;
		}
		
		public TElXMLCertIDList() : 
                base()
		{
			FCertIDs = new System.Collections.ArrayList();
		}
		
		/// <summary>
		/// Clear runs first so every item is freed before the list object itself is released.
		/// </summary>
		public override void Destroy()
		{
			Clear();
			object obj = FCertIDs;
			SBUtils.__Global.FreeAndNil(ref obj);
			FCertIDs = (System.Collections.ArrayList)(obj);
			base.Destroy();
		}
		
		/// <summary>
		/// Builds a reference that always uses SHA-1, with the serial's HexSerialNumber flag
		/// cleared. It returns the new position in the list, or -1 for a null certificate.
		/// </summary>
		public int AddCertificate(SBX509.TElX509Certificate ACertificate, short AXAdESVersion)
		{
			if (ACertificate == null)
			{
				return -1;
			}
			TElXMLCertID certID = new TElXMLCertID(AXAdESVersion);
			certID.CertDigest.DigestMethod = "http://www.w3.org/2000/09/xmldsig#sha1";
			certID.CertDigest.DigestValue = SBUtils.__Global.DigestToBinary160(ACertificate.GetHashSHA1());

			// The serial number and issuer name are taken from the certificate, so IsMatch later
			// agrees with the same certificate.
			certID.IssuerSerial.SerialNumber = ACertificate.SerialNumber;
			certID.IssuerSerial.HexSerialNumber = false;
			certID.IssuerSerial.IssuerRDN.Assign(ACertificate.IssuerRDN);
			return FCertIDs.Add(certID);
		}
		
		public int AddCertificate(SBX509.TElX509Certificate ACertificate, short DigestMethod, short AXAdESVersion)
		{
			return AddCertificate(ACertificate, DigestMethod, false, AXAdESVersion);
		}
		
		/// <summary>
		/// The short DigestMethod value selects the algorithm: 1 uses the certificate's SHA-1 hash,
		/// 0 its MD5 hash, and any other value hashes the encoded certificate bytes with the mapped
		/// algorithm. If any step throws, the new item is freed and the exception rethrown, so the
		/// list is unchanged.
		/// </summary>
		public int AddCertificate(SBX509.TElX509Certificate ACertificate, short DigestMethod, bool HexSerialNumber, short AXAdESVersion)
		{
			if (ACertificate == null)
			{
				return -1;
			}
			TElXMLCertID certID = new TElXMLCertID(AXAdESVersion);
			try
			{	
				// The algorithm URI is stored first, so it always describes the digest value
				// computed below.
				certID.CertDigest.DigestMethod = SBXMLSec.__Global.DigestMethodToURI(DigestMethod);
				if (DigestMethod == 1)
				{
					certID.CertDigest.DigestValue = SBUtils.__Global.DigestToBinary160(ACertificate.GetHashSHA1());
				}
				else if (DigestMethod == 0)
				{
					certID.CertDigest.DigestValue = SBUtils.__Global.DigestToBinary128(ACertificate.GetHashMD5());
				}
				else
				{
					SBHashFunction.TElHashFunction hashFunction = new SBHashFunction.TElHashFunction(SBXMLSec.__Global.DigestMethodToHashAlgorithm(DigestMethod), (SBCryptoProv.TElCustomCryptoProvider)null);
					try
					{
						hashFunction.Update(ACertificate.CertificateBinary, 0, ACertificate.CertificateSize);
						certID.CertDigest.DigestValue = hashFunction.Finish();
					}
					finally
					{
						object obj = hashFunction;
						SBUtils.__Global.FreeAndNil(ref obj);
						hashFunction = (SBHashFunction.TElHashFunction)(obj);
					}
				}

				certID.IssuerSerial.SerialNumber = ACertificate.SerialNumber;
				certID.IssuerSerial.HexSerialNumber = HexSerialNumber;
				certID.IssuerSerial.IssuerRDN.Assign(ACertificate.IssuerRDN);
			}
			catch (System.Exception)
			{
                object obj = certID;
				SBUtils.__Global.FreeAndNil(ref obj);
				certID = (TElXMLCertID)(obj);
				throw;
			}
			return FCertIDs.Add(certID);
		}
		
		/// <summary>
		/// Takes ownership of a non-null item and returns its index. A null item is not stored, and
		/// -1 is returned.
		/// </summary>
		public int Add(TElXMLCertID ACertID)
		{
			int index;
			if (ACertID != null)
			{
				index = FCertIDs.Add(ACertID);
			}
			else
			{
				index = -1;
			}
			return index;
		}
		
		/// <summary>
		/// Takes ownership of the item. Index follows ArrayList.Insert, so any value from 0 to
		/// Count is accepted.
		/// </summary>
		public void Insert(int Index, TElXMLCertID ACertID)
		{
			FCertIDs.Insert(Index, ACertID);
		}
		
		/// <summary>
		/// Frees the item before removing its slot, so the caller must not keep using that item.
		/// </summary>
		public void Delete(int Index)
		{
			if (Index >= 0 && Index < Count)
			{
				(FCertIDs[Index] as TElXMLCertID).Free();
				FCertIDs.RemoveAt(Index);
			}
			else
			{
				throw new SBXMLDefs.EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
		}
		
		/// <summary>
		/// Frees every item and nulls its slot before emptying the list, so no slot is left
		/// pointing at a freed object.
		/// </summary>
		public void Clear()
		{
			int last = FCertIDs.Count - 1;
			int i = 0;
			if (i <= last)
			{
				last++;
				do
				{
					(FCertIDs[i] as TElXMLCertID).Free();
					FCertIDs[i] = null;
					i++;
				} while (i != last);
			}
			FCertIDs.Clear();
		}
		
		public int Count
		{
			get
			{
				return GetCount();
			}
		}

        /// <summary>
        /// The IndexerName attribute gives the indexer the name CertIDs for .NET languages that
        /// address indexers by name.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("CertIDs")]
		public TElXMLCertID this[int Index]
		{
			get
			{
				return GetCertID(Index);
			}
		}
	}

	/// <summary>
	/// Certificate reference holding a CertDigest and an IssuerSerialV2 value, the latter kept as
	/// raw bytes and written as base64. Unlike TElXMLCertID, its URI is accepted for every version.
	/// </summary>
	internal class TElXMLCertIDV2 : TElXMLAdESElement
	{
		
		protected TElXMLDigestAlgAndValue FCertDigest;
		
		/// <summary>
		/// Raw bytes of the IssuerSerialV2 child. It starts empty, and an empty value means the
		/// child is not written.
		/// </summary>
		protected byte[] FIssuerSerialV2;
		
		protected string FURI;
		
		public TElXMLCertIDV2(short AVersion) : this(AVersion, "Cert", false)
		{
		}
		
		public TElXMLCertIDV2(short AVersion, string AName) : this(AVersion, AName, false)
		{
		}
		
		public TElXMLCertIDV2(short AVersion, string AName, bool SupportedV141) : 
				base(AVersion, AName, SupportedV141)
		{
			FCertDigest = new TElXMLDigestAlgAndValue(AVersion, "CertDigest");
			SBUtils.__Global.SetLength(ref FIssuerSerialV2, 0);
			FURI = SBXMLDefs.__Global.EmptyXMLString;
		}
		
		public override void Destroy()
		{
			SBUtils.__Global.ReleaseArray(ref FIssuerSerialV2);
			object obj = FCertDigest;
			SBUtils.__Global.FreeAndNil(ref obj);
			FCertDigest = (TElXMLDigestAlgAndValue)(obj);
			SBUtils.__Global.ReleaseString(ref FURI);
			base.Destroy();
		}
		
		public override void Clear()
		{
			base.Clear();
			FCertDigest.Clear();
			SBUtils.__Global.SetLength(ref FIssuerSerialV2, 0);
			FURI = SBXMLDefs.__Global.EmptyXMLString;
		}
		
		/// <summary>
		/// The element is empty only when the digest is empty and the serial blob has length 0; a
		/// null blob counts as length 0.
		/// </summary>
		public override bool IsEmpty()
		{
			bool result;
			if (FCertDigest.IsEmpty())
			{
				byte[] serial = FIssuerSerialV2;
				int serialLength;
				if (serial != null)
				{
					serialLength = serial.Length;
				}
				else
				{
					serialLength = 0;
				}
				result = serialLength == 0;
			}
			else
			{
				result = false;
			}
			return result;
		}
		
		/// <summary>
		/// Shares the name, namespace and clear-first checks of TElXMLCertID.LoadFromXML. The
		/// difference is that the URI attribute is read whatever FVersion is.
		/// </summary>
		public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
		{
			Clear();
			if (Element == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");
			}
			if ((!((object)Element is SBXMLCore.TElXMLDOMElement) || SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName)) || Element.NamespaceURI != FNamespaceURI)
			{
				throw new SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");
			}
			FXMLElement = Element;
			FURI = Element["URI"];
			SBXMLCore.TElXMLDOMElement child = SBXMLSec.__Global.FindChildElementXAdES(Element, "CertDigest", FNamespaceURI);
			if (child != null)
			{
				FCertDigest.LoadFromXML(child);
			}
			// The IssuerSerialV2 text is base64-decoded into FIssuerSerialV2 and the bytes are not
			// parsed any further.
			child = SBXMLSec.__Global.FindChildElementXAdES(Element, "IssuerSerialV2", FNamespaceURI);
			if (child != null)
			{
				FIssuerSerialV2 = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement(child));
			}
		}
		
		/// <summary>
		/// CertDigest is always written. The URI attribute and the IssuerSerialV2 child are written
		/// only when non-empty, so an empty blob leaves no IssuerSerialV2 element.
		/// </summary>
		public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
		{
			if (Document == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");
			}
			SBXMLCore.TElXMLDOMElement element = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = element;
			string uri = FURI;
			int uriLength;
			if (uri != null)
			{
				uriLength = uri.Length;
			}
			else
			{
				uriLength = 0;
			}
			if (uriLength > 0)
			{
				element["URI"] = FURI;
			}
			if (Formatter != null)
			{
				Formatter.AppendElement(element, FCertDigest, Document);
			}
			else
			{
				element.AppendChild(FCertDigest.SaveToXML(Document));
			}
			byte[] serial = FIssuerSerialV2;
			int serialLength;
			if (serial != null)
			{
				serialLength = serial.Length;
			}
			else
			{
				serialLength = 0;
			}
			if (serialLength > 0)
			{
				// The child is created in this element's namespace and filled with the base64 form
				// of the stored bytes, either through the Formatter or directly.
				SBXMLCore.TElXMLDOMElement serialElement = Document.CreateElementNS(FNamespaceURI, "IssuerSerialV2");
				string text = SBXMLUtils.__Global.ConvertToBase64String(FIssuerSerialV2);
				if (Formatter != null)
				{
					Formatter.AppendElementWithText(element, serialElement, text, 1);
				}
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(text, serialElement);
					element.AppendChild(serialElement);
				}
			}
			return element;
		}
		
		/// <summary>
		/// Uses the same three digest branches as TElXMLCertID.IsMatch, but only the digest decides
		/// the result; the IssuerSerialV2 bytes take no part in it.
		/// </summary>
		public bool IsMatch(SBX509.TElX509Certificate Cert)
		{
			bool result = false;
			if (Cert == null)
			{
				return result;
			}
			byte[] digest;
			if (CertDigest.DigestMethod == "http://www.w3.org/2000/09/xmldsig#sha1")
			{
				digest = SBUtils.__Global.DigestToBinary160(Cert.GetHashSHA1());
				if (!SBUtils.__Global.CompareMem(CertDigest.DigestValue, digest))
				{
					SBUtils.__Global.ReleaseArray(ref digest);
					return result;
				}
				SBUtils.__Global.ReleaseArray(ref digest);
			}
			else if (CertDigest.DigestMethod == "http://www.w3.org/2001/04/xmldsig-more#md5")
			{
				digest = SBUtils.__Global.DigestToBinary128(Cert.GetHashMD5());
				if (!SBUtils.__Global.CompareMem(CertDigest.DigestValue, digest))
				{
					SBUtils.__Global.ReleaseArray(ref digest);
					return result;
				}
				SBUtils.__Global.ReleaseArray(ref digest);
			}
			else
			{
				try
				{
					SBHashFunction.TElHashFunction hashFunction = new SBHashFunction.TElHashFunction(SBXMLSec.__Global.DigestMethodToHashAlgorithm(SBXMLSec.__Global.URIToDigestMethod(CertDigest.DigestMethod)), (SBCryptoProv.TElCustomCryptoProvider)null);
					try
					{
						hashFunction.Update(Cert.CertificateBinary, 0, Cert.CertificateSize);
						digest = hashFunction.Finish();
						if (!SBUtils.__Global.CompareMem(CertDigest.DigestValue, digest))
						{
							SBUtils.__Global.ReleaseArray(ref digest);
							return result;
						}
						SBUtils.__Global.ReleaseArray(ref digest);
					}
					finally
					{
						object obj = hashFunction;
						SBUtils.__Global.FreeAndNil(ref obj);
						hashFunction = (SBHashFunction.TElHashFunction)(obj);
					}
				}
				catch (System.Exception ex)
				{
					if (SBUtils.__Global.DefaultExceptionHandler(ex))
					{
						throw;
					}
					else
					{
						return result;
					}
				}
			}
			// Reaching this point means the digest branch found equal values.
			result = true;
			return result;
		}
		
		public TElXMLDigestAlgAndValue CertDigest
		{
			get
			{
				return FCertDigest;
			}
		}
		
		/// <summary>
		/// The setter keeps the array reference it is given, so later changes to that array show up
		/// in this element.
		/// </summary>
		public byte[] IssuerSerialV2
		{
			
			get
			{
				return FIssuerSerialV2;
			}
			
			set
			{
				FIssuerSerialV2 = value;
			}
		}
		
		/// <summary>
		/// Unlike TElXMLCertID.URI, this setter accepts a value for every version.
		/// </summary>
		public string URI
		{
			
			get
			{
				return FURI;
			}
			
			set
			{
				FURI = value;
			}
		}
		
		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return TElXMLCertIDV2.MetaClass.fInstance;
		}
		
		public class MetaClass : TElXMLAdESElement.MetaClass
		{
			
			internal static readonly TElXMLCertIDV2.MetaClass fInstance;
			public MetaClass() : 
                base()
			{
			}
			
			public static TElXMLCertIDV2.MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}
			
			public override System.Type ActualType
			{
				get
				{
					return typeof(TElXMLCertIDV2);
				}
			}
			static MetaClass()
			{
				fInstance = new TElXMLCertIDV2.MetaClass();
			}
			
			public object @new(short AVersion)
			{
				return new TElXMLCertIDV2(AVersion);
			}
			
			public object @new(short AVersion, string AName)
			{
				return new TElXMLCertIDV2(AVersion, AName);
			}
			
			public override object @new(short AVersion, string AName, bool SupportedV141)
			{
				return new TElXMLCertIDV2(AVersion, AName, SupportedV141);
			}
		}
	}

	/// <summary>
	/// XAdES element, named SigningCertificateV2 by default, that owns a list of TElXMLCertIDV2
	/// items and reads and writes them as "Cert" children.
	/// </summary>
	internal class TElXMLCertIDListV2 : TElXMLAdESElement
	{
		
		protected System.Collections.ArrayList FCertIDs;

		protected int GetCount()
		{
			return FCertIDs.Count;
		}
		
		protected TElXMLCertIDV2 GetCertID(int Index)
		{
			TElXMLCertIDV2 certID;
			if (Index >= 0 && Index < Count)
			{
				certID = (FCertIDs[Index] as TElXMLCertIDV2);
			}
			else
			{
				throw new SBXMLDefs.EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
			return certID;
		}
		
		public TElXMLCertIDListV2(short AVersion) : this(AVersion, "SigningCertificateV2", false)
		{
		}
		
		public TElXMLCertIDListV2(short AVersion, string AName) : this(AVersion, AName, false)
		{
		}
		
		public TElXMLCertIDListV2(short AVersion, string AName, bool SupportedV141) : 
				base(AVersion, AName, SupportedV141)
		{
			FCertIDs = new System.Collections.ArrayList();
		}
		
		public override void Destroy()
		{
			Clear();
			object obj = FCertIDs;
			SBUtils.__Global.FreeAndNil(ref obj);
			FCertIDs = (System.Collections.ArrayList)(obj);
			base.Destroy();
		}
		
		/// <summary>
		/// The null check lets IsEmpty answer true when FCertIDs holds no list.
		/// </summary>
		public override bool IsEmpty()
		{
			return FCertIDs != null ? FCertIDs.Count == 0 : true;
		}
		
		/// <summary>
		/// The element's local name must equal FName exactly, unlike the case-insensitive check in
		/// the item classes. Each child with NodeType 1 and local name "Cert" is loaded in document
		/// order, whatever its namespace, and all other nodes are skipped.
		/// </summary>
		public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
		{
			Clear();
			if (Element == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");
			}
			if ((!((object)Element is SBXMLCore.TElXMLDOMElement) || Element.LocalName != FName) || Element.NamespaceURI != FNamespaceURI)
			{
				throw new SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");
			}
			FXMLElement = Element;
			SBXMLCore.TElXMLDOMNode node = Element.FirstChild;
			while (true)
			{
				if (node == null)
				{
					break;
				}
				if (node.NodeType == 1 && node.LocalName == "Cert")
				{
					// Each item takes the list's FVersion and the default name "Cert", so its own
					// LoadFromXML accepts the node by name but still requires the item's
					// namespace.
					TElXMLCertIDV2 certID = new TElXMLCertIDV2(FVersion);
					try
					{
						certID.LoadFromXML(node as SBXMLCore.TElXMLDOMElement);
						Add(certID);
					}
					catch (System.Exception)
					{
                        object obj = certID;
						SBUtils.__Global.FreeAndNil(ref obj);
						certID = (TElXMLCertIDV2)(obj);
						throw;
					}
				}
				node = node.NextSibling;
			}
		}
		
		/// <summary>
		/// Writes one child per item in list order, either through the Formatter or by appending
		/// the item's own SaveToXML output. An empty list yields an element with no children.
		/// </summary>
		public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
		{
			if (Document == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");
			}
			SBXMLCore.TElXMLDOMElement element = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = element;
			int last = FCertIDs.Count - 1;
			int i = 0;
			if (i <= last)
			{
				last++;
				do
				{
					if (Formatter != null)
					{
						Formatter.AppendElement(element, this[i], Document);
					}
					else
					{
						SBXMLCore.TElXMLDOMElement child = this[i].SaveToXML(Document);
						element.AppendChild(child);
					}
					i++;
				} while (i != last);
			}
			return element;
		}
		
		/// <summary>
		/// Builds an item with a SHA-1 digest only; its IssuerSerialV2 stays empty, so SaveToXML
		/// omits that child.
		/// </summary>
		public int AddCertificate(SBX509.TElX509Certificate ACertificate, short AXAdESVersion)
		{
			if (ACertificate == null)
			{
				return -1;
			}
			TElXMLCertIDV2 certID = new TElXMLCertIDV2(AXAdESVersion);
			certID.CertDigest.DigestMethod = "http://www.w3.org/2000/09/xmldsig#sha1";
			certID.CertDigest.DigestValue = SBUtils.__Global.DigestToBinary160(ACertificate.GetHashSHA1());
			return FCertIDs.Add(certID);
		}
		
		/// <summary>
		/// Uses the same DigestMethod mapping as TElXMLCertIDList: 1 for the SHA-1 hash, 0 for MD5,
		/// and any other value for a mapped hash over the encoded certificate. On failure the new
		/// item is freed and the exception rethrown.
		/// </summary>
		public int AddCertificate(SBX509.TElX509Certificate ACertificate, short DigestMethod, short AXAdESVersion)
		{
			if (ACertificate == null)
			{
				return -1;
			}
			TElXMLCertIDV2 certID = new TElXMLCertIDV2(AXAdESVersion);
			try
			{
				certID.CertDigest.DigestMethod = SBXMLSec.__Global.DigestMethodToURI(DigestMethod);
				if (DigestMethod == 1)
				{
					certID.CertDigest.DigestValue = SBUtils.__Global.DigestToBinary160(ACertificate.GetHashSHA1());
				}
				else if (DigestMethod == 0)
				{
					certID.CertDigest.DigestValue = SBUtils.__Global.DigestToBinary128(ACertificate.GetHashMD5());
				}
				else
				{
					SBHashFunction.TElHashFunction hashFunction = new SBHashFunction.TElHashFunction(SBXMLSec.__Global.DigestMethodToHashAlgorithm(DigestMethod), (SBCryptoProv.TElCustomCryptoProvider)null);
					try
					{
						hashFunction.Update(ACertificate.CertificateBinary, 0, ACertificate.CertificateSize);
						certID.CertDigest.DigestValue = hashFunction.Finish();
					}
					finally
					{
						object obj = hashFunction;
						SBUtils.__Global.FreeAndNil(ref obj);
						hashFunction = (SBHashFunction.TElHashFunction)(obj);
					}
				}
			}
			catch (System.Exception)
			{
                object obj = certID;
				SBUtils.__Global.FreeAndNil(ref obj);
				certID = (TElXMLCertIDV2)(obj);
				throw;
			}
			return FCertIDs.Add(certID);
		}
		
		/// <summary>
		/// Returns the index of the first item whose digest matches the certificate, or -1. There
		/// is no liberal mode because TElXMLCertIDV2.IsMatch checks the digest only.
		/// </summary>
		public int HasCertificate(SBX509.TElX509Certificate ACertificate)
		{
			int index = -1;
			if (ACertificate == null)
			{
				return index;
			}
			int last = FCertIDs.Count - 1;
			int i = 0;
			if (i <= last)
			{
				last++;
				do
				{
					if ((FCertIDs[i] as TElXMLCertIDV2).IsMatch(ACertificate))
					{
						index = i;
						return index;
					}
					i++;
				} while (i != last);
			}
			return index;
		}
		
		/// <summary>
		/// Takes ownership of a non-null item and returns its index, or -1 when the item is null.
		/// </summary>
		public int Add(TElXMLCertIDV2 ACertID)
		{
			int index;
			if (ACertID != null)
			{
				index = FCertIDs.Add(ACertID);
			}
			else
			{
				index = -1;
			}
			return index;
		}
		
		public void Insert(int Index, TElXMLCertIDV2 ACertID)
		{
			FCertIDs.Insert(Index, ACertID);
		}
		
		/// <summary>
		/// Frees the item, then removes its slot. An index outside 0 to Count - 1 throws an
		/// EElXMLAdESError.
		/// </summary>
		public void Delete(int Index)
		{
			if (Index >= 0 && Index < Count)
			{
				(FCertIDs[Index] as TElXMLCertIDV2).Free();
				FCertIDs.RemoveAt(Index);
			}
			else
			{
				throw new SBXMLDefs.EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
		}
		
		/// <summary>
		/// Runs the base reset first. The null check lets Clear return without error when FCertIDs
		/// holds no list.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			if (FCertIDs == null)
			{
				return ;
			}
			int last = FCertIDs.Count - 1;
			int i = 0;
			if (i <= last)
			{
				last++;
				do
				{
					(FCertIDs[i] as TElXMLCertIDV2).Free();
					FCertIDs[i] = null;
					i++;
				} while (i != last);
			}
			FCertIDs.Clear();
		}
		
		public int Count
		{
			get
			{
				return GetCount();
			}
		}

        [System.Runtime.CompilerServices.IndexerName("CertIDs")]
		public TElXMLCertIDV2 this[int Index]
		{
			get
			{
				return GetCertID(Index);
			}
		}
		
		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return TElXMLCertIDListV2.MetaClass.fInstance;
		}
		
		public class MetaClass : TElXMLAdESElement.MetaClass
		{
			
			internal static readonly TElXMLCertIDListV2.MetaClass fInstance;
			public MetaClass() : 
                base()
			{
			}
			
			public static TElXMLCertIDListV2.MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}
			
			public override System.Type ActualType
			{
				get
				{
					return typeof(TElXMLCertIDListV2);
				}
			}
			static MetaClass()
			{
				fInstance = new TElXMLCertIDListV2.MetaClass();
			}
			
			public object @new(short AVersion)
			{
				return new TElXMLCertIDListV2(AVersion);
			}
			
			public object @new(short AVersion, string AName)
			{
				return new TElXMLCertIDListV2(AVersion, AName);
			}
			
			public override object @new(short AVersion, string AName, bool SupportedV141)
			{
				return new TElXMLCertIDListV2(AVersion, AName, SupportedV141);
			}
		}
	}
}
