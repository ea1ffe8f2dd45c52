/*
 * Holds and encodes the state of six TLS handshake extensions: certificate status (OCSP stapling),
 * session ticket, certificate hash types, renegotiation info, signature algorithms and SRP user
 * name. Each class derives from TElCustomSSLExtension and overrides SetExtensionType with an empty
 * body, so its type code comes only from its own GetExtensionType. GetExtensionData builds the
 * body bytes; where a class also overrides SetExtensionData, it parses the body back into fields.
 * Assign copies state from an object of the same class, and throws EConvertError for any other
 * class. Clear resets state, and Destroy releases owned arrays and objects before calling the
 * base.
 */
#pragma warning disable 109
namespace SBSSLCommon 
{
	using System;
	using System.Collections;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using SBUtils;


    /// <summary>
    /// Provides the functionality to send and receive Certificate Status Request extensions (or OCSP-stapling extensions) in a SSL handshake.
    /// </summary>
    internal class TElCertificateStatusSSLExtension : TElCustomSSLExtension
    {
        /// <summary>
        /// Chosen status type. With cstOCSPMulti, GetExtensionData stops before any responder IDs
        /// are written.
        /// </summary>
        private TSBCertificateStatusType FStatusType;
        /// <summary>
        /// Cached OCSP responses. The constructor and Clear each leave exactly one empty entry, so
        /// slot 0, which OCSPResponse reads, exists.
        /// </summary>
        private TElByteArrayList FOCSPResponseList;
        /// <summary>
        /// TElSSLOCSPStatusRequest objects owned by this extension and freed in Clear, Destroy and
        /// RemoveOCSPStatusRequest. A count above one switches the extension type to the v2 code.
        /// </summary>
        private ArrayList FOCSPStatusRequestList;

        /// <summary>
        /// Reads slot 0 with no bounds check, so it depends on the list holding at least one entry.
        /// </summary>
        private byte[] GetOCSPResponse()
        {
            return FOCSPResponseList[0];
        }

        private void SetOCSPResponse(byte[] Value)
        {
            // Stores a copy, so later changes to the caller's array do not alter the cached
            // response.
            FOCSPResponseList[0] = __Global.CloneArray(Value);
        }

        private TElSSLOCSPStatusRequest GetFirstOCSPStatusRequest()
        {
            // The 'as' cast gives null if the slot holds some other type.
            return FOCSPStatusRequestList[0] as TElSSLOCSPStatusRequest;
        }

        private Int32 GetOCSPStatusRequestCount()
        {
            return FOCSPStatusRequestList.Count;
        }

        private Int32 GetOCSPResponseCount()
        {
            return FOCSPResponseList.Count;
        }

