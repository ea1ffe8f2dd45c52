namespace SBXMLSOAP {
using System;

[System.ComponentModel.ToolboxItem(true)]
internal class TElXMLSOAPBaseSignatureHandler : TElXMLSOAPCustomSignatureHandler
{
    /// <summary>
    /// Metaclass used to create handlers by type and to report the handler name without an
    /// instance.
    /// </summary>
    public new class MetaClass : TElXMLSOAPCustomSignatureHandler.MetaClass
    {
        public static TElXMLSOAPBaseSignatureHandler.MetaClass Instance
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
                return typeof(TElXMLSOAPBaseSignatureHandler);
            }
        }
#pragma warning disable 169
        /// <summary>
        /// Single shared metaclass instance, also used by the static GetName.
        /// </summary>
        internal static readonly TElXMLSOAPBaseSignatureHandler.MetaClass fInstance = new TElXMLSOAPBaseSignatureHandler.MetaClass();
#pragma warning restore 169

        public override object @new(SBUtils.TSBComponentBase Owner)
        {
            return new TElXMLSOAPBaseSignatureHandler(Owner);
        }

        public override object @new()
        {
            return new TElXMLSOAPBaseSignatureHandler();
        }

        public override string GetName()
        {
            return "XML-DSIG Signature Handler";
        }
    }
    protected SBXMLSig.TElXMLVerifier FVerifier;

    protected SBXMLSec.TElXMLReferenceList FReferences;

    protected SBCustomCertStorage.TElCustomCertStorage FCertificates;

    protected SBX509.TElX509Certificate FSignerCertificate;

    protected SBXMLSec.TElXMLKeyInfoData FSignerKeyData;

    protected string FSignatureId;

    protected string FKeyName;

    protected short FReferencesDigestMethod;

    protected TSBXMLSOAPSignEvent FOnPrepareSignature;

    protected TSBXMLSOAPSignEvent FOnBeforeSign;

    protected TSBXMLSOAPSignEvent FOnAfterSign;

    protected SBXMLAdESIntf.TElXAdESProcessor FXAdESProcessor;

    protected bool FOwnXAdESProcessor;

    protected SBDC.TElDCAsyncState FAsyncState;

    protected bool FAsyncMode;

    protected SBDCSec.TElDCParameters FAsyncPars;

    protected byte[] FAsyncData;

    protected virtual SBXMLSec.TElXMLReference CreateStandardReference()
    {
        SBXMLSec.TElXMLReference Result = new SBXMLSec.TElXMLReference();
        Result.DigestMethod = FReferencesDigestMethod;
        return Result;
    }

    protected virtual string GetStandardElementId(SBXMLCore.TElXMLDOMElement Element)
    {
        return SBXMLUtils.__Global.GetElementId(Element);
    }

    protected virtual void SetStandardElementId(SBXMLCore.TElXMLDOMElement Element, string Value)
    {
        if (Element == null)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(725003, "No XML element available.");
        }

        Element.SetAttribute("Id", Value);
    }

    /// <summary>
    /// Copies every certificate found in the signature's X.509 KeyInfo entries into FCertificates.
    /// Both single certificates and whole certificate storages are included. Validate later uses
    /// these as candidate signer keys.
    /// </summary>
    protected virtual void LoadCertificates()
    {
        int Bound = FVerifier.Signature.KeyInfo.Count - 1;
        int i = 0;
        // The bound is incremented so the loop runs for indexes 0 to Count-1. With an empty
        // KeyInfo the body never runs.
        if (i <= Bound)
        {
            Bound++;
            do
            {
                if (FVerifier.Signature.KeyInfo[i] is SBXMLSec.TElXMLKeyInfoX509Data)
                {
                    SBXMLSec.TElXMLKeyInfoX509Data x509Data = FVerifier.Signature.KeyInfo[i] as SBXMLSec.TElXMLKeyInfoX509Data;

                    if (x509Data.Certificate != null)
                    {
                        FCertificates.Add(x509Data.Certificate, true);
                    }

                    if (x509Data.CertStorage != null)
                    {
                        x509Data.CertStorage.ExportTo(FCertificates);
                    }
                }
                i++;
            }
            while (!(i == Bound));
        }
    }

    protected virtual void ResolveReferences()
    {
    }

    protected virtual void DoPrepareSignature(SBXMLSig.TElXMLSigner Signer)
    {
        if (FOnPrepareSignature != null)
        {
            FOnPrepareSignature(this, Signer);
        }
    }

    protected virtual void DoBeforeSign(SBXMLSig.TElXMLSigner Signer)
    {
        if (FOnBeforeSign != null)
        {
            FOnBeforeSign(this, Signer);
        }
    }

    protected virtual void DoAfterSign(SBXMLSig.TElXMLSigner Signer)
    {
        if (FOnAfterSign != null)
        {
            FOnAfterSign(this, Signer);
        }
    }

    /// <summary>
    /// Shared by all element-based AddReference overloads. Returns the index of the new reference
    /// in the signing list.
    /// </summary>
    protected int InternalAddReference(SBXMLCore.TElXMLDOMElement Element, string CustomId, bool AutoGenerateId)
    {
        SBXMLSec.TElXMLReference Reference;
        // References cannot be added once a signature has been calculated or loaded. While
        // calculated, References returns the verifier's list, and adding to it would not change
        // the signature.
        if (IsCalculated)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729603, "Cannot sign (signature already calculated)");
        }

        if (Element == null)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(725003, "No XML element available.");
        }

        string FinalId;
        // A reference to an element whose parent is the document (the root element) gets an empty
        // URI. An empty URI refers to the whole document, so no Id is needed or written.
        if (Element.ParentNode is SBXMLCore.TElXMLDOMDocument)
        {
            FinalId = "";
        }
        else
        {
            FinalId = GetStandardElementId(Element);
            string ExistingId = FinalId;
            int ExistingIdLength;
            if (FinalId != null)
            {
                ExistingIdLength = ExistingId.Length;
            }
            else
            {
                ExistingIdLength = 0;
            }
            // An Id already present on the element always wins over CustomId and AutoGenerateId,
            // so an existing Id is never overwritten.
            if (ExistingIdLength <= 0)
            {
                string RequestedId = CustomId;
                int RequestedIdLength;
                if (CustomId != null)
                {
                    RequestedIdLength = RequestedId.Length;
                }
                else
                {
                    RequestedIdLength = 0;
                }
                // Precedence is: existing Id, then a non-empty CustomId, then a random Id when
                // AutoGenerateId is set. Otherwise the element cannot be referenced and the method
                // throws. A null CustomId is treated like an empty one.
                if (RequestedIdLength > 0)
                {
                    FinalId = CustomId;
                }
                else if (AutoGenerateId)
                {
                    // Example: a random value of 123456 gives "id-123456". The value is not
                    // checked against Ids already in the document.
                    FinalId = "id-" + SBStrUtils.__Global.IntToStr(SBRandom.__Global.SBRndGenerate(2147483647));
                }
                else
                {
                    throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729606, "The target element doesn't have an Id");
                }
                SetStandardElementId(Element, FinalId);
            }

            // References point to the element by a same-document fragment, for example Id "id-5"
            // becomes URI "#id-5".
            FinalId = "#" + FinalId;
        }

        Reference = CreateStandardReference();
        Reference.URI = FinalId;
        // URINode is set to the element itself in addition to the URI, presumably so the element
        // need not be found again by Id.
        Reference.URINode = Element;
        return References.Add(Reference);
    }

    /// <summary>
    /// Builds and places the signature under ParentElement, either completely or as an async
    /// placeholder. The temporary signer is always freed, including when an exception occurs.
    /// </summary>
    protected SBXMLCore.TElXMLDOMElement InternalSign(SBXMLCore.TElXMLDOMElement ParentElement, SBXMLSec.TElXMLKeyInfoData KeyData, short SignatureMethod, bool IncludeKey)
    {
        SBXMLCore.TElXMLDOMNode ParentNode;
        SBXMLSig.TElXMLSigner Signer = new SBXMLSig.TElXMLSigner((System.ComponentModel.Component)null);
        try
        {
            Signer.CryptoProviderManager = CryptoProviderManager;
            // A XAdES processor is attached only when it is a signer. A verifier left from
            // LoadFromXML is not passed on. Qualifying properties are generated only when missing,
            // so ones prepared by the caller are kept.
            if (FXAdESProcessor is SBXMLAdESIntf.TElXAdESSigner)
            {
                Signer.XAdESProcessor = FXAdESProcessor as SBXMLAdESIntf.TElXAdESSigner;
                if (Signer.XAdESProcessor.QualifyingProperties == null)
                {
                    Signer.XAdESProcessor.Generate();
                }
            }
            // The signer uses the handler's reference list directly. It does not get a separate
            // list.
            Signer.References = References;
            Signer.SignatureType = 4;
            Signer.CanonicalizationMethod = 1;
            Signer.SignatureMethod = SignatureMethod;
            Signer.IncludeKey = IncludeKey;
            Signer.KeyData = KeyData;
            Signer.KeyName = FKeyName;
            // OnPrepareSignature runs before generation, so handlers can still change signer
            // settings. OnBeforeSign runs after generation but before saving.
            DoPrepareSignature(Signer);
            // Async mode is set only between BeginAsyncOperation and EndAsyncOperation. In that
            // mode, generation and saving are split so an external party can compute the signature
            // value later.
            if (FAsyncMode)
            {
                Signer.GenerateSignatureAsync();
            }
            else
            {
                Signer.GenerateSignature();
            }
            // The Id is set after GenerateSignature or GenerateSignatureAsync, which suggests that
            // generation builds the Signature object this assignment writes to.
            Signer.Signature.ID = FSignatureId;
            DoBeforeSign(Signer);
            ParentNode = ParentElement;

            if (FAsyncMode)
            {
                // In async mode the state is kept in FAsyncState. EndAsyncOperation returns it to
                // the caller, who must later pass it to CompleteAsyncSign.
                FAsyncState = Signer.InitiateAsyncSign(FAsyncPars, ref ParentNode, FAsyncData);
            }
            else
            {
                Signer.Save(ref ParentNode);
            }
            // OnAfterSign runs after the signature element has been placed under ParentElement, or
            // after the async state has been created.
            DoAfterSign(Signer);
            // The element is read before the finally block frees the signer. Callers receive the
            // element, which has been attached under ParentElement in the document.
            return Signer.Signature.XMLElement;
        }
        finally
        {
            object SignerObject = Signer;
            SBUtils.__Global.FreeAndNil(ref SignerObject);
        }
    }

    /// <summary>
    /// Maps the verifier's outcome to one status value, using whatever KeyData is currently
    /// attached.
    /// </summary>
    protected TSBXMLSOAPSignatureValidationStatus InternalValidate()
    {
        TSBXMLSOAPSignatureValidationStatus Result;
        // Reference digests are checked only after the signature value is valid. The first
        // reference that fails stops the loop and yields InvalidReferenceDigest. With zero
        // references, a valid signature alone gives Valid.
        if (FVerifier.ValidateSignature())
        {
            Result = TSBXMLSOAPSignatureValidationStatus.Valid;
            int Bound = FVerifier.References.Count - 1;
            int i = 0;
            if (i <= Bound)
            {
                Bound++;
                do
                {
                    if (!FVerifier.ValidateReference(FVerifier.References[i]))
                    {
                        Result = TSBXMLSOAPSignatureValidationStatus.InvalidReferenceDigest;
                        break;
                    }
                    i++;
                }
                while (!(i == Bound));
            }
        }
        else if (FVerifier.KeyDataNeeded)
        {
            Result = TSBXMLSOAPSignatureValidationStatus.NoKey;
        }
        else
        {
            Result = TSBXMLSOAPSignatureValidationStatus.InvalidSignature;
        }

        return Result;
    }

    protected string GetKeyName()
    {
        string Result;
        // Before a signature exists, this returns the name set for signing. Afterwards, it returns
        // the name read by the verifier from the loaded signature.
        if ((IsCalculated == false) || (FVerifier == null))
        {
            Result = FKeyName;
        }
        else
        {
            Result = FVerifier.KeyName;
        }
        return Result;
    }

    protected SBXMLSec.TElXMLReferenceList GetReferences()
    {
        SBXMLSec.TElXMLReferenceList Result;
        // After signing or loading, References shows the verifier's list read from the signature.
        // Before that, it shows the list being built for signing, which is created lazily on first
        // access.
        if (FCalculated && (FVerifier != null))
        {
            Result = FVerifier.References;
        }
        else 
        {
            if (FReferences == null)
            {
                FReferences = new SBXMLSec.TElXMLReferenceList();
            }

            Result = FReferences;
        }

        return Result;
    }

    protected void SetKeyName(string Value)
    {
        if (IsCalculated)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729603, "Cannot sign (signature already calculated)");
        }

        FKeyName = Value;
    }

    protected void BeginAsyncOperation(SBDCSec.TElDCParameters Pars, byte[] AdditionalData)
    {
        // Sets async mode for one Sign call. Pars may be null, which means no external signing
        // parameters. The additional data is cloned, so the caller may change its array
        // afterwards.
        FAsyncMode = true;
        FAsyncPars = Pars;
        FAsyncState = null;
        FAsyncData = SBUtils.__Global.CloneArray(AdditionalData);
    }

    /// <summary>
    /// The parameters are released and FAsyncMode is cleared, so a later Sign runs normally.
    /// LoadFromXML, which runs at the end of a successful Sign, calls Reset. The state is returned
    /// even when Sign threw, in which case it may be null.
    /// </summary>
    protected SBDC.TElDCAsyncState EndAsyncOperation()
    {
        FAsyncPars = null;
        FAsyncMode = false;
        return FAsyncState;
    }

    public TElXMLSOAPBaseSignatureHandler(SBUtils.TSBComponentBase Owner) : base(Owner)
    {
        // The certificate store is created once and only cleared by Reset. Destroy is the only
        // place that frees it.
        FCertificates = new SBCustomCertStorage.TElMemoryCertStorage((System.ComponentModel.Component)null);
        // This default digest method is copied into each new reference when the reference is
        // created. Changing ReferencesDigestMethod later does not affect references already added.
        FReferencesDigestMethod = 1;
        FAsyncMode = false;
    }

    public TElXMLSOAPBaseSignatureHandler() : this((SBUtils.TSBComponentBase)null)
    {
    }

    public override void Destroy()
    {
        // Reset must run before the store is freed, because Reset calls Clear on FCertificates.
        Reset();
        object CertificatesObject = FCertificates;
        SBUtils.__Global.FreeAndNil(ref CertificatesObject);
        FCertificates = null;
        SBUtils.__Global.ReleaseString(ref FSignatureId);
        SBUtils.__Global.ReleaseString(ref FKeyName);
        base.Destroy();
    }

    public static string GetName()
    {
        return TElXMLSOAPBaseSignatureHandler.MetaClass.fInstance.GetName();
    }

    public override void LoadFromXML(SBXMLCore.TElXMLDOMElement SignatureElement, TElXMLSOAPMessage Msg)
    {
        // Reset frees the previous verifier, references and owned XAdES processor, and clears
        // collected certificates. Loading a second signature therefore never mixes with state from
        // the first.
        Reset();

        FSOAPMessage = Msg;
        FXMLElement = SignatureElement;
        // From here on the handler counts as calculated. Further AddReference, KeyName changes and
        // Sign calls are refused.
        FCalculated = true;

        FVerifier = new SBXMLSig.TElXMLVerifier((System.ComponentModel.Component)null);

        // The handler creates this XAdES verifier itself, so it is marked as owned and freed by
        // the next Reset. A processor the caller assigned before this point is replaced without
        // being freed.
        FOwnXAdESProcessor = true;
        FXAdESProcessor = new SBXMLAdESIntf.TElXAdESVerifier((System.ComponentModel.Component)null);
        FVerifier.XAdESProcessor = FXAdESProcessor as SBXMLAdESIntf.TElXAdESVerifier;
        FVerifier.Load(SignatureElement);

        // Certificates must be collected after Load, because they come from the parsed KeyInfo.
        LoadCertificates();

        ResolveReferences();
    }

    /// <summary>
    /// Clears all signing and validation state so the handler can be reused. FCertificates is
    /// emptied rather than freed, because it lives for the whole lifetime of the handler.
    /// </summary>
    public override void Reset()
    {
        base.Reset();

        object Owned = FReferences;
        SBUtils.__Global.FreeAndNil(ref Owned);
        FReferences = null;
        Owned = FVerifier;
        SBUtils.__Global.FreeAndNil(ref Owned);
        FVerifier = null;
        
        FCertificates.Clear();
        FSignerCertificate = null;
        FSignerKeyData = null;

        FAsyncMode = false;

        // The XAdES processor is freed only when the handler owns it. A caller-owned processor is
        // only detached, because the caller frees it.
        if (FOwnXAdESProcessor)
        {
            Owned = FXAdESProcessor;
            SBUtils.__Global.FreeAndNil(ref Owned);
            FXAdESProcessor = null;
        }
        else
        {
            FXAdESProcessor = null;
        }
    }

    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    public SBDC.TElDCAsyncState InitiateAsyncSign(SBXMLCore.TElXMLDOMElement ParentElement)
    {
        return InitiateAsyncSign(ParentElement, (SBX509.TElX509Certificate)null, false, false, 0);
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="Certificate">Signing certificate</param>
    public SBDC.TElDCAsyncState InitiateAsyncSign(SBXMLCore.TElXMLDOMElement ParentElement, SBX509.TElX509Certificate Certificate)
    {
        return InitiateAsyncSign(ParentElement, Certificate, true);
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="Certificate">Signing certificate</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    public SBDC.TElDCAsyncState InitiateAsyncSign(SBXMLCore.TElXMLDOMElement ParentElement, SBX509.TElX509Certificate Certificate, bool IncludeKey)
    {
        return InitiateAsyncSign(ParentElement, Certificate, IncludeKey, true, 0x8);
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="Certificate">Signing certificate</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    /// <param name="IncludeKeyValue">Indicates whether to include the full key data in KeyInfo or just the fingerrprint</param>
    /// <param name="IncludeDataParams">Specifies additional key data fields to include in the KeyInfo element</param>
    public virtual SBDC.TElDCAsyncState InitiateAsyncSign(SBXMLCore.TElXMLDOMElement ParentElement, SBX509.TElX509Certificate Certificate, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
    {
        // The finally block ensures that async parameters are cleared even when Sign throws. In
        // that case the exception propagates and the assigned Result is not returned.
        BeginAsyncOperation(null, SBUtils.__Global.EmptyArray());
        SBDC.TElDCAsyncState Result;
        try
        {
            Sign(ParentElement, Certificate, IncludeKey, IncludeKeyValue, IncludeDataParams);
        }
        finally
        {
            Result = EndAsyncOperation();
        }
        return Result;
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="CertStorage">Storage with the available signing certificate(s)</param>
    public SBDC.TElDCAsyncState InitiateAsyncSign(SBXMLCore.TElXMLDOMElement ParentElement, SBCustomCertStorage.TElCustomCertStorage CertStorage)
    {
        return InitiateAsyncSign(ParentElement, CertStorage, true);
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="CertStorage">Storage with the available signing certificate(s)</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    public SBDC.TElDCAsyncState InitiateAsyncSign(SBXMLCore.TElXMLDOMElement ParentElement, SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey)
    {
        return InitiateAsyncSign(ParentElement, CertStorage, IncludeKey, true, 0x8);
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="CertStorage">Storage with the available signing certificate(s)</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    /// <param name="IncludeKeyValue">Indicates whether to include the full key data in KeyInfo or just the fingerrprint</param>
    /// <param name="IncludeDataParams">Specifies additional key data fields to include in the KeyInfo element</param>
    public virtual SBDC.TElDCAsyncState InitiateAsyncSign(SBXMLCore.TElXMLDOMElement ParentElement, SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
    {
        BeginAsyncOperation(null, SBUtils.__Global.EmptyArray());
        SBDC.TElDCAsyncState Result;
        try
        {
            Sign(ParentElement, CertStorage, IncludeKey, IncludeKeyValue, IncludeDataParams);
        }
        finally
        {
            Result = EndAsyncOperation();
        }
        return Result;
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="KeyData">Signing key</param>
    /// <param name="SignatureMethod">Signature method to use</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    public virtual SBDC.TElDCAsyncState InitiateAsyncSign(SBXMLCore.TElXMLDOMElement ParentElement, SBXMLSec.TElXMLKeyInfoData KeyData, short SignatureMethod, bool IncludeKey)
    {
        BeginAsyncOperation(null, SBUtils.__Global.EmptyArray());
        SBDC.TElDCAsyncState Result;
        try
        {
            Sign(ParentElement, KeyData, SignatureMethod, IncludeKey);
        }
        finally
        {
            Result = EndAsyncOperation();
        }
        return Result;
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="Pars">DC parameters to use for signature generation when the key is stored in an external storage</param>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBXMLCore.TElXMLDOMElement ParentElement)
    {
        return InitiateAsyncSign(Pars, ParentElement, (SBX509.TElX509Certificate)null, false, false, 0);
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="Pars">DC parameters to use for signature generation when the key is stored in an external storage</param>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="Certificate">Signing certificate</param>
    public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBXMLCore.TElXMLDOMElement ParentElement, SBX509.TElX509Certificate Certificate)
    {
        return InitiateAsyncSign(Pars, ParentElement, Certificate, true);
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="Pars">DC parameters to use for signature generation when the key is stored in an external storage</param>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="Certificate">Signing certificate</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBXMLCore.TElXMLDOMElement ParentElement, SBX509.TElX509Certificate Certificate, bool IncludeKey)
    {
        return InitiateAsyncSign(Pars, ParentElement, Certificate, IncludeKey, true, 0x8);
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="Pars">DC parameters to use for signature generation when the key is stored in an external storage</param>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="Certificate">Signing certificate</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    /// <param name="IncludeKeyValue">Indicates whether to include the full key data in KeyInfo or just the fingerrprint</param>
    /// <param name="IncludeDataParams">Specifies additional key data fields to include in the KeyInfo element</param>
    public virtual SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBXMLCore.TElXMLDOMElement ParentElement, SBX509.TElX509Certificate Certificate, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
    {
        BeginAsyncOperation(Pars, SBUtils.__Global.EmptyArray());
        SBDC.TElDCAsyncState Result;
        try
        {
            Sign(ParentElement, Certificate, IncludeKey, IncludeKeyValue, IncludeDataParams);
        }
        finally
        {
            Result = EndAsyncOperation();
        }
        return Result;
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="Pars">DC parameters to use for signature generation when the key is stored in an external storage</param>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="CertStorage">Storage with the available signing certificate(s)</param>
    public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBXMLCore.TElXMLDOMElement ParentElement, SBCustomCertStorage.TElCustomCertStorage CertStorage)
    {
        return InitiateAsyncSign(Pars, ParentElement, CertStorage, true);
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="Pars">DC parameters to use for signature generation when the key is stored in an external storage</param>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="CertStorage">Storage with the available signing certificate(s)</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBXMLCore.TElXMLDOMElement ParentElement, SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey)
    {
        return InitiateAsyncSign(Pars, ParentElement, CertStorage, IncludeKey, true, 0x8);
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="Pars">DC parameters to use for signature generation when the key is stored in an external storage</param>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="CertStorage">Storage with the available signing certificate(s)</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    /// <param name="IncludeKeyValue">Indicates whether to include the full key data in KeyInfo or just the fingerrprint</param>
    /// <param name="IncludeDataParams">Specifies additional key data fields to include in the KeyInfo element</param>
    public virtual SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBXMLCore.TElXMLDOMElement ParentElement, SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
    {
        BeginAsyncOperation(Pars, SBUtils.__Global.EmptyArray());
        SBDC.TElDCAsyncState Result;
        try
        {
            Sign(ParentElement, CertStorage, IncludeKey, IncludeKeyValue, IncludeDataParams);
        }
        finally
        {
            Result = EndAsyncOperation();
        }
        return Result;
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="Pars">DC parameters to use for signature generation when the key is stored in an external storage</param>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="KeyData">Signing key</param>
    /// <param name="SignatureMethod">Signature method to use</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    public virtual SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBXMLCore.TElXMLDOMElement ParentElement, SBXMLSec.TElXMLKeyInfoData KeyData, short SignatureMethod, bool IncludeKey)
    {
        BeginAsyncOperation(Pars, SBUtils.__Global.EmptyArray());
        SBDC.TElDCAsyncState Result;
        try
        {
            Sign(ParentElement, KeyData, SignatureMethod, IncludeKey);
        }
        finally
        {
            Result = EndAsyncOperation();
        }
        return Result;
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="Certificate">Signing certificate</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    /// <param name="IncludeKeyValue">Indicates whether to include the full key data in KeyInfo or just the fingerrprint</param>
    /// <param name="IncludeDataParams">Specifies additional key data fields to include in the KeyInfo element</param>
    /// <param name="AdditionalData">Additional arbitrary data</param>
    public SBDC.TElDCAsyncState InitiateAsyncSign(SBXMLCore.TElXMLDOMElement ParentElement, SBX509.TElX509Certificate Certificate, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams, byte[] AdditionalData)
    {
        BeginAsyncOperation(null, AdditionalData);
        SBDC.TElDCAsyncState Result;
        try
        {
            Sign(ParentElement, Certificate, IncludeKey, IncludeKeyValue, IncludeDataParams);
        }
        finally
        {
            Result = EndAsyncOperation();
        }
        return Result;
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="CertStorage">Storage with the available signing certificate(s)</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    /// <param name="IncludeKeyValue">Indicates whether to include the full key data in KeyInfo or just the fingerrprint</param>
    /// <param name="IncludeDataParams">Specifies additional key data fields to include in the KeyInfo element</param>
    /// <param name="AdditionalData">Additional arbitrary data</param>
    public SBDC.TElDCAsyncState InitiateAsyncSign(SBXMLCore.TElXMLDOMElement ParentElement, SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams, byte[] AdditionalData)
    {
        BeginAsyncOperation(null, AdditionalData);
        SBDC.TElDCAsyncState Result;
        try
        {
            Sign(ParentElement, CertStorage, IncludeKey, IncludeKeyValue, IncludeDataParams);
        }
        finally
        {
            Result = EndAsyncOperation();
        }
        return Result;
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="KeyData">Signing key</param>
    /// <param name="SignatureMethod">Signature method to use</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    /// <param name="AdditionalData">Additional arbitrary data</param>
    public SBDC.TElDCAsyncState InitiateAsyncSign(SBXMLCore.TElXMLDOMElement ParentElement, SBXMLSec.TElXMLKeyInfoData KeyData, short SignatureMethod, bool IncludeKey, byte[] AdditionalData)
    {
        BeginAsyncOperation(null, AdditionalData);
        SBDC.TElDCAsyncState Result;
        try
        {
            Sign(ParentElement, KeyData, SignatureMethod, IncludeKey);
        }
        finally
        {
            Result = EndAsyncOperation();
        }
        return Result;
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="Pars">DC parameters to use for signature generation when the key is stored in an external storage</param>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="Certificate">Signing certificate</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    /// <param name="IncludeKeyValue">Indicates whether to include the full key data in KeyInfo or just the fingerrprint</param>
    /// <param name="IncludeDataParams">Specifies additional key data fields to include in the KeyInfo element</param>
    /// <param name="AdditionalData">Additional arbitrary data</param>
    public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBXMLCore.TElXMLDOMElement ParentElement, SBX509.TElX509Certificate Certificate, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams, byte[] AdditionalData)
    {
        BeginAsyncOperation(Pars, AdditionalData);
        SBDC.TElDCAsyncState Result;
        try
        {
            Sign(ParentElement, Certificate, IncludeKey, IncludeKeyValue, IncludeDataParams);
        }
        finally
        {
            Result = EndAsyncOperation();
        }
        return Result;
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="Pars">DC parameters to use for signature generation when the key is stored in an external storage</param>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="CertStorage">Storage with the available signing certificate(s)</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    /// <param name="IncludeKeyValue">Indicates whether to include the full key data in KeyInfo or just the fingerrprint</param>
    /// <param name="IncludeDataParams">Specifies additional key data fields to include in the KeyInfo element</param>
    /// <param name="AdditionalData">Additional arbitrary data</param>
    public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBXMLCore.TElXMLDOMElement ParentElement, SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams, byte[] AdditionalData)
    {
        BeginAsyncOperation(Pars, AdditionalData);
        SBDC.TElDCAsyncState Result;
        try
        {
            Sign(ParentElement, CertStorage, IncludeKey, IncludeKeyValue, IncludeDataParams);
        }
        finally
        {
            Result = EndAsyncOperation();
        }
        return Result;
    }


    /// <summary>
    /// Initiates asynchronous signature generation (BETA)
    /// </summary>
    /// <param name="Pars">DC parameters to use for signature generation when the key is stored in an external storage</param>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="KeyData">Signing key</param>
    /// <param name="SignatureMethod">Signature method to use</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    /// <param name="AdditionalData">Additional arbitrary data</param>
    public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBXMLCore.TElXMLDOMElement ParentElement, SBXMLSec.TElXMLKeyInfoData KeyData, short SignatureMethod, bool IncludeKey, byte[] AdditionalData)
    {
        BeginAsyncOperation(Pars, AdditionalData);
        SBDC.TElDCAsyncState Result;
        try
        {
            Sign(ParentElement, KeyData, SignatureMethod, IncludeKey);
        }
        finally
        {
            Result = EndAsyncOperation();
        }
        return Result;
    }


    /// <summary>
    /// Completes asynchronous signature generation
    /// </summary>
    /// <param name="State">Async operation state</param>
    public override void CompleteAsyncSign(SBDC.TElDCAsyncState State)
    {
        // The signature element must still be inside a document, because CompleteAsyncSign writes
        // the externally computed value into that document. This only works after
        // InitiateAsyncSign set FXMLElement through LoadFromXML.
        if ((FXMLElement == null) || (FXMLElement.OwnerDocument == null))
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729605, "Cannot complete async sign (no signature)");
        }

        SBXMLSig.TElXMLSigner Signer = new SBXMLSig.TElXMLSigner((System.ComponentModel.Component)null);
        try
        {
            Signer.CryptoProviderManager = CryptoProviderManager;
            Signer.CompleteAsyncSign(FXMLElement.OwnerDocument, State);
            // The finished signature is reloaded so the verifier, references and collected
            // certificates reflect the completed value rather than the pending one.
            LoadFromXML(FXMLElement, FSOAPMessage);
        }
        finally
        {
            object SignerObject = Signer;
            SBUtils.__Global.FreeAndNil(ref SignerObject);
        }
    }


    /// <summary>
    /// Generates the signature over message parts
    /// </summary>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="Certificate">Signing certificate</param>
    public void Sign(SBXMLCore.TElXMLDOMElement ParentElement, SBX509.TElX509Certificate Certificate)
    {
        Sign(ParentElement, Certificate, true);
    }


    /// <summary>
    /// Generates the signature over message parts
    /// </summary>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="Certificate">Signing certificate</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    public void Sign(SBXMLCore.TElXMLDOMElement ParentElement, SBX509.TElX509Certificate Certificate, bool IncludeKey)
    {
        Sign(ParentElement, Certificate, IncludeKey, true, 0x8);
    }


    /// <summary>
    /// Generates the signature over message parts
    /// </summary>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="Certificate">Signing certificate</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    /// <param name="IncludeKeyValue">Indicates whether to include the full key data in KeyInfo or just the fingerrprint</param>
    /// <param name="IncludeDataParams">Specifies additional key data fields to include in the KeyInfo element</param>
    public virtual void Sign(SBXMLCore.TElXMLDOMElement ParentElement, SBX509.TElX509Certificate Certificate, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
    {
        SBXMLSec.TElXMLKeyInfoX509Data X509Data;
        if (IsCalculated)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729603, "Cannot sign (signature already calculated)");
        }

        if (FSOAPMessage == null)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729602, "The signature handler is not attached to the envelope");
        }

        if (References.Count == 0)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729607, "Nothing to sign");
        }

        // A null certificate is accepted only in async mode. The key then comes from the external
        // signer, and a fixed signature method is used.
        if ((Certificate == null) && (FAsyncMode == false))
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729608, "No certificate");
        }

        SBXMLCore.TElXMLDOMElement SigNode = null;
        if (Certificate != null)
        {
            X509Data = new SBXMLSec.TElXMLKeyInfoX509Data(false, FCryptoProviderManager, null);
            try
            {
                X509Data.Certificate = Certificate;
                X509Data.IncludeDataParams = IncludeDataParams;
                X509Data.IncludeKeyValue = IncludeKeyValue;
                short SigMethod;
                // The signature method follows from the certificate's public key algorithm. Any
                // algorithm outside the listed values is rejected before any signing work starts.
                if (Certificate.PublicKeyAlgorithm == 4)
                {
                    SigMethod = 0;
                }
                else if ((Certificate.PublicKeyAlgorithm == 0) || (Certificate.PublicKeyAlgorithm == 12) || (Certificate.PublicKeyAlgorithm == 11))
                {
                    SigMethod = 2;
                }
                else
                {
                    throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729610, "Unsupported certificate public key algorithm");
                }

                // X509Data is freed in the finally block after signing. The signature element
                // produced by InternalSign is kept and reloaded below.
                SigNode = InternalSign(ParentElement, X509Data, SigMethod, IncludeKey);
            }
            finally
            {
                object X509DataObject = X509Data;
                SBUtils.__Global.FreeAndNil(ref X509DataObject);
            }
        }
        else
        {
            SigNode = InternalSign(ParentElement, null, 2, IncludeKey);
        }

        // Reloading the new signature marks the handler as calculated and switches References and
        // KeyName to the verifier's view.
        LoadFromXML(SigNode, FSOAPMessage);
    }


    /// <summary>
    /// Generates the signature over message parts
    /// </summary>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="CertStorage">Storage with the signing certificate(s)</param>
    public void Sign(SBXMLCore.TElXMLDOMElement ParentElement, SBCustomCertStorage.TElCustomCertStorage CertStorage)
    {
        Sign(ParentElement, CertStorage, true);
    }


    /// <summary>
    /// Generates the signature over message parts
    /// </summary>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="CertStorage">Storage with the signing certificate(s)</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    public void Sign(SBXMLCore.TElXMLDOMElement ParentElement, SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey)
    {
        Sign(ParentElement, CertStorage, IncludeKey, true, 0x8);
    }


    /// <summary>
    /// Generates the signature over message parts
    /// </summary>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="CertStorage">Storage with the signing certificate(s)</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    /// <param name="IncludeKeyValue">Indicates whether to include the full key data in KeyInfo or just the fingerrprint</param>
    /// <param name="IncludeDataParams">Specifies additional key data fields to include in the KeyInfo element</param>
    public virtual void Sign(SBXMLCore.TElXMLDOMElement ParentElement, SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
    {
        SBXMLSec.TElXMLKeyInfoX509Data X509Data;
        if (IsCalculated)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729603, "Cannot sign (signature already calculated)");
        }

        if (FSOAPMessage == null)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729602, "The signature handler is not attached to the envelope");
        }

        if (References.Count == 0)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729607, "Nothing to sign");
        }

        // An empty storage is rejected here, even in async mode. This differs from the
        // single-certificate overload, which accepts null in async mode.
        if ((CertStorage == null) || (CertStorage.Count == 0))
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729608, "No certificate");
        }

        X509Data = new SBXMLSec.TElXMLKeyInfoX509Data(false, FCryptoProviderManager, null);
        try
        {
            X509Data.CertStorage = CertStorage;
            X509Data.IncludeDataParams = IncludeDataParams;
            X509Data.IncludeKeyValue = IncludeKeyValue;
            short SigMethod;
            // Only the first certificate in the storage decides the signature method. The rest are
            // still written to KeyInfo through CertStorage.
            if ((CertStorage.Count > 0) && (CertStorage[0].PublicKeyAlgorithm == 4))
            {
                SigMethod = 0;
            }
            else if ((CertStorage.Count > 0) && ((CertStorage[0].PublicKeyAlgorithm == 0) || (CertStorage[0].PublicKeyAlgorithm == 12) || (CertStorage[0].PublicKeyAlgorithm == 11)))
            {
                SigMethod = 2;
            }
            else
            {
                throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729610, "Unsupported certificate public key algorithm");
            }

            SBXMLCore.TElXMLDOMElement SigNode = InternalSign(ParentElement, X509Data, SigMethod, IncludeKey);
            // LoadFromXML runs inside the try block, so X509Data is freed only after the signature
            // has been reloaded.
            LoadFromXML(SigNode, FSOAPMessage);
        }
        finally
        {
            object X509DataObject = X509Data;
            SBUtils.__Global.FreeAndNil(ref X509DataObject);
        }
    }


    /// <summary>
    /// Generates the signature over message parts
    /// </summary>
    /// <param name="ParentElement">Reference to the parent XML element of the signature</param>
    /// <param name="KeyData">Signing key</param>
    /// <param name="SignatureMethod">Signature method to use</param>
    /// <param name="IncludeKey">Indicates whether to include a KeyInfo element in the signature on sign</param>
    public virtual void Sign(SBXMLCore.TElXMLDOMElement ParentElement, SBXMLSec.TElXMLKeyInfoData KeyData, short SignatureMethod, bool IncludeKey)
    {
        if (IsCalculated)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729603, "Cannot sign (signature already calculated)");
        }

        if (FSOAPMessage == null)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729602, "The signature handler is not attached to the envelope");
        }

        if (References.Count == 0)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729607, "Nothing to sign");
        }

        // Raw key data must be given. Unlike the certificate overloads, async mode gives no
        // exception to this check.
        if (KeyData == null)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729609, "No key data");
        }

        // The caller chooses SignatureMethod, and it is not checked against the key type here.
        SBXMLCore.TElXMLDOMElement SigNode = InternalSign(ParentElement, KeyData, SignatureMethod, IncludeKey);
        LoadFromXML(SigNode, FSOAPMessage);
    }


    /// <summary>
    /// Validates the signature
    /// </summary>
    public TSBXMLSOAPSignatureValidationStatus Validate()
    {
        SBUtils.__Global.CheckLicenseKey(2);
        if (!(SBUtils.__Global.SwSPackageIncluded(4)))
        {
            throw new SBUtils.EElLicenseError("Your SecureBlackbox license key doesn't enable the requested functionality. Please check if you have a license for the components that you are trying to use.");
        }

        // The signer results from a previous Validate call are cleared first, so a failed or
        // throwing call never leaves an old signer visible.
        FSignerCertificate = null;
        FSignerKeyData = null;

        if ((IsCalculated == false) || (FVerifier == null))
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729604, "Cannot validate (signature is not calculated)");
        }

        // NoKey is the initial result, so it is what the method returns when there is nothing to
        // try.
        TSBXMLSOAPSignatureValidationStatus Result = TSBXMLSOAPSignatureValidationStatus.NoKey;
        // This single key-data object is reused for each candidate certificate; only its
        // Certificate property changes between attempts.
        SBXMLSec.TElXMLKeyInfoX509Data x509Data = new SBXMLSec.TElXMLKeyInfoX509Data(false, CryptoProviderManager, null);
        FVerifier.KeyData = x509Data;
        int Bound;
        try
        {
            SBX509.TElX509Certificate Cert;
            // ChainCount is checked before Chains[0] is read, because an empty store has no chain
            // to index.
            if (FCertificates.ChainCount > 0)
            {
                // The first chain's certificate is tried before any other certificate, so a
                // certificate that belongs to a chain is preferred as the signer. Cert remembers
                // it so the loop below does not test the same object twice.
                Cert = FCertificates[FCertificates.Chains[0]];
                x509Data.Certificate = Cert;
                Result = InternalValidate();
                // NoKey means this certificate could not be used to check the signature, so the
                // search goes on. Any other status, including InvalidSignature or
                // InvalidReferenceDigest, is treated as final and names this certificate as the
                // signer.
                if (Result != TSBXMLSOAPSignatureValidationStatus.NoKey)
                {
                    FSignerCertificate = Cert;
                    return Result;
                }
            }
            else
            {
                Cert = null;
            }

            Bound = FCertificates.Count - 1;
            int i = 0;
            if (i <= Bound)
            {
                Bound++;
                do
                {
                    // The chain certificate was already tried above, so it is skipped here by
                    // reference identity. Two separate certificate objects with equal content are
                    // both tried.
                    if (!(object.ReferenceEquals(FCertificates[i], Cert)))
                    {
                        x509Data.Certificate = FCertificates[i];
                        Result = InternalValidate();
                        if (Result != TSBXMLSOAPSignatureValidationStatus.NoKey)
                        {
                            FSignerCertificate = FCertificates[i];
                            return Result;
                        }
                    }
                    i++;
                }
                while (!(i == Bound));
            }
        }
        finally
        {
            object X509DataObject = x509Data;
            SBUtils.__Global.FreeAndNil(ref X509DataObject);
            FVerifier.KeyData = null;
        }

        // The embedded KeyInfo entries are tried only when no collected certificate gave a result
        // other than NoKey. X.509 entries are skipped because their certificates were already
        // placed in FCertificates by LoadCertificates.
        Bound = FVerifier.Signature.KeyInfo.Count - 1;
        int i2 = 0;
        if (i2 <= Bound)
        {
            Bound++;
            do
            {
                if ((FVerifier.Signature.KeyInfo[i2] is SBXMLSec.TElXMLKeyInfoData) && !(FVerifier.Signature.KeyInfo[i2] is SBXMLSec.TElXMLKeyInfoX509Data))
                {
                    // Each KeyInfo entry is attached only for one validation attempt and detached
                    // before the result is examined, so the verifier never keeps a key from an
                    // earlier attempt.
                    FVerifier.KeyData = FVerifier.Signature.KeyInfo[i2] as SBXMLSec.TElXMLKeyInfoData;
                    Result = InternalValidate();
                    FVerifier.KeyData = null;
                    if (Result != TSBXMLSOAPSignatureValidationStatus.NoKey)
                    {
                        FSignerKeyData = FVerifier.Signature.KeyInfo[i2] as SBXMLSec.TElXMLKeyInfoData;
                        return Result;
                    }
                }
                i2++;
            }
            while (!(i2 == Bound));
        }
        // This is reached when no certificate or key produced a result other than NoKey. With no
        // certificates and no usable KeyInfo entries, the method returns the initial NoKey.
        return Result;
    }


    /// <summary>
    /// Validates the signature
    /// </summary>
    public TSBXMLSOAPSignatureValidationStatus Validate(SBX509.TElX509Certificate Certificate)
    {
        SBUtils.__Global.CheckLicenseKey(2);
        if (!(SBUtils.__Global.SwSPackageIncluded(4)))
        {
            throw new SBUtils.EElLicenseError("Your SecureBlackbox license key doesn't enable the requested functionality. Please check if you have a license for the components that you are trying to use.");
        }

        FSignerCertificate = null;
        FSignerKeyData = null;

        if (Certificate == null)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729608, "No certificate");
        }

        // The argument checks come before the calculated-state check, so a null certificate is
        // reported even when nothing has been loaded.
        if ((IsCalculated == false) || (FVerifier == null))
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729604, "Cannot validate (signature is not calculated)");
        }

        SBXMLSec.TElXMLKeyInfoX509Data x509Data = new SBXMLSec.TElXMLKeyInfoX509Data(false, CryptoProviderManager, null);
        x509Data.Certificate = Certificate;
        // The verifier keeps a reference to this key data after the finally block frees it. The
        // next call that assigns KeyData replaces it.
        FVerifier.KeyData = x509Data;
        TSBXMLSOAPSignatureValidationStatus Result;
        try
        {
            Result = InternalValidate();
        }
        finally
        {
            object X509DataObject = x509Data;
            SBUtils.__Global.FreeAndNil(ref X509DataObject);
        }

        // The given certificate is recorded as signer for any result other than NoKey, including
        // an invalid signature or digest.
        if (Result != TSBXMLSOAPSignatureValidationStatus.NoKey)
        {
            FSignerCertificate = Certificate;
        }

        return Result;
    }


    /// <summary>
    /// Validates the signature
    /// </summary>
    public TSBXMLSOAPSignatureValidationStatus Validate(SBXMLSec.TElXMLKeyInfoData KeyData)
    {
        SBUtils.__Global.CheckLicenseKey(2);
        if (!(SBUtils.__Global.SwSPackageIncluded(4)))
        {
            throw new SBUtils.EElLicenseError("Your SecureBlackbox license key doesn't enable the requested functionality. Please check if you have a license for the components that you are trying to use.");
        }

        FSignerCertificate = null;
        FSignerKeyData = null;

        if (KeyData == null)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729609, "No key data");
        }

        if ((IsCalculated == false) || (FVerifier == null))
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729604, "Cannot validate (signature is not calculated)");
        }

        // The caller's key data stays attached to the verifier after this call. It is neither
        // freed nor cleared here.
        FVerifier.KeyData = KeyData;
        TSBXMLSOAPSignatureValidationStatus Result = InternalValidate();
        // The given key is recorded as signer for any result other than NoKey, including a failed
        // verification.
        if (Result != TSBXMLSOAPSignatureValidationStatus.NoKey)
        {
            FSignerKeyData = KeyData;
        }

        return Result;
    }


    /// <summary>
    /// Adds a specified element to the signature references
    /// </summary>
    public int AddReference(SBXMLCore.TElXMLDOMElement Element)
    {
        return InternalAddReference(Element, "", false);
    }


    /// <summary>
    /// Adds a specified element to the signature references
    /// </summary>
    public int AddReference(SBXMLCore.TElXMLDOMElement Element, bool AutoGenerateId)
    {
        return InternalAddReference(Element, "", AutoGenerateId);
    }


    /// <summary>
    /// Adds a specified element to the signature references
    /// </summary>
    public int AddReference(SBXMLCore.TElXMLDOMElement Element, string CustomId)
    {
        return InternalAddReference(Element, CustomId, false);
    }


    /// <summary>
    /// Adds a specified element to the signature references
    /// </summary>
    public int AddReference(SBXMLCore.TElXMLCustomElement Element)
    {
        if (Element == null)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(725003, "No XML element available.");
        }

        return InternalAddReference(Element.XMLElement, "", false);
    }


    /// <summary>
    /// Adds a specified element to the signature references
    /// </summary>
    public int AddReference(SBXMLCore.TElXMLCustomElement Element, bool AutoGenerateId)
    {
        if (Element == null)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(725003, "No XML element available.");
        }

        return InternalAddReference(Element.XMLElement, "", AutoGenerateId);
    }


    /// <summary>
    /// Adds a specified element to the signature references
    /// </summary>
    public int AddReference(SBXMLCore.TElXMLCustomElement Element, string CustomId)
    {
        if (Element == null)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(725003, "No XML element available.");
        }

        return InternalAddReference(Element.XMLElement, CustomId, false);
    }


    /// <summary>
    /// Adds an external reference to the signature
    /// </summary>
    /// <param name="Stream">Stream with the signature reference value</param>
    /// <param name="FileNameURI">URI to target the referenced file</param>
    public int AddReference(System.IO.Stream Stream, string FileNameURI)
    {
        // The stream is not read here. It is assumed to be read when the signature is generated,
        // so it must stay open until Sign completes.
        if (IsCalculated)
        {
            throw new SBXMLSOAPCore.EElXMLSOAPSecurityError(729603, "Cannot sign (signature already calculated)");
        }
        SBXMLSec.TElXMLReference Reference = new SBXMLSec.TElXMLReference();
        Reference.DigestMethod = FReferencesDigestMethod;
        // The URI is stored exactly as given, without a "#" prefix, and no DOM element is
        // attached.
        Reference.URI = FileNameURI;
        Reference.URIStream = Stream;
        return References.Add(Reference);
    }

    public override TElXMLSOAPCustomSignatureHandler.MetaClass GetMetaClass()
    {
        return TElXMLSOAPBaseSignatureHandler.MetaClass.fInstance;
    }
    #region Properties
    public SBXMLSig.TElXMLVerifier Verifier
    {
        get
        {
            return FVerifier;
        }
    }


    public SBXMLSec.TElXMLReferenceList References
    {
        get
        {
            return GetReferences();
        }
    }


    public SBCustomCertStorage.TElCustomCertStorage Certificates
    {
        get
        {
            return FCertificates;
        }
    }


    public string KeyName
    {
        get
        {
            return GetKeyName();
        }
        set
        {
            SetKeyName(value);
        }
    }


    /// <summary>
    /// Set only by Validate. It is null until a validation returns something other than NoKey with
    /// a certificate.
    /// </summary>
    public SBX509.TElX509Certificate SignerCertificate
    {
        get
        {
            return FSignerCertificate;
        }
    }


    /// <summary>
    /// Set only by Validate when a key other than a certificate produced the result.
    /// </summary>
    public SBXMLSec.TElXMLKeyInfoData SignerKeyData
    {
        get
        {
            return FSignerKeyData;
        }
    }


    public short ReferencesDigestMethod
    {
        get
        {
            return FReferencesDigestMethod;
        }
        set
        {
            FReferencesDigestMethod = value;
        }
    }


    public SBXMLAdESIntf.TElXAdESProcessor XAdESProcessor
    {
        get
        {
            return FXAdESProcessor;
        }
        set
        {
            // Assigning a processor does not change OwnXAdESProcessor. If that flag is still true
            // from an earlier load, the next Reset frees the caller's processor.
            FXAdESProcessor = value;
        }
    }


    public bool OwnXAdESProcessor
    {
        get
        {
            return FOwnXAdESProcessor;
        }
        set
        {
            // When true, Reset frees the current XAdES processor. When false, Reset only detaches
            // it.
            FOwnXAdESProcessor = value;
        }
    }

    #endregion

    #region Events
    public event TSBXMLSOAPSignEvent OnPrepareSignature
    {
        add
        {
            FOnPrepareSignature = Delegate.Combine(FOnPrepareSignature, value) as TSBXMLSOAPSignEvent;
        }
        remove
        {
            FOnPrepareSignature = Delegate.Remove(FOnPrepareSignature, value) as TSBXMLSOAPSignEvent;
        }
    }

    public event TSBXMLSOAPSignEvent OnBeforeSign
    {
        add
        {
            FOnBeforeSign = Delegate.Combine(FOnBeforeSign, value) as TSBXMLSOAPSignEvent;
        }
        remove
        {
            FOnBeforeSign = Delegate.Remove(FOnBeforeSign, value) as TSBXMLSOAPSignEvent;
        }
    }

    public event TSBXMLSOAPSignEvent OnAfterSign
    {
        add
        {
            FOnAfterSign = Delegate.Combine(FOnAfterSign, value) as TSBXMLSOAPSignEvent;
        }
        remove
        {
            FOnAfterSign = Delegate.Remove(FOnAfterSign, value) as TSBXMLSOAPSignEvent;
        }
    }

    #endregion
}
}
