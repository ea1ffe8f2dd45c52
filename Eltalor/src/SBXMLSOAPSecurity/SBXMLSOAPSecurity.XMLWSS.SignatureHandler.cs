/*
 * Signs and verifies SOAP messages whose XML signature lives inside a WS-Security header, building
 * on the generic SOAP signature handler. On signing, a Sign overload makes sure the message has a
 * security header, optionally adds a binary security token holding the certificate(s), and
 * prepares a security token reference; DoBeforeSign later moves that reference into the
 * signature's KeyInfo. On verification, ResolveReferences finds signed elements by their wsu or
 * wsse Id, and LoadCertificates follows security token references in KeyInfo to binary tokens and
 * pulls their certificates. The InitiateAsyncSign overloads wrap the same Sign calls between
 * BeginAsyncOperation and EndAsyncOperation.
 */
namespace SBXMLSOAPSecurity
{
	using System;
	using SBUtils;
	using SBX509;
	using SBXMLCore;
	using SBXMLSec;
	using SBXMLSig;
	using SBXMLSOAP;
	using SBXMLSOAPCore;
	using SBXMLWSSCore;

	#region Forward declarations...
	[System.ComponentModel.ToolboxItem(true)]
	internal class TElXMLWSSSignatureHandler : TElXMLSOAPBaseSignatureHandler
	{
		/// <summary>
		/// Namespace of the WSS security extension (wsse); identifies SecurityTokenReference and
		/// Security elements and serves as a fallback Id namespace.
		/// </summary>
		private const string WSSE_SECURITY_NAMESPACE = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
		/// <summary>
		/// Namespace of the WSS utility schema (wsu), whose Id attribute is searched first when
		/// resolving references and token IDs.
		/// </summary>
		private const string WSU_UTILITY_NAMESPACE = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

		/// <summary>
		/// Passed both as the signer's canonicalization method and to each reference's C14N
		/// transform, so SignedInfo and referenced data are canonicalized the same way.
		/// </summary>
		private const short ExclusiveCanonicalization = 3;
		/// <summary>
		/// Reference-type values of a security token reference: a URI pointing to a token
		/// elsewhere, or the token embedded inside the reference itself.
		/// </summary>
		private const int TokenReferenceTypeURI = 1;
		private const int TokenReferenceTypeEmbeddedToken = 3;
		private const int ElementNodeType = 1;

		/// <summary>
		/// Error codes raised as EElXMLSOAPSecurityError: handler detached from an envelope, a
		/// parent-element signing overload, or a header change after calculation.
		/// </summary>
		private const int ErrorHandlerNotAttached = 729602;
		private const int ErrorUnsupportedOptions = 729612;
		private const int ErrorHeaderModifyFailed = 729613;

		// BEGIN PROTECTED INTERFACE

		#region Protected fields...
		protected TElXMLWSSESecurity FSecurityHeader;

		/// <summary>
		/// Reference built by a Sign overload and held until DoBeforeSign adds it to the
		/// signature's KeyInfo; Reset frees it if signing never reached that point.
		/// </summary>
		protected TElXMLWSSESecurityTokenReference FSecurityTokenReference;
		#endregion

		#region Overriden Methods...
		/// <summary>
		/// Element Ids are read and written through the wsu Id attribute, which WSS uses to label
		/// signed parts.
		/// </summary>
		protected override string GetStandardElementId(TElXMLDOMElement Element)
		{
			return SBXMLWSSCore.__Global.WSUGetElementId(Element);
		}
		protected override void SetStandardElementId(TElXMLDOMElement Element, string Value)
		{
			SBXMLWSSCore.__Global.WSUSetElementId(Element, Value);
		}
		/// <summary>
		/// Every reference built here gets the exclusive C14N transform appended after the base
		/// transforms, including the reference Sign adds for an InReference token.
		/// </summary>
		protected override TElXMLReference CreateStandardReference()
		{
			TElXMLReference Result;
			Result = base.CreateStandardReference();
			// WSS always uses EXCLUSIVE canonicalization mode
			Result.TransformChain.Add(new SBXMLTransform.TElXMLC14NTransform(ExclusiveCanonicalization));
			return Result;
		}
		/// <summary>
		/// After the base loading, scans KeyInfo for wsse SecurityTokenReference elements and adds
		/// certificates from the binary security tokens they point to into FCertificates.
		/// </summary>
		protected override void LoadCertificates()
		{
			int I;
			TElXMLWSSESecurityTokenReference TokenRef;
			TElXMLNodeSet Nodes;
			int J;
			TElXMLWSSEBaseToken Token;
			object Tmp;

			base.LoadCertificates();

			// KeyInfo entries of other kinds are skipped; only DOM element values with the
			// SecurityTokenReference name and wsse namespace are handled.
			for (I = 0; I <= FVerifier.Signature.KeyInfo.Count - 1; I++)
			{
				if (FVerifier.Signature.KeyInfo[I] is TElXMLKeyInfoNode)
				{
					TElXMLKeyInfoNode iEnd = (TElXMLKeyInfoNode)(FVerifier.Signature.KeyInfo[I] as TElXMLKeyInfoNode);
					if ((iEnd.Value is TElXMLDOMElement) && iEnd.Value.LocalName == "SecurityTokenReference" && iEnd.Value.NamespaceURI == WSSE_SECURITY_NAMESPACE)
					{
						// The temporary reference object is parsed from the XML, used, and freed
						// in the finally block, whatever the lookup does.
						TokenRef = new TElXMLWSSESecurityTokenReference(true);
						try
						{
							TokenRef.LoadFromXML(iEnd.Value);
							// Yields zero or more elements; an unresolvable URI or an unsupported
							// reference type yields an empty set and no certificates.
							Nodes = ResolveSecurityTokenReference(TokenRef);
							try
							{
								for (J = 0; J <= Nodes.Count - 1; J++)
								{
									// Maps the DOM element back to the token object already parsed
									// in the message's security headers; elements that are not
									// such tokens give null and are skipped.
									Token = FindXMLWSSSecurityToken((TElXMLDOMElement)(Nodes[J] as TElXMLDOMElement));
									if (Token is TElXMLWSSEBinarySecurityToken)
									{
										((Token as TElXMLWSSEBinarySecurityToken)).ExtractCertificates(FCertificates);
									}
								}
							}
							finally
							{
								// The node set is freed through a temporary object variable
								// because FreeAndNil takes an object by reference.
								Tmp = Nodes;
								SBUtils.__Global.FreeAndNil(ref Tmp);
								Nodes = null;
							}
						}
						finally
						{
							Tmp = TokenRef;
							SBUtils.__Global.FreeAndNil(ref Tmp);
							TokenRef = null;
						}
					}
				}
			}
		}