        /// <summary>
        /// Trims from the end or pads with empty arrays. Going from 1 to 3 appends two empty
        /// arrays; going from 3 to 1 deletes index 2, then index 1.
        /// </summary>
        private void SetOCSPResponseCount(Int32 Value)
        {
            if (Value < (Int32)FOCSPResponseList.Count)
            {
                while (FOCSPResponseList.Count > Value)
                    FOCSPResponseList.Delete(FOCSPResponseList.Count - 1);
            }
            else if (Value > (Int32)FOCSPResponseList.Count)
            {
                while (FOCSPResponseList.Count < Value)
                    FOCSPResponseList.Add(__Global.EmptyArray());
            }
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public TElSSLOCSPStatusRequest GetOCSPStatusRequest(Int32 Index)
        {
            // Backs the read-only indexer. An out-of-range index throws from ArrayList.
            return FOCSPStatusRequestList[Index] as TElSSLOCSPStatusRequest;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public byte[] GetOCSPResponses(Int32 Index)
        {
            return FOCSPResponseList[Index];
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void SetOCSPResponses(Int32 Index, byte[] Value)
        {
            // Copies the value, the same as SetOCSPResponse, but for any slot.
            FOCSPResponseList[Index] = __Global.CloneArray(Value);
        }


        /// <summary>
        /// Intentionally ignored, because the type depends on how many status requests there are.
        /// </summary>
        protected override void SetExtensionType(Int32 Value)
        {
        }

        protected override Int32 GetExtensionType()
        {
            // A fresh instance has one request, so it gives SSL_EXT_C_STATUS_REQUEST. After one
            // AddOCSPStatusRequest the count is 2, which gives SSL_EXT_C_STATUS_REQUESTv2.
            if (OCSPStatusRequestCount > 1)
                return TElSSLConstants.SSL_EXT_C_STATUS_REQUESTv2;
            else
                return TElSSLConstants.SSL_EXT_C_STATUS_REQUEST;
        }

        /// <summary>
        /// Builds the client request body from the status requests; the server side sends an empty
        /// body. Example with one request, one 3-byte responder ID abc and no extensions: Reids
        /// becomes [0,5,0,3,a,b,c], Result becomes [type,0,5,0,3,a,b,c], and then [0,0] is appended
        /// for the empty extensions, giving 10 bytes.
        /// </summary>
        protected override byte[] GetExtensionData()
        {
            // Accumulates the responder ID list. Its first two bytes are a placeholder for the
            // list length, filled in after the loop.
            byte[] Reids = null;

            byte[] Result = __Global.EmptyArray();

            byte[] Buffer = null;

            try
            {
                __Global.SetLength(ref Buffer, 0);

                // Server side: the body is empty.
                if (FServer)
                    return Result;

                // The single-request form reads only request 0.
                if (OCSPStatusRequestCount <= 1)
                {
                    if (FStatusType != TSBCertificateStatusType.cstOCSPMulti)
                        __Global.SetLength(ref Result, 1);
                    else
                        return Result;

                    Result[0] = TElSSLConstants.SSL_CERT_STATUS_OCSP;

                    // Reserves the two length bytes at the front of the responder ID list.
                    __Global.SetLength(ref Reids, 2);

                    // Appends each ID after a big-endian 16-bit length. Only the low 16 bits of
                    // the length are written.
                    for (int i = 0, _to_ = this[0].FResponderIDs.Count - 1; i <= _to_; i++)
                    {
                        Buffer = this[0].FResponderIDs[i];

                        int IDLength = __Global.Length(Buffer);

                        int Base = __Global.Length(Reids);

                        __Global.SetLength(ref Reids, IDLength + Base + 2);

                        Reids[Base] = (Byte)((IDLength >> 8) & 0xFF);

                        Reids[Base + 1] = (Byte)(((Int32)(IDLength)) & 0xFF);

                        __Global.SBMove(Buffer, 0, Reids, Base + 2, IDLength);
                    }

                    // The list length excludes its own two-byte prefix.
                    Int32 Lng = __Global.Length(Reids) - 2;

                    Reids[0] = (Byte)((Lng >> 8) & 0xFF);

                    Reids[1] = (Byte)(((Int32)(Lng)) & 0xFF);

                    // One status-type byte, then the length prefix, then the list.
                    __Global.SetLength(ref Result, 1 + Lng + 2);

                    __Global.SBMove(Reids, 0, Result, 1, Lng + 2);

                    // The request's extensions block starts here, after the status byte and the ID
                    // list.
                    Int32 Base1 = __Global.Length(Result);

                    Int32 Lng1 = __Global.Length(this[0].Extensions);

                    __Global.SetLength(ref Result, Base1 + Lng1 + 2);

                    Result[Base1] = (Byte)((Lng1 >> 8) & 0xFF);

                    Result[Base1 + 1] = (Byte)(((Int32)(Lng1)) & 0xFF);

                    __Global.SBMove(this[0].Extensions, 0, Result, Base1 + 2, Lng1);
                }
                else
                {
                    // Two-byte placeholder for the total length of all items, written once the
                    // loop ends.
                    __Global.SetLength(ref Result, 2);

                    for (Int32 i = 0, _to_ = OCSPStatusRequestCount - 1; i <= _to_; i++)
                    {
                        if (FStatusType != TSBCertificateStatusType.cstOCSPMulti)
                        {
                            // Item header: status-type byte, then two bytes for the item length,
                            // filled in later through Buffer[1] and Buffer[2].
                            __Global.SetLength(ref Buffer, 3);

                            Buffer[0] = TElSSLConstants.SSL_CERT_STATUS_OCSP_MULTI;
                        }
                        else
                            return Result;

                        // The responder ID list restarts for each request.
                        __Global.SetLength(ref Reids, 2);

                        for (int j = 0, _to_1 = this[i].FResponderIDs.Count - 1; j <= _to_1; j++)
                        {
                            byte[] IDBuf = this[i].FResponderIDs[j];

                            int IDLength = __Global.Length(IDBuf);

                            int Base = __Global.Length(Reids);

                            __Global.SetLength(ref Reids, IDLength + Base + 2);

                            Reids[Base] = (Byte)((IDLength >> 8) & 0xFF);

                            Reids[Base + 1] = (Byte)(((Int32)(IDLength)) & 0xFF);

                            __Global.SBMove(IDBuf, 0, Reids, Base + 2, IDLength);
                        }

                        Int32 Lng = __Global.Length(Reids) - 2;

                        Reids[0] = (Byte)((Lng >> 8) & 0xFF);

                        Reids[1] = (Byte)(((Int32)(Lng)) & 0xFF);

                        // Three header bytes, followed by the list and its length prefix.
                        __Global.SetLength(ref Buffer, 3 + Lng + 2);

                        __Global.SBMove(Reids, 0, Buffer, 3, Lng + 2);

                        Int32 Base1 = __Global.Length(Buffer);

                        Int32 Lng1 = __Global.Length(this[i].Extensions);

                        __Global.SetLength(ref Buffer, Base1 + Lng1 + 2);

                        Buffer[Base1] = (Byte)((Lng1 >> 8) & 0xFF);

                        Buffer[Base1 + 1] = (Byte)(((Int32)(Lng1)) & 0xFF);

                        __Global.SBMove(this[i].Extensions, 0, Buffer, Base1 + 2, Lng1);

                        // The item length excludes the 3-byte header. Example: a request with no
                        // IDs and no extensions gives Buffer [type,0,4,0,0,0,0], so Base2 is 4.
                        int Base2 = __Global.Length(Buffer) - 3;

                        Buffer[1] = (Byte)((Base2 >> 8) & 0xFF);

                        Buffer[2] = (Byte)(((Int32)(Base2)) & 0xFF);

                        int Base3 = __Global.Length(Result);

                        __Global.SetLength(ref Result, Base3 + __Global.Length(Buffer));

                        // Base2 + 3 equals the full Buffer length, so the whole item is appended.
                        __Global.SBMove(Buffer, 0, Result, Base3, Base2 + 1 + 2);
                    }

                    // Example: two such empty requests give 2 + 7 + 7 = 16 bytes, and Lng2 = 14 is
                    // written as [0,14].
                    Int32 Lng2 = __Global.Length(Result) - 2;

                    Result[0] = (Byte)((Lng2 >> 8) & 0xFF);

                    Result[1] = (Byte)(((Int32)(Lng2)) & 0xFF);
                }
            }
            finally
            {
                // Runs on the early returns as well, so Reids is released on every path.
                __Global.ReleaseArray(ref Reids);
            }

            return Result;
        }

        /// <summary>
        /// Starts in the same shape Clear leaves: single OCSP type, one empty request and one empty
        /// cached response.
        /// </summary>
        public TElCertificateStatusSSLExtension()
            :
                base()
        {
            FStatusType = TSBCertificateStatusType.cstOCSP;

            FOCSPStatusRequestList = new ArrayList();

            FOCSPStatusRequestList.Add(new TElSSLOCSPStatusRequest());

            FOCSPResponseList = new TElByteArrayList();

            FOCSPResponseList.Add(__Global.EmptyArray());
        }

        /// <summary>
        /// Clear frees every request but adds a new one, so the loop after it frees that one; the
        /// two lists are freed after that.
        /// </summary>
        public override void Destroy()
        {
            Clear();

            for (Int32 i = 0, _to_ = FOCSPStatusRequestList.Count - 1; i <= _to_; i++)
            {
                (FOCSPStatusRequestList[i] as TElSSLOCSPStatusRequest).Free();
            }

            FOCSPResponseList.Clear();

            // FreeAndNil takes a ref Object, so each field goes through TempObj and the result,
            // null after freeing, is written back.
            Object TempObj = FOCSPStatusRequestList;
            __Global.FreeAndNil(ref TempObj);
            FOCSPStatusRequestList = (ArrayList)TempObj;
            TempObj = FOCSPResponseList;
            __Global.FreeAndNil(ref TempObj);
            FOCSPResponseList = (TElByteArrayList)TempObj;
            base.Destroy();
        }

        /// <summary>
        /// Copies the status type and every cached response, then copies each source request into a
        /// request added with AddOCSPStatusRequest. j is that new request's index, which can differ
        /// from i.
        /// </summary>
        public override void Assign(TElCustomSSLExtension Source)
        {
            if (!(Source is TElCertificateStatusSSLExtension))
                throw new EConvertError("Invalid object type");

            base.Assign(Source);

            FStatusType = (Source as TElCertificateStatusSSLExtension).FStatusType;

            // Resizing first makes the slot writes below land on existing entries; each write
            // stores a copy.
            OCSPResponseCount = (Source as TElCertificateStatusSSLExtension).OCSPResponseCount;

            for (Int32 i = 0, _to_ = (Source as TElCertificateStatusSSLExtension).OCSPResponseCount - 1; i <= _to_; i++)
                set_OCSPResponses(i, (Source as TElCertificateStatusSSLExtension).get_OCSPResponses(i));

            for (Int32 i = 0, _to_ = (Source as TElCertificateStatusSSLExtension).GetOCSPStatusRequestCount() - 1; i <= _to_; i++)
            {
                Int32 j = AddOCSPStatusRequest();

                // The extensions are copied, not shared, with the source request.
                this[j].FExtensions = __Global.CloneArray((Source as TElCertificateStatusSSLExtension)[i].FExtensions);

                // Sets the responder ID count first, so the indexed writes below fill existing
                // slots.
                this[j].ResponderIDCount = (Source as TElCertificateStatusSSLExtension)[i].ResponderIDCount;

                for (Int32 k = 0, _to_1 = (Source as TElCertificateStatusSSLExtension)[i].ResponderIDCount - 1; k <= _to_1; k++)
                    this[j][k] = (Source as TElCertificateStatusSSLExtension)[i][k];
            }
        }

        /// <summary>
        /// Drops a multi status type back to single, frees all requests, then adds one fresh
        /// request and one empty response, which matches the constructor's state.
        /// </summary>
        public override void Clear()
        {
            if (FStatusType == TSBCertificateStatusType.cstOCSPMulti)
            {
                FStatusType = TSBCertificateStatusType.cstOCSP;
            }

            for (Int32 i = 0, _to_ = FOCSPStatusRequestList.Count - 1; i <= _to_; i++)
                (FOCSPStatusRequestList[i] as TElSSLOCSPStatusRequest).Free();

            FOCSPStatusRequestList.Clear();

            FOCSPStatusRequestList.Add(new TElSSLOCSPStatusRequest());

            FOCSPResponseList.Clear();

            FOCSPResponseList.Add(__Global.EmptyArray());
        }

        /// <summary>
        /// Adds and OCSPStatusRequest to the array of OCSP status requests.
        /// </summary>
        public Int32 AddOCSPStatusRequest()
        {
            // Returns the new request's index, as given by ArrayList.Add.
            return FOCSPStatusRequestList.Add(new TElSSLOCSPStatusRequest());
        }

        /// <summary>
        /// Removes an OCSP status request from the array of OCSP status requests.
        /// </summary>
        public void RemoveOCSPStatusRequest(Int32 Index)
        {
            (FOCSPStatusRequestList[Index] as TElSSLOCSPStatusRequest).Free();
            // The request is freed before its slot is removed; both steps use the same Index.
            FOCSPStatusRequestList.RemoveAt(Index);
        }

        /// <summary>
        /// Specifies whether the OCSP response is stapled, or the client only signals, that it is able to to accept a multiple OCSP response.<br/>
        /// Use cstOCSP for a single OCSP response and cstOCSPMulti for a multiple OCSP response (RFC 6961).
        /// </summary>
        public TSBCertificateStatusType StatusType
        {
            get
            {
                return FStatusType;
            }
            set
            {
                FStatusType = value;
            }
        }

        /// <summary>
        /// Provides access to the first OCSP Status Request.<br/>
        /// </summary>
        public TElSSLOCSPStatusRequest OCSPStatusRequest
        {
            // Always request 0, which exists after construction or Clear.
            get
            {
                return GetFirstOCSPStatusRequest();
            }
        }

        /// <summary>
        /// An array of OCSP Status Requests.
        /// </summary>		
        [IndexerName("OCSPStatusRequests")]
        public TElSSLOCSPStatusRequest this[Int32 Index]
        {
            // Read-only: requests are added and removed only through AddOCSPStatusRequest and
            // RemoveOCSPStatusRequest.
            get
            {
                return GetOCSPStatusRequest(Index);
            }
        }

        /// <summary>
        /// Returns how many OCSP status requests are there in the array of OCSP status requests.
        /// </summary>
        public Int32 OCSPStatusRequestCount
        {
            get
            {
                return GetOCSPStatusRequestCount();
            }
        }

        /// <summary>
        /// Allows to cache OCSP responses that can be used for client extensions.
        /// </summary>
        public byte[] OCSPResponse
        {
            // Slot 0 of the cached response list; setting it stores a copy.
            get
            {
                return GetOCSPResponse();
            }
            set
            {
                SetOCSPResponse(value);
            }
        }

        /// <summary>
        /// Method pair giving indexed access to the cached responses; Assign uses it to copy them.
        /// </summary>
        [SpecialName]
        public byte[] get_OCSPResponses(Int32 Index)
        {
            return GetOCSPResponses(Index);
        }

        [SpecialName]
        public void set_OCSPResponses(Int32 Index, byte[] value)
        {
            SetOCSPResponses(Index, value);
        }

        /// <summary>
        /// Returns how many OCSP responses are cached for client extensions.
        /// </summary>
        public Int32 OCSPResponseCount
        {
            get
            {
                return GetOCSPResponseCount();
            }
            // Growing pads with empty arrays and shrinking drops entries from the end.
            set
            {
                SetOCSPResponseCount(value);
            }
        }
    }


    /// <summary>
    /// Session ticket extension: it carries an opaque ticket, encoded with a two-byte length
    /// prefix.
    /// </summary>
    internal class TElSessionTicketSSLExtension : TElCustomSSLExtension
    {
        /// <summary>
        /// Null until it is set or assigned; SetTicket and Assign store copies.
        /// </summary>
        private byte[] FTicket;

        private void SetTicket(byte[] Value)
        {
            FTicket = __Global.CloneArray(Value);
        }

        protected override void SetExtensionType(Int32 Value)
        {
        }

        protected override Int32 GetExtensionType()
        {
            return TElSSLConstants.SSL_EXT_C_SESSION_TICKET;
        }

        /// <summary>
        /// A 300-byte ticket gives [1,44] followed by the ticket, 302 bytes in all, since 300 is
        /// 0x012C. An empty or null ticket gives an empty body.
        /// </summary>
        protected override byte[] GetExtensionData()
        {
            int Lng = __Global.Length(FTicket);

            byte[] Result = null;

            if (Lng > 0)
            {
                __Global.SetLength(ref Result, 2 + Lng);

                // Big-endian high byte; only the low 16 bits of the length are written.
                Result[0] = (Byte)((Lng >> 8) & 0xFF);

                Result[1] = (Byte)(((Int32)(Lng)) & 0xFF);

                __Global.SBMove(FTicket, 0, Result, 2, Lng);
            }
            else
                __Global.SetLength(ref Result, 0);

            return Result;
        }

        public override void Destroy()
        {
            // Releases the ticket buffer before the base class is torn down.
            __Global.ReleaseArray(ref FTicket);
            base.Destroy();
        }

        public override void Assign(TElCustomSSLExtension Source)
        {
            if (!(Source is TElSessionTicketSSLExtension))
                throw new EConvertError("Invalid object type");

            base.Assign(Source);

            FTicket = __Global.CloneArray((Source as TElSessionTicketSSLExtension).FTicket);
        }

        public override void Clear()
        {
            // Leaves a zero-length ticket, so GetExtensionData then returns an empty body.
            __Global.SetLength(ref FTicket, 0);
        }

        /// <summary>
        /// Specifies the current Session Ticket. Can be set to invoke resumption of a session on a new connection. 
        /// </summary>
        public byte[] Ticket
        {
            get
            {
                return FTicket;
            }
            set
            {
                SetTicket(value);
            }
        }

    }


    /// <summary>
    /// Provides the functionality to send and receive Certificate Hash Type extensions in a SSL handshake.
    /// </summary>
    internal class TElCertHashTypesSSLExtension : TElCustomSSLExtension
    {
        /// <summary>
        /// Enabled hashes and their body codes: MD5 is 0, SHA1 is 1, SHA256 is 2, SHA384 is 3 and
        /// SHA512 is 4.
        /// </summary>
        private bool FMD5;
        private bool FSHA1;
        private bool FSHA256;
        private bool FSHA384;
        private bool FSHA512;

        protected override void SetExtensionType(Int32 Value)
        {
        }

        protected override Int32 GetExtensionType()
        {
            // A fixed code returned whatever the state of the extension.
            return 1000;
        }

        /// <summary>
        /// Clears every flag, then reads up to Value[0] codes, bounded by the bytes actually
        /// present. Codes outside 0 to 4 are ignored. Example: [2,1,2] sets SHA1 and SHA256, while
        /// [5,0] reads only index 1 and sets MD5.
        /// </summary>
        protected override void SetExtensionData(byte[] Value)
        {
            base.SetExtensionData(Value);

            FMD5 = false;
            FSHA1 = false;
            FSHA256 = false;
            FSHA384 = false;
            FSHA512 = false;

            // An empty body leaves all five flags false.
            if (__Global.Length(Value) < 1)
                return;

            int Lng = Value[0];

            // The Min keeps a count byte larger than the data from reading past the end.
            for (int i = 1, _to_ = (Int32)__Global.Min(__Global.Length(Value) - 1, Lng); i <= _to_; i++)
            {
                switch (Value[i])
                {
                    case 0:
                        FMD5 = true;
                        break;
                    case 1:
                        FSHA1 = true;
                        break;
                    case 2:
                        FSHA256 = true;
                        break;
                    case 3:
                        FSHA384 = true;
                        break;
                    case 4:
                        FSHA512 = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Allocates the maximum of six bytes, one count byte plus five codes, then trims. Example:
        /// with only MD5 and SHA256 enabled the result is [2,0,2].
        /// </summary>
        protected override byte[] GetExtensionData()
        {
            byte[] Result = null;

            __Global.SetLength(ref Result, 6);

            int Lng = 1;

            if (FMD5)
            {
                Result[Lng] = 0;
                Lng++;
            }

            if (FSHA1)
            {
                Result[Lng] = 1;
                Lng++;
            }

            if (FSHA256)
            {
                Result[Lng] = 2;
                Lng++;
            }

            if (FSHA384)
            {
                Result[Lng] = 3;
                Lng++;
            }

            if (FSHA512)
            {
                Result[Lng] = 4;
                Lng++;
            }

            // Lng counts the count byte too, hence the minus one.
            Result[0] = (Byte)(Lng - 1);

            __Global.SetLength(ref Result, Lng);

            return Result;
        }

        /// <summary>
        /// All five hashes start enabled; Clear restores the same state.
        /// </summary>
        public TElCertHashTypesSSLExtension()
            :
                base()
        {
            FMD5 = true;
            FSHA1 = true;
            FSHA256 = true;
            FSHA384 = true;
            FSHA512 = true;
        }

        public override void Assign(TElCustomSSLExtension Source)
        {
            if (!(Source is TElCertHashTypesSSLExtension))
                throw new EConvertError("Invalid object type");

            base.Assign(Source);

            FMD5 = (Source as TElCertHashTypesSSLExtension).FMD5;
            FSHA1 = (Source as TElCertHashTypesSSLExtension).FSHA1;
            FSHA256 = (Source as TElCertHashTypesSSLExtension).FSHA256;
            FSHA384 = (Source as TElCertHashTypesSSLExtension).FSHA384;
            FSHA512 = (Source as TElCertHashTypesSSLExtension).FSHA512;
        }

        public override void Clear()
        {
            base.Clear();

            FMD5 = true;
            FSHA1 = true;
            FSHA256 = true;
            FSHA384 = true;
            FSHA512 = true;
        }

        /// <summary>
        /// Sets all five flags at once, for example to clear them before enabling a chosen few.
        /// </summary>
        public void SwitchAll(bool Value)
        {
            FMD5 = Value;
            FSHA1 = Value;
            FSHA256 = Value;
            FSHA384 = Value;
            FSHA512 = Value;
        }

        /// <summary>
        /// Adds and removes the MD5 hash type to/from the extension.
        /// </summary>
        public bool MD5
        {
            get
            {
                return FMD5;
            }
            set
            {
                FMD5 = value;
            }
        }

        /// <summary>
        /// Adds and removes the SHA-1 hash type to/from the extension.
        /// </summary>
        public bool SHA1
        {
            get
            {
                return FSHA1;
            }
            set
            {
                FSHA1 = value;
            }
        }

        /// <summary>
        /// Adds and removes the SHA-256 hash type to/from the extension.
        /// </summary>
        public bool SHA256
        {
            get
            {
                return FSHA256;
            }
            set
            {
                FSHA256 = value;
            }
        }

        /// <summary>
        /// Adds and removes the SHA-384 hash type to/from the extension.
        /// </summary>
        public bool SHA384
        {
            get
            {
                return FSHA384;
            }
            set
            {
                FSHA384 = value;
            }
        }

        /// <summary>
        /// Adds and removes the SHA-512 hash type to/from the extension.
        /// </summary>
        public bool SHA512
        {
            get
            {
                return FSHA512;
            }
            set
            {
                FSHA512 = value;
            }
        }
    }


    /// <summary>
    /// Renegotiation info extension: it holds the info bytes with a one-byte length prefix.
    /// </summary>
    internal class TElRenegotiationInfoSSLExtension : TElCustomSSLExtension
    {
        private byte[] FInfo;

        /// <summary>
        /// Only stored and copied by Assign; this class's encoding and parsing never read it.
        /// </summary>
        private bool FUseSignalingCipherSuite;

        private void SetInfo(byte[] Value)
        {
            FInfo = __Global.CloneArray(Value);
        }

        protected override void SetExtensionType(Int32 Value)
        {
        }

        protected override Int32 GetExtensionType()
        {
            return TElSSLConstants.SSL_EXT_S_RENEGOTIATION_INFO;
        }

        /// <summary>
        /// The length byte must account for exactly the rest of the body. Example: [2,a,b] sets
        /// FInfo to [a,b], while [3,a,b] or an empty body leaves FInfo empty.
        /// </summary>
        protected override void SetExtensionData(byte[] Value)
        {
            base.SetExtensionData(Value);

            if (__Global.Length(Value) >= 1)
            {
                Int32 Lng = Value[0];

                if (__Global.Length(Value) == Lng + 1)
                {
                    __Global.SetLength(ref FInfo, Lng);

                    __Global.SBMove(Value, 1, FInfo, 0, Lng);
                }
                else
                    __Global.SetLength(ref FInfo, 0);
            }
            else
                __Global.SetLength(ref FInfo, 0);
        }

        /// <summary>
        /// An empty FInfo encodes as the single byte [0]. Otherwise the result is a length byte
        /// followed by the info; only the low 8 bits of the length are written.
        /// </summary>
        protected override byte[] GetExtensionData()
        {
            Int32 Lng = __Global.Length(FInfo);

            byte[] Result = null;

            if (Lng > 0)
            {
                __Global.SetLength(ref Result, 1 + Lng);

                Result[0] = (Byte)(((Int32)(Lng)) & 0xFF);

                __Global.SBMove(FInfo, 0, Result, 1, Lng);
            }
            else
            {
                __Global.SetLength(ref Result, 1);

                Result[0] = 0;
            }

            return Result;
        }

        /// <summary>
        /// FInfo is not set here, so it stays null until it is set, parsed or assigned.
        /// </summary>
        public TElRenegotiationInfoSSLExtension()
            :
                base()
        {
            FUseSignalingCipherSuite = false;
        }

        public override void Destroy()
        {
            __Global.ReleaseArray(ref FInfo);

            base.Destroy();
        }

        public override void Assign(TElCustomSSLExtension Source)
        {
            if (!(Source is TElRenegotiationInfoSSLExtension))
                throw new EConvertError("Invalid object type");

            base.Assign(Source);

            // Copies the info and the signaling flag, so the two objects share no arrays.
            FInfo = __Global.CloneArray((Source as TElRenegotiationInfoSSLExtension).FInfo);

            FUseSignalingCipherSuite = (Source as TElRenegotiationInfoSSLExtension).UseSignalingCipherSuite;
        }

        public override void Clear()
        {
            // Only the info is reset; the signaling flag keeps its value.
            __Global.SetLength(ref FInfo, 0);
        }

        /// <summary>
        /// Specifies the current renegotiation info.<br/>
        /// Can be set to use it on a new connection. 
        /// </summary>
        public byte[] Info
        {
            get
            {
                return FInfo;
            }
            set
            {
                SetInfo(value);
            }
        }

        public bool UseSignalingCipherSuite
        {
            get
            {
                return FUseSignalingCipherSuite;
            }
            set
            {
                FUseSignalingCipherSuite = value;
            }
        }
    }


    /// <summary>
    /// Signature algorithms extension: it holds parallel hash and signature code arrays, where
    /// index i of each forms one pair.
    /// </summary>
    internal class TElSignatureAlgorithmsSSLExtension : TElCustomSSLExtension
    {
        /// <summary>
        /// SetCount keeps both arrays the same length; Count reports the hash array's length.
        /// </summary>
        private Int32[] FHashAlgorithms;
        private Int32[] FSigAlgorithms;

        protected override void SetExtensionType(Int32 Value)
        {
        }

        protected override Int32 GetExtensionType()
        {
            return TElSSLConstants.SSL_EXT_SIGNATURE_ALGORITHMS;
        }

        protected Int32 GetCount()
        {
            return __Global.Length(FHashAlgorithms);
        }

        /// <summary>
        /// Resizes both arrays and zeroes any new slots. Example: going from 2 to 4 zeroes slots 2
        /// and 3. When shrinking, the loop does not run.
        /// </summary>
        protected void SetCount(Int32 Value)
        {
            int RealCount = __Global.Length(FHashAlgorithms);

            __Global.SetLength(ref FHashAlgorithms, Value);

            __Global.SetLength(ref FSigAlgorithms, Value);

            for (Int32 i = RealCount, _to_ = Value - 1; i <= _to_; i++)
            {
                FHashAlgorithms[i] = 0;
                FSigAlgorithms[i] = 0;
            }
        }

        protected Int32 GetHashAlgorithm(Int32 Index)
        {
            return FHashAlgorithms[Index];
        }

        protected void SetHashAlgorithm(Int32 Index, Int32 Value)
        {
            FHashAlgorithms[Index] = Value;
        }

        protected Int32 GetSigAlgorithm(Int32 Index)
        {
            return FSigAlgorithms[Index];
        }

        protected void SetSigAlgorithm(Int32 Index, Int32 Value)
        {
            FSigAlgorithms[Index] = Value;
        }

        public override void Destroy()
        {
            __Global.ReleaseArray(ref FHashAlgorithms);

            __Global.ReleaseArray(ref FSigAlgorithms);

            base.Destroy();
        }

        /// <summary>
        /// Sizes each array from the source's array, then copies pairwise over the hash array's
        /// length, which relies on the source keeping both lengths equal.
        /// </summary>
        public override void Assign(TElCustomSSLExtension Source)
        {
            if (!(Source is TElSignatureAlgorithmsSSLExtension))
                throw new EConvertError("Invalid object type");

            base.Assign(Source);

            TElSignatureAlgorithmsSSLExtension ext = Source as TElSignatureAlgorithmsSSLExtension;

            __Global.SetLength(ref FHashAlgorithms, __Global.Length(ext.FHashAlgorithms));

            __Global.SetLength(ref FSigAlgorithms, __Global.Length(ext.FSigAlgorithms));

            for (Int32 i = 0, _to_ = __Global.Length(FHashAlgorithms) - 1; i <= _to_; i++)
            {
                FHashAlgorithms[i] = ext.FHashAlgorithms[i];
                FSigAlgorithms[i] = ext.FSigAlgorithms[i];
            }
        }

        /// <summary>
        /// Both arrays become empty, so Count is 0.
        /// </summary>
        public override void Clear()
        {
            __Global.SetLength(ref FHashAlgorithms, 0);

            __Global.SetLength(ref FSigAlgorithms, 0);
        }

        /// <summary>
        /// Fills 14 pairs index by index from the two static tables; the loop bound of 13 covers
        /// all 14 entries of each table.
        /// </summary>
        public void EnableAllSupported()
        {
            Count = (Int32)14;

            for (Int32 i = 0, _to_ = (Int32)13; i <= _to_; i++)
            {
                SetHashAlgorithm(i, SupportedHashAlgorithms[i]);

                SetSigAlgorithm(i, SupportedSigAlgorithms[i]);
            }
        }

        public Int32 Count
        {
            get
            {
                return GetCount();
            }
            set
            {
                SetCount(value);
            }
        }

        /// <summary>
        /// The indexer reaches the hash codes only; signature codes go through
        /// get_SignatureAlgorithms and set_SignatureAlgorithms, using the same index.
        /// </summary>
        [IndexerName("HashAlgorithms")]
        public Int32 this[Int32 Index]
        {
            get
            {
                return GetHashAlgorithm(Index);
            }
            set
            {
                SetHashAlgorithm(Index, value);
            }
        }

        [SpecialName]
        public Int32 get_SignatureAlgorithms(Int32 Index)
        {
            return GetSigAlgorithm(Index);
        }

        [SpecialName]
        public void set_SignatureAlgorithms(Int32 Index, Int32 value)
        {
            SetSigAlgorithm(Index, value);
        }

        /// <summary>
        /// The hash and signature tables each hold 14 entries and are read pairwise by index in
        /// EnableAllSupported.
        /// </summary>
        private static readonly Byte[] SupportedHashAlgorithms = { (byte)4, (byte)4, (byte)4, (byte)2, (byte)2, (byte)2, (byte)6, (byte)6, (byte)5, (byte)5, (byte)3, (byte)3, (byte)3, (byte)1 };

        private static readonly Byte[] SupportedSigAlgorithms = { (byte)1, (byte)2, (byte)3, (byte)1, (byte)2, (byte)3, (byte)1, (byte)3, (byte)1, (byte)3, (byte)1, (byte)2, (byte)3, (byte)1 };
    }


    /// <summary>
    /// Provides the functionality to send and receive SRP user extensions in a SSL handshake.
    /// </summary>
    internal class TElSRPSSLExtension : TElCustomSSLExtension
    {
        private string FUserName;

        private void FSetUserName(string User)
        {
            FUserName = User;
        }

        private string FGetUserName()
        {
            return FUserName;
        }

        protected override void SetExtensionType(Int32 Value)
        {
        }

        protected override Int32 GetExtensionType()
        {
            return TElSSLConstants.SSL_EXT_SRP;
        }

        /// <summary>
        /// Parses a body of one length byte and a UTF-8 name. If the length byte does not equal the
        /// remaining byte count, or the body is empty, the method returns without changing the
        /// name. Example: [3,'b','o','b'] sets the name to "bob".
        /// </summary>
        protected override void SetExtensionData(byte[] Value)
        {
            base.SetExtensionData(Value);

            int RealLength = __Global.Length(Value);

            if (RealLength < 1)
                return;

            int Length = Value[0];

            if (Length != RealLength - 1)
                return;

            byte[] UserBuffer = __Global.CloneArray(Value, 1, Length);

            FUserName = SBStrUtils.__Global.UTF8ToStr(UserBuffer);

            __Global.ReleaseArray(ref UserBuffer);
        }

        /// <summary>
        /// Encodes the name as UTF-8, cuts it to at most 255 bytes so its length fits in the single
        /// prefix byte, and prepends that byte. Example: "bob" gives [3,'b','o','b'].
        /// </summary>
        protected override byte[] GetExtensionData()
        {
            byte[] Result = null;

            __Global.SetLength(ref Result, 1);

            byte[] Buffer = SBStrUtils.__Global.StrToUTF8(FUserName);

            if (__Global.Length(Buffer) > 255)
                __Global.SetLength(ref Buffer, 255);

            int Lng = __Global.Length(Buffer);

            // Replaces the one-byte array allocated above with a new array holding the length byte
            // and the name bytes.
            Result = __Global.SBConcatArrays((byte)(Lng), Buffer);

            __Global.ReleaseArray(ref Buffer);

            return Result;
        }

        public TElSRPSSLExtension()
            :
                base()
        {
            FUserName = "";
        }

        /// <summary>
        /// Empties the name, runs Clear, and then calls base.Destroy.
        /// </summary>
        public override void Destroy()
        {
            FUserName = "";

            Clear();

            base.Destroy();
        }

        public override void Assign(TElCustomSSLExtension Source)
        {
            if (!(Source is TElSRPSSLExtension))
                throw new EConvertError("Invalid object type");

            base.Assign(Source);

            // Strings are immutable, so sharing the source's name reference leaves the two objects
            // independent.
            FUserName = (Source as TElSRPSSLExtension).FUserName;
        }

        /// <summary>
        /// Specifies SRP user name sent or received in negotiation extension.
        /// </summary>
        public string Name
        {
            get
            {
                return FGetUserName();
            }
            set
            {
                FSetUserName(value);
            }
        }
    }

}
