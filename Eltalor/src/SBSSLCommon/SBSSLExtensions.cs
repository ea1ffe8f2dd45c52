/*
 * Holds the configurable extension set for one side of a TLS or DTLS connection, plus helpers for
 * retransmission timing, certificate type handling and DTLS flight data. TElCustomSSLExtensions
 * creates one object for each known extension in its constructor, keeps a resizable list of
 * generic extensions, and frees all of them in Destroy. The client and server subclasses add
 * side-specific settings. Their Assign, Clear and DisableAll overrides run the base version first
 * and then handle their own members. TElDTLSFlightItem stores either a whole record, one handshake
 * fragment or a bare ChangeCipherSpec, and TFlightItemFragmentOffsetSortFunc orders items by
 * fragment offset.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using SBUtils;
using SBConstants;
using SBRDN;
using SBSSLConstants;
using SBTimer;

namespace SBSSLCommon
{
    /// <summary>
    /// Owns every extension object it exposes: getters hand out the live instances, so callers
    /// configure an extension by changing the returned object rather than by replacing it.
    /// </summary>
    internal class TElCustomSSLExtensions : TSBDisposableBase
    {
        private TElServerNameSSLExtension FServerName;
        private TElMaxFragmentLengthSSLExtension FMaxFragmentLength;
        private TElTrustedCAsSSLExtension FTrustedCAs;
        private TElTruncatedHMACSSLExtension FTruncatedHMAC;
        private TElClientCertURLsSSLExtension FClientCertURLs;
        private TElUserNameSSLExtension FUserName;
        private TElECCurveSSLExtension FECCurves;
        private TElECPointSSLExtension FECPoints;
        private TElCertificateStatusSSLExtension FCertificateStatus;
        /// <summary>
        /// Generic extensions whose count is set through OtherCount. Entries are added only by
        /// SetOtherCount, so each one is a TElCustomSSLExtension owned and freed by this container.
        /// </summary>
        ArrayList FOtherExtensions;
        private bool FStatelessTLS;
        private TElCertHashTypesSSLExtension FCertHashTypes;
        private TElRenegotiationInfoSSLExtension FRenegotiationInfo;
        private TElHeartbeatHelloSSLExtension FHeartbeat;
        private TElSignatureAlgorithmsSSLExtension FSignatureAlgorithms;
        private TElSRPSSLExtension FSRP;
        private TElExtendedMasterSecretExtension FExtendedMasterSecret;

        /// <summary>
        /// Passes the field through an object temporary because the shared helper takes a ref
        /// object, then casts back whatever the helper left in the temporary so the caller's field
        /// shows the helper's reset.
        /// </summary>
        protected static void FreeAndNil<T>(ref T Obj) where T : class
        {
            object Tmp = Obj;
            SBUtils.__Global.FreeAndNil(ref Tmp);
            Obj = (T)Tmp;
        }
        
        int GetOtherCount()
        {
            return FOtherExtensions.Count;
        }
        
        /// <summary>
        /// Grows or shrinks the generic list to exactly Value entries. For example, going from 3 to
        /// 1 removes index 2 and then index 1, and going from 3 to 5 appends two new extensions.
        /// Value must not be negative: the shrink loop would empty the list and then index position
        /// -1, which throws.
        /// </summary>
        void SetOtherCount(int Value)
        {
            TElCustomSSLExtension Ext;
            
            if (Value < FOtherExtensions.Count)
            {
                while (true)
                {
                    if (!(FOtherExtensions.Count > Value))
                      break;
                    
                    // Always works on the last element, so shrinking never shifts the remaining
                    // entries.
                    Ext = (FOtherExtensions[FOtherExtensions.Count - 1] as TElCustomSSLExtension);

                    // Removes the item from the list before freeing it, so the list never holds a
                    // freed object.
                    FOtherExtensions.RemoveAt(FOtherExtensions.Count - 1);
                    FreeAndNil(ref Ext);
                }
            } 
            else if (Value > FOtherExtensions.Count)
            {
                while (true)
                {
                    if (!(FOtherExtensions.Count < Value))
                      break;

                    // New generic extensions start enabled, unlike DisableAll's result, so growing
                    // the count makes them active at once.
                    Ext = new TElCustomSSLExtension();
                    Ext.Enabled = true;
										FOtherExtensions.Add(Ext);
                }
            }
        }

        /// <summary>
        /// Reads the ArrayList directly, so an index outside 0..OtherCount-1 raises the list's own
        /// out-of-range exception.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TElCustomSSLExtension GetOtherExtension(int Index)
        {
            return (FOtherExtensions[Index] as TElCustomSSLExtension);
        }

        public TElCustomSSLExtensions()
            : base()
        {
            FServerName = new TElServerNameSSLExtension();
            FMaxFragmentLength = new TElMaxFragmentLengthSSLExtension();
            FTrustedCAs = new TElTrustedCAsSSLExtension();
            FTruncatedHMAC = new TElTruncatedHMACSSLExtension();
            FClientCertURLs = new TElClientCertURLsSSLExtension();
            FCertificateStatus = new TElCertificateStatusSSLExtension();
            FUserName = new TElUserNameSSLExtension();
            FECCurves = new TElECCurveSSLExtension();
            FECPoints = new TElECPointSSLExtension();
            FStatelessTLS = false;
            FOtherExtensions = new ArrayList();
            FCertHashTypes = new TElCertHashTypesSSLExtension();
            FRenegotiationInfo = new TElRenegotiationInfoSSLExtension();
            FHeartbeat = new TElHeartbeatHelloSSLExtension();
            FSignatureAlgorithms = new TElSignatureAlgorithmsSSLExtension();
            FSRP = new TElSRPSSLExtension();
            FExtendedMasterSecret = new TElExtendedMasterSecretExtension();
        }
        
        /// <summary>
        /// Frees the generic extensions first, because SetOtherCount needs the list, and only then
        /// releases the list and the fixed extensions before handing off to the base.
        /// </summary>
        public override void Destroy()
        {
            SetOtherCount(0);
            FreeAndNil(ref FOtherExtensions);
            FreeAndNil(ref FServerName);
            FreeAndNil(ref FMaxFragmentLength);
            FreeAndNil(ref FTrustedCAs);
            FreeAndNil(ref FTruncatedHMAC);
            FreeAndNil(ref FClientCertURLs);
            FreeAndNil(ref FCertificateStatus);
            FreeAndNil(ref FUserName);
            FreeAndNil(ref FECCurves);
            FreeAndNil(ref FECPoints);
            FreeAndNil(ref FCertHashTypes);
            FreeAndNil(ref FRenegotiationInfo);
            FreeAndNil(ref FHeartbeat);
            FreeAndNil(ref FSignatureAlgorithms);
            FreeAndNil(ref FSRP);
            FreeAndNil(ref FExtendedMasterSecret);

            base.Destroy();
        }

        /// <summary>
        /// Copies contents, not references: each fixed extension copies from its counterpart, and
        /// the generic list is rebuilt to the source's length and filled slot by slot. Because
        /// Clear runs first, a null Source leaves this object cleared when the first member access
        /// throws.
        /// </summary>
        public virtual void Assign(TElCustomSSLExtensions Source)
        {
            Clear();

            FServerName.Assign(Source.FServerName);
            FMaxFragmentLength.Assign(Source.FMaxFragmentLength);
            FTrustedCAs.Assign(Source.FTrustedCAs);
            FTruncatedHMAC.Assign(Source.FTruncatedHMAC);
            FClientCertURLs.Assign(Source.FClientCertURLs);
            FCertificateStatus.Assign(Source.FCertificateStatus);
            FUserName.Assign(Source.FUserName);
            FECCurves.Assign(Source.FECCurves);
            FECPoints.Assign(Source.FECPoints);
            FStatelessTLS = Source.FStatelessTLS;
            FCertHashTypes.Assign(Source.FCertHashTypes);
            FRenegotiationInfo.Assign(Source.FRenegotiationInfo);
            FHeartbeat.Assign(Source.FHeartbeat);
            FSignatureAlgorithms.Assign(Source.FSignatureAlgorithms);
            FSRP.Assign(Source.FSRP);
            FExtendedMasterSecret.Assign(Source.FExtendedMasterSecret);

            // Clear has already emptied the generic list, so this creates Source.OtherCount fresh
            // enabled entries that the loop below then overwrites.
            OtherCount = Source.OtherCount;

            for (int i = 0; i <= OtherCount - 1; i++)
                this[i].Assign(Source[i]);

        }

        /// <summary>
        /// Resets extension data and empties the generic list, freeing its entries. StatelessTLS
        /// also goes back to false.
        /// </summary>
        public virtual void Clear()
        {
            FServerName.Clear();
            FMaxFragmentLength.Clear();
            FTrustedCAs.Clear();
            FTruncatedHMAC.Clear();
            FClientCertURLs.Clear();
            FCertificateStatus.Clear();
            FUserName.Clear();
            FCertHashTypes.Clear();
            FStatelessTLS = false;
            FRenegotiationInfo.Clear();
            FHeartbeat.Clear();
            FSignatureAlgorithms.Clear();
            FSRP.Clear();
            FExtendedMasterSecret.Clear();
            SetOtherCount(0);
        }

        /// <summary>
        /// Unlike Clear, only switches Enabled off and keeps each extension's configured data and
        /// the generic list's length, so a later re-enable restores the earlier settings.
        /// </summary>
        public virtual void DisableAll()
        {
            FServerName.Enabled = false;
            FMaxFragmentLength.Enabled = false;
            FTrustedCAs.Enabled = false;
            FTruncatedHMAC.Enabled = false;
            FClientCertURLs.Enabled = false;
            FCertificateStatus.Enabled = false;
            FUserName.Enabled = false;
            FCertHashTypes.Enabled = false;
            FStatelessTLS = false;
            FRenegotiationInfo.Enabled = false;
            FHeartbeat.Enabled = false;
            FSignatureAlgorithms.Enabled = false;
            FSRP.Enabled = false;
            FExtendedMasterSecret.Enabled = false;

            for (int i = 0; i <= OtherCount - 1; i++)
                this[i].Enabled = false;
        }

        public TElCertificateStatusSSLExtension CertificateStatus { get { return FCertificateStatus; } }
        public TElClientCertURLsSSLExtension ClientCertURLs { get { return FClientCertURLs; } }
        public TElMaxFragmentLengthSSLExtension MaxFragmentLength { get { return FMaxFragmentLength; } }

        /// <summary>
        /// Setting this resizes the generic list through SetOtherCount; lowering it frees the
        /// removed extensions.
        /// </summary>
        public int OtherCount
        {
            get { return GetOtherCount(); }
            set { SetOtherCount(value); }
        }

        /// <summary>
        /// Exposed under the name OtherExtensions for languages that use named indexed properties;
        /// the getter only reads and cannot replace an entry.
        /// </summary>
        [IndexerName("OtherExtensions")]
        public TElCustomSSLExtension this[int Index] { get { return GetOtherExtension(Index); } }
        public TElServerNameSSLExtension ServerName { get { return FServerName; } }
        public TElTruncatedHMACSSLExtension TruncatedHMAC { get { return FTruncatedHMAC; } }
        public TElTrustedCAsSSLExtension TrustedCAs { get { return FTrustedCAs; } }
        public TElUserNameSSLExtension UserName { get { return FUserName; } }
        public TElECCurveSSLExtension ECCurves { get { return FECCurves; } }
        public TElECPointSSLExtension ECPoints { get { return FECPoints; } }

        /// <summary>
        /// Plain flag with no extension object behind it. Clear, DisableAll and the constructor all
        /// set it to false.
        /// </summary>
        public bool StatelessTLS
        {
            get { return FStatelessTLS; }
            set { FStatelessTLS = value; }
        }

        public TElCertHashTypesSSLExtension CertHashTypes { get { return FCertHashTypes; } }

        /// <summary>
        /// The setter only stores the reference, unlike the other extensions, which are read-only.
        /// Destroy frees whatever object is held at that time.
        /// </summary>
        public TElRenegotiationInfoSSLExtension RenegotiationInfo
        {
            get { return FRenegotiationInfo; }
            set { FRenegotiationInfo = value; }
        }

        public TElHeartbeatHelloSSLExtension Heartbeat { get { return FHeartbeat; } }
        public TElSignatureAlgorithmsSSLExtension SignatureAlgorithms { get { return FSignatureAlgorithms; } }
        public TElSRPSSLExtension SRP { get { return FSRP; } }
        public TElExtendedMasterSecretExtension ExtendedMasterSecret { get { return FExtendedMasterSecret; } }

    }

    /// <summary>
    /// Adds the client's certificate type requests, an owned list of distinguished names and a
    /// fallback flag to the shared extension set.
    /// </summary>
    internal class TElClientSSLExtensions : TElCustomSSLExtensions
    {
        /// <summary>
        /// Holds TElRelativeDistinguishedName objects owned by this instance; ClearAcceptableCAs
        /// and Destroy free them.
        /// </summary>
        internal ArrayList FAcceptableCAs;
        internal bool FFallbackConnection;
        internal TElCertificateTypeRequest FCertTypeServer;
        internal TElCertificateTypeRequest FCertTypeClient;

        
        internal int GetAcceptableCACount()
        {
            return FAcceptableCAs.Count;
        }

        /// <summary>
        /// Checks the range itself and throws ESecureBlackboxError for an index outside
        /// 0..AcceptableCACount-1, rather than letting the list throw.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TElRelativeDistinguishedName GetAcceptableCA(int Index)
        {
            TElRelativeDistinguishedName result;

            if ((Index >= 0) && (Index < FAcceptableCAs.Count))
                result = (FAcceptableCAs[Index] as TElRelativeDistinguishedName);
            else
                throw new ESecureBlackboxError("Index out of bounds");

            return result;
        }
        
        public TElClientSSLExtensions()
            : base()
        {
            FCertTypeServer = new TElCertificateTypeRequest();
            FCertTypeClient = new TElCertificateTypeRequest();
            FAcceptableCAs = new ArrayList();
            FFallbackConnection = false;
        }
        
        /// <summary>
        /// Frees each stored name before releasing the list, then the two certificate type
        /// requests, then the base members.
        /// </summary>
        public override void Destroy()
        {
            ClearAcceptableCAs();
            FreeAndNil(ref FAcceptableCAs);
            FreeAndNil(ref FCertTypeServer);
            FreeAndNil(ref FCertTypeClient);

            base.Destroy();
        }

        /// <summary>
        /// Checks the type before calling base.Assign, so a source of the wrong type throws
        /// EConvertError and leaves this object unchanged. Only the base settings and the two
        /// certificate type requests are copied.
        /// </summary>
        public override void Assign(TElCustomSSLExtensions Source)
        {
            if (!(Source is TElClientSSLExtensions))
                throw new EConvertError("Invalid object type");
            
            base.Assign(Source);

            FCertTypeClient.Assign((Source as TElClientSSLExtensions).FCertTypeClient);
            FCertTypeServer.Assign((Source as TElClientSSLExtensions).FCertTypeServer);
        }

        public override void Clear()
        {
            base.Clear();
            FCertTypeClient.Clear();
            FCertTypeServer.Clear();
        }

        public override void DisableAll()
        {
            base.DisableAll();
            FCertTypeClient.Enabled = false;
            FCertTypeServer.Enabled = false;
        }

        /// <summary>
        /// Frees every stored name, then empties the list. A null entry would make the Free call
        /// throw, and the list would stay uncleared.
        /// </summary>
        public void ClearAcceptableCAs()
        {
            for (int i = 0; i <= FAcceptableCAs.Count - 1; i++)
                (FAcceptableCAs[i] as TElRelativeDistinguishedName).Free();
            FAcceptableCAs.Clear();
        }

        /// <summary>
        /// Takes ownership of Value without copying or checking it; the caller must not free it
        /// afterwards, because ClearAcceptableCAs will.
        /// </summary>
        public void AddAcceptableCAs(TElRelativeDistinguishedName Value)
        {
            FAcceptableCAs.Add(Value);
        }

        /// <summary>
        /// Hides the base indexer, so through this type the indexer returns acceptable CAs, not
        /// generic extensions. Reach generic extensions through GetOtherExtension or a base-typed
        /// reference.
        /// </summary>
        [IndexerName("AcceptableCAs")]
        public new TElRelativeDistinguishedName this[int Index] { get { return GetAcceptableCA(Index); } }
        public int AcceptableCACount { get { return GetAcceptableCACount(); } }

        public bool FallbackConnection
        {
            get { return FFallbackConnection; }
            set { FFallbackConnection = value; }
        }

        public TElCertificateTypeRequest ServerCertificateType { get { return FCertTypeServer; } }
        public TElCertificateTypeRequest ClientCertificateType { get { return FCertTypeClient; } }
    }

    /// <summary>
    /// Adds the server's certificate type responses, a strict-certificate-request flag and a PSK
    /// identity hint to the shared extension set.
    /// </summary>
    internal class TElServerSSLExtensions : TElCustomSSLExtensions
    {

        internal bool FStrictCertRequest;
        
        internal string FPSKIdentityHint;

        internal TElCertificateTypeResponse FCertTypeServer;
        internal TElCertificateTypeResponse FCertTypeClient;

        public TElServerSSLExtensions()
            : base()
        {
            FCertTypeServer = new TElCertificateTypeResponse();
            FCertTypeClient = new TElCertificateTypeResponse();
        }

        /// <summary>
        /// Empties the hint string before freeing the two certificate type responses and the base
        /// members.
        /// </summary>
        public override void Destroy()
        {
            FPSKIdentityHint = "";
            FreeAndNil(ref FCertTypeServer);
            FreeAndNil(ref FCertTypeClient);

            base.Destroy();
        }

        /// <summary>
        /// Checks the type before base.Assign, as in the client class, then copies the flag, the
        /// hint reference and both certificate type responses.
        /// </summary>
        public override void Assign(TElCustomSSLExtensions Source)
        {
            if (!(Source is TElServerSSLExtensions))
                throw new EConvertError("Invalid object type");
            
            base.Assign(Source);
            FStrictCertRequest = (Source as TElServerSSLExtensions).FStrictCertRequest;
            FPSKIdentityHint = (Source as TElServerSSLExtensions).FPSKIdentityHint;
            FCertTypeClient.Assign((Source as TElServerSSLExtensions).FCertTypeClient);
            FCertTypeServer.Assign((Source as TElServerSSLExtensions).FCertTypeServer);
        }

        public override void Clear()
        {
            base.Clear();
            FCertTypeClient.Clear();
            FCertTypeServer.Clear();
        }

        public override void DisableAll()
        {
            base.DisableAll();
            FCertTypeClient.Enabled = false;
            FCertTypeServer.Enabled = false;
        }

        public bool StrictCertRequest
        {
            get { return FStrictCertRequest; }
            set { FStrictCertRequest = value; }
        }

        public string PSKIdentityHint
        {
            get { return FPSKIdentityHint; }
            set { FPSKIdentityHint = value; }
        }

        public TElCertificateTypeResponse ServerCertificateType { get { return FCertTypeServer; } }
        public TElCertificateTypeResponse ClientCertificateType { get { return FCertTypeClient; } }
    }


    /// <summary>
    /// Wraps a TElTimer and re-raises its ticks through OnTimer. Interval is stored locally and
    /// reaches the inner timer only when Start runs.
    /// </summary>
    internal class TElSSLRetransmissionTimer : TSBDisposableBase
    {
        internal TNotifyEvent FOnTimer;
        internal int FInterval;
        internal bool FEnabled;
        internal TElTimer FTimer;

        private static void FreeAndNil<T>(ref T Obj) where T : class
        {
            object Tmp = Obj;
            SBUtils.__Global.FreeAndNil(ref Tmp);
            Obj = (T)Tmp;
        }
        
        /// <summary>
        /// Reports the inner timer's state, so Start and Stop are what change the value seen
        /// through Enabled.
        /// </summary>
        internal bool GetEnabled()
        {
            return FTimer.Enabled;
        }

        /// <summary>
        /// Forwards each tick with this wrapper as the sender, not the inner timer. With no
        /// subscribers the tick is ignored.
        /// </summary>
        internal void HandleTimer(object Sender)
        {
            if (FOnTimer != null)
                FOnTimer(this);
        }

        /// <summary>
        /// The inner timer is created disabled and the handler is attached once, so nothing fires
        /// until Start.
        /// </summary>
        public TElSSLRetransmissionTimer()
            : base()
        {
            FEnabled = false;

            FTimer = new TElTimer();
            FTimer.Enabled = false;
            FTimer.OnTimer += HandleTimer;
        }

        public override void Destroy()
        {
            FreeAndNil(ref FTimer);
            base.Destroy();
        }

        /// <summary>
        /// Copies the current Interval before enabling. A change to Interval while running takes
        /// effect at the next Start.
        /// </summary>
        public void Start()
        {
            FTimer.Interval = FInterval;
            FTimer.Enabled = true;
        }

        public void Stop()
        {
            FTimer.Enabled = false;
        }

        public int Interval
        {
            get { return FInterval; }
            set { FInterval = value; }
        }

        public bool Enabled { get { return GetEnabled(); } }
        /// <summary>
        /// Multicast event built with Delegate.Combine and Delegate.Remove, so several handlers may
        /// subscribe and each is called on every tick.
        /// </summary>
        public event TNotifyEvent OnTimer
        {
            add { FOnTimer = (TNotifyEvent)Delegate.Combine(FOnTimer, value); }
            remove { FOnTimer = (TNotifyEvent)Delegate.Remove(FOnTimer, value); }
        }
    }

    internal class TElSSLX509CertificateTypeHandler : TElSSLCertificateTypeHandler
    {

        protected internal override int GetKeyCount()
        {
            throw new EElNotImplementedError("Not implemented");
        }

        /// <summary>
        /// Identifies this handler as the X.509 type.
        /// </summary>
        public override TElSSLCertificateType GetCertificateType()
        {
            return TElSSLCertificateType.ctX509;
        }

        public override int GetDataForRemote(int CipherSuite, TSBKeyExchangeAlgorithm KeyExchange, ref byte[] Data, int Optional)
        {
            throw new EElNotImplementedError("Not implemented");
        }

        public override bool ValidateRemoteCert(byte[] Data, int Optional)
        {
            throw new EElNotImplementedError("Not implemented");
        }

        public override void GetRemoteKeyMaterial(byte[] Data, int KeyType, ref int PKType, ref int KeyAlgorithm, ref SBCustomCrypto.TElKeyMaterial KeyMaterial)
        {
            throw new EElNotImplementedError("Not implemented");
        }

        public override SBCustomCrypto.TElKeyMaterial GetKeyMaterial()
        {
            throw new EElNotImplementedError("Not implemented");
        }

        public override int GetPublicKeySize()
        {
            throw new EElNotImplementedError("Not implemented");
        }

        public override int GetPublicKeyAlgorithm()
        {
            throw new EElNotImplementedError("Not implemented");
        }

        public TElSSLX509CertificateTypeHandler()
            : base()
        {
        }

    }

    internal class TElSSLRawKeyCertificateTypeHandler : TElSSLCertificateTypeHandler
    {

        protected internal override int GetKeyCount()
        {
            throw new EElNotImplementedError("Not implemented");
        }

        /// <summary>
        /// Identifies this handler as the raw public key type.
        /// </summary>
        public override TElSSLCertificateType GetCertificateType()
        {
            return TElSSLCertificateType.ctRawKey;
        }

        public override int GetDataForRemote(int CipherSuite, TSBKeyExchangeAlgorithm KeyExchange, ref byte[] Data, int Optional)
        {
            throw new EElNotImplementedError("Not implemented");
        }

        public override bool ValidateRemoteCert(byte[] Data, int Optional)
        {
            throw new EElNotImplementedError("Not implemented");
        }

        public override void GetRemoteKeyMaterial(byte[] Data, int KeyType, ref int PKType, ref int KeyAlgorithm, ref SBCustomCrypto.TElKeyMaterial KeyMaterial)
        {
            throw new EElNotImplementedError("Not implemented");
        }

        public override SBCustomCrypto.TElKeyMaterial GetKeyMaterial()
        {
            throw new EElNotImplementedError("Not implemented");
        }

        public override int GetPublicKeySize()
        {
            throw new EElNotImplementedError("Not implemented");
        }

        public override int GetPublicKeyAlgorithm()
        {
            throw new EElNotImplementedError("Not implemented");
        }

        public TElSSLRawKeyCertificateTypeHandler()
            : base()
        {
        }

    }

    /// <summary>
    /// One unit of DTLS flight data. Which fields are meaningful depends on the constructor used,
    /// and the others keep their default of zero or null.
    /// </summary>
    internal class TElDTLSFlightItem : TSBDisposableBase
    {
        protected internal byte[] FData;
        protected internal TSSL3ContentType FContentType;
        protected internal int FEpoch;
        /// <summary>
        /// Full length of the handshake message, which may be larger than this fragment's
        /// FragmentLength.
        /// </summary>
        protected internal int FLength;
        protected internal int FMessageSeq;
        protected internal int FFragmentOffset;
        protected internal int FFragmentLength;
        protected internal int FHandshakeType;

        /// <summary>
        /// Record form: stores the header and body back to back in a single buffer. For example,
        /// HeaderLen 13 and DataLen 40 give a 53-byte FData with the header at 0..12 and the body
        /// at 13..52. The handshake fields stay 0.
        /// </summary>
        public TElDTLSFlightItem(TSSL3ContentType ContentType, byte[] Header, int HeaderStartIndex, int HeaderLen,
            byte[] Data, int DataStartIndex, int DataLen, int Epoch): base()
        {
            FContentType = ContentType;
            FEpoch = Epoch;
            SBUtils.__Global.SetLength(ref FData, HeaderLen + DataLen);
            SBUtils.__Global.SBMove(Header, HeaderStartIndex, FData, 0, HeaderLen);
            SBUtils.__Global.SBMove(Data, DataStartIndex, FData, HeaderLen, DataLen);
        }

        /// <summary>
        /// Handshake-fragment form: keeps only this fragment's bytes plus where they sit in the
        /// whole message. For example, Len 300, FragmentOffset 100 and FragmentLength 50 copy 50
        /// bytes from Fragment starting at FragmentStartIndex. Epoch stays 0.
        /// </summary>
        public TElDTLSFlightItem(int HandshakeType, int Len, int MessageSeq, int FragmentOffset, int FragmentLength,
            byte[] Fragment, int FragmentStartIndex)
            : base()
        {
            FLength = Len;
            FMessageSeq = MessageSeq;
            FFragmentOffset = FragmentOffset;
            FFragmentLength = FragmentLength;

            SBUtils.__Global.SetLength(ref FData, FFragmentLength);
            SBUtils.__Global.SBMove(Fragment, FragmentStartIndex, FData, 0, FFragmentLength);
            FHandshakeType = HandshakeType;
            FContentType = TSSL3ContentType.ctHandshake;
        }

        /// <summary>
        /// ChangeCipherSpec form: carries no bytes, so FData stays null. Any other content type
        /// throws ESecureBlackboxError.
        /// </summary>
        public TElDTLSFlightItem(TSSL3ContentType ContentType)
            : base()
        {
            if (ContentType != TSSL3ContentType.ctChangeCipherSpec)
                throw new ESecureBlackboxError("Internal error");

            FLength = 0;
            FMessageSeq = 0;
            FFragmentOffset = 0;
            FFragmentLength = 0;
            FContentType = TSSL3ContentType.ctChangeCipherSpec;
        }

        /// <summary>
        /// Releases the owned buffer. The Data getter returns this same array, so callers must not
        /// keep it past Destroy.
        /// </summary>
        public override void Destroy()
        {
            SBUtils.__Global.ReleaseArray(ref FData);
            base.Destroy();
        }

        public int Epoch { get { return FEpoch; } }
        public TSSL3ContentType ContentType { get { return FContentType; } }
        /// <summary>
        /// Returns the internal array itself, so changes made through it alter the stored item.
        /// </summary>
        public byte[] Data { get { return FData; } }
        public int Length { get { return FLength; } }
        public int MessageSeq { get { return FMessageSeq; } }
        public int FragmentOffset { get { return FFragmentOffset; } }
        public int FragmentLength { get { return FFragmentLength; } }
        public int HandshakeType { get { return FHandshakeType; } }
    }

    /// <summary>
    /// Orders flight items by ascending fragment offset. For example, offsets 200 and 100 give 200
    /// - 100 = 100, which is positive, so the first item sorts after the second. Arguments that are
    /// not TElDTLSFlightItem become null and throw.
    /// </summary>
    internal class TFlightItemFragmentOffsetSortFunc : IComparer
    {
        public int Compare(object X, object Y)
        {
            return (X as TElDTLSFlightItem).FFragmentOffset - (Y as TElDTLSFlightItem).FFragmentOffset;
        }
    }

}
