/*
 * Converts XML Signature X509Data key information to and from DOM elements. TElXMLIssuerSerial
 * holds one issuer name and serial number pair and reads or writes it as X509IssuerName and
 * X509SerialNumber children. TElXMLKeyInfoX509Data keeps lists of issuer-serial pairs, subject
 * names and subject key identifiers, plus certificates and CRL bytes. The bit mask
 * IncludeDataParams decides which of these SaveToXML writes. The lists are filled only by Update,
 * from Certificate or CertStorage, or by LoadFromXML, so callers set the certificate source and
 * call Update before SaveToXML. TElXMLKeyInfoNode keeps an arbitrary DOM node and writes a deep
 * copy of it.
 */
using System;
using System.Collections;
using SBUtils;
using SBRDN;
using SBX509;
using SBCustomCertStorage;
using SBCryptoProv;
using SBXMLCore;
using SBXMLDefs;
using SBXMLUtils;
using SBStrUtils;

namespace SBXMLSec
{
	/// <summary>
	/// Element name, namespace and prefix are set per instance, but the two children are always
	/// created in the XML-DSig namespace.
	/// </summary>
	internal class TElXMLIssuerSerial : TElXMLCustomElement
	{
		protected string FName;
		
		protected string FNamespaceURI;
		
		protected string FPrefix;
		
		protected TElRelativeDistinguishedName FIssuerRDN;
		
		protected byte[] FSerialNumber;
		
		/// <summary>
		/// When true, SaveToXML writes the serial bytes through BinaryToString instead of as
		/// big-integer text; LoadFromXML parses the serial with ConvertBigIntToBinary whatever this
		/// flag holds.
		/// </summary>
		protected bool FHexSerialNumber;
		
		public TElXMLIssuerSerial()
		{
			FIssuerRDN = new TElRelativeDistinguishedName();
			FName = "X509IssuerSerial";
			FNamespaceURI = "http://www.w3.org/2000/09/xmldsig#";
			FPrefix = "ds";
			SBUtils.__Global.SetLength(ref FSerialNumber, 0);
			FHexSerialNumber = false;
		}
		
		public TElXMLIssuerSerial(string AName, string ANamespaceURI, string APrefix)
		{
			FIssuerRDN = new TElRelativeDistinguishedName();
			FName = AName;
			FNamespaceURI = ANamespaceURI;
			FPrefix = APrefix;
			SBUtils.__Global.SetLength(ref FSerialNumber, 0);
			FHexSerialNumber = false;
		}
		
		public TElRelativeDistinguishedName IssuerRDN
		{
			get { return FIssuerRDN; }
		}
		
		public byte[] SerialNumber
		{
			get { return FSerialNumber; }
			set { FSerialNumber = value; }
		}
		
		public bool HexSerialNumber
		{
			get { return FHexSerialNumber; }
			set { FHexSerialNumber = value; }
		}
		
		/// <summary>
		/// Frees the RDN this instance created in its constructors, releases the serial array and
		/// the three name strings, then runs the base teardown.
		/// </summary>
		public override void  Destroy()
		{
			object TempObj = FIssuerRDN;
			SBUtils.__Global.FreeAndNil(ref TempObj);
			FIssuerRDN = (TElRelativeDistinguishedName)TempObj;
			SBUtils.__Global.ReleaseArray(ref FSerialNumber);
			SBUtils.__Global.ReleaseString(ref FName);
			SBUtils.__Global.ReleaseString(ref FNamespaceURI);
			SBUtils.__Global.ReleaseString(ref FPrefix);
			base.Destroy();
		}
		
		/// <summary>
		/// Resets only the data, issuer RDN and serial, and keeps the configured name, namespace
		/// and prefix, so the same instance can be loaded again.
		/// </summary>
		public override void  Clear()
		{
			base.Clear();
			FIssuerRDN.Clear();
			SBUtils.__Global.SetLength(ref FSerialNumber, 0);
		}
		