		/// <summary>
		/// After the base resolution, fills URINode for references the base left unresolved, using
		/// WSS Id rules.
		/// </summary>
		protected override void ResolveReferences()
		{
			string Id;

			Id = null;
			try
			{
				int i;

				// The base call runs first; only references it could not resolve are handled
				// below.
				base.ResolveReferences();
				// A handler with no reference list has nothing to resolve.
				if (References == null)
					return;

				for (i = 0; i <= References.Count - 1; i++)
				{
					TElXMLReference R = References[i];
					if (!R.IsURIResolved())
					{
						String szTmp = R.URI;
						// An empty but present URI attribute refers to the whole document, so the
						// document element is used.
						if (((szTmp == null) ? 0 : szTmp.Length) == 0 && (R.HasURI))
							R.URINode = FXMLElement.OwnerDocument.DocumentElement;
						else if (SBXMLUtils.__Global.ExtractIdFromLocalURI(R.URI, out Id) && (Id != null) && (Id.Length > 0))
						{
							// Lookup order for "#id": wsu Id inside the signature's own element,
							// then wsu Id in the whole envelope, then the same two scopes with
							// wsse Id; the first match wins and a miss leaves URINode null.
							R.URINode = SBXMLUtils.__Global.FindElementById(FXMLElement, Id, WSU_UTILITY_NAMESPACE);
							if (R.URINode == null)
							{
								R.URINode = SBXMLUtils.__Global.FindElementById(FSOAPMessage.Envelope.XMLElement, Id, WSU_UTILITY_NAMESPACE);
							}
							if (R.URINode == null)
							{
								R.URINode = SBXMLUtils.__Global.FindElementById(FXMLElement, Id, WSSE_SECURITY_NAMESPACE);
								{
									if (R.URINode == null)
									{
										R.URINode = SBXMLUtils.__Global.FindElementById(FSOAPMessage.Envelope.XMLElement, Id, WSSE_SECURITY_NAMESPACE);
									}
								}
							}
						}
					}
				}
			}
			finally
			{
				// Id is released even if a lookup throws.
				SBUtils.__Global.ReleaseString(ref Id);
			}
		}
		/// <summary>
		/// The exclusive method is assigned before the base preparation runs, so the signature's
		/// canonicalization matches the C14N transform added to each reference.
		/// </summary>
		protected override void DoPrepareSignature(TElXMLSigner Signer)
		{
			Signer.CanonicalizationMethod = ExclusiveCanonicalization;
			base.DoPrepareSignature(Signer);
		}
		/// <summary>
		/// Moves the pending token reference into the signature's KeyInfo just before signing.
		/// </summary>
		protected override void DoBeforeSign(TElXMLSigner Signer)
		{
			if (FSecurityTokenReference != null)
			{
				Signer.Signature.KeyInfo.Add(FSecurityTokenReference);
				// Clearing the field hands the object over to KeyInfo, so a later Reset will not
				// free it.
				FSecurityTokenReference = null;
			}
			base.DoBeforeSign(Signer);
		}
		#endregion

		/// <summary>
		/// Must run before any signing, since the Sign overloads read FSecurityHeader.XMLElement
		/// right after it.
		/// </summary>
		protected void EnsureSecurityHeader()
		{
			if ((FSOAPMessage == null) || (FSOAPMessage.Envelope == null))
			{
				// Without an envelope there is no header to add, so signing fails here instead of
				// later.
				throw new EElXMLSOAPSecurityError(ErrorHandlerNotAttached, "The signature handler is not attached to the envelope");
			}
			// A header already assigned, through the property or an earlier call, is reused;
			// otherwise a new security header is appended to the message and remembered.
			if (FSecurityHeader == null)
			{
				int I;

				I = FSOAPMessage.AddSecurityHeader();
				FSecurityHeader = FSOAPMessage.get_SecurityHeaders(I);
			}
		}

