/*
 * Represents an XML Signature KeyInfo element as an ordered list of key-info items, plus a key
 * name and an Id. LoadFromXML first empties the object, then walks the child nodes and picks an
 * item class from each node's namespace (or prefix) and local name, loads it and appends it.
 * SaveToXML writes Id, then KeyName, then each item in list order. SetKeyData also starts by
 * emptying the object, may derive a key-value item from a certificate or PGP key, and appends the
 * given key data last. That key data is held both in FKeyData and in the list, but ClearItems
 * never frees it.
 */
using System;
using System.Collections;
using SBUtils;
using SBConstants;
using SBXMLDefs;
using SBXMLCore;
using SBXMLTransformsWrapper;
using SBCryptoProv;
using SBCustomCertStorage;
using SBX509;
using SBPublicKeyCrypto;
using SBPGPKeys;
using SBXMLUtils;

namespace SBXMLSec
{
	/// <summary>
	/// Describes the KeyInfo element.
	/// </summary>
	internal class TElXMLKeyInfo : TElXMLCustomElement
	{
		/// <summary>
		/// Error codes passed to EElXMLError for a bad index, a null element and a wrongly named
		/// element.
		/// </summary>
		private const int ErrorIndexOutOfBounds = 724995;
		private const int ErrorElementMissing = 725003;
		private const int ErrorInvalidElement = 725009;
		/// <summary>
		/// DOM node type value for element nodes, compared with NodeType when scanning children.
		/// </summary>
		private const int XmlElementNode = 1;
		/// <summary>
		/// Values compared with Cert.PublicKeyAlgorithm in SetKeyData to choose which key-value
		/// item to build; any other value builds none.
		/// </summary>
		private const int CertAlgorithmRsa = 0;
		private const int CertAlgorithmDsa = 4;
		private const int CertAlgorithmRsaPss = 11;
		private const int CertAlgorithmRsaOaep = 12;
		private const int CertAlgorithmEc = 21;
		private const int CertAlgorithmGost94 = 24;
		private const int CertAlgorithmGost2001 = 26;

		/// <summary>
		/// Contains element's local name.
		/// </summary>
		protected internal string FName;

		/// <summary>
		/// Contains element's namespace URI.
		/// </summary>
		protected internal string FNamespaceURI;

		/// <summary>
		/// Contains element's prefix.
		/// </summary>
		protected internal string FPrefix;

		/// <summary>
		/// Contains the values held by the KeyName property.
		/// </summary>
		protected internal string FKeyName;

		/// <summary>
		/// Contains the values held by the ID property.
		/// </summary>
		protected internal string FID;

		/// <summary>
		/// Contains key data.
		/// </summary>
		protected internal TElXMLKeyInfoData FKeyData;

		/// <summary>
		/// Contains child elements.
		/// </summary>
		protected internal ArrayList FItems;

		/// <summary>
		/// Indicates the crypto provider manager to be used by the key info items.
		/// </summary>
		protected internal TElCustomCryptoProviderManager FCryptoProviderManager;

		/// <summary>
		/// Clears items.
		/// </summary>
		protected internal void ClearItems()
		{
			// The loop visits indices 0 to Count-1, for example 0, 1 and 2 for three items, and is
			// skipped when the list is empty. The extra clauses in the while test stop the loop
			// before i++ can overflow when the upper bound is near int.MaxValue.
			int iTmp0 = FItems.Count - 1;
			int i = 0;
			if (i <= (int)(iTmp0))
			{
				int iTmp2 = (int)(iTmp0);
				do
				{
					// The object set through SetKeyData is skipped, so this class never frees it;
					// Clear and Destroy only drop the reference.
					if ((!object.ReferenceEquals((TElXMLKeyInfoItem)FItems[i], FKeyData)))
					{
						(((TElXMLKeyInfoItem)FItems[i]) as TElXMLKeyInfoItem).Free();
					}
					// Each slot is nulled after its item is freed, and the whole list is then
					// emptied so Count becomes 0.
					FItems[i] = null;
				}
				while (!(i ==  iTmp2 && iTmp0 ==  int.MaxValue || i == iTmp2 + 1 && iTmp0 ==  int.MaxValue - 1 || i++ >=  iTmp2));
			}
			FItems.Clear();
		}