		/// <summary>
		/// True only when the issuer RDN has no entries and the serial is null or zero length; for
		/// example an empty RDN with a 3-byte serial gives false.
		/// </summary>
		public bool IsEmpty()
		{
			bool result;
			if (FIssuerRDN.Count == 0)
			{
				byte[] serialNumber = FSerialNumber;
				int serialLength;
				if (serialNumber != null)
				{
					serialLength = serialNumber.Length;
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
		
		public override void  LoadFromXML(TElXMLDOMElement Element)
		{
			// Clearing first means data from an earlier load never mixes with this element's
			// children, even when one of them is absent.
			Clear();
			if (Element == null)
				throw new EElXMLSecurityError(725003, "No XML element available.");
			
			// The local name must equal FName, but namespace and prefix are alternatives: the
			// element is rejected only when both differ, so a "ds" prefix bound to another
			// namespace still passes.
			if (((Element is TElXMLDOMElement) ? Element.LocalName != FName : true) || (Element.NamespaceURI != FNamespaceURI && Element.Prefix != FPrefix))
				throw new EElXMLSecurityError(725009, "Invalid XML element.");
			
			FXMLElement = Element;
			// A missing child is not an error and leaves that field empty after Clear.
			TElXMLDOMElement LElement = __Global.FindChildElementSig(Element, "X509SerialNumber");
			// Surrounding whitespace is trimmed before the big-integer text is turned into bytes.
			if (LElement != null)
				FSerialNumber = SBXMLUtils.__Global.ConvertBigIntToBinary(SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(LElement)), true);
			
			LElement = __Global.FindChildElementSig(Element, "X509IssuerName");
			if (LElement != null)
				__Global.ExtractRDN(SBXMLUtils.__Global.GetStrictTextFromXMLElement(LElement), FIssuerRDN);
		}
		
		/// <summary>
		/// Writes the issuer name before the serial number, the child order the XML-DSig schema
		/// gives for this element; a null Formatter means children are appended directly with plain
		/// text.
		/// </summary>
		public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
		{
			if (Document == null)
				throw new EElXMLError(725002, "No XML document available.");
			
			TElXMLDOMElement result = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = result;
			String lBuf = null;
			try
			{
				TElXMLDOMElement el = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "X509IssuerName");
				if (Formatter != null)
					Formatter.AppendElementWithText(result, el, __Global.FormatRDN(FIssuerRDN), 0);
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(__Global.FormatRDN(FIssuerRDN), el);
					result.AppendChild(el);
				}
				
				el = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "X509SerialNumber");
				// Hex mode passes the full array length, or 0 when the serial is null.
				if (HexSerialNumber)
					lBuf = SBUtils.__Global.BinaryToString(FSerialNumber, 0, (FSerialNumber != null)?FSerialNumber.Length:0);
				else
					lBuf = SBXMLUtils.__Global.ConvertBinaryToBigInt(FSerialNumber, true);
				if (Formatter != null)
					Formatter.AppendElementWithText(result, el, lBuf, 0);
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(lBuf, el);
					result.AppendChild(el);
				}
			}
			finally
			{
				// The buffer is released even when creating or appending a node throws.
				SBUtils.__Global.ReleaseString(ref lBuf);
			}
			return result;
		}
	}
	
	/// <summary>
	/// The X509Data entry of a KeyInfo: derived lists for naming certificates, plus the
	/// certificates themselves held either as one Certificate or as a CertStorage of several.
	/// </summary>
	internal class TElXMLKeyInfoX509Data : TElXMLKeyInfoAsymmetricData
	{
		
		new public class MetaClass : TElXMLKeyInfoAsymmetricData.MetaClass
		{
			internal static readonly MetaClass fInstance = new MetaClass();
			
			new public static MetaClass Instance
			{
				get { return fInstance; }
			}
			
			public override Type ActualType
			{
				get { return typeof(TElXMLKeyInfoX509Data); }
			}
			
			public override Object @new(bool OwnResources)
			{
				return new TElXMLKeyInfoX509Data(OwnResources);
			}
			public override Object @new(bool AOwnResources, TElCustomCryptoProviderManager Manager, TElCustomCryptoProvider Prov)
			{
				return new TElXMLKeyInfoX509Data(AOwnResources, Manager, Prov);
			}
		}
		
		protected internal TElX509Certificate FCertificate;
		
		protected internal TElCustomCertStorage FCertStorage;
		
		/// <summary>
		/// Bit mask read by SaveToXML and set by LoadFromXML: 1 issuer-serial, 2 SKI, 4 subject
		/// name, 8 certificate, 16 CRL.
		/// </summary>
		protected internal System.Int16 FIncludeDataParams;
		
		protected internal bool FIncludeKeyValue;
		
		/// <summary>
		/// Owns its TElXMLIssuerSerial items; ClearIssuerSerials and Destroy free them.
		/// </summary>
		protected internal System.Collections.ArrayList/*<TElXMLIssuerSerial>*/ FIssuerSerials;
		
		protected internal System.Collections.ArrayList/*<TElRelativeDistinguishedName>*/ FSubjectRDNs;
		
		protected internal TElByteArrayList FSKIs;
		
		protected internal byte[] FCRLData;
		
		protected internal TElXMLKeyInfoData FGeneratedKeyValue;
		
		protected internal bool FHexSerialNumber;
		
		protected internal void  ClearIssuerSerials()
		{
			// With Count 3, V1 starts at 2 and becomes 3, so the do-while visits 0, 1 and 2; with
			// Count 0, V1 is -1 and the loop is skipped.
			int V1 = FIssuerSerials.Count - 1;
			int I1 = 0;
			if (I1 <= V1)
			{
				V1++;
				do 
				{
					((TElXMLIssuerSerial) FIssuerSerials[I1]).Free();
					FIssuerSerials[I1] = null;
					I1++;
				}
				while (I1 != V1);
			}
			FIssuerSerials.Clear();
		}
		
		protected internal void  ClearSubjectRDNs()
		{
			int V1 = FSubjectRDNs.Count - 1;
			int I1 = 0;
			if (I1 <= V1)
			{
				V1++;
				do 
				{
					((TElRelativeDistinguishedName) FSubjectRDNs[I1]).Free();
					FSubjectRDNs[I1] = null;
					I1++;
				}
				while (I1 != V1);
			}
			FSubjectRDNs.Clear();
		}
		
		/// <summary>
		/// Empties only the derived lists, the CRL and the generated key value; Certificate,
		/// CertStorage and IncludeDataParams stay, which lets Update rebuild from them.
		/// </summary>
		protected internal void  Clear()
		{
			ClearIssuerSerials();
			ClearSubjectRDNs();
			FSKIs.Clear();
			SBUtils.__Global.SetLength(ref FCRLData, 0);
			FGeneratedKeyValue = null;
		}
		
		/// <summary>
		/// Rebuilds the lists, certificates and bit mask from the children of an X509Data element,
		/// handling each child by local name and skipping unknown names.
		/// </summary>
		protected internal override void  LoadFromXML(TElXMLDOMNode Element)
		{
			byte[] LData = null;
			Clear();
			try
			{
				if (Element == null)
					throw new EElXMLError(725003, "No XML element available.");
				
				// Same rule as TElXMLIssuerSerial: a matching namespace URI or a "ds" prefix is
				// enough.
				if (((Element is TElXMLDOMElement) ? Element.LocalName != "X509Data" : true) || (Element.NamespaceURI != "http://www.w3.org/2000/09/xmldsig#" && Element.Prefix != "ds"))
					throw new EElXMLError(725009, "Invalid XML element.");
				
				// The mask is rebuilt from scratch, so after loading it names only the kinds of
				// data that were actually found.
				FIncludeDataParams = 0;
				TElXMLDOMNode LChild = Element.FirstChild;
				while (LChild != null)
				{
					// NodeType 1 is the DOM element node type, so text and comment nodes are
					// skipped, as are elements outside the namespace without the "ds" prefix.
					if (LChild.NodeType == 1 && (LChild.NamespaceURI == "http://www.w3.org/2000/09/xmldsig#" || LChild.Prefix == "ds"))
					{
						if (LChild.LocalName == "X509IssuerSerial")
						{
							TElXMLIssuerSerial LIssuerSerial = new TElXMLIssuerSerial();
							LIssuerSerial.LoadFromXML((TElXMLDOMElement) LChild);
							// A pair with neither issuer name nor serial is freed instead of kept,
							// and then does not set bit 1.
							if ((LIssuerSerial.IssuerRDN.Count > 0) || ((LIssuerSerial.SerialNumber != null)? LIssuerSerial.SerialNumber.Length : 0) > 0)
							{
								FIssuerSerials.Add(LIssuerSerial);
								FIncludeDataParams |= 1;
							}
							else
							{
								object TempObj = LIssuerSerial;
								SBUtils.__Global.FreeAndNil(ref TempObj);
								LIssuerSerial = (TElXMLIssuerSerial)TempObj;
							}
						}
						else if (LChild.LocalName == "X509SubjectName")
						{
							TElRelativeDistinguishedName LSubject = new TElRelativeDistinguishedName();
							__Global.ExtractRDN(SBXMLUtils.__Global.GetStrictTextFromXMLElement((TElXMLDOMElement) LChild), LSubject);
							if (LSubject.Count > 0)
							{
								FSubjectRDNs.Add(LSubject);
								FIncludeDataParams |= 4;
							}
							else
							{
								object TempObj2 = LSubject;
								SBUtils.__Global.FreeAndNil(ref TempObj2);
								LSubject = (TElRelativeDistinguishedName)TempObj2;
							}
						}
						else if (LChild.LocalName == "X509SKI")
						{
							// An SKI that decodes to no bytes is dropped and does not set bit 2.
							LData = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement((TElXMLDOMElement) LChild));
							if (((LData != null)? LData.Length : 0) > 0)
							{
								FSKIs.Add(LData);
								FIncludeDataParams |= 2;
							}
						}
						else if (LChild.LocalName == "X509Certificate")
						{
							LData = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement((TElXMLDOMElement) LChild));
							if (((LData != null)? LData.Length : 0) > 0)
							{
								// Created with no owner and the shared crypto provider manager so
								// it uses the same providers as this object.
								TElX509Certificate LCert = new TElX509Certificate((TSBComponentBase) null);
								LCert.CryptoProviderManager = FCryptoProviderManager;
								try
								{
									LCert.LoadFromBuffer(LData, 0, (LData != null)? LData.Length : 0);
									FIncludeDataParams |= 8;
								}
								catch (System.Exception)
								{
									object TempObj3 = LCert;
									SBUtils.__Global.FreeAndNil(ref TempObj3);
									LCert = (TElX509Certificate)TempObj3;
									throw ;
								}
								// From here this object owns the certificate or storage it
								// creates, so Destroy will free them.
								FOwnResources = true;
								// With three certificates: the first goes to FCertificate; the
								// second creates a memory storage, adds the first and the second
								// and frees the standalone objects, leaving FCertificate null; the
								// third is added to the storage. A storage that already existed
								// before the load, which Clear keeps, receives every certificate.
								if (FCertificate != null)
								{
									if (FCertStorage == null)
									{
										FCertStorage = new TElMemoryCertStorage((System.ComponentModel.Component) null);
										FCertStorage.CryptoProviderManager = FCryptoProviderManager;
									}
									FCertStorage.Add(FCertificate, true);
									object TempObj4 = FCertificate;
									SBUtils.__Global.FreeAndNil(ref TempObj4);
									FCertificate = (TElX509Certificate)TempObj4;
									FCertStorage.Add(LCert, true);
									object TempObj5 = LCert;
									SBUtils.__Global.FreeAndNil(ref TempObj5);
									LCert = (TElX509Certificate)TempObj5;
								}
								else
								{
									if (FCertStorage == null)
										FCertificate = LCert;
									else
									{
										FCertStorage.Add(LCert, true);
										object TempObj6 = LCert;
										SBUtils.__Global.FreeAndNil(ref TempObj6);
										LCert = (TElX509Certificate)TempObj6;
									}
								}
							}
						}
						else if (LChild.LocalName == "X509CRL")
						{
							// Each X509CRL overwrites the previous one, so only the last is kept,
							// and bit 16 is set even when it decodes to nothing.
							FCRLData = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement((TElXMLDOMElement) LChild));
							FIncludeDataParams |= 16;
						}
					}
					LChild = LChild.NextSibling;
				}
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref LData);
			}
		}
		
		/// <summary>
		/// Writes groups in the order issuer-serial, subject name, SKI, certificate, CRL, each only
		/// when its bit is set; a set bit with an empty list writes nothing for that group.
		/// </summary>
		protected internal override TElXMLDOMNode SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter = null)
		{
			TElXMLDOMNode result = null;
			byte[] LData = null;
			String LBuf = null;
			if (Document == null)
				throw new EElXMLError(725002, "No XML document available.");
			
			result = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "X509Data");
			try
			{
				TElXMLDOMElement Node;
				int I1, V1;
				if ((1 & IncludeDataParams) > 0)
				{
					V1 = FIssuerSerials.Count - 1;
					I1 = 0;
					if (I1 <= V1)
					{
						V1++;
						do 
						{
							((TElXMLIssuerSerial) FIssuerSerials[I1]).HexSerialNumber = HexSerialNumber;
							if (Formatter != null)
								Formatter.AppendElement((TElXMLDOMElement) result, ((TElXMLIssuerSerial) FIssuerSerials[I1]), Document);
							else
							{
								Node = ((TElXMLIssuerSerial) FIssuerSerials[I1]).SaveToXML(Document);
								result.AppendChild(Node);
							}
							I1++;
						}
						while (I1 != V1);
					}
				}
				
				if ((4 & IncludeDataParams) > 0)
				{
					V1 = FSubjectRDNs.Count - 1;
					I1 = 0;
					if (I1 <= V1)
					{
						V1++;
						do 
						{
							Node = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "X509SubjectName");
							LBuf = __Global.FormatRDN(((TElRelativeDistinguishedName) FSubjectRDNs[I1]));
							if (Formatter != null)
								Formatter.AppendElementWithText((TElXMLDOMElement) result, Node, LBuf, 0);
							else
							{
								SBXMLUtils.__Global.AddTextToXMLElement(LBuf, Node);
								result.AppendChild(Node);
							}
							I1++;
						}
						while (I1 != V1);
					}
				}
				
				if ((2 & IncludeDataParams) > 0)
				{
					V1 = FSKIs.Count - 1;
					I1 = 0;
					if (I1 <= V1)
					{
						V1++;
						do 
						{
							Node = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "X509SKI");
							LBuf = SBXMLUtils.__Global.ConvertToBase64String(FSKIs[I1]);
							if (Formatter != null)
								Formatter.AppendElementWithText((TElXMLDOMElement) result, Node, LBuf, 0);
							else
							{
								SBXMLUtils.__Global.AddTextToXMLElement(LBuf, Node);
								result.AppendChild(Node);
							}
							I1++;
						}
						while (I1 != V1);
					}
				}
				
				if ((8 & IncludeDataParams) > 0)
				{
					// When a storage exists every certificate in it is written and Certificate is
					// ignored.
					if (FCertStorage != null)
					{
						V1 = FCertStorage.Count - 1;
						I1 = 0;
						if (I1 <= V1)
						{
							V1++;
							do 
							{
								Node = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "X509Certificate");
								// LData is resized to CertificateSize and refilled on each pass,
								// then base64-encoded.
								SBUtils.__Global.SetLength(ref LData, FCertStorage[I1].CertificateSize);
								SBUtils.__Global.SBMove(FCertStorage[I1].CertificateBinary, 0, LData, 0, FCertStorage[I1].CertificateSize);
								LBuf = SBXMLUtils.__Global.ConvertToBase64String(LData);
								if (Formatter != null)
									Formatter.AppendElementWithText((TElXMLDOMElement) result, Node, LBuf, 0);
								else
								{
									SBXMLUtils.__Global.AddTextToXMLElement(LBuf, Node);
									result.AppendChild(Node);
								}
								I1++;
							}
							while (I1 != V1);
						}
					}
					else if (FCertificate != null)
					{
						Node = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "X509Certificate");
						SBUtils.__Global.SetLength(ref LData, Certificate.CertificateSize);
						SBUtils.__Global.SBMove(Certificate.CertificateBinary, 0, LData, 0, Certificate.CertificateSize);
						LBuf = SBXMLUtils.__Global.ConvertToBase64String(LData);
						if (Formatter != null)
							Formatter.AppendElementWithText((TElXMLDOMElement) result, Node, LBuf, 0);
						else
						{
							SBXMLUtils.__Global.AddTextToXMLElement(LBuf, Node);
							result.AppendChild(Node);
						}
					}
				}
				
				if ((16 & IncludeDataParams) > 0)
				{
					// Bit 16 alone is not enough: an empty CRL produces no element.
					if (((CRLData != null)? CRLData.Length : 0) > 0)
					{
						Node = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "X509CRL");
						LBuf = SBXMLUtils.__Global.ConvertToBase64String(FCRLData);
						if (Formatter != null)
							Formatter.AppendElementWithText((TElXMLDOMElement) result, Node, LBuf, 0);
						else
						{
							SBXMLUtils.__Global.AddTextToXMLElement(LBuf, Node);
							result.AppendChild(Node);
						}
					}
				}
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref LData);
				SBUtils.__Global.ReleaseString(ref LBuf);
			}
			return result;
		}
		
		protected internal int GetIssuerSerialCount()
		{
			return FIssuerSerials.Count;
		}
		
		protected internal int GetSubjectRDNCount()
		{
			return FSubjectRDNs.Count;
		}
		
		protected internal int GetSKICount()
		{
			return FSKIs.Count;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public TElRelativeDistinguishedName GetIssuerRDNs(int Index)
		{
			TElRelativeDistinguishedName result;
			if (((Index >= 0) && (Index < IssuerSerialCount)))
				result = ((TElXMLIssuerSerial) FIssuerSerials[Index]).IssuerRDN;
			else
				throw new EElXMLError(724995, "Index out of bounds ({0}).", Index);
			return result;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public byte[] GetSerialNumbers(int Index)
		{
			byte[] result;
			if (((Index >= 0) && (Index < IssuerSerialCount)))
				result = ((TElXMLIssuerSerial) FIssuerSerials[Index]).SerialNumber;
			else
				throw new EElXMLError(724995, "Index out of bounds ({0}).", Index);
			return result;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public TElRelativeDistinguishedName GetSubjectRDNs(int Index)
		{
			TElRelativeDistinguishedName result;
			if (((Index >= 0) && (Index < SubjectRDNCount)))
				result = (TElRelativeDistinguishedName) FSubjectRDNs[Index];
			else
				throw new EElXMLError(724995, "Index out of bounds ({0}).", Index);
			return result;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public byte[] GetSKIs(int Index)
		{
			byte[] result;
			if (((Index >= 0) && (Index < SKICount)))
				result = FSKIs[Index];
			else
				throw new EElXMLError(724995, "Index out of bounds ({0}).", Index);
			return result;
		}
		
		/// <summary>
		/// The default mask 1 + 4 + 8 = 13 writes issuer-serial pairs, subject names and
		/// certificates, with SKIs and CRL off.
		/// </summary>
		public TElXMLKeyInfoX509Data(bool OwnResources):base(OwnResources)
		{
			FIncludeDataParams = (System.Int16) (1 + 4 + 8);
			FIncludeKeyValue = true;
			FIssuerSerials = new ArrayList();
			FSubjectRDNs = new ArrayList();
			FSKIs = new TElByteArrayList();
			SBUtils.__Global.SetLength(ref FCRLData, 0);
			FHexSerialNumber = false;
			FCertificate = null;
			FCertStorage = null;
			FGeneratedKeyValue = null;
		}
		
		public TElXMLKeyInfoX509Data(bool AOwnResources, TElCustomCryptoProviderManager Manager, TElCustomCryptoProvider Prov):base(AOwnResources, Manager, Prov)
		{
			FIncludeDataParams = (System.Int16) (1 + 4 + 8);
			FIncludeKeyValue = true;
			FIssuerSerials = new ArrayList();
			FSubjectRDNs = new ArrayList();
			FSKIs = new TElByteArrayList();
			SBUtils.__Global.SetLength(ref FCRLData, 0);
			FHexSerialNumber = false;
			FCertificate = null;
			FCertStorage = null;
			FGeneratedKeyValue = null;
		}
		
		/// <summary>
		/// Certificate and storage are freed only when OwnResources is set, otherwise just dropped;
		/// the lists and their items are always freed.
		/// </summary>
		public override void  Destroy()
		{
			object TempObj;
			if (OwnResources)
			{
				TempObj = FCertificate;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FCertificate = (TElX509Certificate)TempObj;
				TempObj = FCertStorage;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FCertStorage = (TElCustomCertStorage)TempObj;
			}
			else
			{
				FCertificate = null;
				FCertStorage = null;
			}
			ClearIssuerSerials();
			TempObj = FIssuerSerials;
			SBUtils.__Global.FreeAndNil(ref TempObj);
			FIssuerSerials = (ArrayList)TempObj;
			ClearSubjectRDNs();
			TempObj = FSubjectRDNs;
			SBUtils.__Global.FreeAndNil(ref TempObj);
			FSubjectRDNs = (ArrayList)TempObj;
			TempObj = FSKIs;
			SBUtils.__Global.FreeAndNil(ref TempObj);
			FSKIs = (TElByteArrayList)TempObj;
			SBUtils.__Global.ReleaseArray(ref FCRLData);
			FGeneratedKeyValue = null;
			base.Destroy();
		}
		
		/// <summary>
		/// Clears the lists, then adds one issuer-serial pair and one subject RDN for each
		/// certificate, copying RDNs by Assign and cloning serials so the lists own their data.
		/// </summary>
		public void  Update()
		{
			Clear();
			if (FCertStorage != null)
			{
				// A set Certificate must also be in the storage, otherwise error 725762 is raised
				// after the lists were already cleared.
				if ((FCertificate != null) && (FCertStorage.IndexOf(FCertificate) < 0))
					throw new EElXMLSecurityError(725762, "Signing Certificate not present in the Certificate Storage");
				
				int V1 = FCertStorage.Count - 1;
				int I1 = 0;
				if (I1 <= V1)
				{
					V1++;
					do 
					{
						TElXMLIssuerSerial Serial = new TElXMLIssuerSerial();
						Serial.IssuerRDN.Assign(FCertStorage[I1].IssuerRDN);
						Serial.SerialNumber = (byte[]) (FCertStorage[I1].SerialNumber.Clone());
						FIssuerSerials.Add(Serial);
						TElRelativeDistinguishedName RDN = new TElRelativeDistinguishedName();
						RDN.Assign(FCertStorage[I1].SubjectRDN);
						FSubjectRDNs.Add(RDN);
						
						// An SKI is added only when bit 2 of Extensions.Included is set, so
						// SKICount can be smaller than the other two counts.
						if ((2 & FCertStorage[I1].Extensions.Included) > 0)
							FSKIs.Add(FCertStorage[I1].Extensions.SubjectKeyIdentifier.KeyIdentifier);
						
						I1++;
					}
					while (I1 != V1);
				}
			}
			else
			{
				// Without a storage only Certificate is used; with neither set, the lists stay
				// empty.
				if (FCertificate != null)
				{
					TElXMLIssuerSerial Serial = new TElXMLIssuerSerial();
					Serial.IssuerRDN.Assign(Certificate.IssuerRDN);
					Serial.SerialNumber = (byte[]) (Certificate.SerialNumber.Clone());
					FIssuerSerials.Add(Serial);
					TElRelativeDistinguishedName RDN = new TElRelativeDistinguishedName();
					RDN.Assign(Certificate.SubjectRDN);
					FSubjectRDNs.Add(RDN);
					if ((2 & Certificate.Extensions.Included) > 0)
						FSKIs.Add(Certificate.Extensions.SubjectKeyIdentifier.KeyIdentifier);
				}
			}
		}
		
		public System.Int16 IncludeDataParams
		{
			get { return FIncludeDataParams; }
			set { FIncludeDataParams = value; }
		}
		
		public bool IncludeKeyValue
		{
			get { return FIncludeKeyValue; }
			set { FIncludeKeyValue = value; }
		}
		
		public TElX509Certificate Certificate
		{
			get { return FCertificate; }
			set { FCertificate = value; }
		}
		
		public TElCustomCertStorage CertStorage
		{
			get { return FCertStorage; }
			set { FCertStorage = value; }
		}
		
		public bool HexSerialNumber
		{
			get { return FHexSerialNumber; }
			set { FHexSerialNumber = value; }
		}
		
		public int IssuerSerialCount
		{
			get { return GetIssuerSerialCount(); }
		}
		
		public int SubjectRDNCount
		{
			get { return GetSubjectRDNCount(); }
		}
		
		public int SKICount
		{
			get { return GetSKICount(); }
		}
		
		/// <summary>
		/// The indexer is named IssuerRDNs and goes through GetIssuerRDNs with its bounds check.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerNameAttribute("IssuerRDNs")]
		public TElRelativeDistinguishedName this[int Index]
		{
			get { return GetIssuerRDNs(Index); }
		}
		
		/// <summary>
		/// This accessor and the two below expose the indexed getters in get_ form, each with the
		/// same bounds check.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public byte[] get_SerialNumbers(int Index)
		{
			return GetSerialNumbers(Index);
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public TElRelativeDistinguishedName get_SubjectRDNs(int Index)
		{
			return GetSubjectRDNs(Index);
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public byte[] get_SKIs(int Index)
		{
			return GetSKIs(Index);
		}
		
		public byte[] CRLData
		{
			get { return FCRLData; }
		}
		
		public TElXMLKeyInfoData GeneratedKeyValue
		{
			get { return FGeneratedKeyValue; }
		}
		
		public override TElXMLKeyInfoData.MetaClass GetMetaClass()
		{
			return TElXMLKeyInfoX509Data.MetaClass.fInstance;
		}
	}
	
	/// <summary>
	/// Holds any DOM node as a KeyInfo item and copies it back out, with no checks on its content.
	/// </summary>
	internal class TElXMLKeyInfoNode : TElXMLKeyInfoItem
	{
		public class MetaClass
		{
			internal static readonly MetaClass fInstance = new MetaClass();
			
			public static MetaClass Instance
			{
				get { return fInstance; }
			}
			
			public virtual Type ActualType
			{
				get { return typeof(TElXMLKeyInfoNode); }
			}
			
			public virtual Object @new(bool AOwnNode)
			{
				return new TElXMLKeyInfoNode(AOwnNode);
			}
		}
		
		private TElXMLDOMNode FValue;
		
		private bool FOwnNode;
		
		/// <summary>
		/// Stores the given node itself, with no copy and no check of its name or namespace.
		/// </summary>
		protected internal override void  LoadFromXML(TElXMLDOMNode Element)
		{
			FValue = Element;
		}
		
		/// <summary>
		/// Returns a deep clone created for the target Document, so the stored node stays
		/// unchanged; returns null when no node is held.
		/// </summary>
		protected internal override TElXMLDOMNode SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter = null)
		{
			TElXMLDOMNode result;
			if (FValue != null)
				result = FValue.CloneNode(true, Document);
			else
				result = null;
			return result;
		}
		
		public TElXMLKeyInfoNode(bool AOwnNode)
		{
			FOwnNode = AOwnNode;
			FValue = null;
		}
		
		/// <summary>
		/// The node is freed only when OwnNode is set; otherwise the reference is just dropped.
		/// </summary>
		public override void  Destroy()
		{
			if (FOwnNode)
			{
				object TempObj = FValue;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FValue = (TElXMLDOMNode)TempObj;
			}
			else
				FValue = null;
			base.Destroy();
		}
		
		public bool OwnNode
		{
			get { return FOwnNode; }
			set { FOwnNode = value; }
		}
		
		public TElXMLDOMNode Value
		{
			get { return FValue; }
			set { FValue = value; }
		}
		
		public virtual MetaClass GetMetaClass()
		{
			return TElXMLKeyInfoNode.MetaClass.fInstance;
		}
	}
}
