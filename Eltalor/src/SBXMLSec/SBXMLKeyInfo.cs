/*
 * Two KeyInfo data classes read and write XML-signature key data. One handles a GOST 2001 public
 * key stored as ds:KeyValue/cpxmlsec:GOSTKeyValue, and the other handles ds:PGPData with a key ID
 * and key packets. For both classes, LoadFromXML parses an element into the protected fields, and
 * SaveToXML rebuilds DOM nodes from those same fields. Update refreshes the fields from the
 * attached key objects, so it should run after a key is assigned and before saving; otherwise
 * SaveToXML writes whatever LoadFromXML or the constructor left, which is empty by default. Each
 * class has a MetaClass singleton that creates instances without the caller naming the concrete
 * type.
 */
using System;
using System.Runtime.CompilerServices;
using SBXMLCore;
 using SBUtils;
using SBXMLDefs;
using SBConstants;
using SBPublicKeyCrypto;
using SBPGPKeys;
using SBPKCS12;
using SBCryptoProv;
using System.Diagnostics.CodeAnalysis;

namespace SBXMLSec
{
	// 'urn:ietf:params:xml:ns:cpxmlsec' :
	// <KeyValue><GOSTKeyValue>
	// <PublicKey>...</PublicKey>
	// <PublicKeyParameters>
	// <publicKeyParamSet> ... </publicKeyParamSet>
	// <digestParamSet> ... </digestParamSet>
	// <encryptionParamSet> ... </encryptionParamSet>
	// </PublicKeyParameters>
	// </GOSTKeyValue></KeyValue>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	internal class TElXMLKeyInfoGOST2001Data : TElXMLKeyInfoAsymmetricData
	{
		/// <summary>
		/// Key material that LoadFromXML fills with the parsed public key and parameter sets, and
		/// that Update reads from. Destroy frees it whatever OwnResources says.
		/// </summary>
		protected internal TElGOST2001KeyMaterial FGOST2001KeyMaterial;

		/// <summary>
		/// XML-form values. FPublicKey holds the raw key bytes written as base64. Each parameter
		/// set is a URN string (Update produces the form "urn:oid:" plus the dotted OID), and an
		/// empty string means the element is omitted.
		/// </summary>
		protected internal byte[] FPublicKey;
		protected internal string FPublicKeyParamSet;
		protected internal string FDigestParamSet;
		protected internal string FEncryptionParamSet;

		/// <summary>
		/// All four fields are reset before any check, so values from an earlier load never survive
		/// a new call, even one that throws.
		/// </summary>
		protected internal override void LoadFromXML(TElXMLDOMNode Element)
		{
			SBUtils.__Global.SetLength(ref FPublicKey, 0);
			FPublicKeyParamSet = SBXMLDefs.__Global.EmptyXMLString;
			FDigestParamSet = SBXMLDefs.__Global.EmptyXMLString;
			FEncryptionParamSet = SBXMLDefs.__Global.EmptyXMLString;			
			if (Element == null)
				throw new EElXMLError(725003, "No XML element available.");
			// The namespace test passes if either the xmldsig namespace or the "ds" prefix
			// matches; only an element failing both is rejected.
			if ((!(Element is TElXMLDOMElement) || Element.LocalName != "KeyValue") ||
				(Element.NamespaceURI != "http://www.w3.org/2000/09/xmldsig#" && Element.Prefix != "ds"))
				throw new EElXMLError(725009, "Invalid XML element.");
			TElXMLDOMElement LocElement = SBXMLUtils.__Global.FindChildElement(Element as TElXMLDOMElement, "GOSTKeyValue",
				"urn:ietf:params:xml:ns:cpxmlsec", "cpxmlsec");
			if (LocElement == null)
				throw new EElXMLError(725010, "XML element '{0}' not found.", "GOSTKeyValue");
			// Parsing is strict. Text (3) and comment (8) nodes are skipped. Any other non-element
			// node, any element outside the cpxmlsec namespace, or any unknown cpxmlsec element
			// raises an error.
			TElXMLDOMNode CurNode = LocElement.FirstChild;
			while (CurNode != null)
			{
				if (CurNode.NodeType == 1 && CurNode.NamespaceURI == "urn:ietf:params:xml:ns:cpxmlsec")
				{
					if (CurNode.LocalName == "PublicKey")
					{
						// If PublicKey appears twice, the later one overwrites the earlier.
						FPublicKey = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement(CurNode as TElXMLDOMElement));
					}
					else if (CurNode.LocalName == "PublicKeyParameters")
					{
						// The nested parameter elements follow the same strict rules as the outer
						// loop; their order does not matter.
						TElXMLDOMNode Node = CurNode.FirstChild;
						while (Node != null)
						{
							if (Node.NodeType == 1 && Node.NamespaceURI == "urn:ietf:params:xml:ns:cpxmlsec")
							{
								if (Node.LocalName == "publicKeyParamSet")
								{
									FPublicKeyParamSet = SBXMLUtils.__Global.GetStrictTextFromXMLElement(Node as TElXMLDOMElement);
								}
								else if (Node.LocalName == "digestParamSet")
								{
									FDigestParamSet = SBXMLUtils.__Global.GetStrictTextFromXMLElement(Node as TElXMLDOMElement);
								}
								else if (Node.LocalName == "encryptionParamSet")
								{
									FEncryptionParamSet = SBXMLUtils.__Global.GetStrictTextFromXMLElement(Node as TElXMLDOMElement);
								}
								else
								{
									throw new EElXMLError(725009, "Invalid XML element.");
								}
							}
							else if (Node.NodeType != 3 && Node.NodeType != 8)
							{
								throw new EElXMLError(725008, "Invalid XML node.");
							}
							Node = Node.NextSibling;
						}
					}
					else
					{
						throw new EElXMLError(725009, "Invalid XML element.");
					}
				}
				else if (CurNode.NodeType != 3 && CurNode.NodeType != 8)
				{
					throw new EElXMLError(725008, "Invalid XML node.");
				}
				CurNode = CurNode.NextSibling;
			}
			// PublicKey is the only required child, and an empty decoded key is rejected.
			// PublicKeyParameters and each of its children are optional.
			if ((FPublicKey == null ? 0 : FPublicKey.Length) <= 0) 
				throw new EElXMLError(725009, "Invalid XML element.");
			// The key is loaded first, then only the parameter sets present in the XML are
			// applied. Absent ones leave the key material's existing values untouched.
			FGOST2001KeyMaterial.LoadPublic(FPublicKey, 0, (FPublicKey == null ? 0 : FPublicKey.Length));
			if (SBUtils.__Global.StringLength(FPublicKeyParamSet) > 0)
				FGOST2001KeyMaterial.ParamSet = __Global.URNStrToOID(FPublicKeyParamSet);
			if (SBUtils.__Global.StringLength(FDigestParamSet) > 0)
				FGOST2001KeyMaterial.DigestParamSet = __Global.URNStrToOID(FDigestParamSet);
			if (SBUtils.__Global.StringLength(FEncryptionParamSet) > 0)
				FGOST2001KeyMaterial.EncryptionParamSet = __Global.URNStrToOID(FEncryptionParamSet);
		}