		/// <summary>
		/// Static entry point that forwards to the metaclass check, so a signature element can be
		/// tested before any handler instance exists.
		/// </summary>
		protected internal static bool IsSignatureSupported(TElXMLDOMElement SignatureElement)
		{
			return (MetaClass.Instance.IsSignatureSupported(SignatureElement));
		}

		/// <summary>
		/// Backs the SecurityHeader property setter; once the signature is calculated the header
		/// can no longer be swapped.
		/// </summary>
		protected void SetSecurityHeader(TElXMLWSSESecurity Value)
		{
			if (IsCalculated)
				throw new EElXMLSOAPSecurityError(ErrorHeaderModifyFailed, "Failed to change security header block for calculated signature");
			FSecurityHeader = Value;
		}

		#region Public methods...
		public static string GetName()
		{
			return (MetaClass.Instance.GetName());
		}

		/// <summary>
		/// Returns the handler to an unsigned state: the header is forgotten but not freed, and any
		/// token reference not yet handed to KeyInfo is freed.
		/// </summary>
		public override void Reset()
		{
			object TokenReference;

			base.Reset();
			FSecurityHeader = null;
			TokenReference = FSecurityTokenReference;
			SBUtils.__Global.FreeAndNil(ref TokenReference);
			FSecurityTokenReference = null;
		}

		#region Overloaded methods... (1)
		/// <summary>
		/// Parameterless form signs without a certificate and without embedding a token (mode
		/// None).
		/// </summary>
		public SBDC.TElDCAsyncState InitiateAsyncSign()
		{
			return (InitiateAsyncSign((TElX509Certificate)null, TSBXMLWSSEmbedCertificate.None, ""));
		}
		#endregion

		#region Overloaded methods... (2)
		public SBDC.TElDCAsyncState InitiateAsyncSign(TElX509Certificate Certificate)
		{
			return (InitiateAsyncSign(Certificate, TSBXMLWSSEmbedCertificate.InBinarySecurityToken));
		}
		#endregion

		#region Overloaded methods... (3)
		public SBDC.TElDCAsyncState InitiateAsyncSign(TElX509Certificate Certificate, TSBXMLWSSEmbedCertificate EmbedCertificate)
		{
			return (InitiateAsyncSign(Certificate, EmbedCertificate, TSBXMLWSSETokenType.X509v3, ""));
		}
		#endregion

		#region Overloaded methods... (4)
		public SBDC.TElDCAsyncState InitiateAsyncSign(TElX509Certificate Certificate, TSBXMLWSSEmbedCertificate EmbedCertificate, String TokenID)
		{
			return (InitiateAsyncSign(Certificate, EmbedCertificate, TSBXMLWSSETokenType.X509v3, TokenID));
		}
		#endregion

		#region Overloaded methods... (5)
		/// <summary>
		/// Runs the synchronous Sign between BeginAsyncOperation and EndAsyncOperation; the state
		/// object is taken in the finally block, so the async operation is ended even when Sign
		/// throws, and the exception then propagates.
		/// </summary>
		public SBDC.TElDCAsyncState InitiateAsyncSign(TElX509Certificate Certificate, TSBXMLWSSEmbedCertificate EmbedCertificate, TSBXMLWSSETokenType TokenType, String TokenID)
		{
			SBDC.TElDCAsyncState Result;

			// No DC parameters and an empty additional-data array are passed to the async setup.
			BeginAsyncOperation(null, SBUtils.__Global.EmptyArray());
			try
			{
				Sign(Certificate, EmbedCertificate, TokenType, TokenID);
			}
			finally { Result = EndAsyncOperation(); }
			return Result;
		}
		#endregion

		#region Overloaded methods... (6)
		/// <summary>
		/// Certificate-storage overloads default to a binary security token of type PKCS7 rather
		/// than X509v3.
		/// </summary>
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBCustomCertStorage.TElCustomCertStorage CertStorage)
		{
			return (InitiateAsyncSign(CertStorage, TSBXMLWSSEmbedCertificate.InBinarySecurityToken));
		}
		#endregion

