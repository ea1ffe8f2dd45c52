/*
 * Loads or builds SOAP envelopes and tracks the signature handlers and WS-Security header blocks
 * attached to them. A process-wide registry holds handler metaclasses. When a message is loaded,
 * each signature element found is given to the first registered class that accepts it, or to a
 * base handler if none does. TElXMLSOAPMessage keeps its envelope, its handlers and its security
 * headers in sync, and Clear resets all three before any envelope is created or loaded. Handlers
 * are listed in two places: every handler is in one list, and the ones the message must free are
 * also in a second list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using SBUtils;
using SBXMLCore;
namespace SBXMLSOAP
{

internal class __Global 
{
	
	public const string SSOAPMessageNotLoaded = "SOAP message is not loaded";
	public const string SSOAPSecurityHandlerAlreadyRegistered = "Security handler already registered";
	public const string SSOAPNoCertificate = "No certificate";
	public const string SSOAPNoKeyData = "No key data";
	public const string SSOAPCannotValidateSignatureNotCalculated = "Cannot validate (signature is not calculated)";
	public const string SSOAPCannotSignSignatureCalculated = "Cannot sign (signature already calculated)";
	public const string SSOAPSignatureHandlerNotAttached = "The signature handler is not attached to the envelope";
	public const string SSOAPNothingToSign = "Nothing to sign";
	public const string SSOAPUnsupportedCertificatePublicKeyAlg = "Unsupported certificate public key algorithm";
	public const string SSOAPCannotCompleteAsyncSignNoSignature = "Cannot complete async sign (no signature)";
	public const string SSOAPNotImplemented = "Not implemented";
	public const string SSOAPTargetElementHasNoId = "The target element doesn't have an Id";
	
	/// <summary>
	/// Guards KnownSecurityHandlers: lookups take a read lock and changes take a write lock, and
	/// each is released in a finally block.
	/// </summary>
	internal static SBSharedResource.TElSharedResource KnownSecurityHandlersSynchronizer = new SBSharedResource.TElSharedResource();
	internal static ArrayList KnownSecurityHandlers = new ArrayList();
	
	/// <summary>
	/// Names are compared with GetName, so registering a second class that reports the same name
	/// throws 729601 and leaves the list unchanged.
	/// </summary>
	public static void RegisterSecurityHandler(TElXMLSOAPCustomSignatureHandler.MetaClass HandlerClass)
	{
		if (FindSecurityHandlerClassByName(HandlerClass.GetName()) != null)
			throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729601, SSOAPSecurityHandlerAlreadyRegistered);
		KnownSecurityHandlersSynchronizer.WaitToWrite();
		try
		{
			KnownSecurityHandlers.Add(HandlerClass);
		}
		finally
		{
			KnownSecurityHandlersSynchronizer.Done();
		}
	}
	
	public static void UnregisterSecurityHandler(TElXMLSOAPCustomSignatureHandler.MetaClass HandlerClass)
	{
		if (KnownSecurityHandlers == null || KnownSecurityHandlersSynchronizer == null)
			return;
		string n = HandlerClass.GetName();
		KnownSecurityHandlersSynchronizer.WaitToWrite();
		try
		{
			// Loop idiom used throughout: i1 starts at Count-1 and is bumped to Count, so i2 runs
			// 0..Count-1. For example, Count 3 gives i2 = 0, 1, 2, and Count 0 gives i1 = -1, so
			// the body is skipped.
			int i1 = -1 + KnownSecurityHandlers.Count;
			int i2 = 0;
			if (i2 <= i1)
			{
				i1++;
				do
				{
					// Only the first entry with a matching name is removed. An unknown name leaves
					// the list as it is.
					if (SBUtils.__Global.CompareStr(n, (KnownSecurityHandlers[i2] as TElXMLSOAPCustomSignatureHandler.MetaClass).GetName()) == 0)
					{
						KnownSecurityHandlers.RemoveAt(i2);
						break;
					}
					i2++;
				}
				while (i2 != i1);
			}
		}
		finally
		{
			KnownSecurityHandlersSynchronizer.Done();
			SBUtils.__Global.ReleaseString(ref n);
		}
	}
	
	/// <summary>
	/// Returns null when no registered class reports this name.
	/// </summary>
	internal static TElXMLSOAPCustomSignatureHandler.MetaClass FindSecurityHandlerClassByName(string Name)
	{
		TElXMLSOAPCustomSignatureHandler.MetaClass result = null;
		KnownSecurityHandlersSynchronizer.WaitToRead();
		try
		{
			int i1 = -1 + KnownSecurityHandlers.Count;
			int i2 = 0;
			if (i2 <= i1)
			{
				i1++;
				do
				{
					if (SBUtils.__Global.CompareStr(Name, (KnownSecurityHandlers[i2] as TElXMLSOAPCustomSignatureHandler.MetaClass).GetName()) == 0)
					{
						result = KnownSecurityHandlers[i2] as TElXMLSOAPCustomSignatureHandler.MetaClass;
						break;
					}
					i2++;
				}
				while (i2 != i1);
			}
		}
		finally
		{
			KnownSecurityHandlersSynchronizer.Done();
		}
		return result;
	}
	
	/// <summary>
	/// Registration order decides the handler: the first class whose IsSignatureSupported accepts
	/// the element wins. The instance is created after the read lock is released. Returns null when
	/// no class accepts the element.
	/// </summary>
	internal static TElXMLSOAPCustomSignatureHandler GetSOAPSignatureHandler(TElXMLDOMElement SignatureElement)
	{
		TElXMLSOAPCustomSignatureHandler.MetaClass HandlerClass = null;
		KnownSecurityHandlersSynchronizer.WaitToRead();
		try
		{
			int i1 = -1 + KnownSecurityHandlers.Count;
			int i2 = 0;
			if (i2 <= i1)
			{
				i1++;
				do
				{
					if ((KnownSecurityHandlers[i2] as TElXMLSOAPCustomSignatureHandler.MetaClass).IsSignatureSupported(SignatureElement))
					{
						HandlerClass = KnownSecurityHandlers[i2] as TElXMLSOAPCustomSignatureHandler.MetaClass;
						break;
					}
					i2++;
				}
				while (i2 != i1);
			}
		}
		finally
		{
			KnownSecurityHandlersSynchronizer.Done();
		}
		if (HandlerClass == null)
			return null;
		else
			return HandlerClass.@new() as TElXMLSOAPCustomSignatureHandler;
	}
}

internal class Unit : __Global { }


[ToolboxItem(true)]
internal class TElXMLSOAPMessage : TSBControlBase
{
	
	private SBXMLSOAPCore.TElXMLSOAPEnvelope FEnvelope;
	/// <summary>
	/// Every handler attached to the message, in index order. This list backs the SignatureHandlers
	/// indexer and SignatureHandlerCount.
	/// </summary>
	private ArrayList FSignatureHandlers;
	/// <summary>
	/// The subset of handlers the message frees in Clear and RemoveSignature. Handlers added with
	/// OwnHandler false are dropped from the lists but never freed here.
	/// </summary>
	private ArrayList FOwnSignatureHandlers;
	private ArrayList FSecurityHeaders;
	
	/// <summary>
	/// Builds a handler for each ds:Signature element and adds it to both lists, so the message
	/// owns every loaded handler.
	/// </summary>
	private void ExtractSignatures()
	{
		if ((FEnvelope == null) || FEnvelope.XMLElement == null)
			throw new SBXMLSOAPCore.EElXMLSOAPError(729105, __Global.SSOAPMessageNotLoaded);
		TElXMLNamespaceMap XMLDSigNsMap = new TElXMLNamespaceMap();
		object f;
		try
		{
			XMLDSigNsMap.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
			// The path begins with //, so matching Signature elements are not limited to direct
			// children of the envelope.
			TElXMLNodeSet Signatures = FEnvelope.XMLElement.SelectNodes("//ds:Signature", XMLDSigNsMap);
			try
			{
				int i1 = -1 + Signatures.Count;
				int i2 = 0;
				if (i2 <= i1)
				{
					i1++;
					do
					{
						// Matched nodes that are not elements are skipped.
						if ((Signatures.get_NodeDefault(i2) as TElXMLDOMElement) != null)
						{
							TElXMLSOAPCustomSignatureHandler _SignatureHandler = __Global.GetSOAPSignatureHandler(Signatures.get_NodeDefault(i2) as TElXMLDOMElement);
							// Signatures that no registered class accepts still get a handler, so
							// SignatureHandlerCount counts every signature element.
							if (_SignatureHandler == null)
								_SignatureHandler = new TElXMLSOAPBaseSignatureHandler((TSBComponentBase)(null));
							try
							{
								_SignatureHandler.LoadFromXML(Signatures.get_NodeDefault(i2) as TElXMLDOMElement, this);
								FSignatureHandlers.Add(_SignatureHandler);
								FOwnSignatureHandlers.Add(_SignatureHandler);
							}
							catch
							{
								// A handler that fails to load is freed and the error is rethrown.
								// Handlers loaded before it stay in both lists.
								_SignatureHandler.Free();
								_SignatureHandler = null;
								throw;
							}
						}
						i2++;
					}
					while (i2 != i1);
				}
			}
			finally
			{
				f = Signatures;
				SBUtils.__Global.FreeAndNil(ref f);
				Signatures = null;
			}
		}
		finally
		{
			f = XMLDSigNsMap;
			SBUtils.__Global.FreeAndNil(ref f);
			XMLDSigNsMap = null;
		}
	}
	
	/// <summary>
	/// Wraps every header block that is a WS-Security 1.0 Security element. An envelope without a
	/// Header yields no security headers.
	/// </summary>
	private void ExtractSecurityHeaders()
	{
		if ((FEnvelope == null) || FEnvelope.XMLElement == null)
			throw new SBXMLSOAPCore.EElXMLSOAPError(729105, __Global.SSOAPMessageNotLoaded);
		if (FEnvelope.Header == null)
			return;
		int i1 = -1 + FEnvelope.Header.BlockCount;
		int i2 = 0;
		if (i2 <= i1)
		{
			i1++;
			do
			{
				TElXMLDOMElement Element = FEnvelope.Header[i2].XMLElement;
				if (Element != null && Element.LocalName == "Security" && Element.NamespaceURI == "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")
				{
					SBXMLWSSCore.TElXMLWSSESecurity _SecurityHeader = new SBXMLWSSCore.TElXMLWSSESecurity();
					try
					{
						_SecurityHeader.LoadFromHeaderBlock(FEnvelope.Header[i2]);
						FSecurityHeaders.Add(_SecurityHeader);
					}
					catch
					{
						_SecurityHeader.Free();
						_SecurityHeader = null;
						throw;
					}
				}
				i2++;
			}
			while (i2 != i1);
		}
	}
	
	protected short GetSOAPVersion()
	{
		if (FEnvelope == null)
			throw new SBXMLSOAPCore.EElXMLSOAPError(729105, __Global.SSOAPMessageNotLoaded);
		return FEnvelope.SOAPVersion;
	}
	
	/// <summary>
	/// True as soon as any handler is present, whether it was loaded or added. It does not check
	/// whether a signature has been calculated.
	/// </summary>
	protected bool GetIsSigned()
	{
		return SignatureHandlerCount > 0;
	}
	
	protected int GetSignatureHandlerCount()
	{
		return FSignatureHandlers.Count;
	}
	
	protected int GetSecurityHeaderCount()
	{
		return FSecurityHeaders.Count;
	}
	
	/// <summary>
	/// Throws 724995 for an index outside 0..Count-1 instead of returning null.
	/// </summary>
	protected TElXMLSOAPCustomSignatureHandler GetSignatureHandler(int Index)
	{
		if (Index >= 0 && Index < FSignatureHandlers.Count)
			return FSignatureHandlers[Index] as TElXMLSOAPCustomSignatureHandler;
		else
			throw new SBXMLSOAPCore.EElXMLSOAPError(724995, "Index out of bounds ({0}).", Index);
	}
	
	protected SBXMLWSSCore.TElXMLWSSESecurity GetSecurityHeader(int Index)
	{
		if (Index >= 0 && Index < FSecurityHeaders.Count)
			return FSecurityHeaders[Index] as SBXMLWSSCore.TElXMLWSSESecurity;
		else
			throw new SBXMLSOAPCore.EElXMLSOAPError(724995, "Index out of bounds ({0}).", Index);
	}
	
	public TElXMLSOAPMessage(TSBComponentBase AOwner) : base()
	{
		FSignatureHandlers = new ArrayList();
		FOwnSignatureHandlers = new ArrayList();
		FSecurityHeaders = new ArrayList();
		FEnvelope = null;
	}
	
	public TElXMLSOAPMessage() : this((TSBComponentBase)null)
	{
	}
	
	/// <summary>
	/// Clear runs first so the owned handlers and the headers are freed before the lists that hold
	/// them.
	/// </summary>
	public override void Destroy()
	{
		Clear();
		object f = FSignatureHandlers;
		SBUtils.__Global.FreeAndNil(ref f);
		FSignatureHandlers = null;
		f = FOwnSignatureHandlers;
		SBUtils.__Global.FreeAndNil(ref f);
		FOwnSignatureHandlers = null;
		f = FSecurityHeaders;
		SBUtils.__Global.FreeAndNil(ref f);
		FSecurityHeaders = null;
		base.Destroy();
	}
	
	/// <summary>
	/// Frees the envelope, the owned handlers and every security header, then empties all three
	/// lists. Handlers the message does not own are only removed from the list.
	/// </summary>
	public void Clear()
	{
		object f = FEnvelope;
		SBUtils.__Global.FreeAndNil(ref f);
		FEnvelope = null;
		int i1 = -1 + FOwnSignatureHandlers.Count;
		int i2 = 0;
		if (i2 <= i1)
		{
			i1++;
			do
			{
				(FOwnSignatureHandlers[i2] as TElXMLSOAPCustomSignatureHandler).Free();
				FOwnSignatureHandlers[i2] = null;
				i2++;
			}
			while (i2 != i1);
		}
		FOwnSignatureHandlers.Clear();
		FSignatureHandlers.Clear();
		i1 = -1 + FSecurityHeaders.Count;
		i2 = 0;
		if (i2 <= i1)
		{
			i1++;
			do
			{
				(FSecurityHeaders[i2] as SBXMLWSSCore.TElXMLWSSESecurity).Free();
				FSecurityHeaders[i2] = null;
				i2++;
			}
			while (i2 != i1);
		}
		FSecurityHeaders.Clear();
	}
	
	/// <summary>
	/// Version 1 uses the prefix "SOAP-ENV". Any other value uses "env".
	/// </summary>
	public void CreateEnvelope(TElXMLDOMDocument Document, short Version)
	{
		if (Version == 1)
			CreateEnvelope(Document, Version, "SOAP-ENV");
		else
			CreateEnvelope(Document, Version, "env");
	}
	
	public void CreateEnvelope(TElXMLDOMDocument Document, short Version, string SOAPPrefix)
	{
		// Clear runs before the argument checks, so a failed call still leaves the message empty.
		Clear();
		if (Document == null)
			throw new SBXMLSOAPCore.EElXMLSOAPError(725002, "No XML document available.");
		// The new envelope becomes the document element, so the document must not already have
		// one.
		if (Document.DocumentElement != null)
			throw new SBXMLSOAPCore.EElXMLSOAPError(729099, "The XML document already contains a DocumentElement");
		FEnvelope = new SBXMLSOAPCore.TElXMLSOAPEnvelope(Document, Version, "");
		if (Version == 1)
			SBXMLUtils.__Global.AddPrefixes(FEnvelope.XMLElement, SOAPPrefix, "http://schemas.xmlsoap.org/soap/envelope/");
		else
			SBXMLUtils.__Global.AddPrefixes(FEnvelope.XMLElement, SOAPPrefix, SBXMLDefs.__Global.xmlSOAPEnvelopeNamespace_v1_2.DefaultVersion);
	}
	
	public void CreateEnvelope(TElXMLDOMElement ParentElement, short Version)
	{
		if (Version == 1)
			CreateEnvelope(ParentElement, Version, "SOAP-ENV");
		else
			CreateEnvelope(ParentElement, Version, "env");
	}
	
	public void CreateEnvelope(TElXMLDOMElement ParentElement, short Version, string SOAPPrefix)
	{
		Clear();
		if (ParentElement == null)
			throw new SBXMLSOAPCore.EElXMLSOAPError(725003, "No XML element available.");
		FEnvelope = new SBXMLSOAPCore.TElXMLSOAPEnvelope(ParentElement, Version, "");
		if (Version == 1)
			SBXMLUtils.__Global.AddPrefixes(FEnvelope.XMLElement, SOAPPrefix, "http://schemas.xmlsoap.org/soap/envelope/");
		else
			SBXMLUtils.__Global.AddPrefixes(FEnvelope.XMLElement, SOAPPrefix, SBXMLDefs.__Global.xmlSOAPEnvelopeNamespace_v1_2.DefaultVersion);
	}
	
	public void LoadFromXML(TElXMLDOMElement Element)
	{
		Clear();
		if (Element == null)
			throw new SBXMLSOAPCore.EElXMLSOAPError(725003, "No XML element available.");
		if (Element.LocalName != "Envelope")
			throw new SBXMLSOAPCore.EElXMLSOAPError(725009, "Invalid XML element.");
		short ver;
		if (Element.NamespaceURI == "http://schemas.xmlsoap.org/soap/envelope/")
			ver = 1;
		else if (SBXMLDefs.__Global.xmlSOAPEnvelopeNamespace_v1_2.IsEqual(Element.NamespaceURI))
			ver = 2;
		else
			throw new SBXMLSOAPCore.EElXMLSOAPError(725009, "Invalid XML element.");
		FEnvelope = new SBXMLSOAPCore.TElXMLSOAPEnvelope(ver, Element.NamespaceURI);
		FEnvelope.LoadFromXML(Element);
		// Security headers are collected before signatures. A failure in either step leaves the
		// message partly loaded.
		ExtractSecurityHeaders();
		ExtractSignatures();
	}
	
	public void LoadFromXML(TElXMLDOMDocument Document)
	{
		if (Document == null)
		{
			Clear();
			throw new SBXMLSOAPCore.EElXMLSOAPError(725002, "No XML document available.");
		}
		// A document without a root element reaches the element overload as null, which clears the
		// message and throws 725003.
		LoadFromXML(Document.DocumentElement);
	}
	
	public void CompleteAsyncSign(TElXMLSOAPCustomSignatureHandler Handler, SBDC.TElDCAsyncState State)
	{
		Handler.CompleteAsyncSign(State);
	}
	
	public int AddSignature(TElXMLSOAPCustomSignatureHandler Handler)
	{
		return AddSignature(Handler, false);
	}
	
	/// <summary>
	/// Needs a loaded envelope and a license that enables this package. Reset clears the handler's
	/// element and calculated flag, and then the handler is bound to this message. The return value
	/// is the handler's index in SignatureHandlers.
	/// </summary>
	public int AddSignature(TElXMLSOAPCustomSignatureHandler Handler, bool OwnHandler)
	{
		if (FEnvelope == null || FEnvelope.XMLElement == null)
			throw new SBXMLSOAPCore.EElXMLSOAPError(729105, __Global.SSOAPMessageNotLoaded);
		SBUtils.__Global.CheckLicenseKey(2);
		if (!SBUtils.__Global.SwSPackageIncluded(4))
			throw new EElLicenseError("Your SecureBlackbox license key doesn't enable "+
				"the requested functionality. Please check if you have "+
				"a license for the components that you are trying to use.");
		Handler.Reset();
		Handler.FSOAPMessage = this;
		int result = FSignatureHandlers.Add(Handler);
		if (OwnHandler)
			FOwnSignatureHandlers.Add(Handler);
		return result;
	}
	
	/// <summary>
	/// The indexer validates Index before anything changes. The signature element is removed from
	/// the DOM only if it was calculated and is still attached. The handler is freed only if the
	/// message owns it.
	/// </summary>
	public void RemoveSignature(int Index)
	{
		TElXMLSOAPCustomSignatureHandler SignatureHandler = this[Index];
		if (SignatureHandler.IsCalculated && SignatureHandler.XMLElement != null && SignatureHandler.XMLElement.ParentNode != null)
			SignatureHandler.XMLElement.ParentNode.RemoveChild(SignatureHandler.XMLElement);
		FSignatureHandlers.RemoveAt(Index);
		int j = FOwnSignatureHandlers.IndexOf(SignatureHandler);
		if (j >= 0)
		{
			FOwnSignatureHandlers.RemoveAt(j);
			SignatureHandler.Free();
			SignatureHandler = null;
		}
	}
	
	/// <summary>
	/// Creates the envelope Header if it is missing, appends a new Security element to it, and
	/// registers that element as a header block. Returns the new header's index.
	/// </summary>
	public int AddSecurityHeader()
	{
		if (FEnvelope == null || FEnvelope.XMLElement == null)
			throw new SBXMLSOAPCore.EElXMLSOAPError(729105, __Global.SSOAPMessageNotLoaded);
		if (FEnvelope.Header == null)
			FEnvelope.CreateHeader();
		SBXMLWSSCore.TElXMLWSSESecurity _SecurityHeader = new SBXMLWSSCore.TElXMLWSSESecurity(FEnvelope.Header.XMLElement);
		int result = FSecurityHeaders.Add(_SecurityHeader);
		_SecurityHeader.HeaderBlock = FEnvelope.Header.LoadBlockFromXML(_SecurityHeader.XMLElement);
		return result;
	}
	
	/// <summary>
	/// After detaching the element, the whole message is reloaded from the envelope element. This
	/// rebuilds the handler and header lists from the DOM and frees the owned handlers and headers
	/// that existed before the call.
	/// </summary>
	public void RemoveSecurityHeader(int Index)
	{
		SBXMLWSSCore.TElXMLWSSESecurity _SecurityHeader = get_SecurityHeaders(Index);
		if (_SecurityHeader.XMLElement != null && _SecurityHeader.XMLElement.ParentNode != null)
			_SecurityHeader.XMLElement.ParentNode.RemoveChild(_SecurityHeader.XMLElement);
		LoadFromXML(FEnvelope.XMLElement);
	}

	
	public SBXMLSOAPCore.TElXMLSOAPEnvelope Envelope
	{
		get
		{
			return FEnvelope;
		}
	}
	
	public short SOAPVersion
	{
		get
		{
			return GetSOAPVersion();
		}
	}
	
	public bool IsSigned
	{
		get
		{
			return GetIsSigned();
		}
	}
	
	public int SignatureHandlerCount
	{
		get
		{
			return GetSignatureHandlerCount();
		}
	}
	
	
	[System.Runtime.CompilerServices.IndexerName("SignatureHandlers")]
	public TElXMLSOAPCustomSignatureHandler this[int Index]
	{
		get
		{
			return GetSignatureHandler(Index);
		}
	}
	
	public int SecurityHeaderCount
	{
		get
		{
			return GetSecurityHeaderCount();
		}
	}
	
	[System.Runtime.CompilerServices.SpecialName]
	public SBXMLWSSCore.TElXMLWSSESecurity get_SecurityHeaders(int Index)
	{
		return GetSecurityHeader(Index);
	}
}

[ToolboxItem(false)]
internal abstract class TElXMLSOAPCustomSignatureHandler : TSBControlBase
{
	
	/// <summary>
	/// Set by AddSignature and cleared by Reset and Destroy.
	/// </summary>
	protected internal TElXMLSOAPMessage FSOAPMessage;
	protected internal TElXMLDOMElement FXMLElement;
	/// <summary>
	/// Set when a signature has been calculated. RemoveSignature uses it to decide whether to
	/// remove the element from the DOM.
	/// </summary>
	protected internal bool FCalculated;
	protected internal SBCryptoProv.TElCustomCryptoProviderManager FCryptoProviderManager;
	public abstract void LoadFromXML(TElXMLDOMElement SignatureElement, TElXMLSOAPMessage Msg);
	
	/// <summary>
	/// Goes through the virtual GetMetaClass, so a subclass that returns its own metaclass reports
	/// its own name.
	/// </summary>
	protected internal  string GetHandlerName()
	{
		return GetMetaClass().GetName();
	}
	
	protected internal static bool IsSignatureSupported(TElXMLDOMElement SignatureElement)
	{
		return MetaClass.fInstance.IsSignatureSupported(SignatureElement);
	}
	
	protected internal virtual void SetCryptoProviderManager(SBCryptoProv.TElCustomCryptoProviderManager Value)
	{
		FCryptoProviderManager = Value;
	}
	
	public static string GetName()
	{
		return MetaClass.fInstance.GetName();
	}
	
	public TElXMLSOAPCustomSignatureHandler(TSBComponentBase Owner) : base()
	{
		FSOAPMessage = null;
		FXMLElement = null;
		FCalculated = false;
	}
	
	public TElXMLSOAPCustomSignatureHandler() : this((TSBComponentBase)null)
	{
	}
	
	public override void Destroy()
	{
		FSOAPMessage = null;
		FXMLElement = null;
		base.Destroy();
	}
	
	public virtual void Reset()
	{
		FSOAPMessage = null;
		FXMLElement = null;
		FCalculated = false;
	}
	
	/// <summary>
	/// The base implementation always throws 729090. Handlers that support asynchronous signing
	/// override it.
	/// </summary>
	public virtual void CompleteAsyncSign(SBDC.TElDCAsyncState State)
	{
		throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729090, __Global.SSOAPNotImplemented);
	}
	
	public virtual MetaClass GetMetaClass()
	{
		return MetaClass.fInstance;
	}
	public string HandlerName
	{
		get
		{
			return GetHandlerName();
		}
	}
	
	public TElXMLSOAPMessage SOAPMessage
	{
		get
		{
			return FSOAPMessage;
		}
	}
	
	public TElXMLDOMElement XMLElement
	{
		get
		{
			return FXMLElement;
		}
	}
	
	public SBCryptoProv.TElCustomCryptoProviderManager CryptoProviderManager
	{
		get
		{
			return FCryptoProviderManager;
		}
		set
		{
			SetCryptoProviderManager(value);
		}
	}
	
	public bool IsCalculated
	{
		get
		{
			return FCalculated;
		}
	}
	public class MetaClass
	{
		
		internal static readonly MetaClass fInstance = new MetaClass();
		
		public static MetaClass Instance
		{
			get
			{
				return fInstance;
			}
		}
		
		public virtual Type ActualType
		{
			get
			{
				return typeof(TElXMLSOAPCustomSignatureHandler);
			}
		}
		
		public MetaClass()
		{
		}
		
		protected internal virtual bool IsSignatureSupported(TElXMLDOMElement SignatureElement)
		{
			return false;
		}
		
		public virtual string GetName()
		{
			return SBStrUtils.__Global.EmptyString;
		}
		
		public virtual object @new(TSBComponentBase Owner)
		{
			throw new Exception("abstract method");
		}
		
		public virtual object @new()
		{
			throw new Exception("abstract method");
		}
		
	}
}
}
