/*
 * Converts elliptic-curve public key material between a TElECKeyMaterial object and a ds:KeyValue
 * XML element. It handles two forms: the XML Signature 1.1 ECKeyValue form, and the ECDSAKeyValue
 * form in the xmldsig-more namespace. LoadFromXML clears the key material, works out which form is
 * present, and fills in the curve reference or the explicit domain parameters and the public
 * point. It also records the form and flags, so SaveToXML can later write the same shape back.
 * SaveToXML builds the tree either by appending children directly or, when a formatter is given,
 * through paired Push/Pop calls. ReadFieldElement and WriteFieldElement handle the typed field
 * elements used only by the ECDSAKeyValue form.
 */
using System;
namespace SBXMLSec
{

	using TElECKeyMaterial = SBPublicKeyCrypto.TElECKeyMaterial;

	using SBXMLDefs;

	using SBXMLUtils;

	using SBXMLCore;

	using SBConstants;

	using SBUtils;

	/// <summary>
	/// Owns one TElECKeyMaterial, created in either constructor and freed in Destroy. It also holds
	/// the settings that decide which XML form, curve description and field encoding SaveToXML
	/// emits; LoadFromXML overwrites most of them from the parsed element.
	/// </summary>
	internal class TElXMLKeyInfoECData : TElXMLKeyInfoAsymmetricData
	{
		// @summary A class with meta class information for XML Key Info EC Data.
		// @seealso TElInternalObject.MetaClass
		// @seealso TElXMLKeyInfoECData
		new public class MetaClass : TElXMLKeyInfoAsymmetricData.MetaClass
		{
			// @summary The single instance of the TElXMLKeyInfoECData.MetaClass class.
			// @remarks The single instance of the TElXMLKeyInfoECData.MetaClass class.
			// This field is automatically initialized by the class constructor.
			internal static readonly MetaClass fInstance;

			// @summary A constructor for TElXMLKeyInfoECData.MetaClass.
			// @remarks A constructor for TElXMLKeyInfoECData.MetaClass.
			// This constructor is used by the static constructor of the
			// TElXMLKeyInfoECData.MetaClass class and should never be called again.
			public MetaClass()
			{
			}

			// @summary A property to access the instance of TElXMLKeyInfoECData.MetaClass.
			// @remarks Property Instance is used to access the single instance of the
			// TElXMLKeyInfoECData.MetaClass class.
			// @returns The single instance of the TElXMLKeyInfoECData.MetaClass class.
			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			// @summary Retrieves the actual class associated with this meta class.
			// @remarks In this class, the ActualType property is overridden to return the actual
			// type of the associated class, i.e. TElXMLKeyInfoECData.
			public override Type ActualType
			{
				get
				{
					return typeof(TElXMLKeyInfoECData);
				}
			}

			// @summary A static constructor to initialize meta class information.
			// @remarks A static constructor to initialize meta class information.
			// Static constructor is automatically called by the .NET runtime when the class is
			// initialized.
			static MetaClass()
			{
				fInstance = new MetaClass();
			}

			/// <summary>
			/// Factory used through the meta class to create an instance by type. The ownership
			/// flag is passed straight to the matching constructor.
			/// </summary>
			public override object @new(bool AOwnResources)
			{
				return new TElXMLKeyInfoECData(AOwnResources);
			}

			/// <summary>
			/// Same factory, but the crypto provider manager and provider are forwarded so that the
			/// new key material is bound to them.
			/// </summary>
			public override object @new(bool AOwnResources, SBCryptoProv.TElCustomCryptoProviderManager AManager, SBCryptoProv.TElCustomCryptoProvider AProvider)
			{
				return new TElXMLKeyInfoECData(AOwnResources, AManager, AProvider);
			}
		}

		/// <summary>
		/// The key material read and written by this object. It is created in the constructors,
		/// exposed through ECKeyMaterial and freed in Destroy, so callers must not free it
		/// themselves.
		/// </summary>
		protected internal TElECKeyMaterial FECKeyMaterial;
		/// <summary>
		/// Prefix that SaveToXML registers with AddPrefixes on the ECDSAKeyValue element; it
		/// defaults to "ecdsa". Parsing does not depend on it: lookups try the namespace and the
		/// fixed prefix "ecdsa".
		/// </summary>
		protected internal string FECDSAPrefix;
		/// <summary>
		/// Prefix that SaveToXML registers on the ECKeyValue element; it defaults to "dsig11".
		/// </summary>
		protected internal string FDSIG11Prefix;
		/// <summary>
		/// The value 1 makes SaveToXML write the ECKeyValue form. Any other value selects the
		/// ECDSAKeyValue form. LoadFromXML stores 1 or 0 according to the element it found.
		/// </summary>
		protected internal short FKeyValueFormat;
		/// <summary>
		/// Chooses how WriteFieldElement encodes values: 0 gives PrimeFieldElemType and 1 gives
		/// CharTwoFieldElemType, and any other value makes saving in the ECDSAKeyValue form throw.
		/// LoadFromXML never changes it.
		/// </summary>
		protected internal short FPrimeNumberType;
		/// <summary>
		/// Consulted only when saving the ECDSAKeyValue form: when false, no DomainParameters
		/// element is written. The ECKeyValue form always writes a curve description.
		/// </summary>
		protected internal bool FIncludeDomainParameters;
		/// <summary>
		/// When true, SaveToXML writes explicit parameters even if a curve OID is set. Explicit
		/// parameters are also written whenever the curve OID is empty.
		/// </summary>
		protected internal bool FUseExplicitParameters;