		/// <summary>
		/// Builds KeyValue &gt; cpxmlsec:GOSTKeyValue &gt; PublicKey, adding PublicKeyParameters
		/// with only its non-empty children. With a formatter, every Push is matched by a Pop
		/// before the finished child is appended, so Push/Pop nesting follows element nesting.
		/// </summary>
		protected internal override TElXMLDOMNode SaveToXML(TElXMLDOMDocument Document, 
			TElXMLCustomFormatter Formatter = null)
		{
			if (Document == null)
				throw new EElXMLError(725002, "No XML document available.");

			TElXMLDOMNode Result = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "KeyValue");
			TElXMLDOMElement LocElement = Document.CreateElementNS("urn:ietf:params:xml:ns:cpxmlsec",
				"cpxmlsec:GOSTKeyValue");
			if (Formatter != null)
				Formatter.Push(Result as TElXMLDOMElement);
			TElXMLDOMElement ChildElement = Document.CreateElementNS("urn:ietf:params:xml:ns:cpxmlsec",
				"cpxmlsec:PublicKey");
			if (Formatter != null)
				Formatter.AppendElementWithText(LocElement, ChildElement, SBXMLUtils.__Global.ConvertToBase64String(FPublicKey), 1);
			else
			{
				SBXMLUtils.__Global.AddTextToXMLElement(SBXMLUtils.__Global.ConvertToBase64String(FPublicKey), ChildElement);
				LocElement.AppendChild(ChildElement);
			}
			// When Update finds the default parameter triple, it leaves all three strings empty,
			// so this whole PublicKeyParameters block is skipped.
			if (SBUtils.__Global.StringLength(FPublicKeyParamSet) > 0 || SBUtils.__Global.StringLength(FDigestParamSet) > 0 || SBUtils.__Global.StringLength(FEncryptionParamSet) > 0)
			{
				ChildElement = Document.CreateElementNS("urn:ietf:params:xml:ns:cpxmlsec", "cpxmlsec:PublicKeyParameters");
				if (Formatter != null)
					Formatter.Push(ChildElement);
				if (SBUtils.__Global.StringLength(FPublicKeyParamSet) > 0)
				{
					TElXMLDOMElement PubParameterSetChildElement = Document.CreateElementNS("urn:ietf:params:xml:ns:cpxmlsec", "cpxmlsec:publicKeyParamSet");
					if (Formatter != null)
						Formatter.AppendElementWithText(ChildElement, PubParameterSetChildElement, FPublicKeyParamSet, 0);
					else
					{
						SBXMLUtils.__Global.AddTextToXMLElement(FPublicKeyParamSet, PubParameterSetChildElement);
						ChildElement.AppendChild(PubParameterSetChildElement);
					}
				}
				if (SBUtils.__Global.StringLength(FDigestParamSet) > 0)
				{
					TElXMLDOMElement PubParameterSetChildElement = Document.CreateElementNS("urn:ietf:params:xml:ns:cpxmlsec", "cpxmlsec:digestParamSet");
					if (Formatter != null)
						Formatter.AppendElementWithText(ChildElement, PubParameterSetChildElement, FDigestParamSet, 0);
					else
					{
						SBXMLUtils.__Global.AddTextToXMLElement(FDigestParamSet, PubParameterSetChildElement);
						ChildElement.AppendChild(PubParameterSetChildElement);
					}
				}
				if (SBUtils.__Global.StringLength(FEncryptionParamSet) > 0)
				{
					TElXMLDOMElement PubParameterSetChildElement = Document.CreateElementNS("urn:ietf:params:xml:ns:cpxmlsec", "cpxmlsec:encryptionParamSet");
					if (Formatter != null)
						Formatter.AppendElementWithText(ChildElement, PubParameterSetChildElement, FEncryptionParamSet, 0);
					else
					{
						SBXMLUtils.__Global.AddTextToXMLElement(FEncryptionParamSet, PubParameterSetChildElement);
						ChildElement.AppendChild(PubParameterSetChildElement);
					}
				}
				// Pop closes the PublicKeyParameters level before it is appended to GOSTKeyValue,
				// mirroring the Push above.
				if (Formatter != null)
				{
					Formatter.Pop();
					Formatter.AppendElement(LocElement, ChildElement);
				}
				else
					LocElement.AppendChild(ChildElement);
			}
			// Closes the level opened for Result before attaching GOSTKeyValue to it.
			if (Formatter != null)
			{
				Formatter.Pop();
				Formatter.AppendElement(Result as TElXMLDOMElement, LocElement);
			}
			else
				Result.AppendChild(LocElement);
			return Result;
		}

		/// <summary>
		/// The key material is created here and owned by this object. The XML fields start empty,
		/// so saving before Load or Update writes an empty PublicKey.
		/// </summary>
		public TElXMLKeyInfoGOST2001Data(bool OwnResources)
			: base(OwnResources)
		{
			FGOST2001KeyMaterial = new TElGOST2001KeyMaterial();
			SBUtils.__Global.SetLength(ref FPublicKey, 0);
			FPublicKeyParamSet = SBXMLDefs.__Global.EmptyXMLString;
			FDigestParamSet = SBXMLDefs.__Global.EmptyXMLString;
			FEncryptionParamSet = SBXMLDefs.__Global.EmptyXMLString;
		}

		/// <summary>
		/// Same as the other constructor, except the manager and provider also go to the key
		/// material.
		/// </summary>
		public TElXMLKeyInfoGOST2001Data(bool AOwnResources, TElCustomCryptoProviderManager Manager, TElCustomCryptoProvider Prov)
			: base(AOwnResources, Manager, Prov)
		{
			FGOST2001KeyMaterial = new TElGOST2001KeyMaterial(Manager, Prov);
			SBUtils.__Global.SetLength(ref FPublicKey, 0);
			FPublicKeyParamSet = SBXMLDefs.__Global.EmptyXMLString;
			FDigestParamSet = SBXMLDefs.__Global.EmptyXMLString;
			FEncryptionParamSet = SBXMLDefs.__Global.EmptyXMLString;
		}

		/// <summary>
		/// Unlike the PGP class, the key material is freed without checking OwnResources.
		/// </summary>
		public override void Destroy()
		{
			{
					object __object = FGOST2001KeyMaterial;
					SBUtils.__Global.FreeAndNil(ref __object);
					FGOST2001KeyMaterial = (TElGOST2001KeyMaterial)__object;
			}
			SBUtils.__Global.ReleaseArray(ref FPublicKey);
			SBUtils.__Global.ReleaseString(ref FPublicKeyParamSet);
			SBUtils.__Global.ReleaseString(ref FDigestParamSet);
			SBUtils.__Global.ReleaseString(ref FEncryptionParamSet);
			base.Destroy();
		}

		/// <summary>
		/// Refreshes the XML fields from the key material: Q becomes the public key, and the
		/// parameter sets become URNs unless they equal the defaults.
		/// </summary>
		public void Update()
		{
			try
			{
				FPublicKey = SBUtils.__Global.CloneArray(FGOST2001KeyMaterial.Q);
				FPublicKeyParamSet = SBXMLDefs.__Global.EmptyXMLString;
				FDigestParamSet = SBXMLDefs.__Global.EmptyXMLString;
				FEncryptionParamSet = SBXMLDefs.__Global.EmptyXMLString;
				// Parameters are written only when the key differs from the default triple (CP-A
				// curve, CP digest parameters, CP-A encryption parameters). For example, a
				// non-default curve with CP-A encryption yields public and digest URNs, but an
				// empty encryption set.
				if (!(SBUtils.__Global.CompareContent(FGOST2001KeyMaterial.ParamSet, SBConstants.__Global.SB_OID_EC_GOST_CP_A) && SBUtils.__Global.CompareContent(FGOST2001KeyMaterial.DigestParamSet, SBConstants.__Global.SB_OID_GOST_R3411_1994_PARAM_CP) && SBUtils.__Global.CompareContent(FGOST2001KeyMaterial.EncryptionParamSet, SBConstants.__Global.SB_OID_GOST_28147_1989_PARAM_CP_A)))
				{
					FPublicKeyParamSet = "urn:oid:" + SBStrUtils.__Global.OIDToStr(FGOST2001KeyMaterial.ParamSet);
					FDigestParamSet = "urn:oid:" + SBStrUtils.__Global.OIDToStr(FGOST2001KeyMaterial.DigestParamSet);
					if (!SBUtils.__Global.CompareContent(FGOST2001KeyMaterial.EncryptionParamSet, SBConstants.__Global.SB_OID_GOST_28147_1989_PARAM_CP_A))
						FEncryptionParamSet = "urn:oid:" + SBStrUtils.__Global.OIDToStr(FGOST2001KeyMaterial.EncryptionParamSet);
				}
			}
			catch (Exception)
			{
				// On any failure the fields are cleared before rethrowing, so no mix of old and
				// new values remains.
				SBUtils.__Global.SetLength(ref FPublicKey, 0);
				FPublicKeyParamSet = SBXMLDefs.__Global.EmptyXMLString;
				FDigestParamSet = SBXMLDefs.__Global.EmptyXMLString;
				FEncryptionParamSet = SBXMLDefs.__Global.EmptyXMLString;
				throw;
			}
		}

		public TElGOST2001KeyMaterial GOST2001KeyMaterial
		{
			get
			{
				return FGOST2001KeyMaterial;
			}
		}

		public byte[] PublicKey
		{
			get
			{
				return FPublicKey;
			}
		}

		public string PublicKeyParamSet
		{
			get
			{
				return FPublicKeyParamSet;
			}
		}

		public string DigestParamSet
		{
			get
			{
				return FDigestParamSet;
			}
		}

		public string EncryptionParamSet
		{
			get
			{
				return FEncryptionParamSet;
			}
		}

		/// <summary>
		/// Returns the shared MetaClass singleton rather than a new object.
		/// </summary>
		public override TElXMLKeyInfoData.MetaClass GetMetaClass()
		{
			return TElXMLKeyInfoGOST2001Data.MetaClass.fInstance;
		}

		public new class MetaClass : TElXMLKeyInfoAsymmetricData.MetaClass
		{
			internal static readonly TElXMLKeyInfoGOST2001Data.MetaClass fInstance;

			public MetaClass()
				: base()
			{
			}

			static MetaClass()
			{
				fInstance = new TElXMLKeyInfoGOST2001Data.MetaClass();
			}

			public static TElXMLKeyInfoGOST2001Data.MetaClass Instance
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
					return typeof(TElXMLKeyInfoGOST2001Data);
				}
			}

			public override object @new(bool OwnResources)
			{
				return new TElXMLKeyInfoGOST2001Data(OwnResources);
			}

			public override object @new(bool AOwnResources, TElCustomCryptoProviderManager Manager,
				TElCustomCryptoProvider Prov)
			{
				return new TElXMLKeyInfoGOST2001Data(AOwnResources, Manager, Prov);
			}
		}
	}

	// <ds:PGPData>
	// <ds:PGPKeyID>...</ds:PGPKeyID>
	// <ds:PGPKeyPacket>...</ds:PGPKeyPacket>
	// </ds:PGPData>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	internal class TElXMLKeyInfoPGPData : TElXMLKeyInfoAsymmetricData
	{
		/// <summary>
		/// Only the value 0 makes SaveToXML emit PGPKeyID; any other value suppresses it.
		/// </summary>
		protected internal short FIncludeDataParam;
		protected internal bool FIncludeKeyValue;

		/// <summary>
		/// The public and secret keys are used only by Update to find a key ID. Destroy frees them
		/// only when OwnResources is true.
		/// </summary>
		protected internal TElPGPCustomPublicKey FPublicKey;

		protected internal TElPGPCustomSecretKey FSecretKey;

		/// <summary>
		/// Released in Destroy through the overload with an extra true argument.
		/// </summary>
		protected internal string FPassphrase;

		/// <summary>
		/// FKeyID comes from LoadFromXML or Update. FKeyPackets holds decoded packets in document
		/// order and is owned by this object.
		/// </summary>
		protected internal byte[] FKeyID;
		protected internal TElByteArrayList FKeyPackets;

		/// <summary>
		/// Lenient parsing, unlike the GOST class: unknown children, non-element nodes and
		/// foreign-namespace elements are ignored. Several PGPKeyPacket elements accumulate in
		/// order, while a repeated PGPKeyID keeps the last. The public and secret key objects are
		/// not set from the XML.
		/// </summary>
		protected internal override void LoadFromXML(TElXMLDOMNode Element)
		{
			byte[] KeyPacket = null;
			// Resetting first means a reload replaces the earlier packets rather than appending to
			// them.
			SBUtils.__Global.SetLength(ref FKeyID, 0);
			FKeyPackets.Clear();
			if (Element == null)
				throw new EElXMLError(725003, "No XML element available.");
			if ((!(Element is TElXMLDOMElement) || Element.LocalName != "PGPData") ||
				(Element.NamespaceURI != "http://www.w3.org/2000/09/xmldsig#" && Element.Prefix != "ds"))
				throw new EElXMLError(725009, "Invalid XML element.");
			try
			{
				TElXMLDOMNode CurNode = Element.FirstChild;
				while (CurNode != null)
				{
					if (CurNode.NodeType == 1 && (CurNode.NamespaceURI == "http://www.w3.org/2000/09/xmldsig#" || CurNode.Prefix == "ds"))
					{
						if (CurNode.LocalName == "PGPKeyID")
						{
							FKeyID = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement(CurNode as TElXMLDOMElement));
						}
						else if (CurNode.LocalName == "PGPKeyPacket")
						{
							KeyPacket = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement(CurNode as TElXMLDOMElement));
							FKeyPackets.Add(KeyPacket);
						}
					}
					CurNode = CurNode.NextSibling;
				}
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref KeyPacket);
			}
		}

		/// <summary>
		/// Writes PGPKeyID when IncludeDataParam is 0, even if the key ID is empty. It then writes
		/// one PGPKeyPacket per stored packet, read through the range-checked indexer. No formatter
		/// Push/Pop occurs, because each child holds only text.
		/// </summary>
		protected internal override TElXMLDOMNode SaveToXML(TElXMLDOMDocument Document, 
			TElXMLCustomFormatter Formatter = null)
		{
			TElXMLKeyInfoPGPData _this = this;
			string Str = null;
			if (Document == null)
				throw new EElXMLError(725002, "No XML document available.");
			TElXMLDOMNode Result = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "PGPData");
			try
			{
				TElXMLDOMElement ChildElement;
				if (0 == _this.IncludeDataParam)
				{
					ChildElement = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "PGPKeyID");
					Str = SBXMLUtils.__Global.ConvertToBase64String(FKeyID);
					if (Formatter != null)
						Formatter.AppendElementWithText(Result as TElXMLDOMElement, ChildElement, Str, 1);
					else
					{
						SBXMLUtils.__Global.AddTextToXMLElement(Str, ChildElement);
						Result.AppendChild(ChildElement);
					}
				}
				{
					// With an empty packet list, the stop value is -1 and the loop does not run.
					int __stop3 = FKeyPackets.Count - 1;
					for (int i = 0; i <= __stop3; i++)
					{
						ChildElement = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "PGPKeyPacket");
						Str = SBXMLUtils.__Global.ConvertToBase64String(_this[i]);
						if (Formatter != null)
							Formatter.AppendElementWithText(Result as TElXMLDOMElement, ChildElement, Str, 1);
						else
						{
							SBXMLUtils.__Global.AddTextToXMLElement(Str, ChildElement);
							Result.AppendChild(ChildElement);
						}
					}
				}
			}
			finally
			{
				SBUtils.__Global.ReleaseString(ref Str);
			}
			return Result;
		}

		protected internal int GetKeyPacketCount()
		{
			return FKeyPackets.Count;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public byte[] GetKeyPackets(int Index)
		{
			TElXMLKeyInfoPGPData _this = this;
			byte[] __result;
			if (Index >= 0 && Index < _this.KeyPacketCount)
				__result = FKeyPackets[Index];
			else
				throw new EElXMLError(724995, "Index out of bounds ({0}).", Index);
			return __result;
		}

		/// <summary>
		/// Defaults: the key ID is written on save, no keys are attached, and the packet list is
		/// empty but allocated.
		/// </summary>
		public TElXMLKeyInfoPGPData(bool OwnResources)
			: base(OwnResources)
		{
			FIncludeDataParam = 0;
			FIncludeKeyValue = true;
			FKeyPackets = new SBUtils.TElByteArrayList();
			FPublicKey = null;
			FSecretKey = null;
			FPassphrase = SBStrUtils.__Global.EmptyString;
			SBUtils.__Global.SetLength(ref FKeyID, 0);
		}

		public TElXMLKeyInfoPGPData(bool AOwnResources, TElCustomCryptoProviderManager Manager, TElCustomCryptoProvider Prov)
			: base(AOwnResources, Manager, Prov)
		{
			FIncludeDataParam = 0;
			FIncludeKeyValue = true;
			FKeyPackets = new SBUtils.TElByteArrayList();
			FPublicKey = null;
			FSecretKey = null;
			FPassphrase = SBStrUtils.__Global.EmptyString;
			SBUtils.__Global.SetLength(ref FKeyID, 0);
		}

		/// <summary>
		/// Keys are freed only when this object owns them; otherwise only the references are
		/// dropped. The packet list and key ID are always released.
		/// </summary>
		public override void Destroy()
		{
			TElXMLKeyInfoPGPData _this = this;
			if (_this.OwnResources)
			{
				{
					object __object = FPublicKey;
					SBUtils.__Global.FreeAndNil(ref __object);
					FPublicKey = (TElPGPCustomPublicKey)__object;
				}
				{
					object __object = FSecretKey;
					SBUtils.__Global.FreeAndNil(ref __object);
					FSecretKey = (TElPGPCustomSecretKey)__object;
				}
			}
			else
			{
				FPublicKey = null;
				FSecretKey = null;
			}
			{
					object __object = FKeyPackets;
					SBUtils.__Global.FreeAndNil(ref __object);
					FKeyPackets = (SBUtils.TElByteArrayList)__object;
			}
			{
				SBUtils.__Global.ReleaseArray(ref FKeyID);
				SBUtils.__Global.ReleaseString(ref FPassphrase, true);
			}
			base.Destroy();
		}

		/// <summary>
		/// Takes the key ID from PublicKey if set. Otherwise it uses the public part of a
		/// TElPGPSecretKey or TElPGPSecretSubkey held in SecretKey. With no usable key, FKeyID is
		/// left unchanged; key packets are never touched here.
		/// </summary>
		public void Update()
		{
			byte[] CurKeyID = new byte[8];
			TElPGPCustomPublicKey pubKey;
			if ((object)FPublicKey != null)
				pubKey = FPublicKey;
			else if ((object)FSecretKey != null)
			{
				if ((object)FSecretKey is TElPGPSecretKey)
					pubKey = (FSecretKey as TElPGPSecretKey).PublicKey;
				else if ((object)FSecretKey is TElPGPSecretSubkey)
					pubKey = (FSecretKey as TElPGPSecretSubkey).PublicKey;
				else
					pubKey = null;
			}
			else
				pubKey = null;
			if (pubKey != null)
			{
				CurKeyID = pubKey.KeyID();
				// FKeyID is resized to the returned ID's length before the bytes are moved. A null
				// ID gives length 0 and moves nothing.
				SBUtils.__Global.SetLength(ref FKeyID, CurKeyID == null ? 0 : CurKeyID.Length);
				SBUtils.__Global.SBMove(CurKeyID, 0, FKeyID, 0, FKeyID == null ? 0 : FKeyID.Length);
			}
		}

		public short IncludeDataParam
		{			
			get { return FIncludeDataParam; }			
			set { FIncludeDataParam = value; }		
		}		
		public bool IncludeKeyValue
		{			
			get { return FIncludeKeyValue; }			
			set { FIncludeKeyValue = value; }		
		}
		
		public TElPGPCustomPublicKey PublicKey
		{			
			get { return FPublicKey; }			
			set { FPublicKey = value; }		
		}
		
		public TElPGPCustomSecretKey SecretKey
		{			
			get { return FSecretKey; }			
			set { FSecretKey = value; }		
		}
		
		public string Passphrase
		{			
			get { return FPassphrase; }			
			set { FPassphrase = value; }		
		}

		/// <summary>
		/// Read-only, since it can change only through LoadFromXML or Update.
		/// </summary>
		public byte[] KeyID
		{			
			get { return FKeyID; }		
		}
		
		/// <summary>
		/// Delegates to GetKeyPacketCount, which is also the bound used by GetKeyPackets.
		/// </summary>
		public int KeyPacketCount
		{			
			get {
				TElXMLKeyInfoPGPData _this = this;
				return _this.GetKeyPacketCount();
			}		
		}
		
		/// <summary>
		/// IndexerName gives the generated indexer property the name KeyPackets instead of Item; it
		/// returns the same entries as GetKeyPackets.
		/// </summary>
		[IndexerName("KeyPackets")]
		public byte[] this[int Index]
		{			
			get {
				TElXMLKeyInfoPGPData _this = this;
				return _this.GetKeyPackets(Index);
			}		
		}

		public override TElXMLKeyInfoData.MetaClass GetMetaClass()
		{
			return TElXMLKeyInfoPGPData.MetaClass.fInstance;
		}

		public new class MetaClass : TElXMLKeyInfoAsymmetricData.MetaClass
		{
			internal static readonly TElXMLKeyInfoPGPData.MetaClass fInstance;

			public MetaClass()
				: base()
			{
			}

			static MetaClass()
			{
				fInstance = new TElXMLKeyInfoPGPData.MetaClass();
			}

			public static TElXMLKeyInfoPGPData.MetaClass Instance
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
					return typeof(TElXMLKeyInfoPGPData);
				}
			}

			public override object @new(bool OwnResources)
			{
				return new TElXMLKeyInfoPGPData(OwnResources);
			}

			public override object @new(bool AOwnResources, TElCustomCryptoProviderManager Manager,
				TElCustomCryptoProvider Prov)
			{
				return new TElXMLKeyInfoPGPData(AOwnResources, Manager, Prov);
			}
		}
	}
}