		/// <summary>
		/// Gets item count.
		/// </summary>
		protected internal int GetCount()
		{
			return FItems.Count;
		}

		/// <summary>
		/// Gets item.
		/// </summary>
		protected internal TElXMLKeyInfoItem GetItems(int Index)
		{
			TElXMLKeyInfoItem __result;
			// The valid range is 0 to Count-1; with two items, index 2 throws.
			if ((Index >= 0) && (Index < Count))
				__result = (((TElXMLKeyInfoItem)FItems[Index]) as TElXMLKeyInfoItem);
			else
			{
				throw new EElXMLError(ErrorIndexOutOfBounds, @"Index out of bounds ({0}).", Index);
			}

			return __result;
		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		public TElXMLKeyInfo() : base()
		{
			// These defaults drive both the name check in LoadFromXML and the element SaveToXML
			// creates.
			FName = @"KeyInfo";
			FNamespaceURI = @"http://www.w3.org/2000/09/xmldsig#";
			FPrefix = @"ds";
			FItems = new ArrayList();
			FKeyName = SBXMLDefs.__Global.EmptyXMLString;
			FID = SBXMLDefs.__Global.EmptyXMLString;
			FCryptoProviderManager = null;
			FKeyData = null;
		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		public TElXMLKeyInfo(string AKeyName) : this()
		{
			// The parameterless constructor has already set every default; only the key name is
			// replaced.
			FKeyName = AKeyName;
		}

		/// <summary>
		/// TElBase implementation.
		/// </summary>
		public override void Destroy()
		{
			object __tmpobject;
			// Items must be freed through ClearItems before the list itself is freed, so the
			// key-data object is spared.
			ClearItems();
			__tmpobject = FItems;
			SBUtils.__Global.FreeAndNil(ref __tmpobject);
			FItems = (ArrayList)__tmpobject;
			SBUtils.__Global.ReleaseString(ref FName);
			SBUtils.__Global.ReleaseString(ref FNamespaceURI);
			SBUtils.__Global.ReleaseString(ref FPrefix);
			SBUtils.__Global.ReleaseString(ref FKeyName);
			SBUtils.__Global.ReleaseString(ref FID);
			// Only the reference is dropped; the key-data object is not freed here.
			FKeyData = null;
			base.Destroy();
		}

		/// <summary>
		/// Adds the specified item to the item list.
		/// </summary>
		public int Add(TElXMLKeyInfoItem Item)
		{
			int __result;      
			// A null item is not stored and yields -1; otherwise the result is the new item's
			// index.
			if (Item != null)
				__result = FItems.Add(Item);
			else
			{
				__result = -1;
			}
        
			return __result;
		}

		/// <summary>
		/// Insert the specified item to the item list.
		/// </summary>
		public void Insert(int Index, TElXMLKeyInfoItem Item)
		{
			// A null item is silently ignored; ArrayList.Insert throws when Index is below 0 or
			// above Count.
			if (Item != null)
			{
				FItems.Insert(Index, Item);
			}
		}

		/// <summary>
		/// Deletes the specified item from the item list.
		/// </summary>
		public void Delete(int Index)
		{
			// The item is freed, not just unlinked, so references to it held elsewhere must not be
			// used afterwards.
			if ((Index >= 0) && (Index < Count))
			{
				((TElXMLKeyInfoItem)FItems[Index]).Free();
				FItems.RemoveAt(Index);
			}
			else
			{
				throw new EElXMLError(ErrorIndexOutOfBounds, @"Index out of bounds ({0}).", Index);
			}
		}

		/// <summary>
		/// Exchanges items with specified indices.
		/// </summary>
		public void Exchange(int Index1, int Index2)
		{
			// Equal indices return at once, before any range check, so Exchange(5, 5) never
			// throws.
			if (Index1 == Index2)
				return;
			// Index1 is checked first, so when both indices are invalid the error reports Index1.
			if ((Index1 >= 0) && (Index1 < Count))
			{
				if ((Index2 >= 0) && (Index2 < Count))
				{
					TElXMLKeyInfoItem Item;
					Item = ((TElXMLKeyInfoItem)FItems[Index1]);
					FItems[Index1] = ((TElXMLKeyInfoItem)FItems[Index2]);
					FItems[Index2] = Item;
				}
				else
				{
					throw new EElXMLError(ErrorIndexOutOfBounds, @"Index out of bounds ({0}).", Index2);
				}
			}
			else
			{
				throw new EElXMLError(ErrorIndexOutOfBounds, @"Index out of bounds ({0}).", Index1);
			}
		}

		/// <summary>
		/// Resets the element to default state.
		/// </summary>
		public override void Clear()
		{
			// FKeyData must be nulled after ClearItems, because ClearItems skips it when freeing.
			base.Clear();
			ClearItems();
			FKeyData = null;
			FKeyName = SBXMLDefs.__Global.EmptyXMLString;
			FID = SBXMLDefs.__Global.EmptyXMLString;
		}

		/// <summary>
		/// Indicates whether the KeyInfo element is empty.
		/// </summary>
		public bool IsEmpty()
		{
			// The element counts as empty only when it has no name, no Id, no items and no key
			// data.
			return (string.IsNullOrEmpty(FKeyName) && string.IsNullOrEmpty(FID)) && (FItems.Count == 0) && (FKeyData == null);
		}

		/// <summary>
		/// Loads the object from the specified element.
		/// </summary>
		public override void LoadFromXML(TElXMLDOMElement Element)
		{
			TElXMLDOMNode Node;
			TElXMLKeyInfoItem Item;
			// Clear runs before the null check, so even a failed load leaves the object emptied.
			Clear();
			if (Element == null)
			{
				throw new EElXMLError(ErrorElementMissing, @"No XML element available.");
			}
			// && binds tighter than ||, so the element is rejected when its local name differs, or
			// when both namespace and prefix differ; a KeyInfo element with another namespace but
			// the ds prefix is accepted.
			if ((Element.LocalName != FName) || (Element.NamespaceURI != FNamespaceURI) && (Element.Prefix != FPrefix))
			{
				throw new EElXMLError(ErrorInvalidElement, @"Invalid XML element.");
			}
			FXMLElement = Element;
			// The Id attribute is read from the element.
			FID = Element[@"Id"];
			Node = Element.FirstChild;
			while (Node != null)
			{
				Item = null;
				/* XML DSig */
				if (((Node.NodeType == XmlElementNode)) && ((Node.NamespaceURI == @"http://www.w3.org/2000/09/xmldsig#") || (Node.Prefix == @"ds")))
				{
					if (Node.LocalName == @"KeyName")
					{
						// KeyName is kept as a string rather than an item; Item stays null, so
						// nothing is added to the list for it.
						FKeyName = SBXMLUtils.__Global.GetStrictTextFromXMLElement(Node as TElXMLDOMElement);
					}
					else if (Node.LocalName == @"KeyValue")
					{
						// Each recognised child replaces Item, so the last recognised one picks
						// the class. The item then loads from the KeyValue node itself, and a
						// KeyValue with no recognised child is dropped.
						TElXMLDOMNode Node1;
						Node1 = Node.FirstChild;
						while (Node1 != null)
						{
							if ((Node1.NodeType == XmlElementNode))
							{
								if (Node1.LocalName == @"RSAKeyValue")
								{
									Item = new TElXMLKeyInfoRSAData(true, FCryptoProviderManager,
										null);
								}
								else if (Node1.LocalName == @"DSAKeyValue")
								{
									Item = new TElXMLKeyInfoDSAData(true, FCryptoProviderManager,
										null);
								}
								else if (Node1.LocalName == @"GOSTKeyValue")
								{
									Item = new TElXMLKeyInfoGOST2001Data(true, FCryptoProviderManager,
										null);
								}
								else if ((Node1.LocalName == @"ECKeyValue") || (Node1.LocalName == @"ECDSAKeyValue"))
								{
									Item = new TElXMLKeyInfoECData(true, FCryptoProviderManager,
										null);
								}
								else if (Node1.LocalName == @"DHKeyValue")
								{
									Item = new TElXMLKeyInfoDHData(true, FCryptoProviderManager,
										null);
								}
							}
							Node1 = Node1.NextSibling;
						}
					}
					else if (Node.LocalName == @"X509Data")
					{
						Item = new TElXMLKeyInfoX509Data(true, FCryptoProviderManager,
							null);
					}
					else if (Node.LocalName == @"PGPData")
					{
						Item = new TElXMLKeyInfoPGPData(true, FCryptoProviderManager,
							null);
					}
					else if (Node.LocalName == @"RetrievalMethod")
					{
						Item = new TElXMLKeyInfoRetrievalMethod();
					}
					else
					{
						// Unrecognised DSig children are kept as generic nodes, so SaveToXML
						// writes them back.
						Item = new TElXMLKeyInfoNode(false);
					}
				}
				/* XML Enc */
				else if (((Node.NodeType == XmlElementNode)) && ((Node.NamespaceURI == @"http://www.w3.org/2001/04/xmlenc#") || (Node.Prefix == @"xenc")))
				{
					if (Node.LocalName == @"AgreementMethod")
					{
						// Unlike the other items, this one gets the crypto provider manager
						// through a property after construction.
						Item = new TElXMLKeyInfoAgreementMethod();
						((Item) as TElXMLKeyInfoAgreementMethod).CryptoProviderManager = FCryptoProviderManager;
					}
					else
					{
						Item = new TElXMLKeyInfoNode(false);
					}
				}
				/* XML Enc 11 */
				else if (((Node.NodeType == XmlElementNode)) && ((Node.NamespaceURI == @"http://www.w3.org/2009/xmlenc11#") || (Node.Prefix == @"xenc11")))
				{
					if (Node.LocalName == @"DerivedKey")
					{
						Item = new TElXMLKeyInfoDerivedKeyData(true, FCryptoProviderManager,
							null);
					}
					else
					{
						Item = new TElXMLKeyInfoNode(false);
					}
				}
				else
				{
					// Elements from other namespaces and every non-element child, such as text,
					// become generic nodes.
					Item = new TElXMLKeyInfoNode(false);
				}
				if (Item != null)
				{
					// If an item fails to load, it is freed and the exception is rethrown. Items
					// added earlier stay in the list.
					try
					{
						Item.LoadFromXML(Node);
					}
					catch (Exception)
					{
						Object __tmpobject;
						__tmpobject = Item;
						SBUtils.__Global.FreeAndNil(ref __tmpobject);
						Item = (TElXMLKeyInfoItem)__tmpobject;
						throw;
					}
					Add(Item);
				}
				Node = Node.NextSibling;
			}
		}

		/// <summary>
		/// Saves the object to a new XML element.
		/// </summary>
		public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
		{
			TElXMLDOMElement __result;
			TElXMLDOMElement KeyNameElement;
			TElXMLDOMNode Node;
			TElXMLKeyInfoItem Item;
			// The element is created from the stored namespace and name only; FPrefix is not
			// applied here.
			__result = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = __result;
			try
			{
				// Id and KeyName are written only when they are non-empty, and KeyName always
				// precedes the items.
				if (!string.IsNullOrEmpty(FID))
				{
					__result[@"Id"] = FID;
				}
				if (!string.IsNullOrEmpty(FKeyName))
				{
					KeyNameElement = Document.CreateElementNS(@"http://www.w3.org/2000/09/xmldsig#", @"KeyName");
					if (Formatter != null)
						Formatter.AppendElementWithText(__result, KeyNameElement, FKeyName, 0);
					else
					{
						SBXMLUtils.__Global.AddTextToXMLElement(FKeyName, KeyNameElement);
						__result.AppendChild(KeyNameElement);
					}
				}
				int iTmp0 = FItems.Count - 1;
				int i = 0;
				if (i <= (int)(iTmp0))
				{
					int iTmp2 = (int)(iTmp0);
					do
					{
						Item = ((TElXMLKeyInfoItem)FItems[i]);
						// Push and Pop bracket each item's SaveToXML call, with this element on
						// the formatter's stack.
						if (Formatter != null)
						{
							Formatter.Push(__result);
						}
						Node = Item.SaveToXML(Document, Formatter);
						if (Formatter != null)
						{
							Formatter.Pop();
						}
						// An item that returns null contributes nothing. With a formatter, only
						// element nodes go through AppendElement; other nodes are appended
						// directly.
						if (Node != null)
						{
							if ((Formatter != null) && ((Node) is TElXMLDOMElement))
							{
								Formatter.AppendElement(__result, (((Node) as TElXMLDOMElement)));
							}
							else
							{
								__result.AppendChild(Node);
							}
						}
					}
					while (!(i ==  iTmp2 && iTmp0 ==  int.MaxValue || i == iTmp2 + 1 && iTmp0 ==  int.MaxValue - 1 || i++ >=  iTmp2));
				}
			}
			catch (Exception)
			{
				// On failure, the partly built element is freed and the exception is rethrown.
				Object __tmpobject;
				__tmpobject = __result;
				SBUtils.__Global.FreeAndNil(ref __tmpobject);
				__result = (TElXMLDOMElement)__tmpobject;
				throw;
			}
        
			return __result;
		}

		/// <summary>
		/// Extracts all the certificates from the structure to the storage specified.
		/// </summary>
		public void ExtractAllCertificates(TElCustomCertStorage Storage)
		{
			// Only X509Data items contribute. A certificate already in Storage (IndexOf >= 0) is
			// not added again, and any attached storage is exported wholesale.
			int iTmp3 = FItems.Count - 1;
			int i = 0;
			if (i <= (int)(iTmp3))
			{
				int iTmp5 = (int)(iTmp3);
				do
				{
					if (((TElXMLKeyInfoItem)FItems[i]) is TElXMLKeyInfoX509Data)
					{
						TElXMLKeyInfoX509Data X509Data = ((TElXMLKeyInfoItem)FItems[i]) as TElXMLKeyInfoX509Data;
						if ((X509Data.Certificate != null) && (Storage.IndexOf(X509Data.Certificate) < 0))
						{
							Storage.Add(X509Data.Certificate, true);
						}
						if (X509Data.CertStorage != null)
						{
							X509Data.CertStorage.ExportTo(Storage);
						}
					}
				}
				while (!(i ==  iTmp5 && iTmp3 ==  int.MaxValue || i == iTmp5 + 1 && iTmp3 ==  int.MaxValue - 1 || i++ >=  iTmp5));
			}
		}

		/// <summary>
		/// Sets the key data to the key info element.
		/// </summary>
		public void SetKeyData(TElXMLKeyInfoData KeyData)
		{
			// Clear discards earlier items, key name and Id, so each call replaces the whole
			// content.
			Clear();
			FKeyData = KeyData;
			// RSA and DSA data are refreshed with Update; EC data is added without Update.
			if ((KeyData) is TElXMLKeyInfoRSAData)
			{
				(((FKeyData) as TElXMLKeyInfoRSAData)).Update();
			}
			else if ((KeyData) is TElXMLKeyInfoDSAData)
			{
				(((FKeyData) as TElXMLKeyInfoDSAData)).Update();
			}
			else if ((KeyData) is TElXMLKeyInfoECData)
			{
			}
			else if ((KeyData) is TElXMLKeyInfoX509Data)
			{
				TElXMLKeyInfoX509Data X509Data = ((FKeyData) as TElXMLKeyInfoX509Data);
				X509Data.Update();
				TElX509Certificate Certificate;
				// The source certificate is chosen in this order: the explicit Certificate, else
				// the certificate at the first chain's index, else the first stored certificate,
				// else none.
				if (X509Data.Certificate != null)
					Certificate = X509Data.Certificate;
				else if ((X509Data.CertStorage != null) && (X509Data.CertStorage.Count > 0))
				{
					if (X509Data.CertStorage.ChainCount > 0)
						Certificate = X509Data.CertStorage[X509Data.CertStorage.get_Chains(0)];
					else
						Certificate = X509Data.CertStorage[0];
				}
				else
				{
					Certificate = null;
				}
				// A key-value item is generated only when IncludeKeyValue is set and a certificate
				// was found.
				if ((Certificate != null) && (X509Data.IncludeKeyValue))
				{
					TElX509Certificate Cert;
					// The certificate is cloned into a temporary copy whose key material is copied
					// by Assign. The copy is freed in finally, whatever happens.
					Cert = new TElX509Certificate((TSBComponentBase)null);
					Cert.CryptoProviderManager = FCryptoProviderManager;
					try
					{
						Certificate.Clone(Cert, false);
						if ((Cert.PublicKeyAlgorithm == CertAlgorithmDsa))
						{
							TElXMLKeyInfoDSAData DSAData;
							DSAData = new TElXMLKeyInfoDSAData(true, FCryptoProviderManager,
								null);
							DSAData.FDSAKeyMaterial.Assign(Cert.KeyMaterial);
							DSAData.Update();
							// The generated item is added before the key data, which is appended
							// last, so KeyValue precedes X509Data in the output.
							// FGeneratedKeyValue records which item was generated.
							Add(DSAData);
							X509Data.FGeneratedKeyValue = DSAData;
						}
						else if ((Cert.PublicKeyAlgorithm == CertAlgorithmGost94) || (Cert.PublicKeyAlgorithm == CertAlgorithmGost2001))
						{
							TElXMLKeyInfoGOST2001Data GOSTData;
							GOSTData = new TElXMLKeyInfoGOST2001Data(true, FCryptoProviderManager,
								null);
							GOSTData.FGOST2001KeyMaterial.Assign(Cert.KeyMaterial);
							GOSTData.Update();
							Add(GOSTData);
							X509Data.FGeneratedKeyValue = GOSTData;
						}
						else if ((Cert.PublicKeyAlgorithm == CertAlgorithmEc))
						{
							TElXMLKeyInfoECData ECData;
							ECData = new TElXMLKeyInfoECData(true, FCryptoProviderManager,
								null);
							ECData.FECKeyMaterial.Assign(Cert.KeyMaterial);
							Add(ECData);
							X509Data.FGeneratedKeyValue = ECData;
						}
						else if ((Cert.PublicKeyAlgorithm == CertAlgorithmRsa) || (Cert.PublicKeyAlgorithm == CertAlgorithmRsaOaep) || (Cert.PublicKeyAlgorithm == CertAlgorithmRsaPss))
						{
							TElXMLKeyInfoRSAData RSAData;
							RSAData = new TElXMLKeyInfoRSAData(true, FCryptoProviderManager,
								null);
							RSAData.FRSAKeyMaterial.Assign(Cert.KeyMaterial);
							RSAData.Update();
							Add(RSAData);
							X509Data.FGeneratedKeyValue = RSAData;
						}
					}
					finally
					{
						Object __tmpobject;
						__tmpobject = Cert;
						SBUtils.__Global.FreeAndNil(ref __tmpobject);
						Cert = (TElX509Certificate)__tmpobject;
					}
				}
			}
			else if ((KeyData) is TElXMLKeyInfoPGPData)
			{
				(((FKeyData) as TElXMLKeyInfoPGPData)).Update();
				TElPGPCustomPublicKey PublicKey;
				// The public key comes from FPublicKey, else from the secret key or secret subkey;
				// any other kind of secret key yields none.
				if (((KeyData) as TElXMLKeyInfoPGPData).FPublicKey != null)
					PublicKey = ((KeyData) as TElXMLKeyInfoPGPData).FPublicKey;
				else if (((KeyData) as TElXMLKeyInfoPGPData).FSecretKey != null)
				{
					if (((KeyData) as TElXMLKeyInfoPGPData).FSecretKey is TElPGPSecretKey)
						PublicKey = ((((KeyData) as TElXMLKeyInfoPGPData).FSecretKey) as TElPGPSecretKey).PublicKey;
					else if (((KeyData) as TElXMLKeyInfoPGPData).FSecretKey is TElPGPSecretSubkey)
						PublicKey = ((((KeyData) as TElXMLKeyInfoPGPData).FSecretKey) as TElPGPSecretSubkey).PublicKey;
					else
					{
						PublicKey = null;
					}
				}
				else
				{
					PublicKey = null;
				}
				if (PublicKey != null && ((FKeyData) as TElXMLKeyInfoPGPData).IncludeKeyValue)
				{
					TElPublicKeyMaterial PublicKeyMaterial;
					// For DSA or RSA material, the new item's own material is freed and replaced
					// by the exported object, which the item then holds. Any other exported
					// material is freed and no item is made.
					PublicKeyMaterial = PublicKey.ExportKeyMaterial();
					if (((PublicKeyMaterial) is TElDSAKeyMaterial))
					{
						TElXMLKeyInfoDSAData DSAData;
						DSAData = new TElXMLKeyInfoDSAData(true, FCryptoProviderManager,
							null);
						Object __tmpobject;
						__tmpobject = DSAData.FDSAKeyMaterial;
						SBUtils.__Global.FreeAndNil(ref __tmpobject);
						DSAData.FDSAKeyMaterial = (TElDSAKeyMaterial)__tmpobject;
						DSAData.FDSAKeyMaterial = (((PublicKeyMaterial) as TElDSAKeyMaterial));
						DSAData.Update();
						Add(DSAData);
					}
					else if (((PublicKeyMaterial) is TElRSAKeyMaterial))
					{
						TElXMLKeyInfoRSAData RSAData;
						RSAData = new TElXMLKeyInfoRSAData(true, FCryptoProviderManager,
							null);
						Object __tmpobject;
						__tmpobject = RSAData.FRSAKeyMaterial;
						SBUtils.__Global.FreeAndNil(ref __tmpobject);
						RSAData.FRSAKeyMaterial = (TElRSAKeyMaterial)__tmpobject;
						RSAData.FRSAKeyMaterial = (((PublicKeyMaterial) as TElRSAKeyMaterial));
						RSAData.Update();
						Add(RSAData);
					}
					else
					{
						Object __tmpobject;
						__tmpobject = PublicKeyMaterial;
						SBUtils.__Global.FreeAndNil(ref __tmpobject);
						PublicKeyMaterial = (TElPublicKeyMaterial)__tmpobject;
					}
				}
			}
			// The key data is appended after any generated items. Add ignores null, so
			// SetKeyData(null) just clears the element.
			Add(KeyData);
		}
        
		/// <summary>
		/// Item count.
		/// </summary>
		public int Count
		{
			get
			{
				// Count reads the live list size through GetCount.
				return GetCount();
			}
		}
		/// <summary>
		/// Items.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Items")]
		public TElXMLKeyInfoItem this[int Index]
		{
			get
			{
				// Reads are range-checked by GetItems and throw EElXMLError on a bad index.
				return GetItems(Index);
			}
		}

		/// <summary>
		/// Items (default property).
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public TElXMLKeyInfoItem get_ItemsDefault(int Index)
		{
			// This is the same range-checked lookup as the indexer.
			return GetItems(Index);
		}
        
		/// <summary>
		/// Indicates the crypto provider manager to be used by the key info items.
		/// </summary>
		public TElCustomCryptoProviderManager CryptoProviderManager
		{
			get
			{
				// The manager is passed only to items created after it is set, by LoadFromXML and
				// SetKeyData, so it must be set before those calls.
				return FCryptoProviderManager;
			}
			set
			{
				FCryptoProviderManager = value;
			}
		}

		/// <summary>
		/// Contains the key name associated with the signing key.
		/// </summary>
		public string KeyName
		{
			get
			{
				return FKeyName;
			}
			set
			{
				// No check is made here; SaveToXML and IsEmpty treat a null or empty name as
				// absent.
				FKeyName = value;
			}
		}

		/// <summary>
		/// Contains element identifier.
		/// </summary>
		public string ID
		{
			get
			{
				return FID;
			}
			set
			{
				// No check is made here; a null or empty Id is not written by SaveToXML.
				FID = value;
			}
		}

	}
}