		protected internal override void LoadFromXML(TElXMLDOMNode Element)
		{
			// Cleared before any validation, so a load that throws still leaves the key material
			// empty rather than holding stale values.
			FECKeyMaterial.Clear();

			if (Element == null)
			{
				throw new EElXMLError(725003, "No XML element available.");
			}

			// The element must be a DOM element named KeyValue, and either be in the dsig
			// namespace or carry the prefix "ds". For example, <ds:KeyValue> bound to some other
			// namespace is still accepted because of its prefix.
			if (!(Element is TElXMLDOMElement) || (Element.LocalName != "KeyValue") || ((Element.NamespaceURI != "http://www.w3.org/2000/09/xmldsig#") && (Element.Prefix != "ds")))
			{
				throw new EElXMLError(725009, "Invalid XML element.");
			}

			// Reused as the scratch buffer for decoded values on both branches and released once
			// at the end.
			byte[] tmp = SBUtils.__Global.EmptyArray();
			// Both flags are reset so that they reflect only what this element contains. If
			// neither a curve reference nor parameters are present, both stay false.
			FIncludeDomainParameters = false;
			FUseExplicitParameters = false;

			// The ECKeyValue form is tried first. If an element contains both forms, ECDSAKeyValue
			// is ignored.
			var dsig11KeyValue = SBXMLUtils.__Global.FindChildElement(Element as TElXMLDOMElement, "ECKeyValue", "http://www.w3.org/2009/xmldsig11#", "dsig11");
			if (dsig11KeyValue != null)
			{
				this.FKeyValueFormat = 1; // DSIG 1.1, 20

				var curve = SBXMLUtils.__Global.FindChildElement(dsig11KeyValue, "NamedCurve", "http://www.w3.org/2009/xmldsig11#", "dsig11");
				if (curve != null)
				{
					this.FIncludeDomainParameters = true;
					// The 1.1 form carries the curve in the URI attribute. Contrast this with the
					// "URN" attribute used by the ECDSAKeyValue form further down.
					this.FECKeyMaterial.CurveOID = __Global.URNStrToOID(curve["URI"]);
				}
				else
				{
					var ecParameters = SBXMLUtils.__Global.FindChildElement(dsig11KeyValue, "ECParameters", "http://www.w3.org/2009/xmldsig11#", "dsig11");
					if (ecParameters != null)
					{
						// Explicit parameters set both flags. This lets SaveToXML reproduce an
						// explicit description instead of falling back to a named curve.
						this.FUseExplicitParameters = true;
						this.FIncludeDomainParameters = true;

						var fieldId = SBXMLUtils.__Global.FindChildElement(ecParameters, "FieldID", "http://www.w3.org/2009/xmldsig11#", "dsig11");

						if (fieldId != null)
						{
							curve = SBXMLUtils.__Global.FindChildElement(fieldId, "Prime", "http://www.w3.org/2009/xmldsig11#", "dsig11");

							if (curve != null)
							{
								// A Prime child selects the field type that SaveToXML writes back
								// as Prime. Its P value is Base64 text.
								FECKeyMaterial.FieldType = 0x6001;

								var p = SBXMLUtils.__Global.FindChildElement(curve, "P", "http://www.w3.org/2009/xmldsig11#", "dsig11");
								if (p != null)
								{
									FECKeyMaterial.P = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement(p));
								}
							}
							else
							{
								// Any FieldID without Prime is treated as a characteristic-two
								// field, even if none of GnB, TnB or PnB is found. In that case M
								// and the K values stay at their cleared state.
								FECKeyMaterial.FieldType = 0x6002;

								curve = SBXMLUtils.__Global.FindChildElement(fieldId, "GnB", "http://www.w3.org/2009/xmldsig11#", "dsig11");

								if (curve != null)
								{
									var m = SBXMLUtils.__Global.FindChildElement(curve, "M", "http://www.w3.org/2009/xmldsig11#", "dsig11");

									// Integers go through StrToIntDef with default 0 after
									// trimming. For example, " 163 " becomes 163, while
									// non-numeric text silently becomes 0.
									if (m != null)
										FECKeyMaterial.M = SBStrUtils.__Global.StrToIntDef(SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(m)), 0);
								}
								else
								{
									curve = SBXMLUtils.__Global.FindChildElement(fieldId, "TnB", "http://www.w3.org/2009/xmldsig11#", "dsig11");

									if (curve != null)
									{
										var k = SBXMLUtils.__Global.FindChildElement(curve, "K", "http://www.w3.org/2009/xmldsig11#", "dsig11");

										if (k != null)
											FECKeyMaterial.K1 = SBStrUtils.__Global.StrToIntDef(SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(k)), 0);
									}
									else
									{
										curve = SBXMLUtils.__Global.FindChildElement(fieldId, "PnB", "http://www.w3.org/2009/xmldsig11#", "dsig11");

										if (curve != null)
										{
											var k1 = SBXMLUtils.__Global.FindChildElement(curve, "K1", "http://www.w3.org/2009/xmldsig11#", "dsig11");

											if (k1 != null)
												FECKeyMaterial.K1 = SBStrUtils.__Global.StrToIntDef(SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(k1)), 0);

											var k2 = SBXMLUtils.__Global.FindChildElement(curve, "K2", "http://www.w3.org/2009/xmldsig11#", "dsig11");

											if (k2 != null)
												FECKeyMaterial.K2 = SBStrUtils.__Global.StrToIntDef(SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(k2)), 0);

											var k3 = SBXMLUtils.__Global.FindChildElement(curve, "K3", "http://www.w3.org/2009/xmldsig11#", "dsig11");

											if (k3 != null)
												FECKeyMaterial.K3 = SBStrUtils.__Global.StrToIntDef(SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(k3)), 0);
										}
									}
								}

							}
						}

						// Curve, Base, Order, CoFactor and ValidationData are read independently
						// of FieldID. Any of them may be absent, in which case the matching key
						// material value keeps its cleared state.
						curve = SBXMLUtils.__Global.FindChildElement(ecParameters, "Curve", "http://www.w3.org/2009/xmldsig11#", "dsig11");

						if (curve != null)
						{
							var a = SBXMLUtils.__Global.FindChildElement(curve, "A", "http://www.w3.org/2009/xmldsig11#", "dsig11");
							if (a != null)
							{
								FECKeyMaterial.A = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement(a));
							}

							var b = SBXMLUtils.__Global.FindChildElement(curve, "B", "http://www.w3.org/2009/xmldsig11#", "dsig11");
							if (b != null)
							{
								FECKeyMaterial.B = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement(b));
							}
						}

						var basePt = SBXMLUtils.__Global.FindChildElement(ecParameters, "Base", "http://www.w3.org/2009/xmldsig11#", "dsig11");
						if (basePt != null)
						{
							FECKeyMaterial.Base = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement(basePt));
						}

						var order = SBXMLUtils.__Global.FindChildElement(ecParameters, "Order", "http://www.w3.org/2009/xmldsig11#", "dsig11");
						if (order != null)
						{
							FECKeyMaterial.N = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement(order));
						}

						var cofactor = SBXMLUtils.__Global.FindChildElement(ecParameters, "CoFactor", "http://www.w3.org/2009/xmldsig11#", "dsig11");
						if (cofactor != null)
						{
							// The cofactor is a plain integer, not Base64. Missing or unparsable
							// text leaves H at 0, and SaveToXML then omits CoFactor.
							FECKeyMaterial.H = SBStrUtils.__Global.StrToIntDef(SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(cofactor)), 0);
						}

						var seed = SBXMLUtils.__Global.FindChildElement(ecParameters, "ValidationData", "http://www.w3.org/2009/xmldsig11#", "dsig11");
						if (seed != null)
						{
							// The hash algorithm is set only when the attribute exists. Its
							// urn:oid text is turned into an OID and then mapped to the library's
							// hash algorithm constant.
							if (seed.HasAttribute("hashAlgorithm"))
								FECKeyMaterial.HashAlgorithm = SBConstants.__Global.GetHashAlgorithmByOID(__Global.URNStrToOID(seed["hashAlgorithm"]));

							var seedval = SBXMLUtils.__Global.FindChildElement(seed, "seed", "http://www.w3.org/2009/xmldsig11#", "dsig11");

							if (seedval != null)
							{
								FECKeyMaterial.Seed = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement(seedval));
							}
						}
					}
				}

				var dsig11PublicKey = SBXMLUtils.__Global.FindChildElement(dsig11KeyValue, "PublicKey", "http://www.w3.org/2009/xmldsig11#", "dsig11");
				if (dsig11PublicKey != null)
				{
					// The public key is Base64 text. It is handed whole to LoadPublic, which
					// decodes the point itself.
					tmp = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement(dsig11PublicKey));
					// A null decode result is passed on with length 0 instead of dereferencing it.
					FECKeyMaterial.LoadPublic(tmp, 0, tmp == null ? 0 : tmp.Length);
				}
			}
			else
			{
				// Reached only when there is no ECKeyValue. An element that has neither form
				// throws.
				var dsigmoreKeyValue = SBXMLUtils.__Global.FindChildElement((Element as TElXMLDOMElement), "ECDSAKeyValue", "http://www.w3.org/2001/04/xmldsig-more#", "ecdsa");
				if (dsigmoreKeyValue == null)
				{
					throw new EElXMLError(725010, "XML element '{0}' not found.", "ECKeyValue/ECDSAKeyValue");
				}

				this.FKeyValueFormat = 0; // DSIG 1.1, 20

				// In this form DomainParameters is optional. Without it both flags stay false, and
				// only PublicKey, if present, is read.
				var domainParams = SBXMLUtils.__Global.FindChildElement(dsigmoreKeyValue, "DomainParameters", "http://www.w3.org/2001/04/xmldsig-more#", "ecdsa");

				if (domainParams != null)
				{
					this.FIncludeDomainParameters = true;

					var explicitParams = SBXMLUtils.__Global.FindChildElement(domainParams, "ExplicitParams", "http://www.w3.org/2001/04/xmldsig-more#", "ecdsa");

					if (explicitParams != null)
					{
						FUseExplicitParameters = true;

						var fieldId = SBXMLUtils.__Global.FindChildElement(explicitParams, "FieldParams", "http://www.w3.org/2001/04/xmldsig-more#", "ecdsa");

						if (fieldId != null)
						{
							// A P child alone decides between the two field types. The xsi:type
							// attribute that SaveToXML writes on FieldParams is not consulted
							// here.
							var p = SBXMLUtils.__Global.FindChildElement(fieldId, "P", "http://www.w3.org/2001/04/xmldsig-more#", "ecdsa");

							if (p != null)
							{
								FECKeyMaterial.FieldType = 0x6001;
								// Unlike the 1.1 form, P and Order here are big-integer text
								// converted with ConvertBigIntToBinary, not Base64.
								FECKeyMaterial.P = SBXMLUtils.__Global.ConvertBigIntToBinary(SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(p)), false);
							}
							else
							{
								FECKeyMaterial.FieldType = 0x6002;

								var m = SBXMLUtils.__Global.FindChildElement(fieldId, "M", "http://www.w3.org/2001/04/xmldsig-more#", "ecdsa");
								if (m != null)
									FECKeyMaterial.M = SBStrUtils.__Global.StrToIntDef(SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(m)), 0);

								// used only for TrinomialBasis
								var k = SBXMLUtils.__Global.FindChildElement(fieldId, "K", "http://www.w3.org/2001/04/xmldsig-more#", "ecdsa");
								if (k != null)
									FECKeyMaterial.K1 = SBStrUtils.__Global.StrToIntDef(SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(k)), 0);

								// used only for PentanomialBasis
								var k1 = SBXMLUtils.__Global.FindChildElement(fieldId, "K1", "http://www.w3.org/2001/04/xmldsig-more#", "ecdsa");
								// Read after K. If both K and K1 are present, K1 overwrites the
								// value taken from K.
								if (k1 != null)
									FECKeyMaterial.K1 = SBStrUtils.__Global.StrToIntDef(SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(k1)), 0);

								var k2 = SBXMLUtils.__Global.FindChildElement(fieldId, "K2", "http://www.w3.org/2001/04/xmldsig-more#", "ecdsa");
								if (k2 != null)
									FECKeyMaterial.K2 = SBStrUtils.__Global.StrToIntDef(SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(k2)), 0);

								var k3 = SBXMLUtils.__Global.FindChildElement(fieldId, "K3", "http://www.w3.org/2001/04/xmldsig-more#", "ecdsa");
								if (k3 != null)
									FECKeyMaterial.K3 = SBStrUtils.__Global.StrToIntDef(SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(k3)), 0);
							}
						}

						var curve = SBXMLUtils.__Global.FindChildElement(explicitParams, "CurveParams", "http://www.w3.org/2001/04/xmldsig-more#", "ecdsa");

						if (curve != null)
						{
							// ReadFieldElement returns an empty array for a missing child. The
							// length check therefore keeps A and B unassigned instead of storing
							// empty values.
							tmp = this.ReadFieldElement(curve, "A");
							if (tmp != null && tmp.Length > 0)
								FECKeyMaterial.A = tmp;

							tmp = this.ReadFieldElement(curve, "B");
							if (tmp != null && tmp.Length > 0)
								FECKeyMaterial.B = tmp;

							var seed = SBXMLUtils.__Global.FindChildElement(curve, "Seed", "http://www.w3.org/2001/04/xmldsig-more#", "ecdsa");
							if (seed != null)
							{
								// In this form the seed is hex text, whereas the 1.1 form stores
								// it as Base64.
								FECKeyMaterial.Seed = SBXMLUtils.__Global.ConvertHexToBinary(SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(seed)));
							}
						}

						var basePt = SBXMLUtils.__Global.FindChildElement(explicitParams, "BasePointParams", "http://www.w3.org/2001/04/xmldsig-more#", "ecdsa");

						if (basePt != null)
						{
							var pt = SBXMLUtils.__Global.FindChildElement(basePt, "BasePoint", "http://www.w3.org/2001/04/xmldsig-more#", "ecdsa");

							if (pt != null)
							{
								// The base point's coordinates go into X and Y of the key
								// material. The public point uses QX and QY below.
								tmp = this.ReadFieldElement(pt, "X");
								if (tmp != null && tmp.Length > 0)
									FECKeyMaterial.X = tmp;

								tmp = this.ReadFieldElement(pt, "Y");
								if (tmp != null && tmp.Length > 0)
									FECKeyMaterial.Y = tmp;
							}

							var order = SBXMLUtils.__Global.FindChildElement(basePt, "Order", "http://www.w3.org/2001/04/xmldsig-more#", "ecdsa");
							if (order != null)
							{
								FECKeyMaterial.N = SBXMLUtils.__Global.ConvertBigIntToBinary(SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(order)), false);
							}

							var cofactor = SBXMLUtils.__Global.FindChildElement(basePt, "Cofactor", "http://www.w3.org/2001/04/xmldsig-more#", "ecdsa");
							if (cofactor != null)
							{
								FECKeyMaterial.H = SBStrUtils.__Global.StrToIntDef(SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(cofactor)), 0);
							}
						}
					}
					else
					{
						var curve = SBXMLUtils.__Global.FindChildElement(domainParams, "NamedCurve", "http://www.w3.org/2001/04/xmldsig-more#", "ecdsa");

						if (curve != null)
						{
							// The ECDSAKeyValue form reads the curve from the "URN" attribute, not
							// "URI".
							FECKeyMaterial.CurveOID = __Global.URNStrToOID(curve["URN"]);
						}
					}
				}

				var dsigmorePublicKey = SBXMLUtils.__Global.FindChildElement(dsigmoreKeyValue, "PublicKey", "http://www.w3.org/2001/04/xmldsig-more#", "ecdsa");
				if (dsigmorePublicKey != null)
				{
					// The public point's coordinates are typed field elements. Each is decoded
					// according to its own xsi:type by ReadFieldElement.
					tmp = this.ReadFieldElement(dsigmorePublicKey, "X");
					if (tmp != null && tmp.Length > 0)
						FECKeyMaterial.QX = tmp;

					tmp = this.ReadFieldElement(dsigmorePublicKey, "Y");
					if (tmp != null && tmp.Length > 0)
						FECKeyMaterial.QY = tmp;
				}
			}

			// Releases whichever buffer tmp last referenced. This is the initial empty array if no
			// value was decoded.
			SBUtils.__Global.ReleaseArray(ref tmp);
		}

		protected internal override TElXMLDOMNode SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter = null)
		{
			if (Document == null)
			{
				throw new EElXMLError(725002, "No XML document available.");
			}

			// The returned wrapper is always a KeyValue element in the dsig namespace, whichever
			// inner form is chosen.
			var result = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "KeyValue");

			if (FKeyValueFormat == 1)
			{
				// DSIG 1.1, 20
				TElXMLDOMElement dsig11KeyValue = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "ECKeyValue");
				// The configured prefix is bound to the dsig11 namespace on the inner element.
				SBXMLUtils.__Global.AddPrefixes(dsig11KeyValue, FDSIG11Prefix, "http://www.w3.org/2009/xmldsig11#");

				if (Formatter != null)
				{
					// Opens the formatter level for KeyValue. It is closed by the Pop in the
					// finally block, which then attaches ECKeyValue.
					Formatter.Push(result as TElXMLDOMElement);
				}

				try
				{
					// In this form a curve description is always written. A non-empty OID without
					// the explicit flag gives NamedCurve; otherwise ECParameters is built from the
					// key material.
					if (!FUseExplicitParameters && FECKeyMaterial.CurveOID != null && FECKeyMaterial.CurveOID.Length != 0)
					{
						TElXMLDOMElement curve = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "NamedCurve");
						// The OID is written as urn:oid: followed by its dotted text, which
						// LoadFromXML turns back into an OID with URNStrToOID.
						curve["URI"] = "urn:oid:" + SBStrUtils.__Global.OIDToStr(FECKeyMaterial.CurveOID);

						if (Formatter != null)
						{
							Formatter.AppendElement(dsig11KeyValue, curve);
						}
						else
						{
							dsig11KeyValue.AppendChild(curve);
						}
					}
					else
					{
						TElXMLDOMElement ecParameters = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "ECParameters");

						if (Formatter != null)
						{
							// Three nested levels are opened here: ECKeyValue, ECParameters and
							// FieldID. The two Pops after the field branch and the one after Curve
							// bring the formatter back to the level opened at 405.
							Formatter.Push(dsig11KeyValue);
						}

						TElXMLDOMElement fieldId = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "FieldID");

						if (Formatter != null)
						{
							Formatter.Push(ecParameters);
							Formatter.Push(fieldId);
						}

						TElXMLDOMElement curve;
						string tmpstr;

						if (this.FECKeyMaterial.FieldType == 0x6001) // ctPrimeField
						{
							curve = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "Prime");

							var p = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "P");
							// The prime is passed through ToCryptoBinary before Base64 encoding.
							// Across this method, AppendElementWithText gets 1 for Base64 text and
							// 0 for plain numbers.
							tmpstr = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FECKeyMaterial.P));

							if (Formatter != null)
							{
								Formatter.AppendElementWithText(curve, p, tmpstr, 1);
							}
							else
							{
								SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, p);
								curve.AppendChild(p);
							}

							SBUtils.__Global.ReleaseString(ref tmpstr);
						}
						else if (this.FECKeyMaterial.FieldType == 0x6002)
						{
							// ctCharTwo
							if (FECKeyMaterial.M != 0 && FECKeyMaterial.K1 == 0 && FECKeyMaterial.K2 == 0 && FECKeyMaterial.K3 == 0)
							{
								curve = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "GnB");

								var m = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "M");
								tmpstr = SBStrUtils.__Global.IntToStr(FECKeyMaterial.M);

								if (Formatter != null)
								{
									Formatter.AppendElementWithText(curve, m, tmpstr, 0);
								}
								else
								{
									SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, m);
									curve.AppendChild(m);
								}

								SBUtils.__Global.ReleaseString(ref tmpstr);
							}
							else if (FECKeyMaterial.M == 0 && FECKeyMaterial.K1 != 0 && FECKeyMaterial.K2 == 0 && FECKeyMaterial.K3 == 0)
							{
								curve = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "TnB");

								var k = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "K");
								tmpstr = SBStrUtils.__Global.IntToStr(FECKeyMaterial.K1);

								if (Formatter != null)
								{
									Formatter.AppendElementWithText(curve, k, tmpstr, 0);
								}
								else
								{
									SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, k);
									curve.AppendChild(k);
								}

								SBUtils.__Global.ReleaseString(ref tmpstr);
							}
							else if (FECKeyMaterial.M == 0 && FECKeyMaterial.K1 != 0 && FECKeyMaterial.K2 != 0 && FECKeyMaterial.K3 != 0)
							{
								curve = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "PnB");

								var k1 = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "K1");
								tmpstr = SBStrUtils.__Global.IntToStr(FECKeyMaterial.K1);

								if (Formatter != null)
								{
									Formatter.AppendElementWithText(curve, k1, tmpstr, 0);
								}
								else
								{
									SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, k1);
									curve.AppendChild(k1);
								}

								var k2 = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "K2");
								tmpstr = SBStrUtils.__Global.IntToStr(FECKeyMaterial.K2);

								if (Formatter != null)
								{
									Formatter.AppendElementWithText(curve, k2, tmpstr, 0);
								}
								else
								{
									SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, k2);
									curve.AppendChild(k2);
								}

								var k3 = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "K3");
								tmpstr = SBStrUtils.__Global.IntToStr(FECKeyMaterial.K3);

								if (Formatter != null)
								{
									Formatter.AppendElementWithText(curve, k3, tmpstr, 0);
								}
								else
								{
									SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, k3);
									curve.AppendChild(k3);
								}

								SBUtils.__Global.ReleaseString(ref tmpstr);
							}
							else
							{
								// Reached for any other combination, including all four values
								// being zero.
								throw new EElXMLSecurityError(725764, "Unsupported EC field type");
							}
						}
						else
						{
							// Field types other than the two handled above cannot be expressed in
							// this form.
							throw new EElXMLSecurityError(725764, "Unsupported EC field type");
						}

						if (Formatter != null)
						{
							// Closes the FieldID level, then attaches the basis element to
							// FieldID.
							Formatter.Pop();
							Formatter.AppendElement(fieldId, curve);
						}
						else
						{
							fieldId.AppendChild(curve);
						}

						if (Formatter != null)
						{
							Formatter.Pop();
							Formatter.AppendElement(ecParameters, fieldId);
						}
						else
						{
							ecParameters.AppendChild(fieldId);
						}

						// The Curve element is always written, even when both A and B are empty
						// and it stays without children.
						curve = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "Curve");

						if (Formatter != null)
						{
							// Reopens the ECParameters level that was closed after FieldID was
							// attached.
							Formatter.Push(ecParameters);
						}

						if (FECKeyMaterial.A != null && FECKeyMaterial.A.Length != 0)
						{
							var a = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "A");
							tmpstr = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FECKeyMaterial.A));

							if (Formatter != null)
							{
								Formatter.AppendElementWithText(curve, a, tmpstr, 1);
							}
							else
							{
								SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, a);
								curve.AppendChild(a);
							}

							SBUtils.__Global.ReleaseString(ref tmpstr);
						}

						if (FECKeyMaterial.B != null && FECKeyMaterial.B.Length != 0)
						{
							var b = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "B");
							tmpstr = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FECKeyMaterial.B));

							if (Formatter != null)
							{
								Formatter.AppendElementWithText(curve, b, tmpstr, 1);
							}
							else
							{
								SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, b);
								curve.AppendChild(b);
							}

							SBUtils.__Global.ReleaseString(ref tmpstr);
						}

						if (Formatter != null)
						{
							Formatter.Pop();
							Formatter.AppendElement(ecParameters, curve);
						}
						else
						{
							ecParameters.AppendChild(curve);
						}

						// Base and Order are always written here. Neither has a presence check
						// like A, B, CoFactor and the seed have.
						var basept = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "Base");
						tmpstr = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FECKeyMaterial.Base));

						if (Formatter != null)
						{
							Formatter.AppendElementWithText(ecParameters, basept, tmpstr, 1);
						}
						else
						{
							SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, basept);
							ecParameters.AppendChild(basept);
						}

						SBUtils.__Global.ReleaseString(ref tmpstr);

						var order = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "Order");
						tmpstr = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FECKeyMaterial.N));

						if (Formatter != null)
						{
							Formatter.AppendElementWithText(ecParameters, order, tmpstr, 1);
						}
						else
						{
							SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, order);
							ecParameters.AppendChild(order);
						}

						SBUtils.__Global.ReleaseString(ref tmpstr);

						// A cofactor of 0 is treated as absent, matching what LoadFromXML leaves
						// when CoFactor is missing.
						if (FECKeyMaterial.H != 0)
						{
							TElXMLDOMElement cofactor = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "CoFactor");
							tmpstr = SBStrUtils.__Global.IntToStr(FECKeyMaterial.H);

							if (Formatter != null)
							{
								Formatter.AppendElementWithText(ecParameters, cofactor, tmpstr, 0);
							}
							else
							{
								SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, cofactor);
								ecParameters.AppendChild(cofactor);
							}

							SBUtils.__Global.ReleaseString(ref tmpstr);
						}

						// ValidationData needs both a hash algorithm and a non-empty seed. A seed
						// without a hash algorithm is not written.
						if (FECKeyMaterial.HashAlgorithm != 0 && FECKeyMaterial.Seed != null && FECKeyMaterial.Seed.Length != 0)
						{
							TElXMLDOMElement validationData = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "ValidationData");
							// The hash algorithm is mapped back to its OID and written as urn:oid
							// text, which is the form LoadFromXML reads.
							validationData["hashAlgorithm"] = "urn:oid:" + SBStrUtils.__Global.OIDToStr(SBConstants.__Global.GetOIDByHashAlgorithm(FECKeyMaterial.HashAlgorithm));

							tmpstr = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FECKeyMaterial.Seed));
							var seedval = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "seed");

							if (Formatter != null)
							{
								Formatter.AppendElementWithText(validationData, seedval, tmpstr, 1);
								Formatter.AppendElement(ecParameters, validationData);
							}
							else
							{
								SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, seedval);
								validationData.AppendChild(seedval);
								ecParameters.AppendChild(validationData);
							}

							SBUtils.__Global.ReleaseString(ref tmpstr);
						}

						if (Formatter != null)
						{
							// Closes the ECParameters level, then attaches ECParameters under
							// ECKeyValue.
							Formatter.Pop();
							Formatter.AppendElement(dsig11KeyValue, ecParameters);
						}
						else
						{
							dsig11KeyValue.AppendChild(ecParameters);
						}
					}

					// SavePublic is first called with an empty buffer and a zero length to get the
					// required size. The buffer is then sized, and the second call fills it.
					var tmpArray = SBUtils.__Global.EmptyArray();
					int tmpArrayLen = 0;
					FECKeyMaterial.SavePublic(ref tmpArray, 0, ref tmpArrayLen);

					// If the first call reports length 0, no PublicKey element is written at all.
					if (tmpArrayLen != 0)
					{
						SBUtils.__Global.SetLength(ref tmpArray, tmpArrayLen);
						FECKeyMaterial.SavePublic(ref tmpArray, 0, ref tmpArrayLen);

						var tmpStr = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(tmpArray));

						var pk = Document.CreateElementNS("http://www.w3.org/2009/xmldsig11#", "PublicKey");
						if (Formatter != null)
						{
							Formatter.AppendElementWithText(dsig11KeyValue, pk, tmpStr, 1);
						}
						else
						{
							SBXMLUtils.__Global.AddTextToXMLElement(tmpStr, pk);
							dsig11KeyValue.AppendChild(pk);
						}

						SBUtils.__Global.ReleaseString(ref tmpStr);
						SBUtils.__Global.ReleaseArray(ref tmpArray);
					}
				}
				finally
				{
					// Runs even if an exception propagates. It attaches ECKeyValue to KeyValue and
					// closes the level opened at 405.
					if (Formatter != null)
					{
						Formatter.Pop();
						Formatter.AppendElement(result as TElXMLDOMElement, dsig11KeyValue);
					}
					else
					{
						result.AppendChild(dsig11KeyValue);
					}
				}
			}
			else
			{
				// DSIG More
				TElXMLDOMElement dsigmoreKeyValue = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "ECDSAKeyValue");
				// The configured prefix is bound to the xmldsig-more namespace on the inner
				// element.
				SBXMLUtils.__Global.AddPrefixes(dsigmoreKeyValue, FECDSAPrefix, "http://www.w3.org/2001/04/xmldsig-more#");

				if (Formatter != null)
				{
					Formatter.Push(result as TElXMLDOMElement);
				}

				try
				{
					// Only this form honours IncludeDomainParameters. When it is false, just the
					// PublicKey element follows.
					if (FIncludeDomainParameters)
					{
						var domainParams = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "DomainParameters");

						if (Formatter != null)
						{
							Formatter.Push(dsigmoreKeyValue);
						}

						// The same named-versus-explicit choice as in the 1.1 branch, written
						// under DomainParameters.
						if (!FUseExplicitParameters && FECKeyMaterial.CurveOID != null && FECKeyMaterial.CurveOID.Length != 0)
						{
							var namedCurve = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "NamedCurve");
							namedCurve["URN"] = "urn:oid:" + SBStrUtils.__Global.OIDToStr(FECKeyMaterial.CurveOID);

							if (Formatter != null)
							{
								Formatter.AppendElement(domainParams, namedCurve);
							}
							else
							{
								domainParams.AppendChild(namedCurve);
							}
						}
						else
						{
							var explicitParams = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "ExplicitParams");

							if (Formatter != null)
							{
								Formatter.Push(domainParams);
							}

							var fieldId = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "FieldParams");

							if (Formatter != null)
							{
								Formatter.Push(fieldId);
							}

							string tmpstr;

							// Each field kind is marked with an xsi:type value on FieldParams,
							// alongside its numeric children.
							if (FECKeyMaterial.FieldType == 0x6001)
							{
								fieldId.SetAttributeNS("http://www.w3.org/2001/XMLSchema-instance", "xsi:type", "ecdsa:PrimeFieldParamsType");

								var p = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "P");
								// P is written as big-integer text, matching the
								// ConvertBigIntToBinary call LoadFromXML uses for it.
								tmpstr = SBXMLUtils.__Global.ConvertBinaryToBigInt(FECKeyMaterial.P, false);

								if (Formatter != null)
								{
									Formatter.AppendElementWithText(fieldId, p, tmpstr, 0);
								}
								else
								{
									SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, p);
									fieldId.AppendChild(p);
								}

								SBUtils.__Global.ReleaseString(ref tmpstr);
							}
							else if (FECKeyMaterial.FieldType == 0x6002)
							{
								// The cases differ from the 1.1 branch. Here M must be nonzero for
								// both the plain and trinomial forms; for example, M=163 with K1=7
								// gives TnBFieldParamsType.
								if (FECKeyMaterial.M != 0 && FECKeyMaterial.K1 == 0 && FECKeyMaterial.K2 == 0 && FECKeyMaterial.K3 == 0)
								{
									fieldId.SetAttributeNS("http://www.w3.org/2001/XMLSchema-instance", "xsi:type", "ecdsa:CharTwoFieldParamsType");

									var m = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "M");
									tmpstr = SBStrUtils.__Global.IntToStr(FECKeyMaterial.M);

									if (Formatter != null)
									{
										Formatter.AppendElementWithText(fieldId, m, tmpstr, 0);
									}
									else
									{
										SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, m);
										fieldId.AppendChild(m);
									}

									SBUtils.__Global.ReleaseString(ref tmpstr);
								}
								else if (FECKeyMaterial.M != 0 && FECKeyMaterial.K1 != 0 && FECKeyMaterial.K2 == 0 && FECKeyMaterial.K3 == 0)
								{
									fieldId.SetAttributeNS("http://www.w3.org/2001/XMLSchema-instance", "xsi:type", "ecdsa:TnBFieldParamsType");

									var m = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "M");
									tmpstr = SBStrUtils.__Global.IntToStr(FECKeyMaterial.M);

									if (Formatter != null)
									{
										Formatter.AppendElementWithText(fieldId, m, tmpstr, 0);
									}
									else
									{
										SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, m);
										fieldId.AppendChild(m);
									}

									// The trinomial term is written as "K", which LoadFromXML in
									// this format reads back into K1.
									var k1 = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "K");
									tmpstr = SBStrUtils.__Global.IntToStr(FECKeyMaterial.K1);

									if (Formatter != null)
									{
										Formatter.AppendElementWithText(fieldId, k1, tmpstr, 0);
									}
									else
									{
										SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, k1);
										fieldId.AppendChild(k1);
									}

									SBUtils.__Global.ReleaseString(ref tmpstr);
								}
								else if (FECKeyMaterial.K1 != 0 && FECKeyMaterial.K2 != 0 && FECKeyMaterial.K3 != 0)
								{
									fieldId.SetAttributeNS("http://www.w3.org/2001/XMLSchema-instance", "xsi:type", "ecdsa:PnBFieldParamsType");

									var m = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "M");
									tmpstr = SBStrUtils.__Global.IntToStr(FECKeyMaterial.M);

									if (Formatter != null)
									{
										Formatter.AppendElementWithText(fieldId, m, tmpstr, 0);
									}
									else
									{
										SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, m);
										fieldId.AppendChild(m);
									}

									// only for PentanomialBasis
									var k1 = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "K1");
									tmpstr = SBStrUtils.__Global.IntToStr(FECKeyMaterial.K1);

									if (Formatter != null)
									{
										Formatter.AppendElementWithText(fieldId, k1, tmpstr, 0);
									}
									else
									{
										SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, k1);
										fieldId.AppendChild(k1);
									}

									// only for PentanomialBasis
									var k2 = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "K2");
									tmpstr = SBStrUtils.__Global.IntToStr(FECKeyMaterial.K2);

									if (Formatter != null)
									{
										Formatter.AppendElementWithText(fieldId, k2, tmpstr, 0);
									}
									else
									{
										SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, k2);
										fieldId.AppendChild(k2);
									}

									// only for PentanomialBasis
									var k3 = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "K3");
									tmpstr = SBStrUtils.__Global.IntToStr(FECKeyMaterial.K3);

									if (Formatter != null)
									{
										Formatter.AppendElementWithText(fieldId, k3, tmpstr, 0);
									}
									else
									{
										SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, k3);
										fieldId.AppendChild(k3);
									}

									SBUtils.__Global.ReleaseString(ref tmpstr);
								}
								else
								{
									// For example, K1 and K2 nonzero with K3 zero reaches this
									// throw.
									throw new EElXMLSecurityError(725764, "Unsupported EC field type");
								}
							}
							else
							{
								throw new EElXMLSecurityError(725764, "Unsupported EC field type");
							}

							if (Formatter != null)
							{
								Formatter.Pop();
								Formatter.AppendElement(explicitParams, fieldId);
							}
							else
							{
								explicitParams.AppendChild(fieldId);
							}

							// A and B are always written through WriteFieldElement, so they are
							// encoded according to PrimeNumberType, not the field type.
							var curve = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "CurveParams");

							if (Formatter != null)
							{
								Formatter.Push(curve);
							}

							this.WriteFieldElement(curve, "A", FECKeyMaterial.A, Document, Formatter);
							this.WriteFieldElement(curve, "B", FECKeyMaterial.B, Document, Formatter);

							if (FECKeyMaterial.Seed != null && FECKeyMaterial.Seed.Length != 0)
							{
								var seedval = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "Seed");
								// Written with BinaryToString. LoadFromXML reads this element back
								// with ConvertHexToBinary.
								tmpstr = SBUtils.__Global.BinaryToString(FECKeyMaterial.Seed);

								if (Formatter != null)
								{
									Formatter.AppendElementWithText(curve, seedval, tmpstr, 0);
								}
								else
								{
									SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, seedval);
									curve.AppendChild(seedval);
								}

								SBUtils.__Global.ReleaseString(ref tmpstr);
							}

							if (Formatter != null)
							{
								Formatter.Pop();
								Formatter.AppendElement(explicitParams, curve);
							}
							else
							{
								explicitParams.AppendChild(curve);
							}


							// The base point's X and Y come from the key material's X and Y. Order
							// and Cofactor sit beside BasePoint inside BasePointParams.
							var basePt = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "BasePointParams");

							if (Formatter != null)
							{
								Formatter.Push(basePt);
							}

							var pt = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "BasePoint");

							if (Formatter != null)
							{
								Formatter.Push(pt);
							}

							this.WriteFieldElement(pt, "X", FECKeyMaterial.X, Document, Formatter);
							this.WriteFieldElement(pt, "Y", FECKeyMaterial.Y, Document, Formatter);

							if (Formatter != null)
							{
								Formatter.Pop();
								Formatter.AppendElement(basePt, pt);
							}
							else
							{
								basePt.AppendChild(pt);
							}

							var order = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "Order");
							tmpstr = SBXMLUtils.__Global.ConvertBinaryToBigInt(FECKeyMaterial.N, false);

							if (Formatter != null)
							{
								Formatter.AppendElementWithText(basePt, order, tmpstr, 0);
							}
							else
							{
								SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, order);
								basePt.AppendChild(order);
							}

							SBUtils.__Global.ReleaseString(ref tmpstr);

							// As in the 1.1 branch, a cofactor of 0 is omitted.
							if (FECKeyMaterial.H != 0)
							{
								var cofactor = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "Cofactor");
								tmpstr = SBStrUtils.__Global.IntToStr(FECKeyMaterial.H);

								if (Formatter != null)
								{
									Formatter.AppendElementWithText(basePt, cofactor, tmpstr, 0);
								}
								else
								{
									SBXMLUtils.__Global.AddTextToXMLElement(tmpstr, cofactor);
									basePt.AppendChild(cofactor);
								}

								SBUtils.__Global.ReleaseString(ref tmpstr);
							}

							if (Formatter != null)
							{
								Formatter.Pop();
								Formatter.AppendElement(explicitParams, basePt);
							}
							else
							{
								explicitParams.AppendChild(basePt);
							}

							if (Formatter != null)
							{
								Formatter.Pop();
								Formatter.AppendElement(domainParams, explicitParams);
							}
							else
							{
								domainParams.AppendChild(explicitParams);
							}
						}

						if (Formatter != null)
						{
							Formatter.Pop();
							Formatter.AppendElement(dsigmoreKeyValue, domainParams);
						}
						else
						{
							dsigmoreKeyValue.AppendChild(domainParams);
						}
					}

					// PublicKey is always written in this form. WriteFieldElement adds X and Y
					// elements even when QX or QY is empty.
					var pubkeyElem = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", "PublicKey");

					if (Formatter != null)
					{
						// Reopens the ECDSAKeyValue level. When domain parameters were written, it
						// was closed at 1084.
						Formatter.Push(dsigmoreKeyValue);
					}

					this.WriteFieldElement(pubkeyElem, "X", FECKeyMaterial.QX, Document, Formatter);
					this.WriteFieldElement(pubkeyElem, "Y", FECKeyMaterial.QY, Document, Formatter);

					if (Formatter != null)
					{
						Formatter.Pop();
						Formatter.AppendElement(dsigmoreKeyValue, pubkeyElem);
					}
					else
					{
						dsigmoreKeyValue.AppendChild(pubkeyElem);
					}
				}
				finally
				{
					// Attaches ECDSAKeyValue to KeyValue and closes the level opened at 761, even
					// if an exception propagates.
					if (Formatter != null)
					{
						Formatter.Pop();
						Formatter.AppendElement(result as TElXMLDOMElement, dsigmoreKeyValue);
					}
					else
					{
						result.AppendChild(dsigmoreKeyValue);
					}
				}
			}

			return result;
		}

		public TElXMLKeyInfoECData(bool AOwnResources) : base(AOwnResources)
		{
			FECKeyMaterial = new TElECKeyMaterial();

			// A new instance writes the ECKeyValue form with a named curve when an OID is set, and
			// encodes ECDSAKeyValue fields as PrimeFieldElemType.
			FKeyValueFormat = 1; // DSIG 1.1, 20
			FPrimeNumberType = 0;
			FIncludeDomainParameters = true;
			FUseExplicitParameters = false;
			FDSIG11Prefix = "dsig11";
			FECDSAPrefix = "ecdsa";
		}

		public TElXMLKeyInfoECData(bool AOwnResources, SBCryptoProv.TElCustomCryptoProviderManager AManager, SBCryptoProv.TElCustomCryptoProvider AProvider) : base(AOwnResources, AManager, AProvider)
		{
			// Same defaults as the other constructor, but the key material is created with the
			// given provider manager and provider.
			FECKeyMaterial = new TElECKeyMaterial(AManager, AProvider);

			FKeyValueFormat = 1; // DSIG 1.1, 20
			FPrimeNumberType = 0;
			FIncludeDomainParameters = true;
			FUseExplicitParameters = false;
			FDSIG11Prefix = "dsig11";
			FECDSAPrefix = "ecdsa";
		}

		public override void Destroy()
		{
			// FreeAndNil takes an object reference by ref, so the field goes through a temporary.
			// It is then cast back, which leaves the field set to whatever FreeAndNil left in the
			// temporary.
			object tmpObject = FECKeyMaterial;
			SBUtils.__Global.FreeAndNil(ref tmpObject);
			FECKeyMaterial = (TElECKeyMaterial)tmpObject;
			SBUtils.__Global.ReleaseString(ref FDSIG11Prefix);
			SBUtils.__Global.ReleaseString(ref FECDSAPrefix);
			// Owned fields are released before the base class's own cleanup runs.
			base.Destroy();
		}

		/// <summary>
		/// Returns the owned instance itself, so changes made through it show up in the next
		/// SaveToXML.
		/// </summary>
		public TElECKeyMaterial ECKeyMaterial
		{
			get
			{
				return FECKeyMaterial;
			}
		}

		/// <summary>
		/// Not validated. Only the value 1 selects the ECKeyValue form, and any other value selects
		/// ECDSAKeyValue.
		/// </summary>
		public short KeyValueFormat
		{
			get
			{
				return FKeyValueFormat;
			}
			set
			{
				FKeyValueFormat = value;
			}
		}

		/// <summary>
		/// Only 0 and 1 are accepted by WriteFieldElement. Other values throw, but only when the
		/// ECDSAKeyValue form is saved.
		/// </summary>
		public short PrimeNumberType
		{
			get
			{
				return FPrimeNumberType;
			}
			set
			{
				FPrimeNumberType = value;
			}
		}

		public bool IncludeDomainParameters
		{
			get
			{
				return FIncludeDomainParameters;
			}
			set
			{
				FIncludeDomainParameters = value;
			}
		}

		public bool UseExplicitParameters
		{
			get
			{
				return FUseExplicitParameters;
			}
			set
			{
				FUseExplicitParameters = value;
			}
		}

		public string ECDSAPrefix
		{
			get
			{
				return FECDSAPrefix;
			}
			set
			{
				FECDSAPrefix = value;
			}
		}

		public string DSIG11Prefix
		{
			get
			{
				return FDSIG11Prefix;
			}
			set
			{
				FDSIG11Prefix = value;
			}
		}

		public override TElXMLKeyInfoData.MetaClass GetMetaClass()
		{
			// Returns the singleton meta class created by its static constructor.
			return MetaClass.fInstance;
		}

		/// <summary>
		/// Decodes one typed child of Parent in the xmldsig-more namespace. A missing child returns
		/// an empty array, which callers take to mean "leave the value unset".
		/// </summary>
		private byte[] ReadFieldElement(TElXMLDOMElement Parent, string Name)
		{
			byte[] Result = SBUtils.__Global.EmptyArray();

			var e = SBXMLUtils.__Global.FindChildElement(Parent, Name, "http://www.w3.org/2001/04/xmldsig-more#", "ecdsa");

			if (e == null)
			{
				return Result;
			}

			string type = e.GetAttributeNS("http://www.w3.org/2001/XMLSchema-instance", "type");
			// The number is taken from the Value attribute, not from the element's text.
			string value = SBStrUtils.__Global.StringTrim(e["Value"]);
			// The xsi:type text is compared literally, including the "ecdsa:" prefix. Any other
			// type string, or none at all, falls to the last branch, which calls
			// ConvertBigIntToBinary with true.
			if (type == "ecdsa:PrimeFieldElemType")
			{
				Result = SBXMLUtils.__Global.ConvertBigIntToBinary(value, false);
			}
			else if (type == "ecdsa:CharTwoFieldElemType")
			{
				Result = SBXMLUtils.__Global.ConvertHexToBinary(value);
			} 
			else
			{
				Result = SBXMLUtils.__Global.ConvertBigIntToBinary(value, true);
			}

			SBUtils.__Global.ReleaseString(ref type);
			SBUtils.__Global.ReleaseString(ref value);

			return Result;
		}

		private void WriteFieldElement(TElXMLDOMElement Parent, string Name, byte[] Value, TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
		{
			// Creates one typed child, named Name, carrying the value in its Value attribute and
			// appended to Parent. The encoding is chosen by FPrimeNumberType, not by the key
			// material's field type.
			var e = Document.CreateElementNS("http://www.w3.org/2001/04/xmldsig-more#", Name);

			if (FPrimeNumberType == 0)
			{
				// Prime
				e["Value"] = SBXMLUtils.__Global.ConvertBinaryToBigInt(Value, false);
				// The xsi:type written here is one of the two strings ReadFieldElement matches
				// literally, so the value reads back with the same conversion.
				e.SetAttributeNS("http://www.w3.org/2001/XMLSchema-instance", "xsi:type", "ecdsa:PrimeFieldElemType");
			}
			else if (FPrimeNumberType == 1)
			{
				// CharTwo
				e["Value"] = SBUtils.__Global.BinaryToString(Value);
				e.SetAttributeNS("http://www.w3.org/2001/XMLSchema-instance", "xsi:type", "ecdsa:CharTwoFieldElemType");
			}
			else
			{
				// Thrown before anything is appended to Parent. Elements created by earlier calls
				// remain in the tree.
				throw new EElXMLSecurityError(725766, "Unsupported prime number type");
			}

			if (Formatter != null)
			{
				// Unlike the other elements in SaveToXML, no Push/Pop is needed here, because this
				// element has no children.
				Formatter.AppendElement(Parent, e);
			}
			else
			{
				Parent.AppendChild(e);
			}
		}
	}
}