		#region Overloaded methods... (7)
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBCustomCertStorage.TElCustomCertStorage CertStorage, TSBXMLWSSEmbedCertificate EmbedCertificate)
		{
			return (InitiateAsyncSign(CertStorage, EmbedCertificate, TSBXMLWSSETokenType.PKCS7, ""));
		}
		#endregion

		#region Overloaded methods... (8)
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBCustomCertStorage.TElCustomCertStorage CertStorage, TSBXMLWSSEmbedCertificate EmbedCertificate, String TokenID)
		{
			return (InitiateAsyncSign(CertStorage, EmbedCertificate, TSBXMLWSSETokenType.PKCS7, TokenID));
		}
		#endregion

		#region Overloaded methods... (9)
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBCustomCertStorage.TElCustomCertStorage CertStorage, TSBXMLWSSEmbedCertificate EmbedCertificate, TSBXMLWSSETokenType TokenType, String TokenID)
		{
			SBDC.TElDCAsyncState Result;

			BeginAsyncOperation(null, SBUtils.__Global.EmptyArray());
			try
			{
				Sign(CertStorage, EmbedCertificate, TokenType, TokenID);
			}
			finally { Result = EndAsyncOperation(); }
			return Result;
		}
		#endregion

		#region Overloaded methods... (10)
		/// <summary>
		/// Key-data form skips token creation and signs directly into the security header.
		/// </summary>
		public SBDC.TElDCAsyncState InitiateAsyncSign(TElXMLKeyInfoData KeyData, short SignatureMethod, bool EmbedKeyInSignature)
		{
			SBDC.TElDCAsyncState Result;

			BeginAsyncOperation(null, SBUtils.__Global.EmptyArray());
			try
			{
				Sign(KeyData, SignatureMethod, EmbedKeyInSignature);
			}
			finally { Result = EndAsyncOperation(); }
			return Result;
		}
		#endregion

		#region Overloaded methods... (11)
		/// <summary>
		/// Overloads naming a parent element always throw, since this handler decides the placement
		/// itself.
		/// </summary>
		public override SBDC.TElDCAsyncState InitiateAsyncSign(TElXMLDOMElement ParentElement, TElX509Certificate Certificate, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
		{
			throw new EElXMLSOAPSecurityError(ErrorUnsupportedOptions, "This combination of parameters could not be used for this signature handler");
		}
		#endregion

		#region Overloaded methods... (12)
		public override SBDC.TElDCAsyncState InitiateAsyncSign(TElXMLDOMElement ParentElement, SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
		{
			throw new EElXMLSOAPSecurityError(ErrorUnsupportedOptions, "This combination of parameters could not be used for this signature handler");
		}
		#endregion

		#region Overloaded methods... (13)
		public override SBDC.TElDCAsyncState InitiateAsyncSign(TElXMLDOMElement ParentElement, TElXMLKeyInfoData KeyData, short SignatureMethod, bool IncludeKey)
		{
			throw new EElXMLSOAPSecurityError(ErrorUnsupportedOptions, "This combination of parameters could not be used for this signature handler");
		}
		#endregion

		#region Overloaded methods... (14)
		/// <summary>
		/// DC-parameter variants mirror the ones above but pass the parameters to
		/// BeginAsyncOperation.
		/// </summary>
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars)
		{
			return (InitiateAsyncSign(Pars, (TElX509Certificate)null, TSBXMLWSSEmbedCertificate.None, ""));
		}
		#endregion

		#region Overloaded methods... (15)
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, TElX509Certificate Certificate)
		{
			return (InitiateAsyncSign(Pars, Certificate, TSBXMLWSSEmbedCertificate.InBinarySecurityToken));
		}
		#endregion

		#region Overloaded methods... (16)
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, TElX509Certificate Certificate, TSBXMLWSSEmbedCertificate EmbedCertificate)
		{
			return (InitiateAsyncSign(Pars, Certificate, EmbedCertificate, TSBXMLWSSETokenType.X509v3, ""));
		}
		#endregion

		#region Overloaded methods... (17)
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, TElX509Certificate Certificate, TSBXMLWSSEmbedCertificate EmbedCertificate, String TokenID)
		{
			return (InitiateAsyncSign(Pars, Certificate, EmbedCertificate, TSBXMLWSSETokenType.X509v3, TokenID));
		}
		#endregion

		#region Overloaded methods... (18)
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, TElX509Certificate Certificate, TSBXMLWSSEmbedCertificate EmbedCertificate, TSBXMLWSSETokenType TokenType, String TokenID)
		{
			SBDC.TElDCAsyncState Result;

			BeginAsyncOperation(Pars, SBUtils.__Global.EmptyArray());
			try
			{
				Sign(Certificate, EmbedCertificate, TokenType, TokenID);
			}
			finally { Result = EndAsyncOperation(); }
			return Result;
		}
		#endregion

		#region Overloaded methods... (19)
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBCustomCertStorage.TElCustomCertStorage CertStorage)
		{
			return (InitiateAsyncSign(Pars, CertStorage, TSBXMLWSSEmbedCertificate.InBinarySecurityToken));
		}
		#endregion

		#region Overloaded methods... (20)
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBCustomCertStorage.TElCustomCertStorage CertStorage, TSBXMLWSSEmbedCertificate EmbedCertificate)
		{
			return (InitiateAsyncSign(Pars, CertStorage, EmbedCertificate, TSBXMLWSSETokenType.PKCS7, ""));
		}
		#endregion

		#region Overloaded methods... (21)
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBCustomCertStorage.TElCustomCertStorage CertStorage, TSBXMLWSSEmbedCertificate EmbedCertificate, String TokenID)
		{
			return (InitiateAsyncSign(Pars, CertStorage, EmbedCertificate, TSBXMLWSSETokenType.PKCS7, TokenID));
		}
		#endregion

		#region Overloaded methods... (22)
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBCustomCertStorage.TElCustomCertStorage CertStorage, TSBXMLWSSEmbedCertificate EmbedCertificate, TSBXMLWSSETokenType TokenType, String TokenID)
		{
			SBDC.TElDCAsyncState Result;

			BeginAsyncOperation(Pars, SBUtils.__Global.EmptyArray());
			try
			{
				Sign(CertStorage, EmbedCertificate, TokenType, TokenID);
			}
			finally { Result = EndAsyncOperation(); }
			return Result;
		}
		#endregion

		#region Overloaded methods... (23)
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, TElXMLKeyInfoData KeyData, short SignatureMethod, bool EmbedKeyInSignature)
		{
			SBDC.TElDCAsyncState Result;

			BeginAsyncOperation(Pars, SBUtils.__Global.EmptyArray());
			try
			{
				Sign(KeyData, SignatureMethod, EmbedKeyInSignature);
			}
			finally { Result = EndAsyncOperation(); }
			return Result;
		}
		#endregion

		#region Overloaded methods... (24)
		public override SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, TElXMLDOMElement ParentElement, TElX509Certificate Certificate, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
		{
			throw new EElXMLSOAPSecurityError(ErrorUnsupportedOptions, "This combination of parameters could not be used for this signature handler");
		}
		#endregion

		#region Overloaded methods... (25)
		public override SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, TElXMLDOMElement ParentElement, SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
		{
			throw new EElXMLSOAPSecurityError(ErrorUnsupportedOptions, "This combination of parameters could not be used for this signature handler");
		}
		#endregion

		#region Overloaded methods... (26)
		public override SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, TElXMLDOMElement ParentElement, TElXMLKeyInfoData KeyData, short SignatureMethod, bool IncludeKey)
		{
			throw new EElXMLSOAPSecurityError(ErrorUnsupportedOptions, "This combination of parameters could not be used for this signature handler");
		}
		#endregion

		#region Overloaded methods... (27)
		/// <summary>
		/// Variants with AdditionalData pass the caller's byte array to BeginAsyncOperation in
		/// place of the empty array.
		/// </summary>
		public SBDC.TElDCAsyncState InitiateAsyncSign(TElX509Certificate Certificate, TSBXMLWSSEmbedCertificate EmbedCertificate, TSBXMLWSSETokenType TokenType, String TokenID, byte[] AdditionalData)
		{
			SBDC.TElDCAsyncState Result;

			BeginAsyncOperation(null, AdditionalData);
			try
			{
				Sign(Certificate, EmbedCertificate, TokenType, TokenID);
			}
			finally { Result = EndAsyncOperation(); }
			return Result;
		}
		#endregion

		#region Overloaded methods... (28)
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBCustomCertStorage.TElCustomCertStorage CertStorage, TSBXMLWSSEmbedCertificate EmbedCertificate, TSBXMLWSSETokenType TokenType, String TokenID, byte[] AdditionalData)
		{
			SBDC.TElDCAsyncState Result;

			BeginAsyncOperation(null, AdditionalData);
			try
			{
				Sign(CertStorage, EmbedCertificate, TokenType, TokenID);
			}
			finally { Result = EndAsyncOperation(); }
			return Result;
		}
		#endregion

		#region Overloaded methods... (29)
		public SBDC.TElDCAsyncState InitiateAsyncSign(TElXMLKeyInfoData KeyData, short SignatureMethod, bool EmbedKeyInSignature, byte[] AdditionalData)
		{
			SBDC.TElDCAsyncState Result;

			BeginAsyncOperation(null, AdditionalData);
			try
			{
				Sign(KeyData, SignatureMethod, EmbedKeyInSignature);
			}
			finally { Result = EndAsyncOperation(); }
			return Result;
		}
		#endregion

		#region Overloaded methods... (30)
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, TElX509Certificate Certificate, TSBXMLWSSEmbedCertificate EmbedCertificate, TSBXMLWSSETokenType TokenType, String TokenID, byte[] AdditionalData)
		{
			SBDC.TElDCAsyncState Result;

			BeginAsyncOperation(Pars, AdditionalData);
			try
			{
				Sign(Certificate, EmbedCertificate, TokenType, TokenID);
			}
			finally { Result = EndAsyncOperation(); }
			return Result;
		}
		#endregion

		#region Overloaded methods... (31)
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBCustomCertStorage.TElCustomCertStorage CertStorage, TSBXMLWSSEmbedCertificate EmbedCertificate, TSBXMLWSSETokenType TokenType, String TokenID, byte[] AdditionalData)
		{
			SBDC.TElDCAsyncState Result;

			BeginAsyncOperation(Pars, AdditionalData);
			try
			{
				Sign(CertStorage, EmbedCertificate, TokenType, TokenID);
			}
			finally { Result = EndAsyncOperation(); }
			return Result;
		}
		#endregion

		#region Overloaded methods... (32)
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, TElXMLKeyInfoData KeyData, short SignatureMethod, bool EmbedKeyInSignature, byte[] AdditionalData)
		{
			SBDC.TElDCAsyncState Result;

			BeginAsyncOperation(Pars, AdditionalData);
			try
			{
				Sign(KeyData, SignatureMethod, EmbedKeyInSignature);
			}
			finally { Result = EndAsyncOperation(); }
			return Result;
		}
		#endregion

		#region Overloaded methods... (33)
		/// <summary>
		/// Defaults to embedding the certificate in a binary security token.
		/// </summary>
		public void Sign(TElX509Certificate Certificate)
		{
			Sign(Certificate, TSBXMLWSSEmbedCertificate.InBinarySecurityToken);
		}
		#endregion

		#region Overloaded methods... (34)
		public void Sign(TElX509Certificate Certificate, TSBXMLWSSEmbedCertificate EmbedCertificate)
		{
			Sign(Certificate, EmbedCertificate, TSBXMLWSSETokenType.X509v3, "");
		}
		#endregion

		#region Overloaded methods... (35)
		public void Sign(TElX509Certificate Certificate, TSBXMLWSSEmbedCertificate EmbedCertificate, String TokenID)
		{
			Sign(Certificate, EmbedCertificate, TSBXMLWSSETokenType.X509v3, TokenID);
		}
		#endregion

		#region Overloaded methods... (36)
		/// <summary>
		/// Signs with one certificate; the embed mode decides whether a binary token and token
		/// reference are made and whether the key goes into the signature.
		/// </summary>
		public void Sign(TElX509Certificate Certificate, TSBXMLWSSEmbedCertificate EmbedCertificate, TSBXMLWSSETokenType TokenType, String TokenID)
		{
			TElXMLDOMElement TokenElement;
			bool IncludeKey;

			// Fails if the handler is not attached, and otherwise guarantees a header to hold the
			// token and the signature.
			EnsureSecurityHeader();

			IncludeKey = false;
			// Token modes: InBinarySecurityToken, InBinarySecurityTokenAndSignature and
			// InReference all produce a token reference; InKeyValue and None do not.
			if ((EmbedCertificate == TSBXMLWSSEmbedCertificate.InBinarySecurityToken) || (EmbedCertificate == TSBXMLWSSEmbedCertificate.InBinarySecurityTokenAndSignature) || (EmbedCertificate == TSBXMLWSSEmbedCertificate.InReference))
			{
				TokenElement = null;
				// A non-empty TokenID first looks for an existing element with that wsu Id
				// anywhere in the envelope; if found, no new token is created and the reference
				// points to it.
				if (TokenID != null && TokenID.Length > 0)
					TokenElement = SBXMLUtils.__Global.FindElementById(FSOAPMessage.Envelope.XMLElement, TokenID, WSU_UTILITY_NAMESPACE);
				// If no element matched, a token is created; an empty TokenID becomes "id-" plus a
				// random decimal number, e.g. "id-48213", and the given or generated ID is
				// assigned to the new token.
				if (TokenElement == null)
				{
					// Create a new security token
					// Assign a new token id
					if (TokenID == null || TokenID.Length == 0)
						TokenID = "id-" + (SBStrUtils.__Global.IntToStr((Int64)(SBRandom.__Global.SBRndGenerate((UInt32)(Int32.MaxValue)))));

					TElXMLWSSEBinarySecurityToken Token;

					Token = new TElXMLWSSEBinarySecurityToken();
					// The token is added to the header before its certificate and ID are set.
					FSecurityHeader.AddToken(Token);
					TokenElement = Token.XMLElement;
					Token.SetCertificate(Certificate, TokenType);
					Token.ID = TokenID;
				}
				// InReference additionally signs the token itself through a reference whose URI is
				// "#" plus the token ID, with URINode set directly so no lookup is needed.
				if (EmbedCertificate == TSBXMLWSSEmbedCertificate.InReference)
				{
					// Explicitly create a URI reference to the security token
					TElXMLReference R = CreateStandardReference();
					FReferences.Add(R);
					R.URI = '#' + TokenID;
					R.URINode = TokenElement;
				}
				// Create Security Token Reference
				FSecurityTokenReference = new TElXMLWSSESecurityTokenReference(true);
				// The token reference is a URI reference "#TokenID" whose ValueType is derived
				// from the token type; it stays pending until DoBeforeSign.
				FSecurityTokenReference.ReferenceType = TokenReferenceTypeURI;
				FSecurityTokenReference.Reference.URI = '#' + TokenID;
				FSecurityTokenReference.Reference.ValueType = SBXMLWSSCore.__Global.WSSETokenTypeToURI(TokenType);
			}

			// Example: InBinarySecurityTokenAndSignature gives both a token reference and
			// IncludeKey true; InKeyValue gives IncludeKey true only; None gives neither.
			if ((EmbedCertificate == TSBXMLWSSEmbedCertificate.InKeyValue) || (EmbedCertificate == TSBXMLWSSEmbedCertificate.InBinarySecurityTokenAndSignature))
			{
				IncludeKey = true;
			}

			// The signature is always placed under the security header element, with
			// IncludeKeyValue true.
			base.Sign(FSecurityHeader.XMLElement, Certificate, IncludeKey, true, 8);
		}
		#endregion

		#region Overloaded methods... (37)
		public void Sign(SBCustomCertStorage.TElCustomCertStorage CertStorage)
		{
			Sign(CertStorage, TSBXMLWSSEmbedCertificate.InBinarySecurityToken);
		}
		#endregion

		#region Overloaded methods... (38)
		public void Sign(SBCustomCertStorage.TElCustomCertStorage CertStorage, TSBXMLWSSEmbedCertificate EmbedCertificate)
		{
			Sign(CertStorage, EmbedCertificate, TSBXMLWSSETokenType.PKCS7, "");
		}
		#endregion

		#region Overloaded methods... (39)
		public void Sign(SBCustomCertStorage.TElCustomCertStorage CertStorage, TSBXMLWSSEmbedCertificate EmbedCertificate, String TokenID)
		{
			Sign(CertStorage, EmbedCertificate, TSBXMLWSSETokenType.PKCS7, TokenID);
		}
		#endregion

		#region Overloaded methods... (40)
		/// <summary>
		/// Same flow as the certificate form, but the token is filled from every certificate in the
		/// storage via SetCertificates.
		/// </summary>
		public void Sign(SBCustomCertStorage.TElCustomCertStorage CertStorage, TSBXMLWSSEmbedCertificate EmbedCertificate, TSBXMLWSSETokenType TokenType, String TokenID)
		{
			TElXMLDOMElement TokenElement;
			bool IncludeKey;

			EnsureSecurityHeader();

			IncludeKey = false;
			if ((EmbedCertificate == TSBXMLWSSEmbedCertificate.InBinarySecurityToken) || (EmbedCertificate == TSBXMLWSSEmbedCertificate.InBinarySecurityTokenAndSignature) || (EmbedCertificate == TSBXMLWSSEmbedCertificate.InReference))
			{
				TokenElement = null;
				if (TokenID != null && TokenID.Length > 0)
					TokenElement = SBXMLUtils.__Global.FindElementById(FSOAPMessage.Envelope.XMLElement, TokenID, WSU_UTILITY_NAMESPACE);
				if (TokenElement == null)
				{
					// Create a new security token
					// Assign a new token id
					if (TokenID == null || TokenID.Length == 0)
						TokenID = "id-" + (SBStrUtils.__Global.IntToStr((Int64)(SBRandom.__Global.SBRndGenerate((UInt32)(Int32.MaxValue)))));

					TElXMLWSSEBinarySecurityToken Token;

					Token = new TElXMLWSSEBinarySecurityToken();
					FSecurityHeader.AddToken(Token);
					TokenElement = Token.XMLElement;
					Token.SetCertificates(CertStorage, TokenType);
					Token.ID = TokenID;
				}
				if (EmbedCertificate == TSBXMLWSSEmbedCertificate.InReference)
				{
					// Explicitly create a URI reference to the security token
					TElXMLReference R = CreateStandardReference();
					FReferences.Add(R);
					R.URI = '#' + TokenID;
					R.URINode = TokenElement;
				}
				// Create Security Token Reference
				FSecurityTokenReference = new TElXMLWSSESecurityTokenReference(true);
				FSecurityTokenReference.ReferenceType = TokenReferenceTypeURI;
				FSecurityTokenReference.Reference.URI = '#' + TokenID;
				FSecurityTokenReference.Reference.ValueType = SBXMLWSSCore.__Global.WSSETokenTypeToURI(TokenType);
			}

			if ((EmbedCertificate == TSBXMLWSSEmbedCertificate.InKeyValue) || (EmbedCertificate == TSBXMLWSSEmbedCertificate.InBinarySecurityTokenAndSignature))
			{
				IncludeKey = true;
			}

			base.Sign(FSecurityHeader.XMLElement, CertStorage, IncludeKey, true, 8);
		}
		#endregion

		#region Overloaded methods... (41)
		/// <summary>
		/// Ensures a header, then signs into it with the given key data; no token or token
		/// reference is created.
		/// </summary>
		public void Sign(TElXMLKeyInfoData KeyData, short SignatureMethod, bool EmbedKeyInSignature)
		{
			EnsureSecurityHeader();
			base.Sign(FSecurityHeader.XMLElement, KeyData, SignatureMethod, EmbedKeyInSignature);
		}
		#endregion

		#region Overloaded methods... (42)
		/// <summary>
		/// Placement under an arbitrary parent is refused, as in the async overloads.
		/// </summary>
		public override void Sign(TElXMLDOMElement ParentElement, TElX509Certificate Certificate, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
		{
			throw new EElXMLSOAPSecurityError(ErrorUnsupportedOptions, "This combination of parameters could not be used for this signature handler");
		}
		#endregion

		#region Overloaded methods... (43)
		public override void Sign(TElXMLDOMElement ParentElement, SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
		{
			throw new EElXMLSOAPSecurityError(ErrorUnsupportedOptions, "This combination of parameters could not be used for this signature handler");
		}
		#endregion

		#region Overloaded methods... (44)
		public override void Sign(TElXMLDOMElement ParentElement, TElXMLKeyInfoData KeyData, short SignatureMethod, bool IncludeKey)
		{
			throw new EElXMLSOAPSecurityError(ErrorUnsupportedOptions, "This combination of parameters could not be used for this signature handler");
		}
		#endregion
		#endregion

		#region Public instance properties...
		/// <summary>
		/// Reading gives the header currently used for signing, possibly null before any Sign;
		/// writing goes through SetSecurityHeader.
		/// </summary>
		public TElXMLWSSESecurity SecurityHeader
		{
			get { return (FSecurityHeader); }
			set { SetSecurityHeader(value); }
		}
		#endregion

		/// <summary>
		/// Returns the singleton metaclass, so type-level queries resolve to this handler type.
		/// </summary>
		public override TElXMLSOAPCustomSignatureHandler.MetaClass GetMetaClass()
		{
			return (MetaClass.Instance);
		}

		#region Constructor and Destructor declarations...
		public TElXMLWSSSignatureHandler(SBUtils.TSBComponentBase Owner) : base(Owner)
		{
		}

		public TElXMLWSSSignatureHandler() : base()
		{
		}
		#endregion

		/// <summary>
		/// Turns a security token reference into the elements it names: a URI reference yields at
		/// most one element, an embedded reference yields its child elements, and any other type
		/// yields an empty set.
		/// </summary>
		private TElXMLNodeSet ResolveSecurityTokenReference(TElXMLWSSESecurityTokenReference TokenRef)
		{
			String Id;

			TElXMLNodeSet Result;
			Result = new TElXMLNodeSet(false);
			// The Id is looked up from the document element, so the whole document is searched,
			// not only the signature's subtree.
			if (TokenRef.ReferenceType == TokenReferenceTypeURI)
			{
				Id = null;
				try
				{
					if (SBXMLUtils.__Global.ExtractIdFromLocalURI(TokenRef.Reference.URI, out Id) && (Id != null) && (Id.Length > 0))
					{
						TElXMLDOMElement Element;

						Element = SBXMLUtils.__Global.FindElementById(FXMLElement.OwnerDocument.DocumentElement, Id, WSU_UTILITY_NAMESPACE);
						if (Element == null)
						{
							// If no wsu Id matches, the lookup is retried without a namespace.
							Element = SBXMLUtils.__Global.FindElementById(FXMLElement.OwnerDocument.DocumentElement, Id);
						}

						if (Element != null)
							Result.Add(Element);
					}
				}
				finally
				{
					SBUtils.__Global.ReleaseString(ref Id);
				}
			}
			else
				if ((TokenRef.ReferenceType == TokenReferenceTypeEmbeddedToken) && (TokenRef.EmbeddedNode != null))
			{
				TElXMLDOMNode N;

				// Only element children count; text, comments and other node types inside the
				// embedded reference are skipped.
				N = TokenRef.EmbeddedNode.FirstChild;
				while (N != null)
				{
					if (N.NodeType == ElementNodeType)
					{
						Result.Add(N);
					}
					N = N.NextSibling;
				}
			}
			return (Result);
		}

		/// <summary>
		/// Walks every security header and its tokens and returns the first token whose XML element
		/// is this very node, or null if none is.
		/// </summary>
		private TElXMLWSSEBaseToken FindXMLWSSSecurityToken(TElXMLDOMElement Element)
		{
			TElXMLWSSESecurity Header;

			for (int i = 0; i <= FSOAPMessage.SecurityHeaderCount - 1; i++)
			{
				Header = FSOAPMessage.get_SecurityHeaders(i);
				for (int j = 0; j <= Header.TokenCount - 1; j++)
				{
					// Compared by reference, not by content, so only the exact DOM node parsed
					// into a token matches.
					if ((object)Header[j].XMLElement == (object)Element)
					{
						return (Header[j]);
					}
				}
			}
			return (null);
		}

		/// <summary>
		/// Type-level descriptor used to query and create handlers without an instance.
		/// </summary>
		public new class MetaClass: TElXMLSOAPBaseSignatureHandler.MetaClass
		{
			/// <summary>
			/// Single shared instance, created once in the static constructor and returned by
			/// Instance.
			/// </summary>
			internal static readonly TElXMLWSSSignatureHandler.MetaClass fInstance;
			public MetaClass() : base()
			{
			}

			public static new TElXMLWSSSignatureHandler.MetaClass Instance
            {
				get { return fInstance; }
            }

			public override Type ActualType
			{
				get { return typeof(TElXMLWSSSignatureHandler); }
			}

			static MetaClass()
			{
				fInstance = new TElXMLWSSSignatureHandler.MetaClass();
			}

			/// <summary>
			/// A signature is handled here only if its direct parent is an element named Security
			/// in the wsse namespace; a null element or a missing parent gives false.
			/// </summary>
			protected internal override bool IsSignatureSupported(TElXMLDOMElement SignatureElement)
			{
				return ((SignatureElement != null) && (SignatureElement.ParentNode != null) && (SignatureElement.ParentNode.LocalName == "Security") && (SignatureElement.ParentNode.NamespaceURI == WSSE_SECURITY_NAMESPACE));
			}
			public override String GetName()
			{
				return ("WSS Signature Handler");
			}
			/// <summary>
			/// Factory methods let generic code create this handler type through the metaclass,
			/// with or without an owner.
			/// </summary>
			public override object @new(TSBComponentBase Owner)
			{
				return new TElXMLWSSSignatureHandler(Owner);
			}
			public override object @new()
			{
				return new TElXMLWSSSignatureHandler();
			}
		}
	}

	#endregion
}
